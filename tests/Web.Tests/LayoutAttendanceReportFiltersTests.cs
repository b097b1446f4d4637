using Xunit;

namespace Web.Tests;

/// <summary>
/// The report filter pages of R03-R06: each label stands beside its box, a plain visit shows View
/// (trView) and no Save, the e-mail schedule's filter view (?Source=Email) shows Save (trSave) and saves.
/// </summary>
public class LayoutAttendanceReportFiltersTests
{
    const string Id = "ctl00_BodyContentPH_";

    [PageFact("Reports/TA_UI_Report_DetailAttendance.aspx")]
    public void R03_R04_R05_R06_report_filters_beside_their_labels_Save_only_in_the_schedule()
    {
        using var site = SystemSettingsTests.SignIn("admin", "admin@123");
        foreach (var (page, emp) in new[] { ("TA_UI_Report_DetailAttendance", "txtEmpId"), ("TA_UI_Report_MonthlyAttendance", "txtEmployeeId"),
                     ("TA_UI_Report_EmployeeInOut", "txtEmployeeId"), ("TA_UI_Report_LateExit", "txtEmployeeId") })
        {
            var html = site.Get("Reports/" + page + ".aspx");
            Assert.True(Html.Beside(html, Id + "lblEmployeeId", Id + emp), page);
            Assert.True(Html.Beside(html, Id + "lblEmpSwipe", Id + "txtSwipeCard"), page);
            Assert.True(Html.Beside(html, Id + "lblTo", Id + "txtToDate"), page);
            Assert.Contains(Id + "btn_View", html);
            Assert.DoesNotContain(Id + "btnSave", html);
            html = site.Get("Reports/" + page + ".aspx?Source=Email");
            Assert.DoesNotContain(Id + "btn_View", html);
            Assert.Contains(Id + "btnSave", html);
        }
        // Punctuality's script shows and hides them by their plain ids.
        Assert.Contains("<div id=\"trSave\">", site.Get("Reports/TA_UI_Report_Punctuality.aspx"));

        // Save hands the filters to the schedule page.
        site.Get("Reports/TA_UI_Report_DetailAttendance.aspx?Source=Email");
        var saved = site.PostBack("Reports/TA_UI_Report_DetailAttendance.aspx?Source=Email", null,
            new Dictionary<string, string> { ["__EVENTTARGET"] = "ctl00$BodyContentPH$btnSave", ["ctl00$BodyContentPH$txtEmpId"] = "R501,R502" });
        Assert.Contains("ctl00_BodyContentPH_hdnFilters').value='@fromDat= Duration_From ,@ToDat= Duration_To ,@empId=R501~R502,", saved);
    }
}
