//------------------------------------------------------------------------------
// Controls of System_ChangePassword.aspx that the code file does not declare.
//------------------------------------------------------------------------------

public partial class System_Settings_System_ChangePassword
{
    protected global::System.Web.UI.WebControls.SiteMapPath site;

    protected global::System.Web.UI.WebControls.Label lbl_Header;

    protected global::System.Web.UI.WebControls.Label lblMandatory;

    protected global::System.Web.UI.WebControls.Label lbl_OldPass;

    protected global::System.Web.UI.WebControls.TextBox txt_OldPassword;

    protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;

    protected global::System.Web.UI.WebControls.Label lbl_Newpass;

    protected global::System.Web.UI.WebControls.TextBox txt_NewPassword;

    protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;

    protected global::System.Web.UI.WebControls.Label lbl_ConfirmPassword;

    protected global::System.Web.UI.WebControls.TextBox txt_ConfirmPassword;

    protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;

    protected global::System.Web.UI.WebControls.CompareValidator CompareValidator1;

    protected global::System.Web.UI.WebControls.Button btn_Add;

    protected global::System.Web.UI.WebControls.Button btn_Cancel;

    protected global::System.Web.UI.WebControls.Label lblImportant;

    protected global::System.Web.UI.WebControls.Label lblChangePassCon1;

    protected global::System.Web.UI.WebControls.Label lblChangePassCon2;

    protected global::System.Web.UI.WebControls.Label lblChangePassCon3;
}
