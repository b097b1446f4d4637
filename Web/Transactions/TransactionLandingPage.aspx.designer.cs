public partial class Transactions_TransactionLandingPage {
    /// <summary>
    /// TA_uc_TransactionLeft1 control.
    /// </summary>
    protected global::UserControls_TA_uc_TransactionLeft TA_uc_TransactionLeft1;
}
