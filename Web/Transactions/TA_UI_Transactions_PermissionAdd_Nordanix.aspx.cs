/*
 * Lets an employee, or an administrator acting for a chosen employee, record a permission (a span
 * of hours off on one date), then mail the approvers and optionally print a summary. Page_Load
 * runs on every request: it loads the localized texts, the current and next year settings, and
 * decides whether the employee picker or the user's own identity is shown. On Save, btn_add_Click
 * checks the date against the year settings, inserts the record, copies the previously viewed
 * permissions from session into history, and sends the approval mail through the second SendMail
 * overload. It relies on strFromDateTime and strToDateTime having been set by the server
 * validators earlier in the same request. The browser then asks whether to print: its answer goes
 * into PolicyExistsEmployees and the Back button is clicked, so btn_cancel_Click either builds the
 * print view from Session["Prev_PermissionDetails"] or returns to the list page.
 */
using System;
using System.Data;
using System.Configuration;
using System.Collections;
using System.Resources;
using System.Globalization;
using System.Threading;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Collections.Generic;
using System.Reflection;
using System.Net.Mail;

public partial class Transactions_TA_UI_Transactions_PermissionAdd_Nordanix : Base.BasePage
{
    #region Permission Summary Table
    /// <summary>
    /// Ordinal words keyed 1 to 5. GeneratePermissionTableControls looks one up by value with the
    /// row index plus one, so row index 0 gets FIRST and row index 4 gets FIFTH.
    /// </summary>
    internal enum permissionHeader
    {
        FIRST = 1,
        SECOND = 2,
        THIRD = 3,
        FOURTH = 4,
        FIFTH = 5        
    }

    /// <summary>
    /// Collects the generated print markup or tables. It is stored in Session["ctrl"] just before
    /// the Print.aspx popup is opened, so that popup's request can reach it through the shared
    /// session.
    /// </summary>
    Panel pn = new Panel();

    #endregion

    /// <summary>
    /// Every field below is rebuilt for each request, because a new page instance serves every
    /// postback. Anything that must survive from Save to the later print postback is therefore kept
    /// in ViewState or Session, not in these fields.
    /// </summary>
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    EmployeeEventData objEmployeeEventData = new EmployeeEventData();
    LeaveApplicationEventData objLeaveApplicationEventData = new LeaveApplicationEventData();
    LeaveEventData objLeaveEventData = new LeaveEventData();
    cls_Common objClassCommon = new cls_Common();
    PermissionEventData objPermissionEventData = new PermissionEventData();
    Rpt_Common rptcommon = new Rpt_Common();
    DataSet ds_LeaveType = new DataSet();
    DataSet ds_HoursAlreadyTaken = new DataSet();
    DataSet ds_MaxNoOfHours = new DataSet();
    DataSet dsEmailIdOfSanctionAuthority = new DataSet();
    DataSet ds_EmailIdOfReportingTo = new DataSet();
    DataSet ds_EmployeeDetails = new DataSet();
    DataSet ds_Year = new DataSet();
    ResourceManager rm;
    CultureInfo ci;
    SMSNotification objsms = new SMSNotification();
    
    /// <summary>
    /// Filled from the Permission_Id that InsertPermissionHours returns. It stays 0 if the insert
    /// throws, and the catch in btn_add_Click uses that to tell a failed save from a failed email.
    /// </summary>
    int intPermissionId;
    string strFromTime;
    string strEndTime;
    string strReason;
    string MaxPermitHours;
    
    string strEmailIdReportingTo;
    string EmployeeEamilId;
    string strEmpFirstName;
    string strEmpLastName;
    string Employee_Code_Id;
    /// <summary>
    /// Starts true on each request and is set false by either SendMail overload when sending fails.
    /// AddJavascriptCode reads it to choose between the saved message and the
    /// saved-but-email-not-sent message.
    /// </summary>
    bool checkEmail = true;
    bool blnCheckSMS = true;
    CCGroupEventData_Angler objCCGroup = new CCGroupEventData_Angler();

    string gstrDateFormat;
    string gstrTimeFormat;

    /// <summary>
    /// Set in Page_Load from the current and next year setting rows. They stay empty when no such
    /// row exists, so btn_add_Click only parses them on the paths where the matching row was found.
    /// </summary>
    string gstrYearSettingStartDate = string.Empty;
    string gstrYearSettingsEndDate = string.Empty;
    string gstrNextYearSettingStartDate = string.Empty;
    string gstrNextYearSettingsEndDate = string.Empty;
    string strApplicationDate;
    string strFromDateTime;
    string strToDateTime;
    string strlevelName;
    DateTime currDate;
    int iEmployeeID;
    int iPermissionType_Id;
    /// <summary>
    /// Number of clashing permissions that CheckPermissionHours reports for the chosen date and
    /// times; any non-zero value blocks the insert.
    /// </summary>
    int count;
    DataSet ds_NextYear = new DataSet();
    int StartYear;
    int EndYear;
    /// <summary>
    /// Defaults to 0 on every request. CheckHours and CheckRemainingHours set it to -1 when a limit
    /// is exceeded, and btn_add_Click inserts only while it is still 0.
    /// </summary>
    int iInsertFlag;
    bool checkPermissionHrsExist;
    /// <summary>
    /// Result row of InsertPermissionHours. The second SendMail overload reads its UnPlanned
    /// column, so it must be filled before that method runs.
    /// </summary>
    DataSet dsPermission = new DataSet();
    string dNumberOfHoursApplied;
    string dNoOfRemainingHours;
    string EmpID;

    //Payroll_Config
    int payrollConfig;
    /// <summary>
    /// Holds the permissions cached by the PermissionDetails web method. Save appends the new
    /// permission to it, and the print step renders its last five rows.
    /// </summary>
    DataSet prevDs = new DataSet();

