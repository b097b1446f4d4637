/*
 * Drives the organisation settings pages as the administrator: the year setting, holidays, level
 * hierarchy, additional weekly offs, temporary weekdays, and the company shift settings with their
 * getter pages. Click imitates a __doPostBack link by setting __EVENTTARGET and posting the given
 * fields, and most helpers GET the page first so the post is made from it. The tests read ids and
 * results back through Db and compare them with the page text. Setting the current year changes
 * application state, so the class joins a collection that runs without parallelism.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Web.Tests;

/// <summary>The year setting changes the application's current year, so these tests run alone.</summary>
[CollectionDefinition("year setting", DisableParallelization = true)]
public class YearSettingCollection { }

/// <summary>
/// Organisation settings O01 (year setting), O02 (holiday settings) and O07 (level hierarchy),
/// driven through their pages as the administrator (SuperAdmin).
/// </summary>
[Collection("year setting")]
public class YearAndCalendarSettingsTests
{
    const string P = "ctl00$BodyContentPH$";
    /// <summary>
    /// The folder name contains a space, so it is written URL-encoded here; the PageFact attributes
    /// use the plain space.
    /// </summary>
    const string Dir = "Organization%20Settings/";
    const string Year = Dir + "Organization_YearSetting.aspx", Holiday = Dir + "Organization_HolidaySetting.aspx";
    const string Levels = Dir + "Organization_Levels.aspx", LevelDetails = Dir + "Organization_LevelDetails.aspx", LevelAdd = Dir + "Organization_levelAdd.aspx";

    /// <summary>
    /// Unlike the other sign-in helpers, this one also opens Landing.aspx after logging in.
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
    static string Click(SiteClient site, string page, string button, Dictionary<string, string> fields = null)
    {
        // A caller's dictionary is changed in place: the two event fields are added to it.
        fields ??= new Dictionary<string, string>();
        fields["__EVENTTARGET"] = P + button;
        fields["__EVENTARGUMENT"] = "";
        // No button name is passed; the action travels in __EVENTTARGET.
        return site.PostBack(page, null, fields);
    }

    /// <summary>
    /// Months and years are posted as the dropdown values, so April of y + 3 is month 4 and year y
    /// + 3.
    /// </summary>
    static string SaveYear(SiteClient site, int startMonth, int startYear, int endMonth, int endYear)
    {
        site.Get(Year);
        return Click(site, Year, "btn_Add", new()
        {
            [P + "ddlStartMonth"] = startMonth.ToString(), [P + "ddlStartYear"] = startYear.ToString(),
            [P + "ddlEndMonth"] = endMonth.ToString(), [P + "ddlEndYear"] = endYear.ToString(),
        });
    }

    /// <summary>
    /// FromDate is compared as a date, so a yyyy-MM-dd string matches; unboxing a null result (no
    /// such year) throws.
    /// </summary>
    static int YearId(string from) => (int)Db.Scalar("SELECT YearSettings_Id FROM TA_Tbl_YearSettings WHERE FromDate = $1::date AND IsDeleted = 0", from);
    /// <summary>
    /// Unboxing throws if no active, undeleted year exists.
    /// </summary>
    static int ActiveYear() => (int)Db.Scalar("SELECT YearSettings_Id FROM TA_Tbl_YearSettings WHERE IsActive = 1 AND IsDeleted = 0");
    /// <summary>
    /// lst_Currentyear carries the id of the year the button acts on.
    /// </summary>
    static string YearAction(SiteClient site, string button, int id)
    {
        site.Get(Year);
        return Click(site, Year, button, new() { [P + "lst_Currentyear"] = id.ToString() });
    }

    [PageFact("Organization Settings/Organization_YearSetting.aspx")]
    public void O01_years_are_created_listed_set_current_and_deleted()
    {
        using var site = Admin();
        // active is kept so the test can make that year current again before deleting its own
        // years.
        int y = DateTime.Today.Year, active = ActiveYear();
        // Years three and four ahead avoid the active year. A saved year answers with a
        // location.replace back to the list.
        Assert.Contains("location.replace('Organization_YearSetting.aspx')", SaveYear(site, 4, y + 3, 3, y + 4));
        SaveYear(site, 4, y + 4, 3, y + 5);
        // Ids are looked up by start date, for example April 1 of y + 3.
        int a = YearId($"{y + 3}-04-01"), b = YearId($"{y + 4}-04-01");
        // April y + 3 to March y + 4 ends on the last day of March y + 4 and is saved inactive
        // (0).
        Assert.Equal($"{y + 4}-03-31 0", Db.Scalar("SELECT ToDate::text || ' ' || IsActive FROM TA_Tbl_YearSettings WHERE YearSettings_Id = $1", a));

        var list = site.Get(Year);
        Assert.Contains($">April {y + 3} - March {y + 4}<", list);
        Assert.Contains("','Are you sure to delete the details of the selected year setting','", list);
        Assert.Contains($">April {y + 4} - March {y + 5}<", list);

        // The active year may not be deleted; another year can be made current and back again.
        YearAction(site, "btn_SetCurrentyear", a);
        // Setting a current makes it the year ActiveYear reads.
        Assert.Equal(a, ActiveYear());
        // Deleting the active year is refused: IsDeleted stays 0.
        YearAction(site, "btn_DeleteYear", a);
        Assert.Equal(0, (int)Db.Scalar("SELECT IsDeleted FROM TA_Tbl_YearSettings WHERE YearSettings_Id = $1", a));
        YearAction(site, "btn_SetCurrentyear", active);
        Assert.Equal(active, ActiveYear());

        // Once a is no longer active, both deletes go through and set IsDeleted to 1.
        YearAction(site, "btn_DeleteYear", a);
        YearAction(site, "btn_DeleteYear", b);
        Assert.Equal(2L, (long)Db.Scalar("SELECT count(*) FROM TA_Tbl_YearSettings WHERE YearSettings_Id IN ($1, $2) AND IsDeleted = 1", a, b));
        // A deleted year drops out of the list.
        Assert.DoesNotContain($">April {y + 3} - March {y + 4}<", site.Get(Year));
    }

    [PageFact("Organization Settings/Organization_YearSetting.aspx")]
    public void O01_overlapping_and_reversed_years_are_refused()
    {
        using var site = Admin();
        int y = DateTime.Today.Year;
        // Row count before the attempts; none of the three refused saves may add a row.
        long before = (long)Db.Scalar("SELECT count(*) FROM TA_Tbl_YearSettings");
        // Overlaps the active (current) year.
        Assert.Contains("alert('Year Already Exists');", SaveYear(site, 6, y, 5, y + 1));
        // Start year after end year; and start month after end month in one year.
        Assert.Contains("alert('Start Year should not be greater than End Year');", SaveYear(site, 1, y + 3, 12, y + 2));
        // December to January within the same year y + 3 fails the month check.
        Assert.Contains("alert('Start Month should not be greater than End Month');", SaveYear(site, 12, y + 3, 1, y + 3));
        Assert.Equal(before, (long)Db.Scalar("SELECT count(*) FROM TA_Tbl_YearSettings"));
    }

    [PageFact("Organization Settings/Organization_HolidaySetting.aspx")]
    public void O02_holiday_settings_are_saved_for_the_active_year()
    {
        using var site = Admin();
        // Holiday settings belong to the active year, whose id must appear as a value on the page.
        int active = ActiveYear();
        var page = site.Get(Holiday);
        Assert.Contains($"value=\"{active}\"", page);
        // Saves a maximum of 12 global and 3 yearly holidays for the active year.
        Click(site, Holiday, "btn_Add", new() { [P + "txt_GolbalHoliday"] = "12", [P + "txt_YearlyHoliday"] = "3" });
        Assert.Contains("Holiday Setting Saved Successfully", site.Text);
        Assert.Equal(12, (int)Db.Scalar("SELECT Global_Maxdays FROM TA_Tbl_HolidaySettings WHERE YearSettings_Id = $1", active));
        Assert.Contains("value=\"12\"", site.Get(Holiday));

        // Fewer global holidays than the year already defines is refused.
        int defined = Convert.ToInt32(Regex.Match(site.Text, @"id=""ctl00_BodyContentPH_lbl_GlobalHoliday"">(\d+)<").Groups[1].Value);
        // defined is read before this extra global holiday is added, so the post asks for one
        // fewer than the year now has. For example, 4 defined becomes 5 and a maximum of 4 is
        // refused.
        Db.Execute("INSERT INTO TA_Tbl_Holiday (Holiday_Type, Holiday_FromDate, Holiday_ToDate, Holiday_Description, YearSettings_Id) VALUES ('G', current_date, current_date, 'O02 check', $1)", active);
        site.Get(Holiday);
        Click(site, Holiday, "btn_Add", new() { [P + "txt_GolbalHoliday"] = defined.ToString(), [P + "txt_YearlyHoliday"] = "3" });
        // The error label must be rendered, and the stored maximum stays 12.
        Assert.Matches(@"id=""ctl00_BodyContentPH_lblError""[^>]*>[^<]*<", site.Text);
        Assert.DoesNotContain("Holiday Setting Saved Successfully", site.Text);
        Assert.Equal(12, (int)Db.Scalar("SELECT Global_Maxdays FROM TA_Tbl_HolidaySettings WHERE YearSettings_Id = $1", active));
        // Removes the added holiday so later runs start from the same count.
        Db.Execute("DELETE FROM TA_Tbl_Holiday WHERE Holiday_Description = 'O02 check'");
    }

    /// <summary>
    /// Opens the parent's details page, clicks butAdd there, then posts the name on the add page;
    /// returns the response to that save.
    /// </summary>
    static string AddLevel(SiteClient site, int parent, string name)
    {
        site.Get(LevelDetails + "?tid=" + parent);
        Click(site, LevelDetails, "butAdd");
        return Click(site, LevelAdd, "btnAdd", new() { [P + "txtLevelName"] = name });
    }

    static int LevelId(string name) => (int)Db.Scalar("SELECT LevelId FROM TA_Tbl_Levels WHERE LevelName = $1 AND IsDeleted = 0", name);

    [PageFact("Organization Settings/Organization_Levels.aspx")]
    public void O07_levels_are_added_down_the_chain_listed_viewed_and_deleted()
    {
        using var site = Admin();
        // Picks the newest leaf level (one without undeleted children), so Section extends the
        // chain downward.
        int last = (int)Db.Scalar("SELECT max(LevelId) FROM TA_Tbl_Levels l WHERE IsDeleted = 0 AND NOT EXISTS (SELECT 1 FROM TA_Tbl_Levels c WHERE c.ParentId = l.LevelId AND c.IsDeleted = 0)");
        Assert.Contains("Level Settings Saved Successfully", AddLevel(site, last, "Section"));
        int section = LevelId("Section");
        Assert.Contains("Level Settings Saved Successfully", AddLevel(site, section, "Unit"));
        // Unit's parent is Section, which shows the chain was built through the details page of
        // the parent.
        Assert.Equal(section, (int)Db.Scalar("SELECT ParentId FROM TA_Tbl_Levels WHERE LevelId = $1", LevelId("Unit")));

        var list = site.Get(Levels);
        Assert.Contains(">Section<", list);
        Assert.Contains(">Unit<", list);
        Assert.Contains(">Unit<", site.Get(LevelDetails + "?tid=" + section));

        // A name already in use adds nothing.
        Assert.DoesNotContain("Level Settings Saved Successfully", AddLevel(site, LevelId("Unit"), "section"));
        // Names are compared in lower case, so section clashes with Section and only one remains.
        Assert.Equal(1L, (long)Db.Scalar("SELECT count(*) FROM TA_Tbl_Levels WHERE lower(LevelName) = 'section' AND IsDeleted = 0"));

        // A level with organisation entries is not deleted; one without is, with the levels below it.
        Assert.Contains("It is Already mapped", site.Get(Dir + "delLevels.aspx?nid=" + Db.Scalar("SELECT min(LevelId) FROM TA_Tbl_Levels")));
        // Deleting Section also takes Unit below it: neither is left undeleted.
        Assert.Contains("Record(s) deleted successfully", site.Get(Dir + "delLevels.aspx?nid=" + section));
        Assert.Equal(0L, (long)Db.Scalar("SELECT count(*) FROM TA_Tbl_Levels WHERE LevelName IN ('Section', 'Unit') AND IsDeleted = 0"));
        Assert.DoesNotContain(">Section<", site.Get(Levels));
    }

    const string WeekOffs = Dir + "Organization_AddlWeekoff.aspx", WeekOffAdd = Dir + "Organization_AddlWeekoff_Add.aspx";

    /// <summary>Adds a weekly off, ticking the organisation entries given in the tree.</summary>
    static string AddWeekOff(SiteClient site, string day, string week, params string[] levels)
    {
        site.Get(WeekOffAdd);
        var fields = new Dictionary<string, string> { [P + "ddl_Day"] = day, [P + "ddl_Week"] = week };
        // Each level's checkbox is found by the link text beside it in the tree markup and ticked
        // by posting its name with on.
        foreach (var level in levels)
            fields[Regex.Match(site.Text, @"name=""([^""]*tvAdditionalWeeklyOff_cs_[0-9_]+)"" type=""checkbox""[^>]*/><a[^>]*>" + level + "<").Groups[1].Value] = "on";
        return Click(site, WeekOffAdd, "btn_Save", fields);
    }

    /// <summary>
    /// Takes the newest matching row, so a repeated day and week reads the latest one.
    /// </summary>
    static int WeekOffId(string day, string week) =>
        (int)Db.Scalar("SELECT Addl_WeeklyOff_Id FROM TA_Tbl_Additional_WeeklyOff WHERE Addl_WeekOff_Day = $1 AND Addl_WeekOff_Week = $2 ORDER BY 1 DESC LIMIT 1", day, week);

    [PageFact("Organization Settings/Organization_AddlWeekoff.aspx")]
    public void O04_additional_weekly_offs_are_added_listed_viewed_deleted_restored_and_removed()
    {
        using var site = Admin();
        // A saved weekly off answers with a location.replace back to the list.
        Assert.Contains("location.replace('Organization_AddlWeekoff.aspx?')", AddWeekOff(site, "Saturday", "Second Week", "Finance"));
        Assert.Contains("location.replace('Organization_AddlWeekoff.aspx?')", AddWeekOff(site, "Friday", "Fifth Week", "Finance", "Logistics"));
        int sat = WeekOffId("Saturday", "Second Week"), fri = WeekOffId("Friday", "Fifth Week");
        // The Friday entry is linked to two levels, one row each.
        Assert.Equal(2L, (long)Db.Scalar("SELECT count(*) FROM TA_Tbl_AddlWeekOff_Levels WHERE Addl_WeekOff_Id = $1", fri));

        var list = site.Get(WeekOffs);
        Assert.Contains($"value='{sat}'", list);
        // The list joins an entry's level names with a comma and a space.
        Assert.Contains($"value='{fri}' /></td><td>Finance, Logistics<", list);
        var view = site.Get(Dir + "Organization_AddlWeekoffView.aspx?AddlWeekoff_Id=" + sat);
        Assert.Contains(">Finance<", view);

        // The same day and week again for Finance is refused; no entry ticked is refused too.
        Assert.DoesNotContain("location.replace", AddWeekOff(site, "Saturday", "Second Week", "Logistics", "Finance"));
        // Monday with no level ticked is refused as well.
        Assert.DoesNotContain("location.replace", AddWeekOff(site, "Monday", "First Week"));
        // Only sat and fri exist from sat's id upward, so neither refused add wrote a row.
        Assert.Equal(2L, (long)Db.Scalar("SELECT count(*) FROM TA_Tbl_Additional_WeeklyOff WHERE Addl_WeeklyOff_Id >= $1", sat));

        // Modify without an organisation entry picked is refused with the page's message.
        site.Get(Dir + "Organization_AddlWeekoff_Modify.aspx?AddlWeekoff_Id=" + sat);
        Click(site, Dir + "Organization_AddlWeekoff_Modify.aspx?AddlWeekoff_Id=" + sat, "btn_Save", new() { [P + "ddl_Day"] = "Sunday", [P + "ddl_Week"] = "Second Week" });
        // The refused modify leaves the day as Saturday.
        Assert.Equal("Saturday", Db.Scalar("SELECT Addl_WeekOff_Day FROM TA_Tbl_Additional_WeeklyOff WHERE Addl_WeeklyOff_Id = $1", sat));

        // Delete from the list; restore and delete permanently from the view (SuperAdmin).
        site.Get(WeekOffs);
        // Delete from the list is a soft delete: both rows get IsDeleted 1.
        Click(site, WeekOffs, "btn_Delete", new() { [P + "hdnSelectRow"] = sat + "," + fri });
        Assert.Equal(2L, (long)Db.Scalar("SELECT count(*) FROM TA_Tbl_Additional_WeeklyOff WHERE Addl_WeeklyOff_Id IN ($1, $2) AND IsDeleted = 1", sat, fri));
        string satView = Dir + "Organization_AddlWeekoffView.aspx?AddlWeekoff_Id=" + sat, friView = Dir + "Organization_AddlWeekoffView.aspx?AddlWeekoff_Id=" + fri;
        site.Get(satView);
        Click(site, satView, "btn_Restore");
        // Restore from the view clears IsDeleted.
        Assert.Equal(0, (int)Db.Scalar("SELECT IsDeleted FROM TA_Tbl_Additional_WeeklyOff WHERE Addl_WeeklyOff_Id = $1", sat));
        site.Get(satView);
        // sat is soft-deleted again before its permanent delete from the view.
        Click(site, satView, "btn_Delete");
        site.Get(satView);
        Click(site, satView, "btn_PermanentDelete");
        site.Get(friView);
        Click(site, friView, "btn_PermanentDelete");
        // Permanent delete removes both rows entirely.
        Assert.Equal(0L, (long)Db.Scalar("SELECT count(*) FROM TA_Tbl_Additional_WeeklyOff WHERE Addl_WeeklyOff_Id IN ($1, $2)", sat, fri));
    }

    const string TempWeekdays = Dir + "Organization_Tempweekdaylist.aspx";

    /// <summary>A temporary weekday for Finance (the add page stays out of the build, see the README).</summary>
    static int TempWeekday(string from, string to, string reason)
    {
        // Inserts the weekday directly and returns its id.
        int id = (int)Db.Scalar("INSERT INTO TA_Tbl_TemporaryWeekday (TempWeekDate, TempWeekToDate, ClosingTime, Reason) VALUES ($1::date, $2::date, '06:00 PM', $3) RETURNING TempWeekday_Id", from, to, reason);
        // INSERT ... SELECT writes one link row for each level named Finance, or none if there is
        // no such level.
        Db.Execute("INSERT INTO TA_Tbl_TemporaryWeekday_Levels SELECT $1, LevelId FROM TA_Tbl_Org_Levels WHERE LevelName = 'Finance'", id);
        return id;
    }

    [PageFact("Organization Settings/Organization_Tempweekdaylist.aspx")]
    public void O05_temporary_weekdays_are_listed_searched_and_deleted()
    {
        using var site = Admin();
        int y = DateTime.Today.Year;
        // a is a single day in March; b runs from 12 to 13 September.
        int a = TempWeekday($"{y}-03-07", $"{y}-03-07", "Stock count"), b = TempWeekday($"{y}-09-12", $"{y}-09-13", "Audit");
        var list = site.Get(TempWeekdays);
        Assert.Contains($">03/07/{y}<", list);
        Assert.Contains($">09/12/{y}<", list);

        // Search by dates keeps the records within them.
        Click(site, TempWeekdays, "btn_Search", new() { [P + "txtStartDate"] = $"09/01/{y}", [P + "txtEndDate"] = $"09/30/{y}" });
        Assert.Contains($">09/12/{y}<", site.Text);
        Assert.DoesNotContain($">03/07/{y}<", site.Text);

        // Delete: a record on processed attendance days cannot be ticked.
        Db.Execute("INSERT INTO TA_Tbl_ProcessedData (Employee_Code_Id, Date) VALUES ('E1001', $1::date)", $"{y}-09-12");
        list = site.Get(TempWeekdays);
        // A processed attendance day on 12 September disables b's checkbox.
        Assert.Contains($"value=\"{b}\" disabled=\"disabled\"", list);
        // a has no processed day, so it is soft-deleted.
        Click(site, TempWeekdays, "btn_Delete", new() { [P + "hdnSelectRow"] = a.ToString() });
        Assert.Equal(1, (int)Db.Scalar("SELECT IsDeleted FROM TA_Tbl_TemporaryWeekday WHERE TempWeekday_Id = $1", a));
        // Removes the processed row so later runs can tick b again.
        Db.Execute("DELETE FROM TA_Tbl_ProcessedData WHERE Employee_Code_Id = 'E1001' AND Date = $1::date", $"{y}-09-12");
    }

    const string Settings = Dir + "Organization_ShiftSetting.aspx";

    [PageFact("Organization Settings/Organization_ShiftSetting.aspx")]
    public void O03_company_settings_are_saved_per_company_and_read_back_by_the_getters()
    {
        using var site = Admin();
        // Shift settings of two companies, with the weekly offs ticked.
        foreach (var (company, before, off) in new[] { ("101", "02:00", "0"), ("104", "03:30", "6") })
        {
            // Company 101 ticks weekly off 0 and company 104 ticks 6; each checkbox item is named
            // by its index after '$'.
            site.Get(Settings);
            Click(site, Settings, "btnSaveShiftSetting", new()
            {
                [P + "ddlCompany"] = company, [P + "txtBeforeShiftMax"] = before, [P + "txtAfterShiftMax"] = "04:00", [P + "txtShiftBreak"] = "00:30",
                [P + "txtWorkingHoursMonth"] = "200", [P + "txtWorkingHoursWeek"] = "48", [P + "txtTimeInterval"] = "00:05",
                [P + "txtHalfDayComoff"] = "04:00", [P + "txtFullDayComoff"] = "08:00", [P + "ddlWeekStartDay"] = "1", [P + "ddlWeekEndDay"] = "7",
                [P + "ddlMonthStrDate"] = "1", [P + "ddlMonthEndDate"] = "31", [P + "chkboxlstWeeklyOff$" + off] = "on",
            });
            Assert.Contains("Shift Settings saved successfully", site.Text);
        }
        // Index 0 is stored in sun and index 6 in satur, so 101 reads sun 1, satur 0 and 104 the
        // reverse.
        Assert.Equal("02:00 1 0", Db.Scalar("SELECT maxHoursBeforeShift || ' ' || sun || ' ' || satur FROM TA_Tbl_CompanyShiftSettings WHERE CompanyId = 101"));
        Assert.Equal("03:30 0 1", Db.Scalar("SELECT maxHoursBeforeShift || ' ' || sun || ' ' || satur FROM TA_Tbl_CompanyShiftSettings WHERE CompanyId = 104"));
        // The getter answers '$'-separated values, starting with the before-shift and after-shift
        // maxima.
        Assert.StartsWith("$02:00$04:00", site.Get(Dir + "OTRoundoffModify_Remote.aspx?CompanyID=101"));

        // The OT tab: OT round-off ranges of a third company, listed by the round-off getter.
        site.Get(Settings);
        // hdf_OTRoundoff holds ranges separated by '*', each made of three comma-separated times;
        // two ranges give two TA_Tbl_OTRoundoff rows for company 106.
        Click(site, Settings, "btn_Add", new()
        {
            [P + "ddlCompanyOT"] = "106", [P + "rbtnOT"] = "rbtnOTEnable", [P + "hdf_OTRoundoff"] = "00:30,01:00,01:00*01:01,02:00,02:00",
            [P + "txtHalfDayComoff"] = "04:00", [P + "txtFullDayComoff"] = "08:00", [P + "ddlWeekStartDay"] = "1", [P + "ddlWeekEndDay"] = "7",
        });
        Assert.Equal(2L, (long)Db.Scalar("SELECT count(*) FROM TA_Tbl_OTRoundoff r JOIN TA_Tbl_CompanyShiftSettings s USING (ShiftSettingId) WHERE s.CompanyId = 106"));
        Assert.Contains("value ='01:01'", site.Get(Dir + "OTRoundoffModify_Remote.aspx?CompanyID=106"));

        // Approval settings: a company must be chosen; then the getter reads them back.
        Db.Execute("DELETE FROM TA_Tbl_ApprovalSettings WHERE CompanyId = 104");
        site.Get(Settings);
        // Company 0 means none was chosen, so nothing is saved.
        Click(site, Settings, "btnSaveApprovalSet", new() { [P + "ddlApprovalCompany"] = "0" });
        Assert.Equal(0L, (long)Db.Scalar("SELECT count(*) FROM TA_Tbl_ApprovalSettings WHERE CompanyId = 104"));
        site.Get(Settings);
        Click(site, Settings, "btnSaveApprovalSet", new() { [P + "ddlApprovalCompany"] = "104", [P + "rbtnPattern"] = "rbtnYesPattern", [P + "rbtnwebclk"] = "rbtnwebclkYes" });
        // The yes pattern radio stores Pattern 1, and the getter's answer starts with $true$false.
        Assert.Equal(1, (int)Db.Scalar("SELECT Pattern FROM TA_Tbl_ApprovalSettings WHERE CompanyId = 104"));
        Assert.StartsWith("$true$false", site.Get(Dir + "GetApprovalDetails.aspx?CompanyID=104"));

        // Payroll allowances of a company, read back by the payroll getter.
        site.Get(Settings);
        Click(site, Settings, "btnSavePayroll", new()
        {
            [P + "ddlComapanyPayroll"] = "101", [P + "txtDAllowance"] = "12.5", [P + "txtPayrolHRANonMetro"] = "10", [P + "txtPayrolHRAMetro"] = "20",
            [P + "med"] = "rbtn_MedicalAmount", [P + "txt_MedicalAmount"] = "1250", [P + "ced"] = "rbtn_Amount", [P + "txt_CEdAmount"] = "100",
        });
        // The medical radio selects the amount field, stored as 1250; the getter's answer starts
        // with the company and the allowance.
        Assert.Equal(1250L, (long)Db.Scalar("SELECT MedicalAmount FROM TA_Tbl_PayrollConfigSetting WHERE CompanyId = 101"));
        Assert.StartsWith("$101$12.5", site.Get(Dir + "GetPayrollDetails.aspx?CompanyID=101"));

        // Mail server with authentication but no user name is refused before anything is written.
        var mailRows = (long)Db.Scalar("SELECT count(*) FROM TA_Tbl_MailConfiguration");
        site.Get(Settings);
        // Authentication set to yes with no user name answers with an alert and writes nothing.
        Click(site, Settings, "lnkMailConfig", new() { [P + "txtMailId"] = "hr@acme.example", [P + "txtIPAddress"] = "127.0.0.1", [P + "txtSMTPPort"] = "2525", [P + "rbtnAuthentication"] = "rbtnAuthenticationYes" });
        Assert.Contains("alert('Enter User Name');", site.Text);
        Assert.Equal(mailRows, (long)Db.Scalar("SELECT count(*) FROM TA_Tbl_MailConfiguration"));

        // The device API settings, read back by the API getter.
        site.Get(Settings);
        // The API getter returns the url, the user, the password and the yes flag as 1, separated
        // by '$'.
        Click(site, Settings, "btn_ApIConfig", new() { [P + "txtboxApiUrl"] = "http://127.0.0.1:9/api", [P + "txtboxApiUserName"] = "device", [P + "txtboxApiPassword"] = "pw", [P + "rbtn"] = "rbtnYes" });
        Assert.StartsWith("$http://127.0.0.1:9/api$device$pw$1", site.Get(Dir + "GetAPIDetails.aspx"));
    }

    [PageFact("Organization Settings/Organization_AddlWeekoff.aspx")]
    public void O04_restore_and_permanent_delete_are_offered_to_the_SuperAdmin()
    {
        using var site = Admin();
        // Two elements with these ids must render for the SuperAdmin: the Restore and
        // PermanentDelete buttons.
        Assert.Equal(2, Regex.Matches(site.Get(WeekOffs), "id=\"ctl00_BodyContentPH_btn_(Restore|PermanentDelete)\"").Count);
    }
}
