/*
 * Guards the landing page: Page_Load sends any request whose session has no user value back to the
 * index page, and the Profile and ApplicationInstance properties only re-type the current
 * context's objects.
 */
using System;
using System.Resources;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class Masters_MasterLandingPage : System.Web.UI.Page
{
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return ((System.Web.Profile.DefaultProfile)(this.Context.Profile)); }
    }
    protected new ASP.global_asax ApplicationInstance
    {
        get { return ((ASP.global_asax)(this.Context.ApplicationInstance)); }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        // Convert.ToString gives an empty string for a missing session entry, so a missing user
        // and an empty user both redirect.
        if (Convert.ToString(Session["user"]) == "")
        {
            Response.Redirect("../Index.aspx");
        }
    }
}
