//------------------------------------------------------------------------------
// Controls of System_MultiLingual.aspx that the code file does not declare.
//------------------------------------------------------------------------------

public partial class System_Settings_System_MultiLingual
{
    protected global::System.Web.UI.WebControls.SiteMapPath site;

    protected global::System.Web.UI.WebControls.Label lbl_Header;

    protected global::System.Web.UI.WebControls.Label lbl_IndicatesMandatoryFields;

    protected global::System.Web.UI.WebControls.Label lbl_Language;

    protected global::System.Web.UI.WebControls.DropDownList ddlLanguage;

    protected global::System.Web.UI.WebControls.HiddenField hdnLanguage;

    protected global::System.Web.UI.WebControls.Button btn_Save;
}
