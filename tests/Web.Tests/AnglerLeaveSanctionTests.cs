/*
 * Drives the second-layout bulk leave approval and sanction modify pages over HTTP, then reads the
 * results back from the database. Each test first rebuilds its applicants' pending casual-leave
 * days through Requests and then signs in through SignIn. Button events are posted through Press
 * or Approve, and Status, Taken and the mail log show what the page decided. Requests runs before
 * the list is loaded so that the list shows the fresh rows. The tests share applicants, so each
 * test's Requests clears what the last one left behind.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using Xunit;

namespace Web.Tests;

/// <summary>
/// The second-layout bulk leave approval and sanction modify (T03). TG8601 and TG8602 of
/// Data/86_angler_leave_sanction.sql report to TG8603, who is also their sanction authority (department 8601).
/// </summary>
public class AnglerLeaveSanctionTests
{
    const string Body = "ctl00$BodyContentPH$";
    const string Bulk = "Transactions/TA_UI_Transactions_LeaveSanctionViewForBulkApproval_Angler.aspx";
    /// <summary>
    /// The list address with Status left as a format slot that Press fills, so the postback goes to
    /// the list under the same filter it was viewed with, such as "Pending" or "Forwarded".
    /// </summary>
    const string List = Bulk + "?LevelId=8600&Status={0}&From_Date=&To_Date=&strSwipeCardNo=&strEmployeeName=&strEmployeeCodeId=";
    const string Modify = "Transactions/TA_UI_Transactions_LeaveSanctionModify_Angler.aspx";

    /// <summary>
    /// Signs in through the login form and then picks company 8600, the same level the list's
    /// LevelId names; the returned client keeps that session for the later calls.
    /// </summary>
    static SiteClient SignIn(string user = "TG8603")
    {
        var site = new SiteClient();
        site.Get("Index.aspx");
        site.PostBack("Index.aspx", "btn_Enter", new Dictionary<string, string> { ["txt_UserName"] = user, ["txt_Password"] = "emp@1001" });
        site.Get("Masters/EmployeeRemote.aspx?ID=8600"); // the level picker's choice of company 8600
        return site;
    }

    /// <summary>
    /// Walks up from the test binaries to the first folder holding Web/Web.csproj and reads
    /// .run/smtp.log there; returns an empty string while no log exists. If no ancestor holds the
    /// project, dir ends null and reading FullName throws.
    /// </summary>
    static string Mails()
    {
        var dir = new DirectoryInfo(AppContext.BaseDirectory);
        while (dir != null && !File.Exists(Path.Combine(dir.FullName, "Web", "Web.csproj"))) dir = dir.Parent;
        var log = Path.Combine(dir!.FullName, ".run", "smtp.log");
        return File.Exists(log) ? File.ReadAllText(log) : "";
    }

    /// <summary>
    /// Tomorrow, unless tomorrow starts a new month, so the requested day stays in the current
    /// month: on the 15th it gives the 16th, and on a month's last day it gives that same day.
    /// </summary>
    static DateTime Day => DateTime.Today.AddDays(1).Month == DateTime.Today.Month ? DateTime.Today.AddDays(1) : DateTime.Today;

    static string Status(int id) => (string)Db.Scalar("SELECT Status::text FROM TA_Tbl_LeaveApplication WHERE LeaveApplication_Id = $1", id);

    static decimal Taken(int employee) => Convert.ToDecimal(Db.Scalar(@"SELECT b.Taken FROM TA_Tbl_LeaveType t, TA_Tbl_YearSettings y,
        TA_Fn_LeaveBalance($1, t.LeaveType_Id, y.YearSettings_Id) b WHERE t.LeaveType = 'LV Casual' AND y.IsActive = 1", employee));

    /// <summary>A pending "LV Casual" day of each applicant (quota 5 days); their earlier ones go.</summary>
    static int[] Requests(params int[] employees)
    {
        // Old applications and the employees' TA_Tbl_Emp_LeaveType rows go first, so each run
        // starts with nothing taken.
        Db.Execute("DELETE FROM TA_Tbl_LeaveApplication WHERE Employee_Id = ANY($1)", employees);
        Db.Execute("DELETE FROM TA_Tbl_Emp_LeaveType WHERE Employee_Id = ANY($1)", employees);
        // Sets the quota to 5 on every year-closure row of these employees, whatever the leave
        // type.
        Db.Execute(@"UPDATE TA_Tbl_YearClosure SET No_Of_Days = 5 WHERE Employee_Id = ANY($1)", employees);
        // One insert per employee, in argument order, so the returned ids line up with the
        // employees given. No status is set here, and the tests read it as Pending.
        return employees.Select(e => Convert.ToInt32(Db.Scalar(@"INSERT INTO TA_Tbl_LeaveApplication (Employee_Id, LeaveType_Id, Type,
                Leave_FromDate, Leave_ToDate, NumberOfDays, Reason, YearSettings_Id, Leave_SessionFrom, Leave_SessionTo)
            SELECT $1, t.LeaveType_Id, 'Leave', $2::date, $2::date, 1, 'Tangler leave', y.YearSettings_Id, 'Session1', 'Session2'
            FROM TA_Tbl_LeaveType t, TA_Tbl_YearSettings y WHERE t.LeaveType = 'LV Casual' AND y.IsActive = 1 RETURNING LeaveApplication_Id",
            e, Day.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)))).ToArray();
    }

    static string Approve(SiteClient site, string status, string remarks, params int[] ids) => Press(site, "btnApprove", status, remarks, ids);

    /// <summary>
    /// Posts the named button as an ASP.NET postback would: the ticked ids go comma-joined in
    /// hdnSelectRow (41 and 42 become "41,42"), and the remarks go in txtRemarks.
    /// </summary>
    static string Press(SiteClient site, string button, string status, string remarks, params int[] ids) => site.PostBack(string.Format(List, status), null,
        new Dictionary<string, string> { [Body + "hdnSelectRow"] = string.Join(",", ids), [Body + "txtRemarks"] = remarks, ["__EVENTTARGET"] = Body + button, ["__EVENTARGUMENT"] = "" });

    [PageFact(Bulk)]
    public void T03_Second_layout_bulk_approval_forwards_then_approves_the_ticked_leave()
    {
        var ids = Requests(8601, 8602);
        using var site = SignIn();
        var page = site.Get(string.Format(List, "Pending"));
        Assert.Contains("TG8601", page);
        Assert.Contains("TG8602", page);
        Assert.Contains("alert('Remarks is required')", Alerts(Approve(site, "Pending", "", ids)));
        Assert.Equal("Pending", Status(ids[0]));

        // This signer's first approval forwards both applications rather than approving them.
        Assert.Contains("alert('Leave Application saved", Alerts(Approve(site, "Pending", "Seen", ids)));
        Assert.Equal("Forwarded", Status(ids[0]));
        Assert.Equal("Forwarded", Status(ids[1]));
        Assert.DoesNotContain("TG8601", site.Get(string.Format(List, "Pending")));

        using var again = SignIn(); // the list's status stays in the session
        Assert.Contains("TG8602", again.Get(string.Format(List, "Forwarded")));
        // The approval from the Forwarded list decides only the ticked application and charges one
        // day to that employee alone.
        Approve(again, "Forwarded", "Fine", ids[0]);
        Assert.Equal("Approved", Status(ids[0]));
        Assert.Equal("Forwarded", Status(ids[1]));
        Assert.Equal(1m, Taken(8601));
        Assert.Equal(0m, Taken(8602));
        Assert.Contains("Una - TG8601 | Leave  - Approved", Mails());

        // Vic's quota is used up meanwhile: the approval beyond the balance is refused.
        Db.Execute("UPDATE TA_Tbl_YearClosure SET No_Of_Days = 0 WHERE Employee_Id = 8602");
        // With the quota at zero, the approval is refused, nothing is charged and the application
        // stays Forwarded.
        Approve(again, "Forwarded", "Late", ids[1]);
        Assert.Equal("Forwarded", Status(ids[1]));
        Assert.Equal(0m, Taken(8602));
        // The conversation keeps one entry per decision, in ConversationId order, each with its
        // own remark.
        Assert.Equal("Forwarded:Seen,Approved:Fine", Db.Scalar("SELECT string_agg(Status || ':' || Comments, ',' ORDER BY ConversationId) FROM TA_Tbl_LeaveConversation WHERE LeaveApplication_Id = $1", ids[0]));
    }

    [PageFact(Bulk)]
    public void T03_Second_layout_reporting_person_forwards_to_the_sanction_authority()
    {
        var id = Requests(8605)[0];
        using var site = SignIn("TG8604");
        Assert.Contains("TG8605", site.Get(string.Format(List, "Pending")));
        Assert.Contains("alert('Remarks is required')", Alerts(Press(site, "btnForward", "Pending", "", id)));
        // Forwarding writes a single conversation entry that holds the remark. The application
        // then shows in the Forwarded list of the default signer.
        Press(site, "btnForward", "Pending", "Checked", id);
        Assert.Equal("Forwarded", Status(id));
        Assert.Equal("Forwarded:Checked", Db.Scalar("SELECT string_agg(Status || ':' || Comments, ',') FROM TA_Tbl_LeaveConversation WHERE LeaveApplication_Id = $1", id));
        using var sanction = SignIn();
        Assert.Contains("TG8605", sanction.Get(string.Format(List, "Forwarded")));
    }

    /// <summary>
    /// The modify page stops on the licence's edition (Session["Edition"], set only by a licence
    /// the stand-in refuses) before it shows or decides anything.
    /// </summary>
    [PageFact(Modify)]
    public void T03_Second_layout_sanction_modify_stops_on_the_licence_edition()
    {
        var ids = Requests(8601, 8602);
        using var site = SignIn();
        // Opening the modify page ends on the error page instead of showing the application.
        site.Get(Modify + "?LeaveApplication_Id=" + ids[0]);
        Assert.Equal("/Error%20Page/ErrorPage.aspx", site.Url);
        // The error page shows the message; the exception with its stack stays in the error log.
        var logged = (string)Db.Scalar("SELECT ErrorText FROM TA_Tbl_ErrorLog ORDER BY ErrorLogId DESC LIMIT 1");
        Assert.Contains("NullReferenceException", logged);
        Assert.Contains("LeaveSanctionModify_Angler.Page_Load", logged);
        // The failed load leaves the application's status untouched.
        Assert.Equal("Pending", Status(ids[0]));
    }
}
