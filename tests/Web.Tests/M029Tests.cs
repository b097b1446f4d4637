using System.Text.RegularExpressions;
using Xunit;

namespace Web.Tests;

/// <summary>
/// m029's jobs driven through their pages as the administrator (SuperAdmin): the shared AJAX
/// lookups (S05) and conveyance allowances (M28). Each test works on names of its own.
/// </summary>
public class M029Tests
{
    const string P = "ctl00$BodyContentPH$";
    const string CaList = "Masters/TA_UI_Master_ConveyanceAllowanceList.aspx", CaAdd = "Masters/TA_UI_Master_ConveyanceAllowanceAdd.aspx";

    static SiteClient Admin()
    {
        Db.Execute("DELETE FROM TA_Tbl_ConveyancePolicy WHERE ConPolicyName LIKE '%M28'");
        var site = new SiteClient();
        site.Get("Index.aspx");
        site.PostBack("Index.aspx", "btn_Enter", new Dictionary<string, string> { ["txt_UserName"] = "admin", ["txt_Password"] = "admin@123" });
        site.Get("Landing.aspx");
        return site;
    }

    static string Alerts(string html) => string.Join(" ", Regex.Matches(html, @"alert\('([^']*)'\)").Select(m => m.Groups[1].Value));

    static string Click(SiteClient site, string page, string target, Dictionary<string, string> fields = null)
    {
        fields ??= new Dictionary<string, string>();
        fields["__EVENTTARGET"] = target;
        fields["__EVENTARGUMENT"] = "";
        return site.PostBack(page, null, fields);
    }

    static string RowLink(string html, string rowText, string link)
    {
        var row = Regex.Matches(html, @"<tr id=""[^""]*DXDataRow\d+"">.*?</tr>", RegexOptions.Singleline).Select(m => m.Value).First(r => r.Contains(rowText));
        return Regex.Match(row, @"__doPostBack\(&#39;([^&]*\$" + link + ")&#39;").Groups[1].Value;
    }

    [Fact]
    public void S05_LookupsAnswerWhatTheFormsAsk()
    {
        using var site = Admin();
        var id = Db.Scalar("SELECT Employee_Id FROM TA_Tbl_Employee WHERE Employee_Code_Id = 'E2901'");
        Assert.Equal($"Meena Iyer,{id},Storekeeper,Omar Haddad,,Production", site.Get("Transactions/EmployeeName.aspx?EmpId=E2901&LevelId=0"));
        Assert.Equal("Invalid Employee ID", site.Get("Transactions/EmployeeName.aspx?EmpId=E9999&LevelId=0"));
        Assert.Equal("Production", site.Get("Masters/LevelName_Remote.aspx?Level_Id=103"));
        var level2 = site.Get("Masters/getLevel.aspx?level=2");
        Assert.Contains("<LevelName>Finance</LevelName>", level2);
        Assert.DoesNotContain("Acme", level2);
        Assert.Contains("var totLevels =", site.Get("Masters/levels.aspx"));
        var states = site.Get("Masters/Lookup_Remote.aspx?type=1&ID=7");
        Assert.Contains("<Title>Goa</Title>", states);
        Assert.Contains("<Title>Kerala</Title>", states);
        var kerala = Db.Scalar("SELECT ID FROM TA_Tbl_State WHERE Title = 'Kerala'");
        Assert.Contains("<Title>Kochi</Title>", site.Get($"Masters/Lookup_Remote.aspx?type=2&ID={kerala}"));
    }

    /// <summary>
    /// The organisation pickers' cascade: each choice returns the entries under it (with the
    /// designations and reporting persons the employee form fills), "Select" the entries under
    /// the list above.
    /// </summary>
    [Fact]
    public void S05_OrgCascadeGivesTheEntriesUnderTheChoice()
    {
        using var site = Admin();
        var acme = site.Get("Masters/TA_UI_Master_getOrg.aspx?level=101&ctr=1");
        Assert.Equal("text/xml", site.Response.Content.Headers.ContentType.MediaType);
        Assert.Contains("<name>Finance</name>", acme);
        Assert.Contains("<name>Production</name>", acme);
        Assert.DoesNotContain("Logistics", acme);
        Assert.Contains("<TitleName>Storekeeper</TitleName>", acme);
        var top = site.Get("Masters/TA_UI_Master_getOrg.aspx?level=0");
        Assert.Contains("<name>Acme Industries</name>", top);
        Assert.Contains("<name>Beta Trading</name>", top);
        Assert.Contains("<name>Logistics</name>", site.Get("Masters/TA_UI_Master_getOrg.aspx?level=Select&ses=104").Replace("Select", "") + site.Get("Masters/TA_UI_Master_getOrg.aspx?level=104"));
    }

