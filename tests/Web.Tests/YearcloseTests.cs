/*
 * Drives the year-closure pages over HTTP and checks the database rows they write. Prepare resets
 * two employees and gives each a 12-day quota, a carried balance and approved leave in the active
 * year; each test then signs in, posts the closure form for the year that starts the day after the
 * active one ends, and queries the results. Db.Execute and Db.Scalar bind the employee code as $1
 * into the Emp subquery.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Web.Tests;

/// <summary>
/// Leave-year closure (T22): admin closes company 190 of Data/68_yearclose.sql (YC001, YC002 on
/// "YC Policy": 12 days a year, at most 15 carried) into the following year, then adjusts a row.
/// </summary>
public class YearcloseTests
{
    /// <summary>
    /// Prefix of the page's naming container. Form keys and event targets are sent with it so the
    /// server maps them to its controls.
    /// </summary>
    const string Body = "ctl00$BodyContentPH$";
    const string Add = "Transactions/TA_UI_Transactions_YearClosureAdd.aspx", Modify = "Transactions/TA_UI_Transactions_YearClosureModify.aspx";
    /// <summary>
    /// $1 is filled from the code argument passed to Db.Execute or Db.Scalar. A code with no
    /// employee row yields NULL.
    /// </summary>
    const string Emp = "(SELECT Employee_Id FROM TA_Tbl_Employee WHERE Employee_Code_Id = $1)";
    const string Type = "(SELECT LeaveType_Id FROM TA_Tbl_LeaveType WHERE LeaveType = 'YC Annual')";

    static SiteClient SignIn()
    {
        var site = new SiteClient();
        site.Get("Index.aspx");
        site.PostBack("Index.aspx", "btn_Enter", new Dictionary<string, string> { ["txt_UserName"] = "admin", ["txt_Password"] = "admin@123" });
        return site;
    }

    /// <summary>
    /// Fakes a client-side postback: __EVENTTARGET names the control whose event fires, and no
    /// submit button is sent.
    /// </summary>
    static string Click(SiteClient site, string page, string target, string argument, Dictionary<string, string> fields = null)
    {
        // Field names are given without the prefix and are prefixed here. A null fields argument
        // posts only the event fields.
        var form = (fields ?? new()).ToDictionary(f => Body + f.Key, f => f.Value);
        form["__EVENTTARGET"] = Body + target;
        form["__EVENTARGUMENT"] = argument;
        return site.PostBack(page, null, form);
    }

    /// <summary>Quota 12 in the active year for both; YC001 brought 6 days in and took 1, YC002 took 10.</summary>
    static void Prepare()
    {
        Db.Execute("DELETE FROM TA_Tbl_YearClosure WHERE Employee_Id IN (SELECT Employee_Id FROM TA_Tbl_Employee WHERE Employee_Code_Id LIKE 'YC0%')");
        Db.Execute("DELETE FROM TA_Tbl_Emp_LeaveType WHERE Employee_Id IN (SELECT Employee_Id FROM TA_Tbl_Employee WHERE Employee_Code_Id LIKE 'YC0%')");
        Db.Execute("DELETE FROM TA_Tbl_LeaveApplication WHERE Employee_Id IN (SELECT Employee_Id FROM TA_Tbl_Employee WHERE Employee_Code_Id LIKE 'YC0%')");
        // Only policies starting after today are removed, so each run starts without the next-year
        // policy that an earlier closure may have written.
        Db.Execute("DELETE FROM TA_Tbl_EmpLeavePolicy WHERE Employee_Id IN (SELECT Employee_Id FROM TA_Tbl_Employee WHERE Employee_Code_Id LIKE 'YC0%') AND FromDate > current_date");
        foreach (var (code, carry, taken) in new[] { ("YC001", 6, 1), ("YC002", 0, 10) })
        {
            Db.Execute($"INSERT INTO TA_Tbl_YearClosure (LevelID, Employee_Id, LeaveType_Id, No_Of_Days, YearSettings_Id) SELECT 190, {Emp}, {Type}, 12, TA_Fn_ActiveYearId()", code);
            Db.Execute($"INSERT INTO TA_Tbl_Emp_LeaveType (Employee_Id, LeaveType_Id, PrevYearBalance, YearSettings_Id) SELECT {Emp}, {Type}, {carry}, TA_Fn_ActiveYearId()", code);
            // The leave runs from the active year's first day for taken days. For example, taken
            // 10 covers FromDate to FromDate + 9.
            Db.Execute($"INSERT INTO TA_Tbl_LeaveApplication (Employee_Id, LeaveType_Id, Leave_FromDate, Leave_ToDate, NumberOfDays, Status) SELECT {Emp}, {Type}, FromDate, FromDate + {taken - 1}, {taken}, 'Approved' FROM TA_Tbl_YearSettings WHERE IsActive = 1", code);
        }
    }

    static object Row(string sql, string code) => Db.Scalar(sql.Replace("@E", Emp).Replace("@T", Type), code);

    [PageFact(Add)]
    public void T22_Closing_the_year_carries_balances_forward_and_the_rows_can_be_adjusted()
    {
        Prepare();
        using var site = SignIn();
        site.Get(Add);
        // Picks the lowest non-deleted year starting the day after the active year's ToDate. Both
        // tests close into that year.
        int next = Convert.ToInt32(Db.Scalar("SELECT YearSettings_Id FROM TA_Tbl_YearSettings WHERE FromDate = (SELECT ToDate + 1 FROM TA_Tbl_YearSettings WHERE IsActive = 1) AND IsDeleted = 0 ORDER BY 1 LIMIT 1"));
        // Company "0" is expected to fail with "Select Company", and the following count shows
        // that nothing was closed.
        Assert.Contains("Select Company", site.PostBack(Add, Body + "btn_Save", new Dictionary<string, string> { [Body + "ddlCompany"] = "0", [Body + "ddl_SuccessiveYear"] = next.ToString() }));
        Assert.Equal(0L, Row("SELECT count(*) FROM TA_Tbl_YearClosure WHERE Employee_Id = @E AND IsClosed = 1", "YC001"));

        site.Get(Add);
        site.PostBack(Add, Body + "btn_Save", new Dictionary<string, string> { [Body + "ddlCompany"] = "190", [Body + "ddl_SuccessiveYear"] = next.ToString() });
        // YC001: 6 + 12 - 1 = 17, 15 carried and 2 encashed; YC002: 12 - 10 = 2 carried.
        Assert.Equal("15.00/2.00/1.00", Row("SELECT Available_Leaves || '/' || Encashment || '/' || Leave_Taken FROM TA_Tbl_YearClosure WHERE Employee_Id = @E AND IsClosed = 1 AND ClosedDate IS NOT NULL", "YC001"));
        Assert.Equal("2.00/0.00/10.00", Row("SELECT Available_Leaves || '/' || Encashment || '/' || Leave_Taken FROM TA_Tbl_YearClosure WHERE Employee_Id = @E AND IsClosed = 1 AND ClosedDate IS NOT NULL", "YC002"));
        // The join on the same employee and year shows that the carried 15 and the new 12-day
        // quota landed in the next year.
        Assert.Equal("15.00/12.00", Row($"SELECT x.PrevYearBalance || '/' || c.No_Of_Days FROM TA_Tbl_Emp_LeaveType x JOIN TA_Tbl_YearClosure c ON c.Employee_Id = x.Employee_Id AND c.YearSettings_Id = x.YearSettings_Id WHERE x.Employee_Id = @E AND x.YearSettings_Id = {next}", "YC001"));
        Assert.Equal("2.00", Row($"SELECT PrevYearBalance::text FROM TA_Tbl_Emp_LeaveType WHERE Employee_Id = @E AND YearSettings_Id = {next}", "YC002"));
        // A count of 1 means exactly one policy now starts on the next year's first day, because
        // Prepare removed any later ones.
        Assert.Equal(1L, Row($"SELECT count(*) FROM TA_Tbl_EmpLeavePolicy p JOIN TA_Tbl_YearSettings y ON y.YearSettings_Id = {next} WHERE p.Employee_Id = @E AND p.FromDate = y.FromDate", "YC002"));

        // Modify: YC001's row lists; carrying 0 in leaves 11 (>= 2 encashed) and is stored; -10 would
        // leave 1 and is refused.
        site.Get(Modify);
        Click(site, Modify, "btn_View", "", new() { ["txtEmployeeId"] = "YC001" });
        Assert.Contains("YC Annual", site.Text);
        // Edit$0 puts the first grid row into edit mode.
        Click(site, Modify, "grv_YearClosure", "Edit$0");
        // The textbox name carries its row's naming-container prefix, so it is read from the
        // returned HTML rather than hard-coded.
        string box = Regex.Match(site.Text, @"name=""([^""]*txt_Carry_PrevYear)""").Groups[1].Value;
        // The event target is the control named ctl00 in the same container as the textbox. With
        // -10 carried, -10 + 12 - 1 = 1, which is below the 2 encashed.
        site.PostBack(Modify, null, new Dictionary<string, string> { ["__EVENTTARGET"] = box.Replace("txt_Carry_PrevYear", "ctl00"), ["__EVENTARGUMENT"] = "", [box] = "-10" });
        Assert.Contains("Encashment days should not be greater than calculated available leaves (1)", site.Text);
        site.PostBack(Modify, null, new Dictionary<string, string> { ["__EVENTTARGET"] = box.Replace("txt_Carry_PrevYear", "ctl00"), ["__EVENTARGUMENT"] = "", [box] = "0" });
        // With 0 carried, 0 + 12 - 1 = 11, and 11 less the 2 encashed leaves the 9 stored as
        // available.
        Assert.Equal("0.00/9.00", Row("SELECT Carry_PrevYear || '/' || Available_Leaves FROM TA_Tbl_YearClosure WHERE Employee_Id = @E AND ClosedDate IS NOT NULL", "YC001"));
    }
    [PageFact(Add)]
    public void A_year_with_leave_waiting_for_sanction_is_not_closed_and_a_closed_year_is_not_closed_again()
    {
        Prepare();
        // A pending one-day application on the active year's last day for YC002 should block the
        // whole company's closure.
        Db.Execute($"INSERT INTO TA_Tbl_LeaveApplication (Employee_Id, LeaveType_Id, Leave_FromDate, Leave_ToDate, NumberOfDays, Status) SELECT {Emp}, {Type}, ToDate, ToDate, 1, 'Pending' FROM TA_Tbl_YearSettings WHERE IsActive = 1", "YC002");
        using var site = SignIn();
        string next = Convert.ToString(Db.Scalar("SELECT YearSettings_Id FROM TA_Tbl_YearSettings WHERE FromDate = (SELECT ToDate + 1 FROM TA_Tbl_YearSettings WHERE IsActive = 1) AND IsDeleted = 0 ORDER BY 1 LIMIT 1"));
        var close = new Dictionary<string, string> { [Body + "ddlCompany"] = "190", [Body + "ddl_SuccessiveYear"] = next };
        site.Get(Add);
        Assert.Contains("alert('Leave applications pending or forwarded: YC002')", site.PostBack(Add, Body + "btn_Save", close));
        // No row is closed at level 190, so YC001 is held back too.
        Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM TA_Tbl_YearClosure WHERE LevelID = 190 AND IsClosed = 1"));

        // After the status is set to Rejected, nothing is pending and the next post closes both
        // employees.
        Db.Execute("UPDATE TA_Tbl_LeaveApplication SET Status = 'Rejected' WHERE Status = 'Pending' AND Employee_Id = " + Emp, "YC002");
        site.Get(Add);
        site.PostBack(Add, Body + "btn_Save", close);
        // Setting 99 marks the next-year balance so that a second closure overwriting it would
        // show.
        Db.Execute($"UPDATE TA_Tbl_Emp_LeaveType SET PrevYearBalance = 99 WHERE YearSettings_Id = {next} AND Employee_Id = {Emp}", "YC002");
        site.Get(Add);
        site.PostBack(Add, Body + "btn_Save", close);
        // Still two closed rows and the balance still 99, so closing an already closed year adds
        // and rewrites nothing.
        Assert.Equal(2L, Db.Scalar("SELECT count(*) FROM TA_Tbl_YearClosure WHERE LevelID = 190 AND IsClosed = 1"));
        Assert.Equal("99.00", Db.Scalar($"SELECT PrevYearBalance::text FROM TA_Tbl_Emp_LeaveType WHERE YearSettings_Id = {next} AND Employee_Id = {Emp}", "YC002"));
    }
}
