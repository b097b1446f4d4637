/*
 * Loads the data for several attendance reports and picks the Crystal Reports file that will
 * render each one. Each Load method reads filter values already held in page fields (dates,
 * employee, level, designation and others) and queries rptEmp for a DataSet. If the first result
 * table is empty, it shows the no-record message and returns early. Otherwise it builds a header
 * table, fetches an organisation header when a parent level is set, and resolves the .rpt path
 * through the resource manager. It then stores header, data and file name both in page fields and
 * in session keys named after the report, so they outlive this request.
 */
#region NameSpaces
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Text;
using DataAccessLayer;
using BusinessAccessLayer;
using System.Collections.Generic;
using Resources;
using CrystalDecisions;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.Security.Cryptography;
using System.Net.NetworkInformation;
using System.Security.Principal;
#endregion

public partial class Reports_ReportViewer : Base.BasePage 
{
    #region Worked Days

    /// <summary>
    /// Builds the Worked Days header row, queries worked days with deviations, and resolves an
    /// organisation header before storing everything under the WorkedDaysNew session keys. This is
    /// the only loader here that always calls getHeader: when ParentLevelid is 0 it first falls
    /// back to the lowest level id from getMinLevel.
    /// </summary>
    public void LoadWorkedDaysDetails()
    {
        if (Request.QueryString["ReportType"] != null)
            Convert.ToInt32(Request.QueryString["ReportType"]);

        // CreateHeader supplies the column layout, and the single row below fills it. Link is set
        // to 1 and the address and heading cells are left empty, so only the report name and the
        // date range carry text.
        DataTable dtSummaryData = new DataTable();
        dtSummaryData = hdrTable.CreateHeader();
        dtSummaryData.TableName = "Header";
        DataRow dr = dtSummaryData.NewRow();
        dr["Link"] = 1;
        dr["Hdr1"] = "";
        dr["Hdr2"] = "";
        dr["Address1"] = "";
        dr["Address2"] = "";
        dr["ReportName"] = "Worked Days Report";

        // An empty dtFrom leaves FromDate blank. Any other value goes through DateTime.Parse,
        // which throws on text it cannot read, and is re-shown as day, short month name and
        // four-digit year.
        if (dtFrom != "")
        {
            DateTime From = DateTime.Parse(dtFrom);
            dr["FromDate"] = From.ToString("dd-MMM-yyyy");
        }
        else
        { dr["FromDate"] = "";   }

        if (dtTo != "")
        {
            DateTime To = DateTime.Parse(dtTo);
            dr["ToDate"] = To.ToString("dd-MMM-yyyy");
        }
        else
        { dr["ToDate"] = ""; }

        dtSummaryData.Rows.Add(dr);


        // Session["UserGroupName"] uses ToString and so must be present, while GradeLevel goes
        // through Convert.ToString, which turns a missing value into an empty string. strEmpAutoId
        // and ParentLevelid must convert to numbers here, or the call throws before any query
        // runs.
        dsEmp = rptEmp.SelectWorkedDaysDetailsWithDeviations_Angler(empId, Level, dtFrom, dtTo, employeeName, EmployeeCategory, EmployeeType
                                                                 , Session["UserGroupName"].ToString(), System.Convert.ToString(Session["GradeLevel"])
                                                                 , strSwipeCard, Convert.ToInt32(strEmpAutoId),Designation,Convert.ToInt16(ParentLevelid),Gender);

        // Only the first table of the result is checked. No rows means blnCheckDataExits is
        // cleared and the window is closed with the localized no-record alert, leaving the fields
        // and session keys from any earlier request untouched.
        if (dsEmp.Tables[0].Rows.Count <= 0)
        {
            blnCheckDataExits = false;
            base.MessagewithClose(rm.GetString("Alert_Thereisnorecord", ci));
            return;
        }
        else
        {

            // A parent level of 0 means no level was chosen. In that case the smallest level id
            // from getMinLevel is used. If that query has no rows or returns a null minID, LevelID
            // stays 0.
            int? LevelID = Convert.ToInt32(ParentLevelid);
            if (LevelID == 0)
            {
                DataSet ds1 = new DataSet();
                ds1 = rptEmp.getMinLevel();
                if (ds1.Tables[0].Rows.Count > 0)
                {
                    if (ds1.Tables[0].Rows[0]["minID"] != DBNull.Value)
                    {
                        LevelID = Convert.ToInt16(ds1.Tables[0].Rows[0]["minID"]);
                    }
                }
            }

            // ParentLevelType stays 0 unless the level lookup returns a row. When it does, the
            // levelID of the first row returned by GetOrgParentLevels, after
            // GetOrgParentLevels_FromID(LevelID), becomes the id passed to getHeader.
            int ParentLevelType = 0;
            org_levelsEventData objOrgLevel = new org_levelsEventData();
            objOrgLevel.GetOrgParentLevels_FromID(Convert.ToInt32(LevelID));

            DataSet dsOrgLevel = new DataSet();
            dsOrgLevel = objOrgLevel.GetOrgParentLevels();
            if (dsOrgLevel.Tables[0].Rows.Count > 0)
            {
                ParentLevelType = System.Convert.ToInt16(dsOrgLevel.Tables[0].Rows[0]["levelID"]);
            }

            DataTable rptHeader = new DataTable();
            rptHeader = rptEmp.getHeader(ParentLevelType);

            this.rptHeader = rptHeader;

            dtHdr = dtSummaryData;
            // The table named "Table" is copied, so the stored source is a separate DataTable
            // rather than the one inside dsEmp.
            dtSource = dsEmp.Tables["Table"].Copy();
            rptFileName = Server.MapPath(rm.GetString("WorkedDaysReport", ci));
            this.dtHdr = dtSummaryData;

            // These four session keys carry the file path, the header row, the data and the
            // organisation header for this report.
            Session["Ses_rptFileName_WorkedDaysNew"] = rptFileName;
            Session["Ses_dtHdr_WorkedDaysNew"] = dtHdr;
            Session["Ses_dtSource_WorkedDaysNew"] = dtSource;
            Session["Ses_rptHeader_WorkedDaysNew"] = rptHeader;

        }


    }
    #endregion

