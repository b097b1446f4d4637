/*
 * Signs in as an administrator, loads each report page and compares the text of named controls
 * with expected id=text pairs, then checks that the export, clear, Save and Back controls render
 * only in the right state. A second test seeds processed attendance rows, binds the muster roll
 * grid and follows its Excel and PDF links. Control ids are built from the prefixes in C (rendered
 * ids) and P (posted names), so both tests depend on the master page keeping those prefixes. The
 * seeded rows are removed in a finally block, so a failed assertion leaves no data behind.
 */
using Xunit;

namespace Web.Tests;

/// <summary>
/// The report pages of R04-R08, R10 and R13-R15: the grid links, report-type radios and the schedule's
/// Save/Back show their text, the export links stand hidden until a grid is bound, and the muster roll (R05) exports
/// its grid from the Excel and PDF links (employees R301/R302 of Data/80_raw_data_payroll_reports.sql).
/// </summary>
public class ReportTextsTests
{
    /// <summary>
    /// C is the client-id prefix used to find controls in the rendered HTML, and P is the name
    /// prefix under which form fields are posted back; the two differ only in the separator.
    /// </summary>
    const string C = "ctl00_BodyContentPH_", P = "ctl00$BodyContentPH$";

    [PageFact("Reports/TA_UI_Report_EmployeeInOut.aspx")]
    public void R04_R15_report_links_and_radios_show_their_text_and_Save_and_Back_only_for_the_schedule()
    {
        using var site = SystemSettingsTests.SignIn("admin", "admin@123");
        // Each entry pairs a page suffix with "id=text" pairs separated by '|'. The loop rebuilds
        // the same string from the page, so one Assert.Equal shows every mismatch on a page at
        // once.
        foreach (var (page, texts) in new[] {
            ("Report_EmployeeInOut", "lnkbtnGrid=Grid"), ("Report_PayrollGridReport", "lnkbtnGrid=Grid|btn_Export=Export to Excel"),
            ("PayRoll_Report", "lnkbtnGrid=Grid"), ("Report_LeaveAnalysis", "btnSave=Save"),
            ("Report_EarlyEntry", "rbtNormalReport=Normal Report|rbtGraphReport=Graph Report"), ("Report_EarlyOutInstance", "rbtNormalReport=Normal Report"),
            ("Report_LessHoursWorked", "rbtNormalReport=Normal Report|rbtGraphReport=Graph Report"),
            ("Report_RawData", "rbtNormalReport=Normal Report|rbtGraphReport=Graph Report"),
            ("Report_TimeSheet", "rbtNormalReport=Normal Report|rbtGraphReport=Graph Report"),
            ("Report_WeeklyWorkHours", "rbtNormalReport=Normal Report|rbtGraphReport=Graph Report"),
            ("Report_YearClosure", "rbtNormalReport=Normal Report|rbtGraphReport=Graph Report"),
            ("Report_LeaveApplication_Angler", "rbtNormalReport=Normal Report|rdoall=All|rdoUnplanned=Unplanned"),
            ("Report_Summary", "rbtnDetails=Employee In Out Details|rbtnSummary=Employee In Out Summary"),
            ("Report_WeeklyWorkHours_Angler", "rbtnSummaryReport=Employee In Out Summary|rbtnDetailedReport=Employee In Out Details"),
            ("Report_DeviatedWorkHours", "rbtnDeviation=Deviation"), ("Report_Employee", "chkboxRemind_PassVisa=Passport / Visa Reminder Config") })
        {
            var html = site.Get("Reports/TA_UI_" + page + ".aspx");
            // Keeps only the ids from the expected string and rebuilds "id=actual text". For
            // example, "lnkbtnGrid=Grid" becomes "lnkbtnGrid=" plus whatever ControlText finds, so
            // a missing control shows up as an empty text in the diff.
            var shown = texts.Split('|').Select(t => t.Split('=')[0]).Select(id => id + "=" + ControlText(html, C + id));
            // Prefixing both sides with the page name makes the failure message say which page
            // differed.
            Assert.Equal(page + ": " + texts, page + ": " + string.Join("|", shown));
        }
        // The export and clear links wait for the grid.
        foreach (var page in new[] { "Report_EmployeeInOut", "Report_LabourMonthlyAttendance" })
        {
            var html = site.Get("Reports/TA_UI_" + page + ".aspx");
            // On a plain GET no grid is bound, so each of these links is expected to be absent,
            // with ControlText giving null.
            foreach (var link in new[] { "lnktbnexcel", "lnkbtnpdf", "lnbtnClear" })
                Assert.Null(ControlText(html, C + link));
        }
        // These two pages show Save and Back only when opened with Source=Email; the plain URL
        // must render neither.
        foreach (var page in new[] { "LeavePermissionDailyReport", "Report_FirstInPunchDifference" })
        {
            var html = site.Get("Reports/TA_UI_" + page + ".aspx");
            Assert.Null(ControlText(html, C + "btnSave"));
            Assert.Null(ControlText(html, C + "btnBack"));
            html = site.Get("Reports/TA_UI_" + page + ".aspx?Source=Email");
            // Joining both texts with a space checks both buttons in one assertion.
            Assert.Equal("Save Back", ControlText(html, C + "btnSave") + " " + ControlText(html, C + "btnBack"));
        }
    }

