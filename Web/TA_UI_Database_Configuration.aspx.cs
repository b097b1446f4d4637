/*
 * Sets up the database connection for the web application and its three companion Windows
 * services. On a first visit the page sends the user to Index.aspx if the connection string
 * already in use reaches a database. On save it builds a SqlClient string and an OleDb string from
 * the form, confirms the database and the super admin login, finds each service's .config file
 * through a path text file in a setup folder, and checks that file's ServiceName entry. Only when
 * every check passes are the encrypted strings written to web.config and the three service
 * configs, with a "Changed" marker file beside each config; any failed check shows a message and
 * returns before anything is written.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Configuration;
using System.Web.Security;
using System.Web.UI.HtmlControls;
using System.Text;
using System.ServiceProcess;
using System.Security.Principal;
using System.IO;
using System.Xml;
using System.Data.SqlClient;
using System.Data.OleDb;
using Cryptographys;

public partial class TA_UI_Database_Configuration : Base.BasePage
{
    # region "Members"
    /// <summary>
    /// Helper that tests a connection string and checks the super admin login against a given
    /// database.
    /// </summary>
    cls_Common objCommon = new cls_Common();
    /// <summary>
    /// SqlClient connection string from BuildDatabaseConnectionString; after encryption it goes
    /// into web.config and the raw data and email scheduler configs.
    /// </summary>
    StringBuilder sbConnection = new StringBuilder();
    /// <summary>
    /// OleDb form of the same connection; it goes only into the data process service config.
    /// </summary>
    StringBuilder sbDataProcessConnection = new StringBuilder();

    /// <summary>
    /// Machine name taken in btnSave_Click; StartService and StopService pass it to
    /// ServiceController, so it is empty unless a save ran earlier in the same request.
    /// </summary>
    string gstrServerName = string.Empty;
    /// <summary>
    /// Key passed to Cryptography.Encrypt; Page_Load assigns it on every request, postbacks
    /// included, so the save handler always has it.
    /// </summary>
    string gstrEncryptedKey = string.Empty;

    /// <summary>
    /// Full path of the raw data service config, read from its setup text file by
    /// GetRawDataServicePath; the overwrite and status methods read this field, so the getter must
    /// run first.
    /// </summary>
    string strRawDataFileName = string.Empty;
    string strRawDataFileType = string.Empty;

    /// <summary>
    /// Data process config path, set by GetDataProcessServicePath before it is used.
    /// </summary>
    string strDataProcessFileName = string.Empty;
    string strDataProcessFileType = string.Empty;

    /// <summary>
    /// Email scheduler config path, set by GetEmailSchedularServicePath before it is used.
    /// </summary>
    string strEmailSchedularFileName = string.Empty;
    string strEmailSchedularFileType = string.Empty;

    /// <summary>
    /// Result of CheckDatabaseExists: "0" means the connection failed, "1" means the database was
    /// found, and any other text is shown to the user as is.
    /// </summary>
    string strDBExists = "0";
    /// <summary>
    /// Results of the three CheckValid methods, which set these fields and also return them.
    /// </summary>
    bool blnRawDataExists = false;
    bool blnEmailSchedularExists = false;
    bool blnDataProcessExists = false;
    /// <summary>
    /// Result of CheckSuperAdminUser; 0 means the login was rejected.
    /// </summary>
    int intSuperAdminUser = 0;
    string strDelarLogo;
    # endregion

    /// <summary>
    /// Page Load Event
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected override void Page_Load(object sender, EventArgs e)
    {
        // Runs before the postback check, so the logo is shown or hidden on every request.
        GetImagePath();
        gstrEncryptedKey = "ENCRYPTION_KEY_PLACEHOLDER";
        if (!IsPostBack)
        {
            string strReturnValue = "0";

            string ConnStr = string.Empty;

            // The connection string currently stored is decrypted and tested; a result of "1"
            // means setup is already done, so the page is skipped.
            ConnStr = Cryptography.GetDecryptedConnectionString();
            //Checking whether Database is already Configured, if so redirect to HR Login Page
            strReturnValue = objCommon.CheckDatabaseExists(ConnStr);

            if (strReturnValue == "1")
            {
                Response.Redirect("Index.aspx");
            }
        }
    }

    protected void GetImagePath()
    {

        try
        {
            // A missing DelarLogo key makes ToString throw; the catch below then leaves IMG2 as
            // the markup declares it.
            if (System.Configuration.ConfigurationManager.AppSettings["DelarLogo"].ToString() != "")
            {
                strDelarLogo = System.Configuration.ConfigurationManager.AppSettings["DelarLogo"].ToString();
                IMG2.Visible = true;
                IMG2.Src = strDelarLogo;
            }
            else
            {
                // An empty setting hides the image instead of showing a broken source.
                IMG2.Visible = false;
            }
        }
        catch (Exception ex)
        { }
    }

    protected void btnBack_Click(object sender, EventArgs e)
    {
        // Leaves the page without writing any configuration.
        Response.Redirect("Index.aspx");
    }


    /// <summary>
    /// Save Button Click
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnSave_Click(object sender, EventArgs e)
    {
        try
        {            
            // This machine name is read only by StartService and StopService.
            gstrServerName =Server.MachineName.ToString();

        }
        catch (Exception ex)
        {
            throw ex;
        }

        //Build Connection Strings
        BuildDatabaseConnectionString();
        // Both builders append to fields, so they must run before CheckDatabaseExists and before
        // the Encrypt calls that read those fields.
        BuildDataProcessConnectionString();
        //Checking for Connection
        strDBExists = objCommon.CheckDatabaseExists(sbConnection.ToString());

        // Three outcomes: "0" stops with a fixed message, "1" goes on to the checks, and any other
        // returned text is shown as the message (see the last else).
        if (strDBExists == "0")
        {
            Message("Enter valid Database Connection information");
            return;
        }
        else if (strDBExists == "1")
        {
            // The login is checked against the newly entered database, not the one configured now.
            intSuperAdminUser = objCommon.CheckSuperAdminUser(sbConnection.ToString(), txtTCUserName.Text, txtTCPassword.Text);
            if (intSuperAdminUser == 0)
            {
                Message("Enter valid Timecheck Super Admin User Credentials");
                return;
            }

            // The three services are checked in a fixed order (raw data, data process, email
            // scheduler). Each needs its config path to exist, an extension equal to ".config" (a
            // case-sensitive compare, so ".CONFIG" fails) and the expected ServiceName entry.
            strRawDataFileName = GetRawDataServicePath();

            // When the setup folder holds no .txt file the getter returns an empty string;
            // File.Exists is false for it, so this message appears.
            if (File.Exists(strRawDataFileName))
            {
                strRawDataFileType = Path.GetExtension(strRawDataFileName);
            }
            else
            {
                Message("Collect Raw Data File path not exists");
                return;
            }

            //Check for Valid Raw Data Configuration File Selection
            if (!strRawDataFileType.Equals(".config"))
            {
                Message("Not a valid Collect Raw Data Configuration file");
                return;
            }
            else
            {
                // The file is loaded as XML, so malformed content throws out of this handler
                // instead of showing a message.
                blnRawDataExists = CheckValidRawDataFile(strRawDataFileName);
                if (!blnRawDataExists)
                {
                    Message("Not a valid Collect Raw Data Configuration file");
                    return;
                }
            }

            // Same three-step check for the data process service config.
            strDataProcessFileName = GetDataProcessServicePath();

            if (File.Exists(strDataProcessFileName))
            {
                strDataProcessFileType = Path.GetExtension(strDataProcessFileName);
            }
            else
            {
                Message("Data Process File path not exists");
                return;
            }

            //Check for Valid Data Process Configuration File Selection
            if (!strDataProcessFileType.Equals(".config"))
            {
                Message("Not a valid Data Process Configuration file");
                return;
            }
            else
            {
                blnDataProcessExists = CheckValidDataProcessFile(strDataProcessFileName);
                if (!blnDataProcessExists)
                {
                    Message("Not a valid Data Process Configuration file");
                    return;
                }
            }

            // Same three-step check for the email scheduler service config.
            strEmailSchedularFileName = GetEmailSchedularServicePath();

            if (File.Exists(strEmailSchedularFileName))
            {
                strEmailSchedularFileType = Path.GetExtension(strEmailSchedularFileName);
            }
            else
            {
                Message("Email Schedular File path not exists");
                return;
            }

            //Check for Valid Email Schedular File Selection
            if (!strEmailSchedularFileType.Equals(".config"))
            {
                Message("Not a valid Email Schedular Configuration file");
                return;
            }
            else
            {
                blnEmailSchedularExists = CheckValidEmailShedularFile(strEmailSchedularFileName);
                if (!blnEmailSchedularExists)
                {
                    Message("Not a valid Email Schedular Configuration file");
                    return;
                }
            }

            //Save Configuration
            string strTimeCheckConnectionString = string.Empty;
            string strDataProcessedConnectionString = string.Empty;

            //Time Check Connection String
            strTimeCheckConnectionString = sbConnection.ToString();
            // One encrypted value is written to three files: web.config, the raw data config and
            // the email scheduler config.
            strTimeCheckConnectionString = Cryptography.Encrypt(strTimeCheckConnectionString, gstrEncryptedKey);

            try
            {
                //Save Time Check Connections
                OverwriteApplicationConnectionString(strTimeCheckConnectionString);

                // The files are written one at a time; if a later write throws, the files already
                // saved keep their new value.
                OverwriteRawDataConnectionString(strTimeCheckConnectionString);

                OverwriteEmailSchedularConnectionString(strTimeCheckConnectionString);

                //Time Check Connection Value Used for Data Process Connection
                strDataProcessedConnectionString = sbDataProcessConnection.ToString();
                // The data process service gets the OleDb string, encrypted with the same key.
                strDataProcessedConnectionString = Cryptography.Encrypt(strDataProcessedConnectionString, gstrEncryptedKey);

                OverwriteDataProcessConnectionString(strDataProcessedConnectionString);

            }
            catch (Exception ex)
            {
                throw ex;
            }

            try
            {
                //to change Timecheck Raw Data Service
                OverWriteRawDataStatus();
                // The marker files are written only after every connection string has been saved.
                OverWriteEmailSchedularStatus();
                OverWriteDataProcessStatus();
            }
            catch (Exception ex)
            {
                throw ex;
            }

            //To Message All Saved Successfully
            try
            {
                // The success message and the redirect happen only after all writes and markers
                // have succeeded.
                MessageWithRedirect("Configuration Saved Successfully", "Index.aspx");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        else
        {
            // Shows whatever text CheckDatabaseExists returned other than "0" or "1".
            Message(strDBExists);
            return;
        }
    }

    /// <summary>
    /// Description: Build Database Connection String
    /// </summary>
    private void BuildDatabaseConnectionString()
    {
        // The builder quotes values that contain separators, so a password with ';' stays one
        // value. For example, server "SRV01" and database "HR" give "Data Source=SRV01;Initial
        // Catalog=HR;User ID=…;Password=…".
        SqlConnectionStringBuilder csb = new SqlConnectionStringBuilder();
        csb.DataSource = txtServerName.Text.Trim();
        csb.InitialCatalog = txtDatabaseName.Text.Trim();
        csb.UserID = txtDBUserName.Text.Trim();
        csb.Password = txtDBPassword.Text.Trim();
        sbConnection.Append(csb.ConnectionString);
        // Adds a trailing semicolon. Because the builder is a field, a second call on the same
        // page instance would add a second copy.
        sbConnection.Append(";");
    }

    /// <summary>
    /// Description: Build Data Process Connection String
    /// </summary>
    private void BuildDataProcessConnectionString()
    {
        // The same form fields in OleDb syntax with the SQLOLEDB.1 provider; the password is
        // stored under the key "pwd" as written.
        OleDbConnectionStringBuilder ocsb = new OleDbConnectionStringBuilder();
        ocsb.Provider = "SQLOLEDB.1";
        ocsb.DataSource = txtServerName.Text.Trim();
        ocsb["Initial Catalog"] = txtDatabaseName.Text.Trim();
        ocsb["User ID"] = txtDBUserName.Text.Trim();
        ocsb["pwd"] = txtDBPassword.Text.Trim();
        sbDataProcessConnection.Append(ocsb.ConnectionString);
        sbDataProcessConnection.Append(";");
    }

    public void OverwriteApplicationConnectionString(string ConnStr)
    {
        XmlDocument doc = new XmlDocument();
        // Path of the application's own web.config, found from the request's application path.
        string filePath = System.Web.Configuration.WebConfigurationManager.OpenWebConfiguration(Request.ApplicationPath).FilePath;

        doc.Load(filePath);

        XmlNodeList ls = doc.SelectNodes("configuration/connectionStrings/add");
        // Every connectionStrings add element must have a name attribute, or key is null and the
        // loop throws; only the entry named DBConnection gets the new value.
        for (int i = 0; i < ls.Count; i++)
        {
            XmlAttribute key = ls[i].Attributes["name"];
            XmlAttribute value = ls[i].Attributes["connectionString"];
            if (key.Value == "DBConnection")
            {
                value.Value = ConnStr;
            }
        }

        // The file is saved even when no DBConnection entry was found. Saving web.config makes
        // ASP.NET restart the application.
        doc.Save(filePath);
    }

    public void OverwriteRawDataConnectionString(string ConnStr)
    {
        XmlDocument doc = new XmlDocument();
        // Uses the path that GetRawDataServicePath stored earlier in btnSave_Click.
        string filePath = strRawDataFileName;

        doc.Load(filePath);

        XmlNodeList ls = doc.SelectNodes("configuration/appSettings/add");
        // Only appSettings entries keyed "ConnectionString" change; every add element needs a key
        // attribute, because the loop does not check for null.
        for (int i = 0; i < ls.Count; i++)
        {
            XmlAttribute key = ls[i].Attributes["key"];
            XmlAttribute value = ls[i].Attributes["value"];
            if (key.Value == "ConnectionString")
            {
                value.Value = ConnStr;
            }
        }

        doc.Save(filePath);
    }

    public void OverwriteDataProcessConnectionString(string ConnStr)
    {
        XmlDocument doc = new XmlDocument();
        // Uses the path set by GetDataProcessServicePath; same single-key rewrite as the raw data
        // config.
        string filePath = strDataProcessFileName;

        doc.Load(filePath);

        XmlNodeList ls = doc.SelectNodes("configuration/appSettings/add");
        for (int i = 0; i < ls.Count; i++)
        {
            XmlAttribute key = ls[i].Attributes["key"];
            XmlAttribute value = ls[i].Attributes["value"];
            if (key.Value == "ConnectionString")
            {
                value.Value = ConnStr;
            }
        }

        doc.Save(filePath);
    }

    public void OverwriteEmailSchedularConnectionString(string ConnStr)
    {
        XmlDocument doc = new XmlDocument();
        // Uses the path set by GetEmailSchedularServicePath; same single-key rewrite.
        string filePath = strEmailSchedularFileName;

        doc.Load(filePath);

        XmlNodeList ls = doc.SelectNodes("configuration/appSettings/add");
        for (int i = 0; i < ls.Count; i++)
        {
            XmlAttribute key = ls[i].Attributes["key"];
            XmlAttribute value = ls[i].Attributes["value"];
            if (key.Value == "ConnectionString")
            {
                value.Value = ConnStr;
            }
        }

        doc.Save(filePath);
    }
    public bool CheckValidRawDataFile(string strRawDataFileName)
    {
        // The flag is reset first, so a file with no matching entry returns false. Add elements
        // that lack a key or value attribute are skipped, and any one entry with ServiceName =
        // CollectRawDataService is enough.
        blnRawDataExists = false;

        XmlDocument doc = new XmlDocument();
        doc.Load(strRawDataFileName);

        XmlNodeList ls = doc.SelectNodes("configuration/appSettings/add");

        if (ls.Count > 0)
        {
            for (int i = 0; i < ls.Count; i++)
            {
                XmlAttribute key = ls[i].Attributes["key"];
                XmlAttribute value = ls[i].Attributes["value"];
                if (key != null && value != null)
                    if (key.Value == "ServiceName" && value.Value == "CollectRawDataService")
                    {
                        blnRawDataExists = true;
                    }
            }
        }
        return blnRawDataExists;
    }

    public bool CheckValidEmailShedularFile(string strEmailSchedularFileName)
    {
        // Same test as the raw data check, but it looks for ServiceName = ReportSchedular.
        blnEmailSchedularExists = false;

        XmlDocument doc = new XmlDocument();
        doc.Load(strEmailSchedularFileName);

        XmlNodeList ls = doc.SelectNodes("configuration/appSettings/add");

        if (ls.Count > 0)
        {
            for (int i = 0; i < ls.Count; i++)
            {
                XmlAttribute key = ls[i].Attributes["key"];
                XmlAttribute value = ls[i].Attributes["value"];
                if (key != null && value != null)

                    if (key.Value == "ServiceName" && value.Value == "ReportSchedular")
                    {
                        blnEmailSchedularExists = true;
                    }
            }
        }
        return blnEmailSchedularExists;
    }


    public string GetRawDataServicePath()
    {
        string strText = string.Empty;

        // Throws if the setup folder does not exist under the application root.
        string[] subDirs = Directory.GetFiles(Server.MapPath("TimecheckCollectRawDataSetup"), "*.txt");

        int rdSetupPath = subDirs.Length;

        if (rdSetupPath > 0)
        {
            // With a.txt and b.txt present, b.txt is read; its whole text, trimmed, is taken as
            // the config path.
            string filePath = subDirs[rdSetupPath - 1].ToString(); //Last Record will be current Service Path
            FileStream fs = new FileStream(filePath, FileMode.Open);
            StreamReader sr = new StreamReader(fs);

            strText = sr.ReadToEnd();

            sr.Close();
            fs.Close();
        }
        // Stays empty when the folder has no .txt file, and the caller then reports that the path
        // does not exist.
        strRawDataFileName = strText.ToString().Trim();
        return strRawDataFileName;
    }

    public string GetDataProcessServicePath()
    {
        string strText = string.Empty;
        string[] subDirs = Directory.GetFiles(Server.MapPath("TimecheckDataProcessSetup"), "*.txt");

        int dpSetupPath = subDirs.Length;

        if (dpSetupPath > 0)
        {
            // Same rule as the raw data lookup: the last .txt file in TimecheckDataProcessSetup
            // gives the path.
            string filePath = subDirs[dpSetupPath - 1].ToString(); //Last Record will be current Service Path
            FileStream fs = new FileStream(filePath, FileMode.Open);
            StreamReader sr = new StreamReader(fs);

            strText = sr.ReadToEnd();

            sr.Close();
            fs.Close();
        }
        strDataProcessFileName = strText.ToString().Trim();
        return strDataProcessFileName;
    }

    public string GetEmailSchedularServicePath()
    {
        string strText = string.Empty;
        string[] subDirs = Directory.GetFiles(Server.MapPath("TimecheckEmailSchedulerSetup"), "*.txt");

        int esSetupPath = subDirs.Length;

        if (esSetupPath > 0)
        {
            // Same rule for the email scheduler setup folder.
            string filePath = subDirs[esSetupPath - 1].ToString(); //Last Record will be current Service Path
            FileStream fs = new FileStream(filePath, FileMode.Open);
            StreamReader sr = new StreamReader(fs);

            strText = sr.ReadToEnd();

            sr.Close();
            fs.Close();
        }
        strEmailSchedularFileName = strText.ToString().Trim();
        return strEmailSchedularFileName;
    }

    public bool CheckValidDataProcessFile(string strDataProcessFileName)
    {
        // The flag is reset first; a match needs ServiceName = DataProcessService.
        blnDataProcessExists = false;

        XmlDocument doc = new XmlDocument();
        doc.Load(strDataProcessFileName);

        XmlNodeList ls = doc.SelectNodes("configuration/appSettings/add");

        if (ls.Count > 0)
        {
            for (int i = 0; i < ls.Count; i++)
            {
                XmlAttribute key = ls[i].Attributes["key"];
                XmlAttribute value = ls[i].Attributes["value"];
                if (key != null && value != null)
                    if (key.Value == "ServiceName" && value.Value == "DataProcessService")
                    {
                        blnDataProcessExists = true;
                    }
            }
        }
        return blnDataProcessExists;
    }

    public void OverWriteRawDataStatus()
    {
        // The marker goes in the config file's folder. For example, "C:\Svc\Raw.exe.config" has
        // its last backslash at index 6, which gives "C:\Svc\RawData.txt". A path without a
        // backslash gives -1 and Substring throws.
        int folderPath = strRawDataFileName.LastIndexOf(@"\");
        string filePath = strRawDataFileName.Substring(0, folderPath) + "\\RawData.txt";

        // CreateText replaces any existing marker, so the file always holds just "Changed".
        System.IO.StreamWriter tw = System.IO.File.CreateText(filePath);
        tw.Write("Changed");
        tw.Flush();
        tw.Close();
    }

    public void OverWriteDataProcessStatus()
    {
        int folderPath = strDataProcessFileName.LastIndexOf(@"\");
        // Same folder rule; the marker file is DataProcess.txt.
        string filePath = strDataProcessFileName.Substring(0, folderPath) + "\\DataProcess.txt";

        System.IO.StreamWriter tw = System.IO.File.CreateText(filePath);
        tw.Write("Changed");
        tw.Flush();
        tw.Close();
    }

    public void OverWriteEmailSchedularStatus()
    {
        int folderPath = strEmailSchedularFileName.LastIndexOf(@"\");
        // Same folder rule; the marker file is ReportFilePath.txt.
        string filePath = strEmailSchedularFileName.Substring(0, folderPath) + "\\ReportFilePath.txt";


        System.IO.StreamWriter tw = System.IO.File.CreateText(filePath);
        tw.Write("Changed");
        tw.Flush();
        tw.Close();
    }

    public void StartService(string strServiceDisplayName)
    {
        string strMachineName = gstrServerName;

        WindowsImpersonationContext impContext = null;
        try
        {
            IPrincipal WebUser = Page.User;
            WindowsIdentity impIdentity = WindowsIdentity.GetCurrent();
            // The thread impersonates the identity it already runs as, and the finally block
            // undoes this.
            impContext = impIdentity.Impersonate();

            ServiceController[] scServices;

            //Enumerate the collection 
            scServices = ServiceController.GetServices();

            for (int i = 0; i < scServices.Length; i++)
            {
                if (scServices[i].DisplayName == strServiceDisplayName)
                {
                    // Starts a matching service only when it is Stopped; Start returns without
                    // waiting for the service to run. Errors are written into the response, not
                    // thrown.
                    ServiceController sc = new ServiceController(scServices[i].DisplayName, strMachineName);
                    //Start the service if the current status is stopped.
                    if (sc.Status == ServiceControllerStatus.Stopped)
                    {
                        //Start the service.
                        sc.Start();
                    }
                }
            }
        }
        catch (Exception ex)
        {           
            Response.Write(ex.Message);         
        }
        finally
        {
            impContext.Undo();
        }
    }

    public void StopService(string strServiceDisplayName)
    {
        string strMachineName = gstrServerName;
        WindowsImpersonationContext impContext = null;

        try
        {
            WindowsIdentity impIdentity = WindowsIdentity.GetCurrent();
            impContext = impIdentity.Impersonate();

            ServiceController[] scServices;

            //Enumerate the collection 
            scServices = ServiceController.GetServices();

            for (int i = 0; i < scServices.Length; i++)
            {
                if (scServices[i].DisplayName == strServiceDisplayName)
                {
                    // Stops a matching service only when it is Running, with the same lookup and
                    // error handling as StartService.
                    ServiceController sc = new ServiceController(scServices[i].DisplayName, strMachineName);
                    //Stop the service if the current status is running.
                    if (sc.Status == ServiceControllerStatus.Running)
                    {
                        //Stop the service.
                        sc.Stop();
                    }
                }
            }
        }
        catch (Exception ex)
        {           
            Response.Write(ex.Message);         
        }
        finally
        {
            impContext.Undo();
        }
    }
}
