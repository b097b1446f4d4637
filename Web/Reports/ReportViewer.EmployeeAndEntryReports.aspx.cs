/*
 * Prepares the data behind a set of employee, entry and attendance reports. Each Load method fills
 * dsEmp from a session cache, from the generic SelectReportData query when a ScheduleId is
 * present, or from a report-specific rptEmp query built from the page's filter fields. An empty
 * result sets blnCheckDataExits to false, shows the no-record message and returns early. Otherwise
 * the method stores a header table, the GetReportHeader table, the source table and a resolved
 * report file path in dtHdr, dtSource and rptFileName, and in session keys suffixed with the
 * report's name. getDTImage and LoadImages build a separate one-row logo table.
 */
using System;
using System.Data;
using Base;
using System.Resources;
using System.Web.SessionState;
using System.IO;
using System.Drawing;

public partial class Reports_ReportViewer : BasePage, IRequiresSessionState
{
    /// <summary>
    /// Reuses a DataSet cached under Export_ExcelData when present, so the filters and expiryDays
    /// are ignored in that case. Only a cache miss runs SelectEmployee.
    /// </summary>
    public void LoadEmployeeDetailsReport()
    {
        if (Session["Export_ExcelData"] != null)
            dsEmp = (DataSet)Session["Export_ExcelData"];
        else
        {
            // A missing expiryDays value stays null through Convert.ToString and passes the
            // empty-string test, and Convert.ToInt32(null) yields 0. For example, ?expiryDays=30
            // gives 30, while a non-numeric value throws a FormatException.
            int expiryDays = 0;
            if (Convert.ToString(Request.QueryString["expiryDays"]) != "")
                expiryDays = Convert.ToInt32(Request.QueryString["expiryDays"]);

            // Designation and strEmpAutoId must convert to Int32 and ParentLevelid to Int16, or
            // the conversion throws before the query runs.
            dsEmp = rptEmp.SelectEmployee(dtFrom, dtTo, empId, shft,
            employeeName, Level, EmployeeCategory, EmployeeType, EmpStatus, Convert.ToString(Session["UserGroupName"]), GradeLevel, strSwipOpt, strSwipeCard, Convert.ToInt16(ParentLevelid), Convert.ToInt32(Designation), Gender, Convert.ToInt32(strEmpAutoId), expiryDays);
        }
        // The named lookup returns null when the result holds no table called Table, so a missing
        // table and an empty one both end the method here. In that case dtSource, rptFileName and
        // the session keys keep whatever an earlier call left in them.
        if (dsEmp.Tables["Table"] == null || dsEmp.Tables["Table"].Rows.Count == 0)
        {
            // A false blnCheckDataExits marks that no report data was prepared, and the return
            // skips the header and file-path steps.
            blnCheckDataExits = false;
            MessagewithClose(rm.GetString("Alert_Thereisnorecord", ci));
            return;
        }

        DataSet dshdr = new DataSet();
        DataTable dtheader = new DataTable();

        // A nonzero ParentLevelid loads its header through rptEmp.getHeader. Zero stores an empty
        // DataTable instead, so the session key always holds a table rather than null.
        if (Convert.ToInt16(ParentLevelid) != 0)
        {
            dtheader = rptEmp.getHeader(Convert.ToInt16(ParentLevelid));
            Session["Ses_rptHeader_EmployeeDetails"] = dtheader;
        }
        else
        {
            Session["Ses_rptHeader_EmployeeDetails"] = dtheader;
        }

        // GetReportHeader runs only after the empty check, so it is reached only when there are
        // rows to report.
        DataTable dt = GetReportHeader();
        dtHdr = dt;
        // dtSource takes the first table by position, not the one looked up by name above.
        dtSource = dsEmp.Tables[0];

        // The resource key yields a virtual path that Server.MapPath turns into a physical file
        // path on the server.
        rptFileName = Server.MapPath(rm.GetString("rptEmployee", ci));

        // Each value goes under a key ending in the report's name, so loading one report does not
        // overwrite another report's stored header, source or file path.
        Session["Ses_dtHdr_EmployeeDetails"] = dtHdr;
        Session["Ses_dtSource_EmployeeDetails"] = dtSource;
        Session["Ses_rptFileName_EmployeeDetails"] = rptFileName;
    }

