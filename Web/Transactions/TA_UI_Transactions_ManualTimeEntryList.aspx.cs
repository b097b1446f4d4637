/*
 * Builds the manual time entry list page. On the first load it runs the base page check and the
 * menu setup. On every request it loads the active language's resource strings into the labels,
 * points the breadcrumb at the session's site map provider, and hides the import and export links
 * in Express demo mode.
 */
using System;
using System.Data;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.Web;
using DataAccessLayer.PayAdmin;
using System.Globalization;
using System.Threading;
using System.Resources;
using System.Reflection;

public class Transactions_TA_UI_Transactions_ManualTimeEntryList : Base.BasePage, IRequiresSessionState
{
    private cls_Common objClassCommon = new cls_Common();
    /// <summary>
    /// Created again in each Page_Load from the session's language name, and it must be set before
    /// LoadStrings uses it.
    /// </summary>
    private ResourceManager rm;

    protected global::System.Web.UI.WebControls.Label lbl_HeaderManualEntry;
    protected global::System.Web.UI.WebControls.SiteMapPath site;
    protected global::System.Web.UI.WebControls.Label lbl_ManualTimeEntry;
    protected global::System.Web.UI.WebControls.Label lbl_ManualTimeEntryImport;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl Import;
    protected global::System.Web.UI.WebControls.Label lbl_ManualTimeEntryExport;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl Export;
    protected global::System.Web.UI.WebControls.Label lblDiscrepancy;

    protected override void Page_Load(object sender, System.EventArgs e)
    {
        base.Page_Load(sender, e);
        if (!IsPostBack)
        {
            CheckPages(0);
            objClassCommon.menu("ManualEntries", "26");
        }
        // Convert.ToString turns a missing session value into an empty string instead of throwing.
        string CultureName = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The language name serves as the base name of the resource set looked up in the
        // App_GlobalResources assembly.
        rm = new ResourceManager(CultureName, Assembly.Load("App_GlobalResources"));
        // Strings are resolved for the thread's current culture; the session language only selects
        // which resource set is searched.
        CultureInfo CurrentCI = System.Threading.Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        LoadStrings(CurrentCI);
        // An absent Demo value skips the check, and only the exact value Express hides both links.
        if (Convert.ToString(Session["Demo"]) != String.Empty)
        {
            if (Convert.ToString(Session["Demo"]) == "Express")
            {
                Import.Visible = false;
                Export.Visible = false;
            }
        }
    }

    void LoadStrings(CultureInfo ci)
    {
        // The header and entry labels share one key; a key that is not found yields null, which
        // leaves the label empty.
        lbl_HeaderManualEntry.Text = rm.GetString("UserGroups_ManualTimeEntry", ci);
        lbl_ManualTimeEntry.Text = rm.GetString("UserGroups_ManualTimeEntry", ci);
        lblDiscrepancy.Text = rm.GetString("Discrepancy_Entry", ci);
        lbl_ManualTimeEntryImport.Text = rm.GetString("Transaction_ManualTimeEntryImport", ci);
        lbl_ManualTimeEntryExport.Text = rm.GetString("Transaction_ManualTimeEntryExport", ci);
    }

    /// <summary>
    /// Casts the context profile to the site's own profile type, hiding the inherited member.
    /// </summary>
    protected new TimeStampWeb_DotNet_CSharp.ASPXWebsite_TA_App_Code.CustomProfile Profile
    {
        get { return ((TimeStampWeb_DotNet_CSharp.ASPXWebsite_TA_App_Code.CustomProfile)(this.Context.Profile)); }
    }
    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
}
