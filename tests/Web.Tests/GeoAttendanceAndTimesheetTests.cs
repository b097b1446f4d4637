/*
 * Drives the geofence allocation, geo attendance, self manual entry and timesheet pages through a
 * signed-in SiteClient, then checks the rows they leave with Db.Scalar. Each test clears or seeds
 * its rows with Db.Execute, signs in through SignIn, and posts forms through Click or AddTask.
 * Both helpers prefix bare control names with the master page's body container. The allocation
 * tests keep their rows more than 300 days ahead, so they can delete them freely, while
 * AllocateOffice sets up the current allocation the punch tests need.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Web.Tests;

/// <summary>
/// Geofence allocation (M33), geo attendance and the self manual entry (T29), timesheets (T28).
/// Data/49_geofence_timesheets.sql holds the company Geo Works (4901), its employees GEO01..GEO03 (group GeoSelf,
/// password emp@1001), the geofences GEO Office (4901) and GEO Port (4902), an entrance, a project.
/// </summary>
public class GeoAttendanceAndTimesheetTests
{
    /// <summary>
    /// Prefix of the controls inside the master page's body placeholder; Click adds it to any field
    /// key or target that has no '$'.
    /// </summary>
    const string Body = "ctl00$BodyContentPH$";
    const string Allocation = "Masters/TA_Master_UI_GeoFencingAllocation.aspx", Geo = "Masters/TA_UI_Master_GeoAttendance.aspx",
        Self = "Masters/TA_UI_Master_DashBordManualTimeEntryforIndividualEmployee.aspx", Sheet = "Masters/TA_UI_TimeSheetEntry.aspx";

    /// <summary>
    /// The login page is fetched before the btn_Enter postback. The client is returned undisposed,
    /// so each caller holds it in a using declaration.
    /// </summary>
    static SiteClient SignIn(string user, string password = "emp@1001")
    {
        var site = new SiteClient();
        site.Get("Index.aspx");
        site.PostBack("Index.aspx", "btn_Enter", new Dictionary<string, string> { ["txt_UserName"] = user, ["txt_Password"] = password });
        return site;
    }

    /// <summary>Posts the page back through a link button or list (__doPostBack target), with body fields.</summary>
    static string Click(SiteClient site, string page, string target, Dictionary<string, string> fields = null)
    {
        // A key that already contains '$' is taken as a full control name and kept; any other gets
        // Body, so "txt_StartDate" is posted as ctl00$BodyContentPH$txt_StartDate. A null fields
        // argument gives an empty form, and the caller's dictionary is copied, not changed.
        var form = (fields ?? new()).ToDictionary(f => f.Key.Contains('$') ? f.Key : Body + f.Key, f => f.Value);
        // The target follows the same rule, so a full name found in the HTML, such as one from
        // Named, passes unchanged.
        form["__EVENTTARGET"] = target.Contains('$') ? target : Body + target;
        form["__EVENTARGUMENT"] = "";
        return site.PostBack(page, null, form);
    }

    /// <summary>
    /// Returns the full posted name of the first control whose name ends in '$' plus end, for grid
    /// footer controls whose generated prefix is not known ahead. It gives an empty string when no
    /// such name is in the HTML.
    /// </summary>
    static string Named(string html, string end) => Regex.Match(html, @"name=""([^""]*\$" + Regex.Escape(end) + @")""").Groups[1].Value;

    /// <summary>
    /// Uses month/day/year with the invariant culture so the separator is '/' on any machine; the
    /// allocation's period boxes are filled this way, while its search boxes below use
    /// day/month/year.
    /// </summary>
    static string Day(int daysAhead) => DateTime.Today.AddDays(daysAhead).ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture);

    /// <summary>
    /// Turns an employee code into the numeric Employee_Id that the allocation, timesheet and leave
    /// tables key on.
    /// </summary>
    static int Id(string code) => Convert.ToInt32(Db.Scalar("SELECT Employee_Id FROM TA_Tbl_Employee WHERE Employee_Code_Id = $1", code));

    [PageFact(Allocation)]
    public void M33_Employees_picked_are_allocated_a_geofence_for_a_period_and_an_overlap_is_refused()
    {
        // Rows more than 300 days ahead belong to the allocation tests; clearing them first lets
        // the counts below start from zero whatever an earlier run left.
        Db.Execute("DELETE FROM TA_Tbl_GeoFencingEmployee WHERE FromDate > current_date + 300");
        using var site = SignIn("admin", "admin@123");
        site.Get(Allocation);
        site.Get("Masters/EmployeeRemote.aspx?ID=4902"); // the organisation level chosen in the picker's filter
        const string Picker = "Transactions/PopUp_ShiftAllocation.aspx";
        site.Get(Picker);
        var list = site.PostBack(Picker, null, new Dictionary<string, string> { ["__EVENTTARGET"] = "butGo", ["__EVENTARGUMENT"] = "" });
        // Posting butGo listed the picker's employees; each row's deletethis checkbox is ticked by
        // posting its name with "on".
        var ticked = Regex.Matches(list, @"name=""(grv_Shift\$ctl\d+\$deletethis)""").ToDictionary(m => m.Groups[1].Value, m => "on");
        Assert.True(ticked.Count >= 3);
        // btn_done1 sends the ticked rows back, and the allocation page lists them on its next
        // load.
        ticked["__EVENTTARGET"] = "btn_done1";
        ticked["__EVENTARGUMENT"] = "";
        site.PostBack(Picker, null, ticked);

        var page = site.Get(Allocation);
        Assert.Contains(">GEO02<", page);
        Assert.Contains("title=\"GEO Port\">GEO Port</option>", page);
        // The manager is taken off the list; a period without its start is refused with the page's message.
        var manager = Regex.Match(page, @"__doPostBack\(&#39;([^&]*grv_Employees)&#39;,&#39;(Delete\$\d+)&#39;\)(?:(?!</tr>).)*>GEOM1<", RegexOptions.Singleline);
        // The regex above took the grid's postback target and its Delete$n argument from the row
        // that holds GEOM1. The lookahead stops at the row's end, so the argument belongs to that
        // row.
        site.PostBack(Allocation, null, new Dictionary<string, string> { ["__EVENTTARGET"] = manager.Groups[1].Value, ["__EVENTARGUMENT"] = manager.Groups[2].Value });
        Assert.DoesNotContain(">GEOM1<", site.Text);
        // A period with an empty start is refused, and the count below shows no row was written.
        Assert.Contains("Please Check Your Entry", Click(site, Allocation, "btn_Save", new() { ["ddl_Fencing"] = "4902", ["txt_StartDate"] = "", ["txt_ToDate"] = Day(400) }));
        Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM TA_Tbl_GeoFencingEmployee WHERE FromDate > current_date + 300"));

        // A valid period from 365 to 395 days ahead. The string_agg check expects exactly the
        // three GEO employees with those dates, which also shows GEOM1 stayed off the list.
        Click(site, Allocation, "btn_Save", new() { ["ddl_Fencing"] = "4902", ["txt_StartDate"] = Day(365), ["txt_ToDate"] = Day(395) });
        Assert.Equal("GEO01,GEO02,GEO03", Db.Scalar("SELECT string_agg(e.Employee_Code_Id, ',' ORDER BY e.Employee_Code_Id) FROM TA_Tbl_GeoFencingEmployee g " +
            "JOIN TA_Tbl_Employee e ON e.Employee_Id = g.EmployeeId WHERE g.FencingId = 4902 AND g.FromDate = current_date + 365 AND g.ToDate = current_date + 395"));
        Assert.Contains(">GEO Port<", site.Text);
        // The match is limited to the employee grid's table, as GEO02 may still appear elsewhere
        // on the page.
        Assert.DoesNotContain(">GEO02<", Regex.Match(site.Text, "grv_Employees.*?</table>", RegexOptions.Singleline).Value);

        // GEO02 again, from inside the allocated period: refused, nothing added.
        site.Get("Transactions/EmpShiftSingle.aspx?EmployeeCodeID=GEO02");
        // With GEO02 picked alone, a start 390 days ahead falls inside its saved period of 365 to
        // 395, so the save is refused and the count stays at three.
        site.Get(Allocation);
        Assert.Contains("Please Check Your Entry", Click(site, Allocation, "btn_Save", new() { ["ddl_Fencing"] = "4901", ["txt_StartDate"] = Day(390), ["txt_ToDate"] = Day(420) }));
        Assert.Equal(3L, Db.Scalar("SELECT count(*) FROM TA_Tbl_GeoFencingEmployee WHERE FromDate > current_date + 300"));
        // The allocation list, searched by employee and period.
        var found = Click(site, Allocation, "btn_Search", new() { ["txtEmployeeId"] = "GEO03", ["txtStartDate"] = DateTime.Today.AddDays(380).ToString("dd/MM/yyyy") , ["txtEndDate"] = DateTime.Today.AddDays(381).ToString("dd/MM/yyyy") });
        // Days 380 to 381 lie inside the saved period of all three, so GEO01's absence shows the
        // employee filter applied.
        Assert.Contains(">GEO03<", found);
        Assert.DoesNotContain(">GEO01<", found);
    }

    [PageFact(Allocation)]
    public void M33_Every_picked_employee_is_allocated_not_only_those_of_the_list_page_shown()
    {
        Db.Execute("DELETE FROM TA_Tbl_GeoFencingEmployee WHERE FromDate > current_date + 300");
        using var site = SignIn("admin", "admin@123");
        site.Get("Transactions/EmpShiftSingle.aspx?EmployeeCodeID=GEO01");
        // Ten more rows go straight into the pick table under LoginEmployeeId 1, added to GEO01
        // picked above.
        Db.Execute("INSERT INTO TA_Tbl_TempShiftAllocation (EmpID, EmployeeId, EmployeeName, LoginEmployeeId) SELECT Employee_Id, Employee_Code_Id, Employee_FirstName, 1 " +
            "FROM TA_Tbl_Employee WHERE IsDeleted = 0 AND Employee_Code_Id <> 'GEO01' ORDER BY Employee_Id LIMIT 10");
        Assert.Contains("Page$2", site.Get(Allocation)); // eleven picked: the list shows ten a page
        Click(site, Allocation, "btn_Save", new() { ["ddl_Fencing"] = "4902", ["txt_StartDate"] = Day(600), ["txt_ToDate"] = Day(610) });
        // All eleven get a row, so the save walks the whole pick list and not the grid's current
        // page.
        Assert.Equal(11L, Db.Scalar("SELECT count(*) FROM TA_Tbl_GeoFencingEmployee WHERE FromDate = current_date + 600"));
        // Clean-up of both the allocations and the pick rows, so later tests start without them.
        Db.Execute("DELETE FROM TA_Tbl_GeoFencingEmployee WHERE FromDate > current_date + 300");
        Db.Execute("DELETE FROM TA_Tbl_TempShiftAllocation WHERE LoginEmployeeId = 1");
    }

    [PageFact(Allocation)]
    public void M33_A_group_that_may_only_view_geofence_allocations_saves_none()
    {
        Db.Execute("DELETE FROM TA_Tbl_GeoFencingEmployee WHERE FromDate > current_date + 300");
        // Takes the add right away from group GeoSelf on page 325. The finally block gives it
        // back, so later tests that save as a GeoSelf user are unaffected even if an assert fails.
        Db.Execute("UPDATE TA_Tbl_UserRights SET addPrv = 0 WHERE PageId = 325 AND groupId = (SELECT groupId FROM TA_Tbl_Usergroup WHERE groupName = 'GeoSelf')");
        try
        {
            using var site = SignIn("GEO01");
            site.Get("Transactions/EmpShiftSingle.aspx?EmployeeCodeID=GEO01");
            // The page still loads and lists the pick, so the refusal comes at save time and not
            // at page access.
            Assert.Contains(">GEO01<", site.Get(Allocation));
            Click(site, Allocation, "btn_Save", new() { ["ddl_Fencing"] = "4902", ["txt_StartDate"] = Day(365), ["txt_ToDate"] = Day(395) });
            Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM TA_Tbl_GeoFencingEmployee WHERE FromDate > current_date + 300"));
        }
        finally
        {
            Db.Execute("UPDATE TA_Tbl_UserRights SET addPrv = 1 WHERE PageId = 325 AND groupId = (SELECT groupId FROM TA_Tbl_Usergroup WHERE groupName = 'GeoSelf')");
        }
    }

    [PageFact(Allocation)]
    public void M33_A_search_of_the_allocations_without_a_date_asks_for_both_dates()
    {
        Db.Execute("DELETE FROM TA_Tbl_GeoFencingEmployee WHERE FromDate > current_date + 300");
        // Seeds one GEO03 allocation 700 to 710 days ahead for the search to find once both dates
        // are given.
        Db.Execute("INSERT INTO TA_Tbl_GeoFencingEmployee (FencingId, EmployeeId, FromDate, ToDate) VALUES (4902, $1, current_date + 700, current_date + 710)", Id("GEO03"));
        using var site = SignIn("admin", "admin@123");
        site.Get(Allocation);
        Assert.Contains("alert('Fill From Date and To Date ');", Click(site, Allocation, "btn_Search", new() { ["txtEmployeeId"] = "GEO03", ["txtStartDate"] = "", ["txtEndDate"] = "" }));
        var found = Click(site, Allocation, "btn_Search", new() { ["txtEmployeeId"] = "GEO03", ["txtStartDate"] = DateTime.Today.AddDays(700).ToString("dd/MM/yyyy"), ["txtEndDate"] = DateTime.Today.AddDays(705).ToString("dd/MM/yyyy") });
        Assert.Contains(">GEO03<", found);
        Db.Execute("DELETE FROM TA_Tbl_GeoFencingEmployee WHERE FromDate > current_date + 300");
    }

    static void AllocateOffice(string code)
    {
        // Only allocations up to 300 days ahead are removed, so the far-off rows used by the
        // allocation tests stay. GEO Office is then allocated from ten days ago to ten days ahead,
        // covering today.
        Db.Execute("DELETE FROM TA_Tbl_GeoFencingEmployee WHERE EmployeeId = $1 AND FromDate <= current_date + 300", Id(code));
        Db.Execute("INSERT INTO TA_Tbl_GeoFencingEmployee (FencingId, EmployeeId, FromDate, ToDate) VALUES (4901, $1, current_date - 10, current_date + 10)", Id(code));
    }

    [PageFact(Geo)]
    public void T29_Geo_punches_inside_the_allocated_geofence_are_recorded_with_their_position()
    {
        AllocateOffice("GEO01");
        Db.Execute("DELETE FROM TA_Tbl_ManualEntry WHERE EmployeeId = 'GEO01'");
        using var site = SignIn("GEO01");
        site.Get(Geo);
        // The hidden fields carry the allocated fence's points as comma-ended lists for the page's
        // script.
        Assert.Equal(" 12.91,12.91,12.89,12.89,", site.Value(Body + "hdnSelectedLat"));
        Assert.Equal(" 77.59,77.61,77.61,77.59,", site.Value(Body + "hdnSelectedLong"));

        // The page posts the position and hdnisValidepunch as its script would set them; the test
        // sets them itself, true for a point inside the fence.
        var at = new Dictionary<string, string> { ["hdnLatitude"] = "12.9", ["hdnLongitude"] = "77.6", ["hdnisValidepunch"] = "true" };
        Assert.Contains("alert('Clock In Attendance will be Marked')", Alerts(Click(site, Geo, "lnkbtnClockIn", at)));
        Click(site, Geo, "lnkbtnBreakOut", at);
        // Outside the geofence (the page's script says so): refused.
        Assert.Contains("alert('Invalid location')", Alerts(Click(site, Geo, "lnkbtnClockOut", new() { ["hdnLatitude"] = "13.5", ["hdnLongitude"] = "77.6", ["hdnisValidepunch"] = "false" })));
        // Rows in order: the clock in fills only InPunchType and the break out only OutPunchType,
        // both Pending. The refused clock out added no row.
        Assert.Equal("Clock In//12.9/77.6/Pending,/Break Out/12.9/77.6/Pending", Db.Scalar(
            "SELECT string_agg(coalesce(InPunchType, '') || '/' || coalesce(OutPunchType, '') || '/' || Latitude || '/' || Longitude || '/' || WorkFlowStatus, ',' ORDER BY ManualEntryId) " +
            "FROM TA_Tbl_ManualEntry WHERE EmployeeId = 'GEO01' AND EntryType = 3 AND PunchDate = current_date"));
        Assert.Contains(">Clock In<", site.Text);
        Assert.Contains(">Break Out<", site.Text);

        // Web punches of a company without approval are approved at once; GEO02 has no geofence today.
        Db.Execute("UPDATE TA_Tbl_ApprovalSettings SET webClockInOut = false WHERE CompanyId = 4901");
        Click(site, Geo, "lnkbtnClockOut", at);
        Db.Execute("UPDATE TA_Tbl_ApprovalSettings SET webClockInOut = true WHERE CompanyId = 4901");
        Assert.Equal("Approved", Db.Scalar("SELECT WorkFlowStatus FROM TA_Tbl_ManualEntry WHERE EmployeeId = 'GEO01' AND OutPunchType = 'Clock Out'"));
        // GEO02's current allocations are removed, so opening the geo page alerts before any
        // punch.
        Db.Execute("DELETE FROM TA_Tbl_GeoFencingEmployee WHERE EmployeeId = $1 AND FromDate <= current_date + 300", Id("GEO02"));
        using var other = SignIn("GEO02");
        Assert.Contains("alert('Geofencing is not Allocated')", Alerts(other.Get(Geo)));
    }

    [PageFact(Self)]
    public void T29_The_self_manual_entry_records_in_and_out_punches_once_each()
    {
        Db.Execute("DELETE FROM TA_Tbl_ManualEntry WHERE EmployeeId = 'GEO01'");
        using var site = SignIn("GEO01");
        var page = Self + "?Emp_Id=GEO01";
        site.Get(page);
        Assert.Contains(">GEO In Reader<", site.Text);
        Assert.Contains("<option value=\"G1\">Shift In</option>", site.Text);
        // No punch type chosen: the page asks for one.
        Assert.Contains("rbtBox1()", Click(site, page, "btn_ShiftIN"));
        // EntryType 0 marks these self entries, as against 3 for the geo punches above.
        Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM TA_Tbl_ManualEntry WHERE EmployeeId = 'GEO01' AND EntryType = 0"));

        // A repeat of the same punch is refused only within the same minute, so the asserts below
        // branch on whether the clock moved on. For example, if the minute changed between the two
        // in-clicks, both are stored and the count is 2.
        var minute = DateTime.Now.Minute;
        Assert.Contains("location.replace('TA_UI_Transactions_ManualTimeEntry.aspx')", Click(site, page, "btn_ShiftIN", new() { ["hdn_InPunchType"] = "Shift In", ["txt_Reason"] = "GEO in" }));
        var again = Click(site, page, "btn_ShiftIN", new() { ["hdn_InPunchType"] = "Shift In", ["txt_Reason"] = "GEO in" });
        if (DateTime.Now.Minute == minute)
            Assert.Contains("<script>ManualTimeEntry()</script>", again); // the same punch: refused
        Click(site, page, "btn_ShiftOut", new() { ["hdn_OutPunchType"] = "Shift Out", ["txt_Reason"] = "GEO out" });
        Assert.Equal(DateTime.Now.Minute == minute ? 1L : 2L, Db.Scalar("SELECT count(*) FROM TA_Tbl_ManualEntry WHERE EmployeeId = 'GEO01' AND EntryType = 0 AND InPunchType = 'Shift In'"));
        // The first in-punch keeps its reason and is still Pending; its terminal and the
        // out-punch's below are checked as seeded.
        Assert.Equal("Shift In/4901/Pending/GEO in", Db.Scalar("SELECT InPunchType || '/' || InTerminal || '/' || WorkFlowStatus || '/' || Reason FROM TA_Tbl_ManualEntry WHERE EmployeeId = 'GEO01' AND EntryType = 0 ORDER BY ManualEntryId LIMIT 1"));
        Assert.Equal("Shift Out/4902/Pending", Db.Scalar("SELECT OutPunchType || '/' || OutTerminal || '/' || WorkFlowStatus FROM TA_Tbl_ManualEntry WHERE EmployeeId = 'GEO01' AND Reason = 'GEO out'"));
    }

    /// <summary>Chooses the footer's project and task (each posts the page back) and adds the entry.</summary>
    static string AddTask(SiteClient site, string task, string description, string spent)
    {
        // Each dropdown posts back and may re-render the footer. So each control name is looked up
        // again from site.Text after each postback, and earlier choices are posted again with
        // every request.
        string project = Named(site.Text, "ddlProjectNameAdd");
        site.PostBack(Sheet, null, new Dictionary<string, string> { [project] = "4901", ["__EVENTTARGET"] = project, ["__EVENTARGUMENT"] = "" });
        string taskList = Named(site.Text, "ddlTaskListAdd");
        site.PostBack(Sheet, null, new Dictionary<string, string> { [project] = "4901", [taskList] = task, ["__EVENTTARGET"] = taskList, ["__EVENTARGUMENT"] = "" });
        // The add link's name is read from its __doPostBack call, where the HTML encodes quotes as
        // &#39;.
        var add = Regex.Match(site.Text, @"__doPostBack\(&#39;([^&]*lbtnAdd)&#39;").Groups[1].Value;
        return site.PostBack(Sheet, null, new Dictionary<string, string> { [project] = "4901", [taskList] = task, [Named(site.Text, "txtadd_TaskDesc")] = description,
            [Named(site.Text, "txtaddSpentHours")] = spent, ["__EVENTTARGET"] = add, ["__EVENTARGUMENT"] = "" });
    }

    [PageFact(Sheet)]
    public void T28_Task_hours_of_a_work_from_home_day_are_entered_and_submitted_once()
    {
        int geo01 = Id("GEO01");
        Db.Execute("DELETE FROM TA_Tbl_TimeSheetEntry WHERE Employee_Id IN ($1, $2)", geo01, Id("GEO02"));
        // GEO01 is given an approved WFH leave from yesterday to tomorrow; GEO02 gets none, which
        // the last check relies on.
        Db.Execute("DELETE FROM TA_Tbl_LeaveApplication WHERE Employee_Id IN ($1, $2)", geo01, Id("GEO02"));
        Db.Execute("INSERT INTO TA_Tbl_LeaveApplication (Employee_Id, LeaveType_Id, Leave_FromDate, Leave_ToDate, Status) " +
            "SELECT $1, LeaveType_Id, current_date - 1, current_date + 1, 'Approved' FROM TA_Tbl_LeaveType WHERE LeaveType = 'WFH'", geo01);
        using var site = SignIn("GEO01");
        site.Get(Sheet);
        // An empty description is refused before any row is written.
        Assert.Contains("alert('Enter task description before saving')", Alerts(AddTask(site, "1", "", "03:30")));
        AddTask(site, "1", "GEO mapped the yard", "03:30");
        Assert.Contains("alert('Enter task description before saving')", Alerts(AddTask(site, "2", "", "")));
        AddTask(site, "2", "GEO wrote it up", "2:15");
        Assert.Contains(">GEO mapped the yard<", site.Text);
        Assert.Contains(">GEO Report<", site.Text);
        // "03:30" is stored as 210 SpentMinutes (3×60+30) and "2:15" as 135. The rows stay
        // IsSubmitted 0 until btn_add.
        Assert.Equal("1:210:Pending:04:00,2:135:Pending:02:00", Db.Scalar("SELECT string_agg(TaskID || ':' || SpentMinutes || ':' || Status || ':' || TaskHours, ',' ORDER BY TaskID) " +
            "FROM TA_Tbl_TimeSheetEntry WHERE Employee_Id = $1 AND EntryDate = current_date AND IsSubmitted = 0", geo01));
        // The same task again that day changes its entry.
        Assert.Contains(">GEO measured the yard<", AddTask(site, "1", "GEO measured the yard", "1:00"));
        // "1:00" gives 60 minutes, written over task 1's row instead of a new row.
        Assert.Equal("60 GEO measured the yard", Db.Scalar("SELECT SpentMinutes || ' ' || TaskDescription FROM TA_Tbl_TimeSheetEntry WHERE Employee_Id = $1 AND EntryDate = current_date AND TaskID = 1", geo01));

        Assert.Contains("alert('Timesheet entry saved successfully')", Alerts(site.PostBack(Sheet, null, new Dictionary<string, string> { ["__EVENTTARGET"] = Body + "btn_add", ["__EVENTARGUMENT"] = "" })));
        // Two rows, not three, because the repeated task updated its row.
        Assert.Equal(2L, Db.Scalar("SELECT count(*) FROM TA_Tbl_TimeSheetEntry WHERE Employee_Id = $1 AND IsSubmitted = 1", geo01));
        // A submitted day takes no more entries; without a work-from-home day there is no timesheet.
        Assert.Contains("alert('Timesheet entry is already entered for this date')", Alerts(AddTask(site, "2", "GEO late", "1:00")));
        using var other = SignIn("GEO02");
        other.Get(Sheet);
        // GEO02 has no WFH leave, so the page refuses the entry.
        Assert.Contains("Unable to find Work from home requisition", AddTask(other, "1", "GEO none", "1:00"));
        // Only GEO01's two submitted rows exist, so neither refusal wrote anything.
        Assert.Equal(2L, Db.Scalar("SELECT count(*) FROM TA_Tbl_TimeSheetEntry WHERE Employee_Id IN ($1, $2)", geo01, Id("GEO02")));
    }

    [PageFact(Sheet)]
    public void T28_Task_hours_for_tomorrow_are_refused()
    {
        int geo01 = Id("GEO01");
        Db.Execute("DELETE FROM TA_Tbl_LeaveApplication WHERE Employee_Id = $1", geo01);
        // The leave runs from today to tomorrow, so tomorrow is covered and the refusal can only
        // come from the future-date check.
        Db.Execute("INSERT INTO TA_Tbl_LeaveApplication (Employee_Id, LeaveType_Id, Leave_FromDate, Leave_ToDate, Status) " +
            "SELECT $1, LeaveType_Id, current_date, current_date + 1, 'Approved' FROM TA_Tbl_LeaveType WHERE LeaveType = 'WFH'", geo01);
        using var site = SignIn("GEO01");
        site.Get(Sheet);
        // The date box is set to tomorrow together with the project postback, so AddTask works on
        // that date.
        Click(site, Sheet, Named(site.Text, "ddlProjectNameAdd"), new() { ["txtShiftDate"] = Day(1), [Named(site.Text, "ddlProjectNameAdd")] = "4901" });
        Assert.Contains("alert('Timesheet entry should not be allowed to enter for future date')", Alerts(AddTask(site, "1", "GEO tomorrow", "1:00")));
        // No row was written for tomorrow despite the covering leave.
        Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM TA_Tbl_TimeSheetEntry WHERE Employee_Id = $1 AND EntryDate = current_date + 1", geo01));
    }
}
