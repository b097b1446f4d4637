//------------------------------------------------------------------------------
// Controls of System_DateTimeFormat.aspx that the code file does not declare.
//------------------------------------------------------------------------------

public partial class System_Settings_System_DateTimeFormat
{
    protected global::System.Web.UI.WebControls.SiteMapPath site;

    protected global::System.Web.UI.WebControls.Label lbl_HeaderDateandTimeFormat;

    protected global::System.Web.UI.WebControls.Label lbl_DateFormat;

    protected global::System.Web.UI.WebControls.RadioButton rbtnddmmyyyy;

    protected global::System.Web.UI.WebControls.RadioButton rbtnmdyy;

    protected global::System.Web.UI.WebControls.RadioButton rbtnmmddyy;

    protected global::System.Web.UI.WebControls.RadioButton rbtnmmddyyyy;

    protected global::System.Web.UI.WebControls.RadioButton rbtnyymmdd;

    protected global::System.Web.UI.WebControls.RadioButton rbtnyyyymmdd;

    protected global::System.Web.UI.WebControls.RadioButton rbtnddmmmyy;

    protected global::System.Web.UI.WebControls.Label lbl_TimeFormat;

    protected global::System.Web.UI.WebControls.RadioButton rbtnhmmsstt;

    protected global::System.Web.UI.WebControls.RadioButton rbtnhhmmsstt;

    protected global::System.Web.UI.WebControls.RadioButton rbtnHmmss;

    protected global::System.Web.UI.WebControls.RadioButton rbtnHHmmss;

    protected global::System.Web.UI.WebControls.Button btn_Add;
}
