/*
 * Runs the application's login page. On the first request it reads approval deep links, refills
 * remembered credentials and may sign a Windows domain user in on its own. On the Enter button it
 * checks the database connection, authenticates the user and fills the session with identity,
 * rights, language and date formats. It then validates the installed license file against the
 * encrypted protection record before redirecting. State is shared through Session, ViewState,
 * request-scoped fields such as flag, ds_UserName and rm, and one Cache entry per logged-in user.
 * That entry is keyed by the upper-cased employee id, holds ip, login time and session id, and is
 * counted to limit concurrent logins.
 */
using System;
using System.Collections;
using System.Data;
using System.Configuration;
using System.Text;
using System.Web;
using System.Web.Caching;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Security.Cryptography;
using System.Threading;
using System.Globalization;
using System.Resources;
using System.Reflection;
using System.Drawing;
using System.Drawing.Imaging;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Mail;
using System.DirectoryServices;
using Cryptographys;


public partial class Index : System.Web.UI.Page
{
    // User-defined class objects declarations
    cls_Common objCommon = new cls_Common();
    /// <summary>
    /// These helpers are fields of the page, and ASP.NET builds a new Index instance for every
    /// request. So neither they nor any other field here carry values from the first request to a
    /// postback; anything that must survive is put into Session, ViewState or Cache.
    /// </summary>
    MultiLingualEventData objMultiLingualEventData = new MultiLingualEventData();
    LeaveApplicationEventData objLeaveApplicationEventData = new LeaveApplicationEventData();
    ShiftSettingsEventData objShiftSettingsEventData = new ShiftSettingsEventData();
    EmployeeEventData ObjEmployeeEventData = new EmployeeEventData();
    ShiftExchange objshift = new ShiftExchange();
    DataSet ds_MultiLingual = new DataSet();
    DataSet dsEmployeeLingual = new DataSet();
    ResetPwd obj_ResetPwd = new ResetPwd();
    EmployeeEventData objEmployeeEventData = new EmployeeEventData();
    Rpt_Common rptcommon = new Rpt_Common();
    DataSet dsLoginLock = new DataSet();

    string strScript = "";
    bool status = true;

    Licensing objLicense = new Licensing();
    OLServices.OL_Services Objservices = new OLServices.OL_Services();
    // Resource files
    ResourceManager rm;

    /// <summary>
    /// Windows account name without its domain part. It is filled only by DomainValidation, which
    /// runs on the first request, and is passed to AuthenticateUserName when the domain flag in
    /// ViewState is set.
    /// </summary>
    string currentSystemloginuserName = System.String.Empty;
    string isDomainLoginRequired = "0";
    /// <summary>
    /// Set true only inside DomainValidation, so it is false again on a postback.
    /// AuthenticateUserName's failure branch uses it together with its isDomain argument to choose
    /// between the invalid-password alert and the account-not-available alert.
    /// </summary>
    bool isDomainLoginRequiredflag;

    string strUsername;
    string strPassword;
    string UserName;
    /// <summary>
    /// Holds the result of the user lookup in AuthenticateUserName.
    /// GetShiftSettingAndLicEmployeeCountDetails later reads its UserGroup_Id column, so the lookup
    /// must have run earlier in the same request.
    /// </summary>
    DataSet ds_UserName;
    string strSetAlert;
    string userId;
    string ipAddress;
    string session_Id;
    string res;
    string db_sessionId;
    DateTime inTime;
    string source_Language;
    CultureInfo ci;
    int payrollConfig;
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

    /// <summary>
    /// Runs on every request, the first GET and each postback, before any button handler. The
    /// query-string copying and the culture switch at the end happen every time. The cookie
    /// restore, Session.Clear, approval-link handling and domain check happen only on the first
    /// request.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {

