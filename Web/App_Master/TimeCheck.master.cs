/*
 * Serves as the master page behind the signed-in pages of a time-attendance site. Each request
 * first checks the session user, then the first load builds the menu, resource strings and org
 * levels, and then every request picks LTR or RTL stylesheets, loads the logos, works out the
 * employee's current local time and shows today's punch times. UTCDatetimeProjectLoad writes
 * Session["CurrentCountryDatetime"], and UTCLoad reads it right after, so they must run in that
 * order. The four punch buttons each set punchTypes, call ManualTimeEntryInsertandValidation to
 * insert the entry, and then refresh the times. Logout clears the session and the employee's cache
 * entry, records the logout and redirects to the login page.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Globalization;
using System.Reflection;
using BusinessAccessLayer;
using System.IO;
using System.Drawing;
using System.Resources;
using System.Threading;
public partial class TimeCheck : System.Web.UI.MasterPage
{
    /// <summary>
    /// The punch label ("Shift In", "Shift Out", "Break In" or "Break Out") that a click handler
    /// sets just before ManualTimeEntryInsertandValidation reads it. A page instance serves one
    /// request, so it is empty unless a punch button posted back.
    /// </summary>
    string punchTypes = "";
    ManualEntryEventData objManualEntry = new ManualEntryEventData();
    /// <summary>
    /// objEmployee is used only for the reporting-chain lookup, while ObjEmployeeEventData, of the
    /// same type, serves logout and the profile redirect.
    /// </summary>
    EmployeeEventData objEmployee = new EmployeeEventData();

    ShiftExchangeEventData objShiftExchange = new ShiftExchangeEventData();
    cls_Common objCommon = new cls_Common();
    LoginListEventData loginList = new LoginListEventData();
    EmployeeEventData ObjEmployeeEventData = new EmployeeEventData();
    DataSet ds_Image = new DataSet();
    BrandingEventdata obj_Branding = new BrandingEventdata();
    /// <summary>
    /// Holds the result of SelectCusLogo for the current request only; GetImagePath disposes it
    /// when done.
    /// </summary>
    DataSet ds_Logo = new DataSet();
    /// <summary>
    /// Static, so one lock object is shared by every request in the application domain; it guards
    /// the delete-and-move of the single shared logo file in GetImage.
    /// </summary>
    private static readonly object logoFileLock = new object();

    #region Declaration Part
    /// <summary>
    /// Rebuilt from the session language in Page_Load, loadcss, loadMenu and LoadYear. LoadStrings
    /// and the punch alerts have no setup of their own and use whatever Page_Load last assigned.
    /// </summary>
    ResourceManager rm;
    string strDelarLogo;
    /// <summary>
    /// Set by UTCLoad from the session date-time string, or from UtcNow when that string does not
    /// parse.
    /// </summary>
    DateTime dCountryDatetime;
    /// <summary>
    /// The session time format (ITimeFormat); "HH:mm" selects a 24-hour clock in
    /// UTCDatetimeProjectLoad, and anything else gives a 12-hour clock.
    /// </summary>
    string strFormat = string.Empty;
    #endregion

    protected void Page_Load(object sender, EventArgs e)
    {
        // The session language is a resource base name such as "Resources.Resource_AR", which
        // loadcss also tests; the strings come from the App_GlobalResources assembly.
        string rmSession = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(rmSession, Assembly.Load("App_GlobalResources"));
        // The thread culture drives both the resource lookups and the title casing of the user
        // name.
        CultureInfo ci = System.Threading.Thread.CurrentThread.CurrentCulture;

        if ((Session["user"] == null) || (Session["user"].ToString() == ""))
        {
            // Response.Redirect with one argument ends the response, so nothing further in
            // Page_Load runs for a request without a session user.
            Response.Redirect("Index.aspx");
        }
        else
        {
            // The ADMIN check ignores case because of ToUpper; the admin account has no employee
            // id to show, so both ID labels are hidden.
            if (Convert.ToString(Session["EmployeeId"]).ToUpper() != "ADMIN")
                lblEmployeeID.Text = Convert.ToString(Session["EmployeeId"]);
            else
            {
                lblID.Style.Add("display", "none");
                lblEmployeeID.Style.Add("display", "none");
            }
            // Names over 15 characters are cut to 15 and given "...", then title-cased. For
            // example "accounts payable clerk" (22 chars) becomes "Accounts Payabl...". Both name
            // labels and their tooltips get the same value.
            lbl_User2.ToolTip = lbl_user.ToolTip = lbl_User2.Text = lbl_user.Text = (Convert.ToString(Session["user"]).Length > 15 ? ci.TextInfo.ToTitleCase(Convert.ToString(Session["user"]).Substring(0, 15)) + "..." : ci.TextInfo.ToTitleCase(Convert.ToString(Session["user"])));
        }

        // Everything in this block runs only on the first request of a page, not on its postbacks.
        if (!Page.IsPostBack)
        {
            LoadStrings(ci);
            // loadMenu stores the finished menu HTML in Session["TopMenu"], so the menu queries
            // run once per session and later pages reuse the string. LoadYear still runs on both
            // paths, because loadMenu calls it at its end.
            if (Convert.ToString(Session["TopMenu"]) != string.Empty)
            {
                MainMenu.InnerHtml = Convert.ToString(Session["TopMenu"]);
                LoadYear();
            }
            else
            {
                loadMenu();
            }
            // Returning the confirm result means that choosing Cancel stops the logout postback.
            lbtn_logout.OnClientClick = "javascript:return confirm('" + rm.GetString("Alert_Logout", ci) + "');";
            cls_master_levels objLevel = new cls_master_levels();
            DataSet ds = new DataSet();
            if (Session["UserGroupName"] != null)
            {
                // When UserGroupName is missing, the empty DataSet created above is what gets
                // stored in Session["OrgLevels"].
                ds = objLevel.getOrgLevelUpdated(0, Convert.ToString(Session["LevelRights"]), 0, Convert.ToString(Session["UserGroupName"]));
            }
            DisplayProfileOption();
            Session["OrgLevels"] = ds;
        }
        // Stylesheets and logos are set again on every request, postbacks included.
        loadcss();
        GetImagePath();

        if (Convert.ToString(ConfigurationManager.AppSettings["LDAPrequired"]) == "1")
        {
            // The empty-string test keeps Convert.ToBoolean from running on a missing flag.
            // Convert.ToString turns null into "", and Convert.ToBoolean accepts only "True" or
            // "False", case-insensitively.
            if (Convert.ToString(Session["isDomainLoginRequiredflag"]) != "" && Convert.ToBoolean(Session["isDomainLoginRequiredflag"]))
            {
                A1.Style.Add("display", "none");
            }

        }
        // This call must come before UTCLoad, which reads the session value it writes.
        UTCDatetimeProjectLoad();
        UTCLoad();
        // Only real employees get the punch panel; ADMIN cannot punch, matching the check in
        // ManualTimeEntryInsertandValidation.
        if (Convert.ToString(Session["EmployeeId"]).ToUpper() != "ADMIN")
        {

            ManualTimeEntryIndividuals.Style.Add("display", "block");
        }
        else
        {

            ManualTimeEntryIndividuals.Style.Add("display", "none");
        }
        // This runs on every request. On a punch postback it runs here and then again in the click
        // handler, after the insert, so the new time shows on the same response.
        LoadTodayPunchTime();
    }
    /// <summary>
    /// Shows either the recorded time or the punch button for each of the four punches. "NO" in a
    /// column means no punch yet, so the button div is shown. Otherwise the label gets the time and
    /// the div is hidden. Only the first row of each result is read, and when a result has no rows
    /// its divs keep the display set in the markup.
    /// </summary>
    private void LoadTodayPunchTime()
    {
        DataSet dsShiftIn = new DataSet();
        DataSet dsBreakIn = new DataSet();
        DataSet dsBreakOut = new DataSet();
        string EmpID = Convert.ToString(Session["EmployeeId"]);
        org_levelsEventData obj_levels = new org_levelsEventData();

        // The "Shift In" result carries both InTime and OutTime, so Shift Out has no query of its
        // own. div1 goes with shift in, div3 with shift out, div6 with break in and div5 with
        // break out.
        dsShiftIn = obj_levels.GetManualTimeLoadToday(EmpID, "Shift In");
        dsBreakIn = obj_levels.GetManualTimeLoadToday(EmpID, "Break In");
        dsBreakOut = obj_levels.GetManualTimeLoadToday(EmpID, "Break Out");

        if (dsShiftIn.Tables["Table"].Rows.Count > 0)
        {
            string InTime = dsShiftIn.Tables["Table"].Rows[0]["InTime"].ToString();
            if (InTime == "NO")
            {
                div1.Style.Add("display", "block");
            }
            else
            {
                ShiftIN.Text = dsShiftIn.Tables["Table"].Rows[0]["InTime"].ToString();
                div1.Style.Add("display", "none");
            }


            string OutTime = dsShiftIn.Tables["Table"].Rows[0]["OutTime"].ToString();
            if (OutTime == "NO")
            {
                div3.Style.Add("display", "block");
            }
            else
            {
                div3.Style.Add("display", "none");
                ShiftOut.Text = dsShiftIn.Tables["Table"].Rows[0]["OutTime"].ToString();
            }
        }

        if (dsBreakIn.Tables["Table"].Rows.Count > 0)
        {
            string BreakIN = dsBreakIn.Tables["Table"].Rows[0]["BreakIN"].ToString();
            if (BreakIN == "NO")
            {
                div6.Style.Add("display", "block");
            }
            else
            {
                div6.Style.Add("display", "none");
                BreakIn.Text = dsBreakIn.Tables["Table"].Rows[0]["BreakIN"].ToString();

            }
        }
        if (dsBreakOut.Tables["Table"].Rows.Count > 0)
        {
            string BreakOuts = dsBreakOut.Tables["Table"].Rows[0]["BreakOut"].ToString();
            if (BreakOuts == "NO")
            {
                div5.Style.Add("display", "block");
            }
            else
            {
                BreakOut.Text = dsBreakOut.Tables["Table"].Rows[0]["BreakOut"].ToString();
                div5.Style.Add("display", "none");
            }
        }

    }
    /// <summary>
    /// Fills the time zone session keys and Session["CurrentCountryDatetime"] for the signed-in
    /// user. Employee "1" and ADMIN take the server zone row, other employees take their own zone
    /// row, and an employee with no zone row gets the server's local DateTime.Now.
    /// </summary>
    private void UTCDatetimeProjectLoad()
    {
        //******read employee SessionID******
        string EmpID = Convert.ToString(Session["EmployeeId"]);
        org_levelsEventData objTimezone = new org_levelsEventData();
        DataSet dsTimezone = new DataSet();
        DataSet dsTimezone2 = new DataSet();
        org_levelsEventData obj_levels = new org_levelsEventData();
        //******To FIND WHETHER TIMEZONE EXISTS FOR THIS EMPLOYEE OR NOT*******
        if (EmpID == "1" || EmpID.ToUpper() == "ADMIN")
        {
            dsTimezone2 = obj_levels.GetUTCTimeZoneServerUTC(EmpID);

            // Every branch that finds a zone row writes the same five session keys, and UTCLoad
            // later shows TimeZoneName and TimeZoneDesc.
            Session["TimezoneId"] = dsTimezone2.Tables[0].Rows[0]["TimezoneId"].ToString();
            Session["TimeZoneName"] = dsTimezone2.Tables[0].Rows[0]["TimeZoneName"].ToString();
            Session["TimeZoneDesc"] = dsTimezone2.Tables[0].Rows[0]["TimeZoneValue"].ToString();
            Session["HoursToBeAdded"] = dsTimezone2.Tables[0].Rows[0]["HoursToBeAdded"].ToString();
            Session["MinToBeAdded"] = dsTimezone2.Tables[0].Rows[0]["MinToBeAdded"].ToString();

            //******FIND NEW COUNTRY DATETIME*****NEW
            DateTime GetUTCTimeTimeZone = new DateTime();
            // The stored offset is split into hours and minutes, for example 5 and 30.
            // TimezoneGetDateTime returns the date-time that is formatted below.
            int hr = Convert.ToInt32(dsTimezone2.Tables[0].Rows[0]["HoursToBeAdded"]);
            int min = Convert.ToInt32(dsTimezone2.Tables[0].Rows[0]["MinToBeAdded"]);
            GetUTCTimeTimeZone = objCommon.TimezoneGetDateTime(hr, min);
            strFormat = Convert.ToString(Session["ITimeFormat"]);
            // The session date format is used with "HH:mm" only on a 24-hour clock and with a date
            // format other than the three day-first ones listed. For example "yyyy-MM-dd" gives
            // "yyyy-MM-dd HH:mm". Every other case, including "dd/MM/yyyy", uses "MM/dd/yyyy hh:mm
            // tt". UTCLoad parses this string back with Convert.ToDateTime under the current
            // culture.
            if ((strFormat == "HH:mm" && Convert.ToString(Session["MDateFormat"]) != "dd/MM/yyyy") && (Convert.ToString(Session["MDateFormat"]) != "dd-MMM-yyyy") && (Convert.ToString(Session["MDateFormat"]) != "dd-MM-yyyy"))
            {
                Session["CurrentCountryDatetime"] = GetUTCTimeTimeZone.ToString(Convert.ToString(Session["MDateFormat"]) + " HH:mm");
            }
            else
            {
                Session["CurrentCountryDatetime"] = GetUTCTimeTimeZone.ToString(Convert.ToString("MM/dd/yyyy") + " hh:mm tt");
            }
        }
        else
        {
            // Looks up the employee's own time zone; the first row is used and zero rows fall back
            // to server time.
            dsTimezone = objTimezone.GetUTCTimeZoneEmployeeCheck(EmpID);
            int countrecords = dsTimezone.Tables[0].Rows.Count;
            if (countrecords != 0)
            {
                //if zero then server Timezone else select timezone based upon employee ID

                //*****read employee Timezone id******
                Session["TimezoneId"] = dsTimezone.Tables[0].Rows[0]["TimezoneId"].ToString();
                Session["TimeZoneName"] = dsTimezone.Tables[0].Rows[0]["TimeZoneName"].ToString();
                Session["TimeZoneDesc"] = dsTimezone.Tables[0].Rows[0]["TimeZoneValue"].ToString();
                Session["HoursToBeAdded"] = dsTimezone.Tables[0].Rows[0]["HoursToBeAdded"].ToString();
                Session["MinToBeAdded"] = dsTimezone.Tables[0].Rows[0]["MinToBeAdded"].ToString();

                //******FIND NEW COUNTRY DATETIME*****NEW
                DateTime GetUTCTimeTimeZone = new DateTime();
                int hr = Convert.ToInt32(dsTimezone.Tables[0].Rows[0]["HoursToBeAdded"]);
                int min = Convert.ToInt32(dsTimezone.Tables[0].Rows[0]["MinToBeAdded"]);
                GetUTCTimeTimeZone = objCommon.TimezoneGetDateTime(hr, min);
                strFormat = Convert.ToString(Session["ITimeFormat"]);
                if ((strFormat == "HH:mm" && Convert.ToString(Session["MDateFormat"]) != "dd/MM/yyyy") && (Convert.ToString(Session["MDateFormat"]) != "dd-MMM-yyyy") && (Convert.ToString(Session["MDateFormat"]) != "dd-MM-yyyy"))
                {
                    Session["CurrentCountryDatetime"] = GetUTCTimeTimeZone.ToString(Convert.ToString(Session["MDateFormat"]) + " HH:mm");
                }
                else
                {
                    Session["CurrentCountryDatetime"] = GetUTCTimeTimeZone.ToString(Convert.ToString("MM/dd/yyyy") + " hh:mm tt");
                }
            }
            else
            {
                //****IF No ROWS AVAILABLE FOR TIMEZONE BASED ON EMPLOYEEID THEN SERVER TIME IS TAKEN

                strFormat = Convert.ToString(Session["ITimeFormat"]);
                // This fallback uses the session date format whatever it is, without excluding the
                // day-first formats, and only switches between a 24-hour and a 12-hour clock.
                if (strFormat == "HH:mm")
                {
                    Session["CurrentCountryDatetime"] = DateTime.Now.ToString(Convert.ToString(Session["MDateFormat"]) + " HH:mm");
                }
                else
                {
                    Session["CurrentCountryDatetime"] = DateTime.Now.ToString(Convert.ToString(Session["MDateFormat"]) + " hh:mm tt");
                }
            }
        }
    }

    /// <summary>
    /// Fills the country name, time and long-date labels from the session date-time. It does
    /// nothing when that value is empty or when Session["DashBoard"] holds any value.
    /// </summary>
    private void UTCLoad()
    {
        if (Convert.ToString(Session["CurrentCountryDatetime"]) != "")
        {

            if (Convert.ToString(Session["DashBoard"]) == string.Empty)
            {
                string DeptCodeAvai = (string)Session["CurrentCountryDatetime"];

                try
                {
                    // The parse uses the current culture. Any failure, FormatException included,
                    // falls back to UtcNow, so the labels then show UTC time next to the session
                    // zone name.
                    dCountryDatetime = Convert.ToDateTime(DeptCodeAvai);
                }
                catch (Exception ex)
                {
                    dCountryDatetime = DateTime.UtcNow;
                }
                DeptCodeAvai = ((string)Session["CurrentCountryDatetime"]).Trim();
                try
                {
                    dCountryDatetime.ToString("dd/MM/yyyy HH:mm");
                    string sTimeZoneName = Convert.ToString(Session["TimeZoneName"]);
                    // The long date ("dddd, MMMM d, yyyy") follows the current culture, while the
                    // time uses the invariant culture, so AM/PM always appear in English, for
                    // example "02:05 PM".
                    string sCurrentDate = dCountryDatetime.ToString("dddd, MMMM d, yyyy");
                    string sTimeZoneDesc = Convert.ToString(Session["TimeZoneDesc"]);
                    string sCountryTime = dCountryDatetime.ToString("hh:mm tt", System.Globalization.CultureInfo.InvariantCulture);
                    // sTimeZoneDesc was read above, so this default appears on lblUTCDatetime only
                    // on later requests that read the session again.
                    if (Convert.ToString(Session["TimeZoneDesc"]) == string.Empty)
                    {
                        Session["TimeZoneDesc"] = "GMT+05:30";
                    }

                    lblCountryName.Text = sTimeZoneName;
                    lblUTCTime.Text = sCountryTime;
                    lblUTCDatetime.Text = sCurrentDate + " " + sTimeZoneDesc;
                }
                catch (FormatException ex)
                {

                }

            }
        }
    }
    /// <summary>
    /// Shows My Profile only when IsMyProfileRqrd is "1"; a missing key or any other value hides
    /// it. An empty display value removes the inline rule and leaves visibility to the stylesheet.
    /// </summary>
    private void DisplayProfileOption()
    {
        if (Session["IsMyProfileRqrd"] != null)
        {
            if (Convert.ToString(Session["IsMyProfileRqrd"]).ToUpper() == "1")
                divMyprofile.Style.Add("display", "");
            else
                divMyprofile.Style.Add("display", "none");
        }
        else
        {
            divMyprofile.Style.Add("display", "none");
        }
    }

    #region Redirect
    /// <summary>
    /// Redirects to login page.
    /// </summary>
    /// <param name="currentPageFileName">Name of the current page file.</param>
    private static void RedirectToLoginPage(string currentPageFileName)
    {
        // The name is upper-cased, so matching ignores case. The pages listed here go to
        // "Index.aspx" relative to their own folder, and every other page goes one folder up. For
        // example "Dashboard.aspx" gives "Index.aspx", and any page in Masters gives
        // "../Index.aspx".
        switch (currentPageFileName.ToUpper())
        {

            case "DASHBOARDCHART.ASPX":
            case "DASHBOARD.ASPX":
            case "LANDING.ASPX":
            case "MYCALENDAR.ASPX":
            case "DASHBOARD_QUAVILOR.ASPX":
                {
                    HttpContext.Current.Response.Redirect("Index.aspx");
                    return;
                }

        }
        HttpContext.Current.Response.Redirect("../Index.aspx");
    }
    #endregion
    /// <summary>
    /// Sets the dealer logo from configuration and the customer logo from the branding store,
    /// writing the latter through GetImage to a shared file.
    /// </summary>
    protected void GetImagePath()
    {
        try
        {
            // A missing DelarLogo key makes ToString throw here; the catch below then hides IMG1
            // and leaves IMG2 as the markup set it.
            if (ConfigurationManager.AppSettings["DelarLogo"].ToString() != "")
            {
                strDelarLogo = "~/" + ConfigurationManager.AppSettings["DelarLogo"].ToString();
                IMG2.Visible = true;
                IMG2.Src = strDelarLogo;
            }
            else
                IMG2.Visible = false;

            ds_Logo = obj_Branding.SelectCusLogo();

            if (ds_Logo != null)
            {
                if (ds_Logo.Tables.Count > 0)
                {
                    if (ds_Logo.Tables[0].Rows.Count > 0)
                    {
                        // Only a non-null Cus_Image in the first row produces a customer logo; no
                        // rows or a null image hide IMG1.
                        if (ds_Logo.Tables[0].Rows[0]["Cus_Image"] != DBNull.Value)
                        {
                            byte[] CustomerLogo = (byte[])ds_Logo.Tables[0].Rows[0]["Cus_Image"];
                            GetImage(CustomerLogo);
                            // The no-cache header and a fresh random query value (for example
                            // "?Rnd=0.7243") make the browser fetch the newly written file instead
                            // of a cached copy under the same name.
                            HttpContext.Current.Response.Cache.SetCacheability(HttpCacheability.NoCache);
                            Random r = new Random();
                            IMG1.Src = "~/Customer_Logo.jpg?Rnd=" + r.NextDouble();
                        }
                        else
                        {
                            IMG1.Visible = false;
                        }
                    }
                    else
                        IMG1.Visible = false;
                }
            }

            ds_Logo.Dispose();
        }
        catch (Exception ex)
        {
            // Any failure while building the logos is traced and only hides the customer logo, so
            // the page still renders.
            System.Diagnostics.Trace.TraceError(ex.ToString());
            IMG1.Visible = false;
        }
    }
    /// <summary>
    /// Writes the logo to one fixed file in the application base folder, shared by all users and
    /// requests. The bytes are decoded with System.Drawing and saved to a file of this request,
    /// which then replaces the old file, so the shared file is never seen half written.
    /// </summary>
    public void GetImage(byte[] Logo)
    {
        string path = AppDomain.CurrentDomain.BaseDirectory + "Customer_Logo.jpg";
        // The "N" format gives 32 hex digits with no hyphens, so each call writes its own
        // temporary file next to the shared one.
        string tempPath = path + "." + Guid.NewGuid().ToString("N") + ".tmp";
        MemoryStream ms = new MemoryStream(Logo);

        // Decoding and saving happen before the lock, so the slow work does not hold up other
        // requests.
        System.Drawing.Image myImage = System.Drawing.Image.FromStream(ms);
        myImage.Save(tempPath);
        ms.Dispose();
        ms.Close();
        // File.Move fails when the target exists, so the old file is deleted first. Doing both
        // under the lock stops two requests in this process from interleaving these steps.
        lock (logoFileLock)
        {
            if (File.Exists(path))
            {
                File.Delete(path);
            }
            File.Move(tempPath, path);
        }
    }
    /// <summary>
    /// Applies the page direction and the language's stylesheets on every request. Only the
    /// "Resources.Resource_AR" language gets the "-rtl" variants, GridCSS and SiteMapProvider
    /// "Arabic". Every other language gets the LTR files and "English". fonts.css is the same for
    /// both.
    /// </summary>
    private void loadcss()
    {
        string rmSession = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(rmSession, Assembly.Load("App_GlobalResources"));
        CultureInfo ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        MasHtml.Attributes.Add("dir", rm.GetString("Direction", ci));
        // These grid action captions are kept in session for content pages to use in the current
        // language.
        Session["Edit"] = rm.GetString("Grid_Edit", ci);
        Session["Delete"] = rm.GetString("btn_Delete", ci);
        Session["View"] = rm.GetString("btn_View", ci);
        if (rmSession == "Resources.Resource_AR")
        {
            stylebootstrap.Href = "../bootstrap/css/bootstrap-rtl.min.css";
            stylefontawesome.Href = "../bootstrap/font-awesome/css/font-awesome-rtl.css";
            stylebuild.Href = "../bootstrap/font-awesome/css/build-rtl.css";
            stylejvectormap.Href = "../plugins/jvectormap/jquery-jvectormap-1.2.2-rtl.css";
            styleAdminLTE.Href = "../dist/css/AdminLTE.min-rtl.css";
            styleallskins.Href = "../dist/css/_all-skins.min-rtl.css";
            stylecustom.Href = "../dist/css/custom-rtl.css";
            stylefonts.Href = "../dist/css/fonts.css";
            styledatepicker3.Href = "../plugins/datepicker/datepicker3-rtl.css";
            styledaterangepicker.Href = "../plugins/daterangepicker/daterangepicker-bs3-rtl.css";
            styleProgressBar.Href = "../css/ProgressBar-rtl.css";
            styleselect2.Href = "../plugins/select2/select2.min-rtl.css";
            styleAutocomp.Href = "../bootstrap/css/autoCompleteNew-rtl.css";
            Session["GridCSS"] = "../bootstrap/css/GridView-rtl.css";
            Session["SiteMapProvider"] = "Arabic";
        }
        else
        {
            stylebootstrap.Href = "../bootstrap/css/bootstrap.min.css";
            stylefontawesome.Href = "../bootstrap/font-awesome/css/font-awesome.css";
            stylebuild.Href = "../bootstrap/font-awesome/css/build.css";
            stylejvectormap.Href = "../plugins/jvectormap/jquery-jvectormap-1.2.2.css";
            styleAdminLTE.Href = "../dist/css/AdminLTE.min.css";
            styleallskins.Href = "../dist/css/_all-skins.min.css";
            stylecustom.Href = "../dist/css/custom.css";
            stylefonts.Href = "../dist/css/fonts.css";
            styledatepicker3.Href = "../plugins/datepicker/datepicker3.css";
            styledaterangepicker.Href = "../plugins/daterangepicker/daterangepicker-bs3.css";
            styleProgressBar.Href = "../css/ProgressBar.css";
            styleselect2.Href = "../plugins/select2/select2.min.css";
            styleAutocomp.Href = "../bootstrap/css/autoCompleteNew.css";
            Session["GridCSS"] = "../bootstrap/css/GridView.css";
            Session["SiteMapProvider"] = "English";
        }

    }


    /// <summary>
    /// Builds the nested menu HTML for the user's group, stores it in the session and then loads
    /// the year label. Each item's displayName serves as its li id, as its text resource key, and
    /// as the base for the "_Title" and "_Icon" keys. For example displayName "Reports" reads
    /// "Reports", "Reports_Title" and "Reports_Icon".
    /// </summary>
    private void loadMenu()
    {
        string rmSession = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(rmSession, Assembly.Load("App_GlobalResources"));
        CultureInfo ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        string Demo = string.Empty;
        if (Session["Demo"] != null)
        {
            // Only "Standard" and "Express" are passed on; any other value leaves Demo empty for
            // every getUserMenu call.
            switch (Convert.ToString(Session["Demo"]))
            {
                case "Standard":
                    Demo = "Standard";
                    break;
                case "Express":
                    Demo = "Express";
                    break;
                default:
                    break;
            }
        }
        cls_Common objReportModule = new cls_Common();
        DataSet dsParentMenu = new DataSet();
        DataSet dsChildMenu = new DataSet();
        DataSet dsRadMenu = new DataSet();
        DataSet dsRadMenu1 = new DataSet();
        int _index = 0;
        int _i = 1;
        // A missing group converts to 0, which skips all database items, so the menu then holds
        // only the Absenteeism entry.
        if (Convert.ToInt32(Session["userGroup_Id"]) != 0)
        {
            // Parent id 0 gives the top level. getUserMenu is then called once per top item and
            // once per child, giving up to three levels and one query for each node that can have
            // children.
            dsParentMenu = objReportModule.getUserMenu(0, Convert.ToInt32(Session["userGroup_Id"]), Demo);
            for (int i = 0; i <= dsParentMenu.Tables[0].Rows.Count - 1; i++)
            {
                string parentdisplayname = Convert.ToString(dsParentMenu.Tables[0].Rows[i]["displayName"]);
                string ptitle = parentdisplayname + "_Title";
                string ptexticon = parentdisplayname + "_Icon";
                dsChildMenu = objReportModule.getUserMenu(Convert.ToInt32(dsParentMenu.Tables[0].Rows[i]["pageid"]), Convert.ToInt32(Session["userGroup_Id"]), Demo);
                if (dsChildMenu.Tables[0].Rows.Count > 0)
                {
                    MainMenu.InnerHtml = MainMenu.InnerHtml + "<li id='" + Convert.ToString(dsParentMenu.Tables[0].Rows[i]["displayName"]) + "'><a class='menu-hed' href='" + dsParentMenu.Tables[0].Rows[i]["path"] + "' id='" + Convert.ToString(dsParentMenu.Tables[0].Rows[i]["pageid"]) + "' title='" + rm.GetString(ptitle, ci) + " '>" + "<img class='icon' src='dist/img/" + rm.GetString(ptexticon, ci) + "'>" + "<span>" + rm.GetString(parentdisplayname, ci) + "</span>" + "<i class='fa fa-angle-right pull-right'></i>" + "</a>";
                    MainMenu.InnerHtml = MainMenu.InnerHtml + "<ul class='treeview-menu'>";
                }
                else
                {
                    MainMenu.InnerHtml = MainMenu.InnerHtml + "<li id='" + Convert.ToString(dsParentMenu.Tables[0].Rows[i]["displayName"]) + "'><a class='menu-hed' href='" + dsParentMenu.Tables[0].Rows[i]["path"] + "' id='" + Convert.ToString(dsParentMenu.Tables[0].Rows[i]["pageid"]) + "' title='" + rm.GetString(ptitle, ci) + " '><img class='icon' src='dist/img/" + rm.GetString(ptexticon, ci) + "'>" + "<span>" + rm.GetString(parentdisplayname, ci) + "</span>" + "</a>";
                }
                for (int j = 0; j <= dsChildMenu.Tables[0].Rows.Count - 1; j++)
                {
                    string childdisplayname = Convert.ToString(dsChildMenu.Tables[0].Rows[j]["displayName"]);
                    string ctitle = childdisplayname + "_Title";
                    string[] splitPath = Convert.ToString(dsParentMenu.Tables[0].Rows[i]["path"]).Split("/".ToCharArray());
                    // A child with an empty path gets no href and an angle icon, so it serves as a
                    // header for its third-level items.
                    if (((dsChildMenu.Tables[0].Rows[j]["path"]).ToString() != string.Empty))
                    {
                        MainMenu.InnerHtml = MainMenu.InnerHtml + "<li id='" + Convert.ToString(dsChildMenu.Tables[0].Rows[j]["displayName"]) + "'><a href='" + dsChildMenu.Tables[0].Rows[j]["path"] + "' id='" + Convert.ToString(dsChildMenu.Tables[0].Rows[j]["pageid"]) + "' title='" + rm.GetString(ctitle, ci) + " '>" + "<i class='fa fa-circle-o'></i>" + rm.GetString(childdisplayname, ci) + " </a>";
                    }
                    else
                    {
                        MainMenu.InnerHtml = MainMenu.InnerHtml + "<li id='" + Convert.ToString(dsChildMenu.Tables[0].Rows[j]["displayName"]) + "'><a id='" + Convert.ToString(dsChildMenu.Tables[0].Rows[j]["pageid"]) + "' title='" + rm.GetString(ctitle, ci) + " '>" + "<i class='fa fa-circle-o'></i>" + rm.GetString(childdisplayname, ci) + " <i class='fa fa-angle-right pull-right MenuPadding' ></i></a>";
                    }
                    dsRadMenu = objReportModule.getUserMenu(Convert.ToInt32(dsChildMenu.Tables[0].Rows[j]["pageId"]), Convert.ToInt32(Session["userGroup_Id"]), Demo);

                    if (dsRadMenu.Tables[0].Rows.Count > 0)
                    {
                        MainMenu.InnerHtml = MainMenu.InnerHtml + "<ul class='treeview-menu' id='" + dsChildMenu.Tables[0].Rows[j]["displayname"].ToString() + "' style='padding:10px'>";
                        _index = 0;
                        for (; _index <= dsRadMenu.Tables[0].Rows.Count - 1; _index++)
                        {
                            string childdisplayname1 = Convert.ToString(dsRadMenu.Tables[0].Rows[_index]["displayName"]);
                            string ctitle1 = childdisplayname1 + "_Title";

                            MainMenu.InnerHtml = MainMenu.InnerHtml + "<li class='active MenuPadding1' id='" + Convert.ToString(dsRadMenu.Tables[0].Rows[_index]["displayName"]) + "'><a href='" + dsRadMenu.Tables[0].Rows[_index]["path"] + "' id='" + Convert.ToString(dsRadMenu.Tables[0].Rows[_index]["pageid"]) + "' title='" + rm.GetString(ctitle1, ci) + " '>" + "<i class='fa fa-circle-o'></i>" + rm.GetString(childdisplayname1, ci) + "</a></li>";
                        }
                        // Exactly two third-level items get an extra "line-spec" li before the
                        // list closes.
                        if (dsRadMenu.Tables[0].Rows.Count == 2)
                        {

                            MainMenu.InnerHtml += "<li class='line-spec'></li>";
                        }
                        MainMenu.InnerHtml += "</ul>";
                    }
                    MainMenu.InnerHtml = MainMenu.InnerHtml + "</li>";
                }
                if (dsChildMenu.Tables[0].Rows.Count > 0)
                {
                    MainMenu.InnerHtml = MainMenu.InnerHtml + "</ul>";
                }
                MainMenu.InnerHtml = MainMenu.InnerHtml + "</li>";
                dsChildMenu.Dispose();
                _i = _i + 1;
            }
        }
        dsParentMenu.Clear();
        dsParentMenu.Dispose();


        //menu entry for the Absenteeism Dashboard
        string currentfilename = Path.GetFileNameWithoutExtension(Request.Url.LocalPath);

        // The Absenteeism entry is added for every user. It is marked active when the current file
        // name matches, ignoring case. Because the HTML is cached in Session["TopMenu"], the mark
        // reflects the page on which the menu was built.
        string isactive = currentfilename.Equals("Analysis_AbsenteeismDashboard", StringComparison.OrdinalIgnoreCase) ? " active" : "";
        MainMenu.InnerHtml += "<li id='Analysis_AbsenteeismDashboard' class='treeview"+ isactive +"'><a href='" + ResolveUrl("~/Masters/Analysis_AbsenteeismDashboard.aspx") + "'><i class='fa fa-user-times'></i><span>Absenteeism</span><span class='nav-badge-new'>AI</span></a></li>";

        // TopMenu and TopMenuPrevious receive the same finished HTML.
        Session["TopMenu"] = MainMenu.InnerHtml;
        Session["TopMenuPrevious"] = MainMenu.InnerHtml;
        LoadYear();
    }
    /// <summary>
    /// Shows the active year setting taken from the application cache, which all users share. Full
    /// month names are shortened to three letters, for example "April - March" becomes "Apr - Mar".
    /// An empty or missing entry leaves the value label blank and the "Year" caption unset.
    /// </summary>
    private void LoadYear()
    {
        string rmSession = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(rmSession, Assembly.Load("App_GlobalResources"));
        CultureInfo ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        string strYearResult = Convert.ToString(Cache["ActiveYearSetting"]);
        if (strYearResult != null && strYearResult != "")
        {
            lblYear.Text = rm.GetString("Year", ci);
            lblYearData.Text = strYearResult;
            if (lblYearData.Text.Contains("January"))
            {
                lblYearData.Text = lblYearData.Text.Replace("January", "Jan");
            }
            if (lblYearData.Text.Contains("February"))
            {
                lblYearData.Text = lblYearData.Text.Replace("February", "Feb");
            }
            if (lblYearData.Text.Contains("March"))
            {
                lblYearData.Text = lblYearData.Text.Replace("March", "Mar");
            }
            if (lblYearData.Text.Contains("April"))
            {
                lblYearData.Text = lblYearData.Text.Replace("April", "Apr");
            }
            if (lblYearData.Text.Contains("May"))
            {
                lblYearData.Text = lblYearData.Text.Replace("May", "May");
            }
            if (lblYearData.Text.Contains("June"))
            {
                lblYearData.Text = lblYearData.Text.Replace("June", "Jun");
            }
            if (lblYearData.Text.Contains("July"))
            {
                lblYearData.Text = lblYearData.Text.Replace("July", "Jul");
            }
            if (lblYearData.Text.Contains("August"))
            {
                lblYearData.Text = lblYearData.Text.Replace("August", "Aug");
            }
            if (lblYearData.Text.Contains("September"))
            {
                lblYearData.Text = lblYearData.Text.Replace("September", "Sep");
            }
            if (lblYearData.Text.Contains("October"))
            {
                lblYearData.Text = lblYearData.Text.Replace("October", "Oct");
            }
            if (lblYearData.Text.Contains("November"))
            {
                lblYearData.Text = lblYearData.Text.Replace("November", "Nov");
            }
            if (lblYearData.Text.Contains("December"))
            {
                lblYearData.Text = lblYearData.Text.Replace("December", "Dec");
            }

        }
        else
        {
            lblYearData.Text = string.Empty;
        }
    }
    /// <summary>
    /// Uses the rm field, so it must run after Page_Load has created it.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lbl_Login.Text = rm.GetString("Login", ci);
        lbtn_logout.Text = rm.GetString("btn_Logout", ci);
        lbl_OT_Comp.Text = rm.GetString("lbl_NewsEvents", ci);
    }
    /// <summary>
    /// The cache entry is keyed by the upper-cased employee id and is removed only when it exists.
    /// Session is cleared and the last logout time is recorded whenever an employee id is in session.
    /// The redirect target depends on the current page file name.
    /// </summary>
    protected void lbtn_logout_Click(object sender, EventArgs e)
    {
        string _empid;
        string cacheKey = string.Empty;
        if (Session["EmployeeId"] != null)
        {
            // The id is copied before Session.Clear, because the logout record is written after
            // the session is emptied.
            _empid = Convert.ToString(Session["EmployeeId"]);
            // Cache keys use the upper-cased employee id, for example "emp01" is stored under
            // "EMP01".
            cacheKey = Convert.ToString(Cache[Session["EmployeeId"].ToString().ToUpper()]);
            if (cacheKey != null && cacheKey != string.Empty)
            {
                HttpContext.Current.Cache.Remove(Session["EmployeeId"].ToString().ToUpper());
            }
            Session.Clear();

            ObjEmployeeEventData.InsertUpdateLastLogout(_empid);

        }
        // FileInfo.Name keeps only the file name, for example "/Masters/X.aspx" gives "X.aspx",
        // which decides the relative redirect.
        string currentPageFileName = new System.IO.FileInfo(Request.Url.LocalPath).Name;
        RedirectToLoginPage(currentPageFileName);
    }

    /// <summary>
    /// Each punch handler sets the punch label, inserts the entry, then reloads today's times so
    /// the new punch replaces its button on the same response.
    /// </summary>
    protected void ShiftINManualTimeEntry_ServerClick(object sender, EventArgs e)
    {
        punchTypes = "Shift In";
        ManualTimeEntryInsertandValidation();
        LoadTodayPunchTime();
    }

    protected void ShiftOutManualTimeEntry_ServerClick(object sender, EventArgs e)
    {
        punchTypes = "Shift Out";
        ManualTimeEntryInsertandValidation();
        LoadTodayPunchTime();
    }
    protected void BreakOutManualTimeEntry_ServerClick(object sender, EventArgs e)
    {
        punchTypes = "Break Out";
        ManualTimeEntryInsertandValidation();
        LoadTodayPunchTime();
    }
    protected void BrakINtManualTimeEntry_ServerClick(object sender, EventArgs e)
    {
        punchTypes = "Break In";
        ManualTimeEntryInsertandValidation();
        LoadTodayPunchTime();
    }
    /// <summary>
    /// Records one web punch for today using punchTypes, which the click handler set just before.
    /// ADMIN never punches. A shift id of 0 means no shift today, and the method returns with no
    /// message. Any exception is traced and a general failure alert is shown.
    /// </summary>
    private void ManualTimeEntryInsertandValidation()
    {
        try
        {
            DataSet ds = new DataSet();
            if (Convert.ToString(Session["EmployeeId"]).ToUpper() != "ADMIN")
            {
                string EmployeeId = Convert.ToString(Session["EmployeeId"]);

                DateTime dDate = DateTime.Now;
                String.Format("{0:MM/dd/yyyy}", dDate.ToShortDateString());
                DateTime dtime = DateTime.Now;
                String.Format("{0:HH:mm:ss}", dtime.ToString("hh:mm:ss tt"));

                string ManualTimeStatus = string.Empty;

                //******** retrieve shift id
                int shiftId = objShiftExchange.SelectShiftId(EmployeeId, DateTime.Now.Year.ToString(), DateTime.Now.Month.ToString(), DateTime.Now.Day.ToString());
                // The shift is looked up by the server's local year, month and day as unpadded
                // strings, for example month "3".
                if (shiftId == 0)
                    return;
                var ChangePunchType = punchTypes;
                if (Convert.ToString(EmployeeId) != "" && ChangePunchType != null)
                {
                    if (Convert.ToString(EmployeeId) != "")
                    {

                        int CompanyId = 0;

                        // An EmpAutoId of 1 is always treated as company 1, whatever GetCompanyId
                        // returned.
                        CompanyId = GetCompanyId(Convert.ToInt32(Session["EmpAutoId"]));
                        if (Convert.ToInt32(Session["EmpAutoId"]) == 1)
                        {
                            CompanyId = 1;
                        }

                        DataSet dsApprovalSettings = new DataSet();
                        ShiftEvenData objsftEvent = new ShiftEvenData();
                        dsApprovalSettings = objsftEvent.SelectApprovalSettings(CompanyId);
                        // Status choice: webClockInOut true asks the reporting chain, false gives
                        // "Approved", no settings row asks the reporting chain, and a null result
                        // gives "Approved". A result with no tables leaves the status as an empty
                        // string.
                        if (dsApprovalSettings != null)
                        {
                            if (dsApprovalSettings.Tables.Count > 0)
                            {
                                if (dsApprovalSettings.Tables[0].Rows.Count > 0)
                                {
                                    if (Convert.ToBoolean(dsApprovalSettings.Tables[0].Rows[0]["webClockInOut"]))
                                    {
                                        ManualTimeStatus = GetManualTimeEntryStatus(Convert.ToString(EmployeeId));
                                    }
                                    else
                                    {
                                        ManualTimeStatus = "Approved";
                                    }
                                }
                                else
                                    ManualTimeStatus = GetManualTimeEntryStatus(Convert.ToString(EmployeeId));
                            }
                        }
                        else
                            ManualTimeStatus = "Approved";
                        // In-punches fill the in date, time and type arguments and leave the out
                        // ones empty; out-punches do the reverse, and the two numeric arguments
                        // swap places the same way. Times come from the server clock in "HH:mm:ss
                        // tt" form, for example "14:05:09 PM".
                        if (punchTypes == "Shift In" || punchTypes == "Break In")
                        {
                            objManualEntry.InsertManualEntry(Convert.ToString(EmployeeId), DateTime.Parse(DateTime.Now.ToString("MM/dd/yyyy")), DateTime.Now.ToString("MM/dd/yyyy"), DateTime.Now.ToString("HH:mm:ss tt"), punchTypes, "", "", "", 787, 0, "Web " + punchTypes + " fromManualPunch", 0, ManualTimeStatus, DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss"), Convert.ToInt32(Session["EmpAutoID"]), Convert.ToString(ViewState["YearSettings_Id"]), 0, 0);

                            string msgstr = "";
                            msgstr += "<script language='javascript'>";
                            if (punchTypes == "Shift In")
                            {
                                // This GetString has no culture argument, so it uses the thread's
                                // current UI culture. ScriptManager registration makes the alert
                                // run after both full and partial postbacks.
                                msgstr += "alert('" + rm.GetString("Msg_ManualClockInPunchSuccessfull") + "');";
                            }
                            else if (punchTypes == "Break In")
                            {
                                msgstr += "alert('" + rm.GetString("Msg_ManualBreakInPunchSuccessfull") + "');";
                            }
                            msgstr += "</script>";
                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", msgstr, false);
                        }
                        else
                        {
                            objManualEntry.InsertManualEntry(Convert.ToString(EmployeeId), DateTime.Parse(DateTime.Now.ToString("MM/dd/yyyy")), "", "", "", DateTime.Now.ToString("MM/dd/yyyy"), DateTime.Now.ToString("HH:mm:ss tt"), punchTypes, 0, 787, "Web " + punchTypes + " fromManualPunch", 0, ManualTimeStatus, DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss"), Convert.ToInt32(Session["EmpAutoID"]), Convert.ToString(ViewState["YearSettings_Id"]), 0, 0);
                            string msgstr = "";
                            msgstr += "<script language='javascript'>";
                            if (punchTypes == "Shift Out")
                            {
                                msgstr += "alert('" + rm.GetString("Msg_ManualClockOutPunchSuccessfull") + "');";
                            }
                            else if (punchTypes == "Break Out")
                            {
                                msgstr += "alert('" + rm.GetString("Msg_ManualBreakOutPunchSuccessfull") + "');";
                            }
                            msgstr += "</script>";
                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", msgstr, false);
                        }
                    }
                }
            }


        }
        catch (Exception ex)
        {
            System.Diagnostics.Trace.TraceError(ex.ToString());
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "<script language='javascript'>alert('The punch could not be recorded. Please try again.');</script>", false);
        }
    }

    /// <summary>
    /// Returns "Pending" only when both the reporting manager and the sanction authority are set
    /// and differ; otherwise it returns "Forwarded". For example 12 and 40 give "Pending", while 12
    /// and 12, a missing value or no row give "Forwarded".
    /// </summary>
    public string GetManualTimeEntryStatus(string inEmployeeCodeId)
    {
        DataSet dsReportingDetails = new DataSet();
        DataTable dtReporting = new DataTable();
        string Status = string.Empty;
        long inReportingTo = 0;
        long inSanctionAuthority = 0;

        dsReportingDetails = objEmployee.GetReportingToSanctionAuthorityByCodeID(inEmployeeCodeId);
        dtReporting = dsReportingDetails.Tables[0];
        if (dtReporting.Rows.Count > 0)
        {
            if (dtReporting.Rows[0]["Reporting_To"] != DBNull.Value && dtReporting.Rows[0]["Reporting_To"].ToString() != string.Empty)
            {
                inReportingTo = long.Parse(dtReporting.Rows[0]["Reporting_To"].ToString());
            }
            if (dtReporting.Rows[0]["Leave_Sanc_Authority"] != DBNull.Value && dtReporting.Rows[0]["Leave_Sanc_Authority"].ToString() != string.Empty)
            {
                inSanctionAuthority = long.Parse(dtReporting.Rows[0]["Leave_Sanc_Authority"].ToString());
            }
        }

        if (inReportingTo != 0 && inSanctionAuthority != 0 && inReportingTo != inSanctionAuthority)
        {
            Status = "Pending";
        }
        else
        {
            Status = "Forwarded";
        }
        return Status;
    }
    /// <summary>
    /// Maps an employee's auto id to a company id. It takes the employee's levelID (0 when absent),
    /// passes it to GetOrgParentLevels_FromID, then returns the LevelID of the first row from
    /// GetOrgParentLevels on the same object, or 0 when there are no rows.
    /// </summary>
    public int GetCompanyId(int intEmployeeId)
    {
        DataSet ds = new DataSet();
        LeaveApplicationEventData objData = new LeaveApplicationEventData();
        ds = objData.GetEmployeeLevel(Convert.ToInt32(intEmployeeId));
        int DeptCode = 0;
        if (ds != null && ds.Tables.Count != 0 && ds.Tables[0].Rows.Count != 0)
        {
            if (ds.Tables[0].Rows[0]["levelID"] != DBNull.Value)
            {
                DeptCode = Convert.ToInt32(ds.Tables[0].Rows[0]["levelID"]);
            }
        }

        org_levelsEventData objOrgLevel = new org_levelsEventData();
        objOrgLevel.GetOrgParentLevels_FromID(DeptCode);
        DataSet ds2 = new DataSet();
        ds2 = objOrgLevel.GetOrgParentLevels();
        int ORG_LVL_3 = 0;
        if (ds2 != null)
        {
            if (ds2.Tables[0].Rows.Count > 0)
            {
                ORG_LVL_3 = Convert.ToInt32(ds2.Tables[0].Rows[0]["LevelID"].ToString());
            }
        }
        return ORG_LVL_3;
    }

    /// <summary>
    /// Redirects a non-admin to their own profile view, passing the first column of their profile
    /// row as Emp_Id. ADMIN, or a user with no profile row, stays on the page.
    /// </summary>
    protected void MyProfile_ServerClick(object sender, EventArgs e)
    {
        try
        {
            DataSet dsEmployee = new DataSet();
            int intEmployeeAutoID = 0;
            if (Convert.ToString(Session["EmployeeId"]).ToUpper() != "ADMIN")
            {
                dsEmployee = ObjEmployeeEventData.GetMyProfileDetails(Session["EmployeeId"].ToString());
                // The current path is stored so that the profile page can know where the user came
                // from.
                Session["MyProfileURL"] = HttpContext.Current.Request.Url.AbsolutePath;
                string x = HttpContext.Current.Request.Url.AbsolutePath.ToUpper();
                if (dsEmployee.Tables.Count > 0)
                {
                    if (dsEmployee.Tables[0].Rows.Count > 0)
                    {
                        intEmployeeAutoID = Convert.ToInt32(dsEmployee.Tables[0].Rows[0][0].ToString());
                        // Pages under /MASTERS/ link within their own folder. The three listed
                        // root pages prefix "Masters/", and any other page uses an app-relative
                        // "~/" path that resolves from any folder.
                        if (x.Contains("/MASTERS/"))
                            Response.Redirect("TA_UI_Master_MyProfileView.aspx?Emp_Id=" + intEmployeeAutoID.ToString() + "&IsFrom=MyProfile");
                        else
                        {
                            string currentPageFileName = new System.IO.FileInfo(Request.Url.LocalPath).Name;
                            if (currentPageFileName == "MYCALENDAR.ASPX" || currentPageFileName == "DASHBOARD.ASPX" || currentPageFileName == ("DASHBOARD_QUAVILOR.ASPX"))
                                Response.Redirect("Masters/TA_UI_Master_MyProfileView.aspx?Emp_Id=" + intEmployeeAutoID.ToString() + "&IsFrom=MyProfile");
                            else
                                Response.Redirect("~/Masters/TA_UI_Master_MyProfileView.aspx?Emp_Id=" + intEmployeeAutoID.ToString() + "&IsFrom=MyProfile");

                        }
                    }
                }
            }

        }
        catch (Exception Ex)
        {
            throw Ex;
        }
    }
}
