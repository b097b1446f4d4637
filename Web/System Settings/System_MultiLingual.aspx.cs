/*
 * Lets the signed-in employee choose the language the application uses for them and stores that
 * choice. Every request rebuilds a ResourceManager from the resource name kept in
 * Session["Session_ActiveLanguage"]. On first load the page localizes its labels, checks modify
 * rights, binds the language list, preselects the employee's saved language and hands localized
 * alert texts to client script. Saving writes the choice, evicts the employee's cache entry and
 * clears the whole session before redirecting, so the new language takes effect on the next
 * sign-in. GenerateMenu rebuilds the top and left menu HTML into session strings from the same
 * resource manager.
 */
#region NameSpaces
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Resources;
using System.Threading;
using System.Collections.Generic;
#endregion


public partial class System_Settings_System_MultiLingual : Base.BasePage
{
    #region Variable Declaration

    /// <summary>
    /// Set on every request from the session's resource name, and used by every GetString call on
    /// the page, so it must be built before LoadStrings, fillLanguage or the save handler read
    /// text.
    /// </summary>
    private ResourceManager rm;
    private string source_Language;
    private System.Globalization.CultureInfo ci;

    MultiLingualEventData objMultiLingualEventData = new MultiLingualEventData();
    DataSet ds_MultiLingual = new DataSet();

    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();

    cls_Common objCommon = new cls_Common();

    #endregion

    #region Base Method For Page Load

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        if (!Page.IsPostBack)
        {
            // Runs only on the first load; the same 75 is passed to checkRights in UserRights.
            CheckPages(0);
            objCommon.menu("Configuration", "75");
        }
        source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new System.Resources.ResourceManager(source_Language, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        // Copies the active resource set's "Direction" entry into the session on every request,
        // postbacks included.
        Session["Direction"] = rm.GetString("Direction", ci);      
        // Order matters: LoadStrings relabels the placeholder item before binding, UserRights may
        // redirect before any data is loaded, and setActiveLanguage can only select a value once
        // fillLanguage has bound the items.
        if (Page.IsPostBack == false)
        {
            LoadStrings(ci);
            UserRights();
            fillLanguage();
            setActiveLanguage(Convert.ToInt32(Session["EmpAutoID"]));
            ddlLanguage.Focus();
            
            string strSetAlert = "";
            strSetAlert += "<script language='javascript'>";
            // The three localized texts are handed to SetAlertMessages so the client-side check
            // shows messages in the current language.
            strSetAlert = strSetAlert + "SetAlertMessages('" + rm.GetString("Alert_SelectLanguage") + "','" + rm.GetString("Alert_Selectedlanguagealreadycurrentlanguage") + "','" + rm.GetString("Alert_AreyousurechangeLanguage") + "');";
            strSetAlert += "</script>";
            Page.RegisterStartupScript("SetAlertMessages", strSetAlert);
            // The client function's return value decides whether the postback happens; returning
            // false cancels the save.
            btn_Save.OnClientClick = "javascript:return MultiLingualValidation();";
        }
    }
    #endregion


    #region Load Text Strings in Language conversion

    private void LoadStrings(System.Globalization.CultureInfo ci)
    {
        lbl_Header.Text = rm.GetString("SystemSettings_MultiLingualSelection", ci);
        btn_Save.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        lbl_Language.Text = rm.GetString("SystemSettings_MultiLingual_Language", ci);
        // Index 0 must already exist when this runs, because Page_Load calls it before
        // fillLanguage binds the list.
        ddlLanguage.Items[0].Text = rm.GetString("Select", ci);
        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
    }

    #endregion

    #region Save Event

    protected void btn_Save_Click(object sender, EventArgs e)
    {
        // Needs a real language selected: the placeholder's value is its own text, which
        // Convert.ToInt32 cannot parse, so the client check must stop that case.
        objMultiLingualEventData.InsertorUpdateEmployeeLingual(Convert.ToInt32(ddlLanguage.SelectedItem.Value), Convert.ToInt32(Session["EmpAutoID"]));
        // The cache key is the upper-cased EmployeeId, removed so data cached under the old
        // language is not served again.
        HttpContext.Current.Cache.Remove(Convert.ToString(Session["EmployeeId"]).ToUpper());
        // Drops every session value, including the active language and menus; rm was built earlier
        // in the request, so the success message below still comes out in the old language.
        Session.Clear();

        string errMsg;
        errMsg = rm.GetString("LanguageSettings_SavedSuccess");
        MessageWithRedirect(errMsg, "../Index.aspx");
    }

    #endregion

    #region Page Method for Menu Generation

