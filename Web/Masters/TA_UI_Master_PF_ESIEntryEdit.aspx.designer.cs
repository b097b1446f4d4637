public partial class Masters_TA_UI_Master_PF_ESIEntryEdit {
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    protected global::System.Web.UI.WebControls.Label lbl_HeaderPF_ESIPolicy;
    protected global::System.Web.UI.WebControls.Label lbl_IndicatesMandatoryFields;
    protected global::System.Web.UI.WebControls.Label lblCompany;
    protected global::System.Web.UI.WebControls.DropDownList ddlCompany;
    protected global::System.Web.UI.WebControls.Label lbl_PolicyName;
    protected global::System.Web.UI.WebControls.TextBox txt_PolicyName;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator reqPolicyName;
    protected global::System.Web.UI.WebControls.Label lblEmpCategory;
    protected global::System.Web.UI.WebControls.DropDownList ddlEmpCatagory;
    protected global::System.Web.UI.WebControls.Label lblEmpType;
    protected global::System.Web.UI.WebControls.DropDownList ddlEmpType;
    protected global::System.Web.UI.WebControls.Label lblGender;
    protected global::System.Web.UI.WebControls.DropDownList ddlGender;
    protected global::System.Web.UI.WebControls.Label chkPF_ESIPolicy;
    protected global::System.Web.UI.WebControls.Label Label1;
    protected global::System.Web.UI.WebControls.Label Label2;
    protected global::System.Web.UI.WebControls.Label Label4;
    protected global::System.Web.UI.WebControls.Label Label5;
    protected global::System.Web.UI.WebControls.TextBox txt_PFEmployee;
    protected global::System.Web.UI.WebControls.TextBox txt_PFEmployer;
    protected global::System.Web.UI.WebControls.TextBox txt_ESIEmployee;
    protected global::System.Web.UI.WebControls.TextBox txt_ESIEmployer;
    protected global::System.Web.UI.WebControls.LinkButton btn_save;
    protected global::System.Web.UI.WebControls.LinkButton btn_cancel;
}
