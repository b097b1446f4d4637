//------------------------------------------------------------------------------
// Controls of ImportEmployee.aspx (declared in its markup).
//------------------------------------------------------------------------------

public partial class System_Settings_ImportEmployee
{
    protected global::System.Web.UI.WebControls.Button btnDelete;
    protected global::System.Web.UI.WebControls.Button btnTemplate;
    protected global::System.Web.UI.WebControls.Button btn_Upload;
    protected global::System.Web.UI.WebControls.FileUpload fp_ImportFilePath;
    protected global::System.Web.UI.WebControls.GridView gvImportMaster;
    protected global::System.Web.UI.WebControls.Label lblActiveEmp;
    protected global::System.Web.UI.WebControls.Label lblAddedEmpCount;
    protected global::System.Web.UI.WebControls.Label lblImportNote;
    protected global::System.Web.UI.WebControls.Label lblInActiveEmp;
    protected global::System.Web.UI.WebControls.Label lbl_ImportEmployeeHeader;
    protected global::System.Web.UI.WebControls.Label lbl_ImportFilePath;
    protected global::System.Web.UI.WebControls.Label lbl_IndicatesMandatoryFields;
    protected global::System.Web.UI.WebControls.Label lbl_Type;
    protected global::System.Web.UI.WebControls.Label lblbalanceEmpCount;
    protected global::System.Web.UI.WebControls.Label lbltotEmployee;
    protected global::System.Web.UI.WebControls.RadioButtonList rblType;
    protected global::System.Web.UI.WebControls.SiteMapPath site;
}
