/*
 * Drives the attendance and exception report pages of an ASP.NET WebForms site through postbacks,
 * using processed days and swipes that the tests write for three employees over one working week.
 * Seed clears and rewrites those rows at the start of each report test, so the tests don't depend
 * on one another's order. Run builds each postback form around the shared period and employee
 * prefix. OpenViewer follows the viewer URL that the page's script opens, and Row turns one table
 * row into pipe-joined cells so a whole row can be compared at once. Most tests end by blanking a
 * required date and checking that a validation message appears instead of a viewer.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Web.Tests;

/// <summary>
/// Attendance and exception reports: summary (R03), general and labour monthly (R04),
/// movements (R05), late/early instances (R06), absentees and less hours worked (R07). E1002 (Admin) runs
/// them; Data/82_attendance_exception_reports.sql licenses the pages and adds shift R22, departments R22 Works and R22 Yard and employees R201-R203, whose processed
/// days of 2-6 June 2025 and swipes each test writes (Seed).
/// </summary>
public class AttendanceAndExceptionReportTests
{
    /// <summary>
    /// ASP.NET gives every control inside the master page's body placeholder this prefix in its
    /// posted name, so helpers take bare control ids and add the prefix themselves.
    /// </summary>
    const string Body = "ctl00$BodyContentPH$";

    /// <summary>Processed days (status, in, out, worked, late, early, less) of R201-R203 and their swipes.</summary>
    static void Seed()
    {
        // In LIKE the underscore matches exactly one character, so 'R20_' matches R201-R203 and
        // leaves other employees' rows alone; deleting first lets a rerun start from the same
        // rows.
        Db.Execute("DELETE FROM TA_Tbl_ProcessedData WHERE Employee_Code_Id LIKE 'R20_'");
        Db.Execute("DELETE FROM TA_Tbl_RawData WHERE Employee_Code_Id LIKE 'R20_'");
        // Each VALUES tuple is code, day, in, out, worked, early out, late in, status and hours
        // less; the shift is looked up from R22 and overtime is '0' throughout. Absent (A) and
        // leave (L) days carry '0' times. For example, R201's second day starts at 09:40 on a
        // 09:00 shift, so late in is 00:40, worked is 07:20 and less is 00:40.
        Db.Execute("INSERT INTO TA_Tbl_ProcessedData (Employee_Code_Id, Date, Shift_Id, InTime, OutTime, HrsWork, HrsOT, EarlyOut, LateIn, LeaveType, HrsLess) " +
            "SELECT v.c, v.d::date, (SELECT Shift_Id FROM TA_Tbl_Shift WHERE Shift_ShortName = 'R22'), v.i, v.o, v.w, '0', v.e, v.l, v.s, v.less FROM (VALUES " +
            "('R201', '2025-06-02', '09:00', '17:00', '08:00', '0', '0', 'P', '0'), ('R201', '2025-06-03', '09:40', '17:00', '07:20', '0', '00:40', 'P', '00:40'), " +
            "('R201', '2025-06-04', '0', '0', '0', '0', '0', 'A', '0'), ('R201', '2025-06-05', '0', '0', '0', '0', '0', 'A', '0'), " +
            "('R201', '2025-06-06', '09:00', '16:30', '07:30', '00:30', '0', 'P', '00:30'), " +
            "('R202', '2025-06-02', '09:20', '17:00', '07:40', '0', '00:20', 'P', '00:20'), ('R202', '2025-06-03', '0', '0', '0', '0', '0', 'A', '0'), " +
            "('R202', '2025-06-04', '09:00', '17:00', '08:00', '0', '0', 'P', '0'), ('R202', '2025-06-05', '0', '0', '0', '0', '0', 'L', '0'), " +
            "('R202', '2025-06-06', '13:30', '17:00', '03:30', '0', '04:30', 'P', '04:30'), " +
            "('R203', '2025-06-02', '0', '0', '0', '0', '0', 'A', '0'), ('R203', '2025-06-03', '09:05', '15:00', '05:55', '02:00', '0', 'P', '02:05')" +
            ") v(c, d, i, o, w, e, l, s, less)");
        // R201's first day has two in/out pairs (09:00-12:30 and 13:10-17:00) for the
        // matched-swipes report. R202 has in swipes only, one on each of two days, so it never
        // forms a pair.
        Db.Execute("INSERT INTO TA_Tbl_RawData (Employee_Code_Id, CardNo, PunchDate, PunchTime, PunchType, Terminal_Id) VALUES " +
            "('R201', 'C-R201', '2025-06-02', '09:00', 'In', 1), ('R201', 'C-R201', '2025-06-02', '12:30', 'Out', 1), " +
            "('R201', 'C-R201', '2025-06-02', '13:10', 'In', 1), ('R201', 'C-R201', '2025-06-02', '17:00', 'Out', 1), " +
            "('R202', 'C-R202', '2025-06-02', '09:20', 'In', 1), ('R202', 'C-R202', '2025-06-03', '08:55', 'In', 1)");
    }

    /// <summary>
    /// The defaults are the Admin account from the class summary; the late-instance test also signs
    /// in as the super admin to reach the exceptions the Admin can't pick.
    /// </summary>
    static SiteClient SignIn(string user = "E1002", string password = "emp@1002")
    {
        var site = new SiteClient();
        site.Get("Index.aspx");
        // The sign-in page is loaded before its button is posted back, as a browser would do.
        site.PostBack("Index.aspx", "btn_Enter", new Dictionary<string, string> { ["txt_UserName"] = user, ["txt_Password"] = password });
        return site;
    }

    /// <summary>Opens a filter page and runs its link button with the fields given (body ids); the period is 2-6 June 2025.</summary>
    static string Run(SiteClient site, string page, string button, Dictionary<string, string> fields = null, bool get = true)
    {
        // A caller that has already loaded the page to read its options passes get: false and
        // posts back to it without loading it a second time.
        if (get) site.Get("Reports/" + page);
        // The filter fields take month-first dates, so these cover the second to the sixth day,
        // which are the seeded days. The employee id 'R20' is the prefix shared by all three
        // fixture employees, and callers narrow it by overriding the key.
        var form = new Dictionary<string, string> { [Body + "txtFromDate"] = "06/02/2025", [Body + "txtToDate"] = "06/06/2025", [Body + "txtEmployeeId"] = "R20" };
        // Caller fields overwrite the defaults, which is how the tests blank a date to trigger
        // validation.
        foreach (var f in fields ?? new()) form[Body + f.Key] = f.Value;
        // Link buttons post back through __doPostBack, which names the control in __EVENTTARGET;
        // setting it here stands in for the click, which is why no button name is passed to
        // PostBack.
        form["__EVENTTARGET"] = Body + button;
        form["__EVENTARGUMENT"] = "";
        return site.PostBack("Reports/" + page, null, form);
    }

    static string OpenViewer(SiteClient site, string html)
    {
        var url = Regex.Match(html, @"window\.open\('([^']*)'").Groups[1].Value.Replace("\\u0026", "&");
        Assert.StartsWith("TA_UI_Report_ReportViewer.aspx?", url);
        return site.Get("Reports/" + url);
    }

    /// <summary>The cells of the viewer's (or grid's) row that holds the text, joined by '|'.</summary>
    static string Row(string html, string text) =>
        string.Join("|", Regex.Matches(Regex.Match(html, @"<tr[^>]*>(?:(?!</tr>).)*" + Regex.Escape(text) + @"(?:(?!</tr>).)*</tr>", RegexOptions.Singleline).Value,
            @"<td[^>]*>(.*?)</td>", RegexOptions.Singleline).Select(m => m.Groups[1].Value.Trim()));

    [PageFact("Reports/TA_UI_Report_DetailAttendanceSummary.aspx")]
    public void R03_R04_Summary_and_monthly_attendance_count_the_processed_days()
    {
        // Writes the fixture rows before sign-in; the counts below depend on exactly those rows.
        Seed();
        using var site = SignIn();
        string page;
        // The summary's Excel export (an HTML table): days by status, late ins, early outs, hours.
        var xls = Run(site, "TA_UI_Report_DetailAttendanceSummary.aspx", "btn_Export", new() { ["txtEmpId"] = "R20" });
        // The cells after the blank are the seed's totals for R201: 3 present, 2 absent, four zero
        // counts, 1 late in, 1 early out and 22:50 worked (08:00 + 07:20 + 07:30). Assert.Equal
        // compares the whole row, so an added or moved column fails here.
        Assert.Equal("1|R201|Rina Alder|R22 Works||3|2|0|0|0|0|1|1|22:50|0", Row(xls, "R201"));
        // R202: 3 present, 1 absent, 1 leave day, 2 late ins (00:20 and 04:30) and 19:10 worked
        // (07:40 + 08:00 + 03:30).
        Assert.Equal("2|R202|Rafe Birch|R22 Works||3|1|1|0|0|0|2|0|19:10|0", Row(xls, "R202"));
        // txtEmpId is this page's own employee field, separate from the txtEmployeeId that Run
        // always fills. Setting it to R202 is what keeps R201 out of the viewer.
        var viewer = OpenViewer(site, Run(site, "TA_UI_Report_DetailAttendanceSummary.aspx", "btn_View", new() { ["txtEmpId"] = "R202" }));
        // Contains rather than Equal, because the export's leading serial number is not part of
        // the expected text.
        Assert.Contains("R202|Rafe Birch|R22 Works||3|1|1|0|0|0|2|0|19:10|0", Row(viewer, "R202"));
        Assert.DoesNotContain("R201", viewer);

        // The Female filter keeps R201 and R203, so R202 must be absent from the viewer.
        page = Run(site, "TA_UI_Report_GeneralMonthlyAttendance.aspx", "btn_View", new() { ["ddlGender"] = "Female" });
        viewer = OpenViewer(site, page);
        // Each seeded day appears as day:status. The 5 is the number of processed days in the
        // period, and 22:50 is the hours worked.
        Assert.Contains("R201|Rina Alder|R22 Works|02:P 03:P 04:A 05:A 06:P|3|2|0|0|0|5|22:50", Row(viewer, "R201"));
        // R203 has only two processed days, which gives 1 present, 1 absent, 2 days and 05:55
        // worked.
        Assert.Contains("R203|Ruth Cedar|R22 Yard|02:A 03:P|1|1|0|0|0|2|05:55", Row(viewer, "R203"));
        Assert.DoesNotContain("R202", viewer);

        // Labour muster in the page's grid: with minimum work hours 7:30 the short days count as absent.
        const string Labour = "TA_UI_Report_LabourMonthlyAttendance.aspx";
        // With a 07:30 minimum, the sixth day's 03:30 falls short and shows as A. That leaves 2
        // present days (07:40 and 08:00), while the 19:10 total still counts every worked hour.
        page = Run(site, Labour, "lnkbtnGrid", new() { ["txtEmployeeId"] = "R202", ["txtMinWorkHours"] = "07:30" });
        Assert.Contains("R202|Rafe Birch|R22 Works|02/06/2025|09:20|17:00|07:40|P|2|19:10", Row(page, "02/06/2025"));
        // Wrapping the date in > and < matches a cell that holds exactly that date, not a longer
        // value that merely contains it.
        Assert.Contains("06/06/2025|13:30|17:00|03:30|A|2", Row(page, ">06/06/2025<"));
        page = Run(site, Labour, "lnkbtnGrid", new() { ["txtEmployeeId"] = "R202", ["txtMinWorkHours"] = "" });
        // With no minimum, the short day stays P and the present count reaches 3.
        Assert.Contains("06/06/2025|13:30|17:00|03:30|P|3", Row(page, ">06/06/2025<"));
        // The grid only reads data: R202 still has the five rows the seed wrote.
        Assert.Equal(5L, Db.Scalar("SELECT count(*) FROM TA_Tbl_ProcessedData WHERE Employee_Code_Id = 'R202'"));

        // Blanking the from date should stop the page before it writes any window.open script.
        page = Run(site, "TA_UI_Report_DetailAttendanceSummary.aspx", "btn_View", new() { ["txtFromDate"] = "" });
        Assert.Contains("Please select From Date", page);
        Assert.DoesNotContain("window.open", page);
    }

    [PageFact("Reports/TA_UI_Report_LateInstance.aspx")]
    public void R06_Late_and_early_instances_list_the_days_beyond_the_exception_hours()
    {
        Seed();
        using var site = SignIn();
        // Early-out instances: the page hands the rows on to the early exit grid (another job's page).
        Run(site, "TA_UI_Report_EarlyOutInstance.aspx", "btn_View");
        // The page redirects to the early exit grid with the filters in the query.
        // UnescapeDataString undoes the percent-encoding of the date slashes so the dates compare
        // as they were typed.
        Assert.Contains("/Reports/TA_UI_Report_EarlyExitGrid.aspx?EmpID=R20&From=06/02/2025&To=06/06/2025", Uri.UnescapeDataString(site.Response.RequestMessage.RequestUri.PathAndQuery));
        var page = Run(site, "TA_UI_Report_EarlyOutInstance.aspx", "btn_View", new() { ["txtEmployeeId"] = "R202" });
        // R202 has no early out in the seed, so the page alerts and doesn't redirect.
        Assert.Contains("alert(", page);
        Assert.DoesNotContain("EarlyExitGrid", site.Url);

        // Late instances through the Excel export; exception hours 00:30 leave out R202's 20 minutes.
        const string Late = "TA_UI_Report_LateInstance.aspx";
        // With a 00:30 threshold, the late ins of 00:40 and 04:30 exceed it and R202's 00:20
        // doesn't.
        Run(site, Late, "btn_Export", new() { ["Group_Type"] = "rbtlatein", ["txtMinExceptionHours"] = "00:30" });
        Assert.EndsWith("/Reports/Excel_Export.aspx", site.Url);
        // The export is an xlsx file, which is a zip archive. Concatenating every entry under xl/
        // finds a value whether it sits in a sheet or in the shared strings table.
        using (var zip = new System.IO.Compression.ZipArchive(new MemoryStream(site.Response.Content.ReadAsByteArrayAsync().Result)))
        {
            var sheet = string.Concat(zip.Entries.Where(z => z.FullName.StartsWith("xl/")).Select(z => new StreamReader(z.Open()).ReadToEnd()));
            Assert.Contains("00:40", sheet);
            Assert.Contains("04:30", sheet);
            Assert.DoesNotContain("00:20", sheet);
        }
        // Only the Super Admin may pick the other exceptions (the licence has the payroll pages): early exits.
        using var admin = SignIn("admin", "admin@123");
        // Early exits in the seed are R201's out at 16:30 (00:30 early) and R203's 02:00. R202
        // never left early.
        Run(admin, Late, "btn_Export", new() { ["Group_Type"] = "rbtEarlyExit" });
        Assert.EndsWith("/Reports/Excel_Export.aspx", admin.Url);
        using (var zip = new System.IO.Compression.ZipArchive(new MemoryStream(admin.Response.Content.ReadAsByteArrayAsync().Result)))
        {
            var sheet = string.Concat(zip.Entries.Where(z => z.FullName.StartsWith("xl/")).Select(z => new StreamReader(z.Open()).ReadToEnd()));
            Assert.Contains("16:30", sheet);
            Assert.Contains("02:00", sheet);
            Assert.DoesNotContain("R202", sheet);
        }
        // All exceptions in the viewer: a late in or an early out beyond 01:00.
        var viewer = OpenViewer(admin, Run(admin, Late, "btn_View", new() { ["Group_Type"] = "rbtAll", ["txtMinExceptionHours"] = "01:00" }));
        Assert.Contains("R202|Rafe Birch|R22 Works|06/06/2025|R22 Day|13:30|17:00|04:30|0", Row(viewer, "R202"));
        Assert.Contains("R203|Ruth Cedar|R22 Yard|03/06/2025|R22 Day|09:05|15:00|0|02:00", Row(viewer, "R203"));
        Assert.DoesNotContain("R201", viewer);
        // 05:00 is above the largest seeded late in (04:30), so there is nothing to export: the
        // page alerts and the client isn't sent to Excel_Export.
        page = Run(site, Late, "btn_Export", new() { ["Group_Type"] = "rbtlatein", ["txtMinExceptionHours"] = "05:00" });
        Assert.Contains("alert(", page);
        Assert.DoesNotContain("Excel_Export", site.Url);

        page = Run(site, "TA_UI_Report_EarlyOutInstance.aspx", "btn_View", new() { ["txtToDate"] = "" });
        Assert.Contains("Please select To Date", page);
        Assert.DoesNotContain("window.open", page);
    }

    [PageFact("Reports/TA_UI_Report_LateInGrid.aspx")]
    public void R04_R06_Labour_muster_viewer_and_late_in_grid_show_the_days_of_the_filters()
    {
        Seed();
        using var site = SignIn();
        // The labour muster's viewer runs its own query with the filters handed over.
        var viewer = OpenViewer(site, Run(site, "TA_UI_Report_LabourMonthlyAttendance.aspx", "btn_View", new() { ["txtEmployeeId"] = "R202" }));
        Assert.Contains("R202|Rafe Birch|R22 Works|02/06/2025|09:20|17:00|07:40|P", Row(viewer, "02/06/2025"));
        Assert.DoesNotContain("R201", viewer);
        // The menu's Late Entry (page 37) opens the late instances, which open the late-in grid with the days late.
        var menu = Regex.Match(site.Get("Landing.aspx"), "href='\\.\\./([^']*)' id='37'").Groups[1].Value;
        Assert.Equal("Reports/TA_UI_Report_LateInstance.aspx", menu);
        // With no exception threshold, the late instances go on to the late-in grid page rather
        // than opening a viewer.
        Run(site, "TA_UI_Report_LateInstance.aspx", "btn_View", new() { ["Group_Type"] = "rbtlatein" });
        Assert.EndsWith("/Reports/TA_UI_Report_LateInGrid.aspx", site.Url);
        // site.Text is the grid page that was redirected to. Its two empty cells come before the
        // date, and the late time is 09:40 - 09:00 = 00:40.
        Assert.Contains("R201|Rina Alder|R22 Works|||03/06/2025|09:40|00:40", Row(site.Text, "03/06/2025"));
        Assert.Contains("R202|Rafe Birch|R22 Works|||02/06/2025|09:20|00:20", Row(site.Text, "02/06/2025"));
        // Its Excel and PDF links export the rows.
        Assert.Matches("lnktbnexcel[^>]*>Excel</a>(.|\n)*lnkbtnpdf[^>]*>PDF</a>", site.Text);
        // The grid's path and query are kept so both exports post back to the same URL the
        // redirect produced.
        var grid = site.Response.RequestMessage.RequestUri.PathAndQuery;
        site.PostBack(grid, null, new Dictionary<string, string> { ["__EVENTTARGET"] = Body + "lnktbnexcel", ["__EVENTARGUMENT"] = "" });
        using (var zip = new System.IO.Compression.ZipArchive(new MemoryStream(site.Response.Content.ReadAsByteArrayAsync().Result)))
            Assert.Contains("Rafe Birch", new StreamReader(zip.GetEntry("xl/sharedStrings.xml").Open()).ReadToEnd());
        // The Excel postback's response is a zip and not the page, so the grid is loaded again
        // before the PDF postback.
        site.Get(grid);
        site.PostBack(grid, null, new Dictionary<string, string> { ["__EVENTTARGET"] = Body + "lnkbtnpdf", ["__EVENTARGUMENT"] = "" });
        Assert.Equal("application/pdf", site.Response.Content.Headers.ContentType?.MediaType);
        // With 00:30, R202's 00:20 drops out and no one else was late on that day, so its date
        // disappears while R201's 00:40 remains.
        Run(site, "TA_UI_Report_LateInstance.aspx", "btn_View", new() { ["Group_Type"] = "rbtlatein", ["txtMinExceptionHours"] = "00:30" });
        Assert.Contains("R201", site.Text);
        Assert.DoesNotContain("02/06/2025", site.Text);
        var page = Run(site, "TA_UI_Report_LateInstance.aspx", "btn_View", new() { ["txtFromDate"] = "" });
        Assert.Contains("Please select From Date", page);
        // A blank from date keeps the client on the late instance page instead of redirecting to
        // the grid.
        Assert.EndsWith("/Reports/TA_UI_Report_LateInstance.aspx", site.Url);
    }

    [PageFact("Reports/TA_UI_Report_Absentes.aspx")]
    public void R07_Absentees_and_less_hours_worked_follow_their_rules()
    {
        Seed();
        using var site = SignIn();
        const string Absent = "TA_UI_Report_Absentes.aspx";
        // Full days only (All): R201 two days, R202 one, R203 one.
        var viewer = OpenViewer(site, Run(site, Absent, "btn_View", new() { ["AbsentType"] = "rbtnAll" }));
        // The absentee viewer writes dates month-first, unlike the grids, and the last cell is the
        // employee's absence count.
        Assert.Contains("R201|Rina Alder|R22 Works||Female|06/04/2025|R22 Day|Full Day|2", Row(viewer, "06/04/2025"));
        Assert.Contains("R202|Rafe Birch|R22 Works||Male|06/03/2025|R22 Day|Full Day|1", Row(viewer, "R202"));
        Assert.Contains("R203", viewer);
        // Any half: R202's day that began 4:30 late is a first-half absence.
        viewer = OpenViewer(site, Run(site, Absent, "btn_View", new() { ["AbsentType"] = "rbtnAnyone", ["txtEmployeeId"] = "R202" }));
        Assert.Contains("06/06/2025|R22 Day|First Half|2", Row(viewer, "06/06/2025"));
        // Two absent days in a row: only R201's 4-5 June.
        viewer = OpenViewer(site, Run(site, Absent, "btn_View", new() { ["AbsentType"] = "rbtnAll", ["txtContinuousAbsentDays"] = "2" }));
        Assert.Contains("06/05/2025", viewer);
        Assert.DoesNotContain("R202", viewer);
        Assert.DoesNotContain("R203", viewer);

        const string Less = "TA_UI_Report_LessHoursWorked.aspx";
        viewer = OpenViewer(site, Run(site, Less, "btn_View", new() { ["SummaryDetail"] = "rbtDetail", ["txtEmployeeId"] = "R201" }));
        // On an 08:00 shift, 07:20 worked leaves 00:40 short.
        Assert.Contains("R201|Rina Alder|R22 Works|03/06/2025|R22 Day|08:00|07:20|00:40|1", Row(viewer, "03/06/2025"));
        Assert.Contains("06/06/2025|R22 Day|08:00|07:30|00:30", Row(viewer, "06/06/2025"));
        viewer = OpenViewer(site, Run(site, Less, "btn_View", new() { ["SummaryDetail"] = "rbtSummary" }));
        // The summary adds the short days: R201 worked 07:20 + 07:30 = 14:50 and was short 00:40 +
        // 00:30 = 01:10 over 2 days. R202 worked 07:40 + 03:30 = 11:10 and was short 00:20 + 04:30
        // = 04:50.
        Assert.Contains("R201|Rina Alder|R22 Works||||14:50|01:10|2", Row(viewer, "R201"));
        Assert.Contains("R202|Rafe Birch|R22 Works||||11:10|04:50|2", Row(viewer, "R202"));

        var page = Run(site, Absent, "btn_View", new() { ["txtFromDate"] = "" });
        Assert.Contains("Please select From Date", page);
        Assert.DoesNotContain("window.open", page);
    }

    [PageFact("Reports/TA_UI_Report_MovementsEntry.aspx")]
    public void R05_Movements_report_lists_all_first_last_and_matched_swipes()
    {
        Seed();
        using var site = SignIn();
        const string Moves = "TA_UI_Report_MovementsEntry.aspx";
        site.Get("Reports/" + Moves);
        // The report types are read from the dropdown's markup rather than hard-coded. Values are
        // HTML-decoded so they post back as the server rendered them, and the asserts below rely
        // on the order: all swipes, then first and last, then matched pairs.
        var select = Regex.Match(site.Text, "name=\"" + Regex.Escape(Body + "ddlreportType") + "\".*?</select>", RegexOptions.Singleline).Value;
        var types = Regex.Matches(select, "value=\"([^\"]*)\"").Select(m => System.Net.WebUtility.HtmlDecode(m.Groups[1].Value)).ToList();
        // get: false, because the page was loaded just above to read the types.
        var viewer = OpenViewer(site, Run(site, Moves, "btn_View", new() { ["ddlreportType"] = types[0] }, get: false));
        Assert.Contains("R201|Rina Alder|R22 Works|02/06/2025|12:30|Out|1", Row(viewer, "12:30"));
        Assert.Contains("R202|Rafe Birch|R22 Works|03/06/2025|08:55|In|1", Row(viewer, "08:55"));

        // The second type keeps each day's first and last swipe, so R201's 09:00 and 17:00 appear
        // and the midday 12:30 doesn't.
        viewer = OpenViewer(site, Run(site, Moves, "btn_View", new() { ["ddlreportType"] = types[1], ["txtEmployeeId"] = "R201" }));
        Assert.Contains("09:00", viewer);
        Assert.Contains("17:00", viewer);
        Assert.DoesNotContain("12:30", viewer);

        viewer = OpenViewer(site, Run(site, Moves, "btn_View", new() { ["ddlreportType"] = types[2] }));
        // Matched pairs with their span: 09:00 to 12:30 is 03:30 and 13:10 to 17:00 is 03:50.
        // R202's lone in swipes form no pair.
        Assert.Contains("R201|Rina Alder|R22 Works|02/06/2025|09:00|12:30|03:30", Row(viewer, "12:30"));
        Assert.Contains("02/06/2025|13:10|17:00|03:50", Row(viewer, "13:10"));
        Assert.DoesNotContain("R202", viewer);
        // The reports only read swipes: the six seeded rows are unchanged.
        Assert.Equal(6L, Db.Scalar("SELECT count(*) FROM TA_Tbl_RawData WHERE Employee_Code_Id LIKE 'R20_'"));

        var page = Run(site, Moves, "btn_View", new() { ["txtFromDate"] = "" });
        Assert.Contains("Please select From Date", page);
        Assert.DoesNotContain("window.open", page);
    }

    /// <summary>
    /// A movements e-mail schedule holds the filters the page's e-mail view saved (its Save); the schedule's Choose
    /// filters opens the page with the schedule's id, which shows them again.
    /// </summary>
    [PageFact("Reports/TA_UI_Report_MovementsEntry.aspx")]
    public void R05_Movements_schedule_reopens_with_the_filters_the_page_saved()
    {
        const string Email = "Reports/TA_UI_Report_MovementsEntry.aspx?Source=Email";
        using var site = SignIn();
        // Scalar returns an object, so the shift id is turned into the string the dropdown posts.
        var shift = Convert.ToString(Db.Scalar("SELECT Shift_Id FROM TA_Tbl_Shift WHERE Shift_ShortName = 'R22'"));
        site.Get(Email);
        // The first option with a non-empty value is taken as the punch type to save.
        var punch = Regex.Match(Regex.Match(site.Text, "name=\"" + Regex.Escape(Body + "ddlPunchTypes") + "\".*?</select>", RegexOptions.Singleline).Value,
            "<option value=\"([^\"]+)\"").Groups[1].Value;
        // The e-mail view's Save posts the filters. The response script writes them into
        // hdnFilters as a JavaScript string literal, which Regex.Unescape turns back into plain
        // text.
        site.PostBack(Email, Body + "btnSave", new Dictionary<string, string>
        {
            [Body + "txtEmployeeName"] = "Rina", [Body + "txtEmployeeId"] = "R201", [Body + "ddlShift"] = shift,
            [Body + "ddlreportType"] = "All", [Body + "ddlPunchTypes"] = punch,
        });
        var filters = Regex.Unescape(Regex.Match(site.Text, @"hdnFilters'\)\.value='([^']*)'").Groups[1].Value);
        Assert.Contains("@InTime=", filters);
        // $1 is a positional parameter that takes the saved filters unchanged, and RETURNING gives
        // back the new schedule's id.
        var id = Db.Scalar("INSERT INTO TA_Tbl_EmailSchedule (ScheduleName, ReportId, ReportName, Frequency, Filters) " +
            "VALUES ('R05 movements', 41, 'Report_All_Swipes', 'Daily', $1) RETURNING ScheduleId", filters);
        try
        {
            // Opening the page with ScheduleId must rebuild the form from the stored filters,
            // without landing on the error page.
            site.Get(Email + "&ScheduleId=" + id);
            Assert.DoesNotContain("ErrorPage", site.Url);
            Assert.Equal("Rina", site.Value(Body + "txtEmployeeName"));
            Assert.Equal("R201", site.Value(Body + "txtEmployeeId"));
            // The shift and punch type dropdowns must come back with the saved values selected.
            Assert.Contains($"<option selected=\"selected\" value=\"{shift}\">R22 Day</option>", site.Text);
            Assert.Contains($"<option selected=\"selected\" value=\"{punch}\">", site.Text);
        }
        finally
        {
            // Other tests count the e-mail schedules: this one does not stay.
            Db.Execute("DELETE FROM TA_Tbl_EmailSchedule WHERE ScheduleId = $1", id);
        }
    }
}
