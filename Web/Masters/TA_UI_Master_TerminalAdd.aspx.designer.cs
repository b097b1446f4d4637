//------------------------------------------------------------------------------
// Controls of TA_UI_Master_TerminalAdd.aspx (declared in its markup).
//------------------------------------------------------------------------------

public partial class Masters_TA_UI_Master_TerminalAdd
{
    protected global::System.Web.UI.WebControls.Label lbl_TerminalMaster;
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    protected global::System.Web.UI.WebControls.Label lbl_IndicatesMandatoryFields;
    protected global::System.Web.UI.WebControls.Label lbl_TerminalId;
    protected global::System.Web.UI.WebControls.TextBox txt_TerId;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
    protected global::System.Web.UI.WebControls.Label lbl_TerminalName;
    protected global::System.Web.UI.WebControls.TextBox txt_TerminalName;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
    protected global::System.Web.UI.WebControls.Label lbl_TerminalDescription;
    protected global::System.Web.UI.WebControls.TextBox txt_TerminalDescription;
    protected global::System.Web.UI.WebControls.Label lbl_RawDataFormat;
    protected global::System.Web.UI.WebControls.DropDownList ddl_DataFormat;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
    protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
    protected global::System.Web.UI.WebControls.LinkButton btn_save;
    protected global::System.Web.UI.WebControls.LinkButton btn_cancel;
}
