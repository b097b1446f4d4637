/*
 * Drives the licence pages over HTTP and checks three things: what they render, what lands in the
 * web project's LicenseFile folder, and what reaches the database. Sign-in reads that same folder,
 * so any stray request or .lic file would change how every later sign-in behaves. For that reason
 * AssertRequestFile and WithMadeUpLicence delete the files they create in finally blocks, and the
 * tests share a collection that never runs in parallel. Every test starts from its own SiteClient,
 * which keeps the session cookie between requests.
 */
using System.Text;
using Xunit;

namespace Web.Tests;

/// <summary>Tests that place a licence file in the site run alone: sign-in reads that folder.</summary>
[CollectionDefinition("licence file", DisableParallelization = true)]
public class LicenceFileCollection { }

/// <summary>
/// L03 (licence pages before sign-in) and Y07 (licence manager). No key is in the build, so no
/// licence file decrypts; the licensing service's stand-in refuses every call.
/// </summary>
[Collection("licence file")]
public class LicenceFileTests
{
    /// <summary>
    /// Name prefix that the master page gives to controls in its body placeholder. Fields posted to
    /// pages under that master must carry it, while a page without a master takes an empty prefix,
    /// as in the L03 request test.
    /// </summary>
    const string Body = "ctl00$BodyContentPH$";
    /// <summary>
    /// The script that the sign-in and licence-information pages emit when a licence file is
    /// present but refused. It is matched verbatim, so it must keep the page's own wording.
    /// </summary>
    const string NotCorrect = "alert('License information are not correct. Contact your Administrator');";
    /// <summary>
    /// Computed once, when the class is first used. If WebDir fails, every test in the class fails
    /// with a type initialisation error.
    /// </summary>
    static readonly string LicenseFile = Path.Combine(WebDir(), "LicenseFile");

    static string WebDir()
    {
        // Walks up from the test binary folder until it finds a directory holding Web/Web.csproj.
        // If the root is reached without a match, dir becomes null and the loop condition throws.
        var dir = new DirectoryInfo(AppContext.BaseDirectory);
        while (!File.Exists(Path.Combine(dir.FullName, "Web", "Web.csproj")))
            dir = dir.Parent;
        return Path.Combine(dir.FullName, "Web");
    }

    static SiteClient SignIn(string user, string password)
    {
        // A GET comes first so that the postback can send back the view state and validation
        // fields the page rendered. The caller owns the returned client and disposes it.
        var site = new SiteClient();
        site.Get("Index.aspx");
        site.PostBack("Index.aspx", "btn_Enter", new Dictionary<string, string> { ["txt_UserName"] = user, ["txt_Password"] = password });
        return site;
    }

    /// <summary>
    /// Builds the request form's fields, keyed by prefix plus control name. The button goes in
    /// __EVENTTARGET, as a link postback would send it. AssertRequestFile matches these values
    /// again, so a change here needs the same change in its expected string.
    /// </summary>
    static Dictionary<string, string> Request(string prefix, string company) => new()
    {
        ["__EVENTTARGET"] = prefix + "btnGenerateLicenseRequest", [prefix + "txtName"] = company,
        [prefix + "txtAddress1"] = "1 Main Street", [prefix + "txtCity"] = "Pune", [prefix + "txtState"] = "MH",
        [prefix + "ddlCountry"] = "in", [prefix + "txtTelephoneNo"] = "020123", [prefix + "txtMobileNo"] = "98765",
        [prefix + "txtEmailId"] = "it@example.test", [prefix + "txtNoOfConcurrentUser"] = "2",
        [prefix + "txtNoOfEmployee"] = "25", [prefix + "txtNoOfTerminal"] = "1",
    };

