/*
 * Runs the attendance, leave, permission, overtime and wage report pages as the Admin against
 * March data that a SQL fixture holds for R501-R502, plus R701 for the absentee check. Each Run
 * loads the page, copies the March filters, overrides them with the test's fields and posts back
 * the named link button. OpenViewer then fetches the viewer that the page's script opens, and the
 * asserts match employee, day and hours in order with regular expressions across the markup. Rows
 * a test writes itself (deduction bands, swipes, notes, an e-mail schedule's settings) are cleared
 * before or after use so that other tests see the fixture as given. Most tests also check that a
 * bad or future date is refused with no viewer opened.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Web.Tests;

/// <summary>
/// Attendance, leave and payroll reports (R03-R06, R08, R10). E1002 (Admin) runs them; Data/83_punctuality_wages_reports.sql
/// licenses the pages and adds employees R501-R502 with processed days, permissions and a leave policy in March 2025.
/// </summary>
public class AttendanceLeaveAndPayrollReportTests
{
    /// <summary>
    /// ASP.NET prefixes every control in the master page's body placeholder with this; Run adds it
    /// to each bare field name.
    /// </summary>
    const string Body = "ctl00$BodyContentPH$";
    /// <summary>
    /// The whole of March, month-first as the date fields take it, for every employee whose code
    /// begins with R50.
    /// </summary>
    static readonly Dictionary<string, string> March = new() { ["txtEmployeeId"] = "R50", ["txtFromDate"] = "03/01/2025", ["txtToDate"] = "03/31/2025" };

    /// <summary>
    /// Three days past today, formatted with the invariant culture so the slashes and order don't
    /// depend on the machine. Pages that refuse a future from date reject it on any run.
    /// </summary>
    static readonly string Future = DateTime.Today.AddDays(3).ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture);

    static SiteClient SignIn()
    {
        var site = new SiteClient();
        site.Get("Index.aspx");
        site.PostBack("Index.aspx", "btn_Enter", new Dictionary<string, string> { ["txt_UserName"] = "E1002", ["txt_Password"] = "emp@1002" });
        return site;
    }

    /// <summary>Runs a filter page's link button with March's filters and the fields given (body ids) and returns the page.</summary>
    static string Run(SiteClient site, string page, string button, Dictionary<string, string> fields = null)
    {
        site.Get("Reports/" + page);
        // The shared March dictionary is copied so a test's overrides never change it for later
        // calls.
        var all = new Dictionary<string, string>(March);
        foreach (var f in fields ?? new()) all[f.Key] = f.Value;
        var form = all.ToDictionary(f => Body + f.Key, f => f.Value);
        form["__EVENTTARGET"] = Body + button;
        form["__EVENTARGUMENT"] = "";
        return site.PostBack("Reports/" + page, null, form);
    }

    /// <summary>The viewer the page opened with window.open, fetched.</summary>
    static string OpenViewer(SiteClient site, string html)
    {
        var url = Regex.Match(html, @"window\.open\('([^']*)'").Groups[1].Value;
        Assert.StartsWith("TA_UI_Report_ReportViewer.aspx?", url);
        // The URL comes from inside a JavaScript string, so Regex.Unescape restores escaped
        // characters such as & before it is fetched under Reports/.
        return site.Get("Reports/" + Regex.Unescape(url));
    }

    [PageFact("Reports/TA_UI_Report_LateExit.aspx")]
    public void R06_Late_exit_and_punctuality_reports_show_the_days_after_the_shift_end_and_the_punctual_share()
    {
        using var site = SignIn();
        var viewer = OpenViewer(site, Run(site, "TA_UI_Report_LateExit.aspx", "btn_View"));
        // R501's 03/03 out time of 17:45 shows a late exit of 00:45; the viewer writes days
        // day-first, unlike the filters.
        Assert.Matches("R501(.|\\n)*03/03/2025(.|\\n)*17:45(.|\\n)*00:45", viewer);
        Assert.Matches("R502(.|\\n)*03/03/2025(.|\\n)*01:30", viewer);
        Assert.Contains("04/03/2025", viewer);           // R502 out 10 minutes late
        Assert.DoesNotContain("05/03/2025", viewer);     // R502 went out early, R501 was absent
        // The report reads the stored out time; it doesn't change it.
        Assert.Equal("17:45", Db.Scalar("SELECT OutTime FROM TA_Tbl_ProcessedData WHERE Employee_Code_Id = 'R501' AND Date = '2025-03-03'"));

        // Only the late exits beyond a quarter of an hour, of one employee.
        viewer = OpenViewer(site, Run(site, "TA_UI_Report_LateExit.aspx", "btn_View", new() { ["txtEmployeeId"] = "R502" }));
        Assert.Contains("01:30", viewer);
        Assert.DoesNotContain("R501", viewer);

        // A from date after the to date is refused before any viewer opens.
        var page = Run(site, "TA_UI_Report_LateExit.aspx", "btn_View", new() { ["txtFromDate"] = "03/31/2025", ["txtToDate"] = "03/01/2025" });
        Assert.Contains("Select valid date compare with Fromdate", page);
        Assert.DoesNotContain("window.open", page);

        // Punctuality: days worked, late, early out and the punctual share.
        viewer = OpenViewer(site, Run(site, "TA_UI_Report_Punctuality.aspx", "btn_View", new() { ["rbtNormalReport"] = "rbtNormalReport" }));
        // The shares fit one of R501's two present days and three of R502's four having neither a
        // late in nor an early out. The optional .00 allows both number formats, and '<' ends the
        // cell.
        Assert.Matches("R501(.|\\n)*Rita Sol(.|\\n)*50(\\.00)?<", viewer);
        Assert.Matches("R502(.|\\n)*75(\\.00)?<", viewer);
    }

    [PageFact("Reports/TA_UI_Report_DetailAttendance.aspx")]
    public void R03_Detailed_and_daily_attendance_reports_show_each_processed_day()
    {
        using var site = SignIn();
        var viewer = OpenViewer(site, Run(site, "TA_UI_Report_DetailAttendance.aspx", "btn_View", new() { ["txtEmpId"] = "R501" }));
        // For R501 on 03/03, 09:00 to 17:45 gives 08:45 worked.
        Assert.Matches("R501(.|\\n)*03/03/2025(.|\\n)*09:00(.|\\n)*17:45(.|\\n)*08:45", viewer);
        Assert.Matches("04/03/2025(.|\\n)*00:20", viewer);
        // Matching '>A<' finds the status cell holding exactly A, not an A inside some other word.
        Assert.Matches("05/03/2025(.|\\n)*>A<", viewer);
        Assert.DoesNotContain("R502", viewer);
        // The fixture holds four processed days for R501, and the report leaves them as they are.
        Assert.Equal(4L, Db.Scalar("SELECT count(*) FROM TA_Tbl_ProcessedData WHERE Employee_Code_Id = 'R501'"));

        // Daily attendance: both employees on one day.
        viewer = OpenViewer(site, Run(site, "TA_UI_Report_DailyAttendance.aspx", "btn_View", new() { ["txtFromDate"] = "03/04/2025" }));
        Assert.Matches("R501(.|\\n)*09:20(.|\\n)*00:20", viewer);
        Assert.Matches("R502(.|\\n)*17:10", viewer);

        // Future is three days ahead, so the from-date check fails on every run.
        var page = Run(site, "TA_UI_Report_DetailAttendance.aspx", "btn_View", new() { ["txtFromDate"] = Future });
        Assert.Contains("Enter valid From Date", page);
        Assert.DoesNotContain("window.open", page);
    }

    [PageFact("Reports/TA_UI_Report_MonthlyAttendance.aspx")]
    public void R04_Monthly_attendance_report_counts_the_days_and_hours_of_each_employee()
    {
        using var site = SignIn();
        var viewer = OpenViewer(site, Run(site, "TA_UI_Report_MonthlyAttendance.aspx", "btn_View", new() { ["txtMinWorkHours"] = "08:00" }));
        // R501: present 2, absent 1, leave 1, late once, 16:25 worked, 00:45 overtime, one day short of 8 hours.
        Assert.Matches("R501(.|\\n)*>2<(.|\\n)*>1<(.|\\n)*>1<(.|\\n)*16:25(.|\\n)*00:45", viewer);
        // R502: present 4, a week off, 32:50 worked.
        Assert.Matches("R502(.|\\n)*>4<(.|\\n)*32:50(.|\\n)*01:40", viewer);
        Assert.Equal(4L, Db.Scalar("SELECT count(*) FROM TA_Tbl_ProcessedData WHERE Employee_Code_Id = 'R502' AND LeaveType = 'P'"));

        // The break-hours report leaves the page able to run the next report on its next postback.
        Run(site, "TA_UI_Report_MonthlyAttendance.aspx", "btn_View", new() { ["rbReportType"] = "4" });
        // Built by hand rather than through Run, because Run would load the page afresh and hide
        // the state the previous report left.
        var form = March.ToDictionary(f => Body + f.Key, f => f.Value);
        form["__EVENTTARGET"] = Body + "btn_View";
        form["__EVENTARGUMENT"] = "";
        Assert.Contains("window.open", site.PostBack("Reports/TA_UI_Report_MonthlyAttendance.aspx", null, form));

        var page = Run(site, "TA_UI_Report_MonthlyAttendance.aspx", "btn_View", new() { ["txtFromDate"] = Future });
        Assert.Contains("Enter valid From Date", page);
        Assert.DoesNotContain("window.open", page);
    }

    [PageFact("Reports/TA_UI_Report_LessHoursWorked.aspx")]
    public void R07_R08_R09_Less_hours_deviated_hours_and_overtime_with_amount_read_the_hours_short_extra_and_OT()
    {
        // The hours short and extra and the normal OT are those processing writes (Data/88_processed_short_extra_hours.sql).
        using var site = SignIn();
        site.Get("Landing.aspx");   // as the browser goes on after sign-in
        var viewer = OpenViewer(site, Run(site, "TA_UI_Report_LessHoursWorked.aspx", "btn_View", new() { ["SummaryDetail"] = "rbtDetail" }));
        // R501 on 04/03 worked 07:40 and was 00:20 short of 08:00; R502 on 05/03 worked 07:00, a
        // full hour short. The 03/03 day, with 08:45 worked, isn't short.
        Assert.Matches("R501(.|\n)*04/03/2025(.|\n)*07:40(.|\n)*00:20(.|\n)*R502(.|\n)*05/03/2025(.|\n)*07:00(.|\n)*01:00", viewer);
        Assert.DoesNotContain("03/03/2025", viewer);
        // The deviated report needs a Monday as its from date, and 03/03/2025 is one; the plain
        // March filter starts on a Saturday and is refused just below.
        viewer = OpenViewer(site, Run(site, "TA_UI_Report_DeviatedWorkHours.aspx", "btn_View", new() { ["txtFromDate"] = "03/03/2025", ["txtToDate"] = "03/08/2025" }));
        // Deviation is worked minus eight hours: 08:45 gives 00:45 and 07:40 gives -00:20.
        Assert.Matches("R501(.|\n)*03/03/2025(.|\n)*08:45(.|\n)*00:45(.|\n)*04/03/2025(.|\n)*07:40(.|\n)*-00:20", viewer);
        viewer = OpenViewer(site, Run(site, "TA_UI_Report_OverTimeWithAmount.aspx", "btn_View", new() { ["ddlOTStatus"] = "All" }));
        Assert.Matches("R501(.|\n)*03/03/2025(.|\n)*00:45(.|\n)*R502(.|\n)*03/03/2025(.|\n)*01:30", viewer);
        var page = Run(site, "TA_UI_Report_DeviatedWorkHours.aspx", "btn_View");
        Assert.Contains("alert('Select Monday in From Date')", page);
        Assert.DoesNotContain("window.open", page);

        // R701 (absent on 6 March) is of Beta Trading: the absentees of that company, not the user's own one shown first.
        const string Absent = "Reports/TA_UI_Report_Absentes.aspx";
        // Posted without Run, so the fields stay under the test's control across the postbacks
        // that follow.
        var march = new Dictionary<string, string> { [Body + "txtEmployeeId"] = "R70", [Body + "txtFromDate"] = "03/01/2025", [Body + "txtToDate"] = "03/31/2025", ["__EVENTTARGET"] = Body + "btn_View", ["__EVENTARGUMENT"] = "" };
        site.Get(Absent);
        // Before the organisation level changes, the filter finds no R70 absentee and the page
        // alerts.
        Assert.Contains("alert(", site.PostBack(Absent, null, march));
        // The level dropdown posts back on its own, as its change event, so the page can rebuild
        // for that value before the filter is posted with it.
        site.PostBack(Absent, null, new Dictionary<string, string> { [Body + "ucOrganizationLevel$1"] = "104", ["__EVENTTARGET"] = Body + "ucOrganizationLevel$1", ["__EVENTARGUMENT"] = "" });
        march[Body + "ucOrganizationLevel$1"] = "104";
        viewer = OpenViewer(site, site.PostBack(Absent, null, march));
        Assert.Matches("R701(.|\n)*03/06/2025(.|\n)*Full Day", viewer);
    }

    [PageFact("Reports/TA_UI_Report_FirstInPunchDifference.aspx")]
    public void R05_R08_First_in_difference_and_weekly_work_hours()
    {
        using var site = SignIn();
        // A 00:05 deviation keeps R501's 20 minutes late (+00:20) and R502's 10 minutes early
        // (-00:10).
        var viewer = OpenViewer(site, Run(site, "TA_UI_Report_FirstInPunchDifference.aspx", "btn_View", new() { ["txtDeviationHrs"] = "00:05" }));
        Assert.Matches("R501(.|\\n)*04/03/2025(.|\\n)*09:20(.|\\n)*\\+00:20", viewer);
        Assert.Matches("R502(.|\\n)*03/03/2025(.|\\n)*08:50(.|\\n)*-00:10", viewer);
        Assert.DoesNotContain("10/03/2025", viewer);     // R502 came in on time
        // At 00:15, R502's 10 minutes no longer qualifies.
        viewer = OpenViewer(site, Run(site, "TA_UI_Report_FirstInPunchDifference.aspx", "btn_View", new() { ["txtDeviationHrs"] = "00:15" }));
        Assert.DoesNotContain("R502", viewer);

        // Weekly work hours: R502's two weeks apart.
        var page = Run(site, "TA_UI_Report_WeeklyWorkHours.aspx", "btn_View");
        Assert.Contains("alert('Select Monday in From Date')", page);     // 1 March 2025 is a Saturday
        Assert.DoesNotContain("window.open", page);
        viewer = OpenViewer(site, Run(site, "TA_UI_Report_WeeklyWorkHours.aspx", "btn_View", new() { ["txtFromDate"] = "03/03/2025", ["txtToDate"] = "03/15/2025" }));
        // R501's first week, 03/03 to 09/03, totals 08:45 + 07:40 = 16:25.
        Assert.Matches("R501(.|\\n)*03/03/2025(.|\\n)*09/03/2025(.|\\n)*16:25", viewer);
        Assert.Matches("R502(.|\\n)*03/03/2025(.|\\n)*24:50(.|\\n)*10/03/2025(.|\\n)*08:00", viewer);
        // The Angler layout takes one week (Monday to Saturday).
        viewer = OpenViewer(site, Run(site, "TA_UI_Report_WeeklyWorkHours_Angler.aspx", "btn_View", new() { ["txtFromDate"] = "03/03/2025", ["txtToDate"] = "03/08/2025", ["txtEmployeeId"] = "R502" }));
        Assert.Matches("R502(.|\\n)*03/03/2025(.|\\n)*24:50", viewer);
        Assert.DoesNotContain("R501", viewer);
    }

    /// <summary>
    /// R08: the weekly work hours Excel export (xls), summary and detailed: R501's category (44:30 hours a week, 8 a day)
    /// with the leave of 6 March to deduct, and the days of each week with their late-in, early-out and worked hours.
    /// </summary>
    [PageFact("Reports/TA_UI_Report_WeeklyWorkHours.aspx")]
    public void R08_Weekly_work_hours_export_has_the_category_hours_leave_and_days()
    {
        using var site = SignIn();
        // Runs the export with the given layout and reads the xls with NPOI's HSSF reader. Each
        // row's cells are joined with '|', and a missing row becomes an empty string so that the
        // list indices stay the row numbers.
        List<string> Rows(string layout)
        {
            Run(site, "TA_UI_Report_WeeklyWorkHours.aspx", "btn_Export", new() { ["txtFromDate"] = "03/03/2025", ["txtToDate"] = "03/15/2025", ["ReportView"] = layout });
            Assert.Equal("application/vnd.ms-excel", site.Response.Content.Headers.ContentType?.MediaType);
            // The response body is a binary Excel 97 workbook, and only its first sheet is read.
            var sheet = new NPOI.HSSF.UserModel.HSSFWorkbook(new MemoryStream(site.Response.Content.ReadAsByteArrayAsync().Result)).GetSheetAt(0);
            return Enumerable.Range(0, sheet.LastRowNum + 1).Select(i => sheet.GetRow(i) == null ? ""
                : string.Join("|", sheet.GetRow(i).Cells.Select(c => c.ToString()))).ToList();
        }
        var rows = Rows("rbtnSummaryReport");
        Assert.Equal("Acme Industries", rows[0]);     // the heading: the company first listed in the organisation filter
        // 44.30 is the category's weekly hours written as hours.minutes, 08:00 the daily hours and
        // 16:25 the week's work. R502 has no category, so its row shows zeros.
        Assert.Contains("1|R501|Rita Sol|R5 Staff|44.30|08:00|16:25", rows);
        Assert.Contains("2|R502|Raul Sand||0.00|00:00|24:50", rows);
        // No serial number: R502's second week continues the same employee under its first week's
        // row.
        Assert.Contains("|R502|Raul Sand||0.00|00:00|08:00", rows);     // its second week
        rows = Rows("rbtnDetailedReport");
        Assert.Contains("1|R501||Rita Sol||R5 Staff||08:00||16:25|", rows);
        // Tuesday 04/03: 09:20 to 17:00 with 00:20 late gives 07:40 worked.
        Assert.Contains("|2|03/04/2025|Tuesday|09:20|17:00|00:20|0|07:40", rows);
        // Here the weekly hours appear as the number 44.3, where the summary showed the text
        // 44.30.
        Assert.Contains("|Cumulative Work Hours Per Week : |||44.3|Total Hours :|00:20|00:00|16:25", rows);
    }

    [PageFact("Reports/TA_UI_Report_Permission.aspx")]
    public void R10_Permission_and_leave_policy_not_allocated_reports()
    {
        using var site = SignIn();
        // The Approved filter drops the clinic permission, which shows up only under All.
        var viewer = OpenViewer(site, Run(site, "TA_UI_Report_Permission.aspx", "btn_View", new() { ["ddlStatus"] = "Approved" }));
        Assert.Matches("R501(.|\\n)*01:30(.|\\n)*R5 bank visit(.|\\n)*02:30", viewer);
        Assert.Contains("R5 school", viewer);
        Assert.DoesNotContain("R5 clinic", viewer);
        viewer = OpenViewer(site, Run(site, "TA_UI_Report_Permission.aspx", "btn_View", new() { ["ddlStatus"] = "All" }));
        Assert.Contains("R5 clinic", viewer);
        // The fixture holds three R5 permissions, and the report leaves them as they are.
        Assert.Equal(3L, Db.Scalar("SELECT count(*) FROM TA_Tbl_Permission WHERE Reason LIKE 'R5 %'"));

        viewer = OpenViewer(site, Run(site, "TA_UI_Report_LeavePolicyNotAllocated.aspx", "btn_View"));
        Assert.Contains("R502", viewer);
        Assert.DoesNotContain("R501", viewer);            // R501 has a policy for 2025

        var page = Run(site, "TA_UI_Report_Permission.aspx", "btn_View", new() { ["txtFromDate"] = Future });
        Assert.Contains("Enter valid From Date", page);
        Assert.DoesNotContain("window.open", page);
        // A 35th day isn't a valid date and gets the same message as a future one.
        page = Run(site, "TA_UI_Report_LeavePolicyNotAllocated.aspx", "btn_View", new() { ["txtFromDate"] = "03/35/2025" });
        Assert.Contains("Enter valid From Date", page);
        Assert.DoesNotContain("window.open", page);
    }

    [PageFact("Reports/TA_UI_Report_DailyWagesDeduction.aspx")]
    public void R14_Daily_wages_deduction_takes_the_late_entry_and_work_hour_bands_and_absences()
    {
        // Late 1-30 minutes: a quarter day, 31-120: half; worked up to 7 hours: half a day.
        Db.Execute("DELETE FROM TA_Tbl_NoDaysDeduction");
        // The bands are in minutes. A late in of 1-30 costs 0.25 of a day and 31-120 costs 0.5;
        // worked time of 0-420 minutes (7 hours) costs 0.5.
        Db.Execute("INSERT INTO TA_Tbl_NoDaysDeduction (ConfigType, StartTime1, EndTime1, Day1, StartTime2, EndTime2, Day2) VALUES " +
            "('LateEntry', 1, 30, 0.25, 31, 120, 0.5), ('WorkHours', 0, 420, 0.5, NULL, NULL, NULL)");
        try
        {
            using var site = SignIn();
            string Sheet(Dictionary<string, string> fields)
            {
                // The export sends the client on to Excel_Export, whose response is the xlsx file.
                Run(site, "TA_UI_Report_DailyWagesDeduction.aspx", "btn_Export", fields);
                Assert.EndsWith("/Reports/Excel_Export.aspx", site.Url);
                using var zip = new System.IO.Compression.ZipArchive(new MemoryStream(site.Response.Content.ReadAsByteArrayAsync().Result));
                // Only the worksheets and the shared strings table are read, since a cell's text
                // may be held in either.
                return string.Concat(zip.Entries.Where(z => z.FullName.StartsWith("xl/worksheets/") || z.FullName == "xl/sharedStrings.xml")
                    .Select(z => new StreamReader(z.Open()).ReadToEnd()));
            }
            var sheet = Sheet(new() { ["rbReportType"] = "1" });
            // Totals: R501 a quarter day late (4 March) and one absence, R502 half a day short (5 March).
            Assert.Matches("R501(.|\\n)*1\\.25", sheet);
            // R502 worked exactly 07:00 (420 minutes) on 05/03, which falls in the 0-420 band and
            // costs 0.50.
            Assert.Matches("R502(.|\\n)*0\\.50", sheet);
            Assert.Equal("A", Db.Scalar("SELECT LeaveType FROM TA_Tbl_ProcessedData WHERE Employee_Code_Id = 'R501' AND Date = '2025-03-05'"));
            // rbReportType 0 lists the deductions day by day for one employee.
            sheet = Sheet(new() { ["rbReportType"] = "0", ["txtEmployeeId"] = "R501" });
            Assert.Contains("04/03/2025", sheet);
            Assert.Contains("0.25", sheet);
            Assert.DoesNotContain("R502", sheet);

            // The viewer finds its (blank) summary layout file and shows the days with their deductions.
            var viewer = OpenViewer(site, Run(site, "TA_UI_Report_DailyWagesDeduction.aspx", "btn_View", new() { ["rbReportType"] = "1" }));
            Assert.Contains("RptDailyWagesWelronix_Summary", viewer);
            Assert.Matches("R501(.|\\n)*04/03/2025(.|\\n)*0\\.25", viewer);
            var page = Run(site, "TA_UI_Report_DailyWagesDeduction.aspx", "btn_View", new() { ["txtFromDate"] = Future });
            Assert.Contains("Enter valid From Date", page);
            Assert.DoesNotContain("window.open", page);
        }
        finally { Db.Execute("DELETE FROM TA_Tbl_NoDaysDeduction"); }
    }

    [PageFact("Reports/TA_UI_LeavePermissionDailyReport.aspx")]
    public void R10_Daily_leave_and_permission_report_opens_the_grid_only_for_a_day_with_permissions_or_leave()
    {
        using var site = SignIn();
        site.Get("Masters/EmployeeRemote.aspx?ID=8350"); // the level picker's choice of the R5 section
        // the grid reads the daily report's mail addresses from the company's leave settings
        Db.Execute("INSERT INTO TA_Tbl_LeaveSettings (CompanyId) SELECT 101 WHERE NOT EXISTS (SELECT 1 FROM TA_Tbl_LeaveSettings WHERE CompanyId = 101)");
        Run(site, "TA_UI_LeavePermissionDailyReport.aspx", "btn_View", new() { ["txtFromDate"] = "03/10/2025" });
        Assert.EndsWith("/Reports/TA_UI_LeavePermissionDailyReportGrid.aspx", site.Url);
        // The query is lowercased so the dtfrom key matches whatever case the page gives it.
        Assert.Contains("dtfrom=03/10/2025", site.Response.RequestMessage.RequestUri.Query.ToLowerInvariant());
        Assert.Equal(1L, Db.Scalar("SELECT count(*) FROM TA_Tbl_Permission WHERE Reason = 'R5 bank visit' AND Permission_Date = '2025-03-10'"));

        var page = Run(site, "TA_UI_LeavePermissionDailyReport.aspx", "btn_View", new() { ["txtFromDate"] = "03/20/2025" });
        // A day with no leave or permission shows an alert instead of opening the grid.
        Assert.Contains("alert('There is no record ')", page);
        Run(site, "TA_UI_LeavePermissionDailyReport.aspx", "btn_View", new() { ["txtFromDate"] = "03/35/2025" });     // no such day
        // A 35th day doesn't raise an error page: the client stays on the filter page with status
        // OK.
        Assert.Equal(System.Net.HttpStatusCode.OK, site.Status);
        Assert.EndsWith("/Reports/TA_UI_LeavePermissionDailyReport.aspx", site.Url);
    }

    [PageFact("Reports/TA_UI_XGReportMovementsEntry.aspx")]
    public void R05_Movements_entry_grid_lists_the_swipes_between_the_times()
    {
        // Swipes of 3 March (one void); removed again so that the swipe lists of other tests stay as they are.
        Db.Execute("DELETE FROM TA_Tbl_RawData WHERE Employee_Code_Id LIKE 'R50_'");
        // R501's 15:00 swipe is marked void, so the grid must skip it; R502's swipe is on another
        // day.
        Db.Execute("INSERT INTO TA_Tbl_RawData (Employee_Code_Id, PunchDate, PunchTime, PunchType, Terminal_Id, IsVoid) VALUES " +
            "('R501', '2025-03-03', '09:00', 'IN', 1, false), ('R501', '2025-03-03', '13:05', 'OUT', 1, false), ('R501', '2025-03-03', '13:40', 'IN', 1, false), " +
            "('R501', '2025-03-03', '17:45', 'OUT', 1, false), ('R501', '2025-03-03', '15:00', 'OUT', 1, true), ('R502', '2025-03-04', '09:00', 'IN', 2, false)");
        try
        {
            using var site = SignIn();
            // The time window runs from noon to 11:59 PM, which takes in 13:05, 13:40 and 17:45
            // but not the 09:00 in.
            var page = Run(site, "TA_UI_XGReportMovementsEntry.aspx", "btn_View", new() { ["txtFromDate"] = "03/03/2025", ["txtToDate"] = "03/03/2025", ["txtFromTime"] = "12:00 PM", ["txtToTime"] = "11:59 PM" });
            Assert.Matches("R501(.|\\n)*>13:05<(.|\\n)*>13:40<(.|\\n)*>17:45<", page);
            Assert.DoesNotContain(">09:00<", page);           // before the from-time
            Assert.DoesNotContain(">15:00<", page);           // a void swipe
            // The void swipe is still stored; the report only hides it.
            Assert.Equal(5L, Db.Scalar("SELECT count(*) FROM TA_Tbl_RawData WHERE Employee_Code_Id = 'R501' AND PunchDate = '2025-03-03'"));

            // A from time later than the to time is refused before any rows are shown.
            page = Run(site, "TA_UI_XGReportMovementsEntry.aspx", "btn_View", new() { ["txtFromDate"] = "03/03/2025", ["txtToDate"] = "03/03/2025", ["txtFromTime"] = "05:00 PM", ["txtToTime"] = "09:00 AM" });
            Assert.Contains("From time should be greater then to time", page);
            Assert.DoesNotContain(">13:05<", page);
        }
        finally { Db.Execute("DELETE FROM TA_Tbl_RawData WHERE Employee_Code_Id LIKE 'R50_'"); }
    }

    [PageFact("Reports/TA_UI_Report_LeaveAnalysis.aspx")]
    public void R10_Leave_analysis_splits_planned_unplanned_and_absent_days_and_keeps_notes()
    {
        // Notes left by an earlier run are deleted so the count of one below holds.
        Db.Execute("DELETE FROM TA_Tbl_LeaveAnalysisNotes_Angler WHERE Notes LIKE 'R5 %'");
        using var site = SignIn();
        const string Page = "TA_UI_Report_LeaveAnalysis.aspx";
        var viewer = OpenViewer(site, Run(site, Page, "btn_View"));
        // R501: planned leave on 6 March (applied on 1 March), absent on 5 March, two permissions; R502 applied on the day.
        Assert.Matches("R501(.|\\n)*>1\\.0<(.|\\n)*>0\\.0<(.|\\n)*>1<(.|\\n)*06\\((.|\\n)*05/03/2025", viewer);
        Assert.Matches("R502(.|\\n)*>0\\.0<(.|\\n)*>2\\.0<(.|\\n)*12-13\\(", viewer);

        // btnSave stores the remark against the entry date as a note that isn't deleted (IsDeleted
        // 0).
        Run(site, Page, "btnSave", new() { ["txtEntryDate"] = "03/05/2025", ["txtRemarks"] = "R5 audit week" });
        Assert.Contains("Notes Saved Successfully", site.Text);
        Assert.Equal(1L, Db.Scalar("SELECT count(*) FROM TA_Tbl_LeaveAnalysisNotes_Angler WHERE Notes = 'R5 audit week' AND EntryDate = '2025-03-05' AND IsDeleted = 0"));
        // The notes grid shows the month picked; its delete marks the note deleted.
        var page = Run(site, Page, "ddlMonth", new() { ["ddlMonth"] = "3", ["ddlYear"] = "2025" });
        Assert.Contains("R5 audit week", page);
        // The delete link's __doPostBack target is read from the markup, where its quotes are
        // HTML-encoded as &#39;, and then posted back as the event.
        var target = Regex.Match(page, @"__doPostBack\(&#39;([^&]*lnkDelete)&#39;").Groups[1].Value;
        site.PostBack("Reports/" + Page, null, new Dictionary<string, string> { ["__EVENTTARGET"] = target, ["__EVENTARGUMENT"] = "" });
        Assert.Contains("Notes Deleted Successfully", site.Text);
        // Delete sets IsDeleted to 1; the note's row stays in the table.
        Assert.Equal(1L, Db.Scalar("SELECT count(*) FROM TA_Tbl_LeaveAnalysisNotes_Angler WHERE Notes = 'R5 audit week' AND IsDeleted = 1"));

        // A from-date ahead of today is refused (this page's validator shows no message).
        page = Run(site, Page, "btn_View", new() { ["txtFromDate"] = Future });
        Assert.DoesNotContain("window.open", page);
    }
}

