/*
 * Drives the shift allocation pages of the web application end to end and checks what they store.
 * Each test seeds or clears its rows directly through Db, then logs in through SiteClient and
 * walks the pages in order, fetching each one before posting back to it. Afterwards it checks both
 * the alert text of the response and the allocation read back by SQL, mostly through ShiftOn.
 * Helpers build what the pages expect: CSV sheets for the import pages, form fields carrying the
 * placeholder prefix, and checkbox or dropdown names scraped from the returned HTML. Tests share
 * tables such as the approval settings, so the one test that switches approval off restores it in
 * a finally block.
 */
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace Web.Tests;

/// <summary>
/// Shift allocation's import, view and export (T13), re-allocation (T14), requisitions (T15, T16) and exchanges
/// (T17), driven through their pages as the administrator on employees SH001-SH003 (Shift Desk of
/// Acme Industries). Each test uses its own month of this year.
/// </summary>
public class ShiftTests
{
    /// <summary>
    /// Prefix of controls placed inside the master page's body placeholder. Fields posted as P plus
    /// a control id must carry it to reach those controls. Pop-up pages post their fields without
    /// it.
    /// </summary>
    const string P = "ctl00$BodyContentPH$";
    /// <summary>
    /// Read once, when the class is first used, so every date built in a run falls in the same
    /// year.
    /// </summary>
    static readonly int Year = DateTime.Today.Year;

    /// <summary>
    /// Index is fetched before its login postback, as every page here is fetched before it is
    /// posted back. The returned client carries the logged-in session, and callers dispose it with
    /// using.
    /// </summary>
    static SiteClient Admin()
    {
        var site = new SiteClient();
        site.Get("Index.aspx");
        site.PostBack("Index.aspx", "btn_Enter", new Dictionary<string, string> { ["txt_UserName"] = "admin", ["txt_Password"] = "admin@123" });
        site.Get("Landing.aspx");
        return site;
    }

    /// <summary>
    /// The cast unboxes the scalar to an int.
    /// </summary>
    static int EmpId(string code) => (int)Db.Scalar("SELECT Employee_Id FROM TA_Tbl_Employee WHERE Employee_Code_Id = $1", code);
    /// <summary>
    /// Tests post this id as the value of shift dropdowns and use it to build stored rows, because
    /// those take shift ids rather than short names.
    /// </summary>
    static int ShiftId(string name) => (int)Db.Scalar("SELECT Shift_Id FROM TA_Tbl_Shift WHERE Shift_ShortName = $1", name);

    /// <summary>The allocated shift (short name, "Off" for a weekly off) of an employee on a day.</summary>
    static string ShiftOn(string code, DateTime day) => (string)Db.Scalar(
        "SELECT CASE WHEN a.ShiftId = -1 THEN 'Off' ELSE s.Shift_ShortName END FROM TA_Vw_ShiftAllocation a " +
        "LEFT JOIN TA_Tbl_Shift s ON s.Shift_Id = a.ShiftId WHERE a.Employee_Code_Id = $1 AND a.ShiftDate = $2", code, day);

    /// <summary>Clears the month's permanent allocation of the employees given.</summary>
    static void Clear(int month, params string[] codes) => Clear(Year, month, codes);

    /// <summary>
    /// Removes only the permanent rows for that year and month. Tests that depend on temporary
    /// allocations delete those separately.
    /// </summary>
    static void Clear(int year, int month, params string[] codes)
    {
        foreach (var code in codes)
            Db.Execute("DELETE FROM TA_Tbl_PermanentShiftAllocation WHERE EmployeeId = $1 AND Year = $2 AND Month = $3", EmpId(code), year, month);
    }

    /// <summary>A sheet row of the import: code, name, company, year, month, then the days given (empty after).</summary>
    static string Row(string code, int month, params string[] days) => Row(code, Year, month, days);

    /// <summary>
    /// A row always has 36 fields: five fixed ones, the days given, then empty fields up to 31
    /// days. For example, Row("SH001", 3, "AD", "AD", "AX") yields the code, x, company, year, 3,
    /// AD, AD, AX and then 28 empty fields. The x stands in the name column, and one test swaps it
    /// for a quoted name by replacing ",x,".
    /// </summary>
    static string Row(string code, int year, int month, params string[] days) =>
        string.Join(",", new[] { code, "x", "Acme Industries", year.ToString(), month.ToString() }.Concat(days).Concat(Enumerable.Repeat("", 31 - days.Length)));

    /// <summary>
    /// Builds a sheet whose header matches Row's 36 columns, with CRLF line ends and a final CRLF.
    /// It uploads the sheet in the file control with the upload button as event target and returns
    /// the response HTML.
    /// </summary>
    static string Import(SiteClient site, params string[] rows)
    {
        const string Page = "Transactions/TA_UI_Transaction_ShiftImport.aspx";
        site.Get(Page);
        // Day columns run Day1 to Day31, so a short month still carries 31 day fields.
        var header = "Employee_Code_Id,Employee_Name,Company_Name,Year,Mon," + string.Join(",", Enumerable.Range(1, 31).Select(d => "Day" + d));
        var csv = Encoding.UTF8.GetBytes(header + "\r\n" + string.Join("\r\n", rows) + "\r\n");
        return site.PostFile(Page, null, P + "fup_ShiftImport", "shifts.csv", csv,
            new Dictionary<string, string> { ["__EVENTTARGET"] = P + "btn_Upload", ["__EVENTARGUMENT"] = "" });
    }

