//------------------------------------------------------------------------------
// Controls of TA_UI_Master_TerminalView.aspx (declared in its markup).
//------------------------------------------------------------------------------

public partial class Masters_TA_UI_Master_TerminalView
{
    protected global::System.Web.UI.HtmlControls.HtmlControl htmTerminal;
    protected global::System.Web.UI.HtmlControls.HtmlLink stylebootstrap;
    protected global::System.Web.UI.HtmlControls.HtmlLink stylefontawesome;
    protected global::System.Web.UI.HtmlControls.HtmlLink styleAdminLTE;
    protected global::System.Web.UI.HtmlControls.HtmlLink stylecustom;
    protected global::System.Web.UI.HtmlControls.HtmlLink stylefonts;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.Label lbl_TerminalMaster;
    protected global::System.Web.UI.WebControls.Label lbl_TerminalId;
    protected global::System.Web.UI.WebControls.Label lbl_TerReaderID;
    protected global::System.Web.UI.WebControls.Label lbl_TerminalName1;
    protected global::System.Web.UI.WebControls.Label lbl_TerminalName;
    protected global::System.Web.UI.WebControls.Label lbl_TerminalDescription1;
    protected global::System.Web.UI.WebControls.Label lbl_TerminalDescription;
    protected global::System.Web.UI.WebControls.Label lbl_RawDataFormat1;
    protected global::System.Web.UI.WebControls.Label lbl_RawDataFormat;
    protected global::System.Web.UI.WebControls.Label lbl_DeleteStatus_Main;
    protected global::System.Web.UI.WebControls.Label lbl_DeleteStatus;
    protected global::System.Web.UI.WebControls.LinkButton btn_modify;
    protected global::System.Web.UI.WebControls.LinkButton btn_delete;
    protected global::System.Web.UI.WebControls.LinkButton btn_Restore;
    protected global::System.Web.UI.WebControls.LinkButton btn_PermanentDelete;
    protected global::System.Web.UI.WebControls.LinkButton btn_cancel;
}
