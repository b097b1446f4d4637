public partial class Reports_TA_UI_Report_DeviationReport
{
    protected global::DevExpress.Web.ASPxGridViewExporter ASPxGridViewExporter1;
    protected global::System.Web.UI.WebControls.HiddenField Hidden1;
    protected global::System.Web.UI.WebControls.PlaceHolder PlaceHolderDetailedAttendance;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl conHeader, divEmployeeDetails, divdateTime, trView;
    protected global::System.Web.UI.WebControls.DropDownList ddlDesignation, ddlEmpCatagory, ddlEmpType, ddlGender;
    protected global::DevExpress.Web.ASPxGridView gvData;
    protected global::System.Web.UI.WebControls.Label lblDateFilter, lblDesignation, lblEmpCategory, lblEmpType, lblEmployeeId, lblEmployeeName, lblFilter, lblFrom, lblGender, lblReport, lblTimePeriod, lblTo;
    protected global::System.Web.UI.WebControls.LinkButton lnkbtnGrid, lnkbtnpdf, lnktbnexcel;
    protected global::System.Web.UI.WebControls.RadioButton rbCustom, rbThisMonth, rbThisweek, rbpreviousMonth, rbpreviousweek;
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    protected global::System.Web.UI.WebControls.TextBox txtEmployeeId, txtEmployeeName, txtFromDate, txtToDate;
}
