/*
 * Drives the web pages for comp-off credits, leave encashment, bonus leave, overtime sanction,
 * manual time entries, approval look-ups and profile changes over HTTP the way a signed-in browser
 * would, then checks the stored rows with SQL. Each test first resets the rows and company 101
 * settings it relies on, signs in through SignIn, and posts forms. The form keys carry the Body
 * prefix, and __EVENTTARGET names the control whose event the postback raises. Helpers such as
 * Save, Apply, ViewBonus, OTPost and ModifyEntry fill a page as its script would, using values
 * from the pages' AJAX look-ups, so tests can also post values the script would never set. Tests
 * share no state but database rows, so settings one test changes stay for the next unless it
 * resets them.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Web.Tests;

/// <summary>
/// Comp-off credits (T11). E1002 (Admin) works the pages; Data/65_manual.sql licenses the page and
/// holds the processed days of MAN01-MAN03 (company 101).
/// </summary>
public class ManualTests
{
    /// <summary>
    /// The unique-id prefix ASP.NET gives controls inside the master page's content placeholder;
    /// posted field names and event targets must carry it or the page does not bind them to its
    /// controls.
    /// </summary>
    const string Body = "ctl00$BodyContentPH$";
    /// <summary>
    /// Paths are relative to the site root; List is the credits' list page and Add the page a
    /// credit is entered on.
    /// </summary>
    const string List = "Transactions/TA_UI_Transactions_ManualCompensationEntry.aspx", Add = "Transactions/TA_UI_Transactions_ManualCompensationEntry_Add.aspx";

    /// <summary>
    /// Each call returns a new client with its own session, so two clients signed in as different
    /// users (as in the modify race test) do not share cookies; callers dispose it with using.
    /// </summary>
    static SiteClient SignIn(string user = "E1002", string password = "emp@1002")
    {
        var site = new SiteClient();
        // The login page is loaded before it is posted, as a browser posts only a form it has
        // loaded.
        site.Get("Index.aspx");
        site.PostBack("Index.aspx", "btn_Enter", new Dictionary<string, string> { ["txt_UserName"] = user, ["txt_Password"] = password });
        return site;
    }

    /// <summary>
    /// Dates are written month first with the invariant culture, so the text does not follow the
    /// test machine's culture. Day(3) is three days before today, Day(0) is today and a negative
    /// count gives a future day, such as Day(-1) for tomorrow.
    /// </summary>
    static string Day(int daysAgo) => DateTime.Today.AddDays(-daysAgo).ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture);

    /// <summary>Company 101 lets employees request comp-off (half day 4 h, full day 8 h, 30 days valid); approval as given.</summary>
    static void Settings(int leaveSanction)
    {
        // The upsert keeps one settings row per company. The 4 h and 8 h thresholds and the 30
        // validity days are the numbers the credit and expiry assertions below are traced against.
        Db.Execute("INSERT INTO TA_Tbl_CompanyShiftSettings (CompanyId, isRequestingforCompOff, HalfDayCompOff, FullDayCompOff, CompensationValitityDays) " +
            "VALUES (101, 1, '04:00', '08:00', 30) ON CONFLICT (CompanyId) DO UPDATE SET isRequestingforCompOff = 1, HalfDayCompOff = '04:00', FullDayCompOff = '08:00', CompensationValitityDays = 30");
        // The same $1 feeds both the insert and the update. The tests show 1 leaving new credits
        // Pending and the look-up answering ApprovalRequired, while 0 saves them Approved and
        // answers ApprovalNotRequired.
        Db.Execute("INSERT INTO TA_Tbl_ApprovalSettings (CompanyId, LeaveSanction) VALUES (101, $1) ON CONFLICT (CompanyId) DO UPDATE SET LeaveSanction = $1", leaveSanction);
    }

    /// <summary>
    /// The delete joins through the employee table because credits hold the employee's numeric id,
    /// not the code. The cast to object keeps the string array as the single value bound to ANY
    /// ($1) instead of letting it stand as the argument list itself.
    /// </summary>
    static void Clear(params string[] codes) => Db.Execute(
        "DELETE FROM TA_Tbl_CompensationEntry c USING TA_Tbl_Employee e WHERE e.Employee_Id = c.Employee_Id AND e.Employee_Code_Id = ANY ($1)", (object)codes);

    /// <summary>
    /// The add page as a browser fills it: the employee code and duty date looked up through
    /// EmployeeNameForCompensationEntry.aspx (the page's script) into the hidden fields, then Save.
    /// </summary>
    static string Save(SiteClient site, string code, string date, string reason, Action<Dictionary<string, string>> change = null)
    {
        // The add page is loaded first so the postback is sent from a page the session has opened.
        site.Get(Add);
        var f = new Dictionary<string, string> { [Body + "txt_EmployeeId"] = code, [Body + "txtFromDate"] = date, [Body + "txtReason"] = reason };
        // The employee look-up answers comma-separated text. Only a three-part answer fills the
        // name and id fields, so for an unknown code the post goes without them.
        var emp = site.Ajax($"Transactions/EmployeeNameForCompensationEntry.aspx?Type=empid&LevelId=0&EmpId={code}").Split(',');
        if (emp.Length == 3)
        {
            f[Body + "txt_Name"] = f[Body + "hdnEmployeeName"] = emp[0];
            f[Body + "hdfEmployee_Id"] = emp[1];
        }
        // An empty date skips the day look-up entirely, leaving every hidden day field out of the
        // post; the T11 test relies on this to reach the missing duty date message.
        if (date != "")
        {
            // The date is escaped because its slashes would otherwise be read as part of the query
            // string.
            var p = site.Ajax($"Transactions/EmployeeNameForCompensationEntry.aspx?Type=date&LevelId=0&EmpId={code}&EmpDate={Uri.EscapeDataString(date)}").Split(',');
            // Fewer than 14 parts means the day was not found or the reply changed. The assertion
            // prints the whole reply so a failure shows what came back.
            Assert.True(p.Length >= 14, string.Join(",", p));
            (f[Body + "hdfDayWorked"], f[Body + "hdfInPunchTime"], f[Body + "hdfoutPunchTime"], f[Body + "hdfTotalWorkedHrs"]) = (p[0], p[1], p[2], p[3]);
            (f[Body + "hdfProcess_Rec_ID"], f[Body + "hdfEmployee_Id"], f[Body + "hdfOverTimeStatus"], f[Body + "hdfTopLevelID"]) = (p[5], p[6], p[8], p[9]);
            (f[Body + "hdfExtraMins"], f[Body + "hdnDayCompStatus"], f[Body + "hdnLeavePolicyStatus"]) = (p[10], p[11], p[13]);
        }
        // The hook runs after all look-up values are set, so a test can overwrite any of them,
        // such as the day's comp-off status, and see what the server decides on its own.
        change?.Invoke(f);
        // Setting the event target to the button's unique id makes the postback raise btnAdd's
        // click, as the button itself would.
        f["__EVENTTARGET"] = Body + "btnAdd";
        f["__EVENTARGUMENT"] = "";
        return site.PostBack(Add, null, f);
    }

    /// <summary>
    /// The column name is put into the SQL text, so callers can also pass an expression such as
    /// ExpiryDate - c.CompensationDate. The date is found as today minus daysAgo, matching Day. The
    /// result is null when no credit exists for that employee and day.
    /// </summary>
    static object Credit(string code, int daysAgo, string column) => Db.Scalar(
        $"SELECT c.{column} FROM TA_Tbl_CompensationEntry c JOIN TA_Tbl_Employee e ON e.Employee_Id = c.Employee_Id " +
        "WHERE e.Employee_Code_Id = $1 AND c.CompensationDate = current_date - $2", code, daysAgo);

    [PageFact(List)]
    public void T11_Comp_off_credits_are_earned_from_worked_days_listed_and_deleted()
    {
        // Leave sanction 1 leaves the new credits Pending, which the status assertion checks.
        Settings(1);
        Clear("MAN01", "MAN02");
        using var site = SignIn();
        site.Get(List);
        // Pressing Add on the list must move the client to the add page, which the Url assertion
        // checks.
        site.PostBack(List, null, new Dictionary<string, string> { ["__EVENTTARGET"] = Body + "btn_Add", ["__EVENTARGUMENT"] = "" });
        Assert.EndsWith("/" + Add, site.Url);
        Assert.DoesNotContain("&lt;%=", site.Text); // the duty date's look-up script, not a server tag left as text

        // With the seed days, MAN01's day three days ago earns a full day (1.0) and MAN02's day
        // five days ago half a day (0.5), as the CompOffDays assertions below check.
        Assert.Contains("COff credit application saved Successfully", Alerts(Save(site, "MAN01", Day(3), "T11 weekly off")));
        Assert.Contains("COff credit application saved Successfully", Alerts(Save(site, "MAN02", Day(5), "T11 holiday")));
        // The add page's own text, not an alert, carries the missing date message, so the whole
        // response is searched.
        Assert.Contains("Select the DutyDate to add permission details", Save(site, "MAN01", "", "T11 no date"));
        Assert.Equal(1.0m, Credit("MAN01", 3, "CompOffDays"));
        Assert.Equal(0.5m, Credit("MAN02", 5, "CompOffDays"));
        Assert.Equal("Pending", Credit("MAN02", 5, "Comp_Status"));
        // Thirty days between credit and expiry matches CompensationValitityDays set by Settings.
        Assert.Equal(30, Credit("MAN01", 3, "ExpiryDate - c.CompensationDate"));

        site.Get(List);
        Assert.Contains("T11 weekly off", site.Text);
        Assert.Contains("T11 holiday", site.Text);
        // Searching by MAN02 must narrow the list to that employee's credit only.
        site.PostBack(List, null, new Dictionary<string, string> { [Body + "txtEmployeeId"] = "MAN02", ["__EVENTTARGET"] = Body + "btn_Search", ["__EVENTARGUMENT"] = "" });
        Assert.Contains("T11 holiday", site.Text);
        Assert.DoesNotContain("T11 weekly off", site.Text);

        // The delete link's postback target appears HTML-encoded, with &#39; for each quote.
        // Because the list is filtered to MAN02 at this point, the first delete button found
        // belongs to MAN02's credit.
        var delete = Regex.Match(site.Text, @"__doPostBack\(&#39;([^&]*btn_delete)&#39;").Groups[1].Value;
        // The search code is posted again so the delete is raised on the same filtered list.
        site.PostBack(List, null, new Dictionary<string, string> { [Body + "txtEmployeeId"] = "MAN02", ["__EVENTTARGET"] = delete, ["__EVENTARGUMENT"] = "" });
        Assert.Contains("Compoff Credit entry delete Successfully", Alerts(site.Text));
        // After the delete no credit row remains for MAN02's day, so the scalar is null.
        Assert.Null(Credit("MAN02", 5, "Compensation_Id"));
        Settings(0); // company 101's leave sanction back to its default
    }

    [PageFact(Add)]
    public void A_comp_off_credit_needs_enough_extra_hours_a_leave_policy_and_one_credit_a_day()
    {
        // Leave sanction 0 saves credits straight as Approved, which the next assertions rely on.
        Settings(0);
        Clear("MAN01", "MAN03");
        using var site = SignIn();
        Assert.Contains("COff credit application saved Successfully", Alerts(Save(site, "MAN01", Day(3), "T11 first")));
        Assert.Equal("Approved", Credit("MAN01", 3, "Comp_Status"));
        // A second credit for the same employee and day is refused with its own message.
        Assert.Contains("Compensation Entry is already applied", Save(site, "MAN01", Day(3), "T11 again"));
        // MAN03 has no leave policy for the leave type, so its credit is refused even with a valid
        // day.
        Assert.Contains("Leave Policy for leave type is not allocated", Save(site, "MAN03", Day(3), "T11 no policy"));
        // Two hours of OT on a working day stay below the half day, even when the page is told otherwise.
        Save(site, "MAN01", Day(4), "T11 short day", f => f[Body + "hdnDayCompStatus"] = "Half Day");
        // Only the first credit was saved: the duplicate, the one without a policy and the short
        // day with a forced Half Day status all left no row.
        Assert.Equal(1L, Db.Scalar("SELECT count(*) FROM TA_Tbl_CompensationEntry c JOIN TA_Tbl_Employee e ON e.Employee_Id = c.Employee_Id WHERE e.Employee_Code_Id IN ('MAN01', 'MAN03')"));
        // A company that does not let employees request comp-off refuses the credit.
        Db.Execute("UPDATE TA_Tbl_CompanyShiftSettings SET isRequestingforCompOff = 0 WHERE CompanyId = 101");
        // The earlier credit is removed so the refusal seen comes from the setting and not from
        // the one-credit-a-day rule.
        Clear("MAN01");
        Assert.Contains("Compensation Entry Request is not allowed", Save(site, "MAN01", Day(3), "T11 not allowed"));
        Assert.Null(Credit("MAN01", 3, "Compensation_Id"));
    }

    /// <summary>The postback target of the button of the list row that shows the text.</summary>
    [PageFact("Transactions/TA_UI_Transactions_ManualCompensationEntry_Edit.aspx")]
    public void A_credit_is_modified_and_viewed_but_one_taken_as_leave_is_neither_changed_nor_deleted()
    {
        Settings(0);
        Clear("MAN01", "MAN02");
        using var site = SignIn();
        // Leave sanction 0 makes both credits Approved. MAN02's credit is then marked as partly
        // taken as leave.
        Save(site, "MAN01", Day(3), "T11 to change");
        Save(site, "MAN02", Day(5), "T11 availed");
        // Each id is read from the database because the pages do not show it in a form these tests
        // parse.
        int id = Convert.ToInt32(Credit("MAN01", 3, "Compensation_Id")), availed = Convert.ToInt32(Credit("MAN02", 5, "Compensation_Id"));
        // Any non-zero Availed_Days marks the credit as used. The edit and delete attempts below
        // must both be refused for it.
        Db.Execute("UPDATE TA_Tbl_CompensationEntry SET Availed_Days = 0.5 WHERE Compensation_Id = $1", availed);

        site.Get(List);
        Assert.Contains("T11 to change", site.Text);
        site.PostBack(List, null, new Dictionary<string, string> { ["__EVENTTARGET"] = RowButton(site.Text, "T11 availed", "EditLinkButton"), ["__EVENTARGUMENT"] = "" });
        // Both the edit and the delete answer with the same mapped-with-leave alert.
        Assert.Contains("Comoff Entry is already Mapped with Leave", Alerts(site.Text));
        // The list is loaded again so the delete is posted from a fresh page.
        site.Get(List);
        site.PostBack(List, null, new Dictionary<string, string> { ["__EVENTTARGET"] = RowButton(site.Text, "T11 availed", "btn_delete"), ["__EVENTARGUMENT"] = "" });
        Assert.Contains("Comoff Entry is already Mapped with Leave", Alerts(site.Text));
        // The refused delete left MAN02's credit in place.
        Assert.NotNull(Credit("MAN02", 5, "Compensation_Id"));

        // The edit page is addressed by the credit's id in CoffId.
        var page = "Transactions/TA_UI_Transactions_ManualCompensationEntry_Edit.aspx?CoffId=" + id;
        site.Get(page);
        Assert.Contains("T11 to change", site.Text);
        // A fresh day look-up supplies the hidden values the edit page needs. Only the top level
        // id, extra minutes and day comp-off status (parts 9 to 11) are posted with the new
        // reason.
        var p = site.Ajax($"Transactions/EmployeeNameForCompensationEntry.aspx?Type=date&LevelId=0&EmpId=MAN01&EmpDate={Uri.EscapeDataString(Day(3))}").Split(',');
        site.PostBack(page, null, new Dictionary<string, string>
        {
            [Body + "txtFromDate"] = Day(3), [Body + "txtReason"] = "T11 changed", [Body + "hdfTopLevelID"] = p[9], [Body + "hdfExtraMins"] = p[10],
            [Body + "hdnDayCompStatus"] = p[11], ["__EVENTTARGET"] = Body + "btnAdd", ["__EVENTARGUMENT"] = "",
        });
        Assert.Contains("COff credit application saved Successfully", Alerts(site.Text));
        // The changed reason is read straight from the row, proving the save reached the database
        // and not only the page.
        Assert.Equal("T11 changed", Db.Scalar("SELECT Reason FROM TA_Tbl_CompensationEntry WHERE Compensation_Id = $1", id));

        // The view page shows the new reason and the day's type, Weekly Off, for the same id.
        site.Get("Transactions/TA_UI_Transactions_ManualCompensationEntry_View.aspx?CoffId=" + id);
        Assert.Contains("T11 changed", site.Text);
        Assert.Contains("Weekly Off", site.Text);
    }

    const string Encash = "Transactions/TA_UI_Transaction_Encashment.aspx", EncashAdd = "Transactions/TA_UI_Transaction_EncashmentAdd.aspx";

    /// <summary>
    /// A successful save answers with a script sending the browser back to the encashment list. The
    /// tests look for this text to tell a save from a refusal.
    /// </summary>
    const string Saved = "location.replace('TA_UI_Transaction_Encashment.aspx')";

    /// <summary>
    /// Convert.ToInt32 turns a null scalar into 0, so a missing employee or leave type gives id 0
    /// rather than an exception.
    /// </summary>
    static int Id(string sql, params object[] args) => Convert.ToInt32(Db.Scalar(sql, args));

    /// <summary>MANE1's earned leave: balance restored to 10 days of quota, 1.5 taken and 1 waiting, no encashment.</summary>
    static (int emp, int type) EncashmentStart()
    {
        // Both ids are looked up by code and name, so the tests do not depend on the numeric keys
        // the seed rows got.
        int emp = Id("SELECT Employee_Id FROM TA_Tbl_Employee WHERE Employee_Code_Id = 'MANE1'"), type = Id("SELECT LeaveType_Id FROM TA_Tbl_LeaveType WHERE LeaveType = 'MAN Earned'");
        // Removing MANE1's encashments first means every test starts with no days encashed.
        Db.Execute("DELETE FROM TA_Tbl_Encashment WHERE Employee_Id = $1", emp);
        // The update has no leave type filter, so every year-closure row of MANE1 is set to 10
        // days.
        Db.Execute("UPDATE TA_Tbl_YearClosure SET No_Of_Days = 10 WHERE Employee_Id = $1", emp);
        return (emp, type);
    }

    /// <summary>The add page as the employee fills it: the leave type chosen (its remaining days fetched by the page's script), days and reason.</summary>
    static string Apply(SiteClient site, int emp, int type, string days, string reason)
    {
        // The add page is loaded before its postback, as a browser would.
        site.Get(EncashAdd);
        // The remaining days come back as XML. The regex takes the text of RemainingNoOfLeaves up
        // to the next tag, or "" when the element is missing.
        var xml = site.Ajax($"Transactions/AjaxRemainingNoOfEncashmentDays.aspx?EmpId={emp}&leaveTypeId={type}");
        var left = Regex.Match(xml, "<RemainingNoOfLeaves>([^<]*)<").Groups[1].Value;
        // The leave type goes in both the dropdown and its hidden field, and the remaining days in
        // both the hidden field and the text box, as the page's script would fill them.
        return site.PostBack(EncashAdd, null, new Dictionary<string, string>
        {
            [Body + "ddl_Leavetype"] = type.ToString(), [Body + "hdnLeaveTypeId"] = type.ToString(), [Body + "hdnRemainingNoOfDays"] = left,
            [Body + "txt_RemainingNoOfDays"] = left, [Body + "txt_Numberofdays"] = days, [Body + "txtReason"] = reason,
            ["__EVENTTARGET"] = Body + "btn_Save", ["__EVENTARGUMENT"] = "",
        });
    }

    [PageFact(Encash)]
    public void T23_Leave_is_encashed_from_the_balance_listed_and_modified()
    {
        var (emp, type) = EncashmentStart();
        using var site = SignIn("MANE1", "emp@1001");
        site.Get(Encash);
        site.PostBack(Encash, null, new Dictionary<string, string> { ["__EVENTTARGET"] = Body + "btn_Add", ["__EVENTARGUMENT"] = "" });
        Assert.EndsWith("/" + EncashAdd, site.Url);
        // The add page offers MAN Earned but not MAN Sick, so only encashable leave types are
        // listed.
        Assert.Contains("MAN Earned", site.Text);
        Assert.DoesNotContain("MAN Sick", site.Text);
        // 7.5 is the 10 days of quota less the 1.5 taken and the 1 waiting set in EncashmentStart.
        Assert.Contains("<RemainingNoOfLeaves>7.5", site.Ajax($"Transactions/AjaxRemainingNoOfEncashmentDays.aspx?EmpId={emp}&leaveTypeId={type}"));

        Assert.Contains(Saved, Apply(site, emp, type, "3", "T23 first"));
        Assert.Contains(Saved, Apply(site, emp, type, "2.5", "T23 second"));
        // An empty number of days is refused, so no redirect script comes back.
        Assert.DoesNotContain(Saved, Apply(site, emp, type, "", "T23 empty"));
        // 10 - 3 - 2.5 = 4.5: each saved encashment is taken off the stored balance at once.
        Assert.Equal(4.5m, Db.Scalar("SELECT No_Of_Days FROM TA_Tbl_YearClosure WHERE Employee_Id = $1 AND LeaveType_Id = $2", emp, type));
        // string_agg is ordered by days so the text compared does not depend on insert order.
        Assert.Equal("2.5,3.0", Db.Scalar("SELECT string_agg(NumberOfDays::text, ',' ORDER BY NumberOfDays) FROM TA_Tbl_Encashment WHERE Employee_Id = $1", emp));

        site.Get(Encash);
        Assert.Contains("T23 first", site.Text);
        Assert.Contains("T23 second", site.Text);
        // Modify the first: 3 days become 1; 2 days go back to the balance.
        var modify = System.Net.WebUtility.HtmlDecode(Regex.Match(site.Text, @"href='(TA_UI_Transaction_EncashmentModify.aspx\?[^']*T23\+first[^']*)'").Groups[1].Value);
        // An empty match would mean the row or link was not found; asserting it here stops the
        // test before a Get of a bare path.
        Assert.NotEqual("", modify);
        site.Get("Transactions/" + modify);
        Assert.Contains("MAN Earned", site.Text);
        site.PostBack("Transactions/" + modify, null, new Dictionary<string, string>
            { [Body + "txt_Numberofdays"] = "1", ["__EVENTTARGET"] = Body + "btn_Save", ["__EVENTARGUMENT"] = "" });
        Assert.Contains(Saved, site.Text);
        // Lowering 3 days to 1 returns 2 days: 4.5 + 2 = 6.5.
        Assert.Equal(6.5m, Db.Scalar("SELECT No_Of_Days FROM TA_Tbl_YearClosure WHERE Employee_Id = $1 AND LeaveType_Id = $2", emp, type));
        // The modified encashment now stores 1 day.
        Assert.Equal(1.0m, Db.Scalar("SELECT NumberOfDays FROM TA_Tbl_Encashment WHERE Employee_Id = $1 AND Reason = 'T23 first'", emp));
    }

    /// <summary>MANE1 searches the list with no filter (refused), then by another employee's code: his own encashment is no longer listed.</summary>
    [PageFact(Encash)]
    public void T23_A_search_after_an_empty_one_lists_what_it_finds()
    {
        var (emp, type) = EncashmentStart();
        using var site = SignIn("MANE1", "emp@1001");
        // One day is encashed so the list has an entry of MANE1's to look for.
        Assert.Contains(Saved, Apply(site, emp, type, "1", "T23 listed"));
        site.Get(Encash);
        Assert.Contains("T23 listed", site.Text);
        var search = new Dictionary<string, string> { ["__EVENTTARGET"] = Body + "btn_Search", ["__EVENTARGUMENT"] = "" };
        // With no filter field posted, the search answers only with the Fill details alert.
        Assert.Equal("Fill details", AlertTexts(site.PostBack(Encash, null, search)));
        // The same dictionary is posted again with only the employee code added, so the two
        // searches differ in that field alone.
        search[Body + "txtEmployeeId"] = "T2E01";
        Assert.DoesNotContain("T23 listed", site.PostBack(Encash, null, search));
    }

    /// <summary>MANE1 and the admin both open the modify page of one encashment; each saves: the second save counts from the days the first stored.</summary>
    [PageFact("Transactions/TA_UI_Transaction_EncashmentModify.aspx")]
    public void T23_A_modify_counts_from_the_days_stored_when_the_page_was_saved()
    {
        var (emp, type) = EncashmentStart();
        using var site = SignIn("MANE1", "emp@1001");
        // The admin signs in on a separate client, so the two sessions open and save the page
        // independently.
        using var admin = SignIn("admin", "admin@123");
        Assert.Contains(Saved, Apply(site, emp, type, "3", "T23 both"));
        site.Get(Encash);
        // The link is found on the list MANE1 sees, with the same T23+both match and decoding as
        // in the listing test.
        var modify = "Transactions/" + System.Net.WebUtility.HtmlDecode(Regex.Match(site.Text, @"href='(TA_UI_Transaction_EncashmentModify.aspx\?[^']*T23\+both[^']*)'").Groups[1].Value);
        // Both clients load the modify page before either saves, so the admin's page still shows 3
        // days when it is posted.
        site.Get(modify);
        admin.Get(modify);
        // 3 days become 1 (2 go back), then 2 (1 more is taken): 10 - 2 = 8 days left.
        site.PostBack(modify, null, new Dictionary<string, string> { [Body + "txt_Numberofdays"] = "1", ["__EVENTTARGET"] = Body + "btn_Save", ["__EVENTARGUMENT"] = "" });
        Assert.Contains(Saved, site.Text);
        // The admin's save comes after MANE1's has already stored 1 day.
        admin.PostBack(modify, null, new Dictionary<string, string> { [Body + "txt_Numberofdays"] = "2", ["__EVENTTARGET"] = Body + "btn_Save", ["__EVENTARGUMENT"] = "" });
        Assert.Contains(Saved, admin.Text);
        Assert.Equal(2.0m, Db.Scalar("SELECT NumberOfDays FROM TA_Tbl_Encashment WHERE Employee_Id = $1 AND Reason = 'T23 both'", emp));
        // After the first save the balance is 10 - 3 + 2 = 9. Counting from the stored 1 day takes
        // one more (9 - 1 = 8), while counting from the 3 days the admin's page showed would
        // return one (9 + 1 = 10); 8 shows the former.
        Assert.Equal(8m, Db.Scalar("SELECT No_Of_Days FROM TA_Tbl_YearClosure WHERE Employee_Id = $1 AND LeaveType_Id = $2", emp, type));
    }

    [PageFact(EncashAdd)]
    public void An_encashment_cannot_take_more_than_the_balance_less_leave_taken_and_waiting()
    {
        var (emp, type) = EncashmentStart();
        using var site = SignIn("MANE1", "emp@1001");
        // 10 days of quota, 1.5 taken, 1 waiting: 7.5 left; 8 is refused, 7.5 taken, then nothing is left.
        Assert.Contains("Number of Days Applied  should be less than remaining number of days", Apply(site, emp, type, "8", "T23 too many"));
        // The refused request left no encashment row.
        Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM TA_Tbl_Encashment WHERE Employee_Id = $1", emp));
        Assert.Contains(Saved, Apply(site, emp, type, "7.5", "T23 all"));
        // After 7.5 of the 7.5 days are encashed, the look-up reports 0 remaining.
        Assert.Contains("<RemainingNoOfLeaves>0", site.Ajax($"Transactions/AjaxRemainingNoOfEncashmentDays.aspx?EmpId={emp}&leaveTypeId={type}"));
        // A page told there are days left still cannot take them: the balance is checked again.
        site.Get(EncashAdd);
        // The post claims 5 remaining days in the hidden field and omits the remaining days text
        // box. The server must still refuse it from the stored balance.
        site.PostBack(EncashAdd, null, new Dictionary<string, string>
        {
            [Body + "ddl_Leavetype"] = type.ToString(), [Body + "hdnLeaveTypeId"] = type.ToString(), [Body + "hdnRemainingNoOfDays"] = "5",
            [Body + "txt_Numberofdays"] = "1", [Body + "txtReason"] = "T23 forged", ["__EVENTTARGET"] = Body + "btn_Save", ["__EVENTARGUMENT"] = "",
        });
        // Still only the 7.5-day encashment exists, so the 1 day posted was not saved.
        Assert.Equal(1L, Db.Scalar("SELECT count(*) FROM TA_Tbl_Encashment WHERE Employee_Id = $1", emp));
        // 10 - 7.5 = 2.5: the stored balance was not reduced further by the refused post.
        Assert.Equal(2.5m, Db.Scalar("SELECT No_Of_Days FROM TA_Tbl_YearClosure WHERE Employee_Id = $1 AND LeaveType_Id = $2", emp, type));
    }

    /// <summary>Another employee (T2E01, of the Employee group too) asks the remaining days of MANE1's earned leave: the page answers Fail.</summary>
    [PageFact("Transactions/AjaxRemainingNoOfEncashmentDays.aspx")]
    public void An_employee_is_not_told_another_employees_remaining_days()
    {
        var (emp, type) = EncashmentStart();
        using var site = SignIn("T2E01", "emp@1001");
        // The look-up answers the bare text Fail, not XML, when asked about another employee's
        // leave.
        Assert.Equal("Fail", site.Ajax($"Transactions/AjaxRemainingNoOfEncashmentDays.aspx?EmpId={emp}&leaveTypeId={type}"));
    }

    /// <summary>Another employee (T2E01, of the Employee group too) saves the add page with MANE1's id in its employee field: nothing of MANE1's balance is encashed.</summary>
    [PageFact(EncashAdd)]
    public void An_employee_does_not_encash_another_employees_leave()
    {
        var (emp, type) = EncashmentStart();
        using var site = SignIn("T2E01", "emp@1001");
        site.Get(EncashAdd);
        // The post names MANE1 in hdnEmployeeId while the session belongs to T2E01. No dropdown
        // value is sent, only the hidden leave type id.
        site.PostBack(EncashAdd, null, new Dictionary<string, string>
        {
            [Body + "hdnEmployeeId"] = emp.ToString(), [Body + "hdnLeaveTypeId"] = type.ToString(), [Body + "hdnRemainingNoOfDays"] = "7.5",
            [Body + "txt_Numberofdays"] = "1", [Body + "txtReason"] = "T23 not mine", ["__EVENTTARGET"] = Body + "btn_Save", ["__EVENTARGUMENT"] = "",
        });
        // No encashment row exists for MANE1 and its balance is still 10, so the request did not
        // reach MANE1's leave.
        Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM TA_Tbl_Encashment WHERE Employee_Id = $1", emp));
        Assert.Equal(10m, Db.Scalar("SELECT No_Of_Days FROM TA_Tbl_YearClosure WHERE Employee_Id = $1 AND LeaveType_Id = $2", emp, type));
    }

    const string Bonus = "Transactions/TA_UI_Transactions_BonusLeaveAllocation.aspx";

    /// <summary>The allocation page of company 101 showing the Bonusman employees (MANB1, MANB2), or those named as given.</summary>
    static List<string> ViewBonus(SiteClient site, string name = "Bonusman")
    {
        // This Get comes before the allocation page is loaded, so the company is chosen when the
        // page builds its grid.
        site.Get("Masters/EmployeeRemote.aspx?ID=101"); // the level picker's choice of company 101
        site.Get(Bonus);
        // The name filter is posted with View. The grid rows come back with one quota text box
        // each.
        site.PostBack(Bonus, null, new Dictionary<string, string> { [Body + "txtEmployeeName"] = name, ["__EVENTTARGET"] = Body + "btn_View", ["__EVENTARGUMENT"] = "" });
        // The names of the quota boxes are returned in page order. SaveBonus writes into the first
        // two, so the filter must list at least two rows or indexing throws.
        return Regex.Matches(site.Text, @"name=""([^""]*txt_BonusLeaveQuota)""").Select(m => m.Groups[1].Value).ToList();
    }

    /// <summary>
    /// Only the two quota boxes are posted with Save, filled with the values given; an empty string
    /// leaves a box blank.
    /// </summary>
    static string SaveBonus(SiteClient site, List<string> quotas, string first, string second) => site.PostBack(Bonus, null, new Dictionary<string, string>
        { [quotas[0]] = first, [quotas[1]] = second, ["__EVENTTARGET"] = Body + "btn_Save", ["__EVENTARGUMENT"] = "" });

    /// <summary>
    /// The quota is read through the employee code. The result is null until a bonus leave row
    /// exists for that employee.
    /// </summary>
    static object Quota(string code) => Db.Scalar("SELECT b.BonusLeaveQuota FROM TA_Tbl_BonusLeave b JOIN TA_Tbl_Employee e ON e.Employee_Id = b.Employee_Id WHERE e.Employee_Code_Id = $1", code);

    [PageFact(Bonus)]
    public void T24_Bonus_leave_is_allocated_to_filtered_employees_against_the_leave_taken()
    {
        // MANB bonus rows are deleted so the first save creates them anew.
        Db.Execute("DELETE FROM TA_Tbl_BonusLeave b USING TA_Tbl_Employee e WHERE e.Employee_Id = b.Employee_Id AND e.Employee_Code_Id LIKE 'MANB%'");
        // MANB1's processed days are marked processed, so the later count of zero proves the save
        // reset them.
        Db.Execute("UPDATE TA_Tbl_ProcessedData SET IsProcessed = 1 WHERE Employee_Code_Id = 'MANB1'");
        using var site = SignIn();
        // The list page must link to the allocation page, and the approval page must open with
        // status 200.
        site.Get("Transactions/TA_UI_Transactions_BonusLeaveList.aspx");
        Assert.Contains("TA_UI_Transactions_BonusLeaveAllocation.aspx", site.Text);
        site.Get("Transactions/TA_UI_Transactions_BonusLeaveApproval.aspx");
        Assert.Equal(System.Net.HttpStatusCode.OK, site.Status);

        var quotas = ViewBonus(site);
        // The filter returns exactly the two Bonusman rows and no other employee.
        Assert.Equal(2, quotas.Count);
        Assert.Contains("Ada Bonusman", site.Text);
        Assert.DoesNotContain("Mia Compton", site.Text);
        // One quota left empty refuses the whole save, so neither employee gets a row.
        Assert.Contains("alert('Fill bonus number of leave order')", Alerts(SaveBonus(site, quotas, "5", "")));
        Assert.Null(Quota("MANB1"));
        // With both quotas filled, the save stores 5 for MANB1 and 3 for MANB2.
        Assert.Contains("alert('Bonus Leave has been successfully allocated')", Alerts(SaveBonus(site, quotas, "5", "3")));
        Assert.Equal(5, Quota("MANB1"));
        Assert.Equal(3, Quota("MANB2"));
        // The new quota sends MANB1's processed days of the year back for processing.
        Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM TA_Tbl_ProcessedData WHERE Employee_Code_Id = 'MANB1' AND IsProcessed = 1"));

        // MANB1 has taken 2 days: 3 are available, and a quota of 1 is refused.
        quotas = ViewBonus(site);
        // Whitespace before each tag is removed so the row, which the regex reads without
        // Singleline, becomes one line. The pattern then needs taken 2 followed by available 3 in
        // MANB1's row, without crossing a </tr>.
        Assert.Matches(@"Ada Bonusman(?:(?!</tr>).)*>2</span>\s*</td><td>3</td>", Regex.Replace(site.Text, @"\s+<", "<"));
        // A quota of 1 below the 2 days taken is refused, and MANB1 keeps its quota of 5.
        Assert.Contains("alert('Bonus Leave Quota should not be less than Bonus Leave Taken')", Alerts(SaveBonus(site, quotas, "1", "3")));
        Assert.Equal(5, Quota("MANB1"));
    }

    /// <summary>The quota box of the employee's (code) row on the grid page shown, or "".</summary>
    static string QuotaBox(string html, string code) =>
        Regex.Match(html, @">" + code + @"</span>(?:(?!</tr>).)*?name=""([^""]*txt_BonusLeaveQuota)""", RegexOptions.Singleline).Groups[1].Value;

    [PageFact(Bonus)]
    public void T24_Bonus_leave_quotas_typed_on_another_grid_page_are_checked_before_any_is_saved()
    {
        Db.Execute("DELETE FROM TA_Tbl_BonusLeave b USING TA_Tbl_Employee e WHERE e.Employee_Id = b.Employee_Id AND e.Employee_Code_Id LIKE 'MANB%'");
        // The cross join gives MANB1 a quota of 2 for each active year setting row, so its 2 days
        // taken leave it at the limit.
        Db.Execute("INSERT INTO TA_Tbl_BonusLeave (YearSettings_Id, Employee_Id, BonusLeaveQuota) SELECT y.YearSettings_Id, e.Employee_Id, 2 " +
            "FROM TA_Tbl_YearSettings y, TA_Tbl_Employee e WHERE y.IsActive = 1 AND e.Employee_Code_Id = 'MANB1'");
        using var site = SignIn();
        // The total count of bonus rows before any save is compared after each refused one.
        var saved = Db.Scalar("SELECT count(*) FROM TA_Tbl_BonusLeave");
        // MANB1 has taken 2 days of its quota of 2; each bad quota is typed on its row's grid page, the
        // grid is moved to the other page (company 101 has more than 50 employees) and Save is pressed.
        foreach (var (code, quota, alert) in new[] { ("MANB1", "1", "alert('Bonus Leave Quota should not be less than Bonus Leave Taken')"),
                                                      ("MANB2", "400", "alert('Over Time On Holidays should be within range')") })
        {
            // An empty name lists every employee of company 101, enough to need a second grid
            // page.
            ViewBonus(site, "");
            Assert.Contains("Page$2", site.Text);
            int page = 1;
            // If the employee's quota box is not on page 1, the grid is moved to page 2 first.
            if (QuotaBox(site.Text, code) == "")
            {
                page = 2;
                site.PostBack(Bonus, null, new Dictionary<string, string> { ["__EVENTTARGET"] = Body + "gvEmpBonusLeave", ["__EVENTARGUMENT"] = "Page$2" });
            }
            // The quota is typed and the grid is paged to the other page (3 - page: 1 goes to 2, 2
            // to 1) in the same postback. The typed value must be kept by the page after its row
            // leaves the screen.
            site.PostBack(Bonus, null, new Dictionary<string, string>
                { [QuotaBox(site.Text, code)] = quota, ["__EVENTTARGET"] = Body + "gvEmpBonusLeave", ["__EVENTARGUMENT"] = "Page$" + (3 - page) });
            // The empty result proves the row is no longer shown when Save is pressed.
            Assert.Equal("", QuotaBox(site.Text, code));
            // Save must still find the bad quota on the hidden page and answer with its alert.
            Assert.Contains(alert, Alerts(site.PostBack(Bonus, null, new Dictionary<string, string> { ["__EVENTTARGET"] = Body + "btn_Save", ["__EVENTARGUMENT"] = "" })));
            // Nothing was saved, and MANB1 keeps its quota of 2.
            Assert.Equal(saved, Db.Scalar("SELECT count(*) FROM TA_Tbl_BonusLeave"));
            Assert.Equal(2, Quota("MANB1"));
        }
    }

    [PageFact(Bonus)]
    public void T24_Bonus_leave_finds_an_employee_whose_name_has_an_apostrophe()
    {
        // The SQL literal doubles the apostrophe. The finally block restores the name even when an
        // assertion fails, so later tests still find it.
        Db.Execute("UPDATE TA_Tbl_Employee SET Employee_LastName = 'O''Bonusman' WHERE Employee_Code_Id = 'MANB2'");
        try
        {
            using var site = SignIn();
            // Exactly one row matches the full name with its apostrophe, and it is MANB2's.
            Assert.Single(ViewBonus(site, "Ben O'Bonusman"));
            Assert.Contains(">MANB2</span>", site.Text);
        }
        finally
        {
            Db.Execute("UPDATE TA_Tbl_Employee SET Employee_LastName = 'Bonusman' WHERE Employee_Code_Id = 'MANB2'");
        }
    }

    const string OT = "Transactions/TA_UI_Transactions_OverTimeSanction.aspx";
    /// <summary>
    /// A property, so Day is evaluated afresh at each use. The pop-up lists pending OT and comp-off
    /// sanctions of employees named Overtimer over the ten days up to today.
    /// </summary>
    static string OTPopup => $"Transactions/PopUp_EmployeeOTCompOffSanction.aspx?EmpId=&EmpName=Overtimer&EmpCategory=0&EmpType=0&FromDate={Uri.EscapeDataString(Day(10))}&ToDate={Uri.EscapeDataString(Day(0))}&SanctionType=OTCompOff&SwipeCard=&Status=Pending";

    /// <summary>MANO1/MANO2's processed days back to pending OT with nothing sanctioned, and company 101's comp-off settings.</summary>
    static void OTStart()
    {
        // Settings also turns comp-off requests back on and sets leave sanction 0, so credits made
        // by sanctioning are saved as Approved.
        Settings(0);
        // Every MANO processed day is set back to pending with no sanctioned hours, so each test
        // sees the same three rows.
        Db.Execute("UPDATE TA_Tbl_ProcessedData SET OverTimeStatus = 'Pending', ActHrsOT = NULL, ActOffOT = NULL, ActHolOT = NULL WHERE Employee_Code_Id LIKE 'MANO%'");
        Clear("MANO1", "MANO2");
    }

    /// <summary>The grid rows of the pop-up (name prefixes), in order: MANO1 weekly off, MANO1 working day, MANO2 holiday.</summary>
    static List<string> OTRows(SiteClient site) =>
        Regex.Matches(site.Text, @"name=""([^""]*)\$chkChecked""").Select(m => m.Groups[1].Value).ToList();

    /// <summary>
    /// The event target and argument are written into the dictionary passed in, which callers
    /// create inline. A grid command such as Sort$..., Edit$0 or Update$0 goes in argument, with
    /// the grid as target.
    /// </summary>
    static string OTPost(SiteClient site, string target, Dictionary<string, string> fields, string argument = "")
    {
        fields["__EVENTTARGET"] = target;
        fields["__EVENTARGUMENT"] = argument;
        return site.PostBack(OTPopup, null, fields);
    }

    /// <summary>
    /// The column name is put into the SQL, so any column of the processed day can be read. Date is
    /// cast to a date so a time part cannot stop the match.
    /// </summary>
    static object OTDay(string code, int daysAgo, string column) =>
        Db.Scalar($"SELECT {column} FROM TA_Tbl_ProcessedData WHERE Employee_Code_Id = $1 AND Date::date = current_date - $2", code, daysAgo);

    [PageFact(OT)]
    public void T12_The_OT_days_are_exported_in_their_columns()
    {
        OTStart();
        using var site = SignIn();
        // Company 101 is chosen before the export page is loaded.
        site.Get("Masters/EmployeeRemote.aspx?ID=101");
        string Export(string name)
        {
            // Each export loads the page afresh before posting the filter and the export link.
            site.Get(OT);
            return site.PostBack(OT, null, new Dictionary<string, string> { [Body + "txtEmployeeName"] = name, [Body + "txtFromDate"] = Day(10),
                [Body + "txtToDate"] = Day(0), ["__EVENTTARGET"] = Body + "lnkbtnExport", ["__EVENTARGUMENT"] = "" });
        }
        Export("Nobody");
        // With no matching record the client stays on the sanction page instead of being sent to
        // the export.
        Assert.EndsWith("/" + OT, site.Url); // no record: no export
        Export("Overtimer");
        Assert.EndsWith("/Reports/Excel_Export.aspx", site.Url);
        // The response is read as a zip archive, the container of an xlsx workbook.
        using var zip = new System.IO.Compression.ZipArchive(new MemoryStream(site.Response.Content.ReadAsByteArrayAsync().Result));
        // All parts under xl/ are joined, so values and headings are searched whatever part of the
        // workbook holds them.
        var sheet = string.Concat(zip.Entries.Where(z => z.FullName.StartsWith("xl/")).Select(z => new StreamReader(z.Open()).ReadToEnd()));
        // The headings come before the rows in this order, with MANO1's 09:00 and MANO2's 05:00
        // after their codes.
        Assert.Matches("(?s)>Sl.No.<.*>Employee ID<.*>ActOffOT<.*>MANO1<.*>09:00<.*>MANO2<.*>05:00<", sheet);
        Assert.Matches("(?s)>Hours OT<.*>Weekly Off OT<.*>Holiday OT<", sheet);
        Assert.DoesNotContain("SPEC_NormOT1", sheet); // the company's shifts have no special OT
        // The <c elements of each <row are counted to compare the rows' widths.
        var cells = Regex.Matches(sheet, "<row.*?</row>").Select(r => Regex.Matches(r.Value, "<c ").Count).ToList();
        Assert.Equal(new[] { 20, 20, 20, 20 }, cells); // the heading and the three days, column under column
    }

    [PageFact(OT)]
    public void T12_Overtime_is_sanctioned_as_paid_OT_or_as_comp_off_or_rejected()
    {
        OTStart();
        using var site = SignIn();
        // The page loaded here is checked for the level filter and for a link to the pop-up.
        Assert.Contains("id=\"divOrgLevels\"", site.Get(OT)); // the level filter, whose choice the pop-ups read
        Assert.Contains("PopUp_EmployeeOTCompOffSanction.aspx", site.Text);
        site.Get("Masters/TA_UI_Master_getOrg.aspx?level=101"); // the filter's choice of company 101
        site.Get(OTPopup);
        var rows = OTRows(site);
        // Exactly three pending days are listed for the Overtimer employees.
        Assert.Equal(3, rows.Count);
        Assert.Contains("Otto Overtimer", site.Text);
        // Approve with no row checked is refused with an alert.
        Assert.Contains("Please Select any one record.", Alerts(OTPost(site, "btn_Approved", new())));
        // Sorted by employee, descending: the edit clicked on the first row opens MANO2's day.
        OTPost(site, "grv_EmployeeOverTimeDetails", new(), "Sort$Employee_Code_Id");
        // The same sort is posted twice on the employee code column.
        OTPost(site, "grv_EmployeeOverTimeDetails", new(), "Sort$Employee_Code_Id");
        // After the two sorts, editing row 0 opens a row with MANO2's code and an hours text box.
        Assert.Matches("(?s)MANO2((?!</tr>).)*txtHoursOT", OTPost(site, "grv_EmployeeOverTimeDetails", new(), "Edit$0"));
        // Reloading the pop-up leaves edit mode. The row prefixes read earlier are used again
        // below, so the reload must list the rows as they were read.
        site.Get(OTPopup);

        // The weekly off as comp-off only, the working day as paid OT.
        Assert.Contains("alert('Saved Successfully')", Alerts(OTPost(site, "btn_Approved", new()
        {
            [rows[0] + "$chkChecked"] = "on", [rows[0] + "$chkCompOffSelection"] = "on",
            [rows[1] + "$chkChecked"] = "on", [rows[1] + "$chkOTSelection"] = "on",
        })));
        // The day given comp-off alone is Approved with ActOffOT 00:00 and a credit of one day.
        // The day given paid OT alone is Approved with no credit.
        Assert.Equal("Approved", OTDay("MANO1", 3, "OverTimeStatus"));
        Assert.Equal("00:00", OTDay("MANO1", 3, "ActOffOT"));
        Assert.Equal(1.0m, Credit("MANO1", 3, "CompOffDays"));
        Assert.Equal("Approved", OTDay("MANO1", 2, "OverTimeStatus"));
        Assert.Null(Credit("MANO1", 2, "Compensation_Id"));

        // After approval only MANO2's holiday stays pending, so a single row is listed.
        site.Get(OTPopup);
        rows = OTRows(site);
        Assert.Single(rows);
        OTPost(site, "btn_Reject", new() { [rows[0] + "$chkChecked"] = "on", [rows[0] + "$chkOTSelection"] = "on" });
        Assert.Equal("Rejected", OTDay("MANO2", 4, "OverTimeStatus"));
        // Rejecting MANO2's day creates no comp-off credit.
        Assert.Null(Credit("MANO2", 4, "Compensation_Id"));
        // The OT-only pop-up lists nothing here: with rows it needs the licence's package id and leaves for the dashboard.
        Db.Execute("UPDATE TA_Tbl_ApprovalSettings SET OTApproval = 1 WHERE CompanyId = 101");
        string otOnly(string name) => $"Transactions/PopUp_EmployeeOTSanction.aspx?EmpId=&EmpName={name}&EmpCategory=0&EmpType=0&FromDate={Uri.EscapeDataString(Day(10))}&ToDate={Uri.EscapeDataString(Day(0))}&SanctionType=OverTime&SwipeCard=&Status=All";
        // An employee name nobody has gives the no-records text.
        site.Get(otOnly("Nobody"));
        Assert.Contains("Norecordsfound", site.Text);
        site.Get(otOnly("Overtimer"));
        Assert.Contains("DashBoard.aspx", site.Url);
    }

    [PageFact("Transactions/PopUp_EmployeeOTCompOffSanction.aspx")]
    public void Sanctioned_hours_cannot_exceed_the_OT_worked_and_decide_the_comp_off_credit()
    {
        OTStart();
        using var site = SignIn();
        site.Get("Masters/EmployeeRemote.aspx?ID=101");
        site.Get(OTPopup);
        // The weekly off's 9 hours: 10 are refused, 5 are kept.
        OTPost(site, "grv_EmployeeOverTimeDetails", new(), "Edit$0");
        // The hours box's full name is taken from the edit row so it can be posted.
        var hours = Regex.Match(site.Text, @"name=""([^""]*txtHoursOT)""").Groups[1].Value;
        Assert.NotEqual("", hours);
        // 10:00 is above the 9 hours worked, so the update is refused with the ActualOTHours alert
        // and ActOffOT stays null.
        Assert.Contains("alert('ActualOTHours')", Alerts(OTPost(site, "grv_EmployeeOverTimeDetails", new() { [hours] = "10:00" }, "Update$0")));
        Assert.Null(OTDay("MANO1", 3, "ActOffOT"));
        // A bare 5 without minutes is refused as badly formed hours, before any range check.
        Assert.Contains("alert('Hours incorrect')", Alerts(OTPost(site, "grv_EmployeeOverTimeDetails", new() { [hours] = "5" }, "Update$0")));
        OTPost(site, "grv_EmployeeOverTimeDetails", new() { [hours] = "05:00" }, "Update$0");
        Assert.Equal("05:00", OTDay("MANO1", 3, "ActOffOT"));

        // 5 sanctioned hours reach the half day (4 h) but not the full day (8 h): half a day of comp-off, paid OT kept too.
        var rows = OTRows(site);
        // Comp-off and paid OT are both selected on the same row.
        OTPost(site, "btn_Approved", new() { [rows[0] + "$chkChecked"] = "on", [rows[0] + "$chkCompOffSelection"] = "on", [rows[0] + "$chkOTSelection"] = "on" });
        // 5 h is at least the 4 h half day but below the 8 h full day, so the credit is 0.5.
        // Unlike the comp-off-only approval, the 05:00 sanctioned stays in ActOffOT.
        Assert.Equal(0.5m, Credit("MANO1", 3, "CompOffDays"));
        Assert.Equal("05:00", OTDay("MANO1", 3, "ActOffOT"));
        // An approved day is not sanctioned twice.
        Db.Scalar("SELECT TA_SP_UpdateEmployeeCompOffOTStatus($1)::text", $"<NewDataSet><ColumnValues><Process_Rec_ID>{OTDay("MANO1", 3, "ProcessedData_Id")}</Process_Rec_ID><OTChecked>false</OTChecked><CompOffChecked>true</CompOffChecked><Status>Approved</Status><IsUpdated>U</IsUpdated></ColumnValues></NewDataSet>");
        // Still one credit for MANO1 and unchanged sanctioned hours.
        Assert.Equal(1L, Db.Scalar("SELECT count(*) FROM TA_Tbl_CompensationEntry c JOIN TA_Tbl_Employee e ON e.Employee_Id = c.Employee_Id WHERE e.Employee_Code_Id = 'MANO1'"));
        Assert.Equal("05:00", OTDay("MANO1", 3, "ActOffOT"));
    }

    [PageFact(OT)]
    public void Sanctioned_OT_hours_are_imported_from_a_file_only_when_every_row_is_valid()
    {
        OTStart();
        using var site = SignIn();
        // The header names the columns in the order the import expects; Row fills them in the same
        // order.
        string head = "Sl.no,Employee_Code_Id,Employee_FirstName,LevelName,date,HrsOT,ActHrsOT,OffOT,ActOffOT,HolOT,ActHolOT,SPEC_NormOT1,Modified_Spec_NormOTHrs1,SPEC_NormOT2,Modified_Spec_NormOTHrs2,SPEC_OffOT1,Modified_Spec_OffOTHrs1,SPEC_OffOT2,Modified_Spec_OffOTHrs2,SPEC_HOLOT1,Modified_Spec_HolOTHrs1,SPEC_HOLOT2,Modified_Spec_HolOTHrs2,OverTimeStatus";
        // act, off and hol fill ActHrsOT, ActOffOT and ActHolOT; every special OT column is 00:00
        // and the status is Approved.
        string Row(int n, string code, int daysAgo, string act, string off, string hol) =>
            $"{n},{code},x,Finance,{Day(daysAgo)},00:00,{act},00:00,{off},00:00,{hol},00:00,00:00,00:00,00:00,00:00,00:00,00:00,00:00,00:00,00:00,00:00,00:00,Approved";
        string Upload(params string[] lines)
        {
            site.Get(OT);
            return site.PostFile(OT, Body + "btn_Upload", Body + "fup_ShiftImport", "ot.csv",
                System.Text.Encoding.ASCII.GetBytes(string.Join("\n", lines[0].StartsWith("Sl.no") ? lines : new[] { head }.Concat(lines))));
        }
        // MANO2 worked 5 holiday hours: 06:00 is refused, and with it the valid row of MANO1.
        Assert.Contains("Overtime data is not imported Successfully", Upload(Row(1, "MANO1", 2, "02:30", "00:00", "00:00"), Row(2, "MANO2", 4, "00:00", "00:00", "06:00")));
        // The failure page names the reason for the refused row.
        Assert.Contains("Sanctioned OT is more than the OT worked", site.Text);
        // MANO1's valid row was not imported either, so the file is all or nothing.
        Assert.Null(OTDay("MANO1", 2, "ActHrsOT"));
        Assert.Contains("alert('Overtime data imported successfully')", Alerts(Upload(Row(1, "MANO1", 2, "02:30", "00:00", "00:00"), Row(2, "MANO2", 4, "00:00", "00:00", "04:00"))));
        // With every row valid, both rows are stored and MANO2's day is marked Approved.
        Assert.Equal("02:30", OTDay("MANO1", 2, "ActHrsOT"));
        Assert.Equal("04:00", OTDay("MANO2", 4, "ActHolOT"));
        Assert.Equal("Approved", OTDay("MANO2", 4, "OverTimeStatus"));
        // A file whose header has other columns is refused before any row is read.
        Assert.DoesNotContain("imported", Upload("Sl.no,Employee_Code_Id,date", "1,MANO1," + Day(2)));
        // The refused header left MANO1's 02:30 unchanged.
        Assert.Equal("02:30", OTDay("MANO1", 2, "ActHrsOT"));
    }

    const string Modify = "Transactions/TA_UI_Transactions_ManualTimeEntryModify.aspx", Listed = "location.replace('TA_UI_Transactions_ManualTimeEntry.aspx')";

    /// <summary>
    /// A pending Shift In entry for MANM1 is inserted at the MANIN terminal, and its new id is
    /// returned. If no such terminal exists nothing is inserted and the id becomes 0. InDate is
    /// stored as MM/DD/YYYY text, the same format as Day.
    /// </summary>
    static int MEntry(int daysAgo, string time, string reason) => Convert.ToInt32(Db.Scalar(
        "INSERT INTO TA_Tbl_ManualEntry (EmployeeId, PunchDate, InDate, InTime, InPunchType, Reason, WorkFlowStatus, InTerminal) " +
        "SELECT 'MANM1', current_date - $1, to_char(current_date - $1, 'MM/DD/YYYY'), $2, 'Shift In', $3, 'Pending', Terminal_Id " +
        "FROM TA_Tbl_Terminal WHERE Terminal_ReaderID = 'MANIN' RETURNING ManualEntryId", daysAgo, time, reason));

    /// <summary>
    /// A null punch type leaves the hidden field out of the post. An empty string posts it empty,
    /// which the page refuses.
    /// </summary>
    static string ModifyEntry(SiteClient site, int id, string inDate, string inTime, string punchType = null)
    {
        site.Get(Modify + "?MID=" + id);
        var f = new Dictionary<string, string> { [Body + "txt_InDate"] = inDate, [Body + "txt_ShiftIn"] = inTime, ["__EVENTTARGET"] = Body + "btn_Add", ["__EVENTARGUMENT"] = "" };
        if (punchType != null) f[Body + "hdn_InPunchType"] = punchType;
        return site.PostBack(Modify + "?MID=" + id, null, f);
    }

    /// <summary>
    /// The stored date and time are joined with a space so they can be compared with Day(n) + "
    /// HH:mm:ss".
    /// </summary>
    static object MTime(int id) => Db.Scalar("SELECT InDate || ' ' || InTime FROM TA_Tbl_ManualEntry WHERE ManualEntryId = $1", id);

    [PageFact(Modify)]
    public void T08_A_manual_entry_is_modified_viewed_and_deleted_unless_it_clashes_or_has_no_shift()
    {
        // MANM1's entries are cleared so the counts below start from the two made here.
        Db.Execute("DELETE FROM TA_Tbl_ManualEntry WHERE EmployeeId = 'MANM1'");
        int first = MEntry(3, "09:00:00", "T08M first"), second = MEntry(4, "09:00:00", "T08M second");
        using var site = SignIn();
        site.Get(Modify + "?MID=" + first);
        Assert.Contains("T08M first", site.Text);
        // The modify page shows the entry's reason and the terminal's name.
        Assert.Contains(">MAN gate<", site.Text);

        // Saving redirects back to the manual entry list. The stored time gains seconds, so 08:30
        // reads back as 08:30:00.
        Assert.Contains(Listed, ModifyEntry(site, first, Day(3), "08:30"));
        Assert.Equal(Day(3) + " 08:30:00", MTime(first));
        // The second entry is moved from four days ago to five, onto the punch the first entry
        // then tries to take.
        Assert.Contains(Listed, ModifyEntry(site, second, Day(5), "10:15"));
        Assert.Equal(Day(5) + " 10:15:00", MTime(second));
        Assert.Contains("alert('Select at least one punch type')", Alerts(ModifyEntry(site, first, Day(3), "08:45", "")));
        // The same punch as the other entry, a day without a shift, a time in the future: refused.
        Assert.DoesNotContain(Listed, ModifyEntry(site, first, Day(5), "10:15"));
        // Twenty days ago has no shift for MANM1 and tomorrow lies in the future, so both are
        // refused.
        Assert.DoesNotContain(Listed, ModifyEntry(site, first, Day(20), "08:00"));
        Assert.DoesNotContain(Listed, ModifyEntry(site, first, Day(-1), "08:00"));
        // After the three refusals the first entry still holds its earlier date and time.
        Assert.Equal(Day(3) + " 08:30:00", MTime(first));

        const string view = "Transactions/Transaction_ManualTimeEntryView.aspx?MID=";
        site.Get(view + first);
        Assert.Contains("08:30:00", site.Text);
        Assert.Contains("MAN", site.Text);
        // The second entry is approved in the database so its delete is refused.
        Db.Execute("UPDATE TA_Tbl_ManualEntry SET WorkFlowStatus = 'Approved' WHERE ManualEntryId = $1", second);
        site.Get(view + second);
        site.PostBack(view + second, null, new Dictionary<string, string> { ["__EVENTTARGET"] = "btn_Delete", ["__EVENTARGUMENT"] = "" });
        Assert.Contains("alert('Approved Manual Time Entry Cannot be deleted')", Alerts(site.Text));
        site.Get(view + first);
        site.PostBack(view + first, null, new Dictionary<string, string> { ["__EVENTTARGET"] = "btn_Delete", ["__EVENTARGUMENT"] = "" });
        Assert.Contains("alert('Manual time entry has been deleted successfully')", Alerts(site.Text));
        // Only the approved second entry remains.
        Assert.Equal(1L, Db.Scalar("SELECT count(*) FROM TA_Tbl_ManualEntry WHERE EmployeeId = 'MANM1'"));
    }

    [PageFact("Transactions/Transaction_ManualTimeEntryView.aspx")]
    public void T08_An_entry_approved_after_its_view_was_opened_is_not_deleted()
    {
        Db.Execute("DELETE FROM TA_Tbl_ManualEntry WHERE EmployeeId = 'MANM1'");
        int id = MEntry(3, "09:00:00", "T08M approved meanwhile");
        using var site = SignIn();
        string view = "Transactions/Transaction_ManualTimeEntryView.aspx?MID=" + id;
        site.Get(view);
        // The entry is approved after its view page was loaded, so the delete is posted from a
        // page that still showed it pending.
        Db.Execute("UPDATE TA_Tbl_ManualEntry SET WorkFlowStatus = 'Approved' WHERE ManualEntryId = $1", id);
        site.PostBack(view, null, new Dictionary<string, string> { ["__EVENTTARGET"] = "btn_Delete", ["__EVENTARGUMENT"] = "" });
        Assert.Contains("alert('Approved Manual Time Entry Cannot be deleted')", Alerts(site.Text));
        // The entry is still there: the status is checked when the delete is posted, not when the
        // page was opened.
        Assert.Equal(1L, Db.Scalar("SELECT count(*) FROM TA_Tbl_ManualEntry WHERE ManualEntryId = $1", id));
    }

    [PageFact("Transactions/TA_UI_Transactions_ManualEntryExport.aspx")]
    public void T08_Manual_entries_are_exported_by_status_and_employee()
    {
        const string page = "Transactions/TA_UI_Transactions_ManualEntryExport.aspx";
        Db.Execute("DELETE FROM TA_Tbl_ManualEntry WHERE EmployeeId = 'MANM1'");
        // One entry stays pending and the other is approved, to test the status filter.
        int pending = MEntry(6, "07:45:00", "T08X pending"), approved = MEntry(7, "07:50:00", "T08X approved");
        Db.Execute("UPDATE TA_Tbl_ManualEntry SET WorkFlowStatus = 'Approved' WHERE ManualEntryId = $1", approved);
        using var site = SignIn();
        string Export(string status, string employee)
        {
            site.Get(page);
            return site.PostBack(page, null, new Dictionary<string, string>
            {
                [Body + "txtEmployeeId"] = employee, [Body + "ddlManualEntryStatus"] = status, [Body + "ddlExport"] = "csv",
                ["__EVENTTARGET"] = Body + "btnExport", ["__EVENTARGUMENT"] = "",
            });
        }
        var csv = Export("All", "MANM1");
        Assert.Contains("T08X pending", csv);
        Assert.Contains("T08X approved", csv);
        // The export answers raw CSV rather than an HTML page.
        Assert.DoesNotContain("<html", csv);
        csv = Export("Approved", "MANM1");
        Assert.Contains("T08X approved", csv);
        Assert.DoesNotContain("T08X pending", csv);
        // No rejected entries exist for MANM1, so the export answers with an alert instead of a
        // file.
        Assert.Contains("alert('", Alerts(Export("Rejected", "MANM1")));
    }

    [PageFact("Transactions/PopUp_ManualGroupEntry.aspx")]
    public void T08_The_group_entry_picker_lists_the_employees_of_a_shift_on_a_day()
    {
        const string page = "Transactions/PopUp_ManualGroupEntry.aspx";
        using var site = SignIn();
        site.Get(page);
        // Each call posts the date with shift 1 through the butGo button.
        string Go(string date) => site.PostBack(page, "butGo", new Dictionary<string, string> { ["txt_Date"] = date, ["ddlShift"] = "1" });
        // MANM1's shift day two days ago lists that employee, while thirty days ago and a future
        // day do not.
        Assert.Contains("Ivo Modman", Go(Day(2)));
        Assert.DoesNotContain("Ivo Modman", Go(Day(30)));
        Assert.DoesNotContain("Ivo Modman", Go(Day(-2))); // a day to come lists nobody
        // The picker is loaded for the day again before Done is posted.
        Go(Day(2));
        var id = Db.Scalar("SELECT Employee_Id::text FROM TA_Tbl_Employee WHERE Employee_Code_Id = 'MANM1'");
        // Done with MANM1's id answers with script closing the pop-up.
        Assert.Contains("self.close()", site.PostBack(page, "btn_done1", new Dictionary<string, string> { ["txt_Date"] = Day(2), ["ddlShift"] = "1", ["hdnId"] = (string)id }));
    }

    [PageFact("Transactions/PopUp_ManualGroupEntry.aspx")]
    public void T08_The_group_entry_pickers_done_reloads_the_opener_with_no_session_id_in_its_address()
    {
        const string page = "Transactions/PopUp_ManualGroupEntry.aspx";
        using var site = SignIn();
        site.Get(page);
        // An empty id is enough to reach the script that reloads the opener.
        var done = site.PostBack(page, "btn_done1", new Dictionary<string, string> { ["txt_Date"] = Day(2), ["ddlShift"] = "1", ["hdnId"] = "" });
        // The opener is reloaded with fl=1 appended.
        Assert.Contains("opener.location.href = opener.location + '?fl=1", done);
        // The reply must not contain the session id the client holds.
        Assert.DoesNotContain(site.SessionId, done);
    }

    [PageFact("Transactions/AjaxGetApprovalStatus.aspx")]
    public void T10_The_approval_status_lookup_answers_by_the_chosen_companys_settings()
    {
        using var site = SignIn();
        Assert.Equal(System.Net.HttpStatusCode.OK, site.Status);
        site.Get("Transactions/TA_UI_Transactions_LateAbsentEarlyExitApproval.aspx");
        Assert.Equal(System.Net.HttpStatusCode.OK, site.Status);
        const string lookup = "Transactions/AjaxGetApprovalStatus.aspx?Module=LeaveSanction";
        // Before any company is chosen the look-up answers CompanyRequired.
        Assert.Equal("CompanyRequired", site.Ajax(lookup));
        site.Get("Masters/EmployeeRemote.aspx?ID=102"); // the level picker's choice of Finance (company 101)
        // The answer follows company 101's leave sanction setting as it is changed between the two
        // look-ups.
        Settings(1);
        Assert.Equal("ApprovalRequired", site.Ajax(lookup));
        Settings(0);
        Assert.Equal("ApprovalNotRequired", site.Ajax(lookup));
    }

    /// <summary>
    /// A pending change request is inserted for MANP1 with the new phone number, copying the other
    /// fields from the employee row; the new id is returned.
    /// </summary>
    static int ProfileRequest(string phone) => Convert.ToInt32(Db.Scalar(
        "INSERT INTO TA_Tbl_MyProfile (Employee_Id, Employee_FirstName, Employee_LastName, EmailId, Phone_Number, Status) " +
        "SELECT e.Employee_Id, e.Employee_FirstName, e.Employee_LastName, e.EmailId, $1, 'Pending' FROM TA_Tbl_Employee e WHERE e.Employee_Code_Id = 'MANP1' RETURNING myprofileID", phone));

    [PageFact("Masters/TA_UI_Transaction_MyProfileTrans.aspx")]
    public void T10_A_profile_change_is_approved_into_the_employee_record_or_rejected()
    {
        // Earlier requests are removed and the phone is set back to 111, so the approval and
        // rejection below are seen against a known value.
        Db.Execute("DELETE FROM TA_Tbl_MyProfile p USING TA_Tbl_Employee e WHERE e.Employee_Id = p.Employee_Id AND e.Employee_Code_Id = 'MANP1'");
        Db.Execute("UPDATE TA_Tbl_Employee SET Phone_Number = '111' WHERE Employee_Code_Id = 'MANP1'");
        var emp = Db.Scalar("SELECT Employee_Id::text FROM TA_Tbl_Employee WHERE Employee_Code_Id = 'MANP1'");
        // The page lists the employee's pending requests, so each Decide acts on the one still
        // pending.
        string page = $"Masters/TA_UI_Transaction_MyProfileTrans.aspx?Emp_Id={emp}&Status=Pending";
        using var site = SignIn("admin", "admin@123"); // SuperAdmin: approve and reject are open to it
        string Decide(string choice, string remarks)
        {
            site.Get(page);
            var f = new Dictionary<string, string> { [Body + "txt_Remark"] = remarks, ["__EVENTTARGET"] = Body + "btn_Myprofile_Save", ["__EVENTARGUMENT"] = "" };
            // A null choice leaves the sanction radio out of the post.
            if (choice != null) f[Body + "Sanction"] = choice;
            return site.PostBack(page, null, f);
        }
        int first = ProfileRequest("222");
        site.Get(page);
        // On failure the message adds the page address and any exception text shown, to tell a
        // missing request from a page error.
        Assert.True(site.Text.Contains("222"), site.Url + " " + Regex.Match(site.Text, @"(Exception|Error)[^<]{0,600}").Value);
        Assert.Contains("Pia", site.Text);
        Assert.DoesNotContain("Sanction Application Saved", Decide(null, "T10 no choice"));
        // Saving without a choice leaves the request pending.
        Assert.Equal("Pending", Db.Scalar("SELECT Status FROM TA_Tbl_MyProfile WHERE myprofileID = $1", first));
        Assert.Contains("alert('My Profile Sanction Application Saved')", Alerts(Decide("rbApproved", "T10 fine")));
        // Approval copies the new phone into the employee row and stores the status with the
        // remark.
        Assert.Equal("222", Db.Scalar("SELECT Phone_Number FROM TA_Tbl_Employee WHERE Employee_Code_Id = 'MANP1'"));
        Assert.Equal("Approved T10 fine", Db.Scalar("SELECT Status || ' ' || Remarks FROM TA_Tbl_MyProfile WHERE myprofileID = $1", first));

        // A second request is made after the first was approved, so it is the only pending one.
        int second = ProfileRequest("333");
        Assert.Contains("alert('My Profile Sanction Application Saved')", Alerts(Decide("rbRejected", "T10 wrong number")));
        Assert.Equal("Rejected", Db.Scalar("SELECT Status FROM TA_Tbl_MyProfile WHERE myprofileID = $1", second));
        // The rejection leaves the phone at the 222 approved before.
        Assert.Equal("222", Db.Scalar("SELECT Phone_Number FROM TA_Tbl_Employee WHERE Employee_Code_Id = 'MANP1'"));
    }
}
