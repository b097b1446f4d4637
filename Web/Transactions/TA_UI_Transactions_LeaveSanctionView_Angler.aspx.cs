/*
 * Shows leave sanction records in a grid, filtered by org level, status, date range and employee
 * card number, name and code. Page_Load merges query-string and session values into these filters
 * (the session value wins once set), fills missing dates from the active year settings, then binds
 * the grid through bindLeaveSanctionDetails, which also caches the table in ViewState for
 * SortGrid. The sorting and paging handlers reuse that cache and a session sort order. The row
 * handlers reformat dates and status text, and btnBack clears the session filters so the next
 * visit reads its query string afresh.
 */
using System;
using System.Resources;
using System.Threading;
using System.Reflection;
using System.Data;
using System.Globalization;
using System.Web;
using System.Web.Profile;
using System.Web.UI.WebControls;
using DevExpress.Web;
using Base;

using Common;
public partial class Transactions_TA_UI_Transactions_View_Angler : BasePage
{
    #region Variables
    Rpt_Common rptcommon = new Rpt_Common();
    ResourceManager rm;
    CultureInfo ci;
    DataTable dtLeaveTransactionView = new DataTable();
    DataSet dsYearSetting = new DataSet();
    YearSettingsEventData objYearSettingsEventData = new YearSettingsEventData();
    cls_Common objcls_Common = new cls_Common();
    /// <summary>
    /// Reused for both the start and the end month number of the active year; 0 means the month
    /// name was not recognised.
    /// </summary>
    int vmonthValue = 0;
    string startDate;
    string endDate;
    string gstrDateFormat;
    string LevelId;
    string Status;
    string strSwipeCardNo = string.Empty;
    string strEmployeeName = string.Empty;
    string strEmployeeCodeId = string.Empty;
    string From_Date;
    string To_Date;
    string StartMonth;
    string EndMonth;
    string StartYear;
    string EndYear;
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    LeaveApplicationEventData_Angler objLeaveApplicationEventData = new LeaveApplicationEventData_Angler();

    /// <summary>
    /// Resource set name taken from the session language; rm and ci, built from it, localize the
    /// captions and messages.
    /// </summary>
    string source_Language;    
    #endregion
    /// <summary>
    /// Shift value from the query string, carried back to the dashboard by btnBack.
    /// </summary>
    string SelectedShift = string.Empty;
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        // The menu call runs only on the first request, not on postbacks.
        if (!IsPostBack)
        {
            objcls_Common.menu("LeaveTransaction", "260");
        }
     
        source_Language = Session["Session_ActiveLanguage"].ToString();
        rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
       
        LoadStrings(ci);
        // UserRights may redirect away before any filter is read.
        UserRights();

       
        // A LevelId in the query string always replaces the stored one; otherwise the session
        // value from an earlier request is reused. The query value is passed with LevelRights
        // through rptcommon.getNodes, and the returned string is what the grid filters on.
        if (Session["LevelId"] == string.Empty || Session["LevelId"] == null || !string.IsNullOrEmpty(Request.QueryString["LevelId"]))
        {
            LevelId = Request.QueryString["LevelId"].ToString();
            LevelId = rptcommon.getNodes(Convert.ToInt16(LevelId), Convert.ToString(Session["LevelRights"]));
          
            Session["LevelId"] = LevelId;
        }
        else
        {
            LevelId = Convert.ToString(Session["LevelId"]);
        }
        // Status precedence: a query value is saved to session first, so on that request the
        // session branch below reads it back; without a query value, the session value from an
        // earlier visit is used.
        if (Request.QueryString["Status"] != null)
        {
            Session["LeaveSanctionStatus"] = Convert.ToString(Request.QueryString["Status"]);
        }
        if (Session["LeaveSanctionStatus"] == string.Empty || Session["LeaveSanctionStatus"] == null)
        {
            Status = Convert.ToString(Request.QueryString["Status"]);
            Session["LeaveSanctionStatus"] = Status;
        }
        else
        {
            Status = Convert.ToString(Session["LeaveSanctionStatus"]);
        }
        // Notification links take their status straight from the query string, whatever the
        // session holds.
        if (Convert.ToString(Request.QueryString["isNotification"]) != null)
        {
            Status = Request.QueryString["Status"].ToString();
            Session["LeaveSanctionStatus"] = Status;
        }
        if(Request.QueryString["Shift"] != null)
        {
            SelectedShift = Convert.ToString(Request.QueryString["Shift"]);
        }
        // Card number, name and code follow one rule: the first request that finds the session key
        // empty stores the query value (or an empty string), and later requests read the session
        // until clearAllSession empties the keys.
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
        // The session date format is used both to convert the incoming date texts and to format
        // the grid dates.
        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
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


