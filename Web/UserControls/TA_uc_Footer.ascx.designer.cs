public partial class UserControls_TA_uc_Footer {
    /// <summary>
    /// lblLastLogin control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblLastLogin;
    
    /// <summary>
    /// lblLastLoginData control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblLastLoginData;
    
    /// <summary>
    /// lblLastLogout control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblLastLogout;
    
    /// <summary>
    /// lblLastLogoutData control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblLastLogoutData;
    
    /// <summary>
    /// Label1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label1;
    
    /// <summary>
    /// lblFootLink control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblFootLink;
}