    #region OverTime With Amount

    /// <summary>
    /// Builds the Overtime with Amount report. Unlike Worked Days, the header dates come already
    /// formatted from GetDateMonth rather than being parsed here. The query and the .rpt file
    /// depend on OverTimeReportType, which selects "Details" or "Summary".
    /// </summary>
    public void LoadOverTimewithAmountReport()
    {

        DataTable dtSummaryData = new DataTable();
        dtSummaryData = hdrTable.CreateHeader();
        dtSummaryData.TableName = "Header";
        DataRow dr = dtSummaryData.NewRow();
        dr["Link"] = 1;
        dr["Hdr1"] = "";
        dr["Hdr2"] = "";
        dr["Address1"] = "";
        dr["Address2"] = "";
        dr["ReportName"] = "Over Time withAmount Report";
        // GetDateMonth receives the raw from and to strings. Columns 0 and 1 of its first row
        // become FromDate and ToDate. With no rows, both stay empty strings.
        dtDate = rptEmp.GetDateMonth(dtFrom, dtTo);

        if (dtDate.Rows.Count > 0)
        {
            dr["FromDate"] = dtDate.Rows[0][0];
            dr["ToDate"] = dtDate.Rows[0][1];
        }
        else
        {
            dr["ToDate"] = "";
            dr["FromDate"] = "";
        }

        dtSummaryData.Rows.Add(dr);

        // Amount is always passed as 0 to the details query.
        decimal Amount = 0;

        if (OverTimeReportType == "Details")
        {
            // The details query takes the full filter set. The Designation, ParentLevelid and
            // strEmpAutoId strings must convert to numbers.
            dsOverTimewithAmount = rptEmp.SelectOverTimewithAmountDetails(dtFrom, dtTo, empId, shft, employeeName, Level, EmployeeCategory, EmployeeType,
                                                                          System.Convert.ToString(Session["UserGroupName"]), GradeLevel, Status, strSwipeCard,
                                                                          Convert.ToInt16(ParentLevelid), Convert.ToInt32(Designation), Gender, Amount, Convert.ToInt32(strEmpAutoId));
            rptFileName = Server.MapPath(rm.GetString("OverTimewithAmount_DetailsReport", ci));
        }
        else if (OverTimeReportType == "Summary")
        {
            // The summary query takes no filter arguments and loads its own report layout.
            dsOverTimewithAmount = rptEmp.SelectOverTimewithAmountSummary();
            rptFileName = Server.MapPath(rm.GetString("OverTime_withAmount_SummaryReport", ci));
        }

        // DataTableCollection returns null for a table name it does not hold. A missing "Table" is
        // therefore treated the same as an empty one.
        if (dsOverTimewithAmount.Tables["Table"] == null || dsOverTimewithAmount.Tables["Table"].Rows.Count == 0)
        {
            blnCheckDataExits = false;
            base.MessagewithClose(rm.GetString("Alert_Thereisnorecord", ci));
            return;
        }
        else
        {
            DataSet dsHeader = new DataSet();
            DataTable rptHeader = new DataTable();

            // A parent level of 0 skips getHeader, but the session key is still written, holding
            // an empty DataTable. Code reading the key always gets a table.
            if (System.Convert.ToInt16(ParentLevelid) != 0)
            {
                rptHeader = rptEmp.getHeader(Convert.ToInt16(ParentLevelid));
                Session["Ses_rptHeader_OverTimewithAmount"] = rptHeader;
            }

            else { Session["Ses_rptHeader_OverTimewithAmount"] = rptHeader; }

            dtHdr = dtSummaryData;
            dtSource = dsOverTimewithAmount.Tables[0];

            // The first table of the result becomes the report source without being copied.
            Session["Ses_dtHdr_OverTimewithAmount"] = dtHdr;
            Session["Ses_dtSource_OverTimewithAmount"] = dtSource;
            Session["Ses_rptFileName_OverTimewithAmount"] = rptFileName;
        }
    }
    #endregion

