public partial class Transactions_TA_UI_Transactions_LeaveSanction
{
    protected global::System.Web.UI.WebControls.Label lbl_Header;
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    protected global::System.Web.UI.WebControls.Label lblFilter;
    protected global::System.Web.UI.WebControls.HiddenField Hidden1;
    protected global::System.Web.UI.WebControls.Label lbl_IndicatesMandatoryFields;
    protected global::System.Web.UI.WebControls.Label lbl_EmployeeName;
    protected global::System.Web.UI.WebControls.TextBox txt_EmpName;
    protected global::AjaxControlToolkit.AutoCompleteExtender acEmpName;
    protected global::System.Web.UI.WebControls.Label lbl_EmployeeId;
    protected global::System.Web.UI.WebControls.TextBox txtEmployeeId;
    protected global::AjaxControlToolkit.AutoCompleteExtender acEmployeeId;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl trEmployeeDetails;
    protected global::System.Web.UI.WebControls.Label lbl_From;
    protected global::System.Web.UI.WebControls.TextBox txtFromDate;
    protected global::System.Web.UI.WebControls.Label lbl_To;
    protected global::System.Web.UI.WebControls.TextBox txtToDate;
    protected global::System.Web.UI.WebControls.CustomValidator cus_ComDate;
    protected global::System.Web.UI.WebControls.Label lblEmpSwipe;
    protected global::System.Web.UI.WebControls.TextBox txtSwipeCard;
    protected global::AjaxControlToolkit.AutoCompleteExtender acSwipeCardNo;
    protected global::System.Web.UI.WebControls.Label lbl_Status;
    protected global::System.Web.UI.WebControls.DropDownList ddlStatus;
    protected global::UserControls_TA_uc_OrgLevelFilter_Updated TA_UC_Organisation;
    protected global::System.Web.UI.WebControls.LinkButton btn_View;
}
