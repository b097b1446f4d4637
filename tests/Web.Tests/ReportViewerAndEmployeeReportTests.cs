/*
 * Signs in as E1002, fills the filters of several report pages, then follows the viewer each page
 * opens and checks its rows against data seeded by SQL scripts or inserted by the tests
 * themselves. Run loads a page and posts one of its link buttons through __EVENTTARGET, taking
 * body-relative field names; OpenViewer pulls the URL out of the page's window.open script and
 * fetches it under Reports/. Tests that insert rows delete their earlier copies first, and the
 * organisation-levels test removes its own level in a finally block. Validation cases check that
 * the page answers with its message and opens no viewer.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Web.Tests;

/// <summary>
/// Reports foundation (R01 viewer, R13 employee report). E1002 (Admin) runs the reports;
/// Data/73_employee_reports.sql licenses the pages and adds employees RC01-RC03.
/// </summary>
public class ReportViewerAndEmployeeReportTests
{
    /// <summary>
    /// The content placeholder prefix in name form, joined to each posted field name and to the
    /// event target.
    /// </summary>
    const string Body = "ctl00$BodyContentPH$";
    const string Employee = "Reports/TA_UI_Report_Employee.aspx";

    static SiteClient SignIn()
    {
        // The sign-in postback follows a GET of Index.aspx; the returned client stays signed in
        // and is disposed by each caller's using.
        var site = new SiteClient();
        site.Get("Index.aspx");
        site.PostBack("Index.aspx", "btn_Enter", new Dictionary<string, string> { ["txt_UserName"] = "E1002", ["txt_Password"] = "emp@1002" });
        return site;
    }

    /// <summary>Runs a filter page's link button with the fields given (body ids) and returns the page.</summary>
    static string Run(SiteClient site, string page, string button, Dictionary<string, string> fields)
    {
        site.Get(page);
        // Callers pass bare control ids, and each key is prefixed here; for example txtEmployeeId
        // is posted as ctl00$BodyContentPH$txtEmployeeId.
        var form = fields.ToDictionary(f => Body + f.Key, f => f.Value);
        form["__EVENTTARGET"] = Body + button;
        form["__EVENTARGUMENT"] = "";
        return site.PostBack(page, null, form);
    }

    /// <summary>The viewer the page opened with window.open, fetched.</summary>
    static string OpenViewer(SiteClient site, string html)
    {
        // Takes the quoted URL of the first window.open call. When the page opened no viewer the
        // match fails and gives an empty string, which the StartsWith assertion below rejects.
        var url = Regex.Match(html, @"window\.open\('([^']*)'").Groups[1].Value;
        Assert.StartsWith("TA_UI_Report_ReportViewer.aspx?", url);
        // The URL is relative to the Reports folder, so the folder is joined in front of it before
        // the fetch.
        return site.Get("Reports/" + url);
    }

    /// <summary>
    /// Formats a day relative to today as month/day/year in the invariant culture; a negative
    /// argument gives a future day, so Day(-5) is five days ahead.
    /// </summary>
    static string Day(int daysAgo) => DateTime.Today.AddDays(-daysAgo).ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture);

    [PageFact(Employee)]
    public void R13_Employee_report_lists_the_employees_of_the_filters_in_the_viewer()
    {
        using var site = SignIn();
        // The RC0 prefix with Female and status All must list RC01 and RC03 but not RC02, and the
        // database count below confirms exactly two such employees.
        var page = Run(site, Employee, "btn_View", new() { ["txtEmployeeId"] = "RC0", ["ddlGender"] = "Female", ["ddlStatus"] = "All", ["txtToDate"] = Day(0) });
        var viewer = OpenViewer(site, page);
        Assert.Contains("EmployeeDetails", viewer);
        Assert.Contains("Page 1 of 1", viewer);
        Assert.Contains("RC01", viewer);
        Assert.Contains("RC03", viewer);
        Assert.DoesNotContain("RC02", viewer);
        Assert.Equal(2L, Db.Scalar("SELECT count(*) FROM TA_Tbl_Employee WHERE Employee_Code_Id LIKE 'RC0_' AND Gender = 'Female'"));

        // Status Active with a from date must leave only RC02 of the three.
        viewer = OpenViewer(site, Run(site, Employee, "btn_View", new() { ["txtEmployeeId"] = "RC0", ["ddlStatus"] = "Active", ["txtFromDate"] = "03/01/2024", ["txtToDate"] = Day(0) }));
        Assert.Contains("RC02", viewer);
        Assert.DoesNotContain("RC01", viewer);
        Assert.DoesNotContain("RC03", viewer);

        // R01: the Excel export of the same filter is a real xlsx workbook with the rows.
        Run(site, Employee, "btn_Export", new() { ["txtEmployeeId"] = "RC0", ["ddlGender"] = "Female", ["ddlStatus"] = "All", ["txtToDate"] = Day(0) });
        // The export lands on the shared Excel export page, whose response body is the workbook
        // read below.
        Assert.EndsWith("/Reports/Excel_Export.aspx", site.Url);
        var xlsx = site.Response.Content.ReadAsByteArrayAsync().Result;
        using (var zip = new System.IO.Compression.ZipArchive(new MemoryStream(xlsx)))
        {
            // Reads the first worksheet together with sharedStrings.xml, since xlsx cell text can
            // sit in the shared string table; a workbook without that table reads it as empty
            // through Stream.Null.
            var sheet = new StreamReader(zip.Entries.First(z => z.FullName.StartsWith("xl/worksheets/")).Open()).ReadToEnd()
                + new StreamReader(zip.GetEntry("xl/sharedStrings.xml")?.Open() ?? Stream.Null).ReadToEnd();
            Assert.Contains("RC01", sheet);
            Assert.Contains("Rosa Crane", sheet);
            Assert.DoesNotContain("RC02", sheet);
        }

        // A from date five days ahead must be refused with an alert and no viewer.
        page = Run(site, Employee, "btn_View", new() { ["txtEmployeeId"] = "RC0", ["txtFromDate"] = Day(-5), ["txtToDate"] = Day(0) });
        Assert.Contains("alert('Please select valid From date')", page);
        Assert.DoesNotContain("window.open", page);
    }

    /// <summary>
    /// S04: the employee report's organisation filter (TA_uc_OrgLevelFilter_Updated_WithoutMandatory) as its
    /// script drives it: the companies, the picked company's departments, the picked department (kept in the
    /// session by the lookup page) limiting the report; "Select" gives the choice back to the company.
    /// </summary>
    [PageFact(Employee)]
    public void S04_Organisation_filter_offers_the_company_s_departments_and_limits_the_report_to_the_one_picked()
    {
        // The lookup page takes the parent level in the query string: 0 lists the companies, 101
        // the departments of that company, matching the call the page's script makes.
        const string Org = "Masters/TA_UI_Master_getOrg.aspx?level=";
        using var site = SignIn();
        site.Get(Employee);
        Assert.Contains("chckLevel1_getOrg(0,0,", site.Text);
        Assert.Contains("<name>Acme Industries</name>", site.Ajax(Org + "0"));
        var units = site.Ajax(Org + "101");
        Assert.Contains("<name>Finance</name>", units);
        Assert.Contains("<name>Production</name>", units);
        Assert.DoesNotContain("<name>Logistics</name>", units);
        // This call alone records the picked department on the server, so the postback below
        // carries no organisation field of its own.
        site.Ajax(Org + "103");
        // The OL00 prefix, status All and an empty to date leave the organisation pick as the only
        // filter that tells the three employees apart.
        var form = new Dictionary<string, string> { ["__EVENTTARGET"] = Body + "btn_View", ["__EVENTARGUMENT"] = "",
            [Body + "txtEmployeeId"] = "OL00", [Body + "ddlStatus"] = "All", [Body + "txtToDate"] = "" };
        var viewer = OpenViewer(site, site.PostBack(Employee, null, form));
        Assert.Contains("OL002", viewer);
        Assert.DoesNotContain("OL001", viewer);
        Assert.DoesNotContain("OL003", viewer);
        // Cross-checks in the database that OL002 is the only OL00 employee at level 103.
        Assert.Equal("OL002", Db.Scalar("SELECT e.Employee_Code_Id FROM TA_Tbl_Employee e JOIN TA_Tbl_EmployeeLevel l ON l.EmployeeId = e.Employee_Id " +
            "WHERE l.LevelId = 103 AND e.Employee_Code_Id LIKE 'OL00_'"));

        site.Get(Employee);
        site.Ajax(Org + "101");
        site.Ajax(Org + "103");
        // Select with ses=101 gives the choice back to the company, so the report widens to both
        // of its employees while OL003 stays out.
        site.Ajax(Org + "Select&ses=101");
        viewer = OpenViewer(site, site.PostBack(Employee, null, form));
        Assert.Contains("OL001", viewer);
        Assert.Contains("OL002", viewer);
        Assert.DoesNotContain("OL003", viewer);
    }

    /// <summary>
    /// S04: the organisation levels control (TA_uc_OrganizationLevels, on the absentees report) with a third level
    /// defined: a new company picked after a section was chosen empties the section list, whose entries were the
    /// old department's.
    /// </summary>
    [PageFact("Reports/TA_UI_Report_Absentes.aspx")]
    public void S04_Organisation_levels_drop_the_old_sections_when_another_company_is_picked()
    {
        const string Absentees = "Reports/TA_UI_Report_Absentes.aspx", Level = Body + "ucOrganizationLevel$";
        // Adds a level under parent 2 so the control renders a third list; the new id is deleted
        // in the finally block even when an assertion fails.
        int section = (int)Db.Scalar("INSERT INTO TA_Tbl_Levels (LevelName, ParentId, CreatedBy) VALUES ('S04 Section', 2, 'test') RETURNING LevelId");
        try
        {
            using var site = SignIn();
            site.Get(Absentees);
            // One form dictionary is reused across picks, so each postback also resends the values
            // of the levels picked before it.
            var picked = new Dictionary<string, string> { ["__EVENTARGUMENT"] = "" };
            string Pick(int level, string value)
            {
                // The changed list's name becomes the event target, so the postback is raised by
                // that list.
                picked["__EVENTTARGET"] = Level + level;
                picked[Level + level] = value;
                return site.PostBack(Absentees, null, picked);
            }
            Pick(1, "6400");
            Pick(2, "6401");
            Assert.Contains("<option selected=\"selected\" value=\"6402\">Permod Yard</option>", Pick(3, "6402"));
            // Picking another company must fill level 2 with its departments and drop the
            // third-level entries that belonged to the old department.
            var page = Pick(1, "101");
            Assert.Contains("<option value=\"102\">Finance</option>", page);
            Assert.DoesNotContain(">Permod Yard<", page);
        }
        finally
        {
            Db.Execute("DELETE FROM TA_Tbl_Levels WHERE LevelId = $1", section);
        }
    }

    /// <summary>R01: the report e-mail picker finds the company's employees by the code typed in Employee Id and by name.</summary>
    [PageFact("Reports/GetEmailIds.aspx")]
    public void R01_Report_email_picker_finds_employees_by_code_and_by_name()
    {
        const string Picker = "Reports/GetEmailIds.aspx?MailType=TO";
        using var site = SignIn();
        string Go(string name, string code)
        {
            // Run before every search so the company pick is in place each time the picker posts.
            site.Ajax("Masters/TA_UI_Master_getOrg.aspx?level=101");   // the company picked in the organisation filter
            return site.PostBack(Picker, null, new Dictionary<string, string> { ["__EVENTTARGET"] = "btn_Go", ["__EVENTARGUMENT"] = "",
                ["txtEmployeeName"] = name, ["txtEmployeeCode"] = code });
        }
        site.Get(Picker);
        var page = Go("", "OL00");
        Assert.Contains("ol001@example.com", page);
        Assert.Contains("ol002@example.com", page);
        Assert.DoesNotContain("ol003@example.com", page);   // another company's
        page = Go("Lena", "");
        Assert.Contains("e1003@localhost", page);
        Assert.DoesNotContain("ol001@example.com", page);
        // A code that matches nobody gives the picker's no-records text.
        Assert.Contains("There is no records", Go("", "ZZ9"));
    }

    [PageFact("Reports/TA_UI_Report_AuditTrail.aspx")]
    public void R15_Audit_trail_report_shows_the_log_of_the_period_and_operation()
    {
        // Clears the test's earlier rows so a rerun keeps the count checked below at three. The
        // rows sit 10, 9 and 40 days back, so the 15-day window takes the first two only.
        Db.Execute("DELETE FROM TA_Tbl_AuditTrail_Log WHERE TableName = 'RC_Tbl_Test'");
        Db.Execute("INSERT INTO TA_Tbl_AuditTrail_Log (TableName, FieldName, Action, OldValue, NewValue, LoggedDate) VALUES " +
            "('RC_Tbl_Test', 'Name', 'I', NULL, 'rc-inserted', now() - interval '10 days'), ('RC_Tbl_Test', 'Name', 'U', 'rc-inserted', 'rc-updated', now() - interval '9 days'), " +
            "('RC_Tbl_Test', 'Name', 'D', 'rc-old', NULL, now() - interval '40 days')");
        using var site = SignIn();
        const string Audit = "Reports/TA_UI_Report_AuditTrail.aspx";
        var viewer = OpenViewer(site, Run(site, Audit, "btn_View", new() { ["txtFromDate"] = Day(15), ["txtToDate"] = Day(0), ["ddlOperation"] = "All" }));
        Assert.Contains("AuditTrail", viewer);
        Assert.Contains("rc-inserted", viewer);
        Assert.Contains("rc-updated", viewer);
        Assert.DoesNotContain("rc-old", viewer);

        viewer = OpenViewer(site, Run(site, Audit, "btn_View", new() { ["txtFromDate"] = Day(15), ["txtToDate"] = Day(0), ["ddlOperation"] = "I" }));
        Assert.Contains("rc-inserted", viewer);
        Assert.DoesNotContain("rc-updated", viewer);
        // Running the reports leaves the log as inserted: still exactly three rows.
        Assert.Equal(3L, Db.Scalar("SELECT count(*) FROM TA_Tbl_AuditTrail_Log WHERE TableName = 'RC_Tbl_Test'"));

        // An empty from date gives the page's message instead of a viewer.
        var page = Run(site, Audit, "btn_View", new() { ["txtFromDate"] = "", ["txtToDate"] = Day(0) });
        Assert.Contains("Please select From Date", page);
        Assert.DoesNotContain("window.open", page);

        // The organisation report opens the level tree: companies with their units under them.
        Run(site, "Reports/TA_UI_Report_OrgSettings.aspx", "btn_View", new());
        // The organisation report answers by moving to Report_OrgSettings.aspx rather than opening
        // a viewer.
        Assert.EndsWith("/Reports/Report_OrgSettings.aspx", site.Url);
        // (.|\n)* spans line breaks, which a plain dot does not match, so the unit may follow its
        // company on a later line.
        Assert.Matches("Acme Industries(.|\\n)*Finance", site.Text);
        // R01: the week/month date helper gives this month's first day and today ($-separated).
        var today = DateTime.Today;
        // The reply is trimmed before matching because the pattern is anchored at both ends.
        Assert.Matches(@"^\d\d/\d\d/\d{4}\$\d\d/\d\d/\d{4}$", site.Get("Reports/GetWeekMonthDate.aspx?Type=3").Trim());
        Assert.Contains(today.Year.ToString(), site.Text);
    }

    [PageFact("Reports/TA_UI_Report_DocumentExpiry.aspx")]
    public void R13_Document_expiry_and_employee_grid_reports_show_the_employees_of_their_filters()
    {
        using var site = SignIn();
        site.Get("Landing.aspx");
        const string Expiry = "Reports/TA_UI_Report_DocumentExpiry.aspx";
        // The first window holds only the passport entry; widening it to the year's end also
        // brings in the visa entry, whose expiry the database query confirms.
        var viewer = OpenViewer(site, Run(site, Expiry, "btn_View", new() { ["txtEmployeeId"] = "RC0", ["txtFromDate"] = "05/01/2025", ["txtToDate"] = "05/31/2025" }));
        Assert.Contains("DocumentExpiry", viewer);
        Assert.Contains("P-RC01", viewer);
        Assert.DoesNotContain("V-RC02", viewer);
        viewer = OpenViewer(site, Run(site, Expiry, "btn_View", new() { ["txtEmployeeId"] = "RC0", ["txtFromDate"] = "05/01/2025", ["txtToDate"] = "12/31/2025" }));
        Assert.Contains("P-RC01", viewer);
        Assert.Contains("V-RC02", viewer);
        Assert.Equal("2025-07-20", Db.Scalar("SELECT Visa_expirydate::text FROM TA_Tbl_Employee WHERE Employee_Code_Id = 'RC02'"));

        // Employee history: the transfers of the period.
        Db.Execute("DELETE FROM TA_Tbl_EmployeeTransfer WHERE Employee_Code = 'RC01'");
        // Inserts one transfer for RC01, taking its employee id from the employee table, dated
        // inside the first history window and outside the second.
        Db.Execute("INSERT INTO TA_Tbl_EmployeeTransfer (Employeeid, Employee_Code, OrganizationLevels, NwOrganizationLevels, NwDsgton, NwLevelID, EmployeeTrans_fr_Date) " +
            "SELECT Employee_Id, 'RC01', 'Acme Industries/Finance', 'Acme Industries/Production', 'RC Lead', 103, DATE '2025-03-01' FROM TA_Tbl_Employee WHERE Employee_Code_Id = 'RC01'");
        const string History = "Reports/TA_UI_Report_EmployeeHistory.aspx";
        viewer = OpenViewer(site, Run(site, History, "btn_View", new() { ["txtEmployeeId"] = "RC01", ["txtFromDate"] = "01/01/2025", ["txtToDate"] = Day(0) }));
        Assert.Contains("Acme Industries/Production", viewer);
        Assert.Contains("RC Lead", viewer);
        viewer = OpenViewer(site, Run(site, History, "btn_View", new() { ["txtEmployeeId"] = "RC01", ["txtFromDate"] = "01/01/2024", ["txtToDate"] = "12/31/2024" }));
        Assert.DoesNotContain("RC Lead", viewer);
        // With no transfer in the period the viewer still loads, and its page holds a
        // window.close() call.
        Assert.Contains("window.close()", viewer);

        const string Grid = "Reports/TA_UI_XGReportEmployeeDetail.aspx";
        // This grid report renders its rows in the page itself, so the result is read without a
        // viewer.
        var page = Run(site, Grid, "btn_View", new() { ["txtEmployeeId"] = "RC0", ["ddlGender"] = "Male", ["ddlStatus"] = "All", ["txtFromDate"] = "01/01/2020", ["txtToDate"] = Day(0) });
        Assert.Contains("Rami Cole", page);
        Assert.DoesNotContain("Rhea Castro", page);
        // A from date three days ahead gives the alert and no rows.
        page = Run(site, Grid, "btn_View", new() { ["txtEmployeeId"] = "RC0", ["txtFromDate"] = Day(-3), ["txtToDate"] = Day(0) });
        Assert.Contains("alert('Please select valid From date')", page);
        Assert.DoesNotContain("Rami Cole", page);
    }

    [PageFact("Reports/TA_UI_Report_TimeSheet.aspx")]
    public void R15_Timesheet_report_shows_the_hours_of_the_period_and_status_with_totals()
    {
        // Deletes the RC employees' earlier entries so the four rows inserted next are the only
        // ones; each row gives its hours as text and as minutes, such as 2:30 and 150.
        Db.Execute("DELETE FROM TA_Tbl_TimeSheetEntry WHERE Employee_Id IN (SELECT Employee_Id FROM TA_Tbl_Employee WHERE Employee_Code_Id LIKE 'RC0_')");
        // The cross join with the values list is narrowed by employee code and project 4901, so
        // each values row becomes one entry.
        Db.Execute("INSERT INTO TA_Tbl_TimeSheetEntry (Employee_Id, EntryDate, Project_Id, TaskID, TaskDescription, SpentHours, SpentMinutes, Status) " +
            "SELECT e.Employee_Id, v.d::date, p.Project_Id, 1, v.descr, v.h, v.m, v.st FROM TA_Tbl_Employee e, TA_Tbl_Project p, " +
            "(VALUES ('RC01', '2025-04-02', 'rc pour deck', '2:30', 150, 'Approved'), ('RC01', '2025-04-03', 'rc cure deck', '1:45', 105, 'Pending'), " +
            "('RC02', '2025-04-02', 'rc weld rail', '4:00', 240, 'Approved'), ('RC02', '2025-05-20', 'rc paint rail', '3:00', 180, 'Approved')) v(c, d, descr, h, m, st) " +
            "WHERE e.Employee_Code_Id = v.c AND p.Project_Id = 4901");
        using var site = SignIn();
        const string Sheet = "Reports/TA_UI_Report_TimeSheet.aspx";
        var viewer = OpenViewer(site, Run(site, Sheet, "btn_View", new() { ["txtEmployeeId"] = "RC0", ["txtFromDate"] = "04/01/2025", ["txtToDate"] = "04/30/2025" }));
        Assert.Contains("rc pour deck", viewer);
        Assert.Contains("rc weld rail", viewer);
        Assert.DoesNotContain("rc paint rail", viewer);
        // RC01's two April entries total 150 + 105 = 255 minutes, shown as 4:15.
        Assert.Contains("<td>4:15</td>", viewer);
        Assert.Contains("GEO Survey", viewer);

        // Status 3 drops the rc cure deck entry and keeps rc paint rail; RC02's two entries over
        // both months total 240 + 180 = 420 minutes, shown as 7:00.
        viewer = OpenViewer(site, Run(site, Sheet, "btn_View", new() { ["txtEmployeeId"] = "RC0", ["ddlManualEntryStatus"] = "3", ["txtFromDate"] = "04/01/2025", ["txtToDate"] = "05/31/2025" }));
        Assert.DoesNotContain("rc cure deck", viewer);
        Assert.Contains("rc paint rail", viewer);
        Assert.Contains("<td>7:00</td>", viewer);
        // The reports only read the entries: all four inserted rows are still there.
        Assert.Equal(4L, Db.Scalar("SELECT count(*) FROM TA_Tbl_TimeSheetEntry WHERE TaskDescription LIKE 'rc %'"));

        // An empty from date with a to date set gives the page's message and no viewer.
        var page = Run(site, Sheet, "btn_View", new() { ["txtEmployeeId"] = "RC0", ["txtFromDate"] = "", ["txtToDate"] = "04/30/2025" });
        Assert.Contains("Please select From Date", page);
        Assert.DoesNotContain("window.open", page);
    }
}
