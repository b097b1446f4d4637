using System.Text.RegularExpressions;
using Xunit;

namespace Web.Tests;

/// <summary>
/// Attendance, leave and payroll reports of r035 (R03-R06, R08, R10). E1002 (Admin) runs them; Data/83_r035.sql
/// licenses the pages and adds employees R501-R502 with processed days, permissions and a leave policy in March 2025.
/// </summary>
public class R035Tests
{
    const string Body = "ctl00$BodyContentPH$";
    static readonly Dictionary<string, string> March = new() { ["txtEmployeeId"] = "R50", ["txtFromDate"] = "03/01/2025", ["txtToDate"] = "03/31/2025" };

    static SiteClient SignIn()
    {
        var site = new SiteClient();
        site.Get("Index.aspx");
        site.PostBack("Index.aspx", "btn_Enter", new Dictionary<string, string> { ["txt_UserName"] = "E1002", ["txt_Password"] = "emp@1002" });
        return site;
    }

    /// <summary>Runs a filter page's link button with March's filters and the fields given (body ids) and returns the page.</summary>
    static string Run(SiteClient site, string page, string button, Dictionary<string, string> fields = null)
    {
        site.Get("Reports/" + page);
        var all = new Dictionary<string, string>(March);
        foreach (var f in fields ?? new()) all[f.Key] = f.Value;
        var form = all.ToDictionary(f => Body + f.Key, f => f.Value);
        form["__EVENTTARGET"] = Body + button;
        form["__EVENTARGUMENT"] = "";
        return site.PostBack("Reports/" + page, null, form);
    }

    /// <summary>The viewer the page opened with window.open, fetched.</summary>
    static string OpenViewer(SiteClient site, string html)
    {
        var url = Regex.Match(html, @"window\.open\('([^']*)'").Groups[1].Value;
        Assert.StartsWith("TA_UI_Report_ReportViewer.aspx?", url);
        return site.Get("Reports/" + Regex.Unescape(url));
    }

    [PageFact("Reports/TA_UI_Report_LateExit.aspx")]
    public void R06_Late_exit_and_punctuality_reports_show_the_days_after_the_shift_end_and_the_punctual_share()
    {
        using var site = SignIn();
        var viewer = OpenViewer(site, Run(site, "TA_UI_Report_LateExit.aspx", "btn_View"));
        Assert.Matches("R501(.|\\n)*03/03/2025(.|\\n)*17:45(.|\\n)*00:45", viewer);
        Assert.Matches("R502(.|\\n)*03/03/2025(.|\\n)*01:30", viewer);
        Assert.Contains("04/03/2025", viewer);           // R502 out 10 minutes late
        Assert.DoesNotContain("05/03/2025", viewer);     // R502 went out early, R501 was absent
        Assert.Equal("17:45", Db.Scalar("SELECT OutTime FROM TA_Tbl_ProcessedData WHERE Employee_Code_Id = 'R501' AND Date = '2025-03-03'"));

        // Only the late exits beyond a quarter of an hour, of one employee.
        viewer = OpenViewer(site, Run(site, "TA_UI_Report_LateExit.aspx", "btn_View", new() { ["txtEmployeeId"] = "R502" }));
        Assert.Contains("01:30", viewer);
        Assert.DoesNotContain("R501", viewer);

        var page = Run(site, "TA_UI_Report_LateExit.aspx", "btn_View", new() { ["txtFromDate"] = "03/31/2025", ["txtToDate"] = "03/01/2025" });
        Assert.Contains("Select valid date compare with Fromdate", page);
        Assert.DoesNotContain("window.open", page);

        // Punctuality: days worked, late, early out and the punctual share.
        viewer = OpenViewer(site, Run(site, "TA_UI_Report_Punctuality.aspx", "btn_View", new() { ["rbtNormalReport"] = "rbtNormalReport" }));
        Assert.Matches("R501(.|\\n)*Rita Sol(.|\\n)*50(\\.00)?<", viewer);
        Assert.Matches("R502(.|\\n)*66\\.67", viewer);
    }
}
