/*
 * Drives the permission and leave application pages as a signed-in user, in the way their scripts
 * do. Each test reads a figure from an AJAX page, posts the form back with that figure in its
 * hidden fields, and then reads the figure again or counts rows in the database. SignIn and every
 * Apply helper fetch a page before posting back to it. Each test first deletes its employee's
 * earlier rows so that the counts start from the same point on every run.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using Xunit;

namespace Web.Tests;

/// <summary>
/// The permission hours (T04) and comp off, restricted holidays and the leave quota pop-up (T01), as the
/// pages' scripts ask them of their AJAX pages. B8902 (Data/89_permission_hours_comp_off.sql) applies for B8901, whose
/// shift of 9 to 6 has a lunch break of 1:00-1:45 and a tea break of 4:00-4:15 and whose Sundays are
/// weekly offs, and for B8903, who has earned 2 comp-off days.
/// </summary>
public class PermissionHoursAndLeaveQuotaTests
{
    /// <summary>
    /// The prefix the master page gives every control in its body placeholder; form keys are the
    /// control id with this prefix in front.
    /// </summary>
    const string Body = "ctl00$BodyContentPH$";
    const string Permission = "Transactions/TA_UI_Transactions_LeavePermissionAdd.aspx", Leave = "Transactions/TA_UI_Transactions_LeaveApplicationAdd.aspx";

    /// <summary>
    /// Returns a client signed in as B8902. The index page is fetched before its postback, so the
    /// sign-in is posted from a loaded form.
    /// </summary>
    static SiteClient SignIn()
    {
        var site = new SiteClient();
        site.Get("Index.aspx");
        site.PostBack("Index.aspx", "btn_Enter", new Dictionary<string, string> { ["txt_UserName"] = "B8902", ["txt_Password"] = "emp@1001" });
        return site;
    }

    /// <summary>
    /// Month/day/year with the invariant culture, so the query strings and form fields do not
    /// depend on the machine's culture; the fifth of March becomes 03/05 followed by the year.
    /// </summary>
    static string D(DateTime d) => d.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);

    /// <summary>The first day from tomorrow on that is (or is not) a Sunday.</summary>
    static DateTime Next(bool sunday)
    {
        // The search starts at tomorrow, so the day is never today or in the past. The loop stops
        // at the first day whose Sunday test matches the flag, at most six days further on.
        var d = DateTime.Today.AddDays(1);
        while ((d.DayOfWeek == DayOfWeek.Sunday) != sunday) d = d.AddDays(1);
        return d;
    }

    /// <summary>What NumberOfHours() asks when the start and end (hh:mm tt on the day) are typed.</summary>
    static string Hours(SiteClient site, DateTime day, string from, string to) => site.Ajax(
        $"Transactions/NumberofHoursCount.aspx?EmpID=8901&PermissionDate={D(day)}&FromTime={Uri.EscapeDataString(D(day) + " " + from)}&EndTime={Uri.EscapeDataString(D(day) + " " + to)}");

    [PageFact(Permission)]
    public void T04_A_permission_over_a_break_counts_the_hours_less_the_break_and_one_on_a_weekly_off_is_refused()
    {
        // Clears B8901's permissions so that the final count of 2 covers only the saves made in
        // this run.
        Db.Execute("DELETE FROM TA_Tbl_Permission WHERE Employee_Id = 8901");
        using var site = SignIn();
        site.Get(Permission);
        // The page's script calls the same hours page that Hours calls, and it carries the
        // weekly-off message, so the AJAX replies checked below are the ones the page acts on.
        Assert.Contains("get('NumberofHoursCount.aspx?EmpID=' + emp", site.Text);
        Assert.Contains("','Permission Hours fall on the Weekly Off / Global Holiday of the Employee','", site.Text);  // the text of WeeklyOffHoliday
        // A day that is not a Sunday, so it is not a weekly off. Both saves and the break check
        // use this same day.
        var day = Next(sunday: false);
        string Apply(string from, string to, string reason)
        {
            site.Get(Permission);
            // Only the first comma-separated field of each reply is kept. The form carries it in
            // the hidden fields next to the visible hours, as the page's script fills them.
            string remaining = site.Ajax($"Transactions/NumberofRemainingHoursCount.aspx?EmpId=8901&permissionDate={D(day)}").Split(',')[0];
            string hours = Hours(site, day, from, to).Split(',')[0];
            return site.PostBack(Permission, null, new Dictionary<string, string>
            {
                [Body + "txt_EmployeeId"] = "B8901", [Body + "hdnEmployeeId"] = "8901", [Body + "TxtPermissionDate"] = D(day),
                [Body + "txt_StartTime"] = D(day) + " " + from, [Body + "txt_EndTime"] = D(day) + " " + to, [Body + "txt_NumberOfHours"] = hours,
                [Body + "hdnNoOfHours"] = hours, [Body + "hdnRemainNoOfHours"] = remaining, [Body + "txtReason"] = reason,
                ["__EVENTTARGET"] = Body + "btn_add", ["__EVENTARGUMENT"] = "",
            });
        }
        // 12:00 to 2:00 PM is 2:00; taking away the 45-minute lunch break of 1:00-1:45 leaves
        // 1:15.
        Assert.StartsWith("01:15,", Hours(site, day, "12:00:00 PM", "02:00:00 PM"));   // 2 hours less the lunch break
        Assert.Contains("Permission Application saved successfully", Apply("12:00:00 PM", "02:00:00 PM", "T04T01 lunch errand"));
        // A second permission on the same day, 9 to 10 AM, that does not overlap the first is also
        // accepted.
        Assert.Contains("Permission Application saved successfully", Apply("09:00:00 AM", "10:00:00 AM", "T04T01 school"));
        // On a Sunday the reply is the WeeklyOffHoliday code, the one whose message the page
        // carries, in place of hours.
        Assert.Equal("WeeklyOffHoliday", Hours(site, Next(sunday: true), "10:00:00 AM", "11:00:00 AM"));
        // A start of 1:15 PM lies inside the 1:00-1:45 lunch break, so the reply is a code and not
        // hours.
        Assert.Equal("InBetweenBreakHours", Hours(site, day, "01:15:00 PM", "02:30:00 PM"));
        // Only the two accepted saves are stored; the refused checks above were never posted.
        Assert.Equal(2L, Db.Scalar("SELECT count(*) FROM TA_Tbl_Permission WHERE Employee_Id = 8901 AND Reason LIKE 'T04T01%'"));
    }

    /// <summary>A permission that spans one of the shift's two breaks loses that break only.</summary>
    [PageFact("Transactions/NumberofHoursCount.aspx")]
    public void Only_the_breaks_a_permission_spans_are_deducted()
    {
        using var site = SignIn();
        var day = Next(sunday: false);
        // 3:30 to 5:00 is 1:30; only the 4:00-4:15 tea break lies inside it, which leaves 1:15.
        // Across 12:00-5:00 both breaks come off: 5:00 - 0:45 - 0:15 = 4:00.
        Assert.StartsWith("01:15,", Hours(site, day, "03:30:00 PM", "05:00:00 PM"));   // the tea break only
        Assert.StartsWith("04:00,", Hours(site, day, "12:00:00 PM", "05:00:00 PM"));   // both
        Assert.StartsWith("01:00,", Hours(site, day, "10:00:00 AM", "11:00:00 AM"));   // none
    }

    [PageFact(Leave)]
    public void T01_Comp_off_shows_the_earned_days_a_restricted_holiday_its_remaining_count_and_the_quota_pop_up_opens()
    {
        // Removes B8903's applications, so the comp-off balance starts at the 2 earned days and
        // the restricted holiday count at its yearly maximum.
        Db.Execute("DELETE FROM TA_Tbl_LeaveApplication WHERE Employee_Id = 8903");
        using var site = SignIn();
        site.Get(Leave);
        // The employee code typed: the page opens his quota pop-up in the modal's frame; the save checks the comp-off days.
        Assert.Matches(@"\.src = 'PopUp_LeaveAvailedQuota\.aspx\?EmployeeId=' \+ encodeURIComponent\(code\); \$\('#myModal'\)\.modal\('show'\)", site.Text);
        // The iframe the script points at must sit inside the modal's div. The tempered pattern
        // stops at the first closing iframe tag, so an iframe anywhere else does not match.
        Assert.Matches(@"(?s)<div id=""myModal"" class=""modal""[^>]*>(?:(?!</iframe>).)*id=""ctl00_BodyContentPH_iframeLeave""", site.Text);
        Assert.Contains("','Comp Off Days should <= Wday Days');", site.Text);
        // The add button runs CompOffWithinEarned on the client, and the message checked above
        // belongs to that function.
        Assert.Contains("onclick=\"return CompOffWithinEarned();\"", site.Text);
        // Typing the code starts a partial postback of the update panel, with the trigger named
        // after the bar. The reply must call OpenWindowLeaveQuota to open the pop-up.
        Assert.Contains("OpenWindowLeaveQuota(SelectanEmployee)", site.AsyncPostBack(Leave, "ctl00$scMaster", Body + "upLeave|" + Body + "txt_EmployeeId",
            new Dictionary<string, string> { [Body + "txt_EmployeeId"] = "B8903", ["__EVENTTARGET"] = Body + "txt_EmployeeId", ["__EVENTARGUMENT"] = "" }));

        // The CompOffDays element of the comp-off page's XML reply for tomorrow. The result is an
        // empty string when the element is missing.
        string CompOff() => Regex.Match(site.Ajax($"Transactions/AjaxLeaveCompOff.aspx?leaveSource=Comp%20Off&EmpId=8903&ApplicationYearsetting=0&ToDate={D(DateTime.Today.AddDays(1))}"),
            "<CompOffDays>([^<]*)<").Groups[1].Value;
        // Posts a one-day application from the first half to the second half of the day. typeId
        // and left fill the hidden fields that the page's script fills from the AJAX replies.
        string Apply(string type, string typeId, string from, string to, string left, string reason)
        {
            site.Get(Leave);
            return site.PostBack(Leave, null, new Dictionary<string, string>
            {
                [Body + "txt_EmployeeId"] = "B8903", [Body + "hdnEmployeeId"] = "8903", [Body + "txtFromDate"] = from, [Body + "txtToDate"] = to,
                [Body + "ddl_Type"] = type, [Body + "hdnTxtLeaveTypeId"] = typeId, [Body + "ddl_SessionFrom"] = "First half", [Body + "ddl_SessionTo"] = "Second half",
                [Body + "txtReason"] = reason, [Body + "hdnNumberofDaysApplied"] = "1", [Body + "txt_Numberofdays"] = "1", [Body + "hdnleaveRemaining"] = left,
                [Body + "hdnAvailedLeave"] = "0", ["__EVENTTARGET"] = Body + "btnAdd", ["__EVENTARGUMENT"] = "",
            });
        }
        // 2.0 days are earned; taking one tomorrow must leave 1.0.
        Assert.Equal("2.0", CompOff());
        Assert.Contains("saved successfully", Apply("Comp Off", "0", D(DateTime.Today.AddDays(1)), D(DateTime.Today.AddDays(1)), "2.0", "T04T01 comp off"));
        Assert.Equal("1.0", CompOff());

        var holidays = site.Ajax($"Transactions/AjaxLeaveOptions.aspx?leaveSource=Restricted%20Holiday&EmpId=8903&ApplicationYearsetting=0");
        // The id of the restricted holiday described as BR Harvest. In the reply its id element
        // comes just before its description.
        string harvest = Regex.Match(holidays, @"<Holiday_Id>(\d+)</Holiday_Id>\s*<Holiday_Description>BR Harvest<").Groups[1].Value;
        // The yearly maximum for the active year settings, read straight from the database so the
        // page's count can be checked against it.
        int max = Convert.ToInt32(Db.Scalar("SELECT Yearly_Maxdays FROM TA_Tbl_HolidaySettings WHERE YearSettings_Id = (SELECT YearSettings_Id FROM TA_Tbl_YearSettings WHERE IsActive = 1)"));
        var left = site.Ajax($"Transactions/AjaxRemainingNoOfHolidays.aspx?EmpId=8903&leaveTypeId={harvest}&ApplicationYear=").Split(',');
        // The reply holds the remaining count followed by the holiday's from and to dates, which
        // are expected to be the same day, three days from today.
        Assert.Equal(new[] { max.ToString(), D(DateTime.Today.AddDays(3)), D(DateTime.Today.AddDays(3)) }, left);
        // The count and dates from the reply are posted as they are, as the page's script would
        // copy them into the form.
        Assert.Contains("saved successfully", Apply("Restricted Holiday", harvest, left[1], left[2], left[0], "T04T01 harvest"));
        // Taking one holiday lowers the remaining count by exactly one.
        Assert.StartsWith($"{max - 1},", site.Ajax($"Transactions/AjaxRemainingNoOfHolidays.aspx?EmpId=8903&leaveTypeId={harvest}&ApplicationYear="));

        // The quota pop-up, opened by employee code, must list both leave types that were just
        // used.
        var quota = site.Get("Transactions/PopUp_LeaveAvailedQuota.aspx?EmployeeId=B8903");
        Assert.Contains("Comp Off", quota);
        Assert.Contains("Restricted Holiday", quota);
    }
}
