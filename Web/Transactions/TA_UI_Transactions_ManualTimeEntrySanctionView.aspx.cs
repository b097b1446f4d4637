/*
 * Sets up a read-only grid of manual time entry sanctions, filtered by values passed in the query
 * string. Page_Load localises the labels, sends users without view rights away, and reads the
 * level, status and date filters. It then fills any missing dates from the active year settings
 * before calling the bind method. Sorting flips an ascending or descending flag kept in Session
 * and re-sorts a DataTable held in ViewState under "DataManualEntrySanction". After each page
 * change the grid is sorted again so the chosen order stays in place across pages.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Resources;
using System.Reflection;
using System.Threading;
using System.Data;
using System.Globalization;
using System.Security;

public partial class Transactions_TA_UI_Transactions_ManualTimeEntrySanctionView : Base.BasePage
{
    #region Declarations

    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    ManualEntryEventData objManualEntryEventData = new ManualEntryEventData();
    LeaveApplicationEventData objLeaveApplicationEventData = new LeaveApplicationEventData();
    YearSettingsEventData objYearSettingsEventData = new YearSettingsEventData();
    cls_Common objcls_Common = new cls_Common();
    Rpt_Common rptcommon = new Rpt_Common();

    DataTable dtManualEntrySanctionView = new DataTable();
    DataSet dsYearSetting = new DataSet();
    DataSet ds_Checkuser = new DataSet();

    ResourceManager rm;
    CultureInfo ci;
    int vmonthValue;
    string startDate, endDate, gstrDateFormat;
    /// <summary>
    /// LevelId and Status end up null when the query string picks level "0", "-Select Status-" or
    /// "All", so null here means the filter is not applied.
    /// </summary>
    string LevelId, Status, From_Date, To_Date;
    string StartMonth, EndMonth, StartYear, EndYear;

    #endregion Declarations

    #region Load

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        string strlanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The resource set is named by the session language, and LoadStrings below reads from rm,
        // so this assignment must come first.
        rm = new ResourceManager(strlanguage, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;

        LoadStrings(ci);

        // Response.Redirect with only a URL ends the response, so a user without rights never
        // reaches the query string parsing below.
        UserRights();

        // All four keys (LevelId, Status, From_Date, To_Date) must be in the query string, because
        // a missing key yields null and ToString then throws. LevelId must also parse as a 16-bit
        // integer.
        LevelId = Request.QueryString["LevelId"].ToString();
        LevelId = rptcommon.getNodes(Convert.ToInt16(LevelId), Convert.ToString(Session["LevelRights"]));

        Status = Request.QueryString["Status"].ToString();

        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
        From_Date = Request.QueryString["From_Date"].ToString();
        To_Date = Request.QueryString["To_Date"].ToString();

        // Empty dates are not converted here; they are replaced further down with the bounds of
        // the active year.
        if (From_Date != string.Empty)
        {
            From_Date = objcls_Common.DateConvertion(gstrDateFormat, From_Date);
        }

        if (To_Date != string.Empty)
        {
            To_Date = objcls_Common.DateConvertion(gstrDateFormat, To_Date);
        }

        dsYearSetting = objYearSettingsEventData.GetActiveYearSettings();
        // When there is no active year row, the default dates are never set and the grid is not
        // bound at all.
        if (dsYearSetting.Tables[0].Rows.Count > 0)
        {
            StartMonth = dsYearSetting.Tables[0].Rows[0]["StartMonth"].ToString();
            StartYear = dsYearSetting.Tables[0].Rows[0]["StartYear"].ToString();
            vmonthValue = MonthValue(StartMonth);
            // The date is built as month/day/year text, so "April" and "2024" give "4/1/2024". A
            // month name that does not match gives "0/1/2024".
            startDate = vmonthValue + "/1/" + StartYear;

            EndMonth = dsYearSetting.Tables[0].Rows[0]["EndMonth"].ToString();
            EndYear = dsYearSetting.Tables[0].Rows[0]["EndYear"].ToString();
            vmonthValue = MonthValue(EndMonth);
            // The last day of the end month is used, so for "June" and "2025" the result is
            // "6/30/2025"; a month that fails to map gives "0/31/...".
            endDate = vmonthValue + "/" + (vmonthValue >= 1 && vmonthValue <= 12 ? DateTime.DaysInMonth(Convert.ToInt32(EndYear), vmonthValue) : 31) + "/" + EndYear;

            if (LevelId == "0") { LevelId = null; }
            if (Status == "-Select Status-") { Status = null; }
            else if (Status == "All") { Status = null; }
            if (From_Date == string.Empty) { From_Date = startDate; }
            if (To_Date == string.Empty) { To_Date = endDate; }
            BindManualEntrySanctionDetails();
        }
    }

    public void BindManualEntrySanctionDetails()
    {
    }

    /// <summary>
    /// Only exact, case-sensitive English month names match. Any other text, including null or an
    /// abbreviation, returns 0.
    /// </summary>
    public int MonthValue(string monthName)
    {
        if (monthName == "January") { return 1; }
        else if (monthName == "February") { return 2; }
        else if (monthName == "March") { return 3; }
        else if (monthName == "April") { return 4; }
        else if (monthName == "May") { return 5; }
        else if (monthName == "June") { return 6; }
        else if (monthName == "July") { return 7; }
        else if (monthName == "August") { return 8; }
        else if (monthName == "September") { return 9; }
        else if (monthName == "October") { return 10; }
        else if (monthName == "November") { return 11; }
        else if (monthName == "December") { return 12; }
        return 0;
    }

    #endregion Load

    #region Events

    protected void btnBack_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Transactions_ManualTimeEntrySanction.aspx");
    }

    #endregion Events

    #region Methods

    void LoadStrings(CultureInfo ci)
    {
        lbl_Header.Text = rm.GetString("UserGroups_ManualTimeEntrySanction", ci);
        // The two non-breaking spaces add padding before the localised caption.
        btnBack.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);

        // The indexes 0 to 4 must follow the column order of the grid markup, or the captions land
        // on the wrong columns.
        gdManualEntrySanctionView.Columns[0].HeaderText = rm.GetString("email_EmployeeName", ci);
        gdManualEntrySanctionView.Columns[1].HeaderText = rm.GetString("ManualTimeEntry_ManualTimeEntryDate", ci);
        gdManualEntrySanctionView.Columns[2].HeaderText = rm.GetString("ManualTimeEntrySanction_InEntry", ci);
        gdManualEntrySanctionView.Columns[3].HeaderText = rm.GetString("ManualTimeEntrySanction_OutEntry", ci);
        gdManualEntrySanctionView.Columns[4].HeaderText = rm.GetString("email_Status", ci);
    }

    void UserRights()
    {
        // The rights check uses the group id stored in Session. An empty result table means the
        // user has no view privilege.
        ds_Checkuser = objCheckUser.checkRights(98, Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");

        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("TransactionLandingPage.aspx");
        }
    }

    protected void gdManualEntrySanctionView_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // The new page index must be set before rebinding, or the grid shows the old page.
        gdManualEntrySanctionView.PageIndex = e.NewPageIndex;
        this.BindManualEntrySanctionDetails();
    }

    protected void gdManualEntrySanctionView_Sorting(object sender, GridViewSortEventArgs e)
    {
        this.ViewState["SortExpression"] = e.SortExpression;
        // The order toggles per click: an empty value gives "Asc", "Asc" gives "Desc", and
        // anything else gives "Asc" again. Because it lives in Session, the order carries over
        // between visits to this page in the same session.
        if (Convert.ToString(Session["SortOrderManualEntrySanction"]) == string.Empty)
        {
            Session["SortOrderManualEntrySanction"] = "Asc";
        }
        else if (Convert.ToString(Session["SortOrderManualEntrySanction"]) == "Asc")
        {
            Session["SortOrderManualEntrySanction"] = "Desc";
        }
        else
        {
            Session["SortOrderManualEntrySanction"] = "Asc";
        }

        SortGrid(e.SortExpression, Convert.ToString(Session["SortOrderManualEntrySanction"]));
    }
    /// <summary>
    /// Sorts the DataTable stored in ViewState through a DataView, so ("Status", "Desc") produces
    /// the sort string "Status Desc". The table itself is not reordered; only the view given to the
    /// grid is.
    /// </summary>
    public void SortGrid(string SortColumn, string SortOrder)
    {
        DataTable dataTable = new DataTable();
        DataView dataView = new DataView();

        dataTable = (DataTable)this.ViewState["DataManualEntrySanction"];
        dataView.Table = dataTable;
        dataView.Sort = SortColumn + " " + SortOrder;
        gdManualEntrySanctionView.DataSource = dataView;
        gdManualEntrySanctionView.DataBind();
    }

    protected void gdManualEntrySanctionView_PageIndexChanged(object sender, EventArgs e)
    {
        try
        {
            // The sort is applied again only if the user has already clicked a column; otherwise
            // the grid keeps the order from its last bind.
            if (this.ViewState["SortExpression"] != null)
            {
                string strSortExpression = Convert.ToString(this.ViewState["SortExpression"]);
                string strSortOrder = Convert.ToString(Session["SortOrderManualEntrySanction"]);
                SortGrid(strSortExpression, strSortOrder);
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public void GetEmptyText(object sender, EventArgs e)
    {
        // The sender must be a Label, or the cast throws InvalidCastException. The label is given
        // the localised text shown when there are no records.
        Label ctrl = (Label)sender;
        ctrl.Text = rm.GetString("Alert_Norecordsfound", ci);
    }

    #endregion Methods
}
