/*
 * End-to-end tests that drive the ASP.NET Web Forms master pages over HTTP as a signed-in user,
 * then check both the returned page text and the rows the pages wrote. Each test loads a page
 * before posting its form, either by naming the pressed button or by setting __EVENTTARGET for
 * link buttons, and then reads back with SQL through the query helpers. SignIn, AddTerminal and
 * Post wrap these steps. GridLink pulls postback targets out of rendered grids. The database is
 * shared across tests, so some tests seed rows themselves and a few delete what they made in a
 * finally block.
 */
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace Web.Tests;

/// <summary>
/// Devices (M17 terminals, M19 sync with the iris terminals through stubs/devices). Pages and
/// rights from Data/43_devices_policy_alerts.sql; admin is SuperAdmin, E1002 an Admin.
/// </summary>
public class TerminalAndPolicyMastersTests
{
    /// <summary>
    /// Terminal list page, used as the PageFact argument and as the page for listing and permanent
    /// deletes.
    /// </summary>
    const string Terminals = "Masters/TA_UI_Master_Terminal.aspx";

    /// <summary>
    /// The defaults sign in as the SuperAdmin, and the Admin test passes other credentials. The
    /// login page is loaded before its form is posted, the same load-then-post order the tests
    /// follow for every page, and the returned client carries the signed-in session into later
    /// requests.
    /// </summary>
    static SiteClient SignIn(string user = "admin", string password = "admin@123")
    {
        var site = new SiteClient();
        site.Get("Index.aspx");
        site.PostBack("Index.aspx", "btn_Enter", new Dictionary<string, string> { ["txt_UserName"] = user, ["txt_Password"] = password });
        return site;
    }

    /// <summary>
    /// Finds a raw data format's id by its Raw_Data_Format text, so the tests post the real
    /// dropdown value instead of a fixed number. The name goes in as parameter $1 rather than being
    /// spliced into the SQL.
    /// </summary>
    static int FormatId(string name) => Convert.ToInt32(Db.Scalar("SELECT TerminalDatatype_ID FROM TA_Tbl_TerminalDatatype WHERE Raw_Data_Format = $1", name));

    /// <summary>
    /// Finds the generated id of a terminal by its name, because the add form never reports the id
    /// it assigned.
    /// </summary>
    static int TerminalId(string name) => Convert.ToInt32(Db.Scalar("SELECT Terminal_Id FROM TA_Tbl_Terminal WHERE Terminal_Name = $1", name));

    /// <summary>
    /// Fills the add form (reader id, name, a description built as name plus " door", and the
    /// format dropdown value) and presses save. The outcome is not checked here, so a refused add
    /// shows up only in the caller's assertions on page text or row counts.
    /// </summary>
    static void AddTerminal(SiteClient site, string readerId, string name, string format)
    {
        site.Get("Masters/TA_UI_Master_TerminalAdd.aspx");
        site.PostBack("Masters/TA_UI_Master_TerminalAdd.aspx", "ctl00$BodyContentPH$btn_save", new Dictionary<string, string>
        {
            ["ctl00$BodyContentPH$txt_TerId"] = readerId, ["ctl00$BodyContentPH$txt_TerminalName"] = name,
            ["ctl00$BodyContentPH$txt_TerminalDescription"] = name + " door", ["ctl00$BodyContentPH$ddl_DataFormat"] = format,
        });
    }

    /// <summary>Posts a grid template's link button back (its __doPostBack target).</summary>

