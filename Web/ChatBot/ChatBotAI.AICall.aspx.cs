/*
 * Sends one prompt to a chat-model HTTP API and returns the model's reply text, or an error string
 * from GenerateEnhancedErrorResponse. Whether provider equals "Gemini" decides the request body,
 * how the key is sent and where the reply is read; any other value is treated as an OpenAI-style
 * endpoint. Rate-limit failures get one delayed retry, other non-web exceptions one immediate
 * retry, and every other failure returns at once.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Net;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using Newtonsoft.Json;
using System.Web.Services;
using System.Web.Script.Services;
using System.Web;
using iTextSharp;
using iTextSharp.text.pdf;
using iTextSharp.text;

public partial class ChatBot_ChatBotAI : System.Web.UI.Page
{
    #region AI API Methods

    /// <summary>
    /// Synchronous AI API call with better error handling
    /// </summary>
    private static string CallAISync(string apiUrl, string apiKey, string provider, string prompt)
    {
        // Configure security protocols
        System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
        // ServicePointManager settings are process-wide, so they also apply to every other
        // outgoing request in the application.
        System.Net.ServicePointManager.DefaultConnectionLimit = 100;

        // Two attempts at most; retryDelay is in seconds and doubles after each rate-limit wait,
        // so only one 5-second wait happens.
        int maxRetries = 2;
        int retryDelay = 5;

        for (int attempt = 1; attempt <= maxRetries; attempt++)
        {
            try
            {
                string effectiveUrl = apiUrl;
                string requestBody;

                if (provider == "Gemini")
                {
                    // The key goes in the query string, appended only when the URL does not
                    // already contain it.
                    if (!effectiveUrl.Contains("?key="))
                    {
                        effectiveUrl += $"?key={apiKey}";
                    }
                    // Gemini expects the prompt nested as contents[0].parts[0].text, with output
                    // capped at 600 tokens.
                    requestBody = JsonConvert.SerializeObject(new { contents = new[] { new { parts = new[] { new { text = prompt } } } }, generationConfig = new { temperature = 0.2, maxOutputTokens = 600 } });
                }
                else
                {
                    // The model name is fixed here, and apiUrl is used unchanged.
                    requestBody = JsonConvert.SerializeObject(new { model = "gpt-4o-mini", messages = new[] { new { role = "user", content = prompt } }, temperature = 0.1, max_tokens = 400 });
                }

                using (var webClient = new WebClient())
                {
                    webClient.Encoding = Encoding.UTF8;
                    webClient.Headers[HttpRequestHeader.ContentType] = "application/json";
                    webClient.Headers["User-Agent"] = "RenveLio-TIA/2.0";

                    // Non-Gemini providers authenticate with a bearer header; the key is trimmed
                    // of surrounding whitespace.
                    if (provider != "Gemini")
                    {
                        webClient.Headers[HttpRequestHeader.Authorization] = $"Bearer {apiKey.Trim()}";
                    }

                    // A non-success HTTP status makes UploadString throw a WebException, handled
                    // below.
                    string responseText = webClient.UploadString(effectiveUrl, "POST", requestBody);
                    dynamic response = JsonConvert.DeserializeObject(responseText);

                    if (provider == "Gemini")
                    {
                        if (response != null && response.candidates != null && response.candidates.Count > 0)
                        {
                            return (string)response.candidates[0].content.parts[0].text;
                        }
                    }
                    else
                    {
                        if (response != null && response.choices != null && response.choices.Count > 0)
                        {
                            return (string)response.choices[0].message.content;
                        }
                    }
                }
                // A reply that parses but has no candidates or choices yields the literal "{}"
                // with no retry.
                return "{}";
            }
            catch (WebException webEx)
            {
                string webResponse = "";
                if (webEx.Response != null)
                {
                    try
                    {
                        using (var reader = new StreamReader(webEx.Response.GetResponseStream()))
                        {
                            webResponse = reader.ReadToEnd();
                        }
                    }
                    catch { /* intentionally swallow */ }
                }

                // These are substring checks on the error body, tested in order: a quota error is
                // caught before the rate-limit branch and is never retried, and "429" matches
                // anywhere in the body text.
                if (webResponse.Contains("insufficient_quota"))
                {
                    return GenerateEnhancedErrorResponse("OpenAI quota exhausted.");
                }
                else if (webResponse.Contains("rate_limit_exceeded") || webResponse.Contains("429"))
                {
                    // First rate limit: sleep 5 seconds, double the delay to 10, and retry; a
                    // second rate limit returns the message.
                    if (attempt < maxRetries)
                    {
                        System.Threading.Thread.Sleep(retryDelay * 1000);
                        retryDelay *= 2;
                        continue;
                    }
                    return GenerateEnhancedErrorResponse("AI rate limited. Please retry.");
                }
                else if (webResponse.Contains("401"))
                {
                    return GenerateEnhancedErrorResponse("AI API key invalid.");
                }
                else if (webEx.Status == System.Net.WebExceptionStatus.Timeout)
                {
                    return GenerateEnhancedErrorResponse("AI timed out.");
                }
                return GenerateEnhancedErrorResponse($"AI error: {webEx.Message}");
            }
            catch (Exception ex)
            {
                // Other failures, such as parsing or dynamic member access errors, retry
                // immediately on the first attempt with no delay.
                if (attempt >= maxRetries)
                {
                    return GenerateEnhancedErrorResponse($"AI call failed: {ex.Message}");
                }
            }
        }
        // Every branch returns on the final attempt, so this line is reached only if maxRetries is
        // below 1.
        return GenerateEnhancedErrorResponse("AI unavailable.");
    }

    #endregion
}
