/*
 * Lets a user filter employees, see each one's bonus leave quota, days taken and days left for the
 * current leave year in a paged, sortable grid, edit the quotas, and save them. Page_Load sets up
 * the localized texts and client alert messages and checks rights on every request. On the first
 * load it fills the category and type lists and hides Save. btn_View_Click builds the employee
 * table, works out taken and available days, keeps the table in ViewState under "DataBonusLeave"
 * and binds the grid. Paging, sorting and saving call ReloadGrid first, which copies the edited
 * quota boxes back into that cached table so edits carry across pages. btn_Save_Click validates,
 * writes every cached row, then reloads the page from the client.
 */
using System;
using System.Data;
using System.Resources;
using System.Reflection;
using System.Globalization;
using System.Threading;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DevExpress.Web;
using System.Data.SqlClient;

public partial class Transactions_TA_UI_Transactions_BonusLeaveAllocation : Base.BasePage
{

    #region Variables
    cls_Common objCommon = new cls_Common();
    Rpt_Common rptcommon = new Rpt_Common();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    EmployeeEventData objEmployee = new EmployeeEventData();
    BonusLeave objBonusLeave = new BonusLeave();
    DataSet ds_Checkuser = new DataSet();
    /// <summary>
    /// Filled only as a side effect of GetCurrentYearSettingId and reset with the page object on
    /// each request, so a handler that reads them must call that method first in the same request.
    /// </summary>
    DateTime gdtmCurrYrStartDate = new DateTime();
    DateTime gdtmCurrYrEndDate = new DateTime();
    /// <summary>
    /// Both are set in Page_Load on every request, before any handler runs; LoadStrings,
    /// GetEmptyText and every alert read them.
    /// </summary>
    ResourceManager rm;
    CultureInfo ci;
    #endregion

    #region Events

    #region Page Events
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        if (!Page.IsPostBack)
        {
            base.CheckPages(0);
            // The "96" here is the same page number that UserRights passes to checkRights.
            objCommon.menu("LeaveTransaction", "96");
        }

        string strCultureName = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The resource base name is the session's active language string, loaded from the
        // App_GlobalResources assembly; lookups use the thread's current culture.
        rm = new ResourceManager(strCultureName, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;

        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        // Runs on postbacks too. LoadStrings indexes Items[0] of both drop-downs, so each must
        // already hold an item here, even on the first load before BindingEmployeeCategoryandType
        // binds data.
        LoadStrings(ci);

        string strScript = "";
        strScript += "<script language='javascript'>";
        strScript += "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
        strScript += "SetAlertMessages('" + rm.GetString("Alert_BonusLeaveQuotashouldnotbelessthanBonusLeaveTaken", ci) + "');";
        strScript += "</script>";
        // Hands the localized maximum-length and quota-below-taken texts to the client functions
        // MaxLengthh and SetAlertMessages on every response.
        Page.RegisterStartupScript("SetAlertMessages", strScript);

        // Runs on every request, so a group with no rights row is redirected even on a postback.
        UserRights();

        if (!IsPostBack)
        {
            BindingEmployeeCategoryandType();
        }

        if (!IsPostBack)
        {
            // Save stays hidden until a View returns at least one employee.
            btn_Save.Visible = false;
        }
    }
    #endregion

    #region User Defined Events

