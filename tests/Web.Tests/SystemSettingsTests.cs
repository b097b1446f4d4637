/*
 * Drives the system-settings pages over HTTP. Each test signs in with a SiteClient, posts a page
 * back with its form fields, and then checks the page's alert text, the rows the page wrote (read
 * with Db.Scalar) or web.config on disk. Post always loads a page before posting it back, so every
 * postback follows a fresh load of that page. SiteWideSettingsTests change state that every user
 * shares, so they run in a collection with parallel runs disabled and put that state back in
 * finally blocks. Writing web.config restarts the site, so each write is wrapped in
 * SiteClient.AwaitRestart and the next request reaches the restarted application.
 */
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Web.Tests;

/// <summary>
/// System settings Y01-Y06, Y09 and the first-run database configuration L02, driven through their
/// pages. Each test signs in as a user of its own (Data/52_system_settings.sql) where it changes the user.
/// </summary>
public class SystemSettingsTests
{
    /// <summary>
    /// Name prefix of the controls inside the BodyContentPH placeholder. Post prepends it to the
    /// button, and callers prepend it to each field name; pages outside the placeholder, such as
    /// the sign-in and FTP pages, are posted with bare names.
    /// </summary>
    internal const string P = "ctl00$BodyContentPH$";
    /// <summary>
    /// Folder of the system settings pages with its space written as %20, so a page is requested as
    /// Sys plus its file name.
    /// </summary>
    internal const string Sys = "System%20Settings/";

    /// <summary>
    /// Loads Index.aspx before posting the credentials with btn_Enter, as a browser would, and then
    /// opens Landing.aspx so the session is set up as after a real sign-in. The caller owns the
    /// returned client and disposes it.
    /// </summary>
    internal static SiteClient SignIn(string user, string password)
    {
        var site = new SiteClient();
        site.Get("Index.aspx");
        site.PostBack("Index.aspx", "btn_Enter", new Dictionary<string, string> { ["txt_UserName"] = user, ["txt_Password"] = password });
        site.Get("Landing.aspx");
        return site;
    }


    /// <summary>
    /// Reads the stored password value for an employee code, so a test can compare it before and
    /// after a page acts without knowing how it is encoded.
    /// </summary>
    static object Password(string code) => Db.Scalar("SELECT Password FROM TA_Tbl_Employee WHERE Employee_Code_Id = $1", code);

    /// <summary>
    /// Opens the page and posts it back with the button, __PREVIOUSPAGE as rendered (the space of
    /// "System Settings" escaped), as a browser does.
    /// </summary>
    internal static string Post(SiteClient site, string page, string button, Dictionary<string, string> fields = null,
        Dictionary<string, (string, byte[])> files = null)
    {
        site.Get(page);
        // A null fields argument posts an empty form.
        fields ??= new();
        // A null button posts with no button name, which the Delete and back postbacks rely on.
        if (files == null)
            return site.PostBack(page, button == null ? null : P + button, fields);
        // Only the first entry of files is sent; any further entries are ignored.
        var (field, (name, content)) = files.First();
        return site.PostFile(page, P + button, field, name, content, fields);
    }

    /// <summary>The site's web.config, which some pages rewrite; tests put it back as it was.</summary>
    internal static string WebConfig()
    {
        // Walks up from the test output directory until one holds Web/Web.csproj, so the path is
        // found whatever directory the tests run from.
        var dir = new DirectoryInfo(AppContext.BaseDirectory);
        while (!File.Exists(Path.Combine(dir.FullName, "Web", "Web.csproj")))
            dir = dir.Parent;
        return Path.Combine(dir.FullName, "Web", "web.config");
    }

