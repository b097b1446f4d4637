/*
 * Shows a grid of on-duty entries awaiting sanction, filtered by shift, status, date range and
 * employee criteria. Each filter comes from the query string or, failing that, from values kept in
 * session. Page_Load first sets up localized strings, the menu, client alert messages and view
 * rights, then gathers the filters. On first load it checks the company approval setting, defaults
 * the date range to the active year settings and binds the grid through
 * BindManualEntrySanctionDetails. getParentCompany and GetApprovalStatus feed that approval check,
 * MonthValue turns year-setting month names into numbers, and btnBack_Click uses the same filter
 * state to return to the calling page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Resources;
using System.Reflection;
using System.Threading;
using System.Globalization;
using System.Data;
using DevExpress.Web;
using System.Net.Mail;

using Base;
public partial class Transactions_TA_UI_Transactions_OnDutySanctionView : Base.BasePage
{
    /// <summary>
    /// Rebuilt on every load from the session's active language name, and used for the header, grid
    /// captions and client-side alert text.
    /// </summary>
    private ResourceManager rm;
    private CultureInfo ci;

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        this.gdOndutySanctionView.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);
        string strPreviousPage = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The resource base name comes from Session_ActiveLanguage, so changing that session value
        // changes every string this page shows; resources are read from the App_GlobalResources
        // assembly.
        rm = new ResourceManager(strPreviousPage, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        // On first load this result chooses the menu id and the rights id (248 when zero, 174
        // otherwise); btnBack_Click repeats the same check on its own.
        payrollConfig = objcls_Common.CheckPageExistsInLicense(185);

        // Menu, captions, alert scripts and the rights check run only on the first request, not on
        // postbacks.
        if (!IsPostBack)
        {
            if (payrollConfig == 0)
            {
                objcls_Common.menu("Approvals", "248");
            }
            else
            {
                objcls_Common.menu("Approvals", "174");
            }
            LoadStrings(ci);
            // Builds one startup script that passes localized texts to client functions, so the
            // page's JavaScript shows its alerts in the active language.
            string strFunctions = "";
            strFunctions += "<script language='javascript'>";
            strFunctions = strFunctions + "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";

            strFunctions = strFunctions + "SetAlertMessages_DeleteRestore('" + rm.GetString("Alert_ConfirmDelete") + "','" + rm.GetString("Alert_SelectItemsToDelete") + "','"
            + rm.GetString("Alert_ConfirmDeletePermanent") + "','" + rm.GetString("Alert_Areyousuretorestore") + "','" + rm.GetString("Alert_SelectItemsToRestore") + "','"
            + rm.GetString("Alert_SelectItemToForwarded") + "','" + rm.GetString("Alert_SelectItemToApproved") + "');";
            strFunctions += "</script>";
            Page.RegisterStartupScript("SetAlertMessages", strFunctions);
            // UserRights may redirect away before any filter is read, which ends this request.
            UserRights();
      }

        // Each filter below follows the same rule: a query-string value wins and is saved to
        // session; otherwise the session value from an earlier request is reused. Postbacks and
        // later visits therefore keep the same filters. Status differs because it reads session
        // unconditionally, so it can end up empty.
        if (Request.QueryString["Shift"] != null)
        {
            SelectedShift = Convert.ToString(Request.QueryString["Shift"]);
            Session["OndutyID"] = Convert.ToString(Request.QueryString["Shift"]);
        }
        else if (Convert.ToString(Session["OndutyID"]) != string.Empty)
        {
            SelectedShift = Convert.ToString(Session["OndutyID"]);
        }
        if (Request.QueryString["Status"] != null)
        {
            Status = Convert.ToString(Request.QueryString["Status"]);
            Session["OndutyStatus"] = Status;
        }
        else
        {
            Status = Convert.ToString(Session["OndutyStatus"]);
        }
        if (Request.QueryString["FromDate"] != null)
        {
            From_Date = Convert.ToString(Request.QueryString["FromDate"]);
            Session["ODFrmDate"] = Convert.ToString(Request.QueryString["FromDate"]);
        }
        else if (Convert.ToString(Session["ODFrmDate"]) != string.Empty)
        {
            From_Date = Convert.ToString(Session["ODFrmDate"]);
        }
        if (Request.QueryString["ToDate"] != null)
        {
            To_Date = Convert.ToString(Request.QueryString["ToDate"]);
            Session["ODToDate"] = Convert.ToString(Request.QueryString["ToDate"]);
        }
        else if (Convert.ToString(Session["ODToDate"]) != string.Empty)
        {
            To_Date = Convert.ToString(Session["ODToDate"]);
        }
        if (Request.QueryString["EmpId"] != null)
        {
            EmployeeID = Convert.ToString(Request.QueryString["EmpId"]);
            Session["ODEmpID"] = Convert.ToString(Request.QueryString["EmpId"]);
        }
        else if (Convert.ToString(Session["ODEmpID"]) != string.Empty)
        {
            EmployeeID = Convert.ToString(Session["ODEmpID"]);
        }
        if (Request.QueryString["EmpName"] != null)
        {
            EmployeeName = Convert.ToString(Request.QueryString["EmpName"]);
            Session["ODEmpName"] = Convert.ToString(Request.QueryString["EmpName"]);
        }
        else if (Convert.ToString(Session["ODEmpName"]) != string.Empty)
        {
            EmployeeName = Convert.ToString(Session["ODEmpName"]);
        }
        // Category and type are parsed as integers, so a non-numeric query-string value throws a
        // FormatException here; when neither source has a value they stay 0.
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

        // Derived from the session's parent level and level rights; later steps may replace it
        // with "0" or null.
        LevelId = rptcommon.getNodes(Convert.ToInt32(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));

        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);

        // Only dates supplied by the query string or session go through DateConvertion with the
        // session date format; the year-setting defaults set further down are already built as
        // month/day/year and skip this step.
        if (From_Date != string.Empty && From_Date != null)
        {
            From_Date = objcls_Common.DateConvertion(gstrDateFormat, From_Date);
        }
        if (To_Date != string.Empty && To_Date != null)
        {
            To_Date = objcls_Common.DateConvertion(gstrDateFormat, To_Date);
        }

        // A notification link forces LevelId to "0", which the first-load block later turns into
        // null.
        if (Request.QueryString["isNotification"] != null)
        {
            if (Convert.ToString(Session["parentLevelId"]) == null)
            {
                Session["parentLevelId"] = "0";
            }
            LevelId = "0";
        }
        // On first load an approval gate runs unless the page is opened from the dashboard or a
        // notification. Any alert it raises returns early, so the grid is not bound on that
        // request.
        if (!IsPostBack)
        {
            #region approvalsetting for licensed customer

            string strresult = string.Empty;
            string strModuleNameCaption = string.Empty;
            if (Convert.ToString(Session["isDashBoard"]) == "No" || Session["isDashBoard"] == null)
            {
                if (Request.QueryString["isNotification"] == null)
                {
                    strModuleNameCaption += "<script language='javascript'>";
                    bool blAlert = true;
                    string strApprovalModuleName = "Approval";
                    // A missing or zero parent level means no company is chosen, so the script
                    // alerts and closes the window.
                    if (Session["parentLevelId"] == null)
                    {
                        blAlert = false;
                    }
                    else
                    {
                        if (Convert.ToInt32(Session["parentLevelId"]) == 0)
                        {
                            blAlert = false;
                        }
                    }
                    if (blAlert == false)
                    {
                        strModuleNameCaption = strModuleNameCaption + "alert('" + rm.GetString("Alert_SelectCompany", ci) + "');window.close();";
                        strModuleNameCaption += "</script>";
                        Page.RegisterStartupScript("AlertManualApproval", strModuleNameCaption);
                        return;
                    }
                    else
                    {
                        int intapproval_companyid;
                        // The company is the first parent level found for the session level.
                        // GetApprovalStatus returns ApprovalNotRequired, ApprovalRequired,
                        // NotDefined or an empty string. Only the first and third stop the page,
                        // sending the browser to the sanction page or to the organization shift
                        // settings page.
                        intapproval_companyid = getParentCompany(Convert.ToInt32(Session["parentLevelId"]));
                        strresult = GetApprovalStatus(intapproval_companyid, strApprovalModuleName);
                        if (strresult == "ApprovalNotRequired")
                        {
                            strresult = rm.GetString("Alert_ApprovalNotRequiredforthiscompany", ci);
                            strModuleNameCaption = strModuleNameCaption + "alert('" + strresult + "');location.replace('TA_UI_Transactions_OnDutySanction.aspx');";
                            strModuleNameCaption += "</script>";
                            Page.RegisterStartupScript("AlertManualApproval", strModuleNameCaption);
                            return;
                        }
                        else if (strresult == "NotDefined")
                        {
                            strresult = rm.GetString("Alert_ApprovalSettingsnotdefinedforthiscompany", ci);
                            strModuleNameCaption = strModuleNameCaption + "alert('" + strresult + "');location.replace('../Organization%20Settings/Organization_ShiftSetting.aspx');";
                            strModuleNameCaption += "</script>";
                            Page.RegisterStartupScript("AlertManualApproval", strModuleNameCaption);
                            return;
                        }
                    }
                }
                else
                {
                    if (Convert.ToString(Session["parentLevelId"]) == null)
                    {
                        Session["parentLevelId"] = "0";
                    }
                    LevelId = "0";
                }
            }
            else
            {
                if (Convert.ToString(Session["parentLevelId"]) == null)
                {
                    Session["parentLevelId"] = "0";
                }

                LevelId = "0";
            }
            #endregion
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            // Without an active year-setting row the method returns before binding, leaving the
            // grid unbound.
            dsYearSetting = objYearSettingsEventData.GetActiveYearSettings();
            if (dsYearSetting.Tables[0].Rows.Count > 0)
            {
                StartMonth = Convert.ToString(dsYearSetting.Tables[0].Rows[0]["StartMonth"]);
                StartYear = Convert.ToString(dsYearSetting.Tables[0].Rows[0]["StartYear"]);
                vmonthValue = MonthValue(StartMonth);
                // For example, StartMonth "April" gives "4/1/" followed by StartYear, and EndMonth
                // "February" in a leap EndYear gives "2/29/" followed by EndYear, since
                // DaysInMonth supplies the last day.
                startDate = (vmonthValue + "/1/" + StartYear);

                EndMonth = Convert.ToString(dsYearSetting.Tables[0].Rows[0]["EndMonth"]);
                EndYear = Convert.ToString(dsYearSetting.Tables[0].Rows[0]["EndYear"]);
                vmonthValue = MonthValue(EndMonth);
                endDate = (vmonthValue + "/" + DateTime.DaysInMonth(Convert.ToInt32(EndYear), vmonthValue) + "/" + EndYear);

                // A LevelId of "0", whether from a notification, the dashboard or getNodes, is
                // passed to the data query as null.
                if (LevelId == "0")
                {
                    LevelId = null;
                }
                // Missing dates default to the whole active year.
                if (string.IsNullOrEmpty(From_Date))
                {
                    From_Date = startDate;
                }
                if (string.IsNullOrEmpty(To_Date))
                {
                    To_Date = endDate;
                }
            }
            else
            {
                return;
            }
        }
        // Selecting all six statuses is sent as the single value "All".
        if (Status == "Approved,Pending,Resend,Forwarded,Rejected,Reply")
        {
            Status = "All";
        }
        if (Status != null && Status != "")
        {
            // Doubles single quotes and turns each comma into quote-comma-quote, so
            // "Pending,Forwarded" becomes "Pending','Forwarded", ready to sit between outer quotes
            // as a list.
            Status = Status.Replace("'", "''").Replace(",", "','");
        }
        // Binding runs only on first load and only after Status has been normalized above;
        // postbacks do not rebind here.
        if (!IsPostBack)
        {
            BindManualEntrySanctionDetails();
        }


    }

    #region LoadLanguage

    /// <summary>
    /// Sets the header, back button text and grid captions from the active resources. Captions are
    /// assigned by column index 1 to 9, so reordering grid columns in the markup mislabels them,
    /// and column 0 gets no caption here.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lbl_Header.Text = rm.GetString("OnDutyApproval_Header", ci);
        btnBack.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        // GridView Header Text
        gdOndutySanctionView.Columns[1].Caption = rm.GetString("email_EmployeeId", ci);
        gdOndutySanctionView.Columns[2].Caption = rm.GetString("email_EmployeeName", ci);
        gdOndutySanctionView.Columns[3].Caption = rm.GetString("ManualTimeEntry_ManualTimeEntryDate", ci);
        gdOndutySanctionView.Columns[4].Caption = rm.GetString("OnDuty_InDate", ci);
        gdOndutySanctionView.Columns[5].Caption = rm.GetString("OnDuty_InTime", ci);
        gdOndutySanctionView.Columns[6].Caption = rm.GetString("OnDuty_OutDate", ci);
        gdOndutySanctionView.Columns[7].Caption = rm.GetString("OnDuty_OutTime", ci);
        gdOndutySanctionView.Columns[8].Caption = rm.GetString("email_Reason", ci);
        gdOndutySanctionView.Columns[9].Caption = rm.GetString("email_Status", ci);
        // GridView Header Text
    }
    #endregion
    #region UserRights
    /// <summary>
    /// Checks the view privilege of the user's group against the same id chosen from payrollConfig.
    /// With no matching row it redirects to the transaction landing page, and Response.Redirect
    /// ends the request by default.
    /// </summary>
    private void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(payrollConfig == 0 ? 248 : 174, Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");
        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("TransactionLandingPage.aspx");
        }
    }
    #endregion
    private string strSwipeCardNo = string.Empty;
    private string strEmployeeName = string.Empty;
    private string strEmployeeCodeId = string.Empty;

    private Cls_CheckUser objCheckUser = new Cls_CheckUser();
    private DataSet ds_Checkuser = new DataSet();
    private LeaveApplicationEventData objLeaveApplicationEventData = new LeaveApplicationEventData();
    private YearSettingsEventData objYearSettingsEventData = new YearSettingsEventData();
    private ManualEntryEventData objManualEntryEventData = new ManualEntryEventData();

    private cls_Common objcls_Common = new cls_Common();

    private Rpt_Common rptcommon = new Rpt_Common();

    DataTable dtLeaveTransactionView = new DataTable();
    DataSet dsYearSetting = new DataSet();
    string SelectedShift = string.Empty;
    string gstrDateFormat;
    /// <summary>
    /// Filter state shared by Page_Load, BindManualEntrySanctionDetails and btnBack_Click, rebuilt
    /// on each request from the query string and session.
    /// </summary>
    private string LevelId, Status, From_Date, To_Date, StartMonth, EndMonth, StartYear, EndYear, EmployeeID, EmployeeName;
    int EmployeeCategory, EmployeeType;
    string startDate, endDate;
    /// <summary>
    /// Reused for both the start and the end month; MonthValue falls back to 1.
    /// </summary>
    int vmonthValue = 1;
    string strSwipeCard = "";
    DataTable dtManualEntrySanctionView = new DataTable();
    int payrollConfig = 0;

    /// <summary>
    /// Super admins, and users whose session marks special rights, use one query; everyone else
    /// uses the user query, and both take the same filters. The result and its row count are stored
    /// in session under DataManualEntrySanction and TotalEmployees, overwritten on each bind. The
    /// grid is bound even when the table has no rows.
    /// </summary>
    public void BindManualEntrySanctionDetails()
    {
        if (Convert.ToString(Session["UserGroupName"]) == "SuperAdmin" || (Convert.ToString(Session["HasSpecialRights"]) == "True"))
        {
            // parentLevelId is narrowed with Convert.ToInt16, so a value outside the Int16 range
            // throws an OverflowException.
            dtManualEntrySanctionView = objManualEntryEventData.GetOnDutyEntrySanctionForSuperAdmin(Convert.ToInt32(Session["EmpAutoId"]), LevelId,
                Status, EmployeeID, EmployeeName, EmployeeCategory, EmployeeType, From_Date, To_Date, strSwipeCard,
                Convert.ToString(Session["UserGroupName"]), Convert.ToInt16(Session["parentLevelId"]));
            Session["TotalEmployees"] = dtManualEntrySanctionView.Rows.Count;
            Session["DataManualEntrySanction"] = dtManualEntrySanctionView;
        }
        else
        {
            dtManualEntrySanctionView = objManualEntryEventData.GetOnDutySanctionForUser(Convert.ToInt32(Session["EmpAutoId"]), LevelId,
                Status, EmployeeID, EmployeeName, EmployeeCategory, EmployeeType, From_Date, To_Date, strSwipeCard,
                Convert.ToString(Session["UserGroupName"]), Convert.ToInt16(Session["parentLevelId"]));
            Session["TotalEmployees"] = dtManualEntrySanctionView.Rows.Count;
            Session["DataManualEntrySanction"] = dtManualEntrySanctionView;
        }
        if (dtManualEntrySanctionView.Rows.Count > 0)
        {
            gdOndutySanctionView.DataSource = dtManualEntrySanctionView;
            gdOndutySanctionView.DataBind();
        }
        else
        {
            gdOndutySanctionView.DataSource = dtManualEntrySanctionView;
            gdOndutySanctionView.DataBind();
        }
    }
    /// <summary>
    /// Returns the LevelID from the first row of the parent levels for the given level, or 0 when
    /// there are none. The return of GetOrgParentLevels_FromID is not used, and GetOrgParentLevels
    /// is read from the same instance right after it, so the two calls stay in this order.
    /// </summary>
    public int getParentCompany(int iEmployeeLevelID)
    {
        org_levelsEventData objLevel = new org_levelsEventData();
        objLevel.GetOrgParentLevels_FromID(iEmployeeLevelID);
        DataSet dsEmployees = new DataSet();
        dsEmployees = objLevel.GetOrgParentLevels();
        int iCompanyID = 0;
        if (dsEmployees != null && dsEmployees.Tables[0].Rows.Count > 0)
        {
            iCompanyID = Convert.ToInt32(dsEmployees.Tables[0].Rows[0]["LevelID"].ToString());
        }
        return iCompanyID;
    }
    /// <summary>
    /// When licensed (check 228 returns 1), it reads the company's approval settings and treats the
    /// column named by strModule as a boolean: false gives ApprovalNotRequired, true gives
    /// ApprovalRequired, and no rows gives NotDefined. Without the license it returns
    /// ApprovalRequired. A null data set, or one with no tables, leaves the empty string, which
    /// Page_Load lets through.
    /// </summary>
    public string GetApprovalStatus(int intCompanyId, string strModule)
    {
        int intproval_license = 0;
        intproval_license = objcls_Common.CheckPageExistsInLicense(228);
        string strApprovalStatus = string.Empty;

        if ((intproval_license == 1))
        {
            DataSet dsEmployees = new DataSet();
            ShiftEvenData objshiftdata = new ShiftEvenData();
            dsEmployees = objshiftdata.SelectApprovalSettings(intCompanyId);
            if (dsEmployees != null)
            {
                if (dsEmployees.Tables.Count > 0)
                {
                    if (dsEmployees.Tables[0].Rows.Count > 0)
                    {
                        if ((System.Convert.ToBoolean(dsEmployees.Tables[0].Rows[0][strModule]) == false))
                            strApprovalStatus = "ApprovalNotRequired";
                        else
                            strApprovalStatus = "ApprovalRequired";
                    }
                    else
                        strApprovalStatus = "NotDefined";

                }
            }
        }
        else
            strApprovalStatus = "ApprovalRequired";
        return strApprovalStatus;
    }

    /// <summary>
    /// Maps full English month names, case-sensitively, to 1 through 12. Any other text, null
    /// included, returns 1, so a misspelled year setting starts or ends in January without an
    /// error.
    /// </summary>
    public int MonthValue(string monthName)
    {
        int mValue = 1;
        switch (monthName)
        {
            case "January":
                mValue = 1;
                break;
            case "February":
                mValue = 2;
                break;
            case "March":
                mValue = 3;
                break;
            case "April":
                mValue = 4;
                break;
            case "May":
                mValue = 5;
                break;
            case "June":
                mValue = 6;
                break;
            case "July":
                mValue = 7;
                break;
            case "August":
                mValue = 8;
                break;
            case "September":
                mValue = 9;
                break;
            case "October":
                mValue = 10;
                break;
            case "November":
                mValue = 11;
                break;
            case "December":
                mValue = 12;
                break;
        }
        return mValue;
    }

    #region btnBack_Click
    /// <summary>
    /// Outside the dashboard it returns to one of two sanction pages, chosen by the license check.
    /// From the dashboard it goes back with LevelId, From_Date and the selected shift in the query
    /// string, picking the dashboard page by package id. On postback From_Date holds the converted
    /// query-string or session date, since the year defaults are set only on first load.
    /// </summary>
    protected void btnBack_Click(object sender, EventArgs e)
    {
        if (Convert.ToString(Session["isDashBoard"]) != "Yes")
        {
            int payrollConfig = 0;
            payrollConfig = objcls_Common.CheckPageExistsInLicense(185);
            if (payrollConfig == 0)
            {
                Response.Redirect("../Transactions/TA_UI_Transaction_Sanctions.aspx?Type=Onduty");
            }
            else
            {
                Response.Redirect("../Transactions/TA_UI_Transactions_OnDutySanction.aspx");
            }
        }
        else
        {
            // An empty packageID short-circuits before Convert.ToInt32, which would throw a
            // FormatException on an empty string.
            if (Convert.ToString(Session["packageID"]) != "" && Convert.ToInt32(Session["packageID"]) == 168)
            {
                Response.Redirect("../Dashboard_Quavilor.aspx?LevelId=" + LevelId + "&From_Date=" + From_Date + "&Shift=" + SelectedShift);
            }
            else
            {
                Response.Redirect("../DashBoard.aspx?LevelId=" + LevelId + "&From_Date=" + From_Date + "&Shift=" + SelectedShift);
            }
        }
    }
    #endregion
}
