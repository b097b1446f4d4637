/*
 * Drives the masters pages of an ASP.NET Web Forms site end to end: each test signs in through
 * SiteClient, loads a page, posts it back the way a button or link would, and then checks both the
 * returned HTML and the rows Db.Scalar reads from the PostgreSQL tables. Click and Post build the
 * postback form. Click turns short control ids into full names under the body placeholder, while
 * Post takes names as given. Name and RowWith read full control names out of the returned HTML so
 * that a later post can target a particular grid row's button. All tests share one database, so
 * some first remove their own leftovers or insert fixture rows directly, and several counts assume
 * the seed data holds no other rows of that kind.
 */
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Web.Tests;

/// <summary>
/// Masters: user groups and their rights (M23). E1002 (Admin) and admin (SuperAdmin) of
/// Data/10_Login.sql work the pages; Data/46_groups_policies_rosters.sql licenses the pages and grants the rights.
/// </summary>
public class GroupPayrollAndRosterMastersTests
{
    /// <summary>
    /// Prefix of the full form name that ASP.NET gives a control inside the BodyContentPH content
    /// placeholder. Click adds it to short ids, and the roster test cuts it back off a name read
    /// from the page before handing that name to Click.
    /// </summary>
    const string Body = "ctl00$BodyContentPH$";

    /// <summary>
    /// Returns a client signed in with the given account, by default the Admin user named in the
    /// summary. The login page is loaded before its postback, as every postback in this file
    /// follows a Get of its page. The sign-in result is not checked here, so a failed login only
    /// shows up in later assertions.
    /// </summary>
    static SiteClient SignIn(string user = "E1002", string password = "emp@1002")
    {
        var site = new SiteClient();
        site.Get("Index.aspx");
        site.PostBack("Index.aspx", "btn_Enter", new Dictionary<string, string> { ["txt_UserName"] = user, ["txt_Password"] = password });
        return site;
    }

    /// <summary>Posts the page back through a link button (__doPostBack), with the fields given.</summary>
    static string Click(SiteClient site, string page, string button, Dictionary<string, string> fields = null)
    {
        // Click writes the two event keys into the dictionary it is handed, so the caller's
        // dictionary carries them afterwards. Each call sets both keys again, so reusing one
        // dictionary across clicks leaves nothing stale.
        fields ??= new();
        // The target is the button's full name, which is what __doPostBack posts. PostBack gets no
        // button name, so Web Forms raises the event from this target alone.
        fields["__EVENTTARGET"] = Body + button;
        fields["__EVENTARGUMENT"] = "";
        // Keys are mapped three ways. A key starting with __ctl loses its first two characters, so
        // a full name read from the page can be passed as "__" plus the name and reach the form
        // unchanged. Other keys starting with __, such as __EVENTTARGET, stay as they are. Every
        // other key is a short id and gets Body in front, so txt_GroupName is posted as
        // ctl00$BodyContentPH$txt_GroupName.
        return site.PostBack(page, null, fields.ToDictionary(f => f.Key.StartsWith("__ctl") ? f.Key[2..] : f.Key.StartsWith("__") ? f.Key : Body + f.Key, f => f.Value));
    }

    /// <summary>The inside of the first table row that holds the text.</summary>
    static string RowWith(string html, string text) =>
        Regex.Match(html, "<tr[^>]*>((?:(?!</tr>).)*" + Regex.Escape(text) + ".*?)</tr>", RegexOptions.Singleline).Groups[1].Value;

    /// <summary>The full name of the control whose name (or __doPostBack target) ends with the id given.</summary>
    static string Name(string html, string idEnd) =>
        Regex.Match(html, @"(?:name=""|__doPostBack\(&#39;|__doPostBack\(')([^""&']*" + Regex.Escape(idEnd) + ")[\"&']").Groups[1].Value;

    /// <summary>Posts the page back with the event target and fields given by full name.</summary>
    static string Post(SiteClient site, string page, string target, Dictionary<string, string> fields = null)
    {
        // Unlike Click, Post adds no prefix: the target and every field key must already be full
        // names, either as Name returns them or as Body plus an id. Like Click, it writes the
        // event keys into the dictionary it is given.
        fields ??= new();
        fields["__EVENTTARGET"] = target;
        fields["__EVENTARGUMENT"] = "";
        return site.PostBack(page, null, fields);
    }

    /// <summary>
    /// Looks up the id of the live group with exactly this name. When no live group matches,
    /// Db.Scalar gives null and Convert.ToInt32 turns it into 0, which is why the apostrophe test
    /// checks the id against 0.
    /// </summary>
    static int GroupId(string name) => Convert.ToInt32(Db.Scalar("SELECT groupId FROM TA_Tbl_Usergroup WHERE groupName = $1 AND IsDeleted = 0", name));

