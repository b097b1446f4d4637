/*
 * Serves as the master page shared by transaction pages: on each load it adds a stylesheet link,
 * sets text direction, registers localized alert messages, picks language-specific menu styles and
 * then rebuilds session state for the menu, the active year setting and the mandatory-page flag.
 * GenerateMenu writes the year setting into session and into an application cache entry all users
 * share, and CheckMandatoryPage stores a Required or Not Required flag. On the first request it
 * also loads the organization levels allowed to the user group into session for content pages to
 * read.
 */
#pragma warning disable 1591

/// <summary>
/// Transactions_Transaction class.
/// </summary>
/// <remarks>
/// Auto-generated class.
/// </remarks>
public class Transactions_Transaction : System.Web.UI.MasterPage {
    /// <summary>
    /// Resource manager for the session language; Page_Load sets it when a language is present, and
    /// GenerateMenu always sets it again.
    /// </summary>
    System.Resources.ResourceManager rm;
    
    private global::cls_Common objcommon = new global::cls_Common();
    
    private global::EmployeeEventData ObjEmployeeEventData = new global::EmployeeEventData();
    
    /// <summary>
    /// anytimestyle control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlLink anytimestyle;
    
    /// <summary>
    /// fontstyle control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlLink fontstyle;
    
    /// <summary>
    /// Calenderstyle control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlLink Calenderstyle;
    
    /// <summary>
    /// stylesheetstyle control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlLink stylesheetstyle;
    
    /// <summary>
    /// Progressstyle control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlLink Progressstyle;
    
    /// <summary>
    /// menuStyle control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlLink menuStyle;
    
    /// <summary>
    /// Head1 control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
    
    /// <summary>
    /// scTransaction control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.ScriptManager scTransaction;
    
    /// <summary>
    /// TA_uc_Header1 control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::UserControls_TA_uc_Header TA_uc_Header1;
    
    /// <summary>
    /// TA_uc_MainMenu1 control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::UserControls_TA_uc_MainMenu TA_uc_MainMenu1;
    
    /// <summary>
    /// BodyContentPH control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.ContentPlaceHolder BodyContentPH;
    
    /// <summary>
    /// hfLogoutTRN control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.HiddenField hfLogoutTRN;
    
    /// <summary>
    /// TA_uc_Footer1 control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::UserControls_TA_uc_Footer TA_uc_Footer1;
    