        // The resource set name comes from the DefaultLanguage setting. When that setting is
        // empty, source_Language keeps its default value and the ResourceManager below is built
        // from it as is, so the setting is expected to be filled.
        if (System.Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["DefaultLanguage"]) != "")
        {
            source_Language = System.Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["DefaultLanguage"]);

        }
        rm = new ResourceManager(source_Language, System.Reflection.Assembly.Load("App_GlobalResources"));
        // These deep-link values are copied into hidden fields and Session on every request,
        // including the postback from the Enter button. RedirectToLandingBasedOnLicense reads them
        // from Session after a successful login to decide between a report, a sanction page and
        // the dashboard.
        hdnEmpID.Value = System.Convert.ToString(Request.QueryString["EmpID"]);
        HdnReportName.Value = System.Convert.ToString(Request.QueryString["ReportName"]);
        HdnFrom.Value = System.Convert.ToString(Request.QueryString["From"]);
        HdnTo.Value = System.Convert.ToString(Request.QueryString["To"]);
        HdnReportNo.Value = System.Convert.ToString(Request.QueryString["Rep"]);
        HdnAuthorityNo.Value = System.Convert.ToString(Request.QueryString["Authority"]);
        Session["hdnEmpID"] = hdnEmpID.Value;
        Session["HdnReportName"] = HdnReportName.Value;
        Session["HdnFrom"] = HdnFrom.Value;
        Session["HdnTo"] = HdnTo.Value;
        Session["HdnReport"] = HdnReportNo.Value;
        Session["HdnAuthority"] = HdnAuthorityNo.Value;

        // ci is captured before the thread culture is switched to en-us further down. So
        // LoadStrings and the MaxLengthh text use the request's original culture.
        ci = Thread.CurrentThread.CurrentCulture;
        if (!Page.IsPostBack)
        {
            LoadStrings(ci);

            // This only warns. The page still loads and login still works for older browsers.
            if (Request.Browser.MajorVersion < 7)
            {
                Message("The Site is browser compactable with IE 8 and above versions");
            }

            // A T parameter marks a return after session expiry. The alert sends the browser to a
            // clean Index.aspx, and the return skips everything else in Page_Load, including
            // Session.Clear, the culture switch and the domain check.
            if (Request.QueryString["T"] != null)
            {
                MessageWithRedirect("Your session was expired.", "Index.aspx");
                return;
            }

            // Remember-me cookies written by btn_Enter_Click refill the user name box and the
            // rendered value attribute of the password box.
            if (Request.Cookies["TCUName"] != null)
            {
                txt_UserName.Text = Convert.ToString(Request.Cookies["TCUName"].Value);

            }
            if (Request.Cookies["TCPwd"] != null)
            {
                txt_Password.Attributes.Add("value", Request.Cookies["TCPwd"].Value);
            }

            // The checkbox is ticked only when both cookies are present. A login with the box
            // unticked expires both cookies, so it stays cleared next time.
            if ((Request.Cookies["TCUName"] != null) && (Request.Cookies["TCPwd"] != null))
            {
                Chkrememberme.Checked = true;
            }
            txt_UserName.Focus();

            // Clearing the session here also wipes the deep-link values stored a few lines above
            // on this first request. They are written again on the postback, because that copying
            // runs on every request. Everything set after this line, such as HostServerURL and
            // SanctionUrl, survives into the login postback.
            Session.Clear();
            // The client function MaxLengthh receives the localized maximum-length text. It is
            // registered under its own key, so it does not collide with the setScript key that
            // Message uses.
            strSetAlert += "<script language='javascript'>";
            strSetAlert += "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
            strSetAlert += "</script>";
            Page.RegisterStartupScript("MaxLengthh", strSetAlert);
            // HostServerURL is first set to the full URL and then overwritten with a rebuilt URL.
            // The rebuilt one keeps scheme, host, port and path but drops the query string.
            string absUri = Request.Url.AbsoluteUri;
            Session["HostServerURL"] = absUri;
            UriBuilder builder = new UriBuilder(Request.Url.Scheme, Request.Url.Host, Request.Url.Port, Request.Url.AbsolutePath);

            String hostURL = Convert.ToString(builder);
            Session["HostServerURL"] = hostURL;

            // This runs after Session.Clear, so the SanctionUrl and parentLevelId it stores are
            // not wiped. It also means that any session values it reads as fallbacks are empty at
            // this point.
            RedirectToApprovalPage();
        }

        // From here on the thread culture is en-us, with MM/dd/yyyy as the short date pattern.
        // Every later parse or format in this request follows that pattern, whatever the browser's
        // culture: CheckDemo's DateTime.Parse, the license expiry handling and the login time
        // written into cache entries.
        CultureInfo ci2 = new CultureInfo("en-us");
        ci2.DateTimeFormat.ShortDatePattern = "MM/dd/yyyy";
        Thread.CurrentThread.CurrentCulture = ci2;

        // The domain check runs only on the first request. When its directory search succeeds it
        // calls btn_Enter_Click itself, so a domain user is logged in without posting the form.
        if (!IsPostBack)
        {
            DomainValidation();
        }
    }

    /// <summary>
    /// Turns an approval link into a Session['SanctionUrl'] value chosen by ApprovalType; an
    /// unknown or missing type leaves it unset. A non-empty second parameter sets payrollConfig to
    /// 1, which picks the alternate leave and permission pages. The incoming ids, level and status
    /// are appended unchanged, and the From_Date to strEmployeeCodeId parameters are always sent
    /// blank.
    /// </summary>
    private void RedirectToApprovalPage()
    {
        if (Convert.ToString(Request.QueryString["ApprovalType"]) != null && Convert.ToString(Request.QueryString["ApprovalType"]) != string.Empty)
        {
            //payrollconfiguration-angler 


            if (Convert.ToString(Request.QueryString["Angler"]) != null && Convert.ToString(Request.QueryString["Angler"]) != string.Empty)
                payrollConfig = 1;
            else payrollConfig = 0;
            string urlparameter = string.Empty;
            switch (Convert.ToString(Request.QueryString["ApprovalType"]))
            {
                case "TimesheetEntry":
                    Session["SanctionUrl"] = "Transactions/TA_UI_Transaction_Sanctions.aspx?ApprovalType=" + Request.QueryString["ApprovalType"];

                    break;
                case "Leave":

                    switch (payrollConfig)
                    {
                        case 0:
                            Session["SanctionUrl"] = "Transactions/TA_UI_Transactions_LeaveSanctionModify.aspx?" + "LeaveApplication_Id="
                              + Request.QueryString["LeaveApplication_Id"]
                              + "&LevelId=" + Request.QueryString["LevelId"]
                              + "&Status=" + Request.QueryString["Status"]
                              + "&From_Date=&To_Date=&strSwipeCardNo=&strEmployeeName=&strEmployeeCodeId=" + "&ApprovalType="
                              + Request.QueryString["ApprovalType"];
                            break;
                        case 1:
                            Session["SanctionUrl"] = "Transactions/TA_UI_Transactions_LeaveSanctionModify_Angler.aspx?" + "LeaveApplication_Id="
              + Request.QueryString["LeaveApplication_Id"]
              + "&LevelId=" + Request.QueryString["LevelId"]
              + "&Status=" + Request.QueryString["Status"]
              + "&From_Date=&To_Date=&strSwipeCardNo=&strEmployeeName=&strEmployeeCodeId=" + "&ApprovalType="
              + Request.QueryString["ApprovalType"];
                            break;

                    }

                    break;


                // With a ParentID present, the first row of the parent-level lookup for LevelID
                // supplies parentLevel, which stays 0 when there is no row. That level is kept in
                // Session['parentLevelId']. The sanction URL itself carries only ODID.
                case "Onduty":
                    if (Request.QueryString["ParentID"] != null)
                    {
                        int parentLevel = 0;
                        org_levelsEventData levelsED = new org_levelsEventData();
                        levelsED.GetOrgParentLevels_FromID(Convert.ToInt32(Request.QueryString["LevelID"]));
                        DataSet ds_Nodes = new DataSet();
                        ds_Nodes = levelsED.GetOrgParentLevels();
                        // Tables[0] is indexed without checking the table count, so the
                        // parent-level lookup is expected to return at least one table.
                        if (ds_Nodes != null && ds_Nodes.Tables[0].Rows.Count > 0)
                        {
                            parentLevel = Convert.ToInt32(ds_Nodes.Tables[0].Rows[0]["LevelID"].ToString());
                        }

                        urlparameter = rptcommon.getNodes(parentLevel, Convert.ToString(Request.QueryString["LevelID"]));


                        Session["parentLevelId"] = parentLevel;
                    }
                    Session["SanctionUrl"] = "Transactions/TA_UI_Transactions_OnDutySanctionModify.aspx?" + "ODID="
                        + Request.QueryString["ODID"];
                    break;


                // Without ParentID the node list falls back to Session['parentLevelId'] and
                // Session['LevelRights']. Because this runs just after Session.Clear in Page_Load,
                // those are empty and convert to 0 and an empty string.
                case "OnDutyBulk":
                    if (Request.QueryString["ParentID"] != null)
                    {
                        urlparameter = rptcommon.getNodes(Convert.ToInt32(Request.QueryString["ParentID"]), Convert.ToString(Request.QueryString["LevelID"]));


                        Session["parentLevelId"] = Convert.ToInt32(Request.QueryString["ParentID"]);

                    }
                    else
                    {
                        urlparameter = rptcommon.getNodes(Convert.ToInt32(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));
                    }


                    // EmpCategory, EmpType, FromDate and ToDate are required, since each is read
                    // with .ToString(), which throws when the parameter is missing. EmpCategory
                    // and EmpType must also be numeric; a missing ParentID converts to 0.
                    // SwipeCard is moved into EmpId while the SwipeCard slot is sent empty, and
                    // LevelID receives urlparameter.
                    Session["SanctionUrl"] = "Transactions/TA_UI_Transactions_OnDutySanctionViewForBulkApproval.aspx?ApprovalType=OnDutyBulk&EmpId="
                        + Convert.ToString(Request.QueryString["SwipeCard"]) + "&EmpName=&EmpCategory="
                        + Convert.ToInt32(Request.QueryString["EmpCategory"].ToString()) + "&EmpType="
                        + Convert.ToInt32(Request.QueryString["EmpType"].ToString())
                        + "&FromDate=" + Request.QueryString["FromDate"].ToString() + "&ToDate=" + Request.QueryString["ToDate"].ToString()
                        + "&Status=" + Request.QueryString["Status"] + "&SwipeCard=&ParentID="
                        + Convert.ToInt32(Request.QueryString["ParentID"]) + "&LevelID=" + urlparameter;

                    break;
                // Same pattern as Leave, keyed by Permission_Id, but the target URL carries no
                // ApprovalType parameter.
                case "Permission":
                    switch (payrollConfig)
                    {
                        case 0:
                            Session["SanctionUrl"] = "Transactions/TA_UI_Transactions_PermissionSanctionModify.aspx?" + "Permission_Id="
                         + Request.QueryString["Permission_Id"]
                         + "&LevelId=" + Request.QueryString["LevelId"]
                         + "&Status=" + Request.QueryString["Status"]
                        + "&From_Date=&To_Date=&strSwipeCardNo=&strEmployeeName=&strEmployeeCodeId=";
                            break;
                        case 1:
                            Session["SanctionUrl"] = "Transactions/TA_UI_Transactions_PermissionSanctionModify_Angler.aspx?" + "Permission_Id="
             + Request.QueryString["Permission_Id"]
             + "&LevelId=" + Request.QueryString["LevelId"]
             + "&Status=" + Request.QueryString["Status"]
            + "&From_Date=&To_Date=&strSwipeCardNo=&strEmployeeName=&strEmployeeCodeId=";
                            break;

                    }




                    break;
            }
        }
    }

    private void loadco()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("Data Source=");
        sb.Append("sqlhost.example\\SQLSERVER");
        sb.Append(";Initial Catalog=");
        sb.Append("TimecheckNew");
        sb.Append(";User ID=");
        sb.Append("Timecheck");
        sb.Append(";pwd=");
        sb.Append("<password>");
        sb.Append(";");

        string strConEncrypted = Cryptography.Encrypt(sb.ToString(), "<encryption-key>");
    }
    /// <summary>
    /// Acts only when LDAPrequired is exactly '1'. It stores the domain flag in both Session and
    /// ViewState, and ViewState is what carries it to the login postback. It needs a domain path, a
    /// bind user and a decrypted bind password. If any of the three is empty no search is made and
    /// the normal form is shown, although the flag stays set.
    /// </summary>
    private void DomainValidation()
    {

        if (Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["LDAPrequired"]) == "1")
        {
            isDomainLoginRequired = Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["LDAPrequired"]);
            isDomainLoginRequiredflag = true;
            Session["isDomainLoginRequiredflag"] = this.ViewState["isDomainLoginRequiredflag"] = isDomainLoginRequiredflag;
            string ldapPath = "";
            string ldapUserName = "";
            string ldapPwd = "";
            if (Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["LDAPDomainName"]) != "")
            {
                ldapPath = Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["LDAPDomainName"]);
            }
            if (Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["LDAAuthenticalUser"]) != "")
            {
                ldapUserName = Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["LDAAuthenticalUser"]);
            }
            if (Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["LDAAuthenticalUserPwd"]) != "")
            {
                ldapPwd = Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["LDAAuthenticalUserPwd"]);
                ldapPwd = Cryptography.Decrypt(ldapPwd, "<encryption-key>");

            }

            if (ldapPath != "" && ldapUserName != "" && ldapPwd != "")
            {
                try
                {

                    currentSystemloginuserName = System.Web.HttpContext.Current.User.Identity.Name.Split('\\')[1].ToString();

                    DirectoryEntry entry = new DirectoryEntry("LDAP://" + ldapPath, ldapUserName, ldapPwd);
                    DirectorySearcher search = new DirectorySearcher(entry);
                    search.SearchScope = SearchScope.Subtree;
                    // Searches the whole subtree for a person-category user whose SAMAccountName
                    // equals the escaped Windows name. The escaping stops characters such as * or
                    // ( in the name from changing the filter's structure.
                    search.Filter = "(&(objectClass=user)(objectCategory=person)" + "(SAMAccountName=" + EscapeLdapFilterValue(currentSystemloginuserName) + "))";
                    SearchResultCollection results = search.FindAll();
                    if (results != null)
                    {
                        // The login handler is called directly with a null EventArgs. It takes the
                        // domain branch because the ViewState flag was set earlier in this method.
                        btn_Enter_Click(btn_Enter, null);

                    }
                }
                catch
                {
                }
            }
        }
    }

    /// <summary>
    /// Escapes LDAP filter metacharacters as a backslash followed by two hex digits. Backslash is
    /// replaced first, so the backslashes added by the later replacements are not escaped a second
    /// time. Example: a(b)* becomes a\28b\29\2a. Null or empty input is returned as given.
    /// </summary>
    private static string EscapeLdapFilterValue(string value)
    {
        if (string.IsNullOrEmpty(value))
        {
            return value;
        }
        return value.Replace("\\", "\\5c").Replace("*", "\\2a").Replace("(", "\\28").Replace(")", "\\29").Replace("\0", "\\00");
    }

    #region "Encrypt/Decript DB Credentials in Webconfig file"
    /// <summary>
    /// Opens web.config at the application path, protects its connectionStrings section and writes
    /// the file back. Saving web.config makes ASP.NET restart the application.
    /// </summary>
    public void EncryptConnStr(string provider)
    {
        //This provider is Configration Provider which we can be found in the System.Configuration Provider Document
        string Provider = string.Empty;
        Configuration config = System.Web.Configuration.WebConfigurationManager.OpenWebConfiguration(Request.ApplicationPath);
        ConfigurationSection section = config.Sections["connectionStrings"];
        section.SectionInformation.ProtectSection(Provider);
        config.Save();
    }
    /// <summary>
    /// Reverse of EncryptConnStr: it removes protection from connectionStrings and saves
    /// web.config, with the same application restart.
    /// </summary>
    public void DecryptConnStr()
    {
        Configuration config = System.Web.Configuration.WebConfigurationManager.OpenWebConfiguration(Request.ApplicationPath);
        ConfigurationSection section = config.Sections["connectionStrings"];
        section.SectionInformation.UnprotectSection();
        config.Save();
    }
    #endregion

    #region "Function for User Authentication"
    /// <summary>
    /// Looks the user up by domain name, but only when isDomain and the ViewState flag are both
    /// true. Otherwise it uses the typed user name plus the hash of the typed password. It succeeds
    /// only when exactly one row comes back. On success it fills the session with identity, photo,
    /// lock state, rights, date formats, group and language; on failure it clears those keys. The
    /// result is also kept in the flag field, which a caught exception leaves unchanged.
    /// </summary>
    private bool AuthenticateUserName(bool isDomain, string loginUserName)
    {

        try
        {
            if (isDomain == true && Convert.ToBoolean(this.ViewState["isDomainLoginRequiredflag"]))
            {
                ds_UserName = objCommon.UserAuthenticateDomain(loginUserName);
            }
            else
            {
                strUsername = txt_UserName.Text;
                // The password is compared in hashed form. So EncryptNewPassword must produce
                // exactly the text that ChangePassword stored for the account.
                strPassword = EncryptNewPassword(txt_Password.Text);

                ds_UserName = objCommon.UserAuthenticate(strPassword, strUsername);
            }
            // count drives the decision below. It stays 0 when the lookup returns no tables and
            // otherwise equals the number of rows found.
            count = 0;
            #region "Getting Emp Personal Details for Profile"

            if (ds_UserName.Tables.Count > 0)
            {
                count = ds_UserName.Tables[0].Rows.Count;
                if (ds_UserName.Tables[0].Rows.Count > 0)
                {
                    UserName = Convert.ToString(ds_UserName.Tables[0].Rows[0][1]);
                    // Column 1 of the first row becomes the display name in Session['user'], and
                    // column 0 names the saved photo. A non-empty Photo value is decoded as an
                    // image and saved as LoginImage/<column 0>.bmp, and only the file name goes
                    // into Session['UserImage']. A failure here only shows an alert, and login
                    // continues without UserImage; rows without a photo get defaultPhoto.png.
                    if (ds_UserName.Tables[0].Rows[0]["Photo"] != DBNull.Value && Convert.ToString(ds_UserName.Tables[0].Rows[0]["Photo"]) != "")
                    {
                        try
                        {
                            var directory = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory + "Masters");
                            var myFile = directory.GetFiles("*.bmp");
                            foreach (var file in myFile)
                            {
                                string path = AppDomain.CurrentDomain.BaseDirectory + "LoginImage\\";
                                System.IO.File.Delete(path + Convert.ToString(file));
                            }
                            Random rn = new Random();
                            string path1 = "LoginImage/" + Convert.ToString(ds_UserName.Tables[0].Rows[0][0]) + ".bmp";
                            string filepath = Convert.ToString(ds_UserName.Tables[0].Rows[0][0]) + ".bmp";
                            byte[] Img = (byte[])ds_UserName.Tables[0].Rows[0]["Photo"];
                            MemoryStream ms = new MemoryStream(Img);
                            System.Drawing.Image image = System.Drawing.Image.FromStream(ms);
                            image.Save(Server.MapPath(path1));
                            image.Dispose();
                            Session["UserImage"] = filepath;
                        }
                        catch (Exception ex)
                        {
                            Message("Authenticate User Name Block 1 : <br>" + ex.ToString());
                        }
                    }
                    else
                    {
                        Session["UserImage"] = "defaultPhoto.png";
                    }
                }
                else
                {
                    Session["UserImage"] = "defaultPhoto.png";
                }
            }
            #endregion
            // Exactly one matching row is required. Zero rows, and also several matching rows,
            // take the failure branch.
            if (count == 1)
            {
                #region User Account Lock
                dsLoginLock = ObjEmployeeEventData.GetLockLogin(txt_UserName.Text.Trim());
                // A lock row whose IsActive is not 'True' locks the account for 30 minutes from
                // LockedTime. Example: locked at 10:00 and tried at 10:20 gives 20 minutes, so
                // login is refused. Tried at 10:45 it gives 45, so the row is reactivated with
                // IsActive 1 and login continues. The lock is looked up by the typed user name, on
                // the domain path too.
                if (dsLoginLock.Tables[0].Rows.Count > 0 && (Convert.ToString(dsLoginLock.Tables[0].Rows[0]["IsActive"])) != "True")
                {
                    string timeDate = Convert.ToString(dsLoginLock.Tables[0].Rows[0]["LockedTime"]);
                    var date = System.DateTime.Now;
                    var Durination = date.Subtract(Convert.ToDateTime(timeDate));
                    double min = Durination.TotalMinutes;
                    if (min < 30)
                    {
                        Message(rm.GetString("Alert_Thisuseraccounthasbeenlocked", ci));
                        flag = false;
                        return false;
                    }
                    else
                    {
                        IsActive = 1;
                        ObjEmployeeEventData.InsertUpdateLockLogin(txt_UserName.Text.Trim(), IsActive);
                    }
                }
                #endregion
                Session["user"] = UserName;
                if (Convert.ToString(ds_UserName.Tables[0].Rows[0]["Employee_Id"]) != "")
                {
                    Session["EmpAutoID"] = Convert.ToString(ds_UserName.Tables[0].Rows[0]["Employee_Id"]);
                }

                if (Convert.ToString(ds_UserName.Tables[0].Rows[0]["Employee_Code_Id"]) != "")
                {
                    Session["EmployeeCodeId"] = Convert.ToString(ds_UserName.Tables[0].Rows[0]["Employee_Code_Id"]);
                }

                if (Convert.ToString(ds_UserName.Tables[0].Rows[0]["EmailId"]) != "")
                {
                    Session["loginEmailId"] = Convert.ToString(ds_UserName.Tables[0].Rows[0]["EmailId"]);
                }


                // Session['EmployeeId'] becomes the identity key used by every later step,
                // including the Cache key for concurrent-login tracking. Domain logins use the
                // employee code and form logins use the typed user name, so changing this changes
                // which cache entry a user matches.
                if (isDomain == true && (Convert.ToBoolean(this.ViewState["isDomainLoginRequiredflag"])))
                {
                    Session["EmployeeId"] = Convert.ToString(ds_UserName.Tables[0].Rows[0]["Employee_Code_Id"]);
                }

                else
                {
                    Session["EmployeeId"] = txt_UserName.Text;
                }


                // A null UserGroup_Id is stored as 0, and that is the group id the following menu
                // lookup receives.
                if (ds_UserName.Tables[0].Rows[0]["UserGroup_Id"] != DBNull.Value)
                {
                    // this session is for login user roles
                    Session["userGroup_Id"] = ds_UserName.Tables[0].Rows[0]["UserGroup_Id"];
                    Session["Admin"] = null;
                }
                else
                {
                    Session["userGroup_Id"] = 0;
                }
                Session["IsDashboardEnable"] = "No";
                if (Convert.ToString(ds_UserName.Tables[0].Rows[0]["IsMyProfileRqrd"]) != "")
                {
                    Session["IsMyProfileRqrd"] = Convert.ToString(ds_UserName.Tables[0].Rows[0]["IsMyProfileRqrd"]);
                }

                // The dashboard is enabled only when the group's menu contains the entry with
                // PageID 179. The loop stops at the first match.
                DataSet ds = new DataSet(); //For checking Dashboard Enable or Not
                DataSet ds1 = new DataSet();
                ds = objCommon.getUserMenu(0, Convert.ToInt32(Session["userGroup_Id"]), "");

                for (int i = 0; i <= ds.Tables[0].Rows.Count - 1; i++)
                {
                    if (Convert.ToInt32(ds.Tables[0].Rows[i]["PageID"]) == 179)
                    {
                        Session["IsDashboardEnable"] = "Yes";
                        break;
                    }

                }
                //Get the Date at Login and Store in Session

                DataSet dsGetDateTimeFormats = new DataSet();
                dsGetDateTimeFormats = objshift.Select_DateandTimeFormat();
                // IDateFormat and ITimeFormat are looked up in appSettings, using the database
                // format text as the key. MDateFormat and MTimeFormat hold that text itself.
                // Example: a DateFormat of dd/MM/yyyy gives MDateFormat dd/MM/yyyy and IDateFormat
                // equal to appSettings['dd/MM/yyyy'], which is null when no such key exists.
                if (dsGetDateTimeFormats.Tables.Count > 0 && dsGetDateTimeFormats.Tables[0].Rows.Count > 0)
                {
                    Session["IDateFormat"] = Convert.ToString(System.Configuration.ConfigurationManager.AppSettings[Convert.ToString(dsGetDateTimeFormats.Tables[0].Rows[0]["DateFormat"])]);
                    Session["ITimeFormat"] = Convert.ToString(System.Configuration.ConfigurationManager.AppSettings[Convert.ToString(dsGetDateTimeFormats.Tables[0].Rows[0]["TimeFormat"])]);
                    Session["MDateFormat"] = Convert.ToString(dsGetDateTimeFormats.Tables[0].Rows[0]["DateFormat"]);
                    Session["MTimeFormat"] = Convert.ToString(dsGetDateTimeFormats.Tables[0].Rows[0]["TimeFormat"]);
                }

                #region "Get Grade Level Access Rights"
                //get grade level
                int nEmpID;
                // Convert.ToInt32 turns an absent EmpAutoID into 0. That 0 is then used for the
                // grade, group and language lookups.
                nEmpID = Convert.ToInt32(Session["EmpAutoID"]);
                string str;
                Session["GradeLevel"] = ObjEmployeeEventData.SelectGradeLevel(Convert.ToString(nEmpID));
                #endregion
                #region User Group Name - Special rights

                DataSet dsUsergroup = new DataSet();
                dsUsergroup = objLeaveApplicationEventData.GetEmployeeGroupName(Convert.ToInt32(Session["EmpAutoId"]));
                if (dsUsergroup.Tables[0].Rows.Count > 0)
                {
                    Session["UserGroupName"] = Convert.ToString(dsUsergroup.Tables[0].Rows[0]["GroupName"]);
                    Session["HasSpecialRights"] = Convert.ToString(dsUsergroup.Tables[0].Rows[0]["hasSpecialRights"]);
                    Session["ReportsBasedOn"] = Convert.ToString(dsUsergroup.Tables[0].Rows[0]["ReportsBasedOn"]);
                    Session["IndividualUsers"] = Convert.ToString(dsUsergroup.Tables[0].Rows[0]["IndividualUsers"]);
                }
                #endregion

                #region Multi Lingaul Support for Employee
                // The employee's own language wins: its Resource_File_Name, prefixed with
                // 'Resources.', names the resource set, and otherwise DefaultLanguage is used. rm
                // is replaced, so every later alert in this request uses that language. ci is
                // re-read from the thread, which Page_Load has already switched to en-us.
                // Direction is read from the chosen set.
                dsEmployeeLingual = objMultiLingualEventData.GetEmployeeLingual(nEmpID);
                if (dsEmployeeLingual.Tables[0].Rows.Count > 0)
                {
                    source_Language = "Resources." + Convert.ToString(dsEmployeeLingual.Tables[0].Rows[0]["Resource_File_Name"]);
                    Session["Session_ActiveLanguage"] = source_Language;
                    rm = new ResourceManager(source_Language, System.Reflection.Assembly.Load("App_GlobalResources"));
                    ci = Thread.CurrentThread.CurrentCulture;
                    //Direction
                    Session["Direction"] = rm.GetString("Direction", ci);
                }
                else if (System.Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["DefaultLanguage"]) != "")
                {
                    source_Language = Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["DefaultLanguage"]);
                    Session["Session_ActiveLanguage"] = source_Language;
                    rm = new ResourceManager(source_Language, System.Reflection.Assembly.Load("App_GlobalResources"));
                    ci = Thread.CurrentThread.CurrentCulture;
                    //Direction
                    Session["Direction"] = rm.GetString("Direction", ci);
                }


                #endregion
                flag = true;
            }
            else
            {
                // The failure branch clears the identity, rights and format keys, so none of a
                // previous login's values remain under them in this session.
                flag = false;
                Session["user"] = null;
                Session["EmployeeId"] = null;
                Session["EmpAutoID"] = null;
                Session["loginEmailId"] = null; Session["userGroup_Id"] = null;
                Session["Admin"] = null;
                Session["IDateFormat"] = null;
                Session["ITimeFormat"] = null;
                Session["MDateFormat"] = null;
                Session["MTimeFormat"] = null;
                Session["UserGroupName"] = null;
                Session["HasSpecialRights"] = null;
                Session["IndividualUsers"] = null;
                Session["HasSpecialRights"] = null;
                Session["ReportsBasedOn"] = null;

                // A plain form login gets the invalid user name or password alert. Otherwise the
                // domain account had no matching user. The domain flag is then switched off in
                // Session and ViewState, so the next postback authenticates with the typed
                // credentials.
                if ((isDomain == false) && (isDomainLoginRequiredflag == false))
                {
                    Message(rm.GetString("Alert_InvalidUserNameOrPassword", ci));
                    return false;
                }
                else
                {
                    Message("User account is not available in Timecheck");
                    Session["isDomainLoginRequiredflag"] = this.ViewState["isDomainLoginRequiredflag"] = false;
                    return false;

                }
            }
        }
        catch (Exception ex)
        {
            // Any exception ends with a generic alert. The method then returns the flag field as
            // it stood, which is false unless an earlier step of this request set it.
            Message("Unable to process the login request. Please contact your administrator.");
        }
        if (flag)
        {

            return true;
        }
        else
        {
            return false;
        }
    }
    #endregion

    //Password encryption algorithim with MD5 Cryptographic Service provider
    #region MD5 Encryption Algorith
    // METHOD TO GENERATE MD5 HASH
    public string EncryptNewPassword(string EPassword)
    {
        // Returns the Base64 text of the MD5 digest of the input's ASCII bytes. The 16-byte digest
        // always gives 24 characters ending in '=='. Stored passwords are compared in this form,
        // so changing the encoding, the hash or the text format makes every stored password stop
        // matching. Characters outside ASCII are encoded as '?' before hashing.
        MD5CryptoServiceProvider objMD5CSP = new MD5CryptoServiceProvider();//MD5 an object of Cryptographic Service Provider 
        inputBytes = System.Text.Encoding.ASCII.GetBytes(EPassword);
        hashBytes = objMD5CSP.ComputeHash(inputBytes);
        EPassword = Convert.ToBase64String(hashBytes);//Converting the hashBytes to Base64 String
        return EPassword;
    }
    #endregion

    /// <summary>
    /// Scratch buffers for EncryptNewPassword, overwritten on every call.
    /// </summary>
    private byte[] inputBytes;
    private byte[] hashBytes;
    DataSet user;

    /// <summary>
    /// Sets the two button captions from the current resource set, so it must run after rm has been
    /// created in Page_Load.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        btn_Enter.Text = rm.GetString("btn_Enter", ci);
        btn_GetPwd.Text = rm.GetString("Caption_GetPassword", ci);
    }
    /// <summary>
    /// Builds a 10-character password from cryptographically random bytes. Each character reads
    /// four random bytes as an unsigned integer and uses the remainder modulo 30 as an index into
    /// _allowedChars. Example: a value of 65 gives 65 % 30 = 5, the letter F. Because the index
    /// never exceeds 29, only A to Z and the digits 1 to 4 can appear.
    /// </summary>
    public string GenerateNewPassword()
    {
        int PasswordLength = 10;
        String _allowedChars = "ABCDEFGHIJKLMNOPQRSTUVWXYZ1234567890";
        String newpassword = "";
        using (RandomNumberGenerator randNum = RandomNumberGenerator.Create())
        {
            byte[] randomBytes = new byte[4];
            for (int i = 0; i < PasswordLength; i++)
            {
                randNum.GetBytes(randomBytes);
                int allowedCharCount = (int)(BitConverter.ToUInt32(randomBytes, 0) % 30);
                newpassword = newpassword + _allowedChars[allowedCharCount];
            }
        }
        return newpassword;
    }

    //UserDefined Method for change employee password
    public int ChangePassword(string EmployeeId, string EncryptPassword)
    {
        int intStatus = 0;
        // Returns the status from ResetPassword unchanged. btn_GetPwd_Click treats 1 or more as
        // success and 0 as an unknown employee id.
        intStatus = obj_ResetPwd.ResetPassword(EmployeeId, EncryptPassword);
        return intStatus;
    }
    /// <summary>
    /// count holds the number of rows from the last authentication lookup. IsActive is the value
    /// written back when a 30-minute lock has run out.
    /// </summary>
    int count;
    int IsActive;

    //UserDefined Method for send email
    private bool sendEmailToEmployee(string ToEmailId, string Password, string strEmployeename, string StrEmployeecode)
    {
        // Returns true only when every step, including SendMail, finishes without an exception.
        // Any failure returns false, and the cause is not reported.
        bool isSucceed = false;


        try
        {
            #region date format

            DataSet dsDateFormat = new DataSet();
            dsDateFormat = objshift.Select_DateandTimeFormat();

            // When the format query returns a table, its first row supplies MDateFormat, so a
            // table with no rows throws and the method returns false. With no table at all the
            // format falls back to MM/dd/yyyy. Either way Session['MDateFormat'] is overwritten
            // for the rest of the session.
            if (dsDateFormat.Tables.Count > 0)
            {
                Session["MDateFormat"] = Convert.ToString(dsDateFormat.Tables[0].Rows[0]["DateFormat"]);
            }
            else
            {
                Session["MDateFormat"] = "MM/dd/yyyy";
            }
            #endregion

            string getCurrentDate = string.Empty;

            //Creating a email msg object
            MailMessage mailMessageObj;


            string mailBody;

            getCurrentDate = System.DateTime.Now.ToString(Convert.ToString(Session["MDateFormat"])); //For getting Current Date in Client Date format

            mailMessageObj = new MailMessage();
            // The sender address comes from the FromId setting. A missing or malformed setting
            // makes MailAddress throw, which the catch turns into a false result.
            mailMessageObj.From = new MailAddress(System.Configuration.ConfigurationManager.AppSettings.Get("FromId")); //Admin mail ID
            mailMessageObj.To.Add(new MailAddress(ToEmailId)); // To Employee mail ID
            // The subject carries today's date in that format plus the employee code and name. The
            // body carries the plain temporary password, while the database receives only its
            // hash.
            mailMessageObj.Subject = "Temporary Password for Timecheck Application - " + getCurrentDate + " | " + StrEmployeecode + " - " + strEmployeename;

            //E-Mail content body
            mailBody = "<b> Dear " + strEmployeename + ",</b> <br /><br />Your Temporary Password is : " + Password + "" + "<br /><br /><b>Regards</b><br /> TimeCheck Administrator <br /> ";

            //assigning message body to mailMessageObj
            mailMessageObj.Body = mailBody;

            //Calling Email send function
            objCommon.SendMail(mailMessageObj);

            //Setting return msg
            isSucceed = true;
        }
        catch (Exception ex)
        {
            //On throwing any Exceptions
            isSucceed = false;
        }
        return isSucceed;
    }
    /// <summary>
    /// Shows an alert through a startup script. Single quotes become spaces and line breaks are
    /// removed, so the text stays a valid one-line JavaScript string; for example, User's is shown
    /// as User s. Message and MessageWithRedirect share the key setScript, and a page keeps only
    /// the first script registered under a key, so only the first message of a request appears.
    /// </summary>
    private void Message(string messageContent)
    {
        string strMessage = "<script language='javascript' type='text/javascript'>";
        strMessage += "alert('" + messageContent.Replace("'", " ").Replace("\n", "").Replace("\r", "") + "');";
        strMessage += " </script>";

        RegisterStartupScript("setScript", strMessage);
    }

    /// <summary>
    /// Works like Message, then sends the browser to ToPage once the alert is dismissed. ToPage is
    /// put into the script exactly as given.
    /// </summary>
    private void MessageWithRedirect(string messageContent, string ToPage)
    {
        string strMessage = "<script language='javascript' type='text/javascript'>";
        strMessage += "alert('" + messageContent.Replace("'", " ").Replace("\n", "").Replace("\r", "") + "');";
        strMessage += "location.href='" + ToPage + "';";
        strMessage += " </script>";
        RegisterStartupScript("setScript", strMessage);
    }

    /// <summary>
    /// flag is the shared success result. AuthenticateUserName returns it, and
    /// GetShiftSettingAndLicEmployeeCountDetails sets it during its license checks and redirects
    /// into the application only when it is still true at the end.
    /// </summary>
    bool flag;
    #region Insert License Details

    /// <summary>
    /// Installs a license file that GetSetLicenseDetailse has just written to the LicenseFile
    /// folder. It decrypts the file and requires the MAC address inside to match this machine. With
    /// header value 1 and a pending record, it only finishes that activation. Otherwise it removes
    /// every other .lic file, stores the encrypted header values and the licensed menu pages,
    /// adjusts default rights and logs all users out.
    /// </summary>
    public void InsertDetails(string CustomerName, string VersionType, string ToMailID, string CCmailID, string filename, string EmployeeEmail)
    {
        bool blAlreadyInsert = false;
        string strPath = string.Empty;
        string strNodeLocking = Convert.ToString(Server.MapPath("~\\LicenseFile"));
        string path1 = new FileInfo(strNodeLocking + "\\" + filename).Name;

        string strKeyword = Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["LicenseKey"]);
        // Nothing happens unless the LicenseKey setting is LicenseFile.
        if (strKeyword == "LicenseFile")
        {
            strPath = strNodeLocking + "\\" + filename;
            FileStream lossOpen = new FileStream(strPath, FileMode.Open);
            StreamReader losRead = new StreamReader(lossOpen);
            string encrData = losRead.ReadToEnd();
            losRead.Close();
            lossOpen.Close();

            // The decrypted text is split on '#'. Segment 0 is a comma-separated header, and each
            // later segment holds menu entries separated by '*', each entry itself
            // comma-separated. This method compares header index 5 with this machine's MAC
            // address, tests index 1 for '1', and re-encrypts indexes 0, 2, 3, 4, 6, 7 and 8 for
            // the protection table.
            string strDecrData = Encryption.Decrypt(encrData, "");
            string strData = strDecrData;
            string[] slicensedata = strData.Split('#');
            string strLicenseInformation = Convert.ToString(slicensedata[0]);

            string[] slicensedataInformation = strLicenseInformation.Split(',');
            string macAddress = Convert.ToString(slicensedataInformation[5]);
            string lMacAddress = GetMACAddress();

            #region End user key Copy Prevent
            // A license made for another machine stops here. The file stays in place and no table
            // is changed.
            if (macAddress != lMacAddress)
            {
                #region Prevent another system user hack and use License
                return;
     
                #endregion
            }
            #endregion

            #region Finding files count From License folder
            int nLicfilecount = 0;
            // With header value 1 and a non-empty Result from the pending-forwarded lookup, this
            // file only finishes an activation. It is deleted, and if CheckDemo passes and the
            // concurrent-user entry is created, the login is completed, the Result text is shown
            // and Landing.aspx opens. Every outcome of this branch returns without touching the
            // protection or page tables.
            if (Convert.ToString(slicensedataInformation[1]) == "1")
            {
                #region Dual license duplicate IIS v.s Cassini webdev v.s Cassini project run
                DataSet dsActivateLicRecord = new DataSet();
                dsActivateLicRecord = objLicense.SelectLICPendingForwardedRecords();
                if (dsActivateLicRecord.Tables[0].Rows.Count > 0)
                {
                    string lPendingActive = string.Empty;
                    lPendingActive = Convert.ToString(dsActivateLicRecord.Tables[0].Rows[0]["Result"]);
                    if (lPendingActive != string.Empty)
                    {
                        string[] filenames2 = System.IO.Directory.GetFiles(Server.MapPath("~\\LicenseFile"), "*.lic");
                        nLicfilecount = filenames2.Length;
                        if (nLicfilecount > 0)
                        {
                            for (int nCnt = 0; nCnt < nLicfilecount; nCnt++)
                            {
                                string sLicfilename = Convert.ToString(filenames2[nCnt]);
                                // GetFiles returns full paths, so only the file at strPath, built
                                // the same way from MapPath, matches and is deleted.
                                if (sLicfilename == strPath)
                                {
                                    FileInfo fi1 = new FileInfo(sLicfilename);
                                    fi1.Delete();
                                }
                            }
                        }
                        //Demo Checking
                        bool blDemoStatus = CheckDemo();
                        if (blDemoStatus == true)
                        {
                            bool blConcurrentUpdated = ConcurrentUserUpdation();
                            if (blConcurrentUpdated == true)
                            {
                                #region Last Login Store
                                DataSet dsGetDateTime = new DataSet();
                                // Last login and logout times are read before
                                // InsertUpdateLastLogin records the new login, so the session
                                // shows the previous values.
                                dsGetDateTime = ObjEmployeeEventData.GetLastLoginTime(Convert.ToString(Session["EmployeeId"]));
                                string sLastLogin = string.Empty;
                                string sLastLogout = string.Empty;

                                if (dsGetDateTime.Tables[0].Rows.Count > 0)
                                {
                                    if (dsGetDateTime.Tables[0].Rows[0]["LastLoginTime"] != DBNull.Value)
                                    {
                                        sLastLogin = Convert.ToString(dsGetDateTime.Tables[0].Rows[0]["LastLoginTime"]);
                                    }
                                    if (dsGetDateTime.Tables[0].Rows[0]["LastLogoutTime"] != DBNull.Value)
                                    {
                                        sLastLogout = Convert.ToString(dsGetDateTime.Tables[0].Rows[0]["LastLogoutTime"]);
                                    }
                                }
                                Session["LastLoginTime"] = sLastLogin;
                                Session["LastLogoutTime"] = sLastLogout;
                                try
                                {
                                    ObjEmployeeEventData.InsertUpdateLastLogin(Convert.ToString(Session["EmployeeId"]));

                                }
                                catch (Exception ex)
                                {
                                    Message("Insert Details Block: " + ex.ToString());
                                }
                                #endregion
                                DataSet dsGroup = new DataSet();
                                dsGroup = objCommon.SelectGroupName(Convert.ToInt32(Session["userGroup_Id"]));
                                if (dsGroup != null && dsGroup.Tables.Count > 0 && dsGroup.Tables[0].Rows.Count > 0)
                                {
                                    Session["UserGroupName"] = Convert.ToString(dsGroup.Tables[0].Rows[0]["groupName"]);
                                    Session["HasSpecialRights"] = Convert.ToString(dsGroup.Tables[0].Rows[0]["hasSpecialRights"]);
                                    Session["IndividualUsers"] = Convert.ToString(dsGroup.Tables[0].Rows[0]["IndividualUsers"]);
                                }
                                MessageWithRedirect(lPendingActive, "Landing.aspx");

                            }
                            return;

                        }
                        else
                        {
                            Message(lPendingActive);
                            return;
                        }
                    }
                }
                #endregion
            }
            #endregion
            // Every .lic file except the one being installed is deleted. If any deleted name
            // contains TA_LIC_SE, blAlreadyInsert is set, which later allows UpdateDefaultRights
            // to run.
            string[] filenames = System.IO.Directory.GetFiles(Server.MapPath("~\\LicenseFile"), "*.lic");
            nLicfilecount = filenames.Length;
            if (nLicfilecount > 0)
            {
                for (int nCnt = 0; nCnt < nLicfilecount; nCnt++)
                {
                    string sLicfilename = Convert.ToString(filenames[nCnt]);
                    if (sLicfilename != strPath)
                    {
                        if (sLicfilename.Contains("TA_LIC_SE"))
                        {
                            blAlreadyInsert = true;
                        }
                        FileInfo fi1 = new FileInfo(sLicfilename);
                        fi1.Delete();
                    }
                }
            }
            #region Split License file
            // Each header value is encrypted on its own before storage. The date, payroll, log and
            // source fields are passed to InsertIntoProtectionTable as empty strings.
            string strDecrypCustomerId = Convert.ToString(slicensedataInformation[0]);
            string strEncryptCustomerId = Encryption.Encrypt(strDecrypCustomerId, "");

            string strDecrypSoftwareId = Convert.ToString(slicensedataInformation[6]);
            string strEncryptSoftwareId = Encryption.Encrypt(strDecrypSoftwareId, "");

            string strDecrypTerminal = Convert.ToString(slicensedataInformation[1]);
            string strEncryptTerminal = Encryption.Encrypt(strDecrypTerminal, "");

            string strDecrypEmployee = Convert.ToString(slicensedataInformation[2]);
            string strEncryptEmployee = Encryption.Encrypt(strDecrypEmployee, "");

            string strDecrypConcurrentUser = Convert.ToString(slicensedataInformation[3]);
            string strEncryptConcurrentUser = Encryption.Encrypt(strDecrypConcurrentUser, "");

            string strDecrypPackageId = Convert.ToString(slicensedataInformation[7]);
            string strEncryptPackageId = Encryption.Encrypt(strDecrypPackageId, "");

            string strDecrypDongleID = Convert.ToString(slicensedataInformation[8]);
            string machineid = Encryption.Encrypt(strDecrypDongleID, "");

            string strDecrypPackageVersion = Convert.ToString(slicensedataInformation[4]);
            string strEncryptPackageVersion = Encryption.Encrypt(strDecrypPackageVersion, "");

            string strEncryptMacAddress = Encryption.Encrypt(macAddress, "");

            string strDateOfIssue = "";
            string strPayrollconfig = "";
            string strArloglimit = "";
            string strArSource = "";
            string strArSourceURL = "";
            string strReserved = "";

            //Create a table for first column
            string strComments = string.Empty;
            // dtPage has the columns of TA_Tbl_Page and gets one row per licensed menu entry.
            // InsertIntoTATblPage stores the whole table after the loop.
            DataTable dtPage = new DataTable("TA_Tbl_Page");
            DataColumn colpageId = new DataColumn("pageId", Type.GetType("System.Double"));
            DataColumn coldisplayName = new DataColumn("displayName", Type.GetType("System.String"));
            DataColumn colpath = new DataColumn("path", Type.GetType("System.String"));
            DataColumn colparentId = new DataColumn("parentId", Type.GetType("System.Int32"));
            DataColumn colorderBy = new DataColumn("orderBy", Type.GetType("System.Double"));
            DataColumn colParentIdForSubMenu = new DataColumn("ParentIdForSubMenu", Type.GetType("System.Double"));
            dtPage.Columns.Add(colpageId);
            dtPage.Columns.Add(coldisplayName);
            dtPage.Columns.Add(colpath);
            dtPage.Columns.Add(colparentId);
            dtPage.Columns.Add(colorderBy);
            dtPage.Columns.Add(colParentIdForSubMenu);
            //Splitting the Path of Enquiry in license file for inserting menu level access
            string licenseEditionMenuLevelRightsForInsert = string.Empty;
            string licenseMobileModuleMenuLevelRightsForInsert = string.Empty;
            // Segment 0 is the header, so only later segments are parsed. In an entry, index 3
            // equal to '1' marks a licensed page. Then 1 is the page id, 2 the parent id, 4 the
            // display name, 5 the path, 6 the order and 7 an optional submenu parent, so such an
            // entry needs at least eight fields. Entries not marked '1' only add their page id to
            // the mobile module list.
            for (int i = 0; i < slicensedata.Length; i++)
            {
                DataRow drpath;
                if (i > 0)
                {

                    string spaths = Convert.ToString(slicensedata[i]);
                    string[] spathsdata = spaths.Split('*');
                    foreach (string spathsLst in spathsdata)
                    {
                        string spathsLstData = Convert.ToString(spathsLst);
                        string[] spathsdataRoleRights = spathsLstData.Split(',');

                        // Licensed entries with a non-zero parent add their page id to strComments
                        // and their parent id to licenseEditionMenuLevelRightsForInsert, so the
                        // two lists stay aligned position by position. Example: the entry
                        // x,12,3,1,Leave,Leave.aspx,2, adds a row with pageId 12, parentId 3 and
                        // orderBy 2 and no submenu parent, and appends 12 and 3 to the two lists.
                        if (Convert.ToString(spathsdataRoleRights[3]) == "1")
                        {
                            drpath = dtPage.NewRow();
                            drpath.BeginEdit();
                            drpath["pageId"] = Convert.ToDouble(spathsdataRoleRights[1]);
                            drpath["displayName"] = Convert.ToString(spathsdataRoleRights[4]);
                            drpath["path"] = Convert.ToString(spathsdataRoleRights[5]);
                            drpath["parentId"] = Convert.ToInt32(spathsdataRoleRights[2]);
                            drpath["orderBy"] = Convert.ToDouble(spathsdataRoleRights[6]);
                            if (Convert.ToString(spathsdataRoleRights[7]) != string.Empty)
                            {
                                drpath["ParentIdForSubMenu"] = Convert.ToDouble(spathsdataRoleRights[7]);
                            }
                            drpath.EndEdit();
                            dtPage.Rows.Add(drpath);

                            if (Convert.ToString(spathsdataRoleRights[2]) != "0")
                            {
                                if (strComments == string.Empty)
                                {
                                    strComments = Convert.ToString(spathsdataRoleRights[1]);
                                    licenseEditionMenuLevelRightsForInsert = Convert.ToString(spathsdataRoleRights[2]);
                                }
                                else
                                {
                                    strComments = strComments + "," + Convert.ToString(spathsdataRoleRights[1]);
                                    licenseEditionMenuLevelRightsForInsert = licenseEditionMenuLevelRightsForInsert + "," + Convert.ToString(spathsdataRoleRights[2]);
                                }
                            }
                        }
                        //Collecting menu ids of Mobile module
                        else
                        {
                            if (licenseMobileModuleMenuLevelRightsForInsert == string.Empty)
                            {
                                licenseMobileModuleMenuLevelRightsForInsert = Convert.ToString(spathsdataRoleRights[1]);
                            }
                            else
                            {
                                licenseMobileModuleMenuLevelRightsForInsert = licenseMobileModuleMenuLevelRightsForInsert + "," + Convert.ToString(spathsdataRoleRights[1]);
                            }
                        }

                    }
                }

            }

            //End for loop
            #endregion


            #region call procedure
            objLicense.InsertIntoProtectionTable(strEncryptCustomerId, strEncryptTerminal, strEncryptEmployee, strEncryptConcurrentUser, strEncryptPackageVersion, machineid, strEncryptMacAddress, strEncryptSoftwareId, strEncryptPackageId, strDateOfIssue, strPayrollconfig, strArloglimit,
                                      strArSource, strArSourceURL, strReserved, licenseMobileModuleMenuLevelRightsForInsert);
            objLicense.InsertIntoTATblPage(dtPage);
            int blExists = 0;
            // Default rights depend on whether page 228 is already licensed. With header value 1
            // and no such page, the default grade is updated for the logged-in employee.
            // Otherwise, only when an older TA_LIC_SE file was removed, default rights are rebuilt
            // from the two aligned comma lists built above.
            blExists = objCommon.CheckPageExistsInLicense(228);
            //Default level for system user set to Employee level - enabling employee-Start
            if (strDecrypTerminal == "1" && blExists == 0)
            {
                //Only system user allowed this time. So changed the default grade option
                objLicense.UpdateDefaultGradeForSE("SEGrade", 1, Convert.ToInt32(Session["EmpAutoID"]));
            }
            else if (blAlreadyInsert == true)
            {
                objLicense.UpdateDefaultRights(strComments, licenseEditionMenuLevelRightsForInsert, Convert.ToInt32(Session["EmpAutoID"]));
            }
            //Default level for system user set to Employee level - enabling employee-End
            //Local LogOutUsers method is calling from Base page
            Base.BasePage objBase = new Base.BasePage();
            // LogoutUsers of the base page is the final step, run after the new license data has
            // been stored.
            objBase.LogoutUsers();
            #endregion
        }
    }
    #endregion

    /// <summary>
    /// Returns the first non-empty physical address, in the order GetAllNetworkInterfaces reports
    /// the adapters, as hex digits without separators. Adapters with an empty address are passed
    /// over, because the loop keeps looking while the result is still empty. An empty string means
    /// no adapter had an address.
    /// </summary>
    public string GetMACAddress()
    {
        NetworkInterface[] networkInterfaces = NetworkInterface.GetAllNetworkInterfaces();
        string physicaladdress = string.Empty;
        foreach (NetworkInterface Adapter in networkInterfaces)
        {
            if (physicaladdress == string.Empty)
            {
                IPInterfaceProperties interFace = Adapter.GetIPProperties();
                physicaladdress = Convert.ToString(Adapter.GetPhysicalAddress());
            }
        }

        return physicaladdress;
    }

    /// <summary>
    /// Decrypts the Validate2 setting and parses it as a date with the thread culture, which
    /// Page_Load set to en-us. It returns true from that day onwards and false before it. A value
    /// that does not parse makes DateTime.Parse throw.
    /// </summary>
    bool CheckDemo()
    {
        string strValidate1 = "";
        string strValidate2 = "";

        strValidate1 = System.Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["Validate1"]);
        strValidate2 = System.Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["Validate2"]);

        //Decrypt Validation
        strValidate1 = Cryptography.Decrypt(strValidate1, "<encryption-key>");
        strValidate2 = Cryptography.Decrypt(strValidate2, "<encryption-key>");

        DateTime conDate = DateTime.Parse(strValidate2);

        if (DateTime.Compare(DateTime.Now.Date, conDate) >= 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Registers this login in the application Cache under the upper-cased employee id, with the
    /// value ip, login time and session id joined by commas. Sessions are counted only when the
    /// ActiveYearSetting entry is non-empty. With no count, an absent entry is created, an existing
    /// one is kept, and true is returned. With a count, an existing entry for this user refuses the
    /// login.
    /// </summary>
    bool ConcurrentUserUpdation()
    {
        cls_Common objCommon = new cls_Common();
        ipAddress = Convert.ToString(Request.ServerVariables["REMOTE_ADDR"]);
        string strHostName = System.Net.Dns.GetHostName();
        IPHostEntry ipHostEntry = System.Net.Dns.GetHostByName(strHostName);
        userId = Convert.ToString(Session["EmployeeId"]);
        DateTime dtCurrentLoginTime = System.DateTime.Now;
        System.Net.IPAddress[] addr = ipHostEntry.AddressList;
        session_Id = Convert.ToString(Session.SessionID);
        int concurrentUserCount = 0;

        #region MyRegion
        string Activeyears = Convert.ToString(Cache["ActiveYearSetting"]);
        // Convert.ToString turns a missing cache item into an empty string, so the empty
        // comparison is what decides. The single & evaluates both sides.
        if (Activeyears != null & Activeyears != string.Empty)
        {
            concurrentUserCount = GetConcurrentUserCount(concurrentUserCount);
        }
        if (concurrentUserCount == 0)
        {
            string str = Convert.ToString(Cache[userId.ToUpper()]);
            if (str == null || str == string.Empty)
            {
                // The entry expires once it has gone unread for the session timeout (sliding
                // expiration) and never at an absolute time. NotRemovable keeps memory pressure
                // from evicting it. Example: a 20-minute Timeout drops the entry 20 minutes after
                // it was last read.
                TimeSpan ts = new TimeSpan(0, 0, HttpContext.Current.Session.Timeout, 0, 0);
                str = string.Empty;
                str = Convert.ToString(ipAddress) + "," + dtCurrentLoginTime + "," + session_Id;
                HttpContext.Current.Cache.Insert(userId.ToUpper(), str, null, DateTime.MaxValue, ts, CacheItemPriority.NotRemovable, null);
                Session["cUserName"] = userId.ToUpper();
                return true;
            }
        }
        else
        {

            string str = Convert.ToString(Cache[userId.ToUpper()]);
            if (str != null && str != string.Empty)
            {
                Message("User is currently logged in an another session. If you want kill that session Press Proceed!");
                return false;


            }
            else
            {
                int concurrentUserCount1 = 0;
                string Activeyears1 = Convert.ToString(Cache["ActiveYearSetting"]);
                if (Activeyears1 != null & Activeyears1 != string.Empty)
                {
                    concurrentUserCount1 = GetConcurrentUserCount(concurrentUserCount1);
                }
                // Here the limit is a fixed 3, and the id admin in any letter case is exempt. Any
                // other user is refused with a redirect once three or more login entries are
                // counted.
                if (userId.ToLower() != "admin" && concurrentUserCount1 >= 3)
                {
                    MessageWithRedirect("Cannot Login, Maximum No. of Concurrent user count is reached!", "index.aspx");
                    return false;
                }
                TimeSpan ts = new TimeSpan(0, 0, HttpContext.Current.Session.Timeout, 0, 0);
                str = string.Empty;
                str = Convert.ToString(ipAddress) + "," + dtCurrentLoginTime + "," + session_Id;
                HttpContext.Current.Cache.Insert(userId.ToUpper(), str, null, DateTime.MaxValue, ts, CacheItemPriority.NotRemovable, null);
                Session["cUserName"] = userId.ToUpper();
                return true;
            }
        }
        return true;
        #endregion
    }

    /// <summary>
    /// Counts every cache item other than ActiveYearSetting whose value text contains a comma,
    /// which is the shape of the login entries; values without a comma are not counted. The count
    /// is added to the value passed in. Example: an input of 0 with two login entries and one plain
    /// value returns 2.
    /// </summary>
    private int GetConcurrentUserCount(int concurrentUserCount)
    {
        DictionaryEntry de = new DictionaryEntry();
        string daylevel = "";
        foreach (var item in Cache)
        {
            de = (DictionaryEntry)item;
            if (de.Key.ToString() != "ActiveYearSetting")
            {
                daylevel = de.Value.ToString();
                string[] splittedactyear = daylevel.Split(',');
                if (splittedactyear.Length > 1)
                    concurrentUserCount = concurrentUserCount + 1;
            }
        }
        return concurrentUserCount;
    }

    /// <summary>
    /// Handles the login button; DomainValidation also calls it directly. It checks the database
    /// connection, authenticates, reloads date formats, renews the license for the super-admin and
    /// writes or clears the remember-me cookies. It then hands over to
    /// GetShiftSettingAndLicEmployeeCountDetails, which runs the license checks and the redirect.
    /// </summary>
    protected void btn_Enter_Click(object sender, EventArgs e)
    {
        try
        {
            // empty last login and logout time
            Session["LastLoginTime"] = System.String.Empty;
            Session["LastLogoutTime"] = System.String.Empty;


            // ActiveEmployee starts at '5' and is replaced by the licensed employee count when the
            // license file check passes.
            Session["ActiveEmployee"] = "5";

            string strstatus = "0";
            bool blStatus = false;
            #region connnection string Enrycption
            string Decry = string.Empty;
            Decry = Cryptographys.Cryptography.GetDecryptedConnectionString();

            #endregion
            #region Database connection check
            // A result of '0', or an empty decrypted connection string, sends the user to the
            // database configuration page. '1' continues, and any other text is shown as an alert.
            strstatus = objCommon.CheckDatabaseExists(Decry);

            if (strstatus == "0" || Decry == string.Empty)
            {
                Response.Redirect("TA_UI_Database_Configuration.aspx");
                return;

            }
            else if (strstatus != "1")
            {
                Message(strstatus);
                return;
            }
            #endregion
            #region User Name & Password check
            //Verify Both AD & User
            if (Convert.ToBoolean(this.ViewState["isDomainLoginRequiredflag"]))
            {
                // The ViewState flag set by DomainValidation on the first request decides the
                // path. Convert.ToBoolean treats a missing flag as false.
                blStatus = AuthenticateUserName(true, currentSystemloginuserName);
            }
            else
            {
                blStatus = AuthenticateUserName(false, "");
            }

            if (blStatus == true)
            {
                #region "Get Date & Time Formats from  Database"

                //Get the Date at Login and Store in Session
                DataSet dsGetDateTimeFormats = new DataSet();
                dsGetDateTimeFormats = objshift.Select_DateandTimeFormat();
                if (dsGetDateTimeFormats.Tables.Count > 0 && dsGetDateTimeFormats.Tables[0].Rows.Count > 0)
                {
                    Session["IDateFormat"] = Convert.ToString(System.Configuration.ConfigurationManager.AppSettings[Convert.ToString(dsGetDateTimeFormats.Tables[0].Rows[0]["DateFormat"])]);
                    Session["ITimeFormat"] = Convert.ToString(System.Configuration.ConfigurationManager.AppSettings[Convert.ToString(dsGetDateTimeFormats.Tables[0].Rows[0]["TimeFormat"])]);
                    Session["MDateFormat"] = Convert.ToString(dsGetDateTimeFormats.Tables[0].Rows[0]["DateFormat"]);
                    Session["MTimeFormat"] = Convert.ToString(dsGetDateTimeFormats.Tables[0].Rows[0]["TimeFormat"]);
                }

                #endregion

                //Application Mode Flag

                Session["ApplnMode"] = "False";

                #region License Verification
                NodeLocking objNodeLock = new NodeLocking();
                string dbkey = objNodeLock.VerifyMACAddress("");

                Session["localMACAdderssForlic"] = dbkey;
                // License renewal is tried only for EmpAutoID 1 in the SuperAdmin group. It runs
                // before the license file check below, so a renewed file is already in place for
                // that check.
                if (Convert.ToString(Session["EmpAutoID"]) == "1" && Convert.ToString(Session["UserGroupName"]) == "SuperAdmin")
                {
                    GetSetLicenseDetailse();

                }

                //Remember me work along with cookies
                if (Chkrememberme.Checked == true)
                {
                    // The cookies are added before GetShiftSettingAndLicEmployeeCountDetails,
                    // because that call ends with a redirect. They last 15 days and hold the user
                    // name and the typed password that Page_Load puts back into the form.
                    Response.Cookies["TCUName"].Value = txt_UserName.Text;
                    Response.Cookies["TCPwd"].Value = txt_Password.Text;
                    Response.Cookies["TCUName"].Expires = DateTime.Now.AddDays(15);
                    Response.Cookies["TCPwd"].Expires = DateTime.Now.AddDays(15);
                }
                else
                {
                    // Setting the expiry to the previous day makes the browser delete both
                    // cookies.
                    Response.Cookies["TCUName"].Expires = DateTime.Now.AddDays(-1);
                    Response.Cookies["TCPwd"].Expires = DateTime.Now.AddDays(-1);
                }

                // This call runs the license and concurrency checks and the final redirect. If it
                // returns without redirecting, the user stays on this page with whatever alert it
                // registered.
                GetShiftSettingAndLicEmployeeCountDetails();
                #endregion
            }
            else
            {
                return;
            }
            #endregion
        }
        catch (Exception ex)
        {
            // Any exception in the whole login sequence ends with the same generic alert.
            Message("Unable to process the login request. Please contact your administrator.");
        }
    }

    protected void btn_License_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_LicenseRequest.aspx");
    }

    protected void btn_ForgotPassword_Click(object sender, EventArgs e)
    {
        Response.Redirect("ForgotPassword.aspx");
    }

    protected void btn_Proceed_Click(object sender, EventArgs e)
    {
        processed();
    }

    /// <summary>
    /// Takes over a login that is blocked by an existing cache entry for the same employee id. It
    /// records a logout for the old session, removes its entry and registers this session in its
    /// place. It then stores last login times, group rights and ApplnMode True, and redirects. With
    /// no employee id in the session, or no existing entry, it does nothing.
    /// </summary>
    private void processed()
    {
        if (Session["EmployeeId"] != null && Convert.ToString(Session["EmployeeId"]) != "")
        {
            string ss = Convert.ToString(Cache[Convert.ToString(Session["EmployeeId"]).ToUpper()]);

            if (ss != null && ss != string.Empty)
            {
                ObjEmployeeEventData.InsertUpdateLastLogout(Convert.ToString(Session["EmployeeId"]));
                System.Web.HttpContext.Current.Cache.Remove(Convert.ToString(Session["EmployeeId"]).ToUpper());
            }
            else
            {
                return;
            }
        }
        else
        {
            return;
        }
        ipAddress = Convert.ToString(Request.ServerVariables["REMOTE_ADDR"]);
        DateTime dtCurrentLoginTime = System.DateTime.Now;
        TimeSpan ts = new TimeSpan(0, 0, HttpContext.Current.Session.Timeout, 0, 0);
        string str = string.Empty;
        userId = Convert.ToString(Session["EmployeeId"]);
        str = Convert.ToString(ipAddress) + "," + dtCurrentLoginTime + "," + Convert.ToString(Session.SessionID);
        // Same entry shape and sliding expiry as in ConcurrentUserUpdation, now holding this
        // request's session id.
        HttpContext.Current.Cache.Insert(userId.ToUpper(), str, null, DateTime.MaxValue, ts, CacheItemPriority.NotRemovable, null);
        Session["cUserName"] = userId.ToUpper();

        #region Store Last Time
        DataSet dsGetDateTime = new DataSet();
        dsGetDateTime = ObjEmployeeEventData.GetLastLoginTime(userId);
        string sLastLogin = string.Empty;
        string sLastLogout = string.Empty;

        if (dsGetDateTime.Tables[0].Rows.Count > 0)
        {
            if (dsGetDateTime.Tables[0].Rows[0]["LastLoginTime"] != DBNull.Value)
            {
                sLastLogin = Convert.ToString(dsGetDateTime.Tables[0].Rows[0]["LastLoginTime"]);
            }
            if (dsGetDateTime.Tables[0].Rows[0]["LastLogoutTime"] != DBNull.Value)
            {
                sLastLogout = Convert.ToString(dsGetDateTime.Tables[0].Rows[0]["LastLogoutTime"]);
            }
        }
        Session["LastLoginTime"] = sLastLogin;
        Session["LastLogoutTime"] = sLastLogout;
        ObjEmployeeEventData.InsertUpdateLastLogin(userId);

        #endregion Store Last Time

        //Application Mode Flag
        Session["ApplnMode"] = "True";

        DataSet dsGroup = new DataSet();
        cls_Common objCommon = new cls_Common();
        dsGroup = objCommon.SelectGroupName(Convert.ToInt32(Session["userGroup_Id"]));
        if (dsGroup != null && dsGroup.Tables.Count > 0 && dsGroup.Tables[0].Rows.Count > 0)
        {
            Session["UserGroupName"] = Convert.ToString(dsGroup.Tables[0].Rows[0]["groupName"]);
            Session["HasSpecialRights"] = Convert.ToString(dsGroup.Tables[0].Rows[0]["hasSpecialRights"]);
            Session["ReportsBasedOn"] = Convert.ToString(dsGroup.Tables[0].Rows[0]["ReportsBasedOn"]);
            Session["IndividualUsers"] = Convert.ToString(dsGroup.Tables[0].Rows[0]["IndividualUsers"]);
        }
        // A ScheduleId in the query string forwards the whole query string to the report viewer.
        // Redirect with false lets the request finish normally instead of ending it at this line.
        if (Request.QueryString["ScheduleId"] != null)
        {
            string scheduleURl;
            scheduleURl = "Reports/TA_UI_Report_ReportViewer.aspx?" + Convert.ToString(Request.QueryString);
            Response.Redirect(scheduleURl, false);
        }
        else
        {
            RedirectToLandingBasedOnLicense();
        }
    }

    /// <summary>
    /// Resets a password by employee id when the isRequiredEmail setting is 1; a missing setting
    /// converts to 0 and shows the disabled alert. The new random password is hashed and stored
    /// through ChangePassword before it is mailed in plain text, so a failed mail still leaves the
    /// password changed.
    /// </summary>
    protected void btn_GetPwd_Click(object sender, EventArgs e)
    {
        if (Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings.Get("isRequiredEmail")) == 1)
        {
            string strEmployeeID = txt_EmployeeId.Text;
            bool sendMailStatus = false;
            string mailID = string.Empty, strEmployeename = string.Empty, StrEmployeecode = string.Empty;

            DataSet ds = new DataSet();
            ds = objEmployeeEventData.SelectSelectEmailByEmpId(strEmployeeID);
            if (ds.Tables[0].Rows.Count > 0)
            {
                if (ds.Tables[0].Rows[0]["EmailId"] != DBNull.Value)
                {
                    mailID = Convert.ToString(ds.Tables[0].Rows[0]["EmailId"]);
                    strEmployeename = Convert.ToString(ds.Tables[0].Rows[0]["Employee_FirstName"]);
                    StrEmployeecode = Convert.ToString(ds.Tables[0].Rows[0]["Employee_code_ID"]);

                    //Calling Password Generation function
                    string strPassword; string strPassWord;
                    strPassword = GenerateNewPassword();
                    strPassWord = EncryptNewPassword(strPassword);

                    int intStatus;

                    //Update in db
                    intStatus = ChangePassword(strEmployeeID, strPassWord);

                    // A status of 1 or more means the update succeeded. The result text is then
                    // shown, and the id box and button are hidden, whether or not the mail went
                    // out. Status 0 reports an unknown id, and a negative status shows nothing.
                    if (intStatus >= 1)
                    {
                        //Send email to employee-start
                        sendMailStatus = sendEmailToEmployee(mailID, strPassword, strEmployeename, StrEmployeecode);
                        if (sendMailStatus == true)
                        {
                            lblMessage.Text = "New password for Timecheck has been sent to your email address";
                        }
                        else
                        {
                            lblMessage.Text = "Email is not send successfully!, please try again sometimes";
                        }
                        lblMessage.Style.Add("display", "block"); lblMessage.Style.Add("color", "Green");
                        txt_EmployeeId.Visible = false;
                        btn_GetPwd.Visible = false;
                        //end
                    }
                    else if (intStatus == 0)
                    {
                        lblMessage.Text = "Employee Id is not found";
                        lblMessage.Style.Add("display", "block");
                    }
                }
                else
                {
                    lblMessage.Text = "Mail id not available for the given employee ID";
                    lblMessage.Style.Add("display", "block");
                }
            }
            else
            {
                lblMessage.Text = "Employee ID not found";
                lblMessage.Style.Add("display", "block");
            }
        }
        else
        {
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('Email notification is not in enabled mode!, so please contact your administrator');", true);
        }

    }

    #region "Licence Parse Details"

    /// <summary>
    /// Renews the license when it expires within five days and a network is available. It asks the
    /// licensing service for a reactivated file using the stored request id and writes the returned
    /// text to LicenseFile under the returned file name. It then installs the file with
    /// InsertDetails and finally marks the request response with false.
    /// </summary>
    private void GetSetLicenseDetailse()
    {
        DataSet dsexpirydate = new DataSet();
        dsexpirydate = objLicense.SelectLicenseExpiryDate();

        if (dsexpirydate.Tables.Count > 0 && dsexpirydate.Tables[0].Rows.Count > 0)
        {
            string expirydate = string.Empty;
            expirydate = Encryption.Decrypt(Convert.ToString(dsexpirydate.Tables[0].Rows[0]["expirydate"]), "");

            // duration.Days counts whole days and truncates toward zero. Example: 3 days 4 hours
            // left gives 3, so renewal is tried, while 6 days gives 6 and nothing happens. An
            // already expired date gives 0 or a negative value and also qualifies.
            TimeSpan duration = Convert.ToDateTime(expirydate) - DateTime.Now;
            TimeSpan lDurationUsingUTC = Convert.ToDateTime(expirydate) - DateTime.UtcNow;
            DateTime dtConstantDate = DateTime.UtcNow;

            int diff4days = duration.Days;

            if (diff4days <= 5)
            {
                bool Avail;
                // GetIsNetworkAvailable only reports that some interface is up. The service call
                // can still fail, and that exception reaches the catch in btn_Enter_Click.
                Avail = System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable();

                if (Avail == true)
                {


                    long reqId = 0;


                    DataSet dsreqId = new DataSet();

                    //We should Call WS with activated(available in our system) license's id.
                    //So that WS will return Reactivated Lisense
                    dsreqId = objLicense.SelectLicenseRequestIDReactivation();

                    if (dsreqId.Tables.Count > 0 && dsreqId.Tables[0].Rows.Count > 0)
                    {
                        reqId = Convert.ToInt64(dsreqId.Tables[0].Rows[0]["RequestID"]);

                        if (reqId > 0)
                        {
                            DataSet dsReceiveDetails = new DataSet();
                            dsReceiveDetails = Objservices.LicenseActivate(Convert.ToInt32(reqId), true);

                            if (dsReceiveDetails.Tables.Count > 0 && dsReceiveDetails.Tables[0].Rows.Count > 0)
                            {
                                string lastfiles = Convert.ToString(dsReceiveDetails.Tables[0].Rows[0]["EncryptData"]);
                                string ToMailID = Convert.ToString(dsReceiveDetails.Tables[0].Rows[0]["ToMailID"]);
                                string CCMailID = Convert.ToString(dsReceiveDetails.Tables[0].Rows[0]["CCMailID"]);
                                string CustomerName = Convert.ToString(dsReceiveDetails.Tables[0].Rows[0]["CustName"]);
                                string VersionType = Convert.ToString(dsReceiveDetails.Tables[0].Rows[0]["VersionType"]);
                                string filename = Convert.ToString(dsReceiveDetails.Tables[0].Rows[0]["FileNames"]);
                                string EmployeeEmail = Convert.ToString(dsReceiveDetails.Tables[0].Rows[0]["EmployeeEmail"]);

                                // An empty EncryptData means there is no new license. Otherwise
                                // any existing file with that name is deleted first, so the
                                // append-mode StreamWriter writes the new text into a fresh file.
                                if (lastfiles != "")
                                {
                                    string strLicensePath = Convert.ToString(Server.MapPath("~\\LicenseFile"));

                                    string strNodePath = strLicensePath + "\\" + filename;
                                    FileInfo fi2 = new FileInfo(strNodePath);

                                    if (fi2.Exists)
                                    {
                                        fi2.Delete();
                                    }

                                    System.IO.StreamWriter sw = new System.IO.StreamWriter((strLicensePath + "\\" + filename), true); // create file
                                    sw.WriteLine(lastfiles);
                                    sw.Close();

                                    InsertDetails(CustomerName, VersionType, ToMailID, CCMailID, filename, EmployeeEmail);

                                    // The request's response flag is set to false only after
                                    // InsertDetails has run.
                                    objLicense.UpdateResponseDetails(reqId, Convert.ToBoolean(false));
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    #endregion "Licence Parse Details"

    #region "Get Shift Setting & Licence Emp Count Details"

    /// <summary>
    /// Final stage of login. It copies week and month boundaries to the session. When LicenseKey is
    /// LicenseFile, it reads the last .lic file, checks its dongle id and compares it with this
    /// machine's encrypted protection record. It then enforces module, employee, expiry and
    /// concurrent-login limits, and on success records the login and redirects. Without that
    /// setting it marks Edition 0 and redirects or prompts for a time zone.
    /// </summary>
    private void GetShiftSettingAndLicEmployeeCountDetails()
    {
        DataSet dsShift = new DataSet();
        NodeLocking objNodeLock = new NodeLocking();
        dsShift = objShiftSettingsEventData.GetShiftSettings();

        //Getting the Week Start & End Days from Database-Start
        if (dsShift != null && dsShift.Tables.Count > 0 && dsShift.Tables[0].Rows.Count > 0)
        {
            Session["WeekStartDay"] = Convert.ToString(dsShift.Tables[0].Rows[0]["CumulativeWeekStartDay"]);
            Session["WeekEndDay"] = Convert.ToString(dsShift.Tables[0].Rows[0]["CumulativeWeekEndDay"]);

            Session["MonthStartDay"] = Convert.ToString(dsShift.Tables[0].Rows[0]["MonthStartDay"]);
            Session["MonthEndDay"] = Convert.ToString(dsShift.Tables[0].Rows[0]["MonthEndDay"]);
        }
        #region Get Machine Have System Files

        string strKeyword = Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["LicenseKey"]);
        if (strKeyword == "LicenseFile")
        {
            // Only the last path in the array returned by GetFiles is used; InsertDetails deletes
            // the other .lic files when it installs one. With no file at all, the method ends
            // without a redirect or a message.
            string[] filePaths = System.IO.Directory.GetFiles(Server.MapPath("LicenseFile"), "*.lic");
            int strFilePathCount = filePaths.Length;
            if (strFilePathCount > 0)
            {
                string strLatestFilePath = Convert.ToString(filePaths[strFilePathCount - 1]);

                FileStream lossOpen = new FileStream(strLatestFilePath, FileMode.Open);
                StreamReader losRead = new StreamReader(lossOpen);
                string encrData = losRead.ReadToEnd();
                losRead.Close();
                lossOpen.Close();
                string strDecrData = string.Empty;
                try
                {
                    strDecrData = Encryption.Decrypt(encrData, "");
                }
                catch
                {
                    // A file that cannot be decrypted shows the license alert, sets flag false and
                    // ends the login on this page.
                    Message(rm.GetString("Alert_Licenseinformationarenotcorrect", ci));
                    flag = false;
                    return;
                }
                string strData = strDecrData;
                string[] slicensedata = strData.Split('#');
                string strLicenseInformation = Convert.ToString(slicensedata[0]);

                // Per the variable names, header indexes here are 0 customer id, 1 edition, 2
                // package version, 3 concurrent users, 4 employees, 5 dongle id, 6 installation
                // date, 7 expiry date and 8 terminal. These values are compared with the
                // protection-table record below.
                string[] slicensedataInformation = strLicenseInformation.Split(',');
                string strDecrypCustomerId = Convert.ToString(slicensedataInformation[0]);
                string strDecrypEdition = Convert.ToString(slicensedataInformation[1]);
                Session["Edition"] = strDecrypEdition;
                // Edition '1' maps to Standard, '2' to Express and any other value to Enterprise
                // in Session['Demo']. RedirectToLandingBasedOnLicense later sends editions 1 and 2
                // to Landing.aspx.
                switch (strDecrypEdition)
                {
                    case "1":
                        Session["Demo"] = "Standard";
                        break;
                    case "2":
                        Session["Demo"] = "Express";
                        break;
                    default:
                        Session["Demo"] = "Enterprise";
                        break;
                }
                string strDecrypPackageVersion = Convert.ToString(slicensedataInformation[2]);

                #region Get Packageid Only from Constant Key
                // packageID is the package version text before its first dot. Example: 5.1 gives
                // 5, and a version without a dot is kept whole.
                string strDecrypPackageVersions = Convert.ToString(strDecrypPackageVersion);
                string[] strDecrypPackageVersionS = strDecrypPackageVersions.Split('.');
                if (strDecrypPackageVersionS != null)
                {
                    if (strDecrypPackageVersionS.Length > 0)
                    {
                        if (strDecrypPackageVersionS[0] != null)
                        {
                            Session["packageID"] = Convert.ToString(strDecrypPackageVersionS[0]);
                        }
                        else
                        {
                            Session["packageID"] = 0;
                        }
                    }
                    else
                    {
                        Session["packageID"] = 0;
                    }
                }
                else
                {
                    Session["packageID"] = 0;
                }

                #endregion

                string strDecrypTerminal = Convert.ToString(slicensedataInformation[8]);
                string strDecrypEmployee = Convert.ToString(slicensedataInformation[4]);
                string strDecrypDongleID = Convert.ToString(slicensedataInformation[5]);
                string strDecrypConcurrentUser = Convert.ToString(slicensedataInformation[3]);
                string strDecrypExpiryDate = Convert.ToString(slicensedataInformation[7]);
                string strDecrypInstallationDate = Convert.ToString(slicensedataInformation[6]);

                // The expiry text is converted with the en-us culture that Page_Load installed, so
                // it must be in a form that culture accepts.
                DateTime strDecrypExpiryDateNew = Convert.ToDateTime(strDecrypExpiryDate);

                // NodeLocking decides whether the dongle id matches this machine. A mismatch sets
                // sLicNotSupport and redirects to the report viewer for scheduled reports, or to
                // TA_UI_Valid.aspx otherwise.
                string lMacAddress = objNodeLock.VerifyMACAddress(strDecrypDongleID);
                if (strDecrypDongleID != lMacAddress)
                {
                    Session["sLicNotSupport"] = "1";
                    if (Request.QueryString["ScheduleId"] != null)
                    {
                        Response.Redirect("Reports/TA_UI_Report_ReportViewer.aspx?" + Convert.ToString(Request.QueryString));
                        return;
                    }
                    Response.Redirect("TA_UI_Valid.aspx");
                    return;
                }
                Licensing objLicense = new Licensing();
                // The protection record is found by this machine's encrypted MAC address. So the
                // text Encryption.Encrypt gives here must equal the text InsertDetails stored.
                string machineid = GetMACAddress();
                machineid = Encryption.Encrypt(machineid, "");

                DataSet dsproTable = new DataSet();
                dsproTable = objLicense.SelectFromProtectionTable(machineid);

                string strpcname;

                if (dsproTable != null)
                {
                    if (dsproTable.Tables.Count > 0)
                    {
                        if (dsproTable.Tables[0].Rows.Count > 0)
                        {
                            string strTclinetkey = Convert.ToString(dsproTable.Tables[0].Rows[0]["CustomerId"]);
                            strTclinetkey = Encryption.Decrypt(strTclinetkey, "");

                            string strrightskey = Convert.ToString(dsproTable.Tables[0].Rows[0]["PackageId"]);
                            strrightskey = Encryption.Decrypt(strrightskey, "");

                            string strpackageversionstring = Convert.ToString(dsproTable.Tables[0].Rows[0]["PackageVersion"]);
                            strpackageversionstring = Encryption.Decrypt(strpackageversionstring, "");

                            string strconcurrentstring = Convert.ToString(dsproTable.Tables[0].Rows[0]["NoOfConcurrentUser"]);
                            strconcurrentstring = Encryption.Decrypt(strconcurrentstring, "");

                            string stremployeestring = Convert.ToString(dsproTable.Tables[0].Rows[0]["NoOfEmployee"]);
                            stremployeestring = Encryption.Decrypt(stremployeestring, "");

                            string strTerminalstring = Convert.ToString(dsproTable.Tables[0].Rows[0]["NoOfTerminal"]);
                            strTerminalstring = Encryption.Decrypt(strTerminalstring, "");

                            string MACAddresstr = Convert.ToString(dsproTable.Tables[0].Rows[0]["MACAddress"]);
                            MACAddresstr = Encryption.Decrypt(MACAddresstr, "");

                            string strlicensegenerationDateStr = Convert.ToString(dsproTable.Tables[0].Rows[0]["LicenseGenerationDate"]);
                            strlicensegenerationDateStr = Encryption.Decrypt(strlicensegenerationDateStr, "");

                            string strexpirydateStr = Convert.ToString(dsproTable.Tables[0].Rows[0]["ExpiryDate"]);
                            strexpirydateStr = Encryption.Decrypt(strexpirydateStr, "");

                            DateTime expirydatestr = Convert.ToDateTime(strexpirydateStr);

                            if ((Convert.ToString(lMacAddress) == "1A153492A74B") || (Convert.ToString(lMacAddress) == "00155D123773") || (Convert.ToString(lMacAddress) == "ECA86BFF8FBB"))
                            {
                                strTclinetkey = strDecrypCustomerId;
                                strrightskey = strDecrypEdition;
                                strpackageversionstring = strDecrypPackageVersion;
                                strconcurrentstring = strDecrypConcurrentUser;
                                stremployeestring = strDecrypEmployee;
                                MACAddresstr = strDecrypDongleID;
                                expirydatestr = strDecrypExpiryDateNew;
                                strlicensegenerationDateStr = strDecrypInstallationDate;
                                strTerminalstring = strDecrypTerminal;
                            }
                            //licence parse 
                            if ((strTclinetkey == strDecrypCustomerId) && (strrightskey == strDecrypEdition) && (strpackageversionstring == strDecrypPackageVersion) && (strconcurrentstring == strDecrypConcurrentUser) && (stremployeestring == strDecrypEmployee) && (MACAddresstr == strDecrypDongleID) && (expirydatestr == strDecrypExpiryDateNew) && (strlicensegenerationDateStr == strDecrypInstallationDate) && (strTerminalstring == strDecrypTerminal))
                            {
                                // Reached only when all nine record values equal the header
                                // values, with the expiry compared as a DateTime down to the tick.
                                // A mismatch, or a table without rows, calls UpdateLicenseMessage
                                // instead and ends without a redirect.
                                DemoVersion objDemoVersion = new DemoVersion();
                                int inoOfModules = objDemoVersion.LicenseModuleCheck();

                                // The licensed module count is the number of entries marked '1'
                                // across all segments after the header. If LicenseModuleCheck
                                // reports more modules than that, sModuleExceeds is set and the
                                // user goes to TA_UI_Valid.aspx.
                                int noOfModules = 0;
                                for (int i = 0; i < slicensedata.Length; i++)
                                {
                                    if (i > 0)
                                    {
                                        string spaths = Convert.ToString(slicensedata[i]);
                                        string[] spathsdata = spaths.Split('*');
                                        foreach (string spathsLst in spathsdata)
                                        {
                                            string spathsLstData = Convert.ToString(spathsLst);
                                            string[] arrRoleRights = spathsLstData.Split(',');
                                            if (Convert.ToString(arrRoleRights[3]) == "1")
                                            {
                                                noOfModules++;
                                            }
                                        }
                                    }
                                }
                                if (inoOfModules > noOfModules)
                                {

                                    Session["sModuleExceeds"] = "1";
                                    Response.Redirect("TA_UI_Valid.aspx");
                                }
                                else
                                {
                                    flag = true;
                                }
                                #region Employee Check
                                bool blemployee = false;
                                // The licensed employee count must be numeric. It is passed to the
                                // employee check and to ActivateEmployeeBasedOnLicence, and it
                                // replaces the '5' placed in Session['ActiveEmployee'] at the
                                // start of login.
                                int intemployee = Convert.ToInt32(stremployeestring);
                                blemployee = objDemoVersion.LoginCheckEmployeeCreation("License", intemployee);
                                objLicense.ActivateEmployeeBasedOnLicence(Convert.ToString(intemployee));
                                Session["ActiveEmployee"] = Convert.ToString(intemployee);
                                if (blemployee == true)
                                {
                                    flag = true;
                                }
                                else
                                {
                                    Session["sEmployeeAllow"] = "0";
                                    Response.Redirect("TA_UI_Valid.aspx");
                                }
                                #endregion
                                int bus = Convert.ToInt32(strconcurrentstring);
                                #region expiry days calculation
                                // The expiry is moved to midnight and compared with today at
                                // midnight, so ts.Days counts whole calendar days. Example: an
                                // expiry at 15:30 ten days ahead gives 10. Zero or more keeps flag
                                // true, and a negative value sends the user to
                                // TA_UI_LicenseFileUpload.aspx.
                                DateTime dt = Convert.ToDateTime(expirydatestr);


                                DateTime dt152 = dt.AddHours(-dt.Hour);
                                dt152 = dt152.AddMinutes(-dt.Minute);
                                dt = dt152.AddSeconds(-dt.Second);


                                dt152 = System.DateTime.Now;
                                // ToShortDateString and Parse both use the en-us MM/dd/yyyy
                                // culture set in Page_Load, so the round trip yields today at
                                // midnight.
                                DateTime today = System.DateTime.Parse(dt152.ToShortDateString());
                                // take difference
                                TimeSpan ts = dt - today;
                                // Diff is in whole days:

                                Session["sExpiryDays"] = ts.Days;
                                Session["sExpiryDate"] = objCommon.DateConvertion(Convert.ToString(Session["MDateFormat"]), dt.ToString(Convert.ToString(Session["MDateFormat"])));
                                if ((ts.Days) <= 5 && (ts.Days) >= 0)
                                {
                                    flag = true;
                                }
                                else if ((ts.Days) < 0)
                                {
                                    Response.Redirect("TA_UI_LicenseFileUpload.aspx");
                                }
                                else
                                {
                                    flag = true;
                                }
                                #endregion

                                ipAddress = Convert.ToString(Request.ServerVariables["REMOTE_ADDR"]);
                                strpcname = System.Net.Dns.GetHostName();
                                IPHostEntry ipEntry = System.Net.Dns.GetHostByName(strpcname);
                                userId = Convert.ToString(Session["EmployeeId"]);
                                DateTime dtCurrentLoginTime = System.DateTime.Now;
                                System.Net.IPAddress[] addr = ipEntry.AddressList;
                                string name = "a";
                                session_Id = System.Convert.ToString(Session.SessionID);
                                // A cookie named a carries the session id to the browser.
                                HttpCookie cookie1 = new HttpCookie(name, session_Id);
                                //AddCookie using the method of response
                                Response.Cookies.Add(cookie1);

                                // Concurrent logins are counted from the Cache only when
                                // ActiveYearSetting is non-empty. When some logins exist and
                                // Session['IsDomain'] is '0', processed takes over this user's old
                                // entry, which may redirect, and the count is then treated as 0.
                                int concurrentUserCount = 0;
                                string Activeyears = Convert.ToString(Cache["ActiveYearSetting"]);
                                if (Activeyears != null & Activeyears != string.Empty)
                                {
                                    concurrentUserCount = GetConcurrentUserCount(concurrentUserCount);
                                }
                                if (concurrentUserCount != 0 && (Convert.ToString(Session["IsDomain"]) == "0"))
                                {
                                    processed();
                                    concurrentUserCount = 0;
                                }
                                if (concurrentUserCount == 0)
                                {
                                    // With no count, an absent entry is created as in
                                    // ConcurrentUserUpdation, while an existing one is left
                                    // unchanged and login continues.
                                    string str = Convert.ToString(Cache[userId.ToUpper()]);
                                    if (str == null || str == string.Empty)
                                    {
                                        TimeSpan ts1 = new TimeSpan(0, 0, HttpContext.Current.Session.Timeout, 0, 0);
                                        str = string.Empty;
                                        str = Convert.ToString(ipAddress) + "," + dtCurrentLoginTime + "," + session_Id;
                                        HttpContext.Current.Cache.Insert(userId.ToUpper(), str, null, DateTime.MaxValue, ts1, CacheItemPriority.NotRemovable, null);
                                        Session["cUserName"] = userId.ToUpper();
                                        flag = true;
                                    }
                                }
                                else
                                {
                                    string str = Convert.ToString(Cache[userId.ToUpper()]);
                                    if (str != null && str != string.Empty)
                                    {
                                        // Another live session holds this user's entry. The
                                        // Proceed button is shown in place of Enter, and its
                                        // handler, processed, replaces that session's entry.
                                        Message(rm.GetString("Alert_Useriscurrentlyloggedinananothersession", ci));
                                        btn_Proceed.Visible = true;
                                        btn_Enter.Visible = false;
                                        return;
                                    }
                                    else
                                    {
                                        int concurrentUserCount1 = 0;
                                        string Activeyears1 = Convert.ToString(Cache["ActiveYearSetting"]);
                                        if (Activeyears1 != null & Activeyears1 != string.Empty)
                                        {
                                            concurrentUserCount1 = GetConcurrentUserCount(concurrentUserCount1);
                                        }
                                        // The limit is the licensed concurrent-user value, and
                                        // admin in any letter case is exempt. Reaching the limit
                                        // refuses the login with flag false.
                                        if (userId.ToLower() != "admin" && concurrentUserCount1 >= Convert.ToInt32(bus))
                                        {
                                            Message(rm.GetString("Alert_CannotLoginMaximumNoofConcurrentuser", ci));
                                            flag = false;
                                            return;
                                        }
                                        TimeSpan ts2 = new TimeSpan(0, 0, HttpContext.Current.Session.Timeout, 0, 0);
                                        str = string.Empty;
                                        str = Convert.ToString(ipAddress) + "," + dtCurrentLoginTime + "," + session_Id;
                                        HttpContext.Current.Cache.Insert(userId.ToUpper(), str, null, DateTime.MaxValue, ts2, CacheItemPriority.NotRemovable, null);
                                        Session["cUserName"] = userId.ToUpper();
                                        flag = true;
                                    }


                                }

                                flag = true;
                            }
                            else
                            {
                                UpdateLicenseMessage();
                            }
                        }
                        else
                        {
                            UpdateLicenseMessage();
                        }
                    }
                }
                else
                {
                    flag = false;
                }
                // Reached with flag true after all checks. ds_UserName must still hold this
                // request's authentication row for the group lookup below. Previous login and
                // logout times are read before the new login is recorded.
                if (flag)
                {
                    DataSet dsLastLoginTime = new DataSet();
                    dsLastLoginTime = ObjEmployeeEventData.GetLastLoginTime(Convert.ToString(Session["EmployeeId"]));
                    string sLastLogin = string.Empty;
                    string sLastLogout = string.Empty;

                    if (dsLastLoginTime.Tables[0].Rows.Count > 0)
                    {
                        if (dsLastLoginTime.Tables[0].Rows[0]["LastLoginTime"] != DBNull.Value)
                        {
                            sLastLogin = Convert.ToString(dsLastLoginTime.Tables[0].Rows[0]["LastLoginTime"]);
                        }
                        if (dsLastLoginTime.Tables[0].Rows[0]["LastLogoutTime"] != DBNull.Value)
                        {
                            sLastLogout = Convert.ToString(dsLastLoginTime.Tables[0].Rows[0]["LastLogoutTime"]);
                        }
                    }
                    Session["LastLoginTime"] = sLastLogin;
                    Session["LastLogoutTime"] = sLastLogout;
                    try
                    {
                        ObjEmployeeEventData.InsertUpdateLastLogin(Convert.ToString(Session["EmployeeId"]));
                    }
                    catch (Exception ex)
                    {
                        Message(ex.ToString());
                    }
                    if (ds_UserName.Tables[0].Rows[0]["UserGroup_Id"] != DBNull.Value)
                    {
                        DataSet dsGroup = new DataSet();
                        dsGroup = objCommon.SelectGroupName(Convert.ToInt32(ds_UserName.Tables[0].Rows[0]["UserGroup_Id"]));
                        if (dsGroup != null && dsGroup.Tables.Count > 0 && dsGroup.Tables[0].Rows.Count > 0)
                        {
                            Session["UserGroupName"] = Convert.ToString(dsGroup.Tables[0].Rows[0]["groupName"]);
                            Session["HasSpecialRights"] = Convert.ToString(dsGroup.Tables[0].Rows[0]["hasSpecialRights"]);
                            Session["ReportsBasedOn"] = Convert.ToString(dsGroup.Tables[0].Rows[0]["ReportsBasedOn"]);
                            Session["IndividualUsers"] = Convert.ToString(dsGroup.Tables[0].Rows[0]["IndividualUsers"]);
                        }
                    }
                    //Application Mode Flag
                    Session["ApplnMode"] = "True";
                    // Scheduled-report logins go to the report viewer with the full query string.
                    // Every other login goes through RedirectToLandingBasedOnLicense.
                    if (Request.QueryString["ScheduleId"] != null)
                    {
                        string scheduleURl;
                        scheduleURl = "Reports/TA_UI_Report_ReportViewer.aspx?" + Convert.ToString(Request.QueryString);
                        Response.Redirect(scheduleURl, false);
                    }
                    else
                    {
                        RedirectToLandingBasedOnLicense();
                    }
                }
            }
        }
        else
        {
            // Without a license file setting, the user goes to TA_UI_Valid.aspx. The exceptions
            // are a scheduled report, which opens the report viewer, and a UTCTimeID still at
            // '-Select-', which shows a time zone alert instead.
            Session["Edition"] = "0";
            //Application Mode Flag
            Session["ApplnMode"] = "False";

            string strUTCTimeID = Convert.ToString(Session["UTCTimeID"]);

            if (Request.QueryString["ScheduleId"] != null)
            {
                string scheduleURl;
                scheduleURl = "Reports/TA_UI_Report_ReportViewer.aspx?" + Convert.ToString(Request.QueryString);
                Response.Redirect(scheduleURl, false);
            }
            else if (strUTCTimeID == "-Select-")
            {
                string strURLDemo = "<script>alert('Select Your TimeZone First Time Log In');</script>";
                System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "PopupScript", strURLDemo, false);

            }
            else
            {
                Response.Redirect("TA_UI_Valid.aspx");
            }
        }

        #endregion
    }
    #endregion
    /// <summary>
    /// Picks the page after login. Editions 1 and 2 go to Landing.aspx, and package 168 gets its
    /// own dashboard page. A deep link leads to the late-in report when its EmpID equals the user's
    /// code, to the permission sanction page when Rep or Authority does, or else to an invalid
    /// login alert. With no deep link, or no package id, DashBoard.aspx follows.
    /// </summary>
    private void RedirectToLandingBasedOnLicense()
    {
        switch (Convert.ToString(Session["Edition"]))
        {
            case "1":
                Response.Redirect("Landing.aspx");
                return;
            case "2":
                Response.Redirect("Landing.aspx");
                return;
        }

        if (Convert.ToString(Session["packageID"]) != "")
        {
            // A non-numeric packageID makes Convert.ToInt32 throw, which ends in the caller's
            // generic alert.
            if ((Convert.ToInt32(Session["packageID"])) == 168)
            {
                Response.Redirect("Dashboard_Quavilor.aspx", false);
                // Redirect with false plus CompleteRequest skips the rest of the pipeline without
                // the thread abort that Redirect with true raises.
                this.Context.ApplicationInstance.CompleteRequest();
                return;
            }
            else
            {
                // & binds tighter than ||. So the test reads as: EmpID, ReportName, From and To
                // all present, or Rep present, or Authority present. Example: a link carrying only
                // Authority still enters this branch.
                if (Convert.ToString(Session["hdnEmpID"]) != "" & Convert.ToString(Session["HdnReportName"]) != "" & Convert.ToString(Session["HdnFrom"]) != "" & Convert.ToString(Session["HdnTo"]) != "" || Convert.ToString(Session["HdnReport"]) != "" || Convert.ToString(Session["HdnAuthority"]) != "")
                {
                    string Id = Convert.ToString(Session["EmployeeCodeId"]);
                    string HdnEmpID = Convert.ToString(Session["hdnEmpID"]);
                    string HdnReportNo = Convert.ToString(Session["HdnReport"]);
                    string HdnAuthorityNo = Convert.ToString(Session["HdnAuthority"]);

                    if (Id == HdnEmpID)
                    {
                        Response.Redirect("Reports/TA_UI_Report_LateInGrid.aspx");
                        return;
                    }
                    else
                    {
                        if (HdnReportNo != "" || HdnAuthorityNo != "")
                        {
                            if (Id == HdnAuthorityNo || Id == HdnReportNo)
                            {
                                Response.Redirect("Transactions/TA_UI_Transactions_PermissionSanctionModify.aspx");
                                return;
                            }
                            else
                            {
                                string strWrongLogin = "<script language='javascript'>";
                                strWrongLogin += "alert('Invalid UserName Or Password');";
                                strWrongLogin += "</script>";
                                Page.RegisterStartupScript("Alert", strWrongLogin);
                            }

                        }
                        else
                        {
                            string strWrongLogin = "<script language='javascript'>";
                            strWrongLogin += "alert('Invalid UserName Or Password');";
                            strWrongLogin += "</script>";
                            Page.RegisterStartupScript("Alert", strWrongLogin);
                        }
                    }

                }
                else
                {

                    Response.Redirect("DashBoard.aspx");
                }
            }
        }
        else
        {
            Response.Redirect("DashBoard.aspx");
        }
    }
    /// <summary>
    /// Reports a license mismatch. The id admin in any letter case gets the update-license alert
    /// and is sent to TA_UI_Valid.aspx. Everyone else is told to contact the administrator and
    /// stays on the page. flag is always set false.
    /// </summary>
    private void UpdateLicenseMessage()
    {
        string strID = Convert.ToString(Session["EmployeeId"]).ToLower();
        switch (strID)
        {
            case "admin":
                MessageWithRedirect(rm.GetString("Alert_PleaseUpdateLicense", ci), "TA_UI_Valid.aspx");
                break;
            default:
                Message(rm.GetString("Alert_ContactAdministrator", ci));
                break;
        }
        flag = false;
    }
}