    [PageFact("Masters/TA_UI_Master_groupView.aspx")]
    public void M23_User_groups_are_added_listed_edited_given_dashboard_rights_and_deleted()
    {
        using var site = SignIn();
        const string view = "Masters/TA_UI_Master_groupView.aspx", add = "Masters/TA_UI_Master_groupAdd.aspx";
        site.Get(view);
        Assert.Equal(HttpStatusCode.OK, site.Status);
        // The list pages by name; a group is found by the page's search.
        Click(site, view, "btn_Search", new() { ["txt_GroupName"] = "Admin" });
        // The search matches part of a name, so typing Admin also lists SuperAdmin.
        Assert.Contains("SuperAdmin", site.Text);

        Click(site, view, "btn_add");
        Assert.EndsWith("/Masters/TA_UI_Master_groupAdd.aspx", site.Url);
        foreach (var name in new[] { "M23 Leads", "M23 Night" })
        {
            site.Get(add);
            // Both groups are saved with reports based on set to 1. The check after the loop reads
            // that back as true from the group's boolean column.
            Click(site, add, "btn_save", new() { ["txt_groupName"] = name, ["rbtnIndUsers"] = "Yes", ["rblReportsBasedOn"] = "1" });
            Assert.Contains("alert('Saved Successfully')", site.Text);
        }
        // Each expected literal matches the column's type as it is read back: this boolean
        // compares to true, int flags compare to 1, count(*) compares to 1L and numeric columns
        // compare to decimal literals.
        Assert.Equal(true, Db.Scalar("SELECT ReportsBasedOn FROM TA_Tbl_Usergroup WHERE groupName = 'M23 Leads'"));
        site.Get(add);
        // The duplicate check ignores case: the lowercase name is refused even though M23 Leads
        // was saved with capitals.
        Click(site, add, "btn_save", new() { ["txt_groupName"] = "m23 leads" });
        Assert.Contains("alert('Group name already exists')", site.Text);

        site.Get(view);
        Click(site, view, "btn_Search", new() { ["txt_GroupName"] = "M23" });
        Assert.Contains("M23 Leads", site.Text);
        Assert.Contains("M23 Night", site.Text);
        Click(site, view, "btn_Search", new() { ["txt_GroupName"] = "Night" });
        Assert.Contains("M23 Night", site.Text);
        Assert.DoesNotContain("M23 Leads", site.Text);
        // A search of only a space is refused with an alert.
        Click(site, view, "btn_Search", new() { ["txt_GroupName"] = " " });
        Assert.Contains("alert('Please type the group name to search')", Alerts(site.Text));

        int id = GroupId("M23 Night");
        // The edit page is opened with the group id and its flags in the query string. Only the id
        // comes from the database here; the flags are fixed values.
        var edit = $"Masters/TA_UI_Master_groupEdit.aspx?gid={id}&IndUsers=True&hasSpecialRights=False&ReportsBasedOn=False&AllowLeaveApprovalPastEntry=False";
        site.Get(edit);
        Assert.Equal("M23 Night", site.Value(Body + "txt_groupName"));
        // Posting cbSpecialRights as on ticks the checkbox, which the next check reads back as
        // hasSpecialRights 1, saved together with the rename.
        Click(site, edit, "btn_save", new() { ["txt_groupName"] = "M23 Night Shift", ["cbSpecialRights"] = "on" });
        Assert.Contains("alert('Saved Successfully')", site.Text);
        Assert.Equal(1, Db.Scalar("SELECT hasSpecialRights FROM TA_Tbl_Usergroup WHERE groupId = $1", id));

        var dash = $"Masters/TA_UI_Master_DashboardRights.aspx?gId={id}";
        site.Get(dash);
        Assert.Contains("M23 Night Shift", site.Text);
        // Saving with no display option ticked is refused with a message.
        Click(site, dash, "btn_save");
        Assert.Contains("Select any one Display option", site.Text);
        // Ticking the grid option and the first attendance item is enough to save. The check then
        // finds a row flagged both ViewPrev and Grid, so that first attendance item is stored as
        // ViewPrev.
        Click(site, dash, "btn_save", new() { ["chkbxGrid"] = "on", ["chklstAttendance$0"] = "on" });
        Assert.Equal(1L, Db.Scalar("SELECT count(*) FROM TA_Tbl_DashboardRights WHERE GroupId = $1 AND ViewPrev = 1 AND Grid = 1", id));

        // Delete is a plain Get with the group id and only flags the row: IsDeleted becomes 1, the
        // search below no longer lists the group, and M23 Leads stays listed.
        site.Get($"Masters/TA_UI_Master_usergroups_del.aspx?gid={id}");
        Assert.Contains("User Group Deleted Successfully.", site.Text);
        Assert.Equal(1, Db.Scalar("SELECT IsDeleted FROM TA_Tbl_Usergroup WHERE groupId = $1", id));
        site.Get(view);
        Click(site, view, "btn_Search", new() { ["txt_GroupName"] = "M23" });
        Assert.Contains("M23 Leads", site.Text);
        Assert.DoesNotContain("M23 Night", site.Text);
    }

    /// <summary>Two groups open for editing (two tabs): saving the first renames the first, not the one opened last.</summary>
    [PageFact("Masters/TA_UI_Master_groupEdit.aspx")]
    public void Group_edit_saves_the_group_its_page_opened_when_another_was_opened_since()
    {
        // Tab groups left from an earlier run are removed first, so each GroupId lookup finds a
        // single live row.
        Db.Execute("DELETE FROM TA_Tbl_Usergroup WHERE groupName LIKE 'M23 Tab %'");
        Db.Execute("INSERT INTO TA_Tbl_Usergroup (groupName) VALUES ('M23 Tab One'), ('M23 Tab Two')");
        int one = GroupId("M23 Tab One"), two = GroupId("M23 Tab Two");
        using var site = SignIn();
        string Edit(int id) => $"Masters/TA_UI_Master_groupEdit.aspx?gid={id}&IndUsers=False&hasSpecialRights=False&ReportsBasedOn=False&AllowLeaveApprovalPastEntry=False";
        site.Get(Edit(one));
        // Group two's edit page is requested in the same session after group one's page was
        // opened. The save that follows posts group one's page, and the asserts require that only
        // group one changes.
        site.Ajax(Edit(two));   // the second tab
        Click(site, Edit(one), "btn_save", new() { ["txt_groupName"] = "M23 Tab First" });
        Assert.Contains("alert('Saved Successfully')", site.Text);
        Assert.Equal("M23 Tab First", Db.Scalar("SELECT groupName FROM TA_Tbl_Usergroup WHERE groupId = $1", one));
        Assert.Equal("M23 Tab Two", Db.Scalar("SELECT groupName FROM TA_Tbl_Usergroup WHERE groupId = $1", two));
    }

    /// <summary>A group name with an apostrophe is stored as typed by add and by edit, and added again it is refused.</summary>
    [PageFact("Masters/TA_UI_Master_groupEdit.aspx")]
    public void Group_name_with_an_apostrophe_is_stored_as_typed_by_add_and_edit()
    {
        // Removes groups left from earlier runs, so the first add is not refused as a duplicate.
        Db.Execute("DELETE FROM TA_Tbl_Usergroup WHERE groupName LIKE 'Team O%'");
        using var site = SignIn();
        const string add = "Masters/TA_UI_Master_groupAdd.aspx";
        site.Get(add);
        // The name is posted with its apostrophe, and the lookup below passes the same text as a
        // query parameter, so a name stored any other way would give id 0.
        Click(site, add, "btn_save", new() { ["txt_groupName"] = "Team O'Hara" });
        Assert.Contains("alert('Saved Successfully')", site.Text);
        int id = GroupId("Team O'Hara");
        Assert.NotEqual(0, id);
        site.Get(add);
        // Adding the same name, apostrophe included, is caught by the duplicate check.
        Click(site, add, "btn_save", new() { ["txt_groupName"] = "Team O'Hara" });
        Assert.Contains("alert('Group name already exists')", site.Text);

        var edit = $"Masters/TA_UI_Master_groupEdit.aspx?gid={id}&IndUsers=False&hasSpecialRights=False&ReportsBasedOn=False&AllowLeaveApprovalPastEntry=False";
        site.Get(edit);
        Assert.Equal("Team O'Hara", site.Value(Body + "txt_groupName"));
        // The edit keeps the new apostrophe as typed, read straight from the table.
        Click(site, edit, "btn_save", new() { ["txt_groupName"] = "Team O'Neil" });
        Assert.Equal("Team O'Neil", Db.Scalar("SELECT groupName FROM TA_Tbl_Usergroup WHERE groupId = $1", id));
    }

