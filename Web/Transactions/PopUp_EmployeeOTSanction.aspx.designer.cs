public partial class Transactions_PopUp_EmployeeOTSanction
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl htmlOTpop;
    protected global::System.Web.UI.HtmlControls.HtmlLink stylebootstrap;
    protected global::System.Web.UI.HtmlControls.HtmlLink stylefontawesome;
    protected global::System.Web.UI.HtmlControls.HtmlLink styleAdminLTE;
    protected global::System.Web.UI.HtmlControls.HtmlLink stylecustom;
    protected global::System.Web.UI.HtmlControls.HtmlLink styledatepicker3;
    protected global::System.Web.UI.HtmlControls.HtmlLink styledaterangepicker;
    protected global::System.Web.UI.HtmlControls.HtmlForm aspnetForm;
    protected global::System.Web.UI.WebControls.Label lblheader;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl Div1;
    protected global::System.Web.UI.WebControls.Label lblle1;
    protected global::System.Web.UI.WebControls.GridView grv_EmployeeOTSanction;
    protected global::System.Web.UI.WebControls.LinkButton btn_Approved;
    protected global::System.Web.UI.WebControls.LinkButton btn_Forwarded;
    protected global::System.Web.UI.WebControls.LinkButton btn_Pending;
    protected global::System.Web.UI.WebControls.LinkButton btn_Reject;
}
