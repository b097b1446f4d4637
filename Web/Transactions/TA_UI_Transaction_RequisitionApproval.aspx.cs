/*
 * Backs a filter form that checks whether the current company has shift requisitions to approve
 * and, if so, redirects to the approval popup page with the chosen filters in the query string. On
 * first load it checks view rights, sets the labels from resources, defaults the date range,
 * limits the status choices for ordinary users and fills the category and type lists. On every
 * request it registers the localized client alert texts and exposes the date format in a hidden
 * field. The view button checks the company selection, the approval settings and the active year,
 * then uses a record count as a gate before redirecting. The date validators share the session
 * date format and the common conversion helper.
 */
using System;
using System.Data;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Web;
using System.Web.SessionState;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

#pragma warning disable 1591

/// <summary>
/// Transactions_TA_UI_Transaction_RequisitionApproval class.
/// </summary>
public class Transactions_TA_UI_Transaction_RequisitionApproval : Base.BasePage, IRequiresSessionState {
    /// <summary>
    /// Rebuilt on every request in Page_Load from the language name kept in session, so every
    /// handler that runs after Page_Load can use it for localized strings.
    /// </summary>
    private ResourceManager rm;
    private CultureInfo ci;
    private int intCompanyId;
    private string startDate;
    private int vmonthValue;
    private string strFromDateTime;
    private string strToDateTime;
    private string endDate;
    private string gstrDateFormat;
    private string LevelId;
    private string Status;
    private string From_Date;
    private string To_Date;
    private string StartMonth;
    private string EndMonth;
    private string StartYear;
    private string EndYear;

    protected Label lbl_Header;
    protected SiteMapPath site;
    protected Label lblFilter;
    protected Label lbl_IndicatesMandatoryFields;
    protected Label lblEmpSwipe;
    protected TextBox txtSwipeCard;
    protected AjaxControlToolkit.AutoCompleteExtender acSwipeCardNo;
    protected Label lblEmployeeName;
    protected TextBox txtEmployeeName;
    protected AjaxControlToolkit.AutoCompleteExtender acEmpName;
    protected Label lblEmployeeId;
    protected TextBox txtEmployeeId;
    protected AjaxControlToolkit.AutoCompleteExtender acEmployeeId;
    protected Label lblEmpCategory;
    protected DropDownList ddlEmpCatagory;
    protected Label lblEmpType;
    protected DropDownList ddlEmpType;
    protected Label lbl_From;
    protected TextBox txtFromDate;
    protected CustomValidator cus_FromDate;
    protected Label lbl_To;
    protected TextBox txtToDate;
    protected CustomValidator cus_ToDate;
    protected CustomValidator cus_ComDate;
    protected Label lbl_Status;
    protected DropDownList ddlStatus;
    protected HtmlGenericControl divEmployeeDetails;
    protected UserControls_TA_uc_OrgLevelFilter_Updated TA_UC_Organisation;
    protected HiddenField Hidden1;
    protected LinkButton btn_View;
    protected HtmlInputHidden hdnManualEntryApprovalStatus;
    protected HtmlGenericControl iframePopup;

    private Cls_CheckUser objCheckUser = new Cls_CheckUser();
    private LeaveApplicationEventData objLeaveApplicationEventData = new LeaveApplicationEventData();
    private cls_Common objclsCommon = new cls_Common();
    private ManualEntryEventData objManualEntryEventData = new ManualEntryEventData();
    private YearSettingsEventData objYearSettingsEventData = new YearSettingsEventData();
    private EmployeeEventData objEmployee = new EmployeeEventData();
    private DataSet dsEmployeeGroup = new DataSet();
    private DataSet ds_Checkuser = new DataSet();
    /// <summary>
    /// Shared by the early exits of btn_View_Click: each exit appends one alert, closes the script
    /// tag and registers the result under the same key.
    /// </summary>
    private string strScript = string.Empty;
    private string strStatus = string.Empty;

    public Transactions_TA_UI_Transaction_RequisitionApproval() {
    }

