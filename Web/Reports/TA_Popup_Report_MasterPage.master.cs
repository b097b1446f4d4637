/*
 * Picks page text direction and stylesheets for report popup pages from the session's active
 * language. On every load, the session value names a resource set in the App_GlobalResources
 * assembly. That set's "Direction" string becomes the html element's dir attribute. The same value
 * then chooses between right-to-left and left-to-right stylesheet links. It also stores a grid
 * stylesheet path and a site map provider name in session.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Globalization;
using System.Resources;
using System.Reflection;
using System.Threading;


public partial class Reports_TA_Popup_Report_MasterPage : System.Web.UI.MasterPage
{
    #region Objects

    /// <summary>
    /// Rebuilt on each loadcss call from the session language, so it always matches the current
    /// request.
    /// </summary>
    private System.Resources.ResourceManager rm;

    #endregion

    #region methods
    private void loadcss()
    {
        string strCmpName;
        // The session value is used as the resource base name, for example
        // "Resources.Resource_AR".
        strCmpName = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new System.Resources.ResourceManager(strCmpName, Assembly.Load("App_GlobalResources"));
        // Direction is looked up for the thread's current culture, so it comes from that culture's
        // resources or their fallback.
        CultureInfo ci = Thread.CurrentThread.CurrentCulture;
        MasReportHtml.Attributes.Add("dir", rm.GetString("Direction", ci));
        // Only this exact name selects right-to-left files; every other language gets the
        // left-to-right set.
        if (strCmpName == ("Resources.Resource_AR"))
        {

            stylebootstrap.Href = "../bootstrap/css/bootstrap-rtl.min.css";
            stylefontawesome.Href = "../bootstrap/font-awesome/css/font-awesome-rtl.css";
            stylebuild.Href = "../bootstrap/font-awesome/css/build-rtl.css";
            stylejvectormap.Href = "../plugins/jvectormap/jquery-jvectormap-1.2.2-rtl.css";
            styleAdminLTE.Href = "../dist/css/AdminLTE.min-rtl.css";
            styleallskins.Href = "../dist/css/_all-skins.min-rtl.css";
            stylecustom.Href = "../dist/css/custom-rtl.css";
            // The fonts file is the same in both branches.
            stylefonts.Href = "../dist/css/fonts.css";
            styledatepicker3.Href = "../plugins/datepicker/datepicker3-rtl.css";
            styledaterangepicker.Href = "../plugins/daterangepicker/daterangepicker-bs3-rtl.css";
            styleProgressBar.Href = "../css/ProgressBar-rtl.css";
            styleselect2.Href = "../plugins/select2/select2.min-rtl.css";
            styleAutocomp.Href = "../bootstrap/css/autoCompleteNew-rtl.css";
            // Kept in session, so these values last for the user's later requests.
            Session["GridCSS"] = "../bootstrap/css/GridView-rtl.css";
            Session["SiteMapProvider"] = "Arabic";

        }
        else
        {
            stylebootstrap.Href = "../bootstrap/css/bootstrap.min.css";
            stylefontawesome.Href = "../bootstrap/font-awesome/css/font-awesome.css";
            stylebuild.Href = "../bootstrap/font-awesome/css/build.css";
            stylejvectormap.Href = "../plugins/jvectormap/jquery-jvectormap-1.2.2.css";
            styleAdminLTE.Href = "../dist/css/AdminLTE.min.css";
            styleallskins.Href = "../dist/css/_all-skins.min.css";
            stylecustom.Href = "../dist/css/custom.css";
            stylefonts.Href = "../dist/css/fonts.css";
            styledatepicker3.Href = "../plugins/datepicker/datepicker3.css";
            styledaterangepicker.Href = "../plugins/daterangepicker/daterangepicker-bs3.css";
            styleProgressBar.Href = "../css/ProgressBar.css";
            styleselect2.Href = "../plugins/select2/select2.min.css";
            styleAutocomp.Href = "../bootstrap/css/autoCompleteNew.css";
            Session["GridCSS"] = "../bootstrap/css/GridView.css";
            Session["SiteMapProvider"] = "English";

        }
    }
    #endregion
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs on postbacks too, so the links follow the current session language.
        loadcss();
    }
}
