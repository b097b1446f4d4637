public partial class Reports_TA_UI_Report_Graphical_View
{
    protected global::System.Web.UI.HtmlControls.HtmlLink stylebootstrap;
    protected global::System.Web.UI.HtmlControls.HtmlLink stylefontawesome;
    protected global::System.Web.UI.HtmlControls.HtmlLink styleAdminLTE;
    protected global::System.Web.UI.HtmlControls.HtmlLink stylecustom;
    protected global::System.Web.UI.HtmlControls.HtmlLink stylefonts;
    protected global::System.Web.UI.WebControls.DropDownList ddlReportType;
    protected global::System.Web.UI.WebControls.Button btnback;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl SplineChart;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl CloumnChart;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl PieChart;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl DoughnutChart;
}
