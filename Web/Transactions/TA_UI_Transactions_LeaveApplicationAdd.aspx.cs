/*
 * Records a new leave application for an employee, either one chosen by an administrator or the
 * signed-in user, and then notifies approvers by mail and SMS. Page_Load localises labels, passes
 * alert texts to client script, loads the year settings and picks the admin or self-service
 * layout. btn_add_Click reads dates and hidden fields that client script fills in, runs
 * eligibility, balance, policy, spell, holiday, permission and duplicate checks, and inserts the
 * row only while intInsertFlag stays 0. Helpers share page fields such as intInsertFlag,
 * finalfile, blnCheckEmail and blnCheckSMS within one postback. The "vs" ViewState values saved on
 * save feed the printable form that btn_cancel_Click builds on the following postback.
 */
using System;
using System.Data;
using System.Globalization;
using System.Resources;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Net.Mail;
using System.Threading;
using System.IO;
using System.Data.SqlClient;
using System.Xml.Serialization;
using System.Text.RegularExpressions;
using System.Text;
public partial class Transactions_TA_UI_Transactions_LeaveApplicationAdd : Base.BasePage
{
    /// <summary>
    /// Container for the printable form; the print builders add markup to it and put it in
    /// Session["ctrl"] before script opens Print.aspx in a new window.
    /// </summary>
    Panel pn = new Panel();

    DataSet prevDs = new DataSet();
    /// <summary>
    /// Full server path of the saved attachment, set by LeaveMedicalCertificateFileUpload and
    /// passed to InsertLeaveApplication_FileUpload; it stays empty when no upload was required on
    /// this postback.
    /// </summary>
    String finalfile = "";
   
    /// <summary>
    /// Helper objects are created with each page instance, so every request gets new ones and no
    /// state carries over between postbacks through them.
    /// </summary>
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet dsCheckuser = new DataSet();

    EmployeeEventData objEmployeeEventData = new EmployeeEventData();
    LeaveApplicationEventData objLeaveApplicationEventData = new LeaveApplicationEventData();
    LeaveEventData objLeaveEventData = new LeaveEventData();
    PermissionEventData objPermissionEventData = new PermissionEventData();
    HolidayEventData objHoliday = new HolidayEventData();
    SMSNotification objsms = new SMSNotification();
    cls_Common objClassCommon = new cls_Common();

    /// <summary>
    /// Result sets are page fields so the validation steps in btn_add_Click can read policy, spell
    /// and employee rows that earlier steps loaded during the same request.
    /// </summary>
    DataSet dsLeaveType = new DataSet();
    DataSet dsRemainingDays = new DataSet();
    DataSet dsLeaveApplication = new DataSet();
    DataSet dsLeavePolicyDetails = new DataSet();
    DataSet dsSpellCount = new DataSet();
    DataSet dsEmployeeDetails = new DataSet();
    DataSet dsMaxNoOfLeaves = new DataSet();
    /// <summary>
    /// Filled with the sanction-authority and reporting-to mail lookups just before the
    /// notification mail is built; only the first row's EmailId column is read.
    /// </summary>
    DataSet dsEmailIdOfSanctionAuthority = new DataSet();
    DataSet dsEmailIdOfReportingTo = new DataSet();
    DataSet dsYear = new DataSet();
    DataSet dsHolidayDetails = new DataSet();
    /// <summary>
    /// Both start true for every request; SendMail clears blnCheckEmail and the SMS block clears
    /// blnCheckSMS on failure, and the pair decides which saved message the user sees.
    /// </summary>
    bool blnCheckEmail=true;
    bool blnCheckSMS = true;
    /// <summary>
    /// Holds the successive-year setting loaded in Page_Load; the first column of its first row is
    /// copied into hdnSuccessiveYear for client script.
    /// </summary>
    DataSet ds = new DataSet();

    /// <summary>
    /// Built on every request from the session's language name, so all rm.GetString calls must come
    /// after the assignment in Page_Load.
    /// </summary>
    ResourceManager rm;
    CultureInfo objCultureInfo;

    /// <summary>
    /// Status returned by the insert; it chooses the SMS template and appears in the mail subject
    /// and approval link.
    /// </summary>
    string LeaveApplicationStatus = string.Empty;
    /// <summary>
    /// Copied from Session["ITimeFormat"]; exactly "HH:mm" selects 24-hour display, and any other
    /// value, empty included, selects 12-hour display with AM/PM.
    /// </summary>
    string TimeFormat = string.Empty;

