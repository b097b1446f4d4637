//------------------------------------------------------------------------------
// Controls of Organization_LevelDetails.aspx that the code file does not declare.
//------------------------------------------------------------------------------

public partial class Organization_Settings_Organization_LevelDetails
{
    protected global::System.Web.UI.WebControls.SiteMapPath site;

    protected global::System.Web.UI.WebControls.Label lblHeader;

    protected global::System.Web.UI.WebControls.Label lblHead;

    protected global::System.Web.UI.WebControls.ObjectDataSource odsChildLevel;

    protected global::System.Web.UI.WebControls.GridView grvLevel;

    protected global::System.Web.UI.WebControls.LinkButton butAdd;

    protected global::System.Web.UI.WebControls.LinkButton btn_Cancel;
}