    /// <summary>
    /// Each section calls getUserMenu with a section number (0 top, 1 to 5 left menus), the group
    /// id and the Demo flag; every returned row's displayName is a resource key used as both link
    /// text and title, and path is the link target. The top menu prefixes paths with "../" and
    /// follows each link with a separator cell, so two rows give four cells after the leading
    /// spacer.
    /// </summary>
    protected void GenerateMenu()
    {
        // Emptied first so a failure partway leaves blank menus instead of the previous
        // language's.
        Session["TopMenu"] = "";
        Session["MasterLeftMenu"] = "";
        Session["OrgLeftMenu"] = "";
        Session["ReportLeftMenu"] = "";
        Session["SystemLeftMenu"] = "";
        Session["TransLeftMenu"] = "";

        // These locals hide the fields of the same names, but rm is still the field and is
        // overwritten here.
        System.Globalization.CultureInfo ci;
        string source_Language;

        source_Language = System.Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new System.Resources.ResourceManager(source_Language, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;

        // Stays empty unless the session holds exactly "Standard"; the value goes unchanged to
        // every getUserMenu call.
        string Demo = string.Empty; //added to find whether is it demo or normal version
        if (Session["Demo"] != null && Session["Demo"].ToString() == "Standard")
        {
            Demo = "Standard";
        }

        cls_Common objCommon = new cls_Common();
        DataSet dsMenus = new DataSet();

        //Top Menu
        Session["TopMenu"] = "<table border='0' cellpadding=0 cellspacing=0><tr><td width'10'>&nbsp;</td>";
        // A group id of 0 gets only the empty table wrapper for the top menu.
        if (Convert.ToInt16(Session["userGroup_Id"]) != 0)
        {
            dsMenus = objCommon.getUserMenu(0, Convert.ToInt16(Session["userGroup_Id"]), Demo);
            for (int i = 0; i <= dsMenus.Tables[0].Rows.Count - 1; i++)
            {
                string storeDisplayName = Convert.ToString(dsMenus.Tables[0].Rows[i]["displayName"]);
                Session["TopMenu"] = Session["TopMenu"] + "<td align='center'><a href='../" + dsMenus.Tables[0].Rows[i]["path"] +
                          "' title='" + rm.GetString(storeDisplayName, ci) + " '>" + rm.GetString(storeDisplayName, ci) + " </a></td>";
                Session["TopMenu"] = Session["TopMenu"] + "<td width='15' align='center'>|</td>";
            }
        }
        Session["TopMenu"] = Session["TopMenu"] + "</tr></table>";
        // Cleared and disposed before the variable is reassigned to the next section's result.
        dsMenus.Clear();
        dsMenus.Dispose();

        //Master Menu
        dsMenus = objCommon.getUserMenu(1, Convert.ToInt16(Session["userGroup_Id"]), Demo);
        Session["MasterLeftMenu"] = "<span class='LeftMenuHeader'>" + rm.GetString("Menu_Masters", ci) + "</span>";
        for (int i = 0; i <= dsMenus.Tables[0].Rows.Count - 1; i++)
        {
            string storeDisplayName = Convert.ToString(dsMenus.Tables[0].Rows[i]["displayName"]);
            Session["MasterLeftMenu"] = Session["MasterLeftMenu"] + "<a class='leftMenu' href='" + dsMenus.Tables[0].Rows[i]["path"] +
                   "' title='" + rm.GetString(storeDisplayName, ci) + " '>" + rm.GetString(storeDisplayName, ci) + " </a>";
        }
        dsMenus.Clear();
        dsMenus.Dispose();

        //Transations Menu
        dsMenus = objCommon.getUserMenu(2, Convert.ToInt16(Session["userGroup_Id"]), Demo);
        Session["TransLeftMenu"] = "<span class='LeftMenuHeader'>" + rm.GetString("Menu_Transactions", ci) + "</span>";
        for (int i = 0; i <= dsMenus.Tables[0].Rows.Count - 1; i++)
        {
            string storeDisplayName = Convert.ToString(dsMenus.Tables[0].Rows[i]["displayName"]);
            Session["TransLeftMenu"] = Session["TransLeftMenu"] + "<a class='leftMenu' href='" + dsMenus.Tables[0].Rows[i]["path"] +
                   "' title='" + rm.GetString(storeDisplayName, ci) + " '>" + rm.GetString(storeDisplayName, ci) + " </a>";
        }
        dsMenus.Clear();
        dsMenus.Dispose();

        //Reports
        dsMenus = objCommon.getUserMenu(3, Convert.ToInt16(Session["userGroup_Id"]), Demo);
        Session["ReportLeftMenu"] = "<span class='LeftMenuHeader'>" + rm.GetString("Menu_Reports", ci) + "</span>";
        for (int i = 0; i <= dsMenus.Tables[0].Rows.Count - 1; i++)
        {
            string storeDisplayName = Convert.ToString(dsMenus.Tables[0].Rows[i]["displayName"]);
            Session["ReportLeftMenu"] = Session["ReportLeftMenu"] + "<a class='leftMenu' href='" + dsMenus.Tables[0].Rows[i]["path"] +
                   "' title='" + rm.GetString(storeDisplayName, ci) + " '>" + rm.GetString(storeDisplayName, ci) + " </a>";
        }
        dsMenus.Clear();
        dsMenus.Dispose();

        //Organization 
        dsMenus = objCommon.getUserMenu(4, Convert.ToInt16(Session["userGroup_Id"]), Demo);
        Session["OrgLeftMenu"] = "<span class='LeftMenuHeader'>" + rm.GetString("Menu_Org_Settings", ci) + "</span>";
        for (int i = 0; i <= dsMenus.Tables[0].Rows.Count - 1; i++)
        {
            string storeDisplayName = Convert.ToString(dsMenus.Tables[0].Rows[i]["displayName"]);
            Session["OrgLeftMenu"] = Session["OrgLeftMenu"] + "<a class='leftMenu' href='" + dsMenus.Tables[0].Rows[i]["path"] +
                "' title='" + rm.GetString(storeDisplayName, ci) + " '>" + rm.GetString(storeDisplayName, ci) + " </a>";
        }
        dsMenus.Clear();
        dsMenus.Dispose();

        //Configuration
        dsMenus = objCommon.getUserMenu(5, Convert.ToInt16(Session["userGroup_Id"]), Demo);
        Session["SystemLeftMenu"] = "<span class='LeftMenuHeader'>" + rm.GetString("Menu_System_Settings", ci) + "</span>";
        for (int i = 0; i <= dsMenus.Tables[0].Rows.Count - 1; i++)
        {
            string storeDisplayName = Convert.ToString(dsMenus.Tables[0].Rows[i]["displayName"]);
            Session["SystemLeftMenu"] = Session["SystemLeftMenu"] + "<a class='leftMenu' href='" + dsMenus.Tables[0].Rows[i]["path"] +
              "' title='" + rm.GetString(storeDisplayName, ci) + " '>" + rm.GetString(storeDisplayName, ci) + " </a>";
        }
        dsMenus.Clear();
        dsMenus.Dispose();
    }

    #endregion

    #region Methods

    /// <summary>
    /// Reads the system's active language, which must return at least one row, and builds the
    /// resource base name by prefixing "Resources.": a Resource_File_Name of "Lang_X" gives
    /// "Resources.Lang_X". The name is stored in the session and the labels are reloaded with it.
    /// </summary>
    private void getActiveLanguage()
    {
        ds_MultiLingual = objMultiLingualEventData.GetActiveLanguageDetails();
        Session["Session_ActiveLanguage"] = "";
        source_Language = "Resources." + Convert.ToString(ds_MultiLingual.Tables[0].Rows[0]["Resource_File_Name"]);
        Session["Session_ActiveLanguage"] = source_Language;
        rm = new System.Resources.ResourceManager(source_Language, System.Reflection.Assembly.Load("App_GlobalResources"));
        System.Globalization.CultureInfo ci = Thread.CurrentThread.CurrentCulture;
        LoadStrings(ci);
    }

    /// <summary>
    /// Binds Language_Name as text and Language_Id as value; the placeholder is inserted after
    /// DataBind because binding replaces the existing items.
    /// </summary>
    private void fillLanguage()
    {
        ds_MultiLingual = objMultiLingualEventData.GetLanguageDetails();
        ddlLanguage.DataSource = ds_MultiLingual;
        ddlLanguage.DataTextField = "Language_Name";
        ddlLanguage.DataValueField = "Language_Id";
        ddlLanguage.DataBind();
        ddlLanguage.Items.Insert(0, rm.GetString("Select", ci));
        // Only the dropdown keeps the bound data, so the DataSet rows are no longer needed.
        ds_MultiLingual.Clear();

        // Each item gets a title equal to its text, so the full name shows on hover.
        foreach (System.Web.UI.WebControls.ListItem style in ddlLanguage.Items)
            style.Attributes.Add("title", style.Text);
    }

    /// <summary>
    /// With a saved row, that Language_Id is selected and must be present in the list, since
    /// assigning SelectedValue to a missing value throws; with no table or no row, value "1" is
    /// selected and the hidden field gets 2.
    /// </summary>
    private void setActiveLanguage(int EmpID)
    {
        ds_MultiLingual = objMultiLingualEventData.GetEmployeeLingual(EmpID);
        if (ds_MultiLingual.Tables.Count > 0)
        {
            if (ds_MultiLingual.Tables[0].Rows.Count > 0)
            {
                ddlLanguage.SelectedValue = Convert.ToString(ds_MultiLingual.Tables[0].Rows[0]["Language_Id"]);
                // Stores the selected index, which counts the placeholder at 0, so the first real
                // language is index 1.
                hdnLanguage.Value = Convert.ToString(ddlLanguage.SelectedIndex);
            }
            else
            {
                ddlLanguage.SelectedValue = Convert.ToString(1);
                hdnLanguage.Value = Convert.ToString(2);
            }
        }
        else
        {
            ddlLanguage.SelectedValue = Convert.ToString(1);
            hdnLanguage.Value = Convert.ToString(2);
        }
    }

    /// <summary>
    /// No row for modifyPrv on 75 sends the user away; Response.Redirect ends the response, so the
    /// list is never filled.
    /// </summary>
    private void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(75, Convert.ToInt32(Session["userGroup_Id"]), "modifyPrv");
        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("SystemLandingPage.aspx");
        }
    }

    #endregion
}