    [PageFact("Masters/TA_UI_Master_LevelRights.aspx")]
    public void Level_rights_keep_the_ticked_organisation_entries_with_their_parents()
    {
        using var site = SignIn();
        // The group is inserted directly with only a name, so the page is opened for a group this
        // test alone uses.
        Db.Execute("INSERT INTO TA_Tbl_Usergroup (groupName) VALUES ('M23 Levels')");
        int group = GroupId("M23 Levels");
        var page = $"Masters/TA_UI_Master_LevelRights.aspx?gid={group}";
        site.Get(page);
        Assert.Contains("Acme Industries", site.Text);
        Assert.Contains("M23 Levels", site.Text);
        // The checkbox's full name is read from the page and then posted as "__" plus that name,
        // which Click strips back to the full name instead of adding Body in front.
        var production = Regex.Match(site.Text, @"name=""([^""]*tvLevel_cs_0_1)""").Groups[1].Value;
        Click(site, page, "btn_save", new() { ["__" + production] = "on" });
        Assert.Contains("Level wise rights saved successfully", site.Text);
        // string_agg lists the saved level ids in ascending order, separated by commas. Only one
        // checkbox was ticked, yet two ids are stored: the ticked entry together with its parent,
        // as the test's name puts it.
        var levels = Db.Scalar("SELECT string_agg(LevelId::text, ',' ORDER BY LevelId) FROM TA_Tbl_LevelRights WHERE GroupId = $1", group);
        Assert.Equal("101,103", levels);
    }

    [PageFact("Masters/TA_UI_Master_usergroups_del.aspx")]
    public void A_user_group_with_employees_is_not_deleted()
    {
        using var site = SignIn();
        // Seed group 3 has employees mapped to it, so the delete Get is refused and the row keeps
        // IsDeleted 0.
        site.Get("Masters/TA_UI_Master_usergroups_del.aspx?gid=3");
        Assert.Contains("Cannot Delete this Record, It is Already mapped with Employee", site.Text);
        Assert.Equal(0, Db.Scalar("SELECT IsDeleted FROM TA_Tbl_Usergroup WHERE groupId = 3"));
    }

    [PageFact("Masters/TA_UI_Master_ProjectList.aspx")]
    public void M24_Projects_with_tasks_are_added_listed_viewed_modified_and_deleted()
    {
        using var site = SignIn();
        const string list = "Masters/TA_UI_Master_ProjectList.aspx", add = "Masters/TA_UI_Master_ProjectAdd.aspx";
        site.Get(list);
        Click(site, list, "btn_add");
        Assert.EndsWith("/Masters/TA_UI_Master_ProjectAdd.aspx", site.Url);
        // A project saved with no task rows is refused.
        Click(site, add, "btn_save", new() { ["txtProjectName"] = "Audit" });
        Assert.Contains("alert('Select the Task Details')", Alerts(site.Text));

        foreach (var (name, code) in new[] { ("M24 Payroll Audit", "PA1"), ("M24 Roll-out", "RO1") })
        {
            site.Get(add);
            // Each task is added by posting the grid's add link together with its footer
            // textboxes. Their names are read from site.Text before each Post, so the second task
            // uses the page that the first add returned.
            foreach (var task in new[] { "Plan", "Review" })
                Post(site, add, Name(site.Text, "lnkAdd"), new() { [Name(site.Text, "txtAdd_TaskName")] = task, [Name(site.Text, "txtAdd_Hours")] = "8" });
            Assert.Contains("Review", site.Text);
            // Dates are posted month first; the end date's day of 31 could not be a month.
            Click(site, add, "btn_save", new() { ["txtProjectName"] = name, ["txtProjectId"] = code, ["txtClientName"] = "Acme",
                ["ddlProjectStatus"] = "In Progress", ["txtProjectStartDate"] = "01/05/2026", ["txtProjectEndDate"] = "03/31/2026" });
            // A successful save answers with script that names the list page, not with an alert.
            Assert.Contains("TA_UI_Master_ProjectList.aspx", site.Text);
        }
        int id = Convert.ToInt32(Db.Scalar("SELECT Project_Id FROM TA_Tbl_Project WHERE Project_Name = 'M24 Payroll Audit'"));
        Assert.Equal(2L, Db.Scalar("SELECT count(*) FROM TA_Tbl_ProjectTask WHERE Project_Id = $1", id));
        site.Get(add);
        // The lowercase copy of an existing name is not stored: a case-insensitive count still
        // finds only one project.
        Click(site, add, "btn_save", new() { ["txtProjectName"] = "m24 payroll audit" });
        Assert.Equal(1L, Db.Scalar("SELECT count(*) FROM TA_Tbl_Project WHERE lower(Project_Name) = 'm24 payroll audit'"));

        site.Get(list);
        Assert.Contains("M24 Payroll Audit", site.Text);
        Assert.Contains("M24 Roll-out", site.Text);
        site.Get($"Masters/TA_UI_Master_ProjectView.aspx?Project_Id={id}");
        Assert.Contains("PA1", site.Text);
        Assert.Contains("Plan", site.Text);

        var edit = $"Masters/TA_UI_Master_ProjectAdd.aspx?Project_Id={id}";
        site.Get(edit);
        Assert.Equal("M24 Payroll Audit", site.Value(Body + "txtProjectName"));
        Assert.Equal("01/05/2026", site.Value(Body + "txtProjectStartDate"));
        // Name takes the first delete link on the page, so one task row is removed before the
        // save. The count after the save drops from two tasks to one.
        Post(site, edit, Name(site.Text, "lnkDelete"));
        Click(site, edit, "btn_save", new() { ["txtProjectName"] = "M24 Payroll Audit", ["ddlProjectStatus"] = "Completed" });
        Assert.Equal("Completed", Db.Scalar("SELECT Project_Status FROM TA_Tbl_Project WHERE Project_Id = $1", id));
        Assert.Equal(1L, Db.Scalar("SELECT count(*) FROM TA_Tbl_ProjectTask WHERE Project_Id = $1", id));

        site.Get(list);
        // Permanent delete with no row chosen in hdnSelectRow answers with an alert.
        Post(site, list, Name(site.Text, "btn_PermanentDelete"));
        Assert.Contains("alert(", site.Text);
        site.Get(list);
        // With the project id in hdnSelectRow, the project is only flagged: IsDeleted becomes 1
        // and the row stays.
        Post(site, list, Name(site.Text, "btn_PermanentDelete"), new() { [Body + "hdnSelectRow"] = id.ToString() });
        Assert.Equal(1, Db.Scalar("SELECT IsDeleted FROM TA_Tbl_Project WHERE Project_Id = $1", id));
    }

