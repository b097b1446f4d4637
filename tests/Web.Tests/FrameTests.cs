/*
 * Checks the shared site frame: landing pages, master header and footer, menus, left navigation,
 * help and the error page. Each test signs in through Index.aspx unless it tests the signed-out
 * case. It then requests pages and asserts on the final address, the status and markup matched
 * with regular expressions. MenuEntries reduces the side menu to its item ids, so the menu tests
 * can compare what two groups see. ModulePages is shared by several tests, and S03 pairs it by
 * position with its own list of left-navigation controls, so the two orders must match.
 */
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Web.Tests;

/// <summary>
/// The site frame: the landing pages (L04), the master pages (S01), header, menu and footer (S02),
/// the module left navigation (S03) and the error page (H02). Users and groups come from
/// Data/10_Login.sql (E1001 is an Employee, E1002 an Admin), pages and rights from Data/20_Menu.sql.
/// </summary>
public class FrameTests
{
    /// <summary>
    /// Spaces in folder names are escaped as %20. L04 unescapes both sides before comparing, and
    /// S03 pairs each entry by index with a left-navigation control.
    /// </summary>
    static readonly string[] ModulePages =
    {
        "Masters/MasterLandingPage.aspx", "Transactions/TransactionLandingPage.aspx", "Reports/ReportsLandingPage.aspx",
        "Organization%20Settings/OrganizationLandingPage.aspx", "System%20Settings/SystemLandingPage.aspx",
    };

    /// <summary>Signs in through Index.aspx; the licence check then refuses, and the session it filled stays.</summary>
    static SiteClient SignIn(string user, string password)
    {
        var site = new SiteClient();
        site.Get("Index.aspx");
        site.PostBack("Index.aspx", "btn_Enter", new Dictionary<string, string> { ["txt_UserName"] = user, ["txt_Password"] = password });
        return site;
    }

    /// <summary>The ids of the entries of the master's side menu.</summary>
    static string[] MenuEntries(string html)
    {
        // Only the markup between the sidebar's opening and closing aside tags is searched. The
        // match is lazy and spans lines, so list items elsewhere on the page are not counted. With
        // no sidebar the group is empty and no ids come back.
        var menu = Regex.Match(html, "<aside id=\"sidebar\">(.*?)</aside>", RegexOptions.Singleline).Groups[1].Value;
        // Only li tags whose id attribute is single-quoted are matched.
        return Regex.Matches(menu, "<li[^>]*\\sid='([^']+)'").Select(m => m.Groups[1].Value).ToArray();
    }

    [PageFact("Landing.aspx")]
    public void L04_Landing_and_module_landing_pages_open_in_the_master_with_the_group_menu()
    {
        using var site = SignIn("E1002", "emp@1002");
        // Prepend yields Landing.aspx first without changing the shared array.
        foreach (var page in ModulePages.Prepend("Landing.aspx"))
        {
            site.Get(page);
            Assert.Equal(HttpStatusCode.OK, site.Status);
            // Unescaping both sides lets %20 and a literal space compare equal.
            Assert.EndsWith(Uri.UnescapeDataString(page), Uri.UnescapeDataString(site.Url));
            // Employee_Management appears only in the admin group's menu (see the menu test), so
            // finding it shows E1002's group menu was built.
            Assert.Contains("Employee_Management", MenuEntries(site.Text));
            Assert.Contains("id=\"content\"", site.Text);
        }
    }

    [PageFact("Landing.aspx")]
    public void S01_Master_shows_the_user_and_the_year_and_signs_out()
    {
        using var site = SignIn("E1002", "emp@1002");
        site.Get("Landing.aspx");
        var year = DateTime.Today.Year;
        // The expected year range is built from today's date, so the check holds in any year.
        Assert.Contains("Jan " + year + " - Dec " + year, site.Text);
        Assert.Matches("id=\"[^\"]*lblEmployeeID\"[^>]*>E1002<", site.Text);

        // Posting the master's logout link button as the event target signs out. The next plain
        // request to Landing.aspx must also land on Index.aspx, which shows the session itself
        // ended.
        site.PostBack("Landing.aspx", null, new Dictionary<string, string> { ["__EVENTTARGET"] = "ctl00$lbtn_logout", ["__EVENTARGUMENT"] = "" });
        Assert.EndsWith("/Index.aspx", site.Url);
        site.Get("Landing.aspx");
        Assert.EndsWith("/Index.aspx", site.Url);
    }

    [PageFact("Landing.aspx")]
    public void S02_Master_has_its_footer_and_the_error_master_its_header()
    {
        using var site = SignIn("E1002", "emp@1002");
        site.Get("Landing.aspx");
        // Only checks that the footer label holds some text, not what the text is.
        Assert.Matches("id=\"[^\"]*TA_uc_FooterMain1_Label1\"[^>]*>[^<]+<", site.Text);

        site.Get("Error%20Page/ErrorPage.aspx");
        Assert.Contains("Canteen open", site.Text);
        Assert.Matches("id=\"[^\"]*TA_uc_Footer1_Label1\"[^>]*>[^<]+<", site.Text);
    }

