public partial class Organization_Settings_OrganizationLandingPage {
    /// <summary>
    /// TA_uc_OrganizationLeft1 control.
    /// </summary>
    protected global::UserControls_TA_uc_OrganizationLeft TA_uc_OrganizationLeft1;
}
