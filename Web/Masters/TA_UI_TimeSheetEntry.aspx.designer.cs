//------------------------------------------------------------------------------
// Controls of TA_UI_TimeSheetEntry.aspx (declared in its markup).
//------------------------------------------------------------------------------

public partial class Masters_TA_UI_TimeSheetEntry
{
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    protected global::System.Web.UI.WebControls.HiddenField hiddenTime;
    protected global::System.Web.UI.WebControls.HiddenField hdnShiftDateFormat;
    protected global::System.Web.UI.WebControls.Label lblShiftDate;
    protected global::System.Web.UI.WebControls.TextBox txtShiftDate;
    protected global::System.Web.UI.WebControls.GridView gvTaskEntry;
    protected global::System.Web.UI.WebControls.LinkButton btn_add;
    protected global::System.Web.UI.WebControls.LinkButton btnReset;
}
