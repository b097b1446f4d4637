//------------------------------------------------------------------------------
// Controls of TA_UI_Master_GeoAttendance.aspx (declared in its markup).
//------------------------------------------------------------------------------

public partial class Masters_TA_UI_Master_GeoAttendance
{
    protected global::System.Web.UI.WebControls.Label lbl_Header;
    protected global::System.Web.UI.WebControls.HiddenField hdnEmployeeId;
    protected global::System.Web.UI.WebControls.HiddenField hdnEmployeeAutoId;
    protected global::System.Web.UI.WebControls.HiddenField hdnDateFormat;
    protected global::System.Web.UI.WebControls.HiddenField hdnTimeFormat;
    protected global::System.Web.UI.WebControls.HiddenField hdnSelectedLat;
    protected global::System.Web.UI.WebControls.HiddenField hdnSelectedLong;
    protected global::System.Web.UI.WebControls.HiddenField hdnFencingId;
    protected global::System.Web.UI.WebControls.HiddenField hdnLatitude;
    protected global::System.Web.UI.WebControls.HiddenField hdnLongitude;
    protected global::System.Web.UI.WebControls.HiddenField hdnisValidepunch;
    protected global::System.Web.UI.WebControls.LinkButton lnkbtnClockIn;
    protected global::System.Web.UI.WebControls.LinkButton lnkbtnBreakOut;
    protected global::System.Web.UI.WebControls.LinkButton lnkbtnBreakIn;
    protected global::System.Web.UI.WebControls.LinkButton lnkbtnClockOut;
    protected global::System.Web.UI.UpdatePanel UpdGrid;
    protected global::System.Web.UI.WebControls.GridView grvAttendance;
}