    /// <summary>
    /// Covers a successful import, a quoted name containing a comma, and a refused row, all for
    /// March.
    /// </summary>
    [PageFact("Transactions/TA_UI_Transaction_ShiftImport.aspx")]
    public void T13_a_shift_sheet_is_imported_and_a_row_with_an_unknown_shift_is_refused()
    {
        using var site = Admin();
        Clear(3, "SH001", "SH002");
        // SH002's second day is left empty, so that day gets no allocation at all, as the Null
        // check below shows.
        var page = Import(site, Row("SH001", 3, "AD", "AD", "AX"), Row("SH002", 3, "AN", "", "AD"));
        Assert.Equal("Import Successed", AlertTexts(page));
        var day = new DateTime(Year, 3, 1);
        Assert.Equal("AD", ShiftOn("SH001", day));
        Assert.Equal("AX", ShiftOn("SH001", day.AddDays(2)));
        Assert.Equal("AN", ShiftOn("SH002", day));
        Assert.Null(ShiftOn("SH002", day.AddDays(1)));
        // A name with a comma, quoted as a spreadsheet writes it.
        Assert.Equal("Import Successed", AlertTexts(Import(site, Row("SH002", 3, "AX").Replace(",x,", ",\"Sam, Senior\","))));
        // Day 1 of SH002 was AN from the first import and is now AX, so a later sheet replaces the
        // stored day.
        Assert.Equal("AX", ShiftOn("SH002", day));

        // ZZ is not a shift short name. The refusal leaves day 1 at the AD from the first import.
        page = Import(site, Row("SH001", 3, "ZZ", "AX"));
        Assert.Equal("Import not Successed", AlertTexts(page));
        Assert.Contains("Unknown shift ZZ", page);
        Assert.Equal("AD", ShiftOn("SH001", day));
    }

    /// <summary>Opens the view pop-up (Permanent) and lists the month of the employee.</summary>
    static string View(SiteClient site, string code, DateTime from, DateTime to)
    {
        // The pop-up posts its fields without P, and the Shift=Permanent query selects the
        // permanent allocation.
        const string Popup = "Transactions/ShiftAllocationView_Popup.aspx?Shift=Permanent";
        // As before the other pages here, the employee remote page with ID=101 is fetched first.
        site.Get("Masters/EmployeeRemote.aspx?ID=101");
        site.Get(Popup);
        // Dates go in month/day/year form, the format every date field in these tests takes.
        return site.PostBack(Popup, null, new Dictionary<string, string>
        {
            ["__EVENTTARGET"] = "btn_View", ["__EVENTARGUMENT"] = "", ["txtEmployeeId"] = code,
            ["txtFromDate"] = from.ToString("MM/dd/yyyy"), ["txtToDate"] = to.ToString("MM/dd/yyyy"),
        });
    }

    /// <summary>
    /// Imports four AD days in February, views the month, then edits the first grid row through the
    /// GridView Edit$0 and Update$0 event arguments.
    /// </summary>
    [PageFact("Transactions/ShiftAllocationView_Popup.aspx")]
    public void T13_the_allocated_month_is_viewed_and_a_day_is_modified_unless_it_overlaps_the_next()
    {
        using var site = Admin();
        Clear(2, "SH001");
        Assert.Equal("Import Successed", AlertTexts(Import(site, Row("SH001", 2, "AD", "AD", "AD", "AD"))));

        var page = View(site, "SH001", new DateTime(Year, 2, 1), new DateTime(Year, 2, 28));
        Assert.Contains(">SH001<", page);
        Assert.Contains(">AD<", page);

        const string Popup = "Transactions/ShiftAllocationView_Popup.aspx?Shift=Permanent";
        // Only the event target and argument are posted. The response renders row 0 in edit mode
        // with one dropdown per day.
        page = site.PostBack(Popup, null, new Dictionary<string, string> { ["__EVENTTARGET"] = "grv_Shift", ["__EVENTARGUMENT"] = "Edit$0" });
        // Finds the rendered name of a day's dropdown, so the container prefix of the grid row
        // need not be known. The initializer of the update fields calls it before page is
        // reassigned, so the names come from the edit-mode page.
        string Ddl(int day) => Regex.Match(page, $@"name=""([^""]*ddlDay{day}Shift)""").Groups[1].Value;
        // An empty name means no day dropdown was found, since a failed match gives an empty
        // group.
        Assert.NotEqual("", Ddl(1));
        // Day 1 night, day 2 early: the night overlaps the early shift, so day 1 keeps its shift; day 3 becomes early.
        page = site.PostBack(Popup, null, new Dictionary<string, string>
        {
            ["__EVENTTARGET"] = "grv_Shift", ["__EVENTARGUMENT"] = "Update$0",
            [Ddl(1)] = ShiftId("AN").ToString(), [Ddl(2)] = ShiftId("AX").ToString(), [Ddl(3)] = ShiftId("AX").ToString(), [Ddl(4)] = ShiftId("AD").ToString(),
        });
        // Trace of the update: day 1 asked for AN, but AN runs into day 2's AX, so day 1 stays AD.
        // Days 2 and 3 take AX as posted.
        Assert.Equal("AD", ShiftOn("SH001", new DateTime(Year, 2, 1)));
        Assert.Equal("AX", ShiftOn("SH001", new DateTime(Year, 2, 2)));
        Assert.Equal("AX", ShiftOn("SH001", new DateTime(Year, 2, 3)));
        Assert.Contains(">AX<", page);
    }

