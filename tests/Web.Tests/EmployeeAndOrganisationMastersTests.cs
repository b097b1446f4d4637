/*
 * Drives the master-data pages for employee categories, types, religions, countries, states,
 * cities, grades, designations and organisation units through a signed-in SiteClient. It checks
 * each outcome in the returned HTML and directly in the database tables. Most tests follow one
 * path: add entries with Submit, find them in the list, open one through its grid Edit button with
 * ClickRow, and post a change from the page reached, using Page to keep its query string. They
 * then delete and count rows. Tests that need an entry in use, an already deleted one or a known
 * key seed it with Db first, and several reset the employee links they set.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Web.Tests;

/// <summary>
/// Masters: employee categories (M03), types (M04), designations (M05), grades (M06),
/// religions (M07), countries/states/cities (M08), organisation units (M22) and the placeholder
/// pages (L06). M020A is SuperAdmin, M020B an Admin; both, and the rights, in Data/45_employee_masters.sql.
/// </summary>
public class EmployeeAndOrganisationMastersTests
{
    /// <summary>
    /// Control names inside the content placeholder carry this prefix. Submit adds it to every
    /// posted field and to the button name.
    /// </summary>
    const string P = "ctl00$BodyContentPH$";

    /// <summary>
    /// Defaults to the Admin M020B, so most tests call SignIn() and pass M020A's credentials only
    /// where needed. The login page is loaded before the form is posted.
    /// </summary>
    static SiteClient SignIn(string user = "M020B", string password = "m020b@123")
    {
        var site = new SiteClient();
        site.Get("Index.aspx");
        site.PostBack("Index.aspx", "btn_Enter", new Dictionary<string, string> { ["txt_UserName"] = user, ["txt_Password"] = password });
        return site;
    }

    /// <summary>Opens the page and presses its button with the fields given (names without the content prefix).</summary>
    static string Submit(SiteClient site, string page, string button, params (string Name, string Value)[] fields)
    {
        // The GET comes first, so the postback is made from a freshly loaded form. A field given
        // as ("txtCategory", "x") is posted as P + "txtCategory". ToDictionary throws
        // ArgumentException if the same name is given twice.
        site.Get(page);
        return site.PostBack(page, P + button, fields.ToDictionary(f => P + f.Name, f => f.Value));
    }

    /// <summary>Clicks the link button (Edit, Delete) of the grid row that shows the text.</summary>
    static string ClickRow(SiteClient site, string list, string text, string button)
    {
        site.Get(list);
        // The row is found by its cell text wrapped as >text<, so longer names that only contain
        // the text do not match. The control is found by a name suffix such as $btnDelete.
        var target = RowButton(site.Text, ">" + text + "<", "$" + button);
        // An empty target means no row matched, and the assert stops the test before a blank event
        // is posted.
        Assert.NotEqual("", target);
        // Grid link buttons post back through script, so the click is sent as __EVENTTARGET with
        // an empty argument.
        return site.PostBack(list, null, new Dictionary<string, string> { ["__EVENTTARGET"] = target, ["__EVENTARGUMENT"] = "" });
    }

    /// <summary>The text of the page's last alert (the master's own alerts come before the page's).</summary>
    static string Alert(SiteClient site) => Regex.Matches(site.Text, "alert\\('([^']*)'\\)").Select(m => m.Groups[1].Value).LastOrDefault() ?? "";

    /// <summary>
    /// Rebuilds the current page as a relative path with its query string by dropping Url's leading
    /// slash. For example, /Masters/X.aspx with ?CatID=5 gives Masters/X.aspx?CatID=5, which Get
    /// and PostBack accept like the other page paths.
    /// </summary>
    static string Page(SiteClient site) => site.Url.Substring(1) + site.Response.RequestMessage.RequestUri.Query;

    /// <summary>
    /// Converts the boxed result to long, so counts and 0/1 flag columns compare with 1L and 0L
    /// whatever integer type the column has.
    /// </summary>
    static long Count(string sql, params object[] args) => Convert.ToInt64(Db.Scalar(sql, args));

    // ---------------------------------------------------------------- M03 employee categories

    [PageFact("Masters/TA_UI_Master_EmployeeCategoryList.aspx")]
    public void M03_Categories_are_added_listed_modified_and_deleted()
    {
        using var site = SignIn();
        const string list = "Masters/TA_UI_Master_EmployeeCategoryList.aspx", add = "Masters/TA_UI_Master_EmployeeCategoryAdd.aspx";
        // Hours are typed as hh:mm. A week of 48:00 and a day of 08:00 pass, and the page answers
        // with a script redirect to the list.
        Submit(site, add, "btn_save", ("txtCategory", "Trainee M03"), ("txt_MonToSatWorkHrs", "48:00"), ("txt_WeekdayWorkHrs", "08:00"));
        Assert.Contains("location.replace('TA_UI_Master_EmployeeCategorylist.aspx')", site.Text);
        // Flexible is a radio group, so the posted value is the id of the chosen button. The check
        // below reads that choice back as IsFlexible true.
        Submit(site, add, "btn_save", ("txtCategory", "Shift M03"), ("txt_MonToSatWorkHrs", "45:00"), ("txt_WeekdayWorkHrs", "07:30"), ("Flexible", "rbtnFlexibleYes"));
        site.Get(list);
        Assert.Contains(">Trainee M03<", site.Text);
        Assert.Contains(">Shift M03<", site.Text);
        Assert.True((bool)Db.Scalar("SELECT IsFlexible FROM TA_Tbl_EmployeeCategory WHERE CategoryName = 'Shift M03'"));

        // Edit moves to the modify page with the category key in CatID, and the form comes back
        // filled with the stored name and hours.
        ClickRow(site, list, "Trainee M03", "EditLinkButton");
        Assert.Contains("TA_UI_Master_EmployeeCategoryModify.aspx?CatID=", Page(site));
        Assert.Equal("Trainee M03", site.Value(P + "txtCategory"));
        Assert.Equal("48:00", site.Value(P + "txt_MonToSatWorkHrs"));
        // Posting to Page(site) keeps CatID in the address, so the rename reaches the same row.
        site.PostBack(Page(site), P + "btn_save", new Dictionary<string, string> { [P + "txtCategory"] = "Apprentice M03" });
        Assert.Equal(1L, Count("SELECT count(*) FROM TA_Tbl_EmployeeCategory WHERE CategoryName = 'Apprentice M03'"));

        // The row is found by its new name, so this also shows the rename reached the list.
        ClickRow(site, list, "Apprentice M03", "btnDelete");
        Assert.Equal(0L, Count("SELECT count(*) FROM TA_Tbl_EmployeeCategory WHERE CategoryName LIKE 'Apprentice M03'"));
        Assert.DoesNotContain(">Apprentice M03<", site.Get(list));
    }

    [PageFact("Masters/TA_UI_Master_EmployeeCategoryAdd.aspx")]
    public void M03_Category_add_refuses_bad_hours_and_a_taken_name()
    {
        using var site = SignIn();
        const string add = "Masters/TA_UI_Master_EmployeeCategoryAdd.aspx";
        // A daily value of plain 8, not in hh:mm form, is refused with the daily-hours alert.
        Submit(site, add, "btn_save", ("txtCategory", "Bad M03"), ("txt_MonToSatWorkHrs", "48:00"), ("txt_WeekdayWorkHrs", "8"));
        Assert.Equal("Enter valid daily minimum working hrs value", Alert(site));
        // 170 is above 168, the number of hours in a week (24 × 7), so the cumulative-hours alert
        // is shown.
        Submit(site, add, "btn_save", ("txtCategory", "Bad M03"), ("txt_MonToSatWorkHrs", "170"), ("txt_WeekdayWorkHrs", "08:00"));
        Assert.StartsWith("Minimum Mandatory Cumulative Work Hours should be less than 168", Alert(site));
        // 'permanent' matches an existing category apart from letter case. No redirect follows,
        // and the lower-case count below stays at 1.
        Submit(site, add, "btn_save", ("txtCategory", "permanent"), ("txt_MonToSatWorkHrs", "48:00"), ("txt_WeekdayWorkHrs", "08:00"));
        Assert.DoesNotContain("location.replace", site.Text);
        Assert.Equal(0L, Count("SELECT count(*) FROM TA_Tbl_EmployeeCategory WHERE CategoryName = 'Bad M03'"));
        Assert.Equal(1L, Count("SELECT count(*) FROM TA_Tbl_EmployeeCategory WHERE lower(CategoryName) = 'permanent'"));
    }

    [PageFact("Masters/TA_UI_Master_EmployeeCategoryList.aspx")]
    public void M03_Category_of_an_employee_is_not_deleted()
    {
        // Inserts the category straight into the table and gives it to M020B, so the delete click
        // meets a category still in use.
        var id = Convert.ToInt32(Db.Scalar("INSERT INTO TA_Tbl_EmployeeCategory (CategoryName) VALUES ('Used M03') RETURNING CategoryId"));
        Db.Execute("UPDATE TA_Tbl_Employee SET CategoryId = $1 WHERE Employee_Code_Id = 'M020B'", id);
        using var site = SignIn();
        ClickRow(site, "Masters/TA_UI_Master_EmployeeCategoryList.aspx", "Used M03", "btnDelete");
        // The row must still exist after the delete click.
        Assert.Equal(1L, Count("SELECT count(*) FROM TA_Tbl_EmployeeCategory WHERE CategoryId = $1", id));
        // Unlinks M020B again, so other tests find no category on that employee.
        Db.Execute("UPDATE TA_Tbl_Employee SET CategoryId = NULL WHERE Employee_Code_Id = 'M020B'");
    }

    [PageFact("Masters/TA_UI_Master_EmployeeCategoryAdd_Angler.aspx")]
    public void M03_Angler_variant_takes_saturday_and_ARMIS_hours_only_with_the_payroll_page()
    {
        using var site = SignIn();
        // 44:30 checks that minutes other than :00 are stored as typed. The Saturday and ARMIS
        // fields are the two that depend on the payroll page.
        Submit(site, "Masters/TA_UI_Master_EmployeeCategoryAdd_Angler.aspx", "btn_save", ("txtCategory", "Angler M03"),
            ("txt_MonToSatWorkHrs", "44:30"), ("txt_WeekdayWorkHrs", "08:00"), ("txt_SatWorkHrs", "4"), ("txt_ArmisHrs", "40"));
        var id = Db.Scalar("SELECT CategoryId FROM TA_Tbl_EmployeeCategory WHERE CategoryName = 'Angler M03'");
        Assert.Equal("44:30", Db.Scalar("SELECT MonToSat_WorkHrs FROM TA_Tbl_EmployeeCategory WHERE CategoryId = $1", id));
        // Without the licensed payroll page (185) the two fields are hidden and fixed at 0 and 48.
        var payroll = Count("SELECT count(*) FROM TA_Tbl_Page WHERE PageId = 185") > 0;
        // With page 185 present, the posted 4 and 40 are stored and read back with two decimals as
        // 4.00/40.00. Without it, 0.00/48.00 is stored whatever was posted.
        Assert.Equal(payroll ? "4.00/40.00" : "0.00/48.00", Db.Scalar("SELECT Sat_WorkHrs || '/' || ARMIS_WorkHrs FROM TA_Tbl_EmployeeCategory WHERE CategoryId = $1", id));
        // The modify variant is opened directly with the key of the row the add just created.
        site.Get("Masters/TA_UI_Master_EmployeeCategoryModify_Angler.aspx?CatID=" + id);
        Assert.Equal("Angler M03", site.Value(P + "txtCategory"));
        site.PostBack("Masters/TA_UI_Master_EmployeeCategoryModify_Angler.aspx?CatID=" + id, P + "btn_save",
            new Dictionary<string, string> { [P + "txtCategory"] = "Angler2 M03", [P + "txt_WeekdayWorkHrs"] = "09:00" });
        // The weekday hours, posted together with the new name, are read back through that new
        // name.
        Assert.Equal("09:00", Db.Scalar("SELECT WeekDay_WorkHrs FROM TA_Tbl_EmployeeCategory WHERE CategoryName = 'Angler2 M03'"));
    }

    // ---------------------------------------------------------------- M04 employee types

    [PageFact("Masters/TA_UI_Master_EmployeeTypeList.aspx")]
    public void M04_Types_are_added_listed_modified_and_deleted()
    {
        using var site = SignIn();
        const string list = "Masters/TA_UI_Master_EmployeeTypeList.aspx", add = "Masters/TA_UI_Master_EmployeeTypeAdd.aspx";
        Submit(site, add, "btn_save", ("txtType", "Intern M04"));
        // A ticked checkbox posts "on". The check after the rename expects the row with
        // Isdisply_MyProf = 1.
        Submit(site, add, "btn_save", ("txtType", "Consultant M04"), ("chkboxMyprofile", "on"));
        // The same name in lower case is refused. No redirect follows, and only one row matches in
        // lower case.
        Submit(site, add, "btn_save", ("txtType", "intern m04"));
        Assert.DoesNotContain("location.replace", site.Text);
        Assert.Equal(1L, Count("SELECT count(*) FROM TA_Tbl_EmployeeType WHERE lower(TypeName) = 'intern m04'"));
        site.Get(list);
        Assert.Contains(">Intern M04<", site.Text);
        Assert.Contains(">Consultant M04<", site.Text);

        ClickRow(site, list, "Consultant M04", "EditLinkButton");
        // The edit page shows the flag by rendering the checkbox input as checked.
        Assert.Contains("checked", Regex.Match(site.Text, "<input[^>]*chkboxMyprofile[^>]*>").Value);
        // Renames the type from the edit page, and the count below looks for the renamed row with
        // its flag.
        site.PostBack(Page(site), P + "btn_save", new Dictionary<string, string> { [P + "txtType"] = "Advisor M04" });
        Assert.Equal(1L, Count("SELECT count(*) FROM TA_Tbl_EmployeeType WHERE TypeName = 'Advisor M04' AND Isdisply_MyProf = 1"));

        ClickRow(site, list, "Advisor M04", "btnDelete");
        Assert.Equal(0L, Count("SELECT count(*) FROM TA_Tbl_EmployeeType WHERE TypeName = 'Advisor M04'"));
    }

    [PageFact("Masters/TA_UI_Master_EmployeeTypeList.aspx")]
    public void M04_SuperAdmin_deletes_ticked_types_together()
    {
        // Both types are inserted directly so their keys are known for the hidden selection field.
        var a = Db.Scalar("INSERT INTO TA_Tbl_EmployeeType (TypeName) VALUES ('Temp M04') RETURNING TypeId");
        var b = Db.Scalar("INSERT INTO TA_Tbl_EmployeeType (TypeName) VALUES ('Casual M04') RETURNING TypeId");
        using var site = SignIn("M020A", "m020a@123");
        site.Get("Masters/TA_UI_Master_EmployeeTypeList.aspx");
        // Ticked rows travel as comma-separated keys in hdnSelectRow, for example "12,13". M020A
        // raises btn_PermanentDelete as a script postback, and both rows must be gone.
        site.PostBack("Masters/TA_UI_Master_EmployeeTypeList.aspx", null, new Dictionary<string, string>
            { ["__EVENTTARGET"] = P + "btn_PermanentDelete", ["__EVENTARGUMENT"] = "", [P + "hdnSelectRow"] = a + "," + b });
        Assert.Equal(0L, Count("SELECT count(*) FROM TA_Tbl_EmployeeType WHERE TypeName IN ('Temp M04', 'Casual M04')"));
    }

    // ---------------------------------------------------------------- M07 religions

    [PageFact("Masters/TA_UI_Master_ReligionList.aspx")]
    public void M07_Religions_are_added_listed_viewed_modified_and_deleted()
    {
        using var site = SignIn("M020A", "m020a@123");
        const string list = "Masters/TA_UI_Master_ReligionList.aspx", add = "Masters/TA_UI_Master_ReligionAdd.aspx";
        // The religion add page redirects with location.href, where the category and type pages
        // use location.replace.
        Submit(site, add, "btn_save", ("txt_ReligionName", "Faith M07"), ("txt_ReligionDescription", "First"));
        Assert.Contains("location.href='TA_UI_Master_ReligionList.aspx'", site.Text);
        Submit(site, add, "btn_save", ("txt_ReligionName", "Creed M07"), ("txt_ReligionDescription", "Second"));
        // The repeated name differs only in case. It is refused with an alert, and one row remains
        // in lower case.
        Submit(site, add, "btn_save", ("txt_ReligionName", "faith m07"), ("txt_ReligionDescription", "Again"));
        Assert.Equal("Religion already exists", Alert(site));
        Assert.Equal(1L, Count("SELECT count(*) FROM TA_Tbl_Religion WHERE lower(Name) = 'faith m07'"));
        site.Get(list);
        Assert.Contains(">Creed M07<", site.Text);

        // Religion edits open ReligionEdit with Id=. Its fields are named txt_ReliguionDesc and
        // txt_religion, not the add page's names.
        ClickRow(site, list, "Creed M07", "EditLinkButton");
        Assert.Contains("TA_UI_Master_ReligionEdit.aspx?Id=", Page(site));
        Assert.Equal("Second", site.Value("ctl00$BodyContentPH$txt_ReliguionDesc"));
        site.PostBack(Page(site), P + "btn_save", new Dictionary<string, string> { [P + "txt_religion"] = "Belief M07" });
        // The key of the renamed row opens the Modify page, which serves here as the view with the
        // delete buttons.
        var id = Db.Scalar("SELECT ID FROM TA_Tbl_Religion WHERE Name = 'Belief M07'");

        site.Get("Masters/TA_UI_Master_ReligionModify.aspx?ReligionId=" + id);
        Assert.Contains(">Belief M07<", site.Text);
        // btn_Delete only sets IsDeleted to 1 and keeps the row. btn_PermanentDelete, pressed
        // after a fresh load, removes the row.
        site.PostBack("Masters/TA_UI_Master_ReligionModify.aspx?ReligionId=" + id, "btn_Delete");
        Assert.Equal(1L, Count("SELECT IsDeleted FROM TA_Tbl_Religion WHERE ID = $1", id));
        // Reloads so the second postback is made from the page as it stands after the soft delete.
        site.Get("Masters/TA_UI_Master_ReligionModify.aspx?ReligionId=" + id);
        site.PostBack("Masters/TA_UI_Master_ReligionModify.aspx?ReligionId=" + id, "btn_PermanentDelete");
        Assert.Equal(0L, Count("SELECT count(*) FROM TA_Tbl_Religion WHERE ID = $1", id));
    }

    [PageFact("Masters/TA_UI_Master_ReligionList.aspx")]
    public void M07_Religion_of_an_employee_is_not_deleted_and_deleted_ones_show_only_to_SuperAdmin()
    {
        // One religion is linked to M020B and another is inserted already deleted. This covers
        // both the in-use refusal and who sees deleted rows.
        var used = Convert.ToInt32(Db.Scalar("INSERT INTO TA_Tbl_Religion (Name, Description) VALUES ('Used M07', 'x') RETURNING ID"));
        Db.Scalar("INSERT INTO TA_Tbl_Religion (Name, Description, IsDeleted) VALUES ('Gone M07', 'x', 1) RETURNING ID");
        Db.Execute("UPDATE TA_Tbl_Employee SET ReligionId = $1 WHERE Employee_Code_Id = 'M020B'", used);
        using var admin = SignIn("M020A", "m020a@123");
        // Deleting the linked religion is refused with the mapped-record alert.
        ClickRow(admin, "Masters/TA_UI_Master_ReligionList.aspx", "Used M07", "btnDelete");
        Assert.Equal("Cannot Delete this Record. It is Already mapped", Alert(admin));
        Assert.Equal(1L, Count("SELECT count(*) FROM TA_Tbl_Religion WHERE ID = $1", used));
        // M020A's list shows the deleted entry, while the default sign-in M020B's list does not.
        Assert.Contains(">Gone M07<", admin.Get("Masters/TA_UI_Master_ReligionList.aspx"));
        using var other = SignIn();
        Assert.DoesNotContain(">Gone M07<", other.Get("Masters/TA_UI_Master_ReligionList.aspx"));
        // Unlinks M020B so later tests find no religion on that employee.
        Db.Execute("UPDATE TA_Tbl_Employee SET ReligionId = NULL WHERE Employee_Code_Id = 'M020B'");
    }

    // ---------------------------------------------------------------- M08 countries, states, cities; M06 grades

    [PageFact("Masters/TA_UI_Masters_Generic_List.aspx")]
    public void M08_Countries_states_and_cities_are_added_listed_viewed_modified_and_deleted()
    {
        using var site = SignIn();
        site.Get("Masters/TA_UI_Masters_Generic_List.aspx");
        // The generic masters page links to the country list with a relative href.
        Assert.Contains("href=\"TA_UI_Master_CountryList.aspx\"", site.Text);
        Submit(site, "Masters/TA_UI_Master_CountryAdd.aspx", "btn_add", ("txt_CountryName", "Norway M08"));
        Submit(site, "Masters/TA_UI_Master_CountryAdd.aspx", "btn_add", ("txt_CountryName", "Chile M08"));
        // The repeated name differs only in case and is refused with the already-declared alert.
        Submit(site, "Masters/TA_UI_Master_CountryAdd.aspx", "btn_add", ("txt_CountryName", "chile m08"));
        Assert.Equal("Selected Country Already Declared ..!!", Alert(site));
        Assert.Contains(">Chile M08<", site.Get("Masters/TA_UI_Master_CountryList.aspx"));
        ClickRow(site, "Masters/TA_UI_Master_CountryList.aspx", "Chile M08", "EditLinkButton");
        // Chile is renamed through the grid's edit page. Norway is left unchanged and becomes the
        // parent of the states below.
        site.PostBack(Page(site), P + "btn_save", new Dictionary<string, string> { [P + "txt_CountryName"] = "Peru M08" });
        // Keys are kept as strings because they are posted as dropdown values.
        var country = Db.Scalar("SELECT ID FROM TA_Tbl_Country WHERE Title = 'Norway M08'").ToString();

        Submit(site, "Masters/TA_UI_Master_StateAdd.aspx", "btn_add", ("ddl_Country", country), ("txt_StateName", "Viken M08"));
        Submit(site, "Masters/TA_UI_Master_StateAdd.aspx", "btn_add", ("ddl_Country", country), ("txt_StateName", "Agder M08"));
        Assert.Contains(">Agder M08<", site.Get("Masters/TA_UI_Master_StateList.aspx"));
        var state = Db.Scalar("SELECT ID FROM TA_Tbl_State WHERE Title = 'Viken M08'").ToString();
        // Agder is the state the city is later moved to.
        var agder = Db.Scalar("SELECT ID FROM TA_Tbl_State WHERE Title = 'Agder M08'").ToString();
        // The page's script fills ddl_State from the lookup and copies the choice to hdf_state; the browser posts both.
        Submit(site, "Masters/TA_UI_Master_CityAdd.aspx", "btn_add", ("ddl_Country", country), ("ddl_State", state), ("hdf_state", state), ("txt_CityName", "Drammen M08"));
        Assert.Equal("City saved successfully", Alert(site));
        Submit(site, "Masters/TA_UI_Master_CityAdd.aspx", "btn_add", ("ddl_Country", country), ("ddl_State", state), ("hdf_state", state), ("txt_CityName", "Asker M08"));
        Submit(site, "Masters/TA_UI_Master_CityAdd.aspx", "btn_add", ("ddl_Country", country), ("ddl_State", state), ("hdf_state", state), ("txt_CityName", "asker m08"));
        Assert.Equal("Selected City Already Declared ..!!", Alert(site));
        site.Get("Masters/TA_UI_Master_CityList.aspx");
        // Each city row shows its state and country in the next cells, so the match checks the
        // links as well as the name.
        Assert.Matches(">Asker M08</td><td>Viken M08</td><td>Norway M08<", site.Text);
        var city = Db.Scalar("SELECT ID FROM TA_Tbl_City WHERE Title = 'Asker M08'").ToString();
        site.Get("Masters/TA_UI_Master_CityModify.aspx?ID=" + city);
        // Posts Agder in both state fields together with a new name, moving the city to the other
        // state in one save.
        site.PostBack("Masters/TA_UI_Master_CityModify.aspx?ID=" + city, P + "btn_add", new Dictionary<string, string> {
            [P + "ddl_Country"] = country, [P + "ddl_State"] = agder, [P + "hdf_state"] = agder, [P + "txt_CityName"] = "Baerum M08" });
        Assert.Equal("City modified successfully", Alert(site));
        site.Get("Masters/TA_UI_Master_CityView.aspx?ID=" + city);
        Assert.Contains(">Baerum M08<", site.Text);
        Assert.Contains(">Agder M08<", site.Text);

        // An entry still in use (the country of its states, the state of its cities) is not deleted.
        site.Get("Masters/TA_UI_Master_StateView.aspx?ID=" + state);
        // Viken still has its cities, so after the delete its IsDeleted stays 0.
        site.PostBack("Masters/TA_UI_Master_StateView.aspx?ID=" + state, "btn_Delete");
        Assert.Equal(0L, Count("SELECT IsDeleted FROM TA_Tbl_State WHERE ID = $1", int.Parse(state)));
        site.Get("Masters/TA_UI_Master_CityView.aspx?ID=" + city);
        // The view's delete is soft: the check below finds the city still present with IsDeleted =
        // 1.
        site.PostBack("Masters/TA_UI_Master_CityView.aspx?ID=" + city, "btn_Delete");
        Assert.Equal("City deleted successfully", Alert(site));
        // The list's delete removes Drammen's row outright, so its count drops to 0.
        ClickRow(site, "Masters/TA_UI_Master_CityList.aspx", "Drammen M08", "btnDelete");
        Assert.Equal(0L, Count("SELECT count(*) FROM TA_Tbl_City WHERE Title = 'Drammen M08'"));
        Assert.Equal(1L, Count("SELECT IsDeleted FROM TA_Tbl_City WHERE ID = $1", int.Parse(city)));
    }

    [PageFact("Masters/TA_UI_Master_StateList.aspx")]
    public void M08_State_with_a_city_is_not_deleted_from_the_list()
    {
        // Clears rows left by an earlier run in child-to-parent order: city, then state, then
        // country.
        Db.Execute("DELETE FROM TA_Tbl_City WHERE Title = 'Town HC8'");
        Db.Execute("DELETE FROM TA_Tbl_State WHERE Title = 'Shire HC8'");
        Db.Execute("DELETE FROM TA_Tbl_Country WHERE Title = 'Land HC8'");
        var country = Db.Scalar("INSERT INTO TA_Tbl_Country (Title) VALUES ('Land HC8') RETURNING ID");
        var state = Convert.ToInt32(Db.Scalar("INSERT INTO TA_Tbl_State (Title, CountryId) VALUES ('Shire HC8', $1) RETURNING ID", country));
        Db.Execute("INSERT INTO TA_Tbl_City (Title, StateId) VALUES ('Town HC8', $1)", state);
        using var site = SignIn("M020A", "m020a@123");
        // Tries both the soft and the permanent delete on the same state. After each, the row must
        // still exist with IsDeleted = 0, because a city points at it.
        foreach (var button in new[] { "btn_Delete", "btn_PermanentDelete" })
        {
            // Reloads the list before each postback, so each delete is sent from a fresh copy of
            // the list.
            site.Get("Masters/TA_UI_Master_StateList.aspx");
            site.PostBack("Masters/TA_UI_Master_StateList.aspx", null, new Dictionary<string, string>
                { ["__EVENTTARGET"] = P + button, ["__EVENTARGUMENT"] = "", [P + "hdnSelectRow"] = state.ToString() });
            Assert.Equal(1L, Count("SELECT count(*) FROM TA_Tbl_State WHERE ID = $1 AND IsDeleted = 0", state));
        }
    }

    [PageFact("Masters/TA_UI_Master_CountryView.aspx")]
    public void M08_SuperAdmin_restores_and_permanently_deletes_a_country()
    {
        // The country starts deleted, so the restore has something to undo, and M020A's list still
        // shows it.
        var id = Convert.ToInt32(Db.Scalar("INSERT INTO TA_Tbl_Country (Title, IsDeleted) VALUES ('Gone M08', 1) RETURNING ID"));
        using var site = SignIn("M020A", "m020a@123");
        Assert.Contains(">Gone M08<", site.Get("Masters/TA_UI_Master_CountryList.aspx"));
        site.Get("Masters/TA_UI_Master_CountryView.aspx?ID=" + id);
        // Restore sets IsDeleted back to 0. The permanent delete then removes the row after a
        // fresh load.
        site.PostBack("Masters/TA_UI_Master_CountryView.aspx?ID=" + id, "btn_Restore");
        Assert.Equal(0L, Count("SELECT IsDeleted FROM TA_Tbl_Country WHERE ID = $1", id));
        site.Get("Masters/TA_UI_Master_CountryView.aspx?ID=" + id);
        site.PostBack("Masters/TA_UI_Master_CountryView.aspx?ID=" + id, "btn_PermanentDelete");
        Assert.Equal(0L, Count("SELECT count(*) FROM TA_Tbl_Country WHERE ID = $1", id));
    }

    [PageFact("Masters/TA_UI_Master_GradeList.aspx")]
    public void M06_Grades_are_listed_viewed_modified_and_deleted()
    {
        // Seeds grades at levels 2 and 4. The test then turns Senior into Lead at level 3 and
        // deletes it.
        var a = Convert.ToInt32(Db.Scalar("INSERT INTO TA_Tbl_Grade (GradeName, GradeLevel) VALUES ('Senior M06', 2) RETURNING GradeId"));
        Db.Execute("INSERT INTO TA_Tbl_Grade (GradeName, GradeLevel) VALUES ('Junior M06', 4)");
        using var site = SignIn();
        site.Get("Masters/TA_UI_Master_GradeList.aspx");
        Assert.Contains(">Senior M06<", site.Text);
        Assert.Contains(">Junior M06<", site.Text);
        site.Get("Masters/TA_UI_Master_GradeView.aspx?Id=" + a);
        Assert.Contains(">Senior M06<", site.Text);
        // btn_Modify moves from the view to the modify page.
        site.PostBack("Masters/TA_UI_Master_GradeView.aspx?Id=" + a, "btn_Modify");
        // Reads the value of the first option rendered as selected, which must be the stored
        // level, 2.
        Assert.Equal("2", Regex.Match(site.Text, "<option selected=\"selected\" value=\"(\\d+)\"").Groups[1].Value);
        // Junior M06 is already taken, so the rename is refused with an alert and one Junior row
        // remains.
        site.PostBack(Page(site), P + "btn_add", new Dictionary<string, string> { [P + "txt_GradeName"] = "Junior M06", [P + "ddl_Grade"] = "3" });
        Assert.NotEqual("", Alert(site));
        Assert.Equal(1L, Count("SELECT count(*) FROM TA_Tbl_Grade WHERE GradeName = 'Junior M06'"));
        // A free name with level 3 is saved on the same row, so Senior becomes Lead at level 3.
        site.PostBack(Page(site), P + "btn_add", new Dictionary<string, string> { [P + "txt_GradeName"] = "Lead M06", [P + "ddl_Grade"] = "3" });
        Assert.Equal(3L, Count("SELECT GradeLevel FROM TA_Tbl_Grade WHERE GradeName = 'Lead M06'"));

        // Linking the grade to M020B makes the first delete click meet a grade in use, so the row
        // stays. After the link is cleared, the same click removes it.
        Db.Execute("UPDATE TA_Tbl_Employee SET GradeId = $1 WHERE Employee_Code_Id = 'M020B'", a);
        ClickRow(site, "Masters/TA_UI_Master_GradeList.aspx", "Lead M06", "btnDelete");
        Assert.Equal(1L, Count("SELECT count(*) FROM TA_Tbl_Grade WHERE GradeId = $1", a));
        Db.Execute("UPDATE TA_Tbl_Employee SET GradeId = NULL WHERE Employee_Code_Id = 'M020B'");
        ClickRow(site, "Masters/TA_UI_Master_GradeList.aspx", "Lead M06", "btnDelete");
        Assert.Equal(0L, Count("SELECT count(*) FROM TA_Tbl_Grade WHERE GradeId = $1", a));
    }

    [PageFact("Masters/TA_UI_Master_GradeAdd.aspx")]
    public void M06_Grades_are_added_from_the_list_and_a_name_in_use_is_refused()
    {
        // Chief at level 1 is seeded so the lower-case name posted later collides with it.
        Db.Execute("INSERT INTO TA_Tbl_Grade (GradeName, GradeLevel) VALUES ('Chief M06', 1)");
        using var site = SignIn();
        site.Get("Masters/TA_UI_Master_GradeList.aspx");
        // The list's add button leads to the add page. Url holds the path without a query.
        site.PostBack("Masters/TA_UI_Master_GradeList.aspx", P + "btn_add");
        Assert.Equal("/Masters/TA_UI_Master_GradeAdd.aspx", site.Url);
        Submit(site, "Masters/TA_UI_Master_GradeAdd.aspx", "btn_add", ("txt_GradeName", "Clerk M06"), ("ddl_Grade", "7"));
        Assert.Equal("Grade saved successfully", Alert(site));
        Submit(site, "Masters/TA_UI_Master_GradeAdd.aspx", "btn_add", ("txt_GradeName", "Intern M06"), ("ddl_Grade", "9"));
        Submit(site, "Masters/TA_UI_Master_GradeAdd.aspx", "btn_add", ("txt_GradeName", "chief m06"), ("ddl_Grade", "2"));
        Assert.Equal("Selected Grade Already Declared ..!!", Alert(site));
        // string_agg returns name:level pairs ordered by level for levels 1, 7 and 9. The expected
        // text has one pair per level, so each of these grades exists once.
        Assert.Equal("Chief M06:1 Clerk M06:7 Intern M06:9", Db.Scalar("SELECT string_agg(GradeName || ':' || GradeLevel, ' ' ORDER BY GradeLevel) FROM TA_Tbl_Grade WHERE GradeName ILIKE '% M06' AND GradeLevel IN (1, 7, 9)"));
        Assert.Contains(">Intern M06<", site.Get("Masters/TA_UI_Master_GradeList.aspx"));
    }

    // ---------------------------------------------------------------- L06 placeholders

    [PageFact("Masters/TA_UI_Master_Sample.aspx")]
    public void L06_Placeholder_pages_open_and_the_sample_page_survives_an_absent_device_server()
    {
        // Uses no sign-in. Both placeholder pages must still return 200 with a form.
        using var site = new SiteClient();
        foreach (var page in new[] { "Default.aspx", "mypage.aspx" })
        {
            site.Get(page);
            Assert.Equal(System.Net.HttpStatusCode.OK, site.Status);
            Assert.Contains("<form", site.Text);
        }
        site.Get("Masters/TA_UI_Master_Sample.aspx");
        // The postback must still return 200 and the same page with its button, not an error page.
        site.PostBack("Masters/TA_UI_Master_Sample.aspx", "btn_GetSession");
        Assert.Equal(System.Net.HttpStatusCode.OK, site.Status);
        Assert.Contains("btn_GetSession", site.Text);
    }

    // ---------------------------------------------------------------- M05 designations

    [PageFact("Masters/TA_UI_Master_TitleFirstList.aspx")]
    public void M05_Designations_are_added_listed_viewed_modified_and_deleted()
    {
        using var site = SignIn();
        const string list = "Masters/TA_UI_Master_TitleFirstList.aspx", add = "Masters/TA_UI_Master_TitleFirstAdd.aspx";
        // The lowest key of a non-deleted grade gives a valid grade for every designation added
        // here.
        var grade = Db.Scalar("SELECT min(GradeId) FROM TA_Tbl_Grade WHERE IsDeleted = 0").ToString();
        // Company 101 is a level key, and its name appears later on the view page.
        Submit(site, add, "btn_add", ("ddlCompany", "101"), ("txt_TitleName", "Welder M05"), ("txt_TitleDesc", "Joins"), ("ddl_Grade", grade));
        Assert.Contains("location.replace('TA_UI_Master_TitleFirstList.aspx')", site.Text);
        // The lower-case duplicate is refused, so no redirect follows.
        Submit(site, add, "btn_add", ("ddlCompany", "101"), ("txt_TitleName", "welder m05"), ("ddl_Grade", grade));
        Assert.DoesNotContain("location.replace", site.Text);
        // Company 0 is refused with the 'Select Company' alert.
        Submit(site, add, "btn_add", ("ddlCompany", "0"), ("txt_TitleName", "Nowhere M05"), ("ddl_Grade", grade));
        Assert.Equal("Select Company", Alert(site));
        // The quick-add pop-up adds the second one.
        site.Get("Transactions/PopUp_DesignationAdd.aspx");
        // The pop-up's fields are posted under their bare names without P. The chosen company is
        // stored as LevelID 104.
        site.PostBack("Transactions/PopUp_DesignationAdd.aspx", "btn_add",
            new Dictionary<string, string> { ["ddlCompany"] = "104", ["txt_TitleName"] = "Driver M05", ["ddl_Grade"] = grade });
        Assert.Equal(1L, Count("SELECT count(*) FROM TA_Tbl_Designation WHERE TitleName = 'Driver M05' AND LevelID = 104"));
        site.Get(list);
        Assert.Contains(">Welder M05<", site.Text);
        Assert.Contains(">Driver M05<", site.Text);

        ClickRow(site, list, "Welder M05", "EditLinkButton");
        Assert.Equal("Welder M05", site.Value(P + "txt_TitleName"));
        // The designation edit page saves with btn_Modify, not btn_save.
        site.PostBack(Page(site), P + "btn_Modify", new Dictionary<string, string> { [P + "txt_TitleName"] = "Fitter M05" });
        var id = Db.Scalar("SELECT TitleId FROM TA_Tbl_Designation WHERE TitleName = 'Fitter M05'");
        site.Get("Masters/TA_UI_Master_TitleFirstView.aspx?TitleId=" + id);
        Assert.Contains(">Acme Industries<", site.Text);
        // The view's delete is soft (IsDeleted = 1), and the row drops out of the list. The list's
        // delete below removes Driver's row entirely.
        site.PostBack("Masters/TA_UI_Master_TitleFirstView.aspx?TitleId=" + id, "btn_Delete");
        Assert.Equal(1L, Count("SELECT IsDeleted FROM TA_Tbl_Designation WHERE TitleId = $1", id));
        Assert.DoesNotContain(">Fitter M05<", site.Get(list));
        ClickRow(site, list, "Driver M05", "btnDelete");
        Assert.Equal(0L, Count("SELECT count(*) FROM TA_Tbl_Designation WHERE TitleName = 'Driver M05'"));
    }

    [PageFact("Masters/TA_UI_Master_TitleFirstModify.aspx")]
    public void M05_A_name_with_an_apostrophe_is_stored_once_encoded_by_add_and_by_modify()
    {
        using var site = SignIn();
        var grade = Db.Scalar("SELECT min(GradeId) FROM TA_Tbl_Grade WHERE IsDeleted = 0").ToString();
        // The add page stores the name HTML-encoded, with the apostrophe as &#39;.
        Submit(site, "Masters/TA_UI_Master_TitleFirstAdd.aspx", "btn_add", ("ddlCompany", "101"), ("txt_TitleName", "O'Neil M05"), ("ddl_Grade", grade));
        // The % lets LIKE find the row whatever sits between the encoded quote and Neil. The next
        // check then demands the exact text.
        var id = Db.Scalar("SELECT TitleId FROM TA_Tbl_Designation WHERE TitleName LIKE 'O&#39;%Neil M05'");
        Assert.Equal("O&#39;Neil M05", Db.Scalar("SELECT TitleName FROM TA_Tbl_Designation WHERE TitleId = $1", id));
        var modify = "Masters/TA_UI_Master_TitleFirstModify.aspx?TitleId=" + id;
        site.Get(modify);
        // The modify form shows the decoded name.
        Assert.Equal("O'Neil M05", site.Value(P + "txt_TitleName"));
        // Posts the form unchanged. The stored name must still read O&#39;Neil M05, encoded once.
        site.PostBack(modify, P + "btn_Modify");
        Assert.Equal("O&#39;Neil M05", Db.Scalar("SELECT TitleName FROM TA_Tbl_Designation WHERE TitleId = $1", id));
    }

    [PageFact("Masters/TA_UI_Master_TitleFirstView.aspx")]
    public void M05_SuperAdmin_restores_a_deleted_designation_unless_its_name_is_taken_again()
    {
        // Seeds two deleted designations, then a live row that takes the second one's name.
        var gone = Convert.ToInt32(Db.Scalar("INSERT INTO TA_Tbl_Designation (TitleName, LevelID, IsDeleted) VALUES ('Clerk M05', 101, 1) RETURNING TitleId"));
        var twin = Convert.ToInt32(Db.Scalar("INSERT INTO TA_Tbl_Designation (TitleName, LevelID, IsDeleted) VALUES ('Typist M05', 101, 1) RETURNING TitleId"));
        Db.Execute("INSERT INTO TA_Tbl_Designation (TitleName, LevelID) VALUES ('Typist M05', 101)");
        using var site = SignIn("M020A", "m020a@123");
        // M020A presses the same restore for both rows.
        foreach (var id in new[] { gone, twin })
        {
            site.Get("Masters/TA_UI_Master_TitleFirstView.aspx?TitleId=" + id);
            site.PostBack("Masters/TA_UI_Master_TitleFirstView.aspx?TitleId=" + id, "btn_Restore");
        }
        // The row with no live twin is restored. The twin, whose name a live row uses, stays
        // deleted.
        Assert.Equal(0L, Count("SELECT IsDeleted FROM TA_Tbl_Designation WHERE TitleId = $1", gone));
        Assert.Equal(1L, Count("SELECT IsDeleted FROM TA_Tbl_Designation WHERE TitleId = $1", twin));
    }

    // ---------------------------------------------------------------- M22 organisation units

    [PageFact("Masters/TA_UI_Master_LevelDetails.aspx")]
    public void M22_Organisation_units_are_added_listed_viewed_modified_and_deleted()
    {
        using var site = SignIn();
        // The organisation levels page links to the details of level 1 and lists Department among
        // the levels.
        site.Get("Masters/TA_UI_Master_OrganisationLevels.aspx");
        Assert.Contains("TA_UI_Master_LevelDetails.aspx?tid=1", site.Text);
        Assert.Contains(">Department<", site.Text);
        const string list = "Masters/TA_UI_Master_LevelDetails.aspx?tid=1", add = "Masters/TA_UI_Master_LevelChildAdd.aspx?tid=1";
        // City is optional: Delta is added without it.
        Submit(site, add, "btn_save", ("txtLevelName", "Gamma M22"), ("txtCity", "Oslo"));
        Assert.Contains("location.replace('TA_UI_Master_LevelDetails.aspx?tid=1')", site.Text);
        Submit(site, add, "btn_save", ("txtLevelName", "Delta M22"));
        Submit(site, add, "btn_save", ("txtLevelName", "gamma m22"));
        // The repeated name differs only in case and is refused with the level-name alert.
        Assert.Equal("Level name exists", Alert(site));
        site.Get(list);
        Assert.Contains(">Gamma M22<", site.Text);
        Assert.Contains(">Delta M22<", site.Text);
        Assert.NotNull(Db.Scalar("SELECT Logo FROM TA_Tbl_Org_Levels WHERE LevelName = 'Gamma M22'"));

        // The edit form comes back with the stored city.
        ClickRow(site, list, "Gamma M22", "EditLinkButton");
        Assert.Equal("Oslo", site.Value(P + "txtCity"));
        site.PostBack(Page(site), P + "btn_save", new Dictionary<string, string> { [P + "txtLevelName"] = "Epsilon M22" });
        var id = Db.Scalar("SELECT LevelId FROM TA_Tbl_Org_Levels WHERE LevelName = 'Epsilon M22'");
        // The view is addressed by tid, the level, and chID, the unit's key.
        site.Get("Masters/TA_UI_Master_LevelChildView.aspx?tid=1&chID=" + id);
        Assert.Contains(">Epsilon M22<", site.Text);
        Assert.Contains(">Oslo<", site.Text);
        // The view's delete is soft and sets IsDeleted to 1. The list's delete below removes
        // Delta's row entirely.
        site.PostBack("Masters/TA_UI_Master_LevelChildView.aspx?tid=1&chID=" + id, "btn_delete");
        Assert.Equal(1L, Count("SELECT IsDeleted FROM TA_Tbl_Org_Levels WHERE LevelId = $1", id));
        ClickRow(site, list, "Delta M22", "btnDelete");
        Assert.Equal(0L, Count("SELECT count(*) FROM TA_Tbl_Org_Levels WHERE LevelName = 'Delta M22'"));
    }

    /// <summary>The Super Admin (M020A) deletes a deleted unit for good from its view page.</summary>
    [PageFact("Masters/TA_UI_Master_LevelChildView.aspx")]
    public void M22_The_super_admin_deletes_a_deleted_unit_for_good_from_its_view()
    {
        // The unit is inserted already deleted at level 1, so only a permanent delete is left to
        // press.
        var id = Db.Scalar("INSERT INTO TA_Tbl_Org_Levels (LevelName, OrgLevelId, IsDeleted) VALUES ('Omega M22', 1, 1) RETURNING LevelId");
        using var site = SignIn("M020A", "m020a@123");
        site.Get("Masters/TA_UI_Master_LevelChildView.aspx?tid=1&chID=" + id);
        Assert.Contains(">Omega M22<", site.Text);
        site.PostBack("Masters/TA_UI_Master_LevelChildView.aspx?tid=1&chID=" + id, "btn_PermanentDelete");
        Assert.Equal(0L, Count("SELECT count(*) FROM TA_Tbl_Org_Levels WHERE LevelId = $1", id));
    }

    [PageFact("Masters/TA_UI_Master_LevelChildAdd.aspx")]
    public void M22_A_unit_in_use_is_not_deleted_and_a_lower_unit_needs_its_parent_chosen()
    {
        using var site = SignIn();
        site.Get("Masters/TA_UI_Master_LevelDetails.aspx?tid=1");
        // Captures the cells of the grid row holding that company's name. The (?!</tr>) guard
        // keeps the match from crossing a row end, so it cannot begin in an earlier row.
        var acme = Regex.Match(site.Text, "<tr[^>]*>((?:(?!</tr>).)*>Acme Industries<.*?)</tr>", RegexOptions.Singleline).Groups[1].Value;
        // A unit in use shows its delete link disabled.
        Assert.Matches("<a disabled=\"disabled\"[^>]*btnDelete", acme);
        // A tid=2 unit saved without a parent chosen is refused: no redirect follows and nothing
        // is stored.
        Submit(site, "Masters/TA_UI_Master_LevelChildAdd.aspx?tid=2", "btn_save", ("txtLevelName", "Orphan M22"));
        Assert.DoesNotContain("location.replace", site.Text);
        Assert.Equal(0L, Count("SELECT count(*) FROM TA_Tbl_Org_Levels WHERE LevelName = 'Orphan M22'"));
    }

    /// <summary>A department keeps the time zone picked from the list (the add page stores its position, the modify page its id).</summary>
    [PageFact("Masters/TA_UI_Master_LevelChildAdd.aspx")]
    public void M22_A_department_keeps_the_time_zone_picked()
    {
        using var site = SignIn();
        const string add = "Masters/TA_UI_Master_LevelChildAdd.aspx?tid=2";
        site.Get(add);
        // The time-zone list offers option value 22 labelled UTC+05:30.
        Assert.Contains("<option value=\"22\">UTC+05:30</option>", site.Text);
        site.Ajax("Masters/TA_UI_Master_getOrg.aspx?level=101"); // the company chosen
        site.PostBack(add, P + "btn_save", new Dictionary<string, string> { [P + "txtLevelName"] = "Zone M22", [P + "ddlUTCTime"] = "22" });
        // Joins the stored TimezoneId to its name, so the check passes only if the stored key
        // points at UTC+05:30.
        Assert.Equal("UTC+05:30", Db.Scalar("SELECT t.TimeZoneName FROM TA_Tbl_Org_Levels o JOIN TA_Tbl_TimeZone t ON t.TimezoneId = o.TimezoneId WHERE o.LevelName = 'Zone M22'"));
    }

    [PageFact("Masters/TA_UI_Master_LevelModify.aspx")]
    public void M22_A_level_definition_keeps_its_contact_details()
    {
        using var site = SignIn();
        // The modify page takes no query string. After the details page for tid=2 is opened, it
        // edits level 2 (Department), as the check on LevelId = 2 below shows.
        site.Get("Masters/TA_UI_Master_LevelDetails.aspx?tid=2");
        site.Get("Masters/TA_UI_Master_LevelModify.aspx");
        Assert.Equal("Department", site.Value(P + "txtLevelName"));
        // Only the city is posted, and the save ends back on the details page.
        site.PostBack("Masters/TA_UI_Master_LevelModify.aspx", P + "btn_save", new Dictionary<string, string> { [P + "txtCity"] = "Bergen" });
        Assert.EndsWith("TA_UI_Master_LevelDetails.aspx", site.Url);
        Assert.Equal("Department/Bergen", Db.Scalar("SELECT LevelName || '/' || City FROM TA_Tbl_Levels WHERE LevelId = 2"));
    }

    [PageFact("Masters/TA_UI_Master_OrganisationLevels.aspx")]
    public void M22_The_unit_pages_links_and_redirects_carry_no_session_id()
    {
        using var site = SignIn();
        site.Get("Masters/TA_UI_Master_OrganisationLevels.aspx");
        Assert.Contains("TA_UI_Master_LevelDetails.aspx?tid=1", site.Text);
        // The session id must not appear in the rendered page, so its links do not carry it.
        Assert.DoesNotContain(site.SessionId, site.Text);
        site.Get("Masters/TA_UI_Master_LevelDetails.aspx?tid=2");
        site.Get("Masters/TA_UI_Master_LevelModify.aspx");
        site.PostBack("Masters/TA_UI_Master_LevelModify.aspx", P + "btn_save");
        Assert.EndsWith("TA_UI_Master_LevelDetails.aspx", site.Url);
        // After the save's redirect, the final query string must not carry the session id either.
        Assert.DoesNotContain(site.SessionId, site.Response.RequestMessage.RequestUri.Query);
    }
}
