/*
 * Drives the leave pages over HTTP with a signed-in SiteClient and checks each outcome twice: in
 * the returned HTML (alerts, list text, redirects) and directly in the database through Db.
 * Helpers rebuild the postbacks that the pages' scripts would send. Apply first reads the balance
 * from an AJAX page and copies it into the hidden fields; Forwarded inserts an application that
 * already waits for sanction; Decide, Upload and Post drive the sanction, import and policy forms.
 * Most tests call Reset first, so balances start from the full allowance and company 101 requires
 * sanction. Assertions inside a test run in order, because each save changes the balance that
 * later steps read.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using Xunit;

namespace Web.Tests;

/// <summary>
/// Leave applications (T01) and their sanction (T03). LVMGR, reporting manager of LV001 and LV002
/// (Data/63_leave.sql), applies for them; LVSAN is their sanction authority. "LV Casual" gives
/// each 5 days a year, at most 3 in one application.
/// </summary>
public class LeaveTests
{
    /// <summary>
    /// Naming-container prefix of controls inside the master page's content placeholder. Form field
    /// names posted to these pages carry it so that ASP.NET binds each value to its control; a name
    /// without it is not bound to that control.
    /// </summary>
    const string Body = "ctl00$BodyContentPH$";
    const string List = "Transactions/TA_UI_Transactions_LeaveApplication.aspx", Add = "Transactions/TA_UI_Transactions_LeaveApplicationAdd.aspx";

    /// <summary>
    /// The test keeps using the same client for all of its later requests, so they run in the
    /// signed-in session. The login page is fetched before the postback is sent.
    /// </summary>
    static SiteClient SignIn(string user = "LVMGR", string password = "emp@1001")
    {
        var site = new SiteClient();
        site.Get("Index.aspx");
        site.PostBack("Index.aspx", "btn_Enter", new Dictionary<string, string> { ["txt_UserName"] = user, ["txt_Password"] = password });
        return site;
    }

    /// <summary>
    /// Formats dates as MM/dd/yyyy with the invariant culture, so the machine's locale cannot
    /// change the text the pages parse. Day(0) is today and Day(-1) is yesterday.
    /// </summary>
    static string Day(int fromToday) => DateTime.Today.AddDays(fromToday).ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);

    /// <summary>
    /// Looks the employee code up again on every call. Tests call it inline, with no caching.
    /// </summary>
    static long Id(string code) => Convert.ToInt64(Db.Scalar("SELECT Employee_Id FROM TA_Tbl_Employee WHERE Employee_Code_Id = $1", code));

    static long LeaveType => Convert.ToInt64(Db.Scalar("SELECT LeaveType_Id FROM TA_Tbl_LeaveType WHERE LeaveType = 'LV Casual'"));

    /// <summary>
    /// Clears the employees' applications and balances, so that each test starts from the full 5 days;
    /// company 101's leave goes through sanction (other tests change its approval settings).
    /// </summary>
    static void Reset(params string[] codes)
    {
        // An upsert, so the row exists with LeaveSanction = 1 whether another test changed the
        // setting or removed the row.
        Db.Execute("INSERT INTO TA_Tbl_ApprovalSettings (CompanyId, LeaveSanction) VALUES (101, 1) ON CONFLICT (CompanyId) DO UPDATE SET LeaveSanction = 1");
        foreach (var code in codes)
        {
            // Deletes both the applications and the per-employee leave type rows that hold
            // LeaveTaken. The balance then starts again from the full allowance.
            Db.Execute("DELETE FROM TA_Tbl_LeaveApplication WHERE Employee_Id = $1", Id(code));
            Db.Execute("DELETE FROM TA_Tbl_Emp_LeaveType WHERE Employee_Id = $1", Id(code));
        }
    }

    /// <summary>What the page's script asks the balance page when the leave type is picked.</summary>
    static string Remaining(SiteClient site, string code, string from, string to) =>
        Regex.Match(site.Ajax($"Transactions/AjaxRemainingNoOfLeaves.aspx?EmpId={Id(code)}&leaveTypeId={LeaveType}&LeaveFromDate={from}&LeaveToDate={to}&ApplicationYear="),
            "<RemainingNoOfLeaves>([^<]*)<").Groups[1].Value;

    /// <summary>Opens the add page, fills the form as its script does (balance from the AJAX page) and saves.</summary>
    static long Unpaid => Convert.ToInt64(Db.Scalar("SELECT LeaveType_Id FROM TA_Tbl_LeaveType WHERE LeaveType = 'LV Unpaid'"));

    /// <summary>
    /// Works like Remaining, but asks the loss-of-pay page about "LV Unpaid" for tomorrow only. The
    /// answer uses the same RemainingNoOfLeaves element. If that element is missing,
    /// Groups[1].Value is the empty string.
    /// </summary>
    static string LopLeft(SiteClient site, string code) =>
        Regex.Match(site.Ajax($"Transactions/AjaxRemainingNoOfLOPDays.aspx?EmpId={Id(code)}&leaveTypeId={Unpaid}&LeaveFromDate={Day(1)}&LeaveToDate={Day(1)}&ApplicationYear="),
            "<RemainingNoOfLeaves>([^<]*)<").Groups[1].Value;

    /// <summary>
    /// Returns the page's response to the Add click. An empty code stands for "no employee
    /// selected": the hidden employee id is left empty and the balance is sent as "0" without
    /// asking the AJAX page. With lop set, the type, the leave type and the balance source all
    /// switch to loss of pay. The day count goes into both the hidden field and the visible field.
    /// </summary>
    static string Apply(SiteClient site, string code, string from, string to, string sessionFrom, string sessionTo, string days, string reason, bool lop = false)
    {
        site.Get(Add);
        // The balance is read after the add page is loaded and before the postback, in the same
        // order the page script follows.
        string left = code == "" ? "0" : lop ? LopLeft(site, code) : Remaining(site, code, from, to);
        return site.PostBack(Add, null, new Dictionary<string, string>
        {
            [Body + "txtFromDate"] = from, [Body + "txtToDate"] = to, [Body + "ddl_Type"] = lop ? "LOP" : "Leave",
            [Body + "ddl_SessionFrom"] = sessionFrom, [Body + "ddl_SessionTo"] = sessionTo, [Body + "txtReason"] = reason,
            [Body + "hdnEmployeeId"] = code == "" ? "" : Id(code).ToString(), [Body + "hdnTxtLeaveTypeId"] = (lop ? Unpaid : LeaveType).ToString(),
            [Body + "hdnNumberofDaysApplied"] = days, [Body + "txt_Numberofdays"] = days, [Body + "hdnleaveRemaining"] = left,
            [Body + "hdnAvailedLeave"] = "0", ["__EVENTTARGET"] = Body + "btnAdd", ["__EVENTARGUMENT"] = "",
        });
    }

    /// <summary>
    /// Walks up from the test output folder to the first folder that contains Web/Web.csproj, then
    /// reads .run/smtp.log under it. A missing log gives "", so a mail assertion fails on missing
    /// text. If no such folder exists, dir ends as null and dir!.FullName throws.
    /// </summary>
    static string Mails()
    {
        var dir = new DirectoryInfo(AppContext.BaseDirectory);
        while (dir != null && !File.Exists(Path.Combine(dir.FullName, "Web", "Web.csproj"))) dir = dir.Parent;
        var log = Path.Combine(dir!.FullName, ".run", "smtp.log");
        return File.Exists(log) ? File.ReadAllText(log) : "";
    }

    [PageFact(Add)]
    public void T01_Leave_is_applied_for_two_employees_listed_and_an_application_without_employee_is_refused()
    {
        // The balance is 5.00 before and 3.00 after LV001's 2-day application (5 − 2). So an
        // application that is only Forwarded already counts against the balance. LV002's half day
        // does not change LV001's figure.
        Reset("LV001", "LV002");
        using var site = SignIn();
        Assert.Contains($"<LeaveType_Id>{LeaveType}</LeaveType_Id>", site.Ajax($"Transactions/AjaxLeaveOptions.aspx?leaveSource=Leave&EmpId={Id("LV001")}&LeaveFromDate={Day(1)}&LeaveToDate={Day(2)}"));
        // Selects company 101 in the session's organisation filter before the employee list is
        // requested, as the sanction test does before viewing.
        site.Ajax("Masters/TA_UI_Master_getOrg.aspx?level=101");
        var mine = site.Ajax("Transactions/AjaxEmployeeForLeaveApplication.aspx"); // the employees the manager may apply for
        Assert.Contains("<Employee_Code_Id>LV001</Employee_Code_Id>", mine);
        Assert.DoesNotContain("<Employee_Code_Id>LV003</Employee_Code_Id>", mine);
        Assert.Equal("5.00", Remaining(site, "LV001", Day(1), Day(2)));
        Assert.Contains("alert('Leave Application saved successfully')", Alerts(Apply(site, "LV001", Day(1), Day(2), "First half", "Second half", "2", "T01 family visit")));
        Assert.Contains("alert('Leave Application saved successfully')", Alerts(Apply(site, "LV002", Day(1), Day(1), "First half", "First half", "0.5", "T01 dentist")));
        // With no employee, the page alerts and saves nothing; the count check on "T01 nobody"
        // below confirms that.
        Assert.Contains("alert('Select an Employee')", Alerts(Apply(site, "", Day(3), Day(3), "First half", "Second half", "1", "T01 nobody")));

        // Forwarded rather than approved, because Reset set company 101's leave to need sanction.
        Assert.Equal("Forwarded", Db.Scalar("SELECT Status FROM TA_Tbl_LeaveApplication WHERE Reason = 'T01 family visit' AND IsDeleted = 0"));
        Assert.Equal(0.5m, Db.Scalar("SELECT NumberOfDays FROM TA_Tbl_LeaveApplication WHERE Reason = 'T01 dentist' AND Leave_SessionTo = 'First half'"));
        Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM TA_Tbl_LeaveApplication WHERE Reason = 'T01 nobody'"));
        Assert.Equal("3.00", Remaining(site, "LV001", Day(1), Day(2)));
        Assert.Contains("T01 family visit", Mails());

        site.Get(List);
        Assert.Contains("T01 family visit", site.Text);
        Assert.Contains("T01 dentist", site.Text);
    }

    /// <summary>
    /// The admin layout: the code typed posts back within its panel, whose answer runs EmpName, which
    /// finds the employee of that code (the name and auto id the form takes) and none for a wrong code.
    /// </summary>
    [PageFact(Add)]
    public void T01_An_employee_code_typed_in_the_admin_layout_finds_the_employee()
    {
        using var site = SignIn();
        Assert.Contains("ajaxText('EmployeeName.aspx?EmpId='", site.Get(Add));
        // A partial postback through the master's script manager, for the upLeave panel, with the
        // code box as its trigger. The returned delta holds the script that the panel runs.
        var delta = site.AsyncPostBack(Add, "ctl00$scMaster", Body + "upLeave|" + Body + "txt_EmployeeId",
            new Dictionary<string, string> { [Body + "txt_EmployeeId"] = "LV001", ["__EVENTTARGET"] = Body + "txt_EmployeeId", ["__EVENTARGUMENT"] = "" });
        Assert.Contains("EmpName('Leave')", delta);
        // The answer starts with the name, then the employee's database id, separated by commas.
        Assert.StartsWith($"Leo Vance,{Id("LV001")},", site.Ajax("Transactions/EmployeeName.aspx?EmpId=LV001&isFrom=Leave"));
        // An unknown code gives this literal text instead of a name.
        Assert.Equal("Invalid Employee ID", site.Ajax("Transactions/EmployeeName.aspx?EmpId=LV999&isFrom=Leave"));
    }

    /// <summary>
    /// An Employee-group user (own layout: the session's IndividualUsers reads "True", ReportsBasedOn
    /// a boolean) applies for himself, the form carrying his id; with none left the balance page answers
    /// BorrowNotExist, which the script takes as 0 days, and the page refuses.
    /// </summary>
    [PageFact(Add)]
    public void T01_An_employee_applies_for_his_own_leave_until_none_is_left()
    {
        Reset("LV001");
        using var site = SignIn("LV001");
        // Unlike Apply, this helper posts no hdnEmployeeId, because the page fills it for the user
        // (checked next). A balance answer that starts with "Borrow" is sent as 0 days.
        string Own(string from, string to, string days, string reason)
        {
            site.Get(Add);
            Assert.Equal(Id("LV001").ToString(), site.Value(Body + "hdnEmployeeId"));
            var answer = site.Ajax($"Transactions/AjaxRemainingNoOfLeaves.aspx?EmpId={Id("LV001")}&leaveTypeId={LeaveType}&LeaveFromDate={from}&LeaveToDate={to}&ApplicationYear=");
            var left = answer.StartsWith("Borrow") ? "0" : Regex.Match(answer, "<RemainingNoOfLeaves>([^<]*)<").Groups[1].Value;
            return site.PostBack(Add, null, new Dictionary<string, string>
            {
                [Body + "txtFromDate"] = from, [Body + "txtToDate"] = to, [Body + "ddl_Type"] = "Leave", [Body + "ddl_SessionFrom"] = "First half",
                [Body + "ddl_SessionTo"] = "Second half", [Body + "txtReason"] = reason, [Body + "hdnTxtLeaveTypeId"] = LeaveType.ToString(),
                [Body + "hdnNumberofDaysApplied"] = days, [Body + "txt_Numberofdays"] = days, [Body + "hdnleaveRemaining"] = left,
                [Body + "hdnAvailedLeave"] = "0", ["__EVENTTARGET"] = Body + "btnAdd", ["__EVENTARGUMENT"] = "",
            });
        }
        // 3 days (the most one application allows) plus 2 days uses the full 5. That is why the
        // Day(9) request afterwards gets BorrowNotExist and is refused.
        Assert.Contains("saved successfully", Own(Day(1), Day(3), "3", "T01 own trip"));
        Assert.Contains("saved successfully", Own(Day(6), Day(7), "2", "T01 own course"));
        Assert.Equal("BorrowNotExist", site.Ajax($"Transactions/AjaxRemainingNoOfLeaves.aspx?EmpId={Id("LV001")}&leaveTypeId={LeaveType}&LeaveFromDate={Day(9)}&LeaveToDate={Day(9)}&ApplicationYear="));
        Assert.DoesNotContain("saved successfully", Own(Day(9), Day(9), "1", "T01 own extra"));
        // The refused save stays on the add page, and only the two saved applications exist.
        Assert.EndsWith("/" + Add, site.Url);
        Assert.Equal(2L, Db.Scalar("SELECT count(*) FROM TA_Tbl_LeaveApplication WHERE Employee_Id = $1 AND IsDeleted = 0", Id("LV001")));
        var mail = Mails().Split('\n').Last(l => l.Contains("T01 own trip")); // the body, filled in
        Assert.Contains("<td>LV001</td>", mail);
        // The line carries the employee code and no leftover "<<" marker.
        Assert.DoesNotContain("<<", mail);
    }

    [PageFact(Add)]
    public void Half_days_overlaps_the_balance_and_the_loss_of_pay_limit_decide_whether_leave_is_taken()
    {
        // Day(1) is taken as two half days (0.5 + 0.5). The Day(1)–Day(2) request clashes with the
        // afternoon and is refused. Days 2–4 add 3, making 4 taken, which leaves 1.00. The 2-day
        // request then exceeds the balance.
        Reset("LV002");
        using var site = SignIn();
        Assert.Contains("saved successfully", Apply(site, "LV002", Day(1), Day(1), "First half", "First half", "0.5", "T01 morning"));
        Assert.Contains("saved successfully", Apply(site, "LV002", Day(1), Day(1), "Second half", "Second half", "0.5", "T01 afternoon"));
        Assert.DoesNotContain("saved successfully", Apply(site, "LV002", Day(1), Day(2), "Second half", "Second half", "1.5", "T01 clash"));
        Assert.Contains("saved successfully", Apply(site, "LV002", Day(2), Day(4), "First half", "Second half", "3", "T01 three days"));
        Assert.Equal("1.00", Remaining(site, "LV002", Day(5), Day(6)));
        Assert.DoesNotContain("saved successfully", Apply(site, "LV002", Day(5), Day(6), "First half", "Second half", "2", "T01 too many"));
        Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM TA_Tbl_LeaveApplication WHERE Reason IN ('T01 clash', 'T01 too many')"));
        Assert.Equal(3L, Db.Scalar("SELECT count(*) FROM TA_Tbl_LeaveApplication WHERE Employee_Id = $1 AND IsDeleted = 0", Id("LV002")));

        // Loss of pay: the policy allows 2 days a year of "LV Unpaid".
        Assert.Equal("2.00", LopLeft(site, "LV002"));
        // Loss of pay moves from 2.00 to 1.00 after one unpaid day, so the next two-day request is
        // over the limit and is refused.
        Assert.Contains("saved successfully", Apply(site, "LV002", Day(7), Day(7), "First half", "Second half", "1", "T01 unpaid day", lop: true));
        Assert.Equal("1.00", LopLeft(site, "LV002"));
        Assert.DoesNotContain("saved successfully", Apply(site, "LV002", Day(8), Day(9), "First half", "Second half", "2", "T01 unpaid two", lop: true));
        // An application saved with lop set is stored with Type "LOP".
        Assert.Equal("LOP", Db.Scalar("SELECT Type FROM TA_Tbl_LeaveApplication WHERE Reason = 'T01 unpaid day'"));
        Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM TA_Tbl_LeaveApplication WHERE Reason = 'T01 unpaid two'"));
    }

    const string Modify = "Transactions/TA_UI_Transactions_LeaveSanctionModify.aspx", Sanction = "Transactions/TA_UI_Transactions_LeaveSanction.aspx";

    /// <summary>An application waiting at the sanction authority (as the reporting manager forwards it).</summary>
    static int Forwarded(string code, int from, int to, decimal days, string reason) => Convert.ToInt32(Db.Scalar(
        "INSERT INTO TA_Tbl_LeaveApplication (Employee_Id, LeaveType_Id, Type, Leave_FromDate, Leave_ToDate, Leave_SessionFrom, Leave_SessionTo, " +
        "NumberOfDays, Reason, Status, YearSettings_Id) VALUES ($1, $2, 'Leave', current_date + $3, current_date + $4, 'First half', 'Second half', $5, $6, " +
        "'Forwarded', (SELECT YearSettings_Id FROM TA_Tbl_YearSettings WHERE IsActive = 1)) RETURNING LeaveApplication_Id",
        (int)Id(code), (int)LeaveType, from, to, days, reason));

    /// <summary>Opens the sanction page of the application (as the mail's link does) and saves the status chosen (none: null).</summary>
    static string Decide(SiteClient site, int id, string choice, string remarks)
    {
        // The same query string as the link on the sanction view, which the sanction test asserts.
        string page = $"{Modify}?LeaveApplication_Id={id}&Status=Forwarded&LevelId=163";
        site.Get(page);
        var form = new Dictionary<string, string> { [Body + "txtRemarks"] = remarks, ["__EVENTTARGET"] = Body + "btn_Save", ["__EVENTARGUMENT"] = "" };
        // A null choice leaves the Status radio group out of the form, so the page sees no
        // decision.
        if (choice != null) form[Body + "Status"] = choice;
        return site.PostBack(page, null, form);
    }

    static string Status(int id) => (string)Db.Scalar("SELECT Status FROM TA_Tbl_LeaveApplication WHERE LeaveApplication_Id = $1", id);

    [PageFact(Modify)]
    public void T03_The_sanction_authority_approves_and_rejects_leave_and_the_balance_and_mails_follow()
    {
        Reset("LV001", "LV002");
        // first: LV001, days 1–2, 2 days. second: LV002, day 3, 1 day. Both wait at the sanction
        // authority.
        int first = Forwarded("LV001", 1, 2, 2, "T03 wedding"), second = Forwarded("LV002", 3, 3, 1, "T03 errand");
        using var site = SignIn("LVSAN");
        site.Get(Sanction);
        // Viewing before any company is picked gives this alert.
        Assert.Contains("alert('Please select at least one company from the drop down list')",
            Alerts(site.PostBack(Sanction, null, new Dictionary<string, string> { ["__EVENTTARGET"] = Body + "btn_View", ["__EVENTARGUMENT"] = "" })));

        site.Ajax("Masters/TA_UI_Master_getOrg.aspx?level=101"); // the company picked in the organisation filter
        site.Get(Sanction);
        // Status "All" with a window from today to Day(10) covers both inserted applications. View
        // then moves the browser to the sanction view page.
        site.PostBack(Sanction, null, new Dictionary<string, string> { [Body + "ddlStatus"] = "All", [Body + "txtFromDate"] = Day(0),
            [Body + "txtToDate"] = Day(10), ["__EVENTTARGET"] = Body + "btn_View", ["__EVENTARGUMENT"] = "" });
        Assert.EndsWith("/Transactions/TA_UI_Transactions_LeaveSanctionView.aspx", site.Url);
        Assert.Contains("T03 wedding", site.Text);
        Assert.Contains($"TA_UI_Transactions_LeaveSanctionModify.aspx?LeaveApplication_Id={first}&amp;Status=Forwarded", site.Text);

        // Saving with no decision keeps the application Forwarded.
        Assert.Contains("Please select any other option", Decide(site, first, null, ""));
        Assert.Equal("Forwarded", Status(first));
        Assert.Contains("alert('Leave Sanction Application saved successfully')", Alerts(Decide(site, first, "rbApproved", "T03 enjoy")));
        Assert.Contains("alert('Leave Sanction Application saved successfully')", Alerts(Decide(site, second, "rbRejected", "T03 busy week")));

        Assert.Equal("Approved", Status(first));
        Assert.Equal("Rejected", Status(second));
        // Approving adds the 2 days to LeaveTaken, so LV001 has 3.00 left (5 − 2). The rejection
        // leaves LV002 at 5.00 and stores the remarks in the conversation table.
        Assert.Equal(2m, Db.Scalar("SELECT LeaveTaken FROM TA_Tbl_Emp_LeaveType WHERE Employee_Id = $1", Id("LV001")));
        Assert.Equal("T03 busy week", Db.Scalar("SELECT Comments FROM TA_Tbl_LeaveConversation WHERE LeaveApplication_Id = $1", second));
        Assert.Equal("3.00", Remaining(site, "LV001", Day(5), Day(5)));
        Assert.Equal("5.00", Remaining(site, "LV002", Day(5), Day(5)));
        Assert.Contains("T03 enjoy", Mails());
    }

    [PageFact(Modify)]
    public void T03_Save_with_no_decision_as_a_browser_posts_it_gives_the_page_message()
    {
        // The PostMultipart call below sends the form as a browser would, rather than through
        // Decide.
        Reset("LV001");
        int id = Forwarded("LV001", 1, 1, 1, "T03 no decision");
        using var site = SignIn("LVSAN");
        string page = $"{Modify}?LeaveApplication_Id={id}&Status=Forwarded&LevelId=163";
        site.Get(page);
        // A browser leaves out the current status (checked but disabled): the status group posts no value.
        Assert.Contains("Please select any other option", site.PostMultipart(page, null,
            new Dictionary<string, string> { ["__EVENTTARGET"] = Body + "btn_Save", ["__EVENTARGUMENT"] = "" }));
        Assert.Equal("Forwarded", Status(id));
    }

    [PageFact(Modify)]
    public void Approval_is_refused_once_the_balance_is_used_and_deleting_approved_leave_gives_the_days_back()
    {
        Reset("LV001");
        // 3 + 2 days fill the 5-day allowance, so the third 1-day application exceeds the balance
        // when it comes up for approval.
        int big = Forwarded("LV001", 1, 3, 3, "T03 long trip"), more = Forwarded("LV001", 5, 6, 2, "T03 second trip"), late = Forwarded("LV001", 8, 8, 1, "T03 one more");
        using var site = SignIn("LVSAN");
        Assert.Contains("saved successfully", Decide(site, big, "rbApproved", ""));
        Assert.Contains("saved successfully", Decide(site, more, "rbApproved", ""));
        Assert.Contains("exceeds the remaining leave", Decide(site, late, "rbApproved", ""));
        Assert.Equal("Forwarded", Status(late));
        // Only the two approved applications count: 3 + 2 = 5.
        Assert.Equal(5m, Db.Scalar("SELECT LeaveTaken FROM TA_Tbl_Emp_LeaveType WHERE Employee_Id = $1", Id("LV001")));

        using var admin = SignIn("admin", "admin@123");
        admin.Get(List);
        // The result is posted as __EVENTTARGET, so it must be the control name of that row's
        // delete button. An empty result fails at once at the next check.
        string button = RowButton(admin.Text, "T03 long trip", "btn_delete");
        Assert.NotEqual("", button);
        admin.PostBack(List, null, new Dictionary<string, string> { ["__EVENTTARGET"] = button, ["__EVENTARGUMENT"] = "" });
        Assert.Contains("Leave Application deleted successfully", admin.Text);
        // Deleting the approved 3-day application brings LeaveTaken back from 5 to 2, which lets
        // the 1-day application be approved (taken becomes 3).
        Assert.Equal(2m, Db.Scalar("SELECT LeaveTaken FROM TA_Tbl_Emp_LeaveType WHERE Employee_Id = $1", Id("LV001")));
        Assert.Contains("saved successfully", Decide(site, late, "rbApproved", ""));
        Assert.Equal("Approved", Status(late));
    }

    [PageFact("Transactions/TA_UI_Transactions_LeaveSanctionView.aspx")]
    public void T03_A_notification_link_lists_its_own_level_after_another_level_was_viewed()
    {
        Reset("LV001");
        Forwarded("LV001", 1, 1, 1, "T03 notified");
        using var site = SignIn("LVSAN");
        const string view = "Transactions/TA_UI_Transactions_LeaveSanctionView.aspx";
        // The first GET shows another level in this session. The notification link that follows
        // must still list its own level's application.
        Assert.DoesNotContain("T03 notified", site.Get(view + "?LevelId=102&Status=Forwarded"));
        Assert.Contains("T03 notified", site.Get(view + "?isNotification=1&LevelId=163&Status=Forwarded"));
    }

    const string Import = "Transactions/TA_UI_Transactions_LeaveImport.aspx";

    /// <summary>
    /// A null csv posts the Upload click with no file part. Otherwise the text goes as ASCII bytes
    /// under the file control, named leave.csv.
    /// </summary>
    static string Upload(SiteClient site, string csv)
    {
        site.Get(Import);
        var fields = new Dictionary<string, string> { ["__EVENTTARGET"] = Body + "btn_Upload", ["__EVENTARGUMENT"] = "" };
        return csv == null ? site.PostBack(Import, null, fields)
            : site.PostFile(Import, null, Body + "fuleave", "leave.csv", System.Text.Encoding.ASCII.GetBytes(csv), fields);
    }

    [PageFact(Import)]
    public void T02_Leave_is_imported_for_employees_and_a_sheet_with_a_wrong_row_is_refused_whole()
    {
        Reset("LV001", "LV002");
        using var site = SignIn();
        const string header = "Sl.no,Employee_Code_Id,FromDate,ToDate,LeaveType,NumberOfDays,Reason\r\n";
        // Imported rows are stored as Approved and counted in LeaveTaken straight away; LV002's 1
        // day shows this.
        Assert.Contains("alert('Leave data imported successfully')", Alerts(Upload(site,
            header + $"1,LV001,{Day(1)},{Day(2)},LV Casual,2,T02 conference\r\n2,LV002,{Day(1)},{Day(1)},LV Casual,1,T02 moving\r\n")));
        Assert.Equal("Approved", Db.Scalar("SELECT Status FROM TA_Tbl_LeaveApplication WHERE Reason = 'T02 conference'"));
        Assert.Equal(1m, Db.Scalar("SELECT LeaveTaken FROM TA_Tbl_Emp_LeaveType WHERE Employee_Id = $1", Id("LV002")));
        Assert.Contains("alert('You have not specified a file')", Alerts(Upload(site, null)));

        // One valid row and three wrong ones: an unknown code, LV001's Day(2)–Day(3) overlapping
        // the imported Day(1)–Day(2), and 5 days for LV002, who has 4 left.
        string refused = Upload(site, header + $"1,LV002,{Day(3)},{Day(3)},LV Casual,1,T02 fine row\r\n2,NOBODY,{Day(3)},{Day(3)},LV Casual,1,T02 nobody\r\n" +
            $"3,LV001,{Day(2)},{Day(3)},LV Casual,2,T02 overlap\r\n4,LV002,{Day(5)},{Day(9)},LV Casual,5,T02 too long\r\n");
        Assert.Contains("Invalid data found", refused);
        Assert.Contains("Employee ID does not exist", refused);
        Assert.Contains("Leave already applied for these dates", refused);
        Assert.Contains("exceeds the remaining leave", refused);
        // The refusal report leaves out valid rows. The valid row is not saved either, and LV002's
        // taken days stay at 1, so the whole sheet is refused.
        Assert.DoesNotContain("T02 fine row", refused);
        Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM TA_Tbl_LeaveApplication WHERE Reason = 'T02 fine row'"));
        Assert.Equal(1m, Db.Scalar("SELECT LeaveTaken FROM TA_Tbl_Emp_LeaveType WHERE Employee_Id = $1", Id("LV002")));
    }

    const string Group = "Transactions/TA_UI_Transactions_GroupLeavePolicy.aspx", Picker = "Transactions/TA_UI_Transactions_GroupLeavePolicy_Popup.aspx";

    /// <summary>
    /// Builds the form from the pairs. ToDictionary throws on a repeated field name. The event
    /// target is set after the fields, so it replaces any __EVENTTARGET among them.
    /// </summary>
    static string Post(SiteClient site, string page, string target, params (string, string)[] fields)
    {
        var form = fields.ToDictionary(f => f.Item1, f => f.Item2);
        form["__EVENTTARGET"] = target; form["__EVENTARGUMENT"] = "";
        return site.PostBack(page, null, form);
    }

    [PageFact(Group)]
    public void T26_A_leave_policy_is_assigned_to_employees_picked_in_the_pop_up()
    {
        // Removes LV003's and LV004's policy and year-closure rows, so the picker lists them as
        // not allocated.
        Db.Execute("DELETE FROM TA_Tbl_EmpLeavePolicy WHERE Employee_Id IN ($1, $2)", (int)Id("LV003"), (int)Id("LV004"));
        Db.Execute("DELETE FROM TA_Tbl_YearClosure WHERE Employee_Id IN ($1, $2)", (int)Id("LV003"), (int)Id("LV004"));
        string policy = Db.Scalar("SELECT LeavePolicy_Id FROM TA_Tbl_LeavePolicy WHERE PolicyName = 'LV Group Policy'").ToString();
        using var site = SignIn("admin", "admin@123");
        site.Get(Group);
        // Saving before any employee is picked gives this alert.
        Assert.Contains("alert('Click Add Button to select Employees')", Post(site, Group, Body + "btn_Save"));

        const string level = "TA_uc_OrganizationLevels1$1";
        site.Get(Picker);
        // Posts the organisation level control as its own event target with 101, as its
        // auto-postback does when the company is chosen.
        Post(site, Picker, level, (level, "101"));
        // Filters on codes starting "LV00" that have no policy yet. LV003 appears; LV001 does not,
        // since it already has one.
        Post(site, Picker, "butGo", (level, "101"), ("ddlLeavePolicy", policy), ("txtEmpCodeID", "LV00"), ("Allocated", "rbtnNotAllocated"));
        Assert.Contains("LV003", site.Text);
        Assert.DoesNotContain("LV001", site.Text);
        // Ticks every row checkbox with "on", the value a browser posts for a checked box that has
        // no value attribute. Exactly two rows are expected: LV003 and LV004.
        var ticks = Regex.Matches(site.Text, "name=\"([^\"]*deletethis)\"").Select(m => (m.Groups[1].Value, "on")).ToList();
        Assert.Equal(2, ticks.Count);
        ticks.Add(("ddlLeavePolicy", policy));
        // The Done answer points to the main page with fl=1. Opened that way, the main page lists
        // the picked employees.
        Assert.Contains("fl=1", Post(site, Picker, "btn_done1", ticks.ToArray()));

        site.Get(Group + "?fl=1");
        Assert.Contains("LV004", site.Text);
        Assert.Contains("alert('Leave Policy assigned to employee successfully')", Post(site, Group, Body + "btn_Save"));
        Assert.Equal(2L, Db.Scalar("SELECT count(*) FROM TA_Tbl_EmpLeavePolicy p JOIN TA_Tbl_Employee e ON e.Employee_Id = p.Employee_Id " +
            "WHERE e.Employee_Code_Id IN ('LV003', 'LV004') AND p.Policy_Id = $1::int", policy));
        // After the assignment, LV003's casual balance comes from the group policy: 8.00.
        Assert.Equal("8.00", Remaining(site, "LV003", Day(1), Day(1)));
        Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM TA_Tbl_EmpNameGroupPolicy WHERE EmployeeId IN ('LV003', 'LV004')"));
    }
}
