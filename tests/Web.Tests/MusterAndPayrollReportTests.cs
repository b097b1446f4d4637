/*
 * Drives the attendance and payroll report pages over HTTP as a signed-in admin and checks what
 * they return. Each test seeds the rows a report reads, through Db or through Processed, which
 * replaces the processed days of R301 and R302. It then posts WebForms events through Run or Press
 * and reads the resulting HTML, the report viewer that the page opens by script (OpenViewer), or
 * an Excel download (Xlsx). Most tests also recount the seeded rows afterwards, so a report that
 * changes what it reads would fail. Most of them end with a bad date range or a blank date, which
 * must show a message and open no viewer.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Web.Tests;

/// <summary>
/// Reports R04, R05, R08-R11 and R14, run by E1002 (Admin) for employees R301/R302
/// (Data/80_raw_data_payroll_reports.sql). Each test writes the processed days, swipes or applications it reads.
/// </summary>
public class MusterAndPayrollReportTests
{
    /// <summary>
    /// Prefix of the controls inside the master page's content placeholder. Run and Press add it,
    /// so "txtFromDate" is posted as "ctl00$BodyContentPH$txtFromDate", the name WebForms expects.
    /// </summary>
    const string Body = "ctl00$BodyContentPH$";

    /// <summary>
    /// Returns a client whose session is signed in as E1002; each test calls it once and disposes
    /// the client with using.
    /// </summary>
    static SiteClient SignIn()
    {
        var site = new SiteClient();
        // The sign-in page is loaded before it is posted back, so the postback follows a shown
        // page. Its fields carry no Body prefix, unlike the report pages posted through Run.
        site.Get("Index.aspx");
        site.PostBack("Index.aspx", "btn_Enter", new Dictionary<string, string> { ["txt_UserName"] = "E1002", ["txt_Password"] = "emp@1002" });
        site.Get("Landing.aspx");   // as the browser goes on after sign-in: sets the report period's default start
        return site;
    }

    /// <summary>
    /// Loads the page fresh, which drops any state from the previous postback, and then posts the
    /// given fields with the event target set to the button. That is how a link button raises its
    /// event, so no button name is sent. Returns the response HTML.
    /// </summary>
    static string Run(SiteClient site, string page, string button, Dictionary<string, string> fields)
    {
        site.Get(page);
        // Only the keys get the prefix; values such as the selected radio's id are sent unchanged.
        var form = fields.ToDictionary(f => Body + f.Key, f => f.Value);
        form["__EVENTTARGET"] = Body + button;
        form["__EVENTARGUMENT"] = "";
        return site.PostBack(page, null, form);
    }

    /// <summary>Presses a link button of the page last shown (its grids kept in view state).</summary>
    static string Press(SiteClient site, string page, string button) =>
        site.PostBack(page, null, new Dictionary<string, string> { ["__EVENTTARGET"] = Body + button, ["__EVENTARGUMENT"] = "" });

    static string OpenViewer(SiteClient site, string html)
    {
        var url = Regex.Match(html, @"window\.open\('([^']*)'").Groups[1].Value.Replace("\\u0026", "&");
        Assert.StartsWith("TA_UI_Report_ReportViewer.aspx?", url);
        return site.Get("Reports/" + url);
    }

    /// <summary>
    /// An xlsx file is a zip of XML parts. This joins the text of every entry under "xl/", sheets
    /// and shared strings alike, so a value can be found wherever the workbook stores it. It reads
    /// the last response, so it must follow the export request directly.
    /// </summary>
    static string Xlsx(SiteClient site)
    {
        using var zip = new System.IO.Compression.ZipArchive(new MemoryStream(site.Response.Content.ReadAsByteArrayAsync().Result));
        return string.Concat(zip.Entries.Where(z => z.FullName.StartsWith("xl/")).Select(z => new StreamReader(z.Open()).ReadToEnd()));
    }

    /// <summary>
    /// February 2025 in month/day/year form. The employee id "R30" brings in both R301 and R302, as
    /// the tests expecting both rows show.
    /// </summary>
    static readonly Dictionary<string, string> Feb = new() { ["txtEmployeeId"] = "R30", ["txtFromDate"] = "02/01/2025", ["txtToDate"] = "02/28/2025" };
    /// <summary>
    /// Later pairs override earlier ones. For example, With(("txtToDate", "")) keeps the February
    /// from-date and id but blanks the to-date.
    /// </summary>
    static Dictionary<string, string> With(params (string k, string v)[] extra)
    {
        // Copies Feb because Feb is a shared static that some tests also post unchanged.
        var d = new Dictionary<string, string>(Feb);
        foreach (var (k, v) in extra) d[k] = v;
        return d;
    }

    /// <summary>Processed days for R301/R302: (code, day of Feb 2025, status, in, out, worked, OT).</summary>
    static void Processed(params (string code, int day, string status, string inT, string outT, string work, string ot)[] rows)
    {
        // Clears both employees' processed days first, so a report sees only the rows the current
        // test passes in.
        Db.Execute("DELETE FROM TA_Tbl_ProcessedData WHERE Employee_Code_Id IN ('R301', 'R302')");
        // Each row is stored under shift R3D. Its status goes into LeaveType and its worked hours
        // into both HrsWork and WorkHrs. The day is zero-padded, so day 3 becomes DATE
        // '2025-02-03'.
        foreach (var r in rows)
            Db.Execute($"INSERT INTO TA_Tbl_ProcessedData (Employee_Code_Id, Date, Shift_Id, InTime, OutTime, HrsWork, HrsOT, LeaveType, WorkHrs) " +
                $"VALUES ('{r.code}', DATE '2025-02-{r.day:00}', (SELECT Shift_Id FROM TA_Tbl_Shift WHERE Shift_ShortName = 'R3D'), '{r.inT}', '{r.outT}', '{r.work}', '{r.ot}', '{r.status}', '{r.work}')");
    }

    [PageFact("Reports/TA_UI_Report_RawData.aspx")]
    public void R05_Raw_data_and_canteen_reports_list_the_swipes_of_the_filters()
    {
        // Six swipes. Two of them must never show: the void 13:05 lunch and the March lunch. Only
        // R301's two swipes on the 3rd are marked processed.
        Db.Execute("DELETE FROM TA_Tbl_RawData WHERE Employee_Code_Id IN ('R301', 'R302')");
        Db.Execute("INSERT INTO TA_Tbl_RawData (Employee_Code_Id, CardNo, PunchDate, PunchTime, PunchType, Terminal_Id, IsProcessed, IsVoid) VALUES " +
            "('R301', 'C-R301', '2025-02-03', '08:55', '', 984, 1, false), ('R301', 'C-R301', '2025-02-03', '12:31', 'Lunch', 983, 1, false), " +
            "('R302', 'C-R302', '2025-02-03', '12:47', 'Lunch', 983, 0, false), ('R302', 'C-R302', '2025-02-04', '19:40', 'Dinner', 983, 0, false), " +
            "('R302', 'C-R302', '2025-02-04', '13:05', 'Lunch', 983, 0, true), ('R301', 'C-R301', '2025-03-03', '12:30', 'Lunch', 983, 0, false)");
        using var site = SignIn();
        const string Raw = "Reports/TA_UI_Report_RawData.aspx";
        // Process type 0 with all devices: every non-void February swipe of both employees.
        var viewer = OpenViewer(site, Run(site, Raw, "btn_View", With(("rblReportType", "0"), ("rblProcessType", "0"), ("ddlDeviceIds", "All"))));
        Assert.Contains("08:55", viewer);
        Assert.Contains("12:47", viewer);
        Assert.Contains("19:40", viewer);
        Assert.DoesNotContain("13:05", viewer);   // void
        Assert.DoesNotContain("03/03/2025", viewer);
        // Only the not yet processed swipes of the canteen terminal.
        viewer = OpenViewer(site, Run(site, Raw, "btn_View", With(("rblReportType", "0"), ("rblProcessType", "2"), ("ddlDeviceIds", "R3T1"))));
        Assert.Contains("12:47", viewer);
        Assert.DoesNotContain("12:31", viewer);
        Assert.DoesNotContain("08:55", viewer);
        // The reports only read the swipes: all six rows are still there.
        Assert.Equal(6L, Db.Scalar("SELECT count(*) FROM TA_Tbl_RawData WHERE Employee_Code_Id IN ('R301', 'R302')"));
        // The Excel export (xls) of both layouts names each swipe's terminal, status and remedy.
        foreach (var type in new[] { "0", "1" })
        {
            // Both report layouts (type 0 and type 1) are exported with the same filters.
            Run(site, Raw, "btn_Export", With(("rblReportType", type), ("rblProcessType", "0"), ("ddlDeviceIds", "All")));
            Assert.Equal("application/vnd.ms-excel", site.Response.Content.Headers.ContentType?.MediaType);
            // Decoding as Latin-1 maps each byte to one character, so the ASCII text can be
            // searched whatever the file's encoding. "(.|\n)*" lets the gaps span lines, and the
            // order Gate, Processed, Canteen, Not Processed is required.
            Assert.Matches("R3 Gate(.|\n)*Processed(.|\n)*R3 Canteen(.|\n)*Not Processed", System.Text.Encoding.Latin1.GetString(site.Response.Content.ReadAsByteArrayAsync().Result));
            Assert.DoesNotContain("</html>", System.Text.Encoding.Latin1.GetString(site.Response.Content.ReadAsByteArrayAsync().Result));   // no page markup after the file
        }
        // A blank to-date is caught on the page: it shows the message and writes no viewer script.
        var page = Run(site, Raw, "btn_View", With(("txtToDate", "")));
        Assert.Contains("Please select To Date", page);
        Assert.DoesNotContain("window.open", page);

        // Canteen: the lunches of both employees, the dinner only with all occasions; the export has the rows.
        const string Canteen = "Reports/TA_UI_Report_CanteenReport.aspx";
        // Shift 0 and occasion 0 mean no filter on either, and report type 0 is the detailed
        // layout.
        page = Run(site, Canteen, "btn_View", With(("ddlShift", "0"), ("ddlOccasionTypes", "0"), ("rbReportType", "0")));
        Assert.Contains("ReportName=CanteenReport", page);
        Assert.Contains("12:47", OpenViewer(site, page));   // the first report type: the detailed swipes
        Run(site, Canteen, "btn_Export", With(("ddlShift", "0"), ("ddlOccasionTypes", "0"), ("rbReportType", "0")));
        // The export is answered from Excel_Export.aspx rather than the canteen page, and the
        // workbook is read from that response.
        Assert.EndsWith("/Reports/Excel_Export.aspx", site.Url);
        var sheet = Xlsx(site);
        Assert.Contains("12:47", sheet);   // the first report type exports the detailed swipes too
        // The occasion summary: per day and occasion
        // the employees and swipes, the void lunch and the March one left out.
        Assert.Matches("(?s)>03/02/2025<.*>Lunch<.*>2<.*>04/02/2025<.*>Dinner<", sheet);
        Assert.DoesNotContain("03/03/2025", sheet);
        // R309 matches neither seeded employee. With nothing to show, the page opens no viewer.
        page = Run(site, Canteen, "btn_View", With(("ddlShift", "0"), ("ddlOccasionTypes", "0"), ("txtEmployeeId", "R309")));
        Assert.DoesNotContain("window.open", page);

        // In/out report: hands the filters on to its grid.
        Run(site, "Reports/TA_UI_Report_InOut.aspx", "btn_View", With(("ddlShift", "0")));
        // The final request URI after the View post shows the in/out page handing its filters to
        // the grid page in the query string.
        Assert.Contains("TA_UI_Report_InOut_Grid.aspx?dtFrom=02/01/2025&dtTo=02/28/2025&empid=R30&shft=0", site.Response.RequestMessage!.RequestUri!.PathAndQuery);
        // Modifying a saved schedule: its filters (as btnSave writes them) fill the boxes again.
        site.Get("Reports/TA_UI_Report_InOut.aspx?ScheduleId=1");
        // The saved filters are a comma-separated list of "@name=value" pairs in a hidden field,
        // posted with the IDTest1 button. The "%" in the employee name comes back as a space in
        // the text box.
        page = site.PostBack("Reports/TA_UI_Report_InOut.aspx?ScheduleId=1", Body + "IDTest1", new Dictionary<string, string> { [Body + "hdnReportFilters"] =
            "@fromDate1= Duration_From ,@ToDate1= Duration_To ,@empId=R301,@EmployeeName=Rita%Thorne,@LevelID=0,@EmployeeCategory=0,@EmployeeType=0,@UserGroupName=Admin,@GradeLevel=,@EmpSwipeCard=,@ParentId=0,@DesignationID=0,@Gender=Both,@EmpAutoId=" });
        Assert.Contains("value=\"Rita Thorne\"", page);
    }

    [PageFact("Reports/TA_UI_Report_TotalDays.aspx")]
    public void R04_Total_days_report_counts_the_days_worked_with_or_without_on_duty()
    {
        // R301 has two present days and one on-duty day; R302 has one present, one absent and one
        // on-duty day.
        Processed(("R301", 3, "P", "09:00", "18:00", "9:00", "0"), ("R301", 4, "P", "09:00", "18:00", "9:00", "0"), ("R301", 5, "OD", "0", "0", "0", "0"),
            ("R302", 3, "P", "09:00", "18:00", "9:00", "0"), ("R302", 4, "A", "0", "0", "0", "0"), ("R302", 5, "OD", "0", "0", "0", "0"));
        using var site = SignIn();
        const string Total = "Reports/TA_UI_Report_TotalDays.aspx";
        // Including on duty: R301 gives 2 present + 1 on duty = 3, and R302 gives 1 + 1 = 2. Both
        // reach the two days asked for.
        var viewer = OpenViewer(site, Run(site, Total, "btn_View", With(("txtNoOfDays", "2"), ("rbtnIncludingOD", "rbtnIncludingOD"))));
        Assert.Matches("R301</td><td>Rita Thorne</td>(<td>[^<]*</td>){2}<td>2</td><td>1</td><td>3</td>", viewer);
        Assert.Matches("R302</td><td>Raj Tandon</td>(<td>[^<]*</td>){2}<td>1</td><td>1</td><td>2</td>", viewer);
        // Excluding on duty: R301 keeps its 2 present days, while R302's single present day falls
        // short of two, so R302 is left out entirely.
        viewer = OpenViewer(site, Run(site, Total, "btn_View", With(("txtNoOfDays", "2"), ("rbtnExcludingOD", "rbtnExcludingOD"))));
        Assert.Matches("R301</td><td>Rita Thorne</td>(<td>[^<]*</td>){4}<td>2</td>", viewer);
        Assert.DoesNotContain("R302", viewer);
        // The report leaves the statuses it counts unchanged.
        Assert.Equal(2L, Db.Scalar("SELECT count(*) FROM TA_Tbl_ProcessedData WHERE Employee_Code_Id = 'R301' AND LeaveType = 'P'"));
        var page = Run(site, Total, "btn_View", With(("txtFromDate", "")));
        Assert.Contains("Please select From Date", page);
        Assert.DoesNotContain("window.open", page);
    }

    [PageFact("Reports/TA_UI_Report_OnDutyEntry.aspx")]
    public void R11_On_duty_entry_report_lists_the_requests_of_the_period_and_status()
    {
        // Four requests: an approved one from the 10th to the 12th, a pending one on the 20th, an
        // approved one in March (outside the period) and a deleted one (IsDeleted 1).
        Db.Execute("DELETE FROM TA_Tbl_OnDuty WHERE EmployeeId IN ('R301', 'R302')");
        Db.Execute("INSERT INTO TA_Tbl_OnDuty (EmployeeId, FromDate, ToDate, Reason, Status, IsDeleted) VALUES " +
            "('R301', '2025-02-10', '2025-02-12', 'r3 client visit', 'Approved', 0), ('R302', '2025-02-20', '2025-02-20', 'r3 site audit', 'Pending', 0), " +
            "('R302', '2025-03-02', '2025-03-02', 'r3 march trip', 'Approved', 0), ('R301', '2025-02-14', '2025-02-14', 'r3 withdrawn', 'Approved', 1)");
        using var site = SignIn();
        const string OnDuty = "Reports/TA_UI_Report_OnDutyEntry.aspx";
        var viewer = OpenViewer(site, Run(site, OnDuty, "btn_View", With(("ddlManualEntryStatus", "All"))));
        Assert.Matches("r3 client visit", viewer);
        // Dates are shown day/month/year with empty time cells. The day count is inclusive: 10th
        // to 12th gives 3.
        Assert.Matches("<td>10/02/2025</td><td></td><td>12/02/2025</td><td></td><td>3</td>", viewer);
        Assert.Contains("r3 site audit", viewer);
        Assert.DoesNotContain("r3 march trip", viewer);
        Assert.DoesNotContain("r3 withdrawn", viewer);
        viewer = OpenViewer(site, Run(site, OnDuty, "btn_View", With(("ddlManualEntryStatus", "Pending"))));
        Assert.Contains("r3 site audit", viewer);
        Assert.DoesNotContain("r3 client visit", viewer);
        // All four requests, the excluded ones too, are still stored.
        Assert.Equal(4L, Db.Scalar("SELECT count(*) FROM TA_Tbl_OnDuty WHERE Reason LIKE 'r3 %'"));
        var page = Run(site, OnDuty, "btn_View", With(("txtToDate", "")));
        Assert.Contains("Please select To Date", page);
        Assert.DoesNotContain("window.open", page);
    }

    [PageFact("Reports/TA_UI_Report_LeaveApplication_Angler.aspx")]
    public void R10_Leave_report_Angler_lists_the_leave_of_the_statuses_and_the_unplanned_only_when_asked()
    {
        // Leave rows are keyed by the internal Employee_Id, so the codes are resolved through
        // TA_Tbl_Employee.
        Db.Execute("DELETE FROM TA_Tbl_LeaveApplication WHERE Employee_Id IN (SELECT Employee_Id FROM TA_Tbl_Employee WHERE Employee_Code_Id IN ('R301', 'R302'))");
        // The VALUES list is joined on the code to get each Employee_Id, and its text is cast to
        // date and timestamp. The last column is the application date. The wedding leave was
        // applied for before it began, the fever leave a day after, and the errand leave on the
        // day itself, still pending.
        Db.Execute("INSERT INTO TA_Tbl_LeaveApplication (Employee_Id, LeaveType_Id, Leave_FromDate, Leave_ToDate, NumberOfDays, Reason, Status, LeaveApplication_LeaveApplicationDate) " +
            "SELECT e.Employee_Id, (SELECT LeaveType_Id FROM TA_Tbl_LeaveType WHERE LeaveType = 'R3 Casual'), v.f::date, v.t::date, v.n, v.r, v.s, v.a::timestamp " +
            "FROM TA_Tbl_Employee e JOIN (VALUES ('R301', '2025-02-10', '2025-02-11', 2, 'r3 wedding', 'Approved', '2025-01-20'), " +
            "('R302', '2025-02-17', '2025-02-17', 1, 'r3 fever', 'Approved', '2025-02-18'), ('R302', '2025-02-24', '2025-02-24', 1, 'r3 errand', 'Pending', '2025-02-24')) " +
            "v(c, f, t, n, r, s, a) ON v.c = e.Employee_Code_Id");
        using var site = SignIn();
        const string Leave = "Reports/TA_UI_Report_LeaveApplication_Angler.aspx";
        var viewer = OpenViewer(site, Run(site, Leave, "btn_View", With(("ddlLeaveType", "All"), ("ddlLeaveStatus", "All"))));
        Assert.Contains("r3 wedding", viewer);
        Assert.Contains("r3 fever", viewer);
        Assert.Contains("r3 errand", viewer);
        // The radio group "Planned" is posted with its chosen radio's id. Approved and unplanned
        // together leave only the fever leave, since the wedding leave was applied for in advance
        // and the errand leave is pending.
        viewer = OpenViewer(site, Run(site, Leave, "btn_View", With(("ddlLeaveType", "All"), ("ddlLeaveStatus", "Approved"), ("Planned", "rdoUnplanned"))));
        Assert.Contains("<td>WOI</td>", viewer);
        Assert.Contains("r3 fever", viewer);
        Assert.DoesNotContain("r3 wedding", viewer);
        Assert.DoesNotContain("r3 errand", viewer);
        Assert.Equal(3L, Db.Scalar("SELECT count(*) FROM TA_Tbl_LeaveApplication WHERE Reason LIKE 'r3 %'"));
        var page = Run(site, Leave, "btn_View", With(("txtFromDate", "")));
        Assert.Contains("Please select From Date", page);
        Assert.DoesNotContain("window.open", page);
    }

    [PageFact("Reports/TA_UI_Report_DeviationReport.aspx")]
    public void R08_Deviation_report_shows_the_days_worked_off_the_shift_hours()
    {
        // Against R3D's 09:00–18:00, R301 keeps the shift on the 3rd and leaves at 16:30 on the
        // 4th. R302 works longer on the 3rd and is absent on the 4th.
        Processed(("R301", 3, "P", "09:00", "18:00", "9:00", "0"), ("R301", 4, "P", "09:00", "16:30", "7:30", "0"),
            ("R302", 3, "P", "08:45", "19:00", "10:15", "1:15"), ("R302", 4, "A", "0", "0", "0", "0"));
        using var site = SignIn();
        const string Deviation = "Reports/TA_UI_Report_DeviationReport.aspx";
        // The grid link fills the rows on the page itself, not in the viewer.
        var page = Run(site, Deviation, "lnkbtnGrid", Feb);
        // The deviation is worked minus expected: 7:30 − 9:00 = −1:30.
        Assert.Matches("R301</td><td>Rita Thorne</td><td>04/02/2025</td><td>R3D</td><td>09:00</td><td>16:30</td><td>9:00</td><td>7:30</td><td>-1:30</td>", page);
        Assert.Matches("R302</td><td>Raj Tandon</td><td>03/02/2025</td>(<td>[^<]*</td>){4}<td>10:15</td><td>1:15</td>", page);
        Assert.DoesNotContain("<td>03/02/2025</td><td>R3D</td><td>09:00</td><td>18:00</td>", page);   // on the shift's hours
        Assert.DoesNotContain("<td>0:00</td>", page);                                                   // the absent day
        Assert.Equal(4L, Db.Scalar("SELECT count(*) FROM TA_Tbl_ProcessedData WHERE Employee_Code_Id IN ('R301', 'R302')"));
        // January 1 to February 28 is 59 days, more than the 31 allowed, so the grid stays empty.
        page = Run(site, Deviation, "lnkbtnGrid", With(("txtFromDate", "01/01/2025")));
        Assert.Contains("Selected Date range should not exceed 31 Days", page);
        Assert.DoesNotContain("Rita Thorne</td>", page);
    }

    [PageFact("Reports/TA_UI_Report_OverTimeMuster.aspx")]
    public void R09_Overtime_muster_shows_each_days_hours_and_overtime_with_totals()
    {
        // R302 has nothing on the 4th, so its cell for that day stays blank.
        Processed(("R301", 3, "P", "09:00", "19:30", "10:30", "1:30"), ("R301", 4, "P", "09:00", "18:45", "9:45", "0:45"),
            ("R302", 3, "P", "09:00", "18:00", "9:00", "0"), ("R302", 5, "P", "09:00", "20:00", "11:00", "2:00"));
        using var site = SignIn();
        const string Muster = "Reports/TA_UI_Report_OverTimeMuster.aspx";
        // Only the week from 3 to 9 February is asked for.
        var page = Run(site, Muster, "lnkbtnGrid", With(("txtFromDate", "02/03/2025"), ("txtToDate", "02/09/2025")));
        // Work hours grid, then the overtime grid; the day columns are captioned with the dates.
        Assert.Matches("(?s)R301</td><td>Rita Thorne</td><td>10:30</td><td>9:45</td><td></td>.*<td>20:15</td>.*R302</td><td>Raj Tandon</td><td>9:00</td><td></td><td>11:00</td>", page);
        // Three day cells and 28 blanks make 31 day columns, even though the range is seven days.
        // The overtime total is 1:30 + 0:45 = 2:15.
        Assert.Matches("(?s)Over time Report.*R301</td><td>Rita Thorne</td><td>1:30</td><td>0:45</td><td></td>(<td></td>){28}<td>2:15</td>", page);
        // The captions run from the range's first day (03/02) to its last (09/02).
        Assert.Contains("03/02", page);
        Assert.Contains("09/02", page);
        // Press posts back the grid page just shown instead of reloading it, so the export works
        // from the rows kept in view state.
        Press(site, Muster, "lnkbtnExportExcel1");
        var sheet = Xlsx(site);
        Assert.Contains("2:15", sheet);
        Assert.Contains("Raj Tandon", sheet);
        // This is checked on a separate run: a 59-day range loads no rows.
        var page2 = Run(site, Muster, "lnkbtnGrid", With(("txtFromDate", "01/01/2025")));
        Assert.Contains("Selected Date range should not exceed 31 Days", page2);
        Assert.DoesNotContain("Rita Thorne</td>", page2);
    }

    [PageFact("Reports/TA_UI_Report_EmployeeInOut.aspx")]
    public void R05_Muster_roll_counts_the_days_by_status_and_lists_each_days_in_and_out()
    {
        // Statuses include leave (L), week off (WO) and absent (A).
        Processed(("R301", 3, "P", "09:00", "19:30", "10:30", "1:30"), ("R301", 4, "L", "0", "0", "0", "0"), ("R301", 9, "WO", "0", "0", "0", "0"),
            ("R302", 3, "P", "09:10", "18:00", "8:50", "0"), ("R302", 4, "P", "09:00", "18:00", "9:00", "0"), ("R302", 5, "A", "0", "0", "0", "0"));
        using var site = SignIn();
        const string Muster = "Reports/TA_UI_Report_EmployeeInOut.aspx";
        var page = Run(site, Muster, "lnkbtnGrid", With(("rbReportType", "0"), ("txtFromDate", "02/03/2025"), ("txtToDate", "02/09/2025")));
        // Each day's status (from the 3rd), then the days present, absent, off, holiday, leave, on duty, the hours and overtime.
        Assert.Matches("R301</td><td>Rita Thorne</td><td>P</td><td>L</td>(<td></td>){4}<td>WO</td>(<td></td>){24}<td>1</td><td>0</td><td>1</td><td>0</td><td>1</td><td>0</td><td>10:30</td><td>1:30</td>", page);
        // R302's hours are 8:50 + 9:00 = 17:50, with no overtime.
        Assert.Matches("R302</td><td>Raj Tandon</td><td>P</td><td>P</td><td>A</td>(<td></td>){28}<td>2</td><td>1</td>(<td>0</td>){4}<td>17:50</td><td>0:00</td>", page);
        Assert.Contains("09/02", page);
        // Report type 1 lists times instead of statuses. Starting on the 4th leaves R302's 09:10
        // in-time of the 3rd out of range.
        page = Run(site, Muster, "lnkbtnGrid", With(("rbReportType", "1"), ("txtFromDate", "02/04/2025"), ("txtToDate", "02/09/2025")));
        // A single in-time on the 4th fills the first cell; the label "In" follows the 31 day
        // cells.
        Assert.Matches("R302</td><td>Raj Tandon</td><td>09:00</td>(<td></td>){30}<td>In</td>", page);
        // In the worked row, the absent 5th shows 0:00 rather than a blank, and the total after
        // "Worked" is 9:00.
        Assert.Matches("R302</td><td>Raj Tandon</td><td>9:00</td><td>0:00</td>(<td></td>){29}<td>Worked</td><td>9:00</td>", page);
        Assert.DoesNotContain("09:10", page);
        // The report window: the summary through the viewer.
        var viewer = OpenViewer(site, Run(site, Muster, "btn_View", With(("rbReportType", "0"), ("txtFromDate", "02/03/2025"), ("txtToDate", "02/09/2025"))));
        Assert.Contains("<td>17:50</td>", viewer);
        Assert.Equal(6L, Db.Scalar("SELECT count(*) FROM TA_Tbl_ProcessedData WHERE Employee_Code_Id IN ('R301', 'R302')"));
        // Three days after today, in the month/day/year form the page reads, so the from-date is
        // always in the future.
        var ahead = DateTime.Today.AddDays(3).ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture);
        page = Run(site, Muster, "btn_View", With(("rbReportType", "0"), ("txtFromDate", ahead), ("txtToDate", ahead)));
        Assert.Contains("Enter valid From Date", page);
        Assert.DoesNotContain("window.open", page);
    }

    [PageFact("Reports/TA_UI_Report_PayrollGridReport.aspx")]
    public void R14_Payroll_grid_over_more_than_31_days_loads_no_rows()
    {
        // January 1 to February 28 again, over the 31-day limit.
        using var site = SignIn();
        var page = Run(site, "Reports/TA_UI_Report_PayrollGridReport.aspx", "lnkbtnGrid", With(("txtFromDate", "01/01/2025")));
        Assert.Contains("Selected Date range should not exceed 31 Days", page);
        Assert.DoesNotContain("R301</td>", page);
    }

    [PageFact("Reports/TA_UI_Report_PayrollGridReport.aspx")]
    public void R14_Payroll_grid_computes_the_earnings_and_deductions_of_the_days_paid_and_saves_the_payslips()
    {
        // R301 is absent on the 5th. R302's on-duty and leave days are paid, so R302 earns the
        // full month.
        Processed(("R301", 3, "P", "09:00", "18:00", "9:00", "0"), ("R301", 4, "P", "09:00", "19:00", "10:00", "1:00"), ("R301", 5, "A", "0", "0", "0", "0"),
            ("R301", 9, "WO", "0", "0", "0", "0"), ("R302", 3, "P", "09:00", "18:00", "9:00", "0"), ("R302", 4, "OD", "0", "0", "0", "0"), ("R302", 5, "L", "0", "0", "0", "0"));
        // The company's allowances: DA 10 %, HRA 20 %, medical 1250 a month, no children's education allowance.
        Db.Execute("INSERT INTO TA_Tbl_PayrollConfigSetting (CompanyId, D_Allowance, HRA_NonMetro, HRA_Metro, isMedicalflag, MedicalAmount, MedicalPercent, isCEAflag, CEAAmount, CEAPercentage) " +
            "VALUES (101, 10, 20, 30, 1, 1250, 0, 0, 0, 0) ON CONFLICT (CompanyId) DO UPDATE SET D_Allowance = 10, HRA_NonMetro = 20, isMedicalflag = 1, MedicalAmount = 1250, isCEAflag = 0, CEAPercentage = 0");
        // Deleted before inserting as well as afterwards, so an aborted earlier run leaves no
        // second loan.
        Db.Execute("DELETE FROM TA_Tbl_LoanDetails WHERE Loan_Description = 'r3 loan'");
        // Cleared so that saving writes fresh payslips, and the NetSalary queries below each find
        // a single row.
        Db.Execute("DELETE FROM TA_Tbl_PayslipReport WHERE Employee_Code_Id IN ('R301', 'R302')");
        // R302's loan, whose 1500 monthly deduction appears among the deductions.
        Db.Execute("INSERT INTO TA_Tbl_LoanDetails (Employee_Id, Loan_Amount, Total_DeductionMonth, Deduction_StartMonth, Monthly_DeductAmount, Loan_Description, Loan_BalanceAmount) " +
            "SELECT Employee_Id, 9000, 6, DATE '2025-01-01', 1500, 'r3 loan', 6000 FROM TA_Tbl_Employee WHERE Employee_Code_Id = 'R302'");
        // Removed afterwards: the loan pages' test counts every loan.
        try {
        using var site = SignIn();
        const string Grid = "Reports/TA_UI_Report_PayrollGridReport.aspx";
        // R301's figures are rounded after pro-rating 27 paid days of 28: 40250 × 27/28 = 38812.5
        // gives 38813, and 30000 × 27/28 = 28928.6 gives 28929. R302's gross of 27250 matches a
        // basic of 20000 + 2000 + 4000 + 1250. Its deductions add up as 2400 + 273 + 1500 + 1417 +
        // 200 = 5790, and 27250 − 5790 = 21460.
        var page = Run(site, Grid, "lnkbtnGrid", Feb);
        // R301: basic 30000 + DA 3000 + HRA 6000 + medical 1250 = 40250 for 28 days, one absent: earned 38813; PF 12 % of the
        // earned basic 28929 = 3471, TDS 5.2 % = 2018, professional tax 200: deductions 5689, net 33124.
        Assert.Matches("R301</td><td>Rita Thorne</td><td>28</td><td>2</td><td>1</td><td>0</td><td>1</td><td>1:00</td><td>40250</td><td>30000</td><td>3000</td><td>6000</td><td>1250</td><td>0</td><td>38813</td>" +
            "(?s).*?<td>3471</td><td>0</td>.*?<td>2018</td><td>200</td>.*?5689.*?38813.*?<td>33124</td>", page);
        // R302 (on duty paid, leave not a loss of pay, ESI eligible, a loan): 27250 earned; PF 2400, ESI 273, loan 1500, TDS 1417, tax 200.
        Assert.Matches("R302</td><td>Raj Tandon</td><td>28</td><td>2</td><td>0</td><td>1</td><td>0</td>(?s).*?<td>27250</td>.*?<td>2400</td><td>273</td>.*?1500.*?<td>1417</td><td>200</td>.*?5790.*?<td>21460</td>", page);
        // Saving posts back the grid just shown, so the payslips come from the rows computed
        // above.
        Assert.Contains("alert('My Payslip posted successfully')", Press(site, Grid, "btnSave"));
        // Payslips are found by month name and year text, not by a date.
        Assert.Equal(21460L, Db.Scalar("SELECT NetSalary FROM TA_Tbl_PayslipReport WHERE Employee_Code_Id = 'R302' AND PayslipMonth = 'February' AND PayslipYear = '2025'"));
        Assert.Equal(33124L, Db.Scalar("SELECT NetSalary FROM TA_Tbl_PayslipReport WHERE Employee_Code_Id = 'R301' AND PayslipMonth = 'February' AND PayslipYear = '2025'"));
        // The payslips of the period in the viewer.
        Assert.Matches("R301(.|\n)*Rita Thorne(.|\n)*33124(.|\n)*R302(.|\n)*Raj Tandon(.|\n)*21460", OpenViewer(site, Run(site, Grid, "btn_View", Feb)));
        // A blank from-date opens no viewer here either.
        page = Run(site, Grid, "btn_View", With(("txtFromDate", "")));
        Assert.Contains("Please select From Date", page);
        Assert.DoesNotContain("window.open", page);

        // The payroll export report loads the period's muster (its code shows no grid rows).
        Run(site, "Reports/TA_UI_PayRoll_Report.aspx", "lnkbtnGrid", With(("txtFromDate", "02/03/2025"), ("txtToDate", "02/09/2025")));
        // The grid link keeps the browser on the payroll export page instead of redirecting.
        Assert.EndsWith("/Reports/TA_UI_PayRoll_Report.aspx", site.Url);
        // Both posts use the same week.
        Run(site, "Reports/TA_UI_PayRoll_Report.aspx", "btn_Export", With(("txtFromDate", "02/03/2025"), ("txtToDate", "02/09/2025")));
        Assert.Equal("application/vnd.ms-excel", site.Response.Content.Headers.ContentType?.MediaType);
        }
        finally { Db.Execute("DELETE FROM TA_Tbl_LoanDetails WHERE Loan_Description = 'r3 loan'"); }
    }
}
