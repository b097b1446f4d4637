/*
 * Signs in through the login page and works three pages end to end. Conveyance policies are saved
 * through partial postbacks of the upLeave panel. The on-duty add page stores the terminals and
 * punch types picked for each side. The shift allocation page opens a pop-up whose grid lists
 * allocations and edits one. Each test clears or rewrites its own database rows before it starts,
 * so rows left by earlier runs cannot change the outcome. Results are checked in the replies and
 * then in the tables.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Web.Tests;

/// <summary>
/// Conveyance allowances saved inside their UpdatePanel (M28), the terminal and punch type of an
/// on-duty entry (T06, GEO Gate's second terminals of Data/64_second_onduty_terminals.sql) and the allocations view
/// opened from the shift allocation page (T13).
/// </summary>
public class ConveyanceOnDutyAndAllocationViewTests
{
    const string P = "ctl00$BodyContentPH$";

    /// <summary>
    /// Posts the login form for the given user and returns the client without loading any further
    /// page.
    /// </summary>
    static SiteClient SignIn(string user, string password)
    {
        var site = new SiteClient();
        site.Get("Index.aspx");
        site.PostBack("Index.aspx", "btn_Enter", new Dictionary<string, string> { ["txt_UserName"] = user, ["txt_Password"] = password });
        return site;
    }

    /// <summary>Presses the save link inside upLeave as its partial postback; returns the delta.</summary>
    static string SaveInPanel(SiteClient site, string page, Dictionary<string, string> fields)
    {
        fields["__EVENTTARGET"] = P + "btn_save";
        fields["__EVENTARGUMENT"] = "";
        return site.AsyncPostBack(page, "ctl00$scMaster", P + "upLeave|" + P + "btn_save", fields);
    }

    [PageFact("Masters/TA_UI_Master_ConveyanceAllowanceEdit.aspx")]
    public void M28_policies_saved_in_the_panel_show_their_message_and_an_edit_keeping_the_amount_saves()
    {
        // The list path is written relative to the page, as it appears in the redirect script of
        // the reply.
        const string add = "Masters/TA_UI_Master_ConveyanceAllowanceAdd.aspx", list = "../Masters/TA_UI_Master_ConveyanceAllowanceList.aspx";
        Db.Execute("DELETE FROM TA_Tbl_ConveyancePolicy WHERE ConPolicyName LIKE '%M28T'");
        using var site = SignIn("admin", "admin@123");
        foreach (var (name, amount) in new[] { ("Rail pass M28T", "1200"), ("Ferry M28T", "800") })
        {
            site.Get(add);
            var delta = SaveInPanel(site, add, new()
            {
                [P + "ddlCompany"] = "101", [P + "txt_PolicyName"] = name, [P + "txt_MaximumAmount"] = "3000",
                [P + "txt_ConAmount"] = amount, [P + "hdnTxtconAmount"] = amount,
            });
            // The delta must carry the alert followed at once by the redirect to the list.
            Assert.Contains("alert('Conveyance Allowance saved successfully ');location.href='" + list + "'", delta);
        }

        var id = Db.Scalar("SELECT C_Id FROM TA_Tbl_ConveyancePolicy WHERE ConPolicyName = 'Ferry M28T'");
        var edit = $"Masters/TA_UI_Master_ConveyanceAllowanceEdit.aspx?C_Id={id}";
        site.Get(edit);
        Assert.Equal("800", site.Value(P + "txt_ConAmount"));
        // Only the maximum is changed; the page's script copies the loaded amount into the field the save reads.
        var saved = SaveInPanel(site, edit, new() { [P + "txt_MaximumAmount"] = "2500", [P + "hdnTxtconAmount"] = site.Value(P + "txt_ConAmount") });
        Assert.Contains("alert('Conveyance Allowance modified successfully');location.href='" + list + "'", saved);
        // The amount loaded as 800 is kept while the maximum becomes 2500.
        Assert.Equal("800/2500", Db.Scalar("SELECT conAmount || '/' || LimitAmount FROM TA_Tbl_ConveyancePolicy WHERE C_Id = $1", id));
    }

    [PageFact("Transactions/TA_UI_Transactions_OnDutyAdd.aspx")]
    public void T06_on_duty_entries_keep_the_terminals_and_punch_types_picked()
    {
        const string add = "Transactions/TA_UI_Transactions_OnDutyAdd.aspx";
        // The employee's on-duty manual entries (EntryType 2), on-duty rows and permissions are
        // deleted so the two adds below are the only ones counted.
        Db.Execute("DELETE FROM TA_Tbl_ManualEntry WHERE EmployeeId = 'P6401' AND EntryType = 2");
        Db.Execute("DELETE FROM TA_Tbl_OnDuty WHERE EmployeeId = 'P6401'");
        Db.Execute("DELETE FROM TA_Tbl_Permission WHERE Employee_Id = 6401");
        // Tomorrow is used unless it falls in the next year, in which case today is used. On the
        // last day of a year, for example, the entry stays in the current year.
        var day = (DateTime.Today.AddDays(1).Year == DateTime.Today.Year ? DateTime.Today.AddDays(1) : DateTime.Today).ToString("MM/dd/yyyy");
        using var site = SignIn("P6401", "emp@1001");

        // A terminal picked: the page asks for its punch types and lists them (ids and texts).
        Dictionary<string, string> Punches(string side, string terminal) =>
            Regex.Matches(site.Ajax($"Transactions/AjaxManualTimeEntry.aspx?strType=PunchTypes&TerminalType={side}&EntranceId={terminal}"),
                @"<PunchType_Id>(\d+)</PunchType_Id>\s*<PunchType>([^<]*)</PunchType>").ToDictionary(m => m.Groups[2].Value, m => m.Groups[1].Value);

        // Two entries with different terminals and punch types on each side, so every picked value
        // has to reach the table.
        foreach (var (inTerminal, inPunch, outTerminal, outPunch, from, to) in new[]
            { ("6461", "Official In", "4902", "Break Out", "10:00 AM", "12:00 PM"), ("4901", "Break In", "6462", "Official Out", "02:00 PM", "05:00 PM") })
        {
            site.Get(add);
            // The load keeps the first terminal, whose punch types it lists.
            Assert.Equal("4901|Shift In", site.Value(P + "hdn_InTerminal") + "|" + site.Value(P + "hdn_InPunchType"));
            // Each side is posted twice: the dropdowns carry the terminal and punch type id, and
            // the hidden fields carry the terminal and punch text.
            var fields = new Dictionary<string, string>
            {
                [P + "txt_EmployeeId"] = "P6401", [P + "hdnEmployeeId"] = "6401", [P + "txt_ShiftDate"] = day,
                [P + "txt_ShiftIn"] = from, [P + "txt_ShiftOut"] = to, [P + "txt_Reason"] = "T06 " + inPunch,
                [P + "SingleDay"] = "rbSingleDayYes", [P + "WeeklyOff"] = "rbExcludingWeeklyOff",
                [P + "ddlInTerminals"] = inTerminal, [P + "hdn_InTerminal"] = inTerminal,
                [P + "ddlInPunchTypes"] = Punches("I", inTerminal)[inPunch], [P + "hdn_InPunchType"] = inPunch,
                [P + "ddlOutTerminals"] = outTerminal, [P + "hdn_OutTerminal"] = outTerminal,
                [P + "ddlOutPunchTypes"] = Punches("O", outTerminal)[outPunch], [P + "hdn_OutPunchType"] = outPunch,
                ["__EVENTTARGET"] = P + "btn_Add", ["__EVENTARGUMENT"] = "",
            };
            // A successful add replaces the location with the on-duty list.
            Assert.Contains("location.replace('TA_UI_Transactions_OnDutyList.aspx')", site.PostBack(add, null, fields));
        }
        // Entries are joined in ManualEntryId order, so the first post's values must come first.
        Assert.Equal("6461 Official In 4902 Break Out,4901 Break In 6462 Official Out", Db.Scalar(
            "SELECT string_agg(InTerminal || ' ' || InPunchType || ' ' || OutTerminal || ' ' || OutPunchType, ',' ORDER BY ManualEntryId) FROM TA_Tbl_ManualEntry WHERE EmployeeId = 'P6401' AND EntryType = 2"));
        Db.Execute("DELETE FROM TA_Tbl_ManualEntry WHERE EmployeeId = 'P6401' AND EntryType = 2");
        Db.Execute("DELETE FROM TA_Tbl_OnDuty WHERE EmployeeId = 'P6401'");
    }

    [PageFact("Transactions/TA_UI_Transaction_ShiftAllocationAdd.aspx")]
    public void T13_the_view_opened_from_the_allocation_page_lists_two_allocations_and_changes_one()
    {
        // Shift ids are read by short name rather than fixed, and the year follows the current
        // date.
        int year = DateTime.Today.Year, ad = (int)Db.Scalar("SELECT Shift_Id FROM TA_Tbl_Shift WHERE Shift_ShortName = 'AD'"),
            ax = (int)Db.Scalar("SELECT Shift_Id FROM TA_Tbl_Shift WHERE Shift_ShortName = 'AX'");
        foreach (var (code, shift) in new[] { ("SH002", ad), ("SH003", ax) })
        {
            var emp = (int)Db.Scalar("SELECT Employee_Id FROM TA_Tbl_Employee WHERE Employee_Code_Id = $1", code);
            // January of this year is rewritten for both employees, with days 1 to 3 on one shift:
            // AD for SH002 and AX for SH003.
            Db.Execute("DELETE FROM TA_Tbl_PermanentShiftAllocation WHERE EmployeeId = $1 AND Year = $2 AND Month = 1", emp, year);
            Db.Execute("INSERT INTO TA_Tbl_PermanentShiftAllocation (EmployeeId, Year, Month, Day1Shift, Day2Shift, Day3Shift) VALUES ($1, $2, 1, $3, $3, $3)", emp, year, shift);
        }
        using var site = SignIn("admin", "admin@123");
        var page = site.Get("Transactions/TA_UI_Transaction_ShiftAllocationAdd.aspx");
        // The view button opens the pop-up in the modal that hosts iframePopup2.
        Assert.Matches(@"id=""ctl00_BodyContentPH_btn_ShiftAllocationView""[^>]*onclick=""return OpenView\(\);", page);
        // The modal div must contain the iframe before any closing div, so the pop-up opens inside
        // that modal.
        Assert.Matches(@"(?s)<div id=""myModalView"" class=""modal""[^>]*>(?:(?!</div>).)*<iframe id=""ctl00_BodyContentPH_iframePopup2""", page);
        // The pop-up address is taken from the script that sets the iframe's src and is made
        // relative to the site root.
        var popup = "Transactions/" + Regex.Match(page, @"iframePopup2'\)\.src = '([^']*)'").Groups[1].Value;
        Assert.Equal("Transactions/ShiftAllocationView_Popup.aspx?Shift=Permanent", popup);

        site.Get("Masters/EmployeeRemote.aspx?ID=101"); // the company the pop-up's filter picks
        site.Get(popup);
        // The view is asked for all of January, which covers the allocations written above.
        var view = site.PostBack(popup, null, new Dictionary<string, string>
        {
            ["__EVENTTARGET"] = "btn_View", ["__EVENTARGUMENT"] = "",
            ["txtFromDate"] = $"01/01/{year}", ["txtToDate"] = $"01/31/{year}",
        });
        Assert.Contains(">SH002<", view);
        Assert.Contains(">SH003<", view);
        // Position of SH003 among the grid's employee labels. That row index is the argument of
        // the grid's Edit and Update commands.
        var row = Regex.Matches(view, @"lbl_EmpId"">([^<]*)<").Select(m => m.Groups[1].Value).ToList().IndexOf("SH003");
        view = site.PostBack(popup, null, new Dictionary<string, string> { ["__EVENTTARGET"] = "grv_Shift", ["__EVENTARGUMENT"] = "Edit$" + row });
        // Name of the day-d shift dropdown in the row put in edit mode by the reply above.
        string Ddl(int d) => Regex.Match(view, $@"name=""([^""]*ddlDay{d}Shift)""").Groups[1].Value;
        // The update swaps day 2 to AD while days 1 and 3 stay AX, and the query below must read
        // back exactly that order.
        site.PostBack(popup, null, new Dictionary<string, string>
        {
            ["__EVENTTARGET"] = "grv_Shift", ["__EVENTARGUMENT"] = "Update$" + row,
            [Ddl(1)] = ax.ToString(), [Ddl(2)] = ad.ToString(), [Ddl(3)] = ax.ToString(),
        });
        Assert.Equal($"{ax},{ad},{ax}", Db.Scalar("SELECT Day1Shift || ',' || Day2Shift || ',' || Day3Shift FROM TA_Tbl_PermanentShiftAllocation p " +
            "JOIN TA_Tbl_Employee e ON e.Employee_Id = p.EmployeeId WHERE e.Employee_Code_Id = 'SH003' AND p.Year = $1 AND p.Month = 1", year));
    }
}