    [PageFact(Terminals)]
    public void M17_Terminals_are_added_listed_viewed_modified_deleted_and_restored()
    {
        // The TerminalNew page is expected to answer 200 and to point on to the terminal list.
        using var site = SignIn();
        site.Get("Masters/TA_UI_Master_TerminalNew.aspx");
        Assert.Equal(HttpStatusCode.OK, site.Status);
        Assert.Contains("TA_UI_Master_Terminal.aspx", site.Text);

        // Both terminals get the same format id, here the one named "Text 1".
        var text = FormatId("Text 1").ToString();
        AddTerminal(site, "R17A", "Gate 17A", text);
        AddTerminal(site, "R17B", "Gate 17B", text);
        // Only the last response is checked: a successful add answers with a location.replace
        // script that sends the browser back to the list.
        Assert.Contains("location.replace('TA_UI_Master_Terminal.aspx')", site.Text);
        site.Get(Terminals);
        Assert.Contains("Gate 17A", site.Text);
        Assert.Contains("Gate 17B", site.Text);

        // The view page is checked for the reader id and the format's name, which shows that the
        // format id was resolved back to its text.
        int a = TerminalId("Gate 17A");
        site.Get("Masters/TA_UI_Master_TerminalView.aspx?Terminal_Id=" + a);
        Assert.Contains("R17A", site.Text);
        Assert.Contains("Text 1", site.Text);

        var page = "Masters/TA_UI_Master_TerminalModify.aspx?Terminal_Id=" + a;
        site.Get(page);
        // The modify page arrives with the current name filled in. The post changes both name and
        // format, and the check joins the format table by terminal id, because the name has just
        // changed to "Gate 17C".
        Assert.Equal("Gate 17A", site.Value("ctl00$BodyContentPH$txt_TerminalName"));
        site.PostBack(page, "ctl00$BodyContentPH$btn_modify", new Dictionary<string, string>
        {
            ["ctl00$BodyContentPH$txt_TerminalName"] = "Gate 17C", ["ctl00$BodyContentPH$ddl_DataFormat"] = FormatId("Access 1").ToString(),
        });
        Assert.Equal("Access 1", Db.Scalar("SELECT d.Raw_Data_Format FROM TA_Tbl_Terminal t JOIN TA_Tbl_TerminalDatatype d USING (TerminalDatatype_ID) WHERE t.Terminal_Id = $1", a));

        page = "Masters/TA_UI_Master_TerminalView.aspx?Terminal_Id=" + a;
        site.Get(page);
        // Delete is a link button, so it is raised through __EVENTTARGET with no button name. The
        // asserted IsDeleted = true shows a soft delete: the row stays, which is what lets Restore
        // flip it back to false.
        site.PostBack(page, null, new Dictionary<string, string> { ["__EVENTTARGET"] = "btn_delete", ["__EVENTARGUMENT"] = "" });
        Assert.Equal(true, Db.Scalar("SELECT IsDeleted FROM TA_Tbl_Terminal WHERE Terminal_Id = $1", a));
        // The view page is loaded again before Restore, so the restore post is sent from the page
        // as it now stands.
        site.Get(page);
        site.PostBack(page, null, new Dictionary<string, string> { ["__EVENTTARGET"] = "btn_Restore", ["__EVENTARGUMENT"] = "" });
        Assert.Equal(false, Db.Scalar("SELECT IsDeleted FROM TA_Tbl_Terminal WHERE Terminal_Id = $1", a));

        site.Get(Terminals);
        // Permanent delete on the list takes the terminal id in the hidden hdnSelectRow field. The
        // row must be gone while the other terminal, Gate 17B, remains.
        site.PostBack(Terminals, "ctl00$BodyContentPH$btn_PermanentDelete", new Dictionary<string, string> { ["ctl00$BodyContentPH$hdnSelectRow"] = a.ToString() });
        Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM TA_Tbl_Terminal WHERE Terminal_Id = $1", a));
        Assert.Equal(1L, Db.Scalar("SELECT count(*) FROM TA_Tbl_Terminal WHERE Terminal_Name = 'Gate 17B'"));
    }

    [PageFact(Terminals)]
    public void M17_Add_without_format_or_with_a_used_reader_id_saves_nothing()
    {
        using var site = SignIn();
        // "-Select-" is posted as the dropdown value, as if no format was chosen, and the page
        // must answer with its message and save nothing.
        AddTerminal(site, "R17X", "Gate 17X", "-Select-");
        Assert.Contains("Please select the raw data format", site.Text);
        AddTerminal(site, "R17Y", "Gate 17Y", FormatId("Text 1").ToString());
        // "r17y" differs from the saved "R17Y" only in case. The final counts expect this add to
        // be refused too, so the test treats the reader-id check as case-insensitive.
        AddTerminal(site, "r17y", "Gate 17Z", FormatId("Text 1").ToString());
        Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM TA_Tbl_Terminal WHERE Terminal_Name IN ('Gate 17X', 'Gate 17Z')"));
        Assert.Equal(1L, Db.Scalar("SELECT count(*) FROM TA_Tbl_Terminal WHERE Terminal_Name = 'Gate 17Y'"));
    }

    [PageFact(Terminals)]
    public void M17_A_mapped_terminal_offers_no_delete_and_an_admin_sees_no_deleted_ones()
    {
        // Signs in as E1002, which the class summary gives as an Admin, so the list below is seen
        // through that role.
        using var site = SignIn("E1002", "emp@1002");
        AddTerminal(site, "R17M", "Gate 17M", FormatId("Text 1").ToString());
        AddTerminal(site, "R17N", "Gate 17N", FormatId("Text 1").ToString());
        int m = TerminalId("Gate 17M"), n = TerminalId("Gate 17N");
        // A TA_Tbl_ReaderMapping row for terminal m marks it as mapped. Terminal n is then
        // soft-deleted straight in the table rather than through the pages.
        Db.Execute("INSERT INTO TA_Tbl_ReaderMapping (Terminal_Id) VALUES ($1)", m);
        Db.Execute("UPDATE TA_Tbl_Terminal SET IsDeleted = true WHERE Terminal_Id = $1", n);
        site.Get("Masters/TA_UI_Master_TerminalView.aspx?Terminal_Id=" + m);
        Assert.Contains("R17M", site.Text);
        // Page markup writes the apostrophe as &#39;, so the absence of this text means the view
        // renders no postback link for btn_delete on a mapped terminal.
        Assert.DoesNotContain("__doPostBack(&#39;btn_delete", site.Text);
        site.Get(Terminals);
        Assert.Contains("Gate 17M", site.Text);
        // The soft-deleted terminal must not be listed for this Admin login, while the mapped one
        // still is.
        Assert.DoesNotContain("Gate 17N", site.Text);
    }

    /// <summary>
    /// Without a licence file the pages add and restore terminals unchecked; the licensed count
    /// check they would make refuses once the count is reached, and with none licensed.
    /// </summary>
    [Fact]
    public void M17_Licensed_terminal_count_check()
    {
        // Only live terminals are counted, and the count depends on whatever other tests have left
        // in the shared table. For example, with 4 live terminals the function is expected to
        // return 0 for arguments 0 and 4, and 1 for 5.
        var used = Convert.ToInt32(Db.Scalar("SELECT count(*) FROM TA_Tbl_Terminal WHERE NOT IsDeleted"));
        Assert.Equal(0, Db.Scalar("SELECT TA_SP_DVCheckTerminalCreation(0)"));
        Assert.Equal(0, Db.Scalar("SELECT TA_SP_DVCheckTerminalCreation($1)", used));
        Assert.Equal(1, Db.Scalar("SELECT TA_SP_DVCheckTerminalCreation($1)", used + 1));
    }