    /// <summary>
    /// Binds each list only when its first table has rows; an empty result leaves the existing
    /// items. Every item then gets a title attribute equal to its text, so long names show in full
    /// as a tooltip.
    /// </summary>
    private void BindingEmployeeCategoryandType()
    {
        DataSet ds = new DataSet();
        ds = objEmployee.SelectCategoryDetailsEmployee(string.Empty);
        if (ds != null)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                ddlEmpCatagory.DataSource = ds;
                ddlEmpCatagory.DataTextField = "CategoryName";
                ddlEmpCatagory.DataValueField = "CategoryId";
                ddlEmpCatagory.DataBind();
            }
            ds.Dispose();
            foreach (var lItem in ddlEmpCatagory.Items.OfType<ListItem>())
            {
                lItem.Attributes.Add("title", lItem.Text);
            }
        }
        DataSet dsType = new DataSet();
        dsType = objEmployee.SelectTypeDetailsEmployee(string.Empty);
        if (dsType != null)
        {
            if (dsType.Tables[0].Rows.Count > 0)
            {
                ddlEmpType.DataSource = dsType;
                ddlEmpType.DataTextField = "TypeName";
                ddlEmpType.DataValueField = "TypeId";
                ddlEmpType.DataBind();
            }
            dsType.Dispose();
            foreach (var lItemType in ddlEmpType.Items.OfType<ListItem>())
            {
                lItemType.Attributes.Add("title", lItemType.Text);
            }
        }
    }

    /// <summary>
    /// Reads only the first row of the year setting data and returns its id, setting the year start
    /// and end fields as it goes. With no data it returns 0 and leaves the dates at their defaults.
    /// </summary>
    private int GetCurrentYearSettingId()
    {
        DataSet ds = new DataSet();
        int intSettingId = 0;
        ds = objCommon.GetYearsetting();
        if (ds != null)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                intSettingId = int.Parse(ds.Tables[0].Rows[0]["YearSettings_Id"].ToString());
                gdtmCurrYrStartDate = DateTime.Parse(ds.Tables[0].Rows[0]["FromDate"].ToString());
                gdtmCurrYrEndDate = DateTime.Parse(ds.Tables[0].Rows[0]["ToDate"].ToString());
            }
        }
        return intSettingId;
    }

    /// <summary>
    /// The grid header texts are set by fixed column positions 1 to 6, with column 0 untouched.
    /// Reordering the grid columns means changing these indexes too.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lblBonusLeave.Text = rm.GetString("Transaction_BonusLeave_Title", ci);
        lblEmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lblEmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lblEmpCategory.Text = rm.GetString("Master_Category", ci);
        lblEmpType.Text = rm.GetString("Master_Type", ci);
        // The two non-breaking spaces pad the caption away from the button's left edge.
        btn_View.Text = "&nbsp;&nbsp;" + rm.GetString("btn_View", ci);
        btn_Save.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        this.gvEmpBonusLeave.Columns[1].HeaderText = rm.GetString("email_EmployeeId", ci);
        this.gvEmpBonusLeave.Columns[2].HeaderText = rm.GetString("email_EmployeeName", ci);
        this.gvEmpBonusLeave.Columns[3].HeaderText = rm.GetString("LeaveSanction_Department", ci);
        this.gvEmpBonusLeave.Columns[4].HeaderText = rm.GetString("BonusLeaveAllocation_BonusLeavequota", ci);
        this.gvEmpBonusLeave.Columns[5].HeaderText = rm.GetString("BonusLeaveAllocation_LeaveTaken", ci);
        this.gvEmpBonusLeave.Columns[6].HeaderText = rm.GetString("BonusLeaveAllocation_LeaveAvailable", ci);
        ddlEmpCatagory.Items[0].Text = rm.GetString("Select", ci);
        ddlEmpType.Items[0].Text = rm.GetString("Select", ci);
        lblEmpSwipe.Text = rm.GetString("TerminalDataType_Card_No", ci);
        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
        lblLoading.Text = rm.GetString("ProgressBarText", ci);
        lblFilter.Text = rm.GetString("lblFilter", ci);
    }

    /// <summary>
    /// Checks view rights for page 96 and the session's user group. A null viewPrv or a value of 1
    /// shows View; any other value hides it. With View hidden, Save can never appear either. No
    /// rights row at all sends the user to the landing page.
    /// </summary>
    private void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(96, Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");

        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            if ((ds_Checkuser.Tables[0].Rows[0]["viewPrv"] == System.DBNull.Value) || (Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1))
                btn_View.Visible = true;
            else
                btn_View.Visible = false;
        }
        else
        {
            Response.Redirect("TransactionLandingPage.aspx");
        }
    }

    /// <summary>
    /// ReloadGrid runs before binding so quotas typed into the visible rows reach the cached table;
    /// otherwise the rebind would discard them. The sort string is the column plus the direction,
    /// for example "EmployeeId Asc". Only the view is sorted; the cached table keeps its order.
    /// </summary>
    public void SortGrid(string SortColumn, string SortOrder)
    {
        DataTable dt = new DataTable();
        DataView view = new DataView();

        ReloadGrid();
        dt = (DataTable)ViewState["DataBonusLeave"];
        view.Table = dt;
        view.Sort = SortColumn + " " + SortOrder;
        gvEmpBonusLeave.DataSource = view;
        gvEmpBonusLeave.DataBind();
    }

    /// <summary>
    /// For each row on the current grid page it reads the employee id label and the quota box. It
    /// writes that quota into every cached row with the same EmployeeId, then stores the table
    /// back. It needs the table that btn_View_Click put in ViewState.
    /// </summary>
    private void ReloadGrid()
    {
        DataTable dt = new DataTable();
        dt = (DataTable)ViewState["DataBonusLeave"];

        foreach (GridViewRow gr in gvEmpBonusLeave.Rows)
        {
            int intBonus = 0;
            String strEmpId = Convert.ToString(((Label)(gr.FindControl("email_EmployeeId"))).Text);
            // Convert.ToInt16 throws on blank or non-numeric text, or on a value outside the Int16
            // range.
            intBonus = Convert.ToInt16(((TextBox)(gr.FindControl("txt_BonusLeaveQuota"))).Text);

            foreach (DataRow row in dt.Rows)
            {
                if (row["EmployeeId"].ToString() == strEmpId)
                {
                    row["BonusLeaveQuota"] = intBonus;
                }
            }

        }
        // AcceptChanges leaves the edited rows unmarked before the table goes back into ViewState.
        dt.AcceptChanges();
        ViewState["DataBonusLeave"] = dt;
    }
    #endregion

    #region BonusLeave
    /// <summary>
    /// Expects the sender to be a Label and sets it to the localized no-records text.
    /// </summary>
    public void GetEmptyText(object sender, EventArgs e)
    {
        Label lbl = (Label)sender;
        lbl.Text = rm.GetString("Alert_Norecordsfound", ci);
    }
    #endregion

    #endregion

    #region Control Events

    protected void btn_View_Click(object sender, EventArgs e)
    {
        string strScript;
        DataSet ds = new DataSet();
        int intCategId = 0;
        int intTypeId = 0;
        int intCurrYearSettingId = 0;
        String strEmpName = String.Empty;
        String strEmpId = String.Empty;
        String strValidNodes = String.Empty;

        // A company must be chosen first. A missing or zero parentLevelId only shows an alert and
        // leaves the grid as it was.
        if (Session["parentLevelId"] == null || Convert.ToInt32(Session["parentLevelId"]) == 0)
        {
            strScript = string.Empty;
            strScript = "<script language='javascript'>";
            strScript += "alert('" + rm.GetString("Alert_SelectCompany", ci) + "');";
            strScript += "</script>";
            Page.RegisterStartupScript("AlertSelectCompany", strScript);
        }
        else
        {
            int intCompanyId = Convert.ToInt32(Session["parentLevelId"]);

            // A selected value of 0 means no filter, so the id passed on stays 0.
            if (Convert.ToInt32(ddlEmpCatagory.SelectedValue) != 0)
            {
                intCategId = Convert.ToInt32(ddlEmpCatagory.SelectedValue);
            }
            else
            {
                intCategId = 0;
            }

            if (Convert.ToInt32(ddlEmpType.SelectedValue) != 0)
            {
                intTypeId = Convert.ToInt32(ddlEmpType.SelectedValue);
            }
            else
            {
                intTypeId = 0;
            }

            strEmpId = txtEmployeeId.Text.Trim().ToString();

            // Single quotes are doubled and spaces become '%', so "Ann Lee" is sent as "Ann%Lee".
            // The employee id is only trimmed.
            strEmpName = txtEmployeeName.Text.Replace("'", "''");
            strEmpName = strEmpName.Replace(' ', '%');

            String strSwipeCardNo = "";
            strSwipeCardNo = (txtSwipeCard.Text.ToString()).Trim().Replace("'", "''");

            // Limits the query to the nodes allowed by the session's LevelRights under the chosen
            // company.
            strValidNodes = rptcommon.getNodes(intCompanyId, Convert.ToString(Session["LevelRights"]));
            // Must run before the loop below, because the taken count is read between the year
            // start and end dates it sets.
            intCurrYearSettingId = GetCurrentYearSettingId();
            ds = objBonusLeave.SelectBonusLeaveDetails(Convert.ToInt32(Session["EmpAutoId"]), strEmpId, strEmpName, strValidNodes, intCategId, intTypeId, Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), intCurrYearSettingId, strSwipeCardNo, intCompanyId);

            DataTable dt = new DataTable();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                // One extra query per employee. For example, a quota of 10 and a count of 3 gives
                // taken 3 and available 7.
                dt = objBonusLeave.SelectProcessDataBonusLeaveDetails(dr["EmployeeId"].ToString(), gdtmCurrYrStartDate, gdtmCurrYrEndDate);
                if (dt.Rows.Count > 0)
                {
                    dr["BonusLeaveTaken"] = Convert.ToInt32(dt.Rows[0]["BonusLeaveCount"]);
                    dr["BonusLeaveAvailable"] = Convert.ToInt32(dr["BonusLeaveQuota"]) - Convert.ToInt32(dt.Rows[0]["BonusLeaveCount"]);
                }
                else
                {
                    // With no processed leave, available equals the quota and BonusLeaveTaken
                    // keeps whatever the first query returned.
                    dr["BonusLeaveAvailable"] = dr["BonusLeaveQuota"];
                }
            }
            if (ds.Tables[0].Rows.Count > 0)
            {
                divEmployeeGrid.Visible = true;
                btn_Save.Visible = true;
            }
            else
            {
                divEmployeeGrid.Visible = false;
                btn_Save.Visible = false;
            }

            gvEmpBonusLeave.DataSource = ds;
            // The cached copy is what paging, sorting and saving rebind and write from, so it must
            // be stored whenever the grid is rebuilt.
            ViewState["DataBonusLeave"] = ds.Tables[0];
            gvEmpBonusLeave.DataBind();
        }
    }
    protected void btn_Save_Click(object sender, EventArgs e)
    {
        DataTable dt = new DataTable();
        DateTime dt_StartingDate;
        dt_StartingDate = new DateTime();

        #region Validations
        TextBox txtbonus;
        Label lblBonusTaken;

        // The checks run in order: empty, not an integer, outside 0 to 365, below days taken. The
        // first failing row shows its alert, gets focus, and stops the save before anything is
        // written. For example, a quota of 2 with 3 days taken is rejected.
        foreach (GridViewRow gr in gvEmpBonusLeave.Rows)
        {
            txtbonus = (TextBox)(gr.FindControl("txt_BonusLeaveQuota"));
            lblBonusTaken = (Label)(gr.FindControl("lbl_BonusLeaveTaken"));

            if (txtbonus.Text == "")
            {
                String scWarning;
                scWarning = "";
                scWarning += "<script language='javascript'>";
                scWarning = scWarning + "alert('" + rm.GetString("Alert_FillBonusLeaveQuota", ci) + "');";
                scWarning += "</script>";

                ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", scWarning, false);
                ((ScriptManager)Master.FindControl("scMaster")).SetFocus(txtbonus);
                return;
            }

            try
            {
                Convert.ToInt32(txtbonus.Text);
            }
            catch
            {
                String scValidation;
                scValidation = "";
                scValidation += "<script language='javascript'>";
                scValidation = scValidation + "alert('" + rm.GetString("Alert_EnterValidBonusLeaveQuota", ci) + "');";
                scValidation += "</script>";

                ((ScriptManager)Master.FindControl("scMaster")).SetFocus(txtbonus);
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", scValidation, false);
                return;
            }

            if ((Convert.ToInt32(txtbonus.Text) < 0) || (Convert.ToInt32(txtbonus.Text) > 365))
            {
                String scRange;
                scRange = "";
                scRange += "<script language='javascript'>";
                scRange = scRange + "alert('" + rm.GetString("RngOver_TimeOnHolidays", ci) + "');";
                scRange += "</script>";

                ((ScriptManager)Master.FindControl("scMaster")).SetFocus(txtbonus);
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", scRange, false);
                return;

            }
            if (Convert.ToInt32(txtbonus.Text) < Convert.ToInt32(lblBonusTaken.Text))
            {
                txtbonus.Focus();
                String scWarning;
                scWarning = "";
                scWarning += "<script language='javascript'>";
                scWarning = scWarning + "alert('" + rm.GetString("Alert_BonusLeaveQuotashouldnotbelessthanBonusLeaveTaken", ci) + "');";
                scWarning += "</script>";


                ((ScriptManager)Master.FindControl("scMaster")).SetFocus(txtbonus);
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", scWarning, false);
                return;
            }
        }
        #endregion
        // Merges the visible edits into the cached table, then reloads the year setting because
        // the fields are reset on each request.
        ReloadGrid();
        int intCurrYearSettingId = GetCurrentYearSettingId();
        dt = (DataTable)ViewState["DataBonusLeave"];
        // The checks above see only the current grid page; the cached rows of the other pages get
        // the same range and taken checks here, before anything is saved.
        foreach (DataRow dr in dt.Rows)
        {
            int intQuota = Convert.ToInt32(dr["BonusLeaveQuota"]);
            if ((intQuota < 0) || (intQuota > 365) || (intQuota < Convert.ToInt32(dr["BonusLeaveTaken"])))
            {
                // Range failures come first, so a quota of 400 shows the range message even when
                // it is also below the days taken.
                String strAlertKey = ((intQuota < 0) || (intQuota > 365)) ? "RngOver_TimeOnHolidays" : "Alert_BonusLeaveQuotashouldnotbelessthanBonusLeaveTaken";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "<script language='javascript'>alert('" + rm.GetString(strAlertKey, ci) + "');</script>", false);
                return;
            }
        }
        // Every cached row is written, changed or not, with the current user's EmpAutoId as the
        // one making the change.
        foreach (DataRow dr in dt.Rows)
        {
            objBonusLeave.InsertUpdateBonusLeave(intCurrYearSettingId, Convert.ToInt32(dr["EmpAutoId"].ToString()), Convert.ToInt32(dr["BonusLeaveQuota"].ToString()), Convert.ToInt32(Session["EmpAutoId"]));
            // The process flag is reset from the later of the joining date and the year start. For
            // an employee who joined mid-year, that is the joining date. The date is sent as text
            // in the current culture's format.
            if (DateTime.Parse(dr["DateOfJoining"].ToString()) > gdtmCurrYrStartDate)
            {
                dt_StartingDate = DateTime.Parse(dr["DateOfJoining"].ToString());
            }
            else
            {
                dt_StartingDate = gdtmCurrYrStartDate;
            }
            objBonusLeave.UpdateProcessFlagForBonusLeave(dr["EmployeeId"].ToString(), dt_StartingDate.ToString());
        }

        String scScript;
        scScript = "";
        scScript += "<script language='javascript'>";
        scScript = scScript + "alert('" + rm.GetString("Alert_BonusLeavehasbeensuccessfullyallocated", ci) + "');";
        // After the success alert the page is loaded fresh, which drops the grid and its cached
        // table.
        scScript += "location.replace('TA_UI_Transactions_BonusLeaveAllocation.aspx');";
        scScript += "</script>";
        ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", scScript, false);

    }
    /// <summary>
    /// ReloadGrid reads the grid rows still bound to the page being left, so their edits are kept.
    /// The rebind is unsorted; PageIndexChanged then reapplies any active sort.
    /// </summary>
    protected void gvEmpBonusLeave_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        gvEmpBonusLeave.PageIndex = e.NewPageIndex;

        DataTable dt = new DataTable();
        DataView view = new DataView();
        ReloadGrid();
        dt = (DataTable)ViewState["DataBonusLeave"];
        view.Table = dt;
        gvEmpBonusLeave.DataSource = view;
        gvEmpBonusLeave.DataBind();
    }

    protected void gvEmpBonusLeave_Sorting(object sender, GridViewSortEventArgs e)
    {
        ViewState["SortExpression"] = e.SortExpression;

        // One direction is shared by all columns and kept in Session. Each click flips it (blank
        // to Asc, Asc to Desc, Desc to Asc), even when the column changes.
        if (Convert.ToString(Session["SortOrderBonusLeave"]) == string.Empty)
            Session["SortOrderBonusLeave"] = "Asc";
        else if (Convert.ToString(Session["SortOrderBonusLeave"]) == "Asc")
            Session["SortOrderBonusLeave"] = "Desc";
        else
            Session["SortOrderBonusLeave"] = "Asc";

        SortGrid(e.SortExpression, Convert.ToString(Session["SortOrderBonusLeave"]));
    }

    /// <summary>
    /// Runs after PageIndexChanging. When a sort expression was saved, it re-sorts the new page
    /// with the current direction without flipping it. ReloadGrid runs again inside SortGrid, but
    /// the rows it reads were just bound from the cache, so their values are rewritten unchanged.
    /// </summary>
    protected void gvEmpBonusLeave_PageIndexChanged(object sender, EventArgs e)
    {
        try
        {
            if (ViewState["SortExpression"] != null)
            {
                string strGridSortExp = Convert.ToString(ViewState["SortExpression"]);
                string strGridSortDir = Convert.ToString(Session["SortOrderBonusLeave"]);

                SortGrid(strGridSortExp, strGridSortDir);
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    #endregion
}