    /// <summary>
    /// Always queries SelectDocumentExpiry. Unlike the employee details report, there is no session
    /// cache or expiryDays value here.
    /// </summary>
    public void LoadDocumentExpiryReport()
    {

        dsEmp = rptEmp.SelectDocumentExpiry(dtFrom, dtTo, empId, shft,
        employeeName, Level, EmployeeCategory, EmployeeType, Convert.ToString(Session["UserGroupName"]), GradeLevel, strSwipeCard, Convert.ToInt16(ParentLevelid), Convert.ToInt32(Designation), Gender, Convert.ToInt32(strEmpAutoId));

        if (dsEmp.Tables["Table"] == null || dsEmp.Tables["Table"].Rows.Count == 0)
        {
            blnCheckDataExits = false;
            MessagewithClose(rm.GetString("Alert_Thereisnorecord", ci));
            return;
        }
        DataSet dshdr = new DataSet();
        DataTable dtheader = new DataTable();

        if (Convert.ToInt16(ParentLevelid) != 0)
        {
            dtheader = rptEmp.getHeader(Convert.ToInt16(ParentLevelid));
            Session["Ses_rptHeader_DocumentExpiry"] = dtheader;
        }
        else
        {
            Session["Ses_rptHeader_DocumentExpiry"] = dtheader;
        }

        DataTable dt = GetReportHeader();
        dtHdr = dt;
        dtSource = dsEmp.Tables[0];

        rptFileName = Server.MapPath(rm.GetString("rptDocExpiry", ci));

        Session["Ses_dtHdr_DocumentExpiry"] = dtHdr;
        Session["Ses_dtSource_DocumentExpiry"] = dtSource;
        Session["Ses_rptFileName_DocumentExpiry"] = rptFileName;
    }

    /// <summary>
    /// Filters only by the date range, TableDescription and Operation. No employee or organisation
    /// filters are passed.
    /// </summary>
    public void LoadAuditTrailReport()
    {
        dsEmp = rptEmp.SelectAuditTrailReport(dtFrom, dtTo, TableDescription, Operation);

        if (dsEmp.Tables["Table"] == null || dsEmp.Tables["Table"].Rows.Count == 0)
        {
            blnCheckDataExits = false;
            MessagewithClose(rm.GetString("Alert_Thereisnorecord", ci));
            return;
        }
        DataSet dshdr = new DataSet();
        DataTable dtheader = new DataTable();

        if (Convert.ToInt16(ParentLevelid) != 0)
        {
            dtheader = rptEmp.getHeader(Convert.ToInt16(ParentLevelid));
            Session["Ses_rptHeader_AuditTrail"] = dtheader;
        }
        else
        {
            Session["Ses_rptHeader_AuditTrail"] = dtheader;
        }
        // The result table is copied before a column is added, so the table inside dsEmp keeps its
        // original schema while dtSource gets the extra column.
        DataTable table = new DataTable();
        table = dsEmp.Tables["Table"].Copy();
        // Adds an Int32 Link column and sets it to 1 on every row. With three audit rows, each of
        // the three gets Link = 1, giving the report a constant value per row.
        DataColumn col = new DataColumn("Link", System.Type.GetType("System.Int32"));
        table.Columns.Add(col);

        for (int i = 0; i < table.Rows.Count; i++)
        {
            table.Rows[i]["Link"] = 1;
        }

        DataTable dt = GetReportHeader();
        dtHdr = dt;
        dtSource = table;

        rptFileName = Server.MapPath(rm.GetString("rptAuditTrail", ci));

        Session["Ses_dtHdr_AuditTrail"] = dtHdr;
        Session["Ses_dtSource_AuditTrail"] = dtSource;
        Session["Ses_rptFileName_AuditTrail"] = rptFileName;
    }

    /// <summary>
    /// Loads month-closure data through SelectPayrollReport for the MonthClosureId period. No date
    /// range is passed here.
    /// </summary>
    public void LoadMonthClosureReport()
    {
        dsEmp = rptEmp.SelectPayrollReport(Level, employeeName, MonthClosureId, empId, EmployeeCategory, EmployeeType, Convert.ToString(Session["UserGroupName"]), GradeLevel, strSwipeCard, Convert.ToInt16(ParentLevelid), Convert.ToInt32(Designation), Gender, Convert.ToInt32(strEmpAutoId));

        if (dsEmp.Tables["Table"] == null || dsEmp.Tables["Table"].Rows.Count == 0)
        {
            blnCheckDataExits = false;
            MessagewithClose(rm.GetString("Alert_Thereisnorecord", ci));
            return;
        }
        DataSet dshdr = new DataSet();
        DataTable dtheader = new DataTable();

        if (Convert.ToInt16(ParentLevelid) != 0)
        {
            dtheader = rptEmp.getHeader(Convert.ToInt16(ParentLevelid));
            Session["Ses_rptHeader_MonthClosure"] = dtheader;
        }
        else
        {
            Session["Ses_rptHeader_MonthClosure"] = dtheader;
        }

        DataTable dt = GetReportHeader();
        dtHdr = dt;
        dtSource = dsEmp.Tables[0];

        // Convert.ToString turns a missing packageID into an empty string; rptFileName is then not
        // assigned and keeps the value it had before this call. Package 156 resolves the file
        // through Getreportpath, and any other nonempty package maps the same resource through
        // Server.MapPath.
        if (Convert.ToString(Session["packageID"]) != "")
        {
            if (Convert.ToString(Session["packageID"]) == "156")
                rptFileName = Getreportpath(rm.GetString("PayRollrpt", ci));
            else
                rptFileName = Server.MapPath(rm.GetString("PayRollrpt", ci));
        }

        Session["Ses_dtHdr_MonthClosure"] = dtHdr;
        Session["Ses_dtSource_MonthClosure"] = dtSource;
        Session["Ses_rptFileName_MonthClosure"] = rptFileName;
    }

