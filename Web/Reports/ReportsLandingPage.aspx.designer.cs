public partial class Reports_ReportsLandingPage {
    /// <summary>
    /// TA_uc_RptLeft1 control.
    /// </summary>
    protected global::UserControls_TA_uc_RptLeft TA_uc_RptLeft1;
}
