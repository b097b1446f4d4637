using System.Text.RegularExpressions;
using Xunit;

namespace Web.Tests;

/// <summary>
/// The temporary weekday add page (O05), the audit-trail configuration (Y05),
/// the Oracle export (Y09) and the WhatsApp test of the company settings (O03). The temporary
/// weekday tests rely on the active year, so they run in the year setting's collection.
/// </summary>
[Collection("year setting")]
public class TemporaryWeekdayAuditAndOracleTests
{
    const string P = SystemSettingsTests.P;
    const string Org = "Organization%20Settings/";
    const string TempAdd = Org + "Organization_TemporaryWeekday.aspx";

    static SiteClient Admin() => SystemSettingsTests.SignIn("admin", "admin@123");

    /// <summary>Posts a link button (__doPostBack) of the page, opened afresh unless <paramref name="fresh"/> is false.</summary>
    static string Click(SiteClient site, string page, string button, Dictionary<string, string> fields = null, bool fresh = true)
    {
        if (fresh) site.Get(page);
        fields ??= new();
        if (site.Value("__PREVIOUSPAGE") is string previous)
            fields["__PREVIOUSPAGE"] = Uri.UnescapeDataString(previous);
        fields["__EVENTTARGET"] = P + button;
        fields["__EVENTARGUMENT"] = "";
        return site.PostBack(page, null, fields);
    }

    /// <summary>The name of the level tree's check box of an organisation entry, on the last page.</summary>
    static string LevelBox(string html, string level) =>
        Regex.Match(html, @"name=""([^""]*tvLevel_cs_[0-9_]+)"" type=""checkbox""[^>]*/><a[^>]*>" + level + "<").Groups[1].Value;

    /// <summary>Ticks Production, loads the shifts for the closing time, ticks the shift given and saves.</summary>
    static string AddTempWeekday(SiteClient site, string date, string closing, string shift, string reason, bool level = true, string to = null)
    {
        site.Get(TempAdd);
        var fields = new Dictionary<string, string> { [P + "txtWeekFromDate"] = date, [P + "txtWeekToDate"] = to ?? date, [P + "txt_closingtime"] = closing, [P + "txt_Reason"] = reason };
        if (level) fields[LevelBox(site.Text, "Production")] = "on";
        Click(site, TempAdd, "btnLoadShift", new(fields), fresh: false);
        var box = Regex.Match(site.Text, @"name=""([^""]*cklstShift\$\d+)"" /><label[^>]*>" + shift + "<");
        if (box.Success) fields[box.Groups[1].Value] = "on";
        return Click(site, TempAdd, "btn_Save", fields, fresh: false);
    }

    static long TempWeekdays(string date, string reason) => (long)Db.Scalar(
        "SELECT count(*) FROM TA_Tbl_TemporaryWeekday t JOIN TA_Tbl_TemporaryWeekday_Levels l USING (TempWeekday_Id) " +
        "WHERE t.TempWeekDate = $1::date AND l.LevelId = 103 AND t.Reason = $2 AND t.IsDeleted = 0", date, reason);

    /// <summary>
    /// Runs a temporary weekday test with a day shift and one past midnight in company 101 (Acme
    /// Industries, whose department Production the tests use), removed afterwards: other pages list
    /// the company's shifts.
    /// </summary>
    static void WithShifts(Action test)
    {
        Db.Execute("INSERT INTO TA_Tbl_Shift (Level_Id, Shift_Name, Shift_ShortName, Shift_StartTime, Shift_EndTime, Shift_TotalWorkingHours, CreatedBy) VALUES " +
            "(101, 'I4 Day', 'I4D', '08:00 AM', '05:00 PM', '09:00', 'test'), (101, 'I4 Night', 'I4N', '09:00 PM', '05:00 AM', '08:00', 'test')");
        try { test(); }
        finally { Db.Execute("DELETE FROM TA_Tbl_Shift WHERE Shift_ShortName IN ('I4D', 'I4N')"); }
    }

