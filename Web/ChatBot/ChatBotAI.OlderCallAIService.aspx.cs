/*
 * Answers a chat message by building a prompt from the message, session, user context and intent,
 * then sending it to an AI provider chosen by application settings. The raw reply goes through
 * ProcessSimplifiedAIResponse. An empty reply or any thrown exception becomes an error response
 * instead.
 */
using Newtonsoft.Json;
using System;
using System.Data.SqlClient;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Web.Script.Serialization;
using System.Web.Script.Services;
using System.Web.Services;

public partial class ChatBot_ChatBotAI : System.Web.UI.Page
{
    private static async Task<string> CallAIService(string message,
                                              UserContext userContext = null,
                                              QueryIntent intent = null,
                                              ChatSession session = null)
    {
        try
        {
            string prompt = BuildSimplifiedPrompt(message, session, userContext, intent);

            string apiUrl = Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["AI_API_URL"]);
            string apiKey = Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["AI_API_KEY"]);
            string provider = Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["AI_PROVIDER"]);

            string aiResponse = string.Empty;
            // The comparison is exact and case-sensitive, so any other value, including a missing
            // setting, routes to CallOpenAI.
            if (provider == "Gemini")
            {
                aiResponse = await CallEnhancedGemini(apiUrl, prompt, apiKey);
            }
            else
            {
                aiResponse = await CallOpenAI(apiUrl, prompt, apiKey);
            }

            // Whitespace-only replies count as empty here, so they get the error message rather
            // than further processing.
            if (string.IsNullOrWhiteSpace(aiResponse))
            {
                return GenerateEnhancedErrorResponse("No response from AI service.");
            }

            return await ProcessSimplifiedAIResponse(aiResponse, userContext, intent, session);
        }
        catch (Exception)
        {
            // Every failure, including prompt building or configuration problems, produces this
            // same usage-limit message whatever the real cause.
            return GenerateEnhancedErrorResponse("Unable to process attendance query: The AI assistant has reached its current usage limit. Please try again after some time.");
        }
    }
}