    [PageFact("System Settings/System_ChangePassword.aspx")]
    public void Y01_change_own_password_needs_the_old_one()
    {
        // Y1100 is a user of this test alone, so changing its password cannot break a sign-in in
        // another test.
        using var site = SignIn("Y1100", "y@1100");
        var before = Password("Y1100");
        Post(site, Sys + "System_ChangePassword.aspx", "btn_Add", new() { [P + "txt_OldPassword"] = "wrong", [P + "txt_NewPassword"] = "new@1100", [P + "txt_ConfirmPassword"] = "new@1100" });
        // A wrong old password must be refused and must leave the stored value exactly as it was.
        Assert.Equal("Incorrect password", AlertTexts(site.Text));
        Assert.Equal(before, Password("Y1100"));

        Post(site, Sys + "System_ChangePassword.aspx", "btn_Add", new() { [P + "txt_OldPassword"] = "y@1100", [P + "txt_NewPassword"] = "new@1100", [P + "txt_ConfirmPassword"] = "new@1100" });
        Assert.Equal("The password was changed successfully.", AlertTexts(site.Text));
        // The stored value must equal the exact encoded form the site produces for the new
        // password.
        Assert.Equal("HZH21tP2VPO9SdpS+TdfIQ==", Password("Y1100"));
    }

    [PageFact("System Settings/System_ResetPassword.aspx")]
    public void Y02_reset_a_users_password_by_code()
    {
        using var site = SignIn("admin", "admin@123");
        Post(site, Sys + "System_ResetPassword.aspx", "btn_Reset1", new() { [P + "txt_EmployeeId"] = "nobody" });
        // An unknown code is refused with an alert before anything is written.
        Assert.Equal("Invalid employee Code", AlertTexts(site.Text));

        Post(site, Sys + "System_ResetPassword.aspx", "btn_Reset1", new() { [P + "txt_EmployeeId"] = "Y1101" });
        // The seeded value of Y1101 must no longer be stored once the reset has run.
        Assert.NotEqual("R61Xm+63LEoAtYlssiaepA==", Password("Y1101"));
    }

    [PageFact("System Settings/System_ResetPassword.aspx")]
    public void An_employee_may_not_reset_passwords()
    {
        using var site = SignIn("E1001", "emp@1001");
        site.Get(Sys + "System_ResetPassword.aspx");
        // Without the right to reset passwords, the request ends on Landing.aspx instead of the
        // page.
        Assert.Equal("/Landing.aspx", site.Url);
    }

    [PageFact("System Settings/Resetpassword_Popup.aspx")]
    public void The_employee_pick_up_asks_for_a_level_first()
    {
        using var site = SignIn("admin", "admin@123");
        // The Txt query names the opener's text box; the page must echo it into hdnTxtField.
        site.Get(Sys + "Resetpassword_Popup.aspx?Txt=ctl00_BodyContentPH_txt_EmployeeId");
        Assert.Equal("ctl00_BodyContentPH_txt_EmployeeId", site.Value("hdnTxtField"));
        // Firing butGo through __EVENTTARGET before any level is chosen must list no employee rows
        // and show no done button.
        site.PostBack(Sys + "Resetpassword_Popup.aspx?Txt=x", null, new Dictionary<string, string> { ["__EVENTTARGET"] = "butGo", ["__EVENTARGUMENT"] = "" });
        Assert.DoesNotContain("DataRow", site.Text);
        Assert.DoesNotContain("btn_done1", site.Text);
    }

    /// <summary>Landing sets LevelRights "0" for a group without level rights: no restriction.</summary>
    [PageFact("System Settings/Resetpassword_Popup.aspx")]
    public void Y02_the_employee_pick_up_lists_the_levels_employees_after_Landing()
    {
        using var site = SignIn("admin", "admin@123");
        // Landing.aspx is opened again, right before the pick-up page, so the session holds the
        // LevelRights value the summary describes.
        site.Get("Landing.aspx");
        site.Get(Sys + "Resetpassword_Popup.aspx?Txt=x");
        Assert.Matches(@"var orgArray=new Array\( \d+", site.Text); // its level lists start from a company for a user of several
        // The level request for 101 has to come before the Go postback; only after it does the
        // postback list employees.
        site.Ajax("Masters/TA_UI_Master_getOrg.aspx?level=101");
        site.Get(Sys + "Resetpassword_Popup.aspx?Txt=x");
        site.PostBack(Sys + "Resetpassword_Popup.aspx?Txt=x", null, new Dictionary<string, string> { ["__EVENTTARGET"] = "butGo", ["__EVENTARGUMENT"] = "" });
        Assert.Contains("_rdbID\"", site.Text); // a row (its radio button) for each employee of the levels
    }

