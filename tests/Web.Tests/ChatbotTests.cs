using System.Text;
using System.Text.Json;
using Xunit;

namespace Web.Tests;

/// <summary>
/// The chat bot (C01): ChatBot/ChatBotAI.aspx and its page methods, with the AI stand-in
/// (stubs/AI) on 127.0.0.1:8090. Data/72_chatbot.sql holds a cached intent.
/// </summary>
public class ChatbotTests
{
    const string Page = "ChatBot/ChatBotAI.aspx";

    /// <summary>
    /// Loads the login page, then posts its Enter button; the returned client is used for the rest
    /// of a test.
    /// </summary>
    static SiteClient SignIn(string user = "admin", string password = "admin@123")
    {
        var site = new SiteClient();
        site.Get("Index.aspx");
        site.PostBack("Index.aspx", "btn_Enter", new Dictionary<string, string> { ["txt_UserName"] = user, ["txt_Password"] = password });
        return site;
    }

    /// <summary>
    /// ToString on a string-valued JsonElement gives its text without quotes, so callers can
    /// compare it directly or parse it again as JSON, as the upload does.
    /// </summary>
    static string Call(SiteClient site, string method, object args) =>
        JsonDocument.Parse(site.PageMethod(Page + "/" + method, JsonSerializer.Serialize(args))).RootElement.GetProperty("d").ToString();

    /// <summary>
    /// Takes the first space-separated token of the /stats body and parses what follows its '='; a
    /// body such as "embeddings=5 ..." gives 5. Blocks on .Result.
    /// </summary>
    static int Embeddings() => int.Parse(new HttpClient().GetStringAsync("http://127.0.0.1:8090/stats").Result.Split(' ')[0].Split('=')[1]);

