/*
 * Drives the report pages of the running site end to end and checks the rows they produce. Each
 * test signs in as E1002 and posts a report page's filter form as its own postback script would.
 * It then follows the window.open address that the response's script carries to the report viewer
 * and looks for exact table rows in the viewer's whitespace-collapsed text. Direct database reads
 * check the figures the pages rest on. Seed changes made for one report are put back in a finally.
 * Missing or out-of-rule dates must bring an alert and no viewer address.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Web.Tests;

/// <summary>
/// Reports R03-R06, R08-R11 and R14. E1002 (Admin) runs them; Data/81_overtime_leave_reports.sql licenses the pages and
/// gives employees R701-R703 processed days of March 2025 (shift R7 Day at 09:00), manual entries, leave, a closed
/// year and a processed month closure.
/// </summary>
public class OvertimeAndClosureReportTests
{
    /// <summary>
    /// Control names inside the master page's content placeholder carry this prefix, so every form
    /// key and event target below is built with it or the page would not match them to its
    /// controls.
    /// </summary>
    const string Body = "ctl00$BodyContentPH$";
    /// <summary>
    /// Filters are posted month first, while the viewers print dates day first, so a viewer's
    /// 08/03/2025 is 8 March.
    /// </summary>
    const string March = "03/01/2025", MarchEnd = "03/31/2025";

    /// <summary>
    /// The sign-in page is fetched before its postback and Landing after it, in the order a browser
    /// visits them, and the same client then serves every request of the test.
    /// </summary>
    static SiteClient SignIn()
    {
        var site = new SiteClient();
        site.Get("Index.aspx");
        site.PostBack("Index.aspx", "btn_Enter", new Dictionary<string, string> { ["txt_UserName"] = "E1002", ["txt_Password"] = "emp@1002" });
        site.Get("Landing.aspx");
        return site;
    }

    /// <summary>
    /// Fetches the page, then posts the given fields back with the button's full control name as
    /// __EVENTTARGET, the way the page's own __doPostBack would. Keys are given bare, so
    /// txtFromDate is posted as ctl00$BodyContentPH$txtFromDate. The response HTML is returned for
    /// alerts or for Viewer.
    /// </summary>
    static string Run(SiteClient site, string page, Dictionary<string, string> fields, string button = "btn_View")
    {
        site.Get("Reports/" + page);
        // The prefix is added here once so that callers and the new(Filter()) copies below can
        // name fields plainly.
        var form = fields.ToDictionary(f => Body + f.Key, f => f.Value);
        form["__EVENTTARGET"] = Body + button;
        form["__EVENTARGUMENT"] = "";
        return site.PostBack("Reports/" + page, null, form);
    }

    /// <summary>The viewer the page opened with window.open, fetched; its report table's text.</summary>
    static string Viewer(SiteClient site, string html)
    {
        var url = Regex.Match(html, @"window\.open\('([^']*)'").Groups[1].Value.Replace("\\u0026", "&");
        Assert.StartsWith("TA_UI_Report_ReportViewer.aspx?", url);
        // The address is relative to the Reports folder, so the folder is put back in front.
        // Collapsing each run of whitespace to one space makes the matches independent of line
        // breaks and indentation in the text.
        return Regex.Replace(site.Get("Reports/" + url), @"\s+", " ");
    }

    /// <summary>
    /// R70 reaches all three seeded employees R701 to R703, as the rows of R701 and R702 in one
    /// viewer show.
    /// </summary>
    static Dictionary<string, string> Filter(string from = March, string to = MarchEnd, string emp = "R70") =>
        new() { ["txtEmployeeId"] = emp, ["txtFromDate"] = from, ["txtToDate"] = to };

    /// <summary>
    /// Row("a", "b") gives &lt;td&gt;a&lt;/td&gt;&lt;td&gt;b&lt;/td&gt;, so a match needs those
    /// cells next to each other and in that order, and an empty string stands for an empty cell.
    /// </summary>
    static string Row(params string[] cells) => "<td>" + string.Join("</td><td>", cells) + "</td>";

    [PageFact("Reports/TA_UI_Report_OverTime.aspx")]
    public void R09_Overtime_report_lists_the_OT_days_with_their_sanction_status()
    {
        // The update sets R701's 3 March overtime to Approved, so one viewer shows the Approved,
        // Pending and Rejected statuses together. It is not undone, so a rerun finds the same
        // value already set.
        Db.Execute("UPDATE TA_Tbl_ProcessedData SET OverTimeStatus = 'Approved' WHERE Employee_Code_Id = 'R701' AND Date = '2025-03-03'");
        using var site = SignIn();
        const string Page = "TA_UI_Report_OverTime.aspx";
        var viewer = Viewer(site, Run(site, Page, Filter()));
        // In 08:30, out 18:00 and 09:30 worked. The status in the last cell is the one the update
        // above set.
        Assert.Contains(Row("R701", "Ravi Seven", "Logistics", "Male", "R7 Day", "03/03/2025", "08:30", "18:00", "09:30", "01:00", "0", "0", "01:00", "Approved"), viewer);
        // The match starts at the date and leaves the employee cells out. 8 March is a weekly off
        // (WO in the attendance grid below), and its 04:00 worked shows as 04:00 in two later
        // cells, still Pending.
        Assert.Contains(Row("08/03/2025", "10:00", "14:00", "04:00", "0", "04:00", "0", "04:00", "Pending"), viewer);
        Assert.Contains(Row("R702", "Rita Seven", "Logistics", "Female", "R7 Day", "04/03/2025", "07:45", "17:30", "09:45", "00:30", "0", "0", "00:30", "Rejected"), viewer);
        Assert.DoesNotContain("03/03/2025</td><td>09:05", viewer);   // R702's day without OT

        // new(Filter()) copies the default fields into a fresh dictionary before the status
        // drop-down is added, so every case starts from the same filter.
        viewer = Viewer(site, Run(site, Page, new(Filter()) { ["ddlOTStatus"] = "Approved" }));
        Assert.Contains("Approved", viewer);
        Assert.DoesNotContain("Pending", viewer);
        Assert.DoesNotContain("R702", viewer);
        // The database function is called with the March range, R70, Admin and 'All'. It returns
        // three overtime rows: the three that the first viewer shows.
        Assert.Equal(3L, Db.Scalar("SELECT count(*) FROM TA_Fn_OvertimeRows('03/01/2025', '03/31/2025', 'R70', 0, '', '', 0, 0, 'Admin', '', 'All', '', 0, 0, 'Both', 'OverTime', 0)"));
        // Comp-off: the credits earned in the period instead of the OT days.
        viewer = Viewer(site, Run(site, Page, new(Filter()) { ["OT"] = "rbtnCompoff" }));
        // With the comp-off option the rows are credits. The weekly-off work of 8 March appears
        // with an empty shift cell, and the 3 March overtime day is gone.
        Assert.Contains(Row("R701", "Ravi Seven", "Logistics", "Male", "", "08/03/2025", "10:00", "14:00", "04:00", "0", "0", "0", "04:00", "Approved"), viewer);
        Assert.DoesNotContain("03/03/2025", viewer);

        // An empty From Date stops at validation: the answer holds the alert text and no
        // window.open script, so Viewer is not called for it.
        var page = Run(site, Page, Filter(from: ""));
        Assert.Contains("Please select From Date", page);
        Assert.DoesNotContain("window.open", page);
    }

    [PageFact("Reports/TA_UI_Report_ManualTimeEntry.aspx")]
    public void R11_Manual_entry_and_discrepancy_reports_show_the_entries_and_the_days_missing_a_punch()
    {
        using var site = SignIn();
        var viewer = Viewer(site, Run(site, "TA_UI_Report_ManualTimeEntry.aspx", Filter()));
        // The in cell is empty and the out is 18:10, so this is a hand-entered out punch. The last
        // cell, a date, is filled for this approved entry and left empty for the pending one
        // below.
        Assert.Contains(Row("R701", "Ravi Seven", "Logistics", "Male", "04/03/2025", "", "18:10", "r7 forgot out", "Approved", "04/03/2025"), viewer);
        Assert.Contains(Row("R702", "Rita Seven", "Logistics", "Female", "06/03/2025", "09:00", "", "r7 forgot in", "Pending", ""), viewer);
        Assert.DoesNotContain("r7 april", viewer);
        viewer = Viewer(site, Run(site, "TA_UI_Report_ManualTimeEntry.aspx", new(Filter()) { ["ddlManualEntryStatus"] = "Pending" }));
        Assert.Contains("r7 forgot in", viewer);
        Assert.DoesNotContain("r7 forgot out", viewer);
        // Three r7 entries exist although March shows two, so the third is the one the date range
        // leaves out.
        Assert.Equal(3L, Db.Scalar("SELECT count(*) FROM TA_Tbl_ManualEntry WHERE Reason LIKE 'r7 %'"));

        // The discrepancy report lists days with one punch. R701's 4 March has 09:00 in and no
        // out; R702's 6 March has 17:00 out and no in. 3 March, with both punches, is absent.
        viewer = Viewer(site, Run(site, "TA_UI_Report_Discrepancy.aspx", Filter()));
        Assert.Contains(Row("R701", "Ravi Seven", "Logistics", "", "Male", "04/03/2025", "R7 Day", "09:00", "", "Out punch missing"), viewer);
        Assert.Contains(Row("R702", "Rita Seven", "Logistics", "", "Female", "06/03/2025", "R7 Day", "", "17:00", "In punch missing"), viewer);
        Assert.DoesNotContain("03/03/2025", viewer);

        // An empty To Date is refused with its own alert in the same way an empty From Date is.
        var page = Run(site, "TA_UI_Report_Discrepancy.aspx", Filter(to: ""));
        Assert.Contains("Please select To Date", page);
        Assert.DoesNotContain("window.open", page);
    }

    [PageFact("Reports/TA_UI_Report_LeaveApplication.aspx")]
    public void R10_Leave_and_year_closure_reports_show_the_applications_and_closed_balances()
    {
        using var site = SignIn();
        // The day counts follow the spans: 5 to 5 March gives 1.0, and 10 to 12 March gives 3.0.
        var viewer = Viewer(site, Run(site, "TA_UI_Report_LeaveApplication.aspx", Filter()));
        Assert.Contains(Row("R701", "Ravi Seven", "", "Male", "05/03/2025", "05/03/2025", "", "", "1.0", "R7 Duty Leave", "Approved", "r7 fever", "1.0"), viewer);
        Assert.Contains(Row("R702", "Rita Seven", "", "Female", "10/03/2025", "12/03/2025", "", "", "3.0", "LV Casual", "Pending", "r7 trip", "3.0"), viewer);
        Assert.DoesNotContain("r7 may", viewer);
        viewer = Viewer(site, Run(site, "TA_UI_Report_LeaveApplication.aspx", Filter("03/11/2025", "03/11/2025")));   // overlaps the trip only
        Assert.Contains("r7 trip", viewer);
        Assert.DoesNotContain("r7 fever", viewer);
        viewer = Viewer(site, Run(site, "TA_UI_Report_LeaveApplication.aspx", new(Filter()) { ["ddlLeaveStatus"] = "Approved" }));
        Assert.Contains("r7 fever", viewer);
        Assert.DoesNotContain("r7 trip", viewer);

        // ddlYear is posted as the option value 1, not a year number, and the page answers with
        // the closed balances of LV Casual.
        viewer = Viewer(site, Run(site, "TA_UI_Report_YearClosure.aspx", new() { ["txtEmployeeId"] = "R70", ["ddlYear"] = "1" }));
        // The last figure is the first two less the next two: 2.00 + 12.00 − 5.00 − 0.00 = 9.00
        // here, and 2.00 + 12.00 − 0.50 − 0.00 = 13.50 in the next row.
        Assert.Contains(Row("R701", "Ravi Seven", "Logistics", "LV Casual", "2.00", "12.00", "5.00", "0.00", "9.00", "r7 2026"), viewer);
        Assert.Contains(Row("R702", "Rita Seven", "Logistics", "LV Casual", "2.00", "12.00", "0.50", "0.00", "13.50", "r7 2026"), viewer);
        Assert.DoesNotContain("R703", viewer);   // its balance is not closed
        // LIKE 'R70_' matches R70 followed by exactly one character. Three closure rows exist
        // against two in the viewer, so the report filters out R703's row rather than lacking it.
        Assert.Equal(3L, Db.Scalar("SELECT count(*) FROM TA_Tbl_YearClosure c JOIN TA_Tbl_Employee e ON e.Employee_Id = c.Employee_Id WHERE e.Employee_Code_Id LIKE 'R70_'"));

        var page = Run(site, "TA_UI_Report_LeaveApplication.aspx", Filter(from: ""));
        Assert.Contains("Please select From Date", page);
        Assert.DoesNotContain("window.open", page);
    }

    [PageFact("Reports/TA_UI_Report_TotalWorkingDays.aspx")]
    public void R04_Working_days_summary_and_worked_days_count_the_processed_days()
    {
        using var site = SignIn();
        // CountFactor is true only for this report's run. The finally puts false back even if the
        // request fails, so the export below and the other tests see the seeded value.
        Db.Execute("UPDATE TA_Tbl_LeaveType SET CountFactor = true WHERE LeaveType = 'R7 Duty Leave'");
        string viewer;
        try { viewer = Viewer(site, Run(site, "TA_UI_Report_TotalWorkingDays.aspx", Filter())); }
        finally { Db.Execute("UPDATE TA_Tbl_LeaveType SET CountFactor = false WHERE LeaveType = 'R7 Duty Leave'"); }
        // Weekdays, weekly offs, holidays, days of the leave that counts as worked, and the total working days.
        Assert.Contains(Row("R701", "Ravi Seven", "Logistics", "R7 Duty Leave", "4", "1", "0", "1", "3"), viewer);
        // Without counting leave, the leave cell is empty, and R702's 3 weekdays give a total of 3
        // despite its 1 holiday.
        Assert.Contains(Row("R702", "Rita Seven", "Logistics", "", "3", "0", "1", "0", "3"), viewer);
        Run(site, "TA_UI_Report_TotalWorkingDays.aspx", Filter(), "btn_Export");   // the same rows as an Excel sheet (no leave counts now)
        // After the export postback, the client's last response is the file itself, marked by its
        // content type as an Excel sheet.
        Assert.Equal("application/vnd.ms-excel", site.Response.Content.Headers.ContentType?.MediaType);
        // Latin1 maps every byte to one character, so the sheet's bytes can be searched for plain
        // ASCII names whatever its encoding. The missing leave type matches CountFactor having
        // been reset.
        Assert.Contains("Rita Seven", System.Text.Encoding.Latin1.GetString(site.Response.Content.ReadAsByteArrayAsync().Result));
        Assert.DoesNotContain("R7 Duty Leave", System.Text.Encoding.Latin1.GetString(site.Response.Content.ReadAsByteArrayAsync().Result));

        // The shift drop-down posts ids, so the id is looked up by short name, with max picking
        // one if several share it. ToString makes it a form value.
        var shift = Db.Scalar("SELECT max(Shift_Id) FROM TA_Tbl_Shift WHERE Shift_ShortName = 'R7D'").ToString();
        viewer = Viewer(site, Run(site, "TA_UI_Report_Summary.aspx", new() { ["txtFromDate"] = "03/03/2025", ["ddlShift"] = shift }));
        Assert.Contains(Row("Logistics", "2", "2", "0", "0", "0", "0", "0", "0", "2"), viewer);   // both present in both sessions

        // 1 March 2025 is a Saturday, so 4 March is a Tuesday and is refused. 3 March, used next,
        // is a Monday.
        var page = Run(site, "TA_UI_Report_WorkedDays.aspx", Filter("03/04/2025", "03/08/2025"));
        Assert.Contains("alert('Select Monday in From Date')", page);
        Assert.DoesNotContain("window.open", page);
        viewer = Viewer(site, Run(site, "TA_UI_Report_WorkedDays.aspx", Filter("03/03/2025", "03/08/2025")));
        // 08:30 to 18:00 is 09:30 worked, with no late time and 00:30 before the 09:00 start.
        Assert.Contains(Row("R701", "Ravi Seven", "03/03/2025", "P", "08:30", "18:00", "09:30", "0", "00:30"), viewer);
        // 09:05 to 17:00 is 07:55 worked, 00:05 late against 09:00.
        Assert.Contains(Row("R702", "Rita Seven", "03/03/2025", "P", "09:05", "17:00", "07:55", "00:05", "0"), viewer);
        Assert.DoesNotContain("05/03/2025", viewer);   // leave and holiday are not worked
        // LIKE 'R70_' counts every processed day of R701 to R703, not only the worked days listed
        // above.
        Assert.Equal(9L, Db.Scalar("SELECT count(*) FROM TA_Tbl_ProcessedData WHERE Employee_Code_Id LIKE 'R70_'"));

        // A schedule's filters with several employee ids, saved: the page opened again shows them.
        const string Schedule = "Reports/TA_UI_Report_TotalWorkingDays.aspx?Source=Email";
        // With Source=Email the page shows its schedule form, whose btnSave stores the filters.
        site.Get(Schedule);
        site.PostBack(Schedule, null, new Dictionary<string, string> { ["__EVENTTARGET"] = Body + "btnSave", [Body + "txtEmployeeId"] = "R701,R702" });
        // Reading the page again shows the saved comma-separated ids back in the box's value
        // attribute.
        Assert.Contains("value=\"R701,R702\"", site.Get(Schedule));
    }

    [PageFact("Reports/TA_UI_Report_DeviatedWorkHours.aspx")]
    public void R03_R05_R06_R08_Attendance_grid_in_out_early_entry_and_deviation_reports()
    {
        using var site = SignIn();
        // This grid is answered in the page itself, with no viewer, and its employee box is named
        // txtEmpId, so the response is collapsed and searched directly.
        var page = Regex.Replace(Run(site, "TA_UI_XGReportAttendance.aspx", new() { ["txtEmpId"] = "R70", ["txtFromDate"] = March, ["txtToDate"] = MarchEnd }), @"\s+", " ");
        // R701's 8 March is a weekly off with 04:00 worked. R702's 5 March is a holiday with no
        // punches.
        Assert.Contains(Row("R701", "Ravi Seven", "Logistics", "08/03/2025", "WO", "10:00", "14:00", "04:00", "0", "0", "0"), page);
        Assert.Contains(Row("R702", "Rita Seven", "Logistics", "05/03/2025", "H", "", "", "0", "0", "0", "0"), page);

        // The in/out grid takes its filters from the query string. Tags, &nbsp; and whitespace all
        // become spaces, so the pattern below allows any run of spaces between values.
        page = Regex.Replace(site.Get("Reports/TA_UI_Report_InOut_Grid.aspx?dtFrom=03/01/2025&dtTo=03/31/2025&empid=R702&EmpName=&ParentLevelId=0&EmpCategory=0&EmpType=0&UserGroupName=Admin&GradeLevel=&SwipeCard=&Gender=Both&Designation=0&shft=0"), @"<[^>]+>|&nbsp;|\s+", " ");
        // This grid prints dates month first, so 03/04/2025 is 4 March, unlike the viewers.
        Assert.Matches(@"R702 +Rita Seven +Logistics +03/04/2025 +07:45 +17:30", page);
        Assert.DoesNotContain("R701", page);

        var viewer = Viewer(site, Run(site, "TA_UI_Report_EarlyEntry.aspx", Filter()));
        // The shift starts at 09:00 AM: in at 08:30 is 00:30 early, and in at 07:45 below is 01:15
        // early.
        Assert.Contains(Row("R701", "Ravi Seven", "Logistics", "03/03/2025", "R7 Day", "09:00 AM", "08:30", "00:30"), viewer);
        Assert.Contains(Row("R702", "Rita Seven", "Logistics", "04/03/2025", "R7 Day", "09:00 AM", "07:45", "01:15"), viewer);
        Assert.DoesNotContain("09:05", viewer);   // late, not early
        var shift = Db.Scalar("SELECT max(Shift_Id) FROM TA_Tbl_Shift WHERE Shift_ShortName = 'R7D'").ToString();
        // No viewer is fetched here: the chosen shift id must appear in the viewer address the
        // response carries, between &shft= and the next &.
        Assert.Contains("&shft=" + shift + "&", Run(site, "TA_UI_Report_EarlyEntry.aspx", new(Filter()) { ["ddlShift"] = shift }));   // the shift chosen

        viewer = Viewer(site, Run(site, "TA_UI_Report_DeviatedWorkHours.aspx", Filter("03/03/2025", "03/08/2025")));
        // The last cell is the third less the second: 00:30 − 0 = 00:30 for R701.
        Assert.Contains(Row("R701", "Ravi Seven", "03/03/2025", "09:30", "0", "00:30", "00:30"), viewer);
        // 0 − 00:05 gives −00:05 for R702's late start.
        Assert.Contains(Row("R702", "Rita Seven", "03/03/2025", "07:55", "00:05", "0", "-00:05"), viewer);
        Assert.DoesNotContain("04/03/2025</td><td>0</td>", viewer);   // R701's day without deviation
        // 7 March is a Friday, and the week must end on a Saturday.
        page = Run(site, "TA_UI_Report_DeviatedWorkHours.aspx", Filter("03/03/2025", "03/07/2025"));
        Assert.Contains("alert('Select Saturday in To Date')", page);
        Assert.DoesNotContain("window.open", page);
        // R701's 3 March HrsExtra holds the 00:30 that the deviation row shows.
        Assert.Equal("00:30", Db.Scalar("SELECT HrsExtra FROM TA_Tbl_ProcessedData WHERE Employee_Code_Id = 'R701' AND Date = '2025-03-03'"));
    }

    [PageFact("Reports/TA_UI_Report_PayRoll.aspx")]
    public void R14_Payroll_report_offers_the_processed_month_closures_and_reads_their_payroll()
    {
        using var site = SignIn();
        var page = site.Get("Reports/TA_UI_Report_PayRoll.aspx");
        var id = Db.Scalar("SELECT max(MonthClosure_Id) FROM TA_Tbl_MonthClosure WHERE MonthClosure_Month = 'R7March'").ToString();
        // The option's value is the closure id, read from the database rather than written into
        // the test. Its text is the month name, year and date range.
        Assert.Matches("<option value=\"" + id + "\"[^>]*>R7March 2025 \\(03/01/2025 - 03/31/2025\\)</option>", page);
        page = Run(site, "TA_UI_Report_PayRoll.aspx", new() { ["txtEmployeeId"] = "R70", ["ddlDuration"] = id });
        Assert.Contains("MonthClosureId=" + id, page.Replace("\\u0026", "&"));
        // The viewer's payroll layout comes from the licence's package, which is not had here; the figures it reads:
        Assert.Equal("R701 20.0 05:00,R702 21.5 00:30", Db.Scalar("SELECT string_agg(\"Employee_Id\" || ' ' || \"PresentDays\" || ' ' || \"OTHours\", ',' ORDER BY 1) " +
            "FROM TA_SP_SelectPayrollReport('', '', $1, 'R70', 0, 0, 'Admin', '', '', 0, 0, 'Both', 0)", id));
    }
    /// <summary>
    /// Walks up from the test output folder to the first folder holding Web/Web.csproj and reads
    /// .run/smtp.log there. A missing log reads as empty text, so the mail checks fail instead of
    /// throwing. If no such folder is found, dir is null and the dereference throws.
    /// </summary>
    static string MailLog()
    {
        var dir = new DirectoryInfo(AppContext.BaseDirectory);
        while (dir != null && !File.Exists(Path.Combine(dir.FullName, "Web", "Web.csproj"))) dir = dir.Parent;
        var log = Path.Combine(dir!.FullName, ".run", "smtp.log");
        return File.Exists(log) ? File.ReadAllText(log) : "";
    }

    [PageFact("Reports/TA_UI_Report_LateInGrid.aspx")]
    public void R06_Late_entry_reason_from_the_mail_link_is_stored_and_mailed_to_the_first_approver()
    {
        // Removes R702's earlier trigger rows, so the Status and Reason reads below find the row
        // made in this run.
        Db.Execute("DELETE FROM TA_Tbl_ReasonEmailTrigger t USING TA_Tbl_Employee e WHERE e.Employee_Id = t.Employee_Id AND e.Employee_Code_Id = 'R702'");
        using var site = new SiteClient();
        // The mail's link opens the sign-in page with the employee, report and day; signing in keeps them.
        const string Link = "Index.aspx?EmpID=R702&ReportName=LateEntry&From=03/03/2025&To=03/03/2025";
        site.Get(Link);
        site.PostBack(Link, "btn_Enter", new Dictionary<string, string> { ["txt_UserName"] = "E1002", ["txt_Password"] = "emp@1002" });
        const string Page = "Reports/TA_UI_Report_LateInGrid.aspx";
        // Tags and whitespace become spaces. The grid shows R702's 3 March in at 09:05, 00:05 late
        // against 09:00.
        var page = Regex.Replace(site.Get(Page), @"<[^>]+>|\s+", " ");
        Assert.Matches(@"R702 +Rita Seven +03/03/2025 +09:05 +00:05", page);
        // By now a Pending LateEntry trigger row exists for R702.
        Assert.Equal("Pending", Db.Scalar("SELECT t.Status FROM TA_Tbl_ReasonEmailTrigger t JOIN TA_Tbl_Employee e ON e.Employee_Id = t.Employee_Id WHERE e.Employee_Code_Id = 'R702' AND t.ReportName = 'LateEntry'"));

        // An empty reason is refused with an alert, and nothing is stored, so Reason stays null.
        page = site.PostBack(Page, null, new Dictionary<string, string> { ["__EVENTTARGET"] = Body + "Btn_Late_save", ["__EVENTARGUMENT"] = "", [Body + "TxtReason"] = "" });
        Assert.Contains("alert(' Enter the Reason')", page);
        Assert.Null(Db.Scalar("SELECT t.Reason FROM TA_Tbl_ReasonEmailTrigger t JOIN TA_Tbl_Employee e ON e.Employee_Id = t.Employee_Id WHERE e.Employee_Code_Id = 'R702'"));

        // A saved reason sends the browser on to the dashboard.
        site.PostBack(Page, null, new Dictionary<string, string> { ["__EVENTTARGET"] = Body + "Btn_Late_save", ["__EVENTARGUMENT"] = "", [Body + "TxtReason"] = "r7 bus was late" });
        Assert.EndsWith("/DashBoard.aspx", site.Url);
        // The two approvers differ, so the reason stays Pending with the first approver (R701), who gets the mail.
        Assert.Equal("r7 bus was late Pending", Db.Scalar("SELECT t.Reason || ' ' || t.Status FROM TA_Tbl_ReasonEmailTrigger t JOIN TA_Tbl_Employee e ON e.Employee_Id = t.Employee_Id WHERE e.Employee_Code_Id = 'R702'"));
        // The whole log is read, so the subject and recipient may come from any mail it holds.
        var mail = MailLog();
        Assert.Contains("Late Entry Reason -Pending  | 03/Mar/2025 | R702 - Rita Seven", mail);
        Assert.Contains("r701@r7.example", mail);
    }
}
