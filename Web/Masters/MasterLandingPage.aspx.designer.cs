public partial class Masters_MasterLandingPage {
    /// <summary>
    /// TA_uc_Left1 control.
    /// </summary>
    protected global::UserControls_TA_uc_Left TA_uc_Left1;
}
