/*
 * Defines the chat page's nested data models (sessions, messages, user context with access policy,
 * detected intents and follow-up context), a two-tier question cache, and an SQL builder.
 * QueryCache strips filler words from a question, rewrites its dates as yyyy-MM-dd, and hashes the
 * result with MD5 into a key. It looks that key up first in a process-wide dictionary and then in
 * the TA_ChatBot_QueryCache table, and it saves new entries to both. SqlBuilder.Build turns an
 * intent's query type, result type, date type and employee and shift filters into one SELECT
 * against VW_FetchDataFromProcessedData_Bot. It appends a caller-supplied access filter as the
 * last AND condition. One lock guards the cache dictionary, which every caller in the process
 * shares.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Script.Serialization;

public partial class ChatBot_ChatBotAI : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Holds one conversation: the owning user, the message history and a free-form Context bag
    /// keyed by string. Nothing in this class reads or updates CurrentTopic or IsManualMode.
    /// </summary>
    public class ChatSession
    {
        /// <summary>
        /// Allocates Messages and Context so a new session starts with empty, non-null collections,
        /// while SessionId and UserContext stay null until assigned. CreatedAt and LastActivity
        /// come from two separate DateTime.Now reads, so they can differ slightly.
        /// </summary>
        public ChatSession()
        {
            Messages = new List<ChatMessage>();
            CreatedAt = DateTime.Now;
            LastActivity = DateTime.Now;
            Context = new Dictionary<string, object>();
        }

        public string SessionId { get; set; }
        public UserContext UserContext { get; set; }
        public List<ChatMessage> Messages { get; set; }
        public DateTime CreatedAt { get; set; }
        /// <summary>
        /// Set only at construction here, so keeping it current is left to whoever handles each new
        /// message.
        /// </summary>
        public DateTime LastActivity { get; set; }
        public Dictionary<string, object> Context { get; set; }
        public string CurrentTopic { get; set; }
        public bool IsManualMode { get; set; }
    }

    /// <summary>
    /// Represents a single message in the chat conversation
    /// </summary>
    public class ChatMessage
    {
        /// <summary>
        /// Each new message gets a fresh GUID string as Id and a local-time Timestamp. Type,
        /// Content and Intent stay null until set, while Metadata starts empty.
        /// </summary>
        public ChatMessage()
        {
            Id = Guid.NewGuid().ToString();
            Timestamp = DateTime.Now;
            Metadata = new Dictionary<string, object>();
        }

        public string Id { get; set; }
        public string Type { get; set; } // "user" or "bot"
        public string Content { get; set; }
        public DateTime Timestamp { get; set; }
        public string Intent { get; set; }
        public Dictionary<string, object> Metadata { get; set; }
    }

    /// <summary>
    /// Represents the current user's context and permissions
    /// </summary>
    public class UserContext
    {
        /// <summary>
        /// Only Preferences is initialized, so AccessPolicy and every string field are null on a
        /// fresh context and readers of AccessPolicy must allow for null.
        /// </summary>
        public UserContext()
        {
            Preferences = new Dictionary<string, object>();
        }

        public int UserId { get; set; }
        public string Employee_Code_Id { get; set; }
        public string Department { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        
        public string CompanyId { get; set; }
        public DateTime LastLogin { get; set; }
        public Dictionary<string, object> Preferences { get; set; }
        
        // ========== Access Policy ==========
        public ChatbotAccessPolicy AccessPolicy { get; set; }
    }
    
    // ========== Access Policy Class ==========
    public class ChatbotAccessPolicy
    {
        /// <summary>
        /// Backing fields for the list properties below. The constructor and the null-replacing
        /// setters together keep them non-null at all times.
        /// </summary>
        private List<string> _allowedEmployeeCodes;
        private List<int> _allowedLevelIds;
        
        public enum ScopeType 
        { 
            SuperAdmin,      // All data
            Individual,      // Own data only
            ReportsBased,    // Direct reports only
            LevelMapped      // Hierarchical access
        }
        
        /// <summary>
        /// Scope is stored independently of IsSuperAdmin and IsIndividual, and nothing in this
        /// class keeps the enum and the two flags in step.
        /// </summary>
        public ScopeType Scope { get; set; }
        public bool IsSuperAdmin { get; set; }
        public bool IsIndividual { get; set; }
        
        /// <summary>
        /// Assigning null stores a new empty list instead, so readers can enumerate
        /// AllowedEmployeeCodes without a null check.
        /// </summary>
        public List<string> AllowedEmployeeCodes 
        { 
            get { return _allowedEmployeeCodes; }
            set { _allowedEmployeeCodes = value ?? new List<string>(); }
        }
        
        /// <summary>
        /// Same null-to-empty rule as AllowedEmployeeCodes, so AllowedLevelIds never returns null.
        /// </summary>
        public List<int> AllowedLevelIds 
        { 
            get { return _allowedLevelIds; }
            set { _allowedLevelIds = value ?? new List<int>(); }
        }
        
        /// <summary>
        /// Starts as an empty string rather than null, so concatenating it adds no text until a
        /// fragment is assigned.
        /// </summary>
        public string SqlWhereFragment { get; set; }
        
        public ChatbotAccessPolicy()
        {
            _allowedEmployeeCodes = new List<string>();
            _allowedLevelIds = new List<int>();
            SqlWhereFragment = "";
        }
    }

    /// <summary>
    /// Parameters starts empty and Confidence at 0.0, while IntentType and QueryCategory stay null
    /// until a detector fills them.
    /// </summary>
    public class QueryIntent
    {
        public QueryIntent()
        {
            Parameters = new Dictionary<string, object>();
            Confidence = 0.0;
        }

        public string IntentType { get; set; }
        public Dictionary<string, object> Parameters { get; set; }
        public double Confidence { get; set; }
        // === FIELDS FOR CLAUDE AI INTEGRATION ===
        public bool IsManualQuery { get; set; }
        public string QueryCategory { get; set; } // "attendance" or "other"
    }

     /// <summary>
     /// Remembers the previous query's type, dates and filters. With no constructor, every string
     /// starts null and UpdatedAt starts at DateTime.MinValue until set.
     /// </summary>
     public class SessionContext
    {
        public string LastQueryType { get; set; }   // late, absent, overtime...
        public string LastDateType { get; set; }    // today, specific_date, last_month...
        public string LastDateValue { get; set; }   // 25-11-2025 (for specific_date)
        public string LastDateFrom { get; set; }    // For date_range type
        public string LastDateTo { get; set; }      // For date_range type
        public string LastShiftTime { get; set; }   // 09:00
        public string LastEmpCode { get; set; }
        public string LastLeaveType { get; set; }   // Sick, CL, Vacation...
        public string LastOdStatus { get; set; }    // Approved, Pending...
        public string LastResultType { get; set; }  // count or list
        public DateTime UpdatedAt { get; set; }
    }

    /// <summary>
    /// Plain holder pairing SQL text with its category, description and result type; no logic runs
    /// here.
    /// </summary>
    public class AdvancedQueryResult
    {
        public string Sql { get; set; }
        public string QueryCategory { get; set; }
        public string Description { get; set; }
        public bool IsMultiResult { get; set; }
        public string ResultType { get; set; }
    }
    /// <summary>
    /// QueryCache — Persistent cache based on NormalizedQuestion.
    /// Table: TA_ChatBot_QueryCache
    /// Logic:
    ///   Check memory first, then DB → if found return the cached entry
    ///   New entries are saved to memory and DB
    /// </summary>
    public static class QueryCache
    {
        /// <summary>
        /// Maps MD5 key to entry for the whole process. Every read and write in this class happens
        /// under _lock, because Dictionary does not support concurrent writers. No code here
        /// removes entries, so the map grows with each distinct normalized question.
        /// </summary>
        private static readonly Dictionary<string, CachedQuery> _mem
            = new Dictionary<string, CachedQuery>();
        private static readonly object _lock = new object();
        /// <summary>
        /// Concatenated into every statement below, so the table name lives in this one constant.
        /// </summary>
        private const string TABLE = "TA_ChatBot_QueryCache";

        // ── Normalize question text ───────────────────────────
        // "Who were late on 10 December 2025?" → "late 2025-12-10"
        public static string Normalize(string question)
        {
            // Null, empty or whitespace-only input returns "" before any regex work.
            if (string.IsNullOrWhiteSpace(question)) return "";
            // Lowercasing first means the filler and date patterns below only ever see lowercase
            // text.
            string q = question.ToLower().Trim();

            // Remove punctuation
            q = System.Text.RegularExpressions.Regex.Replace(q,
                @"[?!.,;:'""()]", " ");

            // Remove common filler words that don't change SQL
            string[] fillers = {
                "who", "are", "all", "the", "is", "was", "were",
                "list", "show", "me", "give", "tell", "please",
                "can", "you", "get", "fetch", "find", "employees",
                "employee", "staff", "members", "people", "persons",
                "for", "on", "in", "at", "of", "a", "an",
                "those", "their", "which", "what",
                "details", "report", "today's", "todays", "them", "these"
            };
            // Each filler is removed only as a whole word, via \b boundaries around the escaped
            // word, and leaves a space behind. For example, "the 10th of december 2025" becomes "
            // 10th   december 2025", which the date step still matches because its pattern allows
            // runs of whitespace. Hyphens are not in the punctuation class, so forms like
            // 10-dec-2025 reach the date step intact.
            foreach (var f in fillers)
                q = System.Text.RegularExpressions.Regex.Replace(q,
                    @"\b" + System.Text.RegularExpressions.Regex.Escape(f) + @"\b",
                    " ", System.Text.RegularExpressions.RegexOptions.IgnoreCase);

            // Normalize date references to yyyy-MM-dd
            q = NormalizeDates(q);

            // Collapse multiple spaces
            q = System.Text.RegularExpressions.Regex.Replace(q, @"\s+", " ").Trim();

            // Questions that differ only in case, punctuation, filler words or spacing end up with
            // the same text and so the same cache key.
            return q;
        }

        // Normalize date formats to yyyy-MM-dd
        private static string NormalizeDates(string q)
        {
            // "10 December 2025" or "10th December 2025" → "2025-12-10"
            q = System.Text.RegularExpressions.Regex.Replace(q,
                @"(\d{1,2})(st|nd|rd|th)?\s+(jan(?:uary)?|feb(?:ruary)?|mar(?:ch)?|apr(?:il)?|may|jun(?:e)?|jul(?:y)?|aug(?:ust)?|sep(?:tember)?|oct(?:ober)?|nov(?:ember)?|dec(?:ember)?)\s+(\d{4})",
                m => {
                    // The suffix letters are stripped from a match such as "10th december 2025" to
                    // give "10 december 2025". DateTime.Parse reads that with InvariantCulture and
                    // emits "2025-12-10". Any parse failure returns the matched text unchanged, so
                    // an unreadable date stays in the question instead of aborting normalization.
                    try {
                        // Remove suffix (st/nd/rd/th) before parsing
                        string clean = System.Text.RegularExpressions.Regex.Replace(
                            m.Value, @"(st|nd|rd|th)", "",
                            System.Text.RegularExpressions.RegexOptions.IgnoreCase).Trim();
                        var dt = DateTime.Parse(clean,
                            System.Globalization.CultureInfo.InvariantCulture);
                        return dt.ToString("yyyy-MM-dd");
                    } catch { return m.Value; }
                },
                System.Text.RegularExpressions.RegexOptions.IgnoreCase);

            // "10-Dec-2025" → "2025-12-10"
            q = System.Text.RegularExpressions.Regex.Replace(q,
                @"\d{2}-[a-zA-Z]{3}-\d{4}",
                m => {
                    try {
                        // ParseExact needs exactly two day digits, a three-letter month and four
                        // year digits, matching the regex; for example, 10-dec-2025 becomes
                        // 2025-12-10. A failure leaves the text as it was.
                        var dt = DateTime.ParseExact(m.Value, "dd-MMM-yyyy",
                            System.Globalization.CultureInfo.InvariantCulture);
                        return dt.ToString("yyyy-MM-dd");
                    } catch { return m.Value; }
                },
                System.Text.RegularExpressions.RegexOptions.IgnoreCase);

            // The long-form pattern runs first. Its yyyy-MM-dd output has no letters, so the
            // short-form pattern cannot match it again.
            return q;
        }

        // ── Generate MD5 hash of normalized question ──────────
        public static string GenerateKey(string normalizedQ)
        {
            using (var md5 = System.Security.Cryptography.MD5.Create())
            {
                // Lowercasing and trimming again keeps the key independent of case and outer
                // spaces even for text that did not come from Normalize. A null argument throws at
                // ToLower.
                var bytes = System.Text.Encoding.UTF8.GetBytes(normalizedQ.ToLower().Trim());
                var hash  = md5.ComputeHash(bytes);
                var sb    = new System.Text.StringBuilder();
                // Each of MD5's 16 bytes becomes two lowercase hex digits, giving a 32-character
                // key that fits the CacheKey nvarchar(32) column.
                foreach (var b in hash) sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }

        // ── Get cached entry ──────────────────────────────────
        public static CachedQuery TryGet(string cacheKey, string connStr)
        {
            // 1. Memory first
            lock (_lock)
            {
                // A memory hit updates HitCount and LastUsed only on the in-memory object and
                // returns without touching the database. The table's HitCount therefore rises only
                // when an entry has to be loaded from the table.
                if (_mem.ContainsKey(cacheKey))
                {
                    _mem[cacheKey].HitCount++;
                    _mem[cacheKey].LastUsed = DateTime.Now;
                    // Every caller receives the same object instance, so any change a caller makes
                    // to it is seen by later hits.
                    return _mem[cacheKey];
                }
            }

            // 2. DB
            try
            {
                // The database read runs outside the lock, so two threads that miss together may
                // both load the row; the later dictionary assignment simply replaces the earlier
                // one.
                var entry = LoadFromDb(cacheKey, connStr);
                if (entry != null)
                {
                    lock (_lock) { _mem[cacheKey] = entry; }
                    // The hit count is updated after the entry is already in memory. If this
                    // update throws, the catch below makes this call return null, although the
                    // next call will hit memory.
                    UpdateHitCount(cacheKey, connStr);
                    return entry;
                }
            }
            catch (Exception) { }

            // Any exception counts as a cache miss, including a missing table, since TryGet never
            // calls EnsureTable.
            return null;
        }

        // ── Save new entry ────────────────────────────────────
        public static void Save(CachedQuery entry, string connStr)
        {
            if (entry == null) return;
            // Memory is written before any database work. The entry is therefore served from
            // memory even if the writes below fail, and an existing entry under the same key is
            // replaced in memory.
            lock (_lock) { _mem[entry.CacheKey] = entry; }
            try
            {
                // Runs on every save. The IF NOT EXISTS guard in the script makes repeat calls do
                // nothing once the table exists.
                EnsureTable(connStr);
                // The insert only happens when the key is absent. Saving an existing key changes
                // memory but leaves the stored row as it was, and database errors such as a
                // NormalizedQ longer than 500 characters are swallowed by the catch.
                SaveToDb(entry, connStr);
            }
            catch (Exception) { }
        }

        // ── Ensure table exists ───────────────────────────────
        private static void EnsureTable(string connStr)
        {
            // The table is found through sysobjects with xtype 'U', meaning a user table. CacheKey
            // is UNIQUE and 32 characters wide to hold the hex MD5 key. HitCount, CreatedAt and
            // LastUsed rely on their column defaults, because the insert never supplies them.
            string sql = @"
IF NOT EXISTS (SELECT 1 FROM sysobjects WHERE name='" + TABLE + @"' AND xtype='U')
CREATE TABLE " + TABLE + @" (
    Id              int IDENTITY(1,1) PRIMARY KEY,
    CacheKey        nvarchar(32)  NOT NULL UNIQUE,
    NormalizedQ     nvarchar(500) NOT NULL,
    IntentJson      nvarchar(max),
    QueryType       nvarchar(50),
    ResultType      nvarchar(20),
    DateType        nvarchar(50),
    HitCount        int           DEFAULT 1,
    CreatedAt       datetime      DEFAULT GETDATE(),
    LastUsed        datetime      DEFAULT GETDATE()
)";
            using (var conn = new SqlConnection(connStr))
            using (var cmd  = new SqlCommand(sql, conn))
            { conn.Open(); cmd.ExecuteNonQuery(); }
        }

        // ── Load from DB ──────────────────────────────────────
        private static CachedQuery LoadFromDb(string cacheKey, string connStr)
        {
            string sql = "SELECT CacheKey,NormalizedQ,IntentJson,QueryType,ResultType,DateType,HitCount,CreatedAt,LastUsed " +
                         "FROM " + TABLE + " WHERE CacheKey=@Key";
            using (var conn = new SqlConnection(connStr))
            using (var cmd  = new SqlCommand(sql, conn))
            {
                cmd.Parameters.AddWithValue("@Key", cacheKey);
                conn.Open();
                using (var rdr = cmd.ExecuteReader())
                {
                    // No row returns null, which TryGet treats as a miss. NULL text columns come
                    // back as "" because DBNull's ToString gives an empty string.
                    if (!rdr.Read()) return null;
                    return new CachedQuery {
                        CacheKey     = rdr["CacheKey"].ToString(),
                        NormalizedQ  = rdr["NormalizedQ"].ToString(),
                        IntentJson   = rdr["IntentJson"].ToString(),
                        QueryType    = rdr["QueryType"].ToString(),
                        ResultType   = rdr["ResultType"].ToString(),
                        DateType     = rdr["DateType"].ToString(),
                        HitCount     = Convert.ToInt32(rdr["HitCount"]),
                        CreatedAt    = Convert.ToDateTime(rdr["CreatedAt"]),
                        LastUsed     = Convert.ToDateTime(rdr["LastUsed"])
                    };
                }
            }
        }

        // ── Save to DB ────────────────────────────────────────
        private static void SaveToDb(CachedQuery entry, string connStr)
        {
            // The IF NOT EXISTS guard turns a duplicate save into a no-op instead of a unique-key
            // error.
            string sql = @"
IF NOT EXISTS (SELECT 1 FROM " + TABLE + @" WHERE CacheKey=@Key)
INSERT INTO " + TABLE + @" (CacheKey, NormalizedQ, IntentJson, QueryType, ResultType, DateType)
VALUES (@Key, @NQ, @IJ, @QT, @RT, @DT)";
            using (var conn = new SqlConnection(connStr))
            using (var cmd  = new SqlCommand(sql, conn))
            {
                cmd.Parameters.AddWithValue("@Key",  entry.CacheKey);
                cmd.Parameters.AddWithValue("@NQ",   entry.NormalizedQ);
                // Null optional fields are stored as "", so this path never writes NULL into those
                // columns, while CacheKey and NormalizedQ are passed exactly as given.
                cmd.Parameters.AddWithValue("@IJ",   entry.IntentJson ?? "");
                cmd.Parameters.AddWithValue("@QT",   entry.QueryType  ?? "");
                cmd.Parameters.AddWithValue("@RT",   entry.ResultType ?? "");
                cmd.Parameters.AddWithValue("@DT",   entry.DateType   ?? "");
                conn.Open(); cmd.ExecuteNonQuery();
            }
        }

        // ── Update hit count ──────────────────────────────────
        private static void UpdateHitCount(string cacheKey, string connStr)
        {
            // The increment happens in SQL rather than by writing the in-memory count, so each
            // call adds exactly one to whatever the row holds.
            string sql = "UPDATE " + TABLE + " SET HitCount=HitCount+1,LastUsed=GETDATE() WHERE CacheKey=@Key";
            using (var conn = new SqlConnection(connStr))
            using (var cmd  = new SqlCommand(sql, conn))
            {
                cmd.Parameters.AddWithValue("@Key", cacheKey);
                conn.Open(); cmd.ExecuteNonQuery();
            }
        }

        // ── Debug: Get all cached entries ─────────────────────
        public static string GetStats(string connStr)
        {
            // Returns an HTML table of the 20 most-hit entries, with question and type text
            // HTML-encoded. Any failure comes back as "Error: " plus the exception message instead
            // of being thrown.
            try
            {
                // Creating the table first means a fresh database yields an empty table rather
                // than an error.
                EnsureTable(connStr);
                string sql = "SELECT TOP 20 NormalizedQ,QueryType,HitCount,CreatedAt,LastUsed " +
                             "FROM " + TABLE + " ORDER BY HitCount DESC";
                var sb = new System.Text.StringBuilder();
                sb.Append("<table border='1' style='font-size:12px'>");
                sb.Append("<tr><th>Question</th><th>Type</th><th>Hits</th><th>Created</th><th>LastUsed</th></tr>");
                using (var conn = new SqlConnection(connStr))
                using (var cmd  = new SqlCommand(sql, conn))
                {
                    conn.Open();
                    using (var rdr = cmd.ExecuteReader())
                        while (rdr.Read())
                            sb.AppendFormat("<tr><td>{0}</td><td>{1}</td><td>{2}</td><td>{3}</td><td>{4}</td></tr>",
                                HttpUtility.HtmlEncode(rdr["NormalizedQ"].ToString()), HttpUtility.HtmlEncode(rdr["QueryType"].ToString()), rdr["HitCount"],
                                Convert.ToDateTime(rdr["CreatedAt"]).ToString("dd-MMM-yyyy"),
                                Convert.ToDateTime(rdr["LastUsed"]).ToString("dd-MMM-yyyy HH:mm"));
                }
                sb.Append("</table>");
                return sb.ToString();
            }
            catch (Exception ex) { return "Error: " + ex.Message; }
        }

        /// <summary>
        /// Field-for-field copy of a TA_ChatBot_QueryCache row without its Id column, used both in
        /// memory and for database reads and writes.
        /// </summary>
        public class CachedQuery
        {
            public string CacheKey    { get; set; }
            public string NormalizedQ { get; set; }
            public string IntentJson  { get; set; }
            public string QueryType   { get; set; }
            public string ResultType  { get; set; }
            public string DateType    { get; set; }
            public int    HitCount    { get; set; }
            public DateTime CreatedAt { get; set; }
            public DateTime LastUsed  { get; set; }
        }
    }
    /// <summary>
/// SqlBuilder — Converts detected intent to SQL directly.
/// 
/// WHERE Logic:
/// 1. QueryType  → Attendance / LeaveStatus / OD_Status condition
/// 2. Date       → Date condition from DateType (defaults to today)
/// 3. EmpName / EmpCode → Added if found
/// 4. ShiftTime  → Added if found
/// 5. Access filter → Added last
/// </summary>

    public static partial class SqlBuilder
    {
        /// <summary>
        /// Worked example: take QueryType "late", ResultType "count", DateType "today" and
        /// accessFilter "AND Dept='X'". This gives "SELECT COUNT(DISTINCT Employee_Code_Id) AS
        /// EmployeeCount FROM VW_FetchDataFromProcessedData_Bot WHERE LateInMins &gt; 0 AND
        /// Attendance = 'Present' AND CAST(Date AS DATE)=CAST(GETDATE() AS DATE) AND Dept='X'",
        /// with no ORDER BY because count mode has none.
        /// </summary>
        public static string Build(QueryIntent intent, string accessFilter)
        {
            string selectCols = GetSelectColumns(intent.QueryType, intent.ResultType);
            string whereCond  = GetWhereCondition(intent);
            string dateCond   = GetDateCondition(intent);
            string orderBy    = GetOrderBy(intent.QueryType, intent.ResultType);

            // Combine dynamic conditions (query attributes + date, without access filter)
            var condParts = new System.Collections.Generic.List<string>();
            // "1=1" is what GetWhereCondition returns when it added nothing, for example summary
            // with no employee or shift filter. It is dropped here rather than joined.
            if (!string.IsNullOrEmpty(whereCond) && whereCond != "1=1")
                condParts.Add(whereCond);
            // GetDateCondition always returns text, falling back to today, so in practice the
            // WHERE keyword is always emitted.
            if (!string.IsNullOrEmpty(dateCond))
                condParts.Add(dateCond);

            // Access filter last — strip the leading "AND " so the
            // joined result is a clean AND-chain with no "WHERE " prefix.
            if (!string.IsNullOrEmpty(accessFilter))
            {
                // Only one leading "AND " is removed and the rest is joined as it stands. A filter
                // containing OR therefore needs its own parentheses to stay bound to the other
                // conditions.
                string norm = accessFilter.Trim();
                if (norm.StartsWith("AND ", StringComparison.OrdinalIgnoreCase))
                    norm = norm.Substring(4).Trim();
                if (!string.IsNullOrEmpty(norm))
                    condParts.Add(norm);
            }
            string whereClause = condParts.Count > 0 ? "WHERE " + string.Join(" AND ", condParts) : "";

            // When orderBy is empty the format leaves a trailing space, which Trim removes.
            string sql = string.Format(
                "SELECT {0} FROM VW_FetchDataFromProcessedData_Bot {1} {2}",
                selectCols, whereClause, orderBy
            ).Trim();

            return sql;
        }

        /// <summary>
        /// In count mode each counting type returns the number of distinct employees, not rows.
        /// Shift and location ignore resultType and always list rows. List mode caps output at 200
        /// rows with TOP 200.
        /// </summary>
        private static string GetSelectColumns(string queryType, string resultType)
        {
            bool isCount = (resultType ?? "").ToLower() == "count";

            switch ((queryType ?? "").ToLower())
            {
                case "late":
                    return isCount ? "COUNT(DISTINCT Employee_Code_Id) AS EmployeeCount"
                                   : "TOP 200 Employee_Code_Id,Employee_FirstName,Date,InTime,LateInMins,Attendance,Shift_StartTime";
                case "earlyout":
                    return isCount ? "COUNT(DISTINCT Employee_Code_Id) AS EmployeeCount"
                                   : "TOP 200 Employee_Code_Id,Employee_FirstName,Date,OutTime,EarlyOutMins,Attendance";
                case "absent":
                    return isCount ? "COUNT(DISTINCT Employee_Code_Id) AS EmployeeCount"
                                   : "TOP 200 Employee_Code_Id,Employee_FirstName,Date,Attendance,FNAttendanceCode,ANAttendanceCode";
                case "present":
                    return isCount ? "COUNT(DISTINCT Employee_Code_Id) AS EmployeeCount"
                                   : "TOP 200 Employee_Code_Id,Employee_FirstName,Date,InTime,OutTime,HrsWork,Attendance";
                case "leave":
                    return isCount ? "COUNT(DISTINCT Employee_Code_Id) AS EmployeeCount"
                                   : "TOP 200 Employee_Code_Id,Employee_FirstName,Date,LeaveStatus,LeaveType,FNAttendanceCode,ANAttendanceCode";

                case "onduty":
                    return isCount ? "COUNT(DISTINCT Employee_Code_Id) AS EmployeeCount"
                                   : "TOP 200 Employee_Code_Id,Employee_FirstName,Date,On_DutyEntry,On_DutyStatus";
                case "overtime":
                    return isCount ? "COUNT(DISTINCT Employee_Code_Id) AS EmployeeCount"
                                   : "TOP 200 Employee_Code_Id,Employee_FirstName,Date,OtMins,ActOTMins,NormOT,HolOT,OffOT";
                case "permission":
                    return isCount ? "COUNT(DISTINCT Employee_Code_Id) AS EmployeeCount"
                                   : "TOP 200 Employee_Code_Id,Employee_FirstName,Date,PermissionHrs,PermissionHrsInMins,PermissionStatus";
                case "break":
                    return isCount ? "COUNT(DISTINCT Employee_Code_Id) AS EmployeeCount"
                                   : "TOP 200 Employee_Code_Id,Employee_FirstName,Date,LunchHrs,TotalBreakmin,BreakHrs";
                case "shift":
                    return "TOP 200 Employee_Code_Id,Employee_FirstName,Date,Shift_StartTime,Shift_EndTime,InTime,OutTime,Attendance";
                case "location":
                    return "TOP 200 Employee_Code_Id,Employee_FirstName,Date,InTime,OutTime,InLocation,OutLocation";
                // Each SUM counts matching rows, not distinct employees, so one employee present
                // on three days of the date range adds 3 to PresentCount. No GROUP BY is added, so
                // the result is a single row.
                case "summary":
                    // Dashboard / combined rollup mode.
                    return
                        "SUM(CASE WHEN Attendance='Present' THEN 1 ELSE 0 END) AS PresentCount,"
                      + "SUM(CASE WHEN Attendance='Absent' THEN 1 ELSE 0 END) AS AbsentCount,"
                      + "SUM(CASE WHEN LateInMins>0 AND Attendance='Present' THEN 1 ELSE 0 END) AS LateCount,"
                      + "SUM(CASE WHEN On_DutyEntry='Yes' THEN 1 ELSE 0 END) AS OnDutyCount,"
                      + "SUM(CASE WHEN LeaveStatus IN ('Approved','Pending','Forwarded') AND LeaveType IS NOT NULL AND LeaveType<>'' THEN 1 ELSE 0 END) AS LeaveCount,"
                      + "SUM(CASE WHEN OtMins>0 THEN 1 ELSE 0 END) AS OTCount,"
                      + "SUM(CASE WHEN EarlyOutMins>0 AND Attendance='Present' THEN 1 ELSE 0 END) AS EarlyOutCount,"
                      + "SUM(CASE WHEN PermissionHrsInMins>0 THEN 1 ELSE 0 END) AS PermissionCount";
                // Null or unrecognized query types land here, giving a general attendance listing
                // or a distinct-employee count.
                default:
                    return isCount ? "COUNT(DISTINCT Employee_Code_Id) AS EmployeeCount"
                                   : "TOP 200 Employee_Code_Id,Employee_FirstName,Date,Attendance,InTime,OutTime,HrsWork";
            }
        }

        /// <summary>
        /// Conditions are collected in a fixed order: the query-type filters first, then the name,
        /// code and shift filters. They are joined with AND, and an empty list yields "1=1".
        /// </summary>
        private static string GetWhereCondition(QueryIntent intent)
        {
            var wheres = new System.Collections.Generic.List<string>();

            switch ((intent.QueryType ?? "").ToLower())
            {
                case "late":
                    wheres.Add("LateInMins > 0");
                    wheres.Add("Attendance = 'Present'");
                    break;
                case "earlyout":
                    wheres.Add("EarlyOutMins > 0");
                    wheres.Add("Attendance = 'Present'");
                    break;
                case "absent":
                    wheres.Add("Attendance = 'Absent'");
                    break;
                case "present":
                    wheres.Add("Attendance = 'Present'");
                    break;
                // Leave rows need an Approved, Pending or Forwarded status and a non-empty
                // LeaveType. A requested LeaveType narrows this to one type, and its text goes
                // through EscapeSql before being quoted.
                case "leave":
                    wheres.Add("LeaveStatus IN ('Approved','Pending','Forwarded')");
                    wheres.Add("LeaveType IS NOT NULL");
                    wheres.Add("LeaveType <> ''");
                    if (!string.IsNullOrEmpty(intent.LeaveType))
                        wheres.Add("LeaveType = '" + EscapeSql(intent.LeaveType) + "'");
                    break;
                case "onduty":
                    wheres.Add("On_DutyEntry = 'Yes'");
                    if (!string.IsNullOrEmpty(intent.OdStatus))
                        wheres.Add("On_DutyStatus = '" + EscapeSql(intent.OdStatus) + "'");
                    break;
                case "overtime":
                    wheres.Add("OtMins > 0");
                    break;
                case "permission":
                    wheres.Add("PermissionHrsInMins > 0");
                    break;
                case "break":
                    wheres.Add("TotalBreakmin > 0");
                    break;
                case "shift":
                    // Shift query — return all records with shift details
                    wheres.Add("Shift_StartTime IS NOT NULL");
                    wheres.Add("Shift_StartTime <> ''");
                    break;
                case "location":
                    wheres.Add("InLocation IS NOT NULL");
                    wheres.Add("InLocation <> ''");
                    break;
                // Summary adds no type filter because its SUM columns classify each row
                // themselves.
                case "summary":
                    break;
            }

            // Employee filter
            if (!string.IsNullOrEmpty(intent.EmpName))
                wheres.Add("Employee_FirstName LIKE '%" + EscapeSql(intent.EmpName) + "%'");
            // The name is matched anywhere in Employee_FirstName through LIKE '%…%', while the
            // code must match exactly. When both are set, a row must satisfy both.
            if (!string.IsNullOrEmpty(intent.EmpCode))
                wheres.Add("Employee_Code_Id = '" + EscapeSql(intent.EmpCode) + "'");

            // Shift time filter
            // Normalize input to 2-digit hour "HH:MM" then match prefix.
            // e.g. "8:30" -> "08:30" -> LIKE '08:%' matches rows "08:30 AM", "08:30:00" etc.
            if (!string.IsNullOrEmpty(intent.ShiftTime))
            {
                // With "08:30" the three patterns accept "08:…", "08:30 …" and exactly "08:30".
                // The hour pattern alone already matches any start in that hour, such as "08:00".
                // A one-character input such as "9" stays unpadded and gives LIKE '9:%'.
                string s = intent.ShiftTime.Trim();
                // Ensure 2-digit hour: "8:30" -> "08:30"
                if (s.Length == 4 && s[1] == ':') s = "0" + s;
                // Use first 2 chars as hour prefix
                string hour = s.Length >= 2 ? s.Substring(0, 2) : s;
                wheres.Add("(Shift_StartTime LIKE '" + EscapeSql(hour) + ":%' OR Shift_StartTime LIKE '" + EscapeSql(s) + " %' OR Shift_StartTime LIKE '" + EscapeSql(s) + "')");
            }

            return wheres.Count > 0 ? string.Join(" AND ", wheres) : "1=1";
        }

        private static string GetDateCondition(QueryIntent intent)
        {
            // Despite its name, resultType here holds the lowercased DateType, not the intent's
            // ResultType.
            string resultType = (intent.DateType ?? "").ToLower();
            // Casting Date to DATE drops the time of day, so equality and BETWEEN compare whole
            // days.
            string dateBase = "CAST(Date AS DATE)";

            switch (resultType)
            {
                case "today":
                    return dateBase + "=CAST(GETDATE() AS DATE)";
                case "yesterday":
                    return dateBase + "=CAST(DATEADD(DAY,-1,GETDATE()) AS DATE)";
                // With SQL Server's default DATEFIRST of 7 (Sunday = 1), WEEKDAY is 4 on a
                // Wednesday the 17th. The range then runs from Sunday the 14th to today, and a
                // different DATEFIRST setting shifts the start day.
                case "this_week":
                    return dateBase + ">=CAST(DATEADD(DAY,-(DATEPART(WEEKDAY,GETDATE())-1),GETDATE()) AS DATE)" +
                           " AND " + dateBase + "<=CAST(GETDATE() AS DATE)";
                // On the same Wednesday the 17th, the bounds subtract 4+6=10 days and 4 days,
                // giving Sunday the 7th through Saturday the 13th.
                case "last_week":
                    return dateBase + ">=CAST(DATEADD(DAY,-(DATEPART(WEEKDAY,GETDATE())+6),GETDATE()) AS DATE)" +
                           " AND " + dateBase + "<=CAST(DATEADD(DAY,-(DATEPART(WEEKDAY,GETDATE())),GETDATE()) AS DATE)";
                case "this_month":
                    // Matching both YEAR and MONTH selects every date in the current calendar
                    // month.
                    return "YEAR(Date)=YEAR(GETDATE()) AND MONTH(Date)=MONTH(GETDATE())";

                case "last_month":
                    // Both parts use the same DATEADD. In January, YEAR therefore resolves to the
                    // previous year and MONTH to 12, selecting last December.
                    return "YEAR(Date)=YEAR(DATEADD(MONTH,-1,GETDATE())) AND MONTH(Date)=MONTH(DATEADD(MONTH,-1,GETDATE()))";
                case "this_year":
                    // Half-open range from 1 January this year up to, but not including, 1 January
                    // next year. It compares Date without the DATE cast, so times on 31 December
                    // still fall inside.
                    return "Date>=DATEFROMPARTS(YEAR(GETDATE()),1,1) AND Date<DATEFROMPARTS(YEAR(GETDATE())+1,1,1)";
                // The value is embedded as a quoted literal after EscapeSql, so its text must be
                // in a form SQL Server can convert to a DATE.
                case "specific_date":
                    if (!string.IsNullOrEmpty(intent.DateValue))
                        return dateBase + "='" + EscapeSql(intent.DateValue) + "'";
                    break;
                // BETWEEN includes both DateFrom and DateTo, so both end days are part of the
                // range.
                case "date_range":
                    if (!string.IsNullOrEmpty(intent.DateFrom) && !string.IsNullOrEmpty(intent.DateTo))
                        return dateBase + " BETWEEN '" + EscapeSql(intent.DateFrom) + "' AND '" + EscapeSql(intent.DateTo) + "'";
                    break;
                default:
                    return dateBase + "=CAST(GETDATE() AS DATE)";
            }
            // Reached only when specific_date lacks DateValue or date_range lacks an end. Like
            // unknown types it defaults to today, so this method never returns an empty condition.
            return dateBase + "=CAST(GETDATE() AS DATE)";
        }

        private static string GetOrderBy(string queryType, string resultType)
        {
            // Count and summary queries return aggregate rows, so no ORDER BY is added. Because
            // this check runs before the switch, "late" in count mode gets no ordering either.
            if ((resultType ?? "").ToLower() == "count" ||
                (queryType   ?? "").ToLower() == "summary") return "";
            switch ((queryType ?? "").ToLower())
            {
                case "late":       return "ORDER BY LateInMins DESC";
                case "earlyout":   return "ORDER BY EarlyOutMins DESC";
                case "overtime":   return "ORDER BY OtMins DESC";
                case "permission": return "ORDER BY PermissionHrsInMins DESC";
                // All other list types, including absent, present, leave, shift and unknown types,
                // sort alphabetically by first name.
                default:           return "ORDER BY Employee_FirstName ASC";
            }
        }
    }
}
