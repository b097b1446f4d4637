/*
 * Tests the employee pages (M01), employee import (M02) and my profile (L05) through a signed-in
 * SiteClient, then checks the outcome in the page text and in the database through Db. AddEmployee
 * is the shared add path: it loads the add page, makes the designation script's AuthorityRemote
 * request, posts back each organisation level in turn, and finally posts the fields with Save.
 * WithFileSources wraps the saves: it moves the raw-data sources that carry a connection string
 * into a side table and puts them back afterwards, and the other test classes here use it too.
 * Each post back is preceded by a Get of the same page so the client holds that page's form state.
 * Tests that change seeded rows reset them in a finally block, and tests that add rows in Finance
 * mark them deleted afterwards.
 */
using System.Net;
using System.Text.RegularExpressions;
using NPOI.HSSF.UserModel;
using Xunit;

namespace Web.Tests;

/// <summary>
/// Employees (M01), their import (M02) and my profile (L05). The users are SA019 (SuperAdmin) and
/// E019 (Employee) of Data/44_employees.sql, signed in by these tests alone (a second sign-in of a user
/// ends the first session); the organisation (Acme Industries 101 with Finance 102), designations
/// (1 Accountant), categories and types come from Data/30_OrgLevels.sql, rights on pages 18 and 104
/// from Data/44_employees.sql. There is no licence file, so the employee pages' licence checks (which
/// read the licensed head-count from it) are not reached.
/// </summary>
public class EmployeeTests
{
    /// <summary>
    /// Prefix of the posted names of controls inside the content placeholder, so a control is
    /// posted as P + its id.
    /// </summary>
    const string P = "ctl00$BodyContentPH$";
    const string Add = "Masters/TA_UI_Master_EmployeeAdd.aspx";
    const string List = "Masters/TA_UI_Master_Employee.aspx";

    // A 1x1 GIF, for the photo.
    static readonly byte[] Gif = Convert.FromHexString("47494638396101000100800000ffffff00000021f90401000000002c00000000010001000002024401003b");

    /// <summary>
    /// Fetches Index.aspx first so the post back of btn_Enter carries that page's form state, then
    /// posts the user name and password; the returned client is used for the rest of the test.
    /// </summary>
    static SiteClient SignIn(string user = "SA019", string password = "admin@123")
    {
        var site = new SiteClient();
        site.Get("Index.aspx");
        site.PostBack("Index.aspx", "btn_Enter", new Dictionary<string, string> { ["txt_UserName"] = user, ["txt_Password"] = password });
        return site;
    }

    /// <summary>
    /// Gathers the first quoted argument of every ShowOffical( or alert( call, joined by "|". For
    /// example, html holding alert('A') and then ShowOffical('B') gives "A|B". A message with an
    /// apostrophe is cut at it, because the pattern stops at the first '.
    /// </summary>
    static string Alerts(string html) =>
        string.Join("|", Regex.Matches(html, @"(?:ShowOffical|alert)\('([^']*)'").Select(m => m.Groups[1].Value));

    /// <summary>
    /// Looks up the internal Employee_Id for a code, for use in the pages' Emp_Id and AutoID query
    /// values.
    /// </summary>
    static int EmployeeId(string code) => Convert.ToInt32(Db.Scalar("SELECT Employee_Id FROM TA_Tbl_Employee WHERE Employee_Code_Id = $1", code));

