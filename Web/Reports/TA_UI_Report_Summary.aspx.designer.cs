public partial class Reports_TA_UI_Report_Summary
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl trView, trSave, conHeader;
    protected global::System.Web.UI.WebControls.TextBox txtFromDate;
    protected global::System.Web.UI.WebControls.HiddenField hdnReportFilters, Hidden1;
    protected global::System.Web.UI.WebControls.DropDownList ddlShift;
    protected global::System.Web.UI.WebControls.PlaceHolder PlaceHolderSecretariatSummary;
    protected global::System.Web.UI.WebControls.LinkButton btn_View, btnSave, btnBack, btn_Export;
    protected global::System.Web.UI.WebControls.Label lblSummary, lblDate, lblShift, lblFilter;
    protected global::System.Web.UI.WebControls.RadioButton rbtNormalReport, rbtGraphReport, rbtnDetails, rbtnSummary;
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    protected global::System.Web.UI.WebControls.CustomValidator cvFromDate;
}
