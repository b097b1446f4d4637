#pragma warning disable 1591

/// <summary>
/// Transactions_TA_UI_Transactions_MonthClosure class.
/// </summary>
/// <remarks>
/// Auto-generated class.
/// </remarks>
public class Transactions_TA_UI_Transactions_MonthClosure : global::Base.BasePage, System.Web.SessionState.IRequiresSessionState {
    System.Resources.ResourceManager rm;
    
    private global::Cls_CheckUser objCheckUser = new global::Cls_CheckUser();
    
    private System.Data.DataSet ds_Checkuser = new System.Data.DataSet();
    
    private global::cls_Common objCommon = new global::cls_Common();
    
    /// <summary>
    /// lbl_Header control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Label lbl_Header;
    
    /// <summary>
    /// site control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    
    /// <summary>
    /// grv_MonthClosure control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::DevExpress.Web.ASPxGridView grv_MonthClosure;
    
    /// <summary>
    /// ObjectDataSource1 control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.ObjectDataSource ObjectDataSource1;
    
    /// <summary>
    /// btn_add control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.LinkButton btn_add;
    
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
        grv_MonthClosure.Styles.CssFilePath = System.Convert.ToString(Session["GridCSS"]);
        if (!Page.IsPostBack) {
            base.CheckPages(0);
            objCommon.menu("ExportTran", "27");
        }
        if ((Session["Session_ActiveLanguage"] == null)) {
            Response.Redirect("../index.aspx");
        }
        else {
            System.Globalization.CultureInfo ci;
            var temp = System.Convert.ToString(Session["Session_ActiveLanguage"]);
            rm = new System.Resources.ResourceManager(temp, System.Reflection.Assembly.Load("App_GlobalResources"));
            ci = System.Threading.Thread.CurrentThread.CurrentCulture;
            LoadStrings(ci);
        }
        site.SiteMapProvider = System.Convert.ToString(Session["SiteMapProvider"]);
        UserRights();
    }
    
    protected void btn_add_Click(object sender, global::System.EventArgs e) {
        Response.Redirect("TA_UI_Transactions_MonthClosureAdd.aspx");
    }
    
    private void LoadStrings(System.Globalization.CultureInfo ci) {
        lbl_Header.Text = rm.GetString("UserGroups_MonthClosure", ci);
        btn_add.Text = ("&nbsp;" + rm.GetString("btn_Add", ci));
        grv_MonthClosure.Columns[1].Caption = rm.GetString("LevelDetails_LevelName", ci);
        grv_MonthClosure.Columns[2].Caption = rm.GetString("PayrollProcess_StartDate", ci);
        grv_MonthClosure.Columns[3].Caption = rm.GetString("PayrollProcess_EndDate", ci);
        grv_MonthClosure.Columns[4].Caption = rm.GetString("MonthClosure_Date", ci);
    }
    
    private void UserRights() {
        try {
            ds_Checkuser = objCheckUser.checkRights(27, System.Convert.ToInt32(Session["userGroup_Id"]), "");
            if ((ds_Checkuser.Tables[0].Rows.Count > 0)) {
                if ((ds_Checkuser.Tables[0].Rows[0]["addPrv"] != System.DBNull.Value) && (System.Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["addPrv"]) == 1)) {
                    btn_add.Visible = true;
                }
                else {
                    btn_add.Visible = false;
                }
                if ((ds_Checkuser.Tables[0].Rows[0]["viewPrv"] != System.DBNull.Value) && (System.Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1)) {
                    grv_MonthClosure.Columns[5].Visible = true;
                }
                else {
                    grv_MonthClosure.Columns[5].Visible = false;
                }
            }
            else {
                Response.Redirect("TransactionLandingPage.aspx");
            }
        }
        catch (System.Threading.ThreadAbortException) {
            throw;
        }
        catch {
            btn_add.Visible = false;
            grv_MonthClosure.Columns[5].Visible = false;
            Response.Redirect("TransactionLandingPage.aspx");
        }
    }
    
    protected void grv_MonthClosure_HtmlRowCreated(object sender, DevExpress.Web.ASPxGridViewTableRowEventArgs e) {
        DevExpress.Web.GridViewRowType rowType = e.RowType;
    }
    
    public Transactions_TA_UI_Transactions_MonthClosure() {
    }
}
#pragma warning restore 1591
