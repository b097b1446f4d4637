/*
 * Adds a child organisation level under a parent level. On the first request it checks add rights,
 * localises the labels and the client alert texts, and reads the level id from the "tid" query
 * value into ViewState. It also loads the parent levels to show a mandatory-field count, fills the
 * time-zone list (shown only for level 2), and puts the level name in the header. On save it gets
 * logo bytes from the upload or from a default bitmap. It then requires SelectMinLevel to return 1
 * and CheckLevelName to return 0, and inserts the level. The parent comes from
 * Session["parentLevelId"], and ViewState["orgLevelid"] carries the level id to the save and
 * cancel postbacks.
 */
using System;
using System.Data;
using System.Resources;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Threading;
using DevExpress.Web.ASPxEditors;
using System.Text;
using System.Reflection;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;

public class Masters_TA_UI_Master_LevelChildAdd : Base.BasePage
{
    ResourceManager rm;
    System.Globalization.CultureInfo ci;
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    /// <summary>
    /// Holds the raw "tid" text only during the first load; the value "1" is what makes the logo
    /// upload visible.
    /// </summary>
    string strLevelName = string.Empty;
    cls_Common objcommon = new cls_Common();
    /// <summary>
    /// Filled by btn_save_Click, from either the uploaded file or the default bitmap, before it is
    /// passed to InsertChildLevel.
    /// </summary>
    byte[] image;
    DataSet ds_ParentLevels = new DataSet();

    protected Label lblHead;
    protected SiteMapPath site;
    protected Label lbl_Man;
    protected Label lblErr;
    protected UserControls_TA_uc_Levels TA_uc_Levels1;
    protected Label lbl_Name;
    protected TextBox txtLevelName;
    protected RequiredFieldValidator RequiredFieldValidator1;
    protected Label lbl_Description;
    protected TextBox txtDescription;
    protected Label lbl_City;
    protected TextBox txtCity;
    protected Label lbl_State;
    protected TextBox txtState;
    protected Label lbl_Country;
    protected TextBox txtCountry;
    protected Label lbl_Zip;
    protected TextBox txtZip;
    protected Label lbl_Phone1;
    protected TextBox txtPhone1;
    protected Label lbl_Phone2;
    protected TextBox txtPhone2;
    protected Label lbl_Fax;
    protected TextBox txtFax;
    protected Label lbl_Mobile;
    protected TextBox txtMobile;
    protected Label lbl_Email;
    protected TextBox txtEmail;
    protected RegularExpressionValidator RegularExpressionValidator1;
    protected Label lbl_WebAdd;
    protected TextBox txtWeb;
    protected RegularExpressionValidator RegularExpressionValidator2;
    protected Label lbl_Logo;
    protected FileUpload upLogo;
    protected HtmlGenericControl LogoId;
    protected Label Label2;
    protected DropDownList ddlUTCTime;
    protected HiddenField hdnRequestId;
    protected Label Label3;
    protected LinkButton btn_save;
    protected LinkButton btn_cancel;
    protected ValidationSummary ValidationSummary1;
    protected HiddenField hid_levelId;