    [PageFact("Masters/TA_UI_Master_PF_ESIEntryList.aspx")]
    public void M26_PF_ESI_policies_are_added_listed_viewed_modified_deleted_and_purged()
    {
        // Signs in as the SuperAdmin account named in the summary.
        using var site = SignIn("admin", "admin@123");
        const string list = "Masters/TA_UI_Master_PF_ESIEntryList.aspx", add = "Masters/TA_UI_Master_PF_ESIEntryAdd.aspx";
        site.Get(list);
        Click(site, list, "btn_Add");
        Assert.EndsWith("/" + add, site.Url);
        // An empty PF employee share makes the save fail with the page's general alert.
        Click(site, add, "btn_save", new() { ["txt_PolicyName"] = "M26 Staff", ["txt_PFEmployee"] = "" });
        Assert.Contains("alert('Policy Cannot Added ')", site.Text);
        foreach (var (name, gender) in new[] { ("M26 Staff", "1"), ("M26 Workers", "2") })
        {
            site.Get(add);
            Click(site, add, "btn_save", new() { ["txt_PolicyName"] = name, ["ddlCompany"] = "101", ["ddlGender"] = gender,
                ["txt_PFEmployee"] = "12", ["txt_PFEmployer"] = "13", ["txt_ESIEmployee"] = "0.75", ["txt_ESIEmployer"] = "3.25" });
            Assert.Contains("alert('PF/ESI Policy saved successfully')", site.Text);
        }
        site.Get(add);
        // The lowercase repeat of M26 Staff is refused even with other share values.
        Click(site, add, "btn_save", new() { ["txt_PolicyName"] = "m26 staff", ["txt_PFEmployee"] = "1", ["txt_ESIEmployee"] = "1" });
        Assert.Contains("alert('Policy name already exists')", site.Text);

        site.Get(list);
        Assert.Contains("M26 Staff", site.Text);
        Assert.Contains("M26 Workers", site.Text);
        int id = Convert.ToInt32(Db.Scalar("SELECT PFESI_Id FROM TA_Tbl_PFESIPolicy WHERE PFESI_PolicyName = 'M26 Staff'"));
        // The view shows the company and the ESI employer share that were posted.
        site.Get($"Masters/TA_UI_MasterPFESIPolicyView.aspx?PFESI_Id={id}");
        Assert.Contains("Acme Industries", site.Text);
        Assert.Contains("3.25", site.Text);

        var edit = $"Masters/TA_UI_Master_PF_ESIEntryEdit.aspx?Policy_Id={id}";
        // The policy's category is loaded with it, so a save keeps it.
        Db.Execute("UPDATE TA_Tbl_PFESIPolicy SET EmployeeCategory = (SELECT min(CategoryId) FROM TA_Tbl_EmployeeCategory WHERE CategoryName = 'Contract') WHERE PFESI_Id = $1", id);
        site.Get(edit);
        Assert.Equal("M26 Staff", site.Value(Body + "txt_PolicyName"));
        // Only the PF employee share is posted as a change, 12 becoming 10. The category check
        // afterwards shows that the save did not overwrite the category.
        Click(site, edit, "btn_save", new() { ["txt_PFEmployee"] = "10" });
        Assert.Contains("alert('PF/ESI Policy modified successfully')", site.Text);
        Assert.Equal(10m, Db.Scalar("SELECT PF_Employee FROM TA_Tbl_PFESIPolicy WHERE PFESI_Id = $1", id));
        Assert.Equal("Contract", Db.Scalar("SELECT c.CategoryName FROM TA_Tbl_PFESIPolicy p JOIN TA_Tbl_EmployeeCategory c ON c.CategoryId = p.EmployeeCategory WHERE p.PFESI_Id = $1", id));

        site.Get(list);
        // The first delete button on the list is taken, so the IsDeleted check on M26 Staff's id
        // relies on its row coming first.
        var delete = Name(site.Text, "btnDelete");
        Post(site, list, delete);
        Assert.Contains("PF & ESI Deleted successfully", site.Text);
        Assert.Equal(1, Db.Scalar("SELECT IsDeleted FROM TA_Tbl_PFESIPolicy WHERE PFESI_Id = $1", id));
        site.Get(list);
        // Purging a flagged policy removes the row itself, so the id lookup returns null.
        Post(site, list, Name(site.Text, "btn_PermanentDelete"), new() { [Body + "hdnSelectRow"] = id.ToString() });
        Assert.Contains("Record Sucessfully Deleted", site.Text);
        Assert.Null(Db.Scalar("SELECT PFESI_Id FROM TA_Tbl_PFESIPolicy WHERE PFESI_Id = $1", id));
    }

