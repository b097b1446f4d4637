/*
 * Drives the shift allocation pages over HTTP as a signed-in user and checks the outcome by
 * querying the database directly. A test signs in with Admin, fills the picked-employee list with
 * Pick, then posts the add form with Save. Save posts back to the add page that Pick fetched last,
 * so Pick must run before each Save. ShiftOn reads the allocated shift of one employee and day
 * from the allocation view. Because the picked list and the saved days stay in the database, tests
 * pick again before each save and clear what a refused save leaves behind.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Web.Tests;

/// <summary>
/// T13 shift allocation, driven through its pages as the administrator (SuperAdmin): employees are
/// picked (by code, and through the picker endpoint), a shift with a weekly off is allocated over a
/// period, and the days are read back from the allocation. Each test uses its own month.
/// </summary>
public class ShiftAllocationTests
{
    /// <summary>
    /// Prefix of the posted names of the controls inside the page's body content placeholder; a
    /// field posted without it does not reach the page's control.
    /// </summary>
    const string P = "ctl00$BodyContentPH$";
    const string Menu = "Transactions/TA_UI_Transaction_ShiftAllocation.aspx", Add = "Transactions/TA_UI_Transaction_ShiftAllocationAdd.aspx";
    /// <summary>
    /// Read once when the class loads, so every date these tests build, and the year-limit checks,
    /// follow the current year.
    /// </summary>
    static readonly int Year = DateTime.Today.Year;

    /// <summary>
    /// Signs in and returns a client that each test then uses for all of its pages, so the picks,
    /// the save and the checks share one session; the defaults are the administrator, and the
    /// picker test passes another user.
    /// </summary>
    static SiteClient Admin(string user = "admin", string password = "admin@123")
    {
        var site = new SiteClient();
        site.Get("Index.aspx");
        // The login page is fetched before it is posted back, the same Get-then-PostBack order
        // every form in these tests follows.
        site.PostBack("Index.aspx", "btn_Enter", new Dictionary<string, string> { ["txt_UserName"] = user, ["txt_Password"] = password });
        // Loading the landing page completes the sign-in, as in the report tests.
        site.Get("Landing.aspx");
        return site;
    }

    /// <summary>
    /// Looks up one key by value, with the value passed as parameter $1. A missing row makes
    /// Db.Scalar's result fail the cast to int, so the test stops here. For example,
    /// Id("TA_Tbl_Shift", "Shift_Id", "Shift_ShortName", "AD") gives the shift id that Save posts.
    /// </summary>
    static int Id(string table, string key, string column, string value) => (int)Db.Scalar($"SELECT {key} FROM {table} WHERE {column} = $1", value);

    /// <summary>Picks the employees (the first by code, the others through the picker) and opens the add page.</summary>
    static string Pick(SiteClient site, params string[] codes)
    {
        // The single-employee page adds the first code to the picked list; a response containing
        // "Invalid" means the code was refused, as the unknown-code test shows.
        Assert.DoesNotContain("Invalid", site.Get("Transactions/EmpShiftSingle.aspx?EmployeeCodeID=" + codes[0]));
        // Each further employee is added through the ajax endpoint, which takes the internal
        // Employee_Id rather than the code, hence the lookup.
        foreach (var code in codes.Skip(1))
            site.Get($"System%20Settings/AjaxShiftAllocation.aspx?Mode=Insert&EmpId={Id("TA_Tbl_Employee", "Employee_Id", "Employee_Code_Id", code)}");
        // The add page is fetched after all the picks, so it lists every picked employee and gives
        // Save a page to post back to.
        return site.Get(Add);
    }

    /// <summary>Saves a shift (short name, null for none chosen) from..to (MM/dd/yyyy) with the weekly offs given (0 Monday .. 6 Sunday).</summary>
    static string Save(SiteClient site, string shift, DateTime from, DateTime to, params int[] offs)
    {
        // The event target names the save button as the control raising the postback. When shift
        // is null, ddlShifts carries "-Select-", the page's own value for no choice.
        var fields = new Dictionary<string, string>
        {
            ["__EVENTTARGET"] = P + "btn_Save", ["__EVENTARGUMENT"] = "", [P + "Kind"] = "rbtnShifts",
            [P + "ddlShifts"] = shift == null ? "-Select-" : Id("TA_Tbl_Shift", "Shift_Id", "Shift_ShortName", shift).ToString(),
            [P + "txt_StartDate"] = from.ToString("MM/dd/yyyy"), [P + "txt_ToDate"] = to.ToString("MM/dd/yyyy"),
        };
        // Ticks one checkbox of the weekly-off list per index; offs of 6 posts
        // lstWeeklyOffDays$6=on. Unticked boxes are not posted at all, as a browser would leave
        // them out.
        foreach (var o in offs)
            fields[P + "lstWeeklyOffDays$" + o] = "on";
        // No button name is passed because the event target is already in the fields.
        return site.PostBack(Add, null, fields);
    }

    /// <summary>The allocated shift (short name, "Off" for a weekly off) of an employee on a day.</summary>
    static string ShiftOn(string code, DateTime day) => (string)Db.Scalar(
        "SELECT CASE WHEN a.ShiftId = -1 THEN 'Off' ELSE s.Shift_ShortName END FROM TA_Vw_ShiftAllocation a " +
        "LEFT JOIN TA_Tbl_Shift s ON s.Shift_Id = a.ShiftId WHERE a.Employee_Code_Id = $1 AND a.ShiftDate = $2", code, day);

    /// <summary>The first Monday of a month of this year.</summary>
    static DateTime Monday(int month)
    {
        // Walks forward from the 1st a day at a time, at most six steps; if the 1st is a Saturday,
        // two steps reach the 3rd.
        var d = new DateTime(Year, month, 1);
        while (d.DayOfWeek != DayOfWeek.Monday) d = d.AddDays(1);
        return d;
    }

    [PageFact("Transactions/TA_UI_Transaction_ShiftAllocationAdd.aspx")]
    public void T13_a_shift_with_a_weekly_off_is_allocated_to_two_picked_employees()
    {
        using var site = Admin();
        // The transactions menu page must link to the add page before the add page is used.
        Assert.Contains("TA_UI_Transaction_ShiftAllocationAdd.aspx", site.Get(Menu));

        // OL001 is picked by code and OL002 through the ajax endpoint, so both ways are covered.
        var page = Pick(site, "OL001", "OL002");
        Assert.Contains(">Fiona Finance<", page);
        Assert.Contains(">Paul Production<", page);
        Assert.Contains(">AD<", page);

        var mon = Monday(3);
        // Monday to Monday+6 is one full week, and the single off index 6 makes its last day, the
        // Sunday, a weekly off.
        Assert.Equal("Shift Allocated successfully", AlertTexts(Save(site, "AD", mon, mon.AddDays(6), 6)));
        foreach (var code in new[] { "OL001", "OL002" })
        {
            Assert.Equal("AD", ShiftOn(code, mon));
            Assert.Equal("AD", ShiftOn(code, mon.AddDays(5)));
            Assert.Equal("Off", ShiftOn(code, mon.AddDays(6)));
            // The day after the period has no allocation row, so the query returns null.
            Assert.Null(ShiftOn(code, mon.AddDays(7)));
        }
        // The picked employees are cleared once the allocation is saved.
        Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM TA_Tbl_TempShiftAllocation WHERE LoginEmployeeId = 1"));
    }

    /// <summary>A period ending before it starts: the page's alert (no semicolon) and the extenders' script after it both run.</summary>
    [PageFact("Transactions/TA_UI_Transaction_ShiftAllocationAdd.aspx")]
    public void T13_a_period_ending_before_it_starts_is_refused_with_the_pages_alert_and_its_scripts_still_run()
    {
        using var site = Admin();
        Pick(site, "OL001");
        var mon = Monday(4);
        // The from date lies six days after the to date, so the period ends before it starts.
        var page = Save(site, "AD", mon.AddDays(6), mon);
        Assert.Equal("Schedule From Date should be lesser than the Schedule To Date", AlertTexts(page));
        Assert.Matches(@"alert\('Schedule From Date[^']*'\)\s*\n\s*ActStub\.modal\(", page);
        Assert.Null(ShiftOn("OL001", mon));
        // The refused save leaves OL001 in the picked list; removing those rows for
        // LoginEmployeeId 1, the same rows the first test counts, keeps later tests from starting
        // with it already picked.
        Db.Execute("DELETE FROM TA_Tbl_TempShiftAllocation WHERE LoginEmployeeId = 1");
    }

    [PageFact("Transactions/PopUp_ShiftAllocation.aspx")]
    public void T13_employees_ticked_in_the_picker_are_listed_for_allocation()
    {
        const string Picker = "Transactions/PopUp_ShiftAllocation.aspx";
        using var site = Admin("T014A", "t014@123"); // level rights on Finance
        site.Get(Add);
        site.Get("Masters/EmployeeRemote.aspx?ID=102"); // the organisation level chosen in the filter
        site.Get(Picker);
        // Posting butGo lists the employees of the chosen level, which this user's level rights
        // allow.
        var list = site.PostBack(Picker, null, new Dictionary<string, string> { ["__EVENTTARGET"] = "butGo", ["__EVENTARGUMENT"] = "" });
        Assert.Contains(">OL001<", list);
        Assert.Contains(">T014B<", list);
        Assert.DoesNotContain(">OL002<", list); // Production

        // Collects the name of every row checkbox in the list and ticks all of them, so both
        // listed employees are picked.
        var ticked = Regex.Matches(list, @"name=""(grv_Shift\$ctl\d+\$deletethis)""").Select(m => m.Groups[1].Value)
            .ToDictionary(n => n, n => "on");
        ticked["__EVENTTARGET"] = "btn_done1";
        ticked["__EVENTARGUMENT"] = "";
        // Done answers with a script that reloads the top window rather than with a new page.
        Assert.Contains("window.top.location.href", site.PostBack(Picker, null, ticked));

        // The reloaded add page shows the employees ticked in the picker.
        var page = site.Get(Add);
        Assert.Contains(">Fiona Finance<", page);
        Assert.Contains(">Tom Ledger<", page);
        Assert.Contains(">AD<", page);
    }

    [PageFact("Transactions/PopUp_ShiftAddGrid.aspx")]
    public void T13_the_employee_pickers_done_reloads_the_page_with_no_session_id_in_its_address()
    {
        const string Picker = "Transactions/PopUp_ShiftAddGrid.aspx";
        using var site = Admin();
        Pick(site, "OL001");
        site.Get("Masters/EmployeeRemote.aspx?ID=102"); // the organisation level chosen in the filter
        site.Get(Picker + "?Txt=txt_EmployeeId");
        site.PostBack(Picker, null, new Dictionary<string, string> { ["__EVENTTARGET"] = "butGo", ["__EVENTARGUMENT"] = "" });
        // Done is posted after the Go postback, so the grid has rows when it is pressed.
        var done = site.PostBack(Picker, null, new Dictionary<string, string> { ["__EVENTTARGET"] = "btn_done1", ["__EVENTARGUMENT"] = "" });
        Assert.Contains("window.top.location.href = window.top.location.href + '?fl=1", done);
        // The session id must not appear anywhere in the reload script the picker returns.
        Assert.DoesNotContain(site.SessionId, done);
    }

    [PageFact("Transactions/TA_UI_Transaction_ShiftAllocationAdd.aspx")]
    public void T13_saving_with_no_employee_picked_is_refused_with_the_pages_message()
    {
        using var site = Admin();
        // With no employee picked there is no company, so no shift to choose either.
        Assert.DoesNotContain(">AD<", site.Get(Add));
        var mon = Monday(4);
        // Save posts "-Select-" for the shift here, and the page answers with its prompt to add
        // employees.
        Assert.Contains("Click Add Button to select Employees for Shift Allocation", Save(site, null, mon, mon.AddDays(2)));
        Assert.Null(ShiftOn("OL001", mon));
    }

    [PageFact("Transactions/TA_UI_Transaction_ShiftAllocationAdd.aspx")]
    public void T13_an_allocation_that_would_overlap_the_night_shift_before_it_skips_that_employee()
    {
        using var site = Admin();
        var mon = Monday(5);
        // Removes the month's permanent allocations for the year, so the month starts with no
        // shifts whatever ran before.
        Db.Execute("DELETE FROM TA_Tbl_PermanentShiftAllocation WHERE Year = $1 AND Month = 5", Year);
        Pick(site, "OL001");
        // A night shift on the Monday, which runs into Tuesday morning.
        Assert.Equal("Shift Allocated successfully", AlertTexts(Save(site, "AN", mon, mon)));

        // OL001 works nights until 06:00 on Tuesday; an early shift from 05:00 that Tuesday overlaps.
        Pick(site, "OL001", "OL002");
        // The message names each skipped employee's code after its fixed text, while the others
        // are still saved.
        Assert.Equal("Shift Allocated successfully except Employee(s) with shift over lapping OL001",
            AlertTexts(Save(site, "AX", mon.AddDays(1), mon.AddDays(2))));
        Assert.Equal("AN", ShiftOn("OL001", mon));
        // The skipped employee gets no row for the Tuesday, while OL002, saved in the same post,
        // does.
        Assert.Null(ShiftOn("OL001", mon.AddDays(1)));
        Assert.Equal("AX", ShiftOn("OL002", mon.AddDays(1)));

        // A day shift does not overlap it.
        Pick(site, "OL001");
        // The day shift is allocated on the Tuesday the early shift could not take.
        Assert.Equal("Shift Allocated successfully", AlertTexts(Save(site, "AD", mon.AddDays(1), mon.AddDays(1))));
        Assert.Equal("AD", ShiftOn("OL001", mon.AddDays(1)));
    }

    [PageFact("Transactions/TA_UI_Transaction_ShiftAllocationAdd.aspx")]
    public void T13_a_period_before_the_year_setting_is_refused()
    {
        using var site = Admin();
        Pick(site, "OL001");
        // December of the previous year falls before the year setting.
        var before = new DateTime(Year - 1, 12, 1);
        Assert.Equal("New Shift allocation is not allowed for Previous year setting", AlertTexts(Save(site, "AD", before, before.AddDays(3))));
        Assert.Null(ShiftOn("OL001", before));
    }

    [PageFact("Transactions/EmpShiftSingle.aspx")]
    public void T13_an_unknown_code_or_one_outside_the_groups_levels_is_not_picked()
    {
        using var site = Admin();
        // The whole response body is the message, so it is compared exactly.
        Assert.Equal("Invalid EmployeeCode", site.Get("Transactions/EmpShiftSingle.aspx?EmployeeCodeID=NOSUCH"));
        // Calls the lookup function behind the code check directly: the same arguments give no row
        // for OL003 and one for OL001.
        Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM TA_SP_GetEmployeeUsingCode('OL003', 'OrgLevelFinance', 1)"));
        Assert.Equal(1L, Db.Scalar("SELECT count(*) FROM TA_SP_GetEmployeeUsingCode('OL001', 'OrgLevelFinance', 1)"));
    }

    [PageFact("Transactions/TA_UI_Transaction_ShiftAllocationDelete.aspx")]
    public void T13_allocated_days_of_a_picked_employee_are_deleted_and_an_empty_date_is_refused()
    {
        const string Delete = "Transactions/TA_UI_Transaction_ShiftAllocationDelete.aspx";
        using var site = Admin();
        var mon = Monday(6);
        Pick(site, "OL001", "OL002");
        Assert.Equal("Shift Allocated successfully", AlertTexts(Save(site, "AD", mon, mon.AddDays(4))));

        // Picks OL001 alone for the delete page; OL002 keeps its days.
        Assert.DoesNotContain("Invalid", site.Get("Transactions/EmpShiftSingle.aspx?EmployeeCodeID=OL001"));
        Assert.Contains(">Fiona Finance<", site.Get(Delete));
        var fields = new Dictionary<string, string> { ["__EVENTTARGET"] = P + "btn_Delete", ["__EVENTARGUMENT"] = "", [P + "txt_StartDate"] = "" };
        // Posting an empty start date is refused before anything is deleted.
        Assert.Contains("Schedule From cannot be Empty", site.PostBack(Delete, null, fields));

        fields[P + "txt_StartDate"] = mon.AddDays(2).ToString("MM/dd/yyyy");
        fields[P + "txt_ToDate"] = mon.AddDays(3).ToString("MM/dd/yyyy");
        // Only the Wednesday and Thursday are removed for OL001; the days either side and OL002's
        // days stay.
        Assert.Equal("Shift allocation has been deleted successfully", AlertTexts(site.PostBack(Delete, null, fields)));
        Assert.Equal("AD", ShiftOn("OL001", mon.AddDays(1)));
        Assert.Null(ShiftOn("OL001", mon.AddDays(2)));
        Assert.Null(ShiftOn("OL001", mon.AddDays(3)));
        Assert.Equal("AD", ShiftOn("OL001", mon.AddDays(4)));
        Assert.Equal("AD", ShiftOn("OL002", mon.AddDays(2)));
    }

    /// <summary>
    /// Calls the database check directly, with no page; dates are passed as MM/dd/yyyy text. A
    /// period inside the year gives 1, and one crossing into the next year or lying in the previous
    /// year gives 0.
    /// </summary>
    [Fact]
    public void T13_the_licence_check_allows_only_periods_inside_the_active_year()
    {
        Assert.Equal(1, Db.Scalar("SELECT TA_SP_CheckDVShiftAllocation($1, $2)", $"03/01/{Year}", $"03/31/{Year}"));
        Assert.Equal(0, Db.Scalar("SELECT TA_SP_CheckDVShiftAllocation($1, $2)", $"12/01/{Year}", $"01/31/{Year + 1}"));
        Assert.Equal(0, Db.Scalar("SELECT TA_SP_CheckDVShiftAllocation($1, $2)", $"12/01/{Year - 1}", $"12/31/{Year - 1}"));
    }
}
