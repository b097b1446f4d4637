using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Web.Tests;

/// <summary>
/// Employee modify (M01): the designation, reporting person and leave sanctioning authority lists
/// tell AuthorityRemote.aspx the choice (the save reads it from the session), as the add page's do. The
/// browser's part is read off the page: each list's onchange, and the function it calls in the script file
/// the page links; its request is then made as that function makes it. M01E1, M01E2 and the persons they may
/// report to, M01ER and M01EL, come from Data/96_employee_approvers.sql.
/// </summary>
public class EmployeeAuthorityListsTests
{
    const string C = "ctl00_BodyContentPH_", P = "ctl00$BodyContentPH$";

    static int Id(string sql, string key) => Convert.ToInt32(Db.Scalar(sql, key));
    static int Emp(string code) => Id("SELECT Employee_Id FROM TA_Tbl_Employee WHERE Employee_Code_Id = $1", code);

    // What TA_Tbl_Employee holds: "designation / reporting person / leave sanctioning authority".
    static string Stored(string code) => (string)Db.Scalar("SELECT concat_ws(' / ', coalesce(d.TitleName, '-'), coalesce(r.Employee_Code_Id, '-'), coalesce(l.Employee_Code_Id, '-'))" +
        " FROM TA_Tbl_Employee e LEFT JOIN TA_Tbl_Designation d ON d.TitleId = e.Designation_Id LEFT JOIN TA_Tbl_Employee r ON r.Employee_Id = e.Reporting_To" +
        " LEFT JOIN TA_Tbl_Employee l ON l.Employee_Id = e.Leave_Sanc_Authority WHERE e.Employee_Code_Id = $1", code);

    // The opening tag of the list with this client id, and the value it shows (its selected option).
    static string List(string html, string id) => Regex.Match(html, "<select\\b[^>]*\\bid=\"" + C + id + "\"[^>]*>").Value;
    static string Shown(string html, string id) => Regex.Match(Regex.Match(html.Substring(html.IndexOf(List(html, id))),
        "<option\\b[^>]*\\bselected=\"selected\"[^>]*>|</select>").Value, "value=\"([^\"]*)\"").Groups[1].Value;

    /// <summary>The function the page's scripts define, from the .js files it links (up to the next function).</summary>
    static string Function(SiteClient site, string page, string html, string name)
    {
        foreach (Match src in Regex.Matches(html, "<script\\b[^>]*\\bsrc=\"([^\"]*\\.js)\""))
        {
            var js = site.Ajax(new Uri(new Uri("http://127.0.0.1:8080/" + page), WebUtility.HtmlDecode(src.Groups[1].Value)).PathAndQuery.TrimStart('/'));
            var f = Regex.Match(js, "function " + name + "\\(.*?(?=\\nfunction |$)", RegexOptions.Singleline);
            if (f.Success) return f.Value;
        }
        return "";
    }

    [PageFact("Masters/TA_UI_Master_EmployeeModify.aspx")]
    public void M01_Modify_saves_a_changed_designation_reporting_person_and_leave_sanctioning_authority_and_keeps_unchanged_ones()
    {
        using var site = SystemSettingsTests.SignIn("admin", "admin@123");
        int storekeeper = Id("SELECT min(TitleId) FROM TA_Tbl_Designation WHERE TitleName = $1", "Storekeeper"), rita = Emp("M01ER"), lena = Emp("M01EL");
        var page = "Masters/TA_UI_Master_EmployeeModify.aspx?Emp_Id=" + Emp("M01E1");
        var html = site.Get(page);
        // Each list's onchange calls the script the add page's lists call, from the file both pages link.
        Assert.Contains("onchange=\"designationChanged(this)\"", List(html, "ddl_Designation"));
        Assert.Contains("onchange=\"authorityChanged(this, 2)\"", List(html, "ddl_ReportingTo"));
        Assert.Contains("onchange=\"authorityChanged(this, 3)\"", List(html, "ddl_LeaveSancAuthority"));
        string designationChanged = Function(site, page, html, "designationChanged"), authorityChanged = Function(site, page, html, "authorityChanged");
        Assert.Matches("AuthorityRemote\\.aspx\\?[^\\n]*\\bemp=1", designationChanged);
        Assert.Matches("AuthorityRemote\\.aspx\\?[^\\n]*\\bemp=", authorityChanged);
        var add = site.Get("Masters/TA_UI_Master_EmployeeAdd.aspx");
        Assert.Equal(designationChanged, Function(site, "Masters/TA_UI_Master_EmployeeAdd.aspx", add, "designationChanged"));
        Assert.DoesNotContain("function designationChanged", add);

        // Storekeeper chosen: its reporting persons come back for the two lists; Rita and Lena chosen from them,
        // though the page sent those lists with -Select- alone.
        site.Get(page);
        Assert.Contains($"<Employee_Id>{rita}</Employee_Id>", site.Ajax($"Masters/AuthorityRemote.aspx?ID={storekeeper}&emp=1"));
        site.Ajax($"Masters/AuthorityRemote.aspx?ID={rita}&emp=2");
        site.Ajax($"Masters/AuthorityRemote.aspx?ID={lena}&emp=3");
        EmployeeTests.WithFileSources(() => site.PostMultipart(page, null, new Dictionary<string, string>
        {
            [P + "ddl_Designation"] = storekeeper.ToString(), [P + "ddl_ReportingTo"] = rita.ToString(), [P + "ddl_LeaveSancAuthority"] = lena.ToString(),
            [P + "hdf_orgLevel"] = "8911", ["__EVENTTARGET"] = P + "ImageButton3",
        }));
        Assert.True(site.Text.Contains("Employee Modified successfully"), AlertTexts(site.Text) + Regex.Match(site.Text, @"ShowOffical\('[^']*'").Value);
        Assert.Equal("Storekeeper / M01ER / M01EL", Stored("M01E1"));

        // M01E2 saved as the page shows her: what is stored stays.
        page = "Masters/TA_UI_Master_EmployeeModify.aspx?Emp_Id=" + Emp("M01E2");
        html = site.Get(page);
        Assert.Equal($"{rita} {lena}", Shown(html, "ddl_ReportingTo") + " " + Shown(html, "ddl_LeaveSancAuthority"));
        EmployeeTests.WithFileSources(() => site.PostMultipart(page, null, new Dictionary<string, string>
        {
            [P + "ddl_Designation"] = Shown(html, "ddl_Designation"), [P + "ddl_ReportingTo"] = Shown(html, "ddl_ReportingTo"),
            [P + "ddl_LeaveSancAuthority"] = Shown(html, "ddl_LeaveSancAuthority"), [P + "hdf_orgLevel"] = "8911", ["__EVENTTARGET"] = P + "ImageButton3",
        }));
        Assert.Contains("Employee Modified successfully", site.Text);
        Assert.Equal("Accountant / M01ER / M01EL", Stored("M01E2"));
    }
}
