/*
 * Drives the report filter pages through a signed-in SiteClient and checks which link buttons the
 * rendered HTML holds before and after the grid is bound. Run opens a page and presses its link
 * with the shared employee and period filters, and Press fires any link as a postback of the page
 * last shown. Each export or Clear is pressed only after a fresh Run, so every link acts on a
 * newly bound grid. The assertions read a null from ControlText as a link that is not rendered.
 */
using Xunit;

namespace Web.Tests;

/// <summary>
/// The report grid links of R03 detailed attendance, R04 monthly attendance, R07 absentees, R08 deviation
/// and R09 overtime muster: each link shows its text, the export links answer with a file, and the links that act on
/// the grid show only once the code has bound it. Run by admin for R501/R502 in March 2025 (Data/83_punctuality_wages_reports.sql).
/// </summary>
public class ReportLinksTests
{
    /// <summary>
    /// P is the control prefix in its client id form, as found in the HTML; Body is the same prefix
    /// in the name form used for posted fields and event targets.
    /// </summary>
    const string P = "ctl00_BodyContentPH_", Body = "ctl00$BodyContentPH$";

    /// <summary>Opens the report page and presses its link with R501/R502 and March 2025 in the filters.</summary>
    static string Run(SiteClient site, string page, string link)
    {
        site.Get(page);
        // The single employee filter is expected to bring up both R501 and R502, as the grid
        // assertions check, and the period covers the whole month.
        return Press(site, page, link, new() { [Body + "txtEmployeeId"] = "R50", [Body + "txtFromDate"] = "03/01/2025", [Body + "txtToDate"] = "03/31/2025" });
    }

    /// <summary>Presses a link of the page last shown.</summary>
    internal static string Press(SiteClient site, string page, string link, Dictionary<string, string> fields = null)
    {
        // The given fields are copied into a new dictionary so the caller's is left unchanged, and
        // the event pair is added on top. A null fields gives a bare postback with only the event
        // keys.
        var form = new Dictionary<string, string>(fields ?? new()) { ["__EVENTTARGET"] = Body + link, ["__EVENTARGUMENT"] = "" };
        // No button name is passed, because the link raising the event is named in __EVENTTARGET
        // rather than sent as a submit button.
        return site.PostBack(page, null, form);
    }

    [PageFact("Reports/TA_UI_Report_DeviationReport.aspx")]
    public void R08_Deviation_report_runs_from_its_Grid_link_then_its_Excel_and_PDF_links_give_files_and_Clear_hides_it()
    {
        using var site = SystemSettingsTests.SignIn("admin", "admin@123");
        const string Deviation = "Reports/TA_UI_Report_DeviationReport.aspx";
        // Read from a plain GET before any postback, so the export link must be absent until a
        // grid is bound.
        Assert.Null(ControlText(site.Get(Deviation), P + "lnktbnexcel"));   // no export before a grid
        var page = Run(site, Deviation, "lnkbtnGrid");
        Assert.Contains("R501</td><td>Rita Sol</td><td>04/03/2025</td>", page);
        Assert.Contains("R502</td><td>Raul Sand</td><td>05/03/2025</td>", page);
        Assert.Equal("Excel", ControlText(page, P + "lnktbnexcel"));
        Press(site, Deviation, "lnktbnexcel");
        Assert.Equal("application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", site.Response.Content.Headers.ContentType?.MediaType);
        // An xlsx workbook is a zip archive, so its text begins with the zip signature PK.
        Assert.StartsWith("PK", site.Text);
        // The export answered with a file, so the grid is run again before the next link is
        // pressed.
        Run(site, Deviation, "lnkbtnGrid");
        Press(site, Deviation, "lnkbtnpdf");
        Assert.StartsWith("%PDF", site.Text);
        Run(site, Deviation, "lnkbtnGrid");
        // Clear after a bound grid must drop both the rows and the export link.
        page = Press(site, Deviation, "lnbtnClear");
        Assert.DoesNotContain("R501</td>", page);
        Assert.Null(ControlText(page, P + "lnktbnexcel"));
    }

    [PageFact("Reports/TA_UI_Report_MonthlyAttendance.aspx")]
    public void R04_Monthly_attendance_grid_shows_each_employee_then_its_Excel_link_gives_a_file_and_Expand_runs()
    {
        using var site = SystemSettingsTests.SignIn("admin", "admin@123");
        const string Monthly = "Reports/TA_UI_Report_MonthlyAttendance.aspx";
        var page = Run(site, Monthly, "lnkbtnGrid");
        Assert.Contains("R501</td><td>Rita Sol</td>", page);
        Assert.Contains("R502</td><td>Raul Sand</td>", page);
        Press(site, Monthly, "lnktbnexcel");
        Assert.StartsWith("PK", site.Text);
        Run(site, Monthly, "lnkbtnGrid");
        // Expand is pressed on a freshly bound grid and must still render its rows.
        Assert.Contains("R502</td><td>Raul Sand</td>", Press(site, Monthly, "lnkbtnExpand"));
    }

    [PageFact("Reports/TA_UI_Report_OverTimeMuster.aspx")]
    public void R03_R04_R07_R08_R09_report_links_and_radios_show_their_text_and_the_grid_links_only_with_a_grid()
    {
        using var site = SystemSettingsTests.SignIn("admin", "admin@123");
        // Every link listed here should appear only with a grid; lnbtnClear is exempted in the
        // loop below because its visibility is checked per page.
        string[] gridLinks = { "lnktbnexcel", "lnkbtnpdf", "lnkbtnCSV", "lnbtnClear", "lnkbtnExpand", "lnkbtnCollapse", "lnkbtnExportExcel1", "lnkbtnExportpdf1", "btnCustWindow" };
        foreach (var name in new[] { "DeviationReport", "Absentes", "DetailAttendance", "MonthlyAttendance", "OverTimeMuster" })
        {
            var html = site.Get("Reports/TA_UI_Report_" + name + ".aspx");
            // Every page but DetailAttendance shows a Grid link under this id.
            Assert.Equal(name == "DetailAttendance" ? null : "Grid", ControlText(html, P + "lnkbtnGrid"));
            bool clearAlways = name is "DeviationReport" or "OverTimeMuster";   // their code never hides their Clear
            Assert.Equal(clearAlways ? "Clear" : null, ControlText(html, P + "lnbtnClear"));
            foreach (var link in gridLinks)
                Assert.True(link == "lnbtnClear" || ControlText(html, P + link) == null, name + ": " + link + " shows before a grid");
        }
        Assert.Equal("Normal Report", ControlText(site.Get("Reports/TA_UI_Report_DetailAttendance.aspx"), P + "rbtNormalReport"));

        var absent = Run(site, "Reports/TA_UI_Report_Absentes.aspx", "lnkbtnGrid");
        // Once the grid is bound, the absentees page shows three of the links and the overtime
        // muster four, with a second Excel and PDF pair under the ids ending in 1.
        Assert.Equal(new[] { "Excel", "PDF", "Clear" }, new[] { "lnktbnexcel", "lnkbtnpdf", "lnbtnClear" }.Select(l => ControlText(absent, P + l)));
        var muster = Run(site, "Reports/TA_UI_Report_OverTimeMuster.aspx", "lnkbtnGrid");
        Assert.Equal(new[] { "Excel", "PDF", "Excel", "PDF" },
            new[] { "lnktbnexcel", "lnkbtnpdf", "lnkbtnExportExcel1", "lnkbtnExportpdf1" }.Select(l => ControlText(muster, P + l)));
    }
}
