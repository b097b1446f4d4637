/*
 * Lets an administrator upload or delete the customer logo stored through BrandingEventdata. Every
 * request runs the base page load and builds the resource manager from the session language. It
 * then localises the captions and the save confirmation, applies the group's modify and delete
 * rights for right 77, and sets hdnLogo when a stored logo exists. The upload and delete handlers
 * run after Page_Load in the page lifecycle, so they rely on the rm and ci values set there. Both
 * handlers end by showing an alert and reloading the page.
 */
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
using System.Reflection;
using System.Threading;
using System.Globalization;
using System.Text;

public partial class System_Settings_System_Branding : Base.BasePage
{

    #region Object Declaration

    cls_Common obj_Common = new cls_Common();
    BrandingEventdata obj_Branding = new BrandingEventdata();
    ResourceManager rm;

    string strPathName = string.Empty;
    string strPreviewPath = string.Empty;
    string strDestinationPath = string.Empty;
    string strTxtDataForLoad = string.Empty;
    string strClassnameForLoad = string.Empty;
    /// <summary>
    /// These fields hold the uploaded file's bytes, the position of the last dot in its name, its
    /// upper-cased extension and its name, all for the current upload request only.
    /// </summary>
    byte[] img_Cuslogo;
    int findex;
    string str_imgType;
    string strFileName;
    string[] delim=new string[]{"\r\n"};
    string gstrHeaderBgColorCode=string.Empty;
    bool blnStyleSheetModified;
    /// <summary>
    /// Captured in Page_Load and reused by the click handlers to choose the resource culture.
    /// </summary>
    CultureInfo ci;
    #endregion

    #region CheckUserRights
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    #endregion

    #region Page_Load
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender,e);
        if (Page.IsPostBack == false)
        {
            // The base page check and the menu setup happen only on the first request.
            base.CheckPages(0);
            obj_Common.menu("Configuration", "77");
        }

        string strCulture = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(strCulture, Assembly.Load("App_GlobalResources"));

        //Culture
        ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        // The text direction from the resources is stored in session again on every request.
        Session["Direction"] = rm.GetString("Direction", ci);
        LoadStrings(ci);
        // Client-side validation runs first, and only when it passes does the confirm answer
        // decide whether the postback happens; otherwise return false cancels the click.
        btn_Save.OnClientClick = "if(Page_ClientValidate()) return confirm('" + rm.GetString("Alert_ConfirmSave", ci) + "');return false;";
        UserRights();
        
        blnStyleSheetModified = false;

        #region Check Company Logo Available or not

        DataSet dsBranding = new DataSet();
        dsBranding = obj_Branding.SelectCusLogo();
        if (dsBranding != null)
        {
            if (dsBranding.Tables.Count > 0)
            {
                if (dsBranding.Tables[0].Rows.Count > 0)
                {
                    // hdnLogo is set to "1" only when a non-null image is stored; otherwise it
                    // keeps its previous value.
                    if (dsBranding.Tables[0].Rows[0]["Cus_Image"] != System.DBNull.Value)
                    {
                        hdnLogo.Value = "1";
                    }
                }
            }
        }
        #endregion

        if (Page.IsPostBack == false)
        {
            string strUserAlertMsg1 = "";

            strUserAlertMsg1 += "<script language='javascript'>";
            // These two strings use the GetString overload without a culture, so they resolve
            // against the thread's current UI culture rather than ci.
            strUserAlertMsg1 = strUserAlertMsg1 + "SetAlertMessages('" + rm.GetString("Alert_ConfirmDelete") + "','" +rm.GetString("Alert_Noimagefoundunabletodelete") + "');";
            strUserAlertMsg1 += "</script>";
            Page.RegisterStartupScript("SetAlertMessages", strUserAlertMsg1);
        }
    }
    #endregion

    #region Load Strings
    private void LoadStrings(CultureInfo ci)
    {
        lblHeader_Branding.Text = rm.GetString("System_Branding_Title", ci);
        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
        lbl_CusLogo.Text = rm.GetString("BrandingandPersonalization_CustomerLogo", ci);
        btn_Save.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btn_Delete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);
        RequiredFieldValidator1.ErrorMessage = rm.GetString("Alert_SelectCustomerLogo",ci);
    }
    #endregion

    #region Button CustomerLogo Upload on Click
    protected void btn_Upload_Click(object sender, EventArgs e)
    {

        if (fp_Upload.FileName != string.Empty)
        {
            // The extension is the text after the last dot, upper-cased, so "site.logo.jpg" gives
            // "JPG". A name with no dot gives -1, and the whole name is then compared.
            findex = fp_Upload.FileName.LastIndexOf(".");
            strFileName = fp_Upload.FileName;
            str_imgType = strFileName.Substring(findex + 1).ToUpper();
            // Only these four extensions are stored; anything else shows the format message and
            // saves nothing.
            if (str_imgType == "JPEG" || str_imgType == "JPG" || str_imgType == "BMP" || str_imgType == "GIF")
            {
                img_Cuslogo = fp_Upload.FileBytes;
                obj_Branding.InsertCustomerLogo(img_Cuslogo);
                lbl_Error.Text = string.Empty;
                // The script shows an alert and then reloads with location.replace, which replaces
                // the history entry so the post can't be resubmitted with Back.
                Response.Write("<script>alert('" + rm.GetString("Alert_Customerlogouploadedsuccessfully", ci) + "');location.replace('System_Branding.aspx');</script>");

            }
            else
            {
                Message(rm.GetString("Alert_PleaseselectGifJPEGJPGBMPFiles", ci));
            }
        }
    }
    #endregion

    #region CustomLogo Delete
    protected void btn_Delete_Click(object sender, EventArgs e)
    {
        int result = 0;
        result = obj_Branding.DeleteLogo();
        // A result of zero or less does nothing, so no message appears.
        if (result > 0)
        {
            string strScript = "alert('" + rm.GetString("Alert_Customerlogodeletedsuccessfully", ci) + "');location.replace('System_Branding.aspx');";
            ClientScript.RegisterStartupScript(this.GetType(), "alertBox", strScript, true);
        }
    }
    #endregion


    #region  User Rights Checking
    private void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(77, Convert.ToInt32(Session["userGroup_Id"]), "");
        // Each button is shown only when its privilege column is non-null and exactly 1; when
        // there is no rights row at all, the user is redirected to the landing page.
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            #region DELETE PERMISSION
            if (ds_Checkuser.Tables[0].Rows[0]["deletePrv"] != System.DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["deletePrv"]) == 1)
            {
                btn_Delete.Visible = true;
            }
            else
            {
                btn_Delete.Visible = false;
            }

            #endregion
            if (ds_Checkuser.Tables[0].Rows[0]["modifyPrv"] != System.DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["modifyPrv"]) == 1)
            {
                btn_Save.Visible = true;
            }
            else
            {
                btn_Save.Visible = false;
            }
        }
        else
        {
            Response.Redirect("SystemLandingPage.aspx");
        }
    }
    #endregion
}
