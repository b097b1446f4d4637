//------------------------------------------------------------------------------
// Controls of TA_UI_Transactions_ManualTimeEntryAdd.aspx (declared in its markup).
//------------------------------------------------------------------------------

public partial class Transactions_TA_UI_Transactions_ManualTimeEntryAdd
{
    protected global::System.Web.UI.WebControls.TextBox txt_EmployeeId;
    protected global::System.Web.UI.WebControls.TextBox txt_InDate;
    protected global::System.Web.UI.WebControls.TextBox txt_InTime;
    protected global::System.Web.UI.WebControls.DropDownList ddlInPunchType;
    protected global::System.Web.UI.WebControls.TextBox txt_OutDate;
    protected global::System.Web.UI.WebControls.TextBox txt_OutTime;
    protected global::System.Web.UI.WebControls.DropDownList ddlOutPunchType;
    protected global::System.Web.UI.WebControls.TextBox txt_Reason;
    protected global::System.Web.UI.WebControls.Button btn_Save;
    protected global::System.Web.UI.WebControls.Button btn_Cancel;
}
