/*
 * Master page for the error pages. On every load it adds a stylesheet link, applies the active
 * language's text direction and alert texts, and rebuilds per-session settings. Page_Load first
 * calls GenerateMenu, which clears the menu session entries, copies the year setting into session
 * and keeps the application-wide "ActiveYearSetting" cache entry in step with it. It then calls
 * CheckMandatoryPage, which stores whether mandatory checking applies. On the first load only, it
 * also stores the organisation levels for the user's group in session under "OrgLevels". The
 * logout button records the last logout and clears the session.
 */
using System;
using System.Data; 
using System.Resources;
using System.Reflection;
using System.Threading;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public class Error_Page_TA_Page_Template_Error : System.Web.UI.MasterPage
{
    protected HtmlHead Head1;
    protected ScriptManager scMaster;
    protected ContentPlaceHolder BodyContentPH;
    protected HiddenField hfLogoutMst;
    protected HtmlForm form1;

    cls_Common objcommon = new cls_Common();
    protected global::System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }

    protected global::ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    EmployeeEventData ObjEmployeeEventData = new EmployeeEventData();
    /// <summary>
    /// Assigned in Page_Load when a language is set, and again in GenerateMenu from the session
    /// language on every load.
    /// </summary>
    private ResourceManager rm;
    protected void Page_Load(object sender, EventArgs e)
    {
        Random rand = new Random();
        HtmlLink cssLink = new HtmlLink();
        // A random query value gives the stylesheet a new URL on each load, so browsers do not
        // reuse a cached copy.
        cssLink.Href = "../css/stylesheet.css?rnd=" + rand.NextDouble();
        cssLink.Attributes.Add("Type", "text/css");
        cssLink.Attributes.Add("Rel", "StyleSheet");
        Head1.Controls.Add(cssLink);
        System.Globalization.CultureInfo ci; string s = string.Empty; 
        // When no language is in session, the form gets no direction style and no alert script is
        // registered.
        if (Session["Session_ActiveLanguage"] != null)
        {
            s = Convert.ToString(Session["Session_ActiveLanguage"]);
            rm = new ResourceManager(s, Assembly.Load("App_GlobalResources"));
            ci = Thread.CurrentThread.CurrentCulture;

            // The resource string named Direction sets the CSS direction of the whole form for the
            // chosen language.
            form1.Attributes.CssStyle.Add("Direction", rm.GetString("Direction", ci));

            string AlertMessages = "";
            AlertMessages = "<script language='javascript'>";
            // Seven localized alert texts are passed, in this order, to the client-side
            // SetAlertMessages_DeleteRestore function. These lookups use the current UI culture,
            // while Direction above uses the current culture.
            AlertMessages += "SetAlertMessages_DeleteRestore('" + rm.GetString("Alert_ConfirmDelete") + "','" + rm.GetString("Alert_SelectItemsToDelete") + "','" + rm.GetString("Alert_ConfirmDeletePermanent") + "','" + rm.GetString("Alert_Areyousuretorestore") + "','" + rm.GetString("Alert_SelectItemsToRestore") + "','" + rm.GetString("Alert_SelectItemToForwarded") + "','" + rm.GetString("Alert_SelectItemToApproved") + "');";
            AlertMessages += "</script>";
            // Registered under a fixed key, so the script is added only once per page response.
            Page.RegisterStartupScript("SetAlertMessages", AlertMessages);
        }
        GenerateMenu();
        CheckMandatoryPage();
        if (IsPostBack != true)
        {
            cls_master_levels MasterLevels = new cls_master_levels();
            DataSet dsl = new DataSet();
            if (Session["UserGroupName"] != null)
            {
                // Without a group name the session still receives an empty DataSet, so OrgLevels
                // is set on every first load.
                dsl = MasterLevels.getOrgLevelUpdated(0, Convert.ToString(Session["LevelRights"]), 0, Convert.ToString(Session["UserGroupName"]));
            }
            Session["OrgLevels"] = dsl;
        }
    }
    protected void CheckMandatoryPage()
    {
        cls_Common cls = new cls_Common();
        DataSet ds = new DataSet();
        ds = cls.GetCheckMandatory();
        // A null result or an empty first table counts as Required. Only a non-null 0 in
        // MandatoryChecking gives Not Required; a 1 or DBNull gives Required.
        if (ds != null && ds.Tables[0].Rows.Count > 0)
        {
            if (ds.Tables[0].Rows[0]["MandatoryChecking"] != DBNull.Value && Convert.ToInt16(ds.Tables[0].Rows[0]["MandatoryChecking"]) == 0)
            {
                Session["CheckMandatoryPage"] = "Not Required";
            }
            else
            {
                Session["CheckMandatoryPage"] = "Required";
            }
        }
        else
        {
            Session["CheckMandatoryPage"] = "Required";
        }

    }
    protected void GenerateMenu()
    {
        // All six menu entries are reset to empty strings on every load of the master page.
        Session["TopMenu"] = "";
        Session["MasterLeftMenu"] = "";
        Session["OrgLeftMenu"] = "";
        Session["ReportLeftMenu"] = "";
        Session["SystemLeftMenu"] = "";
        Session["TransLeftMenu"] = "";

        string s = string.Empty;
        s = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(s, Assembly.Load("App_GlobalResources"));
        cls_Common clsScheme = new cls_Common();
        DataSet dsVal = new DataSet();
        string Value = string.Empty;
        string ScheduleYear = string.Empty;
        string NextYear = string.Empty;
        string Startmonth = string.Empty;
        string NextMonth = string.Empty;
        dsVal = clsScheme.GetYearsetting();
        // Only the first year-settings row is used. The label has the form "StartMonth StartYear -
        // EndMonth EndYear", and SearchFromDate is stored here as a DateTime.
        if (dsVal.Tables[0].Rows.Count > 0)
        {
            Session["YearSettingsId"] = Convert.ToInt32(dsVal.Tables[0].Rows[0]["YearSettings_Id"]);
            Session["YearSettingFromDate"] = Convert.ToString(dsVal.Tables[0].Rows[0]["YearSettingFromDate"]);
            Session["YearSettingToDate"] = Convert.ToString(dsVal.Tables[0].Rows[0]["YearSettingToDate"]);
            ScheduleYear = dsVal.Tables[0].Rows[0]["StartYear"].ToString();
            Startmonth = dsVal.Tables[0].Rows[0]["StartMonth"].ToString();
            NextYear = dsVal.Tables[0].Rows[0]["EndYear"].ToString();
            NextMonth = dsVal.Tables[0].Rows[0]["EndMonth"].ToString();
            Session["SearchFromDate"] = Convert.ToDateTime(dsVal.Tables[0].Rows[0]["FromDate"]);
            Value = Startmonth + " " + ScheduleYear + " - " + NextMonth + " " + NextYear;
            // The cache entry is shared by all users. It is written when missing or empty and
            // replaced when this session's label differs, so the most recent differing load sets
            // it.
            string cacheKey = Convert.ToString(Cache["ActiveYearSetting"]);
            if (cacheKey == null || cacheKey == string.Empty)
            {
                // Sliding expiration equals the session timeout in minutes, with no absolute
                // expiry. NotRemovable keeps memory pressure from evicting it, so a 20-minute
                // timeout keeps the entry until 20 minutes pass without access.
                TimeSpan expires = new TimeSpan(0, 0, HttpContext.Current.Session.Timeout, 0, 0);
                HttpContext.Current.Cache.Insert("ActiveYearSetting", Value, null, DateTime.MaxValue, expires,
                System.Web.Caching.CacheItemPriority.NotRemovable, null);
            }
            else
            {
                if (Value != cacheKey)
                {
                    TimeSpan expires = new TimeSpan(0, 0, HttpContext.Current.Session.Timeout, 0, 0);
                    HttpContext.Current.Cache.Remove("ActiveYearSetting");
                    HttpContext.Current.Cache.Insert("ActiveYearSetting", Value, null, DateTime.MaxValue, expires,
                    System.Web.Caching.CacheItemPriority.NotRemovable, null);
                }
            }

        }
        else
        {
            // With no year settings, the shared entry is reset to an empty string, which the next
            // load that has settings treats as missing.
            TimeSpan expires = new TimeSpan(0, 0, HttpContext.Current.Session.Timeout, 0, 0);
            HttpContext.Current.Cache.Remove("ActiveYearSetting");
            HttpContext.Current.Cache.Insert("ActiveYearSetting", "", null, DateTime.MaxValue, expires,
            System.Web.Caching.CacheItemPriority.NotRemovable, null);
            // Before sign-in MDateFormat is not in session yet: the date then takes the general
            // format. This branch also stores a string, while the other branch stores a DateTime.
            Session["SearchFromDate"] = Convert.ToDateTime(System.DateTime.Now.ToShortDateString()).ToString(Convert.ToString(Session["MDateFormat"]));
        }

    }


    #region -- Page Buttons --

    /// <summary>
    /// Records the logout and removes the cache entry only when the upper-cased employee id is
    /// still in the cache. The session is cleared either way before going to the login page.
    /// </summary>
    protected void lbtn_logout_Click(object sender, EventArgs e)
    {
        if (Session["EmployeeId"] != null)
        {
            //Remove Employee Id and set Last_Login=GETDATE for Timer controls
            string empid = Session["EmployeeId"].ToString();
            // Convert.ToString makes a missing entry empty, so only a cached non-empty value for
            // the upper-cased id leads to the logout record and the cache removal.
            string cacheKey = Convert.ToString(Cache[Session["EmployeeId"].ToString().ToUpper()]);
            if (cacheKey != null && cacheKey != string.Empty)
            {
                ObjEmployeeEventData.InsertUpdateLastLogout(empid);
                HttpContext.Current.Cache.Remove(Session["EmployeeId"].ToString().ToUpper());
            }
            Session.Clear();
        }
        // Runs even when no employee id is in session, sending the user from the Error Page folder
        // to Index.aspx at the site root.
        HttpContext.Current.Response.Redirect("../Index.aspx");
    }
    #endregion
}
