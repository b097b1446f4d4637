//------------------------------------------------------------------------------
// Controls of TA_UI_Master_SyncEmployee_Device.aspx (declared in its markup).
//------------------------------------------------------------------------------

public partial class Masters_TA_UI_Master_SyncEmployee_Device
{
    protected global::System.Web.UI.WebControls.Label lbl_TerminalMaster;
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    protected global::System.Web.UI.WebControls.HiddenField Hidden1;
    protected global::System.Web.UI.WebControls.HiddenField Hidden2;
    protected global::System.Web.UI.WebControls.HiddenField hdnSelectRow;
    protected global::System.Web.UI.WebControls.HiddenField hdnGetAllid;
    protected global::System.Web.UI.WebControls.Label lbl_man;
    protected global::System.Web.UI.WebControls.Label lbl_TerminalId;
    protected global::System.Web.UI.WebControls.DropDownList ddl_TerminalId;
    protected global::System.Web.UI.WebControls.LinkButton btnsync;
    protected global::DevExpress.Web.ASPxGridView gv_CMITechEmployee;
    protected global::System.Web.UI.WebControls.LinkButton btn_add;
    protected global::DevExpress.Web.ASPxGridView gv_CMITechExistEmployee;
    protected global::System.Web.UI.WebControls.LinkButton btn_Update;
    protected global::System.Web.UI.WebControls.GridView gv_CMITecholdEmployee;
    protected global::System.Web.UI.WebControls.GridView gv_CMITechNewEmployee;
}
