using System.Text.RegularExpressions;
using Xunit;

namespace Web.Tests;

/// <summary>
/// Analysis report (D04). Data/85_charts.sql holds departments CH Alpha (CH01, CH02) and CH Beta
/// (CH03-CH05) of CH Company, shift CHS from 09:00 and processed days of the current year.
/// </summary>
public class ChartsTests
{
    const string Body = "ctl00$BodyContentPH$", Page = "Reports/TA_UI_Report_AnalysisReport.aspx";
    static readonly int Year = DateTime.Today.Year;

    static SiteClient SignIn(string user, string password)
    {
        var site = new SiteClient();
        site.Get("Index.aspx");
        site.PostBack("Index.aspx", "btn_Enter", new Dictionary<string, string> { ["txt_UserName"] = user, ["txt_Password"] = password });
        return site;
    }

    static string Hidden(SiteClient site, string id) => site.Value(Body + id) ?? "";

    /// <summary>The figure the hidden field list gives the department (names in HdnDepartmentName).</summary>
    static string Of(SiteClient site, string values, string department)
    {
        var names = Hidden(site, "HdnDepartmentName").Split(',');
        return Hidden(site, values).Split(',')[Array.IndexOf(names, department)];
    }

    static string Post(SiteClient site, string button, Dictionary<string, string> fields) =>
        site.PostBack(Page, Body + button, fields.ToDictionary(f => Body + f.Key, f => f.Value));

    [PageFact(Page)]
    public void D04_Departments_and_check_in_buckets_of_the_processed_days()
    {
        using var site = SignIn("admin", "admin@123");
        site.Get(Page);
        string day = "12-Jan-" + Year, company = "8500";

        // Present per department on the day, and present share of January (present / processed days).
        Post(site, "btnAttendanceSearch", new() { ["txtAttednaceFromDt"] = day, ["ddlCompany"] = company });
        Assert.Equal("2", Of(site, "HdnDepartmentDaily", "CH Alpha"));
        Assert.Equal("1", Of(site, "HdnDepartmentDaily", "CH Beta"));
        Post(site, "btnAttendanceSearch", new() { ["txtAttednaceFromDt"] = day, ["ddlCompany"] = "101" });   // another company: none of CH Company's
        Assert.DoesNotContain("CH Alpha", Hidden(site, "HdnDepartmentName"));
        Post(site, "btnAttendanceSearch", new() { ["txtAttednaceFromDt"] = "Jan-" + Year, ["AttType"] = "rbtn_Monthly", ["ddlCompany"] = company });
        Assert.Equal("75.00", Of(site, "HdnDeparmentMonth", "CH Alpha"));
        Assert.Equal("66.67", Of(site, "HdnDeparmentMonth", "CH Beta"));

        // Absent share of the company's departments: the day, then its month.
        Post(site, "btnAbsentSearch", new() { ["txtAbsentFromDt"] = day, ["ddlAbsentCompany"] = company });
        Assert.Equal("0.00", Of(site, "HdnDepartmentDaily", "CH Alpha"));
        Assert.Equal("33.33", Of(site, "HdnDepartmentDaily", "CH Beta"));
        Post(site, "btnAbsentSearch", new() { ["txtAbsentFromDt"] = day, ["ddlAbsentCompany"] = company, ["AbsType"] = "rbtnMonthly1" });
        Assert.Equal("16.67", Of(site, "HdnDepartmentDaily", "CH Beta"));
        Assert.Equal(2L, Db.Scalar($"SELECT count(*) FROM TA_Tbl_ProcessedData WHERE Employee_Code_Id IN ('CH01', 'CH02') AND Date = '{Year}-01-12' AND LeaveType = 'P'"));

        // Check-in buckets of shift CHS on the day in steps of 2 and of 1 hour.
        var shift = Db.Scalar("SELECT Shift_Id FROM TA_Tbl_Shift WHERE Shift_ShortName = 'CHS'").ToString();
        foreach (var (hours, expected) in new[] { ("2", "1 2 0 0 1 11:00"), ("1", "1 1 1 0 1 10:00") })
        {
            Post(site, "btnShiftChart", new() { ["ddlShiftName"] = shift, ["txtlateandEarly"] = day, ["ddlShiftHours"] = hours });
            Assert.Equal(expected, string.Join(" ", new[] { "HdnBefore", "HdnBetween1", "HdnBetween2", "hdnLateBeyondlimit", "HdnLeaveEmployees", "HdnCheckINCountBetween1" }
                .Select(h => Hidden(site, h))));
        }

        // A check-in chart without a date is refused.
        var html = Post(site, "btnShiftChart", new() { ["ddlShiftName"] = shift, ["txtlateandEarly"] = "", ["ddlShiftHours"] = "1" });
        Assert.Contains("alert('Select the Date')", html);
        Assert.Equal("", Hidden(site, "HdnBefore"));
    }

