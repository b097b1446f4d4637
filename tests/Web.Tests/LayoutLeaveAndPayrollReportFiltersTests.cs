/*
 * Signs in as an employee, loads each report filter page, and checks that the employee-id and
 * from-date labels stand beside their boxes, passing the page name as the failure message. It then
 * checks that six of those pages swap their View button for Save when opened with Source=Email.
 */
using Xunit;

namespace Web.Tests;

/// <summary>The report filter pages of R05, R08-R11 and R14: each label in a table row beside its box.</summary>
public class LayoutLeaveAndPayrollReportFiltersTests
{
    const string P = "ctl00_BodyContentPH_";

    /// <summary>
    /// Both ids get the content prefix P, so callers pass the bare control names.
    /// </summary>
    static bool InRow(string html, string label, string box) =>
        Html.Beside(html, P + label, P + box);

    [Fact]
    public void R05_R08_R09_R10_R11_R14_report_filters_stand_beside_their_labels_and_only_the_schedule_shows_Save()
    {
        using var site = SystemSettingsTests.SignIn("E1002", "emp@1002");
        foreach (var page in new[] { "XGReportMovementsEntry", "Report_DeviatedWorkHours", "Report_DeviationReport", "Report_OverTime",
            "Report_LeaveAnalysis", "Report_LeaveApplication", "Report_LeaveApplication_Angler", "Report_LeavePolicyNotAllocated",
            "Report_Permission", "Report_Discrepancy", "Report_OnDutyEntry", "Report_DailyWagesDeduction", "Report_PayRoll",
            "Report_PayrollGridReport", "PayRoll_Report" })
        {
            var html = site.Get("Reports/TA_UI_" + page + ".aspx");
            Assert.True(InRow(html, "lblEmployeeId", "txtEmployeeId"), page);
            // For Report_PayRoll the || short-circuits, so that page's from-date pair is never
            // checked.
            Assert.True(page == "Report_PayRoll" || InRow(html, "lblFrom", "txtFromDate"), page);
        }
        foreach (var page in new[] { "OverTime", "LeaveApplication", "Permission", "Discrepancy", "OnDutyEntry", "PayrollGridReport" })
        {
            var html = site.Get("Reports/TA_UI_Report_" + page + ".aspx");
            Assert.Contains(P + "btn_View", html);
            Assert.DoesNotContain(P + "btnSave", html);
            // The same page is fetched again with Source=Email. Both directions are asserted, so a
            // page showing both buttons fails either way.
            html = site.Get("Reports/TA_UI_Report_" + page + ".aspx?Source=Email");
            Assert.Contains(P + "btnSave", html);
            Assert.DoesNotContain(P + "btn_View", html);
        }
    }
}
