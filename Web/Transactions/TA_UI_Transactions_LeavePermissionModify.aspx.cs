/*
 * Lets a user edit or delete one existing permission application, chosen by the Permission_Id
 * query value. On first load, Page_Load fills the form through ViewDetails, GetEmployeeName,
 * CheckRemainingHours and ControlCreation. It keeps the owner id, the original times, the status
 * and the previous hours in ViewState and hidden fields for later postbacks. btn_Modify_Click
 * checks rights, status, the year window, available hours, the shift half and leave overlaps, then
 * saves through EditPermissionApplication, mails the authorities, sends SMS and returns to the
 * list page. btn_Delete_Click deletes according to approval settings and rights, and
 * btn_print_Click builds a printable slip from rows kept in Session.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Resources;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Web;
using System.Net.Mail;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class Transactions_TA_UI_Transactions_LeavePermissionModify : Base.BasePage
{
    /// <summary>
    /// Print container. GenerateEmployeeTableControls and GenerateSignatureTableControls add the
    /// slip markup to it and store it in Session["ctrl"] just before they open Print.aspx in a new
    /// window.
    /// </summary>
    Panel pn = new Panel();
    /// <summary>
    /// Print history for this employee, with the current application as its last row. ViewDetails
    /// saves it to Session["Prev_PermissionDetails"] on first load, and btn_print_Click reads it
    /// back on a later postback because page fields start fresh on each request.
    /// </summary>
    DataSet prevDs = new DataSet();
    /// <summary>
    /// Looks up the CC address library by level and designation, which SendMail uses to copy extra
    /// recipients.
    /// </summary>
    private CCGroupEventData_Angler objCCGroup = new CCGroupEventData_Angler();
    cls_Common objCommon = new cls_Common();
    private Cls_CheckUser objCheckUser = new Cls_CheckUser();
    private DataSet ds_Checkuser = new DataSet();
    private EmployeeEventData objEmployeeEventData = new EmployeeEventData();
    private PermissionEventData objPermissionEventData = new PermissionEventData();
    private LeaveEventData objLeaveEventData = new LeaveEventData();
    private LeaveApplicationEventData objLeaveApplicationEventData = new LeaveApplicationEventData();
    /// <summary>
    /// SMS helper used after a successful save. It finds templates, gateway settings and receivers,
    /// sends the messages and logs failures.
    /// </summary>
    private SMSNotification objsms = new SMSNotification();

    private cls_Common objClassCommon = new cls_Common();
    private DataSet ds_LeaveType = new DataSet();
    private DataSet ds_PermissionApplication = new DataSet();
    private DataSet ds_Prev_PermissionApplication = new DataSet();

    private DataSet ds_RemainingDays = new DataSet();
    private DataSet ds_HoursAlreadyTaken = new DataSet();
    private DataSet ds_CheckLeaveApplication = new DataSet();
    private DataSet ds_MaxNoOfHours = new DataSet();
    private DataSet dsEmailIdOfSanctionAuthority = new DataSet();
    private DataSet ds_EmailIdOfReportingTo = new DataSet();
    private DataSet ds_EmployeeDetails = new DataSet();
    private DataSet ds_Year = new DataSet();
    /// <summary>
    /// Both flags start true on each request. SendMail clears checkEmail and the SMS block clears
    /// blnCheckSMS when something fails, and btn_Modify_Click picks one of four confirmation alerts
    /// from the pair.
    /// </summary>
    private bool checkEmail = true;
    private bool blnCheckSMS = true;
    /// <summary>
    /// Bounds of the current year setting as text, from GetYearsetting in Page_Load.
    /// btn_Modify_Click parses them to keep the permission date inside the allowed years. They stay
    /// empty when no year setting exists.
    /// </summary>
    private string gstrYearSettingStartDate = string.Empty;
    private string gstrYearSettingsEndDate = string.Empty;
    private string TimeFormat = string.Empty;
    // NextYear
    private DataSet ds_NextYear = new DataSet();
    /// <summary>
    /// Bounds of the next year setting, filled only when GetNextYearsetting returns a row.
    /// </summary>
    private string gstrNextYearSettingStartDate = string.Empty;
    private string gstrNextYearSettingsEndDate = string.Empty;

    /// <summary>
    /// Resource manager for the session's active language, with ci as the thread culture. Every
    /// localized label, alert and mail text on the page comes from these two.
    /// </summary>
    private System.Resources.ResourceManager rm;
    private System.Globalization.CultureInfo ci;
    private string strFromTime;
    private string strEndTime;
    private string strReason;
    private string EmployeeEamilId;
    private string strFromEmailId;
    private string strEmailIdReportingTo;
    private string gstrDateFormat; // Used for Datetime Conversion
    private string gstrTimeFormat; // Used for Datetime Conversion
    private string strApplicationDate;
    private string strFromDateTime;
    private string strToDateTime;
    private string strlevelName;
    /// <summary>
    /// Monthly maximum hours as "HH:mm" text, taken from the last row of the leave-policy result.
    /// </summary>
    private string MaxPermitHours;
    /// <summary>
    /// The conversation table as HTML. ControlCreation builds it through buildPage, and it fills
    /// the &lt;&lt;divMailThread&gt;&gt; placeholder of the modify mail. It stays empty when
    /// ControlCreation has not run in the current request or found no conversation.
    /// </summary>
    private string strHtml = string.Empty;
    private string strStatusType;
    /// <summary>
    /// Application id, parsed from the query string on every request.
    /// </summary>
    private int iLeavePermission_Id;
    /// <summary>
    /// Employee id of the application's owner. GetEmployeeName sets it on first load, and
    /// btn_Modify_Click reads it again from hdnEmployeeId because page fields do not survive a
    /// postback.
    /// </summary>
    private int iEmployeeID;
    private int iPermissionType_Id;
    /// <summary>
    /// Owner id read from the permission row in ViewDetails. It is set only on first load, so
    /// during postback handlers it holds zero unless something assigns it again.
    /// </summary>
    private int mEmployeeId;
    private int StartYear;
    private int EndYear;
    private string dNumberOfHoursApplied;
    private string dNoOfRemainingHours;
    private string EmpID;
    /// <summary>
    /// Save gate. It stays 0 unless CheckHours sets it to -1 after one of its limit checks fails,
    /// and btn_Modify_Click saves only while it is 0.
    /// </summary>
    private int iModifyFlag;
    private int payrollConfig;
    /// <summary>
    /// Result of the license check that decides whether permission sanction applies.
    /// btn_Modify_Click compares it with 1.
    /// </summary>
    private int permissionSanctionExists;
    /// <summary>
    /// Result of the license check for the approval settings page. When it is 1, the company's
    /// approval settings decide the status in both modify and delete.
    /// </summary>
    private int approvalSettingsPageExists;
    /// <summary>
    /// Ordinal names for the printed slip. GeneratePermissionTableControls looks up index + 1, so
    /// the values 1 to 5 give FIRST to FIFTH PERMISSION.
    /// </summary>
    private enum permissionHeader
    {
        FIRST = 1, SECOND, THIRD, FOURTH, FIFTH
    }

    /// <summary>
    /// Id and level returned by EditPermissionApplication. SendMail puts both into the approval
    /// link of the modify mail.
    /// </summary>
    long intPermissionId;
    long intLevelId;
    protected override void Page_Load(object sender, EventArgs e)
    {
        // Requests must come from another page. A missing referrer sends the user back to the
        // list, and Response.Redirect ends the request at that point.
        if (Request.UrlReferrer != null)
        {
            string strPageUrl = Convert.ToString(Request.UrlReferrer);
        }
        else
        {
            Response.Redirect("TA_UI_Transactions_LeavePermission.aspx");
        }

        // The license result is stored here. btn_Modify_Click repeats the same check itself when
        // it chooses which page governs sanction.
        payrollConfig = objClassCommon.CheckPageExistsInLicense(185);

        base.Page_Load(sender, e);
        string strCurrentCulture = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The base name of the resource set is the session's language value. If that value is
        // missing or unknown, every GetString call below cannot find its resources.
        rm = new System.Resources.ResourceManager(strCurrentCulture, Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        this.site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        // Labels are localized again on every request, postbacks included, before any data is
        // loaded.
        LoadStrings(ci);

        // Access Keys Declarations
        string strError = "";
        // One startup script passes localized alert texts to the page's client functions. The
        // argument order must match the parameter order those functions expect, so a new text has
        // to go at the matching position.
        strError += "<script language='javascript'>";
        strError = strError + "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
        strError = strError + "SetAlertMessages('"
        + rm.GetString("Alery_PermissionDay", ci) + "','"
        + rm.GetString("Alert_StartTime", ci) + "','"
        + rm.GetString("Alert_EndTime", ci) + "','"
        + rm.GetString("Alert_FillReasons", ci)
        + "','" + rm.GetString("Alert_PermissionHoursEmpty", ci) + "','" + rm.GetString("Alert_Are_you_sure_to_Save", ci) + "');";
        strError = strError + "SetAlertMessagesAjax_Permission('"
        + rm.GetString("lblSelectEmployee", ci) + "','"
        + rm.GetString("Alert_SelectvalidPermissionDate", ci) + "','"
        + rm.GetString("Alert_SelectvalidPermissionFromDateandTime", ci) + "','"
        + rm.GetString("Alert_SelectvalidPermissionFromDateandTime", ci) + "','"
        + rm.GetString("Master_Holiday_Select_Valid_Year", ci) + "','"
        + rm.GetString("ALert_Permissionshouldnotbeappliedbeforedateofjoining", ci) + "','"
        + rm.GetString("Alert_PermissionHoursfallsonWeeklyOffGlobalHoliday", ci) + "','"
        + rm.GetString("Alert_SelectValidPermissionHours", ci) + "','"
        + rm.GetString("Report_ShiftNotAllocated", ci) + "','"
        + rm.GetString("Alert_PermissionHoursdoesnotfallinsidetheshift", ci) + "','"
        + rm.GetString("ALert_PermissionHoursfallwiththeshiftbreaktimes", ci) + "','"
        + rm.GetString("ALert_PermissionHoursShouldNotInNegativeHours", ci) + "','"
        + rm.GetString("Alert_PermissionHoursNotdefinedforthisemployee", ci) + "','"
        + rm.GetString("Alert_MaxNumberofInstancespermonthExceeds", ci)
        + "');";

        strError = strError + "SetAlertCheckDate('"
        + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "','" + rm.GetString("Alert_Validdatemonthfourdigit", ci) + "','"
         + rm.GetString("Alert_Invalidyearentry", ci) + "','"
        + rm.GetString("Alert_Invalidmonthentry", ci) + "','"
        + rm.GetString("Alert_Invaliddateentry", ci) + "','"
        + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "','"
        + rm.GetString("Alert_Entertime", ci) + "','"
        + rm.GetString("Alert_Invalidvalueforhours", ci) + "','"
        + rm.GetString("Alert_Invalidvalueforminites", ci) + "','"
        + rm.GetString("Alert_Invalidtimeformat1", ci) + "','"
        + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','"
        + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "','"
        + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "','"
        + rm.GetString("Alert_ValiddateDateDDMMYYHHMM", ci) + "','"
        + rm.GetString("Alert_ValiddateDateDDMMYYHHMMTT", ci) + "','"
        + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','"
        + rm.GetString("Alert_Invalidvalueforhours", ci) + "','"
        + rm.GetString("Alert_Invalidvalueforminites", ci)
        + "');";
        strError += "</script>";

        // The script is registered under the key SetAlertMessages, so a second registration with
        // that key in the same request is not emitted again.
        Page.RegisterStartupScript("SetAlertMessages", strError);
        
        // The rights check can redirect away before any application data is loaded.
        UserRights();

        //To get the Time Format and Date format from the Session
        Hidden1.Value = Convert.ToString(Session["IDateFormat"]);
        // The client fields receive the IDateFormat and ITimeFormat values. Server-side parsing
        // and formatting in this class uses MDateFormat and MTimeFormat instead.
        Hidden2.Value = Convert.ToString(Session["ITimeFormat"]);
        TimeFormat = Convert.ToString(Session["ITimeFormat"]);
        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);

        // Checking whether the year is been set.
        ds_Year = objClassCommon.GetYearsetting();
        // Without a year setting, the page alerts and replaces its location with the year setting
        // page. The rest of Page_Load still runs on the server, and the year bounds stay empty.
        if (ds_Year.Tables[0].Rows.Count <= 0)
        {
            string strAlert1 = string.Empty;
            strAlert1 += "<script language='javascript'>";
            strAlert1 = strAlert1 + "alert('" + rm.GetString("Msg_DefineYearSettinginOrganizationSettings", ci) + "');" + "location.replace('../Organization Settings/Organization_YearSetting.aspx')";
            strAlert1 += "</script>";
            Page.RegisterStartupScript("AlertLeavePolicyYear", strAlert1);
        }
        else
        {
            // Get the Start Year & End_year of the Registered Years from DB
            this.StartYear = Convert.ToInt32(ds_Year.Tables[0].Rows[0]["StartYear"]);
            this.EndYear = Convert.ToInt32(ds_Year.Tables[0].Rows[0]["EndYear"]);

            // Get the Current Year Setting Start Date & End Date
            gstrYearSettingStartDate = Convert.ToString(ds_Year.Tables[0].Rows[0]["FromDate"]);
            gstrYearSettingsEndDate = Convert.ToString(ds_Year.Tables[0].Rows[0]["ToDate"]);
            // Get the YearSetting Id
            ViewState["YearSettings_Id"] = Convert.ToString(ds_Year.Tables[0].Rows[0]["YearSettings_Id"]);
            ds_Year.Dispose();

        }

        // The next year is optional. When it has no row, NextYearSettings_Id is never put in
        // ViewState, and btn_Modify_Click falls back to the current year's end date.
        ds_NextYear = objClassCommon.GetNextYearsetting();
        if (ds_NextYear.Tables[0].Rows.Count > 0)
        {
            // Get the Next Year Setting Start Date & End Date
            gstrNextYearSettingStartDate = Convert.ToString(ds_NextYear.Tables[0].Rows[0]["FromDate"]);
            gstrNextYearSettingsEndDate = Convert.ToString(ds_NextYear.Tables[0].Rows[0]["ToDate"]);
            // Get the YearSetting Id
            ViewState["NextYearSettings_Id"] = Convert.ToString(ds_NextYear.Tables[0].Rows[0]["YearSettings_Id"]);
            ds_NextYear.Dispose();

        }

        // Int32.Parse throws when the query value is missing or not numeric, so the page needs a
        // valid Permission_Id.
        iLeavePermission_Id = Int32.Parse(Request.QueryString["Permission_Id"]);
        // Only a permission the list shows the user: any for SuperAdmin and special rights, else his own.
        if (Convert.ToString(Session["UserGroupName"]) != "SuperAdmin" && Convert.ToString(Session["HasSpecialRights"]) != "True"
            && objPermissionEventData.SelectPermissionDetails("", "", "", "", "", gstrDateFormat, Convert.ToInt32(Session["EmpAutoId"]), false).Tables[0].Select("Permission_Id = " + iLeavePermission_Id).Length == 0)
            Response.Redirect("TA_UI_Transactions_LeavePermission.aspx");

        // First load only. ViewDetails must run first because it sets mEmployeeId,
        // TxtPermissionDate and hdnEmployeeId, which GetEmployeeName and CheckRemainingHours read.
        // CheckRemainingHours runs after ViewDetails, so its remaining figure replaces the monthly
        // maximum that TimeDifference put in the label.
        if (!Page.IsPostBack)
        {
            // Any SanctionUrl left in the session from an earlier page is dropped when this page
            // opens.
            if (Session["SanctionUrl"] != null)
            {
                Session["SanctionUrl"] = null;
            }

            ViewDetails();
            GetEmployeeName();
            this.CheckRemainingHours();
            this.ControlCreation();
            
        }
        // This runs on every request after the access check above and refreshes UserGroupName from
        // the logged-in employee's group. The checks earlier in this request therefore used the
        // value the session already held.
        DataSet search = new DataSet();
        search = objLeaveApplicationEventData.GetEmployeeGroupName(Convert.ToInt32(HttpContext.Current.Session["EmpAutoId"]));
        if (search.Tables[0].Rows.Count > 0)
        {
            HttpContext.Current.Session["UserGroupName"] = Convert.ToString(search.Tables[0].Rows[0]["GroupName"]);
        }


    }

    // This function is used to get the Employee Details Getting Login
    public void GetEmployeeName()
    {
        // A session without a user is sent to the index page.
        if (Session["user"] == null || Convert.ToString(Session["user"]) == string.Empty)
        {
            Response.Redirect("../Index.aspx");
            return;
        }

        // Loads the application's owner, using mEmployeeId from ViewDetails, not the logged-in
        // user. Row 0 is read directly, so the employee must exist.
        ds_EmployeeDetails = objEmployeeEventData.Select_EmployeeDetailsNewbyId(mEmployeeId);

        // Level and designation ids are kept for SendMail, which uses them to fetch the CC library
        // on a later postback.
        ViewState["LevelId"] = Convert.ToString(ds_EmployeeDetails.Tables[0].Rows[0]["LevelId"]);
        ViewState["DesignationId"] = Convert.ToString(ds_EmployeeDetails.Tables[0].Rows[0]["DesignationId"]);

        strFromEmailId = Convert.ToString(ds_EmployeeDetails.Tables[0].Rows[0]["EmailId"]);
        string firstName = Convert.ToString(ds_EmployeeDetails.Tables[0].Rows[0]["Employee_FirstName"]);
        string lastName = Convert.ToString(ds_EmployeeDetails.Tables[0].Rows[0]["Employee_LastName"]);
        lbl_EmployeeID.Text = Convert.ToString(ds_EmployeeDetails.Tables[0].Rows[0]["Employee_Code_Id"]);
        // The owner's id goes both to the field and to ViewState["vEmployeeId"], which
        // MailToReportingTo reads on a later delete postback.
        this.iEmployeeID = Convert.ToInt32(ds_EmployeeDetails.Tables[0].Rows[0]["Employee_Id"]);
        ViewState["vEmployeeId"] = Convert.ToString(this.iEmployeeID);
        lbl_EmployeeName.Text = firstName + " " + lastName;


        // Assign values to Session and View State
        ViewState["vsEmpID"] = lbl_EmployeeID.Text;
        ViewState["vsEmpFirstName"] = firstName;
        ViewState["vsEmpLastName"] = lastName;

        // A second lookup supplies the level name, used as the department in mails and on the
        // print slip. An empty string is stored when it returns no row.
        ds_EmployeeDetails = objLeaveApplicationEventData.GetEmployeeDetails(Convert.ToInt32(this.iEmployeeID));
        if (ds_EmployeeDetails.Tables[0].Rows.Count > 0)
        {
            strlevelName = Convert.ToString(ds_EmployeeDetails.Tables[0].Rows[0]["levelName"]);
            ViewState["vslevelName"] = strlevelName;
        }
        else
        {
            ViewState["vslevelName"] = "";
        }
        // UTCLoad runs last and overwrites the application date label that ViewDetails filled, so
        // the label shows the current date and time instead.
        UTCLoad();
    }

    private void UTCLoad()
    {
        // Time zone offsets are looked up by the employee code shown in the label, which
        // GetEmployeeName has just set.
        string EmployeeIdsss = Convert.ToString(lbl_EmployeeID.Text);

        org_levelsEventData objUtcEvent = new org_levelsEventData();
        DataSet dsTimeZoneUTC = new DataSet();
        dsTimeZoneUTC = objUtcEvent.GetUTCTimeZoneEmployeeCheck(EmployeeIdsss);
        int ifRows = dsTimeZoneUTC.Tables[0].Rows.Count;
        if (ifRows != 0)
        {
            DateTime CountryGetDateTime = new DateTime();
            // The hours and minutes to add go to TimezoneGetDateTime to get the current time in
            // the employee's zone. The result is also kept in ViewState.
            int HrsToBeAdd = Convert.ToInt32(dsTimeZoneUTC.Tables[0].Rows[0]["HoursToBeAdded"]);
            int MinToBeAdd = Convert.ToInt32(dsTimeZoneUTC.Tables[0].Rows[0]["MinToBeAdded"]);
            CountryGetDateTime = objCommon.TimezoneGetDateTime(HrsToBeAdd, MinToBeAdd);
            ViewState["CountryGetDateTime"] = CountryGetDateTime;
            // A session time format of exactly "HH:mm" gives a 24-hour label. Any other value
            // gives 12-hour time with AM/PM.
            if (Convert.ToString(TimeFormat) == "HH:mm")
            {
                lbl_PermissionApplicationDate.Text = CountryGetDateTime.ToString(Convert.ToString(Session["MDateFormat"]) + " " + "HH:mm");
            }
            else
            {
                lbl_PermissionApplicationDate.Text = CountryGetDateTime.ToString(Convert.ToString(Session["MDateFormat"]) + " " + "hh:mm tt");
            }

            // The zone time is stored in Session as text, then parsed back with the fixed pattern
            // "dd/MM/yyyy HH:mm:ss tt" in the invariant culture. The parse, and the
            // Session["CurrentCountryDatetimes"] value, only succeed when MDateFormat renders
            // dates in that day/month/year shape.
            Session["CurrentCountryDatetime"] = CountryGetDateTime.ToString(Convert.ToString(Session["MDateFormat"]) + " " + "HH:mm:ss tt");
            string time = Session["CurrentCountryDatetime"].ToString();

            DateTime dt;
            if (DateTime.TryParseExact(time, "dd/MM/yyyy HH:mm:ss tt", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dt))
            {
                string TimeAM = dt.ToString(Convert.ToString(Session["MDateFormat"]));
                string TimePM = dt.ToString("hh:mm tt", System.Globalization.CultureInfo.InvariantCulture);
                Session["CurrentCountryDatetimes"] = dt;
                string Date = Session["CurrentCountryDatetimes"].ToString();
            }
        }
        else
        {
            // With no time zone row, the server's local time is shown.
            lbl_PermissionApplicationDate.Text = DateTime.Now.ToString(Convert.ToString(Session["MDateFormat"]) + " " + "HH:mm tt");
        }
    }


    // This function is used to Get the Permission details of the employee using the 'Permission_Id'
    public void ViewDetails()
    {
        // Loads the application row by id. When no row comes back, the form stays empty and only
        // the print branch below may run.
        ds_PermissionApplication = objPermissionEventData.SelectLeavePermissionByPermissionId(iLeavePermission_Id);

        string dtFromTime = "";
        string dtToTime = "";

        // The print history in Session is cleared first, so it holds data only when the package
        // branch below rebuilds it.
        Session["Prev_PermissionDetails"] = null;

        if (ds_PermissionApplication.Tables[0].Rows.Count > 0)
        {
            // The original row is kept in ViewState so that btn_Modify_Click can compare the times
            // before and after a reply.
            ViewState["PermisisonBeforeModify"] = ds_PermissionApplication.Tables[0];
            this.mEmployeeId = Convert.ToInt32(ds_PermissionApplication.Tables[0].Rows[0]["Employee_Id"]);
            // The owner id also goes to a hidden field because mEmployeeId is not carried into
            // postbacks.
            this.hdnEmployeeId.Value = Convert.ToString(this.mEmployeeId);

            // The stored status drives later rules. Approved and Forwarded block edits by ordinary
            // users, Pending allows delete, and Resend turns a save into a reply.
            ViewState["StatusOfPermission"] = Convert.ToString(ds_PermissionApplication.Tables[0].Rows[0]["Permission_Status"]);

            // iEmployeeID still has its default value here. GetEmployeeName sets this label again
            // right after.
            lbl_EmployeeID.Text = Convert.ToString(iEmployeeID);
            lbl_PermissionApplicationDate.Text = DateTime.Parse(Convert.ToString(ds_PermissionApplication.Tables[0].Rows[0]["Permission_AppliedDate"])).ToString(Convert.ToString(Session["MDateFormat"]));
            // Dates are shown in the session's MDateFormat.
            TxtPermissionDate.Text = DateTime.Parse(Convert.ToString(ds_PermissionApplication.Tables[0].Rows[0]["Permission_Date"])).ToString(Convert.ToString(Session["MDateFormat"]));

            // Times are shown as MDateFormat plus MTimeFormat. TimeDifference, CompareDate and
            // btn_Modify_Click pass this same pattern to DateTimeConvertion to read the values
            // back.
            string formatdatetime = Convert.ToString(Session["MDateFormat"]) + " " + Convert.ToString(Session["MTimeFormat"]);
            dtFromTime = Convert.ToString(ds_PermissionApplication.Tables[0].Rows[0]["Permission_FromTime"]);
            dtToTime = Convert.ToString(ds_PermissionApplication.Tables[0].Rows[0]["Permission_ToTime"]);

            txt_StartTime.Text = Convert.ToDateTime(dtFromTime).ToString(formatdatetime);
            txt_EndTime.Text = Convert.ToDateTime(dtToTime).ToString(formatdatetime);
            string strDate = Convert.ToString(txt_EndTime.Text).Substring(txt_EndTime.Text.Length - 5);

            // The original times and reason are kept so that the deletion mail in
            // MailToReportingTo works out its hours from the stored times, not the edited ones.
            ViewState["vPermissionFromTime"] = txt_StartTime.Text;
            ViewState["vPermissionToTime"] = txt_EndTime.Text;
            txtReason.Text = Convert.ToString(ds_PermissionApplication.Tables[0].Rows[0]["Permission_Reason"]);
            ViewState["vReason"] = txtReason.Text;
            iPermissionType_Id = Convert.ToInt32(ds_PermissionApplication.Tables[0].Rows[0]["Permission_Type"]);
            // The CC addresses saved with the application are shown for editing and passed back on
            // save.
            this.txtApprovalCC.Text = Convert.ToString(ds_PermissionApplication.Tables[0].Rows[0]["CcMail"]);

            EmployeeEamilId = Convert.ToString(ds_PermissionApplication.Tables[0].Rows[0]["EmailId"]);
            ViewState["vsEmployeeEamilId"] = EmployeeEamilId;
            // Passes the stored hours, which TimeDifference shows in the form and saves as
            // PreviousHours.
            this.TimeDifference(txt_StartTime.Text, txt_EndTime.Text, Convert.ToString(ds_PermissionApplication.Tables[0].Rows[0]["Permission_Hours"]));

            DataSet dsReplyToPerson = new DataSet();
            // The first conversation row's CommentsBy value is kept. SendMail compares it with "1"
            // and "2" to choose who receives the reply.
            dsReplyToPerson = this.objPermissionEventData.GetPermissionConversation(this.iLeavePermission_Id);
            if (dsReplyToPerson.Tables[0].Rows.Count > 0)
            {
                ViewState["vwReplyToPerson"] = Convert.ToString(dsReplyToPerson.Tables[0].Rows[0]["CommentsBy"]);
            }
            else
            {
                ViewState["vwReplyToPerson"] = string.Empty;
            }

            if (Convert.ToString(ViewState["StatusOfPermission"]) == "Resend")
            {
                this.btn_Modify.Text = "&nbsp;&nbsp;REPLY";
            }

        }

        // The time part of the end field, taken as its last five characters. For example, "17:30"
        // comes from a value ending in that time. It is empty when no application row was loaded.
        string strEndDate = ViewState["vPermissionToTime"] == null ? string.Empty : Convert.ToString(txt_EndTime.Text).Substring(txt_EndTime.Text.Length - 5);

        // Only package id "155" uses the print flow. Save is hidden, Print is shown, and the
        // employee's earlier applications are bound to the grid.
        if (Convert.ToString(Session["packageID"]) != "")
        {
            if (Convert.ToString(Session["packageID"]) == "155")
            {
                btn_Modify.Visible = false;
                btn_print.Visible = true;
                ds_Prev_PermissionApplication = objPermissionEventData.SelectPermissionDetailsUsingIDForPrint_Nordanix(Convert.ToDouble(iLeavePermission_Id));
                if (ds_Prev_PermissionApplication.Tables[0].Rows.Count > 0)
                {
                    grv_Employees.DataSource = ds_Prev_PermissionApplication;
                    grv_Employees.DataBind();
                    // A copy is used so that the row added below does not change the grid's data
                    // source.
                    prevDs = ds_Prev_PermissionApplication.Copy();
                }

                // prevDs always exists. It has a table only when the history query returned rows;
                // otherwise a one-row table with the same columns is built.
                if (prevDs != null)
                {
                    if (prevDs.Tables.Count > 0)
                    {
                        DataTable dt = prevDs.Tables[0];
                        // The current application goes in as the last row. The print takes the
                        // last five rows, so it always includes the current application.
                        DataRow dr = dt.NewRow();
                        dr["Permission_Id"] = Convert.ToString(iLeavePermission_Id);
                        dr["Permission_Date"] = Convert.ToString(TxtPermissionDate.Text);
                        dr["Permission_FromTime"] = Convert.ToString(txt_StartTime.Text);
                        dr["Permission_ToTime"] = Convert.ToString(strEndDate);
                        dr["Permission_Reason"] = Convert.ToString(txtReason.Text);
                        dr["No_Of_Hours"] = Convert.ToString(txt_NumberOfHours.Text);
                        dr["Permission_AppliedDate"] = Convert.ToString(lbl_PermissionApplicationDate.Text);
                        dt.Rows.Add(dr);
                        dt.AcceptChanges();
                    }
                    else
                    {
                        DataTable dt = new DataTable();
                        dt.NewRow();
                        dt.Columns.Add("Permission_Id", typeof(string));
                        dt.Columns.Add("Permission_Date", typeof(string));
                        dt.Columns.Add("Permission_FromTime", typeof(string));
                        dt.Columns.Add("Permission_ToTime", typeof(string));
                        dt.Columns.Add("Permission_Reason", typeof(string));
                        dt.Columns.Add("No_Of_Hours", typeof(string));
                        dt.Columns.Add("Permission_AppliedDate", typeof(string));

                        dt.Rows.Add(new Object[] { Convert.ToString(intPermissionId), Convert.ToString(TxtPermissionDate.Text), Convert.ToString(txt_StartTime.Text), Convert.ToString(strEndDate),
                                                      Convert.ToString(txtReason.Text), Convert.ToString(txt_NumberOfHours.Text), Convert.ToString(lbl_PermissionApplicationDate.Text)});

                        prevDs.Tables.Clear();
                        prevDs.Tables.Add(dt);

                    }
                    // Saved for btn_print_Click, which runs on a later postback when this field is
                    // empty again.
                    Session["Prev_PermissionDetails"] = prevDs;
                }
            }
        }
    }

    // This function is used to get the no. of hours which has been applied by the Employee.
    public void TimeDifference(string FromTime, string EndTime, string PermissionHours)
    {
        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
        gstrTimeFormat = Convert.ToString(Session["MTimeFormat"]);

        // Converts both texts from the session's date-and-time pattern into strings that
        // DateTime.Parse can read.
        strFromDateTime = objClassCommon.DateTimeConvertion(gstrDateFormat + " " + gstrTimeFormat, FromTime, "B");
        strToDateTime = objClassCommon.DateTimeConvertion(gstrDateFormat + " " + gstrTimeFormat, EndTime, "B");

        TimeSpan s = new TimeSpan();
        DateTime dtStart = DateTime.Parse(strFromDateTime);
        DateTime dtEnd = DateTime.Parse(strToDateTime);
        s = dtEnd.Subtract(dtStart);
        string strTotalHours = Convert.ToString(s);
        int i = strTotalHours.LastIndexOf(':');
        string hh = PermissionHours; // The previously saved hours are shown instead of the recalculated difference.
        // PreviousHours lets CheckHours add this application's hours back to the available
        // balance, because they were already counted as taken.
        ViewState["PreviousHours"] = hh;
        string strDate = objClassCommon.DateConvertion(gstrDateFormat, TxtPermissionDate.Text);
        // The loop keeps the monthly maximum from the last returned row. With no rows,
        // MaxPermitHours keeps its earlier value.
        ds_MaxNoOfHours = objPermissionEventData.GetMaxNoOfHours_ByLeavePolicy(this.mEmployeeId);
        foreach (DataRow dr in ds_MaxNoOfHours.Tables[0].Rows)
        {
            MaxPermitHours = Convert.ToString(dr["Permission_MaxHrs_Month"]);
        }

        txt_NumberOfHours.Text = hh;
        // The label shows the monthly maximum at this point. CheckRemainingHours replaces it with
        // the remaining figure on first load.
        lblRemainNoOfHours.Text = MaxPermitHours;

    }

    /// <summary>
    /// Inclusive day count from d2 to d1. TimeSpan.Days drops any part of a day and then one is
    /// added, so the 10th minus the 8th at the same time gives 2 + 1 = 3.
    /// </summary>
    public int DateDifference(DateTime d1, DateTime d2)
    {
        TimeSpan t = d1.Subtract(d2);
        //Declaring a date TimeStamp

        int iDays;
        //Calculating Days based on the Time Difference

        iDays = t.Days + 1;
        return (iDays);
    }

    /// <summary>
    /// Returns the span between two parseable date-time strings as "hh:mm" by cutting the seconds
    /// off TimeSpan's text. For example, 09:00 to 11:30 gives "02:30:00", then "02:30". A span of a
    /// day or more keeps the day prefix, such as "1.02:30", and a negative span starts with "-".
    /// </summary>
    public string CalculateNumberOfHoursApplied(string startTime, string EndTime)
    {
        TimeSpan s = new TimeSpan();
        DateTime dtStart = DateTime.Parse(startTime);
        DateTime dtEnd = DateTime.Parse(EndTime);
        s = dtEnd.Subtract(dtStart);
        string strTotalHours = Convert.ToString(s);
        int i = strTotalHours.LastIndexOf(':');
        string hh = strTotalHours.Remove(i);
        return hh;
    }

    /// <summary>
    /// Checks the new duration against the balance, then against the policy's per-instance minimum
    /// and maximum. All inputs are "hh:mm" texts.
    /// </summary>
    public void CheckHours(string NoOfHoursApplied, string TotNoOfRemainingHours)
    {
        // Validation for Available hours.
        int iNoOfHoursApplied = ConvertHoursToMinutes(NoOfHoursApplied);
        int iTotNoOfHoursAvail = ConvertHoursToMinutes(TotNoOfRemainingHours);
        int iPreviousHours = ConvertHoursToMinutes(Convert.ToString(ViewState["PreviousHours"]));
        int iRemainingMinutes = 0;

        // The application's own previous hours are added back before subtracting. Example: a
        // balance of 04:00 (240) plus previous hours of 01:00 (60) gives 300; applying 02:30 (150)
        // leaves 150, so the check passes.
        iTotNoOfHoursAvail = iTotNoOfHoursAvail + iPreviousHours;

        iRemainingMinutes = iTotNoOfHoursAvail - iNoOfHoursApplied;
        if (iRemainingMinutes < 0)
        {
            base.Message(rm.GetString("Msg_ExceedPermissionHour", ci));
            iModifyFlag = -1;
        }
        else
        {
            // A zero or negative duration is rejected, for example an end time equal to the start
            // time.
            if (iNoOfHoursApplied <= 0)
            {
                base.Message(rm.GetString("Msg_ValidHour", ci));
                iModifyFlag = -1;
            }
            else
            {
                string strDate = objClassCommon.DateConvertion(gstrDateFormat, TxtPermissionDate.Text);
                // Reloads the policy for the owner. btn_Modify_Click later reads
                // PermissionBeforeLeave and PermissionAfterLeave from this same field, so on a
                // postback those leave rules only apply when this branch has run.
                ds_MaxNoOfHours = objPermissionEventData.GetMaxNoOfHours_ByLeavePolicy(this.iEmployeeID);
                ds_HoursAlreadyTaken = objPermissionEventData.GetHoursAlreadyTaken(this.mEmployeeId, DateTime.Parse(strApplicationDate));

                TimeSpan s = new TimeSpan();

                string MaxInstance = Convert.ToString(ds_MaxNoOfHours.Tables[0].Rows[0]["Permission_MaxHrs_Instance"]);
                string NumberOfHours = txt_NumberOfHours.Text;
                string Permission_MinHrs_Instance = Convert.ToString(ds_MaxNoOfHours.Tables[0].Rows[0]["Permission_MinHrs_Instance"]);
                // DateTime.Parse on "hh:mm" text yields today's date at that time, so these
                // comparisons are between times of day. An empty minimum skips this check. Failing
                // it shows the minimum, sets the remaining-hours label to "00:00" and leaves the
                // method.
                if (Convert.ToString(Permission_MinHrs_Instance) != "" && DateTime.Parse(NumberOfHours) < DateTime.Parse(Permission_MinHrs_Instance))
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('Your Minimum Number of Hours per Instance is " + @Permission_MinHrs_Instance + "');", true);
                    lblRemainNoOfHours.Text = "00:00";
                    return;
                }




                // Maximum minus applied. With a maximum of 02:00 and 02:30 applied, s is -0.5
                // hours, so the save is stopped and the maximum is shown.
                s = DateTime.Parse(MaxInstance).Subtract(DateTime.Parse(NumberOfHours));
                if (s.TotalHours < 0)
                {
                    iModifyFlag = -1;
                    base.Message(rm.GetString("Msg_MaxNoOfHrsInstance", ci) + " " + MaxInstance);

                }
            }
        }
    }

    /// <summary>
    /// Converts "h:mm" text to minutes, for example "02:30" to 2 * 60 + 30 = 150. The text must
    /// contain a colon with numbers on both sides, or Split and Convert throw.
    /// </summary>
    public int ConvertHoursToMinutes(string strHours)
    {
        string[] oComponentString;
        string strHoursValue;
        int iHoursValue;
        char[] chrArray = { ':' };
        int iHoursMinutes = 0;
        string totHours = strHours;
        oComponentString = totHours.Split(chrArray);
        strHoursValue = Convert.ToString(oComponentString[0]);
        iHoursValue = Convert.ToInt32(strHoursValue) * 60;
        iHoursMinutes = iHoursValue + Convert.ToInt32(oComponentString[1]);
        return iHoursMinutes;
    }

    /// <summary>
    /// Shows the monthly maximum minus the hours already taken in the month of the permission date,
    /// as "HH:mm".
    /// </summary>
    public void CheckRemainingHours()
    {
        string strDate = objClassCommon.DateConvertion(gstrDateFormat, TxtPermissionDate.Text);
        ds_MaxNoOfHours = objPermissionEventData.GetMaxNoOfHours_ByLeavePolicy(this.mEmployeeId);
        // With no policy rows, the label keeps the monthly maximum that TimeDifference put there.
        if (ds_MaxNoOfHours.Tables[0].Rows.Count != 0)
        {
            foreach (DataRow dr in ds_MaxNoOfHours.Tables[0].Rows)
            {
                if (dr["Permission_MaxHrs_Month"] != null)
                {
                    MaxPermitHours = Convert.ToString(dr["Permission_MaxHrs_Month"]);
                }
                else
                {
                    MaxPermitHours = "00:00";
                }
            }

            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            // strApplicationDate is set here on first load. During postbacks, CompareCurrentdate
            // and btn_Delete_Click are the other methods in this class that set it.
            strApplicationDate = objClassCommon.DateConvertion(gstrDateFormat, TxtPermissionDate.Text);

            ds_HoursAlreadyTaken = objPermissionEventData.GetHoursAlreadyTaken(this.mEmployeeId, DateTime.Parse(strApplicationDate));

            double MaxNoOfHours = this.ConvertHoursMinsToMinutes(MaxPermitHours);
            // HoursTakenInMinutes is read as "h:mm" text. Example: a maximum of "10:00" (600)
            // minus "02:30" taken (150) leaves 450 minutes, shown as "07:30".
            double HoursAlreadyTaken = this.ConvertHoursMinsToMinutes(Convert.ToString(ds_HoursAlreadyTaken.Tables[0].Rows[0]["HoursTakenInMinutes"]));
            double TotalMinutes = MaxNoOfHours - HoursAlreadyTaken;
            string TotalHrsMins = this.ConvertMinutesToHoursMins(TotalMinutes);
            int i = TotalHrsMins.LastIndexOf(':');
            string RemainingHrs = TotalHrsMins; // To allow zero hrs
            lblRemainNoOfHours.Text = RemainingHrs;

        }
    }

    /// <summary>
    /// Event triggered when the Submit button is clicked in the Modify mode.
    /// </summary>     
    protected void btn_Modify_Click(object sender, EventArgs e)
    {
        // For ordinary users, the conversation panel is rebuilt because controls added in code are
        // not kept across postbacks. Approved or Forwarded applications cannot be changed.
        if (Convert.ToString(Session["UserGroupName"]) != "SuperAdmin" && Convert.ToString(Session["HasSpecialRights"]) != "True")
        {
            ControlCreation();
            if (Convert.ToString(ViewState["StatusOfPermission"]) == "Approved" || Convert.ToString(ViewState["StatusOfPermission"]) == "Forwarded")
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_CannotmodifythisrecordPermission", ci) + "');", true);
                return;
            }
        }

        // The remaining-hours label carries the first-load balance into this postback. An empty
        // label ends in the alert at the bottom of the method.
        if (lblRemainNoOfHours.Text != string.Empty)
        {
            if (Convert.ToString(Session["UserGroupName"]) != "SuperAdmin" && Convert.ToString(Session["HasSpecialRights"]) != "True")
            {
                // Ordinary users cannot move a permission to a past day. Both sides are dates at
                // midnight, so today is allowed. The alert then sends the user back to the list.
                if (Convert.ToDateTime(objClassCommon.DateConvertion(gstrDateFormat, TxtPermissionDate.Text)) < Convert.ToDateTime(DateTime.Now.ToShortDateString()))
                {
                    string Script = string.Empty;
                    Script += "<script language='javascript'>";
                    Script = Script + "alert('" + rm.GetString("Permission_PastDate", ci) + "');";
                    Script = Script + "location.href='TA_UI_Transactions_LeavePermission.aspx';";
                    Script += "</script>";
                    ScriptManager.RegisterStartupScript(this, GetType(), "Alert", Script, false);
                    return;
                }
            }
            // Besides setting IsValid, the custom validators in this class also assign
            // strFromDateTime, strToDateTime and strApplicationDate when they run.
            if (Page.IsValid)
            {
                string sReason = "";
                long iResult;

                // Quotes are doubled before the length check. So 999 characters with one
                // apostrophe count as 1000 and pass, while two apostrophes make 1001 and fail.
                sReason = txtReason.Text.Trim().Replace("'", "''");
                if (Convert.ToString(sReason).Length > 1000)
                {
                    Message("Maximum character for Reason is 1000");
                    return;
                }

                gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
                gstrTimeFormat = Convert.ToString(Session["MTimeFormat"]);
                strFromDateTime = objClassCommon.DateTimeConvertion(gstrDateFormat + " " + gstrTimeFormat, txt_StartTime.Text, "B");
                strToDateTime = objClassCommon.DateTimeConvertion(gstrDateFormat + " " + gstrTimeFormat, txt_EndTime.Text, "B");

                // The times are parsed again from the text fields, so the saved values follow what
                // the user entered now rather than what was loaded.
                DateTime FromTime = DateTime.Parse(strFromDateTime);
                int FromTimeYear = FromTime.Year;

                DateTime Totime = DateTime.Parse(strToDateTime);
                int ToTimeYear = Totime.Year;

                // Validation for Starttime & Endtime to be within CurrentYear/Next Year.
                if (FromTimeYear < this.StartYear || FromTimeYear > this.EndYear || ToTimeYear < this.StartYear || ToTimeYear > this.EndYear)
                {
                    lbl_Error.Text = rm.GetString("Master_Holiday_Select_Valid_Year", ci);
                    return;
                }

                // strApplicationDate must already hold the permission date in a parseable form
                // here, because this handler does not assign it earlier.
                if (DateTime.Parse(strApplicationDate) < DateTime.Parse(gstrYearSettingStartDate))
                {
                    Message("Permission duration should not be less than the current year");
                    return;
                }
                else
                {
                    // The next year's end date is the upper bound whenever Page_Load stored a
                    // next-year id. Otherwise the current year's end is the bound.
                    if (this.ViewState["NextYearSettings_Id"] != null || Convert.ToString(this.ViewState["NextYearSettings_Id"]) != string.Empty)
                    {
                        if (DateTime.Parse(strApplicationDate) > DateTime.Parse(gstrNextYearSettingsEndDate))
                        {
                            Message("Permission application cannot be raised beyond the next year");
                            return;
                        }
                    }
                    else
                    {
                        if (DateTime.Parse(strApplicationDate) > DateTime.Parse(gstrYearSettingsEndDate))
                        {
                            Message("Permission application cannot be raised beyond the current year");
                            return;
                        }
                    }
                }

                int iCheckPresent = 0;
                int iCheckNext = 0;

                // Picks the year setting for the save. The current one applies when the date is on
                // or before its end, the next one when the date is on or after its start, and the
                // id stays empty when neither holds.
                if (DateTime.Parse(strApplicationDate) <= DateTime.Parse(gstrYearSettingsEndDate))
                {
                    iCheckPresent = 1;
                }
                else
                {
                    if (DateTime.Parse(strApplicationDate) >= DateTime.Parse(gstrNextYearSettingStartDate))
                    {
                        iCheckNext = 1;
                    }
                }

                string sYearSettingsID = string.Empty;
                if (iCheckPresent == 1)
                {
                    sYearSettingsID = Convert.ToString(this.ViewState["YearSettings_Id"]);
                }
                else
                {
                    if (iCheckNext == 1)
                    {
                        sYearSettingsID = Convert.ToString(this.ViewState["NextYearSettings_Id"]);
                    }
                }

                // The owner id comes from the hidden field because ViewDetails does not run on
                // postback.
                iEmployeeID = Convert.ToInt32(hdnEmployeeId.Value);
                string sStatus = string.Empty;
                string strLeaveType = string.Empty;
                ds_EmailIdOfReportingTo = objPermissionEventData.SelectMailIdOfReportingTo(iEmployeeID);
                dsEmailIdOfSanctionAuthority = objPermissionEventData.SelectMailIdOfSanctionAuthority(iEmployeeID);

                bool blnSameReportingSanction = false;

                // When the reporting-to authority and the sanction authority have the same
                // non-empty email, records that are no longer pending can still be edited below.
                if (ds_EmailIdOfReportingTo.Tables[0].Rows.Count > 0 && dsEmailIdOfSanctionAuthority.Tables[0].Rows.Count > 0 && ds_EmailIdOfReportingTo.Tables[0].Rows[0]["EmailId"] != DBNull.Value && dsEmailIdOfSanctionAuthority.Tables[0].Rows[0]["EmailId"] != DBNull.Value && Convert.ToString(ds_EmailIdOfReportingTo.Tables[0].Rows[0]["EmailId"]) != "" && Convert.ToString(dsEmailIdOfSanctionAuthority.Tables[0].Rows[0]["EmailId"]) != "")
                {
                    if (Convert.ToString(ds_EmailIdOfReportingTo.Tables[0].Rows[0]["EmailId"]) == Convert.ToString(dsEmailIdOfSanctionAuthority.Tables[0].Rows[0]["EmailId"]))
                    {
                        blnSameReportingSanction = true;
                    }
                }

                // Which license page governs sanction depends on page 185: page 248 is used when
                // 185 is not licensed, and page 110 when it is.
                int packageId = 0;
                packageId = objClassCommon.CheckPageExistsInLicense(185);
                if (packageId == 0)
                {
                    permissionSanctionExists = objClassCommon.CheckPageExistsInLicense(248);
                }
                else
                {
                    permissionSanctionExists = objClassCommon.CheckPageExistsInLicense(110);
                }
                approvalSettingsPageExists = objClassCommon.CheckPageExistsInLicense(228);
                // Sets the status the save is expected to get. It is Approved without sanction
                // licensing, or when the company's PermissionSanction is off. Otherwise it is
                // whatever GetApprovalStatus returns, when ReportsBasedOn is set. If sanction is
                // licensed but the approval settings page is not, sStatus stays empty. A company
                // with no approval settings row stops the save with an alert.
                if (permissionSanctionExists == 1)
                {
                    if (approvalSettingsPageExists == 1)
                    {
                        int companyId = base.GetCompanyId(iEmployeeID);
                        DataSet ds_ApprovalSettings = new DataSet();
                        ShiftEvenData objApprovalSettingsEventData = new ShiftEvenData();
                        ds_ApprovalSettings = objApprovalSettingsEventData.SelectApprovalSettings(companyId);
                        if (ds_ApprovalSettings != null && ds_ApprovalSettings.Tables.Count > 0)
                        {
                            if (ds_ApprovalSettings.Tables[0].Rows.Count > 0)
                            {
                                if (!Convert.ToBoolean(ds_ApprovalSettings.Tables[0].Rows[0]["PermissionSanction"]))
                                {
                                    sStatus = "Approved";
                                }
                                else if (Convert.ToString(Session["ReportsBasedOn"]) != string.Empty)
                                {
                                    string strApprovalStatus = objApprovalSettingsEventData.GetApprovalStatus(Convert.ToInt32(Session["EmpAutoID"]), Convert.ToString(hdnEmployeeId.Value), Convert.ToBoolean(Session["ReportsBasedOn"]));
                                    if (strApprovalStatus != string.Empty && strApprovalStatus != null)
                                    {
                                        sStatus = strApprovalStatus;
                                    }
                                }
                            }
                            else
                            {
                                ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Msg_ApprovalSettings", ci) + "');", true);
                                return;
                            }
                        }
                    }
                }
                else
                {
                    sStatus = "Approved";
                }

                // Applies to records other than Pending or Resend, for users outside SuperAdmin.
                // An Approved result blocks the edit, and any other result blocks it unless
                // reporting and sanction share the same email. Special rights alone do not lift
                // this rule.
                if (!(Convert.ToString(ViewState["StatusOfPermission"]) == "Pending") && !(Convert.ToString(ViewState["StatusOfPermission"]) == "Resend") && Convert.ToString(Session["UserGroupName"]) != "SuperAdmin")
                {
                    if (sStatus == "Approved")
                    {
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_CannotmodifythisrecordPermission", ci) + "');", true);
                        return;
                    }
                    else if (sStatus != "Approved" && blnSameReportingSanction == false)
                    {
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_CannotmodifythisrecordPermission", ci) + "');", true);
                        return;
                    }
                }

                // Level name and employee code are reloaded. The code is needed for the shift
                // lookup and the SMS texts, and a missing employee stops the save.
                ds_EmployeeDetails = objLeaveApplicationEventData.GetEmployeeDetails(Convert.ToInt32(hdnEmployeeId.Value));
                if (ds_EmployeeDetails.Tables[0].Rows.Count > 0)
                {
                    strlevelName = Convert.ToString(ds_EmployeeDetails.Tables[0].Rows[0]["levelName"]);
                    EmpID = Convert.ToString(ds_EmployeeDetails.Tables[0].Rows[0]["Employee_Code_id"]);
                }
                else
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("lblSelectEmployee", ci) + "');", true);
                    return;
                }

                // Hours are recomputed from the entered times and written back to the field, so
                // CheckHours reads the new value from txt_NumberOfHours.
                dNumberOfHoursApplied = this.CalculateNumberOfHoursApplied(strFromDateTime, strToDateTime);
                txt_NumberOfHours.Text = Convert.ToString(dNumberOfHoursApplied);
                dNoOfRemainingHours = lblRemainNoOfHours.Text;
                this.CheckHours(dNumberOfHoursApplied, dNoOfRemainingHours);

                DataSet ds_GetShift = new DataSet();
                DataSet ds_CheckPermission = new DataSet();
                int intPermissionShiftId;
                // The shift id for the permission date comes from the first column of the first
                // row. A day with no row makes this throw.
                ds_GetShift = objPermissionEventData.GetShiftID(EmpID, DateTime.Parse(strApplicationDate).Year, DateTime.Parse(strApplicationDate).Month, DateTime.Parse(strApplicationDate).Day);
                intPermissionShiftId = Convert.ToInt32(ds_GetShift.Tables[0].Rows[0][0]);
                // The half of the shift that holds both times decides which of the leave rules
                // below apply.
                string strPermissisonStatus = PermissionStatusonShift(strApplicationDate, intPermissionShiftId, DateTime.Parse(strFromDateTime), DateTime.Parse(strToDateTime));

                // When the policy's PermissionBeforeLeave text is "False", a second-half
                // permission is refused if a leave found for the same dates starts in the first
                // half. The case of the strings differs: "Second Half" comes from
                // PermissionStatusonShift and "First half" comes from the leave row.
                if (ds_MaxNoOfHours.Tables.Count > 0 && ds_MaxNoOfHours.Tables[0].Rows.Count > 0 && Convert.ToString(ds_MaxNoOfHours.Tables[0].Rows[0]["PermissionBeforeLeave"]) == "False")
                {
                    ds_CheckPermission = objPermissionEventData.CheckPermissionBeforeAfterWithLeave(DateTime.Parse(strFromDateTime).ToShortDateString(), DateTime.Parse(strToDateTime).ToShortDateString(), "PermissionBeforeLeave", Convert.ToInt32(hdnEmployeeId.Value), DateTime.Parse(strApplicationDate).ToShortDateString());
                    if (ds_CheckPermission.Tables.Count > 0 && ds_CheckPermission.Tables[0].Rows.Count > 0)
                    {
                        if (strPermissisonStatus == "Second Half" && Convert.ToString(ds_CheckPermission.Tables[0].Rows[0]["Leave_SessionFrom"]) == "First half")
                        {
                            Message(rm.GetString("Msg_PermissionBeforeLeave", ci));
                            return;
                        }
                    }
                }
                // Mirror rule: with PermissionAfterLeave set to "False", a first-half permission
                // is refused if the leave's Leave_SessionTo is "Second half".
                if (ds_MaxNoOfHours.Tables.Count > 0 && ds_MaxNoOfHours.Tables[0].Rows.Count > 0 && Convert.ToString(ds_MaxNoOfHours.Tables[0].Rows[0]["PermissionAfterLeave"]) == "False")
                {
                    ds_CheckPermission = objPermissionEventData.CheckPermissionBeforeAfterWithLeave(DateTime.Parse(strFromDateTime).ToShortDateString(), DateTime.Parse(strToDateTime).ToShortDateString(), "PermissionAfterLeave", Convert.ToInt32(hdnEmployeeId.Value), DateTime.Parse(strApplicationDate).ToShortDateString());
                    if (ds_CheckPermission.Tables.Count > 0 && ds_CheckPermission.Tables[0].Rows.Count > 0)
                    {
                        if (strPermissisonStatus == "First Half" && Convert.ToString(ds_CheckPermission.Tables[0].Rows[0]["Leave_SessionTo"]) == "Second half")
                        {
                            Message(rm.GetString("Msg_PermissionAfterLeave", ci));
                            return;
                        }
                    }
                }
                // Any leave row returned for these times means the period is already taken, and
                // the save stops.
                ds_CheckPermission = objPermissionEventData.CheckPermissionBeforeAfterWithLeave(DateTime.Parse(strFromDateTime).ToShortDateString(), DateTime.Parse(strToDateTime).ToShortDateString(), "PermissionOnLeave", Convert.ToInt32(hdnEmployeeId.Value), DateTime.Parse(strApplicationDate).ToShortDateString());
                if (ds_CheckPermission.Tables.Count > 0 && ds_CheckPermission.Tables[0].Rows.Count > 0)
                {
                    Message(rm.GetString("Msg_AppliedAlready", ci));
                    return;

                }

                // Every saved application gets type 1 here, whatever type was loaded in
                // ViewDetails.
                iPermissionType_Id = 1;

                strFromTime = DateTime.Parse(strFromDateTime).ToLongTimeString();
                strEndTime = DateTime.Parse(strToDateTime).ToLongTimeString();
                strReason = txtReason.Text;

                if (iModifyFlag == 0)
                {
                    string sLevelFlag = string.Empty;
                    // Resend saves as Reply, and other statuses save under their current name. The
                    // same flag picks the SMS template below.
                    if (Convert.ToString(ViewState["StatusOfPermission"]) == "Resend")
                    {
                        sLevelFlag = "Reply";
                    }
                    else
                    {
                        sLevelFlag = Convert.ToString(ViewState["StatusOfPermission"]);
                    }
                    string strApprovalCC = this.txtApprovalCC.Text;

                    string NoOfHours = this.txt_NumberOfHours.Text;

                    DataSet ds_ModifiedPermission = new DataSet();
                    // The result's first row carries the new status at position 0, plus UnPlanned,
                    // Reason, Permission_Id and LevelId, which the mail uses.
                    ds_ModifiedPermission = objPermissionEventData.EditPermissionApplication(iLeavePermission_Id, iPermissionType_Id, strApplicationDate, strFromDateTime, strToDateTime, strReason, Convert.ToString(Session["EmpAutoId"]), sLevelFlag, strApprovalCC,NoOfHours, sYearSettingsID);
                    if (ds_ModifiedPermission.Tables.Count > 0)
                    {
                        if (ds_ModifiedPermission.Tables[0].Rows.Count > 0)
                        {                            
                            // sStatus is replaced by the status that the save returned.
                            sStatus = Convert.ToString(ds_ModifiedPermission.Tables[0].Rows[0][0]);
                            // UnPlanned decides in SendMail whether the unplanned or the planned
                            // CC library is used.
                            ViewState["IntimationType"] = Convert.ToString(ds_ModifiedPermission.Tables[0].Rows[0]["UnPlanned"]);                            
                        }
                        
                    }

                    string strLeaveReason;
                    strLeaveReason = Convert.ToString(ds_ModifiedPermission.Tables[0].Rows[0]["Reason"]);

                    if(ds_ModifiedPermission.Tables[0].Rows.Count > 0)
                    {
                        if (ds_ModifiedPermission.Tables[0].Rows[0]["Permission_Id"] != DBNull.Value && Convert.ToString(ds_ModifiedPermission.Tables[0].Rows[0]["Permission_Id"]) != string.Empty)
                        {
                            int permissionid = Convert.ToInt32(ds_ModifiedPermission.Tables[0].Rows[0]["Permission_Id"]);
                            intPermissionId = permissionid;
                            // The saved row is loaded again for the before-and-after comparison on
                            // a reply.
                            ds_PermissionApplication = objPermissionEventData.SelectLeavePermissionByPermissionId(permissionid);
                            ViewState["PermissionAfterModify"] = ds_PermissionApplication.Tables[0];
                        
                        }
                        if (ds_ModifiedPermission.Tables[0].Rows[0]["LevelId"] != DBNull.Value && Convert.ToString(ds_ModifiedPermission.Tables[0].Rows[0]["LevelId"]) != string.Empty)
                            {
                                intLevelId =Convert.ToInt64(ds_ModifiedPermission.Tables[0].Rows[0]["LevelId"]);
                                
                            }

                    }

                    //To check whether the times were changed on a reply
                    if (Convert.ToString(ViewState["StatusOfPermission"]) == "Resend")
                    {
                        DataTable dtPermissionBeforeModify = new DataTable();
                        DataTable dtPermissionAfterModify = new DataTable();

                        dtPermissionBeforeModify = (DataTable)ViewState["PermisisonBeforeModify"];
                        dtPermissionAfterModify = (DataTable)ViewState["PermissionAfterModify"];

                        // A changed from or to time sets ModifyStatus, which makes SendMail copy
                        // the CC library on the reply mail. Unchanged times leave it unset.
                        if (Convert.ToString(dtPermissionBeforeModify.Rows[0]["Permission_FromTime"]) != Convert.ToString(dtPermissionAfterModify.Rows[0]["Permission_FromTime"]))
                        {
                            ViewState["ModifyStatus"] = true;
                        }

                        if (Convert.ToString(dtPermissionBeforeModify.Rows[0]["Permission_ToTime"]) != Convert.ToString(dtPermissionAfterModify.Rows[0]["Permission_ToTime"]))
                        {
                            ViewState["ModifyStatus"] = true;
                        }
                    }

                    if (Convert.ToString(ViewState["StatusOfPermission"]) == "Resend")
                    {
                        // A reply also adds a Reply entry with the reason to the conversation,
                        // recorded for the logged-in employee.
                        int i = objPermissionEventData.UpdatePermissionApplicationConversation(iLeavePermission_Id, "Reply", 0, strReason, Convert.ToInt32(Session["EmpAutoId"]));
                    }

                    DataTable dtPermissionDetails = new DataTable();
                    string strSendTo = string.Empty;
                    string LeaveApprovalCC = string.Empty;
                    // This row supplies the mobile number and first name for the applicant's SMS.
                    dtPermissionDetails = objPermissionEventData.GetPermissionByPermissionId(iLeavePermission_Id);
                    string strEmployeeEmailId = Convert.ToString(dtPermissionDetails.Rows[0]["emailId"]);
                    string strLeaveApplicationDate = strApplicationDate;
                    int intFirstLevelAuthorityId = 0;
                    int intSecondLevelAuthorityId = 0;

                    // Process Data
                    if (sStatus == "Approved")
                    {
                        // Processed data for the permission day is flagged again when the save
                        // came back Approved. The same date is passed as both start and end.
                        objLeaveApplicationEventData.UpdateProcessedDataFlag(iEmployeeID, strLeaveApplicationDate, strLeaveApplicationDate, 0);
                    }

                    // Authority ids for the mail are taken from the first rows. They stay zero
                    // when no authority is found.
                    ds_EmailIdOfReportingTo = objPermissionEventData.SelectMailIdOfReportingTo(iEmployeeID);
                    if (ds_EmailIdOfReportingTo.Tables.Count > 0 && ds_EmailIdOfReportingTo.Tables[0].Rows.Count > 0)
                    {
                        intFirstLevelAuthorityId = int.Parse(Convert.ToString(ds_EmailIdOfReportingTo.Tables[0].Rows[0]["Employee_Id"]));
                    }
                    dsEmailIdOfSanctionAuthority = objPermissionEventData.SelectMailIdOfSanctionAuthority(iEmployeeID);

                    if (dsEmailIdOfSanctionAuthority.Tables.Count > 0 && dsEmailIdOfSanctionAuthority.Tables[0].Rows.Count > 0)
                    {
                        intSecondLevelAuthorityId = int.Parse(Convert.ToString(dsEmailIdOfSanctionAuthority.Tables[0].Rows[0]["Employee_Id"]));
                    }

                    LeaveApprovalCC = string.Empty;
                    if (dsEmailIdOfSanctionAuthority != null && dsEmailIdOfSanctionAuthority.Tables.Count > 0 && dsEmailIdOfSanctionAuthority.Tables[0].Rows.Count > 0 && dsEmailIdOfSanctionAuthority.Tables[0].Rows[0]["EmailId"] != DBNull.Value && Convert.ToString(dsEmailIdOfSanctionAuthority.Tables[0].Rows[0]["EmailId"]) != "")
                    {
                        LeaveApprovalCC = Convert.ToString(dsEmailIdOfSanctionAuthority.Tables[0].Rows[0]["EmailId"]);
                    }

                    if (ds_EmailIdOfReportingTo != null && ds_EmailIdOfReportingTo.Tables.Count > 0 && ds_EmailIdOfReportingTo.Tables[0].Rows.Count > 0 && ds_EmailIdOfReportingTo.Tables[0].Rows[0]["EmailId"] != DBNull.Value && Convert.ToString(ds_EmailIdOfReportingTo.Tables[0].Rows[0]["EmailId"]) != string.Empty)
                    {
                        strEmailIdReportingTo = Convert.ToString(ds_EmailIdOfReportingTo.Tables[0].Rows[0]["EmailId"]);
                        // Mail goes out only when a reporting-to email exists and the
                        // isRequiredEmail app setting is 1. A missing setting converts to 0.
                        if (Convert.ToInt32(ConfigurationManager.AppSettings.Get("isRequiredEmail")) == 1)
                        {
                            this.SendMail(intPermissionId, intLevelId, intFirstLevelAuthorityId, intSecondLevelAuthorityId, strEmailIdReportingTo, LeaveApprovalCC, Convert.ToString(ViewState["vsEmployeeEamilId"]), dNumberOfHoursApplied, txt_StartTime.Text, txt_EndTime.Text, TxtPermissionDate.Text, strLeaveReason, strlevelName, strStatusType);
                        }
                    }

                    //To Send SMS
                    try
                    {
                        DataSet dsGatewayDetails = new DataSet();
                        DataSet ds_SMSTemplates = new DataSet();
                        bool blnSendSMSToEmployee = false;
                        string strMainID = string.Empty;
                        string strMsgKey = string.Empty;
                        string strSendTo1 = string.Empty;
                        string strMobileNo = string.Empty;
                        string strEmployeeName = string.Empty;
                        string strMsg = string.Empty;
                        bool blnEmployeeSMSSent = false;
                        // Pending, Forwarded and Approved each select a template name. Any other
                        // flag, Reply included, selects none.
                        if (sLevelFlag == "Pending") { strMsg = "Permission Application - Apply"; }
                        else if (sLevelFlag == "Forwarded") { strMsg = "Permission Application - Forward"; }
                        else if (sLevelFlag == "Approved") { strMsg = "Permission Application - Approved"; }






                        ds_SMSTemplates = objsms.GetTemplateStauts(strMsg);

                        string erromessage = string.Empty;
                        // SMS is sent only when the template exists and its Status is true.
                        if (ds_SMSTemplates.Tables.Count > 0 && ds_SMSTemplates.Tables[0].Rows.Count > 0 && Convert.ToBoolean(ds_SMSTemplates.Tables[0].Rows[0]["Status"]))
                        {
                            dsGatewayDetails = objsms.SelectGatewayDetails();
                            if (dsGatewayDetails.Tables.Count > 0 && dsGatewayDetails.Tables[0].Rows.Count > 0)
                            {
                                strMainID = Convert.ToString(dsGatewayDetails.Tables[0].Rows[0]["ServiceUrl"]);
                                strSendTo = Convert.ToString(dsGatewayDetails.Tables[0].Rows[0]["DestinationKey"]);
                                strMsgKey = Convert.ToString(dsGatewayDetails.Tables[0].Rows[0]["MessageKey"]);
                                // ToEmployee decides whether the applicant's own mobile number is
                                // collected for a separate message.
                                blnSendSMSToEmployee = Convert.ToBoolean(ds_SMSTemplates.Tables[0].Rows[0]["ToEmployee"]);
                                if (blnSendSMSToEmployee && dtPermissionDetails.Rows.Count > 0 && dtPermissionDetails.Rows.Count > 0)
                                {
                                    strSendTo1 = Convert.ToString(dtPermissionDetails.Rows[0]["Mobile_Number"]);
                                    strEmployeeName = Convert.ToString(dtPermissionDetails.Rows[0]["Employee_FirstName"]);
                                }

                                DataSet dsDetails = new DataSet();
                                // The receivers come back in the second table and the message text
                                // in the first.
                                dsDetails = objsms.GetReceiversDetails(strMsg, EmpID, strEmployeeName, txt_StartTime.Text + " To " + txt_EndTime.Text, "", Convert.ToString(dNumberOfHoursApplied));


                                if (dsDetails.Tables.Count > 0 && dsDetails.Tables[1].Rows.Count > 0)
                                {
                                    foreach (DataRow dr in dsDetails.Tables[1].Rows)
                                    {
                                        // Each receiver with a mobile number gets the message. A
                                        // receiver whose SwipeCardNo equals the employee code is
                                        // the applicant, and marking them prevents a second
                                        // message below. A receiver without a number is logged,
                                        // with {User Name} filled in, and marks SMS as failed.
                                        if (Convert.ToString(dr["Mobile_Number"]) != "")
                                        {
                                            blnCheckSMS = objsms.SendSMSNotifications(strMainID, strSendTo, strMsgKey, Convert.ToString(dr["Receivers"]), Convert.ToString(dsDetails.Tables[0].Rows[0]["Message"]), Convert.ToString(dr["Mobile_Number"]), EmpID, strMsg, Convert.ToString(dr["SwipeCardNo"]));
                                            if (Convert.ToString(dr["SwipeCardNo"]) == EmpID)
                                            {
                                                blnEmployeeSMSSent = true;
                                            }
                                        }
                                        else
                                        {
                                            if (Convert.ToString(dsDetails.Tables[0].Rows[0]["Message"]).Contains("{User Name}"))
                                            {
                                                erromessage = Convert.ToString(dsDetails.Tables[0].Rows[0]["Message"]).Replace("{User Name}", Convert.ToString(dr["Receivers"]));
                                            }
                                            objsms.InsertLogDetails(strMsg, Convert.ToString(dr["SwipeCardNo"]), EmpID, false, Convert.ToString(erromessage), "Mobile Number is not configured in employee master");
                                            blnCheckSMS = false;
                                        }

                                    }
                                }
                                // The applicant gets the message directly when a number was
                                // collected and no receiver row covered them. Without a number,
                                // and with ToEmployee on, a failure is logged instead.
                                if (strSendTo1 != string.Empty && !blnEmployeeSMSSent)
                                {
                                    blnCheckSMS = objsms.SendSMSNotifications(strMainID, strSendTo, strMsgKey, "", Convert.ToString(dsDetails.Tables[0].Rows[0]["Message"]), Convert.ToString(strSendTo1), EmpID, strMsg, Convert.ToString(EmpID));
                                }
                                else
                                    if (strSendTo1 == string.Empty && !blnEmployeeSMSSent)
                                    {
                                        if (blnSendSMSToEmployee)
                                        {
                                            objsms.InsertLogDetails(strMsg, Convert.ToString(EmpID), EmpID, false, Convert.ToString(dsDetails.Tables[0].Rows[0]["Message"]), "Mobile Number is not configured in employee master");
                                            blnCheckSMS = false;
                                        }
                                    }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }

                    // There are four outcomes: both succeeded, email failed, SMS failed, or both
                    // failed, with the last sharing the email-not-sent text. Each alert then
                    // replaces the page with the list.
                    string Confirm = string.Empty;
                    if (checkEmail && blnCheckSMS)
                    {

                        Confirm += "<script language='javascript'>";
                        Confirm = Confirm + "alert('" + rm.GetString("Alert_PermissionApplicationsaved", ci) + "');";
                        Confirm += "location.replace('TA_UI_Transactions_LeavePermission.aspx');";
                        Confirm += "</script>";

                    }
                    else if (!checkEmail && blnCheckSMS)
                    {
                        Confirm += "<script language='javascript'>";
                        Confirm = Confirm + "alert('" + rm.GetString("Alert_PermissionApplicationsavedEmailnotsent", ci) + "');";
                        Confirm += "location.replace('TA_UI_Transactions_LeavePermission.aspx');";
                        Confirm += "</script>";

                    }
                    else if (checkEmail && !blnCheckSMS)
                    {
                        Confirm += "<script language='javascript'>";
                        Confirm = Confirm + "alert('" + rm.GetString("Alert_PermissionApplicationSavedbutSMSisnottriggered", ci) + "');";
                        Confirm += "location.replace('TA_UI_Transactions_LeavePermission.aspx');";
                        Confirm += "</script>";

                    }
                    else
                    {
                        Confirm += "<script language='javascript'>";
                        Confirm = Confirm + "alert('" + rm.GetString("Alert_PermissionApplicationsavedEmailnotsent", ci) + "');";
                        Confirm += "location.replace('TA_UI_Transactions_LeavePermission.aspx');";
                        Confirm += "</script>";

                    }
                    ScriptManager.RegisterStartupScript(this, GetType(), "Alert", Confirm, false);
                }
            }
        }
        else
        {
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('"
                + rm.GetString("Alert_AvailableHourscouldnotbeempty", ci) + "');", true);
        }
    }

    /// <summary>
    /// Returns "First Half" or "Second Half" when both permission times lie in that half of the
    /// shift on the permission date. Otherwise it returns an empty string.
    /// </summary>
    protected string PermissionStatusonShift(string PermissionDate, int shiftId, DateTime PermissionFromTime, DateTime PermissionToTime)
    {
        DataSet ds = new DataSet();
        string ShiftStartTime = string.Empty;
        string ShiftEndTime = string.Empty;
        string FirstStartTimeAMPM = string.Empty;
        string FirstEndTimeAMPM = string.Empty;
        string SecondStartTimeAMPM = string.Empty;
        string SecondEndTimeAMPM = string.Empty;
        string PermissionStatus = string.Empty;
        DateTime FirstStartTimeToDateTime = new DateTime();
        DateTime FirstEndTimeToDateTime = new DateTime();
        DateTime SecondStartTimeToDateTime = new DateTime();
        DateTime SecondEndTimeToDateTime = new DateTime();
        ds = objPermissionEventData.GetShiftTime(shiftId);
        if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
        {
            if (ds.Tables[0].Rows[0]["shift_StartTime"] != DBNull.Value)
                ShiftStartTime = Convert.ToString(ds.Tables[0].Rows[0]["shift_StartTime"]);
            if (ds.Tables[0].Rows[0]["shift_EndTime"] != DBNull.Value)
                ShiftEndTime = Convert.ToString(ds.Tables[0].Rows[0]["shift_EndTime"]);
            if (ds.Tables[0].Rows[0]["Shift_FirstHalf_StartTime"] != DBNull.Value)
            {
                // Each half boundary becomes a full date-time by joining the permission date text
                // with the stored time.
                FirstStartTimeToDateTime = DateTime.Parse(PermissionDate + " " + Convert.ToString(ds.Tables[0].Rows[0]["Shift_FirstHalf_StartTime"]));
                FirstStartTimeAMPM = Convert.ToString(ds.Tables[0].Rows[0]["Shift_FirstHalf_StartTime"]);
            }
            if (ds.Tables[0].Rows[0]["Shift_FirstHalf_EndTime"] != DBNull.Value)
            {
                FirstEndTimeToDateTime = DateTime.Parse(PermissionDate + " " + Convert.ToString(ds.Tables[0].Rows[0]["Shift_FirstHalf_EndTime"]));
                FirstEndTimeAMPM = Convert.ToString(ds.Tables[0].Rows[0]["Shift_FirstHalf_EndTime"]);
            }
            if (ds.Tables[0].Rows[0]["Shift_SecondHalf_StartTime"] != DBNull.Value)
            {
                SecondStartTimeToDateTime = DateTime.Parse(PermissionDate + " " + Convert.ToString(ds.Tables[0].Rows[0]["Shift_SecondHalf_StartTime"]));
                SecondStartTimeAMPM = Convert.ToString(ds.Tables[0].Rows[0]["Shift_SecondHalf_StartTime"]);
            }
            if (ds.Tables[0].Rows[0]["Shift_SecondHalf_EndTime"] != DBNull.Value)
            {
                SecondEndTimeToDateTime = DateTime.Parse(PermissionDate + " " + Convert.ToString(ds.Tables[0].Rows[0]["Shift_SecondHalf_EndTime"]));
                SecondEndTimeAMPM = Convert.ToString(ds.Tables[0].Rows[0]["Shift_SecondHalf_EndTime"]);
            }

            // Handles an overnight shift, one that starts at or after noon and ends before noon.
            // Boundaries before noon move to the next day. Example: a shift of 22:00 to 06:00 with
            // halves 22:00-02:00 and 02:00-06:00 on day D moves the first-half end and both
            // second-half bounds to D+1, so 23:00 to 00:30 counts as First Half.
            if (DateTime.Parse(ShiftStartTime).Hour >= 12 && DateTime.Parse(ShiftEndTime).Hour < 12)
            {
                if (FirstEndTimeAMPM != string.Empty && DateTime.Parse(FirstEndTimeAMPM).Hour < 12)
                    FirstEndTimeToDateTime = FirstEndTimeToDateTime.AddDays(1);
                if (SecondStartTimeAMPM != string.Empty && DateTime.Parse(SecondStartTimeAMPM).Hour < 12)
                    SecondStartTimeToDateTime = SecondStartTimeToDateTime.AddDays(1);
                if (SecondEndTimeAMPM != string.Empty && DateTime.Parse(SecondEndTimeAMPM).Hour < 12)
                    SecondEndTimeToDateTime = SecondEndTimeToDateTime.AddDays(1);

            }
        }

        // With no shift row, all bounds stay at DateTime.MinValue, so neither half matches and the
        // result is empty.
        if ((PermissionFromTime >= FirstStartTimeToDateTime && PermissionFromTime <= FirstEndTimeToDateTime) && (PermissionToTime >= FirstStartTimeToDateTime && PermissionToTime <= FirstEndTimeToDateTime))
        {
            PermissionStatus = "First Half";
        }
        else if ((PermissionFromTime >= SecondStartTimeToDateTime && PermissionFromTime <= SecondEndTimeToDateTime) && (PermissionToTime >= SecondStartTimeToDateTime && PermissionToTime <= SecondEndTimeToDateTime))
        {
            PermissionStatus = "Second Half";
        }
        return PermissionStatus;
    }
    /// <summary>
    /// Deletes the application when the rules allow, then either flags processed data or mails the
    /// reporting authority, and returns to the list.
    /// </summary>
    protected void btn_Delete_Click(object sender, EventArgs e)
    {
        try
        {
            int iEmployeeID = Convert.ToInt32(hdnEmployeeId.Value);
            string sStatus = string.Empty;
            // Works out whether approval is needed. It is ApprovalNotRequired when the approval
            // settings page is not licensed or the company's PermissionSanction is off. A company
            // without settings rows stops with an alert.
            approvalSettingsPageExists = objClassCommon.CheckPageExistsInLicense(228);
            if (approvalSettingsPageExists == 1)
            {
                int companyId = base.GetCompanyId(iEmployeeID);
                DataSet ds_ApprovalSettings = new DataSet();
                ShiftEvenData objApprovalSettingsEventData = new ShiftEvenData();
                ds_ApprovalSettings = objApprovalSettingsEventData.SelectApprovalSettings(companyId);
                if (ds_ApprovalSettings != null && ds_ApprovalSettings.Tables.Count > 0)
                {
                    if (ds_ApprovalSettings.Tables[0].Rows.Count > 0)
                    {
                        if (!Convert.ToBoolean(ds_ApprovalSettings.Tables[0].Rows[0]["PermissionSanction"]))
                        {
                            sStatus = "ApprovalNotRequired";
                        }
                    }
                    else
                    {
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Msg_ApprovalSettings", ci) + "');", true);
                        return;
                    }
                }
            }
            else
            {
                sStatus = "ApprovalNotRequired";
            }
            // Pending applications are deleted straight away, as is any application when approval
            // is not required.
            if (Convert.ToString(ViewState["StatusOfPermission"]) == "Pending" || sStatus == "ApprovalNotRequired")
            {
                objPermissionEventData.Delete_PermissionApplication(iLeavePermission_Id, Convert.ToInt32(Session["EmpAutoId"]));

                // Process Data
                gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
                strApplicationDate = objClassCommon.DateConvertion(gstrDateFormat, TxtPermissionDate.Text);
                string strLeaveApplicationDate = strApplicationDate;
                // Without approval, the processed data for the day is flagged again. Otherwise the
                // reporting authority is mailed when isRequiredEmail is 1.
                if (sStatus == "ApprovalNotRequired")
                {
                    objLeaveApplicationEventData.UpdateProcessedDataFlag(iEmployeeID, strLeaveApplicationDate, strLeaveApplicationDate, 0);
                }
                else if (Convert.ToInt32(ConfigurationManager.AppSettings.Get("isRequiredEmail")) == 1)
                {
                    this.MailToReportingTo();
                }

                Session["Prev_PermissionDetails"] = null;

                string confirm = string.Empty;
                confirm += "<script language='javascript'>";
                confirm = confirm + "alert('" + rm.GetString("Alert_PermissionApplicationDeleted", ci) + "');";
                confirm += "location.replace('TA_UI_Transactions_LeavePermission.aspx');";
                confirm += "</script>";
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", confirm, false);


            }
            else if (Convert.ToString(Session["UserGroupName"]) == "SuperAdmin" || Convert.ToString(Session["HasSpecialRights"]) == "True")
            {
                if (Convert.ToString(Session["IndividualUsers"]) == "True")
                {
                    ControlCreation();
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_CannotdeletethisrecordPermission", ci) + "');", true);
                    return;
                }
                else
                {
                    objPermissionEventData.Delete_PermissionApplication(iLeavePermission_Id, Convert.ToInt32(Session["EmpAutoId"]));

                    // Process Data
                    gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
                    strApplicationDate = objClassCommon.DateConvertion(gstrDateFormat, TxtPermissionDate.Text);
                    string strLeaveApplicationDate = strApplicationDate;
                    if (sStatus == "ApprovalNotRequired")
                    {
                        objLeaveApplicationEventData.UpdateProcessedDataFlag(iEmployeeID, strLeaveApplicationDate, strLeaveApplicationDate, 0);
                    }
                    else if (Convert.ToInt32(ConfigurationManager.AppSettings.Get("isRequiredEmail")) == 1)
                    {
                        this.MailToReportingTo();
                    }

                    Session["Prev_PermissionDetails"] = null;

                    string confirm = string.Empty;
                    confirm += "<script language='javascript'>";
                    confirm = confirm + "alert('" + rm.GetString("Alert_PermissionApplicationDeleted", ci) + "');";
                    confirm += "location.replace('TA_UI_Transactions_LeavePermission.aspx');";
                    confirm += "</script>";
                    ScriptManager.RegisterStartupScript(this, GetType(), "Alert", confirm, false);
                }
            }
            else
            {
                // Everyone else is refused. The conversation panel is rebuilt before the alert so
                // the page still shows it.
                ControlCreation();
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_CannotdeletethisrecordPermission", ci) + "');", true);
                return;
            }
        }
        catch
        {
            // Any exception in the steps above ends in the cannot-delete alert.
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_CannotdeletethisrecordPermission", ci) + "');", true);
        }
    }
    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        // The print history is cleared before leaving, so a later visit to another application
        // starts without it.
        Session["Prev_PermissionDetails"] = null;
        Response.Redirect("TA_UI_Transactions_LeavePermission.aspx");
    }

    /// <summary>
    /// this fuction is used to compare the from Date and To Date.
    /// </summary>  
    public void CompareDate(object s, ServerValidateEventArgs e)
    {
        // If conversion or parsing fails, IsValid is left as the validator passed it in.
        try
        {
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            gstrTimeFormat = Convert.ToString(Session["MTimeFormat"]);
            strFromDateTime = objClassCommon.DateTimeConvertion(gstrDateFormat + " " + gstrTimeFormat, txt_StartTime.Text, "B");
            strToDateTime = objClassCommon.DateTimeConvertion(gstrDateFormat + " " + gstrTimeFormat, txt_EndTime.Text, "B");

            // Valid when end minus start has zero or more whole days. TimeSpan.Days truncates
            // toward zero, so an end up to a day before the start also gives 0. CheckHours rejects
            // durations of zero or less later.
            DateTime dtEndTime = DateTime.Parse(strToDateTime);
            DateTime dtStartTime = DateTime.Parse(strFromDateTime);
            TimeSpan ts = dtEndTime.Subtract(dtStartTime);
            int intdays = ts.Days;
            if (intdays >= 0)
            {
                e.IsValid = true;
            }
            else
            {
                e.IsValid = false;
            }
        }
        catch
        {
        }

    }
    /// <summary>
    /// this fuction is used to compare the current and Permission Date.
    /// </summary> 
    public void CompareCurrentdate(object s, ServerValidateEventArgs e)
    {
        try
        {
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            // The "D" conversion reads only the date, giving midnight. Today minus now is a
            // negative part of a day, whose Days is 0, so today passes, while yesterday gives -1
            // and fails.
            strApplicationDate = objClassCommon.DateTimeConvertion(gstrDateFormat, TxtPermissionDate.Text, "D");
            DateTime dtcurrdate = DateTime.Now;
            DateTime dtOffdate = DateTime.Parse(strApplicationDate);
            TimeSpan ts = dtOffdate.Subtract(dtcurrdate);
            int intdays = ts.Days;
            if (intdays >= 0)
            {
                e.IsValid = true;
            }
            else
            {
                e.IsValid = false;
            }

        }
        catch
        {
        }
        // SuperAdmin and special-rights users always pass, even after a parse failure.
        if (Convert.ToString(Session["UserGroupName"]) == "SuperAdmin" || Convert.ToString(Session["HasSpecialRights"]) == "True")
        {
            e.IsValid = true;
        }
    }

    /// <summary>
    /// this fuction is used to compare the current and To Date
    /// </summary> 
    public void CompareTodate(object s, ServerValidateEventArgs e)
    {
        try
        {
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            gstrTimeFormat = Convert.ToString(Session["MTimeFormat"]);
            // The end time must not be a full day or more before now. An end earlier today still
            // passes because Days truncates.
            strToDateTime = objClassCommon.DateTimeConvertion(gstrDateFormat + " " + gstrTimeFormat, txt_EndTime.Text, "B");
            DateTime dtcurrdate = DateTime.Now;
            DateTime dtToTime = DateTime.Parse(strToDateTime);
            TimeSpan ts = dtToTime.Subtract(dtcurrdate);
            int intdays = ts.Days;
            if (intdays >= 0)
            {
                e.IsValid = true;
            }
            else
            {
                e.IsValid = false;
            }

        }
        catch
        {
        }
        if (Convert.ToString(Session["UserGroupName"]) == "SuperAdmin" || Convert.ToString(Session["HasSpecialRights"]) == "True")
        {
            e.IsValid = true;
        }
    }

    /// <summary>
    /// This function is used to send mail to the authorities when an employee modifies a permission. Depending on the status,
    /// the first or second level authority of the corresponding employee is regarded as a recipient in the email.
    /// </summary>        
    /// <param name="PermissionId">A <see cref="System.Int64"/> that holds the permission id</param>     
    /// <param name="LevelId">A <see cref="System.Int64"/> that holds the level id</param>     
    /// <param name="intFirstLevelAuthorityId">A <see cref="System.Int32"/> that holds the employee first level  authority id</param>
    /// <param name="intSecondLevelAuthorityId">A <see cref="System.Int32"/> that holds the employee second level  authority id</param>
    /// <param name="strEmailIdReportingTo">A <see cref="System.String"/> that holds the required email id to sent first level authority</param>
    /// <param name="strEmailIdSanctionAuthority">A <see cref="System.String"/> that holds the required email id to sent second level authority</param>
    /// <param name="EmployeeEamilId">A <see cref="System.String"/> that holds the required email id to send employee</param>
    /// <param name="NoOfHoursApplied">A <see cref="System.String"/> that holds the required number of Hours applied for</param>
    /// <param name="FromTime">A <see cref="System.String"/> that holds the required from time field</param>
    /// <param name="ToTime">A <see cref="System.String"/> that holds the required to time field </param>
    /// <param name="PermissionTime">A <see cref="System.String"/> that holds the required date field</param>
    /// <param name="Reason">A <see cref="System.String"/> that holds the required permission reason</param>
    /// <param name="levelName">A <see cref="System.String"/> that holds the required employee  department</param>
    /// <param name="StatusType">A <see cref="System.String"/> that holds the required Application status typs like Pending, Forwarded,Approved, Deleted etc..</param>
    private void SendMail(long PermissionId, long LevelId, int intFirstLevelAuthorityId, int intSecondLevelAuthorityId, string strEmailIdReportingTo, string strEmailIdSanctionAuthority, string EmployeeEamilId, string NoOfHoursApplied, string FromTime, string ToTime, string PermissionTime, string Reason, string levelName, string StatusType)
    {
        try
        {
            MailMessage objMailMessage = new MailMessage();
            string strBody;
            string strStatus;
            DataTable dt = new DataTable();
            string script_Name = "Permission Modify Form";
            // The body comes from the stored "Permission Modify Form" template. Without it, an
            // alert is queued and checkEmail is cleared.
            dt = objLeaveApplicationEventData.GetEmailScripts(script_Name);
            if (dt.Rows.Count > 0)
            {

                string strPageUrl = Convert.ToString(Request.UrlReferrer);
                int LastIndex = strPageUrl.LastIndexOf('/');
                strPageUrl = strPageUrl.Substring(0, LastIndex - 1);
                LastIndex = strPageUrl.LastIndexOf('/');
                strPageUrl = strPageUrl.Substring(0, LastIndex + 1);
                string[] UrlInputs = strPageUrl.Split('/');
                string Server_IP = string.Empty;
                Server_IP = Convert.ToString(ConfigurationManager.AppSettings["ServerIP"]);
                strPageUrl = strPageUrl.Replace(Convert.ToString(UrlInputs[2]), Server_IP);

                string empid = lbl_EmployeeID.Text;

                strBody = Convert.ToString(dt.Rows[0]["ScriptText"]);

                objMailMessage.From = new MailAddress(ConfigurationManager.AppSettings.Get("FromId"));
                // The applicant is always copied, using the address kept by ViewDetails.
                objMailMessage.CC.Add(new MailAddress(Convert.ToString(ViewState["vsEmployeeEamilId"])));
                // Split If more emailids are there
                // Start
                string[] CCTo;
                string strTo = string.Empty;

                // Chooses the recipient by stored status. Pending and Forwarded go to the
                // reporting-to address. For Resend, vwReplyToPerson "1" also goes there, while "2"
                // goes to the sanction authority with the reporting-to copied. Other values leave
                // no To address.
                if (Convert.ToString(ViewState["StatusOfPermission"]) == "Pending" || Convert.ToString(ViewState["StatusOfPermission"]) == "Forwarded")
                {
                    strTo = strEmailIdReportingTo;
                }
                if (Convert.ToString(ViewState["StatusOfPermission"]) == "Resend") // Resend Status
                {
                    if (Convert.ToString(ViewState["vwReplyToPerson"]) == "1")
                    {
                        strTo = strEmailIdReportingTo;
                    }
                    if (Convert.ToString(ViewState["vwReplyToPerson"]) == "2")
                    {
                        strTo = strEmailIdSanctionAuthority;
                        objMailMessage.CC.Add(strEmailIdReportingTo);
                    }
                }

                if (strTo != string.Empty)
                {
                    // The To text may hold several addresses separated by semicolons.
                    CCTo = SplitCCTo(strTo);
                    MailAddressCollection toCollection = objMailMessage.To;
                    for (int iCounter = 0; iCounter < CCTo.Length; iCounter++)
                    {
                        MailAddress toAddress = new MailAddress(CCTo[iCounter]);
                        toCollection.Add(toAddress);
                    }
                }
                // End


                strStatus = string.Empty;
                // strStatus is still empty when this subject is built, so its status slot is
                // blank. A reply gets a different subject below.
                objMailMessage.Subject = "Permission Application - " + lbl_PermissionApplicationDate.Text + " | " + empid + " - " + lbl_EmployeeName.Text + " | " + strStatus + " - " + "Modified";
                if (Convert.ToString(ViewState["StatusOfPermission"]) == "Pending")
                {
                    strStatus = "Pending";
                }
                else if (Convert.ToString(ViewState["StatusOfPermission"]) == "Forwarded")
                {
                    strStatus = "Forwarded";
                }
                else if (Convert.ToString(ViewState["StatusOfPermission"]) == "Resend")
                {
                    strStatus = "Reply";
                    objMailMessage.Subject = "TimeCheck : " + levelName + " | " + lbl_EmployeeName.Text + " " + empid + " | Permission  | Reply";
                }

                DataSet dsLibraryForCC = new DataSet();

                bool CCFlag = false;
                // IntimationType from the save result selects the unplanned ("U") or planned ("P")
                // CC library for the employee's level and designation. The library's second table
                // holds the flag that adds the sanction authority.
                if (Convert.ToInt16(ViewState["IntimationType"]) == 1)//UnPlanned
                {

                    dsLibraryForCC = objCCGroup.GetCCEmailIds(Convert.ToInt16(ViewState["LevelId"]), Convert.ToInt16(ViewState["DesignationId"]), "U");//P-Planned,U-UnPlanned
                    if (dsLibraryForCC != null && dsLibraryForCC.Tables[1].Rows.Count > 0 && Convert.ToBoolean(dsLibraryForCC.Tables[1].Rows[0]["MailTo_SecondLevel_UnPlanned"]))
                    {
                        CCFlag = true;
                    }
                }
                else
                {
                    dsLibraryForCC = objCCGroup.GetCCEmailIds(Convert.ToInt16(ViewState["LevelId"]), Convert.ToInt16(ViewState["DesignationId"]), "P");//P-Planned,U-UnPlanned
                    if (dsLibraryForCC != null && dsLibraryForCC.Tables[1].Rows.Count > 0 && Convert.ToBoolean(dsLibraryForCC.Tables[1].Rows[0]["MailTo_SecondLevel_Planned"]))
                    {
                        CCFlag = true;
                    }
                }

                // Non-reply mail copies the whole library, plus the sanction authority for Pending
                // when the flag is set. A reply copies the library only when ModifyStatus shows
                // changed times.
                if (strStatus != "Reply")
                {
                    if (dsLibraryForCC != null && dsLibraryForCC.Tables.Count > 0 && dsLibraryForCC.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsLibraryForCC.Tables[0].Rows)
                        {
                            MailAddressCollection Member = objMailMessage.CC;
                            if (Convert.ToString(dr["EmailId"]) != string.Empty)
                            {
                                MailAddress Mem = new MailAddress(Convert.ToString(dr["EmailId"]));
                                Member.Add(Mem);
                            }

                        }
                    }
                    if (strStatus == "Pending")
                    {
                        if (CCFlag)
                        {
                            objMailMessage.CC.Add(new MailAddress(strEmailIdSanctionAuthority));
                        }
                    }
                }// Send Reply to same Person
                else if (strStatus == "Reply" && ViewState["ModifyStatus"] != null)
                {
                    if (Convert.ToBoolean(ViewState["ModifyStatus"]))
                    {
                        if (dsLibraryForCC != null && dsLibraryForCC.Tables.Count > 0 && dsLibraryForCC.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in dsLibraryForCC.Tables[0].Rows)
                            {
                                MailAddressCollection Member = objMailMessage.CC;
                                if (Convert.ToString(dr["EmailId"]) != string.Empty)
                                {
                                    MailAddress Mem = new MailAddress(Convert.ToString(dr["EmailId"]));
                                    Member.Add(Mem);
                                }

                            }
                        }
                    }

                }

                // Removes duplicates. To keeps each address once, and CC drops addresses that are
                // already in To or already seen, as MailAddress equality judges them. Both lists
                // are then rebuilt from the hashtables, whose enumeration order need not match
                // insertion order.
                Hashtable htEmailTo = new Hashtable();
                Hashtable htEmailCC = new Hashtable();

                int x = 0;
                int y = 0;

                foreach (MailAddress recipient in objMailMessage.To)
                {
                    if (!htEmailTo.ContainsValue(recipient))
                    {
                        htEmailTo.Add(x++, recipient);
                    }
                }
                foreach (MailAddress recipient in objMailMessage.CC)
                {
                    if (!htEmailCC.ContainsValue(recipient) && !htEmailTo.ContainsValue(recipient))
                    {
                        htEmailCC.Add(y++, recipient);
                    }
                }
                objMailMessage.To.Clear();
                objMailMessage.CC.Clear();

                foreach (DictionaryEntry entry in htEmailTo)
                {
                    objMailMessage.To.Add(Convert.ToString(entry.Value));
                }

                foreach (DictionaryEntry entry in htEmailCC)
                {
                    objMailMessage.CC.Add(Convert.ToString(entry.Value));
                }

                // End

                objMailMessage.Body = strBody.Replace("<<PermissionForm>>", rm.GetString("email_PermissionForm", ci));
                // Fills the template's placeholders. <<divMailThread>> receives the conversation
                // HTML, and <<LinkData>> receives a link carrying the permission id, level id and
                // status.
                objMailMessage.Body = objMailMessage.Body.Replace("<<lblEmployeeId>>", rm.GetString("email_EmployeeId", ci));
                objMailMessage.Body = objMailMessage.Body.Replace("<<EmployeeId>>", empid);
                objMailMessage.Body = objMailMessage.Body.Replace("<<lblEmployeeName>>", rm.GetString("email_EmployeeName", ci));
                objMailMessage.Body = objMailMessage.Body.Replace("<<EmployeeName>>", lbl_EmployeeName.Text);
                objMailMessage.Body = objMailMessage.Body.Replace("<<lblDepartment>>", "Department");
                objMailMessage.Body = objMailMessage.Body.Replace("<<Department>>", levelName);
                objMailMessage.Body = objMailMessage.Body.Replace("<<lblApplicationDate>>", "Application Date");
                objMailMessage.Body = objMailMessage.Body.Replace("<<ApplicationDate>>", lbl_PermissionApplicationDate.Text);
                objMailMessage.Body = objMailMessage.Body.Replace("<<lblPermissionDate>>", rm.GetString("Permission_PermissionDate", ci));
                objMailMessage.Body = objMailMessage.Body.Replace("<<PermissionDate>>", PermissionTime);
                objMailMessage.Body = objMailMessage.Body.Replace("<<lblNumberOfHoursApplied>>", rm.GetString("email_NumberOfHoursApplied", ci));
                objMailMessage.Body = objMailMessage.Body.Replace("<<NumberOfHoursApplied>>", Convert.ToString(NoOfHoursApplied));
                objMailMessage.Body = objMailMessage.Body.Replace("<<lblPermission>>", rm.GetString("Dash_Permission", ci));
                objMailMessage.Body = objMailMessage.Body.Replace("<<lblFromTime>>", rm.GetString("email_FromDate", ci));
                objMailMessage.Body = objMailMessage.Body.Replace("<<FromTime>>", FromTime);
                objMailMessage.Body = objMailMessage.Body.Replace("<<lblToTime>>", rm.GetString("email_ToDate", ci));
                objMailMessage.Body = objMailMessage.Body.Replace("<<ToTime>>", ToTime);
                objMailMessage.Body = objMailMessage.Body.Replace("<<lblStatus>>", rm.GetString("email_Status", ci));
                objMailMessage.Body = objMailMessage.Body.Replace("<<Status>>", strStatus);
                objMailMessage.Body = objMailMessage.Body.Replace("<<lblReason>>", rm.GetString("email_Reason", ci));
                objMailMessage.Body = objMailMessage.Body.Replace("<<Reason>>", Reason);
                objMailMessage.Body = objMailMessage.Body.Replace("<<divMailThread>>", strHtml);
                objMailMessage.Body = objMailMessage.Body.Replace("<<LinkData>>", Convert.ToString(Session["HostServerURL"]) + "?Permission_Id=" + PermissionId + "&LevelId=" + LevelId + "&ApprovalType=Permission&Status=" + strStatus + "&From_Date=&To_Date=strSwipeCardNo=&strEmployeeName=&strEmployeeCodeId=");



                // Sending errors and bad addresses fall into the catch, which queues an alert and
                // clears checkEmail.
                objClassCommon.SendMail(objMailMessage);
            }
            else
            {
                string confirm = string.Empty;
                confirm += "<script language='javascript'>";
                confirm = confirm + "alert('Permission Application " + StatusType + " ,Email not sent');";
                confirm += "location.replace('TA_UI_Transactions_LeavePermission.aspx');";
                confirm += "</script>";
                // Both failure paths register under the same key, so at most one such alert is
                // emitted per request.
                Page.RegisterStartupScript("AlertPAdd9966", confirm);

                checkEmail = false;

            }
        }
        catch
        {
            string confirm = string.Empty;
            confirm += "<script language='javascript'>";
            confirm = confirm + "alert('Permission Application " + StatusType + " ,Email not sent');";
            confirm += "location.replace('TA_UI_Transactions_LeavePermission.aspx');";
            confirm += "</script>";
            Page.RegisterStartupScript("AlertPAdd9966", confirm);
            checkEmail = false;
        }
    }
    /// <summary>    
    /// This Function is used to split the recipient email ids separated by ';'.    
    /// </summary>    
    /// <param name="CCTo">A<see cref="System.String"/> that Holds the email ids.</param>
    /// <returns>A <see cref="System.String[]"/> that Holds the separate email ids.</returns>
    private string[] SplitCCTo(string CCTo)
    {
        // Splits on semicolons. Two addresses joined by one semicolon give two entries, and a
        // trailing semicolon adds an empty entry, which MailAddress refuses.
        char[] chrArray = { ';' };
        string[] output = CCTo.Split(chrArray);
        return output;
    }

    /// <summary>
    /// This function is used to send mail to reporting to / report by when an employee applies for permission/ modify / cancels / takes action only when required data are passed.
    /// </summary>   
    /// <param name="strEmployeeEmailId">A <see cref="System.String"/> that holds the req. employee email id</param>
    /// <param name="ToMailId">A <see cref="System.String"/> that holds the req. mail id to which we are sending email</param>
    /// <param name="strEmailIdSanctioningAuthority">A <see cref="System.String"/> that holds the req. Second Authority email id</param>
    /// <param name="NoOfHoursApplied">A <see cref="System.String"/> that holds the req. number of Hours applied for</param>
    /// <param name="FromTime">A <see cref="System.String"/> that holds the req. from time value</param>
    /// <param name="ToTime">A <see cref="System.String"/> that holds the req. totime field</param>
    /// <param name="PermissionTime">A <see cref="System.String"/> that holds the req. date field</param>
    /// <param name="Reason">A <see cref="System.String"/> that holds the req. Permission reason</param>
    /// <param name="levelName">A <see cref="System.String"/> that holds the req. employee department</param>
    /// <param name="StatusType">A <see cref="System.String"/> that holds the req. status like Pending, Forwarded, Approved, Deleted etc..</param>
    private void SendMail(string strEmployeeEmailId, string ToMailId, string strEmailIdSanctioningAuthority, string NoOfHoursApplied, string FromTime, string ToTime, string PermissionTime, string Reason, string levelName, string StatusType)
    {
        // Builds the mail from the "New Permission Form" template, sends it to one recipient and
        // copies the employee. MailToReportingTo calls it with "deleted".
        try
        {
            //Instantiate MailMessage and SmtpClient objects
            MailMessage objMailMessage = new MailMessage();
            SmtpClient objSmtpClient = new SmtpClient();
            System.Net.Mime.ContentType mimeType = new System.Net.Mime.ContentType("text/plain");
            System.Net.Mime.ContentType mimeType1 = new System.Net.Mime.ContentType("text/html");
            string strBody;
            {
                strBody = "";
                DataTable dt = new DataTable();
                string EmpoyeeID = lbl_EmployeeID.Text;
                //Get the permission script content from the table
                string script_Name = "New Permission Form";
                dt = objLeaveApplicationEventData.GetEmailScripts(script_Name);
                if (dt.Rows.Count > 0)
                {
                    strBody = Convert.ToString(dt.Rows[0]["ScriptText"]);

                    objMailMessage.From = new MailAddress(ConfigurationManager.AppSettings.Get("FromId"));
                    // Empty recipient or employee addresses are skipped rather than added.
                    if (ToMailId != string.Empty)
                    {
                        objMailMessage.To.Add(new MailAddress(ToMailId));
                    }
                    if (strEmployeeEmailId != string.Empty)
                    {
                        objMailMessage.CC.Add(new MailAddress(strEmployeeEmailId));
                    }
                    // The lower-case status "deleted" gives the Deleted subject. Any other status
                    // gives Modified.
                    if (StatusType == "deleted")
                    {
                        objMailMessage.Subject = rm.GetString("email_PermissionForm", ci) + " - " + TxtPermissionDate.Text + " | " + EmpoyeeID + " - " + lbl_EmployeeName.Text + " | " + levelName + " -  Deleted";
                    }
                    else
                    {
                        objMailMessage.Subject = rm.GetString("email_PermissionForm", ci) + " - " + TxtPermissionDate.Text + " | " + EmpoyeeID + " - " + lbl_EmployeeName.Text + " | " + levelName + " -  Modified";
                    }

                    objMailMessage.Body = strBody.Replace("<<PermissionForm>>", rm.GetString("email_PermissionForm", ci));
                    objMailMessage.Body = objMailMessage.Body.Replace("<<lblEmployeeId>>", rm.GetString("email_EmployeeId", ci));
                    objMailMessage.Body = objMailMessage.Body.Replace("<<EmployeeId>>", EmpoyeeID);
                    objMailMessage.Body = objMailMessage.Body.Replace("<<lblEmployeeName>>", rm.GetString("email_EmployeeName", ci));
                    objMailMessage.Body = objMailMessage.Body.Replace("<<EmployeeName>>", lbl_EmployeeName.Text);
                    objMailMessage.Body = objMailMessage.Body.Replace("<<lblPermissionDate>>", rm.GetString("Permission_PermissionDate", ci));
                    objMailMessage.Body = objMailMessage.Body.Replace("<<PermissionDate>>", PermissionTime);
                    objMailMessage.Body = objMailMessage.Body.Replace("<<lblNumberOfHoursApplied>>", rm.GetString("email_NumberOfHoursApplied", ci));
                    objMailMessage.Body = objMailMessage.Body.Replace("<<NumberOfHoursApplied>>", Convert.ToString(NoOfHoursApplied));
                    objMailMessage.Body = objMailMessage.Body.Replace("<<lblPermission>>", rm.GetString("Dash_Permission", ci));
                    objMailMessage.Body = objMailMessage.Body.Replace("<<lblFromTime>>", rm.GetString("email_FromDate", ci));
                    objMailMessage.Body = objMailMessage.Body.Replace("<<FromTime>>", FromTime);
                    objMailMessage.Body = objMailMessage.Body.Replace("<<lblToTime>>", rm.GetString("email_ToDate", ci));
                    objMailMessage.Body = objMailMessage.Body.Replace("<<ToTime>>", ToTime);
                    objMailMessage.Body = objMailMessage.Body.Replace("<<lblReason>>", rm.GetString("email_Reason", ci));
                    objMailMessage.Body = objMailMessage.Body.Replace("<<Reason>>", Reason);
                    // Forwarded and Pending get an approval link built from the query id and the
                    // session LevelId. For other statuses the whole anchor is removed, which works
                    // only when the template contains it exactly as written here.
                    if (StatusType == "Forwarded" || StatusType == "Pending")
                    {
                        int iId = 0;
                        iId = Convert.ToInt32(Request.QueryString["Permission_Id"]);
                        objMailMessage.Body = objMailMessage.Body.Replace("<<LinkData>>", Convert.ToString(Session["HostServerURL"]) + "?Permission_Id=" + Convert.ToString(iId) + "&LevelId=" + Session["LevelId"] + "&Status=" + StatusType + "&ApprovalType=Permission");
                    }
                    else
                    {
                        string strHrefLink = "<a href=<<LinkData>>><font face=\"Arial\" size=\"2\">Click here for approval</font></a>";
                        objMailMessage.Body = objMailMessage.Body.Replace(strHrefLink, string.Empty);
                    }
                    objClassCommon.SendMail(objMailMessage);
                }
                else
                {
                    // A missing template shows its name and marks email as failed.
                    Message("Email Script is missing. Script Name: New Permission Form");
                    checkEmail = false;
                }
            }
        }
        catch
        {
            // Any failure queues an alert that returns to the list, and clears checkEmail.
            string confirm = string.Empty;
            confirm += "<script language='javascript'>";
            confirm = confirm + "alert('" + rm.GetString("Menu_Transactions_Permission", ci) + " " + StatusType + " ," + rm.GetString("Alert_Emailnotsent", ci) + "');";
            confirm += "location.replace('TA_UI_Transactions_LeavePermission.aspx');";
            confirm += "</script>";
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", confirm, false);

            checkEmail = false;
        }
    }


    /// <summary>
    /// Sets label, validator and button texts from the resources. Page_Load calls it on every
    /// request before any data is loaded.
    /// </summary>
    private void LoadStrings(System.Globalization.CultureInfo ci)
    {
        this.lbl_EmployeeID1.Text = rm.GetString("email_EmployeeId", ci);
        this.lbl_EmployeeName1.Text = rm.GetString("email_EmployeeName", ci);
        this.lbl_NumberofHoursapplied.Text = rm.GetString("email_NumberOfHoursApplied", ci);
        this.lbl_PermissionApplicationDate1.Text = rm.GetString("LeaveApplication_LeaveApplicationDate", ci);
        this.lbl_PermissionDate.Text = rm.GetString("Permission_PermissionDate", ci);
        this.lbl_PermisssionTime.Text = rm.GetString("Permission_PermissionTime", ci);
        this.lbl_Reason.Text = rm.GetString("email_Reason", ci);
        this.lbl_RemainingNumberofHours.Text = rm.GetString("Permission_RemaininigNumberOfHours", ci);
        this.lbl_StartTime.Text = rm.GetString("AllSwipes_FromTime", ci);
        this.lbl_EndTime.Text = rm.GetString("AllSwipes_ToTime", ci);
        this.lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);

        this.CustomValidator2.ErrorMessage = rm.GetString("Validator_LeavePermission_StartTime", ci);
        this.CustomValidator3.ErrorMessage = rm.GetString("Validator_LeavePermission_EndTime", ci);
        this.CustomValidator1.ErrorMessage = rm.GetString("Alert_SelectvalidPermissionDate", ci);

        this.lbl_HeaderPermission.Text = rm.GetString("Menu_Transactions_Permission", ci);
        btn_Modify.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        btn_Delete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);
        // The calculate button keeps an empty text.
        btn_CalculateHrs.Text = "";

    }


    /// <summary>
    /// Requires modify rights for the user group on rights entry 23, and shows Delete only with
    /// delete rights. No rights row, or a modify value other than 1, redirects to the landing page.
    /// </summary>
    private void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(23, Convert.ToInt32(Session["userGroup_Id"]), "");
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            if (ds_Checkuser.Tables[0].Rows[0]["modifyPrv"] == DBNull.Value || Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["modifyPrv"]) != 1)
            {
                Response.Redirect("TransactionLandingPage.aspx");
            }
            else
            {
                if (ds_Checkuser.Tables[0].Rows[0]["deletePrv"] == DBNull.Value || Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["deletePrv"]) != 1)
                {
                    btn_Delete.Visible = false;
                }
                else
                {
                    btn_Delete.Visible = true;
                }

            }
        }
        else
        {
            Response.Redirect("TransactionLandingPAge.aspx");
        }
    }

    /// <summary>
    /// Sends the deletion mail to the reporting authority.
    /// </summary>

    private void MailToReportingTo()
    {
        // Sends the deletion notice for the application's owner, whose id is read from
        // ViewState["vEmployeeId"], set on first load.
        string strEmployeeEmailId = string.Empty;
        string sEmployeeEmailId = string.Empty;
        string Employee = string.Empty;

        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
        gstrTimeFormat = Convert.ToString(Session["MTimeFormat"]);
        // The status text "deleted" selects the Deleted subject in the short SendMail.
        strStatusType = "deleted";

        // Supplies the owner's level name and email. When no row comes back, both stay empty and
        // the mail has no copy recipient.
        ds_EmployeeDetails = objLeaveApplicationEventData.GetEmployeeDetails(Convert.ToInt32(ViewState["vEmployeeId"]));
        if (ds_EmployeeDetails.Tables[0].Rows.Count > 0)
        {
            strlevelName = Convert.ToString(ds_EmployeeDetails.Tables[0].Rows[0]["levelName"]);
            strEmployeeEmailId = Convert.ToString(ds_EmployeeDetails.Tables[0].Rows[0]["emailId"]);
        }

        ds_EmailIdOfReportingTo = objPermissionEventData.SelectMailIdOfReportingTo(Convert.ToInt32(ViewState["vEmployeeId"]));



        dsEmailIdOfSanctionAuthority = objPermissionEventData.SelectMailIdOfSanctionAuthority(Convert.ToInt32(ViewState["vEmployeeId"]));



        sEmployeeEmailId = string.Empty;
        if (dsEmailIdOfSanctionAuthority != null && dsEmailIdOfSanctionAuthority.Tables.Count > 0 && dsEmailIdOfSanctionAuthority.Tables[0].Rows.Count > 0 && dsEmailIdOfSanctionAuthority.Tables[0].Rows[0]["EmailId"] != DBNull.Value && Convert.ToString(dsEmailIdOfSanctionAuthority.Tables[0].Rows[0]["EmailId"]) != "")
        {
            sEmployeeEmailId = Convert.ToString(dsEmailIdOfSanctionAuthority.Tables[0].Rows[0]["EmailId"]);
            int Employee_Id = int.Parse(Convert.ToString(dsEmailIdOfSanctionAuthority.Tables[0].Rows[0]["Employee_Id"]));
        }

        // Mail is sent only when the reporting-to row has a non-empty email. That address becomes
        // the To, and the owner's email the copy.
        if (ds_EmailIdOfReportingTo.Tables[0].Rows.Count > 0 && ds_EmailIdOfReportingTo.Tables[0].Rows[0]["EmailId"] != DBNull.Value && Convert.ToString(ds_EmailIdOfReportingTo.Tables[0].Rows[0]["EmailId"]) != string.Empty)
        {

            strEmailIdReportingTo = Convert.ToString(ds_EmailIdOfReportingTo.Tables[0].Rows[0]["EmailId"]);
            int Employee_Id = int.Parse(Convert.ToString(ds_EmailIdOfReportingTo.Tables[0].Rows[0]["Employee_Id"]));

            // Hours come from the original times kept by ViewDetails, so the notice reports the
            // stored duration even if the fields were edited.
            strFromDateTime = objClassCommon.DateTimeConvertion(gstrDateFormat + " " + gstrTimeFormat, Convert.ToString(ViewState["vPermissionFromTime"]), "B");
            strToDateTime = objClassCommon.DateTimeConvertion(gstrDateFormat + " " + gstrTimeFormat, Convert.ToString(ViewState["vPermissionToTime"]), "B");
            dNumberOfHoursApplied = this.CalculateNumberOfHoursApplied(strFromDateTime, strToDateTime);

            // Send Mail
            SendMail(strEmployeeEmailId, strEmailIdReportingTo, sEmployeeEmailId, dNumberOfHoursApplied, txt_StartTime.Text, txt_EndTime.Text, TxtPermissionDate.Text, Convert.ToString(ViewState["vReason"]), strlevelName, strStatusType);
        }
    }

    /// <summary>
    /// Shows one text as a browser alert, placed inside single quotes unchanged. Startup scripts
    /// are keyed by type and key, and this shares the key "Alert" with most alerts on the page, so
    /// when two are registered in one request only the first appears.
    /// </summary>
    private void Message(string messageContent)
    {
        string script = "<script language='javascript' type='text/javascript'>";
        script = script + "alert('" + messageContent + "');";
        script = script + " </script>";
        ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", script, false);
    }

    /// <summary>
    /// Reads "h:mm" text as minutes. "07:30" gives 7 * 60 + 30 = 450, and an empty side counts as
    /// zero, so ":15" gives 15. Text without a colon, or parts outside the Int16 range, throw, and
    /// the exception is passed on.
    /// </summary>
    public int ConvertHoursMinsToMinutes(string inHoursMins)
    {
        int inTotalMinutes = 0;
        int inHour = 0;
        int inMinutes = 0;
        try
        {
            inTotalMinutes = 0;
            inHour = 0;
            inMinutes = 0;
            string[] oStrHoursMins = inHoursMins.Split(new Char[] { ':' });
            if (Convert.ToString(oStrHoursMins[0]) != string.Empty)
            {
                inHour = Int16.Parse(oStrHoursMins[0]);
            }
            if (Convert.ToString(oStrHoursMins[1]) != string.Empty)
            {
                inMinutes = Int16.Parse(oStrHoursMins[1]);
            }

            inTotalMinutes = (inHour * 60) + inMinutes;
            return inTotalMinutes;
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Formats minutes as two-digit "HH:mm" text. For example, 450 splits into 7 hours and 30
    /// minutes, giving "07:30".
    /// </summary>
    public string ConvertMinutesToHoursMins(double inTotalMinutes)
    {
        string strConvertHoursMins = "00:00";
        try
        {
            double doubleHour = Math.Floor(inTotalMinutes / 60);
            double doubleRemainingMinutes = inTotalMinutes % 60;
            int intHour = Convert.ToInt32(doubleHour);
            int intMinutes = Convert.ToInt32(doubleRemainingMinutes);
            // Rounding the minutes can reach 60. For example, 119.7 minutes gives hour 1 and 59.7
            // minutes, which rounds to 60, so this branch turns the result into "02:00".
            if (Convert.ToInt32(doubleRemainingMinutes) >= 60)
            {
                intMinutes = Convert.ToInt32(doubleRemainingMinutes) % 60;
                intHour += Convert.ToInt32(doubleRemainingMinutes) / 60;
            }

            strConvertHoursMins = intHour.ToString("00") + ":" + intMinutes.ToString("00");
        }
        catch (Exception ex)
        {
            throw ex;
        }

        return strConvertHoursMins;
    }
    /// <summary>
    /// Rebuilds the conversation table in divLeaveConversation from the rows for the query's
    /// Permission_Id. At the same time it fills a matching DataTable, which buildPage turns into
    /// strHtml for the mail. Handlers call it again before showing alerts because controls added in
    /// code are not kept across postbacks.
    /// </summary>
    private void ControlCreation()
    {
        // Clearing first stops a second call in the same request from adding the table twice.
        divLeaveConversation.Controls.Clear();

        DataTable dt = new DataTable();
        dt.TableName = "dtReplyResend";
        DataColumn TimeStamp = new DataColumn("Date");
        DataColumn CommentsBy = new DataColumn("Comments By");
        DataColumn Comments = new DataColumn("Comments");

        dt.Columns.Add(TimeStamp);
        dt.Columns.Add(CommentsBy);
        dt.Columns.Add(Comments);
        DataRow dr;

        DataSet ds_dtLogView = new DataSet();
        ds_dtLogView = objPermissionEventData.GetPermissionConversation(Convert.ToInt32(Request.QueryString["Permission_Id"]));

        if (ds_dtLogView != null && ds_dtLogView.Tables[0].Rows.Count > 0)
        {
            Table dynamicTable = new Table();
            dynamicTable.CssClass = "table das-table1";
            TableHeaderRow rowdata = new TableHeaderRow();
            rowdata.CssClass = "empheader";

            TableHeaderCell tdate = new TableHeaderCell();
            tdate.Text = rm.GetString("TerminalDataType_Date_And_Time", ci);
            rowdata.Cells.Add(tdate);

            TableHeaderCell tCommentsBy = new TableHeaderCell();
            tCommentsBy.Text = rm.GetString("leaveConversationHeading1", ci);
            rowdata.Cells.Add(tCommentsBy);

            TableHeaderCell tComments = new TableHeaderCell();
            tComments.Text = rm.GetString("leaveConversationHeading2", ci);
            rowdata.Cells.Add(tComments);
            dynamicTable.Rows.Add(rowdata);

            if (ds_dtLogView.Tables[0].Rows.Count > 0)
            {
                int iCounter = 0;
                foreach (DataRow drLeaveConversation in ds_dtLogView.Tables[0].Rows)
                {
                    dr = dt.NewRow();
                    TableRow row = new TableRow();
                    TableCell date = new TableCell();
                    Label lblDate = new Label();
                    date.BorderWidth = 1;
                    date.Width = 200;
                    // Each label id carries the row counter so that ids stay unique within the
                    // panel.
                    lblDate.ID = "lblLeaveConversationRepliedOn" + iCounter.ToString();
                    lblDate.Text = Convert.ToDateTime(drLeaveConversation["TimeStamp"]).ToString(Convert.ToString(Session["MDateFormat"])) +
                        " " + Convert.ToDateTime(drLeaveConversation["TimeStamp"]).ToString(Convert.ToString(Session["MTimeFormat"]));
                    dr["Date"] = Convert.ToDateTime(drLeaveConversation["TimeStamp"]).ToString(Convert.ToString(Session["MDateFormat"])) + " " + Convert.ToDateTime(drLeaveConversation["TimeStamp"]).ToString(Convert.ToString(Session["MTimeFormat"]));
                    date.Controls.Add(lblDate);
                    row.Cells.Add(date);

                    TableCell CommentsByCell = new TableCell();
                    Label lblCommentsBy = new Label();

                    CommentsByCell.Width = 200;
                    lblCommentsBy.ID = "lblLeaveConversationCommentsBy" + iCounter.ToString();
                    // The commenter's name is looked up from Emp_Id, for both the page and the
                    // mail table.
                    lblCommentsBy.Text = objLeaveApplicationEventData.GetEmployeeName(Convert.ToInt32(drLeaveConversation["Emp_Id"]));
                    dr["Comments By"] = objLeaveApplicationEventData.GetEmployeeName(Convert.ToInt32(drLeaveConversation["Emp_Id"]));
                    CommentsByCell.Controls.Add(lblCommentsBy);
                    row.Cells.Add(CommentsByCell);

                    TableCell comments = new TableCell();
                    Label lblComments = new Label();
                    lblComments.ID = "lblLeaveConversationComments" + iCounter.ToString();
                    // Comments are HTML-encoded for the page and for the mail table, because
                    // buildPage inserts cell text as it is.
                    lblComments.Text = HttpUtility.HtmlEncode(Convert.ToString(drLeaveConversation["Comments"]));
                    dr["Comments"] = HttpUtility.HtmlEncode(Convert.ToString(drLeaveConversation["Comments"]));
                    comments.Controls.Add(lblComments);
                    row.Cells.Add(comments);

                    dynamicTable.Rows.Add(row);
                    iCounter++;
                    dt.Rows.Add(dr);
                }
            }
            divLeaveConversation.Controls.Add(dynamicTable);
        }


        // strHtml is set only when a conversation exists, and stays empty otherwise.
        if (ds_dtLogView.Tables[0].Rows.Count > 0)
        {
            strHtml = buildPage("Test", dt);
        }

    }
    /// <summary>
    /// Renders a DataTable as a standalone HTML page. It has one header row of column names and one
    /// row per data row, with every cell placed as text inside a font tag.
    /// </summary>
    public string buildPage(string strPageTitle, DataTable myDT)
    {
        StringBuilder sbWriter = new StringBuilder();
        sbWriter.Append("<html>");
        sbWriter.Append("<head>");
        sbWriter.Append("<title>" + strPageTitle + "</title>");
        sbWriter.Append("<style type='text/css'>");
        sbWriter.Append(".Header {color: #FFFFFF; font-family: Arial;font-size: x-small;font-weight: bold;}");
        sbWriter.Append(".rows {font-family: Arial; font-size: x-small;background-color:#FFE3B9}");
        sbWriter.Append(".rowsNew {font-family: Arial; font-size: x-small;background-color:#FFEED5}");
        sbWriter.Append("</style>");
        sbWriter.Append("</head>");
        sbWriter.Append("<body>");
        sbWriter.Append("<table border='1' cellpadding='2' style='border-collapse: collapse' bordercolor='#666666' width='700'>");
        sbWriter.Append("  <tr bgcolor='#003466'>");

        foreach (DataColumn myColumn in myDT.Columns)
        {
            sbWriter.Append("<td><span class='Header'>" + Convert.ToString(myColumn.ColumnName) + "</span></td>");
        }

        sbWriter.Append("  </tr>");
        int k = 0;
        int j = 0;
        foreach (DataRow myRow in myDT.Rows)
        {
            j = 0;
            if (k % 2 == 0)
            {
                sbWriter.Append("  <tr>");
            }
            else
            {
                sbWriter.Append("  <tr>");
            }

            foreach (DataColumn myColumn in myDT.Columns)
            {
                // The third column (index 2, Comments in ControlCreation's table) gets a fixed
                // 250px width. The other columns get 30%.
                if (j == 2)
                {
                    sbWriter.Append("<td width='250px'><font face='Arial' size='2'>" + Convert.ToString(myRow[myColumn.ColumnName]) + "</font></td>");
                }
                else
                {
                    sbWriter.Append("<td width='30%'><font face='Arial' size='2'>" + Convert.ToString(myRow[myColumn.ColumnName]) + "</font></td>");
                }
                j++;
            }
            sbWriter.Append("  </tr>");
            k++;
        }
        sbWriter.Append("</table>");
        sbWriter.Append("</body>");
        sbWriter.Append("</html>");
        return Convert.ToString(sbWriter);
    }

    /// <summary>
    /// Two-step print for package id "155". The first click, with the hidden field empty, only asks
    /// for confirmation in the browser; the script then sets the field and clicks Print again. On
    /// that second postback, "true" builds the slip from the Session copy and clears the field.
    /// </summary>
    protected void btn_print_Click(object sender, EventArgs e)
    {
        if (Convert.ToString(Session["packageID"]) != "")
        {
            if (Convert.ToString(Session["packageID"]) == "155")
            {
                if (PolicyExistsEmployees.Value == string.Empty)
                {
                    AddJavascriptCode();
                }
                else if (PolicyExistsEmployees.Value == "true")
                {
                    // prevDs is empty on a postback, so the rows saved by ViewDetails are taken
                    // back from Session.
                    prevDs = (DataSet)Session["Prev_PermissionDetails"];
                    GenerateEmployeeTableControls(prevDs);
                    PolicyExistsEmployees.Value = "";

                }
            }
        }
    }
    private void AddJavascriptCode()
    {
        // ClientID gives the rendered ids of the hidden field and the Print button, so the script
        // can find them. OK writes "true", Cancel writes "cancel", and both submit the page again.
        string script = " objHiddenField = document.getElementById('" + PolicyExistsEmployees.ClientID + "'); objSubmit = document.getElementById('" + btn_print.ClientID + "'); if(confirm('Do You want to print this application?') == true){ objHiddenField.value = 'true'; objSubmit.click();}else { objHiddenField.value = 'cancel'; objSubmit.click();}";
        ScriptManager.RegisterStartupScript(this, this.GetType(), "confirm1", script, true);

    }
    /// <summary>
    /// Fills the stored "PermissionApplication_Print" template with the employee and up to five
    /// applications. It keeps the result in the panel and in Session, then opens Print.aspx in a
    /// new window.
    /// </summary>
    private void GenerateEmployeeTableControls(DataSet savedds)
    {
        string newtext = "";
        DataTable dt = new DataTable();
        dt = objLeaveApplicationEventData.GetEmailScripts("PermissionApplication_Print");
        if (dt.Rows.Count > 0)
        {
            newtext = Convert.ToString(dt.Rows[0]["ScriptText"]);
            // The employee fields come from ViewState values that GetEmployeeName set on first
            // load.
            newtext = newtext.Replace("<<employeeidfield>>", Convert.ToString(ViewState["vsEmpID"]));
            newtext = newtext.Replace("<<employeenamefield>>", Convert.ToString(ViewState["vsEmpFirstName"]) + " " + Convert.ToString(ViewState["vsEmpLastName"]));
            newtext = newtext.Replace("<<departmentnamefield>>", Convert.ToString(ViewState["vslevelName"]));
            //control creation

            DataSet ds = savedds;
            // Only the last five rows are printed. With 7 rows, index runs from 2 to 6 while
            // counter runs from 1 to 5.
            int count = ds.Tables[0].Rows.Count > 5 ? ds.Tables[0].Rows.Count - 5 : 0;
            int counter = 1;
            for (int index = count; index < ds.Tables[0].Rows.Count; index++)
            {
                string replacingtext = "<hr id='hr" + counter + "' style='display: none;";
                string strreplacingTab = "<hr id='hr" + counter + "' style='";

                // The template's blocks table1 to table5 and hr1 to hr5 start hidden. Each printed
                // row unhides its own pair, so unused blocks stay hidden.
                newtext = newtext.Replace("<table id='table" + counter + "' style='display: none'>", "<table id='table" + counter + "'>");
                newtext = newtext.Replace("<hr id='hr" + counter + "' style='display: none;", "<hr id='hr" + counter + "' style='");
                newtext = newtext.Replace("<<date" + counter + ">>", Convert.ToString(ds.Tables[0].Rows[index]["Permission_Date"]));
                // The in-time slot receives Permission_ToTime, which for the current row is the
                // last five characters of the end time.
                newtext = newtext.Replace("<<intime" + counter + ">>", Convert.ToString(ds.Tables[0].Rows[index]["Permission_ToTime"]));
                newtext = newtext.Replace("<<latehours" + counter + ">>", Convert.ToString(ds.Tables[0].Rows[index]["No_Of_Hours"]));
                newtext = newtext.Replace("<<reason" + counter + ">>", HttpUtility.HtmlEncode(Convert.ToString(ds.Tables[0].Rows[index]["Permission_Reason"])));
                newtext = newtext.Replace("<<receiveddate" + counter + ">>", Convert.ToString(ds.Tables[0].Rows[index]["Permission_AppliedDate"]));
                counter++;
            }
            // The filled template becomes one literal control, so the panel carries raw markup to
            // the print page.
            pn.Controls.Add(new LiteralControl(newtext));
            Session["ctrl"] = pn;
            string script2 = "";
            script2 += "<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>";
            script2 += "<meta http-equiv='X-UA-Compatible' content='IE=edge' />";
            script2 += "<script language='javascript'>";
            script2 += "window.open('Print.aspx','','left=10px, top=60px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
            script2 += "</script>";
            // Response.Write puts the doctype, meta tag and window.open script straight into the
            // response output.
            Response.Write(script2);
        }
        else
        {
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + "Table script is missing,contact support team of timecheck" + "');", true);
            return;
        }
    }
    /// <summary>
    /// Builds the slip in code instead of from a template: a title, an employee header table, then
    /// the permission and signature tables. The last of these stores the panel and opens the print
    /// window.
    /// </summary>
    private void GenerateEmployeeTableControlsWithoutDatabaseConnectivity(DataSet savedds, string s)
    {
        Label Title = new Label();
        Title.Text = "Permission Request Slip";
        Title.Style.Add("font-size", "25px");
        //header
        Table newTable = new Table();

        newTable.CellPadding = 5;
        newTable.CellSpacing = 0;
        newTable.Width = Unit.Pixel(600);
        newTable.Style.Add("border", "1px solid black");

        TableHeaderRow Row1 = new TableHeaderRow();
        Row1.Font.Size = 10;

        TableCell Cell1 = new TableCell();
        Cell1.Font.Size = 10;

        Cell1.Attributes.Add("style", "width:15%;height:10px;border:1px solid black");
        TableCell Cell2 = new TableCell();
        Cell2.Font.Size = 10;

        Cell2.Attributes.Add("style", "width:28%;height:10px;border:1px solid black");
        TableCell Cell3 = new TableCell();
        Cell3.Font.Size = 10;

        Cell3.Attributes.Add("style", "width:28%;height:10px;border:1px solid black");
        TableCell Cell4 = new TableCell();
        Cell4.Font.Size = 10;

        Cell4.Attributes.Add("style", "width:28%;height:10px;border:1px solid black");
        Cell1.Text = "Employee ID";
        Cell2.Text = "Employee Name";
        Cell3.Text = "Department Name";
        Cell4.Text = "DivShortForm";

        Row1.Cells.Add(Cell1);
        Row1.Cells.Add(Cell2);
        Row1.Cells.Add(Cell3);
        Row1.Cells.Add(Cell4);

        newTable.Rows.Add(Row1);

        TableHeaderRow Row2 = new TableHeaderRow();
        Row2.Style.Add("border", "1px solid black");
        Row2.Font.Size = 10;

        TableCell Cell5 = new TableCell();
        Cell5.Attributes.Add("style", "width:10%;height:10px;border:1px solid black;background-color:silver");
        Cell5.Font.Size = 10;

        TableCell Cell6 = new TableCell();
        Cell6.Attributes.Add("style", "width:10%;height:10px;border:1px solid black;background-color:silver");
        Cell6.Font.Size = 10;

        TableCell Cell7 = new TableCell();
        Cell7.Attributes.Add("style", "width:10%;height:10px;border:1px solid black;background-color:silver");
        Cell7.Font.Size = 10;

        TableCell Cell8 = new TableCell();
        Cell8.Attributes.Add("style", "width:10%;height:10px;border:1px solid black;background-color:silver");
        Cell8.Font.Size = 10;

        Cell5.Text = Convert.ToString(ViewState["vsEmpID"]);
        Cell6.Text = Convert.ToString(ViewState["vsEmpFirstName"]) + " " + Convert.ToString(ViewState["vsEmpLastName"]);
        Cell7.Text = Convert.ToString(ViewState["vslevelName"]);
        Cell8.Text = "";

        Row2.Cells.Add(Cell5);
        Row2.Cells.Add(Cell6);
        Row2.Cells.Add(Cell7);
        Row2.Cells.Add(Cell8);

        newTable.Rows.Add(Row2);

        pn.Controls.Add(Title);
        pn.Controls.Add(newTable);
        GeneratePermissionTableControls(savedds);
    }
    /// <summary>
    /// Adds one small table per printed application, each with a heading row and a label row above
    /// a value row, separated by horizontal rules, then hands over to
    /// GenerateSignatureTableControls.
    /// </summary>
    private void GeneratePermissionTableControls(DataSet savedds)
    {
        DataSet ds = savedds;
        // Uses the same five-row window as the template path: with 8 rows, indexes 3 to 7 are
        // printed.
        int count = ds.Tables[0].Rows.Count > 5 ? ds.Tables[0].Rows.Count - 5 : 0;

        for (int index = count; index < ds.Tables[0].Rows.Count; index++)
        {
            Table newTable = new Table();

            newTable.CellPadding = 5;
            newTable.CellSpacing = 0;
            newTable.Width = Unit.Pixel(600);
            newTable.Height = Unit.Pixel(80);

            // Only the table for index 0 lacks the negative top margin, so it sits at its normal
            // position.
            if (index == 0)
            {
                newTable.Attributes.Add("style", "width: 600px;height:60px;");
            }
            else
            {
                newTable.Attributes.Add("style", "margin-top:-5px;width: 600px;height:60px;");
            }
            for (int i = 1; i <= 2; i++)
            {
                TableRow row = new TableRow();
                if (i == 1)
                {
                    TableCell cell = new TableCell();
                    // The heading name comes from permissionHeader at index + 1. For example,
                    // index 0 gives "FIRST PERMISSION".
                    cell.Text = Enum.GetName(typeof(permissionHeader), (index + 1)) + " PERMISSION";
                    cell.Attributes.Add("style", "margin-left:-5px;text-decoration: underline;");

                    cell.Font.Size = 10;
                    cell.Font.Bold = true;
                    cell.ColumnSpan = 5;
                    row.Cells.Add(cell);
                    newTable.Rows.Add(row);
                }
                else
                {
                    TableCell cell1 = new TableCell();
                    cell1.Attributes.Add("style", "width:15%;height:10px;border:1px solid black");
                    cell1.Font.Size = 10;
                    TableCell cell2 = new TableCell();
                    cell2.Font.Size = 10;
                    cell2.Attributes.Add("style", "width:10%;height:10px;border:1px solid black");
                    TableCell cell3 = new TableCell();
                    cell3.Font.Size = 10;
                    cell3.Attributes.Add("style", "width:18%;height:10px;border:1px solid black");
                    TableCell cell4 = new TableCell();
                    cell4.Font.Size = 10;
                    cell4.Attributes.Add("style", "width:37%;height:10px;border:1px solid black");
                    TableCell cell5 = new TableCell();
                    cell5.Font.Size = 10;
                    cell5.Attributes.Add("style", "width:20%;height:10px;border:1px solid black");
                    cell1.Text = "DATE";
                    cell2.Text = "INTIME";
                    cell3.Text = "LATE HOURS";
                    cell4.Text = "REASON";
                    cell5.Text = "RECEIVED DATE";
                    row.Cells.Add(cell1);
                    row.Cells.Add(cell2);
                    row.Cells.Add(cell3);
                    row.Cells.Add(cell4);
                    row.Cells.Add(cell5);
                    newTable.Rows.Add(row);

                    TableRow row1 = new TableRow();
                    cell5.Font.Size = 10;

                    TableCell cell7 = new TableCell();
                    cell7.Font.Size = 10;
                    cell7.Attributes.Add("style", "width:15%;height:10px;border:1px solid black");
                    TableCell cell8 = new TableCell();
                    cell8.Font.Size = 10;
                    cell8.Attributes.Add("style", "width:10%;height:10px;border:1px solid black");
                    TableCell cell9 = new TableCell();
                    cell9.Font.Size = 10;
                    cell9.Attributes.Add("style", "width:18%;height:10px;border:1px solid black");
                    TableCell cell10 = new TableCell();
                    cell10.Font.Size = 10;
                    cell10.Attributes.Add("style", "width:37%;height:10px;border:1px solid black");
                    TableCell cell11 = new TableCell();
                    cell11.Font.Size = 10;
                    cell11.Attributes.Add("style", "width:20%;height:10px;border:1px solid black");
                    cell7.Text = Convert.ToString(ds.Tables[0].Rows[index]["Permission_Date"]);
                    cell8.Text = Convert.ToString(ds.Tables[0].Rows[index]["Permission_ToTime"]);
                    cell9.Text = Convert.ToString(ds.Tables[0].Rows[index]["No_Of_Hours"]);
                    cell10.Text = HttpUtility.HtmlEncode(Convert.ToString(ds.Tables[0].Rows[index]["Permission_Reason"]));
                    cell11.Text = Convert.ToString(ds.Tables[0].Rows[index]["Permission_AppliedDate"]);
                    row1.Cells.Add(cell7);
                    row1.Cells.Add(cell8);
                    row1.Cells.Add(cell9);
                    row1.Cells.Add(cell10);
                    row1.Cells.Add(cell11);
                    newTable.Rows.Add(row1);
                }

            }
            pn.Controls.Add(newTable);
            pn.Controls.Add(new LiteralControl("<hr style='width: 598px; margin-top:5px;margin-left: 0px; background-color: Gray; color: Gray; height: 2px;' />"));
        }
        GenerateSignatureTableControls();
    }


    /// <summary>
    /// Appends a four-column signature table with an empty 80-point row for signing. It then stores
    /// the finished panel in Session["ctrl"] and writes the script that opens Print.aspx, so it
    /// must run after every other part has been added to pn.
    /// </summary>
    private void GenerateSignatureTableControls()
    {
        Table newTable = new Table();
        newTable.Width = Unit.Pixel(600);
        newTable.CellPadding = 5;
        newTable.CellSpacing = 0;

        TableHeaderRow Row1 = new TableHeaderRow();
        Row1.Attributes.Add("style", "width:10%;height:10px;border:1px solid black;text-align: center;");
        Row1.Font.Size = 10;

        TableCell Cell1 = new TableCell();
        Cell1.Attributes.Add("style", "width:10%;height:10px;border:1px solid black;text-align: center;");
        Cell1.Font.Size = 10;

        TableCell Cell2 = new TableCell();
        Cell2.Attributes.Add("style", "width:10%;height:10px;border:1px solid black;text-align: center;");
        Cell2.Font.Size = 10;

        TableCell Cell3 = new TableCell();
        Cell3.Attributes.Add("style", "width:10%;height:10px;border:1px solid black;text-align: center;");
        Cell3.Font.Size = 10;

        TableCell Cell4 = new TableCell();
        Cell4.Attributes.Add("style", "width:10%;height:10px;border:1px solid black;text-align: center;");
        Cell4.Font.Size = 10;

        Cell1.Text = "Employee Signature";
        Cell2.Text = "HOD Signature";
        Cell3.Text = "IAD Signature";
        Cell4.Text = "HR Signature";

        Row1.Cells.Add(Cell1);
        Row1.Cells.Add(Cell2);
        Row1.Cells.Add(Cell3);
        Row1.Cells.Add(Cell4);
        newTable.Rows.Add(Row1);

        TableHeaderRow Row2 = new TableHeaderRow();
        Row2.Style.Add("border", "1px solid black");
        // The second row and each of its cells are 80 points high, leaving space for handwritten
        // signatures.
        Row2.Height = (Unit.Point(80));

        TableCell Cell5 = new TableCell();
        Cell5.Attributes.Add("style", "width:10%;height:10px;border:1px solid black");
        Cell5.Height = (Unit.Point(80));

        TableCell Cell6 = new TableCell();
        Cell6.Attributes.Add("style", "width:10%;height:10px;border:1px solid black");
        Cell6.Height = (Unit.Point(80));

        TableCell Cell7 = new TableCell();
        Cell7.Attributes.Add("style", "width:10%;height:10px;border:1px solid black");
        Cell7.Height = (Unit.Point(80));

        TableCell Cell8 = new TableCell();
        Cell8.Attributes.Add("style", "width:10%;height:10px;border:1px solid black");
        Cell8.Height = (Unit.Point(80));

        Row2.Cells.Add(Cell5);
        Row2.Cells.Add(Cell6);
        Row2.Cells.Add(Cell7);
        Row2.Cells.Add(Cell8);

        newTable.Rows.Add(Row2);
        pn.Controls.Add(newTable);

        Session["ctrl"] = pn;
        string script2 = "";
        script2 += "<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>";
        script2 += "<meta http-equiv='X-UA-Compatible' content='IE=edge' />";
        script2 += "<script language='javascript'>";
        script2 += "window.open('Print.aspx','','left=10px, top=60px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
        script2 += "</script>";
        Response.Write(script2);
    }
}
