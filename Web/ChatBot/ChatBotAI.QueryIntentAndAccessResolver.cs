/*
 * Works out which employee records a chatbot user may see and expresses that as a policy holding
 * allowed employee codes or level IDs plus a SQL fragment that starts with AND. Resolve first
 * reads the user's raw group id, then the joined user-group row. From that row's flags it picks
 * super admin, individual, reports-based or level-mapped scope. It falls back to individual scope
 * when data is missing or a query throws. Resolve fetches one connection string and passes it to
 * every loader, and each loader opens its own connection. The nested SqlBuilder carries the
 * QueryIntent shape and its own quote-escaping helper.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.Net.Http;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Web.Script.Serialization;
using System.Web.Script.Services;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;


public partial class ChatBot_ChatBotAI : System.Web.UI.Page
{
    #region SQL Builder (Level 2)

    public static partial class SqlBuilder
    {
        // SQL escape helper — SQL Builder internal use
        private static string EscapeSql(string v)
        {
            // Null or empty input yields an empty string; otherwise each single quote is doubled
            // so the value fits inside a quoted SQL literal, e.g. O'Neil becomes O''Neil.
            if (string.IsNullOrEmpty(v)) return "";
            return v.Replace("'", "''");
        }

        /// <summary>
        /// Plain holder for the parts of a parsed chatbot query; nothing here validates or defaults
        /// a field, so any property may be null.
        /// </summary>
        public class QueryIntent
        {
            public string QueryType { get; set; }
            public string ResultType { get; set; }
            public string DateType { get; set; }
            public string DateValue { get; set; }
            public string DateFrom { get; set; }
            public string DateTo { get; set; }
            public string EmpCode { get; set; }
            public string EmpName { get; set; }
            public string Department { get; set; }
            public string LeaveType { get; set; }
            public string OdStatus { get; set; }
            public string ResponseText { get; set; }
            public string ShiftTime { get; set; } // exact shift e.g. "09:00:00"
        }
    }

    #endregion






    #region Chatbot Role-Based Access Control (RBAC)

    /// <summary>Mirrors: TA_Tbl_Usergroup fields IndividualUsers, ReportsBasedOn, hasSpecialRights.</summary>
    public static class ChatbotAccessResolver
    {
        /// <summary>
        /// One joined employee/user-group row; the three flag columns arrive as 0 when NULL in the
        /// table because the query wraps them in ISNULL, and Resolve compares them against exactly
        /// 1 or 0.
        /// </summary>
        private class GroupRow
        {
            public int GroupId { get; set; }
            public string GroupName { get; set; }
            public int IndividualUsers { get; set; }
            public int ReportsBasedOn { get; set; }
            public int HasSpecialRights { get; set; }
        }

        /// <summary>
        /// Checks run in a fixed order: raw group id 1, a missing group row, joined group id 1, the
        /// individual flag, then the two special-rights cases, else individual. Example:
        /// IndividualUsers=0, ReportsBasedOn=1, HasSpecialRights=0 matches no case and yields
        /// individual scope. UserId is matched against Employee_Id in every lookup.
        /// </summary>
        public static ChatbotAccessPolicy Resolve(UserContext user)
        {
            // A null user gets a match-nothing fragment, since BuildIndividualPolicy reads the
            // user's employee code.
            if (user == null) return DenyAll();
            string connStr = GetConnectionString();
            // Any exception from the group lookup or the policy builders lands in the catch below
            // and degrades to individual scope instead of reaching the caller.
            try
            {
                // Super admin shortcut (legacy) — TA_Tbl_Employee.UserGroup_Id = 1.
                int rawGroup = LoadRawGroupId(user.UserId, connStr);
                // LoadRawGroupId returns 0 on a missing row or any error, so this only succeeds on
                // a stored value of 1; it reads the id without joining the group table, so it
                // applies even when that group row is marked deleted.
                if (rawGroup == 1)
                {
                    return new ChatbotAccessPolicy
                    {
                        Scope = ChatbotAccessPolicy.ScopeType.SuperAdmin,
                        IsSuperAdmin = true,
                        SqlWhereFragment = "" // no filter — see everything
                    };
                }

                var group = LoadUserGroup(user.UserId, connStr);
                // No row means the employee is missing, inactive or deleted, or their group row is
                // absent or deleted; they still get their own records.
                if (group == null) return BuildIndividualPolicy(user);

                // GroupId 1 from the joined row is TA_Tbl_Usergroup's Super-admin convention (when active and not deleted).
                if (group.GroupId == 1) return new ChatbotAccessPolicy
                {
                    Scope = ChatbotAccessPolicy.ScopeType.SuperAdmin,
                    IsSuperAdmin = true,
                    SqlWhereFragment = ""
                };

                // 1. Individual access?
                if (group.IndividualUsers == 1) return BuildIndividualPolicy(user);

                // 2. Reports-based?
                bool hasSpecial = group.HasSpecialRights == 1;
                // ReportsBasedOn is compared with exactly 1 here and 0 below; any other value with
                // special rights falls through to the default.
                if (group.ReportsBasedOn == 1 && hasSpecial) return BuildReportsBasedPolicy(user, connStr);

                // 3. Level-mapped?
                if (group.ReportsBasedOn == 0 && hasSpecial) return BuildLevelMappedPolicy(user, group, connStr);

                // 4. Default — Individual
                return BuildIndividualPolicy(user);
            }
            catch (Exception) { return BuildIndividualPolicy(user); }
        }

        // Policy constructors (private to keep API surface tidy)
        private static ChatbotAccessPolicy BuildIndividualPolicy(UserContext user)
        {
            var p = new ChatbotAccessPolicy();
            p.Scope = ChatbotAccessPolicy.ScopeType.Individual;
            p.IsIndividual = true;
            // A null or blank code leaves AllowedEmployeeCodes untouched and sets a fragment that
            // matches nothing, so the user sees no rows instead of all of them.
            string code = (user.Employee_Code_Id ?? "").Trim();
            if (!string.IsNullOrEmpty(code)) p.AllowedEmployeeCodes.Add(code);
            // Example: code " E01 " is trimmed and gives "AND Employee_Code_Id='E01'".
            p.SqlWhereFragment = string.IsNullOrEmpty(code)
                ? "AND 1=0"
                : "AND Employee_Code_Id='" + EscapeSql(code) + "'";
            return p;
        }

        /// <summary>
        /// The user's own code comes first, then reportees in query order with repeats skipped;
        /// BuildEmpCodeFilter turns the list into the fragment, so a user with no code and no
        /// reportees gets AND 1=0.
        /// </summary>
        private static ChatbotAccessPolicy BuildReportsBasedPolicy(UserContext user, string connStr)
        {
            var p = new ChatbotAccessPolicy();
            p.Scope = ChatbotAccessPolicy.ScopeType.ReportsBased;
            var accessibleCodes = new List<string>();
            string ownCode = (user.Employee_Code_Id ?? "").Trim();
            if (!string.IsNullOrEmpty(ownCode)) accessibleCodes.Add(ownCode);
            var reportees = LoadReporteeEmployeeCodes(user.UserId, connStr);
            foreach (var c in reportees) if (!accessibleCodes.Contains(c)) accessibleCodes.Add(c);
            p.AllowedEmployeeCodes = accessibleCodes;
            p.SqlWhereFragment = BuildEmpCodeFilter(accessibleCodes);
            return p;
        }

        /// <summary>
        /// Unlike the other builders, the fragment filters on a levelId column, while
        /// AllowedEmployeeCodes is filled separately from the same expanded level set.
        /// </summary>
        private static ChatbotAccessPolicy BuildLevelMappedPolicy(UserContext user, GroupRow group, string connStr)
        {
            var p = new ChatbotAccessPolicy();
            p.Scope = ChatbotAccessPolicy.ScopeType.LevelMapped;
            var rootLevelIds = LoadLevelIdsForGroup(group.GroupId, connStr);
            if (rootLevelIds.Count == 0) return BuildIndividualPolicy(user); // nothing mapped → fall back safely
            var allLevelIds = ExpandLevelIds(rootLevelIds, connStr);
            p.AllowedLevelIds = allLevelIds;
            var lvStrs = new List<string>();
            // Level ids are ints, so their text is digits and an optional minus sign and goes into
            // the IN list unquoted, e.g. [4,7,9] gives "AND levelId IN (4,7,9)".
            foreach (int i in allLevelIds) lvStrs.Add(i.ToString());
            p.SqlWhereFragment = allLevelIds.Count == 0
                ? "AND 1=0"
                : "AND levelId IN (" + string.Join(",", lvStrs.ToArray()) + ")";
            var codes = LoadEmployeeCodesByLevelIds(allLevelIds, connStr);
            p.AllowedEmployeeCodes = codes;
            return p;
        }

        /// <summary>
        /// Scope is set to Individual but IsIndividual is not set and no codes are added; the
        /// fragment alone restricts results to nothing.
        /// </summary>
        private static ChatbotAccessPolicy DenyAll()
        {
            return new ChatbotAccessPolicy
            {
                Scope = ChatbotAccessPolicy.ScopeType.Individual,
                SqlWhereFragment = "AND 1=0"
            };
        }

        // Data-access helpers — Chatbot RBAC internal use
        private static int LoadRawGroupId(int userId, string connStr)
        {
            const string q = "SELECT TOP 1 e.UserGroup_Id FROM TA_Tbl_Employee e " +
                             "WHERE e.Employee_Id=@UserId AND e.Employee_Status=1 AND e.Isdeleted=0";
            try
            {
                using (SqlConnection conn = new SqlConnection(connStr))
                using (SqlCommand cmd = new SqlCommand(q, conn))
                {
                    cmd.Parameters.AddWithValue("@UserId", userId);
                    cmd.CommandTimeout = 10;
                    conn.Open();
                    var o = cmd.ExecuteScalar();
                    // NULL or no row maps to 0, which Resolve treats as not super admin.
                    if (o == null || o == DBNull.Value) return 0;
                    return Convert.ToInt32(o);
                }
            }
            catch (Exception) { return 0; }
        }

        /// <summary>
        /// Unlike LoadRawGroupId, errors here are not caught, so a failure reaches Resolve's catch
        /// and yields individual scope; with several matching rows only the first one read is used.
        /// </summary>
        private static GroupRow LoadUserGroup(int userId, string connStr)
        {
            const string q =
                "SELECT g.groupId,g.groupName,ISNULL(g.IndividualUsers,0) AS IndividualUsers," +
                "ISNULL(g.ReportsBasedOn,0) AS ReportsBasedOn,ISNULL(g.hasSpecialRights,0) AS HasSpecialRights " +
                "FROM TA_Tbl_Employee e INNER JOIN TA_Tbl_Usergroup g ON g.groupId=e.UserGroup_Id " +
                "WHERE e.Employee_Id=@UserId AND e.Employee_Status=1 AND e.Isdeleted=0 AND g.isDeleted=0";
            using (SqlConnection conn = new SqlConnection(connStr))
            using (SqlCommand cmd = new SqlCommand(q, conn))
            {
                cmd.Parameters.AddWithValue("@UserId", userId);
                cmd.CommandTimeout = 10;
                conn.Open();
                using (SqlDataReader r = cmd.ExecuteReader())
                {
                    if (!r.Read()) return null;
                    return new GroupRow
                    {
                        GroupId = Convert.ToInt32(r["groupId"]),
                        GroupName = Convert.ToString(r["groupName"]),
                        IndividualUsers = Convert.ToInt32(r["IndividualUsers"]),
                        ReportsBasedOn = Convert.ToInt32(r["ReportsBasedOn"]),
                        HasSpecialRights = Convert.ToInt32(r["HasSpecialRights"])
                    };
                }
            }
        }

        /// <summary>
        /// Collects trimmed, non-blank codes of active employees whose Reporting_To or
        /// Leave_Sanc_Authority equals the given employee id; one matching on both appears once
        /// because Contains skips repeats.
        /// </summary>
        private static List<string> LoadReporteeEmployeeCodes(int managerEmployeeId, string connStr)
        {
            var codes = new List<string>();
            const string q =
                "SELECT e.Employee_Code_Id FROM TA_Tbl_Employee e " +
                "WHERE (e.Reporting_To=@ManagerId OR e.Leave_Sanc_Authority=@ManagerId) " +
                "AND e.Employee_Status=1 AND e.Isdeleted=0";
            using (SqlConnection conn = new SqlConnection(connStr))
            using (SqlCommand cmd = new SqlCommand(q, conn))
            {
                cmd.Parameters.AddWithValue("@ManagerId", managerEmployeeId);
                conn.Open();
                using (SqlDataReader r = cmd.ExecuteReader())
                    while (r.Read())
                    {
                        string c = Convert.ToString(r["Employee_Code_Id"]).Trim();
                        if (!string.IsNullOrEmpty(c) && !codes.Contains(c)) codes.Add(c);
                    }
            }
            return codes;
        }

        private static List<int> LoadLevelIdsForGroup(int groupId, string connStr)
        {
            var ids = new List<int>();
            // Returns every mapped LevelId in read order, repeats included; an empty list sends
            // BuildLevelMappedPolicy back to individual scope.
            const string q = "SELECT LevelId FROM TA_Tbl_LevelRights WHERE GroupId=@GroupId";
            using (SqlConnection conn = new SqlConnection(connStr))
            using (SqlCommand cmd = new SqlCommand(q, conn))
            {
                cmd.Parameters.AddWithValue("@GroupId", groupId);
                conn.Open();
                using (SqlDataReader r = cmd.ExecuteReader())
                    while (r.Read()) ids.Add(Convert.ToInt32(r["LevelId"]));
            }
            return ids;
        }

        /// <summary>
        /// Loads the full Supervision tree from Ta_Tbl_LevelDetails (every row has a ParentId)
        /// and walks it iteratively. Returns only the IDs descended FROM the mapped roots — never
        /// the entire table — so end users stay isolated inside their own Supervision.
        /// </summary>
        private static List<int> ExpandLevelIds(List<int> rootIds, string connStr)
        {
            // Breadth-first walk: the result starts as a copy of the roots and grows only by
            // unseen children, which also keeps a ParentId cycle from looping forever.
            if (rootIds == null || rootIds.Count == 0) return new List<int>();
            var result = new List<int>(rootIds);
            try
            {
                // Rows with NULL isDeleted count as live, and the whole table is read once so the
                // walk needs no further queries.
                const string q = "SELECT Id,ParentId FROM Ta_Tbl_LevelDetails WHERE isDeleted=0 OR isDeleted IS NULL";
                var childMap = new Dictionary<int, List<int>>();
                using (SqlConnection conn = new SqlConnection(connStr))
                using (SqlCommand cmd = new SqlCommand(q, conn))
                {
                    conn.Open();
                    using (SqlDataReader r = cmd.ExecuteReader())
                    {
                        while (r.Read())
                        {
                            int id = Convert.ToInt32(r["Id"]);
                            // A row with NULL ParentId is never anyone's child, though it can
                            // still be reached as a root.
                            if (!r.IsDBNull(r.GetOrdinal("ParentId")))
                            {
                                int parent = Convert.ToInt32(r["ParentId"]);
                                if (!childMap.ContainsKey(parent)) childMap[parent] = new List<int>();
                                childMap[parent].Add(id);
                            }
                        }
                    }
                }
                // Example: rows (2→1), (3→2), (5→9) and roots [1] give childMap {1:[2], 2:[3],
                // 9:[5]}; the queue visits 1, 2, 3 and the result is [1,2,3].
                var queue = new Queue<int>(rootIds);
                while (queue.Count > 0)
                {
                    int parent = queue.Dequeue();
                    if (!childMap.ContainsKey(parent)) continue;
                    foreach (int child in childMap[parent])
                    {
                        if (!result.Contains(child))
                        {
                            result.Add(child);
                            queue.Enqueue(child);
                        }
                    }
                }
            }
            catch (Exception) { }
            // Because of the empty catch, a failed query returns just the roots, so the level
            // fragment still covers the directly mapped levels.
            return result;
        }

        private static List<string> LoadEmployeeCodesByLevelIds(List<int> levelIds, string connStr)
        {
            var codes = new List<string>();
            // Empty input returns before any SQL is built, since IN () is invalid syntax.
            if (levelIds == null || levelIds.Count == 0) return codes;
            var lvStrs = new List<string>();
            foreach (int i in levelIds) lvStrs.Add(i.ToString());
            // DISTINCT removes employees reached through several levels; level ids are ints
            // formatted straight into the IN list.
            string q = string.Format(
                "SELECT DISTINCT e.Employee_Code_Id FROM TA_Tbl_Employee e " +
                "INNER JOIN TA_Tbl_EmployeeLevel EL ON EL.EmployeeId=e.Employee_Id " +
                "WHERE EL.LevelId IN ({0}) AND e.Employee_Status=1 AND e.Isdeleted=0",
                string.Join(",", lvStrs.ToArray()));
            using (SqlConnection conn = new SqlConnection(connStr))
            using (SqlCommand cmd = new SqlCommand(q, conn))
            {
                conn.Open();
                using (SqlDataReader r = cmd.ExecuteReader())
                    while (r.Read())
                    {
                        string c = Convert.ToString(r["Employee_Code_Id"]).Trim();
                        // Errors are not caught here; inside Resolve they turn the whole policy
                        // into individual scope.
                        if (!string.IsNullOrEmpty(c)) codes.Add(c);
                    }
            }
            return codes;
        }

        // Tiny helpers
        private static string BuildEmpCodeFilter(List<string> codes)
        {
            // An empty list yields a match-nothing fragment; one code uses equality and more use
            // IN, e.g. [E1, O'B] gives "AND Employee_Code_Id IN ('E1','O''B')".
            if (codes == null || codes.Count == 0) return "AND 1=0";
            if (codes.Count == 1) return "AND Employee_Code_Id='" + EscapeSql(codes[0]) + "'";
            var parts = new List<string>();
            foreach (var c in codes) parts.Add("'" + EscapeSql(c) + "'");
            return "AND Employee_Code_Id IN (" + string.Join(",", parts.ToArray()) + ")";
        }

        // SQL escape helper — Chatbot RBAC internal use
        private static string EscapeSql(string value)
        {
            // Behaves like SqlBuilder's helper, which is private to that class and so not
            // reachable from here.
            if (string.IsNullOrEmpty(value)) return "";
            return value.Replace("'", "''");
        }

        private static string GetConnectionString()
        {
            // Resolve calls this before its try block, so a failure here reaches Resolve's caller
            // instead of falling back to individual scope.
            return Cryptographys.Cryptography.GetDecryptedConnectionString();
        }
    }


    #endregion
}
