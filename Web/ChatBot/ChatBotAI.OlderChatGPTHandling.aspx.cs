/*
 * Handles chat requests for a web page: it checks the message, finds the user and their chat
 * session, decides whether the question is about the manual or about attendance, and sends it to
 * the matching handler. Both the user's message and the bot's reply are added to the session
 * history, and the reply is stored under the session id. Manual questions first run a vector
 * search over manual content, and the matched text is passed to an AI response service as context.
 * That service builds a system and user prompt, posts it to a chat completion endpoint, and falls
 * back to a default manual answer on any failure.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Collections.Concurrent;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web.Services;
using Newtonsoft.Json;

// Add these using statements for DataAccessLayer classes
using DataAccessLayer;
using DataAccessLayer.Attendance;
using DataAccessLayer.Login;
using BusinessEntities;

public partial class ChatBot_ChatBotAI : System.Web.UI.Page
{
    public class QueryIntent
    {
        public string IntentType { get; set; }
        public Dictionary<string, object> Parameters { get; set; }
        public double Confidence { get; set; }
        public bool IsManualQuery { get; set; }
        public string QueryCategory { get; set; }

        public QueryIntent()
        {
            // Parameters starts as an empty dictionary so callers can add entries without checking
            // for null.
            Parameters = new Dictionary<string, object>();
            Confidence = 0.0;
        }
    }

    // AI Response Service with Professional Prompting
    public partial class AIResponseService
    {
        private async Task<string> GetChatGPTResponse(string question, string context, UserContext userContext)
        {
            try
            {
                // Construct professional prompt for manual queries
                string systemPrompt = @"You are TIA (TimeCheck Intelligence Assistant), an expert assistant for the TimeCheck attendance management system. 
                Your responses must be professional, accurate, and formatted in clean HTML for direct UI rendering.

                RESPONSE GUIDELINES:
                1. Always provide structured, professional responses
                2. Use proper HTML formatting with semantic elements
                3. Include 3-5 key points when information is available
                4. Be conversational but professional
                5. Reference the user manual when appropriate
                6. If information isn't available, politely inform the user

                FORMATTING REQUIREMENTS:
                - Use <h3> for section headers
                - Use <ul> and <li> for lists
                - Use <strong> for emphasis
                - Use <p> for paragraphs
                - Include proper spacing and structure";

                // The prompt carries only the user's first name, followed by the manual excerpts
                // and then the question.
                string userPrompt = $@"User Context: {userContext.FirstName}
                
                Reference Content from TimeCheck Manual:
                {context}

                User Question: {question}

                Please provide a comprehensive, professional response that helps the user understand how to use the TimeCheck system effectively.";

                // Newtonsoft turns this anonymous object into the request JSON; max_tokens limits
                // the length of the reply.
                var requestBody = new
                {
                    model = "gpt-4o",
                    messages = new[]
                    {
                        new { role = "system", content = systemPrompt },
                        new { role = "user", content = userPrompt }
                    },
                    max_tokens = 1000,
                    temperature = 0.7
                };

                // The Authorization header is cleared and set again on every call, and it stays on
                // _httpClient for later requests.
                _httpClient.DefaultRequestHeaders.Clear();
                _httpClient.DefaultRequestHeaders.Add("Authorization", $"Bearer {_apiKey}");

                var content = new StringContent(JsonConvert.SerializeObject(requestBody), Encoding.UTF8, "application/json");
                var response = await _httpClient.PostAsync(OpenAiUrl, content);

                // A non-success status returns the default answer without reading the response
                // body.
                if (!response.IsSuccessStatusCode)
                {
                    // Return fallback response if ChatGPT fails
                    return GenerateDefaultManualResponse();
                }

                var responseContent = await response.Content.ReadAsStringAsync();
                dynamic chatResponse = JsonConvert.DeserializeObject(responseContent);

                // Only the first choice is read; a missing field or malformed JSON throws here and
                // is caught below, which also yields the default answer.
                return chatResponse.choices[0].message.content.ToString() ?? GenerateDefaultManualResponse();
            }
            catch (Exception)
            {
                // Fallback to default manual response if ChatGPT fails
                return GenerateDefaultManualResponse();
            }
        }
    }

    /// <summary>
    /// The method returns no value, so the reply reaches the caller only through chatResponses
    /// under sessionId, and a later request for that session replaces it.
    /// </summary>
    [WebMethod(EnableSession = true)]
    public static async Task HandleChat(string sessionId, string message)
    {
        try
        {
            string response = await HandleChatInternal(message, sessionId);
            chatResponses[sessionId] = response;
        }
        catch (Exception ex)
        {
            // Any exception is stored as a formatted error, so the session id still gets an entry.
            chatResponses[sessionId] = GenerateEnhancedErrorResponse("Error: " + ex.Message);
        }
    }

    private static async Task<string> HandleChatInternal(string message, string sessionId)
    {
        // A blank or whitespace-only message returns before any user lookup, so no session is
        // created or changed.
        if (string.IsNullOrWhiteSpace(message))
            return GenerateEnhancedErrorResponse("Please provide a valid question.");

        try
        {
            var userContext = await GetSimplifiedUserContext();
            
            if (userContext == null) 
                return GenerateEnhancedErrorResponse("Unable to identify user. Please log in again.");

            // The user message is added before AnalyzeSimplifiedQueryIntent receives the session,
            // so the history it sees already holds this message.
            var session = GetOrCreateChatSession(sessionId, userContext);
            
            // Add user message to session history
            session.Messages.Add(new ChatMessage 
            { 
                Type = "user", 
                Content = message, 
                Intent = "user_query" 
            });

            // Analyze the query to determine if it's manual or attendance
            var intent = AnalyzeSimplifiedQueryIntent(message, session);
            // Each turn overwrites the session topic and mode with the latest intent, so they
            // never keep a value from an earlier message.
            session.CurrentTopic = intent.QueryCategory;
            session.IsManualMode = intent.IsManualQuery;
            
            // Handle the query
            string response;
            if (intent.IsManualQuery)
                response = await HandleEnhancedManualQuery(message, userContext, session);
            else
                response = await HandleSimplifiedAttendanceQuery(message, userContext, intent, session);
            
            // Add bot response to session history
            session.Messages.Add(new ChatMessage 
            { 
                Type = "bot", 
                Content = response, 
                Intent = intent.IntentType 
            });

            // LastActivity is updated only when a reply is produced; the error path below leaves
            // it unchanged.
            session.LastActivity = DateTime.Now;
            return response;
        }
        catch (Exception ex)
        {
            return GenerateEnhancedErrorResponse("Internal error: " + ex.Message);
        }
    }

    // Enhanced manual query handler with AI-powered professional responses
    private static async Task<string> HandleEnhancedManualQuery(string question, UserContext userContext, ChatSession session)
    {
        try
        {
            var rags = new VectorSearchService();
            var ragService = new AIResponseService();
            // 0.75 is passed to the vector search along with the question; an empty result list
            // stops here, and the AI service is never called.
            var results = await rags.GetBestMatchFromQuery(question, 0.75);
            
            if (results.Count == 0)
                return FormatEnhancedManualNotFoundResponse();

            // The keys of the matches are joined with blank lines into one context block, so the
            // matches "A" and "B" become "A\n\nB".
            var manualContent = string.Join("\n\n", results.Select(m => m.Key));
            
            // Get AI-powered response with manual content as context
            var response = await ragService.GetEnhancedAnswerFromManual(question, manualContent, userContext);
            
            // The AI answer is wrapped by FormatEnhancedManualResponse together with the user
            // context before it is returned.
            return FormatEnhancedManualResponse(response, userContext);
        }
        catch (Exception)
        {
            // Any failure in the search, the AI call or the formatting gives this generic message
            // instead of the exception text.
            return GenerateEnhancedErrorResponse("Unable to process manual query. Please try again.");
        }
    }
}
