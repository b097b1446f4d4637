/*
 * Integration tests that drive the web application through a SiteClient and seed or check rows
 * through Db. Each test signs in through the login page's postback, loads the page it wants so a
 * form exists to post back, then posts a button or link event and checks the HTML, AJAX answer,
 * JSON or CSV text that comes back, or the rows it left. Tests that need data insert their own
 * rows after deleting earlier copies, so a rerun starts from the same state. AskWithLate also
 * deletes its rows afterwards, in a finally block.
 */
using System.Text.Json;
using System.Text.RegularExpressions;
using Xunit;

namespace Web.Tests;

/// <summary>
/// Assorted checks: the report pages' quick date ranges, the second-layout permission sanction's
/// statuses (T05), the chat bot's day questions (C01), the order of the export fields (O11, Y09) and the
/// address that pop-ups opened with no session reload the page behind them with.
/// </summary>
public class MiscTests
{
    /// <summary>
    /// Prefix of the posted names of controls in the master page's body placeholder; Click takes
    /// field and button ids without it and adds it.
    /// </summary>
    const string Body = "ctl00$BodyContentPH$";

    /// <summary>
    /// Loads the login page, then posts the user name and password with btn_Enter as the submit
    /// button; the caller uses the returned client for the pages that follow.
    /// </summary>
    static SiteClient SignIn(string user, string password)
    {
        var site = new SiteClient();
        site.Get("Index.aspx");
        site.PostBack("Index.aspx", "btn_Enter", new Dictionary<string, string> { ["txt_UserName"] = user, ["txt_Password"] = password });
        return site;
    }

    /// <summary>Posts the last page's link button with the fields given (body ids).</summary>
    static string Click(SiteClient site, string page, string button, Dictionary<string, string> fields) =>
        site.PostBack(page, null, new Dictionary<string, string>(fields.ToDictionary(f => Body + f.Key, f => f.Value))
            { ["__EVENTTARGET"] = Body + button, ["__EVENTARGUMENT"] = "" });

    /// <summary>
    /// Places rows so that each quick range holds exactly one of them, and a row from the
    /// neighbouring period shows whether the range is too wide.
    /// </summary>
    [PageFact("Reports/DateFilter.js")]
    public void R01_This_week_and_previous_month_fill_the_dates_the_report_shows()
    {
        // Clears the test table's earlier audit rows so a rerun does not find rows logged on other
        // days.
        Db.Execute("DELETE FROM TA_Tbl_AuditTrail_Log WHERE TableName = 'MS_Tbl_Test'");
        // Logs three rows: one now, one on the 10th of last month (month start minus a month plus
        // 9 days), and one on the last day of the month before last (month start minus a month
        // minus a day).
        Db.Execute("INSERT INTO TA_Tbl_AuditTrail_Log (TableName, FieldName, Action, OldValue, NewValue, LoggedDate) VALUES " +
            "('MS_Tbl_Test', 'Name', 'I', NULL, 'ms-today', now()), " +
            "('MS_Tbl_Test', 'Name', 'U', 'a', 'ms-last-month', date_trunc('month', now()) - interval '1 month' + interval '9 days'), " +
            "('MS_Tbl_Test', 'Name', 'U', 'b', 'ms-two-months-ago', date_trunc('month', now()) - interval '1 month' - interval '1 day')");
        using var site = SignIn("E1002", "emp@1002");
        const string Audit = "Reports/TA_UI_Report_AuditTrail.aspx";
        var html = site.Get(Audit);
        // The report page must carry the DateFilter radio group that the script reads.
        Assert.Contains("name=\"ctl00$BodyContentPH$DateFilter\"", html);
        // the master's script fills From and To from GetWeekMonthDate.aspx when a radio is picked
        var script = site.Ajax(Regex.Match(html, "src=\"/([^\"]*DateFilter\\.js)\"").Groups[1].Value);
        // The script's map from radio id to the Type number it sends: this week is 0 and previous
        // month is 5, the two ranges checked below.
        Assert.Contains("{ rbThisweek: 0, rbpreviousweek: 1, rbThisMonth: 4, rbpreviousMonth: 5 }", script);
        Assert.Contains("$.get('GetWeekMonthDate.aspx?Type=' + type", script);

        // Each tuple is a Type number, a value whose row must be listed for that range, and a
        // value whose row must be left out.
        foreach (var (type, shown, left) in new[] { (0, "ms-today", "ms-last-month"), (5, "ms-last-month", "ms-two-months-ago") })
        {
            // The answer is the from and to dates joined by '$'; Trim drops surrounding whitespace
            // so it does not end up in the To date.
            var range = site.Ajax("Reports/GetWeekMonthDate.aspx?Type=" + type).Trim().Split('$');
            // Reloads the report before each postback so every view posts from a fresh form.
            site.Get(Audit);
            var page = Click(site, Audit, "btn_View", new() { ["txtFromDate"] = range[0], ["txtToDate"] = range[1], ["ddlOperation"] = "All" });
            // btn_View answers with a script calling window.open; the address it opens is fetched
            // under Reports/ to get the report itself.
            var viewer = site.Get("Reports/" + Regex.Match(page, @"window\.open\('([^']*)'").Groups[1].Value);
            Assert.Contains(shown, viewer);
            Assert.DoesNotContain(left, viewer);
        }
    }

