public partial class Reports_TA_UI_Report_DailyDeviation
{
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    protected global::System.Web.UI.WebControls.HiddenField Hidden1;
    protected global::System.Web.UI.WebControls.Label lblDailyDeviationReport, lblEmployeeId, lblEmployeeName, lblEmpCategory, lblEmpType, lblDesignation, lblGender, lblEmpSwipe, lblMinimumWorkHours, lblTimePeriod, lblFrom, lblTo;
    protected global::System.Web.UI.WebControls.PlaceHolder PlaceHolderMonthlyAttendance;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divEmployeeDetails;
    protected global::System.Web.UI.WebControls.TextBox txtEmployeeId, txtEmployeeName, txtSwipeCard, txtMinWorkHours, txtFromDate, txtToDate;
    protected global::System.Web.UI.WebControls.DropDownList ddlEmpCatagory, ddlEmpType, ddlDesignation, ddlGender;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator reqFromDate, reqToDate;
    protected global::System.Web.UI.WebControls.CustomValidator cvFromDate, cvToDate, cvCompareDate;
    protected global::System.Web.UI.WebControls.LinkButton btn_View, btn_Export;
}