    [PageFact("System Settings/System_MultiLingual.aspx")]
    public void Y03_switching_the_language_changes_the_page_texts()
    {
        const string English = "Are you sure to change Language", Arabic = "هل أنت متأكد من تغيير اللغة؟";
        // Each block signs in afresh because saving sends the browser back to Index.aspx, and the
        // new language shows only in a new session.
        using (var site = SignIn("Y1102", "y@1102"))
        {
            Post(site, Sys + "System_MultiLingual.aspx", "btn_Save", new() { [P + "ddlLanguage"] = "2" });
            Assert.Contains("location.href='../Index.aspx'", site.Text);
            Assert.Equal(2, Db.Scalar("SELECT Language_Id FROM TA_Tbl_EmployeeLingual WHERE Employee_Id = 1102"));
        }
        using (var site = SignIn("Y1102", "y@1102"))
        {
            site.Get(Sys + "System_MultiLingual.aspx");
            Assert.Contains(Arabic, site.Text);
            Assert.DoesNotContain(English, site.Text);
            Assert.Contains("selected=\"selected\" value=\"2\"", site.Text);
            // Sets the language back to 1, so the user ends as it started; the third sign-in
            // checks that.
            Post(site, Sys + "System_MultiLingual.aspx", "btn_Save", new() { [P + "ddlLanguage"] = "1" });
        }
        using (var site = SignIn("Y1102", "y@1102"))
            Assert.Contains(English, site.Get(Sys + "System_MultiLingual.aspx"));
    }


    [PageFact("System Settings/System_Branding.aspx")]
    public void Y04_a_logo_is_uploaded_previewed_and_deleted()
    {
        // Image bytes used as the upload content in every post below.
        byte[] gif = Convert.FromBase64String("R0lGODlhAQABAIAAAAAAAP///yH5BAEAAAAALAAAAAABAAEAAAIBRAA7");
        using var site = SignIn("admin", "admin@123");
        // The same bytes under a .txt name are refused, so the check goes by the file name, and no
        // row is written.
        Post(site, Sys + "System_Branding.aspx", "btn_Save", null, new() { [P + "fp_Upload"] = ("logo.txt", gif) });
        Assert.Equal("Please select Gif/JPEG/JPG/BMP files.", AlertTexts(site.Text));
        Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM TA_Tbl_Branding"));

        Post(site, Sys + "System_Branding.aspx", "btn_Save", null, new() { [P + "fp_Upload"] = ("logo.gif", gif) });
        Assert.Contains("location.replace('System_Branding.aspx')", site.Text);
        Assert.Equal(gif, Db.Scalar("SELECT Cus_Image FROM TA_Tbl_Branding"));
        // A second upload must leave a single row, so a save replaces the stored logo rather than
        // adding another.
        Post(site, Sys + "System_Branding.aspx", "btn_Save", null, new() { [P + "fp_Upload"] = ("second.jpg", gif) });
        Assert.Equal(1L, Db.Scalar("SELECT count(*) FROM TA_Tbl_Branding"));

        site.Get(Sys + "System_Branding.aspx");
        // hdnLogo reads "1" while a logo is stored.
        Assert.Equal("1", site.Value(P + "hdnLogo"));
        var preview = site.Get(Sys + "BrandingPreview.aspx");
        Assert.Contains("Customer_Logo.jpg", preview);
        Assert.Contains("System", preview);
        // The preview points at Customer_Logo.jpg, and the site must serve that file at its root.
        site.Get("Customer_Logo.jpg");
        Assert.Equal(HttpStatusCode.OK, site.Status);

        // Delete posts no fields and must remove the stored row.
        Post(site, Sys + "System_Branding.aspx", "btn_Delete");
        Assert.Contains("location.replace('System_Branding.aspx')", site.Text);
        Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM TA_Tbl_Branding"));
    }


