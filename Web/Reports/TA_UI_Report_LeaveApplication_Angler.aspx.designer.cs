public partial class Reports_TA_UI_Report_LeaveApplication_Angler
{
    protected global::System.Web.UI.WebControls.CheckBox CBCanceled, CBForwarded, CBPending, CBRejected, CBReply, CBResend, CbApproved, cbAll;
    protected global::System.Web.UI.WebControls.HiddenField Hidden1;
    protected global::System.Web.UI.WebControls.PlaceHolder PlaceHolderLeaveApplication;
    protected global::System.Web.UI.WebControls.LinkButton btn_View;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl ckStatus, divEmployeeDetails, divReportType, trTime;
    protected global::System.Web.UI.WebControls.DropDownList ddlDesignation, ddlEmpCatagory, ddlEmpType, ddlGender, ddlLeaveStatus, ddlLeaveType;
    protected global::System.Web.UI.WebControls.Label lblDesignation, lblEmpCategory, lblEmpSwipe, lblEmpType, lblEmployeeId, lblEmployeeName, lblFrom, lblGender, lblLeaveReport, lblLeaveType, lblReportType, lblStatus, lblTimePeriod, lblTo;
    protected global::System.Web.UI.WebControls.RadioButton rbtNormalReport, rbtnDetails, rbtnSummary, rdoall;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator reqFromDate, reqToDate;
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    protected global::System.Web.UI.WebControls.TextBox txtEmployeeId, txtEmployeeName, txtFromDate, txtSwipeCard, txtToDate;
}
