/*
 * Checks the leave view page, its cancel action and the quota and balance AJAX pages for employees
 * LR001 and LR002. Application empties one employee's leave rows, inserts a single application in
 * the given status, then calls TA_Fn_LeaveReconcile, so LeaveTaken agrees with that status. Tests
 * then sign in as admin or as the employees and compare the pages with IsDeleted and LeaveTaken in
 * the database. Each test builds its own rows. A second Application call for the same code removes
 * the first application.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Web.Tests;

/// <summary>
/// Leave application view and cancel (T01): LR001 and LR002 (Data/69_leave_view_cancel.sql) hold
/// "LV Casual" applications; the list's View link opens them, Delete cancels one.
/// </summary>
public class LeaveViewAndCancelTests
{
    const string View = "Transactions/TA_UI_Transactions_LeaveApplicationView.aspx";

    /// <summary>
    /// Signs in the same way as in LeaveTests, but here the credentials have no defaults.
    /// </summary>
    static SiteClient SignIn(string user, string password)
    {
        var site = new SiteClient();
        site.Get("Index.aspx");
        site.PostBack("Index.aspx", "btn_Enter", new Dictionary<string, string> { ["txt_UserName"] = user, ["txt_Password"] = password });
        return site;
    }

    /// <summary>
    /// Returns int, because the queries in this file pass the ids as int parameters.
    /// </summary>
    static int Id(string code) => Convert.ToInt32(Db.Scalar("SELECT Employee_Id FROM TA_Tbl_Employee WHERE Employee_Code_Id = $1", code));

    static int LeaveType => Convert.ToInt32(Db.Scalar("SELECT LeaveType_Id FROM TA_Tbl_LeaveType WHERE LeaveType = 'LV Casual'"));

    /// <summary>A fresh application of the employee in the given status, counted in the balance as the sanction does.</summary>
    static int Application(string code, string status, decimal days, string reason)
    {
        // The same reset as LeaveTests.Reset: company 101 needs sanction, and the employee's
        // applications and balance rows are cleared.
        Db.Execute("INSERT INTO TA_Tbl_ApprovalSettings (CompanyId, LeaveSanction) VALUES (101, 1) ON CONFLICT (CompanyId) DO UPDATE SET LeaveSanction = 1");
        Db.Execute("DELETE FROM TA_Tbl_LeaveApplication WHERE Employee_Id = $1", Id(code));
        Db.Execute("DELETE FROM TA_Tbl_Emp_LeaveType WHERE Employee_Id = $1", Id(code));
        // Starts three days from today. The end date adds the day count, cast to int, to the start
        // date.
        int id = Convert.ToInt32(Db.Scalar(
            "INSERT INTO TA_Tbl_LeaveApplication (Employee_Id, LeaveType_Id, Type, Leave_FromDate, Leave_ToDate, Leave_SessionFrom, Leave_SessionTo, " +
            "NumberOfDays, Reason, Status, YearSettings_Id) VALUES ($1, $2, 'Leave', current_date + 3, current_date + 3 + $3::int, 'First half', 'Second half', $3, $4, " +
            "$5, (SELECT YearSettings_Id FROM TA_Tbl_YearSettings WHERE IsActive = 1)) RETURNING LeaveApplication_Id", Id(code), LeaveType, days, reason, status));
        // Recomputes the employee's balance row for the casual type after the insert. An Approved
        // 1-day application then shows as 1 taken, as checked for LR002.
        Db.Execute("SELECT TA_Fn_LeaveReconcile($1, $2)", Id(code), LeaveType);
        return id;
    }

    /// <summary>
    /// Sums LeaveTaken over all of the employee's leave types. With no rows, the result is 0.
    /// </summary>
    static object Taken(string code) => Db.Scalar("SELECT coalesce(sum(LeaveTaken), 0) FROM TA_Tbl_Emp_LeaveType WHERE Employee_Id = $1", Id(code));

    /// <summary>
    /// Loads the application's view page, then posts its delete button. The response is returned so
    /// callers can look for the redirect script or an alert.
    /// </summary>
    static string Delete(SiteClient site, int id)
    {
        string page = $"{View}?LeaveApplication_Id={id}";
        site.Get(page);
        return site.PostBack(page, null, new Dictionary<string, string> { ["__EVENTTARGET"] = "btn_Delete", ["__EVENTARGUMENT"] = "" });
    }

    /// <summary>
    /// IsDeleted is 1 once an application is cancelled; the row itself stays in the table.
    /// </summary>
    static int Deleted(int id) => Convert.ToInt32(Db.Scalar("SELECT IsDeleted FROM TA_Tbl_LeaveApplication WHERE LeaveApplication_Id = $1", id));

    [PageFact(View)]
    public void ViewShowsAndCancelsApplications()
    {
        int pending = Application("LR001", "Pending", 2, "LR dentist visit");
        int approved = Application("LR002", "Approved", 1, "LR wedding");
        Assert.Equal(1m, Convert.ToDecimal(Taken("LR002")));

        var admin = SignIn("admin", "admin@123");
        string html = admin.Get($"{View}?LeaveApplication_Id={pending}");
        Assert.Contains("LR dentist visit", html);
        Assert.Contains("LR001", html);
        Assert.Contains("Rory Rest", html);
        Assert.Contains("LR wedding", admin.Get($"{View}?LeaveApplication_Id={approved}"));

        // The employee cancels the pending application; an approved one is refused to him.
        var own = SignIn("LR001", "emp@1001");
        // The employee's own pending application is cancelled, and the page sends him back to the
        // list.
        Assert.Contains("location.replace('TA_UI_Transactions_LeaveApplication.aspx')", Delete(own, pending));
        Assert.Equal(1, Deleted(pending));
        var other = SignIn("LR002", "emp@1001");
        // LR002 cannot cancel his approved application: no redirect, an alert instead, and his
        // taken day stays at 1.
        string refused = Delete(other, approved);
        Assert.DoesNotContain("location.replace", refused);
        Assert.Contains("alert(", refused);
        Assert.Equal(0, Deleted(approved));
        Assert.Equal(1m, Convert.ToDecimal(Taken("LR002")));

        // SuperAdmin cancels the approved application: its day goes back to the balance.
        Assert.Contains("location.replace", Delete(admin, approved));
        Assert.Equal(1, Deleted(approved));
        Assert.Equal(0m, Convert.ToDecimal(Taken("LR002")));
    }

    /// <summary>Another employee's application, neither his own nor raised by him, is not shown to a user without special rights nor cancelled by him: the page sends him to the list.</summary>
    [PageFact(View)]
    public void AnotherEmployeesApplicationIsNeitherShownNorCancelled()
    {
        int pending = Application("LR001", "Pending", 2, "LR optician visit");
        var other = SignIn("LR002", "emp@1001");
        other.Get("Transactions/TA_UI_Transactions_LeaveApplication.aspx");
        Assert.DoesNotContain("LR optician visit", other.Get($"{View}?LeaveApplication_Id={pending}"));
        // The page for another employee's application leads to the list instead of showing it; the
        // delete that follows leaves IsDeleted at 0.
        Assert.EndsWith("/Transactions/TA_UI_Transactions_LeaveApplication.aspx", other.Url);
        Delete(other, pending);
        Assert.Equal(0, Deleted(pending));
    }

    /// <summary>The quota pop-ups: approved leave availed with its total; comp-off days left (approved, unexpired credits less applications).</summary>
    [PageFact("Transactions/PopUp_LeaveAvailedQuota.aspx")]
    public void QuotaPopUpsCountApprovedDays()
    {
        Application("LR001", "Approved", 2, "LR trip");
        // Copies LR001's only application twice, ten days later: once as 1.5 days Approved and
        // once as 1 day Pending. The pop-up then lists the two approved rows, and its total is 2 +
        // 1.5 = 3.5; the pending day is not counted. The pattern accepts either decimal separator.
        Db.Execute("INSERT INTO TA_Tbl_LeaveApplication (Employee_Id, LeaveType_Id, Type, Leave_FromDate, Leave_ToDate, Leave_SessionFrom, Leave_SessionTo, " +
            "NumberOfDays, Reason, Status, YearSettings_Id) SELECT Employee_Id, LeaveType_Id, Type, Leave_FromDate + 10, Leave_ToDate + 10, Leave_SessionFrom, Leave_SessionTo, " +
            "n, Reason, s, YearSettings_Id FROM TA_Tbl_LeaveApplication, (VALUES (1.5, 'Approved'), (1, 'Pending')) v(n, s) WHERE Employee_Id = $1", Id("LR001"));
        var admin = SignIn("admin", "admin@123");
        string html = admin.Get("Transactions/PopUp_LeaveAvailedQuota.aspx?EmployeeId=LR001");
        Assert.Equal(2, Regex.Matches(html, "LV Casual").Count);
        Assert.Matches("lblNumeberofDaysinYear\"[^>]*>3[.,]5<", html);

        Db.Execute("DELETE FROM TA_Tbl_CompensationEntry WHERE Employee_Id = $1", Id("LR002"));
        // Three credits: 1 day approved with no expiry, 0.5 approved but expired yesterday, and 1
        // pending. Only the 1 day counts. Less the 0.5-day comp-off application, 0.5 is left.
        Db.Execute("INSERT INTO TA_Tbl_CompensationEntry (Employee_Id, CompensationDate, CompOffDays, Comp_Status, ExpiryDate) VALUES " +
            "($1, current_date - 1, 1, 'Approved', NULL), ($1, current_date - 2, 0.5, 'Approved', current_date - 1), ($1, current_date - 3, 1, 'Pending', NULL)", Id("LR002"));
        Application("LR002", "Pending", 0.5m, "LR comp off");
        // Turns the inserted application into a comp-off one that has no leave type.
        Db.Execute("UPDATE TA_Tbl_LeaveApplication SET Type = 'Comp Off', LeaveType_Id = NULL WHERE Employee_Id = $1", Id("LR002"));
        string today = DateTime.Today.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture);
        Assert.Contains("<CompOffDays>0.5", admin.Ajax($"Transactions/AjaxLeaveCompOff.aspx?leaveSource=CompOff&EmpId={Id("LR002")}&ApplicationYearsetting=0&ToDate={today}"));
    }

    /// <summary>Restricted holidays left: the year's allowance less those the employee took, with the dates of the one picked; no employee: Fail.</summary>
    [PageFact("Transactions/AjaxRemainingNoOfHolidays.aspx")]
    public void RestrictedHolidaysLeft()
    {
        // Removes holidays left over from earlier runs by their description prefix; the same
        // cleanup runs again at the end.
        Db.Execute("DELETE FROM TA_Tbl_Holiday WHERE Holiday_Description LIKE 'LR %'");
        int Holiday(int day, string name) => Convert.ToInt32(Db.Scalar("INSERT INTO TA_Tbl_Holiday (Holiday_Type, Holiday_FromDate, Holiday_ToDate, Holiday_Description, YearSettings_Id) " +
            "VALUES ('Y', current_date + $1, current_date + $1, $2, (SELECT YearSettings_Id FROM TA_Tbl_YearSettings WHERE IsActive = 1)) RETURNING Holiday_Id", day, name));
        // The taken holiday is today and the picked one is tomorrow. LR002's approved application
        // is linked to the taken holiday, so the answer is the yearly maximum less one, followed
        // by the picked holiday's from and to dates.
        int taken = Holiday(0, "LR festival"), picked = Holiday(1, "LR harvest");
        int id = Application("LR002", "Approved", 1, "LR festival day");
        Db.Execute("UPDATE TA_Tbl_LeaveApplication SET Type = 'Restricted Holiday', LeaveApplication_LeaveRestrictedHoliday = $1 WHERE LeaveApplication_Id = $2", taken, id);
        // The yearly maximum from the active year's holiday settings, or 0 when there is no
        // settings row.
        int max = Convert.ToInt32(Db.Scalar("SELECT coalesce((SELECT Yearly_Maxdays FROM TA_Tbl_HolidaySettings WHERE YearSettings_Id = (SELECT YearSettings_Id FROM TA_Tbl_YearSettings WHERE IsActive = 1)), 0)"));
        var admin = SignIn("admin", "admin@123");
        string day = DateTime.Today.AddDays(1).ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture);
        Assert.Equal($"{max - 1},{day},{day}", admin.Ajax($"Transactions/AjaxRemainingNoOfHolidays.aspx?EmpId={Id("LR002")}&leaveTypeId={picked}&ApplicationYear=").Trim());
        Assert.Equal("Fail", admin.Ajax($"Transactions/AjaxRemainingNoOfHolidays.aspx?EmpId=&leaveTypeId={picked}&ApplicationYear=").Trim());
        Db.Execute("DELETE FROM TA_Tbl_Holiday WHERE Holiday_Description LIKE 'LR %'");
    }
}
