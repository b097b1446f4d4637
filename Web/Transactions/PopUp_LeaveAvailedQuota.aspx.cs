#pragma warning disable 1591

/// <summary>
/// Transactions_PopUp_LeaveAvailedQuota class.
/// </summary>
/// <remarks>
/// Auto-generated class.
/// </remarks>
public class Transactions_PopUp_LeaveAvailedQuota : global::Base.BasePage, System.Web.SessionState.IRequiresSessionState {
    System.Resources.ResourceManager rm;

    string Employee_code_Id = string.Empty;

    LeaveApplicationEventData_Angler objLeaveApplication = new LeaveApplicationEventData_Angler();

    System.Data.DataSet dsLeaveAvailed = new System.Data.DataSet();

    System.Globalization.CultureInfo ci;

    double dblTotalDays;
    /// <summary>
    /// stylebootstrap control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlLink stylebootstrap;

    /// <summary>
    /// stylefontawesome control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlLink stylefontawesome;
    
    /// <summary>
    /// styleAdminLTE control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlLink styleAdminLTE;
    
    /// <summary>
    /// stylecustom control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlLink stylecustom;
    
    /// <summary>
    /// stylefonts control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlLink stylefonts;
    
    /// <summary>
    /// styleselect2 control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlLink styleselect2;
    
    /// <summary>
    /// styleAutocomp control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlLink styleAutocomp;
    
    /// <summary>
    /// grv_LeaveAvailed control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.GridView grv_LeaveAvailed;
    
    /// <summary>
    /// lblLeave control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Label lblLeave;
    
    /// <summary>
    /// form1 control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    
    /// <summary>
    /// htmlLeaveQuota control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl htmlLeaveQuota;
    
    /// <summary>
    /// Profile property.
    /// </summary>
    protected new global::System.Web.Profile.DefaultProfile Profile {
        get {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    /// <summary>
    /// ApplicationInstance property.
    /// </summary>
    protected new global::ASP.global_asax ApplicationInstance {
        get {
            return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    
    protected override void Page_Load(object sender, global::System.EventArgs e) {
        base.Page_Load(sender, e);
        loadcss();
        if (!IsPostBack) {
            Employee_code_Id = Request.QueryString["EmployeeId"].ToString();
            LoadAvailedLeaveofEmployees(Employee_code_Id);
        }
    }
    
    public void LoadAvailedLeaveofEmployees(string EmployeeId) {
        dsLeaveAvailed = objLeaveApplication.LoadEmployeeLeaveAvailed(EmployeeId);
        grv_LeaveAvailed.DataSource = dsLeaveAvailed.Tables[0];

        ViewState["LeaveAvailed"] = dsLeaveAvailed.Tables[0];

        grv_LeaveAvailed.DataBind();
    }
    
    protected void grv_LeaveAvailed_PageIndexChanging(object sender, global::System.Web.UI.WebControls.GridViewPageEventArgs e) {
        System.Data.DataTable dt = new System.Data.DataTable();

        dt = ViewState["LeaveAvailed"] as System.Data.DataTable;

        grv_LeaveAvailed.DataSource = dt;

        grv_LeaveAvailed.PageIndex = e.NewPageIndex;

        grv_LeaveAvailed.DataBind();
    }
    
    public global::System.Web.UI.WebControls.SortDirection gridviewsortdirection {
        get {
            if (ViewState["sortdirection"] == null) {
                ViewState["sortdirection"] = System.Web.UI.WebControls.SortDirection.Ascending;
            }
            return ((global::System.Web.UI.WebControls.SortDirection)(ViewState["sortdirection"]));
        }
        set {
            ViewState["sortdirection"] = value;
        }
    }
    
    protected void grv_LeaveAvailed_Sorting(object sender, global::System.Web.UI.WebControls.GridViewSortEventArgs e) {
        try {
            if (ViewState["LeaveAvailed"] != null) {
                string sortexpression = e.SortExpression;

                if (gridviewsortdirection == System.Web.UI.WebControls.SortDirection.Ascending) {
                    gridviewsortdirection = System.Web.UI.WebControls.SortDirection.Descending;
                    sortgridview(sortexpression, "DESC");

                }
                else {
                    gridviewsortdirection = System.Web.UI.WebControls.SortDirection.Ascending;
                    sortgridview(sortexpression, "ASC");
                }
            }
        }
        catch (System.Exception) {
        }
    }
    
    public void sortgridview(string sortexpression, string direction) {
        System.Data.DataTable dt = new System.Data.DataTable();

        dt = ViewState["LeaveAvailed"] as System.Data.DataTable;

        System.Data.DataView dv = new System.Data.DataView(dt);
        dv.Sort = sortexpression + " " + direction;

        ViewState["LeaveAvailed"] = dv.ToTable();

        grv_LeaveAvailed.DataSource = dv;

        grv_LeaveAvailed.DataBind();
    }
    
    protected void grv_LeaveAvailed_RowDataBound(object sender, global::System.Web.UI.WebControls.GridViewRowEventArgs e) {
        if ((e.Row.RowType == System.Web.UI.WebControls.DataControlRowType.DataRow)) {
            System.Web.UI.WebControls.Label lbl_NumberofDays = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lbl_NumberofDays")));

            if (((lbl_NumberofDays != null) && (lbl_NumberofDays.Text != ""))) {
                dblTotalDays += System.Convert.ToDouble(lbl_NumberofDays.Text);
            }
        }

        if ((e.Row.RowType == System.Web.UI.WebControls.DataControlRowType.Footer)) {
            System.Web.UI.WebControls.Label lblNumberofDays = ((System.Web.UI.WebControls.Label)(e.Row.FindControl("lblNumeberofDaysinYear")));
            lblNumberofDays.Text = dblTotalDays.ToString();
        }
    }
    
    private void loadcss() {
        string temp = System.Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new System.Resources.ResourceManager(temp, System.Reflection.Assembly.Load("App_GlobalResources"));
        System.Globalization.CultureInfo CI;
        CI = System.Threading.Thread.CurrentThread.CurrentCulture;
        htmlLeaveQuota.Attributes.Add("dir", rm.GetString("Direction", CI));

        if (temp == "Resources.Resource_AR")
        {                
            stylebootstrap.Href = "../bootstrap/css/bootstrap-rtl.min.css";
            stylefontawesome.Href = "../bootstrap/font-awesome/css/font-awesome-rtl.css";
            styleAdminLTE.Href = "../dist/css/AdminLTE.min-rtl.css";
            stylecustom.Href = "../dist/css/custom-rtl.css";
            stylefonts.Href = "../dist/css/fonts.css";
            styleselect2.Href = "../plugins/select2/select2.min-rtl.css";
            styleAutocomp.Href = "../bootstrap/css/autoCompleteNew-rtl.css";
        }
        else
        {                
            stylebootstrap.Href = "../bootstrap/css/bootstrap.min.css";
            stylefontawesome.Href = "../bootstrap/font-awesome/css/font-awesome.css";
            styleAdminLTE.Href = "../dist/css/AdminLTE.min.css";
            stylecustom.Href = "../dist/css/custom.css";
            stylefonts.Href = "../dist/css/fonts.css";
            styleselect2.Href = "../plugins/select2/select2.min.css";
            styleAutocomp.Href = "../bootstrap/css/autoCompleteNew.css";
        }
    }
    
    public Transactions_PopUp_LeaveAvailedQuota() {
    }
}
#pragma warning restore 1591