    [PageFact("Masters/TA_UI_Master_SyncEmployee_Device.aspx")]
    public void M19_Users_read_from_an_iris_terminal_are_added_as_employees()
    {
        // Client for the iris device stub. The DELETE clears its stored users first so runs start
        // from the same list, and Wait blocks until each call finishes so the list is set before
        // the page reads it.
        using var device = new HttpClient { BaseAddress = new Uri("http://127.0.0.1:8091/") };
        device.DeleteAsync("users").Wait();
        // One user per line, four tab-separated fields with the employee code last. The third user
        // carries E1001, which is already an employee, and the first two carry new codes.
        device.PostAsync("users", new StringContent("u-1\tNadia\tKarim\tIR901\nu-2\tPaul\tOkafor\tIR902\nu-3\tSven\tDahl\tE1001\n")).Wait();
        using var site = SignIn();
        // The terminal's name is the device address the page offers in ddl_TerminalId. ON CONFLICT
        // DO NOTHING lets a rerun pass over the row if it already exists.
        Db.Execute("INSERT INTO TA_Tbl_Terminal (Terminal_ReaderID, Terminal_Name, TerminalDatatype_ID) VALUES ('IR1', '127.0.0.1', 1) ON CONFLICT DO NOTHING");
        const string page = "Masters/TA_UI_Master_SyncEmployee_Device.aspx";
        site.Get(page);
        // The sync button is raised through __EVENTTARGET, with the dropdown set to that terminal
        // name.
        site.PostBack(page, null, new Dictionary<string, string>
        {
            ["__EVENTTARGET"] = "ctl00$BodyContentPH$btnsync", ["__EVENTARGUMENT"] = "", ["ctl00$BodyContentPH$ddl_TerminalId"] = "127.0.0.1",
        });
        Assert.Contains("Nadia Karim", site.Text);
        Assert.Contains("IR902", site.Text);
        // The existing employees' grid lists the users read that are employees already, not the new ones.
        var existing = Regex.Match(site.Text, "id=\"ctl00_BodyContentPH_gv_CMITechExistEmployee\".*?</table>", RegexOptions.Singleline).Value;
        Assert.Contains("E1001", existing);
        Assert.DoesNotContain("IR902", existing);

        // Finds the checkbox whose name ends in chkSelect and whose following span reads IR901,
        // and captures the full generated name from group 1.
        var check = Regex.Match(site.Text, "name=\"([^\"]*chkSelect)\"[^>]*>\\s*<span[^>]*>IR901<").Groups[1].Value;
        // Only that row's checkbox is ticked. The asserts then expect IR901 to become an employee
        // with a designation set, while IR902 stays unadded.
        site.PostBack(page, null, new Dictionary<string, string>
        {
            ["__EVENTTARGET"] = "ctl00$BodyContentPH$btn_add", ["__EVENTARGUMENT"] = "", ["ctl00$BodyContentPH$hdnSelectRow"] = "1", [check] = "on",
        });
        Assert.Equal("Nadia", Db.Scalar("SELECT Employee_FirstName FROM TA_Tbl_Employee WHERE Employee_Code_Id = 'IR901'"));
        Assert.NotNull(Db.Scalar("SELECT Designation_Id FROM TA_Tbl_Employee WHERE Employee_Code_Id = 'IR901'"));
        Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM TA_Tbl_Employee WHERE Employee_Code_Id = 'IR902'"));
    }

    [PageFact("Masters/Policy_Config.aspx")]
    public void M34_Attendance_policy_is_saved_and_shown_again()
    {
        using var site = SignIn();
        // p is the name prefix that every server control inside the content placeholder carries in
        // the posted form.
        const string page = "Masters/Policy_Config.aspx", p = "ctl00$BodyContentPH$";
        site.Get(page);
        // Daily hours are required but left empty, so the page must refuse with its message and no
        // Daily_Min value may be stored.
        site.PostBack(page, null, new Dictionary<string, string>
        {
            ["__EVENTTARGET"] = p + "btn_save", ["__EVENTARGUMENT"] = "", [p + "chkboxDailyRqrd"] = "on", [p + "txtDailyHrs"] = "",
        });
        Assert.Contains("Enter Daily Hours Value before saving", site.Text);
        Assert.Null(Db.Scalar("SELECT Daily_Min FROM TA_Tbl_PolicyConfig"));

        // The hours are stored as minutes: "08:30" gives 8 × 60 + 30 = 510, the value asserted
        // below.
        site.PostBack(page, null, new Dictionary<string, string>
        {
            ["__EVENTTARGET"] = p + "btn_save", ["__EVENTARGUMENT"] = "", [p + "chkboxDailyRqrd"] = "on", [p + "txtDailyHrs"] = "08:30",
            [p + "chkboxContinuousAbsent"] = "on", [p + "txtContinuousAbsentdays"] = "3", [p + "txtboxEMPServer1"] = "http://127.0.0.1:9/emp",
        });
        Assert.Contains("Policy Configuration is saved successfully", site.Text);
        Assert.Equal(510, Db.Scalar("SELECT Daily_Min FROM TA_Tbl_PolicyConfig"));
        site.Get(page);
        Assert.Equal("08:30", site.Value(p + "txtDailyHrs"));
        Assert.Equal("3", site.Value(p + "txtContinuousAbsentdays"));
        // The regex requires the checked attribute in the same tag as the checkbox's name, so the
        // saved continuous-absent setting must be shown ticked again.
        Assert.Matches("name=\"" + Regex.Escape(p) + "chkboxContinuousAbsent\"[^>]*checked", site.Text);
    }