    [PageFact("System Settings/SystemSetting_DatabaseInformation.aspx")]
    public void Y06_database_information_shows_the_server_database_and_versions()
    {
        using var site = SignIn("admin", "admin@123");
        var page = site.Get(Sys + "SystemSetting_DatabaseInformation.aspx");
        // Server and database come from the site's own connection string, and the page must show
        // them as configured for the test site.
        Assert.Contains("lblServerNameData\">127.0.0.1,14330<", page);
        Assert.Contains("lblDBNameData\">timecheck<", page);
        Assert.Contains("lblApplicationVersion\">V1.3<", page);
    }


    /// <summary>
    /// Y09, the Oracle (ERP) database settings. The ODP.NET stand-in hands the connection on to
    /// PostgreSQL: HOST and PORT are the server, SERVICE_NAME the database (here the site's own).
    /// </summary>
    [PageFact("Masters/TA_UI_OrclConfig.aspx")]
    public void Y09_the_oracle_database_is_configured_and_its_connection_tested()
    {
        const string Page = "Masters/TA_UI_OrclConfig.aspx";
        using var site = SignIn("admin", "admin@123");
        // The host is left blank first, so the first save must fail its check before anything is
        // written.
        var oracle = new Dictionary<string, string> { [P + "txthostName"] = "", [P + "txtPort"] = "1", [P + "txtServiceName"] = "timecheck",
            [P + "txtUserName"] = "postgres", [P + "txtPwd"] = "postgres" };
        Post(site, Page, "btn_save", oracle);
        Assert.Equal("Enter Hostname", AlertTexts(site.Text));
        Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM TA_Tbl_OracleDbDetails"));

        oracle[P + "txthostName"] = "127.0.0.1";
        Post(site, Page, "btn_save", oracle);
        Assert.Equal("Oracle Database Configuration is saved successfully", AlertTexts(site.Text));
        // Port 1 is saved but reaches no server, so the connection test must not report success.
        Post(site, Page, "btnTest", oracle);
        Assert.DoesNotContain("Connected Successfully", site.Text);

        oracle[P + "txtPort"] = "55432";
        // Posting a blank password must keep the saved one; the stored row below still holds
        // postgres.
        oracle[P + "txtPwd"] = "";
        Post(site, Page, "btn_save", oracle);
        Assert.Equal("Oracle Database Configuration is saved successfully", AlertTexts(site.Text));
        Assert.Equal("127.0.0.1 55432 timecheck postgres postgres", Db.Scalar("SELECT HostName || ' ' || Port || ' ' || ServiceName || ' ' || UserName || ' ' || Pwd FROM TA_Tbl_OracleDbDetails"));
        // After saving, the form shows the stored port again.
        Assert.Equal("55432", site.Value(P + "txtPort"));

        Post(site, Page, "btnTest", oracle);
        Assert.Equal("Connected Successfully", AlertTexts(site.Text));
    }

    [PageFact("Transactions/ExportData_FTPConfigurationForORCL.aspx")]
    public void Y09_the_ftp_server_of_the_export_is_configured()
    {
        const string Page = "Transactions/ExportData_FTPConfigurationForORCL.aspx";
        using var site = SignIn("admin", "admin@123");
        site.Get(Page);
        // Fields here carry no P prefix because this page has no BodyContentPH placeholder; a text
        // that is not an address is refused and no row is written.
        site.PostBack(Page, "btnSave", new Dictionary<string, string> { ["txtAddress"] = "not an address", ["txtUserName"] = "erp", ["txtPassword"] = "ftp@1", ["txtPort"] = "21" });
        Assert.Equal("Incorrect Configuration", AlertTexts(site.Text));
        Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM TA_Tbl_FTPConfiguration"));

        // The page is saved twice with different addresses, so the table must end holding only the
        // last one.
        foreach (var address in new[] { "ftp://127.0.0.1/exports", "ftp://127.0.0.1/erp" })
        {
            site.Get(Page);
            site.PostBack(Page, "btnSave", new Dictionary<string, string> { ["txtAddress"] = address, ["txtUserName"] = "erp", ["txtPassword"] = "ftp@1", ["txtPort"] = "2121" });
            Assert.Contains("alert('FTP configuration saved successfully');window.close();", site.Text);
        }
        Assert.Equal("ftp://127.0.0.1/erp erp 2121", Db.Scalar("SELECT Address || ' ' || UserName || ' ' || Port FROM TA_Tbl_FTPConfiguration"));
        // The FTP password must not be stored as it was typed.
        Assert.NotEqual("ftp@1", Db.Scalar("SELECT Password FROM TA_Tbl_FTPConfiguration"));
        site.Get(Page);
        Assert.Equal("ftp://127.0.0.1/erp", site.Value("txtAddress"));
    }
}

