/*
 * Runs a license activation page. On load, it encrypts this machine's adapter address and looks it
 * up in a protection table. That result, together with the response status, decides whether the
 * activation or the reactivation button is offered. Both button handlers get a request id, fetch
 * the encrypted license payload from OL_Services, write it into the LicenseFile folder and hand it
 * to InsertDetails. InsertDetails decrypts and parses the payload, checks it against this machine,
 * replaces older .lic files and stores the license fields and page list through Licensing. It can
 * instead take a pending-record path that runs CheckDemo and ConcurrentUserUpdation, which records
 * the user in the application Cache. After a full activation it logs users out, optionally sends
 * mail and redirects. The resource manager and culture used by the localized alerts are set in
 * Page_Load, which ASP.NET runs before control click events.
 */
using System;
using System.Data;
using System.Configuration;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Mail;
using System.Net.Mime;
using System.Globalization;
using System.Text;
using System.Resources;
using System.Reflection;
using System.Threading;
using System.Web.SessionState;

#region NameSpace

using Cryptographys;
using OLServices;
using Base;
using System.Configuration;
using System.Data;
#endregion

public partial class System_Settings_SystemSetting_License_Activation : System.Web.UI.Page
{
    /*Controls*/
    #region Controls
    protected System.Web.UI.WebControls.Label lbl_Header;
    protected System.Web.UI.WebControls.SiteMapPath site;
    protected System.Web.UI.WebControls.Label Label1;
    protected System.Web.UI.WebControls.Panel pnlActiveLoading;
    protected System.Web.UI.WebControls.Panel pnlActiveProgress;
    protected System.Web.UI.WebControls.HiddenField hdnActiveProgress;
    protected AjaxControlToolkit.ModalPopupExtender popupActiveProgress;
    protected System.Web.UI.UpdatePanel UpdatePanel1;
    protected System.Web.UI.WebControls.LinkButton btnActivation;
    protected System.Web.UI.HtmlControls.HtmlGenericControl trActive;
    protected System.Web.UI.WebControls.Label lblLoading;
    protected System.Web.UI.WebControls.Panel pnlLoading;
    protected System.Web.UI.WebControls.Panel pnlProgress;
    protected System.Web.UI.WebControls.HiddenField hdnProgress;
    protected AjaxControlToolkit.ModalPopupExtender popupProgress;
    protected System.Web.UI.UpdatePanel upLeave;
    protected System.Web.UI.WebControls.LinkButton btnReactivation;
    protected System.Web.UI.HtmlControls.HtmlGenericControl trReActive;
    #endregion

    /*Variable declaration*/
    #region Variable Declaration
    Licensing objLicense = new Licensing();
    /// <summary>
    /// Service proxy whose LicenseActivate call returns one row holding the encrypted payload, the
    /// target file name, customer details and mail recipients for a request id.
    /// </summary>
    OLServices.OL_Services Objservices = new OLServices.OL_Services();
    /// <summary>
    /// Used only for CheckPageExistsInLicense; objCommon below serves SelectGroupName.
    /// </summary>
    cls_Common objClassCommon = new cls_Common();
    DongleAuthentication dongleAuthentication = new DongleAuthentication();
    EmployeeEventData ObjEmployeeEventData = new EmployeeEventData();
    cls_Common objCommon = new cls_Common();
    LeaveApplicationEventData objLeaveApplicationEventData= new LeaveApplicationEventData();
    /// <summary>
    /// Set to 1 at the end of a full activation and again after each successful mail send.
    /// </summary>
    private int MailSendOrNot;
    /// <summary>
    /// Filled by ConcurrentUserUpdation from the session and the request just before it writes the
    /// user's Cache entry.
    /// </summary>
    private string userId;
    private string ipAddress;
    private string session_Id;
    private string strScriptn = string.Empty;
    /// <summary>
    /// Set on every request in Page_Load from the session's active language; each localized alert
    /// reads its text through rm with ci.
    /// </summary>
    private System.Resources.ResourceManager rm;
    private System.Globalization.CultureInfo ci;
    #endregion

    /*Page Load*/
    #region PageLoadAction

