/*
 * Exercises the approvals inbox and the bulk approval pages for leave, permissions and on-duty
 * requests, end to end over HTTP. Requests rebuilds a pending leave day, permission hour and
 * on-duty day for both applicants, returning the ids under keys such as "L7501", "P7502" or
 * "O7501". The tests then open a list through View, OpenOnDuty or a filter postback, and tick ids
 * through Act or Decide. Afterwards they read each row's status from its own table. The tests
 * share these applicants, so each one calls Requests first and puts back any quota it lowers.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using Xunit;

namespace Web.Tests;

/// <summary>
/// The approvals inbox (T10) and the bulk approval pages. X7501 and X7502 of Data/75_approvals_inbox.sql
/// report to X7503, who is also their sanction authority; their company 7500 asks approval of
/// leave, permissions and on-duty requests.
/// </summary>
public class ApprovalsInboxTests
{
    const string Body = "ctl00$BodyContentPH$";
    const string Inbox = "Transactions/TA_UI_Transaction_Sanctions.aspx";

    /// <summary>
    /// The password parameter lets the organisation-filter test sign in as admin, while the rest
    /// use the approver; the last GET picks company 7500.
    /// </summary>
    static SiteClient SignIn(string user = "X7503", string password = "emp@1001")
    {
        var site = new SiteClient();
        site.Get("Index.aspx");
        site.PostBack("Index.aspx", "btn_Enter", new Dictionary<string, string> { ["txt_UserName"] = user, ["txt_Password"] = password });
        site.Get("Masters/EmployeeRemote.aspx?ID=7500"); // the level picker's choice of company 7500
        return site;
    }

    /// <summary>
    /// Tomorrow, or today when tomorrow falls in the next month, so every seeded request stays
    /// within the current month.
    /// </summary>
    static DateTime Day => DateTime.Today.AddDays(1).Month == DateTime.Today.Month ? DateTime.Today.AddDays(1) : DateTime.Today;

    /// <summary>
    /// Formats with the invariant culture, so the ::date casts in the SQL read the same text
    /// whatever the machine's culture is.
    /// </summary>
    static string D(DateTime d) => d.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);

    /// <summary>
    /// A pending leave day, permission hour and on-duty day (with its punch pair) for each of the
    /// two applicants; their earlier requests go. Returns the ids by kind and employee.
    /// </summary>
    static Dictionary<string, int> Requests()
    {
        // Clears both applicants' earlier requests of every kind. Manual entries and on-duty rows
        // are keyed by text codes such as X7501, not by the number.
        Db.Execute("DELETE FROM TA_Tbl_LeaveApplication WHERE Employee_Id IN (7501, 7502)");
        Db.Execute("DELETE FROM TA_Tbl_Emp_LeaveType WHERE Employee_Id IN (7501, 7502)");
        Db.Execute("DELETE FROM TA_Tbl_Permission WHERE Employee_Id IN (7501, 7502)");
        Db.Execute("DELETE FROM TA_Tbl_ManualEntry WHERE EmployeeId IN ('X7501', 'X7502')");
        Db.Execute("DELETE FROM TA_Tbl_OnDuty WHERE EmployeeId IN ('X7501', 'X7502')");
        var ids = new Dictionary<string, int>();
        foreach (var e in new[] { 7501, 7502 })
        {
            // The keys put the kind before the employee number: "L" + 7501 gives "L7501".
            ids["L" + e] = Convert.ToInt32(Db.Scalar(@"INSERT INTO TA_Tbl_LeaveApplication (Employee_Id, LeaveType_Id, Type, Leave_FromDate, Leave_ToDate,
                    NumberOfDays, Reason, YearSettings_Id, Leave_SessionFrom, Leave_SessionTo)
                SELECT $1, t.LeaveType_Id, 'Leave', $2::date, $2::date, 1, 'Tinbox leave', y.YearSettings_Id, 'Session1', 'Session2'
                FROM TA_Tbl_LeaveType t, TA_Tbl_YearSettings y WHERE t.LeaveType = 'LV Casual' AND y.IsActive = 1 RETURNING LeaveApplication_Id", e, D(Day)));
            // The permission runs from 10:00 to 11:00 on the day, with NoOfHours stored as
            // '01:00'.
            ids["P" + e] = Convert.ToInt32(Db.Scalar(@"INSERT INTO TA_Tbl_Permission (Employee_Id, Permission_Date, Permission_FromTime, Permission_ToTime, NoOfHours, Reason)
                VALUES ($1, $2::date, $2::date + time '10:00', $2::date + time '11:00', '01:00', 'Tinbox permission') RETURNING Permission_Id", e, D(Day)));
            // The on-duty table holds the text employee code, so 'X' || $1 turns 7501 into X7501.
            ids["O" + e] = Convert.ToInt32(Db.Scalar(@"INSERT INTO TA_Tbl_OnDuty (EmployeeId, FromDate, FromTime, ToDate, ToTime, Reason)
                VALUES ('X' || $1, $2::date, '09:00 AM', $2::date, '06:00 PM', 'Tinbox visit') RETURNING OnDutyId", e, D(Day)));
            // Each on-duty request gets a linked manual entry for the same day, in at 9 AM and out
            // at 6 PM, with WorkFlowStatus Pending. It is found again through OnDutyId, and the
            // approval tests check that it moves with the request.
            Db.Execute(@"INSERT INTO TA_Tbl_ManualEntry (EmployeeId, PunchDate, InDate, InTime, OutDate, OutTime, WorkFlowStatus, EntryType, OnDutyId)
                VALUES ('X' || $1, $2::date, to_char($2::date, 'MM/DD/YYYY'), '09:00 AM', to_char($2::date, 'MM/DD/YYYY'), '06:00 PM', 'Pending', 2, $3)", e, D(Day), ids["O" + e]);
        }
        return ids;
    }

    /// <summary>Shows the inbox's list of one kind of request with the status given.</summary>
    static string View(SiteClient site, string kind, string status)
    {
        // Loads the inbox before the postback that picks the kind and the status.
        site.Get(Inbox);
        return site.PostBack(Inbox, null, new Dictionary<string, string>
        {
            [Body + "SanctionType"] = kind, [Body + "ddlStatus"] = status,
            ["__EVENTTARGET"] = Body + "btn_View", ["__EVENTARGUMENT"] = "",
        });
    }

    /// <summary>
    /// Posts the ticked ids comma-joined with the named button. With no ids the list is empty, and
    /// the inbox answers with its selection alert instead of deciding anything.
    /// </summary>
    static string Act(SiteClient site, string button, params int[] ids) => site.PostBack(Inbox, null, new Dictionary<string, string>
        { [Body + "hdnSelectRow"] = string.Join(",", ids), ["__EVENTTARGET"] = Body + button, ["__EVENTARGUMENT"] = "" });

    /// <summary>
    /// The table and key names are spliced into the SQL text, so callers pass only the fixed names
    /// this class uses; the id goes as a parameter.
    /// </summary>
    static string Status(string table, string key, int id) => (string)Db.Scalar($"SELECT Status::text FROM {table} WHERE {key} = $1", id);

    [PageFact(Inbox)]
    public void T10_The_inbox_lists_the_requests_of_both_employees_and_approves_and_rejects_them()
    {
        var ids = Requests();
        using var site = SignIn();

        var page = View(site, "rbPermission", "Pending");
        Assert.Contains("X7501", page);
        Assert.Contains("X7502", page);
        Assert.Contains("alert('Please select any one application')", Alerts(Act(site, "btnSavePermission")));
        // Permissions are approved in one step from the inbox, both at once.
        Act(site, "btnSavePermission", ids["P7501"], ids["P7502"]);
        Assert.Equal("Approved", Status("TA_Tbl_Permission", "Permission_Id", ids["P7501"]));
        Assert.Equal("Approved", Status("TA_Tbl_Permission", "Permission_Id", ids["P7502"]));

        page = View(site, "rbOnduty", "Pending");
        Assert.Contains("X7501", page);
        Assert.Contains("X7502", page);
        // Approving one on-duty request also sets its manual entry to Approved. Only the ticked
        // request changes, so the other stays in the Pending list.
        Act(site, "btnSaveOnduty", ids["O7501"]);
        Assert.Equal("Approved", Status("TA_Tbl_OnDuty", "OnDutyId", ids["O7501"]));
        Assert.Equal("Approved", Db.Scalar("SELECT WorkFlowStatus FROM TA_Tbl_ManualEntry WHERE OnDutyId = $1", ids["O7501"]));
        Assert.Equal("Pending", Status("TA_Tbl_OnDuty", "OnDutyId", ids["O7502"]));
        page = View(site, "rbOnduty", "Pending");
        Assert.DoesNotContain("X7501", page);
        Assert.Contains("X7502", page);

        page = View(site, "rbLeaveApplication", "Pending");
        Assert.Contains("X7501", page);
        Assert.Contains("X7502", page);
        // In the inbox, saving a leave sanction forwards the application, while rejecting decides
        // it at once.
        Act(site, "btnSaveLeaveSanction", ids["L7501"]);
        Act(site, "btnReject", ids["L7502"]);
        Assert.Equal("Forwarded", Status("TA_Tbl_LeaveApplication", "LeaveApplication_Id", ids["L7501"]));
        Assert.Equal("Rejected", Status("TA_Tbl_LeaveApplication", "LeaveApplication_Id", ids["L7502"]));
    }

    [PageFact(Inbox)]
    public void T10_The_inbox_lists_the_profile_changes_the_approver_sanctions_and_opens_one()
    {
        // Includes a change by the approver himself, so the list can be seen to leave his own out.
        Db.Execute("DELETE FROM TA_Tbl_MyProfile WHERE Employee_Id IN (7501, 7502, 7503)");
        Db.Execute("INSERT INTO TA_Tbl_MyProfile (Employee_Id, Employee_FirstName, Employee_LastName, Phone_Number, Status) " +
            "VALUES (7501, 'Tia', 'Inbox', '5550101', 'Pending'), (7502, 'Tom', 'Inbox', '5550102', 'Pending'), (7503, 'Ada', 'Approver', '5550103', 'Pending')");
        using var site = SignIn();
        var page = View(site, "rbtnMyProfile", "Pending");
        Assert.Contains(">X7501</a>", page);
        Assert.Contains(">X7502</a>", page);
        Assert.DoesNotContain(">X7503</a>", page); // not his own
        Assert.DoesNotContain(">X7501</a>", View(site, "rbtnMyProfile", "Approved"));

        // Takes the 7502 profile link from the list markup and drops its leading ../ so the
        // address resolves from the site root. It also turns &amp; back into & before opening the
        // link.
        site.Get(Regex.Match(page, @"href='\.\./(Masters/TA_UI_Transaction_MyProfileTrans\.aspx\?Emp_Id=7502[^']*)'").Groups[1].Value.Replace("&amp;", "&"));
        Assert.Contains("5550102", site.Text);
    }

    const string Bulk = "Transactions/TA_UI_Transactions_LeaveSanctionViewForBulkApproval.aspx";

    /// <summary>
    /// Changes only the casual-leave row of the year closure; the other leave types keep their
    /// quotas.
    /// </summary>
    static void Quota(int employee, int days) => Db.Execute(@"UPDATE TA_Tbl_YearClosure SET No_Of_Days = $2 WHERE Employee_Id = $1
        AND LeaveType_Id = (SELECT LeaveType_Id FROM TA_Tbl_LeaveType WHERE LeaveType = 'LV Casual')", employee, days);

    /// <summary>
    /// Returns Taken as invariant text, so the check sees the scale the database gives, for example
    /// "1.00" for one day.
    /// </summary>
    static string Taken(int employee) => Convert.ToString(Db.Scalar(@"SELECT b.Taken FROM TA_Tbl_LeaveType t, TA_Tbl_YearSettings y,
        TA_Fn_LeaveBalance($1, t.LeaveType_Id, y.YearSettings_Id) b WHERE t.LeaveType = 'LV Casual' AND y.IsActive = 1", employee), CultureInfo.InvariantCulture);

    [PageFact(Bulk)]
    public void T03_Bulk_leave_approval_decides_the_ticked_applications_within_the_balance()
    {
        // Both quotas are set first, so a run that stopped before the restore at the end still
        // starts with five days each.
        Quota(7501, 5);
        Quota(7502, 5);
        var ids = Requests();
        using var site = SignIn();
        // The address the filter pages (LeaveSanction_Angler) open for the pending applications of company 7500.
        string bulk = Bulk + "?LevelId=7500&Status=Pending&From_Date=&To_Date=&strSwipeCardNo=&strEmployeeName=&strEmployeeCodeId=";
        var page = site.Get(bulk);
        Assert.Contains("X7501", page);
        Assert.Contains("X7502", page);
        // Ticks both applications and presses btnSave, which approves each within its own balance.
        site.PostBack(bulk, null, new Dictionary<string, string>
            { [Body + "hdnSelectRow"] = $"{ids["L7501"]},{ids["L7502"]}", ["__EVENTTARGET"] = Body + "btnSave", ["__EVENTARGUMENT"] = "" });
        Assert.Equal("Approved", Status("TA_Tbl_LeaveApplication", "LeaveApplication_Id", ids["L7501"]));
        Assert.Equal("Approved", Status("TA_Tbl_LeaveApplication", "LeaveApplication_Id", ids["L7502"]));
        Assert.Equal("1.00", Taken(7501));
        Assert.Equal("1.00", Taken(7502));
        // Approved applications drop out of the pending list.
        Assert.DoesNotContain("X7501", site.Get(bulk));

        // X7502 has no day left: only X7501's new application is approved.
        ids = Requests();
        // Requests has just removed the earlier applications. X7501 again has days free, while
        // X7502's quota drops to zero before the list loads.
        Quota(7502, 0);
        // The list is reloaded before the postback, so the postback follows a page that shows the
        // new applications.
        page = site.Get(bulk);
        site.PostBack(bulk, null, new Dictionary<string, string>
            { [Body + "hdnSelectRow"] = $"{ids["L7501"]},{ids["L7502"]}", ["__EVENTTARGET"] = Body + "btnSave", ["__EVENTARGUMENT"] = "" });
        Assert.Equal("Approved", Status("TA_Tbl_LeaveApplication", "LeaveApplication_Id", ids["L7501"]));
        Assert.Equal("Pending", Status("TA_Tbl_LeaveApplication", "LeaveApplication_Id", ids["L7502"]));
        // Puts X7502's quota back for the tests that follow.
        Quota(7502, 5);
    }

    const string OnDutyFilter = "Transactions/TA_UI_Transactions_OnDutySanction.aspx";

    /// <summary>Opens the on-duty bulk approval list from the filter page with the status ticked; returns its address.</summary>
    static string OpenOnDuty(SiteClient site, string status)
    {
        site.Get(OnDutyFilter);
        // Ticks the checkbox named "CB" plus the status, such as CBPending, and presses View.
        site.PostBack(OnDutyFilter, null, new Dictionary<string, string>
            { [Body + "CB" + status] = "on", ["__EVENTTARGET"] = Body + "btn_View", ["__EVENTARGUMENT"] = "" });
        Assert.Contains("/Transactions/TA_UI_Transactions_OnDutySanctionViewForBulkApproval.aspx", site.Url);
        // The redirect's path and query without the leading slash, so it can be posted back like
        // the relative constants: "/Transactions/x.aspx?a=1" becomes "Transactions/x.aspx?a=1".
        return site.Response.RequestMessage.RequestUri.PathAndQuery.TrimStart('/');
    }

    /// <summary>
    /// Like Act, but for a page given by its address and with remarks sent in txtRemarks.
    /// </summary>
    static string Decide(SiteClient site, string page, string button, string remarks, params int[] ids) => site.PostBack(page, null, new Dictionary<string, string>
    {
        [Body + "hdnSelectRow"] = string.Join(",", ids), [Body + "txtRemarks"] = remarks,
        ["__EVENTTARGET"] = Body + button, ["__EVENTARGUMENT"] = "",
    });

    [PageFact(OnDutyFilter)]
    public void T07_On_duty_requests_are_forwarded_then_approved_in_bulk_with_their_days()
    {
        var ids = Requests();
        using var site = SignIn();
        var bulk = OpenOnDuty(site, "Pending");
        Assert.Contains("X7501", site.Text);
        Assert.Contains("X7502", site.Text);
        // An empty remark is refused, and the requests stay Pending.
        Assert.Contains("alert('Remarks is required')", Alerts(Decide(site, bulk, "btnForward", "", ids["O7501"], ids["O7502"])));
        Assert.Equal("Pending", Status("TA_Tbl_OnDuty", "OnDutyId", ids["O7501"]));
        Decide(site, bulk, "btnForward", "Seen", ids["O7501"], ids["O7502"]);
        Assert.Equal("Forwarded", Status("TA_Tbl_OnDuty", "OnDutyId", ids["O7501"]));
        Assert.Equal("Forwarded", Status("TA_Tbl_OnDuty", "OnDutyId", ids["O7502"]));

        // Reopens the list with the Forwarded filter, because the forwarded requests are no longer
        // pending.
        bulk = OpenOnDuty(site, "Forwarded");
        Assert.Contains("X7502", site.Text);
        Decide(site, bulk, "btnApprove", "Fine", ids["O7501"], ids["O7502"]);
        // Approval moves the on-duty row and its linked manual entry together; the aggregate holds
        // one "status workflow" pair for each joined row.
        Assert.Equal("Approved Approved", Db.Scalar("SELECT string_agg(o.Status || ' ' || m.WorkFlowStatus, ',') FROM TA_Tbl_OnDuty o JOIN TA_Tbl_ManualEntry m ON m.OnDutyId = o.OnDutyId WHERE o.OnDutyId = $1", ids["O7502"]));
        Assert.Equal("Forwarded:Seen,Approved:Fine", Db.Scalar("SELECT string_agg(Status || ':' || Comments, ',' ORDER BY ConversationId) FROM TA_Tbl_OnDutyConversation WHERE OnDutyId = $1", ids["O7501"]));
        // A decided request is not decided again.
        Decide(site, bulk, "btnApprove", "Again", ids["O7501"]);
        // Remarks keeps the first approval's text, and no third conversation entry appears.
        Assert.Equal(1, Convert.ToInt32(Db.Scalar("SELECT count(*) FROM TA_Tbl_OnDuty WHERE OnDutyId = $1 AND Status = 'Approved' AND Remarks = 'Fine'", ids["O7501"])));
        Assert.Equal(2, Convert.ToInt32(Db.Scalar("SELECT count(*) FROM TA_Tbl_OnDutyConversation WHERE OnDutyId = $1", ids["O7501"])));
    }

    const string PermissionFilter = "Transactions/TA_UI_Transactions_PermissionSanction_Angler.aspx";

    [PageFact(PermissionFilter)]
    public void T05_Second_layout_permissions_are_forwarded_then_approved_in_bulk()
    {
        var ids = Requests();
        using var site = SignIn();
        site.Get(PermissionFilter);
        site.PostBack(PermissionFilter, null, new Dictionary<string, string>
            { [Body + "CBPending"] = "on", ["__EVENTTARGET"] = Body + "btn_View", ["__EVENTARGUMENT"] = "" });
        // Viewing redirects to the permission bulk page, and its path and query are kept for the
        // postbacks.
        Assert.Contains("/Transactions/TA_UI_Transactions_PermissionBulkSanction_Angler.aspx", site.Url);
        var bulk = site.Response.RequestMessage.RequestUri.PathAndQuery.TrimStart('/');
        Assert.Contains("Tia Inbox", site.Text);
        Assert.Contains("Tom Inbox", site.Text);
        Assert.Contains("alert('Remarks is required')", Alerts(Decide(site, bulk, "btnApprove", "", ids["P7501"], ids["P7502"])));
        // This signer's first approval forwards both permissions.
        Decide(site, bulk, "btnApprove", "Seen", ids["P7501"], ids["P7502"]);
        Assert.Equal("Forwarded", Status("TA_Tbl_Permission", "Permission_Id", ids["P7501"]));
        // The second approval, for P7501 only, approves it and leaves P7502 forwarded.
        Decide(site, bulk, "btnApprove", "Fine", ids["P7501"]);
        Assert.Equal("Approved", Status("TA_Tbl_Permission", "Permission_Id", ids["P7501"]));
        Assert.Equal("Forwarded", Status("TA_Tbl_Permission", "Permission_Id", ids["P7502"]));
        // Each step records its status, CommentsBy and remark, in ConversationId order.
        Assert.Equal("Forwarded:1:Seen,Approved:2:Fine", Db.Scalar("SELECT string_agg(Status || ':' || CommentsBy || ':' || Comments, ',' ORDER BY ConversationId) FROM TA_Tbl_PermissionConversation WHERE Permission_Id = $1", ids["P7501"]));
    }

    /// <summary>The pages whose View needs a company (Session["parentLevelId"]) open from the menu with the organisation filter that sets it.</summary>
    [PageFact(Inbox)]
    public void T10_The_sanction_pages_and_the_discrepancy_list_show_the_organisation_filter_their_View_needs()
    {
        using var site = SignIn("admin", "admin@123");
        // Each page must render the chckLevel1_getOrg call of the organisation filter, whatever
        // the page's own content.
        foreach (var page in new[] { Inbox, "Transactions/TA_UI_Transactions_LeaveSanction.aspx", "Transactions/TA_UI_Transactions_OnDutySanction.aspx",
            "Transactions/TA_UI_Transactions_PermissionSanction_Angler.aspx", "Transactions/TA_UI_Transactions_DiscrepancyList.aspx" })
            Assert.Contains("chckLevel1_getOrg(0,0,", site.Get(page));
    }
}
