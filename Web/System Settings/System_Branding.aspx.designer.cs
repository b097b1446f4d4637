//------------------------------------------------------------------------------
// Controls of System_Branding.aspx that the code file does not declare.
//------------------------------------------------------------------------------

public partial class System_Settings_System_Branding
{
    protected global::System.Web.UI.WebControls.SiteMapPath site;

    protected global::System.Web.UI.WebControls.Label lblHeader_Branding;

    protected global::System.Web.UI.WebControls.Label lbl_IndicatesMandatoryFields;

    protected global::System.Web.UI.WebControls.Label lbl_CusLogo;

    protected global::System.Web.UI.WebControls.FileUpload fp_Upload;

    protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;

    protected global::System.Web.UI.WebControls.Label lbl_Error;

    protected global::System.Web.UI.WebControls.HiddenField hdnLogo;

    protected global::System.Web.UI.WebControls.Button btn_Save;

    protected global::System.Web.UI.WebControls.Button btn_Delete;
}
