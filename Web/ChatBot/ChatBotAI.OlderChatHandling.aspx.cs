/*
 * Runs a chat endpoint for a web page that answers in the background. HandleChat stores a
 * placeholder reply for the caller's session, starts HandleChatInternal on a separate task and
 * returns a marker at once. The client then polls GetChatResponse, which reads the same
 * per-session response map until the background task overwrites the placeholder.
 * HandleChatInternal checks that the user is authenticated, fetches or creates a ChatSession and
 * classifies the message. For messages in the attendance_data category, it asks the AI to write
 * SQL, checks and rewrites that SQL, runs it inside a rolled-back transaction and asks the AI
 * again to phrase the rows. All other messages get a general AI reply with PDF context.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Configuration;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.Script.Serialization;
using System.Web.Security;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Globalization;
using System.Web.Script.Services;
using iTextSharp.text.pdf;
using iTextSharp.text.pdf.parser;
using Cryptographys;

[ScriptService]
public partial class ChatBot_ChatBotAI : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// This page method never waits for the answer. It returns either the literal GREETING for the
    /// special initial_greeting message or the __processing__ marker, which tells the client to
    /// start polling GetChatResponse.
    /// </summary>
    [WebMethod(EnableSession = true)]
    public static string HandleChat(string message)
    {
        var sessionId = GetSessionId();

        // Initialize PDF search
        InitializePDFManual();

        // The greeting check comes after InitializePDFManual, so even the greeting message runs
        // the PDF initialisation.
        if (message == "initial_greeting")
        {
            return "GREETING";
        }

        // Store message and return processing indicator
        chatResponses[sessionId] = "🔍 Analyzing your request...";

        // Process in background/ fire and forget the async task
        var requestContext = HttpContext.Current;
        // Task.Run executes the lambda on a thread-pool thread that has no request context. The
        // captured context is assigned first so that HandleChatInternal and GetUserContextSafe can
        // read session data. The task is not awaited, and its result replaces the placeholder
        // under the same session id.
        Task.Run(async () => {
            HttpContext.Current = requestContext;
            string finalResponse = await HandleChatInternal(message, sessionId);
            chatResponses[sessionId] = finalResponse;
        });

        return "__processing__";
    }

    /// <summary>
    /// This polling endpoint returns a waiting text until an entry exists for the session, and
    /// after that whatever is stored. That is first the analyzing placeholder set by HandleChat,
    /// then the final answer. Entries are never removed here, so repeated polls keep returning the
    /// last answer until the next HandleChat call overwrites it.
    /// </summary>
    [WebMethod(EnableSession = true)]
    public static string GetChatResponse()
    {
        var sessionId = GetSessionId();

        if (!chatResponses.ContainsKey(sessionId))
        {
            return "⏳ Processing...";
        }
        return chatResponses[sessionId];
    }

    /// <summary>
    /// Every exception is turned into a reply string, so the background task in HandleChat always
    /// has some text to store for the session.
    /// </summary>
    [WebMethod(EnableSession = true)]
    private static async Task<string> HandleChatInternal(string message, string sessionId)
    {
        try
        {
            // Get user context from the session (this is where the user ID is available)
            HttpContext context = HttpContext.Current;
            // The context comes from HttpContext.Current, which works on this background thread
            // only because HandleChat reassigned it inside the task.
            UserContext userContext = GetUserContextSafe(context);

            // Validate user authentication
            if (!userContext.IsAuthenticated)
            {
                return "I can only assist authenticated users. Please log in first.";
            }

            // Get or create chat session
            var session = GetOrCreateChatSession(sessionId, userContext);

            // Analyze intent with user context
            var intent = AnalyzeSimplifiedQueryIntent(message, session);

            // For attendance queries, use simplified but effective approach
            if (intent.QueryCategory == "attendance_data")
            {
                // Attendance questions go through the SQL generation path; every other category
                // falls through to the general AI reply.
                return await HandleSimplifiedAttendanceQuery(message, userContext, intent, session);
            }

            // For other queries, use general AI response
            return await GetGroq_AI_ResponseWithPDFContext(message, context, intent, userContext, session).ConfigureAwait(false);
        }
        catch (Exception ex)
        {
            return $"I encountered an error: {ex.Message}";
        }
    }

    /// <summary>
    /// An existing ChatSession is reused as is, so its UserContext stays the one captured on the
    /// session's first message. Only LastActivity is refreshed on each call.
    /// </summary>
    private static ChatSession GetOrCreateChatSession(string sessionId, UserContext userContext)
    {
        if (!chatSessions.ContainsKey(sessionId))
        {
            chatSessions[sessionId] = new ChatSession
            {
                SessionId = sessionId,
                UserContext = userContext
            };
        }

        chatSessions[sessionId].LastActivity = DateTime.Now;
        return chatSessions[sessionId];
    }

    /// <summary>
    /// Answers from the PDF manual first. A hit is prefixed with a contextual greeting, its page is
    /// remembered in the session and the exchange is appended to ConversationHistory. Otherwise the
    /// question goes to the AI with PDF context and a null intent.
    /// </summary>
    private static async Task<string> HandleEnhancedManualQuery(string question, UserContext userContext, ChatSession session)
    {
        try
        {
            // Use the enhanced search with pagination support
            var searchResult = ExactPDFSearch(question);

            // ExactPDFSearch returns a nullable tuple, so both a null result and a hit with empty
            // content fall through to the AI path.
            if (searchResult.HasValue && !string.IsNullOrEmpty(searchResult.Value.content))
            {
                // Enhance response with user context
                string userContextInfo = GetContextualGreeting(userContext);
                string enhancedResponse = userContextInfo + searchResult.Value.content;

                // Update session
                session.LastPageReferenced = searchResult.Value.pageNumber;
                session.ConversationHistory.Add(new
                {
                    Question = question,
                    Answer = enhancedResponse,
                    PageNumber = searchResult.Value.pageNumber,
                    ContentType = searchResult.Value.contentType,
                    Timestamp = DateTime.Now
                });

                return enhancedResponse;
            }

            // Fallback to AI with PDF context
            return await GetGroq_AI_ResponseWithPDFContext(question, HttpContext.Current, null, userContext, session).ConfigureAwait(false);
        }
        catch (Exception ex)
        {
            return $"Error accessing manual: {ex.Message}";
        }
    }

    /// <summary>
    /// Makes two AI calls. The first turns the question and the schema text from
    /// GetAttendanceDBInfo into a JSON object holding SQL. The second turns the query rows into
    /// readable text, so raw SQL is not meant to reach the user.
    /// </summary>
    private static async Task<string> HandleSimplifiedAttendanceQuery(string message, UserContext userContext, QueryIntent intent, ChatSession session)
    {
        try
        {
            // Step 1: Get database structure information
            string dbSchemaInfo = GetAttendanceDBInfo();

            // Step 2: Build intelligent prompt with user context and attendance schema
            string intelligentPrompt = $@"You are an advanced AI assistant for TimeMenderV4 attendance system. You help users with attendance data queries. User Or Organizational level Hierarchy and Data Restrictions Defined below.

USER CONTEXT:
- User ID: {userContext.UserId}
- User Name: {userContext.UserName}
- Profile Number: {userContext.ProfileNumber}

BELOW ARE THE Sytem Features
Employee Attendance

View, Update, Forward, Reject, Approve, and Delete attendance records

Filter attendance by Regularized and Non-Regularized status

Employee Portled Punch

Approve, Update, or Reject employee mobile punch requests

Transaction Log Updating

Approve, Update, or Reject transaction log entries

Leave Applied Data

Forward and Approve/Reject leave requests

Late Sitting Management

Forward and approve late sitting requests

Night Out Management

Forward and approve night out entries

On Duty Management

Forward and approve on duty entries

Permission Management

Forward and approve permission requests

Overtime Management

Forward and approve overtime entries

Weekly Off Management

Forward and approve compensatory off entries

Punch Management

Forward and approve/reject punch entries

Employee Search

Search employees for specific dates and retrieve detailed information

My Approval

Perform approval actions: Forward, Edit, Delete, etc.

Check and manage online activities for employees and view out-of-time-range floor punches

User Rights Management

When user get Mapped the SP ,there is the Assigned Rights to that User For Dealing With the Employees.

AVAILABLE DATABASE SCHEMA:
{dbSchemaInfo}

INTELLIGENCE REQUIRED:
1. UNDERSTAND the question intent (count, latest, total, specific employee, date range, etc.)
2. IDENTIFY relevant tables based on the question
3. GENERATE appropriate SQL for MS SQL Server
4. Pls genarate the SQL as such in the format as SQLQuery:  [Your SQL Here] and I will run that query in MS SQL using dotNET backend
5. MAKE SURE QUERIES are properly formatted and designed to be compatible with MS SQL databases..
6. DONT USE YEAR(GETDATE()) + 1 USE ""YEAR(GETDATE()) + 1""
7. FIX DATEFROMPARTS(YEAR(GETDATE()..)) ERRORS
8. If user asks Absence, Present PLS CONSIDER ""NoPunch"" only  while Querying dont  use DayStatus as (Filed) and Calculated as There are many no of Filed records values are there  and Don't provide thing like it need no punches only (only) Query For that only
9. For User's Org Level Related Queries Use Organiational Hierarchy ""hrm_sequence"" instead of ""OrganisationalStructureSequence""

10. When user asks for ""Absent on a Date"" or ""Who is Absent"", I need to return list of employee codes with his name basically (concatenated)  using EF as (FirstName MiddleName  LastName) as Name ""AND""  SELECT DEH.EmployeeId, EF.FirstName ,EF.LastName
    FROM DailyEmployeeSummaryTable DEH LEFT JOIN EmployeeMasterTable EMT (NOLOCK) ON EMT.EmployeeId = DEH.EmployeeId LEFT JOIN EmployeeFormTable EF (NOLOCK) ON EF.EmployeeCodeId = EMT.EmployeeId WHERE DEH.Date =  'YYYY-MM-DD'and DeH.DayStatus = 'NoPunch'
11. If User Asks about the System Features pls Consider above System Feature pls dont forget that
12. From DepartmentTable and SectionTable  both if SECTION not prsent then on basis of DEPARTMENT Only 

13. Pls Analyse the DayStatus is like the Values below:
Present
WeeklyOff
Absent
Holiday
NoPunch
Onduty
Leave
InComplete
UnKnown
NDPresent

14. Count Number of Day NoPunch then DayStatus as ""NoPunch"".
Count Number of Day Filled then DayStatus as TimeFile.
Count Number of Employee Present then DayStatus as ""Present or Regularised"".


QUESTION: {message}

YOU MUST RETURN A VALID JSON OBJECT WITH THIS EXACT STRUCTURE:

{{
  ""sqlQuery"": ""YOUR_SQL_HERE"",
  ""explanation"": ""Brief explanation of what the query does""
}}

YOUR RESPONSE MUST CONTAIN ONLY CELAN SIMPLE ESCAPED STRING FORMAT :
{{
""sqlQuery"": ""YOUR_SQL_HERE"",
""explanation"": ""Brief explanation of what the query does""
}}
";

            // Step 3: Call AI to process the question
            var aiResponse = await CallGroq_API(intelligentPrompt).ConfigureAwait(false);

            // Step 4: Check if AI wants to execute a SQL query
            var cleanResponse = aiResponse.Replace("```json", "").Replace("```", "").Replace("<br>", "").Trim();

            // Step 5: Parse the JSON response
            try
            {
                // The first AI reply must parse as a JSON object. Code fences and <br> were
                // stripped just above so the deserializer accepts it, and any parse failure lands
                // in the inner catch, which shows the cleaned reply together with the error.
                var jss = new System.Web.Script.Serialization.JavaScriptSerializer();
                var responseData = jss.Deserialize<Dictionary<string, object>>(cleanResponse);

                if (responseData == null) return "🤖 <strong>SQLQuery:</strong> No valid SQL generated";

                // A missing sqlQuery key leaves the value null, which routes to the else branch:
                // it shows naturalResponse and explanation and runs nothing.
                string sqlQuery = responseData.ContainsKey("sqlQuery") ? responseData["sqlQuery"].ToString() : null;
                string explanation = responseData.ContainsKey("explanation") ? responseData["explanation"].ToString() : "";
                string naturalResponse = responseData.ContainsKey("naturalResponse") ? responseData["naturalResponse"].ToString() : "";

                // Step 6: If AI wants to execute SQL, FIX errors first, then execute
                if (!string.IsNullOrEmpty(sqlQuery))
                {
                    // The rewrites run in a fixed order. OptimizeQueryBeforeExecution adds TOP
                    // 1000 and turns YEAR(Date) filters into ranges. FixCommonSqlErrors repairs
                    // DATEFROMPARTS and spacing. The regex below spaces operators that sit between
                    // word characters, so Id=5 becomes Id = 5, while Status='x' is left as it is.
                    // FixSqlQuery then handles the remaining DATEFROMPARTS forms.
                    sqlQuery = OptimizeQueryBeforeExecution(sqlQuery);
                    sqlQuery = FixCommonSqlErrors(sqlQuery);

                    // Also ensure proper spacing around comparison operators
                    sqlQuery = Regex.Replace(sqlQuery, @"(\w)([<>=])(\w)", "$1 $2 $3");

                    // FIRST: Fix SQL errors before executing
                    var fixedSql = FixSqlQuery(sqlQuery);

                    // Execute the FIXED SQL - capture errors without returning raw SQL
                    List<Dictionary<string, object>> queryResults = null;
                    try
                    {
                        // ExecuteEnhancedQuery throws for non-read queries, timeouts and database
                        // errors. All of them become the same generic reply, so neither SQL nor
                        // database messages reach the user.
                        queryResults = ExecuteEnhancedQuery(fixedSql);
                    }
                    catch (Exception ex)
                    {
                        return "As An AI Assistant can make some mistakes please ask your queries carefully.";
                    }

                    // Step 7: Send results back to AI for natural presentation
                    var resultsJson = jss.Serialize(new
                    {
                        explanation = explanation,
                        naturalResponse = naturalResponse,
                        resultCount = queryResults.Count,
                        results = queryResults,
                        userContext = new
                        {
                            userName = userContext.UserName,
                            userId = userContext.UserId,
                            profileNumber = userContext.ProfileNumber
                        }
                    });

                    // Create final prompt NO RAW SQL and MAKE IT MARKDOWN
                    var finalPrompt = $@"Based on the user's question and the query results, present this information naturally. 

USER QUESTION: {message}

QUERY RESULTS: {resultsJson}

INSTRUCTIONS:
- Present the information in a natural, conversational way
- Be concise but informative, If its a unique data like List of Employee codes and Name then just give the content in clean bullet point with em tag for Bold the fonts excluding ""*""
- If there are no results, say we don't have that information, No need to provide any other insights
- Focus on directly answering the user's question
- Do NOT show SQL query or technical details
- The user is {userContext.UserName} (ID: {userContext.UserId})

Present the results ONLY clean plain and well formatted em tag for bold of fonts NO SQLs NO ### or ** FOR BOLD OUTPUT For PLAIN FONTS USE 'em' TAG for BOLD.:";

                    // Return the natural response
                    var finalResponse = await CallGroq_API(finalPrompt).ConfigureAwait(false);
                    // Strips SQL labels, two fixed comment phrases and '## ' heading markers from
                    // the second AI reply. The replacements run in order, each on the output of
                    // the one before.
                    var reply = (finalResponse).Replace("SQLQuery", "").Replace("SQL:", "").Replace("SQLQuery:", "").Replace("SQL Query:", "").Replace("Executable SQL Query:", "")
                    .Replace("-- Query should return a single row/column with the employee code",
                     "")
                    .Replace("Executable SQL Query:", "")
                    .Replace("Executable SQL Query:", "")
                    .Replace("Explanation:",  "")
                    .Replace("Executable SQL Query:", "")
                    .Replace("-- Query should return a single row/column with the employee code followed by their full name", "")
                    .Replace("Explanation:", "<br>")
                    .Replace("Executable SQL Query:", "")
                    .Replace("Executable SQL Query:", "")
                    .Replace("## ", "")
                    
                    ;


                    return $"🤖 {reply}";
                }
                else
                {
                    // Without SQL the reply is built only from the first AI answer's
                    // naturalResponse and explanation fields.
                    return $"🤖 {naturalResponse}<br><br><strong>Analysis:</strong> {explanation}";
                }
            }
            catch (Exception ex)
            {
                return $"🤖 {cleanResponse}<br><br><strong>Error:</strong> {ex.Message}";
            }
        }
        catch (Exception ex)
        {
            // The outer catch covers failures before parsing, such as the schema lookup or the
            // first AI call.
            return $"❌ Error in attendance system: {ex.Message}";
        }
    }

    /// <summary>
    /// Classifies the message in a fixed priority. System-feature phrases are checked first, then
    /// the manual patterns in array order, and the first match returns. Anything else becomes
    /// general_query with confidence 0.6. For example, 'how do i apply leave' matches
    /// \bhow\s+(to|do|can|does|i)\b and becomes manual_help with confidence 0.95.
    /// </summary>
    private static QueryIntent AnalyzeSimplifiedQueryIntent(string query, ChatSession session)
    {
        var intent = new QueryIntent { Confidence = 0.8, IsManualQuery = false };
        // The query is lowercased and trimmed before any check, so the substring tests match
        // regardless of the user's casing.
        query = query.ToLower().Trim();

        if (query.Contains("system features") || query.Contains("what are the system") || query.Contains("system capabilities"))
        {
            intent.IntentType = "system_features";
            intent.QueryCategory = "system_info";
            intent.IsManualQuery = false;
            intent.Confidence = 0.95;
            return intent;
        }

        // Establish strict boundaries for Manual queries
        string[] manualPatterns = {
        @"\b(help|manual|guide|documentation|instruction|tutorial|how-to)\b",
        @"\bhow\s+(to|do|can|does|i)\b",
        @"\b(what\s+is|explain|describe|define|show\s+me\s+how)\b",
        @"\b(user\s+manual|help\s+menu|help\s+document|documentation)\b"
    };

        foreach (var pattern in manualPatterns)
        {
            if (Regex.IsMatch(query, pattern, RegexOptions.IgnoreCase))
            {
                intent.IsManualQuery = true;
                intent.IntentType = "manual_help";
                intent.QueryCategory = "system_help";
                intent.Confidence = 0.95;
                return intent;
            }
        }

        if (string.IsNullOrEmpty(intent.IntentType))
        {
            intent.IntentType = "general_query";
            intent.QueryCategory = "general";
            intent.IsManualQuery = false;
            intent.Confidence = 0.6;
        }

        return intent;
    }

    /// <summary>
    /// Runs one generated query and returns each row as a column-name dictionary. It reads at most
    /// GetMaxRecords rows and converts each value into a plain form that JavaScriptSerializer can
    /// emit.
    /// </summary>
    private static List<Dictionary<string, object>> ExecuteEnhancedQuery(string sqlQuery)
    {
        var results = new List<Dictionary<string, object>>();

        if (!IsReadOnlyQuery(sqlQuery))
        {
            throw new ApplicationException("Only single read queries can be run.");
        }

        var connString = ConfigurationManager.ConnectionStrings["DBConnection"].ConnectionString;
        // The configured connection string is stored encrypted and is decrypted with
        // Cryptography.Decrypt before the connection is built.
        var strCon = Cryptography.Decrypt(connString, "YOUR_DECRYPTION_KEY");

        using (var conn = new SqlConnection(strCon))
        using (var cmd = new SqlCommand(sqlQuery, conn))
        {
            // Set timeout - you can adjust this value
            int timeoutSeconds = GetOptimalTimeout(sqlQuery);
            // GetOptimalTimeout picks 30, 60 or 90 seconds from the query text. With TOP 1000
            // already inserted by OptimizeQueryBeforeExecution, most queries get 60.
            cmd.CommandTimeout = timeoutSeconds;

            try
            {
                conn.Open();

                // The reader runs inside an explicit transaction that is rolled back after
                // reading, so nothing is committed. If reading throws, disposing the transaction
                // ends it without a commit.
                using (var tx = conn.BeginTransaction())
                {
                cmd.Transaction = tx;

                using (var reader = cmd.ExecuteReader())
                {
                    int rowCount = 0;
                    int maxRows = GetMaxRecords(sqlQuery);
                    DateTime startTime = DateTime.Now;

                    // Read is evaluated before the row limit, so when the limit is reached one
                    // more row has been fetched and then discarded.
                    while (reader.Read() && rowCount < maxRows)
                    {
                        var row = new Dictionary<string, object>();
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            string columnName = reader.GetName(i);
                            object value = reader[i];

                            // DBNull becomes null and DateTime becomes dd-MMM-yyyy text with the
                            // invariant month abbreviation. Decimal, double and float become
                            // double, and int and long become int. Other types, short and bool
                            // among them, become trimmed strings, so true is sent as 'True'.
                            if (value == DBNull.Value)
                                value = null;
                            else if (value is DateTime)
                                value = ((DateTime)value).ToString("dd-MMM-yyyy", CultureInfo.InvariantCulture);
                            else if (value is decimal || value is double || value is float)
                                value = Convert.ToDouble(value);
                            else if (value is int || value is long)
                                value = Convert.ToInt32(value);
                            else
                                value = value.ToString().Trim();

                            row[columnName] = value;
                        }
                        results.Add(row);
                        rowCount++;

                        // After more than 100 rows, IsTakingTooLong may stop reading early. The
                        // caller then gets a shorter list with no sign that it was cut.
                        if (rowCount > 100 && IsTakingTooLong(startTime, rowCount))
                            break;
                    }
                }

                tx.Rollback();
                }
            }
            catch (SqlException sqlEx)
            {
                // Number -2 is the SqlClient timeout error. It gets its own message, while every
                // other database error passes its text on.
                if (sqlEx.Number == -2)
                {
                    throw new ApplicationException("Query execution timeout. Please try a more specific search or contact administrator.");
                }
                throw new ApplicationException($"Database error: {sqlEx.Message}");
            }
        }
        return results;
    }

    /// <summary>
    /// Accepts only text with no semicolon left after trailing semicolons are trimmed, that starts
    /// with SELECT or WITH and contains none of the listed keywords as whole words, nor any xp_ or
    /// sp_ name. For example, 'SELECT * FROM T;' passes, 'SELECT 1; SELECT 2' fails on the inner
    /// semicolon, and 'SELECT Name INTO X FROM T' fails on INTO. Keywords are matched anywhere,
    /// string literals included.
    /// </summary>
    private static bool IsReadOnlyQuery(string sql)
    {
        if (string.IsNullOrWhiteSpace(sql)) return false;

        // TrimEnd removes every trailing semicolon, so 'SELECT 1;;' is accepted, as it is with one
        // semicolon.
        string trimmed = sql.Trim().TrimEnd(';').Trim();
        if (trimmed.Contains(";")) return false;

        if (!Regex.IsMatch(trimmed, @"^(SELECT|WITH)\b", RegexOptions.IgnoreCase)) return false;

        return !Regex.IsMatch(trimmed,
            @"\b(INSERT|UPDATE|DELETE|MERGE|DROP|ALTER|CREATE|TRUNCATE|EXEC|EXECUTE|GRANT|REVOKE|DENY|INTO|OPENROWSET|OPENQUERY|OPENDATASOURCE|BULK|SHUTDOWN|BACKUP|RESTORE|DBCC|WAITFOR|RECONFIGURE|KILL|USE|DECLARE)\b|\b(xp|sp)_\w+",
            RegexOptions.IgnoreCase);
    }

    /// <summary>
    /// These are substring tests on the uppercased text, taken in order. A COUNT(DISTINCT ...)
    /// query gets 30 seconds even when it has a WHERE. A column such as StopTime also matches TOP
    /// and gets 60.
    /// </summary>
    private static int GetOptimalTimeout(string sqlQuery)
    {
        // For queries that might be slow, use longer timeout
        string sql = sqlQuery.ToUpper();

        if (sql.Contains("COUNT(") && sql.Contains("DISTINCT"))
            return 30; // 30 seconds for complex analytics

        if (sql.Contains("TOP") || sql.Contains("WHERE"))
            return 60; // 1 minute for moderate queries

        return 90; // 90 seconds default
    }

    /// <summary>
    /// Any COUNT( caps reading at 1000 rows, a SELECT with FROM at 5000, and anything else at 1000.
    /// These are caps on rows read, applied on top of any TOP in the query.
    /// </summary>
    private static int GetMaxRecords(string sqlQuery)
    {
        string sql = sqlQuery.ToUpper();

        // For count queries, we don't need many records
        if (sql.Contains("COUNT("))
            return 1000;

        // For SELECT queries, allow a larger limit
        if (sql.Contains("SELECT") && sql.Contains("FROM"))
            return 5000;

        return 1000;
    }

    /// <summary>
    /// Called only after more than 100 rows have been read. It stops reading after 10 seconds once
    /// more than 1000 rows are in, or whenever the rate drops below 100 rows per second. For
    /// example, 150 rows after 2 seconds is 75 per second, so reading stops.
    /// </summary>
    private static bool IsTakingTooLong(DateTime startTime, int recordCount)
    {
        TimeSpan elapsed = DateTime.Now - startTime;

        // If we've processed many records and it's taking too long, break
        if (recordCount > 1000 && elapsed.TotalSeconds > 10) return true; // 10 seconds

        // If processing speed is too slow (records per second)
        if (recordCount > 100 && elapsed.TotalSeconds > 0)
        {
            double recordsPerSecond = recordCount / elapsed.TotalSeconds;
            if (recordsPerSecond < 100) return true; // Less than 100 records/second is too slow
        }

        return false;
    }
    /// <summary>
    /// Inserts TOP 1000 after every SELECT, and after its DISTINCT, when the text has neither TOP
    /// nor COUNT( anywhere. For example, 'SELECT DISTINCT Name FROM T' becomes 'SELECT DISTINCT TOP
    /// 1000 Name FROM T', and subquery SELECTs are changed too. Only a column literally named Date
    /// is rewritten from YEAR(Date) = YEAR(GETDATE()) into a half-open range from January 1 of this
    /// year to January 1 of the next.
    /// </summary>
    private static string OptimizeQueryBeforeExecution(string sqlQuery)
    {
        if (string.IsNullOrWhiteSpace(sqlQuery)) return sqlQuery;

        string optimized = sqlQuery;

        // Add TOP clause if not present and query might return many rows
        if (optimized.ToUpper().Contains("SELECT") &&
            !optimized.ToUpper().Contains("TOP") &&
            !optimized.ToUpper().Contains("COUNT("))
        {
            optimized = Regex.Replace(optimized, @"SELECT\s+(DISTINCT\s+)?", "SELECT $1TOP 1000 ", RegexOptions.IgnoreCase);
        }

        // Fix common inefficient patterns
        optimized = Regex.Replace(optimized,
            @"YEAR\(Date\)\s*=\s*YEAR\(GETDATE\(\)\)",
            "Date >= DATEFROMPARTS(YEAR(GETDATE()), 1, 1) AND Date < DATEFROMPARTS(YEAR(GETDATE()) + 1, 1, 1)",
            RegexOptions.IgnoreCase);

        return optimized;
    }

    // ==================== SQL ERROR SANITIZER ====================
    private static string FixCommonSqlErrors(string sql)
    {
        if (string.IsNullOrWhiteSpace(sql)) return sql;

        string fixedSql = sql;

        // Fix: DATEFROMPARTS(YEAR(GETDATE()...)) -> DATEFROMPARTS(YEAR(GETDATE()), ...)
        fixedSql = Regex.Replace(fixedSql,
            @"DATEFROMPARTS\s*\(\s*YEAR\s*\(\s*GETDATE\s*\(\s*\)\s*\)\s*\.\s*",
            "DATEFROMPARTS(YEAR(GETDATE()), ",
            RegexOptions.IgnoreCase);

        // Fix: DATEFROMPARTS(YEAR(GETDATE().7), YEAR(GETDATE().7), YEAR(GETDATE().7)) -> DATEFROMPARTS(YEAR(GETDATE()), YEAR(GETDATE()), YEAR(GETDATE()))
        fixedSql = Regex.Replace(fixedSql,
            @"DATEFROMPARTS\s*\(\s*([^,]+)\s*\.\s*([^,]+)\s*\.\s*([^)]+)\s*\)",
            "DATEFROMPARTS($1, $2, $3)",
            RegexOptions.IgnoreCase);

        // Normalize spacing in YEAR(GETDATE()) + 1
        fixedSql = Regex.Replace(fixedSql,
            @"YEAR\s*\(\s*GETDATE\s*\(\s*\)\s*\)\s*\+\s*1",
            "YEAR(GETDATE()) + 1",
            RegexOptions.IgnoreCase);

        // Ensure proper spacing around comparison operators in WHERE clauses
        fixedSql = Regex.Replace(fixedSql, @"(\w)([<>=])(\w)", "$1 $2 $3");

        return fixedSql;
    }


    // Add a safety method to detect and fix SQL patterns before execution
    private static string FixSqlQuery(string sql)
    {
        if (string.IsNullOrWhiteSpace(sql)) return sql;

        string fixedSql = sql;

        // Fix pattern: DATEFROMPARTS(YEAR(GETDATE()..)).1, 1) -> YEAR(GETDATE()), 1, 1)
        fixedSql = Regex.Replace(fixedSql,
            @"DATEFROMPARTS\s*\(\s*YEAR\s*\(\s*GETDATE\s*\(\s*\)\s*\)\s*\)\s*\.\s*1\s*,\s*1\s*\)",
            "DATEFROMPARTS(YEAR(GETDATE()), 1, 1)",
            RegexOptions.IgnoreCase);

        // Fix pattern: DATEFROMPARTS(YEAR(GETDATE()..)).7, 1) -> YEAR(GETDATE()), 7, 1)
        fixedSql = Regex.Replace(fixedSql,
            @"DATEFROMPARTS\s*\(\s*YEAR\s*\(\s*GETDATE\s*\(\s*\)\s*\)\s*\.\s*(\d+)\s*,\s*(\d+)\s*\)",
            "DATEFROMPARTS(YEAR(GETDATE()), $1, $2)",
            RegexOptions.IgnoreCase);

        return fixedSql;
    }
}
