public partial class UserControls_TA_uc_Left {
    /// <summary>
    /// mnu control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl mnu;
}