    /// <summary>
    /// Exports July for SH002 with a temporary AX on July 2 over three permanent AD days.
    /// </summary>
    [PageFact("Transactions/TA_UI_Transaction_ShiftExport.aspx")]
    public void T13_the_allocation_is_exported_with_temporary_days_over_the_permanent_ones()
    {
        const string Page = "Transactions/TA_UI_Transaction_ShiftExport.aspx";
        using var site = Admin();
        Clear(7, "SH002");
        // Every temporary row of SH002 is deleted, not just July's, so no leftover from an earlier
        // run changes the export.
        Db.Execute("DELETE FROM TA_Tbl_TemporaryShiftAllocation WHERE EmployeeId = $1", EmpId("SH002"));
        Assert.Equal("Import Successed", AlertTexts(Import(site, Row("SH002", 7, "AD", "AD", "AD"))));
        // FromDate and ToDate both take the second parameter, so the temporary shift covers that
        // single day.
        Db.Execute("INSERT INTO TA_Tbl_TemporaryShiftAllocation (EmployeeId, FromDate, ToDate, ShiftId) VALUES ($1, $2, $2, $3)",
            EmpId("SH002"), new DateTime(Year, 7, 2), ShiftId("AX"));

        site.Get("Masters/EmployeeRemote.aspx?ID=101");
        site.Get(Page);
        var fields = new Dictionary<string, string>
        {
            ["__EVENTTARGET"] = P + "btnExport", ["__EVENTARGUMENT"] = "", [P + "txtEmployeeId"] = "SH002",
            [P + "txtStartDate"] = $"07/01/{Year}", [P + "txtEndDate"] = $"07/31/{Year}", [P + "ddlExport"] = "csv",
        };
        var csv = site.PostBack(Page, null, fields);
        // The null fallback turns a missing header into a failed Contains rather than a thrown
        // exception.
        Assert.Contains("attachment", site.Response.Content.Headers.ContentDisposition?.ToString() ?? "");
        // The line holds name, code, year and month abbreviation, then one field per day. AD,AX,AD
        // shows the temporary day replacing the permanent one.
        Assert.Contains($"Sue Rota,SH002,{Year},Jul,AD,AX,AD,", csv);

        // A period that ends before it starts exports nothing.
        site.Get(Page);
        // Only the end date changes, to June 30, one day before the July 1 start. The page answers
        // with an alert and no attachment header.
        fields[P + "txtEndDate"] = $"06/30/{Year}";
        Assert.Contains("alert(", site.PostBack(Page, null, fields));
        Assert.Null(site.Response.Content.Headers.ContentDisposition);
    }

    /// <summary>Lists the employees on the current shift in the period, ticks the first and saves the new shift.</summary>
    static string Reallocate(SiteClient site, string code, DateTime from, DateTime to, string current, string target, bool tick = true)
    {
        // Two postbacks are needed. View lists the employees on the current shift in the period,
        // and Save posts the target shift with the first listed row's checkbox.
        const string Page = "Transactions/TA_UI_Transactions_ShiftReAllocation.aspx";
        site.Get("Masters/EmployeeRemote.aspx?ID=101");
        site.Get(Page);
        var list = site.PostBack(Page, null, new Dictionary<string, string>
        {
            ["__EVENTTARGET"] = P + "btn_View", ["__EVENTARGUMENT"] = "", [P + "txtEmployeeId"] = code,
            [P + "txtFromDate"] = from.ToString("MM/dd/yyyy"), [P + "txtToDate"] = to.ToString("MM/dd/yyyy"), [P + "ddlCurrentShift"] = ShiftId(current).ToString(),
        });
        // Checks the listing first, so a failure here points at the view rather than the save.
        Assert.Contains(">" + code + "<", list);
        // The save posts no dates or employee code. It relies on the list the previous postback
        // built.
        var fields = new Dictionary<string, string> { ["__EVENTTARGET"] = P + "btnSave", ["__EVENTARGUMENT"] = "", [P + "ddlShiftToBeChanged"] = ShiftId(target).ToString() };
        if (tick)
            fields[Regex.Match(list, @"name=""([^""]*chkSelect)""").Groups[1].Value] = "on";
        return AlertTexts(site.PostBack(Page, null, fields));
    }

    /// <summary>
    /// The June sheet is AX, AX, AD, AX.
    /// </summary>
    [PageFact("Transactions/TA_UI_Transactions_ShiftReAllocation.aspx")]
    public void T14_the_current_shift_of_a_period_is_reallocated_and_none_ticked_is_refused()
    {
        using var site = Admin();
        Clear(6, "SH002");
        Assert.Equal("Import Successed", AlertTexts(Import(site, Row("SH002", 6, "AX", "AX", "AD", "AX"))));
        var day = new DateTime(Year, 6, 1);

        // The refusal leaves day 2 at AX.
        Assert.Equal("Please Select any one record.", Reallocate(site, "SH002", day.AddDays(1), day.AddDays(3), "AX", "AD", tick: false));
        Assert.Equal("AX", ShiftOn("SH002", day.AddDays(1)));

        // June 2 and 3 move from AX to AD. Day 3 was already AD, and days 1 and 4 outside the
        // period keep AX.
        Assert.StartsWith("Shift ReAllocated successfully", Reallocate(site, "SH002", day.AddDays(1), day.AddDays(2), "AX", "AD"));
        Assert.Equal("AX", ShiftOn("SH002", day));
        Assert.Equal("AD", ShiftOn("SH002", day.AddDays(1)));
        Assert.Equal("AD", ShiftOn("SH002", day.AddDays(2)));
        Assert.Equal("AX", ShiftOn("SH002", day.AddDays(3)));
    }

    /// <summary>
    /// Works in January of next year, where the Year overload of Row and Clear places the rows.
    /// </summary>
    [PageFact("Transactions/TA_UI_Transactions_ShiftReAllocation.aspx")]
    public void T14_a_night_shift_that_would_run_into_the_next_days_early_shift_is_refused()
    {
        using var site = Admin();
        int next = Year + 1;
        Clear(next, 1, "SH003");
        Assert.Equal("Import Successed", AlertTexts(Import(site, Row("SH003", next, 1, "AD", "AX"))));
        var day = new DateTime(next, 1, 1);
        // Next year's sheet is AD on Jan 1 and AX on Jan 2. Moving Jan 1 to AN is refused, the
        // message names Jan 2, and Jan 1 keeps AD.
        Assert.Equal($"Shift overlap exists for SH003 on 01/02/{next}", Reallocate(site, "SH003", day, day, "AD", "AN"));
        Assert.Equal("AD", ShiftOn("SH003", day));
    }

