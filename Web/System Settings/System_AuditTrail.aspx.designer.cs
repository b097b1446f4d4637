//------------------------------------------------------------------------------
// Controls of System_AuditTrail.aspx.
//------------------------------------------------------------------------------

public partial class System_Settings_System_AuditTrail
{
    protected global::System.Web.UI.WebControls.SiteMapPath site;

    protected global::System.Web.UI.WebControls.Label lbl_HeaderAuditTrail;

    protected global::System.Web.UI.WebControls.Label lblAuditTrailNotDefined;

    protected global::System.Web.UI.WebControls.GridView grvAuditTrail;

    protected global::System.Web.UI.WebControls.GridView GrvAudiTrail;

    protected global::System.Web.UI.WebControls.LinkButton btnSave;
}
