/*
 * Lists the users who have login entries in the application cache and lets a user with delete
 * rights log the selected ones out. Every request rebuilds a table from the cache and binds it to
 * the grid. The table is therefore already filled when the logout click handler reads it later in
 * the same request. The handler takes the comma-separated ids from a hidden field, records a
 * logout for each id still cached and removes its cache entry. If the current user logged themself
 * out, the browser goes to the index page.
 */
using System;
using System.Collections;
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
using DevExpress.Web;

public partial class Organization_Settings_LoginList : Base.BasePage
{
    LoginListEventData loginList = new LoginListEventData();

    EmployeeEventData ObjEmployeeEventData = new EmployeeEventData();

    LeaveEventData objLeave = new LeaveEventData();

    Cls_CheckUser objCheckUser = new Cls_CheckUser();

    DataSet ds_Checkuser = new DataSet();

    /// <summary>
    /// Filled by LoadLoginList on every request; btn_Logout_Click looks up concurrent ids in it, so
    /// it must be loaded before control events run.
    /// </summary>
    DataTable dtLoginList = new DataTable();

    cls_Common objCommon = new cls_Common();

    /// <summary>
    /// Set in Page_Load before any method that reads localized strings, including LoadLoginList.
    /// </summary>
    ResourceManager rm;
    CultureInfo ci;

