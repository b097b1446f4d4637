public partial class Masters_TA_UI_Master_TaxPolicyAdd {
    protected global::System.Web.UI.WebControls.Content Content1;
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    protected global::System.Web.UI.WebControls.Label lbl_HeaderTaxPolicy;
    protected global::System.Web.UI.WebControls.Label lbl_IndicatesMandatoryFields;
    protected global::System.Web.UI.WebControls.HiddenField hdnTaxPolicyCount;
    protected global::System.Web.UI.WebControls.HiddenField hdnProfPolicyCount;
    protected global::System.Web.UI.WebControls.Label lblCompany;
    protected global::System.Web.UI.WebControls.DropDownList ddlCompany;
    protected global::System.Web.UI.WebControls.Label lbl_PolicyName;
    protected global::System.Web.UI.WebControls.TextBox txt_PolicyName;
    protected global::System.Web.UI.WebControls.Label lblEmpCategory;
    protected global::System.Web.UI.WebControls.DropDownList ddlEmpCatagory;
    protected global::System.Web.UI.WebControls.Label lblEmpType;
    protected global::System.Web.UI.WebControls.DropDownList ddlEmpType;
    protected global::System.Web.UI.WebControls.Label lblGender;
    protected global::System.Web.UI.WebControls.DropDownList ddlGender;
    protected global::System.Web.UI.WebControls.CheckBox chkTDS;
    protected global::System.Web.UI.WebControls.PlaceHolder PH_DynmCtrl;
    protected global::System.Web.UI.WebControls.LinkButton btn_AddSlab;
    protected global::System.Web.UI.WebControls.CheckBox chkProfessionalTax;
    protected global::System.Web.UI.WebControls.RadioButton rbtn_Amount;
    protected global::System.Web.UI.WebControls.RadioButton rbtn_Percentage;
    protected global::System.Web.UI.WebControls.PlaceHolder PHProfess_DynCtrl;
    protected global::System.Web.UI.WebControls.LinkButton btn_ProfessAddSlab;
    protected global::System.Web.UI.WebControls.LinkButton btn_save;
    protected global::System.Web.UI.WebControls.LinkButton btn_cancel;
}
