public partial class Reports_TA_UI_Report_CanteenReport
{
    protected global::System.Web.UI.WebControls.HiddenField Hidden1, hdnReportFilters;
    protected global::System.Web.UI.WebControls.PlaceHolder PlaceHolderMovementsEntry;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1, reqFromDate, reqToDate;
    protected global::System.Web.UI.WebControls.LinkButton btn_Export, btn_View;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl conHeader, divEmployeeDetails, divdateTime;
    protected global::System.Web.UI.WebControls.DropDownList ddlDesignation, ddlEmpCatagory, ddlEmpType, ddlGender, ddlOccasionTypes, ddlShift;
    protected global::System.Web.UI.WebControls.Label lblCanteenReport, lblDateFilter, lblDesignation, lblEmpCategory, lblEmpType, lblEmployeeId, lblEmployeeName, lblFilter, lblFrom, lblGender, lblOccasiontypes, lblShift, lblTimePeriod, lblTo, lbl_ReportType;
    protected global::System.Web.UI.WebControls.RadioButton rbCustom, rbThisMonth, rbThisweek, rbpreviousMonth, rbpreviousweek;
    protected global::System.Web.UI.WebControls.RadioButtonList rbReportType;
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    protected global::System.Web.UI.WebControls.TextBox txtEmployeeId, txtEmployeeName, txtFromDate, txtToDate;
}