    /// <summary>
    /// Same flow as the month closure report, but keyed by YearSettingsId and with a single fixed
    /// report file.
    /// </summary>
    public void LoadYearClosureReport()
    {
        dsEmp = rptEmp.SelectYearClosureReport(Level, employeeName, YearSettingsId, empId, EmployeeCategory, EmployeeType, Convert.ToString(Session["UserGroupName"]), GradeLevel, strSwipeCard, Convert.ToInt16(ParentLevelid), Convert.ToInt32(Designation), Gender, Convert.ToInt32(strEmpAutoId));

        if (dsEmp.Tables["Table"] == null || dsEmp.Tables["Table"].Rows.Count == 0)
        {
            blnCheckDataExits = false;
            MessagewithClose(rm.GetString("Alert_Thereisnorecord", ci));
            return;
        }
        DataSet dshdr = new DataSet();
        DataTable dtheader = new DataTable();

        if (Convert.ToInt16(ParentLevelid) != 0)
        {
            dtheader = rptEmp.getHeader(Convert.ToInt16(ParentLevelid));
            Session["Ses_rptHeader_YearClosure"] = dtheader;
        }
        else
        {
            Session["Ses_rptHeader_YearClosure"] = dtheader;
        }

        DataTable dt = GetReportHeader();
        dtHdr = dt;
        dtSource = dsEmp.Tables[0];

        rptFileName = Server.MapPath(rm.GetString("rptYearClosure", ci));

        Session["Ses_dtHdr_YearClosure"] = dtHdr;
        Session["Ses_dtSource_YearClosure"] = dtSource;
        Session["Ses_rptFileName_YearClosure"] = rptFileName;
    }

    /// <summary>
    /// A ScheduleId query value switches to SelectReportData with Filters, ReportName and
    /// ReportType, so the individual filter fields are not used on that path. The interactive path
    /// passes strEmpAutoId as Int64.
    /// </summary>
    public void LoadPermissionReport()
    {
        if (Request.QueryString["ScheduleId"] != null)
            dsEmp = rptEmp.SelectReportData(Filters, ReportName, ReportType);
        else
            dsEmp = rptEmp.SelectPermissionReport(dtFrom, dtTo, employeeName, Level, empId, EmployeeCategory, EmployeeType, Convert.ToString(Session["UserGroupName"]), GradeLevel, Status, strSwipeCard, Convert.ToInt16(ParentLevelid), Convert.ToInt32(Designation), Gender, Convert.ToInt64(strEmpAutoId));

        if (dsEmp.Tables["Table"] == null || dsEmp.Tables["Table"].Rows.Count == 0)
        {
            blnCheckDataExits = false;
            MessagewithClose(rm.GetString("Alert_Thereisnorecord", ci));
            return;
        }
        DataSet dshdr = new DataSet();
        DataTable dtheader = new DataTable();

        if (Convert.ToInt16(ParentLevelid) != 0)
        {
            dtheader = rptEmp.getHeader(Convert.ToInt16(ParentLevelid));
            Session["Ses_rptHeader_Permission"] = dtheader;
        }
        else
        {
            Session["Ses_rptHeader_Permission"] = dtheader;
        }
        DataTable dt = GetReportHeader();
        dtHdr = dt;
        dtSource = dsEmp.Tables[0];

        rptFileName = Server.MapPath(rm.GetString("PermissionReport", ci));

        Session["Ses_dtHdr_Permission"] = dtHdr;
        Session["Ses_dtSource_Permission"] = dtSource;
        Session["Ses_rptFileName_Permission"] = rptFileName;
    }

