/*
 * Prepares the dashboard landing page on every load. It runs the base page load, then sends the
 * user to Index.aspx if no active language is in session. It passes localized alert texts, read
 * from App_GlobalResources under the session language, to client functions through a startup
 * script. It then checks license files, loads the active year setting, and stores the group's
 * level rights and the mandatory-check flag in session. On first load it reads org levels for
 * those rights; a set SanctionUrl ends the request with a redirect.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Globalization;
using System.Threading;
using BusinessAccessLayer;
using System.Resources;
using System.Reflection;


/// <summary>
/// Implementing IRequiresSessionState gives the page read/write session access, which nearly every
/// step below depends on.
/// </summary>
public class Landing : Base.BasePage, System.Web.SessionState.IRequiresSessionState
{
    protected Label lblDemo;
    protected HiddenField hfLogout;
    protected HiddenField Hidden1;
    protected HtmlGenericControl trLanding;
    ResourceManager rm;
    CultureInfo ci;
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)this.Context.Profile;
        }
    }
    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)this.Context.ApplicationInstance;
        }
    }
    /// <summary>
    /// Used only for the first-load menu call; the helper methods create their own cls_Common
    /// instances.
    /// </summary>
    private cls_Common objCommon = new cls_Common();
    private EmployeeEventData ObjEmployeeEventData = new EmployeeEventData();
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        if (Page.IsPostBack == false)
        {
            // Runs on the initial request only, so postbacks do not repeat this menu call.
            objCommon.menu("Dashboard", "179");
        }
        // Response.Redirect with one argument ends the response, so no later step runs without a
        // session language.
        if (Session["Session_ActiveLanguage"] == null)
        {
            Response.Redirect("Index.aspx");
        }
        // The session language value is used as the resource base name, and lookups use the
        // current thread culture.
        string strLngID = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(strLngID, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        string strScript = "";
        strScript += "<script language='javascript'>";
        // Messages are inserted inside single-quoted JavaScript strings, encoded so that a
        // translation containing an apostrophe cannot end the string early.
        strScript = strScript + "MaxLengthh('" + HttpUtility.JavaScriptStringEncode(rm.GetString("Alert_MaximumLengthis", ci)) + "');";
        strScript = strScript + "SetAlertMessages('" + HttpUtility.JavaScriptStringEncode(rm.GetString("Alert_EnterDate", ci)) + "','" + HttpUtility.JavaScriptStringEncode(rm.GetString("Alert_EnterToDate", ci)) + "');";
        // Arguments are positional, so the keys that appear twice still fill separate slots;
        // removing or reordering one shifts every later message.
        strScript = strScript + "SetAlertCheckDate('" + HttpUtility.JavaScriptStringEncode(rm.GetString("Alert_Validmonthdatefourdigit", ci)) + "','" + HttpUtility.JavaScriptStringEncode(rm.GetString("Alert_Validdatemonthfourdigit", ci)) + "','" + HttpUtility.JavaScriptStringEncode(rm.GetString("Alert_Invalidyearentry", ci)) + "','" + HttpUtility.JavaScriptStringEncode(rm.GetString("Alert_Invalidmonthentry", ci)) + "','" + HttpUtility.JavaScriptStringEncode(rm.GetString("Alert_Invaliddateentry", ci)) + "','" + HttpUtility.JavaScriptStringEncode(rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci)) + "','" + HttpUtility.JavaScriptStringEncode(rm.GetString("Alert_Entertime", ci)) + "','" + HttpUtility.JavaScriptStringEncode(rm.GetString("Alert_Invalidvalueforhours", ci)) + "','" + HttpUtility.JavaScriptStringEncode(rm.GetString("Alert_Invalidvalueforminites", ci)) + "','" + HttpUtility.JavaScriptStringEncode(rm.GetString("Alert_Invalidtimeformat1", ci)) + "','" + HttpUtility.JavaScriptStringEncode(rm.GetString("Alert_PleaseentervalidDateandTime", ci)) + "','" + HttpUtility.JavaScriptStringEncode(rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci)) + "','" + HttpUtility.JavaScriptStringEncode(rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci)) + "','" + HttpUtility.JavaScriptStringEncode(rm.GetString("Alert_PleaseentervalidDateandTime", ci)) + "','" + HttpUtility.JavaScriptStringEncode(rm.GetString("Alert_Invalidvalueforhours", ci)) + "','" + HttpUtility.JavaScriptStringEncode(rm.GetString("Alert_Invalidvalueforminites", ci)) + "');";
        strScript += "</script>";
        // The key "SetAlertMessages" identifies this block; a later registration under the same
        // key on this page would not add a second copy.
        Page.RegisterStartupScript("SetAlertMessages", strScript);

        // These run before the level-rights lookup, so they cannot read the LevelRights value set
        // below.
        this.CheckDemoVersion();
        this.GenerateMenu();

        if ((Session["Session_ActiveLanguage"] != null))
        {
            strLngID = Convert.ToString(Session["Session_ActiveLanguage"]);
            rm = new ResourceManager(strLngID, Assembly.Load("App_GlobalResources"));
            ci = Thread.CurrentThread.CurrentCulture;
            userRightsEventData objUsrRgts = new userRightsEventData();
            DataSet dsLevel = new DataSet();
            dsLevel = objUsrRgts.SelectLevelRights(Convert.ToInt32(Session["userGroup_Id"]));
            // Defaults to "0" first, so a missing table, an empty result or a null LevelId all
            // leave "0" in session.
            Session["LevelRights"] = "0";
            if (dsLevel != null && dsLevel.Tables.Count > 0)
            {
                if (dsLevel.Tables[0].Rows.Count > 0)
                {
                    if (dsLevel.Tables[0].Rows[0]["LevelId"] != DBNull.Value)
                    {
                        string strLevelId = Convert.ToString(dsLevel.Tables[0].Rows[0]["LevelId"]);
                        Session["LevelRights"] = strLevelId;
                    }
                }
            }
            // Runs after LevelRights is stored, on postbacks too.
            this.CheckMandatoryPage();
        }
        
        // Gives client script the date format; a missing session value becomes an empty string.
        Hidden1.Value = Convert.ToString(Session["IDateFormat"]);

        if (Page.IsPostBack == false)
        {
            cls_master_levels ObjMasterLevel = new cls_master_levels();
            DataSet dsOrgChart = new DataSet();

            // Without a UserGroupName the empty DataSet created above is what gets stored in
            // OrgLevels.
            if (Session["UserGroupName"] != null)
            {
                dsOrgChart = ObjMasterLevel.getOrgLevelUpdated(0, Convert.ToString(Session["LevelRights"]), 0, Convert.ToString(Session["UserGroupName"]));
            }
            Session["OrgLevels"] = dsOrgChart;

            // Convert.ToInt32(null) is 0, so the net effect is that any stored parentLevelId is
            // cleared on first load.
            if (Session["parentLevelId"] != null || Convert.ToInt32(Session["parentLevelId"]) != 0)
            {
                Session["parentLevelId"] = null;
            }
        }

        // Checked last, so all the session values above are already set before the redirect.
        if (Session["SanctionUrl"] != null)
        {
            Response.Redirect(Session["SanctionUrl"].ToString());
        }
    }
    #region general functions

    /// <summary>
    /// Maps the MandatoryChecking setting to a session flag: only a non-null value equal to 0 gives
    /// "Not Required"; 1, DBNull or an empty result all give "Required".
    /// </summary>
    protected void CheckMandatoryPage()
    {
        cls_Common ObjEmployee = new cls_Common();
        DataSet dsCheck = new DataSet();
        dsCheck = ObjEmployee.GetCheckMandatory();

        if (dsCheck != null && dsCheck.Tables[0].Rows.Count > 0)
        {
            if (dsCheck.Tables[0].Rows[0]["MandatoryChecking"] != DBNull.Value)
            {
                if (Convert.ToInt16(dsCheck.Tables[0].Rows[0]["MandatoryChecking"]) == 0)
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
        else
        {
            Session["CheckMandatoryPage"] = "Required";
        }
    }

	
    #endregion
    #region License Checking
    GetReports rptEmp = new GetReports();
    DataSet dstAttendance = new DataSet();

    /// <summary>
    /// Treats the presence of any *.lic file in the LicenseFile folder as licensed. Then
    /// sExpiryDays from session decides the alert: 0 gives the "expires today" message, 3 gives
    /// "within 3 day(s)", and 6 or -1 give none. A missing sExpiryDays converts to 0 and so takes
    /// the "today" branch.
    /// </summary>
    protected void CheckDemoVersion()
    {
        string[] file = System.IO.Directory.GetFiles(Server.MapPath("LicenseFile"), "*.lic");
        int length = file.Length;

        if (length > 0)
        {

            lblDemo.Visible = false;
            lblDemo.Text = "Welcome<br />" + Session["user"].ToString();
            int sreject = Convert.ToInt32(Session["sExpiryDays"]);
            string sRecjDate = Convert.ToString(Session["sExpiryDate"]);
            if (sreject <= 5 && sreject >= 0)
            {
                if (sreject == 0)
                {
                    string strScript = "<script language='javascript' type='text/javascript'>";
                    strScript = strScript + "alert('Your Software License will be expired Today, Please update license On/Before " + sRecjDate + "');";
                    strScript += " </script>";
                    // Both branches register under "licenseUptScript", so at most one license
                    // alert is emitted.
                    RegisterStartupScript("licenseUptScript", strScript);
                }
                else
                {
                    string strScript = "<script language='javascript' type='text/javascript'>";
                    strScript = strScript + "alert('Your Software License will be expired within " + sreject + " day(s) , Please update license On/Before " + sRecjDate + "');";
                    strScript += " </script>";
                    RegisterStartupScript("licenseUptScript", strScript);
                }
            }
        }
        else
        {
            lblDemo.Visible = false;
            lblDemo.Text = "Demo Version";
        }
    }

    Rpt_Common rptcommon = new Rpt_Common();
    /// <summary>
    /// Loads the first year-setting row into session and keeps a display string of the active year
    /// range in the application cache.
    /// </summary>
    protected void GenerateMenu()
    {
        cls_Common objMan = new cls_Common();
        DataSet dsyear = new DataSet();
        string strActiveYear = string.Empty;
        string YearStart = string.Empty;
        string YearEnd = string.Empty;
        string MonStart = string.Empty;
        string MonEnd = string.Empty;
        dsyear = objMan.GetYearsetting();
        if (dsyear.Tables[0].Rows.Count > 0)
        {
            // Only row 0 is read; any further rows are ignored.
            Session["YearSettingsId"] = Convert.ToInt32(dsyear.Tables[0].Rows[0]["YearSettings_Id"]);
            Session["YearSettingFromDate"] = Convert.ToString(dsyear.Tables[0].Rows[0]["YearSettingFromDate"]);
            Session["YearSettingToDate"] = Convert.ToString(dsyear.Tables[0].Rows[0]["YearSettingToDate"]);
            YearStart = dsyear.Tables[0].Rows[0]["StartYear"].ToString();
            MonStart = dsyear.Tables[0].Rows[0]["StartMonth"].ToString();
            YearEnd = dsyear.Tables[0].Rows[0]["EndYear"].ToString();
            MonEnd = dsyear.Tables[0].Rows[0]["EndMonth"].ToString();
            Session["SearchFromDate"] = Convert.ToDateTime(dsyear.Tables[0].Rows[0]["FromDate"]);
            // Built as "month year - month year", for example "Apr Y1 - Mar Y2" when StartMonth is
            // Apr and EndMonth is Mar.
            strActiveYear = MonStart + " " + YearStart + " - " + MonEnd + " " + YearEnd;
            // Convert.ToString on a missing cache entry returns an empty string, so the
            // empty-string test covers a missing entry too.
            string strActYear = Convert.ToString(this.Cache["ActiveYearSetting"]);
            if (strActYear == null || strActYear == string.Empty)
            {
                // The sliding expiration equals the session timeout in minutes, for example 20
                // minutes when Session.Timeout is 20. DateTime.MaxValue means no absolute expiry,
                // and NotRemovable keeps the entry from being evicted under memory pressure.
                System.TimeSpan t1 = new TimeSpan(0, 0, HttpContext.Current.Session.Timeout, 0, 0);
                // The cache is shared across the application, so the most recent request with a
                // different range replaces the value for every user.
                System.Web.HttpContext.Current.Cache.Insert("ActiveYearSetting", strActiveYear, null, DateTime.MaxValue, t1, System.Web.Caching.CacheItemPriority.NotRemovable, null);
            }
            else if (strActiveYear != strActYear)
            {
                System.TimeSpan t1 = new TimeSpan(0, 0, HttpContext.Current.Session.Timeout, 0, 0);
                System.Web.HttpContext.Current.Cache.Remove("ActiveYearSetting");
                System.Web.HttpContext.Current.Cache.Insert("ActiveYearSetting", strActiveYear, null, DateTime.MaxValue, t1, System.Web.Caching.CacheItemPriority.NotRemovable, null);
            }
        }
        else
        {
            // With no year row the cached range is reset to an empty string.
            System.TimeSpan t1 = new TimeSpan(0, 0, HttpContext.Current.Session.Timeout, 0, 0);
            System.Web.HttpContext.Current.Cache.Remove("ActiveYearSetting");
            System.Web.HttpContext.Current.Cache.Insert("ActiveYearSetting", "", null, DateTime.MaxValue, t1, System.Web.Caching.CacheItemPriority.NotRemovable, null);
            // Stores today's date as a string in the MDateFormat pattern, whereas the other branch
            // stores a DateTime, so readers of SearchFromDate must accept both types.
            Session["SearchFromDate"] = Convert.ToDateTime(DateTime.Now.ToShortDateString()).ToString((Session["MDateFormat"]).ToString());
        }

    }

    #endregion
}
