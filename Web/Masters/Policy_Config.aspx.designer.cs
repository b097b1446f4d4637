//------------------------------------------------------------------------------
// Controls of Policy_Config.aspx (declared in its markup).
//------------------------------------------------------------------------------

public partial class Masters_Policy_Config
{
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    protected global::System.Web.UI.WebControls.HiddenField hdnProcessDate;
    protected global::System.Web.UI.WebControls.CheckBox chkboxDailyRqrd;
    protected global::System.Web.UI.WebControls.CheckBox chkboxDayDeviation;
    protected global::System.Web.UI.WebControls.CheckBox chkboxWeeklyDeviation;
    protected global::System.Web.UI.WebControls.CheckBox chkboxQuarterlyDeviation;
    protected global::System.Web.UI.WebControls.CheckBox chkboxContinuousAbsent;
    protected global::System.Web.UI.WebControls.TextBox txtDailyHrs;
    protected global::System.Web.UI.WebControls.TextBox txtdayDeviation;
    protected global::System.Web.UI.WebControls.TextBox txtWeeklyDeviationHrs;
    protected global::System.Web.UI.WebControls.TextBox txtQuarterDeviationHrs;
    protected global::System.Web.UI.WebControls.TextBox txtContinuousAbsentdays;
    protected global::System.Web.UI.WebControls.TextBox txtApprovedAttendance;
    protected global::System.Web.UI.WebControls.TextBox txtboxEMPServer1;
    protected global::System.Web.UI.WebControls.TextBox txtboxEmpServer2;
    protected global::System.Web.UI.WebControls.TextBox txtboxEmpServer3;
    protected global::System.Web.UI.WebControls.TextBox txtblockingUnblocking;
    protected global::System.Web.UI.WebControls.TextBox txtlogDownloading;
    protected global::System.Web.UI.WebControls.TextBox txtuserName;
    protected global::System.Web.UI.WebControls.TextBox txtpwd;
    protected global::System.Web.UI.WebControls.TextBox txtProcessDate;
    protected global::System.Web.UI.WebControls.LinkButton btn_save;
}