    protected override void Page_Load(object sender, EventArgs e)
    {
        // The base page load runs before any session value or control on this page is read.
        base.Page_Load(sender, e);
        string selectedLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The resource base name is the active language stored in session, so every label and
        // alert below comes from that language's resource set.
        rm = new ResourceManager(selectedLanguage, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        // Everything below runs only on the first request; on postbacks the level id comes back
        // from ViewState instead of the query string.
        if (!Page.IsPostBack)
        {
            site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
            UserRights();  //check for user Access Rights			
            LoadStrings(ci);

            string strSetAlert = "";
            strSetAlert += "<script language='javascript'>";
            strSetAlert = strSetAlert + "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
            // The localised strings are pasted into JavaScript string literals and passed to the
            // client functions MaxLengthh and SetAlertMessages.
            strSetAlert = strSetAlert + "SetAlertMessages('" + rm.GetString("Alert_Entervalid") + "','" + rm.GetString("Alert_number") + "','" + rm.GetString("Alert_PhoneNumber") + "','" + rm.GetString("Alert_Entervalidphonenumber") + "','" + rm.GetString("Alert_EntervalidFaxnumber") + "','" + rm.GetString("Alert_EntervalidMobilenumber") + "','" + rm.GetString("Alert_ConfirmSave") + "');";
            strSetAlert += "</script>";

            Page.RegisterStartupScript("SetAlertMessages", strSetAlert);

            // A "tid" that is not an integer makes Convert.ToInt32 throw. With no "tid", ViewState
            // stays null and the level id below becomes 0.
            if (Request.QueryString["tid"] != null)
            {
                strLevelName = Convert.ToString(Request.QueryString["tid"]);
                this.ViewState["orgLevelid"] = Convert.ToInt32(Request.QueryString["tid"]);
            }
            int iOrgLevelId = Convert.ToInt32(this.ViewState["orgLevelid"]);

            // The two calls on objcommon are made in this order, and the second returns the
            // DataSet whose first table's row count is shown in lbl_Man.
            objcommon.GetParentLevels_FromLevelID(iOrgLevelId);
            ds_ParentLevels = objcommon.GetParentLevels();

            hdnRequestId.Value = Convert.ToString(iOrgLevelId);

            LoadUTCTime();

            // When "tid" is not "1", the logo row is hidden and the count is the parent-row count,
            // so 3 rows gives " (3 No.)". If the table has no rows, lbl_Man keeps the plain text
            // set by LoadStrings. When "tid" is "1", any missing table or empty table gives " (1
            // No.)".
            if (strLevelName != "1")
            {
                LogoId.Visible = false;
                if (ds_ParentLevels.Tables.Count > 0)
                {
                    if (ds_ParentLevels.Tables[0].Rows.Count > 0)
                    {
                        lbl_Man.Text = "<span style='color: Red'>|</span>" + rm.GetString("IndicatesMandatoryFields", ci) + " (" + Convert.ToString(ds_ParentLevels.Tables[0].Rows.Count) + " No.)";
                    }
                }
                else
                {
                    lbl_Man.Text = "<span style='color: Red'>|</span>" + rm.GetString("IndicatesMandatoryFields", ci) + " (" + "1" + " No.)";
                }
            }
            else
            {
                if (ds_ParentLevels.Tables.Count > 0)
                {
                    if (ds_ParentLevels.Tables[0].Rows.Count > 0)
                    {
                        lbl_Man.Text = "<span style='color: Red'>|</span>" + rm.GetString("IndicatesMandatoryFields", ci) + " (" + Convert.ToString(ds_ParentLevels.Tables[0].Rows.Count) + " No.)";
                    }
                    else
                    {
                        lbl_Man.Text = "<span style='color: Red'>|</span>" + rm.GetString("IndicatesMandatoryFields", ci) + " (" + "1" + " No.)";
                    }
                }
                else
                {
                    lbl_Man.Text = "<span style='color: Red'>|</span>" + rm.GetString("IndicatesMandatoryFields", ci) + " (" + "1" + " No.)";
                }
                LogoId.Visible = true;
            }

            txtLevelName.Focus();

            int ilevelId = Convert.ToInt32(this.ViewState["orgLevelid"]);
            // With id 0 no lookup is made, so the header keeps the generic Menu_Masters_OrgLevels
            // text.
            if (ilevelId != 0)
            {
                getLevelDetails();
            }

            objcommon.menu("OrgSettings", "6"); //select menu
        }
    }

    /// <summary>
    /// Binds the time zones with CountryName as the text and TimeZoneID as the value. The list and
    /// its label are visible only when the level id is 2; btn_save_Click reads the list only in
    /// that same case.
    /// </summary>
    private void LoadUTCTime()
    {
        DataSet postEvent = new DataSet();
        org_levelsEventData objEvent = new org_levelsEventData();
        postEvent = objEvent.GetUTCTimeZone();
        ddlUTCTime.DataSource = postEvent;
        ddlUTCTime.DataTextField = "CountryName";
        ddlUTCTime.DataValueField = "TimeZoneID";
        ddlUTCTime.DataBind();
        ddlUTCTime.Dispose();

        if (this.ViewState["orgLevelid"] != "")
        {
            int ilevelId = Convert.ToInt32(this.ViewState["orgLevelid"]);
            if (ilevelId == 2)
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
    /// Looks up the level by id, with an empty name and the session's level rights. When a row with
    /// a non-blank levelName comes back, the header becomes, for example, "Branch - " followed by
    /// the Org_AddNew text.
    /// </summary>
    protected void getLevelDetails()
    {

        org_levelsEventData objEvent = new org_levelsEventData();
        DataSet postEvent = new DataSet();
        postEvent = objEvent.selectLevelName(Convert.ToInt32(this.ViewState["orgLevelid"]), "", Convert.ToString(Session["LevelRights"]));
        if (postEvent.Tables[0].Rows.Count > 0)
        {
            if (Convert.ToString(postEvent.Tables[0].Rows[0]["levelName"]) != "")
            {
                lblHead.Text = Convert.ToString(postEvent.Tables[0].Rows[0]["levelName"]) + " - " + rm.GetString("Org_AddNew", ci);
            }
        }
        postEvent.Clear();
        postEvent.Dispose();
    }

    /// <summary>
    /// Fills every label, button and validator message from the resource set. lbl_Man gets its
    /// plain text here, and Page_Load may then overwrite it with the counted form.
    /// </summary>
    private void LoadStrings(System.Globalization.CultureInfo ci)
    {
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
        lbl_Man.Text = rm.GetString("IndicatesMandatoryFields", ci);
        btn_save.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btn_cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);

        RequiredFieldValidator1.ErrorMessage = rm.GetString("Alert_EnterName", ci);
        RegularExpressionValidator1.ErrorMessage = rm.GetString("Alert_EnterValidEmailId", ci);
        RegularExpressionValidator2.ErrorMessage = rm.GetString("Alert_EnterValidWebAddress", ci);
    }

    private void UserRights()
    {
        // Asks for the "addPrv" right on page id 6 for the session's user group. No rows means no
        // right, and Response.Redirect ends the request, so the rest of Page_Load does not run.
        ds_Checkuser = objCheckUser.checkRights(6, Convert.ToInt32(Session["userGroup_Id"]), "addPrv");

        //if the User have No rights for this page he will be redirected

        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("MasterLandingPage.aspx");
        }
    }

    protected void btn_save_Click(object sender, EventArgs e)
    {
        org_levelsEventData objEvent = new org_levelsEventData();
        if (upLogo.HasFile)
        {
            // The extension is the text after the last dot, in lower case. "Logo.PNG" gives "png"
            // and is accepted, while "logo.gif" is rejected. A name with no dot gives -1 + 1 = 0,
            // so the whole name is compared and rejected.
            string strFileExt = upLogo.PostedFile.FileName;
            int i = strFileExt.LastIndexOf(".");
            string s = strFileExt.Substring(i + 1);
            s = s.ToLower();
            if ((s == "bmp") || (s == "jpg") || (s == "png"))
            {
                image = upLogo.FileBytes;
            }
            else
            {
                Message(rm.GetString("Alert_PleaseSelectFileforlogo", ci));
                return;
            }
        }
        else
        {
            // With no upload, the default bitmap is saved again as BMP into memory, so the insert
            // always receives image bytes.
            System.Drawing.Image img = System.Drawing.Image.FromFile(Server.MapPath("../Images/dummy.bmp"));

            using (MemoryStream ms = new MemoryStream())
            {
                img.Save(ms, System.Drawing.Imaging.ImageFormat.Bmp);
                image = ms.ToArray();
            }
        }

        org_levelsEventData objchild = new org_levelsEventData();
        int iParentLevelId = Convert.ToInt32(Session["parentLevelId"]);
        int iLevelId = Convert.ToInt32(this.ViewState["orgLevelid"]);
        int iMinLevelId = 0;
        DataSet ds_MinLevel = new DataSet();

        // Only a Result of exactly 1 allows the insert. A null DataSet, no rows or DBNull leave
        // iMinLevelId at 0, which shows the "select all organisation levels" message.
        ds_MinLevel = objEvent.SelectMinLevel(iLevelId, iParentLevelId);

        if (ds_MinLevel != null && ds_MinLevel.Tables.Count > 0 && ds_MinLevel.Tables[0].Rows.Count > 0)
        {
            if (ds_MinLevel.Tables[0].Rows[0]["Result"] != System.DBNull.Value)
            {
                iMinLevelId = Convert.ToInt32(ds_MinLevel.Tables[0].Rows[0]["Result"]);
            }
        }

        if (iMinLevelId == 1)
        {
            // A result of 0 means the trimmed name does not yet exist for this parent and level;
            // any other value shows the "already exists" message.
            if (objchild.CheckLevelName(Convert.ToInt32(Session["parentLevelId"]), Convert.ToInt32(this.ViewState["orgLevelid"]), txtLevelName.Text.Trim()) == 0)
            {
                int uId = 0;
                if (Convert.ToInt32(this.ViewState["orgLevelid"]) == 2)
                {
                    // The stored value is the TimeZoneID value field of the selected item. For
                    // any level other than 2 it stays 0.
                    uId = Convert.ToInt32(ddlUTCTime.SelectedValue);
                }

                // Name, description, city, state and country are trimmed, have single quotes
                // doubled and are HTML-encoded. Email and web are trimmed and quote-doubled only,
                // and zip and the phone numbers are passed as typed.
                objchild.InsertChildLevel("I", Convert.ToInt32(this.ViewState["orgLevelid"]), Server.HtmlEncode(txtLevelName.Text.Trim().Replace("'", "''")), Convert.ToInt32(Session["parentLevelId"]), Server.HtmlEncode(txtDescription.Text.Trim().Replace("'", "''")), Server.HtmlEncode(txtCity.Text.Trim().Replace("'", "''")), Server.HtmlEncode(txtState.Text.Trim().Replace("'", "''")), Server.HtmlEncode(txtCountry.Text.Trim().Replace("'", "''")), txtZip.Text, txtPhone1.Text, txtPhone2.Text, txtFax.Text, txtMobile.Text, txtEmail.Text.Trim().Replace("'", "''"), txtWeb.Text.Trim().Replace("'", "''"), 0, image, Session["EmpAutoID"].ToString(), uId);

                // The parent ids are cleared from session after the insert, so any later add has
                // to set Session["parentLevelId"] again.
                Session["parentLevelId"] = null;
                Session["orgChildId"] = null;
                Session["parentLevelId"] = null;
                cls_master_levels masterLevels = new cls_master_levels();
                DataSet postEvent = new DataSet();
                // The cached Session["OrgLevels"] is replaced with fresh data. When UserGroupName
                // is missing, an empty DataSet is stored instead.
                if (Session["UserGroupName"] != null)
                {
                    postEvent = masterLevels.getOrgLevelUpdated(0, Convert.ToString(Session["LevelRights"]), 0, Convert.ToString(Session["UserGroupName"]));
                }
                Session["OrgLevels"] = postEvent;
                // After the user accepts the alert, location.replace loads the details page for
                // the same level id in place of this page in the browser history.
                string s = "alert('" + rm.GetString("Alert_LevelSavedSuccessfully", ci) + "');location.replace('TA_UI_Master_LevelDetails.aspx?tid=" + this.ViewState["orgLevelid"] + "');";
                Page.ClientScript.RegisterStartupScript(this.GetType(), "alertBox", s, true);
            }
            else
            {
                Message(rm.GetString("Alert_Levelnamealreadyexits", ci));
            }
        }
        else
        {
            Message(rm.GetString("Alert_Selectallorganizationlevels", ci));
        }
    }

    protected void btn_cancel_Click(object sender, EventArgs e)
    {
       // Returns to the details page with the level id kept in ViewState, without saving anything.
       Response.Redirect("TA_UI_Master_LevelDetails.aspx?tid=" + this.ViewState["orgLevelid"]);
    }

    #region ASP

    /// <summary>
    /// Gives Context.Profile as the strongly typed DefaultProfile.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }

    /// <summary>
    /// Gives the running application as the site's global_asax type.
    /// </summary>
    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    #endregion

}
