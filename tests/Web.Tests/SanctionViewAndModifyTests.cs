/*
 * Drives the sanction workflow for permissions and on-duty requests through several sign-ins. An
 * employee's request is seeded straight into the tables, a lead forwards it, a manager approves
 * it, and the database is queried afterwards for status, approver and conversation rows. Other
 * tests run the payroll reprocess popup over a temporary month closure and seeded swipes, the
 * Nordanix permission form's overlap rule, and the Angler bulk forward with its mail log. The
 * helpers share fixed employee ids and a request date of tomorrow for permissions and yesterday
 * for on-duty. Tests delete their own rows first so reruns start clean, and shared settings they
 * change are restored in finally blocks.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using Xunit;

namespace Web.Tests;

/// <summary>
/// The permission and on-duty sanction view and modify pages (T05, T06, T07) and the payroll
/// reprocess pop-up (T21). Q7601 and Q7602 of Data/76_permission_onduty_sanction.sql apply; they report to Q7603 and
/// their sanction authority is Q7604.
/// </summary>
public class SanctionViewAndModifyTests
{
    const string Body = "ctl00$BodyContentPH$";

    /// <summary>
    /// All sign-ins here use the same password, so only the user code varies.
    /// </summary>
    static SiteClient SignIn(string user)
    {
        var site = new SiteClient();
        site.Get("Index.aspx");
        site.PostBack("Index.aspx", "btn_Enter", new Dictionary<string, string> { ["txt_UserName"] = user, ["txt_Password"] = "emp@1001" });
        return site;
    }

    /// <summary>
    /// A property, so each permission is dated tomorrow relative to the moment it is read.
    /// </summary>
    static DateTime Day => DateTime.Today.AddDays(1);

    /// <summary>
    /// Inserts a one-hour permission from 10:00 to 11:00 on Day and returns its generated id; $2
    /// supplies both the date and the base of the two timestamps.
    /// </summary>
    static int AddPermission(int employee, string reason) => Convert.ToInt32(Db.Scalar(
        "INSERT INTO TA_Tbl_Permission (Employee_Id, Permission_Date, Permission_FromTime, Permission_ToTime, NoOfHours, Reason) " +
        "VALUES ($1, $2::date, $2::date + time '10:00', $2::date + time '11:00', '01:00', $3) RETURNING Permission_Id", employee, Day, reason));

    /// <summary>
    /// The list URL filters on Pending status with no date bounds.
    /// </summary>
    const string PermissionView = "Transactions/TA_UI_Transactions_PermissionSanctionView.aspx?LevelId=0&Status=Pending&From_Date=&To_Date=";

    /// <summary>
    /// Posts the radio group "Status" with the chosen option's id (for example "rbForwarded") and
    /// the remarks, then fires btn_Save.
    /// </summary>
    static string Decide(SiteClient site, string page, string radio, string remarks) => site.PostBack(page, null, new Dictionary<string, string>
    {
        [Body + "Status"] = radio, [Body + "txtRemarks"] = remarks, ["__EVENTTARGET"] = Body + "btn_Save", ["__EVENTARGUMENT"] = "",
    });

    [PageFact("Transactions/TA_UI_Transactions_PermissionSanctionModify.aspx")]
    public void T05_Permissions_are_listed_for_the_lead_forwarded_then_approved_with_their_remarks()
    {
        Db.Execute("DELETE FROM TA_Tbl_Permission WHERE Employee_Id IN (7601, 7602)");
        int first = AddPermission(7601, "T05q dentist"), second = AddPermission(7602, "T05q bank");

        using var lead = SignIn("Q7603");
        lead.Get(PermissionView);
        Assert.Contains("Quinn First", lead.Text);
        Assert.Contains("Quentin Second", lead.Text);
        string modify = $"Transactions/TA_UI_Transactions_PermissionSanctionModify.aspx?Permission_Id={first}&Status=Pending&LevelId=0";
        Assert.Contains($"TA_UI_Transactions_PermissionSanctionModify.aspx?Permission_Id={first}&amp;Status=Pending", lead.Text);
        Assert.Contains("T05q bank", lead.Get(PermissionView.Replace("View.aspx", "View_Angler.aspx"))); // the Angler variant's list
        Assert.Contains("T05q dentist", lead.Get(modify));
        // Posting Pending for a Pending request is refused with a message, and the stored status
        // stays Pending.
        Assert.Contains("Please select any other option", Alerts(Decide(lead, modify, "rbPending", "no change")));
        Assert.Equal("Pending", Db.Scalar("SELECT Status FROM TA_Tbl_Permission WHERE Permission_Id = $1", first));
        // The page is fetched again before the next decision, so that postback starts from a fresh
        // page.
        lead.Get(modify);
        // A successful forward answers with a redirect to the sanctions list for permissions.
        Assert.Contains("TA_UI_Transaction_Sanctions.aspx?Type=Permission", Decide(lead, modify, "rbForwarded", "T05q fine by me"));

        using var manager = SignIn("Q7604");
        modify = $"Transactions/TA_UI_Transactions_PermissionSanctionModify.aspx?Permission_Id={first}&Status=Forwarded&LevelId=0";
        Assert.Contains("T05q fine by me", manager.Get(modify)); // the lead's remark in the conversation
        Decide(manager, modify, "rbApproved", "T05q approved");
        // string_agg ordered by id gives "status approver" for each request. The first is approved
        // by 7604; the second is untouched and still Pending with an empty approver, hence the
        // trailing space.
        Assert.Equal("Approved 7604,Pending ", Db.Scalar("SELECT string_agg(Status || ' ' || coalesce(ApprovedBy::text, ''), ',' ORDER BY Permission_Id) " +
            "FROM TA_Tbl_Permission WHERE Permission_Id IN ($1, $2)", first, second));
        // One conversation row per decision, in order: the lead's forward, then the manager's
        // approval.
        Assert.Equal("Forwarded 7603,Approved 7604", Db.Scalar("SELECT string_agg(Status || ' ' || Emp_Id, ',' ORDER BY ConversationId) " +
            "FROM TA_Tbl_PermissionConversation WHERE Permission_Id = $1", first));
    }

    [PageFact("Transactions/TA_UI_Transactions_PermissionSanctionModify.aspx")]
    public void T05_Save_with_no_decision_as_a_browser_posts_it_gives_the_page_message()
    {
        int id = AddPermission(7602, "T05q no decision");
        using var lead = SignIn("Q7603");
        string modify = $"Transactions/TA_UI_Transactions_PermissionSanctionModify.aspx?Permission_Id={id}&Status=Pending&LevelId=0";
        lead.Get(modify);
        // A browser leaves out the current status (checked but disabled): the status group posts no value.
        Assert.Contains("Please select any other option", lead.PostMultipart(modify, null,
            new Dictionary<string, string> { ["__EVENTTARGET"] = Body + "btn_Save", ["__EVENTARGUMENT"] = "" }));
        Assert.Equal("Pending", Db.Scalar("SELECT Status FROM TA_Tbl_Permission WHERE Permission_Id = $1", id));
    }

    /// <summary>
    /// Being static readonly, it is computed once when the class is first used, unlike Day, which
    /// is recomputed on every read.
    /// </summary>
    static readonly DateTime Yesterday = DateTime.Today.AddDays(-1);

    /// <summary>
    /// Formats a date as MM/dd/yyyy with the invariant culture, the form the pages and the
    /// manual-entry rows use.
    /// </summary>
    static string D(DateTime d) => d.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);

    /// <summary>An on-duty request of the employee (code) for yesterday, 9 to 5, and its day.</summary>
    static int AddOnDuty(string code, string reason)
    {
        // The on-duty row is keyed by employee code rather than numeric id and runs from 09:00 AM
        // to 05:00 PM yesterday. The manual entry inserted next points back to it through
        // OnDutyId, which the delete check below relies on.
        int id = Convert.ToInt32(Db.Scalar("INSERT INTO TA_Tbl_OnDuty (EmployeeId, DayType, FromDate, FromTime, ToDate, ToTime, Reason) " +
            "VALUES ($1, 1, $2::date, '09:00:00 AM', $2::date, '05:00:00 PM', $3) RETURNING OnDutyId", code, Yesterday, reason));
        // Repeats the times in 24-hour form with the date as MM/dd/yyyy text, a Pending workflow
        // status, entry type 2 and shift 7600.
        Db.Execute("INSERT INTO TA_Tbl_ManualEntry (EmployeeId, PunchDate, InDate, InTime, OutDate, OutTime, Reason, WorkFlowStatus, EntryType, OnDutyId, ShiftId) " +
            "VALUES ($1, $2::date, $3, '09:00', $3, '17:00', $4, 'Pending', 2, $5, 7600)", code, Yesterday, D(Yesterday), reason, id);
        return id;
    }

    [PageFact("Transactions/TA_UI_Transactions_OnDutySanctionView.aspx")]
    public void T07_On_duty_requests_are_listed_for_the_lead_and_the_applicant_views_and_deletes_his_own_unless_approved()
    {
        // Both tables are cleared for the two employees, so only this run's requests are listed.
        Db.Execute("DELETE FROM TA_Tbl_ManualEntry WHERE EmployeeId IN ('Q7601', 'Q7602')");
        Db.Execute("DELETE FROM TA_Tbl_OnDuty WHERE EmployeeId IN ('Q7601', 'Q7602')");
        int visit = AddOnDuty("Q7601", "T07q client visit"), audit = AddOnDuty("Q7602", "T07q site audit"), fair = AddOnDuty("Q7601", "T07q trade fair");
        // Only the manual entry of the trade-fair request becomes Approved. That is enough for the
        // pending list to leave it out and for the applicant's Delete to do nothing, as asserted
        // below.
        Db.Execute("UPDATE TA_Tbl_ManualEntry SET WorkFlowStatus = 'Approved', ApprovedBy = 7604 WHERE OnDutyId = $1", fair);

        using (var lead = SignIn("Q7603"))
        {
            // Chooses company 7600 through the level picker before the list is loaded.
            lead.Get("Masters/EmployeeRemote.aspx?ID=7600"); // the level picker's choice of company 7600
            lead.Get("Transactions/TA_UI_Transactions_OnDutySanctionView.aspx?Status=Pending&FromDate=&ToDate=&EmpId=&EmpName=&EmpCategory=0&EmpType=0&SwipeCard=");
            Assert.Contains("T07q client visit", lead.Text);
            Assert.Contains("T07q site audit", lead.Text);
            Assert.DoesNotContain("T07q trade fair", lead.Text); // approved, not pending
            Assert.Contains("TA_UI_Transactions_OnDutySanctionModify.aspx?ODID=" + visit, lead.Text);
        }

        using var applicant = SignIn("Q7601");
        string view = "Transactions/TA_UI_Transactions_OnDutyEntryView.aspx?MID=";
        Assert.Contains("T07q trade fair", applicant.Get(view + fair));
        Assert.Contains("Approved", applicant.Text);
        // An approved request's Delete is disabled for an individual user: pressing it deletes nothing.
        Assert.DoesNotContain("deleted successfully", applicant.PostBack(view + fair, null,
            new Dictionary<string, string> { ["__EVENTTARGET"] = "btn_Delete", ["__EVENTARGUMENT"] = "" }));
        // Loads the page of the still-pending request before pressing its Delete.
        applicant.Get(view + visit);
        Assert.Contains("On Duty entry has been deleted successfully", applicant.PostBack(view + visit, null,
            new Dictionary<string, string> { ["__EVENTTARGET"] = "btn_Delete", ["__EVENTARGUMENT"] = "" }));
        // Ordering by IsDeleted and then id puts the two kept requests first (0) and the deleted
        // one last (1).
        Assert.Equal("T07q site audit 0,T07q trade fair 0,T07q client visit 1", Db.Scalar(
            "SELECT string_agg(Reason || ' ' || IsDeleted, ',' ORDER BY IsDeleted, OnDutyId) FROM TA_Tbl_OnDuty WHERE OnDutyId IN ($1, $2, $3)", visit, audit, fair));
        // Deleting the on-duty request also removes its manual entry.
        Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM TA_Tbl_ManualEntry WHERE OnDutyId = $1", visit));
    }

    const string Popup = "Transactions/PayrollReprocessPopup.aspx";

    [PageFact(Popup)]
    public void T21_The_payroll_reprocess_popup_rebuilds_the_picked_employees_days_and_payroll()
    {
        Db.Execute("DELETE FROM TA_Tbl_PayrollProcess WHERE Employee_Id IN (7601, 7602)");
        Db.Execute("DELETE FROM TA_Tbl_MonthClosure WHERE CompanyId = 7600");
        Db.Execute("DELETE FROM TA_Tbl_RawData WHERE Employee_Code_Id IN ('Q7601', 'Q7602')");
        Db.Execute("DELETE FROM TA_Tbl_ProcessedData WHERE Employee_Code_Id IN ('Q7601', 'Q7602')");
        // from, day and to are three consecutive days ending yesterday. Swipes are seeded only on
        // the middle day, so the other two come out absent.
        DateTime from = DateTime.Today.AddDays(-3), day = DateTime.Today.AddDays(-2), to = DateTime.Today.AddDays(-1);
        // The closure spans from to to for company 7600; its id feeds the popup URL and the
        // payroll lookup.
        int id = Convert.ToInt32(Db.Scalar("INSERT INTO TA_Tbl_MonthClosure (CompanyId, MonthClosure_Month, MonthClosure_Year, MonthClosure_StartDate, " +
            "MonthClosure_EndDate) VALUES (7600, 'Tpermod2', 2026, $1::date, $2::date) RETURNING MonthClosure_Id", from, to));
        // The closure ends yesterday; left behind, it would shut the last days to other tests' entries.
        try {
        // Two swipes per employee on the middle day: the first and last punches become the in and
        // out times.
        foreach (var (code, time) in new[] { ("Q7601", "09:00"), ("Q7601", "17:30"), ("Q7602", "09:00"), ("Q7602", "18:00") })
            Db.Execute("INSERT INTO TA_Tbl_RawData (Employee_Code_Id, CardNo, PunchDate, PunchTime) VALUES ($1, $1, $2::date, $3::time)", code, day, time);
        string popup = $"{Popup}?MonthCloseID={id}&LevelId=7600&FromDate={D(from)}&ToDate={D(to)}";
        string Pick(SiteClient site, string code)
        {
            // Finds the name of the row checkbox whose row holds the employee code. The lookahead
            // (?!</tr>) keeps the match inside one row, and Singleline lets '.' cross line breaks.
            // Posting with that name as event target both checks the box and fires its postback.
            string box = Regex.Match(site.Text, @"name=""(grv_Employee\$ctl\d+\$deletethis)""(?:(?!</tr>).)*>" + code + "<", RegexOptions.Singleline).Groups[1].Value;
            return site.PostBack(popup, null, new Dictionary<string, string> { [box] = "on", ["__EVENTTARGET"] = box, ["__EVENTARGUMENT"] = "" });
        }
        // Sends only the event fields, so what gets processed depends on the picks the page kept
        // across earlier postbacks.
        string Reprocess(SiteClient site) => site.PostBack(popup, null, new Dictionary<string, string> { ["__EVENTTARGET"] = "btn_Reprocess", ["__EVENTARGUMENT"] = "" });
        // Lists each processed day in the window as "leave type in-out hours", in date order;
        // string_agg over no rows yields null.
        string Days(string code) => (string)Db.Scalar("SELECT string_agg(LeaveType || ' ' || InTime || '-' || OutTime || ' ' || HrsWork, ',' ORDER BY Date) " +
            "FROM TA_Tbl_ProcessedData WHERE Employee_Code_Id = $1 AND Date::date BETWEEN $2::date AND $3::date", code, from, to);
        // concat_ws joins present days, absent days and hours worked with '|'; no payroll row
        // gives null.
        string Payroll(int employee) => (string)Db.Scalar("SELECT concat_ws('|', PresentDays, AbsentDays, HoursWorked) FROM TA_Tbl_PayrollProcess " +
            "WHERE MonthClosure_Id = $1 AND Employee_Id = $2", id, employee);

        using var site = SignIn("Q7603");
        site.Get(popup);
        Assert.Contains("Quinn First", site.Text);
        Assert.Contains("Quentin Second", site.Text);
        // With nobody picked, neither processed days nor payroll rows appear.
        Reprocess(site); // nobody picked: nothing is processed
        Assert.Null(Days("Q7601"));
        Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM TA_Tbl_PayrollProcess WHERE MonthClosure_Id = $1", id));

        Pick(site, "Q7601");
        Reprocess(site);
        // On the middle day, 09:00 to 17:30 gives 08:30 and the other two days are absent, so the
        // payroll shows 1 present, 2 absent and 08:30 hours. Q7602 was not picked and stays
        // unprocessed.
        Assert.Equal("A 0-0 0,P 09:00-17:30 08:30,A 0-0 0", Days("Q7601"));
        Assert.Equal("1.0|2.0|08:30", Payroll(7601));
        Assert.Null(Days("Q7602"));
        Assert.Null(Payroll(7602));

        // A swipe that came in later: the day and the payroll are built again.
        Db.Execute("INSERT INTO TA_Tbl_RawData (Employee_Code_Id, CardNo, PunchDate, PunchTime) VALUES ('Q7601', 'Q7601', $1::date, '18:30')", day);
        site.Get(popup);
        Pick(site, "Q7601");
        Reprocess(site);
        Assert.Equal("A 0-0 0,P 09:00-18:30 09:30,A 0-0 0", Days("Q7601"));
        Assert.Equal("1.0|2.0|09:30", Payroll(7601));

        // Two picked one after the other on the one page: both are reprocessed.
        site.Get(popup);
        // Two picks in turn on one loaded page both count; Q7602 gets 09:00 to 18:00, which is
        // 09:00 hours.
        Pick(site, "Q7601");
        Pick(site, "Q7602");
        Reprocess(site);
        Assert.Equal("A 0-0 0,P 09:00-18:00 09:00,A 0-0 0", Days("Q7602"));
        }
        finally
        {
            Db.Execute("DELETE FROM TA_Tbl_PayrollProcess WHERE MonthClosure_Id = $1", id);
            Db.Execute("DELETE FROM TA_Tbl_MonthClosure WHERE MonthClosure_Id = $1", id);
        }
    }

    const string Nordanix = "Transactions/TA_UI_Transactions_PermissionAdd_Nordanix.aspx";

    /// <summary>
    /// Returns today at the given hour in 12-hour "hh:mm tt" form; for example, Hm(14) is "02:00
    /// PM".
    /// </summary>
    static string Hm(int hour) => DateTime.Today.AddHours(hour).ToString("hh:mm tt", CultureInfo.InvariantCulture);

    [PageFact(Nordanix)]
    public void T04_The_Nordanix_application_keeps_the_months_earlier_permissions_and_refuses_one_over_another()
    {
        // Clears Q7601's permissions and their previous-hours rows before seeding the earlier
        // permission from 10 to 11.
        Db.Execute("DELETE FROM TA_Tbl_PrevPermissionHours WHERE Permission_Id IN (SELECT Permission_Id FROM TA_Tbl_Permission WHERE Employee_Id = 7601)");
        Db.Execute("DELETE FROM TA_Tbl_Permission WHERE Employee_Id = 7601");
        int earlier = AddPermission(7601, "T04q earlier"); // 10 to 11
        using var site = SignIn("Q7601");
        string Save(int from, string reason)
        {
            site.Get(Nordanix);
            // Calls the page method the form uses to list the day's permissions, passing JSON; the
            // earlier permission must be listed before every save.
            Assert.Contains("T04q earlier", site.PageMethod(Nordanix + "/PermissionDetails", $"{{\"empid\":\"7601\",\"permissionDate\":\"{D(Day)}\"}}"));
            // Posts the hidden and visible fields the form's script would fill, with hours and
            // remaining hours given directly as text.
            return site.PostBack(Nordanix, null, new Dictionary<string, string>
            {
                [Body + "hdnEmployeeId"] = "7601", [Body + "TxtPermissionDate"] = D(Day),
                [Body + "txt_StartTime"] = Hm(from), [Body + "txt_EndTime"] = Hm(from + 1), // times of the day, as this variant takes them
                [Body + "txt_NumberOfHours"] = "01:00", [Body + "hdnNoOfHours"] = "01:00", [Body + "hdnRemainNoOfHours"] = "03:00",
                [Body + "txtReason"] = reason, ["__EVENTTARGET"] = Body + "btn_add", ["__EVENTARGUMENT"] = "",
            });
        }
        // 14 to 15 does not touch 10 to 11, so the permission saves and the print prompt follows.
        Assert.Contains("Do You want to print this application?", Save(14, "T04q bank"));
        // 10 to 11 falls on the earlier permission and is refused, with no print prompt and no new
        // row.
        Assert.DoesNotContain("print this application", Save(10, "T04q over the earlier"));
        // Only the earlier and the non-overlapping permissions exist, both Pending.
        Assert.Equal("T04q earlier Pending,T04q bank Pending", Db.Scalar("SELECT string_agg(Reason || ' ' || Status, ',' ORDER BY Permission_Id) FROM TA_Tbl_Permission WHERE Employee_Id = 7601"));
        // The saved permission records the earlier one of the same day, with its reason, in the
        // previous-hours table.
        Assert.Equal($"{earlier} T04q earlier", Db.Scalar("SELECT string_agg(h.PrevPermission_Id || ' ' || h.Permission_Reason, ',') FROM TA_Tbl_PrevPermissionHours h " +
            "JOIN TA_Tbl_Permission p ON p.Permission_Id = h.Permission_Id WHERE p.Reason = 'T04q bank'"));
    }

    /// <summary>
    /// Q7601 has no sanction authority (no authority email); Q7602's permission, forwarded in bulk
    /// after his, is still mailed to Q7604 (with a mail text for the forwarded permission, which the
    /// data has none of).
    /// </summary>
    [PageFact("Transactions/TA_UI_Transactions_PermissionBulkSanction_Angler.aspx")]
    public void T05_Second_layout_bulk_forward_mails_the_next_permission_after_one_without_an_authority_email()
    {
        Db.Execute("DELETE FROM TA_Tbl_Permission WHERE Employee_Id IN (7601, 7602)");
        int first = AddPermission(7601, "T05q bulk first"), second = AddPermission(7602, "T05q bulk second");
        // Removes Q7601's sanction authority so his permission has nobody to mail; the finally
        // block restores 7604.
        Db.Execute("UPDATE TA_Tbl_Employee SET Leave_Sanc_Authority = NULL WHERE Employee_Id = 7601");
        // Adds a mail text for forwarded permissions made of a single placeholder; the finally
        // block removes it.
        Db.Execute("INSERT INTO TA_Tbl_EmailScripts (ScriptType, ScriptText) VALUES ('Forwarded Permission Application Sanction', '<<Status>>')");
        try
        {
            using var lead = SignIn("Q7603");
            string bulk = "Transactions/TA_UI_Transactions_PermissionBulkSanction_Angler.aspx?LevelId=7600&Status=Pending&From_Date=&To_Date=&strSwipeCardNo=&strEmployeeName=&strEmployeeCodeId=";
            lead.Get(bulk);
            var log = Path.Combine(AppContext.BaseDirectory, "../../../../../.run/smtp.log");
            // The log's length before the forward marks where this test's mails begin, so only
            // text appended after it is searched.
            int mailed = File.ReadAllText(log).Length;
            // hdnSelectRow carries the selected ids comma-separated, with the first employee's
            // permission ahead of the second's.
            lead.PostBack(bulk, null, new Dictionary<string, string>
                { [Body + "hdnSelectRow"] = $"{first},{second}", [Body + "txtRemarks"] = "Seen", ["__EVENTTARGET"] = Body + "btnForward", ["__EVENTARGUMENT"] = "" });
            // The second permission is still forwarded even though the one before it has no
            // authority.
            Assert.Equal("Forwarded", Db.Scalar("SELECT Status FROM TA_Tbl_Permission WHERE Permission_Id = $1", second));
            // The page must still include the redirect function that its save alert calls.
            Assert.Contains("function RedirectionFunction", lead.Text); // the save alert's script calls it
            // The appended log must hold a mail for the second employee's permission.
            Assert.Contains("Quentin Second - Q7602 | Permission", File.ReadAllText(log).Substring(mailed));
        }
        finally
        {
            Db.Execute("UPDATE TA_Tbl_Employee SET Leave_Sanc_Authority = 7604 WHERE Employee_Id = 7601");
            Db.Execute("DELETE FROM TA_Tbl_EmailScripts WHERE ScriptType = 'Forwarded Permission Application Sanction'");
        }
    }
}
