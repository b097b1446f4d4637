/*
 * Collects customer, contact and license-size details and turns them into a license request. On
 * Generate, the page checks that concurrent users do not exceed employees and reads the current
 * version number. When a network interface is up, it submits the request through InsertRequest,
 * records the response with this machine's MAC address and mails the vendor and client addresses.
 * With no network, or when that online block throws, it builds a '*'-separated details string,
 * encrypts it through NodeLocking into a .lrf file under LicenseFile, and streams that file back
 * as a download. Page_Load must run first on every request because it sets rm and ci, which every
 * label and alert uses.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Resources;
using System.Threading;
using System.Globalization;
using System.Reflection;
using System.Net.NetworkInformation;
using OLServices;

public partial class System_Settings_SystemSetting_LicenseRequest : System.Web.UI.Page
{
    /// <summary>
    /// The request fields are filled from trimmed form values at the start of the Generate handler,
    /// then read by both the service call and the offline string; the page object is rebuilt per
    /// request, so they never carry over between postbacks.
    /// </summary>
    string company = string.Empty;
    string address1 = string.Empty;
    string address2 = string.Empty;
    string state = string.Empty;
    string zipCode = string.Empty;
    string city = string.Empty;
    string country = string.Empty;
    string phNo = string.Empty;
    string faxNo = string.Empty;
    string mobileNo = string.Empty;
    string emialId = string.Empty;
    string noOfConcurrentUser = string.Empty;
    string noOfEmployee = string.Empty;
    string noOfTerminal = string.Empty;
    string secEmailID = string.Empty;

    /// <summary>
    /// versiontype is the version dropdown's text; VersionNumber stays empty unless
    /// GettingVersionNumber returns at least one row.
    /// </summary>
    string versiontype = string.Empty;
    string VersionNumber = string.Empty;

    /// <summary>
    /// Used only for GetEmailScripts, which supplies the HTML templates for both mail methods.
    /// </summary>
    LeaveApplicationEventData objLeaveApplicationEventData = new LeaveApplicationEventData();

    /// <summary>
    /// ds_Checkuser receives the rights lookup made in UserRights; an empty first table sends the
    /// user to the landing page.
    /// </summary>
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();

    OL_Services Objservices = new OL_Services();
    Licensing objLic = new Licensing();
    cls_Common objClassCommon = new cls_Common();

    /// <summary>
    /// Set to 1 by each mail method once Send returns without throwing.
    /// </summary>
    int MailSendOrNot;
    /// <summary>
    /// rm and ci are assigned in every Page_Load before the click handlers run, so any localized
    /// alert built later in the request depends on Page_Load having finished first.
    /// </summary>
    private ResourceManager rm;
    private CultureInfo ci;


   /// <summary>
   /// First load only: focus, clear the form and set the menu. The rights check and string loading
   /// run on every request, postbacks included, so a user whose rights are withdrawn is redirected
   /// on the next click.
   /// </summary>
   protected void Page_Load(object sender, EventArgs e)
    {
       
       if (!IsPostBack)
        {
            txtName.Focus();
            // ClearValues puts "0" into the three count boxes, so an untouched form still passes
            // the numeric comparison in the Generate handler (0 <= 0).
            ClearValues();
            // "197" is the same page id that UserRights checks against.
            objClassCommon.menu("LicenseManager", "197");
        }
       
        UserRights(); //Method to get user rights for the page
  
        //To load the resource file values in multilang
        //----------------     start  --------------------------------------
        {
            string slangname = Convert.ToString(Session["Session_ActiveLanguage"]);
            // The resource set is picked per request by the language name held in session, while
            // ci is simply the thread's current culture, not one derived from that language.
            rm = new ResourceManager(slangname, Assembly.Load("App_GlobalResources"));
            ci = Thread.CurrentThread.CurrentCulture;
        }
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        LoadStrings(ci);
        // Hands two localized messages to the client functions MaxLengthh and SetAlertMessages,
        // which the page's own script is expected to define; the fixed key means the block is
        // registered once per page.
        string ssc = "";
        ssc += "<script language='javascript'>";
        ssc += "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
        ssc += "SetAlertMessages('" + rm.GetString("Alert_NoOFConcurrentUsers", ci) + "');";
        ssc += "</script>";

        this.Page.RegisterStartupScript("SetAlertMessages", ssc);
        //----------------    end of  Multilang resource file reading  ---------------------------

    }

   /// <summary>
   /// Returns to the license manager page without saving anything.
   /// </summary>
   protected void btnBack_Click(object sender, EventArgs e)
   {
       Response.Redirect("System_LicenseManager.aspx");
        
   }

   /// <summary>
   /// Either submits the request online or, failing that, produces a downloadable encrypted request
   /// file; any exception not handled inside is shown to the user by the outer catch as an alert.
   /// </summary>
   protected void btnGenerateLicenseRequest_Click(object sender, EventArgs e)
   {
      
       try
       {
           // Convert.ToInt64 throws FormatException on empty or non-numeric text, which lands in
           // the outer catch. Example: 5 users against 100 employees continues; 150 against 100
           // skips the whole block, and the handler ends with no message.
           if (Convert.ToInt64(txtNoOfConcurrentUser.Text) <= Convert.ToInt64(txtNoOfEmployee.Text))
           {
               company = txtName.Text.Trim();
               address1 = txtAddress1.Text.Trim();
               address2 = txtAddress2.Text.Trim();
               state = txtState.Text.Trim();
               zipCode = txtZipCode.Text.Trim();
               city = txtCity.Text.Trim();
               // SelectedItem.ToString() yields the item's text, so the displayed country name is
               // sent, not its value.
               country = ddlCountry.SelectedItem.ToString();
               phNo = txtTelephoneNo.Text.Trim();
               faxNo = txtFaxNo.Text.Trim();
               mobileNo = txtMobileNo.Text.Trim();
               emialId = txtEmailId.Text.Trim();
               noOfConcurrentUser = txtNoOfConcurrentUser.Text.Trim();
               noOfEmployee = txtNoOfEmployee.Text.Trim();
               noOfTerminal = txtNoOfTerminal.Text.Trim();
               secEmailID = txtSecondEmailId.Text.Trim();
               versiontype = Convert.ToString(ddlVersiontype.SelectedItem.Text);
               
               // MAC address of the first adapter that reports one; it is sent with the online
               // request and also stored with the response.
               string sMACAddress = GetMACAddress();
               // RequestID stays -1 when SelectLicenseRequestID returns no rows, and that -1 is
               // what InsertRequest then receives.
               Int64 RequestID = -1;
               DataSet ds = new DataSet();
               ds = objLic.GettingVersionNumber();
               if (ds.Tables.Count > 0)
               {
                   if (ds.Tables[0].Rows.Count > 0)
                   {
                       VersionNumber = Convert.ToString(ds.Tables[0].Rows[0]["versionNumber"]);
                   }
               }
               // GetIsNetworkAvailable only reports whether some non-loopback interface is up; it
               // does not prove the service is reachable, so an unreachable service still ends up
               // in the catch below.
               bool IsConnected = System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable();
               if (IsConnected == true)
               {
                   DataSet ds1 = new DataSet();
                   ds1 = objLic.SelectLicenseRequestID();
                   if (ds1.Tables.Count > 0)
                   {
                       if (ds1.Tables[0].Rows.Count > 0)
                       {
                           RequestID = Convert.ToInt64(ds1.Tables[0].Rows[0]["RequestID"]);
                       }
                   }
                   // Anything thrown inside this try, including InsertLicenseResponseData,
                   // switches the request to the offline file path in the catch.
                   try
                   {
                       DataSet dsLicenseRequest = new DataSet();
                       // The count fields are converted to Int64 again here; the session user is
                       // passed as the requester and the final argument is an empty string.
                       dsLicenseRequest = Objservices.InsertRequest(RequestID, company, address1, address2, city, zipCode, state, country, phNo, faxNo, mobileNo, emialId, secEmailID, Convert.ToInt64(noOfConcurrentUser), Convert.ToInt64(noOfEmployee), Convert.ToInt64(noOfTerminal), versiontype,VersionNumber, sMACAddress, Convert.ToString(Session["user"]), "");
                       if (dsLicenseRequest.Tables.Count > 0)

                           if (dsLicenseRequest.Tables[0].Rows.Count > 0)
                           {
                               // A returned RequestID of 0 means a license file was already
                               // generated, so the user is alerted and sent to the activation page
                               // instead.
                               Int64 iRequestID = Convert.ToInt64(dsLicenseRequest.Tables[0].Rows[0]["RequestID"]);

                               if (iRequestID == 0)
                               {
                                   ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_Licfilealreadygenerated", ci) + "');window.location='SystemSetting_License_Activation.aspx';", true);
                                   ClearValues();
                               }
                               else
                               {
                                   // Vendor recipients come from the service response; client
                                   // recipients are the primary email plus the optional second
                                   // one, joined as "primary;secondary", which the mail methods
                                   // split back on ';'.
                                   string sToEmailId = Convert.ToString(dsLicenseRequest.Tables[0].Rows[0]["ToMailID"]);
                                   string sCCEmailId = Convert.ToString(dsLicenseRequest.Tables[0].Rows[0]["CCMailID"]);
                                   string sToEmailId2 = Convert.ToString(txtEmailId.Text);
                                   if (Convert.ToString(txtSecondEmailId.Text) != string.Empty)
                                   {
                                       sToEmailId2 = sToEmailId2 + ";" + txtSecondEmailId.Text;
                                   }
                                   // The response is recorded before the email setting is checked,
                                   // so it is stored even when the email-disabled branch returns
                                   // early.
                                   objLic.InsertLicenseResponseData(iRequestID, sMACAddress, true);

                                   // A missing isRequiredEmail key makes Convert.ToInt32(null)
                                   // return 0, which takes the disabled branch; a non-numeric
                                   // value throws into the catch and the offline path.
                                   if (Convert.ToInt32(ConfigurationManager.AppSettings.Get("isRequiredEmail")) == 1)
                                   {
                                       TriggerMail("TimeCheck License Request Send Successfully", "TimeCheck License Request ", sToEmailId, sCCEmailId);
                                       TriggerMailForClient("TimeCheck License Request Send Successfully", "TimeCheck License Request ", sToEmailId2);

                                   }
                                   else
                                   {
                                       string om1 = "<script language='javascript' type='text/javascript'>";
                                       om1 = om1 + "alert('Email notification is not in enabled mode, please enabled it first and then try license requisition');";
                                       om1 = om1 + " </script>";
                                       //Create the Script to Show Msg
                                       RegisterStartupScript("AlertLicInfoNotCorrect", om1);
                                       // Returning here skips ClearValues and the success alert,
                                       // so the form keeps what the user typed.
                                       return;
                                   }

                                   ClearValues();

                                   // After the alert the browser reloads this page with a fresh
                                   // GET, which clears the form again on first load.
                                   ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_LicenseRequestSendSuccessfully", ci) + "');window.location='SystemSetting_LicenseRequest.aspx';", true);
                               }
                           }
                           else
                           {
                               // The service returned a table with no rows, so only a failure
                               // alert is shown and nothing is recorded.
                               ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_Unabletosendlicenserequest", ci) + "');", true);
                           }
                   }
                   catch
                   {
                       // Offline request: 18 fields joined by '*' in a fixed order whose positions
                       // carry their meaning, so an empty address2 still leaves two adjacent
                       // asterisks (Name*Addr1**State...). This block is repeated in the
                       // no-network branch, and both copies must stay identical.
                       string strlic = String.Empty;
                       string strNoOfEmployeecom = String.Empty;
                       strlic += company;
                       strlic += "*" + address1;
                       strlic += "*" + address2;
                       strlic += "*" + state;
                       strlic += "*" + zipCode;
                       strlic += "*" + city;
                       strlic += "*" + country;
                       strlic += "*" + phNo;
                       strlic += "*" + faxNo;
                       strlic += "*" + mobileNo;
                       strlic += "*" + emialId;
                       strlic += "*" + noOfConcurrentUser;
                       strlic += "*" + noOfEmployee;

                       // Uses the last path in the array GetFiles returns; a missing LicenseFile
                       // folder throws into the outer catch.
                       string[] filePaths = System.IO.Directory.GetFiles(Server.MapPath("..\\LicenseFile"), "*.lic");
                       int length = filePaths.Length;
                       if (length > 0)
                       {
                           string FileName = filePaths[length - 1].ToString();
                           FileStream fs = new FileStream(FileName, FileMode.Open);
                           StreamReader sr = new StreamReader(fs);
                           string strAllLines = sr.ReadToEnd();
                           sr.Close();
                           fs.Close();
                           String clsDecrypt = string.Empty;
                           try
                           {
                               // If the existing license text cannot be decrypted, a localized
                               // alert is shown and no request file is produced.
                               clsDecrypt = Encryption.Decrypt(strAllLines, "");
                           }
                           catch
                           {
                               string om1 = "<script language='javascript' type='text/javascript'>";
                               om1 = om1 + "alert('" + rm.GetString("Alert_Licenseinformationarenotcorrect", ci) + "');";
                               om1 = om1 + " </script>";
                               //Create the Script to Show Msg
                               RegisterStartupScript("AlertLicInfoNotCorrect", om1);
                               return;
                           }
                           // The decrypted text is split on '#', then its first part on ','; the
                           // first item becomes field 14. Example: "A,B#C" gives "A". With no .lic
                           // file, field 14 is empty.
                           string[] strArry = clsDecrypt.Split('#');
                           string CompantyData = strArry[0].ToString();
                           string[] MacAddressArray = CompantyData.Split(',');
                           strNoOfEmployeecom = MacAddressArray[0].ToString();
                       }

                       strlic += "*" + strNoOfEmployeecom;
                       strlic += "*" + noOfTerminal;
                       strlic += "*" + secEmailID;
                       strlic += "*" + versiontype;
                       strlic += "*" + VersionNumber;
                       // The unencrypted details string is kept in session before the encrypted
                       // copy is written.
                       Session["companyDetails"] = strlic;
                       Logger log = new Logger();
                       // GetLicenseRequestFilePath throws ArgumentException when the company name
                       // would resolve outside LicenseFile, which the outer catch then shows.
                       log.FileName = GetLicenseRequestFilePath(company);
                       FileInfo fi = new FileInfo(log.FileName);
                       NodeLocking obj = new NodeLocking();
                       // The encrypted details are written to the request file through Logger, and
                       // that same file is read back below to build the download.
                       log.Write(obj.GetEncryptedNodeId("", strlic));

                       // Clearing the buffered output makes the file bytes the whole response
                       // body; the attachment header makes the browser save it as "<company>.lrf".
                       Response.Clear();
                       Response.ContentType = MimeType(log.FileName);
                       System.Web.HttpContext.Current.Response.AddHeader("Content-Disposition", "attachment; filename=\"" + Path.GetFileName(log.FileName) + "\"");
                       FileStream sourceFile = new FileStream(log.FileName, FileMode.Open);
                       long fileSize;
                       fileSize = sourceFile.Length;
                       // The whole file is loaded into one array with a single Read call before it
                       // is written out, and End stops any further page processing.
                       byte[] getContent = new byte[(int)fileSize];
                       sourceFile.Read(getContent, 0, (int)sourceFile.Length);
                       sourceFile.Close();
                       Response.BinaryWrite(getContent);
                       Response.End();
                   }
               }
               else
               {
                   // No network interface: builds the same 18-field '*' string, .lrf file and
                   // download as the catch above, so any format change must be made in both
                   // places.
                   string strlic = String.Empty;
                   string strNoOfEmployeecom = String.Empty;
                   strlic += company;
                   strlic += "*" + address1;
                   strlic += "*" + address2;
                   strlic += "*" + state;
                   strlic += "*" + zipCode;
                   strlic += "*" + city;
                   strlic += "*" + country;
                   strlic += "*" + phNo;
                   strlic += "*" + faxNo;
                   strlic += "*" + mobileNo;
                   strlic += "*" + emialId;
                   strlic += "*" + noOfConcurrentUser;
                   strlic += "*" + noOfEmployee;

                   string[] filePaths = System.IO.Directory.GetFiles(Server.MapPath("..\\LicenseFile"), "*.lic");
                   int length = filePaths.Length;
                   if (length > 0)
                   {
                       string FileName = filePaths[length - 1].ToString();
                       FileStream fs = new FileStream(FileName, FileMode.Open);
                       StreamReader sr = new StreamReader(fs);
                       string strAllLines = sr.ReadToEnd();
                       sr.Close();
                       fs.Close();
                       String clsDecrypt = string.Empty;
                       try
                       {
                           clsDecrypt = Encryption.Decrypt(strAllLines, "");
                       }
                       catch
                       {
                           string om1 = "<script language='javascript' type='text/javascript'>";
                           om1 = om1 + "alert('" + rm.GetString("Alert_Licenseinformationarenotcorrect", ci) + "');";
                           om1 = om1 + " </script>";
                           //Create the Script to Show Msg
                           RegisterStartupScript("AlertLicInfoNotCorrect", om1);
                           return;
                       }
                       string[] strArry = clsDecrypt.Split('#');
                       string CompantyData = strArry[0].ToString();
                       string[] MacAddressArray = CompantyData.Split(',');
                       strNoOfEmployeecom = MacAddressArray[0].ToString();
                   }

                   strlic += "*" + strNoOfEmployeecom;
                   strlic += "*" + noOfTerminal;
                   strlic += "*" + secEmailID;
                   strlic += "*" + versiontype;
                   strlic += "*" + VersionNumber;
                   Session["companyDetails"] = strlic;
                   Logger log = new Logger();
                   log.FileName = GetLicenseRequestFilePath(company);
                   FileInfo fi = new FileInfo(log.FileName);
                   NodeLocking obj = new NodeLocking();
                   log.Write(obj.GetEncryptedNodeId("", strlic));

                   Response.Clear();
                   Response.ContentType = MimeType(log.FileName);
                   System.Web.HttpContext.Current.Response.AddHeader("Content-Disposition", "attachment; filename=\"" + Path.GetFileName(log.FileName) + "\"");
                   FileStream sourceFile = new FileStream(log.FileName, FileMode.Open);
                   long fileSize;
                   fileSize = sourceFile.Length;
                   byte[] getContent = new byte[(int)fileSize];
                   sourceFile.Read(getContent, 0, (int)sourceFile.Length);
                   sourceFile.Close();
                   Response.BinaryWrite(getContent);
                   Response.End();
               }
           }
       }
       catch (Exception ex)
       {
           string om1 = "<script language='javascript' type='text/javascript'>";
           // The exception's full text is escaped with JavaScriptStringEncode so that quotes or
           // newlines in it cannot break the alert's string literal.
           om1 = om1 + "alert('" + HttpUtility.JavaScriptStringEncode(ex.ToString()) + "');";
           om1 = om1 + " </script>";
           //Create the Script to Show Msg
           RegisterStartupScript("AlertLicInfoNotCorrect", om1);
       }
        
   }

    /// <summary>
    /// Fills every caption, button and validator message from the current resource set; it runs on
    /// each request, so language changes take effect on the next postback.
    /// </summary>
    private void LoadStrings(System.Globalization.CultureInfo ci)
    {  
        //-------------  page header
        lbl_Header.Text = rm.GetString("License_Request_Generation", ci);
        //------------- Message at top left caption
        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
        //------------- Captions
        lblCompanyDetail.Text = rm.GetString("Customer", ci);
        lblName.Text = rm.GetString("OrgLevels_CompDetails_Name", ci);
        lblAddress1.Text = rm.GetString("Address_1", ci);
        lblAddress2.Text = rm.GetString("Address_2", ci);
        lblCity.Text = rm.GetString("Masters_Generic_City", ci);
        lblZipCode.Text = rm.GetString("Zip_Code", ci);
        lblState.Text = rm.GetString("Masters_Generic_State", ci);
        lblCountry.Text = rm.GetString("Masters_Generic_Country", ci);
        lblCommunicationDetail.Text = rm.GetString("Communication", ci);
        lblTelephoneNo.Text = rm.GetString("Telephone_No", ci);
        lblFaxNo.Text = rm.GetString("Fax_No", ci);
        lblMobileNo.Text= rm.GetString("Mobile_No", ci);
        lblLicenseDetail.Text = rm.GetString("License_For", ci);
        lblNoOfConcurrentUser.Text = rm.GetString("No_Of_Concurrent_Users", ci);
        lblNoOfEmployee.Text = rm.GetString("No_Of_Employees", ci);
        lblNoOfTerminal.Text = rm.GetString("No_Of_Terminals", ci);
        txtSecEmailID.Text = rm.GetString("lblSecondaryEmail", ci);
        lblEmailId.Text = rm.GetString("EmployeeMaster_EmailId", ci);

        //------------- Buttons
        btnGenerateLicenseRequest.Text = "&nbsp;&nbsp;" + rm.GetString("Generate", ci);
        // The two non-breaking spaces are prefixed to both button captions.
        btnBack.Text ="&nbsp;&nbsp;"+ rm.GetString("btn_Back", ci);
        //------------- Validators
        rfvName.ErrorMessage = rm.GetString("Alert_EnterName", ci);
        rfvAddress1.ErrorMessage = rm.GetString("Alert_EnterAddress1", ci);
        rfvCity.ErrorMessage = rm.GetString("Alert_EnterCity", ci);
        rfvState.ErrorMessage = rm.GetString("Alert_EnterState", ci);
        rfvCountry.ErrorMessage = rm.GetString("Validator_State_CountryName", ci);
        rfvTelephoneno.ErrorMessage = rm.GetString("Alert_EnterTelePhoneNo", ci);
        rfvMobileNo.ErrorMessage = rm.GetString("Alert_EnterMobileNo", ci);
        rfvEmailId.ErrorMessage = rm.GetString("Alert_EnterEMailId", ci);
        rfvNoOfConcurrentUser.ErrorMessage = rm.GetString("Alert_EnteNoOfConcurrentUsers", ci);
        revMailId.ErrorMessage = rm.GetString("Alert_EnterValidEmailId", ci);
        rfvNoOfEmployee.ErrorMessage = rm.GetString("Alert_EnterNoOfEmployees", ci);
        rfvNoOfTerminal.ErrorMessage = rm.GetString("Alert_EnterNoOfTerminals", ci);

        // Item 0 of the country list is relabelled as the localized "Select" entry, which
        // ClearValues reselects through SelectedIndex = 0.
        ddlCountry.Items[0].Text = rm.GetString("Select", ci);

    }

    /// <summary>
    /// Returns the physical address of the first adapter whose address text is non-empty, as hex
    /// digits without separators. Adapters reporting an empty address, such as loopback, are
    /// skipped because the check tests for an empty string; with no such adapter the result is
    /// empty.
    /// </summary>
    public string GetMACAddress()
    {
        NetworkInterface[] nics = NetworkInterface.GetAllNetworkInterfaces();
        String sMacAddress = string.Empty;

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
    /// Resolves "&lt;name&gt;.lrf" inside LicenseFile and rejects anything that lands elsewhere.
    /// Example: "Org1" gives "...\LicenseFile\Org1.lrf", while "..\Org1" resolves one folder up,
    /// fails the case-insensitive prefix test and throws.
    /// </summary>
    private string GetLicenseRequestFilePath(string name)
    {
        string baseDir = Path.GetFullPath(Server.MapPath("../LicenseFile"));
        string fullPath = Path.GetFullPath(Path.Combine(baseDir, name + ".lrf"));
        // The trailing separator makes the prefix test reject sibling folders whose names merely
        // begin with "LicenseFile".
        string basePrefix = baseDir.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
        if (!fullPath.StartsWith(basePrefix, StringComparison.OrdinalIgnoreCase))
        {
            throw new ArgumentException("Invalid license request file name.");
        }
        return fullPath;
    }

    /// <summary>
    /// Looks up the extension under HKEY_CLASSES_ROOT and uses its "Content Type" value; when the
    /// key or value is absent the default content type is kept.
    /// </summary>
    private string MimeType(string Filename)
    {
        string mime = "application/octetstream";
        string ext = Path.GetExtension(Filename).ToLower();
        Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(ext);
        if (rk != null && rk.GetValue("Content Type") != null)
            mime = rk.GetValue("Content Type").ToString();
        return mime;
    }

    /// <summary>
    /// Checks the session user group's "addPrv" right for page 197; no rows means a redirect to the
    /// landing page. A missing group id converts to 0.
    /// </summary>
    private void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(197, Convert.ToInt32(Session["userGroup_Id"]), "addPrv");
        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("SystemLandingPage.aspx");
        }
    }

    /// <summary>
    /// Resets every input; the count boxes get "0" rather than empty text so that a later
    /// Convert.ToInt64 on them succeeds.
    /// </summary>
    public void ClearValues()
    {
        txtName.Text = string.Empty;
        txtAddress1.Text = string.Empty;
        txtAddress2.Text = string.Empty;
        txtState.Text = string.Empty;
        txtZipCode.Text = string.Empty;
        txtCity.Text = string.Empty;
        ddlCountry.SelectedIndex = 0;
        txtTelephoneNo.Text = string.Empty;
        txtFaxNo.Text = string.Empty;
        txtMobileNo.Text = string.Empty;
        txtEmailId.Text = string.Empty;
        txtNoOfConcurrentUser.Text = "0";
        txtNoOfEmployee.Text = "0";
        txtNoOfTerminal.Text = "0";
        txtSecondEmailId.Text = string.Empty;
        ddlVersiontype.SelectedIndex = 0;
        
    }

    #region "Email Function"

    /// <summary>
    /// Builds the vendor notification from the "License Request" template and the current form
    /// values, attaching two inline images that the template can reference by content id. Any
    /// failure, including a missing template row, is caught and ignored, so the caller still shows
    /// its success alert.
    /// </summary>
    public void TriggerMail(string bodyContent, string subject, string ToEmail, string CcEmail)
    {
        string script;

        string sFromEmail = string.Empty;
        string sSmtpClient = string.Empty;
        string sSMTPPort = string.Empty;
        string sMailAuthenticateUser = string.Empty;
        string sMailAuthenticatePassword = string.Empty;
        DataTable dt = new DataTable();
        MailMessage mailMessage = new MailMessage();

       
        try
        {
            string sEmailAction = "License Request";
            dt = objLeaveApplicationEventData.GetEmailScripts(sEmailAction);
            // Only the first template row is used; an empty result throws at Rows[0] and no mail
            // is sent.
            script = dt.Rows[0]["ScriptText"].ToString();

            sFromEmail = Convert.ToString(ConfigurationManager.AppSettings["FromId"]);
            sSmtpClient = Convert.ToString(ConfigurationManager.AppSettings["SMTPClientHost"]);
            sSMTPPort = Convert.ToString(ConfigurationManager.AppSettings["SMTPPort"]);
            sMailAuthenticateUser = Convert.ToString(ConfigurationManager.AppSettings["MailAuthenticateUser"]);
            sMailAuthenticatePassword = Convert.ToString(ConfigurationManager.AppSettings["MailAuthenticatePassword"]);


            NetworkCredential nc = new NetworkCredential();

            // SMTPPort must parse as an integer; otherwise the constructor call throws and the
            // mail is skipped.
            SmtpClient mailObj = new SmtpClient(sSmtpClient, Convert.ToInt32(sSMTPPort));

       
            mailMessage.IsBodyHtml = true;


            // Subject shape: "<subject> | <name> | <long date>", using the server's current
            // culture for the date.
            mailMessage.Subject = subject + " | " + txtName.Text.Trim() + " | " + DateTime.Now.ToLongDateString();

            // Each Replace is an exact, case-sensitive match; placeholders missing from the
            // template are simply left out, and unmatched ones stay in the body.
            mailMessage.Body = script.Replace("<<licenserequestdetails>>", txtName.Text + " requested the license ");
            mailMessage.Body = mailMessage.Body.Replace("<<lblemployee>>", "Number Of Employees");
            mailMessage.Body = mailMessage.Body.Replace("<<employee>>", txtNoOfEmployee.Text);
            mailMessage.Body = mailMessage.Body.Replace("<<lblconcurrentusers>>", "Number Of Concurrent Users");
            mailMessage.Body = mailMessage.Body.Replace("<<concurrentusers>>", txtNoOfConcurrentUser.Text);
            mailMessage.Body = mailMessage.Body.Replace("<<lblterminals>>", "Number Of Terminals");
            mailMessage.Body = mailMessage.Body.Replace("<<terminals>>", txtNoOfTerminal.Text);
            mailMessage.Body = mailMessage.Body.Replace("<<lblversion>>", "Version Type");
            mailMessage.Body = mailMessage.Body.Replace("<<version>>", ddlVersiontype.SelectedItem.Text);
            mailMessage.Body = mailMessage.Body.Replace("<<regards>>", "Regards,");
            mailMessage.Body = mailMessage.Body.Replace("<<clientname>>", txtName.Text);

            mailMessage.From = new MailAddress(sFromEmail);

            AlternateView alterView = null;
            // The HTML view is created from the finished body, so it has to come after all the
            // Replace calls.
            alterView = AlternateView.CreateAlternateViewFromString(mailMessage.Body, null, "text/html");

            //Adding Logo
            LinkedResource logo = new LinkedResource(Server.MapPath("~/images/logo.png"), "image/png");
            // ContentId "image1" and "imgCompLogo" are the names the template uses to show the
            // logos inline.
            logo.ContentId = "image1";
            logo.TransferEncoding = System.Net.Mime.TransferEncoding.Base64;
            alterView.LinkedResources.Add(logo);

            //Adding Logo
            LinkedResource compLogo = new LinkedResource(Server.MapPath("~/images/AngLogoNew.png"), "image/png");
            compLogo.ContentId = "imgCompLogo";
            compLogo.TransferEncoding = System.Net.Mime.TransferEncoding.Base64;
            alterView.LinkedResources.Add(compLogo);

            mailMessage.AlternateViews.Add(alterView);

            // Recipient lists are ';'-separated; empty pieces from a trailing or doubled ';' are
            // skipped before MailAddressCollection.Add.
            char[] splitter = { ';' };
            string[] MailIdToPass = ToEmail.Split(splitter);
            foreach (string str in MailIdToPass)
            {
                if (str != string.Empty)
                {
                    mailMessage.To.Add(str);
                }
            }
            string[] CdMailIdToPass = CcEmail.Split(splitter);
            foreach (string str in CdMailIdToPass)
            {
                if (str != string.Empty)
                {
                    mailMessage.CC.Add(str);
                }
            }
            mailObj.Send(mailMessage);
            MailSendOrNot = 1;
        }
        catch (Exception ex)
        {
        }
    }
    #endregion


    /// <summary>
    /// Client confirmation: same steps as TriggerMail but with the "License Request Client"
    /// template, a personal greeting, a fixed sign-off name and no CC list; failures are likewise
    /// caught and ignored.
    /// </summary>
    public void TriggerMailForClient(string bodyContent, string subject, string ToEmail)
    {
        string script;

        string sFromEmail = string.Empty;
        string sSmtpClient = string.Empty;
        string sSMTPPort = string.Empty;
        string sMailAuthenticateUser = string.Empty;
        string sMailAuthenticatePassword = string.Empty;
        DataTable dt = new DataTable();
        MailMessage mailMessage = new MailMessage();


        try
        {
            string sEmailAction = "License Request Client";
            dt = objLeaveApplicationEventData.GetEmailScripts(sEmailAction);
            script = dt.Rows[0]["ScriptText"].ToString();

            sFromEmail = Convert.ToString(ConfigurationManager.AppSettings["FromId"]);
            sSmtpClient = Convert.ToString(ConfigurationManager.AppSettings["SMTPClientHost"]);
            sSMTPPort = Convert.ToString(ConfigurationManager.AppSettings["SMTPPort"]);
            sMailAuthenticateUser = Convert.ToString(ConfigurationManager.AppSettings["MailAuthenticateUser"]);
            sMailAuthenticatePassword = Convert.ToString(ConfigurationManager.AppSettings["MailAuthenticatePassword"]);


            NetworkCredential nc = new NetworkCredential();

            SmtpClient mailObj = new SmtpClient(sSmtpClient, Convert.ToInt32(sSMTPPort));


            mailMessage.IsBodyHtml = true;


            mailMessage.Subject = subject + " | " + txtName.Text.Trim() + " | " + DateTime.Now.ToLongDateString();

            // The greeting is wrapped in bold tags, which works because the body is sent as HTML.
            mailMessage.Body = script.Replace("<<licenserequestusername>>", "<b>Dear " + txtName.Text + "</b>");
            mailMessage.Body = mailMessage.Body.Replace("<<licenserequestdetails>>", " You have send TimeCheck license requestion ");
            mailMessage.Body = mailMessage.Body.Replace("<<lblemployee>>", "Number Of Employees");
            mailMessage.Body = mailMessage.Body.Replace("<<employee>>", txtNoOfEmployee.Text);
            mailMessage.Body = mailMessage.Body.Replace("<<lblconcurrentusers>>", "Number Of Concurrent Users");
            mailMessage.Body = mailMessage.Body.Replace("<<concurrentusers>>", txtNoOfConcurrentUser.Text);
            mailMessage.Body = mailMessage.Body.Replace("<<lblterminals>>", "Number Of Terminals");
            mailMessage.Body = mailMessage.Body.Replace("<<terminals>>", txtNoOfTerminal.Text);
            mailMessage.Body = mailMessage.Body.Replace("<<lblversion>>", "Version Type");
            mailMessage.Body = mailMessage.Body.Replace("<<version>>", ddlVersiontype.SelectedItem.Text);
            mailMessage.Body = mailMessage.Body.Replace("<<regards>>", "Regards,");
            mailMessage.Body = mailMessage.Body.Replace("<<clientname>>", "TimeCheck");

            mailMessage.From = new MailAddress(sFromEmail);

            AlternateView alterView = null;
            alterView = AlternateView.CreateAlternateViewFromString(mailMessage.Body, null, "text/html");

            //Adding Logo
            LinkedResource logo = new LinkedResource(Server.MapPath("~/images/logo.png"), "image/png");
            logo.ContentId = "image1";
            logo.TransferEncoding = System.Net.Mime.TransferEncoding.Base64;
            alterView.LinkedResources.Add(logo);

            //Adding Logo
            LinkedResource TimeCheckLOGO = new LinkedResource(Server.MapPath("~/images/AngLogoNew.png"), "image/png");
            TimeCheckLOGO.ContentId = "imgCompLogo";
            TimeCheckLOGO.TransferEncoding = System.Net.Mime.TransferEncoding.Base64;
            alterView.LinkedResources.Add(TimeCheckLOGO);

            mailMessage.AlternateViews.Add(alterView);

            char[] splitter = { ';' };
            // ToEmail holds the primary and optional secondary address joined by ';'; each
            // non-empty part is added as a recipient.
            string[] MailIdToPass = ToEmail.Split(splitter);
            foreach (string str in MailIdToPass)
            {
                if (str != string.Empty)
                {
                    mailMessage.To.Add(str);
                }
            }
            mailObj.Send(mailMessage);
            MailSendOrNot = 1;
        }
        catch (Exception ex)
        {
        }
    }
}
