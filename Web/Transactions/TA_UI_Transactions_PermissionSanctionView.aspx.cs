/*
 * Shows the permission sanction list on the approvals screen. Page_Load does several things in
 * order. It localizes the page and enforces view rights. It then resolves each filter (level,
 * status, swipe card, name, employee code, from and to dates) from Session, seeding it from the
 * query string while unset. It converts the dates, reads the active year settings and fills empty
 * dates with the year bounds. Only then does it call bindpermissionsanctiondetails, which queries
 * either the SuperAdmin/special-rights source or the regular one. That method binds the grid and
 * keeps the table in ViewState so SortGrid can re-sort without a new query. Row events format the
 * duration and translate status text, and Back clears the stored filters before redirecting.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Resources;
using System.Reflection;
using System.Threading;
using System.Globalization;
using System.Data;
using BusinessAccessLayer;

public partial class Transactions_TA_UI_Transactions_PermissionSanctionView : Base.BasePage
{
    /// <summary>
    /// Used by UserRights to test the view privilege for page 248.
    /// </summary>
    private Cls_CheckUser objCheckUser = new Cls_CheckUser();
    private DataSet ds_Checkuser = new DataSet();
    private PermissionEventData objPermissionEventData = new PermissionEventData();
    private LeaveApplicationEventData objLeaveApplicationEventData = new LeaveApplicationEventData();
    private YearSettingsEventData objYearSettingsEventData = new YearSettingsEventData();
    private cls_Common objcls_Common = new cls_Common();
    private Rpt_Common rptcommon = new Rpt_Common();
    /// <summary>
    /// Holds the most recently fetched rows; bindpermissionsanctiondetails copies the same table
    /// into ViewState.
    /// </summary>
    DataTable dtPermissionSanctionView = new DataTable();
    DataSet dsYearSetting = new DataSet();
    /// <summary>
    /// Reused for both the start month and the end month number while building the year bounds.
    /// </summary>
    private int vmonthValue;
    /// <summary>
    /// Year start and end strings in month/day/year order; they serve as defaults when no date
    /// filter is given.
    /// </summary>
    private string startDate;
    private string endDate;
    private string gstrDateFormat;

    ResourceManager rm;
    CultureInfo ci;

    /// <summary>
    /// Filter values resolved in Page_Load and passed unchanged to the data query.
    /// </summary>
    private string Status;
    private string StartMonth;
    private string EndMonth;
    private string StartYear;
    private string EndYear;
    /// <summary>
    /// After resolution this holds the node string from getNodes, not the raw level id from the
    /// query string.
    /// </summary>
    private string LevelId = "";
    private string From_Date;
    private string To_Date;


    private string source_Language;

    /// <summary>
    /// These default to empty, so an employee filter that was never given reaches the query as an
    /// empty string.
    /// </summary>
    private string strSwipeCardNo = string.Empty;
    private string strEmployeeName = string.Empty;
    private string strEmployeeCodeId = string.Empty;
    /// <summary>
    /// Taken only from the query string, never stored, and used only when Back returns to a
    /// dashboard.
    /// </summary>
    private string SelectedShift = string.Empty;
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        // The grid stylesheet path comes from the session on every request.
        gdPermissionSanctionView.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);

        //....Language....//
        source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        // LoadStrings sets grid captions by column index 0 to 4, so the grid's column order must
        // match.
        LoadStrings(ci);
        //...User Rights.....//
        UserRights();

        if (!IsPostBack)
        {
            // The menu is built only on the first request, not on postbacks.
            objcls_Common.menu("Approvals", "248");
        }
        // Filters persist in Session for the rest of the visit. The query string seeds them while
        // the session value is null or empty, and a LevelId in it always replaces the stored level.
        if (Session["LevelId"] == string.Empty || Session["LevelId"] == null || !string.IsNullOrEmpty(Request.QueryString["LevelId"]))
        {
            // Convert.ToInt16 needs a numeric LevelId within the short range. getNodes maps it to
            // a node string using the session LevelRights, and that result is what gets stored.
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
            // Read only while the stored status is unset; after that the session value is used
            // until Back clears it.
            Status = Request.QueryString["Status"].ToString();
            Session["PermissionSanctionStatus"] = Status;
        }
        else
        {
            Status = Convert.ToString(Session["PermissionSanctionStatus"]);
        }
        // A notification link always wins over the stored filters. Its LevelId replaces the stored
        // level above (without one the stored level is kept); its Status, which must then be
        // present, replaces the stored status here.
        if (Convert.ToString(Request.QueryString["isNotification"]) != null)
        {
            Status = Request.QueryString["Status"].ToString();
            Session["PermissionSanctionStatus"] = Status;
        }
        // An empty stored value counts as unset. Storing "" when the parameter is absent keeps it
        // unset, so a later request that carries strSwipeCardNo still seeds it.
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
        if (Request.QueryString["Shift"] != null)
        {
            SelectedShift = Convert.ToString(Request.QueryString["Shift"]);

        }
        // Same seeding rule as the swipe card: query string while unset, Session afterwards.
        if ((Session["strEmployeeName"] == string.Empty || Session["strEmployeeName"] == null))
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
        if ((Session["strEmployeeCodeId"] == string.Empty || Session["strEmployeeCodeId"] == null))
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
        // The user's date format is used to convert the filter dates before they go to the query.
        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
        // The dates are stored as received, before conversion, so each request converts them
        // again.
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
        // Only non-empty dates are converted. Empty ones stay empty here and are replaced by the
        // year bounds further down.
        if (From_Date != "")
        {
            From_Date = objcls_Common.DateConvertion(gstrDateFormat, From_Date);
        }
        if (To_Date != "")
        {
            To_Date = objcls_Common.DateConvertion(gstrDateFormat, To_Date);
        }
        // Nothing is bound when there is no active year setting row; the grid then keeps whatever
        // it already had.
        dsYearSetting = objYearSettingsEventData.GetActiveYearSettings();
        if (dsYearSetting.Tables[0].Rows.Count > 0)
        {
            StartMonth = dsYearSetting.Tables[0].Rows[0]["StartMonth"].ToString();
            StartYear = dsYearSetting.Tables[0].Rows[0]["StartYear"].ToString();
            // MonthValue needs the exact English month name. An unrecognised name gives 0, and
            // DaysInMonth throws ArgumentOutOfRangeException for month 0.
            vmonthValue = MonthValue(StartMonth);
            // Example: StartMonth "April" gives "4/1/" followed by StartYear.
            startDate = vmonthValue.ToString() + "/" + "1" + "/" + StartYear;
            EndMonth = dsYearSetting.Tables[0].Rows[0]["EndMonth"].ToString();
            EndYear = dsYearSetting.Tables[0].Rows[0]["EndYear"].ToString();
            vmonthValue = MonthValue(EndMonth);
            // The end bound is the last day of EndMonth in EndYear.
            endDate = vmonthValue.ToString() + "/" + DateTime.DaysInMonth(Convert.ToInt32(EndYear), vmonthValue) + "/" + EndYear;
            // Outside the dashboard a level of "0" is passed as null. Coming from the dashboard,
            // "0" is passed as it is.
            if (Convert.ToString(Session["isDashBoard"]) != "Yes")
            {
                if (LevelId == "0")
                {
                    LevelId = null;
                }
            }
            // The dropdown placeholder text is sent as a null status rather than as a literal
            // status value.
            if (Status == "-Select Status-")
            {
                Status = null;
            }
            // Example: with no From_Date and year settings starting in April, the query receives
            // "4/1/" plus StartYear. These defaults skip DateConvertion.
            if (From_Date == "")
            {
                From_Date = startDate;
            }
            if (To_Date == "")
            {
                To_Date = endDate;
            }
            // The bind runs on every request, postbacks included, so paging and sorting always
            // start from a fresh query.
            bindpermissionsanctiondetails();
        }
    }
    /// <summary>
    /// Resets every stored filter to an empty string, which Page_Load treats as unset, so the next
    /// visit seeds filters from its query string again. SortOrder and isDashBoard are left as they
    /// are.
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
    private void LoadStrings(CultureInfo ci)
    {
        lbl_HeaderPermissionSanction.Text = rm.GetString("Transaction_PermissionSanction_PermissionSanction", ci);
     
        btnBack.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        gdPermissionSanctionView.Columns[0].Caption = rm.GetString("email_EmployeeId", ci);
        gdPermissionSanctionView.Columns[1].Caption = rm.GetString("email_EmployeeName", ci);
        gdPermissionSanctionView.Columns[2].Caption = rm.GetString("LeaveApplication_LeaveApplicationDate", ci);
        gdPermissionSanctionView.Columns[3].Caption = rm.GetString("Report_Duration", ci);
        gdPermissionSanctionView.Columns[4].Caption = rm.GetString("email_Status", ci);
    }

    /// <summary>
    /// Case-sensitive match on full English month names. For example, "March" gives 3, while
    /// "march" or "Mar" gives 0.
    /// </summary>
    public int MonthValue(string monthName)
    {
        if (monthName == "January")
        {
            return 1;
        }
        else if (monthName == "February")
        {
            return 2;
        }
        else if (monthName == "March")
        {
            return 3;
        }
        else if (monthName == "April")
        {
            return 4;
        }
        else if (monthName == "May")
        {
            return 5;
        }
        else if (monthName == "June")
        {
            return 6;
        }
        else if (monthName == "July")
        {
            return 7;
        }
        else if (monthName == "August")
        {
            return 8;
        }
        else if (monthName == "September")
        {
            return 9;
        }
        else if (monthName == "October")
        {
            return 10;
        }
        else if (monthName == "November")
        {
            return 11;
        }
        else if (monthName == "December")
        {
            return 12;
        }
        else
        {
            return 0;
        }
    }
    /// <summary>
    /// Re-sorts the table saved in ViewState without querying again. SortColumn must be a column
    /// name of that table; for example ("Permission_AppliedDate", "Desc") sorts newest first.
    /// </summary>
    public void SortGrid(string SortColumn, string SortOrder)
    {
        DataTable datatble = new DataTable();
        DataView view = new DataView();
        datatble = (DataTable)ViewState["DataPermissionSanction"];
        view.Table = datatble;
        view.Sort = SortColumn + ' ' + SortOrder;
        gdPermissionSanctionView.DataSource = view;
        gdPermissionSanctionView.DataBind();
    }

    private void UserRights()
    {
        // Checks the view privilege for page 248 for the session's user group. Zero rows means no
        // right, and the user is sent to the transactions landing page.
        ds_Checkuser = objCheckUser.checkRights(248, Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");
        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("TransactionLandingPage.aspx");
        }
    } 
    /// <summary>
    /// Users in the SuperAdmin group, or with special rights, get the SuperAdmin query; everyone
    /// else gets the regular one. Both receive the same filters and store the result in ViewState
    /// so that SortGrid can re-sort it.
    /// </summary>
    public void bindpermissionsanctiondetails()
    {
        if (Convert.ToString(Session["UserGroupName"]) == "SuperAdmin" || Convert.ToString(Session["HasSpecialRights"]) == "True")
        {
            dtPermissionSanctionView = objPermissionEventData.GetPermissionSanctionDetailsForSuperAdmin(Convert.ToInt32(Session["EmpAutoID"]), LevelId, Status, From_Date, To_Date, strSwipeCardNo, strEmployeeName, strEmployeeCodeId, Convert.ToString(Session["UserGroupName"]), Convert.ToInt16(Session["parentLevelId"]), 0, 0);
            gdPermissionSanctionView.DataSource = dtPermissionSanctionView;
            ViewState["DataPermissionSanction"] = dtPermissionSanctionView;
            gdPermissionSanctionView.DataBind();
        }
        else
        {
            dtPermissionSanctionView = objPermissionEventData.GetPermissionSanctionDetails(Convert.ToInt32(Session["EmpAutoId"]), LevelId, Status, Convert.ToString(From_Date), Convert.ToString(To_Date), strSwipeCardNo, strEmployeeName, strEmployeeCodeId, Convert.ToString(Session["UserGroupName"]), Convert.ToInt16(Session["parentLevelId"]), 0, 0);
            gdPermissionSanctionView.DataSource = dtPermissionSanctionView;
            ViewState["DataPermissionSanction"] = dtPermissionSanctionView;
            gdPermissionSanctionView.DataBind();
        }
    }

    /// <summary>
    /// Handler for the grid's empty-data label; it shows the localized "no records" text.
    /// </summary>
    public void GetEmptyText(object sender, EventArgs e)
    {
        Label EmptyLbl = (Label)sender;
        EmptyLbl.Text = rm.GetString("Alert_Norecordsfound", ci);
    }

    /// <summary>
    /// Paging sets the new index and then queries and binds again. PageIndexChanged then reapplies
    /// any saved sort.
    /// </summary>
    protected void gdPermissionSanctionView_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        gdPermissionSanctionView.PageIndex = e.NewPageIndex;
        bindpermissionsanctiondetails();
    }

    /// <summary>
    /// The order is kept in Session and shared by every column. The first click sorts Asc, and each
    /// later click flips it, so switching columns after an Asc sort gives Desc.
    /// </summary>
    protected void gdPermissionSanctionView_Sorting(object sender, GridViewSortEventArgs e)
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
        SortGrid(e.SortExpression, Convert.ToString(Session["SortOrder"]));
    }

    /// <summary>
    /// Only data rows are formatted, and each must contain the four named labels, because the code
    /// uses them without null checks.
    /// </summary>
    protected void gdPermissionSanctionView_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            Label lbl_Duration = (Label)e.Row.FindControl("lbl_Duration");
            Label PermissionAppliedDate = (Label)e.Row.FindControl("PermissionAppliedDate");
            Label Lbl_FromTime = (Label)e.Row.FindControl("Lbl_FromTime");
            Label Lbl_EndTime = (Label)e.Row.FindControl("Lbl_EndTime");

            string ConvertedFromDate, ConvertedEndTime, PermissionAppliedDate1; 
            Label m;

            // The end shows only its short time, while the start shows date and time in the user's
            // formats. The result looks like "<from date>&nbsp;&nbsp;&nbsp;<from time> To <end
            // time>".
            DateTime t1 = DateTime.Parse(Lbl_EndTime.Text);
            ConvertedEndTime = t1.ToShortTimeString();
            DateTime t = DateTime.Parse(Lbl_FromTime.Text);
            ConvertedFromDate = t.ToString(Session["MDateFormat"].ToString()) + "&nbsp;&nbsp;&nbsp;" + DateTime.Parse(Lbl_FromTime.Text).ToString(Session["MTimeFormat"].ToString());
            lbl_Duration.Text = ConvertedFromDate + " " + "To" + " " + ConvertedEndTime;


            // The applied date is reformatted with the session date format, so its label must hold
            // text that Convert.ToDateTime can parse.
            PermissionAppliedDate1 = Convert.ToDateTime(PermissionAppliedDate.Text).ToString(Session["MDateFormat"].ToString());
           
            PermissionAppliedDate.Text = PermissionAppliedDate1;
            // Adding the label to cell 2 places it in that cell with its new text.
            e.Row.Cells[2].Controls.Add(PermissionAppliedDate); 
         

                
            // Stored English status words are replaced with localized text; any other status is
            // left unchanged.
            m     = (Label)e.Row.FindControl("lblPermissionStatus");
            {
                if (m.Text == "Approved")
                {
                    m.Text = rm.GetString("btn_Approved", ci);
                }
                else if (m.Text == "Forwarded")
                {
                    m.Text = rm.GetString("btn_Forwarded", ci);
                }
                else if (m.Text == "Pending")
                {
                    m.Text = rm.GetString("btn_Pending", ci);
                }
                else if (m.Text == "Rejected")
                {
                    m.Text = rm.GetString("btn_Reject", ci);
                }
            } 
        }
    }

    /// <summary>
    /// Runs after paging. When a sort column was saved, the page is re-sorted with the current
    /// session order.
    /// </summary>
    protected void gdPermissionSanctionView_PageIndexChanged(object sender, EventArgs e)
    {
        try
        {
            if (ViewState["SortExpression"] != null)
            {
                String SortColumn = Convert.ToString(ViewState["SortExpression"]);
                String SortOrder = Convert.ToString(Session["SortOrder"]);
                SortGrid(SortColumn, SortOrder);
            }
        }
        catch (Exception Ex) { throw Ex; }
    }

    /// <summary>
    /// Clears the stored filters first, so the target page and a later visit to this one start
    /// fresh.
    /// </summary>
    protected void btnBack_Click(object sender, EventArgs e)
    {
        clearAllSession();
        // Outside the dashboard the user returns to the permission sanctions list. Otherwise they
        // go back to a dashboard with the original LevelId, the resolved From_Date and the
        // selected shift.
        if (Convert.ToString(Session["isDashBoard"]) != "Yes")
        {
            Response.Redirect("../Transactions/TA_UI_Transaction_Sanctions.aspx?Type=Permission");
        }
        else
        {
            // packageID is converted only when non-empty, because && stops at the first check.
            // Package 168 uses the alternate dashboard page.
            if (Convert.ToString(Session["packageID"]) != "" && Convert.ToInt32(Session["packageID"]) == 168)
            {
                // From_Date is the value resolved in Page_Load, which may be the year-start
                // default.
                Response.Redirect("../Dashboard_Quavilor.aspx?LevelId=" + Request.QueryString["LevelId"] + "&From_Date=" + From_Date + "&Shift=" + SelectedShift);
            }
            else
            {
                Response.Redirect("../DashBoard.aspx?LevelId=" + Request.QueryString["LevelId"] + "&From_Date=" + From_Date + "&Shift=" + SelectedShift);
            }
        }
    }
    /// <summary>
    /// DevExpress grid counterpart of the row formatting. It rebuilds the resource manager for each
    /// data row and reads values by field name instead of from labels.
    /// </summary>
    protected void gdPermissionSanctionView_HtmlRowCreated(object sender, DevExpress.Web.ASPxGridViewTableRowEventArgs e)
    {
        if (e.RowType == DevExpress.Web.GridViewRowType.Data)
        {
            source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
            rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
            ci = Thread.CurrentThread.CurrentCulture;

            string ConvertedAppDate = Convert.ToString(e.GetValue("Permission_AppliedDate"));
            string ConvertedFromDate = Convert.ToString(e.GetValue("Permission_FromTime"));
            string ConvertedEndTime = Convert.ToString(e.GetValue("Permission_ToTime"));
            string ConvertedFromTime, ConvertedToTime;
            Label EmployeeID;
            // Both time fields must hold text that DateTime.Parse can read, or row creation
            // throws.
            DateTime t1 = DateTime.Parse(ConvertedEndTime);
            ConvertedToTime = t1.ToShortTimeString();
            DateTime t = DateTime.Parse(ConvertedFromDate);
            ConvertedFromTime = t.ToString(Session["MDateFormat"].ToString()) + "&nbsp;" + DateTime.Parse(ConvertedFromDate).ToString(Session["MTimeFormat"].ToString());
            // Writes the formatted duration as plain text into column 3, the Report_Duration
            // column captioned in LoadStrings.
            e.Row.Cells[3].Text = ConvertedFromTime + " " + "To" + " " + ConvertedToTime;
            // Looks up the status label template in the row by its visible index.
            EmployeeID = (Label)gdPermissionSanctionView.FindRowCellTemplateControl(e.VisibleIndex, null, "lblPermissionStatus");
            {
                // The same status translation as in RowDataBound; unknown values stay as stored.
                if (EmployeeID.Text == "Approved")
                {
                    EmployeeID.Text = rm.GetString("btn_Approved", ci);
                }
                else if (EmployeeID.Text == "Forwarded")
                {
                    EmployeeID.Text = rm.GetString("btn_Forwarded", ci);
                }
                else if (EmployeeID.Text == "Pending")
                {
                    EmployeeID.Text = rm.GetString("btn_Pending", ci);
                }
                else if (EmployeeID.Text == "Rejected")
                {
                    EmployeeID.Text = rm.GetString("btn_Reject", ci);
                }
            } 
        }
    }
}
