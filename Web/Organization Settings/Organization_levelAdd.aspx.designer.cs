//------------------------------------------------------------------------------
// Controls of Organization_levelAdd.aspx that the code file does not declare.
//------------------------------------------------------------------------------

public partial class Organization_Settings_Organization_levelAdd
{
    protected global::System.Web.UI.WebControls.SiteMapPath site;

    protected global::System.Web.UI.WebControls.Label lblHeader;

    protected global::System.Web.UI.WebControls.Label lblFilter;

    protected global::System.Web.UI.WebControls.Label lblLeavelName;

    protected global::System.Web.UI.WebControls.TextBox txtLevelName;

    protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;

    protected global::System.Web.UI.WebControls.LinkButton btnAdd;

    protected global::System.Web.UI.WebControls.LinkButton btnCancel;

    protected global::System.Web.UI.WebControls.Label lbl_Man;
}
