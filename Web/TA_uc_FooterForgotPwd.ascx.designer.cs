public partial class TA_uc_FooterForgotPwd {
    /// <summary>
    /// Label1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label1;
}
