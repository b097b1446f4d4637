/*
 * Runs attendance reports as a signed-in employee and checks both what the report viewer shows and
 * what the database functions behind the reports return. Run fetches a report's filter page, posts
 * its fields with the View button, and returns the response. OpenViewer then takes the first
 * window.open address from that response and fetches the viewer it names. Other reports pass their
 * rows through the session, so the viewer is fetched without a report name. The viewer checks use
 * (.|\n)* regexes that span lines, so they also fix the order in which values appear. Tests that
 * add rows of their own delete or reset them, so each run starts from the same data.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Web.Tests;

/// <summary>
/// Reports R06, R08, R09 and R12 and the M32 schedule preview. E1002 (Admin) runs them;
/// Data/84_deviation_shift_reports.sql licenses the pages and adds R801/R802 with processed days 2025-10-06..08.
/// </summary>
public class ShiftAndDeviationReportTests
{
    /// <summary>
    /// Prefix of the posted names of the controls inside the body placeholder; Run adds it to every
    /// filter key.
    /// </summary>
    const string Body = "ctl00$BodyContentPH$";

    /// <summary>
    /// Signs in with the login form, then loads the landing page, whose side effect the reports
    /// rely on.
    /// </summary>
    static SiteClient SignIn()
    {
        var site = new SiteClient();
        site.Get("Index.aspx");
        site.PostBack("Index.aspx", "btn_Enter", new Dictionary<string, string> { ["txt_UserName"] = "E1002", ["txt_Password"] = "emp@1002" });
        site.Get("Landing.aspx");   // the landing page puts the year's first day in the session
        return site;
    }

    /// <summary>
    /// Fetches the page first so there is a form to post back to, then posts each filter with the
    /// body prefix and the View button as event target; a key of "txtFromDate" is posted as Body +
    /// "txtFromDate".
    /// </summary>
    static string Run(SiteClient site, string page, Dictionary<string, string> fields)
    {
        site.Get(page);
        var form = fields.ToDictionary(f => Body + f.Key, f => f.Value);
        form["__EVENTTARGET"] = Body + "btn_View";
        form["__EVENTARGUMENT"] = "";
        return site.PostBack(page, null, form);
    }

    static string OpenViewer(SiteClient site, string html)
    {
        // Takes the address of the first window.open in the page. When the page opens nothing, the
        // group is empty and the StartsWith check below fails the test. The address is relative to
        // the Reports folder, hence the prefix.
        var url = Regex.Match(html, @"window\.open\('([^']*)'").Groups[1].Value;
        Assert.StartsWith("TA_UI_Report_ReportViewer.aspx", url);
        return site.Get("Reports/" + url);
    }

    [PageFact("Reports/TA_UI_Report_DailyDeviation.aspx")]
    public void R08_Daily_deviation_lists_the_days_worked_short_of_the_shift_hours()
    {
        using var site = SignIn();
        const string Page = "Reports/TA_UI_Report_DailyDeviation.aspx";
        // The filter R80 brings in both R801 and R802, as the assertions show. The filter dates
        // are month first, and the viewer prints day first.
        var viewer = OpenViewer(site, Run(site, Page, new() { ["txtEmployeeId"] = "R80", ["txtFromDate"] = "10/06/2025", ["txtToDate"] = "10/08/2025" }));
        // Worked time and shortfall add up to nine hours here: 07:10 + 01:50, and for R802 08:40 +
        // 00:20.
        Assert.Matches(@"R801(.|\n)*07/10/2025(.|\n)*07:10(.|\n)*01:50", viewer);
        Assert.Matches(@"R802(.|\n)*06/10/2025(.|\n)*08:40(.|\n)*00:20", viewer);
        // Calls the report's function with the same range and employee filter; it returns exactly
        // two short days.
        Assert.Equal(2L, Db.Scalar("SELECT count(*) FROM TA_SP_SelectDailyDeviationReport('10/06/2025', '10/08/2025', '', '', 'R80', 0, 0, '', '', '', 0, 0, 0, 'Both', 0)"));

        // One day only: R802 worked its hours less 20 minutes on the 6th, R801 its full day.
        viewer = OpenViewer(site, Run(site, Page, new() { ["txtEmployeeId"] = "R80", ["txtFromDate"] = "10/06/2025", ["txtToDate"] = "10/06/2025" }));
        Assert.Contains("R802", viewer);
        Assert.DoesNotContain("R801", viewer);

        // A from date five days in the future is refused, and no viewer is opened.
        var page = Run(site, Page, new() { ["txtEmployeeId"] = "R80", ["txtFromDate"] = DateTime.Today.AddDays(5).ToString("MM/dd/yyyy"), ["txtToDate"] = "10/08/2025" });
        Assert.Contains("Enter Valid From Date", page);
        Assert.DoesNotContain("window.open", page);
    }

    [PageFact("Reports/TA_UI_Report_OverTimeWithAmount.aspx")]
    public void R09_Overtime_with_amount_prices_the_overtime_at_the_hourly_pay()
    {
        using var site = SignIn();
        const string Page = "Reports/TA_UI_Report_OverTimeWithAmount.aspx";
        var viewer = OpenViewer(site, Run(site, Page, new() { ["txtEmployeeId"] = "R80", ["ddlOTStatus"] = "All", ["txtFromDate"] = "10/01/2025", ["txtToDate"] = "10/31/2025" }));
        // 27000 a month over 30 days of 9 hours is 100 an hour: 2 hours 200; 36000 gives 133.33.
        Assert.Matches(@"R801(.|\n)*08/10/2025(.|\n)*02:00(.|\n)*Approved(.|\n)*100(.|\n)*200", viewer);
        Assert.Matches(@"R802(.|\n)*01:00(.|\n)*Pending(.|\n)*133.33", viewer);
        // NormOT is compared as text; the two employees have one overtime row each in the month.
        Assert.Equal(2L, Db.Scalar("SELECT count(*) FROM TA_Tbl_ProcessedData WHERE Employee_Code_Id IN ('R801', 'R802') AND NormOT <> '0'"));

        // Filtering on Approved leaves only R801's overtime; R802's is pending.
        viewer = OpenViewer(site, Run(site, Page, new() { ["txtEmployeeId"] = "R80", ["ddlOTStatus"] = "Approved", ["txtFromDate"] = "10/01/2025", ["txtToDate"] = "10/31/2025" }));
        Assert.Contains("R801", viewer);
        Assert.DoesNotContain("R802", viewer);

        var page = Run(site, Page, new() { ["txtEmployeeId"] = "R80", ["txtFromDate"] = "", ["txtToDate"] = "10/31/2025" });
        Assert.Contains("Please select From Date", page);
        Assert.DoesNotContain("window.open", page);
    }

    [PageFact("Reports/TA_UI_Report_OverTimeWithAmount.aspx")]
    public void R09_Overtime_with_amount_details_open_in_the_details_report()
    {
        using var site = SignIn();
        var viewer = OpenViewer(site, Run(site, "Reports/TA_UI_Report_OverTimeWithAmount.aspx", new() { ["txtEmployeeId"] = "R80", ["ddlOTStatus"] = "All", ["txtFromDate"] = "10/01/2025", ["txtToDate"] = "10/31/2025" }));
        // The viewer opened from this page names the details report, not the summary one.
        Assert.Contains("OverTimewithAmount_DetailsReport", viewer);
        Assert.DoesNotContain("OverTime_withAmount_SummaryReport", viewer);
    }

    [PageFact("Reports/TA_UI_Report_EarlyExitGrid.aspx")]
    public void R06_Early_exit_grid_and_late_punctuality()
    {
        using var site = SignIn();
        // The grid takes its filters from the query string and is read with a plain Get, with no
        // postback.
        var grid = site.Get("Reports/TA_UI_Report_EarlyExitGrid.aspx?From=10/06/2025&To=10/08/2025&EmpID=R80&Gender=Both");
        // R801 left at 16:30 and was 01:30 early, so the shift end is 18:00; R802 left 00:15
        // early.
        Assert.Matches(@"R801(.|\n)*07/10/2025(.|\n)*16:30(.|\n)*01:30", grid);
        Assert.Matches(@"R802(.|\n)*06/10/2025(.|\n)*00:15", grid);
        // With a minimum of 00:20, R802's 00:15 early exit drops out, and R801's 01:30 stays.
        grid = site.Get("Reports/TA_UI_Report_EarlyExitGrid.aspx?From=10/06/2025&To=10/08/2025&EmpID=R80&MinExceptHours=00:20");
        Assert.Contains("R801", grid);
        Assert.DoesNotContain("R802", grid);
        // Its view button opens the early exit report of the same filters.
        site.PostBack("Reports/TA_UI_Report_EarlyExitGrid.aspx?From=10/06/2025&To=10/08/2025&EmpID=R80", null,
            new Dictionary<string, string> { ["__EVENTTARGET"] = Body + "btn_View", ["__EVENTARGUMENT"] = "" });
        // The slash of the from date appears URL-encoded as %2f in the report address.
        Assert.Contains("ReportName=EarlyExit&dtFrom=10%2f06%2f2025", site.Text);

        // Late punctuality (graph): R801 on time 2 of 3 worked days, R802 1 of 2.
        const string Late = "Reports/TA_UI_GReport_LatePunctuality.aspx";
        var page = Run(site, Late, new() { ["txtEmployeeId"] = "R80", ["txtFromDate"] = "10/06/2025", ["txtToDate"] = "10/08/2025" });
        Assert.Contains("window.open('TA_UI_Report_ReportViewer.aspx')", page);
        // The page hands its rows over in the session, which the viewer opened without a report name shows.
        Assert.Matches(@"R801(.|\n)*66.67(.|\n)*R802(.|\n)*50.00", site.Get("Reports/TA_UI_Report_ReportViewer.aspx"));
        // Punctuality is the share of worked days on time: R801 has 3 days with 1 late, (3 − 1) /
        // 3 = 66.67; R802 has (2 − 1) / 2 = 50.00.
        Assert.Equal("R801 3 1 00:20 66.67;R802 2 1 00:05 50.00", Db.Scalar("SELECT string_agg(concat_ws(' ', \"Employee_Code_Id\", \"PresentDays\", \"LateDays\", \"LateHours\", \"Punctuality\"), ';') " +
            "FROM TA_SP_Select_Graph_Late_PunctualityReport('R80', '', '10/06/2025', '10/08/2025', '', 0, 0, 0, '', '', '', 0)"));
        // A range with no processed days opens no viewer.
        page = Run(site, Late, new() { ["txtEmployeeId"] = "R80", ["txtFromDate"] = "10/01/2025", ["txtToDate"] = "10/05/2025" });
        Assert.DoesNotContain("window.open", page);
    }

    [PageFact("Reports/TA_UI_Report_TotalHoursList.aspx")]
    public void R08_R12_Total_hours_list_and_employee_schedule()
    {
        using var site = SignIn();
        var page = Run(site, "Reports/TA_UI_Report_TotalHoursList.aspx", new() { ["txtEmpId"] = "R80", ["txtMinWorkHours"] = "09:00", ["txtFromDate"] = "10/06/2025", ["txtToDate"] = "10/08/2025" });
        // Its viewer is the cumulative work hours report of the same filters.
        Assert.Matches(@"R801(.|\n)*06/10/2025(.|\n)*27:10(.|\n)*R802(.|\n)*18:40", OpenViewer(site, page));
        // The function's rows are joined with string_agg in the order it returns them: worked
        // days, total hours, late hours and short days per employee.
        Assert.Equal("R801 3 27:10 00:20 1;R802 2 18:40 00:05 1", Db.Scalar("SELECT string_agg(concat_ws(' ', \"Employee_Code_Id\", \"WorkedDays\", \"TotalHours\", \"LateHours\", \"ShortDays\"), ';') " +
            "FROM TA_SP_SelectTotalHrsList_Angler('09:00', '10/06/2025', '10/08/2025', 'R80', '', '', 0, 0, '', '', 0, '0', 0, 0, 'Both')"));
        page = Run(site, "Reports/TA_UI_Report_TotalHoursList.aspx", new() { ["txtEmpId"] = "R80", ["txtFromDate"] = "10/01/2025", ["txtToDate"] = "10/05/2025" });
        Assert.DoesNotContain("window.open", page);

        const string Schedule = "Reports/TA_UI_Report_EmployeeSchedule.aspx";
        // The schedule is filtered by employee name rather than by code.
        page = Run(site, Schedule, new() { ["txtEmployeeName"] = "Rita Rowe", ["txtFromDate"] = "10/01/2025", ["txtToDate"] = "10/31/2025" });
        Assert.Contains("window.open('TA_UI_Report_ReportViewer.aspx')", page);
        Assert.Matches(@"R801(.|\n)*06/10/2025(.|\n)*R028 Day(.|\n)*09/10/2025", site.Get("Reports/TA_UI_Report_ReportViewer.aspx"));
        // site.Text is read after the viewer request just above.
        Assert.DoesNotContain("R802", site.Text);
        // LIKE 'R80_' matches any single character after R80, so both test employees are included
        // and longer codes are not. The schedule lists R801 on four days and R802 on two.
        Assert.Equal("R801 06/10/2025 R028 Day;R801 07/10/2025 R028 Day;R801 08/10/2025 R028 Day;R801 09/10/2025 R028 Day;R802 06/10/2025 R028 Day;R802 07/10/2025 R028 Day",
            Db.Scalar("SELECT string_agg(concat_ws(' ', \"Employee_Code_Id\", \"Date\", \"Shift_Name\"), ';') FROM TA_SP_SelectEmpSchedule('10/01/2025', '10/31/2025', '', 1, 'R', 0) WHERE \"Employee_Code_Id\" LIKE 'R80_'"));
        page = Run(site, Schedule, new() { ["txtEmployeeName"] = "Rita", ["txtFromDate"] = "", ["txtToDate"] = "10/31/2025" });
        Assert.Contains("Please select From Date", page);
        Assert.DoesNotContain("window.open", page);
    }

    [PageFact("Reports/TA_UI_Report_Shift.aspx")]
    public void R12_Shift_report_shows_each_employee_shift_of_the_day_temporary_over_permanent()
    {
        using var site = SignIn();
        const string Page = "Reports/TA_UI_Report_Shift.aspx";
        // 9 October: R801's permanent shift, R802 without one.
        var viewer = OpenViewer(site, Run(site, Page, new() { ["txtEmployeeId"] = "R80", ["txtFromDate"] = "10/09/2025" }));
        Assert.Matches(@"R801(.|\n)*R28", viewer);
        Assert.Matches(@"R802(.|\n)*Not Allocated", viewer);
        // 7 October: both on their temporary shift.
        viewer = OpenViewer(site, Run(site, Page, new() { ["txtEmployeeId"] = "R80", ["txtFromDate"] = "10/07/2025" }));
        Assert.Matches(@"R801(.|\n)*R28(.|\n)*R802(.|\n)*R28", viewer);
        Assert.DoesNotContain("Not Allocated", viewer);
        // Calls the function directly for R801's day-9 column; it gives a count of 1.
        Assert.Equal(1, Db.Scalar("SELECT \"Count\" FROM TA_SP_SelectShiftNotAllocatedEmployees('Day9Shift', (SELECT Employee_Id FROM TA_Tbl_Employee WHERE Employee_Code_Id = 'R801'), 2025, 10)"));

        var page = Run(site, Page, new() { ["txtEmployeeId"] = "R80", ["txtFromDate"] = "" });
        Assert.Contains("Please select From Date", page);
        Assert.DoesNotContain("window.open", page);
    }

    /// <summary>A day whose only rows are temporary shifts (the permanent one filtered out, the roster filled) still shows them.</summary>
    [PageFact("Reports/TA_UI_Report_Shift.aspx")]
    public void R12_Shift_report_shows_a_day_of_temporary_shifts_only()
    {
        // The WHERE NOT EXISTS lets this run again without adding a second R813.
        Db.Execute("INSERT INTO TA_Tbl_Employee (Employee_Code_Id, Employee_FirstName, Employee_LastName, UserGroup_Id, Gender, Basic_Salary) " +
            "SELECT 'R813', 'Rhea', 'Ross', 3, 'Female', 27000 WHERE NOT EXISTS (SELECT 1 FROM TA_Tbl_Employee WHERE Employee_Code_Id = 'R813')");
        var emp = Db.Scalar("SELECT Employee_Id FROM TA_Tbl_Employee WHERE Employee_Code_Id = 'R813'");
        var day = Db.Scalar("SELECT Shift_Id FROM TA_Tbl_Shift WHERE Shift_Name = 'R028 Day'");
        // Clears R813's level and shift rows before inserting them again, so each run starts from
        // the same state.
        Db.Execute("DELETE FROM TA_Tbl_EmployeeLevel WHERE EmployeeId = $1", emp);
        Db.Execute("DELETE FROM TA_Tbl_PermanentShiftAllocation WHERE EmployeeId = $1", emp);
        Db.Execute("DELETE FROM TA_Tbl_TemporaryShiftAllocation WHERE EmployeeId = $1", emp);
        Db.Execute("INSERT INTO TA_Tbl_EmployeeLevel (EmployeeId, LevelId, EffectiveDate) VALUES ($1, 8410, DATE '2024-01-01')", emp);
        // The permanent row for the month holds -1 in the day-10 column.
        Db.Execute("INSERT INTO TA_Tbl_PermanentShiftAllocation (EmployeeId, Year, Month, Day10Shift) VALUES ($1, 2025, 10, -1)", emp);
        // The temporary allocation covers that same day with the Day shift.
        Db.Execute("INSERT INTO TA_Tbl_TemporaryShiftAllocation (EmployeeId, FromDate, ToDate, ShiftId) VALUES ($1, DATE '2025-10-10', DATE '2025-10-10', $2)", emp, day);
        using var site = SignIn();
        // The report is filtered to the Day shift's id, so its single row comes from the temporary
        // allocation.
        var page = Run(site, "Reports/TA_UI_Report_Shift.aspx", new() { ["txtEmployeeId"] = "R813", ["txtFromDate"] = "10/10/2025", ["ddlShift"] = day.ToString() });
        Assert.DoesNotContain("There is no record", page);
        Assert.Matches(@"R813(.|\n)*R28", OpenViewer(site, page));
    }

    [PageFact("Reports/TA_UI_LeavePermissionDailyReportGrid.aspx")]
    public void R10_Daily_leave_and_permission_grid_lists_the_day_planned_and_unplanned()
    {
        using var site = SignIn();
        const string Grid = "Reports/TA_UI_LeavePermissionDailyReportGrid.aspx?dtFrom=10/07/2025&Level=&ParentLevelId=8400";
        var page = site.Get(Grid);
        // The leave section lists R801's range and reason, then R802's unplanned leave; the
        // rejected leave is absent.
        Assert.Matches(@">Leave<(.|\n)*R801(.|\n)*10/07/2025(.|\n)*10/08/2025(.|\n)*r028 wedding(.|\n)*UnPlanned Leave(.|\n)*R802(.|\n)*r028 fever", page);
        Assert.Matches(@">Permission<(.|\n)*R801(.|\n)*10:00:00 AM(.|\n)*UnPlanned Permission(.|\n)*R802(.|\n)*03:00:00 PM", page);
        Assert.DoesNotContain("r028 refused", page);
        // The rejected leave does exist in the database, so its absence above comes from the
        // grid's filter.
        Assert.Equal(1L, Db.Scalar("SELECT count(*) FROM TA_Tbl_LeaveApplication a JOIN TA_Tbl_Employee e ON e.Employee_Id = a.Employee_Id WHERE e.Employee_Code_Id = 'R802' AND a.Status = 'Rejected'"));
        // site.Value reads the recipient box, which the grid fills from the level's configuration.
        Assert.Equal("r028to@localhost", site.Value(Body + "txtApprovalTO"));
        // On a later day R801 has nothing, so it is not listed.
        Assert.DoesNotContain("R801", site.Get("Reports/TA_UI_LeavePermissionDailyReportGrid.aspx?dtFrom=10/09/2025&Level=&ParentLevelId=8400"));

        // Mailing it stops in Mono (SmtpClient.UseDefaultCredentials is not supported); without addresses it is refused.
        site.Get(Grid);
        // The mail button is posted with both address boxes emptied.
        site.PostBack(Grid, Body + "Button1", new Dictionary<string, string> { [Body + "txtApprovalTO"] = "", [Body + "txtApprovalCC"] = "" });
        Assert.Contains("There is no Email id configured for the selected level", site.Text);
    }

    [PageFact("Masters/TA_UI_WhatsAPPScheduleList.aspx")]
    public void M32_Schedule_preview_exports_the_schedule_report_rows()
    {
        // The preview reads the e-mail schedule of the row's id: a daily absent report previewed as a file.
        const int Id = 8401;
        // Both schedule rows are deleted and inserted again, so the test starts from one known row
        // each.
        Db.Execute("DELETE FROM TA_Tbl_WhatsAppSchedule WHERE ScheduleId = $1", Id);
        Db.Execute("DELETE FROM TA_Tbl_EmailSchedule WHERE ScheduleId = $1", Id);
        Db.Execute("INSERT INTO TA_Tbl_WhatsAppSchedule (ScheduleId, ScheduleName, ReportId, ReportName, Frequency, CreatedBy) VALUES ($1, 'R028 absent', $1, 'Report_Absent', 'Daily', 1)", Id);
        Db.Execute("INSERT INTO TA_Tbl_EmailSchedule (ScheduleId, ScheduleName, ReportId, ReportName, Frequency, EmailSendType, FileType, CompanyId, ReportType, Filters) " +
            "VALUES ($1, 'R028 absent', $1, 'Report_Absent', 'Daily', 1, 'PDF', 102, '1', '@fromDat= Duration_From ,@ToDat= Duration_To ,@empId=,@shift=0,@EmployeeName=R,@LevelID=0,@EmployeeCategory=0,@EmployeeType=0,@UserGroupName=Admin,@GradeLevel=,@EmpSwipeCard=,@ParentId=0,@DesignationID=0,@Gender=Both,@session=0,@EmpAutoId=0,@ContinueAbsentDays=,@ExportType=0')", Id);
        // Today's rows for both employees are replaced: R801 absent, R802 present, so the preview
        // has exactly one absent employee.
        Db.Execute("DELETE FROM TA_Tbl_ProcessedData WHERE Employee_Code_Id IN ('R801', 'R802') AND Date = current_date");
        Db.Execute("INSERT INTO TA_Tbl_ProcessedData (Employee_Code_Id, Date, InTime, OutTime, HrsWork, LeaveType) VALUES ('R801', current_date, '0', '0', '0', 'A'), ('R802', current_date, '09:00', '18:00', '09:00', 'P')");
        try
        {
            using var site = SignIn();
            const string L = "Masters/TA_UI_WhatsAPPScheduleList.aspx";
            var list = site.Get(L);
            // Cuts the list from the schedule's row onward, so the regex finds that row's preview
            // link; if the row is missing, IndexOf gives -1 and Substring throws.
            var row = list.Substring(list.IndexOf("R028 absent"));
            // The postback name may be written with HTML-encoded or plain quotes; only one group
            // matches, so joining both groups gives the name.
            var target = Regex.Match(row, @"__doPostBack\(&#39;([^&]*lbPreview)&#39;|__doPostBack\('([^']*lbPreview)'");
            Assert.True(target.Success);
            var page = site.PostBack(L, null, new Dictionary<string, string> { ["__EVENTTARGET"] = target.Groups[1].Value + target.Groups[2].Value, ["__EVENTARGUMENT"] = "" });
            // The preview exports the report's rows to Masters/EmailReports and opens the file.
            var url = Regex.Match(page, @"window\.open\('[^']*/(Masters/EmailReports/Report_Absent\.pdf)'").Groups[1].Value;
            Assert.NotEmpty(url);
            var report = site.Get(url);
            Assert.Contains("R801", report);
            Assert.DoesNotContain("R802", report);
            // The schedule's function returns the report name as its display name.
            Assert.Equal("Report_Absent", Db.Scalar("SELECT \"displayName\" FROM TA_SP_SelectEmailScheduleBasedOnId($1)", Id));
        }
        finally
        {
            // Other tests count the e-mail schedules and today's attendance: these rows do not stay.
            Db.Execute("DELETE FROM TA_Tbl_EmailSchedule WHERE ScheduleId = $1", Id);
            // Both schedule tables are cleaned, even when an assertion fails.
            Db.Execute("DELETE FROM TA_Tbl_WhatsAppSchedule WHERE ScheduleId = $1", Id);
            Db.Execute("DELETE FROM TA_Tbl_ProcessedData WHERE Employee_Code_Id IN ('R801', 'R802') AND Date = current_date");
        }
    }
}