    protected void Page_Load(object sender, EventArgs e)
    {
        System.Data.DataSet objResult = new System.Data.DataSet();
        String sNetworkMacAdress = GetMACAddress();
        // The address is stored encrypted by InsertDetails, so it must be encrypted the same way
        // here for the lookup to match.
        sNetworkMacAdress = Encryption.Encrypt(sNetworkMacAdress, "");
        objResult = objLicense.SelectFromProtectionTable(sNetworkMacAdress);
        string Languageselected = string.Empty;

        Languageselected = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The session value names the resource set inside App_GlobalResources, so alert text
        // follows the user's chosen language.
        rm = new System.Resources.ResourceManager(Languageselected, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        // A null result or one with no tables leaves the rows and buttons in their markup state.
        if (objResult != null && objResult.Tables.Count > 0)
        {
            // No protection row means this machine holds no stored license. Activation is enabled
            // only when a response status row exists. The reactivation row is hidden in both
            // cases.
            if (objResult.Tables[0].Rows.Count == 0)
            {
                System.Data.DataSet LicpendingResult = new System.Data.DataSet();
                LicpendingResult = objLicense.GettingResponseStatus();
                if (LicpendingResult != null && LicpendingResult.Tables.Count > 0)
                {
                    if (LicpendingResult.Tables[0].Rows.Count > 0)
                    {
                        trReActive.Visible = false;
                        btnActivation.Enabled = true;
                    }
                    else
                    {
                        trReActive.Visible = false;
                        btnActivation.Enabled = false;
                    }
                }
            }
            else
            {
                // A protection row exists, so the activation row is hidden and reactivation is
                // enabled. This branch checks only that a status table came back, not its row
                // count.
                System.Data.DataSet LicReActivationResult = new System.Data.DataSet();
                LicReActivationResult = objLicense.GettingResponseStatus();
                if (LicReActivationResult != null && LicReActivationResult.Tables.Count > 0)
                {
                    trActive.Visible = false;
                    btnReactivation.Enabled = true;
                }
            }
        }
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
    }
    #endregion

    /*Event for Activation*/
    #region Event - button Activation
 
    protected void btnActivation_Click(object sender, EventArgs e)
    {
        // GetIsNetworkAvailable reports only that some interface is up, not that the service can
        // be reached. When it is false, only the no-internet alert is shown.
        bool isNetconnected = NetworkInterface.GetIsNetworkAvailable();

        if (isNetconnected)
        {
            long lnRequestID = 0;
            System.Data.DataSet objRequestIDResult = new System.Data.DataSet();
            // The id is taken from the first row. No table, no rows or an id of zero end the
            // handler with no message.
            objRequestIDResult = objLicense.SelectLicenseRequestID();
            if (objRequestIDResult.Tables.Count > 0)
            {
                if (objRequestIDResult.Tables[0].Rows.Count > 0)
                {
                    lnRequestID = Convert.ToInt64(objRequestIDResult.Tables[0].Rows[0]["RequestID"]);
                    if (lnRequestID > 0)
                    {
                        System.Data.DataSet dsLicenseActivateresp = new System.Data.DataSet();
                        dsLicenseActivateresp = Objservices.LicenseActivate(Convert.ToInt16(lnRequestID), true);
                        if (dsLicenseActivateresp.Tables.Count > 0)
                        {
                            // A table with no rows ends the handler silently. Only a response with
                            // no table at all shows the not-yet-processed alert.
                            if (dsLicenseActivateresp.Tables[0].Rows.Count > 0)
                            {
                                string responseData = Convert.ToString(dsLicenseActivateresp.Tables[0].Rows[0]["EncryptData"]);
                                string ToMailID = Convert.ToString(dsLicenseActivateresp.Tables[0].Rows[0]["ToMailID"]);
                                string CCMailID = Convert.ToString(dsLicenseActivateresp.Tables[0].Rows[0]["CCMailID"]);
                                string CustomerName = Convert.ToString(dsLicenseActivateresp.Tables[0].Rows[0]["CustName"]);
                                string VersionType = Convert.ToString(dsLicenseActivateresp.Tables[0].Rows[0]["VersionType"]);
                                string Filename = Convert.ToString(dsLicenseActivateresp.Tables[0].Rows[0]["FileNames"]);
                                string EmployeeEmail = Convert.ToString(dsLicenseActivateresp.Tables[0].Rows[0]["EmployeeEmail"]);
                                // An empty payload is treated as a request the server has not
                                // processed yet.
                                if (responseData != "")
                                {
                                    string strPath = Server.MapPath("~\\LicenseFile").ToString();
                                    string LicFilePathname = strPath + "\\" + Filename;
                                    // The file name comes from the service response, so it must
                                    // resolve inside the LicenseFile folder before anything is
                                    // deleted or written.
                                    if (!IsInLicenseFolder(strPath, Filename))
                                    {
                                        ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_Stillyourlicenserequestisnotyetprocessed", ci) + "');", true);
                                        return;
                                    }

                                    // The old file is deleted first so the appending StreamWriter
                                    // below starts a new file holding only this payload.
                                    System.IO.FileInfo fileinfo = new System.IO.FileInfo(LicFilePathname);
                                    if (fileinfo.Exists)
                                    {
                                        fileinfo.Delete();
                                    }
                                    System.IO.StreamWriter strWrite = new System.IO.StreamWriter(strPath + "\\" + Filename, true);
                                    strWrite.WriteLine(responseData.ToString());
                                    strWrite.Close();
                                    // InsertDetails reads back the file just written. It can
                                    // return early for another machine's license, a pending record
                                    // or a non-file license mode. As long as it returns normally,
                                    // the response is still marked below.
                                    InsertDetails(CustomerName, VersionType, ToMailID, CCMailID, Filename, EmployeeEmail);
                                    bool updatedstatus = false;

                                    // The response is always marked with a fixed false flag once
                                    // the payload has been applied.
                                    objLicense.UpdateResponseDetails(lnRequestID, Convert.ToBoolean(updatedstatus));
                                }
                                else
                                {
                                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_Stillyourlicenserequestisnotyetprocessed", ci) + "');", true);
                                }
                            }
                        }
                        else
                        {
                            ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_Stillyourlicenserequestisnotyetprocessed", ci) + "');", true);
                        }
                    }
                }
            }
        }
        else
        {
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_Internetconnectionwillnotbeavailable", ci) + "');", true);
        }   
    }
    #endregion Events

    /*Event for Reactivation*/
    #region Event - Reactivation
 
    protected void btnReactivation_Click(object sender, EventArgs e)
    {
        // Follows the same steps as btnActivation_Click. Only the request id source differs:
        // SelectLicenseRequestIDReactivation instead of SelectLicenseRequestID.
        bool isNetconnected = NetworkInterface.GetIsNetworkAvailable();

        if (isNetconnected)
        {
            long lnRequestID = 0;
            System.Data.DataSet objRequestIDResult = new System.Data.DataSet();
            objRequestIDResult = objLicense.SelectLicenseRequestIDReactivation();
            if (objRequestIDResult.Tables.Count > 0)
            {
                if (objRequestIDResult.Tables[0].Rows.Count > 0)
                {
                    lnRequestID = Convert.ToInt64(objRequestIDResult.Tables[0].Rows[0]["RequestID"]);
                    if (lnRequestID > 0)
                    {
                        System.Data.DataSet dsLicenseActivateresp = new System.Data.DataSet();
                        dsLicenseActivateresp = Objservices.LicenseActivate(Convert.ToInt16(lnRequestID), true);
                        if (dsLicenseActivateresp.Tables.Count > 0)
                        {
                            if (dsLicenseActivateresp.Tables[0].Rows.Count > 0)
                            {
                                string responseData = Convert.ToString(dsLicenseActivateresp.Tables[0].Rows[0]["EncryptData"]);
                                string ToMailID = Convert.ToString(dsLicenseActivateresp.Tables[0].Rows[0]["ToMailID"]);
                                string CCMailID = Convert.ToString(dsLicenseActivateresp.Tables[0].Rows[0]["CCMailID"]);
                                string CustomerName = Convert.ToString(dsLicenseActivateresp.Tables[0].Rows[0]["CustName"]);
                                string VersionType = Convert.ToString(dsLicenseActivateresp.Tables[0].Rows[0]["VersionType"]);
                                string Filename = Convert.ToString(dsLicenseActivateresp.Tables[0].Rows[0]["FileNames"]);
                                string EmployeeEmail = Convert.ToString(dsLicenseActivateresp.Tables[0].Rows[0]["EmployeeEmail"]);
                                if (responseData != "")
                                {
                                    string strPath = Server.MapPath("~\\LicenseFile").ToString();
                                    string LicFilePathname = strPath + "\\" + Filename;
                                    // Same containment check as in activation: a service-supplied
                                    // name that resolves outside LicenseFile stops the handler
                                    // before any file operation.
                                    if (!IsInLicenseFolder(strPath, Filename))
                                    {
                                        ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_Stillyourlicenserequestisnotyetprocessed", ci) + "');", true);
                                        return;
                                    }

                                    System.IO.FileInfo fileinfo = new System.IO.FileInfo(LicFilePathname);
                                    if (fileinfo.Exists)
                                    {
                                        fileinfo.Delete();
                                    }
                                    System.IO.StreamWriter strWrite = new System.IO.StreamWriter(strPath + "\\" + Filename, true);
                                    strWrite.WriteLine(responseData.ToString());
                                    strWrite.Close();
                                    // As in activation, the request is marked right after
                                    // InsertDetails returns, whichever path that method took.
                                    InsertDetails(CustomerName, VersionType, ToMailID, CCMailID, Filename, EmployeeEmail);
                                    bool updatedstatus = false;

                                    objLicense.UpdateResponseDetails(lnRequestID, Convert.ToBoolean(updatedstatus));
                                }
                                else
                                {
                                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_Stillyourlicenserequestisnotyetprocessed", ci) + "');", true);
                                }
                            }
                        }
                        else
                        {                            
                            ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_Stillyourlicenserequestisnotyetprocessed", ci) + "');", true);
                        }
                    }
                }
            }
        }
        else
        {            
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_Internetconnectionwillnotbeavailable", ci) + "');", true);
        }
    }
    #endregion Events
    
    /*Creating License File*/
    #region Create License  File

    
    private void CreateLicenseFile(string licenseFilePath, string licenseInfoEncrypted)
    {
        // Writes the encrypted text as a single line. Any I/O failure is swallowed, so the caller
        // receives no signal of success or failure.
        try
        {
            FileStream fileStream = new FileStream(licenseFilePath, FileMode.OpenOrCreate);
            StreamWriter streamWriter = new StreamWriter(fileStream);
            streamWriter.WriteLine(licenseInfoEncrypted);
            streamWriter.Close();
            fileStream.Close();
        }
        catch (Exception)
        {
        }
    }
    #endregion

    /// <summary>
    /// Returns true only when strPath plus fileName resolves to a path strictly inside the strPath
    /// folder. Null or empty names are rejected.
    /// </summary>
    private bool IsInLicenseFolder(string strPath, string fileName)
    {
        if (string.IsNullOrEmpty(fileName))
            return false;
        try
        {
            // The trailing separator keeps a sibling folder such as LicenseFile2 from passing the
            // prefix test.
            string basePath = Path.GetFullPath(strPath).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(strPath + "\\" + fileName);
            // Example: a base of C:\site\LicenseFile with a.lic resolves to
            // C:\site\LicenseFile\a.lic and returns true. The name ..\web.config resolves to
            // C:\site\web.config and returns false. The length test rejects a name that resolves
            // to the folder itself.
            return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase) && fullPath.Length > basePath.Length;
        }
        catch (Exception)
        {
            // GetFullPath throws on invalid characters or unsupported formats, and such names are
            // treated as outside the folder.
            return false;
        }
    }

