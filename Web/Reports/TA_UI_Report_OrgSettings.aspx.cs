/*
 * Serves the entry page for the organization settings report. Every load runs the base page load,
 * and the page access check runs only on the first load. It then builds a resource manager for the
 * session's active language and sets the site map provider. Labels are localized before view
 * rights decide whether the view button shows.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Resources;
using System.Reflection;
using System.Threading;
using System.Globalization;
using Microsoft.Reporting.WebForms;
using Microsoft.Win32;
using BusinessAccessLayer;
using Base;
public partial class Reports_TA_UI_Report_OrgSettings : BasePage
{
    CultureInfo ci;
    ResourceManager rm;
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        if (!Page.IsPostBack)
        {
           base.CheckPages(0);
        }
        string CurCulture = Convert.ToString(Session["Session_ActiveLanguage"]);

        //Load the resource file specific to the active language
        rm = new ResourceManager(CurCulture, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture; //Culture

        site.SiteMapProvider = (System.Convert.ToString(Session["SiteMapProvider"]));
        LoadStrings(ci);
        UserRights();
    }
    private void UserRights()
    {
        Cls_CheckUser chkRights = new Cls_CheckUser();
        DataSet ds = new DataSet();
        ds = chkRights.checkRights(80, System.Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");
        // Rights for page 80 come back as rows; no row at all means no access, so the user is sent
        // back to the reports landing page.
        if (ds.Tables[0].Rows.Count > 0)
        {
            // A DBNull viewPrv counts as granted, so only a stored value other than 1 hides the
            // button.
            if (ds.Tables[0].Rows[0]["viewPrv"] == System.DBNull.Value || System.Convert.ToInt32(ds.Tables[0].Rows[0]["viewPrv"]) == 1)
            {
                btn_View.Visible = true;
            }
            else
            {
                btn_View.Visible = false;
            }
        } 
        else
        {
            Response.Redirect("ReportsLandingPage.aspx");
        }
    }
    private void LoadStrings(CultureInfo ci)
    {
        btn_View.Text = "&nbsp;&nbsp" + rm.GetString("btn_View", ci);
        lblHeader.Text = rm.GetString("Organization_Report", ci);
        lblFilter.Text = rm.GetString("lblFilter", ci);
    }
    protected void btn_View_Click(object sender, EventArgs e)
    {
        // The view button only forwards to the report page; no filter values are passed.
        Response.Redirect("Report_OrgSettings.aspx");
    }   
}
