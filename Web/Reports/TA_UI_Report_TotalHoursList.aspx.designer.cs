public partial class Reports_TA_UI_Report_TotalHoursList
{
    protected global::System.Web.UI.WebControls.HiddenField Hidden1;
    protected global::System.Web.UI.WebControls.Label lblEmpCategory, lblEmpType, lblDesignation, lblGender, lblFrom, lblTo;
    protected global::System.Web.UI.WebControls.PlaceHolder PlaceHolderEmployees;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divEmployeeDetails;
    protected global::System.Web.UI.WebControls.TextBox txtEmpId, txtEmployeeName, txtMinWorkHours, txtFromDate, txtToDate;
    protected global::System.Web.UI.WebControls.DropDownList ddlEmpCatagory, ddlEmpType, ddlDesignation, ddlGender;
    protected global::System.Web.UI.WebControls.RadioButton rbtnTotalLate, rbtnBreakLate, rbtnSummaryReport, rbtnDetailedReport;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator reqFromDate, reqToDate;
    protected global::System.Web.UI.WebControls.CustomValidator cvFromDate, cvToDate, cvCompareDate;
    protected global::System.Web.UI.WebControls.LinkButton btn_View;
}
