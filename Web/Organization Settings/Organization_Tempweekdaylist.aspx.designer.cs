//------------------------------------------------------------------------------
// Controls of Organization_Tempweekdaylist.aspx that the code file does not declare.
//------------------------------------------------------------------------------

public partial class Organization_Settings_Organization_Tempweekdaylist
{
    protected global::System.Web.UI.WebControls.SiteMapPath site;

    protected global::System.Web.UI.WebControls.Label lbl_Header;

    protected global::System.Web.UI.WebControls.HiddenField hdnSelectRow;

    protected global::System.Web.UI.WebControls.HiddenField hdnDeletedData;

    protected global::System.Web.UI.WebControls.HiddenField Hidden1;

    protected global::System.Web.UI.WebControls.Label lblFilter;

    protected global::System.Web.UI.WebControls.Label lblStartDate;

    protected global::UserControls_TA_uc_OrganizationLevels ucOrganizationLevel;

    protected global::System.Web.UI.WebControls.TextBox txtStartDate;

    protected global::System.Web.UI.WebControls.Label lblEndDate;

    protected global::System.Web.UI.WebControls.TextBox txtEndDate;

    protected global::System.Web.UI.WebControls.LinkButton btn_Search;

    protected global::System.Web.UI.WebControls.LinkButton btn_Clear;

    protected global::System.Web.UI.WebControls.LinkButton btn_add;

    protected global::System.Web.UI.WebControls.LinkButton btn_Delete;

    protected global::System.Web.UI.WebControls.LinkButton btn_PermanentDelete;

    protected global::System.Web.UI.WebControls.LinkButton btn_Restore;

    protected global::System.Web.UI.WebControls.ObjectDataSource ObjectDataSource1;

    protected global::DevExpress.Web.ASPxGridView grv_TempWeekDay;
}
