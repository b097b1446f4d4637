using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Configuration;
using System.Web.Mail;
using System.Resources;
using System.Threading;
using System.Reflection;
using System.Globalization;

public partial class TA_uc_FooterMain : System.Web.UI.UserControl
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string SelectedLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The session value is the resource base name, such as Resources.Resource_AR as tested in
        // the main menu control.
        ResourceManager rm = new ResourceManager(SelectedLanguage, Assembly.Load("App_GlobalResources"));
        CultureInfo ci = Thread.CurrentThread.CurrentCulture;
        
        lblLastLogin.Text = rm.GetString("Footer_LastLoginTime", ci);
        lblLastLogout.Text = rm.GetString("Footer_LastLogoutTime", ci);
        Label1.Text = System.Configuration.ConfigurationManager.AppSettings["Footer_CopyRightInfo"].ToString();
        lblFootLink.Text = "www.vendor-site.example";

        // Both checks are needed, because a missing key gives null and an empty string would fail
        // Convert.ToDateTime.
        if (Session["LastLoginTime"] != null && Convert.ToString(Session["LastLoginTime"]) != "")
        {
            // Date and time are formatted separately with the session's MDateFormat and
            // MTimeFormat patterns and joined by one space. Those session keys must be set
            // whenever a time is, or ToString on null throws.
            lblLastLoginData.Text = Convert.ToDateTime(Session["LastLoginTime"].ToString()).ToString(Session["MDateFormat"].ToString()) + " " + Convert.ToDateTime(Session["LastLoginTime"].ToString()).ToString(Session["MTimeFormat"].ToString());
        }
        if (Session["LastLogoutTime"] != null && Convert.ToString(Session["LastLogoutTime"]) != "")
        {
            lblLastLogoutData.Text = Convert.ToDateTime(Session["LastLogoutTime"].ToString()).ToString(Session["MDateFormat"].ToString()) + " " + Convert.ToDateTime(Session["LastLogoutTime"].ToString()).ToString(Session["MTimeFormat"].ToString());
        }
    }
}
