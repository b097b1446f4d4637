// Part of the SQL Server stand-in: the T-SQL forms that the pages write in their own SQL text, put into
// PostgreSQL's words before the text runs. Only the text outside string literals and comments changes.
// The SQL Server functions that have no PostgreSQL twin (DATEADD, DATEDIFF, DATEPART, DATENAME, FORMAT,
// ISNULL, GETDATE, the + of strings, sysobjects) are made in the database (Database/72_chatbot.sql).
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace TdsServer
{
    static class TSql
    {
        static readonly Regex Bracketed = new Regex(@"\[([^\]]+)\]");
        static readonly Regex DatePartUnit = new Regex(@"\b(DATEADD|DATEDIFF|DATEPART|DATENAME)\s*\(\s*([A-Za-z]+)\s*,", RegexOptions.IgnoreCase);
        static readonly Regex Top = new Regex(@"\bSELECT(\s+DISTINCT)?\s+TOP\s*(\(\s*(\d+)\s*\)|(\d+))", RegexOptions.IgnoreCase);
        static readonly Regex Identifier = new Regex(@"(?<![@\w""])[A-Za-z_][A-Za-z0-9_]*(?![\w""])");
        static readonly Regex IfExists = new Regex(@"^\s*IF\s+(NOT\s+)?EXISTS\s*\(", RegexOptions.IgnoreCase);

        /// <summary>The text with [dbo].[Name] as Name, DATEADD(DAY, …) as dateadd('DAY', …) and SELECT TOP n … as SELECT … LIMIT n.</summary>
        public static string ToPostgres(string sql)
        {
            sql = OutsideLiterals(sql, code =>
            {
                code = code.Replace("[dbo].", "").Replace("[DBO].", "");
                code = Bracketed.Replace(code, m => Regex.IsMatch(m.Groups[1].Value, "^[A-Za-z_][A-Za-z0-9_]*$")
                    ? m.Groups[1].Value : "\"" + m.Groups[1].Value.Replace("\"", "\"\"") + "\"");
                return DatePartUnit.Replace(code, m => m.Groups[1].Value + "('" + m.Groups[2].Value.ToLowerInvariant() + "',");
            });
            // TOP n: the LIMIT goes where the SELECT's own statement ends (its closing parenthesis, a ; or the end)
            for (string masked = Masked(sql); Top.Match(masked) is Match m && m.Success; masked = Masked(sql))
            {
                string n = m.Groups[3].Success ? m.Groups[3].Value : m.Groups[4].Value;
                int end = m.Index + m.Length, depth = 0;
                while (end < masked.Length && !(depth == 0 && (masked[end] == ')' || masked[end] == ';')))
                {
                    if (masked[end] == '(') depth++;
                    else if (masked[end] == ')') depth--;
                    end++;
                }
                sql = sql.Substring(0, m.Index) + "SELECT" + m.Groups[1].Value + sql.Substring(m.Index + m.Length, end - m.Index - m.Length).TrimEnd()
                    + " LIMIT " + n + (end < sql.Length ? " " : "") + sql.Substring(end);
            }
            return sql;
        }

        /// <summary>
        /// IF [NOT] EXISTS (query) statement: the condition as a SELECT EXISTS query and the statement, which
        /// runs only when the condition holds. False when the text does not start so.
        /// </summary>
        public static bool SplitIf(string sql, out string condition, out bool negated, out string statement)
        {
            condition = statement = null;
            var m = IfExists.Match(sql);
            negated = m.Success && m.Groups[1].Success;
            if (!m.Success) return false;
            string masked = Masked(sql);
            int end = m.Index + m.Length, depth = 1;
            while (end < masked.Length && depth > 0)
            {
                if (masked[end] == '(') depth++;
                else if (masked[end] == ')') depth--;
                end++;
            }
            condition = "SELECT EXISTS (" + sql.Substring(m.Index + m.Length, end - 1 - m.Index - m.Length) + ")";
            statement = sql.Substring(end);
            return true;
        }

        /// <summary>
        /// The names of the text as it spells them, by their lower case: PostgreSQL folds an unquoted name (… AS
        /// EmployeeCount comes back as employeecount) where SQL Server keeps it as written; the first spelling counts.
        /// </summary>
        public static Dictionary<string, string> Spellings(string sql)
        {
            var spellings = new Dictionary<string, string>();
            foreach (Match m in Identifier.Matches(Masked(sql))) spellings.TryAdd(m.Value.ToLowerInvariant(), m.Value);
            return spellings;
        }

        /// <summary>The text with every string literal and comment blanked out (same length), for scanning.</summary>
        static string Masked(string sql)
        {
            var sb = new StringBuilder(sql);
            Walk(sql, (start, length, literal) => { if (literal) for (int i = start; i < start + length; i++) sb[i] = ' '; });
            return sb.ToString();
        }

        static string OutsideLiterals(string sql, System.Func<string, string> change)
        {
            var sb = new StringBuilder();
            Walk(sql, (start, length, literal) => sb.Append(literal ? sql.Substring(start, length) : change(sql.Substring(start, length))));
            return sb.ToString();
        }

        /// <summary>Cuts the text into code and literal pieces ('…' with '' inside, -- to the line's end, /* … */).</summary>
        static void Walk(string sql, System.Action<int, int, bool> piece)
        {
            int i = 0, start = 0;
            while (i < sql.Length)
            {
                int close = -1;
                if (sql[i] == '\'')
                {
                    close = i + 1;
                    while (close < sql.Length && !(sql[close] == '\'' && (close + 1 >= sql.Length || sql[close + 1] != '\''))) close += sql[close] == '\'' ? 2 : 1;
                    close = System.Math.Min(close + 1, sql.Length);
                }
                else if (sql[i] == '-' && i + 1 < sql.Length && sql[i + 1] == '-')
                    close = sql.IndexOf('\n', i) is int nl && nl >= 0 ? nl : sql.Length;
                else if (sql[i] == '/' && i + 1 < sql.Length && sql[i + 1] == '*')
                    close = sql.IndexOf("*/", i + 2) is int c && c >= 0 ? c + 2 : sql.Length;
                if (close < 0) { i++; continue; }
                if (i > start) piece(start, i - start, false);
                piece(i, close - i, true);
                i = start = close;
            }
            if (start < sql.Length) piece(start, sql.Length - start, false);
        }
    }
}
