/*
 * Activates or reactivates this installation's software license and binds it to the server's first
 * network adapter address. Page_Load looks for a protection record keyed by the encrypted adapter
 * address and enables either the activation or the reactivation controls. Both buttons fetch a
 * pending request ID, ask the licensing web service for the encrypted license, and write it into
 * the LicenseFile folder. InsertDetails then reads that file back, checks the embedded adapter
 * address, stores the license fields and granted pages, adjusts rights, logs users out and
 * optionally sends mail. The file must be written before InsertDetails runs, because InsertDetails
 * reads it back from disk.
 */
using System;
using System.Collections;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Cryptographys;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Data;
using System.Configuration;
using System.Net.NetworkInformation;

public partial class License_Activation : System.Web.UI.Page
{
    /// <summary>
    /// Data-access helper for the protection table, license requests, page rights and grades; every
    /// license step below goes through it.
    /// </summary>
    Licensing objLicense = new Licensing();
    /// <summary>
    /// Proxy for the remote licensing service; LicenseActivate returns the encrypted license text
    /// along with the mail and customer details for a request.
    /// </summary>
    OLServices.OL_Services Objservices = new OLServices.OL_Services();
    /// <summary>
    /// Used only for the page-existence check that decides which default rights update runs after
    /// activation.
    /// </summary>
    cls_Common objClassCommon = new cls_Common();
    DongleAuthentication dongleAuthentication = new DongleAuthentication();
    EmployeeEventData ObjEmployeeEventData = new EmployeeEventData();
    /// <summary>
    /// A second cls_Common instance, used only to load the user's group details into session during
    /// the version "1" login path.
    /// </summary>
    cls_Common objCommon = new cls_Common();
    LeaveApplicationEventData objLeaveApplicationEventData = new LeaveApplicationEventData();
    /// <summary>
    /// Set to 1 before mail is attempted and again after each successful send, so a failed send
    /// leaves it at 1 as well.
    /// </summary>
    int MailSendOrNot;
    int master;
    int transaction;
    int report;
    int organizationSetting;
    int systemSetting;
    int dongleId = 0;
    int customerId = 0;
    int softwareId = 0;
    int packageId = 0;
    int noOfConcurrentUser = 0;
    string packageVersion;
    DateTime expiryDate;
    DateTime dateOfIssue;
    string module;
    string module1;
    string module2;
    string module3;
    string module4;
    string module5;
    /// <summary>
    /// Populated by ConcurrentUserUpdation from the session and used as the key of this user's
    /// concurrent-session cache entry.
    /// </summary>
    string userId;
    /// <summary>
    /// Client address from REMOTE_ADDR; it becomes the first comma-separated part of the cache
    /// entry value.
    /// </summary>
    string ipAddress;

