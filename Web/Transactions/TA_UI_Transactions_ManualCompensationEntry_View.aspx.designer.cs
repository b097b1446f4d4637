public partial class Transactions_TA_UI_Transactions_ManualCompensationEntry_View
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl htmlLeaveView;
    protected global::System.Web.UI.HtmlControls.HtmlLink stylebootstrap;
    protected global::System.Web.UI.HtmlControls.HtmlLink stylefontawesome;
    protected global::System.Web.UI.HtmlControls.HtmlLink styleAdminLTE;
    protected global::System.Web.UI.HtmlControls.HtmlLink stylecustom;
    protected global::System.Web.UI.HtmlControls.HtmlLink stylefonts;
    protected global::System.Web.UI.WebControls.Label lblEmployeeIDLabel;
    protected global::System.Web.UI.WebControls.Label lbl_EmployeeID;
    protected global::System.Web.UI.WebControls.Label lblEmployeeNameLabel;
    protected global::System.Web.UI.WebControls.Label lbl_EmployeeName;
    protected global::System.Web.UI.WebControls.Label lblLeaveApplicationDate;
    protected global::System.Web.UI.WebControls.Label lbl_LeaveApplicationDate;
    protected global::System.Web.UI.WebControls.Label lblFromDateLabel;
    protected global::System.Web.UI.WebControls.Label lblFromDate;
    protected global::System.Web.UI.WebControls.Label lbl_InTime;
    protected global::System.Web.UI.WebControls.Label lblIntime;
    protected global::System.Web.UI.WebControls.Label lbl_outTime;
    protected global::System.Web.UI.WebControls.Label lblOuttime;
    protected global::System.Web.UI.WebControls.Label lbl_DayWorked;
    protected global::System.Web.UI.WebControls.Label lblType;
    protected global::System.Web.UI.WebControls.Label lbl_WorkedHrs;
    protected global::System.Web.UI.WebControls.Label lblWorkedHrs;
    protected global::System.Web.UI.WebControls.Label lblStatus;
    protected global::System.Web.UI.WebControls.Label lblReason;
    protected global::System.Web.UI.WebControls.Label lbl_CompOffID;
    protected global::System.Web.UI.WebControls.Button btn_Cancel;
}
