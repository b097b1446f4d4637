/*
 * Shows one organisation level record read-only and lets users with the right privileges delete,
 * restore or permanently delete it. Page_Load sets the language resources and stylesheets, hides
 * the status controls for every user group except "SuperAdmin", and checks the group's view,
 * delete and modify rights. It redirects away when there is no rights row or no view right. On the
 * first request it copies the tid and chID query values into Session["orgLevelid"] and
 * Session["levelid"], then calls getLevelDetails. That method fills the labels, builds the
 * parent-level rows and writes the logo file through GetImage. The button handlers read those two
 * session values, so they rely on an earlier first-load request having set them.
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
using System.Globalization;
using System.Resources;
using System.Threading;
using System.Reflection;
using System.IO;
using System.Drawing;

public partial class Masters_TA_UI_Master_LevelChildView : Base.BasePage
{
    #region "Generic Variables"
    /// <summary>
    /// Shared helper, used in this class for the side menu and for loading the chain of parent
    /// levels.
    /// </summary>
    private cls_Common objCommon = new cls_Common();
    /// <summary>
    /// Built anew on each request from the active language in session; every alert and caption on
    /// the page is read through it.
    /// </summary>
    private ResourceManager rm;
    private CultureInfo ci;
    /// <summary>
    /// Set to 1 when the group's deletePrv is 1, otherwise 0; getLevelDetails reads it to decide
    /// the delete button for records that are not deleted.
    /// </summary>
    private int del;
    /// <summary>
    /// Raw logo bytes from the level record, passed to GetImage to be written to disk.
    /// </summary>
    private Byte[] Image;
    #endregion
    #region "Constructor "
    public Masters_TA_UI_Master_LevelChildView()
    {
    }
    #endregion
    #region "Events Handling"
    protected override void Page_Load(object sender, System.EventArgs e)
    {
        base.Page_Load(sender, e);
        loadcss();
        string str = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new System.Resources.ResourceManager(str, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;        
        LoadStrings(ci);

        string role = Convert.ToString(Session["UserGroupName"]);
        // This is an exact, case-sensitive string comparison; any other group name hides the
        // record status and the restore and permanent-delete buttons.
        if (role != "SuperAdmin")
        {
            lbl_Status.Visible = false;
            RowStatus.Visible = false;
            lbl_RecordStatus.Visible = false;
            btn_Restore.Visible = false;
            btn_PermanentDelete.Visible = false;
        }
        
        // A tid of 1 shows the logo section and any other number hides it; without tid the
        // markup's own setting stays.
        if (Request.QueryString["tid"] != null)
        {
            if (Convert.ToInt32(Request.QueryString["tid"].ToString()) != 1)
            {
                
                LogoIdView.Visible = false;
            }
            else
            {
                LogoIdView.Visible = true;
            }
        }

        // Gets the privilege row for the current user group; the column checks below read only its
        // first row.
        Cls_CheckUser objchk = new Cls_CheckUser();
        ////mapping for users  rights
        DataSet dschk = objchk.checkRights(6,Convert.ToInt32( Session["userGroup_Id"])," ");
     
        // With no rights row the user is sent to the landing page, and a missing or non-1 viewPrv
        // sends them to the levels list; Response.Redirect(string) ends the request, so nothing
        // below runs in those cases.
        if (dschk.Tables[0].Rows.Count > 0)
        {
            if (dschk.Tables[0].Rows[0]["viewPrv"] == DBNull.Value || Convert.ToInt32(dschk.Tables[0].Rows[0]["viewPrv"]) != 1)
            {
                Response.Redirect("TA_UI_Master_OrganisationLevels.aspx");
            }
            // Delete is allowed only when deletePrv is exactly 1, and del keeps that result for
            // getLevelDetails.
            if (dschk.Tables[0].Rows[0]["deletePrv"] != DBNull.Value && Convert.ToInt32(dschk.Tables[0].Rows[0]["deletePrv"]) == 1)
            {
                btn_delete.Visible = true;
                del = 1;
            }
            else
            {
                btn_delete.Visible = false;
                del = 0;
            }
            if (dschk.Tables[0].Rows[0]["modifyPrv"] != DBNull.Value && Convert.ToInt32(dschk.Tables[0].Rows[0]["modifyPrv"]) == 1)
            {
                btn_modify.Visible = true;
            }
            else
            {
                btn_modify.Visible = false;
            }
            
        }
        else
        {
            Response.Redirect("MasterLandingPage.aspx");
        }

        org_levelsEventData obj1 = new org_levelsEventData();

        // The default is the level held in session, and a missing value converts to 0; on the
        // first request a nonzero chID that parses as Int16 replaces it. For example, with Session
        // levelid 12 and chID=30 the check runs for 30, while on postback chID is ignored.
        int levelid1 = Convert.ToInt16(Session["levelid"]);
        short chID;
        if (!IsPostBack && Int16.TryParse(Request.QueryString["chID"], out chID) && chID != 0)
        {
            levelid1 = chID;
        }
        DataSet ds1 = new DataSet();

        ds1 = obj1.CheckForDel(levelid1, "C", "");
        // A positive checkFlag from the "C" check disables delete in the UI; btn_delete_Click
        // repeats the same check on the server before deleting.
        if (ds1.Tables[0].Rows.Count > 0 && ds1.Tables[0].Rows[0]["checkFlag"] != DBNull.Value && Convert.ToInt16(ds1.Tables[0].Rows[0]["checkFlag"]) > 0)
        {
            btn_delete.Enabled = false;
        }
        // Exceptions from the first-load block are written into the response instead of being
        // thrown further.
        try
        {
            if (!IsPostBack)
            {
                Session["PreviousPage"] = Convert.ToString(Request.UrlReferrer);
                // An already expired, no-cache, no-store response makes the browser fetch the page
                // again rather than show a stale view.
                Response.Cache.SetExpires(DateTime.UtcNow.AddMinutes(-1));
                Response.Cache.SetCacheability(HttpCacheability.NoCache);
                Response.Cache.SetNoStore();

                // Convert.ToInt16 on a missing query value gives 0, so a request without tid
                // stores 0 as the organisation level.
                int organizeId = Convert.ToInt16(Request.QueryString["tid"]);
                Session["orgLevelid"] = organizeId;
                int levelId = Convert.ToInt16(Request.QueryString["chID"]);
                // When chID is 0 or missing, the session level is left as it was and no details
                // load, so the labels keep their markup text.
                if (levelId != 0)
                {
                    Session["levelid"] = levelId;
                    getLevelDetails(levelId);
                }

                // The resource text is placed inside a JavaScript string, and the button's
                // postback goes ahead only when the user confirms.
                btn_delete.OnClientClick = "return confirm('" + rm.GetString("Alert_ConfirmDelete", ci) + "');";
                btn_Restore.OnClientClick = "return confirm('" + rm.GetString("Alert_Areyousuretorestore", ci)+"')";
                objCommon.menu("OrgSettings", "6");
            }
        }
        catch (Exception ex)
        {
            Response.Write(ex.ToString());
        }
    }
    /// <summary>
    /// Loads the heading, the parent-level rows, the record fields, the timezone, the delete and
    /// restore button state, and the logo for the given level id. The heading query uses the
    /// session values set in Page_Load, not levelid.
    /// </summary>
    protected void getLevelDetails(int levelid)
    {
        org_levelsEventData obj = new org_levelsEventData();
        DataSet ds = new DataSet();
        ds = obj.selectLevelDetails(Convert.ToInt16(Session["orgLevelid"]), Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["LevelRights"]), Convert.ToInt16(Session["parentLevelId"]));
        // The heading becomes "<levelName> - View" only when a non-empty name comes back.
        if (ds.Tables[0].Rows.Count > 0 && Convert.ToString(ds.Tables[0].Rows[0]["levelName"]) != "")
        {
            lblHead.Text = HttpUtility.HtmlEncode(Convert.ToString(ds.Tables[0].Rows[0]["levelName"])) + " - View";
        }
        ds.Clear();
        ds.Dispose();

        // Parent Levels
        DataSet dsDetails = new DataSet();
        // The single record row for this level; when no row comes back, nothing below is filled.
        dsDetails = obj.selectOrgDetails(Convert.ToInt16(levelid));

        if (dsDetails.Tables[0].Rows.Count > 0)
        {
            DataSet ds1 = new DataSet();
            // objCommon loads the parent chain starting from the record's own levelId column, and
            // column 1 of each returned row is used as a caption.
            objCommon.GetParentLevels_FromLevelID(Convert.ToInt16(dsDetails.Tables[0].Rows[0]["levelId"]));
            ds1 = objCommon.GetParentLevels();

            int id = Convert.ToInt16(levelid);
            org_levelsEventData p = new org_levelsEventData();
            p.GetOrgParentLevels_FromID(id);
            DataSet ds2 = new DataSet();
            ds2 = p.GetOrgParentLevels();

            // Stops before the last row: with 4 rows in ds1, i runs 0, 1 and 2, giving three
            // caption/value pairs. Each pair is a col-md-2 caption, a col-md-3 value and an empty
            // col-md-1 spacer.
            for (int i = 0; i <= ds1.Tables[0].Rows.Count - 2; i++)
            {
                HtmlGenericControl div1 = new HtmlGenericControl("div");
                div1.Attributes.Add("class", "col-md-2");
                div1.Style.Add("padding-top", "10px");
                div1.Controls.Add(new LiteralControl(HttpUtility.HtmlEncode(ds1.Tables[0].Rows[i][1].ToString())));
                pnl.Controls.Add(div1);

                if (ds2.Tables[0].Rows.Count > 0)
                {
                    //Control
                    HtmlGenericControl div2 = new HtmlGenericControl("div");
                    div2.Attributes.Add("class", "col-md-3");
                    div2.Style.Add("padding-top", "10px");
                    // Reads ds2 at the same index i as ds1, so the two parent lists are expected
                    // to line up row by row; every value is HTML-encoded before it goes into the
                    // literal.
                    div2.Controls.Add(new LiteralControl("<label class='form-control'>" + HttpUtility.HtmlEncode(ds2.Tables[0].Rows[i][1].ToString()) + "</label>"));
                    pnl.Controls.Add(div2);
                    pnl.Controls.Add(new LiteralControl("<div class='col-md-1'></div>"));
                }

            }
            //Child Levels
            if (dsDetails.Tables[0].Rows[0]["name"] != DBNull.Value)
            {
                lblLevelName.Text = HttpUtility.HtmlEncode(Convert.ToString(dsDetails.Tables[0].Rows[0]["name"]));
            }
            if (dsDetails.Tables[0].Rows[0]["description"] != DBNull.Value)
            {
                lblDescription.Text = HttpUtility.HtmlEncode(Convert.ToString(dsDetails.Tables[0].Rows[0]["description"]));
            }
            if (dsDetails.Tables[0].Rows[0]["city"] != DBNull.Value)
            {
                lblCity.Text = HttpUtility.HtmlEncode(Convert.ToString(dsDetails.Tables[0].Rows[0]["city"]));
            }
            if (dsDetails.Tables[0].Rows[0]["state"] != DBNull.Value)
            {
                lblState.Text = HttpUtility.HtmlEncode(Convert.ToString(dsDetails.Tables[0].Rows[0]["state"]));
            }
            if (dsDetails.Tables[0].Rows[0]["country"] != DBNull.Value)
            {
                lblCountry.Text = HttpUtility.HtmlEncode(Convert.ToString(dsDetails.Tables[0].Rows[0]["country"]));
            }
            if (dsDetails.Tables[0].Rows[0]["zip"] != DBNull.Value)
            {
                lblZip.Text = HttpUtility.HtmlEncode(Convert.ToString(dsDetails.Tables[0].Rows[0]["zip"]));
            }
            if (dsDetails.Tables[0].Rows[0]["phone1"] != DBNull.Value)
            {
                lblPhone1.Text = HttpUtility.HtmlEncode(Convert.ToString(dsDetails.Tables[0].Rows[0]["phone1"]));
            }
            if (dsDetails.Tables[0].Rows[0]["phone2"] != DBNull.Value)
            {
                lblPhone2.Text = HttpUtility.HtmlEncode(Convert.ToString(dsDetails.Tables[0].Rows[0]["phone2"]));
            }
            if (dsDetails.Tables[0].Rows[0]["fax1"] != DBNull.Value)
            {
                lblFax.Text = HttpUtility.HtmlEncode(Convert.ToString(dsDetails.Tables[0].Rows[0]["fax1"]));
            }
            if (dsDetails.Tables[0].Rows[0]["fax2"] != DBNull.Value)
            {
                lblMobile.Text = HttpUtility.HtmlEncode(Convert.ToString(dsDetails.Tables[0].Rows[0]["fax2"]));
            }
            if (dsDetails.Tables[0].Rows[0]["email"] != DBNull.Value)
            {
                lblEmail.Text = HttpUtility.HtmlEncode(Convert.ToString(dsDetails.Tables[0].Rows[0]["email"]));
            }
            if (dsDetails.Tables[0].Rows[0]["webAddress"] != DBNull.Value)
            {
                lblWeb.Text = HttpUtility.HtmlEncode(Convert.ToString(dsDetails.Tables[0].Rows[0]["webAddress"]));
            }
            // The timezone appears only when tid is 2 and the record has a TimezoneId. The list is
            // bound first so the stored id can be selected and its text shown, and setting a
            // SelectedValue that is not in the list throws.
            if (dsDetails.Tables[0].Rows[0]["TimezoneId"] != DBNull.Value && Convert.ToInt32(Request.QueryString["tid"].ToString()) == 2)
            {
                LoadUTCTime();
                ddlUTCTime.SelectedValue = Convert.ToString(dsDetails.Tables[0].Rows[0]["TimezoneId"]);
                Label1.Visible = true;
                lblTimezoneId.Text = HttpUtility.HtmlEncode(Convert.ToString(ddlUTCTime.SelectedItem));
            }
            else
            {
                Label1.Visible = false;
                lblTimezoneId.Visible = false;
            }

            // This runs after the rights checks in Page_Load, so these delete and restore
            // visibility settings replace the ones made there.
            if (dsDetails.Tables[0].Rows[0]["Isdeleted"] != DBNull.Value)
            {
                lbl_RecordStatus.Text = Convert.ToString(dsDetails.Tables[0].Rows[0]["Isdeleted"]);
                if (Convert.ToBoolean(dsDetails.Tables[0].Rows[0]["Isdeleted"]))
                {
                    btn_delete.Visible = false;
                    btn_Restore.Visible = true;
                }
                else
                {
                    // A record that is not deleted shows delete only when the group has the delete
                    // right.
                    if (del == 1)
                    {
                        btn_delete.Visible = true;
                    }
                    else
                    {
                        btn_delete.Visible = false;
                    }

                    btn_Restore.Visible = false;
                }
            }

            //logo display
            if (dsDetails.Tables[0].Rows[0]["logo"] != DBNull.Value)
            {
                Random random = new Random();
                imgLogo.Visible = true;
                Image = (byte[])dsDetails.Tables[0].Rows[0]["logo"];
                GetImage(Image);
                HttpContext.Current.Response.Cache.SetCacheability(HttpCacheability.NoCache);
                imgLogo.ImageUrl = "logo" + levelid + ".bmp?rnd=" + random.NextDouble();
            }
            else
            {
                imgLogo.Visible = false;
            }

        }

    }
    /// <summary>
    /// Binds the timezone list with CountryName as the text and TimeZoneID as the value, for
    /// getLevelDetails to select from.
    /// </summary>
    private void LoadUTCTime()
    {
        DataSet ds = new DataSet();
        org_levelsEventData objMyl = new org_levelsEventData();

        ds = objMyl.GetUTCTimeZone();

        ddlUTCTime.DataSource = ds;
        ddlUTCTime.DataTextField = "CountryName";
        ddlUTCTime.DataValueField = "TimeZoneID";
        ddlUTCTime.DataBind();
        ddlUTCTime.Dispose();
    }
    //retrieve the image from db
    public void GetImage(Byte[] Logo)
    {
        // Writes the logo bytes to logo<Session levelid>.bmp; getLevelDetails builds the image URL
        // from its levelid argument, which matches because Page_Load stores that id in session
        // first. For example, level 15 gives logo15.bmp.
        DirectoryInfo strdirpath = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory + "Masters");
        string Path = Server.MapPath("logo" + Convert.ToInt16(Session["levelid"]) + ".bmp");

        // Every .bmp file in the application's Masters folder is deleted before the new file is
        // written, not only this level's file.
        FileInfo[] Images = strdirpath.GetFiles("*.bmp");
        //Delete old Logo images
        foreach (System.IO.FileInfo FiDelete in Images)
        {
            string FilePath = AppDomain.CurrentDomain.BaseDirectory + @"Masters\";
            File.Delete(FilePath + FiDelete.ToString());
        }

        //Recreate Images
        MemoryStream memoryStream = new MemoryStream(Logo);
        {
            // System.Drawing decodes the bytes and saves them at the path mapped relative to this
            // page, which is the same Masters folder that was just emptied.
            System.Drawing.Image image = System.Drawing.Image.FromStream(memoryStream);
            image.Save(Path);
        }
    }

    protected void btn_cancel_Click(object sender, EventArgs e)
    {
        // Goes back to the level details page using the ids kept in session.
        Response.Redirect("TA_UI_Master_LevelDetails.aspx?tid=" + Session["orgLevelid"] + " &chID= " + Session["levelid"]);
    }
    protected void btn_modify_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Master_LevelChildModify.aspx?tid=" + Session["orgLevelid"] + "&chID=" + Session["levelid"]);
    }
    protected void btn_delete_Click(object sender, EventArgs e)
    {
        org_levelsEventData obj = new org_levelsEventData();

        int levelid = Convert.ToInt16(Session["levelid"]);
        DataSet ds = new DataSet();

        // Repeats the "C" check on the server. A positive checkFlag shows an alert and goes back
        // in history; zero soft-deletes with "TemporaryDelete" and redirects. When no row or a
        // null flag comes back, nothing happens.
        ds = obj.CheckForDel(levelid, "C", "");
        if (ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0]["checkFlag"] != DBNull.Value)
        {
            if (Convert.ToInt16(ds.Tables[0].Rows[0]["checkFlag"]) > 0)
            {
                string strScript = "";
                strScript = strScript + "<script language='javascript'>";
                strScript = strScript + "alert('" + rm.GetString("Alert_Cannot_Delete_this_Record_It_is_Already_mapped", ci) + "');history.go(-1)";
                strScript = strScript + "</script>";
                Page.RegisterStartupScript("DelAlert1", strScript);
            }
            else
            {
                obj.DelLevel(levelid, "D", "TemporaryDelete");
                MessageWithRedirect(rm.GetString("Alert_Leveldeletedsuccessfully",ci), "TA_UI_Master_LevelDetails.aspx?tid=" + Session["orgLevelid"] + " &chID= " + Session["levelid"]);
            }
        }
    }
    #endregion
    #region "User Defined Functions "
    /// <summary>
    /// Fills the field captions and button texts from the active resource set; the buttons get a
    /// leading space or two non-breaking spaces before their text.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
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
        lbl_Email.Text =rm.GetString("OrgLevels_CompDetails_Email" ,ci);
        lbl_WebAdd.Text =rm.GetString("OrgLevels_CompDetails_WebAddr",ci);
        lbl_Logo.Text =rm.GetString("OrgLevels_CompDetails_Logo",ci);

        btn_modify.Text = " "+rm.GetString("btn_Modify",ci);
        btn_cancel.Text = " "+rm.GetString("btn_Back",ci);
        btn_delete.Text = " "+rm.GetString("btn_Delete",ci);
        lbl_Status.Text = rm.GetString("DeleteStatus", ci);
        btn_Restore.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Restore", ci);
        btn_PermanentDelete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_PermanentDelete", ci);
    }
    #endregion

    protected void btn_Restore_Click(object sender, EventArgs e)
    {
        org_levelsEventData obj = new org_levelsEventData();

        int levelid = Convert.ToInt16(Session["levelid"]);
        DataSet ds = new DataSet();

        // Restore uses the "R" check with "CheckRestore". A positive checkFlag blocks the restore
        // with an alert, zero calls DelLevel with "Restore" and returns to the details page, and
        // no row or a null flag does nothing.
        ds = obj.CheckForDel(levelid, "R", "CheckRestore");
        if (ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0]["checkFlag"] != DBNull.Value)
        {
            if (Convert.ToInt16(ds.Tables[0].Rows[0]["checkFlag"]) > 0)
            {
                string strScript = "";
                strScript = strScript + "<script language='javascript'>";
                strScript = strScript + "alert('" + rm.GetString("Alert_AlreadyExistsCannotRestorethisRecord", ci) + "')";
                strScript = strScript + "</script>";
                Page.RegisterStartupScript("RestoreAlert", strScript);
            }
            else
            {
                obj.DelLevel(levelid, "D", "Restore");
                MessageWithRedirect(rm.GetString("Alert_Levelrestoredsuccessfully", ci), "TA_UI_Master_LevelDetails.aspx?tid=" + Session["orgLevelid"] + " &chID= " + Session["levelid"]);
            }
        }
    }

    protected void btn_PermanentDelete_Click(object sender, EventArgs e)
    {
        org_levelsEventData obj = new org_levelsEventData();

        int levelid = Convert.ToInt16(Session["levelid"]);
        DataSet ds = new DataSet();

        // Uses the same "C" check as the soft delete. On success it goes to the organisation
        // levels list instead of the details page, since the record is deleted with
        // "PermanentDelete".
        ds = obj.CheckForDel(levelid, "C", "");
        if (ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0]["checkFlag"] != DBNull.Value)
        {
            if (Convert.ToInt16(ds.Tables[0].Rows[0]["checkFlag"]) > 0)
            {
                string strScript = "";
                strScript = strScript + "<script language='javascript'>";
                strScript = strScript + "alert('" + rm.GetString("Alert_Cannot_Delete_this_Record_It_is_Already_mapped", ci) + "')";
                strScript = strScript + "</script>";
                Page.RegisterStartupScript("DelAlert1", strScript);
            }
            else
            {
                obj.DelLevel(levelid, "D", "PermanentDelete");
                MessageWithRedirect(rm.GetString("Alert_Leveldeletedsuccessfully", ci), "TA_UI_Master_OrganisationLevels.aspx");
            }
        }
    }
    //Reload CSS by Language
    private void loadcss()
    {
        // Sets the page's dir attribute from the "Direction" resource. The exact name
        // "Resources.Resource_AR" selects the right-to-left stylesheets, and any other language
        // gets the left-to-right ones, with fonts.css shared by both.
        string activeLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(activeLanguage, System.Reflection.Assembly.Load("App_GlobalResources"));
        CultureInfo ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        LevelView.Attributes.Add("dir", rm.GetString("Direction", ci));
        if (activeLanguage == @"Resources.Resource_AR")
        {            
            stylebootstrap.Href = "../bootstrap/css/bootstrap-rtl.min.css";           
            stylefontawesome.Href = "../bootstrap/font-awesome/css/font-awesome-rtl.css";
            styleAdminLTE.Href = "../dist/css/AdminLTE.min-rtl.css";
            stylecustom.Href = "../dist/css/custom-rtl.css";            
            stylefonts.Href = "../dist/css/fonts.css";
        }

        else
        {
            stylebootstrap.Href = "../bootstrap/css/bootstrap.min.css";           
            stylefontawesome.Href = "../bootstrap/font-awesome/css/font-awesome.css";
            styleAdminLTE.Href = "../dist/css/AdminLTE.min.css";
            stylecustom.Href = "../dist/css/custom.css";           
            stylefonts.Href = "../dist/css/fonts.css";
        }
    }
}
