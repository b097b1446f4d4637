public partial class Reports_TA_UI_Report_OrgSettings
{
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    protected global::System.Web.UI.WebControls.Label lblHeader, lblFilter;
    protected global::System.Web.UI.WebControls.LinkButton btn_View;
}
