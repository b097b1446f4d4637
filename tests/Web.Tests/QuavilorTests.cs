using System.Text.RegularExpressions;
using Xunit;

namespace Web.Tests;

/// <summary>
/// The Quavilor dashboard (D01 variant, licence package 168, opened directly after sign-in).
/// Data/87_quavilor.sql: QUAV00 sees QUAV01..QUAV03 with processed days today, 01/06/2020 and 01/07/2020.
/// </summary>
public class QuavilorTests
{
    const string Page = "Dashboard_Quavilor.aspx", Body = "ctl00$BodyContentPH$";

    /// <summary>The points (argument, value) of a chart's series n.</summary>
    static Dictionary<string, string> Points(string html, string chart, int n = 0) =>
        Regex.Matches(Regex.Match(html, "id=\"[^\"]*" + chart + "_S" + n + "\"[^>]*>(.*?)</table>", RegexOptions.Singleline).Groups[1].Value,
            "<tr><td>([^<]*)</td><td>([^<]*)</td></tr>").ToDictionary(m => m.Groups[1].Value, m => m.Groups[2].Value);

    [PageFact(Page)]
    public void D01_Quavilor_dashboard_charts_the_deviations_searches_and_exports()
    {
        using var site = new SiteClient();
        site.Get("Index.aspx");
        site.PostBack("Index.aspx", "btn_Enter", new Dictionary<string, string> { ["txt_UserName"] = "QUAV00", ["txt_Password"] = "emp@1001" });
        var html = site.Get(Page);

        // The first load: the week from its start day (points "1Sun".."7Sat"), the day chart over it, today's expected and blocked.
        string today = DateTime.Today.ToString("MM/dd"), dow = DateTime.Today.ToString("ddd", System.Globalization.CultureInfo.InvariantCulture);
        Assert.Equal("1", Points(html, "devxBarChar_Weekly_DailyDeviation").Single(p => p.Key.EndsWith(dow)).Value);
        Assert.Equal("2", Points(html, "devxBarChar_Weekly_Present").Single(p => p.Key.EndsWith(dow)).Value);
        Assert.Equal("1", Points(html, "devxBarChar_Weekly_Absent").Single(p => p.Key.EndsWith(dow)).Value);
        Assert.Equal("2", Points(html, "devxBarChar_Weekly_Weekly").Single(p => p.Key.StartsWith("7")).Value); // QUAV01 and QUAV02 short of the week's shift hours
        Assert.Equal("1", Points(html, "devxChart_DailyDeviation")[today]);
        Assert.Equal(new[] { "1", "3", "2" }, new[] { "Absent", "Expected", "Present" }.Select(k => Points(html, "devxChart_Expected")[k]));
        Assert.Equal(new[] { "4", "0" }, new[] { "Active", "Blocked" }.Select(k => Points(html, "devxChart_Blocked")[k]));
        Assert.Equal(2L, Db.Scalar("SELECT count(*) FROM TA_Tbl_ProcessedData WHERE Employee_Code_Id LIKE 'QUAV%' AND Date = current_date AND LeaveType = 'P'"));

        // A search of the daily deviation over two days changes its chart.
        html = site.PostBack(Page, Body + "btnDailyDeviation", new Dictionary<string, string>
            { [Body + "txtFromdate1"] = "01/06/2020", [Body + "txtFromdate2"] = "01/07/2020" });
        var daily = Points(html, "devxChart_DailyDeviation");
        Assert.Equal(new[] { "01/06", "01/07" }, daily.Keys);
        Assert.Equal(new[] { "1", "1" }, daily.Values);
        Assert.Equal(new[] { "1", "0" }, Points(html, "devxChart_DailyDeviation", 2).Values); // absent
        Assert.Equal("2", Points(html, "devxBarChar_Weekly_Present").Single(p => p.Key.EndsWith(dow)).Value); // kept

        // Its export: the workbook of the day's rows.
        site.PostBack(Page, Body + "btnDailyDeviationExport", new Dictionary<string, string> { [Body + "txtFromdate1"] = "01/06/2020" });
        Assert.EndsWith("/Reports/Excel_Export.aspx", site.Url);
        using (var zip = new System.IO.Compression.ZipArchive(new MemoryStream(site.Response.Content.ReadAsByteArrayAsync().Result)))
        {
            var sheet = string.Concat(zip.Entries.Where(z => z.FullName.StartsWith("xl/")).Select(z => new StreamReader(z.Open()).ReadToEnd()));
            foreach (var text in new[] { "QUAV01", "Daily deviation", "QUAV02", "Present", "QUAV03", "Absent" })
                Assert.Contains(text, sheet);
        }

        // An export without a date is refused with the page's message.
        site.Get(Page);
        html = site.PostBack(Page, Body + "btnDailyDeviationExport", new Dictionary<string, string> { [Body + "txtFromdate1"] = "" });
        Assert.EndsWith("/" + Page, site.Url);
        Assert.Contains("There is no record.", AlertTexts(html));
    }

    [PageFact(Page)]
    public void D01_Quavilor_daily_deviation_export_holds_the_to_date_s_rows_as_its_chart()
    {
        using var site = new SiteClient();
        site.Get("Index.aspx");
        site.PostBack("Index.aspx", "btn_Enter", new Dictionary<string, string> { ["txt_UserName"] = "QUAV00", ["txt_Password"] = "emp@1001" });
        site.Get(Page);
        site.PostBack(Page, Body + "btnDailyDeviationExport", new Dictionary<string, string>
            { [Body + "txtFromdate1"] = "01/06/2020", [Body + "txtFromdate2"] = "01/07/2020" });
        using var zip = new System.IO.Compression.ZipArchive(new MemoryStream(site.Response.Content.ReadAsByteArrayAsync().Result));
        Assert.Contains("05:00", string.Concat(zip.Entries.Select(z => new StreamReader(z.Open()).ReadToEnd())));
    }
}
