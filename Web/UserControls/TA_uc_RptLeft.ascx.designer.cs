public partial class UserControls_TA_uc_RptLeft {
    /// <summary>
    /// mnu control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl mnu;
}
