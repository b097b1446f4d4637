public partial class Reports_TA_UI_Report_TotalWorkingDays
{
    protected global::System.Web.UI.WebControls.TextBox txtEmployeeName, txtEmployeeId, txtFromDate, txtToDate, txtSwipeCard;
    protected global::System.Web.UI.WebControls.DropDownList ddlEmpCatagory, ddlEmpType, ddlDesignation, ddlGender;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divdateTime, trView, trSave, divEmployeeDetails, conHeader;
    protected global::System.Web.UI.WebControls.LinkButton IDTest1, btnSave, btn_View, btnBack, btn_Export;
    protected global::System.Web.UI.WebControls.HiddenField hdnReportFilters, Hidden1, hdnCompanyId1;
    protected global::System.Web.UI.WebControls.PlaceHolder PlaceHolderManualEntry;
    protected global::System.Web.UI.WebControls.Label lblEmpSwipe, lblTotalWorkingDays, lblEmployeeName, lblEmployeeId, lblEmpCategory, lblEmpType, lblTimePeriod, lblFrom, lblTo, lblDesignation, lblGender, lblFilter, lblDateFilter;
    protected global::UserControls_TA_uc_OrgLevelFilter_Updated_WithoutMandatory ucOrganizationLevel;
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator reqToDate;
    protected global::System.Web.UI.WebControls.RadioButton rbCustom, rbpreviousMonth, rbpreviousweek, rbThisMonth, rbThisweek;
    protected global::System.Web.UI.WebControls.CustomValidator cvToDate, cvCompareDate;
}
