public partial class Transactions_TA_UI_Transactions_LeaveSanctionViewForBulkApproval
{
    protected global::System.Web.UI.WebControls.Label lbl_Header;
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    protected global::System.Web.UI.WebControls.HiddenField hdnSelectRow;
    protected global::DevExpress.Web.ASPxGridView gdLeaveSanctionView;
    protected global::System.Web.UI.WebControls.LinkButton btnSave;
    protected global::System.Web.UI.WebControls.LinkButton btnBack;
}