    /// <summary>
    /// The July sheet is AD, AX, AD, AD, and next March 1 is AX.
    /// </summary>
    [PageFact("Transactions/TA_UI_Transactions_ShiftReAllocation.aspx")]
    public void T14_the_overlap_check_looks_at_the_days_next_to_the_changed_period_only()
    {
        using var site = Admin();
        int next = Year + 1;
        Clear(7, "SH003");
        Clear(next, 3, "SH003");
        Assert.Equal("Import Successed", AlertTexts(Import(site, Row("SH003", 7, "AD", "AX", "AD", "AD"), Row("SH003", next, 3, "AX"))));
        var day = new DateTime(Year, 7, 1);
        // July 3-4 to the night shift: the early shift of next March is no neighbour of theirs.
        Assert.StartsWith("Shift ReAllocated successfully", Reallocate(site, "SH003", day.AddDays(2), day.AddDays(3), "AD", "AN"));
        // July 4 is checked as a sample of the changed period.
        Assert.Equal("AN", ShiftOn("SH003", day.AddDays(3)));
        // July 1 to the night shift runs into July 2's early shift.
        Assert.Equal($"Shift overlap exists for SH003 on 07/02/{Year}", Reallocate(site, "SH003", day, day, "AD", "AN"));
        Assert.Equal("AD", ShiftOn("SH003", day));
    }

    /// <summary>Lists the requisitions of the month with the status given, through the approval page into its pop-up.</summary>
    static string Requisitions(SiteClient site, DateTime month, string status)
    {
        // The period runs from the given day to one day before the same day next month. For month
        // = 8/1 that is 08/01 to 08/31, so callers pass the first of a month.
        const string Page = "Transactions/TA_UI_Transaction_RequisitionApproval.aspx";
        site.Get("Masters/EmployeeRemote.aspx?ID=101");
        site.Get(Page);
        return site.PostBack(Page, null, new Dictionary<string, string>
        {
            ["__EVENTTARGET"] = P + "btn_View", ["__EVENTARGUMENT"] = "", [P + "ddlStatus"] = status,
            [P + "txtFromDate"] = month.ToString("MM/dd/yyyy"), [P + "txtToDate"] = month.AddMonths(1).AddDays(-1).ToString("MM/dd/yyyy"),
        });
    }

    /// <summary>Presses a status button of the pop-up with the rows of the employees given ticked.</summary>
    static string Decide(SiteClient site, string list, string button, params string[] codes)
    {
        // The list page renders the pop-up, so its form action, HTML-decoded and put under
        // Transactions, is where the decision is posted.
        var popup = "Transactions/" + System.Net.WebUtility.HtmlDecode(Regex.Match(list, @"<form[^>]*action=""([^""]*)""").Groups[1].Value);
        var fields = new Dictionary<string, string> { ["__EVENTTARGET"] = P + button, ["__EVENTARGUMENT"] = "" };
        // Each table row is matched lazily, across line breaks, from <tr to the first </tr>. A row
        // naming one of the codes has its deletethis checkbox posted as on.
        foreach (Match row in Regex.Matches(list, @"<tr.*?</tr>", RegexOptions.Singleline))
            if (codes.Any(c => row.Value.Contains(">" + c + "<")))
                fields[Regex.Match(row.Value, @"name=""([^""]*deletethis)""").Groups[1].Value] = "on";
        // With no codes given nothing is ticked, which yields the page's refusal.
        return AlertTexts(site.PostBack(popup, null, fields));
    }

    /// <summary>Shift requisitions of Acme Industries go through approval (other tests change the settings).</summary>
    static void ApprovalRequired() => Db.Execute("INSERT INTO TA_Tbl_ApprovalSettings (CompanyId, ShiftRequisition) VALUES (101, 1) " +
        "ON CONFLICT (CompanyId) DO UPDATE SET ShiftRequisition = 1");

    /// <summary>
    /// Inserts one Pending row with columns Day1 to DayN for the days given. An empty day is stored
    /// as a single space and any other as its shift id in quotes. For example, ("SH001", m, "AX",
    /// "", "AN") fills Day1, Day2 and Day3 with AX's id, a space and AN's id.
    /// </summary>
    static void Requisition(string code, DateTime month, params string[] days) => Db.Execute(
        "INSERT INTO TA_Tbl_ShiftRequisition (EmployeeID, RequisitionDate, Status, Emp_ID, " + string.Join(", ", days.Select((_, i) => "Day" + (i + 1))) +
        ") VALUES ($1, $2, 'Pending', 1, " + string.Join(", ", days.Select((d, i) => d == "" ? "' '" : "'" + ShiftId(d) + "'")) + ")", EmpId(code), month);

    /// <summary>
    /// Seeds pending requisitions directly for August, then approves one and rejects the other
    /// through the pop-up.
    /// </summary>
    [PageFact("Transactions/PopUpShiftRequisitionApproval.aspx")]
    public void T16_an_approved_requisition_changes_the_allocation_and_a_rejected_one_does_not()
    {
        using var site = Admin();
        var month = new DateTime(Year, 8, 1);
        Clear(8, "SH001", "SH002");
        Db.Execute("DELETE FROM TA_Tbl_ShiftRequisition WHERE RequisitionDate = $1", month);
        ApprovalRequired();
        Requisition("SH001", month, "AX", "", "AN");
        Requisition("SH002", month, "AD");

        var list = Requisitions(site, month, "Pending");
        Assert.Contains(">SH001<", list);
        // The listing shows day:shift pairs only for chosen days, so day 2's blank gives 1:AX
        // 3:AN.
        Assert.Contains("1:AX 3:AN", list);
        Assert.Contains(">SH002<", list);
        Assert.Equal("Please Select any one record.", Decide(site, list, "btnApproved"));

        // Approving SH001 allocates days 1 and 3 only. SH002, not ticked, gets nothing.
        Assert.Equal("Shift Requisition Approval saved successfully", Decide(site, list, "btnApproved", "SH001"));
        Assert.Equal("AX", ShiftOn("SH001", month));
        Assert.Null(ShiftOn("SH001", month.AddDays(1)));
        Assert.Equal("AN", ShiftOn("SH001", month.AddDays(2)));
        Assert.Null(ShiftOn("SH002", month));

        // Listed again, because SH001 is no longer pending and the earlier list is stale.
        list = Requisitions(site, month, "Pending");
        Assert.DoesNotContain(">SH001<", list);
        Assert.Equal("Shift Requisition Approval saved successfully", Decide(site, list, "btnReject", "SH002"));
        // The rejected row stays in the table with its status changed, and no allocation follows.
        Assert.Equal("Rejected", Db.Scalar("SELECT Status FROM TA_Tbl_ShiftRequisition WHERE EmployeeID = $1 AND RequisitionDate = $2", EmpId("SH002"), month));
        Assert.Null(ShiftOn("SH002", month));
    }

