public partial class Masters_TA_UI_Master_ShiftRoasterModify {
    protected global::System.Web.UI.WebControls.Content Content1;
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    protected global::System.Web.UI.WebControls.Label lbl_Header;
    protected global::System.Web.UI.WebControls.Label lbl_IndicatesMandatoryFields;
    protected global::System.Web.UI.WebControls.Label lblCompany;
    protected global::System.Web.UI.WebControls.Label lblCompanyName;
    protected global::System.Web.UI.WebControls.Label lbl_RoasterName;
    protected global::System.Web.UI.WebControls.TextBox txt_RoasterName;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
    protected global::System.Web.UI.WebControls.Label lbl_Nopatterns;
    protected global::System.Web.UI.WebControls.DropDownList ddl_Nopatterns;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
    protected global::System.Web.UI.WebControls.Label lbl_Patterns;
    protected global::System.Web.UI.WebControls.Panel tbl_ShiftRoaster;
    protected global::System.Web.UI.WebControls.LinkButton btn_Save;
    protected global::System.Web.UI.WebControls.LinkButton btn_Back;
}
