public partial class Transactions_TA_UI_Transaction_NonProcessedData
{
    protected global::System.Web.UI.WebControls.Label Label6;
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    protected global::DevExpress.Web.ASPxGridView grvEmp;
    protected global::DevExpress.Web.ASPxGridView grvTerm;
    protected global::DevExpress.Web.ASPxGridView grvTermPunch;
    protected global::DevExpress.Web.ASPxGridView grvEmpShift;
}
