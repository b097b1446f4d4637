/*
 * Turns a chat question into one of several things: a context-enriched message, a date-reminder
 * reply, an access verdict on generated SQL, an intent-extraction prompt, or ready-made SQL for
 * analytical questions. EnrichWithContext reads the per-session SessionContext from the shared
 * sessionContexts dictionary under _sessionLock. It appends the remembered date and shift phrases
 * when a short or referring question lacks its own. TryBuildAdvancedQuery tests the lower-cased
 * question against an ordered list of patterns and hands the first match to a builder. Each
 * builder derives a date clause, a threshold and an access clause, then returns an
 * AdvancedQueryResult holding the SQL, a category key, a description and a result type.
 */
using System;
using System.Web.UI;
using System.Web.Services;
using System.Web.Script.Serialization;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Web;
using Newtonsoft.Json;

public partial class ChatBot_ChatBotAI : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    // ══════════════════════════════════════════════════════
    //  ENRICH QUESTION WITH SESSION CONTEXT
    //  If user says "list them" → "who were present today"
    //  If user says "same shift" → "present in 8am shift today"
    // ══════════════════════════════════════════════════════
    private static string EnrichWithContext(string message, string sessionId, ChatSession session)
    {
        // The lower-cased copy is used only for the follow-up test. The date and shift checks
        // below run on the original message with IgnoreCase, and anything appended keeps the
        // user's own wording and casing.
        string lower = message.ToLower().Trim();

        // Questions that are not follow-ups come back unchanged, so stored context never alters a
        // self-contained question.
        if (!IsFollowUpQuestion(lower))
            return message;

        SessionContext ctx = null;
        // sessionContexts is shared by all requests, so it is read under _sessionLock. Only the
        // reference is taken inside the lock, and its fields are read after the lock is released.
        lock (_sessionLock)
        {
            if (sessionContexts.ContainsKey(sessionId))
                ctx = sessionContexts[sessionId];
        }

        // A session with no stored context gets its message back unchanged.
        if (ctx == null) return message;

        string enriched = message;

        // Add last date ONLY if user did not already specify a date in this question
        bool questionHasDate = System.Text.RegularExpressions.Regex.IsMatch(
            message,
            @"\b(today|yesterday|this week|last week|this month|last month|this year" +
            @"|\d{4}|jan|feb|mar|apr|may|jun|jul|aug|sep|oct|nov|dec)\b",
            System.Text.RegularExpressions.RegexOptions.IgnoreCase);

        // The remembered period is added only when the question names none of its own. For
        // example, "list them" with LastDateType "today" becomes "list them today", while "list
        // them yesterday" is left alone.
        if (!questionHasDate)
        {
            // The date is appended before the shift, so the result reads like "list them today in
            // 08:00 shift".
            string dateAppend = BuildDateAppend(ctx);
            if (!string.IsNullOrEmpty(dateAppend))
                enriched = enriched + dateAppend;
        }

        // Add last shift ONLY if user did not already specify a shift
        bool questionHasShift = System.Text.RegularExpressions.Regex.IsMatch(
            message,
            @"\d{1,2}[\.:]\d{2}\s*(am|pm)|\d{1,2}\s*(am|pm)\s*shift",
            System.Text.RegularExpressions.RegexOptions.IgnoreCase);

        // The shift test above only recognises times written with am or pm, such as "9:30 pm" or
        // "8 am shift". A remembered LastShiftTime is appended as stored.
        if (!questionHasShift && !string.IsNullOrEmpty(ctx.LastShiftTime))
            enriched = enriched + " in " + ctx.LastShiftTime + " shift";

        return enriched;
    }

    /// <summary>
    /// Expects lower-case input, because the patterns are case-sensitive here. The first rule
    /// treats any question under 50 characters as a follow-up when it has no month, year, "today",
    /// "yesterday", "this" or "last" word. For example, "who were late" qualifies, and "who were
    /// late today" does not.
    /// </summary>
    private static bool IsFollowUpQuestion(string q)
    {
        if (q.Length < 50 && !System.Text.RegularExpressions.Regex.IsMatch(q,
            @"\b(jan|feb|mar|apr|may|jun|jul|aug|sep|oct|nov|dec|today|yesterday|this|last|\d{4})\b"))
            return true;

        // Longer questions, or ones that already name a period, still count as follow-ups when
        // they refer back with words like "them", "those", "same" or "list them".
        if (System.Text.RegularExpressions.Regex.IsMatch(q,
            @"\b(them|those|these|same|among them|of them|list me|show me|list them|show all|who are they|who are those)\b"))
            return true;

        return false;
    }

    private static string BuildDateAppend(SessionContext ctx)
    {
        // A null LastDateType is treated as empty and ends with "". Each phrase carries its own
        // leading space, so the caller can append it directly.
        switch ((ctx.LastDateType ?? "").ToLower())
        {
            case "today": return " today";
            case "yesterday": return " yesterday";
            case "this_week": return " this week";
            case "last_week": return " last week";
            case "this_month": return " this month";
            case "last_month": return " last month";
            case "this_year": return " this year";

            case "specific_date":
                // A specific date is used only when LastDateValue is set. A date range needs both
                // ends, for example " from 2025-01-01 to 2025-01-07". A missing part falls through
                // to the empty result.
                if (!string.IsNullOrEmpty(ctx.LastDateValue))
                    return " on " + ctx.LastDateValue;
                break;

            case "date_range":
                if (!string.IsNullOrEmpty(ctx.LastDateFrom) && !string.IsNullOrEmpty(ctx.LastDateTo))
                    return " from " + ctx.LastDateFrom + " to " + ctx.LastDateTo;
                break;
        }
        // An unknown type or missing values give "", and the caller then appends nothing.
        return "";
    }

    // ══════════════════════════════════════════════════════
    //  PRE-VALIDATION: Catch missing dates BEFORE Claude
    // ══════════════════════════════════════════════════════
    private static string ValidateDateRequirement(SqlBuilder.QueryIntent intent, string originalMessage)
    {
        // Summary questions are never blocked, whatever date they carry.
        if ((intent.QueryType ?? "").ToLower() == "summary") return null;

        // "unknown" is the value the intent prompt asks for when the question names no period, so
        // it counts the same as a missing date type.
        bool hasDateType = !string.IsNullOrEmpty(intent.DateType) &&
                           intent.DateType.ToLower() != "unknown";
        bool hasEmp = !string.IsNullOrEmpty(intent.EmpCode) ||
                           !string.IsNullOrEmpty(intent.EmpName);

        // Either a date or an employee code or name is enough to proceed. null means the question
        // passes, and only when both are missing is the reminder HTML returned.
        if (hasDateType || hasEmp) return null;

        // The label fills every {0} in the template, so a late query shows examples like "Who came
        // late today?". An unknown type reads as "matched".
        string queryLabel = BuildTypeLabel(intent.QueryType);

        return string.Format(
            @"<div class='tia-response'
                  style='border-left:3px solid #f59e0b;
                         padding:14px 16px;background:#fffbeb;
                         border-radius:8px;'>
    <div style='font-weight:600;color:#b45309;
                margin-bottom:8px;font-size:14px;'>
        &#128197; Please include a date or time period
    </div>
    <p style='color:#92400e;font-size:13px;margin-bottom:12px;'>
        I can show employees who <strong>{0}</strong>,
        but I need a date to keep the query fast and accurate.
    </p>
    <div style='font-size:13px;color:#78350f;'>
        <strong>Try asking like this:</strong>
        <ul style='margin:6px 0 0 16px;line-height:2;'>
            <li>Who {0} <strong>today</strong>?</li>
            <li>Who {0} <strong>on 4th Jan 2025</strong>?</li>
            <li>How many {0} <strong>this month</strong>?</li>
            <li>List employees who {0} <strong>this week</strong></li>
        </ul>
    </div>
</div>",
            queryLabel);
    }

    // ══════════════════════════════════════════════════════
    //  SECURITY CHECK ON GENERATED SQL
    // ══════════════════════════════════════════════════════
    private static string CheckAccessSecurity(string sql, UserContext userContext)
    {
        // Returns null to allow the SQL, or a message string to refuse it.
        ChatbotAccessPolicy policy = userContext.AccessPolicy;

        // Super admin / no restriction - allow everything
        if (policy == null || policy.IsSuperAdmin) return null;

        // A null or super-admin policy has already returned. Only the Individual scope is checked
        // below, and every other scope falls through to null.
        string upperSql = sql.ToUpper();

        // Individual user - must always filter by their own employee code: the policy's own filter
        // (Employee_Code_Id='<own code>', or 1=0 for a login without one), not just name the column
        if (policy.Scope == ChatbotAccessPolicy.ScopeType.Individual)
        {
            // The leading "AND " is stripped so the filter matches wherever it sits in the SQL,
            // including straight after WHERE. For example, "AND Employee_Code_Id='E1'" must appear
            // as "Employee_Code_Id='E1'", spacing included, though case is ignored. An empty
            // fragment is refused outright.
            string ownFilter = Regex.Replace((policy.SqlWhereFragment ?? "").Trim(), @"^AND\s+", "", RegexOptions.IgnoreCase);
            if (ownFilter.Length == 0 || upperSql.IndexOf(ownFilter, StringComparison.OrdinalIgnoreCase) < 0)
                return "Access denied: employee filter missing.";
        }

        return null;
    }

    // ══════════════════════════════════════════════════════
    //  INTENT PROMPT BUILDER
    // ══════════════════════════════════════════════════════
    private static string BuildIntentPrompt(string userQuestion)
    {
        // The web server's clock gives the reference date, in invariant yyyy-MM-dd form, so
        // relative words like "yesterday" can be resolved to concrete dates.
        string today = DateTime.Now.ToString("yyyy-MM-dd",
            System.Globalization.CultureInfo.InvariantCulture);

        // In this format string, {{ and }} produce literal JSON braces and doubled quotes produce
        // single quotes. {0} is the date, and {1} inserts the question as given between quotes.
        return string.Format(
            @"Extract attendance query intent for TimeCheck HR system.
Today={0}.

Rules:
1. If no date or period in question, set dateType=""unknown""
2. Extract shift from question (""9:30PM shift"" -> shiftTime=""21:30"")
3. responseText must always be empty string """"
4. For combined queries (""present AND late""), pick dominant type

Question: ""{1}""

Return ONLY JSON (no markdown):
{{
  ""queryType"":   ""late|absent|present|leave|onduty|overtime|permission|earlyout|break|shift|location|summary|general"",
  ""resultType"":  ""count|list"",
  ""dateType"":    ""today|yesterday|this_week|last_week|this_month|last_month|this_year|specific_date|date_range|unknown"",
  ""dateValue"":   ""YYYY-MM-DD or empty"",
  ""dateFrom"":    ""YYYY-MM-DD or empty"",
  ""dateTo"":      ""YYYY-MM-DD or empty"",
  ""empCode"":     ""employee code or empty"",
  ""empName"":     ""name or empty"",
  ""department"":  ""dept or empty"",
  ""leaveType"":   ""CL|SL|EL or empty"",
  ""odStatus"":    ""Approved|Pending|Rejected or empty"",
  ""shiftTime"":   ""HH:MM 24hr or empty"",
  ""responseText"":""""
}}

