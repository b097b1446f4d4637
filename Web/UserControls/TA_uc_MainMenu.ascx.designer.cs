public partial class UserControls_TA_uc_MainMenu {
    /// <summary>
    /// lbl_user control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lbl_user;
    
    /// <summary>
    /// lbl_Login control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lbl_Login;
    
    /// <summary>
    /// lbtn_logout control.
    /// </summary>
    protected global::System.Web.UI.WebControls.LinkButton lbtn_logout;
    
    /// <summary>
    /// lblYear control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblYear;
    
    /// <summary>
    /// lblYearData control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblYearData;
    
    /// <summary>
    /// Div1 control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl Div1;
    
    /// <summary>
    /// Div2 control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl Div2;
    
    /// <summary>
    /// Div3 control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl Div3;
    
    /// <summary>
    /// divMenu control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divMenu;
}
