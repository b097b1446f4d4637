/*
 * Integration tests for the leave and permission pages: multiple leave applications added, viewed,
 * modified and cancelled, the admin leave list, the days count and quota answers, the shift
 * exchange pop-up's list, permissions viewed, modified and cancelled, and the manual entry import.
 * Each test first clears the rows of the employees it uses, builds the posted form by hand,
 * including the grid's row field names, then checks the alerts in the returned HTML and the rows
 * left in the database. Leave dates are offsets from Start, the first run of five working days, so
 * the days applied for avoid Sundays and holidays.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using Xunit;

namespace Web.Tests;

/// <summary>
/// Multiple leave application (T01): T2E01 and T2E02 (Data/77_multiple_leave.sql) apply for their own leave,
/// several rows in one application, "T2 Casual" giving each 4 days a year; the days count and quota
/// answers the leave pages ask for; the shift exchange pop-up (T17).
/// </summary>
public class MultipleLeaveTests
{
    /// <summary>
    /// Grid formats a grid row's control prefix; {0:00} pads the row index to two digits, so index
    /// 2 gives "gvTestGrid$ctl02$".
    /// </summary>
    const string Body = "ctl00$BodyContentPH$", Grid = Body + "gvTestGrid$ctl{0:00}$";
    const string Add = "Transactions/TA_UI_Transactions_MultipleLeaveApplicationAdd.aspx";
    const string View = "Transactions/TA_UI_Transactions_MultipleLeaveApplicationView.aspx";

    static SiteClient SignIn(string user, string password = "emp@1001")
    {
        var site = new SiteClient();
        site.Get("Index.aspx");
        site.PostBack("Index.aspx", "btn_Enter", new Dictionary<string, string> { ["txt_UserName"] = user, ["txt_Password"] = password });
        return site;
    }

    /// <summary>
    /// A date this many days from today in MM/dd/yyyy with the invariant culture, so the posted
    /// text does not depend on the machine's culture.
    /// </summary>
    static string Day(int fromToday) => DateTime.Today.AddDays(fromToday).ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);

    /// <summary>
    /// Looks up an employee's numeric id from the code, fresh on each call.
    /// </summary>
    static int Id(string code) => Convert.ToInt32(Db.Scalar("SELECT Employee_Id FROM TA_Tbl_Employee WHERE Employee_Code_Id = $1", code));

    /// <summary>
    /// Reads the id of the "T2 Casual" leave type each time it is used.
    /// </summary>
    static string LeaveType => Db.Scalar("SELECT LeaveType_Id FROM TA_Tbl_LeaveType WHERE LeaveType = 'T2 Casual'").ToString();

    static void Reset(params string[] codes)
    {
        foreach (var code in codes)
        {
            // Removes the employee's application rows before their masters, then the permissions.
            Db.Execute("DELETE FROM TA_Tbl_LeaveApplication WHERE Employee_Id = $1", Id(code));
            Db.Execute("DELETE FROM TA_Tbl_LeaveApplicationMaster WHERE Employee_Id = $1", Id(code));
            Db.Execute("DELETE FROM TA_Tbl_Permission WHERE Employee_Id = $1", Id(code)); // leave is not taken on a day with a permission
        }
    }

    /// <summary>The fields of grid row n (1 = first) as the browser posts them: a leave row of "T2 Casual", whole days.</summary>
    static Dictionary<string, string> Row(int n, string from, string to, Dictionary<string, string> fields = null)
    {
        // Grid row n is posted as ctl n+1, so row 1 is ctl02 and row 2 is ctl03.
        var g = string.Format(Grid, n + 1);
        // Passing in an existing dictionary adds this row to it, which is how Row(2, ..., Row(1,
        // ...)) builds a two-row form.
        fields ??= new Dictionary<string, string>();
        fields[g + "ddlLeaveCategory"] = "1";
        fields[g + "ddlLeaveTypes"] = LeaveType;
        fields[g + "txtFromDate"] = from;
        fields[g + "txtToDate"] = to;
        // Session 1 on the first day to session 2 on the last day makes the row whole days.
        fields[g + "ddlSessionsFrom"] = "1";
        fields[g + "ddlSessionsTo"] = "2";
        return fields;
    }

    static Dictionary<string, string> Press(string button, Dictionary<string, string> fields)
    {
        // The event target gets the body prefix, so a grid control's path such as
        // "grv_LeaveApplication$ctl03$lbCancel" can be passed too.
        fields["__EVENTTARGET"] = Body + button;
        fields["__EVENTARGUMENT"] = "";
        return fields;
    }

    /// <summary>Opens the add page, fills the first row, adds a second row ("New row" checks the first) and applies.</summary>
    static string Apply(SiteClient site, string reason, (string From, string To) first, (string From, string To) second)
    {
        site.Get(Add);
        // Posts only the first row with btnNewRow; the page checks that row before it adds a
        // second one.
        var newRow = site.PostBack(Add, null, Press("btnNewRow", Row(1, first.From, first.To)));
        // If that postback already alerts (Alerts gives "" when there is none), its page is
        // returned and nothing is applied.
        if (Alerts(newRow) != "") return newRow;
        // Posts both rows again, row 2 built on top of row 1, together with the reason, and
        // applies them.
        var fields = Row(2, second.From, second.To, Row(1, first.From, first.To));
        fields[Body + "txtReason"] = reason;
        return site.PostBack(Add, null, Press("btnAdd", fields));
    }

    /// <summary>
    /// Id of the undeleted master with this reason, or null when none was saved, which Assert.Null
    /// checks.
    /// </summary>
    static object Master(string reason) => Db.Scalar("SELECT LeaveApplication_Id FROM TA_Tbl_LeaveApplicationMaster WHERE Reason = $1 AND IsDeleted = 0", reason);

    /// <summary>The page joins leave across Sundays and holidays: the first day from tomorrow that starts five working days on end.</summary>
    static int Start => Convert.ToInt32(Db.Scalar("SELECT min(o) FROM generate_series(1, 14) o WHERE NOT EXISTS (SELECT 1 FROM generate_series(o, o + 4) n " +
        "WHERE extract(dow FROM current_date + n) = 0 OR EXISTS (SELECT 1 FROM TA_SP_HolidayRecursion(current_date + n)))"));

    [PageFact(Add)]
    public void T01_Multiple_leave_is_applied_viewed_and_modified_and_the_balance_refuses_too_many_days()
    {
        // Clears both employees' leave and permissions so the 4-day allowance starts full.
        Reset("T2E01", "T2E02");
        // With o one day before Start, Day(o + 1) to Day(o + 5) are the five working days on end.
        int o = Start - 1;
        using (var site = SignIn("T2E02"))
        {
            // An empty reason is refused with the "Enter Reason" alert.
            Assert.Contains("alert('Enter Reason')", Alerts(Apply(site, "", (Day(o + 1), Day(o + 1)), (Day(o + 3), Day(o + 3)))));
            // T2E02 applies for one day and then two, 3 days in all.
            Assert.Contains("alert('Leave Application Saved')", Alerts(Apply(site, "T2 exam days", (Day(o + 1), Day(o + 1)), (Day(o + 3), Day(o + 4)))));
        }
        using var own = SignIn("T2E01");
        // T2E01 takes o+1 and o+2, then o+5, with o+3 and o+4 free between them: 3 of the 4 days.
        Assert.Contains("alert('Leave Application Saved')", Alerts(Apply(own, "T2 family visit", (Day(o + 1), Day(o + 2)), (Day(o + 5), Day(o + 5)))));
        Assert.Equal(3.0m, Db.Scalar("SELECT sum(NumberOfDays) FROM TA_Tbl_LeaveApplication WHERE Master_Id = $1 AND IsDeleted = 0", Master("T2 family visit")));
        // Both of T2E02's rows sit under a single master, still Pending.
        Assert.Equal(2L, Db.Scalar("SELECT count(*) FROM TA_Tbl_LeaveApplication WHERE Master_Id = $1 AND Employee_Id = $2 AND Status = 'Pending'", Master("T2 exam days"), Id("T2E02")));
        // The refused application with no reason saved no master.
        Assert.Null(Master(""));

        // One day of the 4 is left: two more days are refused, by the page and by the database.
        Assert.Contains("T2 Casual Leave exceeds the remaining number of leaves", Alerts(Apply(own, "T2 too many", (Day(o + 8), Day(o + 9)), (Day(o + 11), Day(o + 11)))));
        Assert.Null(Master("T2 too many"));
        // Calls the insert procedure directly for two days (o+8 to o+9) under the first master;
        // the database must refuse it as well as the page.
        var err = Assert.ThrowsAny<Exception>(() => Db.Scalar("SELECT * FROM TA_SP_InsertLeaveApplication_Angler($1, $2, '', $3::int, '1', $4, $5, '1', '2', 2, 'T2 direct', 0, '', '', '', 'P', '', '')",
            Master("T2 family visit"), Id("T2E01"), LeaveType, Day(o + 8), Day(o + 9)));
        Assert.Contains("exceeds the remaining leave", err.Message);

        // The view lists both rows; modify moves the second row a day on.
        var id = Master("T2 family visit");
        // Opens the leave list first, as the user would, before the view.
        own.Get("Transactions/TA_UI_Transactions_LeaveApplication.aspx");
        var view = own.Get($"{View}?LeaveApplication_Id={id}");
        Assert.Contains(Day(o + 1), view);
        Assert.Contains(Day(o + 5), view);
        // The modify button leads to the modify page, which shows the second row's day.
        var modify = own.PostBack($"{View}?LeaveApplication_Id={id}", null, Press("btnModify", new Dictionary<string, string>()));
        Assert.Contains("TA_UI_Transactions_MultipleLeaveApplicationModify.aspx", own.Url);
        Assert.Contains(Day(o + 5), modify);
        // Row 1 is kept and row 2 moves from o+5 to o+6.
        var fields = Row(2, Day(o + 6), Day(o + 6), Row(1, Day(o + 1), Day(o + 2)));
        fields[Body + "txtReason"] = "T2 family visit moved";
        // Posts the changes to the modify page with the master's id in its address.
        Assert.Contains("alert('Leave Application Saved')", Alerts(own.PostBack(own.Url + $"?leaveApplicationId={id}", null, Press("btnAdd", fields))));
        // The latest from date of the undeleted rows is now o+6.
        Assert.Equal(true, Db.Scalar("SELECT max(Leave_FromDate) = current_date + $2 FROM TA_Tbl_LeaveApplication WHERE Master_Id = $1 AND IsDeleted = 0", id, o + 6));
        // There are still two rows after the modify, not three.
        Assert.Equal(2L, Db.Scalar("SELECT count(*) FROM TA_Tbl_LeaveApplication WHERE Master_Id = $1 AND IsDeleted = 0", id));
        Assert.Equal("T2 family visit moved", Db.Scalar("SELECT Reason FROM TA_Tbl_LeaveApplicationMaster WHERE LeaveApplication_Id = $1", id));

        // The admin leave list (T02) shows the rows of both employees' applications, and finds one by code.
        using var admin = SignIn("admin", "admin@123");
        var list = admin.Get("Transactions/TA_UI_Transactions_LeaveApplicationAdmin.aspx");
        // Theo Tleave, T2E02's name, shows up among the rows of both employees.
        Assert.Contains("Theo Tleave", list);
        Assert.Contains($"{Day(o + 6)}</span>", list);
        // Searching by T2E01's code lists that application and leaves T2E02's out.
        list = admin.PostBack("Transactions/TA_UI_Transactions_LeaveApplicationAdmin.aspx", Body + "btn_Search", new Dictionary<string, string> { [Body + "txtEmployeeId"] = "T2E01" });
        Assert.Contains($"LeaveApplication_Id={id}", list);
        Assert.DoesNotContain("Theo Tleave", list);

        // Cancelling the second row in the view leaves the first, and gives its day back.
        own.Get($"{View}?LeaveApplication_Id={id}");
        // ctl03 is the grid's second data row, so its cancel link cancels the row at o+6.
        own.PostBack($"{View}?LeaveApplication_Id={id}", null, Press("grv_LeaveApplication$ctl03$lbCancel", new Dictionary<string, string>()));
        // Every undeleted row left starts on o+1, the kept first row.
        Assert.Equal(true, Db.Scalar("SELECT bool_and(Leave_FromDate = current_date + $2) FROM TA_Tbl_LeaveApplication WHERE Master_Id = $1 AND IsDeleted = 0", id, o + 1));
        // The allowance is back to 4 minus the 2 days still taken, that is 2.
        Assert.Equal(2.0m, Db.Scalar("SELECT \"Number Of Days\" FROM TA_SP_GetRemainingNumberOfLeaves_Angler($1, -1, 0, '')", Id("T2E01")));
    }

    [PageFact(Add)]
    public void T01_Leave_next_to_an_existing_leave_counts_its_days_and_is_mailed_filled_in()
    {
        Reset("T2E02");
        // With o = Start, Day(o) to Day(o + 4) are five working days on end.
        int o = Start;
        using var site = SignIn("T2E02");
        // Takes o, o+1 and o+3: two days on end, a gap, then one day, 3 days in all.
        Assert.Contains("alert('Leave Application Saved')", Alerts(Apply(site, "T2 first days", (Day(o), Day(o + 1)), (Day(o + 3), Day(o + 3)))));
        // Applies for a single one-day row with the reason given and returns the page.
        string One(string reason, string day)
        {
            site.Get(Add);
            var fields = Row(1, day, day);
            fields[Body + "txtReason"] = reason;
            return site.PostBack(Add, null, Press("btnAdd", fields));
        }
        // The day between them joins leave of three days on end: refused; the day after the single day is taken.
        Assert.Contains("Leave cannot be applied more than 2days continuously", Alerts(One("T2 third day", Day(o + 2))));
        Assert.Contains("alert('Leave Application Saved')", Alerts(One("T2 next day", Day(o + 4))));
        // The refused day saved no row.
        Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM TA_Tbl_LeaveApplication WHERE Employee_Id = $1 AND Leave_FromDate = current_date + $2", Id("T2E02"), o + 2));
        // 2 + 1 days from the first application plus the one day taken next: 4 days.
        Assert.Equal(4.0m, Db.Scalar("SELECT sum(NumberOfDays) FROM TA_Tbl_LeaveApplication WHERE Employee_Id = $1 AND IsDeleted = 0", Id("T2E02")));

        // Walks up from the test's output folder to the folder holding Web/Web.csproj, where
        // .run/smtp.log lies.
        var dir = new DirectoryInfo(AppContext.BaseDirectory);
        while (!File.Exists(Path.Combine(dir.FullName, "Web", "Web.csproj"))) dir = dir.Parent;
        var log = Regex.Replace(File.ReadAllText(Path.Combine(dir.FullName, ".run", "smtp.log")), "=['\"]\nb['\"]", ""); // quoted-printable lines joined
        // The last place the reason appears marks the most recent mail.
        var end = log.LastIndexOf("T2 next day");
        var mail = log[log.LastIndexOf("<div", end)..log.IndexOf("Click here", end)]; // the body, filled in, with the table of rows
        // The mail names the employee code and the day taken, each as the whole text of an
        // element.
        Assert.Contains(">T2E02<", mail);
        Assert.Contains($">{Day(o + 4)}<", mail);
        Assert.DoesNotContain("<<", mail);
    }

    /// <summary>
    /// Asks the days count page for an employee and a date range, with the session names escaped
    /// for the address; a count comes back as the number followed by a comma.
    /// </summary>
    static string Days(SiteClient site, string code, string from, string to, string sessionFrom, string sessionTo) =>
        site.Ajax($"Transactions/NumberofDaysCount.aspx?FromDate={from}&ToDate={to}&Fromsession={Uri.EscapeDataString(sessionFrom)}" +
                  $"&Tosession={Uri.EscapeDataString(sessionTo)}&LeaveTypeId={LeaveType}&EmployeeId={Id(code)}&leavetypename=Leave&ApplicationYear=");

    [PageFact("Transactions/NumberofDaysCount.aspx")]
    public void Days_count_quota_and_the_shift_exchange_pick_answer_for_the_employee()
    {
        Reset("T2E02");
        using var site = SignIn("admin", "admin@123");
        // First half of the first day to second half of the second day counts 2 days.
        Assert.StartsWith("2,", Days(site, "T2E02", Day(1), Day(2), "First half", "Second half"));
        // Starting on the second half of the first day leaves half a day off: 1.5.
        Assert.StartsWith("1.5,", Days(site, "T2E02", Day(1), Day(2), "Second half", "Second half"));
        // A from date after the to date gives "FromToDates" rather than a count.
        Assert.Equal("FromToDates", Days(site, "T2E02", Day(2), Day(1), "First half", "Second half"));
        Assert.Equal("DateOfJoining", Days(site, "T2E03", Day(1), Day(2), "First half", "Second half"));
        // No leave type id gives "NoLeaveTypeId".
        Assert.Equal("NoLeaveTypeId", site.Ajax($"Transactions/NumberofDaysCount.aspx?FromDate={Day(1)}&ToDate={Day(2)}&Fromsession=First%20half" +
            $"&Tosession=Second%20half&LeaveTypeId=&EmployeeId={Id("T2E02")}&leavetypename=&ApplicationYear="));

        // Strips all whitespace from the quota pop-up so cells can be compared as text; "T2
        // Casual" becomes "T2Casual".
        string Quota() => Regex.Replace(site.Get($"Transactions/PopUp_EmployeeLeaveQuota.aspx?EmpId={Id("T2E02")}&ApplicationYearsetting=" +
            $"{Db.Scalar("SELECT YearSettings_Id FROM TA_Tbl_YearSettings WHERE IsActive = 1")}&ToDate={Day(1)}"), @"\s+", "");
        // With no leave taken the quota shows all 4 days.
        Assert.Contains("<td>T2Casual</td><td>4.00</td>", Quota());
        // A pending day inserted straight into the table already lowers the quota from 4.00 to
        // 3.00.
        Db.Execute("INSERT INTO TA_Tbl_LeaveApplication (Employee_Id, LeaveType_Id, Type, Leave_FromDate, Leave_ToDate, NumberOfDays, Reason, Status, YearSettings_Id) " +
                   "VALUES ($1, $2::int, 'Leave', current_date + 1, current_date + 1, 1, 'T2 quota', 'Pending', (SELECT YearSettings_Id FROM TA_Tbl_YearSettings WHERE IsActive = 1))",
                   Id("T2E02"), LeaveType);
        Assert.Contains("<td>T2Casual</td><td>3.00</td>", Quota());

        // The shift exchange pop-up puts the employee picked in the signed-in user's list, and takes him out.
        var admin = Id("admin");
        // Empties the admin's list first so only the two picks below are counted.
        Db.Execute("DELETE FROM TA_Tbl_TempShiftAllocation WHERE LoginEmployeeId = $1", admin);
        site.Ajax($"Transactions/AjaxShiftExchangePopUp.aspx?EmpId={Id("T2E02")}&Mode=Insert");
        site.Ajax($"Transactions/AjaxShiftExchangePopUp.aspx?EmpId={Id("T2E01")}&Mode=Insert");
        // Both picked codes are in the list, in code order.
        Assert.Equal("T2E01,T2E02", Db.Scalar("SELECT string_agg(EmployeeId, ',' ORDER BY EmployeeId) FROM TA_Tbl_TempShiftAllocation WHERE LoginEmployeeId = $1", admin));
        Assert.Equal("Theo Tleave", Db.Scalar("SELECT EmployeeName FROM TA_Tbl_TempShiftAllocation WHERE LoginEmployeeId = $1 AND EmpID = $2", admin, Id("T2E02")));
        // Delete takes only T2E01 out, leaving T2E02.
        site.Ajax($"Transactions/AjaxShiftExchangePopUp.aspx?EmpId={Id("T2E01")}&Mode=Delete");
        Assert.Equal("T2E02", Db.Scalar("SELECT string_agg(EmployeeId, ',') FROM TA_Tbl_TempShiftAllocation WHERE LoginEmployeeId = $1", admin));
    }

    const string PermissionView = "Transactions/TA_UI_Transactions_LeavePermissionView.aspx", PermissionModify = "Transactions/TA_UI_Transactions_LeavePermissionModify.aspx";

    /// <summary>
    /// Inserts a permission for tomorrow from fromHour for the given hours, with NoOfHours as
    /// two-digit hours, e.g. (10, 1) gives 10:00 to 11:00 and "01:00", and returns its id.
    /// </summary>
    static int Permission(string code, int fromHour, int hours, string reason) => Convert.ToInt32(Db.Scalar(
        "INSERT INTO TA_Tbl_Permission (Employee_Id, Permission_Date, Permission_FromTime, Permission_ToTime, NoOfHours, Reason, YearSettings_Id, AddedBy) " +
        "VALUES ($1, current_date + 1, current_date + 1 + make_interval(hours => $2), current_date + 1 + make_interval(hours => $2 + $3), " +
        "lpad($3::text, 2, '0') || ':00', $4, (SELECT YearSettings_Id FROM TA_Tbl_YearSettings WHERE IsActive = 1), $1) RETURNING Permission_Id",
        Id(code), fromHour, hours, reason));

    /// <summary>
    /// Tomorrow at the hour given, as MM/dd/yyyy hh:mm:ss tt in the invariant culture; 14 gives
    /// 02:00:00 PM.
    /// </summary>
    static string T(int hour) => DateTime.Today.AddDays(1).AddHours(hour).ToString("MM/dd/yyyy hh:mm:ss tt", CultureInfo.InvariantCulture);

    [PageFact(PermissionModify)]
    public void T04_A_permission_is_viewed_modified_and_cancelled_and_may_not_overlap_or_exceed_the_month()
    {
        Reset("T2E01");
        // bank runs from 10 to 11 and school from 17 to 18, both tomorrow.
        int bank = Permission("T2E01", 10, 1, "T2 bank"), school = Permission("T2E01", 17, 1, "T2 school");
        using var site = SignIn("T2E01");
        site.Get("Transactions/TA_UI_Transactions_LeavePermission.aspx");
        Assert.Contains("T2 bank", site.Get($"{PermissionView}?Permission_Id={bank}"));
        site.Get("Transactions/TA_UI_Transactions_LeavePermission.aspx");
        Assert.Contains("T2 bank", site.Get($"{PermissionModify}?Permission_Id={bank}"));
        // Moves bank to 14 to 16, two hours, with a new reason.
        var saved = site.PostBack($"{PermissionModify}?Permission_Id={bank}", null, Press("btn_Modify", new Dictionary<string, string>
        {
            [Body + "txt_StartTime"] = T(14), [Body + "txt_EndTime"] = T(16), [Body + "txt_NumberOfHours"] = "02:00", [Body + "txtReason"] = "T2 bank moved",
        }));
        Assert.Contains("saved successfully", Alerts(saved));
        // The row now holds the new times, hours and reason.
        Assert.Equal("14:00-16:00 02:00 T2 bank moved", Db.Scalar("SELECT to_char(Permission_FromTime, 'HH24:MI') || '-' || to_char(Permission_ToTime, 'HH24:MI') || ' ' || NoOfHours || ' ' || Reason FROM TA_Tbl_Permission WHERE Permission_Id = $1", bank));

        // Another permission's hours, and more than the policy's 4 hours in the month, are refused.
        string Edit(int from, int to, string hours) => Assert.ThrowsAny<Exception>(() => Db.Scalar(
            "SELECT * FROM TA_SP_EditPermissionApplication($1, 1, '', $2, $3, 'T2 edit', '', 'Pending', '', $4, '')", bank, T(from), T(to), hours)).Message;
        // Moving bank to 15 to 18 overlaps school's 17 to 18.
        Assert.Contains("already applied for these hours", Edit(15, 18, "03:00"));
        // 9 to 13 overlaps nothing, but 4 hours for bank plus school's 1 hour makes 5, over the 4
        // allowed.
        Assert.Contains("exceed the monthly allowance", Edit(9, 13, "04:00"));

        site.Get($"{PermissionView}?Permission_Id={school}");
        // Cancels school with a reason through the view page's delete button.
        site.PostBack($"{PermissionView}?Permission_Id={school}", Body + "btn_Delete", new Dictionary<string, string> { [Body + "txtReasonForCancel"] = "T2 not needed" });
        Assert.Equal(1, Db.Scalar("SELECT IsDeleted FROM TA_Tbl_Permission WHERE Permission_Id = $1", school));
    }

    [PageFact(PermissionModify)]
    public void T04_A_permission_whose_id_passes_32767_is_modified()
    {
        Reset("T2E01");
        // Frees id 40000 so the update below cannot clash with a row left by an earlier run.
        Db.Execute("DELETE FROM TA_Tbl_Permission WHERE Permission_Id = 40000");
        // Moves a new permission to id 40000, past 32767, the largest 16-bit signed value.
        Db.Execute("UPDATE TA_Tbl_Permission SET Permission_Id = 40000 WHERE Permission_Id = $1", Permission("T2E01", 10, 1, "T2 optician"));
        using var site = SignIn("T2E01");
        site.Get("Transactions/TA_UI_Transactions_LeavePermission.aspx");
        Assert.Contains("T2 optician", site.Get($"{PermissionModify}?Permission_Id=40000"));
        var saved = site.PostBack($"{PermissionModify}?Permission_Id=40000", null, Press("btn_Modify", new Dictionary<string, string>
        {
            [Body + "txt_StartTime"] = T(14), [Body + "txt_EndTime"] = T(15), [Body + "txt_NumberOfHours"] = "01:00", [Body + "txtReason"] = "T2 optician moved",
        }));
        Assert.Contains("saved successfully", Alerts(saved));
        // The modify saved onto the row with the large id.
        Assert.Equal("T2 optician moved", Db.Scalar("SELECT Reason FROM TA_Tbl_Permission WHERE Permission_Id = 40000"));
    }

    /// <summary>T2E02, without special rights, opens a fresh permission of T2E01 (the reason given) on the page given: the page sends him to the list without it.</summary>
    static (SiteClient site, int id) OpenAnothersPermission(string page, int fromHour, string reason)
    {
        // Clears T2E01's rows and adds one permission, the one T2E02 then tries to open.
        Reset("T2E01");
        int id = Permission("T2E01", fromHour, 1, reason);
        var site = SignIn("T2E02");
        site.Get("Transactions/TA_UI_Transactions_LeavePermission.aspx");
        // The page must not show the other employee's reason.
        Assert.DoesNotContain(reason, site.Get($"{page}?Permission_Id={id}"));
        // The client ends on the permission list page.
        Assert.EndsWith("/Transactions/TA_UI_Transactions_LeavePermission.aspx", site.Url);
        return (site, id);
    }

    /// <summary>Another employee's permission is not opened for a user without special rights: the page sends him to the list, and his modify changes nothing.</summary>
    [PageFact(PermissionModify)]
    public void T04_Another_employees_permission_is_neither_shown_nor_modified()
    {
        var (site, bank) = OpenAnothersPermission(PermissionModify, 10, "T2 locksmith");
        // Disposes the client when the test ends.
        using var _ = site;
        site.PostBack($"{PermissionModify}?Permission_Id={bank}", null, Press("btn_Modify", new Dictionary<string, string>
        {
            [Body + "txt_StartTime"] = T(14), [Body + "txt_EndTime"] = T(15), [Body + "txt_NumberOfHours"] = "01:00", [Body + "txtReason"] = "T2 locksmith moved",
        }));
        // The reason is unchanged, so the modify posted by T2E02 did nothing.
        Assert.Equal("T2 locksmith", Db.Scalar("SELECT Reason FROM TA_Tbl_Permission WHERE Permission_Id = $1", bank));
    }

    /// <summary>Another employee's permission is not shown on the view page to a user without special rights, nor cancelled by him: the page sends him to the list.</summary>
    [PageFact(PermissionView)]
    public void T04_Another_employees_permission_is_neither_viewed_nor_cancelled()
    {
        var (site, school) = OpenAnothersPermission(PermissionView, 17, "T2 parents evening");
        using var _ = site;
        site.PostBack($"{PermissionView}?Permission_Id={school}", Body + "btn_Delete", new Dictionary<string, string> { [Body + "txtReasonForCancel"] = "T2 not mine" });
        // IsDeleted stays 0, so the cancel posted by T2E02 did nothing.
        Assert.Equal(0, Db.Scalar("SELECT IsDeleted FROM TA_Tbl_Permission WHERE Permission_Id = $1", school));
    }

    [PageFact("Transactions/TA_UI_Transactions_ManualEntryImport.aspx")]
    public void T08_Manual_entries_are_imported_from_a_file_and_a_file_without_reason_is_refused()
    {
        const string Import = "Transactions/TA_UI_Transactions_ManualEntryImport.aspx";
        // Clears both employees' manual entries so the counts below only see this test's rows.
        Db.Execute("DELETE FROM TA_Tbl_ManualEntry WHERE EmployeeId IN ('T2E01', 'T2E02')");
        using var site = SignIn("admin", "admin@123");
        // The template is the header row of the import, filled in below.
        site.Get(Import);
        // The template button answers with the import's header row, trimmed of its line end.
        var template = site.PostBack(Import, null, new Dictionary<string, string> { ["__EVENTTARGET"] = Body + "btnTemplate", ["__EVENTARGUMENT"] = "" }).TrimEnd();
        Assert.Equal("Si.No,Employee_Id,In_Date,In_Time,In_Punch_Type,Out_Date,Out_Time,Out_Punch_Type,Reason", template);
        string Upload(string reason)
        {
            // Today's date as dd-MMM-yyyy with the invariant culture, used for both the in and the
            // out date.
            string day = DateTime.Today.ToString("dd-MMM-yyyy", CultureInfo.InvariantCulture);
            var csv = System.Text.Encoding.UTF8.GetBytes(template + "\n" +
                $"1,T2E01,{day},09:00,Shift In,{day},18:00,Shift Out,{reason}\n2,T2E02,{day},10:00,Shift In,{day},19:00,Shift Out,{reason}\n");
            // Reloads the import page, with its upload button, before each upload.
            Assert.Contains("btn_Upload", site.Get(Import));
            return Alerts(site.PostFile(Import, null, Body + "fp_ManualEntryImport", "T2_import.csv", csv,
                new Dictionary<string, string> { ["__EVENTTARGET"] = Body + "btn_Upload", ["__EVENTARGUMENT"] = "" }));
        }
        // A file whose rows have no reason is refused with an alert.
        Assert.Contains("alert('Please fill Reason for all Manual Time Entries !')", Upload(""));
        // The refused file stored no rows at all.
        Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM TA_Tbl_ManualEntry WHERE EmployeeId IN ('T2E01', 'T2E02')"));
        Assert.Contains("imported Sucessfully", Upload("T2 forgot card"));
        // Both rows are stored as Approved entries of type 1 for today, with the times from the
        // file.
        Assert.Equal("T2E01 09:00-18:00 Approved,T2E02 10:00-19:00 Approved", Db.Scalar(
            "SELECT string_agg(EmployeeId || ' ' || InTime || '-' || OutTime || ' ' || WorkFlowStatus, ',' ORDER BY EmployeeId) FROM TA_Tbl_ManualEntry " +
            "WHERE Reason = 'T2 forgot card' AND EntryType = 1 AND PunchDate = current_date"));
    }

    [PageFact(PermissionView)]
    public void T04_A_permission_reason_with_markup_is_shown_as_text()
    {
        Reset("T2E01");
        int id = Permission("T2E01", 10, 1, "<b>T2 dentist</b>");
        using var site = SignIn("T2E01");
        site.Get("Transactions/TA_UI_Transactions_LeavePermission.aspx");
        var html = site.Get($"{PermissionView}?Permission_Id={id}");
        // The markup in the reason must come back encoded, and not as live tags.
        Assert.Contains("&lt;b&gt;T2 dentist&lt;/b&gt;", html);
        Assert.DoesNotContain("<b>T2 dentist</b>", html);
    }
}
