/*
 * Drives the shift (M09) and holiday (M12) master pages over HTTP with one logged-in SiteClient
 * per test, and checks both the alert messages the pages answer and the rows they leave in the
 * database. Every postback is built by hand as ASP.NET form fields: Click posts a link-button
 * event, and AddShift and AddHoliday first load the add page so that the following postback is
 * made from it. Shift and Holiday build the add-form fields, and ShiftValue and HolidayValue read
 * a single column back by shift name or holiday description. Most steps depend on the page
 * requested just before them, so the order of Get and PostBack calls within a test matters.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Web.Tests;

/// <summary>
/// M09 shifts and M12 holidays, driven through their pages as the administrator (SuperAdmin).
/// Each test works on names of its own, so the tests do not depend on each other's rows.
/// </summary>
public class ShiftAndHolidayMastersTests
{
    /// <summary>
    /// Prefix that the master page's content placeholder gives to the names of body controls; login
    /// and pop-up fields are posted without it.
    /// </summary>
    const string P = "ctl00$BodyContentPH$";
    const string ShiftList = "Masters/TA_UI_Master_ShiftDetails.aspx", ShiftAdd = "Masters/TA_UI_Master_ShiftAdd.aspx";
    const string HolidayList = "Masters/TA_UI_Master_Holiday.aspx", HolidayAdd = "Masters/TA_UI_Master_HolidayAdd.aspx";
    /// <summary>
    /// Read once per test run; holiday dates are built in this year because the add page refuses a
    /// date in the next year (see the "Please Select Valid Year" check).
    /// </summary>
    static readonly int Year = DateTime.Today.Year;

    /// <summary>
    /// Logs in as the administrator: the login page is fetched before its postback, and
    /// Landing.aspx is requested before the site is handed back, the same order the other logins in
    /// these tests follow.
    /// </summary>
    static SiteClient Admin()
    {
        var site = new SiteClient();
        site.Get("Index.aspx");
        site.PostBack("Index.aspx", "btn_Enter", new Dictionary<string, string> { ["txt_UserName"] = "admin", ["txt_Password"] = "admin@123" });
        site.Get("Landing.aspx");
        return site;
    }

    /// <summary>Posts a link button (__doPostBack) of the last page with the fields given.</summary>
    static string Click(SiteClient site, string page, string target, Dictionary<string, string> fields = null)
    {
        // The caller's dictionary is changed in place, so it keeps both event fields afterwards;
        // the default-shift test reposts such a dictionary and gets the same target again.
        fields ??= new Dictionary<string, string>();
        fields["__EVENTTARGET"] = target;
        fields["__EVENTARGUMENT"] = "";
        // No submit button is named here: the server dispatches the event from __EVENTTARGET,
        // which is how link buttons and grid commands post back.
        return site.PostBack(page, null, fields);
    }

    /// <summary>The shift list as the user turns its pages (new shifts come last) until one shows the text.</summary>
    static string ShiftListWith(SiteClient site, string text)
    {
        site.Get(ShiftList);
        // The loop stops as soon as the current page contains the text, or when that page has no
        // pager link for the next index. For example, the first pass checks the first page for
        // "PAGE|1&" and posts PAGE|1, and the next pass checks the returned page for "PAGE|2&". If
        // the text never appears, the last page is returned and the caller's assertion fails.
        for (int page = 1; !site.Text.Contains(text) && site.Text.Contains($"PAGE|{page}&"); page++)
            site.PostBack(ShiftList, null, new Dictionary<string, string> { ["__EVENTTARGET"] = P + "GridView1", ["__EVENTARGUMENT"] = $"PAGE|{page}" });
        return site.Text;
    }

    /// <summary>
    /// The column is pasted into the SQL, so only column names or expressions from the tests belong
    /// there; the name is a parameter. A missing row reads back as null, which the tests assert
    /// with Assert.Null.
    /// </summary>
    static object ShiftValue(string column, string name) => Db.Scalar($"SELECT {column} FROM TA_Tbl_Shift WHERE Shift_Name = $1", name);

    /// <summary>
    /// The first half starts at shift-in, the second half ends at shift-out, and break 1 runs from
    /// the first-half end to the second-half start. For ("09:00 AM", "01:00 PM", "02:00 PM", "06:00
    /// PM") break 1 is 01:00 PM to 02:00 PM, which is the value checked after the save. The total
    /// is posted as given and is not derived from the times.
    /// </summary>
    static Dictionary<string, string> Shift(string name, string shortName, string company, string inTime, string fhEnd, string shStart, string outTime, string total) => new()
    {
        [P + "ddlCompany"] = company, [P + "txt_ShiftName"] = name, [P + "txtShiftShortName"] = shortName,
        [P + "txt_ShiftInTime"] = inTime, [P + "txt_ShiftOuttime"] = outTime,
        [P + "txt_FirstHalfStartTime"] = inTime, [P + "txt_FirstHalfEndTime"] = fhEnd,
        [P + "txt_SecondHalfStartTime"] = shStart, [P + "txt_SecondHalfEndTime"] = outTime,
        [P + "txt_BreakStratTime1"] = fhEnd, [P + "txt_BreakEndTime1"] = shStart,
        [P + "txt_GraceShiftIn"] = "00:10", [P + "txt_GraceShiftOut"] = "00:05", [P + "txt_TotalWorkingHourrs"] = total,
        [P + "txt_MinOTtmie"] = "00:30", [P + "txt_MaxOTtime"] = "04:00", [P + "txt_OverTimeWorkingDays"] = "1.5",
    };

    /// <summary>
    /// Returns the alert text of the add postback, so tests can compare it with the expected
    /// message or with "" when no alert was raised.
    /// </summary>
    static string AddShift(SiteClient site, Dictionary<string, string> fields)
    {
        site.Get(ShiftAdd);
        return AlertTexts(Click(site, ShiftAdd, P + "btn_Add", fields));
    }

    [PageFact("Masters/TA_UI_Master_ShiftModify.aspx")]
    public void M09_night_shift_with_overlapping_breaks_is_not_saved()
    {
        // Removes any row left with this name, so that the save below starts from nothing and the
        // id lookup finds a single shift.
        Db.Execute("DELETE FROM TA_Tbl_Shift WHERE Shift_Name = 'Night HC'");
        using var site = Admin();
        Assert.Equal("Shift saved successfully", AddShift(site, Shift("Night HC", "NHC", "101", "10:00 PM", "01:00 AM", "01:30 AM", "06:00 AM", "07:30")));
        // The cast requires the row to exist; a refused save would fail here and not further down.
        int id = (int)ShiftValue("Shift_Id", "Night HC");
        site.Get("Masters/TA_UI_Master_ShiftModify.aspx?SID=" + id);
        // Break 2 starts at 01:15 AM, inside break 1 (01:00 to 01:30 AM), so the modify page must
        // refuse the whole save.
        var alerts = AlertTexts(Click(site, "Masters/TA_UI_Master_ShiftModify.aspx?SID=" + id, P + "btn_Save", new()
        {
            [P + "ddlCompany"] = "101", [P + "ddlEmpCatagory"] = "0",
            [P + "txt_BreakStratTime1"] = "01:00 AM", [P + "txt_BreakEndTime1"] = "01:30 AM", [P + "txt_BreakStartTime2"] = "01:15 AM",
            [P + "txt_BreakEndTime2"] = "02:30 AM", [P + "txt_BreakStartTime3"] = "03:00 AM", [P + "txt_BreakEndTime3"] = "03:30 AM",
        }));
        Assert.Equal("Break Start Time 2 should be greater than Break End Time 1", alerts);
        // Convert.ToString turns a null column into "", so the assertion holds whether break 2 is
        // empty or still has an earlier value.
        Assert.NotEqual("01:15 AM", Convert.ToString(ShiftValue("Shift_BreakStartTime2", "Night HC")));
    }

    [PageFact("Masters/TA_UI_Master_ShiftDetails.aspx")]
    public void M09_shifts_are_added_listed_viewed_modified_deleted_and_restored()
    {
        using var site = Admin();
        // Two shifts in different companies; the list steps below must find both of them.
        Assert.Equal("Shift saved successfully", AddShift(site, Shift("Day Nine", "D9", "101", "09:00 AM", "01:00 PM", "02:00 PM", "06:00 PM", "08:00")));
        Assert.Equal("Shift saved successfully", AddShift(site, Shift("Early Six", "E6", "104", "06:00 AM", "10:00 AM", "10:30 AM", "02:00 PM", "07:30")));
        Assert.Equal("00:10", ShiftValue("Shift_GraceInTime", "Day Nine"));
        Assert.Equal("01:00 PM", ShiftValue("Shift_BreakStartTime1", "Day Nine"));

        // The list shows the in and out times with seconds; site.Text still holds the same page
        // for the short-name check on the next line.
        Assert.Contains("09:00:00 AM TO 06:00:00 PM", ShiftListWith(site, ">D9<"));
        Assert.Contains(">D9<", site.Text);
        Assert.Contains(">E6<", ShiftListWith(site, ">E6<"));

        int id = (int)ShiftValue("Shift_Id", "Day Nine");
        // The view page renders the first half as a range with seconds, and the company is shown
        // by name.
        var view = site.Get("Masters/TA_UI_Master_ShiftView.aspx?ShiftId=" + id);
        Assert.Contains(">Acme Industries<", view);
        Assert.Contains(">09:00:00 AM TO 01:00:00 PM<", view);

        // The list is turned to the page holding D9 so that RowButton can find that row's edit
        // button in site.Text.
        ShiftListWith(site, ">D9<");
        Click(site, ShiftList, RowButton(site.Text, ">D9<", "$btnEdit"));
        Assert.EndsWith("TA_UI_Master_ShiftModify.aspx", site.Url);
        Assert.Equal("Day Nine", site.Value(P + "txt_ShiftName"));
        // Renames the shift and changes its in-grace; all later lookups use the new name.
        Assert.Equal("Shift saved successfully", AlertTexts(Click(site, "Masters/TA_UI_Master_ShiftModify.aspx?SID=" + id, P + "btn_Save",
            new() { [P + "ddlCompany"] = "101", [P + "ddlEmpCatagory"] = "0", [P + "txt_ShiftName"] = "Day Nine Long", [P + "txt_GraceShiftIn"] = "00:15" })));
        Assert.Equal("00:15", ShiftValue("Shift_GraceInTime", "Day Nine Long"));

        site.Get("Masters/TA_UI_Master_ShiftView.aspx?ShiftId=" + id);
        // Deleting from the view page is a soft delete: the row stays with Isdeleted 1, and
        // Restore sets it back to 0. The view is reloaded before each of these postbacks.
        Assert.Contains("Shift deleted successfully", AlertTexts(site.PostBack("Masters/TA_UI_Master_ShiftView.aspx?ShiftId=" + id, "btn_Delete")));
        Assert.Equal(1, ShiftValue("Isdeleted", "Day Nine Long"));
        site.Get("Masters/TA_UI_Master_ShiftView.aspx?ShiftId=" + id);
        Assert.Contains("Shift restored successfully", AlertTexts(site.PostBack("Masters/TA_UI_Master_ShiftView.aspx?ShiftId=" + id, "btn_Restore")));
        Assert.Equal(0, ShiftValue("Isdeleted", "Day Nine Long"));

        ShiftListWith(site, ">E6<");
        // Deleting from a list row removes Early Six entirely, unlike the view page's delete.
        Assert.Contains("Shift deleted successfully", AlertTexts(Click(site, ShiftList, RowButton(site.Text, ">E6<", "$btnDelete"))));
        Assert.Null(ShiftValue("Shift_Id", "Early Six"));
        site.Get(ShiftList);
        // The permanent delete takes the shift id from the hidden hdnSelectRow field, not from a
        // grid row.
        Assert.Contains("Shift deleted successfully", AlertTexts(Click(site, ShiftList, P + "btn_PermanentDelete", new() { [P + "hdnSelectRow"] = id.ToString() })));
        Assert.Null(ShiftValue("Shift_Id", "Day Nine Long"));
    }

    [PageFact("Masters/ShiftRemote.aspx")]
    public void M09_calculate_hours_answers_the_half_and_total_hours()
    {
        using var site = Admin();
        // Shared query: a 09:00 AM to 06:00 PM shift with halves 09:00 AM to 01:00 PM and 02:00 PM
        // to 06:00 PM, and breaks 2 and 3 left empty.
        const string q = "Masters/ShiftRemote.aspx?Shiftin=09:00 AM&Shiftout=06:00 PM&FHStart=09:00 AM&FHEnd=01:00 PM&SHStart=02:00 PM&SHEnd=06:00 PM&BStartTime2=&BEndTime2=&BStartTime3=&BEndTime3=";
        // The answer is first half*second half*total: 4 h, 4 h, and the 9 h span minus the 1 h
        // break 1 gives 08:00.
        Assert.Equal("04:00*04:00*08:00", site.Get(q + "&ckbStaightShift=false&BreakHrs=&BStartTime1=01:00 PM&BEndTime1=02:00 PM"));
        // For a straight shift, break 1 is empty and BreakHrs gives the hour off: the second-half
        // field comes back empty, and both the first field and the total are 9 h minus 1 h.
        Assert.Equal("08:00**08:00", site.Get(q + "&ckbStaightShift=true&BreakHrs=01:00&BStartTime1=&BEndTime1="));
    }

    [PageFact("Masters/TA_UI_Master_ShiftAdd.aspx")]
    public void A_shift_needs_a_company_a_free_short_name_and_no_allocation_to_be_deleted()
    {
        using var site = Admin();
        // Company "0" is the unselected value and is refused before anything is saved.
        Assert.Equal("Select Company", AddShift(site, Shift("No Company", "NC", "0", "09:00 AM", "01:00 PM", "02:00 PM", "06:00 PM", "08:00")));
        Assert.Equal("Shift saved successfully", AddShift(site, Shift("Late Two", "L2", "101", "02:00 PM", "06:00 PM", "06:30 PM", "10:00 PM", "07:30")));
        // A short name already used in the same company is refused; the next line shows that the
        // same short name is accepted in another company.
        Assert.Equal("Shift Short Name already exists", AddShift(site, Shift("Late Other", "L2", "101", "02:00 PM", "06:00 PM", "06:30 PM", "10:00 PM", "07:30")));
        Assert.Equal("Shift saved successfully", AddShift(site, Shift("Late Other", "L2", "104", "02:00 PM", "06:00 PM", "06:30 PM", "10:00 PM", "07:30")));

        int id = (int)ShiftValue("Shift_Id", "Late Two");
        // A roster row that points at the shift marks it as allocated; a fixed past date is used
        // so no test's month is touched.
        Db.Execute("INSERT INTO TA_Tbl_ShiftRoster (Employee_Code_Id, RosterDate, ShiftId) VALUES ('M004', DATE '2000-01-03', $1)", id);
        site.Get("Masters/TA_UI_Master_ShiftView.aspx?ShiftId=" + id);
        // The regex picks out the Delete input tag of the view page, which must carry the disabled
        // attribute.
        Assert.Contains("disabled", Regex.Match(site.Text, @"<input[^>]*name=""btn_Delete""[^>]*>").Value);
        site.Get(ShiftList);
        // The permanent delete from the list is refused too, and Isdeleted stays 0.
        Assert.StartsWith("Shift cannot be deleted", AlertTexts(Click(site, ShiftList, P + "btn_PermanentDelete", new() { [P + "hdnSelectRow"] = id.ToString() })));
        Assert.Equal(0, ShiftValue("Isdeleted", "Late Two"));
    }

    [PageFact("Masters/TA_UI_Master_ShiftAdd.aspx")]
    public void A_night_shift_with_three_breaks_refuses_overlapping_breaks_and_takes_a_break_over_midnight()
    {
        using var site = Admin();
        // Builds a 10:00 PM to 06:00 AM shift with break 1 as given and fixed breaks 2 (02:00 to
        // 02:15 AM) and 3 (04:00 to 04:15 AM).
        Dictionary<string, string> Night(string name, string shortName, string brk1In, string brk1Out)
        {
            var f = Shift(name, shortName, "101", "10:00 PM", brk1In, brk1Out, "06:00 AM", "06:30");
            f[P + "txt_BreakStartTime2"] = "02:00 AM"; f[P + "txt_BreakEndTime2"] = "02:15 AM";
            f[P + "txt_BreakStartTime3"] = "04:00 AM"; f[P + "txt_BreakEndTime3"] = "04:15 AM";
            return f;
        }
        // Break 1 ends at 02:30 AM, after break 2 starts at 02:00 AM, so the add is refused and no
        // row is written.
        Assert.Equal("Break Start Time 2 should be greater than Break End Time 1", AddShift(site, Night("Night Overlap", "NOV", "01:00 AM", "02:30 AM")));
        Assert.Null(ShiftValue("Shift_Id", "Night Overlap"));
        // Break 1 from 11:30 PM to 12:30 AM crosses midnight and is accepted, because the page
        // measures it within the night shift.
        Assert.Equal("Shift saved successfully", AddShift(site, Night("Night Midnight", "NMD", "11:30 PM", "12:30 AM")));
    }

    [PageFact("Masters/TA_UI_Master_ShiftDetails.aspx")]
    public void A_new_default_shift_replaces_the_old_one_once_confirmed_and_the_list_finds_shifts_by_short_name()
    {
        using var site = Admin();
        var first = Shift("Default Old", "DFO", "104", "08:00 AM", "12:00 PM", "01:00 PM", "05:00 PM", "08:00");
        // rbtnYes is the value of the default-shift radio button for "yes".
        first[P + "DefaultShift"] = "rbtnYes";
        Assert.Equal("Shift saved successfully", AddShift(site, first));
        var second = Shift("Default New", "DFN", "104", "08:00 AM", "12:00 PM", "01:00 PM", "05:00 PM", "08:00");
        second[P + "DefaultShift"] = "rbtnYes";
        // A second default shift in the same company raises no alert; the page answers with a
        // confirmation message instead.
        Assert.Equal("", AddShift(site, second));
        Assert.Contains("Default Shift Already Defined For This Company", site.Text);
        // The DefaultShiftCount field is posted as true, and the same add is reposted, which
        // replaces the old default: it goes to 0 and the new one to 1.
        second[P + "DefaultShiftCount"] = "true";
        Assert.Equal("Shift saved successfully", AlertTexts(Click(site, ShiftAdd, P + "btn_Add", second)));
        Assert.Equal(0, ShiftValue("DefaultShift", "Default Old"));
        Assert.Equal(1, ShiftValue("DefaultShift", "Default New"));

        site.Get(ShiftList);
        // Searching by short name shows the result in GridView3, with exactly one data row and no
        // GridView1 table.
        var found = site.PostBack(ShiftList, P + "btnSearch", new Dictionary<string, string> { [P + "txtSearchShort"] = "DFN" });
        Assert.DoesNotContain("GridView1_DXMainTable", found);
        Assert.Single(Regex.Matches(found, "GridView3_DXDataRow\\d+\""));
        Assert.Contains(">DFN<", found);
    }

    [PageFact("Masters/TA_UI_Master_ShiftDetails.aspx")]
    public void A_group_with_view_rights_only_sees_the_lists_without_add_and_is_sent_away_from_the_add_pages()
    {
        // Logs in as an employee whose group has view rights only: both lists render but without
        // the Add button, and requesting either add page ends on MasterLandingPage.aspx.
        using var site = new SiteClient();
        site.Get("Index.aspx");
        site.PostBack("Index.aspx", "btn_Enter", new Dictionary<string, string> { ["txt_UserName"] = "E1001", ["txt_Password"] = "emp@1001" });
        site.Get("Landing.aspx");
        Assert.Contains("GridView1_DXMainTable", site.Get(ShiftList));
        Assert.DoesNotContain("id=\"ctl00_BodyContentPH_btn_Add\"", site.Text);
        Assert.Contains("grv_Holiday_DXMainTable", site.Get(HolidayList));
        Assert.DoesNotContain("id=\"ctl00_BodyContentPH_btn_Add\"", site.Text);
        site.Get(ShiftAdd);
        Assert.EndsWith("/Masters/MasterLandingPage.aspx", site.Url);
        site.Get(HolidayAdd);
        Assert.EndsWith("/Masters/MasterLandingPage.aspx", site.Url);
    }

    /// <summary>
    /// rbReportType "0" marks a holiday limited to ticked organisation entries and "1" one without
    /// them; a by-level holiday with nothing ticked is refused.
    /// </summary>
    static Dictionary<string, string> Holiday(string type, string from, string to, string description, bool byLevel = false) => new()
    {
        [P + "ddl_Holidaytype"] = type, [P + "txt_HFromDate"] = from, [P + "txt_HToDate"] = to,
        [P + "txt_HDescription"] = description, [P + "rbReportType"] = byLevel ? "0" : "1",
    };

    /// <summary>The name of the level tree's check box of an organisation entry, on the last page.</summary>
    static string LevelBox(string html, string level) =>
        Regex.Match(html, @"name=""([^""]*tvLevel_cs_[0-9_]+)"" type=""checkbox""[^>]*/><a[^>]*>" + level + "<").Groups[1].Value;

    /// <summary>Adds a holiday, ticking the organisation entries given in the level tree.</summary>
    static string AddHoliday(SiteClient site, Dictionary<string, string> fields, params string[] levels)
    {
        // The add page must be the last page fetched, because LevelBox reads the checkbox names
        // from site.Text.
        site.Get(HolidayAdd);
        foreach (var level in levels) fields[LevelBox(site.Text, level)] = "on";
        return AlertTexts(site.PostBack(HolidayAdd, P + "btn_save", fields));
    }

    /// <summary>
    /// As with ShiftValue, the column may be an SQL expression, which is how to_char is used to
    /// read the end date.
    /// </summary>
    static object HolidayValue(string column, string description) => Db.Scalar($"SELECT {column} FROM TA_Tbl_Holiday WHERE Holiday_Description = $1", description);

    [PageFact("Masters/TA_UI_Master_Holiday.aspx")]
    public void M12_holidays_are_added_listed_modified_and_deleted()
    {
        using var site = Admin();
        site.Get(HolidayList);
        // A two-day holiday limited to Finance, then a one-day holiday without levels; exactly one
        // level row is expected for the first.
        Assert.Equal("Holiday saved successfully", AddHoliday(site, Holiday("Global Holiday", $"02/16/{Year}", $"02/17/{Year}", "Carnival", true), "Finance"));
        Assert.Equal("Holiday saved successfully", AddHoliday(site, Holiday("Restricted Holiday", $"08/15/{Year}", $"08/15/{Year}", "Assumption")));
        int id = (int)HolidayValue("Holiday_Id", "Carnival");
        Assert.Equal(102, Db.Scalar("SELECT LevelId FROM TA_Tbl_Holiday_Levels WHERE Holiday_Id = $1", id));

        var list = site.Get(HolidayList);
        // The list shows a holiday's dates as "from - to", and the organisation entry by name.
        Assert.Contains($">02/16/{Year} - 02/17/{Year}<", list);
        Assert.Contains(">Finance<", list);
        Assert.Contains(">Assumption<", list);

        Click(site, HolidayList, RowButton(list, ">Carnival<", "$btnEdit"));
        Assert.EndsWith("TA_UI_Master_HolidayModify.aspx", site.Url);
        Assert.Equal($"02/16/{Year}", site.Value(P + "txt_HFromDate"));
        // The modify page must render the Finance checkbox as checked; the pattern is built from
        // that checkbox's name.
        Assert.Contains("checked", Regex.Match(site.Text, @"<input[^>]*" + LevelBox(site.Text, "Finance") + @"""[^>]*>").Value);
        // The modify postback sends both Finance and Production ticked, a later end date and a new
        // description; afterwards two level rows must exist.
        Assert.Equal("Holiday modified successfully", AlertTexts(site.PostBack("Masters/TA_UI_Master_HolidayModify.aspx?Holiday_Id=" + id, P + "btn_modify", new Dictionary<string, string>
        {
            [P + "ddl_Holidaytype"] = "Global Holiday", [P + "txt_HToDate"] = $"02/18/{Year}", [P + "txt_HDescription"] = "Carnival days",
            [LevelBox(site.Text, "Finance")] = "on", [LevelBox(site.Text, "Production")] = "on",
        })));
        Assert.Equal($"02/18/{Year}", HolidayValue("to_char(Holiday_ToDate, 'MM/DD/YYYY')", "Carnival days"));
        // count(*) comes back as a 64-bit value, hence the long literals here and below.
        Assert.Equal(2L, Db.Scalar("SELECT count(*) FROM TA_Tbl_Holiday_Levels WHERE Holiday_Id = $1", id));

        site.Get(HolidayList);
        // The Excel button answers with a file attachment, whose quoted file name is trimmed
        // before the comparison.
        Click(site, HolidayList, P + "btnExcel");
        Assert.Equal("List of Holidays.xlsx", site.Response.Content.Headers.ContentDisposition.FileName.Trim('"'));

        site.Get(HolidayList);
        // A row delete removes the holiday row; the permanent delete below, posted by id, removes
        // the holiday together with its level rows.
        Assert.Equal("Holiday deleted successfully", AlertTexts(Click(site, HolidayList, RowButton(site.Text, ">Assumption<", "$btnDelete"))));
        Assert.Null(HolidayValue("Holiday_Id", "Assumption"));
        site.Get(HolidayList);
        Assert.Equal("Holiday deleted successfully", AlertTexts(Click(site, HolidayList, P + "btn_PermanentDelete", new() { [P + "hdnSelectRow"] = id.ToString() })));
        Assert.Null(HolidayValue("Holiday_Id", "Carnival days"));
        Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM TA_Tbl_Holiday_Levels WHERE Holiday_Id = $1", id));
    }

    [PageFact("Masters/TA_UI_Master_HolidayAdd.aspx")]
    public void A_holiday_needs_a_type_a_date_in_the_year_free_days_and_room_under_the_global_limit()
    {
        using var site = Admin();
        site.Get(HolidayList);
        // "-Select-" is the unselected holiday type and is refused before the dates are checked.
        Assert.StartsWith("Select Holiday Type", AddHoliday(site, Holiday("-Select-", $"09/01/{Year}", $"09/01/{Year}", "No type")));
        Assert.Equal("Please Select Valid Year", AddHoliday(site, Holiday("Global Holiday", $"01/01/{Year + 1}", $"01/01/{Year + 1}", "Next year")));
        Assert.Equal("Organization details cannot be empty", AddHoliday(site, Holiday("Global Holiday", $"09/02/{Year}", $"09/02/{Year}", "No level", true)));
        // Harvest (October 5 to 6) is saved first, so the next steps can collide with it.
        Assert.Equal("Holiday saved successfully", AddHoliday(site, Holiday("Global Holiday", $"10/05/{Year}", $"10/06/{Year}", "Harvest")));
        // A global holiday counts for every organisation entry (other modules' days too): removed at the end.
        try
        {
            // October 6 lies within Harvest and is refused as already declared; October 4 to 5
            // overlaps only in part and gets a different message.
            Assert.Equal("Holiday has been declared already", AddHoliday(site, Holiday("Global Holiday", $"10/06/{Year}", $"10/06/{Year}", "Harvest again", true), "Production"));
            Assert.Equal("Selected Holiday Already Declared ..!!", AddHoliday(site, Holiday("Global Holiday", $"10/04/{Year}", $"10/05/{Year}", "Harvest eve")));
            // The limit of the test data is 10 global days a year.
            Assert.StartsWith("Selected Global Holiday Reaches Max Nos", AddHoliday(site, Holiday("Global Holiday", $"11/01/{Year}", $"11/12/{Year}", "Long break")));
        }
        finally { Db.Execute("DELETE FROM TA_Tbl_Holiday WHERE Holiday_Description = 'Harvest'"); }
        // The refused holidays must not have been written.
        Assert.Null(HolidayValue("Holiday_Id", "Long break"));
        Assert.Null(HolidayValue("Holiday_Id", "No type"));
    }
}
