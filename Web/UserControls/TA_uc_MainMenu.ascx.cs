/*
 * Renders the top menu bar, the signed-in user's name, the active year and the logout button, and
 * allows one active session per employee. Page_Load first compares the current session id with the
 * one stored in the application cache under the upper-cased EmployeeId, and sends a mismatched or
 * expired login back to the index page. It then builds the menu HTML from database rows in
 * loadMenu, localising every label through a ResourceManager chosen by Session_ActiveLanguage. The
 * logout handler records the logout and removes that cache entry, which makes the check above fail
 * for that login.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Caching;
using System.Web.UI;
using System.Data;
using System.Web.Security;
using System.Text;
using System.Resources;
using System.Globalization;
using System.Threading;
using System.Reflection;

public partial class UserControls_TA_uc_MainMenu : System.Web.UI.UserControl
{
    ResourceManager rm;
    CultureInfo ci;
    cls_Common objClsCommon = new cls_Common();
    LoginListEventData loginList = new LoginListEventData();
    EmployeeEventData ObjEmployeeEventData = new EmployeeEventData();
    protected void Page_Load(object sender, EventArgs e)
    {
        // The cache value is a comma-separated string whose third item is the session id of the
        // login that owns it; for example, A,B,xyz gives xyz. A missing entry or a different id
        // redirects, and Response.Redirect ends the response, so nothing below runs. Without an
        // EmployeeId in session, the check is skipped.
        if (Session["EmployeeId"] != null)
        {
            string cacheValue = Convert.ToString(Cache[Session["EmployeeId"].ToString().ToUpper()]);
            if (cacheValue == null || cacheValue == string.Empty)
            {
                Response.Redirect("../index.aspx");
            }
            else
            {
                string[] arrCacheValues = Convert.ToString(Cache[Session["EmployeeId"].ToString().ToUpper()]).Split(',');
                string sessoinid = arrCacheValues[2].ToString(); if (Session.SessionID != sessoinid)
                {
                    Response.Redirect("../index.aspx");
                }
            }
        }


        // Names longer than 15 characters are cut for display: a 20-character name shows its first
        // 15 characters plus ..., while the tooltip always holds the full name.
        if (Convert.ToString(Session["user"]).Length > 15)
        {

            lbl_user.Text = Convert.ToString(Session["user"]).Substring(0, 15) + "...";
            lbl_user.ToolTip = Convert.ToString(Session["user"]);
        }
        else
        {
            lbl_user.Text = Convert.ToString(Session["user"]);
            lbl_user.ToolTip = Convert.ToString(Session["user"]);
        }
        // loadMenu runs before the language check below and repeats that check itself, so a
        // missing language redirects from inside loadMenu first.
        loadMenu();
        if (Session["Session_ActiveLanguage"] == null)
        {
            Response.Redirect("../index.aspx");
        }
        else
        {
            string languageName = Convert.ToString(Session["Session_ActiveLanguage"]);
            rm = new ResourceManager(languageName, Assembly.Load("App_GlobalResources"));
            ci = Thread.CurrentThread.CurrentCulture;
            LoadStrings(ci);
        }
        // The confirm text comes from the Alert_Logout resource; a false result from confirm
        // cancels the postback to lbtn_logout_Click.
        lbtn_logout.OnClientClick = "javascript:return confirm('" + rm.GetString("Alert_Logout", ci) + "');";
    }
    private void loadMenu()
    {
        string languageName = string.Empty;
        if (Session["Session_ActiveLanguage"] == null)
        {
            Response.Redirect("../index.aspx");
        }
        else
        {
            languageName = Convert.ToString(Session["Session_ActiveLanguage"]);
            rm = new ResourceManager(languageName, Assembly.Load("App_GlobalResources"));
            ci = Thread.CurrentThread.CurrentCulture;
        }
        string DemoType = string.Empty;
        // DemoType is Standard or Express only when Session Demo holds exactly that text,
        // otherwise it is empty; it is passed through to every menu query.
        if (Session["Demo"] != null)
        {
            if (Session["Demo"].ToString() == "Standard")
            {
                DemoType = "Standard";
            }
            else if (Session["Demo"].ToString() == "Express")
            {
                DemoType = "Express";
            }
        }

        cls_Common objCommon = new cls_Common();
        DataSet dsMenu = new DataSet();
        DataSet dsSubMenu = new DataSet();
        DataSet dsReportMenu = new DataSet();
        DataSet dsSubReportMenu = new DataSet();
        int z = 0;
        int y = 0;
        divMenu.InnerHtml = "<div id='divMenu' class='menu'>";
        divMenu.InnerHtml = "<ul class='tabs'>";
        // A userGroup_Id of 0, or none in session, skips the queries and leaves an empty tabs
        // list.
        if (Convert.ToInt16(Session["userGroup_Id"]) != 0)
        {
            dsMenu = objCommon.getUserMenu(0, Convert.ToInt16(Session["userGroup_Id"]), DemoType);
            // Three levels are nested. Top items come from getUserMenu with parent 0, and their
            // children from getUserMenu with the top item's pageid. Report items go under a child
            // whose pageId equals a ReportsMenu row's ParentIdForSubMenu. Each displayName is a
            // resource key; GetString returns null for a missing key, which renders as empty text.
            for (int i = 0; i <= dsMenu.Tables[0].Rows.Count - 1; i++)
            {
                string innerMenuName = dsMenu.Tables[0].Rows[i]["displayName"].ToString();
                divMenu.InnerHtml = divMenu.InnerHtml + "<li class='hasmore'><a href='../" + dsMenu.Tables[0].Rows[i]["path"] + "' title='" + rm.GetString(innerMenuName, ci) + " '><span>" + rm.GetString(innerMenuName, ci) + "</span> </a>";
                dsSubMenu = objCommon.getUserMenu(Convert.ToInt32(dsMenu.Tables[0].Rows[i]["pageid"]), Convert.ToInt16(Session["userGroup_Id"]), DemoType);
                divMenu.InnerHtml = divMenu.InnerHtml + "<ul class='dropdown'>";
                for (y = 0; y <= dsSubMenu.Tables[0].Rows.Count - 1; y++)
                {
                    string submenuName = dsSubMenu.Tables[0].Rows[y]["displayName"].ToString();
                    // Child links resolve under the top item's first path segment: a top path of
                    // Masters/Employee.aspx and a child path of Dept.aspx give
                    // ../Masters/Dept.aspx. A child with an empty path becomes an unlinked heading
                    // with the nav-arrow span.
                    string[] topParentPath = dsMenu.Tables[0].Rows[i]["path"].ToString().Split("/".ToCharArray());
                    if (dsSubMenu.Tables[0].Rows[y]["path"].ToString() != string.Empty)
                    {
                        divMenu.InnerHtml = divMenu.InnerHtml + "<li class='hasmore'><a href='../" + topParentPath[0] + "/" + dsSubMenu.Tables[0].Rows[y]["path"] + "' title='" + rm.GetString(submenuName, ci) + " '>" + rm.GetString(submenuName, ci) + " </a>";
                    }
                    else
                    {
                        divMenu.InnerHtml = divMenu.InnerHtml + "<li class='hasmore'><a title='" + rm.GetString(submenuName, ci) + " '><span class='nav-arrow'>" + rm.GetString(submenuName, ci) + "</span> </a>";

                    }

                    // The ReportsMenu parent rows are fetched again for every child item and
                    // scanned for rows belonging to that child; each match adds its own nested
                    // dropdown list.
                    dsReportMenu = objCommon.getReportMenu("ReportsMenu", Convert.ToInt16(Session["userGroup_Id"]));

                    for (z = 0; z <= dsReportMenu.Tables[0].Rows.Count - 1; z++)
                    {
                        if (dsSubMenu.Tables[0].Rows[y]["pageId"].ToString() == dsReportMenu.Tables[0].Rows[z]["ParentIdForSubMenu"].ToString())
                        {
                            dsSubReportMenu = objCommon.getReportMenu(dsReportMenu.Tables[0].Rows[z]["ParentIdForSubMenu"].ToString(), Convert.ToInt16(Session["userGroup_Id"]), DemoType);
                            divMenu.InnerHtml = divMenu.InnerHtml + "<ul class='dropdown'>";
                            for (int j = 0; j <= dsSubReportMenu.Tables[0].Rows.Count - 1; j++)
                            {
                                string subReportMenuName = dsSubReportMenu.Tables[0].Rows[j]["displayName"].ToString();
                                divMenu.InnerHtml = divMenu.InnerHtml + "<li class='hasmore'><a href='../" + topParentPath[0] + "/" + dsSubReportMenu.Tables[0].Rows[j]["path"] + "' title='" + rm.GetString(subReportMenuName, ci) + " '>" + rm.GetString(subReportMenuName, ci) + "</a></li>";
                            }
                            divMenu.InnerHtml = divMenu.InnerHtml + "</ul>";
                        }
                    }
                    divMenu.InnerHtml = divMenu.InnerHtml + "</li>";

                }
                divMenu.InnerHtml = divMenu.InnerHtml + "</ul>";
                divMenu.InnerHtml = divMenu.InnerHtml + "</li>"; //Layer 1- Master and Content Menu
                dsSubMenu.Clear();
                dsSubMenu.Dispose();
            }
        }
        divMenu.InnerHtml = divMenu.InnerHtml + "</ul>";
        divMenu.InnerHtml = divMenu.InnerHtml + "</div>";
        dsMenu.Clear();
        dsMenu.Dispose();

        // ActiveYearSetting is read from the application cache, so every user sees the same value;
        // when it is missing, the year value is blanked.
        string activeYear = Convert.ToString(Cache["ActiveYearSetting"]);
        if (activeYear != null && activeYear != "")
        {
            lblYear.Text = rm.GetString("Year", ci);
            lblYearData.Text = activeYear;

            #region "Display the short month name with the year"

            // Full month names in the cached text are shortened to three letters, for example
            // April - March becomes Apr - Mar; other text is left as it is.
            if (lblYearData.Text.Contains("January"))
                lblYearData.Text = lblYearData.Text.Replace("January", "Jan");
            if (lblYearData.Text.Contains("February"))
                lblYearData.Text = lblYearData.Text.Replace("February", "Feb");
            if (lblYearData.Text.Contains("March"))
                lblYearData.Text = lblYearData.Text.Replace("March", "Mar");
            if (lblYearData.Text.Contains("April"))
                lblYearData.Text = lblYearData.Text.Replace("April", "Apr");
            if (lblYearData.Text.Contains("May"))
                lblYearData.Text = lblYearData.Text.Replace("May", "May");
            if (lblYearData.Text.Contains("June"))
                lblYearData.Text = lblYearData.Text.Replace("June", "Jun");
            if (lblYearData.Text.Contains("July"))
                lblYearData.Text = lblYearData.Text.Replace("July", "Jul");
            if (lblYearData.Text.Contains("August"))
                lblYearData.Text = lblYearData.Text.Replace("August", "Aug");
            if (lblYearData.Text.Contains("September"))
                lblYearData.Text = lblYearData.Text.Replace("September", "Sep");
            if (lblYearData.Text.Contains("October"))
                lblYearData.Text = lblYearData.Text.Replace("October", "Oct");
            if (lblYearData.Text.Contains("November"))
                lblYearData.Text = lblYearData.Text.Replace("November", "Nov");
            if (lblYearData.Text.Contains("December"))
                lblYearData.Text = lblYearData.Text.Replace("December", "Dec");

            #endregion

        }
        else
        {
            lblYearData.Text = string.Empty;
        }
    }
    private void LoadStrings(CultureInfo ci)
    {
        // Called only after rm has been created for the session language.
        lbl_Login.Text = rm.GetString("Login", ci);
        lbtn_logout.Text = rm.GetString("btn_Logout", ci);
    }

    protected void lbtn_logout_Click(object sender, EventArgs e)
    {
        // The logout is recorded, and the cache entry removed, only when the cache still holds the
        // employee's entry. Removing it makes the session check in Page_Load redirect any page
        // still open under that login.
        if (Session["EmployeeId"] != null)
        {
            string strUserName = Session["EmployeeId"].ToString();
            string cacheValue = Convert.ToString(Cache[Session["EmployeeId"].ToString().ToUpper()]);
            if (cacheValue != null && cacheValue != string.Empty)
            {
                ObjEmployeeEventData.InsertUpdateLastLogout(strUserName);

                HttpContext.Current.Cache.Remove(Session["EmployeeId"].ToString().ToUpper());
            }
            // Session is cleared only when an EmployeeId was present; the redirect to the index
            // page always happens.
            Session.Clear();
        }
        HttpContext.Current.Response.Redirect("../Index.aspx");
    }
}