    /*Get MacAddress*/
    #region Get Mac Address

    /// <summary>
    /// Getting MAC Address method
    /// </summary>
    /// <returns></returns>
    public string GetMACAddress()
    {
        // Keeps the first adapter, in the order GetAllNetworkInterfaces lists them, whose physical
        // address has non-empty text. PhysicalAddress.ToString gives bare hex digits with no
        // separators. If no adapter qualifies, the result is empty. The value feeds both the
        // protection table lookup and the license machine check.
        NetworkInterface[] nics = NetworkInterface.GetAllNetworkInterfaces();
        string sMacAddress = string.Empty;
        foreach (NetworkInterface adapter in nics)
        {
            if (sMacAddress == String.Empty) 
            {
                IPInterfaceProperties properties = adapter.GetIPProperties();
                sMacAddress = adapter.GetPhysicalAddress().ToString();
            }
        }
        return sMacAddress;
    }
    #endregion

    /*putting license info into License File*/
    #region Put LicenseInfo to License info

    public void InsertDetails(string CustomerName, string VersionType, string ToMailID, string CCmailID, string filename, string EmployeeEmail)
    {
        // Applies a license file that was just written. It decrypts and parses the file and
        // rejects a license for another machine. It then either takes the pending-record path, or
        // replaces older files and stores the license and page data. The mail and alert parameters
        // only feed the notifications at the end.
        bool isLicenseUpdated = false;
        string newLicenseFilePath = string.Empty;
        string strPath = Server.MapPath("~\\LicenseFile").ToString();
        if (!IsInLicenseFolder(strPath, filename))
            return;
        System.IO.FileInfo fileinfo = new System.IO.FileInfo(strPath + "\\" + filename);
        string licenseKey = ConfigurationManager.AppSettings["LicenseKey"].ToString();

        // Only the file-based mode named by this setting is handled; any other value makes the
        // method do nothing. A missing LicenseKey setting throws at the ToString above.
        if (licenseKey == "LicenseFile")
        {
            newLicenseFilePath = strPath + "\\" + filename;

            System.IO.FileStream fileStream = new FileStream(newLicenseFilePath, FileMode.Open);
            System.IO.StreamReader streamReader = new StreamReader(fileStream);
            string encryptedLicenseData = streamReader.ReadToEnd();
            streamReader.Close();
            fileStream.Close();
            //Decrypting license info
            string descrptedLicenceInfo = Encryption.Decrypt(encryptedLicenseData, "");

            #region for old method
            // The decrypted text is one header segment followed by page segments, all separated by
            // '#'. A text with no '#' yields only the header.
            string[] modcoll = descrptedLicenceInfo.Split('#');

            // The header is comma-separated. Positions 0 to 8 are read below, with position 5
            // holding the machine address, so a header with fewer than nine fields throws
            // IndexOutOfRangeException.
            string[] LicenseInformation = modcoll[0].ToString().Split(',');

            //the license must belong to this system
            string _MACAddress = LicenseInformation[5].ToString();
            string systemMACAddress = GetMACAddress();
            // The address must equal GetMACAddress exactly, including case and the absence of
            // separators. On a mismatch, nothing is stored or deleted and only the alert is
            // registered.
            if (_MACAddress != systemMACAddress)
            {
                string strMacScript = "<script language='javascript' type='text/javascript'>";
                strMacScript = strMacScript + "alert('" + rm.GetString("Alert_Licensecannotsupportothissystem", ci) + "');";
                strMacScript += " </script>";
                RegisterStartupScript("setScript", strMacScript);
                return;
            }

            string[] licenseFiles;
            int licenseFileCount = 0;
            // When header field 1 is "1" and a pending record has a non-empty Result, this path
            // replaces the full activation below.
            if (LicenseInformation[1].ToString() == "1")
            {
                System.Data.DataSet dsPendingRecords = new System.Data.DataSet();
                dsPendingRecords = objLicense.SelectLICPendingForwardedRecords();
                if (dsPendingRecords.Tables[0].Rows.Count > 0)
                {
                    string strPendingResult = string.Empty;
                    strPendingResult = dsPendingRecords.Tables[0].Rows[0]["Result"].ToString();
                    if (strPendingResult != string.Empty)
                    {
                        // Only the file just written is deleted here, and only if its path string
                        // equals newLicenseFilePath exactly and ends in .lic. Other license files
                        // stay in place.
                        licenseFiles = System.IO.Directory.GetFiles(Server.MapPath("~\\LicenseFile"), "*.lic");
                        licenseFileCount = licenseFiles.Length;
                        if (licenseFileCount > 0)
                        {
                            for (int fileIndex = 0; fileIndex < licenseFileCount; fileIndex++)
                            {
                                string pendingLicenseFile = licenseFiles[fileIndex].ToString();
                                if (pendingLicenseFile == newLicenseFilePath)
                                {
                                    System.IO.FileInfo pendingFileInfo = new System.IO.FileInfo(pendingLicenseFile);
                                    pendingFileInfo.Delete();
                                }
                            }
                        }
                        // When CheckDemo returns false, the login bookkeeping is skipped and only
                        // the pending Result message is shown below.
                        bool isDemoValid = CheckDemo();
                        if (isDemoValid)
                        {
                            bool isUserUpdated = ConcurrentUserUpdation();
                            if (isUserUpdated)
                            {
                                System.Data.DataSet dsLastLogin = new System.Data.DataSet();
                                // Reads the previous login and logout times before
                                // InsertUpdateLastLogin overwrites them. A DBNull value leaves the
                                // session value empty.
                                dsLastLogin = ObjEmployeeEventData.GetLastLoginTime(Convert.ToString(Session["EmployeeId"]));
                                string lastLoginTime = string.Empty;
                                string lastLogoutTime = string.Empty;
                                if (dsLastLogin.Tables[0].Rows.Count > 0)
                                {
                                    if (dsLastLogin.Tables[0].Rows[0]["LastLoginTime"] != DBNull.Value)
                                    {
                                        lastLoginTime = dsLastLogin.Tables[0].Rows[0]["LastLoginTime"].ToString();
                                    }
                                    if (dsLastLogin.Tables[0].Rows[0]["LastLogoutTime"] != DBNull.Value)
                                    {
                                        lastLogoutTime = dsLastLogin.Tables[0].Rows[0]["LastLogoutTime"].ToString();
                                    }
                                }
                                Session["LastLoginTime"] = lastLoginTime;
                                Session["LastLogoutTime"] = lastLogoutTime;
                                try
                                {
                                    // A failure here is written into the response body instead of
                                    // stopping the page.
                                    ObjEmployeeEventData.InsertUpdateLastLogin(Convert.ToString(Session["EmployeeId"]));
                                }
                                catch (Exception ex)
                                {
                                    Response.Write(ex.ToString());
                                }
                                System.Data.DataSet dsGroupName = new System.Data.DataSet();
                                dsGroupName = objCommon.SelectGroupName(Convert.ToInt32(Session["userGroup_Id"]));
                                // The group name and rights are copied to the session only when a
                                // row comes back; otherwise the earlier session values remain.
                                if (dsGroupName != null && dsGroupName.Tables.Count > 0 && dsGroupName.Tables[0].Rows.Count > 0)
                                {
                                    Session["UserGroupName"] = Convert.ToString(dsGroupName.Tables[0].Rows[0]["groupName"]);
                                    Session["HasSpecialRights"] = Convert.ToString(dsGroupName.Tables[0].Rows[0]["hasSpecialRights"]);
                                    Session["IndividualUsers"] = Convert.ToString(dsGroupName.Tables[0].Rows[0]["IndividualUsers"]);
                                }
                                // Shows the pending Result text, then sends the browser to
                                // Landing.aspx.
                                string strLandingScript = "<script language='javascript' type='text/javascript'>";
                                strLandingScript = strLandingScript + "alert('" + strPendingResult + "');";
                                strLandingScript += "location.href='Landing.aspx';";
                                strLandingScript += " </script>";
                                RegisterStartupScript("setScript", strLandingScript);
                            }
                            // Returns here whether or not ConcurrentUserUpdation recorded the
                            // user. The full activation below never runs on the pending path.
                            return;
                        }
                        // Reached when CheckDemo is false. The Result text is shown with no
                        // redirect.
                        string strPendingScript = "<script language='javascript' type='text/javascript'>";
                        strPendingScript = strPendingScript + "alert('" + strPendingResult + "');";
                        strPendingScript += " </script>";
                        RegisterStartupScript("setScript", strPendingScript);
                        return;
                    }
                }
            }

            // Every other .lic file in the folder is deleted, so after this loop the new file is
            // the only license file left.
            licenseFiles = System.IO.Directory.GetFiles(Server.MapPath("~\\LicenseFile"), "*.lic");
            licenseFileCount = licenseFiles.Length;
            if (licenseFileCount > 0)
            {
                for (int fileIndex = 0; fileIndex < licenseFileCount; fileIndex++)
                {
                    string oldLicenseFile = licenseFiles[fileIndex].ToString();
                    if (oldLicenseFile != newLicenseFilePath)
                    {
                        // Deleting any older file whose path contains this marker sets
                        // isLicenseUpdated, which later decides whether default rights are
                        // rewritten.
                        if (oldLicenseFile.Contains("TA_LIC_SE"))
                        {
                            isLicenseUpdated = true;
                        }
                        System.IO.FileInfo oldFileInfo = new System.IO.FileInfo(oldLicenseFile);
                        oldFileInfo.Delete();
                    }
                }
            }

            // Each header field is encrypted before storage. The raw NConcurrentUsers, NModule,
            // Npackage and NTerminals values are still used further down.
            string NEmployee = LicenseInformation[0].ToString();
            string NEmployee1 = Encryption.Encrypt(NEmployee, "");

            string NConcurrentUsers = LicenseInformation[1].ToString();
            string NConcurrentUsers1 = Encryption.Encrypt(NConcurrentUsers, "");


            string NDays = LicenseInformation[2].ToString();
            string NDays1 = Encryption.Encrypt(NDays, "");

            string Npackage = LicenseInformation[3].ToString();
            string Npackage1 = Encryption.Encrypt(Npackage, "");

            string NModule = LicenseInformation[4].ToString();
            string NModule1 = Encryption.Encrypt(NModule, "");

            string MACAddress = Encryption.Encrypt(_MACAddress, "");

            string createdDate = LicenseInformation[6].ToString();
            string createdDate1 = Encryption.Encrypt(createdDate, "");

            string Pages = LicenseInformation[7].ToString();
            string Page1 = Encryption.Encrypt(Pages, "");


            string NTerminals = LicenseInformation[8].ToString();
            string NTerminals1 = Encryption.Encrypt(NTerminals, "");

            // Terminal key, terminal count, device group, reports, gadgets and TA pages are always
            // stored as empty strings.
            string TerminalKey1 = "";
            string TerminalCount1 = "";
            string DeviceGroup1 = "";
            string Reports1 = "";
            string Gadgets1 = "";

            string NTAPages = "";
            string strOtherPages = string.Empty;

            string[] TAPages = null;

            // In-memory copy of the page table schema; each page marked in the license adds one
            // row, and the table is passed to InsertIntoTATblPage.
            System.Data.DataTable dt = new System.Data.DataTable("TA_Tbl_Page");
            DataColumn dc1 = new DataColumn("pageId", Type.GetType("System.Double"));
            DataColumn dc2 = new DataColumn("displayName", Type.GetType("System.String"));
            DataColumn dc3 = new DataColumn("path", Type.GetType("System.String"));
            DataColumn dc4 = new DataColumn("parentId", Type.GetType("System.Int32"));
            DataColumn dc5 = new DataColumn("orderBy", Type.GetType("System.Double"));
            DataColumn dc6 = new DataColumn("ParentIdForSubMenu", Type.GetType("System.Double"));
            dt.Columns.Add(dc1);
            dt.Columns.Add(dc2);
            dt.Columns.Add(dc3);
            dt.Columns.Add(dc4);
            dt.Columns.Add(dc5);
            dt.Columns.Add(dc6);
            string strCommaPageId = string.Empty;
            string strCommaParentId = string.Empty;
            // Segment 0 is the header, so only segments from index 1 onward are read. Inside a
            // segment, items are separated by '*' and fields by ','. An item needs at least eight
            // fields, or the field reads below throw.
            for (int i = 0; i < modcoll.Length; i++)
            {
                if (i > 0)
                {
                    string strTAPagesInfo = modcoll[i].ToString();
                    foreach (string item in strTAPagesInfo.Split('*'))
                    {
                        TAPages = item.ToString().Split(',');

                        // Example: the item x,12,3,1,Reports,r.aspx,4, has field 3 set to "1". It
                        // adds a row with pageId 12, parentId 3, orderBy 4 and a null
                        // ParentIdForSubMenu. Because its parent is not "0", strCommaPageId
                        // becomes "12" and strCommaParentId "3". Field 0 is never read.
                        if (TAPages[3].ToString() == "1")
                        {
                            DataRow newTARow = dt.NewRow();
                            newTARow.BeginEdit();
                            newTARow["pageId"] = Convert.ToDouble(TAPages[1].ToString());
                            newTARow["displayName"] = TAPages[4].ToString();
                            newTARow["path"] = TAPages[5].ToString();
                            newTARow["parentId"] = Convert.ToInt32(TAPages[2].ToString());
                            newTARow["orderBy"] = Convert.ToDouble(TAPages[6].ToString());
                            if (!(TAPages[7].ToString() == string.Empty))
                            {
                                newTARow["ParentIdForSubMenu"] = Convert.ToDouble(TAPages[7].ToString());
                            }
                            newTARow.EndEdit();
                            dt.Rows.Add(newTARow);

                            // Top-level pages, those with parent "0", are left out of the id
                            // lists. The two lists grow in step, so position n in each belongs to
                            // the same page.
                            if (TAPages[2].ToString() != "0")
                            {
                                if (strCommaPageId == string.Empty)
                                {
                                    strCommaPageId = TAPages[1].ToString();
                                    strCommaParentId = TAPages[2].ToString();
                                }
                                else
                                {
                                    strCommaPageId = strCommaPageId + "," + TAPages[1].ToString();
                                    strCommaParentId = strCommaParentId + "," + TAPages[2].ToString();
                                }
                            }
                        }
                        else
                        {
                            // Pages not marked "1" contribute only their id. Example: ids 15 then
                            // 16 give "15,16".
                            if (strOtherPages == string.Empty)
                                strOtherPages = TAPages[1].ToString();
                            else
                                strOtherPages = strOtherPages + "," + TAPages[1].ToString();
                        }
                    }
                }

            }
            #endregion

            // The protection row is stored first. The page rows, the employee activation from the
            // raw module field and the user-rights update follow in that order.
            objLicense.InsertIntoProtectionTable(Convert.ToString(NEmployee1), Convert.ToString(NConcurrentUsers1), Convert.ToString(NDays1), Convert.ToString(Npackage1), Convert.ToString(NModule1), Convert.ToString(NTerminals1), Convert.ToString(MACAddress), Convert.ToString(createdDate1), Convert.ToString(Page1), TerminalKey1, TerminalCount1, DeviceGroup1, Reports1, Gadgets1, NTAPages, strOtherPages);
            objLicense.InsertIntoTATblPage(dt);
            objLicense.ActivateEmployeeBasedOnLicence(Convert.ToString(NModule));
            objLicense.UpdateUserRightsDetails();

            int chkSEUserGrp = 0;
            chkSEUserGrp = objClassCommon.CheckPageExistsInLicense(228);
            // CheckPageExistsInLicense is called with the literal page id 228. A result of 0
            // together with header field 1 equal to "1" selects the default grade update.
            // Otherwise default rights are rewritten only if an older marked file was deleted
            // above.
            if (NConcurrentUsers == "1" && chkSEUserGrp == 0)
                objLicense.UpdateDefaultGradeForSE("SEGrade", 1, Convert.ToInt32(Session["EmpAutoID"]));
            else 
                if (isLicenseUpdated)
                    objLicense.UpdateDefaultRights(strCommaPageId, strCommaParentId, Convert.ToInt32(Session["EmpAutoID"]));

            //Logout the users
            Base.BasePage objBasePage = new Base.BasePage();
            // Other users are logged out after the license data has been stored.
            objBasePage.LogoutUsers();
            MailSendOrNot = 1;
            // Mail is sent only when the isRequiredEmail setting parses to 1. A missing or
            // non-numeric setting makes Convert.ToInt32 return 0 or throw.
            if (Convert.ToInt32(ConfigurationManager.AppSettings.Get("isRequiredEmail")) == 1)
            {
                // The employee, concurrent-user and terminal placeholders are filled from the
                // module, package and terminal header fields, in that order. Both sends swallow
                // their own errors, so the success alert below is still registered.
                TriggerMail("<b>Dear Admin</b>,<br /><br /><font face='Verdana' color='#000' size='2'>License was activated by " + CustomerName + " sucessfully.<br /> Kindly find the configuration details below<br /></font>",
               "Timecheck - License Activation", ToMailID, CCmailID, NModule, Npackage, NTerminals, CustomerName, VersionType);
                TriggerMailCustomer("<b>Dear " + CustomerName + "</b>,<br /><br /><font face='Verdana' color='#000' size='2'>License was activated sucessfully.<br /> Kindly find the configuration details below<br /></font>",
              "Timecheck - License Activation", EmployeeEmail, NModule, Npackage, NTerminals, CustomerName, VersionType);

            }
           // Registers a success alert and a redirect to the index page under its own script key.
           string strScriptn = "<script language='javascript' type='text/javascript'>";
                    strScriptn = strScriptn + "alert('" + rm.GetString("Alert_LicenseInformationupdatedsuccessfully", ci) + "');";
                    strScriptn += "window.location.href='../index.aspx';";
                    strScriptn += " </script>";
                    RegisterStartupScript("scriptLicenseUpdate", strScriptn);
        }
    }
  
