using System.Text.Json;
using System.Text.RegularExpressions;
using Xunit;

namespace Web.Tests;

/// <summary>
/// The graph view's feed as its script asks it (R02, Data/85_charts.sql), and the chat
/// assistant's month and from-to questions (C01, Data/72_chatbot.sql, the AI stand-in).
/// </summary>
public class GraphFeedAndChatPeriodTests
{
    static readonly int Year = DateTime.Today.Year;

    static SiteClient SignIn() => SystemSettingsTests.SignIn("admin", "admin@123");

    [PageFact("Reports/TA_UI_Report_Graphical_View.aspx")]
    public void R02_The_graph_views_script_gets_the_series_from_the_feed()
    {
        using var site = SignIn();
        var html = site.Get($"Reports/TA_UI_Report_Graphical_View.aspx?ReportName=LateEntry&dtFrom=01%2f01%2f{Year}&dtTo=02%2f28%2f{Year}&empid=CH0&shft=0&EmpName=&Gender=Both");
        // The feed's query as the script builds it: each key of its object with the argument of the page's call that it names.
        var names = Regex.Match(html, @"function ajaxGetGraphicalReport\(([^)]*)\)").Groups[1].Value.Split(',').Select(n => n.Trim()).ToList();
        var args = Regex.Matches(Regex.Match(html, @"ajaxGetGraphicalReport\((.*?)\); ").Groups[1].Value, @"'((?:[^'\\]|\\.)*)'|([^,]+)")
            .Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value).ToList();
        var keys = Regex.Matches(Regex.Match(html, @"var q = \{(.*?)\};", RegexOptions.Singleline).Value, @"(\w+): (\w+)");
        var query = string.Join("&", keys.Select(k => k.Groups[1].Value + "=" + Uri.EscapeDataString(args[names.IndexOf(k.Groups[2].Value)])));
        Assert.Equal($"12/01/{Year}:2,04/02/{Year}:1", site.Ajax("Reports/GetGraphicalReportData.aspx?" + query));
    }

    [PageFact("ChatBot/ChatBotAI.aspx")]
    public void C01_Month_and_from_to_questions_are_answered_for_their_days()
    {
        using var site = SignIn();
        site.Get("ChatBot/ChatBotAI.aspx");
        string Ask(string question) => JsonDocument.Parse(site.PageMethod("ChatBot/ChatBotAI.aspx/HandleChat",
            JsonSerializer.Serialize(new { message = question }))).RootElement.GetProperty("d").ToString();
        Assert.Contains("1 employee were absent from 01-Dec-2025 to 31-Dec-2025", Ask("Who was absent in December 2025?"));
        Assert.Contains("2 employees were present from 09-Dec-2025 to 10-Dec-2025", Ask("How many were present from 9 December 2025 to 10 December 2025?"));
    }
}
