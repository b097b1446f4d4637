/*
 * Drives a bulk approval page for on-duty entries. Page_Load restores the filter values from the
 * query string or session and binds the grid through BindManualEntrySanctionDetails. On first load
 * it also checks the company's approval settings and decides which of Forward, Approve and the
 * remarks box to show. The two click handlers walk the ids posted in hdnSelectRow, load each
 * entry, check that the logged-in employee is that employee's reporting or sanctioning person, and
 * call UpdatedManualTimeEntryStatus, which reads the table the handler just put in
 * Session["dtSanctionView"] and the id held in gintManualTimeEntryId. SendMailOnduty then builds a
 * notification from a stored template, and forwarding also sends SMS messages, while InsertCount
 * decides whether the success alert and redirect appear.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Net.Mail;
using System.Globalization;
using System.Resources;
using System.Reflection;
using System.Threading;
using System.Text;
using System.IO;
using DevExpress.Web;

public partial class Transactions_TA_UI_Transactions_OnDutySanctionViewForBulkApproval : Base.BasePage
{
    #region Declaration Section...
    /// <summary>
    /// Resource set name taken from the session's active language; Page_Load builds rm from it, and
    /// every user-facing string on the page comes through rm with culture ci.
    /// </summary>
    string source_Language;
    ResourceManager rm;
    CultureInfo ci;
    int vmonthValue;
    string startDate;
    bool checkRecordExists;
    bool Isprocessedrecord;
    string endDate;
    string gstrDateFormat;
    /// <summary>
    /// Organisation level filter passed to the grid query; it is recomputed from session on every
    /// load and turned to null on first load when it equals "0".
    /// </summary>
    string LevelId;
    /// <summary>
    /// Status filter in the form the grid query receives. The raw value is saved to
    /// Session["OndutyStatus"] before Page_Load may replace it with "All" or rewrite its commas, so
    /// the session keeps the untouched value that the button checks compare against.
    /// </summary>
    string Status;
    string From_Date;
    string To_Date;
    string StartMonth;
    string EndMonth;
    string StartYear;
    string EndYear;
    /// <summary>
    /// Id of the entry being processed. The click handlers set it on each loop pass before calling
    /// UpdatedManualTimeEntryStatus and SendMailOnduty, which read this field instead of taking the
    /// id as an argument.
    /// </summary>
    long gintManualTimeEntryId;
    long gintUserId;
    string EmployeeID;
    int intCount;
    int EmployeeCategory;
    int EmployeeType;
    int Employee_Id;
    /// <summary>
    /// Number of entries updated in this request. UpdatedManualTimeEntryStatus increments it, and
    /// the click handlers show the success alert and redirect only when it is above zero. A new
    /// page object is created for each request, so it starts at zero on every postback.
    /// </summary>
    int InsertCount;
    string strOnDutyApplicationDate;
    string Fromdatettime;
    string Todatettime;
    string Remarks;
    string strEmailIdSanctionAuthority;
    /// <summary>
    /// Reporting person's address, filled by the click handlers from GetEmployeeDetails.
    /// SendMailOnduty reads this field, not its ToMailId argument, when choosing recipients, so it
    /// must be set before the mail call.
    /// </summary>
    string strEmailIdReportingTo;
    string EmployeeName;
    string EmployeeEamilId;
    string strEmpFirstName;
    string strEmpLastName;
    string strlevelName;
    string strEmployeeEmailId;
    string strEmailIdSanctioningAuthority;
    int intApproval;
    int intAuthorityLevel;
    int intFirstLevelAuthorityId;
    int intSecondLevelAuthorityId;
    /// <summary>
    /// Ids of the selected entries, parsed from hdnSelectRow.Value by the click handlers.
    /// </summary>
    string[] chkBoxIDs;
    int intLoginEmpId;
    string strYearSettingsFromdate;
    string strYearSettingsTodate;
    int gintCompanyId;
    int intCommentsBy;
    bool CheckGrid;
    bool statusProcess;
    /// <summary>
    /// Result of the licence check for page 185. A value of 0 selects page id 248 for the menu and
    /// the rights check, and any other value selects 174. UserRights reads it, so it must be
    /// assigned before UserRights is called.
    /// </summary>
    int payrollConfig;
    SMSNotification objsms = new SMSNotification();
    bool blnCheckSMS = true;
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    CCGroupEventData_Angler objCCGroup = new CCGroupEventData_Angler();
    DataSet ds_Checkuser = new DataSet();
    LeaveApplicationEventData objLeaveApplicationEventData = new LeaveApplicationEventData();
    YearSettingsEventData objYearSettingsEventData = new YearSettingsEventData();
    ManualEntryEventData objManualEntryEventData = new ManualEntryEventData();
    DataSet dsOnDutyConversation = new DataSet();
    cls_Common objcls_Common = new cls_Common();
    Rpt_Common rptcommon = new Rpt_Common();
    DataTable dtLeaveTransactionView = new DataTable();
    DataSet dsYearSetting = new DataSet();
    string strSwipeCardNo = string.Empty;
    string strEmployeeName = string.Empty;
    string strEmployeeCodeId = string.Empty;
    string ScriptType = string.Empty;
    string strSwipeCard = "";
    PermissionEventData objPermissionEventData = new PermissionEventData();
    DataTable dtSanctionView = new DataTable();
    DataSet ds_EmailIdOfSanctionAuthority = new DataSet();
    DataSet dsEmailIdOfReportingTo = new DataSet();
    DataSet dsRecordsCount = new DataSet();
    bool checkEmail = true;
    /// <summary>
    /// Cleared by SendMailOnduty when no mail template exists or when building or sending the mail
    /// throws; the cleared flag is the only trace a mail failure leaves.
    /// </summary>
    bool blnCheckEmail = true;
    DataSet ds_ReportingToSanctionAuthorityList = new DataSet();
    string Employee_Code_Id = string.Empty;
    /// <summary>
    /// HTML of an entry's conversation history, built by ControlCreation through buildPage; it
    /// stays empty when the entry has no conversation rows.
    /// </summary>
    string strHtml = string.Empty;
    string ChkBoxIDs = string.Empty;
    LeaveEventData objLeave = new LeaveEventData();
    DataTable dtLeaveavailedinMonth = new DataTable();
    DataTable dtManualEntrySanctionView = new DataTable();
    string strApprovalCC = string.Empty;
    org_levelsEventData getOrg = new org_levelsEventData();
    DataSet ds_getOrg = new DataSet();
    DataSet ds_LeaveSanctionSettings = new DataSet();
    DataTable dt_LeaveSettings = new DataTable();
    DataTable dt_ApprovalAuthority = new DataTable();
    DataSet dsDepartmentMailIds = new DataSet();
    string levelName = string.Empty;
    string strHtmlLeaveDetails = string.Empty;
    bool boolChkLeave = true;
    DataSet dsYear = new DataSet();
    /// <summary>
    /// Time pattern chosen in SendMailOnduty from Session["ITimeFormat"]; the SMS text in
    /// btnForward_Click reuses this field, which SendMailOnduty sets earlier in the same pass when
    /// mail is enabled.
    /// </summary>
    string TimeFormatMail = string.Empty;


    #endregion Declaration Section...
    /// <summary>
    /// Default Page_Load
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // Grid stylesheet, resource manager and culture are set up before LoadStrings, which needs
        // rm and ci to caption the controls.
        gdOndutySanctionViewBulk.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);
        source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        LoadStrings(ci);
        #region :Client Side Code for alert messages and MaximumLength
        // Startup script passes localized alert texts, each wrapped in single quotes, to the
        // client functions MaxLengthh and SetAlertMessages_DeleteRestore, so client-side prompts
        // use the active language.
        string strScript = "";
        strScript += "<script language='javascript'>";
        strScript += "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
        strScript += "SetAlertMessages_DeleteRestore('" + rm.GetString("Alert_ConfirmDelete") + "','" + rm.GetString("Alert_SelectItemsToDelete") + "','" + rm.GetString("Alert_ConfirmDeletePermanent") + "','" + rm.GetString("Alert_Areyousuretorestore") + "','" + rm.GetString("Alert_SelectItemsToRestore") + "'," + "'" + rm.GetString("Alert_SelectItemToForwarded") + "','" + rm.GetString("Alert_SelectItemToApproved") + "');";
        strScript += "</script>";
        RegisterStartupScript("SetAlertMessages", strScript);
        #endregion :End Of Client Side Code for alert messages and MaximumLength

        // Must run before UserRights, which reads payrollConfig to pick the page id it checks.
        payrollConfig = objcls_Common.CheckPageExistsInLicense(185);
        // UserRights redirects users whose group lacks view rights; Response.Redirect ends the
        // response, so nothing below runs for them.
        UserRights();
        // Every filter follows the same pattern. A query-string value wins and is saved into
        // session; otherwise the saved session value is reused, so postbacks and returns without a
        // query string keep the last filter. With no session value, Status becomes an empty
        // string, whereas the other fields keep their defaults.
        if (Request.QueryString["Status"] != null)
        {
            Status = Request.QueryString["Status"].ToString();
            Session["OndutyStatus"] = Status;
        }
        else
        {
            Status = Convert.ToString(Session["OndutyStatus"]);
        }
        // When neither source has a value, From_Date stays null; the conversion below skips both
        // null and empty values.
        if (Request.QueryString["FromDate"] != null)
        {

            From_Date = Request.QueryString["FromDate"].ToString();
            Session["ODFrmDate"] = Request.QueryString["FromDate"].ToString();
        }
        else if (Convert.ToString(Session["ODFrmDate"]) != string.Empty)
        {
            From_Date = Convert.ToString(Session["ODFrmDate"]);
        }

        if (Request.QueryString["ToDate"] != null)
        {
            To_Date = Request.QueryString["ToDate"].ToString();
            Session["ODToDate"] = Request.QueryString["ToDate"].ToString();

        }
        else if (Convert.ToString(Session["ODToDate"]) != string.Empty)
        {
            To_Date = Convert.ToString(Session["ODToDate"]);
        }

        if (Request.QueryString["EmpId"] != null)
        {
            EmployeeID = Request.QueryString["EmpId"].ToString();
            Session["ODEmpID"] = Request.QueryString["EmpId"].ToString();
        }
        else if (Convert.ToString(Session["ODEmpID"]) != string.Empty)
        {
            EmployeeID = Convert.ToString(Session["ODEmpID"]);
        }

        if (Request.QueryString["EmpName"] != null)
        {
            EmployeeName = Request.QueryString["EmpName"].ToString();
            Session["ODEmpName"] = Request.QueryString["EmpName"].ToString();
        }
        else if (Convert.ToString(Session["ODEmpName"]) != string.Empty)
        {
            EmployeeName = Convert.ToString(Session["ODEmpName"]);
        }

        // EmpCategory and EmpType must be numeric, because Convert.ToInt32 throws FormatException
        // on anything else. With no value in either source, both fields stay 0.
        if (Request.QueryString["EmpCategory"] != null)
        {
            EmployeeCategory = Convert.ToInt32(Request.QueryString["EmpCategory"].ToString());
            Session["ODEmpCat"] = Convert.ToInt32(Request.QueryString["EmpCategory"].ToString());
        }
        else if (Convert.ToString(Session["ODEmpCat"]) != string.Empty)
        {
            EmployeeCategory = Convert.ToInt32(Session["ODEmpCat"]);
        }

        if (Request.QueryString["EmpType"] != null)
        {
            EmployeeType = Convert.ToInt32(Request.QueryString["EmpType"].ToString());
            Session["ODEmpType"] = Convert.ToInt32(Request.QueryString["EmpType"].ToString());
        }
        else if (Convert.ToString(Session["ODEmpType"]) != string.Empty)
        {
            EmployeeType = Convert.ToInt32(Session["ODEmpType"]);
        }

        if (Request.QueryString["SwipeCard"] != null)
        {
            strSwipeCard = Convert.ToString(Request.QueryString["SwipeCard"]);
            Session["ODSwipeCard"] = Request.QueryString["SwipeCard"].ToString();
        }
        else if (Convert.ToString(Session["ODSwipeCard"]) != string.Empty)
        {
            strSwipeCard = Convert.ToString(Session["ODSwipeCard"]);
        }

        // LevelId is derived from the session's parent level and level rights by
        // rptcommon.getNodes and feeds the grid query.
        LevelId = rptcommon.getNodes(Convert.ToInt32(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));
        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
        // Dates are converted from the user's display format in Session["MDateFormat"] by
        // DateConvertion before they reach the grid query; empty or null dates are left unchanged.
        if (From_Date != string.Empty && From_Date != null)
        {
            From_Date = objcls_Common.DateConvertion(gstrDateFormat, From_Date);
        }
        if (To_Date != string.Empty && To_Date != null)
        {
            To_Date = objcls_Common.DateConvertion(gstrDateFormat, To_Date);

        }
        #region "Get Year Settings From and To Date"
        // The first row of the year setting supplies the year bounds. Without a row, the browser
        // is alerted and sent to the year setting page, but this happens only after the response
        // arrives, so the server still runs the rest of Page_Load.
        dsYear = objcls_Common.GetYearsetting();
        if (dsYear.Tables[0].Rows.Count > 0)
        {
            strYearSettingsFromdate = dsYear.Tables[0].Rows[0]["FromDate"].ToString();
            strYearSettingsTodate = dsYear.Tables[0].Rows[0]["ToDate"].ToString();
            dsYear.Dispose();

        }
        else
        {
            string strScript1 = "";
            strScript1 += "<script language='javascript'>";
            strScript1 += "alert('" + rm.GetString("Alert_DefineYearSettinginOrganizationSettings", ci) + "');" + "location.replace('../Organization Settings/Organization_YearSetting.aspx')";
            strScript1 += "</script>";
            Page.RegisterStartupScript("AlertLeavePolicyYear", strScript1);

        }
        #endregion "Get Year Settings From and To Date"

        // Only the exact list of all six statuses, in this order, collapses to "All"; any other
        // combination stays a list.
        if (Status == "Approved,Pending,Resend,Forwarded,Rejected,Reply")
        {
            Status = "All";
        }
        if (Status != null && Status != "")
        {
            // Single quotes are doubled and each comma becomes ',' so the values read as separate
            // quoted items without their outer quotes; for example, Pending,Forwarded becomes
            // Pending','Forwarded.
            Status = Status.Replace("'", "''").Replace(",", "','");
        }

        // The grid is bound on every request, postbacks included, so it reflects the current
        // filters and any entries changed by earlier actions. The VisibleRowCount check below
        // depends on this bind having run.
        BindManualEntrySanctionDetails();
        if (!Page.IsPostBack)
        {
            // The menu entry id follows the same 248 or 174 choice that UserRights uses.
            if (payrollConfig == 0)
            {
                objcls_Common.menu("OnDuty", "248");
            }
            else
            {
                objcls_Common.menu("OnDuty", "174");
            }
            string ErrMsg;
            string strScript2;
            int intParentLevelId = 0;
            ErrMsg = string.Empty;
            strScript2 = string.Empty;
            strScript2 = "<script language='javascript'>";
            bool blnModuleExit = true;
            string Module = "Approval";
            #region ":Parent Comapany movement "
            // Approval needs a selected company. A missing or zero parentLevelId alerts the user,
            // closes the window and returns early, which skips the rest of first-load setup,
            // including the button rules.
            if (Session["parentLevelId"] == null)
            {
                blnModuleExit = false;
            }
            else
            {
                if (Convert.ToInt32(Session["parentLevelId"]) == 0)
                {
                    blnModuleExit = false;
                }
            }
            if (!blnModuleExit)
            {
                strScript2 += "alert('" + rm.GetString("Alert_SelectCompany", ci) + "');";
                strScript2 += "window.close();";
                strScript2 += "</script>";
                Page.RegisterStartupScript("AlertManualApproval", strScript2);
                return;
            }
            else
            {
                // The company's top-level id is looked up and its setting for the Approval module
                // is checked. Only "ApprovalNotRequired" and "NotDefined" stop the page. Both
                // "ApprovalRequired" and the empty string that GetApprovalStatus returns when the
                // settings query yields no tables let setup continue.
                intParentLevelId = getParentCompany(Convert.ToInt32(Session["parentLevelId"]));
                ErrMsg = GetApprovalStatus(intParentLevelId, Module);
                if ((!(ErrMsg == "ApprovalRequired")))
                {

                    if (ErrMsg == "ApprovalNotRequired")
                    {

                        ErrMsg = rm.GetString("Alert_ApprovalNotRequiredforthiscompany", ci);

                        strScript2 += "alert('" + ErrMsg + "');";
                        strScript2 += "location.replace('TA_UI_Transactions_OnDutySanction.aspx');";
                        strScript2 += "</script>";
                        Page.RegisterStartupScript("AlertManualApproval", strScript2);
                        return;
                    }
                    else if ((ErrMsg == "NotDefined"))
                    {

                        ErrMsg = rm.GetString("Alert_ApprovalSettingsnotdefinedforthiscompany", ci);

                        strScript2 += "alert('" + ErrMsg + "');";
                        strScript2 += "location.replace('../Organization%20Settings/Organization_ShiftSetting.aspx');";
                        strScript2 += "</script>";
                        Page.RegisterStartupScript("AlertManualApproval", strScript2);
                        return;
                    }
                }

            }
            #endregion ":Closed Parent Company Movement."

            #region "Date"
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            // Active year settings give the default date range; with no row, first-load setup ends
            // here, before the button rules run.
            dsYearSetting = objYearSettingsEventData.GetActiveYearSettings();
            if (dsYearSetting.Tables[0].Rows.Count <= 0)
            {
                return;
            }
            StartMonth = dsYearSetting.Tables[0].Rows[0]["StartMonth"].ToString();
            StartYear = dsYearSetting.Tables[0].Rows[0]["StartYear"].ToString();
            // startDate is built in month/day/year order from the month name and year. For
            // StartMonth April it is 4/1/ followed by StartYear, and an unrecognised month name
            // gives month 0.
            vmonthValue = MonthValue(StartMonth);
            startDate = vmonthValue + "/1" + "/" + StartYear;
            EndMonth = dsYearSetting.Tables[0].Rows[0]["EndMonth"].ToString();
            EndYear = dsYearSetting.Tables[0].Rows[0]["EndYear"].ToString();
            vmonthValue = MonthValue(EndMonth);
            // endDate uses the last day of the month, so February in a leap EndYear gives day 29.
            // Month 0 from an unknown name falls back to day 31 instead of calling DaysInMonth,
            // which throws for month 0.
            endDate = vmonthValue + "/" + (vmonthValue >= 1 && vmonthValue <= 12 ? DateTime.DaysInMonth(Convert.ToInt32(EndYear), vmonthValue) : 31) + "/" + EndYear;

            // On first load only, a level of "0" is turned into null.
            if (LevelId == "0")
            {
                LevelId = null;
            }
            // Empty dates fall back to the year bounds computed above.
            if (From_Date == string.Empty)
            {
                From_Date = startDate;
            }
            if (To_Date == string.Empty)
            {
                To_Date = endDate;
            }

            Session["LeaveChecked"] = null;
            #endregion "Date"
            // Button visibility is decided in stages, and each later stage can override an earlier
            // one. Everything starts hidden, then come the sanctioning and reporting checks, then
            // the session status, then an empty grid, and last the super-admin rule.
            dvRemarks.Visible = false;
            btnForward.Visible = false;
            btnApprove.Visible = false;


            // EmpAutoID must be in session, because ToString on a missing value throws
            // NullReferenceException.
            int AuthorityId = Convert.ToInt32(Session["EmpAutoID"].ToString());
            DataSet ds = new DataSet();
            DataSet ds1 = new DataSet();
            ds = (objPermissionEventData.CheckSanctioningPerson(AuthorityId));

            if (ds != null && ds.Tables.Count > 0)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // A positive count in the first cell means the logged-in employee sanctions
                    // someone, which enables Approve and the remarks box. Otherwise the
                    // reporting-person check decides whether Forward is shown, and Forward is
                    // withheld when the session status is already Forwarded.
                    if (ds.Tables[0].Rows[0][0] != DBNull.Value && Convert.ToInt16(ds.Tables[0].Rows[0][0]) > 0)
                    {
                        btnApprove.Visible = true;
                        dvRemarks.Visible = true;
                    }
                    else
                    {
                        btnApprove.Visible = false;
                        ds1 = (objPermissionEventData.CheckReportingPerson(AuthorityId));
                        if (ds1.Tables[0].Rows[0][0] != DBNull.Value && Convert.ToInt16(ds1.Tables[0].Rows[0][0]) > 0 && Convert.ToString(Session["OndutyStatus"]) != "Forwarded")
                        {
                            btnForward.Visible = true;
                            dvRemarks.Visible = true;
                        }
                        else
                        {
                            btnForward.Visible = false;
                            // With neither role, grid column 0 is hidden as well, so the user has
                            // no column to select rows from.
                            gdOndutySanctionViewBulk.Columns[0].Visible = false;
                        }
                    }
                }
            }

            // These checks read the raw status kept in session, not the rewritten Status field.
            // Finished or reply states hide every action, and Pending shows Forward and remarks
            // but hides Approve, even for a sanctioning person.
            if ((Convert.ToString(Session["OndutyStatus"]) == "All") || (Convert.ToString(Session["OndutyStatus"]) == "Approved") || (Convert.ToString(Session["OndutyStatus"]) == "Rejected") || (Convert.ToString(Session["OndutyStatus"]) == "Resend") || (Convert.ToString(Session["OndutyStatus"]) == "Reply"))
            {
                dvRemarks.Visible = false;
                btnForward.Visible = false;
                btnApprove.Visible = false;
                gdOndutySanctionViewBulk.Columns[0].Visible = false;
            }
            if (Convert.ToString(Session["OndutyStatus"]) == "Pending")
            {
                dvRemarks.Visible = true;
                btnForward.Visible = true;
                btnApprove.Visible = false;
            }

            // An empty grid leaves nothing to act on, so all actions are hidden whatever the role.
            if (gdOndutySanctionViewBulk.VisibleRowCount == 0)
            {
                dvRemarks.Visible = false;
                btnForward.Visible = false;
                btnApprove.Visible = false;
                gdOndutySanctionViewBulk.Columns[0].Visible = false;
            }

            // Because && binds tighter than ||, this reads as SuperAdmin, or Pending together with
            // special rights. Either case hides all actions, in line with
            // BindManualEntrySanctionDetails, which also hides them for these groups.
            if (Convert.ToString(Session["UserGroupName"]) == "SuperAdmin" || Convert.ToString(Session["OndutyStatus"]) == "Pending"
            && Convert.ToString(Session["HasSpecialRights"]) == "True")
            {

                dvRemarks.Visible = false;
                btnForward.Visible = false;
                btnApprove.Visible = false;
                gdOndutySanctionViewBulk.Columns[0].Visible = false;
            
            }

        }
    }

    #region "User Defined Methods..."
    /// <summary>
    /// Captions rely on fixed grid column positions 1 to 9. Column 0 gets no caption and is the
    /// column Page_Load hides when no action is available, so reordering grid columns means
    /// changing these indices.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lbl_Header.Text = rm.GetString("OnDutyApproval_Header", ci);
        btnSave.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btnForward.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Forwarded", ci);
        btnApprove.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Approved", ci);
        lblLoading.Text = "&nbsp;&nbsp;" + rm.GetString("ProgressBarText", ci);

        #region "Grid Header Text"
        gdOndutySanctionViewBulk.Columns[1].Caption = rm.GetString("email_EmployeeId", ci);
        gdOndutySanctionViewBulk.Columns[2].Caption = rm.GetString("email_EmployeeName", ci);
        gdOndutySanctionViewBulk.Columns[3].Caption = rm.GetString("ManualTimeEntry_ManualTimeEntryDate", ci);
        gdOndutySanctionViewBulk.Columns[4].Caption = rm.GetString("OnDuty_InDate", ci);
        gdOndutySanctionViewBulk.Columns[5].Caption = rm.GetString("OnDuty_InTime", ci);
        gdOndutySanctionViewBulk.Columns[6].Caption = rm.GetString("OnDuty_OutDate", ci);
        gdOndutySanctionViewBulk.Columns[7].Caption = rm.GetString("OnDuty_OutTime", ci);
        gdOndutySanctionViewBulk.Columns[8].Caption = rm.GetString("email_Reason", ci);
        gdOndutySanctionViewBulk.Columns[9].Caption = rm.GetString("email_Status", ci);
        #endregion


    }
    /// <summary>
    /// Checks view privilege for this page under the user's group and sends the user to
    /// TransactionLandingPage.aspx when no rights row comes back.
    /// </summary>
    private void UserRights()
    {
        int intPageId = 0;
        if (payrollConfig == 0)
        {
            intPageId = 248;
        }
        else
        {
            intPageId = 174;
        }
        ds_Checkuser = objCheckUser.checkRights(intPageId, Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");
        if (ds_Checkuser.Tables[0].Rows.Count <= 0)
        {
            Response.Redirect("TransactionLandingPage.aspx");

        }
    }


    /// <summary>
    /// Chooses the data source by role. SuperAdmin or special-rights users get
    /// GetOnDutyEntrySanctionForSuperAdmin with all actions hidden; everyone else gets
    /// GetOnDutySanctionForUser. Both receive the filters prepared in Page_Load, so this must run
    /// after those fields are set. The table and its row count are kept in session under
    /// DataManualEntrySanction and TotalEmployees.
    /// </summary>
    public void BindManualEntrySanctionDetails()
    {
        if (Convert.ToString(Session["UserGroupName"]) == "SuperAdmin" || Convert.ToString(Session["HasSpecialRights"]) == "True")
        {
            // parentLevelId is narrowed with Convert.ToInt16, which throws OverflowException above
            // 32767.
            dtManualEntrySanctionView = objManualEntryEventData.GetOnDutyEntrySanctionForSuperAdmin(Convert.ToInt32(Session["EmpAutoId"])
                          , LevelId, Status, EmployeeID, EmployeeName, EmployeeCategory, EmployeeType, From_Date, To_Date, strSwipeCard, Convert.ToString(Session["UserGroupName"]), Convert.ToInt16(Session["parentLevelId"]));
            Session["TotalEmployees"] = dtManualEntrySanctionView.Rows.Count;
            Session["DataManualEntrySanction"] = dtManualEntrySanctionView;
            dvRemarks.Visible = false;
            btnApprove.Visible = false;
            btnForward.Visible = false;

        }
        else
        {
            dtManualEntrySanctionView = objManualEntryEventData.GetOnDutySanctionForUser(Convert.ToInt32(Session["EmpAutoId"])
                          , LevelId, Status, EmployeeID, EmployeeName, EmployeeCategory, EmployeeType, From_Date, To_Date, strSwipeCard, Convert.ToString(Session["UserGroupName"]), Convert.ToInt16(Session["parentLevelId"]));
            Session["TotalEmployees"] = dtManualEntrySanctionView.Rows.Count;
            Session["DataManualEntrySanction"] = dtManualEntrySanctionView;
        }
        // The grid is bound whether or not rows came back, so an empty result shows an empty grid
        // and VisibleRowCount becomes 0, which Page_Load uses to hide the actions.
        if (dtManualEntrySanctionView.Rows.Count > 0)
        {
            gdOndutySanctionViewBulk.DataSource = dtManualEntrySanctionView;
            gdOndutySanctionViewBulk.DataBind();
        }
        else
        {
            gdOndutySanctionViewBulk.DataSource = dtManualEntrySanctionView;
            gdOndutySanctionViewBulk.DataBind();
        }

    }
    public int getParentCompany(int iEmployeeLevelID)
    {
        // Both organisation calls run on one new instance, in this order. The result of
        // GetOrgParentLevels_FromID is not read, and the LevelID of the first row from
        // GetOrgParentLevels is returned; with no rows the result is 0. The local ds_getOrg hides
        // the field of the same name.
        org_levelsEventData org_getOrg = new org_levelsEventData();
        org_getOrg.GetOrgParentLevels_FromID(iEmployeeLevelID);
        DataSet ds_getOrg = new DataSet();
        ds_getOrg = org_getOrg.GetOrgParentLevels();
        int intRetVal = 0;
        if (((ds_getOrg != null) && ds_getOrg.Tables[0].Rows.Count > 0))
        {
            intRetVal = Convert.ToInt32(ds_getOrg.Tables[0].Rows[0]["LevelID"].ToString());
        }
        return intRetVal;
    }
    /// <summary>
    /// Returns one of the status words that Page_Load tests. When the licence check for page 228 is
    /// not 1, approval is always required. Otherwise the first row of SelectApprovalSettings
    /// decides through the boolean column named by strModule. No row gives "NotDefined", and a null
    /// data set or one without tables leaves the result empty. A DBNull in that column makes
    /// Convert.ToBoolean throw.
    /// </summary>
    public string GetApprovalStatus(int intCompanyId, string strModule)
    {

        int intIsExistsAdmin = 0;
        intIsExistsAdmin = objcls_Common.CheckPageExistsInLicense(228);
        string strErrMsg = string.Empty;
        if (intIsExistsAdmin == 1)
        {
            DataSet ds = new DataSet();
            ShiftEvenData s = new ShiftEvenData();

            ds = s.SelectApprovalSettings(intCompanyId);
            if (ds != null)
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        if (!Convert.ToBoolean(ds.Tables[0].Rows[0][strModule]))
                        {
                            strErrMsg = "ApprovalNotRequired";
                        }
                        else
                        {
                            strErrMsg = "ApprovalRequired";

                        }
                    }
                    else
                    {
                        strErrMsg = "NotDefined";

                    }
                }
            }
            return strErrMsg;
        }
        else
        {
            strErrMsg = "ApprovalRequired";
            return strErrMsg;
        }
    }
    /// <summary>
    /// Maps full English month names to 1 to 12 by exact, case-sensitive comparison. Abbreviations,
    /// other languages or different casing give 0, which the date code in Page_Load handles with
    /// its day-31 fallback.
    /// </summary>
    public int MonthValue(string monthName)
    {
        if (monthName == "January")
            return 1;
        else if (monthName == "February")
            return 2;
        else if (monthName == "March")
            return 3;
        else if (monthName == "April")
            return 4;
        else if (monthName == "May")
            return 5;
        else if (monthName == "June")
            return 6;
        else if (monthName == "July")
            return 7;
        else if (monthName == "August")
            return 8;
        else if (monthName == "September")
            return 9;
        else if (monthName == "October")
            return 10;
        else if (monthName == "November")
            return 11;
        else if (monthName == "December")
            return 12;
        else
            return 0;
    }
    /// <summary>
    /// Update To Database
    /// </summary>
    protected void UpdatedManualTimeEntryStatus(string Status)
    {
        string _filterExpression = string.Empty;
        string _strRemarks = string.Empty;
        DataTable dt = new DataTable();
        // The calling click handler must already have put the entry table in
        // Session["dtSanctionView"] and set gintManualTimeEntryId; a null session value makes the
        // row count below throw.
        dt = (DataTable)Session["dtSanctionView"];
        // Remarks are read trimmed from the text box here, not from the caller's quote-doubled
        // copy.
        _strRemarks = txtRemarks.Text.Trim(); 
        intCount = dt.Rows.Count;
        Isprocessedrecord = false;

        // Nothing is written for an empty table, so InsertCount stays unchanged and the caller
        // shows no success message for that entry.
        if (dt.Rows.Count > 0)
        {
            DataTable dtUpdatedView = new DataTable();
            dtUpdatedView = dt.DefaultView.ToTable();
            if (dtUpdatedView.Rows.Count > 0)
            {
                CheckGrid = true;
                StringWriter sw = new StringWriter();
                dtUpdatedView.WriteXml(sw);

                // For every user group, the session table is cleared, InsertCount is incremented,
                // the entry's status and remarks are saved with the logged-in employee as actor,
                // and a conversation record is added. The status update runs first, so if it
                // throws, no conversation row is written.
                if (Convert.ToString(Session["UserGroupName"]) == "SuperAdmin")
                    {

                    statusProcess = true;
                    Session["dtSanctionView"] = null;
                    InsertCount++;
                    // Convert.ToInt32 narrows the long id and throws OverflowException for ids
                    // above Int32.MaxValue.
                    objManualEntryEventData.UpdateOndutyEntrySanction_Approvel(Convert.ToInt32(gintManualTimeEntryId), Status,
                                              _strRemarks, Convert.ToInt32(Session["EmpAutoId"]));
                    objManualEntryEventData.UpdateOnDutyApplicationConversation(gintManualTimeEntryId, Status, _strRemarks, Convert.ToInt32(Session["EmpAutoId"]));
                }
                else
                {
                    statusProcess = true;
                    Session["dtSanctionView"] = null;
                    InsertCount++;
                    objManualEntryEventData.UpdateOndutyEntrySanction_Approvel(Convert.ToInt32(gintManualTimeEntryId), Status,
                                               _strRemarks, Convert.ToInt32(Session["EmpAutoId"]));
                    objManualEntryEventData.UpdateOnDutyApplicationConversation(gintManualTimeEntryId, Status, _strRemarks, Convert.ToInt32(Session["EmpAutoId"]));
                }
            }
        }
    }
    #endregion"User Defined Methods..."

    /// <summary>
    /// Splits a semicolon-separated address list without trimming or dropping empty entries. "a;b;"
    /// yields three entries with the last one empty, and an empty input yields one empty entry.
    /// </summary>
    private string[] SplitCCTo(string CCTo)
    {
        string[] sCCTo;
        string stoString = CCTo;
        char[] delimiters = new char[] { ';' };
        sCCTo = stoString.Split(delimiters);
        return sCCTo;
    }
    /// <summary>
    /// Builds the conversation history for the entry in gintManualTimeEntryId in two forms: a
    /// server Table t1 with one row per conversation record, and the dtHeader DataTable that
    /// buildPage turns into the HTML stored in strHtml.
    /// </summary>
    private void ControlCreation()
    {
        DataTable dtHeader = new DataTable();
        dtHeader.TableName = "dtReplyResend";

        DataColumn dt_ODDateTime = new DataColumn("Date");
        DataColumn dt_ODComments_By = new DataColumn("Comments By");
        DataColumn dt_ODComments = new DataColumn("Comments");


        dtHeader.Columns.Add(dt_ODDateTime);
        dtHeader.Columns.Add(dt_ODComments_By);
        dtHeader.Columns.Add(dt_ODComments);


        dsOnDutyConversation = objManualEntryEventData.GetOndutyConversation(gintManualTimeEntryId);


        if (dsOnDutyConversation != null && dsOnDutyConversation.Tables[0].Rows.Count > 0)
        {
            DataRow heaRow;

            Table t1 = new Table();
            t1.BorderWidth = 1;
            t1.CellPadding = 5;
            t1.CellSpacing = 0;
            t1.Width = Unit.Pixel(600);
            t1.CssClass = "td";
            t1.Attributes.Add("border", "1");

            TableHeaderRow th1 = new TableHeaderRow();;
            TableHeaderCell th1DateAndTime = new TableHeaderCell();
            th1DateAndTime.Text = rm.GetString("TerminalDataType_Date_And_Time", ci);
            th1DateAndTime.HorizontalAlign = HorizontalAlign.Left;
            th1.Cells.Add(th1DateAndTime);

            TableHeaderCell th1Cell1 = new TableHeaderCell();
            th1Cell1.Text = rm.GetString("leaveConversationHeading1", ci);
            th1Cell1.HorizontalAlign = HorizontalAlign.Left;
            th1.Cells.Add(th1Cell1);

            TableHeaderCell th1Cell2 = new TableHeaderCell();
            th1Cell2.Text = rm.GetString("leaveConversationHeading2", ci);
            th1Cell2.HorizontalAlign = HorizontalAlign.Left;
            th1.Cells.Add(th1Cell2);
            t1.Rows.Add(th1);

            if (dsOnDutyConversation.Tables[0].Rows.Count > 0)
            {
                int i1 = 0;

                foreach (DataRow hea1 in dsOnDutyConversation.Tables[0].Rows)
                {
                    heaRow = dtHeader.NewRow();

                    TableRow tr1 = new TableRow();
                    TableCell tc1 = new TableCell();
                    Label lbl1 = new Label();
                    tc1.BorderWidth = 1;
                    tc1.Width = 120;
                    // Label ids carry the row index i1, so every generated label id in the table
                    // is distinct.
                    lbl1.ID = "lblLeaveConversationRepliedOn" + i1;
                    // Timestamps are shown with the session's date and time patterns joined by a
                    // space. Both session values must be present, or calling ToString on null
                    // throws.
                    lbl1.Text = Convert.ToDateTime(hea1["TimeStamp"]).ToString(Session["MDateFormat"].ToString()) + " " + Convert.ToDateTime(hea1["TimeStamp"]).ToString(Session["MTimeFormat"].ToString());
                    heaRow["Date"] = (Convert.ToDateTime(hea1["TimeStamp"]).ToString(Session["MDateFormat"].ToString()) + " " + Convert.ToDateTime(hea1["TimeStamp"]).ToString(Session["MTimeFormat"].ToString()));
                    tc1.Controls.Add(lbl1);
                    tr1.Cells.Add(tc1);

                    TableCell tc2 = new TableCell();
                    Label lbl2 = new Label();
                    tc2.Width = 120;
                    // The commenter's name is resolved from Emp_Id, for the label and for the
                    // table row alike.
                    lbl2.Text = objLeaveApplicationEventData.GetEmployeeName(Convert.ToInt32(hea1["Emp_Id"].ToString()));
                    heaRow["Comments By"] = objLeaveApplicationEventData.GetEmployeeName(Convert.ToInt32(hea1["Emp_Id"].ToString()));
                    tc2.Controls.Add(lbl2);
                    tr1.Cells.Add(tc2);

                    TableCell tc3 = new TableCell();
                    Label lbl3 = new Label();
                    lbl3.ID = "lblLeaveConversationComments" + i1;
                    // The label text is HTML-encoded before it is displayed.
                    lbl3.Text = HttpUtility.HtmlEncode(hea1["Comments"].ToString());
                    heaRow["Comments"] = hea1["Comments"].ToString();
                    tc3.Controls.Add(lbl3);
                    tr1.Cells.Add(tc3);

                    t1.Rows.Add(tr1);

                    i1 = i1 + 1;

                    dtHeader.Rows.Add(heaRow);
                }
            }
        }

        // strHtml is rebuilt only when conversation rows exist; otherwise it keeps its earlier
        // value, which is empty unless it was set earlier in the request.
        if (dsOnDutyConversation.Tables[0].Rows.Count > 0)
        {
            strHtml = buildPage("ReplyResend", dtHeader); 
        }
    }
    /// <summary>
    /// Produces a standalone HTML document: a dark header row with one cell per DataTable column
    /// name, then one row per data row with each value written through ToString in column order.
    /// Column names become the header text, so renaming dtHeader columns changes the visible
    /// headings.
    /// </summary>
    public string buildPage(string strPageTitle, DataTable myDT)
    {

        System.Text.StringBuilder S = new System.Text.StringBuilder();
        S.Append("<html>");
        S.Append("<head>");
        S.Append("<title>");
        S.Append(strPageTitle);
        S.Append("</title>");
        S.Append("<style type='text/css'>");
        S.Append(".Header {color: #FFFFFF; font-family: Arial;font-size: x-small;font-weight: bold;}");
        S.Append(".rows {font-family: Arial; font-size: x-small;background-color:#FFE3B9}");
        S.Append(".rowsNew {font-family: Arial; font-size: x-small;background-color:#FFEED5}");
        S.Append("</style>");
        S.Append("</head>");
        S.Append("<body>");
        S.Append("<table border='1' cellpadding='2' style='border-collapse: collapse' bordercolor='#666666' width='700'>");

        S.Append("  <tr bgcolor='#003466'>");
        foreach (DataColumn myColumn in myDT.Columns)
        {
            S.Append("<td><span class='Header'>" + myColumn.ColumnName.ToString() + "</span></td>");
        }
        S.Append("  </tr>");
        int i = 0;
        int j;
        foreach (DataRow myRow in myDT.Rows)
        {
            j = 0;
            if (i % 2 == 0)
            {
                S.Append("  <tr>");
            }
            else
            {
                S.Append("  <tr>");
            }
            foreach (DataColumn myColumn in myDT.Columns)
            {
                if (j == 2)
                {
                    S.Append("<td><font face='Arial' size='2'>" + myRow[myColumn.ColumnName].ToString() + "</font></td>");
                }
                else if (j != 2)
                {
                    S.Append("<td><font face='Arial' size='2'>" + myRow[myColumn.ColumnName].ToString() + "</font></td>");
                }
                j++;
            }
            S.Append("  </tr>");
            i++;
        }
        S.Append("</table>");
        S.Append("</body>");
        S.Append("</html>");
        return S.ToString();
    }


    /// <summary>
    /// Builds and sends one notification for an on-duty entry from the stored template for "Onduty
    /// Application Modify". Recipients depend on OndutyStatus and on which address the logged-in
    /// user has. Template placeholders are replaced with localized labels and the entry's values.
    /// With no template row nothing is sent and blnCheckEmail is cleared. Any exception, such as a
    /// malformed address rejected by MailAddress, is swallowed the same way.
    /// </summary>
    private void SendMailOnduty(int OnDutyID, int LevelID, string strEmployeeEmailId, string ToMailId, string SanctionMailId, string FromDate, string FromTime, string ToDate, string ToTime, string ApplicationDate, string EmployeeName, string Employee_Code_Id, string strReason, string strRemarks, string strlevelName, string OndutyStatus)
    {

        string strNewFileName = string.Empty;
        MailMessage mailMessage = new MailMessage();
        try
        {
            DataTable dt = new DataTable();
            string module = "Onduty Application Modify";
            dt = objLeaveApplicationEventData.GetEmailScripts(module);
            string strMessage;
            if (dt.Rows.Count > 0)
            {
                strMessage = Convert.ToString(dt.Rows[0]["ScriptText"]);
                // The sender address comes from the FromId app setting.
                mailMessage.From = new MailAddress(System.Configuration.ConfigurationManager.AppSettings.Get("FromId"));
                string strFrom = Convert.ToString(System.Configuration.ConfigurationManager.AppSettings.Get("FromId"));
                // A forwarded entry goes to the sanctioning authority, with the employee copied.
                if (OndutyStatus == "Forwarded")
                {
                    if (SanctionMailId != string.Empty)
                    {
                        mailMessage.To.Add(new MailAddress(SanctionMailId));
                    }
                    if (strEmployeeEmailId != string.Empty)
                    {
                        mailMessage.CC.Add(new MailAddress(strEmployeeEmailId));
                    }
                }
                // For other statuses the recipients follow the login address. If the reporting and
                // sanctioning addresses differ, the sanctioning person's action mails the employee
                // and copies the reporting person, and the reporting person's action mails only
                // the employee. If the two addresses are equal, or no login address is known, only
                // the employee is mailed. A login address matching neither person adds no To
                // address.
                if (Session["loginEmailId"] != null && Session["loginEmailId"].ToString() != string.Empty)
                {
                    if (SanctionMailId != strEmailIdReportingTo)
                    {
                        if (OndutyStatus != "Forwarded")
                        {
                            if (Session["loginEmailId"].ToString() == SanctionMailId)
                            {
                                if (strEmployeeEmailId != string.Empty)
                                {
                                    mailMessage.To.Add(new MailAddress(strEmployeeEmailId));
                                }
                                if (strEmailIdReportingTo != string.Empty)
                                {
                                    mailMessage.CC.Add(new MailAddress(strEmailIdReportingTo));
                                }
                            }
                            if (Session["loginEmailId"].ToString() == strEmailIdReportingTo)
                            {
                                if (strEmployeeEmailId != string.Empty)
                                {
                                    mailMessage.To.Add(new MailAddress(strEmployeeEmailId));
                                }
                            }
                        }
                    }
                    else if (OndutyStatus != "Forwarded")
                    {
                        if (strEmployeeEmailId != string.Empty)
                        {
                            mailMessage.To.Add(new MailAddress(strEmployeeEmailId));
                        }
                    }

                }
                else
                {
                    if (OndutyStatus != "Forwarded")
                    {
                        if (strEmployeeEmailId != string.Empty)
                        {
                            mailMessage.To.Add(new MailAddress(strEmployeeEmailId));
                        }
                    }
                }

                // On approval, CC addresses set up for the entry's level and designation under the
                // "OD" key are added, found through gintManualTimeEntryId; rows with an empty
                // EmailId are skipped.
                if (OndutyStatus == "Approved")
                {
                    DataSet dsMailIds = new DataSet();
                    DataSet dsForward = new DataSet();
                    dsForward = objManualEntryEventData.SelectODEntryById(gintManualTimeEntryId);
                    dtSanctionView = dsForward.Tables[0];
                    dsMailIds = objCCGroup.GetCCEmailIds(Convert.ToInt16(dtSanctionView.Rows[0]["levelid"].ToString()), Convert.ToInt16(dtSanctionView.Rows[0]["DesignationID"].ToString()), "OD");

                    if (dsMailIds != null)
                    {
                        if (dsMailIds.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow drow in dsMailIds.Tables[0].Rows)
                            {
                                MailAddressCollection mAdd = mailMessage.CC;
                                if (drow["EmailId"].ToString() != string.Empty)
                                {
                                    MailAddress toCC;
                                    toCC = new MailAddress(drow["EmailId"].ToString());
                                    mAdd.Add(toCC);
                                }

                            }
                        }
                    }
                }
                // Any ITimeFormat other than exactly HH:mm falls back to 12-hour time with an
                // AM/PM designator.
                TimeFormatMail = Convert.ToString(Session["ITimeFormat"]);
                if (TimeFormatMail == "HH:mm")
                {
                    TimeFormatMail = "HH:mm";
                }
                else
                {
                    TimeFormatMail = "hh:mm tt";
                }

                // The subject joins the application date, employee code and name, level name and
                // status with dashes and bars.
                mailMessage.Subject = rm.GetString("email_YourOndutyApplicationFor", ci) + " - " + ApplicationDate + " | " + Employee_Code_Id + " - " + EmployeeName + " | " + strlevelName + " - " + OndutyStatus;
                // Each <<...>> token is replaced in turn. Tokens absent from the template leave
                // the body unchanged, and template tokens not in this list stay literal in the
                // mail.
                mailMessage.Body = strMessage.Replace("<<lblOndutyForm>>", rm.GetString("email_OndutyApplicationForm", ci));
                mailMessage.Body = mailMessage.Body.Replace("<<ltr_rtl>>", rm.GetString("Direction", ci));
                mailMessage.Body = mailMessage.Body.Replace("<<lblEmployeeID>>", rm.GetString("email_EmployeeId", ci));
                mailMessage.Body = mailMessage.Body.Replace("<<EmployeeID>>", Employee_Code_Id);
                mailMessage.Body = mailMessage.Body.Replace("<<lblEmployeeName>>", rm.GetString("email_EmployeeName", ci));
                mailMessage.Body = mailMessage.Body.Replace("<<EmployeeName>>", EmployeeName);
                mailMessage.Body = mailMessage.Body.Replace("<<lblApplicationDate>>", rm.GetString("ODEntry_ODEntryDate", ci));
                mailMessage.Body = mailMessage.Body.Replace("<<ApplicationDate>>", ApplicationDate);
                mailMessage.Body = mailMessage.Body.Replace("<<lblODDate>>", rm.GetString("OnDutyDate", ci));
                mailMessage.Body = mailMessage.Body.Replace("<<lblFromDate>>", rm.GetString("email_FromDate", ci));
                // FromTime and ToTime must parse with Convert.ToDateTime under the current
                // culture; otherwise the catch abandons the whole mail.
                mailMessage.Body = mailMessage.Body.Replace("<<FromDate>>", FromDate + " " + Convert.ToDateTime(FromTime).ToString(TimeFormatMail));
                mailMessage.Body = mailMessage.Body.Replace("<<lblToDate>>", rm.GetString("email_ToDate", ci));
                mailMessage.Body = mailMessage.Body.Replace("<<ToDate>>", ToDate + " " + Convert.ToDateTime(ToTime).ToString(TimeFormatMail));
                
                mailMessage.Body = mailMessage.Body.Replace("<<lblStatus>>", rm.GetString("email_Status", ci));
                mailMessage.Body = mailMessage.Body.Replace("<<Status>>", OndutyStatus);
                mailMessage.Body = mailMessage.Body.Replace("<<lblReason>>", rm.GetString("email_Reason", ci));
                mailMessage.Body = mailMessage.Body.Replace("<<Reason>>", strReason);
                mailMessage.Body = mailMessage.Body.Replace("<<lblRemarks>>", rm.GetString("email_Remarks", ci));
                mailMessage.Body = mailMessage.Body.Replace("<<Remarks>>", strRemarks);
                // Forwarded and Pending mails keep the approval link, which points at
                // Session["HostServerURL"] with the entry id, level, status and parent company in
                // the query string. For other statuses the anchor is removed by exact text match,
                // so a template whose anchor markup differs in any character keeps it, with
                // <<LinkData>> unreplaced.
                if ((OndutyStatus == "Forwarded") || (OndutyStatus == "Pending"))
                {
                    mailMessage.Body = mailMessage.Body.Replace("<<LinkData>>", Convert.ToString(Session["HostServerURL"]) + "?ODID=" + Convert.ToString(OnDutyID) + "&LevelId=" + LevelID + "&Status=" + OndutyStatus + "&ApprovalType=Onduty" + "&ParentID=" + Convert.ToString(Session["parentLevelId"]));
                }
                else
                {
                    string strHeader;
                    strHeader = "<font face=\"Arial\" size=\"2\"><a href=\"<<LinkData>>\">Click here for approval </a></font>";
                    mailMessage.Body = mailMessage.Body.Replace(strHeader, string.Empty);

                }

                objcls_Common.SendMail(mailMessage);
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

    protected void btnBack_Click(object sender, EventArgs e)
    {
        Response.Redirect("../Transactions/TA_UI_Transactions_OnDutySanction.aspx");
    }
    /// <summary>
    /// Forwards every selected entry. Remarks are required and length-checked. Each id from
    /// hdnSelectRow is then loaded, and the logged-in employee must be that employee's reporting
    /// person. Each entry is set to Forwarded, mailed about when isRequiredEmail is 1, and
    /// announced by SMS. The first entry the user may not forward stops the loop with an alert;
    /// entries already forwarded in that pass stay forwarded, and no success message is shown.
    /// </summary>
    protected void btnForward_Click(object sender, EventArgs e)
    {
        cls_Common objcls_Common = new cls_Common();
        DataTable dt = new DataTable();
        DataSet ds = new DataSet();
        if (txtRemarks.Text == string.Empty)
        {
            Message("Remarks is required");
            return;
        }
        // Apostrophes are doubled before the 1000-character check, so each one counts twice: 999
        // characters with two apostrophes become 1001 and are rejected. This doubled copy is used
        // only for the check.
        string strRemarks = txtRemarks.Text.Trim().Replace("'", "''");
        if (strRemarks.Length > 1000)
        {
            Message("Maximum character for Reason is 1000");
            return;
        }
        if (hdnSelectRow.Value != "")
        {
            // Each parsed id must be numeric, because Convert.ToInt32 throws otherwise.
            chkBoxIDs = objLeave.commaStringToArray(hdnSelectRow.Value);

            for (int CheckedRow = 0; CheckedRow < chkBoxIDs.Length; CheckedRow++)
            {
                gintManualTimeEntryId = Convert.ToInt32(chkBoxIDs[CheckedRow]);

                ViewState["Permission_Id"] = gintManualTimeEntryId;
                ds = objManualEntryEventData.SelectODEntryById(gintManualTimeEntryId);
                dt = ds.Tables[0];
                // The employee id is narrowed to Int16, which throws OverflowException above
                // 32767.
                Int16 LEmpId = Convert.ToInt16(ds.Tables[0].Rows[0]["Employee_Id"]);
                int levelId = 0;
                string stradmComments = string.Empty;
                // The entry table is put in session because UpdatedManualTimeEntryStatus reads it
                // from there rather than taking a parameter.
                Session["dtSanctionView"] = dt;
                int AuthorityId = Convert.ToInt32(Session["EmpAutoID"].ToString());
                //************** Checking the Forwarding authority for Selected Userids******************
                DataSet dsForward = new DataSet();
                dsForward = (objPermissionEventData.CheckODForwardingPerson(LEmpId));

                // A null or non-positive first cell means there is no forwarding setup for this
                // employee; the entry is then skipped with no alert and no update.
                if (dsForward.Tables[0].Rows[0][0] != DBNull.Value && Convert.ToInt16(dsForward.Tables[0].Rows[0][0]) > 0)
                {
                    int ReportingTo = Convert.ToInt16(dsForward.Tables[0].Rows[0]["Reporting_to"]);
                    // Only the employee's Reporting_to may forward; any other user gets an alert,
                    // and the loop ends.
                    if (ReportingTo == AuthorityId)
                    {
                        string employeecodeid = dt.Rows[0]["Employee_Code_Id"].ToString();
                        DataSet ds1 = new DataSet();
                        ds1 = objLeaveApplicationEventData.GetEmployeeDetails(Convert.ToInt32(LEmpId));
                        // Name, level and the three addresses are refreshed from the employee
                        // master into fields that SendMailOnduty and the SMS block read. When no
                        // row is found, they keep values from an earlier pass or stay null.
                        if (ds1.Tables[0].Rows.Count > 0)
                        {
                            strEmpFirstName = Convert.ToString(ds1.Tables[0].Rows[0]["Employee_FirstName"]);
                            strEmpLastName = Convert.ToString(ds1.Tables[0].Rows[0]["Employee_LastName"]);
                            strEmployeeCodeId = Convert.ToString(ds1.Tables[0].Rows[0]["Employee_Code_Id"]);
                            strEmployeeName = strEmpFirstName + " " + strEmpLastName;
                            strlevelName = Convert.ToString(ds1.Tables[0].Rows[0]["levelName"]);
                            strEmployeeEmailId = Convert.ToString(ds1.Tables[0].Rows[0]["EmailID"]);
                            strEmailIdSanctioningAuthority = Convert.ToString(ds1.Tables[0].Rows[0]["ApprovalAuthorityEmailID"]);
                            strEmailIdReportingTo = Convert.ToString(ds1.Tables[0].Rows[0]["ReportingToEmailID"]);
                            levelId = Convert.ToInt32(ds1.Tables[0].Rows[0]["LevelID"]);
                        }
                        // The status is written before the mail is sent, so a mail failure never
                        // undoes the update.
                        UpdatedManualTimeEntryStatus("Forwarded");
                        // A missing isRequiredEmail setting converts to 0 and turns mail off.
                        if (Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings.Get("isRequiredEmail")) == 1)
                        {
                            // The reporting address goes into the ToMailId slot and the
                            // sanctioning address into SanctionMailId, so a forwarded mail is
                            // addressed to the sanctioning authority.
                            SendMailOnduty(Convert.ToInt32(gintManualTimeEntryId), levelId, strEmployeeEmailId, strEmailIdReportingTo, strEmailIdSanctioningAuthority, dt.Rows[0]["Onduty_FromDate"].ToString(), dt.Rows[0]["Onduty_FromTime"].ToString(), dt.Rows[0]["Onduty_ToDate"].ToString(), dt.Rows[0]["Onduty_ToTime"].ToString(), dt.Rows[0]["Onduty_EntryDate"].ToString(), strEmployeeName, strEmployeeCodeId, dt.Rows[0]["Onduty_Reason"].ToString(), txtRemarks.Text, strlevelName, "Forwarded");
                        }
                        #region " To send SMS "
                        try
                        {
                            DataSet dsSMS = new DataSet();
                            DataSet dsSMS_Status = new DataSet();
                            bool bToEmployee = false;
                            string DestinationKey = string.Empty;
                            string MessageKey = string.Empty;
                            string serviceURL = string.Empty;
                            string strMobileNo = string.Empty;
                            string EventName = string.Empty;
                            // The status is fixed here, so only the Forwarded branch applies and
                            // EventName is "OnDuty - Forward".
                            string strSmsStatus = "Forwarded";
                            bool switchOffEmployee = false;
                            #region "EventName"
                            if (strSmsStatus == "Pending")
                            {
                                EventName = "OnDuty - Apply";
                            }
                            else if (strSmsStatus == "Forwarded")
                            {
                                EventName = "OnDuty - Forward";
                            }
                            else if (strSmsStatus == "Approved")
                            {
                                EventName = "OnDuty - Approved";
                            }
                            else if (strSmsStatus == "Rejected")
                            {
                                EventName = "OnDuty - Rejected";
                            }

                            #endregion "EventName"
                            dsSMS_Status = objsms.GetTemplateStauts(EventName);
                            // SMS is sent only when the event's template exists with a true Status
                            // column and a gateway row supplies the service URL and key names.
                            if (dsSMS_Status.Tables.Count > 0 && dsSMS_Status.Tables[0].Rows.Count > 0 && Convert.ToBoolean(dsSMS_Status.Tables[0].Rows[0]["Status"]))
                            {

                                dsSMS = objsms.SelectGatewayDetails();
                                if (dsSMS.Tables.Count > 0 && dsSMS.Tables[0].Rows.Count > 0)
                                {
                                    serviceURL = Convert.ToString(dsSMS.Tables[0].Rows[0]["ServiceUrl"]);
                                    DestinationKey = Convert.ToString(dsSMS.Tables[0].Rows[0]["DestinationKey"]);
                                    MessageKey = Convert.ToString(dsSMS.Tables[0].Rows[0]["MessageKey"]);
                                    bToEmployee = Convert.ToBoolean(dsSMS_Status.Tables[0].Rows[0]["ToEmployee"]);

                                    if (ds1.Tables.Count > 0 && ds1.Tables[0].Rows.Count > 0)
                                    {
                                        strMobileNo = Convert.ToString(ds1.Tables[0].Rows[0]["Mobile_Number"]);
                                    }

                                    DataSet dsSMSAppyLeave = new DataSet();
                                    // GetReceiversDetails returns the message text in table 0 and
                                    // the receivers in table 1; the date range in the message is
                                    // formatted with TimeFormatMail.
                                    dsSMSAppyLeave = objsms.GetReceiversDetails(EventName, strEmployeeCodeId, strEmpFirstName, Convert.ToString( dt.Rows[0]["Onduty_FromDate"]) + " " + Convert.ToDateTime(dt.Rows[0]["Onduty_FromTime"]).ToString(TimeFormatMail) + " To " + Convert.ToString(dt.Rows[0]["Onduty_ToDate"]) + " " + Convert.ToDateTime(dt.Rows[0]["Onduty_ToTime"].ToString()).ToString(TimeFormatMail), "", Convert.ToString(""));
                                    if (dsSMSAppyLeave.Tables.Count > 0)
                                    {
                                        if (dsSMSAppyLeave.Tables[1].Rows.Count > 0)
                                        {
                                            // Each receiver with a mobile number gets the message;
                                            // receivers without one are logged as failures
                                            // instead.
                                            foreach (DataRow dr in dsSMSAppyLeave.Tables[1].Rows)
                                            {
                                                if (Convert.ToString(dr["Mobile_Number"]) != "")
                                                {
                                                    blnCheckSMS = objsms.SendSMSNotifications(serviceURL, DestinationKey, MessageKey, Convert.ToString(dr["Receivers"]), Convert.ToString(dsSMSAppyLeave.Tables[0].Rows[0]["Message"]), Convert.ToString(dr["Mobile_Number"]), strEmployeeCodeId, EventName, Convert.ToString(dr["SwipeCardNo"]));
                                                    if (bToEmployee && Convert.ToString(dr["SwipeCardNo"]) == Employee_Code_Id)
                                                    {
                                                        switchOffEmployee = true;
                                                    }
                                                }
                                                else
                                                {
                                                    objsms.InsertLogDetails(EventName, Convert.ToString(dr["SwipeCardNo"]), Employee_Code_Id, false, Convert.ToString(dsSMSAppyLeave.Tables[0].Rows[0]["Message"]), "Mobile Number is not configured in employee master");
                                                }

                                            }
                                        }
                                        else
                                        {
                                            objsms.InsertLogDetails(EventName, "", Employee_Code_Id, false, Convert.ToString(dsSMSAppyLeave.Tables[0].Rows[0]["Message"]), "Receivers are not having the configured usergroup");
                                        }
                                    }

                                    // When the template also targets the employee, the employee's
                                    // own number from GetEmployeeDetails is used, unless the
                                    // employee was already reached as a receiver; a missing number
                                    // is logged.
                                    if (bToEmployee)
                                    {
                                        if (strMobileNo != string.Empty && switchOffEmployee == false)
                                        {
                                            blnCheckSMS = objsms.SendSMSNotifications(serviceURL, DestinationKey, MessageKey, "", Convert.ToString(dsSMSAppyLeave.Tables[0].Rows[0]["Message"]), Convert.ToString(strMobileNo), strEmployeeCodeId, EventName, Convert.ToString(strEmployeeCodeId));
                                        }
                                        else if (strMobileNo == string.Empty && switchOffEmployee == false)
                                        {
                                            objsms.InsertLogDetails(EventName, Convert.ToString(Employee_Code_Id), Employee_Code_Id, false, Convert.ToString(dsSMSAppyLeave.Tables[0].Rows[0]["Message"]), "Mobile Number is not configured in employee master");
                                        }


                                    }


                                }
                            }
                        }
                        catch (Exception ex)
                        {

                            // SMS failures leave the click handler as exceptions, whereas
                            // SendMailOnduty swallows mail failures. The current entry's status is
                            // already saved by then, and later entries are not processed.
                            throw ex;
                        }
                        #endregion "To send SMS"
                    }
                    else 
                    {
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_SorryyouarenotForwardingauthorityfortheselectedUser", ci) + "');", true);
                        return;
                    }
                }
                //*************** End of Checking the Forwarding authority for Selected Userids ************
            }

            // Success is reported only when at least one entry was updated; the alert then
            // redirects to the on-duty sanction list.
            if (InsertCount > 0)
            {
                string strScript;
                Session["dtSanctionView"] = null;
                strScript = "<script language=\"javascript\">";
                strScript += "alert('" + rm.GetString("Alert_SavedSuccessfully", ci) + "');";
                strScript += "location.replace('TA_UI_Transactions_OnDutySanction.aspx');";
                strScript += "</script>";
                Page.RegisterStartupScript("alert", strScript);
                return;
            }

        }
        else
        {
            // Without a selection the user only gets an alert, and nothing changes.
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_Selectanyentrytochangestatus", ci) + "');", true);
        }
    }
    /// <summary>
    /// Approves every selected entry with the same validation and loop as btnForward_Click, with
    /// three differences: the logged-in employee must be the employee's Leave_Sanc_Authority, the
    /// status becomes Approved, and no SMS is sent. Approval mails also copy the CC group for the
    /// entry's level and designation.
    /// </summary>
    protected void btnApprove_Click(object sender, EventArgs e)
    {
        cls_Common objcls_Common = new cls_Common();
        DataTable dt = new DataTable();
        DataSet ds = new DataSet();
        if (txtRemarks.Text == string.Empty)
        {
            Message("Remarks is required");
            return;
        }
        string strRemarks = txtRemarks.Text.Trim().Replace("'", "''");
        if (strRemarks.Length > 1000)
        {
            Message("Maximum character for Reason is 1000");
            return;
        }

        if (hdnSelectRow.Value != "")
        {
            chkBoxIDs = objLeave.commaStringToArray(hdnSelectRow.Value);

            for (int CheckedRow = 0; CheckedRow < chkBoxIDs.Length; CheckedRow++)
            {
                gintManualTimeEntryId = Convert.ToInt32(chkBoxIDs[CheckedRow]);

                ViewState["Permission_Id"] = gintManualTimeEntryId;
                ds = objManualEntryEventData.SelectODEntryById(gintManualTimeEntryId);
                dt = ds.Tables[0];
                Int16 LEmpId = Convert.ToInt16(ds.Tables[0].Rows[0]["Employee_Id"]);
                int levelId = 0;
                Session["dtSanctionView"] = dt;
                int AuthorityId = Convert.ToInt32(Session["EmpAutoID"].ToString());
                // Reason, name, employee id, address, date-times and level are copied from the
                // entry row into ViewState and fields; the mail below reads its values from the
                // employee master and the row directly.
                ViewState["vwReason"] = dt.Rows[0]["Onduty_Reason"].ToString();
                EmployeeName = dt.Rows[0]["Employee_Name"].ToString();
                Employee_Id = Convert.ToInt32(dt.Rows[0]["Employee_Id"]);
                EmployeeEamilId = dt.Rows[0]["Emailid"].ToString();
                Fromdatettime = dt.Rows[0]["Onduty_FromDate"].ToString() + " " + dt.Rows[0]["Onduty_FromTime"].ToString();
                Todatettime = dt.Rows[0]["Onduty_ToDate"].ToString() + " " + dt.Rows[0]["Onduty_ToTime"].ToString();
                levelName = dt.Rows[0]["LevelName"].ToString();
                //************** Checking the Forwarding authority for Selected Userids******************
                DataSet dsForward = new DataSet();
                dsForward = (objPermissionEventData.CheckODApprovalPerson(LEmpId));

                // As in forwarding, an entry without an approval setup is skipped with no alert
                // and no update.
                if (dsForward.Tables[0].Rows[0][0] != DBNull.Value && Convert.ToInt16(dsForward.Tables[0].Rows[0][0]) > 0)
                {
                    int SanctioningAuthority = Convert.ToInt16(dsForward.Tables[0].Rows[0]["Leave_Sanc_Authority"]);
                    if (SanctioningAuthority == AuthorityId)
                    {
                        string employeecodeid = dt.Rows[0]["Employee_Code_Id"].ToString();
                        DataSet ds1 = new DataSet();
                        // Employee details are fetched by Employee_Id from the entry row, the same
                        // id as LEmpId but without the Int16 narrowing.
                        ds1 = objLeaveApplicationEventData.GetEmployeeDetails(Convert.ToInt32(Employee_Id));
                        if (ds1.Tables[0].Rows.Count > 0)
                        {
                            strEmpFirstName = Convert.ToString(ds1.Tables[0].Rows[0]["Employee_FirstName"]);
                            strEmpLastName = Convert.ToString(ds1.Tables[0].Rows[0]["Employee_LastName"]);
                            strEmployeeCodeId = Convert.ToString(ds1.Tables[0].Rows[0]["Employee_Code_Id"]);
                            strEmployeeName = strEmpFirstName + " " + strEmpLastName;
                            strlevelName = Convert.ToString(ds1.Tables[0].Rows[0]["levelName"]);
                            strEmployeeEmailId = Convert.ToString(ds1.Tables[0].Rows[0]["EmailID"]);
                            strEmailIdSanctioningAuthority = Convert.ToString(ds1.Tables[0].Rows[0]["ApprovalAuthorityEmailID"]);
                            strEmailIdReportingTo = Convert.ToString(ds1.Tables[0].Rows[0]["ReportingToEmailID"]);
                            levelId = Convert.ToInt32(ds1.Tables[0].Rows[0]["LevelID"]);
                        }

                        // The status is saved before the mail is sent, so a mail failure leaves
                        // the approval in place.
                        UpdatedManualTimeEntryStatus("Approved");
                        if (Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings.Get("isRequiredEmail")) == 1)
                        {
                            SendMailOnduty(Convert.ToInt32(gintManualTimeEntryId), levelId, strEmployeeEmailId, strEmailIdReportingTo, strEmailIdSanctioningAuthority, dt.Rows[0]["Onduty_FromDate"].ToString(), dt.Rows[0]["Onduty_FromTime"].ToString(), dt.Rows[0]["Onduty_ToDate"].ToString(), dt.Rows[0]["Onduty_ToTime"].ToString(), dt.Rows[0]["Onduty_EntryDate"].ToString(), strEmployeeName, strEmployeeCodeId, dt.Rows[0]["Onduty_Reason"].ToString(), txtRemarks.Text, strlevelName, "Approved");
                        }
                    }
                    else
                    {
                        // If an earlier entry in this pass was already approved, the user sees the
                        // not-saved message instead of the authority message. Either way the loop
                        // stops, and later entries are left unchanged.
                        if (InsertCount > 0)
                        {
                            ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_NotSavedSucessfullySorry", ci) + "');", true);
                            return;
                        }
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_SorryyouarenotApprovalauthority", ci) + "');", true);
                        return;

                    }
                }
                //************** End of Checking Forwarding authority for the Selected Userids ***********
            }
            // At least one approval in this pass triggers the success alert and the redirect to
            // the on-duty sanction list.
            if (InsertCount > 0)
            {
                Session["dtSanctionView"] = null;
                string strScript;
                strScript = "<script language=\"javascript\">";
                strScript += "alert('" + rm.GetString("Alert_SavedSuccessfully", ci) + "');";
                strScript += "location.replace('TA_UI_Transactions_OnDutySanction.aspx');";
                strScript += "</script>";
                Page.RegisterStartupScript("alert", strScript);

                return;
            }

        }
        else
        {
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_Selectanyentrytochangestatus", ci) + "');", true);
        }
    }
}
