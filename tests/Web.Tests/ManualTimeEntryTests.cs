/*
 * Drives the manual time entry, approval, web clock-in and swipe handling pages through a
 * SiteClient session, then checks the outcome directly in the database through Db. Each test signs
 * in with SignIn. The helpers Click, Save, OpenApproval and Decide build the ASP.NET postback
 * form, putting the body placeholder prefix on short control ids. Entry and Status write and read
 * TA_Tbl_ManualEntry rows directly, so tests can set up pending entries without going through the
 * pages. Every test runs against the same data. Dates are always relative to today, and several
 * tests delete or restore the rows they touch, before they start or in finally blocks.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Web.Tests;

/// <summary>
/// Manual time entries (T08). E1002 (Admin) of Data/10_Login.sql works the pages; Data/61_manual_time_entries.sql
/// licenses them and grants the rights.
/// </summary>
public class ManualTimeEntryTests
{
    /// <summary>
    /// Unique-name prefix of controls inside the body content placeholder. With it, "btn_Save"
    /// becomes "ctl00$BodyContentPH$btn_Save" in the posted form.
    /// </summary>
    const string Body = "ctl00$BodyContentPH$";
    const string List = "Transactions/TA_UI_Transactions_ManualTimeEntry.aspx", Add = "Transactions/TA_UI_Transactions_ManualTimeEntryAdd.aspx";

    /// <summary>
    /// Loads the login page first, then posts the credentials with btn_Enter. The defaults sign in
    /// the Admin user named in the class summary. Callers dispose the returned client with using.
    /// </summary>
    static SiteClient SignIn(string user = "E1002", string password = "emp@1002")
    {
        var site = new SiteClient();
        site.Get("Index.aspx");
        site.PostBack("Index.aspx", "btn_Enter", new Dictionary<string, string> { ["txt_UserName"] = user, ["txt_Password"] = password });
        return site;
    }

    /// <summary>Posts the page back through a link button (__doPostBack target given by full name or body id).</summary>
    static string Click(SiteClient site, string page, string target, Dictionary<string, string> fields = null)
    {
        // Callers pass short ids and each key gets the Body prefix. A null fields argument posts
        // only the two event fields.
        var form = (fields ?? new()).ToDictionary(f => Body + f.Key, f => f.Value);
        // A target with a '$' is already a full unique name and is sent unchanged, so "ctl00$A2"
        // stays as it is. A bare id such as "btn_Add" gets the Body prefix.
        form["__EVENTTARGET"] = target.Contains('$') ? target : Body + target;
        form["__EVENTARGUMENT"] = "";
        // No button name is passed, so the server sees only the __EVENTTARGET event, just as a
        // link button's __doPostBack would send it.
        return site.PostBack(page, null, form);
    }

    /// <summary>
    /// Opens the add page afresh for every save, then posts all six fields with btn_Save and
    /// returns the response text. Empty strings leave that side blank; the out-only entry in the
    /// first test uses this.
    /// </summary>
    static string Save(SiteClient site, string employee, string inDate, string inTime, string outDate, string outTime, string reason)
    {
        site.Get(Add);
        return site.PostBack(Add, Body + "btn_Save", new Dictionary<string, string>
        {
            [Body + "txt_EmployeeId"] = employee, [Body + "txt_InDate"] = inDate, [Body + "txt_InTime"] = inTime,
            [Body + "txt_OutDate"] = outDate, [Body + "txt_OutTime"] = outTime, [Body + "txt_Reason"] = reason,
        });
    }

    /// <summary>
    /// Formats the day daysAgo before today as MM/dd/yyyy in the invariant culture, so the
    /// separator is always "/". A negative value gives a future day: Day(-1) is tomorrow.
    /// </summary>
    static string Day(int daysAgo) => DateTime.Today.AddDays(-daysAgo).ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture);

    [PageFact(List)]
    public void T08_Missed_punches_are_entered_listed_searched_and_deleted()
    {
        using var site = SignIn();
        // The separately named list page must link to the list page used here.
        site.Get("Transactions/TA_UI_Transactions_ManualTimeEntryList.aspx");
        Assert.Contains("TA_UI_Transactions_ManualTimeEntry.aspx", site.Text);
        site.Get(List);
        // The Add link button must move the session to the add page.
        Click(site, List, "btn_Add");
        Assert.EndsWith("/Transactions/TA_UI_Transactions_ManualTimeEntryAdd.aspx", site.Url);

        Assert.Contains("alert('Manual time entry saved')", Alerts(Save(site, "E1003", Day(3), "09:00", Day(3), "17:30", "T08 forgot card")));
        // An entry with only an out punch is accepted.
        Assert.Contains("alert('Manual time entry saved')", Alerts(Save(site, "E1004", "", "", Day(2), "18:15", "T08 reader down")));
        // With the reason blank the save is refused. Only the alert text is checked here, not the
        // stored rows.
        Assert.Contains("alert('Enter the reason')", Save(site, "E1004", Day(1), "08:00", "", "", ""));
        // New entries are stored as Pending.
        Assert.Equal("Pending", Db.Scalar("SELECT WorkFlowStatus FROM TA_Tbl_ManualEntry WHERE EmployeeId = 'E1003' AND Reason = 'T08 forgot card'"));
        // The out time comes back with seconds appended, "18:15" becoming "18:15:00", and the
        // missing in time is stored as NULL.
        Assert.Equal("18:15:00", Db.Scalar("SELECT OutTime FROM TA_Tbl_ManualEntry WHERE EmployeeId = 'E1004' AND InTime IS NULL"));

        // The list pages, newest first; the entries are found by the days of their punches.
        site.Get(List);
        // The range from Day(3) to Day(2) covers the punch days of both entries saved above.
        Click(site, List, "btn_Search", new() { ["txtStartDate"] = Day(3), ["txtEndDate"] = Day(2) });
        Assert.Contains("T08 forgot card", site.Text);
        Assert.Contains("T08 reader down", site.Text);
        // Filtering on one employee must hide the other employee's entry.
        Click(site, List, "btn_Search", new() { ["txtEmployeeId"] = "E1004" });
        Assert.Contains("T08 reader down", site.Text);
        Assert.DoesNotContain("T08 forgot card", site.Text);

        // The database id is read only for the final check. The row to delete is found on the
        // page.
        int id = Convert.ToInt32(Db.Scalar("SELECT ManualEntryId FROM TA_Tbl_ManualEntry WHERE EmployeeId = 'E1004' AND Reason = 'T08 reader down'"));
        // Takes the first delete button's unique name from the __doPostBack calls, whose quotes
        // the page HTML-encodes as &#39;. The list is newest first and filtered to E1004, so this
        // is the entry saved above.
        var delete = Regex.Match(site.Text, @"__doPostBack\(&#39;([^&]*btnDelete)&#39;").Groups[1].Value;
        // The employee filter is posted again so the server acts on the same filtered grid.
        Click(site, List, delete, new() { ["txtEmployeeId"] = "E1004" });
        Assert.Contains("Manual time entry has been deleted successfully", site.Text);
        // The row must be gone from the table, not just from the page.
        Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM TA_Tbl_ManualEntry WHERE ManualEntryId = $1", id));
    }

    [PageFact(Add)]
    public void A_manual_entry_is_refused_for_a_punch_already_entered_a_future_time_or_an_out_before_in()
    {
        using var site = SignIn();
        Assert.Contains("alert('Manual time entry saved')", Alerts(Save(site, "E1003", Day(5), "09:00", "", "", "T08 first")));
        // Same employee, in date and in time as the entry just saved: refused as a duplicate even
        // though an out punch is added.
        Assert.Contains("Manual entry already added for this date and time", Save(site, "E1003", Day(5), "09:00", Day(5), "17:00", "T08 again"));
        // Day(-1) is tomorrow, so the punch lies in the future.
        Assert.Contains("Punch time cannot be in the future", Save(site, "E1003", Day(-1), "09:00", "", "", "T08 tomorrow"));
        // On the same day, 17:00 in and 09:00 out puts the out time before the in time.
        Assert.Contains("Out time must be after in time and within 24 hours", Save(site, "E1003", Day(6), "17:00", Day(6), "09:00", "T08 swapped"));
        Assert.Contains("Employee ID does not exist", Save(site, "NOBODY", Day(6), "09:00", "", "", "T08 nobody"));
        // Only the first save is stored for Day(5). The refused saves either used other days or
        // stored nothing.
        Assert.Equal(1L, Db.Scalar("SELECT count(*) FROM TA_Tbl_ManualEntry WHERE Reason LIKE 'T08 %' AND PunchDate = current_date - 5"));
    }

    const string Sanction = "Transactions/TA_UI_Transactions_ManualTimeEntrySanction.aspx";

    /// <summary>
    /// Inserts a Pending shift-in entry at 09:00:00. PunchDate and the text InDate are both daysAgo
    /// before today, and the new ManualEntryId is returned.
    /// </summary>
    static int Entry(string employee, int daysAgo, string reason) => Convert.ToInt32(Db.Scalar(
        "INSERT INTO TA_Tbl_ManualEntry (EmployeeId, PunchDate, InDate, InTime, InPunchType, Reason, WorkFlowStatus) " +
        "VALUES ($1, current_date - $2, to_char(current_date - $2, 'MM/DD/YYYY'), '09:00:00', 'Shift In', $3, 'Pending') RETURNING ManualEntryId",
        employee, daysAgo, reason));

    /// <summary>
    /// Reads the workflow status of one entry by id.
    /// </summary>
    static string Status(int id) => (string)Db.Scalar("SELECT WorkFlowStatus FROM TA_Tbl_ManualEntry WHERE ManualEntryId = $1", id);

    /// <summary>
    /// E1001 of the Employee group (a group of individual users, given the manual entry rights here)
    /// opens his own entry; another employee's sends him to the list, which shows him only his own.
    /// </summary>
    [PageFact("Transactions/Transaction_ManualTimeEntryView.aspx")]
    public void An_individual_user_opens_only_his_own_entries()
    {
        const string view = "Transactions/Transaction_ManualTimeEntryView.aspx?MID=";
        // Both entries are inserted directly, so the test does not depend on the add page.
        int own = Entry("E1001", 2, "T08 own card"), other = Entry("E1003", 2, "T08 other card");
        // Grants a rights row for this test only. The finally block removes it again, together
        // with both entries.
        Db.Execute("INSERT INTO TA_Tbl_UserRights (groupId, PageId, viewPrv, addPrv, modifyPrv, deletePrv) VALUES (3, 26, 1, 1, 1, 1)");
        try
        {
            using var site = SignIn("E1001", "emp@1001");
            site.Get(List);
            // site.Get returns the page text, so the own entry's reason must appear in it.
            Assert.Contains("T08 own card", site.Get(view + own));
            Assert.DoesNotContain("T08 other card", site.Get(view + other));
            // Opening the other employee's entry must leave the session on the list page.
            Assert.EndsWith("/" + List, site.Url);
        }
        finally
        {
            Db.Execute("DELETE FROM TA_Tbl_UserRights WHERE groupId = 3 AND PageId = 26");
            Db.Execute("DELETE FROM TA_Tbl_ManualEntry WHERE ManualEntryId IN ($1, $2)", own, other);
        }
    }

    /// <summary>Opens the approval list of company 101 from the sanction page, with the status given.</summary>
    static string OpenApproval(SiteClient site, string status = "All")
    {
        // The sanction page is loaded before Show is posted with company 101 and the status
        // filter.
        site.Get(Sanction);
        site.PostBack(Sanction, Body + "btn_Show", new Dictionary<string, string> { [Body + "ddlCompany"] = "101", [Body + "ddlStatus"] = status });
        // Show sends the session on to the approval popup.
        Assert.Contains("/Transactions/PopUpManualTimeEntryApproval.aspx", site.Url);
        // Returns the popup's path and query string without the leading slash. Later postbacks to
        // it then keep the filters carried in the query.
        return site.Response.RequestMessage.RequestUri.PathAndQuery.TrimStart('/');
    }

    /// <summary>Ticks the row of the entry given and presses the status button given.</summary>
    static string Decide(SiteClient site, string popup, int id, string button, string remarks = "")
    {
        // Finds the grv_Check checkbox whose own table row, matching no "</tr>" in between, holds
        // a span with exactly this id. Singleline lets the row span several lines.
        var row = Regex.Match(site.Text, @"name=""([^""]*grv_Check)""[^>]*>(?:(?!</tr>).)*?>" + id + "</span>", RegexOptions.Singleline).Groups[1].Value;
        // An empty match means the entry is not listed in the popup.
        Assert.NotEqual("", row);
        // Ticks the row and raises the checkbox's own postback first. The second post carries only
        // the remarks and the button, so the decision relies on the state left by the first post.
        site.PostBack(popup, null, new Dictionary<string, string> { [row] = "on", ["__EVENTTARGET"] = row, ["__EVENTARGUMENT"] = "" });
        return site.PostBack(popup, null, new Dictionary<string, string> { ["txtRemarks"] = remarks, ["__EVENTTARGET"] = button, ["__EVENTARGUMENT"] = "" });
    }

    [PageFact(Sanction)]
    public void T09_Manual_entries_are_approved_and_rejected_from_the_approval_list()
    {
        int first = Entry("E1003", 4, "T09 gate jammed"), second = Entry("E1004", 3, "T09 card lost"), other = Entry("E1001", 3, "T09 not mine");
        using var site = SignIn();
        site.Get(Sanction);
        // Show with no company chosen must raise an alert.
        site.PostBack(Sanction, Body + "btn_Show");
        Assert.Contains("alert('Select the company')", Alerts(site.Text));

        var popup = OpenApproval(site);
        Assert.Contains("T09 gate jammed", site.Text);
        Assert.Contains("T09 card lost", site.Text);
        // An entry of E1001 must not appear in the list.
        Assert.DoesNotContain("T09 not mine", site.Text);
        // Pressing Approve with no row ticked must raise an alert.
        site.PostBack(popup, null, new Dictionary<string, string> { ["__EVENTTARGET"] = "btnApproved", ["__EVENTARGUMENT"] = "" });
        Assert.Contains("alert('Please Select any one record.')", Alerts(site.Text));

        Assert.Contains("alert('Saved Successfully')", Alerts(Decide(site, popup, first, "btnApproved", "ok")));
        Assert.Equal("Approved", Status(first));
        // The remarks given to Decide are stored with the entry.
        Assert.Equal("ok", Db.Scalar("SELECT Remarks FROM TA_Tbl_ManualEntry WHERE ManualEntryId = $1", first));
        Assert.Equal(3, Db.Scalar("SELECT ApprovedBy FROM TA_Tbl_ManualEntry WHERE ManualEntryId = $1", first));

        // With the Pending filter, the entry approved above must no longer be listed.
        popup = OpenApproval(site, "Pending");
        Assert.DoesNotContain("T09 gate jammed", site.Text);
        Assert.Contains("alert('Saved Successfully')", Alerts(Decide(site, popup, second, "btnReject")));
        Assert.Equal("Rejected", Status(second));
        // Entries that were never ticked keep their status.
        Assert.Equal("Pending", Status(other));
    }

    [PageFact(Sanction)]
    public void A_decided_entry_changes_only_with_special_rights_and_a_forwarded_one_reaches_the_sanction_authority()
    {
        int decided = Entry("E1003", 8, "T09 decided"), forwarded = Entry("E1004", 8, "T09 forwarded");
        Db.Execute("UPDATE TA_Tbl_ManualEntry SET WorkFlowStatus = 'Approved' WHERE ManualEntryId = $1", decided);
        // XML list of the entry ids for the stored function; here it holds the one approved entry.
        string xml = $"<DocumentElement><Table><ManualTimeEntry_Id>{decided}</ManualTimeEntry_Id></Table></DocumentElement>";
        // E1001 (Employee group, no special rights) may not change a decided entry: counted as processed.
        Assert.Equal("0 1", Db.Scalar("SELECT \"UpdateCount\" || ' ' || \"ProcessedDataCount\" FROM TA_SP_UpdateManualTimeEntrySanction_Group('Pending', '', 2, $1)", xml));
        Assert.Equal("Approved", Status(decided));

        using var site = SignIn();
        var popup = OpenApproval(site);
        // Forwarding is one of the status buttons, like approve and reject.
        Assert.Contains("alert('Saved Successfully')", Alerts(Decide(site, popup, forwarded, "btnForwarded")));
        Assert.Equal("Forwarded", Status(forwarded));
        popup = OpenApproval(site);
        // Admin may move an approved entry back to Pending.
        Assert.Contains("alert('Saved Successfully')", Alerts(Decide(site, popup, decided, "btnPending")));
        Assert.Equal("Pending", Status(decided));

        // Of E1004's entries admin (employee 1, its sanction authority) sees the forwarded one only.
        const string mine = "SELECT count(*) FROM TA_SP_GetManualEntrySanctionDetails(1, '', 'All', 'E1004', '', 0, 0, '01/01/2000', '12/31/2999', '', '', 101, 0) WHERE \"ManualTimeEntry_Id\" = $1";
        Assert.Equal(1L, Db.Scalar(mine, forwarded));
        // A fresh pending entry of the same employee must not be counted.
        Assert.Equal(0L, Db.Scalar(mine, Entry("E1004", 9, "T09 pending")));
    }

    [PageFact("Masters/MapClockIn.aspx")]
    public void T29_The_web_clock_in_records_in_break_and_out_punches_of_today()
    {
        const string page = "Masters/MapClockIn.aspx";
        // Earlier runs' punches are cleared so the aggregate below sees only this run.
        Db.Execute("DELETE FROM TA_Tbl_ManualEntry WHERE EmployeeId = '18000000'");
        // Company 101's web punches need no approval (the approval-settings test saves that company too).
        Db.Execute("UPDATE TA_Tbl_ApprovalSettings SET webClockInOut = false WHERE CompanyId = 101");
        using var site = SignIn("18000000", "emp@1001");
        site.Get(page);
        Assert.Contains("18000000", site.Text);
        // There is no lunch-in link, only the four buttons clicked below.
        Assert.DoesNotContain("lnkbtnLunchIn", site.Text);
        foreach (var button in new[] { "lnkbtnClockIn", "lnkbtnBreakOut", "lnkbtnBreakIn", "lnkbtnClockOut" })
        {
            // The page is reloaded before each click.
            site.Get(page);
            Click(site, page, button);
        }
        // Joins every punch of today in id order as in-type/out-type/status, with an empty part
        // for the unused column.
        var punches = Db.Scalar("SELECT string_agg(coalesce(InPunchType, '') || '/' || coalesce(OutPunchType, '') || '/' || WorkFlowStatus, ',' ORDER BY ManualEntryId) " +
            "FROM TA_Tbl_ManualEntry WHERE EmployeeId = '18000000' AND PunchDate = current_date");
        // In and Break In fill the in column, and Break Out and Out fill the out column. All four
        // are Approved because approval was switched off above.
        Assert.Equal("In//Approved,/Break Out/Approved,Break In//Approved,/Out/Approved", punches);
        // Exactly two of the four rows carry this in-terminal value.
        Assert.Equal(2L, Db.Scalar("SELECT count(*) FROM TA_Tbl_ManualEntry WHERE EmployeeId = '18000000' AND InTerminal = 787"));

        // E1001 is not the clock-in employee: the page shows no punch buttons.
        using var other = SignIn("E1001", "emp@1001");
        other.Get(page);
        Assert.DoesNotContain("lnkbtnClockIn", other.Text);
    }

    [PageFact("Masters/MapClockIn.aspx")]
    public void T29_Web_clock_in_punches_awaiting_approval_are_listed_and_approved_by_a_special_rights_approver()
    {
        const string page = "Masters/MapClockIn.aspx";
        Db.Execute("DELETE FROM TA_Tbl_ManualEntry WHERE EmployeeId = '18000000'");
        // Turns approval on, so the punches below wait for a decision instead of being stored
        // Approved.
        Db.Execute("UPDATE TA_Tbl_ApprovalSettings SET webClockInOut = true WHERE CompanyId = 101");
        // The puncher's session is disposed before the approver signs in.
        using (var puncher = SignIn("18000000", "emp@1001"))
            foreach (var button in new[] { "lnkbtnClockIn", "lnkbtnBreakOut" })
            {
                puncher.Get(page);
                Click(puncher, page, button);
            }
        const string punch = "SELECT ManualEntryId FROM TA_Tbl_ManualEntry WHERE EmployeeId = '18000000' AND PunchDate = current_date AND ";
        // The regular expression checks that the stored time holds only digits and colons.
        int clockIn = Convert.ToInt32(Db.Scalar(punch + "InPunchType = 'In' AND InTime ~ '^[0-9:]+$'"));
        int breakOut = Convert.ToInt32(Db.Scalar(punch + "OutPunchType = 'Break Out' AND OutTime ~ '^[0-9:]+$'"));

        // E1002's group has special rights: the list holds every entry of the company, today's web punches too.
        using var site = SignIn();
        // The web punches are listed under the Forwarded filter.
        var popup = OpenApproval(site, "Forwarded");
        Assert.Contains("Web In from", site.Text);
        Assert.Contains("Web Break Out from", site.Text);
        site.PostBack(popup, null, new Dictionary<string, string> { ["__EVENTTARGET"] = "btnApproved", ["__EVENTARGUMENT"] = "" });
        Assert.Contains("alert('Please Select any one record.')", Alerts(site.Text));
        // The popup is reopened after each decision, so every Decide works on a freshly loaded
        // list.
        Assert.Contains("alert('Saved Successfully')", Alerts(Decide(site, popup, clockIn, "btnApproved", "web ok")));
        popup = OpenApproval(site, "Forwarded");
        Assert.Contains("alert('Saved Successfully')", Alerts(Decide(site, popup, breakOut, "btnApproved")));
        Assert.Equal("Approved Approved", Status(clockIn) + " " + Status(breakOut));
    }

    [PageFact(Sanction)]
    public void T29_The_masters_shift_punches_are_stored_as_times_of_day_and_listed_with_twelve_hour_entries_for_approval()
    {
        Db.Execute("DELETE FROM TA_Tbl_ManualEntry WHERE EmployeeId = '18000000'");
        // The master punches only on a day with a shift.
        Db.Execute("INSERT INTO TA_Tbl_TemporaryShiftAllocation (EmployeeId, FromDate, ToDate, ShiftId) SELECT e.Employee_Id, current_date, current_date, s.Shift_Id " +
            "FROM TA_Tbl_Employee e, TA_Tbl_Shift s WHERE e.Employee_Code_Id = '18000000' AND s.Shift_ShortName = 'AD'");
        try
        {
            using (var puncher = SignIn("18000000", "emp@1001"))
                foreach (var anchor in new[] { "ctl00$A2", "ctl00$A4" }) // Shift In, Shift Out
                {
                    // The landing page is reloaded before each anchor is clicked. The anchors
                    // belong to the master page, so their names need no Body prefix.
                    puncher.Get("Landing.aspx");
                    Click(puncher, "Landing.aspx", anchor);
                }
            // Both punches are stored as 24-hour HH:MM:SS times.
            Assert.Equal(2L, Db.Scalar("SELECT count(*) FROM TA_Tbl_ManualEntry WHERE EmployeeId = '18000000' AND coalesce(InTime, OutTime) ~ '^[0-9]{2}:[0-9]{2}:[0-9]{2}$'"));
            // An on-duty day's entry keeps its 12-hour times.
            int onDuty = Convert.ToInt32(Db.Scalar("INSERT INTO TA_Tbl_ManualEntry (EmployeeId, PunchDate, InDate, InTime, OutDate, OutTime, Reason, WorkFlowStatus, EntryType) " +
                "VALUES ('18000000', current_date - 1, to_char(current_date - 1, 'MM/DD/YYYY'), '09:00:00 AM', to_char(current_date - 1, 'MM/DD/YYYY'), '03:00:00 PM', 'T29 site visit', 'Pending', 2) RETURNING ManualEntryId"));

            using var site = SignIn();
            var popup = OpenApproval(site);
            // The listed remark joins "from" straight onto "ManualPunch" with no space, and is
            // matched exactly as shown.
            Assert.Contains("Web Shift Out fromManualPunch", site.Text);
            Assert.Contains("03:00:00 PM", site.Text);
            Assert.Contains("alert('Saved Successfully')", Alerts(Decide(site, popup, onDuty, "btnApproved")));
            Assert.Equal("Approved", Status(onDuty));
        }
        finally
        {
            // The allocation is keyed by the internal employee id, so it is looked up from the
            // employee code.
            Db.Execute("DELETE FROM TA_Tbl_TemporaryShiftAllocation WHERE EmployeeId = (SELECT Employee_Id FROM TA_Tbl_Employee WHERE Employee_Code_Id = '18000000')");
            Db.Execute("DELETE FROM TA_Tbl_ManualEntry WHERE EmployeeId = '18000000'");
        }
    }

    [PageFact("Transactions/TA_UI_Transactions_SwipesHandlingList.aspx")]
    public void T19_Swipes_of_a_company_are_voided_and_restored()
    {
        using var site = SignIn();
        site.Get("Transactions/TA_UI_Transactions_SwipesHandlingList.aspx");
        Assert.Contains("TA_UI_Transactions_SwipesHandling.aspx?EmpId=", site.Text);
        // Lists yesterday's mapped swipes of every employee, with both voided and unvoided ones.
        var swipes = $"Transactions/TA_UI_Transactions_SwipesHandling.aspx?EmpId=&EmpName=&EmpCategory=0&EmpType=0&FromDate={Day(1)}&ToDate={Day(1)}&SwipesType=Mapped&VoidUnVoid=All&SwipeCard=";
        site.Get(swipes);
        // Before a company is chosen, the swipes page refuses with an alert.
        Assert.Contains("alert('Please select at least one company from the drop down list')", Alerts(site.Text));

        // This request chooses company 101 for the session, as the comment says, so the same URL
        // now lists that company's swipes.
        site.Get("Masters/EmployeeRemote.aspx?ID=101"); // the level picker's choice of company 101
        site.Get(swipes);
        // Three swipe rows, each with a deletethis checkbox, and none from another company's card.
        Assert.Equal(3, Regex.Matches(site.Text, @"name=""[^""]*deletethis""").Count);
        Assert.DoesNotContain("C9999", site.Text);
        // Void with no row ticked must raise an alert.
        site.PostBack(swipes, null, new Dictionary<string, string> { ["__EVENTTARGET"] = "btnVoid", ["__EVENTARGUMENT"] = "" });
        Assert.Contains("alert('Please Select any one record.')", Alerts(site.Text));

        int id = Convert.ToInt32(Db.Scalar("SELECT Clk_ID FROM TA_Tbl_RawData WHERE Employee_Code_Id = 'E1003' AND PunchTime = '17:31'"));
        // Same row search as in Decide, with the deletethis checkbox in place of grv_Check.
        var row = Regex.Match(site.Text, @"name=""([^""]*deletethis)""(?:(?!</tr>).)*?>" + id + "</span>", RegexOptions.Singleline).Groups[1].Value;
        Assert.NotEqual("", row);
        site.PostBack(swipes, null, new Dictionary<string, string> { [row] = "on", ["__EVENTTARGET"] = "btnVoid", ["__EVENTARGUMENT"] = "" });
        Assert.Contains("alert('Swipes flag updated successfully')", Alerts(site.Text));
        // The voided swipe is the only void one for yesterday.
        Assert.Equal(id.ToString(), Db.Scalar("SELECT string_agg(Clk_ID::text, ',') FROM TA_Tbl_RawData WHERE IsVoid AND PunchDate::date = current_date - 1"));

        site.Get(swipes.Replace("VoidUnVoid=All", "VoidUnVoid=Void"));
        Assert.Equal(1, Regex.Matches(site.Text, @"name=""[^""]*deletethis""").Count);
        // The check-all box ticks every listed row, so unvoiding restores all the void swipes.
        var all = Regex.Match(site.Text, @"name=""([^""]*checkall)""").Groups[1].Value;
        site.PostBack(swipes, null, new Dictionary<string, string> { [all] = "on", ["__EVENTTARGET"] = "btnUnVoid", ["__EVENTARGUMENT"] = "" });
        Assert.Contains("alert('Swipes flag updated successfully')", Alerts(site.Text));
        Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM TA_Tbl_RawData WHERE IsVoid AND PunchDate::date = current_date - 1"));
        // After restoring, the swipe is marked as not processed.
        Assert.Equal(0, Db.Scalar("SELECT IsProcessed FROM TA_Tbl_RawData WHERE Clk_ID = $1", id));
    }

    [PageFact("Transactions/TA_UI_Transactions_ManualTimeEntrySanctionModify.aspx")]
    public void An_approved_entry_is_reverted_on_the_sanction_page_unless_processing_has_used_it()
    {
        int open = Entry("E1003", 11, "T09 revert"), used = Entry("E1004", 11, "T09 used");
        // $1 is the used entry, which gets IsProcessed 1. The open entry gets 0. Both are set to
        // Approved.
        Db.Execute("UPDATE TA_Tbl_ManualEntry SET WorkFlowStatus = 'Approved', IsProcessed = CASE WHEN ManualEntryId = $1 THEN 1 ELSE 0 END WHERE ManualEntryId IN ($1, $2)", used, open);
        using var site = SignIn("admin", "admin@123");
        // Both entries are rejected in turn: the open one changes, and the used one stays
        // Approved.
        foreach (var (id, expected) in new[] { (open, "Rejected"), (used, "Approved") })
        {
            var page = "Transactions/TA_UI_Transactions_ManualTimeEntrySanctionModify.aspx?ManualTimeEntry_Id=" + id;
            site.Get(page);
            Assert.Contains(id == open ? "T09 revert" : "T09 used", site.Text);
            site.PostBack(page, Body + "btn_Save", new Dictionary<string, string> { [Body + "rblStatus"] = "Rejected", [Body + "txtRemarks"] = "T09 wrong day" });
            // The success alert must appear only for the entry processing has not used.
            Assert.Equal(id == open, Alerts(site.Text).Contains("Manual time entry sanction saved successfully"));
            Assert.Equal(expected, Status(id));
        }
    }

    [PageFact("Transactions/TA_UI_Transactions_ManualTimeEntrySanctionModify.aspx")]
    public void A_pending_entry_approved_on_the_sanction_page_is_stored_approved()
    {
        int id = Entry("E1003", 12, "T09 pending decided");
        using var site = SignIn("admin", "admin@123");
        var page = "Transactions/TA_UI_Transactions_ManualTimeEntrySanctionModify.aspx?ManualTimeEntry_Id=" + id;
        site.Get(page);
        // The page moves a Pending entry straight to Approved.
        site.PostBack(page, Body + "btn_Save", new Dictionary<string, string> { [Body + "rblStatus"] = "Approved", [Body + "txtRemarks"] = "T09 ok" });
        Assert.Contains("Manual time entry sanction saved successfully", Alerts(site.Text));
        Assert.Equal("Approved", Status(id));
    }

    [PageFact("Transactions/TA_UI_Transactions_ManualTimeEntrySanctionView.aspx")]
    public void The_sanction_view_opens_with_its_filters_and_goes_back_to_the_sanction_page()
    {
        using var site = SignIn();
        // The view takes its company, status and dates from the query string, with both dates left
        // empty here.
        const string view = "Transactions/TA_UI_Transactions_ManualTimeEntrySanctionView.aspx?LevelId=101&Status=All&From_Date=&To_Date=";
        site.Get(view);
        Assert.Equal(System.Net.HttpStatusCode.OK, site.Status);
        // Back must return the session to the sanction page.
        Click(site, view, "btnBack");
        Assert.EndsWith("/Transactions/TA_UI_Transactions_ManualTimeEntrySanction.aspx", site.Url);
    }
}