    /// <summary>The request is written to LicenseFile as company.lrf and comes back as a download.</summary>
    static void AssertRequestFile(SiteClient site, string company)
    {
        string file = Path.Combine(LicenseFile, company + ".lrf");
        try
        {
            // Content-Disposition may quote the file name, so the quotes are trimmed before the
            // compare.
            Assert.Equal(company + ".lrf", site.Response.Content.Headers.ContentDisposition?.FileName?.Trim('"'));
            // Under Mono the in-app page's catch around Response.End may let the page render after the file.
            string written = File.ReadAllText(file);
            // The stored file text must be the start of the response body; anything after it is
            // allowed.
            Assert.StartsWith(written, site.Text);
            // The file is Base64 of UTF-8 text with its fields joined by '*'. The country posted
            // as 'in' comes back as India, and unset fields leave empty slots between the stars.
            string request = Encoding.UTF8.GetString(Convert.FromBase64String(written));
            Assert.StartsWith(company + "*1 Main Street**MH**Pune*India*020123**98765*it@example.test*2*25**1**Standard*V1.3*", request);
        }
        finally { File.Delete(file); }
    }

    /// <summary>Uploads a .lic file of random text, runs the check, and removes every .lic again.</summary>
    static void WithMadeUpLicence(Action upload, Action check)
    {
        try
        {
            // check only runs if upload did not throw. The finally removes every .lic in the
            // folder, not just the uploaded one, so later sign-ins see no licence file.
            upload();
            check();
        }
        finally
        {
            foreach (var f in Directory.GetFiles(LicenseFile, "*.lic"))
                File.Delete(f);
        }
    }

    /// <summary>
    /// A new Guid per test run makes the content different every time, and the appended text keeps
    /// it from ever being a well-formed licence.
    /// </summary>
    static readonly byte[] MadeUp = Encoding.ASCII.GetBytes(Convert.ToBase64String(Guid.NewGuid().ToByteArray()) + "not a licence");

    [PageFact("TA_UI_LicenseRequest.aspx")]
    public void L03_a_licence_request_before_sign_in_is_written_as_a_request_file()
    {
        using var site = new SiteClient();
        site.Get("TA_UI_LicenseRequest.aspx");
        // This page has no master, so the form is built with an empty prefix and no submit button
        // name.
        site.PostBack("TA_UI_LicenseRequest.aspx", null, Request("", "L03 Works"));
        AssertRequestFile(site, "L03 Works");
        // Only the file is written; the request table must stay empty.
        Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM TA_Tbl_LicenseRequest"));
    }

    [PageFact("TA_UI_LicenseFileUpload.aspx")]
    public void L03_an_uploaded_licence_file_that_does_not_decrypt_is_refused()
    {
        using var admin = SignIn("admin", "admin@123");
        WithMadeUpLicence(() =>
        {
            admin.Get("TA_UI_LicenseFileUpload.aspx");
            // The file goes under the upload control's name, and btnUpload is sent as the submit
            // button.
            admin.PostFile("TA_UI_LicenseFileUpload.aspx", "btnUpload", "fp_ImportFilePath", "made-up.lic", MadeUp);
            Assert.Contains("ErrorPage", admin.Url);
            // The page ends on the error page, yet the uploaded file is already saved in the
            // folder.
            Assert.True(File.Exists(Path.Combine(LicenseFile, "made-up.lic")));
        }, () =>
        {
            // The file stays; sign-in now finds it and refuses it.
            using var again = SignIn("admin", "admin@123");
            Assert.Contains(NotCorrect, again.Text);
            // When sign-in refuses the file, no protection row is written.
            Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM TA_Tbl_Protection"));
        });
    }

    [PageFact("LicenseUpdater.aspx")]
    public void L03_the_licence_updater_without_a_file_says_where_to_put_it()
    {
        using var site = new SiteClient();
        site.Get("LicenseUpdater.aspx");
        // Posted with no .lic in the folder. The alert is matched only up to the path, because the
        // path depends on the machine running the site.
        site.PostBack("LicenseUpdater.aspx", "btnLicenseUpdation");
        Assert.Contains("alert('Please place the license file in the following path ", site.Text);
    }