    [PageFact(Page)]
    public void D04_Employee_year_per_month_with_prediction_and_month_detail()
    {
        using var site = SignIn("CH01", "emp@1001");
        var html = site.Get(Page);
        // Leave 1/0/2 in January..March, then the average of those months (1) predicted for April on.
        Assert.Equal("1,0,2" + string.Concat(Enumerable.Repeat(",1", 9)), Hidden(site, "LblHdnLeave"));
        Assert.Equal("0,1,1" + string.Concat(Enumerable.Repeat(",1", 9)), Hidden(site, "HdnAbsent"));
        Assert.Equal("0,1,0" + string.Concat(Enumerable.Repeat(",0", 9)), Hidden(site, "HdnLate"));
        Assert.Equal("0,1,0" + string.Concat(Enumerable.Repeat(",0", 9)), Hidden(site, "HdnEarlyExit"));
        // The year grid: one row per month (present, absent, leave, late in, early exit).
        Assert.Matches($@"Feb-{Year}</td><td>2</td><td>1</td><td>0</td><td>1</td><td>1</td>", Regex.Replace(html, @"\s+", ""));

        // The February row opens the month's days that were not plain present on time.
        html = site.PostBack(Page, null, new Dictionary<string, string> { ["__EVENTTARGET"] = Body + "grv_AnalysisYear", ["__EVENTARGUMENT"] = "Select$1" });
        var grid = Regex.Match(html, "id=\"ctl00_BodyContentPH_grv_EmployeesLeaveDetail\".*?</table>", RegexOptions.Singleline).Value;
        Assert.Contains($"04/02/{Year}</td><td>09:20</td><td>18:00</td><td>Late In", grid);
        Assert.Contains($"05/02/{Year}</td><td>09:00</td><td>17:30</td><td>Early Exit", grid);
        Assert.Contains($"03/02/{Year}</td><td>0</td><td>0</td><td>Absent", grid);
        Assert.Equal(3, Regex.Matches(grid, "CH01").Count);
    }

    [PageFact("Reports/TA_UI_Report_Graphical_View.aspx")]
    public void R02_Graphical_view_gets_the_report_series_per_day()
    {
        using var site = SignIn("admin", "admin@123");
        string period = $"dtFrom=01/11/{Year}&dtTo=02/28/{Year}&EmpName=&empid=CH0&GradeLevel=&Gender=Both";
        var html = site.Get("Reports/TA_UI_Report_Graphical_View.aspx?ReportName=LateEntry&" + period);
        Assert.Contains("ajaxGetGraphicalReport('LateEntry','01/11/" + Year, html);
        Assert.Contains("Cloumn Chart", html);

        string Feed(string report) => site.Ajax($"Reports/GetGraphicalReportData.aspx?ReportName={report}&absentType=3&" + period);
        Assert.Equal($"12/01/{Year}:2,04/02/{Year}:1", Feed("LateEntry"));
        Assert.Equal($"05/02/{Year}:1", Feed("EarlyExit"));
        // The absentees' series (full days) and their number of employees.
        Assert.Equal($"01/12/{Year}:1,02/03/{Year}:1~2", Feed("Absentees"));
        Assert.Equal(3L, Db.Scalar($"SELECT count(*) FROM TA_Tbl_ProcessedData WHERE Employee_Code_Id LIKE 'CH0_' AND LateIn <> '0' AND Date < '{Year}-03-01'"));

        // A period without absentees: an empty answer (the page then shows that there is no record).
        Assert.Equal("", site.Ajax($"Reports/GetGraphicalReportData.aspx?ReportName=Absentees&absentType=3&dtFrom=01/11/{Year}&dtTo=01/11/{Year}&EmpName=&empid=CH0&GradeLevel=&Gender=Both"));
    }

