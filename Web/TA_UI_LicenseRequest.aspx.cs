/*
 * Collects a customer's details and requested license counts, then submits a license request or
 * hands the user an encrypted request file to send by other means. On first load the form is
 * cleared and an optional logo from configuration is shown. On submit the form values are copied
 * into page fields and the version number is read. If a network interface is up, the request goes
 * to a remote service, its response data is stored, and mails can go to the recipients the service
 * returns and to the customer. If no network is up, or anything inside that online block throws,
 * the same values are joined into a '*'-separated string, written encrypted to a .lrf file named
 * after the company, and streamed to the browser as a download.
 */
using BusinessAccessLayer;
using System.IO;
using System;
using System.Data;
using System.Configuration;
using System.Collections.Specialized;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Net.NetworkInformation;
using System.Globalization;
using TimeCheckLicenssing;
using System.Resources;
using System.Reflection;
using System.Threading;
using System.Collections.Generic;
using System.Net.Mail;
using System.Net;
using BusinessAccessLayer.NodeLock;
using System.Text;

public partial class TA_UI_LicenseRequest : System.Web.UI.Page
{
    /// <summary>
    /// Used for the version number, the next request ID and storing the response data after a
    /// successful online submission.
    /// </summary>
    Licensing objLic = new Licensing();
    /// <summary>
    /// Used only by the two mail methods, to load their HTML templates by type name.
    /// </summary>
    BusinessAccessLayer.LeaveApplicationEventData objLeaveApplicationEventData = new BusinessAccessLayer.LeaveApplicationEventData();
    /// <summary>
    /// These fields are filled from the form at the start of each submit click and read later in
    /// the same request; ASP.NET builds a new page object per request, so they carry nothing
    /// between postbacks.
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
    /// <summary>
    /// Taken from the visible text of the version dropdown, while VersionNumber comes from the
    /// database and stays empty when no row is returned.
    /// </summary>
    string versionType = string.Empty;
    string VersionNumber = string.Empty;

    string secEmailID = string.Empty;
    /// <summary>
    /// Set to 1 after each successful SMTP send; a failed send leaves it unchanged because the
    /// exception is swallowed.
    /// </summary>
    private int MailSendOrNot;
    /// <summary>
    /// The online InsertRequest call on this service decides the path: a normal return leads to
    /// mail and a confirmation, and any exception leads to the downloaded request file.
    /// </summary>
    OLServices.OL_Services Objservices = new OLServices.OL_Services();

    /// <summary>
    /// Both are set on every Page_Load and used to look up localized alert texts in the click
    /// handler.
    /// </summary>
    private CultureInfo ci;
    private ResourceManager rm;

    string strDelarLogo;
    /// <summary>
    /// Rebuilds the resource manager on every request, because the handler's alerts need it on
    /// postbacks too, and resets the form only on the first GET.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Convert.ToString turns a missing session entry into an empty string, which is then used
        // as the resource base name.
        string strActiveLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(strActiveLanguage, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;

        // Clearing on a postback would wipe the entered values before the click handler reads
        // them, so it runs only on the first GET.
        if (!IsPostBack)
        {
            txtName.Focus();
            ClearValues();
            GetImagePath();
        }
    }