/// <summary>
/// Tests that change what every user of the site sees (the date/time format, web.config, which the
/// site restarts on): they run alone, after the tests that run side by side.
/// </summary>
[CollectionDefinition("site-wide settings", DisableParallelization = true)]
public class SiteWideSettingsCollection { }

[Collection("site-wide settings")]
public class SiteWideSettingsTests
{
    /// <summary>
    /// Aliases to SystemSettingsTests, so these tests build posts the same way.
    /// </summary>
    const string P = SystemSettingsTests.P, Sys = SystemSettingsTests.Sys;
    static SiteClient SignIn(string user, string password) => SystemSettingsTests.SignIn(user, password);
    static string Post(SiteClient site, string page, string button, Dictionary<string, string> fields = null) => SystemSettingsTests.Post(site, page, button, fields);
    static string WebConfig() => SystemSettingsTests.WebConfig();

    /// <summary>Puts web.config back as it was, if it was changed, and waits for the restarted site.</summary>
    static void Restore(string file, string before)
    {
        // Writes the file back only when it differs, because any write restarts the site and the
        // call waits for that restart.
        if (File.ReadAllText(file) != before)
            SiteClient.AwaitRestart(() => File.WriteAllText(file, before));
    }

    [PageFact("System Settings/System_DateTimeFormat.aspx")]
    public void Y03_the_date_and_time_format_is_saved_and_shown()
    {
        try
        {
            using var site = SignIn("Y1102", "y@1102");
            // Each radio value stands for a format; for example, rbtnddmmyyyy with rbtnHHmmss is
            // stored as "dd/MM/yyyy HH:mm:ss".
            Post(site, Sys + "System_DateTimeFormat.aspx", "btn_Add", new() { [P + "DateFormat"] = "rbtnddmmyyyy", [P + "TimeFormat"] = "rbtnHHmmss" });
            Assert.Contains("location.replace('../Index.aspx')", site.Text);
            Assert.Equal("dd/MM/yyyy HH:mm:ss", Db.Scalar("SELECT DateFormat || ' ' || TimeFormat FROM TA_Tbl_DateandTimeFormat"));
            Assert.Contains("value=\"rbtnddmmyyyy\" checked", site.Get(Sys + "System_DateTimeFormat.aspx"));
            Post(site, Sys + "System_DateTimeFormat.aspx", "btn_Add", new() { [P + "DateFormat"] = "rbtnyyyymmdd", [P + "TimeFormat"] = "rbtnhmmsstt" });
            Assert.Equal("yyyy/MM/dd h:mm:ss tt", Db.Scalar("SELECT DateFormat || ' ' || TimeFormat FROM TA_Tbl_DateandTimeFormat"));
        }
        finally
        {
            // Puts the shared format back straight in the database, even if an assert failed,
            // because every user of the site sees it.
            Db.Execute("UPDATE TA_Tbl_DateandTimeFormat SET DateFormat = 'MM/dd/yyyy', TimeFormat = 'hh:mm:ss tt'");
        }
    }

