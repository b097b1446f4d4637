public partial class Reports_TA_UI_GReport_LatePunctuality
{
    protected global::System.Web.UI.WebControls.Label lblShift, lblEmpCategory, lblEmpType, lblFrom, lblTo;
    protected global::System.Web.UI.WebControls.PlaceHolder PlaceHolderPuntuality;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divEmployeeDetails;
    protected global::System.Web.UI.WebControls.TextBox txtEmployeeId, txtEmployeeName, txtFromDate, txtToDate;
    protected global::System.Web.UI.WebControls.DropDownList ddlShift, ddlEmpCatagory, ddlEmpType;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator reqFromDate, reqToDate;
    protected global::System.Web.UI.WebControls.CustomValidator cvFromDate, cvToDate, cvCompareDate;
    protected global::System.Web.UI.WebControls.LinkButton btn_View;
}