    [PageFact("TA_UI_LicenseFileUpload.aspx")]
    public void L03_online_activation_of_a_forwarded_request_is_refused_by_the_service()
    {
        // A forwarded request with ResponseStatus true gives the activation button something to
        // act on. The finally removes the row even when an assertion fails.
        Db.Execute("INSERT INTO TA_Tbl_LicenseRequest (RequestID, MACAddress, Status, ResponseStatus) VALUES (7001, '', 'Forwarded', true)");
        try
        {
            using var admin = SignIn("admin", "admin@123");
            admin.Get("TA_UI_LicenseFileUpload.aspx");
            admin.PostBack("TA_UI_LicenseFileUpload.aspx", "btnActivation");
            Assert.Contains("ErrorPage", admin.Url);
            // After the refusal no .lic is written, and the request row keeps ResponseStatus true.
            Assert.Empty(Directory.GetFiles(LicenseFile, "*.lic"));
            Assert.Equal(true, Db.Scalar("SELECT ResponseStatus FROM TA_Tbl_LicenseRequest WHERE RequestID = 7001"));
        }
        finally { Db.Execute("DELETE FROM TA_Tbl_LicenseRequest WHERE RequestID = 7001"); }
    }

    [PageFact("System Settings/System_LicenseManager.aspx")]
    public void Y07_the_licence_manager_generates_a_request_file()
    {
        using var admin = SignIn("admin", "admin@123");
        admin.Get("System%20Settings/System_LicenseManager.aspx");
        // The manager page must link to each of the four licence sub-pages with a relative href.
        foreach (var page in new[] { "SystemSetting_LicenseRequest", "SystemSetting_LicenseUpdater", "SystemSetting_ViewLicenseInfo", "SystemSetting_License_Activation" })
            Assert.Contains($"href=\"{page}.aspx\"", admin.Text);

        admin.Get("System%20Settings/SystemSetting_LicenseRequest.aspx");
        // __PREVIOUSPAGE goes back as rendered (URL-encoded), as a browser posts it.
        admin.PostBack("System%20Settings/SystemSetting_LicenseRequest.aspx", null, Request(Body, "Y07 Works"));
        AssertRequestFile(admin, "Y07 Works");
    }

    [PageFact("System Settings/SystemSetting_LicenseRequest.aspx")]
    public void Y07_licence_pages_need_the_rights_of_their_page()
    {
        using var employee = SignIn("E1001", "emp@1001");
        foreach (var page in new[] { "SystemSetting_LicenseRequest", "SystemSetting_LicenseUpdater", "SystemSetting_ViewLicenseInfo" })
        {
            employee.Get($"System%20Settings/{page}.aspx");
            // An employee without rights on the page is redirected, so the final URL no longer
            // names it.
            Assert.DoesNotContain(page, employee.Url);
        }
    }

    [PageFact("System Settings/SystemSetting_LicenseUpdater.aspx")]
    public void Y07_the_updater_refuses_no_file_and_a_file_that_does_not_decrypt()
    {
        const string Page = "System%20Settings/SystemSetting_LicenseUpdater.aspx";
        using var admin = SignIn("admin", "admin@123");
        admin.Get(Page);
        // Upload is posted with no file, so the page alerts instead of moving on.
        admin.PostBack(Page, null, new Dictionary<string, string> { ["__EVENTTARGET"] = Body + "btnUpload" });
        Assert.Contains("alert('Please browse the License file');", admin.Text);

        WithMadeUpLicence(() =>
        {
            admin.Get(Page);
            // Here the button travels as __EVENTTARGET with no submit name, unlike the L03 upload
            // page, which takes btnUpload as a submit button.
            admin.PostFile(Page, null, Body + "fp_ImportFilePath", "made-up.lic", MadeUp, new Dictionary<string, string> { ["__EVENTTARGET"] = Body + "btnUpload" });
            Assert.Contains("ErrorPage", admin.Url);
        }, () =>
        {
            // The licence information page reads the newest file and refuses it with its own message.
            admin.Get("System%20Settings/SystemSetting_ViewLicenseInfo.aspx");
            Assert.Contains(NotCorrect, admin.Text);
            // Value gives null when the field is missing, and the ?? lets both a missing field and
            // an empty one pass.
            Assert.Equal("", admin.Value(Body + "txtNoEmployee") ?? "");
        });
    }
}
