using System.Text.RegularExpressions;
using Xunit;

namespace Web.Tests;

/// <summary>
/// Check messages: a required field's validator has Display="None" and the message its code sets, which
/// only a ValidationSummary shows. The check runs in the browser: the page's script lists the summaries it shows a
/// failed check in (Page_ValidationSummaries), each with its settings, and the validators with their errormessage.
/// Without a summary the save is just not sent.
/// </summary>
public class CheckMessagesTests
{
    const string C = "ctl00_BodyContentPH_";

    /// <summary>Whether the page's validation script shows failed checks in the summary with this id.</summary>
    static bool Summarised(string html, string summary) =>
        Regex.IsMatch(html, @"Page_ValidationSummaries\s*=\s*new Array\([^;]*getElementById \('" + C + summary + @"'\)");

    /// <summary>The message the page's validation script shows for this validator.</summary>
    static string Message(string html, string validator) =>
        Regex.Match(html, C + validator + "\\.errormessage = \"([^\"]*)\"").Groups[1].Value;

    [PageFact("Masters/TA_UI_Master_EntranceModify.aspx")]
    public void M20_An_empty_entrance_name_on_modify_is_alerted_with_the_code_s_message()
    {
        using var site = SystemSettingsTests.SignIn("admin", "admin@123");
        var id = Db.Scalar("SELECT min(Entrance_Id) FROM TA_Tbl_Entrance");
        var html = site.Get("Masters/TA_UI_Master_EntranceModify.aspx?Entrance_Id=" + id);
        Assert.True(Summarised(html, "ValidationSummary1"));
        Assert.Contains(C + "ValidationSummary1.showmessagebox = \"True\"", html);
        Assert.Equal("Entrance Name", Message(html, "RequiredFieldValidator1"));
    }

    [PageFact("Organization Settings/Organization_ExportData.aspx")]
    public void O11_An_export_with_no_company_shows_the_code_s_message_in_the_summary()
    {
        using var site = SystemSettingsTests.SignIn("admin", "admin@123");
        var html = site.Get("Organization Settings/Organization_ExportData.aspx");
        Assert.True(Summarised(html, "ValidationSummary1"));
        Assert.DoesNotContain(C + "ValidationSummary1.showsummary", html);
        Assert.Equal("Select Company", Message(html, "RequiredFieldValidator2"));
    }
}
