/*
 * Sends one prompt as a single user message to a chat-completions endpoint and returns the text of
 * the first choice. Timeouts and network failures are rewrapped as ApplicationException with
 * user-facing messages, and every other error propagates unchanged.
 */
using Microsoft.CSharp;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Web.Services;
using System.Web.Configuration;
using System.Web.Script.Services;

public partial class ChatBot_ChatBotAI : System.Web.UI.Page
{
    /// <summary>
    /// Calls OpenAI directly over HTTPS and returns the raw model reply.
    /// </summary>
    private static async Task<string> AskOpenAIAsync(string prompt, string apiKey, string apiUrl)
    {
        try
        {
            // This setting applies to the whole process, so all outgoing HTTPS calls in the app
            // use TLS 1.2, not just this one.
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;

            using (var http = new System.Net.Http.HttpClient())
            {
                // A timeout surfaces as TaskCanceledException, which the catch below turns into
                // the timeout message.
                http.Timeout = TimeSpan.FromSeconds(180);
                http.DefaultRequestHeaders.Add("Authorization", "Bearer " + apiKey);
                http.DefaultRequestHeaders.Add("User-Agent", "TimeCheck-ChatBot/1.0");

                string model = "gpt-4o-mini";

                // Json.NET uses these property names as the JSON field names, so they must match
                // what the API expects.
                var requestBody = new
                {
                    model = model,
                    messages = new[]
                    {
                        new { role = "user", content = prompt }
                    },
                    temperature = 0.7,
                    max_tokens = 2000
                };

                string requestJson = JsonConvert.SerializeObject(requestBody);
                var content = new System.Net.Http.StringContent(requestJson, Encoding.UTF8, "application/json");

                var response = await http.PostAsync(apiUrl, content);
                // The body is read before the status check so that an error reply's text can be
                // included in the exception.
                string responseBody = await response.Content.ReadAsStringAsync();

                if (!response.IsSuccessStatusCode)
                {
                    throw new ApplicationException(
                        "OpenAI API error: " + (int)response.StatusCode + " " + response.StatusCode +
                        " - " + responseBody);
                }

                dynamic obj = JsonConvert.DeserializeObject(responseBody);
                // The reply is taken only when a first choice with a message exists, and any other
                // shape falls through to the exception below.
                if (obj != null && obj.choices != null && obj.choices.Count > 0 &&
                    obj.choices[0].message != null)
                {
                    string reply = obj.choices[0].message.content;
                    return reply;
                }

                throw new ApplicationException("OpenAI API returned an unexpected response structure.");
            }
        }
        catch (TaskCanceledException ex)
        {
            throw new ApplicationException("AI request timed out while generating the SQL. Please try again.", ex);
        }
        catch (System.Net.Http.HttpRequestException ex)
        {
            throw new ApplicationException("Server could not reach the AI service (network error).", ex);
        }
        catch (Exception)
        {
            // This rethrows with the original stack, including the ApplicationExceptions raised
            // above.
            throw;
        }
    }
}
