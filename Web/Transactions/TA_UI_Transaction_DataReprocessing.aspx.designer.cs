public partial class Transactions_TA_UI_Transaction_DataReprocessing
{
    protected global::System.Web.UI.WebControls.Label lbl_Header;
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    protected global::System.Web.UI.WebControls.Label lblSelectEmployee;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl iframePopup;
    protected global::System.Web.UI.WebControls.HiddenField Hidden1;
    protected global::System.Web.UI.WebControls.Label lblLoading;
    protected global::System.Web.UI.WebControls.Panel pnlLoading;
    protected global::System.Web.UI.WebControls.Panel pnlProgress;
    protected global::System.Web.UI.WebControls.HiddenField hdnProgress;
    protected global::AjaxControlToolkit.ModalPopupExtender popupProgress;
    protected global::System.Web.UI.UpdatePanel upLeave;
    protected global::System.Web.UI.WebControls.Label lblError;
    protected global::System.Web.UI.WebControls.Label lbl_IndicatesMandatoryFields;
    protected global::System.Web.UI.WebControls.Label lbl_SelectedEmployees;
    protected global::System.Web.UI.WebControls.LinkButton btn_Add;
    protected global::System.Web.UI.WebControls.Label lbl_ScheduleFrom;
    protected global::System.Web.UI.WebControls.TextBox txt_StartDate;
    protected global::System.Web.UI.WebControls.CustomValidator CustomValidator1;
    protected global::System.Web.UI.WebControls.Label lbl_ScheduleTo;
    protected global::System.Web.UI.WebControls.TextBox txt_ToDate;
    protected global::System.Web.UI.WebControls.CustomValidator CustomValidator3;
    protected global::System.Web.UI.WebControls.Label lbl_Info;
    protected global::System.Web.UI.WebControls.LinkButton btn_Save;
    protected global::System.Web.UI.WebControls.LinkButton btn_Cancel;
    protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
    protected global::System.Web.UI.WebControls.GridView grv_Employees;
}
