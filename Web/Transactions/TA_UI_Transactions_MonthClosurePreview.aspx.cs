 /*
  * Shows a preview of the payroll figures for the month closure whose id arrives in the
  * MonthClose_Id query string. Each request loads localized labels from the resource file named in
  * the session. The user is then sent back to the month-closure page unless their group has the
  * view right for page 27. The View button fetches the data and caches its first table in
  * ViewState. Paging and sorting rebind from that cached copy, and the sort direction is toggled
  * in the SortOrderPayroll session entry.
  */
 #region Using Directives

using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Resources;
using System.Globalization;
using System.Threading;
using System.Reflection; 

#endregion

public partial class Transactions_TA_UI_Transactions_MonthClosurePreview : Base.BasePage
{

    #region Class Declaration

    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    MonthClosureEventData objMonthClosure = new MonthClosureEventData();
    EmployeeEventData objEmployeeEventData = new EmployeeEventData();

      #endregion

    #region Variable Declaration

    DataSet ds_Checkuser = new DataSet();
    cls_Common objClassCommon = new cls_Common();
    /// <summary>
    /// Created on every Page_Load from the language stored in the session; LoadStrings and
    /// GetEmptyText both read from it.
    /// </summary>
    ResourceManager objResourceManager;
    CultureInfo objCultureInfo;
    /// <summary>
    /// Set on every request, postbacks included, after the rights check; a missing query value
    /// gives 0, and a non-numeric one makes Convert throw.
    /// </summary>
    int gintMonthClosureId;


      #endregion

    protected override void Page_Load(object sender, EventArgs e)
    {

        base.Page_Load(sender, e);
        if (!Page.IsPostBack)
        {
            base.CheckPages(0);           
            objClassCommon.menu("ExportTran", "27");
        }

        //variable to hold the resource file name on session value
        string strFilename = Convert.ToString(Session["Session_ActiveLanguage"]);
        //resource instance declaration
        objResourceManager = new ResourceManager(strFilename, Assembly.Load("App_GlobalResources"));
        //variable to hold session value on culture info
        objCultureInfo = System.Threading.Thread.CurrentThread.CurrentCulture;
        //setting site map path
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);

        //setting culture info
        LoadStrings(objCultureInfo);

