using System.Text.RegularExpressions;
using Xunit;

namespace Web.Tests;

/// <summary>
/// Analytics dashboards (D04): the absenteeism dashboard hands the signed-in user's context to its
/// client-side charts. Data/74_dash.sql lists the page among the licensed pages.
/// </summary>
public class DashTests
{
    const string Absenteeism = "Masters/Analysis_AbsenteeismDashboard.aspx";

    static SiteClient SignIn(string user, string password)
    {
        var site = new SiteClient();
        site.Get("Index.aspx");
        site.PostBack("Index.aspx", "btn_Enter", new Dictionary<string, string> { ["txt_UserName"] = user, ["txt_Password"] = password });
        return site;
    }

    [PageFact(Absenteeism)]
    public void D04_Absenteeism_dashboard_gets_each_users_context()
    {
        foreach (var (user, password, group) in new[] { ("E1002", "emp@1002", "Admin"), ("E1001", "emp@1001", "Employee") })
        {
            using var site = SignIn(user, password);
            var html = site.Get(Absenteeism);
            var ctx = Regex.Match(html, @"window\.ABS_CONTEXT = \{[^}]*\}").Value;
            var id = Db.Scalar("SELECT Employee_Id FROM TA_Tbl_Employee WHERE Employee_Code_Id = $1", user).ToString();
            Assert.Contains("empId: '" + id + "'", ctx);
            Assert.Contains("empCode: '" + user + "'", ctx);
            Assert.Contains("userGroup: '" + group + "'", ctx);
            Assert.Contains("absFromDate", html);
            Assert.Single(Regex.Matches(html, @"window\.ABS_CONTEXT"));
        }
    }
}