    /// <summary>The stored service password is not written into the page, and a save that leaves the box blank keeps it.</summary>
    [PageFact("Masters/Policy_Config.aspx")]
    public void Policy_configuration_keeps_its_service_password_out_of_the_page()
    {
        // Upserts on PolicyConfigId to seed one row with a known password. The finally block
        // deletes every policy row, so the seeded row does not remain after the test.
        Db.Execute("INSERT INTO TA_Tbl_PolicyConfig (UserName, Password) VALUES ('m34user', 'M34Secret') ON CONFLICT (PolicyConfigId) DO UPDATE SET UserName = 'm34user', Password = 'M34Secret'");
        try
        {
            using var site = SignIn();
            const string page = "Masters/Policy_Config.aspx", p = "ctl00$BodyContentPH$";
            // Get returns the page text, which must not contain the stored password anywhere.
            Assert.DoesNotContain("M34Secret", site.Get(page));
            // The save posts no password field at all. The asserts expect success and the stored
            // password to be unchanged.
            site.PostBack(page, null, new Dictionary<string, string> { ["__EVENTTARGET"] = p + "btn_save", ["__EVENTARGUMENT"] = "" });
            Assert.Contains("Policy Configuration is saved successfully", site.Text);
            Assert.Equal("M34Secret", Db.Scalar("SELECT Password FROM TA_Tbl_PolicyConfig"));
        }
        finally { Db.Execute("DELETE FROM TA_Tbl_PolicyConfig"); }
    }

