//------------------------------------------------------------------------------
// Controls of TA_UI_Transactions_LeaveSanctionView.aspx (declared in its markup).
//------------------------------------------------------------------------------

public partial class Transactions_TA_UI_Transactions_View
{
    protected global::System.Web.UI.WebControls.Label lbl_Header;
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    protected global::DevExpress.Web.ASPxGridView gdLeaveSanctionView;
    protected global::System.Web.UI.WebControls.LinkButton btnBack;
}