    [PageFact("System Settings/SystemSetting_MailConfiguration.aspx")]
    public void Y06_mail_settings_are_written_to_web_config_and_the_database()
    {
        string file = WebConfig(), before = File.ReadAllText(file);
        try
        {
            using var site = SignIn("admin", "admin@123");
            site.Get(Sys + "SystemSetting_MailConfiguration.aspx");
            // The seeded mail settings must be shown before anything is changed.
            Assert.Equal("timecheck@localhost", site.Value(P + "txtMailId"));
            Assert.Equal("2525", site.Value(P + "txtSMTPPort"));

            var mail = new Dictionary<string, string> { [P + "txtMailId"] = "alerts@localhost", [P + "txtIPAddress"] = "127.0.0.1", [P + "txtSMTPPort"] = "2526",
                [P + "SSL"] = "rbtnSSLNo", [P + "Authentication"] = "rbtnAuthenticationYes", [P + "txtUserName"] = "", [P + "txtPassword"] = "secret" };
            Post(site, Sys + "SystemSetting_MailConfiguration.aspx", "btn_Add", mail);
            Assert.Equal(before, File.ReadAllText(file));
            Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM TA_Tbl_MailConfiguration"));

            mail[P + "txtUserName"] = "mailer";
            // Saving web.config restarts the application; under load Mono may cut this response short
            // (empty, without its end, broken off or never sent) when it unloads the old application.
            string saved = "";
            // A longer timeout, because this post waits while the application restarts.
            site.RequestTimeout = TimeSpan.FromSeconds(60);
            SiteClient.AwaitRestart(() => saved = Post(site, Sys + "SystemSetting_MailConfiguration.aspx", "btn_Add", mail));
            // The redirect is checked only when the whole page arrived, since the response may be
            // cut short as the comment above says.
            if (saved.Contains("</html>"))
                Assert.Contains("location.href='../Index.aspx'", saved);
            var config = File.ReadAllText(file);
            Assert.Contains("<add key=\"FromId\" value=\"alerts@localhost\" />", config);
            Assert.Contains("<add key=\"SMTPPort\" value=\"2526\" />", config);
            Assert.Contains("<add key=\"MailAuthenticateUser\" value=\"mailer\" />", config);
            // The mail password must not appear in web.config as plain text.
            Assert.DoesNotContain("value=\"secret\"", config);
            Assert.Equal("alerts@localhost 2526 1 mailer", Db.Scalar("SELECT FromId || ' ' || SMTPPort || ' ' || MailAuthentication || ' ' || MailAuthenticateUser FROM TA_Tbl_MailConfiguration"));
        }
        finally
        {
            Restore(file, before);
        }
    }

    /// <summary>
    /// L02. A configured site sends the page on to the sign-in page; a site whose connection string
    /// opens no database shows the form. Saving builds the data-process (OLE DB) connection string
    /// first, and Mono's OleDbConnectionStringBuilder throws NotImplementedException, so the save
    /// ends on the error page here (see the README); the test stops at the form.
    /// </summary>
    [PageFact("TA_UI_Database_Configuration.aspx")]
    public void L02_the_database_configuration_opens_only_while_no_database_answers()
    {
        // With a working database the configuration page must send a new visitor on to Index.aspx.
        using (var site = new SiteClient())
        {
            site.Get("TA_UI_Database_Configuration.aspx");
            Assert.Equal("/Index.aspx", site.Url);
        }
        string file = WebConfig(), before = File.ReadAllText(file);
        try
        {
            // Replaces only the DBConnection connection string value; ${1} keeps the captured name
            // and attribute opening, so the site restarts with a string that opens no database.
            SiteClient.AwaitRestart(() => File.WriteAllText(file, Regex.Replace(before, "(name=\"DBConnection\" connectionString=\")[^\"]*", "${1}not-configured")));
            using var site = new SiteClient();
            site.Get("TA_UI_Database_Configuration.aspx");
            Assert.Equal("/TA_UI_Database_Configuration.aspx", site.Url);
            Assert.Contains("name=\"txtServerName\"", site.Text);
            // btnBack leaves the form without saving and must end on Index.aspx.
            site.PostBack("TA_UI_Database_Configuration.aspx", "btnBack");
            Assert.Equal("/Index.aspx", site.Url);
        }
        finally
        {
            // Restores the working connection string, even after a failed assert, and waits for
            // the site to restart.
            Restore(file, before);
        }
    }
}