    const string PermissionFilter = "Transactions/TA_UI_Transactions_PermissionSanction_Angler.aspx";

    [PageFact(PermissionFilter)]
    public void T05_Second_layout_lists_the_ticked_statuses_and_all_of_them_when_none_is_ticked()
    {
        // Replaces any earlier permissions of employees 7501 and 7502, then adds one for each
        // status today, two of them approved by 7503, so each tick box has exactly one matching
        // row.
        Db.Execute("DELETE FROM TA_Tbl_Permission WHERE Employee_Id IN (7501, 7502)");
        Db.Execute("INSERT INTO TA_Tbl_Permission (Employee_Id, Permission_Date, Permission_FromTime, Permission_ToTime, NoOfHours, Reason, Status, ApprovedBy) " +
            "SELECT v.e, current_date, current_date + time '10:00', current_date + time '11:00', '01:00', v.r, v.s, v.b FROM (VALUES " +
            "(7501, 'MS approved dentist', 'Approved', 7503), (7502, 'MS rejected errand', 'Rejected', 7503), (7501, 'MS pending school', 'Pending', NULL)) v(e, r, s, b)");
        using var site = SignIn("X7503", "emp@1001");
        site.Get("Masters/EmployeeRemote.aspx?ID=7500"); // the level picker's choice of company 7500

        site.Get(PermissionFilter);
        // Only the Approved box is posted, so only the approved reason may appear on the view
        // page.
        var view = Click(site, PermissionFilter, "btn_View", new() { ["CbApproved"] = "on" });
        // The view button moves the browser to the separate view page rather than filling the
        // filter page.
        Assert.Contains("/Transactions/TA_UI_Transactions_PermissionSanctionView_Angler.aspx", site.Url);
        Assert.Contains("MS approved dentist", view);
        Assert.DoesNotContain("MS rejected errand", view);
        Assert.DoesNotContain("MS pending school", view);

        site.Get(PermissionFilter);
        // No box is posted at all; the view then lists every status instead of none.
        view = Click(site, PermissionFilter, "btn_View", new());
        Assert.Contains("MS approved dentist", view);
        Assert.Contains("MS rejected errand", view);
        Assert.Contains("MS pending school", view);
    }

    [PageFact(PermissionFilter)]
    public void T05_Second_layout_names_its_status_boxes()
    {
        using var site = SignIn("admin", "admin@123");
        var html = site.Get(PermissionFilter);
        // The for attributes use the client ids, with underscores, while the posted names use '$'.
        foreach (var (box, text) in new[] { ("CbApproved", "Approved"), ("CBPending", "Pending"), ("CBRejected", "Rejected") })
            Assert.Contains($"<label for=\"ctl00_BodyContentPH_{box}\">{text}</label>", html);
    }

    const string Chat = "ChatBot/ChatBotAI.aspx";

    /// <summary>The chat bot's answer to a question, with these late arrivals (code, day, minutes) in the processed data.</summary>
    static string AskWithLate(string question, params (string Code, string Day, string Late)[] late)
    {
        // Deletes any row for the same code and day before inserting, so the insert does not add a
        // second row for that day.
        foreach (var l in late)
        {
            Db.Execute("DELETE FROM TA_Tbl_ProcessedData WHERE Employee_Code_Id = $1 AND Date = $2::date", l.Code, l.Day);
            // Each row is a present day from 09:30 to 18:00 with LateIn set to the minutes given,
            // so the employee counts as late that day.
            Db.Execute("INSERT INTO TA_Tbl_ProcessedData (Employee_Code_Id, Date, Shift_Id, InTime, OutTime, HrsWork, HrsOT, EarlyOut, LateIn, LeaveType) " +
                "VALUES ($1, $2::date, 1, '09:30', '18:00', '08:30', '0', '0', $3, 'P')", l.Code, l.Day, l.Late);
        }
        // The finally block removes the rows even when signing in or the call throws, leaving only
        // the seed script's data for other tests.
        try
        {
            using var site = SignIn("admin", "admin@123");
            site.Get(Chat);
            // Posts {"message": question} to the page method; the reply's value sits in the "d"
            // property, which is returned as text.
            return JsonDocument.Parse(site.PageMethod(Chat + "/HandleChat", JsonSerializer.Serialize(new { message = question }))).RootElement.GetProperty("d").ToString();
        }
        finally
        {
            foreach (var l in late)
                Db.Execute("DELETE FROM TA_Tbl_ProcessedData WHERE Employee_Code_Id = $1 AND Date = $2::date", l.Code, l.Day);
        }
    }

