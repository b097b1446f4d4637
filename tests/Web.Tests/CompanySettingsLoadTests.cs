using System.Text.RegularExpressions;
using Xunit;

namespace Web.Tests;

/// <summary>
/// Company settings (O03): the approval, payroll and API tabs are filled from their getters
/// (GetApprovalDetails, GetPayrollDetails, GetAPIDetails) by the page's script, so that their saves
/// post back what was stored; the general tab shows its week and month day counts.
/// </summary>
public class CompanySettingsLoadTests
{
    const string P = "ctl00$BodyContentPH$", Id = "ctl00_BodyContentPH_";
    const string Dir = "Organization%20Settings/", Settings = Dir + "Organization_ShiftSetting.aspx";

    static SiteClient Admin()
    {
        var site = new SiteClient();
        site.Get("Index.aspx");
        site.PostBack("Index.aspx", "btn_Enter", new Dictionary<string, string> { ["txt_UserName"] = "admin", ["txt_Password"] = "admin@123" });
        return site;
    }

    /// <summary>Opens the page and posts a link button (__doPostBack) with the fields given.</summary>
    internal static string Click(SiteClient site, string button, Dictionary<string, string> fields)
    {
        site.Get(Settings);
        fields["__EVENTTARGET"] = P + button;
        fields["__EVENTARGUMENT"] = "";
        return site.PostBack(Settings, null, fields);
    }

    [PageFact("Organization Settings/Organization_ShiftSetting.aspx")]
    public void O03_the_approval_payroll_and_api_tabs_load_what_each_company_stored()
    {
        using var site = Admin();
        var html = site.Get(Settings);
        Assert.Contains("FillSettings('GetApprovalDetails.aspx?CompanyID=' + document.getElementById('" + Id + "ddlApprovalCompany').value", html);
        Assert.Contains("FillSettings('GetPayrollDetails.aspx?CompanyID=' + document.getElementById('" + Id + "ddlComapanyPayroll').value", html);
        Assert.Matches(@"function LoadAPIDetails\(\) \{\s*FillSettings\('GetAPIDetails.aspx'", html);
        Assert.Matches(@"function GetWeekCount\(\) \{\s*var s", html);
        try
        {
            // Two companies, each with No where the other has Yes: the No radios that the loader ticks post back.
            Click(site, "btnSaveApprovalSet", new() { [P + "ddlApprovalCompany"] = "106", [P + "rbtnPattern"] = "rbtnYesPattern",
                [P + "rbtnwebclk"] = "rbtnwebclkNo", [P + "rbtnShiftApproval"] = "rbtnNoShiftApproval" });
            Click(site, "btnSaveApprovalSet", new() { [P + "ddlApprovalCompany"] = "190", [P + "rbtnRoster"] = "rbtnYesRoster", [P + "rbtnOnDutyEntry"] = "rbtnYesOnDutyEntry" });
            Assert.Equal("$true$false$false$false$false$false$false$false$false$false", site.Ajax(Dir + "GetApprovalDetails.aspx?CompanyID=106"));
            Assert.Equal("$false$true$false$false$true$false$false$false$true$true", site.Ajax(Dir + "GetApprovalDetails.aspx?CompanyID=190"));

            Click(site, "btnSavePayroll", new() { [P + "ddlComapanyPayroll"] = "106", [P + "txtDAllowance"] = "12.5", [P + "txtPayrolHRAMetro"] = "20",
                [P + "txtPayrolHRANonMetro"] = "10", [P + "txt_MedicalAmount"] = "1250", [P + "txt_CEdAmount"] = "100" });
            Click(site, "btnSavePayroll", new() { [P + "ddlComapanyPayroll"] = "190", [P + "txtDAllowance"] = "5", [P + "txtPayrolHRAMetro"] = "40",
                [P + "txtPayrolHRANonMetro"] = "30", [P + "med"] = "rbtn_MedicalPercentage", [P + "txt_MedicalPercentage"] = "7.5", [P + "ced"] = "rbtn_Percentage", [P + "txt_CEdPercentage"] = "2.5" });
            Assert.Equal("$106$12.5$20$10$1250$0$100$0$1$1", site.Ajax(Dir + "GetPayrollDetails.aspx?CompanyID=106"));
            Assert.Equal("$190$5$40$30$0$7.5$0$2.5$0$0", site.Ajax(Dir + "GetPayrollDetails.aspx?CompanyID=190"));
            Assert.Equal("$true$false$false$false$false$false$false$false$false$false", site.Ajax(Dir + "GetApprovalDetails.aspx?CompanyID=106"));
        }
        finally
        {
            Db.Execute("DELETE FROM TA_Tbl_ApprovalSettings WHERE CompanyId IN (106, 190); DELETE FROM TA_Tbl_PayrollConfigSetting WHERE CompanyId IN (106, 190)");
        }
    }

    [PageFact("Organization Settings/Organization_ShiftSetting.aspx")]
    public void O03_the_getters_test_the_directory_with_the_domain_and_credentials_posted_in_the_body()
    {
        using var site = Admin();
        foreach (var getter in new[] { "GetAPIDetails.aspx", "GetApprovalDetails.aspx?CompanyID=106", "GetPayrollDetails.aspx?CompanyID=106" })
        {
            // Posted as a form posts them, the password out of the address: the getter answers with the
            // directory's word (Success, or its error: no directory here), not with the stored settings ($... or Fail).
            site.Get(Dir + getter);
            string answer = site.PostBack(Dir + getter, null, new Dictionary<string, string> { ["DomainName"] = "127.0.0.1", ["User"] = "ldapadmin", ["Password"] = "secret" });
            Assert.Matches(@"^(?!\$|Fail)\S", answer);
        }
    }
}

/// <summary>
/// Company settings (O03) with a domain admin password stored in web.config, as the page's save writes
/// it. web.config is changed, so this runs with the other site-wide settings tests.
/// </summary>
[Collection("site-wide settings")]
public class CompanySettingsDomainTests
{
    [PageFact("Organization Settings/Organization_ShiftSetting.aspx")]
    public void O03_the_stored_domain_admin_password_is_not_written_into_the_page()
    {
        string file = SystemSettingsTests.WebConfig(), before = File.ReadAllText(file);
        // The password as the page's save stores it (Cryptography.Encrypt with the page's key: DES, Base64).
        using var des = System.Security.Cryptography.DES.Create();
        var plain = System.Text.Encoding.UTF8.GetBytes("Dir2026pw");
        string stored = Convert.ToBase64String(des.CreateEncryptor(System.Text.Encoding.UTF8.GetBytes("ENCRYPTI"), new byte[] { 10, 20, 30, 40, 50, 60, 70, 80 })
            .TransformFinalBlock(plain, 0, plain.Length));
        try
        {
            SiteClient.AwaitRestart(() => File.WriteAllText(file, before.Replace("<add key=\"LDAAuthenticalUserPwd\" value=\"\" />",
                "<add key=\"LDAAuthenticalUserPwd\" value=\"" + stored + "\" />")));
            using var site = new SiteClient();
            site.Get("Index.aspx");
            site.PostBack("Index.aspx", "btn_Enter", new Dictionary<string, string> { ["txt_UserName"] = "admin", ["txt_Password"] = "admin@123" });
            var html = site.Get("Organization%20Settings/Organization_ShiftSetting.aspx");
            Assert.Contains("txt_AdminPassword", html);
            Assert.DoesNotContain("Dir2026pw", html);
        }
        finally
        {
            if (File.ReadAllText(file) != before)
                SiteClient.AwaitRestart(() => File.WriteAllText(file, before));
        }
    }
}