    [PageFact("Masters/TA_UI_Master_LoanEntryList.aspx")]
    public void M25_Loans_are_applied_listed_viewed_modified_deleted_and_purged()
    {
        using var site = SignIn("admin", "admin@123");
        const string list = "Masters/TA_UI_Master_LoanEntryList.aspx", add = "Masters/TA_UI_Master_LoanApplicationAdd.aspx";
        site.Get(list);
        Click(site, list, "btn_Add");
        Assert.EndsWith("/" + add, site.Url);
        // A blank employee id renders the page's Validation script and stores nothing. The zero
        // count assumes there are no loans before this test, which is why the view-only test below
        // deletes the loan it inserts.
        Click(site, add, "btn_Add", new() { ["txt_EmployeeId"] = "", ["txt_LoanAmount"] = "1000", ["txt_LoanDurationMonth"] = "2" });
        Assert.Contains("<script>Validation()</script>", site.Text);
        Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM TA_Tbl_LoanDetails"));
        foreach (var amount in new[] { "12000", "3000" })
        {
            site.Get(add);
            // hdnMonthPayoff is the amount over twelve months, using integer division: 12000 gives
            // 1000 and 3000 gives 250.
            Click(site, add, "btn_Add", new() { ["txt_EmployeeId"] = "2001", ["txt_LoanAmount"] = amount, ["txt_LoanDurationMonth"] = "12",
                ["txt_DeductionstartMonth"] = "02/01/2026", ["hdnMonthPayoff"] = (int.Parse(amount) / 12).ToString(), ["txt_loanDescription"] = "Advance" });
            Assert.Contains("location.href='TA_UI_Master_LoanEntryList.aspx'", site.Text);
        }
        site.Get(add);
        // A deduction start month years before the others is refused.
        Click(site, add, "btn_Add", new() { ["txt_EmployeeId"] = "2001", ["txt_LoanAmount"] = "500", ["txt_LoanDurationMonth"] = "1",
            ["txt_DeductionstartMonth"] = "12/01/2019" });
        Assert.Contains("Please check Deduction Starting Month", site.Text);

        site.Get(list);
        Assert.Contains("12000", site.Text);
        Assert.Contains("3000", site.Text);
        int id = Convert.ToInt32(Db.Scalar("SELECT Loan_ID FROM TA_Tbl_LoanDetails WHERE Loan_Amount = 12000"));
        site.Get($"Masters/TA_UI_Master_LoanEntryView.aspx?Loan_ID={id}");
        Assert.Contains("Ravi", site.Text);
        // The view shows the start as month and year, which confirms the posted start month was
        // read month first.
        Assert.Contains("Feb/2026", site.Text);

        var edit = $"Masters/TA_UI_Master_LoanEntryModify.aspx?LoanId={id}";
        site.Get(edit);
        Assert.Equal("12000", site.Value(Body + "txt_LoanAmount"));
        // The modify posts 6000 over 6 months with a payoff of 1000. The stored amount reads back
        // as a bigint, hence 6000L.
        Click(site, edit, "btn_Add", new() { ["txt_LoanAmount"] = "6000", ["txt_LoanDurationMonth"] = "6", ["hdnMonthPayoff"] = "1000",
            ["txt_DeductionstartMonth"] = "03/01/2026" });
        Assert.Contains("location.href='TA_UI_Master_LoanEntryList.aspx'", site.Text);
        Assert.Equal(6000L, Db.Scalar("SELECT Loan_Amount FROM TA_Tbl_LoanDetails WHERE Loan_ID = $1", id));

        site.Get(list);
        // The first delete button on the list is taken, and the check after it expects that button
        // to be the 12000 loan's.
        Post(site, list, Name(site.Text, "btnDelete"));
        Assert.Contains("alert('Loan Detail deleted successfully')", site.Text);
        Assert.Equal(1, Db.Scalar("SELECT IsDeleted FROM TA_Tbl_LoanDetails WHERE Loan_ID = $1", id));
        site.Get(list);
        Post(site, list, Name(site.Text, "btn_PermanentDelete"), new() { [Body + "hdnSelectRow"] = id.ToString() });
        Assert.Null(Db.Scalar("SELECT Loan_ID FROM TA_Tbl_LoanDetails WHERE Loan_ID = $1", id));
        // After the purge, only the 3000 loan is left.
        Assert.Equal(1L, Db.Scalar("SELECT count(*) FROM TA_Tbl_LoanDetails"));
    }

    [PageFact("Masters/TA_UI_Master_ShiftPattern.aspx")]
    public void M10_Shift_patterns_are_added_listed_viewed_and_deleted()
    {
        using var site = SignIn("admin", "admin@123");
        const string list = "Masters/TA_UI_Master_ShiftPattern.aspx", add = "Masters/TA_UI_Master_ShiftPatternAdd.aspx";
        // The ids of the two seeded shifts are kept as strings so they can be posted as drop-down
        // values.
        var morning = Db.Scalar("SELECT Shift_Id FROM TA_Tbl_Shift WHERE Shift_ShortName = 'M21M'").ToString();
        var night = Db.Scalar("SELECT Shift_Id FROM TA_Tbl_Shift WHERE Shift_ShortName = 'M21N'").ToString();
        site.Get(list);
        Click(site, list, "btn_Add");
        Assert.EndsWith("/" + add, site.Url);
        // A save before the company is chosen is refused.
        Click(site, add, "btn_Add", new() { ["txt_PatternName"] = "M10 Two" });
        Assert.Contains("alert('Select Company')", site.Text);
        // Each list ends with -1, which is posted as a day's shift and stored as -1. M10 Two has
        // two days and M10 Three has three.
        foreach (var (name, shifts) in new[] { ("M10 Two", new[] { morning, "-1" }), ("M10 Three", new[] { morning, night, "-1" }) })
        {
            site.Get(add);
            // The company postback comes first, and the day-count postback repeats the company.
            // The page then shows the company's shifts, as the M21N check confirms.
            Post(site, add, Body + "ddlCompany", new() { [Body + "ddlCompany"] = "101" });
            Post(site, add, Body + "ddl_NoDays", new() { [Body + "ddlCompany"] = "101", [Body + "ddl_NoDays"] = shifts.Length.ToString() });
            Assert.Contains("M21N", site.Text);
            var fields = new Dictionary<string, string> { ["txt_PatternName"] = name, ["ddlCompany"] = "101", ["ddl_NoDays"] = shifts.Length.ToString() };
            // Day drop-downs are numbered from 1, so M10 Three posts ddl_Pattern1 as morning,
            // ddl_Pattern2 as night and ddl_Pattern3 as -1.
            for (int day = 1; day <= shifts.Length; day++)
                fields["ddl_Pattern" + day] = shifts[day - 1];
            Click(site, add, "btn_Add", fields);
            Assert.Contains("alert('Shift Pattern saved successfully')", site.Text);
        }
        Assert.Equal(Convert.ToInt32(night), Db.Scalar("SELECT Day2_Shift FROM TA_Tbl_ShiftPattern WHERE Pattern_Name = 'M10 Three'"));
        Assert.Equal(-1, Db.Scalar("SELECT Day3_Shift FROM TA_Tbl_ShiftPattern WHERE Pattern_Name = 'M10 Three'"));

        site.Get(list);
        Assert.Contains("M10 Two", site.Text);
        Assert.Contains("M10 Three", site.Text);
        int id = Convert.ToInt32(Db.Scalar("SELECT ShiftPattern_Id FROM TA_Tbl_ShiftPattern WHERE Pattern_Name = 'M10 Three'"));
        site.Get($"Masters/TA_UI_Master_ShiftPatternView.aspx?PatternId={id}");
        Assert.Contains("Acme Industries", site.Text);
        Assert.Contains("M21N", site.Text);

        site.Get(list);
        // RowWith narrows the HTML to the M10 Two row, so Name takes that row's delete button
        // rather than the first one on the page.
        Post(site, list, Name(RowWith(site.Text, "M10 Two"), "btnDelete"));
        Assert.Contains("alert('Shift Pattern deleted successfully')", site.Text);
        // Only M10 Three is left among the M10 patterns, so this delete removes the row.
        Assert.Equal(1L, Db.Scalar("SELECT count(*) FROM TA_Tbl_ShiftPattern WHERE Pattern_Name LIKE 'M10%'"));
    }

