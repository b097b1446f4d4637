/*
 * Serves the license manager hub page. Each request loads localized captions from a resource set
 * named by the session language and points the breadcrumb at the session's site map provider. Only
 * the first load also calls the shared menu helper. Profile and ApplicationInstance give typed
 * access to objects on the current context.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Threading;
using System.Globalization;
using System.Resources;
using System.Reflection;

    public class System_Settings_System_LicenseManager : System.Web.UI.Page
    {
        protected Label lbl_LicenseManager;
        protected SiteMapPath site;
        protected Label lbl_LicesneRequest;
        protected Label lbl_LicenseUpdater;
        protected Label lblViewLicenseInfo;
        protected Label lblActivateLicense;

        cls_Common objClassCommon = new cls_Common();
        ResourceManager rm;
        protected void Page_Load(object sender, EventArgs e)
        {
            CultureInfo ci;
            string Sourcelanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
            // If the session has no language, Convert.ToString yields an empty base name, and
            // every caption lookup depends on that name matching a resource set.
            rm = new ResourceManager(Sourcelanguage, Assembly.Load("App_GlobalResources"));
            ci = Thread.CurrentThread.CurrentCulture;
            site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
            // Captions are set before the IsPostBack check, so they are reapplied on every
            // postback.
            LoadStrings(ci);

            if (!IsPostBack)
            {
                // Called only on first load, unlike the captions above.
                objClassCommon.menu("Others", "107");
            }
                
        }

        /// <summary>
        /// A key missing from the resource set makes GetString return null, which shows as an empty
        /// label.
        /// </summary>
        private void LoadStrings(CultureInfo ci)
        {            
            lbl_LicenseManager.Text = rm.GetString("System_LicenseManager", ci);
            lbl_LicesneRequest.Text = rm.GetString("License_Requisition", ci);
            lbl_LicenseUpdater.Text = rm.GetString("License_Updater", ci);
            lblViewLicenseInfo.Text = rm.GetString("View_License_Info", ci);            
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
