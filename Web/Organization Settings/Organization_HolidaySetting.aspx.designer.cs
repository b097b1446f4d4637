//------------------------------------------------------------------------------
// Controls of Organization_HolidaySetting.aspx that the code file does not declare.
//------------------------------------------------------------------------------

public partial class Organization_Settings_Organization_HolidaySetting
{
    protected global::System.Web.UI.WebControls.SiteMapPath site;

    protected global::System.Web.UI.WebControls.Label lbl_Header;

    protected global::System.Web.UI.WebControls.Label lbl_ActiveYear;

    protected global::System.Web.UI.WebControls.HiddenField hdnYearSettingId;

    protected global::System.Web.UI.WebControls.Label lblError;

    protected global::System.Web.UI.WebControls.Label lbl_maxGolbalHoliday;

    protected global::System.Web.UI.WebControls.TextBox txt_GolbalHoliday;

    protected global::System.Web.UI.WebControls.Label lblPerYear;

    protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;

    protected global::System.Web.UI.WebControls.RangeValidator rngValidateGlobalHoliday;

    protected global::System.Web.UI.WebControls.Label lbl_MaxRestrictedHoliday1;

    protected global::System.Web.UI.WebControls.TextBox txt_YearlyHoliday;

    protected global::System.Web.UI.WebControls.Label lblPerYear2;

    protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;

    protected global::System.Web.UI.WebControls.RangeValidator rngValidateRestrictedHoliday;

    protected global::System.Web.UI.WebControls.Label lbl_definedGlobalholiday;

    protected global::System.Web.UI.WebControls.Label lbl_GlobalHoliday;

    protected global::System.Web.UI.WebControls.Label lbl_definedRestrictedHoliday;

    protected global::System.Web.UI.WebControls.Label lbl_Yearly;

    protected global::System.Web.UI.WebControls.LinkButton btn_Add;

    protected global::System.Web.UI.WebControls.Label lbl_IndicatesMandatoryFields;
}
