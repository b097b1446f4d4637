/*
 * Handles the form for applying for a permission of some hours on one date. Page_Load localizes
 * the labels, passes localized alert texts to client scripts, checks add rights, loads the current
 * and next year settings, and decides whether the user picks an employee or applies for
 * themselves. On Save, btn_add_Click converts the entered date and times, then checks the year
 * range, past dates, monthly and per-instance hour limits, shift halves and clashes with leave
 * before inserting the record. It then derives an approval status from license flags and approval
 * settings, sends mail through SendMail and template notifications, and shows one redirecting
 * alert. Fields such as iInsertFlag, checkEmail, blnCheckSMS and the year-setting strings carry
 * state between these steps within one request.
 */
using System;
using System.Data;
using System.Resources;
using System.Threading;
using System.Globalization;
using System.Net.Mail;
using System.Configuration;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.Data.SqlClient;
using System.Collections;
using System.Reflection;


public partial class Transactions_TA_UI_Transactions_LeavePermissionAdd : Base.BasePage, IRequiresSessionState
{
    #region Class_VariableDefinition

    /// <summary>
    /// Set in Page_Load from the active-language session value before any other code runs, and used
    /// by every localized lookup in the page, including the alerts built in the validators,
    /// CheckRemainingHours and SendMail.
    /// </summary>
    ResourceManager rm = null;
    CultureInfo ci = null;
    /// <summary>
    /// objCommon is used only for TimezoneGetDateTime; objClassCommon at the line below serves
    /// every other common helper call.
    /// </summary>
    cls_Common objCommon = new cls_Common();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();

    /// <summary>
    /// Data-access objects, created fresh with each page instance, so none of their state survives
    /// between requests.
    /// </summary>
    EmployeeEventData objEmployeeEventData = new EmployeeEventData();
    LeaveApplicationEventData objLeaveApplicationEventData = new LeaveApplicationEventData();
    LeaveEventData objLeaveEventData = new LeaveEventData();
    cls_Common objClassCommon = new cls_Common();
    PermissionEventData objPermissionEventData = new PermissionEventData();

    Rpt_Common rptcommon = new Rpt_Common();

    DataSet ds_LeaveType = new DataSet();
    DataSet ds_HoursAlreadyTaken = new DataSet();
    /// <summary>
    /// Filled by CheckRemainingHours from the employee's leave policy. btn_add_Click later reads
    /// its PermissionBeforeLeave and PermissionAfterLeave columns, so CheckRemainingHours must run
    /// before those checks.
    /// </summary>
    DataSet ds_MaxNoOfHours = new DataSet();
    #region AddRights
    /// <summary>
    /// Id of the inserted permission. It stays 0 until InsertPermissionHours returns one, and the
    /// outer catch in btn_add_Click uses that 0 to decide whether to rethrow.
    /// </summary>
    int intPermissionId;
    string strFromTime;
    string strEndTime;
    string strReason;
    #endregion
    #region Constructor


    #endregion
    /// <summary>
    /// Monthly hour allowance as "HH:mm". CheckRemainingHours overwrites it for each policy row, so
    /// the last row wins, and it becomes "00:00" when that row's value is null.
    /// </summary>
    string MaxPermitHours;

    /// <summary>
    /// Filled in btn_add_Click after insertion; their first rows give the sanction authority and
    /// reporting-to addresses handed to SendMail.
    /// </summary>
    DataSet dsEmailIdOfSanctionAuthority = new DataSet();
    DataSet ds_EmailIdOfReportingTo = new DataSet();
    string strEmailIdReportingTo;
    string EmployeeEamilId;

    /// <summary>
    /// Loaded in btn_add_Click before SendMail can run; SendMail reads LevelId and Designation_Id
    /// from its first row to choose the CC group.
    /// </summary>
    DataSet ds_EmployeeDetails = new DataSet();

    string strEmpFirstName;
    string strEmpLastName;
    string Employee_Code_Id;

    /// <summary>
    /// Numeric employee id parsed from hdnEmployeeId; GetEmployeeName and the insertion block both
    /// set it.
    /// </summary>
    int iEmployeeID;
    int iPermissionType_Id;

    DataSet ds_Year = new DataSet();



    string strlevelName;


    /// <summary>
    /// Notification helper and CC-group lookup used by SendMail and the post-insert notification
    /// block.
    /// </summary>
    SMSNotification objsms = new SMSNotification();
    CCGroupEventData_Angler objCCGroup = new CCGroupEventData_Angler();
    DataSet ds_NextYear = new DataSet();

    /// <summary>
    /// Both start true for each request and are set false when mail or notification sending fails;
    /// their four combinations pick the final alert in btn_add_Click.
    /// </summary>
    bool checkEmail = true;
    bool blnCheckSMS = true;
    int count;
    /// <summary>
    /// Calendar years of the current year setting, read in Page_Load; they stay 0 when no year
    /// setting row exists.
    /// </summary>
    int StartYear;
    int EndYear;

    string gstrDateFormat;
    string gstrTimeFormat;
    /// <summary>
    /// Year-setting boundary dates kept as strings from Page_Load and parsed with DateTime.Parse in
    /// btn_add_Click; they stay empty when the matching setting row is missing.
    /// </summary>
    string gstrYearSettingStartDate = string.Empty;
    string gstrYearSettingsEndDate = string.Empty;
    string gstrNextYearSettingStartDate = string.Empty;
    string TimeFormat = string.Empty;
    string gstrNextYearSettingsEndDate = string.Empty;
    string strApplicationDate;
    string strFromDateTime;
    string strToDateTime;

    /// <summary>
    /// Reset to true in every Page_Load; CheckRemainingHours sets it false when the employee has no
    /// permission policy, and btn_add_Click then stops.
    /// </summary>
    bool checkPermissionHrsExist;

    /// <summary>
    /// 0 on every new request; CheckHours or CheckRemainingHours set -1 to block the insertion
    /// guarded later in btn_add_Click.
    /// </summary>
    int iInsertFlag;

    DateTime currDate;
    /// <summary>
    /// Hours applied as an "hh:mm" string from CalculateNumberOfHoursApplied; it is stored with the
    /// record and sent in mail and notifications.
    /// </summary>
    string dNumberOfHoursApplied;
    /// <summary>
    /// Remaining hours as posted in hdnRemainNoOfHours, read before CheckRemainingHours refreshes
    /// that hidden field.
    /// </summary>
    string dNoOfRemainingHours;
    /// <summary>
    /// Result of InsertPermissionHours. SendMail reads its UnPlanned column to choose the planned
    /// or unplanned CC group.
    /// </summary>
    DataSet dsPermission = new DataSet();
    string EmpID;
    /// <summary>
    /// License flag for page 185, read on every load; SendMail uses it to choose the link format.
    /// </summary>
    int payrollConfig;

    #region Controls
    /// <summary>
    /// Server controls of the form. Hidden fields carry values the client script fills, such as the
    /// hours applied and remaining, to the postback handlers.
    /// </summary>
    protected Label lbl_HeaderPermission;
    protected SiteMapPath site;
    protected Label lbl_IndicatesMandatoryFields;
    protected Label lblLoading;
    protected Panel pnlLoading;
    protected Panel pnlProgress;
    protected HiddenField hdnProgress;
    protected AjaxControlToolkit.ModalPopupExtender popupProgress;
    protected UpdatePanel upLeave;
    protected Label BodyContentPH_lblSelectEmployee;
    protected HtmlGenericControl iframePopup;
    protected Label lblEmpId;
    protected TextBox txt_EmployeeId;
    protected LinkButton btn_Search;
    protected Label lblEmployeeName;
    protected TextBox txt_Name;
    protected HtmlGenericControl divAdmin;
    protected Label lbl_EmployeeID1;
    protected Label lbl_EmployeeID;
    protected Label lbl_EmployeeName1;
    protected Label lbl_EmployeeName;
    protected HtmlGenericControl divEmployees;
    protected Label lbl_PermissionApplicationDate1;
    protected HiddenField Hidden1;
    protected HiddenField Hidden2;
    protected HiddenField hdnNoOfHours;
    protected Label lbl_PermissionApplicationDate;
    protected Label lbl_PermissionDate;
    protected TextBox TxtPermissionDate;
    protected Label lbl_PermisssionTime;
    protected Label lbl_StartTime;
    protected TextBox txt_StartTime;
    protected Label lbl_EndTime;
    protected TextBox txt_EndTime;
    protected Label lbl_RemainingNumberofHours;
    protected Label lblRemainNoOfHours;
    protected Label lbl_NumberofHoursapplied;
    protected TextBox txt_NumberOfHours;
    protected LinkButton btn_CalculateHrs;
    protected Label lbl_Reason;
    protected TextBox txtReason;
    protected Label lblApprovalCC;
    protected TextBox txtApprovalCC;
    protected Button btnApprovalCC;
    protected LinkButton btn_add;
    protected LinkButton btn_cancel;
    protected HtmlInputHidden hdnEmployeeId;
    protected HtmlInputHidden hdnRemainNoOfHours;
    protected HtmlInputHidden hdnNegativeValue;
    protected Label lbl_Error;
    #endregion
    #endregion


    #region PageEvents

    /// <summary>
    /// Page_Load()
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    /// 


    protected override void Page_Load(object sender, EventArgs e)
    {
        // The base page load runs first, before any session value is read here.
        base.Page_Load(sender, e);
        if (Page.IsPostBack == false)
        {
            // Menu and page checks run only on the first request; the id "23" is the same page id
            // passed to checkRights in UserRights.
            CheckPages(0);
            objClassCommon.menu("PermissionTransaction", "23");
        }
        
        // Re-read on every request, because page fields do not persist between postbacks.
        payrollConfig = objClassCommon.CheckPageExistsInLicense(185);

        TimeFormat = Convert.ToString(Session["ITimeFormat"]);
     string strCulture = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The resource base name is the active language held in session, loaded from the global
        // resources assembly; ci is the current thread culture.
        rm = new System.Resources.ResourceManager (strCulture, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);

        LoadStrings(ci);
        #region AlertMessages
        string strMaxLength;
        strMaxLength = string.Empty;
        // The opening script tag is placed only in this first piece, so strMaxLength must stay
        // first when the pieces are joined below.
        strMaxLength += "<script language='javascript'>";
        strMaxLength += "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis",ci) + "');";

        string strEmp;
        strEmp = string.Empty;
        strEmp += "Emp('";
        strEmp += rm.GetString("Alert_Norecordsfound", ci) + "','" +
            rm.GetString("Alert_Errorinretrivingdetails",ci) + "','" +
            rm.GetString("Select", ci) + "');";

        string strAlert;
        strAlert = string.Empty;
        strAlert +=strMaxLength;
        strAlert += strEmp;
        strAlert += "SetAlertMessages('";

        // The order of these localized strings must match the parameter order of the client
        // SetAlertMessages function, which receives them as positional arguments.
        strAlert +=
            rm.GetString("Alery_PermissionDay", ci) + "','" +
            rm.GetString("Alert_StartTime", ci) + "','" +
            rm.GetString("Alert_EndTime", ci) + "','" +
            rm.GetString("Alert_FillReasons", ci) + "','" +
            rm.GetString("Alert_PermissionHoursEmpty", ci) + "','" +
            rm.GetString("Alert_SelectanEmployee",ci) + "','" +
            rm.GetString("Alert_Are_you_sure_to_Save", ci) + "','" +
            rm.GetString("Alert_FromAndEndTime",ci) + "');";


        string strAlert1;
        strAlert1 = string.Empty;
        strAlert1 += "SetAlertMessagesAjax_Permission('";

