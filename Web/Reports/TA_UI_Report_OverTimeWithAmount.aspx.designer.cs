public partial class Reports_TA_UI_Report_OverTimeWithAmount
{
    protected global::System.Web.UI.WebControls.HiddenField Hidden1;
    protected global::System.Web.UI.WebControls.Label lblOverTimeReport, lblShift, lblEmployeeId, lblEmployeeName, lblEmpCategory, lblEmpType, lblDesignation, lblGender, lblEmpSwipe, lblStatus, lblTimePeriod, lblFrom, lblTo;
    protected global::System.Web.UI.WebControls.PlaceHolder PlaceHolderOverTime;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divEmployeeDetails;
    protected global::System.Web.UI.HtmlControls.HtmlTableRow trStatus;
    protected global::System.Web.UI.WebControls.TextBox txtEmployeeId, txtEmployeeName, txtSwipeCard, txtFromDate, txtToDate;
    protected global::System.Web.UI.WebControls.DropDownList ddlShift, ddlEmpCatagory, ddlEmpType, ddlDesignation, ddlGender, ddlOTStatus;
    protected global::System.Web.UI.WebControls.RadioButton rbtnDetails, rbtnSummary;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1, reqFromDate, reqToDate;
    protected global::System.Web.UI.WebControls.CustomValidator cvFromDate, cvToDate, cvCompareDate;
    protected global::System.Web.UI.WebControls.LinkButton btn_View;
}
