public partial class Reports_TA_UI_Report_RawDataDetails
{
    protected global::System.Web.UI.WebControls.HiddenField Hidden1;
    protected global::System.Web.UI.WebControls.TextBox txtFromDate, txtToDate, txtEmployeeName, txtEmployeeId;
    protected global::System.Web.UI.WebControls.PlaceHolder PlaceHolderLateEntry;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divEmployeeDetails;
    protected global::System.Web.UI.WebControls.LinkButton btn_View;
    protected global::System.Web.UI.WebControls.Label lblLateEntryReport, lblEmployeeName, lblEmployeeId, lblTimePeriod, lblFrom, lblTo;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator reqFromDate, reqToDate;
    protected global::System.Web.UI.WebControls.CustomValidator cvFromDate, cvToDate, cvCompareDate;
}
