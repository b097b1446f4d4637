using Xunit;

namespace Web.Tests;

/// <summary>
/// The employee add and modify pages (M01): each label beside its box, the sections the code shows
/// and hides holding their controls; on modify, the card and e-mail checks and the policy
/// rows that can't be fetched. M01B1 (a row with no end date, card CM01B1) comes from Data/91_open_ended_leave_policy.sql.
/// </summary>
public class EmployeeFormTests
{
    const string C = "ctl00_BodyContentPH_", P = "ctl00$BodyContentPH$";

    static int Bella() => Convert.ToInt32(Db.Scalar("SELECT Employee_Id FROM TA_Tbl_Employee WHERE Employee_Code_Id = 'M01B1'"));

    [PageFact("Masters/TA_UI_Master_EmployeeModify.aspx")]
    public void M01_Add_and_modify_pages_show_each_label_beside_its_box()
    {
        using var site = SystemSettingsTests.SignIn("admin", "admin@123");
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

    [PageFact("Masters/AjaxEmpSwipeCardValid.aspx")]
    public void M01_Modify_checks_the_card_and_e_mail_against_the_other_employees()
    {
        using var site = SystemSettingsTests.SignIn("admin", "admin@123");
        int bella = Bella();
        var html = site.Get("Masters/TA_UI_Master_EmployeeModify.aspx?Emp_Id=" + bella);
        Assert.Contains("onchange=\"employeeCardCheck(this, EmpID)\"", html);
        Assert.Contains("onchange=\"employeeMailCheck(this, EmpID)\"", html);
        Assert.Contains("var EmpID=" + bella, html);
        // The card box's check (Modify, her id): M01MOD's card is refused, her own let through.
        string Card(string card) => site.Ajax($"Masters/AjaxEmpSwipeCardValid.aspx?inType=Modify&AutoID={bella}&EmpSwipeCard={card}");
        Assert.Equal("Fail", Card("CM01MOD"));
        Assert.Equal("Success", Card("CM01B1"));
    }

    [PageFact("Masters/LeavePolicy_RemoteModify.aspx")]
    public void M01_Modify_keeps_the_policy_rows_it_could_not_fetch()
    {
        using var site = SystemSettingsTests.SignIn("admin", "admin@123");
        int bella = Bella();
        var page = "Masters/TA_UI_Master_EmployeeModify.aspx?Emp_Id=" + bella;
        site.Get(page);
        Assert.DoesNotContain("~#~", site.Ajax("Masters/LeavePolicy_RemoteModify.aspx?type=1&EmpID=" + bella));
        // The script then leaves hdf_Policy as the save's marker, and a save of her middle name keeps the row.
        Assert.Contains("alert(error); employeeField('hdf_Policy').value = 'MappedPolicy@~%';", site.Ajax("Masters/TA_UI_Master_Employee.js"));
        EmployeeTests.WithFileSources(() => site.PostMultipart(page, null, new Dictionary<string, string>
        {
            [P + "hdf_Policy"] = "MappedPolicy@~%", [P + "txt_MiddleName"] = "Kept", [P + "hdf_orgLevel"] = "8911", ["__EVENTTARGET"] = P + "ImageButton3",
        }));
        Assert.Contains("Employee Modified successfully", site.Text);
        Assert.Equal(1L, Db.Scalar("SELECT count(*) FROM TA_Tbl_EmpLeavePolicy p JOIN TA_Tbl_Employee e USING (Employee_Id) WHERE e.Employee_MiddleName = 'Kept'"));
    }
}
