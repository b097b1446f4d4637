/*
 * Main menu user control that checks the session and cache on each load, then renders a
 * three-level dropdown menu as HTML for the signed-in user's group and shows the active year
 * setting. Page_Load first checks the cached session marker for the employee and the user name,
 * and redirects to the index page if either check fails. It then calls loadMenu, which builds the
 * markup into divMenu and copies it to session. Only after that does it rebuild the resource
 * manager and localize the login label, the logout button and the logout confirmation. The logout
 * handler records the logout, drops the cache marker and clears the session.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Text;
using System.Resources;
using System.Threading;
using System.Data.SqlClient;
using System.Reflection;
using System.Globalization;

public partial class TA_uc_MainMenuMain : System.Web.UI.UserControl
{
    #region Declaration

    cls_Common objCommon = new cls_Common();
    /// <summary>
    /// Resource lookup for the active language, assigned in loadMenu and again in Page_Load and
    /// read by LoadStrings.
    /// </summary>
    ResourceManager rm;
    LoginListEventData loginList = new LoginListEventData();
    EmployeeEventData ObjEmployeeEventData = new EmployeeEventData();
    DataSet ds_Image = new DataSet();

    #endregion

    #region Page_Event...

    protected void Page_Load(object sender, EventArgs e)
    {
        // The Cache holds one entry per employee, keyed by the upper-cased EmployeeId, whose
        // comma-separated value carries a session id in its third field. A missing entry, or one
        // naming another session, sends the request to index.aspx. Response.Redirect with one
        // argument ends the response, so nothing after it runs on that request.
        if (Session["EmployeeId"] != null)
        {
            string checkKeyVal = Convert.ToString(Cache[Session["EmployeeId"].ToString().ToUpper()]);
            if (checkKeyVal == null || checkKeyVal == String.Empty)
            {
                Response.Redirect("index.aspx");
            }
            else
            {
                string checkFlag = Convert.ToString(Cache[Session["EmployeeId"].ToString().ToUpper()]);
                String[] tempSplit = checkFlag.Split(',');
                // The value needs at least three comma-separated fields or indexing [2] throws;
                // for a,b,xyz the check compares xyz with this Session.SessionID.
                string orgFlag = tempSplit[2].ToString();
                if (Session.SessionID != orgFlag)
                {
                    Response.Redirect("index.aspx");
                }
            }
        }
        // This runs whether or not EmployeeId is set, so a session without a user name is also
        // sent to Index.aspx.
        if (Session["user"] == null || Session["user"].ToString() == "")
        {
            Response.Redirect("Index.aspx");
        }
        else
        {
            // Names longer than 15 characters are cut for display and the full name is kept in the
            // tooltip; a 20-character name shows its first 15 characters followed by three dots.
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
        }

        // loadMenu sets rm itself, and the rm built just after replaces it with one for the same
        // language before LoadStrings and the confirm text read it.
        loadMenu();

        string SelectedLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(SelectedLanguage, Assembly.Load("App_GlobalResources"));
        CultureInfo ci = Thread.CurrentThread.CurrentCulture;
        LoadStrings(ci);

        // Returning the confirm result from the client click cancels the logout postback when the
        // user declines.
        lbtn_logout.OnClientClick = "javascript:return confirm('" + rm.GetString("Alert_Logout", ci) + "');";
    }

    #endregion

    #region loadMenu()

    /// <summary>
    /// Builds the menu markup for the session's user group in three levels. Top-level pages come
    /// from getUserMenu with parent 0, and their child pages from each top-level pageid. Report
    /// entries nest under any child whose pageId matches a ParentIdForSubMenu row of the
    /// ReportsMenu list. Both language branches emit the same markup and differ only in the
    /// arguments of the nested report lookup.
    /// </summary>
    private void loadMenu()
    {
        string SelectedLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(SelectedLanguage, Assembly.Load("App_GlobalResources"));
        CultureInfo ci = Thread.CurrentThread.CurrentCulture;

        string strDemoVersion = string.Empty;

        // Only the exact values Standard and Express pass through as the edition filter; any other
        // or missing value leaves it empty.
        if (Session["Demo"] != null)
        {
            if (Session["Demo"].ToString() == "Standard")
            {
                strDemoVersion = "Standard";
            }
            else if (Session["Demo"].ToString() == "Express")
            {
                strDemoVersion = "Express";
            }
        }

        cls_Common ObjCommon = new cls_Common();
        DataSet ds_menu = new DataSet();
        DataSet ds_menu2 = new DataSet();
        DataSet dsMenuReports = new DataSet();
        DataSet ds_menu_reports = new DataSet();
        int k = 0;
        int l = 0;
        int id = 1;
        // The branch is chosen by the resource base name, the same one rm was built from above.
        if (SelectedLanguage == "Resources.Resource_AR")//**// name of the Aplication Resource..
        {
            divMenu.InnerHtml = "<div id='divMenu' class='menu'>";
            divMenu.InnerHtml = "<ul class='tabs'>";
            // Convert.ToInt16 turns a missing group id into 0, which skips all lookups and leaves
            // an empty tabs list; a value outside the Int16 range throws OverflowException.
            if (Convert.ToInt16(Session["userGroup_Id"]) != 0)
            {
                ds_menu = ObjCommon.getUserMenu(0, (int)Convert.ToInt16(Session["userGroup_Id"]), strDemoVersion);
                for (int i = 0; i <= ds_menu.Tables[0].Rows.Count - 1; i++)
                {
                    string displayName = ds_menu.Tables[0].Rows[i]["displayName"].ToString();

                    // displayName is a resource key, not text. GetString resolves it for the
                    // current culture, and a key absent from the resources gives null, which
                    // concatenates as empty text. The li stays open so the child dropdown can nest
                    // inside it.
                    divMenu.InnerHtml += "<li class='hasmore'><a href='" + ds_menu.Tables[0].Rows[i]["path"] + "' title='" + rm.GetString(displayName, ci) + " '><span>" + rm.GetString(displayName, ci) + "</span> </a>";

                    ds_menu2 = ObjCommon.getUserMenu(Convert.ToInt32(ds_menu.Tables[0].Rows[i]["pageid"]), (int)Convert.ToInt16(Session["userGroup_Id"]), strDemoVersion);
                    divMenu.InnerHtml += "<ul class='dropdown'>";

                    for (int j = 0; j <= ds_menu2.Tables[0].Rows.Count - 1; j++)
                    {
                        string displayName2 = ds_menu2.Tables[0].Rows[j]["displayName"].ToString();
                       
                        // Child and report links are prefixed with the first segment of the
                        // top-level path; a top path Admin/Home.aspx and a child path Users.aspx
                        // give the href Admin/Users.aspx.
                        string[] foldername = ds_menu.Tables[0].Rows[i]["path"].ToString().Split('/');

                        // A child with an empty path renders as an anchor with no href and a
                        // nav-arrow span, acting as a label for its nested report list.
                        if (ds_menu2.Tables[0].Rows[j]["path"].ToString() != string.Empty)
                        {
                            divMenu.InnerHtml += "<li class='hasmore'><a href='" + foldername[0] + "/" + ds_menu2.Tables[0].Rows[j]["path"] + "' title='" + rm.GetString(displayName2, ci) + " '>" + rm.GetString(displayName2, ci) + " </a>";
                        }
                        else
                        {
                            divMenu.InnerHtml += "<li class='hasmore'><a title='" + rm.GetString(displayName2, ci) + " '><span class='nav-arrow'>" + rm.GetString(displayName2, ci) + " </span></a>";
                        }

                        // The full ReportsMenu list is fetched again for every child item. Each
                        // row whose ParentIdForSubMenu equals the child's pageId adds its own
                        // nested dropdown, so two such rows produce two lists.
                        dsMenuReports = ObjCommon.getReportMenu("ReportsMenu", (int)Convert.ToInt16(Session["userGroup_Id"]));
                        for (int i1 = 0; i1 <= dsMenuReports.Tables[0].Rows.Count - 1; i1++)
                        {
                            if (ds_menu2.Tables[0].Rows[j]["pageId"].ToString() == dsMenuReports.Tables[0].Rows[i1]["ParentIdForSubMenu"].ToString())
                            {
                                // This lookup passes no edition string, unlike the matching call
                                // in the other branch.
                                ds_menu_reports = ObjCommon.getReportMenu(dsMenuReports.Tables[0].Rows[i1]["ParentIdForSubMenu"].ToString(), (int)Convert.ToInt16(Session["userGroup_Id"]));
                                divMenu.InnerHtml += "<ul class='dropdown'>";
                                for (k = 0; k <= ds_menu_reports.Tables[0].Rows.Count - 1; k++)
                                {
                                    string displayName3 = ds_menu_reports.Tables[0].Rows[k]["displayName"].ToString();
                                    divMenu.InnerHtml += "<li class='hasmore'><a href='" + foldername[0] + "/" + ds_menu_reports.Tables[0].Rows[k]["path"] + "' title='" + rm.GetString(displayName3, ci) + " '>" + rm.GetString(displayName3, ci) + "</a></li>";
                                }
                                divMenu.InnerHtml += "</ul>";
                            }
                        }
                        // Closes the child li opened above, after any nested report list.
                        divMenu.InnerHtml += "</li>";
                    }
                    divMenu.InnerHtml += "</ul>";
                    divMenu.InnerHtml += "</li>";
                    ds_menu2.Clear();
                    ds_menu2.Dispose();
                    id += 1;
                }
            }
            // Closes the tabs list; this is reached even when the group id is 0.
            divMenu.InnerHtml += "</ul>";
            divMenu.InnerHtml += "</div>";
        }
        else
        {
            divMenu.InnerHtml = "<div id='divMenu' class='menu'>";
            divMenu.InnerHtml = "<ul class='tabs'>";
            if (Convert.ToInt16(Session["userGroup_Id"]) != 0)
            {
                ds_menu = ObjCommon.getUserMenu(0, (int)Convert.ToInt16(Session["userGroup_Id"]), strDemoVersion);
                for (int i = 0; i <= ds_menu.Tables[0].Rows.Count - 1; i++)
                {
                    string displayName = ds_menu.Tables[0].Rows[i]["displayName"].ToString();
                    divMenu.InnerHtml += "<li class='hasmore'><a href='" + ds_menu.Tables[0].Rows[i]["path"] + "' title='" + rm.GetString(displayName, ci) + " '><span>" + rm.GetString(displayName, ci) + "</span> </a>";

                    ds_menu2 = ObjCommon.getUserMenu(Convert.ToInt32(ds_menu.Tables[0].Rows[i]["pageid"]), (int)Convert.ToInt16(Session["userGroup_Id"]), strDemoVersion);
                    divMenu.InnerHtml += "<ul class='dropdown'>";

                    for (int j = 0; j <= ds_menu2.Tables[0].Rows.Count - 1; j++)
                    {
                        string displayName2 = ds_menu2.Tables[0].Rows[j]["displayName"].ToString();

                        string[] foldername = ds_menu.Tables[0].Rows[i]["path"].ToString().Split('/');

                        if (ds_menu2.Tables[0].Rows[j]["path"].ToString() != string.Empty)
                        {
                            divMenu.InnerHtml += "<li class='hasmore'><a href='" + foldername[0] + "/" + ds_menu2.Tables[0].Rows[j]["path"] + "' title='" + rm.GetString(displayName2, ci) + " '>" + rm.GetString(displayName2, ci) + " </a>";
                        }
                        else
                        {
                            divMenu.InnerHtml += "<li class='hasmore'><a title='" + rm.GetString(displayName2, ci) + " '><span class='nav-arrow'>" + rm.GetString(displayName2, ci) + " </span></a>";
                        }
                   
                        dsMenuReports = ObjCommon.getReportMenu("ReportsMenu", (int)Convert.ToInt16(Session["userGroup_Id"]));
                        for (int i1 = 0; i1 <= dsMenuReports.Tables[0].Rows.Count - 1; i1++)
                        {
                            if (ds_menu2.Tables[0].Rows[j]["pageId"].ToString() == dsMenuReports.Tables[0].Rows[i1]["ParentIdForSubMenu"].ToString())
                            {
                                // Here the edition string is passed along with the parent id and
                                // the group.
                                ds_menu_reports = ObjCommon.getReportMenu(dsMenuReports.Tables[0].Rows[i1]["ParentIdForSubMenu"].ToString(), (int)Convert.ToInt16(Session["userGroup_Id"]), strDemoVersion);
                                divMenu.InnerHtml += "<ul class='dropdown'>";
                                for (k = 0; k <= ds_menu_reports.Tables[0].Rows.Count - 1; k++)
                                {
                                    string displayName3 = ds_menu_reports.Tables[0].Rows[k]["displayName"].ToString();
                                    divMenu.InnerHtml += "<li class='hasmore'><a href='" + foldername[0] + "/" + ds_menu_reports.Tables[0].Rows[k]["path"] + "' title='" + rm.GetString(displayName3, ci) + " '>" + rm.GetString(displayName3, ci) + "</a></li>";
                                }
                                divMenu.InnerHtml += "</ul>";
                            }
                        }
                        divMenu.InnerHtml += "</li>";
                    }
                    divMenu.InnerHtml += "</ul>";
                    divMenu.InnerHtml += "</li>";
                    ds_menu2.Clear();
                    ds_menu2.Dispose();
                    id += 1;
                }
            }
            divMenu.InnerHtml += "</ul>";
            divMenu.InnerHtml += "</div>";
        }
        ds_menu.Clear();
        ds_menu.Dispose();
        // Keeps a copy of the finished markup in session under TopMenu.
        Session["TopMenu"] = divMenu.InnerHtml;

       // The year setting comes from the application Cache, not the session; Convert.ToString
       // turns a missing entry into an empty string, which clears the label below.
       string Year = Convert.ToString(Cache["ActiveYearSetting"]);
        if (Year != null && Year != "")
        {
            lblYear.Text = rm.GetString("Year",ci);
            lblYearData.Text = Year;

            // Full month names are shortened to three letters, so September-August becomes
            // Sep-Aug; each Replace changes every occurrence in the text.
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

    #endregion

    #region LoadStrings(CultureInfo ci)

    /// <summary>
    /// Reads the rm field, so it must run after Page_Load has assigned it.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lbl_Login.Text = rm.GetString("Login", ci);
        lbtn_logout.Text = rm.GetString("btn_Logout", ci);
    }

    #endregion
    /// <summary>
    /// When the employee's cache marker exists, this records the logout for that employee and
    /// removes the marker, so the load-time check no longer finds it. The redirect to Index.aspx
    /// happens in every case, including when no EmployeeId was set.
    /// </summary>
    protected void lbtn_logout_Click(object sender, EventArgs e)
    {
        if (Session["EmployeeId"] != null)
        {
            string empid = Session["EmployeeId"].ToString();
            string checkKeyVal = Convert.ToString(Cache[Session["EmployeeId"].ToString().ToUpper()]);
            if (checkKeyVal != null && checkKeyVal != String.Empty)
            {
                ObjEmployeeEventData.InsertUpdateLastLogout(empid);
                HttpContext.Current.Cache.Remove(Session["EmployeeId"].ToString().ToUpper());
            }
            // Session is cleared only when EmployeeId was present.
            Session.Clear();
        }
        HttpContext.Current.Response.Redirect("Index.aspx");
    }
}
