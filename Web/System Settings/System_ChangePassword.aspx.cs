/*
 * Lets the logged-in employee change their own password. Old and new passwords are both turned
 * into a Base64 MD5 hash before they reach cls_Common. Page_Load rebuilds localized labels on each
 * request, attaches a client confirm that runs only after client validation passes, checks the
 * modify right for page 54, and reads the employee id from session for the click handler. A save
 * checks the hashed old password and, if it matches, stores the hash of the new one. Either way
 * the result is shown in a script alert.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Resources;
using System.Reflection;
using System.Globalization;
using System.Threading;
using System.Security.Cryptography;
public partial class System_Settings_System_ChangePassword : Base.BasePage
{
   
    string EmployeeId, strPassword;
    int count, UId, i;
    cls_Common objcommon = new cls_Common();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();       
    DataSet ds_CheckUserName = new DataSet();
    DataSet ds_Checkuser = new DataSet();
    /// <summary>
    /// Scratch buffers that PasswordEncryption overwrites on each call. They hold only the latest
    /// input and hash.
    /// </summary>
    Byte[] inputBytes;
    Byte[] hashBytes;
    ResourceManager rm;
    CultureInfo ci;

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        if (!Page.IsPostBack)
        {
            CheckPages(0);
            objcommon.menu("Previlege", "54");
        }
        string lan = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager( lan,Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        LoadStrings(ci);
        // The confirm appears only when Page_ClientValidate succeeds. A failed validation returns
        // false and cancels the postback.
        btn_Add.OnClientClick = "if(Page_ClientValidate()) return confirm('" + rm.GetString("Alert_ConfirmSave", ci) + "');return false;";
        UserRights();
        // Read on every request, because page fields start fresh each request and btn_Add_Click
        // depends on this value.
        EmployeeId = Convert.ToString(Session["EmpAutoID"]);
        if (!Page.IsPostBack ) {
            txt_OldPassword.Focus() ;
        }

    }

    protected void btn_Add_Click(object sender, EventArgs e)
    {
        String cstext1 = "";
        // CheckPassword gets the hashed form, so the stored password must be in the same Base64
        // MD5 form. Any nonzero result counts as a match.
        i = objcommon.CheckPassword(EmployeeId, PasswordEncryption(txt_OldPassword.Text));
        if (i != 0)
        {
            objcommon.UpdatePassword(EmployeeId, PasswordEncryption(txt_NewPassword.Text));
            cstext1 = "<script language='javascript'>";
            cstext1 += "alert('" + rm.GetString("Alert_Passwordchangedsuccessfully", ci) + "'); ";
            cstext1 += " </script>";
            // Both branches register under the same key, so only one alert script is emitted per
            // response.
            Page.RegisterStartupScript("Password Change", cstext1);
            clearTextbox();
        }
        else
        {
          
            cstext1 = "<script language='javascript'>";
            cstext1 += "alert('" + rm.GetString("Alert_IncorrectPassword", ci) + "'); ";
            cstext1 += " </script>";
            Page.RegisterStartupScript("Password Change", cstext1);
            // The boxes are cleared on failure too, so the user must re-enter all three fields.
            clearTextbox();
        }
    }

    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        clearTextbox();
    }

    /// <summary>
    /// Encodes the text as ASCII, so any non-ASCII character becomes '?' before hashing. The
    /// 16-byte MD5 digest always becomes a 24-character Base64 string ending in "==".
    /// </summary>
    public string PasswordEncryption(string EPassword)
    {
        MD5 md5Hash = MD5.Create();
        inputBytes = Encoding.ASCII.GetBytes(EPassword);
        hashBytes = md5Hash.ComputeHash(inputBytes);
        EPassword = Convert.ToBase64String(hashBytes);
        return EPassword;
    }

    private void clearTextbox()
    {
        txt_OldPassword.Text = "";
        txt_NewPassword.Text = "";
        txt_ConfirmPassword.Text = "";
        txt_OldPassword.Focus();
    }

    private void LoadStrings(CultureInfo ci)
    {
        lbl_Header.Text = rm.GetString("SystemSettings_ChangePassword_ChangePassword", ci);
        lbl_OldPass.Text = rm.GetString("ChangePassword_OldPassword", ci);
        lbl_Newpass.Text = rm.GetString("ChangePassword_NewPassword", ci);
        lbl_ConfirmPassword.Text = rm.GetString("ChangePassword_ConfirmNewPassword", ci);
        RequiredFieldValidator2.ErrorMessage = rm.GetString("ReqField_Oldpassword", ci);
        RequiredFieldValidator1.ErrorMessage = rm.GetString("ReqField_Newpassword", ci);
        RequiredFieldValidator3.ErrorMessage = rm.GetString("Req_confirmpassword", ci);
        CompareValidator1.ErrorMessage = rm.GetString("ReqField_Confirmpassword", ci);
        btn_Add.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        lblMandatory.Text = rm.GetString("IndicatesMandatoryFields", ci);
        lblImportant.Text = rm.GetString("lblChangepassImportant", ci);
        lblChangePassCon1.Text = rm.GetString("lblChangePassCon1", ci);
        lblChangePassCon2.Text = rm.GetString("lblChangePassCon2", ci);
        lblChangePassCon3.Text = rm.GetString("lblChangePassCon3", ci);
    }

    private void UserRights()
    {
        // Needs at least one rights row for page 54 with the modify privilege. Zero rows send the
        // user to the landing page.
        ds_Checkuser = objCheckUser.checkRights(54, Convert.ToInt32(Session["userGroup_Id"]),"modifyPrv");
        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("SystemLandingPage.aspx");
        }
    }
}