    [PageFact("Reports/TA_UI_Report_EmployeeInOut.aspx")]
    public void R05_Muster_roll_grid_link_shows_the_employees_and_its_Excel_and_PDF_links_answer_files()
    {
        const string Muster = "Reports/TA_UI_Report_EmployeeInOut.aspx";
        // Clears rows left by an earlier run, so the insert below does not add a second day for
        // the same employees.
        Db.Execute("DELETE FROM TA_Tbl_ProcessedData WHERE Employee_Code_Id IN ('R301', 'R302')");
        // Inserts one present day ('P', 09:00 to 18:00, nine hours) for each employee, both on the
        // shift found by its short name; unnest yields one row per code.
        Db.Execute("INSERT INTO TA_Tbl_ProcessedData (Employee_Code_Id, Date, Shift_Id, InTime, OutTime, HrsWork, HrsOT, LeaveType, WorkHrs) " +
            "SELECT c, DATE '2025-02-03', (SELECT Shift_Id FROM TA_Tbl_Shift WHERE Shift_ShortName = 'R3D'), '09:00', '18:00', '9:00', '0', 'P', '9:00' FROM unnest(ARRAY['R301', 'R302']) c");
        try
        {
            using var site = SystemSettingsTests.SignIn("admin", "admin@123");
            // Reloads the page and presses the grid link with the employee-id prefix "R30", which
            // matches both seeded codes, and a date range around the seeded day. It is called
            // again before the PDF link, so that press starts from a freshly bound grid.
            string Grid()
            {
                site.Get(Muster);
                return ReportLinksTests.Press(site, Muster, "lnkbtnGrid", new() { [P + "txtEmployeeId"] = "R30", [P + "txtFromDate"] = "02/03/2025", [P + "txtToDate"] = "02/09/2025" });
            }
            string Press(string link) => ReportLinksTests.Press(site, Muster, link);
            var page = Grid();
            // Matches each row as adjacent cells (code, name, leave type), so a change in the
            // column order fails here.
            Assert.Contains("R301</td><td>Rita Thorne</td><td>P</td>", page);
            Assert.Contains("R302</td><td>Raj Tandon</td><td>P</td>", page);
            // Once the grid is bound, both export links render with their texts.
            Assert.Equal("Excel PDF", ControlText(page, C + "lnktbnexcel") + " " + ControlText(page, C + "lnkbtnpdf"));
            Press("lnktbnexcel");
            // Reads the Excel response as a zip archive (the xlsx format) and concatenates every
            // entry as text, so the name is found whether it sits in a sheet or in the shared
            // strings.
            using (var zip = new System.IO.Compression.ZipArchive(new MemoryStream(site.Response.Content.ReadAsByteArrayAsync().Result)))
                Assert.Contains("Raj Tandon", string.Concat(zip.Entries.Select(z => new StreamReader(z.Open()).ReadToEnd())));
            Grid();
            // A PDF body begins with the "%PDF" signature; Press returns the response text.
            Assert.StartsWith("%PDF", Press("lnkbtnpdf"));
        }
        finally { Db.Execute("DELETE FROM TA_Tbl_ProcessedData WHERE Employee_Code_Id IN ('R301', 'R302')"); }
    }
}
