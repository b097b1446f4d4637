using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public partial class Transactions_TA_UI_Transactions_PermissionSanctionModify
{
    protected Label lbl_Header;
    protected SiteMapPath site;
    protected Label lbl_IndicatesMandatoryFields;
    protected Label lblLoading;
    protected Panel pnlLoading;
    protected Panel pnlProgress;
    protected HiddenField hdnProgress;
    protected AjaxControlToolkit.ModalPopupExtender popupProgress;
    protected UpdatePanel upLeave;
    protected Label lbl_empid;
    protected Label lblempid;
    protected Label lbl_EmpName;
    protected Label lbl_EmployeeName;
    protected Label lbl_Permissiondate;
    protected Label lblPermissionDate;
    protected Label lbl_PermissionFromTime;
    protected Label lblPermissionFromTime;
    protected Label lbl_PermissionToTime;
    protected Label lblPermissionToTime;
    protected Label lbl_Reason;
    protected Label lblReason;
    protected Label lbl_Remarks;
    protected TextBox txtRemarks;
    protected HtmlGenericControl divLeaveConversation;
    protected HtmlGenericControl divComments;
    protected Label lblStatus;
    protected RadioButton rbApproved;
    protected RadioButton rbForwarded;
    protected RadioButton rbPending;
    protected RadioButton rbRejected;
    protected Label lbl_Error;
    protected LinkButton btn_Save;
    protected LinkButton btn_Cancel;
}
