using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Web.Tests;

/// <summary>
/// Masters of m021: user groups and their rights (M23). E1002 (Admin) of Data/10_Login.sql works
/// the pages; Data/46_m021.sql licenses the pages and grants the rights.
/// </summary>
public class M021Tests
{
    const string Body = "ctl00$BodyContentPH$";

    static SiteClient SignIn()
    {
        var site = new SiteClient();
        site.Get("Index.aspx");
        site.PostBack("Index.aspx", "btn_Enter", new Dictionary<string, string> { ["txt_UserName"] = "E1002", ["txt_Password"] = "emp@1002" });
        return site;
    }

    /// <summary>Posts the page back through a link button (__doPostBack), with the fields given.</summary>
    static string Click(SiteClient site, string page, string button, Dictionary<string, string> fields = null)
    {
        fields ??= new();
        fields["__EVENTTARGET"] = Body + button;
        fields["__EVENTARGUMENT"] = "";
        return site.PostBack(page, null, fields.ToDictionary(f => f.Key.StartsWith("__") ? f.Key : Body + f.Key, f => f.Value));
    }

    static string Alerts(string html) => string.Join(" ", Regex.Matches(html, @"alert\('[^']*'\)").Select(m => m.Value));

    static int GroupId(string name) => Convert.ToInt32(Db.Scalar("SELECT groupId FROM TA_Tbl_Usergroup WHERE groupName = $1 AND IsDeleted = 0", name));

    [PageFact("Masters/TA_UI_Master_groupView.aspx")]
    public void M23_User_groups_are_added_listed_edited_given_dashboard_rights_and_deleted()
    {
        using var site = SignIn();
        const string view = "Masters/TA_UI_Master_groupView.aspx", add = "Masters/TA_UI_Master_groupAdd.aspx";
        site.Get(view);
        Assert.Equal(HttpStatusCode.OK, site.Status);
        Assert.Contains("SuperAdmin", site.Text);

        Click(site, view, "btn_add");
        Assert.EndsWith("/Masters/TA_UI_Master_groupAdd.aspx", site.Url);
        foreach (var name in new[] { "M23 Leads", "M23 Night" })
        {
            site.Get(add);
            Click(site, add, "btn_save", new() { ["txt_groupName"] = name, ["rbtnIndUsers"] = "Yes", ["rblReportsBasedOn"] = "1" });
            Assert.Contains("alert('Saved Successfully')", site.Text);
        }
        Assert.Equal("True", Db.Scalar("SELECT ReportsBasedOn FROM TA_Tbl_Usergroup WHERE groupName = 'M23 Leads'"));
        site.Get(add);
        Click(site, add, "btn_save", new() { ["txt_groupName"] = "m23 leads" });
        Assert.Contains("alert('Group name already exists')", site.Text);

        site.Get(view);
        Assert.Contains("M23 Leads", site.Text);
        Assert.Contains("M23 Night", site.Text);
        Click(site, view, "btn_Search", new() { ["txt_GroupName"] = "Night" });
        Assert.Contains("M23 Night", site.Text);
        Assert.DoesNotContain("M23 Leads", site.Text);
        Click(site, view, "btn_Search", new() { ["txt_GroupName"] = " " });
        Assert.Contains("alert('Please type the group name to search')", Alerts(site.Text));

        int id = GroupId("M23 Night");
        var edit = $"Masters/TA_UI_Master_groupEdit.aspx?gid={id}&IndUsers=True&hasSpecialRights=False&ReportsBasedOn=False&AllowLeaveApprovalPastEntry=False";
        site.Get(edit);
        Assert.Equal("M23 Night", site.Value(Body + "txt_groupName"));
        Click(site, edit, "btn_save", new() { ["txt_groupName"] = "M23 Night Shift", ["cbSpecialRights"] = "on" });
        Assert.Contains("alert('Saved Successfully')", site.Text);
        Assert.Equal(1, Db.Scalar("SELECT hasSpecialRights FROM TA_Tbl_Usergroup WHERE groupId = $1", id));

        var dash = $"Masters/TA_UI_Master_DashboardRights.aspx?gId={id}";
        site.Get(dash);
        Assert.Contains("M23 Night Shift", site.Text);
        Click(site, dash, "btn_save");
        Assert.Contains("Select any one Display option", site.Text);
        Click(site, dash, "btn_save", new() { ["chkbxGrid"] = "on", ["chklstAttendance$0"] = "on" });
        Assert.Equal(1L, Db.Scalar("SELECT count(*) FROM TA_Tbl_DashboardRights WHERE GroupId = $1 AND ViewPrev = 1 AND Grid = 1", id));

        site.Get($"Masters/TA_UI_Master_usergroups_del.aspx?gid={id}");
        Assert.Contains("User Group Deleted Successfully.", site.Text);
        Assert.Equal(1, Db.Scalar("SELECT IsDeleted FROM TA_Tbl_Usergroup WHERE groupId = $1", id));
        site.Get(view);
        Assert.DoesNotContain("M23 Night", site.Text);
    }

    [PageFact("Masters/TA_UI_Master_usergroups_del.aspx")]
    public void A_user_group_with_employees_is_not_deleted()
    {
        using var site = SignIn();
        site.Get("Masters/TA_UI_Master_usergroups_del.aspx?gid=3");
        Assert.Contains("Cannot Delete this Record, It is Already mapped with Employee", site.Text);
        Assert.Equal(0, Db.Scalar("SELECT IsDeleted FROM TA_Tbl_Usergroup WHERE groupId = 3"));
    }
}
