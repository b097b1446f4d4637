public partial class Master_TA_UI_MasterTransportationVehicleModify
{
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    protected global::System.Web.UI.WebControls.Label lbl_TransportationVehicle;
    protected global::System.Web.UI.WebControls.Label lbl_IndicatesMandatoryFields;
    protected global::System.Web.UI.WebControls.Label lbl_VehicleNo;
    protected global::System.Web.UI.WebControls.TextBox txtVehicleNo;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator ReqVehNo;
    protected global::System.Web.UI.WebControls.Label lbl_VehicleDescription;
    protected global::System.Web.UI.WebControls.TextBox txtVehicleDesc;
    protected global::System.Web.UI.WebControls.LinkButton btn_save;
    protected global::System.Web.UI.WebControls.LinkButton btn_Cancel;
}