    /// <summary>
    /// Fills the add form as a user does: the designation (its script tells AuthorityRemote), the
    /// organisation levels (each choice posts back), then the fields and Save.
    /// </summary>
    internal static void AddEmployee(SiteClient site, string code, string firstName, string card, Dictionary<string, string> more = null,
        Dictionary<string, (string, byte[])> files = null)
    {
        // The add page is fetched first so the level post backs below start from its form state.
        site.Get(Add);
        // Makes the request the designation list's onchange script makes for designation 1, the
        // same designation posted below as ddl_Designation. The save reads this choice from the
        // session, so the request has to come before Save.
        Assert.Contains("<Employee_Id>", site.Ajax("Masters/AuthorityRemote.aspx?ID=1&emp=1"));
        // Level 1 is posted with itself as __EVENTTARGET, just as a change of that list posts
        // back. 101 is the company of the class summary.
        var levels = new Dictionary<string, string> { [P + "ucOrganizationLevel$1"] = "101", ["__EVENTTARGET"] = P + "ucOrganizationLevel$1" };
        site.PostMultipart(Add, null, levels);
        // The same dictionary is reused, so the second post back still carries level 1 = 101 along
        // with level 2 = 102 (Finance).
        levels[P + "ucOrganizationLevel$2"] = "102";
        levels["__EVENTTARGET"] = P + "ucOrganizationLevel$2";
        site.PostMultipart(Add, null, levels);
        // The save post repeats both levels and adds the fields the add page needs; lnkSave as
        // __EVENTTARGET makes it the save.
        var fields = new Dictionary<string, string>
        {
            [P + "ucOrganizationLevel$1"] = "101", [P + "ucOrganizationLevel$2"] = "102",
            [P + "txt_EmpFirstName"] = firstName, [P + "txt_LName"] = "Tester", [P + "txt_EmpID"] = code,
            [P + "txt_doj"] = "02/01/2024", [P + "ddlEmpCatagory"] = "1", [P + "ddlEmpType"] = "2",
            [P + "ddl_Designation"] = "1", [P + "txt_SwipeCardNo"] = card, ["__EVENTTARGET"] = P + "lnkSave",
        };
        // Entries in more replace the defaults by key. For example, the refusal test passes
        // ddlEmpCatagory = "0", which replaces "1". When more is null, nothing changes.
        foreach (var f in more ?? new()) fields[f.Key] = f.Value;
        // files is passed on as given; it is null for every caller except the photo case.
        site.PostMultipart(Add, null, fields, files);
    }

    /// <summary>
    /// The whole lifecycle runs inside WithFileSources, so the card copy made by each save only
    /// meets file-type sources.
    /// </summary>
    [PageFact(Add)]
    public void M01_Employees_are_added_listed_viewed_modified_deleted_and_restored() => WithFileSources(AddListViewModifyDelete);

    /// <summary>
    /// The employee saves copy the swipe card to every raw-data source: file types (no connection
    /// string) go on; a stored connection string decrypts only with the product's key (Encryption
    /// with ""), so those other tests add are set aside while the saves run.
    /// </summary>
    internal static void WithFileSources(Action saves)
    {
        // Copies every source whose connection string is neither null nor empty into
        // set_aside_sources, then deletes those rows. coalesce maps a null connection string to
        // '', so null and empty rows stay in place.
        Db.Execute("CREATE TABLE set_aside_sources AS SELECT * FROM TA_Tbl_TerminalDatatype WHERE coalesce(ConnectionString, '') <> ''; " +
            "DELETE FROM TA_Tbl_TerminalDatatype WHERE coalesce(ConnectionString, '') <> ''");
        // The finally block puts the set-aside rows back and drops the side table even when saves
        // throws, for example on a failed assertion.
        try { saves(); }
        finally { Db.Execute("INSERT INTO TA_Tbl_TerminalDatatype SELECT * FROM set_aside_sources; DROP TABLE set_aside_sources"); }
    }

