public partial class Reports_TA_UI_Report_Discrepancy
{
    protected global::System.Web.UI.WebControls.DropDownList ddlShift, ddlEmpCatagory, ddlEmpType, ddlDesignation, ddlGender;
    protected global::System.Web.UI.WebControls.TextBox txtEmployeeName, txtEmployeeId, txtFromDate, txtToDate, txtSwipeCard;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divdateTime, trView, trSave, divEmployeeDetails, conHeader;
    protected global::System.Web.UI.WebControls.LinkButton IDTest1, btn_View, btnSave, btnBack, btn_Export;
    protected global::System.Web.UI.WebControls.HiddenField Hidden1, hdnReportFilters, hdnCompanyId1;
    protected global::System.Web.UI.WebControls.PlaceHolder PlaceHolderDiscrepancy;
    protected global::System.Web.UI.WebControls.Label lblEmpSwipe, lblFilter, lblDiscrepancyReport, lblEmployeeName, lblEmployeeId, lblEmpCategory, lblEmpType, lblTimePeriod, lblFrom, lblTo, lblShift, lblDesignation, lblGender, lblDateFilter;
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator reqFromDate, reqToDate;
    protected global::System.Web.UI.WebControls.RadioButton rbCustom, rbpreviousMonth, rbpreviousweek, rbThisMonth, rbThisweek, rbtNormalReport, rbtGraphReport;
    protected global::UserControls_TA_uc_OrgLevelFilter_Updated_WithoutMandatory ucOrganizationLevel;
}
