public partial class Transactions_TA_UI_Transactions_MultipleLeaveApplicationModify
{
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    protected global::System.Web.UI.WebControls.Label lbl_HeaderLeaveApplication;
    protected global::System.Web.UI.WebControls.Label lblIndicatesMandatoryFields;
    protected global::System.Web.UI.WebControls.Label lblEmployeeId;
    protected global::System.Web.UI.WebControls.Label lblEmployeeIdData;
    protected global::System.Web.UI.WebControls.Label lblEmployeeName;
    protected global::System.Web.UI.WebControls.Label lblEmployeeNameData;
    protected global::System.Web.UI.WebControls.Label lblReason;
    protected global::System.Web.UI.WebControls.Label lblPreviousReason;
    protected global::System.Web.UI.WebControls.RadioButton rbtnP;
    protected global::System.Web.UI.WebControls.RadioButton rbtnUPWI;
    protected global::System.Web.UI.WebControls.RadioButton rbtnUPWOI;
    protected global::System.Web.UI.WebControls.ListBox lstInformTo;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divIntimationType;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divLeaveConversation;
    protected global::System.Web.UI.WebControls.GridView grdFYLeave;
    protected global::System.Web.UI.WebControls.GridView grdCMLeave;
    protected global::System.Web.UI.WebControls.GridView gvTestGrid;
    protected global::System.Web.UI.WebControls.TextBox txtReason;
    protected global::System.Web.UI.WebControls.TextBox txtApprovalCC;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnEmployeeId;
    protected global::System.Web.UI.WebControls.LinkButton btnAdd;
    protected global::System.Web.UI.WebControls.LinkButton btnCancel;
}
