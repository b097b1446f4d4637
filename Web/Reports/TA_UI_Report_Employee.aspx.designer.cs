public partial class Reports_TA_UI_Report_Employee
{
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    protected global::System.Web.UI.WebControls.HiddenField Hidden1;
    protected global::System.Web.UI.WebControls.Label lblEmployeeDetailsReport, lblFilter, lblEmployeeName, lblEmployeeId, lblEmpCategory, lblEmpType,
        lblDesignation, lblGender, lblStatus, lblEmpSwipe, lblEmpSwipeCard, lblAdvanced, lblUserGroup, lblLeavepolicy, lbl_ReportingTo,
        lbl_LeaveSanctioninguthority, lblTimePeriod, lblDateFilter, lblFrom, lblTo;
    protected global::UserControls_TA_uc_OrgLevelFilter_Updated_WithoutMandatory ucOrgLevelFilter;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divEmployeeDetails;
    protected global::System.Web.UI.WebControls.PlaceHolder PlaceHolderEmployees;
    protected global::System.Web.UI.WebControls.TextBox txtEmployeeName, txtEmployeeId, txtSwipeCard, txtPassVisaRemindDays, txtFromDate, txtToDate;
    protected global::System.Web.UI.WebControls.DropDownList ddlEmpCatagory, ddlEmpType, ddlDesignation, ddlGender, ddlStatus, ddlSwipeOpt,
        ddl_UserGroup, ddl_LeavePolicy, ddl_ReportingTo, ddl_LeaveSancAuthority;
    protected global::System.Web.UI.WebControls.CheckBox chkboxRemind_PassVisa;
    protected global::System.Web.UI.WebControls.RadioButton rbCustom, rbThisweek, rbThisMonth, rbpreviousweek, rbpreviousMonth;
    protected global::System.Web.UI.WebControls.LinkButton btn_View, btn_Export;
}
