public partial class Master_TA_UI_MasterTransportationVehicleList
{
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    protected global::System.Web.UI.WebControls.Label lbl_TransportationVehicle;
    protected global::System.Web.UI.WebControls.HiddenField hdnSelectRow;
    protected global::System.Web.UI.WebControls.HiddenField hdnDeletedData;
    protected global::System.Web.UI.WebControls.Label lblDataView;
    protected global::System.Web.UI.WebControls.LinkButton btn_add;
    protected global::System.Web.UI.WebControls.LinkButton btn_Delete;
    protected global::System.Web.UI.WebControls.LinkButton btn_PermanentDelete;
    protected global::System.Web.UI.WebControls.LinkButton btn_Restore;
    protected global::System.Web.UI.WebControls.LinkButton btn_Cancel;
    protected global::System.Web.UI.WebControls.ObjectDataSource odsList;
    protected global::DevExpress.Web.ASPxGridView GridView1;
}
