public partial class TA_uc_HeaderMain {
    /// <summary>
    /// RptLogoHeader control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl RptLogoHeader;
    
    /// <summary>
    /// IMG1 control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlImage IMG1;
    
    /// <summary>
    /// IMG2 control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlImage IMG2;
    
    /// <summary>
    /// litLeftNews control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Literal litLeftNews;
    
    /// <summary>
    /// litRightNews control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Literal litRightNews;
}