    /// <summary>
    /// Runs on first load and on every postback, so the culture, resource manager, year settings
    /// and employee mode are re-established before any button handler uses them.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        if (!Page.IsPostBack)
        {
            // The page check and menu setup need to happen only on the first load, because they do
            // not depend on posted values.
            CheckPages(0);
            objClassCommon.menu("PermissionTransaction", "23");
         }
        //Payroll_Config
        payrollConfig = objClassCommon.CheckPageExistsInLicense(185);
        String strCultureName;
        strCultureName = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The resource base name is the active language stored in the session, loaded from the
        // App_GlobalResources assembly. Both rm and ci must be set here, because LoadStrings, the
        // alert script and every later GetString call use them.
        rm = new ResourceManager(strCultureName, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SibindteMapProvider"]);
        LoadStrings(ci);

        // Client Side Validation Script for Textbox with Maxlength
        String strScript = "";
        // Passes the localized alert texts to client-side functions so browser validation can show
        // messages in the active language. Each text is placed between single quotes in the
        // generated script.
        strScript += "<script language='javascript'>";
        strScript = strScript + "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
        strScript = strScript + "Emp('" + rm.GetString("Alert_Norecordsfound", ci) + "'," + "'" + rm.GetString("Alert_Errorinretrivingdetails", ci) + "'," + "'" + rm.GetString("Select", ci) + "');";
        strScript = strScript + "SetAlertMessages('" + rm.GetString("Alery_PermissionDay", ci) + "','" + rm.GetString("Alert_StartTime", ci) + "','" + rm.GetString("Alert_EndTime", ci) + "','" + rm.GetString("Alert_FillReasons", ci) + "','" + rm.GetString("Alert_PermissionHoursEmpty", ci) + "','" + rm.GetString("Alert_SelectanEmployee", ci) + "'," + "'" + rm.GetString("Alert_Are_you_sure_to_Save", ci) + "','" + rm.GetString("Alert_FromAndEndTime", ci) + "');";

        strScript = strScript + "SetAlertMessagesAjax_Permission('" + rm.GetString("lblSelectEmployee", ci) + "'," + "'" + rm.GetString("Alert_SelectvalidPermissionDate", ci) + "'," + "'" + rm.GetString("Alert_SelectvalidPermissionFromDateandTime", ci) + "'," + "'" + rm.GetString("Alert_SelectvalidPermissionFromDateandTime", ci) + "','" + rm.GetString("Master_Holiday_Select_Valid_Year", ci) + "'," + "'" + rm.GetString("ALert_Permissionshouldnotbeappliedbeforedateofjoining", ci) + "'," + "'" + rm.GetString("Alert_PermissionHoursfallsonWeeklyOffGlobalHoliday", ci) + "'," + "'" + rm.GetString("Alert_SelectValidPermissionHours", ci) + "'," + "'" + rm.GetString("Report_ShiftNotAllocated", ci) + "'," + "'" + rm.GetString("Alert_PermissionHoursdoesnotfallinsidetheshift", ci) + "'," + "'" + rm.GetString("ALert_PermissionHoursfallwiththeshiftbreaktimes", ci) + "','" + rm.GetString("ALert_PermissionHoursShouldNotInNegativeHours", ci) + "','" + rm.GetString("Alert_PermissionHoursNotdefinedforthisemployee", ci) + "','" + rm.GetString("Alert_MaxNumberofInstancespermonthExceeds", ci) + "');";
        strScript = strScript + "SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "','" + rm.GetString("Alert_Validdatemonthfourdigit", ci) + "'," + "'" + rm.GetString("Alert_Invalidyearentry", ci) + "'," + "'" + rm.GetString("Alert_Invalidmonthentry", ci) + "'," + "'" + rm.GetString("Alert_Invaliddateentry", ci) + "','" + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "'," + "'" + rm.GetString("Alert_Entertime", ci) + "'," + "'" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "','" + rm.GetString("Alert_Invalidtimeformat1", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "'," + "'" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "'," + "'" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "'," + "'" + rm.GetString("Alert_ValiddateDateDDMMYYHHMM", ci) + "'," + "'" + rm.GetString("Alert_ValiddateDateDDMMYYHHMMTT", ci) + "'," + "'" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "'," + "'" + rm.GetString("Alert_Invalidvalueforhours", ci) + "'," + "'" + rm.GetString("Alert_Invalidvalueforminites", ci) + "');";
        strScript = strScript + "</script>";

        // Registered under a fixed key, so repeated registration in the same request adds the
        // script only once.
        Page.RegisterStartupScript("SetAlertMessages", strScript);
        // Runs on every request, including postbacks. A user whose group lacks the add privilege
        // is redirected before any save logic can run.
        UserRights();

        // Hands the session date and time formats to client script, which checks the typed values
        // against them.
        Hidden1.Value = Convert.ToString(Session["IDateFormat"]);
        Hidden2.Value = Convert.ToString(Session["ITimeFormat"]);

        // With no year setting row, the user is alerted and sent to the year setting page.
        // StartYear and EndYear then stay 0, so the year range check in btn_add_Click rejects
        // every date.
        ds_Year = objClassCommon.GetYearsetting();
        if (ds_Year.Tables[0].Rows.Count <= 0) 
        {
            string strScript1;
            strScript1 = string.Empty;
            strScript1 += "<script language='javascript'>";
            strScript1 = strScript1 + "alert('" + rm.GetString("Msg_DefineYearSettinginOrganizationSettings", ci) + "');location.replace('../Organization Settings/Organization_YearSetting.aspx')";
            strScript1 += "</script>";
            Page.RegisterStartupScript("AlertLeavePolicyYear", strScript1);
        }
        else
        { 
            StartYear = Convert.ToInt32(ds_Year.Tables[0].Rows[0]["StartYear"]);
            EndYear = Convert.ToInt32(ds_Year.Tables[0].Rows[0]["EndYear"]);
            gstrYearSettingStartDate = Convert.ToString(ds_Year.Tables[0].Rows[0]["FromDate"]);
            gstrYearSettingsEndDate = Convert.ToString(ds_Year.Tables[0].Rows[0]["ToDate"]);
            // Kept in ViewState and passed to InsertPermissionHours as the year setting the
            // permission belongs to.
            this.ViewState["YearSettings_Id"] = Convert.ToString(ds_Year.Tables[0].Rows[0]["YearSettings_Id"]);
            ds_Year.Dispose();
        }
        // A next year is optional. When its row exists, btn_add_Click allows dates up to the next
        // year's end date instead of the current year's end date.
        ds_NextYear = objClassCommon.GetNextYearsetting();

        if (ds_NextYear.Tables[0].Rows.Count > 0)
        {
            gstrNextYearSettingStartDate = ds_NextYear.Tables[0].Rows[0]["FromDate"].ToString();
            gstrNextYearSettingsEndDate = ds_NextYear.Tables[0].Rows[0]["ToDate"].ToString();
            this.ViewState["NextYearSettings_Id"] = ds_NextYear.Tables[0].Rows[0]["YearSettings_Id"].ToString();
            ds_NextYear.Dispose();
        }

        checkPermissionHrsExist = true;
        // Today's date at midnight, shown in the session's date format as the application date.
        // That label text is later reused in the mail body and in the cached permission rows.
        currDate = Convert.ToDateTime(DateTime.Today.Date.ToShortDateString());
        lbl_PermissionApplicationDate.Text = currDate.ToString(Convert.ToString(Session["MDateFormat"]));
        DataSet dsgroup = new DataSet();
        // A SuperAdmin, or any user whose IndividualUsers session value is not "True", gets the
        // admin panel and must pick an employee. For example, group "Staff" with IndividualUsers
        // "True" gets the self panel with their own id.
        dsgroup = objLeaveApplicationEventData.GetEmployeeGroupName(Convert.ToInt32(Session["EmpAutoId"]));
        if (dsgroup.Tables[0].Rows.Count > 0)
        {
            Session["UserGroupName"] = Convert.ToString(dsgroup.Tables[0].Rows[0]["GroupName"]);
            if (Convert.ToString(dsgroup.Tables[0].Rows[0]["GroupName"]) == "SuperAdmin" || Convert.ToString(Session["IndividualUsers"]) != "True")
            {
                // In admin mode hdnEmployeeId is not set here, so its value comes from the posted
                // form once an employee is picked.
                divEmployees.Visible = false;
                divAdmin.Visible = true;                
            }
            else
            {
                divEmployees.Visible = true;
                divAdmin.Visible = false;
                hdnEmployeeId.Value = Convert.ToString(Session["EmpAutoId"]);
                GetEmployeeName();
            }
        }
        else
        {
            // A user with no group row falls back to self mode, exactly like an individual user.
            divEmployees.Visible = true;
            divAdmin.Visible = false;
            hdnEmployeeId.Value = Convert.ToString(Session["EmpAutoId"]);
            GetEmployeeName();
        }
    }
    /// <summary>
    /// Fills the employee labels and the name and code fields from the id in hdnEmployeeId. Both
    /// SendMail overloads call it again so that the subject and body use the current name.
    /// </summary>
    public void GetEmployeeName()
    {
        // Without a logged-in user in the session, the request is sent back to the login page
        // before any lookup is done.
        if (Session["user"] == null || Convert.ToString(Session["user"]) == string.Empty)
        {
            Response.Redirect("../Index.aspx");
            return;
        }

        lbl_EmployeeID.Text = Convert.ToString(Session["EmployeeCodeId"]);
        // hdnEmployeeId must hold a numeric id here; Convert.ToInt32 throws on an empty or
        // non-numeric value. The lines after it read row 0, so the lookup is expected to return
        // the employee.
        iEmployeeID = Convert.ToInt32(hdnEmployeeId.Value);
        DataSet dsEmployeeDetails = new DataSet();
        dsEmployeeDetails = objEmployeeEventData.Select_EmployeeDetailsNewbyId(iEmployeeID);
        strEmpFirstName = Convert.ToString(dsEmployeeDetails.Tables[0].Rows[0]["Employee_FirstName"]);
        strEmpLastName = Convert.ToString(dsEmployeeDetails.Tables[0].Rows[0]["Employee_LastName"]);
        Employee_Code_Id = Convert.ToString(dsEmployeeDetails.Tables[0].Rows[0]["Employee_Code_Id"]);
        lbl_EmployeeName.Text = strEmpFirstName + " " + strEmpLastName;
    }
    
