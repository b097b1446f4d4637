/*
 * Three page tests drive the site as the signed-in administrator through SiteClient gets,
 * postbacks and AJAX calls, then check database rows through Db or the returned HTML through
 * regular expressions. Each test sets up the state it depends on: the allocation test rewrites
 * employee 9301's permanent shift row for May of the current year before opening the popup, and
 * the picker test picks the department by an AJAX call before listing employees. Names of grid and
 * checkbox controls are read from the returned HTML rather than written out, since the page gives
 * them prefixes.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Web.Tests;

/// <summary>
/// The shift allocation view's day before an Off day (T13), the permission add page's texts of the
/// remaining-hours answers (T04) and the CC picker of the leave and permission pages (T01, T04), as the
/// administrator, on T9301-T9303 of CC Works (Data/93_cc_works.sql).
/// </summary>
public class AllocationViewHoursAndCcPickerTests
{
    /// <summary>
    /// Client ID prefix of controls in the content placeholder; an id is checked as this prefix
    /// plus the server name, as in ctl00_BodyContentPH_txtApprovalCC.
    /// </summary>
    const string P = "ctl00_BodyContentPH_";

    static SiteClient Admin() => SystemSettingsTests.SignIn("admin", "admin@123");

    /// <summary>
    /// Shifts are looked up by short name, so the test holds whatever ids the shift rows got.
    /// </summary>
    static int ShiftId(string name) => (int)Db.Scalar("SELECT Shift_Id FROM TA_Tbl_Shift WHERE Shift_ShortName = $1", name);

    [PageFact("Transactions/ShiftAllocationView_Popup.aspx")]
    public void T13_a_day_before_an_Off_day_is_changed()
    {
        const string Popup = "Transactions/ShiftAllocationView_Popup.aspx?Shift=Permanent";
        int year = DateTime.Today.Year;
        Db.Execute("DELETE FROM TA_Tbl_PermanentShiftAllocation WHERE EmployeeId = 9301 AND Year = $1 AND Month = 5", year);
        // Day 1 and day 3 get shift AD and day 2 gets -1, the Off day, which makes day 1 the day
        // before an Off day.
        Db.Execute("INSERT INTO TA_Tbl_PermanentShiftAllocation (EmployeeId, Year, Month, Day1Shift, Day2Shift, Day3Shift) VALUES (9301, $1, 5, $2, -1, $2)", year, ShiftId("AD"));
        using var site = Admin();
        site.Get("Masters/EmployeeRemote.aspx?ID=9300");
        site.Get(Popup);
        // Viewing employee T9301 from the 1st to the 31st of May lists the row just inserted,
        // which the next postback edits as grid row 0.
        site.PostBack(Popup, null, new Dictionary<string, string> { ["__EVENTTARGET"] = "btn_View", ["__EVENTARGUMENT"] = "", ["txtEmployeeId"] = "T9301",
            ["txtFromDate"] = $"05/01/{year}", ["txtToDate"] = $"05/31/{year}" });
        var page = site.PostBack(Popup, null, new Dictionary<string, string> { ["__EVENTTARGET"] = "grv_Shift", ["__EVENTARGUMENT"] = "Edit$0" });
        // The day-1 dropdown's full posted name is read from the edit-mode page, because the grid
        // prefixes it.
        string day1 = Regex.Match(page, @"name=""([^""]*ddlDay1Shift)""").Groups[1].Value;
        site.PostBack(Popup, null, new Dictionary<string, string> { ["__EVENTTARGET"] = "grv_Shift", ["__EVENTARGUMENT"] = "Update$0", [day1] = ShiftId("AX").ToString() });
        // Day 1 must now hold AX while day 2 keeps -1: updating the day before the Off day leaves
        // the Off day as it was.
        Assert.Equal(new object[] { ShiftId("AX"), -1 }, new[] { "Day1Shift", "Day2Shift" }.Select(d =>
            Db.Scalar($"SELECT {d} FROM TA_Tbl_PermanentShiftAllocation WHERE EmployeeId = 9301 AND Year = $1 AND Month = 5", year)));
    }

    [PageFact("Transactions/TA_UI_Transactions_LeavePermissionAdd.aspx")]
    public void T04_the_remaining_hours_answers_are_shown_as_their_texts()
    {
        using var site = Admin();
        // Today as MM/dd/yyyy, escaped because the slashes would otherwise go into the query
        // string as they are.
        var day = Uri.EscapeDataString(DateTime.Today.ToString("MM/dd/yyyy"));
        Assert.Equal("MaxInstancesMonthExceed", site.Ajax($"Transactions/NumberofRemainingHoursCount.aspx?EmpId=9301&permissionDate={day}"));
        Assert.Equal("Fail", site.Ajax($"Transactions/NumberofRemainingHoursCount.aspx?EmpId=9302&permissionDate={day}"));
        var html = site.Get("Transactions/TA_UI_Transactions_LeavePermissionAdd.aspx");
        // The code passes 14 texts, the last two those of Fail and MaxInstancesMonthExceed; RemainingHours alerts them.
        var call = Regex.Match(html, @"SetAlertMessagesAjax_Permission\('(.*?)'\);").Groups[1].Value.Split("','");
        // call[12..] takes the 13th and 14th texts, indexes 12 and 13 of the 14 passed.
        Assert.Equal(new[] { "Permission Hours Not defined for this employee", "Maximum Number of Instances of OD per month exceeds" }, call[12..]);
        // The function's parameter names line up with the call's arguments by position, so
        // names[12] and names[13] receive the texts checked above; the equal counts make that
        // pairing hold.
        var names = Regex.Match(html, @"function SetAlertMessagesAjax_Permission\(([^)]*)\)").Groups[1].Value.Split(", ");
        Assert.Equal(call.Length, names.Length);
        Assert.Contains($"remainingTexts = {{ Fail: {names[12]}, MaxInstancesMonthExceed: {names[13]} }}", html);
        // An answer with fewer than two parts is alerted as its text from remainingTexts, or as
        // the raw answer when it has none.
        Assert.Contains("if (p.length < 2) { alert(remainingTexts[t] || t); return; }", html);
    }

    [PageFact("Transactions/GetEmailIds.aspx")]
    public void T01_T04_the_CC_button_opens_the_picker_whose_two_picked_addresses_fill_the_CC_box()
    {
        using var site = Admin();
        site.Get("Transactions/TA_UI_Transactions_LeavePermission.aspx");   // the view is opened from the list
        int id = (int)Db.Scalar("SELECT Permission_Id FROM TA_Tbl_Permission WHERE Employee_Id = 9301 LIMIT 1");
        foreach (var page in new[] { "TA_UI_Transactions_LeavePermissionAdd.aspx", "TA_UI_Transactions_MultipleLeaveApplicationAdd.aspx", $"TA_UI_Transactions_LeavePermissionView.aspx?Permission_Id={id}" })
        {
            var html = site.Get("Transactions/" + page);
            // The iframe is searched for only inside the myModal div, so another iframe on the
            // page cannot match; an empty result means the modal has no frame.
            var frame = Regex.Match(Regex.Match(html, "<div id=\"myModal\" class=\"modal\".*?</iframe>", RegexOptions.Singleline).Value, "<iframe id=\"([^\"]*)\"").Groups[1].Value;
            Assert.NotEqual("", frame);
            Assert.Contains($"id=\"{P}txtApprovalCC\"", html);
            // The input's apostrophes are turned into &#39; so the match holds whether the page
            // writes the onclick quotes encoded or not.
            Assert.Contains($"onclick=\"document.getElementById(&#39;{frame}&#39;).src = &#39;GetEmailIds.aspx?MailType=CC&#39;; $(&#39;#myModal&#39;).modal(&#39;show&#39;); return false;",
                Regex.Match(html, $"<input[^>]*id=\"{P}btnApprovalCC\"[^>]*>").Value.Replace("'", "&#39;"));
        }
        const string Picker = "Transactions/GetEmailIds.aspx?MailType=CC";
        Assert.Contains("id=\"divOrgLevels\"", site.Get(Picker));
        site.Ajax("Masters/TA_UI_Master_getOrg.aspx?level=9301");   // the department chosen in its lists
        var list = site.PostBack(Picker, "btn_Go");
        foreach (var code in new[] { "T9301", "T9303" })
        {
            // The checkbox's name is taken from the same table row as the employee code; the
            // lookahead stops the match at </tr>, so a box in another row is never picked.
            var box = Regex.Match(list, $@"name=""([^""]*deletethis)""(?:(?!</tr>).)*>{code}<", RegexOptions.Singleline).Groups[1].Value;
            // Each tick posts back with the box as event target, and the returned list is kept so
            // the next box name comes from the current page.
            list = site.PostBack(Picker, null, new Dictionary<string, string> { ["__EVENTTARGET"] = box, ["__EVENTARGUMENT"] = "", [box] = "on" });
        }
        site.PostBack(Picker, "btnAddCC");
        // The picked addresses are joined with ';' in the order they were ticked.
        Assert.Equal("t9301@example.com;t9303@example.com", site.Value("txtAddCC"));
        site.PostBack(Picker, "btn_Ok");
        // Ok returns a script that writes the same list into the CC box and then hides the modal
        // through parent.
        Assert.Contains($"getElementById('{P}txtApprovalCC').value='t9301@example.com;t9303@example.com';}}parent.$('#myModal').modal('hide');", site.Text);
    }
}
