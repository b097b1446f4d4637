public partial class Reports_TA_UI_Report_AuditTrail
{
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    protected global::System.Web.UI.WebControls.HiddenField Hidden1;
    protected global::System.Web.UI.WebControls.Label lblAuditTrailReport, lblFilter, lblPageName, lblOperation, lblTimePeriod, lblDateFilter, lblFrom, lblTo;
    protected global::System.Web.UI.WebControls.DropDownList ddlTableName, ddlOperation;
    protected global::System.Web.UI.WebControls.RadioButton rbCustom, rbThisweek, rbThisMonth, rbpreviousweek, rbpreviousMonth;
    protected global::System.Web.UI.WebControls.TextBox txtFromDate, txtToDate;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator reqFromDate, reqToDate;
    protected global::System.Web.UI.WebControls.CustomValidator cvFromDate, cvToDate, cvCompareDate;
    protected global::System.Web.UI.WebControls.LinkButton btn_View;
}
