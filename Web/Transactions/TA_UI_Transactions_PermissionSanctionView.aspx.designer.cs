//------------------------------------------------------------------------------
// Controls of TA_UI_Transactions_PermissionSanctionView.aspx (declared in its markup).
//------------------------------------------------------------------------------

public partial class Transactions_TA_UI_Transactions_PermissionSanctionView
{
    protected global::System.Web.UI.WebControls.Label lbl_HeaderPermissionSanction;
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    protected global::DevExpress.Web.ASPxGridView gdPermissionSanctionView;
    protected global::System.Web.UI.WebControls.LinkButton btnBack;
}
