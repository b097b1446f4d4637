public partial class Reports_TA_UI_Report_EmployeeInOut
{
    protected global::DevExpress.Web.ASPxGridViewExporter ASPxGridViewExporter1, ASPxgve2;
    protected global::System.Web.UI.WebControls.HiddenField Hidden1, hdnCompanyId1, hdnReportFilters;
    protected global::System.Web.UI.WebControls.PlaceHolder PlaceHolderDetailedAttendance;
    protected global::System.Web.UI.WebControls.LinkButton btnBack, btnCustWindow, btnSave, btn_Export, btn_View, lnbtnClear, lnkbtnGrid, lnkbtnpdf, lnktbnexcel;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl conHeader, divEmployeeDetails, divdateTime, trSave, trView;
    protected global::System.Web.UI.WebControls.DropDownList ddlDesignation, ddlEmpCatagory, ddlEmpType, ddlGender, ddlMonth, ddlReportBy, ddlYear;
    protected global::DevExpress.Web.ASPxGridView gvData, gvDataDetailed;
    protected global::System.Web.UI.WebControls.Label lblDateFilter, lblDesignation, lblEmpCategory, lblEmpSwipe, lblEmpType, lblEmployeeId, lblEmployeeName, lblFilter, lblFrom, lblGender, lblReport, lblReportType, lblTimePeriod, lblTo, lblreportby;
    protected global::System.Web.UI.WebControls.RadioButton rbCustom, rbThisMonth, rbThisweek, rbpreviousMonth, rbpreviousweek;
    protected global::System.Web.UI.WebControls.RadioButtonList rbReportType;
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    protected global::System.Web.UI.WebControls.TextBox txtEmployeeId, txtEmployeeName, txtFromDate, txtSwipeCard, txtToDate;
    protected global::UserControls_TA_uc_OrganizationLevels ucOrganizationLevel;
}
