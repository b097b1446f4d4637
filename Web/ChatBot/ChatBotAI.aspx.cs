/*
 * Serves an attendance chat assistant as page web methods called from client script, with answers
 * returned as HTML strings. HandleChat resolves the session id and current user, then gives the
 * user the access policy already cached on the chat session or resolves a new one. HandleChatSync
 * tries fixed canned replies first, then classifies the message by regex into manual help or
 * attendance intents and dispatches it, recording both sides in the session history. Chat sessions
 * and contexts live in shared static dictionaries guarded by _sessionLock, while pending replies
 * sit in chatResponses under _responseLock and are taken once by GetChatResponse. The remaining
 * web methods report session contents, access scope, query cache state and outbound network
 * reachability for diagnosis.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Configuration;
using System.Web.Hosting;
using System.Web.Script.Serialization;
using System.Web.Script.Services;
using System.Web.Services;
using System.Web.SessionState;
using System.Web.UI;

[ScriptService]
public partial class ChatBot_ChatBotAI : System.Web.UI.Page, IRequiresSessionState
{
    protected void Page_Load(object sender, EventArgs e) { }

    [WebMethod(EnableSession = true)]
    [ScriptMethod(ResponseFormat = ResponseFormat.Json, UseHttpGet = false)]
    public static string HandleChat(string message)
    {
        try
        {
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            serializer.MaxJsonLength = 52428800;

            string sessionId = GetSessionId();
            // Runs on every call, including the opening greeting, before any user lookup.
            InitializePDFManual();
            // The opening marker is answered before the user context is read, so the client's
            // first call succeeds even when no user can be identified.
            if (message == "initial_greeting")
            {
                return "GREETING";
            }

            UserContext userContext = GetUserContextSync();
            if (userContext == null)
            {
                string errorResponse = GenerateEnhancedErrorResponse("Unable to identify user. Please log in again.");
                return errorResponse;
            }
            // A policy already stored on an existing session wins over a fresh resolution, so the
            // resolver runs again only when the session is missing or has no policy, for example
            // after ClearChatSession.
            lock (_sessionLock)
            {
                if (chatSessions.ContainsKey(sessionId) &&
                    chatSessions[sessionId].UserContext != null &&
                    chatSessions[sessionId].UserContext.AccessPolicy != null)
                {
                    userContext.AccessPolicy = chatSessions[sessionId].UserContext.AccessPolicy;
                }
                else
                {
                    userContext.AccessPolicy = ChatbotAccessResolver.Resolve(userContext);
                }
            }

            return HandleChatSync(message, sessionId, userContext);
        }
        catch (Exception ex)
        {
            // Failures become a formatted error string rather than an exception, so the client
            // always receives displayable content.
            return GenerateEnhancedErrorResponse("Unexpected error: " + ex.Message);
        }
    }

    [WebMethod(EnableSession = true)]
    public static string GetChatResponse()
    {
        string sessionId = GetSessionId();

        // Take-once semantics: a reply is removed as it is read, so a second poll for the same
        // session gets the empty string.
        lock (_responseLock)
        {
            if (chatResponses.ContainsKey(sessionId))
            {
                string response = chatResponses[sessionId];
                chatResponses.Remove(sessionId);
                return response;
            }
        }

        return "";
    }

    [WebMethod(EnableSession = true)]
    public static string ClearChatSession()
    {
        string sessionId = GetSessionId();
        // An empty id skips all removals, but the method still reports CLEARED.
        if (!string.IsNullOrEmpty(sessionId))
        {
            // The two locks are taken one after the other and never nested, so this method imposes
            // no ordering between them.
            lock (_sessionLock)
            {
                chatSessions.Remove(sessionId);
                sessionContexts.Remove(sessionId);
            }

            lock (_responseLock)
            {
                chatResponses.Remove(sessionId);
            }
        }
        return "CLEARED";
    }

    [WebMethod(EnableSession = true)]
    public static string DebugSession()
    {
        if (HttpContext.Current == null || HttpContext.Current.Session == null)
            return "NO HTTPCONTEXT";

        StringBuilder sb = new StringBuilder();
        sb.Append("SessionID=" + HttpContext.Current.Session.SessionID + " | ");
        sb.Append("KeyCount=" + HttpContext.Current.Session.Count + " | ");

        // Lists every session key with its value, in the order the session enumerates them.
        foreach (string key in HttpContext.Current.Session)
            sb.Append(key + "=[" + HttpContext.Current.Session[key] + "] ");

        return sb.ToString();
    }

    [WebMethod(EnableSession = true)]
    public static string DebugAccessPolicy()
    {
        try
        {
            UserContext uc = GetUserContextSync();
            if (uc == null) return "UserContext null.";
            // Resolves afresh instead of reading the policy cached on the chat session, so the
            // output reflects what the resolver returns now rather than what an ongoing chat is
            // using.
            ChatbotAccessPolicy policy = ChatbotAccessResolver.Resolve(uc);
            return string.Format("UserId={0} | EmpCode={1} | Scope={2} | IsSuperAdmin={3} | SqlFragment=[{4}]",
                uc.UserId, uc.Employee_Code_Id, policy.Scope, policy.IsSuperAdmin, policy.SqlWhereFragment);
        }
        catch (Exception ex) { return "Error: " + ex.Message; }
    }
    [WebMethod(EnableSession = true)]
    public static string ViewQueryCache()
    {
        try
        {
            return QueryCache.GetStats(GetConnectionString());
        }
        catch (Exception ex) { return "Error: " + ex.Message; }
    }

    [WebMethod(EnableSession = true)]
    public static string TestNormalize(string question)
    {
        try
        {
            // Shows each stage of a lookup: the question is normalized, the normalized text is
            // turned into a key, and that key is looked up in the cache.
            string normalized = QueryCache.Normalize(question);
            string hash = QueryCache.GenerateKey(normalized);
            QueryCache.CachedQuery cached = QueryCache.TryGet(hash, GetConnectionString());
            return string.Format(
                "Original  : {0}\nNormalized: {1}\nCacheKey  : {2}\nCache Hit : {3}",
                question, normalized, hash, cached != null ? "YES" : "NO");
        }
        catch (Exception ex) { return "Error: " + ex.Message; }
    }


    
    [WebMethod(EnableSession = true)]
    public static string TestOutboundConnection()
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();

        try
        {
            
            // A host with no resolved addresses makes AddressList[0] throw, which is reported as
            // DNS FAIL; any DNS failure returns early so the TCP probe is not attempted.
            System.Net.IPHostEntry host = System.Net.Dns.GetHostEntry("api.openai.com");
            sb.AppendLine("DNS OK: " + host.AddressList[0]);
        }
        catch (Exception ex)
        {
            sb.AppendLine("DNS FAIL: " + ex.Message);
            return sb.ToString();
        }

        try
        {
           
            using (System.Net.Sockets.TcpClient tcp = new System.Net.Sockets.TcpClient())
            {
                // The asynchronous connect is bounded by a 10-second wait; on timeout the result
                // is BLOCKED, and disposing the client abandons the pending attempt.
                System.IAsyncResult result = tcp.BeginConnect("api.openai.com", 443, null, null);
                bool success = result.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(10));
                if (success && tcp.Connected)
                {
                    sb.AppendLine("TCP 443: REACHABLE");
                    // EndConnect is called only on success, completing the asynchronous operation
                    // started above.
                    tcp.EndConnect(result);
                }
                else
                {
                    sb.AppendLine("TCP 443: BLOCKED");
                }
            }
        }
        catch (Exception ex)
        {
            sb.AppendLine("TCP FAIL: " + ex.Message);
        }

        return sb.ToString();
    }


    #region Chat Logic

    private static string HandleChatSync(string message, string sessionId, UserContext userContext)
    {
        // Whitespace-only input is refused before any session is created or touched.
        if (string.IsNullOrWhiteSpace(message))
            return GenerateEnhancedErrorResponse("Please type a question.");

        try
        {
            // Canned replies return before the session is fetched, so they are never added to the
            // chat history.
            string instantResponse = TryInstantResponse(message, userContext);
            if (instantResponse != null)
                return instantResponse;

            ChatSession session = GetOrCreateChatSession(sessionId, userContext);

            ChatMessage userMsg = new ChatMessage();
            userMsg.Type = "user";
            userMsg.Content = message;
            // The user's message is recorded before classification; if a later step throws, the
            // history keeps this message with no matching bot reply.
            session.Messages.Add(userMsg);

            QueryIntent intent = AnalyzeSimplifiedQueryIntent(message, session);
            session.CurrentTopic = intent.QueryCategory;

            // Only IsManualQuery selects the manual handler, so general_query and advanced_query
            // both go to the attendance handler along with attendance_query.
            string response = intent.IsManualQuery
                ? HandleManualQuerySync(message, userContext, session)
                : HandleAttendanceQuerySync(message, userContext, intent, session);

            ChatMessage botMsg = new ChatMessage();
            botMsg.Type = "bot";
            botMsg.Content = response;
            botMsg.Intent = intent.IntentType;
            session.Messages.Add(botMsg);
            session.LastActivity = DateTime.Now;

            return response;
        }
        catch (Exception ex)
        {
            return GenerateEnhancedErrorResponse("Error: " + ex.Message);
        }
    }

    private static string TryInstantResponse(string message, UserContext userContext)
    {
        // The checks below run in order and the first match wins; each pattern is written against
        // this lower-cased, trimmed text.
        string lower = message.ToLower().Trim();

        // Anchored at the start, so "hello there" matches but "say hello" does not.
        if (Regex.IsMatch(lower, @"^(hi|hello|hey|good\s*(morning|afternoon|evening))\b"))
            return FormatSimplifiedTextResponse(
                "Hello <strong>" + userContext.FirstName + "</strong>! I am TIA, your TimeCheck assistant.<br>" +
                "Here are some things you can ask me:<br>" +
                "<b>&#8226; Who are all late today?</b><br>" +
                "<b>&#8226; How many were absent on 4th Jan 2025?</b><br>" +
                "<b>&#8226; List employees on leave this month</b><br>" +
                "<b>&#8226; Who worked overtime yesterday?</b><br>" +
                "<b>&#8226; Who continuously absent in Jan 2025?</b><br>" +
                "<b>&#8226; Top 10 most late employees this month</b>");

        if (Regex.IsMatch(lower, @"\b(what can you|capabilities|features)\b"))
            return FormatSimplifiedTextResponse(
                "<strong>TIA can answer questions about:</strong><br>" +
                "&#10003; Attendance &#8212; present, absent, late, early out<br>" +
                "&#10003; Leave &#8212; approved, pending, by type<br>" +
                "&#10003; Overtime &#8212; OT hours worked<br>" +
                "&#10003; On-duty &#8212; OD entries and status<br>" +
                "&#10003; Permission &#8212; permission hours<br>" +
                "&#10003; Shift &#8212; shift timings filter<br>" +
                "&#10003; Location &#8212; check-in/out location<br>" +
                "&#10003; Advanced &#8212; consecutive absent, top N, dept-wise, trends<br><br>" +
                "Just ask in plain English with a date!");

        // Without a policy on the context the reply falls back to a fixed individual-scope label.
        if (Regex.IsMatch(lower, @"\b(my access|what access|scope|who can i see)\b"))
        {
            string scopeNote = userContext.AccessPolicy != null
                ? BuildAccessScopeNote(userContext.AccessPolicy)
                : "Individual scope";
            return FormatSimplifiedTextResponse("Your access: <strong>" + scopeNote + "</strong>");
        }

        // Anchored at both ends, so only short phrases such as "today's summary", "todays report",
        // "today status" or "summary today" match, and nothing may follow them.
        if (Regex.IsMatch(lower, @"^(today'?s?\s*(summary|report|status)|summary\s*today)$"))
            return GetTodaySummaryDirect(userContext);

        return null;
    }

    private static string GetTodaySummaryDirect(UserContext userContext)
    {
        try
        {
            string accessFilter = GetAccessFilter(userContext);
            // One aggregate row counts today's records by category: late and early-out are counted
            // only for Present rows, and leave needs one of three statuses plus a non-empty leave
            // type. The access fragment is placed directly after the date condition, so it has to
            // be empty or begin with a connector such as AND to keep the SQL valid.
            string sql = string.Format(@"SELECT
                    SUM(CASE WHEN Attendance='Present' THEN 1 ELSE 0 END) AS PresentCount,
                    SUM(CASE WHEN Attendance='Absent'  THEN 1 ELSE 0 END) AS AbsentCount,
                    SUM(CASE WHEN LateInMins>0 AND Attendance='Present' THEN 1 ELSE 0 END) AS LateCount,
                    SUM(CASE WHEN On_DutyEntry='Yes'   THEN 1 ELSE 0 END) AS OnDutyCount,
                    SUM(CASE WHEN LeaveStatus IN ('Approved','Pending','Forwarded')
                        AND LeaveType IS NOT NULL AND LeaveType<>'' THEN 1 ELSE 0 END) AS LeaveCount,
                    SUM(CASE WHEN OtMins>0              THEN 1 ELSE 0 END) AS OTCount,
                    SUM(CASE WHEN EarlyOutMins>0 AND Attendance='Present' THEN 1 ELSE 0 END) AS EarlyOutCount,
                    SUM(CASE WHEN PermissionHrsInMins>0 THEN 1 ELSE 0 END) AS PermissionCount
                FROM VW_FetchDataFromProcessedData_Bot
                WHERE CAST(Date AS DATE)=CAST(GETDATE() AS DATE) {0}", accessFilter);

            List<Dictionary<string, object>> rows = ExecuteEnhancedQuery(sql);
            // An aggregate without GROUP BY still yields one row when nothing matches today; its
            // SUMs come back null and GetInt shows them as 0.
            if (rows.Count == 0) return FormatSimplifiedTextResponse("No attendance data for today.");
            Dictionary<string, object> r = rows[0];
            string today = DateTime.Now.ToString("dd-MMM-yyyy", CultureInfo.InvariantCulture);
            // Placeholders follow the card order, so LeaveCount fills {4} and OnDutyCount fills
            // {5} even though they are computed the other way round in the SQL.
            return string.Format(@"<div class='tia-response'>
<div style='font-weight:600;font-size:14px;margin-bottom:12px;color:#0f172a;'>
    Today&#39;s Summary &#8212; {0}</div>
<div style='display:flex;flex-wrap:wrap;gap:10px;'>
  <div class='count-card trend-up'  style='min-width:90px;text-align:center;padding:12px 16px;border-radius:10px;'>
    <div class='count-value'>{1}</div><div class='count-sublabel'>Present</div></div>
  <div class='count-card trend-low' style='min-width:90px;text-align:center;padding:12px 16px;border-radius:10px;'>
    <div class='count-value'>{2}</div><div class='count-sublabel'>Absent</div></div>
  <div class='count-card trend-mid' style='min-width:90px;text-align:center;padding:12px 16px;border-radius:10px;'>
    <div class='count-value'>{3}</div><div class='count-sublabel'>Late</div></div>
  <div class='count-card trend-mid' style='min-width:90px;text-align:center;padding:12px 16px;border-radius:10px;'>
    <div class='count-value'>{4}</div><div class='count-sublabel'>On Leave</div></div>
  <div class='count-card trend-up'  style='min-width:90px;text-align:center;padding:12px 16px;border-radius:10px;'>
    <div class='count-value'>{5}</div><div class='count-sublabel'>On Duty</div></div>
  <div class='count-card trend-up'  style='min-width:90px;text-align:center;padding:12px 16px;border-radius:10px;'>
    <div class='count-value'>{6}</div><div class='count-sublabel'>Overtime</div></div>
  <div class='count-card trend-low' style='min-width:90px;text-align:center;padding:12px 16px;border-radius:10px;'>
    <div class='count-value'>{7}</div><div class='count-sublabel'>Early Out</div></div>
  <div class='count-card trend-mid' style='min-width:90px;text-align:center;padding:12px 16px;border-radius:10px;'>
    <div class='count-value'>{8}</div><div class='count-sublabel'>Permission</div></div>
</div></div>",
                today, GetInt(r, "PresentCount"), GetInt(r, "AbsentCount"), GetInt(r, "LateCount"), GetInt(r, "LeaveCount"),
                GetInt(r, "OnDutyCount"), GetInt(r, "OTCount"), GetInt(r, "EarlyOutCount"), GetInt(r, "PermissionCount"));
        }
        catch (Exception ex) { return GenerateEnhancedErrorResponse("Could not load today&#39;s summary: " + ex.Message); }
    }

    private static int GetInt(Dictionary<string, object> row, string key)
    {
        int v;
        // Parses the value's text form: 12 or "12" give 12, while a missing key, null, DBNull
        // (whose text is empty) or "12.5" all give 0.
        return (row.ContainsKey(key) && row[key] != null && int.TryParse(row[key].ToString(), out v)) ? v : 0;
    }

    private static string GetAccessFilter(UserContext userContext)
    {
        // With no context or no policy, no extra condition is added to queries.
        if (userContext == null || userContext.AccessPolicy == null) return "";
        return userContext.AccessPolicy.SqlWhereFragment ?? "";
    }
   


    private static ChatSession GetOrCreateChatSession(string sessionId, UserContext userContext)
    {
        lock (_sessionLock)
        {
            if (!chatSessions.ContainsKey(sessionId))
            {
                // A new session keeps the context object it was created with; later calls do not
                // replace it.
                ChatSession session = new ChatSession();
                session.SessionId = sessionId;
                session.UserContext = userContext;
                chatSessions[sessionId] = session;
            }
            else
            {
                ChatSession existingSession = chatSessions[sessionId];
                // For an existing session only a missing policy is back-filled from the incoming
                // context; all other stored context fields stay as first recorded.
                if (existingSession.UserContext != null &&
                    existingSession.UserContext.AccessPolicy == null &&
                    userContext.AccessPolicy != null)
                {
                    existingSession.UserContext.AccessPolicy = userContext.AccessPolicy;
                }
            }
            // Activity time is refreshed on both the create and the reuse path.
            chatSessions[sessionId].LastActivity = DateTime.Now;
            return chatSessions[sessionId];
        }
    }

    private static QueryIntent AnalyzeSimplifiedQueryIntent(string query, ChatSession session)
    {
        QueryIntent intent = new QueryIntent();
        // Every return path below overwrites these defaults, so 0.8 is never the confidence that
        // is returned.
        intent.Confidence = 0.8;
        intent.IsManualQuery = false;

        string lowerQuery = query.ToLower().Trim();

        
        // Help patterns are checked first, so "what is the absent count" becomes manual help even
        // though it names an attendance term; "how many" does not match the how-pattern because
        // "many" is not among its allowed words.
        string[] helpPatterns = new string[] {
            @"\b(help|manual|guide|documentation|instruction|tutorial|how-to)\b",
            @"\bhow\s+(to|do|can|does|i)\b",
            @"\b(what\s+is|explain|describe|define|show\s+me\s+how)\b"
        };

        foreach (string pattern in helpPatterns)
        {
            if (Regex.IsMatch(lowerQuery, pattern, RegexOptions.IgnoreCase))
            {
                intent.IsManualQuery = true;
                intent.IntentType = "manual_help";
                intent.QueryCategory = "system_help";
                intent.Confidence = 0.95;
                return intent;
            }
        }


        // Checked before the plain keyword test. Example: "top 10 most late employees" matches
        // "top" followed by the number 10 and yields advanced_query at 0.92. Word boundaries are
        // strict, so "overtime" does not satisfy \bover\b and "continuously" does not satisfy
        // \bcontinuous\b.
        bool isAdvanced = Regex.IsMatch(lowerQuery,
            @"\b(continuous|consecutiv|streak|row|running|back.to.back)\b" +
            @"|\b(never absent|perfect attendance|not absent|zero absence|100.?percent)\b" +
            @"|\b(more than|greater than|over|above|atleast|at least)\b.{0,20}\b\d+\b.{0,15}\b(day|time|occasion)\b" +
            @"|\b(top|highest|most|maximum)\b.{0,20}\b\d+\b" +
            @"|\b(employee.?wise|dept.?wise|department.?wise|shift.?wise|per employee|each employee)\b" +
            @"|\b(trend|compare|comparison|vs|versus)\b.{0,30}\b(overtime|ot|late|absent)\b" +
            @"|\b(every day|all day|each day|always)\b.{0,20}\b(late|early.?out|earlyout)\b" +
            @"|\b(first.?check.?in|last.?check.?out|earliest.?arriv|latest.?depart)\b" +
            @"|\b(absent more than|late more than|absent over|late over)\b");

        if (isAdvanced)
        {
            intent.IntentType = "advanced_query";
            intent.QueryCategory = "attendance";
            intent.Confidence = 0.92;
            return intent;
        }



        // Example: "how many were absent on 4th Jan 2025" misses both earlier checks and matches
        // "absent" here, giving attendance_query at 0.9; "who worked overtime yesterday" matches
        // here on "overtime".
        if (Regex.IsMatch(lowerQuery,
            @"\b(present|absent|leave|late|overtime|on.?duty|permission|early.?out|break|shift|location)\b"))
        {
            intent.IntentType = "attendance_query";
            intent.QueryCategory = "attendance";
            intent.Confidence = 0.9;
            return intent;
        }

        // Fallback for anything naming no known attendance term, with the lowest confidence of all
        // the paths.
        intent.IntentType = "general_query";
        intent.QueryCategory = "general";
        intent.Confidence = 0.6;

        return intent;
    }
    #endregion
}
