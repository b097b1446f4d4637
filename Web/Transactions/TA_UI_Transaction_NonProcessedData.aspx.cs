/*
 * Shows four grids of data for a single date. Page_Load runs the whole sequence on every request,
 * postbacks included. It applies the session grid stylesheet and loads the resources for the
 * session language. It then checks the user group's rights and redirects away when there are none.
 * Finally it takes Fromdate from the query string, or the current time, and binds the grids.
 * bindGridview expects the DataSet to hold at least four tables in a fixed order: table 0 goes to
 * grvEmp, 1 to grvTerm, 2 to grvEmpShift and 3 to grvTermPunch.
 */
using System;
using System.Data;
using System.Web;
using System.Resources;
using System.Reflection;
using System.Threading;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile; 
 
 
 
using DevExpress;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Data.Linq;
using DevExpress.Data.Linq.Helpers;
using DevExpress.Web;
using DevExpress.Xpo;
using System.Reflection.Emit;

public partial class Transactions_TA_UI_Transaction_NonProcessedData : Base.BasePage
{
    private ResourceManager rm;
    System.Globalization.CultureInfo ci = null;
    NonProcessed objNonProcessed = new NonProcessed();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    DataSet ds_NonProcessed = new DataSet();
    int EmployeeID;

    String source_Language;
    string gstrUserGroupName = String.Empty;
    string strScript = String.Empty;

    protected override void Page_Load(object sender, System.EventArgs e)
    {
        string cmd = "";
        base.Page_Load(sender, e);
        this.grvEmp.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);
        this.grvTerm.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);
        this.grvTermPunch.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);
        this.grvEmpShift.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);

        source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        EmployeeID = Convert.ToInt32(Convert.ToString(Session["EmpAutoID"]));
        gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);
        // The rights check runs before bindGridview. Response.Redirect ends the response, so a
        // user without rights never triggers the data query.
        UserRights();
        if (Request.QueryString["Fromdate"] != null)
        {
            cmd = Request.QueryString["Fromdate"].ToString();
        }
        else
        {
            // The fallback is the current time formatted by the current culture, date and time
            // together. It is handed on as text, exactly like a query-string value.
            cmd = Convert.ToString(DateTime.Now);
        }
        
        // This call is not limited to the first load, so every postback queries and binds the
        // grids again.
        bindGridview(cmd);
    }
    private void UserRights()
    {
      // The call passes page number 178, the session user group id (0 when missing) and an empty
      // rights string. Only whether the first table has any rows is used.
      ds_Checkuser = objCheckUser.checkRights(178,
        Convert.ToInt32(Session["userGroup_Id"]), "");
      if (ds_Checkuser.Tables[0].Rows.Count > 0)
      {

      }
      else
      {
          Response.Redirect("TransactionLandingPage.aspx");

      }
    }
    /// <summary>
    /// Each grid is bound only when its table has rows, so an empty table leaves that grid without
    /// a data source. If fewer than four tables come back, the index access throws.
    /// </summary>
    private void bindGridview(string FromDate)
    {
        ds_NonProcessed = objNonProcessed.SelectNonProcessedData(FromDate);
        if (ds_NonProcessed.Tables[0].Rows.Count > 0)
        {
            grvEmp.DataSource = ds_NonProcessed.Tables[0];
            grvEmp.DataBind();
        }
        if (ds_NonProcessed.Tables[1].Rows.Count > 0)
        {
            grvTerm.DataSource = ds_NonProcessed.Tables[1];
            grvTerm.DataBind();
        }
        if (ds_NonProcessed.Tables[2].Rows.Count > 0)
        {
            grvEmpShift.DataSource = ds_NonProcessed.Tables[2];
            grvEmpShift.DataBind();
        }
        if (ds_NonProcessed.Tables[3].Rows.Count > 0)
        {
          grvTermPunch.DataSource = ds_NonProcessed.Tables[3];
          grvTermPunch.DataBind();
        }

    }
}