    [PageFact("Organization Settings/Organization_TemporaryWeekday.aspx")]
    public void O05_temporary_weekdays_are_added_with_the_shifts_of_the_closing_time() => WithShifts(() =>
    {
        int y = DateTime.Today.Year;
        Db.Execute("DELETE FROM TA_Tbl_TemporaryWeekday t USING TA_Tbl_TemporaryWeekday_Levels l WHERE l.TempWeekday_Id = t.TempWeekday_Id AND l.LevelId = 103");
        using var site = Admin();
        // The list's Add button leads to the add page.
        Click(site, Org + "Organization_Tempweekdaylist.aspx", "btn_add");
        Assert.Equal("/Organization Settings/Organization_TemporaryWeekday.aspx", Uri.UnescapeDataString(site.Url));

        // A day closing at 04:00 PM offers the day shift only; one closing at 02:00 AM the night shift.
        site.Get(TempAdd);
        Click(site, TempAdd, "btnLoadShift", new() { [LevelBox(site.Text, "Production")] = "on", [P + "txt_closingtime"] = "04:00 PM" }, fresh: false);
        Assert.Contains(">I4D<", site.Text);
        Assert.DoesNotContain(">I4N<", site.Text);
        Assert.Contains("location.replace('Organization_Tempweekdaylist.aspx?')", AddTempWeekday(site, $"10/05/{y}", "04:00 PM", "I4D", "Stock take"));
        Assert.Contains("location.replace('Organization_Tempweekdaylist.aspx?')", AddTempWeekday(site, $"10/06/{y}", "02:00 AM", "I4N", "Night audit"));
        Assert.Equal("04:00 PM I4D", Db.Scalar("SELECT t.ClosingTime || ' ' || s.Shift_ShortName FROM TA_Tbl_TemporaryWeekday t JOIN TA_Tbl_TemporaryWeekday_Shifts ts USING (TempWeekday_Id) JOIN TA_Tbl_Shift s ON s.Shift_Id = ts.ShiftId WHERE t.Reason = 'Stock take'"));
        Assert.Equal("02:00 AM I4N", Db.Scalar("SELECT t.ClosingTime || ' ' || s.Shift_ShortName FROM TA_Tbl_TemporaryWeekday t JOIN TA_Tbl_TemporaryWeekday_Shifts ts USING (TempWeekday_Id) JOIN TA_Tbl_Shift s ON s.Shift_Id = ts.ShiftId WHERE t.Reason = 'Night audit'"));
        var list = site.Get(Org + "Organization_Tempweekdaylist.aspx");
        Assert.Contains($">10/05/{y}<", list);
        Assert.Contains("Night audit", list);

        // A span of days keeps its to-date; one that ends before it starts is refused.
        Assert.Contains("location.replace", AddTempWeekday(site, $"10/17/{y}", "04:00 PM", "I4D", "Two days", to: $"10/18/{y}"));
        Assert.Equal($"{y}-10-17 {y}-10-18", Db.Scalar("SELECT TempWeekDate || ' ' || TempWeekToDate FROM TA_Tbl_TemporaryWeekday WHERE Reason = 'Two days'"));
        Assert.DoesNotContain("location.replace", AddTempWeekday(site, $"10/21/{y}", "04:00 PM", "I4D", "Backwards", to: $"10/20/{y}"));
        Assert.Equal(0L, TempWeekdays($"10/21/{y}", "Backwards"));

        // No organisation entry ticked: refused with the page's message.
        AddTempWeekday(site, $"10/07/{y}", "04:00 PM", "I4D", "No level", level: false);
        Assert.Equal("Organization details cannot be empty", AlertTexts(site.Text));
        Assert.Equal(0L, TempWeekdays($"10/07/{y}", "No level"));
    });

