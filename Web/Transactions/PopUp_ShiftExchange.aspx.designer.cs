// Controls of the PopUp_ShiftExchange pop-up (the first commit has no designer file for it).
public partial class Transactions_PopUp_ShiftExchange
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl htmlSelectEmpPop;
    protected global::System.Web.UI.HtmlControls.HtmlLink stylebootstrap;
    protected global::System.Web.UI.HtmlControls.HtmlLink stylefontawesome;
    protected global::System.Web.UI.HtmlControls.HtmlLink styleAdminLTE;
    protected global::System.Web.UI.HtmlControls.HtmlLink stylecustom;
    protected global::System.Web.UI.HtmlControls.HtmlLink stylefonts;
    protected global::System.Web.UI.HtmlControls.HtmlLink styleselect2;
    protected global::System.Web.UI.HtmlControls.HtmlLink styleProgressBar;
    protected global::System.Web.UI.HtmlControls.HtmlLink styleAutocomp;
    protected global::System.Web.UI.HtmlControls.HtmlForm aspnetForm;
    protected global::System.Web.UI.ScriptManager scPopup;
    protected global::System.Web.UI.WebControls.Label lblFilter;
    protected global::System.Web.UI.WebControls.Label lbl_Man;
    protected global::System.Web.UI.WebControls.HiddenField hdnTxtField;
    protected global::System.Web.UI.WebControls.HiddenField hdnEmployeeCodeId;
    protected global::System.Web.UI.WebControls.Label lblEmployeeId;
    protected global::System.Web.UI.WebControls.TextBox txtEmployeeId;
    protected global::System.Web.UI.WebControls.Label lblEmployeeName;
    protected global::System.Web.UI.WebControls.TextBox txtEmployeeName;
    protected global::System.Web.UI.WebControls.Label lblEmpCategory;
    protected global::System.Web.UI.WebControls.DropDownList ddlEmpCatagory;
    protected global::System.Web.UI.WebControls.Label lblEmpType;
    protected global::System.Web.UI.WebControls.DropDownList ddlEmpType;
    protected global::System.Web.UI.WebControls.Label lbl_Error;
    protected global::System.Web.UI.WebControls.LinkButton butGo;
    protected global::System.Web.UI.WebControls.GridView grv_Shift;
    protected global::System.Web.UI.WebControls.LinkButton btn_done1;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divShift;
    protected global::AjaxControlToolkit.AutoCompleteExtender acEmployeeId;
}