    /// <summary>
    /// Same scheduled-or-interactive choice as the permission report; the interactive query takes
    /// the employee name and id before the date range.
    /// </summary>
    public void LoadManualTimeEntryReport()
    {
        if (Request.QueryString["ScheduleId"] != null)
            dsEmp = rptEmp.SelectReportData(Filters, ReportName, ReportType);
        else
            dsEmp = rptEmp.SelectManualTimeEntryReport(employeeName, empId, dtFrom, dtTo, Level, EmployeeCategory, EmployeeType, Convert.ToString(Session["UserGroupName"]), GradeLevel, Status, strSwipeCard, Convert.ToInt16(ParentLevelid), Convert.ToInt32(Designation), Gender, Convert.ToInt32(strEmpAutoId));

        // Rows is read without the null test used elsewhere, so the result must contain a table
        // named Table.
        if (dsEmp.Tables["Table"].Rows.Count == 0)
        {
            blnCheckDataExits = false;
            MessagewithClose(rm.GetString("Alert_Thereisnorecord", ci));
            return;
        }
        DataSet dshdr = new DataSet();
        DataTable dtheader = new DataTable();

        if (Convert.ToInt16(ParentLevelid) != 0)
        {
            dtheader = rptEmp.getHeader(Convert.ToInt16(ParentLevelid));
            Session["Ses_rptHeader_ManualTimeEntry"] = dtheader;
        }
        else
        {
            Session["Ses_rptHeader_ManualTimeEntry"] = dtheader;
        }

        DataTable dt = GetReportHeader();
        dtHdr = dt;
        dtSource = dsEmp.Tables[0];

        // The file path comes from Getreportpath rather than Server.MapPath.
        rptFileName = Getreportpath(rm.GetString("rptManualTimeEntry", ci));

        Session["Ses_dtHdr_ManualTimeEntry"] = dtHdr;
        Session["Ses_dtSource_ManualTimeEntry"] = dtSource;
        Session["Ses_rptFileName_ManualTimeEntry"] = rptFileName;
    }

    /// <summary>
    /// Follows the manual time entry flow but maps the file path through Server.MapPath.
    /// </summary>
    public void LoadOnDutyEntryReport()
    {

        if (Request.QueryString["ScheduleId"] != null)
            dsEmp = rptEmp.SelectReportData(Filters, ReportName, ReportType);
        else
            dsEmp = rptEmp.SelectOnDutyEntryReport(employeeName, empId, dtFrom, dtTo, Level, EmployeeCategory, EmployeeType, Convert.ToString(Session["UserGroupName"]), GradeLevel, Status, strSwipeCard, Convert.ToInt16(ParentLevelid), Convert.ToInt32(Designation), Gender, Convert.ToInt32(strEmpAutoId));

        // As with manual time entry, the result must contain a table named Table for this check.
        if (dsEmp.Tables["Table"].Rows.Count == 0)
        {
            blnCheckDataExits = false;
            MessagewithClose(rm.GetString("Alert_Thereisnorecord", ci));
            return;
        }
        DataSet dshdr = new DataSet();
        DataTable dtheader = new DataTable();

        if (Convert.ToInt16(ParentLevelid) != 0)
        {
            dtheader = rptEmp.getHeader(Convert.ToInt16(ParentLevelid));
            Session["Ses_rptHeader_OnDutyEntry"] = dtheader;
        }
        else
        {
            Session["Ses_rptHeader_OnDutyEntry"] = dtheader;
        }

        DataTable dt = GetReportHeader();
        dtHdr = dt;
        dtSource = dsEmp.Tables[0];

        rptFileName = Server.MapPath(rm.GetString("rptOnDutyEntry", ci));

        Session["Ses_dtHdr_OnDutyEntry"] = dtHdr;
        Session["Ses_dtSource_OnDutyEntry"] = dtSource;
        Session["Ses_rptFileName_OnDutyEntry"] = rptFileName;
    }

    /// <summary>
    /// The header is stored before querying, so the header key is set even when the query later
    /// returns no rows.
    /// </summary>
    public void LoadShiftNotAllocatedReport()
    {
        DataSet dshdr = new DataSet();
        DataTable dtheader = new DataTable();

        if (Convert.ToInt16(ParentLevelid) != 0)
        {
            dtheader = rptEmp.getHeader(Convert.ToInt16(ParentLevelid));
            Session["Ses_rptHeader_ShiftNotAllocated"] = dtheader;
        }
        else
        {
            Session["Ses_rptHeader_ShiftNotAllocated"] = dtheader;
        }

        // This local dsEmp hides the page field of the same name, so the field keeps its earlier
        // value and only dtSource receives the result.
        DataSet dsEmp = new DataSet();

        if (Request.QueryString["ScheduleId"] != null)
            dsEmp = rptEmp.SelectReportData(Filters, ReportName, ReportType);
        else
            dsEmp = rptEmp.SelectNotAllocationReport(dtFrom, dtTo, employeeName, Level, empId, EmployeeCategory, EmployeeType, Convert.ToString(Session["UserGroupName"]), GradeLevel, strSwipeCard, Convert.ToInt16(ParentLevelid), Convert.ToInt32(Designation), Gender, Convert.ToInt64(strEmpAutoId));

        // The first table is read by position, so the result must hold at least one table. Zero
        // rows ends the method with the no-record message.
        if (dsEmp.Tables[0].Rows.Count <= 0)
        {
            blnCheckDataExits = false;
            MessagewithClose(rm.GetString("Alert_Thereisnorecord", ci));
            return;
        }

        DataTable dt = GetReportHeader();
        dtHdr = dt;
        dtSource = dsEmp.Tables[0];

        rptFileName = Server.MapPath(rm.GetString("shiftNotAllocatedReport", ci));

        Session["Ses_dtHdr_ShiftNotAllocated"] = dtHdr;
        Session["Ses_dtSource_ShiftNotAllocated"] = dtSource;
        Session["Ses_rptFileName_ShiftNotAllocated"] = rptFileName;
    }