        // Runs on every request, so a user without the right is redirected even on postbacks,
        // before the closure id is read.
        UserRights();
        gintMonthClosureId = Convert.ToInt32(Request.QueryString["MonthClose_Id"]);
    }

    #region Protected  Events

    /// <summary>
    /// Event triggerred while clicking the "View" Button. Display the Data on GridView based on the Search Condition.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>

    protected void btn_View_Click(object sender, EventArgs e)
    {
        DataSet dsPayroll = new DataSet();
        string EmpName = string.Empty;
        string EmpId = string.Empty;
        string Criteria = string.Empty;
        EmpId = txtEmployeeId.Text.Trim().ToString();
        // Single quotes are doubled and spaces become % wildcards, so "a b" is sent as "a%b"; the
        // employee id is only trimmed.
        EmpName = txtEmployeeName.Text.Replace("'", "''");
        EmpName = EmpName.Replace(' ', '%');

        dsPayroll = objMonthClosure.SelectTempPayrollDetails(gintMonthClosureId, EmpId, EmpName);
        grvPayrollProcessDetails.DataSource = dsPayroll;

        // The cache lets the paging and sorting handlers rebind without querying again; without
        // it, they would cast null.
        ViewState["DataPayroll"] = dsPayroll.Tables[0];
        grvPayrollProcessDetails.DataBind();



    }

    /// <summary>
    /// Event triggerred when Individual Page changing Button  (1,2,3,...) Clicked.
    /// Display the Data on GridView based on the Corresponding Page Number.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void grvPayrollProcessDetails_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {

        // Rebinds the cached table unsorted; the PageIndexChanged handler that follows then
        // applies any saved sort again.
        grvPayrollProcessDetails.PageIndex = e.NewPageIndex;
        DataTable dtPayrollDetails = new DataTable();
        DataView dvPayroll = new DataView();
        dtPayrollDetails = (DataTable)ViewState["DataPayroll"];
        dvPayroll.Table = dtPayrollDetails;
        grvPayrollProcessDetails.DataSource = dvPayroll;
        grvPayrollProcessDetails.DataBind();



    }

    /// <summary>
    /// Event triggerred when Page index changed and sorting Done
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>

    protected void grvPayrollProcessDetails_PageIndexChanged(object sender, EventArgs e)
    {

        try
        {
            if (ViewState["SortExpression"] != null)
            {

                string SortExpression = Convert.ToString(ViewState["SortExpression"]);
                string _sortOrder = Convert.ToString(Session["SortOrderPayroll"]);
                SortGrid(SortExpression, _sortOrder);
            }
        }
        catch (Exception ex)
        {

            throw ex;
        }

    }

    /// <summary>
    /// Event triggerred while click the header of the GridView (Sorting Function) based on clicking the Particular Header.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void grvPayrollProcessDetails_Sorting(object sender, GridViewSortEventArgs e)
    {

        ViewState["SortExpression"] = e.SortExpression;
        // The direction alternates between clicks: empty becomes Asc, Asc becomes Desc, and
        // anything else becomes Asc. Because it lives in the session, the next click keeps the
        // sequence going whichever column is clicked.
        if (Convert.ToString(Session["SortOrderPayroll"]) == string.Empty)
        {
            Session["SortOrderPayroll"] = "Asc";
        }
        else if (Convert.ToString(Session["SortOrderPayroll"]) == "Asc")
        {
            Session["SortOrderPayroll"] = "Desc";
        }
        else
        {
            Session["SortOrderPayroll"] = "Asc";
        }
        SortGrid(e.SortExpression, Convert.ToString(Session["SortOrderPayroll"]));

    }
    #endregion

    #region Public  Events

    /// <summary>
    /// Sorting function based on selecting the Particular Header.
    /// </summary>
    /// <param name="SortColumn"></param>
    /// <param name="SortOrder"></param>

    public void SortGrid(string SortColumn, string SortOrder)
    {

        DataTable dtPayrollDetails = new DataTable();
        DataView dvPayroll = new DataView();
        dtPayrollDetails = (DataTable)ViewState["DataPayroll"];
        dvPayroll.Table = dtPayrollDetails;
        // Builds a sort such as "EmpName Desc"; the column has to exist in the cached table.
        dvPayroll.Sort = SortColumn + " " + SortOrder;
        grvPayrollProcessDetails.DataSource = dvPayroll;
        grvPayrollProcessDetails.DataBind();

    }


    #endregion


    protected void btnBack_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Transactions_MonthClosure.aspx");
    }

    #region "Function"


    /// <summary>
    /// Function used to set culture Info 
    /// </summary>
    /// <param name="ci">CultureInfo</param>

    private void LoadStrings(CultureInfo ci)
    {

        lblMonthClosure.Text = objResourceManager.GetString("UserGroups_MonthClosure", ci);
        lblEmployeeName.Text = objResourceManager.GetString("email_EmployeeName", ci);
        lblEmployeeId.Text = objResourceManager.GetString("email_EmployeeId", ci);
        btn_View.Text = "&nbsp;&nbsp;" + objResourceManager.GetString("btn_View", ci);
        btnBack.Text = "&nbsp;&nbsp;" + objResourceManager.GetString("btn_Back", ci);



        // The header indexes are fixed, so the grid needs at least 14 columns in this order.
        grvPayrollProcessDetails.Columns[0].HeaderText = objResourceManager.GetString("email_EmployeeId", ci);
        grvPayrollProcessDetails.Columns[1].HeaderText = objResourceManager.GetString("email_EmployeeName", ci);

        grvPayrollProcessDetails.Columns[2].HeaderText = objResourceManager.GetString("MonthClosure_HoursWorked", ci);
        grvPayrollProcessDetails.Columns[3].HeaderText = objResourceManager.GetString("NormalOT", ci);
        grvPayrollProcessDetails.Columns[4].HeaderText = objResourceManager.GetString("OTSanction_WeeklyoffOt", ci);
        grvPayrollProcessDetails.Columns[5].HeaderText = objResourceManager.GetString("OTSanction_HolidayOt", ci);
        grvPayrollProcessDetails.Columns[6].HeaderText = objResourceManager.GetString("MonthClosure_LateInHours", ci);
        grvPayrollProcessDetails.Columns[7].HeaderText = objResourceManager.GetString("MonthClosure_EarlyOutHours", ci);

        grvPayrollProcessDetails.Columns[8].HeaderText = objResourceManager.GetString("MonthClosure_PresentDays", ci);
        grvPayrollProcessDetails.Columns[9].HeaderText = objResourceManager.GetString("MonthClosure_LeaveDays", ci);
        grvPayrollProcessDetails.Columns[10].HeaderText = objResourceManager.GetString("Menu_Masters_Holidays", ci);
        grvPayrollProcessDetails.Columns[11].HeaderText = objResourceManager.GetString("MonthClosure_AbsentDays", ci);
        grvPayrollProcessDetails.Columns[12].HeaderText = objResourceManager.GetString("MonthClosure_LOPDays", ci);
        grvPayrollProcessDetails.Columns[13].HeaderText = objResourceManager.GetString("MonthClosurePermissionHours", ci);




    }
    /// <summary>
    /// Method to check the User Rights
    /// </summary>
    private void UserRights()
    {
        bool hasViewRight = false;
        try
        {

            // The view right is granted only when the first row's viewPrv is non-null and equals
            // 1; a missing row or any exception counts as no right.
            ds_Checkuser = objCheckUser.checkRights(27, Convert.ToInt32(Session["userGroup_Id"]), string.Empty);
            if (ds_Checkuser != null && ds_Checkuser.Tables.Count > 0 && ds_Checkuser.Tables[0].Rows.Count > 0
                && ds_Checkuser.Tables[0].Rows[0]["viewPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1)
            {
                hasViewRight = true;
            }
        }
        catch
        {
            hasViewRight = false;
        }

        if (!hasViewRight)
        {

            Response.Redirect("TA_UI_Transactions_MonthClosure.aspx");
        }

    }


    #endregion  



    /// <summary>
    /// Handler to set Text on Empty DataSource
    /// </summary>
    /// <param name="sender">Sender</param>
    /// <param name="e">EventArgs</param>
    /// <returns>Void</returns>
    public void GetEmptyText(object sender, EventArgs e)
    {

        // The sender has to be a Label; it receives the localized no-records text in the current
        // culture.
        Label lbl = (Label)sender;
        lbl.Text = objResourceManager.GetString("Alert_Norecordsfound", objCultureInfo);

    }
}
