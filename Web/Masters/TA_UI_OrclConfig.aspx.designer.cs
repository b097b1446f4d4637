//------------------------------------------------------------------------------
// Controls of TA_UI_OrclConfig.aspx that the code file does not declare.
//------------------------------------------------------------------------------

public partial class Masters_TA_UI_OrclConfig
{
    protected global::System.Web.UI.WebControls.SiteMapPath site;

    protected global::System.Web.UI.WebControls.Label lbl_Header;

    protected global::System.Web.UI.WebControls.Label lbl_Man;

    protected global::System.Web.UI.WebControls.TextBox txthostName;

    protected global::System.Web.UI.WebControls.TextBox txtPort;

    protected global::System.Web.UI.WebControls.TextBox txtServiceName;

    protected global::System.Web.UI.WebControls.TextBox txtUserName;

    protected global::System.Web.UI.WebControls.TextBox txtPwd;

    protected global::System.Web.UI.WebControls.Button btn_save;

    protected global::System.Web.UI.WebControls.Button btnTest;
}