    /// <summary>
    /// Raised as a second, non-admin user, then approved as admin, all for September.
    /// </summary>
    [PageFact("Transactions/TA_UI_Transaction_ShiftRequisitionAdd.aspx")]
    public void T15_requisitions_raised_for_picked_employees_wait_for_approval_and_then_change_the_allocation()
    {
        const string Page = "Transactions/TA_UI_Transaction_ShiftRequisitionAdd.aspx", Picker = "Transactions/PopUp_ShiftRequisitionadd.aspx";
        var month = new DateTime(Year, 9, 1);
        Clear(9, "SH001", "SH002");
        Db.Execute("DELETE FROM TA_Tbl_ShiftRequisition WHERE RequisitionDate = $1", month);
        ApprovalRequired();
        using var site = new SiteClient();
        site.Get("Index.aspx");
        // Logs in directly rather than through Admin, because requisitions here are raised by this
        // user.
        site.PostBack("Index.aspx", "btn_Enter", new Dictionary<string, string> { ["txt_UserName"] = "SHPLAN", ["txt_Password"] = "t014@123" });

        // Multiple posts back as it is clicked and shows the Add link of the picker at once.
        Assert.Contains("__doPostBack(\\&#39;" + P + "rbtnMultiple", site.Get(Page));
        Assert.Contains("divMultiple\" style=\"display:block", site.PostBack(Page, null, new Dictionary<string, string> { ["__EVENTTARGET"] = P + "rbtnMultiple", ["__EVENTARGUMENT"] = "", [P + "Mode"] = "rbtnMultiple" }));

        // Listing employees in the pop-up before choosing the organisation is refused.
        site.Get(Picker);
        // Posted without the remote-page visit before it, so no organisation is chosen yet and the
        // listing is refused.
        var go = new Dictionary<string, string> { ["__EVENTTARGET"] = "butGo", ["__EVENTARGUMENT"] = "" };
        Assert.Equal("Select all organization levels", AlertTexts(site.PostBack(Picker, null, go)));

        // The employees are picked in the pop-up, then the month's days are asked for.
        site.Get("Masters/EmployeeRemote.aspx?ID=101");
        site.Get(Picker);
        // Lists the employees whose code contains SH00 after the remote page has set the
        // organisation.
        var list = site.PostBack(Picker, null, new Dictionary<string, string> { ["__EVENTTARGET"] = "butGo", ["__EVENTARGUMENT"] = "", ["txtEmpCodeID"] = "SH00" });
        var ticked = new Dictionary<string, string> { ["__EVENTTARGET"] = "btn_done1", ["__EVENTARGUMENT"] = "" };
        foreach (Match row in Regex.Matches(list, @"<tr.*?</tr>", RegexOptions.Singleline))
            if (row.Value.Contains(">SH001<") || row.Value.Contains(">SH002<"))
                ticked[Regex.Match(row.Value, @"name=""([^""]*deletethis)""").Groups[1].Value] = "on";
        // Four fields means the two event fields plus exactly two ticked rows, one each for SH001
        // and SH002.
        Assert.Equal(4, ticked.Count);
        // Done answers with a script that reloads the top window onto the requisition page.
        Assert.Contains("window.top.location.href", site.PostBack(Picker, null, ticked));

        var page = site.Get(Page);
        Assert.Contains(">SH001<", page);
        Assert.Contains(">SH002<", page);
        // The month dropdown's value is found through its Sep-Year text, since the value itself is
        // opaque.
        var option = Regex.Match(page, $@"<option value=""(\d+)"">Sep-{Year}<").Groups[1].Value;
        page = site.PostBack(Page, null, new Dictionary<string, string> { ["__EVENTTARGET"] = P + "ddl_Month", ["__EVENTARGUMENT"] = "", [P + "ddl_Month"] = option });
        // Picks the single grid row of the code whose login-employee label is this user's id, so
        // picks by other users cannot match. Single throws if none or several rows match. It
        // returns the names of that row's day dropdowns in order.
        List<string> Days(string code) => Regex.Matches(Regex.Matches(page, @"<tr.*?</tr>", RegexOptions.Singleline).Select(m => m.Value)
            .Single(r => r.Contains(">" + code + "<") && Regex.IsMatch(r, $@"lbl_LoginEmployeeId""[^>]*>{EmpId("SHPLAN")}<")), @"<select name=""([^""]*ddlShiftShortName\d*)""").Select(m => m.Groups[1].Value).ToList();
        var (days1, days2) = (Days("SH001"), Days("SH002"));
        // Each row always has 31 day dropdowns, whatever the month's length.
        Assert.Equal(31, days1.Count);
        Assert.Contains("disabled", Regex.Match(page, $@"<select name=""{Regex.Escape(days1[30])}""[^>]*>").Value); // September has 30 days
        // Posts AX on day 1 and AN on day 3 for SH001, and AD on day 2 for SH002.
        page = site.PostBack(Page, null, new Dictionary<string, string>
        {
            ["__EVENTTARGET"] = P + "btn_Save", ["__EVENTARGUMENT"] = "",
            [days1[0]] = ShiftId("AX").ToString(), [days1[2]] = ShiftId("AN").ToString(), [days2[1]] = ShiftId("AD").ToString(),
        });
        // The alert text contains the fragment x.responseText around the message, so it is removed
        // and trimmed before comparing.
        Assert.Equal("Shift Requisition Saved Successfully", AlertTexts(page).Replace("x.responseText", "").Trim());
        // count(*) comes back as a boxed long, so the expected value must be 2L for the object
        // comparison to hold. The coalesce catches SH001's Day1 and SH002's Day2.
        Assert.Equal(2L, Db.Scalar("SELECT count(*) FROM TA_Tbl_ShiftRequisition WHERE RequisitionDate = $1 AND Status = 'Pending' " +
            "AND EmployeeID IN ($2, $3) AND coalesce(Day1, Day2) IS NOT NULL", month, EmpId("SH001"), EmpId("SH002")));
        // Still pending, so nothing is allocated yet.
        Assert.Null(ShiftOn("SH001", month));

        // Approved, the days asked become the allocation.
        using var admin = Admin();
        // Both rows are approved with one press, and the asked days become the allocation.
        var pending = Requisitions(admin, month, "Pending");
        Assert.Contains("1:AX 3:AN", pending);
        Assert.Equal("Shift Requisition Approval saved successfully", Decide(admin, pending, "btnApproved", "SH001", "SH002"));
        Assert.Equal("AX", ShiftOn("SH001", month));
        Assert.Null(ShiftOn("SH001", month.AddDays(1)));
        Assert.Equal("AN", ShiftOn("SH001", month.AddDays(2)));
        Assert.Equal("AD", ShiftOn("SH002", month.AddDays(1)));
    }