    #region Leave Report
    /// <summary>
    /// Loads the leave report from one of two sources. When the query string has a ScheduleId, the
    /// stored Filters, ReportName and ReportType drive SelectReportData. Otherwise LeaveReportType
    /// chooses the details or summary query. Both paths share the Leave session keys.
    /// </summary>
    public void LoadLeaveReport()
    {
        if (Request.QueryString["ScheduleId"] != null)
        {
            dsEmp = rptEmp.SelectReportData(Filters, ReportName, ReportType);
            // For scheduled runs, ReportType "0" selects the detail layout and any other value
            // selects the summary layout.
            if (ReportType == "0")
            {
                rptFileName = Server.MapPath(rm.GetString("leaveReport", ci));
            }
            else
            {
                rptFileName = Server.MapPath(rm.GetString("RptLeave_SummaryReport", ci));
            }
        }
        else
        {

            if (LeaveReportType == "Details")
            {
                dsEmp = rptEmp.SelectLeave(dtFrom, dtTo, empId, shft, employeeName, Level, LeaveType, Status, EmployeeCategory, EmployeeType
                                           , System.Convert.ToString(Session["UserGroupName"]), GradeLevel, strSwipeCard, Convert.ToInt16(ParentLevelid), Convert.ToInt32(Designation), Gender, Convert.ToInt32(strEmpAutoId));
                rptFileName = Server.MapPath(rm.GetString("leaveReport", ci));

            }
            else if (LeaveReportType == "Summary")
            {
                // The summary query also takes YrSettingID. Its file,
                // RptLeave_SummaryReport_Product, differs from the one the scheduled summary uses.
                dsEmp = rptEmp.SelectLeaveSummary(dtFrom, dtTo, empId, shft, employeeName, LeaveType, Status, EmployeeCategory, EmployeeType
                                                  , System.Convert.ToString(Session["UserGroupName"]), GradeLevel, strSwipeCard, Convert.ToInt16(ParentLevelid), Convert.ToInt32(Designation), Gender, Convert.ToInt32(strEmpAutoId), YrSettingID);
                rptFileName = Server.MapPath(rm.GetString("RptLeave_SummaryReport_Product", ci));
            }
        }

        if (dsEmp.Tables["Table"] == null || dsEmp.Tables["Table"].Rows.Count == 0)
        {
            blnCheckDataExits = false;
            base.MessagewithClose(rm.GetString("Alert_Thereisnorecord", ci));
            return;
        }
        else
        {
            DataSet dsHeader = new DataSet();
            DataTable rptHeader = new DataTable();

            if (System.Convert.ToInt16(ParentLevelid) != 0)
            {
                rptHeader = rptEmp.getHeader(Convert.ToInt16(ParentLevelid));

                Session["Ses_rptHeader_Leave"] = rptHeader;
            }
            else { Session["Ses_rptHeader_Leave"] = rptHeader; }

            // The header row here comes from GetReportHeader rather than being built inline as in
            // the Worked Days and Overtime loaders.
            DataTable dtHdrInfo = GetReportHeader();
            dtHdr = dtHdrInfo;
            dtSource = dsEmp.Tables[0];

            Session["Ses_dtHdr_Leave"] = dtHdr;
            Session["Ses_dtSource_Leave"] = dtSource;
            Session["Ses_rptFileName_Leave"] = rptFileName;
        }
    }
    /// <summary>
    /// Loads the unplanned leave report variant. It writes the same Leave session keys as
    /// LoadLeaveReport, plus a month-name table under Session_dtMonthName. The chkunplan flag is
    /// passed to the query and also chooses between two report files.
    /// </summary>
    public void LoadLeaveReport_Angler()
    {
        DataTable dtSummaryData = new DataTable();
        dtSummaryData = hdrTable.CreateHeader();
        dtSummaryData.TableName = "Header";
        DataRow dr = dtSummaryData.NewRow();
        dr["Link"] = 1;
        dr["Hdr1"] = "";
        dr["Hdr2"] = "";
        dr["Address1"] = "";
        dr["Address2"] = "";
        dr["ReportName"] = " Unplanned (WI And WOI) Leave Report";
        if (dtFrom != "")
        {
            DateTime From = DateTime.Parse(dtFrom);
            // Dates are shown in the format string held in Session["MDateFormat"], which must be
            // present, rather than the fixed day-month-year pattern used by Worked Days.
            dr["FromDate"] = From.ToString(Session["MDateFormat"].ToString());
        }
        else
        { dr["FromDate"] = ""; }

        if (dtTo != "")
        {
            DateTime To = DateTime.Parse(dtTo);
            dr["ToDate"] = To.ToString(Session["MDateFormat"].ToString());
        }
        else
        { dr["ToDate"] = ""; }

        dtSummaryData.Rows.Add(dr);
        if (LeaveReportType == "Details")
        {
            dsEmp = rptEmp.SelectLeave_Angler(dtFrom, dtTo, empId, shft, employeeName, Level, LeaveType, Status, EmployeeCategory, EmployeeType,
                                              Session["UserGroupName"].ToString(), GradeLevel, strSwipeCard, Convert.ToInt64(strEmpAutoId), chkunplan,
                                              Convert.ToInt16(ParentLevelid), Convert.ToInt32(Designation), Gender);
            // When chkunplan is 0 the file key is leaveReport_Angler. Any other value selects
            // UnPlanedLeaveReport.
            rptFileName = Server.MapPath(rm.GetString(chkunplan == 0 ? "leaveReport_Angler" : "UnPlanedLeaveReport", ci));
        }
        else if (LeaveReportType == "Summary")
        {
            // The Summary branch sets only the file name. No query runs here, so the empty check
            // below tests whatever dsEmp already holds.
            rptFileName = Server.MapPath(rm.GetString("RptLeave_SummaryReport", ci));
        }

        if (dsEmp.Tables["Table"] == null || dsEmp.Tables["Table"].Rows.Count == 0)
        {
            blnCheckDataExits = false;
            base.MessagewithClose(rm.GetString("Alert_Thereisnorecord", ci));
            return;
        }
        else
        {
            DataSet dsHeader = new DataSet();
            DataTable rptHeader = new DataTable();

            if (System.Convert.ToInt16(ParentLevelid) != 0)
            {
                rptHeader = rptEmp.getHeader(Convert.ToInt16(ParentLevelid));

                Session["Ses_rptHeader_Leave"] = rptHeader;
            }
            else { Session["Ses_rptHeader_Leave"] = rptHeader; }

            // Month names come from the second result table ("Table1") for details and from the
            // main table for summary. Session.Add replaces any value already stored under that
            // key.
            if (LeaveReportType == "Details")
            {
                dtMonthName = dsEmp.Tables["Table1"].Copy();
                Session.Add("Session_dtMonthName", dtMonthName);
            }
            else if (LeaveReportType == "Summary")
            {
                dtMonthName = dsEmp.Tables["Table"].Copy();
                Session.Add("Session_dtMonthName", dtMonthName);
            }
            dtHdr = dtSummaryData;
            dtSource = dsEmp.Tables[0];

            Session["Ses_dtHdr_Leave"] = dtHdr;
            Session["Ses_dtSource_Leave"] = dtSource;
            Session["Ses_rptFileName_Leave"] = rptFileName;
        }
    }

