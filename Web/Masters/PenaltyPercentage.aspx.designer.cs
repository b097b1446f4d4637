public partial class Masters_PenaltyPercentage
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