        // Dashboard links always take both dates from the query string, overriding any stored
        // session dates.
        if (Request.QueryString["isDashBoard"] != null && Convert.ToString(Request.QueryString["isDashBoard"]) == "Yes")
        {
            From_Date = (Request.QueryString["From_Date"]).ToString();
            To_Date = (Request.QueryString["To_Date"]).ToString();
        }

        // Empty dates stay empty here so they can be filled from the year settings below.
        if (From_Date != "")
        {
            From_Date = objcls_Common.DateConvertion(gstrDateFormat, From_Date);
        }
        if (To_Date != "")
        {
            To_Date = objcls_Common.DateConvertion(gstrDateFormat, To_Date);
        }

        // Nothing is bound when no active year settings row exists, so the grid then stays empty.
        dsYearSetting = objYearSettingsEventData.GetActiveYearSettings();

        if (dsYearSetting.Tables[0].Rows.Count > 0)
        {

            StartMonth = dsYearSetting.Tables[0].Rows[0]["StartMonth"].ToString();
            StartYear = dsYearSetting.Tables[0].Rows[0]["StartYear"].ToString();

            vmonthValue = MonthValue(StartMonth);
            // Built as month/day/year: a StartMonth of "April" gives "4/1/" followed by StartYear.
            startDate = vmonthValue.ToString() + "/1/" + StartYear;
            EndMonth = dsYearSetting.Tables[0].Rows[0]["EndMonth"].ToString();
            EndYear = dsYearSetting.Tables[0].Rows[0]["EndYear"].ToString();
            vmonthValue = MonthValue(EndMonth);
            // The last day comes from DateTime.DaysInMonth, so EndMonth "February" in a leap
            // EndYear gives "2/29/" plus EndYear; an unrecognised month name yields 0 and falls
            // back to day 31.
            endDate = vmonthValue.ToString() + "/" + (vmonthValue >= 1 && vmonthValue <= 12 ? DateTime.DaysInMonth(Convert.ToInt32(EndYear), vmonthValue) : 31) + "/" + EndYear;

            // Level "0" becomes null so that it adds no level filter.
            if (LevelId == "0")
            {
                LevelId = null;
            }

            // The placeholder status means no status filter.
            if (Status == "-Select Status-")
            {
                Status = null;
            }
            else if (Status == "All")
            {
                Status = "All";
            }

            if (Status != null && Status != "")
            {
                // Doubles single quotes and turns each comma into quote-comma-quote, so
                // "Pending,Forwarded" becomes "Pending','Forwarded", a shape that fits between
                // outer quotes as a list of values.
                Status = Status.Replace("'", "''").Replace(",", "','");
            }

            // An empty date falls back to the bounds of the active year built above.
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
    #region LoadStrings
    private void LoadStrings(CultureInfo ci)
    {
        lbl_Header.Text = rm.GetString("Menu_Transactions_LeaveSanction", ci);
        btnBack.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);

        gdLeaveSanctionView.Columns[0].Caption = rm.GetString("email_EmployeeName", ci);
        gdLeaveSanctionView.Columns[1].Caption = rm.GetString("LeaveApplication_LeaveApplicationDate", ci);
        gdLeaveSanctionView.Columns[2].Caption = rm.GetString("Report_Duration", ci);
        gdLeaveSanctionView.Columns[3].Caption = rm.GetString("email_Status", ci);
    }
    #endregion
    /// <summary>
    /// Maps full English month names, matched case-sensitively, to 1 through 12; any other text
    /// returns 0.
    /// </summary>
    public int MonthValue(string monthName)
    {
        switch (monthName)
        {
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
        }
        return 0;
    }
    #region SortGrid
    /// <summary>
    /// Sorts the table cached in ViewState by bindLeaveSanctionDetails instead of querying again;
    /// SortColumn must be a column of that table and SortOrder "Asc" or "Desc".
    /// </summary>
    public void SortGrid(string SortColumn, string SortOrder)
    {
        DataTable dt = new DataTable();
        DataView dv = new DataView();
        dt = (DataTable)(ViewState["DataLeaveSanction"]);
        dv.Table = dt;
        dv.Sort = SortColumn + " " + SortOrder + "";
        gdLeaveSanctionView.DataSource = dv;
        gdLeaveSanctionView.DataBind();
    }
    #endregion
    #region GetEmptyText
    /// <summary>
    /// Handler for an empty-data label; fills it with the localized no-records message using the rm
    /// and ci set in Page_Load.
    /// </summary>
    public void GetEmptyText(object sender, EventArgs e)
    {
        Label lb = (Label)sender;
        lb.Text = rm.GetString("Alert_Norecordsfound", ci);
    }
    #endregion
    /// <summary>
    /// The user's group must hold view rights on item 260; otherwise the request is redirected to
    /// the landing page.
    /// </summary>
    private void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(260, Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");

        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("TransactionLandingPage.aspx");
        }
    }
    /// <summary>
    /// Super admins and users with special rights get the query without their own EmpAutoId, and
    /// everyone else is scoped by EmpAutoId. Both paths store the same table in ViewState so that
    /// sorting and paging can reuse it.
    /// </summary>
    public void bindLeaveSanctionDetails()
    {
        if (Session["UserGroupName"].ToString() == "SuperAdmin" || Session["HasSpecialRights"].ToString() == "True")
        {
            dtLeaveTransactionView = objLeaveApplicationEventData.GetLeaveSanctionDetailsForSuperAdmin(LevelId, Status, From_Date, To_Date, strSwipeCardNo, strEmployeeName, strEmployeeCodeId, Session["UserGroupName"].ToString(), Convert.ToInt16(Session["parentLevelId"]));
            gdLeaveSanctionView.DataSource = dtLeaveTransactionView;
            ViewState["DataLeaveSanction"] = dtLeaveTransactionView;
            gdLeaveSanctionView.DataBind();
        }
        else
        {
            dtLeaveTransactionView = objLeaveApplicationEventData.GetLeaveSanctionDetails(Convert.ToInt32(Session["EmpAutoId"]), LevelId, Status, From_Date, To_Date, strSwipeCardNo, strEmployeeName, strEmployeeCodeId, Session["UserGroupName"].ToString(), Convert.ToInt16(Session["parentLevelId"]));
            gdLeaveSanctionView.DataSource = dtLeaveTransactionView;
            ViewState["DataLeaveSanction"] = dtLeaveTransactionView;
            gdLeaveSanctionView.DataBind();
        }
    }
    /// <summary>
    /// Empties every filter key that Page_Load reads from session, so the next visit falls back to
    /// its query string. The sort order key is not included.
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
    /// <summary>
    /// Reformats each data row's dates into the session MDateFormat and replaces the status text
    /// with localized captions.
    /// </summary>
    protected void gdLeaveSanctionView_RowDataBound(object sender, System.Web.UI.WebControls.GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {

            Label lblDate = (Label)e.Row.Cells[1].FindControl("Label1");
            string s_Date = Convert.ToDateTime(lblDate.Text).ToString(Session["MDateFormat"].ToString());
            lblDate.Text = s_Date;
            e.Row.Cells[1].Controls.Add(lblDate);
           

            Label lblDateDuration = (Label)e.Row.Cells[1].FindControl("Label3");
            // Splitting on the characters ' ', '-' and ' ' turns "X - Y" into "X", "", "", "Y", so
            // the end date sits at index 3.
            string[] lblDateArr = lblDateDuration.Text.Split(" - ".ToCharArray());
            string lbls_Date = Convert.ToDateTime(lblDateArr[0]).ToString(Session["MDateFormat"].ToString());
            string lbls_Date1 = Convert.ToDateTime(lblDateArr[3]).ToString(Session["MDateFormat"].ToString());
            lblDateDuration.Text = lbls_Date + " - " + lbls_Date1;
            e.Row.Cells[2].Controls.Add(lblDateDuration);


            Label lblStatus = (Label)e.Row.Cells[1].FindControl("Label1");
            if (lblStatus.Text == "Approved")
            {
                lblStatus.Text = rm.GetString("btn_Approved", ci);
            }
            else if (lblStatus.Text == "Forwarded")
            {
                lblStatus.Text = rm.GetString("btn_Forwarded", ci);
            }
            else if (lblStatus.Text == "Pending")
            {
                lblStatus.Text = rm.GetString("btn_Pending", ci);
            }
            else if (lblStatus.Text == "Rejected")
            {
                lblStatus.Text = rm.GetString("btn_Reject", ci);
            }
        }
    }
    /// <summary>
    /// Rebinds from the data source on the new page, which drops any sort; PageIndexChanged
    /// reapplies it.
    /// </summary>
    protected void gdLeaveSanctionView_PageIndexChanging(object sender, System.Web.UI.WebControls.GridViewPageEventArgs e)
    {
        gdLeaveSanctionView.PageIndex = e.NewPageIndex;
        bindLeaveSanctionDetails();
    }
    /// <summary>
    /// Each sort click flips the session order: empty or "Desc" becomes "Asc", and "Asc" becomes
    /// "Desc". The order lives in session, so it also carries across page changes and later visits.
    /// </summary>
    protected void gdLeaveSanctionView_Sorting(object sender, System.Web.UI.WebControls.GridViewSortEventArgs e)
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
        SortGrid(e.SortExpression, Convert.ToString(Session["SortOrderLeaveSanction"]));
    }
    /// <summary>
    /// Reapplies the last sort column and order after a page change; nothing happens if no sort has
    /// been chosen on this page.
    /// </summary>
    protected void gdLeaveSanctionView_PageIndexChanged(object sender, EventArgs e)
    {
        try
        {
            if (ViewState["SortExpression"] != null)
            {
                string SortExpression = Convert.ToString(ViewState["SortExpression"]);
                string SortOrder = Convert.ToString(Session["SortOrderLeaveSanction"]);
                SortGrid(SortExpression, SortOrder);
            }
        }
        catch (Exception Ex)
        {
            throw Ex;
        }
    }
    /// <summary>
    /// Runs for every data row the grid renders: rebuilds the resource manager, reapplies the
    /// column captions, then converts the date and duration labels to MDateFormat and maps the
    /// status text to localized words.
    /// </summary>
    protected void gdLeaveSanctionView_HtmlRowCreated(object sender, ASPxGridViewTableRowEventArgs e)
    {
        if (e.RowType == DevExpress.Web.GridViewRowType.Data)
        {
            source_Language = Session["Session_ActiveLanguage"].ToString();
            rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
            ci = Thread.CurrentThread.CurrentCulture;
            LoadStrings(ci);

            Label lblDate = (Label)gdLeaveSanctionView.FindRowCellTemplateControl(e.VisibleIndex, null, "Label1");
            string s_Date = Convert.ToDateTime(lblDate.Text).ToString(Session["MDateFormat"].ToString());
            lblDate.Text = s_Date;
            e.Row.Cells[1].Controls.Add(lblDate);


            Label lblDateDuration = (Label)gdLeaveSanctionView.FindRowCellTemplateControl(e.VisibleIndex, null, "Label3");
            // Same split as the GridView handler: index 3 holds the second date of "X - Y".
            string[] lblDateArr = lblDateDuration.Text.Split(" - ".ToCharArray());
            string lbls_Date = Convert.ToDateTime(lblDateArr[0]).ToString(Session["MDateFormat"].ToString());
            string lbls_Date1 = Convert.ToDateTime(lblDateArr[3]).ToString(Session["MDateFormat"].ToString());
            lblDateDuration.Text = lbls_Date + " - " + lbls_Date1;
            e.Row.Cells[2].Controls.Add(lblDateDuration);

            
            Label lblStatus = (Label)e.Row.Cells[1].FindControl("Label1");
            if (lblStatus.Text == "Approved")
            {
                lblStatus.Text = rm.GetString("btn_Approved", ci);
            }
            else if (lblStatus.Text == "Forwarded")
            {
                lblStatus.Text = rm.GetString("btn_Forwarded", ci);
            }
            else if (lblStatus.Text == "Pending")
            {
                lblStatus.Text = rm.GetString("btn_Pending", ci);
            }
            else if (lblStatus.Text == "Rejected")
            {
                lblStatus.Text = rm.GetString("btn_Reject", ci);
            }
        }   
     }
    /// <summary>
    /// Clears the stored filters first so that returning here later reads fresh query values.
    /// </summary>
    protected void btnBack_Click(object sender, EventArgs e)
    {
        clearAllSession();

        if (Convert.ToString(Session["isDashBoard"]) == "Yes")
        {
            // The empty-text check runs before the conversion; one specific packageID selects the
            // alternative dashboard page and any other value selects the standard one. LevelId,
            // From_Date and SelectedShift are passed back, and From_Date at this point is the
            // converted or year-default value.
            if (Convert.ToString(Session["packageID"]) != "" && Convert.ToInt32(Session["packageID"]) == 168)
            {
                Response.Redirect("../Dashboard_Quavilor.aspx?LevelId=" + LevelId + "&From_Date=" + From_Date + "&Shift=" + SelectedShift, true);
            }
            else
            {
                Response.Redirect("../DashBoard.aspx?LevelId=" + LevelId + "&From_Date=" + From_Date + "&Shift=" + SelectedShift, true);
            }
        }
        else
        {
            Response.Redirect("TA_UI_Transactions_LeaveSanction_Angler.aspx");
        }
    }
}
