//------------------------------------------------------------------------------
// Controls of Organization_AddlWeekoff_Add.aspx that the code file does not declare.
//------------------------------------------------------------------------------

public partial class Organization_Settings_Organization_AddlWeekoff_Add
{
    protected global::System.Web.UI.WebControls.SiteMapPath site;

    protected global::System.Web.UI.WebControls.Label lbl_Header;

    protected global::System.Web.UI.WebControls.Label lbl_Weekof;

    protected global::System.Web.UI.WebControls.DropDownList ddl_Day;

    protected global::System.Web.UI.WebControls.Label lbl_selectedweek;

    protected global::System.Web.UI.WebControls.DropDownList ddl_Week;

    protected global::System.Web.UI.WebControls.TreeView tvAdditionalWeeklyOff;

    protected global::System.Web.UI.WebControls.Label lblLoading;

    protected global::System.Web.UI.WebControls.LinkButton btn_Save;

    protected global::System.Web.UI.WebControls.LinkButton btn_Cancel;
}
