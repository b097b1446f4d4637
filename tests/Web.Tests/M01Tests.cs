using System.Text.RegularExpressions;
using Xunit;

namespace Web.Tests;

/// <summary>
/// The employee form's leave policy rows (M01): the rows the add and modify pages fetch
/// (LeavePolicy_Remote, LeavePolicy_RemoteModify), the days per leave type EmpLeave_Remote keeps
/// for the save, the delete check of a stored row (LeavePolicy_RemoteDelete) and the e-mail check.
/// The user is M01SA (SuperAdmin); the policies ("M01 Policy A": 12 days of Casual, pro rata, and
/// 6 of Sick; "M01 Policy B": 10 of Casual) and M01MOD of "M01 Office" (Policy A for the first half
/// of this year with a leave in February, Policy B for the second) come from Data/89_employee_leave_policies.sql.
/// </summary>
public class M01Tests
{
    const string P = "ctl00$BodyContentPH$";
    static readonly int Year = DateTime.Today.Year;

    static SiteClient SignIn()
    {
        var site = new SiteClient();
        site.Get("Index.aspx");
        site.PostBack("Index.aspx", "btn_Enter", new Dictionary<string, string> { ["txt_UserName"] = "M01SA", ["txt_Password"] = "admin@123" });
        return site;
    }

    static int Id(string sql, string key) => Convert.ToInt32(Db.Scalar(sql, key));
    static int Policy(string name) => Id("SELECT LeavePolicy_Id FROM TA_Tbl_LeavePolicy WHERE PolicyName = $1", name);
    static int Employee(string code) => Id("SELECT Employee_Id FROM TA_Tbl_Employee WHERE Employee_Code_Id = $1", code);

    // The employee's policy rows and, per row, its days per leave type: "A 01-05..06-30 [M01 Casual 6, M01 Sick 6] | ...".
    static string Rows(int employee) => (string)Db.Scalar(
        "SELECT string_agg(right(lp.PolicyName, 1) || ' ' || to_char(p.FromDate, 'MM-DD') || '..' || to_char(p.ToDate, 'MM-DD') || ' ['" +
        " || (SELECT string_agg(t.LeaveType || ' ' || d.MaxDays::int, ', ' ORDER BY t.LeaveType) FROM TA_Tbl_EmpLeavePolicyDetails d" +
        "     JOIN TA_Tbl_LeaveType t ON t.LeaveType_Id = d.LeaveType_Id WHERE d.LeavePolicy_Id = p.LeavePolicy_Id) || ']', ' | ' ORDER BY p.FromDate)" +
        " FROM TA_Tbl_EmpLeavePolicy p JOIN TA_Tbl_LeavePolicy lp ON lp.LeavePolicy_Id = p.Policy_Id WHERE p.Employee_Id = $1", employee);

    static string Days(SiteClient site, string details, string doj) => site.Ajax("Masters/EmpLeave_Remote.aspx?Details=" + Uri.EscapeDataString(details)
        + "&validationDate=" + Uri.EscapeDataString(site.Value(P + "hdf_PolVal")) + "&DOJDate=" + Uri.EscapeDataString(doj));

    [PageFact("Masters/TA_UI_Master_EmployeeAdd.aspx")]
    public void M01_Add_saves_two_leave_policy_rows_with_their_days_per_leave_type()
    {
        using var site = SignIn();
        site.Get("Masters/TA_UI_Master_EmployeeAdd.aspx");
        int a = Policy("M01 Policy A"), b = Policy("M01 Policy B");
        string filters = "&Gender=Male&Religion=1&EmployeeCategory=1&EmployeeType=2";
        Assert.Contains("ID='txt_From1'", site.Ajax($"Masters/LeavePolicy_Remote.aspx?controlID=1&Id={a}&Policy=M01%20Policy%20A" + filters));
        Assert.Equal("LeavePolicyNotExists", site.Ajax($"Masters/LeavePolicy_Remote.aspx?controlID=2&Id={Policy("M01 Policy F")}&Policy=F" + filters));
        // The dates as the rows' boxes make hdf_Policy; a start before the date of joining is refused.
        string details = $"01/05/{Year},06/30/{Year},{a}*07/01/{Year},12/31/{Year},{b}";
        Assert.Equal("DOJFail", Days(site, details, $"01/10/{Year}"));
        Assert.Contains("M01 Sick", Days(site, details, $"01/05/{Year}"));

        EmployeeTests.WithFileSources(() => EmployeeTests.AddEmployee(site, "M01A1", "Petra", "CM01A1", new() { [P + "txt_doj"] = $"01/05/{Year}", [P + "hdf_Policy"] = details }));
        // Casual goes pro rata: 12 days a year over 176 days, 10 over 183.
        Assert.Equal("A 01-05..06-30 [M01 Casual 6, M01 Sick 6] | B 07-01..12-31 [M01 Casual 5]", Rows(Employee("M01A1")));
        Db.Execute("UPDATE TA_Tbl_Employee SET IsDeleted = 1 WHERE Employee_Code_Id = 'M01A1'"); // off the other tests' lists of Finance
    }

