/*
 * Checks the e-mail schedule page for both recipient modes. Its paged grid must list only active
 * employees, a save with no employee chosen must be refused, and the chosen employees must be
 * saved and ticked again on reopening. Boxes walks every grid page by posting the pager's own
 * event targets and collects each row's check box. The test switches the recipient radio button
 * before reading the grid, and it deletes its schedules in finally.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Web.Tests;

/// <summary>
/// M31: a report e-mailed to employees (To whom: Employee) or to the persons they report to (Reporting To).
/// Employees M31A-M31C and the inactive M31X from Data/95_schedule_recipients.sql.
/// </summary>
public class EmailScheduleRecipientsTests
{
    const string Page = "Masters/TA_UI_EmailSchedule.aspx", P = "ctl00$BodyContentPH$";

    /// <summary>
    /// The employee grid's check boxes on all its pages (its pager pressed page by page): by value (the employee
    /// code), whether each is ticked and the text of its row.
    /// </summary>
    static Dictionary<string, (bool Ticked, string Row)> Boxes(SiteClient site, string page)
    {
        var boxes = new Dictionary<string, (bool, string)>();
        // The pager links are read once, from the first page. Each __doPostBack call gives the
        // grid's target and a PAGE|n argument, with the quotes either literal or HTML-encoded as
        // &#39;, and Distinct drops repeated links.
        var pager = Regex.Matches(site.Text, @"__doPostBack\((?:&#39;|')([^'&]*grv_EmailEmpDetails)(?:&#39;|'),\s*(?:&#39;|')(PAGE\|\d+)")
            .Select(m => (Grid: m.Groups[1].Value, Argument: m.Groups[2].Value)).Distinct().ToList();
        // Reads the current page first, then posts pager entry i and reads again. With links to
        // pages 2 and 3 that makes three reads and two postbacks, and with no pager the first page
        // is returned at once.
        for (int i = 0; ; i++)
        {
            foreach (Match tag in Regex.Matches(site.Text, @"<input\b[^>]*>", RegexOptions.IgnoreCase))
            {
                string id = Attr(tag.Value, "id") ?? "", code = Attr(tag.Value, "value");
                // Keeps only the grid's chkSelect check boxes that have a value attribute; that
                // value is the key, taken as the employee code.
                if (!"checkbox".Equals(Attr(tag.Value, "type"), StringComparison.OrdinalIgnoreCase)
                    || !id.Contains("grv_EmailEmpDetails") || !id.EndsWith("chkSelect") || code == null)
                    continue;
                // The row text runs from the nearest <tr before the box to the next </tr>, with
                // every tag replaced by a space, so callers can search it for the mail address and
                // the name.
                int start = site.Text.LastIndexOf("<tr", tag.Index), end = site.Text.IndexOf("</tr>", tag.Index);
                // A box found again on a later page overwrites the earlier entry for that code.
                boxes[code] = (Regex.IsMatch(tag.Value, @"\bchecked\b", RegexOptions.IgnoreCase), Regex.Replace(site.Text.Substring(start, end - start), "<[^>]*>", " "));
            }
            // Returns once every pager entry has been posted, so the dictionary then holds the
            // boxes of all pages.
            if (i == pager.Count) return boxes;
            site.PostBack(page, null, new Dictionary<string, string> { ["__EVENTTARGET"] = pager[i].Grid, ["__EVENTARGUMENT"] = pager[i].Argument });
        }
    }

    [PageFact(Page)]
    public void M31_Schedule_for_employees_or_their_reporting_persons_keeps_the_ticked_ones()
    {
        using var site = SystemSettingsTests.SignIn("admin", "admin@123");
        try
        {
            // toWhom is the value the saved schedule must store in ToWhom for that radio button.
            foreach (var (radio, toWhom) in new[] { ("rbtnEmployee", 1), ("rbtnReportingTo", 2) })
            {
                string name = "M31b " + radio;
                site.Get(Page);
                // The radio change is posted as an auto-postback so the page rebuilds the employee
                // grid for that mode before it is read.
                site.PostBack(Page, null, new Dictionary<string, string> { ["__EVENTTARGET"] = P + radio, ["__EVENTARGUMENT"] = "", [P + "ToWhom"] = radio });
                Assert.DoesNotContain("ErrorPage", site.Url);
                var boxes = Boxes(site, Page);
                // Every active M31 employee needs a box, the inactive M31X must be missing, and
                // M31B's row must show its mail address and name.
                Assert.True(new[] { "M31A", "M31B", "M31C" }.All(boxes.ContainsKey), radio + ": no check box for each active employee");
                Assert.DoesNotContain("M31X", boxes.Keys);
                Assert.Contains("m31b@localhost", boxes["M31B"].Row);
                Assert.Contains("Milo", boxes["M31B"].Row);

                var fields = new Dictionary<string, string>
                {
                    [P + "txtScheduleName"] = name, [P + "ddlReportName"] = "248", [P + "txtTimeToSendEmp"] = "08:00",
                    [P + "txtSubject"] = "Leave report", [P + "editor"] = "Your leave report.", [P + "hdnSelectRow"] = "",
                };
                // hdnSelectRow is empty, so the save must be refused with the alert and must leave
                // no schedule row.
                site.PostBack(Page, P + "btnSave", fields);
                Assert.Contains("Select any one employee in the listview", AlertTexts(site.Text));
                Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM TA_Tbl_EmailSchedule WHERE ScheduleName = $1", name));

                // The chosen codes travel in hdnSelectRow as a comma list, not as ticked check
                // boxes.
                fields[P + "hdnSelectRow"] = "M31A,M31C";
                site.PostBack(Page, P + "btnSave", fields);
                Assert.Contains("location.replace('TA_UI_EmailScheduleList.aspx')", site.Text);
                var id = Db.Scalar("SELECT ScheduleId FROM TA_Tbl_EmailSchedule WHERE ScheduleName = $1", name);
                Assert.Equal(toWhom, Db.Scalar("SELECT ToWhom FROM TA_Tbl_EmailSchedule WHERE ScheduleId = $1", id));
                // string_agg with ORDER BY makes the comparison independent of the order in which
                // the rows were inserted.
                Assert.Equal("M31A,M31C", Db.Scalar("SELECT string_agg(Employee_Code_Id, ',' ORDER BY Employee_Code_Id) FROM TA_Tbl_EmailScheduleEmployee WHERE ScheduleId = $1", id));

                // Boxes posts the pager against the same URL, so ScheduleId stays in the query
                // while it pages; only the saved employees may be ticked.
                site.Get(Page + "?ScheduleId=" + id);
                Assert.DoesNotContain("ErrorPage", site.Url);
                boxes = Boxes(site, Page + "?ScheduleId=" + id);
                Assert.True(boxes["M31A"].Ticked && boxes["M31C"].Ticked, radio + ": the reopened schedule ticks M31A and M31C");
                Assert.False(boxes["M31B"].Ticked);
            }
        }
        finally
        {
            // TA_Tbl_EmailSchedule is left as it was: TerminalAndPolicyMastersTests counts its rows.
            const string mine = "(SELECT ScheduleId FROM TA_Tbl_EmailSchedule WHERE ScheduleName LIKE 'M31b %')";
            // Rows that refer to a schedule go first and the schedules last, all matched by the
            // 'M31b ' prefix that both radio runs used.
            Db.Execute("DELETE FROM TA_Tbl_EmailScheduleEmployee WHERE ScheduleId IN " + mine);
            Db.Execute("DELETE FROM TA_Tbl_EmailScheduleMailIds WHERE ScheduleId IN " + mine);
            Db.Execute("DELETE FROM TA_Tbl_EmailSchedule WHERE ScheduleName LIKE 'M31b %'");
        }
    }
}