        // Positional arguments for the client SetAlertMessagesAjax_Permission function; adding or
        // moving a string shifts every later message on the client.
        strAlert1 +=
        rm.GetString("lblSelectEmployee", ci) + "','" +
        rm.GetString("Alert_SelectvalidPermissionDate", ci) + "','" +
        rm.GetString("Alert_SelectvalidPermissionFromDateandTime", ci) + "','" +
        rm.GetString("Alert_SelectvalidPermissionFromDateandTime", ci) + "','" +
        rm.GetString("Master_Holiday_Select_Valid_Year", ci) + "','" +
        rm.GetString("ALert_Permissionshouldnotbeappliedbeforedateofjoining", ci) + "','" +
        rm.GetString("Alert_PermissionHoursfallsonWeeklyOffGlobalHoliday", ci) + "','" +
        rm.GetString("Alert_SelectValidPermissionHours", ci) + "','" +
        rm.GetString("Report_ShiftNotAllocated", ci) + "','" +
        rm.GetString("Alert_PermissionHoursdoesnotfallinsidetheshift", ci) + "','" +
        rm.GetString("ALert_PermissionHoursfallwiththeshiftbreaktimes", ci) + "','" +
        rm.GetString("ALert_PermissionHoursShouldNotInNegativeHours", ci) + "','" +
        rm.GetString("Alert_PermissionHoursNotdefinedforthisemployee", ci) + "','" +
        rm.GetString("Alert_MaxNumberofInstancespermonthExceeds",ci) + "');";

        string strAlert2;
        strAlert2 = string.Empty;
        strAlert2 += "SetAlertCheckDate('";
        // Date and time format messages for the client SetAlertCheckDate function, again passed by
        // position.
        strAlert2 +=
        rm.GetString("Alert_Validmonthdatefourdigit", ci) + "','" +
        rm.GetString("Alert_Validdatemonthfourdigit", ci) + "','" +
        rm.GetString("Alert_Invalidyearentry", ci) + "','" +
        rm.GetString("Alert_Invalidmonthentry", ci) + "','" +
        rm.GetString("Alert_Invaliddateentry", ci) + "','" +
        rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "','" +
        rm.GetString("Alert_Entertime", ci) + "','" +
        rm.GetString("Alert_Invalidvalueforhours", ci) + "','" +
        rm.GetString("Alert_Invalidvalueforminites", ci) + "','" +
        rm.GetString("Alert_Invalidtimeformat1", ci) + "','" +
        rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" +
        rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "','" +
        rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "','" +
        rm.GetString("Alert_ValiddateDateDDMMYYHHMM", ci) + "','" +
        rm.GetString("Alert_ValiddateDateDDMMYYHHMMTT", ci) + "','" +
        rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" +
        rm.GetString("Alert_Invalidvalueforhours", ci) + "','" +
        rm.GetString("Alert_Invalidvalueforminites", ci) + "');";
        // All four pieces become one script block, closed here, and are registered under a single
        // key, so the client functions receive their messages before the user acts.
        strAlert = strAlert + strAlert1 + strAlert2;
        strAlert += "</script>";
        Page.RegisterStartupScript("SetAlertMessages", strAlert);
        #endregion
        // Runs on every request, including postbacks, and redirects away when the user's group
        // lacks add rights.
        UserRights();
        // Lets the client validation scripts parse dates and times in the user's formats.
        Hidden1.Value = Convert.ToString(Session["IDateFormat"]);
        Hidden2.Value = Convert.ToString(Session["ITimeFormat"]);
        #region Year Period

        ds_Year = objClassCommon.GetYearsetting();
        // Without a year setting row the user is alerted and sent to the year setting page. The
        // rest of Page_Load still runs, with StartYear and EndYear left at 0 and empty boundary
        // strings.
        if (ds_Year.Tables[0].Rows.Count <= 0)
        {
            string strAlertYear;
            strAlertYear = string.Empty;
            strAlertYear += "<script language='javascript'>";
            strAlertYear += "alert('" + rm.GetString("Msg_DefineYearSettinginOrganizationSettings",ci) + "');"
                                       + "location.replace('../Organization Settings/Organization_YearSetting.aspx')";

            strAlertYear += "</script>";
            Page.RegisterStartupScript("AlertLeavePolicyYear", strAlertYear);
        }
        else
        {
            StartYear = Convert.ToInt32(ds_Year.Tables[0].Rows[0]["StartYear"]);
            EndYear = Convert.ToInt32(ds_Year.Tables[0].Rows[0]["EndYear"]);
            gstrYearSettingStartDate = Convert.ToString(ds_Year.Tables[0].Rows[0]["FromDate"]);
            gstrYearSettingsEndDate = Convert.ToString(ds_Year.Tables[0].Rows[0]["ToDate"]);
            // Kept in ViewState so btn_add_Click can attach the current year setting id to the
            // record.
            ViewState["YearSettings_Id"] = Convert.ToString(ds_Year.Tables[0].Rows[0]["YearSettings_Id"]);
            ds_Year.Dispose();
        }
        // The next year setting is optional. When it is missing, NextYearSettings_Id is not
        // stored, and btn_add_Click limits applications to the current year end.
        ds_NextYear = objClassCommon.GetNextYearsetting();
        if (ds_NextYear.Tables[0].Rows.Count > 0)
        {
            gstrNextYearSettingStartDate = ds_NextYear.Tables[0].Rows[0]["FromDate"].ToString();
            gstrNextYearSettingsEndDate = ds_NextYear.Tables[0].Rows[0]["ToDate"].ToString();
            ViewState["NextYearSettings_Id"] = ds_NextYear.Tables[0].Rows[0]["YearSettings_Id"].ToString();
            ds_NextYear.Dispose();
        }
        #endregion


        ListItem li = new ListItem();
        li.Value = "-Select-";
        li.Text = rm.GetString("Select", ci);

        // Reset on each request before CheckRemainingHours can clear it during a Save postback.
        checkPermissionHrsExist = true;       

        if (!Page.IsPostBack)
        {
            if (Convert.ToString(Session["IndividualUsers"]) != "True")
            {
                // "HH:mm" in session means a 24-hour clock; any other value shows a 12-hour time
                // with AM/PM after the session date format.
                if (Convert.ToString(TimeFormat) == "HH:mm")
                {
                    lbl_PermissionApplicationDate.Text = System.DateTime.Now.ToString(Convert.ToString(Session["MDateFormat"]) + " HH:mm");
                }
                else
                {
                    lbl_PermissionApplicationDate.Text = System.DateTime.Now.ToString(Convert.ToString(Session["MDateFormat"]) + " hh:mm tt");
                }
            }


        }
        DataSet dslvl = new DataSet();
        // The group name is also stored in session, where the date validators and btn_add_Click
        // read it to exempt SuperAdmin from past-date checks.
        dslvl = objLeaveApplicationEventData.GetEmployeeGroupName(Convert.ToInt32(Session["EmpAutoId"])); 
        if (dslvl.Tables[0].Rows.Count > 0)
        {          
            Session["UserGroupName"] = Convert.ToString(dslvl.Tables[0].Rows[0]["GroupName"]);
            // SuperAdmin users and sessions not flagged as individual users get the admin panel
            // for picking an employee; everyone else applies only for themselves.
            if (Convert.ToString(dslvl.Tables[0].Rows[0]["GroupName"]) == "SuperAdmin" || Convert.ToString(Session["IndividualUsers"]) != "True")
            {
                divEmployees.Visible = false;
                divAdmin.Visible = true;              
            }
            else
            {
                divEmployees.Visible = true;
                divAdmin.Visible = false;
             
                // The logged-in employee's numeric id goes into the hidden field first, because
                // GetEmployeeName parses it.
                hdnEmployeeId.Value = Convert.ToString(Session["EmpAutoId"]);
                GetEmployeeName();
            }
        }
        else
        {
            // With no group row, the user is treated like an individual user and shown their own
            // details.
            divEmployees.Visible = true;
            divAdmin.Visible = false;
            hdnEmployeeId.Value = Convert.ToString(Session["EmpAutoId"]);
            GetEmployeeName();
        }

        // On the first request, when an employee code is already shown, the time-zone-adjusted
        // application date is loaded and the hidden field takes the label's employee code text.
        if (!Page.IsPostBack && lbl_EmployeeID.Text != "")
        {

            UTCindividualLoad();
            hdnEmployeeId.Value = Convert.ToString(lbl_EmployeeID.Text);                          
                ClientScript.RegisterStartupScript(this.GetType(), "CallMyFunction", "CheckDateShiftDate(this,SelectEmployee,SelectvalidPermissionDate,SelectvalidPermissionFromDateandTime, SelectvalidPermissionToDateandTime,Selectvalidyear,Permissionshouldnotbeappliedbeforedateofjoining,PermissionHoursfallsonWeeklyOffGlobalHoliday,SelectValidPermissionHours,ShiftNotAllocated,PermissionHoursdoesnotfallinsidetheshift,PermissionHoursfallwiththeshiftbreaktimes,PermissionHoursShouldNotInNegativeHours,PermissionHoursNotdefinedforthisemployee,MaxNumberofInstancespermonthExceeds);", true);              
            
        }
        if (lbl_EmployeeID.Text != "")
        {
            // Keeps the search box in step with the displayed employee code on every request.
            txt_EmployeeId.Text = Convert.ToString(lbl_EmployeeID.Text);
        }

    }

    /// <summary>
    /// Shows the application date in the employee's own time zone. The code in lbl_EmployeeID is
    /// looked up, the zone details and offsets are stored in session, and the adjusted time goes to
    /// the label. When no row is found, server time is shown instead. txt_EmployeeId_TextChanged
    /// repeats this logic for the code typed in the search box.
    /// </summary>
    private void UTCindividualLoad()
    {
        string empidutc = Convert.ToString(lbl_EmployeeID.Text);

        org_levelsEventData utcdetails = new org_levelsEventData();
        DataSet ds1 = new DataSet();
        ds1 = utcdetails.GetUTCTimeZoneEmployeeCheck(empidutc);
        // A zero row count means the employee has no time zone mapping, and the else branch falls
        // back to server time.
        int rows = ds1.Tables[0].Rows.Count;
        if (rows != 0)
        {
            // Stored in session so later requests in the same session can reuse the employee's
            // zone without another lookup.
            Session["TimezoneId"] = ds1.Tables[0].Rows[0]["TimezoneId"].ToString();
            Session["TimeZoneName"] = ds1.Tables[0].Rows[0]["TimeZoneName"].ToString();
            Session["TimeZoneDesc"] = ds1.Tables[0].Rows[0]["TimeZoneDesc"].ToString();
            Session["HoursToBeAdded"] = ds1.Tables[0].Rows[0]["HoursToBeAdded"].ToString();
            Session["MinToBeAdded"] = ds1.Tables[0].Rows[0]["MinToBeAdded"].ToString();
            DateTime dt1 = new DateTime();
            dt1 = default(DateTime);

            int HrstobeAdded = Convert.ToInt32(ds1.Tables[0].Rows[0]["HoursToBeAdded"]);
            int MintobeAdded = Convert.ToInt32(ds1.Tables[0].Rows[0]["MinToBeAdded"]);
            // The local time is built from the whole-hour and minute offsets of the zone row and
            // kept in ViewState for later postbacks.
            dt1 = objCommon.TimezoneGetDateTime(HrstobeAdded, MintobeAdded);
            ViewState["CountryGetDateTime"] = dt1;
            if (Convert.ToString(TimeFormat) == "HH:mm")
            {
                // The same 24-hour or 12-hour choice as in Page_Load, applied to the zone-adjusted
                // time.
                lbl_PermissionApplicationDate.Text = dt1.ToString(Convert.ToString(Session["MDateFormat"]) + " HH:mm");
            }
            else
            {
                lbl_PermissionApplicationDate.Text = dt1.ToString(Convert.ToString(Session["MDateFormat"]) + " hh:mm tt");
            }
            Session["CurrentCountryDatetime"] = dt1.ToString(Convert.ToString(Session["MDateFormat"]) + " HH:mm:ss tt");
            string date = Session["CurrentCountryDatetime"].ToString();
            DateTime dates;
            if (DateTime.TryParseExact(date, "dd/MM/yyyy HH:mm:ss tt", CultureInfo.InvariantCulture, DateTimeStyles.None, out dates))
            {
                dates.ToString(Convert.ToString(Session["MDateFormat"]));
                dates.ToString("hh:mm tt", CultureInfo.InvariantCulture);

                Session["CurrentCountryDatetimes"] = dates;
                Session["CurrentCountryDatetimes"].ToString();
            }
        }
        else
        {
            lbl_PermissionApplicationDate.Text = System.DateTime.Now.ToString(Convert.ToString(Session["MDateFormat"]) + " HH:mm tt");
        }
        // Calls the client EmpName function with the page kind "Permission" once the page has
        // loaded in the browser.
        ClientScript.RegisterStartupScript(this.GetType(), "CallMyFunction", "EmpName('Permission');", true);
    }
    /// <summary>
    /// GetEmployeeName()
    /// </summary>
    /// 
    public void GetEmployeeName()
    {
        // Without a logged-in user in session, the request is sent to the index page and nothing
        // else here runs.
        if (Session["user"] == null || Convert.ToString(Session["user"]) == string.Empty)
        {
            Response.Redirect("../Index.aspx");
            return;
        }        
        // The displayed code comes from the session's EmployeeCodeId, while the name below comes
        // from the employee looked up by hdnEmployeeId.
        lbl_EmployeeID.Text = Convert.ToString(Session["EmployeeCodeId"]);

        // hdnEmployeeId must hold a numeric id; Convert.ToInt32 throws on any other text.
        iEmployeeID = Convert.ToInt32(hdnEmployeeId.Value);
        DataSet dsEmp = new DataSet();
        dsEmp = objEmployeeEventData.Select_EmployeeDetailsNewbyId(iEmployeeID);

        // Reads the first row without a count check, so the lookup must return the employee.
        strEmpFirstName = Convert.ToString(dsEmp.Tables[0].Rows[0]["Employee_FirstName"]);
        strEmpLastName = Convert.ToString(dsEmp.Tables[0].Rows[0]["Employee_LastName"]);
        Employee_Code_Id = Convert.ToString(dsEmp.Tables[0].Rows[0]["Employee_Code_Id"]);

        // Employee_Code_Id and this label are also read by SendMail for the subject and the body.
        lbl_EmployeeName.Text = strEmpFirstName + " " + strEmpLastName;

    }

    

    #endregion

   

    #region Methods
