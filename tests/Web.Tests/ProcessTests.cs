/*
 * Tests for attendance processing, discrepancy correction and month closure, run as admin with
 * SiteClient and checked against the database. A typical test resets an employee with Swipes,
 * writes swipes, manual entries, leave or on-duty rows straight to tables, picks employees and
 * posts the reprocessing page through Run, then reads each processed day back with Day as one
 * pipe-joined line. Picking must come before processing in the same signed-in session: a Run with
 * no codes keeps the employees picked earlier. Tests share the rows of PR001 to PR005 and the
 * company 670 closures, so each one clears what it needs first and deletes the closures and void
 * swipes it leaves behind.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Web.Tests;

/// <summary>
/// Attendance processing (T20) through the data reprocessing page as the administrator
/// (SuperAdmin): PR001-PR003 of Data/67_process.sql are picked, their swipes of the week of
/// 2026-11-02 (shift PRD 09:00-18:00, Sunday off, Friday a holiday) are processed, and each day's
/// status and figures are read back from TA_Tbl_ProcessedData.
/// </summary>
public class ProcessTests
{
    /// <summary>
    /// Prefix of the server field names under the body placeholder, used for every form key and
    /// event target below.
    /// </summary>
    const string P = "ctl00$BodyContentPH$";
    const string Reprocess = "Transactions/TA_UI_Transaction_DataReprocessing.aspx";

    /// <summary>
    /// Signs in as admin on a fresh client; every test in this class except the restricted-rights
    /// one works through it.
    /// </summary>
    static SiteClient Admin()
    {
        var site = new SiteClient();
        site.Get("Index.aspx");
        site.PostBack("Index.aspx", "btn_Enter", new Dictionary<string, string> { ["txt_UserName"] = "admin", ["txt_Password"] = "admin@123" });
        return site;
    }

    /// <summary>Clears the employee's swipes, entries, leave, on-duty and processed days and the November 2026 closure, then adds the swipes ("yyyy-MM-dd HH:mm", a trailing " void" voids it).</summary>
    static void Swipes(string code, params string[] swipes)
    {
        // Deletes all of the employee's data that processing reads or writes, so a day's result
        // depends only on the rows the test adds afterwards.
        Db.Execute("DELETE FROM TA_Tbl_RawData WHERE Employee_Code_Id = $1", code);
        Db.Execute("DELETE FROM TA_Tbl_ManualEntry WHERE EmployeeId = $1", code);
        Db.Execute("DELETE FROM TA_Tbl_ProcessedData WHERE Employee_Code_Id = $1", code);
        Db.Execute("DELETE FROM TA_Tbl_LeaveApplication WHERE Employee_Id = (SELECT Employee_Id FROM TA_Tbl_Employee WHERE Employee_Code_Id = $1)", code);
        Db.Execute("DELETE FROM TA_Tbl_OnDuty WHERE EmployeeId = $1", code);
        // The November closure is removed because a closed month is left as it was when
        // reprocessed, as the last part of the processing test shows.
        Db.Execute("DELETE FROM TA_Tbl_MonthClosure WHERE CompanyId = 670 AND MonthClosure_Year = 2026 AND MonthClosure_Month = 'November'");
        // Each swipe text is split by position: "2026-11-04 08:00 void" gives date "2026-11-04",
        // time "08:00" and IsVoid true. The card number is the employee code, and the terminal is
        // 967.
        foreach (var s in swipes)
            Db.Execute("INSERT INTO TA_Tbl_RawData (Employee_Code_Id, CardNo, PunchDate, PunchTime, IsVoid, Terminal_Id) VALUES ($1, $1, $2::date, $3::time, $4, 967)",
                code, s.Substring(0, 10), s.Substring(11, 5), s.EndsWith("void"));
    }

    /// <summary>Picks the employees (the first by code, the others as the picker does; none: those picked stay) and reprocesses from..to (MM/dd/yyyy).</summary>
    static string Run(SiteClient site, string from, string to, params string[] codes)
    {
        // The first code is picked through the single-employee page, whose answer must not say
        // Invalid.
        if (codes.Length > 0)
            Assert.DoesNotContain("Invalid", site.Get("Transactions/EmpShiftSingle.aspx?EmployeeCodeID=" + codes[0]));
        // Every further code is added by its numeric Employee_Id, looked up from the code.
        foreach (var code in codes.Skip(1))
            site.Get($"System%20Settings/AjaxShiftAllocation.aspx?Mode=Insert&EmpId={Db.Scalar("SELECT Employee_Id FROM TA_Tbl_Employee WHERE Employee_Code_Id = $1", code)}");
        // After picking, the reprocessing page must list a PR code.
        if (codes.Length > 0)
            Assert.Contains(">PR", site.Get(Reprocess));
        // Posts btn_Save with the MM/dd/yyyy dates, and returns the response for any message
        // checks.
        return site.PostBack(Reprocess, null, new Dictionary<string, string>
        {
            ["__EVENTTARGET"] = P + "btn_Save", ["__EVENTARGUMENT"] = "", [P + "txt_StartDate"] = from, [P + "txt_ToDate"] = to,
        });
    }

    /// <summary>Status|in|out|worked|late|early|OT|weekly-off OT|holiday OT of a processed day.</summary>
    static string Day(string code, string day) => (string)Db.Scalar(
        "SELECT concat_ws('|', LeaveType, InTime, OutTime, HrsWork, LateIn, EarlyOut, HrsOT, OffOT, HolOT) FROM TA_Tbl_ProcessedData " +
        "WHERE Employee_Code_Id = $1 AND Date::date = $2::date", code, day);

    [PageFact(Reprocess)]
    public void T20_the_picked_employees_days_are_processed_and_the_rest_listed_as_non_processed()
    {
        // 08:55 to 18:05 and 09:00 to 18:00 for PR001, one day for PR002, a lone in punch for
        // PR003, and PRX99 as a card with no employee.
        Swipes("PR001", "2026-11-02 08:55", "2026-11-02 18:05", "2026-11-03 09:00", "2026-11-03 18:00");
        Swipes("PR002", "2026-11-02 09:05", "2026-11-02 17:55");
        Swipes("PR003", "2026-11-02 09:00");
        Db.Execute("INSERT INTO TA_Tbl_RawData (Employee_Code_Id, CardNo, PunchDate, PunchTime) VALUES ('PRX99', 'PRX99', '2026-11-02', '09:00')");
        using var site = Admin();

        // An empty From date is refused before anything is processed, yet PR001 and PR002 stay
        // picked in this session.
        Assert.Contains("Schedule From cannot be Empty", Run(site, "", "11/03/2026", "PR001", "PR002"));
        Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM TA_Tbl_ProcessedData WHERE Employee_Code_Id IN ('PR001', 'PR002')"));

        // With no codes, the employees picked at the refused run are used.
        var page = Run(site, "11/02/2026", "11/03/2026");
        Assert.Contains("location.replace('TA_UI_Transaction_DataReprocessing.aspx')", page);
        // 08:55 to 18:05 gives 9:10 worked; neither late nor early, because the times fall outside
        // the 09:00 to 18:00 shift.
        Assert.Equal("P|08:55|18:05|09:10|0|0|0|0|0", Day("PR001", "2026-11-02"));
        Assert.Equal("P|09:00|18:00|09:00|0|0|0|0|0", Day("PR001", "2026-11-03"));
        // 09:05 to 17:55 is 8:50 worked and shows no late or early minutes.
        Assert.Equal("P|09:05|17:55|08:50|0|0|0|0|0", Day("PR002", "2026-11-02"));
        // A working day with no swipes is stored as absent with every figure 0.
        Assert.Equal("A|0|0|0|0|0|0|0|0", Day("PR002", "2026-11-03"));
        Assert.Null(Day("PR003", "2026-11-02")); // not picked
        // No rows of TA_Tbl_TempShiftAllocation for LoginEmployeeId 1 remain after processing.
        Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM TA_Tbl_TempShiftAllocation WHERE LoginEmployeeId = 1"));

        // Lists swipes not processed up to 30 November.
        var list = site.Get("Transactions/TA_UI_Transaction_NonProcessedData.aspx?Fromdate=11/30/2026");
        Assert.Contains("PRX99", list);     // a card of no employee
        Assert.Contains("PR003", list);     // swipes still to process
        Assert.DoesNotContain("PR001", list);

        const string Process = "Transactions/TA_UI_Transactions_DataProcess.aspx";
        // The page is loaded before btn_Submit is posted with no fields.
        site.Get(Process);
        // The data-process page reaches the database with the decrypted connection string.
        Assert.DoesNotContain("initialization string", site.PostBack(Process, P + "btn_Submit", new Dictionary<string, string>()));
        // It writes a row under the swipe card of each deleted employee for every processed date: off the other tests' days.
        Db.Execute("DELETE FROM TA_Tbl_ProcessedData p USING TA_Tbl_Employee e WHERE e.IsDeleted = 1 AND p.Employee_Code_Id = e.SwipeCardNo::text");
    }

    [PageFact(Reprocess)]
    public void Processing_applies_late_early_absent_weekly_off_holiday_OT_manual_entries_void_swipes_leave_on_duty_and_closed_months()
    {
        Swipes("PR001",
            "2026-11-02 09:25", "2026-11-02 17:30",                      // late 25, early 30 (grace 10)
            "2026-11-03 09:08", "2026-11-03 18:45",                      // within grace, 37 min OT rounded off to an hour
            "2026-11-04 08:00 void", "2026-11-04 09:00", "2026-11-04 18:10", // void swipe ignored; 10 min extra is no OT
            "2026-11-06 10:00", "2026-11-06 14:00",                      // holiday worked
            "2026-11-08 10:00", "2026-11-08 12:30");                     // weekly off worked
        // The approved entry on Saturday 7th must count as a worked day; the pending one on
        // Thursday 5th must not.
        Db.Execute("INSERT INTO TA_Tbl_ManualEntry (EmployeeId, PunchDate, InDate, InTime, OutDate, OutTime, WorkFlowStatus) VALUES " +
                   "('PR001', '2026-11-07', '11/07/2026', '09:00:00', '11/07/2026', '18:00:00', 'Approved'), " +
                   "('PR001', '2026-11-05', '11/05/2026', '09:00:00', '11/05/2026', '18:00:00', 'Pending')");
        // Called with no swipes, so it only clears PR002.
        Swipes("PR002");
        int pr2 = (int)Db.Scalar("SELECT Employee_Id FROM TA_Tbl_Employee WHERE Employee_Code_Id = 'PR002'");
        // Approved leave on the 2nd and 3rd; pending leave on the 4th.
        Db.Execute("INSERT INTO TA_Tbl_LeaveApplication (Employee_Id, Leave_FromDate, Leave_ToDate, Status) VALUES ($1, '2026-11-02', '2026-11-03', 'Approved'), ($1, '2026-11-04', '2026-11-04', 'Pending')", pr2);
        // On-duty requests as the on-duty pages keep them: the request and its day as a manual entry of type 2; the pending one is not used.
        Db.Execute("WITH o AS (INSERT INTO TA_Tbl_OnDuty (EmployeeId, FromDate, ToDate, FromTime, ToTime, Status) VALUES " +
                   "('PR002', '2026-11-05', '2026-11-05', '09:00', '18:00', 'Approved'), ('PR002', '2026-11-07', '2026-11-07', '09:00', '18:00', 'Pending') RETURNING *) " +
                   "INSERT INTO TA_Tbl_ManualEntry (EmployeeId, PunchDate, InDate, InTime, OutDate, OutTime, WorkFlowStatus, EntryType, OnDutyId) " +
                   "SELECT EmployeeId, FromDate, to_char(FromDate, 'MM/DD/YYYY'), '09:00:00', to_char(FromDate, 'MM/DD/YYYY'), '18:00:00', Status, 2, OnDutyId FROM o");
        using var site = Admin();
        // Processes the whole week, Monday 2nd to Sunday 8th, for both employees.
        Run(site, "11/02/2026", "11/08/2026", "PR001", "PR002");

        // 09:25 to 17:30 is 8:05 worked, 25 minutes late after 09:00 and 30 early before 18:00,
        // both beyond the 10-minute grace.
        Assert.Equal("P|09:25|17:30|08:05|00:25|00:30|0|0|0", Day("PR001", "2026-11-02"));
        Assert.Equal("P|09:08|18:45|09:37|0|0|01:00|0|0", Day("PR001", "2026-11-03"));
        // The first swipe that is not void, 09:00, is the in time.
        Assert.Equal("P|09:00|18:10|09:10|0|0|0|0|0", Day("PR001", "2026-11-04"));
        Assert.Equal("A|0|0|0|0|0|0|0|0", Day("PR001", "2026-11-05"));        // pending manual entry not used
        // 4 hours on Friday's holiday show under HolOT as well as hours worked.
        Assert.Equal("H|10:00|14:00|04:00|0|0|0|0|04:00", Day("PR001", "2026-11-06"));
        Assert.Equal("P|09:00|18:00|09:00|0|0|0|0|0", Day("PR001", "2026-11-07")); // approved manual entry
        // 2:30 on Sunday's weekly off shows under OffOT.
        Assert.Equal("WO|10:00|12:30|02:30|0|0|0|02:30|0", Day("PR001", "2026-11-08"));
        // Only the status field of each day, 2nd to 8th. Approved leave gives L, pending leave A,
        // approved on-duty OD, the holiday H, the pending on-duty A and Sunday WO.
        Assert.Equal("L|L|A|OD|H|A|WO", string.Join("|", new[] { 2, 3, 4, 5, 6, 7, 8 }.Select(d => Day("PR002", $"2026-11-0{d}").Split('|')[0])));
        Assert.Equal("OD|09:00|18:00|09:00|0|0|0|0|0", Day("PR002", "2026-11-05")); // the on-duty day's times are worked

        // Re-processing: voiding a swipe and adding one rebuild the day; a closed month is left as it was.
        Db.Execute("UPDATE TA_Tbl_RawData SET IsVoid = true WHERE Employee_Code_Id = 'PR001' AND PunchDate = '2026-11-02' AND PunchTime = '09:25'");
        // After voiding 09:25 and adding 09:01, reprocessing the 2nd should rebuild it from 09:01.
        Db.Execute("INSERT INTO TA_Tbl_RawData (Employee_Code_Id, CardNo, PunchDate, PunchTime) VALUES ('PR001', 'PR001', '2026-11-02', '09:01')");
        Run(site, "11/02/2026", "11/02/2026", "PR001");
        // 09:01 to 17:30 is 8:29 worked; 1 minute is within grace, so late is 0, while early stays
        // 00:30.
        Assert.Equal("P|09:01|17:30|08:29|0|00:30|0|0|0", Day("PR001", "2026-11-02"));
        // Closes November for company 670 with ProcessFlag 1.
        Db.Execute("INSERT INTO TA_Tbl_MonthClosure (CompanyId, MonthClosure_Month, MonthClosure_Year, MonthClosure_StartDate, MonthClosure_EndDate, ProcessFlag) VALUES (670, 'November', 2026, '2026-11-01', '2026-11-30', 1)");
        // Every swipe of the 2nd is voided, but the closed day must keep the figures it already
        // had.
        Db.Execute("UPDATE TA_Tbl_RawData SET IsVoid = true WHERE Employee_Code_Id = 'PR001' AND PunchDate = '2026-11-02'");
        Run(site, "11/02/2026", "11/02/2026", "PR001");
        Assert.Equal("P|09:01|17:30|08:29|0|00:30|0|0|0", Day("PR001", "2026-11-02"));
        // Reopens November so other tests can process it.
        Db.Execute("DELETE FROM TA_Tbl_MonthClosure WHERE CompanyId = 670 AND MonthClosure_Year = 2026 AND MonthClosure_Month = 'November'");
        Db.Execute("DELETE FROM TA_Tbl_RawData WHERE Employee_Code_Id LIKE 'PR00_' AND IsVoid"); // T19's test counts every void swipe
    }

    const string List = "Transactions/TA_UI_Transactions_DiscrepancyList.aspx";

    /// <summary>Posts the discrepancy list back through a link button with the fields given (body ids).</summary>
    static string Click(SiteClient site, string target, Dictionary<string, string> fields)
    {
        // Keys that already hold a '$' (row prefixes from Row) are used as they are; others get P,
        // e.g. "txtFromDate" becomes "ctl00$BodyContentPH$txtFromDate".
        var form = fields.ToDictionary(f => f.Key.Contains('$') ? f.Key : P + f.Key, f => f.Value);
        form["__EVENTTARGET"] = P + target;
        form["__EVENTARGUMENT"] = "";
        // Posts to the discrepancy list, with the target as a link button under the body.
        return site.PostBack(List, null, form);
    }

    /// <summary>The grid row (its field name prefix, e.g. ctl00$BodyContentPH$grd$ctl03$) of an employee's day.</summary>
    static string Row(string html, string code, string day) =>
        Regex.Split(html, "<tr").Where(r => r.Contains(">" + code + "<") && r.Contains(day))
            .Select(r => Regex.Match(r, @"name=""([^""]*\$)deletethis""").Groups[1].Value).Single();

    [PageFact(List)]
    public void T18_missing_punches_and_absent_days_are_listed_and_their_corrected_times_processed()
    {
        // PR004 has an in punch on the 2nd and an out punch on the 3rd; PR005 has no swipes.
        Swipes("PR004", "2026-11-02 09:00", "2026-11-03 17:55");
        Swipes("PR005");
        using var site = Admin();
        Run(site, "11/02/2026", "11/04/2026", "PR004", "PR005");
        // A day with only an in punch is still P, with the missing times and figures at 0.
        Assert.Equal("P|09:00|0|0|0|0|0|0|0", Day("PR004", "2026-11-02"));
        Assert.Equal("P|0|17:55|0|0|0|0|0|0", Day("PR004", "2026-11-03")); // 5 minutes early: within grace
        // The single-day discrepancy page shows the recorded in punch.
        Assert.Contains(">09:00:00<", site.Get("Transactions/TA_UI_Transaction_Discrepancy.aspx?clkEmpId=PR004&clkDate=11/02/2026"));

        var filter = new Dictionary<string, string>
        {
            ["txtFromDate"] = "11/02/2026", ["txtToDate"] = "11/04/2026", ["txtEmployeeId"] = "PR00", ["cbDiscrepancy"] = "on", ["cbAbsent"] = "on",
        };
        site.Get(List);
        // With no company chosen, viewing is refused.
        Assert.Contains("Please select at least one company", Click(site, "btn_View", filter));
        // Chooses company 671 through the level picker, then reloads the list page.
        site.Get("Masters/EmployeeRemote.aspx?ID=671");
        site.Get(List);
        var list = Click(site, "btn_View", filter);
        // o is the 2nd (out missing), i the 3rd (in missing) and a PR005's absent 4th.
        string o = Row(list, "PR004", "11/02/2026"), i = Row(list, "PR004", "11/03/2026"), a = Row(list, "PR005", "11/04/2026");
        Assert.Contains("Dan Discrepant", list);

        // An in time earlier than the hours allowed before the shift (4) is refused.
        Assert.Contains("Invalid In date and time for  EmpID  PR004", Click(site, "btnSave", new Dictionary<string, string>
        {
            [i + "deletethis"] = "on", [i + "txtInDate"] = "11/03/2026", [i + "txtInTime"] = "04:30 AM", [i + "txtReason"] = "PR too early",
        }));
        // The refused save writes no manual entry at all.
        Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM TA_Tbl_ManualEntry WHERE EmployeeId = 'PR004'"));

        // The out time of the first day, the in time of the second, both of the absent day.
        var save = new Dictionary<string, string>
        {
            [o + "deletethis"] = "on", [o + "txtOutDate"] = "11/02/2026", [o + "txtOutTime"] = "06:15 PM", [o + "txtReason"] = "PR forgot out",
            [i + "deletethis"] = "on", [i + "txtInDate"] = "11/03/2026", [i + "txtInTime"] = "09:00 AM", [i + "txtReason"] = "PR forgot in",
            [a + "deletethis"] = "on", [a + "txtInDate"] = "11/04/2026", [a + "txtInTime"] = "09:00 AM",
            [a + "txtOutDate"] = "11/04/2026", [a + "txtOutTime"] = "06:00 PM", [a + "txtReason"] = "PR reader down",
        };
        // Saves all three ticked rows in one postback.
        var saved = Click(site, "btnSave", save);
        // If the redirect is missing, the failure message gathers every alert on the page.
        Assert.True(saved.Contains("location.replace('TA_UI_Transactions_DiscrepancyList.aspx')"), string.Join(" ", Regex.Matches(saved, @"alert\('[^']*'\)").Select(m => m.Value)));

        // Each corrected row is stored as one approved manual entry.
        Assert.Equal(3L, Db.Scalar("SELECT count(*) FROM TA_Tbl_ManualEntry WHERE EmployeeId IN ('PR004', 'PR005') AND WorkFlowStatus = 'Approved'"));
        // The added 18:15 out gives 9:15 worked.
        Assert.Equal("P|09:00|18:15|09:15|0|0|0|0|0", Day("PR004", "2026-11-02"));
        // 09:00 to 17:55 is 8:55; 5 minutes early is within grace, so EarlyOut stays 0.
        Assert.Equal("P|09:00|17:55|08:55|0|0|0|0|0", Day("PR004", "2026-11-03"));
        Assert.Equal("P|09:00|18:00|09:00|0|0|0|0|0", Day("PR005", "2026-11-04"));
        site.Get(List);
        list = Click(site, "btn_View", filter);
        // Corrected days drop out of the list, while the absent 4th, not yet reprocessed, stays.
        Assert.Equal(0, Regex.Split(list, "<tr").Count(r => r.Contains(">PR004<") && (r.Contains("11/02/2026") || r.Contains("11/03/2026"))));
        Row(list, "PR004", "11/04/2026"); // still absent

        // The remote check accepts in before out on the same day, and refuses an in date after the
        // out date.
        Assert.Equal("Success", site.Get("Transactions/DiscrepancyRemote.aspx?inDate=11/02/2026&inTime=09:00&outDate=11/02/2026&outTime=18:00"));
        Assert.StartsWith("InDate and Time is greater", site.Get("Transactions/DiscrepancyRemote.aspx?inDate=11/03/2026&inTime=09:00&outDate=11/02/2026&outTime=18:00"));
    }

    const string Closures = "Transactions/TA_UI_Transactions_MonthClosure.aspx", CloseAdd = "Transactions/TA_UI_Transactions_MonthClosureAdd.aspx";

    /// <summary>
    /// When closed is left null, the end date is posted as the closed date; an empty string is
    /// posted as it is.
    /// </summary>
    static string AddClosure(SiteClient site, string company, string month, string from, string to, string closed = null)
    {
        site.Get(CloseAdd);
        return site.PostBack(CloseAdd, null, new Dictionary<string, string>
        {
            ["__EVENTTARGET"] = P + "btn_Save", ["__EVENTARGUMENT"] = "", [P + "ddlCompany"] = company, [P + "ddl_Month"] = month,
            [P + "ddl_Year"] = "2026", [P + "txt_StartDate"] = from, [P + "txt_EndDate"] = to, [P + "txt_ClosedDate"] = closed ?? to,
        });
    }

    [PageFact(CloseAdd)]
    public void T21_a_closure_stores_the_closed_date_entered_or_else_its_end_date()
    {
        const string Closed = "SELECT to_char(MonthClosure_ClosingDate, 'MM/DD/YYYY') FROM TA_Tbl_MonthClosure WHERE CompanyId = 670 AND MonthClosure_Month = $1";
        // Clears the two months this test adds, before and after, so reruns start alike.
        Db.Execute("DELETE FROM TA_Tbl_MonthClosure WHERE CompanyId = 670 AND MonthClosure_Month IN ('August', 'September')");
        using var site = Admin();
        // Month 09 with closed date 10/05 stores 10/05.
        Assert.Contains("location.href='TA_UI_Transactions_MonthClosure.aspx'", AddClosure(site, "670", "09", "09/01/2026", "09/30/2026", "10/05/2026"));
        Assert.Equal("10/05/2026", Db.Scalar(Closed, "September"));
        // With an empty closed date the end date, 08/31, is stored.
        Assert.Contains("location.href='TA_UI_Transactions_MonthClosure.aspx'", AddClosure(site, "670", "08", "08/01/2026", "08/31/2026", ""));
        Assert.Equal("08/31/2026", Db.Scalar(Closed, "August"));
        Db.Execute("DELETE FROM TA_Tbl_MonthClosure WHERE CompanyId = 670 AND MonthClosure_Month IN ('August', 'September')");
    }

    [PageFact("Transactions/TA_UI_Transactions_MonthClosureView.aspx")]
    public void T21_a_group_that_may_only_view_month_closures_deletes_none()
    {
        Db.Execute("DELETE FROM TA_Tbl_MonthClosure WHERE CompanyId = 670 AND MonthClosure_Month = 'June'");
        // The June closure is added by admin, and its id is then read back.
        using (var admin = Admin())
            AddClosure(admin, "670", "06", "06/01/2026", "06/30/2026");
        int id = (int)Db.Scalar("SELECT MonthClosure_Id FROM TA_Tbl_MonthClosure WHERE CompanyId = 670 AND MonthClosure_Month = 'June'");
        using var site = new SiteClient();   // RR01 of group AddNoModify of Data/97_restricted_rights.sql
        site.Get("Index.aspx");
        site.PostBack("Index.aspx", "btn_Enter", new Dictionary<string, string> { ["txt_UserName"] = "RR01", ["txt_Password"] = "emp@1001" });
        // A user of the add-no-modify group presses Delete on the view.
        ViewClick(site, "Transactions/TA_UI_Transactions_MonthClosureView.aspx?MonthClose_Id=" + id, "btn_Delete");
        // The closure is still there after the press.
        Assert.Equal(1L, Db.Scalar("SELECT count(*) FROM TA_Tbl_MonthClosure WHERE MonthClosure_Id = $1", id));
        // Removes the closure directly, since the page did not.
        Db.Execute("DELETE FROM TA_Tbl_MonthClosure WHERE MonthClosure_Id = $1", id);
    }

    /// <summary>
    /// Loads a closure view and posts one of its buttons, returning the response.
    /// </summary>
    static string ViewClick(SiteClient site, string view, string button)
    {
        site.Get(view);
        return site.PostBack(view, null, new Dictionary<string, string> { ["__EVENTTARGET"] = P + button, ["__EVENTARGUMENT"] = "" });
    }

    /// <summary>Present|absent and holidays (other tests declare October holidays)|leave|weekly off|late-ins|worked|OT of an employee's payroll in the October closure.</summary>
    static string Payroll(string code) => (string)Db.Scalar(
        "SELECT concat_ws('|', p.PresentDays, p.AbsentDays + p.Holidays, p.LeaveDays, p.WeekOffs, p.LateIns, p.HoursWorked, p.OTHours) " +
        "FROM TA_Tbl_PayrollProcess p JOIN TA_Tbl_MonthClosure m USING (MonthClosure_Id) JOIN TA_Tbl_Employee e USING (Employee_Id) " +
        "WHERE m.CompanyId = 670 AND m.MonthClosure_Month = 'October' AND e.Employee_Code_Id = $1", code);

    [PageFact(CloseAdd)]
    public void T21_a_month_is_closed_once_its_days_are_processed_without_discrepancies_and_its_payroll_stored()
    {
        // Removes October's payroll rows before its closure, then the October swipes and processed
        // days of PR001 to PR005.
        Db.Execute("DELETE FROM TA_Tbl_PayrollProcess WHERE MonthClosure_Id IN (SELECT MonthClosure_Id FROM TA_Tbl_MonthClosure WHERE CompanyId = 670 AND MonthClosure_Month = 'October')");
        Db.Execute("DELETE FROM TA_Tbl_MonthClosure WHERE CompanyId = 670 AND MonthClosure_Month = 'October'");
        Db.Execute("DELETE FROM TA_Tbl_RawData WHERE Employee_Code_Id LIKE 'PR00_' AND PunchDate BETWEEN '2026-10-01' AND '2026-10-31'");
        Db.Execute("DELETE FROM TA_Tbl_ProcessedData WHERE Employee_Code_Id LIKE 'PR00_' AND Date BETWEEN '2026-10-01' AND '2026-10-31'");
        // PR001 works 13th 09:00–18:40 (9:40, 0:40 OT), 14th 09:30–18:00 (late, 8:30) and Sunday
        // the 18th 10:00–12:00; PR002 has only an in punch on the 15th.
        foreach (var (code, day, time) in new[] { ("PR001", "2026-10-13", "09:00"), ("PR001", "2026-10-13", "18:40"), ("PR001", "2026-10-14", "09:30"),
                                                  ("PR001", "2026-10-14", "18:00"), ("PR001", "2026-10-18", "10:00"), ("PR001", "2026-10-18", "12:00"),
                                                  ("PR002", "2026-10-15", "09:00") })
            Db.Execute("INSERT INTO TA_Tbl_RawData (Employee_Code_Id, CardNo, PunchDate, PunchTime, Terminal_Id) VALUES ($1, $1, $2::date, $3::time, 967)", code, day, time);
        using var site = Admin();
        // Processes the whole of October for all five employees.
        Run(site, "10/01/2026", "10/31/2026", "PR001", "PR002", "PR003", "PR004", "PR005");

        // Company "0" is refused.
        Assert.Contains("Select Company", AddClosure(site, "0", "10", "10/01/2026", "10/31/2026"));
        Assert.Contains("location.href='TA_UI_Transactions_MonthClosure.aspx'", AddClosure(site, "670", "10", "10/01/2026", "10/31/2026"));
        // A second closure overlapping the first is not stored, so October keeps one row.
        AddClosure(site, "670", "10", "10/15/2026", "10/31/2026"); // overlaps the closure just added
        Assert.Equal(1L, Db.Scalar("SELECT count(*) FROM TA_Tbl_MonthClosure WHERE CompanyId = 670 AND MonthClosure_Month = 'October'"));
        int id = (int)Db.Scalar("SELECT MonthClosure_Id FROM TA_Tbl_MonthClosure WHERE CompanyId = 670 AND MonthClosure_Month = 'October'");
        Assert.Contains("Process Works", site.Get(Closures));
        string view = "Transactions/TA_UI_Transactions_MonthClosureView.aspx?MonthClose_Id=" + id;

        // PR002's day with an in punch only blocks the processing until it is mended.
        ViewClick(site, view, "btn_Save");
        Assert.Contains("PayrollProcessGrid.aspx", site.Url);
        // An out punch at 17:00 is added and the day reprocessed, giving PR002 8:00 worked.
        Db.Execute("INSERT INTO TA_Tbl_RawData (Employee_Code_Id, CardNo, PunchDate, PunchTime, Terminal_Id) VALUES ('PR002', 'PR002', '2026-10-15', '17:00', 967)");
        Run(site, "10/15/2026", "10/15/2026", "PR002");
        ViewClick(site, view, "btnPreview");
        Assert.Contains("TA_UI_Transactions_MonthClosurePreview.aspx", site.Url);
        // The preview for PR001 shows 9:40 + 8:30 + 2:00 = 20:10 hours worked.
        Assert.Contains(">20:10<", site.PostBack("Transactions/TA_UI_Transactions_MonthClosurePreview.aspx?MonthClose_Id=" + id, null,
            new Dictionary<string, string> { ["__EVENTTARGET"] = P + "btn_View", ["__EVENTARGUMENT"] = "", [P + "txtEmployeeId"] = "PR001" }));
        // Previewing stores no payroll rows.
        Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM TA_Tbl_PayrollProcess WHERE MonthClosure_Id = $1", id));
        ViewClick(site, view, "btn_Save");
        // Saving now closes the month, with ProcessFlag 1.
        Assert.Equal(1L, Db.Scalar("SELECT ProcessFlag::bigint FROM TA_Tbl_MonthClosure WHERE MonthClosure_Id = $1", id));

        // 27 working days, 4 Sundays off (PR001 worked one), PR001 late once; 9:40 + 8:30 + 2:00 worked, OT 0:40 + 2:00 (Sunday).
        Assert.Equal("2.0|25.0|0.0|4.0|1|20:10|02:40", Payroll("PR001"));
        // PR002 has one present day, the mended 15th, and 27 − 1 = 26 absent days; PR005, with no
        // swipes, has all 27 absent.
        Assert.Equal("1.0|26.0|0.0|4.0|0|08:00|00:00", Payroll("PR002"));
        Assert.Equal("0.0|27.0|0.0|4.0|0|00:00|00:00", Payroll("PR005"));
        // The closure view also shows PR001's 20:10.
        Assert.Contains("20:10", ViewClick(site, view, "btn_View"));

        // The closed month's days are kept as processed.
        Db.Execute("UPDATE TA_Tbl_RawData SET IsVoid = true WHERE Employee_Code_Id = 'PR001' AND PunchDate = '2026-10-13'");
        Run(site, "10/13/2026", "10/13/2026", "PR001");
        Assert.Equal("P|09:00|18:40|09:40|0|0|00:40|0|0", Day("PR001", "2026-10-13"));

        // Deleting the closure also removes its payroll rows.
        Assert.Contains("Month Closure Data has been deleted successfully", ViewClick(site, view, "btn_Delete"));
        Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM TA_Tbl_PayrollProcess WHERE MonthClosure_Id = $1", id));
        Db.Execute("DELETE FROM TA_Tbl_RawData WHERE Employee_Code_Id LIKE 'PR00_' AND IsVoid"); // T19's test counts every void swipe
    }
}
