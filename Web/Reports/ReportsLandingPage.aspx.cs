/*
 * Sends the request back to the index page when the session has no user entry or an empty one,
 * since Convert.ToString returns an empty string for a missing entry.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Resources;
using System.Web.Profile;

public partial class Reports_ReportsLandingPage : System.Web.UI.Page
{
    #region Page Load
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Convert.ToString(Session["user"]) == "")
        {
            Response.Redirect("../Index.aspx");
        }
    }
    #endregion
}
