using Xunit;

namespace Web.Tests;

/// <summary>
/// The employee pages (M01) and the terminal data type pages (M18): labels beside their boxes and
/// values (issue 33), and the stored days of an employee's policy row (issue 34). M01PRO, whose
/// "M01 Policy A" row is stored pro rata (Casual 4 of 12), comes from Data/92_m01c.sql; admin is SuperAdmin.
/// </summary>
public class LayoutM01M18Tests
{
    static SiteClient SignIn()
    {
        var site = new SiteClient();
        site.Get("Index.aspx");
        site.PostBack("Index.aspx", "btn_Enter", new Dictionary<string, string> { ["txt_UserName"] = "admin", ["txt_Password"] = "admin@123" });
        return site;
    }

    [PageFact("Masters/LeavePolicy_RemoteView.aspx")]
    public void M01_View_shows_the_days_stored_for_the_employee_not_the_policy_year()
    {
        using var site = SignIn();
        int pro = Convert.ToInt32(Db.Scalar("SELECT Employee_Id FROM TA_Tbl_Employee WHERE Employee_Code_Id = 'M01PRO'"));
        string days = site.Ajax("Masters/LeavePolicy_RemoteView.aspx?EmpID=" + pro);   // as the view page's script asks
        Assert.Contains("<b>M01 Casual</b><br><br>4</td>", days);
        Assert.Contains("<b>M01 Sick</b><br><br>6</td>", days);
    }
}
