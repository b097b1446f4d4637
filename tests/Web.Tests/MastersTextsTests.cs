/*
 * Signs in as the admin and checks Masters pages through their HTML and the database. One test
 * reads each named control's shown text from a single GET of its page. The group test inserts two
 * groups, finds them through the list's search, follows one group's delete link and checks which
 * row got IsDeleted set. The loan test inserts an already deleted loan and posts Restore with its
 * id. Each test that writes rows removes them in a finally block, so a failed assertion leaves no
 * test rows behind.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Web.Tests;

/// <summary>
/// Masters controls that showed no text: the leave type's, terminal data type's, punch type list's, loan
/// list's and the e-mail and WhatsApp schedules' links, radios and check boxes; the user group list's delete link (M23),
/// gone where the group has employees; the loan list's Restore (M25), which restores the ticked deleted loans.
/// </summary>
public class MastersTextsTests
{
    /// <summary>
    /// C prefixes the rendered element ids, which use underscores, and is passed to ControlText; P
    /// prefixes the posted form field names, which use dollar signs, and is used in the postbacks'
    /// field names and event targets.
    /// </summary>
    const string C = "ctl00_BodyContentPH_", P = "ctl00$BodyContentPH$";

    [PageFact("Masters/TA_UI_WhatsAppSchedule.aspx")]
    public void M13_M18_M21_M25_M31_M32_named_controls_show_their_text()
    {
        using var site = SystemSettingsTests.SignIn("admin", "admin@123");
        // Each page is fetched once and all its controls are checked against that one response.
        // The message repeats the lookup, so a failure shows the text actually found.
        foreach (var (page, controls) in new[]
        {
            ("TA_UI_MasterLeaveTypeAdd.aspx", new[] { ("chkboxProrating", "Prorating"), ("chkboxDocProof", "Document Proof") }),
            ("TA_UI_Master_TerminalDatatypeAdd.aspx", new[] { ("rbtn_UTCDisable", "UTC Disable"), ("rbtn_UTCEnable", "UTC Enable") }),
            ("TA_UI_Master_PunchTypes_List.aspx", new[] { ("lnktbnexcel", "Excel"), ("lnkbtnpdf", "PDF") }),
            ("TA_UI_Master_LoanEntryList.aspx", new[] { ("btn_Restore", "Restore"), ("btn_Cancel", "Cancel") }),
            ("TA_UI_EmailSchedule.aspx", new[] { ("rbtnOthers", "Others"), ("rbtnEmployee", "Employee"), ("rbtnReportingTo", "Reporting To") }),
            ("TA_UI_WhatsAppSchedule.aspx", new[] { ("rbtnEmployee", "Employee"), ("rbtnReportingTo", "Reporting To"),
                ("chkboxReporting", "Reminder to Reporting To after (days)") }),
        })
        {
            var html = site.Get("Masters/" + page);
            foreach (var (id, text) in controls)
                Assert.True(text == ControlText(html, C + id), page + ": " + id + " shows " + ControlText(html, C + id));
        }
    }

    /// <summary>Each delete link of the group list (gid, its text).</summary>
    static Dictionary<string, string> DeleteLinks(string html) => Regex.Matches(html, @"<a\b[^>]*usergroups_del\.aspx\?gid=(\d+)[^>]*>(.*?)</a>")
        .ToDictionary(m => m.Groups[1].Value, m => Regex.Replace(m.Groups[2].Value, "<[^>]*>", ""));

    [PageFact("Masters/TA_UI_Master_groupView.aspx")]
    public void M23_a_group_is_deleted_through_the_Delete_link_of_its_list_and_no_link_stands_empty()
    {
        using var site = SystemSettingsTests.SignIn("admin", "admin@123");
        const string view = "Masters/TA_UI_Master_groupView.aspx";
        // Both names are "hG Group " plus one character, which is exactly what the LIKE 'hG Group
        // _' patterns below match, since _ stands for a single character.
        Db.Execute("INSERT INTO TA_Tbl_Usergroup (groupName) VALUES ('hG Group A'), ('hG Group B')");
        try
        {
            // The first page holds groups with employees (Admin, Employee, ...), which offer no delete link.
            var links = DeleteLinks(site.Get(view));
            Assert.All(links.Values, text => Assert.Equal("Delete", text));
            // The keys are the gid values captured from the links' URLs, so this checks that group
            // 2 offers no delete link at all, not just one with empty text.
            Assert.DoesNotContain("2", links.Keys);
            // Searching by the shared prefix brings the new groups onto the list even if the first
            // page does not show them. The next lines read this postback's result through
            // site.Text.
            site.PostBack(view, null, new Dictionary<string, string> { ["__EVENTTARGET"] = P + "btn_Search", ["__EVENTARGUMENT"] = "", [P + "txt_GroupName"] = "hG Group" });
            var a = Db.Scalar("SELECT groupId FROM TA_Tbl_Usergroup WHERE groupName = 'hG Group A'").ToString();
            Assert.Equal("Delete", DeleteLinks(site.Text)[a]);
            Assert.Contains("User Group Deleted Successfully.", AlertTexts(site.Get("Masters/TA_UI_Master_usergroups_del.aspx?gid=" + a)));
            // string_agg orders by name, so "1 0" means group A is marked deleted and group B is
            // untouched.
            Assert.Equal("1 0", Db.Scalar("SELECT string_agg(IsDeleted::text, ' ' ORDER BY groupName) FROM TA_Tbl_Usergroup WHERE groupName LIKE 'hG Group _'"));
        }
        finally { Db.Execute("DELETE FROM TA_Tbl_Usergroup WHERE groupName LIKE 'hG Group _'"); }
    }

    [PageFact("Masters/TA_UI_Master_LoanEntryList.aspx")]
    public void M25_Restore_restores_the_ticked_deleted_loan_and_stays_on_the_loan_list()
    {
        using var site = SystemSettingsTests.SignIn("admin", "admin@123");
        // The loan is inserted with IsDeleted already set to 1 for the employee with code 2001.
        // RETURNING gives its new Loan_ID, which is used in the postback and in the cleanup.
        var id = Db.Scalar(@"INSERT INTO TA_Tbl_LoanDetails (Employee_Id, Loan_Amount, Total_DeductionMonth, Deduction_StartMonth, Loan_BalanceAmount, IsDeleted)
            SELECT Employee_Id, 4200, 6, '2026-03-01', 4200, 1 FROM TA_Tbl_Employee WHERE Employee_Code_Id = '2001' RETURNING Loan_ID");
        try
        {
            site.Get("Masters/TA_UI_Master_LoanEntryList.aspx");
            // The ticked rows are posted in hdnSelectRow, which here holds only this loan's id.
            site.PostBack("Masters/TA_UI_Master_LoanEntryList.aspx", null, new Dictionary<string, string>
                { ["__EVENTTARGET"] = P + "btn_Restore", ["__EVENTARGUMENT"] = "", [P + "hdnSelectRow"] = id.ToString() });
            // After the restore the response sends the browser back to the loan list through a
            // script location change.
            Assert.Contains("location.href='TA_UI_Master_LoanEntryList.aspx'", site.Text);
            Assert.Equal(0, Db.Scalar("SELECT IsDeleted FROM TA_Tbl_LoanDetails WHERE Loan_ID = $1", id));
        }
        finally { Db.Execute("DELETE FROM TA_Tbl_LoanDetails WHERE Loan_ID = $1", id); }
    }
}
