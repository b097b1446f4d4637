/*
 * Lists permission requests awaiting sanction in a grid, filtered by level, status, employee
 * fields and a date range. Page_Load reads each filter from the session. When the session holds
 * nothing it takes the value from the query string and stores it, so later postbacks reuse it. It
 * then turns the active year settings into default dates and binds the grid on every request.
 * Paging, sorting and row events re-sort, reformat and localise the bound rows. The back button
 * clears the stored filters before it redirects.
 */
using System;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DevExpress.Web;
using System.Data;
using System.Resources;
using System.Globalization;
using System.Drawing;
using System.Threading;
public partial class Transactions_TA_UI_Transactions_PermissionSanctionView_Angler : Base.BasePage
{
    #region DeclareVariables
    /// <summary>
    /// Built from the session's active language on each load. It supplies the grid captions, the
    /// status texts and the empty-grid message.
    /// </summary>
    ResourceManager rm;
    CultureInfo ci;
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    DataTable dtPermissionSanctionView = new DataTable();
    PermissionEventData_Angler objPermissionEventData = new PermissionEventData_Angler();
    LeaveApplicationEventData_Angler objLeaveApplicationEventData = new LeaveApplicationEventData_Angler();
    YearSettingsEventData objYearSettingsEventData = new YearSettingsEventData();

