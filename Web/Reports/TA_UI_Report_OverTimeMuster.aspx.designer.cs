public partial class Reports_TA_UI_Report_OverTimeMuster {


    protected global::System.Web.UI.WebControls.Label lblReport;


    protected global::System.Web.UI.WebControls.SiteMapPath site;


    protected global::System.Web.UI.HtmlControls.HtmlGenericControl conHeader;


    protected global::System.Web.UI.WebControls.Label lblFilter;


    protected global::System.Web.UI.WebControls.Label Label1;


    protected global::System.Web.UI.WebControls.HiddenField Hidden1;


    protected global::System.Web.UI.WebControls.HiddenField hdnReportFilters;


    protected global::System.Web.UI.WebControls.HiddenField hdnReportType1;


    protected global::System.Web.UI.WebControls.HiddenField hdnCompanyId1;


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


    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divEmployeeDetails;


    protected global::System.Web.UI.WebControls.Label lblDateFilter;


    protected global::System.Web.UI.WebControls.RadioButton rbCustom;


    protected global::System.Web.UI.WebControls.RadioButton rbpreviousweek;


    protected global::System.Web.UI.WebControls.RadioButton rbThisweek;


    protected global::System.Web.UI.WebControls.RadioButton rbpreviousMonth;


    protected global::System.Web.UI.WebControls.RadioButton rbThisMonth;


    protected global::System.Web.UI.WebControls.Label lblTimePeriod;


    protected global::System.Web.UI.WebControls.Label lblFrom;


    protected global::System.Web.UI.WebControls.TextBox txtFromDate;


    protected global::System.Web.UI.WebControls.RequiredFieldValidator regFromDate;


    protected global::System.Web.UI.WebControls.Label lblTo;


    protected global::System.Web.UI.WebControls.TextBox txtToDate;


    protected global::System.Web.UI.WebControls.CustomValidator cus_ToDate;


    protected global::System.Web.UI.WebControls.CustomValidator cus_ComToDate;


    protected global::System.Web.UI.WebControls.RequiredFieldValidator reqToDate;


    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divdateTime;


    protected global::UserControls_TA_uc_OrganizationLevels ucOrganizationLevel;


    protected global::System.Web.UI.WebControls.PlaceHolder PlaceHolderDetailedAttendance;


    protected global::System.Web.UI.UpdatePanel upOrgLevel;


    protected global::System.Web.UI.WebControls.LinkButton lnkbtnGrid;


    protected global::System.Web.UI.HtmlControls.HtmlGenericControl trView;


    protected global::System.Web.UI.WebControls.LinkButton lnktbnexcel;


    protected global::System.Web.UI.WebControls.LinkButton lnkbtnpdf;


    protected global::DevExpress.Web.ASPxGridView gvData;


    protected global::DevExpress.Web.ASPxGridViewExporter ASPxGridViewExporter1;


    protected global::System.Web.UI.UpdatePanel UpdatePanel1;


    protected global::System.Web.UI.WebControls.LinkButton lnkbtnExportExcel1;


    protected global::System.Web.UI.WebControls.LinkButton lnkbtnExportpdf1;


    protected global::DevExpress.Web.ASPxGridView gvDataDetailed;


    protected global::DevExpress.Web.ASPxGridViewExporter ASPxgve2;


    protected global::System.Web.UI.UpdatePanel UpdatePanel2;
}
