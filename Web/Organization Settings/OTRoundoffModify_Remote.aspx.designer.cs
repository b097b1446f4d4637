//------------------------------------------------------------------------------
// Controls of OTRoundoffModify_Remote.aspx that the code file does not declare.
//------------------------------------------------------------------------------

public partial class Organization_Settings_OTRoundoffModify_Remote
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::System.Web.UI.WebControls.HiddenField hdn_OTRowCount;
}
