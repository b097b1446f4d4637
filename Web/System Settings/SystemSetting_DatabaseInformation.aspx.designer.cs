//------------------------------------------------------------------------------
// Controls of SystemSetting_DatabaseInformation.aspx that the code file does not declare.
//------------------------------------------------------------------------------

public partial class System_Settings_SystemSetting_DatabaseInformation
{
    protected global::System.Web.UI.WebControls.SiteMapPath site;

    protected global::System.Web.UI.WebControls.Label lbl_Header;

    protected global::System.Web.UI.WebControls.Label lblServerName;

    protected global::System.Web.UI.WebControls.Label lblServerNameData;

    protected global::System.Web.UI.WebControls.Label lblDatabaseName;

    protected global::System.Web.UI.WebControls.Label lblDBNameData;

    protected global::System.Web.UI.WebControls.Label lblVersionName;

    protected global::System.Web.UI.WebControls.Label lblDBVersion;

    protected global::System.Web.UI.WebControls.Label lblApplicationVersionName;

    protected global::System.Web.UI.WebControls.Label lblApplicationVersion;
}