    #endregion

    #region DetailedAttendanceSummaryReport

    /// <summary>
    /// Builds the Detailed Attendance Summary report. Header dates come from GetDateMonth, and the
    /// data comes either from a scheduled run or from the summary query. The no-record case writes
    /// its own close script instead of calling MessagewithClose.
    /// </summary>
    public void LoadDetailedAttendanceSummaryReport()
    {
        DataTable dtSummaryData = new DataTable();
        dtSummaryData = hdrTable.CreateHeader();
        dtSummaryData.TableName = "Header";
        DataRow dr = dtSummaryData.NewRow();
        dr["Link"] = 1;
        dr["Hdr1"] = "";
        dr["Hdr2"] = "";
        dr["Address1"] = "";
        dr["Address2"] = "";
        dr["ReportName"] = "Detailed Attendance Summary Report";
        // As in the Overtime loader, columns 0 and 1 of the first GetDateMonth row fill the date
        // range, and an empty result leaves both dates blank.
        dtDate = rptEmp.GetDateMonth(dtFrom, dtTo);
        if (dtDate.Rows.Count > 0)
        {
            dr["FromDate"] = dtDate.Rows[0][0];
            dr["ToDate"] = dtDate.Rows[0][1];
        }
        else
        {
            dr["ToDate"] = "";
            dr["FromDate"] = "";
        }

        dtSummaryData.Rows.Add(dr);
        if (Request.QueryString["ScheduleId"] != null)
        { dsEmp = rptEmp.SelectReportData(Filters, ReportName, ReportType); }

        else
        {
            // EmployeeCategory and EmployeeType are converted to Int16 here, so they must hold
            // numeric text.
            dsEmp = rptEmp.SelectDetailAttendSummary(dtFrom, dtTo, empId, employeeName, Level, System.Convert.ToString(Session["UserGroupName"]), GradeLevel, Convert.ToInt16(ParentLevelid), Convert.ToInt32(Designation), Gender, Convert.ToInt16(EmployeeCategory), Convert.ToInt16(EmployeeType), Convert.ToInt32(strEmpAutoId));
        }

        if (dsEmp.Tables["Table"] == null || dsEmp.Tables["Table"].Rows.Count == 0)
        {
            blnCheckDataExits = false;
            // The alert text is the localized no-record message followed by window.close().
            // Registering it under the "Display Message" key means a second registration with that
            // key in the same request is ignored.
            string str1 = "<script language='javascript'>" +
               "alert('" + rm.GetString("Alert_Thereisnorecord", ci) + "');window.close();";
            str1 += "</script>";
            Page.RegisterStartupScript("Display Message", str1);
            return;
        }
        else
        {
            DataSet dsHeader = new DataSet();
            DataTable rptHeader = new DataTable();

            if (System.Convert.ToInt16(ParentLevelid) != 0)
            {
                rptHeader = rptEmp.getHeader(Convert.ToInt16(ParentLevelid));

                Session["Ses_rptHeader_DetailedAttendanceSummary"] = rptHeader;
            }
            else { Session["Ses_rptHeader_DetailedAttendanceSummary"] = rptHeader; }

            // The file path is resolved only after the data check passes, so an empty result
            // leaves rptFileName as it was.
            rptFileName = Server.MapPath(rm.GetString("rptDetailedAttendanceSummary", ci));



            dtHdr = dtSummaryData;
            dtSource = dsEmp.Tables[0];
            // The session keys receive dtSummaryData and the first table directly, the same
            // objects just assigned to dtHdr and dtSource.
            Session["Ses_dtHdr_DetailedAttendanceSummary"] = dtSummaryData;
            Session["Ses_dtSource_DetailedAttendanceSummary"] = dsEmp.Tables[0];
            Session["Ses_rptFileName_DetailedAttendanceSummary"] = rptFileName;
        }
    }
    #endregion

    #region DetailedAttendanceReport

