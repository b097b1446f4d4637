public partial class Transactions_TA_UI_Transaction_YearClosure_Modify
{
    protected global::System.Web.UI.WebControls.Label lblYearClosureModify;
    protected global::System.Web.UI.WebControls.PlaceHolder PlaceHolderYearClosure;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divEmployeeDetails;
    protected global::System.Web.UI.WebControls.DropDownList ddlEmpCatagory;
    protected global::System.Web.UI.WebControls.DropDownList ddlEmpType;
    protected global::System.Web.UI.WebControls.LinkButton btn_View;
}
