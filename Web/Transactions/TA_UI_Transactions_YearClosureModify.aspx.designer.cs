public partial class Transactions_TA_UI_Transactions_YearClosureModify
{
    protected System.Web.UI.WebControls.Label lbl_Header;
    protected System.Web.UI.WebControls.SiteMapPath site;
    protected System.Web.UI.WebControls.Label lblEmpSwipe;
    protected System.Web.UI.WebControls.TextBox txtSwipeCard;
    protected AjaxControlToolkit.AutoCompleteExtender acSwipeCardNo;
    protected System.Web.UI.WebControls.Label lblEmployeeName;
    protected System.Web.UI.WebControls.TextBox txtEmployeeName;
    protected AjaxControlToolkit.AutoCompleteExtender acEmpName;
    protected System.Web.UI.WebControls.Label lblEmployeeId;
    protected System.Web.UI.WebControls.TextBox txtEmployeeId;
    protected AjaxControlToolkit.AutoCompleteExtender acEmployeeId;
    protected System.Web.UI.WebControls.Label lblEmpCategory;
    protected System.Web.UI.WebControls.DropDownList ddlEmpCatagory;
    protected System.Web.UI.WebControls.Label lblEmpType;
    protected System.Web.UI.WebControls.DropDownList ddlEmpType;
    protected System.Web.UI.HtmlControls.HtmlGenericControl divEmployeeDetails;
    protected UserControls_TA_uc_OrgLevelFilter_Updated TA_uc_OrgLevel_Filter1;
    protected System.Web.UI.WebControls.PlaceHolder PlaceHolderYearClosure;
    protected System.Web.UI.WebControls.LinkButton btn_View;
    protected System.Web.UI.WebControls.LinkButton btn_Back;
    protected System.Web.UI.WebControls.LinkButton btnExportExcel;
    protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
    protected System.Web.UI.WebControls.Label lblError;
    protected System.Web.UI.WebControls.GridView grv_YearClosure;
}
