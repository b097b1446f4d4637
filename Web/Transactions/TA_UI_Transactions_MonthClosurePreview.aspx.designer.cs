public partial class Transactions_TA_UI_Transactions_MonthClosurePreview
{
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    protected global::System.Web.UI.WebControls.Label lblMonthClosure;
    protected global::System.Web.UI.WebControls.Label lblEmployeeId;
    protected global::System.Web.UI.WebControls.TextBox txtEmployeeId;
    protected global::System.Web.UI.WebControls.Label lblEmployeeName;
    protected global::System.Web.UI.WebControls.TextBox txtEmployeeName;
    protected global::System.Web.UI.WebControls.LinkButton btn_View;
    protected global::System.Web.UI.WebControls.LinkButton btnBack;
    protected global::System.Web.UI.WebControls.GridView grvPayrollProcessDetails;
}