    /// <summary>
    /// CB02 is late only on the day after the asked one, so CB02 in the answer would mean the bot
    /// answered for the whole of December.
    /// </summary>
    [PageFact(Chat)]
    public void C01_A_days_question_answers_for_that_day_not_its_month()
    {
        // Data/72_chatbot.sql: CB01 came late on 10 December 2025; CB02 comes late the next day.
        var day = AskWithLate("who came late on 10 December 2025", ("CB02", "2025-12-11", "00:15"));
        Assert.Contains("CB01", day);
        Assert.DoesNotContain("CB02", day);
    }

    [PageFact(Chat)]
    public void C01_An_ordinal_day_of_August_answers_for_that_day()
    {
        // "12th" loses its suffix, "August" keeps its "st"
        var day = AskWithLate("who came late on 12th August 2025", ("CB01", "2025-08-12", "00:20"), ("CB02", "2025-08-13", "00:30"));
        // CB02 is late on the 13th of the same month, so its absence shows the answer covers the
        // 12th alone.
        Assert.Contains("CB01", day);
        Assert.DoesNotContain("CB02", day);
    }

    [PageFact("System Settings/ExportDataForORCL.aspx")]
    public void O11_Y09_Fields_added_together_keep_their_order_in_the_file()
    {
        using var site = SignIn("admin", "admin@123");
        // The first page exports through a link, posted as an event target, and the second through
        // a submit button named btn_Export; a null export picks the first way.
        foreach (var (page, export) in new[] { ("Organization Settings/Organization_ExportData.aspx", (string)null), ("System Settings/ExportDataForORCL.aspx", Body + "btn_Export") })
        {
            site.Get(page);
            // Picking company 101 posts back so the page fills its field list for that company.
            var html = Click(site, page, "ddlCompany", new() { ["ddlCompany"] = "101" });
            // Add moves the picked options from the first on, so the chosen list keeps the field list's order
            Assert.Matches(@"function MoveFields\(from, to, all\) \{[^}]*for \(var i = 0; i < f\.options\.length; \)", html);
            // Takes the option markup of the payroll field list, with Singleline so '.' also spans
            // line breaks.
            var list = Regex.Match(html, "<select[^>]*id=\"ctl00_BodyContentPH_lst_PayrollFieldList\"[^>]*>(.*?)</select>", RegexOptions.Singleline).Groups[1].Value;
            // Picks the 2nd, 5th and 10th fields (indexes 1, 4 and 9) in list order, so the
            // expected header keeps that order.
            var fields = Regex.Matches(list, "value=\"([^\"]*)\"").Select(m => m.Groups[1].Value).Where((f, i) => i is 1 or 4 or 9).ToArray();
            // hdn_SelectedFieldNames carries the chosen field names joined by commas, as the
            // page's MoveFields script would leave them.
            var form = new Dictionary<string, string> { [Body + "ddlCompany"] = "101", [Body + "ddlDuration"] = "9001",
                [Body + "hdn_SelectedFieldNames"] = string.Join(",", fields), [Body + "ExportTo"] = "rbExportToCSV", [Body + "FTP"] = "rbFTPNo" };
            if (export == null)
            {
                form["__EVENTTARGET"] = Body + "btn_Export";
                form["__EVENTARGUMENT"] = "";
            }
            var csv = site.PostBack(page, export, form);
            // The first line of the CSV must be the same fields in the same order, joined by " ,
            // ".
            Assert.Equal(string.Join(" , ", fields), csv.Split('\n')[0].Trim());
        }
    }

    [PageFact("Transactions/PopUp_ShiftAllocation.aspx")]
    public void Pop_ups_opened_with_no_session_reload_the_page_behind_them_with_no_session_id_in_its_address()
    {
        foreach (var popup in new[] { "Transactions/PopUp_ShiftAllocation.aspx", "Transactions/PopUp_ShiftRequisitionadd.aspx", "Organization Settings/GetEmailIds.aspx",
            "System Settings/ExportData_FieldName.aspx", "System Settings/ExportData_FieldNameForORCL.aspx", "System Settings/BrandingPreview.aspx" })
        {
            // A new client that never signs in, so the pop-up is opened with no session.
            using var site = new SiteClient();
            var text = site.Get(popup);
            // The pop-up's script reloads the page behind it with "?fl=1" added to its location.
            Assert.Contains("location + '?fl=1", text);
            // The client's session id must not appear anywhere in the pop-up's text.
            Assert.DoesNotContain(site.SessionId, text);
        }
    }
}