    static Dictionary<string, string> Policy(string name, string max, string amount) => new()
    {
        [P + "ddlCompany"] = "101", [P + "txt_PolicyName"] = name, [P + "ddlGender"] = "2",
        [P + "txt_MaximumAmount"] = max, [P + "txt_ConAmount"] = amount, [P + "hdnTxtconAmount"] = amount,
    };

    [Fact]
    public void M28_ConveyancePoliciesAreAddedListedViewedModifiedAndDeleted()
    {
        using var site = Admin();
        site.Get(CaList);
        Assert.Equal("/Masters/TA_UI_Master_ConveyanceAllowanceList.aspx", site.Url);
        foreach (var (name, amount) in new[] { ("Bus fare M28", "1500"), ("Cab fare M28", "2500") })
        {
            site.Get(CaAdd);
            Assert.Contains("Conveyance Allowance saved successfully", Alerts(Click(site, CaAdd, P + "btn_save", Policy(name, "3000", amount))));
        }
        var list = site.Get(CaList);
        Assert.Contains("Bus fare M28", list);
        Assert.Contains("Cab fare M28", list);

        var id = Db.Scalar("SELECT CAPolicy_Id FROM TA_Tbl_ConveyancePolicy WHERE ConPolicyName = 'Cab fare M28'");
        var view = site.Get($"Masters/TA_UI_Master_ConveyanceAllowanceView.aspx?C_Id={id}");
        Assert.Contains("Acme Industries", view);
        Assert.Contains("Female", view);
        Assert.Contains(">2500<", view);

        list = site.Get(CaList);
        Click(site, CaList, RowLink(list, "Cab fare M28", "btnEdit"));
        Assert.Equal($"/Masters/TA_UI_Master_ConveyanceAllowanceEdit.aspx", site.Url);
        Assert.Equal("Cab fare M28", site.Value(P + "txt_PolicyName"));
        var edit = $"Masters/TA_UI_Master_ConveyanceAllowanceEdit.aspx?C_Id={id}";
        Assert.Contains("modified successfully", Alerts(Click(site, edit, P + "btn_save", Policy("Cab fare M28", "4000", "2750"))));
        Assert.Equal(2750L, Db.Scalar("SELECT conAmount FROM TA_Tbl_ConveyancePolicy WHERE CAPolicy_Id = $1", id));

        list = site.Get(CaList);
        Assert.Contains("Deleted successfully", Alerts(Click(site, CaList, RowLink(list, "Bus fare M28", "btnDelete"))));
        Assert.Equal(1, Db.Scalar("SELECT IsDeleted FROM TA_Tbl_ConveyancePolicy WHERE ConPolicyName = 'Bus fare M28'"));
    }

    [Fact]
    public void M28_DuplicateNameIsRefusedAndDeletedPoliciesArePurged()
    {
        using var site = Admin();
        site.Get(CaAdd);
        Click(site, CaAdd, P + "btn_save", Policy("Walk M28", "100", "50"));
        site.Get(CaAdd);
        Assert.Contains("Policy name already exists", Alerts(Click(site, CaAdd, P + "btn_save", Policy("walk m28", "100", "60"))));
        Assert.Equal(1L, Db.Scalar("SELECT count(*) FROM TA_Tbl_ConveyancePolicy WHERE lower(ConPolicyName) = 'walk m28'"));

        var id = Db.Scalar("SELECT CAPolicy_Id FROM TA_Tbl_ConveyancePolicy WHERE ConPolicyName = 'Walk M28'");
        var list = site.Get(CaList);
        Click(site, CaList, RowLink(list, "Walk M28", "btnDelete"));
        site.Get(CaList);
        Assert.Contains("Record Sucessfully Deleted", Alerts(Click(site, CaList, P + "btn_PermanentDelete", new() { [P + "hdnSelectRow"] = id.ToString() })));
        Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM TA_Tbl_ConveyancePolicy WHERE ConPolicyName = 'Walk M28'"));
    }
}