    /// <summary>
    /// Without a ScheduleId, a DataSet cached under Absent_Data is reused when present.
    /// Convert.ToString turns a missing entry into an empty string, which sends the request to
    /// SelectAbsent with absentType and ContAbsentDays. A ScheduleId always runs SelectReportData
    /// and ignores the cache.
    /// </summary>
    public void LoadAbsentReport()
    {
        if (Request.QueryString["ScheduleId"] == null)
        {
            if (Convert.ToString(Session["Absent_Data"]) != "")
                dsEmp = (DataSet)Session["Absent_Data"];
            else
                dsEmp = rptEmp.SelectAbsent(dtFrom, dtTo, empId, shft, employeeName, Level, EmployeeCategory, EmployeeType, Convert.ToString(Session["UserGroupName"]), GradeLevel, strSwipeCard, Convert.ToInt16(ParentLevelid), Convert.ToInt32(Designation), Gender, absentType, Convert.ToInt64(strEmpAutoId), 0, ContAbsentDays);
        }
        else
            dsEmp = rptEmp.SelectReportData(Filters, ReportName, ReportType);

        if (dsEmp.Tables["Table"] == null || dsEmp.Tables["Table"].Rows.Count == 0)
        {
            blnCheckDataExits = false;
            MessagewithClose(rm.GetString("Alert_Thereisnorecord", ci));
            return;
        }

        DataSet dshdr = new DataSet();
        DataTable dtheader = new DataTable();

        if (Convert.ToInt16(ParentLevelid) != 0)
        {
            dtheader = rptEmp.getHeader(Convert.ToInt16(ParentLevelid));
            Session["Ses_rptHeader_Absentees"] = dtheader;
        }
        else
        {
            Session["Ses_rptHeader_Absentees"] = dtheader;
        }

        DataTable dt = GetReportHeader();
        dtHdr = dt;
        dtSource = dsEmp.Tables[0];

        // The tabular absent file is used when Normal is exactly the string True (case-sensitive)
        // or the request is scheduled. Any other value, null included, selects the graph file
        // through Server.MapPath.
        if (Normal == "True" || Request.QueryString["ScheduleId"] != null)
            rptFileName = Getreportpath(rm.GetString("absentReport", ci));
        else
            rptFileName = Server.MapPath(rm.GetString("rptAbsentGraph", ci));

        Session["Ses_dtHdr_Absentees"] = dtHdr;
        Session["Ses_dtSource_Absentees"] = dtSource;
        Session["Ses_rptFileName_Absentees"] = rptFileName;
    }

    /// <summary>
    /// SummaryOrDetail is passed to the query and also picks the report file below.
    /// </summary>
    public void LoadLessHoursWorkedReport()
    {
        if (Request.QueryString["ScheduleId"] != null)
            dsEmp = rptEmp.SelectReportData(Filters, ReportName, ReportType);
        else
            dsEmp = rptEmp.SelectLessHoursWorkedReport(empId, dtFrom, dtTo, employeeName, shft, EmployeeCategory, EmployeeType, Convert.ToString(Session["UserGroupName"]), GradeLevel, strSwipeCard, Convert.ToInt16(ParentLevelid), Convert.ToInt32(Designation), Gender, SummaryOrDetail, Convert.ToInt64(strEmpAutoId));

        if (dsEmp.Tables["Table"] == null || dsEmp.Tables["Table"].Rows.Count == 0)
        {
            blnCheckDataExits = false;
            MessagewithClose(rm.GetString("Alert_Thereisnorecord", ci));
            return;
        }
        DataSet dshdr = new DataSet();
        DataTable dtheader = new DataTable();

        if (Convert.ToInt16(ParentLevelid) != 0)
        {
            dtheader = rptEmp.getHeader(Convert.ToInt16(ParentLevelid));
            Session["Ses_rptHeader_LessHoursWorked"] = dtheader;
        }
        else
        {
            Session["Ses_rptHeader_LessHoursWorked"] = dtheader;
        }

        DataTable dt = GetReportHeader();
        dtHdr = dt;
        dtSource = dsEmp.Tables[0];

        // Only the exact value D selects the detail file. Any other value, null included, falls
        // through to the summary file.
        if (SummaryOrDetail == "D")
            rptFileName = Server.MapPath(rm.GetString("rptLessHoursWorked", ci));
        else
            rptFileName = Server.MapPath(rm.GetString("rptLessHoursWorked_Summary", ci));

        Session["Ses_dtHdr_LessHoursWorked"] = dtHdr;
        Session["Ses_dtSource_LessHoursWorked"] = dtSource;
        Session["Ses_rptFileName_LessHoursWorked"] = rptFileName;
    }

