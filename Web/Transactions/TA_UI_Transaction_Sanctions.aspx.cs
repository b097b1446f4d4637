/*
 * Runs the approvals screen where a manager, sanction authority or administrator lists leave,
 * permission, on-duty, timesheet and profile-change requests and then approves, forwards or
 * rejects the selected ones. The list is filtered by company level, date range, status and
 * employee. btn_View_Click stores the filter in Session and calls a Bind method, which queries the
 * business layer, fills one grid and calls LoadDiv to show only that grid's panel; Page_Load runs
 * the same Bind method again on every request, chosen by Session["SanctionType"]. The save
 * handlers walk the comma-separated ids in hdnSelectRow, work out each request's next status from
 * the user's role, write it, and notify people by templated email and SMS. Many class fields
 * (Status, Employee_Code_Id, empEmailId, checkEmail and others) are set by the save loops and read
 * by the mail helpers, so those helpers must only run after the loop has loaded the current
 * record.
 */
using System;
using System.Data;
using System.Configuration;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TA_BusinessLogicLayer;
using System.Globalization;
using System.Resources;
using System.Threading;
using System.IO;
using System.Net.Mail;
using System.Net.Mime;
using System.Data.SqlClient;
using System.Text;
using DevExpress.Web;

public partial class Transactions_TA_UI_Transaction_Sanctions : Base.BasePage

{

    /// <summary>
    /// Timesheet row-merging state: the RecordID of the row that opened the current group.
    /// grvTimesheetEntry_RowDataBound compares each new row with it to decide whether the row joins
    /// the group. The page object is new on each request, so it starts empty for every binding.
    /// </summary>
    string previousCat = "";
    /// <summary>
    /// Index of the first row of the open group, whose first five cells get their RowSpan grown as
    /// more rows with the same RecordID arrive; -1 means no group is open yet.
    /// </summary>
    int firstRow = -1;

    /// <summary>
    /// objCheckUser and ds_Checkuser serve UserRights. The rights DataSet is kept in ViewState
    /// after the first lookup, so later postbacks reuse it instead of querying again.
    /// </summary>
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    LeaveApplicationEventData objLeaveApplicationEventData = new LeaveApplicationEventData();
    ManualEntryEventData objManualEntryEventData = new ManualEntryEventData();
    TimeSheetEntry objtimeSheet = new TimeSheetEntry();
    LeaveEventData objLeave = new LeaveEventData();
    cls_Common objClassCommon = new cls_Common();
    SMSNotification objsms = new SMSNotification();
    /// <summary>
    /// Result of the last leave query. dtLeaveTransactionView feeds the plain leave grid and
    /// dtLeaveTransactionViewBulk the bulk grid; each is refilled on every bind and never merged.
    /// </summary>
    DataTable dtLeaveTransactionView;
    /// <summary>
    /// First row of the leave or permission record being handled in a save loop. It is overwritten
    /// for each selected id, so it only ever describes the current record. The SMS code reads the
    /// mobile number and names from it.
    /// </summary>
    DataTable dtSanctionView;
    DataTable dtLeaveTransactionViewBulk;
    /// <summary>
    /// Shared by BindOndutySanctionDetails and BindTimeSheetEntry; whichever of them ran last owns
    /// its contents.
    /// </summary>
    DataTable dtManualEntrySanctionView;
    DataTable dtPermissionSanctionView = new DataTable();
    DataSet dsEmployeeGroup;
    EmployeeEventData objEmployee = new EmployeeEventData();
    CCGroupEventData_Angler objCCGroup = new CCGroupEventData_Angler();
    DataSet ds_ReportingToSanctionAuthorityList;
    DataSet ds_EmailIdOfSanctionAuthority;
    PermissionEventData objPermissionEventData = new PermissionEventData();
    DataSet dsEmailIdOfReportingTo;
    DataTable dtMyprofileSanctionView = new DataTable();
    DataSet dsRecordsCount = new DataSet();
    /// <summary>
    /// Resource manager for the active language and the thread culture. Page_Load rebuilds both on
    /// every request, and every rm.GetString call in this class depends on that having happened
    /// first.
    /// </summary>
    private ResourceManager rm;
    private CultureInfo ci;
    private DateTime CurrentDate;
    /// <summary>
    /// Id of the on-duty entry being saved. btnSaveOndutySanction_Click sets it for each selected
    /// id. UpdatedManualTimeEntryStatus and SendMailOnduty read it, so they must be called inside
    /// that loop after it is set.
    /// </summary>
    private long gintManualTimeEntryId;
    long gintUserId;
    /// <summary>
    /// Ids of the selected rows, split from hdnSelectRow by the permission and on-duty save
    /// handlers.
    /// </summary>
    string[] chkBoxIDs;
    private int intCompanyId;
    string strFromDateTime;
    string strToDateTime;
    string levelName;

    private bool checkRecordExists;
    private bool Isprocessedrecord;
    private bool CheckGrid;
    private bool statusProcess;
    int month;
    int year;
    int date;
    int TotalDays;
    string startDate;

    string strOnDutyApplicationDate;
    string Fromdatettime;
    string Todatettime;

    int intCount;
    string strEmpFirstName;
    string strEmpLastName;
    string strEmployeeEmailId;
    string strEmailIdSanctioningAuthority;
    /// <summary>
    /// Email addresses of the current employee's sanction authority and reporting person. The save
    /// handlers fetch them for each record. The mail helpers compare them with
    /// Session["loginEmailId"] to decide who receives the message and who is copied.
    /// </summary>
    private string strEmailIdSanctionAuthority = "";
    private string strEmailIdReportingTo = "";

    string endDate;
    string LevelId;
    string Status;
    string From_Date;
    string To_Date;
    string StartMonth;
    string EndMonth;
    string StartYear;
    string EndYear;
    string strlevelName;
    string gstrDateFormat;
    string gstrTimeFormat;
    string NewStatus;
    /// <summary>
    /// Employee code of the current record. SendMailToApplicantPermission puts this field, not one
    /// of its parameters, into the subject line. When notification fails, the save handlers add it
    /// to NotSendedEmployeeCodeId.
    /// </summary>
    string Employee_Code_Id;
    string LastName;
    /// <summary>
    /// Permission date and from/to date-times, already formatted with the user's date and time
    /// formats. btnSavePermission_Click fills them and SendMailToApplicantPermission reads them
    /// directly.
    /// </summary>
    string lblPermissionDate;
    string lblPermissionFromTime;
    string lblPermissionToTime;
    /// <summary>
    /// Id of the permission being saved. It is also placed in the approval link, and it is the key
    /// of the email-trigger entry written when the permission mail fails.
    /// </summary>
    int Permission_Id;
    string strSwipeCardNo;
    string strEmployeeName;
    string strEmployeeCodeId;
    /// <summary>
    /// blnCheckEmail is cleared by SendMailOnduty on failure. blnCheckSMS starts true and holds the
    /// result of the most recent SMS send only, so a later success after a failure turns it back to
    /// true.
    /// </summary>
    bool blnCheckEmail;
    bool blnCheckSMS = true;
    /// <summary>
    /// Comma-separated employee codes whose notification failed during the current save, kept
    /// without duplicates. It is appended to the bulk result message.
    /// </summary>
    private string NotSendedEmployeeCodeId = "";
    private bool isClear = false;
    private int vmonthValue;
    /// <summary>
    /// Starts true and is only ever set to false, by the mail helpers. After one failed mail, every
    /// later record in the same request is therefore treated as not notified.
    /// </summary>
    private bool checkEmail = true;
    string Remarks;
    string EmpCategory;
    string EmpType;
    string EmployeeName;
    string empEmailId;
    /// <summary>
    /// Number of on-duty entries updated in this request. btnSaveOndutySanction_Click rebinds and
    /// shows its success message only when this is above zero.
    /// </summary>
    int InsertCount;
    int LeaveApplication_Id;
    int Employee_Id;
    string strLeaveApplicationDate;
    string strNoOfDays;
    string Leave_FromDate;
    string Leave_ToDate;
    int LeaveTypeId;
    double NumberOfDays;
    string strReason;
    string source_Language = string.Empty;
    /// <summary>
    /// Time format for on-duty mails. SendMailOnduty chooses it, and the on-duty SMS text reuses it
    /// afterwards. It stays empty when the mail code did not reach the line that sets it.
    /// </summary>
    string TimeFormatMail = string.Empty;

