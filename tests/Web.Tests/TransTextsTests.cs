/*
 * Opens four transaction pages as the administrator and collects every listed control whose
 * HTML-decoded, trimmed text differs from the expected label, so a single assertion reports all
 * the blank controls together.
 */
using System.Net;
using Xunit;

namespace Web.Tests;

/// <summary>The transaction pages of T06, T07 and T13: the search, clear and back links and the
/// status boxes show their text.</summary>
public class TransTextsTests
{
    /// <summary>
    /// Client-id prefix with underscores, the form the rendered id attribute takes, rather than the
    /// '$' name prefix.
    /// </summary>
    const string P = "ctl00_BodyContentPH_";

    [Fact]
    public void T06_T07_T13_search_clear_back_and_status_boxes_show_their_text()
    {
        using var site = SystemSettingsTests.SignIn("admin", "admin@123");
        var blank = new List<string>();
        foreach (var (page, controls) in new[] {
            ("Transactions/TA_UI_Transactions_OnDutyAdd.aspx", "btn_Search=Search"),
            ("Transactions/TA_UI_Transaction_AutoShiftImport.aspx", "btnClear=Clear"),
            ("Transactions/TA_UI_Transactions_OnDutySanction.aspx", "CBResend=Resend CBReply=Reply"),
            ("Transactions/TA_UI_Transactions_OnDutySanctionViewForBulkApproval.aspx", "btnBack=Back") })
        {
            var html = site.Get(page);
            foreach (var control in controls.Split(' '))
            {
                // Each entry has the form id=text; splitting on '=' turns "CBResend=Resend" into
                // CBResend and Resend.
                var (id, text) = (control.Split('=')[0], control.Split('=')[1]);
                // A null result becomes an empty string, so a missing control is also reported as
                // blank.
                if (WebUtility.HtmlDecode(ControlText(html, P + id) ?? "").Trim() != text)
                    blank.Add(page + " " + id);
            }
        }
        Assert.True(blank.Count == 0, "no text: " + string.Join(", ", blank));
    }
}
