public partial class Reports_TA_UI_Report_WorkedDays
{
    protected global::System.Web.UI.WebControls.DropDownList ddlDesignation, ddlEmpCatagory, ddlEmpType, ddlGender;
    protected global::System.Web.UI.WebControls.LinkButton btn_View;
    protected global::System.Web.UI.WebControls.Label lblPayrollReport, lblEmployeeName, lblEmployeeId, lblEmpCategory, lblEmpType, lblEmpSwipe, lblDesignation, lblGender, lblTimePeriod, lblFrom;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator reqFromDate, reqToDate;
    protected global::System.Web.UI.WebControls.TextBox txtFromDate, txtToDate, txtEmployeeId, txtEmployeeName, txtSwipeCard;
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    protected global::System.Web.UI.WebControls.HiddenField hdndate;
    protected global::System.Web.UI.WebControls.CustomValidator cvFromDate, cvToDate, cvCompareDate;
}
