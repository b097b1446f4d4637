public partial class Transactions_TA_UI_Transactions_ManualCompensationEntry
{
    protected global::System.Web.UI.WebControls.Label lbl_Header;
    protected global::System.Web.UI.WebControls.HiddenField Hidden1;
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    protected global::System.Web.UI.WebControls.Label lblFilter;
    protected global::System.Web.UI.WebControls.Label lblDataView;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl iframePopup;
    protected global::System.Web.UI.WebControls.Label lblEmpSwipe;
    protected global::System.Web.UI.WebControls.TextBox txtSwipeCard;
    protected global::System.Web.UI.WebControls.Label lbl_EmployeeName;
    protected global::System.Web.UI.WebControls.TextBox txt_EmpName;
    protected global::AjaxControlToolkit.AutoCompleteExtender acEmpName;
    protected global::System.Web.UI.WebControls.Label lbl_EmployeeId;
    protected global::System.Web.UI.WebControls.TextBox txtEmployeeId;
    protected global::AjaxControlToolkit.AutoCompleteExtender acEmployeeId;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divAdmin;
    protected global::System.Web.UI.WebControls.Label lblTimePeriod;
    protected global::System.Web.UI.WebControls.Label lblStartDate;
    protected global::System.Web.UI.WebControls.TextBox txtStartDate;
    protected global::System.Web.UI.WebControls.Label lblEndDate;
    protected global::System.Web.UI.WebControls.TextBox txtEndDate;
    protected global::System.Web.UI.WebControls.Label lbl_Error;
    protected global::System.Web.UI.WebControls.LinkButton btn_Search;
    protected global::System.Web.UI.WebControls.LinkButton btn_Clear;
    protected global::System.Web.UI.WebControls.HiddenField hdnSelectRow;
    protected global::System.Web.UI.WebControls.HiddenField hdnGetAllid;
    protected global::DevExpress.Web.ASPxGridView gvCompensationList;
    protected global::System.Web.UI.WebControls.ObjectDataSource ObjectDataSource1;
    protected global::System.Web.UI.WebControls.ObjectDataSource ObjectDataSource2;
    protected global::System.Web.UI.WebControls.LinkButton btn_Add;
    protected global::System.Web.UI.WebControls.Button btn_Cancel;
}
