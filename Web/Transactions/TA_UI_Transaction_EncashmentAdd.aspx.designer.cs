public partial class Transactions_TA_UI_Transaction_Enchasement
{
    protected global::System.Web.UI.WebControls.Label lbl_Header;
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    protected global::System.Web.UI.WebControls.Label lbl_IndicatesMandatoryFields;
    protected global::System.Web.UI.WebControls.HiddenField hdnEmployeeId;
    protected global::System.Web.UI.WebControls.HiddenField hdnLeaveTypeId;
    protected global::System.Web.UI.WebControls.HiddenField hdnRemainingNoOfDays;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divEmployees;
    protected global::System.Web.UI.WebControls.Label lbl_Code;
    protected global::System.Web.UI.WebControls.Label lbl_EmpCode;
    protected global::System.Web.UI.WebControls.Label lbl_Name;
    protected global::System.Web.UI.WebControls.Label lbl_EmpName;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divAdmin;
    protected global::System.Web.UI.WebControls.PlaceHolder PlaceHolder1;
    protected global::System.Web.UI.WebControls.Label lbl_EmployeeNames;
    protected global::System.Web.UI.WebControls.DropDownList ddlEmployeeNames;
    protected global::System.Web.UI.WebControls.LinkButton btnSearch;
    protected global::System.Web.UI.WebControls.Label lblLoading;
    protected global::System.Web.UI.WebControls.Label lbl_LeaveType;
    protected global::System.Web.UI.WebControls.DropDownList ddl_Leavetype;
    protected global::System.Web.UI.WebControls.Label lbl_Nodays;
    protected global::System.Web.UI.WebControls.TextBox txt_RemainingNoOfDays;
    protected global::System.Web.UI.WebControls.Label lbl_Numberofdaysapp;
    protected global::System.Web.UI.WebControls.TextBox txt_Numberofdays;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
    protected global::System.Web.UI.WebControls.RangeValidator RangeValidator1;
    protected global::System.Web.UI.WebControls.Label lbl_Reason;
    protected global::System.Web.UI.WebControls.TextBox txtReason;
    protected global::System.Web.UI.WebControls.LinkButton btn_Save;
    protected global::System.Web.UI.WebControls.LinkButton btn_Back;
}