    [PageFact("Organization Settings/Organization_TemporaryWeekday.aspx")]
    public void A_temporary_weekday_may_not_clash_with_another_or_a_holiday_or_leave_the_year() => WithShifts(() =>
    {
        int y = DateTime.Today.Year;
        Db.Execute("DELETE FROM TA_Tbl_TemporaryWeekday t USING TA_Tbl_TemporaryWeekday_Levels l WHERE l.TempWeekday_Id = t.TempWeekday_Id AND l.LevelId = 103");
        using var site = Admin();
        Assert.Contains("location.replace", AddTempWeekday(site, $"11/02/{y}", "04:00 PM", "I4D", "First"));
        // The same day for the same entry again.
        Assert.DoesNotContain("location.replace", AddTempWeekday(site, $"11/02/{y}", "04:00 PM", "I4D", "Second"));
        Assert.Equal(0L, TempWeekdays($"11/02/{y}", "Second"));
        // A holiday of the entry on the day.
        int holiday = (int)Db.Scalar("INSERT INTO TA_Tbl_Holiday (Holiday_Type, Holiday_FromDate, Holiday_ToDate, Holiday_Description) VALUES ('G', $1::date, $1::date, 'I4 holiday') RETURNING Holiday_Id", $"{y}-11-03");
        Db.Execute("INSERT INTO TA_Tbl_Holiday_Levels (Holiday_Id, LevelId) VALUES ($1, 103)", holiday);
        Assert.DoesNotContain("location.replace", AddTempWeekday(site, $"11/03/{y}", "04:00 PM", "I4D", "On holiday"));
        Assert.Equal(0L, TempWeekdays($"11/03/{y}", "On holiday"));
        Db.Execute("DELETE FROM TA_Tbl_Holiday WHERE Holiday_Id = $1", holiday);
        // A day outside the active year.
        Assert.DoesNotContain("location.replace", AddTempWeekday(site, $"11/04/{y + 5}", "04:00 PM", "I4D", "Far"));
        Assert.Equal(0L, TempWeekdays($"{y + 5}-11-04", "Far"));
        // A deleted record no longer clashes.
        Db.Execute("UPDATE TA_Tbl_TemporaryWeekday SET IsDeleted = 1 WHERE Reason = 'First'");
        Assert.Contains("location.replace", AddTempWeekday(site, $"11/02/{y}", "04:00 PM", "I4D", "Second"));
    });

    const string Audit = SystemSettingsTests.Sys + "System_AuditTrail.aspx";

    /// <summary>The name prefix ("...$ctlNN$") of the grid row holding the cell text given, on the last page.</summary>
    static string Row(string html, string cell) =>
        Regex.Match(html, $@"(?s)name=""([^""]*\$ctl\d+\$)\w+""(?:(?!<tr).)*?<td>{cell}</td>").Groups[1].Value;

    static object AuditLog(string table) => Db.Scalar(
        "SELECT string_agg(Action || ':' || FieldName || ':' || coalesce(OldValue, '-') || '>' || coalesce(NewValue, '-'), ' ' ORDER BY position(Action in 'IUD'), FieldName) FROM TA_Tbl_AuditTrail_Log WHERE TableName = $1", table);

    [PageFact("System Settings/System_AuditTrail.aspx")]
    public void Y05_the_ticked_tables_and_fields_are_audited()
    {
        Db.Execute("DELETE FROM TA_Tbl_AuditTrail_Tables; DROP TRIGGER IF EXISTS ta_audittrail ON i4_prices; DROP TRIGGER IF EXISTS ta_audittrail ON i4_notes; " +
            "DELETE FROM TA_Tbl_AuditTrail_Log WHERE TableName LIKE 'i4_%'");
        using var site = Admin();
        // First configuration: the price table ticked (all its fields on every event), the notes not.
        site.Get(Audit);
        Click(site, Audit, "btnSave", new() { [Row(site.Text, "I4 price page") + "chkListTable"] = "on" }, fresh: false);
        Assert.Equal("Audit Trail has been configured", AlertTexts(site.Text));
        Assert.Equal("Code:111 Price:111 Note:000", Db.Scalar("SELECT string_agg(f.FieldName || ':' || f.InsertBit::int || f.UpdateBit::int || f.DeleteBit::int, ' ' ORDER BY t.TableID, f.FieldName) " +
            "FROM TA_Tbl_AuditTrail_Fields f JOIN TA_Tbl_AuditTrail_Tables t USING (TableID) WHERE t.TableName LIKE 'I4%'"));
        Db.Execute("INSERT INTO I4_Prices (Code, Price) VALUES ('A1', 9.5); UPDATE I4_Prices SET Price = 10 WHERE Code = 'A1'; DELETE FROM I4_Prices WHERE Code = 'A1'; INSERT INTO I4_Notes (Note) VALUES ('n1')");
        Assert.Equal("I:code:->A1 I:price:->9.50 U:price:9.50>10.00 D:code:A1>- D:price:10.00>-", AuditLog("i4_prices"));
        Assert.Null(AuditLog("i4_notes"));

        // The saved configuration comes back for editing: the note field now audited on insert only.
        site.Get(Audit);
        Assert.Contains("<td>I4_Notes</td>", site.Text);
        var note = Row(site.Text, "Note");
        Click(site, Audit, "btnSave", new() { [note + "ChkTabletruefalse"] = "on", [note + "chkListInsertFields"] = "on" }, fresh: false);
        Assert.StartsWith("Audit Trail has been configured", AlertTexts(site.Text));
        Db.Execute("INSERT INTO I4_Notes (Note) VALUES ('n2'); UPDATE I4_Notes SET Note = 'n3' WHERE Note = 'n2'");
        Assert.Equal("I:note:->n2", AuditLog("i4_notes"));
    }