Examples:
Q:who are all late on 4th jan 2025
A:{{""queryType"":""late"",""resultType"":""list"",""dateType"":""specific_date"",""dateValue"":""2025-01-04"",""dateFrom"":"""",""dateTo"":"""",""empCode"":"""",""empName"":"""",""department"":"""",""leaveType"":"""",""odStatus"":"""",""shiftTime"":"""",""responseText"":""""}}

Q:how many present in 8am shift on 4th jan 2025
A:{{""queryType"":""present"",""resultType"":""count"",""dateType"":""specific_date"",""dateValue"":""2025-01-04"",""dateFrom"":"""",""dateTo"":"""",""empCode"":"""",""empName"":"""",""department"":"""",""leaveType"":"""",""odStatus"":"""",""shiftTime"":""08:00"",""responseText"":""""}}

Q:how many on leave in 9:30pm shift on 24 feb 2025
A:{{""queryType"":""leave"",""resultType"":""count"",""dateType"":""specific_date"",""dateValue"":""2025-02-24"",""dateFrom"":"""",""dateTo"":"""",""empCode"":"""",""empName"":"""",""department"":"""",""leaveType"":"""",""odStatus"":"""",""shiftTime"":""21:30"",""responseText"":""""}}

Q:who are late
A:{{""queryType"":""late"",""resultType"":""list"",""dateType"":""unknown"",""dateValue"":"""",""dateFrom"":"""",""dateTo"":"""",""empCode"":"""",""empName"":"""",""department"":"""",""leaveType"":"""",""odStatus"":"""",""shiftTime"":"""",""responseText"":""""}}",
            today, userQuestion);
    }

    // ══════════════════════════════════════════════════════
    //  ADVANCED QUERY ROUTER
    //  Pattern-matched questions get hand-written SQL
    // ══════════════════════════════════════════════════════
    private static AdvancedQueryResult TryBuildAdvancedQuery(string userQuestion, string accessFilter, string sessionDate, string sessionDateType)
    {
        // A null question becomes empty and matches nothing. The lower-cased text is what every
        // pattern and builder sees as q, and only the two streak builders also receive the
        // original question.
        string lower = (userQuestion ?? "").ToLower().Trim();

        // Patterns are tried in order and the first match wins, so streak wording takes priority.
        // For example, "absent 3 days in a row" goes to the streak query, not the
        // absent-more-than-N query below.
        if (Regex.IsMatch(lower,
            @"\b(continuous|consecutiv|streak|row|running|back.to.back)\b.*\b(absent|absence)\b|\b(absent|absence)\b.*\b(continuous|consecutiv|streak|row|running|back.to.back)\b"))
            return AdvBuildConsecutiveAbsent(userQuestion, accessFilter, lower);

        if (Regex.IsMatch(lower,
            @"\b(continuous|consecutiv|streak|row|running)\b.*\b(late|delay)\b|\b(late|delay)\b.*\b(continuous|consecutiv|streak|row|running)\b"))
            return AdvBuildConsecutiveLate(userQuestion, accessFilter, lower);

        // Checked before the absent-count rule, so "not absent" or "no absence" lists perfect
        // attendance instead of counting absences.
        if (Regex.IsMatch(lower,
            @"\b(never absent|perfect attendance|not absent|no absence|zero absence|100.?percent|fully present)\b"))
            return AdvBuildPerfectAttendance(accessFilter, lower);

        // Matches "absent more than 3 days" or "more than 5 days absent".
        if (Regex.IsMatch(lower,
            @"\babsent.{0,30}(more than|greater than|over|above|atleast|at least).{0,10}(\d+).{0,10}(day|time|occasion)|\bmore than \d+ day.{0,10}absent\b"))
            return AdvBuildAbsentMoreThanN(accessFilter, lower);

        if (Regex.IsMatch(lower,
            @"\b(late|latein).{0,30}(more than|greater than|over|above|atleast|at least).{0,10}(\d+).{0,10}(time|day|occasion)"))
            return AdvBuildLateMoreThanN(accessFilter, lower);

        // Matches ranking words with or without a number, as in "top 5 late" or "most overtime".
        // Count-threshold questions have already been taken by the two rules above.
        if (Regex.IsMatch(lower,
            @"\b(top|highest|most|maximum|ranking)\b.{0,20}\b\d+\b.{0,30}\b(late|overtime|ot|absent|early.?out)\b|\b(top|highest|most)\b.{0,30}\b(late|overtime|ot|absent|early.?out)\b"))
            return AdvBuildTopN(accessFilter, lower);

        // Employee-wise wording is tested before department-wise and shift-wise, so a question
        // with both goes to the per-employee summary.
        if (Regex.IsMatch(lower,
            @"\b(summary|report|overview)\b.{0,30}\b(per employee|employee.?wise|each employee)\b|\b(employee.?wise|per employee|each employee)\b.{0,30}\b(summary|report|attendance)\b"))
            return AdvBuildEmployeeWiseSummary(accessFilter, lower);

        if (Regex.IsMatch(lower,
            @"\b(department.?wise|dept.?wise|by department|departmentwise|by dept)\b"))
            return AdvBuildDepartmentWiseSummary(accessFilter, lower);

        if (Regex.IsMatch(lower,
            @"\b(shift.?wise|by shift|each shift|per shift)\b"))
            return AdvBuildShiftWiseSummary(accessFilter, lower);

        if (Regex.IsMatch(lower,
            @"\b(compare|comparison|vs|versus|difference)\b.{0,30}\b(overtime|ot|late|absent)\b|\b(overtime|ot)\b.{0,30}\b(compare|trend)\b"))
            return AdvBuildComparison(accessFilter, lower);

        if (Regex.IsMatch(lower,
            @"\b(first.?(check.?in|arrival|in.?time)|earliest.?(check.?in|arrival)|last.?(check.?out|departure|out.?time)|latest.?(check.?out|departure))\b"))
            return AdvBuildFirstLastCheckIn(accessFilter, lower);

        if (Regex.IsMatch(lower,
            @"\b(every day|all day|each day|always)\b.{0,20}\b(early.?out|left early|earlyout)\b|\b(early.?out|left early)\b.{0,20}\b(every day|all day|each day|always)\b"))
            return AdvBuildAlwaysEarlyOut(accessFilter, lower);

        // This broad rule also catches plain questions such as "who came late today", so it sits
        // after the more specific late patterns.
        if (Regex.IsMatch(lower,
            @"\b(present|came).{0,20}(late|delayed|latein)|(late|delayed).{0,20}(present|came)|\b(both present and late|present but late)\b"))
            return AdvBuildPresentAndLate(accessFilter, lower);

        if (Regex.IsMatch(lower,
            @"\b(trend|improving|worsening|getting better|getting worse|pattern)\b"))
            return AdvBuildAttendanceTrend(accessFilter, lower);

        // null means no pattern matched and no hand-written SQL applies.
        return null;
    }

    // ══════════════════════════════════════════════════════
    //  ADVANCED QUERY HELPERS
    // ══════════════════════════════════════════════════════
    private static string AdvExtractDateWhere(string q)
    {
        // "4th jan 2025" → single day
        Match dayMatch = Regex.Match(q,
            @"(\d{1,2})(st|nd|rd|th)?\s+(jan|feb|mar|apr|may|jun|jul|aug|sep|oct|nov|dec)[a-z]*\s+(\d{4})",
            RegexOptions.IgnoreCase);
        // A day with month and year comes first. For example, "4th jan 2025" or "4 january 2025"
        // becomes a single-day filter, taking priority over the month-only form that would also
        // match inside it.
        if (dayMatch.Success)
        {
            try
            {
                // Ordinal suffixes are stripped only after a digit, turning "4th jan 2025" into "4
                // jan 2025" so DateTime.Parse accepts it.
                string cleaned = Regex.Replace(dayMatch.Value, @"(?<=\d)(st|nd|rd|th)", "", RegexOptions.IgnoreCase).Trim();
                // An impossible day such as "31 feb 2025" throws, is caught, and falls through to
                // the month pattern, which then filters the whole of February 2025.
                DateTime day = DateTime.Parse(cleaned, System.Globalization.CultureInfo.InvariantCulture);
                return "CAST(Date AS DATE)='" + day.ToString("yyyy-MM-dd") + "'";
            }
            catch
            {
            }
        }

        // "jan 2025" → whole month
        Match monthMatch = Regex.Match(q,
            @"\b(jan(?:uary)?|feb(?:ruary)?|mar(?:ch)?|apr(?:il)?|may|jun(?:e)?|jul(?:y)?|aug(?:ust)?|sep(?:tember)?|oct(?:ober)?|nov(?:ember)?|dec(?:ember)?)\s+(\d{4})\b",
            RegexOptions.IgnoreCase);
        // Prefixing "1 " makes "jan 2025" parse as the first of the month. It yields
        // YEAR(Date)=2025 AND MONTH(Date)=1.
        if (monthMatch.Success)
        {
            try
            {
                DateTime monthStart = DateTime.Parse("1 " + monthMatch.Value,
                    System.Globalization.CultureInfo.InvariantCulture);
                return string.Format("YEAR(Date)={0} AND MONTH(Date)={1}", monthStart.Year, monthStart.Month);
            }
            catch
            {
            }
        }

        // Relative periods are found by case-sensitive substring tests, so q is expected in lower
        // case. They are tried in the order shown, and "this month" has no test because it is the
        // same as the default below.
        if (q.Contains("today"))
            return "CAST(Date AS DATE)=CAST(GETDATE() AS DATE)";
        if (q.Contains("yesterday"))
            return "CAST(Date AS DATE)=CAST(DATEADD(DAY,-1,GETDATE()) AS DATE)";
        // Counts back from the server's weekday number. With Sunday as day 1, a Wednesday (4)
        // subtracts 3 days, giving Sunday through today. The start day follows the server's
        // DATEFIRST setting.
        if (q.Contains("this week"))
            return "CAST(Date AS DATE)>=CAST(DATEADD(DAY,-(DATEPART(WEEKDAY,GETDATE())-1),GETDATE()) AS DATE) AND CAST(Date AS DATE)<=CAST(GETDATE() AS DATE)";
        // On a Wednesday (4), this covers today minus 10 through today minus 4, which is the
        // previous Sunday-to-Saturday week under the same weekday numbering.
        if (q.Contains("last week"))
            return "CAST(Date AS DATE)>=CAST(DATEADD(DAY,-(DATEPART(WEEKDAY,GETDATE())+6),GETDATE()) AS DATE) AND CAST(Date AS DATE)<=CAST(DATEADD(DAY,-(DATEPART(WEEKDAY,GETDATE())),GETDATE()) AS DATE)";
        if (q.Contains("last month"))
            return "YEAR(Date)=YEAR(DATEADD(MONTH,-1,GETDATE())) AND MONTH(Date)=MONTH(DATEADD(MONTH,-1,GETDATE()))";
        // A half-open range on the raw Date keeps any time-of-day on 31 December inside the year.
        if (q.Contains("this year"))
            return "Date>=DATEFROMPARTS(YEAR(GETDATE()),1,1) AND Date<DATEFROMPARTS(YEAR(GETDATE())+1,1,1)";

        // Default: current month
        return "YEAR(Date)=YEAR(GETDATE()) AND MONTH(Date)=MONTH(GETDATE())";
    }

    private static string AdvBuildAccessClause(string accessFilter)
    {
        // Returns "" or text starting with "AND ", because every builder places the result
        // straight after a complete condition. For example, "Dept='X'" becomes "AND Dept='X'".
        if (string.IsNullOrEmpty(accessFilter)) return "";

        string trimmed = accessFilter.Trim();
        if (trimmed.StartsWith("AND ", StringComparison.OrdinalIgnoreCase))
            return trimmed;

        return "AND " + trimmed;
    }

    private static int AdvExtractMinDays(string q, int defaultVal)
    {
        // Takes the first number in the text, with or without a lead-in like "more than". In
        // "absent more than 3 days" that is 3, and in text that starts with a date, the day comes
        // first.
        Match match = Regex.Match(q,
            @"(?:more than|atleast|at least|over|above|greater than|\b)\s*(\d+)\s*(?:day|time|occasion|consecutive)?",
            RegexOptions.IgnoreCase);
        int days;
        // Only 1 to 99 is accepted. Zero, a year such as 2025, or a non-number gives defaultVal.
        if (match.Success && int.TryParse(match.Groups[1].Value, out days) && days > 0 && days < 100)
            return days;

        return defaultVal;
    }

    private static int AdvExtractNumber(string q, int defaultVal)
    {
        // The lookahead stops a number from being cut short, so "2025" is never read as "202". It
        // also rejects a day written as "4th" or "4 jan 2025", so "top 5 on 4th jan 2025" yields
        // 5.
        Match match = Regex.Match(q,
            @"(?:top|more than|over|above|atleast|at least|greater than|\b)\s*(\d+)(?!\d|\s*(?:st|nd|rd|th)\b|\s*(?:jan|feb|mar|apr|may|jun|jul|aug|sep|oct|nov|dec)[a-z]*\s+\d{4})",
            RegexOptions.IgnoreCase);
        int number;
        // Only the first candidate is tried. If it falls outside 1 to 500, defaultVal is used
        // rather than a later number.
        if (match.Success && int.TryParse(match.Groups[1].Value, out number) && number > 0 && number <= 500)
            return number;

        return defaultVal;
    }

    // ══════════════════════════════════════════════════════
    //  CONSECUTIVE ABSENT (gaps-and-islands)
    // ══════════════════════════════════════════════════════
    private static AdvancedQueryResult AdvBuildConsecutiveAbsent(string question, string accessFilter, string q)
    {
        string dateWhere = AdvExtractDateWhere(q);
        // Two or more consecutive days is the default when the question names no count.
        int minDays = AdvExtractMinDays(q, 2);

        // Gaps-and-islands: subtracting each employee's row number from consecutive dates gives a
        // constant key. For example, absences on 3, 4 and 5 Jan (rows 1, 2 and 3) all key to 2
        // Jan, while 8 Jan (row 4) keys to 4 Jan and starts a new streak. Only Absent rows are
        // numbered, so any non-absent calendar day in between ends a streak.
        string sql = string.Format(
            @"WITH AbsentDates AS (
    SELECT Employee_Code_Id, Employee_FirstName,
           CAST(Date AS DATE) AS AbsDate
    FROM VW_FetchDataFromProcessedData_Bot
    WHERE Attendance='Absent' AND {0} {1}
),
Islands AS (
    SELECT Employee_Code_Id, Employee_FirstName, AbsDate,
           DATEADD(DAY,-ROW_NUMBER() OVER (
               PARTITION BY Employee_Code_Id ORDER BY AbsDate
           ), AbsDate) AS IslandKey
    FROM AbsentDates
),
Streaks AS (
    SELECT Employee_Code_Id, Employee_FirstName,
           MIN(AbsDate) AS StreakStart,
           MAX(AbsDate) AS StreakEnd,
           COUNT(*)     AS ConsecutiveDays
    FROM Islands
    GROUP BY Employee_Code_Id, Employee_FirstName, IslandKey
    HAVING COUNT(*) >= {2}
)
SELECT Employee_Code_Id   AS [Emp Code],
       Employee_FirstName  AS [Name],
       StreakStart          AS [Absent From],
       StreakEnd            AS [Absent To],
       ConsecutiveDays      AS [Consecutive Days]
FROM Streaks
ORDER BY ConsecutiveDays DESC, StreakStart ASC",
            dateWhere, AdvBuildAccessClause(accessFilter), minDays);

        return new AdvancedQueryResult
        {
            Sql = sql,
            QueryCategory = "consecutive_absent",
            Description = "Employees with " + minDays + "+ consecutive absent days",
            ResultType = "list"
        };
    }

    // ══════════════════════════════════════════════════════
    //  CONSECUTIVE LATE (gaps-and-islands)
    // ══════════════════════════════════════════════════════
    private static AdvancedQueryResult AdvBuildConsecutiveLate(string question, string accessFilter, string q)
    {
        string dateWhere = AdvExtractDateWhere(q);
        // Uses the same island technique as the absent streak, but over Present rows with
        // LateInMins above zero. It also reports the average and maximum late minutes within each
        // streak.
        int minDays = AdvExtractMinDays(q, 2);

        string sql = string.Format(
            @"WITH LateDates AS (
    SELECT Employee_Code_Id, Employee_FirstName,
           CAST(Date AS DATE) AS LateDate, LateInMins
    FROM VW_FetchDataFromProcessedData_Bot
    WHERE LateInMins>0 AND Attendance='Present' AND {0} {1}
),
Islands AS (
    SELECT Employee_Code_Id, Employee_FirstName,
           LateDate, LateInMins,
           DATEADD(DAY,-ROW_NUMBER() OVER (
               PARTITION BY Employee_Code_Id ORDER BY LateDate
           ), LateDate) AS IslandKey
    FROM LateDates
),
Streaks AS (
    SELECT Employee_Code_Id, Employee_FirstName,
           MIN(LateDate)   AS StreakStart,
           MAX(LateDate)   AS StreakEnd,
           COUNT(*)        AS ConsecutiveDays,
           AVG(LateInMins) AS AvgLateMinutes,
           MAX(LateInMins) AS MaxLateMinutes
    FROM Islands
    GROUP BY Employee_Code_Id, Employee_FirstName, IslandKey
    HAVING COUNT(*) >= {2}
)
SELECT Employee_Code_Id            AS [Emp Code],
       Employee_FirstName           AS [Name],
       StreakStart                  AS [Late From],
       StreakEnd                    AS [Late To],
       ConsecutiveDays              AS [Consecutive Days],
       CAST(AvgLateMinutes AS INT)  AS [Avg Late (min)],
       CAST(MaxLateMinutes AS INT)  AS [Max Late (min)]
FROM Streaks
ORDER BY ConsecutiveDays DESC, StreakStart ASC",
            dateWhere, AdvBuildAccessClause(accessFilter), minDays);

        return new AdvancedQueryResult
        {
            Sql = sql,
            QueryCategory = "consecutive_late",
            Description = "Employees late for " + minDays + "+ consecutive days",
            ResultType = "list"
        };
    }

    // ══════════════════════════════════════════════════════
    //  PERFECT ATTENDANCE (never absent)
    // ══════════════════════════════════════════════════════
    private static AdvancedQueryResult AdvBuildPerfectAttendance(string accessFilter, string q)
    {
        string dateWhere = AdvExtractDateWhere(q);
        // The access clause is built once because it is applied in both CTEs, keeping the
        // working-day and absent-day sets for the same employees.
        string accessClause = AdvBuildAccessClause(accessFilter);

        // The left join keeps employees with no Absent rows, and the outer filter keeps only those
        // whose absent count is null or zero. The 0 and 100.0 columns are constants, and employees
        // with no rows at all in the period are not listed.
        string sql = string.Format(
            @"WITH AllDays AS (
    SELECT Employee_Code_Id, Employee_FirstName,
           COUNT(DISTINCT CAST(Date AS DATE)) AS TotalWorkingDays
    FROM VW_FetchDataFromProcessedData_Bot
    WHERE {0} AND Attendance NOT IN ('Weekly Off','Holiday') {1}
    GROUP BY Employee_Code_Id, Employee_FirstName
),
AbsentDays AS (
    SELECT Employee_Code_Id,
           COUNT(DISTINCT CAST(Date AS DATE)) AS AbsentDays
    FROM VW_FetchDataFromProcessedData_Bot
    WHERE Attendance='Absent' AND {0} {1}
    GROUP BY Employee_Code_Id
)
SELECT a.Employee_Code_Id   AS [Emp Code],
       a.Employee_FirstName  AS [Name],
       a.TotalWorkingDays    AS [Working Days],
       0                     AS [Absent Days],
       CAST(100.0 AS DECIMAL(5,1)) AS [Attendance %]
FROM AllDays a
LEFT JOIN AbsentDays ab ON a.Employee_Code_Id=ab.Employee_Code_Id
WHERE ISNULL(ab.AbsentDays,0)=0
ORDER BY a.Employee_FirstName ASC",
            dateWhere, accessClause);

        return new AdvancedQueryResult
        {
            Sql = sql,
            QueryCategory = "perfect_attendance",
            Description = "Employees with perfect attendance (never absent)",
            ResultType = "list"
        };
    }

    // ══════════════════════════════════════════════════════
    //  ABSENT MORE THAN N DAYS
    // ══════════════════════════════════════════════════════
    private static AdvancedQueryResult AdvBuildAbsentMoreThanN(string accessFilter, string q)
    {
        string dateWhere = AdvExtractDateWhere(q);
        // Three is the default threshold. The final format argument {3} picks the comparison: "at
        // least 3" gives >= 3, and any other wording gives > 3.
        int minDays = AdvExtractMinDays(q, 3);

        string sql = string.Format(
            @"SELECT Employee_Code_Id   AS [Emp Code],
       Employee_FirstName  AS [Name],
       COUNT(DISTINCT CAST(Date AS DATE)) AS [Absent Days],
       MIN(CAST(Date AS DATE))            AS [First Absent],
       MAX(CAST(Date AS DATE))            AS [Last Absent]
FROM VW_FetchDataFromProcessedData_Bot
WHERE Attendance='Absent' AND {0} {1}
GROUP BY Employee_Code_Id, Employee_FirstName
HAVING COUNT(DISTINCT CAST(Date AS DATE)) {3} {2}
ORDER BY [Absent Days] DESC",
            dateWhere, AdvBuildAccessClause(accessFilter), minDays,
            Regex.IsMatch(q, @"\b(atleast|at least)\b") ? ">=" : ">");

        return new AdvancedQueryResult
        {
            Sql = sql,
            QueryCategory = "absent_more_than_n",
            Description = "Employees absent more than " + minDays + " days",
            ResultType = "list"
        };
    }

    // ══════════════════════════════════════════════════════
    //  LATE MORE THAN N TIMES
    // ══════════════════════════════════════════════════════
    private static AdvancedQueryResult AdvBuildLateMoreThanN(string accessFilter, string q)
    {
        string dateWhere = AdvExtractDateWhere(q);
        // Late days are distinct Present dates with LateInMins above zero, compared to the
        // threshold the same way as the absent count.
        int minDays = AdvExtractMinDays(q, 3);

        string sql = string.Format(
            @"SELECT Employee_Code_Id   AS [Emp Code],
       Employee_FirstName  AS [Name],
       COUNT(DISTINCT CAST(Date AS DATE)) AS [Late Days],
       CAST(AVG(LateInMins) AS INT)       AS [Avg Late (min)],
       CAST(MAX(LateInMins) AS INT)       AS [Max Late (min)],
       CAST(SUM(LateInMins) AS INT)       AS [Total Late (min)]
FROM VW_FetchDataFromProcessedData_Bot
WHERE LateInMins>0 AND Attendance='Present' AND {0} {1}
GROUP BY Employee_Code_Id, Employee_FirstName
HAVING COUNT(DISTINCT CAST(Date AS DATE)) {3} {2}
ORDER BY [Late Days] DESC, [Total Late (min)] DESC",
            dateWhere, AdvBuildAccessClause(accessFilter), minDays,
            Regex.IsMatch(q, @"\b(atleast|at least)\b") ? ">=" : ">");

        return new AdvancedQueryResult
        {
            Sql = sql,
            QueryCategory = "late_more_than_n",
            Description = "Employees late more than " + minDays + " times",
            ResultType = "list"
        };
    }

    // ══════════════════════════════════════════════════════
    //  TOP N (overtime / absent / early out / late)
    // ══════════════════════════════════════════════════════
    private static AdvancedQueryResult AdvBuildTopN(string accessFilter, string q)
    {
        string dateWhere = AdvExtractDateWhere(q);
        // Ten rows is the default ranking size, and AdvExtractNumber caps it at 500.
        int topCount = AdvExtractNumber(q, 10);
        string accessClause = AdvBuildAccessClause(accessFilter);

        // Overtime wording is checked first, then absence, then early-out, with late as the
        // fallback. So "top 5 absent and overtime" ranks by overtime.
        if (Regex.IsMatch(q, @"\b(overtime|ot|extra hour)\b"))
        {
            string otSql = string.Format(
                @"SELECT TOP {0}
    Employee_Code_Id   AS [Emp Code],
    Employee_FirstName AS [Name],
    CAST(SUM(OtMins) AS INT) AS [Total OT (min)],
    CAST(AVG(OtMins) AS INT) AS [Avg OT (min)],
    COUNT(DISTINCT CAST(Date AS DATE)) AS [OT Days]
FROM VW_FetchDataFromProcessedData_Bot
WHERE OtMins>0 AND {1} {2}
GROUP BY Employee_Code_Id, Employee_FirstName
ORDER BY [Total OT (min)] DESC",
                topCount, dateWhere, accessClause);

            return new AdvancedQueryResult
            {
                Sql = otSql,
                QueryCategory = "top_ot",
                Description = "Top " + topCount + " employees by overtime",
                ResultType = "list"
            };
        }

        // Absence is ranked by distinct absent dates, while overtime and early-out are ranked by
        // total minutes.
        if (Regex.IsMatch(q, @"\b(absent|absence)\b"))
        {
            string absentSql = string.Format(
                @"SELECT TOP {0}
    Employee_Code_Id   AS [Emp Code],
    Employee_FirstName AS [Name],
    COUNT(DISTINCT CAST(Date AS DATE)) AS [Absent Days]
FROM VW_FetchDataFromProcessedData_Bot
WHERE Attendance='Absent' AND {1} {2}
GROUP BY Employee_Code_Id, Employee_FirstName
ORDER BY [Absent Days] DESC",
                topCount, dateWhere, accessClause);

            return new AdvancedQueryResult
            {
                Sql = absentSql,
                QueryCategory = "top_absent",
                Description = "Top " + topCount + " most absent employees",
                ResultType = "list"
            };
        }

        if (Regex.IsMatch(q, @"\b(early.?out|earlyout)\b"))
        {
            string earlyOutSql = string.Format(
                @"SELECT TOP {0}
    Employee_Code_Id   AS [Emp Code],
    Employee_FirstName AS [Name],
    CAST(SUM(EarlyOutMins) AS INT) AS [Total Early Out (min)],
    COUNT(DISTINCT CAST(Date AS DATE)) AS [Early Out Days]
FROM VW_FetchDataFromProcessedData_Bot
WHERE EarlyOutMins>0 AND Attendance='Present' AND {1} {2}
GROUP BY Employee_Code_Id, Employee_FirstName
ORDER BY [Total Early Out (min)] DESC",
                topCount, dateWhere, accessClause);

            return new AdvancedQueryResult
            {
                Sql = earlyOutSql,
                QueryCategory = "top_earlyout",
                Description = "Top " + topCount + " most early-out employees",
                ResultType = "list"
            };
        }

        // Default: late
        string lateSql = string.Format(
            @"SELECT TOP {0}
    Employee_Code_Id   AS [Emp Code],
    Employee_FirstName AS [Name],
    COUNT(DISTINCT CAST(Date AS DATE)) AS [Late Days],
    CAST(SUM(LateInMins) AS INT)       AS [Total Late (min)],
    CAST(MAX(LateInMins) AS INT)       AS [Max Late (min)]
FROM VW_FetchDataFromProcessedData_Bot
WHERE LateInMins>0 AND Attendance='Present' AND {1} {2}
GROUP BY Employee_Code_Id, Employee_FirstName
ORDER BY [Total Late (min)] DESC",
            topCount, dateWhere, accessClause);

        // A top-N question with no overtime, absence or early-out words gets the late ranking. It
        // is ordered by total late minutes, not by the number of late days.
        return new AdvancedQueryResult
        {
            Sql = lateSql,
            QueryCategory = "top_late",
            Description = "Top " + topCount + " most late employees",
            ResultType = "list"
        };
    }
}
