public partial class Reports_TA_UI_Report_DeviatedWorkHours
{
    protected global::System.Web.UI.WebControls.TextBox txtSwipeCard, txtFromDate, txtToDate, txtEmployeeId, txtEmployeeName;
    protected global::System.Web.UI.WebControls.RadioButton rbtnDeviation;
    protected global::System.Web.UI.WebControls.DropDownList ddlEmpCatagory, ddlEmpType, ddlShift;
    protected global::System.Web.UI.WebControls.HiddenField Hidden1;
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    protected global::System.Web.UI.WebControls.PlaceHolder PlaceHolderLateEntry;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divEmployeeDetails;
    protected global::System.Web.UI.WebControls.Label lblEmpSwipe, lblWeeklyWorkHours, lblShift, lblEmployeeName, lblEmployeeId, lblEmpCategory, lblEmpType, lblTimePeriod, lblFrom, lblTo;
    protected global::System.Web.UI.WebControls.LinkButton btn_View;
    protected global::System.Web.UI.WebControls.CustomValidator cvFromDate, cvToDate, cvCompareDate;
}