    /// <summary>Saves an exchange of the day between the two employees in the company given.</summary>
    [PageFact("Transactions/TA_UI_Transaction_ShiftRequisitionAdd.aspx")]
    public void T15_a_requisition_for_an_employee_picked_by_code_follows_his_companys_settings()
    {
        const string Page = "Transactions/TA_UI_Transaction_ShiftRequisitionAdd.aspx";
        // The requisition is raised for December.
        var month = new DateTime(Year, 12, 1); // a month no other test allocates
        Clear(12, "SH003");
        Db.Execute("DELETE FROM TA_Tbl_TempShiftAllocation"); // the requisition grid lists every user's picks: none of other tests'
        Db.Execute("DELETE FROM TA_Tbl_ShiftRequisition WHERE RequisitionDate = $1", month);
        ApprovalRequired();
        using var site = Admin();
        site.Get(Page);
        // An unknown code is answered with the invalid text.
        Assert.Equal("Invalid EmployeeCode", site.Ajax("Transactions/EmpShiftSingle.aspx?EmployeeCodeID=SH009"));
        // A known code is accepted, and this Ajax call picks the employee for the page's grid.
        Assert.DoesNotContain("Invalid", site.Ajax("Transactions/EmpShiftSingle.aspx?EmployeeCodeID=SH003"));
        // Fetched again so the grid shows the pick made by the Ajax call.
        var page = site.Get(Page);
        var option = Regex.Match(page, $@"<option value=""(\d+)"">Dec-{Year}<").Groups[1].Value;
        page = site.PostBack(Page, null, new Dictionary<string, string> { ["__EVENTTARGET"] = P + "ddl_Month", ["__EVENTARGUMENT"] = "", [P + "ddl_Month"] = option });
        // The second day dropdown of the only grid row, which is SH003's day 2 after the temporary
        // picks were cleared.
        var day2 = Regex.Matches(page, @"<select name=""([^""]*ddlShiftShortName\d*)""").Select(m => m.Groups[1].Value).ElementAt(1);
        page = site.PostBack(Page, null, new Dictionary<string, string> { ["__EVENTTARGET"] = P + "btn_Save", ["__EVENTARGUMENT"] = "", [day2] = ShiftId("AD").ToString() });
        Assert.Equal("Shift Requisition Saved Successfully", AlertTexts(page).Replace("x.responseText", "").Trim());
        // With approval required the saved requisition stays Pending.
        Assert.Equal("Pending", Db.Scalar("SELECT Status FROM TA_Tbl_ShiftRequisition WHERE RequisitionDate = $1 AND EmployeeID = $2 AND Day2 IS NOT NULL", month, EmpId("SH003")));
    }

    /// <summary>Without approval, a requisition whose first day is chosen and a later day left at -Select- saves that day blank.</summary>
    [PageFact("Transactions/TA_UI_Transaction_ShiftRequisitionAdd.aspx")]
    public void T15_a_requisition_saved_without_approval_keeps_a_day_left_at_select_blank()
    {
        // Switches the company's approval off for this test and restores it in the finally block,
        // because the other requisition tests expect approval.
        const string Page = "Transactions/TA_UI_Transaction_ShiftRequisitionAdd.aspx";
        var month = new DateTime(Year, 4, 1);
        Clear(4, "SH003");
        Db.Execute("DELETE FROM TA_Tbl_TempShiftAllocation");
        Db.Execute("DELETE FROM TA_Tbl_ShiftRequisition WHERE RequisitionDate = $1", month);
        Db.Execute("UPDATE TA_Tbl_ApprovalSettings SET ShiftRequisition = 0 WHERE CompanyId = 101");
        try
        {
            using var site = Admin();
            site.Get(Page);
            site.Ajax("Transactions/EmpShiftSingle.aspx?EmployeeCodeID=SH003");
            var page = site.Get(Page);
            var option = Regex.Match(page, $@"<option value=""(\d+)"">Apr-{Year}<").Groups[1].Value;
            page = site.PostBack(Page, null, new Dictionary<string, string> { ["__EVENTTARGET"] = P + "ddl_Month", ["__EVENTARGUMENT"] = "", [P + "ddl_Month"] = option });
            var days = Regex.Matches(page, @"<select name=""([^""]*ddlShiftShortName\d*)""").Select(m => m.Groups[1].Value).ToList();
            page = site.PostBack(Page, null, new Dictionary<string, string>
                { ["__EVENTTARGET"] = P + "btn_Save", ["__EVENTARGUMENT"] = "", [days[0]] = ShiftId("AX").ToString(), [days[2]] = "-Select-" });
            Assert.Contains("Shift Requisition Saved Successfully", AlertTexts(page));
            // In PostgreSQL a null operand makes || give null, so Day3 is coalesced to a dash. The
            // expected value means the row was approved at once, Day1 holds AX's id and Day3
            // stayed null.
            Assert.Equal("Approved/" + ShiftId("AX") + "/-", Db.Scalar("SELECT Status || '/' || Day1 || '/' || coalesce(Day3, '-') FROM TA_Tbl_ShiftRequisition " +
                "WHERE RequisitionDate = $1 AND EmployeeID = $2", month, EmpId("SH003")));
        }
        finally
        {
            // ApprovalRequired upserts, so it restores the setting even if the test failed part
            // way.
            ApprovalRequired();
        }
    }

