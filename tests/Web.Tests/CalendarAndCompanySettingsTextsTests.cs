/*
 * Checks the visible texts of controls on two pages and one validation path of the company shift
 * settings. The first test signs in once and walks a table of page to control id to expected text.
 * It compares the text found under each full client id and names the actual text when an assert
 * fails. The second test posts an add with an out-of-range holiday OT value, then looks both in
 * the validation summary and in the table. Its finally block deletes company 4901's rows, so a run
 * that did save leaves nothing behind for the next run.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Web.Tests;

/// <summary>D03 (my calendar) and O03 (company settings): the buttons, links, radios and check boxes that
/// showed no text show what they do, and O03's validators' messages show in its validation summary.</summary>
public class CalendarAndCompanySettingsTextsTests
{
    /// <summary>
    /// Id prefixes rendered client ids and P prefixes posted field names. Settings is the
    /// root-relative path with the folder's space written as %20, and it serves both as a
    /// dictionary key and as the fetched address.
    /// </summary>
    const string Id = "ctl00_BodyContentPH_", P = "ctl00$BodyContentPH$", Settings = "Organization%20Settings/Organization_ShiftSetting.aspx";

    [PageFact("MyCalendar.aspx")]
    public void D03_O03_buttons_links_radios_and_check_boxes_show_their_text()
    {
        using var site = SystemSettingsTests.SignIn("admin", "admin@123");
        var texts = new Dictionary<string, Dictionary<string, string>>
        {
            ["MyCalendar.aspx"] = new()
            {
                ["btnMail"] = "Mail", ["rbtLeaveApplication"] = "Leave Application", ["rbtPermissionApplication"] = "Permission Application",
                ["rbtOnduty"] = "On Duty", ["btnApply"] = "Apply", ["Button1"] = "Cancel", ["btnSendMail"] = "Send Mail",
                ["btn_Leave_main"] = "Leave", ["btn_Leave_blur"] = "Leave", ["btn_Leave_blur1"] = "Leave",
                ["btn_Permission_main"] = "Permission", ["btn_Permission_blur"] = "Permission", ["btn_Permission_blur1"] = "Permission",
                ["btn_OnDuty_main"] = "On Duty", ["btn_OnDuty_blur"] = "On Duty", ["btn_OnDuty_blur1"] = "On Duty",
                ["rbtnCurrentYear"] = "Current Year", ["rbtnSuccessiveYear"] = "Successive Year", ["chkBorrowLeave"] = "Leave Borrow",
                ["btn_CalculateHrs"] = "Calculate", ["btn_Permission"] = "Save", ["rbtOnDutys"] = "On Duty", ["rbSingleDayYes"] = "Single Day",
                ["btn_InTimeClear"] = "Clear", ["btn_OutTimeClear"] = "Clear", ["rbtSingle"] = "Single", ["rbtGroup"] = "Group",
            },
            [Settings] = new()
            {
                ["chkboxLOPRequired"] = "LOP Required", ["rbtnwebclkYes"] = "Yes", ["rbtnwebclkNo"] = "No",
                ["rbtnYesShiftApproval"] = "Yes", ["rbtnNoShiftApproval"] = "No", ["rbtnHHmmss"] = "HH:mm:ss", ["rbtnhhmmsstt"] = "hh:mm:ss tt",
                ["rbtnddmmyyyy"] = "dd/MM/yyyy", ["rbtnmmddyyyy"] = "MM/dd/yyyy", ["rbtnddmmmyy"] = "dd-MMM-yyyy",
                ["rbtn_MedicalAmount"] = "Amount", ["rbtn_MedicalPercentage"] = "Percentage", ["rbtn_Amount"] = "Amount", ["rbtn_Percentage"] = "Percentage",
            },
        };
        // Each page is fetched once, and all of its controls are checked against that single
        // response.
        foreach (var (page, controls) in texts)
        {
            var html = site.Get(page);
            foreach (var (id, text) in controls)
                Assert.True(text == ControlText(html, Id + id), page + " " + id + ": " + ControlText(html, Id + id));
        }
    }

    [PageFact("Organization Settings/Organization_ShiftSetting.aspx")]
    public void O03_an_OT_percentage_out_of_range_shows_its_message_in_the_summary_and_is_not_saved()
    {
        using var site = SystemSettingsTests.SignIn("admin", "admin@123");
        try
        {
            // The add posts 150 for OT on holidays and 9 for OT on weekly off, for company 4901.
            var html = CompanySettingsLoadTests.Click(site, "btn_Add", new() { [P + "ddlCompanyOT"] = "4901", [P + "txt_OvertmeOnholidays"] = "150", [P + "txt_OvertimeOnWeeklyOff"] = "9" });
            // Singleline lets .*? cross line breaks, and the lazy match stops at the first </div>
            // after the summary's opening tag.
            var summary = Regex.Match(html, "<div id=\"" + Id + "ValidationSummary1\".*?</div>", RegexOptions.Singleline).Value;
            Assert.Contains("<li>Over Time On Holidays should be within range</li>", summary);
            // count(*) comes back as a 64-bit value, hence 0L. No row for the company means the
            // invalid value was not saved.
            Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM TA_Tbl_CompanyShiftSettings WHERE CompanyId = 4901"));
        }
        finally { Db.Execute("DELETE FROM TA_Tbl_CompanyShiftSettings WHERE CompanyId = 4901"); }
    }
}
