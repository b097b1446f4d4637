public partial class Transactions_Transaction_PayrollProcessGrid
{
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    protected global::DevExpress.Web.ASPxGridView grv_Discrepancies;
    protected global::System.Web.UI.WebControls.LinkButton btn_IndividualReprocess;
    protected global::System.Web.UI.WebControls.LinkButton btnBack;
}
