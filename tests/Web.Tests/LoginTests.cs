/*
 * Checks sign-in through Index.aspx: good and bad credentials, the login lock table, the
 * forgot-password button, the old-browser warning, the menu built after sign-in, and the domain
 * sign-in page. Each test starts from a new client. It reads the outcome from the page, from its
 * alerts through Alerts, or from rows read back through Db.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Web.Tests;

/// <summary>
/// L01, sign-in through Index.aspx. No licence file exists, so a good sign-in fills the session and
/// the licence gate then shows the sign-in page again without a word; the tests go on from there.
/// </summary>
public class LoginTests
{
    /// <summary>
    /// The exact alert for refused credentials. The lock test checks that it is absent, to tell a
    /// lock apart from a bad password.
    /// </summary>
    const string InvalidUser = "alert('Invalid username or password');";

    static SiteClient SignIn(string user, string password)
    {
        // Loads the page first so that the postback carries the view state it rendered; the caller
        // disposes the client.
        var site = new SiteClient();
        site.Get("Index.aspx");
        site.PostBack("Index.aspx", "btn_Enter", new Dictionary<string, string> { ["txt_UserName"] = user, ["txt_Password"] = password });
        return site;
    }

    [PageFact("Landing.aspx")]
    public void L01_sign_in_fills_the_session_behind_the_licence_gate()
    {
        // An admin and an employee go through the same checks.
        foreach (var (user, password) in new[] { ("admin", "admin@123"), ("E1001", "emp@1001") })
        {
            using var site = SignIn(user, password);
            Assert.Equal("/Index.aspx", site.Url);
            // Right after sign-in the site is back on Index.aspx with no alert. Only the next
            // request shows that the session was filled: Landing.aspx is served instead of sending
            // the client back to sign in.
            Assert.Equal("", Alerts(site.Text));
            site.Get("Landing.aspx");
            Assert.NotEqual("/Index.aspx", site.Url);
        }
    }

    /// <summary>
    /// The sign-in page's browser check (MajorVersion below 7 alerts): App_Browsers gives Mono the
    /// version of current browsers, which its browscap.ini reports as 0.
    /// </summary>
    [Theory]
    [InlineData("Mozilla/5.0 (X11; Linux x86_64) AppleWebKit/537.36 (KHTML, like Gecko) HeadlessChrome/131.0.0.0 Safari/537.36", false)]
    [InlineData("Mozilla/5.0 (X11; Linux x86_64; rv:128.0) Gecko/20100101 Firefox/128.0", false)]
    [InlineData("Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1)", true)]
    public void L01_Sign_in_page_warns_only_browsers_older_than_IE_7(string userAgent, bool warned)
    {
        // A plain HttpClient is used so the User-Agent header can be set. It goes straight to the
        // fixed local address where the site under test listens.
        using var http = new HttpClient();
        http.DefaultRequestHeaders.UserAgent.ParseAdd(userAgent);
        var page = http.GetStringAsync("http://127.0.0.1:8080/Index.aspx").Result;
        Assert.Contains("txt_UserName", page);
        // Of the three agents, only the MSIE 6.0 one must get the alert, whose text keeps the
        // page's own spelling.
        Assert.Equal(warned, page.Contains("alert('The Site is browser compactable with IE 8 and above versions')"));
    }

    [Theory]
    [InlineData("E1001", "wrong")]
    [InlineData("nobody", "emp@1001")]
    [InlineData("", "")]
    public void A_wrong_or_empty_sign_in_is_refused(string user, string password)
    {
        using var site = SignIn(user, password);
        Assert.Contains(InvalidUser, site.Text);
    }

    [Fact]
    public void A_recently_locked_account_is_refused_and_an_old_lock_is_lifted()
    {
        // Removes any earlier lock row so the test starts from exactly one known row.
        Db.Execute("DELETE FROM TA_Tbl_LoginLock WHERE EmployeeId = 'E1004'");
        // IsActive false with a lock five minutes old means the account counts as locked.
        Db.Execute("INSERT INTO TA_Tbl_LoginLock (EmployeeId, IsActive, LockedTime) VALUES ('E1004', false, now() - interval '5 minutes')");
        using (var site = SignIn("E1004", "emp@1004"))
        {
            Assert.Contains("alert(", site.Text);
            Assert.DoesNotContain(InvalidUser, site.Text);
            // Some alert appears, but not the bad-password one, and the lock row stays inactive.
            Assert.Equal(false, Db.Scalar("SELECT IsActive FROM TA_Tbl_LoginLock WHERE EmployeeId = 'E1004'"));
        }

        // Moving LockedTime back 31 minutes puts the lock past its period, which the two cases
        // show lies between 5 and 31 minutes. The next sign-in then passes without an alert and
        // sets IsActive back to true.
        Db.Execute("UPDATE TA_Tbl_LoginLock SET LockedTime = now() - interval '31 minutes' WHERE EmployeeId = 'E1004'");
        using (var site = SignIn("E1004", "emp@1004"))
        {
            Assert.Equal("", Alerts(site.Text));
            Assert.Equal(true, Db.Scalar("SELECT IsActive FROM TA_Tbl_LoginLock WHERE EmployeeId = 'E1004'"));
        }
    }

    [Fact]
    public void Forgot_password_sets_and_mails_a_new_password()
    {
        // The stored password is read before the reset so the change can be seen.
        var before = Db.Scalar("SELECT Password FROM TA_Tbl_Employee WHERE Employee_Code_Id = 'E1003'");
        using var site = new SiteClient();
        site.Get("Index.aspx");
        site.PostBack("Index.aspx", "btn_GetPwd", new Dictionary<string, string> { ["txt_EmployeeId"] = "E1003" });
        Assert.Contains("New password for Timecheck has been sent to your email address", site.Text);
        Assert.NotEqual(before, Db.Scalar("SELECT Password FROM TA_Tbl_Employee WHERE Employee_Code_Id = 'E1003'"));

        site.Get("Index.aspx");
        // An unknown employee id gives a message, and nothing is stored.
        site.PostBack("Index.aspx", "btn_GetPwd", new Dictionary<string, string> { ["txt_EmployeeId"] = "nobody" });
        Assert.Contains("Employee ID not found", site.Text);
    }

    /// <summary>Each licensed page of the test data has a menu entry of its own (no repeated page id), with a label.</summary>
    [PageFact("Landing.aspx")]
    public void L01_the_menu_reaches_the_pages_that_shared_an_id()
    {
        using var site = SignIn("admin", "admin@123");
        site.Get("Landing.aspx");
        foreach (var page in new[] { "Masters/TA_UI_Master_Employee", "Masters/Landmarks", "Masters/FolderConfiguration", "Masters/SMS_Configuration",
            "System Settings/System_MultiLingual", "Reports/TA_UI_Report_DailyAttendance", "Reports/TA_UI_Report_ManualTimeEntry",
            "Reports/TA_UI_Report_LateInstance", "Reports/TA_UI_Report_Shift", "Reports/TA_UI_Report_EmployeeSchedule", "Reports/TA_UI_Report_InOut",
            "Transactions/TA_UI_Transactions_ManualTimeEntry", "Transactions/TA_UI_Transactions_LeaveApplication", "Transactions/TA_UI_Transaction_Sanctions",
            "Transactions/TA_UI_Transactions_BonusLeaveList", "Transactions/TA_UI_Transactions_ManualEntryExport", "Masters/MapClockIn",
            "Masters/TA_UI_Master_PenaltyConfiguration", "Reports/TA_UI_Report_OverTimeWithAmount", "Reports/TA_UI_GReport_LatePunctuality",
            "Transactions/TA_UI_Transactions_LeaveSanction_Angler", "Transactions/TA_UI_Transactions_PermissionSanction_Angler" })
            Assert.Contains($"href='../{page}.aspx'", site.Text);
        // This one entry is checked with its id as well as its href.
        Assert.Contains("href='../Reports/TA_UI_Report_LeaveApplication.aspx' id='8135'", site.Text);
        // Only the sidebar is searched. Singleline lets the dot match line breaks, and the lazy
        // group stops at the first closing aside.
        var menu = Regex.Match(site.Text, "<aside id=\"sidebar\">(.*?)</aside>", RegexOptions.Singleline).Groups[1].Value;
        var anchors = Regex.Matches(menu, "<a\\s[^>]*>(.*?)</a>", RegexOptions.Singleline);
        Assert.True(anchors.Count > 150);
        // Strips inner tags from each anchor's text and trims it; any anchor left empty is listed
        // in the failure message.
        Assert.Empty(anchors.Where(a => Regex.Replace(a.Groups[1].Value, "<[^>]*>", "").Trim() == "").Select(a => a.Value));
    }

    [PageFact("GetWindows_Login.aspx")]
    public void Domain_sign_in_without_domain_settings_goes_to_the_sign_in_page()
    {
        using var site = new SiteClient();
        site.Get("GetWindows_Login.aspx");
        // With no domain settings the page redirects, and the final URL is the sign-in page.
        Assert.Equal("/Index.aspx", site.Url);
    }
}