    /// <summary>
    /// Proceeds only when concurrent users do not exceed employees; for example 5 and 10 continue,
    /// while 12 and 10 do nothing and show no message. Convert.ToInt16 throws on non-numeric text
    /// or values above 32767, before any other work.
    /// </summary>
    protected void btnGenerateLicenseRequest_Click(object sender, EventArgs e)
    {
        if (Convert.ToInt16(txtNoOfConcurrentUser.Text) <= Convert.ToInt16(txtNoOfEmployee.Text))
        {
            company = txtName.Text.Trim();
            address1 = txtAddress1.Text.Trim();
            address2 = txtAddress2.Text.Trim();
            state = txtState.Text.Trim();
            zipCode = txtZipCode.Text.Trim();
            city = txtCity.Text.Trim();
            // The country sent is the dropdown's display text, not its two-letter value.
            country = ddlCountry.SelectedItem.ToString();
            phNo = txtTelephoneNo.Text.Trim();
            faxNo = txtFaxNo.Text.Trim();
            mobileNo = txtMobileNo.Text.Trim();
            emialId = txtEmailId.Text.Trim();
            noOfConcurrentUser = txtNoOfConcurrentUser.Text.Trim();
            noOfEmployee = txtNoOfEmployee.Text.Trim();
            noOfTerminal = txtNoOfTerminal.Text.Trim();
            secEmailID = txtSecondEmailId.Text.Trim();
            versionType = Convert.ToString(ddlVersionType.SelectedItem.Text);

            // This is the web server's own adapter address, not the browser's.
            string macAddress = GetMACAddress();
            // Stays -1 when the ID query returns no rows, and is passed to the service as is.
            long reqID = -1;
            DataSet ds = new DataSet();
            ds = objLic.GettingVersionNumber();
            if (ds.Tables.Count > 0)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    VersionNumber = Convert.ToString(ds.Tables[0].Rows[0]["versionNumber"]);
                }
            }
            // This only reports whether some interface is up, not whether the service is
            // reachable; an unreachable service throws inside the try below and falls back to the
            // request file.
            bool bAvail = System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable();
            if (bAvail == true)
            {
                DataSet reqIdDataSet = new DataSet();

                //Getting License Request ID
                reqIdDataSet = objLic.SelectLicenseRequestID();

                if (reqIdDataSet.Tables.Count > 0)
                {
                    if (reqIdDataSet.Tables[0].Rows.Count > 0)
                    {
                        // The next request ID comes from the local database before the service is
                        // called.
                        reqID = Convert.ToInt64(reqIdDataSet.Tables[0].Rows[0]["RequestID"]);
                    }
                }
                //Insert Request Details
                try
                {
                    DataSet dsR = new DataSet();
                    // The three counts are converted to long here. A conversion error or service
                    // failure is caught below, so the user gets a request file instead of an error
                    // page.
                    dsR = Objservices.InsertRequest(reqID, company, address1, address2, city, zipCode,
                                                                               state, country, phNo, faxNo,
                                                                               mobileNo, emialId, secEmailID, Convert.ToInt64(noOfConcurrentUser)
                                                                               , Convert.ToInt64(noOfEmployee), Convert.ToInt64(noOfTerminal), versionType, VersionNumber, macAddress, Convert.ToString(Session["user"]), "");

                    if (dsR.Tables.Count > 0)
                    {
                        if (dsR.Tables[0].Rows.Count > 0)
                        {
                            long newreqid = Convert.ToInt64(dsR.Tables[0].Rows[0]["RequestID"]);
                            // A returned ID of 0 means a license file was already generated; the
                            // user is sent to the activation page instead of the mails being sent.
                            if (newreqid == 0)
                            {
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_Licfilealreadygenerated", ci) + "');window.location='License_Activation.aspx';", true);
                                ClearValues();
                            }
                            else
                            {
                                // Both columns can hold several addresses separated by ';', which
                                // TriggerMail splits.
                                string toMailStr = Convert.ToString(dsR.Tables[0].Rows[0]["ToMailID"]);
                                string CcMailStr = Convert.ToString(dsR.Tables[0].Rows[0]["CCMailID"]);
                                string emailtoClient = Convert.ToString(txtEmailId.Text);

                                if (Convert.ToString(txtSecondEmailId.Text) != string.Empty)
                                {
                                    emailtoClient = emailtoClient + ";" + txtSecondEmailId.Text;
                                }

                                // Stores the new ID and this server's adapter address, flagged
                                // true, right after the service accepts the request.
                                objLic.InsertLicenseResponseData(newreqid, macAddress , true);

                                // Convert.ToInt32 of a missing setting gives 0, which skips mail.
                                // A non-numeric value throws and, being inside this try, leads to
                                // the request-file download.
                                if (Convert.ToInt32(ConfigurationManager.AppSettings.Get("isRequiredEmail")) == 1)
                                {
                                    // Both mail methods read the text boxes directly, so they must
                                    // run before ClearValues empties them. Each swallows its own
                                    // exceptions, so a mail failure does not stop the
                                    // confirmation.
                                    TriggerMail("TimeCheck License Request Send Successfully", "TimeCheck License Request ", toMailStr, CcMailStr);
                                    TriggerMailForClient("TimeCheck License Request Send Successfully", "TimeCheck License Request ", emailtoClient);
                                }

                                //to clear all the textBox Value
                                ClearValues();

                                // Redirecting to the same page reloads it as a fresh GET with a
                                // cleared form.
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_LicenseRequestSendSuccessfully", ci) + "');window.location='TA_UI_LicenseRequest.aspx';", true);
                            }
                        }
                        else
                        {
                            // Reached when the service returns a table with no rows; the form
                            // keeps its values so the user can retry. If it returns no tables at
                            // all, nothing is shown.
                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Unable to send license request", ci) + "');", true);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // not able to send License Request online.
                    #region Create Request File

                    string licReqDetailsStr = string.Empty;
                    // Stays empty when no .lic file exists, so that field of the request string is
                    // blank.
                    string shutDown = string.Empty;
                    // Field order in the request string: company, address1, address2, state, zip,
                    // city, country, phone, fax, mobile, email, concurrent users and employees,
                    // then the value from the license file, terminals, second email, version type
                    // and version number, giving 18 fields joined by '*'.
                    licReqDetailsStr += company;

                    licReqDetailsStr = licReqDetailsStr + "*" + address1;
                    licReqDetailsStr = licReqDetailsStr + "*" + address2;
                    licReqDetailsStr = licReqDetailsStr + "*" + state;
                    licReqDetailsStr = licReqDetailsStr + "*" + zipCode;
                    licReqDetailsStr = licReqDetailsStr + "*" + city;
                    licReqDetailsStr = licReqDetailsStr + "*" + country;
                    licReqDetailsStr = licReqDetailsStr + "*" + phNo;
                    licReqDetailsStr = licReqDetailsStr + "*" + faxNo;
                    licReqDetailsStr = licReqDetailsStr + "*" + mobileNo;
                    licReqDetailsStr = licReqDetailsStr + "*" + emialId;
                    licReqDetailsStr = licReqDetailsStr + "*" + noOfConcurrentUser;
                    licReqDetailsStr = licReqDetailsStr + "*" + noOfEmployee;
                    // Takes the last entry in the list that GetFiles returns for *.lic in the
                    // LicenseFile folder.
                    string[] dirs = Directory.GetFiles(Server.MapPath("LicenseFile"), "*.lic");
                    int i = dirs.Length;
                    if (i > 0)
                    {
                        string filename = dirs[i - 1].ToString();

                        // The whole file is read as text before it is decrypted.
                        FileStream fs = new FileStream(filename, FileMode.Open);
                        StreamReader sr = new StreamReader(fs);
                        string s;
                        s = sr.ReadToEnd();
                        sr.Close();
                        fs.Close();

                        string tempString = string.Empty;
                        try
                        {
                            // If decryption throws, the user gets an alert and the handler returns
                            // without creating or sending a request file.
                            tempString = Encryption.Decrypt(s, "");
                        }
                        catch (Exception e1)
                        {
                            string script = "<script language='javascript' type='text/javascript'>";
                            script = script + "alert('" + rm.GetString("Alert_Licenseinformationarenotcorrect", ci) + "');";
                            script += " </script>";
                            RegisterStartupScript("AlertLicInfoNotCorrect", script);
                            return;
                        }

                        // Keeps only the first item before the first ',' in the first '#' segment;
                        // for a text shaped like "A,B#C" the value is "A".
                        string[] strSplitValues = tempString.Split('#');
                        string strLicenseActivationDetails = strSplitValues[0].ToString();
                        string[] tckSplit = strLicenseActivationDetails.Split(',');
                        shutDown = tckSplit[0].ToString();
                    }
                    licReqDetailsStr = licReqDetailsStr + "*" + shutDown;
                    licReqDetailsStr = licReqDetailsStr + "*" + noOfTerminal;
                    licReqDetailsStr = licReqDetailsStr + "*" + secEmailID;
                    licReqDetailsStr = licReqDetailsStr + "*" + versionType;
                    licReqDetailsStr = licReqDetailsStr + "*" + VersionNumber;
                    // The plain, unencrypted string is kept in session under "companyDetails";
                    // only the file gets the encrypted form.
                    Session["companyDetails"] = licReqDetailsStr;
                    Logger licReqWrite = new Logger();

                    // The path is checked to stay inside LicenseFile, so a company name that
                    // resolves outside it stops here with an HTTP 400 and no file is written.
                    licReqWrite.FileName = GetLicenseRequestFilePath(company);
                    FileInfo licReq = new FileInfo(licReqWrite.FileName);
                    NodeLocking NLocking = new NodeLocking();
                    // Logger writes the output of NodeLocking.GetEncryptedNodeId for the joined
                    // string to the .lrf path chosen above.
                    licReqWrite.Write(NLocking.GetEncryptedNodeId("", licReqDetailsStr));


                    // Dropping what is already buffered ensures the response holds only the file
                    // bytes and not page markup.
                    Response.Clear();
                    Response.ContentType = MimeType(licReqWrite.FileName);
                    // The quoted file name tells the browser to save the response as that file
                    // instead of showing it.
                    HttpContext.Current.Response.AddHeader("Content-Disposition", "attachment; filename=\"" + Path.GetFileName(licReqWrite.FileName) + "\"");
                    FileStream fsdwn = new FileStream(licReqWrite.FileName, FileMode.Open);
                    long FileSize;
                    FileSize = fsdwn.Length;
                    // The whole file is read in one call into a buffer sized to the file, so the
                    // (int) cast limits it to files under 2 GB.
                    byte[] getContent = new byte[(int)FileSize];
                    fsdwn.Read(getContent, 0, (int)fsdwn.Length);
                    fsdwn.Close();
                    Response.BinaryWrite(getContent);
                    // Response.End stops the page by raising ThreadAbortException; because this is
                    // already inside the catch, that exception is not caught again here.
                    Response.End();

                    #endregion Create Request File
                }
            }
            else
            {
                // no internet not able to send License Request.
                #region Create Request File

                string licReqDetailsStr = string.Empty;
                // This offline branch repeats the catch block above step by step, so a change to
                // the request format must be made in both places.
                string shutDown = string.Empty;
                licReqDetailsStr += company;

                licReqDetailsStr = licReqDetailsStr + "*" + address1;
                licReqDetailsStr = licReqDetailsStr + "*" + address2;
                licReqDetailsStr = licReqDetailsStr + "*" + state;
                licReqDetailsStr = licReqDetailsStr + "*" + zipCode;
                licReqDetailsStr = licReqDetailsStr + "*" + city;
                licReqDetailsStr = licReqDetailsStr + "*" + country;
                licReqDetailsStr = licReqDetailsStr + "*" + phNo;
                licReqDetailsStr = licReqDetailsStr + "*" + faxNo;
                licReqDetailsStr = licReqDetailsStr + "*" + mobileNo;
                licReqDetailsStr = licReqDetailsStr + "*" + emialId;
                licReqDetailsStr = licReqDetailsStr + "*" + noOfConcurrentUser;
                licReqDetailsStr = licReqDetailsStr + "*" + noOfEmployee;
                // As above, the value from the last .lic entry becomes the 14th field.
                string[] dirs = Directory.GetFiles(Server.MapPath("LicenseFile"), "*.lic");
                int i = dirs.Length;
                if (i > 0)
                {
                    string filename = dirs[i - 1].ToString();

                    FileStream fs = new FileStream(filename, FileMode.Open);
                    StreamReader sr = new StreamReader(fs);
                    string s;
                    s = sr.ReadToEnd();
                    sr.Close();
                    fs.Close();

                    string tempString = string.Empty;
                    try
                    {
                        // A decryption failure shows the same alert and returns without a
                        // download.
                        tempString = Encryption.Decrypt(s, "");
                    }
                    catch (Exception e1)
                    {
                        string script = "<script language='javascript' type='text/javascript'>";
                        script = script + "alert('" + rm.GetString("Alert_Licenseinformationarenotcorrect", ci) + "');";
                        script += " </script>";
                        RegisterStartupScript("AlertLicInfoNotCorrect", script);
                        return;
                    }

                    string[] strSplitValues = tempString.Split('#');
                    string strLicenseActivationDetails = strSplitValues[0].ToString();
                    string[] tckSplit = strLicenseActivationDetails.Split(',');
                    shutDown = tckSplit[0].ToString();
                }
                licReqDetailsStr = licReqDetailsStr + "*" + shutDown;
                licReqDetailsStr = licReqDetailsStr + "*" + noOfTerminal;
                licReqDetailsStr = licReqDetailsStr + "*" + secEmailID;
                licReqDetailsStr = licReqDetailsStr + "*" + versionType;
                licReqDetailsStr = licReqDetailsStr + "*" + VersionNumber;
                Session["companyDetails"] = licReqDetailsStr;
                Logger licReqWrite = new Logger();

                licReqWrite.FileName = GetLicenseRequestFilePath(company);
                FileInfo licReq = new FileInfo(licReqWrite.FileName);
                NodeLocking NLocking = new NodeLocking();
                // The file holds the encrypted form of the 18-field string, the same as in the
                // online-failure path.
                licReqWrite.Write(NLocking.GetEncryptedNodeId("", licReqDetailsStr));

                Response.Clear();
                Response.ContentType = MimeType(licReqWrite.FileName);
                HttpContext.Current.Response.AddHeader("Content-Disposition", "attachment; filename=\"" + Path.GetFileName(licReqWrite.FileName) + "\"");
                FileStream fsdwn = new FileStream(licReqWrite.FileName, FileMode.Open);
                long FileSize;
                FileSize = fsdwn.Length;
                byte[] getContent = new byte[(int)FileSize];
                fsdwn.Read(getContent, 0, (int)fsdwn.Length);
                fsdwn.Close();
                Response.BinaryWrite(getContent);
                // Ends the response so nothing after the file bytes is sent.
                Response.End();

                #endregion Create Request File
            }
        }
    }


