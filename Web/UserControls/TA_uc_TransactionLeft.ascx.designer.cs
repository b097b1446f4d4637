public partial class UserControls_TA_uc_TransactionLeft {
    /// <summary>
    /// mnu control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl mnu;
}