    [PageFact("Masters/TA_UI_Master_TaxPolicy.aspx")]
    public void M27_Tax_policies_with_their_slabs_are_added_listed_viewed_deleted_and_purged()
    {
        using var site = SignIn("admin", "admin@123");
        const string list = "Masters/TA_UI_Master_TaxPolicy.aspx", add = "Masters/TA_UI_Master_TaxPolicyAdd.aspx";
        site.Get(list);
        Click(site, list, "btn_Add");
        Assert.EndsWith("/" + add, site.Url);
        // The third name repeats the first in lowercase and must be refused; the assertion picks
        // the expected text by its lowercase m27 start.
        foreach (var name in new[] { "M27 Staff TDS", "M27 Workers TDS", "m27 staff tds" })
        {
            site.Get(add);
            var fields = new Dictionary<string, string> { ["txt_PolicyName"] = name, ["ddlCompany"] = "101", ["ddlGender"] = "1" };
            // Slab 1 runs TDS 250000 to 499999 at 5 and professional 5000 to 9999 at 50. Slab 3
            // runs 750000 to 999999 at 15 with a professional amount of 150.
            for (int slab = 1; slab <= 3; slab++)
            {
                fields["txt_TdsRangeFrom_" + slab] = (slab * 250000).ToString();
                fields["txt_TdsRangeTo_" + slab] = (slab * 250000 + 249999).ToString();
                fields["txt_TdsRangePercent_" + slab] = (slab * 5).ToString();
                fields["txt_ProfRangeFrom_" + slab] = (slab * 5000).ToString();
                fields["txt_ProfRangeTo_" + slab] = (slab * 5000 + 4999).ToString();
                fields["txt_ProfTaxAmount_" + slab] = (slab * 50).ToString();
            }
            Click(site, add, "btn_save", fields);
            Assert.Contains(name.StartsWith("m27") ? "alert('Policy name already exist')" : "location.href='TA_UI_Master_TaxPolicy.aspx'", site.Text);
        }
        int id = Convert.ToInt32(Db.Scalar("SELECT TaxPolicy_Id FROM TA_Tbl_TaxPolicy WHERE TaxPolicyName = 'M27 Staff TDS'"));
        Assert.Equal(3L, Db.Scalar("SELECT count(*) FROM TA_Tbl_TaxPolicy_TDS WHERE TaxPolicy_Id = $1", id));

        site.Get(list);
        Assert.Contains("M27 Staff TDS", site.Text);
        Assert.Contains("M27 Workers TDS", site.Text);
        site.Get($"Masters/TA_UI_Master_TaxPolicyView.aspx?TaxPolicy_Id={id}");
        Assert.Contains("Acme Industries", site.Text);
        Assert.Contains("Male", site.Text);
        // 749999 is slab 2's TDS upper bound, and 150 is slab 3's professional amount.
        Assert.Contains("749999", site.Text);
        Assert.Contains("150", site.Text);

        var modify = $"Masters/TA_UI_Master_TaxPolicyModify.aspx?Policy_Id={id}";
        site.Get(modify);
        Assert.Equal("M27 Staff TDS", site.Value(Body + "txt_PolicyName"));
        Assert.Equal("250000", site.Value(Body + "txt_TdsRangeFrom_1"));
        // Only slab 1's percentage is posted. The checks read 7 back for the slab that starts at
        // 250000 and still find three TDS rows, so the modify leaves the slab count unchanged.
        Click(site, modify, "btn_save", new() { ["txt_TdsRangePercent_1"] = "7" });
        Assert.Equal(7m, Db.Scalar("SELECT Tds_Percentage FROM TA_Tbl_TaxPolicy_TDS WHERE TaxPolicy_Id = $1 AND Tds_RangeFrom = 250000", id));
        Assert.Equal(3L, Db.Scalar("SELECT count(*) FROM TA_Tbl_TaxPolicy_TDS WHERE TaxPolicy_Id = $1", id));

        site.Get(list);
        // RowWith limits the search to the M27 Staff TDS row, so its own delete button is posted.
        Post(site, list, Name(RowWith(site.Text, "M27 Staff TDS"), "btnDelete"));
        Assert.Contains("Tax Policy deleted successfully", site.Text);
        Assert.Equal(1, Db.Scalar("SELECT IsDeleted FROM TA_Tbl_TaxPolicy WHERE TaxPolicy_Id = $1", id));
        site.Get(list);
        Post(site, list, Name(site.Text, "btn_PermanentDelete"), new() { [Body + "hdnSelectRow"] = id.ToString() });
        Assert.Contains("Record Sucessfully Deleted", site.Text);
        // The purge also removes the policy's TDS slab rows.
        Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM TA_Tbl_TaxPolicy_TDS WHERE TaxPolicy_Id = $1", id));
    }

    /// <summary>RR01's group AddNoModify (Data/97_restricted_rights.sql) may add loans and tax policies (menu 317) but not modify them.</summary>
    [PageFact("Masters/TA_UI_Master_LoanEntryModify.aspx")]
    public void A_group_that_may_add_but_not_modify_payroll_masters_is_sent_from_their_modify_pages()
    {
        // The policy is inserted directly so its modify page has a real id; the loan modify page
        // is opened with id 0.
        int id = Convert.ToInt32(Db.Scalar("INSERT INTO TA_Tbl_TaxPolicy (TaxPolicyName, companyID, Gender) VALUES ('M27 Add Only', 101, '1') RETURNING TaxPolicy_Id"));
        using var site = SignIn("RR01", "emp@1001");
        foreach (var modify in new[] { "Masters/TA_UI_Master_LoanEntryModify.aspx?LoanId=0", $"Masters/TA_UI_Master_TaxPolicyModify.aspx?Policy_Id={id}" })
        {
            site.Get(modify);
            // Both modify pages send this user to the masters landing page instead of opening.
            Assert.EndsWith("/MasterLandingPage.aspx", site.Url);
        }
    }

    [PageFact("Masters/TA_UI_Master_LoanEntryList.aspx")]
    public void M25_A_group_that_may_only_view_loans_purges_no_deleted_loan()
    {
        // A loan already flagged as deleted is inserted for employee code 2001, and RETURNING
        // gives its id.
        int id = Convert.ToInt32(Db.Scalar("INSERT INTO TA_Tbl_LoanDetails (Employee_Id, Loan_Amount, Total_DeductionMonth, Deduction_StartMonth, " +
            "Loan_BalanceAmount, IsDeleted) SELECT Employee_Id, 1000, 1, '2026-02-01', 1000, 1 FROM TA_Tbl_Employee WHERE Employee_Code_Id = '2001' RETURNING Loan_ID"));
        using var site = SignIn("RR01", "emp@1001");   // group AddNoModify of Data/97_restricted_rights.sql
        const string list = "Masters/TA_UI_Master_LoanEntryList.aspx";
        site.Get(list);
        // The permanent-delete target is posted by its full name, without reading it from the
        // page.
        Post(site, list, Body + "btn_PermanentDelete", new() { [Body + "hdnSelectRow"] = id.ToString() });
        Assert.Equal(1L, Db.Scalar("SELECT count(*) FROM TA_Tbl_LoanDetails WHERE Loan_ID = $1", id));
        // Removes the loan again, because the loan test counts zero loans at its start.
        Db.Execute("DELETE FROM TA_Tbl_LoanDetails WHERE Loan_ID = $1", id);
    }

