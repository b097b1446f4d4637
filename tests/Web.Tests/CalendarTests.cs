/*
 * Integration tests that sign in as fixture employees, drive the calendar page, its data feed and
 * the master page's notification feeds, and check both the responses and the database rows. Each
 * test first resets the rows it relies on with direct SQL through Db, then acts through the
 * SiteClient that SignIn returns, and reads the outcome back with Db.Scalar. Form posts name their
 * handler through __EVENTTARGET with control names built from Body. Dates go out as MM/dd/yyyy in
 * forms and as yyyy-MM-dd in feeds and SQL parameters. Day picks one date's fields out of the
 * month feed, and CalendarOfC7102 prepares an emptied calendar and a free day for the on-duty
 * tests.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using Xunit;

namespace Web.Tests;

/// <summary>
/// My calendar (D03) and notifications (D02). Data/71_calendar.sql: C7102 and C7104 report to
/// C7101 (Admin), their sanction authority is C7103; C7102 has a shift over this month and the next,
/// leave on the 4th (approved) and the 20th (pending); a company holiday on the 10th.
/// </summary>
public class CalendarTests
{
    /// <summary>
    /// Body is the name prefix of the controls inside the page's content placeholder; every form
    /// key for the calendar page is built from it.
    /// </summary>
    const string Body = "ctl00$BodyContentPH$", Page = "MyCalendar.aspx";

    /// <summary>
    /// Loads the sign-in page, then posts the user name and password with btn_Enter; the returned
    /// client is used for all later requests of that user.
    /// </summary>
    static SiteClient SignIn(string user)
    {
        var site = new SiteClient();
        site.Get("Index.aspx");
        site.PostBack("Index.aspx", "btn_Enter", new Dictionary<string, string> { ["txt_UserName"] = user, ["txt_Password"] = "emp@1001" });
        return site;
    }

    /// <summary>
    /// First day of the current month, so Month.AddDays(3), AddDays(9) and AddDays(19) are the 4th,
    /// 10th and 20th that carry the fixture's leave and holiday.
    /// </summary>
    static DateTime Month => new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
    static string Iso(DateTime d) => d.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
    /// <summary>
    /// Us formats the dates typed into the page's text boxes; Iso formats feed query values and SQL
    /// parameters.
    /// </summary>
    static string Us(DateTime d) => d.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);

    /// <summary>The calendar's data of one day from the month feed: shift name and status.</summary>
    static (string shift, string status) Day(string feed, DateTime d)
    {
        // The part before the first '#' is a flat comma list of 11 fields per day. The date has to
        // sit at a record start, so its index must be a multiple of 11. If the date is the third
        // record, i is 22, the shift is f[23] and the status is f[30].
        var f = feed.Split('#')[0].Split(',');
        int i = Array.IndexOf(f, Iso(d));
        Assert.True(i >= 0 && i % 11 == 0, "day " + Iso(d) + " in " + feed);
        return (f[i + 1], f[i + 8]);
    }

    [PageFact(Page)]
    public void D03_Month_feed_shows_leave_holiday_and_shift_for_two_employees_and_on_duty_is_applied_from_a_day()
    {
        // Earlier runs may have left on-duty rows or punches for C7102; clearing both keeps the
        // feed and the saved-request check below free of them.
        Db.Execute("DELETE FROM TA_Tbl_OnDuty WHERE EmployeeId = 'C7102'");
        Db.Execute("DELETE FROM TA_Tbl_ManualEntry WHERE EmployeeId = 'C7102'");
        using var worker = SignIn("C7102");
        worker.Get(Page);
        // The page embeds the signed-in employee's events as the quoted argument of a
        // MyCalendarData script call; the lazy match stops at the first closing "');".
        var mine = Regex.Match(worker.Text, @"MyCalendarData\('(.*?)'\);").Groups[1].Value;
        Assert.Contains("Calendar founders day", mine);
        Assert.Contains("Calendar casual (Pending)", mine);
        Assert.Contains("Calendar day", mine);

        var feed = worker.Ajax("GetMyCalendarData.aspx?ShiftDate=" + Iso(Month));
        Assert.Equal(("Calendar day", "Leave"), Day(feed, Month.AddDays(3)));
        Assert.Equal(("Calendar day", "Holiday"), Day(feed, Month.AddDays(9)));
        // The 20th still shows the shift because its leave is only pending.
        Assert.Equal("Calendar day", Day(feed, Month.AddDays(19)).shift);   // the pending leave is not a leave day yet
        Assert.NotEqual("Leave", Day(feed, Month.AddDays(19)).status);
        // The chkDateEvent query returns the application on that day, starting with its type and
        // the leave type id 7100 that the D02 tests also insert.
        Assert.StartsWith("Leave,7100,", worker.Ajax("GetMyCalendarData.aspx?chkDateEvent=" + Iso(Month.AddDays(19))));   // the day's application
        // The part after the first '#' holds comma-separated totals; only the third and fourth are
        // checked, and both must be 1.
        var totals = feed.Split('#')[1].Split(',');
        Assert.Equal(("1", "1"), (totals[2], totals[3]));

        using var lead = SignIn("C7101");
        lead.Get(Page);
        // The lead's page embeds his team's events in a separate MyCalendarDataTeam call and lists
        // the worker in the employee drop-down.
        Assert.Contains("Cal Worker", Regex.Match(lead.Text, @"MyCalendarDataTeam\('(.*?)'\);").Groups[1].Value);
        Assert.Contains(">Cal Worker</option>", lead.Text);
        var leadFeed = lead.Ajax("GetMyCalendarData.aspx?ShiftDate=" + Iso(Month));
        // The lead has no shift, so the shift field is empty: the holiday still shows on the 10th,
        // and the 4th, which is C7102's leave, is only a weekly off for him.
        Assert.Equal(("", "Holiday"), Day(leadFeed, Month.AddDays(9)));
        Assert.Equal(("", "WeeklyOff"), Day(leadFeed, Month.AddDays(3)));

        // On-duty from a day cell: the day's date and the employee go into the form.
        var day = DateTime.Today.AddDays(1);
        while (day.Day is 4 or 10 or 20) day = day.AddDays(1);
        // The day skips the 4th, 10th and 20th of the month, which carry leave or holiday.
        // hdnEmployeeId takes the numeric part of the code C7102.
        var form = new Dictionary<string, string>
        {
            [Body + "TxtOnDuty"] = Us(day), [Body + "txt_ShiftIn"] = "10:00", [Body + "txt_ShiftOut"] = "12:00",
            [Body + "txt_Reason"] = "cal visit", [Body + "hdnEmployeeId"] = "7102",
        };
        // Each post passes a null button and names the handler in __EVENTTARGET instead.
        form["__EVENTTARGET"] = Body + "Btn_OnDuty";
        // A copy of the form with an empty reason, so the full form stays unchanged for the real
        // post that follows.
        var refused = worker.PostBack(Page, null, new Dictionary<string, string>(form) { [Body + "txt_Reason"] = "" });
        Assert.Contains("alert('Enter InDate, Shift IN,Shift Out and Reason')", refused);
        worker.PostBack(Page, null, form);
        // The saved request lands on the chosen day and waits for approval.
        Assert.Equal("Pending", Db.Scalar("SELECT Status FROM TA_Tbl_OnDuty WHERE EmployeeId = 'C7102' AND FromDate = $1::date AND IsDeleted = 0", Iso(day)));
        // The individualUser feed lists the employee's own entries and must now include the
        // on-duty.
        Assert.Contains("On duty", worker.Ajax("GetMyCalendarData.aspx?individualUser=1"));
    }

    [PageFact(Page)]
    public void D03_On_duty_of_a_day_is_deleted_with_its_punches_while_pending_and_kept_once_approved()
    {
        Db.Execute("DELETE FROM TA_Tbl_ManualEntry WHERE EmployeeId = 'C7104'");
        Db.Execute("DELETE FROM TA_Tbl_OnDuty WHERE EmployeeId = 'C7104'");
        var day = DateTime.Today.AddDays(2);
        // RETURNING gives the new OnDutyId, which links the punch inserted next to this pending
        // request.
        int pending = Convert.ToInt32(Db.Scalar("INSERT INTO TA_Tbl_OnDuty (EmployeeId, FromDate, ToDate, FromTime, ToTime, Reason, Status) VALUES ('C7104', $1::date, $1::date, '10:00', '11:00', 'p', 'Pending') RETURNING OnDutyId", Iso(day)));
        Db.Execute("INSERT INTO TA_Tbl_ManualEntry (EmployeeId, PunchDate, InTime, OutTime, WorkFlowStatus, OnDutyId) VALUES ('C7104', $1::date, '10:00', '11:00', 'Pending', $2)", Iso(day), pending);
        // An approved request on the following day, which must survive a delete.
        Db.Execute("INSERT INTO TA_Tbl_OnDuty (EmployeeId, FromDate, ToDate, FromTime, ToTime, Reason, Status) VALUES ('C7104', $1::date, $1::date, '10:00', '11:00', 'a', 'Approved')", Iso(day.AddDays(1)));

        using var site = SignIn("C7104");
        site.Get(Page);
        // Delete posts only the day and the employee with Btn_OnDutyDelete; the server finds the
        // request by that date.
        string Delete(DateTime d) => site.PostBack(Page, null, new Dictionary<string, string>
            { [Body + "TxtOnDuty"] = Us(d), [Body + "hdnEmployeeId"] = "7104", ["__EVENTTARGET"] = Body + "Btn_OnDutyDelete" });
        Assert.Contains("alert('On Duty entry has been deleted successfully')", Delete(day));
        // The pending request is only marked IsDeleted = 1 and its row stays, while its linked
        // punches are removed outright.
        Assert.Equal(1, Convert.ToInt32(Db.Scalar("SELECT IsDeleted FROM TA_Tbl_OnDuty WHERE OnDutyId = $1", pending)));
        // count(*) comes back as a 64-bit integer, so the expected value is written 0L.
        Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM TA_Tbl_ManualEntry WHERE OnDutyId = $1", pending));
        Assert.Contains("alert('Approved On Duty Entry Cannot be Deleted')", Delete(day.AddDays(1)));
        // No approved row of C7104 may have been marked deleted by the refused attempt.
        Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM TA_Tbl_OnDuty WHERE EmployeeId = 'C7104' AND Status = 'Approved' AND IsDeleted = 1"));
    }

    [PageFact("GetMyCalendarData.aspx")]
    public void D03_The_feed_gives_the_on_duty_of_a_day()
    {
        Db.Execute("DELETE FROM TA_Tbl_ManualEntry WHERE EmployeeId = 'C7104'");
        Db.Execute("DELETE FROM TA_Tbl_OnDuty WHERE EmployeeId = 'C7104'");
        var day = DateTime.Today.AddDays(3);
        Db.Execute("INSERT INTO TA_Tbl_OnDuty (EmployeeId, FromDate, ToDate, FromTime, ToTime, SessionFrom, Reason, Status) VALUES ('C7104', $1::date, $1::date, '10:00', '11:00', 'First half', 'od', 'Pending')", Iso(day));
        using var site = SignIn("C7104");
        // The chkODDateEvent answer is a comma list: the type OnDuty, 0, then the session of the
        // request, with a trailing comma.
        Assert.Equal("OnDuty,0,First half,", site.Ajax("GetMyCalendarData.aspx?chkODDateEvent=" + Iso(day)));
    }

    /// <summary>C7102 on his calendar with no on-duty request, and the first day after today without leave or holiday.</summary>
    static SiteClient CalendarOfC7102(out DateTime day)
    {
        // Clears punches and on-duty requests so each test that uses this helper starts with none
        // for C7102.
        Db.Execute("DELETE FROM TA_Tbl_ManualEntry WHERE EmployeeId = 'C7102'");
        Db.Execute("DELETE FROM TA_Tbl_OnDuty WHERE EmployeeId = 'C7102'");
        var worker = SignIn("C7102");
        worker.Get(Page);
        // Starting from tomorrow, the 4th, 10th and 20th are skipped, so if tomorrow is the 10th
        // the day becomes the 11th. A day in the next month still falls within the fixture shift,
        // which covers two months.
        day = DateTime.Today.AddDays(1);
        while (day.Day is 4 or 10 or 20) day = day.AddDays(1);
        return worker;
    }

    [PageFact(Page)]
    public void D03_On_duty_refused_for_times_outside_the_shift_leaves_no_request()
    {
        using var worker = CalendarOfC7102(out var day);
        var refused = worker.PostBack(Page, null, new Dictionary<string, string>
        {
            [Body + "TxtOnDuty"] = Us(day), [Body + "txt_ShiftIn"] = "06:00", [Body + "txt_ShiftOut"] = "07:00",   // the shift is 09:00 AM to 05:00 PM
            [Body + "txt_Reason"] = "early visit", [Body + "hdnEmployeeId"] = "7102", ["__EVENTTARGET"] = Body + "Btn_OnDuty",
        });
        // Times outside the shift bring this alert back, and the count below shows nothing was
        // stored.
        Assert.Contains("alert('Selected in time and out time')", refused);
        Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM TA_Tbl_OnDuty WHERE EmployeeId = 'C7102' AND IsDeleted = 0"));
    }

    [PageFact(Page)]
    public void D03_On_duty_saved_from_a_day_goes_on_to_the_on_duty_list()
    {
        using var worker = CalendarOfC7102(out var day);
        var saved = worker.PostBack(Page, null, new Dictionary<string, string>
        {
            [Body + "TxtOnDuty"] = Us(day), [Body + "txt_ShiftIn"] = "11:00", [Body + "txt_ShiftOut"] = "12:30",
            [Body + "txt_Reason"] = "site visit", [Body + "hdnEmployeeId"] = "7102", ["__EVENTTARGET"] = Body + "Btn_OnDuty",
        });
        // After saving, the response alerts and then calls location.replace; the regex takes that
        // target URL and the client follows it.
        worker.Get(Regex.Match(saved, @"alert\('Manual OD entry added successfully[^']*'\); location\.replace\('([^']*)'\)").Groups[1].Value);
        Assert.Equal(System.Net.HttpStatusCode.OK, worker.Status);   // the list of the Transactions folder, which sends C7102 on as his rights say
    }

    [PageFact(Page)]
    public void D03_On_duty_posted_without_the_single_day_or_the_on_duty_option_stays_on_the_page()
    {
        using var worker = CalendarOfC7102(out var day);
        // Each pass posts one of the two options as an empty value, which switches that option
        // off.
        foreach (var option in new[] { "SingleDay", "OnDutyType" })   // the single-day option off; the on-duty option off (single employee mode)
        {
            // The page is reloaded before each post so the second pass does not start from the
            // first one's response.
            worker.Get(Page);
            worker.PostBack(Page, null, new Dictionary<string, string>
            {
                [Body + "TxtOnDuty"] = Us(day), [Body + "txt_ShiftIn"] = "10:00", [Body + "txt_ShiftOut"] = "12:00", [Body + "txt_Reason"] = "cal visit",
                [Body + "hdnEmployeeId"] = "7102", [Body + option] = "", ["__EVENTTARGET"] = Body + "Btn_OnDuty",
            });
            // The client's URL stays on the calendar page, so the post did not move on to a list.
            Assert.Equal("/MyCalendar.aspx", worker.Url);
        }
        // Neither pass stored a request.
        Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM TA_Tbl_OnDuty WHERE EmployeeId = 'C7102' AND IsDeleted = 0"));
    }

    [PageFact(Page)]
    public void D03_Leave_is_applied_from_two_calendar_days_and_a_day_without_leave_type_or_taken_again_is_refused()
    {
        // LVMGR of Data/63_leave.sql picks LV001 in his calendar: "LV Casual" 5 days a year, leave through sanction (company 101).
        var id = Db.Scalar("SELECT Employee_Id FROM TA_Tbl_Employee WHERE Employee_Code_Id = 'LV001'").ToString();
        // Upsert, so leave sanction is switched on for company 101 whether or not its settings row
        // exists.
        Db.Execute("INSERT INTO TA_Tbl_ApprovalSettings (CompanyId, LeaveSanction) VALUES (101, 1) ON CONFLICT (CompanyId) DO UPDATE SET LeaveSanction = 1");
        Db.Execute("DELETE FROM TA_Tbl_LeaveApplication WHERE Employee_Id = $1::int", id);
        Db.Execute("DELETE FROM TA_Tbl_Emp_LeaveType WHERE Employee_Id = $1::int", id);
        using var site = SignIn("LVMGR");

        // The employee picked, a day chosen (dayClick), the leave types of the day and the balance of the type chosen, as the page's script asks them.
        string Apply(DateTime day, string type, string reason)
        {
            site.Get(Page);
            Assert.Contains(">LOP</option>", site.Text);
            // Choosing the employee is its own postback through ddlUser, as the drop-down does on
            // the page.
            site.PostBack(Page, null, new Dictionary<string, string> { [Body + "ddlUser"] = id, ["__EVENTTARGET"] = Body + "ddlUser", ["__EVENTARGUMENT"] = "" });
            // Without the Leave type, the leave type stays "-Select-" and the remaining balance
            // empty; the third call below relies on that to be refused.
            string d = Us(day), typeId = "-Select-", left = "";
            if (type == "Leave")
            {
                // The leave options answer is XML; the regex takes the LeaveType_Id that directly
                // precedes the LV Casual type name.
                typeId = Regex.Match(site.Ajax($"Transactions/AjaxLeaveOptions.aspx?leaveSource=Leave&EmpId={id}&LeaveFromDate={d}&LeaveToDate={d}&ApplicationYearsetting=0"),
                    "<LeaveType_Id>([^<]*)</LeaveType_Id>\\s*<LeaveType>LV Casual<").Groups[1].Value;
                // The remaining balance of that type for the day goes into hdnleaveRemaining, as
                // the page's script fills it.
                left = Regex.Match(site.Ajax($"Transactions/AjaxRemainingNoOfLeaves.aspx?EmpId={id}&leaveTypeId={typeId}&LeaveFromDate={d}&LeaveToDate={d}&ApplicationYear=0"),
                    "<RemainingNoOfLeaves>([^<]*)<").Groups[1].Value;
            }
            // One-day application: from and to are the same date, first half to second half, one
            // day.
            return site.PostBack(Page, null, new Dictionary<string, string>
            {
                [Body + "txtLeaveDate"] = d, [Body + "txtFromDate"] = d, [Body + "txtToDate"] = d, [Body + "hdnEmployeeId"] = id, [Body + "ddlUser"] = id,
                [Body + "ddl_Type"] = type, [Body + "ddl_LeaveType"] = typeId, [Body + "hdnTxtLeaveTypeId"] = type == "Leave" ? typeId : "",
                [Body + "hdnleaveRemaining"] = left, [Body + "hdnAvailedLeave"] = "0", [Body + "ddl_SessionFrom"] = "First half", [Body + "ddl_SessionTo"] = "Second half",
                [Body + "txt_Numberofdays"] = "1", [Body + "hdnNumberofDaysApplied"] = "1", [Body + "txtReason"] = reason,
                ["__EVENTTARGET"] = Body + "btnLeaveAdd", ["__EVENTARGUMENT"] = "",
            });
        }
        var day = DateTime.Today.AddDays(7);
        Assert.Contains("alert('Leave Application saved successfully')", Apply(day, "Leave", "D03 first"));
        Assert.Contains("alert('Leave Application saved successfully')", Apply(day.AddDays(1), "Leave", "D03 second"));
        // The type "0" with no leave type is refused with an alert.
        Assert.Matches(@"alert\('[^']*'\)", Apply(day.AddDays(2), "0", "D03 no type"));
        // The first day is already taken, so a second application for it is refused.
        Assert.Matches(@"alert\('[^']*'\)", Apply(day, "Leave", "D03 again"));   // the day is taken
        Assert.Equal("/MyCalendar.aspx", site.Url);
        // string_agg ordered by from date yields exactly the two saved reasons, so neither refused
        // call stored a row.
        Assert.Equal("D03 first,D03 second", Db.Scalar("SELECT string_agg(Reason, ',' ORDER BY Leave_FromDate) FROM TA_Tbl_LeaveApplication WHERE Employee_Id = $1::int", id));
        // min over text statuses is Forwarded, so at least one application is Forwarded and none
        // has a status sorting before it, such as Approved.
        Assert.Equal("Forwarded", Db.Scalar("SELECT min(Status) FROM TA_Tbl_LeaveApplication WHERE Employee_Id = $1::int", id));
    }

    [PageFact("MasterFile/GetNotification.aspx")]
    public void D02_Pending_approvals_are_counted_for_their_turn_and_passport_expiry_is_listed_and_put_off()
    {
        Db.Execute("DELETE FROM TA_Tbl_OnDuty WHERE EmployeeId IN ('C7102', 'C7104')");
        Db.Execute("DELETE FROM TA_Tbl_Permission WHERE Employee_Id = 7104");
        Db.Execute("DELETE FROM TA_Tbl_LeaveApplication WHERE Employee_Id = 7104");
        // Two on-duty requests of C7104: pending today, forwarded tomorrow. With the permission
        // and the leave below, they split between the lead's turn and the sanction authority's.
        Db.Execute("INSERT INTO TA_Tbl_OnDuty (EmployeeId, FromDate, ToDate, Reason, Status) VALUES ('C7104', current_date, current_date, 'n1', 'Pending'), ('C7104', current_date + 1, current_date + 1, 'n2', 'Forwarded')");
        Db.Execute("INSERT INTO TA_Tbl_Permission (Employee_Id, Permission_Date, Permission_FromTime, Permission_ToTime, Status) VALUES (7104, current_date, current_date + time '10:00', current_date + time '11:00', 'Pending')");
        Db.Execute("INSERT INTO TA_Tbl_LeaveApplication (Employee_Id, LeaveType_Id, Leave_FromDate, Leave_ToDate, NumberOfDays, Status) VALUES (7104, 7100, current_date + 2, current_date + 2, 1, 'Forwarded')");
        // pathname tells the notification feed which page asks for it.
        const string Feed = "MasterFile/GetNotification.aspx?IsFrom=Notification&pathname=MyCalendar.aspx";

        using var lead = SignIn("C7101");   // reporting person: the pending leave of C7102, C7104's permission and on-duty
        var text = lead.Ajax(Feed);
        // Three Pending links, each with a count of 1: the leave of C7102, the permission and the
        // on-duty of C7104.
        Assert.Equal(3, Regex.Matches(text, @"Status=Pending[^<]*<i[^>]*></i>\s*Pending : 1</a>").Count);
        Assert.DoesNotContain("Status=Forwarded", text);
        // The feed ends with '~' and the total, here 3 for the three pending items.
        Assert.EndsWith("~3", text);

        using var head = SignIn("C7103");   // sanction authority: the forwarded leave and on-duty
        text = head.Ajax(Feed);
        Assert.Equal(2, Regex.Matches(text, @"Status=Forwarded[^<]*<i[^>]*></i>\s*Forwarded : 1</a>").Count);
        // The forwarded leave and the forwarded on-duty make the total 2.
        Assert.EndsWith("~2", text);
        Assert.DoesNotContain("Status=", SignIn("C7102").Ajax(Feed));   // nothing waits for an applicant

        // Reminders are reset and the visa is set 60 days out, so only the passport can be listed.
        Db.Execute("UPDATE TA_Tbl_Employee SET PassportRemindFrom = NULL, VisaRemindFrom = NULL, Visa_expirydate = current_date + 60 WHERE Employee_Id = 7101");
        // "1" means the expiry pop-up has something to show; it turns to "0" once the passport is
        // put off.
        Assert.Equal("1", lead.Ajax("MasterFile/PassportVisaExpiry.aspx"));
        lead.Get("MasterFile/PassportVisaExpiry.aspx?IsFrom=0");
        Assert.Contains("CP7101", lead.Text);
        Assert.DoesNotContain("CV7101", lead.Text);   // 60 days away, reminders from 30 days before
        // Putting the reminder off by 5 days sets PassportRemindFrom to today plus 5.
        lead.PostBack("MasterFile/PassportVisaExpiry.aspx?IsFrom=0", null, new Dictionary<string, string> { ["txtRemindme"] = "5", ["__EVENTTARGET"] = "btn_Add" });
        Assert.Equal(5, Convert.ToInt32(Db.Scalar("SELECT PassportRemindFrom - current_date FROM TA_Tbl_Employee WHERE Employee_Id = 7101")));
        Assert.Equal("0", lead.Ajax("MasterFile/PassportVisaExpiry.aspx"));
    }

    [PageFact("MasterFile/PassportVisaExpiry.aspx")]
    public void D02_The_master_shows_the_bell_whose_link_opens_the_sanction_list_and_the_expiry_pop_up_whose_rows_are_picked()
    {
        // The visa, 25 days away, falls inside the reminder window, so the pop-up lists it as
        // well.
        Db.Execute("UPDATE TA_Tbl_Employee SET PassportRemindFrom = NULL, VisaRemindFrom = NULL, Visa_expirydate = current_date + 25 WHERE Employee_Id = 7101");
        Db.Execute("DELETE FROM TA_Tbl_LeaveApplication WHERE Employee_Id = 7104");
        // date_trunc gives the month's first day, so + 19 is the 20th, the same day as C7102's
        // pending leave.
        Db.Execute("INSERT INTO TA_Tbl_LeaveApplication (Employee_Id, LeaveType_Id, Leave_FromDate, Leave_ToDate, NumberOfDays, Reason, Status) VALUES (7104, 7100, date_trunc('month', current_date)::date + 19, date_trunc('month', current_date)::date + 19, 1, 'D02 second', 'Pending')");
        using var lead = SignIn("C7101");   // the pending leaves of C7102 and C7104 wait for him; his passport and visa expire soon
        var html = lead.Get(Page);

        // The master's script asks the feed for this page; its pending leave link opens the sanction list.
        var feed = lead.Ajax(Regex.Match(html, @"masterGet\('/([^']*GetNotification\.aspx[^']*)'").Groups[1].Value + Page);
        // The pending-leave link of the feed must open the sanction list, which shows both
        // applicants.
        lead.Get(Regex.Match(feed, "href='(Transactions/TA_UI_Transactions_LeaveSanctionView_Angler.aspx[^']*Status=Pending[^']*)'").Groups[1].Value);
        Assert.Equal(System.Net.HttpStatusCode.OK, lead.Status);
        Assert.Contains(">Cal Worker<", lead.Text);
        Assert.Contains(">Cody Second<", lead.Text);
        // The leave is removed once checked, leaving no pending row of C7104 for later tests.
        Db.Execute("DELETE FROM TA_Tbl_LeaveApplication WHERE Employee_Id = 7104");

        // It opens the pop-up while there is something to show: the second row is picked and put off.
        Assert.Equal("1", lead.Ajax("MasterFile/PassportVisaExpiry.aspx"));
        // The pop-up's URL is taken from the f.src assignment in the master page's script.
        var popup = Regex.Match(html, @"f\.src = '/([^']*)'").Groups[1].Value;
        lead.Get(popup);
        // Select$1 selects the second grid row, counting from 0.
        lead.PostBack(popup, null, new Dictionary<string, string> { ["__EVENTTARGET"] = "grvPassVisa", ["__EVENTARGUMENT"] = "Select$1" });
        // The selected row is drawn with background #A1DCF2; Singleline lets the match run across
        // the row's lines.
        Assert.Contains("CV7101", Regex.Match(lead.Text, "<tr[^>]*#A1DCF2.*?</tr>", RegexOptions.Singleline | RegexOptions.IgnoreCase).Value);
        lead.PostBack(popup, null, new Dictionary<string, string> { ["txtRemindme"] = "", ["__EVENTTARGET"] = "btn_Add" });   // no days: nothing put off
        Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM TA_Tbl_Employee WHERE Employee_Id = 7101 AND VisaRemindFrom IS NOT NULL"));
        lead.PostBack(popup, null, new Dictionary<string, string> { ["txtRemindme"] = "5", ["__EVENTTARGET"] = "btn_Add" });
        // With 5 days entered, the selected visa row gets VisaRemindFrom of today plus 5.
        Assert.Equal(5, Convert.ToInt32(Db.Scalar("SELECT VisaRemindFrom - current_date FROM TA_Tbl_Employee WHERE Employee_Id = 7101")));
    }

    [PageFact("MasterFile/GetNotification.aspx")]
    public void D02_The_master_lists_the_news_whose_item_shows_its_text()
    {
        using var site = SignIn("C7101");
        var html = site.Get(Page);
        // The news feed URL is read from the master page's script, as the page requests it.
        var feed = site.Ajax(Regex.Match(html, @"masterGet\('/([^']*GetNotification\.aspx\?IsFrom=News)'").Groups[1].Value);
        // The news feed also ends with '~' and a number.
        Assert.Matches(@"~\d+$", feed);
        // The news id is the argument of the ajaxGetNewsContent call on the "Canteen open" item.
        var id = Regex.Match(feed, @"ajaxGetNewsContent\('(\d+)'\);""><i[^>]*></i> Canteen open<").Groups[1].Value;
        Assert.NotEmpty(id);
        // The content URL in the script ends with NewsID=, so the id is appended to it.
        Assert.Contains("The canteen opens at eight.", site.Ajax(Regex.Match(html, @"masterGet\('/([^']*IsFrom=NewsContent&NewsID=)'").Groups[1].Value + id));
    }
}
