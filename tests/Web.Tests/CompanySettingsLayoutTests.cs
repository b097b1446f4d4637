/*
 * Checks the company shift settings page as the administrator. The first test reads one fetch of
 * the page and proves its layout from the markup alone: Beside pairs each label with its box, and
 * the order of id attributes puts each tab's controls between that tab and the next. The second
 * test works through postbacks made with the shared Click. It checks the refusals on saves with no
 * company and on a mail setup with no user name. It then makes two saves for one company and reads
 * the row they leave.
 */
using Xunit;

namespace Web.Tests;

/// <summary>O03 company settings: the page's layout (each label beside its box, each tab's controls inside it); the
/// general tab's company pick, its save, the saves with no company and the mail tab's authentication.</summary>
public class CompanySettingsLayoutTests
{
    /// <summary>
    /// P prefixes posted control names, Id prefixes the rendered id attributes of the same
    /// controls, and Settings is the page path with its space written as %20.
    /// </summary>
    const string P = "ctl00$BodyContentPH$", Id = "ctl00_BodyContentPH_", Settings = "Organization%20Settings/Organization_ShiftSetting.aspx";

    [PageFact("Organization Settings/Organization_ShiftSetting.aspx")]
    public void O03_each_label_stands_beside_its_box_inside_its_tab()
    {
        using var site = SystemSettingsTests.SignIn("admin", "admin@123");
        var html = site.Get(Settings);
        // Each pair is a label id and its input id; the label's name goes into the message so a
        // failure names the pair.
        foreach (var (label, box) in new[] { ("lblCompany", "ddlCompany"), ("lbl_ShiftMax", "txtBeforeShiftMax"), ("lblCompany2", "ddlCompanyOT"),
            ("lbl_OverTimeOnHolidays", "txt_OvertmeOnholidays"), ("lblApprovalCompany", "ddlApprovalCompany"), ("lblUserName", "txtUserName") })
            Assert.True(Beside(html, Id + label, Id + box), label + " beside " + box);
        // Each tab holds its company list and ends with its save; the round-off rows stand in the OT part.
        int At(string id) => html.IndexOf("id=\"" + Id + id + "\"");
        // Tab one must hold the company list and then its save, both before tab two starts.
        Assert.True(At("tab1") < At("ddlCompany") && At("ddlCompany") < At("btnSaveShiftSetting") && At("btnSaveShiftSetting") < At("tab2"));
        Assert.True(At("tab2") < At("trOverTime") && At("trOverTime") < At("trOTRoundOff") && At("btnAdd") < At("btn_Add") && At("btn_Add") < At("tab3"));
        // The later tabs are checked the same way: the approval company and its save between tab
        // four and tab five, and the mail user name after tab six.
        Assert.True(At("tab4") < At("ddlApprovalCompany") && At("btnSaveApprovalSet") < At("tab5") && At("tab6") < At("txtUserName"));
    }

    /// <summary>
    /// Forwards to the Click of CompanySettingsLoadTests so both test classes post buttons the same
    /// way.
    /// </summary>
    static string Click(SiteClient site, string button, Dictionary<string, string> fields) => CompanySettingsLoadTests.Click(site, button, fields);

    [PageFact("Organization Settings/Organization_ShiftSetting.aspx")]
    public void O03_general_pick_loads_its_company_its_save_keeps_the_OT_and_no_company_or_user_name_is_refused()
    {
        using var site = SystemSettingsTests.SignIn("admin", "admin@123");
        var html = site.Get(Settings);
        // The general company list must call LoadOTRoundoff with the picked value on change, and
        // the mail tab's Yes button must enable the user fields through
        // AuthenticateUserEnableDisable(1).
        Assert.Contains("id=\"" + Id + "ddlCompany\" onchange=\"LoadOTRoundoff(this.value)\"", html);
        Assert.Contains("function AuthenticateUserEnableDisable(on)", html);
        Assert.Contains("value=\"rbtnAuthenticationYes\" onclick=\"AuthenticateUserEnableDisable(1);\"", html);
        // Each of the three saves is posted with only the comp-off hours and no company, and each
        // must answer with the single alert "Select Company".
        foreach (var button in new[] { "btnSaveShiftSetting", "btn_Add", "btnSavePayroll" })
            Assert.Equal("Select Company", AlertTexts(Click(site, button, new() { [P + "txtHalfDayComoff"] = "04:00", [P + "txtFullDayComoff"] = "08:00" })));
        // Authentication is switched on while the user name is left empty, so the page must keep
        // the fields enabled and ask for the name.
        var mail = Click(site, "lnkMailConfig", new() { [P + "rbtnAuthentication"] = "rbtnAuthenticationYes", [P + "txtUserName"] = "" });
        Assert.Contains("AuthenticateUserEnableDisable(1)", mail);
        Assert.Equal("Enter User Name", AlertTexts(mail));
        try
        {
            // The OT save runs first and sets the holiday and weekly-off overtime to 7 and 9 for
            // company 4901.
            Click(site, "btn_Add", new() { [P + "ddlCompanyOT"] = "4901", [P + "txt_OvertmeOnholidays"] = "7", [P + "txt_OvertimeOnWeeklyOff"] = "9" });
            // The general save posts its own overtime values 1 and 2, but the query below expects
            // 7 and 9, so this save must change only maxHoursBeforeShift and keep the OT.
            Click(site, "btnSaveShiftSetting", new() { [P + "ddlCompany"] = "4901", [P + "txtBeforeShiftMax"] = "01:30", [P + "txt_OvertmeOnholidays"] = "1", [P + "txt_OvertimeOnWeeklyOff"] = "2" });
            Assert.Equal("01:30 7 9", Db.Scalar("SELECT concat_ws(' ', maxHoursBeforeShift, HolidayOT, WeekOffOT) FROM TA_Tbl_CompanyShiftSettings WHERE CompanyId = 4901"));
            // None of the saves refused above may have left a row under company 0.
            Assert.Equal(0L, (long)Db.Scalar("SELECT count(*) FROM TA_Tbl_CompanyShiftSettings WHERE CompanyId = 0"));
        }
        finally { Db.Execute("DELETE FROM TA_Tbl_CompanyShiftSettings WHERE CompanyId = 4901"); }
    }
}
