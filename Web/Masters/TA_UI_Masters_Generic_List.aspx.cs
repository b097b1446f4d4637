/*
 * Renders the generic masters hub with localized labels for the city, country, grade, religion and
 * state entries. The menu is configured only on the first request. On every request the resource
 * manager is rebuilt from the session language, the site map provider is set from the session, and
 * the labels are filled.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Resources;
using System.Threading;
using System.Globalization;

public partial class Masters_TA_UI_Masters_Generic_List : Base.BasePage
{
    ResourceManager rm;
    cls_Common objCommon = new cls_Common();
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        if (!Page.IsPostBack)
        {
            objCommon.menu("EmployeeMaster", "Generic ");
        }

        // The culture comes from the current thread, and only the resource set's name comes from
        // the session language.
        string strlan = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(strlan, System.Reflection.Assembly.Load("App_GlobalResources"));
        CultureInfo ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        LoadStrings(ci);
    }

    /// <summary>
    /// Must run after rm is assigned in Page_Load, since every label reads from it.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lbl_HeaderGeneric.Text = rm.GetString("Masters_Generic_Generic", ci);
        lbl_CityMaster.Text = rm.GetString("Masters_Generic_City", ci);
        lbl_CountryMaster.Text = rm.GetString("Masters_Generic_Country", ci);
        lbl_GradeMaster.Text = rm.GetString("Masters_Generic_Grade", ci);
        lbl_Religion.Text = rm.GetString("EmployeeMaster_Religion", ci);
        lbl_StateMaster.Text = rm.GetString("Masters_Generic_State", ci);
    }
}
