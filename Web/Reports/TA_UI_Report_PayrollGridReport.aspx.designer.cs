public partial class Reports_TA_UI_Report_PayrollGridReport
{
    protected global::System.Web.UI.WebControls.HiddenField Hidden1, hdnReportFilters;
    protected global::System.Web.UI.WebControls.PlaceHolder PlaceHolderMonthlyAttendance;
    protected global::System.Web.UI.WebControls.LinkButton btnBack, btnSave, btn_View;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl conHeader, divEmployeeDetails, divdateTime, trSave, trView;
    protected global::System.Web.UI.WebControls.DropDownList ddlDesignation, ddlEmpCatagory, ddlEmpType, ddlGender;
    protected global::System.Web.UI.WebControls.GridView gvData;
    protected global::System.Web.UI.WebControls.Label lblDateFilter, lblDesignation, lblEmpCategory, lblEmpType, lblEmployeeId, lblEmployeeName, lblFilter, lblFrom, lblGender, lblPayrollGridReport, lblTimePeriod, lblTo;
    protected global::System.Web.UI.WebControls.RadioButton rbCustom, rbThisMonth, rbpreviousMonth;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator reqFromDate, reqToDate;
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    protected global::System.Web.UI.WebControls.TextBox txtEmployeeId, txtEmployeeName, txtFromDate, txtToDate;
}
