/*
 * Builds the data behind the weekly work hours, timesheet, raw data (two variants) and
 * summary/details reports on the report viewer page. Each loader picks a data source: requests
 * with a ScheduleId query parameter go through SelectReportData with the page's Filters, and the
 * others go through report-specific rptEmp queries. It then resolves a report file path through
 * the resource manager and Server.MapPath, and stores the header table, source table and file path
 * in session under keys with a per-report suffix. The loaders read page fields such as rptEmp, rm,
 * ci, ParentLevelid and the date fields, which must already hold values. On an empty result the
 * loader clears blnCheckDataExits and shows the no-record message; the weekly and timesheet
 * loaders stop before writing any session key, the summary loader after writing its parent-level
 * header, and the raw data loaders after writing all their keys.
 */
#region "Directives"
using DevExpress.Web;
using System;
using System.Data;
using System.Resources;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;
#endregion

public partial class Reports_ReportViewer : Base.BasePage, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Loads weekly work hours into the _Cumulative session keys, using two tables: Table1 becomes
    /// the main source and Table becomes the details source.
    /// </summary>
    public void LoadWeeklyWorkHours()
    {
        // A '+' in a query string arrives decoded as a space, so "A B" is turned back into "A+B";
        // when the parameter is absent the name defaults to "WeeklyWorkHours".
        string reportname = (Request.QueryString["ReportType"] == null) ? "WeeklyWorkHours" : Request.QueryString["ReportType"].Replace(" ", "+");

        empName = employeeName;
        if (Request.QueryString["ScheduleId"] != null)
        {
            // For scheduled runs the name comes from the ReportType field instead of the query
            // string: "0" gives DetailedReport and any other value gives SummaryReport, which then
            // selects the summary template below.
            if (ReportType == "0")
            {
                reportname = "DetailedReport";
            }
            else
            {
                reportname = "SummaryReport";
            }
            dsEmp = rptEmp.SelectReportData(Filters, ReportName, ReportType);
        }
        else
        {
            // Session values missing from session reach the query as empty strings through
            // Convert.ToString.
            dsEmp = rptEmp.SelectWeeklyWorkHours(empId, Level, dtFrom, dtTo, empName, EmployeeCategory, EmployeeType, Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), strSwipeCard, Convert.ToInt16(ParentLevelid), shft, Designation, Gender, Convert.ToInt32(strEmpAutoId));
        }
        // Covers both a result with no table named "Table" and one with zero rows.
        if (dsEmp.Tables["Table"] == null || dsEmp.Tables["Table"].Rows.Count == 0)
        {
            blnCheckDataExits = false;

            MessagewithClose(rm.GetString("Alert_Thereisnorecord", ci));
            return;
        }

        DataSet dtEmp = new DataSet();

        DataTable dtH = new DataTable();
        // Both branches write the header key, so a run with parent level 0 stores an empty table
        // and replaces any header left by an earlier run.
        if (Convert.ToInt16(ParentLevelid) != 0)
        {
            dtH = rptEmp.getHeader(Convert.ToInt16(ParentLevelid));
            Session["Ses_rptHeader_Cumulative"] = dtH;
        }
        else
        {
            Session["Ses_rptHeader_Cumulative"] = dtH;
        }

        // The result must also contain Table1, because Copy is called on it without a check;
        // copying gives session tables that are independent of dsEmp.
        DataTable dtSummary = dsEmp.Tables["Table1"].Copy();
        DataTable FinalSummary;

        DataTable dtHeader = GetReportHeader();
        dtHdr = dtHeader;
        dtSource = dtSummary;

        FinalSummary = dsEmp.Tables["Table"].Copy();
        // Only the exact name "SummaryReport" picks the summary template; every other name,
        // including DetailedReport, uses the WeeklyWorkHours resource path.
        rptFileName = Server.MapPath(rm.GetString((reportname == "SummaryReport") ? "WeeklyWorkHoursSummary" : "WeeklyWorkHours", ci));

        // Only this loader records the report name under Report_Type.
        Session["Report_Type"] = reportname;
        Session["Ses_dtHdr_Cumulative"] = dtHdr;
        Session["Ses_dtSource_Cumulative"] = dtSource;
        Session["Ses_rptFileName_Cumulative"] = rptFileName;
        Session["Ses_dtSourceDetails_Cumulative"] = FinalSummary;
    }

    /// <summary>
    /// Loads the timesheet report into the _TimeSheet session keys from the single table named
    /// "Table".
    /// </summary>
    public void LoadTimeSheetReport()
    {
        string reportname = (Request.QueryString["ReportType"] == null) ? "TimesheetReport" : Request.QueryString["ReportType"].Replace(" ", "+");

        empName = employeeName;

        // Without a Status parameter the Status field keeps whatever value it already held.
        if (Request.QueryString["Status"] != null)
        {
            Status = Convert.ToString(Request.QueryString["Status"]);
        }

        // Designation must be numeric, because Convert.ToInt32 throws on other text.
        dsEmp = rptEmp.TimeSheetReport(dtFrom, dtTo, employeeName, Level, empId, EmployeeCategory, EmployeeType, Convert.ToString(Session["UserGroupName"]), GradeLevel, strSwipeCard, Convert.ToInt16(ParentLevelid), Convert.ToInt32(Designation), Gender, Convert.ToInt32(strEmpAutoId), 0, Status);
        if (dsEmp.Tables["Table"] == null || dsEmp.Tables["Table"].Rows.Count == 0)
        {
            blnCheckDataExits = false;

            MessagewithClose(rm.GetString("Alert_Thereisnorecord", ci));
            return;
        }

        DataSet dtEmp = new DataSet();

        DataTable dtH = new DataTable();
        if (Convert.ToInt16(ParentLevelid) != 0)
        {
            dtH = rptEmp.getHeader(Convert.ToInt16(ParentLevelid));
            Session["Ses_rptHeader_TimeSheet"] = dtH;
        }
        else
        {
            Session["Ses_rptHeader_TimeSheet"] = dtH;
        }
        DataTable dtreasonsummary;
        DataTable dtHeader = GetReportHeader();
        dtHdr = dtHeader;
        // Copied so the session table does not share rows with dsEmp.
        dtreasonsummary = dsEmp.Tables["Table"].Copy();

        rptFileName = Server.MapPath(rm.GetString("TimeSheetReport", ci));

        Session["Ses_dtHdr_TimeSheet"] = dtHdr;
        Session["Ses_dtSource_TimeSheet"] = dtreasonsummary;
        Session["Ses_rptFileName_TimeSheet"] = rptFileName;
    }


    #region "Load Raw Data REPORT"
    /// <summary>
    /// Loads raw punch data into the _RawData session keys, with a header built by hand instead of
    /// through GetReportHeader.
    /// </summary>
    public void RawData()
    {

        string fromDt = string.Empty;
        string toDt = string.Empty;
        DataTable dtHeader = new DataTable();
        DataTable dtreasonsummary = new DataTable();
        dtHeader = hdrTable.CreateHeader();
        dtHeader.TableName = "Header";

        // The header row has blank header and address lines and a fixed report name; only the
        // dates vary.
        DataRow drHdr = dtHeader.NewRow();

        drHdr["Link"] = 1;
        drHdr["Hdr1"] = "";
        drHdr["Hdr2"] = "";
        drHdr["Address1"] = "";
        drHdr["Address2"] = "";
        drHdr["ReportName"] = "Form 25 Report";

        String Fromdate = "";
        String Todate = "";
        string EmployeeName = "";
        string EmpId = "";
        string EmpCategory = "";
        string EmpType = "";

        // The dates always come from the query string here, even for scheduled runs.
        Fromdate = Convert.ToString(Request.QueryString["dtFrom"]);
        Todate = Convert.ToString(Request.QueryString["dtTo"]);

        // GetDateMonth supplies display dates in the first row's columns 0 and 1; with no rows,
        // both header dates are blank.
        dtDate = rptEmp.GetDateMonth(Fromdate, Todate);
        if (dtDate.Rows.Count > 0)
        {
            drHdr["FromDate"] = dtDate.Rows[0][0];
            drHdr["ToDate"] = dtDate.Rows[0][1];
        }
        else
        {
            drHdr["ToDate"] = "";
            drHdr["FromDate"] = "";
        }
        // The row is added only after both date columns are set, so the header always holds
        // exactly one row.
        dtHeader.Rows.Add(drHdr);

        EmployeeName = Convert.ToString(Request.QueryString["EmpName"]);
        EmpId = Convert.ToString(Request.QueryString["empid"]);
        // The "-Select-" placeholder and an empty value both count as no filter.
        if (Convert.ToString(Request.QueryString["EmpCategory"]) != "-Select-" && Convert.ToString(Request.QueryString["EmpCategory"]) != "")
        {
            EmpCategory = Convert.ToString(Request.QueryString["EmpCategory"]);
        }
        else
        {
            EmpCategory = string.Empty;
        }
        if (Convert.ToString(Request.QueryString["EmpType"]) != "-Select-" && Convert.ToString(Request.QueryString["EmpType"]) != "")
        {
            EmpType = Convert.ToString(Request.QueryString["EmpType"]);
        }
        else
        {
            EmpType = string.Empty;
        }

        DataSet dtEmp = new DataSet();

        DataTable dtH = new DataTable();
        if (Convert.ToInt16(ParentLevelid) != 0)
        {
            dtH = rptEmp.getHeader(Convert.ToInt16(ParentLevelid));
            Session["Ses_rptHeader_RawData"] = dtH;
        }
        else
        {
            Session["Ses_rptHeader_RawData"] = dtH;
        }


        DataSet dsSource;
        DataTable FinalSource = new DataTable();
        // A ScheduleId selects the saved filters; otherwise a RawDataDashboard value of 1 selects
        // rptEmp.RawData, which also takes ProcessType and DeviceId, and any other value selects
        // RawDataDashBoard.
        if (Request.QueryString["ScheduleId"] != null)
        {
            dsSource = rptEmp.SelectReportData(Filters, ReportName, ReportType);
            FinalSource = dsSource.Tables["Table"].Copy();
            rptFileName = Server.MapPath(rm.GetString("ReportFile_RawData", ci));

        }
        else if (RawDataDashboard == 1)
        {

            dsSource = rptEmp.RawData(Fromdate, Todate, EmpId, employeeName, Convert.ToString(Session["UserGroupName"]), Convert.ToInt16(ParentLevelid), EmployeeCategory, EmployeeType, Convert.ToInt32(Designation), Gender, ProcessType, Convert.ToInt32(strEmpAutoId), DeviceId);
            FinalSource = dsSource.Tables["Table"].Copy();
            rptFileName = Server.MapPath(rm.GetString("ReportFile_RawData", ci));
        }
        else
        {
            dsSource = rptEmp.RawDataDashBoard(Fromdate, Todate, EmpId, employeeName, Convert.ToString(Session["UserGroupName"]), Convert.ToInt16(ParentLevelid), EmployeeCategory, EmployeeType, Convert.ToInt32(Designation), Gender, Convert.ToInt32(strEmpAutoId));
            FinalSource = dsSource.Tables["Table"].Copy();
            // This branch maps a fixed file name instead of reading the path from the resources.
            rptFileName = Server.MapPath("RptRawDataDashboard.rpt");
        }

        dtHdr = dtHeader;
        dtSource = FinalSource;

        // Session keys are written before the empty check, so an empty result still replaces the
        // previous raw data in session.
        Session["Ses_dtHdr_RawData"] = dtHdr;
        Session["Ses_dtSource_RawData"] = dtSource;
        Session["Ses_rptFileName_RawData"] = rptFileName;

        if (dsSource.Tables["Table"] == null || dsSource.Tables["Table"].Rows.Count == 0)
        {
            blnCheckDataExits = false;

            MessagewithClose(rm.GetString("Alert_Thereisnorecord", ci));
            return;
        }

    }

    /// <summary>
    /// Same flow as RawData, but it writes to the _RawData_Latest session keys, reads every
    /// template path from the resources, and takes its dates from the dtFrom and dtTo fields.
    /// </summary>
    public void RawData_Latest()
    {

        string fromDt = string.Empty;
        string toDt = string.Empty;
        DataTable dtHeader = new DataTable();
        DataTable dtreasonsummary = new DataTable();
        dtHeader = hdrTable.CreateHeader();
        dtHeader.TableName = "Header";

        DataRow drHdr = dtHeader.NewRow();

        drHdr["Link"] = 1;
        drHdr["Hdr1"] = "";
        drHdr["Hdr2"] = "";
        drHdr["Address1"] = "";
        drHdr["Address2"] = "";
        drHdr["ReportName"] = "Form 25 Report";

        String Fromdate = "";
        String Todate = "";
        string EmployeeName = "";
        string EmpId = "";
        string EmpCategory = "";
        string EmpType = "";
        // Outside a scheduled run the date fields are overwritten from the query string, so later
        // loaders on this page also see these dates; scheduled runs keep the field values already
        // set.
        if (Request.QueryString["ScheduleId"] == null)
        {
            dtFrom = "";
            dtTo = "";
            dtFrom = Convert.ToString((Request.QueryString["dtFrom"]));
            dtTo = Convert.ToString((Request.QueryString["dtTo"]));
        }
        // Dates for the header and the data queries both come from the same fields, so they always
        // agree.
        dtDate = rptEmp.GetDateMonth(dtFrom, dtTo);
        if (dtDate.Rows.Count > 0)
        {
            drHdr["FromDate"] = dtDate.Rows[0][0];
            drHdr["ToDate"] = dtDate.Rows[0][1];
        }
        else
        {
            drHdr["ToDate"] = "";
            drHdr["FromDate"] = "";
        }
        dtHeader.Rows.Add(drHdr);

        EmployeeName = Convert.ToString(Request.QueryString["EmpName"]);
        EmpId = Convert.ToString(Request.QueryString["empid"]);
        if (Convert.ToString(Request.QueryString["EmpCategory"]) != "-Select-" && Convert.ToString(Request.QueryString["EmpCategory"]) != "")
        {
            EmpCategory = Convert.ToString(Request.QueryString["EmpCategory"]);
        }
        else
        {
            EmpCategory = string.Empty;
        }
        if (Convert.ToString(Request.QueryString["EmpType"]) != "-Select-" && Convert.ToString(Request.QueryString["EmpType"]) != "")
        {
            EmpType = Convert.ToString(Request.QueryString["EmpType"]);
        }
        else
        {
            EmpType = string.Empty;
        }

        DataSet dtEmp = new DataSet();

        DataTable dtH = new DataTable();
        if (Convert.ToInt16(ParentLevelid) != 0)
        {
            dtH = rptEmp.getHeader(Convert.ToInt16(ParentLevelid));
            Session["Ses_rptHeader_RawData_Latest"] = dtH;
        }
        else
        {
            Session["Ses_rptHeader_RawData_Latest"] = dtH;
        }


        DataSet dsSource;

        DataTable FinalSource = new DataTable();

        // Branch choice matches RawData; only the resource keys and session suffix differ.
        if (Request.QueryString["ScheduleId"] != null)
        {
            dsSource = rptEmp.SelectReportData(Filters, ReportName, ReportType);
            FinalSource = dsSource.Tables["Table"].Copy();
            rptFileName = Server.MapPath(rm.GetString("ReportFile_RawDataLatest", ci));
        }
        else if (RawDataDashboard == 1)
        {
            dsSource = rptEmp.RawData(dtFrom, dtTo, EmpId, employeeName, Convert.ToString(Session["UserGroupName"]), Convert.ToInt16(ParentLevelid), EmployeeCategory, EmployeeType, Convert.ToInt32(Designation), Gender, ProcessType, Convert.ToInt32(strEmpAutoId), DeviceId);
            FinalSource = dsSource.Tables["Table"].Copy();
            rptFileName = Server.MapPath(rm.GetString("ReportFile_RawDataLatest", ci));
        }
        else
        {
            dsSource = rptEmp.RawDataDashBoard(dtFrom, dtTo, EmpId, employeeName, Convert.ToString(Session["UserGroupName"]), Convert.ToInt16(ParentLevelid), EmployeeCategory, EmployeeType, Convert.ToInt32(Designation), Gender, Convert.ToInt32(strEmpAutoId));
            FinalSource = dsSource.Tables["Table"].Copy();
            rptFileName = Server.MapPath(rm.GetString("ReportFile_RptRawDataDashboard", ci));
        }

        dtHdr = dtHeader;
        dtSource = FinalSource;

        // As in RawData, these writes happen whether or not rows were found.
        Session["Ses_dtHdr_RawData_Latest"] = dtHdr;
        Session["Ses_dtSource_RawData_Latest"] = dtSource;
        Session["Ses_rptFileName_RawData_Latest"] = rptFileName;

        if (dsSource.Tables["Table"] == null || dsSource.Tables["Table"].Rows.Count == 0)
        {
            blnCheckDataExits = false;

            MessagewithClose(rm.GetString("Alert_Thereisnorecord", ci));
            return;
        }

    }
    #endregion



    #region "Load Summary Report"
    /// <summary>
    /// Loads the summary or details report into the _Summary session keys, choosing the query by
    /// ScheduleId first, then by the ReportType field.
    /// </summary>
    public void LoadSummaryReport()
    {
        DataTable dtreasonsummary;

        DataSet dtEmp = new DataSet();


        DataTable dtH = new DataTable();
        if (Convert.ToInt16(ParentLevelid) != 0)
        {
            dtH = rptEmp.getHeader(Convert.ToInt16(ParentLevelid));
            Session["Ses_rptHeader_Summary"] = dtH;
        }
        else
        {
            Session["Ses_rptHeader_Summary"] = dtH;
        }

        // When there is no ScheduleId and ReportType is neither "SummaryReport" nor
        // "DetailsReport", dsSource stays an empty DataSet with no tables and rptFileName keeps
        // its earlier value.
        DataSet dsSource = new DataSet();
        if (Request.QueryString["ScheduleId"] != null)
        {
            dsSource = rptEmp.SelectReportData(Filters, ReportName, ReportType);
            rptFileName = Server.MapPath(rm.GetString("SummaryReport", ci));

            dtreasonsummary = new DataTable();
            // The second table is stored as it is, not copied, and holds the shift breakdown; the
            // details branch does not write this key, so an earlier value stays in session.
            dtreasonsummary = dsSource.Tables[1];
            Session["Ses_dtSource_SummaryShift"] = dtreasonsummary;
        }
        else if (ReportType == "SummaryReport")
        {
            // Only dtFrom is passed, so the summary covers a single start date rather than a
            // range.
            dsSource = rptEmp.SelectSummaryReport(dtFrom, Convert.ToString(Session["UserGroupName"]), Convert.ToInt16(ParentLevelid), shft, 1, Convert.ToInt32(strEmpAutoId));
            rptFileName = Server.MapPath(rm.GetString("SummaryReport", ci));

            dtreasonsummary = new DataTable();
            dtreasonsummary = dsSource.Tables[1];
            Session["Ses_dtSource_SummaryShift"] = dtreasonsummary;
        }
        else if (ReportType == "DetailsReport")
        {
            dsSource = rptEmp.SelectDetailsReport(dtFrom, Convert.ToString(Session["UserGroupName"]), Convert.ToInt16(ParentLevelid), shft, Convert.ToInt32(strEmpAutoId));
            rptFileName = Server.MapPath(rm.GetString("DetailsReport", ci));
        }
        // Tables[0] is reached by index rather than by name, unlike the other loaders.
        if (dsSource.Tables[0].Rows.Count <= 0)
        {
            blnCheckDataExits = false;

            MessagewithClose(rm.GetString("Alert_Thereisnorecord", ci));
            return;

        }
        DataTable dtHeader = GetReportHeader();
        dtHdr = dtHeader;
        // Also stored without a copy, so the session holds the table that belongs to dsSource.
        dtSource = dsSource.Tables[0];


        Session["Ses_dtHdr_Summary"] = dtHdr;
        Session["Ses_dtSource_Summary"] = dtSource;
        Session["Ses_rptFileName_Summary"] = rptFileName;

    }
    #endregion

}
