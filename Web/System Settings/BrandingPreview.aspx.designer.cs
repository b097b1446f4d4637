//------------------------------------------------------------------------------
// Controls of BrandingPreview.aspx that the code file does not declare.
//------------------------------------------------------------------------------

public partial class System_Settings_BrandingPreview
{
    protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::System.Web.UI.WebControls.Label lblUser;
}
