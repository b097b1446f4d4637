//------------------------------------------------------------------------------
// Controls of TA_UI_EmailSchedule.aspx (declared in its markup).
//------------------------------------------------------------------------------

public partial class Master_TA_UI_EmailSchedule
{
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    protected global::System.Web.UI.WebControls.Label lbl_EmailSchedule;
    protected global::System.Web.UI.WebControls.Label lbl_IndicatesMandatoryFields;
    protected global::System.Web.UI.WebControls.Label lblScheduleName;
    protected global::System.Web.UI.WebControls.Label lblReportName;
    protected global::System.Web.UI.WebControls.Label lblFrequency;
    protected global::System.Web.UI.WebControls.Label lblSample;
    protected global::System.Web.UI.WebControls.Label lbldailysamplevalue;
    protected global::System.Web.UI.WebControls.Label lblDayToSend;
    protected global::System.Web.UI.WebControls.Label lblDayFrom;
    protected global::System.Web.UI.WebControls.Label lblDayTo;
    protected global::System.Web.UI.WebControls.Label lblDateToSend;
    protected global::System.Web.UI.WebControls.Label lblDateFrom;
    protected global::System.Web.UI.WebControls.Label lblDateTo;
    protected global::System.Web.UI.WebControls.Label Label3;
    protected global::System.Web.UI.WebControls.Label lblEmailSendType;
    protected global::System.Web.UI.WebControls.Label lblLoginRequired;
    protected global::System.Web.UI.WebControls.Label lblSelectEmployee;
    protected global::System.Web.UI.WebControls.Label lblTimeToSend;
    protected global::System.Web.UI.WebControls.Label lblApprovalTO;
    protected global::System.Web.UI.WebControls.Label lblApprovalCC;
    protected global::System.Web.UI.WebControls.Label lblEmailTemplate;
    protected global::System.Web.UI.WebControls.Label lblSubject;
    protected global::System.Web.UI.WebControls.HiddenField hiddenTime;
    protected global::System.Web.UI.WebControls.HiddenField hdnFilters;
    protected global::System.Web.UI.WebControls.HiddenField hdnReportType;
    protected global::System.Web.UI.WebControls.HiddenField hdnCompanyId;
    protected global::System.Web.UI.WebControls.HiddenField hdnSelectRow;
    protected global::System.Web.UI.WebControls.TextBox txtScheduleName;
    protected global::System.Web.UI.WebControls.TextBox txtTimeToSendEmp;
    protected global::System.Web.UI.WebControls.TextBox txtAfter;
    protected global::System.Web.UI.WebControls.TextBox txtTimeToSend;
    protected global::System.Web.UI.WebControls.TextBox txtToemailID;
    protected global::System.Web.UI.WebControls.TextBox txtCCemailID;
    protected global::System.Web.UI.WebControls.TextBox txtSubject;
    protected global::System.Web.UI.WebControls.DropDownList ddlReportName;
    protected global::System.Web.UI.WebControls.DropDownList ddlFileType;
    protected global::System.Web.UI.WebControls.DropDownList ddlDayToSend;
    protected global::System.Web.UI.WebControls.DropDownList ddlDayFrom;
    protected global::System.Web.UI.WebControls.DropDownList ddlDayTo;
    protected global::System.Web.UI.WebControls.DropDownList ddlDateToSend;
    protected global::System.Web.UI.WebControls.DropDownList ddlDateFrom;
    protected global::System.Web.UI.WebControls.DropDownList ddlDateTo;
    protected global::System.Web.UI.WebControls.DropDownList ddlTimeOption;
    protected global::System.Web.UI.WebControls.RadioButton rbDaily;
    protected global::System.Web.UI.WebControls.RadioButton rbWeekly;
    protected global::System.Web.UI.WebControls.RadioButton rbMonthly;
    protected global::System.Web.UI.WebControls.RadioButton rbAttachment;
    protected global::System.Web.UI.WebControls.RadioButton rbLink;
    protected global::System.Web.UI.WebControls.RadioButton rbYes;
    protected global::System.Web.UI.WebControls.RadioButton rbNo;
    protected global::System.Web.UI.WebControls.RadioButton rbtnOthers;
    protected global::System.Web.UI.WebControls.RadioButton rbtnEmployee;
    protected global::System.Web.UI.WebControls.RadioButton rbtnReportingTo;
    protected global::System.Web.UI.WebControls.LinkButton btnChooseFilters;
    protected global::System.Web.UI.WebControls.LinkButton btnApprovalTO;
    protected global::System.Web.UI.WebControls.LinkButton btnApprovalCC;
    protected global::System.Web.UI.WebControls.LinkButton btnSave;
    protected global::System.Web.UI.WebControls.LinkButton btnBack;
    protected global::System.Web.UI.WebControls.LinkButton btn_Delete;
    protected global::System.Web.UI.WebControls.CheckBox chkboxReporting;
    protected global::System.Web.UI.WebControls.ObjectDataSource ObjectDataSource1;
    protected global::DevExpress.Web.ASPxGridView grv_EmailEmpDetails;
    protected global::System.Web.UI.HtmlControls.HtmlTableCell tdLoginRequired;
    protected global::System.Web.UI.HtmlControls.HtmlTextArea editor;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divTowhom;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divTimeOption;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divAfterDays;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divgrid;
}
