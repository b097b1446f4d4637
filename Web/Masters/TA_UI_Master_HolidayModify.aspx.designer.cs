//------------------------------------------------------------------------------
// Controls of TA_UI_Master_HolidayModify.aspx that the code file does not declare.
//------------------------------------------------------------------------------

public partial class Masters_TA_UI_HolidayModify
{
    protected global::System.Web.UI.WebControls.SiteMapPath site;

    protected global::System.Web.UI.WebControls.Label lbl_HeaderHolidays;

    protected global::System.Web.UI.WebControls.Label lbl_IndicatesMandatoryFields;

    protected global::System.Web.UI.WebControls.HiddenField Hidden1;

    protected global::System.Web.UI.WebControls.Label lbl_Year;

    protected global::System.Web.UI.WebControls.Label lbl_HolidayType;

    protected global::System.Web.UI.WebControls.DropDownList ddl_Holidaytype;

    protected global::System.Web.UI.WebControls.Label lbl_From;

    protected global::System.Web.UI.WebControls.TextBox txt_HFromDate;

    protected global::System.Web.UI.WebControls.CustomValidator CustomValidator1;

    protected global::System.Web.UI.WebControls.Label lbl_To;

    protected global::System.Web.UI.WebControls.TextBox txt_HToDate;

    protected global::System.Web.UI.WebControls.CustomValidator cus_ComDate;

    protected global::System.Web.UI.WebControls.CustomValidator CustomValidator2;

    protected global::System.Web.UI.WebControls.Label lbl_HolidayDescription;

    protected global::System.Web.UI.WebControls.TextBox txt_HDescription;

    protected global::System.Web.UI.WebControls.Label lblCompanyWise;

    protected global::System.Web.UI.WebControls.RadioButton rbYes;

    protected global::System.Web.UI.WebControls.RadioButton rbNo;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divTreeview;

    protected global::System.Web.UI.WebControls.TreeView tvLevel;

    protected global::System.Web.UI.WebControls.Button btn_modify;

    protected global::System.Web.UI.WebControls.Button btn_cancel;
}
