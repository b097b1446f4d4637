// Controls of the nearest-shift allocation page (the first commit has no designer file for it).
public partial class Transactions_TA_UI_Transaction_NearestShiftAllocation
{
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    protected global::System.Web.UI.WebControls.Label lblShiftReport;
    protected global::System.Web.UI.WebControls.Label lblFilter;
    protected global::System.Web.UI.WebControls.HiddenField Hidden1;
    protected global::System.Web.UI.WebControls.HiddenField Hidden2;
    protected global::System.Web.UI.WebControls.Label lblTimePeriod;
    protected global::System.Web.UI.WebControls.Label lblFrom;
    protected global::System.Web.UI.WebControls.TextBox txtFromDate;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator reqFromDate;
    protected global::System.Web.UI.WebControls.Label lblTo;
    protected global::System.Web.UI.WebControls.TextBox txtToDate;
    protected global::System.Web.UI.WebControls.Label lblEmployeeName;
    protected global::System.Web.UI.WebControls.TextBox txtEmployeeName;
    protected global::System.Web.UI.WebControls.Label lblEmployeeId;
    protected global::System.Web.UI.WebControls.TextBox txtEmployeeId;
    protected global::System.Web.UI.WebControls.Label lblEmpCategory;
    protected global::System.Web.UI.WebControls.DropDownList ddlEmpCatagory;
    protected global::System.Web.UI.WebControls.Label lblEmpType;
    protected global::System.Web.UI.WebControls.DropDownList ddlEmpType;
    protected global::System.Web.UI.WebControls.Label lblDesignation;
    protected global::System.Web.UI.WebControls.DropDownList ddlDesignation;
    protected global::System.Web.UI.WebControls.Label lblGender;
    protected global::System.Web.UI.WebControls.DropDownList ddlGender;
    protected global::System.Web.UI.WebControls.Label lblShift;
    protected global::System.Web.UI.WebControls.DropDownList ddlShift;
    protected global::System.Web.UI.WebControls.LinkButton btn_View;
    protected global::System.Web.UI.WebControls.LinkButton btnSave;
    protected global::System.Web.UI.WebControls.HiddenField hdnSelectRow;
    protected global::System.Web.UI.WebControls.Label lblASIT;
    protected global::System.Web.UI.WebControls.Label lblSST;
    protected global::System.Web.UI.WebControls.Label lblNMS;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divNearestShift;
    protected global::DevExpress.Web.ASPxGridView grdNearestShift;
}
