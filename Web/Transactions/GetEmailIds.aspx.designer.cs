//------------------------------------------------------------------------------
// Controls of Transactions/GetEmailIds.aspx (declared in its markup).
//------------------------------------------------------------------------------

public partial class Transactions_GetEmailIds
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl Tran_htmlGetEmail;
    protected global::System.Web.UI.HtmlControls.HtmlLink stylebootstrap;
    protected global::System.Web.UI.HtmlControls.HtmlLink stylefontawesome;
    protected global::System.Web.UI.HtmlControls.HtmlLink styleAdminLTE;
    protected global::System.Web.UI.HtmlControls.HtmlLink stylecustom;
    protected global::System.Web.UI.HtmlControls.HtmlLink stylefonts;
    protected global::System.Web.UI.HtmlControls.HtmlLink styleselect2;
    protected global::System.Web.UI.HtmlControls.HtmlLink styleGrid;
    protected global::System.Web.UI.HtmlControls.HtmlLink styleAutocomp;
    protected global::System.Web.UI.HtmlControls.HtmlForm aspnetForm;
    protected global::System.Web.UI.WebControls.Label lblEmployeeCode;
    protected global::System.Web.UI.WebControls.Label lblEmployeeName;
    protected global::System.Web.UI.WebControls.Label lblError;
    protected global::System.Web.UI.WebControls.TextBox txtEmployeeCode;
    protected global::System.Web.UI.WebControls.TextBox txtEmployeeName;
    protected global::System.Web.UI.WebControls.TextBox txtAddCC;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl Grid;
    protected global::System.Web.UI.WebControls.GridView grv_Employee;
    protected global::System.Web.UI.WebControls.LinkButton btn_Go;
    protected global::System.Web.UI.WebControls.LinkButton btnAddCC;
    protected global::System.Web.UI.WebControls.LinkButton btn_Ok;
    protected global::System.Web.UI.WebControls.LinkButton btn_Back;
}