    /// <summary>
    /// Builds the "New Permission Form" mail: the given address goes in To and the employee in CC.
    /// If anything throws, the mail content is queued through
    /// InsertLeaveApplicationDetailsInEmailTrigger and the user is sent back to the list page.
    /// </summary>
    private void SendMail(int intPermissionId, string strEmployeeEmailId, string ToMailId, string strEmailIdSanctioningAuthority, string NoOfHoursApplied,
                        string FromTime, string ToTime, string PermissionTime, string Reason, string levelName, string PerStatus)
    {
        MailMessage mailMsg = new MailMessage();

        string messageBody;
        string Status = string.Empty;
        DataTable dtEmailScript = new DataTable();
        int Levelid = 0;
        string emailType = "";
        DataSet ds1 = new DataSet();

        try
        {
            GetEmployeeName(); //This function is included to get the user name just to notifiy

            Levelid = 0;
            emailType = "New Permission Form";
            // Placeholders such as <<EmployeeId>> in the stored template are replaced one by one
            // below; a placeholder missing from the template is simply left untouched.
            dtEmailScript = objLeaveApplicationEventData.GetEmailScripts(emailType);
            messageBody = Convert.ToString(dtEmailScript.Rows[0]["ScriptText"]);


            // The sender is the logged-in user's email when the session has one, otherwise the
            // FromId app setting.
            if (Session["loginEmailId"] != null && Convert.ToString(Session["loginEmailId"]) != string.Empty)
            {
                mailMsg.From = new MailAddress(Convert.ToString(Session["loginEmailId"]));
            }
            else
            {
                mailMsg.From = new MailAddress(ConfigurationManager.AppSettings.Get("FromId"));
            }

            if (ToMailId != string.Empty)
            {
                mailMsg.To.Add(new MailAddress(ToMailId));
            }

            // Example: when ToMailId equals the sanctioning authority's address, the status text
            // becomes the localized Forwarded string; otherwise it is Pending. This text is used
            // only in the queued subject inside the catch.
            if (ToMailId != strEmailIdSanctioningAuthority)
            {
                Status = rm.GetString("btn_Pending", ci);
            }
            else
            {
                Status = rm.GetString("btn_Forwarded", ci);
            }


            if (strEmployeeEmailId != string.Empty)
            {
                mailMsg.CC.Add(new MailAddress(strEmployeeEmailId));
            }

            ds1 = new DataSet();
            // Re-reads the employee to obtain the LevelID for the approval link. Levelid stays 0
            // if no row comes back.
            ds1 = objLeaveApplicationEventData.GetEmployeeDetails(Convert.ToInt32(hdnEmployeeId.Value));
            if (ds1.Tables[0].Rows.Count > 0)
            {
                strEmpFirstName = Convert.ToString(ds1.Tables[0].Rows[0]["Employee_FirstName"]);
                strEmpLastName = Convert.ToString(ds1.Tables[0].Rows[0]["Employee_LastName"]);
                strlevelName = Convert.ToString(ds1.Tables[0].Rows[0]["levelName"]);
                Levelid = Convert.ToInt32(ds1.Tables[0].Rows[0]["LevelID"]);
            }

            // Subject layout: form title, permission date, employee code and name, level name, and
            // the status passed in by the caller.
            mailMsg.Subject = rm.GetString("email_PermissionForm", ci) + " - " + PermissionTime + " | " + Employee_Code_Id + " - " + lbl_EmployeeName.Text + " | " + levelName + " - " + PerStatus;

            mailMsg.Body = messageBody.Replace("<<PermissionForm>>", rm.GetString("email_PermissionForm", ci));
            mailMsg.Body = mailMsg.Body.Replace("<<EmployeeId>>", Employee_Code_Id);
            mailMsg.Body = mailMsg.Body.Replace("<<lblEmployeeId>>", rm.GetString("email_EmployeeId", ci));
            mailMsg.Body = mailMsg.Body.Replace("<<lblEmployeeName>>", rm.GetString("email_EmployeeName", ci));
            mailMsg.Body = mailMsg.Body.Replace("<<EmployeeName>>", lbl_EmployeeName.Text);
            mailMsg.Body = mailMsg.Body.Replace("<<lblPermissionDate>>", rm.GetString("Permission_PermissionDate", ci));
            mailMsg.Body = mailMsg.Body.Replace("<<PermissionDate>>", PermissionTime);
            mailMsg.Body = mailMsg.Body.Replace("<<lblNumberOfHoursApplied>>", rm.GetString("email_NumberOfHoursApplied", ci));
            mailMsg.Body = mailMsg.Body.Replace("<<NumberOfHoursApplied>>", Convert.ToString(NoOfHoursApplied));
            mailMsg.Body = mailMsg.Body.Replace("<<lblPermission>>", rm.GetString("Dash_Permission", ci));
            mailMsg.Body = mailMsg.Body.Replace("<<lblFromTime>>", rm.GetString("email_FromDate", ci));
            mailMsg.Body = mailMsg.Body.Replace("<<FromTime>>", FromTime);
            mailMsg.Body = mailMsg.Body.Replace("<<lblToTime>>", rm.GetString("email_ToDate", ci));
            mailMsg.Body = mailMsg.Body.Replace("<<ToTime>>", ToTime);
            mailMsg.Body = mailMsg.Body.Replace("<<lblReason>>", rm.GetString("email_Reason", ci));
            mailMsg.Body = mailMsg.Body.Replace("<<Reason>>", Reason);
            
            //Payroll_Config
            if (payrollConfig == 1)
            {
                mailMsg.Body = mailMsg.Body.Replace("<<LinkData>>", Convert.ToString(Session["HostServerURL"])
                         + "?Permission_Id=" + Convert.ToString(intPermissionId) + "&LevelId=" + Levelid +
                        "&Status=" + PerStatus + "&ApprovalType=Permission&Angler=1");
            }
            else
            {
               mailMsg.Body = mailMsg.Body.Replace("<<LinkData>>", Convert.ToString(Session["HostServerURL"])
                         + "?Permission_Id=" + Convert.ToString(intPermissionId) + "&LevelId=" + Levelid +
                        "&Status=" + PerStatus + "&ApprovalType=Permission");
            }

            objClassCommon.SendMail(mailMsg);
        }

       #region catch
        catch
        {
            // Any failure, including a bad address or a missing template row, ends here. The mail
            // details are stored with type "PermissionApplication", and the body is empty if the
            // failure came before it was built.
            objLeaveApplicationEventData.InsertLeaveApplicationDetailsInEmailTrigger(intPermissionId, Convert.ToString(Session["loginEmailId"]), ToMailId, strEmployeeEmailId, rm.GetString("email_PermissionForm", ci) + "-" + PermissionTime + " | " + Employee_Code_Id + " - " + lbl_EmployeeName.Text + "|" + levelName + "-" + Status, Convert.ToString(mailMsg.Body), string.Empty, "PermissionApplication");
            string strScript;
            strScript = string.Empty;
            strScript += "<script language='javascript'>";
            strScript = strScript + "alert('" + rm.GetString("Alert_PermissionApplicationsavedEmailnotsent", ci) + "');"; 
            
            strScript += "location.replace('TA_UI_Transactions_LeavePermission.aspx');";
            strScript += "</script>";
            // Uses the same "Alert" key as the other messages, so only the first alert registered
            // under that key in a request is rendered.
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strScript, false);
            checkEmail = false;
        }
        #endregion
    }


    /// <summary>
    /// Approval mail sent after a successful save. It needs ds_EmployeeDetails and dsPermission to
    /// be filled by btn_add_Click first, and on any exception it only sets checkEmail to false.
    /// </summary>
    private void SendMail(long PermissionId,long LevelId, int intFirstLevelAuthorityId, int intSecondLevelAuthorityId, string strEmailIdReportingTo, string strEmailIdSanctionAuthority, string EmployeeEamilId, string NoOfHoursApplied,
                        string FromTime, string ToTime, string PermissionTime, string Reason, string levelName, string strPermissionStatus)
    {  
        try
        { 
            //This Function is Used To send mail when employee add or modify permission

            string strServerURL = Request.UrlReferrer.ToString();
            int index1 = strServerURL.LastIndexOf('/');
            strServerURL = strServerURL.Substring(0, index1 - 1);
            index1 = strServerURL.LastIndexOf('/');
            strServerURL = strServerURL.Substring(0, index1 + 1);

            string strHostURL = strServerURL;
            string[] strKey = strHostURL.Split(new char[] { '/' });
            String strServer = string.Empty;
            strServer = System.Configuration.ConfigurationManager.AppSettings["ServerIP"].ToString();

            strServerURL = strServerURL.Replace(strKey[2].ToString(), strServer);



            // to get the CCGroup in the Datatable
            DataSet CCGroupDetailsDs = new DataSet();
            bool mailToSecLevel = false;

            // The UnPlanned value of the inserted permission selects the "P" or "U" CC group.
            // Table 0 of the result holds CC addresses and table 1 holds the flag that decides
            // whether the second-level authority is copied.
            if (Convert.ToInt16(dsPermission.Tables[0].Rows[0]["UnPlanned"].ToString()) == 0)
            {
                CCGroupDetailsDs = objCCGroup.GetCCEmailIds(Convert.ToInt16(ds_EmployeeDetails.Tables[0].Rows[0]["LevelId"].ToString()), Convert.ToInt16(ds_EmployeeDetails.Tables[0].Rows[0]["Designation_Id"].ToString()), "P");
                if (CCGroupDetailsDs != null && CCGroupDetailsDs.Tables[1].Rows.Count > 0)
                {
                    if (Convert.ToBoolean(CCGroupDetailsDs.Tables[1].Rows[0]["MailTo_SecondLevel_Planned"].ToString()))
                        mailToSecLevel = true;
                }
            }
            else
            {
                CCGroupDetailsDs = objCCGroup.GetCCEmailIds(Convert.ToInt16(ds_EmployeeDetails.Tables[0].Rows[0]["LevelId"].ToString()), Convert.ToInt16(ds_EmployeeDetails.Tables[0].Rows[0]["Designation_Id"].ToString()), "U");
                // mailtosecondary
                if (CCGroupDetailsDs != null && CCGroupDetailsDs.Tables[1].Rows.Count > 0)
                {
                    if (Convert.ToBoolean(CCGroupDetailsDs.Tables[1].Rows[0]["MailTo_SecondLevel_UnPlanned"].ToString()))
                        mailToSecLevel = true;
                }
            }
            MailMessage mailMsg = new MailMessage();
            string Status = string.Empty;
            DataTable dtEmailScript = new DataTable();
            // Refreshes lbl_EmployeeName and Employee_Code_Id, which the subject and body read
            // below.
            GetEmployeeName(); //This function is included to get the user name

            string messageBody;
            string emailType = "New Permission Form";

            dtEmailScript = objLeaveApplicationEventData.GetEmailScripts(emailType);
            messageBody = dtEmailScript.Rows[0]["ScriptText"].ToString();
            Status = strPermissionStatus;

            // When the reporting-to and sanctioning addresses are the same, one recipient gets a
            // Forwarded subject. Otherwise reporting-to gets a Pending subject and the sanctioning
            // authority is copied only if the CC group flag was set.
            if (strEmailIdReportingTo == strEmailIdSanctionAuthority)
            {
                mailMsg.To.Add(new MailAddress(strEmailIdReportingTo));
                mailMsg.Subject = "TimeCheck : " + levelName + " | " + lbl_EmployeeName.Text + " " + Employee_Code_Id + " | Permission  | Forwarded";
            }
            else
            {
                mailMsg.To.Add(new MailAddress(strEmailIdReportingTo));
                if (mailToSecLevel)
                    mailMsg.CC.Add(new MailAddress(strEmailIdSanctionAuthority));
                mailMsg.Subject = "TimeCheck : " + levelName + " | " + lbl_EmployeeName.Text + " " + Employee_Code_Id + " | Permission  | Pending";
            }

            if (Session["loginEmailId"] != null && Convert.ToString(Session["loginEmailId"]) != string.Empty)
                mailMsg.From = new MailAddress(Convert.ToString(Session["loginEmailId"]));
            else
                mailMsg.From = new MailAddress(ConfigurationManager.AppSettings.Get("FromId"));

            // The employee's own address comes from ViewState, where btn_add_Click stored it
            // earlier in this request.
            if (Convert.ToString(ViewState["vsEmployeeEamilId"]) != string.Empty)
                mailMsg.CC.Add(new MailAddress(ViewState["vsEmployeeEamilId"].ToString()));

            // Every non-empty address in the CC group table is added; an empty group or an empty
            // table adds nobody.
            if (CCGroupDetailsDs != null && CCGroupDetailsDs.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow row1 in CCGroupDetailsDs.Tables[0].Rows)
                {
                    if (row1["EmailId"].ToString() != string.Empty)
                    {
                        mailMsg.CC.Add(new MailAddress(row1["EmailId"].ToString()));
                    }
                }
            }
            // Removes duplicate recipients. ContainsValue compares with MailAddress.Equals, so an
            // address already in To is dropped from CC. For example, a reporting-to address that
            // is also in the CC group is kept only in To.
            Hashtable hTable = new Hashtable();
            Hashtable hTable1 = new Hashtable();
            int nCnt = 0;
            int nCnt1 = 0;
            foreach (System.Net.Mail.MailAddress mailTo in mailMsg.To)
            {
                if (!hTable.ContainsValue(mailTo))
                {
                    hTable.Add(nCnt++, mailTo);
                }
            }
            foreach (System.Net.Mail.MailAddress mailCC in mailMsg.CC)
            {
                if (!hTable1.ContainsValue(mailCC) && (!hTable.ContainsValue(mailCC)))
                {
                    hTable1.Add(nCnt1++, mailCC);
                }
            }
            // Both lists are rebuilt from the hashtables. Hashtable enumeration order is
            // unspecified, so the recipient order may differ from the order in which they were
            // added.
            mailMsg.To.Clear();
            mailMsg.CC.Clear();
            foreach (DictionaryEntry de in hTable)
            {
                mailMsg.To.Add(de.Value.ToString());
            }
            foreach (DictionaryEntry de in hTable1)
            {
                mailMsg.CC.Add(de.Value.ToString());
            }
            // Same template as the first overload, with extra Department, Application Date and
            // Status placeholders. Department is filled with the level name.
            mailMsg.Body = messageBody;
            mailMsg.Body = mailMsg.Body.Replace("<<PermissionForm>>", rm.GetString("email_PermissionForm", ci));
            mailMsg.Body = mailMsg.Body.Replace("<<EmployeeId>>", Employee_Code_Id);
            mailMsg.Body = mailMsg.Body.Replace("<<lblEmployeeId>>", rm.GetString("email_EmployeeId", ci));
            mailMsg.Body = mailMsg.Body.Replace("<<lblEmployeeName>>", rm.GetString("email_EmployeeName", ci));
            mailMsg.Body = mailMsg.Body.Replace("<<EmployeeName>>", lbl_EmployeeName.Text);
            mailMsg.Body = mailMsg.Body.Replace("<<lblDepartment>>", "Department");
            mailMsg.Body = mailMsg.Body.Replace("<<Department>>", levelName);
            mailMsg.Body = mailMsg.Body.Replace("<<lblApplicationDate>>", "Application Date");
            mailMsg.Body = mailMsg.Body.Replace("<<ApplicationDate>>", lbl_PermissionApplicationDate.Text);
            mailMsg.Body = mailMsg.Body.Replace("<<lblPermissionDate>>", rm.GetString("Permission_PermissionDate", ci));
            mailMsg.Body = mailMsg.Body.Replace("<<PermissionDate>>", PermissionTime);
            mailMsg.Body = mailMsg.Body.Replace("<<lblNumberOfHoursApplied>>", rm.GetString("email_NumberOfHoursApplied", ci));
            mailMsg.Body = mailMsg.Body.Replace("<<NumberOfHoursApplied>>", Convert.ToString(NoOfHoursApplied));
            mailMsg.Body = mailMsg.Body.Replace("<<lblPermission>>", rm.GetString("Dash_Permission", ci));
            mailMsg.Body = mailMsg.Body.Replace("<<lblFromTime>>", rm.GetString("email_FromDate", ci));
                mailMsg.Body = mailMsg.Body.Replace("<<FromTime>>", FromTime);
            mailMsg.Body = mailMsg.Body.Replace("<<lblToTime>>", rm.GetString("email_ToDate", ci));
            mailMsg.Body = mailMsg.Body.Replace("<<ToTime>>", ToTime);
            mailMsg.Body = mailMsg.Body.Replace("<<lblStatus>>", rm.GetString("email_Status", ci));
            mailMsg.Body = mailMsg.Body.Replace("<<Status>>", Status);
            mailMsg.Body = mailMsg.Body.Replace("<<lblReason>>", rm.GetString("email_Reason", ci));
            mailMsg.Body = mailMsg.Body.Replace("<<Reason>>", Reason);

            //Payroll_Config
            if (payrollConfig == 1)
            {
                mailMsg.Body = mailMsg.Body.Replace("<<LinkData>>", Convert.ToString(Session["HostServerURL"])
                         + "?Permission_Id=" + PermissionId + "&LevelId=" + LevelId + "&ApprovalType=Permission&Status=" + Status
                         + "&From_Date=&To_Date=strSwipeCardNo=&strEmployeeName=&strEmployeeCodeId=&Angler=1");
            }
            else
            {
                mailMsg.Body = mailMsg.Body.Replace("<<LinkData>>", Convert.ToString(Session["HostServerURL"])
                              + "?Permission_Id=" + PermissionId + "&LevelId=" + LevelId + "&ApprovalType=Permission&Status=" + Status
                              + "&From_Date=&To_Date=strSwipeCardNo=&strEmployeeName=&strEmployeeCodeId=");
            }

            // A send failure lands in the catch below, which leaves the saved permission in place
            // and only switches the final message to the email-not-sent text.
            objClassCommon.SendMail(mailMsg);
        }

        catch
        {
            checkEmail = false;
        }

    }

    /// <summary>
    /// Splits a semicolon-separated list. Empty segments are kept, so "a;;b" yields three entries
    /// with an empty middle one.
    /// </summary>
    private string[] SplitCCTo(string CCTo)
    {
        string[] ccArray;
        ccArray = CCTo.Split(new char[] { ';' });
        return ccArray;
    }

    /// <summary>
    /// Returns "First Half" or "Second Half" when the whole permission window lies inside that half
    /// of the shift, and an empty string otherwise. The first half is tested first, so it wins
    /// where both halves would match.
    /// </summary>
    protected string PermissionStatusonShift(string PermissionDate, int shiftId, DateTime PermissionFromTime, DateTime PermissionToTime)
    {
        DataSet dsShiftTime = new DataSet();
        string strShiftStartTime = string.Empty;
        string strShiftEndTime = string.Empty;
        string strFirstHalfEndTime = string.Empty;
        string strSecondHalfStartTime = string.Empty;
        string strSecondHalfEndTime = string.Empty;
        string strPermissionStatus = string.Empty;
        DateTime dtFirstHalfStart = new DateTime();
        DateTime dtFirstHalfEnd = new DateTime();
        DateTime dtSecondHalfStart = new DateTime();
        DateTime dtSecondHalfEnd = new DateTime();

        // Each half boundary is built by appending the shift's time text to PermissionDate, so
        // PermissionDate must be a date string that DateTime.Parse accepts. Any half left null
        // keeps the default DateTime.
        dsShiftTime = objPermissionEventData.GetShiftTime(shiftId);
        if (dsShiftTime.Tables.Count > 0 && dsShiftTime.Tables[0].Rows.Count > 0)
        {
            DataRow shiftRow = dsShiftTime.Tables[0].Rows[0];
            if (shiftRow["shift_StartTime"] != DBNull.Value)
            {
                strShiftStartTime = Convert.ToString(shiftRow["shift_StartTime"]);
            }
            if (shiftRow["shift_EndTime"] != DBNull.Value)
            {
                strShiftEndTime = Convert.ToString(shiftRow["shift_EndTime"]);
            }
            if (shiftRow["Shift_FirstHalf_StartTime"] != DBNull.Value)
            {
                dtFirstHalfStart = DateTime.Parse(PermissionDate + " " + Convert.ToString(shiftRow["Shift_FirstHalf_StartTime"]));
            }
            if (shiftRow["Shift_FirstHalf_EndTime"] != DBNull.Value)
            {
                dtFirstHalfEnd = DateTime.Parse(PermissionDate + " " + Convert.ToString(shiftRow["Shift_FirstHalf_EndTime"]));
                strFirstHalfEndTime = Convert.ToString(shiftRow["Shift_FirstHalf_EndTime"]);
            }
            if (shiftRow["Shift_SecondHalf_StartTime"] != DBNull.Value)
            {
                dtSecondHalfStart = DateTime.Parse(PermissionDate + " " + Convert.ToString(shiftRow["Shift_SecondHalf_StartTime"]));
                strSecondHalfStartTime = Convert.ToString(shiftRow["Shift_SecondHalf_StartTime"]);
            }
            if (shiftRow["Shift_SecondHalf_EndTime"] != DBNull.Value)
            {
                dtSecondHalfEnd = DateTime.Parse(PermissionDate + " " + Convert.ToString(shiftRow["Shift_SecondHalf_EndTime"]));
                strSecondHalfEndTime = Convert.ToString(shiftRow["Shift_SecondHalf_EndTime"]);
            }

            // Night shift: halves ending in the morning belong to the next day
            if (DateTime.Parse(strShiftStartTime).Hour >= 12 && DateTime.Parse(strShiftEndTime).Hour < 12)
            {
                if (strFirstHalfEndTime != string.Empty && DateTime.Parse(strFirstHalfEndTime).Hour < 12)
                {
                    dtFirstHalfEnd = dtFirstHalfEnd.AddDays(1);
                }
                if (strSecondHalfStartTime != string.Empty && DateTime.Parse(strSecondHalfStartTime).Hour < 12)
                {
                    dtSecondHalfStart = dtSecondHalfStart.AddDays(1);
                }
                if (strSecondHalfEndTime != string.Empty && DateTime.Parse(strSecondHalfEndTime).Hour < 12)
                {
                    dtSecondHalfEnd = dtSecondHalfEnd.AddDays(1);
                }
            }
        }

        if (PermissionFromTime >= dtFirstHalfStart && PermissionFromTime <= dtFirstHalfEnd && PermissionToTime >= dtFirstHalfStart && PermissionToTime <= dtFirstHalfEnd)
        {
            strPermissionStatus = "First Half";
        }
        else if (PermissionFromTime >= dtSecondHalfStart && PermissionFromTime <= dtSecondHalfEnd && PermissionToTime >= dtSecondHalfStart && PermissionToTime <= dtSecondHalfEnd)
        {
            strPermissionStatus = "Second Half";
        }
        return strPermissionStatus;
    }

    /// <summary>
    /// Fills the labels and buttons from the resource set chosen in Page_Load, so rm and ci must
    /// already be set when this runs.
    /// </summary>
    private void LoadStrings(System.Globalization.CultureInfo ci)
    {
        lbl_EmployeeID1.Text = lblEmpId.Text = rm.GetString("email_EmployeeId", ci);
        lbl_EmployeeName1.Text = rm.GetString("email_EmployeeName", ci);
        lblEmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lbl_StartTime.Text = rm.GetString("AllSwipes_FromTime", ci);
        lbl_EndTime.Text = rm.GetString("AllSwipes_ToTime", ci);
        lbl_NumberofHoursapplied.Text = rm.GetString("email_NumberOfHoursApplied", ci);
        lbl_PermissionApplicationDate1.Text = rm.GetString("LeaveApplication_LeaveApplicationDate", ci);
        lbl_PermissionDate.Text = rm.GetString("Permission_PermissionDate", ci);
        lbl_PermisssionTime.Text = rm.GetString("Permission_PermissionTime", ci);
        lbl_Reason.Text = rm.GetString("email_Reason", ci);
        lbl_RemainingNumberofHours.Text = rm.GetString("Permission_RemaininigNumberOfHours", ci);
        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
        lbl_HeaderPermission.Text = rm.GetString("Menu_Transactions_Permission", ci);
        lblLoading.Text = rm.GetString("ProgressBarText", ci);
        // The two non-breaking spaces are placed before the localized Save and Back captions.
        btn_add.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btn_cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
      
        lblSelectEmployee.Text = rm.GetString("lblSelectEmployee", ci);
        btn_CalculateHrs.Text = "";
        btn_Search.Text = "";
    }

    /// <summary>
    /// Same rights check and id as the PermissionDetails web method. The redirect stops the rest of
    /// the page from running for users without the add privilege.
    /// </summary>
    private void UserRights()
    {
        // To check User have the rights for Permission page.

        ds_Checkuser = objCheckUser.checkRights(23, System.Convert.ToInt32(Session["userGroup_Id"]), "addPrv");

        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("TransactionLandingPage.aspx");
        }
    }
    /// <summary>
    /// Shows messageContent in a browser alert. The text is placed between single quotes, and the
    /// fixed "Alert" key means only the first alert registered under that key in a request is
    /// shown.
    /// </summary>
    private void Message(string messageContent)
    {
        string strScript = "<script language='javascript' type='text/javascript'>";
        strScript = strScript + "alert('" + messageContent + "');";
        strScript += " </script>";
        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strScript, false);
    }

    #region ValidationCheck For Permission 2011-june
    /// <summary>
    /// Converts the typed start and end values with the session date and time formats, and leaves
    /// their converted strings in strFromDateTime and strToDateTime. btn_add_Click passes those
    /// fields to CheckPermissionHours without setting them, so it depends on this running earlier
    /// in the same request.
    /// </summary>
    public void CompareDate(object s, ServerValidateEventArgs e)
    {
        try
        {
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            gstrTimeFormat = Convert.ToString(Session["MTimeFormat"]);
            strFromDateTime = objClassCommon.DateTimeConvertion(gstrDateFormat + " " + gstrTimeFormat, txt_StartTime.Text, "B");
            strToDateTime = objClassCommon.DateTimeConvertion(gstrDateFormat + " " + gstrTimeFormat, txt_EndTime.Text, "B");
            DateTime endDate1 = DateTime.Parse(strToDateTime);
            DateTime startDate1 = DateTime.Parse(strFromDateTime);
            // TimeSpan.Days truncates toward zero. An end 30 minutes before the start gives 0 days
            // and still passes; only a gap of a full negative day or more is rejected.
            TimeSpan numberOfDays = endDate1.Subtract(startDate1);
            int noofDays = numberOfDays.Days;
            if (noofDays >= 0)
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
    //-----
    public void CompareCurrentdate(object s, ServerValidateEventArgs e)
    {
        // Rejects permission dates before today. The date parses to midnight, so today minus now
        // is a few negative hours (0 days, valid), while yesterday at 10:00 now gives about -34
        // hours, which is -1 day and invalid.
        try
        {
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strApplicationDate = objClassCommon.DateTimeConvertion(gstrDateFormat, TxtPermissionDate.Text, "D");
            DateTime sysDate = DateTime.Now;
            DateTime endDate1 = DateTime.Parse(strApplicationDate);
            TimeSpan numberOfDays = endDate1.Subtract(sysDate);
            int noofDays = numberOfDays.Days;
            if (noofDays >= 0)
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
        // SuperAdmin users and users with special rights pass regardless of the result above,
        // including when the conversion threw.
        if (Convert.ToString(Session["UserGroupName"]) == "SuperAdmin" || Convert.ToString(Session["HasSpecialRights"]) == "True")
        {
            e.IsValid = true;
        }
    }
    //-----
    public void CompareTodate(object s, ServerValidateEventArgs e)
    {
        // Same test as the permission date check, but applied to the end date and time. Example:
        // an end one hour in the past gives 0 days and passes, while one 25 hours in the past
        // gives -1 day and is rejected.
        try
        {
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            gstrTimeFormat = Convert.ToString(Session["MTimeFormat"]);
            strToDateTime = objClassCommon.DateTimeConvertion(gstrDateFormat + " " + gstrTimeFormat, txt_EndTime.Text, "B");
            DateTime currentDateTime = DateTime.Now;
            DateTime endDateTime = DateTime.Parse(strToDateTime);
            TimeSpan numberOfDays = endDateTime.Subtract(currentDateTime);
            int noofDays = numberOfDays.Days;
            if (noofDays >= 0)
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
    /// Returns the gap between the two times as text without seconds. Example: 09:00 to 10:30 gives
    /// "01:30:00", which is cut at its last colon to "01:30". A gap over a day keeps the day
    /// prefix, as in "1.02:00".
    /// </summary>
    public string CalculateNumberOfHoursApplied(string startTime, string EndTime)
    {
        TimeSpan numberOfHours = new TimeSpan();
        DateTime startTimed = DateTime.Parse(startTime);
        DateTime endTimed = DateTime.Parse(EndTime);
        numberOfHours = endTimed.Subtract(startTimed);
        string number = Convert.ToString(numberOfHours);
        int last = number.LastIndexOf(':');
        // Avoids the seconds part of the timespan
        string splitNumber = number.Remove(last);
        return splitNumber;
    }

    /// <summary>
    /// Compares the applied hours with the remaining hours in minutes and sets iInsertFlag to -1
    /// with an alert when the remainder would go below zero. Nothing happens when either input is
    /// empty.
    /// </summary>
    public void CheckHours(string NoOfHoursApplied, string TotNoOfRemainingHours)
    {
        
        if (NoOfHoursApplied != string.Empty && TotNoOfRemainingHours != string.Empty)
        {
            double TotalremainHrs = 0;
            double TotalHoursApplied = 0;
            double remainHrs;
            string remainHrs1;
            // The ":00" suffix lets an hour-only value parse: "5" becomes "5:00", which is 300
            // minutes. "05:30" becomes "05:30:00", of which only the first two parts are read,
            // giving 330.
            TotalremainHrs = ConvertHoursMinsToMinutes(TotNoOfRemainingHours + ":00");
            TotalHoursApplied = ConvertHoursMinsToMinutes(NoOfHoursApplied);
            remainHrs = TotalremainHrs - TotalHoursApplied;
            remainHrs1 = ConvertMinutesToHoursMins(remainHrs);
            DateTime NoOfHours = DateTime.Parse(NoOfHoursApplied);
            if (remainHrs < 0)
            {
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Msg_ValidHour", ci) + "');", true);

                iInsertFlag = -1;
            }
            else if (NoOfHours.Hour < 0)
            {
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Msg_ValidHour", ci) + "');", true);

                iInsertFlag = -1;
            }
        }
    }

    /// <summary>
    /// Checks the monthly instance and per-instance hour limits and shows the remaining permission hours of the month.
    /// </summary>
    public void CheckRemainingHours(string EmpID, DateTime permissionDate)
    {
        // Reads the employee's leave-policy limits. No row means no permission hours are defined,
        // which the else branch at the end reports before redirecting.
        ds_MaxNoOfHours = objPermissionEventData.GetMaxNoOfHours_ByLeavePolicy(Convert.ToInt32(EmpID));
        if (ds_MaxNoOfHours.Tables[0].Rows.Count != 0)
        {
            foreach (DataRow row in ds_MaxNoOfHours.Tables[0].Rows)
            {

                if (row["Permission_MaxHrs_Month"] != null)
                {
                    MaxPermitHours = Convert.ToString(row["Permission_MaxHrs_Month"]);
                }
                else
                {
                    MaxPermitHours = "00:00";
                }
            }
            // Counts instances and hours already taken in the period that contains permissionDate.
            ds_HoursAlreadyTaken = objPermissionEventData.GetHoursAlreadyTaken(Convert.ToInt32(EmpID), permissionDate);

            // Example: with a monthly maximum of 2 instances and 2 already taken, the check blocks
            // the request and shows 00:00 remaining.
            if (Convert.ToInt32(ds_HoursAlreadyTaken.Tables[0].Rows[0]["InstancesTaken"]) >= Convert.ToInt32(ds_MaxNoOfHours.Tables[0].Rows[0]["Permission_MaxInstances_Month"]))
            {
                iInsertFlag = -1;
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Msg_ExceddNoOfinstance", ci) + "');", true);
                lblRemainNoOfHours.Text = "00:00";
                return;
            }

               
            TimeSpan remainHrs = new TimeSpan();
            // The per-instance maximum and the applied hours from hdnNoOfHours are both parsed as
            // times of day. Their difference goes negative when the request is longer; for
            // example, a maximum of "02:00" against "02:30" gives -0:30 and is rejected.
            string hrs = Convert.ToString(ds_MaxNoOfHours.Tables[0].Rows[0]["Permission_MaxHrs_Instance"]);
         
            string hrsapplied = hdnNoOfHours.Value;
            if (hrs != string.Empty && hrs != null)
            {
                remainHrs = DateTime.Parse(hrs).Subtract(DateTime.Parse(hrsapplied));
            }

            if (remainHrs.TotalHours < 0)
            {
                iInsertFlag = -1;

                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Msg_MaxNoOfHrsInstance", ci) + " " + hrs + "');", true);
                lblRemainNoOfHours.Text = "00:00";
                return;
            }
            else
            {
                double MaxHrsInMinutes;
                double TakenHrsInMinutes;
                double lValue;
                string sHours;
                // HoursTakenInMinutes is read as hours:minutes text, so it must contain a colon.
                // Example: a monthly maximum of "08:00" (480 minutes) minus "03:15" taken (195
                // minutes) leaves 285 minutes, shown as "04:45".
                MaxHrsInMinutes = ConvertHoursMinsToMinutes(MaxPermitHours);
                TakenHrsInMinutes = ConvertHoursMinsToMinutes(Convert.ToString(ds_HoursAlreadyTaken.Tables[0].Rows[0]["HoursTakenInMinutes"]));
                lValue = MaxHrsInMinutes - TakenHrsInMinutes;
                sHours = ConvertMinutesToHoursMins(lValue);

                string splitNumber = sHours;
                lblRemainNoOfHours.Text = splitNumber;
                // The hidden field carries this value through the next postback, where
                // btn_add_Click reads it and where an invalid page restores the label from it.
                hdnRemainNoOfHours.Value = splitNumber;
            }
        }
        else
        {
            string strScript1;
                strScript1 = string.Empty;
                strScript1 += "<script language='javascript'>";
                strScript1 = strScript1 + "alert('" + rm.GetString("Alert_NoPermissionHoursdefinedforthisEmployee", ci) + "');";
                strScript1 += "location.replace('TA_UI_Transactions_LeavePermission.aspx');";
                strScript1 += "</script>";
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strScript1, false);
                // Blocks the page when no permission hours are defined for the employee.
                checkPermissionHrsExist = false;
        }
    }

    /// <summary>
    /// Called from client script, with session access enabled. It returns the employee's permission
    /// details for the date as DataSet XML and caches the DataSet in the session for the save and
    /// print steps. It needs the same add privilege as the page and returns an empty string without
    /// it.
    /// </summary>
    [System.Web.Services.WebMethod(EnableSession = true)]
    public static string PermissionDetails(string empid, string permissionDate)
    {
        if (new Cls_CheckUser().checkRights(23, System.Convert.ToInt32(HttpContext.Current.Session["userGroup_Id"]), "addPrv").Tables[0].Rows.Count == 0)
        {
            return string.Empty;
        }
        // An individual user who is not a SuperAdmin always gets their own data, whatever empid
        // the client sent.
        if (Convert.ToString(HttpContext.Current.Session["UserGroupName"]) != "SuperAdmin" && Convert.ToString(HttpContext.Current.Session["IndividualUsers"]) == "True")
        {
            empid = Convert.ToString(HttpContext.Current.Session["EmpAutoId"]);
        }
        DataSet dsEmpDetails = new DataSet("Table");
        PermissionEventData objClass = new PermissionEventData();
        dsEmpDetails = objClass.selectPermissionDetails(empid, permissionDate);
        // The fixed table names control the element names that GetXml writes. Both tables must be
        // present, otherwise indexing Tables[1] throws.
        dsEmpDetails.Tables[0].TableName = "Table";
        dsEmpDetails.Tables[1].TableName = "Table1";
        HttpContext.Current.Session["Prev_PermissionDetails"] = dsEmpDetails;
        return dsEmpDetails.GetXml();

    }
    #endregion

    #region Button : Cancel
    /// <summary>
    /// Also serves as the print trigger. AddJavascriptCode sets PolicyExistsEmployees to "true" and
    /// clicks this button when the user agrees to print, while any other value returns to the list
    /// page.
    /// </summary>
    protected void btn_cancel_Click(object sender, EventArgs e)
    {
        if (this.PolicyExistsEmployees.Value == "true")
        {
            if (Session["Prev_PermissionDetails"] != null)
            {
                prevDs = (DataSet)Session["Prev_PermissionDetails"];
                // The cache is cleared after printing so a later print cannot reuse it. If it is
                // already gone, nothing is printed and the page simply re-renders.
                if (prevDs != null && prevDs.Tables.Count > 0)
                {
                    GenerateEmployeeTableControls(prevDs);
                    Session["Prev_PermissionDetails"] = null;
                }
            }
        }
        else
        {
            Response.Redirect("TA_UI_Transactions_LeavePermission.aspx");
        }
    }
    #endregion

    #region Button : Save
    /// <summary>
    /// The server validators have run by the time this handler checks Page.IsValid, so
    /// strFromDateTime and strToDateTime are already set when the save logic needs them.
    /// </summary>
    protected void btn_add_Click(object sender, EventArgs e)
    {
        if (Page.IsValid)
        {
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            gstrTimeFormat = Convert.ToString(Session["MTimeFormat"]);
            strApplicationDate = objClassCommon.DateConvertion(gstrDateFormat, TxtPermissionDate.Text);

            /// To Check if it's valid for Inserting the Permission hours
            int applicationYear = DateTime.Parse(strApplicationDate).Year;
            int currrentyear = DateTime.Parse(strApplicationDate).Year;

            // Both years come from the same permission date, which must lie within StartYear to
            // EndYear. With no year setting both are 0, so every date fails this check.
            if (applicationYear < StartYear || applicationYear > EndYear || currrentyear < StartYear || currrentyear > EndYear)
            {
                lbl_Error.Text = rm.GetString("Master_Holiday_Select_Valid_Year", ci);
                return;
            }
          
            if (DateTime.Parse(strApplicationDate) < DateTime.Parse(gstrYearSettingStartDate))
            {
                Message("Permission duration should not be less than the current year");
                return;
            }
          
            // Convert.ToString turns a missing entry into an empty string, so the next-year limit
            // applies exactly when Page_Load stored a next-year id. Otherwise the current year's
            // end date is the limit.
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

            // hdnEmployeeId is either the user's own id or the employee picked in admin mode.
            ds_EmployeeDetails = objLeaveApplicationEventData.GetEmployeeDetails(Convert.ToInt32(hdnEmployeeId.Value));

            if (ds_EmployeeDetails.Tables[0].Rows.Count > 0)
            {
                strlevelName = Convert.ToString(ds_EmployeeDetails.Tables[0].Rows[0]["levelName"]);
                EmpID = Convert.ToString(ds_EmployeeDetails.Tables[0].Rows[0]["Employee_Code_id"]);
                EmployeeEamilId = Convert.ToString(ds_EmployeeDetails.Tables[0].Rows[0]["EmailId"]);
                strEmpFirstName = Convert.ToString(ds_EmployeeDetails.Tables[0].Rows[0]["Employee_FirstName"]);
                strEmpLastName = Convert.ToString(ds_EmployeeDetails.Tables[0].Rows[0]["Employee_LastName"]);
                
                // these variables are stored in viewstate for the email part
                this.ViewState["vsEmpFirstName"] = strEmpFirstName;
                this.ViewState["vsEmpLastName"] = strEmpLastName;
                this.ViewState["vslevelName"] = strlevelName;
                this.ViewState["vsEmpID"] = EmpID;
                this.ViewState["vsEmployeeEamilId"] = EmployeeEamilId;
            }
            else
            {
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("lblSelectEmployee", ci) + "');", true);
                return;
            }

            dNoOfRemainingHours = hdnRemainNoOfHours.Value;

            // Proceeds only while no earlier limit check in this request has set the flag to -1.
            if (iInsertFlag == 0)
            {
                iEmployeeID = Convert.ToInt32(hdnEmployeeId.Value);
                iPermissionType_Id = 1;
                // Checks for an overlapping permission using the converted times left by the
                // validators. A non-zero count shows the already-applied message instead of
                // saving.
                count = objPermissionEventData.CheckPermissionHours(iEmployeeID, strApplicationDate, strFromDateTime, strToDateTime);
                if (count == 0)
                {
                    strReason = txtReason.Text;
                    try
                    {
                        String Status = "";
                        String strPermissionStatus = "";
                        int FlagValue = 0;
                        int ApprovalFlagValue = 0;
                        // The license id checked depends on payrollConfig. If the license check is
                        // not 1, the permission is approved directly. If both checks are 1, the
                        // company's approval settings decide: PermissionSanction false means
                        // Approved, true asks GetApprovalStatus, and an empty reply leaves the
                        // status empty. With the first check at 1 and the second not 1, the status
                        // also stays empty.
                        if (payrollConfig == 0)
                        {
                            FlagValue = objClassCommon.CheckPageExistsInLicense(248);
                        }
                        else
                        {
                            FlagValue = objClassCommon.CheckPageExistsInLicense(110);
                        }
                        ApprovalFlagValue = objClassCommon.CheckPageExistsInLicense(228);

                        if (FlagValue == 1)
                        {
                            if (ApprovalFlagValue == 1)
                            {
                                int companyID = GetCompanyId(iEmployeeID);
                                DataSet dsConfig = new DataSet();
                                ShiftEvenData objShift = new ShiftEvenData();
                                string ApprovalStatus = string.Empty;
                                dsConfig = objShift.SelectApprovalSettings(companyID);
                                if (dsConfig != null && dsConfig.Tables.Count > 0)
                                {
                                    if (dsConfig.Tables[0].Rows.Count > 0)
                                    {
                                        if (Convert.ToBoolean(dsConfig.Tables[0].Rows[0]["PermissionSanction"]) == false)
                                        {

                                            Status = "Approved";
                                        }
                                        else
                                        {
                                            ApprovalStatus = objShift.GetApprovalStatus(Convert.ToInt32(Session["EmpAutoID"]), Convert.ToString(hdnEmployeeId.Value), Convert.ToBoolean(Session["ReportsBasedOn"]));
                                            if (ApprovalStatus != string.Empty && ApprovalStatus != null)
                                            {
                                                Status = ApprovalStatus;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // A company with no approval settings row gets an alert,
                                        // and nothing is inserted.
                                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Msg_ApprovalSettings", ci) + "');", true);
                                        return;
                                    }
                                }
                            }
                        }
                        else
                        {
                            Status = "Approved";
                        }
                        string CCNamesTxt = txtApprovalCC.Text;
                       
                        // The start and end are built from the converted date plus the raw typed
                        // time text. The returned row supplies the new id, its level id and its
                        // stored status.
                        dsPermission = objPermissionEventData.InsertPermissionHours(iEmployeeID, strApplicationDate, iPermissionType_Id,
                                   strApplicationDate + " " + txt_StartTime.Text, strApplicationDate + " " + txt_EndTime.Text, strReason, Convert.ToString(Session["EmpAutoId"]), Convert.ToString(ViewState["YearSettings_Id"]), Status, CCNamesTxt, Convert.ToString(txt_NumberOfHours.Text));                
                        long levelID = 0;

                        if (dsPermission.Tables[0].Rows.Count > 0)
                        {
                            if (dsPermission.Tables[0].Rows[0]["Permission_Id"] != DBNull.Value && Convert.ToString(dsPermission.Tables[0].Rows[0]["Permission_Id"]) != string.Empty)
                            {
                                intPermissionId = Convert.ToInt32(dsPermission.Tables[0].Rows[0]["Permission_Id"]);
                            }
                            if (dsPermission.Tables[0].Rows[0]["LevelId"] != DBNull.Value && Convert.ToString(dsPermission.Tables[0].Rows[0]["LevelId"]) != string.Empty)
                            {
                               levelID = Convert.ToInt64(dsPermission.Tables[0].Rows[0]["LevelId"]);
                            }
                            if (dsPermission.Tables[0].Rows[0]["Status"] != DBNull.Value && Convert.ToString(dsPermission.Tables[0].Rows[0]["Status"]) != string.Empty)
                            {
                                strPermissionStatus = Convert.ToString(dsPermission.Tables[0].Rows[0]["Status"]);
                            }
                        }
                        
                        // Copies each complete cached row into the history of the new permission.
                        // DBNull converts to an empty string, so a row with any empty key field is
                        // skipped, although No_Of_Hours is not checked.
                        if (intPermissionId > 0)
                        {
                            if (Session["Prev_PermissionDetails"] != null)
                            {
                                prevDs = (DataSet)Session["Prev_PermissionDetails"];
                                foreach (DataRow row in prevDs.Tables[0].Rows)
                                {
                                    if (row["Permission_Id"] != null && row["Permission_Date"] != null && row["Permission_FromTime"] != null
                                        && row["Permission_ToTime"] != null && row["Permission_Reason"] != null && row["Permission_AppliedDate"] != null
                                         && Convert.ToString(row["Permission_Id"]) != "" && Convert.ToString(row["Permission_Date"]) != ""
                                         && Convert.ToString(row["Permission_FromTime"]) != "" && Convert.ToString(row["Permission_ToTime"]) != ""
                                         && Convert.ToString(row["Permission_Reason"]) != "" && Convert.ToString(row["Permission_AppliedDate"]) != "")
                                    {
                                        objPermissionEventData.InsertPrevPermissionHours(intPermissionId, double.Parse(Convert.ToString(row["Permission_Id"])),
                                                          Convert.ToString(row["Permission_Date"]), Convert.ToString(row["Permission_FromTime"]),
                                                         Convert.ToString(row["No_Of_Hours"]),
                                                                       Convert.ToString(row["Permission_ToTime"]), Convert.ToString(row["Permission_Reason"]),
                                                                        Convert.ToString(row["Permission_AppliedDate"]));
                                    }
                                }
                                
                                // Appends the new permission to the cached table so that the print
                                // that follows includes it.
                                if (prevDs != null && prevDs.Tables.Count > 0)
                                {
                                    DataTable dt = prevDs.Tables[0];
                                    DataRow dr = dt.NewRow();
                                    dr["Permission_Id"] = Convert.ToString(intPermissionId);
                                    dr["Permission_Date"] = Convert.ToString(TxtPermissionDate.Text);
                                    dr["Permission_FromTime"] = Convert.ToString(txt_StartTime.Text);
                                    dr["Permission_ToTime"] = Convert.ToString(txt_EndTime.Text);
                                    dr["Permission_Reason"] = Convert.ToString(txtReason.Text);
                                    dr["No_Of_Hours"] = Convert.ToString(txt_NumberOfHours.Text);
                                    dr["Permission_AppliedDate"] = Convert.ToString(lbl_PermissionApplicationDate.Text);
                                    dt.Rows.Add(dr);
                                    dt.AcceptChanges();
                                    Session["Prev_PermissionDetails"] = prevDs;
                                }
                            }
                        }
                        
                        DataTable Permissiondt = new DataTable();
                        // Row 0 is read directly. If the insert produced no id, this throws into
                        // the catch below, which then reports the save as failed.
                        Permissiondt = objPermissionEventData.GetPermissionByPermissionId(intPermissionId);
                        string PermissionemailId = Convert.ToString(Permissiondt.Rows[0]["emailId"]);
                        string strConvertedDate = strApplicationDate;
                        
                        if(Status == "Approved")
                        {
                            // Only an approved permission updates the processed data flag, with
                            // both the from and to dates set to the permission date.
                            objLeaveApplicationEventData.UpdateProcessedDataFlag(iEmployeeID, strConvertedDate, strConvertedDate, 0);
                        }

                        ds_EmailIdOfReportingTo = objPermissionEventData.SelectMailIdOfReportingTo(iEmployeeID);
                        dsEmailIdOfSanctionAuthority = objPermissionEventData.SelectMailIdOfSanctionAuthority(iEmployeeID);
                        string strEmailIdSanctionAuthority = string.Empty;
                        int iEmpIdTo = 0;
                        int iEmpIdCC = 0;
                       
                        // The sanctioning authority is optional and stays empty when missing. Mail
                        // is sent only when a reporting-to address exists, so with none the
                        // permission is saved without any mail.
                        if (dsEmailIdOfSanctionAuthority != null && dsEmailIdOfSanctionAuthority.Tables.Count > 0 && dsEmailIdOfSanctionAuthority.Tables[0].Rows.Count > 0 &&
                            dsEmailIdOfSanctionAuthority.Tables[0].Rows[0]["EmailId"] != DBNull.Value &&
                            Convert.ToString(dsEmailIdOfSanctionAuthority.Tables[0].Rows[0]["EmailId"]) != ""
                            )
                        {
                            strEmailIdSanctionAuthority = Convert.ToString(dsEmailIdOfSanctionAuthority.Tables[0].Rows[0]["EmailId"]);
                            iEmpIdCC = Int32.Parse(dsEmailIdOfSanctionAuthority.Tables[0].Rows[0]["Employee_Id"].ToString());
                        }
                        
                        if (ds_EmailIdOfReportingTo != null && ds_EmailIdOfReportingTo.Tables.Count > 0 && ds_EmailIdOfReportingTo.Tables[0].Rows.Count > 0 &&
                            ds_EmailIdOfReportingTo.Tables[0].Rows[0]["EmailId"] != DBNull.Value &&
                            Convert.ToString(ds_EmailIdOfReportingTo.Tables[0].Rows[0]["EmailId"]) != "")
                        {
                            strEmailIdReportingTo = Convert.ToString(ds_EmailIdOfReportingTo.Tables[0].Rows[0]["EmailId"]);
                            iEmpIdTo = Int32.Parse(ds_EmailIdOfReportingTo.Tables[0].Rows[0]["Employee_Id"].ToString());
                            SendMail(intPermissionId, levelID, iEmpIdTo, iEmpIdCC, strEmailIdReportingTo, strEmailIdSanctionAuthority, EmployeeEamilId, dNumberOfHoursApplied, txt_StartTime.Text, txt_EndTime.Text, TxtPermissionDate.Text, strReason, strlevelName, strPermissionStatus);
                        }
                    }
                    catch
                    {
                        // A non-positive id means the insert itself failed, so the user is told
                        // and nothing else runs. Otherwise the record exists and only a later step
                        // failed, which is reported as an email failure.
                        if (intPermissionId <= 0)
                        {
                            Message("Permission application could not be saved");
                            return;
                        }
                        checkEmail = false;
                    }

                    // The print prompt appears only while PolicyExistsEmployees is still empty,
                    // that is, before the user has answered the prompt.
                    if (PolicyExistsEmployees.Value == string.Empty)
                    {
                        AddJavascriptCode();
                    }
                }
                else
                {
                    ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Msg_permissionAppliedforDay", ci) + "');", true);
                }

            }
        }
        else
        {
            // When validation fails, the label is restored from the hidden field that holds the
            // last value computed for the user.
            lblRemainNoOfHours.Text = hdnRemainNoOfHours.Value;

        }
    }
    #endregion

  
    /// <summary>
    /// Example: "8:15" gives 8 × 60 + 15 = 495 minutes. Each part must fit in a short, and input
    /// without a colon fails when the second part is indexed; either failure is rethrown to the
    /// caller.
    /// </summary>
    public int ConvertHoursMinsToMinutes(string inHoursMins)        //inHoursMins =8:15
    {
        int lTotalMinutes = 0;
        int lHours = 0, lMinutes = 0;
        string[] sHoursMins;
        sHoursMins = inHoursMins.Split(':');
        try
        {
            lHours = short.Parse(sHoursMins[0]);
            lMinutes = short.Parse(sHoursMins[1]);
            lTotalMinutes = lHours * 60 + lMinutes;
            return lTotalMinutes;
        }
        catch (Exception e)
        {
            throw e;
        }

    }


    /// <summary>
    /// Example: 285 minutes gives 4 hours and 45 minutes, written as "04:45". With 119.7 minutes
    /// the remainder 59.7 rounds to 60, so the branch below carries it over and the result is
    /// "02:00".
    /// </summary>
    public string ConvertMinutesToHoursMins(double inTotalMinutes)
    {
        string functionReturnValue = "00:00";
        try
        {

            double dHours = Math.Floor(inTotalMinutes / 60);

            double dMinutes = inTotalMinutes % 60;
            int iHours = Convert.ToInt32(dHours);
            int iMin = Convert.ToInt32(dMinutes);
            if (Convert.ToInt32(dMinutes) >= 60)
            {
                iMin = Convert.ToInt32(dMinutes) % 60;
                iHours = iHours + Convert.ToInt32(dMinutes) / 60;
            }
            functionReturnValue = iHours.ToString("00") + ":" + iMin.ToString("00");
            return functionReturnValue;
        }
        catch (Exception e)
        {
            throw e;
        }
    }

    /// <summary>
    /// Asks whether to print after saving. Either answer writes "true" or "cancel" into the hidden
    /// field and clicks the Back button, so the choice reaches the server through btn_cancel_Click.
    /// The message text is placed between single quotes.
    /// </summary>
    private void AddJavascriptCode()
    {
        string msg = string.Empty;
        if (checkEmail == true)
        {
            msg = rm.GetString("Alert_PermissionApplicationsaved", ci);
        }
        else if (checkEmail == false)
        {
            msg = rm.GetString("Alert_PermissionApplicationsavedEmailnotsent", ci);
        }
        string script = " objHiddenField = document.getElementById('" + PolicyExistsEmployees.ClientID + "'); objSubmit = document.getElementById('" + btn_cancel.ClientID + "'); if(confirm('" + msg + ", Do You want to print this application?') == true){ objHiddenField.value = 'true'; objSubmit.click();}else { objHiddenField.value = 'cancel'; objSubmit.click();}";
        System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "confirm1", script, true);
    }

    
    #region Permission Print
    /// <summary>
    /// Fills the stored print template with the employee details saved in ViewState during Save and
    /// the last five cached permissions. It then stores the result in the session and opens
    /// Print.aspx in a popup while this window returns to the list page.
    /// </summary>
    private void GenerateEmployeeTableControls(DataSet savedds)
    {
        //refer Print.aspx
        string text = "";
        DataTable dt = new DataTable();
        dt = objLeaveApplicationEventData.GetEmailScripts("PermissionApplication_Print");
        if (dt.Rows.Count > 0)
        {
            text = Convert.ToString(dt.Rows[0]["ScriptText"]);

            text = text.Replace("<<employeeidfield>>", Convert.ToString(this.ViewState["vsEmpID"]));
            text = text.Replace("<<employeenamefield>>", Convert.ToString(this.ViewState["vsEmpFirstName"]) + " " + Convert.ToString(this.ViewState["vsEmpLastName"]));
            text = text.Replace("<<departmentnamefield>>", Convert.ToString(this.ViewState["vslevelName"]));

            DataSet thisSet = savedds;
            // Example: with 7 rows, drLimit is 2, so rows 2 to 6 fill slots 1 to 5. Slots without
            // a row keep their hidden markup.
            int drLimit = thisSet.Tables[0].Rows.Count > 5 ? thisSet.Tables[0].Rows.Count-5 : 0;//Last 5 Permissions
            int hrCounter = 1;

            for (int drCounter = drLimit; drCounter < thisSet.Tables[0].Rows.Count; drCounter++)
            {
                // Each slot is revealed by replacing its exact hidden markup, so the template must
                // match these strings character for character.
                text = text.Replace("<table id='table" + hrCounter + "' style='display: none'>", "<table id='table" + hrCounter + "'>");
                text = text.Replace("<hr id='hr" + hrCounter + "' style='display: none;", "<hr id='hr" + hrCounter + "' style='");

                // Values are HTML-encoded before insertion. The in-time slot is filled with the
                // permission's to-time.
                text = text.Replace("<<date" + hrCounter + ">>", HttpUtility.HtmlEncode(Convert.ToString(thisSet.Tables[0].Rows[drCounter]["Permission_Date"])));
                text = text.Replace("<<intime" + hrCounter + ">>", HttpUtility.HtmlEncode(Convert.ToString(thisSet.Tables[0].Rows[drCounter]["Permission_ToTime"])));
                text = text.Replace("<<latehours" + hrCounter + ">>", HttpUtility.HtmlEncode(Convert.ToString(thisSet.Tables[0].Rows[drCounter]["No_Of_Hours"])));
                text = text.Replace("<<reason" + hrCounter + ">>", HttpUtility.HtmlEncode(Convert.ToString(thisSet.Tables[0].Rows[drCounter]["Permission_Reason"])));
                text = text.Replace("<<receiveddate" + hrCounter + ">>", HttpUtility.HtmlEncode(Convert.ToString(thisSet.Tables[0].Rows[drCounter]["Permission_AppliedDate"])));
                hrCounter = hrCounter + 1;
            }

            pn.Controls.Add(new LiteralControl(text));
            Session["ctrl"] = pn;
            string strScript = "";
            strScript += "<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>";
            strScript += "<meta http-equiv='X-UA-Compatible' content='IE=edge' />";
            strScript += "<script language='javascript'>";

            strScript += "window.open('Print.aspx','','left=10px, top=60px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";

            strScript += "location.replace('TA_UI_Transactions_LeavePermission.aspx');";

            strScript += "</script>";
            // Response.Write sends the script ahead of the page's normal output, so the popup
            // opens and the window is replaced as soon as the response reaches the browser.
            Response.Write(strScript);
        }
        else
        {
            // Shown when no "PermissionApplication_Print" template row exists; in that case
            // nothing is printed.
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('Table script is missing,contact support team of timecheck');", true);
        }
    }
    
    /// <summary>
    /// Builds the print view from server controls: for each of the last five permissions, a table
    /// with a heading row, a label row and a value row, followed by a rule. It then appends the
    /// signature block.
    /// </summary>
    void GeneratePermissionTableControls(DataSet savedds)
    {
        DataSet thisSet = savedds;                                                 //Assigning Current Dataset
        int drLimit = thisSet.Tables[0].Rows.Count > 5 ? thisSet.Tables[0].Rows.Count-5 : 0;                //Limit checker to ensure that only five rows is generated
        for (int drCounter = drLimit; drCounter < thisSet.Tables[0].Rows.Count; drCounter++)
        {
            Table tbl = new Table();                                                //Table is generated for each permission

            tbl.CellPadding = 5;                                                    //CellPadding is adjusted to increase the height of the Table
            tbl.CellSpacing = 0;
            tbl.Width = Unit.Pixel(600);                                            //Density and Width is adjusted according to the A4 Size paper
            tbl.Height = Unit.Pixel(80);

            // drCounter is the absolute row index, so the first table drops its top margin only
            // when there are five rows or fewer.
            if (drCounter == 0)                                                     //First Table has no margin top
            {
                tbl.Attributes.Add("style", "width: 600px;height:60px;");
            }
            else                                                                    //Other Tables have been adjusted with Margin top
            {

                tbl.Attributes.Add("style", "margin-top:-5px;width: 600px;height:60px;");
            }

           

            for (int rCounter = 1; rCounter <= 2; rCounter++)       //For Permission Summary Table . Two Row Generation
            {
                TableRow row = new TableRow();

                if (rCounter == 1)                                  //First row for heading permission Number
                {
                    TableCell cell = new TableCell();
                    // The heading word comes from permissionHeader by value; for example, row
                    // index 2 gives "THIRD PERMISSION".
                    cell.Text = Enum.GetName(typeof(permissionHeader), (drCounter + 1)) + " PERMISSION";
                    cell.Attributes.Add("style", "margin-left:-5px;text-decoration: underline;");
                    cell.Font.Size = 10;
                    cell.Font.Bold = true;
                    cell.ColumnSpan = 5;
                    row.Cells.Add(cell);
                    tbl.Rows.Add(row);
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
                    tbl.Rows.Add(row);

                    TableRow row1 = new TableRow();

                    cell5.Font.Size = 10;

                    TableCell cell1New = new TableCell();
                    cell1New.Font.Size = 10;
                    cell1New.Attributes.Add("style", "width:15%;height:10px;border:1px solid black");

                    TableCell cell2New = new TableCell();
                    cell2New.Font.Size = 10;
                    cell2New.Attributes.Add("style", "width:10%;height:10px;border:1px solid black");

                    TableCell cell3New = new TableCell();
                    cell3New.Font.Size = 10;
                    cell3New.Attributes.Add("style", "width:18%;height:10px;border:1px solid black");

                    TableCell cell4New = new TableCell();
                    cell4New.Font.Size = 10;
                    cell4New.Attributes.Add("style", "width:37%;height:10px;border:1px solid black");

                    TableCell cell5New = new TableCell();
                    cell5New.Font.Size = 10;
                    cell5New.Attributes.Add("style", "width:20%;height:10px;border:1px solid black");

                    cell1New.Text = System.Convert.ToString(thisSet.Tables[0].Rows[drCounter]["Permission_Date"]);
                    cell2New.Text = System.Convert.ToString(thisSet.Tables[0].Rows[drCounter]["Permission_ToTime"]);
                    cell3New.Text = System.Convert.ToString(thisSet.Tables[0].Rows[drCounter]["No_Of_Hours"]);
                    cell4New.Text = System.Convert.ToString(thisSet.Tables[0].Rows[drCounter]["Permission_Reason"]);
                    cell5New.Text = System.Convert.ToString(thisSet.Tables[0].Rows[drCounter]["Permission_AppliedDate"]);

                    row1.Cells.Add(cell1New);
                    row1.Cells.Add(cell2New);
                    row1.Cells.Add(cell3New);
                    row1.Cells.Add(cell4New);
                    row1.Cells.Add(cell5New);

                    tbl.Rows.Add(row1);
                }
            }

            pn.Controls.Add(tbl);
            pn.Controls.Add(new LiteralControl("<hr style='width: 598px; margin-top:5px;margin-left: 0px; background-color: Gray; color: Gray; height: 2px;' />"));
        }
        GenerateSignatureTableControls();
    }

    /// <summary>
    /// Appends a signature table with four labelled cells and an 80-point blank row below them. It
    /// then saves the panel to the session and writes the same popup script used by the
    /// template-based print.
    /// </summary>
    private void GenerateSignatureTableControls()
    {
        Table tbl = new Table();
        tbl.Width = Unit.Pixel(600);
        tbl.CellPadding = 5;
        tbl.CellSpacing = 0;

        TableHeaderRow parentRow = new TableHeaderRow();
        parentRow.Attributes.Add("style", "width:10%;height:10px;border:1px solid black;text-align: center;");
        parentRow.Font.Size = 10;

        TableCell emp = new TableCell();
        emp.Attributes.Add("style", "width:10%;height:10px;border:1px solid black;text-align: center;");
        emp.Font.Size = 10;

        TableCell hod = new TableCell();
        hod.Attributes.Add("style", "width:10%;height:10px;border:1px solid black;text-align: center;");
        hod.Font.Size = 10;

        TableCell iad = new TableCell();
        iad.Attributes.Add("style", "width:10%;height:10px;border:1px solid black;text-align: center;");
        iad.Font.Size = 10;

        TableCell hr = new TableCell();
        hr.Attributes.Add("style", "width:10%;height:10px;border:1px solid black;text-align: center;");
        hr.Font.Size = 10;

        emp.Text = "Employee Signature";
        hod.Text = "HOD Signature";
        iad.Text = "IAD Signature";
        hr.Text = "HR Signature";

        parentRow.Cells.Add(emp);
        parentRow.Cells.Add(hod);
        parentRow.Cells.Add(iad);
        parentRow.Cells.Add(hr);

        tbl.Rows.Add(parentRow);

        TableHeaderRow parentRow2 = new TableHeaderRow();
        parentRow2.Style.Add("border", "1px solid black");
        parentRow2.Height = Unit.Point(80);


        TableCell cell1 = new TableCell();
        cell1.Attributes.Add("style", "width:10%;height:10px;border:1px solid black");
        cell1.Height = Unit.Point(80);


        TableCell cell2 = new TableCell();
        cell2.Attributes.Add("style", "width:10%;height:10px;border:1px solid black");
        cell2.Height = Unit.Point(80);

        TableCell cell3 = new TableCell();
        cell3.Attributes.Add("style", "width:10%;height:10px;border:1px solid black");
        cell3.Height = Unit.Point(80);

        TableCell cell8 = new TableCell();
        cell8.Attributes.Add("style", "width:10%;height:10px;border:1px solid black");
        cell8.Height = Unit.Point(80);

        parentRow2.Cells.Add(cell1);
        parentRow2.Cells.Add(cell2);
        parentRow2.Cells.Add(cell3);
        parentRow2.Cells.Add(cell8);

        tbl.Rows.Add(parentRow2);

        pn.Controls.Add(tbl);
        // The panel is stored only after this final table is added, so the session copy already
        // holds the full print content.
        Session["ctrl"] = pn;

        string strScript = "";
        strScript += "<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>";
        strScript += "<meta http-equiv='X-UA-Compatible' content='IE=edge' />";
        strScript += "<script language='javascript'>";
        strScript += "window.open('Print.aspx','','left=10px, top=60px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";

        strScript += "location.replace('TA_UI_Transactions_LeavePermission.aspx');";

        strScript += "</script>";
        Response.Write(strScript);
    }
    #endregion
}
