/*
 * For the system settings screens, the master page adds a stylesheet link with a random query
 * value and, when a session language is set, builds a resource manager to set the form's text
 * direction and register localized delete/restore alert texts as a startup script. It then picks
 * stylesheet links by language, refreshes year-setting session values and the application-wide
 * "ActiveYearSetting" cache entry in GenerateMenu, and records in session whether mandatory
 * checking is required. On the first load only, it stores the organisation levels for the user's
 * group in Session["OrgLevels"].
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data;
using Attendance;
using System.Threading;
using System.Resources;
using System.Globalization;


public partial class System_Settings_SystemSettings : System.Web.UI.MasterPage
{
    private cls_Common objcommon = new cls_Common();
    private EmployeeEventData ObjEmployeeEventData = new EmployeeEventData();
    /// <summary>
    /// Assigned in Page_Load only when a session language exists, and assigned again in
    /// GenerateMenu on every request.
    /// </summary>
    ResourceManager rm;

    protected void Page_Load(object sender, EventArgs e)
    {
        //Random for forceful load
        //************************************************
        Random random = new Random();

        //System NoCache Header forceful reload
        HtmlLink m = new HtmlLink();
        // NextDouble gives a value such as 0.4821..., so each request gets a different URL and the
        // browser cannot reuse a cached copy of the stylesheet.
        m.Href = "../css/stylesheet.css?rnd=" + random.NextDouble();
        m.Attributes.Add("Type", "text/css");
        m.Attributes.Add("Rel", "StyleSheet");
        Head1.Controls.Add(m);
        //************************************************

        //For Language
        string strActiveLanguage = string.Empty;
        // Without a session language, no direction style or alert script is added, but the rest of
        // Page_Load still runs.
        if (Session["Session_ActiveLanguage"] != null)
        {
            strActiveLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
            rm = new ResourceManager(strActiveLanguage, System.Reflection.Assembly.Load("App_GlobalResources"));
            CultureInfo oCultureInfo = Thread.CurrentThread.CurrentCulture;

            //RTL for Arabic language
            form1.Attributes.CssStyle.Add("Direction", rm.GetString("Direction", oCultureInfo));

            //JavaScript Localization
            string strSetAlert = "";

            strSetAlert += "<script language='javascript'>";
            // The seven resource texts go inside single-quoted JavaScript string literals in a
            // fixed order, so the argument order must stay as it is.
            strSetAlert += "SetAlertMessages_DeleteRestore('" + rm.GetString("Alert_ConfirmDelete") + "','" + rm.GetString("Alert_SelectItemsToDelete") +
                            "','" + rm.GetString("Alert_ConfirmDeletePermanent") + "','" + rm.GetString("Alert_Areyousuretorestore") + "','" +
                            rm.GetString("Alert_SelectItemsToRestore") + "','" + rm.GetString("Alert_SelectItemToForwarded") + "','"+
                            rm.GetString("Alert_SelectItemToApproved") +
                            "');";
            strSetAlert += "</script>";

            Page.RegisterStartupScript("SetAlertMessages", strSetAlert);
        }

        // Only the Arabic resource name switches the dropdown stylesheet; every other link gets
        // the same file in both branches.
        if (strActiveLanguage == "Resources.Resource_AR")
        {
            //Fancy dropdown execution
            menuStyle.Href = "../css/fancydropdown_Arabic.css";
            
            //Calls required for each page 
            Calenderstyle.Href = "../css/Calender.css";
            fontstyle.Href = "../css/fonts.css";
            Progressstyle.Href = "../css/ProgressBar.css";
            anytimestyle.Href = "../css/anytime.css";
            anytimeProtoTypestyle.Href = "../css/anytime.prototype.css";
            stylesheetstyle.Href = "../css/stylesheet.css";
        }
        else
        {
            //Fancy dropdown execution
            menuStyle.Href = "../css/fancydropdown.css";

            //Calls required for each page 
            Calenderstyle.Href = "../css/Calender.css";
            fontstyle.Href = "../css/fonts.css";
            Progressstyle.Href = "../css/ProgressBar.css";
            anytimestyle.Href = "../css/anytime.css";
            anytimeProtoTypestyle.Href = "../css/anytime.prototype.css";
            stylesheetstyle.Href = "../css/stylesheet.css";
        }
     
        // Runs on every request, postbacks included, so the menu and year-setting session values
        // are reset each time.
        GenerateMenu();

        //For Checking Screens Mandatory
        CheckMandatoryPage();

        //Org Levels
        if (!IsPostBack)
        {
            cls_master_levels objPrecedure = new cls_master_levels();

            DataSet DS_CommLevel = new DataSet();

            //Getting UserGroups,UserGroupUsers With Grid Levels In Concatenate Format
            if (Session["UserGroupName"] != null)
            {
                // If UserGroupName is missing, the empty DataSet created above is what gets stored
                // in Session["OrgLevels"].
                DS_CommLevel = objPrecedure.getOrgLevelUpdated(0, Convert.ToString(Session["LevelRights"]), 0,
                    Convert.ToString(Session["UserGroupName"]));
            }

            //Setting Level
            Session["OrgLevels"] = DS_CommLevel;
        }
      
    }

    protected void CheckMandatoryPage()
    {
        //To Check Defined or Not
        cls_Common cf = new cls_Common();
        DataSet dsMandatoryPage = new DataSet();
        dsMandatoryPage = cf.GetCheckMandatory();
        // Tables[0] is read without checking that the DataSet has any table.
        if (dsMandatoryPage != null && dsMandatoryPage.Tables[0].Rows.Count > 0)
        {
            // Only a non-null MandatoryChecking equal to 0 gives "Not Required"; a null, any other
            // value, or an empty result gives "Required".
            if (dsMandatoryPage.Tables[0].Rows[0]["MandatoryChecking"] != System.DBNull.Value && Convert.ToInt16(dsMandatoryPage.Tables[0].Rows[0]["MandatoryChecking"]) == 0)
            {
                Session["CheckMandatoryPage"] = "Not Required";
            }
            else
            {
                Session["CheckMandatoryPage"] = "Required";
            }
        }//else status again not defined
        else
        {
            Session["CheckMandatoryPage"] = "Required";
        }
    }


    protected void GenerateMenu()
    {
        // The menu session strings are cleared before anything else in this method runs.
        Session["TopMenu"] = "";
        Session["MasterLeftMenu"] = "";
        Session["OrgLeftMenu"] = "";
        Session["ReportLeftMenu"] = "";
        Session["SystemLeftMenu"] = "";
        Session["TransLeftMenu"] = "";

        string strActiveLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(strActiveLanguage, System.Reflection.Assembly.Load("App_GlobalResources"));
  
        cls_Common CommonDataHandling = new cls_Common();
        DataSet oDataSet = new DataSet();

        //To Get the Restricted Year
        //********

        string strRestrictedYear = ""; string strStartYear = ""; string strEndYear = "";
        string strStartMonth = ""; string strEndMonth = "";

        oDataSet = CommonDataHandling.GetYearsetting();

        // Only the first row of the year settings result is read.
        if (oDataSet.Tables[0].Rows.Count > 0)
        {
            Session["YearSettingsId"] = Convert.ToInt32(oDataSet.Tables[0].Rows[0]["YearSettings_Id"]);
            Session["YearSettingFromDate"] = Convert.ToString(oDataSet.Tables[0].Rows[0]["YearSettingFromDate"]);
            Session["YearSettingToDate"] = Convert.ToString(oDataSet.Tables[0].Rows[0]["YearSettingToDate"]);

            strStartYear = oDataSet.Tables[0].Rows[0]["StartYear"].ToString();
            strStartMonth = oDataSet.Tables[0].Rows[0]["StartMonth"].ToString();
            strEndYear = oDataSet.Tables[0].Rows[0]["EndYear"].ToString();
            strEndMonth = oDataSet.Tables[0].Rows[0]["EndMonth"].ToString();
            Session["SearchFromDate"] = Convert.ToDateTime(oDataSet.Tables[0].Rows[0]["FromDate"]);
            // With StartMonth M1, StartYear Y1, EndMonth M2 and EndYear Y2, this builds "M1 Y1 -
            // M2 Y2", the value compared with the cache below.
            strRestrictedYear = strStartMonth + " " + strStartYear + " - " + strEndMonth + " " + strEndYear;
        

            // Convert.ToString turns a missing cache entry into an empty string, so the empty
            // check below is what catches an absent entry.
            string CacheStatus = Convert.ToString(Cache["ActiveYearSetting"]);

            if (CacheStatus == null || CacheStatus == string.Empty)
            {
                // The sliding expiration equals the session timeout in minutes; for a timeout of
                // 20 the entry expires after 20 idle minutes, and DateTime.MaxValue leaves no
                // absolute expiry.
                TimeSpan timeSpan = new TimeSpan(0, 0, System.Web.HttpContext.Current.Session.Timeout, 0, 0);
                System.Web.HttpContext.Current.Cache.Insert("ActiveYearSetting", strRestrictedYear, null, DateTime.MaxValue, timeSpan, System.Web.Caching.CacheItemPriority.NotRemovable, null);
            }
            else
            {
                // The entry is replaced only when the computed range differs from the cached one.
                if (strRestrictedYear != CacheStatus)
                {
                    TimeSpan timeSpan = new TimeSpan(0, 0, System.Web.HttpContext.Current.Session.Timeout, 0, 0);
                    System.Web.HttpContext.Current.Cache.Remove("ActiveYearSetting");
                    System.Web.HttpContext.Current.Cache.Insert("ActiveYearSetting", strRestrictedYear, null, DateTime.MaxValue, timeSpan, System.Web.Caching.CacheItemPriority.NotRemovable, null);
                }
            }
        }
        else
        {
            // With no year settings row, the cache entry is set to an empty string.
            TimeSpan timeSpan = new TimeSpan(0, 0, System.Web.HttpContext.Current.Session.Timeout, 0, 0);
            System.Web.HttpContext.Current.Cache.Remove("ActiveYearSetting");
            System.Web.HttpContext.Current.Cache.Insert("ActiveYearSetting", "", null, DateTime.MaxValue, timeSpan, System.Web.Caching.CacheItemPriority.NotRemovable, null);
            // Here SearchFromDate is stored as a string in the MDateFormat format rather than as a
            // DateTime, and a missing MDateFormat session value throws.
            Session["SearchFromDate"] = Convert.ToDateTime(DateTime.Now.ToShortDateString()).ToString((Session["MDateFormat"].ToString()));
        }
    }
}
