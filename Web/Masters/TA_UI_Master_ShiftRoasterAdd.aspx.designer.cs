public partial class Masters_TA_UI_Master_ShiftRoasterAdd {
    protected global::System.Web.UI.WebControls.DropDownList ddlCompany;
    protected global::System.Web.UI.WebControls.TextBox txt_RoasterName;
    protected global::System.Web.UI.WebControls.DropDownList ddl_Nopatterns;
    protected global::System.Web.UI.WebControls.Repeater rptPatterns;
    protected global::System.Web.UI.WebControls.LinkButton btn_Save;
}
