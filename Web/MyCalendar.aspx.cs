/*
 * Renders a calendar page for the signed-in employee and, where allowed, their team. Page_Load
 * requires an active language in session, then builds a ResourceManager from it and fills
 * localized labels through LoadStrings. It then fetches the personal and team calendar output
 * through objDash and hands each to client-side functions in startup scripts. It also decides
 * whether the team and individual tabs are visible from a sanction lookup and the user group.
 * Session keys carry formats, identity and calendar data between requests, and rm and ci must be
 * set before any label text is looked up.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
#region Namespaces
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Resources;
using System.Reflection;
using System.Web.Util;
#endregion
public partial class MyCalendar : Base.BasePage
{
    /// <summary>
    /// Built on each request from the session's language name, which serves as the resource base
    /// name; LoadStrings and the in/out time labels at the end of Page_Load read through it, so it
    /// must be assigned before either runs.
    /// </summary>
    System.Resources.ResourceManager rm;

    int gintInsertCount = 0;
    string strInDate = "", strInTime = "", strOutDate = "", strOutTime = "", strEntryDate = "", strEmployeeEmailId = "", OndutyType = "";
    string strApplicationDate,strTypeOfLeave,strFromDate,strToDate,strSessionFrom,strSessionTo,strReason,strEmailIdReportingTo;
		string strEmailIdSanctioningAuthority,strEmployeeName,strEmployeeCodeId;
	string strEmpFirstName,strEmpLastName,gstrDateFormat;
	string strFromDateTime, strToDateTime,strlevelName,strDateofJoining;
	int daysCount =0;
    int gintUserId = 0;
    int intEmployeeId,intLeaveTypeId,approvalSettingsPageExists, gintCount,intStartYear,intEndYear,intInsertFlag,intHalfDayCount,IntOndutyID = 0,manualEntryExists = 0;
    double dblNumberOfDaysAppliedCurrently,dblRemainingLeaveDays_Year;
    bool chkHolidayOnduty = false;
    /// <summary>
    /// Culture passed to every GetString call; it comes from the current thread's culture, not from
    /// the session language, so the language picks the resource set while the thread culture picks
    /// the localized variant within it.
    /// </summary>
    System.Globalization.CultureInfo ci;
    int intSuccessiveyear,intLeaveApplicationId;
    int iLeaveApplication_Id,iEmployeeID;
    /// <summary>
    /// These protected fields reference server controls on the page; ASP.NET assigns each by
    /// matching its name to a control ID, so renaming a field needs the same change to the
    /// control's ID in the markup or the field stays null.
    /// </summary>
    protected HiddenField hdfStartTime;
    protected HiddenField hdfStartEnd;
    string testing;
    private int YearSettingID = 0, LevelID = 0;
    string gstrTimeFormat;
    string strStatusType;
	int payrollConfig;
    protected HiddenField hdnAllowMax;
    protected Label lbl_Header;
    protected SiteMapPath site;	
    protected Label lblLoading;
    protected Panel pnlLoading;
    protected Panel pnlProgress;
    protected HiddenField hdnProgress;
    protected AjaxControlToolkit.ModalPopupExtender popupProgress;
    protected UpdatePanel upLeave;
    protected Label lbl_Error;
    protected Label Label2;
    protected Label Label3;
    protected TextBox TextBox3;
    protected Label Label4;
    protected HiddenField HiddenField2;
    protected Button Button1;
    protected Label lblDataView;
    protected Label lbl_Email;
    protected TextBox txtEmail;
    protected Label lblHit;
    protected HiddenField hdnImage;
    protected Button btnSendMail;
    protected Label lblLeavePermission;
    protected Label lbl_Leave;
    protected Label lbl_Permission;
    protected Label lbl_OnDuty;
    protected Label lbl_Mandatory;
    protected Label lblMandat;
    protected Button btn_Leave_main;
    protected Button btn_Permission_blur;
    protected Button btn_OnDuty_blur;
    protected RadioButton rbtnCurrentYear;
    protected RadioButton rbtnSuccessiveYear;
    protected HiddenField hdnDateFormat;
    protected HiddenField hdnSelectedEmployee;
    protected HtmlInputHidden txtToDate;
    protected HtmlInputHidden txtFromDate;
    protected HiddenField Hidden1;
    protected Label lblLeaveApplicationDate;
    protected TextBox txtLeaveDate;
    protected Label lblLeaveRestrictedHoliday;
    protected DropDownList ddl_Type;
    protected Label lblLeaveType;
    protected DropDownList ddl_LeaveType;
    protected TextBox txt_LeaveType;
    protected Label lblSession;
    protected DropDownList ddl_SessionFrom;
    protected DropDownList ddl_SessionTo;
    protected Label lblReason;
    protected TextBox txtReason;
    protected Label lblFileUpload;
    protected FileUpload FileUploadControl;
    protected Label lblFileUploadNotification;
    protected HiddenField hdLeaveSelectedText;
    protected Label lblDocProofName;
    protected Label lblDocProofNameVal;
    protected Label lblNumberofdaysapplied;
    protected TextBox txt_Numberofdays;
    protected System.Web.UI.WebControls.Image Image1;
    protected HtmlGenericControl divLeaveProcess;
    protected Label lblRemainingNumberofLeave;
    protected TextBox txtRemainingNoOfLeave;
    protected HiddenField hdnisWFH;
    protected CheckBox chkBorrowLeave;
    protected HtmlGenericControl divBorrowLeave;
    protected HtmlInputHidden hdnEmployeeId;
    protected HtmlInputHidden hdnTxtLeaveTypeId;
    protected HtmlInputHidden hdnNumberofDaysApplied;
    protected HtmlInputHidden hdnApplicationYear;
    protected HtmlInputHidden hdnSuccessiveYear;
    protected HtmlInputHidden hdnFinalValue;
    protected HtmlInputHidden hdnSuccessiveDate;
    protected HtmlInputHidden hdnleaveRemaining;
    protected HiddenField Intervening;
    protected HiddenField hdnAvailedLeave;
    protected HiddenField hdnAvailedLOPLeave;
    protected HiddenField hdnFURequired;
    protected HiddenField PolicyExistsEmployees;
    protected HiddenField hdnDocName;
    protected HiddenField hdnLeaveApplicationID;
    protected Label Label1;
    protected LinkButton btnLeaveAdd;
    protected HiddenField HiddenField1;
    protected LinkButton btnCancel;
    protected Label Label5;
    protected LinkButton btnDelete;
    protected HtmlGenericControl PH_Leave;
    protected Button btn_Leave_blur1;
    protected Button btn_Permission_main;
    protected Button btn_OnDuty_blur1;
    protected Label lbl_FromTime;
    protected HiddenField hdn_Permissiondt;
    protected HiddenField HiddenField4;
    protected HiddenField HiddenField5;
    protected HiddenField hdnNoOfHours;
    protected TextBox txt_StartTime;
    protected Label lbl_EndTime;
    protected TextBox txt_EndTime;
    protected Label lbl_RemainingNumberofHours;
    protected Label lblRemainNoOfHours;
    protected Label lbl_NumberofHoursapplied;
    protected TextBox txt_NumberOfHours;
    protected LinkButton btn_CalculateHrs;
    protected Label lbl_Reason;
    protected TextBox TextBox1;
    protected LinkButton btn_Permission;
    protected HiddenField hdf_orgLevel;
    protected HiddenField hdf_Levelalert;
    protected ValidationSummary ValidationSummary3;
    protected HtmlGenericControl PH_Permission;
    protected HiddenField Hidden2;
    protected HiddenField hiddenTime;
    protected Button btn_Leave_blur;
    protected Button btn_Permission_blur1;
    protected Button btn_OnDuty_main;
    protected Label lbl_ManualTimeEntryDate;
    protected TextBox TxtOnDuty;
    protected Label lbl_InTime;
    protected TextBox txt_ShiftIn;
    protected Button btn_InTimeClear;
    protected RadioButton rbtOnDutys;
    protected RadioButton rbSingleDayYes;
    protected HtmlGenericControl tr_InTime;
    protected Label lbl_InPunchType;
    protected DropDownList ddlInPunchTypes;
    protected HtmlInputHidden hdn_InPunchType;
    protected Label lbl_OutPunchType;
    protected DropDownList ddlOutPunchTypes;
    protected HtmlInputHidden hdn_OutPunchType;
    protected Label lbl_InTerminal;
    protected DropDownList ddlInTerminals;
    protected HtmlInputHidden hdn_InTerminal;
    protected Label lbl_OutTerminal;
    protected DropDownList ddlOutTerminals;
    protected HtmlInputHidden hdn_OutTerminal;
    protected Label lbl_TypeOfManualEntry;
    protected RadioButton rbtSingle;
    protected RadioButton rbtGroup;
    protected Label lbl_OutTimes;
    protected TextBox txt_ShiftOut;
    protected Button btn_OutTimeClear;
    protected HtmlGenericControl tr_OutTime;
    protected Label lbl_Reasons;
    protected TextBox txt_Reason;
    protected LinkButton Btn_OnDuty;
    protected HiddenField HiddenField11;
    protected HiddenField HiddenField12;
    protected ValidationSummary ValidationSummary1;
    protected LinkButton Btn_OnDutyDelete;
    protected HtmlGenericControl PH_OnDuty;
    protected Label lblUser;
    protected DropDownList ddlUser;
    protected HtmlGenericControl divUserList;
    protected Label lblTeam;
    protected Label lbl_TotEmployee;
    protected HtmlGenericControl liTeamcalendar;
    protected Label lblIndividual;
    protected HtmlGenericControl liUserMycalendar;
    protected Label lblUserIndividual;
    protected HtmlGenericControl liUserMyCalenderIndividual;
    protected Label lblPresent;
    protected Label lblAbsent;
    protected Label lblLeave;
    protected Label lblHoliday;
    protected Label lblWeeklyOff;
    protected Label lblcombination;
    protected Label lblEHlegend;
    protected Label lblHw;
    protected Label lblEHrs;
    protected LinkButton btnMail;
    protected Label lblUserName1;
    protected Label lbl_ShiftDate;
    protected Label txt_ShiftDate;
    protected Label lbl_ShiftDetails;
    protected Label txt_ShiftDetails;
    protected Label lbl_ShiftDefineHrs;
    protected Label lbl_ShiftDefineHours;
    protected Label lbl_FirstIntime;
    protected Label txt_FirstIntime;
    protected Label lbl_LastOuttime;
    protected Label txt_LastOuttime;
    protected Label lbl_WorkHours;
    protected Label txt_WorkHours;
    protected Label lbl_LateHours;
    protected Label txt_LateHours;
    protected Label lbl_EarlyExitHours;
    protected Label txt_EarlyExitHours;
    protected Label lbl_Lunchhours;
    protected Label txt_Lunchhours;
    protected Label lbl_BrackHrs;
    protected Label txt_BrackHrs;
    protected Label lbl_Attendancedetails;
    protected Label txt_Attendancedetails;
    protected Label lblUserName2;
    protected Label lbl_Month;
    protected Label txt_MonthName;
    protected Label lbl_Present;
    protected Label txt_Present;
    protected Label lbl_AbsentDays;
    protected Label txt_AbsentDays;
    protected Label lblLeaveDays;
    protected Label txt_LeaveDays;
    protected Label lbl_Holidays;
    protected Label txt_Holidays;
    protected Label lbl_WeeklyOffDays;
    protected Label txt_WeeklyOffDays;
    protected Label lbl_MonthDaysCount;
    protected Label lblTotaldays;
    protected Label lbl_PresentEmployee;
    protected Label txt_PresentEmployee;
    protected Label lbl_AbsentEmployee;
    protected Label txt_AbsentEmployee;
    protected Label lbl_LeaveEmployee;
    protected Label txt_LeaveEmployee;
    protected Label lbl_Punctuality;
    protected Label txt_Punctuality;
    protected Label lbl_LateEntry;
    protected Label txt_LateEntry;
    protected Label lbl_TotalPresent;
    protected Label txt_TotalPresent;
    protected Label lbl_TotalAbsent;
    protected Label txt_TotalAbsent;
    protected Label lbl_TotalLeave;
    protected Label txt_TotalLeave;
    protected HiddenField lbldate;
    protected RadioButton rbtLeaveApplication;
    protected RadioButton rbtPermissionApplication;
    protected RadioButton rbtOnduty;
    protected Button btnApply;
    protected Label lblImportNote;
    protected Label lblnotes1;
    protected RadioButtonList rdbtnlist1;
    protected HtmlGenericControl tab1;
    protected Label lblteamPresent;
    protected Label lblteamAbsent;
    protected Label lblteamLeave;
    protected HtmlGenericControl tab2;
    protected Label lblPresents;
    protected Label lblAbsents;
    protected Label lblLeaves;
    protected Label lblHolidays;
    protected Label lblWeeklyOffs;
    protected Label lblcombinations;
    protected Label lblEHlegends;
    protected Label lblHws;
    protected Label lblEHrss;
    protected Label lblUserNames3;
    protected Label lbl_ShiftDates;
    protected Label txt_ShiftDates;
    protected Label lbl_ShiftDetailss;
    protected Label txt_ShiftDetailss;
    protected Label lbl_ShiftDefineHrss;
    protected Label lbl_ShiftDefineHourss;
    protected Label lbl_FirstIntimes;
    protected Label txt_FirstIntimes;
    protected Label lbl_LastOuttimes;
    protected Label txt_LastOuttimes;
    protected Label lbl_WorkHourss;
    protected Label txt_WorkHourss;
    protected Label lbl_LateHourss;
    protected Label txt_LateHourss;
    protected Label lbl_EarlyExitHourss;
    protected Label txt_EarlyExitHourss;
    protected Label lbl_Lunchhourss;
    protected Label txt_Lunchhourss;
    protected Label lbl_BrackHrss;
    protected Label txt_BrackHrss;
    protected Label lbl_Attendancedetailss;
    protected Label txt_Attendancedetailss;
    protected Label lblUserNames4;
    protected Label lbl_Months;
    protected Label txt_MonthNames;
    protected Label lbl_Presents;
    protected Label txt_Presents;
    protected Label lbl_AbsentDayss;
    protected Label txt_AbsentDayss;
    protected Label lblLeaveDayss;
    protected Label txt_LeaveDayss;
    protected Label lbl_Holidayss;
    protected Label txt_Holidayss;
    protected Label lbl_WeeklyOffDayss;
    protected Label txt_WeeklyOffDayss;
    protected Label lbl_MonthDaysCounts;
    protected Label lblTotaldayss;
    protected Label lbl_PresentEmployees;
    protected Label txt_PresentEmployees;
    protected Label lbl_AbsentEmployees;
    protected Label txt_AbsentEmployees;
    protected Label lbl_LeaveEmployees;
    protected Label txt_LeaveEmployees;
    protected Label lbl_Punctualitys;
    protected Label txt_Punctualitys;
    protected Label lbl_LateEntrys;
    protected Label txt_LateEntrys;
    protected Label lbl_TotalPresents;
    protected Label txt_TotalPresents;
    protected Label lbl_TotalAbsents;
    protected Label txt_TotalAbsents;
    protected Label lbl_TotalLeaves;
    protected Label txt_TotalLeaves;
    protected Label Label69;
    protected Label Label70;
    protected HtmlGenericControl tab3;

    /// <summary>
    /// Runs on every request, postback or not: language check, rights, label loading, both calendar
    /// fetches and their scripts happen each time, while the menu, today's data load, employee load
    /// and individual-view scripts happen only on first load.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        string TimeFormatSet = string.Empty;
        // The base page's load runs before any session value here is read.
        base.Page_Load(sender, e);
        if (Session["Session_ActiveLanguage"] == null)
        {
            // Redirect with only a URL ends the response, so none of the code below runs when
            // there is no active language; without it the ResourceManager would have no base name.
            Response.Redirect("Index.aspx");
        }
        if (!Page.IsPostBack)
        {
            objCommon.menu("Dashboard", "246");
        }

        UserRights();

        // Date and time format strings are copied from session into hidden fields for client
        // script; Convert.ToString turns a missing key into an empty string rather than throwing.
        Hidden1.Value = Convert.ToString(Session["IDateFormat"]);
        Hidden2.Value = Convert.ToString(Session["ITimeFormat"]);
        var strLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);

        // Resources are loaded from the App_GlobalResources assembly using the language string as
        // base name, e.g. a session value of "English" would look up resources under that base
        // name there.
        rm = new System.Resources.ResourceManager(strLanguage, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        // LoadStrings uses rm and ci directly, so both assignments above must stay ahead of this
        // call.
        LoadStrings(ci);
        if (Session["Session_ActiveLanguage"] != null)
        {
            strLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
            rm = new System.Resources.ResourceManager(strLanguage, System.Reflection.Assembly.Load("App_GlobalResources"));
            ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        }

        // Personal calendar data for the current group and employee id.
        dstMyCalendar = objDash.GetMyCalendarData(System.Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["EmpAutoID"]));

        // Only the first row's MyCalendarOutput column of the first table is used; an empty table
        // makes Rows[0] throw, so the data call must always return at least one row.
        string calendarData = Convert.ToString(dstMyCalendar.Tables[0].Rows[0]["MyCalendarOutput"]);

        string strScipt = "";
        strScipt = strScipt + "<script language='javascript'>";
        // JavaScriptStringEncode escapes quotes, backslashes and control characters so the data
        // can sit safely inside the single-quoted JavaScript literal passed to MyCalendarData.
        strScipt = strScipt + "MyCalendarData('" + HttpUtility.JavaScriptStringEncode(calendarData) + "');";
        strScipt = strScipt + "</script>";
        // Startup scripts are identified by key; a later registration with a key already used on
        // this page is dropped and only the first script is emitted, so each script needs its own
        // key.
        Page.RegisterStartupScript("SetAlertMessages", strScipt);

        DataSet dstCheckUser = new DataSet();
        // Sanction lookup for the current employee; any returned row is enough to show the team
        // calendar tab.
        dstCheckUser = objDash.GetIsSanctionUser(Convert.ToString(Session["EmpAutoID"]));

        // Checking the table count first means an empty result leaves the tab's visibility as it
        // was instead of throwing.
        if (dstCheckUser.Tables.Count > 0 && dstCheckUser.Tables[0].Rows.Count > 0)
        {
            liTeamcalendar.Visible = true;

        }
        // selected superadmin users have this team calendar


        if (Convert.ToString(Session["UserGroupName"]) == "SuperAdmin")
        {
            // SuperAdmin users always get the team tab, whatever the sanction lookup returned.
            liTeamcalendar.Visible = true;

            if (Convert.ToString(Session["EmployeeCodeId"]) == "18000000")
            {
                // For this one employee code, the personal calendar tab is hidden as well.
                liUserMycalendar.Visible = false;
            }
        }

        
        strScipt = "";
        // Team data is fetched on every request, whether or not the team tab is visible, with the
        // same single-row assumption as the personal data.
        dstMyCalendarTeam = objDash.GetMyCalendarDataTeam(System.Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["EmpAutoID"]));

        calendarData = Convert.ToString(dstMyCalendarTeam.Tables[0].Rows[0]["MyCalendarOutput"]);

        strScipt = "";
        strScipt = strScipt + "<script language='javascript'>";
        // On the client these three calls run in this order, with the team data load placed
        // between the two tab-click functions.
        strScipt = strScipt + "clickTeamcalendar();" +
                            "MyCalendarDataTeam('" + HttpUtility.JavaScriptStringEncode(calendarData) + "');" +
                            "clickUserMycalendar();";
        strScipt = strScipt + "</script>";

        // Stores the team output string in session, replacing any earlier value on each request.
        Session["MyData"] = calendarData;

        Page.RegisterStartupScript("CallCalendar", strScipt);

        // Unlike the other session reads, ToString here throws NullReferenceException if
        // MDateFormat is missing from session.
        hdnDateFormat.Value = Session["MDateFormat"].ToString();

        if (!IsPostBack)
        {
            // Today's date on the server clock, in yyyy-MM-dd form, e.g. 2 March of a year becomes
            // "YYYY-03-02"; ajaxGetmyCalendar receives it on first load only.
            var todayDate = System.DateTime.Now.ToString("yyyy-MM-dd");
            strScipt = "";
            strScipt = strScipt + "<script language='javascript'>" +
                                "ajaxGetmyCalendar('" + todayDate + "');";


            strScipt = strScipt + "</script>";

            Page.RegisterStartupScript("CallCalendarDataLoad", strScipt);

            // Sets the calendar's selected employee to the logged-in employee before LoadEmployee
            // runs, so the first view is the user's own calendar.
            Session["MyCalendarEmployeeID"] = Session["EmpAutoID"];
            LoadEmployee();
            // Both personal panels start with the signed-in user's name.
            lblUserName1.Text = System.Convert.ToString(Session["user"]);
            lblUserName2.Text = System.Convert.ToString(Session["user"]);

            strScipt = "";
            strScipt = strScipt + "<script language='javascript'>";
            strScipt = strScipt + "clickIndividualUser();";
            strScipt = strScipt + "</script>";
            Page.RegisterStartupScript("IndividualUser", strScipt);

            strScipt = "";
            strScipt = strScipt + "<script language='javascript'>";
            strScipt = strScipt + "clickIndividualUsers();";
            strScipt = strScipt + "</script>";
            Page.RegisterStartupScript("IndividualUser", strScipt);
        }

        #region when click datepicker in textbox need to show the time
        // Reads the formats again; TimeFormatSet keeps the time format for the branch below.
        Hidden1.Value = Convert.ToString(Session["IDateFormat"]);
        TimeFormatSet = Hidden2.Value = Convert.ToString(Session["ITimeFormat"]);
        hiddenTime.Value = "HH:mm";
        // Only an exact "HH:mm" keeps the 24-hour picker format; any other value, including an
        // empty string from a missing session key, sets "LT". The label texts are the same in both
        // branches.
        if (TimeFormatSet == "HH:mm")
        {
            hiddenTime.Value = "HH:mm";
            lbl_InTime.Text = rm.GetString("OnDuty_InTime", ci);
            lbl_OutTimes.Text = rm.GetString("OnDuty_OutTime", ci);
        }
        else
        {
            hiddenTime.Value = "LT";
            lbl_InTime.Text = rm.GetString("OnDuty_InTime", ci);
            lbl_OutTimes.Text = rm.GetString("OnDuty_OutTime", ci);
        }
        // Set on every request, including postbacks.
        Btn_OnDutyDelete.Text = rm.GetString("btn_Delete", ci);
        #endregion
    }
    /// <summary>
    /// Assigns localized text to the legend, leave, permission and on-duty labels and buttons on
    /// each request; chained assignments give the personal and team legends identical text.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        // lblLeave and lblAbsent are also set further down from the same resource keys, so both
        // assignments yield the same text.
        lblteamLeave.Text = lblLeave.Text = rm.GetString("MyCalendar_Leave", ci);
        lblteamAbsent.Text = lblAbsent.Text = rm.GetString("MyCalendar_Absent", ci);
        lblHoliday.Text = rm.GetString("MyCalendar_Holiday", ci);
        lblWeeklyOff.Text = rm.GetString("MyCalendar_WeekOff", ci);
        lblEHlegend.Text = rm.GetString("MyCalendar_EHlegend", ci);
        lblEHrs.Text = rm.GetString("MyCalendar_EHrs", ci);
        lblHw.Text = rm.GetString("MyCalendar_Hw", ci);
        // "Present" and, below, "Note" are literal English and do not change with the session
        // language.
        lblteamPresent.Text = lblPresents.Text = lblPresent.Text = "Present";
        lblAbsents.Text = lblAbsent.Text = rm.GetString("MyCalendar_Absent", ci);
        lblLeaves.Text = lblLeave.Text = rm.GetString("MyCalendar_Leave", ci);
        lblHolidays.Text = rm.GetString("MyCalendar_Holiday", ci);
        lblWeeklyOffs.Text = rm.GetString("MyCalendar_WeekOff", ci);

        lblImportNote.Text = "Note";
        lblReason.Text = rm.GetString("email_Reason", ci);
        lbl_FromTime.Text = rm.GetString("AllSwipes_FromTime", ci);
        lbl_EndTime.Text = rm.GetString("AllSwipes_ToTime", ci);
        lbl_NumberofHoursapplied.Text = rm.GetString("email_NumberOfHoursApplied", ci);
        lbl_Reason.Text = rm.GetString("email_Reason", ci);
        lbl_RemainingNumberofHours.Text = rm.GetString("Permission_RemaininigNumberOfHours", ci);
        lblLeaveRestrictedHoliday.Text = rm.GetString("LeaveApplication_LeaveRestrictedHoliday", ci);
        lblLeaveApplicationDate.Text = rm.GetString("LeaveApplication_LeaveDate", ci);
        lblRemainingNumberofLeave.Text = rm.GetString("LeaveApplication_RemainingNumberOfLeave", ci);
        lblNumberofdaysapplied.Text = rm.GetString("LeaveApplication_NumberOfDaysApplied", ci);
        // The leading non-breaking spaces are emitted as HTML in the LinkButton text, giving a gap
        // before the localized caption; the same prefix is used on the other action buttons.
        btnLeaveAdd.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btnCancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        btnDelete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);
        // The on-duty date label reuses the leave application date resource key.
        lbl_ManualTimeEntryDate.Text = rm.GetString("LeaveApplication_LeaveApplicationDate", ci);
        // The on-duty save button shares the btn_Save caption with the leave save button.
        Btn_OnDuty.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        lbl_Reasons.Text = rm.GetString("email_Reason", ci);
    }
}