    [PageFact("Masters/TA_UI_Master_NoDaysDeduction_Configuration.aspx")]
    public void M34_Number_of_days_deduction_bands_are_saved_and_refused_when_empty()
    {
        using var site = SignIn();
        const string page = "Masters/TA_UI_Master_NoDaysDeduction_Configuration.aspx", p = "ctl00$BodyContentPH$";
        site.Get(page);
        // Three band sets are built: Late In and work hours with 6 bands, Armis with 5. Band i has
        // start and end boxes numbered 2i−1 and 2i and a value box numbered i.
        var fields = new Dictionary<string, string>();
        foreach (var (prefix, value, n) in new[] { ("TxtLateIN", "TxtLateInValue", 6), ("TxtArmis", "TxtArmisValue", 5), ("TxtWorkHrs", "TxtWorkHrsValue", 6) })
            for (int i = 1; i <= n; i++)
            {
                // Worked example for i = 5: TxtArmis9 = "00:40", TxtArmis10 = "00:49",
                // TxtArmisValue5 = "2.5". The :00 format pads minutes to two digits, and
                // InvariantCulture keeps the decimal point whatever the machine's culture.
                fields[p + prefix + (2 * i - 1)] = $"00:{10 * i - 10:00}";
                fields[p + prefix + (2 * i)] = $"00:{10 * i - 1:00}";
                fields[p + value + i] = (0.5 * i).ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
        // One empty value box is enough for the whole save to be refused, and no table rows are
        // written.
        fields[p + "TxtArmisValue5"] = "";
        site.PostBack(page, p + "btn_Save", fields);
        Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM TA_Tbl_NoDaysDeduction"));

        fields[p + "TxtArmisValue5"] = "2.5";
        site.PostBack(page, p + "btn_Save", fields);
        Assert.Contains("deduction days configuration saved successfully", site.Text);
        // One row is expected per config type, 3 in all. The Armis row's EndTime5 is 49, the
        // minutes of "00:49".
        Assert.Equal(3L, Db.Scalar("SELECT count(*) FROM TA_Tbl_NoDaysDeduction"));
        Assert.Equal(49, Db.Scalar("SELECT EndTime5 FROM TA_Tbl_NoDaysDeduction WHERE ConfigType = 'Armis'"));
        site.Get(page);
        // TxtWorkHrs9 is band 5's start, "00:40". Values come back with two decimals, so 2.5 shows
        // as "2.50".
        Assert.Equal("00:40", site.Value(p + "TxtWorkHrs9"));
        Assert.Equal("2.50", site.Value(p + "TxtArmisValue5"));
    }

    [PageFact("Masters/TA_UI_Master_PenaltyConfiguration.aspx")]
    public void M34_Penalty_percentages_are_saved_per_company_and_read_back()
    {
        using var site = SignIn();
        const string page = "Masters/TA_UI_Master_PenaltyConfiguration.aspx", p = "ctl00$BodyContentPH$";
        // The company's LevelId is found by its level name and posted as the ddlCompany value.
        var company = Db.Scalar("SELECT LevelId FROM TA_Tbl_Org_Levels WHERE LevelName = 'Acme Works'").ToString();
        site.Get(page);
        Assert.Contains("Acme Works", site.Text);
        var fields = new Dictionary<string, string> { ["__EVENTTARGET"] = p + "btn_Save", ["__EVENTARGUMENT"] = "", [p + "ddlCompany"] = company };
        // Control names differ in case between the two sets: "first", "second" and "Third" for the
        // disruptive boxes, while the non-disruptive names use the lowercased form through
        // ToLower.
        string[] bands = { "first", "second", "Third" };
        for (int b = 0; b < 3; b++)
        {
            // Worked example for b = 1: the range is 01:00–01:30 and the non-disruptive range is
            // 01:05–01:35. TxtLateInValue21..24 get 21..24, and TxtnonLateInValue21..24 get 5, 10,
            // 15 and 20.
            fields[p + "txt" + bands[b] + "LateStart"] = $"0{b}:00";
            fields[p + "txt" + bands[b] + "LateEnd"] = $"0{b}:30";
            fields[p + "txtnon" + bands[b].ToLower() + "LateStart"] = $"0{b}:05";
            fields[p + "txtnon" + bands[b].ToLower() + "LateEnd"] = $"0{b}:35";
            for (int n = 1; n <= 4; n++)
            {
                fields[p + $"TxtLateInValue{b + 1}{n}"] = (10 * (b + 1) + n).ToString();
                fields[p + $"TxtnonLateInValue{b + 1}{n}"] = (5 * n).ToString();
            }
        }
        fields[p + "TxtearlyStart"] = "00:10";
        fields[p + "TxtearlyEnd"] = "00:40";
        for (int n = 1; n <= 4; n++) fields[p + "Txtearly1" + n] = (n * 2).ToString();
        // Blanking one disruptive percentage, band 3's fourth, must refuse the save with its
        // message and leave no row for the company.
        fields[p + "TxtLateInValue34"] = "";
        site.PostBack(page, null, fields);
        Assert.Contains("Fill all field value of disruptive late fine percentage", site.Text);
        Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM TA_Tbl_PenaltyConfig WHERE CompanyId = $1", int.Parse(company)));

        // The page is reloaded, then the same dictionary is posted again with that value restored
        // to 34 = 10 × 3 + 4.
        site.Get(page);
        fields[p + "TxtLateInValue34"] = "34";
        site.PostBack(page, null, fields);
        Assert.Contains("Penalty Percentage configuration saved successfully", site.Text);
        site.Get("Masters/PenaltyPercentage.aspx?CompanyID=" + company);
        // PenaltyPercentage answers with $-separated values. The start holds the three disruptive
        // ranges, then band 1's percentages with two decimals (11 → "11.00"). The end holds the
        // early range and the early percentages 2, 4, 6 and 8.
        Assert.StartsWith("00:00$00:30$01:00$01:30$02:00$02:30$11.00$12.00", site.Text);
        Assert.EndsWith("$00:10$00:40$2.00$4.00$6.00$8.00", site.Text.Trim());
    }

    [PageFact("Masters/SMS_Configuration.aspx")]
    public void M30_Gateway_is_saved_templates_enabled_and_modified_and_the_log_searched()
    {
        using var site = SignIn();
        const string p = "ctl00$BodyContentPH$", gateway = "Masters/SMS_Configuration.aspx";
        site.Get(gateway);
        var fields = new Dictionary<string, string>
        {
            ["__EVENTTARGET"] = p + "btn_save", ["__EVENTARGUMENT"] = "", [p + "txt_Gateway"] = "",
            [p + "txtDesignation"] = "to", [p + "txtMsgkey"] = "text", [p + "txtphNo"] = "5550100",
        };
        // An empty gateway URL is refused and no gateway row is written. The same dictionary is
        // then posted again with the URL filled in.
        site.PostBack(gateway, null, fields);
        Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM TA_Tbl_SMSGateway"));
        fields[p + "txt_Gateway"] = "http://127.0.0.1:8092/send";
        site.PostBack(gateway, null, fields);
        Assert.Contains("SMS Gateway Configuration Saved Successfully", site.Text);
        site.Get(gateway);
        Assert.Equal("http://127.0.0.1:8092/send", site.Value(p + "txt_Gateway"));

        const string list = "Masters/SMS_TemplateList.aspx";
        int late = Convert.ToInt32(Db.Scalar("SELECT TemplateId FROM TA_Tbl_SMSTemplate WHERE TemplateName = 'Late Entry'"));
        int early = Convert.ToInt32(Db.Scalar("SELECT TemplateId FROM TA_Tbl_SMSTemplate WHERE TemplateName = 'Early Exit'"));
        site.Get(list);
        Assert.Contains("Continuous Absent", site.Text);
        // hdnSelectRow takes comma-separated template ids. Both templates are enabled and then
        // Early Exit alone is disabled, so string_agg over enabled templates must give exactly
        // "Late Entry", which also requires every other template to be disabled.
        site.PostBack(list, null, new Dictionary<string, string> { ["__EVENTTARGET"] = p + "btn_Enable", ["__EVENTARGUMENT"] = "", [p + "hdnSelectRow"] = late + "," + early });
        site.Get(list);
        site.PostBack(list, null, new Dictionary<string, string> { ["__EVENTTARGET"] = p + "btn_Disable", ["__EVENTARGUMENT"] = "", [p + "hdnSelectRow"] = early.ToString() });
        Assert.Equal("Late Entry", Db.Scalar("SELECT string_agg(TemplateName, ',') FROM TA_Tbl_SMSTemplate WHERE IsEnabled"));

        site.Get("Masters/SMSReceivers.aspx?TemplateId=" + late);
        // The receivers popup's checkboxes are named chklstuserGroup$n. The regex picks the one
        // labelled Admin, and OK must answer with a script that writes "Admin" into the opener's
        // txtReceivers.
        var admin = Regex.Match(site.Text, "name=\"(chklstuserGroup\\$\\d+)\"[^>]*/><label[^>]*>Admin<").Groups[1].Value;
        site.PostBack("Masters/SMSReceivers.aspx?TemplateId=" + late, "btn_Ok", new Dictionary<string, string> { ["__EVENTTARGET"] = "btn_Ok", [admin] = "on" });
        Assert.Contains("txtReceivers').value='Admin'", site.Text);

        var modify = "Masters/SMS_TemplateModify.aspx?TemplateId=" + late;
        site.Get(modify);
        Assert.Contains("[InTime]", site.Text);
        var edit = new Dictionary<string, string>
        {
            ["__EVENTTARGET"] = p + "smsbtn_save", ["__EVENTARGUMENT"] = "", [p + "txtReceivers"] = "",
            [p + "txtlateNotification"] = "00:15", [p + "txtMessage"] = "[EmployeeName] came in at [InTime]", [p + "txtTags"] = "[EmployeeName],[InTime]",
        };
        // With receivers left empty the save stores nothing, and Receivers stays null.
        site.PostBack(modify, null, edit);
        Assert.Null(Db.Scalar("SELECT Receivers FROM TA_Tbl_SMSTemplate WHERE TemplateId = $1", late));
        site.Get(modify);
        edit[p + "txtReceivers"] = "Admin";
        // The edit dictionary is reused with fields added step by step. With receivers set but no
        // continuous late-entry value, the page asks for it, and the next post adds it and saves.
        site.PostBack(modify, null, edit);
        Assert.Contains("Enter the Notification trigger every value", site.Text);
        site.Get(modify);
        edit[p + "txtContinuousLateEntry"] = "01:00";
        site.PostBack(modify, null, edit);
        Assert.Contains("SMS Template Saved Successfully", site.Text);
        // First_TriggeringTime holds the txtlateNotification text, "00:15".
        Assert.Equal("00:15", Db.Scalar("SELECT First_TriggeringTime FROM TA_Tbl_SMSTemplate WHERE TemplateId = $1", late));
        site.Get(modify);
        Assert.Equal("Admin", site.Value(p + "txtReceivers"));

        const string log = "Masters/SMS_LogDetails.aspx";
        site.Get(log);
        Assert.Contains("E1001 came late", site.Text);
        Assert.Contains("E1003 came late", site.Text);
        Assert.DoesNotContain("E1001 left early", site.Text);
        // Searching with ddlStatus "2" must keep E1003's late entry and drop E1001's.
        site.PostBack(log, null, new Dictionary<string, string> { ["__EVENTTARGET"] = p + "btn_Search", ["__EVENTARGUMENT"] = "", [p + "ddlStatus"] = "2" });
        Assert.Contains("E1003 came late", site.Text);
        Assert.DoesNotContain("E1001 came late", site.Text);
        site.PostBack(log, null, new Dictionary<string, string> { ["__EVENTTARGET"] = p + "lnkbtnExcel", ["__EVENTARGUMENT"] = "" });
        // The Excel link's response type must contain spreadsheetml. The ?? "" keeps the check
        // from failing on a missing content-type header.
        Assert.Contains("spreadsheetml", site.Response.Content.Headers.ContentType?.MediaType ?? "");
    }

    [PageFact("Masters/TA_UI_EmailSchedule.aspx")]
    public void M31_Report_schedule_is_saved_reopened_and_changed_with_its_recipients()
    {
        using var site = SignIn();
        const string page = "Masters/TA_UI_EmailSchedule.aspx", p = "ctl00$BodyContentPH$";
        site.Get(page);
        var fields = new Dictionary<string, string>
        {
            [p + "txtScheduleName"] = " ", [p + "ddlReportName"] = "248", [p + "txtTimeToSend"] = "08:00",
            [p + "txtToemailID"] = "boss@example.com;hr@example.com", [p + "txtCCemailID"] = "audit@example.com",
            [p + "txtSubject"] = "Leave report", [p + "editor"] = "Please find the leave report.",
        };
        // A name of a single space is refused, and no schedule row is written.
        site.PostBack(page, p + "btnSave", fields);
        Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM TA_Tbl_EmailSchedule"));

        site.Get(page);
        fields[p + "txtScheduleName"] = "Daily leave";
        // On success the page redirects to the schedule list. The two ';'-separated To addresses
        // become two MailType 'To' rows, and Filters holds a default text even though none was
        // posted.
        site.PostBack(page, p + "btnSave", fields);
        Assert.Contains("location.replace('TA_UI_EmailScheduleList.aspx')", site.Text);
        var id = Convert.ToInt32(Db.Scalar("SELECT ScheduleId FROM TA_Tbl_EmailSchedule WHERE ScheduleName = 'Daily leave'"));
        Assert.Equal(2L, Db.Scalar("SELECT count(*) FROM TA_Tbl_EmailScheduleMailIds WHERE ScheduleId = $1 AND MailType = 'To'", id));
        Assert.Contains("@fromDat= Duration_From", (string)Db.Scalar("SELECT Filters FROM TA_Tbl_EmailSchedule WHERE ScheduleId = $1", id));

        site.Get(page);
        // Saving the same name again from a fresh page must leave only one schedule row.
        site.PostBack(page, p + "btnSave", fields);
        Assert.Equal(1L, Db.Scalar("SELECT count(*) FROM TA_Tbl_EmailSchedule"));

        var edit = page + "?ScheduleId=" + id;
        site.Get(edit);
        Assert.Equal("Daily leave", site.Value(p + "txtScheduleName"));
        Assert.Equal("boss@example.com;hr@example.com", site.Value(p + "txtToemailID"));
        Assert.Contains("Please find the leave report.", site.Text);
        // Only the To box and the send time are posted. The time becomes 09:30 and the To rows are
        // reduced to the one address given.
        site.PostBack(edit, p + "btnSave", new Dictionary<string, string> { [p + "txtToemailID"] = "boss@example.com", [p + "txtTimeToSend"] = "09:30" });
        Assert.Equal("09:30", Db.Scalar("SELECT TimeToSend FROM TA_Tbl_EmailSchedule WHERE ScheduleId = $1", id));
        Assert.Equal(1L, Db.Scalar("SELECT count(*) FROM TA_Tbl_EmailScheduleMailIds WHERE ScheduleId = $1 AND MailType = 'To'", id));
    }

    /// <summary>A saved Raw Data schedule's filters open with its level picked (the levels' placeholder is the "-Select-" passed over).</summary>
    [PageFact("Reports/TA_UI_Report_RawData.aspx")]
    public void M31_A_saved_schedule_reopens_its_filters_with_its_level()
    {
        using var site = SignIn();
        const string page = "Masters/TA_UI_EmailSchedule.aspx", p = "ctl00$BodyContentPH$";
        site.Get(page);
        // hdnFilters is posted as comma-separated @name=value pairs that include @ParentID=103.
        // The reopened report filters are expected to select the option with that value.
        site.PostBack(page, p + "btnSave", new Dictionary<string, string>
        {
            [p + "txtScheduleName"] = "Raw data", [p + "ddlReportName"] = "183", [p + "txtTimeToSend"] = "08:00", [p + "txtToemailID"] = "boss@example.com",
            [p + "hdnFilters"] = "@FromDate= Duration_From ,@ToDate= Duration_To ,@EmployeeId=,@EmployeeName=,@employeeCategory=0,@employeeType=0,@UserGroupName=SuperAdmin,@ParentID=103,@DesignationID=0,@ProcessType=0,@EmpAutoId=0,@Gender=Both,@DeviceId=All",
        });
        var id = Db.Scalar("SELECT ScheduleId FROM TA_Tbl_EmailSchedule WHERE ScheduleName = 'Raw data'");
        try
        {
            site.Get(page + "?ScheduleId=" + id);
            // Choose Filters answers with a link to the raw data report carrying Source=Email and
            // the schedule id. The regex pulls out that link and Get returns the filter page's
            // text.
            site.PostBack(page + "?ScheduleId=" + id, p + "btnChooseFilters");
            var filters = site.Get(Regex.Match(site.Text, @"Reports/TA_UI_Report_RawData\.aspx\?Source=Email&ScheduleId=\d+").Value);
            Assert.Contains("<option selected=\"selected\" value=\"103\">Production</option>", filters);
        }
        finally { Db.Execute("DELETE FROM TA_Tbl_EmailSchedule WHERE ScheduleId = $1", id); }
    }

    [PageFact("Masters/GetEmailIds.aspx")]
    public void M31_Email_picker_and_sample_ranges()
    {
        using var site = SignIn();
        const string picker = "Masters/GetEmailIds.aspx?MailType=TO";
        site.Get(picker);
        Assert.Contains("e1001@localhost", site.Text);
        // hdnSelectRow takes employee codes. Their e-mail addresses must come back in txtAddCC
        // joined by ';'.
        site.PostBack(picker, "btnAddCC", new Dictionary<string, string> { ["hdnSelectRow"] = "E1001,E1003" });
        Assert.Equal("e1001@localhost;e1003@localhost", site.Value("txtAddCC"));
        // Confirming those localhost addresses is refused with an Invalid Email message that names
        // the first one. Then a single valid address posted through txtAddCC is written into the
        // opener's txtToemailID.
        site.PostBack(picker, "btn_Ok");
        Assert.Contains("Invalid Email -  e1001@localhost", site.Text);
        site.Get(picker);
        site.PostBack(picker, "btn_Ok", new Dictionary<string, string> { ["txtAddCC"] = "boss@example.com" });
        Assert.Contains("txtToemailID').value='boss@example.com'", site.Text);

        site.Get("Masters/EmailSchedule_GetWeekMonthData.aspx?Frequency=2&DayFrom=Monday&DayTo=Friday");
        // Moves back DayOfWeek + 6 days, where Sunday is 0. For example, on a Wednesday (3) it
        // moves back 9 days to the previous week's Monday, and the Friday is 4 days later. The
        // answer is $start$end$frequency with dd/MM/yyyy dates.
        var monday = DateTime.Today.AddDays(-(int)DateTime.Today.DayOfWeek - 6);
        Assert.Equal($"${monday:dd/MM/yyyy}${monday.AddDays(4):dd/MM/yyyy}$2", site.Text.Trim());
    }

    /// <summary>The __doPostBack target of the n-th grid link whose id ends so.</summary>
    static string GridLink(SiteClient site, string idEnd, int n) =>
        Regex.Matches(site.Text, "__doPostBack\\(&#39;([^&]*" + idEnd + ")&#39;").Select(m => m.Groups[1].Value).Distinct().ElementAt(n);

    /// <summary>
    /// Raises a link button by setting __EVENTTARGET in the caller's dictionary, which is changed
    /// in place, or in a new dictionary when none is given, and posts with no button name.
    /// </summary>
    static void Post(SiteClient site, string page, string target, Dictionary<string, string> fields = null)
    {
        fields ??= new Dictionary<string, string>();
        fields["__EVENTTARGET"] = target;
        fields["__EVENTARGUMENT"] = "";
        site.PostBack(page, null, fields);
    }

    [PageFact("Masters/Landmarks.aspx")]
    public void M33_Landmarks_are_added_modified_fenced_and_deleted()
    {
        using var site = SignIn();
        const string page = "Masters/Landmarks.aspx", p = "ctl00$BodyContentPH$";
        site.Get(page);
        Post(site, page, p + "btn_Add");
        // After Add opens the form, a save with an empty location name must be refused with its
        // message.
        Post(site, page, p + "lnkbtnSave", new() { [p + "ddlType"] = "addr", [p + "txtLocationName"] = "", [p + "txtstreet"] = "1 Main St" });
        Assert.Contains("Enter Location Name", site.Text);
        Post(site, page, p + "lnkbtnSave", new() { [p + "ddlType"] = "addr", [p + "txtLocationName"] = "Main Gate", [p + "txtstreet"] = "1 Main St", [p + "txtRadius"] = "100" });
        Assert.Contains("Location Details Saved Successfully", site.Text);
        foreach (var (name, lat) in new[] { ("North Yard", "12.97"), ("Old Shed", "12.95") })
            Post(site, page, p + "lnkbtnSave", new() { [p + "ddlType"] = "ltlng", [p + "txtLocationName"] = name, [p + "txtlat"] = lat, [p + "txtlong"] = "77.59", [p + "txtstreet"] = "" });
        // "main gate" differs from the saved name only in case and must be refused, leaving
        // exactly the three landmarks.
        Post(site, page, p + "lnkbtnSave", new() { [p + "ddlType"] = "ltlng", [p + "txtLocationName"] = "main gate", [p + "txtlat"] = "1", [p + "txtlong"] = "2" });
        Assert.Contains("Given Location Name is already available", site.Text);
        Assert.Equal(3L, Db.Scalar("SELECT count(*) FROM TA_Tbl_Landmark WHERE LocationName IN ('Main Gate', 'North Yard', 'Old Shed')"));

        site.Get(page);
        Assert.Contains("North Yard", site.Text);
        // GridLink takes the first distinct ibEdit postback target in page order. The next assert
        // expects it to be Main Gate's row. The save then sends only the type and the new radius.
        Post(site, page, GridLink(site, "ibEdit", 0));
        Assert.Equal("Main Gate", site.Value(p + "txtLocationName"));
        Post(site, page, p + "lnkbtnSave", new() { [p + "ddlType"] = "addr", [p + "txtRadius"] = "250" });
        Assert.Contains("Location Details Modified Successfully", site.Text);
        Assert.Equal(250, Db.Scalar("SELECT Radius FROM TA_Tbl_Landmark WHERE LocationName = 'Main Gate'"));

        // The ids are joined in the order Main Gate, North Yard, and must match LandmarkIds
        // exactly, order included.
        var ids = string.Join(",", new[] { "Main Gate", "North Yard" }.Select(n => Db.Scalar("SELECT LandmarkId FROM TA_Tbl_Landmark WHERE LocationName = $1", n)));
        site.Get(page);
        Post(site, page, p + "lbtnFecingAdd");
        // The company is the second option value on the page that is all digits.
        var company = Regex.Matches(site.Text, "<option[^>]*value=\"(\\d+)\"").Select(m => m.Groups[1].Value).ElementAt(1);
        Post(site, page, p + "lbtnAddFencing", new() { [p + "ddlCompany"] = company, [p + "txtFencName"] = "Plant fence", [p + "hdnSelectRow"] = ids });
        Assert.Contains("Geofecning saved sucessfully", site.Text);
        Assert.Equal(ids, Db.Scalar("SELECT LandmarkIds FROM TA_Tbl_GeoFencing WHERE Fencing_Name = 'Plant fence'"));
        Assert.Equal(Convert.ToInt32(company), Db.Scalar("SELECT CompanyId FROM TA_Tbl_GeoFencing WHERE Fencing_Name = 'Plant fence'"));
        Assert.Contains("Main Gate, North Yard", site.Text);

        site.Get(page);
        // A landmark inside a fence must not be deleted; the page answers with its refusal message
        // instead.
        Post(site, page, p + "lnkbtnDelete", new() { [p + "hdnSelectRow"] = ids.Split(',')[0] });
        Assert.Contains("Location cant be deleted", site.Text);
        site.Get(page);
        // The fenced landmarks' delete links are disabled; the one left is Old Shed's.
        Post(site, page, GridLink(site, "ibDelete", 0));
        Assert.Contains("Location Details Deleted Successfully", site.Text);
        Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM TA_Tbl_Landmark WHERE LocationName = 'Old Shed'"));
        // Only Old Shed is gone, so the two fenced landmarks remain.
        Assert.Equal(2L, Db.Scalar("SELECT count(*) FROM TA_Tbl_Landmark WHERE LocationName IN ('Main Gate', 'North Yard', 'Old Shed')"));
    }
}