    [PageFact("Masters/TA_UI_Master_EmployeeModify.aspx")]
    public void M01_Modify_shows_the_stored_policy_rows_and_saves_a_changed_one()
    {
        using var site = SignIn();
        int mona = Employee("M01MOD"), a = Policy("M01 Policy A"), b = Policy("M01 Policy B");
        var page = "Masters/TA_UI_Master_EmployeeModify.aspx?Emp_Id=" + mona;
        site.Get(page);
        var rows = site.Ajax("Masters/LeavePolicy_RemoteModify.aspx?type=1&EmpID=" + mona).Split("~#~");
        Assert.Equal($"01/01/{Year},06/30/{Year},{a}*07/01/{Year},12/31/{Year},{b}", rows[2]);
        // Policy A's row holds the February leave: its Delete is disabled, and the delete check counts it.
        Assert.Contains("id=\"Del_Button1\" type=\"button\" disabled", rows[0]);
        Assert.Contains("id=\"Del_Button2\" type=\"button\" value", rows[0]);
        Assert.Equal("1", site.Ajax($"Masters/LeavePolicy_RemoteDelete.aspx?EmpID={mona}&LeavePolicyFromDate=01/01/{Year}&LeavePolicyToDate=06/30/{Year}"));

        string details = $"01/01/{Year},06/30/{Year},{a}*08/01/{Year},12/31/{Year},{b}";
        Assert.Contains("M01 Sick", Days(site, details, "01/02/2024"));
        EmployeeTests.WithFileSources(() => site.PostMultipart(page, null, new Dictionary<string, string>
        {
            [P + "hdf_Policy"] = details, [P + "hdf_orgLevel"] = "8911", ["__EVENTTARGET"] = P + "ImageButton3",
        }));
        Assert.True(site.Text.Contains("Employee Modified successfully"), site.Url + " " + Html.AlertTexts(site.Text) + Regex.Match(site.Text, @"ShowOffical\('[^']*'").Value);
        // The days per leave type are written anew for the rows saved (Casual: 12 over 180 days, 10 over 152).
        Assert.Equal("A 01-01..06-30 [M01 Casual 6, M01 Sick 6] | B 08-01..12-31 [M01 Casual 4]", Rows(mona));
    }

    [PageFact("Masters/LeavePolicy_RemoteDelete.aspx")]
    public void M01_A_policy_row_is_held_by_the_leave_and_permissions_inside_its_dates_only()
    {
        using var site = SignIn();
        int e = Employee("M01SA");
        string Count(string from, string to) => site.Ajax($"Masters/LeavePolicy_RemoteDelete.aspx?EmpID={e}&LeavePolicyFromDate={from}&LeavePolicyToDate={to}");
        Db.Execute("INSERT INTO TA_Tbl_Emp_LeaveType (Employee_Id, LeaveType_Id, LeaveTaken) SELECT $1, LeaveType_Id, 2 FROM TA_Tbl_LeaveType WHERE LeaveType = 'M01 Sick'", e);
        Assert.Equal("0", Count("03/01/2020", "03/31/2020"));
        Db.Execute("INSERT INTO TA_Tbl_Permission (Employee_Id, Permission_Date, Permission_FromTime, Permission_ToTime) VALUES ($1, '2020-03-10', '2020-03-10 10:00', '2020-03-10 11:00')", e);
        Db.Execute("INSERT INTO TA_Tbl_LeaveApplication (Employee_Id, Leave_FromDate, Leave_ToDate, NumberOfDays) VALUES ($1, '2020-03-31', '2020-04-02', 3)", e);
        Assert.Equal("2", Count("03/01/2020", "03/31/2020"));
        Assert.Equal("1", Count("04/01/2020", "04/30/2020"));
    }

    [PageFact("Masters/AjaxEmpCodeValid.aspx")]
    public void M01_The_e_mail_check_refuses_only_an_address_another_employee_has()
    {
        using var site = SignIn();
        string Check(string mail, int autoId, string tag) => site.Ajax($"Masters/AjaxEmpCodeValid.aspx?EmailID={mail}&AutoID={autoId}&tag={tag}");
        Assert.Equal("Success", Check("someone.new@localhost", 0, "I"));
        Assert.Equal("Fail", Check("M01MOD@localhost", 0, "I"));
        Assert.Equal("Success", Check("m01mod@localhost", Employee("M01MOD"), "U"));
    }
}
