/*
 * Answers chatbot questions synchronously, with every outside call blocking the request thread. A
 * manual question goes straight to a chat-completion endpoint, and the first choice comes back
 * formatted as HTML; any failure gives the not-found reply instead. An attendance question is
 * first enriched with the session's last date and shift. It is then tried against hand-written
 * pattern queries. If none match, an intent JSON is taken from the cache or from the AI, stored as
 * the session context, checked for a date, turned into SQL, checked again and run. The shared
 * sessionContexts dictionary is only touched under _sessionLock.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Web.Script.Serialization;
using System.Web.Script.Services;
using System.Web.Services;
using System.Linq;
using Newtonsoft.Json;

public partial class ChatBot_ChatBotAI : System.Web.UI.Page
{
    /// <summary>
    /// Fully synchronous path for ManualQuery — no async state machine anywhere.
    /// All external calls (WebClient) are blocking.
    /// </summary>
    static string HandleManualQuerySync(string question,
        UserContext userContext, ChatSession session)
    {
        // Every exception in this block is caught below and ends in the not-found reply, including
        // configuration, network, HTTP status and JSON-shape errors.
        try
        {
            string apiKey = Convert.ToString(
                ConfigurationManager.AppSettings["AI_API_KEY"]);
            // With no key, no request is made at all, and the caller gets the same reply as for a
            // failed call.
            if (string.IsNullOrEmpty(apiKey))
                return FormatEnhancedManualNotFoundResponse();

            // Synchronous GPT call through a blocking WebClient
            string requestBody = JsonConvert.SerializeObject(new
            {
                model       = "gpt-4o-mini",
                messages    = new[] {
                    new { role = "system", content =
                        "You are TIA, TimeCheck assistant. Answer HR/attendance questions concisely. Use clean HTML: <h3>,<ul>,<li>,<p>,<strong>." },
                    new { role = "user", content = question }
                },
                temperature = 0.4,
                max_tokens  = 800
            });

            using (var webClient = new WebClient())
            {
                webClient.Encoding = System.Text.Encoding.UTF8;
                webClient.Headers[HttpRequestHeader.ContentType] = "application/json";
                // The key is trimmed so that stray whitespace in the config value does not end up
                // inside the bearer header.
                webClient.Headers[HttpRequestHeader.Authorization] = "Bearer " + apiKey.Trim();
                 webClient.Headers["User-Agent"] = "TimeCheck-TIA/2.0";

                // UploadString blocks until the whole body arrives, and a non-success status
                // throws WebException. The endpoint comes from AI_CHAT_URL, which is a different
                // setting from the AI_API_URL used by the attendance path.
                string aiResult = webClient.UploadString(
                    ConfigurationManager.AppSettings["AI_CHAT_URL"], "POST", requestBody);

                // The reply is read dynamically and only choices[0].message.content is used. A
                // null result, a missing choices array or an empty one falls through to the
                // not-found reply.
                dynamic r = JsonConvert.DeserializeObject(aiResult);
                if (r != null && r.choices != null && r.choices.Count > 0)
                {
                    return FormatEnhancedManualResponse(r.choices[0].message.content.ToString(), userContext);
                }
            }
        }
        catch (Exception) { }

        return FormatEnhancedManualNotFoundResponse();
    }

    /// <summary>
    /// Fully sync — CallAISync blocks until the AI answers.
    /// </summary>
    static string HandleAttendanceQuerySync(string message, UserContext userContext,
        QueryIntent intentHint, ChatSession session)
    {
        // The outer catch turns any failure not handled below into an HTML-encoded error reply, so
        // this method always returns a displayable string.
        try
        {
            string connStr  = GetConnectionString();
            string userCond = GetAccessFilter(userContext);
            string sessionId = session.SessionId;

            // Enrichment runs before both pattern routing and cache-key generation. A follow-up
            // such as "list them" is therefore matched and cached as the expanded question, not as
            // the bare words.
            string enrichedMessage = EnrichWithContext(message, sessionId, session);

            SessionContext existingCtx = null;
            // The context is read under _sessionLock because sessionContexts is static and shared
            // by concurrent requests. When there is no context, empty strings are passed on.
            lock (_sessionLock)
                if (sessionContexts.ContainsKey(sessionId))
                    existingCtx = sessionContexts[sessionId];

            var advanced = TryBuildAdvancedQuery(enrichedMessage, userCond,
                existingCtx != null ? existingCtx.LastDateValue : "",
                existingCtx != null ? existingCtx.LastDateType  : "");
            // A pattern match bypasses the AI, the cache and the session update entirely, so it
            // leaves the previous follow-up context in place.
            if (advanced != null)
            {
                if (!ValidateQuerySecurity(advanced.Sql))
                    return GenerateEnhancedErrorResponse("Security validation failed.");
                List<Dictionary<string, object>> advResults;
                try { advResults = ExecuteEnhancedQuery(advanced.Sql); }
                catch (System.Data.SqlClient.SqlException ex)
                {
                    // Number -2 is the SqlClient client-timeout code, which gets its own hint
                    // about narrowing the range.
                    if (ex.Number == -2)
                        return GenerateEnhancedErrorResponse("Query timed out. Please narrow the date range.");
                    return GenerateEnhancedErrorResponse("Database error: " + WebUtility.HtmlEncode(ex.Message));
                }
                return FormatAdvancedResponse(advanced, advResults, enrichedMessage);
            }

            // ── L1/L2 SQL Cache Check ─────────────────────────────────────
            string normalized  = QueryCache.Normalize(enrichedMessage);
            // The key is derived from the normalized enriched text, so questions that normalize to
            // the same string share one cached intent.
            string cacheKey    = QueryCache.GenerateKey(normalized);
            SqlBuilder.QueryIntent cachedIntent = null;

            var cached = QueryCache.TryGet(cacheKey, connStr);
            string apiUrl = Convert.ToString(ConfigurationManager.AppSettings["AI_API_URL"]);
            string apiKey = Convert.ToString(ConfigurationManager.AppSettings["AI_API_KEY"]);
            string aiProv = Convert.ToString(ConfigurationManager.AppSettings["AI_PROVIDER"]);

            // A hit skips the AI and the configuration check below, so cached questions still
            // answer when the AI settings are empty.
            if (cached != null)
            {
                // Cache hit — reconstruct intent without calling AI
                cachedIntent = SqlBuilder.ParseIntent(cached.IntentJson);
            }
            else
            {
                if (string.IsNullOrEmpty(apiUrl) || string.IsNullOrEmpty(apiKey))
                    return GenerateEnhancedErrorResponse("AI not configured in web.config.");

                string prompt   = BuildIntentPrompt(enrichedMessage);
                string aiIntent = CallAISync(apiUrl, apiKey, aiProv, prompt);
                if (string.IsNullOrWhiteSpace(aiIntent))
                    return GenerateEnhancedErrorResponse("No response from AI. Check API key.");

                // The raw AI text is what gets stored, so a later hit re-parses the same JSON
                // through ParseIntent. HitCount starts at 1 for the first use.
                cachedIntent = SqlBuilder.ParseIntent(aiIntent);

                // Save to cache for future hits
                QueryCache.Save(new QueryCache.CachedQuery
                {
                    CacheKey    = cacheKey,
                    NormalizedQ = normalized,
                    IntentJson  = aiIntent,
                    QueryType   = cachedIntent.QueryType,
                    ResultType  = cachedIntent.ResultType,
                    DateType    = cachedIntent.DateType,
                    HitCount    = 1,
                    CreatedAt   = DateTime.Now,
                    LastUsed    = DateTime.Now
                }, connStr);
            }

            // The context is saved before the date check. An intent rejected for lacking a date
            // still becomes the context that the next follow-up is enriched from.
            SaveSessionContext(sessionId, cachedIntent);

            // The original message is passed here, not the enriched one, so the warning reflects
            // what the user actually typed.
            string dateWarning = ValidateDateRequirement(cachedIntent, message);
            if (dateWarning != null) return dateWarning;

            // Two checks run on the built SQL in a fixed order: the general validation, then the
            // scope check. Either one stops execution with an error reply.
            string generatedSql = SqlBuilder.Build(cachedIntent, userCond);
            if (!ValidateQuerySecurity(generatedSql))
                return GenerateEnhancedErrorResponse("Security validation failed.");

            string accessSecError = CheckAccessSecurity(generatedSql, userContext);
            if (accessSecError != null)
                return GenerateEnhancedErrorResponse(accessSecError);

            try
            {
                var results = ExecuteEnhancedQuery(generatedSql);
                return FormatFinalResponse(cachedIntent, results, userContext, enrichedMessage);
            }
            catch (System.Data.SqlClient.SqlException sqlEx)
            {
                if (sqlEx.Number == -2)
                    return GenerateEnhancedErrorResponse("Query timed out. Please specify a date or narrower filter.");
                // Messages containing "Incorrect syntax" or "near" get the rephrase reply, with
                // the encoded server text in small print. HTML-encoding keeps server text from
                // being read as markup in the chat.
                if (sqlEx.Message.Contains("Incorrect syntax") || sqlEx.Message.Contains("near"))
                    return GenerateEnhancedErrorResponse(
                        "Query syntax error. Please rephrase.<br><small>" + WebUtility.HtmlEncode(sqlEx.Message) + "</small>");
                return GenerateEnhancedErrorResponse("Database error: " + WebUtility.HtmlEncode(sqlEx.Message));
            }
        }
        catch (Exception ex)
        {
            return GenerateEnhancedErrorResponse("Error: " + WebUtility.HtmlEncode(ex.Message));
        }
    }

    #region Session Helpers
    private static void SaveSessionContext(string sessionId, SqlBuilder.QueryIntent intent)
    {
        // The lock is held while the context is built and stored, so concurrent requests for one
        // session never see a half-written entry.
        lock (_sessionLock)
        {
            // A fresh object replaces the old context instead of merging into it. A field that the
            // new intent leaves empty clears the earlier value, and BuildDateAppend then has
            // nothing to add for it.
            var ctx = new SessionContext();
            ctx.LastQueryType = intent.QueryType;
            ctx.LastDateType  = intent.DateType;
            ctx.LastDateValue = intent.DateValue;
            ctx.LastDateFrom  = intent.DateFrom;
            ctx.LastDateTo    = intent.DateTo;
            ctx.LastShiftTime = intent.ShiftTime;
            ctx.LastEmpCode   = intent.EmpCode;
            ctx.LastLeaveType = intent.LeaveType;
            ctx.LastOdStatus  = intent.OdStatus;
            ctx.LastResultType = intent.ResultType;
            ctx.UpdatedAt     = DateTime.Now;
            sessionContexts[sessionId] = ctx;
        }
    }
    #endregion
}
