/*
 * Shows the database and application version names, plus the server and database names taken from
 * the connection string, on a read-only information page. Each request first checks the user
 * group's view privilege for right 109 and redirects away without it. It then fills the labels,
 * and only afterwards builds the resource manager that supplies the localised captions.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Resources;
using System.Threading;
using System.Globalization;
using System.Reflection;

public partial class System_Settings_SystemSetting_DatabaseInformation : System.Web.UI.Page
{
    #region Object Declaration
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    DataSet dsDbInfo = new DataSet();
    ResetPwd objRs = new ResetPwd();
    cls_Common objClassCommon = new cls_Common();
    #endregion

    #region Resource Reader
    ResourceManager rm;
    #endregion

    #region Page_Load
    protected void Page_Load(object sender, EventArgs e)
    {
        // The menu is set up only on the first request, not on postbacks.
        if (IsPostBack == false)
        {
            objClassCommon.menu("Others","109");
        }
       
        // Runs before any data is loaded so that a user without view rights is sent away;
        // Response.Redirect ends the request by default, so nothing after it runs for such a user.
        UserRights();

        loadDatabaseInfo();

        string strCulture = Convert.ToString(Session["Session_ActiveLanguage"]);
        // rm must exist before LoadStrings, because every caption is read from it.
        rm = new ResourceManager(strCulture, Assembly.Load("App_GlobalResources"));

        //Culture
        CultureInfo ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        LoadStrings(ci);

    }
    #endregion

    #region Load Database Info
    private void loadDatabaseInfo()
    {
        dsDbInfo = objRs.DatabaseInformation();

        // When the query returns no table or no row, the version labels keep whatever text the
        // markup gives them.
        if (dsDbInfo.Tables.Count > 0 && dsDbInfo.Tables[0].Rows.Count > 0)
        {
            lblDBVersion.Text = Convert.ToString(dsDbInfo.Tables[0].Rows[0]["DatabaseVersionName"]);
            lblApplicationVersion.Text = Convert.ToString(dsDbInfo.Tables[0].Rows[0]["ApplicationVersionName"]);
        }

        string decryptedString = string.Empty;
        decryptedString = Cryptographys.Cryptography.GetDecryptedConnectionString();

        string ConnectionString = decryptedString;

        string[] delimiters, ServerNameValues, DBNameValues;

        // Expects the server entry first and the database entry second, each written as key=value;
        // for "Data Source=S1;Initial Catalog=D1" the labels show S1 and D1.
        delimiters = ConnectionString.Split(';');
        ServerNameValues = delimiters[0].Split('=');
        lblServerNameData.Text = Convert.ToString(ServerNameValues[1]);

        DBNameValues = delimiters[1].Split('=');
        lblDBNameData.Text = Convert.ToString(DBNameValues[1]);

    }
    #endregion

    #region  User Rights Checking
    private void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(109, Convert.ToInt32(Session["userGroup_Id"]), "");

        // A missing rights row for the group is treated like a missing privilege, and a null or
        // non-1 viewPrv also redirects.
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] == System.DBNull.Value || Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) != 1)
            {
                Response.Redirect("SystemLandingPage.aspx");
            }
        }
        else
        {
            Response.Redirect("SystemLandingPage.aspx");
        }
    }
    #endregion

    #region Load Resource

   
    private void LoadStrings(CultureInfo ci)
    {
        lbl_Header.Text = rm.GetString("System_DatabaseInformation", ci);
        lblServerName.Text = rm.GetString("Server_Name", ci);
        lblDatabaseName.Text = rm.GetString("DBDatabaseName", ci);
        lblVersionName.Text = rm.GetString("VersionName", ci);
        lblApplicationVersionName.Text = rm.GetString("ApplicationVersionName", ci);
    }

    #endregion
}
