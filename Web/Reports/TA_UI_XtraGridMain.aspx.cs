/*
 * Localizes a report menu page on every request. Each load runs the base page logic, checks
 * report-page access on the first request only, and points the breadcrumb at the site map provider
 * named in session. It then builds a resource manager from the session's active language name and
 * fills four labels for the current thread culture.
 */
using System;
using System.Threading;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Resources;

public class Reports_TA_UI_XtraGridMain : Base.BasePage, System.Web.SessionState.IRequiresSessionState
{
    ResourceManager rm;

    protected Label lbl_XtraGrid;
    protected SiteMapPath site;
    protected Label lbl_EmployeeDetail;
    protected Label lbl_Attendance;
    protected Label lbl_AllSwipes;

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        // The access check runs only on the initial request, not on postbacks.
        if (!Page.IsPostBack)
        {
            CheckPages(UmsPages.Report); 
        }


        string LanguageToLoad;
        LanguageToLoad = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The session language string serves as the resource base name, and rm is rebuilt each
        // request because LoadStrings reads it next.
        rm = new ResourceManager(LanguageToLoad, System.Reflection.Assembly.Load("App_GlobalResources"));

        System.Globalization.CultureInfo ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        LoadStrings(ci);
    }


    void LoadStrings(System.Globalization.CultureInfo ci)
    {
		lbl_XtraGrid.Text = rm.GetString("Report_XtraGrid_ModuleTitle", ci);
		lbl_AllSwipes.Text = rm.GetString("Report_XtraGrid_AllSwipes", ci);
		lbl_Attendance.Text = rm.GetString("Report_XtraGrid_Attendance", ci);
		lbl_EmployeeDetail.Text = rm.GetString("Report_XtraGrid_EmployeeDetail", ci);
    }

    #region "Proeprties"

    /// <summary>
    /// These strongly typed shadows cast the context's profile and application objects.
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)base.Context.Profile;
        }
    }
    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)base.Context.ApplicationInstance;
        }
    }

    #endregion
}