    [PageFact("System Settings/System_AuditTrail.aspx")]
    public void Y05_a_field_ticked_beside_unticked_ones_keeps_its_table_audited()
    {
        Db.Execute("DELETE FROM TA_Tbl_AuditTrail_Tables; DROP TRIGGER IF EXISTS ta_audittrail ON i4_prices; DROP TRIGGER IF EXISTS ta_audittrail ON i4_notes");
        using var site = Admin();
        site.Get(Audit);
        Click(site, Audit, Row(site.Text, "I4 price page")[P.Length..] + "btnLink", fresh: false);
        var code = Row(site.Text, "Item code");
        Click(site, Audit, code[P.Length..] + "chkListInsertField", new() { [code + "chkListInsertField"] = "on" }, fresh: false);
        Click(site, Audit, "btnSave", fresh: false);
        Assert.Equal("Code:100 Price:000", Db.Scalar("SELECT string_agg(f.FieldName || ':' || f.InsertBit::int || f.UpdateBit::int || f.DeleteBit::int, ' ' ORDER BY f.FieldName) " +
            "FROM TA_Tbl_AuditTrail_Fields f JOIN TA_Tbl_AuditTrail_Tables t USING (TableID) WHERE t.TableName = 'I4_Prices'"));
    }

    const string OrclExport = SystemSettingsTests.Sys + "ExportDataForORCL.aspx";

    /// <summary>Exports Beta Trading's closed October (9401) with the option, data type and fields given, as CSV without FTP.</summary>
    static string ExportLeave(SiteClient site, string option, string dataType, string fields)
    {
        site.Get(OrclExport);
        Click(site, OrclExport, "ddlCompany", new() { [P + "ddlCompany"] = "104" }, fresh: false);
        return site.PostBack(OrclExport, P + "btn_Export", new Dictionary<string, string>
        {
            [P + "ddlCompany"] = "104", [P + "ddlDuration"] = "9401", [P + "rbOption"] = option, [P + "rblMonthDateWise"] = dataType,
            [P + "hdn_SelectedFieldNames"] = fields, [P + "ExportTo"] = "rbExportToCSV", [P + "FTP"] = "rbFTPNo",
        });
    }

    static string[] Lines(string csv) => csv.Split('\n', StringSplitOptions.RemoveEmptyEntries).Select(l => l.Trim()).ToArray();

    [PageFact("System Settings/ExportDataForORCL.aspx")]
    public void Y09_the_leave_of_a_closed_month_is_exported_per_application_or_per_employee()
    {
        Db.Execute("UPDATE TA_Tbl_LeaveApplication SET IsFTPUploaded = 0");
        using var site = Admin();
        site.Get(OrclExport);
        Click(site, OrclExport, "ddlCompany", new() { [P + "ddlCompany"] = "104" }, fresh: false);
        Assert.Contains(">October 2026 (10/01/2026 - 10/31/2026)<", site.Text);

        // Per application: the two of October (one reaching into November), not September's.
        var daily = Lines(ExportLeave(site, "Leave", "DailyData", ""));
        Assert.Equal(new[] { "Employee_Code_Id , Leave_FromDate , Leave_Todate , LeaveType , NoOfDays , TransactionType",
            "OL003,10/06/2026,10/07/2026,I4 Casual,2.0,New", "OL003,10/31/2026,11/01/2026,I4 Casual,1.0,New" }, daily);
        // Per employee, with the fields chosen.
        Assert.Equal(new[] { "NoOfDays , Employee_Code_Id", "3.0,OL003" }, Lines(ExportLeave(site, "Leave", "Summarized", "NoOfDays,Employee_Code_Id")));
        // Applications already uploaded by FTP are marked so.
        Db.Execute("UPDATE TA_Tbl_LeaveApplication SET IsFTPUploaded = 1 WHERE Leave_FromDate = '2026-10-31'");
        Assert.Equal("OL003,10/31/2026,11/01/2026,I4 Casual,1.0,Uploaded", Lines(ExportLeave(site, "Leave", "DailyData", ""))[2]);

        // The field names of the leave export, for renaming, in their window.
        Assert.Contains(">Leave_Todate<", site.Get(SystemSettingsTests.Sys + "ExportData_FieldNameForORCL.aspx?Option=Leave&DailyOrSummarizedData=DailyData"));

        // The payroll option without chosen fields is refused.
        ExportLeave(site, "All", "Summarized", "");
        Assert.Equal("Select fields from the field list", AlertTexts(site.Text));
    }