    /// <summary>
    /// form1 control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    
    /// <summary>
    /// Profile property.
    /// </summary>
    protected new global::System.Web.Profile.DefaultProfile Profile {
        get {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    /// <summary>
    /// ApplicationInstance property.
    /// </summary>
    protected new global::ASP.global_asax ApplicationInstance {
        get {
            return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    
    /// <summary>
    /// Styles and scripts are set before the menu and session data, and the org levels are loaded
    /// only on the first request.
    /// </summary>
    protected void Page_Load(object sender, global::System.EventArgs e) {
        // A random number in the query string makes the stylesheet URL different on each request,
        // so the browser fetches it again instead of reusing a cached copy.
        System.Random m = new System.Random();
        System.Web.UI.HtmlControls.HtmlLink _css = new System.Web.UI.HtmlControls.HtmlLink();
        _css.Href = "../css/stylesheet.css?rnd=" + m.NextDouble();
        _css.Attributes.Add("Type", "text/css");
        _css.Attributes.Add("Rel", "StyleSheet");
        Head1.Controls.Add(_css);
        string temp = string.Empty;
        // Direction and alert messages are set only when a session language exists; without one
        // temp stays empty and the non-Arabic styles are used.
        if ((this.Session["Session_ActiveLanguage"] != null)) {
            System.Globalization.CultureInfo CI;
            temp = System.Convert.ToString(Session["Session_ActiveLanguage"]);            
            rm = new System.Resources.ResourceManager(temp, System.Reflection.Assembly.Load("App_GlobalResources"));
            CI = System.Threading.Thread.CurrentThread.CurrentCulture;
            // The Direction resource value becomes the form's CSS direction, so one resource entry
            // switches layout between left-to-right and right-to-left.
            form1.Attributes.CssStyle.Add("Direction", rm.GetString("Direction", CI));
            string ss;
            ss = "";
            // Builds one script block that passes seven localized alert texts, each in single
            // quotes, to SetAlertMessages_DeleteRestore in that order, so the script function must
            // take its arguments in the same order.
            ss = (ss + "<script language=\'javascript\'>");
            ss = (ss 
                        + (("SetAlertMessages_DeleteRestore(\'" 
                            + (rm.GetString("Alert_ConfirmDelete") 
                            + ("\',\'" 
                                + (rm.GetString("Alert_SelectItemsToDelete") 
                                    + ("\',\'" 
                                        + (rm.GetString("Alert_ConfirmDeletePermanent") 
                                            + ("\',\'" 
                                                + (rm.GetString("Alert_Areyousuretorestore") 
                                                    + ("\',\'" 
                                                        + (rm.GetString("Alert_SelectItemsToRestore") 
                                                            + ("\',\'" 
                                                                + (rm.GetString("Alert_SelectItemToForwarded") 
                                                                    + ("\',\'" 
                                                                        + (rm.GetString("Alert_SelectItemToApproved") + "\');"))))))))))))))));
            ss = (ss + "</script>");

            // The key SetAlertMessages lets the page register this startup script only once per
            // page.
            this.Page.RegisterStartupScript("SetAlertMessages", ss);
        }
        // Only the Arabic resource set changes the menu stylesheet; the other five links point to
        // the same files in both branches.
        if ((temp == "Resources.Resource_AR")) {
            menuStyle.Href = "../css/fancydropdown_Arabic.css";
            Calenderstyle.Href = "../css/Calender.css";
            fontstyle.Href = "../css/fonts.css";
            Progressstyle.Href = "../css/ProgressBar.css";
            anytimestyle.Href = "../css/anytime.css";
            stylesheetstyle.Href = "../css/stylesheet.css";
        }
        else {
            menuStyle.Href = "../css/fancydropdown.css";
            Calenderstyle.Href = "../css/Calender.css";
            fontstyle.Href = "../css/fonts.css";
            Progressstyle.Href = "../css/ProgressBar.css";
            anytimestyle.Href = "../css/anytime.css";
            stylesheetstyle.Href = "../css/stylesheet.css";
        }
        // Both calls run on every request, including postbacks, so their session values always
        // reflect the current database rows.
        GenerateMenu();
        CheckMandatoryPage();

        if (!IsPostBack) {
            cls_master_levels levelspages;
            levelspages = new cls_master_levels();
            System.Data.DataSet OrgLevelspages = new System.Data.DataSet();
            if (Session["UserGroupName"] != null)
            {
                // Without UserGroupName no query is made and an empty DataSet is stored, so
                // readers of OrgLevels must handle a set with no tables.
                OrgLevelspages = levelspages.getOrgLevelUpdated(0, System.Convert.ToString(Session["LevelRights"]),0, System.Convert.ToString(Session["UserGroupName"]));
            }
            Session["OrgLevels"] = OrgLevelspages;
        }

    }
    
    /// <summary>
    /// Function to check if YearSetting Page Mandatory or Not
    /// </summary>
    protected void CheckMandatoryPage() {
        // The flag is Not Required only when the first row's MandatoryChecking is non-null and
        // equals 0; a null set, no rows or a null value all give Required.
        cls_Common objComm = new cls_Common();
        System.Data.DataSet dsMenu = new System.Data.DataSet();
        dsMenu = objComm.GetCheckMandatory();
        if (dsMenu != null && (dsMenu.Tables[0].Rows.Count > 0)) {
            if ((dsMenu.Tables[0].Rows[0]["MandatoryChecking"] != System.DBNull.Value)) {
                if ((System.Convert.ToInt16(dsMenu.Tables[0].Rows[0]["MandatoryChecking"]) == 0)) {
                    Session["CheckMandatoryPage"] = "Not Required";
                }
                else {
                    Session["CheckMandatoryPage"] = "Required";
                }
            }
            else {
                Session["CheckMandatoryPage"] = "Required";
            }
        }
        else {
            Session["CheckMandatoryPage"] = "Required";
        }
    }
    
    /// <summary>
    /// Resets the six menu session entries to empty strings, then loads the active year setting
    /// into session and the shared cache.
    /// </summary>
    protected void GenerateMenu() {
        Session["TopMenu"] = "";
        Session["MasterLeftMenu"] = "";
        Session["OrgLeftMenu"] = "";
        Session["ReportLeftMenu"] = "";
        Session["SystemLeftMenu"] = "";
        Session["TransLeftMenu"] = "";
        string temp;
        temp = System.Convert.ToString(Session["Session_ActiveLanguage"]);
        // Session_ActiveLanguage is read through Convert.ToString, so a missing language gives an
        // empty base name here.
        rm = new System.Resources.ResourceManager(temp, System.Reflection.Assembly.Load("App_GlobalResources"));
        cls_Common objCommon;
        objCommon = new cls_Common();
        System.Data.DataSet ds;
        ds = new System.Data.DataSet();
        string strCurrentPeriod;
        string strFromYear;
        string strToYear;
        string strFromMonth;
        string strToMonth;
        strCurrentPeriod = "";
        // The first table is indexed without a null check, so GetYearsetting must return a set
        // with at least one table.
        ds = objCommon.GetYearsetting();
        if ((ds.Tables[0].Rows.Count > 0)) {
            Session["YearSettingsId"] = System.Convert.ToInt32(ds.Tables[0].Rows[0]["YearSettings_Id"]);
            Session["YearSettingFromDate"] = System.Convert.ToString(ds.Tables[0].Rows[0]["YearSettingFromDate"]);
            Session["YearSettingToDate"] = System.Convert.ToString(ds.Tables[0].Rows[0]["YearSettingToDate"]);
            strFromYear = ds.Tables[0].Rows[0]["StartYear"].ToString();                
            strFromMonth = ds.Tables[0].Rows[0]["StartMonth"].ToString();
            strToYear = ds.Tables[0].Rows[0]["EndYear"].ToString();
            strToMonth = ds.Tables[0].Rows[0]["EndMonth"].ToString();
            Session["SearchFromDate"] = System.Convert.ToDateTime(ds.Tables[0].Rows[0]["FromDate"]);
            // Period text is StartMonth StartYear - EndMonth EndYear; month 4 of year 10 to month
            // 3 of year 11 gives "4 10 - 3 11".
            strCurrentPeriod = (strFromMonth + (" " 
                        + (strFromYear + (" - " + (strToMonth + (" " + strToYear))))));
            string strOldPeriod;
            // ActiveYearSetting lives in the application cache and is shared by all sessions; it
            // is written only when it is empty or differs from the current period.
            strOldPeriod = System.Convert.ToString(Cache["ActiveYearSetting"]);
            System.TimeSpan tCacheSpan;
            if (strOldPeriod == null || strOldPeriod == string.Empty) {
                System.TimeSpan CacheSpan;
                // DateTime.MaxValue means no absolute expiry, so the entry expires after it goes
                // unread for as many minutes as the session timeout; NotRemovable keeps it from
                // being dropped under memory pressure.
                CacheSpan = new System.TimeSpan(0, 0, System.Web.HttpContext.Current.Session.Timeout, 0, 0);
                System.Web.HttpContext.Current.Cache.Insert("ActiveYearSetting", strCurrentPeriod, null, System.DateTime.MaxValue, CacheSpan, System.Web.Caching.CacheItemPriority.NotRemovable, null);
            }
            else if (strCurrentPeriod != strOldPeriod) {
                // The old entry is removed before the new period is inserted, so pages that read
                // the cache see the new text from then on.
                tCacheSpan = new System.TimeSpan(0, 0, System.Web.HttpContext.Current.Session.Timeout, 0, 0);
                System.Web.HttpContext.Current.Cache.Remove("ActiveYearSetting");
                System.Web.HttpContext.Current.Cache.Insert("ActiveYearSetting", strCurrentPeriod, null, System.DateTime.MaxValue, tCacheSpan, System.Web.Caching.CacheItemPriority.NotRemovable, null);
            }
        }
        else {
            // With no year setting row the cache is set to an empty string, and the next request
            // that finds a row inserts the period.
            System.TimeSpan CacheSpan;
            CacheSpan = new System.TimeSpan(0, 0, System.Web.HttpContext.Current.Session.Timeout, 0, 0);
            System.Web.HttpContext.Current.Cache.Remove("ActiveYearSetting");
            System.Web.HttpContext.Current.Cache.Insert("ActiveYearSetting", "", null, System.DateTime.MaxValue, CacheSpan, System.Web.Caching.CacheItemPriority.NotRemovable, null);
            // This branch stores SearchFromDate as a string formatted with MDateFormat, while the
            // other branch stores a DateTime, so readers must accept both types.
            Session["SearchFromDate"] = System.Convert.ToDateTime(System.DateTime.Now.ToShortDateString()).ToString(Session["MDateFormat"].ToString());
        }
    }
    
    public Transactions_Transaction() {
    }
}
#pragma warning restore 1591
