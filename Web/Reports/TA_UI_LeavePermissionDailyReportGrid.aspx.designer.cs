public partial class Reports_TA_UI_LeavePermissionDailyReportGrid
{
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    protected global::System.Web.UI.WebControls.TextBox txtApprovalTO, txtApprovalCC;
    protected global::System.Web.UI.WebControls.Button Button1, btn_Back;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divLeave, divLeaveUnPlanned, divPermission, divPermissionUnPlanned;
    protected global::System.Web.UI.WebControls.GridView grv_DailyLeave, grdUnPlannedLeave, grv_Permission, grdUnplannedPermission;
}
