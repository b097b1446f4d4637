public partial class Reports_TA_UI_Report_PayRoll
{
    protected global::System.Web.UI.WebControls.DropDownList ddlEmpCatagory, ddlEmpType, ddlDuration, ddlGender, ddlDesignation;
    protected global::System.Web.UI.WebControls.Label lblFilter, lblPayrollReport, lblEmployeeName, lblEmployeeId, lblEmpCategory, lblEmpType, lblDuration, lblEmpSwipe, lblDesignation, lblGender, lbl_Mandatory;
    protected global::System.Web.UI.WebControls.LinkButton btn_View;
    protected global::System.Web.UI.WebControls.TextBox txtEmployeeName, txtEmployeeId, txtSwipeCard;
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    protected global::System.Web.UI.WebControls.PlaceHolder PlaceHolderPayRoll;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divEmployeeDetails;
}