    [PageFact("System Settings/ExportData_FieldNameForORCL.aspx")]
    public void Y09_the_field_names_window_of_an_expired_session_only_reloads_its_opener()
    {
        using var site = new SiteClient();
        var html = site.Get(SystemSettingsTests.Sys + "ExportData_FieldNameForORCL.aspx?Option=Leave&DailyOrSummarizedData=DailyData");
        Assert.Equal(System.Net.HttpStatusCode.OK, site.Status);
        Assert.EndsWith("window.close();</script>", html.Trim());
    }

    [PageFact("Transactions/TA_UI_Transactions_Attendance_OracleExport.aspx")]
    public void Y09_the_attendance_of_a_day_is_viewed_for_the_oracle_export()
    {
        using var site = Admin();
        const string page = "Transactions/TA_UI_Transactions_Attendance_OracleExport.aspx";
        site.Get(page);
        var html = site.PostBack(page, P + "btn_View", new Dictionary<string, string> { [P + "txtFromDate"] = "10/14/2026" });
        Assert.Matches("<td>OL003</td><td>Lena Logistics</td><td>10/14/2026</td><td>NOS</td><td>08:58</td><td>17:31</td>", html);
        Assert.Contains("btnExportToOracle", html);
    }

    /// <summary>The messages the Twilio stand-in was sent (its own listing, plain HTTP).</summary>
    static string TwilioMessages()
    {
        using var http = new HttpClient();
        return http.GetStringAsync("http://127.0.0.1:8096/messages").Result;
    }

    [PageFact("Organization Settings/Organization_ShiftSetting.aspx")]
    public void O03_the_whatsapp_test_message_goes_through_twilio_and_saves_the_account()
    {
        const string settings = Org + "Organization_ShiftSetting.aspx", sid = "AC0123456789abcdef0123456789abcdef";
        using var site = Admin();
        foreach (var number in new[] { "+15550001111", "+15550002222" })
        {
            Click(site, settings, "btn_WhatsAppIntegration", new() { [P + "txt_WhatAPPSID"] = sid, [P + "txt_WhatsAPPAuthNumber"] = "i4-token", [P + "txt_WhatsAppNumber"] = number });
            Assert.Contains("location.replace('Organization_shiftSetting.aspx')", site.Text);
            Assert.Equal(number, Db.Scalar("SELECT WhatsApp_SenderNumber FROM TA_Tbl_APIConfiguration WHERE WhatsAPP_SID = $1", sid));
        }
        var sent = TwilioMessages();
        Assert.Contains("\"to\": \"whatsapp:+15550001111\", \"from\": \"whatsapp:+14155238886\", \"body\": \"Hii WhatsApp\"", sent);
        Assert.Contains("\"to\": \"whatsapp:+15550002222\"", sent);
        Assert.Contains("\"account_sid\": \"" + sid + "\"", sent);

        // Without a number Twilio refuses the message, and the account is not saved.
        Click(site, settings, "btn_WhatsAppIntegration", new() { [P + "txt_WhatAPPSID"] = "AC0000", [P + "txt_WhatsAPPAuthNumber"] = "x", [P + "txt_WhatsAppNumber"] = "" });
        Assert.Contains("A &#39;To&#39; and a &#39;From&#39; phone number are required.", site.Text);
        Assert.Equal("+15550002222", Db.Scalar("SELECT WhatsApp_SenderNumber FROM TA_Tbl_APIConfiguration"));
    }

