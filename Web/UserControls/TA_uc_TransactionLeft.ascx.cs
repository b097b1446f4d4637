/*
 * Puts the HTML menu markup held in Session["TransLeftMenu"] into the mnu element, and sends the
 * user to the index page when no active language is in session.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Resources;
using System.Reflection;
using System.Globalization;
using System.Threading;

public partial class UserControls_TA_uc_TransactionLeft : System.Web.UI.UserControl
{
    private ResourceManager rm;
    private CultureInfo ci;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["Session_ActiveLanguage"] == null)
        {
            // Response.Redirect(string) ends the response, so the menu code below does not run.
            Response.Redirect("../index.aspx");
        }
        else
        {
            string sLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
            rm = new ResourceManager(sLanguage, Assembly.Load("App_GlobalResources"));

            ci = Thread.CurrentThread.CurrentCulture;
        }

        // A missing or empty session value leaves mnu with its markup content.
        if (Convert.ToString(Session["TransLeftMenu"]) != "")
        {
            mnu.InnerHtml = Convert.ToString(Session["TransLeftMenu"]);
        }
    }

}
