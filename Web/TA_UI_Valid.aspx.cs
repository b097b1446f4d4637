using System;
using System.Web.UI;

/// <summary>
/// The licence refusal page: sign-in sends the user here when the licence check fails, and says why
/// from the Session keys it has set.
/// </summary>
public partial class TA_UI_Valid : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Convert.ToString(Session["sLicNotSupport"]) == "1")
        {
            lblReason.Text = "The licence file is for another system.";
        }
        else if (Convert.ToString(Session["sModuleExceeds"]) == "1")
        {
            lblReason.Text = "The database holds more modules than the licence grants.";
        }
        else if (Convert.ToString(Session["sEmployeeAllow"]) == "0")
        {
            lblReason.Text = "There are more active employees than the licence allows.";
        }
        else if (Convert.ToString(Session["Edition"]) == "0")
        {
            lblReason.Text = "No licence is installed.";
        }
        else
        {
            lblReason.Text = "The licence is not valid for this installation.";
        }
    }
}