    /// <summary>A value of the "Oracle" database the synchronisation writes to (orcl_i4, Data/54_weekday_audit_oracle.sql).</summary>
    static object Oracle(string sql)
    {
        using var conn = new Npgsql.NpgsqlConnection(Db.ConnectionString.Replace("Database=timecheck", "Database=orcl_i4"));
        conn.Open();
        using var command = new Npgsql.NpgsqlCommand(sql, conn);
        return command.ExecuteScalar();
    }

    [PageFact("Reports/TA_UI_DetailedAttendanceSync.aspx")]
    public void Y09_a_months_attendance_is_synchronised_into_the_oracle_database()
    {
        const string page = "Reports/TA_UI_DetailedAttendanceSync.aspx";
        Db.Execute("DELETE FROM TA_Tbl_OracleDbDetails; INSERT INTO TA_Tbl_OracleDbDetails VALUES ('127.0.0.1', '55432', 'orcl_i4', 'postgres', 'postgres')");
        try
        {
            using var site = Admin();
            var month = new Dictionary<string, string> { [P + "ddlMonth"] = "10", [P + "ddlYear"] = "2026", [P + "txtEmployeeId"] = "OL003" };
            // A month without a closure has nothing to send.
            site.Get(page);
            Click(site, page, "btn_View", new(month) { [P + "ddlMonth"] = "9" }, fresh: false);
            Assert.DoesNotContain("btn_Export", site.Text);

            for (int run = 0; run < 2; run++)
            {
                site.Get(page);
                Click(site, page, "btn_View", new(month), fresh: false);
                Assert.Contains("<td>OL003</td><td>Lena Logistics</td><td>20.0</td><td>1.0</td><td>8.0</td>", site.Text);
                Click(site, page, "btn_Export", new(month), fresh: false);
                Assert.Equal("Sync. to Oracle has been completed successfully", AlertTexts(site.Text));
            }
            // Sent twice, the month is there once: OL003's figures, the leave days within October
            // (two, and one of an application running into November) and the year chosen.
            Assert.Equal(1L, Oracle("SELECT count(*) FROM ATTENDANCEDETAILS WHERE MONTH = 'October' AND YEAR = '2026'"));
            Assert.Equal("OL003|Lena Logistics|20.0|1.0|8.0|2|03:15|31.0|31|October|3|2026", Oracle(
                "SELECT concat_ws('|', EMPLOYEEID, EMPLOYEENAME, PRESENT, ABSENT, WEEKLYOFF, TOTALLATEDAYS, NORMOTHRS, PAYDAYS, TOTALDAYS, MONTH, LEAVE1, YEAR) FROM ATTENDANCEDETAILS"));
        }
        finally
        {
            Db.Execute("DELETE FROM TA_Tbl_OracleDbDetails");
        }
    }

    [PageFact("Reports/TA_UI_DetailedAttendanceSync.aspx")]
    public void Y09_the_month_is_sent_under_the_year_it_was_viewed_for()
    {
        Db.Execute("DELETE FROM TA_Tbl_OracleDbDetails; INSERT INTO TA_Tbl_OracleDbDetails VALUES ('127.0.0.1', '55432', 'orcl_i4', 'postgres', 'postgres')");
        using var site = Admin();
        var october = new Dictionary<string, string> { [P + "ddlMonth"] = "10", [P + "ddlYear"] = "2026", [P + "txtEmployeeId"] = "OL003" };
        Click(site, "Reports/TA_UI_DetailedAttendanceSync.aspx", "btn_View", october);
        // The year list is changed before Export, which does not clear the viewed month.
        Click(site, "Reports/TA_UI_DetailedAttendanceSync.aspx", "btn_Export", new(october) { [P + "ddlYear"] = "2025" }, fresh: false);
        Db.Execute("DELETE FROM TA_Tbl_OracleDbDetails");
        Assert.Equal("Sync. to Oracle has been completed successfully", AlertTexts(site.Text));
        Assert.Equal(1L, Oracle("SELECT count(*) FROM ATTENDANCEDETAILS WHERE MONTH = 'October' AND YEAR = '2026'"));
        Assert.Equal(0L, Oracle("SELECT count(*) FROM ATTENDANCEDETAILS WHERE YEAR = '2025'"));
    }
}
