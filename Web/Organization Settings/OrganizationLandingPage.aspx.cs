/*
 * Sends any visitor whose session holds no user back to the index page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Security;

public partial class Organization_Settings_OrganizationLandingPage : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Convert.ToString turns a missing session entry into an empty string, so both an absent
        // and a blank user redirect.
        if (Convert.ToString(Session["user"]) == "")
        {
            Response.Redirect("../Index.aspx");
        }
    }
}
