public partial class Transactions_TA_UI_Transactions_LeavePermission
{
    protected global::System.Web.UI.WebControls.Label lbl_Header;
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    protected global::System.Web.UI.WebControls.HiddenField Hidden1;
    protected global::System.Web.UI.WebControls.Label lblFilter;
    protected global::System.Web.UI.HtmlControls.HtmlTableRow trEmployeeDetails;
    protected global::System.Web.UI.WebControls.Label lbl_EmployeeName;
    protected global::System.Web.UI.WebControls.TextBox txt_EmpName;
    protected global::System.Web.UI.WebControls.Label lbl_EmployeeId;
    protected global::System.Web.UI.WebControls.TextBox txtEmployeeId;
    protected global::System.Web.UI.HtmlControls.HtmlTableRow trSwipeCardNo;
    protected global::System.Web.UI.WebControls.Label lblEmpSwipe;
    protected global::System.Web.UI.WebControls.TextBox txtSwipeCard;
    protected global::System.Web.UI.WebControls.Label lblTimePeriod;
    protected global::System.Web.UI.WebControls.Label lblPermissionStartDate;
    protected global::System.Web.UI.WebControls.TextBox txtPermissionStartDate;
    protected global::System.Web.UI.WebControls.Label lblPermissionEndDate;
    protected global::System.Web.UI.WebControls.TextBox txtPermissionEndDate;
    protected global::System.Web.UI.WebControls.LinkButton btn_Search;
    protected global::System.Web.UI.WebControls.LinkButton btn_Clear;
    protected global::System.Web.UI.WebControls.LinkButton btn_Add;
    protected global::System.Web.UI.WebControls.Label lbl_Error;
    protected global::DevExpress.Web.ASPxGridView grv_Permission;
    protected global::System.Web.UI.WebControls.ObjectDataSource ObjectDataSource1;
    protected global::System.Web.UI.WebControls.ObjectDataSource ObjectDataSource2;
}
