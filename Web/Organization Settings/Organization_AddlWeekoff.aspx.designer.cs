//------------------------------------------------------------------------------
// Controls of Organization_AddlWeekoff.aspx that the code file does not declare.
//------------------------------------------------------------------------------

public partial class Organization_Settings_Organization_AddlWeekoff
{
    protected global::System.Web.UI.WebControls.SiteMapPath site;

    protected global::System.Web.UI.WebControls.Label lbl_Header;

    protected global::System.Web.UI.WebControls.HiddenField hdnSelectRow;

    protected global::System.Web.UI.WebControls.HiddenField hdnDeletedData;

    protected global::System.Web.UI.WebControls.Label lblFilter;

    protected global::System.Web.UI.WebControls.Label lbl_Weekof;

    protected global::System.Web.UI.WebControls.DropDownList ddl_Day;

    protected global::System.Web.UI.WebControls.Label lbl_selectedweek;

    protected global::System.Web.UI.WebControls.DropDownList ddl_Week;

    protected global::System.Web.UI.WebControls.LinkButton btn_Search;

    protected global::System.Web.UI.WebControls.LinkButton btn_Clear;

    protected global::System.Web.UI.WebControls.LinkButton btn_add;

    protected global::System.Web.UI.WebControls.LinkButton btn_Delete;

    protected global::System.Web.UI.WebControls.LinkButton btn_PermanentDelete;

    protected global::System.Web.UI.WebControls.LinkButton btn_Restore;

    protected global::System.Web.UI.WebControls.ObjectDataSource ObjectDataSource1;

    protected global::DevExpress.Web.ASPxGridView grv_Addl_Weekoff;
}
