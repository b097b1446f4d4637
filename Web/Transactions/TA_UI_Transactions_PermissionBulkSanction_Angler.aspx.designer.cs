public partial class Transactions_TA_UI_Transactions_PermissionBulkSanction_Angler
{
    protected global::System.Web.UI.WebControls.Label lbl_HeaderPermissionSanction;
    protected global::System.Web.UI.WebControls.HiddenField hdnSelectRow;
    protected global::DevExpress.Web.ASPxGridView gdPermissionSanctionView;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl dvRemarks;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divMandatory;
    protected global::System.Web.UI.WebControls.TextBox txtRemarks;
    protected global::System.Web.UI.WebControls.TextBox txtApprovalCC;
    protected global::System.Web.UI.WebControls.LinkButton btnForward;
    protected global::System.Web.UI.WebControls.LinkButton btnApprove;
    protected global::System.Web.UI.WebControls.LinkButton btnBack;
}