    cls_Common objcls_Common = new cls_Common();
    Rpt_Common rptcommon = new Rpt_Common();
    /// <summary>
    /// LevelId ends up as one of three values: the node list from getNodes, the stored session
    /// value, or null when it is "0" outside the dashboard. vmonthValue is reused for the start and
    /// the end month numbers.
    /// </summary>
    string LevelId = ""; int vmonthValue; string startDate; string endDate;
    DataSet dsYearSetting = new DataSet();
    string gstrDateFormat, Status, StartMonth, EndMonth, StartYear, EndYear, From_Date, To_Date, source_Language;
    string strSwipeCardNo = string.Empty;
    string strEmployeeName = string.Empty;
    string strEmployeeCodeId = string.Empty;
    string SelectedShift = string.Empty;
    #endregion
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // The language name from the session is used as the resource base name looked up in the
        // App_GlobalResources assembly.
        source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(source_Language, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        LoadStrings(ci);
        // The rights check runs before any filter is read or data is bound, so a user without view
        // rights is redirected before a query is made.
        UserRights();
        if (!IsPostBack)
        {
            objcls_Common.menu("PermissionTransaction", "261");
        }
        // A LevelId in the query string always replaces the stored one. getNodes expands it
        // against the session LevelRights before the result is stored.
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

        if (Session["PermissionSanctionStatus"] == string.Empty || Session["PermissionSanctionStatus"] == null)
        {
            Status = Request.QueryString["Status"].ToString();
            Session["PermissionSanctionStatus"] = Status;
        }
        else
        {
            Status = Convert.ToString(Session["PermissionSanctionStatus"]);
        }
        // A non-empty Status in the query string overrides the stored status for this request
        // only; the session keeps its earlier value.
        if (!string.IsNullOrEmpty(Request.QueryString["Status"]))
        {
            Status = Request.QueryString["Status"].ToString();
        }
        // The swipe card number, employee name and employee code follow one rule. The query value,
        // or an empty string when it is absent, is stored once. The session copy is then used
        // until clearAllSession resets it.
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
        // The shift is never stored. It is read on each request only so the dashboard redirect can
        // pass it back.
        if(Request.QueryString["Shift"] != null)
        {
            SelectedShift = Convert.ToString(Request.QueryString["Shift"]);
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
        // MDateFormat is the format handed to DateConvertion for the incoming dates. The converted
        // strings are later parsed by Convert.ToDateTime in bindpermissionsanctiondetails.
        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
        if (Session["PermissionFrom_Date"] == null || Session["PermissionFrom_Date"] == string.Empty)
        {
            if (Request.QueryString["From_Date"] != null)
            {
                From_Date = Request.QueryString["From_Date"].ToString();
            }
            else
            {
                From_Date = "";
            }
            Session["PermissionFrom_Date"] = From_Date;
        }
        else
        {
            From_Date = Convert.ToString(Session["PermissionFrom_Date"]);
        }
        if (Session["PermissionTo_Date"] == null || Session["PermissionTo_Date"] == string.Empty)
        {
            if (Request.QueryString["To_Date"] != null)
            {
                To_Date = Request.QueryString["To_Date"].ToString();
            }
            else
            {
                To_Date = "";
            }
            Session["PermissionTo_Date"] = To_Date;
        }
        else
        {
            To_Date = Convert.ToString(Session["PermissionTo_Date"]);
        }
        // Empty dates skip conversion and are filled from the year settings further down.
        if (From_Date != "")
        {
            From_Date = objcls_Common.DateConvertion(gstrDateFormat, From_Date);
        }

        if (To_Date != "")
        {
            To_Date = objcls_Common.DateConvertion(gstrDateFormat, To_Date);
        }
        // When no active year-settings row exists, nothing is bound on this request and the grid
        // stays unbound.
        dsYearSetting = objYearSettingsEventData.GetActiveYearSettings();
        if (dsYearSetting.Tables[0].Rows.Count > 0)
        {
            StartMonth = dsYearSetting.Tables[0].Rows[0]["StartMonth"].ToString();
            StartYear = dsYearSetting.Tables[0].Rows[0]["StartYear"].ToString();
            // MonthValue returns 0 for a name it does not recognise, and the DateTime constructor
            // throws for month 0.
            vmonthValue = MonthValue(StartMonth);

            // The year starts on day 1 of the start month. For example, StartMonth April gives
            // month 4, day 1, of StartYear. It is written with the current culture, the same
            // culture Convert.ToDateTime uses when it parses the value back.
            startDate = new DateTime(Convert.ToInt32(StartYear), vmonthValue, 1).ToShortDateString();

            EndMonth = dsYearSetting.Tables[0].Rows[0]["EndMonth"].ToString();
            EndYear = dsYearSetting.Tables[0].Rows[0]["EndYear"].ToString();
            vmonthValue = MonthValue(EndMonth);
            // The year ends on the last day of the end month. DaysInMonth gives 31 for December,
            // and for February 29 in a leap year or 28 otherwise.
            endDate = new DateTime(Convert.ToInt32(EndYear), vmonthValue, DateTime.DaysInMonth(Convert.ToInt32(EndYear), vmonthValue)).ToShortDateString();

            // A level of "0" means no level filter, unless the page was reached from the
            // dashboard.
            if (Convert.ToString(Session["isDashBoard"]) != "Yes" && LevelId == "0")
            {
                LevelId = null;
            }
            // The dropdown's placeholder text counts as no status filter.
            if (Status == "-Select Status-")
            {
                Status = null;
            }

            if (Status != null && Status != "")
            {
                // Each single quote is doubled and each comma becomes ','. For example,
                // Approved,Pending becomes Approved','Pending, which is the form of the items
                // inside a quoted list.
                Status = Status.Replace("'", "''").Replace(",", "','");
            }

            // Only empty dates take the year bounds; dates given by the caller are kept as
            // converted.
            if (From_Date == "")
            {
                From_Date = startDate;
            }
            if (To_Date == "")
            {
                To_Date = endDate;
            }
            // Binding runs on every request, postbacks included. The sort and paging handlers
            // therefore start from freshly queried, unsorted data.
            bindpermissionsanctiondetails();
        }
    }
    /// <summary>
    /// Empties every stored filter, so the next visit reads its filters from the query string
    /// again. The shift, sort order and isDashBoard values are left unchanged.
    /// </summary>
    public void clearAllSession()
    {
        Session["LevelId"] = string.Empty;
        Session["PermissionSanctionStatus"] = string.Empty;
        Session["strSwipeCardNo"] = string.Empty;
        Session["strEmployeeName"] = string.Empty;
        Session["strEmployeeCodeId"] = string.Empty;
        Session["PermissionFrom_Date"] = string.Empty;
        Session["PermissionTo_Date"] = string.Empty;
    }

    #region "Methods"

    /// <summary>
    ///  To load strings from local language
    /// </summary>
    /// <param name="ci">CultureInfo</param>
    private void LoadStrings(CultureInfo ci)
    {
        lbl_HeaderPermissionSanction.Text = rm.GetString("Transaction_PermissionSanction_PermissionSanction", ci);
        btnBack.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        // Captions are assigned by column position, so changing the column order in the markup
        // changes which caption each column gets.
        gdPermissionSanctionView.Columns[0].Caption = rm.GetString("email_EmployeeName", ci);
        gdPermissionSanctionView.Columns[1].Caption = rm.GetString("Menu_Masters_OrgLevels", ci);
        gdPermissionSanctionView.Columns[2].Caption = rm.GetString("LeaveApplication_LeaveApplicationDate", ci);
        gdPermissionSanctionView.Columns[3].Caption = rm.GetString("Report_Duration", ci);
        gdPermissionSanctionView.Columns[4].Caption = rm.GetString("email_Status", ci);
        // Column 3 is the duration column that the row handlers fill with the start and end of the
        // permission; its text is shown in grey.
        gdPermissionSanctionView.Columns[3].CellStyle.ForeColor = ColorTranslator.FromHtml("#5D5D5D");
        gdPermissionSanctionView.Columns[5].Caption = rm.GetString("email_Reason", ci);
    }
    /// <summary>
    ///  To return Month value
    /// </summary>
    /// <param name="monthName">Monthname</param>
    public int MonthValue(string monthName)
    {
        // Matches exact English month names and is case-sensitive. Any other value, including
        // null, an abbreviation or a localised name, returns 0.
        if (monthName == "January")
        {
            return 1;
        }
        if (monthName == "February")
        {
            return 2;
        }
        if (monthName == "March")
        {
            return 3;
        }
        if (monthName == "April")
        {
            return 4;
        }
        if (monthName == "May")
        {
            return 5;
        }
        if (monthName == "June")
        {
            return 6;
        }
        if (monthName == "July")
        {
            return 7;
        }
        if (monthName == "August")
        {
            return 8;
        }
        if (monthName == "September")
        {
            return 9;
        }
        if (monthName == "October")
        {
            return 10;
        }
        if (monthName == "November")
        {
            return 11;
        }
        if (monthName == "December")
        {
            return 12;
        }
        return 0;
    }

    /// <summary>
    ///  For Sorting Records
    /// </summary>
    /// <param name="SortColumn"></param>
    /// <param name="SortOrder"></param>
    public void SortGrid(string SortColumn, string SortOrder)
    {
        // Re-sorts the table saved by the last bind without a new query. Unlike the attendance
        // page, the sorted order is not written back to view state, so only the current render is
        // in this order.
        DataTable dtGrid = new DataTable();
        DataView dataView = new DataView();
        dtGrid = (DataTable)ViewState["DataPermissionSanction"];
        dataView.Table = dtGrid;
        // A column Status with order Desc gives the sort string "Status Desc". The column must
        // exist in the stored table, or the DataView throws.
        dataView.Sort = SortColumn + " " + SortOrder;
        gdPermissionSanctionView.DataSource = dataView;
        gdPermissionSanctionView.DataBind();
    }

    /// <summary>
    /// To check user rights
    /// </summary>
    private void UserRights()
    {
        // Uses the same screen id, 261, as the menu setup. Any row returned for the session's user
        // group with viewPrv lets the page continue.
        ds_Checkuser = objCheckUser.checkRights(261, Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");
        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("TransactionLandingPage.aspx");
        }
    }
    /// <summary>
    /// for binding sanction details
    /// </summary>
    public void bindpermissionsanctiondetails()
    {
        // SuperAdmin users and users with special rights get the query without an employee id. All
        // other users also pass their EmpAutoId from the session. Both branches convert the stored
        // dates with the current culture.
        if (Convert.ToString(Session["UserGroupName"]) == "SuperAdmin" || Convert.ToString(Session["HasSpecialRights"]) == "True")
        {
            dtPermissionSanctionView = objPermissionEventData.GetPermissionSanctionDetailsForSuperAdmin(LevelId, Status, Convert.ToDateTime(From_Date), Convert.ToDateTime(To_Date), strSwipeCardNo, strEmployeeName, strEmployeeCodeId, Convert.ToString(Session["UserGroupName"]), Convert.ToInt16(Session["parentLevelId"]));
            gdPermissionSanctionView.DataSource = dtPermissionSanctionView;
            // Kept in view state so SortGrid can re-sort the same rows on a later postback without
            // querying again.
            ViewState["DataPermissionSanction"] = dtPermissionSanctionView;
            gdPermissionSanctionView.DataBind();
        }
        else
        {
            dtPermissionSanctionView = objPermissionEventData.GetPermissionSanctionDetails(Convert.ToInt32(Session["EmpAutoId"]), LevelId, Status, Convert.ToDateTime(From_Date), Convert.ToDateTime(To_Date), strSwipeCardNo, strEmployeeName, strEmployeeCodeId, Convert.ToString(Session["UserGroupName"]), Convert.ToInt16(Session["parentLevelId"]));
            gdPermissionSanctionView.DataSource = dtPermissionSanctionView;
            ViewState["DataPermissionSanction"] = dtPermissionSanctionView;
            gdPermissionSanctionView.DataBind();
        }
    }
    /// <summary>
    /// To get no records found
    /// </summary>
    public void GetEmptyText(Object sender, EventArgs e)
    {
        // The sender is cast straight to a Label and given the localised no-records text.
        Label lblEmp = (Label)sender;
        lblEmp.Text = rm.GetString("Alert_Norecordsfound", ci);
    }
    /// <summary>
    /// grid view page index changing event
    /// </summary>
    protected void gdPermissionSanctionView_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // The index is set before rebinding, so the fresh query shows the requested page. Any
        // earlier sort is reapplied afterwards by the PageIndexChanged handler.
        gdPermissionSanctionView.PageIndex = e.NewPageIndex;
        bindpermissionsanctiondetails();
    }
    /// <summary>
    /// grid view sorting event
    /// </summary>
    protected void gdPermissionSanctionView_Sorting(object sender, GridViewSortEventArgs e)
    {
        ViewState["SortExpression"] = e.SortExpression;
        // The order lives in the session and is not tied to a column. Each sort click toggles
        // between Asc and Desc, starting from Asc, whichever column was clicked.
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
        SortGrid(e.SortExpression, Convert.ToString(Session["SortOrder"]));

    }
    /// <summary>
    /// grid view row data bound.
    /// </summary>
    protected void gdPermissionSanctionView_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // Only data rows hold the template labels, so header and footer rows are skipped before
        // the labels are looked up.
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            Label lblPermissionDuration = (Label)e.Row.FindControl("lbl_Duration");
            Label lblPermissionAppliedDate = (Label)e.Row.FindControl("PermissionAppliedDate");
            Label lblFromTime = (Label)e.Row.FindControl("Lbl_FromTime");
            Label lblToTime = (Label)e.Row.FindControl("Lbl_EndTime");
            string EndTime, FromTime;
            // The end is shown as a time only. The start shows a date and a time in the session
            // formats, so a permission renders as date, time "To" time.
            DateTime dt1 = DateTime.Parse(lblToTime.Text);
            EndTime = dt1.ToShortTimeString();
            DateTime dt = DateTime.Parse(lblFromTime.Text);
            FromTime = dt.ToString(Session["MDateFormat"].ToString()) + "&nbsp;&nbsp;&nbsp;" + DateTime.Parse(lblFromTime.Text).ToString(Session["MTimeFormat"].ToString());
            lblPermissionDuration.Text = FromTime + " To " + EndTime;
            string AppliedDate;
            AppliedDate = Convert.ToDateTime(lblPermissionAppliedDate.Text).ToString(Session["MDateFormat"].ToString());
            lblPermissionAppliedDate.Text = AppliedDate;
            Label lblPermissionStatus = (Label)e.Row.FindControl("lblPermissionStatus");
            // Known English status names are replaced with localised text; any other value is left
            // as bound.
            if (lblPermissionStatus.Text == "Approved")
                lblPermissionStatus.Text = rm.GetString("btn_Approved", ci);
            else if (lblPermissionStatus.Text == "Forwarded")
                lblPermissionStatus.Text = rm.GetString("btn_Forwarded", ci);
            else if (lblPermissionStatus.Text == "Pending")
                lblPermissionStatus.Text = rm.GetString("btn_Pending", ci);
            else if (lblPermissionStatus.Text == "Rejected")
                lblPermissionStatus.Text = rm.GetString("btn_Reject", ci);
            else if (lblPermissionStatus.Text == "Resend")
                lblPermissionStatus.Text = rm.GetString("Sanction_Resend", ci);
            else if (lblPermissionStatus.Text == "Reply")
                lblPermissionStatus.Text = rm.GetString("Sanction_Reply", ci);
        }
    }
    /// <summary>
    /// grid view page index changed event
    /// </summary>
    protected void gdPermissionSanctionView_PageIndexChanged(object sender, EventArgs e)
    {
        try
        {
            // Reapplies the last sort after a page change, because the paging handler rebinds from
            // an unsorted query. The sort uses the session order as it is, without toggling.
            if (ViewState["SortExpression"] != null)
            {
                string sortExpression = Convert.ToString(ViewState["SortExpression"]);
                string sortDirection = Convert.ToString(Session["SortOrder"]);
                SortGrid(sortExpression, sortDirection);
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// grid view html row created event
    /// </summary>
    protected void gdPermissionSanctionView_HtmlRowCreated(object sender, ASPxGridViewTableRowEventArgs e)
    {
        // Gives the DevExpress grid the same duration and status formatting as the GridView
        // handler above. The resource manager is rebuilt from the session language first.
        if (e.RowType == GridViewRowType.Data)
        {
            source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
            rm = new ResourceManager(source_Language, System.Reflection.Assembly.Load("App_GlobalResources"));
            ci = Thread.CurrentThread.CurrentCulture;
            string AppliedDate = Convert.ToString(e.GetValue("Permission_AppliedDate"));
            string FromTime = Convert.ToString(e.GetValue("Permission_FromTime"));
            string EndTime = Convert.ToString(e.GetValue("Permission_ToTime"));
            string ToTime, StartTime;
            DateTime dt1 = DateTime.Parse(EndTime);
            ToTime = dt1.ToShortTimeString();
            DateTime dt = DateTime.Parse(FromTime);
            StartTime = dt.ToString(Session["MDateFormat"].ToString()) + "&nbsp;" + DateTime.Parse(FromTime).ToString(Session["MTimeFormat"].ToString());
            // Here the date and the time are separated by one non-breaking space; the GridView
            // handler uses three. The joined text goes into cell 3.
            e.Row.Cells[3].Text = StartTime + " To " + ToTime;

            // In this grid the template label is found through FindRowCellTemplateControl by
            // visible index, not through a row's FindControl.
            Label lblPermissionStatus = (Label)gdPermissionSanctionView.FindRowCellTemplateControl(e.VisibleIndex, null, "lblPermissionStatus");
            if (lblPermissionStatus.Text == "Approved")
                lblPermissionStatus.Text = rm.GetString("btn_Approved", ci);
            else if (lblPermissionStatus.Text == "Forwarded")
                lblPermissionStatus.Text = rm.GetString("btn_Forwarded", ci);
            else if (lblPermissionStatus.Text == "Pending")
                lblPermissionStatus.Text = rm.GetString("btn_Pending", ci);
            else if (lblPermissionStatus.Text == "Rejected")
                lblPermissionStatus.Text = rm.GetString("btn_Reject", ci);
            else if (lblPermissionStatus.Text == "Resend")
                lblPermissionStatus.Text = rm.GetString("Sanction_Resend", ci);
            else if (lblPermissionStatus.Text == "Reply")
                lblPermissionStatus.Text = rm.GetString("Sanction_Reply", ci);
        }
    }
    /// <summary>
    /// btn back click event
    /// </summary>
    protected void btnBack_Click(object sender, EventArgs e)
    {
        clearAllSession();
        // The filters are cleared first, but From_Date still holds this request's converted or
        // defaulted value. The dashboard redirects pass it back along with the original LevelId
        // query value and the shift.
        if (Convert.ToString(Session["isDashBoard"]) != "Yes")
        {
            Response.Redirect("TA_UI_Transactions_PermissionSanction_Angler.aspx");
        }
        else
        {
            // Convert.ToString turns a missing value into an empty string, so this check keeps
            // Convert.ToInt32 from parsing a blank package id.
            if (Convert.ToString(Session["packageID"]) != "" && Convert.ToInt32(Session["packageID"]) == 168) // package id (168)-- Quavilor
            {
                Response.Redirect("../Dashboard_Quavilor.aspx?LevelId=" + Request.QueryString["LevelId"] + "&From_Date=" + From_Date + "&Shift=" + SelectedShift);
            }
            else
            {
                Response.Redirect("../DashBoard.aspx?LevelId=" + Request.QueryString["LevelId"] + "&From_Date=" + From_Date + "&Shift=" + SelectedShift);
            }
        }

    }

    #endregion
}
