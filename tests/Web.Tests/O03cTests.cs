using Xunit;

namespace Web.Tests;

/// <summary>O03 company settings: the page's layout (each label beside its box, each tab's controls inside it).</summary>
public class O03cTests
{
    const string Id = "ctl00_BodyContentPH_", Settings = "Organization%20Settings/Organization_ShiftSetting.aspx";

    [PageFact("Organization Settings/Organization_ShiftSetting.aspx")]
    public void O03_each_label_stands_beside_its_box_inside_its_tab()
    {
        using var site = Y031Tests.SignIn("admin", "admin@123");
        var html = site.Get(Settings);
        foreach (var (label, box) in new[] { ("lblCompany", "ddlCompany"), ("lbl_ShiftMax", "txtBeforeShiftMax"), ("lblCompany2", "ddlCompanyOT"),
            ("lbl_OverTimeOnHolidays", "txt_OvertmeOnholidays"), ("lblApprovalCompany", "ddlApprovalCompany"), ("lblUserName", "txtUserName") })
            Assert.True(Beside(html, Id + label, Id + box), label + " beside " + box);
        // Each tab holds its company list and ends with its save; the round-off rows stand in the OT part.
        int At(string id) => html.IndexOf("id=\"" + Id + id + "\"");
        Assert.True(At("tab1") < At("ddlCompany") && At("ddlCompany") < At("btnSaveShiftSetting") && At("btnSaveShiftSetting") < At("tab2"));
        Assert.True(At("tab2") < At("trOverTime") && At("trOverTime") < At("trOTRoundOff") && At("btnAdd") < At("btn_Add") && At("btn_Add") < At("tab3"));
        Assert.True(At("tab4") < At("ddlApprovalCompany") && At("btnSaveApprovalSet") < At("tab5") && At("tab6") < At("txtUserName"));
    }
}