    /// <summary>
    /// One postback of the exchange page's save, with company, date and both codes, returning the
    /// response HTML.
    /// </summary>
    static string Exchange(SiteClient site, string company, DateTime day, string code1, string code2)
    {
        const string Page = "Transactions/TA_UI_Transaction_ShiftExchange.aspx";
        site.Get(Page);
        return site.PostBack(Page, null, new Dictionary<string, string>
        {
            ["__EVENTTARGET"] = P + "btn_Save", ["__EVENTARGUMENT"] = "", [P + "ddlCompany"] = company,
            [P + "txt_E1Date"] = day.ToString("MM/dd/yyyy"), [P + "txt_Ecode1"] = code1, [P + "txt_Ecode2"] = code2,
        });
    }

    /// <summary>
    /// October sheet: SH001 is AD every day, SH002 AX, and SH003 AD except AN on the 4th. The
    /// exchange day is the 5th.
    /// </summary>
    [PageFact("Transactions/TA_UI_Transaction_ShiftExchange.aspx")]
    public void T17_two_employees_exchange_the_shifts_of_a_day_unless_it_overlaps_the_day_before()
    {
        using var site = Admin();
        var day = new DateTime(Year, 10, 5);
        Clear(10, "SH001", "SH002", "SH003");
        // ANY with an int array deletes the temporary rows of all three employees in one
        // statement.
        Db.Execute("DELETE FROM TA_Tbl_TemporaryShiftAllocation WHERE EmployeeId = ANY ($1)", new[] { EmpId("SH001"), EmpId("SH002"), EmpId("SH003") });
        Assert.Equal("Import Successed", AlertTexts(Import(site, Row("SH001", 10, "AD", "AD", "AD", "AD", "AD", "AD"),
            Row("SH002", 10, "AX", "AX", "AX", "AX", "AX", "AX"), Row("SH003", 10, "AD", "AD", "AD", "AN", "AD", "AD"))));
        site.Get("Masters/EmployeeRemote.aspx?ID=101");
        // The Ajax lookup returns the shift short name of the employee on the date.
        Assert.Equal("AX", site.Ajax($"Transactions/AjaxShiftExchange.aspx?EmpId=SH002&EDate={day:MM/dd/yyyy}"));
        Assert.Contains(",~,Sam Shifter", site.Ajax("Transactions/EmpName_ShiftExchange.aspx?EmpId=SH001"));

        // Company 0 is refused before any exchange is made.
        Assert.Equal("Select Company", AlertTexts(Exchange(site, "0", day, "SH001", "SH002")));
        // The exchange swaps the two shifts of the day, and the day before keeps its AD.
        Assert.StartsWith("Shift Exchanged successfully", AlertTexts(Exchange(site, "101", day, "SH001", "SH002")));
        Assert.Equal("AX", ShiftOn("SH001", day));
        Assert.Equal("AD", ShiftOn("SH002", day));
        Assert.Equal("AD", ShiftOn("SH001", day.AddDays(-1)));
        Assert.Contains("SH001 - Sam Shifter", site.Get("Transactions/TA_UI_Transaction_ShiftExchangeList.aspx"));

        // SH003 works nights on the 4th: the early shift of the 5th would overlap it.
        Exchange(site, "101", day, "SH003", "SH001");
        Assert.Equal("AD", ShiftOn("SH003", day));
        Assert.Equal("AX", ShiftOn("SH001", day));
        Assert.Equal(1L, Db.Scalar("SELECT count(*) FROM TA_Tbl_ShiftExchange WHERE ExchangeDate = $1", day));

        // A temporary night shift on the day after is no reason to refuse the early shift of the day.
        Db.Execute("INSERT INTO TA_Tbl_TemporaryShiftAllocation (EmployeeId, FromDate, ToDate, ShiftId) VALUES ($1, $2, $2, $3)", EmpId("SH001"), day.AddDays(-1), ShiftId("AN"));
        Assert.StartsWith("Shift Exchanged successfully", AlertTexts(Exchange(site, "101", day.AddDays(-2), "SH001", "SH002")));
        Assert.Equal("AX", ShiftOn("SH001", day.AddDays(-2)));

        // The employee picker of the page lists the company's employees to choose from.
        const string Picker = "Transactions/PopUp_ShiftExchange.aspx?Txt=txt_Ecode1";
        site.Get("Masters/EmployeeRemote.aspx?ID=101");
        site.Get(Picker);
        // The picker posts without P and lists matching codes as option values.
        Assert.Contains("value=\"SH003\"", site.PostBack(Picker, null, new Dictionary<string, string> { ["__EVENTTARGET"] = "butGo", ["__EVENTARGUMENT"] = "", ["txtEmployeeId"] = "SH00" }));
    }

