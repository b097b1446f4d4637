//------------------------------------------------------------------------------
// Controls of TA_UI_Transactions_PermissionSanctionView_Angler.aspx (declared in its markup).
//------------------------------------------------------------------------------

public partial class Transactions_TA_UI_Transactions_PermissionSanctionView_Angler
{
    protected global::System.Web.UI.WebControls.Label lbl_HeaderPermissionSanction;
    protected global::DevExpress.Web.ASPxGridView gdPermissionSanctionView;
    protected global::System.Web.UI.WebControls.LinkButton btnBack;
}