    protected void btnBack_Click(object sender, EventArgs e)
    {
        // Leaves the page without saving anything from the form.
        Response.Redirect("TA_UI_Valid.aspx");
    }


    /// <summary>
    /// Fills the country dropdown from installed specific cultures, one entry per English region
    /// name, sorted by name, with lowercase two-letter codes as values. StringDictionary keys are
    /// case-insensitive, so names that differ only in case share one code.
    /// </summary>
    public void BindCountries()
    {
        //get the list of all countries with two letter code add it to list
        StringDictionary twoLetterCodes = new StringDictionary();

        List<String> countryNames = new List<String>();
        foreach (CultureInfo culture in
            CultureInfo.GetCultures(CultureTypes.SpecificCultures |
            CultureTypes.InstalledWin32Cultures))
        {
            RegionInfo region = new RegionInfo(culture.LCID);

            // Check if the twoletter code hasn't be included previously
            if (!twoLetterCodes.ContainsKey(region.EnglishName))
            {
                twoLetterCodes.Add(region.EnglishName, region.TwoLetterISORegionName.ToLowerInvariant());
            }
            //add the list of countries in another list to sort them
            if (!countryNames.Contains(region.EnglishName))
            {
                countryNames.Add(region.EnglishName);
            }
        }

        // sort the list by name
        countryNames.Sort();
        // Bind the country combo box
        foreach (string countryName in countryNames)
        {
            // Items are appended, so calling this twice would add every country again.
            ddlCountry.Items.Add(new ListItem(countryName, twoLetterCodes[countryName]));
        }

        // Preselects by browser language when the first item is selected. For "en-US" (5
        // characters), Substring(3) gives "US", which is matched against the item values.
        if (ddlCountry.SelectedIndex == 0)
        {
            if (Request.UserLanguages != null)
            {
                if (Request.UserLanguages[0].Length == 5)
                {
                    ddlCountry.SelectedValue = Request.UserLanguages[0].Substring(3);
                }
            }
        }
    }


