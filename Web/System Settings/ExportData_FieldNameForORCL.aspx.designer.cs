//------------------------------------------------------------------------------
// Controls of ExportData_FieldNameForORCL.aspx.
//------------------------------------------------------------------------------

public partial class System_Settings_ExportData_FieldNameForORCL
{
    protected global::System.Web.UI.HtmlControls.HtmlForm aspnetForm;

    protected global::System.Web.UI.WebControls.Label lbl_Header;

    protected global::System.Web.UI.WebControls.Label lblCompany;

    protected global::System.Web.UI.WebControls.DropDownList ddlCompany;

    protected global::System.Web.UI.WebControls.Label lblDateFormat;

    protected global::System.Web.UI.WebControls.DropDownList ddlDateFormat;

    protected global::System.Web.UI.WebControls.Label lblTimeFormat;

    protected global::System.Web.UI.WebControls.DropDownList ddlTimeFormat;

    protected global::System.Web.UI.WebControls.Label lblDateTimeFormat;

    protected global::System.Web.UI.WebControls.DropDownList ddlDateTimeFormat;

    protected global::System.Web.UI.WebControls.Label lblXMLTag;

    protected global::System.Web.UI.WebControls.Label lblRootName;

    protected global::System.Web.UI.WebControls.TextBox txtRootName;

    protected global::System.Web.UI.WebControls.Label lblFirstChildName;

    protected global::System.Web.UI.WebControls.TextBox txtFirstChildName;

    protected global::System.Web.UI.WebControls.GridView gvFieldData;

    protected global::System.Web.UI.WebControls.LinkButton btnSave;

    protected global::System.Web.UI.WebControls.Button btnClear;

    protected global::System.Web.UI.WebControls.LinkButton btnCancel;
}
