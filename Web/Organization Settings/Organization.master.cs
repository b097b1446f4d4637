/*
 * Master page for the organization settings pages, run on every request. It adds a stylesheet link
 * with a random query string, loads localized strings from the App_GlobalResources resource set
 * named in Session["Session_ActiveLanguage"], sets the form's text direction and the client-side
 * delete/restore alert texts, and chooses stylesheet hrefs for that language. It then refreshes
 * session values and an application-wide cache entry: GenerateMenu stores the year setting and
 * caches "ActiveYearSetting", and CheckMandatoryPage stores a Required/Not Required flag. On the
 * first, non-postback load only, it also stores the organization level DataSet in
 * Session["OrgLevels"].
 */
using System;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Resources;
using System.Reflection;
using System.Globalization;
using System.Threading;

public partial class Organization_Settings_Organization : System.Web.UI.MasterPage
{
    cls_Common objcommon = new cls_Common();
    EmployeeEventData ObjEmployeeEventData = new EmployeeEventData();
    /// <summary>
    /// Built from the session language name, here in Page_Load and again in GenerateMenu; both use
    /// the same App_GlobalResources assembly.
    /// </summary>
    private ResourceManager rm;

    protected void Page_Load(object sender, EventArgs e)
    {
        // A new random number on each request changes the URL, so browsers fetch this stylesheet
        // again instead of reusing a cached copy.
        Random randomNumber = new Random();
        HtmlLink cssLink = new HtmlLink();
        cssLink.Href = "../css/stylesheet.css?rnd=" + randomNumber.NextDouble();
        cssLink.Attributes.Add("Type", "text/css");
        cssLink.Attributes.Add("Rel", "StyleSheet");
        Head1.Controls.Add(cssLink);

        //Language Conversion

        CultureInfo ci;
        string source_Language = string.Empty;

        // The resource manager, form direction and alert script are set only when a language is in
        // session; otherwise source_Language stays empty and the default stylesheets below are
        // used.
        if (Session["Session_ActiveLanguage"] != null)
        {
            source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
            this.rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
            ci = Thread.CurrentThread.CurrentCulture;

            // The "Direction" resource, looked up for the current thread culture, becomes the
            // form's CSS direction.
            this.form1.Attributes.CssStyle.Add("Direction", rm.GetString("Direction", ci));
            //----For Popup box for delete------//
            string strAlert = "";
            strAlert += "<script language='javascript'>";
            // Seven resource strings go to the client function SetAlertMessages_DeleteRestore in a
            // fixed order, which must match that function's parameters; GetString without a
            // culture uses the current UI culture.
            strAlert += "SetAlertMessages_DeleteRestore('" + rm.GetString("Alert_ConfirmDelete") + "','" + rm.GetString("Alert_SelectItemsToDelete") + "','" + rm.GetString("Alert_ConfirmDeletePermanent") + "','" + rm.GetString("Alert_Areyousuretorestore") + "','" + rm.GetString("Alert_SelectItemsToRestore") + "','" + rm.GetString("Alert_SelectItemToForwarded") + "','" + rm.GetString("Alert_SelectItemToApproved") + "');";
            strAlert += "</script>";
            Page.RegisterStartupScript("SetAlertMessages", strAlert);
        }

        // Only the menu stylesheet differs between the two branches; every other href is the same
        // in both.
        if (source_Language == "Resources.Resource_AR")
        {
            menuStyle.Href = "../css/fancydropdown_Arabic.css";

            Calenderstyle.Href = "../css/Calender.css";
            fontstyle.Href = "../css/fonts.css";
            Progressstyle.Href = "../css/ProgressBar.css";

            anytimestyle.Href = "../css/anytime.css";
            anytimeProtoTypestyle.Href = "../css/anytime.prototype.css";
            stylesheetstyle.Href = "../css/stylesheet.css";
            autocompletestyle.Href = "../css/jquery.autocomplete.css";
        }
        else
        {
            menuStyle.Href = "../css/fancydropdown.css";

            Calenderstyle.Href = "../css/Calender.css";
            fontstyle.Href = "../css/fonts.css";
            Progressstyle.Href = "../css/ProgressBar.css";

            anytimestyle.Href = "../css/anytime.css";
            anytimeProtoTypestyle.Href = "../css/anytime.prototype.css";
            stylesheetstyle.Href = "../css/stylesheet.css";
            autocompletestyle.Href = "../css/jquery.autocomplete.css";
        }

        // Runs on postbacks too, so the year setting and its cache entry are re-read on every
        // request.
        GenerateMenu();

        CheckMandatoryPage();

        // Org levels are loaded only on the first load and kept in session across postbacks;
        // without a UserGroupName an empty DataSet is stored.
        if (!IsPostBack)
        {
            cls_master_levels a_cls_master_levels = new cls_master_levels();
            DataSet dslev = new DataSet();
            if (Session["UserGroupName"] != null)
                dslev = a_cls_master_levels.getOrgLevelUpdated(0, Convert.ToString(Session["LevelRights"]), 0, Convert.ToString(Session["UserGroupName"]));
            Session["OrgLevels"] = dslev;
        }
    }

