/*
 * Builds the report viewer page during Init by collecting report parameters, working out the
 * signed-in user's local time, and then choosing, filling and binding one Crystal report. An
 * interactive request carries its filters as plain query-string values. A scheduled email request
 * carries a ScheduleId instead, and its language, formats and dates arrive encrypted, with the
 * filters read from a stored schedule row. The values land in page fields and session keys that
 * the Load… routines, LoadReport and ExportMethod read later in the same request. The dispatch
 * runs each loader only on the first request, and binds the report only when blnCheckDataExits is
 * true.
 */
using System;
using System.Data.SqlClient;
using System.Threading;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data;
using System.Security.Cryptography;
using System.Data.OleDb;
using TalveliaAlertsEventsLog;
using System.Resources;

using EmailUtilities;
using System.Net.Mail;
using NPOI.HSSF.Util;
using System.IO.Ports;
using BusinessAccessLayer;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Web;
using CrystalDecisions.Shared;
public partial class Reports_ReportViewer : Base.BasePage
{
    #region Event Handlers

    /// <summary>
    /// Runs in the Init stage, before view state and posted data are restored, so every input here
    /// comes from the query string or the session. The fields it sets must be final before the
    /// switch at the end, because the loaders and LoadReport read them directly rather than taking
    /// parameters (Shiftwise is the one exception).
    /// </summary>
    protected void Page_Init(object sender, EventArgs e)
    {
        // Holds a resource base name such as the one stored in the session; the scheduled branch
        // below reuses it with a name it picks itself.
        string sessionLang;
        // Localization is set up only when the session names a language. Otherwise rm and ci keep
        // whatever values the fields already had. The scheduled branch may replace both a few
        // lines later.
        if (null != Session["Session_ActiveLanguage"])
        {
            sessionLang = Convert.ToString(Session["Session_ActiveLanguage"]);
            // The session value is used as the resource base name inside the App_GlobalResources
            // assembly, so it must match a compiled resource set exactly.
            rm = new ResourceManager(sessionLang, System.Reflection.Assembly.Load("App_GlobalResources"));
            ci = Thread.CurrentThread.CurrentCulture;
        }
        // The viewer's side tool panel is hidden for every report, in both interactive and
        // scheduled mode.
        rptViewer.ToolPanelView = CrystalDecisions.Web.ToolPanelViewType.None;
        // An absent ScheduleId means an interactive request whose filters come straight from the
        // query string. A present ScheduleId switches to the scheduled path, which reads encrypted
        // values plus a stored schedule row.
        if (Request.QueryString["ScheduleId"] == null)
        {
            // Each parameter is copied only when its key is present, so a missing key leaves the
            // field at its prior value instead of setting it to null. Level itself is overwritten
            // unconditionally near the end of this branch.
            if (Request.QueryString["Level"] != null)//level
            {
                Level = Request.QueryString["Level"];
            }
            if (Request.QueryString["EmpName"] != null)//employeeName
            {
                // The name is stored after two text substitutions. For example, "O''Brien%Smith"
                // becomes "O'Brien Smith": every '%' turns into a space and every doubled quote
                // collapses to one.
                employeeName = Request.QueryString["EmpName"];
                employeeName = employeeName.Replace("%", " ");
                employeeName = employeeName.Replace("''", "'");
            }
            if (Request.QueryString["empid"] != null)//empId
            {
                empId = Request.QueryString["empid"];
            }
            if (Request.QueryString["dtFrom"] != null)//dtFrom
            {
                dtFrom = Request.QueryString["dtFrom"];
            }
            if (Request.QueryString["dtTo"] != null)//dtTo
            {
                dtTo = Request.QueryString["dtTo"];
            }
            if (Request.QueryString["EmpCategory"] != null)//EmployeeCategory
            {
                // Convert.ToInt32 throws FormatException for non-numeric text and also for an
                // empty string. Only a missing key avoids the conversion, because of the null
                // check.
                EmployeeCategory = Convert.ToInt32(Request.QueryString["EmpCategory"]);
            }
            if (Request.QueryString["EmpType"] != null)//EmployeeType
            {
                EmployeeType = Convert.ToInt32(Request.QueryString["EmpType"]);
            }
            if (Request.QueryString["ParentLevelId"] != null)//parentlevelid
            {
                // An empty value is mapped to 0 explicitly, because Convert.ToInt16 would throw on
                // empty text. A value outside the Int16 range (for example "40000") throws
                // OverflowException.
                string strParentLevelId = Convert.ToString(Request.QueryString["ParentLevelId"]);
                if (strParentLevelId == "" || strParentLevelId == string.Empty)
                {
                    ParentLevelid = 0;
                }
                else
                {
                    ParentLevelid = Convert.ToInt16(strParentLevelId);
                }
            }
            if (Request.QueryString["UserGroupName"] != null)//UserGroupName
            {
                UserGroupName = Request.QueryString["UserGroupName"];
            }
            if (Request.QueryString["GradeLevel"] != null)//GradeLevel
            {
                GradeLevel = Request.QueryString["GradeLevel"];
            }
            if (Request.QueryString["ReportName"] != null)//ReportName
            {
                ReportName = Request.QueryString["ReportName"];
            }
            if (Request.QueryString["TotalDays"] != null)//TotalDays
            {
                TotalDays = Request.QueryString["TotalDays"];
            }
            // Deviation hours, punch type and similar filters are kept as raw strings. Any parsing
            // happens wherever these fields are consumed.
            if (Request.QueryString["MaxDeviationHrs"] != null)//MaxDeviationHrs
            {
                strMaxDeviationHrs = Convert.ToString(Request.QueryString["MaxDeviationHrs"]);
            }
            if (Request.QueryString["PunchType"] != null) //PunchType
            {
                strPunchType = Convert.ToString(Request.QueryString["PunchType"]);
            }
            if (Request.QueryString["absentType"] != null) //AbsentType
            {
                // absentType is parsed as Int16, so the same FormatException and OverflowException
                // rules apply as for ParentLevelId.
                absentType = Convert.ToInt16(Request.QueryString["absentType"]);
            }
            // The session's ReportsBasedOn flag decides the default employee id. The exact text
            // "False" gives "0", and any other value copies the session's EmpAutoID. The
            // comparison is case-sensitive, so "false" counts as restricted.
            if (Session["ReportsBasedOn"] != null)
            {
                if (Convert.ToString(Session["ReportsBasedOn"]) == "False")
                {
                    strEmpAutoId = "0";
                }
                else
                {
                    strEmpAutoId = Convert.ToString(Session["EmpAutoID"]);
                }
            }
            // True only when the flag exists and is not exactly "False". This is the same
            // condition as the else branch above, recomputed so the query-string override below
            // can respect it.
            bool reportsLimitedToOwnEmployee = Session["ReportsBasedOn"] != null && Convert.ToString(Session["ReportsBasedOn"]) != "False";
            // MyEmpAutoID replaces the id only when the session does not tie reports to the
            // signed-in employee. For example, with ReportsBasedOn "True" and EmpAutoID "57", a
            // query value of 12 is ignored and the id stays "57". With ReportsBasedOn "False", it
            // becomes "12".
            if (Request.QueryString["MyEmpAutoID"] != null && !reportsLimitedToOwnEmployee)
            {
                strEmpAutoId = Convert.ToString(Request.QueryString["MyEmpAutoID"]);
            }
            if (Request.QueryString["ProcessType"] != null)
            {
                ProcessType = Convert.ToInt16(Request.QueryString["ProcessType"]);
            }
            if (Request.QueryString["Planned"] != null)
            {
                chkunplan = Convert.ToInt32(Request.QueryString["Planned"]);
            }
            // SanctionType is used by the overtime report. When that case finds no Status key, it
            // overwrites SanctionType with ReportType.
            if (Request.QueryString["SanctionType"] != null) // approve/reject only in overtimre report
            {
                SanctionType = Convert.ToString(Request.QueryString["SanctionType"]);
            }
            // ReportType is shared by many cases below. For example, "0" and "1" pick summary or
            // detail variants for the less-hours, muster and raw data reports, and "1" picks the
            // detail or shift-not-allocated variant elsewhere.
            if (Request.QueryString["ReportType"] != null) //report type
            {
                ReportType = Convert.ToString(Request.QueryString["ReportType"]);
            }

            if (Request.QueryString["AllSwipesReportType"] != null) //report type
            {
                AllSwipesReportType = Convert.ToInt32(Request.QueryString["AllSwipesReportType"]);
            }
            if (Request.QueryString["OverTimeReportType"] != null)
            {
                OverTimeReportType = Convert.ToString(Request.QueryString["OverTimeReportType"]);
            }
            if (Request.QueryString["LeaveReportType"] != null)
            {
                LeaveReportType = Convert.ToString(Request.QueryString["LeaveReportType"]);
            }
            if (Request.QueryString["OutTime"] != null) //outtime
            {
                dtOutTime = Request.QueryString["OutTime"];
            }
            if (Request.QueryString["InTime"] != null) //InTime
            {
                dtIntime = Request.QueryString["InTime"];
            }

            if (Request.QueryString["Gender"] != null) //gender
            {
                Gender = Request.QueryString["Gender"];
            }
            if (Request.QueryString["Designation"] != null) //Designation
            {
                Designation = Convert.ToInt32(Request.QueryString["Designation"]);
            }
            if (Request.QueryString["SwipOpt"] != null) //last Swip opt
            {
                strSwipOpt = Convert.ToString(Request.QueryString["SwipOpt"]);
            }
            if (Request.QueryString["SwipeCard"] != null) //SWIPE CARD
            {
                strSwipeCard = Convert.ToString(Request.QueryString["SwipeCard"]);
            }
            // The query key MonthlydataLoadingVer feeds the MonthlydataLoading field; the key name
            // and field name differ.
            if (Request.QueryString["MonthlydataLoadingVer"] != null)
            {
                MonthlydataLoading = Convert.ToInt32(Request.QueryString["MonthlydataLoadingVer"]);
            }
            if (Request.QueryString["punchTypeValue"] != null)
            {
                punchTypeValue = Convert.ToString(Request.QueryString["punchTypeValue"]);
            }
            if (Request.QueryString["RawDataDashboard"] != null) //RawDataDashboard
            {
                RawDataDashboard = Convert.ToInt16(Request.QueryString["RawDataDashboard"]);
            }
            if (Request.QueryString["DeviceId"] != null) //DeviceId
            {
                DeviceId = Convert.ToString(Request.QueryString["DeviceId"]);
            }

            // Level is always replaced by the node list that rptcommon.getNodes derives from
            // ParentLevelid and the session's LevelRights, so the Level query value read earlier
            // never survives here. If ParentLevelId was absent, the field's existing value is
            // used.
            Level = rptcommon.getNodes(Convert.ToInt16(ParentLevelid), Convert.ToString(Session["LevelRights"]));
        }
        else
        {
            // In scheduled mode, the decrypted Language value chooses the resource set. Exactly
            // "English_US" selects Resources.Resource_EN, and any other decrypted text selects
            // Resources.Resource_AR. This replaces any manager built from the session above.
            if (Request.QueryString["Language"] != null)
            {
                string lang = string.Empty;
                if (Encryption.Decrypt(Convert.ToString(Request.QueryString["Language"]), "") == "English_US")
                {
                    lang = "Resources.Resource_EN";
                }
                else
                {
                    lang = "Resources.Resource_AR";
                }

                sessionLang = lang;
                rm = new ResourceManager(sessionLang, System.Reflection.Assembly.Load("App_GlobalResources"));
                ci = Thread.CurrentThread.CurrentCulture;

            }
            // The format is decrypted once to test for empty text and again to store it. An absent
            // or empty value leaves the session's existing MDateFormat in place. This must run
            // before the schedule block, which converts the dates using MDateFormat.
            if (Request.QueryString["DateFormat"] != null && Encryption.Decrypt(Convert.ToString(Request.QueryString["DateFormat"]), "") != string.Empty)
            {
                Session["MDateFormat"] = Encryption.Decrypt(Convert.ToString(Request.QueryString["DateFormat"]), "");
            }

            // Same rule for the time format: it is stored in MTimeFormat only when decryption
            // yields non-empty text.
            if (Request.QueryString["TimeFormat"] != null && Encryption.Decrypt(Convert.ToString(Request.QueryString["TimeFormat"]), "") != string.Empty)
            {
                Session["MTimeFormat"] = Encryption.Decrypt(Convert.ToString(Request.QueryString["TimeFormat"]), "");
            }
        }
        // The signed-in employee id decides whether a time-zone lookup is needed. A missing
        // session key gives an empty string, which takes the non-admin path.
        string loginEmpId = Convert.ToString(Session["EmployeeId"]);


        org_levelsEventData objOrgLevelData = new org_levelsEventData();
        DataSet dsOrgLevel = new DataSet();

        string strTimeFormat = Convert.ToString(Session["ITimeFormat"]);
        string strDateFormat = Convert.ToString(Session["IDateFormat"]);

        // Only the exact spellings "admin" and "Admin" take the admin path. Any other casing, such
        // as "ADMIN", goes to the database time-zone lookup.
        if (loginEmpId == "admin" || loginEmpId == "Admin")
        {
            #region Admin
            DateTime dt = DateTime.Now;
            dt.ToString("dd/MM/yyyy");

            // The admin's "current time" is the server's local DateTime.Now, rendered as text in
            // the current culture. It is stored for later use without applying any offset.
            if (Convert.ToString(strTimeFormat) == "HH:mm")
            {
                CommonUTCTime = DateTime.Now.ToString();
            }
            else
            {
                CommonUTCTime = DateTime.Now.ToString();
            }
            Convert.ToString(CommonUTCTime);
            Session["EmployeeCountryGetDateTime"] = Convert.ToString(CommonUTCTime);
            #endregion Admin
        }
        else
        {
            // Non-admin users get their offset from the first row returned for their id. Tables[0]
            // must exist, or the row count line throws.
            dsOrgLevel = objOrgLevelData.GetUTCTimeZoneEmployeeCheck(loginEmpId);
            int chkCountBranches = dsOrgLevel.Tables[0].Rows.Count;

            // With no matching row, HoursToBeAdded, MinToBeAdded and EmployeeCountryGetDateTime
            // keep whatever the session already held, so the displayed time is not refreshed.
            if (chkCountBranches != 0)
            {
                Session["HoursToBeAdded"] = dsOrgLevel.Tables[0].Rows[0]["HoursToBeAdded"].ToString();
                Session["MinToBeAdded"] = dsOrgLevel.Tables[0].Rows[0]["MinToBeAdded"].ToString();

                // The offsets are read as text and then parsed. A database NULL becomes an empty
                // string, which Convert.ToInt32 rejects with a FormatException.
                hours = Convert.ToString(dsOrgLevel.Tables[0].Rows[0]["HoursToBeAdded"]);
                Minutes = Convert.ToString(dsOrgLevel.Tables[0].Rows[0]["MinToBeAdded"]);

                // For example, row values "5" and "30" call TimezoneGetDateTime(5, 30), and its
                // result is stored as text under EmployeeCountryGetDateTime.
                ConvertUTCTime = objCommon.TimezoneGetDateTime(Convert.ToInt32(hours), Convert.ToInt32(Minutes));
                Session["EmployeeCountryGetDateTime"] = Convert.ToString(ConvertUTCTime);
            }
        }

        // The scheduled path looks up the schedule by the decrypted id; the decrypted text must
        // parse as Int32. If no row comes back, none of the fields below are set, and ReportName
        // keeps its previous value for the switch.
        if (Request.QueryString["ScheduleId"] != null)
        {
            DataSet dsEmailSchedule = new DataSet();
            dsEmailSchedule = objEmailConfiguration.SelectEmailScheduleBasedOnId(Convert.ToInt32(Encryption.Decrypt(Request.QueryString["ScheduleId"],"")));

            if (dsEmailSchedule.Tables[0].Rows.Count > 0)
            {
                // The stored Filters text, company id and display name replace anything an
                // interactive parameter could have set.
                Filters = Convert.ToString(dsEmailSchedule.Tables[0].Rows[0]["Filters"]);
                ParentLevelid = Convert.ToInt16(dsEmailSchedule.Tables[0].Rows[0]["CompanyId"]);
                ReportName = Convert.ToString(dsEmailSchedule.Tables[0].Rows[0]["displayName"]);
                // FromDate and ToDate arrive encrypted. After decryption, each is passed through
                // DateConvertion with the MDateFormat that was just restored from the request.
                dtFrom = Encryption.Decrypt(Convert.ToString(Request.QueryString["FromDate"]),"");

                dtFrom = objCommon.DateConvertion(Convert.ToString(Session["MDateFormat"]), dtFrom);

                dtTo = Encryption.Decrypt(Convert.ToString(Request.QueryString["ToDate"]),"");
                dtTo = objCommon.DateConvertion(Convert.ToString(Session["MDateFormat"]), dtTo);

                // The placeholders include their surrounding spaces, so those spaces are consumed.
                // For example, "From= Duration_From ;" with dtFrom "X" becomes "From=X;". A
                // placeholder written without both spaces is left untouched.
                Filters = Filters.Replace(" Duration_From ", dtFrom);
                Filters = Filters.Replace(" Duration_To ", dtTo);
                // ReportType comes from the schedule row and drives the variant choices below and
                // in several switch cases.
                ReportType = Convert.ToString(dsEmailSchedule.Tables[0].Rows[0]["ReportType"]);

                // One stored display name, Report_Late_Entry, covers four related reports, and
                // ReportType picks among them. An unrecognized ReportType keeps Report_Late_Entry.
                // The target names must match the case labels below character for character,
                // including Report_EarltEntry.
                if (ReportName == "Report_Late_Entry")
                {
                    switch (ReportType)
                    {
                        case "LateEntry":
                            ReportName = "Report_Late_Entry";
                            break;
                        case "EarlyExit":
                            ReportName = "Report_Early_Exit";
                            break;
                        case "EarlyEntry":
                            ReportName = "Report_EarltEntry";
                            break;
                        case "LateExit":
                            ReportName = "Report_Late_Exit";
                            break;
                        default:
                            break;
                    }
                }
                else if (ReportName == "Report_RawData" && ReportType == "0")
                {
                    // A scheduled raw data report with ReportType "0" is renamed so that it
                    // reaches the RawData() loader instead of RawData_Latest().
                    ReportName = "RawDataDetailed";
                }

            }
        }
       // The viewer control's ID is fixed here from ReportName. The later renames for dashboard
       // exports change only the name passed to ExportMethod, not this ID.
       rptview.ID = ReportName;
        // Each case follows the same pattern. It first reads case-specific query values, then runs
        // its loader only on the first request, and binds the named .rpt through LoadReport only
        // when blnCheckDataExits is true. Many cases accept both a short name and a "Report_"
        // alias used by schedules. A name with no matching case loads nothing.
        switch (ReportName)
        {
            case null: // the late punctuality and employee schedule pages hand their report over in the session
                // The report tables and file path come from the session keys Hdr, Source and Path.
                // The direct casts throw InvalidCastException if those keys hold anything other
                // than a DataTable.
                dtHdr = (DataTable)Session["Hdr"]; dtSource = (DataTable)Session["Source"]; rptFileName = Convert.ToString(Session["Path"]);
                // LoadReport receives the bare file name. For example, a Path of
                // "C:\Rpt\Punctuality.rpt" gives "Punctuality". This case does not check
                // blnCheckDataExits.
                LoadReport(System.IO.Path.GetFileNameWithoutExtension(rptFileName));
                break;
            case "PayrollDetail":
                if (!IsPostBack)
                {
                    LoadPayrollDetails();
                }
                if (blnCheckDataExits == true)
                {
                    LoadReport("PayrollDetail");
                    this.Page.Header.Title = "PayrollDetail";
                }
                break;

            case "DailyWagesPenalty":
                if (!IsPostBack)
                {
                    LoadDailyWagesPenalty();
                }
                if (blnCheckDataExits == true)
                {
                    LoadReport("DailyWagesPenalty");
                    this.Page.Header.Title = "DailyWagesPenalty";
                }
                break;
            case "NearestShift":
                if (!IsPostBack)
                {
                    NearestShiftDetails();
                }
                if (blnCheckDataExits == true)
                {
                    LoadReport("NearestShift");
                    this.Page.Header.Title = "NearestShift";
                }
                break;
            case "DeviationWorkHours":
                if (!IsPostBack)
                {
                    LoadDeviationWorkHours();
                }
                if (blnCheckDataExits == true)
                {
                    LoadReport("DeviationWorkHours");
                    this.Page.Header.Title = "IXRAVIK & Cumulative Work Hours Deviation Report";
                }
                break;

            case "ForPayroll":
                if (!IsPostBack)
                {
                    LoadWorkedDaysDetails();
                }
                if (blnCheckDataExits == true)
                {
                    LoadReport("ForPayroll");
                    this.Page.Header.Title = "Worked Days Report";
                }

                // When isPDFExcel is present, this case stops the response right after binding.
                // Response.End aborts the rest of the page lifecycle; no export call is made in
                // this case.
                if (Request.QueryString["isPDFExcel"] != null)
                {
                    Response.End();
                }
                break;

            case "InPunchDeviationHrs":
                if (!IsPostBack)
                {
                    LoadInPunchDeviationHrs();
                }
                if (blnCheckDataExits == true)
                {
                    LoadReport("InPunchDeviationHrs");
                    this.Page.Header.Title = "In Punch Deviation Hours Report";
                }

                if (Request.QueryString["isPDFExcel"] != null)
                {
                    // ExportMethod receives ReportName as it stands, which may be an alias, along
                    // with the raw isPDFExcel value. Response.End then stops further page
                    // processing so nothing else is rendered after the export.
                    ExportMethod(ReportName, Request.QueryString["isPDFExcel"]);
                    Response.End();
                }
                break;
            case "DailyDeviation":
                if (!IsPostBack)
                {
                    LoadDailyDeviationReport();
                }
                if (blnCheckDataExits == true)
                {
                    LoadReport("DailyDeviation");
                    this.Page.Header.Title = "Daily Minimum Work Hours Deviation Report";
                }
                break;

            case "GeneralMonthlyAttendance":
            case "Report_GeneralMonthly_Attendance":
                if (!IsPostBack)
                {
                    // Here shft is read only on the first request, together with the loader. Most
                    // other cases read it on every request.
                    shft = Convert.ToInt32(Request.QueryString["shft"]);
                    LoadGeneralMonthlyAttendanceReport();
                }
                if (blnCheckDataExits == true)
                {
                    LoadReport("GeneralMonthlyAttendance");
                    this.Page.Header.Title = "General Monthly Attendance Report";
                }
                break;

            case "ContractorAttendanceReport":
                if (!IsPostBack)
                {
                    shft = Convert.ToInt32(Request.QueryString["shft"]);
                    LoadGenerateContractor();
                }
                if (blnCheckDataExits == true)
                {
                    LoadReport("ContractorAttendanceReport");
                    this.Page.Header.Title = "Contractor Attendance Report";
                }
                break;

            case "CountfactorWorkingdays":
            case "Report_CountFactor_WorkingDays":
                if (!IsPostBack)
                {
                    LoadCountfactorWorkingdays();
                }
                if (blnCheckDataExits == true)
                {
                    LoadReport("CountfactorWorkingdays");
                    this.Page.Header.Title = "CountfactorWorkingdays";
                }
                break;

            case "LessHoursWorked":
            case "Report_LessHoursWorked":
                // An interactive request carries shft and takes the summary/detail choice from its
                // own key. A scheduled request derives it from ReportType instead: "0" gives "D"
                // and anything else gives lowercase "s". For example, ReportType "1" gives "s".
                if (Request.QueryString["shft"] != null)
                {
                    shft = Convert.ToInt32(Request.QueryString["shft"]);
                    SummaryOrDetail = Request.QueryString["LessHoursWorked_SummaryOrDetail"];
                }
                else
                {
                    if (ReportType == "0")
                    {
                        SummaryOrDetail = "D";
                    }
                    else
                    {
                        SummaryOrDetail = "s";
                    }
                }
                if (!IsPostBack)
                {
                    LoadLessHoursWorkedReport();
                }
                if (blnCheckDataExits == true)
                {
                    LoadReport("LessHoursWorked");
                    this.Page.Header.Title = "LessHoursWorked";
                }
                // This export does not end the response, so the page carries on rendering after
                // ExportMethod returns.
                if (Request.QueryString["isPDFExcel"] != null)
                {
                    ExportMethod(ReportName, Request.QueryString["isPDFExcel"]);
                }
                break;

            case "EarlyEntry":
            case "Report_EarltEntry":
                if (!IsPostBack)
                {
                    LoadEarlyEntryReport();
                }
                if (blnCheckDataExits == true)
                {
                    LoadReport("EarlyEntry");
                    this.Page.Header.Title = "Early Entry Report";
                }
                break;

            case "EmployeeInOut_Old":
                if (!IsPostBack)
                {
                    strReportType = Convert.ToString(Request.QueryString["ReportType"]);
                    LoadEmployeeInOutReportNew();
                }
                if (blnCheckDataExits == true)
                {
                    // The old muster variant sets C-sheet paper before binding, then uses the same
                    // loader and .rpt file as EmployeeInOut.
                    rptDoc.PrintOptions.PaperSize = CrystalDecisions.Shared.PaperSize.PaperCsheet;
                    LoadReport("EmployeeInOut");
                    this.Page.Header.Title = "Mustor Report";
                }
                break;

            case "EmployeeInOut":
            case "MustoRollReport":
                // The report type comes from the query string when present. Otherwise the
                // scheduled ReportType maps "0" to "Summary" and "1" to "Details", and any other
                // value leaves strReportType unchanged.
                if (Request.QueryString["ReportType"] != null)
                {
                    strReportType = Convert.ToString(Request.QueryString["ReportType"]);
                }
                else
                {
                    switch (ReportType)
                    {
                        case "0":
                            strReportType = "Summary";
                            break;
                        case "1":
                            strReportType = "Details";
                            break;
                        default:
                            break;
                    }
                }
                // Only the "Details" layout switches to the printer's default paper size; the
                // summary keeps whatever size rptDoc already has.
                if (strReportType == "Details")
                {
                    rptDoc.PrintOptions.PaperSize = CrystalDecisions.Shared.PaperSize.DefaultPaperSize;
                }
                if (!IsPostBack)
                {
                    if (Request.QueryString["ReportType"] != null)
                    {
                        strReportType = Convert.ToString(Request.QueryString["ReportType"]);
                    }
                    LoadEmployeeInOutReportNew();
                }
                if (blnCheckDataExits == true)
                {
                    LoadReport("EmployeeInOut");
                    this.Page.Header.Title = "Muster Report";
                }
                break;

            case "InOutReport":
                if (!IsPostBack)
                {
                    LoadInOutReport();
                }
                if (blnCheckDataExits == true)
                {
                    LoadReport("InOutReport");
                    this.Page.Header.Title = "Employee In Out Report";
                }
                break;

            case "EmployeeHistory":
                if (!IsPostBack)
                {
                    LoadEmployeeHistoryReport();
                }
                if (blnCheckDataExits == true)
                {
                    // Paper size is set on rptDoc before LoadReport binds it. The same ordering is
                    // used for the other cases that set a paper size.
                    rptDoc.PrintOptions.PaperSize = CrystalDecisions.Shared.PaperSize.PaperA4;
                    LoadReport("EmployeeHistory");
                    this.Page.Header.Title = "Employee History Report";
                }
                break;

            case "AllSwipes":
            case "Report_All_Swipes":
                if (Request.QueryString["shft"] != null)
                {
                    shft = System.Convert.ToInt32(Request.QueryString["shft"]);
                }
                if (Request.QueryString["rptType"] != null)
                {
                    // rptType selects a variant of the all-swipes report; it is read only when its
                    // key is present.
                    rptType = Convert.ToInt32(Request.QueryString["rptType"]);
                }
                if (!IsPostBack)
                {
                    LoadAllSwipesReport();
                }
                if (blnCheckDataExits == true)
                {
                    LoadReport("AllSwipes");
                    this.Page.Header.Title = "All Swipes Report";
                }
                break;

            case "MatchedAllSwipes":
                // Convert.ToInt32 on a missing key returns 0 rather than throwing, so a request
                // without shft runs with shift 0.
                shft = System.Convert.ToInt32(Request.QueryString["shft"]);
                if (!IsPostBack)
                {
                    LoadMatchedAllSwipesReport();
                }
                if (blnCheckDataExits == true)
                {
                    LoadReport("MatchedAllSwipes");
                    this.Page.Header.Title = "All Swipes Report";
                }
                break;

            case "Absentees":
            case "Report_Absent":
                // Scheduled requests skip the shift, Normal and continuous-absence values, so
                // those fields keep their existing values. Interactive requests that omit
                // ContAbsentDays or shft get 0.
                if (Request.QueryString["ScheduleId"] == null)
                {
                    shft = Convert.ToInt32(Request.QueryString["shft"]);
                    Normal = Convert.ToString(Request.QueryString["Normal"]);
                    ContAbsentDays = Convert.ToInt32(Request.QueryString["ContAbsentDays"]);
                }
                if (!IsPostBack)
                {
                    LoadAbsentReport();
                }
                if (blnCheckDataExits == true)
                {
                    LoadReport("Absentees");
                    this.Page.Header.Title = "Absent Report";
                }
                if (Request.QueryString["isPDFExcel"] != null)
                {
                    ExportMethod(ReportName, Request.QueryString["isPDFExcel"]);
                    Response.End();
                }
                break;

            case "LateEntry":
            case "Report_Late_Entry":
                if (Request.QueryString["Normal"] != null)
                {
                    Normal = Convert.ToString(Request.QueryString["Normal"]);
                }
                if (Request.QueryString["shft"] != null)
                {
                    shft = System.Convert.ToInt32(Request.QueryString["shft"]);
                }
                if (!IsPostBack)
                {
                    LoadLateEntryReport();
                }

                // Unlike most cases, the late entry report is bound on every request, whether or
                // not the loader found data. The early exit case behaves the same way.
                LoadReport("LateEntry");
                this.Page.Header.Title = "Late Entry Report";
                if (Request.QueryString["isPDFExcel"] != null)
                {
                    ExportMethod(ReportName, Request.QueryString["isPDFExcel"]);
                }
                break;

            case "Exception":
                if (Request.QueryString["shft"] != null)
                {
                    shft = System.Convert.ToInt32(Request.QueryString["shft"]);
                }
                if (!IsPostBack)
                {
                    LoadAllExceptionReport();
                }
                if (blnCheckDataExits == true)
                {
                    LoadReport("Exception");
                }
                break;

            case "EarlyExit":
            case "Report_Early_Exit":
                if (Request.QueryString["Normal"] != null)
                {
                    Normal = Convert.ToString(Request.QueryString["Normal"]);
                }
                if (Request.QueryString["shft"] != null)
                {
                    shft = System.Convert.ToInt32(Request.QueryString["shft"]);
                }
                if (!IsPostBack)
                {
                    LoadEarlyExitReport();
                }

                LoadReport("EarlyExit");

                this.Page.Header.Title = "Early Exit Report";
                if (Request.QueryString["isPDFExcel"] != null)
                {

                    ExportMethod(ReportName, Request.QueryString["isPDFExcel"]);
                }
                break;

            case "LateExit":
            case "Report_Late_Exit":
                if (Request.QueryString["shft"] != null)
                {
                    shft = System.Convert.ToInt32(Request.QueryString["shft"]);
                }
                if (!IsPostBack)
                {
                    LoadLateExitReport();
                }
                if (blnCheckDataExits == true)
                {

                    LoadReport("LateExit");
                    this.Page.Header.Title = "Late Exit Report";
                }
                break;

            case "OverTime":
            case "Report_Overtime":

                if (Request.QueryString["shft"] != null)
                {
                    shft = Convert.ToInt32(Request.QueryString["shft"]);
                }
                // With a Status key, the status filter is taken from it. Without one, as in a
                // scheduled request, ReportType is copied into SanctionType, so the stored
                // ReportType doubles as the approve/reject selector.
                if (Request.QueryString["Status"] != null)
                {
                    Status = Convert.ToString(Request.QueryString["Status"]);
                }
                else
                {
                    SanctionType = ReportType;
                }

                if (!IsPostBack)
                {
                    LoadOverTimeReport();
                }
                if (blnCheckDataExits == true)
                {
                    LoadReport("OverTime");
                    this.Page.Header.Title = "Overtime Report";
                }
                if (Request.QueryString["isPDFExcel"] != null)
                {
                    ExportMethod(ReportName, Request.QueryString["isPDFExcel"]);
                }
                break;

            case "OverTimewithAmount":
                // Both values are read unconditionally. A missing shft gives 0, and a missing
                // Status gives an empty string from Convert.ToString.
                shft = Convert.ToInt32(Request.QueryString["shft"]);
                Status = Convert.ToString(Request.QueryString["Status"]);
                if (!IsPostBack)
                {
                    LoadOverTimewithAmountReport();
                }
                if (blnCheckDataExits == true)
                {
                    LoadReport("OverTimewithAmount");
                    this.Page.Header.Title = "Overtime with Amount Report";
                }
                break;

            case "Leave_Angler":
                // These reads use .ToString() on the raw query value, so a request missing
                // LeaveType, Status or Normal throws NullReferenceException.
                LeaveType = Request.QueryString["LeaveType"].ToString();
                Status = Request.QueryString["Status"].ToString();
                // The placeholder text "-Select Status-" and "All" both clear the status filter to
                // null.
                if (Status == "-Select Status-") { Status = null; }
                else
                {
                    if (Status == "All") Status = null;
                }
                if (Status != null && Status != "")
                {
                    // A comma list is turned into a quoted fragment. For example, "A,B" becomes
                    // "A','B".
                    Status = Status.Replace(",", "','");
                }
                Normal = Request.QueryString["Normal"].ToString();

                shft = Convert.ToInt32(Request.QueryString["shft"]);
                if (!IsPostBack)
                {
                    LoadLeaveReport_Angler();
                }
                if (blnCheckDataExits == true)
                {
                    // This variant has its own loader but binds the shared Leave .rpt file.
                    LoadReport("Leave");
                    this.Page.Header.Title = "Unplanned (WI & WOI) Leave Report";
                }

                if (Request.QueryString["isPDFExcel"] != null)
                {
                    ExportMethod(ReportName, Request.QueryString["isPDFExcel"]);
                    Response.End();
                }
                break;

            case "Leave":
            case "Report_Leave":
                if (Request.QueryString["LeaveType"] != null)
                {
                    LeaveType = Convert.ToString(Request.QueryString["LeaveType"]);
                }
                if (Request.QueryString["Status"] != null)
                {
                    Status = Convert.ToString(Request.QueryString["Status"]);
                }

                if (Request.QueryString["Normal"] != null)
                {
                    Normal = Convert.ToString(Request.QueryString["Normal"]);
                }

                if (Request.QueryString["shft"] != null)
                {
                    shft = Convert.ToInt32(Request.QueryString["shft"]);
                }
                // YrSettingID is only set when the key is present; otherwise the field keeps its
                // prior value.
                if (Request.QueryString["YrSettingID"] != null)
                {
                    YrSettingID = Convert.ToInt32(Request.QueryString["YrSettingID"]);
                }
                if (!IsPostBack)
                {
                    LoadLeaveReport();
                }
                if (blnCheckDataExits == true)
                {
                    LoadReport("Leave");
                    this.Page.Header.Title = "Leave Report";
                }
                if (Request.QueryString["isPDFExcel"] != null)
                {
                    ExportMethod(ReportName, Request.QueryString["isPDFExcel"]);
                }
                break;
            case "DetailedAttendance":
            case "Report_Detailed_Attendance":
                if (Request.QueryString["Normal"] != null)
                {
                    Normal = Convert.ToString(Request.QueryString["Normal"]);
                }
                else
                {
                    // Normal defaults to "True" when the key is absent, which includes scheduled
                    // requests.
                    Normal = "True";
                }
                if (!IsPostBack)
                {
                    LoadDetailedAttendanceReport();
                }
                if (blnCheckDataExits == true)
                {
                    LoadReport("DetailedAttendance");
                    this.Page.Header.Title = "Detailed Attendance Report";
                }
                break;

            case "DetailedAttendanceSummary":
                if (!IsPostBack)
                {
                    LoadDetailedAttendanceSummaryReport();
                }
                if (blnCheckDataExits == true)
                {
                    LoadReport("DetailedAttendanceSummary");
                }
                // The title is set even when no data was found, unlike most other cases.
                this.Page.Header.Title = "Detailed Attendance Summary Report";
                break;

            case "Report_Monthly_Attendance":
                if (Request.QueryString["MinWorkHours"] != null)
                {
                    MinWorkHours = Convert.ToString(Request.QueryString["MinWorkHours"]);
                }
                if (Request.QueryString["shft"] != null)
                {
                    shft = System.Convert.ToInt32(Request.QueryString["shft"]);
                }
                // A3 paper is applied before branching. ReportType "1" then binds the detail
                // layout, and any other value binds the summary layout with the dashboard flags.
                rptDoc.PrintOptions.PaperSize = CrystalDecisions.Shared.PaperSize.PaperA3;
                if (ReportType == "1")
                {
                    if (!IsPostBack)
                    {
                        LoadMonthlyAttendanceReportDetail();
                    }
                    if (blnCheckDataExits == true)
                    {
                        LoadReport("MonthlyAttendanceDetail");
                        this.Page.Header.Title = "Monthly Attendance Detail Report";
                    }
                }
                else
                {
                    if (Request.QueryString["Dashboard"] != null)
                    {
                        Dashboard = Convert.ToString(Request.QueryString["Dashboard"]);
                    }
                    if (Request.QueryString["isPresentReport"] != null)
                    {
                        isPresent = Convert.ToString(Request.QueryString["isPresentReport"]);
                    }
                    if (!IsPostBack)
                    {
                        LoadMonthlyAttendanceReport(ReportName);
                    }
                    if (blnCheckDataExits == true)
                    {
                        LoadReport("MonthlyAttendance");
                        this.Page.Header.Title = "Monthly Attendance Report";
                    }
                    if (Request.QueryString["isPDFExcel"] != null)
                    {
                        // The export name depends on the dashboard flags. For example, Dashboard
                        // "MonthlyAtt" with isPresentReport "0" exports as "Attendance Summary",
                        // and with "1" as "Present". Any other combination keeps ReportName.
                        if (Dashboard == "MonthlyAtt" && isPresent == "0")
                        {
                            ReportName = "Attendance Summary";
                        }
                        else if (Dashboard == "MonthlyAtt" && isPresent == "1")
                        {
                            ReportName = "Present";
                        }
                        ExportMethod(ReportName, Request.QueryString["isPDFExcel"]);
                    }
                }
                break;

            case "MonthlyAttendance":
            case "MonthlyAttendanceBreakHours":
            case "LabourMonthlyAttendance":
            case "ElletixMonthlyAttendance":
                // MinWorkHours is read only for interactive requests. The four names share one
                // loader, which receives ReportName so it can tell them apart, and one
                // MonthlyAttendance .rpt file.
                if (Request.QueryString["ScheduleId"] == null)
                {
                    MinWorkHours = Convert.ToString(Request.QueryString["MinWorkHours"]);
                }
                rptDoc.PrintOptions.PaperSize = CrystalDecisions.Shared.PaperSize.PaperA3;
                if (Request.QueryString["shft"] != null)
                {
                    shft = System.Convert.ToInt32(Request.QueryString["shft"]);
                }
                if (Request.QueryString["Dashboard"] != null)
                {
                    Dashboard = Convert.ToString(Request.QueryString["Dashboard"]);
                }
                if (Request.QueryString["isPresentReport"] != null)
                {
                    isPresent = Convert.ToString(Request.QueryString["isPresentReport"]);
                }
                if (!IsPostBack)
                {
                    LoadMonthlyAttendanceReport(ReportName);
                }
                if (blnCheckDataExits == true)
                {
                    LoadReport("MonthlyAttendance");
                    this.Page.Header.Title = "Monthly Attendance Report";
                }
                if (Request.QueryString["isPDFExcel"] != null)
                {

                    if (Dashboard == "MonthlyAtt" && isPresent == "0")
                    {
                        ReportName = "Attendance Summary";
                    }
                    else if (Dashboard == "MonthlyAtt" && isPresent == "1")
                    {
                        ReportName = "Present";
                    }
                    ExportMethod(ReportName, Request.QueryString["isPDFExcel"]);
                }
                break;

            case "CanteenReport":
                rptDoc.PrintOptions.PaperSize = CrystalDecisions.Shared.PaperSize.PaperA3;
                if (Request.QueryString["shft"] != null)
                {
                    shft = System.Convert.ToInt32(Request.QueryString["shft"]);
                }
                if (Request.QueryString["CanteenReportType"] != null)
                {
                    CanteenReportType = Convert.ToString(Request.QueryString["CanteenReportType"]);
                }
                // Only "Detailed" and "Summary" load anything. Any other CanteenReportType,
                // including a missing one, leaves the viewer without a report.
                if (CanteenReportType == "Detailed")
                {
                    if (!IsPostBack)
                    {
                        LoadCanteenReport(ReportName);
                    }
                    if (blnCheckDataExits == true)
                    {
                        LoadReport("CanteenReport");
                        this.Page.Header.Title = "Occasion wise Employee Detail Report";
                    }
                }
                else if (CanteenReportType == "Summary")
                {//Occasion wise Summary (Employee count) Report
                    if (!IsPostBack)
                    {
                        LoadCanteenReportSummary(ReportName);
                    }
                    if (blnCheckDataExits == true)
                    {
                        LoadReport("CanteenReport");
                        this.Page.Header.Title = "Occasion wise Summary (Employee count) Report";
                    }
                }
                break;
            case "DailyAttendanceReport":
                rptDoc.PrintOptions.PaperSize = CrystalDecisions.Shared.PaperSize.PaperA3;
                if (Request.QueryString["shft"] != null)
                {
                    shft = System.Convert.ToInt32(Request.QueryString["shft"]);
                }
                if (Request.QueryString["Dashboard"] != null)
                {
                    Dashboard = Convert.ToString(Request.QueryString["Dashboard"]);
                }
                if (!IsPostBack)
                {
                    // ReportName is passed through to the loader, as in the monthly and canteen
                    // cases; Dashboard is set on the field beforehand for the loader's use.
                    LoadDailyAttendanceReport(ReportName);
                }
                if (blnCheckDataExits == true)
                {
                    LoadReport("DailyAttendance");
                    this.Page.Header.Title = "Daily Attendance Report";
                }
                break;
            case "MonthlyAttendanceDetail":
                MinWorkHours = Convert.ToString(Request.QueryString["MinWorkHours"]);
                shft = Convert.ToInt32(Request.QueryString["shft"]);
                if (!IsPostBack)
                {
                    LoadMonthlyAttendanceReportDetail();
                }
                if (blnCheckDataExits == true)
                {
                    LoadReport("MonthlyAttendanceDetail");
                    this.Page.Header.Title = "Monthly Attendance Detail Report";
                }
                break;

            case "TotalDays":
                // A missing NoOfDays converts to 0 through Convert.ToInt32's null handling.
                NoOfDays = Convert.ToInt32(Request.QueryString["NoOfDays"]);
                if (!IsPostBack)
                {
                    LoadTotalDaysReport();
                }
                if (blnCheckDataExits == true)
                {
                    LoadReport("TotalDays");
                    this.Page.Header.Title = "Total Days Report";
                }
                break;

            case "Punctuality":
            case "Report_Punctuality":
                if (Request.QueryString["Normal"] != null)
                {
                    Normal = Convert.ToString(Request.QueryString["Normal"]);
                }
                else
                {
                    Normal = "True";
                }
                if (Request.QueryString["shft"] != null)
                {
                    shft = System.Convert.ToInt32(Request.QueryString["shft"]);
                }
                if (!IsPostBack)
                {
                    LoadPunctualityReport();
                }
                if (blnCheckDataExits == true)
                {
                    LoadReport("Punctuality");
                    this.Page.Header.Title = "Punctuality Report";
                }
                if (Request.QueryString["isPDFExcel"] != null)
                {
                    ExportMethod(ReportName, Request.QueryString["isPDFExcel"]);
                }
                break;

            case "Discrepancy":
            case "Report_Discrepancy":
                shft = System.Convert.ToInt32(Request.QueryString["shft"]);
                if (!IsPostBack)
                {
                    LoadDiscrepancyReport();
                }
                if (blnCheckDataExits == true)
                {
                    LoadReport("Discrepancy");
                    this.Page.Header.Title = "Discrepancy Report";
                }
                if (Request.QueryString["isPDFExcel"] != null)
                {
                    ExportMethod(ReportName, Request.QueryString["isPDFExcel"]);
                }
                break;

            case "Shift":
                shft = System.Convert.ToInt32(Request.QueryString["shft"]);
                if (!IsPostBack)
                {
                    LoadShiftReport();
                }
                if (blnCheckDataExits == true)
                {
                    LoadReport("Shift");
                    this.Page.Header.Title = "Shift Report";
                }
                break;

            case "Shiftwise":
                shft = System.Convert.ToInt32(Request.QueryString["shft"]);
                // The date and level are read straight from the query string and passed as
                // arguments, not taken from the dtFrom and Level fields. Convert.ToDateTime parses
                // with the server culture and returns DateTime.MinValue for a missing key, which
                // gives "0001-01-01".
                DateTime firstTime = Convert.ToDateTime(Request.QueryString["dtFrom"]);
                string strShiftDate = firstTime.ToString("yyyy-MM-dd");
                // This reads the raw Level query value, not the node list getNodes stored in the
                // Level field. A missing key gives 0.
                int strLevelID = Convert.ToInt32(Request.QueryString["Level"]);
                if (!IsPostBack)
                {
                    LoadShiftwiseReport(shft, strShiftDate, strLevelID);
                }
                if (blnCheckDataExits == true)
                {
                    LoadReport("ShiftWise");
                    this.Page.Header.Title = "Shiftwise Attendance Report";
                }
                break;

            case "EmployeeShiftAllocation":
            case "Report_Employee_Shift_Allocation":
                // Under the scheduled alias, ReportType "1" switches to the shift-not-allocated
                // report. The short name always produces the allocation report.
                if (ReportName == "Report_Employee_Shift_Allocation")
                {
                    if (ReportType == "1")
                    {
                        if (!IsPostBack)
                        {
                            LoadShiftNotAllocatedReport();
                        }
                        if (blnCheckDataExits == true)
                        {
                            LoadReport("ShiftNotAllocated");
                            this.Page.Header.Title = "Shift Not Allocated Report";
                        }
                    }
                    else
                    {
                        if (!IsPostBack)
                        {
                            LoadEmployeeShiftAllocationReport();
                        }
                        if (blnCheckDataExits == true)
                        {
                            LoadReport("EmployeeShiftAllocation");
                            this.Page.Header.Title = "Shift Allocation Report";
                        }
                    }
                }
                else
                {
                    if (!IsPostBack)
                    {
                        LoadEmployeeShiftAllocationReport();
                    }
                    if (blnCheckDataExits == true)
                    {
                        LoadReport("EmployeeShiftAllocation");
                        this.Page.Header.Title = "Shift Allocation Report";
                    }
                }
                break;

            case "EmployeeDetails":
                // EmpStatus and the fields in the next few cases are read with Convert.ToString,
                // so missing keys become empty strings rather than null.
                EmpStatus = Convert.ToString(Request.QueryString["EmpStatus"]);
                if (!IsPostBack)
                {
                    LoadEmployeeDetailsReport();
                }
                if (blnCheckDataExits == true)
                {
                    LoadReport("EmployeeDetails");
                    this.Page.Header.Title = "Employee Details Report";
                }
                break;

            case "DocumentExpiry":
                if (!IsPostBack)
                {
                    LoadDocumentExpiryReport();
                }
                if (blnCheckDataExits == true)
                {
                    LoadReport("DocumentExpiry");
                    this.Page.Header.Title = "Document Expiry Report";
                }
                break;

            case "AuditTrail":
                TableDescription = Convert.ToString(Request.QueryString["TableDescription"]);
                Operation = Convert.ToString(Request.QueryString["Operation"]);
                if (!IsPostBack)
                {
                    LoadAuditTrailReport();
                }
                if (blnCheckDataExits == true)
                {
                    LoadReport("AuditTrail");
                    this.Page.Header.Title = "Audit Trail Report";
                }
                break;

            case "MonthClosure":
                MonthClosureId = Convert.ToString(Request.QueryString["MonthClosureId"]);
                if (!IsPostBack)
                {
                    LoadMonthClosureReport();
                }
                if (blnCheckDataExits == true)
                {
                    LoadReport("MonthClosure");
                    this.Page.Header.Title = "Month Closure Report";
                }
                break;

            case "YearClosure":
                YearSettingsId = Convert.ToString(Request.QueryString["YearSettingsId"]);
                if (!IsPostBack)
                {
                    LoadYearClosureReport();
                }
                if (blnCheckDataExits == true)
                {
                    LoadReport("YearClosure");
                    this.Page.Header.Title = "Year Closure Report";
                }
                break;

            case "Permission":
            case "Report_Permission":
                if (Request.QueryString["Status"] != null)
                {
                    Status = Convert.ToString(Request.QueryString["Status"]);
                }
                if (!IsPostBack)
                {
                    LoadPermissionReport();
                }
                if (blnCheckDataExits == true)
                {
                    LoadReport("Permission");
                    this.Page.Header.Title = "Permission Report";
                }
                if (Request.QueryString["isPDFExcel"] != null)
                {
                    ExportMethod(ReportName, Request.QueryString["isPDFExcel"]);
                }
                break;

            case "ManualTimeEntry":
            case "Report_ManualTimeEntry":
                if (Request.QueryString["Status"] != null)
                {
                    Status = Convert.ToString(Request.QueryString["Status"]);
                }
                if (!IsPostBack)
                {
                    LoadManualTimeEntryReport();
                }
                if (blnCheckDataExits == true)
                {
                    LoadReport("ManualTimeEntry");
                    this.Page.Header.Title = "Manual Time Entry Report";
                }
                break;

            case "OnDutyEntry":
            case "Report_OnDutyEntry":
                if (Request.QueryString["Status"] != null)
                {
                    Status = Convert.ToString(Request.QueryString["Status"]);
                }
                if (!IsPostBack)
                {
                    LoadOnDutyEntryReport();
                }
                if (blnCheckDataExits == true)
                {
                    LoadReport("OnDutyEntry");
                    this.Page.Header.Title = "OnDuty Entry Report";
                }
                if (Request.QueryString["isPDFExcel"] != null)
                {
                    ExportMethod(ReportName, Request.QueryString["isPDFExcel"]);
                }
                break;

            case "ShiftNotAllocated":
                if (!IsPostBack)
                {
                    LoadShiftNotAllocatedReport();
                }
                if (blnCheckDataExits == true)
                {
                    LoadReport("ShiftNotAllocated");
                    this.Page.Header.Title = "Shift Not Allocated Report";
                }
                if (Request.QueryString["isPDFExcel"] != null)
                {
                    ExportMethod(ReportName, Request.QueryString["isPDFExcel"]);
                }
                break;

            case "LeavePolicyNotAllocated":
                if (!IsPostBack)
                {
                    LoadLeavePolicyNotAllocatedReport();
                }
                if (blnCheckDataExits == true)
                {
                    LoadReport("LeavePolicyNotAllocated");
                    this.Page.Header.Title = "Leave Policy Not Allocated Report";
                }
                break;

            case "TimeSheet":
                if (!IsPostBack)
                {
                    LoadTimeSheetReport();
                }
                if (blnCheckDataExits == true)
                {
                    LoadReport("TimeSheet");
                    this.Page.Header.Title = "Time Sheet Report";
                }
                break;

            case "SummaryReport":
            case "Report_SummaryReport":
                // The key is spelled "Shft" here, but ASP.NET query-string lookups ignore case, so
                // it reads the same value as "shft" elsewhere.
                if (Request.QueryString["Shft"] != null)
                {
                    shft = System.Convert.ToInt32(Request.QueryString["Shft"]);
                }
                if (!IsPostBack)
                {
                    LoadSummaryReport();
                }
                if (blnCheckDataExits == true)
                {
                    LoadReport("SummaryReport");
                    this.Page.Header.Title = "Summary Report";
                }
                break;

            case "RawData":
            // RawDataDetailed arrives through the rename in the schedule block and shares the
            // RawData() loader and .rpt file with RawData.
            case "RawDataDetailed":
                if (!IsPostBack)
                {
                    RawData();
                }
                if (blnCheckDataExits == true)
                {
                    LoadReport("RawData");
                    this.Page.Header.Title = "Raw Data Report";
                }
                if (Request.QueryString["isPDFExcel"] != null)
                {
                    ExportMethod(ReportName, Request.QueryString["isPDFExcel"]);
                }
                break;

            case "RawData_Latest":
            // Report_RawData reaches this case only when its ReportType is not "0", because "0"
            // was renamed to RawDataDetailed earlier.
            case "Report_RawData":

                if (!IsPostBack)
                {
                    RawData_Latest();
                }
                if (blnCheckDataExits == true)
                {
                    LoadReport("RawData_Latest");
                    this.Page.Header.Title = "Raw Data Report";
                }
                if (Request.QueryString["isPDFExcel"] != null)
                {
                    ExportMethod(ReportName, Request.QueryString["isPDFExcel"]);
                }
                break;

            case "WeeklyWorkHours":
            case "Report_WeeklyWorkHours":
                shft = Convert.ToInt32(Request.QueryString["shft"]);
                if (!IsPostBack)
                {
                    LoadWeeklyWorkHours();
                }
                if (blnCheckDataExits == true)
                {
                    LoadReport("WeeklyWorkHours");
                    this.Page.Header.Title = "Cumulative Weekly Work Hours";
                }
                break;

            case "LeaveAnalysis":
                // Query-string decoding turns '+' into a space, so the spaces are put back as plus
                // signs. For example, "ab c" becomes "ab+c". A missing key throws
                // NullReferenceException.
                strLeavePlanned = Request.QueryString["strLeavePlanned"].Replace(" ", "+").ToString();
                strLeaveWI = Request.QueryString["strLeaveWI"].Replace(" ", "+").ToString();
                strLeaveWOI = Request.QueryString["strLeaveWOI"].Replace(" ", "+").ToString();
                if (!IsPostBack)
                {
                    LoadLeaveAnalysisReport();
                }
                if (blnCheckDataExits == true)
                {
                    LoadReport("LeaveAnalysis");
                    this.Page.Header.Title = "Leave Analysis Report";
                }
                if (Request.QueryString["isPDFExcel"] != null)
                {
                    ExportMethod(ReportName, Request.QueryString["isPDFExcel"]);
                    Response.End();
                }
                break;
            case "WeeklyWorkHours_Angler":
                shft = Convert.ToInt32(Request.QueryString["shft"]);
                if (!IsPostBack)
                {
                    LoadWeeklyWorkHours_Angler();
                }
                if (blnCheckDataExits == true)
                {
                    LoadReport("WeeklyWorkHours_Angler");
                    this.Page.Header.Title = "Cumulative Weekly Work Hours";
                }
                break;
            case "Payslip":
                if (!IsPostBack)
                {
                    // shft is read only on the first request, just before LoadPayslip. On a
                    // postback the loader is skipped, and the report is bound only if
                    // blnCheckDataExits is already true.
                    shft = Convert.ToInt32(Request.QueryString["shft"]);
                    LoadPayslip();
                }
                if (blnCheckDataExits == true)
                {
                    LoadReport("Payslip");
                    this.Page.Header.Title = "Payslip";
                }
                break;

                
        }
    }

    #endregion Event Handlers

}