    [PageFact("Masters/TA_UI_Master_TaxPolicyAdd.aspx")]
    public void M27_A_blank_TDS_field_is_refused_before_saving_and_professional_slabs_may_stay_empty()
    {
        using var site = SignIn("admin", "admin@123");
        const string add = "Masters/TA_UI_Master_TaxPolicyAdd.aspx";
        var fields = new Dictionary<string, string> { ["txt_PolicyName"] = "M27 Blank TDS", ["ddlCompany"] = "101" };
        for (int slab = 1; slab <= 3; slab++)
        {
            fields["txt_TdsRangeFrom_" + slab] = (slab * 250000).ToString();
            // Slab 2 has an empty upper bound, and no professional fields are posted at all.
            fields["txt_TdsRangeTo_" + slab] = slab == 2 ? "" : (slab * 250000 + 249999).ToString();
            fields["txt_TdsRangePercent_" + slab] = (slab * 5).ToString();
        }
        site.Get(add);
        // new(fields) copies the dictionary, so the event keys Click adds stay off the shared one.
        Click(site, add, "btn_save", new(fields));
        Assert.Contains("alert('Please enter range and percentage for every slab')", site.Text);
        Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM TA_Tbl_TaxPolicy WHERE TaxPolicyName = 'M27 Blank TDS'"));

        site.Get(add);
        // The copy fills slab 2's bound with 749999 and uses a new name. The save succeeds with
        // three TDS rows and no professional rows, so empty professional slabs are accepted.
        Click(site, add, "btn_save", new(fields) { ["txt_PolicyName"] = "M27 TDS Only", ["txt_TdsRangeTo_2"] = "749999" });
        Assert.Contains("location.href='TA_UI_Master_TaxPolicy.aspx'", site.Text);
        int id = Convert.ToInt32(Db.Scalar("SELECT TaxPolicy_Id FROM TA_Tbl_TaxPolicy WHERE TaxPolicyName = 'M27 TDS Only'"));
        Assert.Equal(3L, Db.Scalar("SELECT count(*) FROM TA_Tbl_TaxPolicy_TDS WHERE TaxPolicy_Id = $1", id));
        Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM TA_Tbl_TaxPolicy_Prof WHERE TaxPolicy_Id = $1", id));
    }

    /// <summary>A tax policy without professional tax slabs opens in the modify page.</summary>
    [PageFact("Masters/TA_UI_Master_TaxPolicyModify.aspx")]
    public void A_tax_policy_without_professional_tax_slabs_opens_for_modifying()
    {
        // The policy is inserted directly, with no slab rows of either kind.
        int id = Convert.ToInt32(Db.Scalar("INSERT INTO TA_Tbl_TaxPolicy (TaxPolicyName, companyID, Gender) VALUES ('M27 No Prof', 101, '1') RETURNING TaxPolicy_Id"));
        using var site = SignIn("admin", "admin@123");
        site.Get($"Masters/TA_UI_Master_TaxPolicyModify.aspx?Policy_Id={id}");
        Assert.Equal("M27 No Prof", site.Value(Body + "txt_PolicyName"));
    }