    /// <summary>
    /// The flag is "Not Required" only when the first row's MandatoryChecking is non-null and
    /// equals 0; a null DataSet, no rows, DBNull or any other value give "Required".
    /// </summary>
    protected void CheckMandatoryPage()
    {
        cls_Common objCls_Common = new cls_Common();
        DataSet dsMandatory = new DataSet();
        dsMandatory = objCls_Common.GetCheckMandatory();

        if (dsMandatory != null && dsMandatory.Tables[0].Rows.Count > 0)
        {
            if (dsMandatory.Tables[0].Rows[0]["MandatoryChecking"] != System.DBNull.Value && Convert.ToInt16(dsMandatory.Tables[0].Rows[0]["MandatoryChecking"]) == 0)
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

    /// <summary>
    /// Resets the five menu session keys to empty strings, then reads the first row of the year
    /// settings and stores its id, from/to dates and search start date in session. The label
    /// "StartMonth StartYear - EndMonth EndYear" goes into the application cache.
    /// </summary>
    protected void GenerateMenu()
    {
        // Side menu

        Session["TopMenu"] = "";
        Session["MasterLeftMenu"] = "";
        Session["OrgLeftMenu"] = "";
        Session["ReportLeftMenu"] = "";
        Session["SystemLeftMenu"] = "";
        Session["TransLeftMenu"] = "";
        
        //Language Conversion

        string source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        this.rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
        CultureInfo ci = Thread.CurrentThread.CurrentCulture;

        cls_Common objCls_Common = new cls_Common();
        DataSet ds = new DataSet();
        string strActiveYearSetting = string.Empty;
        string strStartDate = string.Empty;
        string strEndDate = string.Empty;
        string strStartMonth = string.Empty;
        string strEndMonth = string.Empty;
        
        ds = objCls_Common.GetYearsetting();
        // Only the first row of the first table is read; any other rows are ignored.
        if (ds.Tables[0].Rows.Count > 0)
        {
            Session["YearSettingsId"] = Convert.ToInt32(ds.Tables[0].Rows[0]["YearSettings_Id"]);
            Session["YearSettingFromDate"] = Convert.ToString(ds.Tables[0].Rows[0]["YearSettingFromDate"]);
            Session["YearSettingToDate"] = Convert.ToString(ds.Tables[0].Rows[0]["YearSettingToDate"]);
            
            strStartDate = ds.Tables[0].Rows[0]["StartYear"].ToString();
            strStartMonth = ds.Tables[0].Rows[0]["StartMonth"].ToString();
            strEndDate = ds.Tables[0].Rows[0]["EndYear"].ToString();
            strEndMonth = ds.Tables[0].Rows[0]["EndMonth"].ToString();

            // Active Year Setting for Searching purpose
            Session["SearchFromDate"] = Convert.ToDateTime(ds.Tables[0].Rows[0]["FromDate"]);
            // Builds the label from its four parts with spaces and " - ", such as "StartMonth
            // StartYear - EndMonth EndYear".
            strActiveYearSetting = strStartMonth + " " + strStartDate + " - " + strEndMonth + " " + strEndDate;
            // Convert.ToString turns a missing cache entry into an empty string, so the first
            // branch below covers both missing and empty.
            string strcacheyearsetting = Convert.ToString(Cache["ActiveYearSetting"]);


            // The Cache is shared by the whole application, so this value is seen by every
            // session, not just the current user.
            if ((strcacheyearsetting == null) || (strcacheyearsetting == String.Empty))
            {
                // The constructor arguments are days, hours, minutes, seconds and milliseconds, so
                // a 20-minute session timeout gives a 20-minute sliding expiry; DateTime.MaxValue
                // means no absolute expiry.
                TimeSpan timeout = new TimeSpan(0, 0, System.Web.HttpContext.Current.Session.Timeout, 0, 0);
                System.Web.HttpContext.Current.Cache.Insert("ActiveYearSetting", strActiveYearSetting, null, DateTime.MaxValue, timeout, System.Web.Caching.CacheItemPriority.NotRemovable, null);
            }
            else
                if (strActiveYearSetting != strcacheyearsetting)
                {
                    TimeSpan timeout = new TimeSpan(0, 0, System.Web.HttpContext.Current.Session.Timeout, 0, 0);
                    System.Web.HttpContext.Current.Cache.Remove("ActiveYearSetting");
                    System.Web.HttpContext.Current.Cache.Insert("ActiveYearSetting", strActiveYearSetting, null, DateTime.MaxValue, timeout, System.Web.Caching.CacheItemPriority.NotRemovable, null);
                }
        }
        else
        {
            // With no year setting row, the cache holds an empty label. SearchFromDate becomes
            // today's date as a string formatted with Session["MDateFormat"], while the other
            // branch stores a DateTime.
            TimeSpan timeout = new TimeSpan(0, 0, System.Web.HttpContext.Current.Session.Timeout, 0, 0);
            System.Web.HttpContext.Current.Cache.Remove("ActiveYearSetting");
            System.Web.HttpContext.Current.Cache.Insert("ActiveYearSetting", "", null, DateTime.MaxValue, timeout, System.Web.Caching.CacheItemPriority.NotRemovable, null);
            Session["SearchFromDate"] = Convert.ToDateTime((DateTime.Now).ToShortDateString()).ToString(Session["MDateFormat"].ToString());

        }

    }
}