    /// <summary>
    /// One employee's whole lifecycle: add two, list, view, modify, then delete, restore and delete
    /// for good.
    /// </summary>
    static void AddListViewModifyDelete()
    {
        // At least one file-type source must exist, so the card copy run by the saves has a source
        // to write to.
        Assert.NotEqual(0L, Db.Scalar("SELECT count(*) FROM TA_Tbl_TerminalDatatype WHERE FileType IS NOT NULL"));
        using var site = SignIn();
        // Maria gets one spouse, given through the hidden field, and a photo upload; Nils is added
        // with the defaults only.
        AddEmployee(site, "M1001", "Maria", "C1001",
            new() { [P + "txt_SpouseNo"] = "1", [P + "hid_Spouse"] = "Eva,03/04/1990" },
            new() { [P + "fup_Photo"] = ("me.gif", Gif) });
        AddEmployee(site, "M1002", "Nils", "C1002");
        // Saved; the page then copies the card to the raw-data sources (updateBioAdmin), whose file
        // types (Data/43_devices_policy_alerts.sql) have no connection string to decrypt.
        Assert.DoesNotContain("ErrorPage", site.Url);
        // Both codes are resolved after the saves; a save that did not happen would show up in the
        // checks that follow.
        int maria = EmployeeId("M1001"), nils = EmployeeId("M1002");
        // The employee's level is stored as the last level chosen, 102, and not the company 101.
        Assert.Equal(102, Convert.ToInt32(Db.Scalar("SELECT LevelId FROM TA_Tbl_EmployeeLevel WHERE EmployeeId = $1", maria)));
        Assert.Equal("Active", Db.Scalar("SELECT Employee_Status FROM TA_Tbl_Employee WHERE Employee_Id = $1", nils));

        site.Get(List);
        // The search text "M100" is a prefix of both new codes; the ">code<" checks below match
        // the text of the grid cells.
        site.PostBack(List, P + "btn_Search", new Dictionary<string, string> { [P + "txtEmployeeId"] = "M100" });
        Assert.Contains(">M1001<", site.Text);
        Assert.Contains(">M1002<", site.Text);

        // View: the details, the photo shown back, the spouse row.
        site.Get("Masters/TA_UI_Master_EmployeeView.aspx?Emp_Id=" + maria);
        Assert.Contains("Maria", site.Text);
        Assert.Contains("Finance", site.Text);
        // The view shows the photo as Employee_Photo_<id>.bmp plus any query, whatever name it was
        // uploaded under. With no match the group is "", which the next assertion refuses.
        var photo = Regex.Match(site.Text, "src=\"(Employee_Photo_" + maria + @"\.bmp[^""]*)""").Groups[1].Value;
        Assert.NotEqual("", photo);
        // The src attribute is HTML-encoded, so an &amp; in its query has to be decoded before the
        // request.
        site.Get("Masters/" + WebUtility.HtmlDecode(photo));
        Assert.Equal(HttpStatusCode.OK, site.Status);
        site.Get("Masters/Emp_SpouseView.aspx?EmpID=" + maria);
        Assert.Contains("Eva", site.Text);

        // Modify.
        site.Get("Masters/TA_UI_Master_EmployeeModify.aspx?Emp_Id=" + nils);
        // The modify page loads the stored code back into txt_EmpID.
        Assert.Equal("M1002", site.Value(P + "txt_EmpID"));
        // hdf_orgLevel carries the level the save keeps, and ImageButton3 as __EVENTTARGET is the
        // modify page's save.
        site.PostMultipart("Masters/TA_UI_Master_EmployeeModify.aspx?Emp_Id=" + nils, null, new Dictionary<string, string>
        {
            [P + "txt_LastName"] = "Larsen", [P + "hdf_orgLevel"] = "102", ["__EVENTTARGET"] = P + "ImageButton3",
        });
        Assert.DoesNotContain("ErrorPage", site.Url);
        Assert.Equal("Larsen", Db.Scalar("SELECT Employee_LastName FROM TA_Tbl_Employee WHERE Employee_Id = $1", nils));

        // Delete from the view, restore, then delete for good (SuperAdmin).
        var view = "Masters/TA_UI_Master_EmployeeView.aspx?Emp_Id=" + nils;
        // Each post back below is preceded by a fresh Get, because the view's buttons depend on
        // the state the last action left.
        site.Get(view);
        site.PostBack(view, "btn_Delete");
        Assert.Equal(1, Db.Scalar("SELECT IsDeleted FROM TA_Tbl_Employee WHERE Employee_Id = $1", nils));
        site.Get(view);
        site.PostBack(view, "btn_Restore");
        Assert.Equal(0, Db.Scalar("SELECT IsDeleted FROM TA_Tbl_Employee WHERE Employee_Id = $1", nils));
        site.Get(view);
        // Permanent delete is reached only after a second soft delete, from the deleted state.
        site.PostBack(view, "btn_Delete");
        site.Get(view);
        site.PostBack(view, "btn_PermanentDelete");
        Assert.Null(Db.Scalar("SELECT Employee_Id FROM TA_Tbl_Employee WHERE Employee_Id = $1", nils));
    }