    #region page_load
    //Page Load
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        grv_LoginList.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);
        string strLanguageName = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The resource base name comes from the session's active language, so strings follow each
        // user's chosen language.
        rm = new System.Resources.ResourceManager(strLanguageName, Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        if (!Page.IsPostBack)
        {
            CheckPages(0);
            objCommon.menu("Others", "72");
            LoadStrings(ci);
            string strCommand = String.Empty;
            strCommand += "<script language='javascript'>";
             // Passes the localized logout confirmation text and the nothing-selected text to the
             // client-side SetAlertMessages function.
             strCommand +="SetAlertMessages('" + rm.GetString("Alert_SureToLogout", ci) + "','" + rm.GetString("Alert_SelectUserIdsToLogout", ci) + "');";
            strCommand += "</script>";
            Page.RegisterStartupScript("SetAlertMessages", strCommand);
            btn_Logout.Focus();
            UserRights();
        }
       
        // Runs on postbacks too, so dtLoginList is filled before btn_Logout_Click reads it.
        LoadLoginList();
    }
    #endregion

    #region btn_Logout_Click
    //Logout Button Click
    protected void btn_Logout_Click(object sender, EventArgs e)
    {
        string sScript = String.Empty;
        // With nothing selected, the loop is skipped and the page reloads with the success alert.
        if (hdnSelectRow.Value != string.Empty)
        {
            //Log Out
            string[] arrlist = objLeave.commaStringToArray(hdnSelectRow.Value);

            string sConcurrentId = "", Id = "";
            for (int i = 0; i < arrlist.Length; i++)
            {
                // The id is lowercased, but the RowFilter match is case-insensitive under the
                // DataTable default. Quotes are doubled so an id cannot break the filter
                // expression, and an unmatched id is used as its own concurrent id.
                Id = arrlist[i].ToString().ToLower();
                dtLoginList.DefaultView.RowFilter = "UserId ='" + Id.Replace("'", "''") + "'";
                sConcurrentId = dtLoginList.DefaultView.Count > 0 ? dtLoginList.DefaultView[0]["ConcurrentUserId"].ToString() : Id;
                // Cache keys are read in upper case; Convert.ToString turns a missing entry into
                // an empty string, so a logout is recorded only for ids still cached.
                string str = Convert.ToString(Cache[sConcurrentId.ToUpper()]);
                if (str != null && str != string.Empty)
                {
                    ObjEmployeeEventData.UpdateLastLogout(Id);
                    HttpContext.Current.Cache.Remove(Id.ToUpper());
                }
                if (Id == Session["EmployeeId"].ToString())
                {
                    sScript = "alert('" + rm.GetString("Alert_Logged_Out_Successfully", ci) + "');" + "location.replace('../Index.aspx');";
                }
            }
        }
        // The script text acts as a flag: it equals the index-page script only when the current
        // user was among those logged out, and only then is the session cleared.
        if (sScript == "alert('" + rm.GetString("Alert_Logged_Out_Successfully", ci) + "');" + "location.replace('../Index.aspx');")
        {
            Session.Clear();
        }
        else
        {
            sScript = "alert('" + rm.GetString("Alert_Logged_Out_Successfully", ci) + "');" + "location.replace('LoginList.aspx');";
        }
        Page.ClientScript.RegisterStartupScript(GetType(), "alertBox", sScript, true);
    }
    #endregion

    #region Loadstrings
    //To load strings based on language selected
    private void LoadStrings(System.Globalization.CultureInfo ci)
    {
        lbl_HeaderLoginList.Text = rm.GetString("Org_Login_List", ci);
        btn_Logout.Text = "&nbsp;&nbsp;" + (rm.GetString("btn_Logout", ci)); 
        // Captions are set by column position, so reordering the grid's columns means changing
        // these indices.
        grv_LoginList.Columns[5].Caption = rm.GetString("email_Status", ci);
        grv_LoginList.Columns[2].Caption = rm.GetString("User_Id", ci);
        grv_LoginList.Columns[1].Caption = rm.GetString("lbl_ConcurrentUserId", ci);
        grv_LoginList.Columns[3].Caption = rm.GetString("IP_Address", ci);
        grv_LoginList.Columns[4].Caption = rm.GetString("Login_Time", ci);
    }
    #endregion

    #region LoadLoginList
    private void LoadLoginList()
    {
        string strValue;
        // Columns are added on each call, so calling this twice on the same table would throw a
        // duplicate-name error.
        DataColumn dtcConcurrentUserId = new DataColumn("ConcurrentUserId");
        DataColumn dtcUserId = new DataColumn("UserId");
        DataColumn dtcIpAddress = new DataColumn("IpAddress");
        DataColumn dtcLoginTime = new DataColumn("LoginTime");
        DataColumn dtcStatus = new DataColumn("Status");

        dtLoginList.Columns.Add(dtcConcurrentUserId);
        dtLoginList.Columns.Add(dtcUserId);
        dtLoginList.Columns.Add(dtcIpAddress);
        dtLoginList.Columns.Add(dtcLoginTime);
        dtLoginList.Columns.Add(dtcStatus);

        DataRow dtrLoginList;
        DictionaryEntry de = new DictionaryEntry();

        // Enumerating the cache yields DictionaryEntry items whose keys are the logged-in ids.
        foreach (object ob in Cache)
        {
            de = (DictionaryEntry)ob;
            // This key holds a setting, not a login, so it is skipped.
            if (de.Key.ToString() != "ActiveYearSetting")
            {
                strValue = de.Value.ToString();
                string[] strParameter = strValue.Split(',');
               
                if (strParameter.Length > 1)
                {
                    dtrLoginList = dtLoginList.NewRow();

                    // Both id columns get the cache key, which is why the logout lookup by UserId
                    // finds the same key.
                    dtrLoginList["ConcurrentUserId"] = de.Key.ToString();
                    dtrLoginList["UserId"] = de.Key.ToString();
                    dtrLoginList["IpAddress"] = strParameter[0].ToString();
                    dtrLoginList["LoginTime"] = strParameter[1].ToString();
                    dtrLoginList["Status"] = rm.GetString("LoginListStatus", ci);

                    dtrLoginList.EndEdit();

                    dtLoginList.Rows.Add(dtrLoginList);
                }
            }
        }

        grv_LoginList.DataSource = dtLoginList;
        grv_LoginList.DataBind();
    }
    #endregion

    #region UserRights
    public void UserRights()
    {
        try
        {
            // Rights are read for page 72 and the session's user group; the first row decides.
            ds_Checkuser = objCheckUser.checkRights(72, Convert.ToInt32(Session["userGroup_Id"]), "");

            if (ds_Checkuser.Tables[0].Rows.Count > 0)
            {
                //View
                if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] != System.DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 0)
                {
                    Response.Redirect("OrganizationLandingPage.aspx");

                }

                //Delete
                if (ds_Checkuser.Tables[0].Rows[0]["deletePrv"] != System.DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["deletePrv"]) == 1)
                {
                    btn_Logout.Visible = true;
                }
                else
                {
                    btn_Logout.Visible = false;
                }
            }
            else
            {
                Response.Redirect("OrganizationLandingPage.aspx");
            }
        }
        catch (System.Threading.ThreadAbortException)
        {
            throw;
        }
        catch
        {
            btn_Logout.Visible = false;
            Response.Redirect("OrganizationLandingPage.aspx");
        }

    }
    #endregion
    #region grv_LoginList_HtmlRowCreated
    protected void grv_LoginList_HtmlRowCreated(object sender, ASPxGridViewTableRowEventArgs e)
    {
    }
    #endregion
}
