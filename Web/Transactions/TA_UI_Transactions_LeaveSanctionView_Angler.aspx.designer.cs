//------------------------------------------------------------------------------
// Controls of TA_UI_Transactions_LeaveSanctionView_Angler.aspx (declared in its markup).
//------------------------------------------------------------------------------

public partial class Transactions_TA_UI_Transactions_View_Angler
{
    protected global::System.Web.UI.WebControls.Label lbl_Header;
    protected global::DevExpress.Web.ASPxGridView gdLeaveSanctionView;
    protected global::System.Web.UI.WebControls.LinkButton btnBack;
}
