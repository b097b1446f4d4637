public partial class Reports_TA_UI_XGReportEmployeeDetail
{
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    protected global::System.Web.UI.WebControls.HiddenField Hidden1;
    protected global::System.Web.UI.WebControls.Label lblEmployeeDetailsReport, lblFilter, lblEmployeeName, lblEmployeeId, lblEmpCategory, lblEmpType,
        lblDesignation, lblGender, lblStatus, lblEmpSwipe, lblEmpSwipeCard, lblTimePeriod, lblDateFilter, lblFrom, lblTo, lblExportPrinting;
    protected global::System.Web.UI.WebControls.TextBox txtEmployeeName, txtEmployeeId, txtSwipeCard, txtFromDate, txtToDate;
    protected global::System.Web.UI.WebControls.DropDownList ddlEmpCatagory, ddlEmpType, ddlDesignation, ddlGender, ddlStatus, ddlSwipeOpt;
    protected global::System.Web.UI.WebControls.RadioButton rbCustom, rbThisweek, rbThisMonth, rbpreviousweek, rbpreviousMonth, rbtnPortrait, rbtnLandscape;
    protected global::System.Web.UI.WebControls.CustomValidator cvFromDate, cvToDate, cvCompareDate;
    protected global::System.Web.UI.WebControls.LinkButton btn_View, butBack, btnCustWindow, btnExportToResponse, btnExportToExcel;
    protected global::DevExpress.Web.ASPxGridView grv_EmpDetails;
    protected global::DevExpress.Web.ASPxGridViewExporter ASPxGridViewExporter1;
}
