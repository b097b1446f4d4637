//------------------------------------------------------------------------------
// Controls of TA_UI_Transactions_ManualTimeEntrySanctionView.aspx (declared in its markup).
//------------------------------------------------------------------------------

public partial class Transactions_TA_UI_Transactions_ManualTimeEntrySanctionView
{
    protected global::System.Web.UI.WebControls.Label lbl_Header;
    protected global::System.Web.UI.WebControls.GridView gdManualEntrySanctionView;
    protected global::System.Web.UI.WebControls.LinkButton btnBack;
}
