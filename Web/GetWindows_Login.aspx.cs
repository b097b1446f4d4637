/*
 * Signs a Windows-authenticated user into the web application without a password form. Page_Load
 * checks the database, reads the domain settings, finds the caller's directory account over LDAP
 * and passes the resulting login name to DomainloginCheckUser. That method fills Session with
 * identity, menu, language and group data, then calls GetShiftSettingAndLicEmployeeCountDetails.
 * That call checks the license file against the encrypted protection table and the machine's
 * network address, registers the user in the application Cache as an active session, and
 * redirects. For employee 1 in the SuperAdmin group, GetSetLicenseDetailse first tries to renew a
 * license close to expiry and passes the downloaded file to InsertDetails. The methods share state
 * through instance fields set in that order, chiefly ds_UserName, strDomainusername, rm, ci and
 * flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using DataAccessLayer;
using BusinessAccessLayer;
using System.IO;
using System.Resources;
using System.Reflection;
using System.Threading;
using System.Globalization;
using Common;
using System.Configuration;
using System.Text;
using Common;
using System.Security.Cryptography;
using System.Data.SqlClient;
using System.Net;
using TimeWatchBusinessLayer;
using System.DirectoryServices;
using System.Net.NetworkInformation;

public partial class GetWindows_Login : System.Web.UI.Page
{

    #region Variables

    /// <summary>
    /// Helpers for the database check, domain authentication, menus, group names and date
    /// conversion. A new page object is built for every request, so none of these instance fields
    /// carry anything from one request to the next.
    /// </summary>
    cls_Common objCommon = new cls_Common();
    MultiLingualEventData objMultiLingualEventData = new MultiLingualEventData();
    LeaveApplicationEventData objLeaveApplicationEventData = new LeaveApplicationEventData();
    ShiftSettingsEventData objShiftSettingsEventData = new ShiftSettingsEventData();
    EmployeeEventData ObjEmployeeEventData = new EmployeeEventData();
    ShiftExchange objshift = new ShiftExchange();


    DataSet ds_MultiLingual = new DataSet();


    DataSet dsEmployeeLingual = new DataSet();

    /// <summary>
    /// Resource manager used for localized alerts. It is assigned only in DomainloginCheckUser: in
    /// the lock branch, or when an employee language or DefaultLanguage is found. The license
    /// alerts in GetShiftSettingAndLicEmployeeCountDetails read it together with ci, so they rely
    /// on one of those assignments having run.
    /// </summary>
    System.Resources.ResourceManager rm;
    /// <summary>
    /// Number of rows returned by the domain authentication. The login continues only when it is
    /// exactly 1. With zero or several matches no session data is set beyond the image and
    /// defaults, and no redirect happens.
    /// </summary>
    int count;
    int IsActive;
    string strUsername;
    string strPassword;
    string UserName;
    /// <summary>
    /// Result of UserAuthenticateDomain, set in Page_Load just before DomainloginCheckUser. Its
    /// first row supplies: column 0 (the saved image's file name), column 1 (the display name),
    /// Employee_Id, EmailId, Employee_Code_Id, UserGroup_Id and Photo.
    /// </summary>
    DataSet ds_UserName;
    byte[] inputBytes;
    byte[] hashBytes;
    DataSet user;

    ResetPwd obj_ResetPwd = new ResetPwd();
    EmployeeEventData objEmployeeEventData = new EmployeeEventData();
    string strSetAlert;

    string userId;
    string ipAddress;
    string session_Id;
    string res;
    string db_sessionId;
    DateTime inTime;

    string source_Language;

    CultureInfo ci;

    Rpt_Common rptcommon = new Rpt_Common();
    DataSet dsLoginLock = new DataSet();
    string strScript = "";

    bool status = true;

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

    Licensing objLicense = new Licensing();


    /// <summary>
    /// Outcome of the license checks. When it is true at the end of
    /// GetShiftSettingAndLicEmployeeCountDetails, the login is recorded and the user is redirected
    /// onward. Every failed check sets it to false, which leaves the page where it is, apart from
    /// any alert script.
    /// </summary>
    bool flag = false;

    /// <summary>
    /// Remote service client, used only to fetch a renewed license by request id.
    /// </summary>
    OLServices.OL_Services Objservices = new OLServices.OL_Services();

    SearchResultCollection results;
    DirectoryEntry myDirectoryEntry = new DirectoryEntry();
    DirectorySearcher mySearcher = new DirectorySearcher();
    /// <summary>
    /// Login name resolved from the directory. It is the account's mail value when one longer than
    /// five characters exists, and the bare Windows account name otherwise. It becomes
    /// Session["EmployeeId"] and the key for the lock check. Upper-cased, it is also the Cache key
    /// that marks the user's active session.
    /// </summary>
    string strDomainusername = "";
    string ActiveuserName = string.Empty;
    string ActivePwd = string.Empty;
    string DomainName = string.Empty;

    #endregion

    /// <summary>
    /// Runs on every request, postbacks included. The empty catch swallows every failure, so a
    /// lookup error leaves a blank page with no message. A Response.Redirect still ends the
    /// request, because its ThreadAbortException is re-raised after the catch block.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {

            // Fixes the thread culture to en-US with an MM/dd/yyyy short date. The later
            // Convert.ToDateTime calls on stored dates depend on it, as does the
            // DateTime.Parse(ToShortDateString()) round-trip in the expiry calculation. All of
            // them parse with this format.
            CultureInfo newCulture = new CultureInfo("en-us");
            newCulture.DateTimeFormat.ShortDatePattern = "MM/dd/yyyy";
            Thread.CurrentThread.CurrentCulture = newCulture;

            DataSet dsDateFormat = new DataSet();
            string isConnected = "0";
            string strConnectionString = string.Empty;

            // CheckDatabaseExists returns "1" when the database is reachable and "0" when it is
            // not configured. Any other text is treated as an error message. An empty connection
            // string or "0" sends the user to the database configuration page. Any other non-"1"
            // text is shown as an alert and the page stops.
            strConnectionString = Cryptographys.Cryptography.GetDecryptedConnectionString();
            isConnected = objCommon.CheckDatabaseExists(strConnectionString);
            if (isConnected == "0" || strConnectionString == string.Empty)
            {
                Response.Redirect("TA_UI_Database_Configuration.aspx");
                return;
            }
            else if (isConnected != "1")
            {
                Message(isConnected);
                return;
            }

            // Only the first row is read, and it carries both the date/time formats and the domain
            // settings. An empty table makes Rows[0] throw, which the outer catch swallows.
            dsDateFormat = objshift.Select_DateandTimeFormat();

            // An empty DomainAdminPassword means the directory cannot be queried, so the request
            // goes to Index.aspx instead of attempting the LDAP lookup.
            if (Convert.ToString(dsDateFormat.Tables[0].Rows[0]["DomainAdminPassword"]) == "")
            {
                Response.Redirect("Index.aspx");
            }
            else
            {
                // The I* keys hold the appSettings value found under the stored format name, and
                // the M* keys hold the stored name itself. Example: a DateFormat of "dd/MM/yyyy"
                // gives MDateFormat "dd/MM/yyyy", and IDateFormat whatever appSettings lists under
                // that key. A missing key gives an empty string, because Convert.ToString(null)
                // returns "".
                Session["IDateFormat"] = Convert.ToString(System.Configuration.ConfigurationManager.AppSettings[Convert.ToString(dsDateFormat.Tables[0].Rows[0]["DateFormat"])]);
                Session["ITimeFormat"] = Convert.ToString(System.Configuration.ConfigurationManager.AppSettings[Convert.ToString(dsDateFormat.Tables[0].Rows[0]["TimeFormat"])]);
                Session["MDateFormat"] = Convert.ToString(dsDateFormat.Tables[0].Rows[0]["DateFormat"]);
                Session["MTimeFormat"] = Convert.ToString(dsDateFormat.Tables[0].Rows[0]["TimeFormat"]);

                Session["IsDomain"] = Convert.ToString(dsDateFormat.Tables[0].Rows[0]["isDomain"]);
                Session["DomainName"] = Convert.ToString(dsDateFormat.Tables[0].Rows[0]["DomainName"]);
                Session["DomainAdminUserName"] = Convert.ToString(dsDateFormat.Tables[0].Rows[0]["DomainAdminUserName"]);
                Session["DomainAdminPassword"] = Convert.ToString(dsDateFormat.Tables[0].Rows[0]["DomainAdminPassword"]);
                ActiveuserName = Convert.ToString(Session["DomainAdminUserName"]);
                // The stored admin password is decrypted with the named key and used only to bind
                // the DirectoryEntry below.
                ActivePwd = Encryption.Decrypt(Convert.ToString(Session["DomainAdminPassword"]), "DOMAIN_PASSWORD_KEY");
                DomainName = Convert.ToString(Session["DomainName"]);
                myDirectoryEntry = new DirectoryEntry("LDAP://" + DomainName, ActiveuserName, ActivePwd);
                // The search matches the logon name after its last backslash, so "DOMAIN\jdoe"
                // searches for "jdoe". The name is escaped first so that characters such as '*' or
                // '(' cannot change the filter's structure.
                mySearcher = new DirectorySearcher(myDirectoryEntry, "(&(SAMAccountName=" + EscapeLdapFilterValue(System.Web.HttpContext.Current.Request.LogonUserIdentity.Name.ToString().Split('\\').Last()) + ")(objectClass=user)(objectCategory=person))");
                // FindAll binds and runs the query here. Bind or credential failures throw, and
                // the outer catch swallows them.
                results = mySearcher.FindAll();
                if (results != null)
                {
                    // When several entries match, the last one with a first mail value longer than
                    // five characters wins. Entries without mail, or with a shorter value, leave
                    // strDomainusername unchanged.
                    foreach (SearchResult sr in results)
                    {
                        if (((sr.Properties["mail"].Count > 0 ? sr.Properties["mail"][0] : string.Empty)).ToString().Length > 5)
                        {
                            strDomainusername = ((sr.Properties["mail"].Count > 0 ? sr.Properties["mail"][0] : string.Empty)).ToString();
                        }
                    }
                    // When no usable mail is found, the bare account name becomes the login id.
                    // Otherwise the mail address is used. Both branches authenticate with that
                    // name and continue in DomainloginCheckUser.
                    if (strDomainusername == string.Empty)
                    {
                        strDomainusername = System.Web.HttpContext.Current.Request.LogonUserIdentity.Name.ToString().Split('\\').Last();
                        ds_UserName = objCommon.UserAuthenticateDomain(strDomainusername);
                        DomainloginCheckUser();

                    }
                    else
                    {
                        ds_UserName = objCommon.UserAuthenticateDomain(strDomainusername);
                        DomainloginCheckUser();
                    }
                }
                else
                {
                    // Reached only if FindAll yields null. Authentication then runs with
                    // strDomainusername as it stands, without a mail lookup.
                    ds_UserName = objCommon.UserAuthenticateDomain(strDomainusername);
                    DomainloginCheckUser();
                }



            }
        }
        catch (Exception) { }
    }

    /// <summary>
    /// Escapes the characters that are special inside an LDAP filter value as a backslash plus two
    /// hex digits. Example: "a*b(c)" becomes "a\2ab\28c\29". Other characters pass through
    /// unchanged, and an empty input returns an empty string.
    /// </summary>
    private static string EscapeLdapFilterValue(string value)
    {
        StringBuilder escaped = new StringBuilder();
        foreach (char c in value)
        {
            switch (c)
            {
                // The backslash is escaped too, so an escape sequence already present in the input
                // is sent as literal text rather than decoded by the server.
                case '\\': escaped.Append("\\5c"); break;
                case '*': escaped.Append("\\2a"); break;
                case '(': escaped.Append("\\28"); break;
                case ')': escaped.Append("\\29"); break;
                case '\0': escaped.Append("\\00"); break;
                default: escaped.Append(c); break;
            }
        }
        return escaped.ToString();
    }

    /// <summary>
    /// Needs ds_UserName and strDomainusername from Page_Load. It clears the last-login fields and
    /// sets ActiveEmployee to "5". The license step overwrites that value with the licensed
    /// employee count only when the license checks get that far.
    /// </summary>
    private void DomainloginCheckUser()
    {
        try
        {
            Session["LastLoginTime"] = string.Empty;
            Session["LastLogoutTime"] = string.Empty;
            Session["ActiveEmployee"] = "5";

            DataSet ds_DateFormat = new DataSet();
            // A Tables[0] with no rows only chooses the default image here. The login itself is
            // refused by the count check further down.
            if (ds_UserName.Tables[0].Rows.Count > 0)
            {
                UserName = System.Convert.ToString(ds_UserName.Tables[0].Rows[0][1]);


                // The photo is written to disk only when the column is neither DBNull nor empty.
                // Both of those cases use emp-photo.png.
                if (ds_UserName.Tables[0].Rows[0]["Photo"] != DBNull.Value)
                {
                    if (System.Convert.ToString(ds_UserName.Tables[0].Rows[0]["Photo"]) != "")
                    {
                        try
                        {
                            // For every .bmp name found in the Masters folder, the file of the
                            // same name in LoginImage is deleted. Any I/O error is rethrown and
                            // ends up in the outer catch, which writes it to the response.
                            DirectoryInfo dtrInfo = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory + "Masters");
                            FileInfo[] Files = dtrInfo.GetFiles("*.bmp");
                            string dirName;

                            foreach (FileInfo file in Files)
                            {
                                dirName = AppDomain.CurrentDomain.BaseDirectory + "LoginImage\\";
                                File.Delete(dirName + Convert.ToString(file));
                            }

                            Random random = new Random();
                            // The image file is named after column 0 of the user row. A value of
                            // 17 gives LoginImage/17.bmp on disk and "17.bmp" in
                            // Session["UserImage"].
                            string empImage = "LoginImage/" + Convert.ToString(ds_UserName.Tables[0].Rows[0][0]) + ".bmp";
                            string fileName = Convert.ToString(ds_UserName.Tables[0].Rows[0][0]) + ".bmp";

                            byte[] bmpBytes = (byte[])(ds_UserName.Tables[0].Rows[0]["Photo"]);
                            MemoryStream memStreamBmp = new MemoryStream(bmpBytes);

                            // Image.FromStream decodes the stored bytes, so a value that is not an
                            // image throws here and the login stops in the outer catch. Dispose
                            // releases the bitmap once it has been saved.
                            System.Drawing.Image bmpImage = System.Drawing.Image.FromStream(memStreamBmp);

                            bmpImage.Save(Server.MapPath(empImage));
                            bmpImage.Dispose();

                            Session["UserImage"] = fileName;
                        }
                        catch (Exception ex) { throw ex; }
                    }
                    else { Session["UserImage"] = "emp-photo.png"; }
                }
                else { Session["UserImage"] = "emp-photo.png"; }
            }
            else
            {
                Session["UserImage"] = "emp-photo.png";
            }



            // Only a unique match continues. Every later step reads row 0 of ds_UserName and
            // assumes it belongs to this user.
            count = ds_UserName.Tables[0].Rows.Count;


            if (count == 1)
            {
                //Check whether this user login is locked.
                dsLoginLock = ObjEmployeeEventData.GetLockLogin(strDomainusername);

                // GetLockLogin is keyed by strDomainusername, the same name used at login. A user
                // with no lock row skips the whole check.
                if (dsLoginLock.Tables[0].Rows.Count > 0)
                {
                    if (dsLoginLock.Tables[0].Rows.Count > 0)
                    {
                        //If the login is not active
                        if (Convert.ToString(dsLoginLock.Tables[0].Rows[0]["IsActive"]) != "True")
                        {
                            //Retrive locked date
                            string dtLocked = Convert.ToString(dsLoginLock.Tables[0].Rows[0]["LockedTime"]);

                            //Get today date and time
                            DateTime dt = System.DateTime.Now;

                            //Calculate Time span
                            TimeSpan diff = dt.Subtract(Convert.ToDateTime(dtLocked));
                            // If IsActive is not "True", the minutes since LockedTime decide the
                            // outcome. Example: locked at 10:00 and checked at 10:20 gives 20,
                            // which is under 30, so the lock message is shown and the method
                            // returns. At 10:45 the value is 45, the row is set active again and
                            // the login continues.
                            Double diffMinutes = diff.TotalMinutes;

                            //Display msg until 30 min. Otherwise allow
                            if (diffMinutes < 30)
                            {
                                // The lock message uses the employee's own resource file with the
                                // "Resources." prefix. Without one it uses the DefaultLanguage
                                // setting exactly as written, so that setting must already be a
                                // full resource base name.
                                DataSet dsLockLingual = objMultiLingualEventData.GetEmployeeLingual(Convert.ToInt32(ds_UserName.Tables[0].Rows[0]["Employee_Id"]));
                                string lockLanguage = dsLockLingual.Tables[0].Rows.Count > 0 ? "Resources." + Convert.ToString(dsLockLingual.Tables[0].Rows[0]["Resource_File_Name"]) : Convert.ToString(ConfigurationManager.AppSettings["DefaultLanguage"]);
                                rm = new ResourceManager(lockLanguage, Assembly.Load("App_GlobalResources"));
                                ci = Thread.CurrentThread.CurrentCulture;
                                Message(rm.GetString("Alert_Thisuseraccounthasbeenlocked", ci));
                                return;
                            }
                            else
                            {
                                IsActive = 1;
                                ObjEmployeeEventData.InsertUpdateLockLogin(strDomainusername, IsActive);
                            }

                        }

                    }
                }


                // Session["user"] holds column 1 of the row. Session["EmployeeId"] holds the
                // directory-derived name rather than the employee code, and the last-login, logout
                // and Cache lookups all use that name.
                Session["user"] = UserName;

                Session["EmpAutoID"] = Convert.ToString(ds_UserName.Tables[0].Rows[0]["Employee_Id"]);
                Session["loginEmailId"] = Convert.ToString(ds_UserName.Tables[0].Rows[0]["EmailId"]);
                Session["EmployeeCodeId"] = Convert.ToString(ds_UserName.Tables[0].Rows[0]["Employee_Code_Id"]);
                Session["EmployeeId"] = strDomainusername;
                // Without a group the id becomes 0, which menu and group lookups then receive.
                // Session["Admin"] is cleared only when a group exists.
                if (ds_UserName.Tables[0].Rows[0]["UserGroup_Id"] != System.DBNull.Value)
                {
                    Session["userGroup_Id"] = ds_UserName.Tables[0].Rows[0]["UserGroup_Id"];
                    Session["Admin"] = null;
                }
                else
                {
                    Session["userGroup_Id"] = 0;
                }


                // The dashboard is enabled only if the group's menu contains page id 179.
                // Convert.ToInt16 on the group id throws for values above 32767.
                Session["IsDashboardEnable"] = "No";
                DataSet dsUserMenu = new DataSet();
                DataSet dsUserMenuSubDetails = new DataSet();
                dsUserMenu = objCommon.getUserMenu(0, Convert.ToInt16(Session["userGroup_Id"]), "");
                for (int i = 0; i <= dsUserMenu.Tables[0].Rows.Count - 1; i++)
                {
                    if (Convert.ToInt32(dsUserMenu.Tables[0].Rows[i]["PageID"]) == 179)
                    {
                        Session["IsDashboardEnable"] = "Yes";
                        break;
                    }
                }


                //Select employee autoId.
                int empAutoID = Convert.ToInt32(Session["EmpAutoID"]);

                //To select employee's level while logging in
                Session["GradeLevel"] = ObjEmployeeEventData.SelectGradeLevel(Convert.ToString(empAutoID));

                //Select employee's preferred language.
                dsEmployeeLingual = objMultiLingualEventData.GetEmployeeLingual(empAutoID);


                // Group attributes are read from the leave module here. After the license checks
                // pass, they are read again from SelectGroupName when the user has a group.
                DataSet dsUserGroupName = new DataSet();
                dsUserGroupName = objLeaveApplicationEventData.GetEmployeeGroupName(Convert.ToInt32(Session["EmpAutoId"]));
                if (dsUserGroupName.Tables[0].Rows.Count > 0)
                {
                    Session["UserGroupName"] = Convert.ToString(dsUserGroupName.Tables[0].Rows[0]["GroupName"]);
                    Session["HasSpecialRights"] = (Convert.ToString(dsUserGroupName.Tables[0].Rows[0]["hasSpecialRights"]));
                    Session["ReportsBasedOn"] = (Convert.ToString(dsUserGroupName.Tables[0].Rows[0]["ReportsBasedOn"]));
                    Session["IndividualUsers"] = (Convert.ToString(dsUserGroupName.Tables[0].Rows[0]["IndividualUsers"]));
                }

                // The employee's language takes priority over DefaultLanguage. When neither
                // exists, rm, ci, Session_ActiveLanguage and Direction are all left unset.
                if (dsEmployeeLingual.Tables[0].Rows.Count > 0)
                {
                    //Set the session for language selected. Resource file has been
                    //Stored as string for relative path access across the project.

                    source_Language = "Resources." + Convert.ToString(dsEmployeeLingual.Tables[0].Rows[0]["Resource_File_Name"]);

                    // Later pages read the active resource base name from
                    // Session["Session_ActiveLanguage"].
                    Session["Session_ActiveLanguage"] = source_Language;

                    rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));

                    ci = Thread.CurrentThread.CurrentCulture;

                    // Direction is read from the chosen resource file with the current thread
                    // culture, which Page_Load fixed to en-US.
                    Session["Direction"] = rm.GetString("Direction", ci);
                }
                else if (Convert.ToString(ConfigurationManager.AppSettings["DefaultLanguage"]) != "")
                {
                    source_Language = Convert.ToString(ConfigurationManager.AppSettings["DefaultLanguage"]);

                    Session["Session_ActiveLanguage"] = source_Language;

                    rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));

                    ci = Thread.CurrentThread.CurrentCulture;

                    Session["Direction"] = rm.GetString("Direction", ci);
                }

                // flag starts out true, and each license check in
                // GetShiftSettingAndLicEmployeeCountDetails can turn it false.
                flag = true;
                // The renewal attempt runs only for employee id "1" whose group name is exactly
                // "SuperAdmin". It happens before the license validation, so a renewed file is in
                // place when that validation reads the folder.
                if (Convert.ToString(Session["EmpAutoID"]) == "1" && Convert.ToString(Session["UserGroupName"]) == "SuperAdmin")
                {
                    GetSetLicenseDetailse();
                }
                // Errors from the license step are swallowed here. Redirects inside it still end
                // the request, because the ThreadAbortException is re-raised after this catch.
                try
                {
                    GetShiftSettingAndLicEmployeeCountDetails();
                }
                catch (Exception)
                {
                }

            }


        }
        catch (Exception exp)
        {
            // Any other failure during the login writes the full exception text into the page
            // instead of redirecting.
            Response.Write(exp.ToString());
        }
    }

    /// <summary>
    /// Decrypts the stored expiry date and measures the whole days left; TimeSpan.Days drops the
    /// partial day. Example: 5 days and 23 hours left gives 5, which triggers renewal, while 6 days
    /// does not. A license that has already expired gives a negative value and also qualifies.
    /// </summary>
    private void GetSetLicenseDetailse()
    {
        DataSet dsExpiry = new DataSet();
        dsExpiry = objLicense.SelectLicenseExpiryDate();
        if (dsExpiry.Tables.Count > 0 && dsExpiry.Tables[0].Rows.Count > 0)
        {

            string lExpirydate = string.Empty;
            lExpirydate = Common.Encryption.Decrypt(Convert.ToString(dsExpiry.Tables[0].Rows[0]["expirydate"]), "");
            TimeSpan t = Convert.ToDateTime(lExpirydate) - DateTime.Now;
            int t_Days = t.Days;
            if (t_Days <= 5)
            {
                // GetIsNetworkAvailable only reports whether some interface is up. It does not
                // prove that the service can be reached, so a failure in the service call surfaces
                // as an exception to the caller.
                bool isConnected = NetworkInterface.GetIsNetworkAvailable();
                if (isConnected)
                {
                    Int64 requestID = 0;
                    DataSet dsrequestID = new DataSet();
                    dsrequestID = objLicense.SelectLicenseRequestIDReactivation();
                    if (dsrequestID.Tables.Count > 0 && dsrequestID.Tables[0].Rows.Count > 0)
                    {
                        requestID = Convert.ToInt64(dsrequestID.Tables[0].Rows[0]["RequestID"]);

                        // A renewal is requested only for a positive request id. Convert.ToInt16
                        // throws OverflowException for ids above 32767.
                        if (requestID > 0)
                        {
                            DataSet dsLicenseActivate = new DataSet();
                            dsLicenseActivate = Objservices.LicenseActivate(Convert.ToInt16(requestID), true);
                            if (dsLicenseActivate.Tables.Count > 0 && dsLicenseActivate.Tables[0].Rows.Count > 0)
                            {

                                string encryptData = Convert.ToString(dsLicenseActivate.Tables[0].Rows[0]["EncryptData"]);
                                string ToMailID = Convert.ToString(dsLicenseActivate.Tables[0].Rows[0]["ToMailID"]);
                                string CCMailID = Convert.ToString(dsLicenseActivate.Tables[0].Rows[0]["CCMailID"]);
                                string CustomerName = Convert.ToString(dsLicenseActivate.Tables[0].Rows[0]["CustName"]);
                                string VersionType = Convert.ToString(dsLicenseActivate.Tables[0].Rows[0]["VersionType"]);
                                string filename = Convert.ToString(dsLicenseActivate.Tables[0].Rows[0]["FileNames"]);
                                string EmployeeEmail = Convert.ToString(dsLicenseActivate.Tables[0].Rows[0]["EmployeeEmail"]);

                                // An empty EncryptData means no file is written and the request
                                // record is left as it was.
                                if (encryptData != "")
                                {
                                    // Any earlier file with the same name is deleted first. The
                                    // append-mode writer therefore produces a file holding only
                                    // the new text plus a line break.
                                    string path = Convert.ToString(Server.MapPath("~\\LicenseFile"));
                                    string finalpath = path + "\\" + filename;
                                    FileInfo finfo = new FileInfo(finalpath);
                                    if (finfo.Exists)
                                    {
                                        finfo.Delete();
                                    }

                                    System.IO.StreamWriter sw = new System.IO.StreamWriter(path + "\\" + filename, true);
                                    sw.WriteLine(encryptData);
                                    sw.Close();
                                    // InsertDetails reads this file back, so the writer has to be
                                    // closed before the call.
                                    InsertDetails(CustomerName, VersionType, ToMailID, CCMailID, filename, EmployeeEmail);

                                    // The request's response details are updated with false only
                                    // after InsertDetails has returned.
                                    objLicense.UpdateResponseDetails(requestID, Convert.ToBoolean(false));

                                }
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Copies the week and month boundaries from the shift settings into Session, then validates
    /// the license according to the LicenseKey setting. Only the "LicenseFile" mode has any code.
    /// The two dongle modes leave flag as it is and never redirect.
    /// </summary>
    private void GetShiftSettingAndLicEmployeeCountDetails()
    {

        //Shift Setting Details
        DataSet dsShiftSetting = new DataSet();
        NodeLocking clsNodeLocking = new NodeLocking();
        dsShiftSetting = objShiftSettingsEventData.GetShiftSettings();
        if (dsShiftSetting != null)
        {
            if (dsShiftSetting.Tables.Count > 0)
            {
                if (dsShiftSetting.Tables[0].Rows.Count > 0)
                {
                    Session["WeekStartDay"] = Convert.ToString(dsShiftSetting.Tables[0].Rows[0]["CumulativeWeekStartDay"]);
                    Session["WeekEndDay"] = Convert.ToString(dsShiftSetting.Tables[0].Rows[0]["CumulativeWeekEndDay"]);
                    Session["MonthStartDay"] = Convert.ToString(dsShiftSetting.Tables[0].Rows[0]["MonthStartDay"]);
                    Session["MonthEndDay"] = Convert.ToString(dsShiftSetting.Tables[0].Rows[0]["MonthEndDay"]);

                }
            }
        }

        string TimecheckKinds = Convert.ToString(ConfigurationManager.AppSettings["LicenseKey"]);

        if (TimecheckKinds == "LicenseFile")
        {
            // The file used is the last entry that Directory.GetFiles returns for *.lic. With a
            // single license file, that file is the one read.
            string[] filePaths = Directory.GetFiles(Server.MapPath("LicenseFile"), "*.lic");

            int intCount = filePaths.Length;

            if (intCount > 0)
            {
                string strFile = Convert.ToString(filePaths[intCount - 1]);

                FileStream fs = new FileStream(strFile, FileMode.Open);
                StreamReader reader = new StreamReader(fs);

                string str = reader.ReadToEnd();

                reader.Close();
                fs.Close();

                string result = string.Empty;
                // A file that cannot be decrypted produces a localized alert, sets flag to false
                // and returns with no redirect. The alert text comes from rm, which
                // DomainloginCheckUser must have set.
                try { result = Common.Encryption.Decrypt(str, ""); }
                catch
                {
                    string LicStrScript = "<script language='javascript' type='text/javascript'>";
                    LicStrScript = LicStrScript + "alert('" + rm.GetString("Alert_Licenseinformationarenotcorrect", ci) + "');";
                    LicStrScript = LicStrScript + " </script>";
                    RegisterStartupScript("AlertLicInfoNotCorrect", LicStrScript);
                    flag = false;
                    return;
                }

                // The decrypted text is split on '#'. Part 0 is a comma list of nine header
                // fields: index 1 is the edition, 5 the network address and 7 the expiry date.
                // Every later part is a '*'-separated list of pages, and each page is itself a
                // comma list whose index 3 is "1" for an enabled page.
                string[] arrStrModule = result.Split('#');

                string strModules = Convert.ToString(arrStrModule[0]);

                string[] LicFirstPartDetails = strModules.Split(',');

                string strEditionType = Convert.ToString(LicFirstPartDetails[0]);

                string lstrEdition = Convert.ToString(LicFirstPartDetails[1]);

                Session["Edition"] = lstrEdition;

                // Edition "1" maps to Standard and "2" to Express. Any other value, including an
                // empty one, maps to Enterprise.
                if (lstrEdition == "1")
                {
                    Session["Demo"] = "Standard";
                }
                else if (lstrEdition == "2")
                {
                    Session["Demo"] = "Express";
                }

                else
                {
                    Session["Demo"] = "Enterprise";
                }

                string lblCustomerId = Convert.ToString(LicFirstPartDetails[2]);
                string lblPackageId = Convert.ToString(LicFirstPartDetails[3]);
                string lblNoOfConcurrentUser = Convert.ToString(LicFirstPartDetails[4]);
                string strMACAddress = Convert.ToString(LicFirstPartDetails[5]);
                string strLicenseGenerationDate = Convert.ToString(LicFirstPartDetails[6]);
                string strExpiryDate = Convert.ToString(LicFirstPartDetails[7]);
                string lstrEmployeeLimit = Convert.ToString(LicFirstPartDetails[8]);

                DateTime dtExpiry = Convert.ToDateTime(strExpiryDate);

                // The address in the license must equal the string VerifyMACAddress returns for
                // it. On a mismatch, a scheduled-report request is passed to the report viewer and
                // every other request goes to TA_UI_Valid.aspx, with sLicNotSupport set.
                string LicMACAddress = clsNodeLocking.VerifyMACAddress(strMACAddress);

                if (strMACAddress != LicMACAddress)
                {
                    Session["sLicNotSupport"] = "1";

                    if (Request.QueryString["ScheduleId"] != null)
                    {
                        Response.Redirect("Reports/TA_UI_Report_ReportViewer.aspx?" + Convert.ToString(Request.QueryString));
                    }
                    else//For Normal Login                    
                    {
                        Response.Redirect("TA_UI_Valid.aspx");
                    }

                    return;
                }
                Licensing clsLicensing = new Licensing();

                // This machine's first non-empty adapter address is encrypted with the same
                // routine the protection table was filled with, and serves as that table's lookup
                // key. A different adapter order or a changed card therefore finds no row.
                string lstrClientMACAddress = GetMACAddress();

                lstrClientMACAddress = Common.Encryption.Encrypt(lstrClientMACAddress, "");

                DataSet dsdetails = new DataSet();
                dsdetails = clsLicensing.SelectFromProtectionTable(lstrClientMACAddress);
                string StrScript = "";
                if (dsdetails != null)
                {
                    if (dsdetails.Tables.Count > 0)
                    {
                        if (dsdetails.Tables[0].Rows.Count > 0)
                        {
                            string custmerId = Convert.ToString(dsdetails.Tables[0].Rows[0]["CustomerId"]);
                            custmerId = Common.Encryption.Decrypt(custmerId, "");

                            string packageId = Convert.ToString(dsdetails.Tables[0].Rows[0]["PackageId"]);
                            packageId = Common.Encryption.Decrypt(packageId, "");

                            string packageVersion = Convert.ToString(dsdetails.Tables[0].Rows[0]["PackageVersion"]);
                            packageVersion = Common.Encryption.Decrypt(packageVersion, "");


                            string concurrentUser = Convert.ToString(dsdetails.Tables[0].Rows[0]["NoOfConcurrentUser"]);
                            concurrentUser = Common.Encryption.Decrypt(concurrentUser, "");

                            string employeeCount = Convert.ToString(dsdetails.Tables[0].Rows[0]["NoOfEmployee"]);
                            employeeCount = Common.Encryption.Decrypt(employeeCount, "");

                            string terminalCount = Convert.ToString(dsdetails.Tables[0].Rows[0]["NoOfTerminal"]);
                            terminalCount = Common.Encryption.Decrypt(terminalCount, "");

                            string systemMACAddress = Convert.ToString(dsdetails.Tables[0].Rows[0]["MACAddress"]);
                            systemMACAddress = Common.Encryption.Decrypt(systemMACAddress, "");


                            string generationDate = Convert.ToString(dsdetails.Tables[0].Rows[0]["LicenseGenerationDate"]);
                            generationDate = Common.Encryption.Decrypt(generationDate, "");


                            string expiryDate = Convert.ToString(dsdetails.Tables[0].Rows[0]["ExpiryDate"]);
                            expiryDate = Common.Encryption.Decrypt(expiryDate, "");
                            DateTime lblExpiryDate = Convert.ToDateTime(expiryDate);

                            string strMode = LicMACAddress;

                            // For the three listed address values, the decrypted protection fields
                            // are replaced with the license file's own header fields. The
                            // comparison below then succeeds for those machines.
                            if (Convert.ToString(strMode) == "1A153492A74B" || Convert.ToString(strMode) == "00155D123773" || Convert.ToString(strMode) == "ECA86BFF8FBB")
                            {
                                custmerId = strEditionType;
                                packageId = lstrEdition;
                                packageVersion = lblCustomerId;
                                concurrentUser = lblPackageId;
                                employeeCount = lblNoOfConcurrentUser;
                                systemMACAddress = strMACAddress;
                                lblExpiryDate = dtExpiry;
                                generationDate = strLicenseGenerationDate;
                                terminalCount = lstrEmployeeLimit;
                            }

                            // Each decrypted protection field must equal a header field by
                            // position. CustomerId pairs with header[0], PackageId with [1],
                            // PackageVersion with [2], NoOfConcurrentUser with [3], NoOfEmployee
                            // with [4], MACAddress with [5], the generation date with [6], the
                            // expiry with [7] and NoOfTerminal with [8].
                            if (custmerId == strEditionType && packageId == lstrEdition && packageVersion == lblCustomerId && concurrentUser == lblPackageId
                                && employeeCount == lblNoOfConcurrentUser && systemMACAddress == strMACAddress && lblExpiryDate == dtExpiry && generationDate == strLicenseGenerationDate && terminalCount == lstrEmployeeLimit)
                            {
                                DemoVersion objDemo = new DemoVersion();
                                // Enabled pages are counted across every part after the first.
                                // Example: 40 entries have index 3 equal to "1", and
                                // LicenseModuleCheck returns 42. Since 42 is greater than 40,
                                // sModuleExceeds is set and the user is sent to TA_UI_Valid.aspx.
                                int intLicenseModuleCount = objDemo.LicenseModuleCheck();

                                int tttCount = 0;

                                for (int i = 0; i < arrStrModule.Length; i++)
                                {
                                    if (i > 0)
                                    {
                                        string strSinglePageList = Convert.ToString(arrStrModule[i]);

                                        string[] arrSinglePage = strSinglePageList.Split('*');

                                        foreach (string arrStr in arrSinglePage)
                                        {
                                            string lstrpageList = Convert.ToString(arrStr);

                                            string[] LicDetails = lstrpageList.Split(',');

                                            if (Convert.ToString(LicDetails[3]) == "1")
                                            {
                                                tttCount += 1;
                                            }
                                        }
                                    }
                                }

                                if (intLicenseModuleCount > tttCount)
                                {
                                    Session["sModuleExceeds"] = "1";
                                    Response.Redirect("TA_UI_Valid.aspx");
                                }
                                else
                                {
                                    flag = true;
                                }


                                bool employeeStatus = false;

                                // The employee limit comes from the decrypted NoOfEmployee, and
                                // Convert.ToInt32 throws if that value is not numeric. The
                                // activation call and Session["ActiveEmployee"] both run before
                                // the result of the creation check is acted on.
                                int licEmployeeCount = Convert.ToInt32(employeeCount);

                                employeeStatus = objDemo.LoginCheckEmployeeCreation("License", licEmployeeCount);
                                clsLicensing.ActivateEmployeeBasedOnLicence(Convert.ToString(licEmployeeCount));
                                Session["ActiveEmployee"] = Convert.ToString(licEmployeeCount);

                                if (employeeStatus == true)
                                {
                                    flag = true;
                                }
                                else
                                {
                                    Session["sEmployeeAllow"] = "0";
                                    Response.Redirect("TA_UI_Valid.aspx");
                                }

                                DateTime todayDate;
                                int anyDay = Convert.ToInt32(terminalCount);
                                // Removes the time of day from the expiry. 14:30:15 on the expiry
                                // day becomes midnight of that day, and today is reduced to
                                // midnight through the en-US short-date round-trip. Example:
                                // expiry three days ahead gives 3 and the login continues, while a
                                // past expiry goes to the license upload page.
                                DateTime HardLY = lblExpiryDate.AddHours(-lblExpiryDate.Hour);
                                HardLY = HardLY.AddMinutes(-lblExpiryDate.Minute);
                                lblExpiryDate = HardLY.AddSeconds(-lblExpiryDate.Second);

                                todayDate = System.DateTime.Now;
                                DateTime todayDate1 = DateTime.Parse(todayDate.ToShortDateString());

                                TimeSpan days = lblExpiryDate - todayDate1;

                                Session["sExpiryDays"] = days.Days;

                                // The expiry is formatted with the stored MDateFormat and then
                                // passed through DateConvertion before it is stored for display.
                                Session["sExpiryDate"] = objCommon.DateConvertion((Convert.ToString(Session["MDateFormat"])), (lblExpiryDate).ToString(Convert.ToString(Session["MDateFormat"])));

                                if (days.Days <= 5 && days.Days >= 0)
                                {
                                    flag = true;
                                }
                                else if (days.Days < 0)
                                {
                                    Response.Redirect("TA_UI_LicenseFileUpload.aspx");
                                }
                                else
                                {
                                    flag = true;
                                }
                                ipAddress = Convert.ToString(Request.ServerVariables["REMOTE_ADDR"]);
                                string HostName = Dns.GetHostName();
                                IPHostEntry Host = Dns.GetHostByName(HostName);

                                userId = Convert.ToString(Session["EmployeeId"]);
                                DateTime inTime = System.DateTime.Now;

                                IPAddress[] addrs = Host.AddressList;

                                // A cookie named "a" carries the ASP.NET session id to the
                                // browser.
                                string cookieName = "a";
                                session_Id = Convert.ToString(Session.SessionID);
                                HttpCookie sess = new HttpCookie(cookieName, session_Id);
                                Response.Cookies.Add(sess);

                                // Active sessions are Cache entries keyed by upper-cased login
                                // name. Cache.Count counts every item, minus one when
                                // ActiveYearSetting is present, so cnt is the number of other
                                // entries. Example: ActiveYearSetting plus two user entries gives
                                // 3 - 1 = 2.
                                int cnt = HttpContext.Current.Cache.Count;
                                var activeYear = Convert.ToString(Cache["ActiveYearSetting"]);

                                if (activeYear != null && activeYear != string.Empty)
                                {
                                    cnt = cnt - 1;
                                }

                                // When other entries exist and IsDomain is "0", processed()
                                // replaces this user's existing entry and redirects. If the user
                                // has no entry, it returns at once and the code below registers a
                                // new one.
                                if (cnt != 0 && Convert.ToString(Session["IsDomain"]) == "0")
                                {
                                    processed();

                                    cnt = 0;
                                }
                                if (cnt == 0)
                                {
                                    var cache = Convert.ToString(Cache[userId.ToUpper()]);

                                    if (cache == null || cache == string.Empty)
                                    {
                                        // TimeSpan(days, hours, minutes, seconds, ms) puts
                                        // Session.Timeout into the minutes slot. With a timeout of
                                        // 20, the entry expires after 20 minutes without access.
                                        // NotRemovable keeps the cache from evicting it under
                                        // memory pressure.
                                        TimeSpan timeout = new TimeSpan(0, 0, HttpContext.Current.Session.Timeout, 0, 0);

                                        string inserttimeout1 = string.Empty;

                                        // The stored value is "ip,loginTime,sessionId".
                                        // processed() and ConcurrentUserUpdation only test whether
                                        // it is empty.
                                        inserttimeout1 = System.Convert.ToString(ipAddress) + "," + inTime + "," + session_Id;

                                        HttpContext.Current.Cache.Insert(userId.ToUpper(), inserttimeout1, null,

                                         System.DateTime.MaxValue, timeout, System.Web.Caching.CacheItemPriority.NotRemovable,

                                         null);

                                        Session["cUserName"] = userId.ToUpper();

                                        flag = true;
                                    }
                                }

                                flag = true;

                            }
                            else
                            {
                                // A failed comparison shows a localized alert. For EmployeeId
                                // "admin", in any letter case, the script also navigates to
                                // TA_UI_Valid.aspx. Other users get the alert only.
                                if (Convert.ToString(Session["EmployeeId"]).ToLower() == "admin")
                                {
                                    StrScript = "<script language='javascript' type='text/javascript'>";
                                    StrScript = StrScript + "alert('" + rm.GetString("Alert_PleaseUpdateLicense", ci) + "');";
                                    StrScript = StrScript + "location.href='TA_UI_Valid.aspx';";
                                    StrScript = StrScript + " </script>";
                                    RegisterStartupScript("licenseUptScript1", StrScript);
                                    flag = false;
                                }
                                else
                                {
                                    StrScript = "<script language='javascript' type='text/javascript'>";
                                    StrScript = StrScript + "alert('" + rm.GetString("Alert_ContactAdministrator", ci) + "');";
                                    StrScript = StrScript + " </script>";
                                    RegisterStartupScript("licenseUptScript2", StrScript);
                                    flag = false;
                                }
                            }

                        }
                        else
                        {
                            // No protection row for this machine's address produces the same two
                            // alerts as a mismatch.
                            if (Convert.ToString(Session["EmployeeId"]).ToLower() == "admin")
                            {
                                StrScript = "<script language='javascript' type='text/javascript'>";
                                StrScript = StrScript + "alert('" + rm.GetString("Alert_PleaseUpdateLicense", ci) + "');";
                                StrScript = StrScript + "location.href='TA_UI_Valid.aspx';";
                                StrScript = StrScript + " </script>";
                                RegisterStartupScript("licenseUptScript3", StrScript);
                                flag = false;
                            }
                            else
                            {
                                StrScript = "<script language='javascript' type='text/javascript'>";
                                StrScript = StrScript + "alert('" + rm.GetString("Alert_ContactAdministrator", ci) + "');";
                                StrScript = StrScript + " </script>";
                                RegisterStartupScript("licenseUptScript4", StrScript);
                                flag = false;
                            }

                        }
                    }
                }
                else
                {
                    flag = false;
                }



                // Only a fully passed check records the previous login and logout times for
                // display, then stamps the new login time.
                if (flag == true)
                {
                    DataSet dsGetLastLogin = new DataSet();
                    dsGetLastLogin = ObjEmployeeEventData.GetLastLoginTime(Convert.ToString(Session["EmployeeId"]));

                    string lastLoggedInTime = string.Empty;
                    string lastLoggedOutTime = string.Empty;

                    if (dsGetLastLogin.Tables[0].Rows.Count > 0)
                    {
                        if (dsGetLastLogin.Tables[0].Rows[0]["LastLoginTime"] != DBNull.Value)
                        {
                            lastLoggedInTime = Convert.ToString(dsGetLastLogin.Tables[0].Rows[0]["LastLoginTime"]);
                        }
                        if (dsGetLastLogin.Tables[0].Rows[0]["LastLogoutTime"] != DBNull.Value)
                        {
                            lastLoggedOutTime = Convert.ToString(dsGetLastLogin.Tables[0].Rows[0]["LastLogoutTime"]);
                        }
                    }

                    Session["LastLoginTime"] = lastLoggedInTime;
                    Session["LastLogoutTime"] = lastLoggedOutTime;

                    try
                    {
                        ObjEmployeeEventData.InsertUpdateLastLogin(Convert.ToString(Session["EmployeeId"]));
                    }
                    catch (Exception ex)
                    {
                        Response.Write(ex.ToString());
                    }

                    // Group attributes are read again from SelectGroupName when the user has a
                    // group, overwriting the values loaded from the leave module.
                    if (ds_UserName.Tables[0].Rows[0]["UserGroup_Id"] != System.DBNull.Value)
                    {
                        DataSet dsGroupName = new DataSet();
                        dsGroupName = objCommon.SelectGroupName(Convert.ToInt32(ds_UserName.Tables[0].Rows[0]["UserGroup_Id"]));
                        if (dsGroupName != null)
                        {
                            if (dsGroupName.Tables.Count > 0)
                            {
                                if (dsGroupName.Tables[0].Rows.Count > 0)
                                {
                                    Session["UserGroupName"] = Convert.ToString(dsGroupName.Tables[0].Rows[0]["groupName"]);
                                    Session["HasSpecialRights"] = (Convert.ToString(dsGroupName.Tables[0].Rows[0]["hasSpecialRights"]));
                                    Session["ReportsBasedOn"] = (Convert.ToString(dsGroupName.Tables[0].Rows[0]["ReportsBasedOn"]));
                                    Session["IndividualUsers"] = (Convert.ToString(dsGroupName.Tables[0].Rows[0]["IndividualUsers"]));
                                }
                            }
                        }
                    }

                    Session["ApplnMode"] = "True";

                    // A scheduled-report request goes to the report viewer with its whole query
                    // string. Redirect(url, false) lets the page finish instead of aborting. A
                    // normal login goes to Landing.aspx for editions "1" and "2", and to
                    // DashBoard.aspx for any other edition.
                    if (Request.QueryString["ScheduleId"] != null)
                    {

                        string QueryString = "Reports/TA_UI_Report_ReportViewer.aspx?" + Convert.ToString(Request.QueryString);
                        Response.Redirect(QueryString, false);

                    }
                    else//For Normal Login                    
                    {
                        if (Convert.ToString(Session["Edition"]) == "1" || Convert.ToString(Session["Edition"]) == "2")
                        {
                            Response.Redirect("Landing.aspx");
                        }

                        else { Response.Redirect("DashBoard.aspx"); }

                    }



                }


            }
            else
            {
                // With no .lic file at all, the edition becomes "0" and ApplnMode "False". The
                // user is then redirected without any further license checks.
                Session["Edition"] = "0";
                Session["ApplnMode"] = "False";

                if (Request.QueryString["ScheduleId"] != null)
                {

                    string QueryString = "Reports/TA_UI_Report_ReportViewer.aspx?" + Convert.ToString(Request.QueryString);
                    Response.Redirect(QueryString, false);

                }
                else//For Normal Login                    
                {
                    Response.Redirect("TA_UI_Valid.aspx");
                }
            }
        }
        else if (TimecheckKinds == "UniKeyDongle")
        {

        }
        else if (TimecheckKinds == "HaspDongle")
        {

        }

    }


    /// <summary>
    /// Single quotes become spaces and CR/LF are removed, so the text stays inside one JavaScript
    /// string literal. Example: "Can't connect\r\n" becomes "Can t connect". A second script
    /// registered under the "setScript" key in the same request is ignored.
    /// </summary>
    private void Message(string messageContent)
    {
        string strScript = "<script language='javascript' type='text/javascript'>";
        strScript = strScript + "alert('" + messageContent.Replace("'", " ").Replace("\n", "").Replace("\r", "") + "');";

        strScript = strScript + " </script>";
        RegisterStartupScript("setScript", strScript);
    }

    /// <summary>
    /// Only the message is cleaned. ToPage is inserted as given, so it must not contain a single
    /// quote.
    /// </summary>
    private void MessageWithRedirect(string messageContent, string ToPage)
    {
        string strScript = "<script language='javascript' type='text/javascript'>";
        strScript = strScript + "alert('" + messageContent.Replace("'", " ").Replace("\n", "").Replace("\r", "") + "');";
        strScript = strScript + "location.href='" + ToPage + "';";
        strScript = strScript + " </script>";
        RegisterStartupScript("setScript", strScript);


    }

    /// <summary>
    /// Acts only when the user already has a Cache entry. In that case it records a logout for the
    /// old session, removes the entry and inserts a new one holding this request's address, time
    /// and session id. It then reloads the login times and group data and redirects. With no entry
    /// it returns without changing anything.
    /// </summary>
    private void processed()
    {

        if (Session["EmployeeId"] != null)
        {
            if (Convert.ToString(Session["EmployeeId"]) != "")
            {

                var cache = Convert.ToString(Cache[Convert.ToString(Session["EmployeeId"]).ToUpper()]);

                if (cache != null && cache != string.Empty)
                {
                    ObjEmployeeEventData.InsertUpdateLastLogout(Convert.ToString(Session["EmployeeId"]));
                    HttpContext.Current.Cache.Remove(Convert.ToString(Session["EmployeeId"]).ToUpper());
                }
                else
                {
                    return;
                }
                ipAddress = Convert.ToString(Request.ServerVariables["REMOTE_ADDR"]);
                DateTime inTime = System.DateTime.Now;

                TimeSpan timeout = new TimeSpan(0, 0, HttpContext.Current.Session.Timeout, 0, 0);

                string inserttimeout1 = string.Empty;

                userId = Convert.ToString(Session["EmployeeId"]);
                inserttimeout1 = System.Convert.ToString(ipAddress) + "," + inTime + "," + System.Convert.ToString(Session.SessionID);

                HttpContext.Current.Cache.Insert(userId.ToUpper(), inserttimeout1, null,

                 System.DateTime.MaxValue, timeout, System.Web.Caching.CacheItemPriority.NotRemovable,

                 null);

                Session["cUserName"] = userId.ToUpper();

                DataSet dsGetLastLogin = new DataSet();
                dsGetLastLogin = ObjEmployeeEventData.GetLastLoginTime(userId);

                string lastLoggedInTime = string.Empty;
                string lastLoggedOutTime = string.Empty;

                if (dsGetLastLogin.Tables[0].Rows.Count > 0)
                {
                    if (dsGetLastLogin.Tables[0].Rows[0]["LastLoginTime"] != DBNull.Value)
                    {
                        lastLoggedInTime = Convert.ToString(dsGetLastLogin.Tables[0].Rows[0]["LastLoginTime"]);
                    }
                    if (dsGetLastLogin.Tables[0].Rows[0]["LastLogoutTime"] != DBNull.Value)
                    {
                        lastLoggedOutTime = Convert.ToString(dsGetLastLogin.Tables[0].Rows[0]["LastLogoutTime"]);
                    }
                }

                Session["LastLoginTime"] = lastLoggedInTime;
                Session["LastLogoutTime"] = lastLoggedOutTime;

                ObjEmployeeEventData.InsertUpdateLastLogin(userId);

                Session["ApplnMode"] = "True";
                cls_Common clsCommon = new cls_Common();
                DataSet dsUserGroup = new DataSet();
                dsUserGroup = clsCommon.SelectGroupName(Convert.ToInt32(Session["userGroup_Id"]));
                if (dsUserGroup != null)
                {
                    if (dsUserGroup.Tables.Count > 0)
                    {
                        if (dsUserGroup.Tables[0].Rows.Count > 0)
                        {
                            Session["UserGroupName"] = Convert.ToString(dsUserGroup.Tables[0].Rows[0]["groupName"]);
                            Session["HasSpecialRights"] = (Convert.ToString(dsUserGroup.Tables[0].Rows[0]["hasSpecialRights"]));
                            Session["ReportsBasedOn"] = (Convert.ToString(dsUserGroup.Tables[0].Rows[0]["ReportsBasedOn"]));
                            Session["IndividualUsers"] = (Convert.ToString(dsUserGroup.Tables[0].Rows[0]["IndividualUsers"]));
                        }
                    }
                }


                // For a normal login the redirect aborts the request, so the caller's remaining
                // steps do not run. For a scheduled report, Redirect(url, false) returns and the
                // caller carries on.
                if (Request.QueryString["ScheduleId"] != null)
                {

                    string QueryString = "Reports/TA_UI_Report_ReportViewer.aspx?" + Convert.ToString(Request.QueryString);
                    Response.Redirect(QueryString, false);

                }
                else//For Normal Login                    
                {
                    if (Convert.ToString(Session["Edition"]) == "1" || Convert.ToString(Session["Edition"]) == "2")
                    {
                        Response.Redirect("Landing.aspx");
                    }

                    else { Response.Redirect("DashBoard.aspx"); }

                }


            }
        }
    }

    /// <summary>
    /// Reads back the license file just written by GetSetLicenseDetailse and continues only if
    /// header field 5 equals this machine's adapter address. It then either handles a pending
    /// forwarded result, or replaces every other .lic file and loads the header into the protection
    /// table and the enabled pages into the page table. After that it adjusts default grades or
    /// rights and logs users out.
    /// </summary>
    public void InsertDetails(string CustomerName, string VersionType, string ToMailID, string CCmailID, string filename, string EmployeeEmail)
    {

       
        bool ChkLicense = false;
        string finalpath = string.Empty;

        string path = Convert.ToString(Server.MapPath("~\\LicenseFile"));
        FileInfo finfo = new FileInfo(path + "\\" + filename);

        string TimecheckKinds = Convert.ToString(ConfigurationManager.AppSettings["LicenseKey"]);

        if (TimecheckKinds == "LicenseFile")
        {
            finalpath = path + "\\" + filename;

            FileStream fs = new FileStream(finalpath, FileMode.Open);
            StreamReader reader = new StreamReader(fs);

            string str = reader.ReadToEnd();

            reader.Close();
            fs.Close();


            // The file is decrypted here without a catch, so a corrupt file throws straight back
            // to GetSetLicenseDetailse and on to its caller.
            string result = Common.Encryption.Decrypt(str, "");


            string[] arrStrModule = result.Split('#');

            string strModules = Convert.ToString(arrStrModule[0]);

            string[] LicFirstPartDetails = strModules.Split(',');

            string LicMACAddress = Convert.ToString(LicFirstPartDetails[5]);

            string clientMACAddress = GetMACAddress();

            // The comparison uses the raw address from GetMACAddress: uppercase hex with no
            // separators, such as 001A2B3C4D5E. Any mismatch returns without storing anything.
            if (LicMACAddress != clientMACAddress) { return; }

            string ipAddress = Convert.ToString(LicFirstPartDetails[0]);
            string strEdition = Convert.ToString(LicFirstPartDetails[1]);
            string customerId = Convert.ToString(LicFirstPartDetails[2]);
            string packageId = Convert.ToString(LicFirstPartDetails[3]);
            string noOfCUser = Convert.ToString(LicFirstPartDetails[4]);
            string licGenartionDate = Convert.ToString(LicFirstPartDetails[6]);
            string expiryDate = Convert.ToString(LicFirstPartDetails[7]);
            string noOfTerminals = Convert.ToString(LicFirstPartDetails[8]);

            int res = 0;

            // For edition "1" with a pending forwarded record whose Result is non-empty, the new
            // file is deleted. CheckDemo and ConcurrentUserUpdation then decide whether the login
            // is refreshed and the user sent to Landing.aspx. Either way Result is shown as an
            // alert, and the protection table is not touched.
            if (Convert.ToString(LicFirstPartDetails[1]) == "1")
            {
                DataSet dsstatus = new DataSet();
                dsstatus = objLicense.SelectLICPendingForwardedRecords();
                if (dsstatus.Tables[0].Rows.Count > 0)
                {
                    string strRes = string.Empty;
                    strRes = Convert.ToString(dsstatus.Tables[0].Rows[0]["Result"]);

                    if (strRes != string.Empty)
                    {
                        string[] filePaths = Directory.GetFiles(Server.MapPath("~\\LicenseFile"), "*.lic");

                        res = filePaths.Length;


                        if (res > 0)
                        {
                            for (int i = 0; i < res; i++)
                            {
                                string dest_fileName = Convert.ToString(filePaths[i]);
                                // Only the file whose path equals finalpath is deleted. Both paths
                                // start from the same MapPath folder, so the just-written file
                                // matches exactly.
                                if (dest_fileName == finalpath)
                                {
                                    FileInfo file = new FileInfo(dest_fileName);
                                    file.Delete();
                                }
                            }
                        }

                        //Demo Expiry Date
                        bool chkDemoExpiry = CheckDemo();

                        // The refresh runs only when CheckDemo reports that today is on or after
                        // the configured date. Otherwise the Result text is the only output.
                        if (chkDemoExpiry == true)
                        {
                            //Concurrent User license count

                            bool chkConcurrent = ConcurrentUserUpdation();

                            // ConcurrentUserUpdation has already registered the Cache entry, or
                            // shown its own alert and returned false, before the login time is
                            // stamped.
                            if (chkConcurrent == true)
                            {
                                //Last Login Time
                                DataSet dsGetLastLogin = new DataSet();
                                dsGetLastLogin = ObjEmployeeEventData.GetLastLoginTime(Convert.ToString(Session["EmployeeId"]));

                                string lastLoggedInTime = string.Empty;
                                string lastLoggedOutTime = string.Empty;

                                if (dsGetLastLogin.Tables[0].Rows.Count > 0)
                                {
                                    if (dsGetLastLogin.Tables[0].Rows[0]["LastLoginTime"] != DBNull.Value)
                                    {
                                        lastLoggedInTime = Convert.ToString(dsGetLastLogin.Tables[0].Rows[0]["LastLoginTime"]);
                                    }
                                    if (dsGetLastLogin.Tables[0].Rows[0]["LastLogoutTime"] != DBNull.Value)
                                    {
                                        lastLoggedOutTime = Convert.ToString(dsGetLastLogin.Tables[0].Rows[0]["LastLogoutTime"]);
                                    }
                                }

                                Session["LastLoginTime"] = lastLoggedInTime;
                                Session["LastLogoutTime"] = lastLoggedOutTime;

                                try
                                {
                                    ObjEmployeeEventData.InsertUpdateLastLogin(Convert.ToString(Session["EmployeeId"]));
                                }
                                catch (Exception ex)
                                {
                                    Response.Write(ex.ToString());
                                }

                                DataSet dsGroupName = new DataSet();
                                dsGroupName = objCommon.SelectGroupName(Convert.ToInt32(Session["userGroup_Id"]));
                                if (dsGroupName != null)
                                {
                                    if (dsGroupName.Tables.Count > 0)
                                    {
                                        if (dsGroupName.Tables[0].Rows.Count > 0)
                                        {
                                            Session["UserGroupName"] = Convert.ToString(dsGroupName.Tables[0].Rows[0]["groupName"]);
                                            Session["HasSpecialRights"] = (Convert.ToString(dsGroupName.Tables[0].Rows[0]["hasSpecialRights"]));
                                            Session["IndividualUsers"] = (Convert.ToString(dsGroupName.Tables[0].Rows[0]["IndividualUsers"]));
                                        }
                                    }
                                }

                                // strRes goes into the alert unchanged, so an apostrophe in the
                                // stored Result ends the script string early.
                                string StrScript = "<script language='javascript' type='text/javascript'>";
                                StrScript = StrScript + "alert('" + strRes + "');";
                                StrScript = StrScript + "location.href='Landing.aspx';";
                                StrScript = StrScript + " </script>";
                                RegisterStartupScript("setScript", StrScript);
                            }

                        }
                        else
                        {
                            string StrScript = "<script language='javascript' type='text/javascript'>";
                            StrScript = StrScript + "alert('" + strRes + "');";
                            StrScript = StrScript + " </script>";
                            RegisterStartupScript("setScript", StrScript);
                        }

                        return;
                    }
                }
            }

            // Every other .lic file is deleted, so the new file is the only one left. ChkLicense
            // records whether any deleted path contained "TA_LIC_SE".
            string[] filePaths2 = Directory.GetFiles(Server.MapPath("~\\LicenseFile"), "*.lic");

            res = filePaths2.Length;

            if (res > 0)
            {
                for (int i = 0; i < res; i++)
                {
                    string dest_fileName = Convert.ToString(filePaths2[i]);
                    if (dest_fileName != finalpath)
                    {
                        if (dest_fileName.Contains("TA_LIC_SE"))
                        {
                            ChkLicense = true;
                        }
                        FileInfo file = new FileInfo(dest_fileName);
                        file.Delete();
                    }
                }
            }

            // Each header field is encrypted before storage. The NoOfEmployee argument receives
            // header[8], and the IP argument receives header[0].
            string lstrIPAddress = Convert.ToString(ipAddress);
            string lstrEncIPAddress = Common.Encryption.Encrypt(lstrIPAddress, "");

            string lstrEdition = Convert.ToString(LicFirstPartDetails[1]);
            string lstrEncEdition = Common.Encryption.Encrypt(lstrEdition, "");

            string lstrCustomerId = Convert.ToString(customerId);
            string lstrEncCustomerId = Common.Encryption.Encrypt(lstrCustomerId, "");

            string lstrPackageId = Convert.ToString(packageId);
            string lstrEncPackageId = Common.Encryption.Encrypt(lstrPackageId, "");

            string lstrNoOfConcurrentUser = Convert.ToString(noOfCUser);
            string lstrEncNoOfConcurrentUser = Common.Encryption.Encrypt(lstrNoOfConcurrentUser, "");

            string lstrNoOfEmployee = Convert.ToString(noOfTerminals);
            string lstrEncNoOfEmployee = Common.Encryption.Encrypt(lstrNoOfEmployee, "");

            string lstrMACAddress = Convert.ToString(LicMACAddress);
            string lstrEncMACAddress = Common.Encryption.Encrypt(lstrMACAddress, "");

            string lstrGenerationDate = Convert.ToString(LicFirstPartDetails[6]);
            string lstrEncGenerationDate = Common.Encryption.Encrypt(lstrGenerationDate, "");

            string lstrExpiryDate = Convert.ToString(expiryDate);
            string lstrEncExpiryDate = Common.Encryption.Encrypt(lstrExpiryDate, "");

            string Others1 = "";
            string Others2 = "";
            string Others3 = "";
            string Others4 = "";
            string Others5 = "";
            string Others6 = "";


            string Modules = string.Empty;

            // An in-memory copy of the page table's columns, filled from the license's enabled
            // pages and bulk-inserted below. ParentIdForSubMenu stays DBNull when its field is
            // empty.
            DataTable dtModule = new DataTable("TA_Tbl_Page");
            DataColumn dtcolumnpageId = new DataColumn("pageId", System.Type.GetType("System.Double"));

            DataColumn dtcolumnDisplayname = new DataColumn("displayName",
                                             System.Type.GetType("System.String"));

            DataColumn dtcolumnPath = new DataColumn("path",
                                             System.Type.GetType("System.String"));

            DataColumn dtcolumnparenId = new DataColumn("parentId",
                                             System.Type.GetType("System.Int32"));

            DataColumn dtcolumnorderBY = new DataColumn("orderBy",
                                             System.Type.GetType("System.Double"));

            DataColumn dtcolumnParIdForSub = new DataColumn("ParentIdForSubMenu",
                                             System.Type.GetType("System.Double"));

            dtModule.Columns.Add(dtcolumnpageId);
            dtModule.Columns.Add(dtcolumnDisplayname);
            dtModule.Columns.Add(dtcolumnPath);
            dtModule.Columns.Add(dtcolumnparenId);
            dtModule.Columns.Add(dtcolumnorderBY);
            dtModule.Columns.Add(dtcolumnParIdForSub);

            string ParentIdDefaultRights = string.Empty;


            string ParentIdForSubMenuRights = string.Empty;

            for (int i = 0; i < arrStrModule.Length; i++)
            {
                if (i > 0)
                {
                    string strSinglePageList = Convert.ToString(arrStrModule[i]);
                    string[] arrSinglePage = strSinglePageList.Split('*');
                    foreach (string arrStr in arrSinglePage)
                    {
                        string lstrpageList = Convert.ToString(arrStr);

                        string[] LicDetails = lstrpageList.Split(',');

                        if (Convert.ToString(LicDetails[3]) == "1")
                        {
                            DataRow MyRow;
                            MyRow = dtModule.NewRow();
                            MyRow.BeginEdit();
                            MyRow["pageId"] = Convert.ToDouble(LicDetails[1]);
                            MyRow["displayName"] = Convert.ToString(LicDetails[4]);
                            MyRow["path"] = Convert.ToString(LicDetails[5]);
                            MyRow["parentId"] = Convert.ToInt32(LicDetails[2]);
                            MyRow["orderBy"] = Convert.ToDouble(LicDetails[6]);
                            if (Convert.ToString(LicDetails[7]) != string.Empty)
                            {
                                MyRow["ParentIdForSubMenu"] = Convert.ToDouble(LicDetails[7]);
                            }
                            MyRow.EndEdit();
                            dtModule.Rows.Add(MyRow);



                            // Pages with a non-zero parent are added to two parallel comma lists:
                            // page id and parent id. Continuing the example, "12" joins
                            // ParentIdDefaultRights and "3" joins ParentIdForSubMenuRights at the
                            // same position.
                            if (Convert.ToString(LicDetails[2]) != "0")
                            {
                                if (ParentIdDefaultRights == string.Empty)
                                {
                                    ParentIdDefaultRights = Convert.ToString(LicDetails[1]);
                                    ParentIdForSubMenuRights = Convert.ToString(LicDetails[2]);
                                }
                                else
                                {
                                    ParentIdDefaultRights = ParentIdDefaultRights + "," + Convert.ToString(LicDetails[1]);
                                    ParentIdForSubMenuRights = ParentIdForSubMenuRights + "," + Convert.ToString(LicDetails[2]);
                                }
                            }


                        }
                        else
                        {
                            // Entries whose flag is not "1" only have their page id added to the
                            // Modules comma list, which goes to the protection table.
                            if (Modules == string.Empty)
                            {
                                Modules = Convert.ToString(LicDetails[1]);
                            }
                            else
                            {
                                Modules = Modules + "," + Convert.ToString(LicDetails[1]);
                            }
                        }


                    }
                }
            }

            objLicense.InsertIntoProtectionTable(lstrEncIPAddress, lstrEncEdition, lstrEncCustomerId, lstrEncPackageId, lstrEncNoOfConcurrentUser,
                                                             lstrEncNoOfEmployee, lstrEncMACAddress, lstrEncGenerationDate, lstrEncExpiryDate, Others1,
                                                             Others2, Others3, Others4, Others5, Others6, Modules);

            objLicense.InsertIntoTATblPage(dtModule);


            int count = 0;

            // Edition "1" with page 228 missing from the license updates the default grade for the
            // current employee. Otherwise the default rights are updated only when an older
            // TA_LIC_SE file was removed.
            count = objCommon.CheckPageExistsInLicense(228);//To check Grade License

            if (lstrEdition == "1" && count == 0)
            {
                objLicense.UpdateDefaultGradeForSE("SEGrade", 1, Convert.ToInt32(Session["EmpAutoID"]));
            }
            else if (ChkLicense)
            {
                objLicense.UpdateDefaultRights(ParentIdDefaultRights, ParentIdForSubMenuRights, Convert.ToInt32(Session["EmpAutoID"]));

            }

            // LogoutUsers runs after every stored license change, so sessions pick up the new
            // license on their next login.
            Base.BasePage bp = new Base.BasePage();
            bp.LogoutUsers();

        }
        else if (TimecheckKinds == "UniKeyDongle")
        {

        }
        else if (TimecheckKinds == "HaspDongle")
        {

        }
    }

    /// <summary>
    /// Decrypts two appSettings values with the named key and parses the second as a date under the
    /// en-US culture. Returns true when today is on or after that date. Example: yesterday gives
    /// true, tomorrow gives false. The first decrypted value is not used.
    /// </summary>
    private bool CheckDemo()
    {
        var clientLicense = "";

        clientLicense = Convert.ToString(ConfigurationManager.AppSettings["Validate1"]);

        var clientExpiryDate = "";

        clientExpiryDate = Convert.ToString(ConfigurationManager.AppSettings["Validate2"]);

        clientLicense = Cryptographys.Cryptography.Decrypt(clientLicense, "CONFIG_VALIDATION_KEY");
        clientExpiryDate = Cryptographys.Cryptography.Decrypt(clientExpiryDate, "CONFIG_VALIDATION_KEY");
        DateTime lblExpiryDate = DateTime.Parse(clientExpiryDate);

        if (DateTime.Compare(System.DateTime.Now.Date, lblExpiryDate) >= 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }



    /// <summary>
    /// Registers the user in the Cache session list when allowed. With no other entries, a new
    /// entry is inserted and true returned. Otherwise an existing entry for this user blocks the
    /// login with an alert. A user other than admin is also refused once three or more other
    /// entries exist. Example: ActiveYearSetting plus three entries gives 3 and blocks, while two
    /// entries allow the login.
    /// </summary>
    private bool ConcurrentUserUpdation()
    {
        cls_Common clsCommon = new cls_Common();
        string StrScript = "";


        ipAddress = Convert.ToString(Request.ServerVariables["REMOTE_ADDR"]);
        string HostName = Dns.GetHostName();
        IPHostEntry Host = Dns.GetHostByName(HostName);

        userId = Convert.ToString(Session["EmployeeId"]);
        DateTime inTime = System.DateTime.Now;

        IPAddress[] addrs = Host.AddressList;

        session_Id = Convert.ToString(Session.SessionID);

        int cnt = HttpContext.Current.Cache.Count;

        var activeYear = Convert.ToString(Cache["ActiveYearSetting"]);

        if (activeYear != null && activeYear != string.Empty)
        {
            cnt = cnt - 1;
        }

        // When cnt is 0 and an entry for this user already exists, nothing is inserted and the
        // final return still reports true.
        if (cnt == 0)
        {
            var cache = Convert.ToString(Cache[userId.ToUpper()]);

            if (cache == null || cache == string.Empty)
            {
                TimeSpan timeout = new TimeSpan(0, 0, HttpContext.Current.Session.Timeout, 0, 0);

                string inserttimeout1 = string.Empty;

                inserttimeout1 = System.Convert.ToString(ipAddress) + "," + inTime + "," + session_Id;

                HttpContext.Current.Cache.Insert(userId.ToUpper(), inserttimeout1, null,

                 System.DateTime.MaxValue, timeout, System.Web.Caching.CacheItemPriority.NotRemovable,

                 null);

                Session["cUserName"] = userId.ToUpper();

                return true;
            }
        }
        else
        {
            var cache = Convert.ToString(Cache[userId.ToUpper()]);

            // An entry under the same upper-cased name means another session is active. The user
            // gets an alert and false, and the caller skips the refresh.
            if (cache != null && cache != string.Empty)
            {
                StrScript = "<script language='javascript' type='text/javascript'>";
                StrScript = StrScript + "alert('User is currently logged in an another session. If you want kill that session Press Proceed!');";
                StrScript = StrScript + " </script>";
                RegisterStartupScript("licenseUptScript6", StrScript);
                return false;
            }

            int cnt1 = 0;
            cnt1 = HttpContext.Current.Cache.Count;

            var activeYear1 = Convert.ToString(Cache["ActiveYearSetting"]);

            if (activeYear1 != null && activeYear1 != string.Empty)
            {
                cnt1 = cnt1 - 1;
            }
            // The comparison ignores case, so "Admin" is also exempt from the three-session limit.
            if (userId.ToLower() != "admin")
            {
                if (cnt1 >= 3)
                {
                    StrScript = "<script language='javascript' type='text/javascript'>";
                    StrScript = StrScript + "alert('Cannot Login, Maximum No. of Concurrent user count is reached!');";
                    StrScript = StrScript + "location.href='index.aspx';";
                    StrScript = StrScript + " </script>";
                    RegisterStartupScript("licenseUptScript6", StrScript);
                    return false;
                }
            }
            TimeSpan timeout = new TimeSpan(0, 0, HttpContext.Current.Session.Timeout, 0, 0);

            string inserttimeout1 = string.Empty;

            inserttimeout1 = System.Convert.ToString(ipAddress) + "," + inTime + "," + session_Id;

            HttpContext.Current.Cache.Insert(userId.ToUpper(), inserttimeout1, null,

                System.DateTime.MaxValue, timeout, System.Web.Caching.CacheItemPriority.NotRemovable,

                null);

            Session["cUserName"] = userId.ToUpper();
            return true;
        }


        return true;
    }

    /// <summary>
    /// Walks the adapters in the order GetAllNetworkInterfaces returns them. An adapter whose
    /// physical address is empty, such as loopback, leaves the result empty and the next adapter is
    /// tried. The first non-empty address is returned as uppercase hex without separators, and an
    /// empty string when there is none.
    /// </summary>
    public String GetMACAddress()
    {
        NetworkInterface[] nics = NetworkInterface.GetAllNetworkInterfaces();

        String sMacAddress = string.Empty;

        foreach (NetworkInterface adapter in nics)
        {
            if (sMacAddress == String.Empty)// only return MAC Address from first card  
            {
                IPInterfaceProperties properties = adapter.GetIPProperties();

                // Later adapters cannot overwrite the value, because the check above runs only
                // while the result is still empty.
                sMacAddress = adapter.GetPhysicalAddress().ToString();
            }
        }
        return sMacAddress;
    }
}