    [PageFact("Reports/TA_UI_Report_Graphical_View.aspx")]
    public void R02_Graphical_view_of_discrepancy_punctuality_and_summary()
    {
        // Last year's 20/21 November: CH02 only in, CH03 only out; then CH02 out early, CH03 on time, CH04 absent, CH05 on leave.
        int y = Year - 1;
        Db.Execute($"DELETE FROM TA_Tbl_ProcessedData WHERE Date::date IN ('{y}-11-20', '{y}-11-21')");
        Db.Execute($@"INSERT INTO TA_Tbl_ProcessedData (Employee_Code_Id, Date, InTime, OutTime, LateIn, EarlyOut, LeaveType) VALUES
            ('CH02', '{y}-11-20', '09:00', '0', '0', '0', 'P'), ('CH03', '{y}-11-20', '0', '18:00', '0', '0', 'P'),
            ('CH02', '{y}-11-21', '09:00', '17:30', '0', '00:30', 'P'), ('CH03', '{y}-11-21', '09:00', '18:00', '0', '0', 'P'),
            ('CH04', '{y}-11-21', '0', '0', '0', '0', 'A'), ('CH05', '{y}-11-21', '0', '0', '0', '0', 'L')");
        using var site = SignIn("admin", "admin@123");
        string Feed(string report, int from, int to) => site.Ajax($"Reports/GetGraphicalReportData.aspx?ReportName={report}&dtFrom=11/{from}/{y}&dtTo=11/{to}/{y}&EmpName=&empid=CH0&GradeLevel=&Gender=Both");
        Assert.Equal($"20/11/{y}:2", Feed("Discrepancy", 20, 21));
        Assert.Equal($"20/11/{y}:2,21/11/{y}:1", Feed("Report_Punctuality", 20, 21));
        // The summary is of the day (dtFrom): everybody's statuses.
        Assert.Equal("Present:2,Absent:1,Leave:1", Feed("SummaryReport", 21, 21));
        Assert.Equal("", Feed("Report_Discrepancy", 21, 21));
        // Shift not allocated: the feed answers with its page (no series), from the days without a shift.
        Assert.Contains("id=\"form1\"", Feed("EmployeeShiftAllocation", 20, 21));
        Assert.Equal(2L, Db.Scalar($"SELECT count(*) FROM TA_SP_SelectNotAllocationReport('11/20/{y}', '11/21/{y}', '', '', 'CH05', 0, 0, '', '', '', 0, 0, 'Both', 0)"));
        Assert.Equal(2L, Db.Scalar($"SELECT count(*) FROM TA_Tbl_ProcessedData WHERE Date::date = '{y}-11-20' AND (InTime = '0') <> (OutTime = '0')"));
    }

    [PageFact(Page)]
    public void D04_An_unknown_employee_code_keeps_the_admin_year_and_its_month_detail()
    {
        using var site = SignIn("admin", "admin@123");
        site.Get(Page);
        Post(site, "btnGo", new() { ["DllYear"] = Year.ToString(), ["txtEmployeeId"] = "CH99" });
        Assert.EndsWith(Page, site.Url);
        Assert.Contains("grv_AnalysisYear", site.Text);
        site.PostBack(Page, null, new Dictionary<string, string> { ["__EVENTTARGET"] = Body + "grv_AnalysisYear", ["__EVENTARGUMENT"] = "Select$1" });
        Assert.EndsWith(Page, site.Url);
    }

    [PageFact("Reports/TA_UI_Report_Graphical_View.aspx")]
    public void R02_Graphical_view_passes_the_employee_name_on()
    {
        using var site = SignIn("admin", "admin@123");
        var html = site.Get($"Reports/TA_UI_Report_Graphical_View.aspx?ReportName=LateEntry&dtFrom=01/11/{Year}&dtTo=02/28/{Year}&EmpName=CH%20One&empid=CH01&GradeLevel=&Gender=Both");
        Assert.Contains($"ajaxGetGraphicalReport('LateEntry','01/11/{Year}','02/28/{Year}','CH One','CH01'", html);
    }
}
