public partial class Transactions_TA_UI_Transactions_YearClosureAdd
{
    protected System.Web.UI.WebControls.SiteMapPath site;
    protected System.Web.UI.WebControls.Label lbl_Header;
    protected System.Web.UI.WebControls.Label lblCompany;
    protected System.Web.UI.WebControls.DropDownList ddlCompany;
    protected System.Web.UI.WebControls.Label lbl_Year;
    protected System.Web.UI.WebControls.Label lblYearSetting;
    protected System.Web.UI.WebControls.Label lbl_SuccessiveYear;
    protected System.Web.UI.WebControls.DropDownList ddl_SuccessiveYear;
    protected System.Web.UI.WebControls.Label lbl_ClosedDate;
    protected System.Web.UI.WebControls.Label lblClosedDate;
    protected System.Web.UI.WebControls.Label lbl_IndicatesMandatoryFields;
    protected System.Web.UI.WebControls.Label lbl_Error;
    protected System.Web.UI.WebControls.LinkButton btn_Save;
    protected System.Web.UI.WebControls.LinkButton btn_Modify;
}