/// <summary>
/// SendMail()
/// </summary>
/// <param name="PermissionId"></param>
/// <param name="LevelId"></param>
/// <param name="intFirstLevelAuthorityId"></param>
/// <param name="intSecondLevelAuthorityId"></param>
/// <param name="strEmailIdReportingTo"></param>
/// <param name="strEmailIdSanctionAuthority"></param>
/// <param name="EmployeeEamilId"></param>
/// <param name="NoOfHoursApplied"></param>
/// <param name="FromTime"></param>
/// <param name="ToTime"></param>
/// <param name="PermissionTime"></param>
/// <param name="Reason"></param>
/// <param name="levelName"></param>
/// <param name="strPermissionStatus"></param>

        private void SendMail(long PermissionId, long LevelId, int intFirstLevelAuthorityId, int intSecondLevelAuthorityId, string strEmailIdReportingTo, string strEmailIdSanctionAuthority, string EmployeeEamilId, string NoOfHoursApplied, string FromTime, string ToTime, string PermissionTime, string Reason, string levelName, string strPermissionStatus)
     {
         // Builds and sends the mail for a newly inserted permission. It needs the "New Permission
         // Form" email script, dsPermission and ds_EmployeeDetails from btn_add_Click, and the
         // employee address kept in ViewState. A missing script or any exception turns into an
         // alert that the application was saved but no mail was sent, sets checkEmail false, and
         // goes back to the permission list.
         try
         {
             MailMessage objMessage = new MailMessage();
             DataTable dtScript = new DataTable();

             string strScriptName;
             strScriptName = "New Permission Form";

             // The template is chosen by name; no row means no mail, which is handled in the else
             // branch at the end.
             dtScript = objLeaveApplicationEventData.GetEmailScripts(strScriptName);
             if (dtScript.Rows.Count > 0)
             {

                 // Refreshes Employee_Code_Id and lbl_EmployeeName, which the subject and the body
                 // placeholders read.
                 GetEmployeeName();
                 string serverURL = Request.UrlReferrer.ToString();

                 int ip = serverURL.LastIndexOf('/');
                 serverURL = serverURL.Substring(0, ip - 1);
                 ip = serverURL.LastIndexOf('/');
                 serverURL = serverURL.Substring(0, ip + 1);
                 string[] splitpath = serverURL.Split('/');
                 string strServerURL = string.Empty;
                 strServerURL = ConfigurationManager.AppSettings["ServerIP"].ToString();
                 serverURL = serverURL.Replace(splitpath[2].ToString(), strServerURL);



                 var data = new DataSet();
                 bool CCReportingTo = false;
                 // A record with UnPlanned 0 uses the planned CC group "P", any other value the
                 // unplanned group "U". Table 0 of the result lists CC addresses, and the first
                 // row of table 1 holds the flag that decides whether the sanction authority is
                 // copied.
                 if (Convert.ToInt16(dsPermission.Tables[0].Rows[0]["UnPlanned"].ToString()) == 0)
                 {
                     data = objCCGroup.GetCCEmailIds(Convert.ToInt16(ds_EmployeeDetails.Tables[0].Rows[0]["LevelId"].ToString()), Convert.ToInt16(ds_EmployeeDetails.Tables[0].Rows[0]["Designation_Id"].ToString()), "P");
                     if (data != null)
                     {
                         if (data.Tables[1].Rows.Count > 0)
                         {
                             if (Convert.ToBoolean(data.Tables[1].Rows[0]["MailTo_SecondLevel_Planned"].ToString()) == true)
                             {
                                 CCReportingTo = true;
                             }
                         }
                     }
                 }
                 else
                 {
                     data = objCCGroup.GetCCEmailIds(Convert.ToInt16(ds_EmployeeDetails.Tables[0].Rows[0]["LevelId"].ToString()), Convert.ToInt16(ds_EmployeeDetails.Tables[0].Rows[0]["Designation_Id"].ToString()), "U");
                     if (data != null)
                     {
                         if (data.Tables[1].Rows.Count > 0)
                         {
                             if (Convert.ToBoolean(data.Tables[1].Rows[0]["MailTo_SecondLevel_UnPlanned"].ToString()) == true)
                             {
                                 CCReportingTo = true;
                             }
                         }
                     }
                 }

                 string strScriptText;
                 strScriptText = dtScript.Rows[0]["ScriptText"].ToString();
                 // When the reporting-to and sanction authority addresses are equal, the address
                 // is added once to To; otherwise the sanction authority is copied only if the
                 // CC-group flag was set.
                 if (strEmailIdReportingTo == strEmailIdSanctionAuthority)
                 {
                     objMessage.To.Add(new MailAddress(strEmailIdReportingTo));
                 }
                 else
                 {
                     objMessage.To.Add(new MailAddress(strEmailIdReportingTo));
                     if (CCReportingTo)
                         objMessage.CC.Add(new MailAddress(strEmailIdSanctionAuthority));
                 }

                 // For example "Permission Application - <application date> | <employee code> -
                 // <name> | Pending", where the status is the one returned by the insert.
                 objMessage.Subject = "Permission Application - " + lbl_PermissionApplicationDate.Text + " | " + Employee_Code_Id + " - " + lbl_EmployeeName.Text + " | " + strPermissionStatus;

                 // The sender address comes from the FromId application setting.
                 objMessage.From = new MailAddress(System.Configuration.ConfigurationManager.AppSettings.Get("FromId"));

                 // The applicant's own address, stored in ViewState by btn_add_Click, is copied
                 // when present.
                 if (Convert.ToString(ViewState["vsEmployeeEamilId"]) != string.Empty)
                     objMessage.CC.Add(new MailAddress(ViewState["vsEmployeeEamilId"].ToString()));

                 string CCTo = txtApprovalCC.Text;
                 if (data != null)
                 {
                     if (data.Tables[0].Rows.Count > 0)
                     {
                         // Rows with an empty EmailId are skipped; a malformed address throws and
                         // ends in the catch below.
                         foreach (DataRow dr in data.Tables[0].Rows)
                         {
                             MailAddressCollection coll = objMessage.CC;
                             if (dr["EmailId"].ToString() != string.Empty)
                             {
                                 MailAddress address = new MailAddress(dr["EmailId"].ToString());
                                 coll.Add(address);
                             }
                         }
                     }
                 }               


                 // Removes duplicate addresses using MailAddress equality. For example, To a@x
                 // with CC a@x, b@x and b@x becomes To a@x and CC b@x, since CC entries already in
                 // To are dropped too.
                 Hashtable hashTo = new Hashtable();
                 Hashtable hashCC = new Hashtable();
                 int tmpIndex = 0;
                 int tmpCCIndex = 0;
                 foreach (MailAddress m in objMessage.To)
                 {
                     if (!hashTo.ContainsValue(m))
                         hashTo.Add(tmpIndex++, m);                         
                 }
                 foreach (MailAddress m1 in objMessage.CC)
                 {
                     if (!hashCC.ContainsValue(m1) && !hashTo.ContainsValue(m1))
                         hashCC.Add(tmpCCIndex++, m1);
                 }
                 // Both lists are rebuilt from the de-duplicated tables, re-adding each address
                 // from its string form.
                 objMessage.To.Clear();
                 objMessage.CC.Clear();
                 foreach (DictionaryEntry m in hashTo)
                 {
                     objMessage.To.Add(m.Value.ToString());
                 }
                 foreach (DictionaryEntry m1 in hashCC)
                 {
                     objMessage.CC.Add(m1.Value.ToString());
                 }

                 // Each placeholder in the script text is replaced in turn; the department label
                 // and application date label are fixed English text rather than resource strings.
                 objMessage.Body = strScriptText.Replace("<<PermissionForm>>", rm.GetString("email_PermissionForm",ci));
                 objMessage.Body = objMessage.Body.Replace("<<EmployeeId>>", Employee_Code_Id);
                 objMessage.Body = objMessage.Body.Replace("<<lblEmployeeId>>", rm.GetString("email_EmployeeId", ci));
                 objMessage.Body = objMessage.Body.Replace("<<lblEmployeeName>>", rm.GetString("email_EmployeeName", ci));
                 objMessage.Body = objMessage.Body.Replace("<<EmployeeName>>", lbl_EmployeeName.Text);
                 objMessage.Body = objMessage.Body.Replace("<<lblDepartment>>", "Department");
                 objMessage.Body = objMessage.Body.Replace("<<Department>>", levelName);
                 objMessage.Body = objMessage.Body.Replace("<<lblApplicationDate>>", "Application Date");
                 objMessage.Body = objMessage.Body.Replace("<<ApplicationDate>>", lbl_PermissionApplicationDate.Text);
                 objMessage.Body = objMessage.Body.Replace("<<lblPermissionDate>>", rm.GetString("Permission_PermissionDate",ci));
                 objMessage.Body = objMessage.Body.Replace("<<PermissionDate>>", PermissionTime);
                 objMessage.Body = objMessage.Body.Replace("<<lblNumberOfHoursApplied>>", rm.GetString("email_NumberOfHoursApplied", ci));
                 objMessage.Body = objMessage.Body.Replace("<<NumberOfHoursApplied>>", Convert.ToString(NoOfHoursApplied));
                 objMessage.Body = objMessage.Body.Replace("<<lblPermission>>", rm.GetString("Dash_Permission", ci));
                 objMessage.Body = objMessage.Body.Replace("<<lblFromTime>>", rm.GetString("email_FromDate",ci));
                 objMessage.Body = objMessage.Body.Replace("<<FromTime>>", FromTime);
                 objMessage.Body = objMessage.Body.Replace("<<lblToTime>>", rm.GetString("email_ToDate",ci));
                 objMessage.Body = objMessage.Body.Replace("<<ToTime>>", ToTime);
                 objMessage.Body = objMessage.Body.Replace("<<lblStatus>>", rm.GetString("email_Status",ci));
                 objMessage.Body = objMessage.Body.Replace("<<Status>>", strPermissionStatus);
                 objMessage.Body = objMessage.Body.Replace("<<lblReason>>", rm.GetString("email_Reason", ci));
                 objMessage.Body = objMessage.Body.Replace("<<Reason>>", Reason);

                 // With payrollConfig 1 the approval link gets one extra trailing flag parameter;
                 // otherwise the link is the same query string without it.
                 if (payrollConfig == 1)
                 {
                     objMessage.Body = objMessage.Body.Replace("<<LinkData>>", Convert.ToString(Session["HostServerURL"]) + "?Permission_Id=" + PermissionId + "&LevelId=" + LevelId + "&ApprovalType=Permission&Status=" + strPermissionStatus + "&From_Date=&To_Date=" + "strSwipeCardNo=&strEmployeeName=&strEmployeeCodeId=&Angler=1");
                 }
                 else
                 {
                     objMessage.Body = objMessage.Body.Replace("<<LinkData>>", Convert.ToString(Session["HostServerURL"]) + "?Permission_Id=" + PermissionId + "&LevelId=" + LevelId + "&ApprovalType=Permission&Status=" + strPermissionStatus + "&From_Date=&To_Date=" + "strSwipeCardNo=&strEmployeeName=&strEmployeeCodeId=");
                 }
                 // Sends through the common helper; an exception there also lands in the catch
                 // below.
                 objClassCommon.SendMail(objMessage);
             }
             else
             {
                 // Same outcome as a failure: the record is already saved, so the user is told
                 // only that the mail was not sent and is sent back to the list.
                 string strAlertLeave;
                 strAlertLeave = string.Empty;
                 strAlertLeave += "<script language='javascript'>";
                 strAlertLeave += "alert('" + rm.GetString("Alert_PermissionApplicationsavedEmailnotsent1",ci) + "');";
                 strAlertLeave += "location.replace('TA_UI_Transactions_LeavePermission.aspx');";
                 strAlertLeave += "</script>";
                 Page.RegisterStartupScript("AlertPAdd", strAlertLeave);
                 checkEmail = false;
             }
         }

         catch
         {
             // Any failure while building or sending the mail reaches here, after the permission
             // has already been inserted.
             string strAlertLeave;
             strAlertLeave = string.Empty;
             strAlertLeave += "<script language='javascript'>";
             strAlertLeave += "alert('" + rm.GetString("Alert_PermissionApplicationsavedEmailnotsent1", ci) + "');";
             strAlertLeave += "location.replace('TA_UI_Transactions_LeavePermission.aspx');";
             strAlertLeave += "</script>";
             Page.RegisterStartupScript("AlertPAdd", strAlertLeave);
             checkEmail = false;
         }

     }

        /// <summary>
        /// SplitCCTo()
        /// </summary>
        /// <param name="CCTo"></param>
        /// <returns></returns>
        private string[] SplitCCTo(string CCTo)
        {
            // Splits on ';' only, keeping empty entries; "a;b;" gives "a", "b" and "".
            string s = CCTo;
            string[] c = s.Split(';');
            return c;
        } 

        /// <summary>
        /// Tells which half of the employee's shift the permission falls in. It returns "First
        /// Half" when both ends lie within the first-half window, "Second Half" when both lie
        /// within the second-half window, and an empty string otherwise, including when the shift
        /// has no row or the permission spans both halves.
        /// </summary>
        protected string PermissionStatusonShift(string PermissionDate, int shiftId, DateTime PermissionFromTime, DateTime PermissionToTime)
        {
            DataSet ds = new DataSet();
            string shiftStarttime = string.Empty;
            string shiftEndtime = string.Empty;
            string[] s1 = null;
            string s2 = string.Empty;
            string FirstHalfEndtime = string.Empty;
            string SecondHalfStarttime = string.Empty;
            string SecondHalfEndtime = string.Empty;
            string sessionName = string.Empty;


            DateTime shiftStime = new DateTime();
            DateTime FirstHalfEtime = new DateTime();
            DateTime SecondHalfStime = new DateTime();
            DateTime SecondHalfEtime = new DateTime();

            // Shift times are read from the first row; columns holding DBNull keep their defaults.
            ds = objPermissionEventData.GetShiftTime(shiftId);
            if (ds.Tables.Count > 0)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    if (ds.Tables[0].Rows[0]["shift_StartTime"] != System.DBNull.Value)
                    {
                        shiftStarttime = Convert.ToString(ds.Tables[0].Rows[0]["shift_StartTime"]);
                    }
                    if (ds.Tables[0].Rows[0]["shift_EndTime"] != System.DBNull.Value)
                    {
                        shiftEndtime = Convert.ToString(ds.Tables[0].Rows[0]["shift_EndTime"]);
                    }
                    if (ds.Tables[0].Rows[0]["Shift_FirstHalf_StartTime"] != System.DBNull.Value)
                    {
                        // Each boundary is the permission date joined with the shift's time of
                        // day, so every window is first placed on the permission date.
                        shiftStime = System.DateTime.Parse(PermissionDate + " " + Convert.ToString(ds.Tables[0].Rows[0]["Shift_FirstHalf_StartTime"]));
                        s2 = Convert.ToString(ds.Tables[0].Rows[0]["Shift_FirstHalf_StartTime"]);
                    }
                    if (ds.Tables[0].Rows[0]["Shift_FirstHalf_EndTime"] != System.DBNull.Value)
                    {
                        FirstHalfEtime = System.DateTime.Parse(PermissionDate + " " + Convert.ToString(ds.Tables[0].Rows[0]["Shift_FirstHalf_EndTime"]));
                        FirstHalfEndtime = Convert.ToString(ds.Tables[0].Rows[0]["Shift_FirstHalf_EndTime"]);
                    }
                    if (ds.Tables[0].Rows[0]["Shift_SecondHalf_StartTime"] != System.DBNull.Value)
                    {
                        SecondHalfStime = System.DateTime.Parse(PermissionDate + " " + Convert.ToString(ds.Tables[0].Rows[0]["Shift_SecondHalf_StartTime"]));
                        SecondHalfStarttime = Convert.ToString(ds.Tables[0].Rows[0]["Shift_SecondHalf_StartTime"]);
                    }
                    if (ds.Tables[0].Rows[0]["Shift_SecondHalf_EndTime"] != System.DBNull.Value)
                    {
                        SecondHalfEtime = System.DateTime.Parse(PermissionDate + " " + Convert.ToString(ds.Tables[0].Rows[0]["Shift_SecondHalf_EndTime"]));
                        SecondHalfEndtime = Convert.ToString(ds.Tables[0].Rows[0]["Shift_SecondHalf_EndTime"]);
                    }
                    // Night shifts, which start at or after noon and end before noon, move any
                    // half boundary before noon to the next day. For example, a 22:00 to 06:00
                    // shift with first half 22:00 to 02:00 gets its first-half end moved to 02:00
                    // the next day.
                    if (System.DateTime.Parse(shiftStarttime).Hour >= 12 && System.DateTime.Parse(shiftEndtime).Hour < 12)
                    {
                        if (FirstHalfEndtime != string.Empty && System.DateTime.Parse(FirstHalfEndtime).Hour < 12)
                        {
                            FirstHalfEtime = FirstHalfEtime.AddDays(1);
                        }
                        if (SecondHalfStarttime != string.Empty && System.DateTime.Parse(SecondHalfStarttime).Hour < 12)
                        {
                            SecondHalfStime = SecondHalfStime.AddDays(1);
                        }
                        if (SecondHalfEndtime != string.Empty && System.DateTime.Parse(SecondHalfEndtime).Hour < 12)
                        {
                            SecondHalfEtime = SecondHalfEtime.AddDays(1);
                        }

                    }
                }
            }
            // Both ends are tested inclusively against the first-half window.
            if (Convert.ToDateTime(PermissionFromTime) >= Convert.ToDateTime(shiftStime) && Convert.ToDateTime(PermissionFromTime) <= Convert.ToDateTime(FirstHalfEtime) && Convert.ToDateTime(PermissionToTime) >= Convert.ToDateTime(shiftStime) && Convert.ToDateTime(PermissionToTime) <= Convert.ToDateTime(FirstHalfEtime))
            {
                sessionName = "First Half";
            }
            else if ((Convert.ToDateTime(PermissionFromTime) >= Convert.ToDateTime(SecondHalfStime) && Convert.ToDateTime(PermissionFromTime) <= Convert.ToDateTime(SecondHalfEtime)) && (Convert.ToDateTime(PermissionToTime) >= Convert.ToDateTime(SecondHalfStime) && Convert.ToDateTime(PermissionToTime) <= Convert.ToDateTime(SecondHalfEtime)))
            {
                sessionName = "Second Half";
            }
            // Callers compare this exact text, with capital H, in the leave clash checks of
            // btn_add_Click.
            return sessionName;
        }

        /// <summary>
        /// LoadStrings()
        /// </summary>
        /// <param name="ci"></param>
        private void LoadStrings(CultureInfo ci)
        {
            // The same resource string fills both employee-id labels in one chained assignment.
            lbl_EmployeeID1.Text = lblEmpId.Text =rm.GetString("email_EmployeeId", ci);
            lbl_EmployeeName1.Text = rm.GetString("email_EmployeeName", ci);
            lblEmployeeName.Text = rm.GetString("email_EmployeeName", ci);
            lbl_StartTime.Text = rm.GetString("AllSwipes_FromTime",ci);
            lbl_EndTime.Text = rm.GetString("AllSwipes_ToTime", ci);
                 
            lbl_NumberofHoursapplied.Text = rm.GetString("email_NumberOfHoursApplied", ci);
            lbl_PermissionApplicationDate1.Text = rm.GetString("LeaveApplication_LeaveApplicationDate",ci);
            lbl_PermissionDate.Text = rm.GetString("Permission_PermissionDate", ci);
            lbl_PermisssionTime.Text = rm.GetString("Permission_PermissionTime",ci);
            lbl_Reason.Text = rm.GetString("email_Reason", ci);
            lbl_RemainingNumberofHours.Text = rm.GetString("Permission_RemaininigNumberOfHours", ci);
            lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
            lbl_HeaderPermission.Text = rm.GetString("Menu_Transactions_Permission", ci);
            lblLoading.Text = rm.GetString("ProgressBarText",ci);

            // Non-breaking spaces leave room before the text on the styled link buttons.
            btn_add.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
            btn_cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
            BodyContentPH_lblSelectEmployee.Text = rm.GetString("lblSelectEmployee", ci);
            // These buttons show no text.
            btn_CalculateHrs.Text = "";
            btn_Search.Text = "";

           
        }


        /// <summary>
        /// UserRights()
        /// </summary>
        private void UserRights()
        {

            // Page id 23 with the "addPrv" right; an empty result means the user's group may not
            // add permissions.
            ds_Checkuser = objCheckUser.checkRights(23, Convert.ToInt32(Session["userGroup_Id"]), "addPrv");
            if (ds_Checkuser.Tables[0].Rows.Count == 0)
            {
                Response.Redirect("TransactionLandingPage.aspx");
            }


        }

        /// <summary>
        /// Message()
        /// </summary>
        /// <param name="messageContent"></param>
        private void Message(string messageContent)
        {
            // Uses ScriptManager so the alert also appears after partial postbacks inside the
            // update panel; the key "Alert" is shared with the other alerts on this page.
            string prompt = "<script language='javascript' type='text/javascript'>";
            prompt = prompt + "alert('" + messageContent + "');";
            prompt = prompt + " </script>";
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", prompt, false);
        }

    #endregion

    #region CustomValidators

        /// <summary>
        /// CompareDate()
        /// </summary>
        /// <param name="s"></param>
        /// <param name="e"></param>
        public void CompareDate(object s, ServerValidateEventArgs e)
        {
            try
            {
                gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
                gstrTimeFormat = Convert.ToString(Session["MTimeFormat"]);
                // Both times are converted from the session date and time format and then parsed
                // with DateTime.Parse.
                strFromDateTime = objClassCommon.DateTimeConvertion(gstrDateFormat + " " + gstrTimeFormat, txt_StartTime.Text, "B");
                strToDateTime = objClassCommon.DateTimeConvertion(gstrDateFormat + " " + gstrTimeFormat, txt_EndTime.Text, "B");
                DateTime DateToDate = DateTime.Parse(strToDateTime);
                DateTime DateFromDate = DateTime.Parse(strFromDateTime);
                TimeSpan timespan = DateToDate.Subtract(DateFromDate);
                // TimeSpan.Days truncates toward zero. An end of 09:00 against a start of 10:00 on
                // the same day gives -1 hour, Days 0, and the check passes.
                int days = timespan.Days;
                if (days >= 0)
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
        /// CompareCurrentdate()
        /// </summary>
        /// <param name="s"></param>
        /// <param name="e"></param>
        public void CompareCurrentdate(object s, ServerValidateEventArgs e)
        {
            try
            {
                gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
                // Only the date part is converted, in mode "D", and compared with the current date
                // and time.
                strApplicationDate = objClassCommon.DateTimeConvertion(gstrDateFormat, TxtPermissionDate.Text, "D");
                DateTime DateCurrentDate = DateTime.Now;
                DateTime DateApplicationDate = DateTime.Parse(strApplicationDate);
                TimeSpan timespan = DateApplicationDate.Subtract(DateCurrentDate);
                // Days truncates toward zero. Today's date at midnight against a current time of
                // 15:00 gives Days 0 and passes, while yesterday gives at least -1 and fails.
                int days = timespan.Days;
                if (days >= 0)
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
            // SuperAdmin users and sessions with special rights pass whatever the comparison gave.
            if (Convert.ToString(Session["UserGroupName"]) == "SuperAdmin" || Convert.ToString(Session["HasSpecialRights"]) == "True")
            {
                e.IsValid = true;
            }
        }


        /// <summary>
        /// CompareTodate()
        /// </summary>
        /// <param name="s"></param>
        /// <param name="e"></param>
        public void CompareTodate(object s, ServerValidateEventArgs e)
        {
            try
            {
                gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
                gstrTimeFormat = Convert.ToString(Session["MTimeFormat"]);
                // The end time is compared with now; the same truncation as above lets an end time
                // earlier today pass.
                strToDateTime = objClassCommon.DateTimeConvertion(gstrDateFormat + " " + gstrTimeFormat, txt_EndTime.Text, "B");
                DateTime DateCurrentDate = DateTime.Now;
                DateTime DateToDate = DateTime.Parse(strToDateTime);
                TimeSpan timespan = DateToDate.Subtract(DateCurrentDate);
                int days = timespan.Days;
                if (days >= 0)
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
            // The same exemption as in CompareCurrentdate.
            if (Convert.ToString(Session["UserGroupName"]) == "SuperAdmin" || Convert.ToString(Session["HasSpecialRights"]) == "True")
            {
                e.IsValid = true;
            }

        }
        #endregion
    #region leave Validation

        /// <summary>
        /// Returns the difference between two date-time strings as "hh:mm" by dropping the seconds
        /// from the TimeSpan text. For example, 09:00 to 10:30 gives "01:30:00", which becomes
        /// "01:30".
        /// </summary>
        public string CalculateNumberOfHoursApplied(string startTime, string EndTime)
        {

            TimeSpan diff = new System.TimeSpan();
            DateTime StartTimeDat = System.DateTime.Parse(startTime);
            diff = System.DateTime.Parse(EndTime).Subtract(StartTimeDat);
            string Totaltimes = Convert.ToString(diff);
            int intIndex = Totaltimes.LastIndexOf(':');
            // Removes everything from the last colon onward, which is the seconds field.
            return Totaltimes.Remove(intIndex);
        }

        /// <summary>
        /// Blocks the insertion when the applied hours exceed the remaining hours; the remaining
        /// value is whole hours and minutes without seconds.
        /// </summary>
        public void CheckHours(string NoOfHoursApplied, string TotNoOfRemainingHours)
        {
            // Nothing is checked when either value is empty.
            if ((NoOfHoursApplied != string.Empty) && (TotNoOfRemainingHours != string.Empty))
            {
                double TotalRemainingHours = 0;
                // Appending ":00" is harmless because ConvertHoursMinsToMinutes reads only the
                // first two fields: "02:30" becomes "02:30:00", which gives 150 minutes.
                TotalRemainingHours = ConvertHoursMinsToMinutes(TotNoOfRemainingHours + ":00");
                double NoOfHrsApplied = 0;
                NoOfHrsApplied = ConvertHoursMinsToMinutes(NoOfHoursApplied);
                // Example: 150 minutes remaining and "01:45" applied (105) leave 45; "03:00"
                // applied (180) leaves -30, which alerts and sets iInsertFlag to -1.
                double TotalRemainingMinutesafterPermission = TotalRemainingHours - NoOfHrsApplied;
                string strRemainingHrs = ConvertMinutesToHoursMins(TotalRemainingMinutesafterPermission);
                DateTime dtRemainigTime = System.DateTime.Parse(NoOfHoursApplied);


                if (TotalRemainingMinutesafterPermission < 0)
                {
                    ScriptManager.RegisterStartupScript(this, GetType(), "Alert",
                    "alert('" + rm.GetString("Msg_ValidHour", ci) + "');", true);
                    iInsertFlag = -1;
                }
                else if (dtRemainigTime.Hour < 0)
                {

                    ScriptManager.RegisterStartupScript(this, GetType(), "Alert",
                    "alert('" + rm.GetString("Msg_ValidHour", ci) + "');", true);
                    iInsertFlag = -1;
                }
            }
        }


        /// <summary>
        /// Applies the leave-policy limits for the employee and refreshes the remaining-hours
        /// display. It checks the maximum instances, the minimum and maximum hours per instance,
        /// and then shows the remaining monthly allowance. Each failed limit alerts, sets
        /// iInsertFlag to -1, shows "00:00" and returns; a missing policy redirects the page and
        /// clears checkPermissionHrsExist.
        /// </summary>
        public void CheckRemainingHours(string EmpID, DateTime permissionDate)
        {
            // EmpID must be the numeric employee id, since it goes through Convert.ToInt32.
            ds_MaxNoOfHours = objPermissionEventData.GetMaxNoOfHours_ByLeavePolicy(Convert.ToInt32(EmpID));
            if (ds_MaxNoOfHours.Tables[0].Rows.Count != 0)
            {
                foreach (DataRow dr in ds_MaxNoOfHours.Tables[0].Rows)
                {
                    if (dr["Permission_MaxHrs_Month"] != System.DBNull.Value)
                    MaxPermitHours = Convert.ToString(dr["Permission_MaxHrs_Month"]);
                    else 
                        MaxPermitHours="00:00";
                }
                // Usage already taken relative to the permission date; its first row supplies
                // InstancesTaken and HoursTakenInMinutes.
                ds_HoursAlreadyTaken = objPermissionEventData.GetHoursAlreadyTaken(Convert.ToInt32(EmpID), permissionDate);
                // Example: with a maximum of 2 instances and 2 already taken, a third application
                // is refused.
                if (Convert.ToInt32(ds_HoursAlreadyTaken.Tables[0].Rows[0]["InstancesTaken"]) >= Convert.ToInt32(ds_MaxNoOfHours.Tables[0].Rows[0]["Permission_MaxInstances_Month"]))
                {
                    iInsertFlag = -1;
                    ScriptManager.RegisterStartupScript(this, GetType(), "Alert",
                    "alert('" + rm.GetString("Msg_ExceddNoOfinstance", ci) + "');", true);
                    lblRemainNoOfHours.Text = "00:00";
                    return;
                }
                // A null hidden value falls back to "00:00"; the client fills this field with the
                // hours applied.
                string txtNoOfHrs = hdnNoOfHours.Value == null ? "00:00" : hdnNoOfHours.Value;
                DateTime dtohrs = System.DateTime.Parse(txtNoOfHrs.ToString());
                string minHours = Convert.ToString(ds_MaxNoOfHours.Tables[0].Rows[0]["Permission_MinHrs_Instance"]);
                // Both values are parsed as times of day on the same date, so durations compare as
                // clock times: "00:30" against a minimum of "01:00" is refused. An empty minimum
                // skips the check.
                if (Convert.ToString(minHours) != "" && System.DateTime.Parse(txtNoOfHrs) < System.DateTime.Parse(minHours))
                {
                    iInsertFlag = -1;
                    ScriptManager.RegisterStartupScript(this, GetType(), "Alert",
                    "alert('" + "Your Minimum Number of Hours per Instance is " + minHours + "');", true);
                    lblRemainNoOfHours.Text = "00:00";
                    return;

                }
                TimeSpan diff = new System.TimeSpan();

                string Hourstaken = Convert.ToString(ds_MaxNoOfHours.Tables[0].Rows[0]["Permission_MaxHrs_Instance"]);
                if (Hourstaken != string.Empty && Hourstaken != null)
                {
                    // Gives the per-instance maximum minus the hours applied. An empty maximum
                    // leaves diff at zero, so the check below passes.
                    diff = System.DateTime.Parse(Hourstaken).Subtract(System.DateTime.Parse(txtNoOfHrs));
                }
                // Example: a maximum of "02:00" and "02:30" applied give -0.5 hours and are
                // refused.
                if (diff.TotalHours < 0)
                {
                    iInsertFlag = -1;
                    ScriptManager.RegisterStartupScript(this, GetType(), "Alert",
                    "alert('" + rm.GetString("Msg_MaxNoOfHrsInstance", ci) + " " + Hourstaken + "');", true);
                    lblRemainNoOfHours.Text = "00:00";
                    return;
                }
                else
                {
                    double minutesPermitted = ConvertHoursMinsToMinutes(MaxPermitHours);
                    // HoursTakenInMinutes is parsed by ConvertHoursMinsToMinutes, so its text must
                    // contain a colon.
                    double minutesTaken = ConvertHoursMinsToMinutes((Convert.ToString(ds_HoursAlreadyTaken.Tables[0].Rows[0]["HoursTakenInMinutes"])));
                    // Example: a "04:00" allowance (240 minutes) less "01:30" taken (90) leaves
                    // 150, shown as "02:30".
                    double minutesRemaining = minutesPermitted - minutesTaken;
                    string strMinutesRemaining = ConvertMinutesToHoursMins(minutesRemaining);
                    int ind = strMinutesRemaining.LastIndexOf(':');
                    string Finalremaininghrs = strMinutesRemaining;

                    // The label and the hidden field both get the value; btn_add_Click requires
                    // the hidden field to be non-empty before it saves.
                    lblRemainNoOfHours.Text = Finalremaininghrs;
                    hdnRemainNoOfHours.Value = Finalremaininghrs;

                }
               
            }
            else
            {
                // No policy rows: the user is alerted, sent back to the list, and the Save handler
                // stops on checkPermissionHrsExist.
                string strAlertLeave;
                strAlertLeave = string.Empty;
                strAlertLeave += "<script language='javascript'>";
                strAlertLeave += "alert('" + rm.GetString("Alert_NoPermissionHoursdefinedforthisEmployee", ci) + "');";
                strAlertLeave += "location.replace('TA_UI_Transactions_LeavePermission.aspx');";
                strAlertLeave += "</script>";
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strAlertLeave, false);

                checkPermissionHrsExist = false;
            }
        }

    #endregion
    #region Events

    /// <summary>
    /// btn_cancel_Click()
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
        protected void btn_cancel_Click(object sender, EventArgs e)
        {
            // Leaves without saving and goes back to the permission list.
            Response.Redirect("TA_UI_Transactions_LeavePermission.aspx");
        }


        /// <summary>
        /// btn_add_Click()
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        #region Insertion
    protected void btn_add_Click(object sender, EventArgs e)
    {           
        // Save runs in a fixed order: the remaining-hours check, page validators, date conversion,
        // year limits, past-date check, policy and hour limits, shift-half and leave clash checks,
        // an overlap check, insertion, approval status, mail, notifications and a final alert.
        // Page_Load has already filled StartYear, EndYear and the year-setting strings for this
        // postback. An empty remaining-hours field stops everything with an alert.
        if (hdnRemainNoOfHours.Value!=string.Empty)
        {
        // Includes the custom validators CompareDate, CompareCurrentdate and CompareTodate.
        if (Page.IsValid)
        {
            gstrDateFormat = Convert.ToString(Session ["MDateFormat"]);
            gstrTimeFormat = Convert.ToString(Session["MTimeFormat"]);
            // The application date is converted on its own; the start and end times are converted
            // with the combined date and time format.
            strApplicationDate = objClassCommon.DateConvertion(gstrDateFormat, TxtPermissionDate.Text);
            strFromDateTime = objClassCommon.DateTimeConvertion(gstrDateFormat + " " + gstrTimeFormat, txt_StartTime.Text, "B");
            strToDateTime = objClassCommon.DateTimeConvertion(gstrDateFormat + " " + gstrTimeFormat, txt_EndTime.Text, "B");
                #region Check Validations
            DateTime DTfromYrchk = DateTime.Parse(strFromDateTime);
            int intfromyear = DTfromYrchk.Year;            

            DateTime DTtoYrchk = DateTime.Parse(strToDateTime);
            int intToyear = DTtoYrchk.Year;

            // Both ends must lie within StartYear to EndYear. With no year setting both stay 0, so
            // every date is refused here.
            if (intfromyear < StartYear || intfromyear > EndYear || intToyear < StartYear || intToyear > EndYear)
            {
                lbl_Error.Text = rm.GetString("Master_Holiday_Select_Valid_Year", ci);
                return;
            }
            // Everyone except SuperAdmin users and sessions with special rights is refused a start
            // or end earlier than the current server time.
            if (Convert.ToString(Session["UserGroupName"]) != "SuperAdmin"  && Convert.ToString(Session["HasSpecialRights"]) != "True")
            {
                if (Convert.ToDateTime(strFromDateTime) < DateTime.Now || Convert.ToDateTime(strToDateTime) < DateTime.Now)

                {
                    ScriptManager.RegisterStartupScript(this, GetType(), "Alert",
                    "alert('" + rm.GetString("Permission_PastDate",ci) + "');", true);
                    return;
                }
            }
            // The permission date cannot fall before the start of the current year setting.
            if (DateTime.Parse(strApplicationDate) < DateTime.Parse(gstrYearSettingStartDate))
            {
                Message("Permission duration should not be less than the current year");
                return;
            }
            // When a next-year setting was stored, the upper limit is the next year's end date;
            // otherwise it is the current year's end date.
            if (ViewState["NextYearSettings_Id"] != null || Convert.ToString(ViewState["NextYearSettings_Id"]) != string.Empty)
            {
                if (DateTime.Parse(strApplicationDate) > DateTime.Parse(gstrNextYearSettingsEndDate))
                {
                    Message("Permission application cannot be raised beyond the next year");
                    return;
                }
            }
            else  if (DateTime.Parse(strApplicationDate) > DateTime.Parse(gstrYearSettingsEndDate))
            {
                Message("Permission application cannot be raised beyond the current year");
                return;
            }

            int CurrentYear = 0;
            int NextYear = 0;

            // Picks the year setting id stored with the record: a date on or before the current
            // year end uses the current id, a date on or after the next year start uses the next
            // id, and any other date leaves it empty.
            if (DateTime.Parse(strApplicationDate) <= DateTime.Parse(gstrYearSettingsEndDate))
            {
                CurrentYear = 1;
            }
            else if (DateTime.Parse(strApplicationDate) >= DateTime.Parse(gstrNextYearSettingStartDate))
            {
                NextYear = 1;
            }
            string strYear = string.Empty;
            if (CurrentYear == 1)
            {
                strYear = Convert.ToString(ViewState["YearSettings_Id"]);
            }
            else if (NextYear == 1)
            {
                strYear = Convert.ToString(ViewState["NextYearSettings_Id"]);
            }
           
            dNumberOfHoursApplied = CalculateNumberOfHoursApplied(strFromDateTime, strToDateTime);
            if (iInsertFlag == -1)
            {
                return;
            }
            // The employee is looked up by numeric id; EmpID takes the employee code, which is
            // used for the shift lookup and notifications.
            ds_EmployeeDetails = objLeaveApplicationEventData.GetEmployeeDetails(Convert.ToInt32(hdnEmployeeId.Value));
            if (ds_EmployeeDetails.Tables[0].Rows.Count > 0)
            {
                strlevelName = Convert.ToString(ds_EmployeeDetails.Tables[0].Rows[0]["levelName"]);

                EmpID = Convert.ToString(ds_EmployeeDetails.Tables[0].Rows[0]["Employee_Code_id"]);
                EmployeeEamilId = Convert.ToString(ds_EmployeeDetails.Tables[0].Rows[0]["EmailId"]);
                // Kept in ViewState because SendMail copies the applicant from there.
                ViewState["vsEmployeeEamilId"] = EmployeeEamilId;
             }
            else
            {
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert",
                "alert('" + rm.GetString("lblSelectEmployee",ci) + "');", true);
                return;
            }
            // The posted remaining hours are read before CheckRemainingHours overwrites the hidden
            // field, so CheckHours compares against the value the browser sent.
            dNoOfRemainingHours = hdnRemainNoOfHours.Value;
            CheckRemainingHours(hdnEmployeeId.Value, DateTime.Parse(strApplicationDate));
            // The no-policy redirect script is already registered, so only the error label is
            // cleared.
            if (checkPermissionHrsExist == false)
            {
                lbl_Error.Text = string.Empty;
                return;
            }
            // CheckHours may set iInsertFlag to -1, but the leave clash checks below still run;
            // only the insertion is skipped.
            CheckHours(dNumberOfHoursApplied, dNoOfRemainingHours);
            DataSet dsShiftAssigned = new DataSet();
            DataSet dsHourss = new DataSet();
            // The assigned shift is looked up by employee code and the permission date's year,
            // month and day; the first cell of the first row must exist.
            dsShiftAssigned = objPermissionEventData.GetShiftID(EmpID, DateTime.Parse(strApplicationDate).Year, DateTime.Parse(strApplicationDate).Month, DateTime.Parse(strApplicationDate).Day);
            int shiftId = Convert.ToInt32(dsShiftAssigned.Tables[0].Rows[0][0]);
            string strSessionName;
            strSessionName = PermissionStatusonShift(strApplicationDate, shiftId, DateTime.Parse(strFromDateTime), DateTime.Parse(strToDateTime));
            if (ds_MaxNoOfHours.Tables[0].Rows.Count > 0)
            {
                // The policy flag is compared as text, so "False" means permission before a leave
                // is not allowed.
                if (Convert.ToString(ds_MaxNoOfHours.Tables[0].Rows[0]["PermissionBeforeLeave"]) == "False")
                {
                    dsHourss = objPermissionEventData.CheckPermissionBeforeAfterWithLeave(DateTime.Parse(strFromDateTime).ToShortDateString(), DateTime.Parse(strToDateTime).ToShortDateString(), "PermissionBeforeLeave", Convert.ToInt32(hdnEmployeeId.Value),DateTime.Parse(strApplicationDate).ToShortDateString());
                    // This refuses the application when a matching leave row exists, the
                    // permission falls in the shift's second half, and that leave's
                    // Leave_SessionFrom is "First half".
                    if ((dsHourss.Tables.Count > 0 && dsHourss.Tables[0].Rows.Count > 0) && strSessionName != "First Half" && (strSessionName == "Second Half" && (Convert.ToString(dsHourss.Tables[0].Rows[0]["Leave_SessionFrom"]) == "First half")))
                    {
                        Message(rm.GetString("Msg_PermissionBeforeLeave", ci));
                        return;
                    }
                }
            }
            if (ds_MaxNoOfHours.Tables[0].Rows.Count > 0)
            {
                if (Convert.ToString(ds_MaxNoOfHours.Tables[0].Rows[0]["PermissionAfterLeave"]) == "False")
                {
                    dsHourss = objPermissionEventData.CheckPermissionBeforeAfterWithLeave(DateTime.Parse(strFromDateTime).ToShortDateString(), DateTime.Parse(strToDateTime).ToShortDateString(), "PermissionAfterLeave", Convert.ToInt32(hdnEmployeeId.Value), DateTime.Parse(strApplicationDate).ToShortDateString());
                    // This refuses the application when a matching leave row exists, the
                    // permission falls in the first half, and that leave's Leave_SessionTo is
                    // "Second half".
                    if ((dsHourss.Tables.Count > 0 && dsHourss.Tables[0].Rows.Count > 0) && (strSessionName == "First Half" && (Convert.ToString(dsHourss.Tables[0].Rows[0]["Leave_SessionTo"]) == "Second half")))
                    {
                        Message(rm.GetString("Msg_PermissionAfterLeave", ci));
                        return;
                    }
                }
            }


            // Any row returned for "PermissionOnLeave" means the time is already covered, and the
            // application is refused.
            dsHourss = objPermissionEventData.CheckPermissionBeforeAfterWithLeave(DateTime.Parse(strFromDateTime).ToShortDateString(), DateTime.Parse(strToDateTime).ToShortDateString(), "PermissionOnLeave", Convert.ToInt32(hdnEmployeeId.Value), DateTime.Parse(strApplicationDate).ToShortDateString());
            if (dsHourss.Tables.Count >0 && dsHourss.Tables[0].Rows.Count > 0)
            {
                Message(rm.GetString("Msg_AppliedAlready", ci));
                return;
            }
            #endregion Check Validations


            // Insertion happens only when no limit check set iInsertFlag to -1.
            if (iInsertFlag == 0)
            {
                #region Insertion
                iEmployeeID = Convert.ToInt32(hdnEmployeeId.Value);
                iPermissionType_Id = 1;
                // A non-zero count means a permission already exists for these times, and the else
                // branch at the end alerts.
                count = objPermissionEventData.CheckPermissionHours(iEmployeeID, strApplicationDate, strFromDateTime, strToDateTime);
                if (count == 0)
                {
                    strFromTime = DateTime.Parse(strFromDateTime).ToLongTimeString();
                    strEndTime = DateTime.Parse(strToDateTime).ToLongTimeString();
                    strReason = txtReason.Text;
                    try
                    {
                        #region Approval

                        string Status;
                        string ApprovalStatus;
                        Status = string.Empty;
                        ApprovalStatus = string.Empty;
                        int leave_engine = 0;
                        int timeTrackerConfig = 0;
                        int multipleReportingTo = 0;
                        // Which license page controls approvals depends on license 185: 110 when
                        // it is on, 248 when it is off. License 228 switches on the
                        // approval-settings path.
                        leave_engine = objClassCommon.CheckPageExistsInLicense(185);
                        if (leave_engine == 0)
                        {
                            timeTrackerConfig = objClassCommon.CheckPageExistsInLicense(248);
                        }
                        else
                        {
                            timeTrackerConfig = objClassCommon.CheckPageExistsInLicense(110);
                        }
                        multipleReportingTo = objClassCommon.CheckPageExistsInLicense(228);
                        // With the tracker license off, Status is "Approved". With it on but
                        // license 228 off, Status stays empty and is stored as it is.
                        if (timeTrackerConfig == 1)
                        {
                            if (multipleReportingTo == 1)
                            {
                                int iEmp_Comp_Id = base.GetCompanyId(iEmployeeID);
                                DataSet dsLeaveSettings = new DataSet();
                                ShiftEvenData m_ShiftEvenData = new ShiftEvenData();
                                dsLeaveSettings = m_ShiftEvenData.SelectApprovalSettings(iEmp_Comp_Id);
                                if (dsLeaveSettings != null && dsLeaveSettings.Tables.Count > 0)
                                {
                                    if (dsLeaveSettings.Tables[0].Rows.Count > 0)
                                    {
                                        // When the company's settings do not require sanction,
                                        // Status is "Approved"; otherwise GetApprovalStatus
                                        // supplies it, and an empty result leaves Status empty.
                                        if (!Convert.ToBoolean(dsLeaveSettings.Tables[0].Rows[0]["PermissionSanction"]))
                                        {
                                            Status = "Approved";
                                        }
                                        else
                                        {
                                            ApprovalStatus = m_ShiftEvenData.GetApprovalStatus(Convert.ToInt32(Session["EmpAutoID"]),
                                                                                        Convert.ToString(hdnEmployeeId.Value),
                                                                                        Convert.ToBoolean(Session["ReportsBasedOn"]));
                                            if (ApprovalStatus != string.Empty && ApprovalStatus != null)
                                            {
                                                Status = ApprovalStatus;
                                            }

                                        }
                                    }
                                    else
                                    {
                                        // A company with no approval settings row cannot apply,
                                        // and the method returns before anything is inserted.
                                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert",
                                        "alert('" + rm.GetString("Msg_ApprovalSettings", ci) + "');", true);
                                        return;
                                    }
                                }
                            }
                        }
                        else
                        {
                            Status = "Approved";
                        }
                        #endregion

                        string CCTo = txtApprovalCC.Text;
                        string PermissionDays = txt_NumberOfHours.Text;
                        DataTable DtPermissiondet = new DataTable();
                        string strStatus = string.Empty;
                        string strLevel = string.Empty;
                        string strPermissionStatus = string.Empty;
                        // Saves the record with the year setting id, the derived Status, the CC
                        // text and the hours string. The first row of the result gives the id, the
                        // level and the final status.
                        dsPermission = objPermissionEventData.InsertPermissionHours(iEmployeeID, strApplicationDate, iPermissionType_Id, strFromDateTime, strToDateTime, strReason, Convert.ToString(Session["EmpAutoId"]), strYear, Status, CCTo, Convert.ToString(dNumberOfHoursApplied));

                        Int64 RespLevel = 0;
                        int ReportingListSL = 0;
                        int ReportingListSA = 0;
                        if (dsPermission.Tables[0].Rows.Count > 0)
                        {
                            // Null or empty columns leave intPermissionId at 0, RespLevel at 0 and
                            // the status empty.
                            if (dsPermission.Tables[0].Rows[0]["Permission_Id"] != System.DBNull.Value && Convert.ToString(dsPermission.Tables[0].Rows[0]["Permission_Id"]) != string.Empty)
                            {
                                intPermissionId = Convert.ToInt32(dsPermission.Tables[0].Rows[0]["Permission_Id"]);
                            }
                            if (dsPermission.Tables[0].Rows[0]["LevelId"] != System.DBNull.Value && Convert.ToString(dsPermission.Tables[0].Rows[0]["LevelId"]) != string.Empty)
                            {
                                RespLevel = Convert.ToInt64(dsPermission.Tables[0].Rows[0]["LevelId"]);                                
                            }
                            if (dsPermission.Tables[0].Rows[0]["Status"] != System.DBNull.Value && Convert.ToString(dsPermission.Tables[0].Rows[0]["Status"]) != string.Empty)
                            {
                                strPermissionStatus = Convert.ToString(dsPermission.Tables[0].Rows[0]["Status"]);
                            }
                        }


                        
                        // Reloads the saved record; its first row must exist and later supplies
                        // the applicant's mobile number and first name.
                        DtPermissiondet = objPermissionEventData.GetPermissionByPermissionId(intPermissionId);
                        string Permissionstatus = Convert.ToString(DtPermissiondet.Rows[0]["emailId"]);
                        string date = strApplicationDate;
                        if(Status == "Approved")
                        {
                            // An approved permission resets the processed-data flag for that
                            // single date, passing it as both start and end.
                            objLeaveApplicationEventData.UpdateProcessedDataFlag(iEmployeeID, date, date, 0);
                        }
                       


                        ds_EmailIdOfReportingTo = objPermissionEventData.SelectMailIdOfReportingTo(iEmployeeID);
                        dsEmailIdOfSanctionAuthority = objPermissionEventData.SelectMailIdOfSanctionAuthority(iEmployeeID);

                        string strEmailIdSanctionAuthority = string.Empty;
                        // The sanction authority address is used only when present and non-empty;
                        // otherwise an empty string is passed to SendMail.
                        if (dsEmailIdOfSanctionAuthority != null && dsEmailIdOfSanctionAuthority.Tables.Count > 0 && (dsEmailIdOfSanctionAuthority.Tables[0].Rows.Count > 0 && dsEmailIdOfSanctionAuthority.Tables[0].Rows[0]["EmailId"] != System.DBNull.Value && Convert.ToString(dsEmailIdOfSanctionAuthority.Tables[0].Rows[0]["EmailId"]) != ""))
                        {
                            strEmailIdSanctionAuthority = Convert.ToString(dsEmailIdOfSanctionAuthority.Tables[0].Rows[0]["EmailId"]);                            
                            ReportingListSA = int.Parse(dsEmailIdOfSanctionAuthority.Tables[0].Rows[0]["Employee_Id"].ToString());
                        }
                        if (ds_EmailIdOfReportingTo != null && ds_EmailIdOfReportingTo.Tables.Count > 0)
                        {
                            if (ds_EmailIdOfReportingTo.Tables[0].Rows.Count > 0 && ds_EmailIdOfReportingTo.Tables[0].Rows[0]["EmailId"] != System.DBNull.Value && Convert.ToString(ds_EmailIdOfReportingTo.Tables[0].Rows[0]["EmailId"]) != "")
                            {
                                strEmailIdReportingTo = Convert.ToString(ds_EmailIdOfReportingTo.Tables[0].Rows[0]["EmailId"]);
                                ReportingListSL = int.Parse(ds_EmailIdOfReportingTo.Tables[0].Rows[0]["Employee_Id"].ToString());
                                // Mail is sent only when the isRequiredEmail setting is 1 and a
                                // reporting-to address exists; otherwise checkEmail stays true.
                                if (Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings.Get("isRequiredEmail")) == 1)
                                {
                                    SendMail(intPermissionId, RespLevel, ReportingListSL, ReportingListSA, strEmailIdReportingTo, strEmailIdSanctionAuthority, EmployeeEamilId, dNumberOfHoursApplied, txt_StartTime.Text, txt_EndTime.Text, TxtPermissionDate.Text, strReason, strlevelName, strPermissionStatus);
                                }
                            }
                        }
                        try
                        {
                            int WAdmin = 0;
                            // License 244 turns on template notifications; without it blnCheckSMS
                            // is set true.
                            WAdmin = objClassCommon.CheckPageExistsInLicense(244);

                            if (WAdmin > 0)
                            {
                                
                                DataSet ds_GatewayDetails = new DataSet();
                                DataSet dsWhatsAppTemplateStatus = new DataSet();
                                bool bCheckWhatsAppMail = false;
                                var strPhoneDestinationKey = string.Empty;
                                var strPhoneMessageKey = string.Empty;
                                string ServiceURL = string.Empty;
                                
                                string mobilenumber = string.Empty;
                                string Emp_FirstName = string.Empty;
                                string strWhatsAppTemplateName = string.Empty;
                                bool scancheck = false;

                                // The template is chosen by the returned status; any status other
                                // than these three leaves the template name empty.
                                if (strPermissionStatus == "Pending")
                                    strWhatsAppTemplateName = "Permission Application - Apply";
                                else if (strPermissionStatus == "Forwarded")
                                    strWhatsAppTemplateName = "Permission Application - Forward";
                                else if (strPermissionStatus == "Approved")
                                    strWhatsAppTemplateName = "Permission Application - Approved";

                                dsWhatsAppTemplateStatus = objsms.GetTemplateStauts(strWhatsAppTemplateName);
                                string strMessage = string.Empty;
                                // Notifications go out only when the template exists and its
                                // Status flag is true.
                                if ((dsWhatsAppTemplateStatus.Tables.Count > 0 && dsWhatsAppTemplateStatus.Tables[0].Rows.Count > 0) && Convert.ToBoolean(dsWhatsAppTemplateStatus.Tables[0].Rows[0]["Status"]))
                                {
                                    ds_GatewayDetails = objsms.SelectGatewayDetails();
                                    if (ds_GatewayDetails.Tables.Count > 0 && ds_GatewayDetails.Tables[0].Rows.Count > 0)
                                    {

                                        if (ds_GatewayDetails.Tables[0].Rows[0]["ServiceUrl"] != null)
                                        {
                                            ServiceURL = Convert.ToString(ds_GatewayDetails.Tables[0].Rows[0]["ServiceUrl"]);

                                        }

                                        if (ds_GatewayDetails.Tables[0].Rows[0]["DestinationKey"] != null)
                                        {
                                            strPhoneDestinationKey = Convert.ToString(ds_GatewayDetails.Tables[0].Rows[0]["DestinationKey"]);

                                        }
                                        if (ds_GatewayDetails.Tables[0].Rows[0]["MessageKey"] != null)
                                        {
                                            strPhoneMessageKey = Convert.ToString(ds_GatewayDetails.Tables[0].Rows[0]["MessageKey"]);

                                        }

                                        // The ToEmployee flag decides whether the applicant's own
                                        // mobile number is collected.
                                        if (dsWhatsAppTemplateStatus.Tables[0].Rows[0]["ToEmployee"] != null)
                                        {
                                            bCheckWhatsAppMail = Convert.ToBoolean(dsWhatsAppTemplateStatus.Tables[0].Rows[0]["ToEmployee"]);
                                        }

                                        if ((bCheckWhatsAppMail) && (DtPermissiondet.Rows.Count > 0
                                        && DtPermissiondet.Rows[0]["Mobile_Number"] != null))
                                        {
                                            mobilenumber = Convert.ToString(DtPermissiondet.Rows[0]["Mobile_Number"]);

                                        }

                                        if ((DtPermissiondet.Rows.Count > 0) && DtPermissiondet.Rows[0]["Employee_FirstName"] != null)
                                        {
                                            Emp_FirstName = Convert.ToString(DtPermissiondet.Rows[0]["Employee_FirstName"]);
                                        }


                                        var dtSelectReceivers = new DataSet();
                                        // Table 0 of the result holds the message text, and table
                                        // 1 the receivers with their mobile numbers and swipe card
                                        // numbers.
                                        dtSelectReceivers = objsms.GetReceiversDetails(strWhatsAppTemplateName, EmpID, Emp_FirstName, txt_StartTime.Text + " To " + txt_EndTime.Text , "", dNumberOfHoursApplied);
                                        if (dtSelectReceivers.Tables.Count > 0 && dtSelectReceivers.Tables[1].Rows.Count > 0)
                                        {
                                            foreach (DataRow dr in dtSelectReceivers.Tables[1].Rows)
                                            {
                                                // Receivers with a number get the message. If one of
                                                // them is the applicant, matched by swipe card
                                                // number against EmpID, scancheck stops a second
                                                // message to the applicant below.
                                                if (Convert.ToString(dr["Mobile_Number"]) != "")
                                                {
                                                    blnCheckSMS = objsms.SendSMSNotifications(ServiceURL, strPhoneDestinationKey, strPhoneMessageKey, Convert.ToString(dr["Receivers"]), Convert.ToString(dtSelectReceivers.Tables[0].Rows[0]["Message"]), Convert.ToString(dr["Mobile_Number"]), EmpID, strWhatsAppTemplateName, Convert.ToString(dr["SwipeCardNo"]));
                                                    if (Convert.ToString(dr["SwipeCardNo"]) == EmpID)
                                                    {
                                                        scancheck = true;
                                                    }
                                                }
                                                else
                                                {
                                                    // A receiver without a number is logged with {User
                                                    // Name} replaced by the receiver's name, and the
                                                    // notification counts as failed.
                                                    if (dtSelectReceivers.Tables[0].Rows[0]["Message"] != null && Convert.ToString(dtSelectReceivers.Tables[0].Rows[0]["Message"]).Contains("{User Name}"))
                                                    {

                                                        strMessage = Convert.ToString(dtSelectReceivers.Tables[0].Rows[0]["Message"]).Replace("{User Name}", Convert.ToString(dr["Receivers"]));


                                                    }
                                                    objsms.InsertLogDetails(strWhatsAppTemplateName, Convert.ToString(dr["SwipeCardNo"]), EmpID, false, Convert.ToString(strMessage), "Mobile Number is not configured in employee master");
                                                    blnCheckSMS = false;
                                                }
                                            }
                                        }
                                        // The applicant is messaged only when their number is
                                        // known and they were not already among the receivers.
                                        if ((mobilenumber != string.Empty) && (!scancheck))
                                        {
                                            blnCheckSMS = objsms.SendSMSNotifications(ServiceURL, strPhoneDestinationKey, strPhoneMessageKey, Emp_FirstName, Convert.ToString(dtSelectReceivers.Tables[0].Rows[0]["Message"]), Convert.ToString(mobilenumber), EmpID, strWhatsAppTemplateName, Convert.ToString(EmpID));

                                        }
                                        else if ((mobilenumber == string.Empty) && (!scancheck))
                                        {
                                            // When the applicant should be messaged but has no
                                            // number, a log entry is written and the notification
                                            // counts as failed.
                                            if (bCheckWhatsAppMail == true)
                                            {
                                                objsms.InsertLogDetails(strWhatsAppTemplateName, Convert.ToString(EmpID), EmpID, false, Convert.ToString(dtSelectReceivers.Tables[0].Rows[0]["Message"]), "Mobile Number is not configured in employee master");
                                                blnCheckSMS = false;
                                            }

                                        }
                                    }
                                }
                            }
                            else
                            {
                                blnCheckSMS = true;
                            }

                        }
                        catch (Exception ex)
                        {
                            // Rethrows into the outer catch, which keeps the saved record and sets
                            // checkEmail false.
                            throw ex;

                        }
                        #region InsertionMessgae
                        }
                        catch {
                        // A failure before any id was returned is rethrown; after a saved record
                        // it only marks the mail as not sent.
                        if (intPermissionId == 0)
                            throw;
                        checkEmail = false;
                        }
                        string prompt;
                        prompt = string.Empty;
                        // Both sent: "saved". Mail failed with the notification sent: "email not
                        // sent". Only the notification failed: "SMS not triggered". Both failed:
                        // "email not sent". Every case then returns to the permission list.
                        if (checkEmail == true && blnCheckSMS == true)
                        {
                            prompt += "<script language='javascript'>";
                            prompt += "alert('" + rm.GetString("Alert_PermissionApplicationsaved",ci) + "');";
                            prompt += "location.replace('TA_UI_Transactions_LeavePermission.aspx');";
                            prompt += "</script>";
                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", prompt, false);
                        }
                        else if (checkEmail == false && blnCheckSMS == true)
                        {
                            prompt += "<script language='javascript'>";
                            prompt += "alert('" + rm.GetString("Alert_PermissionApplicationsavedEmailnotsent",ci) + "');";
                            prompt += "location.replace('TA_UI_Transactions_LeavePermission.aspx');";
                            prompt += "</script>";
                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", prompt, false);
                        }
                        else if (checkEmail == true && blnCheckSMS == false)
                        {
                            prompt += "<script language='javascript'>";
                            prompt += "alert('" + rm.GetString("Alert_PermissionApplicationSavedbutSMSisnottriggered",ci) + "');";
                            prompt += "location.replace('TA_UI_Transactions_LeavePermission.aspx');";
                            prompt += "</script>";
                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", prompt, false);
                        }
                        else
                        {
                            prompt += "<script language='javascript'>";
                            prompt += "alert('" + rm.GetString("Alert_PermissionApplicationsavedEmailnotsent",ci) + "');";
                            prompt += "location.replace('TA_UI_Transactions_LeavePermission.aspx');";
                            prompt += "</script>";
                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", prompt, false);

                        }
                        #endregion
                        }
                        else
                        {
                            // Reached when CheckPermissionHours found an existing permission for
                            // these times.
                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert",
                            "alert('" + rm.GetString("Msg_permissionAppliedforDay", ci) + "');", true);
                        }
            }
           }
        else
        {
            // When the page validators fail, the label takes the posted remaining hours so the
            // display does not go blank.
            lblRemainNoOfHours.Text = hdnRemainNoOfHours.Value;
        }
        #endregion Insertion
        }
        else
        {
            // Saving needs the remaining hours that the client fills in first.
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert",
           "alert('" + rm.GetString("Alert_AvailableHourscouldnotbeempty", ci) + "');", true);
            return;
        }
    }
    /// <summary>
    /// Converts "H:M" text to total minutes, reading only the first two colon-separated fields. For
    /// example, "02:30" gives 150, and "02:30:00" also gives 150.
    /// </summary>
    public int ConvertHoursMinsToMinutes(string inHoursMins)
    {
        int TotMins = 0, iHours ,iMins;
        string[] sHoursMins;
        try
        {
            TotMins = 0;
            iHours = 0;
            iMins = 0;
            // Text without a colon makes the second index fail; values beyond the Int16 range
            // overflow. Both are rethrown to the caller.
            sHoursMins = inHoursMins.Split(':');
            iHours = Int16.Parse(sHoursMins[0]);
            iMins = Int16.Parse(sHoursMins[1]);
            TotMins = (iHours * 60) + iMins;


        }
        catch (Exception ex)
        {
            throw ex;
        }
        return TotMins;
    }

    /// <summary>
    /// Formats a minute total as "HH:MM" with at least two digits each. For example, 150 gives
    /// "02:30".
    /// </summary>
    public string ConvertMinutesToHoursMins(double inTotalMinutes)
    {
        string strHours = "00:00";
        try
        {
            // Whole hours come from flooring the quotient; the remainder keeps any fraction until
            // the rounding below.
            double result = Math.Floor(inTotalMinutes / 60);

            var remainderInHours = inTotalMinutes % 60;

            int iHrs = Convert.ToInt32(result);
            int iMins = Convert.ToInt32(remainderInHours);

            // Rounding can push the remainder to 60. For example, 59.6 minutes gives 0 hours and a
            // remainder that rounds to 60, which this branch turns into 0 minutes and 1 hour, so
            // the result is "01:00".
            if (Convert.ToInt32(remainderInHours) >= 60)
            {
                iMins = Convert.ToInt32(remainderInHours) % 60;
                iHrs += Convert.ToInt32(remainderInHours) / 60;
            }

            strHours = iHrs.ToString("00") + ":" + iMins.ToString("00");
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return strHours;
    }


       #endregion
    /// <summary>
    /// Runs when the search box's employee code changes. It repeats UTCindividualLoad for the typed
    /// code: it looks up the employee's time zone, stores it in session and ViewState, and shows
    /// the application date in that zone, or in server time when no zone row exists.
    /// </summary>
    protected void txt_EmployeeId_TextChanged(object sender, EventArgs e)
    {
        string empidutc = Convert.ToString(txt_EmployeeId.Text);

        org_levelsEventData utcdetails = new org_levelsEventData();
        DataSet ds1 = new DataSet();        
        ds1 = utcdetails.GetUTCTimeZoneEmployeeCheck(empidutc);
        // A zero row count sends control to the server-time fallback in the else branch.
        int rows = ds1.Tables[0].Rows.Count;
        if (rows != 0)
        {
            Session["TimezoneId"] = ds1.Tables[0].Rows[0]["TimezoneId"].ToString();
            Session["TimeZoneName"] = ds1.Tables[0].Rows[0]["TimeZoneName"].ToString();
            Session["TimeZoneDesc"] = ds1.Tables[0].Rows[0]["TimeZoneDesc"].ToString();
            Session["HoursToBeAdded"] = ds1.Tables[0].Rows[0]["HoursToBeAdded"].ToString();
            Session["MinToBeAdded"] = ds1.Tables[0].Rows[0]["MinToBeAdded"].ToString();
            DateTime dt1 = new DateTime();
            dt1 = default(DateTime);

            int HrstobeAdded = Convert.ToInt32(ds1.Tables[0].Rows[0]["HoursToBeAdded"]);
            int MintobeAdded = Convert.ToInt32(ds1.Tables[0].Rows[0]["MinToBeAdded"]);
            // The zone-adjusted current time is built from the whole-hour and minute offsets and
            // kept in ViewState.
            dt1 = objCommon.TimezoneGetDateTime(HrstobeAdded, MintobeAdded);
            ViewState["CountryGetDateTime"] = dt1;
            if (Convert.ToString(TimeFormat) == "HH:mm")
            {
                lbl_PermissionApplicationDate.Text = dt1.ToString(Convert.ToString(Session["MDateFormat"]) + " HH:mm");
            }
            else
            {
                lbl_PermissionApplicationDate.Text = dt1.ToString(Convert.ToString(Session["MDateFormat"]) + " hh:mm tt");
            }
            Session["CurrentCountryDatetime"] = dt1.ToString(Convert.ToString(Session["MDateFormat"]) + " HH:mm:ss tt");
            string date = Session["CurrentCountryDatetime"].ToString();
            DateTime dates;
            if (DateTime.TryParseExact(date, "dd/MM/yyyy HH:mm:ss tt", CultureInfo.InvariantCulture, DateTimeStyles.None, out dates))
            {
                dates.ToString(Convert.ToString(Session["MDateFormat"]));
                dates.ToString("hh:mm tt", CultureInfo.InvariantCulture);

                Session["CurrentCountryDatetimes"] = dates;
                Session["CurrentCountryDatetimes"].ToString();
            }
        }
        else
        {
            lbl_PermissionApplicationDate.Text = System.DateTime.Now.ToString(Convert.ToString(Session["MDateFormat"]) + " HH:mm tt");
        }
        // Calls the client EmpName function with the page kind "Permission" after the postback
        // finishes.
        ClientScript.RegisterStartupScript(this.GetType(), "CallMyFunction", "EmpName('Permission');", true);
        
    }

   
    }

#endregion