    /// <summary>
    /// The source table and file path are written to session before the header work and the empty
    /// check, so an empty result still leaves those keys and the header keys set.
    /// </summary>
    public void LoadCountfactorWorkingdays()
    {
        if (Request.QueryString["ScheduleId"] != null)
            dsEmp = rptEmp.SelectReportData(Filters, ReportName, ReportType);
        else
            dsEmp = rptEmp.SelectCountfactorWorkingdays(employeeName, empId, dtFrom, dtTo, Level, EmployeeCategory, EmployeeType, Convert.ToString(Session["UserGroupName"]), GradeLevel, strSwipeCard, Convert.ToInt16(ParentLevelid), Convert.ToInt32(Designation), Gender, Convert.ToInt32(strEmpAutoId));

        // Tables[0] is read before any check, so a result with no tables throws here rather than
        // reaching the no-record message.
        dtSource = dsEmp.Tables[0];

        rptFileName = Server.MapPath(rm.GetString("rptCountfactorWorkingDays", ci));

        Session["Ses_dtSource_CountfactorWorkingdays"] = dtSource;
        Session["Ses_rptFileName_CountfactorWorkingdays"] = rptFileName;

        DataTable dtheader = new DataTable();

        if (Convert.ToInt16(ParentLevelid) != 0)
        {
            dtheader = rptEmp.getHeader(Convert.ToInt16(ParentLevelid));
            Session["Ses_rptHeader_CountfactorWorkingdays"] = dtheader;
        }
        else
        {
            Session["Ses_rptHeader_CountfactorWorkingdays"] = dtheader;
        }

        DataTable dt = GetReportHeader();
        dtHdr = dt;

        Session["Ses_dtHdr_CountfactorWorkingdays"] = dtHdr;

        // The no-record check comes last here, after every field and session key is written, and
        // nothing follows the return.
        if (dsEmp.Tables["Table"] == null || dsEmp.Tables["Table"].Rows.Count == 0)
        {
            blnCheckDataExits = false;
            MessagewithClose(rm.GetString("Alert_Thereisnorecord", ci));
            return;
        }
    }

    /// <summary>
    /// Builds an empty schema table named dt_Logo with a byte-array logo column and string name and
    /// city columns, which LoadImages fills with one row.
    /// </summary>
    private DataTable getDTImage()
    {
        DataTable dtImg = new DataTable();
        dtImg.Columns.Add(new DataColumn("logo", System.Type.GetType("System.Byte[]")));
        dtImg.Columns.Add(new DataColumn("name", System.Type.GetType("System.String")));
        dtImg.Columns.Add(new DataColumn("city", System.Type.GetType("System.String")));

        dtImg.TableName = "dt_Logo";
        return dtImg;
    }

    /// <summary>
    /// Copies the logo bytes, name and city from the first row of dtOrg into a new row appended to
    /// dtImg, and returns that same dtImg instance. dtOrg must have at least one row, and its logo
    /// value must be a byte array, since the cast fails on DBNull or any other type.
    /// </summary>
    private DataTable LoadImages(DataTable dtImg, DataTable dtOrg)
    {
        DataRow dr = dtImg.NewRow();
        Byte[] imgStream = (Byte[])dtOrg.Rows[0]["logo"];
        MemoryStream stream = new MemoryStream(imgStream);
        Image image = Image.FromStream(stream);

        dr["logo"] = imgStream;
        // Convert.ToString turns a DBNull name or city into an empty string, so only the logo
        // column requires a value.
        dr["name"] = Convert.ToString(dtOrg.Rows[0]["name"]);
        dr["city"] = Convert.ToString(dtOrg.Rows[0]["city"]);

        dtImg.Rows.Add(dr);

        return dtImg;
    }

