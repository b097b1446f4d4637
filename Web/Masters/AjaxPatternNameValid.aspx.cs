/*
 * Reads a pattern name and a numeric identifier from the query string of an AJAX request, but only
 * after base page loading has run. The parsed values stay in local variables, so the page adds
 * nothing of its own to the response.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Web.Configuration;
using CDL;
using System.Resources;

public class Masters_AjaxPatternNameValid : Base.BasePage, System.Web.SessionState.IRequiresSessionState
{
    private ShiftPatternEventData objPatternEventData = new ShiftPatternEventData();

    protected HtmlForm form1;

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
       
        // Both parameters must be present and non-empty; if either is missing, nothing is parsed.
        if (Request.QueryString["PatternName"] != null && Request.QueryString["PatternName"] != "" && Request.QueryString["AutoID"] != null && Request.QueryString["AutoID"]!="")
        {
            string PatternName = Convert.ToString(Request.QueryString["PatternName"]);
            // Convert.ToInt32 throws FormatException when AutoID is not a whole number, for
            // example "12a".
            int AutoId = Convert.ToInt32(Request.QueryString["AutoID"]);
        }
    }

    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            // The cast throws InvalidCastException if the context profile is not a DefaultProfile.
            return (System.Web.Profile.DefaultProfile)this.Context.Profile;
        }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)this.Context.ApplicationInstance;
        }
    }
}
