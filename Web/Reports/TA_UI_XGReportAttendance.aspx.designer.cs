public partial class Reports_TA_UI_XGReportAttendance
{
    protected global::System.Web.UI.WebControls.LinkButton butBack, btnExportToResponse, btnExportToExcel, btn_View, btnCustWindow;
    protected global::System.Web.UI.WebControls.Label lblDateFilter, lblEmployeeDetailsReport, lblEmpSwipe, lblEmployeeName, lblEmployeeId, lblDesignation, lblGender, lblTimePeriod, lblFrom, lblTo, lblFilter, lblExportPrinting;
    protected global::System.Web.UI.WebControls.RadioButton rbCustom, rbpreviousMonth, rbpreviousweek, rbThisMonth, rbThisweek, rbtnLandscape, rbtnPortrait;
    protected global::DevExpress.Web.ASPxGridViewExporter ASPxGridViewExporter1;
    protected global::System.Web.UI.WebControls.TextBox txtFromDate, txtToDate, txtEmpId, txtEmployeeName;
    protected global::System.Web.UI.WebControls.DropDownList ddlDesignation, ddlGender;
    protected global::DevExpress.Web.ASPxGridView attendanceASPxGridView;
    protected global::System.Web.UI.WebControls.HiddenField Hidden1;
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    protected global::System.Web.UI.WebControls.CustomValidator cvFromDate, cvToDate, cvCompareDate;
}
