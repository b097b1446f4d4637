public partial class Reports_TA_UI_LeavePermissionDailyReport
{
    protected global::System.Web.UI.WebControls.HiddenField Hidden1;
    protected global::System.Web.UI.WebControls.LinkButton IDTest1;
    protected global::System.Web.UI.WebControls.PlaceHolder PlaceHolderShift;
    protected global::System.Web.UI.WebControls.LinkButton btnBack;
    protected global::System.Web.UI.WebControls.LinkButton btnSave;
    protected global::System.Web.UI.WebControls.LinkButton btn_View;
    protected global::System.Web.UI.WebControls.DropDownList ddl_LeaveSancAuthorityNew;
    protected global::System.Web.UI.WebControls.DropDownList ddl_ReportingToNew;
    protected global::System.Web.UI.WebControls.HiddenField hdnReportFilters;
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    protected global::System.Web.UI.WebControls.TextBox txtFromDate;
}
