/*
 * Replaces the application's license, either from an uploaded encrypted .lic file or from license
 * data fetched for a pending online activation or reactivation request. Page_Load checks the user
 * group's add right on page 198 and then builds the resource manager and culture that every later
 * label and alert uses, so the click handlers depend on it having run first. Both license paths
 * decrypt the text and require its MAC field to equal the server's first non-empty physical
 * address. They then delete the other .lic files and store the re-encrypted licence fields and
 * enabled page rows through objLicense. Finally they adjust self-service rights, call LogoutUsers
 * and redirect with an alert. For version type 1 with a pending forwarded result, the new file is
 * discarded and the stored message is shown instead, and the online path may also register the
 * current user in a cache-based concurrent-user list.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.Caching;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Threading;
using System.Resources;
using System.Globalization;
using System.Reflection;
using System.Text;//For StringBuilder
using System.Xml;//XML

using Microsoft.Win32;
using System.Net;

using Cryptographys;

using System.Net.NetworkInformation;

/// <summary>
/// Implements IRequiresSessionState so that Session is readable in every handler. The handlers read
/// userGroup_Id, EmployeeId, EmpAutoID, Session_ActiveLanguage and SiteMapProvider from it. A
/// missing key converts to 0 or an empty string through Convert rather than throwing.
/// </summary>
public class System_Settings_SystemSetting_LicenseUpdater : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Receives the rights query result in UserRights; only its first table's row count is used.
    /// </summary>
    DataSet ds_Checkuser = new DataSet();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    cls_Common objClassCommon = new cls_Common();
    /// <summary>
    /// Used only to fetch the "License Activation" email template in the two mail methods.
    /// </summary>
    LeaveApplicationEventData objLeaveApplicationEventData = new LeaveApplicationEventData();

    /// <summary>
    /// Set to 1 in InsertDetails before the mails are attempted, and set to 1 again after each
    /// successful send.
    /// </summary>
    int MailSendOrNot;

    /// <summary>
    /// Shared alert-script buffer. The error branches of btnUpload_Click append to it with +=
    /// rather than assigning, which relies on it starting empty; each request gets a new page
    /// instance, so it does.
    /// </summary>
    string strScriptn = string.Empty;
    /// <summary>
    /// Culture taken from the current thread in Page_Load; passed to every GetString call to pick
    /// the localized text.
    /// </summary>
    CultureInfo ci;
    /// <summary>
    /// Built in Page_Load on every request. Every alert in the click handlers, InsertDetails and
    /// ConcurrentUserUpdation reads from it, so none of them can run correctly before Page_Load.
    /// </summary>
    ResourceManager rm;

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
    /// LicenseActivate(requestId, true) returns a DataSet. Its first table's first row is read for
    /// the columns EncryptData, ToMailID, CCMailID, CustName, VersionType, FileNames and
    /// EmployeeEmail.
    /// </summary>
    OLServices.OL_Services Objservices = new OLServices.OL_Services();
    /// <summary>
    /// Performs all license persistence here: the pending-result and request-id queries, the
    /// protection and page tables, employee activation, rights updates and marking a response as
    /// handled.
    /// </summary>
    Licensing objLicense = new Licensing();

    DongleAuthentication dongleAuthentication = new DongleAuthentication();
    /// <summary>
    /// userId, ipAddress and session_Id are overwritten by each ConcurrentUserUpdation call. userId
    /// is upper-cased when used as the cache key.
    /// </summary>
    string userId;
    string ipAddress;
    string session_Id;

    /// <summary>
    /// Supplies the last login and logout times and records the new login in the version-1 branch
    /// of InsertDetails.
    /// </summary>
    EmployeeEventData ObjEmployeeEventData = new EmployeeEventData();

    /// <summary>
    /// Controls bound by name to the page markup. Manual updating uses fp_ImportFilePath and
    /// btnUpload, and the online paths use btnActivation and btnReactivation.
    /// </summary>
    protected Label lbl_Header;
    protected SiteMapPath site;
    protected Label lbl_IndicatesMandatoryFields;
    protected Label lblError;
    protected Label lblManual;
    protected Label lblLicenseFile;
    protected FileUpload fp_ImportFilePath;
    protected LinkButton btnUpload;
    protected LinkButton btnBack;
    protected Label lblOnlineUpdate;
    protected Label Label3;
    protected Panel pnlActiveLoading;
    protected Panel pnlActiveProgress;
    protected HiddenField hdnActiveProgress;
    protected AjaxControlToolkit.ModalPopupExtender popupActiveProgress;
    protected UpdatePanel UpdatePanel1;
    protected LinkButton btnActivation;
    protected HtmlGenericControl trActive;
    protected Label lblLoading;
    protected Panel pnlLoading;
    protected Panel pnlProgress;
    protected HiddenField hdnProgress;
    protected AjaxControlToolkit.ModalPopupExtender popupProgress;
    protected UpdatePanel upLeave;
    protected LinkButton btnReactivation;
    protected HtmlGenericControl trReActive;
    
    /// <summary>
    /// Runs before any click handler on every request. It sets up the menu on the first load only,
    /// then enforces rights and builds the localization state that the handlers rely on.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {

        // On a postback the menu setup is skipped; only the first GET registers it.
        if (!IsPostBack)
        {
          
            // The menu is set up with the key "LicenseManager" and page id "198", the same page id
            // that UserRights checks.
            objClassCommon.menu("LicenseManager", "198");
            
        }
        // Runs on postbacks too and before the click event handlers. A group that loses the right
        // is therefore redirected even in the middle of a postback, and no upload or activation
        // code runs for it.
        UserRights();

        // For localization

        string supportCulture = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The resource base name comes from the session's active language, so each user can see a
        // different language. The resources are loaded from the App_GlobalResources assembly.
        rm = new ResourceManager(supportCulture, Assembly.Load("App_GlobalResources"));

        // The culture comes from the thread, not from the session language. The session language
        // only selects the resource set.
        ci = Thread.CurrentThread.CurrentCulture;

        // SiteMapPath Localisation
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        // SiteMapPath Localisation

        LoadStrings(ci);
        // For localization

    }
    /// <summary>
    /// Redirects away unless the current user's group holds the add privilege for page 198. It
    /// depends on checkRights returning at least one table.
    /// </summary>
    private void UserRights()
    {
        //Check If user have the rights to access this Form -- Start

        ds_Checkuser = objCheckUser.checkRights(198,
            Convert.ToInt32(Session["userGroup_Id"]), "addPrv");

        // No rows means no right. Tables[0] must exist, otherwise indexing throws before the
        // check.
        if (ds_Checkuser.Tables[0].Rows.Count <= 0)
        {
            // Response.Redirect ends the response here, so Page_Load's localization code does not
            // run for a refused user.
            Response.Redirect("SystemLandingPage.aspx");
        }

        //Check If user have the rights to access this Form -- End

    }


    /// <summary>
    /// Fills the visible labels and buttons from the resource manager for the given culture. A
    /// missing resource key yields null, which shows as empty text.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lbl_Header.Text = rm.GetString("License_Updater", ci);
        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
        lblLicenseFile.Text = rm.GetString("Select_License_File", ci);

        // LinkButton text is emitted as HTML, so the two &nbsp; entities render as leading spaces
        // before the localized caption.
        btnUpload.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Upload", ci);
        btnBack.Text = rm.GetString("btn_Back", ci);
        lblManual.Text = rm.GetString("lblManualUpdation", ci);

        lblOnlineUpdate.Text = rm.GetString("lblOnlineUpdation", ci);
        btnActivation.Text = "&nbsp;&nbsp;" + rm.GetString("lblActivateNow", ci);
    }

 
    /// <summary>
    /// Returns to the license manager page without touching any license data.
    /// </summary>
    protected void btnBack_Click(object sender, EventArgs e)
    {
        Response.Redirect("System_LicenseManager.aspx");
    }
    /// <summary>
    /// Handles the manual path. It saves the uploaded .lic file, checks that it was stored
    /// completely, decrypts it, checks the MAC field and then replaces the stored license with its
    /// contents. Every exit either shows an alert or returns silently in the dongle modes.
    /// </summary>
    protected void btnUpload_Click(object sender, EventArgs e)
    {
        // With no file chosen, control goes to the "browse the license file" alert at the end.
        if (fp_ImportFilePath.HasFile == true)
        {
            // The client's file name is used unchanged both for saving and, later, to tell the new
            // file apart from older ones.
            string fileName = fp_ImportFilePath.FileName;
            string FileExtension = Path.GetExtension(fileName);
            // Becomes true only if an older file whose name contains TA_LIC_SE is deleted below.
            // That in turn selects the UpdateDefaultRights branch.
            bool IsSEOnly=false;
            // This is an exact, case-sensitive comparison of Path.GetExtension's result. "key.lic"
            // passes, while "key.LIC" and "key.txt" get the "not a license file" alert and nothing
            // is saved.
            if (FileExtension == ".lic")
            {
                // The folder is resolved relative to the page's own folder. An existing file with
                // the same name is overwritten by SaveAs.
                string fp_lic = Server.MapPath(@"..\LicenseFile").ToString();

                // To save File Upload in Server
                fp_ImportFilePath.SaveAs(fp_lic + "\\" + fp_ImportFilePath.FileName);
                // To save File Upload in Server

                FileInfo objMMU = new FileInfo(fp_lic + "\\" + fp_ImportFilePath.FileName);

                // Compares the posted length with the length of the file on disk so that a
                // truncated save is caught. On a mismatch the error alert is shown, and the saved
                // file stays in the folder.
                if (fp_ImportFilePath.PostedFile.ContentLength == objMMU.Length)
                {

                    // The LicenseKey setting chooses the protection mode. A missing setting
                    // returns null, and ToString then throws.
                    string strTimeKeyLicenceKey = ConfigurationManager.AppSettings["LicenseKey"].ToString();

                    string filePath = string.Empty;
                    // Only the "LicenseFile" mode processes the file. The two dongle values return
                    // without a message, and any other value falls through and does nothing.
                    if (strTimeKeyLicenceKey == "LicenseFile")
                    {
                        filePath = fp_lic + "\\" + fp_ImportFilePath.FileName;

                        // Reads the entire encrypted file as one string. The reader and the stream
                        // are closed before decryption.
                        FileStream fs_MMU = new FileStream(filePath, FileMode.Open);
                        StreamReader objreadL;

                        objreadL = new StreamReader(fs_MMU);

                        string licenseKey;
                        licenseKey = objreadL.ReadToEnd();

                        objreadL.Close();
                        fs_MMU.Close();


                        // The decrypted text is split on '#'. Section 0 holds the comma-separated
                        // licence fields, and every later section holds '*'-separated page
                        // records.
                        string strLicence = Encryption.Decrypt(licenseKey, string.Empty);
                        string[] splitLicence;

                        char[] splitter = { '#' };

                        splitLicence = strLicence.Split(splitter);

                        string verificationString = splitLicence[0].ToString();

                        char[] splitter1 = { ',' };
                        // Licence field order: [0] customer id, [1] version type, [2] date of
                        // issue, [3] expiry date, [4] concurrent users, [5] MAC id, [6] employees,
                        // [7] terminals, [8] licence type. At least nine fields are required, or
                        // indexing throws.
                        string[] verification = verificationString.Split(splitter1);
                        string tmac_Id = verification[5].ToString();
                        // The MAC comparison is an exact string match. Field [5] must therefore be
                        // written exactly as PhysicalAddress.ToString renders it: hex digits with
                        // no separators.
                        string mac_Id = GetMACAddress();
                        // On a mismatch the "cannot support this system" alert is shown and
                        // nothing is stored, but the uploaded file remains in the folder.
                        if (tmac_Id != mac_Id)
                        {

                            strScriptn = "<script language='javascript' type='text/javascript'>";
                            strScriptn = strScriptn + "alert('" + rm.GetString("Alert_Licensecannotsupportothissystem", ci) + "');";
                            strScriptn += " </script>";

                            RegisterStartupScript("setScript", strScriptn);

                            return;
                        }
                        // This variable is reused below only as a count of .lic files in the
                        // folder.
                        int upgradeOrNot = 0;
                        // Version type "1" first asks whether a pending forwarded record carries a
                        // result message. If it does, the upload is refused.
                        if (Convert.ToString(verification[1]) == "1")
                        {
                            DataSet ds = new DataSet();
                            // Only the first row's Result column is consulted. The query must
                            // return at least one table, or indexing throws.
                            ds = objLicense.SelectLICPendingForwardedRecords();
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                string Message = string.Empty;
                                Message = ds.Tables[0].Rows[0]["Result"].ToString();
                                // An empty Result lets the upload continue as if no record
                                // existed.
                                if (Message != string.Empty)
                                {
                                    // Deletes only the file that was just uploaded and keeps every
                                    // older license. The match is an exact string comparison
                                    // between the listed path and filePath, which both come from
                                    // the same MapPath folder joined with a backslash.
                                    string[] fileList = Directory.GetFiles(Server.MapPath(@"..\LicenseFile"), "*.lic");
                                    upgradeOrNot = fileList.Length;
                                    if (upgradeOrNot > 0)
                                    {
                                        for (int i = 0; i < upgradeOrNot; i++)
                                        {
                                            string File = fileList[i].ToString();

                                            if (File == filePath)
                                            {
                                                FileInfo todelete = new FileInfo(File);
                                                todelete.Delete();
                                            }
                                        }
                                    }
                                   

                                    // The stored message is placed inside the alert call as it is,
                                    // and processing stops with the earlier license untouched.
                                    string strScript = "<script language='javascript' type='text/javascript'>";
                                    strScript = strScript + "alert('" + Message + "');";
                                    strScript += " </script>";

                                    RegisterStartupScript("setScript", strScript);
                                   
                                    return;
                                }
                            }
                        }
                        // From here the new file becomes the only license. Every other .lic file
                        // in the folder is deleted.
                        string[] fileList2 = Directory.GetFiles(Server.MapPath(@"..\LicenseFile"), "*.lic");

                        //Delete previous license File
                        upgradeOrNot = fileList2.Length;
                        if (upgradeOrNot > 0)
                        {
                            for (int i = 0; i < upgradeOrNot; i++)
                            {
                                string File = fileList2[i].ToString();

                                if (File != filePath)
                                {
                                    // This is a case-sensitive substring test on the full path.
                                    // For example, if the folder holds new.lic and
                                    // TA_LIC_SE_old.lic, the second file is deleted and IsSEOnly
                                    // becomes true.
                                    if (File.Contains("TA_LIC_SE"))
                                    {
                                        IsSEOnly = true;
                                    }
                                    FileInfo todelete = new FileInfo(File);
                                    todelete.Delete();
                                }
                            }
                        }
                        //Delete previous license File

                        string CustomerId = verification[0].ToString();
                        // Each licence field is encrypted again with an empty key argument before
                        // storage. The plain values of the version type and concurrent-user count
                        // are kept for the checks and calls further down.
                        string CustomerIde = Encryption.Encrypt(CustomerId, string.Empty);

                        string enVersionType = verification[1].ToString();
                        string enVersionTypee = Encryption.Encrypt(enVersionType, string.Empty);

                        string dateOfIssue = verification[2].ToString();
                        string dateOfIssuee = Encryption.Encrypt(dateOfIssue, string.Empty);

                        string enExpiryDate = verification[3].ToString();
                        string enExpiryDatee = Encryption.Encrypt(enExpiryDate, string.Empty);

                        string enNoOfConcurrentUser = verification[4].ToString();
                        string enNoOfConcurrentUsere = Encryption.Encrypt(enNoOfConcurrentUser, string.Empty);


                        // The MAC value stored is the one from the file, which is known at this
                        // point to equal the server's address.
                        string Enmac_Id = Encryption.Encrypt(tmac_Id, string.Empty);

                        string enNoOfEmployee = verification[6].ToString();
                        string enNoOfEmployeee = Encryption.Encrypt(enNoOfEmployee, string.Empty);


                        string enNoOfTerminal = verification[7].ToString();
                        string enNoOfTerminale = Encryption.Encrypt(enNoOfTerminal, string.Empty);

                        string intrLicenceType = verification[8].ToString();
                        string encrLicenceType = Encryption.Encrypt(intrLicenceType, string.Empty);

                        // In file mode the dongle-related parameters of InsertIntoProtectionTable
                        // are all passed as empty strings.
                        string dongleID = "";
                        string customerIDD = "";
                        string softwareIDD = "";
                        string packageIDD = "";
                        string noOfConcurrentUserr = "";
                        string packageVersionn = "";
                        // Collects the ids of disabled page records as a comma list, which is
                        // passed to InsertIntoProtectionTable.
                        string pages = "";

                        // This in-memory table mirrors TA_Tbl_Page: pageId, orderBy and
                        // ParentIdForSubMenu are Double, parentId is Int32, and displayName and
                        // path are strings. It is handed whole to InsertIntoTATblPage.
                        DataTable dt = new DataTable("TA_Tbl_Page");

                        DataColumn dtcol = new DataColumn("pageId", Type.GetType("System.Double"));
                        DataColumn dtcol1 = new DataColumn("displayName", Type.GetType("System.String"));
                        DataColumn dtcol2 = new DataColumn("path", Type.GetType("System.String"));
                        DataColumn dtcol3 = new DataColumn("parentId", Type.GetType("System.Int32"));
                        DataColumn dtcol4 = new DataColumn("orderBy", Type.GetType("System.Double"));
                        DataColumn dtcol5 = new DataColumn("ParentIdForSubMenu", Type.GetType("System.Double"));

                        dt.Columns.Add(dtcol);
                        dt.Columns.Add(dtcol1);
                        dt.Columns.Add(dtcol2);
                        dt.Columns.Add(dtcol3);
                        dt.Columns.Add(dtcol4);
                        dt.Columns.Add(dtcol5);

                        // pageIda collects page ids and pageId collects their parent ids. The two
                        // lists are parallel and comma-separated, and they are filled only for
                        // enabled child pages.
                        string pageId="";
                        string pageIda = "";
                        for (int i = 0; i < splitLicence.Length; i++)
                        {
                            // Section 0 holds the licence fields, so page parsing starts at
                            // section 1.
                            if (i > 0)
                            {
                                string pageDetails = splitLicence[i].ToString();
                                char[] splitter2 = { '*' };
                                // Within a section, records are separated by '*' and their fields
                                // by ','. The field order is [1] page id, [2] parent id, [3]
                                // enabled flag, [4] display name, [5] path, [6] order, [7] submenu
                                // parent. Field [0] is not read, and every record needs at least
                                // eight fields.
                                string[] eacPageDetail = pageDetails.Split(splitter2);
                                foreach (string strpageDetails in eacPageDetail)
                                {
                                    string eachPageDetails = strpageDetails.ToString();
                                    char[] splitter3 = { ',' };

                                    string[] strPageDetail = eachPageDetails.Split(splitter3);

                                    // An enabled record ("1") becomes a row in dt. Any other flag
                                    // value adds the page id to the disabled-pages list.
                                    if (strPageDetail[3].ToString() == "1")
                                    {
                                        DataRow drow;
                                        drow = dt.NewRow();
                                        drow.BeginEdit();
                                        // The numeric fields are converted with the current
                                        // culture. Non-numeric text throws a FormatException, and
                                        // nothing in this method catches it.
                                        drow["pageId"] = Convert.ToDouble(strPageDetail[1].ToString());
                                        drow["displayName"] = strPageDetail[4].ToString();
                                        drow["path"] = strPageDetail[5].ToString();
                                        drow["parentId"] = Convert.ToInt32(strPageDetail[2].ToString());
                                        drow["orderBy"] = Convert.ToDouble(strPageDetail[6].ToString());

                                        // An empty submenu field leaves ParentIdForSubMenu as
                                        // DBNull in the row.
                                        if (strPageDetail[7].ToString() != string.Empty)
                                        {
                                            drow["ParentIdForSubMenu"] = Convert.ToDouble(strPageDetail[7].ToString());
                                        }

                                        drow.EndEdit();
                                        dt.Rows.Add(drow);
                                        // For example, "x,12,3,1,Leave,leave.aspx,5," gives a row
                                        // with pageId 12 and parentId 3, and sets pageIda to "12"
                                        // and pageId to "3". A later "x,15,3,1,..." makes them
                                        // "12,15" and "3,3". Top-level pages (parent "0") are left
                                        // out.
                                        if (Convert.ToString(strPageDetail[2]) != "0")
                                        {
                                            if (pageIda == string.Empty)
                                            {
                                                pageIda = Convert.ToString(strPageDetail[1]);
                                                pageId = Convert.ToString(strPageDetail[2]);
                                            }
                                            else
                                            {
                                                pageIda = pageIda + "," + Convert.ToString(strPageDetail[1]);
                                                pageId = pageId + "," + Convert.ToString(strPageDetail[2]);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // For example, the disabled records "x,20,0,0,..." and
                                        // "x,21,0,0,..." produce pages = "20,21".
                                        if (pages == string.Empty)
                                        {
                                            pages = strPageDetail[1].ToString();

                                        }
                                        else
                                        {
                                            pages = pages + "," + strPageDetail[1].ToString();
                                        }
                                    }


                                }

                            }

                        }


                        // Stores the encrypted licence fields, the empty dongle fields and the
                        // disabled-page list in one call.
                        objLicense.InsertIntoProtectionTable(CustomerIde, enVersionTypee, dateOfIssuee, enExpiryDatee, enNoOfConcurrentUsere, encrLicenceType, Enmac_Id, enNoOfEmployeee, enNoOfTerminale,
                            dongleID, customerIDD, softwareIDD, packageIDD, noOfConcurrentUserr, packageVersionn, pages);

                        // This order is fixed: the page table is loaded first, then employees are
                        // activated using the plain concurrent-user count from field [4], and then
                        // user rights are refreshed against the new pages.
                        objLicense.InsertIntoTATblPage(dt);
                        objLicense.ActivateEmployeeBasedOnLicence(enNoOfConcurrentUser);
                        objLicense.UpdateUserRightsDetails();

                        //for Self Service users
                        int PageExists = 0;
                        // Page 228 is checked after InsertIntoTATblPage, so the result reflects
                        // the newly loaded license.
                        PageExists = objClassCommon.CheckPageExistsInLicense(228);
                        // With version type "1" and page 228 absent, the default self-service
                        // grade is set for the session's EmpAutoID.
                        if (enVersionType == "1" && PageExists == 0)
                        {
                            objLicense.UpdateDefaultGradeForSE("SEGrade", 1, Convert.ToInt32(Session["EmpAutoID"]));
                        }
                        else if (IsSEOnly)
                        {
                            objLicense.UpdateDefaultRights(pageIda, pageId, Convert.ToInt32(Session["EmpAutoID"]));
                        }
                        // LogoutUsers is called on every successful update so that no session
                        // keeps running under the old license.
                        Base.BasePage objBase = new Base.BasePage();
                        objBase.LogoutUsers();
                        

                        //end
                        strScriptn = "<script language='javascript' type='text/javascript'>";
                        strScriptn = strScriptn + "alert('" + rm.GetString("Alert_LicenseInformationupdatedsuccessfully", ci) + "');";
                        strScriptn += "location.href='../Index.aspx';";
                        strScriptn += " </script>";

                        RegisterStartupScript("scriptLicenseUpdate", strScriptn);

                        return;

                    }

                    // In dongle mode the click returns without a message, and the saved file stays
                    // in the folder.
                    if (strTimeKeyLicenceKey == "UniKeyDongle")
                    {
                        return;

                    }

                  

                    if (strTimeKeyLicenceKey == "HaspDongle")
                    {
                        return;
                    }

                }
                else
                {

                    // This is reached when the saved file's size differs from the posted size.
                    strScriptn += "<script language='javascript'>";
                    strScriptn = strScriptn + "alert('" + rm.GetString("Alert_ErrorinUploading", ci) + "');";
                    strScriptn += "</script>";

                    Page.RegisterStartupScript("Alert", strScriptn);
                    return;
                }
            }
            else
            {
                // This is reached for any extension other than exactly ".lic".
                strScriptn += "<script language='javascript'>";
                strScriptn = strScriptn + "alert('" + rm.GetString("Alert_Theselectedfileisnotlicensefile", ci) + "');";
                strScriptn += "</script>";

                Page.RegisterStartupScript("Alert", strScriptn);
                return;
            }
        }
        else
        {
            strScriptn += "<script language='javascript'>";
            strScriptn = strScriptn + "alert('" + rm.GetString("Alert_Pleasebrowsethelicensefile", ci) + "');";
            strScriptn += "</script> ";

            Page.RegisterStartupScript("Alert", strScriptn);
            return;
        }
    }

    /// <summary>
    /// Fetches license data for the stored activation request, writes it to the license folder and
    /// applies it through InsertDetails. It then marks the response as handled. Each condition that
    /// is not met ends with a message or silently, as noted below.
    /// </summary>
    protected void btnActivation_Click(object sender, EventArgs e)
    {
        // GetIsNetworkAvailable only reports that some non-loopback interface is up; it does not
        // show that the service can be reached. A service failure later on still surfaces as an
        // exception.
        bool isConnected = NetworkInterface.GetIsNetworkAvailable();

        if (isConnected)
        {
            long requestID = 0;
            DataSet ds = new DataSet();
            // The first row's RequestID is used. An empty result, or an id of 0 or less, ends the
            // click with no message.
            ds = objLicense.SelectLicenseRequestID();
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                requestID = Convert.ToInt64(ds.Tables[0].Rows[0]["RequestID"]);
                if (requestID > 0)
                {
                    DataSet rs = new DataSet();
                    // The long id is narrowed to Int32 for the call, so an id above Int32.MaxValue
                    // throws an OverflowException here.
                    rs = Objservices.LicenseActivate(Convert.ToInt32(requestID), true);
                    // A result with no tables gives the "not yet processed" alert, while a table
                    // with no rows ends silently.
                    if (rs.Tables.Count > 0)
                    {
                        if (rs.Tables[0].Rows.Count > 0)
                        {
                            string strEncryptData = Convert.ToString(rs.Tables[0].Rows[0]["EncryptData"]);
                            string strToEmailId = Convert.ToString(rs.Tables[0].Rows[0]["ToMailID"]);
                            string strCCMailId = Convert.ToString(rs.Tables[0].Rows[0]["CCMailID"]);
                            string strCustomerName = Convert.ToString(rs.Tables[0].Rows[0]["CustName"]);
                            string strVersionType = Convert.ToString(rs.Tables[0].Rows[0]["VersionType"]);
                            string strLicenseKey = Convert.ToString(rs.Tables[0].Rows[0]["FileNames"]);
                            string strCustomerMail = Convert.ToString(rs.Tables[0].Rows[0]["EmployeeEmail"]);
                            // Empty EncryptData means the request has not been processed yet, and
                            // nothing is written.
                            if (strEncryptData != "")
                            {
                                // The folder is resolved from the application root, unlike the
                                // upload path, which resolves it relative to the page. The file
                                // name is taken from the service's FileNames column.
                                string fp_lic = Server.MapPath(@"~\LicenseFile").ToString();
                                string filePaths= fp_lic + "\\" + strLicenseKey;
                                // The existing file is deleted first, so the appending writer
                                // below creates a file holding only this data and a trailing
                                // newline.
                                FileInfo objReturnFileDeletes = new FileInfo(filePaths);
                                if (objReturnFileDeletes.Exists)
                                {
                                    objReturnFileDeletes.Delete();
                                }
                                StreamWriter sw = new StreamWriter(fp_lic + "\\" + strLicenseKey, true);
                                sw.WriteLine(strEncryptData);
                                sw.Close();
                                // InsertDetails reads the file back and applies it.
                                // UpdateResponseDetails runs afterwards in every case, including
                                // when InsertDetails returned early on a MAC mismatch.
                                InsertDetails(strCustomerName, strVersionType, strToEmailId, strCCMailId, strLicenseKey, strCustomerMail);
                                objLicense.UpdateResponseDetails(requestID, Convert.ToBoolean(false));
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
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_Internetconnectionwillnotbeavailable", ci) + "');", true);
        }
    }

    /// <summary>
    /// Returns the physical address of the first network interface whose address text is not empty,
    /// as hex digits with no separators. Interfaces with no hardware address, such as loopback,
    /// yield an empty string and are passed over. If every interface is empty, the result is an
    /// empty string.
    /// </summary>
    public string GetMACAddress()
    {
        NetworkInterface[] nics = NetworkInterface.GetAllNetworkInterfaces();
        String sMacAddress = string.Empty;

        // Interfaces are taken in the order GetAllNetworkInterfaces lists them, so on a server
        // with several adapters the result depends on that order.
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

    /// <summary>
    /// Applies a license file that the online paths have already written under ~\LicenseFile. It
    /// repeats the upload path's MAC check, page parsing and storage. It also differs in the
    /// version-1 branch, where it may register the user as a concurrent session, and it can send
    /// activation mails.
    /// </summary>
    public void InsertDetails(string CustomerName, string VersionType, string ToMailID, string CCmailID, string filename, string EmployeeEmail)
    {
        // This flag is set when an older file whose name contains TA_LIC_SE is removed, and it
        // selects UpdateDefaultRights below.
        bool IsSEOnly = false;
        string sFilePath1 = string.Empty;

        // Path for License Storage
        string HRPLicMarFiles = Server.MapPath(@"~\LicenseFile").ToString();
        // Path for License Storage

        string fileName = (HRPLicMarFiles + "\\" + filename);

        FileInfo objselectedFile = new FileInfo(HRPLicMarFiles + "\\" + filename);

        // The same protection-mode switch as the upload path; only "LicenseFile" processes
        // anything.
        string strTimeKeyLicenceKey = ConfigurationManager.AppSettings["LicenseKey"].ToString();

        if (strTimeKeyLicenceKey == "LicenseFile")
        {

            sFilePath1 = HRPLicMarFiles + "\\" + filename;

            // The file must exist. The online caller creates it just before this call, and a
            // missing file makes FileStream throw.
            FileStream fs_LIC = new FileStream(sFilePath1, FileMode.Open);
            StreamReader objreadPayL;

            objreadPayL = new StreamReader(fs_LIC);
            TextReader tr = objreadPayL;
            string strKey;
            strKey = objreadPayL.ReadToEnd();
            objreadPayL.Close();
            fs_LIC.Close();

            // Same format as the upload path: '#' sections, with comma-separated licence fields in
            // section 0 and '*'-separated page records after it.
            string strLicence = Encryption.Decrypt(strKey, string.Empty);
            string[] splitLicence;
            char[] splitter = { '#' };
            splitLicence = strLicence.Split(splitter);

            string verificationString = splitLicence[0].ToString();
            char[] splitter1 = { ',' };
            string[] verification = verificationString.Split(splitter1);
            string tmac_Id = verification[5].ToString();
            string mac_Id = GetMACAddress();
            // On a mismatch the written file stays in place and the alert uses
            // Page.RegisterStartupScript.
            if (tmac_Id != mac_Id)
            {
                string strScriptn = "<script language='javascript' type='text/javascript'>";
                strScriptn = strScriptn + "alert('" + rm.GetString("Alert_Licensecannotsupportothissystem", ci) + "');";
                strScriptn += " </script>";

                RegisterStartupScript("setScript", strScriptn);
                return;
            }
            int UpgradeOrNot = 0;
            // For version type "1", a non-empty Result on the first pending forwarded record stops
            // the update, and the new file is deleted.
            if (Convert.ToString(verification[1]) == "1")
            {
                DataSet ds = new DataSet();
                ds = objLicense.SelectLICPendingForwardedRecords();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    string Message = string.Empty;
                    Message = ds.Tables[0].Rows[0]["Result"].ToString();
                    if (Message != string.Empty)
                    {
                        string[] fileList = Directory.GetFiles(Server.MapPath(@"~\LicenseFile"), "*.lic");
                        UpgradeOrNot = fileList.Length;
                        if (UpgradeOrNot > 0)
                        {
                            for (int i = 0; i < UpgradeOrNot; i++)
                            {
                                string File = fileList[i].ToString();
                                // The exact string comparison matches the listed path against
                                // sFilePath1, which is built from the same MapPath folder.
                                if (File == sFilePath1)
                                {
                                    FileInfo todelete = new FileInfo(File);
                                    todelete.Delete();
                                }
                            }
                        }
                        // CheckDemo decides which way the refusal goes. Once its configured date
                        // has been reached, the user may also be signed in as a concurrent
                        // session.
                        bool Recentsignin = false;
                        Recentsignin= CheckDemo();
                        if (Recentsignin)
                        {
                            // ConcurrentUserUpdation adds the user to the cache-based session
                            // list. When it refuses, its own alert is shown and nothing else
                            // happens here.
                            bool ConcurrentLockaccess = ConcurrentUserUpdation();
                            if (ConcurrentLockaccess)
                            {
                                DataSet dsEventDates = new DataSet();
                                // The previous login and logout times are read before
                                // InsertUpdateLastLogin runs, so the session keeps the times from
                                // before this login rather than the ones just written.
                                dsEventDates = ObjEmployeeEventData.GetLastLoginTime(Convert.ToString(Session["EmployeeId"]));
                                string LastLoginTime = string.Empty;
                                string LastLogoutTime = string.Empty;

                                if (dsEventDates.Tables[0].Rows.Count > 0)
                                {
                                    // DBNull values leave the session entries as empty strings.
                                    if (dsEventDates.Tables[0].Rows[0]["LastLoginTime"] != System.DBNull.Value)
                                    {
                                        LastLoginTime = dsEventDates.Tables[0].Rows[0]["LastLoginTime"].ToString();
                                    }
                                    if (dsEventDates.Tables[0].Rows[0]["LastLogoutTime"] != System.DBNull.Value)
                                    {
                                        LastLogoutTime = dsEventDates.Tables[0].Rows[0]["LastLogoutTime"].ToString();
                                    }
                                }
                                Session["LastLoginTime"] = LastLoginTime;
                                Session["LastLogoutTime"] = LastLogoutTime;

                                // A failure to record the login is written into the response and
                                // does not stop the rest of the sign-in steps.
                                try
                                {
                                    ObjEmployeeEventData.InsertUpdateLastLogin(Convert.ToString(Session["EmployeeId"]));
                                }
                                catch (Exception ex)
                                {
                                    Response.Write(ex.ToString());
                                }
                                DataSet dsGroupName = new DataSet();
                                // The group's name, special-rights flag and individual-users flag
                                // are copied into the session only when the query returns a row.
                                dsGroupName = objClassCommon.SelectGroupName(Convert.ToInt32(Session["userGroup_Id"]));
                                if (dsGroupName != null && dsGroupName.Tables.Count > 0 && dsGroupName.Tables[0].Rows.Count > 0)
                                {
                                    Session["UserGroupName"] = Convert.ToString(dsGroupName.Tables[0].Rows[0]["groupName"]);//To identify Administrator
                                    Session["HasSpecialRights"] = Convert.ToString(dsGroupName.Tables[0].Rows[0]["hasSpecialRights"]);
                                    Session["IndividualUsers"] = Convert.ToString(dsGroupName.Tables[0].Rows[0]["IndividualUsers"]);
                                }
                                // The stored message is shown, and the browser then goes to
                                // Landing.aspx instead of the index page.
                                string strScript = "<script language='javascript' type='text/javascript'>";
                                strScript = strScript + "alert('" + Message + "');";
                                strScript += "location.href='Landing.aspx';";
                                strScript += " </script>";

                                RegisterStartupScript("setScript", strScript);
                            }
                            // Whichever way the concurrent check goes, no license data is stored
                            // in this branch.
                            return;
                        }
                        else
                        {
                            // Before the CheckDemo date, only the stored message is shown, without
                            // any redirect.
                            string strScript = "<script language='javascript' type='text/javascript'>";
                            strScript = strScript + "alert('" + Message + "');";
                            strScript += " </script>";

                            RegisterStartupScript("setScript", strScript);
                            return;

                        }
                    }
                }
            }
            // Every other .lic file is deleted, so the written file becomes the only license in
            // the folder.
            string[] fileList2 = Directory.GetFiles(Server.MapPath(@"~\LicenseFile"), "*.lic");

            //Delete previous license File
            UpgradeOrNot = fileList2.Length;
            if (UpgradeOrNot > 0)
            {
                for (int i = 0; i < UpgradeOrNot; i++)
                {
                    string File = fileList2[i].ToString();

                    if (File != sFilePath1)
                    {
                        if (File.Contains("TA_LIC_SE"))
                        {
                            IsSEOnly = true;
                        }
                        FileInfo todelete = new FileInfo(File);
                        todelete.Delete();
                    }
                }
            }
            //Delete previous license File

            string CustomerId = verification[0].ToString();
            // The plain values are re-encrypted exactly as in the upload path before being stored.
            string CustomerIde = Encryption.Encrypt(CustomerId, string.Empty);

            string enVersionType = verification[1].ToString();
            string enVersionTypee = Encryption.Encrypt(enVersionType, string.Empty);

            string dateOfIssue = verification[2].ToString();
            string dateOfIssuee = Encryption.Encrypt(dateOfIssue, string.Empty);

            string enExpiryDate = verification[3].ToString();
            string enExpiryDatee = Encryption.Encrypt(enExpiryDate, string.Empty);

            string enNoOfConcurrentUser = verification[4].ToString();
            string enNoOfConcurrentUsere = Encryption.Encrypt(enNoOfConcurrentUser, string.Empty);


            string Enmac_Id = Encryption.Encrypt(tmac_Id, string.Empty);

            string enNoOfEmployee = verification[6].ToString();
            string enNoOfEmployeee = Encryption.Encrypt(enNoOfEmployee, string.Empty);


            string enNoOfTerminal = verification[7].ToString();
            string enNoOfTerminale = Encryption.Encrypt(enNoOfTerminal, string.Empty);

            string intrLicenceType = verification[8].ToString();
            string encrLicenceType = Encryption.Encrypt(intrLicenceType, string.Empty);


            // In file mode the dongle parameters are empty strings.
            string dongleID = "";
            string customerIDD = "";
            string softwareIDD = "";
            string packageIDD = "";
            string noOfConcurrentUserr = "";
            string packageVersionn = "";
            string pages = "";

            // The same schema and record parsing as the upload path. Records need at least eight
            // comma fields, and the numeric fields must convert.
            DataTable dt = new DataTable("TA_Tbl_Page");

            DataColumn dtcol = new DataColumn("pageId", Type.GetType("System.Double"));
            DataColumn dtcol1 = new DataColumn("displayName", Type.GetType("System.String"));
            DataColumn dtcol2 = new DataColumn("path", Type.GetType("System.String"));
            DataColumn dtcol3 = new DataColumn("parentId", Type.GetType("System.Int32"));
            DataColumn dtcol4 = new DataColumn("orderBy", Type.GetType("System.Double"));
            DataColumn dtcol5 = new DataColumn("ParentIdForSubMenu", Type.GetType("System.Double"));

            dt.Columns.Add(dtcol);
            dt.Columns.Add(dtcol1);
            dt.Columns.Add(dtcol2);
            dt.Columns.Add(dtcol3);
            dt.Columns.Add(dtcol4);
            dt.Columns.Add(dtcol5);

            string pageId = "";
            string pageIda = "";
            for (int i = 0; i < splitLicence.Length; i++)
            {
                if (i > 0)
                {
                    string pageDetails = splitLicence[i].ToString();
                    char[] splitter2 = { '*' };
                    string[] eacPageDetail = pageDetails.Split(splitter2);
                    foreach (string strpageDetails in eacPageDetail)
                    {
                        string eachPageDetails = strpageDetails.ToString();
                        char[] splitter3 = { ',' };

                        string[] strPageDetail = eachPageDetails.Split(splitter3);

                        // As in the upload path, an enabled record becomes a row, and a disabled
                        // one has its id added to pages.
                        if (strPageDetail[3].ToString() == "1")
                        {
                            DataRow drow;
                            drow = dt.NewRow();
                            drow.BeginEdit();
                            drow["pageId"] = Convert.ToDouble(strPageDetail[1].ToString());
                            drow["displayName"] = strPageDetail[4].ToString();
                            drow["path"] = strPageDetail[5].ToString();
                            drow["parentId"] = Convert.ToInt32(strPageDetail[2].ToString());
                            drow["orderBy"] = Convert.ToDouble(strPageDetail[6].ToString());

                            if (strPageDetail[7].ToString() != string.Empty)
                            {
                                drow["ParentIdForSubMenu"] = Convert.ToDouble(strPageDetail[7].ToString());
                            }

                            drow.EndEdit();
                            dt.Rows.Add(drow);
                            // The parallel page and parent-id lists are built only for enabled
                            // pages whose parent is not "0".
                            if (Convert.ToString(strPageDetail[2]) != "0")
                            {
                                if (pageIda == string.Empty)
                                {
                                    pageIda = Convert.ToString(strPageDetail[1]);
                                    pageId = Convert.ToString(strPageDetail[2]);
                                }
                                else
                                {
                                    pageIda = pageIda + "," + Convert.ToString(strPageDetail[1]);
                                    pageId = pageId + "," + Convert.ToString(strPageDetail[2]);
                                }
                            }
                        }
                        else
                        {
                            if (pages == string.Empty)
                            {
                                pages = strPageDetail[1].ToString();

                            }
                            else
                            {
                                pages = pages + "," + strPageDetail[1].ToString();
                            }
                        }

                    }

                }
            }

            // The store order is the same as in the upload path: protection fields, page rows,
            // employee activation by the plain concurrent count, then a rights refresh.
            objLicense.InsertIntoProtectionTable(CustomerIde, enVersionTypee, dateOfIssuee, enExpiryDatee, enNoOfConcurrentUsere, encrLicenceType, Enmac_Id, enNoOfEmployeee, enNoOfTerminale,
                dongleID, customerIDD, softwareIDD, packageIDD, noOfConcurrentUserr, packageVersionn, pages);

            objLicense.InsertIntoTATblPage(dt);
            objLicense.ActivateEmployeeBasedOnLicence(enNoOfConcurrentUser);
            objLicense.UpdateUserRightsDetails();

            //for Self Service users
            int PageExists = 0;
            // The self-service check runs after the new pages are stored, so page 228's presence
            // reflects this license.
            PageExists = objClassCommon.CheckPageExistsInLicense(228);
            if (enVersionType == "1" && PageExists == 0)
            {
                objLicense.UpdateDefaultGradeForSE("SEGrade", 1, Convert.ToInt32(Session["EmpAutoID"]));
            }
            else if (IsSEOnly)
            {
                objLicense.UpdateDefaultRights(pageIda, pageId, Convert.ToInt32(Session["EmpAutoID"]));
            }
            //end

            Base.BasePage objBase = new Base.BasePage();
            // LogoutUsers is called before the mails and the alert are sent.
            objBase.LogoutUsers();
         
            //for trigger mail
            MailSendOrNot = 1;
            // A missing isRequiredEmail setting converts to 0, and the mails are skipped. A
            // non-numeric value throws a FormatException.
            if (Convert.ToInt32(ConfigurationManager.AppSettings.Get("isRequiredEmail")) == 1)
            {
                // The admin mail goes to ToMailID with CCMailID copied, and the customer mail goes
                // to EmployeeEmail. Each method swallows its own failures, so a mail error never
                // blocks the success alert.
                TriggerMail("<b>Dear Admin</b>,<br /><br /><font face='Verdana' color='#000' size='2'>License was activated by " + CustomerName + " sucessfully.<br /> Kindly find the configuration details below<br /></font>", "Timecheck - License Activation", ToMailID, CCmailID, enNoOfConcurrentUser, enExpiryDate,
              intrLicenceType, CustomerName, VersionType);

                TriggerMailCustomer("<b>Dear " + CustomerName + "</b>,<br /><br /><font face='Verdana' color='#000' size='2'>License was activated sucessfully.<br /> Kindly find the configuration details below<br /></font>", "Timecheck - License Activation", EmployeeEmail, enNoOfConcurrentUser, enExpiryDate,
              intrLicenceType, CustomerName, VersionType);
            }
          
            // On success the alert is shown and the browser goes to ../index.aspx.
            strScriptn = "<script language='javascript' type='text/javascript'>";
            strScriptn = strScriptn + "alert('" + rm.GetString("Alert_LicenseInformationupdatedsuccessfully", ci) + "');";
            strScriptn += "window.location.href='../index.aspx';";
            strScriptn += " </script>";

            RegisterStartupScript("scriptLicenseUpdate", strScriptn);

            return;

        }
        // The dongle modes return without doing anything.
        if (strTimeKeyLicenceKey == "UniKeyDongle")
        {
            return;
        }



        if (strTimeKeyLicenceKey == "HaspDongle")
        {
            return;
        }
    }

    /// <summary>
    /// Works like btnActivation_Click, except that the request id comes from the reactivation
    /// query. The same LicenseActivate call and InsertDetails flow apply the result.
    /// </summary>
    protected void btnReactivation_Click(object sender, EventArgs e)
    {
        bool isConnected = NetworkInterface.GetIsNetworkAvailable();

        if (isConnected)
        {
            long requestID = 0;
            DataSet ds = new DataSet();
            // Only the first row's RequestID is used. No row, or an id of 0 or less, ends the
            // click silently.
            ds = objLicense.SelectLicenseRequestIDReactivation();
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                requestID = Convert.ToInt64(ds.Tables[0].Rows[0]["RequestID"]);
                if (requestID > 0)
                {
                    DataSet rs = new DataSet();
                    // The id is narrowed to Int32 here as well, and the service is called with the
                    // same second argument, true.
                    rs = Objservices.LicenseActivate(Convert.ToInt32(requestID), true);
                    if (rs.Tables.Count > 0)
                    {
                        if (rs.Tables[0].Rows.Count > 0)
                        {
                            string strEncryptData = Convert.ToString(rs.Tables[0].Rows[0]["EncryptData"]);
                            string strToEmailId = Convert.ToString(rs.Tables[0].Rows[0]["ToMailID"]);
                            string strCCMailId = Convert.ToString(rs.Tables[0].Rows[0]["CCMailID"]);
                            string strCustomerName = Convert.ToString(rs.Tables[0].Rows[0]["CustName"]);
                            string strVersionType = Convert.ToString(rs.Tables[0].Rows[0]["VersionType"]);
                            string strLicenseKey = Convert.ToString(rs.Tables[0].Rows[0]["FileNames"]);
                            string strCustomerMail = Convert.ToString(rs.Tables[0].Rows[0]["EmployeeEmail"]);
                            // Empty EncryptData produces the "not yet processed" alert, and
                            // nothing is written.
                            if (strEncryptData != "")
                            {
                                string fp_lic = Server.MapPath(@"~\LicenseFile").ToString();
                                string filePaths = fp_lic + "\\" + strLicenseKey;
                                // The old file with the returned name is deleted before writing,
                                // so the appending writer produces a file with only the new data.
                                FileInfo objReturnFileDeletes = new FileInfo(filePaths);
                                if (objReturnFileDeletes.Exists)
                                {
                                    objReturnFileDeletes.Delete();
                                }
                                StreamWriter sw = new StreamWriter(fp_lic + "\\" + strLicenseKey, true);
                                sw.WriteLine(strEncryptData);
                                sw.Close();
                                // InsertDetails applies the file, and the response is then marked
                                // with false, whatever the outcome inside InsertDetails.
                                InsertDetails(strCustomerName, strVersionType, strToEmailId, strCCMailId, strLicenseKey, strCustomerMail);
                                objLicense.UpdateResponseDetails(requestID, Convert.ToBoolean(false));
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
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_Internetconnectionwillnotbeavailable", ci) + "');", true);
        }
    }

    /// <summary>
    /// Returns true once today's date has reached the date held in the Validate2 setting after
    /// decryption, and false before that date.
    /// </summary>
    private bool CheckDemo()
    {
        string value1 = "", value;
        string currentDate = "";

        CultureInfo provider = CultureInfo.InvariantCulture;

        // Both settings must exist; a missing one returns null and ToString throws.
        value = ConfigurationManager.AppSettings["Validate1"].ToString();
        value1 = ConfigurationManager.AppSettings["Validate2"].ToString();

        value = Cryptography.Decrypt(value, "CONFIG_DECRYPTION_KEY_PLACEHOLDER");
        value1 = Cryptography.Decrypt(value1, "CONFIG_DECRYPTION_KEY_PLACEHOLDER");

        // The decrypted text must be in MM/dd/yyyy form under the invariant culture. Any other
        // form throws a FormatException, and nothing in the call chain here catches it.
        DateTime dtFrom = DateTime.ParseExact(value1, "MM/dd/yyyy", provider);


        // Only dates are compared, because Now.Date has no time part. On the configured day itself
        // the comparison gives 0, and the method returns true.
        if (DateTime.Compare(System.DateTime.Now.Date, dtFrom) >= 0)
        {
            return true;
           
        }
        else
        {
            return false;
        }

    }

    /// <summary>
    /// Counts the cache entries other than ActiveYearSetting whose value text contains a comma, and
    /// adds that count to the starting value passed in.
    /// </summary>
    private int GetConcurrentUserCount(int concurrentUserCount)
    {
        DictionaryEntry eachRecord = new DictionaryEntry();
        string cacheDictionary = "";

        // Walks the whole application cache, so entries stored by any other code are counted too
        // if their values contain a comma.
        foreach (object objCache in Cache)
        {
            eachRecord = (DictionaryEntry)objCache;
            if ((eachRecord.Key.ToString()) != "ActiveYearSetting")
            {
                cacheDictionary = eachRecord.Value.ToString();
                string[] cacheLog = cacheDictionary.Split(',');

                // For example, a cache holding ActiveYearSetting, "EMP1" with value
                // "ip,login,session" and "X" with value "foo" returns start + 1. Only the EMP1
                // entry has more than one comma-separated part.
                if (cacheLog.Length > 1)
                {
                    concurrentUserCount = concurrentUserCount + 1;
                }
            }
        }

        return concurrentUserCount;


    }

    /// <summary>
    /// Admits the current user as a concurrent session by storing "ip,login time,session id" under
    /// the upper-cased user id in the application cache. It refuses a user who already has an entry
    /// while others are counted, and refuses non-admin users once three counted entries exist.
    /// </summary>
    private bool ConcurrentUserUpdation()
    {

        cls_Common ObjclsCommon = new cls_Common();


        string strScript = "";

        // The client's address is saved in the field so that it can become the first part of the
        // cache value.
        ipAddress = Request.ServerVariables["REMOTE_ADDR"].ToString();

        string strHostName = System.Net.Dns.GetHostName();
        IPHostEntry ipEntry = System.Net.Dns.GetHostByName(strHostName);
        userId = Convert.ToString(Session["EmployeeId"]);

        DateTime loginIn = DateTime.Now;
        IPAddress[] addr = ipEntry.AddressList;
        // The session id becomes the last part of the cache value.
        session_Id = Session.SessionID.ToString();
        int concurrentUserCount = 0;

        // Sessions are counted only when the ActiveYearSetting cache entry exists and is
        // non-empty. Otherwise the count stays 0.
        string LicenseFile = Convert.ToString(Cache["ActiveYearSetting"]);

        if (LicenseFile != null && LicenseFile != string.Empty)
        {

            concurrentUserCount = GetConcurrentUserCount(concurrentUserCount);

            // CONCURRENT USER CODE END
        }
        {
            // With no counted sessions, a user without an entry is inserted. A user who already
            // has one falls through to the final return true, and the entry is left unchanged.
            if (concurrentUserCount == 0)
            {
                string cacheString = Convert.ToString(Cache[userId.ToUpper()]);


                if (cacheString == null || cacheString == string.Empty)
                {
                    // The sliding expiry equals the session timeout in minutes. For example, a
                    // timeout of 20 keeps the entry for 20 minutes after its last access.
                    TimeSpan SessionTimeLimit = new TimeSpan(0, 0, Context.Session.Timeout, 0, 0);


                    string cacheValue = string.Empty;
                    cacheValue = ipAddress.ToString() + "," + loginIn + "," + session_Id;
                    // DateTime.MaxValue means no absolute expiry, and NotRemovable stops the cache
                    // from dropping the entry under memory pressure. The comma-separated value is
                    // what makes GetConcurrentUserCount count it.
                    HttpContext.Current.Cache.Insert(userId.ToUpper(), cacheValue, null, DateTime.MaxValue, SessionTimeLimit, CacheItemPriority.NotRemovable, null);

                    // The session remembers which cache key belongs to this user.
                    Session["cUserName"] = userId.ToUpper();
                    return true;
                }

            }

            else
            {
                // When other sessions are counted, an existing entry for this user means another
                // live session, so the login is refused.
                string cacheString = Convert.ToString(Cache[userId.ToUpper()]);

                if ((cacheString != null) && (cacheString != string.Empty))
                {

                    strScript = "<script language='javascript' type='text/javascript'>";
                    strScript = strScript + "alert('" + rm.GetString("Alert_Useriscurrentlyloggedinananothersession", ci) + "');";
                    strScript += " </script>";

                    RegisterStartupScript("licenseUptScript6", strScript);

                    return false;
                }
                else
                {
                    // The count is taken again in the same way before the limit is applied.
                    int checkingConcurrentUserCount = 0;
                    string concurrentUserCache = Convert.ToString(Cache["ActiveYearSetting"]);

                    if (concurrentUserCache != null && concurrentUserCache != string.Empty)
                    {
                        checkingConcurrentUserCount = GetConcurrentUserCount(checkingConcurrentUserCount);
                    }
                    // The "admin" comparison ignores case, and that user is never held to the
                    // limit.
                    if (userId.ToLower() != "admin")
                    {


                        // The limit is fixed at 3 counted entries. For example, with 3 entries a
                        // non-admin user is refused and sent to index.aspx, and with 2 the user is
                        // added and becomes the third.
                        if (checkingConcurrentUserCount >= 3)
                        {
                            strScript = "<script language='javascript' type='text/javascript'>";
                            strScript = strScript + "alert('" + rm.GetString("Alert_CannotLoginMaximumNoofConcurrentuser", ci) + "');";
                            strScript += "location.href='index.aspx';";
                            strScript += " </script>";

                            RegisterStartupScript("licenseUptScript6", strScript);
                            return false;

                        }
                    }


                    // The new entry is inserted with the same sliding expiry and priority as in
                    // the first branch.
                    TimeSpan SessionTimeLimit = new TimeSpan(0, 0, Context.Session.Timeout, 0, 0);

                    string cacheValue = string.Empty;
                    cacheValue = ipAddress.ToString() + "," + loginIn + "," + session_Id;
                    HttpContext.Current.Cache.Insert(userId.ToUpper(), cacheValue, null, DateTime.MaxValue, SessionTimeLimit, CacheItemPriority.NotRemovable, null);
                    Session["cUserName"] = userId.ToUpper();
                    return true;
                }
            }

        }
        // This is reached only when no sessions were counted and the user already had a cache
        // entry.
        return true;
    }


    // Below method Triggers Email


    public void TriggerMail(string bodyContent, string subject, string ToEmail, string CcEmail, string noOfEmployee, string noOfConcurrentUser, string noOfTerminal, string CustomerName, string packageVersion)
    {
        // For the Database

        string mailBody;
        // Sends the admin activation mail. It fills the "License Activation" template's
        // placeholders from the parameters and embeds two logo images. The mail goes to every
        // ';'-separated address in ToEmail and CcEmail, and any failure is swallowed.
        string fromEmail = string.Empty;
        string smtpClientHost = string.Empty;
        string smtpPort = string.Empty;

        string smtpUser = string.Empty;
        string smtpPassword = string.Empty;

        DataTable dt = new DataTable();

        System.Net.Mail.MailMessage mail = new System.Net.Mail.MailMessage();

        System.Net.Mail.MailMessage sendmail = new System.Net.Mail.MailMessage();

        // Every step from fetching the template to sending sits inside this try. The empty catch
        // below means a missing template row, a bad port setting, a missing image or an SMTP error
        // all end quietly with no mail.
        try
        {
            string emailType = "License Activation";
            // The template comes from the first row's ScriptText. An empty table throws, and the
            // catch absorbs it.
            dt = objLeaveApplicationEventData.GetEmailScripts(emailType);
            mailBody = dt.Rows[0]["ScriptText"].ToString();
            fromEmail = Convert.ToString(ConfigurationManager.AppSettings["FromId"]);
            smtpClientHost = Convert.ToString(ConfigurationManager.AppSettings["SMTPClientHost"]);
            smtpPort = Convert.ToString(ConfigurationManager.AppSettings["SMTPPort"]);
            smtpUser = Convert.ToString(ConfigurationManager.AppSettings["MailAuthenticateUser"]);
            smtpPassword = Convert.ToString(ConfigurationManager.AppSettings["MailAuthenticatePassword"]);

            NetworkCredential basicCredential = new NetworkCredential();



            // The port setting must be numeric; a non-numeric value throws a FormatException,
            // which is swallowed.
            System.Net.Mail.SmtpClient emailClient = new System.Net.Mail.SmtpClient(smtpClientHost, Convert.ToInt32(smtpPort));

            mail.IsBodyHtml = true;

            mail.Subject = subject;
            // Each Replace changes every occurrence of its placeholder. Placeholders missing from
            // the template are simply skipped, and a null value removes the placeholder.
            mail.Body = mailBody.Replace("<<licenserequestdetails>>", bodyContent);
            mail.Body = mail.Body.Replace("<<lblemployee>>", "Number Of Employees");
            mail.Body = mail.Body.Replace("<<employee>>", noOfEmployee);
            mail.Body = mail.Body.Replace("<<lblconcurrentusers>>", "Number Of Concurrent Users");
            mail.Body = mail.Body.Replace("<<concurrentusers>>", noOfConcurrentUser);
            mail.Body = mail.Body.Replace("<<lblterminals>>", "Number Of Terminals");
            mail.Body = mail.Body.Replace("<<terminals>>", noOfTerminal);
            mail.Body = mail.Body.Replace("<<lblversion>>", "Version Type");
            mail.Body = mail.Body.Replace("<<version>>", packageVersion);
            mail.Body = mail.Body.Replace("<<regards>>", "Regards,");
            mail.Body = mail.Body.Replace("<<clientname>>", CustomerName);
            mail.From = new System.Net.Mail.MailAddress(fromEmail);

            System.Net.Mail.AlternateView htmlBody = null;
            // The HTML alternate view is built from the completed body, so every replacement must
            // be done before this line.
            htmlBody = System.Net.Mail.AlternateView.CreateAlternateViewFromString(mail.Body, null, "text/html");

            // The content IDs image1 and imgCompLogo let cid: references with those IDs in the
            // HTML resolve to the embedded image files. Each file must exist on disk, or the
            // constructor throws.
            System.Net.Mail.LinkedResource logo1 = new System.Net.Mail.LinkedResource(Server.MapPath("~/images/logo.png"), "image/png");
            logo1.ContentId = "image1";
            logo1.TransferEncoding = System.Net.Mime.TransferEncoding.Base64;



            System.Net.Mail.LinkedResource logo2 = new System.Net.Mail.LinkedResource(Server.MapPath("~/images/CyvaTra.png"), "image/png");
            logo2.ContentId = "imgCompLogo";
            logo2.TransferEncoding = System.Net.Mime.TransferEncoding.Base64;

            htmlBody.LinkedResources.Add(logo1);
            htmlBody.LinkedResources.Add(logo2);

            mail.AlternateViews.Add(htmlBody);

            char[] splitter = { ';' };

            string[] ToEmails;
            // Empty pieces are skipped. For example, "first;second;" adds two recipients, and the
            // trailing empty piece is ignored.
            ToEmails = ToEmail.Split(splitter);

            foreach (string To in ToEmails)
            {
                if (To != string.Empty)
                {
                    mail.To.Add(To);
                }
            }

            string[] CcEmails;
            // CC addresses are split the same way; an invalid address makes Add throw, and the
            // mail is abandoned.
            CcEmails = CcEmail.Split(splitter);
            foreach (string CC in CcEmails)
            {
                if (CC != string.Empty)
                {
                    mail.CC.Add(CC);
                }
            }

            // The message is sent through the configured host and port.
            emailClient.Send(mail);

            // Reached only after a successful send.
            MailSendOrNot = 1;
        }

        catch
        {
        }
    }

    /// <summary>
    /// Sends the customer copy of the activation mail. It uses the same template, images and
    /// swallowing of errors as TriggerMail, but has no CC list and fills the client-name
    /// placeholder with a fixed name rather than the customer name.
    /// </summary>
    public void TriggerMailCustomer(string bodyContent, string subject, string ToEmail,  string noOfEmployee, string noOfConcurrentUser, string noOfTerminal, string CustomerName, string packageVersion)
    {
        // For the Database

        string mailBody;
        string fromEmail = string.Empty;
        string smtpClientHost = string.Empty;
        string smtpPort = string.Empty;

        string smtpUser = string.Empty;
        string smtpPassword = string.Empty;

        DataTable dt = new DataTable();

        System.Net.Mail.MailMessage mail = new System.Net.Mail.MailMessage();

        System.Net.Mail.MailMessage sendmail = new System.Net.Mail.MailMessage();

        try
        {
            string emailType = "License Activation";
            dt = objLeaveApplicationEventData.GetEmailScripts(emailType);
            // As in TriggerMail, the first template row must exist, or the mail is silently
            // dropped.
            mailBody = dt.Rows[0]["ScriptText"].ToString();
            fromEmail = Convert.ToString(ConfigurationManager.AppSettings["FromId"]);
            smtpClientHost = Convert.ToString(ConfigurationManager.AppSettings["SMTPClientHost"]);
            smtpPort = Convert.ToString(ConfigurationManager.AppSettings["SMTPPort"]);
            smtpUser = Convert.ToString(ConfigurationManager.AppSettings["MailAuthenticateUser"]);
            smtpPassword = Convert.ToString(ConfigurationManager.AppSettings["MailAuthenticatePassword"]);

            NetworkCredential basicCredential = new NetworkCredential();



            System.Net.Mail.SmtpClient emailClient = new System.Net.Mail.SmtpClient(smtpClientHost, Convert.ToInt32(smtpPort));

            mail.IsBodyHtml = true;

            mail.Subject = subject;
            // The placeholders are filled in the same order as in the admin mail.
            mail.Body = mailBody.Replace("<<licenserequestdetails>>", bodyContent);
            mail.Body = mail.Body.Replace("<<lblemployee>>", "Number Of Employees");
            mail.Body = mail.Body.Replace("<<employee>>", noOfEmployee);
            mail.Body = mail.Body.Replace("<<lblconcurrentusers>>", "Number Of Concurrent Users");
            mail.Body = mail.Body.Replace("<<concurrentusers>>", noOfConcurrentUser);
            mail.Body = mail.Body.Replace("<<lblterminals>>", "Number Of Terminals");
            mail.Body = mail.Body.Replace("<<terminals>>", noOfTerminal);
            mail.Body = mail.Body.Replace("<<lblversion>>", "Version Type");
            mail.Body = mail.Body.Replace("<<version>>", packageVersion);
            mail.Body = mail.Body.Replace("<<regards>>", "Regards,");
            // The sign-off uses a fixed name here, while the greeting inside bodyContent already
            // carries the customer name.
            mail.Body = mail.Body.Replace("<<clientname>>", "TimeCheck");
            mail.From = new System.Net.Mail.MailAddress(fromEmail);

            System.Net.Mail.AlternateView htmlBody = null;
            // The HTML view is built from the finished body, and both logos are attached to it
            // below.
            htmlBody = System.Net.Mail.AlternateView.CreateAlternateViewFromString(mail.Body, null, "text/html");

            System.Net.Mail.LinkedResource logo1 = new System.Net.Mail.LinkedResource(Server.MapPath("~/images/logo.png"), "image/png");
            logo1.ContentId = "image1";
            logo1.TransferEncoding = System.Net.Mime.TransferEncoding.Base64;



            System.Net.Mail.LinkedResource logo2 = new System.Net.Mail.LinkedResource(Server.MapPath("~/images/CyvaTra.png"), "image/png");
            logo2.ContentId = "imgCompLogo";
            logo2.TransferEncoding = System.Net.Mime.TransferEncoding.Base64;

            htmlBody.LinkedResources.Add(logo1);
            htmlBody.LinkedResources.Add(logo2);

            mail.AlternateViews.Add(htmlBody);

            char[] splitter = { ';' };

            string[] ToEmails;
            // Recipients come from ToEmail split on ';', with empty pieces skipped.
            ToEmails = ToEmail.Split(splitter);

            foreach (string To in ToEmails)
            {
                if (To != string.Empty)
                {
                    mail.To.Add(To);
                }
            }

            // A send failure is caught by the empty catch, and no message reaches the user.
            emailClient.Send(mail);

            MailSendOrNot = 1;
        }

        catch
        {
        }
    }

    /// <summary>
    /// Typed access to the request's profile; the cast throws if the profile object is not a
    /// DefaultProfile.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return ((System.Web.Profile.DefaultProfile)(this.Context.Profile)); }
    }
    /// <summary>
    /// Typed access to the running application object; the cast requires it to be the site's
    /// global_asax type.
    /// </summary>
    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
}
