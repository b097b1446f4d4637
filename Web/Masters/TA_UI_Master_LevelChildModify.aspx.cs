/*
 * Edits an existing child organisation level. On the first request it binds the time-zone list,
 * reads the record named by the chID query value and fills the form. On save it checks the logo,
 * the level rule and that the name is unique, then writes the record back. Session keys carry
 * state between these steps: orgLevelid, levelid and parentLevelId are set during loading and read
 * by btn_save_Click. Every request first checks modify rights, loads localized labels and alert
 * script, and builds the mandatory-field label from the parent-level count. A successful save
 * clears those keys, rebuilds Session["OrgLevels"] and returns to the details page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Resources;
using System.Globalization;
using System.Threading;

public partial class Masters_TA_UI_Master_LevelChildModify : Base.BasePage
{
  
    /// <summary>
    /// Built on each request from the session language name, which is used as the resource base
    /// name inside the App_GlobalResources assembly; ci is the thread culture passed to most
    /// lookups.
    /// </summary>
    System.Resources.ResourceManager rm;
    CultureInfo ci;
    private Cls_CheckUser objCheckUser = new Cls_CheckUser();
    private DataSet ds_Checkuser = new DataSet();
    /// <summary>
    /// Logo bytes sent with the update. A new page instance serves each request, so bytes read in
    /// getLevelDetails on the first visit are gone by save time, and btn_save_Click fills this
    /// again.
    /// </summary>
    byte[] Image;
    /// <summary>
    /// Level type id, read from Session["orgLevelid"] on every request; btn_save_Click passes it to
    /// CheckLevelNameUpdate.
    /// </summary>
    int id;
    cls_Common objcommon = new cls_Common();
    /// <summary>
    /// Parent levels of id; only its row count is used, to word the mandatory-field label.
    /// </summary>
    DataSet ds_ParentLevels = new DataSet();
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        String ActiveLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
        // If the session language is missing, Convert.ToString gives an empty base name.
        rm = new System.Resources.ResourceManager(ActiveLanguage, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        LoadStrings(ci);
        string scriptstring;
        scriptstring = "<script language='javascript'>";
        scriptstring += "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
        // These lookups pass no culture, so ResourceManager falls back to the current UI culture
        // rather than ci.
        scriptstring += "SetAlertMessages('" + rm.GetString("Alert_Entervalid") + "','" + rm.GetString("Alert_number") + "','" + rm.GetString("Alert_PhoneNumber") + "','" + rm.GetString("Alert_Entervalidphonenumber") + "','" + rm.GetString("Alert_EntervalidFaxnumber") + "','" + rm.GetString("Alert_EntervalidMobilenumber") + "','" + rm.GetString("Alert_ConfirmSave")  + "');";
        scriptstring += "</script>";
        Page.RegisterStartupScript("SetAlertMessages", scriptstring);
        // Runs before any data is loaded, so a user without modify rights is redirected before the
        // form is filled.
        UserRights();
        // A missing session value converts to 0; values above 32767 make Convert.ToInt16 throw.
        id = Convert.ToInt16(Session["orgLevelid"]);
        objcommon.GetParentLevels_FromLevelID(id);
        ds_ParentLevels = objcommon.GetParentLevels();
        hdnRequestId.Value = Convert.ToString(id);
        LoadUTCTime();
        // With no tid in the query, the label keeps the plain text set in LoadStrings.
        if (Request.QueryString["tid"] != null)
        {
            // A non-numeric tid throws a FormatException here. Only type 1 shows the logo view.
            if (Convert.ToInt32(Request.QueryString["tid"].ToString()) != 1)
            {
                LogoIdView.Visible = false;
                // Example: 3 parent rows give the mandatory text followed by " (3 No.)"; with 0
                // rows the LoadStrings text stays.
                if (ds_ParentLevels.Tables[0].Rows.Count > 0)
                    lbl_Man.Text = "<span style='color: Red'>" + "|" + "</span>" + rm.GetString("IndicatesMandatoryFields", ci) + " (" + Convert.ToString(ds_ParentLevels.Tables[0].Rows.Count)  + " No.)";
            }
            else
            {
                LogoIdView.Visible = true;
                // Type 1 always gets a count, falling back to "(1 No.)" when no parent rows come
                // back.
                if (ds_ParentLevels.Tables[0].Rows.Count > 0)
                    lbl_Man.Text = "<span style='color: Red'>" + "|" + "</span>" + rm.GetString("IndicatesMandatoryFields", ci) + " (" + Convert.ToString(ds_ParentLevels.Tables[0].Rows.Count) + " No.)";
                else
                    lbl_Man.Text = "<span style='color: Red'>" + "|" + "</span>" + rm.GetString("IndicatesMandatoryFields", ci) + " (1 No.)";
            }
        }
        try
        {
            // Expiry in the past plus no-cache and no-store make the browser fetch the page again
            // instead of showing a stored copy.
            Response.Cache.SetExpires(DateTime.UtcNow.AddMinutes(-1));
            Response.Cache.SetCacheability(HttpCacheability.NoCache);
            Response.Cache.SetNoStore();
            if (!IsPostBack)
            {
               // The query tid replaces the session level type, which later requests and the save
               // read.
               this.id = Convert.ToInt16(Request.QueryString["tid"]);
                Session["orgLevelid"] = this.id;
                
                this.txtLevelName.Focus();
                // A chID of 0 or a missing one skips loading, and Session["levelid"] is then not
                // set; the save uses it as the record id.
                int chid = Convert.ToInt16(Request.QueryString["chID"]);
                if(chid!=0)
                {
                    Session["levelid"] = chid;
                    getLevelDetails(chid);
                }
                objcommon.menu("OrgSettings", "6");
            }
        }
        catch (Exception ex)
        {
            throw;
        }

    }
    #region Page Load

    /// <summary>
    /// Binds the time-zone list only on the first request, since view state keeps the items after
    /// that. It also stores the level type in ViewState so the visibility check below works on
    /// postbacks.
    /// </summary>
    void LoadUTCTime()
    {
        DataSet ds = new DataSet();
        org_levelsEventData objLevel = new org_levelsEventData();
        ds = objLevel.GetUTCTimeZone();
        if (!IsPostBack)
        {
            ddlUTCTime.DataSource = ds;
            ddlUTCTime.DataTextField = "CountryName";
            ddlUTCTime.DataValueField = "TimeZoneID";
            ddlUTCTime.DataBind();
            ddlUTCTime.Dispose();
            this.ViewState["orgLevelid"] = Convert.ToInt16(Request.QueryString["tid"]);
        }
       
            // The list and its label are shown only for level type 2. For example, tid=2 shows
            // them and tid=3 hides them.
            if (Convert.ToString(this.ViewState["orgLevelid"]) != "")
            {
                int orgLevelid = Convert.ToInt32(this.ViewState["orgLevelid"]);
                if (orgLevelid == 2)
                {
                    ddlUTCTime.CssClass = "form-control select2 Man-dat";
                    Label2.Visible = true;
                    ddlUTCTime.Visible = true;
                }
                else
                {
                    ddlUTCTime.CssClass = "form-control select2 Man-dat";
                    Label2.Visible = false;
                    ddlUTCTime.Visible = false;
                }

            }
    }

    /// <summary>
    /// Fills the heading and the form for one record. The first query gives the level type name, so
    /// a type named X yields "X - Modify". The second query reads the record by levelid.
    /// </summary>
    protected void getLevelDetails(int levelid)
    {
        org_levelsEventData objLevels = new org_levelsEventData();
        DataSet ds = new DataSet();
         ds = objLevels.selectLevelDetails(Convert.ToInt16(Session["orgLevelid"]), Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["LevelRights"]), Convert.ToInt16(Session["parentLevelId"]));
         if(ds.Tables[0].Rows.Count > 0)
        {
             if (Convert.ToString(ds.Tables[0].Rows[0]["levelName"]) != "")
             {
                 lblHead.Text = Convert.ToString(ds.Tables[0].Rows[0]["levelName"]) + " - Modify";
             }
        }
         // The first result set is only needed for the heading, so it is released before the
         // record query.
         ds.Clear();
         ds.Dispose();
        DataSet ds1 = new DataSet();
        ds1 = objLevels.selectOrgDetails(Convert.ToInt16(levelid));
        if (ds1.Tables[0].Rows.Count > 0)
        {
            if (ds1.Tables[0].Rows[0]["parentId"] != DBNull.Value)
            {
                // The parent id is kept in session because btn_save_Click reads it for the level
                // rule, the name check and the update.
                Session["parentLevelId"] = ds1.Tables[0].Rows[0]["parentId"];
                Session["parentLevelId_modify"] = ds1.Tables[0].Rows[0]["parentId"]; 
            }
            if (ds1.Tables[0].Rows[0]["name"] != DBNull.Value)
            {
                // Name, description, city, state and country are saved HTML-encoded, so they are
                // decoded for editing. The other fields are stored as typed and copied directly.
                txtLevelName.Text = Server.HtmlDecode(Convert.ToString(ds1.Tables[0].Rows[0]["name"]));
            }
            if (ds1.Tables[0].Rows[0]["description"] != DBNull.Value)
            {
                txtDescription.Text = Server.HtmlDecode(Convert.ToString(ds1.Tables[0].Rows[0]["description"]));
            }
            if (ds1.Tables[0].Rows[0]["city"] != DBNull.Value)
            {
                txtCity.Text = Server.HtmlDecode(Convert.ToString(ds1.Tables[0].Rows[0]["city"]));
            }
            if (ds1.Tables[0].Rows[0]["state"] != DBNull.Value)
            {
                txtState.Text = Server.HtmlDecode(Convert.ToString(ds1.Tables[0].Rows[0]["state"]));
            }
            if (ds1.Tables[0].Rows[0]["country"] != DBNull.Value)
            {
                txtCountry.Text = Server.HtmlDecode(Convert.ToString(ds1.Tables[0].Rows[0]["country"]));
            }
            if (ds1.Tables[0].Rows[0]["zip"] != DBNull.Value)
            {
                txtZip.Text = Convert.ToString(ds1.Tables[0].Rows[0]["zip"]);
            }
            if (ds1.Tables[0].Rows[0]["phone1"] != DBNull.Value)
            {
                txtPhone1.Text = Convert.ToString(ds1.Tables[0].Rows[0]["phone1"]);
            }
            if (ds1.Tables[0].Rows[0]["phone2"] != DBNull.Value)
            {
                txtPhone2.Text = Convert.ToString(ds1.Tables[0].Rows[0]["phone2"]);
            }
            if (ds1.Tables[0].Rows[0]["fax1"] != DBNull.Value)
            {
                txtFax.Text = Convert.ToString(ds1.Tables[0].Rows[0]["fax1"]);
            }
            if (ds1.Tables[0].Rows[0]["fax2"] != DBNull.Value)
            {
                // The fax2 column is shown in the mobile box.
                txtMobile.Text = Convert.ToString(ds1.Tables[0].Rows[0]["fax2"]);
            }
            if (ds1.Tables[0].Rows[0]["email"] != DBNull.Value)
            {
                txtEmail.Text = Convert.ToString(ds1.Tables[0].Rows[0]["email"]);
            }
            if (ds1.Tables[0].Rows[0]["webAddress"] != DBNull.Value)
            {
                txtWeb.Text = Convert.ToString(ds1.Tables[0].Rows[0]["webAddress"]);
            }
            if (ds1.Tables[0].Rows[0]["logo"] != DBNull.Value)
            {
                Image = (byte[])(ds1.Tables[0].Rows[0]["logo"]);
            }
            // The stored time zone is selected only for level type 2, the only type whose list is
            // visible.
            if (ds1.Tables[0].Rows[0]["TimezoneId"] != DBNull.Value && Convert.ToInt16(Request.QueryString["tid"]) == 2)
            {
                ddlUTCTime.SelectedValue = Convert.ToString(ds1.Tables[0].Rows[0]["TimezoneId"]);
                if (Convert.ToInt16(Request.QueryString["tid"]) == 2)
                {
                    Label2.Visible = true;
                    ddlUTCTime.Visible = true;
                }
                else
                {
                    Label2.Visible = false;
                    ddlUTCTime.Visible = false;
                }
            }

            }
    }

    #endregion

    #region Event handlers
    /// <summary>
    /// Runs in order: logo, then the level rule, then the name check, then the update. A failure at
    /// any step shows a message and returns without saving.
    /// </summary>
    protected void btn_save_Click(object sender, EventArgs e)
    {
        org_levelsEventData objLevels = new org_levelsEventData();
        org_levelsEventData objLevel = new org_levelsEventData();
        string filePath, fileExtension;
        int startIndex;

        if (upLogo.HasFile)
        {
            // The extension is the text after the last dot, lowercased, so "logo.PNG" passes as
            // "png". A name without a dot gives index -1, so the whole name is compared and
            // rejected.
            startIndex = upLogo.PostedFile.FileName.LastIndexOf(@".");
            fileExtension = upLogo.PostedFile.FileName.Substring(startIndex + 1);
            fileExtension = fileExtension.ToLower();
            if ((fileExtension == "bmp") || (fileExtension == "jpg" || (fileExtension == "png")))
            {
                Image = upLogo.FileBytes;
            }
            else
            {
                Message(rm.GetString("Alert_PleaseSelectFileforlogo", ci));
                return;

            }
        }
        else
        {
            // With no new upload, the stored logo is read again so the update passes the existing
            // bytes instead of null.
            DataSet ds1 = new DataSet();
            ds1 = objLevels.selectOrgDetails(Convert.ToInt16(Session["levelid"]));
            if (ds1.Tables[0].Rows.Count > 0)
            {
                if (ds1.Tables[0].Rows[0]["logo"] != DBNull.Value)
                {
                    Image = (byte[])(ds1.Tables[0].Rows[0]["logo"]);

                }
            }
        }
        int parentId = Convert.ToInt16(Session["parentLevelId"]);
        int minlevel = 0;
        DataSet ds = new DataSet();
        ds = objLevel.SelectMinLevel(Convert.ToInt16(Session["orgLevelid"]), Convert.ToInt16(Session["parentLevelId"]));

        // A missing table, row or null Result leaves minlevel at 0, which leads to the "select all
        // organization levels" message.
        if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0]["Result"] != DBNull.Value)
        {
            minlevel = Convert.ToInt16(ds.Tables[0].Rows[0]["Result"]);
        }
        if (minlevel == 1)
        {
            // A result of 0 lets the save go ahead; any other value shows the duplicate-name
            // message. The name is trimmed before the check.
            if (objLevels.CheckLevelNameUpdate(Convert.ToInt16(Session["parentLevelId"]), id, Convert.ToInt16(Session["levelid"]), txtLevelName.Text.Trim()) == 0)
            {
                int Timezonid = 0;
                // Only level type 2 sends a selected time zone; other types send 0.
                if (Convert.ToInt32(Request.QueryString["tid"].ToString()) == 2)
                {
                    Timezonid = Convert.ToInt32(ddlUTCTime.SelectedValue);
                }
                 // "U" is the mode argument given to InsertChildLevel here. The five text fields
                 // are HTML-encoded to match the decoding in getLevelDetails.
                 objLevels.InsertChildLevel("U", Convert.ToInt16(Session["orgLevelid"]), Server.HtmlEncode(txtLevelName.Text.Trim()), Convert.ToInt16(Session["parentLevelId"]), Server.HtmlEncode(txtDescription.Text), Server.HtmlEncode(txtCity.Text), Server.HtmlEncode(txtState.Text), Server.HtmlEncode(txtCountry.Text), txtZip.Text, txtPhone1.Text, txtPhone2.Text, txtFax.Text, txtMobile.Text, txtEmail.Text, txtWeb.Text, Convert.ToInt16(Session["levelid"]), Image, Session["EmpAutoID"].ToString(), Timezonid);
                 // Clears the record keys so a later page does not pick up this level or parent.
                 Session["Logo"] = null;
                 Session["parentLevelId"] = null;
                 Session["levelid"] = null;
                 Session["orgChildId"] = null;
                 Session["parentLevelId"] = null;

                 // Refresh the organisation hierarchy held in session
                 cls_master_levels bllLevels = new cls_master_levels();
                 DataSet getOrgLevelUpdated = new DataSet();
                 // Without a user group, Session["OrgLevels"] is set to an empty DataSet.
                 if (Session["UserGroupName"] != null)
                     getOrgLevelUpdated = bllLevels.getOrgLevelUpdated(0, Convert.ToString(Session["LevelRights"]), 0, Convert.ToString(Session["UserGroupName"]));
                 Session["OrgLevels"] = getOrgLevelUpdated;

                // location.replace swaps out the edit page in browser history, so going back does
                // not return to the submitted form. chID is JavaScript-encoded because it comes
                // from the query string.
                string scriptString = "alert('" + rm.GetString("Alert_Levelsavedsuccessful", ci) + "');location.replace('TA_UI_Master_LevelDetails.aspx?tid=" + Session["orgLevelid"] + "&chID=" + HttpUtility.JavaScriptStringEncode(Request.QueryString["chID"].ToString()) + "');";
                Page.ClientScript.RegisterStartupScript(GetType(), "alertBox", scriptString, true);
                
                }
            else
            {
                Message(rm.GetString("Alert_Levelnamealreadyexits", ci));
                return;
            }
        }
        else
        {
            Message(rm.GetString("Alert_Selectallorganizationlevels", ci));
            return;
        }
    }


    protected void btn_cancel_Click(object sender, EventArgs e)
    {
        // Returns to the details page with the same level type and child id.
        Response.Redirect("TA_UI_Master_LevelDetails.aspx?tid=" + Session["orgLevelid"] + "&chID=" + Request.QueryString["chID"].ToString());
    }

    #endregion

    #region Methods
    /// <summary>
    /// Runs on every request, before getLevelDetails. On the first load that method overwrites the
    /// heading with the level name.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        //labels---------
        lblHead.Text = rm.GetString("Menu_Masters_OrgLevels", ci);
        
        lbl_Name.Text = rm.GetString("OrgLevels_CompDetails_Name", ci);
        lbl_Description.Text = rm.GetString("Designation_DesignationDesc", ci);

        lbl_City.Text = rm.GetString("Masters_Generic_City", ci);
        lbl_State.Text = rm.GetString("Masters_Generic_State", ci);
        lbl_Country.Text = rm.GetString("Masters_Generic_Country", ci);
        lbl_Zip.Text = rm.GetString("OrgLevels_CompDetails_Zip", ci);
        lbl_Phone1.Text = rm.GetString("OrgLevels_CompDetails_Phone1", ci);
        lbl_Phone2.Text = rm.GetString("OrgLevels_CompDetails_Phone2", ci);
        lbl_Fax.Text = rm.GetString("OrgLevels_CompDetails_Fax", ci);
        lbl_Mobile.Text = rm.GetString("OrgLevels_CompDetails_Mobile", ci);
        lbl_Email.Text = rm.GetString("OrgLevels_CompDetails_Email", ci);
        lbl_WebAdd.Text = rm.GetString("OrgLevels_CompDetails_WebAddr", ci);
        lbl_Logo.Text = rm.GetString("OrgLevels_CompDetails_Logo", ci);
        // Page_Load replaces this text with a counted version when tid is present.
        lbl_Man.Text = rm.GetString("IndicatesMandatoryFields", ci);


        //button----
        btn_save.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btn_cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);

        //Validations-----
        RequiredFieldValidator1.ErrorMessage = rm.GetString("Alert_EnterName", ci);
        RegularExpressionValidator1.ErrorMessage = rm.GetString("Alert_EnterValidEmailId", ci);

        RegularExpressionValidator2.ErrorMessage = rm.GetString("Alert_EnterValidWebAddress", ci);
        
    }

       /// <summary>
       /// Checks modify rights on entry 6 for the session user group; an empty result sends the
       /// user to MasterLandingPage.aspx.
       /// </summary>
       private void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(6, Convert.ToInt32(Session["userGroup_Id"]), "modifyPrv");
        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("MasterLandingPage.aspx");
        }
    }
    #endregion

}
