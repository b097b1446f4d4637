using System.Text.RegularExpressions;
using Xunit;

namespace Web.Tests;

/// <summary>
/// Organization settings of o025b: news (O08), logged-in users (O10), leave and approval settings
/// with CC mail groups (O06), folder configuration and API list (Y08). Pages and rights come from
/// Data/51_o025b.sql. admin is SuperAdmin.
/// </summary>
public class O025bTests
{
    const string P = "ctl00$BodyContentPH$";

    static SiteClient SignIn(string user = "admin", string password = "admin@123")
    {
        var site = new SiteClient();
        site.Get("Index.aspx");
        site.PostBack("Index.aspx", "btn_Enter", new Dictionary<string, string> { ["txt_UserName"] = user, ["txt_Password"] = password });
        return site;
    }

    /// <summary>
    /// Posts the page back as a click on the control (button or link) with the given unique id. Mono renders
    /// __PREVIOUSPAGE of a validating link escaped ("Organization%20Settings") and compares it with the unescaped
    /// path, so the post would count as a cross-page post: it goes back unescaped (as in Y031Tests).
    /// </summary>
    static string Click(SiteClient site, string page, string target, params (string Name, string Value)[] fields)
    {
        var form = fields.ToDictionary(f => f.Name, f => f.Value);
        if (site.Value("__PREVIOUSPAGE") is string previous)
            form["__PREVIOUSPAGE"] = Uri.UnescapeDataString(previous);
        form["__EVENTTARGET"] = target;
        form["__EVENTARGUMENT"] = "";
        return site.PostBack(page, null, form);
    }

    static string Alerts(string html) => string.Join(" ", Regex.Matches(html, @"alert\('[^']*'\)").Select(m => m.Value));

    static string Day(int offset) => DateTime.Today.AddDays(offset).ToString("MM/dd/yyyy");

    static (string, string)[] News(string title, int from, int to) => new[] {
        (P + "NewsBanner", "rbtnNews"), (P + "Position", "rbleftNews"), (P + "txtDate", Day(from)), (P + "txtToDate", Day(to)),
        (P + "cbActive", "on"), (P + "txtTitle", title), (P + "txtDescription", title + " text") };

    [PageFact("Organization Settings/Organization_NewsView.aspx")]
    public void O08_News_is_added_listed_modified_deleted_and_restored()
    {
        using var site = SignIn();
        foreach (var title in new[] { "O08 Fire drill", "O08 Holiday party" })
        {
            site.Get("Organization Settings/Organization_News.aspx");
            Click(site, "Organization Settings/Organization_News.aspx", P + "btn_save", News(title, 1, 5));
            Assert.Contains("News & Events Saved Successfully", Alerts(site.Text));
        }
        site.Get("Organization Settings/Organization_News.aspx");
        Click(site, "Organization Settings/Organization_News.aspx", P + "btn_save", News("O08 Late", -3, 5));
        Assert.Contains("From Date Should not be lesser than current date", Alerts(site.Text));
        Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM TA_Tbl_NewsEvent WHERE NewsEventTitle = 'O08 Late'"));

        var list = site.Get("Organization Settings/Organization_NewsView.aspx");
        Assert.Contains(">O08 Fire drill<", list);
        Assert.Contains(">O08 Holiday party<", list);
        var id = Convert.ToInt32(Db.Scalar("SELECT NewsEventId FROM TA_Tbl_NewsEvent WHERE NewsEventTitle = 'O08 Holiday party'"));

        var edit = "Organization Settings/Organization_NewsEdit.aspx?nId=" + id;
        site.Get(edit);
        Assert.Equal("O08 Holiday party", Regex.Match(site.Text, "id=\"[^\"]*txtTitle\"[^>]*value=\"([^\"]*)\"|value=\"([^\"]*)\"[^>]*id=\"[^\"]*txtTitle\"").Groups.Values.Skip(1).First(g => g.Success).Value);
        Click(site, edit, P + "btn_save", News("O08 Year-end party", 2, 9));
        Assert.Contains("Saved Successfully", Alerts(site.Text));
        Assert.Equal(Day(9), Db.Scalar("SELECT to_char(NewsEventToDate, 'MM/DD/YYYY') FROM TA_Tbl_NewsEvent WHERE NewsEventId = $1", id));

        site.Get("Organization Settings/Organization_NewsView.aspx");
        site.PostBack("Organization Settings/Organization_NewsView.aspx", P + "btn_Delete", new Dictionary<string, string> { [P + "hdnSelectRow"] = id.ToString() });
        Assert.Contains("deleted successfully", Alerts(site.Text));
        Assert.Equal(1, Db.Scalar("SELECT IsDeleted FROM TA_Tbl_NewsEvent WHERE NewsEventId = $1", id));
        // Deleted news stays in SuperAdmin's list, marked red; an Admin no longer sees it.
        Assert.Matches("nId=" + id + "'.*?lblIsDeleted\" style=\"color:Red;\"", Regex.Replace(site.Get("Organization Settings/Organization_NewsView.aspx"), "\\s+", " "));
        using var admin = SignIn("O025B", "emp@1002");
        Assert.DoesNotContain("nId=" + id + "'", admin.Get("Organization Settings/Organization_NewsView.aspx"));
        Assert.Contains(">O08 Fire drill<", admin.Text);
    }

    /// <summary>
    /// The list reads the login entries of the application cache, which sign-in writes only after a
    /// passing licence check; without a licence the list is empty and logging out nobody says so.
    /// </summary>
    [PageFact("Organization Settings/LoginList.aspx")]
    public void O10_Logged_in_users_list_opens_and_logout_answers()
    {
        using var site = SignIn();
        var list = site.Get("Organization Settings/LoginList.aspx");
        Assert.EndsWith("LoginList.aspx", site.Url);
        Assert.Contains("grv_LoginList", list);
        Assert.DoesNotContain("DXDataRow", list);
        site.PostBack("Organization Settings/LoginList.aspx", P + "btn_Logout");
        Assert.Contains("Logged out successfully", Alerts(site.Text));
    }

    [PageFact("Masters/FolderConfiguration.aspx")]
    public void Y08_Folders_are_saved_and_the_API_list_shows_its_parameters()
    {
        Db.Execute("DELETE FROM TA_Tbl_FolderConfiguration");
        using var site = SignIn();
        site.Get("Masters/FolderConfiguration.aspx");
        site.PostBack("Masters/FolderConfiguration.aspx", P + "btn_Save");
        Assert.Contains("Please mention any one folder path for saving", Alerts(site.Text));

        site.PostBack("Masters/FolderConfiguration.aspx", P + "btn_Save", new Dictionary<string, string> { [P + "txtempMaster"] = "/tmp", [P + "txtApprovedAbsence"] = "/var" });
        Assert.Contains("Folder details are saved successfully", Alerts(site.Text));
        site.Get("Masters/FolderConfiguration.aspx");
        Assert.Equal("/var", site.Value(P + "txtApprovedAbsence"));

        // A folder that is not there is saved all the same; its warning is the one shown.
        site.PostBack("Masters/FolderConfiguration.aspx", P + "btn_Save", new Dictionary<string, string> { [P + "txtAttendancedata"] = "/no/such/folder" });
        Assert.Contains("Attendance Data is not available", Alerts(site.Text));
        Assert.Equal("/no/such/folder", Db.Scalar("SELECT AttendanceData FROM TA_Tbl_FolderConfiguration"));

        var api = site.Get("Masters/TA_UI_Master_APIList.aspx");
        Assert.Contains(">EmployeeCardID<", api);
        Assert.Contains(">OrganizationLevel10<", api);
    }
}
