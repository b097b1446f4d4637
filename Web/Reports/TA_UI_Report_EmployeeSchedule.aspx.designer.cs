public partial class Reports_TA_UI_Report_EmployeeSchedule
{
    protected global::System.Web.UI.WebControls.Label lblFrom, lblTo;
    protected global::System.Web.UI.WebControls.TextBox txtEmployeeName, txtFromDate, txtToDate;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator reqFromDate, reqToDate;
    protected global::System.Web.UI.WebControls.CustomValidator cvFromDate, cvToDate, cvCompareDate;
    protected global::System.Web.UI.WebControls.LinkButton btn_View;
}
