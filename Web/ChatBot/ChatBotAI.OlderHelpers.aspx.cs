/*
 * Builds the prompt that asks a language model to turn a chat question into a SQL SELECT plus a
 * reply template, sends it to a Gemini or OpenAI endpoint and strips the reply down to its JSON,
 * and screens the returned SQL before it is run. Result rows are rendered as HTML tables whose
 * cells are styled by column name and value, and the text, manual and error answers are wrapped in
 * matching HTML blocks. User identity comes from ASP.NET session keys, and chat state in
 * chatSessions and chatResponses is keyed by the session ID. Manual indexing extracts PDF text,
 * chunks it and passes the chunks to StoreChunksWithEmbeddings, with the ManualEmbeddings row
 * count deciding whether indexing has already been done. InitializePDFManual checks that count,
 * then UploadManual checks it again before doing any work.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Web;
using System.Web.UI;
using System.Globalization;
using Cryptographys;
using Newtonsoft.Json;
using DataAccessLayer;
using iTextSharp.text.pdf.parser;
using iTextSharp.text.pdf;
using System.Web.Script.Serialization;
using System.Web.Services;
using System.Data;
using System.Net.Http.Headers;
using Newtonsoft.Json.Linq;

public partial class ChatBot_ChatBotAI : System.Web.UI.Page
{
    /// <summary>
    /// Returns one instruction string made of the fixed schema and rules text, the caller's name
    /// and department, up to the last four chat messages and the question itself. The model is told
    /// to answer with a JSON object holding "sql" and "response", which NormalizeAIResponse later
    /// trims out of the reply.
    /// </summary>
    private static string BuildSimplifiedPrompt(string userQuestion, ChatSession session, UserContext userContext, QueryIntent intent)
    {
        string conversationContext = "";
        if (session.Messages.Count > 0)
        {
            // Skip keeps only the newest four messages: with 10 messages it skips 6 and keeps
            // indexes 6 to 9; with 3 messages Math.Max yields 0, so all three are kept.
            var recentMessages = session.Messages.Skip(Math.Max(0, session.Messages.Count - 4)).ToList();
            var contextParts = new List<string>();
            foreach (var msg in recentMessages)
            {
                // Messages whose Type is neither "user" nor "bot" add nothing. Bot replies are cut
                // to their first 150 characters, and "..." is appended even when the reply was
                // shorter than that.
                if (msg.Type == "user")
                {
                    contextParts.Add($"User: {msg.Content}");
                }
                else if (msg.Type == "bot")
                {
                    // Extract key info from bot responses
                    contextParts.Add($"Assistant: {msg.Content.Substring(0, Math.Min(150, msg.Content.Length))}...");
                }
            }
            // The context header is added only when at least one user or bot message was kept;
            // otherwise conversationContext stays empty and the prompt just has a blank line
            // there.
            if (contextParts.Count > 0)
            {
                conversationContext = $"\r\nCONVERSATION CONTEXT:\r\n{string.Join("\n", contextParts)}";
            }
        }

        // In this verbatim interpolated string a doubled quote gives one literal quote and doubled
        // braces give literal braces, so the model sees { "sql": ..., "response": "... {count}
        // ..." }. The question is inserted between quotes exactly as typed. The current date is
        // the server's local date in dd-MMM-yyyy with invariant month names.
        return $@"You are TIA (TimeCheck Intelligence Assistant), an expert SQL analyst for a Time and Attendance system.

AVAILABLE TABLES:
1. VW_FetchDataFromProcessedData_Bot - For attendance and employee data
2. TA_Tbl_Holiday - For holiday and weekly off information
3. ManualTimeEntry table (via view) - For on-duty and manual entry data

SCHEMA INFORMATION:

PRIMARY TABLE: VW_FetchDataFromProcessedData_Bot
CORE COLUMNS:
- Employee_Code_Id (nvarchar): Employee identifier
- Employee_FirstName (nvarchar): Employee name
- Date (datetime): Attendance date
- InTime (nvarchar): Check-in time (format: 'hh:mm tt')
- OutTime (nvarchar): Check-out time
- Shift_StartTime (nvarchar): Shift start time (format: 'hh:mm tt')
- Shift_EndTime (nvarchar): Shift end time
- Attendance (nvarchar): Attendance status ('Present', 'Absent', 'Weekly Off', 'Holiday')
- LateInMins (float): Late duration in minutes
- EarlyOutMins (float): Early out minutes
- OtMins (float): Overtime minutes
- HrsWork (nvarchar): Hours worked
- WorkHrs (nvarchar): Scheduled work hours

ON-DUTY SPECIFIC COLUMNS (from ManualTimeEntry):
- On_DutyEntry (derived): Yes/No flag 
- On_DutyStatus (derived): On-duty status code ('Pending', 'Approved', 'Rejected', 'Forwarded')


LEAVE & PERMISSION COLUMNS:
- FNAttendanceCode (nvarchar): Forenoon attendance codes
- ANAttendanceCode (nvarchar): Afternoon attendance codes
- LeaveStatus (nvarchar): Leave application status
- LeaveType (nvarchar): Type of approved leave (CL, SL, EL)
- PermissionHrs (nvarchar): Permission duration
- PermissionHrsInMins (float): Permission minutes
- PermissionStatus (nvarchar): Permission status

OVERTIME COLUMNS:
- NormOT (nvarchar): Normal overtime duration
- HrsOT (nvarchar): Hours overtime
- OffOT (nvarchar): Off-day overtime
- HolOT (nvarchar): Holiday overtime
- ActOTMins, ActHolOTMins, ActOffOTMins (float): Actual overtime minutes

BREAK & LUNCH COLUMNS:
- LunchHrs (nvarchar): Lunch duration - USE THIS for lunch queries
- TotalBreakmin (float): Total break minutes - USE THIS for break queries
- BreakHours, BreakHrs (nvarchar): Alternative break columns

LOCATION COLUMNS:
- InLocation, OutLocation (varchar): Punch location labels
- In_Latitude, In_Longitude, Out_Latitude, Out_Longitude (varchar): Geo-coordinates

DYNAMIC EXTRACTION RULES:
1. EXTRACT ALL DATES from user questions
2. EXTRACT SHIFT TIMES from user questions (8AM, 9AM, 2PM, etc.)
3. EXTRACT ATTENDANCE STATUS (present, absent, leave, late, etc.)
4. EXTRACT ON-DUTY REFERENCES (on duty, onduty, duty, manual entry)
5. EXTRACT ON-DUTY STATUS REFERENCES (pending, approved, rejected, forwarded, status)
6. EXTRACT TIME DURATIONS (more than 30 minutes, less than 1 hour, etc.)

ON-DUTY QUERY GUIDELINES:
- For on-duty employees: Look for On_DutyEntry = 'Yes' 


ON-DUTY STATUS QUERY GUIDELINES:
- For on-duty status queries: Check On_DutyStatus column values
- Supported statuses: 'Pending', 'Approved', 'Rejected', 'Forwarded'
- Status filtering: On_DutyStatus = 'Pending' OR On_DutyStatus IN ('Approved', 'Rejected', 'Forwarded')
- Count by status: SELECT On_DutyStatus, COUNT(DISTINCT Employee_Code_Id) as EmployeeCount
- List employees by status: SELECT Employee_Code_Id, Employee_FirstName, On_DutyStatus,  Date

ON-DUTY STATUS SPECIFIC QUERIES:
- Status comparison: Group by On_DutyStatus to show counts for all status types
- Multiple status filter: Use IN clause for multiple status values
- Employee details: Include status, timing, reason and date for comprehensive reporting
- Date filtering: Apply date conditions to Date

SHIFT TIME CONVERSION:
- Extract shift times dynamically from user questions (8AM, 9AM, 2PM, etc.)
- For AM shifts: Shift_StartTime LIKE '[extracted-hour]:%' OR Shift_StartTime LIKE '0[extracted-hour]:%' OR Shift_StartTime LIKE '[extracted-hour]:% %' OR Shift_StartTime LIKE '0[extracted-hour]:% %'
- For PM shifts: Include PM variations and adjust for 24-hour format if needed
- NEVER hardcode specific time values - extract everything from user input

LEAVE DETECTION:
- For ""on leave"" queries: Use LeaveStatus IN ('Approved', 'Pending', 'Forwarded') AND LeaveType IS NOT NULL AND LeaveType <> ''
- NEVER use Attendance = 'Absent' for leave queries

USER CONTEXT:
User: {userContext.FirstName} {userContext.LastName}
Department: {userContext.Department}
Current Date: {DateTime.Now.ToString("dd-MMM-yyyy", CultureInfo.InvariantCulture)}

{conversationContext}

User Question: ""{userQuestion}""

CRITICAL RESPONSE FORMAT:
Return ONLY JSON: {{ ""sql"": ""SELECT statement"", ""response"": ""concise template with {{count}} placeholder"" }}

QUERY CONSTRUCTION:

FOR ON-DUTY STATUS QUERIES:
- Count by status: SELECT On_DutyStatus, COUNT(DISTINCT Employee_Code_Id) as EmployeeCount FROM [table] WHERE On_DutyEntry = 'Yes' AND [date-condition] GROUP BY On_DutyStatus
- List by status: SELECT Employee_Code_Id, Employee_FirstName, On_DutyStatus,  FROM [table] WHERE On_DutyEntry = 'Yes' AND On_DutyStatus = [extracted-status]
- Compare statuses: SELECT On_DutyStatus, COUNT(*) as Count FROM [table] WHERE On_DutyEntry = 'Yes' GROUP BY On_DutyStatus


SPECIAL RULES FOR LEAVE QUERIES:
- For general ""on leave"" counts: Use LeaveStatus IN ('Approved', 'Pending', 'Forwarded')
- For specific status counts (like pending leave): Use LeaveStatus = [specific-status] (e.g., 'Pending', 'Approved', 'Forwarded', 'Rejected')
- For ""this year"" queries: Use Date >= DATEFROMPARTS(YEAR(GETDATE()), 1, 1) AND Date < DATEFROMPARTS(YEAR(GETDATE()) + 1, 1, 1)
- NEVER mix IN clause with specific status equality in same query

FOR SHIFT-BASED QUERIES:
- Use comprehensive Shift_StartTime patterns for shift identification
- Combine with attendance status as needed

FOR DATE-BASED QUERIES:
- Single date: CAST(Date AS DATE) = [extracted-date]
- Date range: CAST(Date AS DATE) BETWEEN [start-date] AND [end-date]
- Today: CAST(Date AS DATE) = CAST(GETDATE() AS DATE)

GENERAL RULES:
1. NEVER hardcode values - EXTRACT EVERYTHING from user question
2. Use DISTINCT Employee_Code_Id for accurate employee counts
3. Use meaningful column aliases with AS
4. Include TOP for list queries when appropriate
5. Maintain ALL previous filters in follow-up questions
6. For on-duty queries, check both On_DutyEntry and IsOnDuty columns
7. Use appropriate columns based on query type
8. Validate query security - only SELECT statements allowed
9. Preserve conversation context across questions
10. Extract and convert all user references to proper SQL conditions
11. For status queries, handle all supported status types: Pending, Approved, Rejected, Forwarded
12. Use BETWEEN for date ranges instead of multiple OR conditions
13. Use comprehensive time patterns for shift time detection
14. Include AM/PM variations and 24-hour format in time comparisons";
    }
    /// <summary>
    /// Renders query result rows as an HTML table with all columns
    /// </summary>
    private static string RenderSimplifiedTable(List<Dictionary<string, object>> rows)
    {
        // An empty list produces no markup at all, and the early return also keeps rows[0] below
        // from being read on an empty list.
        if (rows.Count == 0) return "";

        var tableHtml = new StringBuilder();
        // The record label follows the count: 1 row gives "1 record" and 3 rows give "3 records".
        tableHtml.Append(@"
        <div class='attendance-table-container'>
            <div class='table-info'>
                <span class='record-count'>
                    <i class='fas fa-table'></i> " + rows.Count + " record" + (rows.Count != 1 ? "s" : "") + @"
                </span>
            </div>
            <div class='table-scroll'>
                <table class='attendance-table'>
                    <thead><tr>");

        // Get all column names from the first row
        var columns = rows[0].Keys.ToList();

        // Add header cells
        foreach (var col in columns)
        {
            // Headers come only from the first row's keys, passed through GetEnhancedColumnName
            // and then HTML-encoded. Keys that appear only in later rows get no column.
            tableHtml.AppendFormat("<th>{0}</th>", HttpUtility.HtmlEncode(GetEnhancedColumnName(col)));
        }

        tableHtml.Append("</tr></thead><tbody>");

        // Populate rows with data
        foreach (var row in rows)
        {
            tableHtml.Append("<tr>");
            foreach (var col in columns)
            {
                // A row that lacks one of the first row's keys yields null, which
                // FormatEnhancedCellValue renders as the dash placeholder.
                var cellValue = row.ContainsKey(col) ? row[col] : null;
                // The cell markup is appended as returned, so any encoding of the raw value has to
                // happen inside FormatEnhancedCellValue's branches.
                tableHtml.AppendFormat("<td>{0}</td>", FormatEnhancedCellValue(cellValue, col));
            }
            tableHtml.Append("</tr>");
        }

        tableHtml.Append("</tbody></table></div></div>");

        return tableHtml.ToString();
    }

    /// <summary>
    /// Formats text responses with beautiful HTML styling
    /// </summary>
    private static string FormatSimplifiedTextResponse(string response)
    {
        // Wraps the response text, unchanged, in the attendance-response container.
        return $@"
            <div class='attendance-response'>
                <p>{response}</p>
            </div>";
    }

    /// <summary>
    /// The checks run in a fixed order and the first match wins. For example, column HrsWork with
    /// value "8.5" reaches the Time/Hrs branch and shows 08:30, and EmployeeCount "12" reaches the
    /// Count branch. Any column whose name contains "Code", such as FNAttendanceCode, takes the
    /// badge branch before any other rule is tried.
    /// </summary>
    private static string FormatEnhancedCellValue(object cellValue, string columnName)
    {
        // Null and DBNull both give the null-value dash. A value that is only whitespace trims to
        // empty and gets the empty-value dash below.
        if (cellValue == null || cellValue == DBNull.Value)
            return "<span class='null-value'>—</span>";

        string value = cellValue.ToString().Trim();

        if (string.IsNullOrEmpty(value))
            return "<span class='empty-value'>—</span>";

        // Format based on column type
        if (columnName == "Employee_Code_Id" || columnName.Contains("Code"))
        {
            return $"<span class='employee-code'><i class='fas fa-id-badge'></i> {HttpUtility.HtmlEncode(value)}</span>";
        }

        // Status styling applies to the Attendance column and also to any column whose whole value
        // is one of the six status words. For example, a value "Late" in another column is shown
        // as the Late badge.
        if (columnName == "Attendance" || IsAttendanceStatus(value))
        {
            return FormatAttendanceStatus(value);
        }

        // Names such as InTime, Shift_StartTime, LunchHrs and BreakHours land here. A name like
        // "DateTime" would also match here before the Date rule below is reached.
        if (columnName.Contains("Time") || columnName.Contains("Hrs") || columnName.Contains("Hours"))
        {
            return FormatTimeValue(value);
        }

        // The Date rule needs the value to parse with the current culture; if parsing fails, the
        // value drops through to the numeric rule and finally to the default.
        if (columnName.Contains("Date") && DateTime.TryParse(value, out DateTime date))
        {
            return $"<span class='date-value'><i class='fas fa-calendar'></i> {date.ToString("dd-MMM-yyyy", CultureInfo.InvariantCulture)}</span>";
        }

        // Whole-number formatting with N0 rounds and adds group separators in the current culture,
        // so 1234.6 shows as 1,235. A value that does not parse as a number falls through to the
        // encoded default.
        if (columnName.Contains("Mins") || columnName.Contains("Minutes") || columnName.Contains("Count"))
        {
            if (decimal.TryParse(value, out decimal minutes))
            {
                if (minutes == 0)
                    return "<span class='zero-value'>0</span>";
                return $"<span class='numeric-value'>{minutes.ToString("N0")}</span>";
            }
        }

        return $"<span class='default-value'>{HttpUtility.HtmlEncode(value)}</span>";
    }


    /// <summary>
    /// Matches the entire value against six words, ignoring case. "Weekly Off" is not among them,
    /// so outside the Attendance column it is shown with the default style.
    /// </summary>
    private static bool IsAttendanceStatus(string value)
    {
        var attendanceStatuses = new[] { "present", "absent", "late", "holiday", "weekend", "leave" };
        return attendanceStatuses.Any(s => s.Equals(value, StringComparison.OrdinalIgnoreCase));
    }

    private static string FormatAttendanceStatus(string value)
    {
        // Known words are replaced by a fixed label, so "PRESENT" shows as "Present". Anything
        // else, for example "Weekly Off" from the Attendance column, is encoded and gets the
        // status-other class.
        switch (value.ToLower())
        {
            case "present":
                return "<span class='status-present'><i class='fas fa-check-circle'></i> Present</span>";
            case "absent":
                return "<span class='status-absent'><i class='fas fa-times-circle'></i> Absent</span>";
            case "late":
                return "<span class='status-late'><i class='fas fa-clock'></i> Late</span>";
            case "holiday":
                return "<span class='status-holiday'><i class='fas fa-calendar-check'></i> Holiday</span>";
            case "weekend":
                return "<span class='status-weekend'><i class='fas fa-calendar-week'></i> Weekend</span>";
            case "leave":
                return "<span class='status-leave'><i class='fas fa-user-times'></i> Leave</span>";
            default:
                return $"<span class='status-other'>{HttpUtility.HtmlEncode(value)}</span>";
        }
    }

    private static string FormatTimeValue(string value)
    {
        // Values containing a colon are tried as TimeSpan: "08:45" gives 08:45 and "9:5" gives
        // 09:05. A value like "09:15 AM" fails both this parse and the decimal parse, so it is
        // shown raw, encoded.
        if (value.Contains(":") && TimeSpan.TryParse(value, out TimeSpan time))
        {
            return $"<span class='time-value'><i class='fas fa-clock'></i> {time.ToString(@"hh\:mm")}</span>";
        }

        // Decimal hours are split into whole hours and truncated minutes. For example, 8.5 gives
        // h=8 and m=30, shown as "08:30", while 7.99 gives m=59 because the cast drops the
        // fraction of a minute.
        if (decimal.TryParse(value, out decimal hours))
        {
            int h = (int)hours;
            int m = (int)((hours - h) * 60);
            return $"<span class='time-value'><i class='fas fa-clock'></i> {h:D2}:{m:D2}</span>";
        }

        return $"<span class='time-value'>{HttpUtility.HtmlEncode(value)}</span>";
    }

    private static string GetEnhancedColumnName(string columnName)
    {
        // The map is rebuilt on every call and matched by exact, case-sensitive key.
        var columnMap = new Dictionary<string, string>
    {
        { "Employee_Code_Id", "Employee Code" },
        { "Employee_FirstName", "Employee Name" },
        { "Date", "Date" },
        { "InTime", "Check-in Time" },
        { "OutTime", "Check-out Time" },
        { "HrsWork", "Hours Worked" },
        { "LateInMins", "Late Minutes" },
        { "EarlyOutMins", "Early Out Minutes" },
        { "OtMins", "Overtime Minutes" },
        { "Attendance", "Attendance Status" },
        { "Department", "Department" },
        { "EmployeeCount", "Total Employees" }
    };

        if (columnMap.ContainsKey(columnName))
            return columnMap[columnName];

        // Beautify any other column names
        return Regex.Replace(columnName, "([a-z])([A-Z])", "$1 $2")
                   .Replace("_", " ")
                   .Replace("Id", "ID")
                   .Replace("Hrs", "Hours")
                   .Replace("Mins", "Minutes");
    }

    /// <summary>
    /// The content is placed in the block unchanged, so it is expected to be HTML already. Only the
    /// user's first name is personalised.
    /// </summary>
    private static string FormatEnhancedManualResponse(string content, UserContext userContext)
    {
        return $@"
            <div class='enhanced-manual-response'>
                <div class='manual-header'>
                    <div class='manual-icon'>
                        <i class='fas fa-book-open'></i>
                    </div>
                    <div class='manual-title'>
                        <h3>TimeCheck User Manual</h3>
                        <p>Assistance for {userContext.FirstName}</p>
                    </div>
                </div>
                <div class='manual-content'>
                    {content}
                </div>
            </div>";
    }

    /// <summary>
    /// Fixed markup with a link to the full manual, used when the search finds nothing.
    /// </summary>
    private static string FormatEnhancedManualNotFoundResponse()
    {
        return @"
            <div class='manual-not-found'>
                <div class='not-found-icon'>
                    <i class='fas fa-search-minus'></i>
                </div>
                <div class='not-found-content'>
                    <h3>Information Not Found</h3>
                    <p>I couldn't find specific information about your query in the TimeCheck User Manual.</p>
                    <div class='manual-link'>
                        <a href='https://www.docs-portal.example/GeneratedReport_FMS/Manuals/Timecheck-UserManual.pdf' target='_blank' class='manual-btn'>
                            <i class='fas fa-external-link-alt'></i> View Complete Manual
                        </a>
                    </div>
                </div>
            </div>";
    }

    /// <summary>
    /// The message is inserted into the error block as given, without encoding.
    /// </summary>
    private static string GenerateEnhancedErrorResponse(string errorMessage)
    {
        return $@"
            <div class='enhanced-error-response'>
                <div class='error-header'>
                    <div class='error-icon'>
                        <i class='fas fa-exclamation-triangle'></i>
                    </div>
                    <div class='error-title'>
                        <h3>Oops! Something went wrong</h3>
                    </div>
                </div>
                <div class='error-content'>
                    <div class='error-message'>
                        {errorMessage}
                    </div>
                </div>
            </div>";
    }
    /// <summary>
    /// Posts the prompt as a single text part, using a low temperature and up to 4096 output
    /// tokens, and returns the normalised text of the first candidate's first part. Every failure,
    /// including the status error thrown here, is rethrown as a plain Exception prefixed "Gemini
    /// API call failed: ", so only the message survives. For example, an HTTP 429 surfaces as
    /// "Gemini API call failed: Gemini API error: TooManyRequests".
    /// </summary>
    private static async Task<string> CallEnhancedGemini(string apiUrl, string prompt, string apiKey)
    {
        try
        {
            using (var client = new HttpClient())
            {
                // A new client is created for each call and disposed by the using block. The
                // 60-second timeout makes SendAsync throw a cancellation exception, which the
                // catch below rewraps.
                client.Timeout = TimeSpan.FromSeconds(60);

                // Enhanced request with better parameters
                var requestBody = new
                {
                    contents = new[] {
                    new {
                        parts = new[] {
                            new { text = prompt }
                        }
                    }
                },
                    generationConfig = new
                    {
                        temperature = 0.05,  // Lower for accuracy
                        topK = 40,
                        topP = 0.95,
                        maxOutputTokens = 4096
                    }
                };

                var jsonContent = JsonConvert.SerializeObject(requestBody);

                // For this endpoint the API key travels as the "key" query parameter rather than
                // in a header.
                var request = new HttpRequestMessage(HttpMethod.Post, $"{apiUrl}?key={apiKey}");
                request.Content = new StringContent(jsonContent, Encoding.UTF8, "application/json");

                var response = await client.SendAsync(request);
                var responseContent = await response.Content.ReadAsStringAsync();

                if (!response.IsSuccessStatusCode)
                {
                    throw new Exception($"Gemini API error: {response.StatusCode}");
                }

                // The dynamic access fails at runtime if the body has no candidates or parts, and
                // that failure is also caught and rewrapped below.
                dynamic result = JsonConvert.DeserializeObject(responseContent);

                // Gemini API response parsing
                string aiResponse = result.candidates[0].content.parts[0].text;
                return NormalizeAIResponse(aiResponse);
            }
        }
        catch (Exception ex)
        {
            throw new Exception($"Gemini API call failed: {ex.Message}");
        }
    }
    /// <summary>
    /// Sends the prompt as one user message with a bearer token and a 30-second timeout, and
    /// returns the normalised content of the first choice. The status code is not inspected; the
    /// body is read for choices[0] whatever the status, and any resulting failure is rethrown with
    /// the "OpenAI API call failed: " prefix.
    /// </summary>
    private static async Task<string> CallOpenAI(string apiUrl, string prompt, string apiKey)
    {
        try
        {
            using (var client = new HttpClient())
            {
                client.Timeout = TimeSpan.FromSeconds(30);

                var requestBody = new
                {
                    model = "gpt-4o-mini",
                    messages = new[]
                    {
                    new { role = "user", content = prompt }
                },
                    temperature = 0.1,
                    max_tokens = 4096
                };

                var jsonContent = JsonConvert.SerializeObject(requestBody);

                var request = new HttpRequestMessage(HttpMethod.Post, apiUrl);
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", apiKey);
                request.Content = new StringContent(jsonContent, Encoding.UTF8, "application/json");

                var response = await client.SendAsync(request);
                var responseContent = await response.Content.ReadAsStringAsync();

                dynamic result = JsonConvert.DeserializeObject(responseContent);
                string aiResponse = result.choices[0].message.content;

                return NormalizeAIResponse(aiResponse);
            }
        }
        catch (Exception ex)
        {
            throw new Exception($"OpenAI API call failed: {ex.Message}");
        }
    }

    /// <summary>
    /// Reduces a model reply to bare JSON in two passes. For example, "```json\n{...}\n```" keeps
    /// the text between the first newline and the last fence, giving "{...}". A reply like "Here:
    /// {...} ok" does not start with { or [, so the greedy regex takes everything from the first {
    /// to the last }.
    /// </summary>
    private static string NormalizeAIResponse(string aiResponse)
    {
        // Clean markdown formatting
        if (aiResponse.StartsWith("```"))
        {
            var jsonStart = aiResponse.IndexOf('\n');
            var jsonEnd = aiResponse.LastIndexOf("```");
            if (jsonStart != -1 && jsonEnd > jsonStart)
            {
                aiResponse = aiResponse.Substring(jsonStart + 1, jsonEnd - jsonStart - 1).Trim();
            }
        }
        // Extract JSON if wrapped in other text
        if (!aiResponse.StartsWith("{") && !aiResponse.StartsWith("["))
        {
            var jsonMatch = Regex.Match(aiResponse, @"\{.*\}", RegexOptions.Singleline);
            if (jsonMatch.Success)
            {
                aiResponse = jsonMatch.Value;
            }
        }

        return aiResponse;
    }
    /// <summary>
    /// Returns true only when the trimmed SQL starts with SELECT or WITH, contains no blocked
    /// keyword as a whole word, has no block-comment markers, and its first "--" is not followed by
    /// one of the listed statement keywords. Whole-word matching lets a column such as UpdatedBy
    /// through, but a query using CASE ... END is rejected because END is in the list.
    /// </summary>
    private static bool ValidateQuerySecurity(string sql)
    {
        if (string.IsNullOrWhiteSpace(sql))
            return false;

        // Upper-casing once lets the prefix checks and the upper-case patterns ignore the original
        // letter case; for example, "select * from x" is checked as "SELECT * FROM X".
        string sqlUpper = sql.Trim().ToUpper();

        // Must start with SELECT or WITH (for CTEs)
        bool isSelect = sqlUpper.StartsWith("SELECT") || sqlUpper.StartsWith("WITH");
        if (!isSelect)
            return false;

        // Comprehensive block list - SECURITY FIRST
        string[] dangerousPatterns = {
        @"\bDROP\b", @"\bDELETE\b", @"\bUPDATE\b", @"\bINSERT\b", @"\bALTER\b",
        @"\bCREATE\b", @"\bEXEC\b", @"\bEXECUTE\b", @"\bSP_\w+", @"\bXP_\w+",
        @"\bTRUNCATE\b", @"\bSHUTDOWN\b", @"\bGRANT\b", @"\bREVOKE\b",
        @"\bMERGE\b", @"\bOUTPUT\b", @"\bDECLARE\b", @"\bBEGIN\b", @"\bEND\b"
    };

        foreach (var pattern in dangerousPatterns)
        {
            if (Regex.IsMatch(sqlUpper, pattern))
                return false;
        }

        // Block block comments
        if (sqlUpper.Contains("/*") || sqlUpper.Contains("*/"))
            return false;

        // Allow line comments unless they are followed by another statement
        if (sqlUpper.Contains("--"))
        {
            // Only the first "--" is examined. "SELECT A -- note" passes, while "SELECT A --
            // SELECT B" fails because the text after the marker starts with SELECT once trimmed.
            int commentIndex = sqlUpper.IndexOf("--");
            string afterComment = sqlUpper.Substring(commentIndex + 2);

            // If comment is followed by a statement keyword, block it
            if (afterComment.Trim().StartsWith("SELECT") ||
                afterComment.Trim().StartsWith("WITH") ||
                afterComment.Trim().StartsWith("DROP") ||
                afterComment.Trim().StartsWith("DELETE") ||
                afterComment.Trim().StartsWith("UPDATE") ||
                afterComment.Trim().StartsWith("INSERT"))
            {
                return false;
            }
            // Comments that don't hide another statement are allowed
        }

        return true;
    }
    #region USER CONTEXT (SIMPLIFIED)

    /// <summary>
    /// Contains no await, so it completes synchronously. It returns null only if building the
    /// object throws; the individual getters already fall back to defaults for missing session
    /// values.
    /// </summary>
    private static async Task<UserContext> GetSimplifiedUserContext()
    {
        try
        {
            var userId = GetCurrentUserId();
            var employeeCode = GetCurrentEmployeeCode();
            return new UserContext
            {
                UserId = userId,
                Employee_Code_Id = employeeCode,
                FirstName = GetCurrentUserFirstName(),
                LastName = GetCurrentUserLastName(),
                Department = GetCurrentUserDepartment(),
                Email = GetCurrentUserEmail()
            };
        }
        catch (Exception ex)
        {
            // Error retrieving user context
        }
        return null;
    }

    /// <summary>
    /// Reads the EmployeeId session value as an int. A missing session, a missing key or
    /// non-numeric text all give 0.
    /// </summary>
    private static int GetCurrentUserId()
    {
        try
        {
            if (HttpContext.Current?.Session != null)
            {
                // Get from EmployeeId session
                if (HttpContext.Current.Session["EmployeeId"] != null)
                {
                    string employeeId = Convert.ToString(HttpContext.Current.Session["EmployeeId"]);
                    if (int.TryParse(employeeId, out int userId))
                    {
                        return userId;
                    }
                }

            }
        }
        catch (Exception ex)
        {
            // Error retrieving user ID
        }

        return 0;

    }

    /// <summary>
    /// A trimmed code of "0000", "0" or blank is treated as no employee code and returns null, the
    /// same result as a missing session key.
    /// </summary>
    private static string GetCurrentEmployeeCode()
    {
        try
        {
            if (HttpContext.Current?.Session != null)
            {
                // Directly check and return Employee_Code_Id session if it exists
                if (HttpContext.Current.Session["Employee_Code_Id"] != null)
                {
                    string employeeCode = HttpContext.Current.Session["Employee_Code_Id"].ToString().Trim();

                    // Check for placeholder values that should be treated as null
                    if (employeeCode == "0000" || employeeCode == "0" || string.IsNullOrWhiteSpace(employeeCode))
                    {
                        return null;
                    }

                    return employeeCode;
                }
            }
        }
        catch (Exception ex)
        {
            // Error retrieving employee code
        }

        return null;
    }
    /// <summary>
    /// The name, department and email getters fall back to "User", "", "General" and "" when the
    /// session or its key is absent.
    /// </summary>
    private static string GetCurrentUserFirstName()
    {
        if (HttpContext.Current?.Session != null && HttpContext.Current.Session["FirstName"] != null)
        {
            return HttpContext.Current.Session["FirstName"].ToString();
        }
        return "User";
    }

    private static string GetCurrentUserLastName()
    {
        if (HttpContext.Current?.Session != null && HttpContext.Current.Session["LastName"] != null)
        {
            return HttpContext.Current.Session["LastName"].ToString();
        }
        return "";
    }

    private static string GetCurrentUserDepartment()
    {
        if (HttpContext.Current?.Session != null && HttpContext.Current.Session["Department"] != null)
        {
            return HttpContext.Current.Session["Department"].ToString();
        }
        return "General";
    }

    private static string GetCurrentUserEmail()
    {
        if (HttpContext.Current?.Session != null && HttpContext.Current.Session["Email"] != null)
        {
            return HttpContext.Current.Session["Email"].ToString();
        }
        return "";
    }
    #endregion

    #region SESSION MANAGEMENT
    /// <summary>
    /// Page method that removes this session's entries from both chatSessions and chatResponses. It
    /// always returns "CLEARED", whether or not anything was stored.
    /// </summary>
    [System.Web.Services.WebMethod(EnableSession = true)]
    public static string ClearChatSession()
    {
        string sessionId = GetSessionId();
        if (!string.IsNullOrEmpty(sessionId))
        {
            chatSessions.Remove(sessionId);
            chatResponses.Remove(sessionId);
        }
        return "CLEARED";
    }

    /// <summary>
    /// Without a session a new GUID is returned on every call, so it never matches a stored key and
    /// ClearChatSession then removes nothing.
    /// </summary>
    private static string GetSessionId()
    {
        if (HttpContext.Current?.Session != null)
        {
            return HttpContext.Current.Session.SessionID;
        }
        return Guid.NewGuid().ToString();
    }
    #endregion

    #region PDF MANUAL INITIALIZATION
    /// <summary>
    /// Looks for ChatBot/TimecheckUserManual.pdf under the application base directory. It starts
    /// indexing only when that file exists and ManualEmbeddings is empty, and any failure while
    /// checking or reading is swallowed.
    /// </summary>
    private static void InitializePDFManual()
    {
        try
        {
            // Get the application base directory
            string baseDir = AppDomain.CurrentDomain.BaseDirectory;

            // Look for PDF in ChatBot folder
            string chatBotDir = System.IO.Path.Combine(baseDir, "ChatBot");
            string pdfPath = System.IO.Path.Combine(chatBotDir, "TimecheckUserManual.pdf");

            // Only auto-upload if file exists and no vectors exist yet
            if (System.IO.File.Exists(pdfPath) && !HasExistingVectorRecords())
            {
                byte[] fileData = System.IO.File.ReadAllBytes(pdfPath);

                // Fire-and-forget: the upload runs on the thread pool, its JSON result is
                // discarded, and exceptions inside the task are not seen by the catch below.
                Task.Run(() =>
                {
                    var uploadResult = UploadManual("TimecheckUserManual.pdf", fileData);
                });
            }
        }
        catch (Exception ex)
        {
            // PDF initialization failed
        }
    }

    /// <summary>
    /// Returns true when ManualEmbeddings has at least one row. Any connection or query error
    /// returns false, which UploadManual reads as "not indexed yet". The decryption runs before the
    /// try block, so a decryption failure reaches the caller instead.
    /// </summary>
    private static bool HasExistingVectorRecords()
    {
        string connectionString = ConfigurationManager.ConnectionStrings["DBConnection"].ConnectionString;

        // Decrypt the configured connection string
        string decryptedConnection = Cryptography.Decrypt(connectionString, "YOUR_ENCRYPTION_KEY");

        try
        {
            using (var conn = new SqlConnection(decryptedConnection))
            {
                conn.Open();
                var cmd = new SqlCommand("SELECT COUNT(*) FROM ManualEmbeddings", conn);
                // SQL Server's COUNT(*) returns int, which is why the direct cast from
                // ExecuteScalar works.
                int count = (int)cmd.ExecuteScalar();
                return count > 0;
            }
        }
        catch (Exception ex)
        {
            // If there's an error, assume we need to upload
            return false;
        }
    }
    #endregion
    #region PDF UPLOAD & VECTORIZATION
    /// <summary>
    /// Page method that stops early with a {success=false, message} JSON when there are no bytes,
    /// the manual is already indexed, no text can be extracted or no chunks result. Otherwise it
    /// returns the serialised result of StoreChunksWithEmbeddings.
    /// </summary>
    [WebMethod(EnableSession = true)]
    public static string UploadManual(string fileName, byte[] fileData)
    {
        try
        {
            if (fileData == null || fileData.Length == 0)
                return JsonConvert.SerializeObject(new { success = false, message = "No file data provided." });

            // SAFE CHECK: Quick return if already indexed
            if (HasExistingVectorRecords())
            {
                return JsonConvert.SerializeObject(new { success = false, message = "Manual already indexed. Skipping upload." });
            }

            string pdfText = ExtractTextFromPdf(fileData);
            if (string.IsNullOrWhiteSpace(pdfText))
                return JsonConvert.SerializeObject(new { success = false, message = "Failed to extract text from PDF." });

            // Chunks are packed up to about 1000 characters each before embedding.
            var chunks = ChunkText(pdfText, 1000, 100);
            if (chunks.Count == 0)
                return JsonConvert.SerializeObject(new { success = false, message = "No text chunks generated." });
            // The request thread blocks on .Result until every chunk is stored. Running the work
            // through Task.Run keeps its awaits off the request's synchronization context. A
            // failure arrives as an AggregateException, so the catch reports that wrapper's
            // message.
            var result = System.Threading.Tasks.Task.Run(async () =>
            {
                return await StoreChunksWithEmbeddings(chunks, fileName);
            }).Result;

            return JsonConvert.SerializeObject(result);
        }
        catch (Exception ex)
        {
            return JsonConvert.SerializeObject(new { success = false, message = "Upload failed:" + ex.Message });
        }
    }

    private static string ExtractTextFromPdf(byte[] pdfBytes)
    {
        try
        {
            // iTextSharp numbers pages from 1, so the loop runs 1..NumberOfPages and adds a line
            // break after each page. The reader is closed in finally, and any failure returns an
            // empty string, which UploadManual reports as a failed extraction.
            PdfReader reader = new PdfReader(pdfBytes);
            try
            {
                StringBuilder sb = new StringBuilder();
                for (int i = 1; i <= reader.NumberOfPages; i++)
                {
                    string pageText = PdfTextExtractor.GetTextFromPage(reader, i);
                    sb.AppendLine(pageText);
                }
                return sb.ToString();
            }
            finally
            {
                reader.Close();
            }
        }
        catch (Exception ex)
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// Joins paragraphs with a blank line until adding the next one would pass maxChunkSize, then
    /// starts a new chunk. The size check leaves out the two separator characters, so a
    /// 600-character chunk plus a 400-character paragraph (1000, not over) becomes a 1002-character
    /// chunk. Chunks of 50 characters or fewer are removed at the end, so a 40-character tail is
    /// lost.
    /// </summary>
    private static List<string> ChunkText(string text, int maxChunkSize = 1000, int overlap = 100)
    {
        var chunks = new List<string>();

        if (string.IsNullOrWhiteSpace(text))
            return chunks;

        // Clean and normalize the text
        text = text.Trim();
        // Every run of whitespace, line breaks included, becomes a single space.
        text = Regex.Replace(text, @"\s+", " "); // Normalize whitespace
        text = Regex.Replace(text, @"\r?\n|\r", "\n"); // Normalize line breaks

        // Split into paragraphs as chunking base
        var paragraphs = text.Split(new[] { "\n\n", "\n \n" }, StringSplitOptions.RemoveEmptyEntries);

        string currentChunk = "";

        foreach (string paragraph in paragraphs)
        {
            string cleanParagraph = paragraph.Trim();
            if (string.IsNullOrEmpty(cleanParagraph)) continue;

            // If adding this paragraph would exceed max size
            if (currentChunk.Length + cleanParagraph.Length > maxChunkSize)
            {
                if (!string.IsNullOrEmpty(currentChunk))
                {
                    chunks.Add(currentChunk.Trim());
                }

                // If paragraph itself is too long, split it into sentences
                if (cleanParagraph.Length > maxChunkSize)
                {
                    // An oversized paragraph is packed sentence by sentence. A single sentence
                    // longer than maxChunkSize becomes a chunk of its own without further
                    // splitting.
                    var sentences = SplitIntoSentences(cleanParagraph);
                    string sentenceChunk = "";

                    foreach (string sentence in sentences)
                    {
                        if (sentenceChunk.Length + sentence.Length > maxChunkSize)
                        {
                            if (!string.IsNullOrEmpty(sentenceChunk))
                            {
                                chunks.Add(sentenceChunk.Trim());
                            }
                            sentenceChunk = sentence;
                        }
                        else
                        {
                            // The first sentence is joined with a leading space, which Trim
                            // removes when the chunk is added.
                            sentenceChunk += " " + sentence;
                        }
                    }

                    // The last partial sentence group carries over as the current chunk, so the
                    // next paragraph can be appended to it.
                    currentChunk = sentenceChunk;
                }
                else
                {
                    currentChunk = cleanParagraph;
                }
            }
            else
            {
                currentChunk += (string.IsNullOrEmpty(currentChunk) ? "" : "\n\n") + cleanParagraph;
            }
        }

        // Add the last chunk
        if (!string.IsNullOrEmpty(currentChunk))
        {
            chunks.Add(currentChunk.Trim());
        }

        // Filter out very small chunks and return
        return chunks.Where(c => !string.IsNullOrWhiteSpace(c) && c.Length > 50).ToList();
    }

    /// <summary>
    /// Splits only on whitespace that follows . ! or ? and comes before an uppercase letter. For
    /// example, "Open the menu. Click Save! done" gives "Open the menu." and "Click Save! done",
    /// and "3.5 hours" stays whole because no whitespace follows the dot.
    /// </summary>
    private static List<string> SplitIntoSentences(string text)
    {
        var sentences = new List<string>();

        // Split after sentence-ending punctuation followed by an uppercase letter
        string pattern = @"(?<=[.!?])\s+(?=[A-Z])";
        string[] splits = Regex.Split(text, pattern);

        foreach (string split in splits)
        {
            if (!string.IsNullOrWhiteSpace(split))
            {
                sentences.Add(split.Trim());
            }
        }

        return sentences;
    }
    #endregion
}