    /// <summary>
    /// Decrypts the Validate2 setting to a date and returns true when today's date is on or after
    /// it. Example: a date of yesterday makes Compare return a positive value, today returns 0, and
    /// both give true; tomorrow gives a negative value and false. A missing setting or an
    /// unparsable date throws.
    /// </summary>
    private bool CheckDemo()
    {
        string nDays = "";
        string Validate = "";
        nDays = System.Configuration.ConfigurationManager.AppSettings["Validate1"].ToString();
        Validate = System.Configuration.ConfigurationManager.AppSettings["Validate2"].ToString();
        nDays = Cryptography.Decrypt(nDays, "DECRYPTION_KEY_PLACEHOLDER");
        Validate = Cryptography.Decrypt(Validate,"DECRYPTION_KEY_PLACEHOLDER");
        DateTime emailDate = DateTime.Parse(Validate);
        int dateDiff = DateTime.Compare(System.DateTime.Now.Date, emailDate);
        if (dateDiff >= 0)
            return true;
        else
            return false;
    }

    #endregion

    /// <summary>
    /// Adds to the starting count one for each Cache entry, except ActiveYearSetting, whose string
    /// value contains a comma. Entries written by ConcurrentUserUpdation have the form
    /// ip,time,session, so each logged-in user counts once. Any other cached value containing a
    /// comma is counted too.
    /// </summary>
    private int GetConcurrentUserCount(int concurrentUserCount)
    {
        DictionaryEntry entry;
        entry = new DictionaryEntry();
        string[] str1;
        string str;
        foreach (object item in Cache)
        {
            // Enumerating the ASP.NET Cache yields DictionaryEntry items, so the cast takes the
            // key and value.
            entry = (DictionaryEntry)item;
            if (entry.Key.ToString() != "ActiveYearSetting")
            {
                str = entry.Value.ToString();
                str1 = str.Split(',');
                if (str1.Length > 1)
                {
                    concurrentUserCount = concurrentUserCount + 1;
                }
            }
        }
        return concurrentUserCount;

    }  

