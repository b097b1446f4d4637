/*
 * Lets a user pick a date range, a status and optional employee filters, then checks that approval
 * applies to the selected company and that matching permission records exist before redirecting to
 * a bulk-sanction page or a view page. Page_Load builds the ResourceManager and culture on every
 * request, localizes the labels and client alert texts, checks view rights and, on first load
 * only, fills default dates from the two date helpers. On postback, CompareDate validates the
 * range before btn_View_Click runs. That handler chains getParentCompany, GetApprovalStatus and
 * GetPermissionCount, stores the filters in Session and passes them on in the query string.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Resources;
using System.Reflection;
using System.Globalization;
using System.Threading;

public class Transactions_TA_UI_Transactions_PermissionSanction : Base.BasePage, System.Web.SessionState.IRequiresSessionState
{

    #region Controls
    protected System.Web.UI.WebControls.Label lbl_Header;
    protected System.Web.UI.WebControls.SiteMapPath site;
    protected System.Web.UI.WebControls.Label lblFilter;
    protected System.Web.UI.WebControls.HiddenField Hidden1;
    protected System.Web.UI.WebControls.Label lbl_IndicatesMandatoryFields;
    protected System.Web.UI.WebControls.Label lbl_EmployeeName;
    protected System.Web.UI.WebControls.TextBox txt_EmpName;
    protected AjaxControlToolkit.AutoCompleteExtender acEmpName;
    protected System.Web.UI.WebControls.Label lbl_EmployeeId;
    protected System.Web.UI.WebControls.TextBox txtEmployeeId;
    protected AjaxControlToolkit.AutoCompleteExtender acEmployeeId;
    protected System.Web.UI.HtmlControls.HtmlGenericControl trEmployeeDetails;
    protected System.Web.UI.WebControls.Label lbl_From;
    protected System.Web.UI.WebControls.TextBox txtFromDate;
    protected System.Web.UI.WebControls.Label lbl_To;
    protected System.Web.UI.WebControls.TextBox txtToDate;
    protected System.Web.UI.WebControls.CustomValidator cus_ComDate;
    protected System.Web.UI.WebControls.Label lblEmpSwipe;
    protected System.Web.UI.WebControls.TextBox txtSwipeCard;
    protected AjaxControlToolkit.AutoCompleteExtender acSwipeCardNo;
    protected System.Web.UI.WebControls.Label lbl_Status;
    protected System.Web.UI.WebControls.DropDownList ddlStatus;
    protected System.Web.UI.HtmlControls.HtmlGenericControl trSwipeCardNo;
    protected UserControls_TA_uc_OrgLevelFilter_Updated TA_UC_Organisation;
    protected System.Web.UI.WebControls.LinkButton btn_View;
    #endregion Controls

    #region Variables
    /// <summary>
    /// Rights lookup helper used by UserRights; its result is kept in ds_Checkuser.
    /// </summary>
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    LeaveApplicationEventData objLeaveApplicationEventData = new LeaveApplicationEventData();
    cls_Common objClassCommon = new cls_Common();
    /// <summary>
    /// Holds the rows from the last GetPermissionCount call; only the row count is used on this
    /// page.
    /// </summary>
    DataTable dtPermissionSanctionView = new DataTable();
    PermissionEventData objPermissionEventData = new PermissionEventData();
    ResourceManager rm;
    CultureInfo ci;
    /// <summary>
    /// Scratch values shared by CurrentMonthStartDate and NextMonthEndDate, which overwrite them on
    /// every call, so they carry no state between requests.
    /// </summary>
    DateTime CurrentDate;
    int month;
    int year;
    int date;
    int TotalDays;
    DataSet dsEmployeeGroup = new DataSet();
    /// <summary>
    /// Filled from Session["MDateFormat"] by CompareDate and btn_View_Click before any date text is
    /// converted.
    /// </summary>
    string gstrDateFormat;
    string strFromDateTime, strToDateTime;
    #endregion Variables

    #region Properties
    /// <summary>
    /// Gives typed access to the request profile; the cast throws if the context profile is of
    /// another type.
    /// </summary>
    protected new DefaultProfile Profile
    {
        get
        {
            return (DefaultProfile)this.Context.Profile;
        }
    }
    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)this.Context.ApplicationInstance;
        }
    }
    #endregion Properties

    #region Handling Events
    /// <summary>
    /// base.Page_Load runs first so the base page's own setup happens before rights, menu and
    /// localization work here.
    /// </summary>
    protected override void Page_Load(object sender, System.EventArgs e)
    {
        base.Page_Load(sender, e);
        // Check whether user has got rights to access...
        if (!Page.IsPostBack)
        {
            // CheckPages and the menu call run only on the first GET, while UserRights below runs
            // on every request, postbacks included.
            base.CheckPages(0);
            objClassCommon.menu("PermissionTransaction", "25");
            // Copies the session's IDateFormat into a hidden field so client script can read the
            // expected input format.
            Hidden1.Value = Convert.ToString(Session["IDateFormat"]);
        }

        string strLanguage = Convert.ToString(this.Session["Session_ActiveLanguage"]);
        // The active language string is used as the resource base name inside the
        // App_GlobalResources assembly, so each language needs a matching resource set there.
        rm = new ResourceManager(strLanguage, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        // LoadStrings must run before any click handler, because btn_View_Click compares the
        // dropdown text with the labels set here.
        this.LoadStrings(ci);
        this.UserRights();
        string strSetAlert = "";
        strSetAlert += "<script language='javascript'>";
        // Passes localized alert texts into client functions that must already exist on the page;
        // the texts are placed inside single quotes without escaping.
        strSetAlert += "SetAlertMessages('" + rm.GetString("Alert_EnterDate", ci) + "','" + rm.GetString("Alert_EnterToDate", ci) + "','" + rm.GetString("Alert_SelectStatus", ci) + "');";
        strSetAlert += "SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "','" + rm.GetString("Alert_Validdatemonthfourdigit", ci) + "','" + rm.GetString("Alert_Invalidyearentry", ci) + "','" + rm.GetString("Alert_Invalidmonthentry", ci) + "','" + rm.GetString("Alert_Invaliddateentry", ci) + "','" + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "','" + rm.GetString("Alert_Entertime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "','" + rm.GetString("Alert_Invalidtimeformat1", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT") + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "');";
        strSetAlert += "</script>";
        Page.RegisterStartupScript("SetAlertMessages", strSetAlert);
        if (!(IsPostBack))
        {
            // Defaults apply only on first load so that dates typed by the user survive postbacks;
            // both use the session MDateFormat pattern.
            txtFromDate.Text = Convert.ToDateTime(CurrentMonthStartDate().ToString()).ToString(Session["MDateFormat"].ToString());
            txtToDate.Text = Convert.ToDateTime(NextMonthEndDate()).ToString(Session["MDateFormat"].ToString());
        }
    }

    /// <summary>
    /// Get the current date
    /// </summary>
    /// <returns></returns>
    public DateTime CurrentMonthStartDate()
    {
        // Mid-month example: on 15 Mar, AddDays(-1).Day is 14, and subtracting 14 days gives 1
        // Mar; one month back gives 1 Feb. The time of day from DateTime.Now is kept.
        CurrentDate = DateTime.Now;
        CurrentDate = CurrentDate.AddDays(-(CurrentDate.AddDays(-1).Day));
        CurrentDate = CurrentDate.AddMonths(-1);
        return CurrentDate;
    }


    /// <summary>
    /// Get the next month end date
    /// </summary>
    /// <returns></returns>
    public DateTime NextMonthEndDate()
    {
        // Get It Current system Date
        CurrentDate = DateTime.Now;
        // Example: 15 Mar becomes 15 Apr; DaysInMonth is 30, so 15 days are added, giving 30 Apr.
        // From 31 Jan, AddMonths clamps to 28 Feb and 0 days are added.
        CurrentDate = CurrentDate.AddMonths(1);
        month = CurrentDate.Month;
        year = CurrentDate.Year;
        TotalDays = DateTime.DaysInMonth(year, month);
        date = CurrentDate.Day;
        date = TotalDays - date;
        CurrentDate = CurrentDate.AddDays(date);
        return CurrentDate;
    }

    /// <summary>
    /// Compare the dates
    /// </summary>
    /// <param name="s"></param>
    /// <param name="e"></param>
    public void CompareDate(object s, ServerValidateEventArgs e)
    {
        try
        {
            // Converts both text boxes to a parseable form using the session date format before
            // parsing them.
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strFromDateTime = objClassCommon.DateTimeConvertion(gstrDateFormat, txtFromDate.Text, "D");
            strToDateTime = objClassCommon.DateTimeConvertion(gstrDateFormat, txtToDate.Text, "D");

            // DtFrom holds the To date and DtTo holds the From date, so Diff is To minus From.
            // Example: From 01 Mar and To 28 Feb gives -1, so the message shows and validation
            // fails.
            DateTime DtFrom = DateTime.Parse(strToDateTime);
            DateTime DtTo = DateTime.Parse(strFromDateTime);
            TimeSpan Diff = DtFrom.Subtract(DtTo);
            // Days truncates partial days, so a same-day range with any times counts as 0 and
            // passes.
            int DiffDays = Diff.Days;
            if (DiffDays >= 0)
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
    /// Compare the Current date
    /// </summary>
    /// <param name="s"></param>
    /// <param name="e"></param>
    public void CompareCurrentdate(object s, ServerValidateEventArgs e)
    {

    }

    /// <summary>
    /// Compare the From date
    /// </summary>
    /// <param name="s"></param>
    /// <param name="e"></param>
    public void CompareTodate(object s, ServerValidateEventArgs e)
    {
    }
    #endregion Handling Events

    #region Handling Button Events

    /// <summary>
    /// View button click event
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btn_View_Click(object sender, EventArgs e)
    {
        // Page.IsValid includes the result of CompareDate, so an inverted range stops here.
        if (Page.IsValid)
        {
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);

            // A missing session value converts to 0; the null and zero checks below then show the
            // select-company alert.
            int intLevelId = Convert.ToInt32(Session["parentLevelId"]);

            string str;
            int CheckApprovalnotDefined;
            string ApproveStatus = string.Empty;
            string Module = string.Empty;

            string strSwipeCardNo = string.Empty, strEmployeeCodeId = string.Empty, strEmployeeName = string.Empty;

            // This first stores the status text; the value stored later overwrites it only if
            // every check passes.
            Session["PermissionSanctionStatus"] = ddlStatus.SelectedItem.Text.ToString();

            strSwipeCardNo = txtSwipeCard.Text;
            // Apostrophes are doubled before the names are stored in Session, passed to the count
            // query and written to the query string.
            strEmployeeName = txt_EmpName.Text.Trim().Replace("'", "''");
            strEmployeeCodeId = txtEmployeeId.Text.Trim().Replace("'", "''");

            str = "";
            str += "<script language='javascript'>";

            bool isApproval = true;
            Module = "Approval";

            if (Session["parentLevelId"] == null)
            {
                isApproval = false;
            }
            else
            {
                if (Convert.ToInt32(Session["parentLevelId"]) == 0)
                {
                    isApproval = false;
                }
            }

            // Every early exit closes the script tag and registers the alert under the same key,
            // so only one alert is sent per postback.
            if (!isApproval)
            {
                str += "alert('" + rm.GetString("Alert_SelectCompany", ci) + "');";
                str += "</script>";
                Page.RegisterStartupScript("AlertManualApproval", str);
                return;
            }

            CheckApprovalnotDefined = getParentCompany(Convert.ToInt32(Session["parentLevelId"]));

            // If GetApprovalStatus returns an empty string, none of the branches below matches and
            // processing continues as if approval were required.
            ApproveStatus = GetApprovalStatus(CheckApprovalnotDefined, Module);

            if (ApproveStatus == "ApprovalNotRequired")
            {
                str += "alert('" + rm.GetString("Alert_ApprovalNotRequiredforthiscompany", ci) + "');";
                str += "</script>";
                Page.RegisterStartupScript("AlertManualApproval", str);
                return;
            }
            else if (ApproveStatus == "ApprovalRequired")
            {
            }
            else if (ApproveStatus == "NotDefined")
            {
                str += "alert('" + rm.GetString("Alert_ApprovalSettingsnotdefinedforthiscompany", ci) + "');";
                str += "</script>";
                Page.RegisterStartupScript("AlertManualApproval", str);
                return;
            }

            Session["LevelId"] = intLevelId;
            Session["PermissionSanctionStatus"] = Convert.ToString(ddlStatus.SelectedValue);
            Session["strSwipeCardNo"] = strSwipeCardNo;
            Session["strEmployeeName"] = strEmployeeName;
            Session["strEmployeeCodeId"] = strEmployeeCodeId;
            Session["PermissionFrom_Date"] = txtFromDate.Text;
            Session["PermissionTo_Date"] = txtToDate.Text;

            int intTotCount = 0;

            // Dates go through DateConvertion with the session format, while the Session and query
            // string values keep the raw text box input.
            intTotCount = GetPermissionCount(Convert.ToString(intLevelId), ddlStatus.SelectedItem.Text.ToString(), objClassCommon.DateConvertion(gstrDateFormat, txtFromDate.Text), objClassCommon.DateConvertion(gstrDateFormat, txtToDate.Text), strSwipeCardNo, strEmployeeName, strEmployeeCodeId);

            if (intTotCount == 0)
            {
                ApproveStatus = rm.GetString("Alert_Thereisnorecord", ci);
                str += "alert('" + ApproveStatus + "');";

                str += "</script>";
                Page.RegisterStartupScript("AlertManualApproval", str);
                return;
            }

            // The branch is chosen by comparing localized display text, which matches because
            // LoadStrings set these item texts from the same resources earlier in this request.
            if (ddlStatus.SelectedItem.Text == rm.GetString("btn_Forwarded", ci) || ddlStatus.SelectedItem.Text == rm.GetString("btn_Pending", ci))
            {
                // Response.Redirect with a single argument ends the response, so no code after it
                // runs.
                Response.Redirect("../Transactions/TA_UI_Transactions_PermissionBulkSanction.aspx?LevelId=" + intLevelId + "&Status=" + Convert.ToString(ddlStatus.SelectedValue) + "&From_Date=" + txtFromDate.Text + "&To_Date=" + txtToDate.Text + "&strSwipeCardNo=" + strSwipeCardNo + "&strEmployeeName=" + strEmployeeName + "&strEmployeeCodeId=" + strEmployeeCodeId);
            }
            else
            {
                Response.Redirect("../Transactions/TA_UI_Transactions_PermissionSanctionView.aspx?LevelId=" + intLevelId + "&Status=" + Convert.ToString(ddlStatus.SelectedValue) + "&From_Date=" + txtFromDate.Text + "&To_Date=" + txtToDate.Text + "&strSwipeCardNo=" + strSwipeCardNo + "&strEmployeeName=" + strEmployeeName + "&strEmployeeCodeId=" + strEmployeeCodeId);
            }
        }
    }


    /// <summary>
    /// Select the Branch count
    /// </summary>
    /// <param name="LevelId"></param>
    /// <param name="Status"></param>
    /// <param name="From_Date"></param>
    /// <param name="To_Date"></param>
    /// <param name="strSwipeCardNo"></param>
    /// <param name="strEmployeeName"></param>
    /// <param name="strEmployeeCodeId"></param>
    /// <returns></returns>
    public int GetPermissionCount(string LevelId, string Status, string From_Date, string To_Date, string strSwipeCardNo, string strEmployeeName, string strEmployeeCodeId)
    {
        int iTotCount = 0;
        // SuperAdmin users or users whose HasSpecialRights session value is the exact string
        // "True" use the super-admin query; everyone else uses the standard one with the same
        // arguments.
        if (Convert.ToString(Session["UserGroupName"]) == "SuperAdmin" || Convert.ToString(Session["HasSpecialRights"]) == "True")
        {
            // The count is the number of rows returned; both queries receive the session employee
            // id, user group name and parent level id along with the filters.
            dtPermissionSanctionView = objPermissionEventData.GetPermissionSanctionDetailsForSuperAdmin(Convert.ToInt32(Session["EmpAutoID"]), LevelId, Status, From_Date, To_Date, strSwipeCardNo, strEmployeeName, strEmployeeCodeId, Convert.ToString(Session["UserGroupName"]), Convert.ToInt16(Session["parentLevelId"]), 0, 0);
            iTotCount = dtPermissionSanctionView.Rows.Count;
        }
        else
        {
            dtPermissionSanctionView = objPermissionEventData.GetPermissionSanctionDetails(Convert.ToInt32(Session["EmpAutoId"]), LevelId, Status, Convert.ToString(From_Date), Convert.ToString(To_Date), strSwipeCardNo, strEmployeeName, strEmployeeCodeId, Convert.ToString(Session["UserGroupName"]), Convert.ToInt16(Session["parentLevelId"]), 0, 0);
            iTotCount = dtPermissionSanctionView.Rows.Count;
        }
        return iTotCount;
    }

    /// <summary>
    /// Get the Parent company id for the configurartion setting start
    /// </summary>
    /// <param name="iEmployeeLevelID"></param>
    /// <returns></returns>
    public int getParentCompany(int iEmployeeLevelID)
    {
        // GetOrgParentLevels_FromID is called before GetOrgParentLevels reads the result set from
        // the same object.
        org_levelsEventData objlevels = new org_levelsEventData();

        objlevels.GetOrgParentLevels_FromID(iEmployeeLevelID);
        DataSet dslevels = new DataSet();
        dslevels = objlevels.GetOrgParentLevels();
        int intCompanyId = 0;
        if (dslevels != null)
        {
            // Assumes the DataSet has at least one table; the first row's LevelID is taken as the
            // company id, and a null DataSet or an empty table yields 0.
            if (dslevels.Tables[0].Rows.Count > 0)
            {
                intCompanyId = Convert.ToInt32(dslevels.Tables[0].Rows[0]["LevelID"].ToString());
            }
        }
        return intCompanyId;
    }

    public string GetApprovalStatus(int intCompanyId, string strModule)
    {
        int FeatureId = 0;
        // The license check decides the path: when it returns 1 the company's approval settings
        // are read, and any other value returns ApprovalRequired without a lookup.
        FeatureId = objClassCommon.CheckPageExistsInLicense(228);
        string strReturn = string.Empty;

        if (FeatureId == 1)
        {
            DataSet dsApproval = new DataSet();
            ShiftEvenData objApproval = new ShiftEvenData();
            dsApproval = objApproval.SelectApprovalSettings(intCompanyId);
            if (dsApproval != null)
            {
                if (dsApproval.Tables.Count > 0)
                {
                    if (dsApproval.Tables[0].Rows.Count > 0)
                    {
                        // strModule names a boolean column; btn_View_Click passes "Approval". A
                        // false value yields ApprovalNotRequired, and true yields
                        // ApprovalRequired.
                        if (Convert.ToBoolean(dsApproval.Tables[0].Rows[0][strModule]) == false)
                        {
                            strReturn = "ApprovalNotRequired";
                        }
                        else
                        {
                            strReturn = "ApprovalRequired";
                        }
                    }
                    else
                    {
                        // A settings table with no rows yields NotDefined, while a null DataSet or
                        // no tables leaves strReturn empty.
                        strReturn = "NotDefined";
                    }
                }
            }
        }
        else
        {
            strReturn = "ApprovalRequired";
        }
        return strReturn;
    }
    #endregion Handling Button Events

    #region User Defined Functions
    /// <summary>
    /// Loading the Strings
    /// </summary>
    /// <param name="ci"></param>
    private void LoadStrings(CultureInfo ci)
    {
        // Runs on every request, so labels follow the session language after a postback too.
        lbl_Header.Text = rm.GetString("Transaction_PermissionSanction_PermissionSanction", ci);
        lbl_From.Text = rm.GetString("email_FromDate", ci);
        lbl_Status.Text = rm.GetString("email_Status", ci);
        lbl_To.Text = rm.GetString("email_ToDate", ci);

        cus_ComDate.ErrorMessage = rm.GetString("Msg_GrearterThanFrmDate", ci);

        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
        btn_View.Text = ("&nbsp;&nbsp;" + rm.GetString("btn_View", ci));

        lbl_EmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lbl_EmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lblEmpSwipe.Text = rm.GetString("TerminalDataType_Card_No", ci);

        // Assumes the dropdown has at least five items in this order; their texts are what
        // btn_View_Click compares for Forwarded and Pending.
        ddlStatus.Items[0].Text = rm.GetString("ExportData_All", ci);
        ddlStatus.Items[1].Text = rm.GetString("btn_Approved", ci);
        ddlStatus.Items[2].Text = rm.GetString("btn_Forwarded", ci);
        ddlStatus.Items[3].Text = rm.GetString("btn_Pending", ci);
        ddlStatus.Items[4].Text = rm.GetString("btn_Reject", ci);
        lblFilter.Text = rm.GetString("lblFilter", ci);
    }

    /// <summary>
    /// Checking the Rights
    /// </summary>
    private void UserRights()
    {
        // Checks the view privilege for the current user group against page id 25; an empty first
        // table redirects to the landing page, ending the request.
        ds_Checkuser = objCheckUser.checkRights(25, Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");
        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("TransactionLandingPage.aspx");
        }
    }
    #endregion User Defined Functions
}
