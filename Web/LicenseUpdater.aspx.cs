/*
 * When the license button is clicked, the newest .lic file in the LicenseFile folder is read and
 * decrypted. Its header must carry the same machine address that GetMACAddress reports. On a
 * match, every .lic file in the folder is deleted and some editions first check the database for
 * pending records. Each header field is then re-encrypted and page records from the later sections
 * go into a table, and both are handed to Licensing to store, followed by employee activation and
 * user-rights updates. Outcomes reach the browser only as JavaScript alerts registered as startup
 * scripts, and only the "LicenseFile" value of the LicenseKey setting leads to any processing.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Data.Common;
using System.IO;

using System.Net.NetworkInformation;
using System.Net.Sockets;

public partial class LicenseUpdater : System.Web.UI.Page
{
    /// <summary>
    /// Licensing instance that carries out every database read and write in the update, created
    /// fresh for each page request.
    /// </summary>
    Licensing objLicense = new Licensing();
    cls_Common objClassCommon = new cls_Common();

     DongleAuthentication dongleAuthentication = new DongleAuthentication();

    #region Variables
    int master, transaction, report, organizationSetting, systemSetting, dongleId, customerId, softwareId;
    int packageId, noOfConcurrentUser;
    string packageVersion;
    DateTime expiryDate, dateOfIssue;

    string module, module1, module2, module3, module4, module5;

    #endregion
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
           
        }
    }

    /// <summary>
    /// Returns the physical address of the first adapter, in the order GetAllNetworkInterfaces
    /// lists them, that yields a non-empty address string, written as hex digits without separators
    /// by PhysicalAddress.ToString; returns an empty string when no adapter has one.
    /// </summary>
    public string GetMACAddress()
    {

        NetworkInterface[] nics = NetworkInterface.GetAllNetworkInterfaces();
        String sMacAddress = string.Empty;
        foreach (NetworkInterface adapter in nics)
        {
            // The loop still visits every adapter, but once sMacAddress is non-empty later
            // adapters are ignored.
            if (sMacAddress == String.Empty)// only return MAC Address from first card
            {

                IPInterfaceProperties properties = adapter.GetIPProperties();
                sMacAddress = adapter.GetPhysicalAddress().ToString();
            }
        }
        return sMacAddress;
    }

    protected void btnLicenseUpdation_Click(object sender, EventArgs e) 
    {
        // The LicenseKey setting must exist, since calling ToString on a missing entry throws
        // NullReferenceException.
        string licenseKey = ConfigurationManager.AppSettings["LicenseKey"].ToString();
        if (licenseKey == "LicenseFile")
        {
            // MapPath resolves LicenseFile relative to this page's folder.
            String[] filePaths = Directory.GetFiles(Server.MapPath("LicenseFile"), "*.lic");
            int fileCount = filePaths.Length;
            if (fileCount > 0)
            {
                // Only the last path in the returned array is read; if GetFiles lists a.lic then
                // b.lic, b.lic is used.
                string fpath = filePaths[fileCount - 1].ToString();

                FileStream fs1 = new FileStream(fpath, FileMode.Open);

                StreamReader sr = new StreamReader(fs1);

                string str = sr.ReadToEnd();

                sr.Close();

                fs1.Close();

                // The decrypted text is split on '#': section 0 holds comma-separated header
                // fields, and each later section holds '*'-separated page records.
                string decr = Encryption.Decrypt(str, "");

                string[] str1, str1_1, str2;

                string result = decr.ToString();

                string[] result1 = result.Split('#');

                str1 = result1[0].ToString().Split(',');

                string strMacAddress = GetMACAddress();

                // Header field 5 is compared as an exact string, so it must be in the same case
                // and separator format that GetMACAddress produces.
                if (str1[5].ToString() != strMacAddress)
                {
                    string message = "<script language='javascript' type='text/javascript'>";
                    message += "alert('License cannot support to this system');";
                    message += " </script>";
                    RegisterStartupScript("setScript", message);
                    return;
                }
                else
                {

                    #region Deletion of files in License file folder
                    // All .lic files, including the one just read, are deleted before any database
                    // work, so a later failure leaves the folder empty and the file has to be
                    // placed again.
                    String[] filePaths1 = Directory.GetFiles(Server.MapPath("LicenseFile"), "*.lic");
                    int fileCount1 = filePaths1.Length;
                    if (fileCount1 > 0)
                    {
                        for (int i = 0; i < fileCount1; i++)
                        {
                            string file = filePaths1[i].ToString();
                            FileInfo fileinfo = new FileInfo(file);
                            fileinfo.Delete();
                        }
                    }
                    #endregion

                    #region Used to Check Input file is correct or not
                    // Session["Edition"] must be set or ToString throws; only editions "0" and "3"
                    // with software id "1" run the pending-record check.
                    if (Session["Edition"].ToString() == "0" || Session["Edition"].ToString() == "3")
                    {
                        if (str1[1].ToString() == "1")
                        {
                            #region Used to Check Input file is correct or not
                            DataSet ds1 = new DataSet();
                            // A non-empty Result in the first row stops the update and shows that
                            // text as the alert.
                            ds1 = objLicense.SelectLICPendingForwardedRecords();
                            if (ds1.Tables[0].Rows.Count > 0)
                            {
                                string res = string.Empty;
                                res = ds1.Tables[0].Rows[0]["Result"].ToString();
                                if (res != string.Empty)
                                {
                                    Base.BasePage pg = new Base.BasePage();
                                    string message = "<script language='javascript' type='text/javascript'>";
                                    message = message + "alert('" + res + "');";
                                    message += " </script>";
                                    RegisterStartupScript("setScript", message);
                                    return;
                                }
                            }
                            #endregion
                        }
                    }

                    #endregion

                    

                    #region Used to encrypt Input values
                    String strcustomerId, strsoftwareId, packageId, noOfConcurrentUser, strexpiryDate, dateOfIssue, strmodule, strmacaddress, strmacaddress1;

                    // Header layout is 0 customer, 1 software, 2 and 5 machine address, 3 expiry,
                    // 4 issue date, 6 module, 7 package, 8 concurrent users; fewer than nine
                    // fields throws IndexOutOfRangeException. These locals hide the fields of the
                    // same names.
                    strcustomerId        = str1[0].ToString();
                    string encryptCustomerId = Encryption.Encrypt(strcustomerId, "");

                    strsoftwareId        = str1[1].ToString();
                    string encryptSoftwareId = Encryption.Encrypt(strsoftwareId, "");

                    strmacaddress        = str1[2].ToString();
                    string encryptMac = Encryption.Encrypt(strmacaddress, "");

                    strexpiryDate        = str1[3].ToString();
                    string encryptExpDate = Encryption.Encrypt(strexpiryDate, "");

                    dateOfIssue          = str1[4].ToString();
                    string encrypIssDate = Encryption.Encrypt(dateOfIssue, "");

                    strmacaddress1        = str1[5].ToString();
                    string encryptMac1 = Encryption.Encrypt(strmacaddress1, "");

                    strmodule            = str1[6].ToString();
                    string encryptModule = Encryption.Encrypt(strmodule, "");

                    packageId            = str1[7].ToString();
                    string encryptPackId = Encryption.Encrypt(packageId, "");

                    noOfConcurrentUser   = str1[8].ToString();
                    string encrCount = Encryption.Encrypt(noOfConcurrentUser, "");


                    // These values are passed to InsertIntoProtectionTable as empty strings.
                    string encrsessionKey = "";
                    string encrServer = "";
                    string encrDataBase = "";

                    string encrmpUserId = "";
                    string encrmpPassword = "";
                    string encrNotity = "";
                    string modules = string.Empty;
                    #endregion

                    // In-memory table whose column names and types match what InsertIntoTATblPage
                    // receives.
                    DataTable tblPage = new DataTable("TA_Tbl_Page");

                    DataColumn pageId = new DataColumn("pageId", System.Type.GetType("System.Double"));
                    DataColumn displayName = new DataColumn("displayName", System.Type.GetType("System.String"));
                    DataColumn path = new DataColumn("path", System.Type.GetType("System.String"));
                    DataColumn parentId = new DataColumn("parentId", System.Type.GetType("System.Int32"));
                    DataColumn orderBy = new DataColumn("orderBy", System.Type.GetType("System.Double"));

                    tblPage.Columns.Add(pageId);
                    tblPage.Columns.Add(displayName);
                    tblPage.Columns.Add(path);
                    tblPage.Columns.Add(parentId);
                    tblPage.Columns.Add(orderBy);

                    #region used to split the license file result to insert into the table in format
                    // Index 0 is the header already parsed above, so only the later sections are
                    // read for page records.
                    for (int i = 0; i < result1.Length; i++)
                    {
                        DataRow myRow;
                        if (i > 0)
                        {
                            string decr1 = result1[i].ToString();
                            str1_1 = decr1.Split('*');

                            for (int i1 = 0; i1 < str1_1.Length; i1++)
                            {
                                string decr2 = str1_1[i1].ToString();
                                // Record fields: 1 page id, 2 parent id, 3 flag, 4 display name, 5
                                // path, 6 order. Field 3 is always read, so every record needs at
                                // least four fields, and flagged records need seven with numeric
                                // ids and order or Convert throws FormatException.
                                str2 = decr2.Split(',');

                                // Flag "1" makes a page row; any other flag adds the id to the
                                // comma list in modules. For records "x,10,0,1,Home,Home.aspx,1"
                                // and "x,55,0,0", one row with pageId 10 is added and modules
                                // becomes "55".
                                if (str2[3].ToString() == "1")
                                {
                                    myRow = tblPage.NewRow();

                                    myRow.BeginEdit();
                                    myRow["pageId"] = Convert.ToDouble(str2[1].ToString());
                                    myRow["displayName"] = str2[4].ToString();
                                    myRow["path"] = str2[5].ToString();
                                    myRow["parentId"] = Convert.ToInt32(str2[2].ToString());
                                    myRow["orderBy"] = Convert.ToDouble(str2[6].ToString());

                                    myRow.EndEdit();
                                    tblPage.Rows.Add(myRow);
                                }
                                else
                                {
                                    if (modules == string.Empty)
                                    {
                                        modules = str2[1].ToString();
                                    }
                                    else
                                    {
                                        modules = modules + "," + str2[1].ToString();
                                    }
                                }
                            }
                        }
                    }
                    #endregion

                    // Calls run in this order: protection record, page table, employee activation,
                    // user rights.
                    objLicense.InsertIntoProtectionTable(encryptCustomerId, encryptSoftwareId, encryptMac, encryptExpDate, encrypIssDate,
                                                       encrCount, encryptMac1, encryptModule, encryptPackId,
                                                       encrsessionKey, encrServer, encrDataBase, encrmpUserId, encrmpPassword,
                                                       encrNotity, modules);
                    objLicense.InsertIntoTATblPage(tblPage);
                    // Receives the issue date as the plain text from the header, not the encrypted
                    // copy.
                    objLicense.ActivateEmployeeBasedOnLicence(dateOfIssue);
                    objLicense.UpdateUserRightsDetails();

                    #region Used to update Default grade if Site editions is included
                    {
                        int count = 0;
                        // Checks whether the Site edition module is included
                        count = objClassCommon.CheckPageExistsInLicense(228);
                        #region Used to update Default grade if edition is included
                        if (strsoftwareId == "1" && count == 0)
                        {
                            // Convert.ToInt32 turns a missing EmpAutoID session value into 0.
                            objLicense.UpdateDefaultGradeForSE("SEGrade", 1, Convert.ToInt32(Session["EmpAutoID"]));
                        }
                        #endregion

                        string message = "<script language='javascript' type='text/javascript'>";
                        message = message + "alert('License Information has been updated successfully!');";
                        // On success the alert is followed by a redirect to Index.aspx.
                        message = message + "location.href='Index.aspx';";
                        message += " </script>";
                        RegisterStartupScript("scriptLicenseUpdate", message);
                        return;
                    }
                    #endregion
                }
            }
            else
            {
                string message = "<script language='javascript' type='text/javascript'>";
                // Each backslash in the mapped path is replaced by a forward slash followed by a
                // backslash, so C:\a becomes C:/\a in the script text.
                message = message + "alert('" + "Please place the license file in the following path " + Server.MapPath("LicenseFile").Replace("\\", "/\\") + "');";
                message += " </script>";
                RegisterStartupScript("setScript", message);
                return;
            }
        }
        else if (licenseKey == "UniKeyDongle")
        {

        }
        else if (licenseKey == "HaspDongle")
        {

        }
    }


}