    /// <summary>
    /// ASP.NET session ID; it becomes the third part of the cache entry value.
    /// </summary>
    string session_Id;
    string res;
    string db_sessionId;
    string strScriptn = string.Empty;
    /// <summary>
    /// Chooses which button is usable: no protection row for this machine means first activation,
    /// and an existing row means reactivation.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        
        DataSet dsCheckLicence = new DataSet();
        // The lookup key is this machine's adapter address, encrypted the same way InsertDetails
        // encrypts it before storing, so the two values must match exactly.
        string mac = GetMACAddress();
        mac = Encryption.Encrypt(mac, "");
        dsCheckLicence = objLicense.SelectFromProtectionTable(mac);
        // When the lookup returns null or no tables, neither branch runs and the controls keep
        // their markup defaults.
        if (dsCheckLicence != null)
        {
            if (dsCheckLicence.Tables.Count > 0)
            {
                // No stored protection row for this adapter address, so the install has not been
                // activated yet.
                if (dsCheckLicence.Tables[0].Rows.Count == 0)
                {
                    DataSet dsLicenseAct = new DataSet();
                    dsLicenseAct = objLicense.GettingResponseStatus();
                    if (dsLicenseAct != null)
                    {
                        if (dsLicenseAct.Tables.Count > 0)
                        {
                            // A response row exists, so a processed activation can be fetched;
                            // without one, the activate button stays disabled.
                            if(dsLicenseAct.Tables[0].Rows.Count > 0)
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
                }
                else
                {
                    // A protection row already exists, so only reactivation is offered.
                    DataSet dsLicenseAct = new DataSet();
                    dsLicenseAct = objLicense.GettingResponseStatus();
                    if (dsLicenseAct != null)
                    {
                        // Unlike the branch above, only the presence of a table is checked here,
                        // not its row count.
                        if (dsLicenseAct.Tables.Count > 0)
                        {
                            trActive.Visible = false;
                            btnReactivation.Enabled = true;
                        }
                    }
                }
            }
        }
    }
    protected void btnback_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Valid.aspx");
    }
    #region "License Activate using DB"
    /// <summary>
    /// Fetches the processed license for the pending activation request and installs it. The
    /// request ID comes from the first row only. A missing row or an ID of zero or less ends the
    /// handler without any message.
    /// </summary>
    protected void btnActivation_Click(object sender, EventArgs e)
    {
        // Only reports whether any network interface is up; an unreachable licensing service still
        // reaches the call below and fails there.
        bool networkUp = NetworkInterface.GetIsNetworkAvailable();
        if (networkUp)
        {
            long RequestID = 0;
            DataSet dscheck = new DataSet();
            dscheck = objLicense.SelectLicenseRequestID();
            if (dscheck.Tables.Count > 0)
            {
                if (dscheck.Tables[0].Rows.Count > 0)
                {
                    RequestID  = Convert.ToInt64(dscheck.Tables[0].Rows[0]["RequestID"]);
                    if (RequestID > 0)
                    {
                        DataSet dslicactivate = new DataSet();
                        // The 64-bit request ID is narrowed to Int32 for the service call.
                        dslicactivate = Objservices.LicenseActivate(Convert.ToInt32(RequestID), true);
                        if (dslicactivate.Tables.Count > 0)
                        {
                            // A table with zero rows falls through silently; only a response with
                            // no tables at all triggers the "not yet processed" alert.
                            if (dslicactivate.Tables[0].Rows.Count > 0)
                            {
                                string encryptedData = Convert.ToString(dslicactivate.Tables[0].Rows[0]["EncryptData"]);
                                string strToMailID = Convert.ToString(dslicactivate.Tables[0].Rows[0]["ToMailID"]);
                                string strCCMailID = Convert.ToString(dslicactivate.Tables[0].Rows[0]["CCMailID"]);
                                string CustomerName = Convert.ToString(dslicactivate.Tables[0].Rows[0]["CustName"]);
                                string VersionType = Convert.ToString(dslicactivate.Tables[0].Rows[0]["VersionType"]);
                                string filename = Convert.ToString(dslicactivate.Tables[0].Rows[0]["FileNames"]);
                                string EmployeeEmail = Convert.ToString(dslicactivate.Tables[0].Rows[0]["EmployeeEmail"]);

                                // An empty EncryptData column means the request exists but has not
                                // been processed on the service side yet.
                                if (encryptedData != "")
                                {
                                    string filepath = Server.MapPath("~\\LicenseFile").ToString();
                                    string destinationPath = filepath + "\\" + filename;
                                    // The file name comes from the service response, so it is
                                    // confined to the LicenseFile folder before any delete or
                                    // write. A name such as "..\x.lic" resolves outside the folder
                                    // and ends the handler.
                                    if (!IsPathInsideFolder(filepath, destinationPath))
                                        return;
                                    System.IO.FileInfo myOldFile = new System.IO.FileInfo(destinationPath);
                                    // The old copy is deleted first, so the append-mode writer
                                    // below creates a fresh file holding just this one line.
                                    if (myOldFile.Exists)
                                        myOldFile.Delete();
                                    System.IO.StreamWriter filew = new System.IO.StreamWriter(filepath + "\\" + filename, true);
                                    filew.WriteLine(encryptedData);
                                    filew.Close();
                                    // InsertDetails reads the file just written, so this call must
                                    // come after the writer is closed.
                                    this.InsertDetails(CustomerName, VersionType, strToMailID, strCCMailID, filename, EmployeeEmail);
                                    // Runs whether or not InsertDetails returned early, for
                                    // example on an adapter address mismatch.
                                    objLicense.UpdateResponseDetails(RequestID, Convert.ToBoolean(false));

                                }
                                else
                                {
                                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('Still your license request is not yet processed');", true);
                                }
                            }
                        }
                        else
                        {
                            ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('Still your license request is not yet processed');", true);
                        }
                      
                    }
                }
               
            }
        }
        else
        {
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('Internet connection will not be available.Kindly check it.');", true);
        }
    }
    /// <summary>
    /// Same flow as btnActivation_Click, but the request ID comes from the reactivation query. The
    /// service is still called with the same flag, and the file write, InsertDetails and response
    /// update follow in the same order.
    /// </summary>
    protected void btnReactivation_Click(object sender, EventArgs e)
    {
        bool networkUp = NetworkInterface.GetIsNetworkAvailable();
        if (networkUp)
        {
            long RequestID = 0;
            DataSet dscheck = new DataSet();
            // Reactivation requests are stored separately from first activations, so only this
            // query differs from the activation path.
            dscheck = objLicense.SelectLicenseRequestIDReactivation();
            if (dscheck.Tables.Count > 0)
            {
                if (dscheck.Tables[0].Rows.Count > 0)
                {
                    RequestID = Convert.ToInt64(dscheck.Tables[0].Rows[0]["RequestID"]);
                    if (RequestID > 0)
                    {
                        DataSet dslicactivate = new DataSet();
                        dslicactivate = Objservices.LicenseActivate(Convert.ToInt32(RequestID), true);
                        if (dslicactivate.Tables.Count > 0)
                        {
                            if (dslicactivate.Tables[0].Rows.Count > 0)
                            {
                                string encryptedData = Convert.ToString(dslicactivate.Tables[0].Rows[0]["EncryptData"]);
                                string strToMailID = Convert.ToString(dslicactivate.Tables[0].Rows[0]["ToMailID"]);
                                string strCCMailID = Convert.ToString(dslicactivate.Tables[0].Rows[0]["CCMailID"]);
                                string CustomerName = Convert.ToString(dslicactivate.Tables[0].Rows[0]["CustName"]);
                                string VersionType = Convert.ToString(dslicactivate.Tables[0].Rows[0]["VersionType"]);
                                string filename = Convert.ToString(dslicactivate.Tables[0].Rows[0]["FileNames"]);
                                string EmployeeEmail = Convert.ToString(dslicactivate.Tables[0].Rows[0]["EmployeeEmail"]);

                                if (encryptedData != "")
                                {
                                    string filepath = Server.MapPath("~\\LicenseFile").ToString();
                                    string destinationPath = filepath + "\\" + filename;
                                    // Same folder confinement as in the activation handler; an
                                    // escaping name silently ends the handler.
                                    if (!IsPathInsideFolder(filepath, destinationPath))
                                        return;
                                    System.IO.FileInfo myOldFile = new System.IO.FileInfo(destinationPath);
                                    if (myOldFile.Exists)
                                        myOldFile.Delete();
                                    System.IO.StreamWriter filew = new System.IO.StreamWriter(filepath + "\\" + filename, true);
                                    filew.WriteLine(encryptedData);
                                    filew.Close();
                                    this.InsertDetails(CustomerName, VersionType, strToMailID, strCCMailID, filename, EmployeeEmail);
                                    objLicense.UpdateResponseDetails(RequestID, Convert.ToBoolean(false));

                                }
                                else
                                {
                                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('Still your license request is not yet processed');", true);
                                }
                            }
                        }
                        else
                        {
                            ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('Still your license request is not yet processed');", true);
                        }

                    }
                }

            }
        }
        else
        {
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('Internet connection will not be available.Kindly check it.');", true);
        }
    }
    #endregion

