public partial class Reports_TA_UI_Report_EmployeeHistory
{
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    protected global::System.Web.UI.WebControls.HiddenField Hidden1, hdnReportFilters, hdnCompanyId1;
    protected global::System.Web.UI.WebControls.Label lblEmployeeHistoryReport, lblFilter, lblEmployeeName, lblEmployeeId, lblEmpCategory, lblEmpType,
        lblDesignation, lblGender, lblEmpSwipe, lblTimePeriod, lblDateFilter, lblFrom, lblTo;
    protected global::UserControls_TA_uc_OrgLevelFilter_Updated_WithoutMandatory ucOrganizationLevel;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divEmployeeDetails;
    protected global::System.Web.UI.WebControls.PlaceHolder PlaceHolderEmployees;
    protected global::System.Web.UI.WebControls.TextBox txtEmployeeName, txtEmployeeId, txtSwipeCard, txtFromDate, txtToDate;
    protected global::System.Web.UI.WebControls.DropDownList ddlEmpCatagory, ddlEmpType, ddlDesignation, ddlGender;
    protected global::System.Web.UI.WebControls.RadioButton rbCustom, rbThisweek, rbThisMonth, rbpreviousweek, rbpreviousMonth;
    protected global::System.Web.UI.WebControls.CustomValidator cvFromDate, cvToDate, cvCompareDate;
    protected global::System.Web.UI.WebControls.LinkButton btn_View, btnSave, btnBack, IDTest1;
}
