/*
 * Shows one leave application, picked by the LeaveApplication_Id query value, to an approver and
 * lets them change its status or add a private note. Page_Load builds the notes table first
 * because it sets blnCheckPrivateNotes, which UserRights and SanctionViewDetails read when
 * deciding access. SanctionViewDetails works out the user's approval role, sets the status buttons
 * and stores what the save needs in ViewState. btn_Save_Click reloads the application, applies the
 * borrow-leave rules, writes the status and a conversation entry, and mails HTML tables from
 * buildPage through SendMail or SendPrivateNotes. Mail failures only clear checkEmail, which picks
 * the final alert.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Resources;
using System.Globalization;
using System.Text;
using System.Net.Mail;
using System.Net.Mime;
using System.Drawing;

public partial class Transactions_TA_UI_Transactions_LeaveSanctionModify_Angler : Base.BasePage
{
    #region "Global Declarations"
    /// <summary>
    /// Resource lookup and culture used by every caption and mail placeholder. Both are set in
    /// Page_Load before LoadStrings runs, and loadMenu sets them again from the same session
    /// language, so any method calling rm.GetString must run after that point in the request.
    /// </summary>
    private ResourceManager rm;
    private CultureInfo ci;
    /// <summary>
    /// Data-access objects are created for each page instance, so nothing they hold carries from
    /// the first load to a postback.
    /// </summary>
    PermissionEventData_Angler objPermissionEventData = new PermissionEventData_Angler();
    private LeaveApplicationEventData_Angler objLeaveApplicationEventData = new LeaveApplicationEventData_Angler();
    private LeaveSettingsEventData_Angler objLeaveSettingsEventData = new LeaveSettingsEventData_Angler();
    private CCGroupEventData_Angler objCCGroup = new CCGroupEventData_Angler();
    private Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    /// <summary>
    /// Rows of the application being sanctioned, one per leave row. SanctionViewDetails fills it on
    /// the first load and btn_Save_Click refills it on save. SendMail reads the copy kept in
    /// ViewState under "dtSanctionView" for the approval CC group lookup.
    /// </summary>
    private DataTable dtSanctionView = new DataTable();
    private DataSet ds_EmailIdOfSanctionAuthority = new DataSet();
    private DataSet dsEmailIdOfReportingTo = new DataSet();
    private DataSet dsLeaveConversation = new DataSet();
    private DataSet dsLeavePrivateNotes = new DataSet();
    private DataSet dsRecordsCount = new DataSet();
    private DataSet dsYear = new DataSet();
    private DataTable dtLeaveavailedinMonth = new DataTable();
    /// <summary>
    /// HTML print table of the conversation thread, built by ControlCreation and substituted for
    /// &lt;&lt;divMailThread&gt;&gt; in the mail templates. strHtmlPrivateNotes and
    /// strHtmlLeaveDetails do the same for the notes thread and the leave rows.
    /// </summary>
    private string strHtml = string.Empty;
    private string strHtmlPrivateNotes = string.Empty;
    private string strHtmlLeaveDetails = string.Empty;
    /// <summary>
    /// These per-request fields start at their defaults on every postback. Only values copied into
    /// ViewState or Session survive between the first load and the save click.
    /// </summary>
    private int LeaveApplication_Id;
    private int Employee_Id;
    private int LeaveTypeId;
    private string Status;
    private string Remarks;
    private string strEmailIdReportingTo;
    private string strEmailIdSanctionAuthority;
    private string EmployeeName;
    private string EmployeeEamilId;
    private string Employee_Code_Id;
    private string strLeaveApplicationDate;
    private string strNoOfDays;
    private string Leave_FromDate;
    private string Leave_ToDate;
    /// <summary>
    /// Starts true and is set false when no recipient address exists or when any mail method
    /// throws. btn_Save_Click reads it to decide whether to send and to choose between the "saved"
    /// and "saved,Email not sent" alerts.
    /// </summary>
    private bool checkEmail = true;
    /// <summary>
    /// Set to "Yes" in btn_Save_Click when the leave rows start in more than one calendar month. It
    /// then selects the cross-date mail templates and the two-month placeholders instead of the
    /// single-month ones.
    /// </summary>
    private string strCrossdate = string.Empty;
    /// <summary>
    /// Month number of the first leave row's start date, kept so later rows can be compared against
    /// it while checking for a cross-month application.
    /// </summary>
    private string strMonthValue = string.Empty;
    /// <summary>
    /// Leave-availed counts and month names for the first and second month, copied from the
    /// LoadEmployeeLeaveAvailedinMonth result and substituted into the mail templates.
    /// </summary>
    private string strLeaveavailedinFirstMonth = string.Empty;
    private string strLeaveavailedinSecondMonth = string.Empty;
    private string strLeaveavailedinFirstMonthName = string.Empty;
    private string strLeaveavailedinSecondMonthName = string.Empty;
    private string ScriptType = string.Empty;
    string reportingToEmployee;
    string sanctioningEmployee;
    string gstrDateFormat = string.Empty;
    string levelName;
    string strYearSettingsFromdate;
    string strYearSettingsTodate;
    string LeaveApplicationIDs;
    double NumberOfDays;
    /// <summary>
    /// Switch read by buildPage. While it is true, the third column gets 60% width and the others
    /// 20%. Callers set it only around the conversation and notes tables and reset it afterwards,
    /// so the leave-details table is built with plain cells.
    /// </summary>
    bool blnPrivateNotes;
    /// <summary>
    /// True when the logged-in user wrote the first private note or appears in its To or CC list.
    /// PrivateNotesControlCreation sets it, and UserRights and SanctionViewDetails use it as a
    /// second ground for access.
    /// </summary>
    bool blnCheckPrivateNotes;
    /// <summary>
    /// Role of the logged-in user for this application, derived in SanctionViewDetails. 1 means the
    /// applicant's reporting-to person, 2 the sanction authority, 3 someone else when one person
    /// holds both roles, and 0 anything else. It is saved as "vsCommentsBy" and written with each
    /// conversation entry.
    /// </summary>
    int commentsBy;
    cls_Common objClassCommon = new cls_Common();
    /// <summary>
    /// Id of the top level in the application's organisation hierarchy, used to fetch the leave
    /// settings that apply. It is also kept in ViewState as "CompanyId".
    /// </summary>
    int gintCompanyId;
    #endregion

    #region "Page Load"
    protected override void Page_Load(object sender, EventArgs e)
    {
        // The base page load runs first, so its own setup is in place before any session value
        // below is read.
        base.Page_Load(sender, e);
        // Session values are read with ToString here, so a missing entry throws
        // NullReferenceException instead of counting as empty. Redirect with a single argument
        // ends the response, so nothing after it runs for that edition.
        if (Session["Edition"].ToString() == "1")
        {
            Response.Redirect("TransactionLandingPage.aspx");
        }

        // Session date format used for every date shown on the page and in mail. Convert.ToString
        // turns a missing entry into an empty string.
        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);

        // The active language string is used as the resource base name, so it must match a
        // resource set compiled into App_GlobalResources. Lookups then use the current thread
        // culture.
        string strCurrentCulture = Session["Session_ActiveLanguage"].ToString(); //Culture Data

        //Resource Manager
        rm = new ResourceManager(strCurrentCulture, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        LoadStrings(ci);

        // Convert.ToInt32 turns a missing query value into 0 and throws FormatException on
        // non-numeric text. The id is also kept in ViewState because the borrow-leave checks in
        // btn_Save_Click read it from there.
        this.LeaveApplication_Id = Convert.ToInt32(Request.QueryString["LeaveApplication_Id"]);
        this.ViewState["vsLeaveApplication_Id"] = this.LeaveApplication_Id;

        // Must run before UserRights and SanctionViewDetails because it sets blnCheckPrivateNotes.
        // It runs on every request because the notes table is a dynamically added control that is
        // not rebuilt from view state.
        PrivateNotesControlCreation();

        cls_Common clsCommon = new cls_Common();
        dsYear = clsCommon.GetYearsetting();
        // With no year setting row, a startup script alerts the browser and sends it to the year
        // setting page. Server processing of this request still continues, with the year fields
        // left null.
        if (dsYear.Tables[0].Rows.Count <= 0)
        {
            string strreportingScript1 = "";
            strreportingScript1 += "<script language='javascript'>";
            strreportingScript1 += "alert('Define Year Setting in Organization Settings');location.replace('../Organization Settings/Organization_YearSetting.aspx')";
            strreportingScript1 += "</script>";
            Page.RegisterStartupScript("AlertLeavePolicyYear", strreportingScript1);
        }
        else
        {
            strYearSettingsFromdate = dsYear.Tables[0].Rows[0]["FromDate"].ToString();
            strYearSettingsTodate = dsYear.Tables[0].Rows[0]["ToDate"].ToString();
            dsYear.Dispose();
        }
        
        // The menu, rights and application details are loaded only on the first request. On
        // postbacks the radio button states and label texts come back from view state.
        if (!IsPostBack)
        {
            // The menu HTML is cached in Session and rebuilt only when "TopMenuPrevious" is empty,
            // that is, on the first page of a session to reach this point. loadMenu fills that
            // entry.
            if (Convert.ToString(Session["TopMenuPrevious"]) == "")
            {
                GenerateMenu();
                loadMenu();
                LoadYear();
            }
            clsCommon.menu("LeaveTransaction", "260");
            string strrightAccessOfEmployee = "2,7,18000000";
            string strId = strrightAccessOfEmployee;
            string[] array = strId.Split(',');
            Boolean check = false;
            for (int i = 0; i < array.Length; i++)
            {
                if (array[i].ToString() == Session["EmployeeCodeId"].ToString())
                {
                    check = true;
                }
            }
            // UserRights may redirect before SanctionViewDetails runs, and SanctionViewDetails may
            // itself redirect or end the response. Code below therefore runs only for permitted
            // users.
            UserRights();
            SanctionViewDetails();
            // The notes panel starts hidden on the first load, and on postbacks a different client
            // function decides whether to show it. The page script must therefore define both
            // hidedivPrivateNotes and showhidedivPrivateNotes.
            Page.RegisterStartupScript("HidePrivateNotes", "<script>hidedivPrivateNotes();</script>");
        }
        if (IsPostBack)
        {
            Page.RegisterStartupScript("ShowHidePrivateNotes", "<script>showhidedivPrivateNotes();</script>");
        }

        // The conversation table is rebuilt on every request because dynamically added controls
        // are lost between postbacks. This also refreshes strHtml for any mail sent later in the
        // request.
        ControlCreation();

        // Super admins and users with special rights keep the intimation type buttons. Other users
        // keep them only when SanctionViewDetails stored role 1 or 2. When no role was stored, for
        // example because no rows were found, nothing is disabled.
        if (((Session["UserGroupName"].ToString() == "SuperAdmin") || (Session["HasSpecialRights"].ToString() == "True")))
        {
        }
        else
        {
            if (this.ViewState["vsCommentsBy"] != null)
            {
                if (Convert.ToInt32(this.ViewState["vsCommentsBy"]) == 1 || Convert.ToInt32(this.ViewState["vsCommentsBy"]) == 2)
                {
                }
                else
                {
                    rbtnP.Enabled = false;
                    rbtnUPWI.Enabled = false;
                    rbtnUPWOI.Enabled = false;
                }
            }
        }
    }
    /// <summary>
    /// Copies the first year-setting row into Session and caches a display string of the year span
    /// under "ActiveYearSetting" for LoadYear to show. With no row it caches an empty string
    /// instead.
    /// </summary>
    protected void GenerateMenu()
    {
        cls_Common clsCommon = new cls_Common();
        DataSet YearSettingsEventArgs = new DataSet();
        string strYear = string.Empty;
        string strFromDate = string.Empty;
        string strToDate = string.Empty;
        string strFromMonth = string.Empty;
        string strToMonth = string.Empty;

        YearSettingsEventArgs = clsCommon.GetYearsetting();
        if (YearSettingsEventArgs.Tables[0].Rows.Count > 0)
        {
            Session["YearSettingsId"] = Convert.ToInt32(YearSettingsEventArgs.Tables[0].Rows[0]["YearSettings_Id"]);
            Session["YearSettingFromDate"] = Convert.ToString(YearSettingsEventArgs.Tables[0].Rows[0]["YearSettingFromDate"]);
            Session["YearSettingToDate"] = Convert.ToString(YearSettingsEventArgs.Tables[0].Rows[0]["YearSettingToDate"]);

            strFromDate = YearSettingsEventArgs.Tables[0].Rows[0]["StartYear"].ToString();
            strFromMonth = YearSettingsEventArgs.Tables[0].Rows[0]["StartMonth"].ToString();
            strToDate = YearSettingsEventArgs.Tables[0].Rows[0]["EndYear"].ToString();
            strToMonth = YearSettingsEventArgs.Tables[0].Rows[0]["EndMonth"].ToString();

            // Stored as a DateTime here. The branch with no year setting stores a string in the
            // session date format, so readers of "SearchFromDate" may receive either type.
            Session["SearchFromDate"] = Convert.ToDateTime(YearSettingsEventArgs.Tables[0].Rows[0]["FromDate"]);

            // Built as start month, start year, " - ", end month, end year, for example "April
            // <start year> - March <end year>" for a year running April to March. LoadYear later
            // shortens the month names.
            strYear = strFromMonth + " " + strFromDate + " - " + strToMonth + " " + strToDate;

            // Convert.ToString turns a missing cache item into an empty string, so the first
            // branch covers an absent entry.
            string _CachedKey = Convert.ToString(Cache["ActiveYearSetting"]);
            if ((_CachedKey == null) || (_CachedKey == string.Empty))
            {
                // Uses a sliding expiry equal to the session timeout in minutes and no absolute
                // expiry. With a 20 minute timeout, the entry is dropped 20 minutes after its last
                // read. NotRemovable keeps it from being evicted under memory pressure.
                TimeSpan objTimeSpan = new TimeSpan(0, 0, HttpContext.Current.Session.Timeout, 0, 0);
                HttpContext.Current.Cache.Insert("ActiveYearSetting", strYear, null, DateTime.MaxValue, objTimeSpan, System.Web.Caching.CacheItemPriority.NotRemovable, null);
            }
            else if (strYear != _CachedKey)
            {
                TimeSpan objTimeSpan = new TimeSpan(0, 0, HttpContext.Current.Session.Timeout, 0, 0);
                HttpContext.Current.Cache.Remove("ActiveYearSetting");
                HttpContext.Current.Cache.Insert("ActiveYearSetting", strYear, null, DateTime.MaxValue, objTimeSpan, System.Web.Caching.CacheItemPriority.NotRemovable, null);
            }
        }
        else
        {
            // With no year setting, an empty string is cached so LoadYear clears its label, and
            // the search start date falls back to today.
            TimeSpan objTimeSpan = new TimeSpan(0, 0, HttpContext.Current.Session.Timeout, 0, 0);
            HttpContext.Current.Cache.Remove("ActiveYearSetting");
            HttpContext.Current.Cache.Insert("ActiveYearSetting", "", null, DateTime.MaxValue, objTimeSpan, System.Web.Caching.CacheItemPriority.NotRemovable, null);

            Session["SearchFromDate"] = Convert.ToDateTime(System.DateTime.Now.ToShortDateString()).ToString(Session["MDateFormat"].ToString());
        }
    }
    /// <summary>
    /// Fills the master page's year labels from the cached span. FindControl returns null when the
    /// master has no such labels, and the assignments below would then throw.
    /// </summary>
    private void LoadYear()
    {
        Label lblYear = (Label)Master.FindControl("lblYear");
        Label lblYearData = (Label)Master.FindControl("lblYearData");

        string strYear = Convert.ToString(Cache["ActiveYearSetting"]);
        if (strYear != null && strYear != "")
        {
            lblYear.Text = rm.GetString("Year", ci);
            lblYearData.Text = strYear;

            // Full English month names are cut to three letters. Replace is case-sensitive, so
            // "April" becomes "Apr" but a localised or lower-case name stays as it is. "May"
            // already has three letters.
            if (lblYearData.Text.Contains("January")) { lblYearData.Text = lblYearData.Text.Replace("January", "Jan"); }
            if (lblYearData.Text.Contains("February")) { lblYearData.Text = lblYearData.Text.Replace("February", "Feb"); }
            if (lblYearData.Text.Contains("March")) { lblYearData.Text = lblYearData.Text.Replace("March", "Mar"); }
            if (lblYearData.Text.Contains("April")) { lblYearData.Text = lblYearData.Text.Replace("April", "Apr"); }
            if (lblYearData.Text.Contains("May")) { lblYearData.Text = lblYearData.Text.Replace("May", "May"); }
            if (lblYearData.Text.Contains("June")) { lblYearData.Text = lblYearData.Text.Replace("June", "Jun"); }
            if (lblYearData.Text.Contains("July")) { lblYearData.Text = lblYearData.Text.Replace("July", "Jul"); }
            if (lblYearData.Text.Contains("August")) { lblYearData.Text = lblYearData.Text.Replace("August", "Aug"); }
            if (lblYearData.Text.Contains("September")) { lblYearData.Text = lblYearData.Text.Replace("September", "Sep"); }
            if (lblYearData.Text.Contains("October")) { lblYearData.Text = lblYearData.Text.Replace("October", "Oct"); }
            if (lblYearData.Text.Contains("November")) { lblYearData.Text = lblYearData.Text.Replace("November", "Nov"); }
            if (lblYearData.Text.Contains("December")) { lblYearData.Text = lblYearData.Text.Replace("December", "Dec"); }
        }
        else
        {
            lblYearData.Text = string.Empty;
        }
    }
    /// <summary>
    /// Builds the navigation menu as one HTML string from up to three levels of menu rows returned
    /// for the user's group and edition. It stores the string in Session as "TopMenu" and
    /// "TopMenuPrevious"; the second key stops Page_Load from rebuilding it on later pages.
    /// </summary>
    private void loadMenu()
    {
        string strCurrentCulture = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(strCurrentCulture, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;   //Culture;

        string edition = string.Empty;
        // The edition stays empty unless the "Demo" session value is exactly "Standard" or
        // "Express". It is passed to every getUserMenu call to filter the rows.
        if (Session["Demo"] != null)
        {
            if (Session["Demo"].ToString() == "Standard")
            {
                edition = "Standard";
            }
            else if (Session["Demo"].ToString() == "Express")
            {
                edition = "Express";
            }
        }

        cls_Common clsCommon = new cls_Common();
        DataSet ds_LvPolicy = new DataSet();
        DataSet menuDs = new DataSet();
        DataSet reportMenuDs = new DataSet();
        DataSet reportSubMenuDs = new DataSet();
        int i = 0;
        int j = 0;
        int k = 1;
        string menuTable = string.Empty;

        // Arabic layout. A parent id of 0 returns the top-level items, and each child list comes
        // from getUserMenu with the parent's pageid. The third level comes from report menu rows
        // whose ParentIdForSubMenu equals the child's pageId.
        if (strCurrentCulture == "Resources.Resource_AR")
        {
            menuTable = menuTable + "<ul class='sidebar-menu' id='MainMenu' runat='server'>";
            menuTable = "<ul class='treeview-menu'>";
            // A user group id of 0 produces no menu items, only the wrapper markup.
            if (Convert.ToInt16(Session["userGroup_Id"]) != 0)
            {
                ds_LvPolicy = clsCommon.getUserMenu(0, (int)Convert.ToInt16(Session["userGroup_Id"]), edition);
                for (int menuIndex = 0; (menuIndex <= (ds_LvPolicy.Tables[0].Rows.Count - 1)); menuIndex = (menuIndex + 1))
                {
                    string displayName = ds_LvPolicy.Tables[0].Rows[menuIndex]["displayName"].ToString();
                    menuTable = menuTable + "<li class='hasmore'><a href='" + ds_LvPolicy.Tables[0].Rows[menuIndex]["path"] + "' title='" + rm.GetString(displayName, ci) + " '><span>" + rm.GetString(displayName, ci) + "</span> </a>";

                    menuDs = clsCommon.getUserMenu(Convert.ToInt32(ds_LvPolicy.Tables[0].Rows[menuIndex]["pageid"]), Convert.ToInt16(Session["userGroup_Id"]), edition);
                    menuTable += "<ul class='treeview-menu'>";
                    for (j = 0; (j <= (menuDs.Tables[0].Rows.Count - 1)); j = (j + 1))
                    {
                        string displayNameNew = menuDs.Tables[0].Rows[j]["displayName"].ToString();
                        string[] splitedPath = ds_LvPolicy.Tables[0].Rows[menuIndex]["path"].ToString().Split(("/").ToCharArray());
                        if ((menuDs.Tables[0].Rows[j]["path"].ToString() != string.Empty))
                        {
                            menuTable = menuTable + "<li class='hasmore'><a href='" + menuDs.Tables[0].Rows[j]["path"] + "' title='" + rm.GetString(displayNameNew, ci) + " '>" + rm.GetString(displayNameNew, ci) + " </a>";
                        }
                        else if ((menuDs.Tables[0].Rows[j]["path"].ToString() == string.Empty))
                        {
                            menuTable = menuTable + "<li class='hasmore'><a title='" + rm.GetString(displayNameNew, ci) + " '><span class='nav-arrow'>" + rm.GetString(displayNameNew, ci) + " </span></a>";
                        }
                        
                        // The report menu is fetched again for every child row, so the number of
                        // data calls grows with top items times children.
                        reportMenuDs = clsCommon.getReportMenu("ReportsMenu", Convert.ToInt16(Session["userGroup_Id"]));
                        for (i = 0; (i <= (reportMenuDs.Tables[0].Rows.Count - 1)); i = (i + 1))
                        {
                            if ((menuDs.Tables[0].Rows[j]["pageId"].ToString() == reportMenuDs.Tables[0].Rows[i]["ParentIdForSubMenu"].ToString()))
                            {

                                reportSubMenuDs = clsCommon.getReportMenu(reportMenuDs.Tables[0].Rows[i]["ParentIdForSubMenu"].ToString(), Convert.ToInt16(Session["userGroup_Id"]));
                                menuTable += "<ul class='dropdown'>";
                                for (k = 0; (k <= (reportSubMenuDs.Tables[0].Rows.Count - 1)); k = (k + 1))
                                {
                                    string reportSubMenuDisplayName = reportSubMenuDs.Tables[0].Rows[k]["displayName"].ToString();
                                    menuTable = menuTable + "<li class='hasmore'><a href='" + reportSubMenuDs.Tables[0].Rows[k]["path"] + "' title='" + rm.GetString(reportSubMenuDisplayName, ci) + " '>" + rm.GetString(reportSubMenuDisplayName, ci) + "</a></li>";
                                }
                                menuTable += "</ul>";
                            }
                        }
                        menuTable += "</li>";
                    }
                    menuTable += "</ul>";
                    menuTable += "</li>";
                    menuDs.Dispose();
                    k = k + 1;
                }
            }
            menuTable += "</ul>";
            menuTable += "</div>";
        }
        else
        {
            // Default layout. Each top item's title and icon come from resource keys formed by
            // appending "_Title" and "_Icon" to its display name. For a display name of Leave, the
            // keys are Leave_Title and Leave_Icon.
            if (Convert.ToInt16(Session["userGroup_Id"]) != 0)
            {
                ds_LvPolicy = clsCommon.getUserMenu(0, (int)Convert.ToInt16(Session["userGroup_Id"]), edition);
                for (i = 0; (i <= (ds_LvPolicy.Tables[0].Rows.Count - 1)); i = (i + 1))
                {
                    string displayName = Convert.ToString(ds_LvPolicy.Tables[0].Rows[i]["displayName"]);
                    string strTitleDisplayName = displayName + "_Title";
                    string strIconDisplayName = displayName + "_Icon";

                    menuDs = clsCommon.getUserMenu(Convert.ToInt32(ds_LvPolicy.Tables[0].Rows[i]["pageid"]), Convert.ToInt16(Session["userGroup_Id"]), edition);
                    // Only items that have children get the arrow icon and an opening nested list.
                    // The matching closing tag is emitted after the child loop under the same
                    // row-count test.
                    if (menuDs.Tables[0].Rows.Count > 0)
                    {
                        menuTable = menuTable + "<li id='" + Convert.ToString(ds_LvPolicy.Tables[0].Rows[i]["displayName"]) + "'><a class='menu-hed' href='" + ds_LvPolicy.Tables[0].Rows[i]["path"] + "' id='" + Convert.ToString(ds_LvPolicy.Tables[0].Rows[i]["pageid"]) + "' title='" + rm.GetString(strTitleDisplayName, ci) + " '><img class='icon' src='dist/img/" + rm.GetString(strIconDisplayName, ci) + "'><span>" + rm.GetString(displayName, ci) + "</span><i class='fa fa-angle-right pull-right'></i></a>";
                        menuTable += "<ul class='treeview-menu'>";
                    }
                    else
                    {
                        menuTable = menuTable + "<li id='" + Convert.ToString(ds_LvPolicy.Tables[0].Rows[i]["displayName"]) + "'><a class='menu-hed' href='" + ds_LvPolicy.Tables[0].Rows[i]["path"] + "' id='" + Convert.ToString(ds_LvPolicy.Tables[0].Rows[i]["pageid"]) + "' title='" + rm.GetString(strTitleDisplayName, ci) + " '><img class='icon' src='dist/img/" + rm.GetString(strIconDisplayName, ci) + "'><span>" + rm.GetString(displayName, ci) + "</span></a>";
                    }

                    for (j = 0; (j <= (menuDs.Tables[0].Rows.Count - 1)); j = (j + 1))
                    {
                        string displayNameNew = Convert.ToString(menuDs.Tables[0].Rows[j]["displayName"]);
                        string strTitleDisplayNameNew = displayNameNew + "_Title";

                        string[] splitedPath = Convert.ToString(ds_LvPolicy.Tables[0].Rows[i]["path"]).Split(("/").ToCharArray());
                        // A child with a path becomes a link. A child without a path gets no href
                        // and an arrow, marking it as a container for the third level built next.
                        if ((menuDs.Tables[0].Rows[j]["path"].ToString() != string.Empty))
                        {
                            menuTable += "<li id='" + Convert.ToString(menuDs.Tables[0].Rows[j]["displayName"]) + "'><a href='" + menuDs.Tables[0].Rows[j]["path"] + "' id='" + Convert.ToString(menuDs.Tables[0].Rows[j]["pageid"]) + "' title='" + rm.GetString(strTitleDisplayNameNew, ci) + " '><i class='fa fa-circle-o'></i>" + rm.GetString(displayNameNew, ci) + " </a>";
                        }
                        else if ((menuDs.Tables[0].Rows[j]["path"].ToString() == string.Empty))
                        {
                            menuTable += "<li id='" + Convert.ToString(menuDs.Tables[0].Rows[j]["displayName"]) + "'><a id='" + Convert.ToString(menuDs.Tables[0].Rows[j]["pageid"]) + "' title='" + rm.GetString(strTitleDisplayNameNew, ci) + " '><i class='fa fa-circle-o'></i>" + rm.GetString(displayNameNew, ci) + " <i class='fa fa-angle-right pull-right' style='padding-left:10px' ></i></a>";
                        }

                        // Third-level items come from getUserMenu with the child's pageId. When
                        // there are rows, they go into a nested list whose id is the child's
                        // display name.
                        reportSubMenuDs = clsCommon.getUserMenu(Convert.ToInt32(menuDs.Tables[0].Rows[j]["pageId"]), Convert.ToInt16(Session["userGroup_Id"]), edition);
                        if (reportSubMenuDs.Tables[0].Rows.Count > 0)
                        {
                            menuTable = menuTable + "<ul class='treeview-menu' id='" + menuDs.Tables[0].Rows[j]["displayname"].ToString() + "' style='padding:10px'>";                            
                            for (k = 0; (k <= (reportSubMenuDs.Tables[0].Rows.Count - 1)); k = (k + 1))
                            {
                                string reportSubMenuDisplayName = Convert.ToString(reportSubMenuDs.Tables[0].Rows[k]["displayName"]);
                                string strTitleDisplayNameNewNew = reportSubMenuDisplayName + "_Title";

                                menuTable += "<li class='active' id='" + Convert.ToString(reportSubMenuDs.Tables[0].Rows[k]["displayName"]) + "' style='padding-left:8px'><a href='" + reportSubMenuDs.Tables[0].Rows[k]["path"] + "' id='" + Convert.ToString(reportSubMenuDs.Tables[0].Rows[k]["pageid"]) + "' title='" + rm.GetString(strTitleDisplayNameNewNew, ci) + " '><i class='fa fa-circle-o'></i>" + rm.GetString(reportSubMenuDisplayName, ci) + "</a></li>";
                            }
                            // When a child has exactly two third-level items, a separator item is
                            // appended after them.
                            if (reportSubMenuDs.Tables[0].Rows.Count == 2)
                            {
                                menuTable += "<li class='line-spec'></li>";
                            }
                            menuTable += "</ul>";
                        }
                        menuTable += "</li>";
                    }

                    if (menuDs.Tables[0].Rows.Count > 0)
                    {
                        menuTable += "</ul>";
                    }
                    menuTable += "</li>";
                    menuDs.Dispose();
                    k = k + 1;
                }
            }
        }
        // The top-level data set is cleared and disposed once the string is complete. The child
        // data sets are disposed inside the loop.
        ds_LvPolicy.Clear();
        ds_LvPolicy.Dispose();

        Session["TopMenu"] = menuTable;
        Session["TopMenuPrevious"] = menuTable;
    }
    /// <summary>
    /// Builds the on-screen conversation table and, in parallel, a plain DataTable of the same rows
    /// that buildPage turns into the mailed thread. With no conversation rows, the panel is hidden
    /// and strHtml keeps its previous value.
    /// </summary>
    private void ControlCreation()
    {
        //Create datatable for generate Print Format for the employee communications
        DataTable dtReplyResend = new DataTable();
        // The column names become the header cells of the mailed table. Their order matters
        // because buildPage widens only the third column.
        dtReplyResend.TableName = "dtReplyResend";

        DataColumn dcDate = new DataColumn("Date");
        DataColumn dcCommentsBy = new DataColumn("Comments By");
        DataColumn dcComments = new DataColumn("Comments");
        dtReplyResend.Columns.Add(dcDate);
        dtReplyResend.Columns.Add(dcCommentsBy);
        dtReplyResend.Columns.Add(dcComments);
        
        // Uses the LeaveApplication_Id field, so Page_Load must have set it from the query string
        // first.
        dsLeaveConversation = objLeaveApplicationEventData.GetLeaveConversation(this.LeaveApplication_Id);
        if (dsLeaveConversation.Tables[0].Rows.Count > 0)
        {
            Table tblLeaveConversation = new Table();
            tblLeaveConversation.BorderWidth = 1;
            tblLeaveConversation.BorderColor = System.Drawing.Color.White;
            tblLeaveConversation.CellPadding = 5;
            tblLeaveConversation.CellSpacing = 0;
            tblLeaveConversation.CssClass = "table das-table1";
            tblLeaveConversation.Attributes.Add("border", "1");

            TableHeaderRow thRow = new TableHeaderRow();
            thRow.CssClass = "empheader";

            TableHeaderCell thDateTimeHeading = new TableHeaderCell();
            thDateTimeHeading.Text = rm.GetString("TerminalDataType_Date_And_Time", ci);
            thDateTimeHeading.HorizontalAlign = HorizontalAlign.Left;
            thRow.Cells.Add(thDateTimeHeading);

            TableHeaderCell thCommentsByHeading = new TableHeaderCell();
            thCommentsByHeading.Text = rm.GetString("leaveConversationHeading1", ci);
            thCommentsByHeading.HorizontalAlign = HorizontalAlign.Left;
            thRow.Cells.Add(thCommentsByHeading);

            TableHeaderCell thCommentsHeading = new TableHeaderCell();
            thCommentsHeading.Text = rm.GetString("leaveConversationHeading2", ci);
            thCommentsHeading.HorizontalAlign = HorizontalAlign.Left;
            thRow.Cells.Add(thCommentsHeading);

            tblLeaveConversation.Rows.Add(thRow);
            if (dsLeaveConversation != null && dsLeaveConversation.Tables.Count > 0 && dsLeaveConversation.Tables[0].Rows.Count > 0)
            {
                int i = 0;
                foreach (DataRow dr in dsLeaveConversation.Tables[0].Rows)
                {
                    DataRow drReplyResend = dtReplyResend.NewRow();

                    TableRow trLeaveConversationRow = new TableRow();

                    TableCell tcDateTime = new TableCell();
                    Label lblDateTime = new Label();
                    tcDateTime.BorderWidth = 1;
                    tcDateTime.BorderColor = System.Drawing.Color.White;
                    tcDateTime.Width = 200;
                    //Date_Formetting
                    lblDateTime.Text = Convert.ToDateTime(dr["TimeStamp"]).ToString(Session["MDateFormat"].ToString()) + " " + Convert.ToDateTime(dr["TimeStamp"]).ToString(Session["MTimeFormat"].ToString());
                    // Date and time are written with the session date and time formats joined by a
                    // space, both on screen and in the mailed row. For example, a "dd/MM/yyyy"
                    // date format and an "HH:mm" time format give day/month/year followed by
                    // hour:minute.
                    drReplyResend["Date"] = Convert.ToDateTime(dr["TimeStamp"]).ToString(Session["MDateFormat"].ToString()) + " " + Convert.ToDateTime(dr["TimeStamp"]).ToString(Session["MTimeFormat"].ToString());
                    tcDateTime.Controls.Add(lblDateTime);
                    trLeaveConversationRow.Cells.Add(tcDateTime);

                    TableCell tcCommentsBy = new TableCell();
                    Label lblCommentsBy = new Label();
                    tcCommentsBy.BorderWidth = 1;
                    tcCommentsBy.BorderColor = System.Drawing.Color.White;
                    tcCommentsBy.Width = 200;

                    // All four CommentsBy values, 0 to 3, resolve the author the same way, from
                    // Emp_Id. Any other value leaves the author cell empty on screen and null in
                    // the mailed row.
                    if (dr["CommentsBy"].ToString() == "0")
                    {
                        lblCommentsBy.Text = objLeaveApplicationEventData.GetEmployeeName(Convert.ToInt32(dr["Emp_Id"].ToString()));
                        drReplyResend["Comments By"] = objLeaveApplicationEventData.GetEmployeeName(Convert.ToInt32(dr["Emp_Id"].ToString()));
                    }
                    else if (dr["CommentsBy"].ToString() == "1")
                    {
                        lblCommentsBy.Text = objLeaveApplicationEventData.GetEmployeeName(Convert.ToInt32(dr["Emp_Id"].ToString()));
                        drReplyResend["Comments By"] = objLeaveApplicationEventData.GetEmployeeName(Convert.ToInt32(dr["Emp_Id"].ToString()));
                    }
                    else if (dr["CommentsBy"].ToString() == "2")
                    {
                        lblCommentsBy.Text = objLeaveApplicationEventData.GetEmployeeName(Convert.ToInt32(dr["Emp_Id"].ToString()));
                        drReplyResend["Comments By"] = objLeaveApplicationEventData.GetEmployeeName(Convert.ToInt32(dr["Emp_Id"].ToString()));
                    }
                    else if (dr["CommentsBy"].ToString() == "3")
                    {
                        lblCommentsBy.Text = objLeaveApplicationEventData.GetEmployeeName(Convert.ToInt32(dr["Emp_Id"].ToString()));
                        drReplyResend["Comments By"] = objLeaveApplicationEventData.GetEmployeeName(Convert.ToInt32(dr["Emp_Id"].ToString()));
                    }
                    tcCommentsBy.Controls.Add(lblCommentsBy);
                    trLeaveConversationRow.Cells.Add(tcCommentsBy);

                    TableCell tcComments = new TableCell();
                    Label lblComments = new Label();
                    tcComments.BorderWidth = 1;
                    tcComments.BorderColor = System.Drawing.Color.White;
                    // The comment is HTML-encoded before it goes into the label, so markup typed
                    // in a remark appears as text on the page.
                    lblComments.Text = HttpUtility.HtmlEncode(dr["Comments"].ToString());
                    drReplyResend["Comments"] = dr["Comments"].ToString();
                    tcComments.Controls.Add(lblComments);

                    trLeaveConversationRow.Cells.Add(tcComments);

                    tblLeaveConversation.Rows.Add(trLeaveConversationRow);
                    i += 1;
                    dtReplyResend.Rows.Add(drReplyResend);
                }
            }
            divLeaveConversation.Controls.Add(tblLeaveConversation);
        }
        else
        {
            divLeaveConversation.Visible = false;
        }

        // blnPrivateNotes is switched on only while this table is built, so it gets the 20/20/60
        // column widths. It is switched off again before any other buildPage call.
        if (dsLeaveConversation.Tables[0].Rows.Count > 0)
        {
            blnPrivateNotes = true;
            strHtml = buildPage("ReplyResend", dtReplyResend);
            blnPrivateNotes = false;
        }
    }
    /// <summary>
    /// Builds the private notes table and its mailed HTML copy, and decides whether the logged-in
    /// user takes part in the notes. The result in blnCheckPrivateNotes lets someone outside the
    /// approval chain open the page.
    /// </summary>
    private void PrivateNotesControlCreation()
    {
        //Create datatable for generate Print Format
        DataTable dtPrivateNotes = new DataTable();
        dtPrivateNotes.TableName = "dtPrivateNotes";

        DataColumn dcDate = new DataColumn("Date");
        DataColumn dcNotesBy = new DataColumn("Notes By");
        DataColumn dcNotes = new DataColumn("Notes");
        dtPrivateNotes.Columns.Add(dcDate);
        dtPrivateNotes.Columns.Add(dcNotesBy);
        dtPrivateNotes.Columns.Add(dcNotes);
        
        // Fetched by the current LeaveApplication_Id. Page_Load sets that field before calling
        // this method, and btn_Save_Click calls it again after saving a new note.
        dsLeavePrivateNotes = objLeaveApplicationEventData.GetLeavePrivateNotes(this.LeaveApplication_Id);
        if (dsLeavePrivateNotes.Tables[0].Rows.Count > 0)
        {
            Table tblLeaveNotesConversation = new Table();
            tblLeaveNotesConversation.BorderWidth = 1;
            tblLeaveNotesConversation.BorderColor = System.Drawing.Color.White;
            tblLeaveNotesConversation.CellPadding = 5;
            tblLeaveNotesConversation.CellSpacing = 0;
            tblLeaveNotesConversation.CssClass = "table das-table1";
            tblLeaveNotesConversation.Attributes.Add("border", "1");

            TableHeaderRow thRow = new TableHeaderRow();

            TableHeaderCell thDateTimeHeading = new TableHeaderCell();
            thDateTimeHeading.Text = rm.GetString("TerminalDataType_Date_And_Time", ci);
            thDateTimeHeading.HorizontalAlign = HorizontalAlign.Left;
            thRow.Cells.Add(thDateTimeHeading);

            TableHeaderCell thCommentsByHeading = new TableHeaderCell();
            thCommentsByHeading.Text = "Notes By";
            thCommentsByHeading.HorizontalAlign = HorizontalAlign.Left;
            thRow.Cells.Add(thCommentsByHeading);

            TableHeaderCell thCommentsHeading = new TableHeaderCell();
            thCommentsHeading.Text = "Notes";
            thCommentsHeading.HorizontalAlign = HorizontalAlign.Left;
            thRow.Cells.Add(thCommentsHeading);

            tblLeaveNotesConversation.Rows.Add(thRow);
            if (dsLeavePrivateNotes != null && dsLeavePrivateNotes.Tables.Count > 0 && dsLeavePrivateNotes.Tables[0].Rows.Count > 0)
            {
                // Reset before the loop, so a rebuild after saving starts from no access.
                blnCheckPrivateNotes = false;
               
                int i = 0;
                foreach (DataRow dr in dsLeavePrivateNotes.Tables[0].Rows)
                {
                    // The loop stops on the second row, so only the first returned note is
                    // displayed, mailed and checked for access. With three notes returned, the
                    // table has a header and one data row.
                    if (i == 1)
                    {
                        break;
                    }
                    else
                    {
                        DataRow drPrivateNotes = dtPrivateNotes.NewRow();

                        TableRow trLeaveNotesConversationRow = new TableRow();

                        TableCell tcDateTime = new TableCell();
                        Label lblDateTime = new Label();
                        tcDateTime.BorderWidth = 1;
                        tcDateTime.BorderColor = System.Drawing.Color.White;
                        tcDateTime.Width = 200;
                        // Control ids carry the row index, for example
                        // lblNotesConversationRepliedOn0 for the first row, so each label id is
                        // unique within the table.
                        lblDateTime.ID = "lblNotesConversationRepliedOn" + i + "";
                        lblDateTime.Text = Convert.ToDateTime(dr["TimeStamp"]).ToString(Session["MDateFormat"].ToString()) + " " + Convert.ToDateTime(dr["TimeStamp"]).ToString(Session["MTimeFormat"].ToString());
                        drPrivateNotes["Date"] = Convert.ToDateTime(dr["TimeStamp"]).ToString(Session["MDateFormat"].ToString()) + " " + Convert.ToDateTime(dr["TimeStamp"]).ToString(Session["MTimeFormat"].ToString());
                        tcDateTime.Controls.Add(lblDateTime);
                        trLeaveNotesConversationRow.Cells.Add(tcDateTime);

                        // Access is granted when NotesBy equals the logged-in employee's id, or
                        // when the login email appears in the note's To or CC list. Any one match
                        // is enough.
                        if (dr["NotesBy"].ToString() == Session["EmpAutoId"].ToString())
                        {
                            blnCheckPrivateNotes = true;
                        }
                        if (IsLoginEmailInList(dr["ToMailIds"].ToString()))
                        {
                            blnCheckPrivateNotes = true;
                        }
                        if (IsLoginEmailInList(dr["CcMailIds"].ToString()))
                        {
                            blnCheckPrivateNotes = true;
                        }

                        TableCell tcCommentsBy = new TableCell();
                        Label lblCommentsBy = new Label();
                        tcCommentsBy.BorderWidth = 1;
                        tcCommentsBy.BorderColor = System.Drawing.Color.White;
                        tcCommentsBy.Width = 200;
                        lblCommentsBy.ID = "lblLeaveConversationNotesBy" + i + "";
                        lblCommentsBy.Text = dr["NotesBy"].ToString();
                        drPrivateNotes["Notes By"] = dr["NotesBy"].ToString();
                        tcCommentsBy.Controls.Add(lblCommentsBy);
                        trLeaveNotesConversationRow.Cells.Add(tcCommentsBy);

                        TableCell tcComments = new TableCell();
                        Label lblComments = new Label();
                        tcComments.BorderWidth = 1;
                        tcComments.BorderColor = System.Drawing.Color.White;
                        tcComments.ColumnSpan = 1;
                        lblComments.ID = "lblLeaveConversationNotes" + i + "";
                        lblComments.Text = HttpUtility.HtmlEncode(dr["Notes"].ToString());
                        drPrivateNotes["Notes"] = dr["Notes"].ToString();
                        tcComments.Controls.Add(lblComments);
                        trLeaveNotesConversationRow.Cells.Add(tcComments);

                        tblLeaveNotesConversation.Rows.Add(trLeaveNotesConversationRow);
                        i += 1;
                        dtPrivateNotes.Rows.Add(drPrivateNotes);
                    }
                }
            }
            divNotesConversation.Controls.Add(tblLeaveNotesConversation);
        }
        else
        {
            divNotesConversation.Visible = false;
        }
        // Same pattern as the conversation table: the column widths are switched on only while the
        // notes HTML is built.
        if (dsLeavePrivateNotes.Tables[0].Rows.Count > 0)
        {
            blnPrivateNotes = true;
            strHtmlPrivateNotes = buildPage("PrivateNotes", dtPrivateNotes);
            blnPrivateNotes = false;
        }
    }
    /// <summary>
    /// Runs on the first request. Loads the application, derives the user's role from the
    /// applicant's reporting-to and sanction authority ids, sets which status buttons are enabled
    /// and checked, and fills labels and ViewState for the save step. It ends by refusing users who
    /// have no role, no special group and no link to the private notes.
    /// </summary>
    private void SanctionViewDetails()
    {
        DataSet dsEmployeeGroupName = new DataSet();
        dsEmployeeGroupName = objLeaveApplicationEventData.GetEmployeeGroupName(Convert.ToInt32(Session["EmpAutoId"]));
        
        DataSet dsLeaveSetting = new DataSet();
        DataTable dtLeaveSetting = new DataTable();
        DataTable dtApprovalAuthorityIds = new DataTable();
        int Emp_Id = 0;
        string CCMailIds = string.Empty;
        // There is one row per leave row, and each row's CheckedIDs value is joined with commas.
        // Rows with CheckedIDs 12 and 13 give "12,13" in Session["LeaveApplicationIDs"].
        dtSanctionView = objLeaveApplicationEventData.GetLeaveApplicationByLeaveApplicationId(this.LeaveApplication_Id);
        if (dtSanctionView.Rows.Count > 0)
        {
            for (int p = 0; p < dtSanctionView.Rows.Count; p++)
            {
                if (this.LeaveApplicationIDs == string.Empty || this.LeaveApplicationIDs == null)
                {
                    this.LeaveApplicationIDs = dtSanctionView.Rows[p]["CheckedIDs"].ToString();
                }
                else
                {
                    this.LeaveApplicationIDs = this.LeaveApplicationIDs + ',' + dtSanctionView.Rows[p]["CheckedIDs"].ToString();
                }
            }
            Session["LeaveApplicationIDs"] = this.LeaveApplicationIDs;
        }
        // With no rows, a startup script alerts the browser and sends it back to the list page. No
        // ViewState values are set in that case.
        if (dtSanctionView.Rows.Count == 0)
        {
            string strreportingScriptAl3 = string.Empty;
            strreportingScriptAl3 += "<script language='javascript'>";
            strreportingScriptAl3 += "alert('No records found');";
            strreportingScriptAl3 += "location.replace('TA_UI_Transactions_LeaveSanction.aspx')";
            strreportingScriptAl3 += "</script>";
            Page.RegisterStartupScript("AlertPA5dd3674", strreportingScriptAl3);
        }
        else
        {
            // The whole table is kept in ViewState for SendMail, which needs levelid and
            // DesignationID when an approval is mailed.
            this.ViewState["dtSanctionView"] = dtSanctionView;
            // Empty month or year totals are shown as "0.0".
            if (dtSanctionView.Rows[0]["LeaveAvailedMonth"].ToString() != string.Empty)
            {
                lblLeaveAvailedMonthData.Text = dtSanctionView.Rows[0]["LeaveAvailedMonth"].ToString();
            }
            else
            {
                lblLeaveAvailedMonthData.Text = "0.0";
            }
            if (dtSanctionView.Rows[0]["LeaveAvailedYear"].ToString() != string.Empty)
            {
                lblLeaveAvailedYearData.Text = dtSanctionView.Rows[0]["LeaveAvailedYear"].ToString();
            }
            else
            {
                lblLeaveAvailedYearData.Text = "0.0";
            }

            grv_LeaveApplication.DataSource = dtSanctionView;
            grv_LeaveApplication.DataBind();
            // The bound table is also kept in Session. btn_Save_Click compares its column count
            // with the freshly loaded table before reshaping it for mail.
            Session["vSLeaveDetails"] = ((DataTable)grv_LeaveApplication.DataSource);

            // Emp_Id stays 0 when Employee_Id is null.
            if (dtSanctionView.Rows[0]["Employee_Id"] != DBNull.Value)
            {
                Emp_Id = int.Parse(dtSanctionView.Rows[0]["Employee_Id"].ToString());
                this.ViewState["vSEmployeeId"] = Emp_Id;
            }
            int EmployeeId = 0;
            EmployeeId = Convert.ToInt32(Session["EmpAutoId"]);
            // An applicant who opens their own application is redirected away, so an employee
            // cannot act on their own leave here.
            if (Emp_Id == EmployeeId)
            {
                Response.Redirect("TransactionLandingPage.aspx");
            }
            if (dtSanctionView.Rows[0]["Emp_Id"] != DBNull.Value)
            {
                int Id = int.Parse(dtSanctionView.Rows[0]["Emp_Id"].ToString());
            }

            this.ViewState["vwReason"] = dtSanctionView.Rows[0]["Reason"].ToString();

            int FromLevel = 0;
            int ToLevel = 0;
            int leaveApprovalSanction = 0;

            //Get Level Hirerchy from Leave Settings
            org_levelsEventData objlevelsEventData = new org_levelsEventData();
            DataSet strLevel = new DataSet();

            DataSet dsMailsIds1 = new DataSet();
            // Reads the department's To and CC mail ids for the application's level and keeps them
            // in ViewState. Rows[0] throws when the level has no row.
            dsMailsIds1 = objLeaveSettingsEventData.GetDepartmentMailIds(Convert.ToInt32(dtSanctionView.Rows[0]["LevelId"]));
            this.ViewState["vsStrApprovalToDept"] = dsMailsIds1.Tables[0].Rows[0]["ToMailIds"].ToString();
            this.ViewState["vsStrApprovalCCDept"] = dsMailsIds1.Tables[0].Rows[0]["CCMailIds"].ToString();
            
            // Loads the organisation hierarchy above the application's level and takes the first
            // row's LevelID as the company whose leave settings apply.
            objlevelsEventData.GetOrgParentLevels_FromID(Convert.ToInt32(dtSanctionView.Rows[0]["LevelId"]));
            strLevel = objlevelsEventData.GetOrgParentLevels();
            gintCompanyId = Convert.ToInt32(strLevel.Tables[0].Rows[0]["LevelID"].ToString());

            this.ViewState["CompanyId"] = gintCompanyId;
            dsLeaveSetting = objLeaveSettingsEventData.GetLeaveSettingsByComId(gintCompanyId);
            if (dsLeaveSetting.Tables.Count > 0)
            {
                dtLeaveSetting = dsLeaveSetting.Tables[0];
            }
            if (dtLeaveSetting.Rows.Count > 0)
            {
                // An Approval value of "True" gives FromLevel 1, which lets a reporting-to user
                // (role 1) approve. "False", null or empty leaves it at 0.
                if (dtLeaveSetting.Rows[0]["Approval"] != DBNull.Value && dtLeaveSetting.Rows[0]["Approval"].ToString() != string.Empty)
                {
                    if (dtLeaveSetting.Rows[0]["Approval"].ToString() == "False")
                    {
                        FromLevel = 0;
                    }
                    if (dtLeaveSetting.Rows[0]["Approval"].ToString() == "True")
                    {
                        FromLevel = 1;
                    }
                }
                // The approval CC list from the leave settings goes to ViewState and later into
                // SendMail's ApprovalCC argument. A null or empty value stores an empty string.
                if (dtLeaveSetting.Rows[0]["ApprovalCC"] != DBNull.Value && dtLeaveSetting.Rows[0]["ApprovalCC"].ToString() != string.Empty)
                {
                    CCMailIds = dtLeaveSetting.Rows[0]["ApprovalCC"].ToString();
                    this.ViewState["vsStrApprovalCC"] = CCMailIds;
                }
                else
                {
                    this.ViewState["vsStrApprovalCC"] = string.Empty;
                }
            }
            // Reporting_To and Leave_Sanc_Authority are the employee ids of the applicant's two
            // approvers. Either stays 0 when missing, and the approvers' names are kept in
            // ViewState.
            dtApprovalAuthorityIds = objLeaveApplicationEventData.GetApprovalAuthorityIds(Emp_Id);
            if (dtApprovalAuthorityIds.Rows.Count > 0)
            {
                if (dtApprovalAuthorityIds.Rows[0]["Reporting_To"] != DBNull.Value && dtApprovalAuthorityIds.Rows[0]["Reporting_To"].ToString() != string.Empty)
                {
                    ToLevel = int.Parse(dtApprovalAuthorityIds.Rows[0]["Reporting_To"].ToString());
                    reportingToEmployee = dtApprovalAuthorityIds.Rows[0]["ReportingToEmployee"].ToString();
                    this.ViewState["reportingToEmployee"] = dtApprovalAuthorityIds.Rows[0]["ReportingToEmployee"].ToString();
                }
                if (dtApprovalAuthorityIds.Rows[0]["Leave_Sanc_Authority"] != DBNull.Value && dtApprovalAuthorityIds.Rows[0]["Leave_Sanc_Authority"].ToString() != string.Empty)
                {
                    leaveApprovalSanction = int.Parse(dtApprovalAuthorityIds.Rows[0]["Leave_Sanc_Authority"].ToString());
                    sanctioningEmployee = dtApprovalAuthorityIds.Rows[0]["SanctioningEmployee"].ToString();
                    this.ViewState["sanctioningEmployee"] = dtApprovalAuthorityIds.Rows[0]["SanctioningEmployee"].ToString();
                }
            }
            // Traced with reporting-to 5 and sanction authority 9: user 5 gets role 1, user 9 gets
            // role 2, and anyone else keeps 0. With both ids equal to 7, user 7 gets role 2 and
            // anyone else gets 3.
            if (ToLevel != leaveApprovalSanction)
            {
                if (EmployeeId == ToLevel)
                {
                    commentsBy = 1;
                }
                else if (EmployeeId == leaveApprovalSanction)
                {
                    commentsBy = 2;
                }
            }
            else if (ToLevel == leaveApprovalSanction)
            {
                if (EmployeeId == leaveApprovalSanction)
                {
                    commentsBy = 2;
                }
                else 
                {
                    commentsBy = 3;
                }
            }
            else
            {
                commentsBy = 3;
            }
            this.ViewState["vsCommentsBy"] = commentsBy;
            
            // Initial button matrix by role. Role 1 may approve only when FromLevel is 1. Role 2
            // never forwards and keeps Pending only when FromLevel is 1. Role 3 gets everything
            // except Forward.
            if (commentsBy == 1)
            {
                if (FromLevel == 1)
                {
                    rbApproved.Enabled = true;
                    rbForwarded.Enabled = true;
                    rbPending.Enabled = true;
                    rbRejected.Enabled = true;
                    rbReply.Enabled = true;
                    rbResend.Enabled = true;
                }
                else 
                {
                    rbApproved.Enabled = false;
                    rbForwarded.Enabled = true;
                    rbPending.Enabled = true;
                    rbRejected.Enabled = true;
                    rbReply.Enabled = true;
                    rbResend.Enabled = true;
                }
            }
            else if (commentsBy == 2)
            {
                if (FromLevel == 1)
                {
                    rbApproved.Enabled = true;
                    rbForwarded.Enabled = false;
                    rbPending.Enabled = true;
                    rbRejected.Enabled = true;
                    rbReply.Enabled = true;
                    rbResend.Enabled = true;
                }
                else
                {
                    rbApproved.Enabled = true;
                    rbForwarded.Enabled = false;
                    rbPending.Enabled = false;
                    rbRejected.Enabled = true;
                    rbReply.Enabled = true;
                    rbResend.Enabled = true;
                }
            }
            else if (commentsBy == 3)
            {
                rbApproved.Enabled = true;
                rbForwarded.Enabled = false;
                rbPending.Enabled = true;
                rbRejected.Enabled = true;
                rbReply.Enabled = true;
                rbResend.Enabled = true;
            }

            // Super admins and users with special rights get every button and an editable remarks
            // box.
            if (dsEmployeeGroupName.Tables[0].Rows.Count > 0)
            {
                if (dsEmployeeGroupName.Tables[0].Rows[0]["GroupName"].ToString() == "SuperAdmin" || Session["HasSpecialRights"].ToString() == "True")
                {
                    rbApproved.Enabled = true;
                    rbForwarded.Enabled = true;
                    rbPending.Enabled = true;
                    rbRejected.Enabled = true;
                    rbReply.Enabled = true;
                    rbResend.Enabled = true;
                    txtRemarks.ReadOnly = false;
                }
            }
            
            // All six status buttons are enabled again here, so the final state is decided only by
            // the rules that follow.
            rbApproved.Enabled = true;
            rbForwarded.Enabled = true;
            rbPending.Enabled = true;
            rbRejected.Enabled = true;
            rbReply.Enabled = true;
            rbResend.Enabled = true;
            this.ViewState["Employee_code_Id"] = dtSanctionView.Rows[0]["Employee_code_Id"].ToString();
            this.ViewState["vsIntimationType"] = dtSanctionView.Rows[0]["IntimationType"].ToString();
            lblEmployeeIdData.Text = this.ViewState["Employee_code_Id"].ToString();
            hdnEmployeeId.Value = this.ViewState["Employee_code_Id"].ToString();
            lbl_EmployeeName.Text = dtSanctionView.Rows[0]["Employee_FirstName"].ToString();
            lblLevel.Text = dtSanctionView.Rows[0]["levelname"].ToString();
            lblReason.Text = HttpUtility.HtmlEncode(dtSanctionView.Rows[0]["Reason"].ToString());
            lblLeaveApplicationDateData.Text = DateTime.Parse(dtSanctionView.Rows[0]["Leave_ApplicationDate"].ToString()).ToString(Session["MDateFormat"].ToString());

            // The status at load time is kept so btn_Save_Click can refuse an unchanged status and
            // apply the borrow-leave rules that depend on the old status.
            this.ViewState["StatusOnLoad"] = dtSanctionView.Rows[0]["Status"].ToString();
            string InformTo = dtSanctionView.Rows[0]["IntimationType"].ToString();
            // Intimation types "P", "UP-WI" and "UP-WOI" check the matching radio button. Any
            // other value leaves all three unchecked.
            if (InformTo == "P")
            {
                rbtnP.Checked = true;
            }
            else if (InformTo == "UP-WI")
            {
                rbtnUPWI.Checked = true;
            }
            else if (InformTo == "UP-WOI")
            {
                rbtnUPWOI.Checked = true;
            }
            this.ViewState["StatusBorrow"] = dtSanctionView.Rows[0]["IsBorrow"].ToString();
            bool blnPending = false;
            bool blnForward = false;
            // The stored status checks its radio button. Forwarded, Rejected, Approved, Resend and
            // Reply also make the remarks box editable.
            if (dtSanctionView.Rows[0]["Status"].ToString() == "Pending")
            {
                rbPending.Checked = true;
            }
            else if (dtSanctionView.Rows[0]["Status"].ToString() == "Forwarded")
            {
                blnForward = true;
                rbForwarded.Checked = true;
                txtRemarks.ReadOnly = false;
            }
            else if (dtSanctionView.Rows[0]["Status"].ToString() == "Rejected")
            {
                rbRejected.Checked = true;
                txtRemarks.ReadOnly = false;
            }
            else if (dtSanctionView.Rows[0]["Status"].ToString() == "Approved")
            {
                rbApproved.Checked = true;
                txtRemarks.ReadOnly = false;
            }
            else if (dtSanctionView.Rows[0]["Status"].ToString() == "Resend")
            {
                rbResend.Checked = true;
                txtRemarks.ReadOnly = false;
            }
            else if (dtSanctionView.Rows[0]["Status"].ToString() == "Reply")
            {
                rbReply.Checked = true;
                txtRemarks.ReadOnly = false;
            }
            // The button of the current status is disabled so it cannot be chosen again. A Resend
            // application also hides the whole status panel.
            if (rbApproved.Checked)
            {
                rbApproved.Enabled = false;
                blnPending = true;
            }
            if (rbForwarded.Checked)
            {
                rbForwarded.Enabled = false;
            }
            if (rbPending.Checked)
            {
                rbPending.Enabled = false;
            }
            if (rbRejected.Checked)
            {
                rbRejected.Enabled = false;
            }
            if (rbReply.Checked)
            {
                rbReply.Enabled = false;
            }
            if (rbResend.Checked)
            {
                rbResend.Enabled = false;
                divStatus.Visible = false;
            }
            // After the rules above, Pending and Reply are never offered from this page.
            rbPending.Enabled = false;
            rbReply.Enabled = false;
            if (commentsBy == 2)
            {
                rbForwarded.Enabled = false;
            }
            // An application that is already approved can only be rejected.
            if (blnPending)
            {
                rbRejected.Enabled = true;
                rbApproved.Enabled = false;
                rbForwarded.Enabled = false;
                rbPending.Enabled = false;
                rbRejected.Enabled = true;
                rbReply.Enabled = false;
                rbResend.Enabled = false;
            }
            // A reporting-to user can only forward or resend: Approve and Reject are off, and
            // Forward is off too when the application is already forwarded. For example, a Pending
            // application opened by role 1 offers Forwarded and Resend.
            if (commentsBy == 1)
            {
                rbApproved.Enabled = false;
                rbRejected.Enabled = false;
                if (blnForward)
                {
                    rbForwarded.Enabled = false;
                }
            }

            // For the sanction authority on a Pending application, hidden fields pass the status
            // and authority level to the client script.
            if (commentsBy == 2)
            {
                if (dtSanctionView.Rows[0]["Status"].ToString() == "Pending")
                {
                    hdnStatusofApplication.Value = "Pending";
                    hdnAutorityLevel.Value = "2";
                }
            }

            // Users who are neither super admins nor special-rights holders, and whose role is not
            // 1 or 2, lose the status panel.
            if (dsEmployeeGroupName.Tables[0].Rows.Count > 0)
            {
                if (dsEmployeeGroupName.Tables[0].Rows[0]["GroupName"].ToString() == "SuperAdmin" || Session["HasSpecialRights"].ToString() == "True")
                {
                }
                else
                {
                    if(commentsBy != 1 && commentsBy != 2)
                    {
                        divStatus.Visible = false;
                    }
                }
            }
            else
            {
                if (Session["HasSpecialRights"].ToString() == "True")
                {
                }
                else
                {
                    if(commentsBy != 1 && commentsBy != 2)
                    {
                        divStatus.Visible = false;
                    }
                }
            }

            // Final gate: a user who is not a super admin, has HasSpecialRights exactly "False",
            // has role 0 and has no private-note link gets an alert and is sent to the landing
            // page. Response.End stops the page. A HasSpecialRights value other than "True" or
            // "False" skips this gate.
            if (Session["UserGroupName"].ToString() != "SuperAdmin" && Session["HasSpecialRights"].ToString() == "False" && commentsBy == 0 && blnCheckPrivateNotes == false)
            {
                string strreportingScriptAl3 = string.Empty;
                strreportingScriptAl3 += "<script language='javascript'>";
                strreportingScriptAl3 += "alert('You do not have rights to access this Leave Request!');";
                strreportingScriptAl3 += "location.replace('TransactionLandingPage.aspx')";
                strreportingScriptAl3 += "</script>";
                Response.Write(strreportingScriptAl3);
                Response.End();
            }
        }
    }
    #endregion

    #region RadioButton"
    /// <summary>
    /// Each handler checks its own button and clears the other five, so exactly one status stays
    /// selected. btn_Save_Click reads these states in a fixed order.
    /// </summary>
    protected void rbRejected_OnCheckedChanged(object sender, EventArgs e)
    {
        rbApproved.Checked = false;
        rbForwarded.Checked = false;
        rbPending.Checked = false;
        rbRejected.Checked = true;
        rbReply.Checked = false;
        rbResend.Checked = false;
    }
    protected void rbPending_OnCheckedChanged(object sender, EventArgs e)
    {
        rbApproved.Checked = false;
        rbForwarded.Checked = false;
        rbPending.Checked = true;
        rbRejected.Checked = false;
        rbReply.Checked = false;
        rbResend.Checked = false;
    }
    protected void rbForwarded_OnCheckedChanged(object sender, EventArgs e)
    {
        rbApproved.Checked = false;
        rbForwarded.Checked = true;
        rbPending.Checked = false;
        rbRejected.Checked = false;
        rbReply.Checked = false;
        rbResend.Checked = false;
    }
    protected void rbApproved_OnCheckedChanged(object sender, EventArgs e)
    {
        rbApproved.Checked = true;
        rbForwarded.Checked = false;
        rbPending.Checked = false;
        rbRejected.Checked = false;
        rbReply.Checked = false;
        rbResend.Checked = false;
    }
    protected void rbResend_OnCheckedChanged(object sender, EventArgs e)
    {
        rbApproved.Checked = false;
        rbForwarded.Checked = false;
        rbPending.Checked = false;
        rbRejected.Checked = false;
        rbReply.Checked = false;
        rbResend.Checked = true;
    }
    protected void rbReply_OnCheckedChanged(object sender, EventArgs e)
    {
        rbApproved.Checked = false;
        rbForwarded.Checked = false;
        rbPending.Checked = false;
        rbRejected.Checked = false;
        rbReply.Checked = true;
        rbResend.Checked = false;
    }
    #endregion

    #region "Mail"
    /// <summary>
    /// Fills the "Leave Application Sanction By Reporting to Person" template by replacing each
    /// &lt;&lt;placeholder&gt;&gt; with a resource caption or a value, then hands the message to
    /// objClassCommon.SendMail. Any exception, including a missing template row or an empty
    /// address, only sets checkEmail to false.
    /// </summary>
    private void SendMailToApplicant(string EmployeeEamilId, string EmployeeName, string Status, string Remarks, string LeaveApplicationDate, string NoOfDays, string strLeaveType)
    {
        try
        {
            MailMessage message = new MailMessage();
            SmtpClient smtpClient = new SmtpClient();

            ContentType mimeType = new System.Net.Mime.ContentType("text/plain");
            ContentType mimeType1 = new System.Net.Mime.ContentType("text/html");
            string messageBody;

            System.Data.DataTable dt = new System.Data.DataTable();
            string tempdescription = "Leave Application Sanction By Reporting to Person";
            dt = objLeaveApplicationEventData.GetEmailScripts(tempdescription);
            // Rows[0] throws when no template matches the description, and the catch turns that
            // into checkEmail false.
            messageBody = dt.Rows[0]["ScriptText"].ToString();

            string Employee_Code_Id = this.ViewState["Employee_code_Id"].ToString();

            message.From = new MailAddress(ConfigurationManager.AppSettings.Get("FromId"));
            message.To.Add(new MailAddress(EmployeeEamilId));

            message.Body = messageBody.Replace("<<lblLeaveApplicationForm>>", rm.GetString("email_LeaveApplicationForm", ci));
            message.Body = message.Body.Replace("<<lblEmployeeId>>", rm.GetString("email_EmployeeId", ci));
            message.Body = message.Body.Replace("<<EmployeeId>>", Employee_Code_Id);
            message.Body = message.Body.Replace("<<lblEmployeeName>>", rm.GetString("email_EmployeeName", ci));
            message.Body = message.Body.Replace("<<EmployeeName>>", EmployeeName);

            message.Body = message.Body.Replace("<<lblApplicationDate>>", rm.GetString("email_LeaveApplicationDate", ci));
            // The application date is parsed with the current culture and printed as a short date
            // in that culture, not in the session format.
            message.Body = message.Body.Replace("<<ApplicationDate>>", DateTime.Parse(LeaveApplicationDate).ToShortDateString());
            message.Body = message.Body.Replace("<<lblLeaveType>>", rm.GetString("lbl_leavetype", ci));
            message.Body = message.Body.Replace("<<LeaveType>>", strLeaveType);
            message.Body = message.Body.Replace("<<lblLeaveDate>>", rm.GetString("email_LeaveDate", ci));
            message.Body = message.Body.Replace("<<lblFromDate>>", rm.GetString("email_FromDate", ci));
            message.Body = message.Body.Replace("<<lblToDate>>", rm.GetString("email_ToDate", ci));
            message.Body = message.Body.Replace("<<lblSession>>", rm.GetString("email_Session", ci));
            message.Body = message.Body.Replace("<<lblFromSession>>", rm.GetString("email_FromDate", ci));
            message.Body = message.Body.Replace("<<lblToSession>>", rm.GetString("email_ToDate", ci));
            message.Body = message.Body.Replace("<<lblNumberDaysApplied>>", rm.GetString("email_NumberOfDaysApplied", ci));
            message.Body = message.Body.Replace("<<NumberDaysApplied>>", NoOfDays);
            message.Body = message.Body.Replace("<<lblStatus>>", rm.GetString("email_Status", ci));
            message.Body = message.Body.Replace("<<Status>>", Status);
            message.Body = message.Body.Replace("<<lblRemarks>>", rm.GetString("email_Remarks", ci));
            message.Body = message.Body.Replace("<<Remarks>>", Remarks);

            objClassCommon.SendMail(message);
        }
        catch
        {
            checkEmail = false;
        }
    }
    /// <summary>
    /// Same placeholder filling as SendMailToApplicant, but with the "Forwarded Leave Application
    /// Sanction" template, one To address and a subject built from ViewState values. A missing
    /// ViewState entry throws and is caught like any send failure.
    /// </summary>
    private void SendMailToSanctionAuthority(string EmailIdSanctionAuthority, string Status, int EmployeeId, string EmployeeName, string Remarks, string LeaveApplicationDate, string NoOfDays, string strLeaveType)
    {
        try
        {
            MailMessage message = new MailMessage();
            SmtpClient smtpClient = new SmtpClient();

            ContentType mimeType = new System.Net.Mime.ContentType("text/plain");
            ContentType mimeType1 = new System.Net.Mime.ContentType("text/html");
            string messageBody;

            System.Data.DataTable dt = new System.Data.DataTable();

            string Employee_Code_Id = this.ViewState["Employee_code_Id"].ToString();

            string tempdescription = "Forwarded Leave Application Sanction";
            dt = objLeaveApplicationEventData.GetEmailScripts(tempdescription);
            messageBody = dt.Rows[0]["ScriptText"].ToString();

            message.From = new MailAddress(ConfigurationManager.AppSettings.Get("FromId"));
            message.To.Add(new MailAddress(EmailIdSanctionAuthority));
            message.Subject = "TimeCheck : " + this.ViewState["LevelName"].ToString() + " | " + EmployeeName + " - " + Employee_Code_Id + " | Leave  - " + Status;

            message.Body = messageBody.Replace("<<lblLeaveApplicationForm>>", rm.GetString("email_LeaveApplicationForm", ci));
            message.Body = message.Body.Replace("<<lblEmployeeId>>", rm.GetString("email_EmployeeId", ci));
            message.Body = message.Body.Replace("<<EmployeeId>>", Employee_Code_Id);
            message.Body = message.Body.Replace("<<lblEmployeeName>>", rm.GetString("email_EmployeeName", ci));
            message.Body = message.Body.Replace("<<EmployeeName>>", EmployeeName);

            message.Body = message.Body.Replace("<<lblApplicationDate>>", rm.GetString("email_LeaveApplicationDate", ci));
            message.Body = message.Body.Replace("<<ApplicationDate>>", DateTime.Parse(LeaveApplicationDate).ToShortDateString());
            message.Body = message.Body.Replace("<<lblLeaveType>>", rm.GetString("lbl_leavetype", ci));
            message.Body = message.Body.Replace("<<LeaveType>>", strLeaveType);
            message.Body = message.Body.Replace("<<lblLeaveDate>>", rm.GetString("email_LeaveDate", ci));
            message.Body = message.Body.Replace("<<lblFromDate>>", rm.GetString("email_FromDate", ci));
            message.Body = message.Body.Replace("<<lblToDate>>", rm.GetString("email_ToDate", ci));
            message.Body = message.Body.Replace("<<lblSession>>", rm.GetString("email_Session", ci));
            message.Body = message.Body.Replace("<<lblFromSession>>", rm.GetString("email_FromDate", ci));
            message.Body = message.Body.Replace("<<lblToSession>>", rm.GetString("email_ToDate", ci));
            message.Body = message.Body.Replace("<<lblNumberDaysApplied>>", rm.GetString("email_NumberOfDaysApplied", ci));
            message.Body = message.Body.Replace("<<NumberDaysApplied>>", NoOfDays);
            message.Body = message.Body.Replace("<<lblStatus>>", rm.GetString("email_Status", ci));
            message.Body = message.Body.Replace("<<Status>>", Status);
            message.Body = message.Body.Replace("<<lblRemarks>>", rm.GetString("email_Remarks", ci));
            message.Body = message.Body.Replace("<<Remarks>>", Remarks);

            objClassCommon.SendMail(message);
        }
        catch
        {
            checkEmail = false;
        }
    }
    #endregion

    #region "Strings"
    /// <summary>
    /// Called from Page_Load after rm and ci are set. GetString returns null for a missing key,
    /// which leaves that caption empty.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lbl_Header.Text = rm.GetString("Menu_Transactions_LeaveSanction", ci);
        lbl_EmpName.Text = rm.GetString("email_EmployeeName", ci);
        lbl_Reason.Text = rm.GetString("email_Reason", ci);
        lbl_Remarks.Text = rm.GetString("email_Remarks", ci);
        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
        btn_Save.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
    }
    #endregion
    #region "Send Mail"
    //mail
    private void SendMail(int FirstLevelAuthorityId, int SecondLevelAuthorityId, string FirstLevelAuthorityEmailId, string SecondLevelAuthorityEmailId, string ApplicantEmailId, string EmployeeCodeId, string EmployeeName, string Status, string Remarks, string LeaveApplicationDate, string NoOfDays, string strLeaveType, string levelName, string ApprovalCC, string IntimationType)
    {
        // Chooses the sender and recipients from who is logged in and the new status, then adds CC
        // groups and the typed To and CC lists and removes duplicate addresses. It fills the
        // template and sends over SMTP. Every failure is caught and only sets checkEmail to false,
        // after the status has already been saved.
        try
        {
            string LinkData = Request.UrlReferrer.ToString();
            int i = LinkData.LastIndexOf('/');
            LinkData = LinkData.Substring(0, i - 1);
            i = LinkData.LastIndexOf('/');
            LinkData = LinkData.Substring(0, i + 1);
            string[] strData = LinkData.Split(('/'));

            string strServerName = "IP";
            strServerName = System.Configuration.ConfigurationManager.AppSettings["ServerIP"].ToString();
            LinkData = LinkData.Replace(strData[2].ToString(), strServerName);

            MailMessage message = new MailMessage();
            SmtpClient smtpClient = new SmtpClient();

            ContentType mimeType = new System.Net.Mime.ContentType("text/plain");
            ContentType mimeType1 = new System.Net.Mime.ContentType("text/html");
            AlternateView alternateView = null;
            string messageBody;

            DataTable dt = new DataTable();
            string strEmployee_Code_Id = this.ViewState["Employee_code_Id"].ToString();
            // Cross-month applications use the template with two-month placeholders.
            if (strCrossdate == "Yes")
            {
                ScriptType = "Forwarded CrossDate Leave Application Sanction";
            }
            else
            {
                ScriptType = "Forwarded Leave Application Sanction";
            }
            dt = objLeaveApplicationEventData.GetEmailScripts(ScriptType);
            messageBody = dt.Rows[0]["ScriptText"].ToString();
            
            message.From = new MailAddress(ConfigurationManager.AppSettings.Get("FromId"));
            int LoginEmployeeId = 0;
            string strCCMail = string.Empty;

            LoginEmployeeId = Convert.ToInt32(Session["EmpAutoId"]);
            // When the user is the sanction authority, mail goes from that authority to the
            // applicant, with the reporting-to person in CC; Resend also copies the authority
            // itself. If one employee holds both roles, this branch wins.
            if (LoginEmployeeId == SecondLevelAuthorityId)
            {
                if (Status == "Pending")
                {
                    message.From = new MailAddress(SecondLevelAuthorityEmailId);
                    message.To.Add(new MailAddress(ApplicantEmailId));
                    strCCMail = FirstLevelAuthorityEmailId;
                }
                else if (Status == "Rejected")
                {
                    message.From = new MailAddress(SecondLevelAuthorityEmailId);
                    message.To.Add(new MailAddress(ApplicantEmailId));
                    strCCMail = FirstLevelAuthorityEmailId;
                }
                else if (Status == "Approved")
                {
                    message.From = new MailAddress(SecondLevelAuthorityEmailId);
                    message.To.Add(new MailAddress(ApplicantEmailId));
                    strCCMail = FirstLevelAuthorityEmailId;
                }
                else if (Status == "Resend")
                {
                    message.From = new MailAddress(SecondLevelAuthorityEmailId);
                    message.To.Add(new MailAddress(ApplicantEmailId));
                    strCCMail = SecondLevelAuthorityEmailId + ";" + FirstLevelAuthorityEmailId;
                }
            }
            else if (LoginEmployeeId == FirstLevelAuthorityId)
            {
                // When the user is the reporting-to person, a forward goes to the sanction
                // authority with the applicant in CC, while Resend and Rejected go to the
                // applicant. A status not listed in a branch adds no To address.
                if (Status == "Forwarded")
                {
                    message.From = new MailAddress(FirstLevelAuthorityEmailId);
                    message.To.Add(new MailAddress(SecondLevelAuthorityEmailId));
                    strCCMail = ApplicantEmailId;
                }
                else if (Status == "Resend")
                {
                    message.From = new MailAddress(FirstLevelAuthorityEmailId);
                    message.To.Add(new MailAddress(ApplicantEmailId));
                    strCCMail = FirstLevelAuthorityEmailId;
                }
                else if (Status == "Rejected")
                {
                    message.From = new MailAddress(FirstLevelAuthorityEmailId);
                    message.To.Add(new MailAddress(ApplicantEmailId));
                    strCCMail = FirstLevelAuthorityEmailId;
                }
            }
            else
            {
                // Any other user, such as an admin, sends from their login email when Session has
                // one, otherwise from the configured FromId. For a forward, To is the sanction
                // authority and CC is the reporting-to person and the applicant.
                if (Status == "Pending" || Status == "Rejected")
                {
                    message.To.Add(new MailAddress(ApplicantEmailId));
                    strCCMail = FirstLevelAuthorityEmailId;
                }
                else if (Status == "Forwarded")
                {
                    message.To.Add(new MailAddress(SecondLevelAuthorityEmailId));
                    strCCMail = FirstLevelAuthorityEmailId + ";" + ApplicantEmailId;
                }
                else if (Status == "Approved")
                {
                    message.To.Add(new MailAddress(ApplicantEmailId));
                    strCCMail = SecondLevelAuthorityEmailId + ";" + FirstLevelAuthorityEmailId;
                }
                else if (Status == "Resend")
                {
                    message.To.Add(new MailAddress(ApplicantEmailId));
                    strCCMail = SecondLevelAuthorityEmailId + ";" + FirstLevelAuthorityEmailId;
                }
                if (Session["loginEmailId"] != null && Session["loginEmailId"].ToString() != string.Empty)
                {
                    message.From = new MailAddress(Session["loginEmailId"].ToString());
                }
                else
                {
                    message.From = new MailAddress(ConfigurationManager.AppSettings.Get("FromId"));
                }
            }
            // On approval, addresses of the CC group for the application's level and designation
            // are added. Both ids go through Convert.ToInt16, so a value above 32767 throws and
            // the mail is skipped.
            if (Status == "Approved")
            {
                DataSet dsGroup = new DataSet();
                dtSanctionView = (DataTable)this.ViewState["dtSanctionView"];
                dsGroup = objCCGroup.GetCCEmailIds(Convert.ToInt16(dtSanctionView.Rows[0]["levelid"].ToString()), Convert.ToInt16(dtSanctionView.Rows[0]["DesignationID"].ToString()), "O");
                if (dsGroup != null)
                {
                    if (dsGroup.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsGroup.Tables[0].Rows)
                        {
                            MailAddressCollection myMailAdCol = message.CC;
                            if (dr["EmailId"].ToString() != string.Empty)
                            {
                                MailAddress CCMail = new MailAddress(dr["EmailId"].ToString());
                                myMailAdCol.Add(CCMail);
                            }
                        }
                    }
                }
            }
            
            // Joined addresses are split on ';', so "x;y" adds two CC entries. A blank part, for
            // example from an empty authority address, makes MailAddress throw and the whole mail
            // is skipped.
            if (strCCMail != string.Empty)
            {
                string[] CCId = SplitCCTo(strCCMail);

                MailAddressCollection myRecipientCollection = message.CC;
                for (int k = 0; k < CCId.Length; k++)
                {
                    ////Create the MailAddress.
                    MailAddress CCMail = new MailAddress(CCId[k]);
                    ////Add them to the MailMessage's CC collection.
                    myRecipientCollection.Add(CCMail);
                }
            }

            string strLeaveApplicationid = string.Empty;
            if (Convert.ToString(strEmployee_Code_Id) != string.Empty)
            {
                // The first cell of the first GetPreviousLeaveDetails row fills
                // <<divLeaveThread>>. An empty result leaves it empty.
                DataSet dsLeaveSetting = objLeaveApplicationEventData.GetPreviousLeaveDetails(Convert.ToInt16(0), strEmployee_Code_Id, "M");
                strLeaveApplicationid = dsLeaveSetting.Tables.Count > 0 ? (dsLeaveSetting.Tables[0].Rows.Count > 0 ? Convert.ToString(dsLeaveSetting.Tables[0].Rows[0][0]) : string.Empty) : string.Empty;
            }
            
            string getCCMailIds = txtApprovalTO.Text;
            string getCCMail = txtApprovalCC.Text;

            // The To and CC boxes typed on the page are added on top of the routed addresses and
            // split the same way.
            if (getCCMailIds != string.Empty)
            {
                string[] CCIdTo = SplitCCTo(getCCMailIds);
                MailAddressCollection myRecipientCollection = message.To;
                for (int k = 0; k < CCIdTo.Length; k++)
                {
                    MailAddress ToMail = new MailAddress(CCIdTo[k]);
                    myRecipientCollection.Add(ToMail);
                }
            }
            if (getCCMail != string.Empty)
            {
                string[] CCId = SplitCCTo(getCCMail);

                MailAddressCollection myRecipientCollection = message.CC;
                for (int k = 0; k < CCId.Length; k++)
                {
                    ////Create the MailAddress.
                    MailAddress CCMail = new MailAddress(CCId[k]);
                    ////Add them to the MailMessage's CC collection.
                    myRecipientCollection.Add(CCMail);
                }
            }

            // Duplicates are removed by MailAddress equality: an address already in To is dropped
            // from CC, and repeats within a list keep one copy. The lists are rebuilt from the
            // hashtables, whose enumeration order need not follow insertion order, so recipient
            // order can change.
            Hashtable htto = new Hashtable();
            Hashtable htCC = new Hashtable();
            int j = 0;
            int ctr = 0;

            foreach (MailAddress strAddress in message.To)
            {
                if (!htto.ContainsValue(strAddress))
                {
                    htto.Add(j++, strAddress);
                }
            }

            foreach (MailAddress strCCAddress in message.CC)
            {
                if (!htCC.ContainsValue(strCCAddress) && !htto.ContainsValue(strCCAddress))
                {
                    htCC.Add(ctr++, strCCAddress);
                }
            }
            message.To.Clear();
            message.CC.Clear();
            foreach (DictionaryEntry tRecord in htto)
            {
                message.To.Add(tRecord.Value.ToString());
            }
            foreach (DictionaryEntry tRecord in htCC)
            {
                message.CC.Add(tRecord.Value.ToString());
            }

            // Only "P" is expanded to "Planned". The other intimation texts go into the subject as
            // they came from the radio button.
            if (IntimationType == "P")
            {
                IntimationType = "Planned";
            }
            message.Subject = "TimeCheck : " + levelName + " | " + EmployeeName + " - " + strEmployee_Code_Id + " | Leave  - " + Status + " | " + IntimationType;

            message.Body = messageBody.Replace("<<lblLeaveApplicationForm>>", rm.GetString("email_LeaveApplicationForm", ci));
            message.Body = message.Body.Replace("<<lblEmployeeId>>", rm.GetString("email_EmployeeId", ci));
            message.Body = message.Body.Replace("<<EmployeeId>>", strEmployee_Code_Id);
            message.Body = message.Body.Replace("<<lblEmployeeName>>", rm.GetString("email_EmployeeName", ci));
            message.Body = message.Body.Replace("<<EmployeeName>>", EmployeeName);

            message.Body = message.Body.Replace("<<lblDepartment>>", "Department");
            message.Body = message.Body.Replace("<<Department>>", levelName);
            // Single-month applications fill the one-month placeholders. Cross-month applications
            // fill the first and second month counts and names.
            if (strCrossdate != "Yes")
            {
                message.Body = message.Body.Replace("<<NoOfLeaveAvailedMonth>>", strLeaveavailedinFirstMonth);
                message.Body = message.Body.Replace("<<lblNoOfLeaveAvailedMonth>>", "Leave availed in " + strLeaveavailedinFirstMonthName);
            }
            else
            {
                message.Body = message.Body.Replace("<<NoOfLeaveAvailedInFirstMonth>>", strLeaveavailedinFirstMonth);
                message.Body = message.Body.Replace("<<lblNoOfLeaveAvailedinFirstMonth>>", "Leave availed in " + strLeaveavailedinFirstMonthName);

                message.Body = message.Body.Replace("<<NoOfLeaveAvailedinsecondMonth>>", strLeaveavailedinSecondMonth);
                message.Body = message.Body.Replace("<<lblNoOfLeaveAvailedinsecondMonth>>", "Leave availed in " + strLeaveavailedinSecondMonthName);
            }
            message.Body = message.Body.Replace("<<lblApplicationDate>>", rm.GetString("email_LeaveApplicationDate", ci));
            // Parsed with the current culture and printed in the session date format.
            DateTime LavDate = Convert.ToDateTime(LeaveApplicationDate);
            message.Body = message.Body.Replace("<<ApplicationDate>>", LavDate.ToString(Session["MDateFormat"].ToString()));
            message.Body = message.Body.Replace("<<lblLeaveType>>", rm.GetString("lbl_leavetype", ci));
            message.Body = message.Body.Replace("<<LeaveType>>", strLeaveType);
            message.Body = message.Body.Replace("<<lblLeaveDate>>", rm.GetString("email_LeaveDate", ci));
            message.Body = message.Body.Replace("<<lblFromDate>>", rm.GetString("email_FromDate", ci));
            message.Body = message.Body.Replace("<<lblToDate>>", rm.GetString("email_ToDate", ci));
            message.Body = message.Body.Replace("<<lblSession>>", rm.GetString("email_Session", ci));
            message.Body = message.Body.Replace("<<lblFromSession>>", rm.GetString("email_FromDate", ci));
            message.Body = message.Body.Replace("<<lblToSession>>", rm.GetString("email_ToDate", ci));
            message.Body = message.Body.Replace("<<lblNumberDaysApplied>>", rm.GetString("email_NumberOfDaysApplied", ci));
            message.Body = message.Body.Replace("<<NumberDaysApplied>>", NoOfDays);
            message.Body = message.Body.Replace("<<lblStatus>>", rm.GetString("email_Status", ci));
            message.Body = message.Body.Replace("<<Status>>", Status);
            message.Body = message.Body.Replace("<<lblReason>>", "Reason");
            message.Body = message.Body.Replace("<<Reason>>", this.ViewState["vwReason"].ToString());
            message.Body = message.Body.Replace("<<divMailLeaveThread>>", strHtmlLeaveDetails);
            message.Body = message.Body.Replace("<<divLeaveThread>>", strLeaveApplicationid);
            message.Body = message.Body.Replace("<<divMailThread>>", strHtml);
            
            // Only a forward carries an approval link back to this page, built from
            // Session["HostServerURL"]. For other statuses the exact anchor markup is removed, so
            // a template whose markup differs even slightly keeps the <<LinkData>> text.
            if (Status == "Forwarded")
            {
                string strLinkData = "1";

                message.Body = message.Body.Replace("<<LinkData>>", Convert.ToString(Session["HostServerURL"]) + "?LeaveApplication_Id=" + this.LeaveApplication_Id + "&LevelId=" + strLinkData + "&ApprovalType=Leave&Status=All&From_Date=&To_Date=&strSwipeCardNo=&strEmployeeName=&strEmployeeCodeId=&Angler=1");
            }
            else
            {
                string strHrefData = "<font face=\"Arial\" size=\"2\"><a href=\"<<LinkData>>\">Click here for approval</a></font>";
                message.Body = message.Body.Replace(strHrefData, string.Empty);
            }
            // The filled body is also attached as an HTML alternate view, so clients that render
            // HTML show the tables built by buildPage.
            alternateView = AlternateView.CreateAlternateViewFromString(message.Body, mimeType1);
            message.AlternateViews.Add(alternateView);
            
            // The SMTP host comes from configuration, and the default credentials of the current
            // security context are used.
            smtpClient.Host = ConfigurationManager.AppSettings.Get("SMTPClientHost");
            smtpClient.UseDefaultCredentials = true;
            smtpClient.DeliveryMethod = SmtpDeliveryMethod.Network;
            smtpClient.Send(message);
        }
        catch
        {
            checkEmail = false;
        }
    }
    /// <summary>
    /// Mails a private note to the addresses typed in the To and CC boxes, using the private-notes
    /// template. The sender is the logged-in employee's own address when one is recorded. As in
    /// SendMail, every failure only sets checkEmail to false.
    /// </summary>
    private void SendPrivateNotes(int FirstLevelAuthorityId, int SecondLevelAuthorityId, string FirstLevelAuthorityEmailId, string SecondLevelAuthorityEmailId, string ApplicantEmailId, string EmployeeCodeId, string EmployeeName, string Status, string Remarks, string LeaveApplicationDate, string NoOfDays, string strLeaveType, string levelName, string ApprovalCC, string IntimationType)
    {
        try
        {
            // ccMail holds the To box and goes to message.To; ccMailTO holds the CC box and goes
            // to message.CC.
            string ccMail = txtApprovalTO.Text;
            string ccMailTO = txtApprovalCC.Text;
            
            // Same referrer handling as SendMail: a missing referrer throws and the note mail is
            // reported as not sent.
            string LinkData = Request.UrlReferrer.ToString();
            int i = LinkData.LastIndexOf('/');
            LinkData = LinkData.Substring(0, i - 1);
            i = LinkData.LastIndexOf('/');
            LinkData = LinkData.Substring(0, i + 1);
            string[] strData = LinkData.Split(('/'));

            string strServerName = "IP";
            strServerName = System.Configuration.ConfigurationManager.AppSettings["ServerIP"].ToString();
            LinkData = LinkData.Replace(strData[2].ToString(), strServerName);

            MailMessage message = new MailMessage();
            SmtpClient smtpClient = new SmtpClient();

            ContentType mimeType = new System.Net.Mime.ContentType("text/plain");
            ContentType mimeType1 = new System.Net.Mime.ContentType("text/html");
            AlternateView alternateView = null;
            int intNotesById = 0;
            string strNotesByEmailId = string.Empty;

            DataTable dt = new DataTable();
            string strEmployee_Code_Id = this.ViewState["Employee_code_Id"].ToString();
            string tempdescription = string.Empty;
            // Cross-month applications use the cross private-notes template, which carries the
            // two-month placeholders filled below.
            if (strCrossdate != "Yes")
            {
                tempdescription = "Leave Sanction Private Notes";
            }
            else
            {
                tempdescription = "Leave Sanction Cross Private Notes";
            }
            dt = objLeaveApplicationEventData.GetEmailScripts(tempdescription);
            string messageBody = dt.Rows[0]["ScriptText"].ToString();

            if (ccMail != string.Empty)
            {
                string[] CCId = SplitCCTo(ccMail);

                MailAddressCollection myRecipientCollection = message.To;
                for (int k = 0; k < CCId.Length; k++)
                {
                    MailAddress CCMail = new MailAddress(CCId[k]);
                    myRecipientCollection.Add(CCMail);
                }
            }
            if (ccMailTO != string.Empty)
            {
                string[] CCId = SplitCCTo(ccMailTO);

                MailAddressCollection myRecipientCollection = message.CC;
                for (int j = 0; j < CCId.Length; j++)
                {
                    MailAddress CCMail = new MailAddress(CCId[j]);
                    myRecipientCollection.Add(CCMail);
                }
            }
            intNotesById = Convert.ToInt32(Session["EmpAutoId"]);
            strNotesByEmailId = string.Empty;
            DataSet dsEmployeeDetails = new DataSet();
            bool blnLogin = false;

            // The sender falls back to the configured FromId when the employee has no row or a
            // null or empty EmailId.
            dsEmployeeDetails = objLeaveApplicationEventData.GetEmployeeDetails(intNotesById);
            if (dsEmployeeDetails.Tables[0].Rows.Count > 0)
            {
                if (dsEmployeeDetails.Tables[0].Rows[0]["EmailId"] != DBNull.Value)
                {
                    if (dsEmployeeDetails.Tables[0].Rows[0]["EmailId"].ToString() != string.Empty)
                    {
                        blnLogin = true;
                        message.From = new MailAddress(dsEmployeeDetails.Tables[0].Rows[0]["EmailId"].ToString());
                    }
                }
            }
            if (!blnLogin)
            {
                message.From = new MailAddress(ConfigurationManager.AppSettings.Get("FromId"));
            }

            message.Subject = "TimeCheck : Reg - Private Notes | " + levelName + " |  Employee Name & Id  : " + lbl_EmployeeName.Text + " - " + this.ViewState["Employee_code_Id"].ToString();

            message.Body = messageBody.Replace("<<lblLeaveApplicationForm>>", rm.GetString("email_LeaveApplicationForm", ci));
            message.Body = message.Body.Replace("<<lblEmployeeId>>", rm.GetString("email_EmployeeId", ci));
            message.Body = message.Body.Replace("<<EmployeeId>>", strEmployee_Code_Id);
            message.Body = message.Body.Replace("<<lblEmployeeName>>", rm.GetString("email_EmployeeName", ci));
            message.Body = message.Body.Replace("<<EmployeeName>>", EmployeeName);

            message.Body = message.Body.Replace("<<lblDepartment>>", "Department");
            message.Body = message.Body.Replace("<<Department>>", levelName);
            message.Body = message.Body.Replace("<<lblApplicationDate>>", rm.GetString("email_LeaveApplicationDate", ci));
            // The application-date placeholder is filled with today's date in the session format,
            // not with the application's date.
            DateTime LavDate = Convert.ToDateTime(DateTime.Now.ToShortDateString());
            message.Body = message.Body.Replace("<<ApplicationDate>>", LavDate.ToString(Session["MDateFormat"].ToString()));
            message.Body = message.Body.Replace("<<lblLeaveType>>", rm.GetString("lbl_leavetype", ci));
            message.Body = message.Body.Replace("<<LeaveType>>", strLeaveType);
            message.Body = message.Body.Replace("<<lblLeaveDate>>", rm.GetString("email_LeaveDate", ci));
            message.Body = message.Body.Replace("<<lblFromDate>>", rm.GetString("email_FromDate", ci));
            message.Body = message.Body.Replace("<<lblToDate>>", rm.GetString("email_ToDate", ci));
            message.Body = message.Body.Replace("<<lblSession>>", rm.GetString("email_Session", ci));
            message.Body = message.Body.Replace("<<lblFromSession>>", rm.GetString("email_FromDate", ci));
            message.Body = message.Body.Replace("<<lblToSession>>", rm.GetString("email_ToDate", ci));
            if (strCrossdate == "Yes")
            {
                message.Body = message.Body.Replace("<<NoOfLeaveAvailedinFirstMonth>>", strLeaveavailedinFirstMonth);
                message.Body = message.Body.Replace("<<lblNoOfLeaveAvailedinFirstMonth>>", "Leave availed in " + strLeaveavailedinFirstMonthName);
                message.Body = message.Body.Replace("<<NoOfLeaveAvailedinSecondMonth>>", strLeaveavailedinSecondMonth);
                message.Body = message.Body.Replace("<<lblNoOfLeaveAvailedinSecondMonth>>", "Leave availed in " + strLeaveavailedinSecondMonthName);
            }
            else
            {
                message.Body = message.Body.Replace("<<NoOfLeaveAvailedMonth>>", strLeaveavailedinFirstMonth);
                message.Body = message.Body.Replace("<<lblNoOfLeaveAvailedMonth>>", "Leave availed in " + strLeaveavailedinFirstMonthName);
            }
            // The year total comes from the label filled on the first load, whose text survives
            // postbacks in view state.
            message.Body = message.Body.Replace("<<NoOfLeaveAvailedYear>>", lblLeaveAvailedYearData.Text);
            message.Body = message.Body.Replace("<<lblNoOfLeaveAvailedYear>>", "Leave availed in this Year");
            message.Body = message.Body.Replace("<<lblReason>>", "Reason");
            message.Body = message.Body.Replace("<<Reason>>", this.ViewState["vwReason"].ToString());

            string strLinkData1 = "1";
            // The link is the ServerIP setting followed by this page's path and query, so the
            // setting must end with a slash for the address to join correctly.
            message.Body = message.Body.Replace("<<LinkData>>", strServerName + "Transactions/TA_UI_Transactions_LeaveSanctionModify_Angler.aspx?LeaveApplication_Id=" + this.LeaveApplication_Id + "&LevelId=" + strLinkData1 + "&ApprovalType=Leave&Status=All&From_Date=&To_Date=&strSwipeCardNo=&strEmployeeName=&strEmployeeCodeId=&Angler=1");

            message.Body = message.Body.Replace("<<divMailLeaveThread>>", strHtmlLeaveDetails);
            // Thread placeholders are replaced with the built HTML, or removed when no thread was
            // built.
            if (strHtmlPrivateNotes != string.Empty)
            {
                message.Body = message.Body.Replace("<<divMailPrivateNotesThread>>", strHtmlPrivateNotes);
            }
            else
            {
                message.Body = message.Body.Replace("<<divMailPrivateNotesThread>>", string.Empty);
            }
            if (strHtml != string.Empty)
            {
                message.Body = message.Body.Replace("<<divMailThread>>", strHtml);
            }
            else
            {
                message.Body = message.Body.Replace("<<divMailThread>>", string.Empty);
            }
            
            alternateView = AlternateView.CreateAlternateViewFromString(message.Body, mimeType1);
            message.AlternateViews.Add(alternateView);

            smtpClient.Host = ConfigurationManager.AppSettings.Get("SMTPClientHost");
            smtpClient.UseDefaultCredentials = true;
            smtpClient.DeliveryMethod = SmtpDeliveryMethod.Network;
            smtpClient.Send(message);
        }
        catch
        {
            checkEmail = false;
        }
    }
    //Split multiple CCMailIds based on semicolon(;)    
    private string[] SplitCCTo(string CCTo)
    {
        // Splits only on ';' and keeps empty and untrimmed parts, so "a;b;" gives three parts, the
        // last one empty.
        string strMultiCCId = CCTo;
        char[] splitter = { ';' };

        string[] CCId = strMultiCCId.Split(splitter);
        return CCId;
    }
    //Whether the login email id is one of the semicolon separated mail ids
    private bool IsLoginEmailInList(string strMailIds)
    {
        // Both sides are trimmed and compared ignoring case, so an entry with surrounding spaces
        // or different capitals still matches. An empty login email never matches.
        string strLoginEmailId = Session["loginEmailId"].ToString().Trim();
        return strLoginEmailId != string.Empty && Array.Exists(SplitCCTo(strMailIds), strMailId => strMailId.Trim().Equals(strLoginEmailId, StringComparison.OrdinalIgnoreCase));
    }
    #endregion
    private void UserRights()
    {
        // Checks the group's view privilege for this page. Without it, the user is redirected
        // unless PrivateNotesControlCreation found them in the first note.
        ds_Checkuser = objCheckUser.checkRights(260, Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");
        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            if (blnCheckPrivateNotes == false)
            {
                Response.Redirect("TransactionLandingPage.aspx");
            }
        }
    }

    public string GetIPAddress()
    {
        // Resolves the server's own host name and returns the first address listed, so the result
        // is the server's address, not the client's. An empty address list throws.
        string strHostName = System.Net.Dns.GetHostName();
        System.Net.IPHostEntry ipHostEntry = System.Net.Dns.Resolve(System.Net.Dns.GetHostName());
        System.Net.IPAddress ipAddress = ipHostEntry.AddressList[0];
        return ipAddress.ToString();
    }
    public string buildPage(string strPageTitle, DataTable myDT)
    {
        // Produces a standalone HTML document with a header row of column names and one row per
        // data row, inserting each cell value as its ToString text. With blnPrivateNotes set, a
        // three-column table gets widths of 20%, 20% and 60%.
        StringBuilder sb = new StringBuilder();
        //Build the Html
        sb.Append("<html>");
        sb.Append("<head>");
        sb.Append("<title>");
        sb.Append(strPageTitle);
        sb.Append("</title>");
        sb.Append("<style type='text/css'>");
        sb.Append(".Header {color: #FFFFFF; font-family: Arial;font-size: x-small;font-weight: bold;}");
        sb.Append(".rows {font-family: Arial; font-size: x-small;background-color:#FFE3B9}");
        sb.Append(".rowsNew {font-family: Arial; font-size: x-small;background-color:#FFEED5}");
        sb.Append("</style>");
        sb.Append("</head>");
        sb.Append("<body>");
        sb.Append("<table border='1' cellpadding='2' style='border-collapse: collapse' bordercolor='#666666' width='700'>");
        //Table header
        sb.Append("  <tr bgcolor='#003466'>");

        //Header Columns
        foreach (DataColumn myColumn in myDT.Columns)
        {
            sb.Append("<td><span class='Header'>" + myColumn.ColumnName.ToString() + "</span></td>");
        }
        sb.Append("  </tr>");

        // columnCount restarts for every row because the width rule depends on the column's
        // position within that row.
        int columnCount = 0;
        int rowCount = 0;
        //For Data Rows
        foreach (DataRow myRow in myDT.Rows)
        {
            columnCount = 0;
            if ((rowCount % 2) == 0)
            {
                sb.Append("  <tr>");
            }
            else
            {
                sb.Append("  <tr>");
            }

            foreach (DataColumn myColumn in myDT.Columns)
            {
                if (columnCount == 2)
                {
                    if (blnPrivateNotes)
                    {
                        sb.Append("<td width='60%'><font face='Arial' size='2'>" + ((myRow[myColumn.ColumnName]).ToString()) + "</font></td>");
                    }
                    else
                    {
                        sb.Append("<td><font face='Arial' size='2'>" + ((myRow[myColumn.ColumnName]).ToString()) + "</font></td>");
                    }
                }
                else if (columnCount != 2)
                {
                    if (blnPrivateNotes)
                    {
                        sb.Append("<td width='20%'><font face='Arial' size='2'>" + ((myRow[myColumn.ColumnName]).ToString()) + "</font></td>");
                    }
                    else
                    {
                        sb.Append("<td><font face='Arial' size='2'>" + ((myRow[myColumn.ColumnName]).ToString()) + "</font></td>");
                    }
                }
                columnCount = columnCount + 1;
            }
            sb.Append("  </tr>");
            rowCount = rowCount + 1;
        }
        sb.Append("</table>");
        sb.Append("</body>");
        sb.Append("</html>");
        return sb.ToString();
    }

    #region "Grid Events"
    protected void grv_LeaveApplication_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // Only data rows carry the date labels. Their text is parsed with the current culture and
        // printed in the session date format, so an empty or unparsable value throws during
        // binding.
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            Label lblLeaveFrom = (Label)e.Row.Cells[0].FindControl("lblLeaveFrom");
            lblLeaveFrom.Text = Convert.ToDateTime(lblLeaveFrom.Text).ToString(Session["MDateFormat"].ToString());
            Label lblLeaveTo = (Label)e.Row.Cells[0].FindControl("lblLeaveTo");
            lblLeaveTo.Text = Convert.ToDateTime(lblLeaveTo.Text).ToString(Session["MDateFormat"].ToString());
        }
    }
    #endregion

    #region "Button Events"
    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        // Returns to the sanction list page without saving anything.
        Response.Redirect("../Transactions/TA_UI_Transactions_LeaveSanction_Angler.aspx");
    }
    protected void btn_Save_Click(object sender, EventArgs e)
    {
        string strFrom = string.Empty;
        string strTo = string.Empty;

        // Remarks are required. The check uses trimmed text, so spaces alone count as empty.
        if (txtRemarks.Text.Trim() == "")
        {
            Message("Enter Remarks");
            return;
        }
        // Single quotes are doubled before the length check, so each apostrophe counts twice: 998
        // characters with three apostrophes become 1001 and are rejected.
        string digit = txtRemarks.Text.Trim().Replace("'", "''");
        if (digit.Length > 1000)
        {
            Message("Maximum character for Reason is 1000");
            return;
        }
        string strAction = string.Empty;
        // Type "P" is stored as the code itself. The other two intimation types use the radio
        // buttons' displayed text.
        if (rbtnP.Checked == true)
        {
            strAction = rbtnP.Text;
            strAction = "P";
        }
        else if (rbtnUPWI.Checked == true)
        {
            strAction = rbtnUPWI.Text;
        }
        else if (rbtnUPWOI.Checked == true)
        {
            strAction = rbtnUPWOI.Text;
        }
        // The application is reloaded from the query string rather than read from ViewState, so
        // the save works on current data.
        this.LeaveApplication_Id = Convert.ToInt32(Request.QueryString["LeaveApplication_Id"]);
        dtSanctionView = objLeaveApplicationEventData.GetLeaveApplicationByLeaveApplicationId(this.LeaveApplication_Id);


        // Month totals for the leave months, read later when the mail placeholders are filled.
        dtLeaveavailedinMonth = objLeaveApplicationEventData.LoadEmployeeLeaveAvailedinMonth(this.LeaveApplication_Id);

        EmployeeName = dtSanctionView.Rows[0]["Employee_FirstName"].ToString();
        Employee_Id = Convert.ToInt32(dtSanctionView.Rows[0]["Employee_Id"]);
        EmployeeEamilId = dtSanctionView.Rows[0]["EmailId"].ToString();

        strLeaveApplicationDate = dtSanctionView.Rows[0]["Leave_ApplicationDate"].ToString();
        strNoOfDays = dtSanctionView.Rows[0]["NumberOfDays"].ToString();
        Leave_FromDate = dtSanctionView.Rows[0]["LeaveFrom"].ToString();
        Leave_ToDate = dtSanctionView.Rows[0]["LeaveTo"].ToString();

        // Today and the leave dates are printed in the session format and parsed back with the
        // current culture, which drops the time of day. A leave starting yesterday counts as past;
        // one starting today does not.
        string CurrentDate = DateTime.Now.ToString(Session["MDateFormat"].ToString());

        Leave_FromDate = DateTime.Parse(dtSanctionView.Rows[0]["LeaveFrom"].ToString()).ToString(Session["MDateFormat"].ToString());
        Leave_ToDate = DateTime.Parse(dtSanctionView.Rows[0]["LeaveTo"].ToString()).ToString(Session["MDateFormat"].ToString());

        // Past leave blocks the save only for intimation type "P", and only when the user is not a
        // super admin and "AllowLeaveApprovalPastEntry" is not "True".
        if ((Convert.ToDateTime(Leave_FromDate) < Convert.ToDateTime(CurrentDate)) || (Convert.ToDateTime(Leave_ToDate) < Convert.ToDateTime(CurrentDate)))
        {
            if ((Session["UserGroupName"].ToString() != "SuperAdmin") && (Session["AllowLeaveApprovalPastEntry"].ToString() != "True"))
            {
                if (strAction == "P")
                {
                    Message("Leave Approvals should not be done for past days");
                    return;
                }
            }
        }

        levelName = dtSanctionView.Rows[0]["LevelName"].ToString();
        string strLeaveType = dtSanctionView.Rows[0]["LeaveType"].ToString();
        string strType = dtSanctionView.Rows[0]["Type"].ToString();
        NumberOfDays = Convert.ToDouble(dtSanctionView.Rows[0]["NumberOfDays"]);
        LeaveTypeId = Convert.ToInt32(dtSanctionView.Rows[0]["LeaveType_id"]);
        Remarks = txtRemarks.Text.Trim().Replace("'", "''");

        int reportingID = 0;
        int sanctionID = 0;

        // The reporting-to and sanction authority ids and emails are set only when an email is
        // recorded. Otherwise the id stays 0 and the address empty, which decides which SendMail
        // branch matches the logged-in user.
        dsEmailIdOfReportingTo = objPermissionEventData.SelectMailIdOfReportingTo(Employee_Id);
        if (dsEmailIdOfReportingTo.Tables[0].Rows.Count > 0)
        {
            if (dsEmailIdOfReportingTo.Tables[0].Rows[0]["EmailId"] != DBNull.Value)
            {
                if (dsEmailIdOfReportingTo.Tables[0].Rows[0]["EmailId"].ToString() != string.Empty)
                {
                    reportingID = int.Parse(dsEmailIdOfReportingTo.Tables[0].Rows[0]["Employee_Id"].ToString());
                    strEmailIdReportingTo = dsEmailIdOfReportingTo.Tables[0].Rows[0]["EmailId"].ToString();
                }
            }
        }
        ds_EmailIdOfSanctionAuthority = objPermissionEventData.SelectMailIdOfSanctionAuthority(Employee_Id);
        if (ds_EmailIdOfSanctionAuthority.Tables[0].Rows.Count > 0)
        {
            if (ds_EmailIdOfSanctionAuthority.Tables[0].Rows[0]["EmailId"] != DBNull.Value)
            {
                if (ds_EmailIdOfSanctionAuthority.Tables[0].Rows[0]["EmailId"].ToString() != string.Empty)
                {
                    sanctionID = int.Parse(ds_EmailIdOfSanctionAuthority.Tables[0].Rows[0]["Employee_Id"].ToString());
                    strEmailIdSanctionAuthority = ds_EmailIdOfSanctionAuthority.Tables[0].Rows[0]["EmailId"].ToString();
                }
            }
        }

        if (strEmailIdSanctionAuthority == null)
            strEmailIdSanctionAuthority = string.Empty;
        if (strEmailIdReportingTo == null)
            strEmailIdReportingTo = string.Empty;

        // With no approver address and empty To and CC boxes, checkEmail is cleared at once.
        // SendMail is then skipped and the alert says the mail was not sent.
        if ((strEmailIdSanctionAuthority == string.Empty) && (strEmailIdReportingTo == string.Empty) && (txtApprovalCC.Text == string.Empty) && (txtApprovalTO.Text == string.Empty))
            checkEmail = false;

        // Both locals below refer to the grid's DataSource table, not to copies, so removing
        // columns changes that table after the grid has been bound.
        grv_LeaveApplication.DataSource = dtSanctionView;
        grv_LeaveApplication.DataBind();

        DataTable dtTimeDetails = new DataTable();
        DataTable dtCopy = new DataTable();
        dtCopy = (DataTable)grv_LeaveApplication.DataSource;
        dtTimeDetails = (DataTable)grv_LeaveApplication.DataSource;
        // The mail table is reshaped only when the reloaded table has as many columns as the one
        // kept at first load. Otherwise every column goes into the mailed leave details.
        if ((((DataTable)Session["vSLeaveDetails"]).Columns.Count) == (dtTimeDetails.Columns.Count))
        {
            dtTimeDetails.Columns.Remove("LeaveApplication_Id");
            dtTimeDetails.Columns.Remove("Employee_Id");
            dtTimeDetails.Columns.Remove("Emp_Id");
            dtTimeDetails.Columns.Remove("IntimationType");
            dtTimeDetails.Columns.Remove("Employee_Code_Id");
            dtTimeDetails.Columns.Remove("emailId");
            dtTimeDetails.Columns.Remove("Employee_FirstName");
            dtTimeDetails.Columns.Remove("Leave_ApplicationDate");
            dtTimeDetails.Columns.Remove("LeaveType_Id");
            dtTimeDetails.Columns.Remove("Reason");
            dtTimeDetails.Columns.Remove("Status");
            dtTimeDetails.Columns.Remove("IsDeleted");
            dtTimeDetails.Columns.Remove("Remarks");
            dtTimeDetails.Columns.Remove("IsBorrow");
            dtTimeDetails.Columns.Remove("LevelName");
            dtTimeDetails.Columns.Remove("levelid");
            dtTimeDetails.Columns.Remove("CCMail");
            dtTimeDetails.Columns.Remove("LeaveAvailedMonth");
            dtTimeDetails.Columns.Remove("LeaveAvailedYear");
            dtTimeDetails.Columns.Remove("CheckedIDs");
            dtTimeDetails.Columns.Remove("DesignationID");
            dtTimeDetails.Columns.Remove("YearSettings_Id");
            // From and To are added as formatted text to stand in for the raw LeaveFrom and
            // LeaveTo columns, which are removed after the loop.
            dtTimeDetails.Columns.Add("From");
            dtTimeDetails.Columns.Add("To");
            foreach (DataRow dr in dtTimeDetails.Rows)
            {
                DateTime strdate = DateTime.Parse(dr["LeaveFrom"].ToString());
                DateTime LeaveFrom = Convert.ToDateTime(strdate.ToShortDateString());
                strFrom = LeaveFrom.ToString(Session["MDateFormat"].ToString());

                // DateConvertion receives the session format captured in Page_Load and the
                // formatted date.
                strFrom = objClassCommon.DateConvertion(gstrDateFormat, strFrom);
                dr["From"] = strFrom;

                DateTime strdate1 = DateTime.Parse(dr["LeaveTo"].ToString());
                DateTime LeaveTo = Convert.ToDateTime(strdate1.ToShortDateString());
                strTo = LeaveTo.ToString(Session["MDateFormat"].ToString());
                strTo = objClassCommon.DateConvertion(gstrDateFormat, strTo);
                dr["To"] = strTo;

                DateTime strDate = DateTime.Now;
                CurrentDate = strDate.ToString(Session["MDateFormat"].ToString());
                // Status is resolved inside the row loop. Whenever this reshaping runs over at
                // least one row with no status chosen, the save stops here, before the
                // private-note branch is reached.
                if (rbApproved.Checked)
                {
                    Status = "Approved";
                }
                else if (rbForwarded.Checked)
                {
                    Status = "Forwarded";
                }
                else if (rbPending.Checked)
                {
                    Status = "Pending";
                }
                else if (rbRejected.Checked)
                {
                    Status = "Rejected";
                }
                else if (rbReply.Checked)
                {
                    Status = "Reply";
                }
                else if (rbResend.Checked)
                {
                    Status = "Resend";
                }
                else
                {
                    Status = string.Empty;
                }
                if (Status == string.Empty)
                {
                    Message("Choose an option");
                    return;
                }
                // The first row's start month is remembered, and any later row starting in a
                // different month marks the application as cross-date. Rows starting in months 3
                // and 4 give "Yes".
                if (strMonthValue == "")
                {
                    strMonthValue = Convert.ToDateTime(strFrom).Month.ToString();
                }
                else if (strMonthValue != "")
                {
                    if (strMonthValue != Convert.ToDateTime(strFrom).Month.ToString())
                    {
                        strCrossdate = "Yes";
                    }
                }
            }
            if (dtLeaveavailedinMonth.Rows.Count > 0)
            {
                // A cross-date application reads rows 0 and 1, so the month query must return at
                // least two rows in that case.
                if (strCrossdate == "Yes")
                {
                    strLeaveavailedinFirstMonth = dtLeaveavailedinMonth.Rows[0]["NumberofDays"].ToString();
                    strLeaveavailedinSecondMonth = dtLeaveavailedinMonth.Rows[1]["NumberofDays"].ToString();
                    strLeaveavailedinFirstMonthName = dtLeaveavailedinMonth.Rows[0]["MonthName"].ToString();
                    strLeaveavailedinSecondMonthName = dtLeaveavailedinMonth.Rows[1]["MonthName"].ToString();
                }
                else
                {
                    strLeaveavailedinFirstMonth = dtLeaveavailedinMonth.Rows[0]["NumberofDays"].ToString();
                    strLeaveavailedinFirstMonthName = dtLeaveavailedinMonth.Rows[0]["MonthName"].ToString();
                }
            }
            // After the removals, the remaining columns are renamed and reordered by position:
            // columns 5 and 6 move to positions 2 and 3, then positions 4 to 6 are renamed. This
            // depends on the exact column set the query returns.
            dtTimeDetails.Columns.Remove("LeaveFrom");
            dtTimeDetails.Columns.Remove("LeaveTo");
            dtTimeDetails.Columns.Remove("InformTo");
            dtTimeDetails.Columns[0].ColumnName = "Leave Category";
            dtTimeDetails.Columns[1].ColumnName = "Leave Type";
            dtTimeDetails.Columns[5].SetOrdinal(2);
            dtTimeDetails.Columns[6].SetOrdinal(3);
            dtTimeDetails.Columns[4].ColumnName = "Session From";
            dtTimeDetails.Columns[5].ColumnName = "Session To";
            dtTimeDetails.Columns[6].ColumnName = "No. of Days";
            // Rows whose category is "LOP" show "-" as their leave type.
            DataRow[] dr1 = dtTimeDetails.Select("[Leave Category] = 'LOP'");
            foreach (DataRow dr in dr1)
            {
                dr["Leave Type"] = "-";
            }
        }
        // Built with blnPrivateNotes false, so the leave-details table has no fixed column widths.
        strHtmlLeaveDetails = buildPage("LeaveDetails", dtTimeDetails);

        // A checked private-notes box turns the save into a note: no status change is written and
        // no status mail is sent.
        if (chkBoxPrivateNotes.Checked == true)
        {
            string Description = string.Empty;
            // A private note needs at least one To address.
            if (txtApprovalTO.Text.Trim() == "")
            {
                Message("Select To Mail Id");
                return;
            }
            // Contains is a substring test over the whole box text, so the applicant's address
            // inside any longer entry also blocks the note.
            if (txtApprovalCC.Text.Contains(EmployeeEamilId) || txtApprovalTO.Text.Contains(EmployeeEamilId))
            {
                Message("Private notes cannot be sent to the applicant");
                return;
            }

            // The note is saved with an empty status, and the approval CC kept in ViewState is
            // cleared.
            Status = "";
            this.ViewState["vsStrApprovalCC"] = "";

            objLeaveApplicationEventData.UpdateLeaveApplicationPrivateNotes(LeaveApplication_Id, Status, Convert.ToInt32(Session["EmpAutoId"]), Remarks, Convert.ToInt32(Session["EmpAutoId"]), txtApprovalTO.Text, txtApprovalCC.Text);

            // The notes table is rebuilt from the database after saving, so the mailed notes HTML
            // reflects the stored notes.
            divNotesConversation.Controls.Clear();
            PrivateNotesControlCreation();
            SendPrivateNotes(reportingID, sanctionID, strEmailIdReportingTo, strEmailIdSanctionAuthority, EmployeeEamilId,
            this.ViewState["Employee_code_Id"].ToString(), EmployeeName, Status, txtRemarks.Text.Trim().Replace("'", "''"), strLeaveApplicationDate, strNoOfDays, strLeaveType, levelName, this.ViewState["vsStrApprovalCC"].ToString(), this.ViewState["vsIntimationType"].ToString());

            // The alert text depends on checkEmail, and RedirectionFunction must exist in the page
            // script.
            Description = "<script language='javascript'>";
            Description += checkEmail ? "alert('Private sent successfully');" : "alert('Private notes saved,Email not sent');";
            Description += "RedirectionFunction();";
            Description += "</script>";
            Page.RegisterStartupScript("AlertPsaved36774", Description);
        }
        else
        {
            if (rbApproved.Checked)
            {
                Status = "Approved";
            }
            else if (rbForwarded.Checked)
            {
                Status = "Forwarded";
            }
            else if (rbPending.Checked)
            {
                Status = "Pending";
            }
            else if (rbRejected.Checked)
            {
                Status = "Rejected";
            }
            else if (rbReply.Checked)
            {
                Status = "Reply";
            }
            else if (rbResend.Checked)
            {
                Status = "Resend";
            }
            else
            {
                Status = string.Empty;
            }
            if (Status == string.Empty)
            {
                Message("Choose an option");
                return;
            }

            int Value = 0;
            int Value1 = 0;

            bool blnsave = true;
            // Saving the status the application already had is refused.
            if (this.ViewState["StatusOnLoad"].ToString() == Status)
            {
                blnsave = false;
                Message("Please change the status");
                return;
            }
            try
            {
                // The borrow-leave rules apply only to rows of type "Leave".
                if (strType == "Leave")
                {
                    // For non-borrowed leave, taking back an approval (moving to Rejected,
                    // Forwarded or Pending) is refused while CheckBorrowLeaveExists reports
                    // borrowed leave in the same dates for this type and employee.
                    if (this.ViewState["StatusBorrow"].ToString() == "False")
                    {
                        if (this.ViewState["StatusOnLoad"].ToString() != Status)
                        {
                            if (Status == "Rejected" || Status == "Forwarded" || Status == "Pending")
                            {
                                if (this.ViewState["StatusOnLoad"].ToString() == "Approved")
                                {
                                    Value = objLeaveApplicationEventData.CheckBorrowLeaveExists(Leave_FromDate, Leave_ToDate, LeaveTypeId, Employee_Id);
                                    if (Value > 0)
                                    {
                                        blnsave = false;
                                        Message("Borrow Leaves are available to approve/reject");
                                        return;
                                    }
                                }
                            }
                            if (Status == "Reply")
                            {
                                if (this.ViewState["StatusOnLoad"].ToString() == "Reply")
                                {
                                    blnsave = false;
                                    Message("Cannot Reply");
                                    return;
                                }
                            }
                        }
                        else
                        {
                            blnsave = false;
                            Message("Please change the status");
                            return;
                        }
                    }
                    // For borrowed leave, reopening a rejected application or approving one is
                    // refused while current-year quota remains for the leave type. Approving is
                    // also refused while current-year applications exist in the same range.
                    if (this.ViewState["StatusBorrow"].ToString() == "True")
                    {
                        DataSet dsRemainingLeaves = new DataSet();
                        double RemainingLeaves = 0;
                        if (this.ViewState["StatusOnLoad"].ToString() != Status)
                        {
                            if (Status == "Forwarded" || Status == "Pending")
                            {
                                if (this.ViewState["StatusOnLoad"].ToString() == "Rejected")
                                {
                                    dsRemainingLeaves = objLeaveApplicationEventData.GetRemainingNumberOfLeaves(Employee_Id, LeaveTypeId, Convert.ToInt32(this.ViewState["vsLeaveApplication_Id"]), "01/01/1900");
                                    dsRemainingLeaves.Tables[0].TableName = "Details";
                                    if (dsRemainingLeaves.Tables.Count > 0)
                                    {
                                        if (dsRemainingLeaves.Tables[0].Rows.Count > 0)
                                        {
                                            RemainingLeaves = Convert.ToDouble(dsRemainingLeaves.Tables["Details"].Rows[0]["RemainingNoOfLeaves"]);
                                        }
                                    }
                                    if (RemainingLeaves > 0)
                                    {
                                        blnsave = false;
                                        Message("Current year quota available for this leave type");
                                        return;
                                    }
                                }
                            }
                            if (Status == "Approved")
                            {
                                Value1 = objLeaveApplicationEventData.CheckLeaveExistsBeforeBorrow(Leave_FromDate, Leave_ToDate, LeaveTypeId, Employee_Id);
                                if (Value1 > 0)
                                {
                                    blnsave = false;
                                    Message("Already current year leave applications are available to approve/reject");
                                    return;
                                }
                                dsRemainingLeaves = objLeaveApplicationEventData.GetRemainingNumberOfLeaves(Employee_Id, LeaveTypeId, Convert.ToInt32(this.ViewState["vsLeaveApplication_Id"]), "01/01/1900");
                                dsRemainingLeaves.Tables[0].TableName = "Details";
                                if (dsRemainingLeaves.Tables.Count > 0)
                                {
                                    if (dsRemainingLeaves.Tables[0].Rows.Count > 0)
                                    {
                                        RemainingLeaves = Convert.ToDouble(dsRemainingLeaves.Tables["Details"].Rows[0]["RemainingNoOfLeaves"]);
                                    }
                                }
                                if (RemainingLeaves > 0)
                                {
                                    blnsave = false;
                                    Message("Current year quota available for this leave type");
                                    return;
                                }
                            }
                            if (Status == "Reply")
                            {
                                if (this.ViewState["StatusOnLoad"].ToString() == "Reply")
                                {
                                    blnsave = false;
                                    Message("Cannot Reply");
                                    return;
                                }
                            }
                        }
                        else
                        {
                            blnsave = false;
                            Message("Please change the status");
                            return;
                        }
                    }
                }
                if (blnsave)
                {
                    // Writes the status, remarks, user and intimation type first, then a
                    // conversation entry tagged with the role stored in ViewState. The
                    // conversation table is rebuilt so strHtml carries the new remark into the
                    // mail.
                    objLeaveApplicationEventData.UpdateLeaveApplicationSanction(LeaveApplication_Id, Status, Remarks, Convert.ToInt32(Session["EmpAutoId"]), strAction);

                    // The joined application ids stored by SanctionViewDetails are cleared once
                    // the status is written.
                    Session["LeaveApplicationIDs"] = null;

                    objLeaveApplicationEventData.UpdateLeaveApplicationConversation(LeaveApplication_Id, Status, Convert.ToInt32(this.ViewState["vsCommentsBy"].ToString()), Remarks, Convert.ToInt32(Session["EmpAutoId"]));
                    ControlCreation();
                }
                if (checkEmail)
                {
                    // Only these four statuses are mailed; Pending and Reply are saved without a
                    // mail. The intimation code goes into SendMail's IntimationType position.
                    if (Status == "Approved" || Status == "Forwarded" || Status == "Rejected" || Status == "Resend")
                    {
                        SendMail(reportingID, sanctionID, strEmailIdReportingTo, strEmailIdSanctionAuthority, EmployeeEamilId,
                        this.ViewState["Employee_code_Id"].ToString(), EmployeeName, Status, txtRemarks.Text.Trim().Replace("'", "''"), strLeaveApplicationDate, strNoOfDays, strLeaveType, levelName, Convert.ToString(this.ViewState["vsStrApprovalCC"]), strAction);
                    }
                }
                // The alert reflects checkEmail, so a failed mail still reports that the
                // application was saved.
                if (checkEmail)
                {
                    string Description = string.Empty;
                    Description = "<script language='javascript'>";
                    Description += "alert('Leave Application saved');";
                    Description += "RedirectionFunction();";
                    Description += "</script>";
                    Page.RegisterStartupScript("AlertPsaved36774", Description);
                }
                else
                {
                    string Description = string.Empty;
                    Description = "<script language='javascript'>";
                    Description += "alert('Leave Application saved,Email not sent');";
                    Description += "RedirectionFunction();";
                    Description += "</script>";
                    Page.RegisterStartupScript("AlertPAdd3674", Description);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
    #endregion
}
