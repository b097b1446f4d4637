/*
 * Guards a settings landing page by sending any visitor with no user in session back to the site's
 * index page on every load. The Profile and ApplicationInstance properties only cast the current
 * context's objects to typed forms.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

    public class System_Settings_SystemLandingPage : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Convert.ToString turns a missing session entry (null) into an empty string, so an
            // absent user and an empty user value both trigger the redirect.
            if (Convert.ToString(Session["user"]) == "")
            {
                Response.Redirect("../Index.aspx");
            }
        }
        protected global::System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Application", "16.0.0.0")]
        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
    }
