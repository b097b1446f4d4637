public partial class Transactions_TA_UI_Transaction_Discrepancy
{
    // Mono's System.Web has no HtmlElement; its parser makes an HtmlGenericControl of the <html> tag.
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl htmlDiscrepancyPop;
    protected global::System.Web.UI.HtmlControls.HtmlLink stylebootstrap;
    protected global::System.Web.UI.HtmlControls.HtmlLink stylefontawesome;
    protected global::System.Web.UI.HtmlControls.HtmlLink styleAdminLTE;
    protected global::System.Web.UI.HtmlControls.HtmlLink stylecustom;
    protected global::System.Web.UI.HtmlControls.HtmlLink stylefonts;
    protected global::System.Web.UI.WebControls.Label lblDiscrepancyReport;
    protected global::System.Web.UI.WebControls.HiddenField hiddenTime;
    protected global::System.Web.UI.WebControls.HiddenField hid1;
    protected global::System.Web.UI.WebControls.HiddenField hidTime1;
    protected global::System.Web.UI.WebControls.HiddenField hid2;
    protected global::System.Web.UI.WebControls.HiddenField hidTime2;
    protected global::System.Web.UI.WebControls.HiddenField hid3;
    protected global::System.Web.UI.WebControls.HiddenField hidTime3;
    protected global::System.Web.UI.WebControls.HiddenField hid4;
    protected global::System.Web.UI.WebControls.HiddenField hidTime4;
    protected global::System.Web.UI.WebControls.HiddenField hid5;
    protected global::System.Web.UI.WebControls.HiddenField hidTime5;
    protected global::System.Web.UI.WebControls.HiddenField hid6;
    protected global::System.Web.UI.WebControls.HiddenField hidTime6;
    protected global::System.Web.UI.WebControls.HiddenField hid7;
    protected global::System.Web.UI.WebControls.HiddenField hidTime7;
    protected global::System.Web.UI.WebControls.HiddenField hid8;
    protected global::System.Web.UI.WebControls.HiddenField hidTime8;
    protected global::System.Web.UI.WebControls.HiddenField hid9;
    protected global::System.Web.UI.WebControls.HiddenField hidTime9;
    protected global::System.Web.UI.WebControls.HiddenField hid10;
    protected global::System.Web.UI.WebControls.HiddenField hidTime10;
    protected global::System.Web.UI.WebControls.GridView grd;
    protected global::System.Web.UI.WebControls.Button btnSave;
}
