/*
 * Turns the AI's JSON reply into a QueryIntent for the SQL builder. Fields start with fallback
 * values, and each key that is present and not null overwrites its field. Any failure returns
 * whatever has been filled in so far.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Linq;
using System.Collections.Concurrent;
using System.Web.Services;
using System.Security.Cryptography;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using DataAccessLayer;

public partial class ChatBot_ChatBotAI : System.Web.UI.Page
{
    public static partial class SqlBuilder
    {

        // =====================================================================
        //  QueryIntent — holds all extracted fields from AI JSON response
        // =====================================================================
        public static QueryIntent ParseIntent(string aiJson)
        {
            // Every string field starts non-null, so callers never need null checks. A missing key
            // leaves its default, and queryType, resultType and dateType fall back to "general",
            // "list" and "today".
            QueryIntent intent = new QueryIntent();
            intent.QueryType = "general";
            intent.ResultType = "list";
            intent.DateType = "today";
            intent.DateValue = "";
            intent.DateFrom = "";
            intent.DateTo = "";
            intent.EmpCode = "";
            intent.EmpName = "";
            intent.Department = "";
            intent.LeaveType = "";
            intent.OdStatus = "";
            intent.ResponseText = "";
            intent.ShiftTime = "";

            // An exception from normalizing, parsing or converting is swallowed. Fields set before
            // the failure keep their parsed values and the rest keep their defaults.
            try
            {
                // The normalized text is parsed as untyped JSON, and keys are then read by name. A
                // null parse result returns the defaults unchanged.
                string clean = NormalizeAIResponse(aiJson);
                dynamic obj = JsonConvert.DeserializeObject(clean);
                if (obj == null) return intent;

                // Only queryType, resultType and dateType are lowercased as well as trimmed, so "
                // List " becomes "list". Dates, codes, names and the other text fields keep their
                // case.
                if (obj.queryType != null)
                    intent.QueryType = obj.queryType.ToString().ToLower().Trim();

                if (obj.resultType != null)
                    intent.ResultType = obj.resultType.ToString().ToLower().Trim();

                if (obj.dateType != null)
                    intent.DateType = obj.dateType.ToString().ToLower().Trim();

                if (obj.dateValue != null)
                    intent.DateValue = obj.dateValue.ToString().Trim();

                if (obj.dateFrom != null)
                    intent.DateFrom = obj.dateFrom.ToString().Trim();

                if (obj.dateTo != null)
                    intent.DateTo = obj.dateTo.ToString().Trim();

                if (obj.empCode != null)
                    intent.EmpCode = obj.empCode.ToString().Trim();

                if (obj.empName != null)
                    intent.EmpName = obj.empName.ToString().Trim();

                if (obj.department != null)
                    intent.Department = obj.department.ToString().Trim();

                if (obj.leaveType != null)
                    intent.LeaveType = obj.leaveType.ToString().Trim();

                if (obj.odStatus != null)
                    intent.OdStatus = obj.odStatus.ToString().Trim();

                if (obj.shiftTime != null)
                    intent.ShiftTime = obj.shiftTime.ToString().Trim();

            }
            catch (Exception) { }

            // The result is never null, even when nothing could be parsed.
            return intent;
        }
    }
}