    /// <summary>
    /// Shows the logo from the DelarLogo setting when it is non-empty and hides it when empty. A
    /// missing setting makes ToString throw, and the empty catch leaves the image as the markup
    /// defines it.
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
        catch (Exception Ex)
        {
        }


    }

    /// <summary>
    /// Binds the same country list from a SortedDictionary with ordinal ordering, so uppercase
    /// letters sort before lowercase. Codes keep ISO upper case, e.g. "US". Only the first culture
    /// per English name is kept, and every item gets its own text as a tooltip.
    /// </summary>
    public void BindCountries2()
    {
        string script = string.Empty;
        CultureInfo[] cultures = CultureInfo.GetCultures(CultureTypes.SpecificCultures);

        SortedDictionary<string, string> sortedDictionary = new SortedDictionary<string, string>(StringComparer.Ordinal);

        string cultureList = string.Empty;
        foreach (CultureInfo culture in cultures)
        {
            RegionInfo region = new RegionInfo(culture.LCID);
            if (!sortedDictionary.ContainsKey(region.EnglishName))
            {
                sortedDictionary.Add(region.EnglishName, region.TwoLetterISORegionName);
            }
            else
            {
                // Names already in the dictionary are added to this dash-separated string instead
                // of to the list.
                cultureList = cultureList + " - " + region.EnglishName;
            }
        }

        ddlCountry.DataTextField = "Key";
        ddlCountry.DataValueField = "Value";
        ddlCountry.DataSource = sortedDictionary;
        ddlCountry.DataBind();

        // tooltip 
        foreach (ListItem item in ddlCountry.Items)
        {
            item.Attributes.Add("title", item.Text);
        }
    }

    /// <summary>
    /// Returns the first non-empty physical address in the order GetAllNetworkInterfaces gives.
    /// Interfaces with no hardware address return an empty string and are skipped, and if none has
    /// one the result is empty.
    /// </summary>
    public string GetMACAddress()
    {
        //for multiple nic
        NetworkInterface[] interfaces = NetworkInterface.GetAllNetworkInterfaces();

        string add = string.Empty;
        foreach (NetworkInterface nic in interfaces)
        {
            if (add == string.Empty)
            {
                IPInterfaceProperties adapterProperties = nic.GetIPProperties();
                add = nic.GetPhysicalAddress().ToString();
            }
        }
        return add;
    }

    // function to get the license request file path inside the LicenseFile folder.
    private string GetLicenseRequestFilePath(string name)
    {
        string baseDir = Path.GetFullPath(Server.MapPath("LicenseFile"));
        // The trailing separator keeps the StartsWith check from accepting a sibling folder such
        // as "LicenseFileX".
        if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
        {
            baseDir += Path.DirectorySeparatorChar;
        }
        // GetFullPath resolves ".." segments, so a name like "..\x" ends outside the folder and
        // fails the check below, while "Acme" gives LicenseFile\Acme.lrf.
        string fullPath = Path.GetFullPath(Path.Combine(baseDir, name + ".lrf"));
        if (!fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
        {
            throw new HttpException(400, "Invalid company name.");
        }
        return fullPath;
    }

    // function to get Mime type.
    private string MimeType(string Filename)
    {
        // Looks up the extension's "Content Type" under HKEY_CLASSES_ROOT and keeps this default
        // when the key or value is missing.
        string mime = "application/octetstream";
        string ext = System.IO.Path.GetExtension(Filename).ToLower();
        Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(ext);
        if (rk != null && rk.GetValue("Content Type") != null)
        {
            mime = rk.GetValue("Content Type").ToString();
        }
        return mime;
    }

    //Function to Clear Values.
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
        // Setting "0" keeps the counts numeric, so a submit without edits passes the Int16
        // conversions and the 0 <= 0 check.
        txtNoOfConcurrentUser.Text = "0";
        txtNoOfEmployee.Text = "0";
        txtNoOfTerminal.Text = "0";
        txtSecondEmailId.Text = string.Empty;
        ddlVersionType.SelectedIndex = 0;
    }


    /// <summary>
    /// Loads the "License Request" HTML template, fills its placeholders from the current form
    /// values, embeds two images, adds the semicolon-separated To and CC lists and sends through
    /// the SMTP host and port from appSettings. Any failure, including an empty template table or a
    /// bad address, is swallowed and no mail is sent.
    /// </summary>
    public void TriggerMail(string bodyContent, string subject, string ToEmail, string CcEmail)
    {
        string overTimeStatus;
        string fromEmailAddress = string.Empty;
        string sMTPClientHost = string.Empty;
        string portNumber = string.Empty;
        string authenticateUser = string.Empty;
        string authenticatePassword = string.Empty;
        DataTable dtCredentials = new DataTable();

        System.Net.Mail.MailMessage objMail = new System.Net.Mail.MailMessage();
        try
        {
            string type = "License Request";
            dtCredentials = objLeaveApplicationEventData.GetEmailScripts(type);
            // Rows[0] throws on an empty table, which the catch below swallows, so no mail is
            // sent.
            overTimeStatus = dtCredentials.Rows[0]["ScriptText"].ToString();

            fromEmailAddress = Convert.ToString(ConfigurationManager.AppSettings["FromId"]);
            sMTPClientHost = Convert.ToString(ConfigurationManager.AppSettings["SMTPClientHost"]);
            portNumber = Convert.ToString(ConfigurationManager.AppSettings["SMTPPort"]);
            authenticateUser = Convert.ToString(ConfigurationManager.AppSettings["MailAuthenticateUser"]);
            authenticatePassword = Convert.ToString(ConfigurationManager.AppSettings["MailAuthenticatePassword"]);

            NetworkCredential cr = new NetworkCredential();
            // Convert.ToInt32 of a missing port setting gives 0.
            SmtpClient client = new SmtpClient(sMTPClientHost, Convert.ToInt32(portNumber));
            // setting Mail Information.

            objMail.IsBodyHtml = true;

            // The subject reads, for example, "License Request | Name | <long date>", using the
            // server's date and culture.
            objMail.Subject = subject + " | " + txtName.Text.Trim() + " | " + System.DateTime.Now.ToLongDateString();
            // Each token is replaced in turn, so the template must contain these exact spellings;
            // a token missing from the template is simply not filled.
            objMail.Body = overTimeStatus.Replace(@"<<licenserequestdetails>>", txtName.Text + " requested the license");
            objMail.Body = objMail.Body.Replace(@"<<lblemployee>>", "Number Of Employees");
            objMail.Body = objMail.Body.Replace(@"<<employee>>", txtNoOfEmployee.Text);
            objMail.Body = objMail.Body.Replace(@"<<lblconcurrentusers>>", "Number Of Concurrent Users");
            objMail.Body = objMail.Body.Replace(@"<<concurrentusers>>", txtNoOfConcurrentUser.Text);
            objMail.Body = objMail.Body.Replace(@"<<lblterminals>>", "Number Of Terminals");
            objMail.Body = objMail.Body.Replace(@"<<terminals>>", txtNoOfTerminal.Text);
            objMail.Body = objMail.Body.Replace(@"<<lblversion>>", "Version Type");
            objMail.Body = objMail.Body.Replace(@"<<version>>", ddlVersionType.SelectedItem.Text);
            // For get Regards.
            objMail.Body = objMail.Body.Replace(@"<<regards>>", "Regards,");
            objMail.Body = objMail.Body.Replace(@"<<clientname>>", txtName.Text);

            objMail.From = new MailAddress(fromEmailAddress);

            //For Embedding Images along with Email
            AlternateView htmlView = null;
            //Create an alternate view and add the HTML version of the email
            htmlView = AlternateView.CreateAlternateViewFromString(objMail.Body, null, "text/html");

            //Create a LinkResource Object that represents the embedded image and add it to the htmlView
            LinkedResource logo = new LinkedResource(Server.MapPath("~/images/logo.png"), "image/png");
            // The template can show this image through the content ID "image1" (cid:image1), and
            // the second image through "imgCompLogo".
            logo.ContentId = "image1";
            logo.TransferEncoding = System.Net.Mime.TransferEncoding.Base64;

            htmlView.LinkedResources.Add(logo);

            LinkedResource compLogo = new LinkedResource(Server.MapPath("~/images/AngLogoNew_Email.png"), "image/png");
            compLogo.ContentId = "imgCompLogo";
            compLogo.TransferEncoding = System.Net.Mime.TransferEncoding.Base64;
            htmlView.LinkedResources.Add(compLogo);

            ////Create the email and add its HTML version
            objMail.AlternateViews.Add(htmlView);
            ////End Embedded Logo

            char[] splitter = { ';' };

            //Client Email Address

            string[] toSplit = ToEmail.Split(splitter);
            foreach (string tomail in toSplit)
            {
                if (tomail != string.Empty)
                {
                    objMail.To.Add(tomail);
                }
            }

            // CC uses the same split and skips empty entries, so an empty CC string adds nobody.
            string[] ccSplit = CcEmail.Split(splitter);
            foreach (string ccMail in ccSplit)
            {
                if (ccMail != string.Empty)
                {
                    objMail.CC.Add(ccMail);
                }
            }
            // MailSendOrNot is set only when Send returns without throwing.
            client.Send(objMail);
            MailSendOrNot = 1;
        }
        catch (Exception ex)
        {
            // not possible to send mail.
        }
    }


    /// <summary>
    /// Sends the confirmation to the customer using the "License Request Client" template. Steps
    /// match TriggerMail, except the greeting and closing differ, and there is no CC list. Failures
    /// are swallowed the same way.
    /// </summary>
    public void TriggerMailForClient(string bodyContent, string subject, string ToEmail)
    {
        string overTimeStatus;
        string fromEmailAddress = string.Empty;
        string sMTPClientHost = string.Empty;
        string portNumber = string.Empty;
        string authenticateUser = string.Empty;
        string authenticatePassword = string.Empty;

        DataTable dtCredentials = new DataTable();

        System.Net.Mail.MailMessage objMail = new System.Net.Mail.MailMessage();
        try
        {
            string type = "License Request Client";
            dtCredentials = objLeaveApplicationEventData.GetEmailScripts(type);
            // An empty template table throws here and the mail is skipped silently.
            overTimeStatus = dtCredentials.Rows[0]["ScriptText"].ToString();

            fromEmailAddress = Convert.ToString(ConfigurationManager.AppSettings["FromId"]);
            sMTPClientHost = Convert.ToString(ConfigurationManager.AppSettings["SMTPClientHost"]);
            portNumber = Convert.ToString(ConfigurationManager.AppSettings["SMTPPort"]);
            authenticateUser = Convert.ToString(ConfigurationManager.AppSettings["MailAuthenticateUser"]);
            authenticatePassword = Convert.ToString(ConfigurationManager.AppSettings["MailAuthenticatePassword"]);

            NetworkCredential cr = new NetworkCredential();
            SmtpClient client = new SmtpClient(sMTPClientHost, Convert.ToInt32(portNumber));


            // setting Mail Information.
            objMail.IsBodyHtml = true;
            objMail.Subject = subject + " | " + txtName.Text.Trim() + " | " + System.DateTime.Now.ToLongDateString();
            // The greeting uses the raw company name inside bold tags, placed before the shared
            // placeholders are filled.
            objMail.Body = overTimeStatus.Replace(@"<<licenserequestusername>>", "<b>Dear " + txtName.Text + "</b>");
            objMail.Body = objMail.Body.Replace(@"<<licenserequestdetails>>", " You have send TimeCheck license requestion ");
            objMail.Body = objMail.Body.Replace(@"<<lblemployee>>", "Number Of Employees");
            objMail.Body = objMail.Body.Replace(@"<<employee>>", txtNoOfEmployee.Text);
            objMail.Body = objMail.Body.Replace(@"<<lblconcurrentusers>>", "Number Of Concurrent Users");
            objMail.Body = objMail.Body.Replace(@"<<concurrentusers>>", txtNoOfConcurrentUser.Text);
            objMail.Body = objMail.Body.Replace(@"<<lblterminals>>", "Number Of Terminals");
            objMail.Body = objMail.Body.Replace(@"<<terminals>>", txtNoOfTerminal.Text);
            objMail.Body = objMail.Body.Replace(@"<<lblversion>>", "Version Type");
            objMail.Body = objMail.Body.Replace(@"<<version>>", ddlVersionType.SelectedItem.Text);
            // For get Regards.
            objMail.Body = objMail.Body.Replace(@"<<regards>>", "Regards,");
            // Here the closing name is a fixed product name, while TriggerMail signs with the
            // company name.
            objMail.Body = objMail.Body.Replace(@"<<clientname>>", "TimeCheck");

            objMail.From = new MailAddress(fromEmailAddress);

            //For Embedding Images along with Email
            AlternateView htmlView = null;
            //Create an alternate view and add the HTML version of the email
            htmlView = AlternateView.CreateAlternateViewFromString(objMail.Body, null, "text/html");

            //Create a LinkResource Object that represents the embedded image and add it to the htmlView
            LinkedResource logo = new LinkedResource(Server.MapPath("~/images/logo.png"), "image/png");
            logo.ContentId = "image1";
            logo.TransferEncoding = System.Net.Mime.TransferEncoding.Base64;

            htmlView.LinkedResources.Add(logo);

            LinkedResource compLogo = new LinkedResource(Server.MapPath("~/images/AngLogoNew_Email.png"), "image/png");
            compLogo.ContentId = "imgCompLogo";
            compLogo.TransferEncoding = System.Net.Mime.TransferEncoding.Base64;
            htmlView.LinkedResources.Add(compLogo);

            ////Create the email and add its HTML version
            objMail.AlternateViews.Add(htmlView);
            ////End Embedded Logo

            char[] splitter = { ';' };

            //Client Email Address

            string[] toSplit = ToEmail.Split(splitter);
            // Takes the customer's one or two addresses joined with ';' in the click handler,
            // skipping empty parts.
            foreach (string tomail in toSplit)
            {
                if (tomail != string.Empty)
                {
                    objMail.To.Add(tomail);
                }
            }

            // Sends with the same SMTP host and port settings as TriggerMail.
            client.Send(objMail);
            MailSendOrNot = 1;
        }
        catch (Exception ex)
        {
            // not possible to send mail.
        }
    }
}
