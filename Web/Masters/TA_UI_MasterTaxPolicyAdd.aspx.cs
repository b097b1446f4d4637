/*
 * Sets up the page for adding a tax policy. Page_Load runs the base load, checks the add right,
 * builds resources for the session language, sets the site map provider and applies captions. The
 * rights check comes first, so a user without an add right is redirected before anything else is
 * set up. The three DataBound handlers share DropdownTooltip, which gives every dropdown item a
 * hover title.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Base;
using System.Resources;
using System.Reflection;
using System.Globalization;
using System.Threading;

public partial class Masters_TA_UI_MasterTaxPolicyAdd : BasePage
{
    cls_Common objCommon = new cls_Common();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        UserRights();
        string Language = System.Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(Language, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;

        site.SiteMapProvider = System.Convert.ToString(Session["SiteMapProvider"]);
        LoadStrings(ci);
    }
    /// <summary>
    /// Loads the messages from resource file and binds in controls.
    /// </summary>
    /// <param name="ci"></param>
    private void LoadStrings(CultureInfo ci)
    {
        
    }

    /// <summary>
    /// Set user right o this page.
    /// </summary>
    private void UserRights()
    {
        // Asks checkRights for 315, filtered on "addPrv". An empty first table means the user has
        // no add right and is sent to the landing page, which ends the request.
        ds_Checkuser = objCheckUser.checkRights(315, System.Convert.ToInt32(Session["userGroup_Id"]), "addPrv");

        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("MasterLandingPage.aspx");
        }
    }
    /// <summary>
    /// Runs after the list is bound, so the titles cover every loaded item.
    /// </summary>
    protected void ddlEmpCatagory_DataBound(object sender, EventArgs e)
    {
        DropDownList ddl = sender as DropDownList; DropdownTooltip(ddl);
    }

    protected void ddlEmpType_DataBound(object sender, EventArgs e)
    {
        DropDownList ddl = sender as DropDownList; DropdownTooltip(ddl);
    }

    protected void ddlReligion_DataBound(object sender, EventArgs e)
    {
        DropDownList ddl = sender as DropDownList; DropdownTooltip(ddl);
    }

    /// <summary>
    /// Copies each item's text into its title attribute so that long entries can be read in full on
    /// hover. When the sender is not a DropDownList, the as cast gives null and nothing happens.
    /// </summary>
    private void DropdownTooltip(System.Web.UI.WebControls.DropDownList ddl)
    {
        if (ddl != null)
        {
            foreach (ListItem li in ddl.Items)
            {
                li.Attributes["title"] = li.Text;
            }
        }
    }
}
