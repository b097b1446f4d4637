/*
 * Tests for the permission and on-duty pages that act as the browser would: they sign users in
 * with SiteClient, post each form with the fields and event target that the page's own script
 * would send, then check the response text, the rows in the database and the SMTP log. Each test
 * first deletes its own rows (Clean, CleanOnDuty), so earlier runs do not change its results.
 * Settings that a test changes, such as a group flag or a roster day, are put back in a finally
 * block. The approval tests run in a fixed order: the applicant files requests, the reporting
 * person (P6402) forwards them, and the sanction authority (P6403) approves or rejects them; each
 * client is disposed before the next user signs in.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using Xunit;

namespace Web.Tests;

/// <summary>
/// Permissions (T04, T05) and on-duty requests (T06, T07). P6401 of Data/64_permissions_onduty.sql applies; he
/// reports to P6402 and his sanction authority is P6403; his company approves both kinds.
/// </summary>
public class PermissionAndOnDutyTests
{
    /// <summary>
    /// Prefix of the server-side field names inside the master page's body placeholder. Every form
    /// key and __EVENTTARGET below is built from it, e.g. Body + "btn_add" gives
    /// "ctl00$BodyContentPH$btn_add".
    /// </summary>
    const string Body = "ctl00$BodyContentPH$";
    /// <summary>
    /// Relative page addresses passed to SiteClient: the permission list and the permission
    /// application form.
    /// </summary>
    const string List = "Transactions/TA_UI_Transactions_LeavePermission.aspx", Add = "Transactions/TA_UI_Transactions_LeavePermissionAdd.aspx";

    /// <summary>
    /// The defaults sign in the applicant P6401. Other test users pass their own code with the same
    /// password; only admin uses its own password.
    /// </summary>
    static SiteClient SignIn(string user = "P6401", string password = "emp@1001")
    {
        // Index.aspx is fetched before its enter button is posted back, so the postback goes to a
        // page this client has already loaded; the returned client is then used for every later
        // request in the test.
        var site = new SiteClient();
        site.Get("Index.aspx");
        site.PostBack("Index.aspx", "btn_Enter", new Dictionary<string, string> { ["txt_UserName"] = user, ["txt_Password"] = password });
        return site;
    }

    /// <summary>
    /// The day the tests apply for: tomorrow, or today on the last day of the year (the page takes
    /// no time already past and none beyond the active year).
    /// </summary>
    static DateTime Day => DateTime.Today.AddDays(1).Year == DateTime.Today.Year ? DateTime.Today.AddDays(1) : DateTime.Today;

    /// <summary>
    /// Invariant culture keeps "/" as the separator on any machine: 7 March 2026 becomes
    /// "03/07/2026".
    /// </summary>
    static string D(DateTime d) => d.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);

    /// <summary>
    /// The day is a midnight date from DateTime.Today, so the hours are simply added. T(day, 9)
    /// ends in "09:00:00 AM" and T(day, 14) ends in "02:00:00 PM", the 12-hour text the add page
    /// works with.
    /// </summary>
    static string T(DateTime d, int hour, int minute = 0) => d.AddHours(hour).AddMinutes(minute).ToString("MM/dd/yyyy hh:mm:ss tt", CultureInfo.InvariantCulture);

    /// <summary>
    /// Applies for a permission as the page's script does: looks the employee up, asks the hours left
    /// of the month and the hours of the permission, then saves.
    /// </summary>
    static string Apply(SiteClient site, string employee, DateTime day, int fromHour, int hours, string reason, bool askRemaining = true)
    {
        // The form is loaded first so the final postback goes back to the page that was just
        // fetched.
        site.Get(Add);
        // The employee lookup answers with comma-separated text; its second field is the id that
        // goes into hdnEmployeeId and into the two hours queries.
        string id = site.Ajax("Transactions/EmployeeName.aspx?EmpId=" + employee).Split(',')[1];
        // The first field of the answer is the number of hours left in the month. After 2 h and 1
        // h have been saved, T04 gets "01:00,04:00", i.e. 4 − 3 = 1 hour left out of 04:00. With
        // askRemaining false the field is posted empty, and the page refuses the form.
        string remaining = askRemaining ? site.Ajax($"Transactions/NumberofRemainingHoursCount.aspx?EmpId={id}&permissionDate={D(day)}").Split(',')[0] : "";
        // The times contain spaces, slashes and colons, so they are escaped for the query string.
        // The first field is the span's hours, e.g. 9 to 11 gives the "02:00" that T04 later reads
        // from NoOfHours.
        string count = site.Ajax($"Transactions/NumberofHoursCount.aspx?FromTime={Uri.EscapeDataString(T(day, fromHour))}&EndTime={Uri.EscapeDataString(T(day, fromHour + hours))}&PermissionDate={D(day)}&EmpID={id}").Split(',')[0];
        // Both the visible hours box and its hidden twin carry the same count, and __EVENTTARGET
        // names btn_add as the source of the postback.
        var form = new Dictionary<string, string>
        {
            [Body + "txt_EmployeeId"] = employee, [Body + "hdnEmployeeId"] = id, [Body + "TxtPermissionDate"] = D(day),
            [Body + "txt_StartTime"] = T(day, fromHour), [Body + "txt_EndTime"] = T(day, fromHour + hours),
            [Body + "txt_NumberOfHours"] = count, [Body + "hdnNoOfHours"] = count, [Body + "hdnRemainNoOfHours"] = remaining,
            [Body + "txtReason"] = reason, ["__EVENTTARGET"] = Body + "btn_add", ["__EVENTARGUMENT"] = "",
        };
        if (site.Value(Body + "txt_EmployeeId") == null)   // an individual user's form has no employee box
            form.Remove(Body + "txt_EmployeeId");
        // Returns the response text, where each test looks for the page's success message or
        // alert.
        return site.PostBack(Add, Body + "btn_add", form);
    }

    /// <summary>P6401 starts with no permission (his monthly allowance whole).</summary>
    static void Clean() => Db.Execute("DELETE FROM TA_Tbl_Permission WHERE Employee_Id = 6401");

    [PageFact(Add)]
    public void T04_Permissions_are_applied_for_listed_and_await_approval()
    {
        // Clean gives back the whole 4-hour allowance, so the saves of 2 h and 1 h below both fit.
        Clean();
        var day = Day;
        using var site = SignIn();
        // Reaches the form through the list's Add button, as a user would, instead of opening the
        // add page directly.
        site.Get(List);
        Assert.Contains("btn_Add", site.Text);
        site.PostBack(List, null, new Dictionary<string, string> { ["__EVENTTARGET"] = Body + "btn_Add", ["__EVENTARGUMENT"] = "" });
        // The Add button must redirect to the application form; site.Url is checked after the
        // postback.
        Assert.EndsWith("/Transactions/TA_UI_Transactions_LeavePermissionAdd.aspx", site.Url);
        // The startup script's texts keep within their single quotes (no apostrophe), so the script runs.
        Assert.Contains("','Permission Hours fall on the Weekly Off / Global Holiday of the Employee','", site.Text);

        // 9:00 to 11:00 and 14:00 to 15:00 on the same day do not overlap, and together they use 3
        // of the 4 hours.
        Assert.Contains("Permission Application saved successfully", Apply(site, "P6401", day, 9, 2, "T04a dentist"));
        Assert.Contains("Permission Application saved successfully", Apply(site, "P6401", day, 14, 1, "T04a bank"));
        // With no hours-left value posted, the save is refused with an alert and adds no row; the
        // next assertion shows this.
        Assert.Contains("alert('Available Hours could not be empty')", Alerts(Apply(site, "P6401", day, 16, 1, "T04a no hours", askRemaining: false)));
        // string_agg and || are PostgreSQL; ordering by Permission_Id lists the rows in the order
        // they were saved.
        Assert.Equal("Pending 02:00,Pending 01:00", Db.Scalar("SELECT string_agg(Status || ' ' || NoOfHours, ',' ORDER BY Permission_Id) FROM TA_Tbl_Permission WHERE Reason LIKE 'T04a%'"));
        // The numeric id 6401 is passed directly, as the value the lookup gives for P6401.
        Assert.Equal("01:00,04:00", site.Ajax($"Transactions/NumberofRemainingHoursCount.aspx?EmpId=6401&permissionDate={D(day)}"));

        site.Get(List);
        Assert.Contains("T04a dentist", site.Text);
        Assert.Contains("T04a bank", site.Text);
        // The log holds mails from earlier tests too, so this only shows that a permission mail
        // was written at some point.
        Assert.Contains("Permission Application - ", File.ReadAllText(SmtpLog));
    }

    /// <summary>
    /// Climbs five directories from the test output folder to .run/smtp.log. The whole file is read
    /// each time, so checks either look for text anywhere in it or cut it at the last message.
    /// </summary>
    static string SmtpLog => Path.Combine(AppContext.BaseDirectory, "../../../../../.run/smtp.log");

    /// <summary>The group flag IndividualUsers reads "True": the page gives the employee form, with his own id.</summary>
    [PageFact(Add)]
    public void T04_An_individual_user_applies_for_himself()
    {
        Clean();
        // Sets the applicant's group to individual-user mode; the finally block sets it back to 0
        // so the other tests get the form with an employee box.
        Db.Execute("UPDATE TA_Tbl_Usergroup SET IndividualUsers = 1 WHERE groupId = 64");
        try
        {
            using var site = SignIn();
            site.Get(Add);
            // In this mode the hidden field already holds the user's own code, and no employee box
            // is rendered (Value returns null).
            Assert.Equal("P6401", site.Value(Body + "hdnEmployeeId"));
            Assert.Null(site.Value(Body + "txt_EmployeeId"));
            // What the page's script sends the hours-left page (not the code the field holds): his auto id.
            var sent = Regex.Match(site.Text, @"byId\('txt_Name'\) \? byId\('hdnEmployeeId'\)\.value : '([^']*)'").Groups[1].Value;
            // The hours left can be any value, but the monthly total must read 04:00; a match
            // shows the page accepted the id sent by the script.
            Assert.Matches(@"^\d\d:\d\d,04:00$", site.Ajax($"Transactions/NumberofRemainingHoursCount.aspx?EmpId={sent}&permissionDate={D(Day)}"));
            // Apply removes txt_EmployeeId here, because the individual form has no such box.
            Assert.Contains("Permission Application saved successfully", Apply(site, "P6401", Day, 9, 1, "T04c own"));
            // The row is stored under the numeric id 6401, not under the code that was posted.
            Assert.Equal(6401, Db.Scalar("SELECT Employee_Id FROM TA_Tbl_Permission WHERE Reason = 'T04c own'"));
        }
        finally { Db.Execute("UPDATE TA_Tbl_Usergroup SET IndividualUsers = 0 WHERE groupId = 64"); }
    }

    [PageFact(Add)]
    public void A_permission_is_refused_beyond_the_monthly_hours_and_instances_or_over_another()
    {
        Clean();
        var day = Day;
        using var site = SignIn();
        // 9:00 to 12:00 uses 3 of the 4 hours; the two refused tries below overlap it or exceed
        // what is left.
        Apply(site, "P6401", day, 9, 3, "T04b long");
        // Overlaps the first.
        Apply(site, "P6401", day, 11, 1, "T04b overlap");
        // Over the 4 hours of the month: 1 hour left.
        Apply(site, "P6401", day, 14, 2, "T04b too much");
        // 1 hour fits the hour left, so 3 + 1 = 4 and the allowance is fully used.
        Apply(site, "P6401", day, 14, 1, "T04b last hour");
        // A fourth permission in the month would pass the 3 allowed; none is left anyway.
        Assert.Equal("00:00", site.Ajax($"Transactions/NumberofRemainingHoursCount.aspx?EmpId=6401&permissionDate={D(day)}").Split(',')[0]);
        // Only the first and last tries were saved. The refusals are shown by the missing rows,
        // not by the responses, which are not checked.
        Assert.Equal("T04b long,T04b last hour", Db.Scalar("SELECT string_agg(Reason, ',' ORDER BY Permission_Id) FROM TA_Tbl_Permission WHERE Reason LIKE 'T04b%'"));
    }
    const string Sanction = "Transactions/TA_UI_Transactions_PermissionSanction.aspx";

    /// <summary>
    /// Db.Scalar returns object, so the status is cast and the id passed as the $1 parameter.
    /// </summary>
    static string PermissionStatus(int id) => (string)Db.Scalar("SELECT Status FROM TA_Tbl_Permission WHERE Permission_Id = $1", id);

    static int PermissionId(string reason) => Convert.ToInt32(Db.Scalar("SELECT Permission_Id FROM TA_Tbl_Permission WHERE Reason = $1", reason));

    /// <summary>Opens the bulk sanction list of company 6400 with the status given; returns its address.</summary>
    static string OpenBulk(SiteClient site, string status)
    {
        site.Get("Masters/EmployeeRemote.aspx?ID=6400"); // the level picker's choice of company 6400
        // The sanction page is loaded, then its View button is posted with the status chosen in
        // ddlStatus.
        site.Get(Sanction);
        site.PostBack(Sanction, null, new Dictionary<string, string>
            { [Body + "ddlStatus"] = status, ["__EVENTTARGET"] = Body + "btn_View", ["__EVENTARGUMENT"] = "" });
        // For this status the View button redirects to the bulk sanction page.
        Assert.EndsWith("/Transactions/TA_UI_Transactions_PermissionBulkSanction.aspx", site.Url);
        // Returns the path and query of the final request after the redirect, without its leading
        // slash, so Sanctions can post back to the same address with its query string.
        return site.Response.RequestMessage.RequestUri.PathAndQuery.TrimStart('/');
    }

    /// <summary>
    /// The selected ids go into hdnSelectRow joined by commas, e.g. (12, 15) gives "12,15", and no
    /// ids gives "". The same save forwards or approves depending on who is signed in.
    /// </summary>
    static string Sanctions(SiteClient site, string bulk, params int[] ids) => site.PostBack(bulk, null, new Dictionary<string, string>
        { [Body + "hdnSelectRow"] = string.Join(",", ids), ["__EVENTTARGET"] = Body + "btnSave", ["__EVENTARGUMENT"] = "" });

    [PageFact(Sanction)]
    public void T05_Permissions_are_forwarded_by_the_reporting_person_and_approved_by_the_sanction_authority()
    {
        Clean();
        // The applicant's client is disposed before the approvers sign in.
        using (var applicant = SignIn())
        {
            Apply(applicant, "P6401", Day, 9, 1, "T05 school");
            Apply(applicant, "P6401", Day, 11, 1, "T05 doctor");
        }
        // The two requests are looked up by their reasons, which are unique because Clean ran
        // first.
        int school = PermissionId("T05 school"), doctor = PermissionId("T05 doctor");

        using var lead = SignIn("P6402");
        lead.Get("Landing.aspx"); // LevelRights "0": his group has no level rights
        Assert.Matches(@"var orgArray=new Array\( \d", lead.Get(Sanction)); // the level lists start from a company
        var bulk = OpenBulk(lead, "Pending");
        Assert.Contains("T05 school", lead.Text);
        Assert.Contains("T05 doctor", lead.Text);
        // A save with nothing selected is refused with an alert.
        Assert.Contains("alert('Please select any one application')", Alerts(Sanctions(lead, bulk)));
        // Only school is forwarded, so doctor must stay Pending.
        Sanctions(lead, bulk, school);
        Assert.Equal("Forwarded", PermissionStatus(school));
        Assert.Equal("Pending", PermissionStatus(doctor));

        using var manager = SignIn("P6403");
        // The sanction authority's Forwarded list holds the forwarded request but not the one
        // still pending.
        bulk = OpenBulk(manager, "Forwarded");
        Assert.Contains("T05 school", manager.Text);
        Assert.DoesNotContain("T05 doctor", manager.Text);
        Sanctions(manager, bulk, school);
        Assert.Equal("Approved", PermissionStatus(school));
        // ApprovedBy records the numeric id of the approving user.
        Assert.Equal(6403, Db.Scalar("SELECT ApprovedBy FROM TA_Tbl_Permission WHERE Permission_Id = $1", school));
        Assert.Contains("| P6401 - Pia | Permod Field", File.ReadAllText(SmtpLog)); // the sanction mails

        // "All" and "Approved" are not sent to the bulk page (the page compares the status texts): the view lists them.
        manager.Get(Sanction);
        // The same View post, but with "All" it goes to the sanction view page instead of the bulk
        // page.
        manager.PostBack(Sanction, null, new Dictionary<string, string> { [Body + "ddlStatus"] = "All", ["__EVENTTARGET"] = Body + "btn_View", ["__EVENTARGUMENT"] = "" });
        Assert.EndsWith("/Transactions/TA_UI_Transactions_PermissionSanctionView.aspx", manager.Url);
        Assert.Contains("T05 school", manager.Text);
        Assert.Contains("T05 doctor", manager.Text);
    }
    [PageFact("Transactions/TA_UI_Transactions_PermissionBulkSanction.aspx")]
    public void T05_The_bulk_list_shows_all_statuses_or_the_one_given()
    {
        Clean();
        // Writes one row per status straight to the table on Day; $2 is both the status and the
        // tail of the reason, e.g. "T05 Rejected".
        foreach (var status in new[] { "Approved", "Rejected", "Pending" })
            Db.Execute("INSERT INTO TA_Tbl_Permission (Employee_Id, Permission_Date, Permission_FromTime, Permission_ToTime, NoOfHours, Reason, Status, ApprovedBy) " +
                "VALUES (6401, $1::date, $1::date + time '10:00', $1::date + time '11:00', '01:00', 'T05 ' || $2, $2, 6403)", D(Day), status);
        // This local function hides the class constant List inside this method. Admin signs in
        // with its own password; everyone else uses the shared one.
        string List(string user, string status)
        {
            using var site = SignIn(user, user == "admin" ? "admin@123" : "emp@1001");
            // Opens the bulk page with the query string the sanction page's redirect would build,
            // with every filter empty.
            return site.Get("Transactions/TA_UI_Transactions_PermissionBulkSanction.aspx?LevelId=6400&Status=" + status + "&From_Date=&To_Date=&strSwipeCardNo=&strEmployeeName=&strEmployeeCodeId=");
        }
        var all = List("P6403", "All"); // the page leaves the status out
        Assert.Contains("T05 Approved", all);
        Assert.Contains("T05 Rejected", all);
        Assert.Contains("T05 Pending", all);
        // A single status given in the query limits the list to that status.
        var rejected = List("admin", "Rejected");
        Assert.Contains("T05 Rejected", rejected);
        Assert.DoesNotContain("T05 Approved", rejected);
        Assert.DoesNotContain("T05 Approved", List("P6402", "Approved")); // decided by another
    }
    /// <summary>Before any company is chosen (no Landing), the level lists' script has an organisation array and runs.</summary>
    [PageFact(Sanction)]
    public void T05_The_level_lists_script_is_whole_before_a_company_is_chosen()
    {
        using var lead = SignIn("P6402");
        // The organisation array must hold at least two numbers, so the script on the page is
        // complete even before Landing has been visited.
        Assert.Matches(@"var orgArray=new Array\( \d+,\d+\);", lead.Get(Sanction));
    }

    /// <summary>A permission over noon, sanctioned in bulk, is mailed with its afternoon end and its hours.</summary>
    [PageFact("Transactions/TA_UI_Transactions_PermissionBulkSanction.aspx")]
    public void T05_A_bulk_sanctioned_permission_over_noon_is_mailed_with_its_hours()
    {
        Clean();
        // RETURNING gives the new row's id; it runs 11:00 to 13:00, so the times cross noon.
        var id = Db.Scalar("INSERT INTO TA_Tbl_Permission (Employee_Id, Permission_Date, Permission_FromTime, Permission_ToTime, NoOfHours, Reason, Status) " +
            "VALUES (6401, $1::date, $1::date + time '11:00', $1::date + time '13:00', '02:00', 'T05 noon', 'Pending') RETURNING Permission_Id", D(Day));
        using var site = SignIn("admin", "admin@123");
        // Admin opens the Pending bulk list of level 6400 directly.
        const string bulk = "Transactions/TA_UI_Transactions_PermissionBulkSanction.aspx?LevelId=6400&Status=Pending&From_Date=&To_Date=&strSwipeCardNo=&strEmployeeName=&strEmployeeCodeId=";
        site.Get(bulk);
        // Here the save button is passed as PostBack's button argument, and the id goes into
        // hdnSelectRow.
        site.PostBack(bulk, Body + "btnSave", new Dictionary<string, string> { [Body + "hdnSelectRow"] = id.ToString() });
        var mail = File.ReadAllText(SmtpLog);
        // Keeps the text from the last "MESSAGE FOLLOWS" on, so only the newest mail is checked
        // and not the earlier tests' mails.
        mail = mail.Substring(mail.LastIndexOf("MESSAGE FOLLOWS"));
        // The 13:00 end must appear as 01:00:00 PM, with the 2 hours next to it.
        Assert.Contains(" 01:00:00 PM</td>", mail);
        Assert.Contains("<td>02:00</td>", mail);
    }
    const string OnDutyAdd = "Transactions/TA_UI_Transactions_OnDutyAdd.aspx";

    /// <summary>Enters an on-duty day of P6401 (or the employee given) from the hours given (12-hour texts), as the add page posts it.</summary>
    static string OnDuty(SiteClient site, DateTime day, string from, string to, string reason, string code = "P6401", string id = "6401")
    {
        // Loads the add page, then posts btn_Add with a single day and weekly offs excluded. A
        // default day posts an empty date, which is how the missing-fields refusal is reached.
        site.Get(OnDutyAdd);
        return site.PostBack(OnDutyAdd, null, new Dictionary<string, string>
        {
            [Body + "txt_EmployeeId"] = code, [Body + "hdnEmployeeId"] = id, [Body + "txt_ShiftDate"] = day == default ? "" : D(day),
            [Body + "txt_ShiftIn"] = from, [Body + "txt_ShiftOut"] = to, [Body + "txt_Reason"] = reason,
            [Body + "SingleDay"] = "rbSingleDayYes", [Body + "WeeklyOff"] = "rbExcludingWeeklyOff",
            ["__EVENTTARGET"] = Body + "btn_Add", ["__EVENTARGUMENT"] = "",
        });
    }

    static void CleanOnDuty()
    {
        // Removes the manual entries of type 2, which hold the on-duty days, and then the requests
        // themselves.
        Db.Execute("DELETE FROM TA_Tbl_ManualEntry WHERE EmployeeId = 'P6401' AND EntryType = 2");
        Db.Execute("DELETE FROM TA_Tbl_OnDuty WHERE EmployeeId = 'P6401'");
    }

    [PageFact(OnDutyAdd)]
    public void T06_On_duty_days_are_entered_for_approval_and_a_second_one_over_them_is_refused()
    {
        CleanOnDuty();
        Clean();
        using var site = SignIn();
        // A saved request redirects to the on-duty list.
        Assert.Contains("location.replace('TA_UI_Transactions_OnDutyList.aspx')", OnDuty(site, Day, "10:00 AM", "12:00 PM", "T06 client visit"));
        Assert.Contains("location.replace('TA_UI_Transactions_OnDutyList.aspx')", OnDuty(site, Day, "02:00 PM", "05:00 PM", "T06 site audit"));
        // Empty date, times and reason are refused, and the alert names all four fields.
        Assert.Contains("alert('Enter ShiftDate, InTime, OutTime and Reason')", OnDuty(site, default, "", "", ""));
        // 11:00 to 15:00 overlaps both saved entries, so it is refused.
        Assert.Contains("Manual Entry already exists", OnDuty(site, Day, "11:00 AM", "03:00 PM", "T06 overlap"));
        Assert.Equal("T06 client visit Pending,T06 site audit Pending",
            Db.Scalar("SELECT string_agg(Reason || ' ' || Status, ',' ORDER BY OnDutyId) FROM TA_Tbl_OnDuty WHERE EmployeeId = 'P6401'"));
        // Each saved request also gets one pending manual entry of type 2 on shift 6400.
        Assert.Equal(2L, Db.Scalar("SELECT count(*) FROM TA_Tbl_ManualEntry WHERE EmployeeId = 'P6401' AND EntryType = 2 AND WorkFlowStatus = 'Pending' AND ShiftId = 6400"));
        Assert.Contains("| P6401 - Pia Applicant | Permod Field - Pending", File.ReadAllText(SmtpLog)); // the mail to the reporting person

        const string list = "Transactions/TA_UI_Transactions_OnDutyList.aspx";
        site.Get(list);
        Assert.Contains("T06 client visit", site.Text);
        Assert.Contains("T06 site audit", site.Text);
        // &#39; is the HTML-encoded quote in the rendered __doPostBack call; the first btnDelete
        // found is the one posted.
        var delete = Regex.Match(site.Text, @"__doPostBack\(&#39;([^&]*btnDelete)&#39;").Groups[1].Value; // the newest request's
        Assert.Contains("On Duty entry has been deleted successfully", site.PostBack(list, null, new Dictionary<string, string> { ["__EVENTTARGET"] = delete, ["__EVENTARGUMENT"] = "" }));
        // The deleted request is kept with IsDeleted set, so only requests with IsDeleted = 0 are
        // aggregated.
        Assert.Equal("T06 client visit", Db.Scalar("SELECT string_agg(Reason, ',') FROM TA_Tbl_OnDuty WHERE EmployeeId = 'P6401' AND IsDeleted = 0"));
        // Its manual entry is removed, which leaves only the client visit's entry.
        Assert.Equal(1L, Db.Scalar("SELECT count(*) FROM TA_Tbl_ManualEntry WHERE EmployeeId = 'P6401' AND EntryType = 2"));
    }
    /// <summary>P6404's unit (Permod Yard) has no time zone: he takes Permod Field's, the nearest level above with one.</summary>
    [PageFact(OnDutyAdd)]
    public void T06_On_duty_is_entered_for_an_employee_whose_unit_takes_the_time_zone_above()
    {
        // Only P6404's own rows are cleared; P6401's rows are left alone.
        Db.Execute("DELETE FROM TA_Tbl_ManualEntry WHERE EmployeeId = 'P6404' AND EntryType = 2");
        Db.Execute("DELETE FROM TA_Tbl_OnDuty WHERE EmployeeId = 'P6404'");
        using var site = SignIn();
        // The applicant enters the day for P6404 by passing that code and the numeric id.
        Assert.Contains("location.replace('TA_UI_Transactions_OnDutyList.aspx')", OnDuty(site, Day, "10:00 AM", "12:00 PM", "T06 yard visit", "P6404", "6404"));
        Assert.Equal("Pending", Db.Scalar("SELECT Status FROM TA_Tbl_OnDuty WHERE EmployeeId = 'P6404' AND Reason = 'T06 yard visit'"));
    }
    /// <summary>The day is made P6401's weekly off, which the page's default (weekly offs excluded) takes no on-duty on.</summary>
    [PageFact(OnDutyAdd)]
    public void T06_On_duty_on_a_weekly_off_left_out_is_refused_and_leaves_no_request()
    {
        CleanOnDuty();
        // Roster ShiftId −1 marks the day as P6401's weekly off; the finally block restores shift
        // 6400 so the other on-duty tests can use the day.
        Db.Execute("UPDATE TA_Tbl_ShiftRoster SET ShiftId = -1 WHERE Employee_Code_Id = 'P6401' AND RosterDate = $1::date", Day);
        try
        {
            using var site = SignIn();
            // The alert includes the refused date in MM/dd/yyyy form.
            Assert.Contains("alert('No OnDuty Entry added on WeeklyOff/Holiday " + D(Day) + "')", OnDuty(site, Day, "10:00 AM", "12:00 PM", "T06 weekly off visit"));
            Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM TA_Tbl_OnDuty WHERE EmployeeId = 'P6401' AND IsDeleted = 0"));
        }
        finally
        {
            Db.Execute("UPDATE TA_Tbl_ShiftRoster SET ShiftId = 6400 WHERE Employee_Code_Id = 'P6401' AND RosterDate = $1::date", Day);
        }
    }
    const string OnDutyPopup = "Transactions/PopUpOnDutyEntryApproval.aspx";

    /// <summary>
    /// Popup rows are identified by the day's manual entry id, not by the request id.
    /// </summary>
    static int OnDutyDay(string reason) => Convert.ToInt32(Db.Scalar("SELECT ManualEntryId FROM TA_Tbl_ManualEntry WHERE Reason = $1", reason));

    static string OnDutyStatus(string reason) => (string)Db.Scalar("SELECT Status FROM TA_Tbl_OnDuty WHERE Reason = $1", reason);

    /// <summary>Opens the on-duty approval list of company 6400 with the status given; returns its address.</summary>
    static string OpenOnDutyApproval(SiteClient site, string status)
    {
        site.Get("Masters/EmployeeRemote.aspx?ID=6400");
        // Every filter in the popup address is empty, so the status alone narrows the list; the
        // address is returned for the later postbacks.
        var popup = $"{OnDutyPopup}?Status={status}&FromDate=&ToDate=&EmpId=&EmpName=&EmpCategory=0&EmpType=0&SwipeCard=";
        site.Get(popup);
        return popup;
    }

    /// <summary>Ticks the row of the on-duty day given and presses the status button given.</summary>
    static string DecideOnDuty(SiteClient site, string popup, int id, string button)
    {
        // Finds the grv_Check checkbox whose row has a span holding the id. The tempered
        // (?:(?!</tr>).)*? keeps the match inside one row, and Singleline lets "." cross line
        // breaks.
        var row = Regex.Match(site.Text, @"name=""([^""]*grv_Check)""[^>]*>(?:(?!</tr>).)*?>" + id + "</span>", RegexOptions.Singleline).Groups[1].Value;
        // An empty name means the row was not found, so the test fails here instead of at the
        // later postback.
        Assert.NotEqual("", row);
        // First posts the tick, with the checkbox itself as event target, then presses the status
        // button with a remark.
        site.PostBack(popup, null, new Dictionary<string, string> { [row] = "on", ["__EVENTTARGET"] = row, ["__EVENTARGUMENT"] = "" });
        return site.PostBack(popup, button, new Dictionary<string, string> { ["txtRemarks"] = "T07 ok" });
    }

    [PageFact(OnDutyPopup)]
    public void T07_On_duty_days_are_forwarded_approved_and_rejected_and_their_request_follows()
    {
        CleanOnDuty();
        Clean();
        using (var applicant = SignIn())
        {
            OnDuty(applicant, Day, "10:00 AM", "12:00 PM", "T07 visit");
            OnDuty(applicant, Day, "02:00 PM", "05:00 PM", "T07 audit");
        }
        int visit = OnDutyDay("T07 visit"), audit = OnDutyDay("T07 audit");

        using var lead = SignIn("P6402");
        var popup = OpenOnDutyApproval(lead, "Pending");
        Assert.Contains("T07 visit", lead.Text);
        Assert.Contains("T07 audit", lead.Text);
        // Pressing Approve with nothing ticked gives an alert and changes nothing.
        Assert.Contains("alert('Please Select any one record.')", Alerts(lead.PostBack(popup, "btnApproved")));
        Assert.Contains("alert('Saved Successfully')", Alerts(DecideOnDuty(lead, popup, visit, "btnForwarded")));
        Assert.Equal("Forwarded", OnDutyStatus("T07 visit"));

        using var manager = SignIn("P6403");
        popup = OpenOnDutyApproval(manager, "Forwarded");
        // The Forwarded list leaves out the audit day, which is still pending.
        Assert.DoesNotContain("T07 audit", manager.Text);
        DecideOnDuty(manager, popup, visit, "btnApproved");
        Assert.Equal("Approved", OnDutyStatus("T07 visit"));
        // Approving the request also approves the manual entry of its day.
        Assert.Equal("Approved", Db.Scalar("SELECT WorkFlowStatus FROM TA_Tbl_ManualEntry WHERE ManualEntryId = $1", visit));

        // The lead's client is still signed in, so the Pending list is reopened to reject the
        // remaining day.
        popup = OpenOnDutyApproval(lead, "Pending");
        DecideOnDuty(lead, popup, audit, "btnReject");
        Assert.Equal("Rejected", OnDutyStatus("T07 audit"));
    }

    [PageFact(OnDutyPopup)]
    public void T07_A_saved_decision_reloads_the_opener_with_no_session_id_in_its_address()
    {
        CleanOnDuty();
        Clean();
        using (var applicant = SignIn())
            OnDuty(applicant, Day, "10:00 AM", "12:00 PM", "T07 meeting");
        using var lead = SignIn("P6402");
        var saved = DecideOnDuty(lead, OpenOnDutyApproval(lead, "Pending"), OnDutyDay("T07 meeting"), "btnForwarded");
        // After the save, the page's script reloads the opener with "?fl=1" added.
        Assert.Contains("opener.location.href = opener.location + '?fl=1", saved);
        // The signed-in client's session id must not appear anywhere in the saved page's text.
        Assert.DoesNotContain(lead.SessionId, saved);
    }
}