    /// <summary>
    /// Session values (language, site map provider, date formats, user group, EmpAutoId) must
    /// already be set, because every later step reads them here without checks.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e) {
        base.Page_Load(sender, e);
        string language = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(language, Assembly.Load("App_GlobalResources"));
        CultureInfo culture = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);

        // First-load work runs in order: the page check, the menu, the rights check (which may
        // redirect) and then the control texts, which must come before status items are disabled
        // by index.
        if (!Page.IsPostBack) {
            CheckPages(0);
            objclsCommon.menu("ShiftTransaction", "28");
            UserRights();
            GettingControlsTextFrmResourceFile(culture);

            // Defaults the range to the start of the previous month, e.g. if the current month
            // starts on the 1st, the From box shows the 1st of the month before, formatted with
            // the session's MDateFormat.
            DateTime fromDate = Convert.ToDateTime(objclsCommon.CurrentMonthStartDate()).AddMonths(-1);
            txtFromDate.Text = fromDate.ToString(Convert.ToString(Session["MDateFormat"]));
            // Round-tripping through ToShortDateString drops the time of day, so To holds today at
            // midnight.
            DateTime toDate = Convert.ToDateTime(DateTime.Now.ToShortDateString());
            txtToDate.Text = toDate.ToString(Convert.ToString(Session["MDateFormat"]));

            // Only users who are neither SuperAdmin nor holders of special rights get status
            // options hidden, based on how many leave records name them as reporting-to or as
            // sanctioning employee.
            if (Convert.ToString(Session["UserGroupName"]) != "SuperAdmin" && Convert.ToString(Session["HasSpecialRights"]) != "True") {
                DataSet dsReportingTo = objLeaveApplicationEventData.GetRecordsCountLeaveReportingTo(Convert.ToInt32(Session["EmpAutoId"]));
                DataSet dsSanction = objLeaveApplicationEventData.GetRecordsCountLeaveSanction(Convert.ToInt32(Session["EmpAutoId"]));
                int reportingToCount = Convert.ToInt32(dsReportingTo.Tables[0].Rows[0]["RecordsCount"]);
                int sanctionCount = Convert.ToInt32(dsSanction.Tables[0].Rows[0]["RecordsCount"]);

                // Status items are 0 All, 1 Approved, 2 Forwarded, 3 Pending, 4 Reject. With
                // reporting-to count 3 and sanction count 0, Approved and Pending are hidden. With
                // 0 and 2, Approved and Reject are hidden. When both counts are positive, or both
                // are zero, nothing is hidden.
                if (reportingToCount <= 0 || sanctionCount <= 0) {
                    if (reportingToCount > 0) {
                        ddlStatus.Items[1].Enabled = false;
                        ddlStatus.Items[3].Enabled = false;
                    } else if (sanctionCount > 0) {
                        ddlStatus.Items[1].Enabled = false;
                        ddlStatus.Items[4].Enabled = false;
                    }
                }
            }
            BindingEmployeeCategoryandType();
        }

        // Built on every request, postbacks included, so the client alert functions get their
        // localized texts after each round trip. The order of the arguments must match the
        // parameters of the script functions.
        string script = "<script language='javascript'>";
        script += "SetAlertMessages('" + rm.GetString("Alert_SelectStatus", culture)
            + "','" + rm.GetString("Alert_EnterDate", culture)
            + "','" + rm.GetString("Alert_EnterToDate", culture)
            + "','" + rm.GetString("Msg_GrearterThanFrmDate", culture) + "');";
        script += "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", culture) + "');";
        script += "SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", culture)
            + "','" + rm.GetString("Alert_Validdatemonthfourdigit", culture)
            + "','" + rm.GetString("Alert_Invalidyearentry", culture)
            + "','" + rm.GetString("Alert_Invalidmonthentry", culture)
            + "','" + rm.GetString("Alert_Invaliddateentry", culture)
            + "','" + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", culture)
            + "','" + rm.GetString("Alert_Entertime", culture)
            + "','" + rm.GetString("Alert_Invalidvalueforhours", culture)
            + "','" + rm.GetString("Alert_Invalidvalueforminites", culture)
            + "','" + rm.GetString("Alert_Invalidtimeformat1", culture)
            + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", culture)
            + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", culture)
            + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", culture)
            + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", culture)
            + "','" + rm.GetString("Alert_Invalidvalueforhours", culture)
            + "','" + rm.GetString("Alert_Invalidvalueforminites", culture) + "');";
        script += "</script>";
        Page.RegisterStartupScript("SetAlertMessages", script);
        // Gives client-side date checks the input date format kept in session.
        Hidden1.Value = Convert.ToString(Session["IDateFormat"]);
    }

    /// <summary>
    /// Server check that To is not earlier than From. Both texts are converted with the session
    /// format and then parsed. A From on the 10th and a To on the 9th give -1 days and fail, while
    /// the same day gives 0 and passes.
    /// </summary>
    public void CompareDate(object s, ServerValidateEventArgs e) {
        try {
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strFromDateTime = objclsCommon.DateTimeConvertion(gstrDateFormat, txtFromDate.Text, "D");
            strToDateTime = objclsCommon.DateTimeConvertion(gstrDateFormat, txtToDate.Text, "D");
            DateTime toDate = DateTime.Parse(strToDateTime);
            DateTime fromDate = DateTime.Parse(strFromDateTime);
            // TimeSpan.Days keeps only whole days, truncated toward zero, so any difference within
            // a day counts as 0.
            int days = toDate.Subtract(fromDate).Days;
            e.IsValid = days >= 0;
        } catch {
        }
    }

    /// <summary>
    /// Finds the company for an organisation level. The parent levels are loaded from the ID first
    /// and then read. The LevelID of the first row is returned, or 0 when no rows come back.
    /// </summary>
    public int getParentCompany(int iEmployeeLevelID) {
        org_levelsEventData orgLevels = new org_levelsEventData();
        orgLevels.GetOrgParentLevels_FromID(iEmployeeLevelID);
        DataSet dsParent = orgLevels.GetOrgParentLevels();
        int companyId = 0;
        if (dsParent != null && dsParent.Tables[0].Rows.Count > 0) {
            companyId = Convert.ToInt32(dsParent.Tables[0].Rows[0]["LevelID"].ToString());
        }
        return companyId;
    }

    /// <summary>
    /// Returns ApprovalRequired, ApprovalNotRequired or NotDefined. It returns an empty string when
    /// the settings query gives null or no tables. strModule must name a boolean column of the
    /// approval settings row.
    /// </summary>
    public string GetApprovalStatus(int intCompanyId, string strModule) {
        // When the licence does not include page 228, approval is treated as required without
        // reading the company settings.
        int pageExists = objclsCommon.CheckPageExistsInLicense(228);
        string approvalStatus = string.Empty;
        if (pageExists == 1) {
            ShiftEvenData shiftData = new ShiftEvenData();
            DataSet dsSettings = shiftData.SelectApprovalSettings(intCompanyId);
            if (dsSettings != null && dsSettings.Tables.Count > 0) {
                if (dsSettings.Tables[0].Rows.Count > 0) {
                    if (!Convert.ToBoolean(dsSettings.Tables[0].Rows[0][strModule])) {
                        approvalStatus = "ApprovalNotRequired";
                    } else {
                        approvalStatus = "ApprovalRequired";
                    }
                } else {
                    // A settings table with no rows means the company has not set up approval,
                    // which the view button reports separately.
                    approvalStatus = "NotDefined";
                }
            }
        } else {
            approvalStatus = "ApprovalRequired";
        }
        return approvalStatus;
    }

    /// <summary>
    /// Server check that From is not later than the current moment. Because of truncation to whole
    /// days, a From date less than one full day ahead of now still gives 0 days and passes.
    /// </summary>
    public void ValidateFromDate(object s, ServerValidateEventArgs e) {
        try {
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strFromDateTime = objclsCommon.DateTimeConvertion(gstrDateFormat, txtFromDate.Text, "D");
            DateTime fromDate = DateTime.Parse(strFromDateTime);
            int days = DateTime.Now.Subtract(fromDate).Days;
            e.IsValid = days >= 0;
        } catch {
        }
    }

    /// <summary>
    /// Same rule as ValidateFromDate, applied to the To box.
    /// </summary>
    public void ValidateToDate(object s, ServerValidateEventArgs e) {
        try {
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strToDateTime = objclsCommon.DateTimeConvertion(gstrDateFormat, txtToDate.Text, "D");
            DateTime toDate = DateTime.Parse(strToDateTime);
            int days = DateTime.Now.Subtract(toDate).Days;
            e.IsValid = days >= 0;
        } catch {
        }
    }

    /// <summary>
    /// Order matters: a company must be chosen, approval must be required and set up, and an active
    /// year must exist. Only then are records counted, and the redirect happens only when at least
    /// one record matches.
    /// </summary>
    protected void btn_View_Click(object sender, EventArgs e) {
        string module = "ShiftRequisition";
        strScript = "";
        strScript += "<script language='javascript'>";

        // A missing or zero parentLevelId means no company is selected in the organisation filter.
        if (Session["parentLevelId"] == null || Convert.ToInt32(Session["parentLevelId"]) == 0) {
            strStatus = rm.GetString("Alert_SelectCompany", ci);
            strScript = strScript + "alert('" + strStatus + "');";
            strScript += "</script>";
            Page.RegisterStartupScript("AlertManualApproval", strScript);
            return;
        }

        // The selected level may be below company level, so it is first mapped to its parent
        // company, whose settings decide the approval rule.
        intCompanyId = getParentCompany(Convert.ToInt32(Session["parentLevelId"]));
        strStatus = GetApprovalStatus(intCompanyId, module);
        // An empty status from GetApprovalStatus matches neither check below, so the flow goes on
        // as if approval were required.
        if (strStatus == "ApprovalNotRequired") {
            strStatus = rm.GetString("Alert_ApprovalNotRequiredforthiscompany", ci);
            strScript = strScript + "alert('" + strStatus + "');";
            strScript += "</script>";
            Page.RegisterStartupScript("AlertManualApproval", strScript);
            return;
        }
        if (strStatus == "NotDefined") {
            strStatus = rm.GetString("Alert_ApprovalSettingsnotdefinedforthiscompany", ci);
            strScript = strScript + "alert('" + strStatus + "');";
            strScript += "</script>";
            Page.RegisterStartupScript("AlertManualApproval", strScript);
            return;
        }

        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
        // Without an active year setting the method returns silently: no alert and no redirect.
        DataSet dsYear = objYearSettingsEventData.GetActiveYearSettings();
        if (dsYear.Tables[0].Rows.Count <= 0) {
            return;
        }

        StartMonth = dsYear.Tables[0].Rows[0]["StartMonth"].ToString();
        StartYear = dsYear.Tables[0].Rows[0]["StartYear"].ToString();
        vmonthValue = MonthValue(StartMonth);
        startDate = vmonthValue.ToString() + "/1/" + StartYear;
        EndMonth = dsYear.Tables[0].Rows[0]["EndMonth"].ToString();
        EndYear = dsYear.Tables[0].Rows[0]["EndYear"].ToString();
        vmonthValue = MonthValue(EndMonth);
        // The last day of the end month comes from DaysInMonth, e.g. February in a leap EndYear
        // gives 2/29/EndYear. When MonthValue returns 0 for an unknown month name, the day falls
        // back to 31.
        endDate = vmonthValue.ToString() + "/" + (vmonthValue >= 1 && vmonthValue <= 12 ? DateTime.DaysInMonth(Convert.ToInt32(EndYear), vmonthValue) : 31) + "/" + EndYear;

        string fromDate;
        string toDate;
        // The year range is used only when From is blank, and then it also replaces To, even if To
        // has a value.
        if (txtFromDate.Text == "") {
            fromDate = startDate;
            toDate = endDate;
        } else {
            fromDate = objclsCommon.DateConvertion(gstrDateFormat, txtFromDate.Text);
            toDate = objclsCommon.DateConvertion(gstrDateFormat, txtToDate.Text);
        }

        int parentLevelId = Convert.ToInt32(Session["parentLevelId"]);
        // The returned count is used only as a gate. The rows themselves are fetched again by the
        // popup page from the query string.
        int recordCount = BindManualEntrySanctionDetails(Convert.ToString(parentLevelId), ddlStatus.SelectedValue, txtEmployeeId.Text, txtEmployeeName.Text, ddlEmpCatagory.SelectedValue, ddlEmpType.SelectedValue, fromDate, toDate, txtSwipeCard.Text);
        if (recordCount == 0) {
            strStatus = rm.GetString("Alert_Thereisnorecord", ci);
            strScript = strScript + "alert('" + strStatus + "');";
            strScript += "</script>";
            Page.RegisterStartupScript("AlertManualApproval", strScript);
            return;
        }

        // The popup gets the raw box texts, not the converted dates, so it must parse them with
        // the same session format. Free text is URL-encoded, while dropdown values are passed as
        // they are. The redirect ends the current response.
        Response.Redirect("PopUpShiftRequisitionApproval.aspx?EmpId=" + HttpUtility.UrlEncode(txtEmployeeId.Text)
            + "&EmpName=" + HttpUtility.UrlEncode(txtEmployeeName.Text)
            + "&EmpCategory=" + ddlEmpCatagory.SelectedValue
            + "&EmpType=" + ddlEmpType.SelectedValue
            + "&FromDate=" + HttpUtility.UrlEncode(txtFromDate.Text)
            + "&ToDate=" + HttpUtility.UrlEncode(txtToDate.Text)
            + "&Status=" + ddlStatus.SelectedValue
            + "&SwipeCard=" + HttpUtility.UrlEncode(txtSwipeCard.Text));
    }

    /// <summary>
    /// Returns how many approval rows match the filters. Both user-group branches make the same
    /// call. Category and type must be numeric strings for Convert.ToInt32, and the session
    /// parentLevelId must fit in Int16, since values above 32767 throw OverflowException.
    /// </summary>
    public int BindManualEntrySanctionDetails(string LevelID, string Status, string EmployeeID, string EmployeeName, string EmployeeCategory, string EmployeeType, string From_Date, string To_Date, string strSwipeCard) {
        int recordCount = 0;
        DataTable dtApprovals = new DataTable();
        if (Convert.ToString(Session["UserGroupName"]) == "SuperAdmin" || Convert.ToString(Session["HasSpecialRights"]) == "True") {
            dtApprovals = objManualEntryEventData.ShiftRequisitionApprovalGet(Convert.ToInt32(Session["EmpAutoId"]), LevelID, Status, EmployeeID, EmployeeName, Convert.ToInt32(EmployeeCategory), Convert.ToInt32(EmployeeType), From_Date, To_Date, Convert.ToString(Session["UserGroupName"]), (int)Convert.ToInt16(Session["parentLevelId"]));
            recordCount = dtApprovals.Rows.Count;
        } else {
            dtApprovals = objManualEntryEventData.ShiftRequisitionApprovalGet(Convert.ToInt32(Session["EmpAutoId"]), LevelID, Status, EmployeeID, EmployeeName, Convert.ToInt32(EmployeeCategory), Convert.ToInt32(EmployeeType), From_Date, To_Date, Convert.ToString(Session["UserGroupName"]), (int)Convert.ToInt16(Session["parentLevelId"]));
            recordCount = dtApprovals.Rows.Count;
        }
        return recordCount;
    }

    /// <summary>
    /// Setting items by index assumes the status list has at least five items and the category and
    /// type lists have a first placeholder item.
    /// </summary>
    private void GettingControlsTextFrmResourceFile(CultureInfo ci) {
        lbl_Header.Text = "Shift Requisition Approval";
        lblEmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lblEmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lblEmpCategory.Text = rm.GetString("Master_Category", ci);
        lblEmpType.Text = rm.GetString("Master_Type", ci);
        lbl_From.Text = rm.GetString("email_FromDate", ci);
        lbl_Status.Text = rm.GetString("email_Status", ci);
        lbl_To.Text = rm.GetString("email_ToDate", ci);
        cus_ComDate.ErrorMessage = rm.GetString("Msg_GrearterThanFrmDate", ci);
        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
        btn_View.Text = "&nbsp;" + rm.GetString("btn_View", ci);
        lblEmpSwipe.Text = rm.GetString("TerminalDataType_Card_No", ci);
        ddlStatus.Items[0].Text = rm.GetString("ExportData_All", ci);
        ddlStatus.Items[1].Text = rm.GetString("btn_Approved", ci);
        ddlStatus.Items[2].Text = rm.GetString("btn_Forwarded", ci);
        ddlStatus.Items[3].Text = rm.GetString("btn_Pending", ci);
        ddlStatus.Items[4].Text = rm.GetString("btn_Reject", ci);
        lblFilter.Text = rm.GetString("lblFilter", ci);
        // Second assignment to the same error message, so this resource text is the one that
        // shows.
        cus_ComDate.ErrorMessage = rm.GetString("Custom_TodateShouldbegreaterthanFromdate", ci);
        ddlEmpCatagory.Items[0].Text = rm.GetString("Select", ci);
        ddlEmpType.Items[0].Text = rm.GetString("Select", ci);
    }

    /// <summary>
    /// Fills the category and type dropdowns from the employee data layer. Binding happens only
    /// when rows come back, so the items from the markup stay when the tables are empty. Any
    /// exception is rethrown with its stack intact.
    /// </summary>
    private void BindingEmployeeCategoryandType() {
        DataSet dsCategory = new DataSet();
        try {
            dsCategory = objEmployee.SelectCategoryDetailsEmployee("");
            if (dsCategory != null) {
                if (dsCategory.Tables[0].Rows.Count > 0) {
                    ddlEmpCatagory.DataSource = dsCategory;
                    ddlEmpCatagory.DataTextField = "CategoryName";
                    ddlEmpCatagory.DataValueField = "CategoryId";
                    ddlEmpCatagory.DataBind();
                }
                dsCategory.Dispose();
                // Each option gets a title attribute holding its text, so a long name can still be
                // read as a tooltip when the list is narrow.
                foreach (ListItem item in ddlEmpCatagory.Items) {
                    item.Attributes.Add("title", item.Text);
                }
            }
        } catch (Exception) {
            throw;
        }

        DataSet dsType = new DataSet();
        try {
            dsType = objEmployee.SelectTypeDetailsEmployee("");
            if (dsType != null) {
                if (dsType.Tables[0].Rows.Count > 0) {
                    ddlEmpType.DataSource = dsType;
                    ddlEmpType.DataTextField = "TypeName";
                    ddlEmpType.DataValueField = "TypeId";
                    ddlEmpType.DataBind();
                }
                dsType.Dispose();
                foreach (ListItem item in ddlEmpType.Items) {
                    item.Attributes.Add("title", item.Text);
                }
            }
        } catch (Exception) {
            throw;
        }
    }

    /// <summary>
    /// Checks the view privilege for right 98 of the session user group. When no rows come back the
    /// user is sent to the transaction landing page before any controls are set up.
    /// </summary>
    private void UserRights() {
        ds_Checkuser = objCheckUser.checkRights(98, Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");
        if (ds_Checkuser.Tables[0].Rows.Count == 0) {
            Response.Redirect("TransactionLandingPage.aspx");
        }
    }

    protected void btn_Back_Click(object sender, EventArgs e) {
        Response.Redirect("../Transactions/TA_UI_Transactions_ManualTimeEntryList.aspx");
    }

    /// <summary>
    /// Maps English month names, matched exactly and case-sensitive, to 1 to 12. Any other text
    /// gives 0, which the end-date logic in btn_View_Click handles.
    /// </summary>
    public int MonthValue(string monthName) {
        switch (monthName) {
            case "January": return 1;
            case "February": return 2;
            case "March": return 3;
            case "April": return 4;
            case "May": return 5;
            case "June": return 6;
            case "July": return 7;
            case "August": return 8;
            case "September": return 9;
            case "October": return 10;
            case "November": return 11;
            case "December": return 12;
            default: return 0;
        }
    }
}
#pragma warning restore 1591
