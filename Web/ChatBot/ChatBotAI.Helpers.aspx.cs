/*
 * Helpers for a chat page. They extract JSON text from model replies, screen SQL text, run
 * read-only queries through ADO.NET and turn the rows into styled HTML tables. They also build the
 * user's profile from session values or the database, and index a PDF manual into a
 * ManualEmbeddings table. Per-session state lives in three static dictionaries keyed by the
 * ASP.NET session id, shared by all requests in the app domain and guarded by two lock objects.
 * Heartbeat refreshes a session's activity time and evicts sessions idle for 30 minutes. Manual
 * indexing runs only while ManualEmbeddings has no rows.
 */
using Cryptographys;
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.pdf.parser;
using Microsoft.CSharp.RuntimeBinder;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Web;
using System.Web.Services;
using System.Web.UI;

public partial class ChatBot_ChatBotAI : Page, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Keyed by session id and shared by every request. CleanupOldSessions removes entries under
    /// _responseLock when their session goes stale.
    /// </summary>
    private static readonly Dictionary<string, string> chatResponses = new Dictionary<string, string>();
    /// <summary>
    /// Heartbeat stamps LastActivity here under _sessionLock. CleanupOldSessions drops entries
    /// whose LastActivity is more than 30 minutes old.
    /// </summary>
    private static readonly Dictionary<string, ChatSession> chatSessions = new Dictionary<string, ChatSession>();
    private static readonly object _responseLock = new object();
    /// <summary>
    /// In the code shown, _sessionLock guards both chatSessions and sessionContexts. _responseLock
    /// guards only chatResponses.
    /// </summary>
    private static readonly object _sessionLock = new object();

    /// <summary>
    /// Removed together with the matching chatSessions entry. A context whose key has no
    /// chatSessions entry is never evicted by CleanupOldSessions.
    /// </summary>
    private static readonly Dictionary<string, SessionContext> sessionContexts = new Dictionary<string, SessionContext>();

    // ------------------------------------------------------------------
    // Normalize model response
    // ------------------------------------------------------------------
    static string NormalizeAIResponse(string r)
    {
        // Blank input becomes "{}", so callers always get JSON-shaped text back.
        if (string.IsNullOrWhiteSpace(r)) return "{}";
        if (r.StartsWith("```"))
        {
            // Takes the text after the first newline, which skips a tag such as json on the fence
            // line, and stops before the last fence. For example, three backticks, json, newline,
            // {"a":1}, newline, three backticks yields {"a":1}. Without a closing fence after the
            // first newline the text is left untouched.
            int f = r.IndexOf('\n'), l = r.LastIndexOf("```");
            if (f != -1 && l > f) r = r.Substring(f + 1, l - f - 1).Trim();
        }
        if (!r.StartsWith("{") && !r.StartsWith("["))
        {
            // Greedy match from the first { to the last }, spanning lines because of Singleline.
            // For example, Here: {"x":1} done becomes {"x":1}. A bare array inside prose is not
            // extracted, and text with no braces is returned unchanged.
            var m = Regex.Match(r, @"\{.*\}", RegexOptions.Singleline);
            if (m.Success) r = m.Value;
        }
        return r;
    }

    // ------------------------------------------------------------------
    // Query security validation
    // ------------------------------------------------------------------
    static bool ValidateQuerySecurity(string sql)
    {
        if (string.IsNullOrWhiteSpace(sql)) return false;
        // Upper-casing once lets the upper-case keyword patterns below match any input casing.
        string up = sql.Trim().ToUpper();
        // After trimming, only text starting with SELECT or WITH can pass.
        if (!up.StartsWith("SELECT") && !up.StartsWith("WITH")) return false;

        // Each pattern is a whole-word match anywhere in the text, including inside quoted
        // literals. LAST_UPDATE does not match UPDATE, because the underscore is a word character.
        // A column named SP_NAME is rejected by the SP_ prefix pattern.
        foreach (var p in new[] { @"\bDROP\b",@"\bDELETE\b",@"\bUPDATE\b",@"\bINSERT\b",
                                   @"\bALTER\b",@"\bCREATE\b",@"\bEXEC\b",@"\bEXECUTE\b",
                                   @"\bSP_\w+",@"\bXP_\w+",@"\bTRUNCATE\b",@"\bSHUTDOWN\b",
                                   @"\bGRANT\b",@"\bREVOKE\b",@"\bMERGE\b",@"\bDECLARE\b" })
            if (Regex.IsMatch(up, p)) return false;

        // The text is also rejected if either block-comment marker appears anywhere in it.
        if (up.Contains("/*") || up.Contains("*/")) return false;

        return true;
    }

    // ------------------------------------------------------------------
    // Execute enhanced query with performance optimization for large datasets
    // ------------------------------------------------------------------
    private static List<Dictionary<string, object>> ExecuteEnhancedQuery(string sqlQuery)
    {
        var results = new List<Dictionary<string, object>>();
        string csr = GetConnectionString();

        using (SqlConnection conn = new SqlConnection(csr))
        using (SqlCommand cmd = new SqlCommand(sqlQuery, conn))
        {
            // The timeout is chosen from the query text before the connection opens, and is
            // measured in seconds.
            cmd.CommandTimeout = GetOptimalTimeout(sqlQuery);
            conn.Open();

            using (SqlDataReader reader = cmd.ExecuteReader())
            {
                // The cap is 10 rows for any query containing COUNT( and 200 rows otherwise. Rows
                // beyond the cap are never stored.
                int maxRecords = GetMaxRecords(sqlQuery);
                int recordCount = 0;
                DateTime startTime = DateTime.Now;

                while (reader.Read() && recordCount < maxRecords)
                {
                    var rowData = new Dictionary<string, object>();
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        string col = reader.GetName(i);
                        object val = reader[i];
                        // Values are converted into simple types. DBNull becomes null, and
                        // DateTime becomes an invariant dd-MMM-yyyy string with the time dropped.
                        // Decimal, double and float become double, and int and long become Int32;
                        // a long outside int range makes Convert.ToInt32 throw OverflowException.
                        // Everything else, including bool and short, becomes trimmed text.
                        if (val == DBNull.Value) val = null;
                        else if (val is DateTime dv) val = dv.ToString("dd-MMM-yyyy", CultureInfo.InvariantCulture);
                        else if (val is decimal || val is double || val is float) val = Convert.ToDouble(val);
                        else if (val is int || val is long) val = Convert.ToInt32(val);
                        else val = val.ToString().Trim();
                        // Rows are keyed by column name, so if two columns share a name the later
                        // one overwrites the earlier.
                        rowData[col] = val;
                    }
                    results.Add(rowData);
                    recordCount++;
                    // The speed check only starts after row 100. For example, 150 rows after 4
                    // seconds is 37.5 rows per second, which is below 50, so reading stops and the
                    // rows gathered so far are returned.
                    if (recordCount > 100 && IsTakingTooLong(startTime, recordCount)) break;
                }
            }
        }

        return results;
    }

    // ------------------------------------------------------------------
    // Connection string
    // ------------------------------------------------------------------
    private static string GetConnectionString()
    {
        // Every database helper in this class gets its connection string through this single call.
        return Cryptography.GetDecryptedConnectionString();
    }

    // ------------------------------------------------------------------
    // Performance helpers
    // ------------------------------------------------------------------
    private static int GetOptimalTimeout(string sql)
    {
        string upper = sql.ToUpper();
        // The first matching rule wins. For example, SELECT COUNT(DISTINCT X) FROM T WHERE Y=1
        // gets 25 seconds, because the COUNT rule is checked before WHERE. TOP is a plain
        // substring test, so words containing it also match.
        if (upper.Contains("WITH ") && upper.Contains("CTE")) return 45;
        if (upper.Contains("COUNT(") && upper.Contains("DISTINCT")) return 25;
        if (upper.Contains("TOP") || upper.Contains("WHERE")) return 30;
        return 45;
    }

    private static int GetMaxRecords(string sql)
    {
        // Smaller limit for COUNT queries (just need the number)
        if (sql.ToUpper().Contains("COUNT(")) return 10;
        // Any COUNT( in the text applies this limit, including in a row-listing query that also
        // counts something.
        return 200;
    }

    private static bool IsTakingTooLong(DateTime start, int count)
    {
        double elapsed = (DateTime.Now - start).TotalSeconds;
        if (count > 500 && elapsed > 8) return true;
        // elapsed > 0 avoids division by zero. For example, 120 rows in 3 seconds is 40 per
        // second, which returns true, while 120 rows in 2 seconds is 60 per second, which returns
        // false.
        if (count > 100 && elapsed > 0 && (count / elapsed) < 50) return true;
        return false;
    }

    // ------------------------------------------------------------------
    // Rich table renderer
    // ------------------------------------------------------------------
    private static string RenderTable(List<Dictionary<string, object>> rows)
    {
        // An empty list yields an empty string, so no empty table frame is drawn.
        if (rows.Count == 0) return "";
        var sb = new StringBuilder();
        // Headers and column order come from the first row's keys. If a later row lacks one of
        // those keys, its cell shows a dash through the ContainsKey check.
        var cols = new List<string>(rows[0].Keys);

        sb.Append("<div style='margin-top:10px;border-radius:10px;overflow:hidden;border:1.5px solid #e2e8f0;box-shadow:0 2px 8px rgba(0,0,0,.06);'>");
        // The count line handles plurals: one row gives 1 record found, and three rows give 3
        // records found.
        sb.AppendFormat(
            "<div style='background:linear-gradient(90deg,#0f172a,#1e293b);padding:10px 16px;display:flex;align-items:center;justify-content:space-between;'>" +
            "<span style='font-size:12px;font-weight:600;color:rgba(255,255,255,.8);letter-spacing:.3px;'>&#9776;&nbsp; {0} record{1} found</span>" +
            "<span style='font-size:11px;color:rgba(255,255,255,.4);'>RenveLio Attendance</span>" +
            "</div>", rows.Count, rows.Count != 1 ? "s" : "");

        sb.Append("<div style='overflow-x:auto;max-height:400px;overflow-y:auto;'>");
        sb.Append("<table style='width:100%;border-collapse:collapse;font-size:13px;min-width:600px;table-layout:auto;'>");
        sb.Append("<thead><tr style='background:#f8fafc;position:sticky;top:0;z-index:1;'>");
        foreach (string h in cols)
            sb.AppendFormat("<th style='padding:10px 14px;text-align:left;font-size:11px;font-weight:600;color:#64748b;letter-spacing:.5px;text-transform:uppercase;border-bottom:2px solid #e2e8f0;border-right:1px solid #f1f5f9;white-space:nowrap;'>{0}</th>",
                HttpUtility.HtmlEncode(FriendlyColumnName(h)));
        sb.Append("</tr></thead><tbody>");

        for (int r = 0; r < rows.Count; r++)
        {
            var row = rows[r];
            // Even-indexed rows are white and odd rows light grey.
            string bg   = r % 2 == 0 ? "#ffffff" : "#f8fafc";
            bool   last = r == rows.Count - 1;
            // onmouseout writes the same stripe colour back, restoring the row after its hover
            // highlight.
            sb.AppendFormat("<tr style='background:{0};transition:background .12s;' onmouseover=\"this.style.background='#eff6ff'\" onmouseout=\"this.style.background='{0}'\">", bg);
            foreach (string col in cols)
            {
                object cellValue = row.ContainsKey(col) ? row[col] : null;
                // The last row has no bottom border, because the outer frame already draws one.
                sb.AppendFormat("<td style='padding:10px 14px;border-bottom:{0};border-right:1px solid #f1f5f9;white-space:nowrap;vertical-align:middle;'>{1}</td>",
                    last ? "none" : "1px solid #f1f5f9",
                    FormatCellValue(cellValue, col));
            }
            sb.Append("</tr>");
        }

        sb.Append("</tbody></table></div></div>");
        return sb.ToString();
    }

    // ------------------------------------------------------------------
    // Format individual cell values with rich styling
    // ------------------------------------------------------------------
    private static string FormatCellValue(object cellValue, string col)
    {
        // Null values and blank text both render as a grey em-dash placeholder.
        if (cellValue == null)
            return "<span style='color:#94a3b8;'>&#8212;</span>";

        // The first matching rule below wins. A column whose name contains Code gets the code chip
        // even if its name also contains Date or Time. Any name containing Time is caught by the
        // time rule before the Shift_StartTime/Shift_EndTime check is reached.
        string v = cellValue.ToString().Trim();
        if (string.IsNullOrEmpty(v))
            return "<span style='color:#94a3b8;'>&#8212;</span>";

        // Employee code — monospace chip
        if (col == "Employee_Code_Id" || col.Contains("Code"))
            return "<span style='font-family:Consolas,monospace;font-size:12px;background:#e0f2fe;color:#1e40af;padding:2px 7px;border-radius:4px;'>" + HttpUtility.HtmlEncode(v) + "</span>";

        // Status badges
        if (col == "Attendance")
            return FormatAttendanceStatus(v);

        // Matching in the badge helper is case-insensitive.
        if (col == "On_DutyStatus" || col == "LeaveStatus")
            return FormatStatusBadge(v);

        // Late / early — colour by severity
        double mins;
        // Values that fail to parse fall through to the later rules. Fractions are truncated, so
        // 45.7 shows as 45 min in orange, and zero is still shown as 0 min.
        if (col == "LateInMins" && double.TryParse(v, out mins))
        {
            // The colour depends on the minutes: 60 or more is red, 30 to 59 is orange, and
            // anything lower is amber.
            string clr = mins >= 60 ? "#C0392B" : mins >= 30 ? "#E67E22" : "#F39C12";
            return "<span style='color:" + clr + ";font-weight:600;font-size:13px;'>" + (int)mins + " min</span>";
        }
        double mins2;
        // Only positive early-out values are highlighted. Zero or negative values fall through to
        // the later rules.
        if (col == "EarlyOutMins" && double.TryParse(v, out mins2) && mins2 > 0)
            return "<span style='color:#E67E22;font-weight:600;'>" + (int)mins2 + " min</span>";

        // OT — green
        double ot;
        // Only positive overtime is shown in green. Zero falls through to the plain span.
        if ((col == "OtMins" || col == "ActOTMins") && double.TryParse(v, out ot) && ot > 0)
            return "<span style='color:#27AE60;font-weight:600;'>" + (int)ot + " min</span>";

        // Date cells — blue chip
        DateTime dt;
        // Parsing uses the server's current culture, and the value is then re-rendered in
        // invariant dd-MMM-yyyy. Text that does not parse falls through to the time or default
        // rules.
        if (col.Contains("Date") && DateTime.TryParse(v, out dt))
            return "<span style='color:#1d4ed8;font-weight:500;font-size:12px;'>" + dt.ToString("dd-MMM-yyyy", CultureInfo.InvariantCulture) + "</span>";

        // Time cells — monospace
        if (col == "InTime" || col == "OutTime" || col.Contains("Time"))
            return "<span style='font-family:Consolas,monospace;font-size:12px;color:#334155;'>" + HttpUtility.HtmlEncode(v) + "</span>";

        // Name — bold
        if (col == "Employee_FirstName")
            return "<span style='font-weight:600;color:#0f172a;'>" + HttpUtility.HtmlEncode(v) + "</span>";

        // Shift times
        if (col == "Shift_StartTime" || col == "Shift_EndTime")
            return "<span style='font-size:12px;color:#64748b;'>" + HttpUtility.HtmlEncode(v) + "</span>";

        // Every other value is HTML-encoded before it is inserted.
        return "<span style='color:#334155;'>" + HttpUtility.HtmlEncode(v) + "</span>";
    }

    private static string FormatAttendanceStatus(string v)
    {
        // Matching ignores case, and weekly off must contain exactly one space. Unknown statuses
        // appear encoded in a grey pill.
        switch (v.ToLower())
        {
            case "present":
                return "<span style='display:inline-flex;align-items:center;gap:3px;background:#dcfce7;color:#15803d;padding:2px 8px;border-radius:20px;font-size:12px;font-weight:500;'>&#10004; Present</span>";
            case "absent":
                return "<span style='display:inline-flex;align-items:center;gap:3px;background:#fee2e2;color:#dc2626;padding:2px 8px;border-radius:20px;font-size:12px;font-weight:500;'>&#10008; Absent</span>";
            case "late":
                return "<span style='background:#fef3c7;color:#b45309;padding:2px 8px;border-radius:20px;font-size:12px;font-weight:500;'>Late</span>";
            case "holiday":
                return "<span style='background:#e0e7ff;color:#4338ca;padding:2px 8px;border-radius:20px;font-size:12px;'>Holiday</span>";
            case "weekly off":
                return "<span style='background:#f5f3ff;color:#7c3aed;padding:2px 8px;border-radius:20px;font-size:12px;'>Weekly Off</span>";
            default:
                return "<span style='background:#f1f5f9;color:#475569;padding:2px 8px;border-radius:20px;font-size:12px;'>" + HttpUtility.HtmlEncode(v) + "</span>";
        }
    }

    private static string FormatStatusBadge(string v)
    {
        // The same case-insensitive matching applies. Unrecognised values are HTML-encoded in a
        // neutral pill.
        switch (v.ToLower())
        {
            case "approved": return "<span style='background:#dcfce7;color:#15803d;padding:2px 8px;border-radius:20px;font-size:12px;font-weight:500;'>&#10004; Approved</span>";
            case "pending":  return "<span style='background:#fef3c7;color:#b45309;padding:2px 8px;border-radius:20px;font-size:12px;font-weight:500;'>&#9679; Pending</span>";
            case "rejected": return "<span style='background:#fee2e2;color:#dc2626;padding:2px 8px;border-radius:20px;font-size:12px;font-weight:500;'>&#10008; Rejected</span>";
            case "forwarded":return "<span style='background:#e0e7ff;color:#4338ca;padding:2px 8px;border-radius:20px;font-size:12px;'>&#8594; Forwarded</span>";
            default:         return "<span style='background:#f1f5f9;color:#475569;padding:2px 8px;border-radius:20px;font-size:12px;'>" + HttpUtility.HtmlEncode(v) + "</span>";
        }
    }

    // ------------------------------------------------------------------
    // Friendly column names
    // ------------------------------------------------------------------
    private static string FriendlyColumnName(string col)
    {
        // The map is rebuilt on every call, which is once per header cell.
        var map = new Dictionary<string, string>
        {
            {"Employee_Code_Id","Emp Code"},    {"Employee_FirstName","Name"},
            {"Date","Date"},                    {"InTime","Check-In"},
            {"OutTime","Check-Out"},            {"HrsWork","Hrs Worked"},
            {"LateInMins","Late (min)"},        {"EarlyOutMins","Early Out (min)"},
            {"OtMins","OT (min)"},              {"Attendance","Status"},
            {"Department","Dept"},              {"EmployeeCount","Count"},
            {"On_DutyStatus","OD Status"},      {"LeaveStatus","Leave Status"},
            {"LeaveType","Leave Type"},         {"Shift_StartTime","Shift Start"},
            {"Shift_EndTime","Shift End"},      {"InLocation","In Location"},
            {"OutLocation","Out Location"},     {"PermissionHrs","Permission Hrs"},
            {"PermissionStatus","Perm Status"}, {"On_DutyEntry","OD Entry"},
            {"ActOTMins","Actual OT (min)"},    {"TotalBreakmin","Break (min)"},
            {"LunchHrs","Lunch Hrs"},
        };
        if (map.ContainsKey(col)) return map[col];
        // Unmapped names are split at lower-to-upper boundaries and underscores. TotalWorkHours
        // becomes Total Work Hours, and Shift_Name becomes Shift Name. ABCDef has no
        // lower-then-upper pair, so it stays unchanged apart from underscore replacement.
        return Regex.Replace(col, @"([a-z])([A-Z])", "$1 $2").Replace("_", " ").Trim();
    }

    // ------------------------------------------------------------------
    // Format Text Response with minimal whitespace
    // ------------------------------------------------------------------
    private static string FormatSimplifiedTextResponse(string text)
    {
        // The text is inserted without HTML encoding, so any markup in it is rendered.
        return "<div class='tia-response text-response'>"
             + "<p>" + text + "</p>"
             + "</div>";
    }

    // ------------------------------------------------------------------
    // Format Enhanced Manual Response with better UI
    // ------------------------------------------------------------------
    private static string FormatEnhancedManualResponse(string content, UserContext userContext)
    {
        // Only the first name is encoded, and content is inserted as raw HTML. A null userContext
        // throws NullReferenceException.
        return string.Format(
            "<div class='tia-response manual-response'>\r\n" +
            "    <div class='manual-head'>\r\n" +
            "        <span class='manual-icon'>&#128216;</span>\r\n" +
            "        <div>\r\n" +
            "            <strong>RenveLio Guide</strong>\r\n" +
            "            <small>Help for {0}</small>\r\n" +
            "        </div>\r\n" +
            "    </div>\r\n" +
            "    <div class='manual-body'>{1}</div>\r\n" +
            "</div>",
            HttpUtility.HtmlEncode(userContext.FirstName), content);
    }

    // ------------------------------------------------------------------
    // Format Enhanced Manual Not Found Response
    // ------------------------------------------------------------------
    private static string FormatEnhancedManualNotFoundResponse()
    {
        return
            "<div class='tia-response manual-response'>\r\n" +
            "    <div class='manual-not-found'>\r\n" +
            "        <p>Could not find that in the RenveLio Manual.</p>\r\n" +
            "        <a href='https://manuals.example/Manuals/UserManual.pdf'\r\n" +
            "           target='_blank' class='manual-link-btn'>\r\n" +
            "           View Complete Manual</a>\r\n" +
            "    </div>\r\n" +
            "</div>";
    }

    // ------------------------------------------------------------------
    // Format Enhanced Error Response with better styling
    // ------------------------------------------------------------------
    private static string GenerateEnhancedErrorResponse(string message)
    {
        // The message is inserted as is, so exception text passed here renders as HTML.
        return string.Format(
            "<div class='tia-response error-response'>\r\n" +
            "    <span class='err-icon'>&#9888;</span>\r\n" +
            "    <div>\r\n" +
            "        <strong>Something went wrong</strong>\r\n" +
            "        <p>{0}</p>\r\n" +
            "    </div>\r\n" +
            "</div>",
            message);
    }

    // ------------------------------------------------------------------
    // Access Scope Note
    // ------------------------------------------------------------------
    private static string BuildAccessScopeNote(ChatbotAccessPolicy policy)
    {
        // A missing policy is described as individual scope. The strings contain HTML entities, so
        // they are meant for HTML output.
        if (policy == null) return "Individual scope.";

        switch (policy.Scope)
        {
            case ChatbotAccessPolicy.ScopeType.SuperAdmin:   return "SuperAdmin &#8212; all employees.";
            case ChatbotAccessPolicy.ScopeType.Individual:   return "Individual &#8212; your own records only.";
            case ChatbotAccessPolicy.ScopeType.ReportsBased: return "Manager &#8212; you and your reportees.";
            case ChatbotAccessPolicy.ScopeType.LevelMapped:  return "Department/Unit &#8212; employees in your levels.";
            default:                                         return "Restricted.";
        }
    }

    // ------------------------------------------------------------------
    // Get user context (synchronous)
    // ------------------------------------------------------------------
    private static UserContext GetUserContextSync()
    {
        try
        {
            // Convert.ToInt32 on a missing session value gives 0, which leads to the null return
            // below. Non-numeric text throws, and the catch turns that into null as well.
            int    empAutoId = Convert.ToInt32(HttpContext.Current.Session["EmpAutoID"]);
            string empCode   = Convert.ToString(HttpContext.Current.Session["EmployeeId"]);
            if (empCode == "admin") empCode = "18000000";
            if (empAutoId == 0) return null;

            // Try session first, fall back to DB if empty
            string firstName = GetSessionString("FirstName", "");
            string lastName  = GetSessionString("LastName",  "");
            string dept      = GetSessionString("Department", "");
            string email     = GetSessionString("Email", "");
            string companyId = GetSessionString("CompanyId", "");

            // Only a missing employee code or company id triggers a database load. Missing names
            // or email just stay empty.
            if (string.IsNullOrEmpty(empCode) || string.IsNullOrEmpty(companyId))
                return LoadUserContextFromDb(empAutoId);

            return new UserContext {
                UserId           = empAutoId,
                Employee_Code_Id = empCode,
                FirstName        = firstName,
                LastName         = lastName,
                Department       = string.IsNullOrEmpty(dept) ? "General" : dept,
                Email            = email,
                CompanyId        = companyId,
            };
        }
        catch (Exception) { return null; }
    }

    // ------------------------------------------------------------------
    // Load user context directly from DB, store in session
    // ------------------------------------------------------------------
    private static UserContext LoadUserContextFromDb(int userId)
    {
        try
        {
            // Each employee's level row is taken from the row with their latest EffectiveDate; if
            // two rows share that date, only the first row read is used. Department is null when
            // there is no level row, and ISNULL supplies 1 when the parent-id function returns
            // NULL. Inactive employees, where Employee_Status is not 1, produce no row.
            const string q = @"
SELECT u.Employee_Code_Id,
    u.Employee_FirstName AS FirstName,
    u.Employee_LastName  AS LastName,
    u.EmailId            AS Email,
    (SELECT Name FROM Ta_Tbl_LevelDetails
     WHERE Id = EL.LevelId) AS Department,
    ISNULL([dbo].[Func_TA_GetParentIds](EL.LevelId),1) AS CompanyId
FROM TA_Tbl_Employee u
LEFT JOIN (
    SELECT EL.EmployeeId, EL.LevelId, EL.EffectiveDate
    FROM TA_Tbl_EmployeeLevel EL
    INNER JOIN (
        SELECT EmployeeId, MAX(EffectiveDate) AS MaxDate
        FROM TA_Tbl_EmployeeLevel GROUP BY EmployeeId
    ) MaxEL ON EL.EmployeeId=MaxEL.EmployeeId
           AND EL.EffectiveDate=MaxEL.MaxDate
) EL ON EL.EmployeeId = u.Employee_Id
WHERE u.Employee_Id=@UserId AND u.Employee_Status=1";

            using (SqlConnection conn = new SqlConnection(GetConnectionString()))
            using (SqlCommand cmd = new SqlCommand(q, conn))
            {
                // The id is bound as a parameter, and the lookup gets a 10-second timeout.
                cmd.Parameters.AddWithValue("@UserId", userId); cmd.CommandTimeout = 10;
                conn.Open();
                using (SqlDataReader r = cmd.ExecuteReader())
                {
                    // No matching active employee returns null rather than a partly filled
                    // context.
                    if (!r.Read()) return null;
                    var ctx = new UserContext {
                        UserId           = userId,
                        Employee_Code_Id = Convert.ToString(r["Employee_Code_Id"]).Trim(),
                        FirstName        = Convert.ToString(r["FirstName"]).Trim(),
                        LastName         = Convert.ToString(r["LastName"]).Trim(),
                        Department       = string.IsNullOrEmpty(Convert.ToString(r["Department"]))
                                           ? "General" : Convert.ToString(r["Department"]).Trim(),
                        Email            = Convert.ToString(r["Email"]).Trim(),
                        CompanyId        = Convert.ToString(r["CompanyId"]).Trim(),
                    };
                    // Cache in HttpContext.Current.Session if available (request context, not page session state)
                    if (System.Web.HttpContext.Current != null && System.Web.HttpContext.Current.Session != null)
                    {
                        // Storing CompanyId and the other fields in session lets later calls skip
                        // the database when the employee code is also present.
                        System.Web.HttpContext.Current.Session["Employee_Code_Id"] = ctx.Employee_Code_Id;
                        System.Web.HttpContext.Current.Session["FirstName"]        = ctx.FirstName;
                        System.Web.HttpContext.Current.Session["LastName"]         = ctx.LastName;
                        System.Web.HttpContext.Current.Session["Department"]       = ctx.Department;
                        System.Web.HttpContext.Current.Session["Email"]            = ctx.Email;
                        System.Web.HttpContext.Current.Session["CompanyId"]        = ctx.CompanyId;
                    }
                    return ctx;
                }
            }
        }
        catch (Exception) { return null; }
    }

    // Read a session string safely
    private static string GetSessionString(string key, string fallback)
    {
        // Any exception while reading the session is swallowed, and the fallback is returned.
        try {
            // HttpContext.Current.Session is accessible during WebMethod execution
            if (System.Web.HttpContext.Current != null &&
                System.Web.HttpContext.Current.Session != null &&
                System.Web.HttpContext.Current.Session[key] != null)
            {
                string v = System.Web.HttpContext.Current.Session[key].ToString().Trim();
                // For example, a stored CompanyId of 0 is treated as unset and the fallback is
                // returned.
                if (!string.IsNullOrWhiteSpace(v) && v != "0" && v != "0000") return v;
            }
        } catch { }
        // A null fallback comes back as an empty string, so callers never receive null.
        return fallback ?? "";
    }

    // ------------------------------------------------------------------
    // Get session ID - use HttpContext.Current.Session, NOT Page.Session
    // ------------------------------------------------------------------
    static string GetSessionId()
    {
        if (System.Web.HttpContext.Current != null && System.Web.HttpContext.Current.Session != null)
            return System.Web.HttpContext.Current.Session.SessionID;
        // Without a session, each call gets a new GUID. Such a caller never matches an existing
        // chatSessions key or passes Heartbeat's id comparison.
        return Guid.NewGuid().ToString();
    }

    // ------------------------------------------------------------------
    // PDF Initialization
    // ------------------------------------------------------------------
    private static void InitializePDFManual()
    {
        try
        {
            // The manual is looked for in a ChatBot folder under the application base directory.
            string p = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ChatBot", "RenvelioUserManual.pdf");
            if (File.Exists(p) && !HasExistingVectorRecords())
            {
                byte[] fileData = File.ReadAllBytes(p);
                // Indexing runs in the background, and the JSON result of UploadManual is
                // discarded. Failures inside it are caught by UploadManual itself.
                Task.Run(() => UploadManual("RenvelioUserManual.pdf", fileData));
            }
        }
        catch (Exception) { /* non-critical */ }
    }

    private static bool HasExistingVectorRecords()
    {
        try
        {
            using (SqlConnection conn = new SqlConnection(GetConnectionString()))
            {
                conn.Open();
                // If the ManualEmbeddings table does not exist yet, the query throws and the catch
                // returns false. A missing table therefore reads as not indexed.
                object result = new SqlCommand("SELECT COUNT(*) FROM ManualEmbeddings", conn).ExecuteScalar();
                return Convert.ToInt32(result) > 0;
            }
        }
        catch { return false; }
    }

    [WebMethod(EnableSession = true)]
    public static string UploadManual(string fileName, byte[] fileData)
    {
        try
        {
            if (fileData == null || fileData.Length == 0)
                return JsonConvert.SerializeObject(new { success = false, message = "No data." });
            // Any existing row blocks a second indexing run, so the manual is indexed at most once
            // while the table keeps its rows.
            if (HasExistingVectorRecords())
                return JsonConvert.SerializeObject(new { success = false, message = "Already indexed." });

            string text = ExtractTextFromPdf(fileData);
            if (string.IsNullOrWhiteSpace(text))
                return JsonConvert.SerializeObject(new { success = false, message = "Extract failed." });

            List<string> chunks = ChunkText(text, 1000);
            if (chunks.Count == 0)
                return JsonConvert.SerializeObject(new { success = false, message = "No chunks." });

            // The request thread blocks until every chunk is processed. Exceptions arrive wrapped
            // in AggregateException, and the catch below reports their Message.
            var result = Task.Run(() => ProcessChunksAsync(chunks, fileName)).Result;
            return JsonConvert.SerializeObject(result);
        }
        catch (Exception ex)
        {
            return JsonConvert.SerializeObject(new { success = false, message = ex.Message });
        }
    }

    private static string ExtractTextFromPdf(byte[] bytes)
    {
        try
        {
            using (PdfReader reader = new PdfReader(bytes))
            {
                StringBuilder sb = new StringBuilder();
                // iTextSharp numbers pages from 1, so the loop runs from 1 to NumberOfPages
                // inclusive.
                for (int i = 1; i <= reader.NumberOfPages; i++)
                    sb.AppendLine(PdfTextExtractor.GetTextFromPage(reader, i));
                return sb.ToString();
            }
        }
        catch (Exception) { return ""; }
    }

    private static List<string> ChunkText(string text, int maxChunk = 1000)
    {
        List<string> chunks = new List<string>();
        if (string.IsNullOrWhiteSpace(text)) return chunks;
        // Line endings become LF and runs of spaces or tabs collapse to one space, so blank-line
        // paragraph breaks can be found by the split below.
        text = Regex.Replace(text.Trim().Replace("\r\n", "\n"), @"[ \t]+", " ");

        // A line holding a single space still counts as a paragraph break after the whitespace
        // collapse.
        var paragraphs = text.Split(new[] { "\n\n", "\n \n" }, StringSplitOptions.RemoveEmptyEntries);
        string current = "";
        foreach (var para in paragraphs)
        {
            string p = para.Trim();
            if (string.IsNullOrEmpty(p)) continue;
            // The length check ignores the two-character separator. Two 500-character paragraphs
            // make a 1002-character chunk. With 700 characters held, a 400-character paragraph
            // flushes the 700 and starts a new chunk. A single paragraph longer than maxChunk
            // flushes what is held and is then dropped.
            if (current.Length + p.Length > maxChunk)
            {
                if (!string.IsNullOrEmpty(current)) chunks.Add(current.Trim());
                current = p.Length > maxChunk ? "" : p;
            }
            else
                current += (current == "" ? "" : "\n\n") + p;
        }
        if (!string.IsNullOrEmpty(current)) chunks.Add(current.Trim());
        // Chunks of 50 characters or fewer are discarded.
        return chunks.Where(c => c.Length > 50).ToList();
    }

    private static void SaveChunkToDb(string text, List<float> vector, string fileName, int idx)
    {
        using (SqlConnection conn = new SqlConnection(GetConnectionString()))
        {
            conn.Open();
            // The table is created on first use, checked through sysobjects with xtype U (a user
            // table). This check runs before every insert.
            string sql = @"IF NOT EXISTS (SELECT 1 FROM sysobjects
                  WHERE name='ManualEmbeddings' AND xtype='U')
                  CREATE TABLE ManualEmbeddings (
                    Id int IDENTITY(1,1) PRIMARY KEY,
                    ChunkText nvarchar(max) NOT NULL,
                    Embedding nvarchar(max) NOT NULL,
                    FileName nvarchar(500),
                    ChunkIndex int,
                    CreatedAt datetime DEFAULT GETDATE()
                  )";
            new SqlCommand(sql, conn).ExecuteNonQuery();

            SqlCommand cmd = new SqlCommand(@"INSERT INTO ManualEmbeddings
                  (ChunkText,Embedding,FileName,ChunkIndex)
                  VALUES (@T,@E,@F,@I)", conn);
            cmd.Parameters.AddWithValue("@T", text);
            // The embedding vector is stored as JSON array text in an nvarchar column.
            cmd.Parameters.AddWithValue("@E", JsonConvert.SerializeObject(vector));
            cmd.Parameters.AddWithValue("@F", fileName ?? "");
            cmd.Parameters.AddWithValue("@I", idx);
            cmd.ExecuteNonQuery();
        }
    }

    // ------------------------------------------------------------------
    // Heartbeat and session management
    // ------------------------------------------------------------------
    [WebMethod(EnableSession = true)]
    public static string Heartbeat(string sessionId)
    {
        try
        {
            string current = GetSessionId();
            // A missing or changed id returns restore = true, so the client can tell its stored
            // session id no longer matches.
            if (string.IsNullOrEmpty(sessionId) || sessionId != current)
                return JsonConvert.SerializeObject(new { success = false, restore = true });

            // Only an existing entry is refreshed. Heartbeat never creates a chatSessions entry.
            lock (_sessionLock) { if (chatSessions.ContainsKey(current)) chatSessions[current].LastActivity = DateTime.Now; }
            // Cleanup runs on every heartbeat, so stale sessions are evicted only while some
            // client keeps calling Heartbeat.
            CleanupOldSessions();
            return JsonConvert.SerializeObject(new { success = true, sessionId = current, timestamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") });
        }
        catch (Exception ex) { return JsonConvert.SerializeObject(new { success = false, message = ex.Message }); }
    }

    private static void CleanupOldSessions()
    {
        DateTime cutoff = DateTime.Now.AddMinutes(-30);
        // Stale keys are gathered first, because a Dictionary cannot be modified while it is being
        // enumerated.
        var old = new List<string>();
        lock (_sessionLock)
        {
            foreach (var kv in chatSessions)
                if (kv.Value.LastActivity < cutoff) old.Add(kv.Key);
            foreach (var k in old) { chatSessions.Remove(k); sessionContexts.Remove(k); }
        }
        // _sessionLock is released before _responseLock is taken, so this method never holds both
        // locks at once.
        lock (_responseLock) { foreach (var k in old) chatResponses.Remove(k); }
    }

    [WebMethod(EnableSession = true)]
    public static string HealthCheck()
    {
        // status is always healthy. The real checks are reported in databaseStatus and
        // manualIndexed, and manualIndexed is also false when the table is missing or the
        // connection fails.
        return JsonConvert.SerializeObject(new {
            status="healthy", timestamp=DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
            databaseStatus=CheckDatabaseConnection(), manualIndexed=HasExistingVectorRecords()
        });
    }

    private static bool CheckDatabaseConnection()
    {
        // A successful open followed by SELECT 1 counts as connected. Any exception yields false.
        try { using (SqlConnection conn = new SqlConnection(GetConnectionString())) { conn.Open(); new SqlCommand("SELECT 1", conn).ExecuteScalar(); } return true; }
        catch { return false; }
    }
}
