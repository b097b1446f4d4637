/*
 * Builds the SQL text for the chatbot's advanced attendance questions and turns fetched rows into
 * HTML chat replies. Each AdvBuild method reads the question text q, takes its date predicate from
 * AdvExtractDateWhere (the comparison and trend builders fix their own month windows instead),
 * adds the clause from AdvBuildAccessClause, and returns an AdvancedQueryResult.
 * FormatAdvancedResponse takes that result with its rows and hands them to RenderAdvancedTable.
 * RenderAdvancedTable picks the header colour from QueryCategory via GetAdvCategoryColor and
 * styles each cell through FormatAdvancedCell. FormatFinalResponse handles the separate
 * intent-based path and chooses between a summary card, a count card, an empty-state message and a
 * RenderTable listing, with small helpers that build the sentence labels.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Text.RegularExpressions;
using System.Web.Script.Serialization;
using System.Web.Script.Services;
using System.Web.Services;
using System.Web.UI;
using Newtonsoft.Json.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;


public partial class ChatBot_ChatBotAI : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    // ══════════════════════════════════════════════════════════════
    // MODULE 13  —  AdvancedQueryEngine
    // ══════════════════════════════════════════════════════════════
    private static AdvancedQueryResult AdvBuildEmployeeWiseSummary(
        string accessFilter, string q)
    {
        // The access clause is inserted straight after this predicate with only a space between
        // them. It must therefore be empty or start with its own connector, or the WHERE will not
        // parse.
        string dateWhere = AdvExtractDateWhere(q);
        // One row per employee code and first-name pair. Late and early-out days count only
        // Present rows, while OT days count any row with overtime. Leave days need both an
        // accepted status and a non-empty LeaveType.
        string sql = $@"SELECT Employee_Code_Id   AS [Emp Code],
       Employee_FirstName  AS [Name],
       SUM(CASE WHEN Attendance='Present' THEN 1 ELSE 0 END) AS [Present],
       SUM(CASE WHEN Attendance='Absent'  THEN 1 ELSE 0 END) AS [Absent],
       SUM(CASE WHEN LateInMins>0 AND Attendance='Present'
           THEN 1 ELSE 0 END)  AS [Late Days],
       SUM(CASE WHEN EarlyOutMins>0 AND Attendance='Present'
           THEN 1 ELSE 0 END)  AS [Early Out Days],
       SUM(CASE WHEN OtMins>0 THEN 1 ELSE 0 END) AS [OT Days],
       SUM(CASE WHEN LeaveStatus IN ('Approved','Pending','Forwarded')
           AND LeaveType IS NOT NULL AND LeaveType<>''
           THEN 1 ELSE 0 END)  AS [Leave Days],
       CAST(SUM(LateInMins)   AS INT) AS [Total Late (min)],
       CAST(SUM(OtMins)       AS INT) AS [Total OT (min)],
       CAST(SUM(EarlyOutMins) AS INT) AS [Total Early Out (min)]
FROM VW_FetchDataFromProcessedData_Bot
WHERE {dateWhere} {AdvBuildAccessClause(accessFilter)}
GROUP BY Employee_Code_Id, Employee_FirstName
ORDER BY Employee_FirstName ASC";

        return new AdvancedQueryResult {
            Sql            = sql,
            QueryCategory  = "employee_summary",
            Description    = "Employee-wise attendance summary",
            ResultType     = "summary",
            IsMultiResult  = true
        };
    }

    /// <summary>
    /// Aggregates the same view per department, with a distinct head count and a presence
    /// percentage. Departments with the most absent days come first.
    /// </summary>
    private static AdvancedQueryResult AdvBuildDepartmentWiseSummary(
        string accessFilter, string q)
    {
        string dateWhere = AdvExtractDateWhere(q);
        // Attendance % divides present rows by rows that are neither Weekly Off nor Holiday. For
        // example, 22 rows with 2 weekly offs and 18 present give 100*18/20 = 90.0. NULLIF turns a
        // zero denominator into NULL instead of a divide error, and the cell formatter shows that
        // NULL as a dash.
        string sql = $@"SELECT ISNULL(Department,'Unknown') AS [Department],
       COUNT(DISTINCT Employee_Code_Id) AS [Total Employees],
       SUM(CASE WHEN Attendance='Present' THEN 1 ELSE 0 END) AS [Present Days],
       SUM(CASE WHEN Attendance='Absent'  THEN 1 ELSE 0 END) AS [Absent Days],
       SUM(CASE WHEN LateInMins>0 AND Attendance='Present'
           THEN 1 ELSE 0 END) AS [Late Count],
       SUM(CASE WHEN OtMins>0 THEN 1 ELSE 0 END) AS [OT Count],
       SUM(CASE WHEN LeaveStatus IN ('Approved','Pending','Forwarded')
           AND LeaveType IS NOT NULL AND LeaveType<>''
           THEN 1 ELSE 0 END) AS [Leave Count],
       CAST(
           100.0 * SUM(CASE WHEN Attendance='Present' THEN 1 ELSE 0 END)
           / NULLIF(SUM(CASE WHEN Attendance NOT IN
               ('Weekly Off','Holiday') THEN 1 ELSE 0 END),0)
           AS DECIMAL(5,1)
       ) AS [Attendance %]
FROM VW_FetchDataFromProcessedData_Bot
WHERE {dateWhere} {AdvBuildAccessClause(accessFilter)}
GROUP BY Department
ORDER BY [Absent Days] DESC";

        return new AdvancedQueryResult {
            Sql            = sql,
            QueryCategory  = "dept_summary",
            Description    = "Department-wise attendance summary",
            ResultType     = "summary",
            IsMultiResult  = true
        };
    }

    /// <summary>
    /// Groups by shift start time. NULL starts form one group, which is labelled 'Unknown' in the
    /// output.
    /// </summary>
    private static AdvancedQueryResult AdvBuildShiftWiseSummary(
        string accessFilter, string q)
    {
        string dateWhere = AdvExtractDateWhere(q);
        string sql = $@"SELECT ISNULL(Shift_StartTime,'Unknown') AS [Shift Start],
       COUNT(DISTINCT Employee_Code_Id) AS [Total Employees],
       SUM(CASE WHEN Attendance='Present' THEN 1 ELSE 0 END) AS [Present],
       SUM(CASE WHEN Attendance='Absent'  THEN 1 ELSE 0 END) AS [Absent],
       SUM(CASE WHEN LateInMins>0 AND Attendance='Present'
           THEN 1 ELSE 0 END) AS [Late],
       SUM(CASE WHEN OtMins>0 THEN 1 ELSE 0 END) AS [OT],
       SUM(CASE WHEN LeaveStatus IN ('Approved','Pending','Forwarded')
           AND LeaveType IS NOT NULL AND LeaveType<>''
           THEN 1 ELSE 0 END) AS [On Leave]
FROM VW_FetchDataFromProcessedData_Bot
WHERE {dateWhere} {AdvBuildAccessClause(accessFilter)}
GROUP BY Shift_StartTime
ORDER BY Shift_StartTime ASC";

        return new AdvancedQueryResult {
            Sql            = sql,
            QueryCategory  = "shift_summary",
            Description    = "Shift-wise attendance count",
            ResultType     = "summary",
            IsMultiResult  = true
        };
    }

    /// <summary>
    /// Ignores q and always compares the current calendar month with the previous one, both taken
    /// from the database server's GETDATE.
    /// </summary>
    private static AdvancedQueryResult AdvBuildComparison(
        string accessFilter, string q)
    {
        // DATEADD(MONTH,-1,...) handles the year boundary, so in January the previous month
        // resolves to December of the prior year. Change is this month minus last month, so a
        // positive value means more overtime now.
        string sql = $@"SELECT Employee_Code_Id   AS [Emp Code],
       Employee_FirstName  AS [Name],
       CAST(SUM(CASE WHEN YEAR(Date)=YEAR(GETDATE())
           AND MONTH(Date)=MONTH(GETDATE())
           THEN OtMins ELSE 0 END) AS INT) AS [This Month OT (min)],
       CAST(SUM(CASE WHEN YEAR(Date)=YEAR(DATEADD(MONTH,-1,GETDATE()))
           AND MONTH(Date)=MONTH(DATEADD(MONTH,-1,GETDATE()))
           THEN OtMins ELSE 0 END) AS INT) AS [Last Month OT (min)],
       CAST(
           SUM(CASE WHEN YEAR(Date)=YEAR(GETDATE())
               AND MONTH(Date)=MONTH(GETDATE())
               THEN OtMins ELSE 0 END)
           - SUM(CASE WHEN YEAR(Date)=YEAR(DATEADD(MONTH,-1,GETDATE()))
               AND MONTH(Date)=MONTH(DATEADD(MONTH,-1,GETDATE()))
               THEN OtMins ELSE 0 END)
       AS INT) AS [Change (min)]
FROM VW_FetchDataFromProcessedData_Bot
WHERE (
    (YEAR(Date)=YEAR(GETDATE()) AND MONTH(Date)=MONTH(GETDATE()))
    OR
    (YEAR(Date)=YEAR(DATEADD(MONTH,-1,GETDATE()))
     AND MONTH(Date)=MONTH(DATEADD(MONTH,-1,GETDATE())))
) {AdvBuildAccessClause(accessFilter)}
GROUP BY Employee_Code_Id, Employee_FirstName
HAVING SUM(OtMins)>0
ORDER BY [This Month OT (min)] DESC";

        return new AdvancedQueryResult {
            Sql            = sql,
            QueryCategory  = "ot_comparison",
            Description    = "OT comparison: this month vs last month",
            ResultType     = "summary",
            IsMultiResult  = true
        };
    }

    /// <summary>
    /// Returns the 20 earliest check-ins, or the 20 latest check-outs when the question has no
    /// arrival wording.
    /// </summary>
    private static AdvancedQueryResult AdvBuildFirstLastCheckIn(
        string accessFilter, string q)
    {
        string dateWhere  = AdvExtractDateWhere(q);
        // The regex has no IgnoreCase option, so it matches the words exactly as written. It
        // covers forms such as "first", "earliest", "early arrivals" and "earlyarriving". Any
        // other question falls to the check-out branch.
        bool   wantFirst  = Regex.IsMatch(q, @"\b(first|earliest|early.?arriv\w*)\b");
        string orderDir    = wantFirst ? "ASC" : "DESC";
        string checkColumn = wantFirst ? "InTime" : "OutTime";
        string label       = wantFirst ? "Check-In Time" : "Check-Out Time";
        string desc        = wantFirst
            ? "Earliest arriving employees" : "Latest departing employees";
        // The chosen column is used for display, for the null and empty filters and for the sort.
        // So the first-arrival case sorts InTime ascending and the departure case sorts OutTime
        // descending.
        string sql = $@"SELECT TOP 20
    Employee_Code_Id   AS [Emp Code],
    Employee_FirstName AS [Name],
    CAST(Date AS DATE) AS [Date],
    {checkColumn}                AS [{label}],
    Shift_StartTime    AS [Shift Start],
    CAST(LateInMins AS INT) AS [Late (min)]
FROM VW_FetchDataFromProcessedData_Bot
WHERE Attendance='Present' AND {checkColumn} IS NOT NULL
  AND {checkColumn}<>'' AND {dateWhere} {AdvBuildAccessClause(accessFilter)}
ORDER BY {checkColumn} {orderDir}";

        return new AdvancedQueryResult {
            Sql            = sql,
            QueryCategory  = "checkin_time",
            Description    = desc,
            ResultType     = "list"
        };
    }

    /// <summary>
    /// Finds employees whose every distinct present date in the range also had early-out minutes.
    /// </summary>
    private static AdvancedQueryResult AdvBuildAlwaysEarlyOut(
        string accessFilter, string q)
    {
        string dateWhere = AdvExtractDateWhere(q);
        string access     = AdvBuildAccessClause(accessFilter);
        // Both CTEs apply the same date and access filters, so their day counts cover the same
        // window. The inner join drops employees with no early-out day at all. The equality check
        // then keeps only full matches: 20 present days with 20 early-out days qualifies, while 20
        // against 19 does not. The average is taken over early-out rows only.
        string sql = $@"WITH WorkingDays AS (
    SELECT Employee_Code_Id, Employee_FirstName,
           COUNT(DISTINCT CAST(Date AS DATE)) AS TotalDays
    FROM VW_FetchDataFromProcessedData_Bot
    WHERE Attendance='Present' AND {dateWhere} {access}
    GROUP BY Employee_Code_Id, Employee_FirstName
),
EarlyOutDays AS (
    SELECT Employee_Code_Id,
           COUNT(DISTINCT CAST(Date AS DATE)) AS EarlyDays,
           CAST(AVG(EarlyOutMins) AS INT)     AS AvgEarlyMins
    FROM VW_FetchDataFromProcessedData_Bot
    WHERE EarlyOutMins>0 AND Attendance='Present' AND {dateWhere} {access}
    GROUP BY Employee_Code_Id
)
SELECT w.Employee_Code_Id   AS [Emp Code],
       w.Employee_FirstName  AS [Name],
       w.TotalDays           AS [Working Days],
       e.EarlyDays           AS [Early Out Days],
       e.AvgEarlyMins        AS [Avg Early Out (min)]
FROM WorkingDays w
INNER JOIN EarlyOutDays e ON w.Employee_Code_Id=e.Employee_Code_Id
WHERE w.TotalDays=e.EarlyDays
ORDER BY e.AvgEarlyMins DESC";

        return new AdvancedQueryResult {
            Sql            = sql,
            QueryCategory  = "always_early_out",
            Description    = "Employees who left early every working day",
            ResultType     = "list"
        };
    }

    /// <summary>
    /// Lists up to 200 late arrivals, worst first. It can optionally narrow to a shift hour named
    /// in the question.
    /// </summary>
    private static AdvancedQueryResult AdvBuildPresentAndLate(
        string accessFilter, string q)
    {
        string dateWhere = AdvExtractDateWhere(q);
        string timeWhere = "";
        // Extract shift time if mentioned (e.g. "9:00 am shift")
        var tm = Regex.Match(q,
            @"(\d{1,2})(?:[:\.](\d{2}))?\s*(am|pm)",
            RegexOptions.IgnoreCase);
        if (tm.Success) {
            int    h  = int.Parse(tm.Groups[1].Value);
            int    mi = tm.Groups[2].Success ? int.Parse(tm.Groups[2].Value) : 0;
            string ap = tm.Groups[3].Value.ToUpper();
            // Converts to a 24-hour clock. For example, 9:30 pm becomes 21 and 30, 12 pm stays 12,
            // and 12 am becomes 0, which is written as "00".
            if (ap == "PM" && h != 12)  h += 12;
            if (ap == "AM" && h == 12)  h  = 0;
            string timeStr = h.ToString("D2");
            // For 21 and 30 this yields LIKE '21:%' OR LIKE '21:30%'. The hour-only pattern is
            // part of the OR, so any shift start in that hour qualifies.
            timeWhere      = $"AND (Shift_StartTime LIKE '{timeStr}:%' OR Shift_StartTime LIKE '{timeStr}:{mi:D2}%')";
        }
        string sql = $@"SELECT TOP 200
    Employee_Code_Id        AS [Emp Code],
    Employee_FirstName      AS [Name],
    CAST(Date AS DATE)      AS [Date],
    InTime                  AS [Check-In],
    Shift_StartTime         AS [Shift Start],
    CAST(LateInMins AS INT) AS [Late (min)],
    Attendance              AS [Status]
FROM VW_FetchDataFromProcessedData_Bot
WHERE Attendance='Present' AND LateInMins>0
  AND {dateWhere} {AdvBuildAccessClause(accessFilter)} {timeWhere}
ORDER BY LateInMins DESC";

        return new AdvancedQueryResult {
            Sql            = sql,
            QueryCategory  = "present_and_late",
            Description    = "Employees who were present but arrived late",
            ResultType     = "list"
        };
    }

    /// <summary>
    /// Ignores q and always reports one row per calendar day of the current month. The presence
    /// percentage uses the same non-off-day denominator as the department summary.
    /// </summary>
    private static AdvancedQueryResult AdvBuildAttendanceTrend(
        string accessFilter, string q)
    {
        string sql = $@"SELECT CAST(Date AS DATE)      AS [Date],
       DATENAME(WEEKDAY,Date)   AS [Day],
       SUM(CASE WHEN Attendance='Present' THEN 1 ELSE 0 END) AS [Present],
       SUM(CASE WHEN Attendance='Absent'  THEN 1 ELSE 0 END) AS [Absent],
       SUM(CASE WHEN LateInMins>0 AND Attendance='Present'
           THEN 1 ELSE 0 END) AS [Late],
       SUM(CASE WHEN OtMins>0 THEN 1 ELSE 0 END) AS [OT],
       CAST(
           100.0 * SUM(CASE WHEN Attendance='Present' THEN 1 ELSE 0 END)
           / NULLIF(SUM(CASE WHEN Attendance NOT IN
               ('Weekly Off','Holiday') THEN 1 ELSE 0 END),0)
           AS DECIMAL(5,1)
       ) AS [Attendance %]
FROM VW_FetchDataFromProcessedData_Bot
WHERE YEAR(Date)=YEAR(GETDATE()) AND MONTH(Date)=MONTH(GETDATE()) {AdvBuildAccessClause(accessFilter)}
GROUP BY CAST(Date AS DATE), DATENAME(WEEKDAY,Date)
ORDER BY CAST(Date AS DATE) ASC";

        return new AdvancedQueryResult {
            Sql            = sql,
            QueryCategory  = "attendance_trend",
            Description    = "Daily attendance trend this month",
            ResultType     = "summary",
            IsMultiResult  = true
        };
    }

    // Advanced response formatter
    private static string FormatAdvancedResponse(
        AdvancedQueryResult result,
        List<Dictionary<string,object>> records,
        string question)
    {
        // With no rows, only the description and a no-data block are shown and no table is
        // rendered.
        if (records.Count == 0) {
            return $@"<div class='tia-response'>
    <p style='color:#64748b;margin-bottom:10px;'>{result.Description}</p>
    <div class='no-data-block'>
        <span class='nd-icon'>&#128291;</span>
        <span>No records matched this query.</span>
    </div>
</div>";
        }

        string table = RenderAdvancedTable(records, result);
        return $@"<div class='tia-response list-response'>
    <div style='margin-bottom:10px;'>
        <span style='font-weight:600;color:#0f172a;font-size:13px;'>{result.Description}</span>
        <span style='color:#64748b;font-size:12px;margin-left:6px;'>
            ({records.Count} result{(records.Count != 1 ? "s" : "")})</span>
    </div>
    {table}
</div>";
    }

    /// <summary>
    /// Renders rows as a scrollable HTML table whose header bar is coloured by the query category.
    /// </summary>
    private static string RenderAdvancedTable(
        List<Dictionary<string,object>> rows,
        AdvancedQueryResult result)
    {
        // Column names and their order come from the first row only. Keys that appear only in
        // later rows are not shown.
        if (rows.Count == 0) return "";

        var sb   = new StringBuilder();
        var cols = rows[0].Keys.ToList();

        string accentColor = GetAdvCategoryColor(result.QueryCategory);

        sb.Append($@"<div style='margin-top:8px;border-radius:10px;overflow:hidden;border:1.5px solid #e2e8f0;box-shadow:0 2px 8px rgba(0,0,0,.06);'>");

        // Header bar
        sb.AppendFormat("<div style='background:{0};padding:10px 16px;display:flex;align-items:center;justify-content:space-between;'>",
            accentColor);
        sb.AppendFormat("<span style='font-size:12px;font-weight:600;color:#fff;letter-spacing:.3px;'>&#9776;&nbsp; {0} &mdash; {1} record{2}</span>",
            result.Description, rows.Count, rows.Count != 1 ? "s" : "");
        sb.Append("</div>");

        // Table wrapper — horizontally scrollable
        sb.Append("<div style='overflow-x:auto;max-height:420px;overflow-y:auto;'>");
        // The 500px minimum width forces horizontal scrolling in narrow chat panes instead of
        // squeezing columns.
        sb.Append("<table style='width:100%;border-collapse:collapse;font-size:13px;min-width:500px;'>");

        // THEAD
        sb.Append("<thead><tr style='background:#f8fafc;position:sticky;top:0;z-index:1;'>");
        foreach (string col in cols)
        {
            sb.AppendFormat("<th style='padding:10px 14px;text-align:left;font-size:11px;font-weight:600;color:#64748b;letter-spacing:.5px;text-transform:uppercase;border-bottom:2px solid #e2e8f0;border-right:1px solid #f1f5f9;white-space:nowrap;'>{0}</th>",
                col);
        }
        sb.Append("</tr></thead><tbody>");

        for (int ri = 0; ri < rows.Count; ri++)
        {
            var row      = rows[ri];
            // Even indices are white and odd ones light grey. The same colour is reused in
            // onmouseout, so each row returns to its own stripe after hovering.
            string rowBg = ri % 2 == 0 ? "#ffffff" : "#f8fafc";
            bool   isLast = ri == rows.Count - 1;
            sb.AppendFormat("<tr style='background:{0};transition:background .12s;' onmouseover=\"this.style.background='#eff6ff'\" onmouseout=\"this.style.background='{0}'\">",
                rowBg);

            foreach (string col in cols)
            {
                // A later row that lacks a first-row column passes null, which FormatAdvancedCell
                // renders as a dash.
                object cellVal   = row.ContainsKey(col) ? row[col] : null;
                string cell      = FormatAdvancedCell(cellVal, col);
                // The last row gets no bottom border so that it does not double up with the
                // wrapper's outer border.
                string borderBot = isLast ? "none" : "1px solid #f1f5f9";
                sb.AppendFormat("<td style='padding:10px 14px;border-bottom:{0};border-right:1px solid #f1f5f9;white-space:nowrap;vertical-align:middle;'>{1}</td>",
                    borderBot, cell);
            }
            sb.Append("</tr>");
        }

        sb.Append("</tbody></table></div></div>");
        return sb.ToString();
    }

    /// <summary>
    /// Styles one cell from its column name and value. The rules are tried in order and the first
    /// match wins, so moving a rule changes how overlapping columns look. For example, "OT Days" is
    /// styled as a count, not as OT.
    /// </summary>
    private static string FormatAdvancedCell(object cellValue, string col)
    {
        // Null values, including NULLs produced by NULLIF in percentage columns, show an em dash.
        // So do blank strings.
        if (cellValue == null)
            return "<span style='color:#94a3b8;'>&#8212;</span>";

        string val = cellValue.ToString().Trim();
        if (string.IsNullOrEmpty(val))
            return "<span style='color:#94a3b8;'>&#8212;</span>";

        // Streak / count columns
        if ((col.Contains("Consecutive") || col == "Absent Days" ||
             col == "Late Days" || col == "Working Days" ||
             col == "OT Days" || col == "Early Out Days")
            && int.TryParse(val, out int sv))
        {
            // Severity bands: 10 or more is red, 5 to 9 is orange, and anything lower, including
            // 0, is amber. For example, 7 absent days shows orange.
            string ac = sv >= 10 ? "#C0392B" : sv >= 5 ? "#E67E22" : "#F39C12";
            string bg = sv >= 10 ? "#FDEDEC" : sv >= 5 ? "#FEF5EB" : "#FEF9E7";
            return $"<span style='color:{ac};background:{bg};font-weight:700;padding:2px 8px;border-radius:6px;font-size:13px;'>{val}</span>";
        }

        // Percentage columns
        if ((col.Contains("%") || col == "Attendance %")
            && decimal.TryParse(val,
                NumberStyles.Any,
                CultureInfo.InvariantCulture,
                out decimal dv))
        {
            string pc = dv >= 95 ? "#15803d" : dv >= 80 ? "#b45309" : "#dc2626";
            return $"<span style='color:{pc};font-weight:600;'>{dv.ToString("N1")}%</span>";
        }

        // OT columns
        if (col.Contains("OT")
            && int.TryParse(val, out int ov)
            && ov > 0)
        {
            return "<span style='color:#27AE60;font-weight:600;'>" + ov + "</span>";
        }

        // Late minute columns
        if (col.Contains("Late") && col.Contains("min")
            && int.TryParse(val, out int lv)
            && lv > 0)
        {
            // Late minutes of 60 or more are red, 30 to 59 orange, and lower positive values
            // amber. For example, 45 shows orange.
            string lc = lv >= 60 ? "#C0392B" : lv >= 30 ? "#E67E22" : "#F39C12";
            return $"<span style='color:{lc};font-weight:600;'>{lv}</span>";
        }

        // Change (min) column — colour-coded delta
        if (col == "Change (min)" && int.TryParse(val, out int chv))
        {
            // More overtime than last month shows green with a plus sign, for example "+120". Less
            // shows red with the minus sign that the number already has. No change is grey.
            string cc = chv > 0 ? "#27AE60" : chv < 0 ? "#C0392B" : "#64748b";
            string prefix = chv > 0 ? "+" : "";
            return $"<span style='color:{cc};font-weight:600;'>{prefix}{chv}</span>";
        }

        // Employee code
        if (col == "Emp Code")
            return "<span style='font-family:Consolas,monospace;font-size:12px;background:#e0f2fe;color:#1e40af;padding:2px 7px;border-radius:4px;'>" + System.Web.HttpUtility.HtmlEncode(val) + "</span>";

        // Name
        if (col == "Name")
            return "<span style='font-weight:600;color:#0f172a;'>" + System.Web.HttpUtility.HtmlEncode(val) + "</span>";

        // Dates
        if ((col.Contains("Date") || col.Contains("From") || col.Contains("To"))
            && DateTime.TryParse(val, out DateTime dtV))
        {
            // The value is parsed with the current culture and re-emitted as dd-MMM-yyyy in the
            // invariant culture, so the month abbreviation stays in English.
            return "<span style='color:#1d4ed8;font-size:12px;'>" + dtV.ToString("dd-MMM-yyyy", CultureInfo.InvariantCulture) + "</span>";
        }

        // Positive counts — bold dark
        if (int.TryParse(val, out int pos) && pos > 0)
            return "<span style='font-weight:500;color:#0f172a;'>" + System.Web.HttpUtility.HtmlEncode(val) + "</span>";

        return "<span style='color:#334155;'>" + System.Web.HttpUtility.HtmlEncode(val) + "</span>";
    }

    /// <summary>
    /// Maps a category to a header colour, without regard to case. Related themes share hues:
    /// absence is red, lateness orange and early-out pink. Unknown or null categories fall back to
    /// the same dark slate as employee_summary.
    /// </summary>
    private static string GetAdvCategoryColor(string category)
    {
        switch ((category ?? "").ToLower())
        {
            case "consecutive_absent":  return "#C0392B";
            case "consecutive_late":    return "#E67E22";
            case "perfect_attendance":  return "#27AE60";
            case "top_ot":              return "#2980B9";
            case "top_late":            return "#E67E22";
            case "top_absent":          return "#C0392B";
            case "top_earlyout":        return "#db2777";
            case "employee_summary":    return "#1e293b";
            case "dept_summary":        return "#4338ca";
            case "shift_summary":       return "#0f766e";
            case "ot_comparison":       return "#7c3aed";
            case "attendance_trend":    return "#1d4ed8";
            case "always_early_out":    return "#db2777";
            case "checkin_time":        return "#0369a1";
            case "present_and_late":    return "#b45309";
            case "absent_more_than_n":  return "#C0392B";
            case "late_more_than_n":    return "#E67E22";
            default:                    return "#1e293b";
        }
    }

    // FormatFinalResponse — rich response for count/summary/list, built with plain string formatting
    private static string FormatFinalResponse(
        SqlBuilder.QueryIntent intent,
        List<Dictionary<string, object>> records,
        UserContext userContext,
        string originalQuestion)
    {
        // dateLabel starts with a space, and shiftNote starts with " in ", so they concatenate
        // straight after typeLabel. Either one is empty when it does not apply.
        string dateLabel = BuildDateLabel(intent);
        string typeLabel = BuildTypeLabel(intent.QueryType);
        string shiftNote = !string.IsNullOrEmpty(intent.ShiftTime)
            ? " in " + FormatShiftLabel(intent.ShiftTime) + " shift"
            : "";

        // ── SUMMARY CARD — single admin/manager-level aggregate row ──
        if ((intent.QueryType ?? "").ToLower() == "summary" && records.Count > 0)
        {
            // The summary card reads only the first row. Its date is taken from the web server's
            // clock, not from the intent's date range.
            Dictionary<string, object> r = records[0];
            string snapshotDate = DateTime.Now.ToString("dd-MMM-yyyy",
                CultureInfo.InvariantCulture);
            return BuildSummaryCard(r, snapshotDate);
        }

        // ── COUNT branch ──
        if ((intent.ResultType ?? "").ToLower() == "count")
        {
            // This branch runs even when there are no records, in which case it shows 0. It uses
            // the EmployeeCount column when the first row has one, and the row count otherwise.
            int empCount = 0;
            if (records.Count > 0)
            {
                empCount = records[0].ContainsKey("EmployeeCount")
                    ? GetInt(records[0], "EmployeeCount")
                    : records.Count;
            }
            // More than 50 gives trend-up, 21 to 50 trend-mid, and 20 or fewer trend-low. So 50 is
            // still trend-mid.
            string trendClass = empCount > 50 ? "trend-up"
                              : empCount > 20 ? "trend-mid"
                              : "trend-low";
            // For example, 12 late employees on a 09:00 shift today produce "12 employees came
            // late in 9:00 AM shift today."
            string label  = $"{empCount} employee{(empCount != 1 ? "s" : "")} {typeLabel}{shiftNote}{dateLabel}.";
            return $@"<div class='tia-response count-response'>
    <div class='count-card {trendClass}'>
        <div class='count-value'>{empCount}</div>
        <div class='count-sublabel'>Employees</div>
    </div>
    <div class='count-summary'>{label}</div>
</div>";
        }

        // ── NO DATA branch ──
        if (records.Count == 0)
        {
            string noData = $@"No employees found {typeLabel}{shiftNote}{dateLabel}.";
            return $@"<div class='tia-response'>
    <p style='color:#64748b;margin-bottom:10px;'>{noData}</p>
    <div class='no-data-block'>
        <span class='nd-icon'>&#128291;</span>
        <span>No matching records found.</span>
    </div>
</div>";
        }

        // ── LIST branch ──
        string summaryText = $"{records.Count} employee{(records.Count != 1 ? "s" : "")} {typeLabel}{shiftNote}{dateLabel}.";
        string tableHtml   = RenderTable(records);

        return $@"<div class='tia-response list-response'>
    <div style='margin-bottom:10px;color:#64748b;font-size:13px;'>{summaryText}</div>
    {tableHtml}
</div>";
    }


    // FormatFinalResponse summary card — premium styled
    private static string BuildSummaryCard(
        Dictionary<string, object> r, string dt)
    {
        // Eight fixed tiles, each reading one named count from the row through GetInt. The CSS
        // trend class only colours the tiles and does not depend on the values.
        return $@"<div class='tia-response'>
<div style='font-weight:600;font-size:14px;margin-bottom:12px;color:#0f172a;'>
    Attendance Summary &#8212; {dt}</div>
<div style='display:flex;flex-wrap:wrap;gap:10px;'>
  <div class='count-card trend-up'  style='min-width:90px;text-align:center;padding:12px 16px;border-radius:10px;'>
    <div class='count-value'>{GetInt(r,"PresentCount")}</div><div class='count-sublabel'>Present</div></div>
  <div class='count-card trend-low' style='min-width:90px;text-align:center;padding:12px 16px;border-radius:10px;'>
    <div class='count-value'>{GetInt(r,"AbsentCount")}</div><div class='count-sublabel'>Absent</div></div>
  <div class='count-card trend-mid' style='min-width:90px;text-align:center;padding:12px 16px;border-radius:10px;'>
    <div class='count-value'>{GetInt(r,"LateCount")}</div><div class='count-sublabel'>Late</div></div>
  <div class='count-card trend-mid' style='min-width:90px;text-align:center;padding:12px 16px;border-radius:10px;'>
    <div class='count-value'>{GetInt(r,"LeaveCount")}</div><div class='count-sublabel'>On Leave</div></div>
  <div class='count-card trend-up'  style='min-width:90px;text-align:center;padding:12px 16px;border-radius:10px;'>
    <div class='count-value'>{GetInt(r,"OnDutyCount")}</div><div class='count-sublabel'>On Duty</div></div>
  <div class='count-card trend-up'  style='min-width:90px;text-align:center;padding:12px 16px;border-radius:10px;'>
    <div class='count-value'>{GetInt(r,"OTCount")}</div><div class='count-sublabel'>Overtime</div></div>
  <div class='count-card trend-low' style='min-width:90px;text-align:center;padding:12px 16px;border-radius:10px;'>
    <div class='count-value'>{GetInt(r,"EarlyOutCount")}</div><div class='count-sublabel'>Early Out</div></div>
  <div class='count-card trend-mid' style='min-width:90px;text-align:center;padding:12px 16px;border-radius:10px;'>
    <div class='count-value'>{GetInt(r,"PermissionCount")}</div><div class='count-sublabel'>Permission</div></div>
</div></div>";
    }

    // FormatFinalResponse helpers
    private static string BuildDateLabel(SqlBuilder.QueryIntent intent)
    {
        switch ((intent.DateType ?? "").ToLower())
        {
            case "today":     return " today";
            case "yesterday": return " yesterday";
            case "this_week": return " this week";
            case "last_week": return " last week";
            case "this_month": return " this month";
            case "last_month": return " last month";
            case "this_year": return " this year";
            case "specific_date":
                DateTime sd;
                // An unparseable or missing date falls out through break and returns an empty
                // label, so the sentence simply has no date part.
                if (!string.IsNullOrEmpty(intent.DateValue) &&
                    DateTime.TryParse(intent.DateValue, out sd))
                    return " on " + sd.ToString("dd-MMM-yyyy",
                        CultureInfo.InvariantCulture);
                break;
            case "date_range":
                DateTime fr, to;
                // Both ends must be present and parse in the current culture. Otherwise no range
                // text is added.
                if (!string.IsNullOrEmpty(intent.DateFrom) &&
                    !string.IsNullOrEmpty(intent.DateTo) &&
                    DateTime.TryParse(intent.DateFrom, out fr) &&
                    DateTime.TryParse(intent.DateTo, out to))
                    return " from " + fr.ToString("dd-MMM-yyyy",
                               CultureInfo.InvariantCulture) +
                           " to " + to.ToString("dd-MMM-yyyy",
                               CultureInfo.InvariantCulture);
                break;
        }
        return "";
    }

    /// <summary>
    /// Produces the verb phrase that follows the employee count. The match ignores case, and null
    /// is treated as empty.
    /// </summary>
    private static string BuildTypeLabel(string queryType)
    {
        switch ((queryType ?? "").ToLower())
        {
            case "late":       return "came late";
            case "earlyout":   return "left early";
            case "absent":     return "were absent";
            case "present":    return "were present";
            case "leave":      return "were on leave";
            case "onduty":     return "had on-duty entries";
            case "overtime":   return "worked overtime";
            case "permission": return "had permission";
            case "break":      return "had break records";
            case "shift":      return "had shift records";
            case "location":   return "had location records";
            default:           return "matched";
        }
    }

    /// <summary>
    /// Turns a time-of-day string into 12-hour form with the invariant culture. For example,
    /// "14:30" becomes "2:30 PM" and "09:00" becomes "9:00 AM". Null or empty input is returned as
    /// is.
    /// </summary>
    private static string FormatShiftLabel(string shiftTime)
    {
        if (string.IsNullOrEmpty(shiftTime)) return shiftTime;
        try
        {
            // TimeSpan.Parse throws on text it cannot read. The catch then returns the original
            // string, so the label shows the raw value instead of failing the reply.
            var ts = TimeSpan.Parse(shiftTime);
            var dt = DateTime.Today.Add(ts);
            return dt.ToString("h:mm tt", CultureInfo.InvariantCulture);
        }
        catch { return shiftTime; }
    }
}
