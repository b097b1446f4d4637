using System.Text.RegularExpressions;
using Xunit;

namespace Web.Tests;

/// <summary>
/// Masters controls that showed no text (issue 37): the leave type's, terminal data type's, punch type list's, loan
/// list's and the e-mail and WhatsApp schedules' links, radios and check boxes; the user group list's delete link (M23),
/// gone where the group has employees; the loan list's Restore (M25), which restores the ticked deleted loans.
/// </summary>
public class MastersTextsTests
{
    const string C = "ctl00_BodyContentPH_", P = "ctl00$BodyContentPH$";

    [PageFact("Masters/TA_UI_WhatsAppSchedule.aspx")]
    public void M13_M18_M21_M25_M31_M32_named_controls_show_their_text()
    {
        using var site = Y031Tests.SignIn("admin", "admin@123");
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
}
