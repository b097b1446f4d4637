/*
 * Code-behind for a page whose load runs the base page load, then reads per-request values from
 * session into fields: the active language for resource lookup, the thread culture, the employee
 * ID and the user group name. A separate rights check queries the user group's rights and
 * redirects to the transaction landing page when no row comes back.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BusinessAccessLayer;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Data;
using Base;
using DevExpress.Web;
using DevExpress;
using DevExpress.Data;
using DevExpress.XtraPrinting;
using System.Data.SqlClient;
using DevExpress.Web;
using DevExpress.Web.Data;
using DevExpress.Web;

public partial class Transactions_NonProcessedData : Base.BasePage
{

    NonProcessed objNonProcessed = new NonProcessed();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();//To check user rights
    DataSet ds_Checkuser = new DataSet();
    DataSet ds_NonProcessed = new DataSet();
    String gstrUserGroupName = string.Empty;
    string strScript = string.Empty;

    ResourceManager rm;
    System.Globalization.CultureInfo ci;
    int EmployeeID;
    string source_Language;

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The session language string is used as the resource base name inside the
        // App_GlobalResources assembly.
        rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        // A missing session value becomes an empty string here, which Convert.ToInt32 rejects with
        // a FormatException instead of giving zero.
        EmployeeID = Convert.ToInt32(Convert.ToString(Session["EmpAutoID"]));
        gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);
    }

    private void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(7, Convert.ToInt32(Session["userGroup_Id"]), "");
        // Any returned row counts as having the right, so the empty branch leaves the user on the
        // page.
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {

        }
        else
        {
            Response.Redirect("TransactionLandingPage.aspx");
        }
    }
}
