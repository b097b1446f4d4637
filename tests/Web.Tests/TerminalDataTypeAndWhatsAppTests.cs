/*
 * Drives the terminal data type pages and the WhatsApp schedule list through a signed-in
 * SiteClient, seeding rows directly with Db and then checking both the returned HTML and the
 * database after each postback. NewType is the shared seeding step: it clears any earlier row of
 * the same name, and the terminals pointing at it, before inserting, so the tests can run again
 * against the same database. The list test renumbers its seeded rows before any page is opened, so
 * every id the pages render is fixed. The add test needs a row named I3 Postgres to exist so it
 * can reach the duplicate-name path.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Web.Tests;

/// <summary>
/// Terminal data types (M18) and the WhatsApp schedule list (M32). Pages from Data/48_terminal_data_types.sql;
/// admin is SuperAdmin. Saving a data type encrypts its connection string with an empty key
/// (Encryption.Encrypt(…, "")): a file type (no connection string) saves, a database type's throws.
/// </summary>
public class TerminalDataTypeAndWhatsAppTests
{
    /// <summary>
    /// List and Add are page paths relative to the site; the same strings are passed to PageFact
    /// and to every Get and PostBack.
    /// </summary>
    const string List = "Masters/TA_UI_Master_TerminalDatatype.aspx", Add = "Masters/TA_UI_Master_TerminalDatatypeAdd.aspx";
    /// <summary>
    /// Prefix of the content placeholder's controls in posted field names, because ASP.NET joins
    /// nested control names with '$'; every form key built here starts with it.
    /// </summary>
    const string P = "ctl00$BodyContentPH$";

    /// <summary>
    /// Loads the login page first and then posts btn_Enter from it, as a browser would, so the
    /// returned client is signed in as the administrator.
    /// </summary>
    static SiteClient SignIn()
    {
        var site = new SiteClient();
        site.Get("Index.aspx");
        site.PostBack("Index.aspx", "btn_Enter", new Dictionary<string, string> { ["txt_UserName"] = "admin", ["txt_Password"] = "admin@123" });
        return site;
    }

    /// <summary>
    /// Returns the new TerminalDatatype_ID. Terminals are removed first because they point at the
    /// data type being replaced. The insert fixes BrandId 2 and the RDBMS_* values (reader, card,
    /// punched and so on) that the modify page later shows.
    /// </summary>
    static int NewType(string name, string fileType, string connection, string table)
    {
        Db.Execute("DELETE FROM TA_Tbl_Terminal WHERE TerminalDatatype_ID IN (SELECT TerminalDatatype_ID FROM TA_Tbl_TerminalDatatype WHERE Raw_Data_Format = $1)", name);
        Db.Execute("DELETE FROM TA_Tbl_TerminalDatatype WHERE Raw_Data_Format = $1", name);
        // Convert.ToInt32 accepts whichever integer type the RETURNING value comes back as.
        return Convert.ToInt32(Db.Scalar("INSERT INTO TA_Tbl_TerminalDatatype (Raw_Data_Format, FileType, BrandId, ConnectionString, TableName, RDBMS_ReaderNo, " +
            "RDBMS_CardNo, RDBMS_DateTimeBit, RDBMS_DateTime, RDBMS_Type, RDBMS_MDB_Flag) VALUES ($1, $2, 2, $3, $4, 'reader', 'card', true, 'punched', 'kind', 'flag') " +
            "RETURNING TerminalDatatype_ID", name, fileType, connection, table));
    }

    /// <summary>The postback target of a grid row's link button (the row that shows the text).</summary>
    static Dictionary<string, string> DelimiterForm(string name, string source) => new()
    {
        [P + "txtRawDataFormat"] = name, [P + "ddlFileType"] = "Delimiter", [P + "ddlBrandType"] = "1",
        [P + "txtDelimiterSourePath"] = source, [P + "txtDelimiterBackupPath"] = "/tmp", [P + "txtNumberOfFields"] = "3",
    };

    [PageFact(List)]
    public void M18_Data_types_are_listed_viewed_opened_for_change_and_deleted()
    {
        // One PostgreSQL row and one RDBMS row. The second has a data source with a port, which
        // the view and modify pages must show as the server name.
        int pg = NewType("I3 Postgres", "PostgreSQL", "Server =127.0.0.1;Database=timecheck;Uid=postgres;Pwd=postgres;", "i3_punches");
        int sql = NewType("I3 SqlServer", "RDBMS", "Provider=SQLOLEDB.1;Data Source=127.0.0.1,14330;Initial Catalog=timecheck;User Id=sa;pwd=x;", "i3_swipes");
        // Ids whose encrypted form holds a '+' (1804: 2Aw+q6RFdQc=, 1816: J26+xQdohU4=), which the links must encode.
        Db.Execute("UPDATE TA_Tbl_TerminalDatatype SET TerminalDatatype_ID = 1804 WHERE TerminalDatatype_ID = $1", pg);
        // Both UPDATEs run before any page is opened, so every rendered link carries the fixed
        // ids. pg and sql are then reassigned because the ids NewType returned no longer exist.
        Db.Execute("UPDATE TA_Tbl_TerminalDatatype SET TerminalDatatype_ID = 1816 WHERE TerminalDatatype_ID = $1", sql);
        (pg, sql) = (1804, 1816);
        using var site = SignIn();
        site.Get(List);
        Assert.Contains("I3 Postgres", site.Text);
        Assert.Contains("I3 SqlServer", site.Text);

        // The view page takes the plain id in its query string.
        site.Get("Masters/TA_UI_Master_TerminalDatatypeView.aspx?TerminalDatatype_ID=" + sql);
        Assert.Contains("I3 SqlServer", site.Text);
        Assert.Contains("i3_swipes", site.Text);
        Assert.Contains("127.0.0.1,14330", site.Text);   // server name taken from the connection string
        // BrandId 2, set by NewType, is shown as its brand name.
        Assert.Contains("Suprema", site.Text);
        // btnModify on the view page leads to the modify page, whose form values are then read
        // with site.Value.
        site.PostBack("Masters/TA_UI_Master_TerminalDatatypeView.aspx?TerminalDatatype_ID=" + sql, "btnModify");
        Assert.Contains("TA_UI_Master_TerminalDatatypeModify.aspx", site.Url);
        Assert.Equal("127.0.0.1,14330", site.Value(P + "txtServerName"));
        Assert.Equal("i3_swipes", site.Value(P + "txtTableName"));

        // Edit: the list sends the encrypted id to the modify page, which fills the form.
        site.PostBack(List, null, new Dictionary<string, string> { ["__EVENTTARGET"] = RowButton(site.Get(List), "I3 Postgres", "$btnEdit"), ["__EVENTARGUMENT"] = "" });
        // RowButton is given a freshly fetched list and the row text, and the result is posted as
        // __EVENTTARGET, the way __doPostBack would. The RDBMS_* values from NewType's insert
        // prove the modify page loaded pg's row.
        Assert.Contains("TA_UI_Master_TerminalDatatypeModify.aspx", site.Url);
        Assert.Equal("reader", site.Value(P + "txtRDBMSReaderNo"));
        Assert.Equal("punched", site.Value(P + "txtRDBMSDateTime"));

        // A data type a terminal reads with is not deleted; a free one is.
        Db.Execute("INSERT INTO TA_Tbl_Terminal (Terminal_ReaderID, Terminal_Name, TerminalDatatype_ID) VALUES ('I3R', 'I3 gate', $1)", pg);
        // Now that pg is read by a terminal, deleting pg and sql together must keep both rows and
        // show the refusal, so the whole selection is refused, not only pg.
        site.Get(List);
        // hdnSelectRow carries the selected ids separated by commas.
        site.PostBack(List, P + "btn_PermanentDelete", new Dictionary<string, string> { [P + "hdnSelectRow"] = pg + "," + sql });
        Assert.Equal(2L, Db.Scalar("SELECT count(*) FROM TA_Tbl_TerminalDatatype WHERE TerminalDatatype_ID IN ($1, $2)", pg, sql));
        Assert.Contains("cannot be deleted", site.Text);
        // The list is fetched again before each postback so the post is made from the current
        // page.
        site.Get(List);
        site.PostBack(List, P + "btn_PermanentDelete", new Dictionary<string, string> { [P + "hdnSelectRow"] = sql.ToString() });
        // Deleting sql alone removes its row entirely (count 0), not just a flag.
        Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM TA_Tbl_TerminalDatatype WHERE TerminalDatatype_ID = $1", sql));
        site.Get(List);
        Assert.DoesNotContain("I3 SqlServer", site.Text);
    }

    [PageFact(Add)]
    public void M18_Add_checks_folders_and_names_and_saves_a_file_type()
    {
        // Makes sure a row named I3 Postgres exists for the duplicate check. Any I3 Text left from
        // an earlier run is removed so the final count can be exactly 1.
        NewType("I3 Postgres", "PostgreSQL", "Server =127.0.0.1;", "t");
        Db.Execute("DELETE FROM TA_Tbl_TerminalDatatype WHERE Raw_Data_Format = 'I3 Text'");
        using var site = SignIn();
        site.Get(Add);
        Assert.Contains("Suprema-Biostar 2", site.Text);
        // An empty source path is refused before anything is saved.
        site.PostBack(Add, P + "btnSave", DelimiterForm("I3 Text", ""));
        Assert.Contains("Invalid file source path", site.Text);

        site.Get(Add);
        site.PostBack(Add, P + "btnSave", DelimiterForm("i3 postgres", "/tmp"));      // the name is taken (any case)
        // The duplicate name must be refused without an ArgumentOutOfRange error page, and the
        // count compared in lower case stays 1.
        Assert.DoesNotContain("ArgumentOutOfRange", site.Text);
        Assert.Equal(1L, Db.Scalar("SELECT count(*) FROM TA_Tbl_TerminalDatatype WHERE lower(Raw_Data_Format) = 'i3 postgres'"));

        site.Get(Add);
        // With a valid path and a free name, the file type is saved exactly once.
        site.PostBack(Add, P + "btnSave", DelimiterForm("I3 Text", "/tmp"));
        Assert.DoesNotContain("ArgumentOutOfRange", site.Text);
        Assert.Equal(1L, Db.Scalar("SELECT count(*) FROM TA_Tbl_TerminalDatatype WHERE Raw_Data_Format = 'I3 Text'"));
    }

    [PageFact("Masters/TA_UI_Master_TerminalDatatypeView.aspx")]
    public void M18_Deleted_data_type_is_restored_unless_its_name_is_in_use_again()
    {
        int a = NewType("I3 Restore", "PostgreSQL", "Server =127.0.0.1;", "t");
        var page = "Masters/TA_UI_Master_TerminalDatatypeView.aspx?TerminalDatatype_ID=" + a;
        using var site = SignIn();
        site.Get(page);
        // btnDelete on the view page is a soft delete: it sets IsDeleted on the row instead of
        // removing it.
        site.PostBack(page, "btnDelete");
        Assert.Equal(true, Db.Scalar("SELECT IsDeleted FROM TA_Tbl_TerminalDatatype WHERE TerminalDatatype_ID = $1", a));

        // An active row whose name differs only in case blocks the restore, so IsDeleted stays
        // true.
        Db.Execute("INSERT INTO TA_Tbl_TerminalDatatype (Raw_Data_Format, FileType) VALUES ('I3 RESTORE', 'MDB')");
        site.Get(page);
        site.PostBack(page, "btn_Restore");
        Assert.Equal(true, Db.Scalar("SELECT IsDeleted FROM TA_Tbl_TerminalDatatype WHERE TerminalDatatype_ID = $1", a));

        // Once the clashing row is gone, the restore clears IsDeleted.
        Db.Execute("DELETE FROM TA_Tbl_TerminalDatatype WHERE Raw_Data_Format = 'I3 RESTORE'");
        site.Get(page);
        site.PostBack(page, "btn_Restore");
        Assert.Equal(false, Db.Scalar("SELECT IsDeleted FROM TA_Tbl_TerminalDatatype WHERE TerminalDatatype_ID = $1", a));
    }

    [PageFact("Masters/TA_UI_WhatsAPPScheduleList.aspx")]
    public void M32_WhatsApp_schedules_are_listed_disabled_enabled_and_deleted()
    {
        // L is used for postbacks; the GET below uses the casing the add page and the list's links
        // use.
        const string L = "Masters/TA_UI_WhatsAPPScheduleList.aspx";
        // Removes schedules from earlier runs by their I3 prefix so the counts below see only this
        // run's rows.
        Db.Execute("DELETE FROM TA_Tbl_WhatsAppSchedule WHERE ScheduleName LIKE 'I3 %'");
        // Local helper that inserts a daily schedule for report 248 and returns its ScheduleId;
        // IsActive is left to the table's default.
        int Sched(string name) => Convert.ToInt32(Db.Scalar("INSERT INTO TA_Tbl_WhatsAppSchedule (ScheduleName, ReportId, ReportName, Frequency, CreatedBy) " +
            "VALUES ($1, 248, 'Leave report', 'Daily', 1) RETURNING ScheduleId", name));
        int a = Sched("I3 morning"), b = Sched("I3 evening");
        using var site = SignIn();
        site.Get("Masters/TA_UI_WhatsAppScheduleList.aspx");   // the name the add page and the list's own links use
        Assert.Contains("I3 morning", site.Text);
        Assert.Contains("I3 evening", site.Text);
        Assert.Contains("Enabled", site.Text);

        // Disabling both ids leaves neither with IsActive 1.
        site.PostBack(L, P + "btnDisable", new Dictionary<string, string> { [P + "hdnSelectRow"] = a + "," + b });
        Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM TA_Tbl_WhatsAppSchedule WHERE ScheduleId IN ($1, $2) AND IsActive = 1", a, b));
        site.Get(L);
        Assert.Contains("Disabled", site.Text);
        // Only b is posted, and its IsActive returns to 1.
        site.PostBack(L, P + "btnEnable", new Dictionary<string, string> { [P + "hdnSelectRow"] = b.ToString() });
        Assert.Equal(1, Db.Scalar("SELECT IsActive FROM TA_Tbl_WhatsAppSchedule WHERE ScheduleId = $1", b));

        site.Get(L);
        // An empty selection is answered with a message instead of a delete.
        site.PostBack(L, P + "btn_Delete", new Dictionary<string, string> { [P + "hdnSelectRow"] = "" });
        Assert.Contains("No records to delete", site.Text);
        site.Get(L);
        // Delete on this list removes the rows (count 0), unlike the soft delete on the data type
        // view.
        site.PostBack(L, P + "btn_Delete", new Dictionary<string, string> { [P + "hdnSelectRow"] = a + "," + b });
        Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM TA_Tbl_WhatsAppSchedule WHERE ScheduleId IN ($1, $2)", a, b));
    }
}
