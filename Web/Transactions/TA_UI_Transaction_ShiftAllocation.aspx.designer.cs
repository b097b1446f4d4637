public partial class Transactions_TA_UI_Transaction_ShiftAllocation
{
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    protected global::System.Web.UI.WebControls.Label lbl_HeaderTerminal;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl ShiftAll;
    protected global::System.Web.UI.WebControls.Label lbl_TerminalDataType;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl TerminalMaster;
    protected global::System.Web.UI.WebControls.Label lbl_TerminalMaster;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl ShiftReq;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl ShiftReqApproval;
}
