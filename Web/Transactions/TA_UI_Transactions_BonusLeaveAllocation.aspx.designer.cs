public partial class Transactions_TA_UI_Transactions_BonusLeaveAllocation
{
    protected global::System.Web.UI.WebControls.Label lblBonusLeave;
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    protected global::System.Web.UI.WebControls.Label lblFilter;
    protected global::System.Web.UI.WebControls.Label lbl_IndicatesMandatoryFields;
    protected global::UserControls_TA_uc_OrgLevelFilter_Updated TA_uc_OrgLevel_Filter1;
    protected global::System.Web.UI.WebControls.Label lblEmployeeName;
    protected global::System.Web.UI.WebControls.TextBox txtEmployeeName;
    protected global::System.Web.UI.WebControls.Label lblEmployeeId;
    protected global::System.Web.UI.WebControls.TextBox txtEmployeeId;
    protected global::System.Web.UI.WebControls.Label lblEmpSwipe;
    protected global::System.Web.UI.WebControls.TextBox txtSwipeCard;
    protected global::System.Web.UI.WebControls.Label lblEmpCategory;
    protected global::System.Web.UI.WebControls.DropDownList ddlEmpCatagory;
    protected global::System.Web.UI.WebControls.Label lblEmpType;
    protected global::System.Web.UI.WebControls.DropDownList ddlEmpType;
    protected global::System.Web.UI.WebControls.LinkButton btn_View;
    protected global::System.Web.UI.WebControls.Label lblLoading;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divEmployeeGrid;
    protected global::System.Web.UI.WebControls.GridView gvEmpBonusLeave;
    protected global::System.Web.UI.WebControls.LinkButton btn_Save;
}
