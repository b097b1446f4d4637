public partial class Master_TA_UI_MasterTransportationMappingList
{
    protected global::System.Web.UI.WebControls.LinkButton btn_add;
    protected global::System.Web.UI.WebControls.LinkButton btn_cancel;
}
