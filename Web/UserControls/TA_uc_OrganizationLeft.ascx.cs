/*
 * Shows the organisation section's left menu by copying the HTML stored under the session key
 * OrgLeftMenu into the mnu element. When the session has no language, the user is sent to the
 * index page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Resources;
using System.Threading;
using System.Globalization;
using System.Reflection;

public partial class UserControls_TA_uc_OrganizationLeft : System.Web.UI.UserControl
{
    ResourceManager rm;
    CultureInfo ci;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["Session_ActiveLanguage"] == null)
        {
            // Response.Redirect with only a URL ends the response, so the menu code below is not
            // reached.
            Response.Redirect("../index.aspx");
        }
        else
        {
            string language = Convert.ToString(Session["Session_ActiveLanguage"]);
            rm = new ResourceManager(language, Assembly.Load("App_GlobalResources"));
            ci = Thread.CurrentThread.CurrentCulture;
        }
             

        // An empty or missing menu string leaves mnu's markup unchanged.
        if (Convert.ToString(Session["OrgLeftMenu"]) != "")
        {
            mnu.InnerHtml = Convert.ToString(Session["OrgLeftMenu"]);
        }

    }
}