    [PageFact(Add)]
    public void M01_Document_is_stored_with_the_employee_and_shown_back()
    {
        using var site = SignIn();
        site.Get(Add);
        // btnCustomAdd1 uploads the first custom document right away, before the employee is
        // saved. The file is named after the card number, today's date as yyyyMMdd and the field:
        // C3001_<date>_CusFd1.pdf.
        site.PostMultipart(Add, P + "btnCustomAdd1", new Dictionary<string, string> { [P + "txt_SwipeCardNo"] = "C3001" },
            new Dictionary<string, (string, byte[])> { [P + "txtCustomField1"] = ("passport.pdf", "%PDF-1.4 passport"u8.ToArray()) });
        var stored = site.Value(P + "hdnpdfViewer1");
        Assert.EndsWith("/Masters/EmployeeDocumentUpload/C3001_" + DateTime.Today.ToString("yyyyMMdd") + "_CusFd1.pdf", stored);
        // The pop-up, given the stored path, answers with the file's own bytes as text.
        Assert.Equal("%PDF-1.4 passport", site.Ajax("Masters/EmployeeDocumentView_Popup.aspx?Filepath=" + Uri.EscapeDataString(stored)));
    }

    [PageFact("Masters/EmployeeDocumentView_Popup.aspx")]
    public void M01_Document_pop_up_serves_only_the_employee_documents()
    {
        using var site = SignIn();
        site.Get(Add);
        site.PostMultipart(Add, P + "btnCustomAdd1", new Dictionary<string, string> { [P + "txt_SwipeCardNo"] = "C3002" },
            new Dictionary<string, (string, byte[])> { [P + "txtCustomField1"] = ("visa.pdf", "%PDF-1.4 visa"u8.ToArray()) });
        // The employee pages' script, beside the documents' folder, is a file of the site but no document.
        var script = Regex.Replace(site.Value(P + "hdnpdfViewer1"), "EmployeeDocumentUpload/[^/]*$", "TA_UI_Master_Employee.js");
        Assert.Equal("{\"data\": \"unSuccess\"}", site.Ajax("Masters/EmployeeDocumentView_Popup.aspx?Filepath=" + Uri.EscapeDataString(script)));
    }

    [PageFact("Masters/TA_UI_Master_EmployeeModify.aspx")]
    public void M01_Modify_page_keeps_the_stored_password_off_the_page()
    {
        using var site = SignIn();
        // E019's modify page is opened by SA019 and shows E019's stored code.
        site.Get("Masters/TA_UI_Master_EmployeeModify.aspx?Emp_Id=" + EmployeeId("E019"));
        Assert.Equal("E019", site.Value(P + "txt_EmpID"));
        Assert.DoesNotContain((string)Db.Scalar("SELECT Password FROM TA_Tbl_Employee WHERE Employee_Code_Id = 'E019'"), site.Text);
    }

    [PageFact(Add)]
    public void M01_Add_refuses_a_missing_category_and_a_taken_code_with_the_pages_messages()
    {
        using var site = SignIn();
        // Category "0" stands for none chosen; the page answers with its category message.
        AddEmployee(site, "M2001", "Olga", "C2001", new() { [P + "ddlEmpCatagory"] = "0" });
        Assert.Contains("Please select employee category", Alerts(site.Text));
        // SA019 is a code that already exists. On failure, the assertion message shows the URL and
        // the text of the first exception on the page.
        AddEmployee(site, "SA019", "Olga", "C2001");
        Assert.True(site.Text.Contains("ShowOffical('Employee ID already exists');"), site.Url + " " + Regex.Match(site.Text, @"System\.\w+Exception[^<]{0,400}").Value);
        // No Olga is saved by either attempt; the row with code O025B is left out of the count.
        Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM TA_Tbl_Employee WHERE Employee_FirstName = 'Olga' AND Employee_Code_Id <> 'O025B'"));
    }