    /// <summary>
    /// Writes encrypted license text to a given path. Every exception is swallowed, so the caller
    /// gets no signal when the write fails.
    /// </summary>
    private void CreateLicenseFile(string licenseFilePath, string licenseInfoEncrypted)
    {
        try
        {
            // OpenOrCreate does not truncate an existing file; writing starts at its beginning.
            FileStream fs = new FileStream(licenseFilePath, FileMode.OpenOrCreate);
            StreamWriter sw = new StreamWriter(fs);
            //write the encrypted license info to the open filestream so that it gets saved in the license file directory
            sw.WriteLine(licenseInfoEncrypted);
            sw.Close();
            fs.Close();
        }
        catch (Exception ex)
        { }
    }

    /// <summary>
    /// True only when path resolves to a location under folder. The folder gets exactly one
    /// trailing separator, so "C:\s\LicenseFile" becomes the prefix "C:\s\LicenseFile\". That
    /// prefix rejects "C:\s\LicenseFileX\a.lic" and "C:\s\LicenseFile\..\web.config", while
    /// "C:\s\LicenseFile\a.lic" passes. The comparison ignores case.
    /// </summary>
    private static bool IsPathInsideFolder(string folder, string path)
    {
        string root = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
        return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Returns the first adapter address that is not empty, in GetAllNetworkInterfaces order. An
    /// adapter whose address string is empty, such as loopback, leaves sMacAddress empty, so the
    /// next adapter is tried. The format is PhysicalAddress.ToString, hex digits without separators
    /// (e.g. "00155D012A3B"). If no adapter has an address, the result is an empty string.
    /// </summary>
    public string GetMACAddress()
    {
        NetworkInterface[] nics = NetworkInterface.GetAllNetworkInterfaces();
        String sMacAddress = string.Empty;
        foreach (NetworkInterface adapter in nics)
        {
            if (sMacAddress == string.Empty)// only return MAC Address from first card, since a server may have more than one adapter
            {
                IPInterfaceProperties properties = adapter.GetIPProperties();
                sMacAddress = adapter.GetPhysicalAddress().ToString();
            }
        }
        return sMacAddress;
    }

    /// <summary>
    /// Installs the license file written by the button handlers. It only acts when AppSettings
    /// LicenseKey is "LicenseFile". It decrypts the file and rejects it when its adapter field
    /// differs from this machine's address. For version "1" with a pending result, it may finish
    /// through a login path and return. Otherwise it removes older .lic files, stores the
    /// re-encrypted header fields and granted pages, updates employees and rights, logs everyone
    /// out, optionally mails, and redirects to index.aspx.
    /// </summary>
    public void InsertDetails(string CustomerName, string VersionType, string ToMailID, string CCmailID, string filename,string EmployeeEmail)
    {
        bool blUnistall_Install = false;
        string destinationPath = string.Empty;
        string filepath = Server.MapPath("~\\LicenseFile").ToString();
        // Repeats the folder confinement check because this method is public and receives the file
        // name as a parameter.
        if (!IsPathInsideFolder(filepath, filepath + "\\" + filename))
            return;

        System.IO.FileInfo myOldFile = new System.IO.FileInfo(filepath + "\\" + filename);
        // Indexing AppSettings and calling ToString throws when the LicenseKey setting is absent.
        string strLicenseKey = System.Configuration.ConfigurationManager.AppSettings["LicenseKey"].ToString();
        if (strLicenseKey == "LicenseFile")
        {
            destinationPath = filepath + "\\" + filename;

            FileStream fs = new FileStream(destinationPath, FileMode.Open);
            StreamReader sr = new StreamReader(fs);
            string strKey = sr.ReadToEnd();
            sr.Close();
            fs.Close();

            string strKeyAct = Encryption.Decrypt(strKey, "");

            string d1 = strKeyAct;
            // Decrypted layout: '#' separates a comma-separated header (segment 0) from page
            // segments (1 onward). Header example "CustA,1,x,5,100,00155D012A3B,a,b,3" gives: name
            // CustA, version 1, users 5, employees 100, adapter address 00155D012A3B, devices 3.
            // Indices 0 through 8 are read below, so the header needs at least nine fields.
            string[] SplitDetails = d1.Split('#');
            string s1 = SplitDetails[0].ToString();
            string[] sublicense;
            sublicense = s1.Split(',');


            // Header field 5 is the adapter address the license was issued for; it must equal
            // GetMACAddress exactly, including case and separators.
            string secretKey = sublicense[5].ToString();
            string MacAddress = GetMACAddress();

            // On a mismatch nothing is stored and no file is removed; the caller's response update
            // still runs afterward.
            if (secretKey != MacAddress)
            {

                string strscript5 = "<script language='javascript' type='text/javascript'>";
                strscript5 += "alert('License cannot support to this system');";
                strscript5 += " </script>";
                this.RegisterStartupScript("setScript", strscript5);
                return;
            }

            
           
            //Pending To Forwarded LIC Records
            int filecount = 0;
            // Version type "1" first checks for pending forwarded records; a non-empty Result
            // diverts into the login path below instead of the normal install.
            if (sublicense[1].ToString() == "1")
            {
                DataSet dsCheckEmp = new DataSet();
                dsCheckEmp = objLicense.SelectLICPendingForwardedRecords();
                // Tables[0] is read without a table count check, so the query must return at least
                // one table.
                if (dsCheckEmp.Tables[0].Rows.Count > 0)
                {
                    string strResult = string.Empty;
                    strResult = dsCheckEmp.Tables[0].Rows[0]["Result"].ToString();
                    if (strResult != string.Empty)
                    {

                        //Delete the existing copy of ".LIC" file
                        string[] filenames = System.IO.Directory.GetFiles(Server.MapPath("~\\LicenseFile"), "*.lic");
                        filecount = filenames.Length;
                        if (filecount > 0)
                        {
                            for (int i = 0; i < filecount; i++)
                            {
                                string strfilename = filenames[i].ToString();
                                // GetFiles returns full paths; only the file just written matches
                                // destinationPath exactly, so this loop removes that one file and
                                // no others.
                                if (strfilename == destinationPath)
                                {
                                    System.IO.FileInfo myOldFiles = new System.IO.FileInfo(strfilename);
                                    myOldFiles.Delete();
                                }
                            }
                        }
                        // True once today's date is on or after the configured date; the two
                        // outcomes show the Result message with or without signing the user in.
                        bool boolDemo = CheckDemo();

                        if (boolDemo == true)
                        {
                            // Registers this session in the concurrent-user cache; false means an
                            // alert was already registered, and no login state is written.
                            bool bRes = ConcurrentUserUpdation();
                            if (bRes)
                            {
                                DataSet dsLogin = new DataSet();
                                // Reads the previous login and logout times before
                                // InsertUpdateLastLogin overwrites them, so the session keeps the
                                // earlier values. A DBNull column becomes an empty string.
                                dsLogin = ObjEmployeeEventData.GetLastLoginTime(Convert.ToString(Session["EmployeeId"]));
                                string lastLoginTime = string.Empty;
                                string lastlogoutTime = string.Empty;
                                if (dsLogin.Tables[0].Rows.Count > 0)
                                {
                                    if (dsLogin.Tables[0].Rows[0]["LastLoginTime"] != System.DBNull.Value)
                                        lastLoginTime = dsLogin.Tables[0].Rows[0]["LastLoginTime"].ToString();
                                    if (dsLogin.Tables[0].Rows[0]["LastLogoutTime"] != System.DBNull.Value)
                                        lastlogoutTime = dsLogin.Tables[0].Rows[0]["LastLogoutTime"].ToString();
                                }
                                Session["LastLoginTime"] = lastLoginTime;
                                Session["LastLogoutTime"] = lastlogoutTime;
                                
                                #region "Last_Login"
                                try
                                {
                                    ObjEmployeeEventData.InsertUpdateLastLogin(Convert.ToString(Session["EmployeeId"]));
                                }
                                catch (Exception er)
                                {
                                    // A failed last-login update is written into the response and
                                    // processing continues.
                                    Response.Write(er);
                                }
                                #endregion

                                #region "Grade"

                                DataSet dsgrade = new DataSet();
                                // Loads the group name and rights flags into session for the
                                // user's group; any null or empty result leaves those session keys
                                // unchanged.
                                dsgrade = objCommon.SelectGroupName(Convert.ToInt32(Session["userGroup_Id"]));
                                if (dsgrade != null)
                                {
                                    if (dsgrade.Tables.Count > 0)
                                    {
                                        if (dsgrade.Tables[0].Rows.Count > 0)
                                        {
                                            Session["UserGroupName"] = Convert.ToString(dsgrade.Tables[0].Rows[0]["groupName"]);
                                            Session["HasSpecialRights"] = Convert.ToString(dsgrade.Tables[0].Rows[0]["hasSpecialRights"]);
                                            Session["IndividualUsers"] = Convert.ToString(dsgrade.Tables[0].Rows[0]["IndividualUsers"]);
                                        }
                                    }
                                }

                                #endregion

                                string strscript3 = "<script language='javascript' type='text/javascript'>";
                                // Shows the pending Result text and then sends the browser to
                                // Landing.aspx.
                                strscript3 = strscript3 + "alert('" + strResult + "');";
                                strscript3 += "location.href='Landing.aspx';";
                                strscript3 += " </script>";
                                this.RegisterStartupScript("setScript", strscript3);

                            }
                            // Returns whether or not the concurrent-user registration succeeded,
                            // so this path never writes the protection table.
                            return;
                        }
                        else
                        {
                            string strscript6 = "<script language='javascript' type='text/javascript'>";
                            strscript6 = strscript6 + "alert('" + strResult + "');";
                            strscript6 += " </script>";
                            this.RegisterStartupScript("setScript", strscript6);
                            return;
                        }



                    }
                }
            }
            



            //Delete the existing copy of ".LIC" file
            filecount = 0;
            // Removes every other .lic file in the folder so that only the newly installed license
            // remains.
            string[] filename1 = System.IO.Directory.GetFiles(Server.MapPath("~\\LicenseFile"), "*.lic");
            filecount = filename1.Length;
            if (filecount > 0)
            {
                for (int i = 0; i < filecount; i++)
                {
                    string strfilename = filename1[i].ToString();
                    if (strfilename != destinationPath)
                    {
                        //IF THE REPLACED LICENCE IS SELECT SE SAVE THIS VALUE
                        if (strfilename.Contains("TA_LIC_SE"))
                        {
                            blUnistall_Install = true;
                        }

                        System.IO.FileInfo myOldFStrings = new System.IO.FileInfo(strfilename);
                        myOldFStrings.Delete();
                    }
                }
            }



            string strCustomerName = sublicense[0].ToString();
            // Each header field is encrypted again before storage, matching the encrypted form
            // Page_Load uses when it queries by adapter address.
            string strCustomerNameUPT = Encryption.Encrypt(strCustomerName, "");

            string strVersionType = sublicense[1].ToString();
            string strVersionUPT = Encryption.Encrypt(strVersionType, ""); 

            string strLicenseDetail2 = sublicense[2].ToString();
            string strLicenseDetail2UPT = Encryption.Encrypt(strLicenseDetail2, "");

            string strNoOfConcurrentUsers = sublicense[3].ToString();
            string strNoOfConcurrentUsersUPT = Encryption.Encrypt(strNoOfConcurrentUsers, ""); 

            string strNoOFEmployee = sublicense[4].ToString();
            string strNoOFEmployeeUPT = Encryption.Encrypt(strNoOFEmployee, ""); 

            string strMacAdrUPT = Encryption.Encrypt(secretKey, ""); 

            string strLicenseDetail6 = sublicense[6].ToString();
            string strLicenseDetail6UPT = Encryption.Encrypt(strLicenseDetail6, "");

            string strLicenseDetail7 = sublicense[7].ToString();
            string strLicenseDetail7UPT = Encryption.Encrypt(strLicenseDetail7, "");

            string strNoOfPhysicalDevice = sublicense[8].ToString();
            string strNoOfPhysicalDeviceUPT = Encryption.Encrypt(strNoOfPhysicalDevice, ""); 

            // These six values are passed to the protection insert as empty strings.
            string strFourteen = "";
            string strFiveteen = "";
            string strSixteen = "";
            string strSeventeen = "";
            string strEighteen = "";
            string strNineteen = "";
            string itemsnotgranted = string.Empty;
            
           
            #region "for finery best development"
            // In-memory copy of the granted pages, bulk inserted through InsertIntoTATblPage.
            // ParentIdForSubMenu stays DBNull when the item leaves it empty.
            DataTable dtList = new DataTable("TA_Tbl_Page");
            DataColumn dc1 = new DataColumn("pageId", Type.GetType("System.Double"));
            DataColumn dc2 = new DataColumn("displayName", Type.GetType("System.String"));
            DataColumn dc3 = new DataColumn("path", Type.GetType("System.String"));
            DataColumn dc4 = new DataColumn("parentId", Type.GetType("System.Int32"));
            DataColumn dc5 = new DataColumn("orderBy", Type.GetType("System.Double"));
            DataColumn dc6 = new DataColumn("ParentIdForSubMenu", Type.GetType("System.Double"));

            dtList.Columns.Add(dc1);
            dtList.Columns.Add(dc2);
            dtList.Columns.Add(dc3);
            dtList.Columns.Add(dc4);
            dtList.Columns.Add(dc5);
            dtList.Columns.Add(dc6);

            string itemstoredelete = string.Empty;
            string itemstoredeleteParent = string.Empty;

            // Segment 0 is the header, so page parsing starts at segment 1. Each segment holds
            // '*'-separated items of at least eight comma fields: 1 pageId, 2 parentId, 3 grant
            // flag, 4 displayName, 5 path, 6 orderBy, 7 optional submenu parent.
            for (int k = 0; k < SplitDetails.Length; k++)
            {
                if (k > 0)
                {
                    string s11 = SplitDetails[k].ToString();
                    string[] s2;
                    char[] splitstr = new char[] { '*' };
                    s2 = ("" + s11).Split(splitstr);
                    foreach (string item in s2)
                    {
                        string sublic = item.ToString();
                        string[] itemsarr;
                        itemsarr = sublic.Split(',');
                        // Example item "p,12,4,1,Leave,leave.aspx,2," is granted: it adds row 12
                        // with parent 4 and order 2 and no submenu value, and appends 12 and 4 to
                        // the child and parent lists. Item "p,15,0,0,..." is not granted and
                        // appends 15 to itemsnotgranted.
                        if (itemsarr[3].ToString() == "1")
                        {
                            DataRow dlt = dtList.NewRow();
                            dlt.BeginEdit();
                            dlt["pageId"] = Convert.ToDouble(itemsarr[1].ToString());
                            dlt["displayName"] = itemsarr[4].ToString();
                            dlt["path"] = itemsarr[5].ToString();
                            dlt["parentId"] = Convert.ToInt32(itemsarr[2].ToString());
                            dlt["orderBy"] = Convert.ToDouble(itemsarr[6].ToString());
                            if (itemsarr[7].ToString() != "")
                            {
                                dlt["ParentIdForSubMenu"] = Convert.ToDouble(itemsarr[7].ToString());
                            }
                            dlt.EndEdit();
                            dtList.Rows.Add(dlt);

                            //CHECK THE PARENT OF THE GRANTED CHILD
                            if (itemsarr[2].ToString() != "0")
                            {
                                    if (itemstoredelete == string.Empty)
                                    {
                                        itemstoredelete = itemsarr[1].ToString();
                                        itemstoredeleteParent = itemsarr[2].ToString();
                                    }
                                    else
                                    {
                                        itemstoredelete = itemstoredelete + "," + itemsarr[1].ToString();
                                        itemstoredeleteParent = itemstoredeleteParent + "," + itemsarr[2].ToString();
                                    }
                                
                            }
                        }
                        else
                        {
                            // Page IDs without a "1" flag become a comma list stored alongside the
                            // protection record.
                            if (itemsnotgranted == string.Empty)
                            {
                                itemsnotgranted = itemsarr[1].ToString();
                            }
                            else
                            {
                                itemsnotgranted = itemsnotgranted + "," + itemsarr[1].ToString();
                            }
                        }

                    }
                }
            }


            // Protection row first, then the pages, then employee activation up to the licensed
            // count, then a rights refresh from group assignments; these later steps read the
            // newly stored license.
            objLicense.InsertIntoProtectionTable(strCustomerNameUPT, strVersionUPT, strLicenseDetail2UPT, strNoOfConcurrentUsersUPT, strNoOFEmployeeUPT, strNoOfPhysicalDeviceUPT, strMacAdrUPT, strLicenseDetail6UPT, strLicenseDetail7UPT, strFourteen, strFiveteen, strSixteen, strSeventeen, strEighteen, strNineteen, itemsnotgranted);

            objLicense.InsertIntoTATblPage(dtList);

            objLicense.ActivateEmployeeBasedOnLicence(Convert.ToString(strNoOFEmployee));

            //Update the Rights Id based on Group_Assignment

            objLicense.UpdateUserRightsDetails();
           
            
           
            #endregion

            #region for hiding page in group-wise

                int intRet = 0;
                // A return of 0 combined with version "1" selects the first-time default grade
                // update.
                intRet = objClassCommon.CheckPageExistsInLicense(228);
            
                //FIRST TIME ACTUAL LICENCE UPDATE COMMON FOR BOTH GEN & SE
                if ((strVersionType == "1") && (intRet == 0))
                {
                    objLicense.UpdateDefaultGradeForSE("SEGrade", 1, Convert.ToInt32(Session["EmpAutoID"]));
                }
                else if (blUnistall_Install)//SELECT SE INSTALLING
                {
                    // Runs only when an older TA_LIC_SE file was removed above; it passes the
                    // parallel child and parent page lists.
                    objLicense.UpdateDefaultRights(itemstoredelete, itemstoredeleteParent, Convert.ToInt32(Session["EmpAutoID"]));
                }
            #endregion

            Base.BasePage basege = new Base.BasePage();
            // Every user is logged out so sessions pick up the new rights on their next login.
            basege.LogoutUsers();

            #region "MAIL"
            //Mail is sent only when it is enabled in the configuration
            MailSendOrNot = 1;
            // A missing isRequiredEmail setting converts to 0, so no mail is sent.
            if (Convert.ToInt32(ConfigurationManager.AppSettings.Get("isRequiredEmail")) == 1)
            {
                // The admin and customer mails take the customer name and version type from the
                // service row, while the counts come from the decrypted license header.
                TriggerMail("<b>Dear Admin</b>,<br /><br /><font face='Verdana' color='#000' size='2'>License was activated by " + CustomerName + " sucessfully.<br /> Kindly find the configuration details below<br /></font>", "Timecheck - License Activation", ToMailID, CCmailID, strNoOFEmployee, strNoOfConcurrentUsers, strNoOfPhysicalDevice, CustomerName, VersionType);
                TriggerMailCustomer("<b>Dear " + CustomerName + "</b>,<br /><br /><font face='Verdana' color='#000' size='2'>License was activated sucessfully.<br /> Kindly find the configuration details below<br /></font>", "Timecheck - License Activation", EmployeeEmail, strNoOFEmployee, strNoOfConcurrentUsers, strNoOfPhysicalDevice, CustomerName, VersionType);
            }
            #endregion

            string strscript1 = "<script language='javascript' type='text/javascript'>";
            strscript1 += "alert('License Information has been updated successfully!');";
            // location.replace leaves no history entry, so the browser's back button does not
            // return to this page.
            strscript1 += "location.replace('index.aspx');";
            strscript1 += " </script>";
            this.RegisterStartupScript("scriptLicenseUpdate", strscript1);
            return;
        }

    }

    /// <summary>
    /// Reads Validate2, decrypts it and parses it as a date in the current culture. Returns true
    /// from that date onward: on the date itself, Compare gives 0 and the result is true; the day
    /// before gives -1 and the result is false. A missing setting or an unparsable value throws.
    /// </summary>
    private bool CheckDemo()
    {
        string val1 = "";
        string val2 = "";
        val1 = ConfigurationManager.AppSettings["Validate1"].ToString();
        val2 = ConfigurationManager.AppSettings["Validate2"].ToString();
        val1 = Cryptographys.Cryptography.Decrypt(val1, "CONFIG_DECRYPTION_KEY");
        val2 = Cryptographys.Cryptography.Decrypt(val2, "CONFIG_DECRYPTION_KEY");
        DateTime myDate1 = DateTime.Parse(val2);
        if (DateTime.Compare(DateTime.Now.Date, myDate1) >= 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Adds to the starting count one for each cache entry, other than ActiveYearSetting, whose
    /// string value contains a comma. Entries written by ConcurrentUserUpdation hold
    /// "ip,time,sessionId", so each logged-in user counts once.
    /// </summary>
    private int GetConcurrentUserCount(int concurrentUserCount)
    {
        DictionaryEntry CacheDictionary = new DictionaryEntry();
        string CacheItem = "";
        foreach (object CacheObj in Cache)
        {
            CacheDictionary = (DictionaryEntry)CacheObj;
            if (CacheDictionary.Key.ToString() != "ActiveYearSetting")
            {
                CacheItem = CacheDictionary.Value.ToString();
                string[] sessionArray = CacheItem.Split(',');
                if (sessionArray.Length > 1)
                {
                    concurrentUserCount = concurrentUserCount + 1;
                }
            }

        }
        return concurrentUserCount;
    }

    /// <summary>
    /// Records this user's session in the application cache, subject to a concurrent-user limit. It
    /// returns false, with an alert registered, when the user already holds an entry or the limit
    /// is reached; otherwise it inserts the entry and returns true. Other users are counted only
    /// while ActiveYearSetting is cached.
    /// </summary>
    private bool ConcurrentUserUpdation()
    {
        cls_Common objClsCommon = new cls_Common();
        string strscript3 = "";
        ipAddress = Request.ServerVariables["REMOTE_ADDR"].ToString();
        string hostname = Dns.GetHostName();
        IPHostEntry IpHost = Dns.GetHostByName(hostname);
        userId = Convert.ToString(Session["EmployeeId"]);
        DateTime nowDate = DateTime.Now;
        IPAddress[] address = IpHost.AddressList;
        session_Id = Session.SessionID.ToString();
        int concurrentUserCount = 0;
        string activeYear = Convert.ToString(Cache["ActiveYearSetting"]);
        if (activeYear != null && activeYear != string.Empty)
        {
            concurrentUserCount = GetConcurrentUserCount(concurrentUserCount);
        }
        // No other counted sessions: the user is registered only when no entry exists yet, and
        // true is returned either way.
        if (concurrentUserCount == 0)
        {
            string currentUserSession = Convert.ToString(Cache[userId.ToUpper()]);
            if (currentUserSession == null || currentUserSession == string.Empty)
            {
                // Sliding expiry equal to the session timeout, with no absolute expiry;
                // NotRemovable keeps memory pressure from evicting the entry early.
                TimeSpan expire = new TimeSpan(0, 0, System.Web.HttpContext.Current.Session.Timeout, 0, 0);
                string value = string.Empty;
                value = ipAddress.ToString() + "," + nowDate + "," + session_Id;
                System.Web.HttpContext.Current.Cache.Insert(userId.ToUpper(), value, null, DateTime.MaxValue, expire, System.Web.Caching.CacheItemPriority.NotRemovable, null);
                Session["cUserName"] = userId.ToUpper();
            }
        }
        else
        {
            string item = Convert.ToString(Cache[userId.ToUpper()]);
            // An existing entry under this user's upper-cased ID means another session is active,
            // so the login is refused.
            if (item != null && item != string.Empty)
            {
                strscript3 = "<script language='javascript' type='text/javascript'>";
                strscript3 += "alert('User is currently logged in an another session. If you want kill that session Press Proceed!');";
                strscript3 += " </script>";
                this.RegisterStartupScript("licenseUptScript6", strscript3);
                return false;
            }
            else
            {
                int currentUserCount = 0;
                // Recounts from zero; the result matches the earlier count because the cache has
                // not been changed in between.
                string activeyear = Convert.ToString(Cache["ActiveYearSetting"]);
                if (activeyear != null && activeyear != string.Empty)
                {
                    currentUserCount = GetConcurrentUserCount(currentUserCount);
                }
                // "admin" in any letter case bypasses the limit. Any other user is refused once
                // three sessions are counted: with three entries already cached, a fourth user
                // gets the alert and is sent to index.aspx.
                if ((userId.ToLower() != "admin") && currentUserCount >= 3)
                {
                    strscript3 = "<script language='javascript' type='text/javascript'>";
                    strscript3 += "alert('Cannot Login, Maximum No. of Concurrent user count is reached!');";
                    strscript3 += "location.href='index.aspx';";
                    strscript3 += " </script>";
                    this.RegisterStartupScript("licenseUptScript6", strscript3);
                    return false;
                }
                else
                {

                    TimeSpan expire = new TimeSpan(0, 0, System.Web.HttpContext.Current.Session.Timeout, 0, 0);
                    string value = string.Empty;
                    value = ipAddress.ToString() + "," + nowDate + "," + session_Id;
                    System.Web.HttpContext.Current.Cache.Insert(userId.ToUpper(), value, null, DateTime.MaxValue, expire, System.Web.Caching.CacheItemPriority.NotRemovable, null);
                    Session["cUserName"] = userId.ToUpper();
                }
                return true;
            }
        }
        return true;
    }

    #region "Trigger Mail"
    /// <summary>
    /// Sends the activation notice to the To and CC lists using the "License Activation" template
    /// from the database. Placeholders are replaced in sequence, starting with
    /// &lt;&lt;licenserequestdetails&gt;&gt; for bodyContent. Any failure, including an empty
    /// template result or an invalid port, is silently ignored.
    /// </summary>
    public void TriggerMail(string bodyContent, string subject, string ToEmail, string CcEmail, string noOfEmployee, string noOfConcurrentUser, string noOfTerminal, string CustomerName, string packageVersion)
    {
        string strScript;
        string strHREmailID = string.Empty;
        string strpassword = string.Empty;
        string strPort = string.Empty;
        string strSMTPClient = string.Empty;
        string strSMTPPort = string.Empty;
        DataTable dtEmployeeEmail = new DataTable();
        MailMessage MyMail = new MailMessage();
        MailMessage mailRequest = new MailMessage();
        try
        {
            string strMessageType = "License Activation";

            dtEmployeeEmail = objLeaveApplicationEventData.GetEmailScripts(strMessageType);
            // Rows[0] throws when no template exists; the catch below then skips sending.
            strScript = dtEmployeeEmail.Rows[0]["ScriptText"].ToString();
            strHREmailID = Convert.ToString(ConfigurationManager.AppSettings["FromId"]);
            strSMTPClient = Convert.ToString(ConfigurationManager.AppSettings["SMTPClientHost"]);
            strSMTPPort = Convert.ToString(ConfigurationManager.AppSettings["SMTPPort"]);
            Convert.ToString(ConfigurationManager.AppSettings["MailAuthenticateUser"]);
            Convert.ToString(ConfigurationManager.AppSettings["MailAuthenticatePassword"]);
            NetworkCredential loginInfo = new NetworkCredential();
            SmtpClient smtp = new SmtpClient(strSMTPClient, Convert.ToInt32(strSMTPPort));
            MyMail.IsBodyHtml = true;
            MyMail.Subject = subject;
            MyMail.Body = strScript.Replace("<<licenserequestdetails>>", bodyContent);
            MyMail.Body = MyMail.Body.Replace("<<lblemployee>>", "Number Of Employees");
            MyMail.Body = MyMail.Body.Replace("<<employee>>", noOfEmployee);
            MyMail.Body = MyMail.Body.Replace("<<lblconcurrentusers>>", "Number Of Concurrent Users");
            MyMail.Body = MyMail.Body.Replace("<<concurrentusers>>", noOfConcurrentUser);
            MyMail.Body = MyMail.Body.Replace("<<lblterminals>>", "Number Of Terminals");
            MyMail.Body = MyMail.Body.Replace("<<terminals>>", noOfTerminal);
            MyMail.Body = MyMail.Body.Replace("<<lblversion>>", "Version Type");
            MyMail.Body = MyMail.Body.Replace("<<version>>", packageVersion);
            MyMail.Body = MyMail.Body.Replace("<<regards>>", "Regards,");
            MyMail.Body = MyMail.Body.Replace("<<clientname>>", CustomerName);
            MyMail.From = new MailAddress(strHREmailID);

            AlternateView htmlCode1 = null;

            // The HTML alternate view carries two inline PNGs with content IDs image1 and
            // imgCompLogo, so the template can reference them by those IDs.
            htmlCode1 = AlternateView.CreateAlternateViewFromString(MyMail.Body, null, System.Net.Mime.MediaTypeNames.Text.Html);
            LinkedResource res = new LinkedResource(Server.MapPath("~/images/logo.png"), "image/png");
            res.ContentId = "image1";
            res.TransferEncoding = System.Net.Mime.TransferEncoding.Base64;
            htmlCode1.LinkedResources.Add(res);
            LinkedResource res1 = new LinkedResource(Server.MapPath("~/images/AngLogoNew.png"), "image/png");
            res1.ContentId = "imgCompLogo";
            res1.TransferEncoding = System.Net.Mime.TransferEncoding.Base64;
            htmlCode1.LinkedResources.Add(res1);

            MyMail.AlternateViews.Add(htmlCode1);

            // Recipients are ';'-separated and empty parts are skipped: "a@x;;b@x;" adds two
            // addresses. An invalid address throws, and nothing is sent.
            char[] splitter = { ';' };
            string[] ToEmailsArr = ToEmail.Split(splitter);
            string[] CcEmailsArr = CcEmail.Split(splitter);

            foreach (string Text in ToEmailsArr)
            {
                if (Text != string.Empty)
                {
                    MyMail.To.Add(Text);
                }
            }
            foreach (string Text in CcEmailsArr)
            {
                if (Text != string.Empty)
                {
                    MyMail.CC.Add(Text);
                }
            }


            smtp.Send(MyMail);
            MailSendOrNot = 1;
        }
        catch (Exception ex)
        {
        }
    }
    #endregion

    #region "Trigger Mail Customer"
    /// <summary>
    /// Same template and images as TriggerMail but sent only to the address list in ToEmail, with
    /// no CC. The closing client name is a fixed string instead of the customer name.
    /// </summary>
    public void TriggerMailCustomer(string bodyContent, string subject, string ToEmail, string noOfEmployee, string noOfConcurrentUser, string noOfTerminal, string CustomerName, string packageVersion)
    {
        string strScript;
        string strHREmailID = string.Empty;
        string strpassword = string.Empty;
        string strPort = string.Empty;
        string strSMTPClient = string.Empty;
        string strSMTPPort = string.Empty;
        DataTable dtEmployeeEmail = new DataTable();
        MailMessage MyMail = new MailMessage();
        MailMessage mailRequest = new MailMessage();
        try
        {
            string strMessageType = "License Activation";

            dtEmployeeEmail = objLeaveApplicationEventData.GetEmailScripts(strMessageType);
            strScript = dtEmployeeEmail.Rows[0]["ScriptText"].ToString();
            strHREmailID = Convert.ToString(ConfigurationManager.AppSettings["FromId"]);
            strSMTPClient = Convert.ToString(ConfigurationManager.AppSettings["SMTPClientHost"]);
            strSMTPPort = Convert.ToString(ConfigurationManager.AppSettings["SMTPPort"]);
            Convert.ToString(ConfigurationManager.AppSettings["MailAuthenticateUser"]);
            Convert.ToString(ConfigurationManager.AppSettings["MailAuthenticatePassword"]);
            NetworkCredential loginInfo = new NetworkCredential();
            SmtpClient smtp = new SmtpClient(strSMTPClient, Convert.ToInt32(strSMTPPort));
            MyMail.IsBodyHtml = true;
            MyMail.Subject = subject;
            MyMail.Body = strScript.Replace("<<licenserequestdetails>>", bodyContent);
            MyMail.Body = MyMail.Body.Replace("<<lblemployee>>", "Number Of Employees");
            MyMail.Body = MyMail.Body.Replace("<<employee>>", noOfEmployee);
            MyMail.Body = MyMail.Body.Replace("<<lblconcurrentusers>>", "Number Of Concurrent Users");
            MyMail.Body = MyMail.Body.Replace("<<concurrentusers>>", noOfConcurrentUser);
            MyMail.Body = MyMail.Body.Replace("<<lblterminals>>", "Number Of Terminals");
            MyMail.Body = MyMail.Body.Replace("<<terminals>>", noOfTerminal);
            MyMail.Body = MyMail.Body.Replace("<<lblversion>>", "Version Type");
            MyMail.Body = MyMail.Body.Replace("<<version>>", packageVersion);
            MyMail.Body = MyMail.Body.Replace("<<regards>>", "Regards,");
            MyMail.Body = MyMail.Body.Replace("<<clientname>>", "TimeCheck");
            MyMail.From = new MailAddress(strHREmailID);

            AlternateView htmlCode1 = null;

            htmlCode1 = AlternateView.CreateAlternateViewFromString(MyMail.Body, null, System.Net.Mime.MediaTypeNames.Text.Html);
            LinkedResource res = new LinkedResource(Server.MapPath("~/images/logo.png"), "image/png");
            res.ContentId = "image1";
            res.TransferEncoding = System.Net.Mime.TransferEncoding.Base64;
            htmlCode1.LinkedResources.Add(res);
            LinkedResource res1 = new LinkedResource(Server.MapPath("~/images/AngLogoNew.png"), "image/png");
            res1.ContentId = "imgCompLogo";
            res1.TransferEncoding = System.Net.Mime.TransferEncoding.Base64;
            htmlCode1.LinkedResources.Add(res1);

            MyMail.AlternateViews.Add(htmlCode1);

            char[] splitter = { ';' };
            // Uses the same ';' splitting as TriggerMail; an empty EmployeeEmail leaves no
            // recipients, so Send throws and the catch ignores it.
            string[] ToEmailsArr = ToEmail.Split(splitter);
            foreach (string Text in ToEmailsArr)
            {
                if (Text != string.Empty)
                {
                    MyMail.To.Add(Text);
                }
            }

            smtp.Send(MyMail);
            MailSendOrNot = 1;
        }
        catch (Exception ex)
        {
        }
    }
    #endregion
}
