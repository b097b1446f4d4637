public partial class Reports_TA_UI_PayRoll_Report
{
    protected global::System.Web.UI.WebControls.LinkButton btn_Export, btn_View;
    protected global::System.Web.UI.WebControls.DropDownList ddlDesignation, ddlEmpCatagory, ddlEmpType, ddlGender;
    protected global::DevExpress.Web.ASPxGridView gvData, gvDataDetailed;
    protected global::System.Web.UI.WebControls.Label lblEmpCategory, lblEmpType, lblEmployeeId, lblEmployeeName, lblFrom, lblPayrollData, lblTimePeriod, lblTo;
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    protected global::System.Web.UI.WebControls.TextBox txtEmployeeId, txtEmployeeName, txtFromDate, txtSwipeCard, txtToDate;
}
