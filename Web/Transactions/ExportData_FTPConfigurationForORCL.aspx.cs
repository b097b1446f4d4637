/*
 * Edits the FTP settings used for data export. The first load registers a localized maximum-length
 * alert for client script and fills the four fields from the first stored configuration row, if
 * any. Saving first checks that the address and credentials can form an FTP request, showing an
 * alert and stopping if they cannot. Otherwise it stores the address, user name, encrypted
 * password and port, then alerts and closes the window.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Resources;
using System.Threading;

using System.Data;
using System.Configuration;

using System.Web.UI.HtmlControls;
using System.Net;
using System.IO;

public partial class Transactions_ExportData_FTPConfigurationForORCL : System.Web.UI.Page
{
    ExportData objExportData = new ExportData();

    #region Variable Declaration

    ResourceManager rm;
    /// <summary>
    /// Starts as null; the first += treats null as empty, so the script text begins cleanly.
    /// </summary>
    string strSetAlert;
    System.Globalization.CultureInfo ci;
    #endregion


    #region Page Events Methods

    protected void Page_Load(object sender, EventArgs e)
    {
        string source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new System.Resources.ResourceManager(source_Language, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;

        if (!IsPostBack)
        {
            strSetAlert += "<script language='javascript'>";
            strSetAlert = strSetAlert + "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
            strSetAlert += "</script>";
            this.Page.RegisterStartupScript("MaxLengthh", strSetAlert);

            DataSet ds = new DataSet();
            ds = objExportData.SelectFTPConfiguration();

            // With no stored row the fields keep their markup defaults.
            if (ds.Tables[0].Rows.Count > 0)
            {
                txtAddress.Text = ds.Tables[0].Rows[0]["Address"].ToString();
                txtUserName.Text = ds.Tables[0].Rows[0]["UserName"].ToString();
                txtPassword.Text = ds.Tables[0].Rows[0]["Password"].ToString();
                txtPort.Text = ds.Tables[0].Rows[0]["Port"].ToString();
            }
        }
    }

    protected void btnSave_Click(object sender, EventArgs e)
    {
        string strCommand;

        try
        {
            FtpWebRequest ftp = (FtpWebRequest)WebRequest.Create(new Uri(txtAddress.Text.Trim()));
            ftp.Credentials = new NetworkCredential(txtUserName.Text.Trim(), txtPassword.Text.Trim());

            ftp.KeepAlive = false;
        }
        catch(Exception){
            strCommand = "<script language='javascript'>";
            strCommand += "alert('Incorrect Configuration');";
            strCommand += " </script>";
            this.Page.RegisterStartupScript("FTP configuration", strCommand);
            return;
        }

        // The port is stored as trimmed text without being checked here.
        objExportData.InsertUpdateFTPConfiguration(txtAddress.Text.Trim(), txtUserName.Text.Trim(), Cryptographys.Cryptography.Encrypt(txtPassword.Text.Trim(), "Password"), txtPort.Text.Trim());

        strCommand = "<script language='javascript'>";
        strCommand += "alert('FTP configuration saved successfully');window.close(); ";
        strCommand += " </script>";
        this.Page.RegisterStartupScript("FTP configuration", strCommand);
    }

    #endregion
}
