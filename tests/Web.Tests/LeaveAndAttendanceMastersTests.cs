/*
 * Drives the leave-type, leave-policy, attendance-code, overtime-type, entrance and punch-type
 * master pages end to end through the running site, then checks both the returned HTML and the
 * database rows. Each test signs in on its own client. It fills forms by posting them back the way
 * a browser would, naming the clicked control as the event target. Some rows are seeded or read
 * directly with SQL. Every name a test creates carries its master's prefix (M13, M14, M15, M16,
 * M20, M21), so tests on the shared database can find their own rows by name and don't collide.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Web.Tests;

/// <summary>
/// Masters of leave types (M13), leave policies (M14), attendance codes (M15), overtime types (M16), entrances (M20) and
/// punch types (M21). Pages, rights, religions and terminals come from Data/42_leave_attendance_masters.sql; terminal
/// GATE-USED (904) already has a manual In punch. admin is SuperAdmin, M006A an Admin, E1001 an Employee.
/// </summary>
public class LeaveAndAttendanceMastersTests
{
    /// <summary>
    /// Prefix of the posted names of controls in the page's body placeholder. Posted names and
    /// event targets use '$' as the separator, while the rendered ids checked elsewhere use '_'.
    /// </summary>
    const string P = "ctl00$BodyContentPH$";

    /// <summary>
    /// Fetches the sign-in form, then posts the user name and password as a click of btn_Enter.
    /// Nothing here checks that sign-in succeeded; a wrong password only shows up in the later
    /// asserts. The caller owns the returned client and disposes it with using.
    /// </summary>
    static SiteClient SignIn(string user = "admin", string password = "admin@123")
    {
        var site = new SiteClient();
        site.Get("Index.aspx");
        site.PostBack("Index.aspx", "btn_Enter", new Dictionary<string, string> { ["txt_UserName"] = user, ["txt_Password"] = password });
        return site;
    }

    /// <summary>Posts the page back as a click on the control (button or link) with the given unique id.</summary>
    static string Click(SiteClient site, string page, string target, params (string Name, string Value)[] fields)
    {
        // ToDictionary throws on a repeated name, so a caller must not pass the same field twice.
        // An __EVENTTARGET or __EVENTARGUMENT among the fields is overwritten by the two lines
        // below.
        var form = fields.ToDictionary(f => f.Name, f => f.Value);
        form["__EVENTTARGET"] = target;
        // An empty argument is sent, which suits a plain button or link click.
        form["__EVENTARGUMENT"] = "";
        // No button name is passed, so the postback carries the click only through __EVENTTARGET.
        // Compare the btn_Delete posts below, which pass the button name instead.
        return site.PostBack(page, null, form);
    }

    /// <summary>
    /// Short form used in the asserts. The SQL refers to args in order as $1, $2 and so on.
    /// </summary>
    static object Row(string sql, params object[] args) => Db.Scalar(sql, args);

    [PageFact("Masters/TA_UI_MasterLeaveTypeList.aspx")]
    public void M13_Leave_types_are_added_listed_viewed_modified_deleted_and_restored()
    {
        using var site = SignIn();
        // The page's script must be set to show the validation summary as a message box; otherwise
        // an empty name would fail silently.
        Assert.Contains("ValidationSummary1.showmessagebox = \"True\"", site.Get("Masters/TA_UI_MasterLeaveTypeAdd.aspx"));   // an empty name's message shows
        // One type open to all genders and one limited to Female, each saved with the
        // document-proof box ticked and religion 0.
        foreach (var (name, gender) in new[] { ("M13 Annual", "All"), ("M13 Maternity", "Female") })
        {
            site.Get("Masters/TA_UI_MasterLeaveTypeAdd.aspx");
            Click(site, "Masters/TA_UI_MasterLeaveTypeAdd.aspx", P + "btn_save", (P + "txt_LeaveType", name),
                (P + "txt_LeaveDesc", name + " leave"), (P + "ddlGender", gender), (P + "ddlReligion", "0"), (P + "chkboxDocProof", "on"));
            Assert.Contains("Leave Type saved successfully", Alerts(site.Text));
        }
        // The duplicate check ignores case: "m13 annual" must be refused because "M13 Annual" was
        // saved above.
        site.Get("Masters/TA_UI_MasterLeaveTypeAdd.aspx");
        Click(site, "Masters/TA_UI_MasterLeaveTypeAdd.aspx", P + "btn_save", (P + "txt_LeaveType", "m13 annual"), (P + "txt_LeaveDesc", "again"));
        Assert.Contains("Leave Type already exists", Alerts(site.Text));

        var list = site.Get("Masters/TA_UI_MasterLeaveTypeList.aspx");
        Assert.Contains(">M13 Annual<", list);
        Assert.Contains(">M13 Maternity<", list);
        // The id comes from the database because the modify, view and delete URLs below need it.
        var id = Convert.ToInt32(Row("SELECT LeaveType_Id FROM TA_Tbl_LeaveType WHERE LeaveType = 'M13 Maternity'"));

        // The Edit link in the list row redirects; the assert checks that the client ended on the
        // modify page, with the name already filled in.
        Click(site, "Masters/TA_UI_MasterLeaveTypeList.aspx", RowButton(list, ">M13 Maternity<", "$EditLinkButton"));
        Assert.EndsWith("TA_UI_MasterLeaveTypeModify.aspx", site.Url);
        Assert.Equal("M13 Maternity", site.Value(P + "txt_LeaveType"));
        // The postback goes to the modify URL with the id. It renames the type, sets the count
        // factor to 0 and changes the religion to value 2, which the view below shows as
        // Christianity.
        Click(site, "Masters/TA_UI_MasterLeaveTypeModify.aspx?LeaveId=" + id, P + "btn_save", (P + "txt_LeaveType", "M13 Maternity Paid"),
            (P + "rbtnCountFactor", "0"), (P + "ddlGender", "Female"), (P + "ddlReligion", "2"));
        Assert.Contains("Leave type modified successfully", Alerts(site.Text));

        var view = site.Get("Masters/TA_UI_MasterLeaveTypeView.aspx?LeaveId=" + id);
        Assert.Matches("id=\"lbl_LeaveType\">M13 Maternity Paid<", view);
        Assert.Matches("id=\"lbl_Religion\">Christianity<", view);
        // Deleting from the view page is soft: the row stays in the table with IsDeleted set to
        // true, so it can be restored below.
        site.PostBack("Masters/TA_UI_MasterLeaveTypeView.aspx?LeaveId=" + id, "btn_Delete");
        Assert.Contains("Leave type deleted successfully", site.Text);
        Assert.Equal(true, Row("SELECT IsDeleted FROM TA_Tbl_LeaveType WHERE LeaveType_Id = $1", id));

        // The view page is fetched again before Restore, so the postback starts from the page in
        // its deleted state.
        site.Get("Masters/TA_UI_MasterLeaveTypeView.aspx?LeaveId=" + id);
        site.PostBack("Masters/TA_UI_MasterLeaveTypeView.aspx?LeaveId=" + id, "btn_Restore");
        Assert.Contains("Leave type restored successfully", site.Text);
        Assert.Equal(false, Row("SELECT IsDeleted FROM TA_Tbl_LeaveType WHERE LeaveType_Id = $1", id));

        list = site.Get("Masters/TA_UI_MasterLeaveTypeList.aspx");
        // Deleting from the list's row button removes the row for good: the count goes to 0,
        // unlike the soft delete from the view page.
        Click(site, "Masters/TA_UI_MasterLeaveTypeList.aspx", RowButton(list, ">M13 Maternity Paid<", "$btnDelete"));
        Assert.Equal(0L, Row("SELECT count(*) FROM TA_Tbl_LeaveType WHERE LeaveType_Id = $1", id));
    }

    [PageFact("Masters/TA_UI_MasterLeaveTypeList.aspx")]
    public void Leave_types_in_use_are_kept_and_only_one_type_counts_as_factor()
    {
        using var site = SignIn();
        // Seeds two types directly. M13 Factor already counts as the factor, and M13 Applied gets
        // a leave application below, for employee 2.
        Db.Execute("INSERT INTO TA_Tbl_LeaveType (LeaveType, CountFactor) VALUES ('M13 Factor', true), ('M13 Applied', false)");
        var applied = Convert.ToInt32(Row("SELECT LeaveType_Id FROM TA_Tbl_LeaveType WHERE LeaveType = 'M13 Applied'"));
        Db.Execute("INSERT INTO TA_Tbl_LeaveApplication (Employee_Id, LeaveType_Id) VALUES (2, $1)", applied);

        site.Get("Masters/TA_UI_MasterLeaveTypeAdd.aspx");
        // A second type marked as count factor (1) is refused. The message names the type that
        // already counts, and nothing is stored.
        Click(site, "Masters/TA_UI_MasterLeaveTypeAdd.aspx", P + "btn_save", (P + "txt_LeaveType", "M13 Second Factor"),
            (P + "txt_LeaveDesc", "x"), (P + "rbtnCountFactor", "1"));
        Assert.Contains("for the Leave Type M13 Factor", site.Text);
        Assert.Equal(0L, Row("SELECT count(*) FROM TA_Tbl_LeaveType WHERE LeaveType = 'M13 Second Factor'"));

        var list = site.Get("Masters/TA_UI_MasterLeaveTypeList.aspx");
        // The list delete of a type that a leave application uses is refused with the "mapped"
        // message.
        Click(site, "Masters/TA_UI_MasterLeaveTypeList.aspx", RowButton(list, ">M13 Applied<", "$btnDelete"));
        Assert.Contains("Cannot Delete this Record. It is Already mapped", site.Text);
        // Permanent delete of the same selected row also leaves it in place, so the count stays 1.
        Click(site, "Masters/TA_UI_MasterLeaveTypeList.aspx", P + "btn_PermanentDelete", (P + "hdnSelectRow", applied.ToString()));
        Assert.Equal(1L, Row("SELECT count(*) FROM TA_Tbl_LeaveType WHERE LeaveType_Id = $1", applied));
    }

    [PageFact("Masters/TA_UI_Master_AttandanceCode.aspx")]
    public void M15_Attendance_codes_are_added_listed_modified_and_deleted()
    {
        using var site = SignIn();
        // Two codes saved for company 101, which the company list shows as Acme Industries.
        foreach (var (code, value) in new[] { ("M15A", "Absent"), ("M15P", "Present") })
        {
            site.Get("Masters/TA_UI_Master_AttandanceCodeAdd.aspx");
            Assert.Contains(">Acme Industries<", site.Text);
            Click(site, "Masters/TA_UI_Master_AttandanceCodeAdd.aspx", P + "btn_add", (P + "txt_AttandanceCode", code),
                (P + "ddlAttandance", value), (P + "ddlCompany", "101"));
            Assert.Contains("Attandance Code saved successfully", Alerts(site.Text));
        }
        site.Get("Masters/TA_UI_Master_AttandanceCodeAdd.aspx");
        // "m15a" differs from the saved "M15A" only in case, so the duplicate check must refuse
        // it.
        Click(site, "Masters/TA_UI_Master_AttandanceCodeAdd.aspx", P + "btn_add", (P + "txt_AttandanceCode", "m15a"),
            (P + "ddlAttandance", "Leave"), (P + "ddlCompany", "101"));
        Assert.Contains("Attandance Code already exists", Alerts(site.Text));

        var list = site.Get("Masters/TA_UI_Master_AttandanceCode.aspx");
        Assert.Contains(">M15P<", list);
        Click(site, "Masters/TA_UI_Master_AttandanceCode.aspx", RowButton(list, ">M15P<", "$EditLinkButton"));
        Assert.Equal("M15P", site.Value(P + "txt_AttandanceCode"));
        var id = Convert.ToInt32(Row("SELECT AttandanceID FROM TA_Tbl_AttandanceCode WHERE AttandanceCode = 'M15P'"));
        // Renames the code to M15L and moves it to value Leave and company 104. The concatenated
        // scalar below compares both columns in one value, "Leave|104".
        Click(site, "Masters/TA_UI_Master_AttandanceCodeModify.aspx?Id=" + id, P + "btn_add", (P + "txt_AttandanceCode", "M15L"),
            (P + "ddlAttandance", "Leave"), (P + "ddlCompany", "104"));
        Assert.Contains("Attandance Code modified successfully", Alerts(site.Text));
        Assert.Equal("Leave|104", Row("SELECT AttandanceValue || '|' || CompanyID FROM TA_Tbl_AttandanceCode WHERE AttandanceID = $1", id));

        list = site.Get("Masters/TA_UI_Master_AttandanceCode.aspx");
        // Company 104 is listed as Beta Trading after the move.
        Assert.Contains(">Beta Trading<", list);
        Click(site, "Masters/TA_UI_Master_AttandanceCode.aspx", RowButton(list, ">M15L<", "$btnDelete"));
        Assert.Contains("Attandance Code deleted successfully", Alerts(site.Text));
        Assert.Equal(0L, Row("SELECT count(*) FROM TA_Tbl_AttandanceCode WHERE AttandanceID = $1", id));
    }

    [PageFact("Masters/TA_UI_Master_AttandanceCodeModify.aspx")]
    public void A_group_that_may_add_but_not_modify_opens_the_add_pages_and_is_sent_from_the_modify_pages()
    {
        // This user's group may open add pages but not modify pages.
        using var site = SignIn("RR01", "emp@1001");   // group AddNoModify of Data/97_restricted_rights.sql
        // Id=0 is enough for the modify URLs, because the expected outcome is the redirect to the
        // landing page, not a record.
        foreach (var (add, modify) in new[] { ("TA_UI_Master_AttandanceCodeAdd.aspx", "TA_UI_Master_AttandanceCodeModify.aspx?Id=0"),
                                              ("TA_UI_Master_OverTimeTypeAdd.aspx", "TA_UI_Master_OverTimeTypeModify.aspx?Id=0") })
        {
            site.Get("Masters/" + add);
            Assert.EndsWith("/" + add, site.Url);
            site.Get("Masters/" + modify);
            Assert.EndsWith("/MasterLandingPage.aspx", site.Url);
        }
    }

    [PageFact("Masters/TA_UI_Master_OverTimeType.aspx")]
    public void M16_Overtime_types_are_added_listed_modified_deleted_and_removed()
    {
        using var site = SignIn();
        foreach (var (name, cat) in new[] { ("M16 Weekday", "WorkingDay"), ("M16 Weekend", "WeeklyOff") })
        {
            site.Get("Masters/TA_UI_Master_OverTimeTypeAdd.aspx");
            Click(site, "Masters/TA_UI_Master_OverTimeTypeAdd.aspx", P + "btn_add", (P + "txt_OverTimeType", name),
                (P + "ddlOt", cat), (P + "ddlCompany", "101"));
            Assert.Contains("Overtime type saved successfully.", Alerts(site.Text));
        }
        site.Get("Masters/TA_UI_Master_OverTimeTypeAdd.aspx");
        // An upper-case copy of "M16 Weekend" must be refused, whatever category it asks for.
        Click(site, "Masters/TA_UI_Master_OverTimeTypeAdd.aspx", P + "btn_add", (P + "txt_OverTimeType", "M16 WEEKEND"),
            (P + "ddlOt", "Holiday"), (P + "ddlCompany", "101"));
        Assert.Contains("Overtime type is already exists", Alerts(site.Text));

        var list = site.Get("Masters/TA_UI_Master_OverTimeType.aspx");
        Assert.Contains(">M16 Weekday<", list);
        Click(site, "Masters/TA_UI_Master_OverTimeType.aspx", RowButton(list, ">M16 Weekend<", "$EditLinkButton"));
        var id = Convert.ToInt32(Row("SELECT OtTypeID FROM TA_Tbl_OtType WHERE OtType = 'M16 Weekend'"));
        Click(site, "Masters/TA_UI_Master_OverTimeTypeModify.aspx?Id=" + id, P + "btn_add", (P + "txt_OverTimeType", "M16 Holiday"),
            (P + "ddlOt", "Holiday"), (P + "ddlCompany", "101"));
        Assert.Equal("M16 Holiday|Holiday", Row("SELECT OtType || '|' || OtValue FROM TA_Tbl_OtType WHERE OtTypeID = $1", id));

        site.Get("Masters/TA_UI_Master_OverTimeType.aspx");
        // Delete with the row id in hdnSelectRow is soft: IsDeleted becomes true and the list
        // stops showing the type. Permanent delete then removes the row.
        Click(site, "Masters/TA_UI_Master_OverTimeType.aspx", P + "btn_Delete", (P + "hdnSelectRow", id.ToString()));
        Assert.Equal(true, Row("SELECT IsDeleted FROM TA_Tbl_OtType WHERE OtTypeID = $1", id));
        Assert.DoesNotContain(">M16 Holiday<", site.Get("Masters/TA_UI_Master_OverTimeType.aspx"));
        Click(site, "Masters/TA_UI_Master_OverTimeType.aspx", P + "btn_PermanentDelete", (P + "hdnSelectRow", id.ToString()));
        Assert.Equal(0L, Row("SELECT count(*) FROM TA_Tbl_OtType WHERE OtTypeID = $1", id));
    }

    /// <summary>Adds an entrance of Acme Industries with the given in and out terminals.</summary>
    static void AddEntrance(SiteClient site, string name, string[] ins, string[] outs)
    {
        // level is the first drop-down of the organisation-level control. The test chooses 101,
        // shown later as Acme Industries.
        const string page = "Masters/TA_UI_Master_EntranceAdd.aspx", level = P + "TA_uc_OrganizationLevels1$1";
        site.Get(page);
        // Each drop-down change is its own postback, in this order. The terminal boxes posted at
        // the end are named by the counts chosen before.
        Click(site, page, level, (level, "101"));
        Click(site, page, P + "ddl_NoOfINTerminals", (P + "ddl_NoOfINTerminals", ins.Length.ToString()));
        Click(site, page, P + "ddl_NoOfOUTTerminals", (P + "ddl_NoOfOUTTerminals", outs.Length.ToString()));
        var fields = new List<(string, string)> { (P + "txt_EntranceName", name), (P + "txt_EntranceDescription", name + " door") };
        // Terminal boxes are numbered from 1: ins {"908","909"} posts ddl_InTerminal1=908 and
        // ddl_InTerminal2=909.
        fields.AddRange(ins.Select((t, i) => (P + "ddl_InTerminal" + (i + 1), t)));
        fields.AddRange(outs.Select((t, i) => (P + "ddl_OutTerminal" + (i + 1), t)));
        // The save result is not checked here; callers assert on the alert or on the table.
        Click(site, page, P + "btn_save", fields.ToArray());
    }

    [PageFact("Masters/TA_UI_Master_Entrance.aspx")]
    public void M20_Entrances_are_added_listed_viewed_modified_and_deleted()
    {
        using var site = SignIn();
        AddEntrance(site, "M20 North", new[] { "905" }, new[] { "906" });
        Assert.Contains("Entrance saved successfully", Alerts(site.Text));
        // An entrance may have in terminals and no out terminal.
        AddEntrance(site, "M20 South", new[] { "907" }, new string[0]);
        Assert.Contains("Entrance saved successfully", Alerts(site.Text));
        // A lower-case repeat of "M20 North" with no terminals must not be stored, so exactly one
        // row matches the lower-cased name.
        AddEntrance(site, "m20 north", new string[0], new string[0]);
        Assert.Equal(1L, Row("SELECT count(*) FROM TA_Tbl_Entrance WHERE lower(Entrance_Name) = 'm20 north'"));

        var list = site.Get("Masters/TA_UI_Master_Entrance.aspx");
        Assert.Contains(">M20 South<", list);
        var id = Convert.ToInt32(Row("SELECT Entrance_Id FROM TA_Tbl_Entrance WHERE Entrance_Name = 'M20 North'"));
        var view = site.Get("Masters/TA_UI_Master_EntranceView.aspx?Entrance_Id=" + id);
        Assert.Matches("id=\"lbl_OrgLevel\">Acme Industries<", view);
        // The view lists the entrance's terminals by their names, in bold.
        Assert.Contains("<b>DOOR-1</b>", view);
        Assert.Contains("<b>DOOR-2</b>", view);

        // The list is fetched again so the client stands on the list before clicking, while the
        // row button id still comes from the earlier markup in list.
        site.Get("Masters/TA_UI_Master_Entrance.aspx");
        Click(site, "Masters/TA_UI_Master_Entrance.aspx", RowButton(list, ">M20 North<", "$EditLinkButton"));
        Assert.Equal("M20 North", site.Value(P + "txt_EntranceName"));
        // The modify page's organisation-level control has a different id from the add page's
        // control.
        const string level = P + "Ta_uc_OrganizationLevels_Modify1$1";
        var modify = "Masters/TA_UI_Master_EntranceModify.aspx?Entrance_Id=" + id;
        Click(site, modify, level, (level, "104"));
        // Swaps the terminals: 906 becomes the in terminal and 905 the out terminal.
        Click(site, modify, P + "btn_save", (P + "txt_EntranceName", "M20 North Gate"), (P + "ddl_InTerminal1", "906"), (P + "ddl_OutTerminal1", "905"));
        Assert.Contains("Entrance modified successfully", Alerts(site.Text));
        Assert.Equal("M20 North Gate|104", Row("SELECT Entrance_Name || '|' || LevelId FROM TA_Tbl_Entrance WHERE Entrance_Id = $1", id));
        // ORDER BY InOut sorts 'In' before 'Out', so the swap reads "906 In,905 Out".
        Assert.Equal("906 In,905 Out", Row("SELECT string_agg(Terminal_Id || ' ' || InOut, ',' ORDER BY InOut) FROM TA_Tbl_EntranceTerminal WHERE Entrance_Id = $1", id));

        site.Get("Masters/TA_UI_Master_EntranceView.aspx?Entrance_Id=" + id);
        // The view's delete is soft (IsDeleted true); its permanent delete, after a fresh fetch,
        // removes the row.
        site.PostBack("Masters/TA_UI_Master_EntranceView.aspx?Entrance_Id=" + id, "btn_delete");
        Assert.Contains("Entrance deleted successfully", site.Text);
        Assert.Equal(true, Row("SELECT IsDeleted FROM TA_Tbl_Entrance WHERE Entrance_Id = $1", id));
        site.Get("Masters/TA_UI_Master_EntranceView.aspx?Entrance_Id=" + id);
        site.PostBack("Masters/TA_UI_Master_EntranceView.aspx?Entrance_Id=" + id, "btn_PermanentDelete");
        Assert.Equal(0L, Row("SELECT count(*) FROM TA_Tbl_Entrance WHERE Entrance_Id = $1", id));
    }

    [PageFact("Masters/TA_UI_Master_Entrance.aspx")]
    public void An_entrance_whose_terminals_were_punched_is_not_deleted()
    {
        using var site = SignIn();
        // Terminal 904 already has a punch in the seed data, so the entrance using it must resist
        // deletion from both the view and the list.
        AddEntrance(site, "M20 Used", new[] { "904" }, new string[0]);
        var id = Convert.ToInt32(Row("SELECT Entrance_Id FROM TA_Tbl_Entrance WHERE Entrance_Name = 'M20 Used'"));
        site.Get("Masters/TA_UI_Master_EntranceView.aspx?Entrance_Id=" + id);
        // The view renders the delete button disabled.
        Assert.Matches("name=\"btn_delete\"[^>]*disabled", site.Text);
        site.Get("Masters/TA_UI_Master_Entrance.aspx");
        Click(site, "Masters/TA_UI_Master_Entrance.aspx", RowButton(site.Text, ">M20 Used<", "$btnDelete"));
        Assert.Equal(1L, Row("SELECT count(*) FROM TA_Tbl_Entrance WHERE Entrance_Id = $1", id));
    }

    [PageFact("Masters/EntranceServer.aspx")]
    public void Entrance_server_changes_the_terminal_list_entry_that_changed()
    {
        using var site = SignIn();
        AddEntrance(site, "M20 Pair", new[] { "908", "909" }, new string[0]);
        var id = Convert.ToInt32(Row("SELECT Entrance_Id FROM TA_Tbl_Entrance WHERE Entrance_Name = 'M20 Pair'"));
        var modify = "Masters/TA_UI_Master_EntranceModify.aspx?Entrance_Id=" + id;
        // Collects the modify page's hidden fields whose names start with two underscores and
        // capitals, with their values HTML-decoded. They are kept here because the next request
        // fetches a different page; this state is then posted back by hand.
        var state = Regex.Matches(site.Get(modify), "<input type=\"hidden\" name=\"(__[A-Z]+)\"[^>]*value=\"([^\"]*)\"")
            .ToDictionary(m => m.Groups[1].Value, m => System.Net.WebUtility.HtmlDecode(m.Groups[2].Value));
        // Tells the entrance server that the second In box changed to 910. The assertions below
        // expect only that box to change, while the first keeps 908.
        site.Get("Masters/EntranceServer.aspx?type=In&ddlno=2&newvalue=910");
        state["__EVENTTARGET"] = P + "ddl_NoOfINTerminals";
        state[P + "ddl_NoOfINTerminals"] = "2";
        site.PostBack(modify, null, state);
        // Newlines are replaced because, without Singleline, .*? cannot reach past a line end to
        // the selected option.
        Assert.Matches("name=\"" + Regex.Escape(P) + "ddl_InTerminal1\".*?selected=\"selected\" value=\"908\"", site.Text.Replace("\n", " "));
        Assert.Matches("name=\"" + Regex.Escape(P) + "ddl_InTerminal2\".*?selected=\"selected\" value=\"910\"", site.Text.Replace("\n", " "));
    }

    [PageFact("Masters/TA_UI_Master_PunchTypes_List.aspx")]
    public void M21_Punch_types_are_added_listed_viewed_modified_and_deleted()
    {
        using var site = SignIn();
        // Two punch types on terminal 903, each with its own value.
        foreach (var (type, value) in new[] { ("ShiftIn", "M21-7"), ("ShiftOut", "M21-8") })
        {
            site.Get("Masters/TA_UI_Master_PunchTypes_Add.aspx");
            Click(site, "Masters/TA_UI_Master_PunchTypes_Add.aspx", P + "btn_add", (P + "ddl_TerminalId", "903"),
                (P + "ddl_PunchTypes", type), (P + "txt_Value", value));
            Assert.Contains("Punch type saved successfully.", Alerts(site.Text));
        }
        site.Get("Masters/TA_UI_Master_PunchTypes_Add.aspx");
        // The value M21-7 is already used on terminal 903, so a BreakIn with it must not save; the
        // terminal keeps its 2 rows.
        Click(site, "Masters/TA_UI_Master_PunchTypes_Add.aspx", P + "btn_add", (P + "ddl_TerminalId", "903"),
            (P + "ddl_PunchTypes", "BreakIn"), (P + "txt_Value", "M21-7"));
        Assert.DoesNotContain("saved successfully", site.Text);
        Assert.Equal(2L, Row("SELECT count(*) FROM TA_Tbl_PunchType WHERE Terminal_Id = 903"));

        var list = site.Get("Masters/TA_UI_Master_PunchTypes_List.aspx");
        Assert.Contains(">M21-8<", list);
        var id = Convert.ToInt32(Row("SELECT PunchType_Id FROM TA_Tbl_PunchType WHERE Value = 'M21-8'"));
        Click(site, "Masters/TA_UI_Master_PunchTypes_List.aspx", RowButton(list, ">M21-8<", "$EditLinkButton"));
        Assert.Equal("M21-8", site.Value(P + "txt_Value"));
        // Changes the type to LunchOut and the value to M21-9; the scalar below checks both as
        // "LunchOut|M21-9".
        Click(site, "Masters/TA_UI_Master_PunchTypes_Modify.aspx?PunchType_Id=" + id, P + "btn_add", (P + "ddl_TerminalId", "903"),
            (P + "ddl_PunchTypes", "LunchOut"), (P + "txt_Value", "M21-9"));
        Assert.Equal("LunchOut|M21-9", Row("SELECT PunchType || '|' || Value FROM TA_Tbl_PunchType WHERE PunchType_Id = $1", id));

        var view = "Masters/TA_UI_Master_PunchTypes_View.aspx?PunchType_Id=" + id;
        Assert.Contains(">M21-9<", site.Get(view));
        // The view's buttons are posted by their plain names, without P.
        Click(site, view, "btn_delete");
        Assert.Contains("Punch type deleted successfully.", site.Text);
        // Fetched again before Restore, so the restore postback starts from the deleted page.
        site.Get(view);
        Click(site, view, "btn_Restore");
        Assert.Equal(false, Row("SELECT IsDeleted FROM TA_Tbl_PunchType WHERE PunchType_Id = $1", id));
        list = site.Get("Masters/TA_UI_Master_PunchTypes_List.aspx");
        Click(site, "Masters/TA_UI_Master_PunchTypes_List.aspx", RowButton(list, ">M21-9<", "$btnDelete"));
        Assert.Equal(0L, Row("SELECT count(*) FROM TA_Tbl_PunchType WHERE PunchType_Id = $1", id));
    }

    [PageFact("Masters/TA_UI_Master_PunchTypes_List.aspx")]
    public void Punch_types_already_punched_are_kept_and_the_list_exports()
    {
        using var site = SignIn();
        // Terminal 904 already has punches, so a punch type on it must survive the list delete.
        Db.Execute("INSERT INTO TA_Tbl_PunchType (Terminal_Id, PunchType, Value) VALUES (904, 'In', 'M21-USED')");
        var list = site.Get("Masters/TA_UI_Master_PunchTypes_List.aspx");
        Click(site, "Masters/TA_UI_Master_PunchTypes_List.aspx", RowButton(list, ">M21-USED<", "$btnDelete"));
        Assert.Contains("Punch Type cannot be deleted", Alerts(site.Text));
        Assert.Equal(1L, Row("SELECT count(*) FROM TA_Tbl_PunchType WHERE Value = 'M21-USED'"));

        site.Get("Masters/TA_UI_Master_PunchTypes_List.aspx");
        Click(site, "Masters/TA_UI_Master_PunchTypes_List.aspx", P + "lnktbnexcel");
        // The Excel link answers with a spreadsheetml content type. The ?? "" turns a missing
        // header into a failed assert instead of a null.
        Assert.Contains("spreadsheetml", site.Response.Content.Headers.ContentType?.MediaType ?? "");
    }

    [PageFact("Masters/TA_UI_MasterLeaveTypeList.aspx")]
    public void Masters_need_the_group_rights_and_only_SuperAdmin_restores()
    {
        // An employee asking for any of these pages is sent to the landing page. The using block
        // closes that client before the admin signs in.
        using (var employee = SignIn("E1001", "emp@1001"))
            foreach (var page in new[] { "TA_UI_MasterLeaveTypeList.aspx", "TA_UI_Master_OverTimeTypeAdd.aspx", "TA_UI_Master_PunchTypes_List.aspx" })
            {
                employee.Get("Masters/" + page);
                Assert.EndsWith("MasterLandingPage.aspx", employee.Url);
            }
        // An Admin may open the entrance list and sees Add, but not Restore or Permanent delete.
        using var admin = SignIn("M006A", "emp@1002");
        admin.Get("Masters/TA_UI_Master_Entrance.aspx");
        Assert.EndsWith("TA_UI_Master_Entrance.aspx", admin.Url);
        Assert.Contains(P + "btn_add", admin.Text);
        Assert.DoesNotContain(P + "btn_Restore", admin.Text);
        Assert.DoesNotContain(P + "btn_PermanentDelete", admin.Text);
    }

    /// <summary>The row number the leave-policy table gives a leave type (its Applicable box is "Applicable" + number).</summary>
    static int PolicyRow(string html, string leaveType) =>
        int.Parse(Regex.Match(html, @"Applicable(\d+)""(?:(?!Applicable\d).)*?>" + leaveType + "<", RegexOptions.Singleline).Groups[1].Value);

    /// <summary>Opens the add page, shows the leave types of all employees and saves a policy of Acme Industries.</summary>
    static void AddPolicy(SiteClient site, string name, params (string Type, string Days)[] rules)
    {
        const string page = "Masters/TA_UI_MasterLeavePolicyAdd.aspx";
        site.Get(page);
        // View with company 101 and gender 0 fills the table of leave types that the rules below
        // refer to.
        Click(site, page, P + "btn_View", (P + "ddlCompany", "101"), (P + "ddlGender", "0"));
        var fields = new List<(string, string)> { (P + "txt_PolicyName", name), (P + "ddlCompany", "101") };
        foreach (var (type, days) in rules)
        {
            // The types' row numbers come from the table markup, since boxes are named by number
            // (Applicable3, total3 and so on). A type missing from the table makes the parse
            // throw.
            var n = PolicyRow(site.Text, type);
            // Each rule ticks Applicable and sets the total days. Max 3, min 1 and spell 4 are the
            // same for every rule.
            fields.AddRange(new[] { (P + "Applicable" + n, "on"), (P + "total" + n, days), (P + "Max" + n, "3"), (P + "Min" + n, "1"), (P + "Spell" + n, "4") });
        }
        // With no rules, only the name and company are posted.
        Click(site, page, P + "btn_save", fields.ToArray());
    }

    [PageFact("Masters/TA_UI_MasterLeavePolicyList.aspx")]
    public void M14_Leave_policies_are_added_listed_viewed_modified_and_deleted()
    {
        using var site = SignIn();
        // Types seeded directly with the default count factor.
        Db.Execute("INSERT INTO TA_Tbl_LeaveType (LeaveType) VALUES ('M14 Casual'), ('M14 Sick')");
        AddPolicy(site, "M14 Staff", ("M14 Casual", "12"), ("M14 Sick", "6"));
        Assert.Contains("Leave policy saved successfully", Alerts(site.Text));
        AddPolicy(site, "M14 Workers", ("M14 Sick", "8"));
        Assert.Contains("Leave policy saved successfully", Alerts(site.Text));
        // The name check ignores case, and an empty rule set is refused. Neither policy may reach
        // the table.
        AddPolicy(site, "m14 staff", ("M14 Sick", "8"));
        Assert.Contains("Policy name already exists", Alerts(site.Text));
        AddPolicy(site, "M14 Nothing");
        Assert.Contains("Apply Leave for Leave Policy", Alerts(site.Text));
        Assert.Equal(0L, Row("SELECT count(*) FROM TA_Tbl_LeavePolicy WHERE PolicyName IN ('m14 staff', 'M14 Nothing')"));

        var id = Convert.ToInt32(Row("SELECT LeavePolicy_Id FROM TA_Tbl_LeavePolicy WHERE PolicyName = 'M14 Staff'"));
        // Sorted by type, the stored rules read "M14 Casual 12,M14 Sick 6".
        Assert.Equal("M14 Casual 12,M14 Sick 6", Row("SELECT string_agg(l.LeaveType || ' ' || d.MaxDays_applicable, ',' ORDER BY l.LeaveType) FROM TA_Tbl_LeavePolicyDetails d JOIN TA_Tbl_LeaveType l ON l.LeaveType_Id = d.LeaveType_Id WHERE d.LeavePolicy_Id = $1", id));
        var list = site.Get("Masters/TA_UI_MasterLeavePolicyList.aspx");
        Assert.Contains(">M14 Workers<", list);
        var view = site.Get("Masters/TA_UI_MasterLeavePolicyView.aspx?Policy_Id=" + id);
        Assert.Matches("id=\"lblPolicyName\">M14 Staff<", view);
        Assert.Matches("id=\"lblSelectedCompany\">Acme Industries<", view);
        Assert.Contains("M14 Casual", view);

        site.Get("Masters/TA_UI_MasterLeavePolicyList.aspx");
        Click(site, "Masters/TA_UI_MasterLeavePolicyList.aspx", RowButton(list, ">M14 Staff<", "$EditLinkButton"));
        Assert.Equal("M14 Staff", site.Value(P + "txt_PolicyName"));
        var sick = PolicyRow(site.Text, "M14 Sick");
        // An empty Applicable value unticks Casual, and Sick's total becomes 9. After the save,
        // only "M14 Sick 9" remains.
        Click(site, "Masters/TA_UI_MasterLeavePolicyModify.aspx?Policy_Id=" + id, P + "btn_save", (P + "txt_PolicyName", "M14 Staff A"),
            (P + "Applicable" + PolicyRow(site.Text, "M14 Casual"), ""), (P + "total" + sick, "9"));
        Assert.Contains("Leave policy modified successfully", Alerts(site.Text));
        Assert.Equal("M14 Staff A", Row("SELECT PolicyName FROM TA_Tbl_LeavePolicy WHERE LeavePolicy_Id = $1", id));
        Assert.Equal("M14 Sick 9", Row("SELECT string_agg(l.LeaveType || ' ' || d.MaxDays_applicable, ',') FROM TA_Tbl_LeavePolicyDetails d JOIN TA_Tbl_LeaveType l ON l.LeaveType_Id = d.LeaveType_Id WHERE d.LeavePolicy_Id = $1", id));

        list = site.Get("Masters/TA_UI_MasterLeavePolicyList.aspx");
        Click(site, "Masters/TA_UI_MasterLeavePolicyList.aspx", RowButton(list, ">M14 Staff A<", "$btnDelete"));
        Assert.Contains("Leave policy deleted successfully", site.Text);
        // The list delete also removes the policy's rules.
        Assert.Equal(0L, Row("SELECT count(*) FROM TA_Tbl_LeavePolicyDetails WHERE LeavePolicy_Id = $1", id));
    }

    [PageFact("Masters/TA_UI_MasterLeavePolicyList.aspx")]
    public void A_leave_policy_needs_applicable_days_and_one_given_by_a_designation_is_kept()
    {
        using var site = SignIn();
        Db.Execute("INSERT INTO TA_Tbl_LeaveType (LeaveType) VALUES ('M14 Duty')");
        // Zero applicable days is refused with its own message.
        AddPolicy(site, "M14 Zero", ("M14 Duty", "0"));
        Assert.Contains("Applicable Days should not be empty or Zero", Alerts(site.Text));
        AddPolicy(site, "M14 Given", ("M14 Duty", "5"));
        var id = Convert.ToInt32(Row("SELECT LeavePolicy_Id FROM TA_Tbl_LeavePolicy WHERE PolicyName = 'M14 Given'"));
        // A designation that points at the policy keeps it from being deleted.
        Db.Execute("INSERT INTO TA_Tbl_Designation (TitleName, LeavePolicyId) VALUES ('M14 Clerk', $1)", id);
        var list = site.Get("Masters/TA_UI_MasterLeavePolicyList.aspx");
        Click(site, "Masters/TA_UI_MasterLeavePolicyList.aspx", RowButton(list, ">M14 Given<", "$btnDelete"));
        Assert.Contains("Leave policy cannot be deleted", site.Text);
        Assert.Equal(1L, Row("SELECT count(*) FROM TA_Tbl_LeavePolicy WHERE LeavePolicy_Id = $1", id));
    }

    [PageFact("Masters/TA_UI_MasterLeavePolicyAdd.aspx")]
    public void A_new_policy_keeps_its_rules_when_a_policy_saved_after_it_has_a_higher_id()
    {
        using var site = SignIn();
        // Another user's policy, saved just after this one, takes the next id.
        Db.Execute("INSERT INTO TA_Tbl_LeavePolicy (LeavePolicy_Id, PolicyName, CompanyID) SELECT last_value + 2, 'M14 Other', 101 FROM ta_tbl_leavepolicy_leavepolicy_id_seq");
        // The row above takes the sequence's last value plus 2 without advancing the sequence.
        // With last_value 40, M14 Other holds 42 and the new policy draws 41. Its rules must go to
        // 41, not to the highest id, so M14 Other must end with none.
        try
        {
            AddPolicy(site, "M14 Own", ("LV Casual", "7"));
            Assert.Contains("Leave policy saved successfully", Alerts(site.Text));
            Assert.Equal("LV Casual 7", Row("SELECT string_agg(l.LeaveType || ' ' || d.MaxDays_applicable, ',') FROM TA_Tbl_LeavePolicyDetails d JOIN TA_Tbl_LeaveType l ON l.LeaveType_Id = d.LeaveType_Id JOIN TA_Tbl_LeavePolicy p ON p.LeavePolicy_Id = d.LeavePolicy_Id WHERE p.PolicyName = 'M14 Own'"));
            Assert.Equal(0L, Row("SELECT count(*) FROM TA_Tbl_LeavePolicyDetails d JOIN TA_Tbl_LeavePolicy p ON p.LeavePolicy_Id = d.LeavePolicy_Id WHERE p.PolicyName = 'M14 Other'"));
        }
        finally
        {
            // In finally so it runs even when an assert fails. It moves the sequence up to the
            // highest id, so later inserts don't draw 42 again.
            Db.Execute("SELECT setval('ta_tbl_leavepolicy_leavepolicy_id_seq', (SELECT max(LeavePolicy_Id) FROM TA_Tbl_LeavePolicy))");
            DropPolicies("M14 Own", "M14 Other");
        }
    }

    /// <summary>Removes the policies with their rules, so that the policy list keeps its first page for the other tests.</summary>
    static void DropPolicies(params string[] names)
    {
        // Rules go before their policies. The cast passes the whole array as the single $1 value;
        // without it the string array would itself become the params array.
        Db.Execute("DELETE FROM TA_Tbl_LeavePolicyDetails WHERE LeavePolicy_Id IN (SELECT LeavePolicy_Id FROM TA_Tbl_LeavePolicy WHERE PolicyName = ANY($1))", (object)names);
        Db.Execute("DELETE FROM TA_Tbl_LeavePolicy WHERE PolicyName = ANY($1)", (object)names);
    }

    [PageFact("Masters/TA_UI_MasterLeavePolicyModify.aspx")]
    public void The_service_period_avail_box_of_a_leave_policy_takes_digits_only()
    {
        using var site = SignIn();
        AddPolicy(site, "M14 Study Staff", ("LV Casual", "4"));
        var id = Convert.ToInt32(Row("SELECT LeavePolicy_Id FROM TA_Tbl_LeavePolicy WHERE PolicyName = 'M14 Study Staff'"));
        var page = site.Get("Masters/TA_UI_MasterLeavePolicyModify.aspx?Policy_Id=" + id);
        // Cleanup runs before the asserts, so a failure below still leaves no policy behind.
        DropPolicies("M14 Study Staff");
        // Finds every input box whose markup has txtAvailNoTimes followed by digits and a quote.
        var boxes = Regex.Matches(page, @"<input[^>]*txtAvailNoTimes\d+""[^>]*>");
        // Guards Assert.All, which would pass on an empty set.
        Assert.NotEmpty(boxes);
        // The stored count is a whole number, so a dot would make the save fail after the old rules are gone.
        Assert.All(boxes, b => Assert.Contains("return number_only(event,this);", b.Value));
    }

    [PageFact("Masters/ConfigurationControlsCreation.aspx")]
    public void Configuration_controls_give_one_numbered_row()
    {
        using var site = SignIn();
        // The returned fragment numbers its row by controlID: 7 gives txt_From7, txt_RoundedAs7
        // and removeRowOT(7,.
        var row = site.Get("Masters/ConfigurationControlsCreation.aspx?controlID=7");
        Assert.StartsWith("<table id='tbl_LeavePolicy'", row);
        Assert.Contains("name='txt_From7'", row);
        Assert.Contains("name='txt_RoundedAs7'", row);
        Assert.Contains("removeRowOT(7,", row);
    }
}
