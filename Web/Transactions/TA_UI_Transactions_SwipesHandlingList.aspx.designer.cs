//------------------------------------------------------------------------------
// Controls of TA_UI_Transactions_SwipesHandlingList.aspx (declared in its markup).
//------------------------------------------------------------------------------

public partial class Transactions_TA_UI_Transactions_SwipesHandlingList
{
    protected global::System.Web.UI.WebControls.Label lblDiscrepancyReport;
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    protected global::System.Web.UI.WebControls.Label lbl_IndicatesMandatoryFields;
    protected global::System.Web.UI.WebControls.HiddenField Hidden1;
    protected global::System.Web.UI.WebControls.HiddenField hiddenTime;
    protected global::System.Web.UI.WebControls.Label lblFilter;
    protected global::System.Web.UI.WebControls.PlaceHolder PlaceHolderDiscrepancy;
    protected global::UserControls_TA_uc_OrgLevel_Filter ucOrgLevelFilter;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divEmployeeDetails;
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
    protected global::System.Web.UI.WebControls.Label lblTimePeriod;
    protected global::System.Web.UI.WebControls.Label lblFrom;
    protected global::System.Web.UI.WebControls.TextBox txtFromDate;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator reqFromDate;
    protected global::System.Web.UI.WebControls.CustomValidator cus_FromDate;
    protected global::System.Web.UI.WebControls.Label lblTo;
    protected global::System.Web.UI.WebControls.TextBox txtToDate;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator reqToDate;
    protected global::System.Web.UI.WebControls.CustomValidator cus_ToDate;
    protected global::System.Web.UI.WebControls.CustomValidator cus_ComToDate;
    protected global::System.Web.UI.WebControls.Label lblSwipesType;
    protected global::System.Web.UI.WebControls.DropDownList ddlSwipesType;
    protected global::System.Web.UI.WebControls.Label lblVoidUnVoid;
    protected global::System.Web.UI.WebControls.DropDownList ddlVoidUnVoid;
    protected global::System.Web.UI.WebControls.LinkButton btn_View;
    protected global::System.Web.UI.WebControls.Label lblDataView;
}