    [PageFact("Error Page/ErrorPage.aspx")]
    public void H02_Unhandled_error_in_a_page_ends_on_the_error_page()
    {
        using var site = SignIn("E1002", "emp@1002");
        site.Get("Landing.aspx");
        // A form whose view state was tampered with makes the page throw while it loads.
        site.PostBack("Landing.aspx", null, new Dictionary<string, string> { ["__VIEWSTATE"] = "tampered!" });
        Assert.Equal("/Error%20Page/ErrorPage.aspx", site.Url);
        Assert.Matches("id=\"[^\"]*lblPageNameText\">Landing.aspx<", site.Text);
        // The bug number shown must be exactly four digits.
        Assert.Matches("id=\"[^\"]*lnkBugHistoryText\"[^>]*>Bug No: \\d{4}<", site.Text);
        // The newest log row for Landing.aspx is read, so the message shown can be compared with
        // what was stored. The message must name Base-64, because decoding the tampered view state
        // fails.
        var logged = (string)Db.Scalar("SELECT ErrorMsg FROM TA_Tbl_ErrorLog WHERE PageName = 'Landing.aspx' ORDER BY ErrorLogId DESC LIMIT 1");
        Assert.Contains("Base-64", logged);
        // The stored message must appear HTML-encoded between tags, and no framework stack trace
        // line may appear.
        Assert.Contains(">" + WebUtility.HtmlEncode(logged) + "<", site.Text);
        Assert.DoesNotContain("  at System.", site.Text);
    }

    /// <summary>Before sign-in the session has no language (the footer) nor date format (the error master).</summary>
    [PageFact("Error Page/ErrorPage.aspx")]
    public void H02_An_error_before_sign_in_ends_on_the_error_page_too()
    {
        // A fresh client that never signs in.
        using var site = new SiteClient();
        site.Get("Index.aspx");
        site.PostBack("Index.aspx", null, new Dictionary<string, string> { ["__VIEWSTATE"] = "tampered!" });
        Assert.Equal("/Error%20Page/ErrorPage.aspx", site.Url);
        Assert.Contains("Base-64", site.Text);
    }

    [PageFact("Landing.aspx")]
    public void S03_Module_landing_pages_show_their_left_navigation()
    {
        using var site = SignIn("E1002", "emp@1002");
        var controls = new[] { "TA_uc_Left1", "TA_uc_TransactionLeft1", "TA_uc_RptLeft1", "TA_uc_OrganizationLeft1", "TA_uc_SystemLeft1" };
        for (int i = 0; i < ModulePages.Length; i++)
        {
            site.Get(ModulePages[i]);
            // Each module page must render a menu whose id ends in its own left-navigation control
            // name followed by _mnu.
            Assert.Matches("id=\"[^\"]*" + controls[i] + "_mnu\"", site.Text);
        }
    }

    [PageFact("Landing.aspx")]
    public void Menu_shows_only_the_pages_the_group_may_view()
    {
        using var admin = SignIn("E1002", "emp@1002");
        admin.Get("Landing.aspx");
        var adminMenu = MenuEntries(admin.Text);
        using var employee = SignIn("E1001", "emp@1001");
        employee.Get("Landing.aspx");
        var employeeMenu = MenuEntries(employee.Text);

        // These entries are visible to both groups.
        foreach (var entry in new[] { "Menu_Master_Dashboard", "Transaction_Approvals", "Reports", "Menu_Leave_Reports", "Menu_Leave_Transaction" })
        {
            Assert.Contains(entry, adminMenu);
            Assert.Contains(entry, employeeMenu);
        }
        // These entries are for the admin group only.
        foreach (var entry in new[] { "Employee_Management", "Privilege_Management", "Organization_Settings", "Menu_Configuration" })
        {
            Assert.Contains(entry, adminMenu);
            Assert.DoesNotContain(entry, employeeMenu);
        }
    }

    [PageFact("Landing.aspx")]
    public void Menu_marks_the_current_page_once_built()
    {
        using var site = SignIn("E1002", "emp@1002");
        site.Get("Landing.aspx");
        // The first request after sign-in does not mark the entry with id 179 as active. The
        // second request marks it, so the marking relies on a menu built by an earlier request.
        Assert.DoesNotMatch("<a class='active[^>]*id='179'", site.Text);
        site.Get("Landing.aspx");
        Assert.Matches("<a class='active menu-hed'[^>]*id='179'", site.Text);
    }

    [PageFact("Landing.aspx")]
    public void Landing_pages_without_a_session_go_to_sign_in()
    {
        // A new client for each page keeps any session from carrying over between pages.
        foreach (var page in ModulePages.Prepend("Landing.aspx"))
        {
            using var site = new SiteClient();
            site.Get(page);
            Assert.EndsWith("/Index.aspx", site.Url);
        }
    }

    [PageFact("Help/Help.aspx")]
    public void H01_Help_lists_the_topics_in_order_with_their_answers_under_the_help_menu()
    {
        using var site = SignIn("E1001", "emp@1001");
        site.Get("Help/Help.aspx");
        Assert.Equal(HttpStatusCode.OK, site.Status);
        // Topic titles are spans that start with a number and a dot, and they must appear in
        // exactly this order.
        var titles = Regex.Matches(site.Text, "<span>(\\d+\\.[^<]*)</span>").Select(m => m.Groups[1].Value).ToArray();
        Assert.Equal(new[] { "1.Signing in", "2.Applying for leave" }, titles);
        Assert.Contains("id=\"Data2\"", site.Text);
        Assert.Contains("Open <b>Transactions</b>, then Leave Application.", site.Text);
        Assert.Contains("Menu_help", MenuEntries(site.Text));
    }
}