    /// <summary>
    /// Typed access to the request's profile, cast from the context on every read.
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)this.Context.Profile;
        }
    }

    /// <summary>
    /// Typed access to the application object of the current request, cast on every read.
    /// </summary>
    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)this.Context.ApplicationInstance;
        }
    }

    /// <summary>
    /// Working values for one save; btn_add_Click fills them from controls and employee rows and
    /// then hands them to the insert, the mail and the SMS code.
    /// </summary>
    string strApplicationDate;
    string strTypeOfLeave;
    string strFromDate;
    string strToDate;
    string strSessionFrom;
    string strSessionTo;
    string strReason;
    string strEmailIdReportingTo;
    string strEmailIdSanctioningAuthority;
    string strEmployeeName;
    string strEmployeeCodeId;
    string strEmpFirstName;
    string strEmpLastName;

    /// <summary>
    /// Date format from Session["MDateFormat"], used to turn the text in the date boxes into
    /// strings DateTime.Parse can read.
    /// </summary>
    string gstrDateFormat;
    string strFromDateTime;
    string strToDateTime;

    /// <summary>
    /// Level name and joining date of the selected employee, copied into ViewState so the print
    /// form can use them on a later postback.
    /// </summary>
    string strlevelName,strDateofJoining;

    /// <summary>
    /// Integer state for one save. A new page instance starts these at 0, so a check that never
    /// assigns intInsertFlag leaves the insert allowed.
    /// </summary>
    DateTime dtCurrentDate;
    int intEmployeeId;
    int intLeaveTypeId;
    int gintCount;
    int intStartYear;
    int intEndYear;
    /// <summary>
    /// Gate for the insert: 0 lets the save proceed and -1 blocks it. Several checks set -1 and
    /// show an alert without returning, so later checks still run but nothing is inserted.
    /// </summary>
    int intInsertFlag;
    /// <summary>
    /// Result of CheckHalfDayLeave; the save goes ahead when either this or the full-overlap count
    /// is zero.
    /// </summary>
    int intHalfDayCount;
    /// <summary>
    /// Days requested, read from a hidden field the client computes; it can be fractional for
    /// half-day sessions.
    /// </summary>
    double dblNumberOfDaysAppliedCurrently;
    /// <summary>
    /// Remaining balance for the year, read from a hidden field; it is compared against the
    /// requested days before any policy row is loaded.
    /// </summary>
    double dblRemainingLeaveDays_Year;
    /// <summary>
    /// 1 when the successive-year option is checked, otherwise 0; it is passed straight to
    /// InsertLeaveApplication.
    /// </summary>
    int intSuccessiveyear;
    /// <summary>
    /// Key of the inserted application, used for the attachment record, the read-back row, the mail
    /// link and the fallback mail record.
    /// </summary>
    int intLeaveApplicationId;
    /// <summary>
    /// Approval level returned by the insert, sent as LevelId in the approval link of the mail.
    /// </summary>
    int LevelID;

    internal enum permissionHeader : int
    {
        FIRST = 1,
        SECOND = 2,
        THIRD = 3,
        FOURTH = 4,
        FIFTH = 5
    }

    /// <summary>
    /// Runs on every request before any click handler, so its session and culture setup is in place
    /// when the handlers run. The menu, the default date texts and the application-date label are
    /// set only on the first request.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        // The base page's load runs first so its checks apply before this page reads session
        // values.
        base.Page_Load(sender, e);

        // Menu setup is needed only once; on postbacks the page keeps its state.
        if (!Page.IsPostBack)
        {
            objClassCommon.menu("LeaveTransaction", "22");
        }
        string l_strLanguageName;
        // The session stores the resource base name for the active language; an empty value gives
        // a manager whose lookups find nothing.
        l_strLanguageName = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(l_strLanguageName, System.Reflection.Assembly.Load("App_GlobalResources"));
        // The thread culture picks the translation inside the resource set, so rm.GetString
        // returns the user's language.
        objCultureInfo = Thread.CurrentThread.CurrentCulture;

        // Builds one startup script that hands localised alert texts to client functions; the
        // argument order must match the parameter order of MaxLengthh, SelectEmployee, Emp,
        // SetAlertMessages, SetAlertMessagesAjax_Leave and SetAlertCheckDate.
        var l_sbScript = new StringBuilder();
        grv_LeaveApplication.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        l_sbScript.Append("<script language='javascript'>");
        l_sbScript.Append("MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", objCultureInfo) + "');");
        l_sbScript.Append("SelectEmployee('" + rm.GetString("Alert_SelectanEmployee", objCultureInfo) + "');");
        l_sbScript.Append("Emp('" + rm.GetString("Alert_Norecordsfound", objCultureInfo) + "','" + rm.GetString("Alert_Errorinretrivingdetails", objCultureInfo) + "','" + rm.GetString("Select", objCultureInfo) + "','" + rm.GetString("Employee_Others", objCultureInfo) + "');");
        l_sbScript.Append("SetAlertMessages('" + rm.GetString("Alert_LeaveType", objCultureInfo) + "','" + rm.GetString("Alert_LeaveRestictHoliday", objCultureInfo) + "','" + rm.GetString("Alert_Fromdate", objCultureInfo) + "','" + rm.GetString("Alert_ToDate", objCultureInfo) + "','" + rm.GetString("Alert_FromSession", objCultureInfo) + "','" + rm.GetString("Alert_ToSession", objCultureInfo) + "','" + rm.GetString("Alert_FillReasons", objCultureInfo) + "','" + rm.GetString("Alert_DayEmpty", objCultureInfo) + "','" + rm.GetString("Alert_DaysZero", objCultureInfo) + "','" + rm.GetString("Alert_RemainingZero", objCultureInfo) + "','" + rm.GetString("Alert_DaysNotExceed", objCultureInfo) + "','" + rm.GetString("InvalidApplicationDate", objCultureInfo) + "','" + rm.GetString("Alert_ConfirmSave", objCultureInfo) + "','" + rm.GetString("Alert_CompOffDaysNotExceed", objCultureInfo) + "');");
        l_sbScript.Append("SetAlertMessagesAjax_Leave('" + rm.GetString("Alert_Selectvalidfromsessionandtosession", objCultureInfo) + "','" + rm.GetString("Alert_Halfdayisnotallowed", objCultureInfo) + "','" + rm.GetString("Master_Holiday_Select_Valid_Year", objCultureInfo) + "','" + rm.GetString("Alert_LeaveFromDateshouldnotbegreaterthanLeaveToDate", objCultureInfo) + "','" + rm.GetString("Alert_Leaveshouldnotbeappliedbeforedateofjoining", objCultureInfo) + "','" + rm.GetString("Alert_NoLeavePolicyexistsforthisLeaveFromDateorToDate", objCultureInfo) + "','" + rm.GetString("Alert_Leaveshouldbeappliedapplicableafterdays", objCultureInfo) + "','" + rm.GetString("Alert_YouareselectingHoliday", objCultureInfo) + "','" + rm.GetString("Alert_YouareselectingWeeklyOffinFromdate", objCultureInfo) + "','" + rm.GetString("Alert_YouareselectingWeeklyOffinTodate", objCultureInfo) + "','" + rm.GetString("Alert_YouareselectingWeeklyOff", objCultureInfo) + "','" + rm.GetString("Alert_LeaveApplicationcannotberaisedduringWeeklyOffGlobalHoliday", objCultureInfo) + "','" + rm.GetString("Alert_SelectLeaveandLeaveTypeId", objCultureInfo) + "','" + rm.GetString("Alert_Shiftnotallocated", objCultureInfo) + "','" + rm.GetString("ALert_SelectValidFromDateandToDate", objCultureInfo) + "','" + rm.GetString("Alert_YouhavechoosedafterweeklyOffOneDayAdded", objCultureInfo) + "','" + rm.GetString("ALert_YouhavechoosedBeforeweeklyOffOneDayAdded", objCultureInfo) + "','" + rm.GetString("Alert_YouhaveselectedInterveningweeklyOffGlobalHoliday", objCultureInfo) + "','" + rm.GetString("Alert_DayDeducted", objCultureInfo) + "','" + rm.GetString("Alert_Dayincluded", objCultureInfo) + "','" + rm.GetString("Alert_SelectanEmployee", objCultureInfo) + "','" + rm.GetString("Alert_LOPnotdefined", objCultureInfo) + "','" + rm.GetString("Alert_RestrictedHolidaynotdefined", objCultureInfo) + "','" + rm.GetString("Alert_LeavePolicynotdefined", objCultureInfo) + "','" + rm.GetString("Select_leavefrom_and_todate", objCultureInfo) + "','" + rm.GetString("Alert_Selectleavefromdate", objCultureInfo) + "','" + rm.GetString("Alert_Selectleavetodate", objCultureInfo) + "','" + rm.GetString("Alert_Theleavedurationcrossestheleavepolicy", objCultureInfo) + "');");
        l_sbScript.Append("SetAlertCheckDate('" + rm.GetString("Alert_Validdatemonthfourdigit", objCultureInfo) + "','" + rm.GetString("Alert_Invalidyearentry", objCultureInfo) + "','" + rm.GetString("ExceedsSuccessiveDays", objCultureInfo) + "','" + rm.GetString("Alert_Invalidmonthentry", objCultureInfo) + "','" + rm.GetString("Alert_Invaliddateentry", objCultureInfo) + "','" + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", objCultureInfo) + "','" + rm.GetString("Alert_Entertime", objCultureInfo) + "','" + rm.GetString("Alert_Invalidvalueforhours", objCultureInfo) + "','" + rm.GetString("Alert_Invalidvalueforminites", objCultureInfo) + "','" + rm.GetString("Alert_Invalidtimeformat1", objCultureInfo) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", objCultureInfo) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", objCultureInfo) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", objCultureInfo) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", objCultureInfo) + "','" + rm.GetString("Alert_Invalidvalueforhours", objCultureInfo) + "','" + rm.GetString("Alert_Invalidvalueforminites", objCultureInfo) + "');");        
        l_sbScript.Append("</script>");
        // Registered under a fixed key, so a second registration in the same request with that key
        // is ignored.
        Page.RegisterStartupScript("SetAlertMessages", l_sbScript.ToString());
      
        // Labels are filled before the rights check, and UserRights redirects to the landing page
        // when the user's group has no add right.
        LoadStrings(objCultureInfo);
        UserRights();
        // Without any year settings no leave year can be resolved, so the user is sent to the
        // year-setting page; otherwise the first row gives the year bounds.
        dsYear = objClassCommon.GetYearsetting();
        if (dsYear.Tables[0].Rows.Count <= 0)
        {
            MessageWithReplace(rm.GetString("Alert_DefineYearSettinginOrganizationSettings", objCultureInfo), "../Organization Settings/Organization_YearSetting.aspx");
        }
        else
        {
			intStartYear = Convert.ToInt32(dsYear.Tables[0].Rows[0]["StartYear"]);
            intEndYear = Convert.ToInt32(dsYear.Tables[0].Rows[0]["EndYear"]);
            // Kept in ViewState because the restricted-holiday lookup in btn_add_Click needs it on
            // postbacks.
            ViewState["YearSettings_Id"] = Convert.ToString(dsYear.Tables[0].Rows[0]["YearSettings_Id"]);
            dsYear.Dispose();
        }
        // Gives client-side date validation the input date format.
        Hidden1.Value = Convert.ToString(Session["IDateFormat"]);
        TimeFormat = Convert.ToString(Session["ITimeFormat"]);
        // Shows the server's local time as the default application date; GetEmployeeName or a
        // change of employee code later replaces it with the employee's zone time.
        if (!Page.IsPostBack)
        {
            if (Convert.ToString(TimeFormat) == "HH:mm")
            {
                lblLeaveApplicationDateData.Text = System.DateTime.Now.ToString(Convert.ToString(Session["MDateFormat"]) + " HH:mm");
            }
            else
            {
                lblLeaveApplicationDateData.Text = System.DateTime.Now.ToString(Convert.ToString(Session["MDateFormat"]) + " hh:mm tt");
            }
        }
        // Response.Redirect ends the request here, so nothing below runs for a visitor without a
        // session user.
        if (Session["User"] == null || Convert.ToString(Session["User"])=="")
        {
            Response.Redirect("../index.aspx");
        }      
        // These two divs are hidden on every load; client script shows them again only when
        // needed.
        Page.RegisterStartupScript("HideBorrow","<script>hidedivBorrow();</script>");
        Page.RegisterStartupScript("hideLeaveProcess", "<script>hidedivLeaveProcess();</script>");

        // Successive-year settings decide whether that option can be chosen at all.
        ds = objClassCommon.GetSuccessiveYearsetting();
        // The current year id is the default application year given to client script.
        hdnApplicationYear.Value = Convert.ToString(ViewState["YearSettings_Id"]);
        // Administrators, or anyone not marked as an individual user, get the employee picker;
        // everyone else applies for their own record.
        if (Convert.ToString(Session["UserGroupName"]) == "SuperAdmin" || Convert.ToString(Session["IndividualUsers"]) != "True")
        {
            divEmployees.Visible = false;
            divAdmin.Visible = true;
            // The successive-year option is enabled only when a successive year row exists; if the
            // lookup returns no table at all, the option keeps its earlier state.
            if (ds.Tables.Count > 0)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    hdnSuccessiveYear.Value = Convert.ToString(ds.Tables[0].Rows[0][0]);
                    rbtnSuccessiveYear.Enabled = true;
                }
                else
                {
                    rbtnSuccessiveYear.Enabled = false;
                }
            }
        }
        else
        {
            // In self-service mode the employee comes from the session, not from a picker.
            divEmployees.Visible = true;
            divAdmin.Visible = false;

            if (ds.Tables.Count > 0)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    hdnSuccessiveYear.Value = Convert.ToString(ds.Tables[0].Rows[0][0]);
                    // Both branches assign a value that is already set above; the checked option
                    // mostly matters for intSuccessiveyear when saving.
                    if (rbtnCurrentYear.Checked == true)
                    {
                        hdnApplicationYear.Value = Convert.ToString(ViewState["YearSettings_Id"]);
                    }
                    else if (rbtnSuccessiveYear.Checked == true)
                    {
                        hdnSuccessiveYear.Value = Convert.ToString(ds.Tables[0].Rows[0][0]);
                    }
                    rbtnSuccessiveYear.Enabled = true;
                }
                else
                {
                    rbtnSuccessiveYear.Enabled = false;
                }
            }
            else
            {
                rbtnSuccessiveYear.Enabled = false;
            }

            // Copies whatever code is typed in the box; for self-service users the id that matters
            // comes from Session["EmpAutoId"].
            hdnEmployeeCodeId.Value = Convert.ToString(txt_EmployeeId.Text);
            hdnEmployeeId.Value = Convert.ToString(Session["EmpAutoId"]);
            // Fills intEmployeeId, which the following quota-window script needs, so this call
            // must come before the script is built.
            GetEmployeeName();
            // Opens the leave-quota window for the signed-in employee on page load.
            String OpenWindRight = "";
            OpenWindRight += "<script language='javascript'>";
            OpenWindRight += "OpenWindowLeaveQuota(" + intEmployeeId + ");";
            OpenWindRight += "</script>";
            Page.RegisterStartupScript("AlertLeavePolicyYear", OpenWindRight);
        }
        btnAdd.Focus();
        // Default search range for the grid is from the start of the current month to today, in
        // the user's date format.
        if (!Page.IsPostBack)
        {
            txtLeaveStartDate.Text = Convert.ToDateTime(objClassCommon.CurrentMonthStartDate()).ToString(Convert.ToString(Session["MDateFormat"]));
            txtLeaveEndDate.Text = Convert.ToDateTime(System.DateTime.Now.ToShortDateString()).ToString(Convert.ToString(Session["MDateFormat"]));
        }

        // The print preview area is hidden by default and shown only for package id "155" when the
        // user is not an individual user.
        previewhead.Style.Add("display", "none");
        preview.Style.Add("display", "none");
        divclear.Style.Add("display", "none");
        divline.Style.Add("display", "none");

        if (Convert.ToString(Session["packageID"]) != "" && Convert.ToString(Session["packageID"]) == "155" && Convert.ToString(Session["IndividualUsers"]) != "True")
        {
            previewhead.Style.Add("display", "");
            preview.Style.Add("display", "");
            divclear.Style.Add("display", "");
            divline.Style.Add("display", "");
        }
    }

   
    /// <summary>
    /// Fills the employee id, name and application-date labels for the signed-in user, and sets
    /// intEmployeeId, which Page_Load later puts into the quota-window script.
    /// </summary>
    public void GetEmployeeName()
    {
        // Without a session user the page redirects to the login page; the return only runs if the
        // redirect does not end the request.
        if (Session["user"] == null || Convert.ToString(Session["user"])=="")
        {
            Response.Redirect("../Index.aspx");
            return;
        }

      
        lblEmployeeIdData.Text = Convert.ToString(Session["EmployeeCodeId"]);
        hfEmployeeCode.Value = Convert.ToString(Session["EmployeeCodeId"]);
        // Convert.ToInt32 of a missing session value gives 0, so the lookup then runs for id 0.
        intEmployeeId = Convert.ToInt32(Session["EmpAutoId"]);
        DataSet dsEmp = new DataSet();
        dsEmp = objEmployeeEventData.Select_EmployeeDetailsNewbyId(intEmployeeId);
        if (dsEmp.Tables.Count > 0)
        {
            if (dsEmp.Tables[0].Rows.Count > 0)
            {
                strEmpFirstName = Convert.ToString(dsEmp.Tables[0].Rows[0]["Employee_FirstName"]);
                strEmpLastName = Convert.ToString(dsEmp.Tables[0].Rows[0]["Employee_LastName"]);
       
                lblEmployeeNameData.Text = strEmpFirstName + " " + strEmpLastName;

                // When the employee row is found, the label shows the employee's zone time kept in
                // the session instead of the server time set in Page_Load.
                lblLeaveApplicationDateData.Text = Convert.ToString(Session["CurrentCountryDatetime"]);
            }
        }
    }
    /// <summary>
    /// Saves a new application. The steps run in order: read dates and employee, check type
    /// eligibility, check days and attachment, check balance and policy, check permission conflicts
    /// and duplicates, insert, update balance when auto-approved, then send mail and SMS and show
    /// the result. Each failing step shows an alert and stops or sets intInsertFlag to -1.
    /// </summary>
    protected void btn_add_Click(object sender, EventArgs e)
    {

        // IsValid reflects the server validators CompareDate, CompareCurrentdate and
        // CompareTodate, which run before this handler.
        if (Page.IsValid == true)
        {
            var l_string = Request.Url.Scheme + "://" + Request.Url.Host;
            // Date format used to read the From and To boxes for this save.
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            var Employee_Code_id = Convert.ToString(txt_EmployeeId.Text);
            org_levelsEventData objlevels = new org_levelsEventData();
            DataSet ds = new DataSet();
            // Refreshes the session time-zone values for the employee code in the box; Tables[0]
            // must exist, or the Rows access throws before any validation.
            ds = objlevels.GetUTCTimeZoneEmployeeCheck(Employee_Code_id);
            Int32 rowscount = ds.Tables[0].Rows.Count;


            if (rowscount != 0)
            {
                Session["TimezoneId"] = ds.Tables[0].Rows[0]["TimezoneId"].ToString();
                Session["TimeZoneName"] = ds.Tables[0].Rows[0]["TimeZoneName"].ToString();
                Session["TimeZoneDesc"] = ds.Tables[0].Rows[0]["TimeZoneDesc"].ToString();
                Session["HoursToBeAdded"] = ds.Tables[0].Rows[0]["HoursToBeAdded"].ToString();
                Session["MinToBeAdded"] = ds.Tables[0].Rows[0]["MinToBeAdded"].ToString();

                int HoursMinute = Convert.ToInt32(ds.Tables[0].Rows[0]["HoursToBeAdded"]);
                int CountryMinutes = Convert.ToInt32(ds.Tables[0].Rows[0]["MinToBeAdded"]);

                DateTime TimeZoneResult = objClassCommon.TimezoneGetDateTime(HoursMinute, CountryMinutes);
            }

            // The application date is the session's zone time, re-written with the server culture;
            // Convert.ToDateTime of a missing session value gives DateTime.MinValue.
            strApplicationDate = Convert.ToDateTime(Session["CurrentCountryDatetime"]).ToString();

            // Saved for the print form, which is built on a later postback.
            ViewState["vsApplicationDate"] = strApplicationDate;

            // DateConvertion turns the user's format into a parseable string, and Parse followed
            // by ToShortDateString normalises it to the server's short date. Both dates share that
            // format, so the later strFromDate == strToDate test finds single-day requests.
            strFromDate = objClassCommon.DateConvertion(gstrDateFormat, txtFromDate.Text);
            strFromDate = DateTime.Parse(strFromDate).ToShortDateString();
            ViewState["vsFromdate"] = strFromDate;

            strToDate = objClassCommon.DateConvertion(gstrDateFormat, txtToDate.Text);
            strToDate = DateTime.Parse(strToDate).ToShortDateString();
            ViewState["vsTodate"] = strToDate;

            // Reason text kept unescaped for the print form; the stored reason is escaped later.
            ViewState["vsReason"] = Convert.ToString(txtReason.Text);

            // Session values such as "First half" are compared by text in the permission checks
            // below.
            strSessionFrom = ddl_SessionFrom.SelectedValue;
            strSessionTo = ddl_SessionTo.SelectedValue;

            DateTime dtCurrentImportDate = DateTime.Parse(strFromDate);
            int intFromYear = dtCurrentImportDate.Year;
            DateTime dtToDate = DateTime.Parse(strToDate);
            int intToYear = dtToDate.Year;

            // Only the successive-year option gives 1; no selection counts as the current year.
            intSuccessiveyear = rbtnCurrentYear.Checked ? 0 : (rbtnSuccessiveYear.Checked ? 1 : 0);

            // An empty hidden employee id means no employee was picked; the type list is reset so
            // the user starts the choice again.
            if (hdnEmployeeId.Value == "")
            {
                intInsertFlag = -1;
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_SelectanEmployee", objCultureInfo) + "');", true);
                this.ddl_Type.SelectedIndex = 0;
                return;
            }
            else
            {
                // Loads name, code, level, joining date and eligibility flags; these fill the
                // mail, the SMS and the ViewState values for printing.
                dsEmployeeDetails = objLeaveApplicationEventData.GetEmployeeDetails(Convert.ToInt32(hdnEmployeeId.Value));

                if (dsEmployeeDetails.Tables.Count > 0)
                {
                    if (dsEmployeeDetails.Tables[0].Rows.Count > 0)
                    {
                        strEmpFirstName = Convert.ToString(dsEmployeeDetails.Tables[0].Rows[0]["Employee_FirstName"]);
                        strEmpLastName = Convert.ToString(dsEmployeeDetails.Tables[0].Rows[0]["Employee_LastName"]);
                        strEmployeeCodeId = Convert.ToString(dsEmployeeDetails.Tables[0].Rows[0]["Employee_Code_Id"]);
                        ViewState["vsEmployeeID"] = strEmployeeCodeId;
                        strEmployeeName = strEmpFirstName + " " + strEmpLastName;
                        ViewState["vsEmployeeName"] = strEmployeeName;
                        strlevelName = Convert.ToString(dsEmployeeDetails.Tables[0].Rows[0]["levelName"]);
                        ViewState["vslevelName"] = strlevelName;
                        strDateofJoining = Convert.ToString(dsEmployeeDetails.Tables[0].Rows[0]["DateOfJoining"]);
                        ViewState["vsDateofJoining"] = strDateofJoining;
                    }
                    else
                    {
                        // An employee id that returns no row or no table stops the save with the
                        // select-employee alert.
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("lblSelectEmployee", objCultureInfo) + "');", true);
                        this.ddl_Type.SelectedIndex = 0;
                        return;
                    }
                }
                else
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("lblSelectEmployee", objCultureInfo) + "');", true);
                    this.ddl_Type.SelectedIndex = 0;
                    return;
                }

                // Comp Off and ESI need the matching eligibility column to be non-zero; every
                // other type needs a leave type id that client script put in hdnTxtLeaveTypeId.
                if (ddl_Type.SelectedValue == "Comp Off")
                {
                    if (Convert.ToInt32(dsEmployeeDetails.Tables[0].Rows[0]["CompOff_Eligible"]) == 0)
                    {
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Msg_NoCompOff", objCultureInfo) + "');", true);
                        intInsertFlag = -1;
                        this.ddl_Type.SelectedIndex = 0;
                        return;
                    }
                }
                else if (ddl_Type.SelectedValue == "ESI")
                {
                    if (Convert.ToInt32(dsEmployeeDetails.Tables[0].Rows[0]["ESI_Eligible"]) == 0)
                    {
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Msg_NoESI", objCultureInfo) + "');", true);
                        intInsertFlag = -1;
                        this.ddl_Type.SelectedIndex = 0;
                        return;
                    }
                }
                else
                {
                    if (hdnTxtLeaveTypeId.Value == "")
                    {
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Msg_SelLeaveType", objCultureInfo) + "');", true);
                        intInsertFlag = -1;
                        this.ddl_Type.SelectedIndex = 0;
                        return;
                    }
                }
            }

            dblNumberOfDaysAppliedCurrently = Convert.ToDouble(hdnNumberofDaysApplied.Value);
            ViewState["vsNumberOfDaysApplied"] = dblNumberOfDaysAppliedCurrently;

            // Zero or negative days are rejected, for example when the chosen range holds only
            // weekly offs.
            if (dblNumberOfDaysAppliedCurrently <= 0)
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Msg_DaysShouldGreater", objCultureInfo) + "');", true);
                intInsertFlag = -1;
                this.ddl_Type.SelectedIndex = 0;
                return;
            }

            #region "Attachment ValidationNewCode"
            // An attachment is required only when client script sets hdnFURequired to "1"; the
            // upload method shows its own alert, so this step just stops.
            if (hdnFURequired.Value != null && hdnFURequired.Value != "" && hdnFURequired.Value == "1")
            {
                bool attachmentflag = LeaveMedicalCertificateFileUpload();
                if (attachmentflag == false)
                {
                    return;
                }
            }
            #endregion
            // Comp Off and ESI skip the balance and policy checks, so intInsertFlag keeps its
            // starting value of 0 for them.
            if (ddl_Type.SelectedValue != "Comp Off" && ddl_Type.SelectedValue != "ESI")
            {
                dblRemainingLeaveDays_Year = double.Parse(Convert.ToString(hdnleaveRemaining.Value));

                // For package id "155" the balance figures are fetched only to fill the print
                // form; missing rows fall back to zeros.
                if (Convert.ToString(Session["packageID"]) != "" && Convert.ToString(Session["packageID"]) == "155")
                {
                    DataSet dsLeaveTypeDetailsNew = new DataSet();
                    dsLeaveTypeDetailsNew = objLeaveApplicationEventData.GetTotalLeavesAvailedDetails_Employee(Convert.ToInt64(hdnEmployeeId.Value));

                    if (dsLeaveTypeDetailsNew.Tables.Count > 0)
                    {
                        if (dsLeaveTypeDetailsNew.Tables[0].Rows.Count > 0)
                        {
                            ViewState["vsLeaveBal"] = Convert.ToDecimal(dsLeaveTypeDetailsNew.Tables[0].Rows[0]["LeaveBal"]);
                            ViewState["vsAvailedLeave"] = Convert.ToDecimal(dsLeaveTypeDetailsNew.Tables[0].Rows[0]["EarnedLeave"]);
                            ViewState["vsAvailedLOPLeave"] = Convert.ToDecimal(dsLeaveTypeDetailsNew.Tables[0].Rows[0]["LOP"]);
                            ViewState["vsTotalLeaveTaken"] = Convert.ToDecimal(dsLeaveTypeDetailsNew.Tables[0].Rows[0]["LeaveTaken"]);
                            ViewState["vsWaiveoff"] = Convert.ToDecimal(dsLeaveTypeDetailsNew.Tables[0].Rows[0]["WaiveOff"]);
                            ViewState["vsConcernName"] = Convert.ToString(dsLeaveTypeDetailsNew.Tables[0].Rows[0]["ConcernName"]);
                        }
                        else
                        {
                            AssignDefaultLeaveValues();
                        }
                    }
                    else
                    {
                        AssignDefaultLeaveValues();
                    }
                }

                // Rejects requests larger than the balance: with 2.5 days remaining, a request of
                // 3 gives -0.5 and stops here, while a request of 2.5 gives 0 and passes.
                if ((dblRemainingLeaveDays_Year - double.Parse(hdnNumberofDaysApplied.Value)) < 0)
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Msg_NoOfdayslessToRemining", objCultureInfo) + "');", true);
                    intInsertFlag = -1;
                    return;
                }

                // Everything except Restricted Holiday is checked against the leave policy valid
                // for the employee, the type and the date range.
                if (ddl_Type.SelectedValue != "Restricted Holiday")
                {

                    dsLeavePolicyDetails = objLeaveApplicationEventData.GetLeavePolicyDetailsLeaveApplication(Convert.ToInt32(hdnEmployeeId.Value), Convert.ToInt32(hdnTxtLeaveTypeId.Value), DateTime.Parse(strFromDate), DateTime.Parse(strToDate));

                    // Without a policy row the request is rejected with the no-policy alert.
                    if (dsLeavePolicyDetails.Tables[0].Rows.Count > 0)
                    {

                        // LOP is limited only by the remaining balance, which the check above has
                        // already tested.
                        if (ddl_Type.SelectedValue == "LOP")
                        {
                            if ((dblRemainingLeaveDays_Year - double.Parse(hdnNumberofDaysApplied.Value)) >= 0)
                            {
                                intInsertFlag = 0;
                            }
                            else
                            {
                                intInsertFlag = -1;
                                ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Msg_exceedSpell", objCultureInfo) + "');", true);
                            }
                        }
                        else
                        {
                            // Eligible minus requested minus already availed must not be negative;
                            // with Eligible 12 and availed 9, a request of 2 leaves 1 and passes,
                            // while a request of 4 leaves -1 and is blocked. This branch does not
                            // return, so the permission checks still run but nothing is saved.
                            if ((Convert.ToDouble(dsLeavePolicyDetails.Tables[0].Rows[0]["Eligible"]) - double.Parse(hdnNumberofDaysApplied.Value)) - double.Parse(hdnAvailedLeave.Value) >= 0)
                            {
                                // An Eligible of 0 skips the entitlement and maximum-days caps for
                                // this type.
                                if (Convert.ToInt32(dsLeavePolicyDetails.Tables[0].Rows[0]["Eligible"]) != 0)
                                {
                                    if (double.Parse(hdnNumberofDaysApplied.Value) <= Convert.ToDouble(dsLeavePolicyDetails.Tables[0].Rows[0]["Eligible"]) - double.Parse(hdnAvailedLeave.Value))
                                    {
                                        // A MaxDays_Avail of 0 means no cap per application; with
                                        // a cap of 3, a request of 3.5 is refused.
                                        if (Convert.ToInt32(dsLeavePolicyDetails.Tables[0].Rows[0]["MaxDays_Avail"]) != 0)
                                        {
                                            if (dblNumberOfDaysAppliedCurrently <= Convert.ToDouble(dsLeavePolicyDetails.Tables[0].Rows[0]["MaxDays_Avail"]))
                                            {
                                                intInsertFlag = 0;
                                            }
                                            else
                                            {
                                                intInsertFlag = -1;
                                                ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Msg_Maxdaysexceed", objCultureInfo) + "');", true);
                                                this.ddl_Type.SelectedIndex = 0;
                                                return;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        intInsertFlag = -1;
                                        ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Msg_Maxdaysexceed", objCultureInfo) + "');", true);
                                        this.ddl_Type.SelectedIndex = 0;
                                        return;
                                    }
                                }
                                // A minimum counts only when the column is neither null, nor
                                // empty, nor "0"; with a minimum of 2, a request of 1.5 is
                                // refused.
                                if (dsLeavePolicyDetails.Tables[0].Rows[0]["MinDays_Avail"] != DBNull.Value && Convert.ToString(dsLeavePolicyDetails.Tables[0].Rows[0]["MinDays_Avail"]) != "" && Convert.ToString(dsLeavePolicyDetails.Tables[0].Rows[0]["MinDays_Avail"]) != "0")
                                {
                                    if (dblNumberOfDaysAppliedCurrently >= Convert.ToDouble(dsLeavePolicyDetails.Tables[0].Rows[0]["MinDays_Avail"]))
                                    {
                                        intInsertFlag = 0;
                                    }
                                    else
                                    {
                                        intInsertFlag = -1;
                                        ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Msg_MinDayslimit", objCultureInfo) + "');", true);
                                        this.ddl_Type.SelectedIndex = 0;
                                        return;
                                    }
                                }
                                // A non-zero Spells value limits how many separate applications of
                                // this type are allowed; with Spells 2 and 2 already counted, the
                                // new one is refused. When the count is lower, intInsertFlag keeps
                                // the value set by the earlier steps.
                                if (Convert.ToInt32(dsLeavePolicyDetails.Tables[0].Rows[0]["Spells"]) != 0)
                                {
                                    dsSpellCount = objLeaveApplicationEventData.GetSpellCountByLeaveType(Convert.ToInt32(hdnEmployeeId.Value), Convert.ToInt32(hdnTxtLeaveTypeId.Value));

                                    if (Convert.ToInt32(dsSpellCount.Tables[0].Rows[0]["SpellCount"]) >= Convert.ToInt32(dsLeavePolicyDetails.Tables[0].Rows[0]["Spells"]))
                                    {
                                        intInsertFlag = -1;
                                        ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Msg_exceedSpell", objCultureInfo) + "');", true);
                                        this.ddl_Type.SelectedIndex = 0;
                                        return;
                                    }
                                }
                                else
                                {
                                    // A policy with no spell limit marks the request as passing.
                                    intInsertFlag = 0;
                                }
                            }
                            else
                            {
                                intInsertFlag = -1;
                                ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Msg_exceedLeave", objCultureInfo) + "');", true);
                                this.ddl_Type.SelectedIndex = 0;
                            }
                        }
                    }
                    else
                    {
                        intInsertFlag = -1;
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Msg_NoPolicyLeave", objCultureInfo) + "');", true);
                        this.ddl_Type.SelectedIndex = 0;
                        return;
                    }
                }
                else
                {
                    // Index 2 of ddl_Type is the Restricted Holiday item set in LoadStrings; for
                    // this type hdnTxtLeaveTypeId carries the holiday id, not a leave type id.
                    if (ddl_Type.SelectedIndex == 2)
                    {
                        int LeaveTypeid = Convert.ToInt32(hdnTxtLeaveTypeId.Value);
                        string CompanyYear = string.Empty;

                        // Loads the holiday's date range for the current year setting; the
                        // company-year argument is passed empty.
                        dsHolidayDetails = objHoliday.SelectHolidayDetailsById(LeaveTypeid, CompanyYear, Convert.ToInt32(ViewState["YearSettings_Id"]));
                        if (dsHolidayDetails.Tables[0].Rows.Count > 0)
                        {
                            string l_date1 = Convert.ToString(dsHolidayDetails.Tables[0].Rows[0]["Holiday_FromDate"]);
                            string l_date2 = Convert.ToString(dsHolidayDetails.Tables[0].Rows[0]["Holiday_ToDate"]);

                            // Both the from and to dates must fall inside the holiday's range,
                            // bounds included; a from date inside and a to date outside gets the
                            // to-date alert.
                            if (((DateTime.Parse(strFromDate) >= DateTime.Parse(l_date1)) && (DateTime.Parse(strFromDate) <= DateTime.Parse(l_date2))))
                            {
                                if (((DateTime.Parse(strToDate) >= DateTime.Parse(l_date1)) && (DateTime.Parse(strToDate) <= DateTime.Parse(l_date2))))
                                {
                                    if ((dblRemainingLeaveDays_Year - double.Parse(hdnNumberofDaysApplied.Value)) >= 0)
                                    {
                                        intInsertFlag = 0;
                                        // Runs after the flag is set to 0, so a holiday already
                                        // taken by this employee sets it back to -1.
                                        CheckRestrictedHolidayCount();
                                    }
                                    else
                                    {
                                        intInsertFlag = -1;
                                        ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Msg_exceedRestrictHoliday", objCultureInfo) + "');", true);
                                    }
                                }
                                else
                                {
                                    intInsertFlag = -1;
                                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Msg_SelectHolidayToDate", objCultureInfo) + "');", true);
                                }
                            }
                            else
                            {
                                intInsertFlag = -1;
                                ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Msg_SelectValidHoliday", objCultureInfo) + "');", true);
                            }
                        }
                    }
                }
            }

            int count = 0;
            DataSet dsHeader = new DataSet();
            DataSet ObjLeaveDs = new DataSet();
            DataSet shiftdatacheck = new DataSet();
            DateTime permissiondate = new DateTime();
            DateTime permissionFromTime = new DateTime();
            DateTime permissionToTime = new DateTime();

            string Dateval = string.Empty;
            DataSet dsEmp1 = new DataSet();
            // The permission policy for the employee decides whether a leave may sit next to a
            // permission on the same day.
            dsEmp1 = objPermissionEventData.GetMaxNoOfHours_ByLeavePolicy(Convert.ToInt32(hdnEmployeeId.Value));
            //-------------permission before Leave -------------------//
            if (dsEmp1.Tables[0].Rows.Count > 0 && Convert.ToString(dsEmp1.Tables[0].Rows[0]["PermissionBeforeLeave"]) == "False")
            {
                ObjLeaveDs = objLeaveApplicationEventData.CheckLeaveBeforeAfterWithPermission(DateTime.Parse(strFromDate).ToShortDateString(), DateTime.Parse(strToDate).ToShortDateString(), "LeaveAfterPermission", Convert.ToInt32(hdnEmployeeId.Value));
                if (ObjLeaveDs.Tables.Count > 0 && ObjLeaveDs.Tables[0].Rows.Count > 0)
                {
                    permissiondate = Convert.ToDateTime(ObjLeaveDs.Tables[0].Rows[0]["permission_Date"]);
                    permissionFromTime = Convert.ToDateTime(ObjLeaveDs.Tables[0].Rows[0]["Permission_FromTime"]);
                    permissionToTime = Convert.ToDateTime(ObjLeaveDs.Tables[0].Rows[0]["Permission_ToTime"]);
                    // The shift of the permission day is needed to split the day into halves; the
                    // first column of the first row is read as the shift id.
                    shiftdatacheck = objPermissionEventData.GetShiftID(strEmployeeCodeId, permissiondate.Year, permissiondate.Month, permissiondate.Day);
                    int shiftId = Convert.ToInt32(shiftdatacheck.Tables[0].Rows[0][0]);
                    string empPermissionDate = permissiondate.ToShortDateString();
                    Dateval = PermissionStatusonShift(empPermissionDate, shiftId, permissionFromTime, permissionToTime);
                    if (Dateval != "First Half" && ((Convert.ToString(ddl_SessionFrom.SelectedValue) == "First half")))
                    {
                        Message(rm.GetString("Msg_LeaveAfterPermission", objCultureInfo));
                        return;
                    }
                }
            }
            //-------------permission After Leave -------------------//

            if (dsEmp1.Tables[0].Rows.Count > 0 && Convert.ToString(dsEmp1.Tables[0].Rows[0]["PermissionAfterLeave"]) == "False")
            {
                ObjLeaveDs = objLeaveApplicationEventData.CheckLeaveBeforeAfterWithPermission(DateTime.Parse(strFromDate).ToShortDateString(), DateTime.Parse(strToDate).ToShortDateString(), "LeaveBeforePermission", Convert.ToInt32(hdnEmployeeId.Value));
                if (ObjLeaveDs.Tables.Count > 0 && ObjLeaveDs.Tables[0].Rows.Count > 0)
                {
                    permissiondate = Convert.ToDateTime(ObjLeaveDs.Tables[0].Rows[0]["permission_Date"]);
                    permissionFromTime = Convert.ToDateTime(ObjLeaveDs.Tables[0].Rows[0]["Permission_FromTime"]);
                    permissionToTime = Convert.ToDateTime(ObjLeaveDs.Tables[0].Rows[0]["Permission_ToTime"]);
                    shiftdatacheck = objPermissionEventData.GetShiftID(strEmployeeCodeId, permissiondate.Year, permissiondate.Month, permissiondate.Day);
                    int shiftId = Convert.ToInt32(shiftdatacheck.Tables[0].Rows[0][0]);
                    string empPermissionDate = permissiondate.ToShortDateString();
                    Dateval = PermissionStatusonShift(empPermissionDate, shiftId, permissionFromTime, permissionToTime);
                    if (Dateval == "First Half")
                    {
                        if (strFromDate == strToDate)
                        {
                            if (!(Convert.ToString(ddl_SessionFrom.SelectedValue) == "First half" && Convert.ToString(ddl_SessionTo.SelectedValue) == "First half"))
                            {
                                Message(rm.GetString("Msg_LeaveBeforePermission", objCultureInfo));
                                return;
                            }
                        }
                        else if (Convert.ToString(ddl_SessionTo.SelectedValue) != "First half")
                        {
                            Message(rm.GetString("Msg_LeaveBeforePermission", objCultureInfo));
                            return;
                        }
                    }
                }
            }

            // A permission already on any requested date blocks the save, whatever intInsertFlag
            // holds.
            DataSet objpermission = new DataSet();
            objpermission = objLeaveApplicationEventData.CheckLeaveBeforeAfterWithPermission(DateTime.Parse(strFromDate).ToShortDateString(), DateTime.Parse(strToDate).ToShortDateString(), "LeaveOnPermission", Convert.ToInt32(hdnEmployeeId.Value));
            if (objpermission.Tables.Count > 0 && objpermission.Tables[0].Rows.Count > 0)
            {
                Message(rm.GetString("Msg_PermissionApplied", objCultureInfo));
                return;
            }

            // Only requests that passed every check reach the duplicate tests and the insert.
            if (intInsertFlag == 0)
            {
                count = 0;

                int leaveTypeID = 0;
                // Comp Off and ESI leave the hidden type id empty, so the duplicate check then
                // uses type 0.
                if (hdnTxtLeaveTypeId != null && hdnTxtLeaveTypeId.Value != "")
                {
                    leaveTypeID = Convert.ToInt32(hdnTxtLeaveTypeId.Value);
                }

                // count covers applications that overlap the range, and intHalfDayCount covers
                // clashes of the chosen sessions; the save goes ahead when either is 0, and the
                // already-applied alert shows only when both are non-zero.
                count = objLeaveApplicationEventData.CheckLeaveApplication(
                   Convert.ToInt32(hdnEmployeeId.Value), strFromDate, strToDate, leaveTypeID);
                intHalfDayCount = objLeaveApplicationEventData.CheckHalfDayLeave(Convert.ToInt32(hdnEmployeeId.Value), strFromDate, strToDate, strSessionFrom, strSessionTo);
                var InsertFlag1 = 0;
                // Any permission inside the dates stops the save with its own alert.
                InsertFlag1 = objLeaveApplicationEventData.CheckLeaveWithPermission(strFromDate, strToDate, Convert.ToInt32(hdnEmployeeId.Value));
                if (InsertFlag1 > 0)
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Msg_PermissionappliedDates", objCultureInfo) + "');", true);
                    return;
                }
                if ((count == 0) || (intHalfDayCount == 0))
                {
                    intEmployeeId = Convert.ToInt32(hdnEmployeeId.Value);
                    // Comp Off and ESI are stored without a leave type id.
                    if (ddl_Type.SelectedValue == "Comp Off" || ddl_Type.SelectedValue == "ESI")
                    {
                        intLeaveTypeId = 0;
                    }
                    else
                    {
                        intLeaveTypeId = Convert.ToInt32(hdnTxtLeaveTypeId.Value);
                    }
                    strTypeOfLeave = ddl_Type.SelectedValue;
                    // Single quotes are doubled before storing; the mail and SMS texts built from
                    // strReason also carry the doubled quotes.
                    strReason = (txtReason.Text).Trim().Replace("'", "''");

                    // 1 marks a borrowed leave and makes the balance update below use mode "AB"
                    // instead of "A".
                    int intdays = 0;
                    if (chkBorrowLeave.Checked == true)
                    {
                        intdays = 1;
                    }

                    string finalApprovalStatus = string.Empty;
                    string approvalstatus = string.Empty;

                    // Approval status: when license pages 248 and 228 both return 1, the company's
                    // approval settings decide; when 248 does not return 1, the leave is approved
                    // at once. When 248 returns 1 but 228 does not, finalApprovalStatus stays
                    // empty.
                    var levelchangepage = 0;
                    var checkExitspages = 0;
                    levelchangepage = objClassCommon.CheckPageExistsInLicense(248);
                    checkExitspages = objClassCommon.CheckPageExistsInLicense(228);

                    if (levelchangepage == 1)
                    {
                        if (checkExitspages == 1)
                        {
                            int CompId = base.GetCompanyId(intEmployeeId);
                            DataSet dsApprovalSettings = new DataSet();
                            ShiftEvenData objShiftEvenData = new ShiftEvenData();
                            dsApprovalSettings = objShiftEvenData.SelectApprovalSettings(CompId);
                            if (dsApprovalSettings != null && dsApprovalSettings.Tables.Count > 0)
                            {
                                if (dsApprovalSettings.Tables[0].Rows.Count > 0)
                                {
                                    // With LeaveSanction off the leave needs no sanction and is
                                    // stored as approved.
                                    if (Convert.ToBoolean(dsApprovalSettings.Tables[0].Rows[0]["LeaveSanction"]) == false)
                                    {
                                        finalApprovalStatus = "Approved";
                                    }
                                    else
                                    {
                                        // The status comes from the relation between the signed-in
                                        // user and the target employee; an empty result leaves
                                        // finalApprovalStatus empty.
                                        approvalstatus = objShiftEvenData.GetApprovalStatus(Convert.ToInt32(Session["EmpAutoID"]), Convert.ToString(hdnEmployeeId.Value), Convert.ToBoolean(Session["ReportsBasedOn"]));
                                        if (approvalstatus != string.Empty && approvalstatus != null)
                                        {
                                            finalApprovalStatus = approvalstatus;
                                        }
                                    }
                                }
                                else
                                {
                                    // A company with no approval settings row cannot save leave
                                    // until those settings exist.
                                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Msg_ApprovalSettings", objCultureInfo) + "');", true);
                                    return;
                                }
                            }
                        }
                    }
                    else
                    {
                        finalApprovalStatus = "Approved";
                    }

                    DataSet dsLeaveApplication = new DataSet();
                    String l_string1;

                    l_string1 = String.Empty;

                    // This local dsYear hides the field of the same name; it resolves the year
                    // setting that covers both dates.
                    DataSet dsYear = new DataSet();
                    dsYear = objEmployeeEventData.GetYearSettingsId(strFromDate, strToDate);
                    if (dsYear.Tables[0].Rows.Count > 0)
                    {
                        // The text "Apply Induvial records" comes back when the dates cannot be
                        // saved as one record, and the user is asked to apply for the from and to
                        // dates separately; no row means the dates lie outside every year setting.
                        if (Convert.ToString(dsYear.Tables[0].Rows[0][0]) != "Apply Induvial records")
                        {
                            // The insert returns the new id, its status and its approval level;
                            // the day count goes through its string form to become a decimal, so
                            // 1.5 is stored as 1.5.
                            dsLeaveApplication = objLeaveApplicationEventData.InsertLeaveApplication(
                                 intEmployeeId, strApplicationDate, intLeaveTypeId, strTypeOfLeave,
                                strFromDate, strToDate, strSessionFrom, strSessionTo,
                                 decimal.Parse(Convert.ToString(dblNumberOfDaysAppliedCurrently)), strReason, intdays, Convert.ToString(Session["EmpAutoId"]), Convert.ToString(dsYear.Tables[0].Rows[0][0]), finalApprovalStatus, intSuccessiveyear, Convert.ToString(Intervening.Value), 0);

                            if (dsLeaveApplication.Tables.Count > 0)
                            {
                                if (dsLeaveApplication.Tables[0].Rows.Count > 0)
                                {
                                    if (dsLeaveApplication.Tables[0].Rows[0]["LeaveApplicationId"] != null)
                                    {
                                        intLeaveApplicationId = Convert.ToInt32(dsLeaveApplication.Tables[0].Rows[0]["LeaveApplicationId"]);
                                    }
                                    if (dsLeaveApplication.Tables[0].Rows[0]["LeaveApplicationStatus"] != null)
                                    {
                                        LeaveApplicationStatus = Convert.ToString(dsLeaveApplication.Tables[0].Rows[0]["LeaveApplicationStatus"]);
                                    }
                                    if (dsLeaveApplication.Tables[0].Rows[0]["LevelID"] != null)
                                    {
                                        LevelID = Convert.ToInt32(dsLeaveApplication.Tables[0].Rows[0]["LevelID"]);
                                    }

                                    // Runs after every successful insert; when no upload was
                                    // required, the document name and finalfile are empty strings.
                                    objLeaveApplicationEventData.InsertLeaveApplication_FileUpload(Convert.ToString(hdnDocName.Value), finalfile, intEmployeeId, intLeaveApplicationId, "InsertMedicalCertificate");

                                }
                            }
                        }
                        else
                        {
                            ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_ApplySeparateLeaveforFromdateandToDate", objCultureInfo) + "');", true);
                            return;
                        }
                    }
                    else
                    {
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_ApplyLeaveonavailableYearsettingsDays", objCultureInfo) + "');", true);
                        return;
                    }

                    // Reads back the saved row to get the display name of the leave type and the
                    // employee's mail address, which becomes the CC of the notification.
                    DataTable dsresult = new DataTable();
                    string leavetype = string.Empty;
                    dsresult = objLeaveApplicationEventData.GetLeaveApplicationByLeaveApplicationId(intLeaveApplicationId);
                    if (dsresult.Rows.Count > 0)
                    {
                        leavetype = Convert.ToString(dsresult.Rows[0]["LeaveType"]);
                        l_string1 = Convert.ToString(dsresult.Rows[0]["emailId"]);
                    }



                    // An application that is approved at once uses up the balance now: "Leave"
                    // types update the year closure with mode "A", or "AB" for borrowed leave.
                    // Every approved type then resets the processed-data flag for the date range.
                    if (finalApprovalStatus == "Approved")
                    {
                        if (strTypeOfLeave == "Leave")
                        {
                            if (intdays == 0)
                            {
                                // The year id is the first column of the year row found before the
                                // insert, narrowed to Int16.
                                objLeaveApplicationEventData.UpdateYearClosureByLeaveSanction(Convert.ToDouble(dblNumberOfDaysAppliedCurrently), intLeaveTypeId, intEmployeeId, "A", Convert.ToInt32(Session["EmpAutoId"]), Convert.ToInt16(dsYear.Tables[0].Rows[0][0]));
                            }
                            else if (intdays == 1)
                            {
                                objLeaveApplicationEventData.UpdateYearClosureByLeaveSanction(Convert.ToDouble(dblNumberOfDaysAppliedCurrently), intLeaveTypeId, intEmployeeId, "AB", Convert.ToInt32(Session["EmpAutoId"]), Convert.ToInt16(dsYear.Tables[0].Rows[0][0]));
                            }

                        }
                        objLeaveApplicationEventData.UpdateProcessedDataFlag(intEmployeeId, strFromDate, strToDate, 0);
                    }

                    // Sanction-authority and reporting-to addresses are loaded for the employee; a
                    // missing or empty sanction address leaves an empty string.
                    dsEmailIdOfReportingTo = objPermissionEventData.SelectMailIdOfReportingTo(intEmployeeId);
                    dsEmailIdOfSanctionAuthority = objPermissionEventData.SelectMailIdOfSanctionAuthority(intEmployeeId);
                    strEmailIdSanctioningAuthority = string.Empty;

                    if (dsEmailIdOfSanctionAuthority != null && dsEmailIdOfSanctionAuthority.Tables.Count > 0 && dsEmailIdOfSanctionAuthority.Tables[0].Rows.Count > 0
                        && dsEmailIdOfSanctionAuthority.Tables[0].Rows[0]["EmailId"] != DBNull.Value && Convert.ToString(dsEmailIdOfSanctionAuthority.Tables[0].Rows[0]["EmailId"]) != "")
                    {
                        strEmailIdSanctioningAuthority = Convert.ToString(dsEmailIdOfSanctionAuthority.Tables[0].Rows[0]["EmailId"]);
                    }
                    // Mail goes out only when a reporting-to address exists and the
                    // isRequiredEmail setting is 1; a missing setting converts to 0 and sends
                    // nothing.
                    if (dsEmailIdOfReportingTo != null && dsEmailIdOfReportingTo.Tables.Count > 0 && dsEmailIdOfReportingTo.Tables[0].Rows.Count > 0
                        && dsEmailIdOfReportingTo.Tables[0].Rows[0]["EmailId"] != DBNull.Value && Convert.ToString(dsEmailIdOfReportingTo.Tables[0].Rows[0]["EmailId"]) != "")
                    {
                        strEmailIdReportingTo = Convert.ToString(dsEmailIdOfReportingTo.Tables[0].Rows[0]["EmailId"]);
                        if ((Convert.ToInt32(ConfigurationManager.AppSettings.Get("isRequiredEmail")) == 1))
                        {
                            // Passes the dates as the user typed them, not the normalised strings,
                            // so the mail shows the user's own format.
                            SendMail(intLeaveApplicationId, LevelID, l_string1, strEmailIdReportingTo, strEmailIdSanctioningAuthority, dblNumberOfDaysAppliedCurrently, txtFromDate.Text, txtToDate.Text, lblLeaveApplicationDateData.Text, strEmployeeName, strEmployeeCodeId, strReason, strlevelName, leavetype, LeaveApplicationStatus);
                        }
                    }
                    // For package id "155" the save ends with a print prompt before any SMS is
                    // sent; the hidden field is empty on the first pass and holds 'true' or
                    // 'cancel' after the prompt.
                    if (Convert.ToString(Session["packageID"]) != "" && Convert.ToString(Session["packageID"]) == "155" && PolicyExistsEmployees.Value == string.Empty)
                    {
                        AddJavascriptCode();
                        return;
                    }
                    #region SMS

                    try
                    {
                        var SMSexitspage = 0;
                        // SMS goes out only when license page 244 returns a value above 0;
                        // otherwise the SMS result counts as success.
                        SMSexitspage = objClassCommon.CheckPageExistsInLicense(244);
                        if (SMSexitspage > 0)
                        {
                            //Sending Messages
                            DataSet smsConfig = new DataSet();
                            DataSet dsSMSTemplates = new DataSet();

                            bool IsForEmployee = false;

                            string receivers = string.Empty;
                            string apiKey = string.Empty;
                            string message = string.Empty;
                            string url = string.Empty;
                            string empMobileNo = string.Empty;
                            string message1 = string.Empty;
                            string Templatename = string.Empty;
                            bool isEmployeeRequired = false;
                            string AssignEmpFirstname = string.Empty;


                            // The template follows the saved status; any other status leaves the
                            // name empty, and the template lookup then decides whether anything is
                            // sent.
                            if (LeaveApplicationStatus == "Pending")
                            {
                                Templatename = "Leave Application - Apply";
                            }
                            else if (LeaveApplicationStatus == "Forwarded")
                            {
                                Templatename = "Leave Application - Forward";
                            }
                            else if (LeaveApplicationStatus == "Approved")
                            {
                                Templatename = "Leave Application - Approved";
                            }


                            dsSMSTemplates = objsms.GetTemplateStauts(Templatename);

                            string EmpSMS = string.Empty;

                            // The template must exist and have Status true before the gateway
                            // settings are loaded.
                            if (dsSMSTemplates.Tables.Count > 0 && dsSMSTemplates.Tables[0].Rows.Count > 0
                                && Convert.ToBoolean(dsSMSTemplates.Tables[0].Rows[0]["Status"]) == true)
                            {

                                // Gateway URL, destination key and message key come from the first
                                // row; these checks compare with null, and database nulls convert
                                // to empty strings.
                                smsConfig = objsms.SelectGatewayDetails();
                                if (smsConfig.Tables.Count > 0 && smsConfig.Tables[0].Rows.Count > 0)
                                {
                                    if (smsConfig.Tables[0].Rows[0]["ServiceUrl"] != null)
                                    {
                                        url = Convert.ToString(smsConfig.Tables[0].Rows[0]["ServiceUrl"]);
                                    }
                                    if (smsConfig.Tables[0].Rows[0]["DestinationKey"] != null)
                                    {
                                        receivers = Convert.ToString(smsConfig.Tables[0].Rows[0]["DestinationKey"]);
                                    }
                                    if (smsConfig.Tables[0].Rows[0]["MessageKey"] != null)
                                    {
                                        apiKey = Convert.ToString(smsConfig.Tables[0].Rows[0]["MessageKey"]);
                                    }

                                    // ToEmployee decides whether the applicant also receives the
                                    // message, using the mobile number and first name from the
                                    // saved row.
                                    if (dsSMSTemplates.Tables[0].Rows[0]["ToEmployee"] != null)
                                    {
                                        IsForEmployee = Convert.ToBoolean(dsSMSTemplates.Tables[0].Rows[0]["ToEmployee"]);
                                    }


                                    if (IsForEmployee == true && dsresult.Rows.Count > 0)
                                    {

                                        if (dsresult.Rows[0]["Mobile_Number"] != null)
                                        {
                                            empMobileNo = Convert.ToString(dsresult.Rows[0]["Mobile_Number"]);
                                        }

                                        if (dsresult.Rows[0]["Employee_FirstName"] != null)
                                        {
                                            AssignEmpFirstname = Convert.ToString(dsresult.Rows[0]["Employee_FirstName"]);
                                        }
                                    }





                                    #region Notified To

                                    DataSet dsNotifiedTo = new DataSet();

                                    // Only the text before the first '/' of the leave type goes
                                    // into the message, so "A/B" is sent as "A".
                                    string[] ssleavetype = leavetype.Split('/');

                                    // Table 0 of the result holds the message text and table 1
                                    // holds one row per receiver.
                                    dsNotifiedTo = objsms.GetReceiversDetails(Templatename, strEmployeeCodeId, strEmployeeName, strFromDate + " To " + strToDate, ssleavetype[0], Convert.ToString(dblNumberOfDaysAppliedCurrently));


                                    if (dsNotifiedTo.Tables.Count > 0 && dsNotifiedTo.Tables[1].Rows.Count > 0)
                                    {
                                        foreach (DataRow dr in dsNotifiedTo.Tables[1].Rows)
                                        {
                                            // Receivers with a number get the message; when a
                                            // receiver's SwipeCardNo equals the applicant's code,
                                            // the applicant has been covered and the separate send
                                            // below is skipped.
                                            if (Convert.ToString(dr["Mobile_Number"]) != "")
                                            {
                                                blnCheckSMS = objsms.SendSMSNotifications(url, receivers, apiKey, Convert.ToString(dr["Receivers"]), Convert.ToString(dsNotifiedTo.Tables[0].Rows[0]["Message"]), Convert.ToString(dr["Mobile_Number"]), strEmployeeCodeId, Templatename, Convert.ToString(dr["SwipeCardNo"]));

                                                if (Convert.ToString(dr["SwipeCardNo"]) == strEmployeeCodeId)
                                                {
                                                    isEmployeeRequired = true;
                                                }
                                            }
                                            else
                                            {
                                                // Receivers without a number are logged as failures,
                                                // with the {User Name} placeholder filled with the
                                                // receiver's name, and the SMS result becomes false.
                                                if (dsNotifiedTo.Tables[0].Rows[0]["Message"] != null && (Convert.ToString(dsNotifiedTo.Tables[0].Rows[0]["Message"]).Contains("{User Name}")))
                                                {
                                                    EmpSMS = Convert.ToString(dsNotifiedTo.Tables[0].Rows[0]["Message"]).Replace("{User Name}", Convert.ToString(dr["Receivers"]));
                                                }

                                                objsms.InsertLogDetails(Templatename, Convert.ToString(dr["SwipeCardNo"]), strEmployeeCodeId, false, Convert.ToString(EmpSMS), "Mobile Number is not configured in employee master");

                                                blnCheckSMS = false;
                                            }
                                        }
                                    }
                                    #endregion

                                    // The applicant gets the message separately only if not
                                    // already among the receivers; a template aimed at the
                                    // employee with no number on file is logged as a failure.
                                    if (empMobileNo != string.Empty && isEmployeeRequired == false)
                                    {
                                        blnCheckSMS = objsms.SendSMSNotifications(url, receivers, apiKey, AssignEmpFirstname, Convert.ToString(dsNotifiedTo.Tables[0].Rows[0]["Message"]), Convert.ToString(empMobileNo), strEmployeeCodeId, Templatename, Convert.ToString(strEmployeeCodeId));
                                    }
                                    else if (empMobileNo == string.Empty && isEmployeeRequired == false)
                                    {
                                        if (IsForEmployee == true)
                                        {
                                            objsms.InsertLogDetails(Templatename, Convert.ToString(strEmployeeCodeId), strEmployeeCodeId, false, Convert.ToString(dsNotifiedTo.Tables[0].Rows[0]["Message"]), "Mobile Number is not configured in employee master");
                                            blnCheckSMS = false;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Without the SMS license page the SMS part counts as done, so only
                            // the mail result affects the message.
                            blnCheckSMS = true;
                        }


                    }

                    catch (Exception ex)
                    {
                        // Any SMS error leaves the click handler here, after the leave has already
                        // been saved.
                        throw ex;
                    }
                    #endregion

                    // Picks the closing alert: both sent gives the saved text, a mail failure
                    // gives the email-not-sent text with or without an SMS failure, and an SMS
                    // failure alone gives the SMS-not-triggered text. Each alert is followed by a
                    // return to the list page.
                    string Saveupdatemessage = "";
                    if (blnCheckEmail == true && blnCheckSMS == true)
                    {
                        Saveupdatemessage = "<script language='javascript'>";
                        Saveupdatemessage += "alert('" + rm.GetString("Alert_LeaveApplicationSaved", objCultureInfo) + "');";
                        Saveupdatemessage += "location.replace('TA_UI_Transactions_LeaveApplication.aspx');";
                        Saveupdatemessage += "</script>";
                    }
                    else if (blnCheckEmail == false && blnCheckSMS == true)
                    {
                        Saveupdatemessage = "<script language='javascript'>";
                        Saveupdatemessage += "alert('" + rm.GetString("Alert_LeaveApplicationSavedEmailnotsent", objCultureInfo) + "');";
                        Saveupdatemessage += "location.replace('TA_UI_Transactions_LeaveApplication.aspx');";
                        Saveupdatemessage += "</script>";
                    }
                    else if (blnCheckEmail == true && blnCheckSMS == false)
                    {
                        Saveupdatemessage = "<script language='javascript'>";
                        Saveupdatemessage += "alert('" + rm.GetString("Alert_LeaveApplicationSavedbutSMSisnottriggered", objCultureInfo) + "');";
                        Saveupdatemessage += "location.replace('TA_UI_Transactions_LeaveApplication.aspx');";
                        Saveupdatemessage += "</script>";
                    }
                    else
                    {
                        Saveupdatemessage = "<script language='javascript'>";
                        Saveupdatemessage += "alert('" + rm.GetString("Alert_LeaveApplicationSavedEmailnotsent", objCultureInfo) + "');";
                        Saveupdatemessage += "location.replace('TA_UI_Transactions_LeaveApplication.aspx');";
                        Saveupdatemessage += "</script>";                       
                    }

                    // Clears the chosen type id so a posted-back form does not keep the old
                    // selection.
                    hdnTxtLeaveTypeId.Value = "";
                    // The script already has its own tags, so addScriptTags is false here, unlike
                    // the plain alerts.
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", Saveupdatemessage, false);

                }
                else
                {
                    // Both duplicate checks found a clash, so the request is refused as already
                    // applied.
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Msg_AlreadyApplied", objCultureInfo) + "');", true);
                    this.ddl_Type.SelectedIndex = 0;
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Zero balance figures for the print form when the balance lookup returns nothing;
    /// vsConcernName is not set here.
    /// </summary>
    private void AssignDefaultLeaveValues()
    {
        ViewState["vsLeaveBal"] = 0;
        ViewState["vsAvailedLeave"] = 0;
        ViewState["vsAvailedLOPLeave"] = 0;
        ViewState["vsTotalLeaveTaken"] = 0;
        ViewState["vsWaiveoff"] = 0;
    }
    /// <summary>
    /// Shows the saved message in a confirm box asking whether to print. The answer goes into
    /// PolicyExistsEmployees as 'true' or 'cancel', and the cancel button is clicked by script, so
    /// btn_cancel_Click receives the choice on the next postback.
    /// </summary>
    private void AddJavascriptCode()
    {
        String Msg = "";
        if (blnCheckEmail == true)
        {
            Msg = rm.GetString("Alert_LeaveApplicationSaved", objCultureInfo);
        }
        else if (blnCheckEmail == false)
        {
            Msg = rm.GetString("Alert_LeaveApplicationSavedEmailnotsent", objCultureInfo);
        }

        String script;
        script =
        " objHiddenField = document.getElementById('" + PolicyExistsEmployees.ClientID + "'); objSubmit = document.getElementById('" + btnCancel.ClientID + "'); if(confirm('" + Msg + ", Do You want to print this application?') == true){ objHiddenField.value = 'true'; objSubmit.click();}else { objHiddenField.value = 'cancel'; objSubmit.click();}";
        ScriptManager.RegisterStartupScript(this, this.GetType(), "confirm1", script, true);
    }

    /// <summary>
    /// Finds which half of the shift a permission falls in. It builds each half's start and end on
    /// the permission date from the shift times, and for a night shift moves every boundary with an
    /// hour before 12 to the next day. For a shift from 22:00 to 06:00 with a first half ending
    /// 02:00, the first half runs from 22:00 to 02:00 of the next day. The result is "First Half"
    /// or "Second Half" when both times lie inside one half, bounds included, and an empty string
    /// otherwise.
    /// </summary>
    protected string PermissionStatusonShift(string PermissionDate, int shiftId, DateTime PermissionFromTime, DateTime PermissionToTime)
    {
        DataSet shiftdata = new DataSet();
        string Shift_StartTime = string.Empty;
        string Shift_EndTime = string.Empty;
        string Shift_FirstHalf_EndTime = string.Empty;
        string Shift_SecondHalf_StartTime = string.Empty;
        string Shift_SecondHalf_EndTime = string.Empty;
        string permissionStatus = string.Empty;
        DateTime firstHalfStart = new DateTime();
        DateTime firstHalfEnd = new DateTime();
        DateTime secondHalfStart = new DateTime();
        DateTime secondHalfEnd = new DateTime();
        // Boundaries that the shift row leaves null stay at DateTime's default value, so a half
        // without a start or end cannot enclose a real permission time.
        shiftdata = objPermissionEventData.GetShiftTime(shiftId);

        if (shiftdata.Tables.Count > 0 && shiftdata.Tables[0].Rows.Count > 0)
        {
            if (shiftdata.Tables[0].Rows[0]["shift_StartTime"] != DBNull.Value)
            {
                Shift_StartTime = Convert.ToString(shiftdata.Tables[0].Rows[0]["shift_StartTime"]);
            }
            if (shiftdata.Tables[0].Rows[0]["shift_EndTime"] != DBNull.Value)
            {
                Shift_EndTime = Convert.ToString(shiftdata.Tables[0].Rows[0]["shift_EndTime"]);
            }
            if (shiftdata.Tables[0].Rows[0]["Shift_FirstHalf_StartTime"] != DBNull.Value)
            {
                firstHalfStart = DateTime.Parse(PermissionDate + " " + Convert.ToString(shiftdata.Tables[0].Rows[0]["Shift_FirstHalf_StartTime"]));
                string Shift_FirstHalf_StartTime = Convert.ToString(shiftdata.Tables[0].Rows[0]["Shift_FirstHalf_StartTime"]);
            }
            if (shiftdata.Tables[0].Rows[0]["Shift_FirstHalf_EndTime"] != DBNull.Value)
            {
                firstHalfEnd = DateTime.Parse(PermissionDate + " " + Convert.ToString(shiftdata.Tables[0].Rows[0]["Shift_FirstHalf_EndTime"]));
                Shift_FirstHalf_EndTime = Convert.ToString(shiftdata.Tables[0].Rows[0]["Shift_FirstHalf_EndTime"]);
            }
            if (shiftdata.Tables[0].Rows[0]["Shift_SecondHalf_StartTime"] != DBNull.Value)
            {
                secondHalfStart = DateTime.Parse(PermissionDate + " " + Convert.ToString(shiftdata.Tables[0].Rows[0]["Shift_SecondHalf_StartTime"]));
                Shift_SecondHalf_StartTime = Convert.ToString(shiftdata.Tables[0].Rows[0]["Shift_SecondHalf_StartTime"]);
            }
            if (shiftdata.Tables[0].Rows[0]["Shift_SecondHalf_EndTime"] != DBNull.Value)
            {
                secondHalfEnd = DateTime.Parse(PermissionDate + " " + Convert.ToString(shiftdata.Tables[0].Rows[0]["Shift_SecondHalf_EndTime"]));
                Shift_SecondHalf_EndTime = Convert.ToString(shiftdata.Tables[0].Rows[0]["Shift_SecondHalf_EndTime"]);
            }
            // A shift is treated as crossing midnight when it starts at or after noon and ends
            // before noon.
            if (DateTime.Parse(Shift_StartTime).Hour >= 12 && DateTime.Parse(Shift_EndTime).Hour < 12)            
            {
                if ((Shift_FirstHalf_EndTime != string.Empty) && (DateTime.Parse(Shift_FirstHalf_EndTime).Hour < 12))
                {
                    firstHalfEnd = firstHalfEnd.AddDays(1);
                }
                if ((Shift_SecondHalf_StartTime != string.Empty) && (DateTime.Parse(Shift_SecondHalf_StartTime).Hour < 12))
                {
                    secondHalfStart = secondHalfStart.AddDays(1);
                }
                if ((Shift_SecondHalf_EndTime != string.Empty) && (DateTime.Parse(Shift_SecondHalf_EndTime).Hour < 12))
                {
                    secondHalfEnd =secondHalfEnd.AddDays(1);
                }
            }
        }

        // The first half is tested first, so a permission that fits both halves counts as "First
        // Half".
        if (PermissionFromTime >= firstHalfStart && PermissionFromTime <= firstHalfEnd
                        && PermissionToTime >= firstHalfStart && PermissionToTime <= firstHalfEnd)
        {
            permissionStatus = "First Half";
        }
        else if (PermissionFromTime >= secondHalfStart && PermissionFromTime <= secondHalfEnd
            && PermissionToTime >= secondHalfStart && PermissionToTime <= secondHalfEnd)
        {
            permissionStatus = "Second Half";
        }

        return permissionStatus;
    }

    /// <summary>
    /// After the print prompt, package id "155" with the answer 'true' builds the print form; any
    /// other case, 'cancel' included, returns to the list page.
    /// </summary>
    protected void btn_cancel_Click(object sender, EventArgs e)
    {
        if (Convert.ToString(Session["packageID"]) != "" && Convert.ToString(Session["packageID"]) == "155" && PolicyExistsEmployees.Value=="true")
        {
            GenerateLeaveApplicationTableControls();

            return;
        }      
        Response.Redirect("TA_UI_Transactions_LeaveApplication.aspx");
    }
    
    /// <summary>
    /// Server validator requiring the to date to be on or after the from date. The difference in
    /// whole days (TimeSpan.Days cuts toward zero) must not be negative. If either box is empty,
    /// IsValid keeps its default of true; a conversion error registers a script and leaves IsValid
    /// as it was.
    /// </summary>
    public void CompareDate(Object s, ServerValidateEventArgs e)
    {
        try
        {
            if (txtFromDate.Text != string.Empty && txtToDate.Text != string.Empty)
            {
                gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
                strFromDateTime = objClassCommon.DateTimeConvertion(gstrDateFormat, txtFromDate.Text, "D");
                strToDateTime = objClassCommon.DateTimeConvertion(gstrDateFormat, txtToDate.Text, "D");

                DateTime dtt2 = DateTime.Parse(strToDateTime);
                DateTime dtt1 = DateTime.Parse(strFromDateTime);

                TimeSpan ts = dtt2.Subtract(dtt1);
                System.Int64 ss1 = ts.Days;
                if (ss1 >= 0)
                {
                    e.IsValid = true;
                }
                else
                {
                    e.IsValid = false;
                }
            }
        }
        catch (Exception ex)
        {
            ScriptManager.RegisterStartupScript(this, this.GetType(), "alert", "Date time conversion error", true);
        }
    }

    /// <summary>
    /// Server validator that stops ordinary users from applying for past dates; SuperAdmin users
    /// and users with special rights always pass. With a from date of today at midnight and the
    /// time now 10:00, the difference is -10 hours and Days is 0, so it passes; yesterday gives -34
    /// hours and Days -1, so it fails.
    /// </summary>
    public void CompareCurrentdate(Object s, ServerValidateEventArgs e)
    {
        try
        {
            if (Convert.ToString(Session["UserGroupName"]) == "SuperAdmin" || Convert.ToString(Session["HasSpecialRights"]) == "True")
            {
                e.IsValid = true;
            }
            else
            {
                if (txtFromDate.Text != string.Empty)
                {
                    gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
                    strFromDateTime = objClassCommon.DateTimeConvertion(gstrDateFormat, txtFromDate.Text, "D");

                    DateTime dtCurrentDate1 = DateTime.Now;
                    DateTime dtt1 = DateTime.Parse(strFromDateTime);

                    TimeSpan ts = dtt1.Subtract(dtCurrentDate1);
                    System.Int64 ss = ts.Days;

                    if (ss >= 0)
                    {
                        e.IsValid = true;
                    }
                    else
                    {
                        e.IsValid = false;
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // A conversion failure writes the exception text into the response and leaves IsValid
            // at its default.
            Response.Write(ex.ToString());
        }
    }

    /// <summary>
    /// Same rule as CompareCurrentdate but for the to date: past to dates are refused unless the
    /// user is SuperAdmin or has special rights.
    /// </summary>
    public void CompareTodate(Object s, ServerValidateEventArgs e)
    {
        try
        {
            if (Convert.ToString(Session["UserGroupName"]) == "SuperAdmin" || Convert.ToString(Session["HasSpecialRights"]) == "True")
            {
                e.IsValid = true;
            }
            else
            {
                if (txtToDate.Text != string.Empty)
                {
                    gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
                    strToDateTime = objClassCommon.DateTimeConvertion(gstrDateFormat, txtToDate.Text, "D");

                    DateTime dtCurrentDate1 = DateTime.Now;
                    DateTime dtt1 = DateTime.Parse(strToDateTime);

                    TimeSpan ts = dtt1.Subtract(dtCurrentDate1);
                    System.Int64 ss = ts.Days;

                    if (ss >= 0)
                    {
                        e.IsValid = true;
                    }
                    else
                    {
                        e.IsValid = false;
                    }
                }
            }
        }
        catch (Exception ex)
        {
            Response.Write(ex.ToString());
        }
    }

    /// <summary>
    /// Blocks a restricted holiday the employee has already applied for: any existing application
    /// for the same holiday id sets intInsertFlag to -1 and shows an alert. gintCount is reset
    /// afterwards so it holds nothing between calls.
    /// </summary>
    public void CheckRestrictedHolidayCount()
    {
        int LeaveTypeId = Convert.ToInt32(hdnTxtLeaveTypeId.Value);
        gintCount = objLeaveApplicationEventData.CheckLeaveApplicationRestrictedHolidays(Convert.ToInt32(hdnEmployeeId.Value), LeaveTypeId);
        if (gintCount > 0)
        {
            intInsertFlag = -1;
            Message(rm.GetString("Msg_RestirctHolidays", objCultureInfo));
        }
        gintCount = 0;
    }

    /// <summary>
    /// Builds the notification mail from the "New Leave Application Form" script. Placeholders get
    /// localised labels and application values, the work-from-home labels are used when hdnisWFH is
    /// "1", and an approval link carries the id, level and status. A missing script or any
    /// exception sets blnCheckEmail to false; on an exception the message details are also recorded
    /// through InsertLeaveApplicationDetailsInEmailTrigger.
    /// </summary>
    private void SendMail(int LeaveApplicationID, int LevelID, 
        string strEmployeeEmailId, string ToMailId, 
        string SanctionMailId, double NumberOfDaysApplied, 
        string FromDate, string ToDate, string ApplicationDate, string EmployeeName, string Employee_Code_Id, string strReason, string strlevelName,string strLeaveType, string LeaveApplicationStatus)
    {
        String MailBodyContent = String.Empty;
        MailMessage message = new MailMessage();
        try
        {
          
            System.Data.DataTable dt = new System.Data.DataTable();
            dt = objLeaveApplicationEventData.GetEmailScripts("New Leave Application Form");
            if (dt.Rows.Count > 0)
            {
                String sb_MailBody = "";
                // Localises the leave type for the mail: fixed types are replaced whole, "LOP" is
                // replaced inside the text, and other names have the word "Leave" replaced, so
                // "Casual Leave" keeps "Casual " before the translated word.
                switch (strLeaveType)
                {
                    case "Restricted Holiday":
                        strLeaveType = rm.GetString("Holiday_RestrictedHoliday", objCultureInfo);
                        break;
                    case "Comp Off":
                        strLeaveType = rm.GetString("Caption_CompOff", objCultureInfo);
                        break;
                    case "LOP":
                        strLeaveType = strLeaveType.Replace("LOP", rm.GetString("lbl_LOP", objCultureInfo));
                        break;
                    case "ESI":
                        strLeaveType = rm.GetString("Caption_ESI", objCultureInfo);
                        break;
                    default:
                        if (strLeaveType.Contains("Leave"))
                        {
                            strLeaveType = strLeaveType.Replace("Leave", rm.GetString("LeaveApplication_Leave", objCultureInfo));
                        }
                        break;
                }

                sb_MailBody = cls_Common.LowerCaseMarks(Convert.ToString(dt.Rows[0]["ScriptText"]));

                message.From = new MailAddress(ConfigurationManager.AppSettings.Get("FromId"));
               // This variable holds the configured sender address, which is what the exception
               // path records as its second value.
               MailBodyContent = Convert.ToString(ConfigurationManager.AppSettings.Get("FromId"));
                // The reporting-to address is the only recipient; the employee is copied when the
                // saved row gave an address.
                message.To.Add(new MailAddress(ToMailId));

                if (strEmployeeEmailId != string.Empty)
                {
                    message.CC.Add(new MailAddress(strEmployeeEmailId));
                }

                if (Convert.ToString(hdnisWFH.Value) == "1")
                {
                    message.Subject = rm.GetString("email_WorkFromHomeApplicationForm", objCultureInfo) + " - " + ApplicationDate + " | " + Employee_Code_Id + " - " + EmployeeName + " | " + strlevelName + " - " + LeaveApplicationStatus;
                    message.Body = sb_MailBody.Replace("<<lblleaveapplicationform>>", rm.GetString("email_WFHApplicationForm", objCultureInfo));
                    message.Body = message.Body.Replace("<<lblapplicationdate>>", rm.GetString("email_WFHApplicationDate", objCultureInfo));
                    message.Body = message.Body.Replace("<<lblleavetype>>", rm.GetString("lbl_WFHtype", objCultureInfo));
                    message.Body = message.Body.Replace("<<lblleavedate>>", rm.GetString("email_WFHDate", objCultureInfo));


              
                }
                else
                {
                    message.Subject = rm.GetString("email_LeaveApplicationForm", objCultureInfo) + " - "
                        + ApplicationDate + " | " + Employee_Code_Id + " - " + EmployeeName + " | " + strlevelName + " - " + LeaveApplicationStatus;
                    message.Body = sb_MailBody.Replace("<<lblleaveapplicationform>>", rm.GetString("email_LeaveApplicationForm", objCultureInfo));
                    message.Body = message.Body.Replace("<<lblapplicationdate>>", rm.GetString("email_LeaveApplicationDate", objCultureInfo));
                    message.Body = message.Body.Replace("<<lblleavetype>>", rm.GetString("lbl_leavetype", objCultureInfo));                    
                    message.Body = message.Body.Replace("<<lblleavedate>>", rm.GetString("email_LeaveDate", objCultureInfo));
                }
         
            

              

                // Every later Replace works on the body produced by the previous one, so a
                // placeholder that one value brings into the text could be replaced again by a
                // later step.
                message.Body = message.Body.Replace("<<ltr_rtl>>", rm.GetString("Direction", objCultureInfo));
                message.Body = message.Body.Replace("<<lblemployeeid>>", rm.GetString("email_EmployeeId", objCultureInfo));
                message.Body = message.Body.Replace("<<employeeid>>", Employee_Code_Id);

                message.Body = message.Body.Replace("<<employeename>>", EmployeeName);
                message.Body = message.Body.Replace("<<lblemployeename>>", rm.GetString("email_EmployeeName", objCultureInfo));
                message.Body = message.Body.Replace("<<applicationdate>>", ApplicationDate);

                message.Body = message.Body.Replace("<<leavetype>>", strLeaveType);

          
                message.Body = message.Body.Replace("<<numberdaysapplied>>", Convert.ToString(NumberOfDaysApplied));
                message.Body = message.Body.Replace("<<lblnumberdaysapplied>>", rm.GetString("email_NumberOfDaysApplied", objCultureInfo));
                message.Body = message.Body.Replace("<<fromdate>>", FromDate);
                message.Body = message.Body.Replace("<<lblfromdate>>", rm.GetString("email_FromDate", objCultureInfo));
                message.Body = message.Body.Replace("<<todate>>", ToDate);
                message.Body = message.Body.Replace("<<lbltodate>>", rm.GetString("email_ToDate", objCultureInfo));
                message.Body = message.Body.Replace("<<lblsession>>", rm.GetString("email_Session", objCultureInfo));
                message.Body = message.Body.Replace("<<fromsession>>", ddl_SessionFrom.SelectedItem.Text);
                message.Body = message.Body.Replace("<<lblfromsession>>", rm.GetString("email_FromDate", objCultureInfo));
                message.Body = message.Body.Replace("<<tosession>>", ddl_SessionTo.SelectedItem.Text);
                message.Body = message.Body.Replace("<<lbltosession>>", rm.GetString("email_ToDate", objCultureInfo));
                message.Body = message.Body.Replace("<<reason>>", strReason);
                message.Body = message.Body.Replace("<<lblreason>>", rm.GetString("email_Reason", objCultureInfo));
                // The link joins the host URL from the session with the query values that identify
                // the application for approval.
                message.Body = message.Body.Replace("<<LinkData>>", Convert.ToString(Session["HostServerURL"]) + "?LeaveApplication_Id=" + Convert.ToString(LeaveApplicationID) + "&LevelId=" + LevelID + "&Status=" + LeaveApplicationStatus + "&ApprovalType=Leave");

                // An exception from the send is caught below, which marks the mail as failed
                // without stopping the save.
                objClassCommon.SendMail(message);
            }
            else
            {
                blnCheckEmail = false;
            }
        }
        catch
        {
            blnCheckEmail = false;
            objLeaveApplicationEventData.InsertLeaveApplicationDetailsInEmailTrigger(intLeaveApplicationId, MailBodyContent, ToMailId, strEmployeeEmailId, (rm.GetString("email_LeaveApplicationForm", objCultureInfo) + " - " + ApplicationDate + " | " + Employee_Code_Id + " - " + EmployeeName + " | " + strlevelName + " - " + LeaveApplicationStatus), Convert.ToString(message.Body), "", "LeaveApplication");
        }
    }

    /// <summary>
    /// Fills the labels, grid captions, validator messages and list item texts from resources.
    /// ddl_Type items are set by position (0 Select, 1 Leave, 2 Restricted Holiday, 3 Comp Off, 4
    /// LOP), and btn_add_Click relies on index 2 being Restricted Holiday; the lists must have at
    /// least those items or the indexing throws.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {

        lbl_EmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        
        lbl_EmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lblTimePeriod.Text = rm.GetString("ShiftExchange_DateRange", ci);
        lblLeaveStartDate.Text = rm.GetString("email_FromDate", ci);
        lblLeaveEndDate.Text = rm.GetString("email_ToDate", ci);
        grv_LeaveApplication.Columns[1].Caption = rm.GetString("LeaveApplication_LeaveApplicationDate", ci);
        grv_LeaveApplication.Columns[2].Caption = rm.GetString("email_EmployeeId", ci);
        grv_LeaveApplication.Columns[3].Caption = rm.GetString("email_EmployeeName", ci);
        grv_LeaveApplication.Columns[4].Caption = rm.GetString("LevelDetails_LevelName", ci);
        grv_LeaveApplication.Columns[5].Caption = rm.GetString("Report_Duration", ci);
        grv_LeaveApplication.Columns[6].Caption = rm.GetString("Type_Of_Leave", ci);
        grv_LeaveApplication.Columns[7].Caption = rm.GetString("email_Status", ci);
        grv_LeaveApplication.Columns[8].Caption = rm.GetString("email_Reason", ci);
        lblEmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lblEmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lblempname.Text = rm.GetString("email_EmployeeName", ci);
        lblFromDate.Text = rm.GetString("email_FromDate", ci);
        lblLeave.Text = rm.GetString("LeaveApplication_Leave", ci);
        lblLeaveApplicationDate.Text = rm.GetString("LeaveApplication_LeaveApplicationDate", ci);
        lblLeaveRestrictedHoliday.Text = rm.GetString("LeaveApplication_LeaveRestrictedHoliday", ci);
        lblLeaveType.Text = rm.GetString("lbl_leavetype", ci);
        lblNumberofdaysapplied.Text = rm.GetString("LeaveApplication_NumberOfDaysApplied", ci);
        lblReason.Text = rm.GetString("email_Reason", ci);
        lblRemainingNumberofLeave.Text = rm.GetString("LeaveApplication_RemainingNumberOfLeave", ci);
        lblToDate.Text = rm.GetString("email_ToDate", ci);
        lblIndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
        CustomValidator1.ErrorMessage = rm.GetString("Alert_SelectvalidFromDate", ci);
        cus_ComDate.ErrorMessage = rm.GetString("Msg_GrearterThanFrmDate", ci);
        CustomValidator2.ErrorMessage=rm.GetString("Alert_SelectvalidToDate",ci);
        lbl_HeaderLeaveApplication.Text = rm.GetString("Transactions_LeaveApplication", ci);
        chkBorrowLeave.Text = rm.GetString("Transactions_LeaveBorrow", ci);
        lblApplicationYear.Text = rm.GetString("Transactions_LeaveApplicationYear", ci);
        btnAdd.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btnCancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        lblSelectEmployee.Text = rm.GetString("lblSelectEmployee", ci);
        btnQuota.Text = "";
        rbtnCurrentYear.Text = rm.GetString("YearSetting_CurrentYear", ci);
        rbtnSuccessiveYear.Text = rm.GetString("Transaction_SucessiveYear", ci);
        ddl_SessionFrom.Items[0].Text = rm.GetString("Select", ci);
        ddl_SessionFrom.Items[1].Text =  rm.GetString("Caption_Firsthalf", ci);
        ddl_SessionFrom.Items[2].Text = rm.GetString("Caption_Secondhalf", ci);

        ddl_SessionTo.Items[0].Text = rm.GetString("Select", ci);
        ddl_SessionTo.Items[1].Text = rm.GetString("Caption_Firsthalf", ci);
        ddl_SessionTo.Items[2].Text = rm.GetString("Caption_Secondhalf", ci);
        lblSession.Text = rm.GetString("email_Session", ci);
        ddl_Type.Items[0].Text = rm.GetString("Select", ci); ;
        ddl_Type.Items[1].Text = rm.GetString("LeaveApplication_Leave", ci);
        ddl_Type.Items[2].Text = rm.GetString("Holiday_RestrictedHoliday", ci);
        ddl_Type.Items[3].Text = rm.GetString("Caption_CompOff", ci);
        ddl_Type.Items[4].Text = rm.GetString("lbl_LOP", ci);
        ddl_LeaveType.Items[0].Text = rm.GetString("Select", ci);
        lblLoading.Text = rm.GetString("ProgressBarText", ci);
        lblEmpId.Text = rm.GetString("email_EmployeeId", ci);
    }

    /// <summary>
    /// Checks the add right on rights id 22 for the user's group; no matching row sends the user to
    /// the transaction landing page.
    /// </summary>
    private void UserRights()
    {
        dsCheckuser = objCheckUser.checkRights(22, Convert.ToInt32(Session["userGroup_Id"]), "addPrv");
        if (dsCheckuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("TransactionLandingPage.aspx");
            return;
        }
    }

    /// <summary>
    /// Builds the print form from the "LeaveApplication_Print" script, filling its placeholders
    /// from the ViewState values saved during the previous save postback. The filled markup goes
    /// into the panel in Session["ctrl"], and a written script opens Print.aspx in a new window
    /// while the page returns to the list.
    /// </summary>
    private void GenerateLeaveApplicationTableControls()
    {
        String strBodyContent = "";
        System.Data.DataTable dt = new System.Data.DataTable();
        dt = objLeaveApplicationEventData.GetEmailScripts("LeaveApplication_Print");
        if (dt.Rows.Count > 0)
        {


            strBodyContent = Convert.ToString(dt.Rows[0]["ScriptText"]);
            strBodyContent = strBodyContent.Replace("<<applicationdatefield>>", Convert.ToString(ViewState["vsApplicationDate"]));
            // The page number field is always printed blank.
            strBodyContent = strBodyContent.Replace("<<pagenofield>>", Convert.ToString(""));
            strBodyContent = strBodyContent.Replace("<<namefield>>", Convert.ToString(ViewState["vsEmployeeName"]));
            strBodyContent = strBodyContent.Replace("<<dojfield>>", Convert.ToString(ViewState["vsDateofJoining"]));
            strBodyContent = strBodyContent.Replace("<<employeeidfield>>", Convert.ToString(ViewState["vsEmployeeID"]));
            strBodyContent = strBodyContent.Replace("<<departmentfield>>", Convert.ToString(ViewState["vslevelName"]));
            strBodyContent = strBodyContent.Replace("<<concernfield>>", Convert.ToString(ViewState["vsConcernName"]));
            strBodyContent = strBodyContent.Replace("<<leavetakenfield>>", Convert.ToString(ViewState["vsTotalLeaveTaken"]));
            strBodyContent = strBodyContent.Replace("<<earnedleavefield>>", Convert.ToString(ViewState["vsAvailedLeave"]));
            strBodyContent = strBodyContent.Replace("<<lopfield>>", Convert.ToString(ViewState["vsAvailedLOPLeave"]));
            strBodyContent = strBodyContent.Replace("<<leavebalancefield>>", Convert.ToString(ViewState["vsLeaveBal"]));
            strBodyContent = strBodyContent.Replace("<<accidentfield>>", Convert.ToString(ViewState["vsWaiveoff"]));
            strBodyContent = strBodyContent.Replace("<<numberofdaysfield>>", Convert.ToString(ViewState["vsNumberOfDaysApplied"]));
            strBodyContent = strBodyContent.Replace("<<fromdatefield>>", Convert.ToString(ViewState["vsFromdate"]));
            strBodyContent = strBodyContent.Replace("<<todatefield>>", Convert.ToString(ViewState["vsTodate"]));
            strBodyContent = strBodyContent.Replace("<<reasonfield>>", Convert.ToString(ViewState["vsReason"]));


            pn.Controls.Add(new LiteralControl(strBodyContent));
            Session["ctrl"] = pn;

            string objectData = "";
            objectData += "<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>";
            objectData += "<meta http-equiv='X-UA-Compatible' content='IE=edge' />";
            objectData += "<script language='javascript'>";
            objectData += "window.open('Print.aspx','','left=10px, top=60px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";        
            objectData += "location.replace('TA_UI_Transactions_LeaveApplication.aspx');";
            objectData += "</script>";

            // The script is written straight into the response, ahead of the page markup.
            Response.Write(objectData);
            return;
        }
        else
        {            
            // Without the print script nothing is printed; the user sees an alert and stays on the
            // page.
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + "Table script is missing,contact support team of timecheck" + "');", true);
        }
      
    }

    /// <summary>
    /// Builds the print form as a server-side table instead of a script template: header, name and
    /// joining date, code and level, concern, balances, requested days with dates, and reason,
    /// followed by the signature tables. The loop runs once, for m equal to 0.
    /// </summary>
    private void GenerateLeaveApplicationTableControls(String s)
    {


       

        int i = 0;

        for (int m = i; m < 1; m++)
        {

            System.Web.UI.WebControls.Table tblDynamic = new System.Web.UI.WebControls.Table();
            tblDynamic.CellPadding = 5;
            tblDynamic.CellSpacing = 0;

            if (m == 0)
            {
                tblDynamic.Attributes.Add("style", "width: 800px;height:60px;");
            }
            else
            {
                tblDynamic.Attributes.Add("style", "margin-top:-5px;width: 800px;height:60px;");
            }

            TableRow tr1 = new TableRow();

            TableCell tc1 = new TableCell();
            tc1.Text = "Date:";
            tc1.Attributes.Add("style", "width:120px;height:10px;border:1px solid black");

            TableCell tc2 = new TableCell();
            tc2.Text = Convert.ToString(ViewState["vsApplicationDate"]);
            tc2.Attributes.Add("style", "width:120px;height:10px;border:1px solid black");
            tc2.ColumnSpan = 2;

            TableCell tc3 = new TableCell();
            tc3.Text = "PAGE NO:";
            tc3.Attributes.Add("style", "width:120px;height:10px;border:1px solid black");

            TableCell tc4 = new TableCell();
            tc4.Text = "";
            tc4.Attributes.Add("style", "width:120px;height:10px;border:1px solid black");

            tr1.Cells.Add(tc1);
            tr1.Cells.Add(tc2);
            tr1.Cells.Add(tc3);
            tr1.Cells.Add(tc4);

            TableRow tr11 = new TableRow();

            TableCell tc11 = new TableCell();
            tc11.ColumnSpan = 5;
            tc11.Text = "LEAVE APPLICATION";
            tc11.Attributes.Add("style", "width: 120px; text-align: center; text-decoration: underline; font-weight: bold;border:1px solid black");

            tr11.Cells.Add(tc11);

            TableRow tr2 = new TableRow();

            TableCell tc5 = new TableCell();
            tc5.Text = "NAME";
            tc5.Attributes.Add("style", "width:120px;height:10px;border:1px solid black");

            TableCell tc6 = new TableCell();
            tc6.Text = Convert.ToString(ViewState["vsEmployeeName"]);
            tc6.Attributes.Add("style", "width:120px;height:10px;border:1px solid black");
            tc6.ColumnSpan = 2;

            TableCell tc7 = new TableCell();
            tc7.Text = "D.O.J:";
            tc7.Attributes.Add("style", "width:120px;height:10px;border:1px solid black");

            TableCell tc8 = new TableCell();
            tc8.Text = Convert.ToString(ViewState["vsDateofJoining"]);
            tc8.Attributes.Add("style", "width:120px;height:10px;border:1px solid black");

            tr2.Cells.Add(tc5);
            tr2.Cells.Add(tc6);
            tr2.Cells.Add(tc7);
            tr2.Cells.Add(tc8);

            TableRow tr3 = new TableRow();

            TableCell tc9 = new TableCell();
            tc9.Text = "REF CODE";
            tc9.Attributes.Add("style", "width:120px;height:10px;border:1px solid black");

            TableCell tc10 = new TableCell();
            tc10.Text = Convert.ToString(ViewState["vsEmployeeID"]);
            tc10.Attributes.Add("style", "width:120px;height:10px;border:1px solid black");

            TableCell tc12 = new TableCell();
            tc12.Text = "DEPT. & TEAM NAME:";
            tc12.Attributes.Add("style", "width:120px;height:10px;border:1px solid black");

            TableCell tc13 = new TableCell();
            tc13.Text = Convert.ToString(ViewState["vslevelName"]);
            tc13.ColumnSpan = 2;
            tc13.Attributes.Add("style", "width:120px;height:10px;border:1px solid black");


            tr3.Cells.Add(tc9);
            tr3.Cells.Add(tc10);
            tr3.Cells.Add(tc12);
            tr3.Cells.Add(tc13);

            TableRow tr4 = new TableRow();

            TableCell tc14 = new TableCell();
            tc14.Text = "CONCERN NAME";
            tc14.Attributes.Add("style", "width:120px;height:10px;border:1px solid black");

            TableCell tc15 = new TableCell();
            tc15.Text = "";
            tc15.ColumnSpan = 4;
            tc15.Attributes.Add("style", "width:120px;height:10px;border:1px solid black");

            tr4.Cells.Add(tc14);
            tr4.Cells.Add(tc15);

            TableRow tr5 = new TableRow();

            TableCell tc16 = new TableCell();
            tc16.Text = "LEAVE BALANCE DETAILS";
            tc16.Attributes.Add("style", "width:120px;height:10px;border:1px solid black");

            TableCell tc17 = new TableCell();
            tc17.Text = "";
            tc17.ColumnSpan = 4;
            tc17.Attributes.Add("style", "width:120px;height:10px;border:1px solid black");

            // In this layout the leave-taken figure shows vsAvailedLeave, earned leave and LOP are
            // printed blank, and the accident figure is always "0".
            Label lblLeavetaken = new Label();
            lblLeavetaken.Text = "LEAVE TAKEN&nbsp;&nbsp;&nbsp;";

            Label lblLT = new Label();           
            lblLT.Attributes.Add("style", "text-decoration:underline");
            lblLT.Text = Convert.ToString(ViewState["vsAvailedLeave"]);

            Label lblEarndappliedLeavs = new Label();
            lblEarndappliedLeavs.Text = " &nbsp;&nbsp;&nbsp;EARNED LEAVE&nbsp;&nbsp;&nbsp;";

            Label lblEl = new Label();       
            lblEl.Attributes.Add("style", "text-decoration:underline");
            lblEl.Text = " ";

            Label Llop = new Label();
            Llop.Text = " &nbsp;&nbsp;&nbsp;LOP&nbsp;&nbsp;&nbsp;";

            Label lblLop = new Label();           
            lblLop.Attributes.Add("style", "text-decoration:underline");
            lblLop.Text = " ";


            Label lblLeavebaL = new Label();
            lblLeavebaL.Text = " &nbsp;&nbsp;&nbsp;LEAVE BAL&nbsp;&nbsp;&nbsp;";

            Label lblLBAL = new Label();          
            lblLBAL.Attributes.Add("style", "text-decoration:underline");
            lblLBAL.Text = Convert.ToString(ViewState["vsLeaveBal"]);

            Label lblScident = new Label();
            lblScident.Text = "&nbsp;&nbsp;&nbsp;ACCIDENT&nbsp;&nbsp;&nbsp;";

            Label lblSci = new Label();
            lblSci.Attributes.Add("style", "text-decoration:underline");
            lblSci.Text = "0";

            tc17.Controls.Add(lblLeavetaken);
            tc17.Controls.Add(lblLT);
            tc17.Controls.Add(lblEarndappliedLeavs);
            tc17.Controls.Add(lblEl);
            tc17.Controls.Add(Llop);
            tc17.Controls.Add(lblLop);
            tc17.Controls.Add(lblLeavebaL);
            tc17.Controls.Add(lblLBAL);
            tc17.Controls.Add(lblScident);
            tc17.Controls.Add(lblSci);

            tr5.Cells.Add(tc16);
            tr5.Cells.Add(tc17);

            TableRow tr7 = new TableRow();

            TableCell tc22 = new TableCell();
            tc22.Text = "LEAVE REQUIRED";
            tc22.Attributes.Add("style", "width:120px;height:10px;border:1px solid black");

            TableCell tc23 = new TableCell();
            tc23.ColumnSpan = 4;
            tc23.Attributes.Add("style", "width:120px;height:10px;border:1px solid black");

            Label lblLeaveOne = new Label();
            lblLeaveOne.Text = "DAY / DAYS :&nbsp;&nbsp;&nbsp;";

            Label lblLeaveTwo = new Label();
            lblLeaveTwo.Text = Convert.ToString(ViewState["vsNumberOfDaysApplied"]);

            Label lblLeaveThree = new Label();
            lblLeaveThree.Text = " &nbsp;&nbsp;&nbsp;FROM :&nbsp;&nbsp;&nbsp;";

            Label lblLeaveFour = new Label();
            lblLeaveFour.Text = Convert.ToString(ViewState["vsFromdate"]);

            Label lblLeaveFive = new Label();
            lblLeaveFive.Text = " &nbsp;&nbsp;&nbsp;To :&nbsp;&nbsp;&nbsp;";

            Label lblLeaveSix = new Label();
            lblLeaveSix.Text = Convert.ToString(ViewState["vsTodate"]);

            tc23.Controls.Add(lblLeaveOne);
            tc23.Controls.Add(lblLeaveTwo);
            tc23.Controls.Add(lblLeaveThree);
            tc23.Controls.Add(lblLeaveFour);
            tc23.Controls.Add(lblLeaveFive);
            tc23.Controls.Add(lblLeaveSix);


            // Sets the same style as before, so this cell keeps the bordered look.
            tc23.Attributes.Add("style", "width:120px;height:10px;border:1px solid black");

            tr7.Cells.Add(tc22);
            tr7.Cells.Add(tc23);

            TableRow tr9 = new TableRow();

            TableCell tc28 = new TableCell();
            tc28.Text = "REASON FOR LEAVE ";
            tc28.Attributes.Add("style", "width:120px;height:10px;border:1px solid black");

            TableCell tc29 = new TableCell();
            tc29.Text = Convert.ToString(ViewState["vsReason"]);
            tc29.Attributes.Add("style", "width:120px;height:10px;border:1px solid black");
            tc29.ColumnSpan = 4;

            tr9.Cells.Add(tc28);
            tr9.Cells.Add(tc29);

            tblDynamic.Rows.Add(tr1);
            tblDynamic.Rows.Add(tr11);
            tblDynamic.Rows.Add(tr2);
            tblDynamic.Rows.Add(tr3);
            tblDynamic.Rows.Add(tr4);
            tblDynamic.Rows.Add(tr5);
            tblDynamic.Rows.Add(tr7);
            tblDynamic.Rows.Add(tr9);

            pn.Controls.Add(tblDynamic);

        }


        GenerateSignatureTableControls();
        
        
    }

    /// <summary>
    /// Adds a row for employee, HOD and management signatures and a three-row HR table (title, five
    /// column headings, five empty boxes) to the panel. It then stores the panel in the session and
    /// writes the same open-print-and-return script as the template version.
    /// </summary>
    private void GenerateSignatureTableControls()
    {
        Table tblDynamic = new Table();
        tblDynamic.Attributes.Add("style", "width: 800px;height:60px;");
        tblDynamic.Height = Unit.Pixel(100);
        TableHeaderRow tl1 = new TableHeaderRow();
        TableCell cl1 = new TableCell();
        cl1.Attributes.Add("style", "width:30%;padding-top:10%;");
        cl1.Text = "EMPLOYEE";
        TableCell cl2 = new TableCell();
        cl2.Attributes.Add("style", "width:30%;text-align: center;padding-top:10%;");
        cl2.Text = "HOD";
        TableCell cl3 = new TableCell();
        cl3.Attributes.Add("style", "width:30%;text-align: center;padding-top:10%;");
        cl3.Text = "GROUP COO & CFO";
        tl1.Cells.Add(cl1);
        tl1.Cells.Add(cl2);
        tl1.Cells.Add(cl3);

        // Rows are inserted by position, so the header sits at 0 and the HR table's rows at 0, 1
        // and 2 in that order.
        tblDynamic.Rows.AddAt(0, tl1);

        Table tblSignatureControls = new Table();
        tblSignatureControls.Width = Unit.Pixel(800);
        tblSignatureControls.CellPadding = 5;
        tblSignatureControls.CellSpacing = 0;
        TableHeaderRow tl = new TableHeaderRow();
        tl.Attributes.Add("style", "width:10%;height:10px;border:1px solid black;text-align: center;");
        tl.Font.Size = 10;

        TableCell c = new TableCell();
        c.Attributes.Add("style", "width:10%;height:10px;border:1px solid black;text-align: center;text-decoration:underline");
        c.Font.Size = 10;
        c.Font.Bold = true;
        c.ColumnSpan = 5;
        c.Text = "FOR HR USE ONLY";


        tl.Cells.Add(c);
      
        tblSignatureControls.Rows.AddAt(0, tl);

        TableHeaderRow tlHead = new TableHeaderRow();
        tlHead.Attributes.Add("style", "width:10%;height:10px;border:1px solid black;text-align: center;");
        tlHead.Font.Size = 10;

        TableCell c1 = new TableCell();
        c1.Attributes.Add("style", "width:10%;height:10px;border:1px solid black;text-align: center;");
        c1.Font.Size = 10;

        TableCell c2 = new TableCell();
        c2.Attributes.Add("style", "width:10%;height:10px;border:1px solid black;text-align: center;");
        c2.Font.Size = 10;


        TableCell c3 = new TableCell();
        c3.Attributes.Add("style", "width:10%;height:10px;border:1px solid black;text-align: center;");
        c3.Font.Size = 10;


        TableCell c4 = new TableCell();
        c4.Attributes.Add("style", "width:10%;height:10px;border:1px solid black;text-align: center;");
        c4.Font.Size = 10;

        TableCell c5 = new TableCell();
        c5.Attributes.Add("style", "width:10%;height:10px;border:1px solid black;text-align: center;");
        c5.Font.Size = 10;

        c1.Text = "CHECKED BY";
        c2.Text = "RECIEVED DATE";
        c3.Text = "SYSTEM ENTRY";
        c4.Text = "ATTENDANCE ENTRY";
        c5.Text = "INTERNAL AUDIT";

        tlHead.Cells.Add(c1);
        tlHead.Cells.Add(c2);
        tlHead.Cells.Add(c3);
        tlHead.Cells.Add(c4);
        tlHead.Cells.Add(c5);

        tblSignatureControls.Rows.AddAt(1, tlHead);

        TableHeaderRow tlEmpty = new TableHeaderRow();

        tlEmpty.Style.Add("border", "1px solid black");
        tlEmpty.Height = Unit.Point(80);

        TableCell c6 = new TableCell();
        c6.Attributes.Add("style", "width:10%;height:10px;border:1px solid black");
        c6.Height = Unit.Point(40);

        TableCell c7 = new TableCell();
        c7.Attributes.Add("style", "width:10%;height:10px;border:1px solid black");
        c7.Height = Unit.Point(40);

        TableCell c8 = new TableCell();
        c8.Attributes.Add("style", "width:10%;height:10px;border:1px solid black");
        c8.Height = Unit.Point(40);

        TableCell c9 = new TableCell();
        c9.Attributes.Add("style", "width:10%;height:10px;border:1px solid black");
        c9.Height = Unit.Point(40);

        TableCell c10 = new TableCell();
        c10.Attributes.Add("style", "width:10%;height:10px;border:1px solid black");
        c10.Height = Unit.Point(40);

        tlEmpty.Cells.Add(c6);
        tlEmpty.Cells.Add(c7);
        tlEmpty.Cells.Add(c8);
        tlEmpty.Cells.Add(c9);
        tlEmpty.Cells.Add(c10);

        tblSignatureControls.Rows.AddAt(2, tlEmpty);

        pn.Controls.Add(tblDynamic);
        pn.Controls.Add(tblSignatureControls);
        pn.Controls.Add(new LiteralControl(""));
      

        Session["ctrl"] = pn;
        string objectData = "";
        objectData += "<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>";
        objectData += "<meta http-equiv='X-UA-Compatible' content='IE=edge' />";
        objectData += "<script language='javascript'>";
        objectData += "window.open('Print.aspx','','left=10px, top=60px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
        objectData += "location.replace('TA_UI_Transactions_LeaveApplication.aspx');";
        objectData += "</script>";

        Response.Write(objectData);

    }

    /// <summary>
    /// Applies the search filters to the grid of existing applications.
    /// </summary>
    protected void lnkbtnSearch_Click(object sender, EventArgs e)
    {
        FillGrid_Search();
    }

    /// <summary>
    /// Decides from the two dates whether to filter or reset. Both empty, or both set with the end
    /// on or after the start, binds ObjectDataSource2 from page 0. An end before the start shows an
    /// alert and unbinds the grid. Exactly one date set leaves bIsValid true and clears every
    /// filter through grid_RestoreDefault.
    /// </summary>
    private void FillGrid_Search()
    {
        string strName = txt_EmpName.Text.Trim();
        txt_EmpName.Text = strName;
        string strEmpId = txtEmployeeId.Text.Trim();
        txtEmployeeId.Text = strEmpId;
        String l_strmain_eventdate, l_strmain_edenddate;

        bool bIsValid = true;
        String strDateFormat = Convert.ToString(Session["MDateFormat"]);
        l_strmain_eventdate = objClassCommon.DateConvertion(strDateFormat, Convert.ToString(txtLeaveStartDate.Text));
        l_strmain_edenddate = objClassCommon.DateConvertion(strDateFormat, Convert.ToString(txtLeaveEndDate.Text));
        // Single quotes in the swipe-card text are doubled, in the same way as the reason.
        string sEmpSwipe = Convert.ToString(txtSwipeCard.Text).Trim().Replace("'", "''"); ;

        if (l_strmain_eventdate == string.Empty && l_strmain_edenddate == string.Empty)
        {
            bIsValid = false;
        }
        else if (l_strmain_eventdate != string.Empty && l_strmain_edenddate != string.Empty)
        {
            DateTime date = Convert.ToDateTime(l_strmain_edenddate);
            if ((date.Date >= Convert.ToDateTime(l_strmain_eventdate).Date))
            {
                bIsValid = false;
            }
            else
            {
                Message(rm.GetString("Alert_FromDateLessThanToDate"));
                grv_LeaveApplication.DataSourceID = "";
                bIsValid = true;
                return;
            }
        }

        if (bIsValid == true)
        {
            grid_RestoreDefault();
        }

        else
        {
            lbl_Error.Text = string.Empty;
            grv_LeaveApplication.PageIndex = 0;
            grv_LeaveApplication.DataSourceID = ObjectDataSource2.ID;
        }
    }

    /// <summary>
    /// Clears every filter box and binds the grid from page 0 to ObjectDataSource2 for "SuperAdmin"
    /// in ViewState["UserGroupName"], otherwise to ObjectDataSource1.
    /// </summary>
    private void grid_RestoreDefault()
    {
        txt_EmpName.Text = string.Empty;
        txtEmployeeId.Text = string.Empty;
        txtLeaveStartDate.Text = string.Empty;
        txtLeaveEndDate.Text = string.Empty;
        txtSwipeCard.Text = string.Empty;
        grv_LeaveApplication.PageIndex = 0;
        if (Convert.ToString(ViewState["UserGroupName"]) == "SuperAdmin")
        {
            grv_LeaveApplication.DataSourceID = ObjectDataSource2.ID;
        }
        else
        {
            grv_LeaveApplication.DataSourceID = ObjectDataSource1.ID;
        }
    }
    protected void btn_Clear_Click(object sender, EventArgs e)
    {
        grid_RestoreDefault();
    }
    /// <summary>
    /// Saves the required attachment and returns true only when the file has been written. The name
    /// is the date as yyyyMMdd, the employee code and an application id joined with "_", plus the
    /// file's extension. A code of "A/B..C" becomes "A_B_C" because slashes, backslashes and ".."
    /// are replaced. The path of the saved file goes into finalfile.
    /// </summary>
    private Boolean LeaveMedicalCertificateFileUpload()
    {
        int LeaveMedicalCertificateFileSize = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["MaxFileSize"]);
        string ExtensionJPEG = System.Configuration.ConfigurationManager.AppSettings["Ex_JPEG"];
        string ExtensionJPG = System.Configuration.ConfigurationManager.AppSettings["Ex_JPG"];
        string ExtensionBMP = System.Configuration.ConfigurationManager.AppSettings["Ex_BMP"];
        string ExtensionPNG = System.Configuration.ConfigurationManager.AppSettings["Ex_PNG"];
        string ExtensionPDF = System.Configuration.ConfigurationManager.AppSettings["Ex_PDF"];
        string Extensiondoc = System.Configuration.ConfigurationManager.AppSettings["Ex_DOC"];
        string Extensiondocx = System.Configuration.ConfigurationManager.AppSettings["Ex_DOCX"];
        string La_uptoDate = DateTime.Today.ToString("yyyyMMdd");
        string La_UserId = Convert.ToString(txt_EmployeeId.Text).Replace("\\", "_").Replace("/", "_").Replace("..", "_");
        string La_Id = string.Empty;
        bool fileflag = false;
        string l_strBackSlash = "_";

        string l_string_UserId = Convert.ToString(Session["EmployeeCodeId"]);
        // hdLeaveSelectedText must hold the selected leave text, or no file is taken.
        if (hdLeaveSelectedText.Value != null && hdLeaveSelectedText.Value != "")
        {
            // When no code is typed, as in self-service mode, the session's employee code names
            // the file.
            if (La_UserId == string.Empty && l_string_UserId != string.Empty)
            {
                La_UserId = l_string_UserId;
            }

            // The id part comes from GetLeaveApplication_Id, or from the DefaultLeaveID setting
            // when that returns no row.
            DataSet dsLeaveApplicationid = objLeaveApplicationEventData.GetLeaveApplication_Id();
            if (dsLeaveApplicationid.Tables[0].Rows.Count > 0)
            {
                La_Id = Convert.ToString(dsLeaveApplicationid.Tables[0].Rows[0]["LeaveApplicationID"]);
            }
            else
            {
                La_Id = System.Configuration.ConfigurationManager.AppSettings["DefaultLeaveID"];
            }
            if (La_uptoDate != string.Empty && La_UserId != string.Empty && La_Id != string.Empty)
            {
                string fileName = La_uptoDate + l_strBackSlash + La_UserId + l_strBackSlash + La_Id;


                if (FileUploadControl.HasFile)
                {

                    String file = Path.GetExtension(FileUploadControl.FileName);
                    // Only the doc, docx, pdf, jpeg and jpg extensions from the settings are
                    // accepted, compared without regard to case; a rejected type shows an alert
                    // and the method returns false.
                    if (!string.Equals(file, Extensiondoc, StringComparison.OrdinalIgnoreCase) && !string.Equals(file, Extensiondocx, StringComparison.OrdinalIgnoreCase) && !string.Equals(file, ExtensionPDF, StringComparison.OrdinalIgnoreCase) && !string.Equals(file, ExtensionJPEG, StringComparison.OrdinalIgnoreCase) && !string.Equals(file, ExtensionJPG, StringComparison.OrdinalIgnoreCase))
                    {
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('Please Upload only PDF,DOC,JPEG.JPG extension file format');", true);

                    }
                    else
                    {
                        var MaxFileSizevalidation = FileUploadControl.PostedFile.ContentLength;
                        // Empty files and files larger than the MaxFileSize setting, in bytes, are
                        // refused.
                        if ((MaxFileSizevalidation == 0) || (MaxFileSizevalidation > LeaveMedicalCertificateFileSize))
                        {
                            ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('Maximum upload file size is 5MB.');", true);

                        }
                        else
                        {

                            try
                            {

                                String Extension = Path.GetExtension(FileUploadControl.PostedFile.FileName); //Get extension of the uploaded file
                                DirectoryInfo dir = new DirectoryInfo(Server.MapPath("~/Transactions/LeaveApplicationUploadFiles"));//Check Directory Exist or Not
                                // The upload folder must already exist; the code does not create
                                // it.
                                if (!dir.Exists)//if Directory not Found display Message
                                {
                                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('The Application doest not contain Leave Application Upload Files folder, please create it');", true);
                                    fileflag = false;
                                }
                                else //else Save file to Server location(physical location)
                                {

                                    string filepath_dayWise = Server.MapPath("~/Transactions/LeaveApplicationUploadFiles/") + fileName + Extension;

                                    // An existing file of the same name is kept, and the new one
                                    // gets a numbered name.
                                    finalfile = AppendFileNumberIfExists(filepath_dayWise, Extension);

                                    FileUploadControl.SaveAs(finalfile);
                                    fileflag = true;



                                }
                            }
                            catch (Exception) //Catch any Exceptions that were happened
                            {

                                ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('File Could not be uploaded');", true);
                            }
                        }

                    }
                }
                else
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('Upload the necessary document to avail this leave.');", true);
                    return false;
                }
            }
            else
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('File Could not be uploaded');", true);

            }
        }
        else
        {
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('File Could not be uploaded');", true);
        }
        return fileflag;
    }

    /// <summary>
    /// Returns a path that does not exist yet. If the file is there, a number in brackets is added
    /// or raised until a free name is found: "name.pdf" becomes "name (1).pdf", then "name
    /// (2).pdf". A name that already ends in "(3)" loses that part and continues as "name(4)" with
    /// no space. A path that does not exist is returned unchanged.
    /// </summary>
    private string AppendFileNumberIfExists(string file, string ext)
    {
        if (File.Exists(file))
        {
            string dir = Path.GetDirectoryName(file);
            string filename = Path.GetFileNameWithoutExtension(file);

            string extension;

            // An empty ext means the extension is taken from the path itself.
            if (ext == string.Empty)
                extension = Path.GetExtension(file);
            else
                extension = ext;

            int n = 0;
            Regex regex = new Regex(@"\(([0-9]+)\)$");
            Match match = regex.Match(filename);
            string format = " ";

            if (match.Success)
            {
                format = string.Empty;
                string number = match.Groups[1].Captures[0].Value;
                n = Int32.Parse(number);
                // Replace removes every "(n)" with the same number in the name, not only the last
                // one.
                filename = filename.Replace("(" + number + ")", "");
            }

            do
            {
                n++;
                file = Path.Combine(dir, string.Format("{0}{3}({1}){2}", filename, n, extension, format));
            }
            while (File.Exists(file));
        }
        return file;
    }
    /// <summary>
    /// When the employee code changes, this finds that employee's time zone, shows the local
    /// application date in the employee's zone, and stores it in Session["CurrentCountryDatetime"],
    /// which GetEmployeeName and btn_add_Click read later. Page_Load has already run and set
    /// TimeFormat, which picks the label format here.
    /// </summary>
    protected void txt_EmployeeId_TextChanged(object sender, EventArgs e)
    {

        string Employee_Code_id = Convert.ToString(txt_EmployeeId.Text);
        org_levelsEventData objlevels = new org_levelsEventData();
        DataSet ds = new DataSet();
        ds = objlevels.GetUTCTimeZoneEmployeeCheck(Employee_Code_id);
        // The lookup must return a table; no rows means the server time is shown and the session's
        // zone time is left as it was.
        Int32 rowscount = ds.Tables[0].Rows.Count;

        if (rowscount != 0)
        {

            Session["TimezoneId"] = ds.Tables[0].Rows[0]["TimezoneId"].ToString();
            Session["TimeZoneName"] = ds.Tables[0].Rows[0]["TimeZoneName"].ToString();
            Session["TimeZoneDesc"] = ds.Tables[0].Rows[0]["TimeZoneDesc"].ToString();
            Session["HoursToBeAdded"] = ds.Tables[0].Rows[0]["HoursToBeAdded"].ToString();
            Session["MinToBeAdded"] = ds.Tables[0].Rows[0]["MinToBeAdded"].ToString();

            DateTime TimeZoneResult;
            TimeZoneResult = default(DateTime);


            int HoursMinute = Convert.ToInt32(ds.Tables[0].Rows[0]["HoursToBeAdded"]);
            int CountryMinutes = Convert.ToInt32(ds.Tables[0].Rows[0]["MinToBeAdded"]);

            // The hour and minute offsets from the employee's zone row give the current time in
            // that zone.
            TimeZoneResult = objClassCommon.TimezoneGetDateTime(HoursMinute, CountryMinutes);

            ViewState["CountryGetDateTime"] = TimeZoneResult;
            if (Convert.ToString(TimeFormat) == "HH:mm")
            {
                lblLeaveApplicationDateData.Text = TimeZoneResult.ToString(Convert.ToString(Session["MDateFormat"]) + " HH:mm");
            }
            else
            {
                lblLeaveApplicationDateData.Text = TimeZoneResult.ToString(Convert.ToString(Session["MDateFormat"]) + " hh:mm tt");
            }


            // Stored as text in the user's date format with a 24-hour time followed by AM/PM;
            // btn_add_Click later converts this text back to a date.
            Session["CurrentCountryDatetime"] = TimeZoneResult.ToString(Convert.ToString(Session["MDateFormat"]) + " HH:mm:ss tt");

            string CurrentcountrydateTime = Session["CurrentCountryDatetime"].ToString();
            DateTime datetimes;
            // The exact pattern only matches when the user's date format is dd/MM/yyyy; other
            // formats leave Session["CurrentCountryDatetimes"] as it was.
            if (DateTime.TryParseExact(CurrentcountrydateTime, "dd/MM/yyyy HH:mm:ss tt", CultureInfo.InvariantCulture, DateTimeStyles.None, out datetimes))
            {

                string l_date = datetimes.ToString(Convert.ToString(Session["MDateFormat"]));
                string l_time = datetimes.ToString("hh:mm tt", CultureInfo.InvariantCulture);
                Session["CurrentCountryDatetimes"] = datetimes;
                Session["CurrentCountryDatetimes"].ToString();
            }
        }
        else
        {
            if (Convert.ToString(TimeFormat) == "HH:mm")
            {
                lblLeaveApplicationDateData.Text = System.DateTime.Now.ToString(Convert.ToString(Session["MDateFormat"]) + " HH:mm");
            }
            else
            {
                lblLeaveApplicationDateData.Text = System.DateTime.Now.ToString(Convert.ToString(Session["MDateFormat"]) + " hh:mm tt");
            }

        }

        // Client script refreshes the employee name and opens the leave-quota window for the new
        // employee.
        ScriptManager.RegisterStartupScript(this, this.GetType(), "CallMyFunction", "EmpName('Leave'); OpenWindowLeaveQuota(SelectanEmployee);", true);
    }
}
