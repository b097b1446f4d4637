/*
 * Signs in through the login form, then drives the attendance dashboard and the absenteeism
 * dashboard with page loads and form postbacks. It checks tile counts read from the returned HTML,
 * an Excel export opened as a zip package, the page a tile leads to, and the script context the
 * absenteeism page writes for each user. SignIn must come first, because every later request goes
 * through the same SiteClient. Search always loads the dashboard before posting, so each postback
 * is made from a fresh copy of the page. One test changes reporting links and leave rows in the
 * database and removes them again after its checks.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Web.Tests;

/// <summary>
/// Attendance dashboard (D01) and analytics dashboards (D04). Data/74_dash.sql holds the processed
/// day 03/05/2019 of DASH01..03 and E1001, and lists the absenteeism dashboard among the licensed pages.
/// </summary>
public class DashTests
{
    /// <summary>
    /// ASP.NET gives controls inside the master page's BodyContentPH placeholder names with this
    /// prefix. Posted field names must carry it, or the page does not bind them.
    /// </summary>
    const string Body = "ctl00$BodyContentPH$", Dash = "DashBoard.aspx";
    const string Absenteeism = "Masters/Analysis_AbsenteeismDashboard.aspx";

    /// <summary>
    /// Loads the login page first, then posts the user name and password with btn_Enter as the
    /// pressed button. Callers make all later requests through the returned client, so they run in
    /// the signed-in session.
    /// </summary>
    static SiteClient SignIn(string user, string password)
    {
        var site = new SiteClient();
        site.Get("Index.aspx");
        site.PostBack("Index.aspx", "btn_Enter", new Dictionary<string, string> { ["txt_UserName"] = user, ["txt_Password"] = password });
        return site;
    }

    /// <summary>
    /// Returns the text inside the first element whose id ends with the given id. For example, an
    /// element with an id ending in lblCountAbsent and content 1 gives "1". The [^"]* part accepts
    /// any prefix the naming container puts before the id. Only text up to the first '&lt;' is
    /// taken. When nothing matches, the result is an empty string, so the assertion fails against
    /// "".
    /// </summary>
    static string Count(string html, string id) => Regex.Match(html, "id=\"[^\"]*" + id + "\"[^>]*>([^<]*)<").Groups[1].Value;

    /// <summary>
    /// Loads the dashboard, then raises the Go button as a script postback through __EVENTTARGET
    /// with shift 0. The date is month/day/year: 03/05/2019 here pairs with '2019-03-05' in the
    /// database check below.
    /// </summary>
    static string Search(SiteClient site, string date)
    {
        site.Get(Dash);
        return site.PostBack(Dash, null, new Dictionary<string, string>
        {
            [Body + "txtFrom"] = date, [Body + "ddlShift"] = "0", ["__EVENTTARGET"] = Body + "btnGo", ["__EVENTARGUMENT"] = "",
        });
    }

    [PageFact(Dash)]
    public void D01_Dashboard_counts_the_processed_day_and_exports_the_absentees()
    {
        // E1002 is the Admin in the D04 test, and its tiles count several employees, unlike DASH01
        // in the individual-user test.
        using var site = SignIn("E1002", "emp@1002");
        var html = Search(site, "03/05/2019");
        Assert.Equal("2", Count(html, "lblCountPresent"));
        Assert.Equal("1", Count(html, "lblCountAbsent"));
        Assert.Equal("1", Count(html, "lblCountLeaveTaken"));
        // The summary equals the present, absent and leave tiles added together: 2 + 1 + 1 = 4.
        Assert.Equal("4", Count(html, "lblAttendanceSummary"));
        Assert.Equal("1", Count(html, "lblCountLateEntry"));
        Assert.Equal("1", Count(html, "lblCountPunctuality"));
        Assert.Equal("1", Count(html, "lblCountNoProcessRecord"));
        Assert.Equal("1", Count(html, "btnLeavePending"));
        // Cross-checks the Present tile against the processed-data table: the day has two rows
        // with LeaveType 'P'.
        Assert.Equal(2L, Db.Scalar("SELECT count(*) FROM TA_Tbl_ProcessedData WHERE Date = '2019-03-05' AND LeaveType = 'P'"));

        // The Absent tile's Excel export: a workbook with the absentee of the day.
        site.PostBack(Dash, Body + "ImgAbsentExcel", new Dictionary<string, string>
        {
            [Body + "txtFrom"] = "03/05/2019", [Body + "ddlShift"] = "0", [Body + "ImgAbsentExcel.x"] = "3", [Body + "ImgAbsentExcel.y"] = "3",
        });
        // site.Url is the address reached after the postback, so the export must have landed on
        // the Excel export page.
        Assert.EndsWith("/Reports/Excel_Export.aspx", site.Url);
        // The body is read as bytes because an xlsx workbook is a zip package.
        var xlsx = site.Response.Content.ReadAsByteArrayAsync().Result;
        using (var zip = new System.IO.Compression.ZipArchive(new MemoryStream(xlsx)))
        {
            // Joins the text of every part under xl/, so an employee code found anywhere in the
            // workbook counts. DASH02 must be listed as the absentee. DASH01 must not be, because
            // the individual-user test shows DASH01 present and not absent that day.
            var sheet = string.Concat(zip.Entries.Where(z => z.FullName.StartsWith("xl/")).Select(z => new StreamReader(z.Open()).ReadToEnd()));
            Assert.Contains("DASH02", sheet);
            Assert.DoesNotContain("DASH01", sheet);
        }

        // A day without processed data: zero tiles, and its export is refused with the page's message.
        html = Search(site, "03/06/2019");
        // The next day has no processed rows, so the Absent tile reads 0.
        Assert.Equal("0", Count(html, "lblCountAbsent"));
        // Pressing the same export with nothing to export leaves the client on the dashboard, and
        // the response carries a script alert instead of a workbook.
        html = site.PostBack(Dash, Body + "ImgAbsentExcel", new Dictionary<string, string>
        {
            [Body + "txtFrom"] = "03/06/2019", [Body + "ddlShift"] = "0", [Body + "ImgAbsentExcel.x"] = "3", [Body + "ImgAbsentExcel.y"] = "3",
        });
        Assert.EndsWith("/DashBoard.aspx", site.Url);
        Assert.Matches(@"alert\('[^']*'\)", html);
    }

    [PageFact("Transactions/TA_UI_Transactions_LeaveSanctionView_Angler.aspx")]
    public void D01_Pending_leave_tile_opens_the_sanction_list_it_links_to()
    {
        // Makes DASH02 and DASH03 report to E1002, so the pending-leave tile pressed by E1002 has
        // their applications to list.
        Db.Execute("UPDATE TA_Tbl_Employee SET Reporting_To = (SELECT Employee_Id FROM TA_Tbl_Employee WHERE Employee_Code_Id = 'E1002') WHERE Employee_Code_Id IN ('DASH02', 'DASH03')");
        // Clears any row with this reason that a run stopping before the cleanup left behind, so
        // exactly one such application exists after the insert.
        Db.Execute("DELETE FROM TA_Tbl_LeaveApplication WHERE Reason = 'D01 second'");
        // Adds a pending one-day application for DASH02 on the searched date, next to the pending
        // leave the fixture already has.
        Db.Execute("INSERT INTO TA_Tbl_LeaveApplication (Employee_Id, Leave_FromDate, Leave_ToDate, Status, Reason) SELECT Employee_Id, DATE '2019-03-05', DATE '2019-03-05', 'Pending', 'D01 second' FROM TA_Tbl_Employee WHERE Employee_Code_Id = 'DASH02'");
        using var site = SignIn("E1002", "emp@1002");   // the reporting person of DASH02 and DASH03, whose leave of the day waits
        Search(site, "03/05/2019");
        // The tile is a link button, so its click is sent as __EVENTTARGET. The page must then
        // move to the sanction list.
        site.PostBack(Dash, null, new Dictionary<string, string>
        {
            [Body + "txtFrom"] = "03/05/2019", [Body + "ddlShift"] = "0", ["__EVENTTARGET"] = Body + "btnLeavePending", ["__EVENTARGUMENT"] = "",
        });
        Assert.EndsWith("/Transactions/TA_UI_Transactions_LeaveSanctionView_Angler.aspx", site.Url);
        Assert.Equal(System.Net.HttpStatusCode.OK, site.Status);
        Assert.Contains(">Dora Ashton<", site.Text);
        Assert.Contains(">Dirk Ashby<", site.Text);   // each row's labels apart from the other's
        // Removes the added application and clears the reporting links set at the start, so other
        // tests see the fixture as loaded.
        Db.Execute("DELETE FROM TA_Tbl_LeaveApplication WHERE Reason = 'D01 second'");
        Db.Execute("UPDATE TA_Tbl_Employee SET Reporting_To = NULL WHERE Employee_Code_Id IN ('DASH02', 'DASH03')");
    }

    [PageFact(Dash)]
    public void D01_Individual_user_sees_only_his_own_day()
    {
        // DASH01 signs in as a single employee, so each tile counts only that employee's day:
        // present and late once, not absent, and no pending leave.
        using var site = SignIn("DASH01", "emp@1001");
        var html = Search(site, "03/05/2019");
        Assert.Equal("1", Count(html, "lblCountPresent"));
        Assert.Equal("0", Count(html, "lblCountAbsent"));
        Assert.Equal("1", Count(html, "lblAttendanceSummary"));
        Assert.Equal("1", Count(html, "lblCountLateEntry"));
        Assert.Equal("0", Count(html, "lblCountPunctuality"));
        Assert.Equal("1", Count(html, "lblCountNoProcessRecord"));
        Assert.Equal("0", Count(html, "btnLeavePending"));
    }

    [PageFact(Absenteeism)]
    public void D04_Absenteeism_dashboard_gets_each_users_context()
    {
        // Runs the same checks for an Admin and an Employee, so the context is shown to follow
        // whoever signed in.
        foreach (var (user, password, group) in new[] { ("E1002", "emp@1002", "Admin"), ("E1001", "emp@1001", "Employee") })
        {
            using var site = SignIn(user, password);
            var html = site.Get(Absenteeism);
            // Takes the object literal assigned to window.ABS_CONTEXT up to its first closing
            // brace, and the checks below look only inside that text.
            var ctx = Regex.Match(html, @"window\.ABS_CONTEXT = \{[^}]*\}").Value;
            // The expected empId is the database key for the employee code, turned into text to
            // compare with the quoted value in the script.
            var id = Db.Scalar("SELECT Employee_Id FROM TA_Tbl_Employee WHERE Employee_Code_Id = $1", user).ToString();
            Assert.Contains("empId: '" + id + "'", ctx);
            Assert.Contains("empCode: '" + user + "'", ctx);
            Assert.Contains("userGroup: '" + group + "'", ctx);
            Assert.Contains("absFromDate", html);
            // Exactly one ABS_CONTEXT assignment may appear, so the context is not written twice.
            Assert.Single(Regex.Matches(html, @"window\.ABS_CONTEXT"));
        }
    }

    [PageFact(Absenteeism)]
    public void D04_Absenteeism_dashboard_keeps_the_users_context_after_a_postback()
    {
        using var site = SignIn("E1002", "emp@1002");
        site.Get(Absenteeism);
        // An empty __EVENTTARGET posts the form without any control raising an event. The context
        // must be written again on that response too.
        var html = site.PostBack(Absenteeism, null, new Dictionary<string, string> { ["__EVENTTARGET"] = "", ["__EVENTARGUMENT"] = "" });
        Assert.Contains("absFromDate", html);
        Assert.Contains("empCode: 'E1002'", Regex.Match(html, @"window\.ABS_CONTEXT = \{[^}]*\}").Value);
    }
}
