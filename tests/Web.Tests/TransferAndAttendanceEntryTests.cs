/*
 * Exercises the employee transfer and monthly attendance entry pages as the administrator,
 * checking the page text, the inline script and the database rows after each postback. Transfer
 * first posts the employee code so the page fills its unit list, then posts the save with the
 * unit, the dates and the Operator designation looked up in the database. LevelOf reads an
 * employee's latest level row, which a saved transfer adds and a deleted one undoes. EnterDays
 * lists the month's TR00x employees, puts the matching grid row into edit mode and posts its
 * update; Present returns -1 when no entry is stored.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Web.Tests;

/// <summary>
/// Transactions, as the administrator (SuperAdmin): T25 employee transfers (TR001 Finance,
/// TR002 Production, TR003 Logistics of Data/62_transfers_attendance_entry.sql), T27 monthly attendance entry.
/// </summary>
public class TransferAndAttendanceEntryTests
{
    const string P = "ctl00$BodyContentPH$";
    const string List = "Transactions/TA_UI_Transaction_Transfer.aspx", Add = "Transactions/TA_UI_Transaction_TransferAdd.aspx";

    static SiteClient Admin()
    {
        var site = new SiteClient();
        site.Get("Index.aspx");
        site.PostBack("Index.aspx", "btn_Enter", new Dictionary<string, string> { ["txt_UserName"] = "admin", ["txt_Password"] = "admin@123" });
        return site;
    }

    /// <summary>
    /// Converts whatever numeric type the query returns to int, so ids and counts compare with int
    /// literals.
    /// </summary>
    static int Scalar(string sql, params object[] args) => Convert.ToInt32(Db.Scalar(sql, args));

    /// <summary>Picks the employee by code (the code box posts back) and saves its transfer to the unit from the date.</summary>
    static string Transfer(SiteClient site, string code, int unit, string from, string to = "")
    {
        site.Get(Add);
        // Posting the code box as __EVENTTARGET runs its postback; the returned page must already
        // offer the target unit before the save.
        var page = site.PostBack(Add, null, new Dictionary<string, string> { ["__EVENTTARGET"] = P + "txt_EmployeeId", ["__EVENTARGUMENT"] = "", [P + "txt_EmployeeId"] = code });
        // The option check is skipped when from is empty, which is how the refusal tests post
        // without a date.
        if (from != "")
            Assert.Contains($"<option value='{unit}'>", page);
        // hdndepart carries the target unit, TextBox9 the start date and TextBox1 the optional end
        // date. The returned HTML holds either the success text or the refusal.
        return site.PostBack(Add, P + "btn_Save", new Dictionary<string, string>
        {
            [P + "txt_EmployeeId"] = code, [P + "hdndepart"] = unit.ToString(), [P + "TextBox9"] = from, [P + "TextBox1"] = to,
            [P + "ddl_Designation"] = Scalar("SELECT TitleId FROM TA_Tbl_Designation WHERE TitleName = 'Operator'").ToString(),
        });
    }

    /// <summary>
    /// Ties on EffectiveDate are broken by the higher EmployeeLevelId, so one row is always picked.
    /// </summary>
    static int LevelOf(string code) => Scalar(
        "SELECT el.LevelId FROM TA_Tbl_EmployeeLevel el JOIN TA_Tbl_Employee e ON e.Employee_Id = el.EmployeeId " +
        "WHERE e.Employee_Code_Id = $1 ORDER BY el.EffectiveDate DESC, el.EmployeeLevelId DESC LIMIT 1", code);

    [PageFact(List)]
    public void T25_two_employees_are_transferred_listed_and_a_transfer_deleted()
    {
        using var site = Admin();
        // The landing page must link to the transfer list.
        Assert.Contains("Transactions/TA_UI_Transaction_Transfer.aspx", site.Get("Landing.aspx"));
        Assert.Contains("Transferred Saved successfully", Transfer(site, "TR001", 103, "03/02/2026"));
        Assert.Contains("Transferred Saved successfully", Transfer(site, "TR002", 102, "03/09/2026", "12/31/2026"));
        // Each saved transfer sets the employee's current level to the target unit.
        Assert.Equal(103, LevelOf("TR001"));
        Assert.Equal(102, LevelOf("TR002"));

        var list = site.Get(List);
        Assert.Contains(">Acme Industries/Production<", list);
        // A transfer with an end date is listed as its date range.
        Assert.Contains(">03/09/2026 - 12/31/2026<", list);
        Assert.Contains(">Operator<", list);

        var target = RowButton(list, ">TR002<", "$btnDelete");
        site.PostBack(List, null, new Dictionary<string, string> { ["__EVENTTARGET"] = target, ["__EVENTARGUMENT"] = "" });
        // After the delete, LevelOf reads 103 for TR002 instead of the 102 of the removed
        // transfer.
        Assert.Equal(103, LevelOf("TR002"));
        Assert.DoesNotContain(">TR002<", site.Get(List));
        // site.Text is the list just fetched, where TR001's transfer is still shown.
        Assert.Contains(">TR001<", site.Text);
    }

    [PageFact(List)]
    public void T25_the_list_answering_a_delete_no_longer_shows_the_deleted_transfer()
    {
        // Clears TR001's earlier transfers so only the one saved here appears in the list.
        Db.Execute("DELETE FROM TA_Tbl_EmployeeTransfer WHERE Employee_Code = 'TR001'");
        using var site = Admin();
        Assert.Contains("Transferred Saved successfully", Transfer(site, "TR001", 102, "04/06/2026"));
        var target = RowButton(site.Get(List), ">TR001<", "$btnDelete");
        // The response to the delete postback itself, not a later GET, must already lack the row.
        Assert.DoesNotContain(">TR001<", site.PostBack(List, null, new Dictionary<string, string> { ["__EVENTTARGET"] = target, ["__EVENTARGUMENT"] = "" }));
    }

    [PageFact(Add)]
    public void T25_a_transfer_without_its_date_or_to_the_same_unit_is_refused()
    {
        using var site = Admin();
        // The page's script refuses the save in the browser: no date, or the picked employee's own unit (105).
        site.Get(Add);
        var page = site.PostBack(Add, null, new Dictionary<string, string> { ["__EVENTTARGET"] = P + "txt_EmployeeId", ["__EVENTARGUMENT"] = "", [P + "txt_EmployeeId"] = "TR003" });
        // The save button is wired to the client-side check, and the picked employee's own unit
        // 105 is in the script.
        Assert.Contains("return checkTransfer();", page);
        Assert.Contains("if (from == '') { alert('Enter the date the transfer begins')", page);
        Assert.Contains("hdndepart').value == '105') { alert('The employee is already in this unit')", page);
        // No unit picked, or an end before the beginning: refused with the texts the page hands to SetAlertMessages.
        var first = site.Get(Add);
        Assert.Contains("SetAlertMessages('Fill details','Fill From Date and To Date ')", first);
        // The same script's date texts keep within their quotes, so the script runs (SetAlertMessages with it).
        Assert.Contains("','Incorrect date format \"{0}\" must be in DD-MON-YYYY','", first);
        Assert.Contains("hdndepart').value == '') { alert(texts[0])", page);
        Assert.Contains("new Date(to) < new Date(from)) { alert(texts[1])", page);
        // Posted without it, the procedure refuses both.
        Assert.Contains("Enter the date the transfer begins", Transfer(site, "TR003", 105, ""));
        // The server-side refusals come back in the page, and no TR003 transfer row is written.
        Assert.Contains("The employee is already in this unit", Transfer(site, "TR003", 105, "03/02/2026"));
        Assert.Equal(0, Scalar("SELECT count(*) FROM TA_Tbl_EmployeeTransfer WHERE Employee_Code = 'TR003'"));
    }

    [PageFact(Add)]
    public void T25_a_transfer_saved_with_a_code_that_matches_no_employee_is_refused()
    {
        using var site = Admin();
        site.Get(Add);
        site.PostBack(Add, null, new Dictionary<string, string> { ["__EVENTTARGET"] = P + "txt_EmployeeId", ["__EVENTARGUMENT"] = "", [P + "txt_EmployeeId"] = "TR003" });
        // TR003 is picked first, then the save posts TR0X3, which matches no employee; nothing is
        // stored for it.
        Assert.Contains("alert('Employee Id not found')", Transfer(site, "TR0X3", 103, ""));
        Assert.Equal(0, Scalar("SELECT count(*) FROM TA_Tbl_EmployeeTransfer WHERE Employee_Code = 'TR0X3'"));
    }

    const string Entry = "Transactions/TA_UI_Transactions_AttendanceEntry.aspx";

    /// <summary>Lists the OL employees of the month, edits the row of the code and updates it with the days given.</summary>
    static string EnterDays(SiteClient site, int month, string code, string present, string other)
    {
        // The TR00 filter keeps the list to the test employees; the year is always the current
        // year.
        var filter = new Dictionary<string, string> { [P + "txtEmployeeId"] = "TR00", [P + "ddlMonth"] = month.ToString(), [P + "ddlYear"] = DateTime.Today.Year.ToString() };
        site.Get(Entry);
        var page = site.PostBack(Entry, P + "btn_View", filter);
        // The row index is the code's position among the TR00x cells in page order. That is the
        // index Edit$ takes.
        var rows = Regex.Matches(page, @">TR00\d<").Select(m => m.Value).ToList();
        var row = rows.IndexOf(">" + code + "<");
        Assert.True(row >= 0);
        const string grid = P + "grv_AttendenceEntry";
        // Posting Edit$ and the row to the grid puts that row in edit mode; for example, TR002
        // listed second gives Edit$1.
        site.PostBack(Entry, null, new Dictionary<string, string>(filter) { ["__EVENTTARGET"] = grid, ["__EVENTARGUMENT"] = "Edit$" + row });
        // The edited row's text box names are read from the page because they carry the row's
        // generated prefix.
        var name = Regex.Match(site.Text, "name=\"([^\"]*txtPresentDays)\"").Groups[1].Value;
        return site.PostBack(Entry, null, new Dictionary<string, string>(filter)
        {
            ["__EVENTTARGET"] = name.Replace("txtPresentDays", "ctl00"), ["__EVENTARGUMENT"] = "", [name] = present, [name.Replace("txtPresentDays", "txtDifferentdays")] = other,
        });
    }

    /// <summary>
    /// coalesce over max returns -1 when the month has no entry for the employee.
    /// </summary>
    static decimal Present(string code, int month) => Convert.ToDecimal(Db.Scalar(
        "SELECT coalesce(max(a.PresentDays), -1) FROM TA_Tbl_AttendanceEntry a JOIN TA_Tbl_Employee e ON e.Employee_Id = a.Employee_Id " +
        "WHERE e.Employee_Code_Id = $1 AND a.Month = $2 AND a.Year = $3", code, month, DateTime.Today.Year));

    [PageFact(Entry)]
    public void T27_present_days_of_two_employees_are_entered_and_listed()
    {
        using var site = Admin();
        // May has 31 days: 22 + 9 and 20.5 + 10.5 both make 31.
        EnterDays(site, 5, "TR001", "22", "9");
        var page = EnterDays(site, 5, "TR002", "20.5", "10.5");
        Assert.Equal(22m, Present("TR001", 5));
        Assert.Equal(20.5m, Present("TR002", 5));
        // Stored days are listed with one decimal, so 22 shows as 22.0.
        Assert.Contains(">22.0<", page);
        Assert.Contains(">20.5<", page);
    }

    [PageFact(Entry)]
    public void T27_days_that_make_up_a_30_day_month_are_entered()
    {
        using var site = Admin();
        // April has 30 days: 20 + 10 = 30, which is accepted.
        EnterDays(site, 4, "TR001", "20", "10");
        Assert.Equal(20m, Present("TR001", 4));
    }

    [PageFact(Entry)]
    public void T27_days_that_do_not_make_up_the_month_or_no_present_days_are_refused()
    {
        using var site = Admin();
        // June has 30 days, so 20 + 5 = 25 is refused and nothing is stored. An empty present
        // count is refused with the Present Days(s) message.
        EnterDays(site, 6, "TR001", "20", "5");
        Assert.Contains("Present Days(s)", EnterDays(site, 6, "TR002", "", "5"));
        Assert.Equal(-1m, Present("TR001", 6));
        Assert.Equal(-1m, Present("TR002", 6));
    }
}
