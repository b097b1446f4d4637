/*
 * Lets an administrator view and save outgoing mail settings: sender address, SMTP host and port,
 * SSL, and optional authenticated login. On the first request the values are read from appSettings
 * entries under a location element in the site's web.config and shown in the form. Saving writes
 * the form back into that same XML and then stores the values through ShiftExchange. Every request
 * rebuilds localized labels and client alert texts and checks the group's add right for page 106.
 * Users without that right are redirected away.
 */
using System;
using System.Configuration;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Configuration;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.XPath;
using System.Xml;
using System.Globalization;
using System.Threading;
using System.Resources;
using System.Reflection;

public partial class System_Settings_SystemSetting_MailConfiguration : Base.BasePage
{
    /// <summary>
    /// Set on every Page_Load. The click handler reads them and runs later in the same request.
    /// </summary>
    ResourceManager rm;
    CultureInfo ci;
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    cls_Common objcommon = new cls_Common();
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // The page check and the initial focus matter only when the form is first shown.
        if (!Page.IsPostBack)
       {
           CheckPages(0);
             txtMailId.Focus();
            }
        string lan = Convert.ToString(Session["Session_ActiveLanguage"]);
        // Built on every request, postbacks included, because btn_Add_Click needs rm and ci for
        // its messages. The session language name is used as the resource base name inside the
        // App_GlobalResources assembly.
        rm = new ResourceManager(lan,Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        LoadStrings(ci);
        string cstext ="";

        // Hands four localized alert texts to the client function SetAlertMessages, which must be
        // defined in the page markup. The fixed key means the script is registered at most once
        // per page.
        cstext += "<script language='javascript'>";
        cstext += "SetAlertMessages('" + rm.GetString("Alert_EnterAdminEmailId",ci) + "','" +
            rm.GetString("Alert_EnterIPAddressHostName",ci) + "','" + rm.GetString("Alert_EnterPortNumber",ci) + "','"
             + rm.GetString("Alert_ConfirmSave",ci) + "');";

        cstext += "</script>";
        Page.RegisterStartupScript("SetAlertMessages", cstext);
        // Runs on postbacks too, so a user who lost the right is redirected before any save
        // handler runs.
        UserRights();
        if (!Page.IsPostBack)
        {
            // Filling the form only on the first request keeps the user's edits on a postback.
            // Otherwise the stored values would overwrite them before btn_Add_Click reads them.
            LoadMailConfiguration();
            objcommon.menu("Configuration", "106");
        }
    }
    protected void btn_Add_Click(object sender, EventArgs e)
    {
        // With authentication on, both user name and password must be non-blank after trimming.
        // The first blank one stops the save before anything is written.
        if (rbtnAuthenticationYes.Checked)
        {
            if (txtUserName.Text.Trim() == string.Empty)
            {
                // Re-registers the client call that enables the credential fields, so they stay
                // usable after the postback that showed the error.
                ScriptManager.RegisterStartupScript(Page, GetType(), "Javascript", "javascript:AuthenticateUserEnableDisable(1); ", true);
                Message(rm.GetString("Alert_EnterUserName",ci));
                return;
            }
            if (txtPassword.Text.Trim() == string.Empty)
            {
                ScriptManager.RegisterStartupScript(Page, GetType(), "Javascript", "javascript:AuthenticateUserEnableDisable(1); ", true);
                Message(rm.GetString("Alert_EnterPassword", ci));
                return;
            }
        }
        try
        {
            // Each call loads web.config, rewrites every recognised key from the form, and saves
            // it. The XML file is therefore updated before the database row.
            OverwriteApplicationConnectionString(txtMailId.Text, "FromId");
            OverwriteApplicationConnectionString(txtIPAddress.Text, "SMTPClientHost");
        }
        catch (Exception ex)
        {
            throw ex;
        }
        // The radio choices become 0/1 flags for the database. For example, SSL Yes with
        // authentication No gives sslEnable 1 and mailAuthentication 0.
        int sslEnable = 0;
        if (rbtnSSLYes.Checked)
            sslEnable = 1;
        int mailAuthentication = 0;
        if (rbtnAuthenticationYes.Checked)
            mailAuthentication = 1;
        string EncryptPassword = string.Empty;
        // An empty password box stores an empty string, not an encrypted value.
        if (txtPassword.Text!=string.Empty)
            EncryptPassword = Cryptographys.Cryptography.Encrypt(txtPassword.Text.Trim(), "<encryption-key>");
        ShiftExchange objshift = new ShiftExchange();
        objshift.InsertMailConfiguration(txtMailId.Text, txtIPAddress.Text, txtSMTPPort.Text, sslEnable, mailAuthentication, txtUserName.Text, EncryptPassword,1);
        MessageWithRedirect(rm.GetString("Alert_MailConfigurationSavedSuccessfully",ci),"../Index.aspx");
      
    }

