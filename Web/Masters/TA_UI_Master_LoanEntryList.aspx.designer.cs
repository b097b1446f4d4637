public partial class Masters_TA_UI_Master_LoanEntryList {
    protected global::System.Web.UI.WebControls.LinkButton lnkExcel;
    protected global::System.Web.UI.WebControls.LinkButton lnkCsv;
}
