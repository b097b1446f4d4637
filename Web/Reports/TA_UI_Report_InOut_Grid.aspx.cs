/*
 * Shows employee in and out records in a sortable, paged grid, using filters that arrive on the
 * query string. Page_Load reads every filter on each request, and on the first request it loads
 * the data once through rptEmp and caches the first table in Session["EmployeeInOutData"]. Sorting
 * and paging rebuild the grid from that cached table, using a sort field and order kept in
 * ViewState. The view button reopens the same filters in the report viewer window.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using System.Resources;
using System.Globalization;


public partial class Reports_TA_UI_Report_InOut_Grid : Base.BasePage
{
    ResourceManager rm;
    CultureInfo ci;
    #region Fields
    GetReports rptEmp = new GetReports();
    /// <summary>
    /// These filter fields are refilled from the query string on every request, so btn_View_Click
    /// can reuse them on postback.
    /// </summary>
    string EmpID = string.Empty;
    string fromDate = string.Empty;
    string toDate = string.Empty;
    string Empname = string.Empty;
    int shiftID;
    string userGroupName = string.Empty;
    string gradeLevel = string.Empty;
    int employeeCategory;
    int employeeType;
    string strReportType = string.Empty;
    string ParentLevelid = string.Empty;
    string strSwipeCard = string.Empty;
	string Gender = string.Empty;
    string Designation = string.Empty;

    #endregion

    #region Properties
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return ((System.Web.Profile.DefaultProfile)(this.Context.Profile)); }
    }
    #endregion
    protected new ASP.global_asax ApplicationInstance
    {
        get { return ((ASP.global_asax)(this.Context.ApplicationInstance)); }
    }

    #region Events
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        #region Languages

        string culture = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(culture, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        this.LoadStrings(ci);

        #endregion
        // Query String Parsing
        EmpID = Convert.ToString(Request.QueryString["empid"]);
        // Convert.ToInt32 turns a missing numeric key into 0.
        shiftID = Convert.ToInt32(Request.QueryString["shft"]);
        fromDate = Convert.ToString(Request.QueryString["dtFrom"]);
        toDate = Convert.ToString(Request.QueryString["dtTo"]);
        Empname = Convert.ToString(Request.QueryString["EmpName"]);
        // ParentLevelId must be present in the query string, because ToString on a missing key
        // throws here.
        ParentLevelid =Request.QueryString["ParentLevelId"].ToString();
        employeeCategory = Convert.ToInt32(Request.QueryString["EmpCategory"]);
        employeeType = Convert.ToInt32(Request.QueryString["EmpType"]);
        userGroupName = Convert.ToString(Request.QueryString["UserGroupName"]);
        gradeLevel = Convert.ToString(Request.QueryString["GradeLevel"]);
        strSwipeCard = Convert.ToString(Request.QueryString["SwipeCard"]);
        Gender = Convert.ToString(Request.QueryString["Gender"]);
        Designation=Convert.ToString(Request.QueryString["Designation"]);

        if (!(IsPostBack))
        {
            DataSet ds = new DataSet();
            // ParentLevelid and Designation must be numeric strings; the session EmpAutoID becomes
            // 0 when absent.
            ds = rptEmp.EmployeeInOutDetails(EmpID, fromDate, toDate, Empname, shiftID, employeeCategory, employeeType, userGroupName, gradeLevel,strSwipeCard, Convert.ToInt32(ParentLevelid),Convert.ToInt32(Designation),Gender,Convert.ToInt32(Session["EmpAutoID"]));
            // Sorting and paging read this cached table instead of querying again.
            Session["EmployeeInOutData"] = ds.Tables[0];
            grvEmployeeInOut.DataSource = ds;
            grvEmployeeInOut.DataBind();
        }
    }

    protected void btn_View_Click(object sender, EventArgs e)
    {
        try
        {
            if (this.Page.IsValid)
            {
                string script = "";
                script = "<script language='javascript'>";
                // Numeric filters are written as they are, while string filters go through
                // QueryValue so they survive both the URL and the JavaScript literal.
                script += "window.open('TA_UI_Report_ReportViewer.aspx?ReportName=InOutReport&dtFrom=" + QueryValue(fromDate) + "&dtTo=" + QueryValue(toDate) + "&empid=" + QueryValue(EmpID) + "&shft=" + shiftID + "&EmpName=" + QueryValue(Empname) + "&EmpCategory=" + employeeCategory + "&EmpType=" + employeeType + "&ParentLevelId=" + QueryValue(ParentLevelid) + "&UserGroupName=" + QueryValue(userGroupName) + "&GradeLevel=" + QueryValue(gradeLevel) + "&SwipeCard=" + QueryValue(strSwipeCard) + "&Gender=" + QueryValue(Gender) + "&Designation=" + QueryValue(Designation) + "','','left=10px, top=60px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                script += "</script>";
                Response.Write(script);
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    #endregion

    #region Methods
    /// <summary>
    /// URL-encodes, then JavaScript-encodes, so values with spaces, quotes or ampersands keep their
    /// meaning; null becomes an empty string.
    /// </summary>
    private static string QueryValue(object value)
    {
        return HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(Convert.ToString(value)));
    }

    /// <summary>
    /// Column indexes 0 to 7 must match the grid's column order in markup.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        btn_View.Text = "&nbsp;&nbsp;" + rm.GetString("btn_View", ci);
        btnBack.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        lblEmployeeInOut.Text = rm.GetString("Report_EmployeeInOut", ci);
        grvEmployeeInOut.Columns[0].HeaderText = rm.GetString("email_EmployeeId", ci);
        grvEmployeeInOut.Columns[1].HeaderText = rm.GetString("email_EmployeeName", ci);
        grvEmployeeInOut.Columns[2].HeaderText = rm.GetString("EmployeeMaster_Designation", ci);
        grvEmployeeInOut.Columns[3].HeaderText = rm.GetString("LevelDetails_LevelName", ci);
        grvEmployeeInOut.Columns[4].HeaderText = rm.GetString("Reports_Date", ci);
        grvEmployeeInOut.Columns[5].HeaderText = rm.GetString("ManualTimeEntry_In_Time", ci);
        grvEmployeeInOut.Columns[6].HeaderText = rm.GetString("ManualTimeEntry_Out_Time", ci);
        grvEmployeeInOut.Columns[7].HeaderText = rm.GetString("EmployeeMaster_Gender", ci);
    }

    /// <summary>
    /// Applies the ViewState sort as "field Asc" or "field Desc" to the cached table and rebinds.
    /// It stores the sorted copy back in session, so later paging keeps that order.
    /// </summary>
    protected void LoadEmployeeInOutGrid()
    {
        DataTable dt = new DataTable();
        dt = (DataTable)Session["EmployeeInOutData"];
        DataView dv = new DataView(dt);
        if (ViewState["Sort_Field"] != null)
        {
            dv.Sort = ViewState["Sort_Field"].ToString() + " " + ViewState["Sort_Order"].ToString();
        }

        grvEmployeeInOut.DataSource = dv;
        grvEmployeeInOut.DataBind();
        Session["EmployeeInOutData"] = dv.ToTable();

    }

    /// <summary>
    /// The sender must be a Label; it shows the localized no-records text.
    /// </summary>
    public void GetEmptyText(object sender, EventArgs e)
    {
        Label lblText = (Label)sender;
        lblText.Text = rm.GetString("Alert_Norecordsfound", ci);
    }

    /// <summary>
    /// The order toggles on each sort click regardless of column: the first click gives Asc, the
    /// next Desc, then Asc again, even when the column changes. Paging resets to the first page so
    /// the sorted data starts at the top.
    /// </summary>
    protected void grvEmployeeInOut_Sorting(object sender, GridViewSortEventArgs e)
    {
        ViewState["Sort_Field"] = e.SortExpression;
        if (ViewState["Sort_Order"] == null)
        {
            ViewState["Sort_Order"] = "Asc";
        }
        else if (ViewState["Sort_Order"].ToString() == "Asc")
        {
            ViewState["Sort_Order"] = "Desc";
        }
        else
        {
            ViewState["Sort_Order"] = "Asc";
        }
        if (grvEmployeeInOut.PageCount > 0)
        {
            grvEmployeeInOut.PageIndex = 0;
        }

        LoadEmployeeInOutGrid();
    }

    /// <summary>
    /// Rebinds from the cached table before setting the new index, then binds again so the
    /// requested page is shown.
    /// </summary>
    protected void grvEmployeeInOut_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        LoadEmployeeInOutGrid();
        grvEmployeeInOut.PageIndex = e.NewPageIndex;
        grvEmployeeInOut.DataBind();
    }

    /// <summary>
    /// Translates only the exact values Male, MALE, Female and FEMALE, and leaves other spellings
    /// unchanged. Dates are parsed with the current culture and reformatted with the session
    /// MDateFormat, so that session value must exist.
    /// </summary>
    protected void grvEmployeeInOut_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            Label lblGender = (Label)e.Row.FindControl("lblGender");
            if (lblGender.Text.Trim() == "Male" || lblGender.Text.Trim() == "MALE")
            {
                lblGender.Text = rm.GetString("rbtn_EmployeeMaster_Male", ci);
            }
            else if (lblGender.Text.Trim() == "Female" || lblGender.Text.Trim() == "FEMALE")
            {
                lblGender.Text = rm.GetString("rbtn_EmployeeMaster_Female", ci);
            }
            Label lblDate = (Label)e.Row.FindControl("lblDate");
            if (lblDate.Text != "")
            {
                lblDate.Text = Convert.ToDateTime(lblDate.Text.ToString()).ToString(this.Session["MDateFormat"].ToString());
            }
        }
    }
    #endregion
}
