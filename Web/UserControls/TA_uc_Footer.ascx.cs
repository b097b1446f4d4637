using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Resources;
using System.Globalization;
using System.Threading;
using System.Reflection;

public partial class UserControls_TA_uc_Footer : System.Web.UI.UserControl
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string language = Convert.ToString(Session["Session_ActiveLanguage"]);
        // Before sign-in (the error page) the session has no language yet: Index's default one.
        if (language == "") language = Convert.ToString(ConfigurationManager.AppSettings["DefaultLanguage"]);
        // The language string is itself the resource set's base name inside App_GlobalResources,
        // and captions resolve for the current thread's culture.
        ResourceManager rm = new ResourceManager(language, Assembly.Load("App_GlobalResources"));
        CultureInfo ci = Thread.CurrentThread.CurrentCulture;

        lblLastLogin.Text = rm.GetString("Footer_LastLoginTime", ci);
        lblLastLogout.Text = rm.GetString("Footer_LastLogoutTime", ci);
        Label1.Text = Convert.ToString(ConfigurationManager.AppSettings["Footer_CopyRightInfo"]);
        lblFootLink.Text = "www.product-site.example";

        // A missing or empty time leaves its label as the markup set it, so no parse is tried.
        if (Session["LastLoginTime"] != null && Convert.ToString(Session["LastLoginTime"]) != "")
        {
            // With MDateFormat "dd/MM/yyyy" and MTimeFormat "HH:mm", the label follows the pattern
            // "dd/MM/yyyy HH:mm". A missing format becomes an empty format string, which .NET
            // treats as the general "G" format.
            lblLastLoginData.Text = Convert.ToDateTime(Convert.ToString(Session["LastLoginTime"])).ToString(Convert.ToString(Session["MDateFormat"])) + " " + Convert.ToDateTime(Convert.ToString(Session["LastLoginTime"])).ToString(Convert.ToString(Session["MTimeFormat"]));
        }
        if (Session["LastLogoutTime"] != null && Convert.ToString(Session["LastLogoutTime"]) != "")
        {
            lblLastLogoutData.Text = Convert.ToDateTime(Convert.ToString(Session["LastLogoutTime"])).ToString(Convert.ToString(Session["MDateFormat"])) + " " + Convert.ToDateTime(Convert.ToString(Session["LastLogoutTime"])).ToString(Convert.ToString(Session["MTimeFormat"]));
        }

    }
}