    [PageFact(Add)]
    public void M01_The_entrance_chosen_is_stored_for_a_new_employee_and_not_for_a_taken_code()
    {
        using var site = SignIn();
        WithFileSources(() =>
        {
            // This add is refused because the code is taken, so SA019's Entrance_Name is left
            // empty; Convert.ToString turns a null into "".
            AddEmployee(site, "SA019", "Olga", "C2002", new() { [P + "ddl_EntranceName"] = "1" });
            // Entrance 2 is stored as the entrance's name, which the next checks compare as text.
            AddEmployee(site, "M2002", "Petra", "C2003", new() { [P + "ddl_EntranceName"] = "2" });
        });
        Assert.Equal("", Convert.ToString(Db.Scalar("SELECT Entrance_Name FROM TA_Tbl_Employee WHERE Employee_Code_Id = 'SA019'")));
        Assert.Equal("MAN gate", Db.Scalar("SELECT Entrance_Name FROM TA_Tbl_Employee WHERE Employee_Code_Id = 'M2002'"));
        // Marks the new employee deleted so the other tests' lists of Finance stay as they were.
        Db.Execute("UPDATE TA_Tbl_Employee SET IsDeleted = 1 WHERE Employee_Code_Id = 'M2002'"); // off the other tests' lists of Finance
    }

    [PageFact("Masters/TA_UI_Master_EmployeeView.aspx")]
    public void M01_View_shows_comp_off_and_OT_eligible_when_both_are()
    {
        // Both flags are set before the page is read and reset in finally, so SA019 goes back to
        // neither flag.
        Db.Execute("UPDATE TA_Tbl_Employee SET OT_Eligible = 1, CompOff_Eligible = 1 WHERE Employee_Code_Id = 'SA019'");
        try
        {
            using var site = SignIn();
            site.Get("Masters/TA_UI_Master_EmployeeView.aspx?Emp_Id=" + EmployeeId("SA019"));
            Assert.Matches("id=\"[^\"]*lbl_CompOffOT\">Yes<", site.Text);
        }
        finally { Db.Execute("UPDATE TA_Tbl_Employee SET OT_Eligible = 0, CompOff_Eligible = 0 WHERE Employee_Code_Id = 'SA019'"); }
    }

    [PageFact("Masters/AjaxEmpCodeValid.aspx")]
    public void M01_Code_e_mail_and_swipe_card_checks_answer_the_page_script()
    {
        using var site = SignIn();
        // E1001 exists, so it fails; an unused code passes. The same code passes once AutoID=2 is
        // given, as on the modify page of employee 2.
        site.Get("Masters/AjaxEmpCodeValid.aspx?EmpCode=E1001");
        Assert.Equal("Fail", site.Text);
        site.Get("Masters/AjaxEmpCodeValid.aspx?EmpCode=NEW001");
        Assert.Equal("Success", site.Text);
        site.Get("Masters/AjaxEmpCodeValid.aspx?EmpCode=E1001&AutoID=2");
        Assert.Equal("Success", site.Text);
        site.Get("Masters/AjaxEmpCodeValid.aspx?EmailID=e1002@localhost&AutoID=2&tag=U");
        Assert.Equal("Fail", site.Text);
        // S777 is given to E1003, so an add with it fails while the modify check with AutoID=4
        // passes.
        Db.Execute("UPDATE TA_Tbl_Employee SET SwipeCardNo = 'S777' WHERE Employee_Code_Id = 'E1003'");
        site.Get("Masters/AjaxEmpSwipeCardValid.aspx?EmpSwipeCard=S777&inType=Add");
        Assert.Equal("Fail", site.Text);
        site.Get("Masters/AjaxEmpSwipeCardValid.aspx?EmpSwipeCard=S777&inType=Modify&AutoID=4");
        Assert.Equal("Success", site.Text);
        // EmployeeRemote for level 102 (Finance) lists its designations, Accountant among them.
        Assert.Contains("<TitleName>Accountant</TitleName>", site.Ajax("Masters/EmployeeRemote.aspx?ID=102"));
    }

