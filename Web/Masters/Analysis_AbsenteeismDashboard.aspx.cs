/*
 * Serves the absenteeism dashboard page. Each load runs the base page load, builds a resource
 * manager named by the session's active language and reads the current thread culture. The menu
 * setup and the copy of the session date format into a hidden field happen only on the first load.
 * Every load then passes the user's session identity and date format to the browser as a global
 * ABS_CONTEXT object for client script to read.
 */
using System;
using System.Web.UI.WebControls;

public class Masters_Analysis_AbsenteeismDashboard : Base.BasePage
{
    protected HiddenField hdnDateFormat;
    protected UserControls_TA_uc_OrgLevelFilter_Updated_WithoutMandatory ucOrgFilter;
    protected TextBox absFromDate;
    protected TextBox absToDate;

    private cls_Common objcommon = new cls_Common(); System.Resources.ResourceManager rm;
    System.Globalization.CultureInfo ci;

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        string Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new System.Resources.ResourceManager(Language, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;

        if (!Page.IsPostBack)
        {
            objcommon.menu("Analysis_AbsenteeismDashboard", "0");
            hdnDateFormat.Value = Convert.ToString(Session["IDateFormat"]);
        }
        // Runs on every request: a startup script is not kept across a postback, so it is registered again.
        SetUserContext();
    }

    private void SetUserContext()
    {
        // Convert.ToString turns a missing session entry into an empty string, so the Replace
        // calls below work even when a value is absent.
        string empId = Convert.ToString(Session["EmpAutoID"]);
        string empCode = Convert.ToString(Session["EmployeeId"]);
        string levelRights = Convert.ToString(Session["LevelRights"]);
        string userGroup = Convert.ToString(Session["UserGroupName"]);
        string dateFormat = Convert.ToString(Session["IDateFormat"]);

        // Single quotes are stripped before each value goes inside a single-quoted JavaScript
        // literal, so a quote cannot end the literal early; a group name O'Neil becomes ONeil.
        string ctxScript =
            "window.ABS_CONTEXT = {" +
            "  empId: '" + empId.Replace("'", "") + "'," +
            "  empCode: '" + empCode.Replace("'", "") + "'," +
            "  levelRights: '" + levelRights.Replace("'", "") + "'," +
            "  userGroup: '" + userGroup.Replace("'", "") + "'," +
            "  dateFormat: '" + dateFormat.Replace("'", "") + "'" +
            "};";

        // The fixed key ABS_CTX registers the script once per page, and true makes ASP.NET wrap it
        // in script tags.
        Page.ClientScript.RegisterStartupScript(this.GetType(), "ABS_CTX", ctxScript, true);
    }
}
