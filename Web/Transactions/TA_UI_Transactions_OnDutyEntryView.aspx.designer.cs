//------------------------------------------------------------------------------
// Controls of TA_UI_Transactions_OnDutyEntryView.aspx (declared in its markup).
//------------------------------------------------------------------------------

public partial class Transactions_TA_UI_Transactions_OnDutyEntryView
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl htmlODView;
    protected global::System.Web.UI.HtmlControls.HtmlLink stylebootstrap;
    protected global::System.Web.UI.HtmlControls.HtmlLink stylefontawesome;
    protected global::System.Web.UI.HtmlControls.HtmlLink styleAdminLTE;
    protected global::System.Web.UI.HtmlControls.HtmlLink stylecustom;
    protected global::System.Web.UI.HtmlControls.HtmlLink stylefonts;
    protected global::System.Web.UI.WebControls.HiddenField hdnEmployeeId;
    protected global::System.Web.UI.WebControls.Label lbl_Header;
    protected global::System.Web.UI.WebControls.Label lbl_EmployeeId;
    protected global::System.Web.UI.WebControls.Label lbl_EmpId;
    protected global::System.Web.UI.WebControls.Label lbl_EmployeeName;
    protected global::System.Web.UI.WebControls.Label lbl_EmpName;
    protected global::System.Web.UI.WebControls.Label lbl_OnDutyType;
    protected global::System.Web.UI.WebControls.Label lblOnDutyTypeName;
    protected global::System.Web.UI.WebControls.Label lbl_ManualTimeEntryDate;
    protected global::System.Web.UI.WebControls.Label lbl_EntryDate;
    protected global::System.Web.UI.WebControls.Label lbl_Shiftname1;
    protected global::System.Web.UI.WebControls.Label lbl_EntranceName1;
    protected global::System.Web.UI.WebControls.Label lbl_InDate1;
    protected global::System.Web.UI.WebControls.Label lbl_InDate;
    protected global::System.Web.UI.WebControls.Label lbl_InTime1;
    protected global::System.Web.UI.WebControls.Label lbl_InTime;
    protected global::System.Web.UI.WebControls.Label lbl_InPunchType1;
    protected global::System.Web.UI.WebControls.Label lbl_OutDate1;
    protected global::System.Web.UI.WebControls.Label lbl_OutDate;
    protected global::System.Web.UI.WebControls.Label lbl_OutTime1;
    protected global::System.Web.UI.WebControls.Label lbl_OutTime;
    protected global::System.Web.UI.WebControls.Label lbl_OutPunchType1;
    protected global::System.Web.UI.WebControls.Label lblFromDate1;
    protected global::System.Web.UI.WebControls.Label lblFromDate;
    protected global::System.Web.UI.WebControls.Label lblFromSession1;
    protected global::System.Web.UI.WebControls.Label lblFromSession;
    protected global::System.Web.UI.WebControls.Label lblToDate1;
    protected global::System.Web.UI.WebControls.Label lblToDate;
    protected global::System.Web.UI.WebControls.Label lblTosession1;
    protected global::System.Web.UI.WebControls.Label lblTosession;
    protected global::System.Web.UI.WebControls.Label lbl_Reason1;
    protected global::System.Web.UI.WebControls.Label lbl_Reason;
    protected global::System.Web.UI.WebControls.Label lbl_Status1;
    protected global::System.Web.UI.WebControls.Label lbl_Status;
    protected global::System.Web.UI.WebControls.Label lblEntryType;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divSingle;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divMulti;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divLeaveConversation;
    protected global::System.Web.UI.WebControls.Button btn_Modify;
    protected global::System.Web.UI.WebControls.LinkButton btn_Delete;
    protected global::System.Web.UI.WebControls.LinkButton btn_Cancel;
}
