/*
 * Code-behind for a page that, on each load, runs the base page load, builds a resource manager
 * from the session's active language, and points the site map control at the session's provider.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using BusinessAccessLayer;
using BusinessEntity;
public partial class Organization_Settings_Organization_LeaveSettings : Base.BasePage
{
    System.Resources.ResourceManager rm;
    LeaveSettingsEventData_Angler objLeaveSettingsEventData = new LeaveSettingsEventData_Angler();
    ShiftEvenData objShift = new ShiftEvenData();
    string gstrUserGroupName = string.Empty;
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // The session must hold this key, or ToString throws on null.
        string culture = Session["Session_ActiveLanguage"].ToString();
        // The language value serves as the resource base name within App_GlobalResources.
        rm = new System.Resources.ResourceManager(culture, System.Reflection.Assembly.Load("App_GlobalResources"));
        var UICulture = System.Threading.Thread.CurrentThread.CurrentCulture;

        // Convert.ToString turns a missing provider into an empty string instead of throwing.
        this.site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
    }

    protected new System.Web.Profile.DefaultProfile Profile => (System.Web.Profile.DefaultProfile) this.Context.Profile;
    protected new ASP.global_asax ApplicationInstance => (ASP.global_asax) this.Context.ApplicationInstance;

}
