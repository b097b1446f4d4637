/*
 * Lists leave sanction records in a grid, filtered by level, status, date range and employee
 * fields. Page_Load checks view rights first. It then takes each filter from the session, or from
 * the query string when the session key is missing or was cleared, and writes it back to the
 * session so later postbacks reuse it. Empty dates fall back to the bounds of the active year, and
 * bindLeaveSanctionDetails loads the rows and keeps a copy in ViewState, which SortGrid re-sorts
 * for sorting and paging. Row events reformat dates to the session date format and replace status
 * words with text from the language resources.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BusinessAccessLayer;
using System.Resources;
using System.Threading;
using DevExpress.Web;

public partial class Transactions_TA_UI_Transactions_View : Base.BasePage
{

    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
   
    LeaveApplicationEventData objLeaveApplicationEventData = new LeaveApplicationEventData();
    YearSettingsEventData objYearSettingsEventData = new YearSettingsEventData();
    cls_Common objcls_Common = new cls_Common();

    Rpt_Common rptcommon = new Rpt_Common();

    /// <summary>
    /// Last result bound to the grid; the same table is stored in ViewState under
    /// "DataLeaveSanction" for SortGrid.
    /// </summary>
    DataTable dtLeaveTransactionView = new DataTable();
    DataSet dsYearSetting = new DataSet();


    int vmonthValue;
    /// <summary>
    /// Start and end of the active year as month/day/year strings, built in Page_Load.
    /// bindLeaveSanctionDetails compares the dates to these to choose the parsing culture.
    /// </summary>
    string startDate = "", endDate = "";
    string gstrDateFormat = "";


    string LevelId, Status, From_Date, To_Date;
    string StartMonth, EndMonth, StartYear, EndYear;
    string source_Language;

    string strSwipeCardNo = string.Empty;
    string strEmployeeName = string.Empty;
    string strEmployeeCodeId = string.Empty;

    string SelectedShift = string.Empty;

    private System.Resources.ResourceManager rm;

    System.Globalization.CultureInfo ci;

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        gdLeaveSanctionView.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);
        source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The resource base name is the active language from the session, so captions and status
        // texts follow that language.
        rm = new System.Resources.ResourceManager(source_Language, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        LoadStrings(ci);
        if (!Page.IsPostBack)
        {

            objcls_Common.menu("Approvals", "248");
        }
        // Runs before any filter is read; when the group lacks rights, the redirect ends the
        // request.
        UserRights();

        // The session value wins over the query string. It is missing on first arrival and
        // string.Empty after clearAllSession. In that case the query string must carry LevelId,
        // which passes through getNodes with the session's LevelRights before being cached.
        if (Session["LevelId"] == string.Empty || Session["LevelId"] == null)
        {
            LevelId = Request.QueryString["LevelId"].ToString();
            LevelId = rptcommon.getNodes(Convert.ToInt16(LevelId), Convert.ToString(Session["LevelRights"]));
            Session["LevelId"] = LevelId;
        }
        else
        {
            LevelId = Convert.ToString(Session["LevelId"]);
        }

        // Same session-first rule as LevelId; on first arrival the query string must carry Status.
        if (Session["LeaveSanctionStatus"] == string.Empty || Session["LeaveSanctionStatus"] == null)
        {
            Status = Request.QueryString["Status"].ToString();
            Session["LeaveSanctionStatus"] = Status;
        }
        else
        {
            Status = Convert.ToString(Session["LeaveSanctionStatus"]);
        }
        // When an isNotification parameter is present, LevelId and Status come from the query
        // string even if the session already holds values, and both session keys are overwritten.
        // An empty LevelId skips getNodes and is stored as given.
        if (Convert.ToString(Request.QueryString["isNotification"]) != null)
        {
            string notificationLevelId = Convert.ToString(Request.QueryString["LevelId"]);
            if (!string.IsNullOrEmpty(notificationLevelId))
            {
                notificationLevelId = rptcommon.getNodes(Convert.ToInt16(notificationLevelId), Convert.ToString(Session["LevelRights"]));
            }
            LevelId = notificationLevelId;
            Session["LevelId"] = notificationLevelId;
            Status = Request.QueryString["Status"].ToString();
            Session["LeaveSanctionStatus"] = Status;
        }


        if (Request.QueryString["Shift"] != null)
        {
            SelectedShift = Convert.ToString(Request.QueryString["Shift"]);
        }


        // Swipe card, employee name and employee code use one pattern: session first, else the
        // query string, else "". The result is cached even when empty.
        if (Session["strSwipeCardNo"] == string.Empty || Session["strSwipeCardNo"] == null)
        {
            if (Request.QueryString["strSwipeCardNo"] != null)
            {
                strSwipeCardNo = Request.QueryString["strSwipeCardNo"].ToString();
            }
            else
            {
                strSwipeCardNo = "";
            }
            Session["strSwipeCardNo"] = strSwipeCardNo;
        }
        else
        {
            strSwipeCardNo = Convert.ToString(Session["strSwipeCardNo"]);
        }

        if (Session["strEmployeeName"] == string.Empty || Session["strEmployeeName"] == null)
        {
            if (Request.QueryString["strEmployeeName"] != null)
            {
                strEmployeeName = Request.QueryString["strEmployeeName"].ToString();
            }
            else
            {
                strEmployeeName = "";
            }
            Session["strEmployeeName"] = strEmployeeName;
        }
        else
        {
            strEmployeeName = Convert.ToString(Session["strEmployeeName"]);
        }

        if (Session["strEmployeeCodeId"] == string.Empty || Session["strEmployeeCodeId"] == null)
        {
            if (Request.QueryString["strEmployeeCodeId"] != null)
            {
                strEmployeeCodeId = Request.QueryString["strEmployeeCodeId"].ToString();
            }
            else
            {
                strEmployeeCodeId = "";
            }
            Session["strEmployeeCodeId"] = strEmployeeCodeId;
        }
        else
        {
            strEmployeeCodeId = Convert.ToString(Session["strEmployeeCodeId"]);
        }

        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);

        // Dates are cached as they arrive, before conversion, so each postback converts the cached
        // raw value again.
        if (Session["LeaveFrom_Date"] == null || Session["LeaveFrom_Date"] == string.Empty)
        {
            if (Request.QueryString["From_Date"] != null)
            {
                From_Date = Request.QueryString["From_Date"].ToString();
            }
            else
            {
                From_Date = "";
            }
            Session["LeaveFrom_Date"] = From_Date;
        }
        

        else
        {
            From_Date = Convert.ToString(Session["LeaveFrom_Date"]);
        }

        if (Session["LeaveTo_Date"] == null || Session["LeaveTo_Date"] == string.Empty)
        {
            if (Request.QueryString["To_Date"] != null)
            {
                To_Date = Request.QueryString["To_Date"].ToString();
            }
            else
            {
                To_Date = "";
            }
            Session["LeaveTo_Date"] = To_Date;
        }
        else
        {
            To_Date = Convert.ToString(Session["LeaveTo_Date"]);
        }

        // Supplied dates are rewritten by DateConvertion using the session's MDateFormat; empty
        // ones are left for the year defaults below.
        if (From_Date != "")
        {
            From_Date = objcls_Common.DateConvertion(gstrDateFormat, From_Date);
        }
        if (To_Date != "")
        {
            To_Date = objcls_Common.DateConvertion(gstrDateFormat, To_Date);

        }

        dsYearSetting = objYearSettingsEventData.GetActiveYearSettings();
        // With no active year setting row, nothing below runs and the grid is not bound on this
        // request.
        if (dsYearSetting.Tables[0].Rows.Count > 0)
        {
            StartMonth = dsYearSetting.Tables[0].Rows[0]["StartMonth"].ToString();
            StartYear = dsYearSetting.Tables[0].Rows[0]["StartYear"].ToString();
            vmonthValue = MonthValue(StartMonth);
            // The start is always the first of the month. For example, StartMonth "April" with
            // StartYear Y gives "4/1/Y".
            startDate = vmonthValue.ToString() + "/1/" + StartYear;
            EndMonth = dsYearSetting.Tables[0].Rows[0]["EndMonth"].ToString();
            EndYear = dsYearSetting.Tables[0].Rows[0]["EndYear"].ToString();
            vmonthValue = MonthValue(EndMonth);
            // The end day is the last day of the month. For example, EndMonth "March" with
            // EndYear Y gives "3/31/Y".
            endDate = vmonthValue.ToString() + "/" + (vmonthValue >= 1 && vmonthValue <= 12 ? DateTime.DaysInMonth(Convert.ToInt32(EndYear), vmonthValue) : 31).ToString() + "/" + EndYear;

            // Level "0" is passed as null, and the placeholder status "-Select Status-" becomes
            // null; "All" is kept unchanged.
            if (LevelId == "0")
            {
                LevelId = null;
            }
            if (Status == "-Select Status-")
            {
                Status = null;
            }
            else if (Status == "All")
            {
                Status = "All";
            }

            // Missing dates default to the year bounds. bindLeaveSanctionDetails recognises them
            // by string equality and parses them with the invariant culture.
            if (From_Date == "")
            {
                From_Date = startDate;
            }
            if (To_Date == "")
            {
                To_Date = endDate;
            }

           
            bindLeaveSanctionDetails();
        }
    }

    #region Javascript_Translation

    /// <summary>
    /// Captions are set by column position, so the grid's first five columns must stay in this
    /// order: employee id, name, application date, duration, status.
    /// </summary>
    private void LoadStrings(System.Globalization.CultureInfo ci)
    {
        lbl_Header.Text = rm.GetString("Menu_Transactions_LeaveSanction", ci);
        btnBack.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);

        gdLeaveSanctionView.Columns[0].Caption = rm.GetString("email_EmployeeId", ci);
        gdLeaveSanctionView.Columns[1].Caption = rm.GetString("email_EmployeeName", ci);
        gdLeaveSanctionView.Columns[2].Caption = rm.GetString("LeaveApplication_LeaveApplicationDate", ci);
        gdLeaveSanctionView.Columns[3].Caption = rm.GetString("Report_Duration", ci);
        gdLeaveSanctionView.Columns[4].Caption = rm.GetString("email_Status", ci);
    }

    #endregion

    /// <summary>
    /// Matching is exact and case-sensitive on English month names. Any other value, including null
    /// or a localised name, returns 0.
    /// </summary>
    public int MonthValue(string monthName)
    {
        if (monthName == "January") { return 1; }
        if (monthName == "February") { return 2; }
        if (monthName == "March") { return 3; }
        if (monthName == "April") { return 4; }
        if (monthName == "May") { return 5; }
        if (monthName == "June") { return 6; }
        if (monthName == "July") { return 7; }
        if (monthName == "August") { return 8; }
        if (monthName == "September") { return 9; }
        if (monthName == "October") { return 10; }
        if (monthName == "November") { return 11; }
        if (monthName == "December") { return 12; }
        return 0;
    }

    /// <summary>
    /// Sorts the table saved by bindLeaveSanctionDetails without going back to the data layer.
    /// SortColumn must name a column of that table, and SortOrder is "Asc" or "Desc". For example,
    /// ("Status", "Desc") sets the DataView sort to "Status Desc".
    /// </summary>
    public void SortGrid(string SortColumn, string SortOrder)
    {
        DataTable dt = new DataTable();
        DataView dv = new DataView();

        dt = (DataTable)ViewState["DataLeaveSanction"];
        dv.Table = dt;
        dv.Sort = SortColumn + " " + SortOrder;
        gdLeaveSanctionView.DataSource = dv;
        gdLeaveSanctionView.DataBind();
    }

    /// <summary>
    /// Handler for a Label's event that replaces its text with the localised no-records message.
    /// </summary>
    public void GetEmptyText(object sender, EventArgs e)
    {
        Label lb = (Label)sender;
        lb.Text = rm.GetString("Alert_Norecordsfound", ci);
    }
    private void UserRights()
    {
        // Asks for the view privilege on menu id 248, the same id passed to menu in Page_Load, for
        // the session's user group. Any returned row counts as permission.
        ds_Checkuser = objCheckUser.checkRights(248, Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");

        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("TransactionLandingPage.aspx");
        }
    }

    /// <summary>
    /// SuperAdmin users and users with special rights pass the dates on as strings. Everyone else
    /// has them parsed with Convert.ToDateTime: the month/day/year defaults under the invariant
    /// culture, and supplied dates under the current thread culture.
    /// </summary>
    public void bindLeaveSanctionDetails()
    {
        if (Convert.ToString(Session["UserGroupName"]) == "SuperAdmin" || Convert.ToString(Session["HasSpecialRights"]) == "True")
        {
            dtLeaveTransactionView = objLeaveApplicationEventData.GetLeaveSanctionDetailsForSuperAdmin(Convert.ToInt32(Session["EmpAutoID"]), LevelId, Status, From_Date, To_Date, strSwipeCardNo, strEmployeeName, strEmployeeCodeId, Convert.ToString(Session["UserGroupName"]), Convert.ToInt16(Session["parentLevelId"]), 0, 0);
            gdLeaveSanctionView.DataSource = dtLeaveTransactionView;
            ViewState["DataLeaveSanction"] = dtLeaveTransactionView;

            gdLeaveSanctionView.DataBind();

        }
        else
        {
            dtLeaveTransactionView = objLeaveApplicationEventData.GetLeaveSanctionDetails(Convert.ToInt32
                (Session["EmpAutoId"]), LevelId, Status, Convert.ToDateTime(From_Date, From_Date == startDate ? System.Globalization.CultureInfo.InvariantCulture : System.Globalization.CultureInfo.CurrentCulture), Convert.ToDateTime(To_Date, To_Date == endDate ? System.Globalization.CultureInfo.InvariantCulture : System.Globalization.CultureInfo.CurrentCulture), strSwipeCardNo, strEmployeeName, strEmployeeCodeId, Convert.ToString(Session["UserGroupName"]), Convert.ToInt16(Session["parentLevelId"]), 0, 0);
            gdLeaveSanctionView.DataSource = dtLeaveTransactionView;
            ViewState["DataLeaveSanction"] = dtLeaveTransactionView;
            gdLeaveSanctionView.DataBind();
        }
    }

    /// <summary>
    /// Setting the keys to string.Empty rather than removing them still makes the next Page_Load
    /// read the query string. The sort order key "SortOrderLeaveSanction" is left as it is.
    /// </summary>
    public void clearAllSession()
    {
        Session["LevelId"] = string.Empty;
        Session["LeaveSanctionStatus"] = string.Empty;
        Session["strSwipeCardNo"] = string.Empty;
        Session["strEmployeeName"] = string.Empty;
        Session["strEmployeeCodeId"] = string.Empty;
        Session["LeaveFrom_Date"] = string.Empty;
        Session["LeaveTo_Date"] = string.Empty;
    }

    #region GridEvents

    protected void gdLeaveSanctionView_RowDataBound(object sender, System.Web.UI.WebControls.GridViewRowEventArgs e)
    {
        // Only data rows are reformatted; header, footer and pager rows pass through.
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            Label Lb1 = (Label)(e.Row.Cells[1].FindControl("Label1"));
            string AppAbt1 = Convert.ToDateTime(Lb1.Text).ToString(Session["MDateFormat"].ToString());
            Lb1.Text = AppAbt1;
            e.Row.Cells[1].Controls.Add(Lb1);

            Label Lb7 = (Label)(e.Row.Cells[1].FindControl("Label3"));
            // Split takes an array of the characters ' ' and '-', not the whole separator. "S - E"
            // therefore yields {S, "", "", E}, so the end date sits at index 3. This holds only
            // when neither date contains a space or dash.
            string[] LVdur = Lb7.Text.Split(" - ".ToCharArray());
            string StartLv = Convert.ToDateTime(LVdur[0]).ToString(Session["MDateFormat"].ToString());
            string EndLv = Convert.ToDateTime(LVdur[3]).ToString(Session["MDateFormat"].ToString());
            Lb7.Text = StartLv + " - " + EndLv;
            e.Row.Cells[2].Controls.Add(Lb7);

            Label Lb6 = (Label)(e.Row.Cells[1].FindControl("Label1"));

            // Only the four known status words are translated; any other text is shown unchanged.
            if (Lb6.Text == "Approved")
            {
                Lb6.Text = rm.GetString("btn_Approved", ci);
            }
            else if (Lb6.Text == "Forwarded")
            {
                Lb6.Text = rm.GetString("btn_Forwarded", ci);
            }
            else if (Lb6.Text == "Pending")
            {
                Lb6.Text = rm.GetString("btn_Pending", ci);
            }
            else if (Lb6.Text == "Rejected")
            {
                Lb6.Text = rm.GetString("btn_Reject", ci);
            }
        }
    }
    protected void gdLeaveSanctionView_PageIndexChanging(object sender, System.Web.UI.WebControls.GridViewPageEventArgs e)
    {
        // Rebinding reloads from the data layer, which drops any sort applied by SortGrid;
        // PageIndexChanged applies it again.
        gdLeaveSanctionView.PageIndex = e.NewPageIndex;
        bindLeaveSanctionDetails();
    }
    protected void gdLeaveSanctionView_Sorting(object sender, System.Web.UI.WebControls.GridViewSortEventArgs e)
    {
        ViewState["SortExpression"] = e.SortExpression;

        // One session-wide order toggles on every sort event, whatever the column. The first sort
        // is "Asc", the next "Desc", and so on, even when the second click is on a different
        // column.
        if (Convert.ToString(Session["SortOrderLeaveSanction"]) == string.Empty)
        {
            Session["SortOrderLeaveSanction"] = "Asc";
        }
        else
        {
            if (Convert.ToString(Session["SortOrderLeaveSanction"]) == "Asc")
            {
                Session["SortOrderLeaveSanction"] = "Desc";
            }
            else
            {
                Session["SortOrderLeaveSanction"] = "Asc";
            }
        }

        SortGrid(e.SortExpression, Convert.ToString(Session["SortOrderLeaveSanction"]));
    }
    protected void gdLeaveSanctionView_PageIndexChanged(object sender, EventArgs e)
    {
        try
        {
            // The sort is reapplied only after a column has been sorted at least once on this
            // page's ViewState.
            if (ViewState["SortExpression"] != null)
            {
                string SortExpression = Convert.ToString(ViewState["SortExpression"]);
                string SortOrder = Convert.ToString(Session["SortOrderLeaveSanction"]);
                SortGrid(SortExpression, SortOrder);
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }


    #endregion

    protected void gdLeaveSanctionView_HtmlRowCreated(object sender, ASPxGridViewTableRowEventArgs e)
    {
        if (e.RowType == GridViewRowType.Data)
        {

            // The resource manager and culture are rebuilt and the column captions reloaded for
            // each data row, so they are current even when this event fires before Page_Load has
            // set them.
            source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
            rm = new System.Resources.ResourceManager(source_Language, System.Reflection.Assembly.Load("App_GlobalResources"));
            ci = System.Threading.Thread.CurrentThread.CurrentCulture;
            LoadStrings(ci);
            // The labels are found through the DevExpress template lookup by visible row index.
            // The application date in "Label1" and the duration in "Label3" must parse with
            // Convert.ToDateTime under the current culture. After formatting, each label is added
            // back to its cell.
            Label Lb1 = (Label)gdLeaveSanctionView.FindRowCellTemplateControl(e.VisibleIndex, null, "Label1");
            string AppAbt1 = Convert.ToDateTime(Lb1.Text).ToString(Session["MDateFormat"].ToString());
            Lb1.Text = AppAbt1;
            e.Row.Cells[1].Controls.Add(Lb1);

            Label Lb7 = (Label)gdLeaveSanctionView.FindRowCellTemplateControl(e.VisibleIndex, null, "Label3");
            string[] LVdur = Lb7.Text.Split(" - ".ToCharArray());
            string StartLv = Convert.ToDateTime(LVdur[0]).ToString(Session["MDateFormat"].ToString());
            string EndLv = Convert.ToDateTime(LVdur[3]).ToString(Session["MDateFormat"].ToString());
            Lb7.Text = StartLv + " - " + EndLv;
            e.Row.Cells[2].Controls.Add(Lb7);

            // Status comes from "Label2" and gets the same four-word translation as in
            // RowDataBound.
            Label Lb6 = (Label)gdLeaveSanctionView.FindRowCellTemplateControl(e.VisibleIndex, null, "Label2");



            if (Lb6.Text == "Approved")
            {
                Lb6.Text =rm.GetString("btn_Approved", ci);
            }
            else if (Lb6.Text == "Forwarded")
            {
                Lb6.Text = rm.GetString("btn_Forwarded", ci);
            }
            else if (Lb6.Text == "Pending")
            {
                Lb6.Text = rm.GetString("btn_Pending", ci);
            }
            else if (Lb6.Text == "Rejected")
            {
                Lb6.Text = rm.GetString("btn_Reject", ci);
            }
        }
    }
    protected void btnBack_Click(object sender, EventArgs e)
    {
        // Clearing the filter keys first means the next visit to this page reads its filters from
        // the query string again.
        clearAllSession();
        
        if (Convert.ToString(Session["isDashBoard"]) == "Yes")
        {

            // The "" check short-circuits before Convert.ToInt32, so a missing packageID goes to
            // the general dashboard instead. Package 168 has its own dashboard page.
            if (Convert.ToString(Session["packageID"]) != "" && Convert.ToInt32(Session["packageID"]) == 168)
            {
                // The current LevelId, converted From_Date and Shift go back to the dashboard.
                // LevelId may be null here after the "0" mapping, which leaves the parameter
                // empty.
                Response.Redirect("../Dashboard_Quavilor.aspx?LevelId=" + LevelId + "&From_Date=" + From_Date + "&Shift=" + SelectedShift, true);
            }
            else
            {
                Response.Redirect("../DashBoard.aspx?LevelId=" + LevelId + "&From_Date=" + From_Date + "&Shift=" + SelectedShift, true);
            }
           
        }
        else
        {
            // Clears the sanction type before returning to the sanctions list filtered to leave.
            Session["SanctionType"] = null;
            Response.Redirect("TA_UI_Transaction_Sanctions.aspx?Type=Leave");
        }
    }
}