    public void LoadEmployeeHistoryReport()
    {
        // Only the EN and AR resource names (any case: the English resources are resource_en) pick a
        // query. Any other language leaves dsEmp as it was before this call.
        if (string.Equals(Convert.ToString(Session["Session_ActiveLanguage"]), "Resources.Resource_EN", StringComparison.OrdinalIgnoreCase))
        {
            dsEmp = rptEmp.SelectEmployeeHistory(dtFrom, dtTo, empId, shft,
          employeeName, Level, EmployeeCategory, EmployeeType, Convert.ToString(Session["UserGroupName"]), GradeLevel, strSwipeCard, Convert.ToInt16(ParentLevelid), Convert.ToInt32(Designation), Gender, Convert.ToInt32(strEmpAutoId));
        }
        else if (string.Equals(Convert.ToString(Session["Session_ActiveLanguage"]), "Resources.Resource_AR", StringComparison.OrdinalIgnoreCase))
        {
            dsEmp = rptEmp.SelectEmployeeHistory_Arabic(dtFrom, dtTo, empId, shft,
             employeeName, Level, EmployeeCategory, EmployeeType, Convert.ToString(Session["UserGroupName"]), GradeLevel, strSwipeCard, Convert.ToInt16(ParentLevelid), Convert.ToInt32(Designation), Gender, Convert.ToInt32(strEmpAutoId));
        }

        if (dsEmp.Tables["Table"] == null || dsEmp.Tables["Table"].Rows.Count == 0)
        {
            blnCheckDataExits = false;
            MessagewithClose(rm.GetString("Alert_Thereisnorecord", ci));
            return;
        }
        DataSet dshdr = new DataSet();
        DataTable dtheader = new DataTable();

        if (Convert.ToInt16(ParentLevelid) != 0)
        {
            dtheader = rptEmp.getHeader(Convert.ToInt16(ParentLevelid));
            Session["Ses_rptHeader_EmployeeHistory"] = dtheader;
        }
        else
        {
            Session["Ses_rptHeader_EmployeeHistory"] = dtheader;
        }

        DataTable dt = GetReportHeader();
        dtHdr = dt;
        dtSource = dsEmp.Tables[0];

        rptFileName = Server.MapPath(rm.GetString("rptEmployeeHistory", ci));

        Session["Ses_dtHdr_EmployeeHistory"] = dtHdr;
        Session["Ses_dtSource_EmployeeHistory"] = dtSource;
        Session["Ses_rptFileName_EmployeeHistory"] = rptFileName;
    }

    /// <summary>
    /// Uses a DataTable cached under EmployeeInOutData when present; otherwise it runs
    /// EmployeeInOutDetails with the filter fields.
    /// </summary>
    public void LoadInOutReport()
    {
        if (Session["EmployeeInOutData"] != null)
        {
            DataTable dtReportData = (DataTable)Session["EmployeeInOutData"];
            // A DataTable can belong to only one DataSet, so a copy of the cached table is added
            // to the existing dsEmp rather than the session table itself. The add throws if dsEmp
            // already holds a table with the same name.
            dsEmp.Tables.Add(dtReportData.Copy());
        }
        else
            dsEmp = rptEmp.EmployeeInOutDetails(empId, dtFrom, dtTo, employeeName, shft, EmployeeCategory, EmployeeType, Convert.ToString(Session["UserGroupName"]), GradeLevel, strSwipeCard, Convert.ToInt16(ParentLevelid), Convert.ToInt32(Designation), Gender, Convert.ToInt32(strEmpAutoId));

        // The copy keeps the cached table's name, so this lookup finds it only when that name is
        // Table; there is no null test here.
        if (dsEmp.Tables["Table"].Rows.Count == 0)
        {
            blnCheckDataExits = false;
            MessagewithClose(rm.GetString("Alert_Thereisnorecord", ci));
            return;
        }

        DataSet dshdr = new DataSet();
        DataTable dtheader = new DataTable();

        if (Convert.ToInt16(ParentLevelid) != 0)
        {
            dtheader = rptEmp.getHeader(Convert.ToInt16(ParentLevelid));
            Session["Ses_rptHeader_InOutReport"] = dtheader;
        }
        else
        {
            Session["Ses_rptHeader_InOutReport"] = dtheader;
        }

        DataTable dt = GetReportHeader();
        dtHdr = dt;
        dtSource = dsEmp.Tables[0];

        rptFileName = Server.MapPath(rm.GetString("EmployeeInOut_ReportFile", ci));

        Session["Ses_dtHdr_InOutReport"] = dtHdr;
        Session["Ses_dtSource_InOutReport"] = dtSource;
        Session["Ses_rptFileName_InOutReport"] = rptFileName;
    }