    /// <summary>A PDF of the given pages, each one line of text in Helvetica.</summary>
    static byte[] Pdf(params string[] pages)
    {
        // Object numbers are list index + 1: 1 is the catalog, 2 a placeholder for the page tree
        // filled in once all pages exist, 3 the font every page names F1.
        var objs = new List<string> { "<< /Type /Catalog /Pages 2 0 R >>", "", "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>" };
        var kids = new List<string>();
        foreach (var text in pages)
        {
            // The text goes inside a PDF literal string as is, so page text must not hold
            // unbalanced parentheses or backslashes.
            string stream = "BT /F1 10 Tf 40 800 Td (" + text + ") Tj ET";
            objs.Add("<< /Length " + stream.Length + " >>\nstream\n" + stream + "\nendstream");
            // After the content stream is added, objs.Count is that stream's object number; for
            // the first page the stream is object 4 and this page becomes object 5.
            objs.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents " + objs.Count + " 0 R >>");
            kids.Add(objs.Count + " 0 R");
        }
        objs[1] = "<< /Type /Pages /Kids [" + string.Join(" ", kids) + "] /Count " + kids.Count + " >>";
        var sb = new StringBuilder("%PDF-1.4\n");
        var offsets = new List<int>();
        // Each object's start offset is recorded before it is written so the xref table can point
        // at it; character counts equal byte counts because the output is ASCII.
        for (int i = 0; i < objs.Count; i++) { offsets.Add(sb.Length); sb.Append(i + 1).Append(" 0 obj\n").Append(objs[i]).Append("\nendobj\n"); }
        int xref = sb.Length;
        // The table has one free entry for object 0 plus one entry per object, hence Count + 1.
        sb.Append("xref\n0 ").Append(objs.Count + 1).Append("\n0000000000 65535 f \n");
        foreach (int o in offsets) sb.Append(o.ToString("D10")).Append(" 00000 n \n");
        sb.Append("trailer\n<< /Size ").Append(objs.Count + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
        return Encoding.ASCII.GetBytes(sb.ToString());
    }

    [PageFact(Page)]
    public void C01_Chat_page_greets_reads_the_query_cache_and_chunks_the_manual()
    {
        using var site = SignIn();
        Assert.Contains("id=\"chatInput\"", site.Get(Page));
        // The special message "initial_greeting" is answered with the greeting code rather than
        // run as a question.
        Assert.Equal("GREETING", Call(site, "HandleChat", new { message = "initial_greeting" }));

        // The cache: the question is normalized, its key found in TA_ChatBot_QueryCache and the hit counted.
        int hits = Convert.ToInt32(Db.Scalar("SELECT HitCount FROM TA_ChatBot_QueryCache WHERE NormalizedQ = 'late 2025-12-10'"));
        string cache = Call(site, "TestNormalize", new { question = "Who were late on 10 December 2025?" });
        Assert.Contains("Normalized: late 2025-12-10", cache);
        Assert.Contains("Cache Hit : YES", cache);
        // Math.Min keeps the check valid whatever the count was: from 0 the count must reach at
        // least 1; from 5 it must reach at least 2.
        Assert.True(Convert.ToInt32(Db.Scalar("SELECT HitCount FROM TA_ChatBot_QueryCache WHERE NormalizedQ = 'late 2025-12-10'")) >= Math.Min(hits + 1, 2));

        // The manual: the PDF's text is read page by page, cut into chunks (one per page here) and
        // each chunk sent to the embeddings service.
        Db.Execute("DELETE FROM ManualEmbeddings");
        // The 500 dots lengthen each page's text; the test expects one chunk per page, two in all.
        string leave = "To apply for leave open Transactions then Leave Application, choose the leave type, enter the from and to dates and the reason, and press Save. " + new string('.', 500);
        string shift = "To change a shift open Masters then Shift, pick the shift, edit its start and end times and the grace minutes, and press Update. " + new string('.', 500);
        int before = Embeddings();
        // The bytes are sent as ints because System.Text.Json writes a byte[] as a Base64 string,
        // not as a number array.
        var upload = JsonDocument.Parse(Call(site, "UploadManual", new { fileName = "manual.pdf", fileData = Pdf(leave, shift).Select(b => (int)b) })).RootElement;
        Assert.True(upload.GetProperty("success").GetBoolean(), upload.ToString());
        Assert.Equal(2, upload.GetProperty("totalChunks").GetInt32());
        Assert.Equal(before + 2, Embeddings());
        // An empty file is refused with "No data." instead of being chunked.
        Assert.Contains("No data.", Call(site, "UploadManual", new { fileName = "empty.pdf", fileData = Array.Empty<int>() }));
    }

    [PageFact(Page)]
    public void C01_Questions_run_as_SQL_on_the_processed_attendance_within_the_users_access()
    {
        using var site = SignIn();
        site.Get(Page);
        // the cached intent of Data/72_chatbot.sql: late on 10 December 2025, as a list
        string late = Call(site, "HandleChat", new { message = "Who were late on 10 December 2025?" });
        Assert.Contains("1 employee came late on 10-Dec-2025", late);
        Assert.Contains("CB01", late);
        Assert.DoesNotContain("CB02", late);
        // intent from the AI stand-in: a count of the absent
        Assert.Contains("1 employee were absent on 10-Dec-2025", Call(site, "HandleChat", new { message = "How many were absent on 10 December 2025?" }));
        Assert.Contains("CB02", Call(site, "HandleChat", new { message = "Who worked overtime on 10 December 2025?" }));
        Assert.Contains("Please type a question.", Call(site, "HandleChat", new { message = "" }));

        // an employee sees only their own records
        using var employee = new SiteClient();
        employee.Get("Index.aspx");
        employee.PostBack("Index.aspx", "btn_Enter", new Dictionary<string, string> { ["txt_UserName"] = "E1001", ["txt_Password"] = "emp@1001" });
        employee.Get(Page);
        string own = Call(employee, "HandleChat", new { message = "Who were late on 10 December 2025?" });
        Assert.Contains("No employees found came late", own);
        Assert.DoesNotContain("CB01", own);
    }

    [PageFact(Page)]
    public void C01_Counts_read_the_EmployeeCount_column_and_an_Admin_group_user_sees_his_levels()
    {
        using var site = SignIn();
        site.Get(Page);
        Assert.Contains("2 employees were present on 10-Dec-2025", Call(site, "HandleChat", new { message = "How many were present on 10 December 2025?" }));

        // E1002's group Admin (special rights, reports on level rights) with level rights on CB Company: its CB Floor's CB01
        Db.Execute("INSERT INTO TA_Tbl_LevelRights (GroupId, LevelId, emp_id) VALUES (2, 7200, 'test')");
        try
        {
            using var admin = SignIn("E1002", "emp@1002");
            admin.Get(Page);
            Assert.Contains("CB01", Call(admin, "HandleChat", new { message = "Who were late on 10 December 2025?" }));
        }
        finally { Db.Execute("DELETE FROM TA_Tbl_LevelRights WHERE GroupId = 2 AND LevelId = 7200"); }
    }

    [PageFact("ChatBot/ChatBotService.aspx")]
    public void C01_A_count_is_not_read_off_the_cached_list_and_the_leave_bot_counts_both_end_days()
    {
        using var site = SignIn();
        site.Get(Page);
        // Data/72_chatbot.sql caches the list "Who were late on 10 December 2025?"; this asks how many.
        // The count, without the list's rows.
        Assert.Matches("^(?s)(?!.*CB01).*1 employee", Call(site, "HandleChat", new { message = "How many were late on 10 December 2025?" }));

        site.Get("ChatBot/ChatBotService.aspx");
        // The leave bot is a conversation: the five messages are sent in order, and each answer is
        // kept.
        var said = new[] { "hi", "leave", "1", "2025-04-25", "2025-04-27" }.Select(m => JsonDocument.Parse(site.PageMethod(
            "ChatBot/ChatBotService.aspx/HandleChat", JsonSerializer.Serialize(new { message = m }))).RootElement.GetProperty("d").GetString()).ToList();
        // The last answer covers 25 to 27 April, counted with both end days, so 3 days.
        Assert.Contains("(3 days)", said[^1]);
    }
}