    /// <summary>
    /// Loads the Detailed Attendance report. The license check for page 185 decides between two
    /// query and layout families. The method also pads, relabels and renames the result columns, so
    /// the report can bind to fixed field names and read the real column titles from a separate
    /// HeaderLabels table.
    /// </summary>
    public void LoadDetailedAttendanceReport()
    {
        int IsAngler = 0;
        // Scheduled runs skip the license check, so IsAngler stays 0 and the padding below follows
        // the 31/36 rules.
        if (Request.QueryString["ScheduleId"] != null)
        {
            dsEmp = rptEmp.SelectReportData(Filters, ReportName, ReportType);

        }
        else
        {
            // A result of 0 selects the standard query, whose layout depends on Normal. Any other
            // value selects the older query with its own fixed layout.
            IsAngler = objCommon.CheckPageExistsInLicense(185);
            if (IsAngler == 0)
            {
                dsEmp = rptEmp.SelectDetailAttend(dtFrom, dtTo, empId, employeeName, Level
                                                  , System.Convert.ToString(Session["UserGroupName"]), GradeLevel
                                                  , strSwipeCard, Convert.ToInt16(ParentLevelid), Convert.ToInt32(Designation), Gender, Convert.ToInt16(EmployeeCategory), Convert.ToInt16(EmployeeType), Convert.ToInt32(strEmpAutoId));

                // Normal "True" picks the tabular layout and "False" the graph layout. Any other
                // value leaves rptFileName unchanged.
                switch (Normal)
                {
                    case "True":
                        rptFileName = Getreportpath(rm.GetString("detailedAttendanceReport", ci));
                        break;
                    case "False":
                        rptFileName = Getreportpath(rm.GetString("rptDetailedAttendanceGraph", ci));
                        break;
                }
                // These columns are dropped when present, before columns are counted, padded or
                // renamed below. Each removal shifts every later column one position to the left.
                if (dsEmp.Tables[0].Columns.Contains("EmployeeCategory"))
                { dsEmp.Tables[0].Columns.Remove("EmployeeCategory"); }
                if (dsEmp.Tables[0].Columns.Contains("EmpCategory"))
                { dsEmp.Tables[0].Columns.Remove("EmpCategory"); }
                if (dsEmp.Tables[0].Columns.Contains("EmployeeType"))
                { dsEmp.Tables[0].Columns.Remove("EmployeeType"); }
                if (dsEmp.Tables[0].Columns.Contains("SwipeCardNo"))
                { dsEmp.Tables[0].Columns.Remove("SwipeCardNo"); }
                if (dsEmp.Tables[0].Columns.Contains("Gender"))
                { dsEmp.Tables[0].Columns.Remove("Gender"); }

                if (dsEmp.Tables[0].Columns.Contains("WD Spec.OT2"))
                { dsEmp.Tables[0].Columns.Remove("WD Spec.OT2"); }
                if (dsEmp.Tables[0].Columns.Contains("WO Spec.OT2"))
                { dsEmp.Tables[0].Columns.Remove("WO Spec.OT2"); }
                if (dsEmp.Tables[0].Columns.Contains("H Spec.OT2"))
                { dsEmp.Tables[0].Columns.Remove("H Spec.OT2"); }
            }
            else
            {
                dsEmp = rptEmp.SelectDetailAttend_Old(dtFrom, dtTo, empId, employeeName, Level
                                                      , Session["UserGroupName"].ToString()
                                                      , System.Convert.ToString(Session["GradeLevel"])
                                                      , strSwipeCard, Convert.ToInt64(strEmpAutoId)
                                                      , Convert.ToInt32(Designation), Gender, Convert.ToInt16(ParentLevelid), 0);

                rptFileName = Server.MapPath(rm.GetString("detailedAttendanceReport_Angler", ci));
            }
        }
        if (dsEmp.Tables["Table"] == null || dsEmp.Tables["Table"].Rows.Count == 0)
        {
            blnCheckDataExits = false;
            base.MessagewithClose(rm.GetString("Alert_Thereisnorecord", ci));
            return;
        }
        else
        {
            int initial = 1;
            int FieldID = 0;

            DataTable dtLabel = new DataTable();
            dtLabel.TableName = "HeaderLabels";

            // Tables with 11 or fewer columns get no padding, no labels and no renaming, and
            // rptHeaderLabels ends up as an empty table.
            if (dsEmp.Tables[0].Columns.Count > 11)
            {
                if (IsAngler == 0)
                {
                    // The standard layout pads to 31 columns with Int32 columns named iField0,
                    // iField1 and so on. For example, 28 columns gives Remainder 3 and adds
                    // iField0 to iField2. A count from 31 to 35 gives a Remainder of zero or less,
                    // so nothing is added.
                    if (dsEmp.Tables[0].Columns.Count < 36)
                    {
                        int Remainder = 31 - dsEmp.Tables[0].Columns.Count;
                        for (int i = 0; i < Remainder; i++)
                        {
                            dsEmp.Tables[0].Columns.Add(new DataColumn("iField" + FieldID, System.Type.GetType("System.Int32")));
                            FieldID++;
                        }
                    }
                }
                else
                {
                    // The other layout pads to 16 string columns. For example, 13 columns adds
                    // iField0 to iField2, while exactly 16 adds none.
                    if (dsEmp.Tables[0].Columns.Count < 17)
                    {
                        int Remainder = 16 - dsEmp.Tables[0].Columns.Count;
                        for (int i = 0; i < Remainder; i++)
                        {
                            dsEmp.Tables[0].Columns.Add(new DataColumn("iField" + FieldID, System.Type.GetType("System.String")));
                            FieldID++;
                        }
                    }
                }

                // One label column, Header1 to HeaderN, is added for each data column, and the row
                // holds that column's current name. A column named "Others" is labelled with the
                // localized Employee_Others text. The labels are captured before the renaming
                // below, so they keep the original titles.
                DataRow dr = dtLabel.NewRow();
                int label1 = 1;
                for (int i = 0; i < dsEmp.Tables[0].Columns.Count; i++)
                {
                    dtLabel.Columns.Add(new DataColumn("Header" + label1, Type.GetType("System.String")));

                    if (dsEmp.Tables[0].Columns[i].ColumnName != "Others")
                    { dr[i] = dsEmp.Tables[0].Columns[i].ColumnName; }
                    else if (dsEmp.Tables[0].Columns[i].ColumnName == "Others")
                    { dr[i] = rm.GetString("Employee_Others", ci); }

                    label1++;
                }
                int Empothers = 0;
                // The label table ends with exactly this one row at position 0.
                dtLabel.Rows.InsertAt(dr, 0);
                if (IsAngler == 0)
                {
                    // From position 36 onward, each column not named "Others" is renamed Field1,
                    // Field2 and so on, in order. For example, columns at 36, 37 and 38, with 37
                    // named "Others", become Field1, Others and Field2. Columns before 36 keep
                    // their names.
                    for (int i = 36; i < dsEmp.Tables[0].Columns.Count; i++)
                    {
                        if (dsEmp.Tables[0].Columns[i].ColumnName != "Others")
                        {
                            dsEmp.Tables[0].Columns[i].ColumnName = "Field" + initial;
                            initial++;
                        }
                        else
                        { Empothers = 1; }
                    }
                }
                else
                {
                    // The other layout starts renaming at position 21 with the same Field
                    // numbering, and skips "Others" in the same way.
                    for (int i = 21; i < dsEmp.Tables[0].Columns.Count; i++)
                    {
                        if (dsEmp.Tables[0].Columns[i].ColumnName != "Others")
                        {
                            dsEmp.Tables[0].Columns[i].ColumnName = "Field" + initial;
                            initial++;
                        }
                        else
                        { Empothers = 1; }
                    }
                }
            }

            rptHeaderLabels = dtLabel;

            DataSet dsHeader = new DataSet();
            DataTable rptHeader = new DataTable();

            if (System.Convert.ToInt16(ParentLevelid) != 0)
            {
                rptHeader = rptEmp.getHeader(Convert.ToInt16(ParentLevelid));

                Session["Ses_rptHeader_DetailedAttendance"] = rptHeader;
            }
            else { Session["Ses_rptHeader_DetailedAttendance"] = rptHeader; }
            
            // As in LoadLeaveReport, the header comes from GetReportHeader. The organisation
            // header is stored only in session, under the DetailedAttendance key.
            DataTable dtHdrInfo = GetReportHeader();
            dtHdr = dtHdrInfo;
            dtSource = dsEmp.Tables[0];

            // IndexOf returns a position greater than 0 only when the name appears after the start
            // of the path. In either case the same dtLabel is assigned again.
            if (rptFileName.IndexOf("detailedAttendance.rpt") > 0)
            {
                rptHeaderLabels = dtLabel;
            }

            if (rptFileName.IndexOf("detailedAttendance_AR.rpt") > 0)
            {
                rptHeaderLabels = dtLabel;
            }

            // The label table is stored alongside the other three values, so the column titles
            // travel with the renamed data.
            Session["Ses_dtHdr_DetailedAttendance"] = dtHdr;
            Session["Ses_dtSource_DetailedAttendance"] = dtSource;
            Session["Ses_rptFileName_DetailedAttendance"] = rptFileName;
            Session["Ses_rptHeaderLabels_DetailedAttendance"] = rptHeaderLabels;
        }
    }
    #endregion

