/*
 * Fills the report pages' left menu from HTML markup held in session, after redirecting visitors
 * without an active language to the index page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Resources;
using System.Globalization;
using System.Threading;
using System.Reflection;

public partial class UserControls_TA_uc_RptLeft : System.Web.UI.UserControl
{
    ResourceManager rm;
    CultureInfo ci;
    protected void Page_Load(object sender, EventArgs e)
    {


        if (Session["Session_ActiveLanguage"] == null)
        {
            Response.Redirect("../index.aspx");
        }
        else
        {
            string languageName = Convert.ToString(Session["Session_ActiveLanguage"]);
            // The language string names the resource set to load from the App_GlobalResources
            // assembly.
            rm = new ResourceManager(languageName, Assembly.Load("App_GlobalResources"));
            ci = Thread.CurrentThread.CurrentCulture;

        }
        // An absent key yields an empty string, leaving the menu's markup unchanged.
        if (Convert.ToString(Session["ReportLeftMenu"]) != "")
        {
            mnu.InnerHtml = Convert.ToString(Session["ReportLeftMenu"]);
        }
    }


}
