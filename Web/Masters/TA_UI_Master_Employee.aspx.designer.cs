//------------------------------------------------------------------------------
// Controls of TA_UI_Master_Employee.aspx (declared in its markup).
//------------------------------------------------------------------------------

public partial class Masters_TA_UI_Master_Employee
{
    protected global::DevExpress.Web.ASPxGridViewExporter ASPxGridViewExporter1;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl Search1;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl Search2;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl Search3;
    protected global::System.Web.UI.WebControls.Button btn_Add;
    protected global::System.Web.UI.WebControls.Button btn_Clear;
    protected global::System.Web.UI.WebControls.Button btn_Delete;
    protected global::System.Web.UI.WebControls.Button btn_PermanentDelete;
    protected global::System.Web.UI.WebControls.Button btn_Restore;
    protected global::System.Web.UI.WebControls.Button btn_Search;
    protected global::System.Web.UI.WebControls.Button btn_Show;
    protected global::System.Web.UI.WebControls.CheckBox chkboxRemind_PassVisa;
    protected global::System.Web.UI.WebControls.CheckBox ckb_EmailAvail;
    protected global::System.Web.UI.WebControls.CheckBox ckb_EmailNotAvail;
    protected global::System.Web.UI.WebControls.DropDownList ddlAdvanced;
    protected global::System.Web.UI.WebControls.DropDownList ddlEmpCatagory;
    protected global::System.Web.UI.WebControls.DropDownList ddlEmpType;
    protected global::System.Web.UI.WebControls.DropDownList ddlGender;
    protected global::System.Web.UI.WebControls.DropDownList ddlSwipeOpt;
    protected global::System.Web.UI.WebControls.DropDownList ddl_LeavePolicy;
    protected global::System.Web.UI.WebControls.DropDownList ddl_LeaveSancAuthority;
    protected global::System.Web.UI.WebControls.DropDownList ddl_ReportingTo;
    protected global::System.Web.UI.WebControls.DropDownList ddl_UserGroup;
    protected global::DevExpress.Web.ASPxGridView grv_EmpDetails;
    protected global::System.Web.UI.WebControls.HiddenField hdnAdvancedplus;
    protected global::System.Web.UI.WebControls.HiddenField hdnDeletedData;
    protected global::System.Web.UI.WebControls.HiddenField hdnSelectRow;
    protected global::System.Web.UI.WebControls.HyperLink hlLeavebalance;
    protected global::System.Web.UI.WebControls.HyperLink hlbulk;
    protected global::System.Web.UI.WebControls.Label lblActiveEmp;
    protected global::System.Web.UI.WebControls.Label lblAddedEmpCount;
    protected global::System.Web.UI.WebControls.Label lblAdvanced;
    protected global::System.Web.UI.WebControls.Label lblDataView;
    protected global::System.Web.UI.WebControls.Label lblEmpCategory;
    protected global::System.Web.UI.WebControls.Label lblEmpSwipe;
    protected global::System.Web.UI.WebControls.Label lblEmpSwipeCard;
    protected global::System.Web.UI.WebControls.Label lblEmpType;
    protected global::System.Web.UI.WebControls.Label lblFilter;
    protected global::System.Web.UI.WebControls.Label lblGender;
    protected global::System.Web.UI.WebControls.Label lblImportNote;
    protected global::System.Web.UI.WebControls.Label lblInActiveEmp;
    protected global::System.Web.UI.WebControls.Label lblLeavepolicy;
    protected global::System.Web.UI.WebControls.Label lblUserGroup;
    protected global::System.Web.UI.WebControls.Label lbl_EmailID;
    protected global::System.Web.UI.WebControls.Label lbl_EmployeeId;
    protected global::System.Web.UI.WebControls.Label lbl_EmployeeName;
    protected global::System.Web.UI.WebControls.Label lbl_HeaderEmployeeMaster;
    protected global::System.Web.UI.WebControls.Label lbl_LeaveSanctioninguthority;
    protected global::System.Web.UI.WebControls.Label lbl_ReportingTo;
    protected global::System.Web.UI.WebControls.Label lblbalanceEmpCount;
    protected global::System.Web.UI.WebControls.Label lbltotEmployee;
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    protected global::System.Web.UI.HtmlControls.HtmlTableRow trFiller;
    protected global::System.Web.UI.HtmlControls.HtmlTableRow trOrgLevel;
    protected global::System.Web.UI.HtmlControls.HtmlTableRow trSaveButton;
    protected global::System.Web.UI.HtmlControls.HtmlTableRow trSearchButton;
    protected global::System.Web.UI.HtmlControls.HtmlTableRow trSwipeCardNo;
    protected global::System.Web.UI.WebControls.TextBox txtEmployeeId;
    protected global::System.Web.UI.WebControls.TextBox txtPassVisaRemindDays;
    protected global::System.Web.UI.WebControls.TextBox txtSwipeCard;
    protected global::System.Web.UI.WebControls.TextBox txt_EmpName;
}