    /// <summary>
    /// Punches on November 2 are seeded, and the page offers a shift for each employee from the
    /// first punch.
    /// </summary>
    [PageFact("Transactions/TA_UI_Transaction_NearestShiftAllocation.aspx")]
    public void T14_the_shift_nearest_to_the_first_punch_is_offered_and_allocated_for_the_ticked_day()
    {
        const string Page = "Transactions/TA_UI_Transaction_NearestShiftAllocation.aspx";
        using var site = Admin();
        var day = new DateTime(Year, 11, 2);
        Clear(11, "SH001", "SH002");
        // Clears all raw punches of the two employees, so only the ones inserted next are seen.
        Db.Execute("DELETE FROM TA_Tbl_RawData WHERE Employee_Code_Id IN ('SH001', 'SH002')");
        Db.Execute("INSERT INTO TA_Tbl_RawData (Employee_Code_Id, PunchDate, PunchTime, PunchType, Terminal_Id) VALUES " +
                   "('SH001', $1, '05:10', 'In', 1), ('SH001', $1, '13:05', 'Out', 1), ('SH002', $1, '08:50', 'In', 1)", day);

        site.Get(Page);
        var list = site.PostBack(Page, null, new Dictionary<string, string>
        {
            ["__EVENTTARGET"] = P + "btn_View", ["__EVENTARGUMENT"] = "",
            [P + "txtFromDate"] = day.ToString("MM/dd/yyyy"), [P + "txtToDate"] = day.ToString("MM/dd/yyyy"),
        });
        // Keeps only the table rows that show one of the test employees' codes.
        var rows = Regex.Matches(list, @"<tr.*?</tr>", RegexOptions.Singleline).Select(m => m.Value).Where(r => r.Contains(">SH00")).ToList();
        Assert.Contains(">05:10<", rows.Single(r => r.Contains(">SH001<")));
        // SH001's first punch at 05:10 is offered AX, and SH002's 08:50 punch is offered AD.
        Assert.Contains(">AX<", rows.Single(r => r.Contains(">SH001<")));
        Assert.Contains(">AD<", rows.Single(r => r.Contains(">SH002<")));

        // Saving with no row ticked changes nothing.
        var save = new Dictionary<string, string> { ["__EVENTTARGET"] = P + "btnSave", ["__EVENTARGUMENT"] = "", [P + "hdnSelectRow"] = "" };
        Assert.Contains("alert(", site.PostBack(Page, null, save));
        Assert.Null(ShiftOn("SH001", day));

        // The page is listed afresh so the checkbox name comes from a new listing.
        site.Get(Page);
        list = site.PostBack(Page, null, new Dictionary<string, string>
        {
            ["__EVENTTARGET"] = P + "btn_View", ["__EVENTARGUMENT"] = "",
            [P + "txtFromDate"] = day.ToString("MM/dd/yyyy"), [P + "txtToDate"] = day.ToString("MM/dd/yyyy"),
        });
        var sh001 = Regex.Matches(list, @"<tr.*?</tr>", RegexOptions.Singleline).Select(m => m.Value).Single(r => r.Contains(">SH001<"));
        // Both the hidden row marker and SH001's checkbox are set, and only SH001 gets its offered
        // shift.
        save[P + "hdnSelectRow"] = "1";
        save[Regex.Match(sh001, @"name=""([^""]*chkSelect)""").Groups[1].Value] = "on";
        site.PostBack(Page, null, save);
        Assert.Equal("AX", ShiftOn("SH001", day));
        Assert.Null(ShiftOn("SH002", day));
    }

    /// <summary>
    /// Auto shift configuration is imported per employee with up to five shifts.
    /// </summary>
    [PageFact("Transactions/TA_UI_Transaction_AutoShiftImport.aspx")]
    public void T13_auto_shifts_are_imported_and_a_row_naming_an_unknown_shift_is_refused()
    {
        const string Page = "Transactions/TA_UI_Transaction_AutoShiftImport.aspx";
        using var site = Admin();
        Db.Execute("DELETE FROM TA_Tbl_AutoShiftConfiguration WHERE EmployeeId IN ($1, $2)", EmpId("SH001"), EmpId("SH002"));
        string Upload(params string[] rows)
        {
            site.Get(Page);
            // The sheet has code and name columns, then five shift columns.
            var csv = Encoding.UTF8.GetBytes("EmployeeId,Employee_Name,ShiftId1,ShiftId2,ShiftId3,ShiftId4,ShiftId5\r\n" + string.Join("\r\n", rows) + "\r\n");
            return site.PostFile(Page, null, P + "fuAutoShift", "auto.csv", csv, new Dictionary<string, string> { ["__EVENTTARGET"] = P + "btn_Upload", ["__EVENTARGUMENT"] = "" });
        }
        // concat_ws skips nulls, so an employee with only the first shift gives "AN" with no
        // trailing comma.
        string Shifts(string code) => (string)Db.Scalar("SELECT concat_ws(',', s1.Shift_ShortName, s2.Shift_ShortName) FROM TA_Tbl_AutoShiftConfiguration a " +
            "LEFT JOIN TA_Tbl_Shift s1 ON s1.Shift_Id = a.ShiftId1 LEFT JOIN TA_Tbl_Shift s2 ON s2.Shift_Id = a.ShiftId2 WHERE a.EmployeeId = $1", EmpId(code));

        // SH002's shift is given as an id rather than a short name, and it is still stored as AN.
        Assert.Equal("Auto Shift data imported successfully", AlertTexts(Upload("SH001,Sam,AD,AX,,,", $"SH002,Sue,{ShiftId("AN")},,,,")));
        Assert.Equal("AD,AX", Shifts("SH001"));
        Assert.Equal("AN", Shifts("SH002"));
        // Re-importing SH002 with a quoted, comma-containing name replaces its shifts with AX,AD.
        Assert.Equal("Auto Shift data imported successfully", AlertTexts(Upload("SH002,\"Sue, Senior\",AX,AD,,,")));
        Assert.Equal("AX,AD", Shifts("SH002"));

        // An unknown shift is refused, and SH001 keeps AD,AX.
        var page = Upload("SH001,Sam,ZZ,,,,");
        Assert.StartsWith("Auto Shift is not imported Successfully", AlertTexts(page));
        Assert.Contains("Unknown shift ZZ", page);
        Assert.Equal("AD,AX", Shifts("SH001"));
    }
}