    [PageFact(List)]
    public void M01_Without_a_licence_file_the_list_goes_to_the_add_page_unchecked()
    {
        using var site = SignIn();
        site.Get(List);
        // With no licence file, btn_Add leads straight to the add page.
        site.PostBack(List, P + "btn_Add");
        Assert.EndsWith("/" + Add, site.Url);
    }

    [PageFact("Masters/TA_UI_Master_MyProfileView.aspx")]
    public void L05_My_profile_change_waits_for_approval_with_its_proof()
    {
        // E019 signs in with its own password and edits its own profile.
        using var site = SignIn("E019", "emp@1001");
        int self = EmployeeId("E019");
        var page = "Masters/TA_UI_Master_MyProfileView.aspx?Emp_Id=" + self;
        site.Get(page);
        Assert.Equal("Ebba", site.Value(P + "txt_EmpFirstName"));
        // A change with no proof document is refused with the page's upload message.
        site.PostMultipart(page, P + "btn_Myprofile_Save", new Dictionary<string, string> { [P + "txt_MobileNo"] = "98450 12345" });
        Assert.Contains("Upload the required document", Alerts(site.Text));
        site.PostMultipart(page, P + "btn_Myprofile_Save", new Dictionary<string, string> { [P + "txt_MobileNo"] = "98450 12345" },
            new Dictionary<string, (string, byte[])> { [P + "fu_proofDoc"] = ("proof.pdf", "%PDF-1.4 proof"u8.ToArray()) });
        Assert.Contains("My Profile Saved Successfully", Alerts(site.Text));
        // With proof, the change waits in TA_Tbl_MyProfile as Pending, and the employee row keeps
        // a null mobile number.
        Assert.Equal("Pending", Db.Scalar("SELECT Status FROM TA_Tbl_MyProfile WHERE Employee_Id = $1 AND Mobile_Number = '98450 12345'", self));
        Assert.Null(Db.Scalar("SELECT Mobile_Number FROM TA_Tbl_Employee WHERE Employee_Id = $1", self));
    }

