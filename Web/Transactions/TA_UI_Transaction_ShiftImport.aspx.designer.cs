public partial class Transactions_TA_UI_Transaction_ShiftImport
{
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    protected global::System.Web.UI.WebControls.Label lbl_Header;
    protected global::System.Web.UI.WebControls.Label lblImportFilePath;
    protected global::System.Web.UI.WebControls.FileUpload fup_ShiftImport;
    protected global::System.Web.UI.WebControls.Label lblWeeklyOffDays;
    protected global::System.Web.UI.WebControls.CheckBoxList lstWeeklyOffDays;
    protected global::System.Web.UI.WebControls.CheckBox chkSkip;
    protected global::System.Web.UI.WebControls.LinkButton btn_Upload;
    protected global::System.Web.UI.WebControls.LinkButton btn_Template;
    protected global::System.Web.UI.WebControls.LinkButton btn_Cancel;
    protected global::DevExpress.Web.ASPxGridView grvImportDetails;
}