    #region MonthlyAttendance
    /// <summary>
    /// Loads the Monthly Attendance family. The dataset comes from a scheduled run, the dashboard,
    /// a session cache or a stored procedure chosen by reportName. Separately, the .rpt file is
    /// chosen from the license check, Session["packageID"] and query string flags, and the
    /// dashboard layouts override that choice last.
    /// </summary>
    public void LoadMonthlyAttendanceReport(string reportName)
    {
        int IsAngler = 0;
        if (Request.QueryString["ScheduleId"] != null)
        {
            dsEmp = rptEmp.SelectReportData(Filters, ReportName, ReportType);
        }
        else
        {
            // The dashboard path always queries the database. A packageID of 161 uses the Torveza
            // query with a final flag of 1, where the other paths pass 0.
            if (Dashboard == "MonthlyAtt")
            {
                if (System.Convert.ToString(Session["packageID"]) != "" && System.Convert.ToString(Session["packageID"]) == "161")
                {
                    dsEmp = rptEmp.SelectMonthlyAttendance_Torveza(MinWorkHours, dtFrom, dtTo, employeeName, Level, empId,
                                                     EmployeeCategory, EmployeeType, System.Convert.ToString(Session["UserGroupName"])
                                                    , GradeLevel, strSwipeCard, Convert.ToInt16(ParentLevelid), Convert.ToInt32(Designation), Gender, shft, MonthlydataLoading,
                                                     Convert.ToInt64(strEmpAutoId), 1);

                }
                else
                {
                    // On the dashboard with isPresent "1", the dashboard procedure is used
                    // whatever reportName is. Otherwise the stored procedure name passed first is
                    // picked from reportName, and each of these calls ends with 0.
                    if (isPresent == "1")
                    {
                        dsEmp = rptEmp.SelectMonthlyAttendanceReportDashboard(MinWorkHours, dtFrom, dtTo, employeeName, Level, empId,
                                                         EmployeeCategory, EmployeeType, System.Convert.ToString(Session["UserGroupName"])
                                                        , GradeLevel, strSwipeCard, Convert.ToInt16(ParentLevelid), Convert.ToInt32(Designation), Gender, shft, MonthlydataLoading,
                                                        Convert.ToInt64(strEmpAutoId));
                    }
                    else if (reportName == "LabourMonthlyAttendance")
                    {
                        dsEmp = rptEmp.SelectMonthlyAttendanceReport("Proc_TA_RptMonthlyAttendanceLabour",MinWorkHours, dtFrom, dtTo, employeeName, Level, empId,
                                                          EmployeeCategory, EmployeeType, System.Convert.ToString(Session["UserGroupName"])
                                                         , GradeLevel, strSwipeCard, Convert.ToInt16(ParentLevelid), Convert.ToInt32(Designation), Gender, shft, MonthlydataLoading,
                                                          Convert.ToInt64(strEmpAutoId), 0);
                    }
                    else if(reportName == "MonthlyAttendanceBreakHours")
                    {
                        dsEmp = rptEmp.SelectMonthlyAttendanceReport("Proc_TA_RptMonthlyAttendanceBreakHours", MinWorkHours, dtFrom, dtTo, employeeName, Level, empId,
                                                         EmployeeCategory, EmployeeType, System.Convert.ToString(Session["UserGroupName"])
                                                        , GradeLevel, strSwipeCard, Convert.ToInt16(ParentLevelid), Convert.ToInt32(Designation), Gender, shft, MonthlydataLoading,
                                                         Convert.ToInt64(strEmpAutoId), 0);
                    }
                    else
                    {
                        dsEmp = rptEmp.SelectMonthlyAttendanceReport("Proc_TA_RptMonthlyAttendance",MinWorkHours, dtFrom, dtTo, employeeName, Level, empId,
                                                          EmployeeCategory, EmployeeType, System.Convert.ToString(Session["UserGroupName"])
                                                         , GradeLevel, strSwipeCard, Convert.ToInt16(ParentLevelid), Convert.ToInt32(Designation), Gender, shft, MonthlydataLoading,
                                                          Convert.ToInt64(strEmpAutoId), 0);
                    }
                }
            }
            else if (reportName == "LabourMonthlyAttendance")
            {
                // Clearing the vertical cache here means a later plain monthly request queries
                // again rather than reusing a cached dataset.
                Session["MonthlyAttendanceVertical"] = null;
                dsEmp = rptEmp.SelectMonthlyAttendanceReport("Proc_TA_RptMonthlyAttendanceLabour",MinWorkHours, dtFrom, dtTo, employeeName, Level, empId,
                                                  EmployeeCategory, EmployeeType, System.Convert.ToString(Session["UserGroupName"])
                                                 , GradeLevel, strSwipeCard, Convert.ToInt16(ParentLevelid), Convert.ToInt32(Designation), Gender, shft, MonthlydataLoading,
                                                  Convert.ToInt64(strEmpAutoId), 0);
            }
            else if (reportName == "MonthlyAttendanceBreakHours")
            {
                // Break-hours data is not queried on this path. It is read from
                // Session["MonthlyAttendanceBreakHours"] when that value is non-empty, and both
                // cached monthly datasets are cleared. If the session value is missing, dsEmp
                // keeps whatever it held before.
                Session["MonthlyAttendanceVertical"] = null;
                Session["MonthlyAttendanceHorizontal"] = null;

                if (System.Convert.ToString(Session["MonthlyAttendanceBreakHours"]) != "")
                {
                    dsEmp = (DataSet)Session["MonthlyAttendanceBreakHours"];
                }
            }
            else
            {
                // A dataset cached under MonthlyAttendanceVertical is reused as is, without a
                // query. Only when that cache is empty does the packageID and procedure choice
                // below run.
                if (System.Convert.ToString(Session["MonthlyAttendanceVertical"]) != "")
                {
                    dsEmp = (DataSet)Session["MonthlyAttendanceVertical"];
                }
                else
                {
                    if (System.Convert.ToString(Session["packageID"]) != "" && System.Convert.ToString(Session["packageID"]) == "161")
                    {
                        dsEmp = rptEmp.SelectMonthlyAttendance_Torveza(MinWorkHours, dtFrom, dtTo, employeeName, Level, empId,
                                                         EmployeeCategory, EmployeeType, System.Convert.ToString(Session["UserGroupName"])
                                                        , GradeLevel, strSwipeCard, Convert.ToInt16(ParentLevelid), Convert.ToInt32(Designation), Gender, shft, MonthlydataLoading,
                                                         Convert.ToInt64(strEmpAutoId), 0);
                    }
                    else if (reportName == "LabourMonthlyAttendance")
                    {
                        dsEmp = rptEmp.SelectMonthlyAttendanceReport("Proc_TA_RptMonthlyAttendanceLabour",MinWorkHours, dtFrom, dtTo, employeeName, Level, empId,
                                                         EmployeeCategory, EmployeeType, System.Convert.ToString(Session["UserGroupName"])
                                                        , GradeLevel, strSwipeCard, Convert.ToInt16(ParentLevelid), Convert.ToInt32(Designation), Gender, shft, MonthlydataLoading,
                                                         Convert.ToInt64(strEmpAutoId), 0);
                    }
                    else if(reportName == "MonthlyAttendanceBreakHours")
                    {
                        dsEmp = rptEmp.SelectMonthlyAttendanceReport("Proc_TA_RptMonthlyAttendanceBreakHours", MinWorkHours, dtFrom, dtTo, employeeName, Level, empId,
                                                         EmployeeCategory, EmployeeType, System.Convert.ToString(Session["UserGroupName"])
                                                        , GradeLevel, strSwipeCard, Convert.ToInt16(ParentLevelid), Convert.ToInt32(Designation), Gender, shft, MonthlydataLoading,
                                                         Convert.ToInt64(strEmpAutoId), 0);
                    }
                    else
                    {
                        dsEmp = rptEmp.SelectMonthlyAttendanceReport("Proc_TA_RptMonthlyAttendance",MinWorkHours, dtFrom, dtTo, employeeName, Level, empId,
                                                         EmployeeCategory, EmployeeType, System.Convert.ToString(Session["UserGroupName"])
                                                        , GradeLevel, strSwipeCard, Convert.ToInt16(ParentLevelid), Convert.ToInt32(Designation), Gender, shft, MonthlydataLoading,
                                                         Convert.ToInt64(strEmpAutoId), 0);
                    }
                }
            }
        }

        // The no-record check applies equally to cached and queried data.
        if (dsEmp.Tables["Table"] == null || dsEmp.Tables["Table"].Rows.Count == 0)
        {
            blnCheckDataExits = false;
            base.MessagewithClose(rm.GetString("Alert_Thereisnorecord", ci));
            return;
        }
        else
        {
            DataSet dsHeader = new DataSet();
            DataTable rptHeader = new DataTable();

            if (System.Convert.ToInt16(ParentLevelid) != 0)
            {
                rptHeader = rptEmp.getHeader(Convert.ToInt16(ParentLevelid));
                Session["Ses_rptHeader_MonthlyAttendance"] = rptHeader;
            }
            else { Session["Ses_rptHeader_MonthlyAttendance"] = rptHeader; }


            DataTable dtHdrInfo = GetReportHeader();
            dtHdr = dtHdrInfo;
            // The license check is run again here, so this file choice is made for scheduled runs
            // too. A result of 1 fixes the layout regardless of packageID.
            IsAngler = objCommon.CheckPageExistsInLicense(185);
            if (IsAngler == 1)
            {
                rptFileName = Server.MapPath(rm.GetString("rptMonthlyAttendance_Angler", ci));
            }
            else
            {
                switch (Convert.ToString(Session["packageID"]))
                {
                    // Packages 155 and 156 use the labour layout for LabourMonthlyAttendance.
                    // Otherwise the layout depends on Iscustomizedrpt: 0 selects the standard file
                    // and any other number the customized file. When the parameter is absent,
                    // rptFileName is left as it was.
                    case "155":
                    case "156":
                        if (reportName == "LabourMonthlyAttendance")
                        {
                            rptFileName = Getreportpath(rm.GetString("RptLabourMonthlyAttendance", ci));
                        }
                        else
                        {
                            if (Request.QueryString["Iscustomizedrpt"] != null)
                            {
                                if (Convert.ToInt16(Request.QueryString["Iscustomizedrpt"]) == 0)
                                {
                                    rptFileName = Getreportpath(rm.GetString("rptMonthlyAttendance", ci));
                                }
                                else
                                {
                                    rptFileName = Getreportpath(rm.GetString("rptMonthlyAttendanceCustomized", ci));

                                }
                            }
                        }
                        break;
                    case "159":
                        rptFileName = Getreportpath(rm.GetString("rptMonthlyAttendance", ci));
                        break;
                    case "161":
                        rptFileName = Getreportpath(rm.GetString("RptMonthlyAttendance_Torveza", ci));
                        break;

                    // The isStraightReport query value picks a layout: "2" straight shift, "3"
                    // level-wise, "4" break hours, and anything else or a missing value the
                    // standard monthly layout.
                    default:
                        if (System.Convert.ToString(Request.QueryString["isStraightReport"]) == "2")
                        {
                            rptFileName = Getreportpath(rm.GetString("rptMonthlyAttendance_straightShift", ci));
                        }
                        else if (System.Convert.ToString(Request.QueryString["isStraightReport"]) == "3")
                        {
                            rptFileName = Getreportpath(rm.GetString("RptMonthlyAttendanceLevel", ci));
                        }
                        else if (System.Convert.ToString(Request.QueryString["isStraightReport"]) == "4")
                        {
                            rptFileName = Getreportpath(rm.GetString("rptMonthlyAttendanceBreakHours", ci));

                        }
                        else
                        {
                            rptFileName = Getreportpath(rm.GetString("rptMonthlyAttendance", ci));
                        }
                        break;
                }

            }
            // On the dashboard, isPresent "0" or "1" replaces the chosen file with a fixed path,
            // even after the license-based choice. Other isPresent values keep the earlier
            // selection.
            if (Dashboard == "MonthlyAtt")
            {
                if (isPresent == "0")
                {
                    rptFileName = Server.MapPath("~/Reports/RptAttendanceSummary.rpt");
                }
                else if (isPresent == "1")
                {
                    rptFileName = Server.MapPath("~/Reports/RptPresent.rpt");
                }
            }
            Session["Ses_dtHdr_MonthlyAttendance"] = dtHdr;
            Session["Ses_dtSource_MonthlyAttendance"] = dsEmp.Tables[0];
            // A second result table, when returned, is stored under its own key next to the main
            // source.
            if (dsEmp.Tables.Count > 1)
            {
                Session["Ses_dtSource1_MonthlyAttendance"] = dsEmp.Tables[1];
            }

            Session["Ses_rptFileName_MonthlyAttendance"] = rptFileName;
        }
    }
    #endregion
}