    [PageFact("System Settings/ImportEmployee.aspx")]
    public void M02_Import_writes_the_rows_of_an_Excel_sheet_and_keeps_the_refused_ones()
    {
        // Builds an .xls workbook in memory: a header row, then three rows. The third row reuses
        // the existing code E1001 and is refused.
        var book = new HSSFWorkbook();
        var sheet = book.CreateSheet("Employees");
        string[][] rows =
        {
            new[] { "Sl#No", "*Emp_FirstName", "*Employee_Id", "*Card_Number", "*DateOfJoining", "*Designation", "*Company", "Department" },
            new[] { "1", "Ivan", "I3001", "K3001", "15-Jan-2024", "Accountant", "Acme Industries", "Finance" },
            new[] { "2", "Jana", "I3002", "K3002", "16-Jan-2024", "Operator", "Acme Industries", "Production" },
            new[] { "3", "Kurt", "E1001", "K3003", "17-Jan-2024", "Operator", "Acme Industries", "Production" },
        };
        for (int r = 0; r < rows.Length; r++)
        {
            var row = sheet.CreateRow(r);
            for (int c = 0; c < rows[r].Length; c++) row.CreateCell(c).SetCellValue(rows[r][c]);
        }
        using var xls = new MemoryStream();
        book.Write(xls);

        using var site = SignIn();
        var page = "System%20Settings/ImportEmployee.aspx";
        site.Get(page);
        // btn_Upload posts the workbook; the success message appears even though one row is
        // refused.
        site.PostMultipart(page, P + "btn_Upload", null, new Dictionary<string, (string, byte[])> { [P + "fp_ImportFilePath"] = ("employees.xls", xls.ToArray()) });
        Assert.Contains("File Uploaded and Data are imported Sucessfully", Alerts(site.Text));
        // Production is level 103, so Jana's row is placed under it; the date is stored as
        // 2024-01-15.
        Assert.Equal(103, Convert.ToInt32(Db.Scalar("SELECT l.LevelId FROM TA_Tbl_EmployeeLevel l JOIN TA_Tbl_Employee e ON e.Employee_Id = l.EmployeeId WHERE e.Employee_Code_Id = 'I3002'")));
        Assert.Equal("2024-01-15", Db.Scalar("SELECT DateOfJoining::text FROM TA_Tbl_Employee WHERE Employee_Code_Id = 'I3001'"));
        // The refused row is kept in TA_Tbl_ImportEmployee with its reason, and the page shows it
        // again on a later Get.
        Assert.Equal("Employee ID E1001 already exists", Db.Scalar("SELECT ErrorText FROM TA_Tbl_ImportEmployee WHERE Employee_Code = 'E1001'"));
        site.Get(page);
        Assert.Contains("Employee ID E1001 already exists", site.Text);
        // Corrected in the review grid (the grid has no card number), the row is imported with the card it came with.
        var code = Regex.Match(site.Text, "name=\"([^\"]*txt_Employee_Code)\"").Groups[1].Value; // the grid's one row
        // Posting the corrected code imports the row, and it keeps the card number K3003 from the
        // file.
        site.PostMultipart(page, P + "btn_UploadGrid", new Dictionary<string, string> { [code] = "I3003" });
        Assert.Equal("K3003", Db.Scalar("SELECT SwipeCardNo FROM TA_Tbl_Employee WHERE Employee_Code_Id = 'I3003'"));

        // The template of the simple import: its columns and the organisation levels, as CSV; filled in, it imports.
        site.Get(page);
        // btnTemplate answers with CSV text; only its header line is kept. Splitting on
        // Environment.NewLine needs the server's line breaks to match the test host's.
        var template = site.PostBack(page, P + "btnTemplate").Split(Environment.NewLine)[0];
        Assert.Equal(" Sl#No , *Emp_FirstName , *Card_Number , *Employee_ID(LoginID) , *DateOfJoining , *Designation , *Company , *Department ", template);
        site.Get(page);
        // The two filled-in rows follow the template's header, with "\n" line ends.
        var csv = System.Text.Encoding.ASCII.GetBytes(template + "\n1,Lena,K3004,I3004,18-Jan-2024,Operator,Acme Industries,Production\n2,Mats,K3005,I3005,19-Jan-2024,Accountant,Acme Industries,Finance\n");
        site.PostMultipart(page, P + "btn_Upload", null, new Dictionary<string, (string, byte[])> { [P + "fp_ImportFilePath"] = ("filled.csv", csv) });
        Assert.Contains("File Uploaded and Data are imported Sucessfully", Alerts(site.Text));
        // The codes are aggregated in order: I3004 in Production gets 103, and I3005 in Finance
        // gets 102.
        Assert.Equal("I3004:103 I3005:102", Db.Scalar("SELECT string_agg(e.Employee_Code_Id || ':' || l.LevelId, ' ' ORDER BY 1) FROM TA_Tbl_Employee e JOIN TA_Tbl_EmployeeLevel l ON l.EmployeeId = e.Employee_Id WHERE e.Employee_Code_Id IN ('I3004', 'I3005')"));
        Db.Execute("UPDATE TA_Tbl_Employee SET IsDeleted = 1 WHERE Employee_Code_Id IN ('I3004', 'I3005')"); // off the other tests' lists of Finance

        // No file chosen: the page's message, nothing written.
        var employees = Db.Scalar("SELECT count(*) FROM TA_Tbl_Employee");
        site.PostMultipart(page, P + "btn_Upload");
        Assert.Contains("alert('You have not specified a file')", site.Text);
        Assert.Equal(employees, Db.Scalar("SELECT count(*) FROM TA_Tbl_Employee"));
    }

