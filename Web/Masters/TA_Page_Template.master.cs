/*
 * Master page that checks the session on each load of a content page that uses it, shows the
 * signed-in user, builds the localized side-menu HTML and handles logout. Page_Load first compares
 * the current SessionID with the session id stored in the application cache under the upper-cased
 * EmployeeId, and redirects to the login page if the entry is missing or differs. On first load,
 * the menu HTML comes from Session["TopMenu"] if present; otherwise loadMenu builds it from the
 * menu tables and saves it there. The ResourceManager in rm must exist before LoadStrings or any
 * GetString call. Logout removes the cache entry that the session check relies on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Reflection;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Resources;
using System.Globalization;

public partial class Masters_TA_Page_Template : System.Web.UI.MasterPage
{
    cls_Common objCommon = new cls_Common();
    /// <summary>
    /// Only assigned during a first (non-postback) load, in Page_Load and again in loadMenu, so
    /// code that runs on a postback must create it before use.
    /// </summary>
    System.Resources.ResourceManager rm;
    LoginListEventData loginList = new LoginListEventData();
    EmployeeEventData ObjEmployeeEventData = new EmployeeEventData();
    DataSet ds_Image = new DataSet();

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["EmployeeId"] != null)
        {
            // The cached value is a comma-separated string whose third field is compared with the
            // current SessionID; Convert.ToString turns a missing entry into an empty string,
            // which redirects.
            string key = Convert.ToString(Cache[Session["EmployeeId"].ToString().ToUpper()]);
            if (key == null || key == string.Empty)
            {
                // Response.Redirect ends the request here, so nothing below runs for a session
                // without a cache entry.
                Response.Redirect("index.aspx");
            }
            else
            {
                string Value = Convert.ToString(Cache[Session["EmployeeId"].ToString().ToUpper()]);
                string[] ArrValue = Value.Split(',');
                // ArrValue[2] needs at least three comma-separated fields; a shorter value throws
                // IndexOutOfRangeException.
                string sessionId = ArrValue[2].ToString();            
                if (Session.SessionID != sessionId)
                {
                    Response.Redirect("index.aspx");
                }
            }
        }

        // Runs even when EmployeeId is absent from the session; a missing or empty user name alone
        // also sends the request to the login page.
        if (Session["user"] == null || Session["user"].ToString() == "")
            Response.Redirect("Index.aspx");
        else
        {
            // Names over 15 characters are cut for display, and the full name is kept in the
            // tooltip; a 20-character name shows its first 15 characters plus "...". Both labels
            // always get the same text.
            if (Convert.ToString(Session["user"]).Length > 15)
            {
                lbl_user.Text = Convert.ToString(Session["user"]).Substring(0, 15) + "...";
                lbl_User2.Text = lbl_user.Text;
                lbl_user.ToolTip = Convert.ToString(Session["user"]);
                lbl_User2.ToolTip = Convert.ToString(Session["user"]);
            }
            else
            {
                lbl_user.Text = Convert.ToString(Session["user"]);
                lbl_user.ToolTip = Convert.ToString(Session["user"]);
                lbl_User2.Text = Convert.ToString(Session["user"]);
                lbl_User2.ToolTip = Convert.ToString(Session["user"]);
            }
        }

        if (!IsPostBack)
        {
            // The menu HTML is built once per session and then reused from Session["TopMenu"];
            // removing that key makes the next first load rebuild it.
            if (Convert.ToString(Session["TopMenu"]) != string.Empty)
                MainMenu.InnerHtml = Convert.ToString(Session["TopMenu"]);
            else
                loadMenu();

            System.Globalization.CultureInfo ci;
            string strCurrentCultur = Convert.ToString(Session["Session_ActiveLanguage"]);
            // The session's language value is used as the resource base name, such as
            // Resources.Resource_AR, looked up in the App_GlobalResources assembly; the thread's
            // current culture picks the string variant.
            rm = new ResourceManager(strCurrentCultur, Assembly.Load("App_GlobalResources"));
            ci = System.Threading.Thread.CurrentThread.CurrentCulture;
            LoadStrings(ci);

            // The localized logout prompt is placed inside a confirm() call; when it returns
            // false, the click does not post back to lbtn_logout_Click.
            lbtn_logout.OnClientClick = "javascript:return confirm('" + rm.GetString("Alert_Logout", ci) + "');";
        }
    }
    /// <summary>
    /// Builds the nested side menu as one HTML string in MainMenu.InnerHtml. getUserMenu with
    /// parent 0 gives the top-level items, and each item's pageid gives its children. getReportMenu
    /// supplies report entries nested under a child whose pageId equals a row's ParentIdForSubMenu.
    /// Display names are resource keys resolved through rm. The result is stored in the session for
    /// reuse, and the year label is set from Cache["ActiveYearSetting"].
    /// </summary>
    private void loadMenu()
    {
        string lstrcon = Convert.ToString(Cache["ActiveYearSetting"]);

        string strCurrentCultur = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(strCurrentCultur, Assembly.Load("App_GlobalResources"));
        System.Globalization.CultureInfo ci;
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;

        string DemoPath = string.Empty;
        // DemoPath stays empty unless the session names the Standard or Express edition; it is
        // passed to the menu queries.
        if (this.Session["Demo"] != null)
        {
            if (this.Session["Demo"].ToString() == "Standard")//For Standard Version
            {
                DemoPath = "Standard";
            }
            else if (this.Session["Demo"].ToString() == "Express")//For Express Version
            {
                DemoPath = "Express";
            }
        }

        cls_Common objCommon = new cls_Common();
        DataSet ds = new DataSet();
        DataSet ds1 = new DataSet();
        DataSet ds2 = new DataSet();
        DataSet ds3 = new DataSet();
        int i, j, k = 0;
        int c = 1;
        // The Arabic resource set gets markup with the hasmore and dropdown classes and no icons;
        // every other language gets the treeview markup with Css icons and arrow icons.
        if (strCurrentCultur == "Resources.Resource_AR")
        {
            MainMenu.InnerHtml = "<ul class='sidebar-menu' id='MainMenu' runat='server'>";

            MainMenu.InnerHtml = "<ul class='treeview-menu'>";
            // A userGroup_Id of 0, or a missing one (Convert.ToInt32 of null is 0), adds no menu
            // items.
            if (Convert.ToInt32(Session["userGroup_Id"]) != 0)
            {
                ds = objCommon.getUserMenu(0, Convert.ToInt32(Session["userGroup_Id"]), DemoPath);
                for (i = 0; i <= ds.Tables[0].Rows.Count - 1; i++)
                {
                    string displayName = ds.Tables[0].Rows[i]["displayName"].ToString();
                    MainMenu.InnerHtml = MainMenu.InnerHtml + "<li class='hasmore'><a href='" + ds.Tables[0].Rows[i]["path"] + "' title='" + rm.GetString(displayName, ci) + " '><span>" + rm.GetString(displayName, ci) + "</span> </a>";
                    ds1 = objCommon.getUserMenu(Convert.ToInt32(ds.Tables[0].Rows[i]["pageid"]), Convert.ToInt32(Session["userGroup_Id"]), DemoPath);
                    MainMenu.InnerHtml += "<ul class='treeview-menu'>";

                    for (k = 0; k <= ds1.Tables[0].Rows.Count - 1; k++)
                    {
                        string displayName1 = ds1.Tables[0].Rows[k]["displayName"].ToString();
                        string[] Mainpath = ds.Tables[0].Rows[i]["path"].ToString().Split("/".ToCharArray());
                        // Children with a path become links; children without one are rendered as
                        // anchors with no href.
                        if (ds1.Tables[0].Rows[k]["path"].ToString() != string.Empty)
                        {
                            MainMenu.InnerHtml = MainMenu.InnerHtml + "<li class='hasmore'><a href='" + ds1.Tables[0].Rows[k]["path"] + "' title='" + rm.GetString(displayName1, ci) + " '>" + rm.GetString(displayName1, ci) + " </a>";
                        }
                        else
                        {
                            MainMenu.InnerHtml = MainMenu.InnerHtml + "<li class='hasmore'><a title='" + rm.GetString(displayName1, ci) + " '><span class='nav-arrow'>" + rm.GetString(displayName1, ci) + " </span></a>";

                        }
                        //Add For Reports Menu
                        ds2 = objCommon.getReportMenu("ReportsMenu", Convert.ToInt32(Session["userGroup_Id"]));
                        // ds2 holds the group's ReportsMenu rows. Only rows whose
                        // ParentIdForSubMenu equals this child's pageId add a nested list, whose
                        // entries come from getReportMenu queried with that id.
                        for (j = 0; j <= ds2.Tables[0].Rows.Count - 1; j++)
                        {
                            if (ds1.Tables[0].Rows[k]["pageId"].ToString() == ds2.Tables[0].Rows[j]["ParentIdForSubMenu"].ToString())
                            {
                                ds3 = objCommon.getReportMenu(ds2.Tables[0].Rows[j]["ParentIdForSubMenu"].ToString(), Convert.ToInt32(Session["userGroup_Id"]));
                                MainMenu.InnerHtml += "<ul class='dropdown'>";
                                for (int l = 0; l <= ds3.Tables[0].Rows.Count - 1; l++)
                                {
                                    string displayName2 = ds3.Tables[0].Rows[l]["displayName"].ToString();
                                    MainMenu.InnerHtml = MainMenu.InnerHtml + "<li class='hasmore'><a href='" + ds3.Tables[0].Rows[l]["path"] + "' title='" + rm.GetString(displayName2, ci) + " '>" + rm.GetString(displayName2, ci) + "</a>" + "</li>";
                                }
                                MainMenu.InnerHtml += "</ul>";
                            }
                        }
                        // Closes the child's li after any nested report list, so the list stays
                        // inside that item.
                        MainMenu.InnerHtml += "</li>";

                    }
                    MainMenu.InnerHtml += "</ul>";
                    MainMenu.InnerHtml += "</li>";
                    ds1.Dispose();
                    c += 1;

                }
            }
            MainMenu.InnerHtml += "</ul>";
            MainMenu.InnerHtml += "</div>";
        }
        else
        {
            if (Convert.ToInt32(Session["userGroup_Id"]) != 0)
            {
                ds = objCommon.getUserMenu(0, Convert.ToInt32(Session["userGroup_Id"]), DemoPath);
                for (i = 0; i <= ds.Tables[0].Rows.Count - 1; i++)
                {
                    string displayName = ds.Tables[0].Rows[i]["displayName"].ToString();
                    // The top-level li id is the raw displayName rather than its translation, and
                    // the Css column supplies the icon class.
                    MainMenu.InnerHtml = MainMenu.InnerHtml + "<li class='treeview' id='" + ds.Tables[0].Rows[i]["displayName"].ToString() + "'><a href='" + ds.Tables[0].Rows[i]["path"] + "' title='" + rm.GetString(displayName, ci) + " '><i class='" + ds.Tables[0].Rows[i]["Css"] + "'></i><span>" + rm.GetString(displayName, ci) + "</span><i class='fa fa-angle-left pull-right'></i> </a>";
                    ds1 = objCommon.getUserMenu(Convert.ToInt32(ds.Tables[0].Rows[i]["pageid"]), Convert.ToInt32(Session["userGroup_Id"]), DemoPath);
                    MainMenu.InnerHtml += "<ul class='treeview-menu'>";

                    for (k = 0; k <= ds1.Tables[0].Rows.Count - 1; k++)
                    {
                        string displayName1 = ds1.Tables[0].Rows[k]["displayName"].ToString();
                        string Css1 = ds1.Tables[0].Rows[k]["Css"].ToString();
                        string[] Mainpath = ds.Tables[0].Rows[i]["path"].ToString().Split("/".ToCharArray());
                        if (ds1.Tables[0].Rows[k]["path"].ToString() != string.Empty)
                        {
                            MainMenu.InnerHtml = MainMenu.InnerHtml + "<li id='" + displayName1 + "'><a href='" + ds1.Tables[0].Rows[k]["path"] + "' title='" + rm.GetString(displayName1, ci) + " '><i class='" + ds1.Tables[0].Rows[k]["Css"] + "'></i>" + rm.GetString(displayName1, ci) + " </a>";

                        }
                        else
                        {
                            MainMenu.InnerHtml = MainMenu.InnerHtml + "<li id='" + displayName1 + "'><a title='" + rm.GetString(displayName1, ci) + " '><i class='" + Css1 + "'></i>" + rm.GetString(displayName1, ci) + " <i class='fa fa-angle-left pull-right'></i></a>";

                        }
                        //Add For Reports Menu
                        ds2 = objCommon.getReportMenu("ReportsMenu", Convert.ToInt32(Session["userGroup_Id"]));
                        for (j = 0; j <= ds2.Tables[0].Rows.Count - 1; j++)
                        {
                            if (ds1.Tables[0].Rows[k]["pageId"].ToString() == ds2.Tables[0].Rows[j]["ParentIdForSubMenu"].ToString())
                            {
                                ds3 = objCommon.getReportMenu(ds2.Tables[0].Rows[j]["ParentIdForSubMenu"].ToString(), Convert.ToInt32(Session["userGroup_Id"]), DemoPath);
                                // The nested report list takes the child's display name as its id.
                                MainMenu.InnerHtml += "<ul class='treeview-menu' id='" + ds1.Tables[0].Rows[k]["displayname"].ToString() + "'>";
                                for (int l = 0; l <= ds3.Tables[0].Rows.Count - 1; l++)
                                {
                                    string displayName2 = ds3.Tables[0].Rows[l]["displayName"].ToString();
                                    MainMenu.InnerHtml = MainMenu.InnerHtml + "<li class='active' id='" + displayName2 + "'><a href='" + ds3.Tables[0].Rows[l]["path"] + "' title='" + rm.GetString(displayName2, ci) + " '>" + rm.GetString(displayName2, ci) + "</a>" + "</li>";
                                }
                                MainMenu.InnerHtml += "</ul>";
                            }
                        }
                        MainMenu.InnerHtml += "</li>";
                    }
                    MainMenu.InnerHtml += "</ul>";
                    MainMenu.InnerHtml += "</li>";
                    ds1.Dispose();
                    c += 1;

                }
            }
        }

        
        ds.Clear();
        ds.Dispose();
        // Both keys get the same HTML; Page_Load reads TopMenu on later first loads instead of
        // calling loadMenu.
        Session["TopMenu"] = MainMenu.InnerHtml;
        Session["TopMenuPrevious"] = MainMenu.InnerHtml;

        // A missing or empty year setting blanks the year value and leaves lblYear without
        // resource text.
        if (lstrcon != null && lstrcon != "")
        {
            lblYear.Text = rm.GetString("Year", ci);
            lblYearData.Text = lstrcon;
            {
                // Full month names are shortened to three letters, so "April - March" becomes "Apr
                // - Mar"; each name is checked separately, so a range naming two months has both
                // shortened.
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



        }
        else
        {
            lblYearData.Text = string.Empty;
        }
    }
    /// <summary>
    /// Needs rm to be assigned first; Page_Load creates it just before calling this.
    /// </summary>
    void LoadStrings(System.Globalization.CultureInfo ci)
    {
        
        lbl_Login.Text = rm.GetString("Login", ci);
        
        lbtn_logout.Text = rm.GetString("btn_Logout", ci);
    }

    /// <summary>
    /// The logout time is recorded and the cache entry removed only when the cache still holds this
    /// employee's entry. Removing it makes the Page_Load check redirect any session that still
    /// carries this EmployeeId. The session is cleared whenever EmployeeId exists, and the redirect
    /// to Index.aspx happens in every case.
    /// </summary>
    protected void lbtn_logout_Click(object sender, EventArgs e)
    {
        if (Session["EmployeeId"] != null)
        {
            string user = Session["EmployeeId"].ToString();
            string key = Convert.ToString(Cache[Session["EmployeeId"].ToString().ToUpper()]);
            if (key != null && key != string.Empty)
            {

                ObjEmployeeEventData.InsertUpdateLastLogout(user);
                HttpContext.Current.Cache.Remove(Session["EmployeeId"].ToString().ToUpper());
            }
            Session.Clear();
        }
        HttpContext.Current.Response.Redirect("../Index.aspx");
    }
}
