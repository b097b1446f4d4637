//------------------------------------------------------------------------------
// Controls of TA_UI_Transactions_PermissionAdd_Nordanix.aspx (declared in its markup).
//------------------------------------------------------------------------------

public partial class Transactions_TA_UI_Transactions_PermissionAdd_Nordanix
{
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    protected global::System.Web.UI.WebControls.Label lbl_HeaderPermission;
    protected global::System.Web.UI.WebControls.Label lbl_IndicatesMandatoryFields;
    protected global::System.Web.UI.WebControls.Label lblLoading;
    protected global::System.Web.UI.WebControls.Label lblSelectEmployee;
    protected global::System.Web.UI.WebControls.Label lblEmpId;
    protected global::System.Web.UI.WebControls.Label lblEmployeeName;
    protected global::System.Web.UI.WebControls.Label lbl_EmployeeID1;
    protected global::System.Web.UI.WebControls.Label lbl_EmployeeID;
    protected global::System.Web.UI.WebControls.Label lbl_EmployeeName1;
    protected global::System.Web.UI.WebControls.Label lbl_EmployeeName;
    protected global::System.Web.UI.WebControls.Label lbl_PermissionApplicationDate1;
    protected global::System.Web.UI.WebControls.Label lbl_PermissionApplicationDate;
    protected global::System.Web.UI.WebControls.Label lbl_PermissionDate;
    protected global::System.Web.UI.WebControls.Label lbl_PermisssionTime;
    protected global::System.Web.UI.WebControls.Label lbl_StartTime;
    protected global::System.Web.UI.WebControls.Label lbl_EndTime;
    protected global::System.Web.UI.WebControls.Label lbl_RemainingNumberofHours;
    protected global::System.Web.UI.WebControls.Label lblRemainNoOfHours;
    protected global::System.Web.UI.WebControls.Label lbl_NumberofHoursapplied;
    protected global::System.Web.UI.WebControls.Label lbl_Reason;
    protected global::System.Web.UI.WebControls.Label lbl_Error;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divAdmin;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divEmployees;
    protected global::System.Web.UI.WebControls.HiddenField Hidden1;
    protected global::System.Web.UI.WebControls.HiddenField Hidden2;
    protected global::System.Web.UI.WebControls.HiddenField hdnNoOfHours;
    protected global::System.Web.UI.WebControls.HiddenField PolicyExistsEmployees;
    protected global::System.Web.UI.WebControls.TextBox TxtPermissionDate;
    protected global::System.Web.UI.WebControls.TextBox txt_StartTime;
    protected global::System.Web.UI.WebControls.TextBox txt_EndTime;
    protected global::System.Web.UI.WebControls.TextBox txt_NumberOfHours;
    protected global::System.Web.UI.WebControls.TextBox txtReason;
    protected global::System.Web.UI.WebControls.TextBox txtApprovalCC;
    protected global::System.Web.UI.WebControls.CustomValidator cvPermissionDate;
    protected global::System.Web.UI.WebControls.CustomValidator cvFromTo;
    protected global::System.Web.UI.WebControls.CustomValidator cvToDate;
    protected global::System.Web.UI.WebControls.LinkButton btn_Search;
    protected global::System.Web.UI.WebControls.LinkButton btn_CalculateHrs;
    protected global::System.Web.UI.WebControls.LinkButton btn_add;
    protected global::System.Web.UI.WebControls.LinkButton btn_cancel;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnEmployeeId;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnRemainNoOfHours;
}