    [PageFact("Masters/TA_UI_Master_ShiftRoaster.aspx")]
    public void M11_Shift_rosters_are_added_listed_viewed_modified_and_deleted_and_hold_their_patterns()
    {
        // Two one-day patterns, each holding -1 for its single day, are inserted for the roster
        // drop-downs.
        foreach (var name in new[] { "M11 Early", "M11 Late" })
            Db.Execute("INSERT INTO TA_Tbl_ShiftPattern (Pattern_Name, Shift_days, Day1_Shift, Level_Id) VALUES ($1, 1, -1, 101)", name);
        var early = Db.Scalar("SELECT ShiftPattern_Id FROM TA_Tbl_ShiftPattern WHERE Pattern_Name = 'M11 Early'").ToString();
        var late = Db.Scalar("SELECT ShiftPattern_Id FROM TA_Tbl_ShiftPattern WHERE Pattern_Name = 'M11 Late'").ToString();
        using var site = SignIn("admin", "admin@123");
        const string list = "Masters/TA_UI_Master_ShiftRoaster.aspx", add = "Masters/TA_UI_Master_ShiftRoasterAdd.aspx";
        site.Get(list);
        Click(site, list, "btn_Add");
        Assert.EndsWith("/" + add, site.Url);
        foreach (var (name, patterns) in new[] { ("M11 Rotation", new[] { early, late }), ("M11 Fixed", new[] { early }) })
        {
            site.Get(add);
            Post(site, add, Body + "ddlCompany", new() { [Body + "ddlCompany"] = "101" });
            var fields = new Dictionary<string, string> { ["ddlCompany"] = "101", ["txt_RoasterName"] = name, ["ddl_Nopatterns"] = patterns.Length.ToString() };
            // Saving with a pattern count but no pattern chosen is refused. The returned page is
            // then where the repeater's drop-down names are read from.
            Click(site, add, "btn_Save", new(fields));
            Assert.Contains("alert('Select the company, the roster name and a pattern for each place.')", site.Text);
            // Repeater items are named ctl00, ctl01 and so on. Name returns for example
            // ctl00$BodyContentPH$rptPatterns$ctl01$ddl_Pattern, and cutting Body.Length
            // characters leaves rptPatterns$ctl01$ddl_Pattern, which Click prefixes again. The
            // ctl0 form only fits indexes below ten.
            for (int i = 0; i < patterns.Length; i++)
                fields[Name(site.Text, $"rptPatterns$ctl0{i}$ddl_Pattern")[(Body.Length)..]] = patterns[i];
            Click(site, add, "btn_Save", fields);
            Assert.Contains("Shift roster saved successfully", site.Text);
        }
        // The second place of M11 Rotation holds the late pattern, in the order posted.
        Assert.Equal(Convert.ToInt32(late), Db.Scalar("SELECT Pattern2 FROM TA_Tbl_ShiftRoaster WHERE ShiftRoaster_Name = 'M11 Rotation'"));

        site.Get(list);
        Assert.Contains("M11 Rotation", site.Text);
        Assert.Contains("M11 Fixed", site.Text);
        int id = Convert.ToInt32(Db.Scalar("SELECT ShiftRoaster_Id FROM TA_Tbl_ShiftRoaster WHERE ShiftRoaster_Name = 'M11 Rotation'"));
        site.Get($"Masters/TA_UI_Master_ShiftRoasterView.aspx?RoasterId={id}&Nodays=2");
        Assert.Contains("M11 Late", site.Text);

        // The list's Edit opens the roster's modify page.
        site.Get(list);
        // The regex takes the text from the roster's name to the end of its row, so Name finds
        // that row's edit button.
        Post(site, list, Name(Regex.Match(site.Text, "M11 Rotation<.*?</tr>", RegexOptions.Singleline).Value, "btnEdit"));
        var modify = $"Masters/TA_UI_Master_ShiftRoasterModify.aspx?Id={id}&Nodays=2&companyId=101";
        // The request's query string is appended to site.Url so the whole modify link can be
        // compared, including its id, day count and company.
        Assert.Equal("/" + modify, site.Url + site.Response.RequestMessage.RequestUri.Query);
        Assert.Equal("M11 Rotation", site.Value(Body + "txt_RoasterName"));
        site.Get($"Masters/ShiftRoasterServer.aspx?ddlno=2&newvalue={early}");
        site.Get(modify);
        // Renaming and saving answers with script that replaces the location with the roster list.
        Click(site, modify, "btn_Save", new() { ["txt_RoasterName"] = "M11 Rotation B", ["ddl_Nopatterns"] = "2" });
        Assert.Contains("location.replace('TA_UI_Master_ShiftRoaster.aspx')", site.Text);
        Assert.Equal("M11 Rotation B", Db.Scalar("SELECT ShiftRoaster_Name FROM TA_Tbl_ShiftRoaster WHERE ShiftRoaster_Id = $1", id));

        // Patterns that rosters use offer no delete.
        site.Get("Masters/TA_UI_Master_ShiftPattern.aspx");
        var row = Regex.Match(site.Text, "M11 Early.*?</tr>", RegexOptions.Singleline).Value;
        Assert.Contains("btnEdit", row);
        // Name returns an empty string when nothing matches, so an empty result shows that the row
        // has no delete button.
        Assert.Equal("", Name(row, "btnDelete"));

        // The view offers Delete for a live roster and, to SuperAdmin, Restore for a deleted one.
        var view = $"Masters/TA_UI_Master_ShiftRoasterView.aspx?RoasterId={id}&Nodays=2";
        // site.Get returns the page's HTML, which is passed straight to Name; a live roster shows
        // no Restore.
        Assert.Equal("", Name(site.Get(view), "btn_Restore"));
        // The view's buttons are posted with their bare ids as targets, not with full names.
        Post(site, view, "btn_Delete");
        Assert.Contains("Shift Roster deleted successfully", site.Text);
        // A deleted roster's view no longer offers Delete.
        Assert.Equal("", Name(site.Get(view), "btn_Delete"));
        Post(site, view, "btn_Restore");
        Assert.Contains("Shift roster restored successfully", site.Text);
        // Restoring sets IsDeleted back to 0.
        Assert.Equal(0, Convert.ToInt32(Db.Scalar("SELECT IsDeleted FROM TA_Tbl_ShiftRoaster WHERE ShiftRoaster_Id = $1", id)));

        site.Get(list);
        Post(site, list, Name(site.Text, "btnDelete"));
        // With the two rosters saved above as the only rows, one remaining row shows that the
        // list's delete removes a row outright.
        Assert.Equal(1L, Db.Scalar("SELECT count(*) FROM TA_Tbl_ShiftRoaster"));
    }

    [PageFact("Masters/ShiftPatternRemote.aspx")]
    public void Shift_pattern_and_roster_endpoints_build_day_pickers_and_report_overlapping_shifts()
    {
        // Adds a shift at level 101 that runs from five in the morning to one in the afternoon,
        // with short name M21D.
        Db.Execute("INSERT INTO TA_Tbl_Shift (Level_Id, Shift_Name, Shift_ShortName, Shift_StartTime, Shift_EndTime) VALUES (101, 'Dawn', 'M21D', '05:00 AM', '01:00 PM')");
        string Shift(string code) => Db.Scalar("SELECT Shift_Id FROM TA_Tbl_Shift WHERE Shift_ShortName = $1", code).ToString();
        using var site = SignIn("admin", "admin@123");
        // Daily=2 renders a daily picker that includes ddl_DPattern2 and lists shift names such as
        // Dawn as options.
        site.Get("Masters/RemoteDaily.aspx?Daily=2");
        Assert.Contains("ddl_DPattern2", site.Text);
        Assert.Contains(">Dawn<", site.Text);
        Assert.Contains("ddl_WeeklyPattern7", site.Get("Masters/TA_UI_Master_ShiftRemote.aspx?Pattern=Weekly"));
        // Shift ids are joined with *, and the endpoint answers with the overlapping pair's short
        // names; M21M with M21N gives no overlap text.
        Assert.Equal("Shift Overlapping for M21N And M21D", site.Get($"Masters/ShiftPatternRemote.aspx?shiftValue={Shift("M21N")}*{Shift("M21D")}").Trim());
        Assert.DoesNotContain("Overlapping", site.Get($"Masters/ShiftPatternRemote.aspx?shiftValue={Shift("M21M")}*{Shift("M21N")}"));

        // Two-day patterns whose first day is M21N or M21D and whose second day is -1.
        foreach (var (name, shift) in new[] { ("M11 Nights", Shift("M21N")), ("M11 Dawns", Shift("M21D")) })
            Db.Execute("INSERT INTO TA_Tbl_ShiftPattern (Pattern_Name, Shift_days, Day1_Shift, Day2_Shift, Level_Id) VALUES ($1, 2, $2::int, -1, 101)", name, shift);
        string Pattern(string name) => Db.Scalar("SELECT ShiftPattern_Id FROM TA_Tbl_ShiftPattern WHERE Pattern_Name = $1", name).ToString();
        // rost carries the display names in the same * order as the pattern ids, and the answer
        // uses those names.
        site.Get($"Masters/ShiftRosterRemote.aspx?shiftPatternValue={Pattern("M11 Nights")}*{Pattern("M11 Dawns")}&rost=Nights*Dawns");
        Assert.Equal("Shift Overlapping for Nights And Dawns", site.Text.Trim());
        // The same pattern given twice is not reported as overlapping; the endpoint answers
        // Success.
        site.Get($"Masters/ShiftRosterRemote.aspx?shiftPatternValue={Pattern("M11 Dawns")}*{Pattern("M11 Dawns")}&rost=Dawns*Dawns");
        Assert.Equal("Success", site.Text.Trim());
    }
}
