//------------------------------------------------------------------------------
// Controls of MapClockIn.aspx (declared in its markup).
//------------------------------------------------------------------------------

public partial class Masters_MapClockIn
{
    protected global::System.Web.UI.WebControls.Label lbl_Header;
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    protected global::System.Web.UI.WebControls.Label lblempid;
    protected global::System.Web.UI.WebControls.Label lblempidvalue;
    protected global::System.Web.UI.WebControls.Label lblCurrentloc;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblResult;
    protected global::System.Web.UI.WebControls.Label lblcurrentdatTime;
    protected global::System.Web.UI.WebControls.Label lblCurrentDate;
    protected global::System.Web.UI.WebControls.Label lbllastpunch;
    protected global::System.Web.UI.WebControls.Label lblLastPunchval;
    protected global::System.Web.UI.WebControls.LinkButton lnkbtnClockIn;
    protected global::System.Web.UI.WebControls.LinkButton lnkbtnBreakOut;
    protected global::System.Web.UI.WebControls.LinkButton lnkbtnBreakIn;
    protected global::System.Web.UI.WebControls.LinkButton lnkbtnLunchOut;
    protected global::System.Web.UI.WebControls.LinkButton lnkbtnLunchIn;
    protected global::System.Web.UI.WebControls.LinkButton lnkbtnClockOut;
}
