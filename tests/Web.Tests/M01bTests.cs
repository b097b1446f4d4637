using Xunit;

namespace Web.Tests;

/// <summary>
/// The employee add and modify pages (M01): each label beside its box, the sections the code shows
/// and hides holding their controls (issue 33), and the modify page's card and e-mail checks.
/// </summary>
public class M01bTests
{
    const string C = "ctl00_BodyContentPH_";

    [PageFact("Masters/TA_UI_Master_EmployeeModify.aspx")]
    public void M01_Add_and_modify_pages_show_each_label_beside_its_box()
    {
        using var site = Y031Tests.SignIn("admin", "admin@123");
        foreach (var page in new[] { "Masters/TA_UI_Master_EmployeeAdd.aspx", "Masters/TA_UI_Master_EmployeeModify.aspx?Emp_Id=2" })
        {
            var html = site.Get(page);
            foreach (var (label, box) in new[] { ("lbl_CardNo", "txt_SwipeCardNo"), ("lbl_EmailID", "txt_EmailID"), ("lbl_DateofJoining", "txt_doj"),
                ("lbl_EntranceName", "ddl_EntranceName"), ("lblMobileClock", "rbtnMobileClockYes") })
                Assert.True(Html.Beside(html, C + label, C + box), page + ": " + label);
            // The sections the code hides hold their controls: the entrance label and list, the penalty choice.
            Assert.Matches("id=\"" + C + "divlblEntrance\"[^>]*><span id=\"" + C + "lbl_EntranceName\"", html);
            Assert.Matches("id=\"" + C + "divPenalty\"[^>]*><input id=\"" + C + "rbtnDisruptive\"", html);
        }
    }
}
