public partial class Reports_TA_UI_Report_OverTime
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divdateTime, trView, trSave, divEmployeeDetails, trStatus, conHeader;
    protected global::System.Web.UI.WebControls.LinkButton IDTest1, btn_View, btnSave, btnBack, btn_Export;
    protected global::System.Web.UI.WebControls.Label lblShift, lblEmpSwipe, lblOverTimeReport, lblEmployeeName, lblEmployeeId, lblEmpCategory, lblEmpType, lblTimePeriod, lblFrom, lblTo, lblStatus, lblDesignation, lblGender, lblSanctionType, lblDateFilter, lbl_Filters;
    protected global::System.Web.UI.WebControls.TextBox txtEmployeeId, txtEmployeeName, txtFromDate, txtToDate, txtSwipeCard;
    protected global::System.Web.UI.WebControls.DropDownList ddlDesignation, ddlGender, ddlShift, ddlOTStatus, ddlEmpCatagory, ddlEmpType;
    protected global::System.Web.UI.WebControls.RadioButton rbtnCompoff, rbtnOverTime, rbtnOTCompOff, rbCustom, rbpreviousMonth, rbpreviousweek, rbThisMonth, rbThisweek;
    protected global::System.Web.UI.WebControls.HiddenField hdnReportFilters, Hidden1, hdnCompanyId1;
    protected global::System.Web.UI.WebControls.PlaceHolder PlaceHolderOverTime;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1, reqFromDate, reqToDate;
    protected global::UserControls_TA_uc_OrgLevelFilter_Updated_WithoutMandatory ucOrganizationLevel;
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    protected global::System.Web.UI.WebControls.CustomValidator cvFromDate, cvToDate, cvCompareDate;
}
