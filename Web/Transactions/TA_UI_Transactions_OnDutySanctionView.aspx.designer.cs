//------------------------------------------------------------------------------
// Controls of TA_UI_Transactions_OnDutySanctionView.aspx (declared in its markup).
//------------------------------------------------------------------------------

public partial class Transactions_TA_UI_Transactions_OnDutySanctionView
{
    protected global::System.Web.UI.WebControls.Label lbl_Header;
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    protected global::DevExpress.Web.ASPxGridView gdOndutySanctionView;
    protected global::System.Web.UI.WebControls.LinkButton btnBack;
}
