using Xunit;

namespace Web.Tests;

/// <summary>
/// O03 company settings: the OT tab's round-off rows and the settings its company pick reads back
/// (OTRoundoffModify_Remote.aspx), as the page's script fills them. Company 104 is also saved by
/// YearAndCalendarSettingsTests, so these run in its collection.
/// </summary>
[Collection("year setting")]
public class CompanySettingsRoundOffTests
{
    const string P = "ctl00$BodyContentPH$";
    const string Dir = "Organization%20Settings/";
    const string Settings = Dir + "Organization_ShiftSetting.aspx";

    static SiteClient Admin() => SystemSettingsTests.SignIn("admin", "admin@123");

    static string Save(SiteClient site, string button, Dictionary<string, string> fields)
    {
        site.Get(Settings);
        fields["__EVENTTARGET"] = P + button;
        fields["__EVENTARGUMENT"] = "";
        fields[P + "txtHalfDayComoff"] = "04:00";
        fields[P + "txtFullDayComoff"] = "08:00";
        fields[P + "ddlWeekStartDay"] = "1";
        fields[P + "ddlWeekEndDay"] = "7";
        return site.PostBack(Settings, null, fields);
    }

    /// <summary>The OT tab's save as the page's script leaves it: two round-off rows, OT and comp-off values.</summary>
    static void SaveOT(SiteClient site) => Save(site, "btn_Add", new()
    {
        [P + "ddlCompanyOT"] = "104", [P + "rbtnOT"] = "rbtnOTEnable", [P + "hw"] = "rbtnWeekoff", [P + "txtBeforeShiftMax"] = "02:00",
        [P + "txtCompensationDays"] = "3", [P + "chkboxlstWeeklyOff$6"] = "on",
        [P + "hdf_controlID"] = "2", [P + "hdf_OTRoundoff"] = "00:30,00:59,01:00*01:00,01:59,02:00",
    });

    static long Rows() => (long)Db.Scalar("SELECT count(*) FROM TA_Tbl_OTRoundoff r JOIN TA_Tbl_CompanyShiftSettings s USING (ShiftSettingId) WHERE s.CompanyId = 104");

    [PageFact("Organization Settings/Organization_ShiftSetting.aspx")]
    public void O03_round_off_rows_are_added_saved_and_shown_with_the_settings_when_the_company_is_picked()
    {
        using var site = Admin();
        var page = site.Get(Settings);
        Assert.Contains("onchange=\"LoadOTRoundoff(this.value)\"", page);
        Assert.Contains("return addRowOT();", page);
        var row = site.Get(Dir + "OTRoundoff_Remote.aspx?controlID=2");
        Assert.Contains("ID='txt_RoundedAs2'", row);
        Assert.Contains("removeRowOT(2,this,'Delete one by one from last data')", row);

        SaveOT(site);
        Assert.Contains("OtCompOff Settings saved successfully", site.Text);
        Assert.Equal(2L, Rows());
        // The company pick's answer: the rows, then the settings the script puts in the boxes by position.
        var v = site.Get(Dir + "OTRoundoffModify_Remote.aspx?CompanyID=104").Split('$');
        Assert.Contains("value ='01:59' ID='txt_To2'", v[0]);
        Assert.Equal(new[] { "02:00", "WeeklyOff", "1", "3", "1", "2" }, new[] { v[1], v[10], v[11], v[20], v[59], v[^1] });
    }

    [PageFact("Organization Settings/Organization_ShiftSetting.aspx")]
    public void O03_each_tab_saves_its_own_settings_and_keeps_the_other_tabs_and_the_round_off_rows()
    {
        using var site = Admin();
        SaveOT(site);
        // The general tab sends the OT tab's values as defaults (OT off, no comp-off days).
        Save(site, "btnSaveShiftSetting", new()
        {
            [P + "ddlCompany"] = "104", [P + "txtBeforeShiftMax"] = "02:00", [P + "rbtn"] = "rbtnYes", [P + "org"] = "rbtnOrganization",
            [P + "rbtIgnoreDuplicates"] = "rbtIgnoreDuplicatesYes", [P + "txtNoOfSuccessiveDays"] = "5", [P + "txtShiftBreak"] = "00:30",
        });
        Assert.Contains("Shift Settings saved successfully", site.Text);
        Assert.Equal("1 3 WeeklyOff 1 1 1 5", Db.Scalar("SELECT concat_ws(' ', OTRoundoffEnable, CompensationValitityDays, otOption, IsFlexible, FlexibleFlag, IgnoreDuplicatePunch, NoOfSuccessiveDaysInYear) FROM TA_Tbl_CompanyShiftSettings WHERE CompanyId = 104"));
        Assert.Equal(2L, Rows());
        Assert.Equal("5", site.Get(Dir + "OTRoundoffModify_Remote.aspx?CompanyID=104").Split('$')[18]);
        // The OT tab sends the general tab's values as defaults (not flexible, duplicates kept, no shift break).
        SaveOT(site);
        Assert.Equal("1 1 1 00:30", Db.Scalar("SELECT concat_ws(' ', IsFlexible, FlexibleFlag, IgnoreDuplicatePunch, ShiftBreak) FROM TA_Tbl_CompanyShiftSettings WHERE CompanyId = 104"));
    }

    /// <summary>The general tab keeps the half-day attendance the user picks, with or without flexibility.</summary>
    [PageFact("Organization Settings/Organization_ShiftSetting.aspx")]
    public void O03_half_day_attendance_is_saved_as_picked()
    {
        using var site = Admin();
        foreach (var (flexible, halfDay, saved) in new[] { ("rbtnNo", "rbHalfDayNo", "0"), ("rbtnYes", "rbHalfDayNo", "0"), ("rbtnNo", "rbHalfDayYes", "1") })
        {
            Save(site, "btnSaveShiftSetting", new() { [P + "ddlCompany"] = "104", [P + "txtBeforeShiftMax"] = "02:00", [P + "rbtn"] = flexible, [P + "rbHalfDay"] = halfDay });
            Assert.Contains("Shift Settings saved successfully", site.Text);
            Assert.Equal(saved, Db.Scalar("SELECT halfdayAttendance::text FROM TA_Tbl_CompanyShiftSettings WHERE CompanyId = 104"));
        }
    }
}
