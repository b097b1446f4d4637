public partial class Transactions_AjaxLeaveCompOff
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