    [PageFact("System Settings/ImportEmployee.aspx")]
    public void M02_The_advanced_template_filled_in_imports_its_rows()
    {
        using var site = SignIn();
        var page = "System%20Settings/ImportEmployee.aspx";
        site.Get(page);
        // rblType = "1" asks for the advanced template, whose header ends with the columns
        // asserted below.
        var lines = site.PostBack(page, P + "btnTemplate", new Dictionary<string, string> { [P + "rblType"] = "1" }).Split(Environment.NewLine);
        Assert.EndsWith(" *Designation , *EmployeeType , *EmployeeCategory , BasicSalary , *Company , *Department ", lines[0]);
        // Its sample row with an employee's own code, card, designation, type, category and department.
        var row = lines[1].Split(',');
        (row[23], row[24], row[33], row[34], row[35], row[38]) = ("ADV01", "KADV01", "Operator", "Staff", "Permanent", "Production");
        (row[28], row[29], row[30], row[32]) = ("1", "0", "1", "1"); // CompOffEligible, OTEligible, ReportExclude, Hostel
        site.Get(page);
        site.PostMultipart(page, P + "btn_Upload", new Dictionary<string, string> { [P + "rblType"] = "1" },
            new Dictionary<string, (string, byte[])> { [P + "fp_ImportFilePath"] = ("advanced.csv", System.Text.Encoding.ASCII.GetBytes(lines[0] + "\n" + string.Join(",", row) + "\n")) });
        Assert.Contains("File Uploaded and Data are imported Sucessfully", Alerts(site.Text));
        Assert.Equal("Jane KADV01 103", Db.Scalar("SELECT e.Employee_FirstName || ' ' || e.SwipeCardNo || ' ' || l.LevelId FROM TA_Tbl_Employee e JOIN TA_Tbl_EmployeeLevel l ON l.EmployeeId = e.Employee_Id WHERE e.Employee_Code_Id = 'ADV01'"));
        // The three numeric flags come back as 1 0 1, while Hostel is stored as a boolean and
        // reads true.
        Assert.Equal("1 0 1 true", Db.Scalar("SELECT CompOff_Eligible || ' ' || OT_Eligible || ' ' || Report_Exclude || ' ' || Hostel FROM TA_Tbl_Employee WHERE Employee_Code_Id = 'ADV01'"));
    }

    [PageFact("System Settings/ImportEmployee.aspx")]
    public void M02_A_good_file_after_a_refused_row_is_reported_imported()
    {
        var page = "System%20Settings/ImportEmployee.aspx";
        using var site = SignIn();
        site.Get(page);
        // Same advanced template and sample row, with a new card.
        var lines = site.PostBack(page, P + "btnTemplate", new Dictionary<string, string> { [P + "rblType"] = "1" }).Split(Environment.NewLine);
        var row = lines[1].Split(',');
        (row[24], row[33], row[34], row[35], row[38]) = ("KADV02", "Operator", "Staff", "Permanent", "Production");
        site.Get(page);
        // The same row is posted twice, first with a taken code and then with a new one. The last
        // upload's message must report success and not carry over the refusal from before.
        foreach (var code in new[] { "E1001", "ADV02" }) // the first is refused: the code exists
        {
            row[23] = code;
            site.PostMultipart(page, P + "btn_Upload", new Dictionary<string, string> { [P + "rblType"] = "1" },
                new Dictionary<string, (string, byte[])> { [P + "fp_ImportFilePath"] = ("advanced.csv", System.Text.Encoding.ASCII.GetBytes(lines[0] + "\n" + string.Join(",", row) + "\n")) });
        }
        Assert.Contains("File Uploaded and Data are imported Sucessfully", Alerts(site.Text));
        Assert.Equal("KADV02", Db.Scalar("SELECT SwipeCardNo FROM TA_Tbl_Employee WHERE Employee_Code_Id = 'ADV02'"));
    }
}