    /// <summary>
    /// Records the current user in the application Cache and returns true, or registers an alert
    /// and returns false. It returns false when the user already has an entry while others are
    /// counted. It also returns false when a non-admin would join three or more counted users.
    /// </summary>
    private bool ConcurrentUserUpdation()
    {
        cls_Common objCommon = new cls_Common();
        //Check the User Login Status
        string strScript = "";
        // REMOTE_ADDR is the client address placed into the cached value. A request without it
        // throws at ToString.
        ipAddress = Request.ServerVariables["REMOTE_ADDR"].ToString();
        string strHostName = System.Net.Dns.GetHostName();
        IPHostEntry ipEntry = System.Net.Dns.GetHostByName(strHostName);
        userId = Convert.ToString(Session["EmployeeId"]);
        DateTime date1 = System.DateTime.Now;
        IPAddress[] addr = ipEntry.AddressList;
        session_Id = Session.SessionID.ToString();

        int concurrentUserCount = 0;
        // Users are counted only when ActiveYearSetting holds a non-empty value in the Cache;
        // otherwise the count stays 0.
        string keyName = Convert.ToString(Cache["ActiveYearSetting"]);
        if (keyName != null)
        {
            if (keyName != string.Empty)
            {
                concurrentUserCount = GetConcurrentUserCount(concurrentUserCount);
            }
        }

        if (concurrentUserCount == 0)
        {
            // With no counted users, the user is recorded only if no entry exists yet under their
            // upper-cased id.
            string userLoggedin = Convert.ToString(Cache[userId.ToUpper()]);
            if ((userLoggedin == null) || (userLoggedin == String.Empty))
            {
                // The arguments are days, hours, minutes, seconds and milliseconds, so a session
                // timeout of 20 gives a 20-minute sliding expiration.
                TimeSpan TimeOutValue = new TimeSpan(0, 0, System.Web.HttpContext.Current.Session.Timeout, 0, 0);
                string cachedValue = string.Empty;
                cachedValue = ipAddress.ToString() + "," + date1 + "," + session_Id;
                // DateTime.MaxValue disables absolute expiry, so the entry stays until it goes
                // unused for the session timeout. NotRemovable keeps it from being evicted under
                // memory pressure.
                HttpContext.Current.Cache.Insert(userId.ToUpper(), cachedValue, null, DateTime.MaxValue, TimeOutValue, System.Web.Caching.CacheItemPriority.NotRemovable, null);
                Session["cUserName"] = userId.ToUpper().ToString();
                return true;
            }
        }
        else
        {
            // With other users counted, an existing entry for this id means another session is
            // active, so the method refuses.
            string cachedValue = Convert.ToString(Cache[userId.ToUpper()]);
            if ((cachedValue != null) && (cachedValue != String.Empty))
            {
                strScript = "<script language='javascript' type='text/javascript'>";
                strScript = strScript + "alert('" + rm.GetString("Alert_Useriscurrentlyloggedinananothersession", ci) + "');";
                strScript += " </script>";
                RegisterStartupScript("licenseUptScript6", strScript);
                return false;

            }
            else
            {
                int activeuserCount = 0;

                string key = Convert.ToString(Cache["ActiveYearSetting"]);
                if (key != null)
                {
                    if (key != string.Empty)
                    {
                        activeuserCount = GetConcurrentUserCount(activeuserCount);
                    }
                }

                // The id admin, compared case-insensitively, skips the concurrent-user limit.
                if (!(userId.ToLower() == "admin"))
                {
                    // Example: two counted entries let the user in as the third; three or more
                    // block the user and redirect to index.aspx.
                    if (activeuserCount >= 3)
                    {
                        strScript = "<script language='javascript' type='text/javascript'>";
                        strScript = strScript + "alert('" + rm.GetString("Alert_CannotLoginMaximumNoofConcurrentuser", ci) + "');";
                        strScript += "location.href='index.aspx';";
                        strScript += " </script>";
                        RegisterStartupScript("licenseUptScript6", strScript);
                        return false;
                    }
                }
                TimeSpan TimeOutValue = new TimeSpan(0, 0, System.Web.HttpContext.Current.Session.Timeout, 0, 0);
                string systemCached = string.Empty;
                systemCached = ipAddress.ToString() + "," + date1 + "," + session_Id;
                HttpContext.Current.Cache.Insert(userId.ToUpper(), systemCached, null, DateTime.MaxValue, TimeOutValue, System.Web.Caching.CacheItemPriority.NotRemovable, null);
                Session["cUserName"] = userId.ToUpper().ToString();
                return true;
            }
        }
        // Reached only when the count is zero and the user already has a Cache entry. That entry
        // is left unchanged.
        return true;
    }
  
