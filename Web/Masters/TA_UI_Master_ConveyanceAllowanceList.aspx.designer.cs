public partial class Masters_TA_UI_Master_ConveyanceAllowanceList
{
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    protected global::System.Web.UI.WebControls.Label lbl_HeaderTaxPolicy;
    protected global::System.Web.UI.WebControls.HiddenField hdnSelectRow;
    protected global::System.Web.UI.WebControls.HiddenField hdnDeletedData;
    protected global::System.Web.UI.WebControls.Label lblDataView;
    protected global::DevExpress.Web.ASPxGridView grv_PFESIPolicy;
    protected global::System.Web.UI.WebControls.LinkButton btn_Add;
    protected global::System.Web.UI.WebControls.LinkButton btn_Delete;
    protected global::System.Web.UI.WebControls.LinkButton btn_Restore;
    protected global::System.Web.UI.WebControls.LinkButton btn_PermanentDelete;
    protected global::System.Web.UI.WebControls.LinkButton btn_Cancel;
}