    /// <summary>
    /// Walks every appSettings add element and overwrites the value of the recognised keys with the
    /// current form state. Keys it does not recognise keep their values.
    /// </summary>
    public void OverwriteApplicationConnectionString(string ConnStr,string strValue)
    {
        XmlDocument doc = new XmlDocument();
        string wcFile = WebConfigurationManager.OpenWebConfiguration(Request.ApplicationPath).FilePath;
        doc.Load(wcFile);
        // The XPath matches only appSettings nested in a location element. Entries in a top-level
        // appSettings section are neither read nor changed.
        XmlNodeList mlist = doc.SelectNodes("configuration/location/appSettings/add");
        for (int i = 0; i < mlist.Count; i++)
        {
            XmlAttribute xAttrKey = mlist[i].Attributes["key"];
            XmlAttribute xAttr = mlist[i].Attributes["value"];
            // Each key is compared exactly. A key such as "fromid" in different case is left as it
            // is.
            if (xAttrKey.Value == "FromId")
                xAttr.Value = txtMailId.Text;
            if (xAttrKey.Value == "SMTPClientHost")
                xAttr.Value = txtIPAddress.Text;
            if (xAttrKey.Value == "SMTPPort")
                xAttr.Value = txtSMTPPort.Text;
            if (xAttrKey.Value == "SSLEnable")
            {
                int sslEnable = 0;
                if (rbtnSSLYes.Checked)
                    sslEnable = 1;
                xAttr.Value = sslEnable.ToString();
            }

            if (xAttrKey.Value == "MailAuthentication")
            {
                int mailAuthentication = 0;
                if (rbtnAuthenticationYes.Checked)
                    mailAuthentication = 1;
                xAttr.Value = mailAuthentication.ToString();
            }
            // When authentication is No, both the stored user name and password are blanked. This
            // keeps web.config free of credentials in that case.
            if (xAttrKey.Value == "MailAuthenticateUser")
            {
                if (rbtnAuthenticationNo.Checked)
                    xAttr.Value = string.Empty;
                else
                    xAttr.Value = txtUserName.Text;
            }
            // The password is stored encrypted with the same call and key that btn_Add_Click uses
            // for the database copy.
            if (xAttrKey.Value == "MailAuthenticatePassword")
            {
                if (rbtnAuthenticationNo.Checked)
                    xAttr.Value = string.Empty;
                else
                    xAttr.Value = Cryptographys.Cryptography.Encrypt(txtPassword.Text.Trim(), "<encryption-key>");
            }
        }
        // Saves the whole document back to the path it was loaded from.
        doc.Save(wcFile);
    }

    /// <summary>
    /// Fills the form from the same location-scoped appSettings entries that the save step writes.
    /// Missing keys leave their controls at the markup defaults.
    /// </summary>
    private void LoadMailConfiguration()
    {
        XmlDocument doc = new XmlDocument();
        string wcFile = WebConfigurationManager.OpenWebConfiguration(Request.ApplicationPath).FilePath;
        doc.Load(wcFile);
        XmlNodeList mlist = doc.SelectNodes("configuration/location/appSettings/add");
        for (int i = 0; i < mlist.Count; i++)
        {
            XmlAttribute xAttrKey= mlist[i].Attributes["key"];
            XmlAttribute xAttr = mlist[i].Attributes["value"];
            if (xAttrKey.Value == "FromId")
            {
                txtMailId.Text = xAttr.Value.ToString();
            }
            if (xAttrKey.Value == "SMTPClientHost")
            {
                txtIPAddress.Text = xAttr.Value.ToString();
            }
            if (xAttrKey.Value == "SMTPPort")
            {
                txtSMTPPort.Text = xAttr.Value.ToString();
            }

            if (xAttrKey.Value == "SSLEnable")
            {
                // Only the exact value "0" selects No. Any other value, such as "1" or an empty
                // string, selects Yes.
                if (xAttr.Value.ToString() == "0")
                {
                    rbtnSSLNo.Checked = true;
                }
                else
                {
                    rbtnSSLYes.Checked = true;
                }
            }

            if (xAttrKey.Value == "MailAuthentication")
            {
                // With authentication off, both credential boxes are greyed and the user name box
                // is disabled. This matches the state the client script toggles.
                if (xAttr.Value.ToString() == "0")
                {
                    rbtnAuthenticationNo.Checked = true;
                    txtUserName.BackColor = System.Drawing.ColorTranslator.FromHtml("#d3dbe7");
                    txtPassword.BackColor = System.Drawing.ColorTranslator.FromHtml("#d3dbe7");
                    txtUserName.Enabled = false;    
                }
                else
                {
                    rbtnAuthenticationYes.Checked = true;
                    txtUserName.Enabled = true;
                }
            }
            // The password is never read back, so its box is empty after loading. With
            // authentication Yes, the user must retype it because the save handler rejects a blank
            // password.
            if (xAttrKey.Value == "MailAuthenticateUser")
            {
                txtUserName.Text  = xAttr.Value.ToString();
            }
         }
    }

    private void LoadStrings(CultureInfo ci)
    {
        // The non-breaking spaces pad the button text. They are rendered as HTML entities.
        btn_Add.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        lbl_Header.Text=  rm.GetString("System_MailConfiguration",ci);
        lblUserName.Text = rm.GetString("EmployeeMaster_UserName", ci);
        lblPassword.Text = rm.GetString("Caption_Password", ci);
        lblMailId.Text=   rm.GetString("Admin_Mail_Id",ci);
        lblServerIP.Text=   rm.GetString("ServerIP_HostName",ci);
        lblSMTPPort.Text=   rm.GetString("SMTP_Port",ci);
        lblSSLEnable.Text=  rm.GetString("SSL_Enable",ci);
        lblAuthentication.Text=  rm.GetString("Authentication",ci);
        rbtnAuthenticationNo.Text = rm.GetString("ShiftSetting_No",ci);
        rbtnAuthenticationYes.Text = rm.GetString("ShiftSetting_Yes",ci);
        rbtnSSLNo.Text = rm.GetString("ShiftSetting_No",ci);
        rbtnSSLYes.Text = rm.GetString("ShiftSetting_Yes",ci);
        RegVtxtMailId.ErrorMessage = rm.GetString("Alert_EnterValidEmailId",ci);
    }
    /// <summary>
    /// Requires at least one row from checkRights for page 106 with the add privilege and the
    /// session's user group. Zero rows redirect to the landing page.
    /// </summary>
    private void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(106, Convert.ToInt32(Session["userGroup_Id"]), "addPrv");
        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("SystemLandingPage.aspx");
        }
    }
}
