/*
 * Installs a software license for the site, either from an uploaded encrypted .lic file or from a
 * license request that a remote service has processed and that the page writes into the
 * LicenseFile folder. Both paths decrypt the file and split it on '#' into a comma-separated
 * header and page records. They require the header's MAC field to match the first network adapter,
 * delete every other .lic file, and store the encrypted header fields and a page table through
 * Licensing. They then adjust default rights and log all users out. Page_Load must run before any
 * handler, because it sets the resource manager and culture that every alert text uses. Activation
 * can also register the current user in the application Cache and send notification mails.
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
using System.Reflection;
using DataAccessLayer;
using BusinessAccessLayer;
using BsnsTimeCheckAngular;
using System.Net;
using System.Net.Mail;
using System.Resources;
using System.Net.NetworkInformation;
public partial class TA_UI_LicenseFileUpload : System.Web.UI.Page
{
    /// <summary>
    /// Licensing data-layer object that handles every license read and write on this page:
    /// pending-request checks, request ids, the protection-table insert, the page table, employee
    /// activation and the rights updates.
    /// </summary>
    private Licensing objLicense = new Licensing();
    /// <summary>
    /// Used for the page-existence check after install, and for the group lookup inside
    /// InsertDetails.
    /// </summary>
    private cls_Common objClassCommon = new cls_Common();
    private DongleAuthentication dongleAuthentication = new DongleAuthentication();
    /// <summary>
    /// Reads and writes the last login and logout times of the employee held in
    /// Session["EmployeeId"].
    /// </summary>
    private EmployeeEventData ObjEmployeeEventData = new EmployeeEventData();
    /// <summary>
    /// Used here only to load the mail template stored under the alias "License Activation".
    /// </summary>
    private LeaveApplicationEventData objLeaveApplicationEventData = new LeaveApplicationEventData();
    private cls_Common objCommon = new cls_Common();
    /// <summary>
    /// Remote service client whose LicenseActivate call returns the processed license data for a
    /// request id.
    /// </summary>
    private OLServices.OL_Services Objservices = new OLServices.OL_Services();
    /// <summary>
    /// Alert script buffer that the upload error branches append to. A page instance serves a
    /// single request, so the buffer starts empty on each postback.
    /// </summary>
    private string strScriptn = string.Empty;

    /// <summary>
    /// Culture captured in Page_Load from the current thread, and passed to every rm.GetString
    /// lookup.
    /// </summary>
    System.Globalization.CultureInfo ci;
    /// <summary>
    /// Resource manager built in Page_Load for the session's language. It stays null until
    /// Page_Load has run.
    /// </summary>
    ResourceManager rm;

    /// <summary>
    /// Set to 1 in InsertDetails before the mails are attempted, and again after each successful
    /// SMTP send.
    /// </summary>
    int MailSendOrNot;
    #region Variable Declarations

    int master;
    int transaction;
    int report;
    int organizationSetting;
    int systemSetting;
    int dongleId;
    int customerId;
    int softwareId;
    int packageId;
    int noOfConcurrentUser;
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
    /// userId, ipAddress and session_Id are overwritten by ConcurrentUserUpdation and
    /// btn_Proceed_Click on each use, and only describe the current request.
    /// </summary>
    string userId;
    string ipAddress;
    string session_Id;
    string res;
    string db_sessionId;
    /// <summary>
    /// Logo path taken from the DelarLogo app setting by GetImagePath.
    /// </summary>
    string strDelarLogo;

    #endregion

    #region Page_Load

    /// <summary>
    /// Runs on every request, postbacks included, so rm and ci are ready before any button handler
    /// builds an alert.
    /// </summary>
    protected void Page_Load(object sender,EventArgs e)
    {
        string SelectedLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The base name of the resource set comes from Session["Session_ActiveLanguage"], and it
        // is looked up in the site's compiled App_GlobalResources assembly.
        rm = new ResourceManager(SelectedLanguage, Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        GetImagePath();
    }

    #endregion

    #region GetImagePath

    /// <summary>
    /// Shows IMG2 with the configured dealer logo, or hides it when the setting is empty. If the
    /// DelarLogo setting is missing, ToString on null throws, the empty catch absorbs it, and IMG2
    /// keeps whatever visibility the markup gave it.
    /// </summary>
    protected void GetImagePath()
    {

        try
        {
            if (ConfigurationManager.AppSettings["DelarLogo"].ToString() != "")
            {
                strDelarLogo = ConfigurationManager.AppSettings["DelarLogo"].ToString();
                IMG2.Visible = true;
                IMG2.Src = strDelarLogo;
            }
            else
            {
                IMG2.Visible = false;
            }
        }
        catch (Exception)
        {

        }

    }

    #endregion


    /// <summary>
    /// To find the MAC Address of the Machine
    /// </summary>
    #region GetMACAddress

    public string GetMACAddress()
    {
        // Returns the first non-empty physical address found among all interfaces, in enumeration
        // order, or an empty string if there is none. An adapter whose address prints as empty,
        // such as loopback, leaves sMacAddress empty, so the next adapter gets a chance to fill
        // it.
        NetworkInterface[] nics = NetworkInterface.GetAllNetworkInterfaces();
        String sMacAddress = string.Empty;
        foreach (NetworkInterface adapter in nics)
        {
            if (sMacAddress == String.Empty) // only return MAC Address from first card  
            {
                IPInterfaceProperties properties = adapter.GetIPProperties();
                // PhysicalAddress.ToString gives uppercase hex digits with no separators, such as
                // 001122AABBCC. Header field 5 of the license must use exactly this form to pass
                // the comparison in the upload and activation paths.
                sMacAddress = adapter.GetPhysicalAddress().ToString();
            }
        }
        return sMacAddress;
    }
    #endregion

    #region btnUpload_Click

    /// <summary>
    /// Upload path. It validates the file and saves it into LicenseFile, then decrypts it and
    /// checks the MAC address. It deletes all other .lic files, stores the header and page data,
    /// updates rights, logs every user out, and finally alerts and redirects to Index.aspx. Every
    /// failure exits with an alert and no redirect.
    /// </summary>
    protected void btnUpload_Click(object sender, EventArgs e)
    {
        // With no file chosen, the final else shows the "browse the license file" alert.
        if (fp_ImportFilePath.HasFile == true)
        {
            string filePath = fp_ImportFilePath.FileName;
            string fileExt = System.IO.Path.GetExtension(filePath);
            string licFile = string.Empty;
            bool suite = false;
            // The extension test is case-sensitive, so a file named X.LIC is rejected with the
            // "not a license file" alert and is never saved.
            if (fileExt == ".lic")
            {
                // MapPath("LicenseFile") resolves relative to this page's folder. The file is
                // saved under the name the client sent.
                string path = Server.MapPath("LicenseFile").ToString();
                fp_ImportFilePath.SaveAs(path + "\\" + fp_ImportFilePath.FileName);
                FileInfo fi = new FileInfo(path + "\\" + fp_ImportFilePath.FileName);
                // Compares the posted byte count with the length of the saved file, to confirm the
                // whole upload reached disk. On a mismatch the file stays in the folder and only
                // the upload-error alert is shown.
                if (fp_ImportFilePath.PostedFile.ContentLength == fi.Length)
                {
                    // The LicenseKey app setting picks the mode. Only "LicenseFile" is processed.
                    // "UniKeyDongle" and "HaspDongle" return silently, and any other value falls
                    // through without an alert.
                    string licenseKey = ConfigurationManager.AppSettings["LicenseKey"].ToString();
                    if (licenseKey == "LicenseFile")
                    {
                        licFile = path + "\\" + fp_ImportFilePath.FileName;
                        // Reads the whole saved file as text, which is the encrypted license
                        // payload.
                        FileStream fStream = new FileStream(licFile, FileMode.Open);
                        StreamReader wrtr = new StreamReader(fStream);
                        string EncryptData = wrtr.ReadToEnd();
                        wrtr.Close();
                        fStream.Close();
                        // The decrypted text is a header section, then '#', then page sections.
                        string sdata = Encryption.Decrypt(EncryptData, "");
                        string data = sdata;
                        // Example: "S,1,P,N,50,001122AABBCC,A,5,2#r1*r2" gives the header
                        // "S,1,P,N,50,001122AABBCC,A,5,2" and one page section holding records r1
                        // and r2. The header needs at least 9 comma fields, or a later index
                        // throws IndexOutOfRangeException.
                        string[] AllLicDet = data.Split('#');
                        string LicPckg = AllLicDet[0].ToString();
                        string[] LicDetails = LicPckg.Split(',');
                        string MACAdrHddl = LicDetails[5].ToString();
                        string macAddr = GetMACAddress();
                        // A MAC mismatch stops the install but leaves the uploaded file in
                        // LicenseFile. The next successful install deletes it as an "other" .lic
                        // file.
                        if (MACAdrHddl != macAddr)
                        {
                            string strScript = "<script language='javascript' type='text/javascript'>";
                            strScript = strScript + "alert('" + rm.GetString("Alert_Licensecannotsupportothissystem", ci) + "');";
                            strScript = strScript + " </script>";
                            this.RegisterStartupScript("setScript", strScript);
                            return;
                        }

                        int lenFileSe = 0;
                        string LicType = LicDetails[1].ToString();
                        // License type "1" first consults the pending or forwarded license records
                        // before installing.
                        if (LicType == "1")
                        {
                            DataSet DsLicPendingNotForwardStatus = new DataSet();
                            DsLicPendingNotForwardStatus = objLicense.SelectLICPendingForwardedRecords(); //Check Any Pending or Forwarded license record in License_Master

                            if (DsLicPendingNotForwardStatus.Tables[0].Rows.Count > 0)     //Check Stored Procedure [SelectLICPendingForwardedRecords]
                            {
                                string strResult = string.Empty;
                                if (strResult != string.Empty)
                                {
                                    string[] filextn = Directory.GetFiles(Server.MapPath("LicenseFile"), "*.lic");
                                    lenFileSe = filextn.Length;
                                    if (lenFileSe > 0)
                                    {
                                        for (int i = 0; i < lenFileSe; i++)
                                        {
                                            string sFull = filextn[i].ToString();
                                            if (sFull == licFile)
                                            {
                                                FileInfo fis = new FileInfo(sFull);
                                                fis.Delete();
                                            }
                                        }
                                    }

                                    bool result = CheckDemo();
                                    if (result)
                                    {
                                        bool updateResult = ConcurrentUserUpdation();
                                        if (updateResult)
                                        {
                                            DataSet dsLoginTime = new DataSet();
                                            dsLoginTime = ObjEmployeeEventData.GetLastLoginTime(Convert.ToString(Session["EmployeeId"]));
                                            string lastLoginTime = string.Empty;
                                            string lastLogOutTime = string.Empty;
                                            if (dsLoginTime.Tables[0].Rows.Count > 0)
                                            {
                                                if (dsLoginTime.Tables[0].Rows[0]["LastLoginTime"] != System.DBNull.Value)
                                                {
                                                    lastLoginTime = dsLoginTime.Tables[0].Rows[0]["LastLoginTime"].ToString();
                                                }
                                                if (dsLoginTime.Tables[0].Rows[0]["LastLogoutTime"] != System.DBNull.Value)
                                                {
                                                    lastLogOutTime = dsLoginTime.Tables[0].Rows[0]["LastLogoutTime"].ToString();
                                                }
                                            }

                                            Session["LastLoginTime"] = lastLoginTime;
                                            Session["LastLogoutTime"] = lastLogOutTime;
                                            try
                                            {
                                                ObjEmployeeEventData.InsertUpdateLastLogin(Convert.ToString(Session["EmployeeId"]));
                                            }
                                            catch (Exception ex)
                                            {
                                                Response.Write(ex.ToString());
                                            }

                                            DataSet dsUserGroup = new DataSet();
                                            dsUserGroup = objCommon.SelectGroupName(Convert.ToInt32(Session["userGroup_Id"]));
                                            if (dsUserGroup != null && dsUserGroup.Tables.Count > 0 && dsUserGroup.Tables[0].Rows.Count > 0)
                                            {
                                                Session["UserGroupName"] = Convert.ToString(dsUserGroup.Tables[0].Rows[0]["groupName"]);
                                                Session["HasSpecialRights"] = Convert.ToString(dsUserGroup.Tables[0].Rows[0]["hasSpecialRights"]);
                                                Session["IndividualUsers"] = Convert.ToString(dsUserGroup.Tables[0].Rows[0]["IndividualUsers"]);
                                            }
                                        }
                                        else
                                        {
                                            return;
                                        }

                                    }
                                    else
                                    {
                                        string strScript = "<script language='javascript' type='text/javascript'>";
                                        strScript = strScript + "alert('" + strResult + "');";
                                        strScript = strScript + " </script>";
                                        this.RegisterStartupScript("setScript", strScript);
                                        return;

                                    }
                                }
                            }
                        }
                        // Deletes every .lic file in the folder except the one just saved. The
                        // match is an exact string comparison, so it depends on licFile being
                        // built the same way GetFiles builds full paths. Example: with old.lic,
                        // TA_LIC_SE_a.lic and new.lic present, uploading new.lic deletes the other
                        // two and sets suite to true.
                        string[] filextension = Directory.GetFiles(Server.MapPath("LicenseFile"), "*.lic");
                        lenFileSe = filextension.Length;
                        if (lenFileSe > 0)
                        {
                            for (int i = 0; i < lenFileSe; i++)
                            {
                                string sFull = filextension[i].ToString();
                                if (sFull != licFile)
                                {
                                    if (sFull.Contains("TA_LIC_SE"))
                                    {
                                        // A deleted file whose path contains "TA_LIC_SE" makes
                                        // suite true. That later selects UpdateDefaultRights,
                                        // unless the type "1" grade branch applies first.
                                        suite = true;
                                    }
                                    FileInfo fis = new FileInfo(sFull);
                                    fis.Delete();
                                }
                            }
                        }
                        /*TimeCheck validation details with Encryption*/
                        string strProtected = LicDetails[0].ToString(); ;
                        // Each header field is encrypted separately before it reaches the
                        // protection table: [0] suite name, [1] license type, [2] package id, [3]
                        // package name, [4] strHdd, [6] app package, [7] concurrent users, [8]
                        // terminals.
                        string strSuiteName = Encryption.Encrypt(strProtected, "");
                        string strLicType = LicDetails[1].ToString();
                        string strNameEditLock = Encryption.Encrypt(strLicType, "");
                        string strPckgId = LicDetails[2].ToString();
                        string strPckgId1 = Encryption.Encrypt(strPckgId, "");
                        string strPckgName = LicDetails[3].ToString();
                        string strPckgName1 = Encryption.Encrypt(strPckgName, "");
                        string strHdd = LicDetails[4].ToString();
                        string strEnHdd = Encryption.Encrypt(strHdd, "");
                        // The stored MAC is the local adapter's value, which equals header field 5
                        // because the mismatch check has already passed.
                        string strMacAdd = macAddr;
                        string strEnMac = Encryption.Encrypt(strMacAdd, "");
                        string strAppPackge = LicDetails[6].ToString();
                        string strAppPckg = Encryption.Encrypt(strAppPackge, "");
                        string strCnOfConcUsr = LicDetails[7].ToString();
                        string strNoConcurrentUser = Encryption.Encrypt(strCnOfConcUsr, "");
                        string strTerminal = LicDetails[8].ToString();
                        string strNoTerminal = Encryption.Encrypt(strTerminal, "");

                        // These locals hide the fields of the same names. The module slots of the
                        // protection table always receive empty strings here.
                        string module = "";
                        string module1 = "";
                        string module2 = "";
                        string module3 = "";
                        string module4 = "";
                        string module5 = "";
                        // Comma list of the page ids whose flag field is not "1". It goes to the
                        // protection table.
                        string strPageids = string.Empty;
                        // In-memory page table whose columns are filled from each record flagged
                        // "1", and which InsertIntoTATblPage receives as a whole.
                        DataTable dtPage = new DataTable("TA_Tbl_Page");
                        DataColumn dtColumn;
                        DataRow dtRow;

                        dtColumn = new DataColumn("pageId", Type.GetType("System.Double"));
                        dtPage.Columns.Add(dtColumn);

                        dtColumn = new DataColumn("displayName", Type.GetType("System.String"));
                        dtPage.Columns.Add(dtColumn);

                        dtColumn = new DataColumn("path", Type.GetType("System.String"));
                        dtPage.Columns.Add(dtColumn);

                        dtColumn = new DataColumn("parentId", Type.GetType("System.Int32"));
                        dtPage.Columns.Add(dtColumn);

                        dtColumn = new DataColumn("orderBy", Type.GetType("System.Double"));
                        dtPage.Columns.Add(dtColumn);

                        dtColumn = new DataColumn("ParentIdForSubMenu", Type.GetType("System.Double"));
                        dtPage.Columns.Add(dtColumn);

                        string strPageId = string.Empty;
                        string strParentIds = string.Empty;

                        // Section 0 is the header, so only the sections after it are parsed. Each
                        // section is split on '*' into records, and each record on ',' into at
                        // least 8 fields: [1] page id, [2] parent id, [3] flag, [4] display name,
                        // [5] path, [6] order, [7] an optional submenu parent. An empty section,
                        // for example after a trailing '#', yields a one-element Det and throws at
                        // Det[3].
                        for (int k = 0; k < AllLicDet.Length; k++)
                        {
                            if (k > 0)
                            {
                                string AllLicAccDet = AllLicDet[k].ToString();
                                foreach (string hh in AllLicAccDet.Split('*'))
                                {
                                    string S = hh.ToString();
                                    string[] Det = S.Split(',');
                                    // Example: "x,101,10,1,Reports,rpt.aspx,3," adds a row with
                                    // pageId 101, parentId 10, orderBy 3 and a DBNull submenu
                                    // parent. It also appends 101 to strPageId and 10 to
                                    // strParentIds. "x,102,0,0,..." appends only 102 to
                                    // strPageids.
                                    if (Det[3].ToString() == "1")
                                    {
                                        dtRow = dtPage.NewRow();
                                        dtRow.BeginEdit();
                                        dtRow["pageId"] = Convert.ToDouble(Det[1].ToString());
                                        dtRow["displayName"] = Det[4].ToString();
                                        dtRow["path"] = Det[5].ToString();
                                        dtRow["parentId"] = Convert.ToInt32(Det[2].ToString());
                                        dtRow["orderBy"] = Convert.ToDouble(Det[6].ToString());
                                        // An empty field 7 leaves ParentIdForSubMenu as DBNull
                                        // rather than zero.
                                        if ((Det[7].ToString() != string.Empty))
                                            dtRow["ParentIdForSubMenu"] = Convert.ToDouble(Det[7].ToString());
                                        dtRow.EndEdit();
                                        dtPage.Rows.Add(dtRow);
                                        // Only child pages, whose parent id is not "0", enter the
                                        // two parallel lists. Position n of strPageId pairs with
                                        // position n of strParentIds, and UpdateDefaultRights
                                        // depends on that pairing.
                                        if (Det[2].ToString() != "0")
                                        {
                                            if (strPageId == string.Empty)
                                            {
                                                strPageId = Det[1].ToString();
                                                strParentIds = Det[2].ToString();
                                            }
                                            else
                                            {
                                                strPageId = strPageId + "," + Det[1].ToString();
                                                strParentIds = strParentIds + "," + Det[2].ToString();
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (strPageids == string.Empty)
                                            strPageids = Det[1].ToString();
                                        else
                                            strPageids = strPageids + "," + Det[1].ToString();
                                    }
                                }

                            }
                        }
                        // The order is protection row, page table, employee activation by header
                        // field 4, then the user-rights refresh. The rights refresh runs after the
                        // new page table is stored.
                        objLicense.InsertIntoProtectionTable(strSuiteName, strNameEditLock, strPckgId1, strPckgName1, strEnHdd, strNoTerminal, strEnMac, strAppPckg, strNoConcurrentUser, module, module1, module2, module3, module4, module5, strPageids);
                        objLicense.InsertIntoTATblPage(dtPage);
                        objLicense.ActivateEmployeeBasedOnLicence(strHdd);
                        objLicense.UpdateUserRightsDetails();
                        int pageexists = 0;
                        // CheckPageExistsInLicense is called with the fixed page id 228. A return
                        // of 0 together with license type "1" selects the grade update.
                        pageexists = objClassCommon.CheckPageExistsInLicense(228);
                        // The grade update and the suite rights update exclude each other. Both
                        // act on Session["EmpAutoID"], and when neither condition holds no
                        // default-rights call is made.
                        if (strLicType == "1" && pageexists == 0)
                        {
                            objLicense.UpdateDefaultGradeForSE("SEGrade", 1, Convert.ToInt32(Session["EmpAutoID"]));
                        }
                        else if (suite)
                        {
                            objLicense.UpdateDefaultRights(strPageId, strParentIds, Convert.ToInt32(Session["EmpAutoID"]));
                        }
                        // Users are logged out only after all license data is written, so the next
                        // sign-in sees the new license.
                        Base.BasePage LogOut = new Base.BasePage();
                        LogOut.LogoutUsers();
                        // The success alert then sends the browser to Index.aspx.
                        string strscript = "<script language='javascript' type='text/javascript'>";
                        strscript = strscript + "alert('" + rm.GetString("Alert_LicenseInformationupdatedsuccessfully", ci) + "');";
                        strscript = strscript + "location.href='Index.aspx';";
                        strscript = strscript + " </script>";
                        this.RegisterStartupScript("scriptLicenseUpdate", strscript);


                        return;
                    }
                    if (licenseKey == "UniKeyDongle")
                    {
                        return;
                    }

                    if (licenseKey == "HaspDongle")
                    {
                        return;
                    }
                }
                else
                {
                    // Reached when the saved file's length differs from the posted length.
                    strScriptn = strScriptn + "<script language='javascript'>";
                    strScriptn = strScriptn + "alert('" + rm.GetString("Alert_ErrorinUploading", ci) + "');";
                    strScriptn = strScriptn + "</script>";
                    this.Page.RegisterStartupScript("Alert", strScriptn);
                    return;
                }
            }
            else
            {
                // Reached for any extension other than ".lic". Nothing is written to disk.
                strScriptn = strScriptn + "<script language='javascript'>";
                strScriptn = strScriptn + "alert('" + rm.GetString("Alert_Theselectedfileisnotlicensefile", ci) + "');";
                strScriptn = strScriptn + "</script>";
                this.Page.RegisterStartupScript("Alert", strScriptn);
                return;
            }
        }
        else
        {
            strScriptn = strScriptn + "<script language='javascript'>";
            strScriptn = strScriptn + "alert('" + rm.GetString("Alert_Pleasebrowsethelicensefile", ci) + "');";
            strScriptn = strScriptn + "</script>";
            this.Page.RegisterStartupScript("Alert", strScriptn);
        }

    }

    #endregion

    #region btnBack_Click

    /// <summary>
    /// Leaves without touching license data. Response.Redirect ends the current response.
    /// </summary>
    protected void btnBack_Click(object sender, EventArgs e)
    {
        
        Response.Redirect("TA_UI_Valid.aspx");

    }

    #endregion

    #region CheckDemo

    /// <summary>
    /// Returns true when today's date is on or after the date stored, encrypted, in the Validate2
    /// app setting. A stored date of yesterday returns true, and one of tomorrow returns false. A
    /// missing setting or a value that does not parse throws, and the exception is not caught here.
    /// </summary>
    private bool CheckDemo()
    {
        string DemoUpdateTime = "";
        string EncryptData = "";

        System.Globalization.CultureInfo enGB = System.Globalization.CultureInfo.InvariantCulture;

        DemoUpdateTime = ConfigurationManager.AppSettings["Validate1"].ToString();
        EncryptData = ConfigurationManager.AppSettings["Validate2"].ToString();

        DemoUpdateTime = Cryptographys.Cryptography.Decrypt(DemoUpdateTime, "YOUR_DECRYPTION_KEY");
        EncryptData = Cryptographys.Cryptography.Decrypt(EncryptData, "YOUR_DECRYPTION_KEY");

        // The invariant culture with the exact format MM/dd/yyyy keeps parsing the same whatever
        // the server's culture.
        DateTime dt = DateTime.ParseExact(EncryptData, "MM/dd/yyyy", enGB);

        // Today's date at midnight is compared with the parsed date, which is also at midnight.
        // Equal counts as reached.
        if (DateTime.Compare(DateTime.Now.Date, dt) >= 0)
        {
            return true;
        }

        return false;
    }
    #endregion

    #region GetConcurrentUserCount

    /// <summary>
    /// Adds to the starting value one for each application Cache entry, other than
    /// "ActiveYearSetting", whose string form contains at least one comma. Login entries are stored
    /// as "ip,time,sessionId", so each one adds one. Example: entries ADMIN → "ip,time,id" and X →
    /// "abc" return start + 1. Any other cached object whose ToString has a comma is counted as
    /// well.
    /// </summary>
    private int GetConcurrentUserCount(int concurrentUserCount)
    {
        string concurrentAppTerminalUsr = string.Empty;
        DictionaryEntry de = new DictionaryEntry();
        de = default(DictionaryEntry);
        foreach (Object obj in Cache)
        {
            de = (DictionaryEntry)obj;
            if (de.Key.ToString() != "ActiveYearSetting")
            {
                concurrentAppTerminalUsr = de.Value.ToString();
                string[] strArr = concurrentAppTerminalUsr.Split(',');
                if (strArr.Length > 1)
                {
                    concurrentUserCount = concurrentUserCount + 1;
                }
            }
        }
        return concurrentUserCount;
    }
    #endregion

    #region ConcurrentUserUpdation

    /// <summary>
    /// Records the current user's login in Cache under the uppercase EmployeeId, with value
    /// "ip,time,sessionId". Returns false with an alert when the user already holds an entry while
    /// other logins are counted, or when a non-admin would meet the limit. Counting only happens
    /// when a non-empty "ActiveYearSetting" cache entry exists; otherwise the count stays 0.
    /// </summary>
    private bool ConcurrentUserUpdation()
    {

        cls_Common cls = new cls_Common();
        string strScript = "";
        // The client address as seen by the server. It becomes the first comma part of the cache
        // value.
        ipAddress = Request.ServerVariables["REMOTE_ADDR"].ToString();
        string hostName = Dns.GetHostName();
        IPHostEntry iphostentry = Dns.GetHostByName(hostName);
        userId = Convert.ToString(Session["EmployeeId"]);
        DateTime time = DateTime.Now;
        IPAddress[] localAddrs = iphostentry.AddressList;
        session_Id = Session.SessionID.ToString();

        int concurrentUserCount = 0;

        // A missing entry converts to an empty string, so counting is skipped.
        string strActiveYearSetting = Convert.ToString(Cache["ActiveYearSetting"]);
        if (strActiveYearSetting != null && strActiveYearSetting != string.Empty)
        {
            concurrentUserCount = GetConcurrentUserCount(concurrentUserCount);
        }
        //if Concurrent user is = 0, means no one login
        if (concurrentUserCount == 0)
        {
            // A user who already has an entry while the count is 0 can only occur when
            // ActiveYearSetting is absent. That case skips the insert and returns true at the end,
            // keeping the old entry.
            string refreshConcurrUsr = Convert.ToString(Cache[userId.ToUpper()]);      //Null if refresh or another login
            if (refreshConcurrUsr == null || refreshConcurrUsr == string.Empty)        //Not in Cache means not currently login
            {
                // The sliding expiry equals the session timeout in minutes, so an idle login entry
                // disappears together with its session.
                TimeSpan ts = new TimeSpan(0, 0, HttpContext.Current.Session.Timeout, 0, 0);
                string strUsrNamCurrSession = string.Empty;
                strUsrNamCurrSession = ipAddress.ToString() + "," + time + "," + session_Id;
                // DateTime.MaxValue is Cache.NoAbsoluteExpiration, which the cache requires when a
                // sliding expiration is given. NotRemovable keeps the entry from being dropped
                // under memory pressure.
                HttpContext.Current.Cache.Insert(userId.ToUpper(), strUsrNamCurrSession, null, DateTime.MaxValue, ts, System.Web.Caching.CacheItemPriority.NotRemovable, null);

                // Session["cUserName"] holds the same uppercase key, so later code can find this
                // cache entry.
                Session["cUserName"] = userId.ToUpper();
                return true;
            }
        }
        else //1 logged in other user
        {
            // An existing entry means this user is still logged in elsewhere, or is refreshing.
            // The alert is shown, btn_Proceed is revealed so the user can take over the login, and
            // false tells the caller to stop.
            string refreshConcurrUsr = Convert.ToString(Cache[userId.ToUpper()]);      //Null if refresh or another login
            if (refreshConcurrUsr != null && refreshConcurrUsr != string.Empty)        //In Cache means not Logged out before
            {
                strScript = "<script language='javascript' type='text/javascript'>";
                strScript = strScript + "alert('" + rm.GetString("Alert_Useriscurrentlyloggedinananothersession", ci) + "');";
                strScript = strScript + " </script>";
                this.RegisterStartupScript("licenseUptScript6", strScript);
                btn_Proceed.Visible = true;
                return false;
            }

            // Recounts in the same way. Nothing has changed since the first count, so the result
            // matches it.
            int rechableConcurrUser = 0;
            string checkRs = Convert.ToString(Cache["ActiveYearSetting"]);
            if (checkRs != null && checkRs != string.Empty)
            {
                rechableConcurrUser = GetConcurrentUserCount(rechableConcurrUser);
            }

            // The user id "admin", in any letter case, is exempt from the limit.
            if (userId.ToLower() != "admin")
            {
                // Three or more counted logins refuse a non-admin and send them to index.aspx.
                // Example: two others logged in gives a count of 2, so the login is allowed and
                // the total becomes three.
                if (rechableConcurrUser >= 3)
                {
                    strScript = "<script language='javascript' type='text/javascript'>";
                    strScript = strScript + "alert('" + rm.GetString("Alert_CannotLoginMaximumNoofConcurrentuser", ci) + "');";
                    strScript = strScript + "location.href='index.aspx';";
                    strScript = strScript + " </script>";
                    this.RegisterStartupScript("licenseUptScript6", strScript);
                    return false;
                }
            }
            // Same entry format and expiry as the first branch, so GetConcurrentUserCount counts
            // this login from now on.
            TimeSpan ts = new TimeSpan(0, 0, HttpContext.Current.Session.Timeout, 0, 0);
            string strUsrNamCurrSession = string.Empty;
            strUsrNamCurrSession = ipAddress.ToString() + "," + time + "," + session_Id;
            HttpContext.Current.Cache.Insert(userId.ToUpper(), strUsrNamCurrSession, null, DateTime.MaxValue, ts, System.Web.Caching.CacheItemPriority.NotRemovable, null);

            Session["cUserName"] = userId.ToUpper();
            return true;
        }
        // Reached only when the count was 0 and the user already had an entry. It reports success
        // without rewriting that entry.
        return true;
    }
    #endregion

    #region btn_Proceed_Click

    /// <summary>
    /// proceed to next page from Logout button
    /// </summary>
    protected void btn_Proceed_Click(object sender, EventArgs e)
    {
        //ReAssign the sessionId
        if (Session["EmployeeId"] != null && Session["EmployeeId"].ToString() != "")
        {
            // Takes over an existing login. The old entry's logout is recorded and the entry
            // removed, then it is re-inserted with this session's id. If no entry exists the
            // handler returns without redirecting.
            string refreshConcurrUsr = Convert.ToString(Cache[Session["EmployeeId"].ToString().ToUpper()]);      //Null if refresh or another login
            if (refreshConcurrUsr != null && refreshConcurrUsr != string.Empty)        //In Cache means not Logged out before
            {
                // The logout time is written before the entry is removed, so the old session's end
                // is recorded.
                ObjEmployeeEventData.InsertUpdateLastLogout(Session["EmployeeId"].ToString());

                HttpContext.Current.Cache.Remove(Session["EmployeeId"].ToString().ToUpper());
            }
            else
            {
                return;
            }


            ipAddress = Request.ServerVariables["REMOTE_ADDR"].ToString();

            DateTime time = DateTime.Now;
            TimeSpan ts = new TimeSpan(0, 0, HttpContext.Current.Session.Timeout, 0, 0);
            string strUsrNamCurrSession = string.Empty;
            userId = Session["EmployeeId"].ToString();
            // Same "ip,time,sessionId" format as ConcurrentUserUpdation, so GetConcurrentUserCount
            // keeps counting this login.
            strUsrNamCurrSession = ipAddress.ToString() + "," + time + "," + Session.SessionID.ToString();
            HttpContext.Current.Cache.Insert(userId.ToUpper(), strUsrNamCurrSession, null, DateTime.MaxValue, ts, System.Web.Caching.CacheItemPriority.NotRemovable, null);
            Session["cUserName"] = userId.ToUpper(); ;




            #region UpadateAllUsers Event

            // The previous login and logout times are read before InsertUpdateLastLogin overwrites
            // them, so the session shows the earlier values. Unlike the upload path, a failure in
            // InsertUpdateLastLogin here is not caught.
            DataSet ds = new DataSet();
            ds = ObjEmployeeEventData.GetLastLoginTime(userId);
            string lastLoginTime = string.Empty;
            string lastLogOutTime = string.Empty;
            if (ds.Tables[0].Rows.Count > 0)
            {
                if (ds.Tables[0].Rows[0]["LastLoginTime"] != System.DBNull.Value)
                {
                    lastLoginTime = ds.Tables[0].Rows[0]["LastLoginTime"].ToString();
                }
                if (ds.Tables[0].Rows[0]["LastLogoutTime"] != System.DBNull.Value)
                {
                    lastLogOutTime = ds.Tables[0].Rows[0]["LastLogoutTime"].ToString();
                }
            }
            Session["LastLoginTime"] = lastLoginTime;
            Session["LastLogoutTime"] = lastLogOutTime;
            ObjEmployeeEventData.InsertUpdateLastLogin(userId);
            //Group
            DataSet dsUserGroup = new DataSet();

            // Copies the group name, the special-rights flag and IndividualUsers from the first
            // group row into the session. With no rows the old session values remain.
            dsUserGroup = objCommon.SelectGroupName(Convert.ToInt32(Session["userGroup_Id"]));

            if (dsUserGroup != null && dsUserGroup.Tables.Count > 0 && dsUserGroup.Tables[0].Rows.Count > 0)
            {
                Session["UserGroupName"] = Convert.ToString(dsUserGroup.Tables[0].Rows[0]["groupName"]);
                Session["HasSpecialRights"] = Convert.ToString(dsUserGroup.Tables[0].Rows[0]["hasSpecialRights"]);
                Session["IndividualUsers"] = Convert.ToString(dsUserGroup.Tables[0].Rows[0]["IndividualUsers"]);

            }
            #endregion

            // Response.Redirect ends the response, so nothing after it runs.
            Response.Redirect("Landing.aspx");
        }
    }
    #endregion

    #region btnActivation_Click

    /// <summary>
    /// Fetches the license for the latest activation request from the remote service, writes it
    /// into LicenseFile and installs it through InsertDetails. GetIsNetworkAvailable only reports
    /// that some interface is up, not that the service can be reached.
    /// </summary>
    protected void btnActivation_Click(object sender, EventArgs e)
    {
        bool netAvailability = NetworkInterface.GetIsNetworkAvailable();
        if (netAvailability == true)
        {
            long requestId = 0;
            DataSet dsIntRequestId = new DataSet();
            // Takes RequestID from the first row. A missing row or an id of 0 or less ends the
            // handler with no alert.
            dsIntRequestId = objLicense.SelectLicenseRequestID();
            if (dsIntRequestId.Tables.Count > 0 && dsIntRequestId.Tables[0].Rows.Count > 0)
            {
                requestId = Convert.ToInt64(dsIntRequestId.Tables[0].Rows[0]["RequestID"]);
                if (requestId > 0)
                {
                    DataSet dsLogin = new DataSet();
                    // The id is narrowed through Convert.ToInt16, so ids above 32767 throw
                    // OverflowException.
                    dsLogin = Objservices.LicenseActivate((int)Convert.ToInt16(requestId), true);
                    // A result with no tables gives the "not yet processed" alert. A table with no
                    // rows gives no alert at all.
                    if (dsLogin.Tables.Count > 0)
                    {
                        if (dsLogin.Tables[0].Rows.Count > 0)
                        {
                            string responseData = Convert.ToString(dsLogin.Tables[0].Rows[0]["EncryptData"]);
                            string toMailID = Convert.ToString(dsLogin.Tables[0].Rows[0]["ToMailID"]);
                            string ccMailID = Convert.ToString(dsLogin.Tables[0].Rows[0]["CCMailID"]);
                            string custName = Convert.ToString(dsLogin.Tables[0].Rows[0]["CustName"]);
                            string version = Convert.ToString(dsLogin.Tables[0].Rows[0]["VersionType"]);
                            string fileName = Convert.ToString(dsLogin.Tables[0].Rows[0]["FileNames"]);
                            string empEmail = Convert.ToString(dsLogin.Tables[0].Rows[0]["EmployeeEmail"]);


                            // An empty EncryptData means the service has not produced the license
                            // yet.
                            if (responseData != "")
                            {
                                string strPath = Server.MapPath("~\\LicenseFile").ToString();
                                string path = strPath + "\\" + fileName;
                                FileInfo fle = new FileInfo(path);
                                // The old file is deleted first because the writer opens in append
                                // mode and would otherwise add to the old content.
                                if (fle.Exists)
                                {
                                    fle.Delete();
                                }
                                StreamWriter wrtStreamWriter = new System.IO.StreamWriter(strPath + "\\" + fileName, true);
                                // WriteLine stores the encrypted data followed by a newline.
                                // InsertDetails later reads the whole file back.
                                wrtStreamWriter.WriteLine(responseData);
                                wrtStreamWriter.Close();
                                // InsertDetails runs before the request is marked with false. The
                                // mark is written even when InsertDetails stopped early, for
                                // example on a MAC mismatch.
                                InsertDetails(custName, version, toMailID, ccMailID, fileName, empEmail);
                                objLicense.UpdateResponseDetails(requestId, Convert.ToBoolean(false));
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
        else
        {
            // Shown when no network interface is available.
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_Internetconnectionwillnotbeavailable", ci) + "');", true);

        }
    }
    #endregion

    #region InsertDetails

    /// <summary>
    /// Installs the license file that activation or reactivation just wrote, following the same
    /// steps as btnUpload_Click. In addition, a type "1" license with a pending record Result
    /// discards the file and runs the login bookkeeping instead. A full install optionally mails
    /// the admin and the customer, then sends the browser to ../index.aspx.
    /// </summary>
    public void InsertDetails(string CustomerName, string VersionType, string ToMailID, string CCmailID, string filename, string EmployeeEmail)
    {
        bool suite = false;
        string licFile = string.Empty;
        string path = Server.MapPath("~\\LicenseFile").ToString();

        /********License Activation:Getting Package details, Customer detail and User Details*******/
        FileInfo fi = new FileInfo(path + "\\" + filename);
        // Same mode switch as the upload path. Only "LicenseFile" installs anything.
        string licenseKey = ConfigurationManager.AppSettings["LicenseKey"].ToString();
        if (licenseKey == "LicenseFile")
        {
            licFile = path + "\\" + filename;
            // FileMode.Open throws if the file is missing. The callers write it immediately before
            // this call.
            FileStream fStream = new FileStream(licFile, FileMode.Open);
            StreamReader wrtr = new StreamReader(fStream);
            string EncryptData = wrtr.ReadToEnd();
            wrtr.Close();
            fStream.Close();
            string sdata = Encryption.Decrypt(EncryptData, "");
            string data = sdata;
            string[] AllLicDet = data.Split('#');
            string LicPckg = AllLicDet[0].ToString();
            string[] LicDetails = LicPckg.Split(',');
            string MACAdrHddl = LicDetails[5].ToString();
            string macAddr = GetMACAddress();
            // On a mismatch the written file stays in LicenseFile, and the caller still marks the
            // request.
            if (MACAdrHddl != macAddr)
            {
                string strScript = "<script language='javascript' type='text/javascript'>";
                strScript = strScript + "alert(' " + rm.GetString("Alert_Licensecannotsupportothissystem", ci) + "');";
                strScript = strScript + " </script>";
                this.RegisterStartupScript("setScript", strScript);
                return;
            }

            int lenFileSe = 0;
            string LicType = LicDetails[1].ToString();
            if (LicType == "1")
            {
                DataSet DsLicPendingNotForwardStatus = new DataSet();
                DsLicPendingNotForwardStatus = objLicense.SelectLICPendingForwardedRecords(); //Check Any Pending or Forwarded license record in License_Master

                if (DsLicPendingNotForwardStatus.Tables[0].Rows.Count > 0)     //Check Stored Procedure [SelectLICPendingForwardedRecords]
                {
                    string strResult = string.Empty;
                    // The first pending or forwarded record's Result text decides the branch. An
                    // empty Result falls through to a normal install.
                    strResult = DsLicPendingNotForwardStatus.Tables[0].Rows[0]["Result"].ToString();
                    if (strResult != string.Empty)
                    {
                        // Only the file just written is deleted here, so the new license is not
                        // installed while a pending or forwarded record exists.
                        string[] filextn = Directory.GetFiles(Server.MapPath("~\\LicenseFile"), "*.lic");
                        lenFileSe = filextn.Length;
                        if (lenFileSe > 0)
                        {
                            for (int i = 0; i < lenFileSe; i++)
                            {
                                string sFull = filextn[i].ToString();
                                if (sFull == licFile)
                                {
                                    FileInfo fis = new FileInfo(sFull);
                                    fis.Delete();
                                }
                            }
                        }

                        // When CheckDemo returns false, the else branch shows Result and returns.
                        bool result = CheckDemo();
                        if (result)
                        {
                            // A false result means ConcurrentUserUpdation has already registered
                            // its own alert. The method then returns with no further script.
                            bool updateResult = ConcurrentUserUpdation();
                            if (updateResult)
                            {
                                // Login times are read before InsertUpdateLastLogin replaces them,
                                // as in btn_Proceed_Click. A failure of that insert is written
                                // into the response instead of stopping the flow.
                                DataSet dsLoginTime = new DataSet();
                                dsLoginTime = ObjEmployeeEventData.GetLastLoginTime(Convert.ToString(Session["EmployeeId"]));
                                string lastLoginTime = string.Empty;
                                string lastLogOutTime = string.Empty;
                                if (dsLoginTime.Tables[0].Rows.Count > 0)
                                {
                                    if (dsLoginTime.Tables[0].Rows[0]["LastLoginTime"] != System.DBNull.Value)
                                    {
                                        lastLoginTime = dsLoginTime.Tables[0].Rows[0]["LastLoginTime"].ToString();
                                    }
                                    if (dsLoginTime.Tables[0].Rows[0]["LastLogoutTime"] != System.DBNull.Value)
                                    {
                                        lastLogOutTime = dsLoginTime.Tables[0].Rows[0]["LastLogoutTime"].ToString();
                                    }
                                }

                                Session["LastLoginTime"] = lastLoginTime;
                                Session["LastLogoutTime"] = lastLogOutTime;
                                try
                                {
                                    ObjEmployeeEventData.InsertUpdateLastLogin(Convert.ToString(Session["EmployeeId"]));
                                }
                                catch (Exception ex)
                                {
                                    Response.Write(ex.ToString());
                                }

                                DataSet dsUserGroup = new DataSet();
                                dsUserGroup = objClassCommon.SelectGroupName(Convert.ToInt32(Session["userGroup_Id"]));
                                if (dsUserGroup != null && dsUserGroup.Tables.Count > 0 && dsUserGroup.Tables[0].Rows.Count > 0)
                                {
                                    Session["UserGroupName"] = Convert.ToString(dsUserGroup.Tables[0].Rows[0]["groupName"]);
                                    Session["HasSpecialRights"] = Convert.ToString(dsUserGroup.Tables[0].Rows[0]["hasSpecialRights"]);
                                    Session["IndividualUsers"] = Convert.ToString(dsUserGroup.Tables[0].Rows[0]["IndividualUsers"]);
                                }
                                // Shows the Result text and moves the browser to Landing.aspx.
                                string strScript = "<script language='javascript' type='text/javascript'>";
                                strScript = strScript + "alert('" + strResult + "');";
                                strScript = strScript + "location.href='Landing.aspx';";
                                strScript = strScript + " </script>";
                                this.RegisterStartupScript("setScript", strScript);
                            }


                            return;
                        }
                        else
                        {
                            string strScript = "<script language='javascript' type='text/javascript'>";
                            strScript = strScript + "alert('" + strResult + "');";
                            strScript = strScript + " </script>";
                            this.RegisterStartupScript("setScript", strScript);
                            return;

                        }
                    }
                }
            }
            // Same cleanup as the upload path. Every other .lic file is deleted, and a deleted
            // name containing "TA_LIC_SE" selects the suite rights update.
            string[] filextension = Directory.GetFiles(Server.MapPath("~\\LicenseFile"), "*.lic");
            lenFileSe = filextension.Length;
            if (lenFileSe > 0)
            {
                for (int i = 0; i < lenFileSe; i++)
                {
                    string sFull = filextension[i].ToString();
                    if (sFull != licFile)
                    {
                        if (sFull.Contains("TA_LIC_SE"))
                        {
                            suite = true;
                        }
                        FileInfo fis = new FileInfo(sFull);
                        fis.Delete();
                    }
                }
            }
            /*TimeCheck validation details with Encryption*/
            string strProtected = LicDetails[0].ToString(); ;
            // Same per-field encryption and storage order as the upload path, and the same 9-field
            // header rule.
            string strSuiteName = Encryption.Encrypt(strProtected, "");
            string strLicType = LicDetails[1].ToString();
            string strNameEditLock = Encryption.Encrypt(strLicType, "");
            string strPckgId = LicDetails[2].ToString();
            string strPckgId1 = Encryption.Encrypt(strPckgId, "");
            string strPckgName = LicDetails[3].ToString();
            string strPckgName1 = Encryption.Encrypt(strPckgName, "");
            string strHdd = LicDetails[4].ToString();
            string strEnHdd = Encryption.Encrypt(strHdd, "");
            string strMacAdd = macAddr;
            string strEnMac = Encryption.Encrypt(strMacAdd, "");
            string strAppPackge = LicDetails[6].ToString();
            string strAppPckg = Encryption.Encrypt(strAppPackge, "");
            string strCnOfConcUsr = LicDetails[7].ToString();
            string strNoConcurrentUser = Encryption.Encrypt(strCnOfConcUsr, "");
            string strTerminal = LicDetails[8].ToString();
            string strNoTerminal = Encryption.Encrypt(strTerminal, "");

            string module = "";
            string module1 = "";
            string module2 = "";
            string module3 = "";
            string module4 = "";
            string module5 = "";
            string strPageids = string.Empty;

            DataTable dtPage = new DataTable("TA_Tbl_Page");
            DataColumn dtColumn;
            DataRow dtRow;

            dtColumn = new DataColumn("pageId", Type.GetType("System.Double"));
            dtPage.Columns.Add(dtColumn);

            dtColumn = new DataColumn("displayName", Type.GetType("System.String"));
            dtPage.Columns.Add(dtColumn);

            dtColumn = new DataColumn("path", Type.GetType("System.String"));
            dtPage.Columns.Add(dtColumn);

            dtColumn = new DataColumn("parentId", Type.GetType("System.Int32"));
            dtPage.Columns.Add(dtColumn);

            dtColumn = new DataColumn("orderBy", Type.GetType("System.Double"));
            dtPage.Columns.Add(dtColumn);

            dtColumn = new DataColumn("ParentIdForSubMenu", Type.GetType("System.Double"));
            dtPage.Columns.Add(dtColumn);

            string strPageId = string.Empty;
            string strParentIds = string.Empty;

            // Same record layout as the upload path: '*' between records, ',' between at least 8
            // fields, and flag "1" meaning a row for the page table.
            for (int k = 0; k < AllLicDet.Length; k++)
            {
                if (k > 0)
                {
                    string AllLicAccDet = AllLicDet[k].ToString();
                    foreach (string hh in AllLicAccDet.Split('*'))
                    {
                        string S = hh.ToString();
                        string[] Det = S.Split(',');
                        if (Det[3].ToString() == "1")
                        {
                            dtRow = dtPage.NewRow();
                            dtRow.BeginEdit();
                            dtRow["pageId"] = Convert.ToDouble(Det[1].ToString());
                            dtRow["displayName"] = Det[4].ToString();
                            dtRow["path"] = Det[5].ToString();
                            dtRow["parentId"] = Convert.ToInt32(Det[2].ToString());
                            dtRow["orderBy"] = Convert.ToDouble(Det[6].ToString());
                            if ((Det[7].ToString() != string.Empty))
                                dtRow["ParentIdForSubMenu"] = Convert.ToDouble(Det[7].ToString());
                            dtRow.EndEdit();
                            dtPage.Rows.Add(dtRow);
                            if (Det[2].ToString() != "0")
                            {
                                if (strPageId == string.Empty)
                                {
                                    strPageId = Det[1].ToString();
                                    strParentIds = Det[2].ToString();
                                }
                                else
                                {
                                    strPageId = strPageId + "," + Det[1].ToString();
                                    strParentIds = strParentIds + "," + Det[2].ToString();
                                }
                            }
                        }
                        else
                        {
                            if (strPageids == string.Empty)
                                strPageids = Det[1].ToString();
                            else
                                strPageids = strPageids + "," + Det[1].ToString();
                        }
                    }

                }
            }
            // The steps match the upload path: protection row, page table, employee activation,
            // rights refresh, then the grade or suite rights update.
            objLicense.InsertIntoProtectionTable(strSuiteName, strNameEditLock, strPckgId1, strPckgName1, strEnHdd, strNoTerminal, strEnMac, strAppPckg, strNoConcurrentUser, module, module1, module2, module3, module4, module5, strPageids);
            objLicense.InsertIntoTATblPage(dtPage);
            objLicense.ActivateEmployeeBasedOnLicence(strHdd);
            objLicense.UpdateUserRightsDetails();
            int pageexists = 0;
            pageexists = objClassCommon.CheckPageExistsInLicense(228);
            if (strLicType == "1" && pageexists == 0)
            {
                objLicense.UpdateDefaultGradeForSE("SEGrade", 1, Convert.ToInt32(Session["EmpAutoID"]));
            }
            else if (suite)
            {
                objLicense.UpdateDefaultRights(strPageId, strParentIds, Convert.ToInt32(Session["EmpAutoID"]));
            }
            // All users are logged out before the mails are attempted. A mail failure cannot undo
            // the install.
            Base.BasePage LogOut = new Base.BasePage();
            LogOut.LogoutUsers();
            MailSendOrNot = 1;
            // A missing isRequiredEmail setting converts to 0, so no mail is sent.
            if (Convert.ToInt32(ConfigurationManager.AppSettings.Get("isRequiredEmail")) == 1)
            {
                // Admin notice to the ';'-separated ToMailID and CCMailID lists. The header values
                // and the customer details fill the template placeholders.
                TriggerMail("<b>Dear Admin</b>,<br /><br /><font face='Verdana' color='#000' size='2'>License was activated by " + CustomerName + " sucessfully.<br /> Kindly find the configuration details below<br /></font>", "Timecheck - License Activation", ToMailID, CCmailID, strHdd, strPckgName, strTerminal, CustomerName, VersionType);
                // Customer notice, sent only to EmployeeEmail and without CC.
                TriggerMailCustomer("<b>Dear " + CustomerName + "</b>,<br /><br /><font face='Verdana' color='#000' size='2'>License was activated sucessfully.<br /> Kindly find the configuration details below<br /></font>", "Timecheck - License Activation", EmployeeEmail, strHdd, strPckgName, strTerminal, CustomerName, VersionType);

            }
            string strscript = "<script language='javascript' type='text/javascript'>";
            strscript = strscript + "alert('" + rm.GetString("Alert_LicenseInformationupdatedsuccessfully", ci) + "');";
            // The path is relative to the parent folder, unlike the upload path's Index.aspx.
            strscript = strscript + "window.location.href='../index.aspx';";
            strscript = strscript + " </script>";
            this.RegisterStartupScript("scriptLicenseUpdate", strscript);

            return;
        }
        // Dongle modes need no file processing here and return silently.
        if (licenseKey == "UniKeyDongle")
        {
            return;
        }

        if (licenseKey == "HaspDongle")
        {
            return;
        }
    }
    #endregion

    #region btnReactivation_Click

    /// <summary>
    /// Same flow as btnActivation_Click, except that the request id comes from
    /// SelectLicenseRequestIDReactivation. The fetched license is installed through InsertDetails
    /// in the same way.
    /// </summary>
    protected void btnReactivation_Click(object sender, EventArgs e)
    {
        bool netAvailability = NetworkInterface.GetIsNetworkAvailable();
        if (netAvailability == true)
        {
            long requestId = 0;
            DataSet dsIntRequestId = new DataSet();
            dsIntRequestId = objLicense.SelectLicenseRequestIDReactivation();
            if (dsIntRequestId.Tables.Count > 0 && dsIntRequestId.Tables[0].Rows.Count > 0)
            {
                requestId = Convert.ToInt64(dsIntRequestId.Tables[0].Rows[0]["RequestID"]);
                if (requestId > 0)
                {
                    DataSet dsLogin = new DataSet();
                    // The same Int16 narrowing applies, so reactivation ids above 32767 throw.
                    dsLogin = Objservices.LicenseActivate((int)Convert.ToInt16(requestId), true);
                    if (dsLogin.Tables.Count > 0)
                    {
                        if (dsLogin.Tables[0].Rows.Count > 0)
                        {
                            string responseData = Convert.ToString(dsLogin.Tables[0].Rows[0]["EncryptData"]);
                            string toMailID = Convert.ToString(dsLogin.Tables[0].Rows[0]["ToMailID"]);
                            string ccMailID = Convert.ToString(dsLogin.Tables[0].Rows[0]["CCMailID"]);
                            string custName = Convert.ToString(dsLogin.Tables[0].Rows[0]["CustName"]);
                            string version = Convert.ToString(dsLogin.Tables[0].Rows[0]["VersionType"]);
                            string fileName = Convert.ToString(dsLogin.Tables[0].Rows[0]["FileNames"]);
                            string empEmail = Convert.ToString(dsLogin.Tables[0].Rows[0]["EmployeeEmail"]);


                            if (responseData != "")
                            {
                                string strPath = Server.MapPath("~\\LicenseFile").ToString();
                                string path = strPath + "\\" + fileName;
                                FileInfo fle = new FileInfo(path);
                                // Deleted first because the writer below appends.
                                if (fle.Exists)
                                {
                                    fle.Delete();
                                }
                                StreamWriter wrtStreamWriter = new System.IO.StreamWriter(strPath + "\\" + fileName, true);
                                wrtStreamWriter.WriteLine(responseData);
                                wrtStreamWriter.Close();
                                // The request is marked after InsertDetails, whatever its outcome.
                                InsertDetails(custName, version, toMailID, ccMailID, fileName, empEmail);
                                objLicense.UpdateResponseDetails(requestId, Convert.ToBoolean(false));
                            }
                            else
                            {
                                ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_Stillyourlicenserequestisnotyetprocessed", ci) + "');", true);
                            }
                        }
                    }
                    else
                    {
                        // No tables in the service result means the request is still unprocessed.
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_Stillyourlicenserequestisnotyetprocessed", ci) + "');", true);
                    }
                }
            }
        }
        else
        {
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_Internetconnectionwillnotbeavailable", ci) + "');", true);

        }
    }
    #endregion

    #region TriggerMail

    /// <summary>
    /// Builds and sends the admin notice. It loads the HTML template for "License Activation" and
    /// fills its &lt;&lt;...&gt;&gt; placeholders. It attaches two inline images and sends over the
    /// SMTP host and port from app settings. Any failure, such as no template row, a bad port
    /// setting, an invalid address or a send error, is swallowed, so the caller never learns of it.
    /// </summary>
    public void TriggerMail(string bodyContent, string subject, string ToEmail, string CcEmail, string noOfEmployee, string noOfConcurrentUser, string noOfTerminal, string CustomerName, string packageVersion)
    {
        string scriptBody;
        string FromEmail = string.Empty;
        string SMTPClient = string.Empty;
        string SMTPPort = string.Empty;
        string AuthenticateUser = string.Empty;
        string AuthenticatePassword = string.Empty;
        DataTable dt = new DataTable();

        MailMessage Message = new MailMessage();
        MailMessage autoReply = new MailMessage();
        try
        {
            string eventAlias = "License Activation";//Select record by its alias
            dt = objLeaveApplicationEventData.GetEmailScripts(eventAlias);
            // Throws when no template row exists for the alias. The catch below absorbs it and no
            // mail is sent.
            scriptBody = dt.Rows[0]["ScriptText"].ToString();

            FromEmail = Convert.ToString(ConfigurationManager.AppSettings["FromId"]);
            SMTPClient = Convert.ToString(ConfigurationManager.AppSettings["SMTPClientHost"]);
            SMTPPort = Convert.ToString(ConfigurationManager.AppSettings["SMTPPort"]);
            AuthenticateUser = Convert.ToString(ConfigurationManager.AppSettings["MailAuthenticateUser"]);
            AuthenticatePassword = Convert.ToString(ConfigurationManager.AppSettings["MailAuthenticatePassword"]);
            NetworkCredential SMTPUserInfo = new System.Net.NetworkCredential(AuthenticateUser, AuthenticatePassword);
            // A missing SMTPPort setting converts to an empty string, and Convert.ToInt32 then
            // throws FormatException, which the catch absorbs.
            SmtpClient mail = new SmtpClient(SMTPClient, Convert.ToInt32(SMTPPort));

            Message.IsBodyHtml = true;
            Message.Subject = subject;
            // bodyContent is inserted first, so any later placeholder text inside it, such as
            // <<version>> in a customer name, would also be replaced by the calls that follow.
            Message.Body = scriptBody.Replace("<<licenserequestdetails>>", bodyContent);
            Message.Body = Message.Body.Replace("<<lblemployee>>", "Number Of Employees");
            Message.Body = Message.Body.Replace("<<employee>>", noOfEmployee);
            Message.Body = Message.Body.Replace("<<lblconcurrentusers>>", "Number Of Concurrent Users");
            Message.Body = Message.Body.Replace("<<concurrentusers>>", noOfConcurrentUser);
            Message.Body = Message.Body.Replace("<<lblterminals>>", "Number Of Terminals");
            Message.Body = Message.Body.Replace("<<terminals>>", noOfTerminal);
            Message.Body = Message.Body.Replace("<<lblversion>>", "Version Type");
            Message.Body = Message.Body.Replace("<<version>>", packageVersion);
            Message.Body = Message.Body.Replace("<<regards>>", "Regards,");
            Message.Body = Message.Body.Replace("<<clientname>>", CustomerName);
            Message.From = new MailAddress(FromEmail);

            AlternateView htmldoc = null;
            // The HTML view is built from the finished body, so the replacements must all come
            // before this line.
            htmldoc = AlternateView.CreateAlternateViewFromString(Message.Body, null, "text/html");
            // The inline images are attached under the content ids image1 and imgCompLogo, so the
            // template can refer to them as cid:image1 and cid:imgCompLogo.
            LinkedResource Headerimg = new LinkedResource(Server.MapPath("~/images/logo.png"), "image/png");
            Headerimg.ContentId = "image1";
            Headerimg.TransferEncoding = System.Net.Mime.TransferEncoding.Base64;
            htmldoc.LinkedResources.Add(Headerimg);

            LinkedResource Footerimg = new LinkedResource(Server.MapPath("~/images/AngLogoNew.png"), "image/png");
            Footerimg.ContentId = "imgCompLogo";
            Footerimg.TransferEncoding = System.Net.Mime.TransferEncoding.Base64;
            htmldoc.LinkedResources.Add(Footerimg);

            Message.AlternateViews.Add(htmldoc);

            // Recipients are ';'-separated and empty parts are skipped. "a;b;" yields a and b.
            char[] separator = { ';' };
            //To mailid
            string[] arramail = ToEmail.Split(separator);

            //To Email 
            foreach (string d in arramail)
            {
                if (d != string.Empty)
                {
                    Message.To.Add(d);
                }
            }
            //To Email CC 
            string[] arraCCMail;
            arraCCMail = CcEmail.Split(separator);
            foreach (string d in arraCCMail)
            {
                if (d != string.Empty)
                {
                    Message.CC.Add(d);
                }
            }
            // MailSendOrNot becomes 1 only after Send returns without throwing.
            mail.Send(Message);
            MailSendOrNot = 1;
        }
        catch (Exception)
        {
        }
    }
    #endregion

    #region TriggerMailCustomer

    /// <summary>
    /// Customer notice. It uses the same template and SMTP settings as TriggerMail, but has no CC
    /// list and fills &lt;&lt;clientname&gt;&gt; with a fixed sign-off name instead of the
    /// customer. Failures are swallowed in the same way.
    /// </summary>
    public void TriggerMailCustomer(string bodyContent, string subject, string ToEmail, string noOfEmployee, string noOfConcurrentUser, string noOfTerminal, string CustomerName, string packageVersion)
    {
        string scriptBody;
        string FromEmail = string.Empty;
        string SMTPClient = string.Empty;
        string SMTPPort = string.Empty;
        string AuthenticateUser = string.Empty;
        string AuthenticatePassword = string.Empty;
        DataTable dt = new DataTable();

        MailMessage Message = new MailMessage();
        MailMessage autoReply = new MailMessage();
        try
        {
            string eventAlias = "License Activation";//Select record by its alias
            // The same "License Activation" template as the admin mail. A missing row throws
            // inside the try and no mail is sent.
            dt = objLeaveApplicationEventData.GetEmailScripts(eventAlias);
            scriptBody = dt.Rows[0]["ScriptText"].ToString();

            FromEmail = Convert.ToString(ConfigurationManager.AppSettings["FromId"]);
            SMTPClient = Convert.ToString(ConfigurationManager.AppSettings["SMTPClientHost"]);
            SMTPPort = Convert.ToString(ConfigurationManager.AppSettings["SMTPPort"]);
            AuthenticateUser = Convert.ToString(ConfigurationManager.AppSettings["MailAuthenticateUser"]);
            AuthenticatePassword = Convert.ToString(ConfigurationManager.AppSettings["MailAuthenticatePassword"]);
            NetworkCredential SMTPUserInfo = new System.Net.NetworkCredential(AuthenticateUser, AuthenticatePassword);
            SmtpClient mail = new SmtpClient(SMTPClient, Convert.ToInt32(SMTPPort));

            Message.IsBodyHtml = true;
            Message.Subject = subject;
            // As in TriggerMail, bodyContent goes in first, so placeholders inside it are replaced
            // by the later calls.
            Message.Body = scriptBody.Replace("<<licenserequestdetails>>", bodyContent);
            Message.Body = Message.Body.Replace("<<lblemployee>>", "Number Of Employees");
            Message.Body = Message.Body.Replace("<<employee>>", noOfEmployee);
            Message.Body = Message.Body.Replace("<<lblconcurrentusers>>", "Number Of Concurrent Users");
            Message.Body = Message.Body.Replace("<<concurrentusers>>", noOfConcurrentUser);
            Message.Body = Message.Body.Replace("<<lblterminals>>", "Number Of Terminals");
            Message.Body = Message.Body.Replace("<<terminals>>", noOfTerminal);
            Message.Body = Message.Body.Replace("<<lblversion>>", "Version Type");
            Message.Body = Message.Body.Replace("<<version>>", packageVersion);
            Message.Body = Message.Body.Replace("<<regards>>", "Regards,");
            // The fixed sign-off text replaces <<clientname>>, so the customer's own name appears
            // only through bodyContent.
            Message.Body = Message.Body.Replace("<<clientname>>", "TimeCheck");
            Message.From = new MailAddress(FromEmail);

            AlternateView htmldoc = null;
            htmldoc = AlternateView.CreateAlternateViewFromString(Message.Body, null, "text/html");
            LinkedResource Headerimg = new LinkedResource(Server.MapPath("~/images/logo.png"), "image/png");
            Headerimg.ContentId = "image1";
            Headerimg.TransferEncoding = System.Net.Mime.TransferEncoding.Base64;
            htmldoc.LinkedResources.Add(Headerimg);

            LinkedResource Footerimg = new LinkedResource(Server.MapPath("~/images/AngLogoNew.png"), "image/png");
            Footerimg.ContentId = "imgCompLogo";
            Footerimg.TransferEncoding = System.Net.Mime.TransferEncoding.Base64;
            htmldoc.LinkedResources.Add(Footerimg);

            Message.AlternateViews.Add(htmldoc);

            // Only the To list is built here. Empty parts from stray ';' are skipped.
            char[] separator = { ';' };
            //To mailid
            string[] arramail = ToEmail.Split(separator);

            //To Email 
            foreach (string d in arramail)
            {
                if (d != string.Empty)
                {
                    Message.To.Add(d);
                }
            }
            mail.Send(Message);
            MailSendOrNot = 1;
        }
        catch (Exception)
        {
        }
    }
    #endregion
}
