public partial class Reports_TA_UI_Report_LeavePolicyNotAllocated
{
    protected global::System.Web.UI.WebControls.HiddenField Hidden1;
    protected global::System.Web.UI.WebControls.PlaceHolder PlaceHolderShiftAllocation;
    protected global::System.Web.UI.WebControls.LinkButton btn_Export;
    protected global::System.Web.UI.WebControls.LinkButton btn_View;
    protected global::System.Web.UI.WebControls.DropDownList ddlDesignation;
    protected global::System.Web.UI.WebControls.DropDownList ddlEmpCatagory;
    protected global::System.Web.UI.WebControls.DropDownList ddlEmpType;
    protected global::System.Web.UI.WebControls.DropDownList ddlGender;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divEmployeeDetails;
    protected global::System.Web.UI.WebControls.Label lblDateFilter;
    protected global::System.Web.UI.WebControls.Label lblDesignation;
    protected global::System.Web.UI.WebControls.Label lblEmpCategory;
    protected global::System.Web.UI.WebControls.Label lblEmpSwipe;
    protected global::System.Web.UI.WebControls.Label lblEmpType;
    protected global::System.Web.UI.WebControls.Label lblEmployeeId;
    protected global::System.Web.UI.WebControls.Label lblEmployeeName;
    protected global::System.Web.UI.WebControls.Label lblFilter;
    protected global::System.Web.UI.WebControls.Label lblFrom;
    protected global::System.Web.UI.WebControls.Label lblGender;
    protected global::System.Web.UI.WebControls.Label lblLeavePolicyNotAllocated_Header;
    protected global::System.Web.UI.WebControls.Label lblTimePeriod;
    protected global::System.Web.UI.WebControls.Label lblTo;
    protected global::System.Web.UI.WebControls.RadioButton rbCustom;
    protected global::System.Web.UI.WebControls.RadioButton rbThisMonth;
    protected global::System.Web.UI.WebControls.RadioButton rbThisweek;
    protected global::System.Web.UI.WebControls.RadioButton rbpreviousMonth;
    protected global::System.Web.UI.WebControls.RadioButton rbpreviousweek;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator reqFromDate;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator reqToDate;
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    protected global::System.Web.UI.WebControls.TextBox txtEmployeeId;
    protected global::System.Web.UI.WebControls.TextBox txtEmployeeName;
    protected global::System.Web.UI.WebControls.TextBox txtFromDate;
    protected global::System.Web.UI.WebControls.TextBox txtSwipeCard;
    protected global::System.Web.UI.WebControls.TextBox txtToDate;
}
