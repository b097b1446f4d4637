/*
 * Shows a pop-up of one employee's leave position for a year setting: a grid of leave balances
 * and, where the company allows it, a grid of loss-of-pay (LOP) balances and a count of restricted
 * holidays taken, plus a comp-off day count. On the first request, Page_Load reads the employee
 * id, to-date and year setting from the query string and binds everything. Each bound table is
 * saved in Session so that the paging and sorting postbacks can rebind without querying again.
 * Both grids share one ViewState sort direction, and the session language picks the resource
 * strings and the left-to-right or right-to-left stylesheets on every request.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Resources;
using System.Data;
using System.Globalization;
using System.Threading;
using System.Reflection;
using System.Web.UI.HtmlControls;

public partial class Transactions_PopUp_EmployeeLeaveQuota : Base.BasePage
{
    LeaveApplicationEventData objLeaveApplicationEventData = new LeaveApplicationEventData();
    cls_Common objClassCommon = new cls_Common();
    ShiftAllocationEvendata objShiftAllocation = new ShiftAllocationEvendata();
    /// <summary>
    /// Filled in Page_Load from the ToDate query value and passed to the comp-off lookup; it stays
    /// empty when no date converts.
    /// </summary>
    String strToDate = string.Empty;
    string TimeFormat = string.Empty;

    #region Private Variables

    /// <summary>
    /// Built from the session language name, so it resolves resources for that language; loadcss
    /// rebuilds it the same way.
    /// </summary>
    private System.Resources.ResourceManager rm;
    private CultureInfo ci;

    /// <summary>
    /// Assigned only on the first request; on postbacks it stays 0, so the postback handlers work
    /// from the tables kept in Session.
    /// </summary>
    int EmployeeId;

    /// <summary>
    /// Stays 0 when the ApplicationYearsetting query value is missing or empty; LoadLeaves then
    /// binds nothing, and the later lookups receive 0.
    /// </summary>
    int intYearSettingId;

    #endregion

    #region Protected Events
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);


        String getculture = Convert.ToString(Session["Session_ActiveLanguage"]);

        // The session value is used as the resource base name, for example
        // "Resources.Resource_AR", looked up in the App_GlobalResources assembly.
        rm = new System.Resources.ResourceManager(getculture, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        LoadStrings(ci);

        loadcss();
        if (!Page.IsPostBack)
        {
            // A missing EmpId converts to 0, while a non-numeric value throws FormatException.
            EmployeeId = Convert.ToInt32(Request.QueryString["EmpId"]);

            string AppDateFormat = Convert.ToString(Session["MDateFormat"]);
           strToDate = objClassCommon.DateConvertion(AppDateFormat, Convert.ToString(Request.QueryString["ToDate"]));

            if (strToDate != string.Empty)
            {
                // A non-empty converted date is parsed again and rewritten as a short date in the
                // thread's current culture; a value that will not parse throws here.
                strToDate = System.DateTime.Parse(strToDate).ToShortDateString();
            }

            // LoadLeaves must run before the LOP, restricted-holiday and comp-off loads because it
            // is what sets intYearSettingId.
            LoadLeaves();
            DataSet dsCompanyDetails = new DataSet();


            dsCompanyDetails = objShiftAllocation.GetCompanyDetailsUsingEmpCodeForShiftSettings(Convert.ToString(EmployeeId));

            if (dsCompanyDetails != null)
            {
                if (dsCompanyDetails.Tables.Count > 0)
                {
                    if (dsCompanyDetails.Tables[0].Rows.Count > 0)
                    {
                        // Only a flag value of 1 shows the LOP and other-details sections and
                        // loads their data; every other outcome below hides both.
                        if (Convert.ToInt64(dsCompanyDetails.Tables[0].Rows[0]["isLOPDisplayed"]) == 1)
                        {
                            divLOP.Style.Add("display", "");
                            divOthers.Style.Add("display", "");

                            LoadLOPLeaves();
                            LoadRestrictedHolidays();
                        }
                        else
                        {
                            divLOP.Style.Add("display", "none");
                            divOthers.Style.Add("display", "none");
                        }
                    }
                    else
                    {
                        divLOP.Style.Add("display", "none");
                        divOthers.Style.Add("display", "none");
                    }
                }
                else
                {
                    divLOP.Style.Add("display", "none");
                    divOthers.Style.Add("display", "none");
                }
            }
            else
            {
                divLOP.Style.Add("display", "none");
                divOthers.Style.Add("display", "none");
            }

            // Comp-off days load whatever the LOP flag is.
            LoadCompOffDays();
        }


    }

    private void LoadStrings(CultureInfo ci)
    {
        lblLeave.Text = rm.GetString("MonthClosure_LeaveDays", ci);

        // Headers are set by column index, so the grids' column order in the markup must stay
        // leave type first and balance second.
        grvLeaveQuota.Columns[0].HeaderText = rm.GetString("lbl_leavetype", ci);
        grvLeaveQuota.Columns[1].HeaderText = rm.GetString("LeaveSanction_BalanceUpto", ci);

        lblLOPLeave.Text = rm.GetString("Caption_LOPLeaveDays", ci);

        grvLOPLeave.Columns[0].HeaderText = rm.GetString("lbl_leavetype", ci);
        grvLOPLeave.Columns[1].HeaderText = rm.GetString("LeaveSanction_BalanceUpto", ci);

        lblRestrictedHoliday.Text = rm.GetString("Holiday_RestrictedHoliday", ci);
        lblCompOff.Text = rm.GetString("Caption_CompOffDays", ci);
        lblbalance.Text = rm.GetString("lbl_BalanceLeaveDetails", ci);
        lblOtherDetails.Text = rm.GetString("lbl_Otherdetails", ci);
    }
    public void LoadLeaves()
    {
        {
            DataSet dsRemainingNoOfLeaves = new DataSet();

            // Null and empty are both treated as absent, which keeps the year setting at its
            // default of 0.
            if ((Request.QueryString["ApplicationYearsetting"] != string.Empty) && (Request.QueryString["ApplicationYearsetting"] != null))
            {
                intYearSettingId = Convert.ToInt32(Request.QueryString["ApplicationYearsetting"].ToString());
            }


            if (intYearSettingId != 0)
            {
                dsRemainingNoOfLeaves = objLeaveApplicationEventData.GetRemainingNumberOfLeavesForLeaveApplication(EmployeeId, -1, intYearSettingId);


                if (dsRemainingNoOfLeaves.Tables.Count > 0 && dsRemainingNoOfLeaves.Tables[0].Rows.Count > 0)
                {


                    // Only when the session package id is exactly 169 are the rows filtered by the
                    // employee's marital status; a non-empty, non-numeric package id throws.
                    if (Convert.ToString(Session["packageID"]) != "" && Convert.ToInt32(Session["packageID"]) == 169)
                    {

                        DataSet DSEmployeeDetails = new DataSet();
                        EmployeeEventData objemployee = new EmployeeEventData();
                        DSEmployeeDetails = objemployee.Select_EmployeeDetailsbyId(EmployeeId);
                        if (DSEmployeeDetails.Tables.Count > 0 && DSEmployeeDetails.Tables[0].Rows.Count > 0
                             && DSEmployeeDetails.Tables[0].Rows[0]["Marital_status"] != DBNull.Value && Convert.ToString(DSEmployeeDetails.Tables[0].Rows[0]["Marital_status"]) != "")
                        {
                            // "Single" removes the PL and ML rows and "Married" removes the WL
                            // row; any other status, or a blank one, keeps every row.
                            if (Convert.ToString(DSEmployeeDetails.Tables[0].Rows[0]["Marital_status"]) == "Single")
                            {
                                RemoveParticularLeaveType(dsRemainingNoOfLeaves, "PL", "ML");
                            }
                            else if (Convert.ToString(DSEmployeeDetails.Tables[0].Rows[0]["Marital_status"]) == "Married")
                            {
                                RemoveParticularLeaveType(dsRemainingNoOfLeaves, "WL");
                            }
                        }

                    }
                    grvLeaveQuota.DataSource = dsRemainingNoOfLeaves.Tables[0];
                    // The same table is kept in Session for later paging and sorting; when no rows
                    // come back, neither the grid nor that entry is touched.
                    Session["grvLeaveQuota"] = dsRemainingNoOfLeaves.Tables[0];

                    grvLeaveQuota.DataBind();
                }
            }
        }

    }
    /// <summary>
    /// Walks the rows from last to first because Delete followed by AcceptChanges takes the row out
    /// of the collection. Going backwards, the indexes still to be visited do not shift. For rows
    /// [CL, PL, ML] with PL and ML requested: i=2 removes ML, i=1 removes PL, and i=0 keeps CL.
    /// Matching is an exact, case-sensitive comparison on the "Leave Type" column. AcceptChanges
    /// applies to the whole DataSet, so any other pending row changes are committed too.
    /// </summary>
    private static void RemoveParticularLeaveType(DataSet dsRemainingNoOfLeaves, params string[] leavetype)
    {
        for (int i = dsRemainingNoOfLeaves.Tables[0].Rows.Count - 1; i >= 0; i--)
        {
            DataRow row1 = dsRemainingNoOfLeaves.Tables[0].Rows[i];
            for (int j = 0; j < leavetype.Length; j++)
            {
                if (Convert.ToString(row1["Leave Type"]) == leavetype[j])
                {
                    row1.Delete();
                    dsRemainingNoOfLeaves.AcceptChanges();
                    // The row is gone, so no further leave types need to be compared against it.
                    break;
                }
            }
        }
    }
    public void LoadLOPLeaves()
    {
        DataSet dsRemainingNoOfLeaves = new DataSet();

        // The current date and time, in the server culture's format, is passed for both date
        // arguments.
        dsRemainingNoOfLeaves = objLeaveApplicationEventData.GetRemainingNoOfLOP(EmployeeId, -1, System.DateTime.Now.ToString(), System.DateTime.Now.ToString(), intYearSettingId);

        if (dsRemainingNoOfLeaves.Tables.Count > 0 && dsRemainingNoOfLeaves.Tables[0].Rows.Count > 0)
        {
            grvLOPLeave.DataSource = dsRemainingNoOfLeaves.Tables[0];
            Session["grvLOPLeave"] = dsRemainingNoOfLeaves.Tables[0];

            grvLOPLeave.DataBind();
        }
    }

    public void LoadRestrictedHolidays()
    {
        DataSet dsRestrictedHolidays = new DataSet();

        dsRestrictedHolidays = objLeaveApplicationEventData.GetNumberOfHolidaysTaken(EmployeeId, -1, intYearSettingId);

        if (dsRestrictedHolidays.Tables.Count > 0 && dsRestrictedHolidays.Tables[0].Rows.Count > 0)
        {
            // Only the first row's NumberOfDays is shown; with no rows, the label keeps its markup
            // text.
            lblRestrictedHolidayData.Text = dsRestrictedHolidays.Tables[0].Rows[0]["NumberOfDays"].ToString();
        }
    }

    public void LoadCompOffDays()
    {
        DataSet dsCompOffDays = new DataSet();

        dsCompOffDays = objLeaveApplicationEventData.GetCompOffDays(EmployeeId, intYearSettingId, strToDate);

        if (dsCompOffDays.Tables.Count > 0 && dsCompOffDays.Tables[0].Rows.Count > 0)
        {
            // Only the first row is read; with no rows, the label keeps its markup text.
            lblCompensationOffData.Text = dsCompOffDays.Tables[0].Rows[0]["CompOffDays"].ToString();
        }
    }

    #endregion

    protected void grvLeaveQuota_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        DataTable newdt = new DataTable();
        // Rebinds from the session copy, so the page shows the rows and sort order from the last
        // load or sort. The new DataTable created above is replaced at once.
        newdt = (DataTable)Session["grvLeaveQuota"];
        grvLeaveQuota.DataSource = newdt;
        grvLeaveQuota.PageIndex = e.NewPageIndex;
        grvLeaveQuota.DataBind();

    }

    protected void grvLeaveQuota_Sorting(object sender, GridViewSortEventArgs e)
    {
        try
        {
            if (Session["grvLeaveQuota"] != null)
            {

                string sortexpression = e.SortExpression;

                // The direction flips on every sort click. Because the getter defaults to
                // Ascending, the first click sorts descending. The LOP grid shares the same
                // ViewState key, so sorting one grid also flips the next direction used by the
                // other.
                if (this.gridviewsortdirection == SortDirection.Ascending)
                {
                    this.gridviewsortdirection = SortDirection.Descending;
                    sortgridview(sortexpression, "DESC");
                }
                else
                {
                    this.gridviewsortdirection = SortDirection.Ascending;
                    sortgridview(sortexpression, "ASC");
                }
            }
        }
        catch (Exception)
        {

        }
    }

    protected void grvLOPLeave_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        DataTable newdt = new DataTable();
        newdt = (DataTable)Session["grvLOPLeave"];
        grvLOPLeave.DataSource = newdt;
        grvLOPLeave.PageIndex = e.NewPageIndex;
        grvLOPLeave.DataBind();
    }

    protected void grvLOPLeave_Sorting(object sender, GridViewSortEventArgs e)
    {
        try
        {
            if (Session["grvLOPLeave"] != null)
            {
                string sortexpression = e.SortExpression;

                if (this.gridviewsortdirection == SortDirection.Ascending)
                {
                    this.gridviewsortdirection = SortDirection.Descending;
                    sortgridview1(sortexpression, "DESC");
                }
                else
                {
                    this.gridviewsortdirection = SortDirection.Ascending;
                    sortgridview1(sortexpression, "ASC");
                }
            }
        }
        catch (Exception)
        {

        }
    }

    public SortDirection gridviewsortdirection
    {

        get
        {
            // Seeds ViewState on first read, so the property never returns a null-based value.
            if (this.ViewState["sortdirection"] == null)
            {
                this.ViewState["sortdirection"] = SortDirection.Ascending;
            }
            return (SortDirection)this.ViewState["sortdirection"];

        }

        set { this.ViewState["sortdirection"] = value; }

    }
    public void sortgridview(string sortexpression, string direction)
    {
        DataTable dt = new DataTable();
        dt = Session["grvLeaveQuota"] as DataTable;


        DataView dv = new DataView(dt);
        // The sort expression comes from the clicked column's SortExpression, followed by ASC or
        // DESC.
        dv.Sort = sortexpression + " " + direction;
        // The sorted copy replaces the session table, so later paging keeps this order.
        Session["grvLeaveQuota"] = dv.ToTable();

        grvLeaveQuota.DataSource = dv;
        grvLeaveQuota.DataBind();
    }

    public void sortgridview1(string sortexpression, string direction)
    {
        DataTable dt = new DataTable();
        dt = Session["grvLOPLeave"] as DataTable;


        DataView dv = new DataView(dt);
        dv.Sort = sortexpression + " " + direction;
        // The sorted copy replaces the LOP session table, so later paging keeps this order.
        Session["grvLOPLeave"] = dv.ToTable();

        grvLOPLeave.DataSource = dv;
        grvLOPLeave.DataBind();
    }

    private void loadcss()
    {

        String getculture = Convert.ToString(Session["Session_ActiveLanguage"]);

        rm = new System.Resources.ResourceManager(getculture, System.Reflection.Assembly.Load("App_GlobalResources"));
        CultureInfo ci = System.Threading.Thread.CurrentThread.CurrentCulture;

        // Sets the page's text direction from the "Direction" resource of the active language.
        htmlEmpLeavePop.Attributes.Add("dir", rm.GetString("Direction", ci));

        // Only the exact base name "Resources.Resource_AR" selects the right-to-left stylesheets;
        // every other language gets the left-to-right set, and fonts.css is the same in both.
        if (getculture == "Resources.Resource_AR")
        {
            stylebootstrap.Href = "../bootstrap/css/bootstrap-rtl.min.css";
            stylefontawesome.Href = "../bootstrap/font-awesome/css/font-awesome-rtl.css";
            styleAdminLTE.Href = "../dist/css/AdminLTE.min-rtl.css";
            stylecustom.Href = "../dist/css/custom-rtl.css";
            stylefonts.Href = "../dist/css/fonts.css";
        }
        else
        {
            stylebootstrap.Href = "../bootstrap/css/bootstrap.min.css";
            stylefontawesome.Href = "../bootstrap/font-awesome/css/font-awesome.css";
            styleAdminLTE.Href = "../dist/css/AdminLTE.min.css";
            stylecustom.Href = "../dist/css/custom.css";
            stylefonts.Href = "../dist/css/fonts.css";
        }
    }
}