    #region SendMail Method
    /// <summary>
    /// Method to send Mail
    /// </summary>
    public void TriggerMail(string bodyContent, string subject, string ToEmail, string CcEmail, string noOfEmployee, string noOfConcurrentUser, string noOfTerminal, string CustomerName, string packageVersion)
    {
        // Builds an HTML mail from the License Activation template, fills its placeholders, embeds
        // two logo images and sends it to the semicolon-separated To and CC lists. Every failure
        // is swallowed, so the activation flow never sees a mail error.
        string strScriptingText;
        string strFromName = string.Empty;
        string strHost = string.Empty;
        string strPort = string.Empty;
        string strUserName = string.Empty;
        string strPassword = string.Empty;
       
        System.Data.DataTable dtResult = new System.Data.DataTable();
        MailMessage objMessage = new MailMessage();
        MailMessage strMessage = new MailMessage();
        try
        {
            //Getting script text from EmailScripts Table
            string Key = "License Activation";
            // Row 0 must exist. An empty template table throws here and the mail is skipped
            // silently.
            dtResult = objLeaveApplicationEventData.GetEmailScripts(Key);
            strScriptingText = dtResult.Rows[0]["ScriptText"].ToString();


          
            //'Get from email service settings
            strFromName = Convert.ToString(ConfigurationManager.AppSettings["FromId"]);
            strHost = Convert.ToString(ConfigurationManager.AppSettings["SMTPClientHost"]);
            strPort = Convert.ToString(ConfigurationManager.AppSettings["SMTPPort"]);
            strUserName = Convert.ToString(ConfigurationManager.AppSettings["MailAuthenticateUser"]);
            strPassword = Convert.ToString(ConfigurationManager.AppSettings["MailAuthenticatePassword"]);

            NetworkCredential strNC = new NetworkCredential();
         
            // SMTPPort must parse as an integer; otherwise Convert.ToInt32 throws and no mail is
            // sent.
            SmtpClient objSmtp = new SmtpClient(strHost, Convert.ToInt32(strPort));

            //'Set Properties to the MailMessage
            objMessage.IsBodyHtml = true;
            objMessage.Subject = subject;
            // Each marker is replaced in sequence on the growing body. A marker missing from the
            // template is simply left out of the result.
            objMessage.Body = strScriptingText.Replace("<<licenserequestdetails>>", bodyContent);
            objMessage.Body = objMessage.Body.Replace("<<lblemployee>>", "Number Of Employees");
            objMessage.Body = objMessage.Body.Replace("<<employee>>", noOfEmployee);
            objMessage.Body = objMessage.Body.Replace("<<lblconcurrentusers>>", "Number Of Concurrent Users");
            objMessage.Body = objMessage.Body.Replace("<<concurrentusers>>", noOfConcurrentUser);
            objMessage.Body = objMessage.Body.Replace("<<lblterminals>>", "Number Of Terminals");
            objMessage.Body = objMessage.Body.Replace("<<terminals>>", noOfTerminal);
            objMessage.Body = objMessage.Body.Replace("<<lblversion>>", "Version Type");
            objMessage.Body = objMessage.Body.Replace("<<version>>", packageVersion);
            objMessage.Body = objMessage.Body.Replace("<<regards>>", "Regards,");
            objMessage.Body = objMessage.Body.Replace("<<clientname>>", CustomerName);

            objMessage.From = new MailAddress(strFromName);
            AlternateView altview = null;
            // The HTML view carries the two images as linked resources, which the template refers
            // to by their content ids image1 and imgCompLogo.
            altview = AlternateView.CreateAlternateViewFromString(objMessage.Body, null, "text/html");
            LinkedResource Img = new LinkedResource(Server.MapPath("~/images/logo.png"), "image/png");
            Img.ContentId = "image1";
            Img.TransferEncoding = TransferEncoding.Base64;
            altview.LinkedResources.Add(Img);

            LinkedResource MimgCompLogo = new LinkedResource(Server.MapPath("~/images/AngLogoNew.png"), "image/png");
            MimgCompLogo.ContentId = "imgCompLogo";
            MimgCompLogo.TransferEncoding = TransferEncoding.Base64;
            altview.LinkedResources.Add(MimgCompLogo);

            objMessage.AlternateViews.Add(altview);

            //'Splitting Multiple EmailIds
            char[] split = { ';' };
            // Example: the string first;;second; splits into four parts, and the two empty ones
            // are skipped, giving two recipients.
            string[] ToEMailID = ToEmail.Split(split);

            foreach (string Empmail in ToEMailID)
            {
                if (Empmail != string.Empty)
                {
                    objMessage.To.Add(Empmail);
                }
            }

            //'Splitting Multiple Cc EmailIds
            string[] ccEmailID = CcEmail.Split(split);
            foreach (string Empccmail in ccEmailID)
            {
                if (Empccmail != string.Empty)
                {
                    objMessage.CC.Add(Empccmail);
                }
            }
            // MailSendOrNot is set only after Send returns.
            objSmtp.Send(objMessage);
            MailSendOrNot = 1;        
         }
        catch (SmtpException)
        {            
        }
        catch (Exception)
        {           
        }
    }
    /// <summary>
    /// Method to send Mail
    /// </summary>
    public void TriggerMailCustomer(string bodyContent, string subject, string ToEmail, string noOfEmployee, string noOfConcurrentUser, string noOfTerminal, string CustomerName, string packageVersion)
    {
        // Same template mail as TriggerMail, but sent only to the given To list with no CC, and
        // with a fixed client name.
        string strScriptingText;
        string strFromName = string.Empty;
        string strHost = string.Empty;
        string strPort = string.Empty;
        string strUserName = string.Empty;
        string strPassword = string.Empty;

        System.Data.DataTable dtResult = new System.Data.DataTable();
        MailMessage objMessage = new MailMessage();
        MailMessage strMessage = new MailMessage();
        try
        {
            //Getting script text from EmailScripts Table
            string Key = "License Activation";
            dtResult = objLeaveApplicationEventData.GetEmailScripts(Key);
            strScriptingText = dtResult.Rows[0]["ScriptText"].ToString();



            //'Get from email service settings
            strFromName = Convert.ToString(ConfigurationManager.AppSettings["FromId"]);
            strHost = Convert.ToString(ConfigurationManager.AppSettings["SMTPClientHost"]);
            strPort = Convert.ToString(ConfigurationManager.AppSettings["SMTPPort"]);
            strUserName = Convert.ToString(ConfigurationManager.AppSettings["MailAuthenticateUser"]);
            strPassword = Convert.ToString(ConfigurationManager.AppSettings["MailAuthenticatePassword"]);

            NetworkCredential strNC = new NetworkCredential();
            SmtpClient objSmtp = new SmtpClient(strHost, Convert.ToInt32(strPort));

            //'Set Properties to the MailMessage
            objMessage.IsBodyHtml = true;
            objMessage.Subject = subject;
            objMessage.Body = strScriptingText.Replace("<<licenserequestdetails>>", bodyContent);
            objMessage.Body = objMessage.Body.Replace("<<lblemployee>>", "Number Of Employees");
            objMessage.Body = objMessage.Body.Replace("<<employee>>", noOfEmployee);
            objMessage.Body = objMessage.Body.Replace("<<lblconcurrentusers>>", "Number Of Concurrent Users");
            objMessage.Body = objMessage.Body.Replace("<<concurrentusers>>", noOfConcurrentUser);
            objMessage.Body = objMessage.Body.Replace("<<lblterminals>>", "Number Of Terminals");
            objMessage.Body = objMessage.Body.Replace("<<terminals>>", noOfTerminal);
            objMessage.Body = objMessage.Body.Replace("<<lblversion>>", "Version Type");
            objMessage.Body = objMessage.Body.Replace("<<version>>", packageVersion);
            objMessage.Body = objMessage.Body.Replace("<<regards>>", "Regards,");
            // The client name placeholder gets fixed text here rather than the customer name,
            // which already appears in bodyContent.
            objMessage.Body = objMessage.Body.Replace("<<clientname>>", "TimeCheck");

            objMessage.From = new MailAddress(strFromName);
            AlternateView altview = null;
            altview = AlternateView.CreateAlternateViewFromString(objMessage.Body, null, "text/html");
            LinkedResource Img = new LinkedResource(Server.MapPath("~/images/logo.png"), "image/png");
            Img.ContentId = "image1";
            Img.TransferEncoding = TransferEncoding.Base64;
            altview.LinkedResources.Add(Img);

            LinkedResource MimgCompLogo = new LinkedResource(Server.MapPath("~/images/AngLogoNew.png"), "image/png");
            MimgCompLogo.ContentId = "imgCompLogo";
            MimgCompLogo.TransferEncoding = TransferEncoding.Base64;
            altview.LinkedResources.Add(MimgCompLogo);

            objMessage.AlternateViews.Add(altview);

            //'Splitting Multiple EmailIds
            char[] split = { ';' };

            // Empty parts from doubled or trailing semicolons are skipped, as in TriggerMail.
            string[] ToEMailID = ToEmail.Split(split);

            foreach (string Empmail in ToEMailID)
            {
                if (Empmail != string.Empty)
                {
                    objMessage.To.Add(Empmail);
                }
            }

            // A send failure falls into the empty catch blocks below, and MailSendOrNot keeps its
            // earlier value.
            objSmtp.Send(objMessage);
              MailSendOrNot = 1;
        }
        catch (SmtpException)
        {
        }
        catch (Exception)
        {
        }
    }
    #endregion
}
