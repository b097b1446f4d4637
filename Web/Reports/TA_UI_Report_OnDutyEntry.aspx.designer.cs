public partial class Reports_TA_UI_Report_OnDutyEntry
{
    protected global::System.Web.UI.WebControls.HiddenField Hidden1, hdnReportFilters;
    protected global::System.Web.UI.WebControls.PlaceHolder PlaceHolderManualEntry;
    protected global::System.Web.UI.WebControls.LinkButton btnBack, btnSave, btn_Export, btn_View;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl conHeader, divEmployeeDetails, divdateTime, strlblStatus, trSave, trView;
    protected global::System.Web.UI.WebControls.DropDownList ddlDesignation, ddlEmpCatagory, ddlEmpType, ddlGender, ddlManualEntryStatus;
    protected global::System.Web.UI.WebControls.Label lblDateFilter, lblDesignation, lblEmpCategory, lblEmpSwipe, lblEmpType, lblEmployeeId, lblEmployeeName, lblFilter, lblFrom, lblGender, lblManualTimeEntry, lblStatus, lblTimePeriod, lblTo;
    protected global::System.Web.UI.WebControls.RadioButton rbCustom, rbThisMonth, rbThisweek, rbpreviousMonth, rbpreviousweek;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator reqToDate;
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    protected global::System.Web.UI.WebControls.TextBox txtEmployeeId, txtEmployeeName, txtFromDate, txtSwipeCard, txtToDate;
}
