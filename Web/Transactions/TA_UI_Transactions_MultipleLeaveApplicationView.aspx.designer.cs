public partial class Transactions_TA_UI_Transactions_MultipleLeaveApplicationView
{
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    protected global::System.Web.UI.WebControls.Label lbl_HeaderLeaveApplication;
    protected global::System.Web.UI.WebControls.Label lbl_EmployeeID;
    protected global::System.Web.UI.WebControls.Label lbl_EmployeeID1;
    protected global::System.Web.UI.WebControls.Label lbl_EmployeeName;
    protected global::System.Web.UI.WebControls.Label lbl_EmployeeName1;
    protected global::System.Web.UI.WebControls.Label LblLevelData;
    protected global::System.Web.UI.WebControls.Label lbl_Reason;
    protected global::System.Web.UI.WebControls.Label lblReason;
    protected global::System.Web.UI.WebControls.GridView grv_LeaveApplication;
    protected global::System.Web.UI.WebControls.TextBox txtReasonForCancel;
    protected global::System.Web.UI.WebControls.TextBox txtApprovalCC;
    protected global::System.Web.UI.WebControls.LinkButton btnModify;
    protected global::System.Web.UI.WebControls.LinkButton btn_Delete;
    protected global::System.Web.UI.WebControls.LinkButton btn_Cancel;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divLeaveConversation;
}
