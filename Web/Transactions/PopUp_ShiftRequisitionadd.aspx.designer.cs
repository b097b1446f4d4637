public partial class Transactions_PopUp_ShiftRequisitionadd
{
    protected global::System.Web.UI.HtmlControls.HtmlLink stylebootstrap;
    protected global::System.Web.UI.HtmlControls.HtmlLink stylefontawesome;
    protected global::System.Web.UI.HtmlControls.HtmlLink styleAdminLTE;
    protected global::System.Web.UI.HtmlControls.HtmlLink stylecustom;
    protected global::System.Web.UI.HtmlControls.HtmlLink stylefonts;
    protected global::System.Web.UI.HtmlControls.HtmlLink styleselect2;
    protected global::System.Web.UI.HtmlControls.HtmlLink styleAutocomp;
    protected global::System.Web.UI.WebControls.Label lblFilter;
    protected global::System.Web.UI.WebControls.Label lbl_IndicatesMandatoryFields;
    protected global::UserControls_TA_uc_OrgLevelFilter_Updated TA_uc_OrgLevel_Filter1;
    protected global::System.Web.UI.WebControls.Label lblEmployeeId;
    protected global::System.Web.UI.WebControls.TextBox txtEmpCodeID;
    protected global::System.Web.UI.WebControls.Label lblEmployeeName;
    protected global::System.Web.UI.WebControls.TextBox txtEmployeeName;
    protected global::System.Web.UI.WebControls.Label lblEmpCategory;
    protected global::System.Web.UI.WebControls.HiddenField hdnEmpCategory;
    protected global::System.Web.UI.WebControls.DropDownList ddlEmpCatagory;
    protected global::System.Web.UI.WebControls.Label lblEmpType;
    protected global::System.Web.UI.WebControls.DropDownList ddlEmpType;
    protected global::System.Web.UI.WebControls.Label lblReligion;
    protected global::System.Web.UI.WebControls.DropDownList ddlReligion;
    protected global::System.Web.UI.WebControls.Label lblError;
    protected global::System.Web.UI.WebControls.LinkButton butGo;
    protected global::System.Web.UI.WebControls.GridView grv_Shift;
    protected global::System.Web.UI.WebControls.LinkButton btn_done1;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl Div1;
    protected global::System.Web.UI.HtmlControls.HtmlForm aspnetForm;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl htmlShiftAllocation;
}