    /// <summary>
    /// Sources are tried in order: a ScheduleId runs SelectReportData, otherwise a DataSet cached
    /// under AllSwipesData is used. With neither, the method shows the no-record message without
    /// querying, and a scheduled or cached set goes on to file selection without a row-count check.
    /// </summary>
    public void LoadAllSwipesReport()
    {
        if (Request.QueryString["ScheduleId"] != null)
            dsEmp = rptEmp.SelectReportData(Filters, ReportName, ReportType);
        else if (Session["AllSwipesData"] != null)
        {
            dsEmp = (DataSet)Session["AllSwipesData"];
        }
        else
        {
            blnCheckDataExits = false;
            MessagewithClose(rm.GetString("Alert_Thereisnorecord", ci));
            return;
        }
        DataSet dshdr = new DataSet();
        DataTable dtheader = new DataTable();

        if (Convert.ToInt16(ParentLevelid) != 0)
        {
            dtheader = rptEmp.getHeader(Convert.ToInt16(ParentLevelid));
            Session["Ses_rptHeader_AllSwipes"] = dtheader;
        }
        else
        {
            Session["Ses_rptHeader_AllSwipes"] = dtheader;
        }

        DataTable dt = GetReportHeader();
        dtHdr = dt;
        dtSource = dsEmp.Tables[0];
        // AllSwipesReportType 3 picks the file without matched swipes, and 1 picks the
        // first-and-last file. Any other value falls to rptType, where 1 picks the custom file and
        // anything else the standard all-swipes file.
        if (AllSwipesReportType == 3)
            rptFileName = Server.MapPath(rm.GetString("rptAllSwipesWithOutMatched", ci));
        else if (AllSwipesReportType == 1)
            rptFileName = Server.MapPath(rm.GetString("rptAllSwipesFirstAndLast", ci));
        else
        {
            if (rptType == 1)
                rptFileName = Server.MapPath(rm.GetString("rptAllSwipesCust", ci));
            else
                rptFileName = Server.MapPath(rm.GetString("rptAllSwipes", ci));
        }

        Session["Ses_dtHdr_AllSwipes"] = dtHdr;
        Session["Ses_dtSource_AllSwipes"] = dtSource;
        Session["Ses_rptFileName_AllSwipes"] = rptFileName;
    }

    /// <summary>
    /// Only reads the AllSwipesData session cache and never queries. An empty cached table still
    /// goes on to get a report file and session entries.
    /// </summary>
    public void LoadMatchedAllSwipesReport()
    {
        if (Session["AllSwipesData"] != null)
        {
            dsEmp = (DataSet)Session["AllSwipesData"];
        }
        else
        {
            blnCheckDataExits = false;
            MessagewithClose(rm.GetString("Alert_Thereisnorecord", ci));
            return;
        }
        DataSet dshdr = new DataSet();
        DataTable dtheader = new DataTable();

        if (Convert.ToInt16(ParentLevelid) != 0)
        {
            dtheader = rptEmp.getHeader(Convert.ToInt16(ParentLevelid));
            Session["Ses_rptHeader_MatchedAllSwipes"] = dtheader;
        }
        else
        {
            Session["Ses_rptHeader_MatchedAllSwipes"] = dtheader;
        }

        DataTable dt = GetReportHeader();
        dtHdr = dt;
        dtSource = dsEmp.Tables[0];
        // AllSwipesReportType 2 selects the matched movements file; every other value selects the
        // other movements file.
        if (AllSwipesReportType == 2)
            rptFileName = Server.MapPath(rm.GetString("RptMatchedMovementsEntry", ci));
        else
            rptFileName = Server.MapPath(rm.GetString("RptOtherMovementsEntry", ci));

        Session["Ses_dtHdr_MatchedAllSwipes"] = dtHdr;
        Session["Ses_dtSource_MatchedAllSwipes"] = dtSource;
        Session["Ses_rptFileName_MatchedAllSwipes"] = rptFileName;
    }

    /// <summary>
    /// Like the shift-not-allocated report, it stores the header first and declares a local dsEmp
    /// that hides the page field.
    /// </summary>
    public void LoadLeavePolicyNotAllocatedReport()
    {
        DataSet dshdr = new DataSet();
        DataTable dtheader = new DataTable();

        if (Convert.ToInt16(ParentLevelid) != 0)
        {
            dtheader = rptEmp.getHeader(Convert.ToInt16(ParentLevelid));
            Session["Ses_rptHeader_LeavePolicyNotAllocated"] = dtheader;
        }
        else
        {
            Session["Ses_rptHeader_LeavePolicyNotAllocated"] = dtheader;
        }

        DataSet dsEmp = new DataSet();
        dsEmp = rptEmp.LeavePolicyNotAllocationReport(dtFrom, dtTo, employeeName, Level, empId, EmployeeCategory, EmployeeType, Convert.ToString(Session["UserGroupName"]), GradeLevel, strSwipeCard, Convert.ToInt16(ParentLevelid), Convert.ToInt32(Designation), Gender, Convert.ToInt32(strEmpAutoId));
        // Zero rows in the first table ends the method, after the header key has already been set.
        if (dsEmp.Tables[0].Rows.Count <= 0)
        {
            blnCheckDataExits = false;
            MessagewithClose(rm.GetString("Alert_Thereisnorecord", ci));
            return;
        }

        DataTable dt = GetReportHeader();
        dtHdr = dt;
        dtSource = dsEmp.Tables[0];

        rptFileName = Server.MapPath(rm.GetString("LeavePolicyNotAllocatedReport", ci));

        Session["Ses_dtHdr_LeavePolicyNotAllocated"] = dtHdr;
        Session["Ses_dtSource_LeavePolicyNotAllocated"] = dtSource;
        Session["Ses_rptFileName_LeavePolicyNotAllocated"] = rptFileName;
    }


}
