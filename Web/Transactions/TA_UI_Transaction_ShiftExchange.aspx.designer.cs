public partial class Transactions_TA_UI_Transaction_ShiftExchange
{
    protected global::System.Web.UI.WebControls.Label lbl_Header;
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    protected global::System.Web.UI.WebControls.Label lblLoading;
    protected global::System.Web.UI.WebControls.Panel pnlLoading;
    protected global::System.Web.UI.WebControls.Panel pnlProgress;
    protected global::System.Web.UI.WebControls.HiddenField hdnProgress;
    protected global::AjaxControlToolkit.ModalPopupExtender popupProgress;
    protected global::System.Web.UI.WebControls.Label lblSelectEmployee;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl iframePopup;
    protected global::System.Web.UI.WebControls.Label lbl_Mandatory;
    protected global::System.Web.UI.WebControls.Label lbl_IndicatesMandatoryFields;
    protected global::System.Web.UI.WebControls.Label lbl_Error;
    protected global::System.Web.UI.WebControls.HiddenField Hidden1;
    protected global::System.Web.UI.WebControls.Label lblCompany;
    protected global::System.Web.UI.WebControls.DropDownList ddlCompany;
    protected global::System.Web.UI.WebControls.Label lbl_Date1;
    protected global::System.Web.UI.WebControls.TextBox txt_E1Date;
    protected global::System.Web.UI.WebControls.Label lbl_Employee1Code;
    protected global::System.Web.UI.WebControls.TextBox txt_Ecode1;
    protected global::System.Web.UI.WebControls.LinkButton btn_Search;
    protected global::System.Web.UI.WebControls.Label lbl_Employee1Name;
    protected global::System.Web.UI.WebControls.TextBox txt_Emp1Name;
    protected global::System.Web.UI.WebControls.Label lbl_ActualShift1;
    protected global::System.Web.UI.WebControls.TextBox txt_E1ActualShift;
    protected global::System.Web.UI.WebControls.Label lbl_Employee2Code;
    protected global::System.Web.UI.WebControls.TextBox txt_Ecode2;
    protected global::System.Web.UI.WebControls.LinkButton btn_search2;
    protected global::System.Web.UI.WebControls.Label lbl_Employee2Name;
    protected global::System.Web.UI.WebControls.TextBox txt_Emp2Name;
    protected global::System.Web.UI.WebControls.Label lbl_ActualShift2;
    protected global::System.Web.UI.WebControls.TextBox txt_E2ActualShift;
    protected global::System.Web.UI.WebControls.Label lbl_Info;
    protected global::System.Web.UI.WebControls.LinkButton btn_Save;
    protected global::System.Web.UI.WebControls.LinkButton btn_Back;
}
