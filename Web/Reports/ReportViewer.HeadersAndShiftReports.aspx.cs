/*
 * Prepares the data behind several attendance, canteen and shift reports for this viewer page,
 * keeping each report's pieces both in page fields and in session state. Each Load method takes
 * the same path. It gets a data set from a scheduled-report query when a ScheduleId is in the
 * query string, from a session entry, or from a report-specific query built from the page's filter
 * fields. When the main table is empty it sets blnCheckDataExits to false, shows the no-record
 * message and stops. Otherwise it stores a level header table, builds a one-row header table, and
 * sets dtHdr, dtSource and rptFileName, writing the same three values to session keys ending in
 * the report's name. The two shift loaders do extra work: one merges permanent, temporary and
 * unallocated shift rows into one table, and the other pivots per-day shift IDs into a month grid
 * of shift short names.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Globalization;
using System.Resources;
using System.Data.OleDb;
using ClsBLLReports;
using DorlaVan.UTILITIES;
using Recruitment;



public partial class Reports_ReportViewer : Base.BasePage
{

    /// <summary>
    /// Builds the one-row table named Header that the loaders pass on. The schema comes from
    /// hdrTable.CreateHeader(), the title and address cells are blank, and Link is 1. FromDate and
    /// ToDate are columns 0 and 1 of the first row that GetDateMonth returns for dtFrom and dtTo,
    /// or empty strings when it returns no rows. As a side effect, that result stays in the dtDate
    /// field. Every loader in this file except the daily one uses this method, so their header rows
    /// all carry this report name.
    /// </summary>
    private DataTable GetReportHeader()
    {
        DataTable dtHeader = new DataTable();
        dtHeader = hdrTable.CreateHeader();
        dtHeader.TableName = "Header";
        DataRow row = dtHeader.NewRow();
        row["Link"] = 1;
        row["Hdr1"] = "";
        row["Hdr2"] = "";
        row["Address1"] = "";
        row["Address2"] = "";
        row["ReportName"] = "Monthly Attendance Report";
        dtDate = rptEmp.GetDateMonth(dtFrom, dtTo);
        if (dtDate.Rows.Count > 0)
        {
            row["FromDate"] = dtDate.Rows[0][0];
            row["ToDate"] = dtDate.Rows[0][1];
        }
        else
        {
            row["ToDate"] = "";
            row["FromDate"] = "";
        }
        dtHeader.Rows.Add(row);
        return dtHeader;
    }

    /// <summary>
    /// Built the same way as GetReportHeader, including the dtDate side effect; only the report
    /// name differs.
    /// </summary>
    private DataTable GetReportHeaderContactor()
    {
        DataTable dtHeader = new DataTable();
        dtHeader = hdrTable.CreateHeader();
        dtHeader.TableName = "Header";
        DataRow row = dtHeader.NewRow();
        row["Link"] = 1;
        row["Hdr1"] = "";
        row["Hdr2"] = "";
        row["Address1"] = "";
        row["Address2"] = "";
        row["ReportName"] = "Contractor Attendance Report";
        dtDate = rptEmp.GetDateMonth(dtFrom, dtTo);
        if (dtDate.Rows.Count > 0)
        {
            row["FromDate"] = dtDate.Rows[0][0];
            row["ToDate"] = dtDate.Rows[0][1];
        }
        else
        {
            row["ToDate"] = "";
            row["FromDate"] = "";
        }
        dtHeader.Rows.Add(row); 
        return dtHeader;
    }
    /// <summary>
    /// GetDailyReportHeader
    /// </summary>
    /// <returns></returns>
    private DataTable GetDailyReportHeader()
    {
        DataTable dtHeader = new DataTable();
        dtHeader = hdrTable.CreateHeader();
        dtHeader.TableName = "Header";
        DataRow row = dtHeader.NewRow();
        row["Link"] = 1;
        row["Hdr1"] = "";
        row["Hdr2"] = "";
        row["Address1"] = "";
        row["Address2"] = "";
        // Only LoadDailyAttendanceReport uses this header; apart from this title and the trailing
        // dash, it matches GetReportHeader.
        row["ReportName"] = "Daily Attendance Report  -";
        dtDate = rptEmp.GetDateMonth(dtFrom, dtTo);
        if (dtDate.Rows.Count > 0)
        {
            row["FromDate"] = dtDate.Rows[0][0];
            row["ToDate"] = dtDate.Rows[0][1];
        }
        else
        {
            row["ToDate"] = "";
            row["FromDate"] = "";
        }
        dtHeader.Rows.Add(row);
        return dtHeader;
    }

    #region Reports

    #region Monthly Attendance Report Details
    /// <summary>
    /// LoadMonthlyAttendanceReportDetail
    /// </summary>
    public void LoadMonthlyAttendanceReportDetail()
    {
        // A ScheduleId in the query string marks a scheduled run, and the data comes from
        // SelectReportData with the stored Filters, ReportName and ReportType. Otherwise the data
        // set must already be in session under MonthlyAttendanceHorizontal. With neither, the page
        // shows the no-record message and stops before anything is stored for this report.
        if (Request.QueryString["ScheduleId"] != null)
        {
            dsEmp = rptEmp.SelectReportData(Filters, ReportName, ReportType);
        }
        else
        {
            if (Session["MonthlyAttendanceHorizontal"] != null)
            {
                dsEmp = (DataSet)Session["MonthlyAttendanceHorizontal"];
            }
            else
            {
                blnCheckDataExits = false;
                MessagewithClose(rm.GetString("Alert_Thereisnorecord", ci));
                return;
            }
        }
        DataSet dsMonthlyAttendance = new DataSet();
        DataTable dtRptHeader = new DataTable();
        // The level header is read only for a nonzero level. With level 0 an empty header is
        // stored under this session key.
        if (Convert.ToInt16(ParentLevelid) != 0)
        {
            dtRptHeader = rptEmp.getHeader(Convert.ToInt16(ParentLevelid));
            Session["Ses_rptHeader_MonthlyAttendanceDetail"] = dtRptHeader;
        }
        else
        {
            Session["Ses_rptHeader_MonthlyAttendanceDetail"] = dtRptHeader;
        }

        DataTable dtMonthlyAttendanceData1 = new DataTable();
        // The table named Table is copied, so dtSource and its session entry are detached from
        // dsEmp. The second table (index 1) is kept by reference under two session keys. Neither
        // table is checked for rows, and both must exist, or the name lookup returns null and the
        // index lookup throws.
        dtMonthlyAttendanceData1 = dsEmp.Tables["Table"].Copy();
        DataTable dtMonthlyAttendanceData2 = new DataTable();
        dtMonthlyAttendanceData2 = dsEmp.Tables[1];
        Session["sessTable3"] = dtMonthlyAttendanceData2;

        DataTable dtHeader = GetReportHeader();
        dtHdr = dtHeader;
        dtSource = dtMonthlyAttendanceData1;

        // Getreportpath resolves the file name found under the rptMonthlyAttendanceDetail key,
        // while several other loaders pass their key's value straight to Server.MapPath.
        rptFileName = Getreportpath(rm.GetString("rptMonthlyAttendanceDetail", ci));

        Session["Ses_dtHdr_MonthlyAttendanceDetail"] = dtHdr;
        Session["Ses_dtSource_MonthlyAttendanceDetail"] = dtSource;
        Session["Ses_rptFileName_MonthlyAttendanceDetail"] = rptFileName;
        Session["Ses_dtSource_MonthlyAttendanceDetailData2"] = dtMonthlyAttendanceData2;
    }

    /// <summary>
    /// Uses the data set that must already be in session under CanteenReportData. The row check
    /// covers only the table named Table inside it, and Tables[0] becomes the report source, so
    /// that table is expected to be the first one.
    /// </summary>
    public void LoadCanteenReport(string reportName)
    {
        dsEmp = (DataSet)Session["CanteenReportData"];
        if (dsEmp.Tables["Table"] == null || dsEmp.Tables["Table"].Rows.Count == 0)
        {
            blnCheckDataExits = false;
            MessagewithClose(rm.GetString("Alert_Thereisnorecord", ci));
            return;
        }
        DataSet dsMonthlyAttendance = new DataSet();
        DataTable dtRptHeader = new DataTable();
        if (Convert.ToInt16(ParentLevelid) != 0)
        {
            dtRptHeader = rptEmp.getHeader(Convert.ToInt16(ParentLevelid));
            Session["Ses_rptHeader_CanteenReport"] = dtRptHeader;
        }
        else
        {
            Session["Ses_rptHeader_CanteenReport"] = dtRptHeader;
        }
        // The canteen reports reuse the monthly header, so their header row shows the monthly
        // report name with the from and to dates of dtFrom and dtTo.
        DataTable dtHeader = GetReportHeader();
        dtHdr = dtHeader;
        rptFileName = Server.MapPath(rm.GetString("CanteenReportFile", ci));

        // The detail and summary canteen loaders write the same three session keys, so whichever
        // ran last decides what those keys hold.
        Session["Ses_dtHdr_CanteenReport"] = dtHdr;
        Session["Ses_dtSource_CanteenReport"] = dsEmp.Tables[0];
        Session["Ses_rptFileName_CanteenReport"] = rptFileName;
    }

    /// <summary>
    /// Summary counterpart of LoadCanteenReport. It reads the same session data set, but checks the
    /// table named Table1 and passes on Tables[1]. The report file comes from the
    /// CanteenReportSummary key.
    /// </summary>
    public void LoadCanteenReportSummary(string reportName)
    {
        dsEmp = (DataSet)Session["CanteenReportData"];
        if (dsEmp.Tables["Table1"] == null || dsEmp.Tables["Table1"].Rows.Count == 0)
        {
            blnCheckDataExits = false;
            MessagewithClose(rm.GetString("Alert_Thereisnorecord", ci));
            return;
        }
        DataSet dsMonthlyAttendance = new DataSet();
        DataTable dtRptHeader = new DataTable();
        if (Convert.ToInt16(ParentLevelid) != 0)
        {
            dtRptHeader = rptEmp.getHeader(Convert.ToInt16(ParentLevelid));
            Session["Ses_rptHeader_CanteenReport"] = dtRptHeader;
        }
        else
        {
            Session["Ses_rptHeader_CanteenReport"] = dtRptHeader;
        }
        DataTable dtHeader = GetReportHeader();
        dtHdr = dtHeader;
        rptFileName = Server.MapPath(rm.GetString("CanteenReportSummary", ci));

        Session["Ses_dtHdr_CanteenReport"] = dtHdr;
        Session["Ses_dtSource_CanteenReport"] = dsEmp.Tables[1];
        Session["Ses_rptFileName_CanteenReport"] = rptFileName;
    }

    public void LoadDailyAttendanceReport(string reportName)
    {
        // The daily data set is taken from session only when reportName is DailyAttendanceReport.
        // For any other name, dsEmp keeps whatever value it already had, and the row check below
        // runs on that value.
        if (reportName == "DailyAttendanceReport")
        {
            // Convert.ToString turns a missing session entry into an empty string, so this test
            // keeps a null from reaching the cast below.
            if (Convert.ToString(Session["DailyAttendanceHorizontal"]) != "")
            {
                dsEmp = (DataSet)Session["DailyAttendanceHorizontal"];
            }
        }

        if (dsEmp.Tables["Table"] == null || dsEmp.Tables["Table"].Rows.Count == 0)
        {
            blnCheckDataExits = false;
            MessagewithClose(rm.GetString("Alert_Thereisnorecord", ci));
            return;
        }
        DataSet dsDailyAttendance = new DataSet();
        DataTable dtRptHeader = new DataTable();
        if (Convert.ToInt16(ParentLevelid) != 0)
        {
            dtRptHeader = rptEmp.getHeader(Convert.ToInt16(ParentLevelid));
            Session["Ses_rptHeader_DailyAttendance"] = dtRptHeader;
        }
        else
        {
            Session["Ses_rptHeader_DailyAttendance"] = dtRptHeader;
        }
        DataTable dtHeader = GetDailyReportHeader();
        dtHdr = dtHeader;
        rptFileName = Server.MapPath(rm.GetString("DailyAttendanceReportFile", ci));

        Session["Ses_dtHdr_DailyAttendance"] = dtHdr;
        Session["Ses_dtSource_DailyAttendance"] = dsEmp.Tables[0];
        Session["Ses_rptFileName_DailyAttendance"] = rptFileName;
    }

    /// <summary>
    /// LoadTotalDaysReport
    /// </summary>
    public void LoadTotalDaysReport()
    {
        // There is no scheduled-run branch here; the query always runs with the page's filters and
        // the user's group name from session. ParentLevelid, Designation and strEmpAutoId must
        // hold values that convert to numbers, or the conversions throw before the query runs.
        dsEmp = rptEmp.SelectTotalDaysWorkedReport(dtFrom, dtTo, employeeName, Level, empId, EmployeeCategory, EmployeeType, NoOfDays,
            Convert.ToString(Session["UserGroupName"]), GradeLevel, strSwipeCard, Convert.ToInt16(ParentLevelid),
               Convert.ToInt32(Designation), Gender, TotalDays, Convert.ToInt32(strEmpAutoId));

        if (dsEmp.Tables["Table"] == null || dsEmp.Tables["Table"].Rows.Count == 0)
        {
            blnCheckDataExits = false;
            MessagewithClose(rm.GetString("Alert_Thereisnorecord", ci));
            return;
        }
        DataSet dsTotalDays = new DataSet();
        DataTable dtRptHeader = new DataTable();

        if (Convert.ToInt16(ParentLevelid) != 0)
        {
            dtRptHeader = rptEmp.getHeader(Convert.ToInt16(ParentLevelid));
            Session["Ses_rptHeader_TotalDays"] = dtRptHeader;
        }
        else
        {
            Session["Ses_rptHeader_TotalDays"] = dtRptHeader;
        }

        DataTable dtHeader = GetReportHeader();
        dtHdr = dtHeader;
        dtSource = dsEmp.Tables[0];
        // The total-days file name is looked up by key and mapped with Server.MapPath relative to
        // this page's folder.
        rptFileName = Server.MapPath(rm.GetString("rptTotalDays", ci));

        Session["Ses_dtHdr_TotalDays"] = dtHdr;
        Session["Ses_dtSource_TotalDays"] = dtSource;
        Session["Ses_rptFileName_TotalDays"] = rptFileName;
    }

    /// <summary>
    /// LoadPunctualityReport
    /// </summary>
    public void LoadPunctualityReport()
    {

        // The data source is chosen in this order: a scheduled run uses SelectReportData, Normal
        // equal to the string True uses SelectPunctuality, and any other Normal value uses the
        // late-punctuality graph query. The same Normal test picks the report file further down,
        // so a scheduled run gets the graph layout unless Normal is True.
        if (Request.QueryString["ScheduleId"] != null)
        {
            dsEmp = rptEmp.SelectReportData(Filters, ReportName, ReportType);
        }
        else if(Normal == "True")
        {
            dsEmp = rptEmp.SelectPunctuality(dtFrom, dtTo, empId, shft, employeeName, Level, EmployeeCategory, EmployeeType, Session["UserGroupName"].ToString(), GradeLevel, strSwipeCard, Convert.ToInt16(ParentLevelid),
                Convert.ToInt32(Designation), Gender, Convert.ToInt64(strEmpAutoId), 1);
        }
        else
        {
            dsEmp = rptEmp.Select_Graph_Late_PunctualityReport(empId, Level, dtFrom, dtTo, employeeName, shft, EmployeeCategory, EmployeeType, Convert.ToString(Session["UserGroupName"]), GradeLevel, strSwipeCard, Convert.ToInt32(strEmpAutoId));
        }
        if (dsEmp.Tables["Table"] == null || dsEmp.Tables["Table"].Rows.Count == 0)
        {
            blnCheckDataExits = false;
            MessagewithClose(rm.GetString("Alert_Thereisnorecord", ci));
            return;
        }

        DataSet dsPunctuality = new DataSet();
        DataTable dtRptHeader = new DataTable();
        if (Convert.ToInt16(ParentLevelid) != 0)
        {
            dtRptHeader = rptEmp.getHeader(Convert.ToInt16(ParentLevelid));
            Session["Ses_rptHeader_Punctuality"] = dtRptHeader;
        }
        else
        {
            Session["Ses_rptHeader_Punctuality"] = dtRptHeader;
        }

        DataTable dtHeader = GetReportHeader();
        dtHdr = dtHeader;
        dtSource = dsEmp.Tables[0];
        if(Normal == "True")
        {
            rptFileName = Getreportpath(rm.GetString("rptPunctuality", ci));
        }
        else
        {
            // The graph layout is a fixed file name mapped relative to this page's folder, not a
            // value looked up by key.
            rptFileName = Server.MapPath("LatePunctualityGraph.rpt");
        }

        Session["Ses_dtHdr_Punctuality"] = dtHdr;
        Session["Ses_dtSource_Punctuality"] = dtSource;
        Session["Ses_rptFileName_Punctuality"] = rptFileName;
    }

    /// <summary>
    /// LoadDiscrepancyReport
    /// </summary>
    public void LoadDiscrepancyReport()
    {
        // As in the other loaders, a scheduled run reads stored filters; otherwise
        // SelectDiscrepancy runs on the page's current filter fields, including the shift filter
        // shft.
        if (Request.QueryString["ScheduleId"] != null)
        {
            dsEmp = rptEmp.SelectReportData(Filters, ReportName, ReportType);
        }
        else
        {
            dsEmp = rptEmp.SelectDiscrepancy(dtFrom, dtTo, empId, shft, employeeName, Level, EmployeeCategory, EmployeeType, Convert.ToString(Session["UserGroupName"]), GradeLevel,
                strSwipeCard, Convert.ToInt16(ParentLevelid), Convert.ToInt32(Designation), Gender, Convert.ToInt64(strEmpAutoId), 1);
        }
        if (dsEmp.Tables["Table"] == null || dsEmp.Tables["Table"].Rows.Count == 0)
        {
            blnCheckDataExits = false;
            MessagewithClose(rm.GetString("Alert_Thereisnorecord", ci));
            return;
        }

        DataSet dsDiscrepancy = new DataSet();
        DataTable dtRptHeader = new DataTable();
        if (Convert.ToInt16(ParentLevelid) != 0)
        {
            dtRptHeader = rptEmp.getHeader(Convert.ToInt16(ParentLevelid));
            Session["Ses_rptHeader_Discrepancy"] = dtRptHeader;
        }
        else
        {
            Session["Ses_rptHeader_Discrepancy"] = dtRptHeader;
        }
        DataTable dtHeader = GetReportHeader();

        dtHdr = dtHeader;

        dtSource = dsEmp.Tables[0];

        // The discrepancy layout goes through Getreportpath, like the monthly and shift reports,
        // rather than through Server.MapPath.
        rptFileName = Getreportpath(rm.GetString("discrepancyReport", ci));

        Session["Ses_dtHdr_Discrepancy"] = dtHdr;
        Session["Ses_dtSource_Discrepancy"] = dtSource;
        Session["Ses_rptFileName_Discrepancy"] = rptFileName;

    }

    #endregion

    #region Shift Report
    /// <summary>
    /// Builds one row per employee showing the shift for the start date dtFrom, from three sources.
    /// Permanent shift rows form the base. Temporary shift rows override or extend them. Active
    /// employees for whom SelectShiftNotAllocatedEmployees returns zero appear with ShiftId 0 and
    /// the text Not Allocated. An employee who already has a row from the shift queries is never
    /// added again from the unallocated list.
    /// </summary>
    public void LoadShiftReport()
    {
        DataSet dsEmpList = new DataSet();
        // The employee list is fetched for today's date in short-date form with the status Active,
        // whatever dtFrom holds.
        dsEmpList = rptEmp.SelectEmployeeShiftNotAlloc("", DateTime.Now.ToShortDateString(), empId, 0, employeeName, Level, EmployeeCategory, EmployeeType, "Active", Convert.ToString(Session["UserGroupName"]), GradeLevel,
              strSwipeCard, Convert.ToInt16(ParentLevelid), Convert.ToInt32(Designation), Gender, Convert.ToInt64(strEmpAutoId));

        // Filtering the default view and copying it with ToTable keeps only the rows whose
        // Report_Exclude is false. The original table is then removed from the data set, so
        // Tables[0] below is the filtered copy.
        dsEmpList.Tables[0].DefaultView.RowFilter = "Report_Exclude = False";

        System.Data.DataTable dtbl = new System.Data.DataTable();
        dtbl = dsEmpList.Tables[0].DefaultView.ToTable();
        dsEmpList.Tables.Clear();
        dsEmpList.Tables.Add(dtbl);

        string strEmpId = "";
        string strCode = "";
        string strEmpName = "";

        int count = 0;

        // These eight columns use the same names as the shift report rows, so unallocated rows can
        // later be added to the merged table column by column.
        DataTable dtShiftNotAlloted = new DataTable();
        dtShiftNotAlloted.TableName = "dtShiftNotAllocated";

        DataColumn colShiftId = new DataColumn("ShiftId", System.Type.GetType("System.Int32"));
        DataColumn colEmployeeId = new DataColumn("EmployeeId", System.Type.GetType("System.Int32"));
        DataColumn colEmployeeCode = new DataColumn("Employee_Code_Id");
        DataColumn colShiftName = new DataColumn("Shift_ShortName");
        DataColumn colEmpName = new DataColumn("empname");
        DataColumn colName = new DataColumn("name");
        DataColumn colTitleName = new DataColumn("TitleName");
        DataColumn colGender = new DataColumn("Gender");

        dtShiftNotAlloted.Columns.Add(colShiftId);
        dtShiftNotAlloted.Columns.Add(colEmployeeId);
        dtShiftNotAlloted.Columns.Add(colEmployeeCode);
        dtShiftNotAlloted.Columns.Add(colShiftName);
        dtShiftNotAlloted.Columns.Add(colEmpName);
        dtShiftNotAlloted.Columns.Add(colName);
        dtShiftNotAlloted.Columns.Add(colTitleName);
        dtShiftNotAlloted.Columns.Add(colGender);

        foreach (DataRow row in dsEmpList.Tables[0].Rows)
        {
            // The per-day column name comes from the day of dtFrom; a start date on the 7th gives
            // Day7Shift. Each employee triggers a separate query with that column and dtFrom's
            // year and month. A count of 0 puts the employee into the unallocated table.
            string strShiftClm = "Day" + DateTime.Parse(dtFrom).Day + "Shift";
            count = rptEmp.SelectShiftNotAllocatedEmployees(strShiftClm, Convert.ToInt32(row["empAutoId"]), DateTime.Parse(dtFrom).Year, DateTime.Parse(dtFrom).Month);

            if (count == 0)
            {
                DataRow newRow = dtShiftNotAlloted.NewRow();
                newRow["ShiftId"] = 0; // for shift not allocated
                newRow["EmployeeId"] = Convert.ToInt32(row["empAutoId"]);
                newRow["Employee_Code_Id"] = row["Employee_Id"];
                // This literal text differs from the text under the Report_ShiftNotAllocated key,
                // which rows from the shift queries receive for ShiftId 0.
                newRow["Shift_shortName"] = "Not Allocated";
                newRow["empname"] = row["empname"];
                newRow["name"] = row["name"];
                newRow["TitleName"] = row["TitleName"];
                newRow["Gender"] = row["Gender"];

                newRow.EndEdit();
                dtShiftNotAlloted.Rows.Add(newRow);
            }
        }

        // Both shift queries take dtFrom as their only date, along with the same filters and the
        // shift filter shft.
        DataSet dsShift = rptEmp.SelectPermanentShiftReport(dtFrom, Level, empId, employeeName, EmployeeCategory, EmployeeType, Convert.ToString(Session["UserGroupName"]), GradeLevel,
                           strSwipeCard, Convert.ToInt16(ParentLevelid), Convert.ToInt32(Designation), Gender, shft, Convert.ToInt64(strEmpAutoId));
        DataSet dsTempShift = rptEmp.SelectTempShiftReport(dtFrom, Level, empId, employeeName, EmployeeCategory, EmployeeType, Convert.ToString(Session["UserGroupName"]), GradeLevel,
            strSwipeCard, Convert.ToInt16(ParentLevelid), Convert.ToInt32(Designation), Gender, shft, Convert.ToInt64(strEmpAutoId));

        DataSet dsEmp = new DataSet();
        DataTable dtRptHeader = new DataTable();

        if (Convert.ToInt16(ParentLevelid) != 0)
        {
            dtRptHeader = rptEmp.getHeader(Convert.ToInt16(ParentLevelid));
            Session["Ses_rptHeader_Shift"] = dtRptHeader;
        }
        else
        {
            Session["Ses_rptHeader_Shift"] = dtRptHeader;
        }
        DataTable dtShift = new DataTable();

        // If permanent shifts, the not-allocated list and temporary shifts are all empty, there is
        // nothing to show. If only temporary shifts exist, they become the base table.
        if (dsShift.Tables["Table"] == null || dsShift.Tables["Table"].Rows.Count == 0)
        {
            if (dtShiftNotAlloted.Rows.Count == 0 && (dsTempShift.Tables.Count == 0 || dsTempShift.Tables[0].Rows.Count == 0))
            {
                blnCheckDataExits = false;
                MessagewithClose(rm.GetString("Alert_Thereisnorecord", ci));
                return;
            }
            else if (dsTempShift.Tables.Count > 0 && dsTempShift.Tables[0].Rows.Count > 0)
            {
                dsShift = dsTempShift;
                dtShift = dsTempShift.Tables[0].Copy();
            }
        }
        else
        {
            dtShift = dsShift.Tables["Table"].Copy();

            // ShiftId -1 and 0 are replaced by the texts under the lbl_Off and
            // Report_ShiftNotAllocated keys. Any other ShiftId keeps the short name returned by
            // the query.
            foreach (DataRow row in dtShift.Rows)
            {
                if (Convert.ToInt32(row["ShiftId"]) == -1)
                {
                    row["Shift_ShortName"] = rm.GetString("lbl_Off", ci);
                }
                else if (Convert.ToInt32(row["ShiftId"]) == 0)
                {
                    row["Shift_ShortName"] = rm.GetString("Report_ShiftNotAllocated", ci);
                }
            }
        }
        DataTable dt1 = new DataTable();
        // The temporary rows get the same relabeling in a separate copy, dt1. It stays an empty
        // table with no rows when the temporary query has no table named Table, so the two merge
        // loops below then do nothing.
        if (dsTempShift.Tables["Table"] != null && dsTempShift.Tables["Table"].Rows.Count != 0)
        {
            dt1 = dsTempShift.Tables["Table"].Copy();
            foreach (DataRow row in dt1.Rows)
            {
                if (Convert.ToInt32(row["ShiftId"]) == -1)
                {
                    row["Shift_ShortName"] = rm.GetString("lbl_Off", ci);
                }
                else if (Convert.ToInt32(row["ShiftId"]) == 0)
                {
                    row["Shift_ShortName"] = rm.GetString("Report_ShiftNotAllocated", ci);
                }
            }
        }
        // A temporary row overrides the shift name and ID of every dtShift row with the same
        // EmployeeId, unless its ShiftId is 0. For example, permanent ShiftId 3 and temporary
        // ShiftId -1 for one employee leave that row showing the off text with ShiftId -1. When
        // dtShift was itself copied from the temporary rows, each row simply matches itself.
        foreach (DataRow row2 in dtShift.Rows)
        {
            foreach (DataRow row1 in dt1.Rows)
            {

                if (Convert.ToInt32(row1["EmployeeId"]) == Convert.ToInt32(row2["EmployeeId"]))
                {
                    if (Convert.ToInt32(row1["ShiftId"]) != 0)
                    {
                        row2["Shift_ShortName"] = row1["Shift_ShortName"];
                        row2["ShiftId"] = row1["ShiftId"];
                    }
                }

            }
        }

        // Temporary rows for employees missing from dtShift are appended, including rows with
        // ShiftId 0. The row filter on the default view acts as a lookup by EmployeeId, and its
        // Count is the number of matching rows.
        foreach (DataRow row in dt1.Rows)
        {
            dtShift.DefaultView.RowFilter = "EmployeeId=" + Convert.ToInt32(row["EmployeeId"]);

            if (dtShift.DefaultView.Count == 0)
            {
                DataRow newRow = dtShift.NewRow();
                newRow["ShiftId"] = Convert.ToInt32(row["ShiftId"]);
                newRow["EmployeeId"] = Convert.ToInt32(row["EmployeeId"]);
                newRow["Employee_Code_Id"] = row["Employee_Code_Id"];
                newRow["Shift_shortName"] = row["Shift_shortName"];
                newRow["empname"] = row["empname"];
                newRow["name"] = row["name"];
                newRow["TitleName"] = row["TitleName"];
                newRow["Gender"] = row["Gender"];
                newRow.EndEdit();
                dtShift.Rows.Add(newRow);
            }
        }
        dtShift.TableName = "Table";

        // dtShift is empty only when neither shift query returned rows. The unallocated rows then
        // become the whole report source, as a copy.
        if (dtShift.Rows.Count == 0)
        {
            dtShift = dtShiftNotAlloted.Copy();
        }
        else
        {
            // An unallocated employee is added only when no row for that EmployeeId exists yet. An
            // employee who has a permanent or temporary row keeps it, even one already relabeled
            // as not allocated.
            foreach (DataRow row2 in dtShiftNotAlloted.Rows)
            {


                dtShift.DefaultView.RowFilter = "EmployeeId=" + Convert.ToInt32(row2["EmployeeId"]);

                if (dtShift.DefaultView.Count == 0)
                {
                    DataRow newRow = dtShift.NewRow();
                    newRow["ShiftId"] = 0;
                    newRow["EmployeeId"] = Convert.ToInt32(row2["EmployeeId"]);
                    newRow["Employee_Code_Id"] = row2["Employee_Code_Id"];
                    newRow["Shift_shortName"] = "Not Allocated";
                    newRow["empname"] = row2["empname"];
                    newRow["name"] = row2["name"];
                    newRow["TitleName"] = row2["TitleName"];
                    newRow["Gender"] = row2["Gender"];
                    newRow.EndEdit();
                    dtShift.Rows.Add(newRow);
                }

            }
        }

        DataTable dtHeader = GetReportHeader();

        dtHdr = dtHeader;

        dtSource = dtShift;
        // The shift report stores its file name under a key that starts with a lowercase ses,
        // unlike the keys of the other reports.
        rptFileName = Getreportpath(rm.GetString("rptShift", ci));

        Session["Ses_dtHdr_Shift"] = dtHdr;
        Session["Ses_dtSource_Shift"] = dtSource;
        Session["ses_rptFileName_Shift"] = rptFileName;

    }

    #endregion

    #region Employee Shift Report
    /// <summary>
    /// Produces a month-by-day grid of shift short names per employee, merging permanent
    /// allocations with temporary ones from TempShiftAllocation. The local dsEmp hides the page
    /// member of the same name, so that member is left unchanged. When the session package ID is
    /// 158, the method uses a different query and a report file in a subfolder, and it also stores
    /// the query's second table.
    /// </summary>
    public void LoadEmployeeShiftAllocationReport()
    {
        DataSet dsEmp = new DataSet();
        DataTable dtShiftTmp = new DataTable();
        // A scheduled run skips TempShiftAllocation, so dtShiftTmp stays an empty table and only
        // the stored query result is used.
        if (Request.QueryString["ScheduleId"] != null)
        {
            dsEmp = rptEmp.SelectReportData(Filters, ReportName, ReportType);

        }
        else
        {
            if (Convert.ToString(Session["packageID"]) != "" && Convert.ToString(Session["packageID"]) == "158")
            {
                dsEmp = rptEmp.SelectShiftAllocationReport_Solvimex(dtFrom, dtTo, employeeName, Level, empId, EmployeeCategory, EmployeeType, Convert.ToString(Session["UserGroupName"]), GradeLevel, strSwipeCard, Convert.ToInt16(ParentLevelid),
              Convert.ToInt32(Designation), Gender, 0, Convert.ToInt64(strEmpAutoId));
            }
            else
            {
                dsEmp = rptEmp.SelectShiftAllocationReport(dtFrom, dtTo, employeeName, Level, empId, EmployeeCategory, EmployeeType, Convert.ToString(Session["UserGroupName"]), GradeLevel, strSwipeCard, Convert.ToInt16(ParentLevelid),
              Convert.ToInt32(Designation), Gender, 0, Convert.ToInt64(strEmpAutoId));
            }

            dtShiftTmp = TempShiftAllocation(dtFrom, dtTo, employeeName, Level, empId, EmployeeCategory, EmployeeType, Convert.ToString(Session["UserGroupName"]), GradeLevel, strSwipeCard,
                Convert.ToInt16(ParentLevelid), Convert.ToInt32(Designation), Gender);
        }
        DataSet dsShiftAllocation = new DataSet();
        DataTable dtRptHeader = new DataTable();
        if (Convert.ToInt16(ParentLevelid) != 0)
        {
            dtRptHeader = rptEmp.getHeader(Convert.ToInt16(ParentLevelid));
            Session["Ses_rptHeader_EmployeeShiftAllocation"] = dtRptHeader;
        }
        else
        {
            Session["Ses_rptHeader_EmployeeShiftAllocation"] = dtRptHeader;
        }
        DataTable dtall = new DataTable();


        // With no permanent rows, the temporary table is used as it stands, without the column
        // naming and shift-name lookups applied below. With neither source, the no-record message
        // ends the call.
        if (dsEmp.Tables["Table"] == null || dsEmp.Tables["Table"].Rows.Count == 0)
        {
            if (dtShiftTmp != null && dtShiftTmp.Rows.Count != 0)
            {
                dtall = dtShiftTmp;
            }
            else
            {
                blnCheckDataExits = false;
                MessagewithClose(rm.GetString("Alert_Thereisnorecord", ci));
                return;
            }
        }
        else
        {
            int YearFrom = 0;
            int MonthFrom = 0;
            int DayFrom = 0;
            int MonthTo = 0;
            int YearTo = 0;
            int DayTo = 0;
            DataTable dtdate = new DataTable();
            // The result is read as two rows, from-date then to-date, with day, month and year in
            // columns 0, 1 and 2. The second row is read whenever any row exists, so the call must
            // return both rows or none.
            dtdate = rptEmp.GetDateMonthYear(dtFrom, dtTo);
            if (dtdate.Rows.Count > 0)
            {
                YearFrom = Convert.ToInt32(dtdate.Rows[0][2]);
                MonthFrom = Convert.ToInt32(dtdate.Rows[0][1]);
                DayFrom = Convert.ToInt32(dtdate.Rows[0][0]);
                MonthTo = Convert.ToInt32(dtdate.Rows[1][1]);
                YearTo = Convert.ToInt32(dtdate.Rows[1][2]);
                DayTo = Convert.ToInt32(dtdate.Rows[1][0]);
            }
            else
            {
                YearFrom = 0;
                MonthFrom = 0;
                DayFrom = 0;
                MonthTo = 0;
                YearTo = 0;
                DayTo = 0;
            }
            int rowCount1 = 0;

            DataTable dtShifts = new DataTable();
            // The shift list is loaded once and then scanned for every day cell of every employee.
            dtShifts = rptEmp.GetShiftShortNameWithOutTime();

            // The grid gets Count-4 columns, so the source's last four columns are not copied. For
            // example, a 40-column source gives grid columns 0 to 35: Employee Name, Employee Id,
            // Year, Month, day columns named 1 to 31 at positions 4 to 34, and Gender at 35.
            for (int intCountCols = 0; intCountCols <= dsEmp.Tables[0].Columns.Count - 5; intCountCols++)
            {
                if (intCountCols == 0)
                {
                    dtall.Columns.Add("Employee Name");
                }
                else if (intCountCols == 1)
                {
                    dtall.Columns.Add("Employee Id");
                }
                else if (intCountCols == 2)
                {
                    dtall.Columns.Add("Year");
                }
                else if (intCountCols == 3)
                {
                    dtall.Columns.Add("Month");
                }
                else if (intCountCols == dsEmp.Tables[0].Columns.Count - 5)
                {
                    dtall.Columns.Add("Gender");
                }
                else
                {
                    dtall.Columns.Add(Convert.ToString(intCountCols - 3));
                }
            }

            // Each source row adds one grid row, and rowCount1 - 1 is its index. Cells are copied
            // by position, so source column i lands in grid column i.
            foreach (DataRow row in dsEmp.Tables[0].Rows)
            {
                rowCount1 = rowCount1 + 1;
                dtall.Rows.Add();


                for (int rowCount = 0; rowCount <= dsEmp.Tables[0].Columns.Count - 5; rowCount++)
                {
                    if (rowCount == 4)
                    {
                        if (Convert.ToInt32(row["Month"]) == MonthFrom && Convert.ToInt32(row["Year"]) == DayFrom)
                        {
                            rowCount = YearFrom + 3;
                        }
                    }
                    // Day cells hold a shift ID compared as a string. A match in the shift list
                    // gives that shift's short name, and -1 gives the off text. Any other value
                    // leaves the grid cell empty.
                    if (rowCount > 3 && rowCount < dsEmp.Tables[0].Columns.Count - 5)
                    {
                        foreach (DataRow row1 in dtShifts.Rows)
                        {
                            if (Convert.ToString(row[rowCount]) == Convert.ToString(row1["Shift_Id"]))
                            {
                                dtall.Rows[rowCount1 - 1][rowCount] = row1["Shift_ShortName"];
                            }
                            else if (Convert.ToString(row[rowCount]) == "-1")
                            {
                                dtall.Rows[rowCount1 - 1][rowCount] = rm.GetString("lbl_Off", ci);
                            }

                        }
                    }
                    else
                    {
                        if (rowCount == 3)
                        {
                            // The month number becomes an English month name, so 3 gives March.
                            // From here on the Month column holds names, not numbers.
                            DateTimeFormatInfo dateTime = new CultureInfo("en-US", true).DateTimeFormat;
                            string monthName = dateTime.GetMonthName(Convert.ToInt32(row[rowCount]));
                            dtall.Rows[rowCount1 - 1][rowCount] = monthName;
                        }
                        else if (rowCount == dsEmp.Tables[0].Columns.Count - 5)
                        {
                            // Gender is read by column name, while the other non-day cells are
                            // copied by position.
                            dtall.Rows[rowCount1 - 1][rowCount] = row["Gender"];
                        }
                        else
                        {
                            dtall.Rows[rowCount1 - 1][rowCount] = row[rowCount];
                        }
                    }
                    if (YearTo + 3 == rowCount)
                    {
                        if (Convert.ToInt32(row["Month"]) == MonthTo && Convert.ToInt32(row["Year"]) == DayTo)
                        {
                            rowCount = dsEmp.Tables[0].Columns.Count - 6;
                        }
                    }
                }
            }

            Boolean isExist = false;

            // For Monthly Temp Shift Only
            if (dtShiftTmp != null)
            {
                // Each temporary row is matched to grid rows by Employee Id, Year and Month, all
                // compared as strings. A matched row takes the temporary value of every column
                // after Month, except values that are 0 or empty, which leave the permanent entry
                // in place. Matching is by position, so the temporary table's columns must line up
                // with the grid's.
                foreach (DataRow dtRow in dtShiftTmp.Rows)
                {
                    isExist = false;

                    foreach (DataRow dataRow in dtall.Rows)
                    {

                        if (Convert.ToString(dtRow["Employee Id"]) == Convert.ToString(dataRow["Employee Id"]) && Convert.ToString(dtRow["Year"]) == Convert.ToString(dataRow["Year"]) &&
                            Convert.ToString(dtRow["Month"]) == Convert.ToString(dataRow["Month"]))
                        {
                            isExist = true;

                            for (int i = 0; i <= dtShiftTmp.Columns.Count - 1; i++)
                            {

                                if (i > 3)
                                {
                                    if (Convert.ToString(dtRow[i]) == "0")
                                    {
                                        continue;
                                    }
                                    if (Convert.ToString(dtRow[i]) == "")
                                    {
                                        continue;
                                    }

                                    dataRow[i] = dtRow[i];
                                }
                            }

                        }
                    }

                    // A temporary row with no matching grid row is appended to the grid with
                    // ImportRow.
                    if (!isExist)
                    {
                        DataRow row = dtRow as DataRow;
                        dtall.ImportRow(row);
                    }
                }
            }
        }





        // The grid is renamed Table whichever branch produced it, including the temporary-only
        // branch.
        dtall.TableName = "Table";

        DataTable dtHeader = GetReportHeader();

        dtHdr = dtHeader;

        dtSource = dtall;

        rptFileName = Server.MapPath(rm.GetString("shiftAllocationReport", ci));

        // For package ID 158, the same file name is looked up under a subfolder, replacing the
        // path set just above.
        if (Convert.ToString(Session["packageID"]) != "" && Convert.ToString(Session["packageID"]) == "158")
        {
            rptFileName = Server.MapPath("Solvimex/" + rm.GetString("shiftAllocationReport", ci));
        }


        Session["Ses_dtHdr_EmployeeShiftAllocation"] = dtHdr;
        Session["Ses_dtSource_EmployeeShiftAllocation"] = dtSource;
        Session["Ses_rptFileName_EmployeeShiftAllocation"] = rptFileName;


        // Only for package ID 158 is the query's second table kept, both in dtSourceShift and
        // under its own session key, so that result must contain at least two tables.
        if (Convert.ToString(Session["packageID"]) != "" && Convert.ToString(Session["packageID"]) == "158")
        {
            dtSourceShift = dsEmp.Tables[1];
            Session["Ses_dtSource2_EmployeeShiftAllocationtbl2"] = dtSourceShift;
        }


    }
    #endregion



    #endregion
}