    protected void btn_View_Click(object sender, EventArgs e)
    {
        // Runs only when the page validators pass, including CompareDate, which refuses a To date
        // earlier than the From date.
        if ((Page.IsValid))
        {
            // Read again here because this handler can run on a postback before anything else has
            // set the field in this request.
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            int i = Convert.ToInt32(Session["parentLevelId"]);
            string strStatus = string.Empty;
            string strMessage = string.Empty;
            string strQueryString = string.Empty;
            // The filter goes into Session so that Page_Load can bind the same grid again on later
            // postbacks. GetFilter also uses it to refill the controls after a save returns to
            // this page.
            Session["LeaveSanctionStatus"] = Convert.ToString(ddlStatus.SelectedValue);
            strMessage = "";
            strMessage += "<script language='javascript'>";
            // A company level must be chosen first. Without one, all panels are hidden, an alert
            // is shown and no query runs.
            if (((Session["parentLevelId"] == null) || (Convert.ToInt32(Session["parentLevelId"]) == 0)))
            {
                LoadDiv("clear");
                Message(rm.GetString("Alert_SelectCompany", ci));
                return;
            }
            // Approval settings are kept per company, so the selected level is first resolved to
            // its top parent level. getParentCompany returns 0 when no parent row is found.
            intCompanyId = getParentCompany(Convert.ToInt32(Session["parentLevelId"]));
            // Emptied before any check so that an early return below leaves no grid type for
            // Page_Load to bind on the next postback; an empty value matches no case in its
            // switch.
            Session["SanctionType"] = "";
            Session["LevelId"] = Convert.ToInt32(Session["parentLevelId"]);
            Session["Status"] = Convert.ToString(ddlStatus.SelectedValue);
            Session["SanFromDateFormat"] = txtFromDate.Text;
            Session["SanTodateFormat"] = txtToDate.Text;
            // The raw text boxes are kept for GetFilter. The queries get the DateConvertion
            // result, converted from the MDateFormat layout.
            Session["SanFromDate"] = objClassCommon.DateConvertion(gstrDateFormat, txtFromDate.Text);
            Session["SanTodate"] = objClassCommon.DateConvertion(gstrDateFormat, txtToDate.Text);
            Session["SanSwipeCardNo"] = txtSwipeCard.Text;
            // Single quotes are doubled before storing, so O'Neil is stored as O''Neil. GetFilter
            // later writes this escaped text back into the text boxes.
            Session["SanEmployeeName"] = txt_EmpName.Text.Trim().Replace("'", "''");
            Session["SanEmployeeCodeId"] = txtEmployeeId.Text.Trim().Replace("'", "''");
            Session["SanEmpCategory"] = ddlEmpCatagory.SelectedValue;
            Session["SanEmpType"] = ddlEmpType.SelectedValue;
            if (rbLeaveApplication.Checked == true)
            {
                // GetApprovalStatus returns ApprovalNotRequired, NotDefined, ApprovalRequired, or
                // an empty string when the settings query gives no table. Only the first two stop
                // the view here.
                strQueryString = this.GetApprovalStatus(intCompanyId, "LeaveSanction");
                if (strQueryString == "ApprovalNotRequired")
                {
                    LoadDiv("clear");
                    Message(rm.GetString("Alert_ApprovalNotRequiredforthiscompany", ci));
                    return;
                }
                else if (strQueryString == "NotDefined")
                {
                    LoadDiv("clear");
                    Message(rm.GetString("Alert_ApprovalSettingsnotdefinedforthiscompany", ci));
                    return;
                }

                // The status list is compared by its localized text, which LoadStrings sets. All,
                // Approved and Rejected open the plain grid; Forwarded and Pending open the bulk
                // grid. A status that matches neither leaves SanctionType empty and binds nothing.
                if ((ddlStatus.SelectedItem.Text.ToString() == rm.GetString("ExportData_All", ci)) || (ddlStatus.SelectedItem.Text.ToString() == rm.GetString("btn_Approved", ci)) || (ddlStatus.SelectedItem.Text.ToString() == rm.GetString("btn_Reject", ci)))
                {
                    Session["SanctionType"] = "Leave";
                    // Any column filter left from an earlier view is cleared so it cannot hide the
                    // newly bound rows.
                    gdLeaveSanctionView.FilterExpression = "";
                    bindLeaveSanctionDetails("Unload");
                }
                else if ((ddlStatus.SelectedItem.Text.ToString() == rm.GetString("btn_Forwarded", ci)) || (ddlStatus.SelectedItem.Text.ToString() == rm.GetString("btn_Pending", ci)))
                {
                    Session["SanctionType"] = "LeaveBulk";
                    gdLeaveSanctionViewBulk.FilterExpression = "";
                    bindLeaveSanctionDetailsForBulkApproval("Unload");
                }
            }
            else if (rbPermission.Checked == true)
            {
                strQueryString = this.GetApprovalStatus(intCompanyId, "PermissionSanction");
                if (strQueryString == "ApprovalNotRequired")
                {
                    LoadDiv("clear");
                    Message(rm.GetString("Alert_ApprovalNotRequiredforthiscompany", ci));
                    return;
                }
                else if (strQueryString == "NotDefined")
                {
                    LoadDiv("clear");
                    Message(rm.GetString("Alert_ApprovalSettingsnotdefinedforthiscompany", ci));
                    return;
                }
                // BindPermissionSanction chooses between the plain and bulk grid itself from
                // Session["Status"] and sets SanctionType, so both grids' filters are cleared
                // afterwards.
                this.BindPermissionSanction("Unload");
                gdPermissionSanctionView.FilterExpression = "";
                gdPermissionSanctionViewBulk.FilterExpression = "";
            }
            else if (rbOnduty.Checked == true)
            {
                strQueryString = this.GetApprovalStatus(intCompanyId, "ODEntry");
                if (strQueryString == "ApprovalNotRequired")
                {
                    LoadDiv("clear");
                    Message(rm.GetString("Alert_ApprovalNotRequiredforthiscompany", ci));
                    return;
                }
                else if (strQueryString == "NotDefined")
                {
                    LoadDiv("clear");
                    Message(rm.GetString("Alert_ApprovalSettingsnotdefinedforthiscompany", ci));
                    return;
                }
                // Same arrangement for on-duty: the bind method picks the grid, then both filters
                // are cleared.
                this.BindOndutySanctionDetails("Unload");
                gdOndutySanctionView.FilterExpression = "";
                gdOndutySanctionViewBulk.FilterExpression = "";
            }
            else if (rbtnTimesheet.Checked == true)
            {
                // No approval setting is read for timesheets, so strQueryString is still empty,
                // neither branch is taken and the timesheet grid is always bound.
                if (strQueryString == "ApprovalNotRequired")
                {
                    LoadDiv("clear");
                    Message(rm.GetString("Alert_ApprovalNotRequiredforthiscompany", ci));
                    return;
                }
                else if (strQueryString == "NotDefined")
                {
                    LoadDiv("clear");
                    Message(rm.GetString("Alert_ApprovalSettingsnotdefinedforthiscompany", ci));
                    return;
                }
                this.BindTimeSheetEntry("Unload");
            }
            else if (rbtnMyProfile.Checked == true)
            {
                // The same holds for profile changes: strQueryString is empty here and binding
                // always goes ahead.
                if (strQueryString == "ApprovalNotRequired")
                {
                    LoadDiv("clear");
                    Message(rm.GetString("Alert_ApprovalNotRequiredforthiscompany", ci));
                    return;
                }
                else if (strQueryString == "NotDefined")
                {
                    LoadDiv("clear");
                    Message(rm.GetString("Alert_ApprovalSettingsnotdefinedforthiscompany", ci));
                    return;
                }
                this.bindMyProfileDetails("Unload");
                this.gdMyProfileSanctionView.FilterExpression = "";
            }
        }
    }
    protected override void Page_Load(object sender, EventArgs e)
    {
        // The base page load runs first. The page check, the stored date format for client scripts
        // and the menu call are made only on the first request, not on postbacks.
        base.Page_Load(sender, e);
        if (!Page.IsPostBack)
        {
            base.CheckPages(0);
            Hidden1.Value = Convert.ToString(Session["IDateFormat"]);
            objClassCommon.menu("Approvals", "248");
        }
        // The resource manager and culture are rebuilt on every request because they are plain
        // fields on a page object that is created anew each time. LoadStrings, alerts and mail
        // texts all read them.
        string strLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(strLanguage, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        // Grid style sheets come from Session on every request rather than from view state.
        gdLeaveSanctionView.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);
        gdLeaveSanctionViewBulk.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);
        gdPermissionSanctionView.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);
        gdPermissionSanctionViewBulk.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);
        gdOndutySanctionView.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);
        gdOndutySanctionViewBulk.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);
        gdMyProfileSanctionView.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);
        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
        if (!Page.IsPostBack)
        {
            // First-visit setup, in this order: captions, the rights check (which may redirect), a
            // default date range, and the category and type lists that GetFilter later selects
            // into. On 15 March the default range runs from 1 February to 30 April.
            LoadStrings(ci);
            UserRights();
            txtFromDate.Text = Convert.ToDateTime(CurrentMonthStartDate().ToString()).ToString(Session["MDateFormat"].ToString());
            txtToDate.Text = Convert.ToDateTime(NextMonthEndDate()).ToString(Session["MDateFormat"].ToString());
            BindingEmployeeCategoryandType();
            //Alert Messages
            string strScript = "";
            // Hands the localized alert texts to the client script functions named in the string,
            // so client-side date and time checks show messages in the user's language. The texts
            // are placed inside single quotes as they are.
            strScript += "<script language='javascript'>";
            strScript += "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
            strScript += "SetAlertMessages('" + rm.GetString("Alert_EnterDate", ci) + "','" +
            rm.GetString("Alert_EnterToDate", ci) + "','" + rm.GetString("Alert_SelectStatus", ci) +
            "');";
            strScript += "SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", ci) +
            "','" + rm.GetString("Alert_Validdatemonthfourdigit", ci) + "','" +
            rm.GetString("Alert_Invalidyearentry", ci) + "','" + rm.GetString("Alert_Invalidmonthentry", ci) +
            "','" + rm.GetString("Alert_Invaliddateentry", ci) + "','" + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) +
            "','" + rm.GetString("Alert_Entertime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) +
            "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "','"
            + rm.GetString("Alert_Invalidtimeformat1", ci) + "','" +
            rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci)
            + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "','" +
            rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" +
            rm.GetString("Alert_Invalidvalueforminites", ci) + "');";
            // These GetString calls omit ci, so they resolve with the current UI culture of the
            // thread rather than the ci captured above.
            strScript += "SetAlertMessages_DeleteRestore('" + rm.GetString("Alert_ConfirmDelete") + "','" +
            rm.GetString("Alert_SelectItemsToDelete") + "','" + rm.GetString("Alert_ConfirmDeletePermanent") + "','" +
            rm.GetString("Alert_Areyousuretorestore") + "','" + rm.GetString("Alert_SelectItemsToRestore") + "','" +
            rm.GetString("Alert_SelectItemToForwarded") + "','" + rm.GetString("Alert_SelectItemToApproved") + "');";
            strScript += "</script>";
            Page.RegisterStartupScript("SetAlertMessages", strScript);
        }
        #region if(Session["SanctionType"]!=null)

        // Runs on every request, postbacks included. The grid type chosen last is queried and
        // bound again with Load, so no empty-result alert appears, and the grid is filled before
        // control event handlers run. Timesheet has no case here, so that grid is not bound again
        // by this step.
        if (Session["SanctionType"] != null)
        {
            switch (Convert.ToString(Session["SanctionType"]))
            {
                case "Leave":
                    this.bindLeaveSanctionDetails("Load");
                    this.LoadDiv("LeaveSanction");
                    break;
                case "LeaveBulk":
                    this.bindLeaveSanctionDetailsForBulkApproval("Load");
                    this.LoadDiv("LeaveSanctionBulk");
                    break;
                case "Permission":
                    this.BindPermissionSanction("Load");
                    this.LoadDiv("PermissionSanction");
                    break;
                case "PermissionBulk":
                    this.BindPermissionSanction("Load");
                    this.LoadDiv("PermissionSanctionBulk");
                    break;
                case "Onduty":
                    this.BindOndutySanctionDetails("Load");
                    this.LoadDiv("OndutySanction");
                    break;
                case "OndutyBulk":
                    this.BindOndutySanctionDetails("Load");
                    this.LoadDiv("OndutySanctionBulk");
                    break;
                case "MyProfile":
                    this.bindMyProfileDetails("Load");
                    this.LoadDiv("MyProfile");
                    break;
            }
        }
        #endregion
        if (!Page.IsPostBack)
        {
            // The save handlers set SanctionSelected to a value from 1 to 5 before sending the
            // user back here. On that fresh load the matching option is checked again, the filter
            // controls are refilled from Session, and the flag is cleared so it applies only once.
            if ((Session["SanctionSelected"] != null) && (Convert.ToString(Session["SanctionSelected"]) != ""))
            {
                switch (Convert.ToString(Session["SanctionSelected"]))
                {
                    case "1":
                        this.rbLeaveApplication.Checked = true;
                        this.GetFilter();
                        Session["SanctionSelected"] = "";
                        break;
                    case "2":
                        this.rbPermission.Checked = true;
                        this.GetFilter();
                        Session["SanctionSelected"] = "";
                        break;
                    case "3":
                        this.rbOnduty.Checked = true;
                        this.GetFilter();
                        Session["SanctionSelected"] = "";
                        break;
                    case "4":
                        this.rbtnTimesheet.Checked = true;
                        this.GetFilter();
                        Session["SanctionSelected"] = "";
                        break;
                    case "5":
                        this.rbtnMyProfile.Checked = true;
                        this.GetFilter();
                        Session["SanctionSelected"] = "";
                        break;
                }

                // Panels stay visible only when the URL carries a Type value, as the return URLs
                // passed by the save handlers do; otherwise the view starts with every panel
                // hidden.
                if (Request.QueryString["Type"] == null)
                {

                    LoadDiv("clear");
                }
            }
            else
            {

                LoadDiv("clear");
            }
        }
    }
    /// <summary>
    /// Same binding switch as in Page_Load, without the MyProfile case. It binds with Load, so an
    /// empty result hides the panels without an alert.
    /// </summary>
    private void UserSelected_SanctionType()
    {
        if (Session["SanctionType"] != null)
        {
            switch (Convert.ToString(Session["SanctionType"]))
            {
                case "Leave":
                    this.bindLeaveSanctionDetails("Load");
                    this.LoadDiv("LeaveSanction");
                    break;
                case "LeaveBulk":
                    this.bindLeaveSanctionDetailsForBulkApproval("Load");
                    this.LoadDiv("LeaveSanctionBulk");
                    break;
                case "Permission":
                    this.BindPermissionSanction("Load");
                    this.LoadDiv("PermissionSanction");
                    break;
                case "PermissionBulk":
                    this.BindPermissionSanction("Load");
                    this.LoadDiv("PermissionSanctionBulk");
                    break;
                case "Onduty":
                    this.BindOndutySanctionDetails("Load");
                    this.LoadDiv("OndutySanction");
                    break;
                case "OndutyBulk":
                    this.BindOndutySanctionDetails("Load");
                    this.LoadDiv("OndutySanctionBulk");
                    break;
            }
        }
    }
    /// <summary>
    /// Method for Binding Leave Sanction Details Based on Condition
    /// </summary>
    public void bindLeaveSanctionDetails(string isLoad)
    {

        // SuperAdmin users and users with HasSpecialRights use the wider query, which takes the
        // dates as strings. Everyone else uses the query that takes them as DateTime, so Session
        // SanFromDate and SanToDate must parse as dates on that path. Convert.ToInt16 on the
        // level, category and type values throws OverflowException above 32767.
        if ((Convert.ToString(Session["UserGroupName"]) == "SuperAdmin") || (Convert.ToString(Session["HasSpecialRights"]) == "True"))
        {
            dtLeaveTransactionView = objLeaveApplicationEventData.GetLeaveSanctionDetailsForSuperAdmin(Convert.ToInt32(Session["EmpAutoID"]),
                Convert.ToString(Session["LevelId"]), Convert.ToString(Session["Status"]), Convert.ToString(Session["SanFromDate"]),
                Convert.ToString(Session["SanToDate"]), Convert.ToString(Session["SanSwipeCardNo"]), Convert.ToString(Session["SanEmployeeName"]),
                Convert.ToString(Session["SanEmployeeCodeId"]), Convert.ToString(Session["UserGroupName"]), Convert.ToInt16(Session["parentLevelId"]),
                Convert.ToInt16(Session["SanEmpCategory"]), Convert.ToInt16(Session["SanEmpType"]));
        }
        else
        {
            dtLeaveTransactionView = objLeaveApplicationEventData.GetLeaveSanctionDetails(Convert.ToInt32(Session["EmpAutoId"]), Convert.ToString(Session["LevelId"])
                , Convert.ToString(Session["Status"]), Convert.ToDateTime(Session["SanFromDate"]), Convert.ToDateTime(Session["SanToDate"]),
                Convert.ToString(Session["SanSwipeCardNo"]), Convert.ToString(Session["SanEmployeeName"]), Convert.ToString(Session["SanEmployeeCodeId"]), Convert.ToString(Session["UserGroupName"]), Convert.ToInt16(Session["parentLevelId"]),
                Convert.ToInt16(Session["SanEmpCategory"]), Convert.ToInt16(Session["SanEmpType"]));
        }
        // isLoad is Unload when the user pressed View and Load when Page_Load binds again. Only
        // Unload shows the no-record alert; both hide every panel when no row comes back.
        if (dtLeaveTransactionView.Rows.Count > 0)
        {
            gdLeaveSanctionView.DataSource = dtLeaveTransactionView;
            gdLeaveSanctionView.DataBind();
            LoadDiv("LeaveSanction");
        }
        else
        {
            if (isLoad == "Unload")
            {
                Message(rm.GetString("Alert_Thereisnorecord", ci));
            }
            LoadDiv("clear");
        }
    }
    /// <summary>
    /// Method for Binding Applied Leave Sanction Details 
    /// </summary>
    public void bindLeaveSanctionDetailsForBulkApproval(string isLoad)
    {

        if ((Convert.ToString(Session["UserGroupName"]) == "SuperAdmin") || (Convert.ToString(Session["HasSpecialRights"]) == "True"))
        {
            // Unlike bindLeaveSanctionDetails, the last id argument comes from Session["LevelId"].
            // btn_View_Click stores the same number there as in parentLevelId, so both methods
            // query the same level.
            dtLeaveTransactionViewBulk = objLeaveApplicationEventData.GetLeaveSanctionDetailsForSuperAdmin(Convert.ToInt32(Session["EmpAutoID"]),
                Convert.ToString(Session["LevelId"]), Convert.ToString(Session["Status"]), Convert.ToString(Session["SanFromDate"]),
                Convert.ToString(Session["SanToDate"]), Convert.ToString(Session["SanSwipeCardNo"]), Convert.ToString(Session["SanEmployeeName"]),
                Convert.ToString(Session["SanEmployeeCodeId"]), Convert.ToString(Session["UserGroupName"]), Convert.ToInt16(Session["LevelId"]),
                Convert.ToInt16(Session["SanEmpCategory"]), Convert.ToInt16(Session["SanEmpType"]));
        }
        else
        {
            dtLeaveTransactionViewBulk = objLeaveApplicationEventData.GetLeaveSanctionDetails(Convert.ToInt32(Session["EmpAutoId"]), Convert.ToString(Session["LevelId"])
                , Convert.ToString(Session["Status"]), Convert.ToDateTime(Session["SanFromDate"]), Convert.ToDateTime(Session["SanToDate"]),
                Convert.ToString(Session["SanSwipeCardNo"]), Convert.ToString(Session["SanEmployeeName"]), Convert.ToString(Session["SanEmployeeCodeId"]), Convert.ToString(Session["UserGroupName"]), Convert.ToInt16(Session["LevelId"]),
                Convert.ToInt16(Session["SanEmpCategory"]), Convert.ToInt16(Session["SanEmpType"]));
        }
        // A non-empty result shows the bulk panel; otherwise the same Unload/Load alert rule
        // applies.
        if (dtLeaveTransactionViewBulk.Rows.Count > 0)
        {
            gdLeaveSanctionViewBulk.DataSource = dtLeaveTransactionViewBulk;
            gdLeaveSanctionViewBulk.DataBind();
            LoadDiv("LeaveSanctionBulk");
        }
        else
        {
            if (isLoad == "Unload")
            {
                Message(rm.GetString("Alert_Thereisnorecord", ci));
            }
            LoadDiv("clear");
        }
    }

    private string[] commaStringToArray(string strComma)
    {
        // Split string based on comma
        string[] result = null;
        // Example: "12,15,20" gives three ids. An empty string gives one empty element, and a
        // trailing comma gives a trailing empty element; Convert.ToInt32 in the caller rejects an
        // empty element with FormatException.
        string[] arrayvalue = strComma.Split(',');
        result = new String[arrayvalue.Length];
        for (int i = 0; i < arrayvalue.Length; i++)
        {
            // Each piece is copied into a new array of the same length without trimming or
            // filtering.
            result[i] = Convert.ToString(arrayvalue[i]);
        }
        return result;
    }
    private void SanctionViewDetails(int LeaveApplication_Id)
    {
        // Keeps the first row's employee code, original status, borrow flag and leave type in
        // ViewState. btnSaveLeaveSanction_Click compares StatusOnLoad with the new status and
        // reads StatusBorrow; SendMailToApplicant reads the code, and the SMS text reads the leave
        // type. dtSanctionView is also replaced by this fresh copy.
        dtSanctionView = objLeaveApplicationEventData.GetLeaveApplicationByLeaveApplicationId(LeaveApplication_Id);

        // When the id has no row, the ViewState values from the previously processed id stay in
        // place.
        if (dtSanctionView.Rows.Count > 0)
        {
            this.ViewState["Employee_code_Id"] = Convert.ToString(dtSanctionView.Rows[0]["Employee_code_Id"]);
            this.ViewState["StatusOnLoad"] = Convert.ToString(dtSanctionView.Rows[0]["Status"]);
            this.ViewState["StatusBorrow"] = Convert.ToString(dtSanctionView.Rows[0]["IsBorrow"]);
            this.ViewState["LeaveType"] = Convert.ToString(dtSanctionView.Rows[0]["LeaveType"]);
        }
    }
    /// <summary>
    /// Method for Sending mail to Applicant 
    /// </summary>
    private void SendMailToApplicant(int LevelID, int LeaveApplication_Id, string EmployeeEmailId, string strEmailIdReportingTo, string strEmailIdSanctionAuthority, string EmployeeName, string Status, string Remarks,
        string LeaveApplicationDate, string NoOfDays, string strLeaveType, string FromDate, string Todate, string FromSession, string ToSession, string Reason)
    {
        // Builds and sends one leave notice from the stored template named "Leave Application
        // Sanction By Reporting to Person". Any failure, including an address that MailAddress
        // cannot parse, only clears checkEmail and never reaches the caller.
        string strMailQueryString;
        string strBufferToMail;
        string strOutsideLinkURL;
        MailMessage mail = new MailMessage();
        DataTable dtEmailScripts = new DataTable();
        string htmlMessage;
        try
        {
            dtEmailScripts = objLeaveApplicationEventData.GetEmailScripts("Leave Application Sanction By Reporting to Person");
            if (dtEmailScripts.Rows.Count > 0)
            {
                // Known leave type names are replaced by localized captions. For other types only
                // the word Leave is swapped, so Casual Leave becomes Casual followed by the
                // localized word for leave.
                switch (strLeaveType)
                {
                    case "Restricted Holiday":
                        strLeaveType = rm.GetString("Holiday_RestrictedHoliday", ci);
                        break;
                    case "Comp Off":
                        strLeaveType = rm.GetString("Caption_CompOff", ci);
                        break;
                    case "LOP":
                        strLeaveType = strLeaveType.Replace("LOP", rm.GetString("lbl_LOP", ci));
                        break;
                    case "ESI":
                        strLeaveType = rm.GetString("Caption_ESI", ci);
                        break;
                    default:
                        if (strLeaveType.Contains("Leave"))
                        {
                            strLeaveType = strLeaveType.Replace("Leave",
        rm.GetString("LeaveApplication_Leave", ci));
                        }
                        break;
                }
                strMailQueryString = Convert.ToString(dtEmailScripts.Rows[0]["ScriptText"]);
                string EmployeeID = Convert.ToString(this.ViewState["Employee_code_Id"]);
                htmlMessage = "<font face=\"Arial\" size=\"2\"><a href=\"<<LinkData>>\">Click here for approval</a></font>";
                mail.From = new MailAddress(ConfigurationManager.AppSettings.Get("FromId"));
                // Forwarded means the request now waits for the sanction authority: the authority
                // receives it and the employee is copied. The employee address comes from the
                // field empEmailId set by the save loop, not from the EmployeeEmailId parameter.
                if (Status == "Forwarded")
                {
                    if (strEmailIdSanctionAuthority != string.Empty)
                    {
                        mail.To.Add(new MailAddress(strEmailIdSanctionAuthority));
                    }
                    if (empEmailId != string.Empty)
                    {
                        mail.CC.Add(new MailAddress(empEmailId));
                    }

                }
                // For other statuses the recipients depend on who is logged in. When authority and
                // reporting person differ, the authority's action goes to the employee with the
                // reporting person copied, and the reporting person's action goes to the employee
                // only. When they are the same, or no login address is known, only the employee
                // receives it. A login address matching neither leaves the To list empty.
                if ((Session["loginEmailId"] != null) && (Convert.ToString(Session["loginEmailId"]) != string.Empty))
                {
                    if (strEmailIdSanctionAuthority != strEmailIdReportingTo)
                    {
                        if (Status != "Forwarded")
                        {

                            if (Convert.ToString(Session["loginEmailId"]) == strEmailIdSanctionAuthority)
                            {
                                if (empEmailId != string.Empty)
                                {
                                    mail.To.Add(new MailAddress(empEmailId));
                                }
                                if (strEmailIdReportingTo != string.Empty)
                                {
                                    mail.CC.Add(new MailAddress(strEmailIdReportingTo));
                                }
                            }
                            else if (Convert.ToString(Session["loginEmailId"]) == strEmailIdReportingTo)
                            {
                                if (empEmailId != string.Empty)
                                {
                                    mail.To.Add(new MailAddress(empEmailId));
                                }
                            }
                        }
                    }
                    else
                    {
                        if (Status != "Forwarded")
                        {

                            if (empEmailId != string.Empty)
                            {
                                mail.To.Add(new MailAddress(empEmailId));
                            }
                        }
                    }
                }
                else
                {
                    if (Status != "Forwarded")
                    {

                        if (empEmailId != string.Empty)
                        {
                            mail.To.Add(new MailAddress(empEmailId));
                        }
                    }
                }
                // The subject carries the raw Status value. The body placeholders are then filled
                // one at a time; a placeholder absent from the template is simply not replaced,
                // and an extra one stays as literal text.
                mail.Subject = rm.GetString("email_YourLeaveApplicationFor", ci) + " - " + FromDate + " | " + EmployeeID + " - " + EmployeeName + " | " + Status;
                mail.Body = (strMailQueryString).Replace("<<lblLeaveApplicationForm>>", rm.GetString("email_LeaveApplicationForm", ci));
                mail.Body = mail.Body.Replace("<<lblEmployeeId>>", rm.GetString("email_EmployeeId", ci));
                mail.Body = mail.Body.Replace("<<EmployeeId>>", EmployeeID);
                mail.Body = mail.Body.Replace("<<lblEmployeeName>>", rm.GetString("email_EmployeeName", ci));
                mail.Body = mail.Body.Replace("<<EmployeeName>>", EmployeeName);
                mail.Body = mail.Body.Replace("<<lblApplicationDate>>", rm.GetString("email_LeaveApplicationDate", ci));
                mail.Body = mail.Body.Replace("<<ApplicationDate>>", LeaveApplicationDate);
                mail.Body = mail.Body.Replace("<<lblLeaveType>>", rm.GetString("lbl_leavetype", ci));
                mail.Body = mail.Body.Replace("<<LeaveType>>", strLeaveType);
                mail.Body = mail.Body.Replace("<<lblLeaveDate>>", rm.GetString("email_LeaveDate", ci));
                mail.Body = mail.Body.Replace("<<lblFromDate>>", rm.GetString("email_FromDate", ci));
                mail.Body = mail.Body.Replace("<<FromDate>>", FromDate);
                mail.Body = mail.Body.Replace("<<lblToDate>>", rm.GetString("email_ToDate", ci));
                mail.Body = mail.Body.Replace("<<ToDate>>", Todate);
                mail.Body = mail.Body.Replace("<<lblSession>>", rm.GetString("email_Session", ci));
                mail.Body = mail.Body.Replace("<<FromSession>>", FromSession);
                mail.Body = mail.Body.Replace("<<lblFromSession>>", rm.GetString("email_FromDate", ci));
                mail.Body = mail.Body.Replace("<<ToSession>>", ToSession);
                mail.Body = mail.Body.Replace("<<lblToSession>>", rm.GetString("email_ToDate", ci));
                mail.Body = mail.Body.Replace("<<lblNumberDaysApplied>>", rm.GetString("email_NumberOfDaysApplied", ci));
                mail.Body = mail.Body.Replace("<<NumberDaysApplied>>", NoOfDays);
                mail.Body = mail.Body.Replace("<<lblStatus>>", rm.GetString("email_Status", ci));
                mail.Body = mail.Body.Replace("<<Status>>", Status);
                mail.Body = mail.Body.Replace("<<lblreason>>", rm.GetString("email_Reason", ci));
                mail.Body = mail.Body.Replace("<<reason>>", Reason);
                mail.Body = mail.Body.Replace("<<lblRemarks>>", rm.GetString("email_Remarks", ci));
                mail.Body = mail.Body.Replace("<<Remarks>>", Remarks);
                // Only a forwarded request gets an approval link to HostServerURL carrying the
                // application id, level, status and type. For other statuses the link anchor is
                // removed by exact text match, so it disappears only when the template contains
                // exactly that markup.
                if (Status == "Forwarded")
                {
                    mail.Body = mail.Body.Replace("<<LinkData>>", Convert.ToString(Session["HostServerURL"]) + "?LeaveApplication_Id=" + Convert.ToString(LeaveApplication_Id) + "&LevelId="
                        + LevelID + "&Status=" + Status + "&ApprovalType=Leave");
                }
                else
                {
                    strOutsideLinkURL = htmlMessage;
                    mail.Body = mail.Body.Replace(strOutsideLinkURL, string.Empty);
                }
                objClassCommon.SendMail(mail);
            }
            else
            {
                // No template row means no mail; the caller learns this only through checkEmail.
                checkEmail = false;
            }
        }
        catch
        {
            checkEmail = false;
        }
    }
    /// <summary>
    /// Bind Permission Sanction details
    /// </summary>
    public void BindPermissionSanction(string isload)
    {
        string strMessage = string.Empty;
        string strQueryString = string.Empty;
        // Same role split as the leave binding, but here both branches pass the dates as strings.
        if ((Convert.ToString(Session["UserGroupName"]) == "SuperAdmin") || (Convert.ToString(Session["HasSpecialRights"]) == "True"))
        {
            dtPermissionSanctionView = objPermissionEventData.GetPermissionSanctionDetailsForSuperAdmin(Convert.ToInt32(Session["EmpAutoID"]),
                Convert.ToString(Session["LevelId"]), Convert.ToString(Session["Status"]), Convert.ToString(Session["SanFromDate"]),
                Convert.ToString(Session["SanToDate"]), Convert.ToString(Session["SanSwipeCardNo"]), Convert.ToString(Session["SanEmployeeName"]),
                Convert.ToString(Session["SanEmployeeCodeId"]), Convert.ToString(Session["UserGroupName"]), Convert.ToInt16(Session["parentLevelId"]),
                Convert.ToInt16(Session["SanEmpCategory"]), Convert.ToInt16(Session["SanEmpType"]));
        }
        else
        {
            dtPermissionSanctionView = objPermissionEventData.GetPermissionSanctionDetails(Convert.ToInt32(Session["EmpAutoId"]), Convert.ToString(Session["LevelId"])
                , Convert.ToString(Session["Status"]), Convert.ToString(Session["SanFromDate"]), Convert.ToString(Session["SanToDate"]),
                Convert.ToString(Session["SanSwipeCardNo"]), Convert.ToString(Session["SanEmployeeName"]), Convert.ToString(Session["SanEmployeeCodeId"]), Convert.ToString(Session["UserGroupName"]), Convert.ToInt16(Session["parentLevelId"]),
                Convert.ToInt16(Session["SanEmpCategory"]), Convert.ToInt16(Session["SanEmpType"]));
        }
        if (dtPermissionSanctionView.Rows.Count > 0)
        {
            // Session["Status"] holds the status list's value, not its text. All, Approved and
            // Rejected fill the plain grid, Forwarded and Pending fill the bulk grid, and
            // SanctionType is set to match so Page_Load binds the right one again. Any other value
            // binds nothing and leaves the panels as they were.
            if ((Convert.ToString(Session["Status"]) == "All") || (Convert.ToString(Session["Status"]) == "Approved") || (Convert.ToString(Session["Status"]) == "Rejected"))
            {
                gdPermissionSanctionView.DataSource = dtPermissionSanctionView;
                gdPermissionSanctionView.DataBind();
                Session["SanctionType"] = "Permission";
                LoadDiv("PermissionSanction");
            }
            else if ((Convert.ToString(Session["Status"]) == "Forwarded") || (Convert.ToString(Session["Status"]) == "Pending"))
            {
                gdPermissionSanctionViewBulk.DataSource = dtPermissionSanctionView;
                gdPermissionSanctionViewBulk.DataBind();
                Session["SanctionType"] = "PermissionBulk";
                LoadDiv(("PermissionSanctionBulk"));
            }
        }
        else
        {
            // Empty result: the alert appears only for a user-started view; the panels are hidden
            // in every case.
            if (isload == "Unload")
            {
                Message(rm.GetString("Alert_Thereisnorecord", ci));
            }
            LoadDiv("clear");
        }
    }
    /// <summary>
    /// Returns end minus start as hours and minutes by cutting the seconds off the TimeSpan text.
    /// For example, 10:00 to 12:30 gives 02:30:00, and removing from the last colon leaves 02:30. A
    /// span of a day or more keeps its day part, as in 1.02:30, and an end before the start gives a
    /// leading minus. Both strings must parse with DateTime.Parse under the current culture.
    /// </summary>
    public string CalculateNumberOfHoursApplied(string startTime, string EndTime)
    {
        TimeSpan objTimeSpan = new TimeSpan();
        DateTime ChosenStartTime = DateTime.Parse(startTime);
        objTimeSpan = DateTime.Parse(EndTime).Subtract(ChosenStartTime);
        string NumberOfDaysApplied = objTimeSpan.ToString();
        int indexOfSemiColon = NumberOfDaysApplied.LastIndexOf(':');
        string strNumberOfHoursApplied = NumberOfDaysApplied.Remove(indexOfSemiColon);
        return strNumberOfHoursApplied;
    }
    /// <summary>
    /// Method for Sending mail to Applicant
    /// </summary>
    private void SendMailToApplicantPermission(string EmployeeEamilId, string strEmailIdReportingTo, string strEmailIdSanctionAuthority, string Status, string Remarks,
        string EmployeeCodeId, string TotalHours, string levelName, string employeename)
    {

        // Permission counterpart of SendMailToApplicant, using the template "Permission
        // Application Sanction By Reporting to Person". The date, times, subject code and subject
        // name come from class fields, so btnSavePermission_Click must set them for the current
        // record before calling.
        string strQueryString;
        string strBufferToMail;
        string strSubject = string.Empty;
        string htmlMessage;

        MailMessage mail = new MailMessage();
        DataTable dtEmailScripts = new DataTable();
        string strLinkData = string.Empty;
        string EmpMailID = string.Empty;

        try
        {
            dtEmailScripts = objLeaveApplicationEventData.GetEmailScripts("Permission Application Sanction By Reporting to Person");
            if (dtEmailScripts.Rows.Count > 0)
            {
                strQueryString = Convert.ToString(dtEmailScripts.Rows[0]["ScriptText"]);
                htmlMessage = ("<a href=<<LinkData>>><font face=\"Arial\" size=\"2\">Click here for approval</font>");
                mail.From = new MailAddress(ConfigurationManager.AppSettings.Get("FromId"));
                // The sender address is also kept in EmpMailID for the email-trigger entry written
                // by the catch block.
                EmpMailID = Convert.ToString(ConfigurationManager.AppSettings.Get("FromId"));
                if (Status == "Forwarded")
                {
                    if (strEmailIdSanctionAuthority != string.Empty)
                    {
                        mail.To.Add(new MailAddress(strEmailIdSanctionAuthority));
                    }
                    if (EmployeeEamilId != string.Empty)
                    {
                        mail.CC.Add(new MailAddress(EmployeeEamilId));
                    }

                }
                // Recipient rules are the same as for leave, except that the two login checks are
                // separate ifs. They cannot both match, because this branch runs only when the two
                // addresses differ.
                if ((Session["loginEmailId"] != null) && (Session["loginEmailId"].ToString() != string.Empty))
                {
                    if (strEmailIdSanctionAuthority != strEmailIdReportingTo)
                    {
                        if (Status != "Forwarded")
                        {
                            if (Session["loginEmailId"].ToString() == strEmailIdSanctionAuthority)
                            {
                                if (EmployeeEamilId != string.Empty)
                                {
                                    mail.To.Add(new MailAddress(EmployeeEamilId));
                                }
                                if (strEmailIdReportingTo != string.Empty)
                                {
                                    mail.CC.Add(new MailAddress(strEmailIdReportingTo));
                                }
                            }
                            if (Session["loginEmailId"].ToString() == strEmailIdReportingTo)
                            {
                                if (EmployeeEamilId != string.Empty)
                                {
                                    mail.To.Add(new MailAddress(EmployeeEamilId));
                                }
                            }
                        }
                    }
                    else
                    {
                        if (Status != "Forwarded")
                        {
                            if (EmployeeEamilId != string.Empty)
                            {
                                mail.To.Add(new MailAddress(EmployeeEamilId));
                            }
                        }
                    }
                }
                else
                {
                    if (Status != "Forwarded")
                    {
                        if (EmployeeEamilId != string.Empty)
                        {
                            mail.To.Add(new MailAddress(EmployeeEamilId));
                        }
                    }
                }
                // The raw status is kept for the link decision, while Status itself is replaced by
                // its localized caption for the subject and body. A value outside the four cases
                // stays as it is.
                string strRawStatus = Status;
                switch (Status)
                {
                    case "Approved":
                        Status = rm.GetString("btn_Approved", ci);
                        break;
                    case "Forwarded":
                        Status = rm.GetString("btn_Forwarded", ci);
                        break;
                    case "Pending":
                        Status = rm.GetString("btn_Pending", ci);
                        break;
                    case "Rejected":
                        Status = rm.GetString("btn_Reject", ci);
                        break;
                }
                mail.Subject = rm.GetString("email_YourPermissionApplicationFor", ci) + " - " + lblPermissionDate + " | " + Employee_Code_Id + " - " + EmployeeName + " | " + Status;
                mail.Body = (strQueryString).Replace("<<lblPermissionSanction>>", rm.GetString("email_PermissionForm", ci));
                mail.Body = mail.Body.Replace("<<lblEmployeeId>>", rm.GetString("email_EmployeeId", ci));
                mail.Body = mail.Body.Replace("<<EmployeeId>>", EmployeeCodeId);
                mail.Body = mail.Body.Replace("<<lblEmployeeName>>", rm.GetString("email_EmployeeName", ci));
                mail.Body = mail.Body.Replace("<<EmployeeName>>", employeename);
                mail.Body = mail.Body.Replace("<<lblPermissionDate>>", rm.GetString("Permission_PermissionDate", ci));
                mail.Body = mail.Body.Replace("<<PermissionDate>>", lblPermissionDate);
                mail.Body = mail.Body.Replace("<<lblNumberOfHoursApplied>>", rm.GetString("email_NumberOfHoursApplied", ci));
                mail.Body = mail.Body.Replace("<<NumberOfHoursApplied>>", TotalHours);
                mail.Body = mail.Body.Replace("<<lblPermission>>", rm.GetString("Dash_Permission", ci));
                mail.Body = mail.Body.Replace("<<lblFromTime>>", rm.GetString("email_FromDate", ci));
                mail.Body = mail.Body.Replace("<<FromTime>>", lblPermissionFromTime);
                mail.Body = mail.Body.Replace("<<lblToTime>>", rm.GetString("email_ToDate", ci));
                mail.Body = mail.Body.Replace("<<ToTime>>", lblPermissionToTime);
                mail.Body = mail.Body.Replace("<<lblStatus>>", rm.GetString("email_Status", ci));
                mail.Body = mail.Body.Replace("<<Status>>", Status);
                // The Remarks parameter carries the request's reason into <<Reason>>, while
                // <<Remarks>> always receives the fixed text Ok.
                mail.Body = mail.Body.Replace("<<lblReason>>", rm.GetString("email_Reason", ci));
                mail.Body = mail.Body.Replace("<<Reason>>", Remarks);
                mail.Body = mail.Body.Replace("<<lblRemarks>>", rm.GetString("email_Remarks", ci));
                mail.Body = mail.Body.Replace("<<Remarks>>", "Ok");
                // Unlike leave, both Forwarded and Pending get an approval link, built from the
                // Permission_Id field and Session["LevelId"]. Other statuses have the anchor
                // removed by exact text match.
                if (strRawStatus == "Forwarded" || strRawStatus == "Pending")
                {
                    mail.Body = mail.Body.Replace("<<LinkData>>", Convert.ToString(Session["HostServerURL"]) + "?Permission_Id=" + Convert.ToString(Permission_Id) + "&LevelId="
                        + Session["LevelId"] + "&Status=" + strRawStatus + "&ApprovalType=Permission");
                }
                else
                {
                    strLinkData = htmlMessage;
                    mail.Body = mail.Body.Replace(strLinkData, string.Empty);
                }
                objClassCommon.SendMail(mail);
            }
            else
            {
                checkEmail = false;
            }
        }
        catch
        {

            // When building or sending fails, the message is recorded through
            // InsertLeaveApplicationDetailsInEmailTrigger under the PermissionSanction type, with
            // the subject and the body built so far, and checkEmail is cleared.
            objLeaveApplicationEventData.InsertLeaveApplicationDetailsInEmailTrigger(Permission_Id, EmpMailID, EmployeeEamilId,
                strEmailIdReportingTo, rm.GetString("email_YourPermissionApplicationFor", ci) + " - " + lblPermissionDate + " | " + Status, mail.Body.ToString(), "", "PermissionSanction");
            checkEmail = false;
        }
    }
    #region Onduty
    public void BindOndutySanctionDetails(string isLoad)
    {
        string strMessage = string.Empty;
        string strQueryString = string.Empty;
        // Same pattern as BindPermissionSanction, but the on-duty queries take their arguments in
        // a different order: employee code and name come before category, type and the dates.
        if ((Convert.ToString(Session["UserGroupName"]) == "SuperAdmin") || (Convert.ToString(Session["HasSpecialRights"]) == "True"))
        {
            dtManualEntrySanctionView = objManualEntryEventData.GetOnDutyEntrySanctionForSuperAdmin(Convert.ToInt32(Session["EmpAutoId"]),
                Convert.ToString(Session["LevelId"]), Convert.ToString(Session["Status"]), Convert.ToString(Session["SanEmployeeCodeId"]), Convert.ToString(Session["SanEmployeeName"]),
                Convert.ToInt16(Session["SanEmpCategory"]), Convert.ToInt16(Session["SanEmpType"]), Convert.ToString(Session["SanFromDate"]), Convert.ToString(Session["SanToDate"])
                , Convert.ToString(Session["SanSwipeCardNo"]), Convert.ToString(Session["UserGroupName"]), Convert.ToInt16(Session["parentLevelId"]));
        }
        else
        {
            dtManualEntrySanctionView = objManualEntryEventData.GetOnDutySanctionForUser(Convert.ToInt32(Session["EmpAutoId"]),
                Convert.ToString(Session["LevelId"]), Convert.ToString(Session["Status"]), Convert.ToString(Session["SanEmployeeCodeId"]), Convert.ToString(Session["SanEmployeeName"]),
                Convert.ToInt16(Session["SanEmpCategory"]), Convert.ToInt16(Session["SanEmpType"]), Convert.ToString(Session["SanFromDate"]), Convert.ToString(Session["SanToDate"])
                , Convert.ToString(Session["SanSwipeCardNo"]), Convert.ToString(Session["UserGroupName"]), Convert.ToInt16(Session["parentLevelId"]));
        }
        if (dtManualEntrySanctionView.Rows.Count > 0)
        {
            // Setting SanctionType to Onduty or OndutyBulk lets Page_Load bind the matching grid
            // again on later postbacks.
            if ((Convert.ToString(Session["Status"]) == "All") || (Convert.ToString(Session["Status"]) == "Approved") || (Convert.ToString(Session["Status"]) == "Rejected"))
            {
                gdOndutySanctionView.DataSource = dtManualEntrySanctionView;
                gdOndutySanctionView.DataBind();
                Session["SanctionType"] = "Onduty";
                LoadDiv("OndutySanction");
            }
            else if ((Convert.ToString(Session["Status"]) == "Forwarded") || (Convert.ToString(Session["Status"]) == "Pending"))
            {
                gdOndutySanctionViewBulk.DataSource = dtManualEntrySanctionView;
                gdOndutySanctionViewBulk.DataBind();
                Session["SanctionType"] = "OndutyBulk";
                LoadDiv("OndutySanctionBulk");
            }
        }
        else
        {
            if (isLoad == "Unload")
            {
                Message(rm.GetString("Alert_Thereisnorecord", ci));
            }
            LoadDiv("clear");
        }
    }
    #endregion
    #region Timesheet
    /// <summary>
    /// Bind TimeSheet Entry
    /// </summary>
    public void BindTimeSheetEntry(string isLoad)
    {
        // One query serves every role. On rows, SanctionType becomes Timesheet, a value that
        // Page_Load's binding switch has no case for.
        dtManualEntrySanctionView = objtimeSheet.GetTimesheetEntryDetailsForSanction(Convert.ToInt32(Session["EmpAutoId"]),
              Convert.ToString(Session["LevelId"]), Convert.ToString(Session["Status"]), Convert.ToString(Session["SanEmployeeCodeId"]), Convert.ToString(Session["SanEmployeeName"]),
              Convert.ToInt16(Session["SanEmpCategory"]), Convert.ToInt16(Session["SanEmpType"]), Convert.ToString(Session["SanFromDate"]), Convert.ToString(Session["SanToDate"])
              , Convert.ToString(Session["UserGroupName"]), Convert.ToInt16(Session["parentLevelId"]));

        if (dtManualEntrySanctionView.Rows.Count > 0)
        {
            grvTimesheetEntry.DataSource = dtManualEntrySanctionView;
            grvTimesheetEntry.DataBind();
            Session["SanctionType"] = "Timesheet";
            LoadDiv("Timesheet");
        }
        else
        {
            if (isLoad == "Unload")
            {
                Message(rm.GetString("Alert_Thereisnorecord", ci));
            }
            LoadDiv("clear");
        }
    }
    #endregion
    #region User Defined Functions
    /// <summary>
    /// Method for updating manual time entry Details based on Status
    /// </summary>
    ///
    protected void UpdatedManualTimeEntryStatus(string Status)
    {
        string LeaveStatus = string.Empty;
        string strRemarks = string.Empty;

        DataTable dsApplyManualEntry = new DataTable();
        // Takes the on-duty table that btnSaveOndutySanction_Click put in
        // Session["dtSanctionView"] just before calling. If that entry is null, the Rows access
        // throws NullReferenceException.
        dsApplyManualEntry = (DataTable)Session["dtSanctionView"];
        strRemarks = "Ok";
        intCount = dsApplyManualEntry.Rows.Count;
        Isprocessedrecord = false;
        if (dsApplyManualEntry.Rows.Count > 0)
        {
            DataTable dtApplyManualEntryData = new DataTable();
            dtApplyManualEntryData = dsApplyManualEntry.DefaultView.ToTable();
            if (dtApplyManualEntryData.Rows.Count > 0)
            {
                CheckGrid = true;
                StringWriter stringWriter = new StringWriter();
                dtApplyManualEntryData.WriteXml(stringWriter);

                // Both branches do the same work: clear the Session table, count the update in
                // InsertCount, then write the new status with remarks Ok to the entry and to its
                // conversation history, recorded under the logged-in employee id.
                if (Convert.ToString(Session["UserGroupName"]) == "SuperAdmin")
                {
                    statusProcess = true;
                    Session["dtSanctionView"] = null;
                    InsertCount = InsertCount + 1;
                    // gintManualTimeEntryId is a long, so Convert.ToInt32 throws OverflowException
                    // for ids above Int32.MaxValue.
                    objManualEntryEventData.UpdateOndutyEntrySanction_Approvel(Convert.ToInt32(gintManualTimeEntryId), Status, strRemarks, Convert.ToInt32(Session["EmpAutoId"]));
                    objManualEntryEventData.UpdateOnDutyApplicationConversation(gintManualTimeEntryId, Status, strRemarks, Convert.ToInt32(Session["EmpAutoId"]));
                }
                else
                {
                    statusProcess = true;
                    Session["dtSanctionView"] = null;
                    InsertCount = InsertCount + 1;
                    objManualEntryEventData.UpdateOndutyEntrySanction_Approvel(Convert.ToInt32(gintManualTimeEntryId), Status, strRemarks, Convert.ToInt32(Session["EmpAutoId"]));
                    objManualEntryEventData.UpdateOnDutyApplicationConversation(gintManualTimeEntryId, Status, strRemarks, Convert.ToInt32(Session["EmpAutoId"]));
                }
            }
        }
    }
    private void SendMailOnduty(int OnDutyID, int LevelID, string strEmployeeEmailId,
        string ToMailId, string SanctionMailId, string FromDate, string FromTime, string ToDate, string ToTime,
        string ApplicationDate, string EmployeeName, string Employee_Code_Id, string strReason, string strlevelName, string OndutyStatus)
    {
        // Sends one on-duty notice from the template "Onduty Application Modify". The recipient
        // rules match the leave mail, but they compare against the field strEmailIdReportingTo
        // rather than the ToMailId parameter. Failures clear blnCheckEmail and do not reach the
        // caller.
        string strStatus = string.Empty;
        MailMessage mail = new MailMessage();
        ContentType plainView = new System.Net.Mime.ContentType("text/plain");
        ContentType htmlView = new System.Net.Mime.ContentType("text/html");

        try
        {
            DataTable dtEmailScripts = new DataTable();
            string strEmailType = "Onduty Application Modify";
            dtEmailScripts = objLeaveApplicationEventData.GetEmailScripts(strEmailType);
            if (dtEmailScripts.Rows.Count > 0)
            {
                string strMailQueryString = Convert.ToString(dtEmailScripts.Rows[0]["ScriptText"]);
                mail.From = new MailAddress(ConfigurationManager.AppSettings.Get("FromId"));
                string EmpMailID = Convert.ToString(ConfigurationManager.AppSettings.Get("FromId"));
                if (OndutyStatus == "Forwarded")
                {
                    if (SanctionMailId != string.Empty)
                    {
                        mail.To.Add(new MailAddress(SanctionMailId));
                    }
                    if (strEmployeeEmailId != string.Empty)
                    {
                        mail.CC.Add(new MailAddress(strEmployeeEmailId));
                    }
                }
                if ((Session["loginEmailId"] != null) && (Session["loginEmailId"].ToString() != string.Empty))
                {
                    if (SanctionMailId != strEmailIdReportingTo)
                    {
                        if (OndutyStatus != "Forwarded")
                        {
                            if (Session["loginEmailId"].ToString() == SanctionMailId)
                            {
                                if (strEmployeeEmailId != string.Empty)
                                {
                                    mail.To.Add(new MailAddress(strEmployeeEmailId));
                                }
                                if (strEmailIdReportingTo != string.Empty)
                                {
                                    mail.CC.Add(new MailAddress(strEmailIdReportingTo));
                                }
                            }
                            if (Session["loginEmailId"].ToString() == strEmailIdReportingTo)
                            {
                                if (strEmployeeEmailId != string.Empty)
                                {
                                    mail.To.Add(new MailAddress(strEmployeeEmailId));
                                }
                            }
                        }
                    }
                    else
                    {
                        if (OndutyStatus != "Forwarded")
                        {
                            if (strEmployeeEmailId != string.Empty)
                            {
                                mail.To.Add(new MailAddress(strEmployeeEmailId));
                            }
                        }
                    }
                }
                else
                {
                    if (OndutyStatus != "Forwarded")
                    {
                        if (strEmployeeEmailId != string.Empty)
                        {
                            mail.To.Add(new MailAddress(strEmployeeEmailId));
                        }
                    }
                }

                // Status here is the class field, which the caller has just set to the new status.
                // On approval the CC list gains the addresses GetCCEmailIds returns for the
                // entry's level and designation under OD, skipping empty ones.
                if (Status == "Approved")
                {
                    DataSet dsEmails = new DataSet();
                    DataSet dsEmployeeGroup = new DataSet();
                    dsEmployeeGroup = objManualEntryEventData.SelectODEntryById(gintManualTimeEntryId);
                    dtSanctionView = dsEmployeeGroup.Tables[0];
                    // Both ids from the entry row must fit Int16, or Convert.ToInt16 throws
                    // OverflowException.
                    dsEmails = objCCGroup.GetCCEmailIds(Convert.ToInt16(dtSanctionView.Rows[0]["levelid"].ToString()), Convert.ToInt16(dtSanctionView.Rows[0]["DesignationID"].ToString()), "OD");
                    if ((dsEmails != null) && dsEmails.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsEmails.Tables[0].Rows)
                        {
                            MailAddressCollection mc = mail.CC;
                            if (dr["EmailId"].ToString() != string.Empty)
                            {
                                MailAddress ma = new MailAddress((dr["EmailId"].ToString()));
                                mc.Add(ma);
                            }
                        }
                    }
                }
                // An ITimeFormat of HH:mm keeps 24-hour times. Any other value gives 12-hour times
                // with AM/PM, so 14:05 is shown as 02:05 PM.
                TimeFormatMail = Convert.ToString(Session["ITimeFormat"]);
                if (TimeFormatMail == "HH:mm")
                {
                    TimeFormatMail = "HH:mm";
                }
                else
                {
                    TimeFormatMail = "hh:mm tt";
                }

                // The subject names the application date, employee, level name and new status.
                mail.Subject = rm.GetString("email_YourOndutyApplicationFor", ci) + " - " + ApplicationDate + " | " + Employee_Code_Id + " - " + EmployeeName + " | " + strlevelName + " - " + OndutyStatus;
                mail.Body = (strMailQueryString).Replace("<<lblOndutyForm>>", rm.GetString("email_OndutyApplicationForm", ci));
                mail.Body = mail.Body.Replace("<<ltr_rtl>>", rm.GetString("Direction", ci));
                mail.Body = mail.Body.Replace("<<lblEmployeeID>>", rm.GetString("email_EmployeeId", ci));
                mail.Body = mail.Body.Replace("<<EmployeeID>>", Employee_Code_Id);
                mail.Body = mail.Body.Replace("<<lblEmployeeName>>", rm.GetString("email_EmployeeName", ci));
                mail.Body = mail.Body.Replace("<<EmployeeName>>", EmployeeName);
                mail.Body = mail.Body.Replace("<<lblApplicationDate>>", rm.GetString("ODEntry_ODEntryDate", ci));
                mail.Body = mail.Body.Replace("<<ApplicationDate>>", ApplicationDate);
                mail.Body = mail.Body.Replace("<<lblODDate>>", rm.GetString("OnDutyDate", ci));
                mail.Body = mail.Body.Replace("<<lblFromDate>>", rm.GetString("email_FromDate", ci));
                // FromTime and ToTime must convert to DateTime. Only their time part is formatted,
                // and it is appended to the date text as stored.
                mail.Body = mail.Body.Replace("<<FromDate>>", FromDate + " " + Convert.ToDateTime(FromTime).ToString(TimeFormatMail));
                mail.Body = mail.Body.Replace("<<lblToDate>>", rm.GetString("email_ToDate", ci));
                mail.Body = mail.Body.Replace("<<ToDate>>", ToDate + " " + Convert.ToDateTime(ToTime).ToString(TimeFormatMail));
                mail.Body = mail.Body.Replace("<<lblStatus>>", rm.GetString("email_Status", ci));
                mail.Body = mail.Body.Replace("<<Status>>", OndutyStatus);
                mail.Body = mail.Body.Replace("<<lblReason>>", rm.GetString("email_Reason", ci));
                mail.Body = mail.Body.Replace("<<Reason>>", strReason);
                mail.Body = mail.Body.Replace("<<lblRemarks>>", rm.GetString("email_Remarks", ci));
                mail.Body = mail.Body.Replace("<<Remarks>>", "OK");
                // Forwarded and Pending get an approval link with the entry id, company level,
                // status and Session parentLevelId. Other statuses have the anchor removed by
                // exact text, which here includes a space before the closing tag.
                if (OndutyStatus == "Forwarded" || OndutyStatus == "Pending")
                {
                    mail.Body = mail.Body.Replace("<<LinkData>>", Convert.ToString(Session["HostServerURL"]) + "?ODID=" + Convert.ToString(OnDutyID) + "&LevelId="
                        + LevelID + "&Status=" + OndutyStatus + "&ApprovalType=Onduty&ParentID=" + Convert.ToString(Session["parentLevelId"]));
                }
                else
                {
                    string linkdata = "<font face=\"Arial\" size=\"2\"><a href=\"<<LinkData>>\">Click here for approval </a></font>";
                    mail.Body = mail.Body.Replace(linkdata, string.Empty);
                }
                objClassCommon.SendMail(mail);
            }
            else
            {
                blnCheckEmail = false;
            }
        }
        catch
        {
            blnCheckEmail = false;
        }
    }
    /// <summary>
    /// Get start date of the previous month
    /// </summary>
    /// <returns></returns>
    public DateTime CurrentMonthStartDate()
    {
        // Returns the first day of the previous month, keeping the current time of day. On 15
        // March, AddDays(-1).Day is 14; subtracting 14 days gives 1 March, and going back one
        // month gives 1 February. The CurrentDate field is overwritten as a side effect.
        CurrentDate = System.DateTime.Now;
        CurrentDate = CurrentDate.AddDays(-CurrentDate.AddDays(-1).Day);
        CurrentDate = (CurrentDate.AddMonths(-1));
        return CurrentDate;
    }
    /// <summary>
    /// Get end date of the next month
    /// </summary>
    /// <returns></returns>
    public DateTime NextMonthEndDate()
    {
        // On 15 March: one month ahead is 15 April, April has 30 days, so 15 days are added to
        // reach 30 April. On 31 January of a non-leap year, AddMonths clamps to 28 February and 0
        // days are added. The time of day is kept, and the month, year and day fields are
        // overwritten.
        CurrentDate = System.DateTime.Now;
        CurrentDate = CurrentDate.AddMonths(1);
        month = CurrentDate.Month;
        year = CurrentDate.Year;
        TotalDays = System.DateTime.DaysInMonth(year, month);
        date = (CurrentDate.Day);
        date = (TotalDays - date);
        CurrentDate = (CurrentDate.AddDays(date));
        return CurrentDate;
    }
    /// <summary>
    /// Server validator for the range. Both boxes are converted with DateTimeConvertion in mode D
    /// and parsed, and TimeSpan.Days of To minus From must be 0 or more. Equal dates pass; a To
    /// date one day earlier gives -1 and fails with an alert. An exception from conversion or
    /// parsing is swallowed and leaves e.IsValid at its default of true.
    /// </summary>
    public void CompareDate(object s, ServerValidateEventArgs e)
    {
        try
        {
            this.gstrDateFormat = Convert.ToString(this.Session["MDateFormat"]);
            this.strFromDateTime = objClassCommon.DateTimeConvertion(this.gstrDateFormat, this.txtFromDate.Text, "D");
            strToDateTime = objClassCommon.DateTimeConvertion(gstrDateFormat, txtToDate.Text, "D");
            DateTime dt1 = DateTime.Parse(strToDateTime);
            DateTime dt2 = DateTime.Parse(strFromDateTime);
            TimeSpan objTimeSpan = dt1.Subtract(dt2);
            int NumberOfDays = objTimeSpan.Days;
            if (NumberOfDays >= 0)
            {
                e.IsValid = true;
            }
            else
            {
                Message(rm.GetString("Msg_GrearterThanFrmDate", ci));
                e.IsValid = false;
            }

        }
        catch
        {
        }
    }
    /// <summary>
    /// Method for Comparing Current date and fromDate
    /// </summary>
    public void CompareCurrentdate(object s, ServerValidateEventArgs e)
    {
        // Compares the From date with the current moment. TimeSpan.Days truncates toward zero, so
        // today at midnight, some hours before now, gives 0 and passes, while yesterday gives -1
        // and fails. Exceptions leave the default valid result.
        try
        {
            this.gstrDateFormat = Convert.ToString(this.Session["MDateFormat"]);
            strFromDateTime = objClassCommon.DateTimeConvertion(this.gstrDateFormat, this.txtFromDate.Text, "D");
            DateTime dt1 = System.DateTime.Now;
            DateTime dt2 = DateTime.Parse(this.strFromDateTime);
            TimeSpan objTimeSpan = dt2.Subtract(dt1);
            int NumberOfDays = objTimeSpan.Days;
            if (NumberOfDays >= 0)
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
    /// Method for Comparing Current date and toDate
    /// </summary>
    public void CompareTodate(object s, ServerValidateEventArgs e)
    {
        // The same rule applied to the To date: today passes, any earlier day fails, and a parse
        // failure leaves the result valid.
        try
        {
            this.gstrDateFormat = Convert.ToString(this.Session["MDateFormat"]);
            strToDateTime = objClassCommon.DateTimeConvertion(gstrDateFormat, txtToDate.Text, "D");
            DateTime dt1 = System.DateTime.Now;
            DateTime dt2 = DateTime.Parse(strToDateTime);
            TimeSpan objTimeSpan = dt2.Subtract(dt1);
            int NumberOfDays = objTimeSpan.Days;
            if (NumberOfDays >= 0)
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
    /// Method for Getting Company Id for Particular Employee
    /// </summary>
    public int getParentCompany(int iEmployeeLevelID)
    {
        // The first call's return value is not used; the level id is read from the first row of
        // GetOrgParentLevels on the same object. The method returns 0 when the set is null or its
        // first table is empty, and a set with no tables throws on Tables[0].
        org_levelsEventData orgLevelsEventData = new org_levelsEventData();
        orgLevelsEventData.GetOrgParentLevels_FromID(iEmployeeLevelID);
        DataSet dsParent = new DataSet();
        dsParent = orgLevelsEventData.GetOrgParentLevels();
        int intPLevelID = 0;
        if (dsParent != null && dsParent.Tables[0].Rows.Count > 0)
        {
            intPLevelID = Convert.ToInt32(dsParent.Tables[0].Rows[0]["LevelID"].ToString());
        }
        return intPLevelID;
    }

    /// <summary>
    /// Method for Getting Company Level Approval Status For Any Modules
    /// </summary>
    /// <param name="intCompanyId">Company Level Id</param>
    /// <param name="strModule"> Module name like leave,Onduty etc</param>
    /// <returns></returns>
    public string GetApprovalStatus(int intCompanyId, string strModule)
    {
        // The settings are consulted only when the license check for page id 228 returns exactly
        // 1. Any other result makes approval always required.
        int blnHaveLicense = 0;
        blnHaveLicense = objClassCommon.CheckPageExistsInLicense(228);
        string strStatus = string.Empty;
        if (blnHaveLicense == 1)
        {
            DataSet dsApprovalSettings = new DataSet();
            ShiftEvenData shift = new ShiftEvenData();
            dsApprovalSettings = shift.SelectApprovalSettings(intCompanyId);
            // A null set, or one without tables, leaves strStatus empty, which the callers do not
            // treat as a reason to stop.
            if ((dsApprovalSettings != null) && dsApprovalSettings.Tables.Count > 0)
            {
                if (dsApprovalSettings.Tables[0].Rows.Count > 0)
                {
                    // strModule names a boolean column of the settings row, such as LeaveSanction,
                    // PermissionSanction or ODEntry. An unknown column throws ArgumentException,
                    // and a DBNull value cannot convert to bool.
                    if (!Convert.ToBoolean(dsApprovalSettings.Tables[0].Rows[0][strModule]))
                    {
                        strStatus = "ApprovalNotRequired";
                    }
                    else
                    {
                        strStatus = "ApprovalRequired";
                    }

                }
                else
                {
                    strStatus = "NotDefined";
                }
            }
        }
        else
        {
            strStatus = "ApprovalRequired";
        }
        return strStatus;
    }
    private void LoadStrings(CultureInfo ci)
    {
        lbl_From.Text = rm.GetString("email_FromDate", ci);
        lbl_Status.Text = rm.GetString("email_Status", ci);
        lbl_To.Text = rm.GetString("email_ToDate", ci);
        cus_ComDate.ErrorMessage = rm.GetString("Msg_GrearterThanFrmDate", ci);
        lbl_Header.Text = rm.GetString("Transaction_Approvals", ci);
        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);

        this.btn_View.Text = "&nbsp;&nbsp;" + rm.GetString("btn_View", ci);

        this.lbl_EmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        this.lbl_EmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        this.lblEmpSwipe.Text = rm.GetString("TerminalDataType_Card_No", ci);

        // Assumes the status list holds at least five items in the order All, Approved, Forwarded,
        // Pending, Rejected. btn_View_Click compares the selected text against these same
        // localized strings.
        this.ddlStatus.Items[0].Text = rm.GetString("ExportData_All", ci);
        this.ddlStatus.Items[1].Text = rm.GetString("btn_Approved", ci);
        this.ddlStatus.Items[2].Text = rm.GetString("btn_Forwarded", ci);
        this.ddlStatus.Items[3].Text = rm.GetString("btn_Pending", ci);
        this.ddlStatus.Items[4].Text = rm.GetString("btn_Reject", ci);
        this.lblEmpCategory.Text = rm.GetString("Master_Category", ci);
        this.lblEmpType.Text = rm.GetString("Master_Type", ci);
        lblFilter.Text = rm.GetString("lblFilter", ci);

        //View Leave Sanction gridview
        this.gdLeaveSanctionView.Columns[0].Caption = rm.GetString("email_EmployeeId", ci);
        this.gdLeaveSanctionView.Columns[1].Caption = rm.GetString("email_EmployeeName", ci);
        this.gdLeaveSanctionView.Columns[2].Caption = rm.GetString("LeaveApplication_LeaveApplicationDate", ci);
        this.gdLeaveSanctionView.Columns[3].Caption = rm.GetString("Report_Duration", ci);
        this.gdLeaveSanctionView.Columns[4].Caption = rm.GetString("email_Status", ci);

        // View Leave sanction bulk
        this.gdLeaveSanctionViewBulk.Columns[1].Caption = rm.GetString("email_EmployeeId", ci);
        // Bulk grids are captioned from column 1 onward; column 0 keeps the caption set in the
        // markup.
        this.gdLeaveSanctionViewBulk.Columns[2].Caption = rm.GetString("email_EmployeeName", ci);
        this.gdLeaveSanctionViewBulk.Columns[3].Caption = rm.GetString("LeaveApplication_LeaveApplicationDate", ci);
        this.gdLeaveSanctionViewBulk.Columns[4].Caption = rm.GetString("Report_Duration", ci);
        this.gdLeaveSanctionViewBulk.Columns[5].Caption = rm.GetString("Type_Of_Leave", ci);
        this.gdLeaveSanctionViewBulk.Columns[6].Caption = rm.GetString("email_Status", ci);

        //Permission view
        this.gdPermissionSanctionView.Columns[0].Caption = rm.GetString("email_EmployeeId", ci);
        this.gdPermissionSanctionView.Columns[1].Caption = rm.GetString("email_EmployeeName", ci);
        this.gdPermissionSanctionView.Columns[2].Caption = rm.GetString("LeaveApplication_LeaveApplicationDate", ci);
        this.gdPermissionSanctionView.Columns[3].Caption = rm.GetString("Report_Duration", ci);
        this.gdPermissionSanctionView.Columns[4].Caption = rm.GetString("email_Status", ci);

        //Permission Bulk
        this.gdPermissionSanctionViewBulk.Columns[1].Caption = rm.GetString("email_EmployeeId", ci);
        this.gdPermissionSanctionViewBulk.Columns[2].Caption = rm.GetString("email_EmployeeName", ci);
        this.gdPermissionSanctionViewBulk.Columns[3].Caption = rm.GetString("LeaveApplication_LeaveApplicationDate", ci);
        this.gdPermissionSanctionViewBulk.Columns[4].Caption = rm.GetString("Report_Duration", ci);
        this.gdPermissionSanctionViewBulk.Columns[5].Caption = rm.GetString("email_Status", ci);

        //onduty view
        this.gdOndutySanctionView.Columns[1].Caption = rm.GetString("email_EmployeeId", ci);
        this.gdOndutySanctionView.Columns[2].Caption = rm.GetString("email_EmployeeName", ci);
        this.gdOndutySanctionView.Columns[3].Caption = rm.GetString("ManualTimeEntry_ManualTimeEntryDate", ci);
        this.gdOndutySanctionView.Columns[4].Caption = rm.GetString("OnDuty_InDate", ci);
        this.gdOndutySanctionView.Columns[5].Caption = rm.GetString("OnDuty_InTime", ci);
        this.gdOndutySanctionView.Columns[6].Caption = rm.GetString("OnDuty_OutDate", ci);
        this.gdOndutySanctionView.Columns[7].Caption = rm.GetString("OnDuty_OutTime", ci);
        this.gdOndutySanctionView.Columns[8].Caption = rm.GetString("email_Reason", ci);
        this.gdOndutySanctionView.Columns[9].Caption = rm.GetString("email_Status", ci);

        //onduty bulk
        this.gdOndutySanctionViewBulk.Columns[1].Caption = rm.GetString("email_EmployeeId", ci);
        this.gdOndutySanctionViewBulk.Columns[2].Caption = rm.GetString("email_EmployeeName", ci);
        this.gdOndutySanctionViewBulk.Columns[3].Caption = rm.GetString("ManualTimeEntry_ManualTimeEntryDate", ci);
        this.gdOndutySanctionViewBulk.Columns[4].Caption = rm.GetString("OnDuty_InDate", ci);
        this.gdOndutySanctionViewBulk.Columns[5].Caption = rm.GetString("OnDuty_InTime", ci);
        this.gdOndutySanctionViewBulk.Columns[6].Caption = rm.GetString("OnDuty_OutDate", ci);
        this.gdOndutySanctionViewBulk.Columns[7].Caption = rm.GetString("OnDuty_OutTime", ci);
        this.gdOndutySanctionViewBulk.Columns[8].Caption = rm.GetString("email_Status", ci);
        this.gdOndutySanctionViewBulk.Columns[9].Caption = rm.GetString("email_Reason", ci);

        //Radio button texts
        this.rbLeaveApplication.Text = rm.GetString("LeaveApplication_Leave", ci);
        this.rbPermission.Text = rm.GetString("Dash_Permission", ci);
        this.rbOnduty.Text = rm.GetString("Dash_OnDuty", ci);


        // Buttons text
        this.lnkbtnTimesheetApproval.Text = this.btnSaveLeaveSanction.Text = "&nbsp;&nbsp;" + rm.GetString("Sanction_Approve", ci);
        this.btnSavePermission.Text = "&nbsp;&nbsp;" + rm.GetString("Sanction_Approve", ci);
        this.btnSaveOnduty.Text = "&nbsp;&nbsp;" + rm.GetString("Sanction_Approve", ci);

        // Chained assignment gives both reject buttons the same localized caption; the two approve
        // buttons above are paired the same way.
        this.btnReject.Text = this.lnkbtnTimesheetReject.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Reject", ci);
    }
    /// <summary>
    /// Will check wheteher the user has rights to see the page and control corresponding to page and rights 
    /// </summary>
    private void UserRights()
    {
        // The rights lookup for page 248 and the user's group runs once; its DataSet is kept in
        // ViewState and reused on later postbacks. An empty first table means no view right, and
        // the user is redirected to TransactionLandingPage.aspx.
        if (this.ViewState["vs_ds_Checkuser"] != null)
        {
            this.ds_Checkuser = (DataSet)this.ViewState["vs_ds_Checkuser"];
        }
        else
        {
            this.ds_Checkuser = this.objCheckUser.checkRights(248, Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");
            this.ViewState["vs_ds_Checkuser"] = this.ds_Checkuser;
        }
        if (this.ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("TransactionLandingPage.aspx");
        }
    }
    /// <summary>
    /// Shows one result panel by setting display:block on it and display:none on the others; each
    /// call overwrites the earlier display value. clear hides every panel, and a value with no case
    /// changes nothing.
    /// </summary>
    private void LoadDiv(string Values)
    {
        switch (Values)
        {
            case "LeaveSanction":
                divLeaveSanction.Style.Add("display", "block");
                divLeaveSanctionBulk.Style.Add("display", "none");
                divPermissionSanction.Style.Add("display", "none");
                divPermissionSanctionBulk.Style.Add("display", "none");
                divOndutySanction.Style.Add("display", "none");
                divOndutySanctionBulk.Style.Add("display", "none");
                divTimesheet.Style.Add("display", "none");
                divMyProfile.Style.Add("display", "none");
                break;
            case "LeaveSanctionBulk":
                divLeaveSanction.Style.Add("display", "none");
                divLeaveSanctionBulk.Style.Add("display", "block");
                divPermissionSanction.Style.Add("display", "none");
                divPermissionSanctionBulk.Style.Add("display", "none");
                divOndutySanction.Style.Add("display", "none");
                divOndutySanctionBulk.Style.Add("display", "none");
                divTimesheet.Style.Add("display", "none");
                divMyProfile.Style.Add("display", "none");
                break;
            case "PermissionSanction":
                divLeaveSanction.Style.Add("display", "none");
                divLeaveSanctionBulk.Style.Add("display", "none");
                divPermissionSanction.Style.Add("display", "block");
                divPermissionSanctionBulk.Style.Add("display", "none");
                divOndutySanction.Style.Add("display", "none");
                divOndutySanctionBulk.Style.Add("display", "none");
                divTimesheet.Style.Add("display", "none");
                divMyProfile.Style.Add("display", "none");
                break;
            case "PermissionSanctionBulk":
                divLeaveSanction.Style.Add("display", "none");
                divLeaveSanctionBulk.Style.Add("display", "none");
                divPermissionSanction.Style.Add("display", "none");
                divPermissionSanctionBulk.Style.Add("display", "block");
                divOndutySanctionBulk.Style.Add("display", "none");
                divTimesheet.Style.Add("display", "none");
                divMyProfile.Style.Add("display", "none");
                break;
            case "OndutySanction":
                divLeaveSanction.Style.Add("display", "none");
                divLeaveSanctionBulk.Style.Add("display", "none");
                divPermissionSanction.Style.Add("display", "none");
                divPermissionSanctionBulk.Style.Add("display", "none");
                divOndutySanction.Style.Add("display", "block");
                divOndutySanctionBulk.Style.Add("display", "none");
                divTimesheet.Style.Add("display", "none");
                divMyProfile.Style.Add("display", "none");
                break;
            case "OndutySanctionBulk":
                divLeaveSanction.Style.Add("display", "none");
                divLeaveSanctionBulk.Style.Add("display", "none");
                divPermissionSanction.Style.Add("display", "none");
                divPermissionSanctionBulk.Style.Add("display", "none");
                divOndutySanction.Style.Add("display", "none");
                divOndutySanctionBulk.Style.Add("display", "block");
                divTimesheet.Style.Add("display", "none");
                divMyProfile.Style.Add("display", "none");
                break;
            case "Timesheet":
                divLeaveSanction.Style.Add("display", "none");
                divLeaveSanctionBulk.Style.Add("display", "none");
                divPermissionSanction.Style.Add("display", "none");
                divPermissionSanctionBulk.Style.Add("display", "none");
                divOndutySanction.Style.Add("display", "none");
                divOndutySanctionBulk.Style.Add("display", "none");
                divTimesheet.Style.Add("display", "block");
                divMyProfile.Style.Add("display", "none");
                break;
            case "MyProfile":
                divLeaveSanction.Style.Add("display", "none");
                divLeaveSanctionBulk.Style.Add("display", "none");
                divPermissionSanction.Style.Add("display", "none");
                divPermissionSanctionBulk.Style.Add("display", "none");
                divOndutySanction.Style.Add("display", "none");
                divOndutySanctionBulk.Style.Add("display", "none");
                divTimesheet.Style.Add("display", "none");
                divMyProfile.Style.Add("display", "block");
                break;
            case "clear":
                divLeaveSanction.Style.Add("display", "none");
                divLeaveSanctionBulk.Style.Add("display", "none");
                divPermissionSanction.Style.Add("display", "none");
                divPermissionSanctionBulk.Style.Add("display", "none");
                divOndutySanction.Style.Add("display", "none");
                divOndutySanctionBulk.Style.Add("display", "none");
                divTimesheet.Style.Add("display", "none");
                divMyProfile.Style.Add("display", "none");
                break;
        }
    }
    /// <summary>
    /// Load Saving Inputs
    /// </summary>
    private void GetFilter()
    {
        // Refills the filter controls from the Session values btn_View_Click saved. Setting
        // SelectedValue to a value missing from a list throws, so the category and type lists must
        // already be bound, as Page_Load does before calling this.
        ddlStatus.SelectedValue = Convert.ToString(Session["Status"]);
        this.txtFromDate.Text = Convert.ToString(Session["SanFromDateFormat"]);
        this.txtToDate.Text = Convert.ToString(Session["SanTodateFormat"]);
        this.txtSwipeCard.Text = Convert.ToString(Session["SanSwipeCardNo"]);
        this.txt_EmpName.Text = Convert.ToString(Session["SanEmployeeName"]);
        this.txtEmployeeId.Text = Convert.ToString(Session["SanEmployeeCodeId"]);
        this.ddlEmpCatagory.SelectedValue = Convert.ToString(Session["SanEmpCategory"]);
        this.ddlEmpType.SelectedValue = Convert.ToString(Session["SanEmpType"]);
    }
    private void BindingEmployeeCategoryandType()
    {
        //********Category***************
        DataSet ds = new DataSet();
        // Category names and ids are bound only when rows come back; otherwise the list keeps the
        // items declared in the markup. Every item then gets its own text as a title tooltip.
        ds = objEmployee.SelectCategoryDetailsEmployee("");
        if (ds != null)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                ddlEmpCatagory.DataSource = ds;
                this.ddlEmpCatagory.DataTextField = "CategoryName";
                this.ddlEmpCatagory.DataValueField = "CategoryId";
                ddlEmpCatagory.DataBind();
            }
            ds.Dispose();
            foreach (ListItem li in this.ddlEmpCatagory.Items)
            {
                li.Attributes.Add("title", li.Text);
            }
        }
        //*******Category End***********
        //***********Type***********
        DataSet ds1 = new DataSet();
        // Employee types are handled the same way as categories, with TypeName and TypeId.
        ds1 = objEmployee.SelectTypeDetailsEmployee("");
        if (ds1 != null)
        {
            if (ds1.Tables[0].Rows.Count > 0)
            {
                ddlEmpType.DataSource = ds1;
                this.ddlEmpType.DataTextField = "TypeName";
                this.ddlEmpType.DataValueField = "TypeId";
                ddlEmpType.DataBind();
            }
            ds1.Dispose();
            foreach (ListItem li in this.ddlEmpType.Items)
            {
                li.Attributes.Add("title", li.Text);
            }
        }
        //*********Type End**************
    }
    #region MyProfile
    public void bindMyProfileDetails(string isLoad)
    {
        // Parameters go by name in a Hashtable to InsertUpdateMyProfileDetails with tag SS.
        // SanctionType is set before the query, so Page_Load binds this grid again even when the
        // result is empty.
        Hashtable htsql = new Hashtable();
        DataSet ds = new DataSet();
        htsql.Add("@tag", "SS");
        htsql.Add("@login_EmployeeID", Session["EmpAutoId"]);
        htsql.Add("@LevelId", Session["LevelId"]);
        htsql.Add("@Status", Session["Status"]);
        htsql.Add("@EmployeeId", Session["SanEmployeeCodeId"]);
        htsql.Add("@EmployeeName", Session["SanEmployeeName"]);
        htsql.Add("@EmpCategory", Session["SanEmpCategory"]);
        htsql.Add("@EmpType", Session["SanEmpType"]);
        htsql.Add("@FromDate", Session["SanFromDate"]);
        htsql.Add("@ToDate", Session["SanToDate"]);
        htsql.Add("@UserGroupName", Session["UserGroupName"]);
        htsql.Add("@ParentID", Session["parentLevelId"]);
        Session["SanctionType"] = "MyProfile";
        ds = objEmployee.InsertUpdateMyProfileDetails(htsql);
        // Only the presence of a table is tested, so a table with zero rows still binds and shows
        // the panel. The no-record path is taken only when no table comes back at all.
        if (ds.Tables.Count > 0)
        {
            gdMyProfileSanctionView.DataSource = ds;
            gdMyProfileSanctionView.DataBind();
            LoadDiv("MyProfile");
        }
        else
        {
            if (isLoad == "Unload")
            {
                Message(rm.GetString("Alert_Thereisnorecord", ci));
            }
            LoadDiv("clear");
        }
    }
    #endregion
    /// <summary>
    /// Method for showing Sanction Settings Messages 
    /// </summary>
    /// <param name="strStatus"></param>
    private void CommonAlertMessage(string strStatus)
    {
        // Performs the same two stops that btn_View_Click does inline: hide the panels and show
        // the matching localized alert. ApprovalRequired or an empty status does nothing.
        if (strStatus == "ApprovalNotRequired")
        {
            LoadDiv("clear");
            Message(rm.GetString("Alert_ApprovalNotRequiredforthiscompany", ci));
        }
        else if (strStatus == "NotDefined")
        {
            LoadDiv("clear");
            Message(rm.GetString("Alert_ApprovalSettingsnotdefinedforthiscompany", ci));
        }
    }
    /// <summary>
    /// Method for approving or rejecting the selected leave applications and notifying employees
    /// </summary>
    protected void btnSaveLeaveSanction_Click(object sender, EventArgs e)
    {
        // The sender is cast to LinkButton, so this handler expects link buttons; the sender's
        // CommandName decides below whether the result is a rejection.
        LinkButton btn = (LinkButton)sender;
        // hdnSelectRow holds the comma-separated ids of the selected leave applications; an empty
        // value means nothing was selected and only an alert is shown.
        if ((hdnSelectRow.Value != string.Empty) && (hdnSelectRow.Value != null))
        {
            NotSendedEmployeeCodeId = "";
            string[] chkBoxIDs;
            string strLeaveType = "";
            int intNumberOfLeave = 0;
            // Each id is processed in turn. An exception inside the per-record try block is shown
            // as text and the loop moves on to the next id.
            chkBoxIDs = this.commaStringToArray(hdnSelectRow.Value);
            DataTable dtapprovedRecords = (DataTable)Session["LeaveChecked"];
            for (int i = 0; i < chkBoxIDs.Length; i++)
            {
                LeaveApplication_Id = Convert.ToInt32(chkBoxIDs[i]);

                // The application is read here, and SanctionViewDetails reads it again and
                // replaces dtSanctionView with its own copy.
                dtSanctionView = objLeaveApplicationEventData.GetLeaveApplicationByLeaveApplicationId(LeaveApplication_Id);

                SanctionViewDetails(LeaveApplication_Id);
                if (dtSanctionView.Rows.Count > 0)
                {
                    // The row supplies name, employee ids, email, reason, dates, days, level name,
                    // current status, type and year setting. The dates go through DateConvertion
                    // with MDateFormat and then to the short date form used by
                    // UpdateProcessedDataFlag, the borrow check and the SMS text.
                    EmployeeName = Convert.ToString(dtSanctionView.Rows[0]["Employee_FirstName"]);
                    Employee_Id = Convert.ToInt32(dtSanctionView.Rows[0]["Employee_Id"]);
                    Employee_Code_Id = Convert.ToString(dtSanctionView.Rows[0]["Employee_Code_Id"]);
                    empEmailId = Convert.ToString(dtSanctionView.Rows[0]["EmailId"]);
                    strReason = Convert.ToString(dtSanctionView.Rows[0]["Reason"]);
                    gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
                    strLeaveApplicationDate = Convert.ToString(dtSanctionView.Rows[0]["Leave_ApplicationDate"]);
                    Leave_FromDate = objClassCommon.DateConvertion(gstrDateFormat, Convert.ToString(dtSanctionView.Rows[0]["Leave_FromDate"]));
                    Leave_FromDate = DateTime.Parse(Leave_FromDate).ToShortDateString();
                    Leave_ToDate = objClassCommon.DateConvertion(gstrDateFormat, Convert.ToString(dtSanctionView.Rows[0]["Leave_ToDate"]));
                    Leave_ToDate = DateTime.Parse(Leave_ToDate).ToShortDateString();
                    strNoOfDays = Convert.ToString(dtSanctionView.Rows[0]["NumberOfDays"]);
                    this.ViewState["LevelName"] = Convert.ToString(dtSanctionView.Rows[0]["LevelName"]);
                    Status = Convert.ToString(dtSanctionView.Rows[0]["Status"]);
                    strLeaveType = Convert.ToString(dtSanctionView.Rows[0]["Type"]);
                    intNumberOfLeave = Convert.ToInt16(dtSanctionView.Rows[0]["YearSettings_Id"]);
                }
                // Users other than SuperAdmin, including those with HasSpecialRights, get a status
                // from their role toward this employee. SuperAdmin only steps the status: Pending
                // to Forwarded, Forwarded to Approved.
                if (Convert.ToString(Session["UserGroupName"]) != "SuperAdmin")
                {
                    Status = this.GetUpdatedStatusBasedOnSanctioning(Employee_Id);
                }
                else
                {
                    Status = this.GetUpdatedStatus();
                }
                // A button whose CommandName is Rejected overrides the computed status, whatever
                // the role.
                if (btnSaveLeaveSanction.CommandName == "Rejected" || btn.CommandName == "Rejected")
                {
                    Status = "Rejected";
                }
                // Days and leave type id feed the year-closure updates below.
                NumberOfDays = Convert.ToDouble(dtSanctionView.Rows[0]["NumberOfDays"]);
                LeaveTypeId = Convert.ToInt32(dtSanctionView.Rows[0]["LeaveType_id"]);
                
                // checkCurrentleave and RetVal hold the outcome of the borrow checks.
                bool checkCurrentleave = true;
                int RetVal = 0;
                try
                {
                    // Year-closure balances are adjusted only for records whose Type is exactly
                    // Leave.
                    if (strLeaveType == "Leave")
                    {
                        #region YearClosureUpdateforLeaveTransactions
                        // Ordinary leave: approval records the days against the year closure with
                        // mode A.
                        if (Convert.ToString(this.ViewState["StatusBorrow"]) == "False")
                        {
                            if (Status == "Approved")
                            {
                                objLeaveApplicationEventData.UpdateYearClosureByLeaveSanction(NumberOfDays, LeaveTypeId, Employee_Id, "A", Convert.ToInt32(Session["EmpAutoId"]), intNumberOfLeave);
                            }
                        }
                        #endregion
                        #region When Is Borrow Set To True
                        // Borrowed leave is recorded only when the status really changes to
                        // Approved, no current-year application exists for the same dates and
                        // type, and no current-year balance remains. Either failing check shows an
                        // alert and returns from the whole handler, so the remaining selected ids
                        // are skipped and the grid is not bound again.
                        if (Convert.ToString(this.ViewState["StatusBorrow"]) == "True")
                        {
                            DataSet dsleave = new DataSet();
                            double leaveValue = 0;
                            if (Convert.ToString(this.ViewState["StatusOnLoad"]) != Status)
                            {
                                if (Status == "Approved")
                                {
                                    RetVal = objLeaveApplicationEventData.CheckLeaveExistsBeforeBorrow(Leave_FromDate, Leave_ToDate, LeaveTypeId, Employee_Id);
                                    if (RetVal > 0)
                                    {
                                        checkCurrentleave = false;
                                        Message(rm.GetString("Msg_Alreadycurrentyearleaveapplicationsareavailabletoapprovereject", ci));
                                        return;
                                    }
                                    dsleave = objLeaveApplicationEventData.GetRemainingNumberOfLeaves(Employee_Id, LeaveTypeId);
                                    dsleave.Tables[0].TableName = "Details";
                                    if (dsleave.Tables.Count > 0)
                                    {
                                        if (dsleave.Tables[0].Rows.Count > 0)
                                        {
                                            leaveValue = Convert.ToDouble(dsleave.Tables["Details"].Rows[0]["RemainingNoOfLeaves"]);
                                        }
                                    }
                                    if (leaveValue > 0)
                                    {
                                        checkCurrentleave = false;
                                        Message(rm.GetString("Msg_Currentyearquotaavailableforthisleavetype", ci));
                                        return;
                                    }
                                    // When both checks pass, the borrow is recorded with mode AB.
                                    objLeaveApplicationEventData.UpdateYearClosureByLeaveSanction(NumberOfDays, LeaveTypeId, Employee_Id, "AB", Convert.ToInt32(Session["EmpAutoId"]), intNumberOfLeave);
                                }
                            }
                        }
                        #endregion
                    }
                    if (checkCurrentleave)
                    {
                        objLeaveApplicationEventData.UpdateLeaveApplicationSanction(LeaveApplication_Id, Status, Convert.ToInt32(Session["EmpAutoId"]), "Ok"
                         , Convert.ToInt32(Session["EmpAutoId"]));
                    }
                    // Every record that reaches this point gets a conversation entry and a reset
                    // of the processed-data flag for its leave dates, passed with 0.
                    objLeaveApplicationEventData.UpdateLeaveApplicationConversation(LeaveApplication_Id, Status, Convert.ToInt32(Session["EmpAutoId"]), "Ok"
                        , Convert.ToInt32(Session["EmpAutoId"]));
                    objLeaveApplicationEventData.UpdateProcessedDataFlag(Employee_Id, Leave_FromDate, Leave_ToDate, 0);
                    // Both addresses are emptied for each record so that a missing address is not
                    // carried over from the previous employee. Each is taken only when the first
                    // row has a non-null, non-empty EmailId.
                    strEmailIdSanctionAuthority = "";
                    strEmailIdReportingTo = "";
                    ds_EmailIdOfSanctionAuthority = objPermissionEventData.SelectMailIdOfSanctionAuthority(Employee_Id);
                    if (ds_EmailIdOfSanctionAuthority.Tables[0].Rows.Count > 0 && ds_EmailIdOfSanctionAuthority.Tables[0].Rows[0]["EmailId"] != DBNull.Value
                        && Convert.ToString(ds_EmailIdOfSanctionAuthority.Tables[0].Rows[0]["EmailId"]) != string.Empty)
                    {
                        strEmailIdSanctionAuthority = Convert.ToString(ds_EmailIdOfSanctionAuthority.Tables[0].Rows[0]["EmailId"]);
                    }
                    dsEmailIdOfReportingTo = objPermissionEventData.SelectMailIdOfReportingTo(Employee_Id);
                    if (dsEmailIdOfReportingTo.Tables[0].Rows.Count > 0 && dsEmailIdOfReportingTo.Tables[0].Rows[0]["EmailId"] != DBNull.Value
                         && Convert.ToString(dsEmailIdOfReportingTo.Tables[0].Rows[0]["EmailId"]) != string.Empty)
                    {
                        strEmailIdReportingTo = Convert.ToString(dsEmailIdOfReportingTo.Tables[0].Rows[0]["EmailId"]);
                    }
                    #region Mail
                    // Mail is sent only when the isRequiredEmail app setting converts to 1. A
                    // missing setting converts to 0; a non-numeric one throws FormatException,
                    // which the per-record catch shows.
                    if ((Convert.ToInt32(ConfigurationManager.AppSettings.Get("isRequiredEmail")) == 1))
                    {
                        SendMailToApplicant(Convert.ToInt32(Session["LevelId"]), LeaveApplication_Id, empEmailId, strEmailIdReportingTo, strEmailIdSanctionAuthority, EmployeeName, Status, "Ok",
                                   strLeaveApplicationDate, strNoOfDays, Convert.ToString(this.ViewState["LeaveType"]), Convert.ToString(dtSanctionView.Rows[0]["Leave_FromDate"]), Convert.ToString(dtSanctionView.Rows[0]["Leave_ToDate"])
                                   , Convert.ToString(dtSanctionView.Rows[0]["Leave_SessionFrom"]), Convert.ToString(dtSanctionView.Rows[0]["Leave_SessionTo"]), strReason);
                    }
                    #endregion
                    #region SMS
                    // SMS is sent only when the license check for page id 244 is positive and the
                    // template for this status's ForPage name has a true Status column. A status
                    // outside the four listed leaves ForPage empty.
                    try
                    {
                        int blnHaveLicenseSMS = 0;
                        blnHaveLicenseSMS = objClassCommon.CheckPageExistsInLicense(244);
                        if (blnHaveLicenseSMS > 0)
                        {
                            DataSet ds = new DataSet();
                            DataSet dsSmsTemplateStatus = new DataSet();
                            bool blnGetSMSTo = false;
                            string strSMS_PostURL = string.Empty;
                            string strSMS_DestinationKey = string.Empty;
                            string strSMS_MessageKey = string.Empty;
                            string strSMS_RecMobileNo = string.Empty;
                            string strSMS_EmployeeCodeId = string.Empty;
                            string strSMS_EmployeeName = string.Empty;
                            bool blnMatch_RecMobWithOwnMobNo = false;
                            string ForPage = string.Empty;
                            if (Status == "Pending")
                            {
                                ForPage = "Leave Application - Apply";
                            }
                            else if (Status == "Forwarded")
                            {
                                ForPage = "Leave Application - Forward";
                            }
                            else if (Status == "Approved")
                            {
                                ForPage = "Leave Application - Approved";
                            }
                            else if (Status == "Rejected")
                            {
                                ForPage = "Leave Application - Rejected";
                            }
                            // The code reads the template's Status column to decide whether to
                            // send at all, and its ToEmployee column to decide whether the
                            // employee gets a copy.
                            dsSmsTemplateStatus = objsms.GetTemplateStauts(ForPage);
                            if (dsSmsTemplateStatus.Tables.Count > 0 && dsSmsTemplateStatus.Tables[0].Rows.Count > 0 && Convert.ToBoolean(dsSmsTemplateStatus.Tables[0].Rows[0]["Status"]))
                            {
                                ds = objsms.SelectGatewayDetails();
                                if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                                {
                                    // DBNull values pass these null checks, and Convert.ToString
                                    // turns them into empty strings.
                                    if (ds.Tables[0].Rows[0]["ServiceUrl"] != null)
                                    {
                                        strSMS_PostURL = Convert.ToString(ds.Tables[0].Rows[0]["ServiceUrl"]);
                                    }
                                    if (ds.Tables[0].Rows[0]["DestinationKey"] != null)
                                    {
                                        strSMS_DestinationKey = Convert.ToString(ds.Tables[0].Rows[0]["DestinationKey"]);
                                    }
                                    if (ds.Tables[0].Rows[0]["MessageKey"] != null)
                                    {
                                        strSMS_MessageKey = Convert.ToString(ds.Tables[0].Rows[0]["MessageKey"]);
                                    }
                                    if (dsSmsTemplateStatus.Tables[0].Rows[0]["ToEmployee"] != null)
                                    {
                                        blnGetSMSTo = Convert.ToBoolean(dsSmsTemplateStatus.Tables[0].Rows[0]["ToEmployee"]);
                                    }
                                    if (blnGetSMSTo)
                                    {
                                        if (dtSanctionView.Rows.Count > 0)
                                        {
                                            if (dtSanctionView.Rows[0]["Mobile_Number"] != null)
                                            {
                                                strSMS_RecMobileNo = Convert.ToString(dtSanctionView.Rows[0]["Mobile_Number"]);
                                            }
                                            if (dtSanctionView.Rows[0]["Employee_code_id"] != null)
                                            {
                                                strSMS_EmployeeCodeId = Convert.ToString(dtSanctionView.Rows[0]["Employee_code_id"]);
                                            }
                                            if (dtSanctionView.Rows[0]["Employee_FirstName"] != null)
                                            {
                                                strSMS_EmployeeName = Convert.ToString(dtSanctionView.Rows[0]["Employee_FirstName"]);
                                            }
                                        }
                                    }
                                    DataSet dsSMSData = new DataSet();
                                    // Only the part before the first slash of the stored leave
                                    // type goes into the SMS; text without a slash is used whole.
                                    string[] strLeaveTypeSMS = Convert.ToString(this.ViewState["LeaveType"]).Split('/');
                                    // The code reads the message text from table 0 and the
                                    // receivers, with their mobile numbers and swipe card numbers,
                                    // from table 1.
                                    dsSMSData = objsms.GetReceiversDetails(ForPage, strSMS_EmployeeCodeId, EmployeeName, Leave_FromDate + " To " + Leave_ToDate, strLeaveTypeSMS[0], Convert.ToString(strNoOfDays));
                                    if (dsSMSData.Tables.Count > 0)
                                    {
                                        if (dsSMSData.Tables[1].Rows.Count > 0)
                                        {
                                            // Every receiver with a number gets the SMS; a
                                            // receiver without one is logged as not configured. A
                                            // receiver whose SwipeCardNo equals the employee's
                                            // code counts as the employee already having been
                                            // reached.
                                            foreach (DataRow dr in dsSMSData.Tables[1].Rows)
                                            {
                                                if (Convert.ToString(dr["Mobile_Number"]) != "")
                                                {
                                                    blnCheckSMS = objsms.SendSMSNotifications(strSMS_PostURL, strSMS_DestinationKey, strSMS_MessageKey, Convert.ToString(dr["Receivers"]), Convert.ToString(dsSMSData.Tables[0].Rows[0]["Message"]),
                                                    Convert.ToString(dr["Mobile_Number"]), strSMS_EmployeeCodeId, ForPage, Convert.ToString(dr["SwipeCardNo"]));
                                                    if (blnGetSMSTo && (Convert.ToString(dr["SwipeCardNo"]) == strSMS_EmployeeCodeId))
                                                    {
                                                        blnMatch_RecMobWithOwnMobNo = true;
                                                    }
                                                }
                                                else
                                                {
                                                    objsms.InsertLogDetails(ForPage, Convert.ToString(dr["SwipeCardNo"]), strSMS_EmployeeCodeId, false, Convert.ToString(dsSMSData.Tables[0].Rows[0]["Message"]), "Mobile Number is not configured in employee master");
                                                }
                                            }
                                        }
                                        else
                                        {
                                            objsms.InsertLogDetails(ForPage, "", strSMS_EmployeeCodeId, false, Convert.ToString(dsSMSData.Tables[0].Rows[0]["Message"]), "Receivers are not having the configured usergroup");
                                        }
                                        // When ToEmployee is set, the employee gets a separate
                                        // copy unless already reached in the receiver list. A
                                        // missing number is logged instead.
                                        if (blnGetSMSTo)
                                        {
                                            if (strSMS_RecMobileNo != string.Empty && !blnMatch_RecMobWithOwnMobNo)
                                            {
                                                blnCheckSMS = objsms.SendSMSNotifications(strSMS_PostURL, strSMS_DestinationKey, strSMS_MessageKey, strSMS_EmployeeName, Convert.ToString(dsSMSData.Tables[0].Rows[0]["Message"]),
                                                     Convert.ToString(strSMS_RecMobileNo), strSMS_EmployeeCodeId, ForPage, Convert.ToString(strSMS_EmployeeCodeId));
                                            }
                                            else
                                            {
                                                if (strSMS_RecMobileNo == string.Empty && !blnMatch_RecMobWithOwnMobNo)
                                                {
                                                    objsms.InsertLogDetails(ForPage, Convert.ToString(strSMS_EmployeeCodeId), strSMS_EmployeeCodeId, false, Convert.ToString(dsSMSData.Tables[0].Rows[0]["Message"]), "Mobile Number is not configured in employee master");
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                    #endregion
                    // blnCheckSMS reflects only the latest send, and checkEmail stays false once
                    // any mail has failed in this request.
                    if (checkEmail && blnCheckSMS)
                    {
                        // Success is reported with the return URL for the Leave view, and
                        // SanctionSelected 1 makes the next fresh load restore the Leave option
                        // and filters.
                        MessageWithReplace(rm.GetString("Alert_LeaveSanctionApplicationSaved", ci), "TA_UI_Transaction_Sanctions.aspx?Type=Leave");
                        Session["SanctionSelected"] = "1";

                    }
                    else
                    {
                        // Codes of records whose notification failed are collected without
                        // repeats: E01 then E02 gives E01,E02, and a second E01 is skipped.
                        if (NotSendedEmployeeCodeId == "")
                        {
                            NotSendedEmployeeCodeId = Convert.ToString(Employee_Code_Id);
                        }
                        else
                        {
                            string[] stringArray = NotSendedEmployeeCodeId.Split(',');
                            if (stringArray.Length > 0)
                            {
                                int index = Array.IndexOf(stringArray, Employee_Code_Id);
                                if (index <= -1)
                                {
                                    NotSendedEmployeeCodeId = NotSendedEmployeeCodeId + ',' + Convert.ToString(Employee_Code_Id);
                                }
                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    Message(ex.ToString());
                }
            }
            // Bulk sending msg
            if (NotSendedEmployeeCodeId != null)
            {
                // Bulk summary after the loop: one message names the codes whose email failed,
                // whose SMS failed, or both; the selection is emptied and the Leave option is
                // flagged for restore.
                Session["SanctionSelected"] = "1";
                hdnSelectRow.Value = "";
                if (!checkEmail && blnCheckSMS)
                {
                    MessageWithReplace(rm.GetString("Alert_LeaveSanctionApplicationSavedEmailnotsent_Bulk", ci) + NotSendedEmployeeCodeId, "TA_UI_Transaction_Sanctions.aspx?Type=Leave");
                }
                else if (checkEmail && !blnCheckSMS)
                {
                    MessageWithReplace(rm.GetString("Alert_LeaveApplicationSavedbutSMSisnotTriggered1_Bulk", ci) + NotSendedEmployeeCodeId, "TA_UI_Transaction_Sanctions.aspx?Type=Leave");
                }
                else if (NotSendedEmployeeCodeId != "")
                {
                    MessageWithReplace(rm.GetString("Alert_LeaveApplicationSavedbutEmailSMSisNotSend_Bulk", ci) + NotSendedEmployeeCodeId, "TA_UI_Transaction_Sanctions.aspx?Type=Leave");
                }
            }
            else
            {
                Message(rm.GetString("PleaseSelectAnyOneLeaveApplication", ci));
            }
            // The grid is bound again according to the status list's value, with Load so that an
            // empty result shows no alert.
            if (ddlStatus.SelectedItem.Value == "Pending" || ddlStatus.SelectedItem.Value == "Forwarded")
            {
                bindLeaveSanctionDetailsForBulkApproval("Load");
            }
            else
            {
                bindLeaveSanctionDetails("Load");
            }
            // Session LeaveChecked is cleared in both cases.
            if (chkBoxIDs.Length == this.gdLeaveSanctionViewBulk.VisibleRowCount)
            {
                Session["LeaveChecked"] = null;
            }
            else
            {
                Session["LeaveChecked"] = null;
            }
            isClear = false;
        }
        else
        {
            Message(rm.GetString("PleaseSelectAnyOneLeaveApplication", ci));
        }
    }
    /// <summary>
    /// Method for Getting Sanctioning Authority status based on reporting 
    /// </summary>
    /// <param name="appid">Application Id</param>
    /// <returns></returns>
    private string GetUpdatedStatusBasedOnSanctioning(int appid)
    {
        // Starts from Forwarded. With ReportsBasedOn True, the first row for the given id decides:
        // a logged-in employee who is both reporting person and leave sanction authority, or
        // authority only, gives Approved; reporting person only gives Forwarded; neither, or no
        // row, keeps Forwarded. Otherwise the result falls back to GetUpdatedStatus.
        string strStatuschk = "Forwarded"; ;
        if (Convert.ToString(Session["ReportsBasedOn"]) == "True")
        {
            ds_ReportingToSanctionAuthorityList = objLeaveApplicationEventData.GetReportingToSanctionAuthorityforID(appid);
            if (ds_ReportingToSanctionAuthorityList.Tables.Count > 0)
            {
                if (ds_ReportingToSanctionAuthorityList.Tables[0].Rows.Count > 0)
                {
                    // Ids are compared as strings, so Session EmpAutoId must have the same text
                    // form as the Reporting_To and Leave_Sanc_Authority values.
                    if ((Convert.ToString(Session["EmpAutoId"]) == Convert.ToString(ds_ReportingToSanctionAuthorityList.Tables[0].Rows[0]["Reporting_To"]))
                        && (Convert.ToString(Session["EmpAutoId"]) == Convert.ToString(ds_ReportingToSanctionAuthorityList.Tables[0].Rows[0]["Leave_Sanc_Authority"])))
                    {
                        strStatuschk = "Approved";
                    }
                    else if (Convert.ToString(Session["EmpAutoId"]) == Convert.ToString(ds_ReportingToSanctionAuthorityList.Tables[0].Rows[0]["Reporting_To"]))
                    {
                        strStatuschk = "Forwarded";
                    }
                    else if (Convert.ToString(Session["EmpAutoId"]) == Convert.ToString(ds_ReportingToSanctionAuthorityList.Tables[0].Rows[0]["Leave_Sanc_Authority"]))
                    {
                        strStatuschk = "Approved";
                    }
                }
            }
        }
        else
        {
            strStatuschk = this.GetUpdatedStatus();
        }
        return strStatuschk;
    }
    /// <summary>
    /// Manageing status of request
    /// </summary>
    private string GetUpdatedStatus()
    {
        // Steps the class field Status one level and returns it: Pending becomes Forwarded and
        // Forwarded becomes Approved; Approved, Rejected, empty or any other value comes back
        // unchanged. The field itself changes too, so callers must load the record's current
        // status into Status before calling.
        switch (Status)
        {
            case "Forwarded":
                Status = "Approved";
                break;

            case "Pending":
                Status = "Forwarded";
                break;
        }
        return Status;
    }
    /// <summary>
    /// Methodf for approving permission saction and sending mail to employees
    /// </summary>
    protected void btnSavePermission_Click(object sender, EventArgs e)
    {
        // Unlike the leave handler, hdnSelectRow is only checked against the empty string here.
        if (hdnSelectRow.Value != string.Empty)
        {
            string strTotalHours = string.Empty;
            string strPermissionFromTime;
            string strPermissionToTime;
            string strHighLightApplication = string.Empty;
            string strPermissionActualDate = string.Empty;
            DataTable dtapprovedRecords = (DataTable)Session["PermissionChecked"];
            // Ids are split by objLeave.commaStringToArray, not by this class's own helper.
            chkBoxIDs = objLeave.commaStringToArray(hdnSelectRow.Value);
            for (int i = 0; i < chkBoxIDs.Length; i++)
            {
                Permission_Id = Convert.ToInt32(chkBoxIDs[i]);
                dtSanctionView = objPermissionEventData.GetPermissionByPermissionId(Permission_Id);
                if (dtSanctionView.Rows.Count > 0)
                {
                    // DBNull columns are skipped, so the corresponding field keeps whatever value
                    // it held before.
                    if ((dtSanctionView.Rows[0]["EmailId"] != DBNull.Value))
                    {
                        empEmailId = dtSanctionView.Rows[0]["EmailId"].ToString();
                    }
                    if ((dtSanctionView.Rows[0]["Employee_Id"] != DBNull.Value))
                    {
                        Employee_Id = Convert.ToInt32(dtSanctionView.Rows[0]["Employee_Id"]);
                    }
                    if ((dtSanctionView.Rows[0]["Employee_Code_Id"] != DBNull.Value))
                    {
                        Employee_Code_Id = dtSanctionView.Rows[0]["Employee_Code_Id"].ToString();
                    }
                    if ((dtSanctionView.Rows[0]["Employee_FirstName"] != DBNull.Value))
                    {
                        EmployeeName = dtSanctionView.Rows[0]["Employee_FirstName"].ToString();
                    }
                    if ((dtSanctionView.Rows[0]["name"] != DBNull.Value))
                    {
                        strlevelName = dtSanctionView.Rows[0]["name"].ToString();
                    }

                    strReason = dtSanctionView.Rows[0]["Permission_Reason"].ToString();
                    gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
                    gstrTimeFormat = Session["MTimeFormat"].ToString();
                    string strExTimeFormat = "";
                    string strWkTimeFormat = "";
                    // The stored from and to values are split on spaces, and the first two parts,
                    // date and time, are joined again; each value needs at least two parts. The
                    // displayed text is the date in MDateFormat followed by the time in
                    // MTimeFormat.
                    string[] strLIETo = dtSanctionView.Rows[0]["Permission_FromTime"].ToString().Split(" ".ToCharArray());
                    string _dateFrom = strLIETo[0].ToString() + " " + strLIETo[1].ToString();
                    lblPermissionFromTime = Convert.ToDateTime(strLIETo[0]).ToString(Session["MDateFormat"].ToString()) + " " + DateTime.Parse(_dateFrom).ToString(Session["MTimeFormat"].ToString());
                    string[] strLIETos = dtSanctionView.Rows[0]["Permission_ToTime"].ToString().Split(" ".ToCharArray());
                    string _dateFromTo = strLIETos[0].ToString() + " " + strLIETos[1].ToString();
                    lblPermissionToTime = Convert.ToDateTime(strLIETos[0]).ToString(Session["MDateFormat"].ToString()) + " " + DateTime.Parse(_dateFromTo).ToString(Session["MTimeFormat"].ToString());
                    lblPermissionDate = Convert.ToDateTime(dtSanctionView.Rows[0]["Permission_Date"]).ToString(Session["MDateFormat"].ToString());
                    Status = dtSanctionView.Rows[0]["Permission_Status"].ToString();
                    // Both display strings are converted back with DateTimeConvertion in mode B
                    // using the combined date and time format. CalculateNumberOfHoursApplied then
                    // gives hours and minutes, so 10:00 to 12:30 yields 02:30.
                    strExTimeFormat = objClassCommon.DateTimeConvertion(gstrDateFormat + " " + gstrTimeFormat, lblPermissionFromTime, "B");
                    strWkTimeFormat = objClassCommon.DateTimeConvertion(gstrDateFormat + " " + gstrTimeFormat, lblPermissionToTime, "B");
                    string NumberOfHoursApplied = string.Empty;
                    NumberOfHoursApplied = CalculateNumberOfHoursApplied(strExTimeFormat, strWkTimeFormat);
                    // Same role rules as GetUpdatedStatusBasedOnSanctioning, but looked up per
                    // permission id and without the ReportsBasedOn switch. When the user is
                    // neither person, or no row exists, the status just steps with
                    // GetUpdatedStatus.
                    if (Convert.ToString(Session["UserGroupName"]) != "SuperAdmin")
                    {
                        ds_ReportingToSanctionAuthorityList = objLeaveApplicationEventData.SelectReportingToSanctionAuthorityForPermission(Permission_Id);
                        if (ds_ReportingToSanctionAuthorityList.Tables.Count > 0)
                        {
                            if (ds_ReportingToSanctionAuthorityList.Tables[0].Rows.Count > 0)
                            {
                                if ((Convert.ToString(Session["EmpAutoId"]) == Convert.ToString(ds_ReportingToSanctionAuthorityList.Tables[0].Rows[0]["Reporting_To"]))
                                    && (Convert.ToString(Session["EmpAutoId"]) == Convert.ToString(ds_ReportingToSanctionAuthorityList.Tables[0].Rows[0]["Leave_Sanc_Authority"])))
                                {
                                    Status = "Approved";
                                }
                                else if (Convert.ToString(Session["EmpAutoId"]) == Convert.ToString(ds_ReportingToSanctionAuthorityList.Tables[0].Rows[0]["Reporting_To"]))
                                {
                                    Status = "Forwarded";
                                }
                                else if (Convert.ToString(Session["EmpAutoId"]) == Convert.ToString(ds_ReportingToSanctionAuthorityList.Tables[0].Rows[0]["Leave_Sanc_Authority"]))
                                {
                                    Status = "Approved";
                                }
                                else
                                {
                                    Status = this.GetUpdatedStatus();
                                }
                            }
                            else
                            {
                                Status = this.GetUpdatedStatus();
                            }
                        }
                        else
                        {
                            Status = this.GetUpdatedStatus();
                        }
                    }
                    else
                    {
                        Status = this.GetUpdatedStatus();
                    }
                    // Remarks is emptied for the sanction update, while the conversation entry
                    // records OK.
                    Remarks = "";
                    try
                    {
                        // Order per record: conversation entry, then sanction update, then a reset
                        // of the processed-data flag for the single permission date converted with
                        // DateConvertion.
                        objPermissionEventData.UpdatePermissionApplicationConversation(Permission_Id, Status, Convert.ToInt32(Session["EmpAutoId"]), "OK"
                         , Convert.ToInt32(Session["EmpAutoId"]));
                        objPermissionEventData.UpdatePermissionSanction(Permission_Id, Status, Remarks, Convert.ToInt32(Session["EmpAutoId"]));
                        cls_Common objReports = new cls_Common();
                        string FromDatess = objReports.DateConvertion(gstrDateFormat, lblPermissionDate);
                        objLeaveApplicationEventData.UpdateProcessedDataFlag(Employee_Id, FromDatess, FromDatess, 0);
                        ds_EmailIdOfSanctionAuthority = objPermissionEventData.SelectMailIdOfSanctionAuthority(Employee_Id);
                        if (ds_EmailIdOfSanctionAuthority.Tables[0].Rows.Count > 0 && ds_EmailIdOfSanctionAuthority.Tables[0].Rows[0]["EmailId"] != DBNull.Value && ds_EmailIdOfSanctionAuthority.Tables[0].Rows[0]["EmailId"].ToString() != "")
                        {
                            strEmailIdSanctionAuthority = ds_EmailIdOfSanctionAuthority.Tables[0].Rows[0]["EmailId"].ToString();
                        }
                        dsEmailIdOfReportingTo = objPermissionEventData.SelectMailIdOfReportingTo(Employee_Id);
                        // This local strEmailIdReportingTo hides the class field of the same name
                        // inside the try block; only the local value reaches the mail helper.
                        string strEmailIdReportingTo = string.Empty;
                        if (dsEmailIdOfReportingTo.Tables[0].Rows.Count > 0 && dsEmailIdOfReportingTo.Tables[0].Rows[0]["EmailId"] != DBNull.Value
                         && dsEmailIdOfReportingTo.Tables[0].Rows[0]["EmailId"].ToString() != String.Empty)
                        {
                            strEmailIdReportingTo = dsEmailIdOfReportingTo.Tables[0].Rows[0]["EmailId"].ToString();
                        }
                        if ((Convert.ToInt32(ConfigurationManager.AppSettings.Get("isRequiredEmail")) == 1))
                        {
                            // The reason is passed in the Remarks slot, which the mail places
                            // under Reason; the hours come from the calculation above.
                            SendMailToApplicantPermission(empEmailId, strEmailIdReportingTo, strEmailIdSanctionAuthority, Status, strReason, Employee_Code_Id, NumberOfHoursApplied, strlevelName, EmployeeName);
                        }
                        #region SMS
                        try
                        {
                            int blnHaveLicenseSMS = 0;
                            blnHaveLicenseSMS = objClassCommon.CheckPageExistsInLicense(244);
                            if (blnHaveLicenseSMS > 0)
                            {
                                DataSet ds = new DataSet();
                                DataSet dsSmsTemplateStatus = new DataSet();
                                bool blnGetSMSTo = false;
                                string strSMS_PostURL = string.Empty;
                                string strSMS_DestinationKey = string.Empty;
                                string strSMS_MessageKey = string.Empty;
                                string strSMS_RecMobileNo = string.Empty;
                                string strOwnMsg = string.Empty;
                                string strOwnMobileNo = string.Empty;
                                bool blnMatch_RecMobWithOwnMobNo = false;
                                string ForPage = string.Empty;
                                if (Status == "Pending")
                                {
                                    ForPage = "Permission Application - Apply";
                                }
                                else if (Status == "Forwarded")
                                {
                                    ForPage = "Permission Application - Forward";
                                }
                                else if (Status == "Approved")
                                {
                                    ForPage = "Permission Application - Approved";
                                }
                                else if (Status == "Rejected")
                                {
                                    ForPage = "Permission Application - Rejected";
                                }
                                dsSmsTemplateStatus = objsms.GetTemplateStauts(ForPage);
                                if (dsSmsTemplateStatus.Tables.Count > 0 && dsSmsTemplateStatus.Tables[0].Rows.Count > 0 && Convert.ToBoolean(dsSmsTemplateStatus.Tables[0].Rows[0]["Status"]))
                                {
                                    ds = objsms.SelectGatewayDetails();
                                    if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                                    {
                                        if (ds.Tables[0].Rows[0]["ServiceUrl"] != null)
                                        {
                                            strSMS_PostURL = Convert.ToString(ds.Tables[0].Rows[0]["ServiceUrl"]);
                                        }
                                        if (ds.Tables[0].Rows[0]["DestinationKey"] != null)
                                        {
                                            strSMS_DestinationKey = Convert.ToString(ds.Tables[0].Rows[0]["DestinationKey"]);
                                        }
                                        if (ds.Tables[0].Rows[0]["MessageKey"] != null)
                                        {
                                            strSMS_MessageKey = Convert.ToString(ds.Tables[0].Rows[0]["MessageKey"]);
                                        }
                                        if (dsSmsTemplateStatus.Tables[0].Rows[0]["ToEmployee"] != null)
                                        {
                                            blnGetSMSTo = Convert.ToBoolean(dsSmsTemplateStatus.Tables[0].Rows[0]["ToEmployee"]);
                                        }
                                        // Mobile number and first name for the employee's own SMS
                                        // are read whether or not ToEmployee is set.
                                        if (dtSanctionView.Rows.Count > 0)
                                        {
                                            if (dtSanctionView.Rows[0]["Mobile_Number"] != null)
                                            {
                                                strSMS_RecMobileNo = Convert.ToString(dtSanctionView.Rows[0]["Mobile_Number"]);
                                            }
                                            if (dtSanctionView.Rows[0]["Employee_FirstName"] != null)
                                            {
                                                EmployeeName = Convert.ToString(dtSanctionView.Rows[0]["Employee_FirstName"]);
                                            }
                                        }
                                        DataSet dsSMSData = new DataSet();
                                        // The SMS text is built from the from-to times and the
                                        // hours applied; the leave type slot is empty.
                                        dsSMSData = objsms.GetReceiversDetails(ForPage, Employee_Code_Id, EmployeeName, lblPermissionFromTime + " To " + lblPermissionToTime, "", Convert.ToString(NumberOfHoursApplied));
                                        if (dsSMSData.Tables.Count > 0)
                                        {
                                            if (dsSMSData.Tables[1].Rows.Count > 0)
                                            {
                                                foreach (DataRow dr in dsSMSData.Tables[1].Rows)
                                                {
                                                    if (Convert.ToString(dr["Mobile_Number"]) != "")
                                                    {
                                                        blnCheckSMS = objsms.SendSMSNotifications(strSMS_PostURL, strSMS_DestinationKey, strSMS_MessageKey, Convert.ToString(dr["Receivers"]), Convert.ToString(dsSMSData.Tables[0].Rows[0]["Message"]),
                                                        Convert.ToString(dr["Mobile_Number"]), Employee_Code_Id, ForPage, Convert.ToString(dr["SwipeCardNo"]));
                                                        if (blnGetSMSTo && (Convert.ToString(dr["SwipeCardNo"]) == Employee_Code_Id))
                                                        {
                                                            blnMatch_RecMobWithOwnMobNo = true;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        objsms.InsertLogDetails(ForPage, Convert.ToString(dr["SwipeCardNo"]), Employee_Code_Id, false, Convert.ToString(dsSMSData.Tables[0].Rows[0]["Message"]), "Mobile Number is not configured in employee master");
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                objsms.InsertLogDetails(ForPage, "", Employee_Code_Id, false, Convert.ToString(dsSMSData.Tables[0].Rows[0]["Message"]), "Receivers are not having the configured usergroup");
                                            }
                                            if (blnGetSMSTo)
                                            {
                                                if (strSMS_RecMobileNo != string.Empty && !blnMatch_RecMobWithOwnMobNo)
                                                {
                                                    blnCheckSMS = objsms.SendSMSNotifications(strSMS_PostURL, strSMS_DestinationKey, strSMS_MessageKey, EmployeeName, Convert.ToString(dsSMSData.Tables[0].Rows[0]["Message"]),
                                                    Convert.ToString(strSMS_RecMobileNo), Employee_Code_Id, ForPage, Convert.ToString(Employee_Code_Id));
                                                }
                                                else
                                                {
                                                    if (strSMS_RecMobileNo == string.Empty && !blnMatch_RecMobWithOwnMobNo)
                                                    {
                                                        objsms.InsertLogDetails(ForPage, Convert.ToString(Employee_Code_Id), Employee_Code_Id, false, Convert.ToString(dsSMSData.Tables[0].Rows[0]["Message"]), "Mobile Number is not configured in employee master");
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            throw ex;
                        }
                        #endregion
                        // On mail success the selection is cleared and success is reported with
                        // the Permission return URL inside the loop, once per record.
                        // SanctionSelected 2 restores the Permission option on the next fresh
                        // load.
                        if (checkEmail)
                        {
                            hdnSelectRow.Value = "";
                            MessageWithReplace(rm.GetString("Alert_PermissionApplicationsavedSanction", ci), "TA_UI_Transaction_Sanctions.aspx?Type=Permission");
                            Session["SanctionSelected"] = "2";
                        }
                        else
                        {
                            if (NotSendedEmployeeCodeId == "")
                            {
                                NotSendedEmployeeCodeId = Employee_Code_Id;
                            }
                            else
                            {
                                string[] stringArray = NotSendedEmployeeCodeId.Split(',');
                                if (stringArray.Length > 0)
                                {
                                    int index = Array.IndexOf(stringArray, Employee_Code_Id);
                                    if (index <= -1)
                                    {
                                        NotSendedEmployeeCodeId = NotSendedEmployeeCodeId + ',' + Employee_Code_Id;
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Message(ex.ToString());
                    }
                }
            }
            // The grid is bound again with isload, which is not Unload, so no empty-result alert
            // appears. Any failed codes are then reported together in one message.
            this.BindPermissionSanction("isload");
            if (NotSendedEmployeeCodeId != "")
            {
                hdnSelectRow.Value = "";
                MessageWithReplace(rm.GetString("Alert_PermissionApplicationsavedEmailnotsent_BulkSanction", ci) + NotSendedEmployeeCodeId, "TA_UI_Transaction_Sanctions.aspx?Type=Permission");
                Session["SanctionSelected"] = "2";
            }
        }
        else
        {
            Message(rm.GetString("Alert_SelectAnyOneApplication", ci));
        }

    }
    protected void btnSaveOndutySanction_Click(object sender, EventArgs e)
    {
        string strOnDutyReason = "";
        cls_Common obj_com = new cls_Common();
        DataTable dtmanualApplications = new DataTable();
        DataSet dsEmployeeGroup = new DataSet();

        // hdnSelectRow holds the selected on-duty entry ids; an empty value only shows an alert.
        if (hdnSelectRow.Value != "")
        {
            string OndutyStatus = "";
            chkBoxIDs = objLeave.commaStringToArray(hdnSelectRow.Value);
            for (int i = 0; i < chkBoxIDs.Length; i++)
            {
                gintManualTimeEntryId = Convert.ToInt32(chkBoxIDs[i]);
                // The entry id is also kept in ViewState under Permission_Id.
                this.ViewState["Permission_Id"] = gintManualTimeEntryId;
                dsEmployeeGroup = objManualEntryEventData.SelectODEntryById(gintManualTimeEntryId);
                dtmanualApplications = dsEmployeeGroup.Tables[0];
                if (dtmanualApplications.Rows.Count > 0)
                {

                    // Convert.ToInt16 limits employee ids here to 32767; a larger id throws
                    // OverflowException.
                    Int16 iEmpID = Convert.ToInt16(dsEmployeeGroup.Tables[0].Rows[0]["Employee_Id"]);
                    // Status and OndutyStatus both start as the stored status. OndutyStatus keeps
                    // it so that a real change can be detected after Status is worked out again.
                    Status = OndutyStatus = Convert.ToString(dsEmployeeGroup.Tables[0].Rows[0]["Onduty_Status"]);
                    strOnDutyReason = Convert.ToString(dsEmployeeGroup.Tables[0].Rows[0]["Onduty_Reason"]);
                    int companyLevelId = 0;
                    string strPermissionActualDate = string.Empty;
                    // UpdatedManualTimeEntryStatus reads this table from Session and then clears
                    // it.
                    this.Session["dtSanctionView"] = dtmanualApplications;

                    // Role rules match the permission handler, looked up with
                    // GetReportingToSanctionAuthorityforID on the employee id; SuperAdmin only
                    // steps the status.
                    if (Convert.ToString(Session["UserGroupName"]) != "SuperAdmin")
                    {
                        ds_ReportingToSanctionAuthorityList = objLeaveApplicationEventData.GetReportingToSanctionAuthorityforID(iEmpID);
                        if (ds_ReportingToSanctionAuthorityList.Tables.Count > 0)
                        {
                            if (ds_ReportingToSanctionAuthorityList.Tables[0].Rows.Count > 0)
                            {
                                if ((Convert.ToString(Session["EmpAutoId"]) == Convert.ToString(ds_ReportingToSanctionAuthorityList.Tables[0].Rows[0]["Reporting_To"]))
                                    && (Convert.ToString(Session["EmpAutoId"]) == Convert.ToString(ds_ReportingToSanctionAuthorityList.Tables[0].Rows[0]["Leave_Sanc_Authority"])))
                                {
                                    Status = "Approved";
                                }
                                else if (Convert.ToString(Session["EmpAutoId"]) == Convert.ToString(ds_ReportingToSanctionAuthorityList.Tables[0].Rows[0]["Reporting_To"]))
                                {
                                    Status = "Forwarded";
                                }
                                else if (Convert.ToString(Session["EmpAutoId"]) == Convert.ToString(ds_ReportingToSanctionAuthorityList.Tables[0].Rows[0]["Leave_Sanc_Authority"]))
                                {
                                    Status = "Approved";
                                }
                                else
                                {
                                    Status = this.GetUpdatedStatus();
                                }
                            }
                            else
                            {
                                Status = this.GetUpdatedStatus();
                            }
                        }
                        else
                        {
                            Status = this.GetUpdatedStatus();
                        }
                    }
                    else
                    {
                        Status = this.GetUpdatedStatus();
                    }
                    string EmployeeCode = dtmanualApplications.Rows[0]["Employee_Code_Id"].ToString();
                    DataSet ds = new DataSet();
                    // Employee details give the full name, level name, the employee's, approval
                    // authority's and reporting person's addresses, and the company level id used
                    // in the approval link. When no row comes back these fields keep earlier
                    // values and companyLevelId stays 0.
                    ds = objLeaveApplicationEventData.GetEmployeeDetails((int)iEmpID);
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        strEmpFirstName = Convert.ToString(ds.Tables[0].Rows[0]["Employee_FirstName"]);
                        strEmpLastName = Convert.ToString(ds.Tables[0].Rows[0]["Employee_LastName"]);
                        strEmployeeCodeId = Convert.ToString(ds.Tables[0].Rows[0]["Employee_Code_Id"]);
                        strEmployeeName = strEmpFirstName + " " + strEmpLastName;
                        strlevelName = Convert.ToString(ds.Tables[0].Rows[0]["levelName"]);
                        strEmployeeEmailId = Convert.ToString(ds.Tables[0].Rows[0]["EmailID"]);
                        strEmailIdSanctioningAuthority = Convert.ToString(ds.Tables[0].Rows[0]["ApprovalAuthorityEmailID"]);
                        strEmailIdReportingTo = Convert.ToString(ds.Tables[0].Rows[0]["ReportingToEmailID"]);
                        companyLevelId = Convert.ToInt32(ds.Tables[0].Rows[0]["LevelID"]);
                    }
                    // The update is written even when the status did not change, for example a
                    // SuperAdmin saving an entry that is already Approved; notifications go out
                    // only when it did change.
                    UpdatedManualTimeEntryStatus(Status);
                    if (OndutyStatus != Status)
                    {
                        if ((Convert.ToInt32(ConfigurationManager.AppSettings.Get("isRequiredEmail")) == 1))
                        {
                            // The approval authority address is passed as SanctionMailId.
                            // SendMailOnduty compares against the field strEmailIdReportingTo,
                            // which was just set to the same value passed here as ToMailId.
                            SendMailOnduty((int)gintManualTimeEntryId, companyLevelId, strEmployeeEmailId, strEmailIdReportingTo,
                             strEmailIdSanctioningAuthority, dtmanualApplications.Rows[0]["Onduty_FromDate"].ToString(), dtmanualApplications.Rows[0]["Onduty_FromTime"].ToString()
                           , dtmanualApplications.Rows[0]["Onduty_ToDate"].ToString(), dtmanualApplications.Rows[0]["Onduty_ToTime"].ToString(),
                            dtmanualApplications.Rows[0]["Onduty_EntryDate"].ToString(), strEmployeeName, strEmployeeCodeId, strOnDutyReason, strlevelName, Status);
                        }
                        #region SMS
                        // SMS errors here are shown as a message and do not stop the next entry,
                        // unlike the leave and permission handlers, where they travel on to the
                        // per-record catch.
                        try
                        {
                            int blnHaveLicenseSMS = 0;
                            blnHaveLicenseSMS = obj_com.CheckPageExistsInLicense(244);
                            if (blnHaveLicenseSMS > 0)
                            {
                                DataSet dsGateway = new DataSet();
                                DataSet dsSmsTemplateStatus = new DataSet();
                                bool blnGetSMSTo = false;
                                string strSMS_PostURL = string.Empty;
                                string strSMS_DestinationKey = string.Empty;
                                string strSMS_MessageKey = string.Empty;
                                string strSMS_RecMobileNo = string.Empty;
                                bool blnMatch_RecMobWithOwnMobNo = false;
                                string ForPage = string.Empty;
                                if (Status == "Pending")
                                {
                                    ForPage = "OnDuty - Apply";
                                }
                                else if (Status == "Forwarded")
                                {
                                    ForPage = "OnDuty - Forward";
                                }
                                else if (Status == "Approved")
                                {
                                    ForPage = "OnDuty - Approved";
                                }
                                else if (Status == "Rejected")
                                {
                                    ForPage = "OnDuty - Rejected";
                                }
                                dsSmsTemplateStatus = objsms.GetTemplateStauts(ForPage);
                                if (dsSmsTemplateStatus.Tables.Count > 0 && dsSmsTemplateStatus.Tables[0].Rows.Count > 0 && Convert.ToBoolean(dsSmsTemplateStatus.Tables[0].Rows[0]["Status"]))
                                {
                                    dsGateway = objsms.SelectGatewayDetails();
                                    if (dsGateway.Tables.Count > 0 && dsGateway.Tables[0].Rows.Count > 0)
                                    {
                                        if (dsGateway.Tables[0].Rows[0]["ServiceUrl"] != null)
                                        {
                                            strSMS_PostURL = Convert.ToString(dsGateway.Tables[0].Rows[0]["ServiceUrl"]);
                                        }
                                        if (dsGateway.Tables[0].Rows[0]["DestinationKey"] != null)
                                        {
                                            strSMS_DestinationKey = Convert.ToString(dsGateway.Tables[0].Rows[0]["DestinationKey"]);
                                        }
                                        if (dsGateway.Tables[0].Rows[0]["MessageKey"] != null)
                                        {
                                            strSMS_MessageKey = Convert.ToString(dsGateway.Tables[0].Rows[0]["MessageKey"]);
                                        }
                                        if (dsSmsTemplateStatus.Tables[0].Rows[0]["ToEmployee"] != null)
                                        {
                                            blnGetSMSTo = Convert.ToBoolean(dsSmsTemplateStatus.Tables[0].Rows[0]["ToEmployee"]);
                                        }
                                        if (blnGetSMSTo)
                                        {
                                            if (dtmanualApplications.Rows.Count > 0)
                                            {
                                                if (dtmanualApplications.Rows[0]["Mobile_Number"] != null)
                                                {
                                                    strSMS_RecMobileNo = Convert.ToString(dtmanualApplications.Rows[0]["Mobile_Number"]);
                                                }
                                            }
                                        }
                                        if (dtmanualApplications.Rows.Count > 0)
                                        {
                                            if (dtmanualApplications.Rows[0]["Employee_Name"] != null)
                                            {
                                                EmployeeName = Convert.ToString(dtmanualApplications.Rows[0]["Employee_Name"]);
                                            }
                                        }
                                        DataSet dsSMSData = new DataSet();
                                        // The date-time text uses TimeFormatMail, which
                                        // SendMailOnduty sets. With email off the field is still
                                        // empty, and DateTime.ToString with an empty format falls
                                        // back to the general format.
                                        dsSMSData = objsms.GetReceiversDetails(ForPage, strEmployeeCodeId, strEmpFirstName, Convert.ToString(dtmanualApplications.Rows[0]["Onduty_FromDate"]) + " " + Convert.ToDateTime(dtmanualApplications.Rows[0]["Onduty_FromTime"]).ToString(TimeFormatMail) + " To " + Convert.ToString(dtmanualApplications.Rows[0]["Onduty_ToDate"]) + " "
                                            + Convert.ToDateTime(dtmanualApplications.Rows[0]["Onduty_ToTime"].ToString()).ToString(TimeFormatMail), "", Convert.ToString(""));
                                        if (dsSMSData.Tables.Count > 0)
                                        {
                                            if (dsSMSData.Tables[1].Rows.Count > 0)
                                            {
                                                foreach (DataRow dr in dsSMSData.Tables[1].Rows)
                                                {
                                                    if (Convert.ToString(dr["Mobile_Number"]) != "")
                                                    {
                                                        blnCheckSMS = objsms.SendSMSNotifications(strSMS_PostURL, strSMS_DestinationKey, strSMS_MessageKey, Convert.ToString(dr["Receivers"]), Convert.ToString(dsSMSData.Tables[0].Rows[0]["Message"]),
                                                        Convert.ToString(dr["Mobile_Number"]), strEmployeeCodeId, ForPage, Convert.ToString(dr["SwipeCardNo"]));
                                                        if (blnGetSMSTo && (Convert.ToString(dr["SwipeCardNo"]) == Employee_Code_Id))
                                                        {
                                                            blnMatch_RecMobWithOwnMobNo = true;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        objsms.InsertLogDetails(ForPage, Convert.ToString(dr["SwipeCardNo"]), Employee_Code_Id, false, Convert.ToString(dsSMSData.Tables[0].Rows[0]["Message"]), "Mobile Number is not configured in employee master");
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                objsms.InsertLogDetails(ForPage, "", Employee_Code_Id, false, Convert.ToString(dsSMSData.Tables[0].Rows[0]["Message"]), "Receivers are not having the configured usergroup");
                                            }
                                        }
                                        if (blnGetSMSTo)
                                        {
                                            if (strSMS_RecMobileNo != string.Empty && !blnMatch_RecMobWithOwnMobNo)
                                            {
                                                blnCheckSMS = objsms.SendSMSNotifications(strSMS_PostURL, strSMS_DestinationKey, strSMS_MessageKey, EmployeeName, Convert.ToString(dsSMSData.Tables[0].Rows[0]["Message"]),
                                                  Convert.ToString(strSMS_RecMobileNo), strEmployeeCodeId, ForPage, Convert.ToString(strEmployeeCodeId));
                                            }
                                            else
                                            {
                                                if (strSMS_RecMobileNo == string.Empty && !blnMatch_RecMobWithOwnMobNo)
                                                {
                                                    objsms.InsertLogDetails(ForPage, Convert.ToString(Employee_Code_Id), Employee_Code_Id, false, Convert.ToString(dsSMSData.Tables[0].Rows[0]["Message"]), "Mobile Number is not configured in employee master");
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Message(ex.ToString());
                        }
                        #endregion
                    }
                }
            }
            // InsertCount counts entries updated by UpdatedManualTimeEntryStatus. With any update,
            // the grid is bound again without an empty-result alert, success is reported with the
            // Onduty return URL, and SanctionSelected 3 is set.
            if (InsertCount > 0)
            {
                this.Session["dtSanctionView"] = null;
                this.BindOndutySanctionDetails("");
                MessageWithReplace(rm.GetString("Alert_OndutyApplicationsavedSanction", ci), "TA_UI_Transaction_Sanctions.aspx?Type=Onduty");
                Session["SanctionSelected"] = "3";
            }
        }
        else
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_Selectanyentrytochangestatus", ci) + "');", true);
    }
    #endregion

    #region RowColored
    protected void deletethis_CheckedChanged(object sender, EventArgs e)
    {
    }
    /// <summary>
    /// Standard GridView row event: reformats each data row's application date and duration into
    /// MDateFormat.
    /// </summary>
    protected void gdLeaveSanctionView_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            Label lbl_LeaveApplicationDate = (Label)e.Row.Cells[1].FindControl("Label1");
            DateTime lv_LeaveApplicationDate = Convert.ToDateTime(lbl_LeaveApplicationDate.Text);
            string lv_AppDate = lv_LeaveApplicationDate.ToString(Session["MDateFormat"].ToString());
            lbl_LeaveApplicationDate.Text = lv_AppDate;
            e.Row.Cells[1].Controls.Add(lbl_LeaveApplicationDate);

            Label lbl_Duration = (Label)e.Row.Cells[2].FindControl("Label3");
            // Splitting on the characters space and hyphen turns "01/05/2024 - 03/05/2024" into
            // the from date, two empty strings and the to date, so index 3 holds the end date.
            // Dates that themselves contain spaces or hyphens shift the parts.
            string[] strDurationArr = lbl_Duration.Text.Split(" - ".ToCharArray());
            DateTime lv_DateFrom = Convert.ToDateTime(strDurationArr[0]);
            string fromdate = lv_DateFrom.ToString(Session["MDateFormat"].ToString());
            DateTime lv_DateTo = Convert.ToDateTime(strDurationArr[3]);
            string todate = lv_DateTo.ToString(Session["MDateFormat"].ToString());
            lbl_Duration.Text = fromdate + " - " + todate;
            e.Row.Cells[2].Controls.Add(lbl_Duration);

            // commonRowDataBound changes the label only when its text equals one of the four raw
            // status words.
            Label lbl_Status = (Label)e.Row.Cells[1].FindControl("Label1");
            commonRowDataBound(lbl_Status);
        }
    }
    /// <summary>
    /// Maps the raw status words to localized captions; a null label, or any other text, is left
    /// alone.
    /// </summary>
    private void commonRowDataBound(Label lblStatus)
    {
        if (lblStatus != null)
        {
            switch (lblStatus.Text)
            {
                case "Approved":
                    lblStatus.Text = rm.GetString("btn_Approved", ci);
                    break;
                case "Forwarded":
                    lblStatus.Text = rm.GetString("btn_Forwarded", ci);
                    break;
                case "Pending":
                    lblStatus.Text = rm.GetString("btn_Pending", ci);
                    break;
                case "Rejected":
                    lblStatus.Text = rm.GetString("btn_Reject", ci);
                    break;
            }
        }
    }
    #endregion
    #region Sorting
    /// <summary>
    /// Binds the requested page from the table kept in Session["DataLeaveSanction"].
    /// </summary>
    protected void gdLeaveSanctionView_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        this.gdLeaveSanctionView.PageIndex = e.NewPageIndex;
        this.gdLeaveSanctionView.DataSource = this.Session["DataLeaveSanction"];
        this.gdLeaveSanctionView.DataBind();
    }
    /// <summary>
    /// Sorts a DataView over the cached Session table and binds the plain leave grid to it; column
    /// Employee_Code_Id with Asc gives the sort string "Employee_Code_Id Asc".
    /// </summary>
    public void SortGrid(string SortColumn, string SortOrder)
    {
        DataTable dtGetPermissionSanctionDetails = new DataTable();
        DataView dvGetPermissionSanctionDetails = new DataView();
        dtGetPermissionSanctionDetails = (DataTable)this.Session["DataLeaveSanction"];
        dvGetPermissionSanctionDetails.Table = dtGetPermissionSanctionDetails;
        dvGetPermissionSanctionDetails.Sort = SortColumn + " " + SortOrder;
        gdLeaveSanctionView.DataSource = dvGetPermissionSanctionDetails;
        gdLeaveSanctionView.DataBind();
    }
    protected void gdLeaveSanctionView_Sorting(object sender, GridViewSortEventArgs e)
    {
        ViewState["SortExpression"] = e.SortExpression;
        // The order toggles with each click and is kept in a Session key shared with the bulk
        // leave grid: empty becomes Asc, Asc becomes Desc, Desc becomes Asc.
        if (Convert.ToString(Session["SortOrderLeaveSanction"]) == string.Empty)
        {
            Session["SortOrderLeaveSanction"] = "Asc";
        }
        else if (Convert.ToString(Session["SortOrderLeaveSanction"]) == "Asc")
        {
            Session["SortOrderLeaveSanction"] = "Desc";
        }
        else
        {
            Session["SortOrderLeaveSanction"] = "Asc";
        }
        SortGrid(e.SortExpression, Convert.ToString(Session["SortOrderLeaveSanction"]));
    }
    /// <summary>
    /// After paging, the last sort expression and order are applied again so the new page keeps the
    /// chosen order.
    /// </summary>
    protected void gdLeaveSanctionView_PageIndexChanged(object sender, EventArgs e)
    {
        try
        {
            if ((ViewState["SortExpression"] != null))
            {
                string strSortExpression = Convert.ToString(ViewState["SortExpression"]);
                string strOrderBy = Convert.ToString(Session["SortOrderLeaveSanction"]);
                SortGrid(strSortExpression, strOrderBy);
            }
        }
        catch (Exception ex)
        {
            Message(ex.ToString());
        }
    }
    /// <summary>
    /// DevExpress row event for data rows. The resource manager and all captions are reloaded for
    /// every row, then the date and duration labels in the row template are reformatted into
    /// MDateFormat with the same split rule as the GridView handler.
    /// </summary>
    protected void gdLeaveSanctionView_HtmlRowCreated(object sender, ASPxGridViewTableRowEventArgs e)
    {
        if (e.RowType == GridViewRowType.Data)
        {
            source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
            rm = new ResourceManager(source_Language, System.Reflection.Assembly.Load("App_GlobalResources"));
            ci = Thread.CurrentThread.CurrentCulture;
            LoadStrings(ci);
            Label lbl_LeaveApplicationDate = (Label)gdLeaveSanctionView.FindRowCellTemplateControl(e.VisibleIndex, null, "Label1");
            DateTime lv_LeaveApplicationDate = Convert.ToDateTime(lbl_LeaveApplicationDate.Text);
            string lv_AppDate = lv_LeaveApplicationDate.ToString(Session["MDateFormat"].ToString());
            lbl_LeaveApplicationDate.Text = lv_AppDate;

            Label lbl_Duration = (Label)gdLeaveSanctionView.FindRowCellTemplateControl(e.VisibleIndex, null, "Label3");
            string[] strDurationArr = lbl_Duration.Text.Split(" - ".ToCharArray());
            DateTime lv_DateFrom = Convert.ToDateTime(strDurationArr[0]);
            string fromdate = lv_DateFrom.ToString(Session["MDateFormat"].ToString());
            DateTime lv_DateTo = Convert.ToDateTime(strDurationArr[3]);
            string todate = lv_DateTo.ToString(Session["MDateFormat"].ToString());
            lbl_Duration.Text = fromdate + " - " + todate;

            Label lbl_Status = (Label)e.Row.Cells[1].FindControl("Label1");
            commonRowDataBound(lbl_Status);
        }
    }
    #endregion
    #region Leave Bulk
    #region Sorting
    /// <summary>
    /// Bulk counterpart of SortGrid, sorting the table cached in Session["DataLeaveSanctionBulk"].
    /// </summary>
    public void SortGridBulk(string SortColumn, string SortOrder)
    {
        DataTable dtGetPermissionSanctionDetails = new DataTable();
        DataView dvGetPermissionSanctionDetails = new DataView();
        dtGetPermissionSanctionDetails = (DataTable)this.Session["DataLeaveSanctionBulk"];
        dvGetPermissionSanctionDetails.Table = dtGetPermissionSanctionDetails;
        dvGetPermissionSanctionDetails.Sort = SortColumn + " " + SortOrder;
        gdLeaveSanctionViewBulk.DataSource = dvGetPermissionSanctionDetails;
        gdLeaveSanctionViewBulk.DataBind();
    }
    protected void gdLeaveSanctionViewBulk_PageIndexChanged(object sender, EventArgs e)
    {
        try
        {
            if ((ViewState["SortExpression"] != null))
            {
                string strSortExpression = Convert.ToString(ViewState["SortExpression"]);
                string strOrderBy = Convert.ToString(Session["SortOrderLeaveSanction"]);
                SortGridBulk(strSortExpression, strOrderBy);
            }
        }
        catch (Exception ex)
        {
            Message(ex.ToString());
        }
    }
    #endregion
    #region RowColored
    /// <summary>
    /// Same date, duration and status treatment for the bulk grid, with the status label named
    /// Label2.
    /// </summary>
    protected void gdLeaveSanctionViewBulk_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            Label lbl_LeaveApplicationDate = (Label)e.Row.Cells[1].FindControl("Label1");
            DateTime lv_LeaveApplicationDate = Convert.ToDateTime(lbl_LeaveApplicationDate.Text);
            string lv_AppDate = lv_LeaveApplicationDate.ToString(Convert.ToString(Session["MDateFormat"]));
            lbl_LeaveApplicationDate.Text = lv_AppDate;

            Label lbl_Duration = (Label)e.Row.Cells[1].FindControl("Label3");
            string[] strDurationArr = lbl_Duration.Text.Split(" - ".ToCharArray());
            DateTime lv_DateFrom = Convert.ToDateTime(strDurationArr[0]);
            string fromdate = lv_DateFrom.ToString(Convert.ToString(Session["MDateFormat"]));
            DateTime lv_DateTo = Convert.ToDateTime(strDurationArr[3]);
            string todate = lv_DateTo.ToString(Convert.ToString(Session["MDateFormat"]));
            lbl_Duration.Text = fromdate + " - " + todate;

            Label lbl_Status = (Label)e.Row.Cells[1].FindControl("Label2");
            commonRowDataBound(lbl_Status);
        }
    }
    #endregion
    #region Paging&Sorting
    protected void gdLeaveSanctionViewBulk_Sorting(object sender, GridViewSortEventArgs e)
    {
        ViewState["SortExpression"] = e.SortExpression;
        if (Convert.ToString(Session["SortOrderLeaveSanction"]) == string.Empty)
        {
            Session["SortOrderLeaveSanction"] = "Asc";
        }
        else if (Convert.ToString(Session["SortOrderLeaveSanction"]) == "Asc")
        {
            Session["SortOrderLeaveSanction"] = "Desc";
        }
        else
        {
            Session["SortOrderLeaveSanction"] = "Asc";
        }
        SortGridBulk(e.SortExpression, Convert.ToString(Session["SortOrderLeaveSanction"]));
    }
    #endregion
    /// <summary>
    /// Writes the formatted application date into cell 3 and the duration, read from the row's
    /// Duration field, into cell 4; these indexes follow the bulk grid's column order.
    /// </summary>
    protected void gdLeaveSanctionViewBulk_HtmlRowCreated(object sender, ASPxGridViewTableRowEventArgs e)
    {
        if (e.RowType == GridViewRowType.Data)
        {
            source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
            rm = new ResourceManager(source_Language, System.Reflection.Assembly.Load("App_GlobalResources"));
            ci = Thread.CurrentThread.CurrentCulture;
            Label lbl_LeaveApplicationDate = (Label)gdLeaveSanctionViewBulk.FindRowCellTemplateControl(e.VisibleIndex, null, "Label1");
            DateTime lv_LeaveApplicationDate = Convert.ToDateTime(lbl_LeaveApplicationDate.Text);
            string lv_AppDate = lv_LeaveApplicationDate.ToString(Convert.ToString(Session["MDateFormat"]));
            e.Row.Cells[3].Text = lv_AppDate;
            string strDuration = Convert.ToString(e.GetValue("Duration"));
            string[] LeaveArr = strDuration.Split(" - ".ToCharArray());
            DateTime lv_LeaveDateFrom = Convert.ToDateTime(LeaveArr[0]);
            string fromdate = lv_LeaveDateFrom.ToString(Convert.ToString(Session["MDateFormat"]));
            DateTime lv_LeaveDateTo = Convert.ToDateTime(LeaveArr[3]);
            string todate = lv_LeaveDateTo.ToString(Convert.ToString(Session["MDateFormat"]));
            strDuration = fromdate + " - " + todate;
            e.Row.Cells[4].Text = strDuration;
            Label lbl_Status = (Label)gdLeaveSanctionViewBulk.FindRowCellTemplateControl(e.VisibleIndex, null, "Label2");
            commonRowDataBound(lbl_Status);
        }
    }
    #endregion
    #region PermissionSanction
    #region Sorting
    /// <summary>
    /// Sorts the table cached in Session["DataPermissionSanction"] and binds the plain permission
    /// grid to it.
    /// </summary>
    public void SortGridPermission(string SortColumn, string SortOrder)
    {
        DataTable dtGetPermissionSanctionDetails = new DataTable();
        DataView dvGetPermissionSanctionDetails = new DataView();
        dtGetPermissionSanctionDetails = (DataTable)this.Session["DataPermissionSanction"];
        dvGetPermissionSanctionDetails.Table = dtGetPermissionSanctionDetails;
        dvGetPermissionSanctionDetails.Sort = SortColumn + " " + SortOrder;
        gdPermissionSanctionView.DataSource = dvGetPermissionSanctionDetails;
        gdPermissionSanctionView.DataBind();
    }
    protected void gdPermissionSanctionView_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        this.gdPermissionSanctionView.PageIndex = e.NewPageIndex;
        this.gdPermissionSanctionView.DataSource = this.Session["DataPermissionSanction"];
        this.gdPermissionSanctionView.DataBind();
    }
    protected void gdPermissionSanctionView_Sorting(object sender, GridViewSortEventArgs e)
    {
        ViewState["SortExpression"] = e.SortExpression;
        // The order toggle is kept in Session["SortOrder"], which both permission grids share.
        if (Convert.ToString(Session["SortOrder"]) == string.Empty)
        {
            Session["SortOrder"] = "Asc";
        }
        else if (Convert.ToString(Session["SortOrder"]) == "Asc")
        {
            Session["SortOrder"] = "Desc";
        }
        else
        {
            Session["SortOrder"] = "Asc";
        }
        SortGridPermission(e.SortExpression, Convert.ToString(Session["SortOrder"]));
    }
    #endregion
    #region RowColored
    /// <summary>
    /// Cell 3 shows the from value as date plus time in the user's formats and the to value as time
    /// only, using the culture's short time pattern, joined by " To "; the non-breaking space keeps
    /// date and time together.
    /// </summary>
    protected void gdPermissionSanctionView_HtmlRowCreated(object sender, ASPxGridViewTableRowEventArgs e)
    {
        if (e.RowType == GridViewRowType.Data)
        {
            source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
            rm = new ResourceManager(source_Language, System.Reflection.Assembly.Load("App_GlobalResources"));
            ci = Thread.CurrentThread.CurrentCulture;
            string permissionAppliedDate = Convert.ToString(e.GetValue("Permission_AppliedDate"));
            string permissionfrom = Convert.ToString(e.GetValue("Permission_FromTime"));
            string permissionto = Convert.ToString(e.GetValue("Permission_ToTime"));

            string strpermissionto;
            string strpermissionfrom;
            DateTime dateto = DateTime.Parse(permissionto);
            strpermissionto = dateto.ToShortTimeString();
            DateTime datefrom = DateTime.Parse(permissionfrom);
            strpermissionfrom = datefrom.ToString(Session["MDateFormat"].ToString()) + "&nbsp;" + DateTime.Parse(permissionfrom).ToString(Session["MTimeFormat"].ToString());
            e.Row.Cells[3].Text = strpermissionfrom + " To " + strpermissionto;
            Label lbl_Status = (Label)gdPermissionSanctionView.FindRowCellTemplateControl(e.VisibleIndex, null, "lblPermissionStatus");
            commonRowDataBound(lbl_Status);
        }
    }
    /// <summary>
    /// GridView variant: finds the template labels by id, writes the duration text into
    /// lbl_Duration and reformats the applied date. Any missing label throws
    /// NullReferenceException.
    /// </summary>
    protected void gdPermissionSanctionView_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            Label lbl = (Label)e.Row.FindControl("lbl_Duration");
            Label lblDate = (Label)e.Row.FindControl("PermissionAppliedDate");
            Label lblFromTime = (Label)e.Row.FindControl("Lbl_FromTime");
            Label lblEndTime = (Label)e.Row.FindControl("Lbl_EndTime");
            string strEndDateTime;
            string strStartDateTime;
            string strDate;
            DateTime EndTime = DateTime.Parse(lblEndTime.Text);
            strEndDateTime = EndTime.ToShortTimeString();
            DateTime FromTime = DateTime.Parse(lblFromTime.Text);
            strStartDateTime = FromTime.ToString(Session["MDateFormat"].ToString()) + "&nbsp;&nbsp;&nbsp;" + DateTime.Parse(lblFromTime.Text).ToString(Session["MTimeFormat"].ToString());
            lbl.Text = strStartDateTime + " To " + strEndDateTime;
            strDate = Convert.ToDateTime(lblDate.Text).ToString(Session["MDateFormat"].ToString());
            lblDate.Text = strDate;
            e.Row.Cells[2].Controls.Add(lblDate);
            Label lbl_Status = (Label)e.Row.FindControl("lblPermissionStatus");
            commonRowDataBound(lbl_Status);
        }
    }
    protected void gdPermissionSanctionView_PageIndexChanged(object sender, EventArgs e)
    {
        try
        {
            if ((ViewState["SortExpression"] != null))
            {
                string strSortExpression = Convert.ToString(ViewState["SortExpression"]);
                string strOrderBy = Convert.ToString(Session["SortOrder"]);
                SortGridPermission(strSortExpression, strOrderBy);
            }
        }
        catch (Exception ex)
        {
            Message(ex.ToString());
        }
    }
    #endregion
    #endregion
    #region Permission Bulk
    #region Sorting
    public void SortGridPermissionBulk(string SortColumn, string SortOrder)
    {
        DataTable dtGetPermissionSanctionDetails = new DataTable();
        DataView dvGetPermissionSanctionDetails = new DataView();
        // The bulk permission table is read from ViewState, not from Session.
        dtGetPermissionSanctionDetails = (DataTable)ViewState["DataPermissionSanctionBulk"];
        dvGetPermissionSanctionDetails.Table = dtGetPermissionSanctionDetails;
        dvGetPermissionSanctionDetails.Sort = SortColumn + " " + SortOrder;
        gdPermissionSanctionViewBulk.DataSource = dvGetPermissionSanctionDetails;
        gdPermissionSanctionViewBulk.DataBind();
    }
    protected void gdPermissionSanctionViewBulk_PageIndexChanged(object sender, EventArgs e)
    {
        try
        {
            if ((ViewState["SortExpression"] != null))
            {
                string strSortExpression = Convert.ToString(ViewState["SortExpression"]);
                string strOrderBy = Convert.ToString(Session["SortOrder"]);
                SortGridPermissionBulk(strSortExpression, strOrderBy);
            }
        }
        catch (Exception ex)
        {
            Message(ex.ToString());
        }
    }
    protected void gdPermissionSanctionViewBulk_Sorting(object sender, GridViewSortEventArgs e)
    {
        ViewState["SortExpression"] = e.SortExpression;
        if (Convert.ToString(Session["SortOrder"]) == string.Empty)
        {
            Session["SortOrder"] = "Asc";
        }
        else if (Convert.ToString(Session["SortOrder"]) == "Asc")
        {
            Session["SortOrder"] = "Desc";
        }
        else
        {
            Session["SortOrder"] = "Asc";
        }
        SortGridPermissionBulk(e.SortExpression, Convert.ToString(Session["SortOrder"]));
    }
    #endregion
    #region RowColored
    /// <summary>
    /// The bulk variant writes into cell 4 and formats the to time with MTimeFormat instead of the
    /// short time pattern.
    /// </summary>
    protected void gdPermissionSanctionViewBulk_HtmlRowCreated(object sender, ASPxGridViewTableRowEventArgs e)
    {
        if (e.RowType == GridViewRowType.Data)
        {
            source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
            rm = new ResourceManager(source_Language, System.Reflection.Assembly.Load("App_GlobalResources"));
            ci = Thread.CurrentThread.CurrentCulture;
            string str1 = (string)e.GetValue("Permission_AppliedDate");

            string str2 = e.GetValue("Permission_FromTime").ToString();
            string str3 = e.GetValue("Permission_ToTime").ToString();

            string strpermissionto;
            string strpermissionfrom;

            DateTime Totime = DateTime.Parse(str3);
            strpermissionto = Totime.ToString(Session["MTimeFormat"].ToString());
            DateTime Fromtime = DateTime.Parse(str2);
            strpermissionfrom = Fromtime.ToString(Session["MDateFormat"].ToString()) + "&nbsp;" + DateTime.Parse(str2).ToString(Session["MTimeFormat"].ToString());
            e.Row.Cells[4].Text = strpermissionfrom + " To " + strpermissionto;
            Label lbl_Status = (Label)gdPermissionSanctionViewBulk.FindRowCellTemplateControl(e.VisibleIndex, null, "lblPermissionStatus");
            commonRowDataBound(lbl_Status);
        }
    }
    #endregion
    #endregion
    /// <summary>
    /// Fixed text for an empty grid; it is not localized.
    /// </summary>
    private string GetEmptyText()
    {
        return "No Record Found";
    }
    protected void checkall_CheckedChanged(object sender, EventArgs e)
    {
    }
    #region Timesheet
    /// <summary>
    /// Merges consecutive rows that share a RecordID: the first row of a group keeps its first five
    /// cells and grows their RowSpan, and later rows hide theirs. Three rows with RecordID 7 give
    /// the first row a RowSpan of 2 at the second row and 3 at the third.
    /// </summary>
    protected void grvTimesheetEntry_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if ((e.Row.RowType == DataControlRowType.DataRow))
        {
            TextBox txtApproved = (TextBox)e.Row.FindControl("txtApproved");
            if (txtApproved != null)
            {
                // Hovering over the approved-hours box opens the client time picker bound to that
                // box's client id.
                txtApproved.Attributes.Add("onmouseover", "javascript:return DynamicDatePickerForTime('','" + txtApproved.ClientID + "')");
            }
            CheckBox chkSelect = (CheckBox)e.Row.FindControl("chkSelect");
            DataRowView drview = (DataRowView)e.Row.DataItem;
            if (previousCat == drview["RecordID"].ToString())
            {
                // firstRow must point at a row already held in Rows; when it does not, the group
                // is closed and the state is reset.
                if ((grvTimesheetEntry.Rows.Count >= 1))
                {
                    if ((firstRow < grvTimesheetEntry.Rows.Count))
                    {
                        if ((grvTimesheetEntry.Rows[firstRow].Cells[0].RowSpan == 0))
                        {
                            grvTimesheetEntry.Rows[firstRow].Cells[0].RowSpan = 2;
                            grvTimesheetEntry.Rows[firstRow].Cells[1].RowSpan = 2;
                            grvTimesheetEntry.Rows[firstRow].Cells[2].RowSpan = 2;
                            grvTimesheetEntry.Rows[firstRow].Cells[3].RowSpan = 2;
                            grvTimesheetEntry.Rows[firstRow].Cells[4].RowSpan = 2;
                        }
                        else
                        {
                            grvTimesheetEntry.Rows[firstRow].Cells[0].RowSpan += 1;
                            grvTimesheetEntry.Rows[firstRow].Cells[1].RowSpan += 1;
                            grvTimesheetEntry.Rows[firstRow].Cells[2].RowSpan += 1;
                            grvTimesheetEntry.Rows[firstRow].Cells[3].RowSpan += 1;
                            grvTimesheetEntry.Rows[firstRow].Cells[4].RowSpan += 1;
                        }
                        e.Row.Cells[0].Visible = false;
                        e.Row.Cells[1].Visible = false;
                        e.Row.Cells[2].Visible = false;
                        e.Row.Cells[3].Visible = false;
                        e.Row.Cells[4].Visible = false;
                    }
                    else
                    {
                        e.Row.VerticalAlign = VerticalAlign.Middle;
                        previousCat = string.Empty;
                        firstRow = -1;
                    }
                }
            }
            else
            {
                e.Row.VerticalAlign = VerticalAlign.Middle;
                previousCat = drview["RecordID"].ToString();
                firstRow = e.Row.RowIndex;
            }
            //*******Disable when Approved*************
            if ((Convert.ToString(Session["UserGroupName"]) != "SuperAdmin"))
            {
                // For users other than SuperAdmin, the selection box is disabled when the status
                // list text is exactly Approved.
                if ((Convert.ToString(ddlStatus.SelectedItem.Text) == "Approved"))
                {
                    if ((chkSelect != null))
                    {
                        chkSelect.Enabled = false;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Two passes over the grid rows: the first checks the approved hours, the second saves them
    /// and, for approval, updates clock timings once per record group.
    /// </summary>
    protected void lnkbtnTimesheetApproval_Click(object sender, EventArgs e)
    {
        if ((Page.IsValid))
        {
            bool checkempty = false;
            LinkButton clickButton = (LinkButton)sender;
            long vempAutoID = 0;
            double TotalHours = 0;
            try
            {
                foreach (GridViewRow row in this.grvTimesheetEntry.Rows)
                {
                    CheckBox chk = (CheckBox)row.Cells[0].FindControl("chkSelect");
                    Label lblRecordID = (Label)row.Cells[0].FindControl("lblRecordID");
                    if (chk != null)
                    {
                        // A checked row starts a record group. Its approved hours must be filled
                        // and must not exceed the spent hours, and its minutes start the group
                        // total.
                        if (chk.Checked == true)
                        {
                            TotalHours = 0;
                            checkempty = true;
                            Label lbl1 = (Label)row.Cells[0].FindControl("lblTaskDetailID");
                            TextBox lbl2 = (TextBox)row.Cells[0].FindControl("txtApproved");
                            Label lblempAutoID = (Label)row.Cells[0].FindControl("lblempAutoID");
                            Label lblSpentHours = (Label)row.Cells[0].FindControl("lblSpentHours");
                            if (lbl1 != null && lbl2 != null && lblempAutoID != null && lblSpentHours != null)
                            {
                                if (Convert.ToString(lbl2.Text) == "")
                                {
                                    Message("Please fill the approved hours before saving");
                                    return;
                                }
                                // Both texts are compared as DateTime values, so they must be
                                // times such as 02:30; approving 03:00 against 02:30 spent is
                                // refused.
                                if (Convert.ToDateTime(lbl2.Text) > Convert.ToDateTime(lblSpentHours.Text))
                                {
                                    Message("Approved hours should not be greater than spent hours");
                                    return;
                                }
                                if (lblRecordID != null)
                                {
                                    vempAutoID = Convert.ToInt64(lblRecordID.Text);
                                }
                                TotalHours = Convert.ToDateTime(lbl2.Text).TimeOfDay.TotalMinutes;
                            }
                        }
                        else
                        {
                            // Unchecked rows of the same record are checked too, and their minutes
                            // are added; the total may not pass 1440 minutes. Checked 08:00, then
                            // 09:00 and 08:30 in the group, gives 480, 1020 and 1530, which is
                            // refused.
                            if (lblRecordID != null && Convert.ToInt64(lblRecordID.Text) == vempAutoID)
                            {
                                checkempty = true;
                                Label lbl1 = (Label)row.Cells[0].FindControl("lblTaskDetailID");
                                TextBox lbl2 = (TextBox)row.Cells[0].FindControl("txtApproved");
                                Label lblempAutoID = (Label)row.Cells[0].FindControl("lblempAutoID");
                                Label lblSpentHours = (Label)row.Cells[0].FindControl("lblSpentHours");
                                if (lbl1 != null && lbl2 != null && lblempAutoID != null && lblSpentHours != null)
                                {
                                    if (Convert.ToString(lbl2.Text) == "")
                                    {
                                        Message("Please fill the approved hours before saving");
                                        return;
                                    }
                                    if (Convert.ToDateTime(lbl2.Text) > Convert.ToDateTime(lblSpentHours.Text))
                                    {
                                        Message("Approved hours should not be greater than spent hours");
                                        return;
                                    }
                                    TotalHours = TotalHours + Convert.ToDateTime(lbl2.Text).TimeOfDay.TotalMinutes;
                                    if (TotalHours > 1440)
                                    {
                                        Message("Approved hours should not be more than 24 hours");
                                        return;
                                    }
                                }
                            }
                        }
                    }
                }
                // With no checked row at all, the handler stops here with an alert.
                if (checkempty == false)
                {
                    Message(rm.GetString("PleaseSelectAnyOneTimesheet", ci));
                    return;
                }
            }
            catch (Exception ex)
            {
                Message("Validation Error: " + ex.ToString());
            }
            // j counts rows from 1 so that the last row can be recognized for the final flush.
            int totalrowscount = grvTimesheetEntry.Rows.Count;
            int j = 1;
            try
            {
                vempAutoID = 0;
                foreach (GridViewRow row in this.grvTimesheetEntry.Rows)
                {
                    CheckBox chk = (CheckBox)row.Cells[0].FindControl("chkSelect");
                    Label lblRecordID = (Label)row.Cells[0].FindControl("lblRecordID");
                    if (lblRecordID != null)
                    {
                        // When approving and a new RecordID begins, the previous group's shift
                        // date, summed minutes and employee from ViewState go to
                        // UpdateClockTimingsBasedOnApprovedHours, and the group state is cleared.
                        if (vempAutoID != 0 && Convert.ToInt64(lblRecordID.Text) != vempAutoID && clickButton.CommandName == "Approved")
                        {
                            if (this.ViewState["VS_ShiftDate"] != null && this.ViewState["VS_taskTimeSpan"] != null && this.ViewState["VS_empAutoID"] != null)
                            {
                                Status = "Approved";
                                // Convert.ToInt16 rounds the minute total; the 1440 cap from the
                                // first pass keeps it within range.
                                objtimeSheet.UpdateClockTimingsBasedOnApprovedHours(Convert.ToString(this.ViewState["VS_ShiftDate"]), Convert.ToInt16(this.ViewState["VS_taskTimeSpan"]), Status, Convert.ToString(Session["EmpAutoID"]), Convert.ToString(this.ViewState["VS_empAutoID"]));
                                this.ViewState["VS_ShiftDate"] = null;
                                this.ViewState["VS_taskTimeSpan"] = null;
                                this.ViewState["VS_empAutoID"] = null;
                                vempAutoID = 0;
                                checkempty = true;
                                TotalHours = 0;
                            }
                        }
                    }
                    if (chk != null)
                    {
                        Label lbl1 = (Label)row.Cells[0].FindControl("lblTaskDetailID");
                        TextBox lbl2 = (TextBox)row.Cells[0].FindControl("txtApproved");
                        Label lblempAutoID = (Label)row.Cells[0].FindControl("lblempAutoID");
                        Label lblSpentHours = (Label)row.Cells[0].FindControl("lblSpentHours");
                        Label lblShiftDate = (Label)row.Cells[0].FindControl("lblShiftDate");
                        if (chk.Checked == true)
                        {
                            checkempty = true;
                            if (lblRecordID != null)
                            {
                                vempAutoID = Convert.ToInt64(lblRecordID.Text);
                            }
                            if (lbl1 != null && lbl2 != null && lblempAutoID != null && lblSpentHours != null)
                            {
                                int RecordID = int.Parse(lbl1.Text);
                                // The status starts from the status list's text and is then
                                // advanced by role; a Rejected command overrides it.
                                Status = ddlStatus.SelectedItem.Text;
                                if (Convert.ToString(Session["UserGroupName"]) != "SuperAdmin")
                                {
                                    Status = this.GetUpdatedStatusBasedOnSanctioning(Convert.ToInt32(lblempAutoID.Text));
                                }
                                else
                                {
                                    Status = this.GetUpdatedStatus();
                                }
                                if (clickButton.CommandName == "Rejected")
                                {
                                    Status = "Rejected";
                                }
                                TotalHours = Convert.ToDateTime(lbl2.Text).TimeOfDay.TotalMinutes;
                                // Each row of the group is written with its own task detail id and
                                // its approved hours.
                                objtimeSheet.UpdateApprovalStatus(RecordID, (lbl2.Text), Status, Convert.ToInt64(Session["EmpAutoID"]), Convert.ToInt64(lblempAutoID.Text), "");
                                if (lblShiftDate != null)
                                {
                                    // Shift date and employee of the group are kept in ViewState
                                    // for the flush.
                                    this.ViewState["VS_ShiftDate"] = Convert.ToString(lblShiftDate.Text);
                                }
                                if (lblempAutoID != null)
                                {
                                    this.ViewState["VS_empAutoID"] = Convert.ToString(lblempAutoID.Text);
                                }
                            }
                        }
                        else
                        {
                            if (lblRecordID != null && Convert.ToInt64(lblRecordID.Text) == vempAutoID)
                            {
                                checkempty = true;
                                if (lbl1 != null && lbl2 != null && lblempAutoID != null && lblSpentHours != null)
                                {
                                    int RecordID = int.Parse(lbl1.Text);
                                    Status = ddlStatus.SelectedItem.Text;
                                    if (Convert.ToString(Session["UserGroupName"]) != "SuperAdmin")
                                    {
                                        Status = this.GetUpdatedStatusBasedOnSanctioning(Convert.ToInt32(lblempAutoID.Text));
                                    }
                                    else
                                    {
                                        Status = this.GetUpdatedStatus();
                                    }
                                    if (clickButton.CommandName == "Rejected")
                                    {
                                        Status = "Rejected";
                                    }
                                    TotalHours = TotalHours + Convert.ToDateTime(lbl2.Text).TimeOfDay.TotalMinutes;
                                    objtimeSheet.UpdateApprovalStatus(RecordID, (lbl2.Text), Status, Convert.ToInt64(Session["EmpAutoID"]), Convert.ToInt64(lblempAutoID.Text), "");
                                }
                            }
                        }
                        // The running minute total is stored after every row that has a selection
                        // box.
                        this.ViewState["VS_taskTimeSpan"] = TotalHours;
                    }
                    // At the last row, an open approved group is flushed the same way.
                    if ((vempAutoID != 0 && Convert.ToInt64(lblRecordID.Text) == vempAutoID && j == totalrowscount && clickButton.CommandName == "Approved"))
                    {
                        if (this.ViewState["VS_ShiftDate"] != null && this.ViewState["VS_taskTimeSpan"] != null && this.ViewState["VS_empAutoID"] != null)
                        {
                            Status = "Approved";
                            objtimeSheet.UpdateClockTimingsBasedOnApprovedHours(Convert.ToString(this.ViewState["VS_ShiftDate"]), Convert.ToInt16(this.ViewState["VS_taskTimeSpan"]), Status, Convert.ToString(Session["EmpAutoID"]), Convert.ToString(this.ViewState["VS_empAutoID"]));
                            this.ViewState["VS_ShiftDate"] = null;
                            this.ViewState["VS_taskTimeSpan"] = null;
                            this.ViewState["VS_empAutoID"] = null;
                            vempAutoID = 0;
                            checkempty = true;
                            TotalHours = 0;
                        }
                    }
                    j = j + 1;
                }
                // Binds again with Unload, so an empty result also shows the no-record alert, then
                // reports the fixed success text.
                BindTimeSheetEntry("Unload");
                Message("Timesheet entry application was saved Successfully");
            }
            catch (Exception ex)
            {
                Message("To Save records: " + ex.ToString());
            }
        }
    }
    /// <summary>
    /// Changing page queries the timesheet rows again; with Unload, an empty page shows the alert.
    /// </summary>
    protected void grvTimesheetEntry_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        this.grvTimesheetEntry.PageIndex = e.NewPageIndex;
        this.BindTimeSheetEntry("Unload");
    }
    #endregion
    protected void btnTemplate_Click(object sender, EventArgs e)
    {
        try
        {
            // Sends the file named in sourceurl, resolved by Server.MapPath relative to this page,
            // as an octet-stream attachment; Response.End stops the rest of the page.
            string sourceurl = string.Empty;
            sourceurl = "1086_AllPresent";
            Response.Clear();
            Response.ContentType = "application/octet-stream";
            Response.AddHeader("content-disposition", "attachment;filename=" + Path.GetFileName(sourceurl));
            Response.WriteFile(Server.MapPath(sourceurl));
            Response.End();
        }
        catch (Exception Ex)
        {
            throw Ex;
        }
    }
    #region LeaveApplcaitionMedicalFileTemplate
    protected void btnDownload_Click(object sender, EventArgs e)
    {
        // The button's CommandArgument holds the leave application id and must parse as an
        // integer.
        ImageButton myButton = sender as ImageButton;
        int userID = Convert.ToInt32(myButton.CommandArgument);
        Random objRandom = new Random();
        this.Download_MedicalCertificate(userID);
    }
    private bool Download_MedicalCertificate(int LeaveApplication_ID)
    {
        // Looks up the stored path with SelectMedicalCertificate and serves only its file name
        // from the LeaveApplicationUploadFiles folder; a stored path such as folder\cert.pdf is
        // served as ~/Transactions/LeaveApplicationUploadFiles/cert.pdf.
        String strSQL = "SelectMedicalCertificate";
        bool RetVal = false;
        int intLeaveApplication_Id = LeaveApplication_ID;
        DataSet dsLeaveApplication_FileUpload = objLeaveApplicationEventData.EditLeaveApplication_FileUpload(intLeaveApplication_Id, strSQL);
        if (dsLeaveApplication_FileUpload.Tables[0].Rows.Count > 0)
        {
            String FilePath = dsLeaveApplication_FileUpload.Tables[0].Rows[0]["FilePath"].ToString();
            string _FilePath_DB = Path.GetFileName(FilePath);
            string _FilePath = Server.MapPath("~/Transactions/LeaveApplicationUploadFiles/" + _FilePath_DB);


            System.IO.FileInfo _objFileInfo = new System.IO.FileInfo(_FilePath);
            // An existing file is streamed with name and length headers and then Response.End. A
            // missing file shows a localized alert and returns false, and no record returns false
            // without any message.
            if (_objFileInfo.Exists == true)
            {
                Response.Clear();
                Response.AddHeader("Content-Disposition", "attachment; filename=" + _objFileInfo.Name);
                Response.AddHeader("Content-Length", _objFileInfo.Length.ToString());
                Response.ContentType = "application/octet-stream";
                Response.Flush();
                Response.TransmitFile(_objFileInfo.FullName);
                Response.End();
                RetVal = true;

            }
            else
            {
                ClientScript.RegisterStartupScript(GetType(), "alert", "alert('" + rm.GetString("Alert_MedicalCertificateNotAvailable", ci) + "');", true);
                RetVal = false;
            }
        }
        return RetVal;
    }
    #endregion
}
