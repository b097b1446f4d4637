public partial class Transactions_TA_UI_Transactions_OnDutySanctionViewForBulkApproval
{
    protected global::System.Web.UI.WebControls.Label lbl_Header;
    protected global::System.Web.UI.WebControls.Label lblLoading;
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    protected global::System.Web.UI.WebControls.HiddenField hdnSelectRow;
    protected global::DevExpress.Web.ASPxGridView gdOndutySanctionViewBulk;
    protected global::System.Web.UI.WebControls.LinkButton btnSave;
    protected global::System.Web.UI.WebControls.LinkButton btnApprove;
    protected global::System.Web.UI.WebControls.LinkButton btnForward;
    protected global::System.Web.UI.WebControls.TextBox txtRemarks;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl dvRemarks;
}
