public partial class Transactions_TA_UI_Transactions_LeavePermissionView
{
    protected global::System.Web.UI.WebControls.Label lbl_Header;
    protected global::System.Web.UI.WebControls.Label lblEmployeeId;
    protected global::System.Web.UI.WebControls.Label lblEmployeeIdData;
    protected global::System.Web.UI.WebControls.Label lbl_EmpName;
    protected global::System.Web.UI.WebControls.Label lbl_EmployeeName;
    protected global::System.Web.UI.WebControls.Label lbl_PermissionApplicationDate1;
    protected global::System.Web.UI.WebControls.Label lbl_PermissionApplicationDate;
    protected global::System.Web.UI.WebControls.Label lbl_Permissiondate;
    protected global::System.Web.UI.WebControls.Label lblPermissionDate;
    protected global::System.Web.UI.WebControls.Label lbl_PermissionFromTime;
    protected global::System.Web.UI.WebControls.Label lblPermissionFromTime;
    protected global::System.Web.UI.WebControls.Label lbl_PermissionToTime;
    protected global::System.Web.UI.WebControls.Label lblPermissionToTime;
    protected global::System.Web.UI.WebControls.Label lbl_AppliedHours;
    protected global::System.Web.UI.WebControls.Label lblAppliedHours;
    protected global::System.Web.UI.WebControls.Label lbl_Reason;
    protected global::System.Web.UI.WebControls.Label lblReason;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divLeaveConversation;
    protected global::System.Web.UI.WebControls.Label lbl_Remarks;
    protected global::System.Web.UI.WebControls.Label lblRemarks;
    protected global::System.Web.UI.WebControls.Label lbl_Status;
    protected global::System.Web.UI.WebControls.Label lblStatus;
    protected global::System.Web.UI.WebControls.Label lbl_Error;
    protected global::System.Web.UI.WebControls.Label lblReasonForCancel;
    protected global::System.Web.UI.WebControls.TextBox txtReasonForCancel;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvReasonForCancel;
    protected global::System.Web.UI.WebControls.Label lblApprovalCC;
    protected global::System.Web.UI.WebControls.TextBox txtApprovalCC;
    protected global::System.Web.UI.WebControls.Button btnApprovalCC;
    protected global::System.Web.UI.WebControls.Button btnModify;
    protected global::System.Web.UI.WebControls.Button btn_Delete;
    protected global::System.Web.UI.WebControls.Button btnBack;
    protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
}
