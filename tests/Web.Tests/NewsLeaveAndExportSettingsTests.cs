/*
 * Drives the organization-settings pages end to end over HTTP as ASP.NET WebForms postbacks, then
 * checks both the returned HTML or alerts and the stored rows. Each test signs in with SignIn to
 * get its own client, fetches a page with Get, and only then posts to it. The postback is built
 * from the hidden fields of the last page the client saw, so the page must be fetched first. Click
 * and the News, Export and Popup helpers build the posted form: the event target names the control
 * that was "clicked", and the other fields carry the inputs. The tests share one database. Several
 * insert, change or delete rows directly, and some put values back afterwards (in a finally block
 * in one case) so that other tests see the expected state.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Web.Tests;

/// <summary>
/// Organization settings: news (O08), logged-in users (O10), leave and approval settings
/// with CC mail groups (O06), folder configuration and API list (Y08). Pages and rights come from
/// Data/51_news_approval_settings.sql. admin is SuperAdmin.
/// </summary>
public class NewsLeaveAndExportSettingsTests
{
    /// <summary>
    /// Prefix of the unique (name-attribute) ids of controls inside the body content placeholder.
    /// Names use "$" as the separator, while rendered element ids use "_", as in the
    /// ctl00_BodyContentPH_ pattern matched further down.
    /// </summary>
    const string P = "ctl00$BodyContentPH$";

    /// <summary>
    /// Fetches the login page first so the sign-in postback carries its form state, then posts the
    /// credentials as a click on btn_Enter. Every call returns a new client with its own session,
    /// so one test can hold two users signed in at once.
    /// </summary>
    static SiteClient SignIn(string user = "admin", string password = "admin@123")
    {
        var site = new SiteClient();
        site.Get("Index.aspx");
        site.PostBack("Index.aspx", "btn_Enter", new Dictionary<string, string> { ["txt_UserName"] = user, ["txt_Password"] = password });
        return site;
    }

    /// <summary>
    /// Posts the page back as a click on the control (button or link) with the given unique id. Mono renders
    /// __PREVIOUSPAGE of a validating link escaped ("Organization%20Settings") and compares it with the unescaped
    /// path, so the post would count as a cross-page post: it goes back unescaped (as in SystemSettingsTests).
    /// </summary>
    static string Click(SiteClient site, string page, string target, params (string Name, string Value)[] fields)
    {
        // The given fields become the form. ToDictionary throws if the same control name is passed
        // twice, so each name may appear only once.
        var form = fields.ToDictionary(f => f.Name, f => f.Value);
        // Pages that render no __PREVIOUSPAGE get none added. The value is read from the page
        // fetched last, which is why callers Get the page before clicking.
        if (site.Value("__PREVIOUSPAGE") is string previous)
            form["__PREVIOUSPAGE"] = Uri.UnescapeDataString(previous);
        // The server raises the event of the control named here. The target is set after the
        // fields, so it overrides any field of the same name.
        form["__EVENTTARGET"] = target;
        form["__EVENTARGUMENT"] = "";
        return site.PostBack(page, null, form);
    }

    /// <summary>
    /// A date relative to today in month/day/year form. For example, Day(1) is tomorrow and Day(-3)
    /// is three days ago, which the add page must refuse.
    /// </summary>
    static string Day(int offset) => DateTime.Today.AddDays(offset).ToString("MM/dd/yyyy");

    /// <summary>
    /// The form of a news item (not a banner) placed left and marked active. It runs from
    /// today+from to today+to, and its description is the title plus " text". Radio groups are
    /// posted with the id of the chosen button as their value.
    /// </summary>
    static (string, string)[] News(string title, int from, int to) => new[] {
        (P + "NewsBanner", "rbtnNews"), (P + "Position", "rbleftNews"), (P + "txtDate", Day(from)), (P + "txtToDate", Day(to)),
        (P + "cbActive", "on"), (P + "txtTitle", title), (P + "txtDescription", title + " text") };

    /// <summary>
    /// Walks one news item through add, a refused past date, listing, editing, soft delete and
    /// visibility for a second signed-in user.
    /// </summary>
    [PageFact("Organization Settings/Organization_NewsView.aspx")]
    public void O08_News_is_added_listed_modified_deleted_and_restored()
    {
        using var site = SignIn();
        // Each add starts from a fresh Get of the add page, because the previous response is the
        // save result rather than an empty form.
        foreach (var title in new[] { "O08 Fire drill", "O08 Holiday party" })
        {
            site.Get("Organization Settings/Organization_News.aspx");
            Click(site, "Organization Settings/Organization_News.aspx", P + "btn_save", News(title, 1, 5));
            Assert.Contains("News & Events Saved Successfully", Alerts(site.Text));
        }
        site.Get("Organization Settings/Organization_News.aspx");
        // A from date three days in the past must be refused, and the check below makes sure no
        // row was stored anyway.
        Click(site, "Organization Settings/Organization_News.aspx", P + "btn_save", News("O08 Late", -3, 5));
        Assert.Contains("From Date Should not be lesser than current date", Alerts(site.Text));
        Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM TA_Tbl_NewsEvent WHERE NewsEventTitle = 'O08 Late'"));

        var list = site.Get("Organization Settings/Organization_NewsView.aspx");
        Assert.Contains(">O08 Fire drill<", list);
        Assert.Contains(">O08 Holiday party<", list);
        // The id is read back by title so the edit and delete steps can address this exact row.
        var id = Convert.ToInt32(Db.Scalar("SELECT NewsEventId FROM TA_Tbl_NewsEvent WHERE NewsEventTitle = 'O08 Holiday party'"));

        var edit = "Organization Settings/Organization_NewsEdit.aspx?nId=" + id;
        site.Get(edit);
        // The value attribute may come before or after the id attribute, so the pattern has two
        // alternatives. Skip(1) drops the whole match, and First takes whichever capture group
        // matched.
        Assert.Equal("O08 Holiday party", Regex.Match(site.Text, "id=\"[^\"]*txtTitle\"[^>]*value=\"([^\"]*)\"|value=\"([^\"]*)\"[^>]*id=\"[^\"]*txtTitle\"").Groups.Values.Skip(1).First(g => g.Success).Value);
        Click(site, edit, P + "btn_save", News("O08 Year-end party", 2, 9));
        Assert.Contains("Saved Successfully", Alerts(site.Text));
        // Comparing the stored end date, formatted like Day, with Day(9) proves the edit saved the
        // new dates and not only the title.
        Assert.Equal(Day(9), Db.Scalar("SELECT to_char(NewsEventToDate, 'MM/DD/YYYY') FROM TA_Tbl_NewsEvent WHERE NewsEventId = $1", id));

        site.Get("Organization Settings/Organization_NewsView.aspx");
        // The list page takes the selected row through the hdnSelectRow hidden field, so the id is
        // posted there instead of ticking a box.
        site.PostBack("Organization Settings/Organization_NewsView.aspx", P + "btn_Delete", new Dictionary<string, string> { [P + "hdnSelectRow"] = id.ToString() });
        Assert.Contains("deleted successfully", Alerts(site.Text));
        // IsDeleted set to 1 shows the delete only flags the row; the row itself stays, which the
        // restore test relies on.
        Assert.Equal(1, Db.Scalar("SELECT IsDeleted FROM TA_Tbl_NewsEvent WHERE NewsEventId = $1", id));
        // Deleted news stays in SuperAdmin's list, marked red; an Admin no longer sees it.
        Assert.Matches("nId=" + id + "'.*?lblIsDeleted\" style=\"color:Red;\"", Regex.Replace(site.Get("Organization Settings/Organization_NewsView.aspx"), "\\s+", " "));
        // A second client signs in as another user, while the first client stays signed in.
        using var admin = SignIn("O025B", "emp@1002");
        // The trailing quote after the id keeps, for example, id 12 from matching a link to
        // nId=123. The other item staying listed shows that only the deleted one is hidden.
        Assert.DoesNotContain("nId=" + id + "'", admin.Get("Organization Settings/Organization_NewsView.aspx"));
        Assert.Contains(">O08 Fire drill<", admin.Text);
    }

    /// <summary>Adds a news item through the add page; returns its id.</summary>
    static object AddNews(SiteClient site, string title)
    {
        // Uses the same dates as the first test (tomorrow to five days ahead), so the add is
        // accepted. The newest row with the title is returned, which copes with the same title
        // being stored by earlier runs. The id comes back untyped, so callers convert it with
        // ToString or Convert.
        site.Get("Organization Settings/Organization_News.aspx");
        Click(site, "Organization Settings/Organization_News.aspx", P + "btn_save", News(title, 1, 5));
        return Db.Scalar("SELECT NewsEventId FROM TA_Tbl_NewsEvent WHERE NewsEventTitle = $1 ORDER BY NewsEventId DESC LIMIT 1", title);
    }

    /// <summary>Each edit page saves the news it opened, though another edit page was opened after it.</summary>
    [PageFact("Organization Settings/Organization_NewsEdit.aspx")]
    public void O08_Edit_page_saves_its_own_news_when_another_is_opened_after_it()
    {
        using var site = SignIn();
        // Two separate items are needed so the check can see which one the save touched.
        var (a, b) = (AddNews(site, "O08 Edit A"), AddNews(site, "O08 Edit B"));
        var edit = "Organization Settings/Organization_NewsEdit.aspx?nId=" + a;
        site.Get(edit);
        // Opening B's edit page after A's is the step that could make a save land on the wrong
        // item.
        site.Ajax("Organization Settings/Organization_NewsEdit.aspx?nId=" + b); // a second tab
        // The save is posted to A's edit address, after B's page was opened.
        Click(site, edit, P + "btn_save", News("O08 Edit A2", 1, 6));
        Assert.Contains("Saved Successfully", Alerts(site.Text));
        Assert.Equal("O08 Edit A2", Db.Scalar("SELECT NewsEventTitle FROM TA_Tbl_NewsEvent WHERE NewsEventId = $1", a));
        // B must keep its original title, proving the save reached A alone.
        Assert.Equal("O08 Edit B", Db.Scalar("SELECT NewsEventTitle FROM TA_Tbl_NewsEvent WHERE NewsEventId = $1", b));
    }

    /// <summary>SuperAdmin, who may delete, is shown Restore and gets deleted news back with it.</summary>
    [PageFact("Organization Settings/Organization_NewsView.aspx")]
    public void O08_SuperAdmin_restores_deleted_news()
    {
        using var site = SignIn();
        // Kept as a string because it is posted as a form value; it is parsed back to a number for
        // the query at the end.
        var id = AddNews(site, "O08 Restore me").ToString();
        site.Get("Organization Settings/Organization_NewsView.aspx");
        site.PostBack("Organization Settings/Organization_NewsView.aspx", P + "btn_Delete", new Dictionary<string, string> { [P + "hdnSelectRow"] = id });
        // The Restore button is found by its name attribute on the list reloaded after the delete.
        Assert.Contains("name=\"" + P + "btn_Restore\"", site.Get("Organization Settings/Organization_NewsView.aspx"));
        site.PostBack("Organization Settings/Organization_NewsView.aspx", P + "btn_Restore", new Dictionary<string, string> { [P + "hdnSelectRow"] = id });
        // IsDeleted back to 0 means the restore cleared the soft-delete flag on the same row.
        Assert.Equal(0, Db.Scalar("SELECT IsDeleted FROM TA_Tbl_NewsEvent WHERE NewsEventId = $1", int.Parse(id)));
    }

    /// <summary>
    /// The list reads the login entries of the application cache, which sign-in writes only after a
    /// passing licence check; without a licence the list is empty and logging out nobody says so.
    /// </summary>
    [PageFact("Organization Settings/LoginList.aspx")]
    public void O10_Logged_in_users_list_opens_and_logout_answers()
    {
        using var site = SignIn();
        var list = site.Get("Organization Settings/LoginList.aspx");
        // The URL still ending in LoginList.aspx shows the user was not redirected away.
        Assert.EndsWith("LoginList.aspx", site.Url);
        Assert.Contains("grv_LoginList", list);
        // No DXDataRow in the markup means the grid rendered no data rows.
        Assert.DoesNotContain("DXDataRow", list);
        site.PostBack("Organization Settings/LoginList.aspx", P + "btn_Logout");
        Assert.Contains("Logged out successfully", Alerts(site.Text));
    }

    [PageFact("Masters/FolderConfiguration.aspx")]
    public void Y08_Folders_are_saved_and_the_API_list_shows_its_parameters()
    {
        // The table is emptied first, so the empty-save warning and the count at the end do not
        // see rows from earlier runs.
        Db.Execute("DELETE FROM TA_Tbl_FolderConfiguration");
        using var site = SignIn();
        site.Get("Masters/FolderConfiguration.aspx");
        // A save with every path left empty must be refused with the warning below.
        site.PostBack("Masters/FolderConfiguration.aspx", P + "btn_Save");
        Assert.Contains("Please mention any one folder path for saving", Alerts(site.Text));

        // Both paths are directories that normally exist on a Unix host, so the existence check
        // passes.
        site.PostBack("Masters/FolderConfiguration.aspx", P + "btn_Save", new Dictionary<string, string> { [P + "txtempMaster"] = "/tmp", [P + "txtApprovedAbsence"] = "/var" });
        Assert.Contains("Folder details are saved successfully", Alerts(site.Text));
        site.Get("Masters/FolderConfiguration.aspx");
        // Reading the value after a fresh Get shows it was stored and loaded back, not just echoed
        // by the postback.
        Assert.Equal("/var", site.Value(P + "txtApprovedAbsence"));

        // A folder that is not there is refused with its warning, and nothing is saved.
        site.PostBack("Masters/FolderConfiguration.aspx", P + "btn_Save", new Dictionary<string, string> { [P + "txtAttendancedata"] = "/no/such/folder" });
        // Only the attendance path is posted, and since that folder does not exist, the save is
        // refused.
        Assert.Contains("Attendance Data is not available", Alerts(site.Text));
        Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM TA_Tbl_FolderConfiguration WHERE AttendanceData = '/no/such/folder'"));

        // The API list page is checked for two of its parameter names.
        var api = site.Get("Masters/TA_UI_Master_APIList.aspx");
        Assert.Contains(">EmployeeCardID<", api);
        Assert.Contains(">OrganizationLevel10<", api);
    }

    /// <summary>
    /// Folder prefix shared by the organization pages in the tests below.
    /// </summary>
    const string Org = "Organization Settings/";

    /// <summary>
    /// Saves approval settings and leave settings for two companies, then exercises the CC e-mail
    /// picker and the per-department mail ids.
    /// </summary>
    [PageFact("Organization Settings/Organization_ApprovalSettings.aspx")]
    public void O06_Approval_and_leave_settings_are_saved_per_company()
    {
        using var site = SignIn();
        var page = Org + "Organization_ApprovalSettings.aspx";
        site.Get(page);
        // Clicking Add before choosing a company must only warn.
        Click(site, page, P + "btn_Add");
        Assert.Contains("Select a Company to Save Approval Settings!", Alerts(site.Text));
        foreach (var (company, pattern) in new[] { ("101", "rbtnYesPattern"), ("104", "rbtnNoPattern") })
        {
            site.Get(page);
            // Choosing a company is its own postback, with the dropdown as the event target, so
            // the page loads that company's settings. Add then posts the company again along with
            // the choices.
            Click(site, page, P + "ddlCompany", (P + "ddlCompany", company));
            Click(site, page, P + "btn_Add", (P + "ddlCompany", company), (P + "Pattern", pattern), (P + "ManualEntry", "rbtnYesManualEntry"));
            Assert.Contains("Approval Settings Saved Successfully", Alerts(site.Text));
        }
        // string_agg ordered by CompanyId yields the pattern flags of the two companies. The first
        // got the Yes pattern and the second the No pattern, giving "1,0".
        Assert.Equal("1,0", Db.Scalar("SELECT string_agg(Pattern::text, ',' ORDER BY CompanyId) FROM TA_Tbl_ApprovalSettings WHERE CompanyId IN (101, 104)"));
        site.Get(page);
        Click(site, page, P + "ddlCompany", (P + "ddlCompany", "101"));
        // Both lookaheads must hold on one input tag, so the attributes may come in any order. The
        // Yes pattern radio has to be checked when the first company is reloaded.
        Assert.Matches(@"<input(?=[^>]*id=""ctl00_BodyContentPH_rbtnYesPattern"")(?=[^>]*checked)", site.Text);

        page = Org + "Organization_LeaveSettingsCompany.aspx";
        site.Get(page);
        // Add without a company must leave the page asking for one.
        Click(site, page, P + "butAdd");
        Assert.Contains(">Select Company<", site.Text);
        foreach (var (company, cc) in new[] { ("101", "hr@acme.example"), ("104", "hr@beta.example") })
        {
            site.Get(page);
            Click(site, page, P + "ddlCompany", (P + "ddlCompany", company));
            Click(site, page, P + "butAdd", (P + "ddlCompany", company), (P + "Approval", "rbtEitherOne"), (P + "FirstLevel", "rbtFirstLevelNo"), (P + "txtApprovalCC", cc));
            Assert.Contains("Leave Settings saved successfully", Alerts(site.Text));
        }
        site.Get(page);
        Click(site, page, P + "ddlCompany", (P + "ddlCompany", "104"));
        // Reading the second company's CC back after reloading it shows each company keeps its own
        // address.
        Assert.Equal("hr@beta.example", site.Value(P + "txtApprovalCC"));
        // The first company's stored Approval flag is true after saving with the either-one
        // choice.
        Assert.Equal(true, Db.Scalar("SELECT Approval FROM TA_Tbl_LeaveSettings WHERE CompanyId = 101"));

        // The e-mail picker of the approval CC: a company's employees with an address, the ticked ones handed to the page.
        const string picker = Org + "GetEmailIdsPopup.aspx", levels = "TA_uc_OrganizationLevels1$1";
        // levels is the unique name of the picker's organization-level control. Selecting a level
        // is posted first so Go runs against the loaded level.
        site.Get(picker);
        Click(site, picker, levels, (levels, "104"));
        Click(site, picker, "btn_Go", (levels, "104"));
        Assert.Contains(">OL003<", site.Text);
        // Each level must list only its own employees: OL003 for one company, E1003 for the other.
        Assert.DoesNotContain(">E1003<", site.Text);
        site.Get(picker);
        Click(site, picker, levels, (levels, "101"));
        Click(site, picker, "btn_Go", (levels, "101"));
        Assert.Contains(">E1003<", site.Text);
        Assert.DoesNotContain(">OL003<", site.Text);
        // Takes the first tick box of the listed employees; its name ends in deletethis.
        var pick = Regex.Match(site.Text, "name=\"([^\"]*deletethis)\"").Groups[1].Value;
        Click(site, picker, "btn_Ok", (pick, "on"));
        // The answer to Ok is a script that writes at least one address into the opener's
        // txtApprovalCC box.
        Assert.Matches(@"txtApprovalCC'\)\.value='[^']+@", site.Text);

        page = Org + "Organization_LeaveSettingsDepartment.aspx";
        var list = site.Get(page);
        Assert.Contains(">Logistics<", list);
        // Splits the department grid into rows and takes the one showing Logistics. The edit link
        // in that row is a __doPostBack call whose quotes are HTML-encoded as &#39;.
        var row = Regex.Matches(list, "<tr[^>]*>(.*?)</tr>", RegexOptions.Singleline).Select(m => m.Groups[1].Value).First(r => r.Contains(">Logistics<"));
        var edit = Regex.Match(row, @"__doPostBack\(&#39;([^&]*)&#39;,&#39;([^&]*)&#39;\)");
        // Replays the edit link's postback with its own target and argument, which opens that row
        // for editing.
        site.PostBack(page, null, new Dictionary<string, string> { ["__EVENTTARGET"] = edit.Groups[1].Value, ["__EVENTARGUMENT"] = edit.Groups[2].Value });
        // The CC box of the edited row shares the To box's name prefix, so its name is derived by
        // swapping the suffix.
        var to = Regex.Match(site.Text, "name=\"([^\"]*txt_ToMaildIds)\"").Groups[1].Value;
        // The first postback link of the form grv_Departments$ctlNN$ctlNN in the edit response is
        // used as the update link.
        var update = Regex.Match(site.Text, @"__doPostBack\(&#39;([^&]*grv_Departments\$ctl\d+\$ctl\d+)&#39;");
        site.PostBack(page, null, new Dictionary<string, string> { ["__EVENTTARGET"] = update.Groups[1].Value, ["__EVENTARGUMENT"] = "",
            [to] = "lead@beta.example", [to.Replace("txt_ToMaildIds", "txt_CCMaildIds")] = "boss@beta.example" });
        // The stored To address of the row with LevelId 105 must be the new one, and the grid must
        // show it.
        Assert.Equal("lead@beta.example", Db.Scalar("SELECT ToMailIds FROM TA_Tbl_DepartmentMailIds WHERE LevelId = 105"));
        Assert.Contains(">lead@beta.example<", site.Text);
    }

    /// <summary>
    /// Adds CC mail groups for two companies, refuses a duplicate, then reads, modifies, searches
    /// and deletes one.
    /// </summary>
    [PageFact("Organization Settings/Organization_CCMailGroup.aspx")]
    public void O06_CC_mail_groups_are_added_listed_modified_and_deleted()
    {
        using var site = SignIn();
        const string add = Org + "Organization_CCMailGroupAdd.aspx", list = Org + "Organization_CCMailGroup.aspx";
        // Designation ids are looked up by title, taking the lowest where a title appears more
        // than once.
        var accountant = Db.Scalar("SELECT min(TitleId) FROM TA_Tbl_Designation WHERE TitleName = 'Accountant'").ToString();
        var op = Db.Scalar("SELECT min(TitleId) FROM TA_Tbl_Designation WHERE TitleName = 'Operator'").ToString();
        // The third pair repeats the first, so its save must be refused. That is why the duplicate
        // alert is checked after the loop and only two rows remain.
        foreach (var (company, designation) in new[] { ("101", accountant), ("104", op), ("101", accountant) })
        {
            site.Get(add);
            Click(site, add, P + "ddlOrganization", (P + "ddlOrganization", company));
            // Checkbox-list items are posted by index ($0, $1, ...) with "on" for a ticked item;
            // items left out count as unticked.
            Click(site, add, P + "btnSave", (P + "ddlOrganization", company), (P + "ddlDesination", designation),
                (P + "cblPlanned$1", "on"), (P + "cblODApproval$0", "on"), (P + "Planned", "rbYes_Planned"));
        }
        Assert.Contains("CC group already exists", Alerts(site.Text));
        Assert.Equal(2L, Db.Scalar("SELECT count(*) FROM TA_Tbl_CCGroup"));

        var html = site.Get(list);
        Assert.Contains(">Acme Industries<", html);
        Assert.Contains(">Beta Trading<", html);
        // The group of company level 104 is picked for the modify and delete steps.
        var id = Db.Scalar("SELECT CCGroupId FROM TA_Tbl_CCGroup WHERE LevelID = 104").ToString();

        var modify = Org + "Organization_CCMailGroupModify.aspx?CCGroupId=" + id;
        site.Get(modify);
        Assert.Contains(">Beta Trading<", site.Text);
        // The Planned item at index 1 ticked at add time must show as checked on the modify page.
        Assert.Matches(@"<input(?=[^>]*cblPlanned\$1"")(?=[^>]*checked)", site.Text);
        // Index 2 is ticked and index 1 is left out, so the modify both adds an item and clears
        // one.
        Click(site, modify, P + "btnModify", (P + "cblPlanned$2", "on"), (P + "cblODApproval$0", "on"), (P + "Planned", "rbNo_Planned"));
        Assert.Contains("Modified succesfully", Alerts(site.Text));
        // The column name is quoted because the list function returns it in mixed case. The text
        // is the function's rendering of the changed Planned items.
        Assert.Equal("Admin, Employee", Db.Scalar("SELECT \"Planned\" FROM TA_SP_GetCCGroupList('0', '', 'SuperAdmin', '') WHERE \"CCGroupId\" = $1", int.Parse(id)));

        site.Get(list);
        // Search option 1 with "beta" narrows the list, so the first chkSelect box on the result
        // belongs to the remaining group.
        site.PostBack(list, P + "btn_Search", new Dictionary<string, string> { [P + "ddlSearchOption"] = "1", [P + "txtSearch"] = "beta" });
        Assert.DoesNotContain(">Acme Industries<", site.Text);
        var box = Regex.Match(site.Text, "name=\"([^\"]*chkSelect)\"").Groups[1].Value;
        site.PostBack(list, P + "btn_Delete", new Dictionary<string, string> { [box] = "on" });
        Assert.Contains("Deleted Successfully", Alerts(site.Text));
        // No group is left for that company level after the delete.
        Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM TA_Tbl_CCGroup WHERE LevelID = 104"));
    }

    /// <summary>
    /// A user whose group may only view CC mail groups tries to delete through both the list and
    /// the modify page, and the row must survive both.
    /// </summary>
    [PageFact("Organization Settings/Organization_CCMailGroup.aspx")]
    public void O06_A_group_that_may_only_view_CC_mail_groups_deletes_none()
    {
        var op = Db.Scalar("SELECT min(TitleId) FROM TA_Tbl_Designation WHERE TitleName = 'Operator'");
        // The group is inserted directly, with its id taken from RETURNING, so the test does not
        // depend on the add page.
        int id = Convert.ToInt32(Db.Scalar("INSERT INTO TA_Tbl_CCGroup (LevelID, DesignationID) VALUES (101, $1) RETURNING CCGroupId", op));
        using var site = SignIn("RR01", "emp@1001");   // group AddNoModify of Data/97_restricted_rights.sql
        site.Get("Landing.aspx");   // fills the session's level rights (Acme Industries)
        const string list = Org + "Organization_CCMailGroup.aspx";
        // The first select box on the list is ticked and Delete is posted.
        var box = Regex.Match(site.Get(list), "name=\"([^\"]*chkSelect)\"").Groups[1].Value;
        site.PostBack(list, P + "btn_Delete", new Dictionary<string, string> { [box] = "on" });
        var modify = Org + "Organization_CCMailGroupModify.aspx?CCGroupId=" + id;
        site.Get(modify);
        // The delete is tried a second time, through the modify page's own button.
        Click(site, modify, P + "btnDelete");
        Assert.Equal(1L, Db.Scalar("SELECT count(*) FROM TA_Tbl_CCGroup WHERE CCGroupId = $1", id));
        // The inserted row is removed so the other CC group tests start from their own rows.
        Db.Execute("DELETE FROM TA_Tbl_CCGroup WHERE CCGroupId = $1", id);
    }

    [PageFact("Organization Settings/Organization_EmployeeFlexiEligible.aspx")]
    public void O09_Employees_are_marked_flexible_through_the_popup()
    {
        // Acme Industries allows flexible hours for all its employees (the company settings tests save its settings too).
        Db.Execute("INSERT INTO TA_Tbl_CompanyShiftSettings (CompanyId, IsFlexible, FlexibleFlag) VALUES (101, 1, 1) " +
            "ON CONFLICT (CompanyId) DO UPDATE SET IsFlexible = 1, FlexibleFlag = 1");
        using var site = SignIn();
        // level is the unique name of the organization-level control on this page.
        const string page = Org + "Organization_EmployeeFlexiEligible.aspx", level = P + "TA_uc_OrganizationLevels1$1";
        site.Get(page);
        // Company level 104 has no flexible-hours setting, so View answers with the message below.
        // The double space is part of the page's text.
        Click(site, page, level, (level, "104"));
        Click(site, page, P + "btn_View", (level, "104"), (P + "Flexi", "rdby2n"));
        Assert.Contains("Flexible hours not set to the  Company", site.Text);

        // The popup of Acme Industries' employees to mark flexible (rdby2n) or to unmark (rdbn2y).
        string Popup(string flexi)
        {
            // Reloads the page, selects company 101, views with the given choice, and takes the
            // popup address from the script's src assignment. That address is relative to the
            // organization folder.
            site.Get(page);
            Click(site, page, level, (level, "101"));
            Click(site, page, P + "btn_View", (level, "101"), (P + "Flexi", flexi));
            return Org + Regex.Match(site.Text, @"src = '(Organization_EmployeeFlexiPopup\.aspx\?[^']*)'").Groups[1].Value;
        }
        var popup = Popup("rdby2n");
        var list = site.Get(popup);
        // Only the first company's employees are listed; OL003 must not be.
        Assert.Contains(">OL001<", list);
        Assert.Contains(">OL002<", list);
        Assert.DoesNotContain(">OL003<", list);
        var row = Regex.Matches(list, "<tr[^>]*>(.*?)</tr>", RegexOptions.Singleline).Select(m => m.Groups[1].Value).First(r => r.Contains(">OL001<"));
        // The tick box in OL001's row, so only that employee is marked.
        var box = Regex.Match(row, "name=\"([^\"]*deletethis)\"").Groups[1].Value;
        // Popup controls are posted by unprefixed names, and btnFlexi marks the ticked employees
        // flexible.
        site.PostBack(popup, null, new Dictionary<string, string> { ["__EVENTTARGET"] = "btnFlexi", ["__EVENTARGUMENT"] = "", [box] = "on" });
        Assert.Contains("Flexible flag Updated Successfully", site.Text);
        Assert.Equal(1, Db.Scalar("SELECT IsFlexible FROM TA_Tbl_Employee WHERE Employee_Code_Id = 'OL001'"));
        // OL002 was listed but not ticked, so its flag stays 0.
        Assert.Equal(0, Db.Scalar("SELECT IsFlexible FROM TA_Tbl_Employee WHERE Employee_Code_Id = 'OL002'"));

        // Asked for the employees to make flexible again, the popup leaves out the one already flexible.
        Assert.DoesNotContain(">OL001<", site.Get(popup));
        // The timings page answers with a bare True or False, trimmed here before comparing.
        Assert.Equal("True", site.Get("Masters/EmployeeFlexibleTimings.aspx?ID=102").Trim());

        // Asked for the flexible ones to unmark, the popup lists OL001 alone, and unmarks it.
        list = site.Get(popup = Popup("rdbn2y"));
        Assert.Contains(">OL001<", list);
        Assert.DoesNotContain(">OL002<", list);
        box = Regex.Match(list, "name=\"([^\"]*deletethis)\"").Groups[1].Value;
        // btnNonFlexi clears the flag of the ticked employee.
        site.PostBack(popup, null, new Dictionary<string, string> { ["__EVENTTARGET"] = "btnNonFlexi", ["__EVENTARGUMENT"] = "", [box] = "on" });
        Assert.Equal(0, Db.Scalar("SELECT IsFlexible FROM TA_Tbl_Employee WHERE Employee_Code_Id = 'OL001'"));
        // After unmarking, this timings query answers False.
        Assert.Equal("False", site.Get("Masters/EmployeeFlexibleTimings.aspx?ID=105").Trim());
    }

    [PageFact("Organization Settings/Organization_ExportData.aspx")]
    public void O11_Payroll_of_a_closed_month_is_exported_to_CSV_and_Excel()
    {
        using var site = SignIn();
        const string page = Org + "Organization_ExportData.aspx";
        site.Get(page);
        // Choosing the company is a postback that fills the duration list with its closed month
        // and the field list.
        Click(site, page, P + "ddlCompany", (P + "ddlCompany", "101"));
        Assert.Contains(">November 2026 (11/01/2026 - 11/30/2026)<", site.Text);
        Assert.Contains(">PresentDays<", site.Text);

        (string, string)[] Export(string fields, string format) => new[] { (P + "ddlCompany", "101"), (P + "ddlDuration", "9001"),
            (P + "hdn_SelectedFieldNames", fields), (P + "ExportTo", format) };
        // Export builds the form with duration value 9001. An empty field list must be refused.
        Click(site, page, P + "btn_Export", Export("", "rbExportToCSV"));
        Assert.Contains("Select fields from the field list", Alerts(site.Text));

        site.Get(page);
        Click(site, page, P + "ddlCompany", (P + "ddlCompany", "101"));
        // The response body is the exported file itself, which Click returns.
        var csv = Click(site, page, P + "btn_Export", Export("employee_code,PresentDays,OTHours", "rbExportToCSV"));
        // The file name is checked in Content-Disposition. If that header is absent, all response
        // headers are joined instead, so a failure shows what came back.
        Assert.Contains("Acme_Industries_Payroll_November_2026.csv", site.Response.Content.Headers.ContentDisposition?.ToString() ?? string.Join(";", site.Response.Headers.Select(h => h.Key + "=" + string.Join(",", h.Value))));
        // Splitting on \n and trimming drops both \r and blank lines, so the checks do not depend
        // on line endings.
        var lines = csv.Split('\n', StringSplitOptions.RemoveEmptyEntries).Select(l => l.Trim()).ToArray();
        // The header row separates names with " , ", while data rows use a bare comma.
        Assert.Equal("employee_code , PresentDays , OTHours", lines[0]);
        Assert.Contains("OL001,20.0,04:30", lines);
        Assert.Contains("OL002,18.5,00:00", lines);

        // Each export starts from a fresh Get, since the previous response was the file, not the
        // form.
        site.Get(page);
        Click(site, page, P + "ddlCompany", (P + "ddlCompany", "101"));
        var xls = Click(site, page, P + "btn_Export", Export("employee_name,AbsentDays", "rbExportToXLS"));
        // The Excel export is an HTML table, so a matching cell pair is searched for.
        Assert.Contains("<td>Fiona Finance</td><td>1.0</td>", xls);

        site.Get(page);
        Click(site, page, P + "ddlCompany", (P + "ddlCompany", "101"));
        var xml = Click(site, page, P + "btn_Export", Export("employee_code,AbsentDays", "rbExportToXML"));
        // \r is removed so the XML match holds with either line ending; each element sits on its
        // own line with four spaces of indent.
        Assert.Contains("<employee_code>OL002</employee_code>\n    <AbsentDays>2.5</AbsentDays>", xml.Replace("\r", ""));
    }

    /// <summary>
    /// A last name with a comma and a non-ASCII letter must come out as one quoted CSV field.
    /// </summary>
    [PageFact("Organization Settings/Organization_ExportData.aspx")]
    public void O11_A_name_with_a_comma_or_an_accent_stays_one_field_in_the_CSV()
    {
        // The employee's last name is changed here, and the finally block puts it back, so other
        // tests see the original name even if this one fails.
        Db.Execute("UPDATE TA_Tbl_Employee SET Employee_LastName = 'Finance, Zoë' WHERE Employee_Code_Id = 'OL001'");
        try
        {
            using var site = SignIn();
            const string page = Org + "Organization_ExportData.aspx";
            site.Get(page);
            Click(site, page, P + "ddlCompany", (P + "ddlCompany", "101"));
            var csv = Click(site, page, P + "btn_Export", (P + "ddlCompany", "101"), (P + "ddlDuration", "9001"),
                (P + "hdn_SelectedFieldNames", "employee_code,employee_name"), (P + "ExportTo", "rbExportToCSV"));
            // The name contains a comma, so it must be quoted for the row to keep two fields.
            Assert.Contains("OL001,\"Fiona Finance, Zoë\"", csv);
        }
        finally
        {
            Db.Execute("UPDATE TA_Tbl_Employee SET Employee_LastName = 'Finance' WHERE Employee_Code_Id = 'OL001'");
        }
    }

    [PageFact("System Settings/ExportData_FieldName.aspx")]
    public void O11_The_export_fields_window_of_an_expired_session_only_reloads_the_page()
    {
        // A new client that never signed in stands for an expired session.
        using var site = new SiteClient();
        var html = site.Get("System Settings/ExportData_FieldName.aspx?Option=All&DailyOrSummarizedData=Summarized");
        Assert.Equal(System.Net.HttpStatusCode.OK, site.Status);
        // The page still answers 200, and its body ends with a script that hides the modal.
        Assert.EndsWith("modal('hide');</script>", html.Trim());
    }

    [PageFact("System Settings/ExportData_FieldName.aspx")]
    public void O11_Export_fields_are_renamed_per_company_and_exported_under_their_new_names()
    {
        using var site = SignIn();
        const string fields = "System Settings/ExportData_FieldName.aspx?Option=All&DailyOrSummarizedData=Summarized";
        var html = site.Get(fields);
        var names = Regex.Matches(html, "name=\"([^\"]*txtUserDEfinedField)\"").Select(m => m.Groups[1].Value).ToArray();
        // The field window renders 11 rename boxes; index 0 and index 4 are the ones renamed
        // below.
        Assert.Equal(11, names.Length);
        // Two fields under one name are refused.
        Click(site, fields, "btnSave", (names[0], "Code"), (names[4], "Code"));
        Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM TA_Tbl_ExportCustomFields"));
        Click(site, fields, "btnSave", (names[0], "EmpCode"), (names[4], "Present"));
        Assert.Contains("Saved Successfully", site.Text);
        // The rename is stored for the signed-in company under the field's original name.
        Assert.Equal("Present", Db.Scalar("SELECT UserDefinedFieldName FROM TA_Tbl_ExportCustomFields WHERE CompanyId = 101 AND FieldName = 'PresentDays'"));

        const string page = Org + "Organization_ExportData.aspx";
        site.Get(page);
        Click(site, page, P + "ddlCompany", (P + "ddlCompany", "101"));
        Assert.Contains(">EmpCode<", site.Text);
        var csv = Click(site, page, P + "btn_Export", (P + "ddlCompany", "101"), (P + "ddlDuration", "9001"),
            (P + "hdn_SelectedFieldNames", "employee_code,PresentDays"), (P + "ExportTo", "rbExportToCSV"));
        // The CSV header uses the new names in place of the originals.
        Assert.StartsWith("EmpCode , Present", csv.Trim());
        // The renames are removed so other export tests see the default names.
        Db.Execute("DELETE FROM TA_Tbl_ExportCustomFields");
    }

    [PageFact("Organization Settings/Organization_News.aspx")]
    public void O08_A_banner_that_is_not_an_image_is_refused()
    {
        using var site = SignIn();
        const string page = "Organization Settings/Organization_News.aspx";
        site.Get(page);
        // The news form is reused with the banner choice switched on.
        var form = News("O08 Script banner", 1, 5).ToDictionary(f => f.Item1, f => f.Item2);
        form[P + "NewsBanner"] = "rbtnBanner";
        form["__EVENTTARGET"] = P + "btn_save";
        form["__EVENTARGUMENT"] = "";
        // The upload is a file named banner.aspx holding a page directive, sent as multipart in
        // the fp_Banner control along with the form.
        var html = site.PostFile(page, null, P + "fp_Banner", "banner.aspx", System.Text.Encoding.UTF8.GetBytes("<%@ Page %>"), form);
        // The refusal shows in the error label, and no row with the title is stored.
        Assert.Matches("id=\"ctl00_BodyContentPH_lblError\"[^>]*>Please select an image file<", html);
        Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM TA_Tbl_NewsEvent WHERE NewsEventTitle = 'O08 Script banner'"));
    }

    [PageFact("Organization Settings/Organization_CCMailGroup.aspx")]
    public void O06_CC_mail_groups_are_closed_to_a_group_without_rights()
    {
        // This user's group holds no rights on CC mail groups.
        using var site = SignIn("T2E01", "emp@1001");
        site.Get(Org + "Organization_CCMailGroup.aspx");
        // Opening the list sends the user on to the organization landing page.
        Assert.EndsWith("OrganizationLandingPage.aspx", site.Url);
    }
}
