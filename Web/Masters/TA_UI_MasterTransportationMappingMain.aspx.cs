/*
 * Builds the transportation menu page with header text in the session's chosen language. The first
 * request runs the base page check and picks the menu entry; every request, postbacks included,
 * then loads a resource manager named by the session language, sets the breadcrumb's site map
 * provider from session, and fills three labels with strings for the current thread culture.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Threading;
using System.Globalization;
using System.Resources;
public partial class Master_TA_UI_MasterTransportationMappingMain : Base.BasePage
{
   

    # region Declaration

    protected Label lbl_HeaderTransportation;
    protected SiteMapPath site;
    protected Label lbl_VehicleMaster;
    protected Label lbl_RouteMaster;

    ResourceManager rm;
    cls_Common objCommon = new cls_Common(); 
    #endregion

    # region Events

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        // Page check and menu selection run once, not again on postbacks.
        if (!Page.IsPostBack)
        {
            this.CheckPages(0);
            objCommon.menu("OrgSettings", "Transportation "); 
        }

        CultureInfo ci;
        string strCulture = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The session language is used as the resource base name, so the lookup depends on that
        // session value being set.
        rm = new ResourceManager(strCulture, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);

        // Must come after rm is assigned, since LoadStrings reads it.
        LoadStrings(ci);

    }

    #endregion
    #region Methods
    # region Localization
    /// <summary>
    /// Each label takes its text from a resource key in the given culture.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lbl_HeaderTransportation.Text = rm.GetString("Masters_Transportation_Transportatipn", ci);
        lbl_VehicleMaster.Text = rm.GetString("Masters_Transportation_Vehicle_Master", ci);
        lbl_RouteMaster.Text = rm.GetString("Masters_Transportation_Route_Master", ci);
    }
    # endregion
 
   


    #endregion
}
