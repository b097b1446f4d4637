public partial class Reports_TA_UI_Report_EarlyExitGrid
{
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    protected global::System.Web.UI.WebControls.Label lblEarlyOut;
    protected global::System.Web.UI.WebControls.LinkButton btn_View, btnExcel, btnPdf, btnBack;
    protected global::DevExpress.Web.ASPxGridView grv_Earlyout;
    protected global::DevExpress.Web.ASPxGridViewExporter ASPxGridViewExporter1;
    protected global::System.Web.UI.WebControls.ObjectDataSource odsEarlyOut;
}
