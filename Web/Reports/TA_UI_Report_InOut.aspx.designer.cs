public partial class Reports_TA_UI_Report_InOut
{
    protected global::System.Web.UI.WebControls.HiddenField Hidden1, hdnCompanyId1, hdnReportFilters;
    protected global::System.Web.UI.WebControls.Button IDTest1;
    protected global::System.Web.UI.WebControls.PlaceHolder PlaceHolderMovementsEntry;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1, reqFromDate, reqToDate;
    protected global::System.Web.UI.WebControls.LinkButton btnBack, btnSave, btn_View;
    protected global::System.Web.UI.WebControls.DropDownList ddlDesignation, ddlEmpCatagory, ddlEmpType, ddlGender, ddlShift;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divEmployeeDetails;
    protected global::System.Web.UI.WebControls.Label lblDesignation, lblEmpCategory, lblEmpSwipe, lblEmpType, lblEmployeeId, lblEmployeeInOut, lblEmployeeName, lblFrom, lblGender, lblShift, lblTimePeriod, lblTo;
    protected global::System.Web.UI.WebControls.TextBox txtEmployeeId, txtEmployeeName, txtFromDate, txtSwipeCard, txtToDate;
}
