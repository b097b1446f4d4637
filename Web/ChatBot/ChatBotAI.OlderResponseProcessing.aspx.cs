/*
 * Turns a raw model reply into HTML for the chat page. A reply containing certain fixed phrases is
 * treated as prose. Any other reply is normalized and parsed as JSON that must carry a sql string
 * and a response template. The SQL goes through the regex repair methods here, then
 * OptimizeQueryBeforeExecution and ValidateQuerySecurity, and is run by ExecuteEnhancedQuery; the
 * returned rows and the template are then combined by FormatSimplifiedAttendanceResponse. Parse,
 * validation and execution failures come back as HTML error blocks rather than exceptions, and no
 * state is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using DataAccessLayer;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using System.Web.Script.Services;
using System.Web.SessionState;

public partial class ChatBot_ChatBotAI : System.Web.UI.Page
{
    private static async Task<string> ProcessSimplifiedAIResponse(string aiResponse, UserContext userContext, QueryIntent intent, ChatSession session)
    {
        // A null reply throws here. The phrase checks below are case-sensitive substring tests.
        aiResponse = aiResponse.Trim();

        // Handle simple text responses
        if (aiResponse.Contains("system can provide") || aiResponse.Contains("system features") ||
            (aiResponse.Contains("attendance data") && aiResponse.Contains("on-duty requests")))
        {
            // Replies containing these phrases never reach the JSON or SQL path, even if they also
            // contain JSON.
            return FormatSimplifiedTextResponse(aiResponse);
        }

        // Clean JSON response with better normalization
        aiResponse = NormalizeAIResponse(aiResponse);

        dynamic responseObj;
        try
        {
            responseObj = JsonConvert.DeserializeObject(aiResponse);
        }
        catch (Exception)
        {
            // Text that still is not valid JSON after normalization is shown as prose rather than
            // as an error.
            return FormatSimplifiedTextResponse(aiResponse);
        }

        // Both fields are required. A JSON reply carrying only one of them is reported as
        // incomplete rather than partly used.
        if (responseObj == null || responseObj.sql == null || responseObj.response == null)
        {
            return GenerateEnhancedErrorResponse("AI returned incomplete response.");
        }

        string sql = responseObj.sql.ToString();
        string template = responseObj.response.ToString();

        // Use all SQL fixes
        sql = FixAllSqlErrors(sql);
        // FixAllSqlErrors runs first so that its quote and DATEFROMPARTS rewrites are in place
        // before the DISTINCT cleanup. Validation is the last step before execution, so it checks
        // the final rewritten text.
        sql = FixSqlSyntaxErrors(sql);

        sql = OptimizeQueryBeforeExecution(sql);

        bool isValid = ValidateQuerySecurity(sql);
        if (!isValid)
        {
            return GenerateEnhancedErrorResponse("Unauthorized query attempt detected.");
        }

        try
        {
            var records = ExecuteEnhancedQuery(sql);
            // The intent passed along decides whether the count-only layout is used or a table is
            // rendered.
            return FormatSimplifiedAttendanceResponse(template, records, intent);
        }
        catch (SqlException ex)
        {
            // Matching is a case-sensitive substring test on the message. SQL Server syntax errors
            // read "Incorrect syntax near ...", so most of them land here, and the raw message is
            // placed into the HTML.
            if (ex.Message.Contains("Incorrect syntax") || ex.Message.Contains("near"))
            {
                return "<div class='error-response'><h3>❌ SQL Syntax Error</h3><p>The generated query has syntax issues. Please try rephrasing your question.</p><p><strong>Error:</strong> " + ex.Message + "</p></div>";
            }
            else if (ex.Message.Contains("timeout") || ex.Message.Contains("time out"))
            {
                return "<div class='error-response'><h3>⏱\uFE0F Query Timeout</h3><p>Your request took too long to process. This usually happens when:</p><ul><li>Searching across very large date ranges</li><li>Requesting too much data at once</li><li>System is experiencing high load</li></ul><p><strong>Try:</strong> Being more specific with dates, or breaking your request into smaller parts.</p></div>";
            }

            // Any other database error, such as a missing column, gets the generic error block
            // with its message.
            return GenerateEnhancedErrorResponse("Database error: " + ex.Message);
        }
        catch (Exception ex)
        {
            return GenerateEnhancedErrorResponse("Execution error: " + ex.Message);
        }
    }

    /// <summary>
    /// Normalizes odd spellings of DISTINCT with case-insensitive regex passes, each working on the
    /// previous pass's output. For example, "select   distinct   Name" becomes "SELECT DISTINCT
    /// Name", and "DISTINCT(Name)" becomes "DISTINCT (Name)". Null or whitespace input is returned
    /// unchanged.
    /// </summary>
    private static string FixSqlSyntaxErrors(string sql)
    {
        if (string.IsNullOrWhiteSpace(sql))
        {
            return sql;
        }

        string fixedSql = sql;

        // Fix 1: SELECT DISTINCT syntax
        fixedSql = System.Text.RegularExpressions.Regex.Replace(fixedSql,
            @"SELECT\s+DISTINCT\s+", "SELECT DISTINCT ",
            System.Text.RegularExpressions.RegexOptions.IgnoreCase);

        // Empty parentheses are removed before the next pass, which would otherwise turn
        // DISTINCT() into DISTINCT ().
        fixedSql = System.Text.RegularExpressions.Regex.Replace(fixedSql,
            @"DISTINCT\(\)", "DISTINCT ",
            System.Text.RegularExpressions.RegexOptions.IgnoreCase);

        fixedSql = System.Text.RegularExpressions.Regex.Replace(fixedSql,
            @"DISTINCT([^\s])", "DISTINCT $1",
            System.Text.RegularExpressions.RegexOptions.IgnoreCase);

        // Collapses a doubled keyword, such as DISTINCT  DISTINCT from an earlier pass or the
        // model, into one.
        fixedSql = System.Text.RegularExpressions.Regex.Replace(fixedSql,
            @"DISTINCT\s+DISTINCT", "DISTINCT",
            System.Text.RegularExpressions.RegexOptions.IgnoreCase);

        fixedSql = System.Text.RegularExpressions.Regex.Replace(fixedSql,
            @"\(DISTINCT\)", "DISTINCT",
            System.Text.RegularExpressions.RegexOptions.IgnoreCase);

        return fixedSql;
    }

    /// <summary>
    /// Broader rewrite that also reshapes function arguments and whitespace; the result is trimmed.
    /// For example, "ISNULL(a. b)" becomes "ISNULL(a, b)", and all double quotes become single
    /// quotes. Null or whitespace input is returned as is.
    /// </summary>
    private static string ApplyAggressiveSqlFixing(string sql)
    {
        if (string.IsNullOrWhiteSpace(sql))
        {
            return sql;
        }

        string fixedSql = sql;

        // Fix 2: Convert incorrect dots to commas in function arguments
        fixedSql = System.Text.RegularExpressions.Regex.Replace(fixedSql,
            @"([a-zA-Z_]+)\s*\(([^)]+)\.\s*([^)]+)\)", "$1($2, $3)",
            System.Text.RegularExpressions.RegexOptions.IgnoreCase);

        // Fix 3: Replace double quotes with single quotes
        fixedSql = fixedSql.Replace("\"", "'");

        // Fix 4: Normalize spacing around <> ''
        fixedSql = System.Text.RegularExpressions.Regex.Replace(fixedSql,
            @"\s*<>\s*''", " <> ''",
            System.Text.RegularExpressions.RegexOptions.IgnoreCase);

        // Fix 5: Clean up extra spaces
        fixedSql = System.Text.RegularExpressions.Regex.Replace(fixedSql, @"\s+", " ");

        // Fix 6: Clean up spaces around parentheses and commas
        fixedSql = System.Text.RegularExpressions.Regex.Replace(fixedSql, @"\s*\(\s*", " (");
        // Combined with the previous pass, "COUNT ( x )" becomes "COUNT (x)" after the final Trim.
        fixedSql = System.Text.RegularExpressions.Regex.Replace(fixedSql, @"\s*\)\s*", ") ");
        // For example, "a ,b" becomes "a, b".
        fixedSql = System.Text.RegularExpressions.Regex.Replace(fixedSql, @"\s*,\s*", ", ");

        return fixedSql.Trim();
    }

    /// <summary>
    /// Repairs malformed DATEFROMPARTS calls, empty-string comparisons on LeaveType and quoting,
    /// then normalizes spacing around commas and operators. Null or whitespace input is returned
    /// unchanged.
    /// </summary>
    private static string FixAllSqlErrors(string sql)
    {
        if (string.IsNullOrWhiteSpace(sql))
        {
            return sql;
        }

        // The order of the passes matters. "DATEFROMPARTS(YEAR(GETDATE())).1, 15)" becomes
        // "DATEFROMPARTS(YEAR(GETDATE()), 1, 15)". The general pass turns "DATEFROMPARTS(@Yr.3,
        // 1)" into "DATEFROMPARTS(@Yr, 3, 1)" but leaves "DATEFROMPARTS(t.Yr, 1, 1)" alone,
        // because a letter follows the dot. The LeaveType passes must run before the general
        // double-to-single quote swap, which would otherwise leave != '' with its != operator.
        string fixedSql = sql;

        // Enhanced Fix 1: DATEFROMPARTS syntax
        fixedSql = System.Text.RegularExpressions.Regex.Replace(fixedSql,
            @"DATEFROMPARTS\s*\(\s*YEAR\s*\(\s*GETDATE\s*\(\s*\)\s*\)\s*\)\s*\.\s*(\d+)\s*,\s*(\d+)\s*\)",
            "DATEFROMPARTS(YEAR(GETDATE()), $1, $2)",
            System.Text.RegularExpressions.RegexOptions.IgnoreCase);

        // Fix 2: More general DATEFROMPARTS fix
        fixedSql = System.Text.RegularExpressions.Regex.Replace(fixedSql,
            @"DATEFROMPARTS\s*\(([^)]+)\.(?![A-Za-z_\[])\s*([^)]+)\)",
            "DATEFROMPARTS($1, $2)",
            System.Text.RegularExpressions.RegexOptions.IgnoreCase);

        // Fix 3: Handle double quotes for empty strings
        fixedSql = System.Text.RegularExpressions.Regex.Replace(fixedSql,
            @"LeaveType\s*<>\s*""""",
            "LeaveType <> ''",
            System.Text.RegularExpressions.RegexOptions.IgnoreCase);

        // Fix 4: Handle != operator
        fixedSql = System.Text.RegularExpressions.Regex.Replace(fixedSql,
            @"LeaveType\s*!=\s*""""",
            "LeaveType <> ''",
            System.Text.RegularExpressions.RegexOptions.IgnoreCase);

        // Fix 5: Quote normalization
        fixedSql = System.Text.RegularExpressions.Regex.Replace(fixedSql,
            @"""(.*?)""",
            "'$1'",
            System.Text.RegularExpressions.RegexOptions.IgnoreCase);

        // Fix 6: Space normalization
        fixedSql = System.Text.RegularExpressions.Regex.Replace(fixedSql, @"\s+", " ");
        // After whitespace runs collapse to single spaces, each comma is set to one trailing
        // space.
        fixedSql = System.Text.RegularExpressions.Regex.Replace(fixedSql, @"\s*,\s*", ", ");
        // For example, "Status=1" becomes "Status = 1".
        fixedSql = System.Text.RegularExpressions.Regex.Replace(fixedSql, @"\s*=\s*", " = ");
        // For example, "a<>b" becomes "a <> b".
        fixedSql = System.Text.RegularExpressions.Regex.Replace(fixedSql, @"\s*<>\s*", " <> ");

        return fixedSql.Trim();
    }

    /// <summary>
    /// Chooses a count, fills it into the template and picks one of four layouts. The count comes
    /// from an EmployeeCount column, then a lone numeric column, then distinct Employee_Code_Id
    /// values, and otherwise the row count. "{{count}}" is replaced before "{count}", because the
    /// reverse order would leave "{42}" inside double braces. Throws if records is null.
    /// </summary>
    private static string FormatSimplifiedAttendanceResponse(
         string template,
         List<Dictionary<string, object>> records,
         QueryIntent intent)
    {
        // 1. Extract count
        int count = 0;
        bool hasData = false;

        // EmployeeCount takes priority even when other columns are present, and only the first row
        // is read.
        if (records.Count > 0 && records[0].ContainsKey("EmployeeCount"))
        {
            count = Convert.ToInt32(records[0]["EmployeeCount"]);
            hasData = count > 0;
        }
        else if (records.Count > 0 && records[0].Count == 1 && IsNumericValue(records[0].Values.First()))
        {
            // Single value result
            object value = records[0].Values.First();
            // For example, a single row {Total: 42} gives a count of 42.
            count = Convert.ToInt32(value);
            hasData = count > 0;
        }
        else if (records.Count > 0 && records[0].ContainsKey("Employee_Code_Id"))
        {
            // Count distinct employee IDs
            count = records.Select(r => r["Employee_Code_Id"]).Distinct().Count();
            // For example, rows with Employee_Code_Id E1, E1 and E2 give a count of 2, not 3.
            hasData = count > 0;
        }
        else
        {
            // This is the fallback for detail rows with no recognized column; an empty list gives
            // 0.
            count = records.Count;
            hasData = count > 0;
        }

        // 2. Simple template replacement
        template = template.Replace("{{count}}", count.ToString())
                          .Replace("{count}", count.ToString());

        // 3. Check if this is a count-only query
        bool isCountOnlyQuery = intent?.IntentType == "count_query" ||
                               (records.Count > 0 && records[0].ContainsKey("EmployeeCount"));

        // 4. Return ONLY count number and message - NO TABLE AT ALL
        if (isCountOnlyQuery && hasData)
        {
            // Only the number and the filled template are shown. No rows are rendered, even if the
            // query returned detail columns.
            return $@"
        <div class='attendance-response simple-count'>
            <div class='count-display'>
                <div class='count-number'>{count}</div>
                <div class='count-label'>Employees</div>
            </div>
            <p class='count-description'>{template}</p>
        </div>";
        }
        else if (isCountOnlyQuery && !hasData)
        {
            // A count-only query with a zero count drops the template and shows only the fixed
            // message.
            return $@"
        <div class='attendance-response'>
            <div class='no-data-message'>
                <i class='fas fa-info-circle'></i>
                No records found matching your criteria.
            </div>
        </div>";
        }
        else if (records.Count > 0 && !isCountOnlyQuery)
        {
            // OTHER QUERIES (non-count) can have tables
            string tableHtml = RenderSimplifiedTable(records);

            // Reached only when rows exist and the query is not count-only. Any other empty result
            // falls through to the final block, which still shows the template text.
            return $@"
        <div class='attendance-response with-data'>
            <div class='response-summary'>
                <p>{template}</p>
            </div>
            {tableHtml}
        </div>";
        }

        // 5. No data message
        return $@"
    <div class='attendance-response'>
        <p>{template}</p>
        <div class='no-data-message'>
            <i class='fas fa-info-circle'></i>
            No records found matching your criteria.
        </div>
    </div>";
    }

    /// <summary>
    /// Only boxed primitive numeric types pass. A number held as a string, or an unsigned type,
    /// returns false, so such a single-column row falls to the later count branches.
    /// </summary>
    private static bool IsNumericValue(object value)
    {
        return value is byte || value is short || value is int || value is long ||
               value is decimal || value is double || value is float;
    }
}
