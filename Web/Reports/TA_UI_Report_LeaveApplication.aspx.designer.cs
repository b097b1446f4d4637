public partial class Reports_TA_UI_Report_LeaveApplication
{
    protected global::System.Web.UI.WebControls.RadioButton rbtnSummary, rbtnDetails, rbCustom, rbpreviousMonth, rbpreviousweek, rbThisMonth, rbThisweek, rbtNormalReport;
    protected global::System.Web.UI.WebControls.TextBox txtEmployeeId, txtEmployeeName, txtToDate, txtFromDate, txtSwipeCard;
    protected global::System.Web.UI.WebControls.DropDownList ddlDesignation, ddlGender, ddlEmpCatagory, ddlEmpType, ddlLeaveStatus, ddlLeaveType, ddlYear;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl trLeaveType, trTime, trView, trSave, divEmployeeDetails, conHeader;
    protected global::System.Web.UI.WebControls.LinkButton IDTest1, btn_View, btnSave, btnBack, btn_Export;
    protected global::System.Web.UI.WebControls.HiddenField hdnReportFilters, Hidden1, hdnCompanyId1;
    protected global::System.Web.UI.WebControls.PlaceHolder PlaceHolderLeaveApplication;
    protected global::System.Web.UI.WebControls.Label lblEmpSwipe, lblStatus, lblYear, lblFilter, lblEmployeeName, lblEmployeeId, lblEmpCategory, lblEmpType, lblTimePeriod, lblFrom, lblTo, lblLeaveType, lblLeaveReport, lblDesignation, lblGender, lblReportType, lblDateFilter;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator reqFromDate, reqToDate;
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    protected global::UserControls_TA_uc_OrgLevelFilter_Updated_WithoutMandatory ucOrganizationLevel;
    protected global::System.Web.UI.WebControls.CustomValidator cvFromDate, cvToDate, cvCompareDate;
}
