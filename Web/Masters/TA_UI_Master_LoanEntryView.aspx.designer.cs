public partial class Masters_TA_UI_Master_LoanEntryView {
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl htmlmanualView;
    protected global::System.Web.UI.HtmlControls.HtmlLink stylebootstrap;
    protected global::System.Web.UI.HtmlControls.HtmlLink stylefontawesome;
    protected global::System.Web.UI.HtmlControls.HtmlLink styleAdminLTE;
    protected global::System.Web.UI.HtmlControls.HtmlLink stylecustom;
    protected global::System.Web.UI.HtmlControls.HtmlLink stylefonts;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.Label lbl_Header;
    protected global::System.Web.UI.WebControls.Label lbl_EmployeeId;
    protected global::System.Web.UI.WebControls.Label txt_EmployeeId;
    protected global::System.Web.UI.WebControls.Label lbl_EmployeeName;
    protected global::System.Web.UI.WebControls.Label txt_EmployeeName;
    protected global::System.Web.UI.WebControls.Label lbl_loanAmount;
    protected global::System.Web.UI.WebControls.Label txt_loanAmount;
    protected global::System.Web.UI.WebControls.Label lbl_DeductionMonth;
    protected global::System.Web.UI.WebControls.Label txt_DeductionMonth;
    protected global::System.Web.UI.WebControls.Label lbl_DeductionStartMonth;
    protected global::System.Web.UI.WebControls.Label txt_DeductionStartMonth;
    protected global::System.Web.UI.WebControls.Label lbl_MonthDueAmount;
    protected global::System.Web.UI.WebControls.Label txt_MonthDueAmount;
    protected global::System.Web.UI.WebControls.Label lbl_BalanceAmount;
    protected global::System.Web.UI.WebControls.Label txt_BalanceAmount;
    protected global::System.Web.UI.WebControls.Label lbl_loanDescribtion;
    protected global::System.Web.UI.WebControls.LinkButton btn_Modify;
    protected global::System.Web.UI.WebControls.LinkButton btn_Delete;
    protected global::System.Web.UI.WebControls.LinkButton btn_Cancel;
}
