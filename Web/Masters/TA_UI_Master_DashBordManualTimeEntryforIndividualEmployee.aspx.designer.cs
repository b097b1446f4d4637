//------------------------------------------------------------------------------
// Controls of TA_UI_Master_DashBordManualTimeEntryforIndividualEmployee.aspx (declared in its markup).
//------------------------------------------------------------------------------

public partial class Masters_TA_UI_Master_DashBordManualTimeEntryforIndividualEmployee
{
    protected global::System.Web.UI.WebControls.Label lbl_Header;
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    protected global::System.Web.UI.WebControls.HiddenField Hidden1;
    protected global::System.Web.UI.WebControls.HiddenField Hidden2;
    protected global::System.Web.UI.WebControls.HiddenField hiddenTime;
    protected global::System.Web.UI.WebControls.HiddenField hdn_InTerminal;
    protected global::System.Web.UI.WebControls.HiddenField hdn_OutTerminal;
    protected global::System.Web.UI.WebControls.HiddenField hdn_InPunchType;
    protected global::System.Web.UI.WebControls.HiddenField hdn_OutPunchType;
    protected global::System.Web.UI.WebControls.Label lbl_IndicatesMandatoryFields;
    protected global::System.Web.UI.WebControls.Label lblLoading;
    protected global::System.Web.UI.WebControls.Label lblFilter;
    protected global::System.Web.UI.WebControls.Label lblSelectEmployee;
    protected global::System.Web.UI.WebControls.Label lbl_EntryDate;
    protected global::System.Web.UI.WebControls.DropDownList ddlEntranceName;
    protected global::System.Web.UI.WebControls.RadioButton rbnIn;
    protected global::System.Web.UI.WebControls.DropDownList ddlInTerminals;
    protected global::System.Web.UI.WebControls.DropDownList ddlINpunch;
    protected global::System.Web.UI.WebControls.DropDownList ddlOutTerminals;
    protected global::System.Web.UI.WebControls.DropDownList ddlOutpunch;
    protected global::System.Web.UI.WebControls.TextBox txt_Reason;
    protected global::System.Web.UI.WebControls.LinkButton btn_ShiftIN;
    protected global::System.Web.UI.WebControls.LinkButton btn_BreakOut;
    protected global::System.Web.UI.WebControls.LinkButton btn_BreakIN;
    protected global::System.Web.UI.WebControls.LinkButton btn_ShiftOut;
}
