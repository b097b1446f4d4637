/*
 * Shows the installed license's limits and dates to user groups that hold view rights for right
 * 199. Every load sets localized captions from a resource set picked by the session language and
 * checks rights, redirecting if they are missing. Only the first load reads the last .lic file in
 * the LicenseFile folder, decrypts it, splits it into positional fields and compares its MAC field
 * with NodeLocking's answer before filling the text boxes. A decryption failure or a MAC mismatch
 * ends the load with a localized browser alert instead.
 */
using System;
using System.Data;
using System.Threading;
using System.Globalization;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Resources;
using System.Reflection;
using System.IO;

    public class System_Settings_SystemSetting_ViewLicenseInfo : Base.BasePage
    {
        protected Label lbl_Header;
        protected SiteMapPath site;
        protected Label lblNoemployee;
        protected TextBox txtNoEmployee;
        protected Label lblNoConcurrentUser;
        protected TextBox txtNoConcurrentUser;
        protected Label lblNoOfTerminal;
        protected TextBox txtNoOfTerminal;
        protected Label lblLicGenDate;
        protected TextBox txtLicGenDate;
        protected Label lblExpiryDate;
        protected TextBox txtExpiryDate;
        protected Label lblVT;
        protected TextBox lblVersionType;
        protected LinkButton btnBack;

        Cls_CheckUser objCheckUser = new Cls_CheckUser();
        DataSet ds_Checkuser = new DataSet();
        ResourceManager rm;
        string source_Language;
        cls_Common objClassCommon = new cls_Common();
        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender,e);
            source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
            // The session language string is the resource base name inside App_GlobalResources, so
            // each language has its own resource set.
            rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
            CultureInfo ci = Thread.CurrentThread.CurrentCulture;
            site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
            // Copies the language's Direction string into session on every request, postbacks
            // included.
            Session["Direction"] = rm.GetString("Direction", ci);
            LoadStrings(ci);
            // Runs on postbacks too, so a group whose rights are removed is redirected on its next
            // request.
            UserRights();

            if (!IsPostBack)
            {

                objClassCommon.menu("LicenseManager", "199");

                // Directory.GetFiles does not promise any order, so the file taken as "last" is
                // whichever one the file system lists last. With no .lic file the boxes stay empty
                // and no alert is shown.
                string[] filePaths = Directory.GetFiles(Server.MapPath(@"..\LicenseFile"), "*.lic");
                int len = filePaths.Length;
                if (len > 0)
                {
                    string LicFilename = filePaths[len - 1].ToString();
                    
                    FileStream oFileStream = new FileStream(LicFilename, FileMode.Open);
                    StreamReader oReader = new StreamReader(oFileStream);
                    string txt = oReader.ReadToEnd();
                    oReader.Close();
                    oFileStream.Close();
                    string DecrptText = string.Empty;
                    // Any exception from decryption, such as a file that is not valid ciphertext,
                    // ends the load with a localized alert and leaves the boxes empty.
                    try
                    {
                        DecrptText = Encryption.Decrypt(txt, "");
                    }
                    catch
                    {
                        string setScript = null;
                        setScript = "<script language='javascript' type='text/javascript'>";
                        setScript += "alert('" + rm.GetString("Alert_Licenseinformationarenotcorrect", ci) + "');";
                        setScript += " </script>";
                        RegisterStartupScript("AlertLicInfoNotCorrect", setScript);
                        return;
                    }

                    // The decrypted text is split on '#' and read by position, from section 0
                    // through 6. For "A#B#C#D#E#F#G", A is the comma-separated value list. Text
                    // with fewer than seven sections makes this indexing throw.
                    string[] arrDecryptedtext = DecrptText.Split(Convert.ToChar("#"));
                    // Fields are positional: 3 is concurrent users, 4 employees, 5 MAC, 6
                    // generation date, 7 expiry date and 8 terminal count. A comma inside any
                    // value shifts every later field.
                    string[] LicenseValues = arrDecryptedtext[0].ToString().Split(Convert.ToChar(","));
                     
                    string DB_Name = LicenseValues[0].ToString();
                    string URL_Name = LicenseValues[1].ToString();
                    string ProductCode = LicenseValues[2].ToString();
                  
                    string No_Concurrent_Users = LicenseValues[3].ToString();
                    string No_Of_Employees= LicenseValues[4].ToString();
                    string MAC_Address = LicenseValues[5].ToString();
                    string LicenseGenerationDate = LicenseValues[6].ToString();
                    string ExpiryDate = LicenseValues[7].ToString();
                    string NoOfTerminalLock = LicenseValues[8].ToString();
                    // Parsing here with the thread culture makes a malformed expiry date throw
                    // before the MAC check runs.
                    DateTime Date = Convert.ToDateTime(ExpiryDate);

                    string NoOfDays = arrDecryptedtext[1].ToString();
                    string Start = arrDecryptedtext[2].ToString();
                    string End = arrDecryptedtext[3].ToString();
                    string LDC = arrDecryptedtext[4].ToString();
                    string DucktName = arrDecryptedtext[5].ToString();
                    string Concats = arrDecryptedtext[6].ToString();

                    NodeLocking LockNode = new NodeLocking();
                    // The returned string must equal the license's MAC field exactly, format and
                    // case included, or an alert is shown in place of the values.
                    string VerifyMACAdr = LockNode.VerifyMACAddress(MAC_Address);


                    if (MAC_Address != VerifyMACAdr)
                    {
                        string setScript = null;
                        setScript = "<script language='javascript' type='text/javascript'>";
                        setScript += "alert('" + rm.GetString("Alert_Licensecannotsupportothissystem", ci) + "');";
                        setScript += " </script>";
                        RegisterStartupScript("setScript", setScript);
                        return;
                    }

                    txtNoConcurrentUser.Text = No_Concurrent_Users;
                    txtNoEmployee.Text = No_Of_Employees;
                    txtNoOfTerminal.Text = NoOfTerminalLock;

                    // Dates are parsed with the current culture and reformatted with the session
                    // MDateFormat pattern. If that entry is missing, the pattern is empty and
                    // ToString falls back to the general format.
                    txtLicGenDate.Text = Convert.ToDateTime(LicenseGenerationDate).ToString(Convert.ToString(Session["MDateFormat"]));
                    txtExpiryDate.Text = Convert.ToDateTime(ExpiryDate).ToString(Convert.ToString(Session["MDateFormat"]));
                    // The version type comes from session Demo, not from the license file.
                    lblVersionType.Text = Convert.ToString (Session["Demo"]);

                    
                }
            }
        }

        /// <summary>
        /// Looks up rights for right 199 and the session's user group; a missing userGroup_Id
        /// converts to 0. No row, a null viewPrv or a viewPrv other than 1 sends the user to
        /// SystemLandingPage. Response.Redirect ends the response, so the rest of Page_Load does
        /// not run.
        /// </summary>
        private void UserRights()
        {
            ds_Checkuser = objCheckUser.checkRights(199, Convert.ToInt32(Session["userGroup_Id"]), "");
            if (ds_Checkuser.Tables[0].Rows.Count > 0)
            {
                // DBNull is tested first because Convert.ToInt32 throws on DBNull.
                if ((ds_Checkuser.Tables[0].Rows[0]["viewPrv"] == System.DBNull.Value) || (Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) != 1))
                {
                    Response.Redirect("SystemLandingPage.aspx");
                }
            }
            else
            {
                Response.Redirect("SystemLandingPage.aspx");
            }
        }

        /// <summary>
        /// Called on every request so captions follow the current language. GetString returns null
        /// for a missing key, which leaves that label empty.
        /// </summary>
        private void LoadStrings(CultureInfo ci)
        {
           
            lbl_Header.Text = rm.GetString("License_Info", ci);                                  
            lblNoConcurrentUser.Text = rm.GetString("No_Of_Concurrent_Users", ci);
            lblNoemployee.Text = rm.GetString("No_Of_Employees", ci);
            lblNoOfTerminal.Text = rm.GetString("No_Of_Terminals", ci);
            lblLicGenDate.Text = rm.GetString("License_Generation_Date", ci);
            lblExpiryDate.Text = rm.GetString("License_Expiry_Date", ci);
            
            btnBack.Text = rm.GetString("btn_Back", ci);
            lblVT.Text = rm.GetString("lblVerisonType", ci);
            
        }
        protected void btnBack_Click(object sender, EventArgs e)
        {
            Response.Redirect("System_LicenseManager.aspx");
        }

        protected global::System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Application", "16.0.0.0")]
        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }

        
    }
