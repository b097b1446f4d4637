/*
 * Checks two M01 employee-page behaviours while signed in as the administrator. One test posts a
 * modify save and then checks both the reply and the stored employee row. The other only reads the
 * rendered text of fixed controls on the add, modify, view and employee pages. Both tests find the
 * seeded employees by code to build the Emp_Id page addresses, so they depend on that seed data.
 */
using Xunit;

namespace Web.Tests;

/// <summary>
/// M01 employee pages: the modify save with the designation at -Select- shows the code's designation
/// message; the custom document, penalty, payroll tab and passport/visa reminder controls show their text.
/// M01D1 (a category and type, no designation) comes from Data/94_employee_without_designation.sql.
/// </summary>
public class EmployeeTextsTests
{
    /// <summary>
    /// C is the underscore prefix that body controls carry in their rendered id attributes. P is
    /// the dollar prefix their posted field names carry. Using the wrong one makes a lookup or a
    /// post miss the control.
    /// </summary>
    const string C = "ctl00_BodyContentPH_", P = "ctl00$BodyContentPH$";

    /// <summary>
    /// The pages take the numeric Emp_Id rather than the employee code, so the code is turned into
    /// an id before building an address.
    /// </summary>
    static object Emp(string code) => Db.Scalar("SELECT Employee_Id FROM TA_Tbl_Employee WHERE Employee_Code_Id = $1", code);

    [PageFact("Masters/TA_UI_Master_EmployeeModify.aspx")]
    public void M01_Modify_saved_with_designation_at_Select_shows_the_designation_message()
    {
        using var site = SystemSettingsTests.SignIn("admin", "admin@123");
        var page = "Masters/TA_UI_Master_EmployeeModify.aspx?Emp_Id=" + Emp("M01D1");
        // The page is fetched before the save is posted, so the post follows a real page load.
        site.Get(page);
        // The save is triggered by naming ImageButton3 as the event target, with the designation
        // left at its -Select- item.
        var html = site.PostMultipart(page, null, new Dictionary<string, string>
        {
            [P + "ddl_Designation"] = "-Select-", [P + "hdf_orgLevel"] = "8911", ["__EVENTTARGET"] = P + "ImageButton3",
        });
        // The reply must stay on the modify page and must carry the designation prompt.
        Assert.EndsWith("TA_UI_Master_EmployeeModify.aspx", site.Url);
        Assert.Contains("ShowOffical('Please select designation')", html);
        // The designation is still null after the post, which shows the save was refused before
        // anything was written.
        Assert.Null(Db.Scalar("SELECT Designation_Id FROM TA_Tbl_Employee WHERE Employee_Code_Id = 'M01D1'"));
    }

    [PageFact("Masters/TA_UI_Master_EmployeeView.aspx")]
    public void M01_Employee_pages_show_the_text_of_their_document_penalty_tab_and_reminder_controls()
    {
        using var site = SystemSettingsTests.SignIn("admin", "admin@123");
        var add = site.Get("Masters/TA_UI_Master_EmployeeAdd.aspx");
        var modify = site.Get("Masters/TA_UI_Master_EmployeeModify.aspx?Emp_Id=" + Emp("M01D1"));
        // The five custom document buttons exist on both the add and the modify page, so every
        // number is checked on both.
        for (int n = 1; n <= 5; n++)
            foreach (var html in new[] { add, modify })
            {
                Assert.Equal("Upload", ControlText(html, C + "btnCustomAdd" + n));
                Assert.Equal("View", ControlText(html, C + "btnCustomView" + n));
            }
        Assert.Equal("Delete", ControlText(modify, C + "btnDeleteDoc1"));
        Assert.Equal("Disruptive", ControlText(modify, C + "rbtnDisruptive"));
        Assert.Equal("Non-Disruptive", ControlText(modify, C + "rbtnNonDisruptive"));
        var view = site.Get("Masters/TA_UI_Master_EmployeeView.aspx?Emp_Id=" + Emp("M01MOD"));
        // Each tab button's id is "btn_" plus the listed suffix. Payroll ends in _main while the
        // others end in _blur3, so each pair carries its full suffix.
        foreach (var (tab, text) in new[] { ("Personal_blur3", "Personal"), ("Official_blur3", "Official"), ("LeavePolicy_blur3", "Leave Policy"),
            ("Payroll_main", "Payroll"), ("Other_blur3", "Others") })
            Assert.Equal(text, ControlText(view, "btn_" + tab));
        Assert.Equal("Remind Passport / Visa Expiry (days)", ControlText(site.Get("Masters/TA_UI_Master_Employee.aspx"), C + "chkboxRemind_PassVisa"));
    }
}
