/*
 * Holds the page's shared in-memory state and its supporting services. Static dictionaries keyed
 * by session id hold chat sessions and long-poll responses for every request in the process;
 * Heartbeat refreshes a session's LastActivity and prunes both maps after 30 idle minutes.
 * ProcessChunksAsync embeds text chunks through GetEmbedding and, through SaveChunkToDb, replaces
 * the ManualEmbeddings rows. VectorSearchService later embeds a query the same way and ranks the
 * stored chunks by cosine similarity, and AIResponseService sends a question plus retrieved
 * context to a chat completion endpoint. Most failures become empty results, default HTML or JSON
 * error objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using iTextSharp.text;
using iTextSharp.text.pdf;


public partial class ChatBot_ChatBotAI : Page, System.Web.SessionState.IRequiresSessionState
{
    // IRequiresSessionState ensures Session is loaded before *any* WebMethod runs on this page.

    #region Session Data Structures

    // Session management - using a global dictionary to store sessions
    private static Dictionary<string, ChatSession> activeSessions = new Dictionary<string, ChatSession>();
    /// <summary>
    /// Heartbeat and CleanupOldSessions lock on this dictionary itself before changing it, and
    /// chatResponses entries are removed under that same lock.
    /// </summary>
    private static Dictionary<string, ChatSession> chatSessions = new Dictionary<string, ChatSession>();
    /// <summary>
    /// Embeds chunks one at a time in list order and stores each with a 1-based ChunkIndex. Success
    /// is true when at least one chunk was saved or nothing failed, so an empty list reports
    /// success with zero processed. For example, three chunks with one failure give success true,
    /// chunksProcessed 2 and errors 1.
    /// </summary>
    private static async Task<object> ProcessChunksAsync(List<string> chunks, string fileName)
    {
        try
        {
            // Clean up first
            string deleteQuery = "DELETE FROM ManualEmbeddings";
            bool cleared = false;

            int successCount = 0;
            int errorCount = 0;

            // Process chunks
            for (int i = 0; i < chunks.Count; i++)
            {
                try
                {
                    List<float> vector = await GetEmbedding(chunks[i]);

                    // Vectors of any other length, and null vectors, count as errors and are never
                    // stored. FindSimilarMatches only compares vectors of equal length, so this
                    // keeps the stored rows comparable.
                    if (vector != null && vector.Count == 1536) // Ada-002 dimension check
                    {
                        // The old rows are deleted only when the first usable embedding arrives,
                        // so a run in which every embedding fails leaves the previous contents in
                        // place. The flag keeps later chunks from wiping earlier ones.
                        if (!cleared)
                        {
                            DataAccessLayer.GetDatas(deleteQuery, new List<string>(), new List<string>());
                            cleared = true;
                        }
                        SaveChunkToDb(chunks[i], vector, fileName, i + 1);
                        successCount++;
                    }
                    else
                    {
                        errorCount++;
                    }
                }
                catch (Exception ex)
                {
                    // A failed save after the delete is counted here, so the table can end up
                    // holding only some of the chunks.
                    errorCount++;
                }
            }

            return new
            {
                success = successCount > 0 || errorCount == 0,
                chunksProcessed = successCount,
                errors = errorCount
            };
        }
        catch (Exception ex)
        {
            // Reached only if something outside the per-chunk handler throws; the counts are then
            // lost.
            return new { success = false, error = ex.Message };
        }
    }
    /// <summary>
    /// Opens a new connection for each chunk, creates ManualEmbeddings if it is absent, then
    /// inserts one row. The vector is stored as a JSON array string, which FindSimilarMatches
    /// parses back into floats. Values go in as parameters, and a null file name is stored as an
    /// empty string.
    /// </summary>
    private static void SaveChunkToDb(string chunkText, List<float> vector, string fileName, int chunkIndex)
    {
        // Get connection string
        string encryptedConn = ConfigurationManager.ConnectionStrings["DBConnection"].ConnectionString;
        string key = "CONNECTION_STRING_KEY_PLACEHOLDER";
        string DB_CONN = Cryptographys.Cryptography.Decrypt(encryptedConn, key);

        try
        {
            using (SqlConnection conn = new SqlConnection(DB_CONN))
            {
                conn.Open();

                // Create table if not exists - embedint as nvarchar(max) since we're using JSON
                string createTableQuery = @"
                IF NOT EXISTS (SELECT * FROM sysobjects WHERE name='ManualEmbeddings' AND xtype='U')
                CREATE TABLE ManualEmbeddings (
                    Id int IDENTITY(1,1) PRIMARY KEY,
                    ChunkText nvarchar(max) NOT NULL,
                    Embedding nvarchar(max) NOT NULL,
                    FileName nvarchar(500),
                    ChunkIndex int,
                    CreatedAt datetime DEFAULT GETDATE(),
                    UpdatedAt datetime DEFAULT GETDATE()
                )";

                SqlCommand createCmd = new SqlCommand(createTableQuery, conn);
                // Runs on every call. The IF NOT EXISTS guard makes it a no-op once the table
                // exists.
                createCmd.ExecuteNonQuery();

                // Insert the chunk - storing JSON embedding directly
                string insertQuery = @"
                INSERT INTO ManualEmbeddings (ChunkText, Embedding, FileName, ChunkIndex)
                VALUES (@ChunkText, @Embedding, @FileName, @ChunkIndex)";

                SqlCommand cmd = new SqlCommand(insertQuery, conn);
                cmd.Parameters.AddWithValue("@ChunkText", chunkText);
                cmd.Parameters.AddWithValue("@Embedding", JsonConvert.SerializeObject(vector));
                cmd.Parameters.AddWithValue("@FileName", fileName ?? "");
                cmd.Parameters.AddWithValue("@ChunkIndex", chunkIndex);

                cmd.ExecuteNonQuery();
            }
        }
        catch (Exception ex)
        {
            throw; // Re-throw to be caught by the calling method
        }
    }

    #region Heartbeat & Long Polling Endpoints

    /// <summary>
    /// The client must send the id that GetSessionId returns for this request; an empty or
    /// different id asks the client to log in again. This method only refreshes sessions already
    /// held in chatSessions and never adds one. It then runs the idle cleanup, so any heartbeat
    /// also prunes other users' stale sessions.
    /// </summary>
    [WebMethod(EnableSession = true)]
    public static string Heartbeat(string sessionId)
    {
        try
        {
            var currentSessionId = GetSessionId();
            if (string.IsNullOrEmpty(sessionId) || sessionId != currentSessionId)
            {
                return JsonConvert.SerializeObject(new { success = false, error = "Invalid session", needsLogin = true });
            }

            // .Result blocks this request until the context lookup finishes. A null context is
            // treated as expired.
            var userContext = GetSimplifiedUserContext().Result;
            if (userContext == null)
            {
                return JsonConvert.SerializeObject(new { success = false, error = "User context expired", needsLogin = true });
            }

            // Update session last activity
            lock (chatSessions)
            {
                if (chatSessions.ContainsKey(currentSessionId))
                {
                    chatSessions[currentSessionId].LastActivity = DateTime.Now;
                }
            }

            // Clean up old sessions (older than 30 minutes)
            CleanupOldSessions();

            // The count is read after cleanup, so it excludes sessions removed just above.
            return JsonConvert.SerializeObject(new
            {
                success = true,
                message = "Heartbeat successful",
                sessionId = currentSessionId,
                timestamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                activeSessions = chatSessions.Count
            });
        }
        catch (Exception ex)
        {
            // Any failure, including one from the context lookup, tells the client to log in
            // again.
            return JsonConvert.SerializeObject(new { success = false, error = "Heartbeat failed: " + ex.Message, needsLogin = true });
        }
    }

    /// <summary>
    /// Removes sessions idle longer than 30 minutes, comparing local times. For example, with the
    /// clock at 10:40 the cutoff is 10:10, so a session last active at 10:09 is removed together
    /// with its stored response. Exceptions are swallowed so the calling heartbeat still answers.
    /// </summary>
    private static void CleanupOldSessions()
    {
        try
        {
            var cutoffTime = DateTime.Now.AddMinutes(-30);
            lock (chatSessions)
            {
                // Keys are copied to a list first because a Dictionary cannot be changed while it
                // is being enumerated.
                var sessionsToRemove = chatSessions
                    .Where(kvp => kvp.Value.LastActivity < cutoffTime)
                    .Select(kvp => kvp.Key)
                    .ToList();

                foreach (var sessionId in sessionsToRemove)
                {
                    chatSessions.Remove(sessionId);
                    // Remove on an absent key just returns false, so sessions with no stored
                    // response need no check.
                    chatResponses.Remove(sessionId);
                }
            }
        }
        catch (Exception ex)
        {
      
        }
    }
    #endregion

    /// <summary>
    /// Reports "healthy" whenever the status object builds, even if some service flags are false.
    /// The helpers catch their own errors, so "unhealthy" appears only when building the object
    /// itself throws. One call may open two database connections.
    /// </summary>
    [WebMethod(EnableSession = true)]
    public static string HealthCheck()
    {
        try
        {
            var healthStatus = new
            {
                status = "healthy",
                timestamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                version = "1.0.0",
                activeSessions = chatSessions.Count,
                totalResponses = chatResponses.Count,
                serverInfo = new
                {
                    currentTime = DateTime.Now,
                    timeZone = TimeZoneInfo.Local.DisplayName,
                    machineName = Environment.MachineName
                },
                services = new
                {
                    database = CheckDatabaseConnection(),
                    aiService = CheckAIServiceAvailability(),
                    vectorService = CheckVectorServiceAvailability()
                }
            };

            return JsonConvert.SerializeObject(healthStatus);
        }
        catch (Exception ex)
        {
         
            return JsonConvert.SerializeObject(new
            {
                status = "unhealthy",
                timestamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                error = ex.Message
            });
        }
    }

    /// <summary>
    /// True only if a connection opens and SELECT 1 runs. A missing connection-string entry, a
    /// decryption error or a network error all give false.
    /// </summary>
    private static bool CheckDatabaseConnection()
    {
        try
        {
            string encryptedConn = System.Configuration.ConfigurationManager.ConnectionStrings["DBConnection"].ConnectionString;
            string key = "CONNECTION_STRING_KEY_PLACEHOLDER";
            string DB_CONN = Cryptographys.Cryptography.Decrypt(encryptedConn, key);

            using (SqlConnection conn = new SqlConnection(DB_CONN))
            {
                conn.Open();
                using (SqlCommand cmd = new SqlCommand("SELECT 1", conn))
                {
                    cmd.ExecuteScalar();
                }
            }
            return true;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Only checks that either key setting is non-empty. No request is sent, so an unreachable
    /// service still reports true.
    /// </summary>
    private static bool CheckAIServiceAvailability()
    {
        try
        {
            // Check if OpenAI API key is configured
            var openAiKey = System.Configuration.ConfigurationManager.AppSettings["OPENAI_API_KEY"];
            var aiApiKey = System.Configuration.ConfigurationManager.AppSettings["AI_API_KEY"];

            return !string.IsNullOrEmpty(openAiKey) || !string.IsNullOrEmpty(aiApiKey);
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// True only if ManualEmbeddings holds at least one row. A missing table throws inside the try
    /// and reports false, just like an empty table.
    /// </summary>
    private static bool CheckVectorServiceAvailability()
    {
        try
        {
            // Check if vector database is available
            string encryptedConn = System.Configuration.ConfigurationManager.ConnectionStrings["DBConnection"].ConnectionString;
            string key = "CONNECTION_STRING_KEY_PLACEHOLDER";
            string DB_CONN = Cryptographys.Cryptography.Decrypt(encryptedConn, key);

            using (SqlConnection conn = new SqlConnection(DB_CONN))
            {
                conn.Open();
                using (SqlCommand cmd = new SqlCommand("SELECT COUNT(*) FROM ManualEmbeddings", conn))
                {
                    int count = (int)cmd.ExecuteScalar();
                    return count > 0;
                }
            }
        }
        catch
        {
            return false;
        }
    }

    // Store responses for long polling
    private static Dictionary<string, string> chatResponses = new Dictionary<string, string>();


    /// <summary>
    /// Per-conversation state kept in chatSessions. The constructor stamps both times with local
    /// time and creates empty collections, so callers can add to them without null checks.
    /// LastActivity is the value the 30-minute cleanup compares.
    /// </summary>
    public class ChatSession
    {
        public ChatSession()
        {
            Messages = new List<ChatMessage>();
            CreatedAt = DateTime.Now;
            LastActivity = DateTime.Now;
            Context = new Dictionary<string, object>();
        }

        public string SessionId { get; set; }
        public UserContext UserContext { get; set; }
        public List<ChatMessage> Messages { get; set; }
        public DateTime CreatedAt { get; set; }
        public DateTime LastActivity { get; set; }
        public Dictionary<string, object> Context { get; set; }
        public string CurrentTopic { get; set; }
        public bool IsManualMode { get; set; }
    }

    /// <summary>
    /// Each new message gets a fresh GUID string as its Id and a local timestamp. Type and Intent
    /// are free-form strings that nothing here checks.
    /// </summary>
    public class ChatMessage
    {
        public string Id { get; set; }
        public string Type { get; set; }
        public string Content { get; set; }
        public DateTime Timestamp { get; set; }
        public string Intent { get; set; }
        public Dictionary<string, object> Metadata { get; set; }

        public ChatMessage()
        {
            Id = Guid.NewGuid().ToString();
            Timestamp = DateTime.Now;
            Metadata = new Dictionary<string, object>();
        }
    }

    /// <summary>
    /// Identity fields that AIResponseService uses to build the prompt's user line. Only
    /// Preferences is initialised here; the other fields stay null or zero until they are set.
    /// </summary>
    public class UserContext
    {
        public UserContext()
        {
            Preferences = new Dictionary<string, object>();
        }

        public int UserId { get; set; }
        public string Employee_Code_Id { get; set; }
        public string Department { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public Dictionary<string, object> Preferences { get; set; }
        public DateTime LastLogin { get; set; }
    }

    #endregion

    #region Vector Search Service



    /// <summary>
    /// Each instance owns its own HttpClient. The key comes from the OPENAI_API_KEY setting, with a
    /// fixed literal used when that setting is absent.
    /// </summary>
    public class VectorSearchService
    {
        private readonly HttpClient _httpClient;
        private readonly string _openAiApiKey;

        public VectorSearchService()
        {
            _httpClient = new HttpClient();

            // Use the configured OpenAI API key
            _openAiApiKey = ConfigurationManager.AppSettings["OPENAI_API_KEY"] ??
                           "YOUR_OPENAI_API_KEY";

            // Applies to the embedding call. A slow response past this limit throws, which
            // GetBestMatchFromQuery turns into an empty list.
            _httpClient.Timeout = TimeSpan.FromSeconds(300);
        }

        // Step 1: Get OpenAI embedding for the query
        public async Task<List<KeyValuePair<string, double>>> GetBestMatchFromQuery(string query, double similarityThreshold = 0.75)
        {
            // Force TLS 1.2 for OpenAI (ASMX bypass)
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            // Embeds the query with text-embedding-ada-002, parses data[0].embedding into floats,
            // then ranks the stored chunks. A non-success status, missing data, a missing
            // embedding or any exception yields an empty list, so an empty result means either no
            // match or a failure. The TLS setting just above is process-wide and applies to every
            // later ServicePointManager connection.
            try
            {
                // Call OpenAI's embedding endpoint
                const string openaiEndpoint = "https://api.openai.com/v1/embeddings";

                // Construct request payload
                var body = new
                {
                    input = query,
                    model = "text-embedding-ada-002"
                };

                var json = JsonConvert.SerializeObject(body);
                var content = new StringContent(json, Encoding.UTF8, "application/json");

                var request = new HttpRequestMessage(HttpMethod.Post, openaiEndpoint);
                request.Headers.Add("Authorization", $"Bearer {_openAiApiKey}");
                request.Content = content;

                var response = await _httpClient.SendAsync(request);

                if (!response.IsSuccessStatusCode)
                {
                    // Fallback - no results
                    return new List<KeyValuePair<string, double>>();
                }

                // Parse OpenAI response
                var responseJson = await response.Content.ReadAsStringAsync();
                JObject result = JsonConvert.DeserializeObject<JObject>(responseJson);
                var data = result["data"] as JArray;

                if (data == null || data.Count == 0)
                {
                    // Fallback - no data returned
                    return new List<KeyValuePair<string, double>>();
                }

                var vector = data[0]["embedding"] as JArray;

                if (vector == null)
                {
                    // Fallback - no embedding returned
                    return new List<KeyValuePair<string, double>>();
                }

                // Convert to List<float>
                var queryVector = new List<float>();
                foreach (var val in vector)
                {
                    // Values that fail to parse are skipped, which shortens the vector. Because
                    // only equal-length vectors are compared, a single skipped value causes every
                    // stored 1536-length row to be ignored.
                    if (float.TryParse(val.ToString(), out float f))
                    {
                        queryVector.Add(f);
                    }
                }


                // Returns at most five pairs, with the highest similarity first.
                List<KeyValuePair<string, double>> chunks = FindSimilarMatches(queryVector, similarityThreshold);

                // Return only (chunkText, similarity) pairs!
                var result_chunks = new List<KeyValuePair<string, double>>();
                foreach (var c in chunks)
                {
                    result_chunks.Add(new KeyValuePair<string, double>(c.Key, c.Value));
                }
                return result_chunks;
            }
            catch (Exception ex)
            {
                return new List<KeyValuePair<string, double>>();
            }
        }
        // Step 3: Query SQL Server for similar chunks

        private List<KeyValuePair<string, double>> FindSimilarMatches(List<float> queryVector, double similarityThreshold)
        {
            // Reads every stored row and scores it in memory, so the cost grows with the table. If
            // reading fails partway through, the rows already scored are still sorted and
            // returned.
            var similarChunks = new List<KeyValuePair<string, double>>();

            string encryptedConn = ConfigurationManager.ConnectionStrings["DBConnection"].ConnectionString;
            string key = "CONNECTION_STRING_KEY_PLACEHOLDER";
            string DB_CONN = Cryptographys.Cryptography.Decrypt(encryptedConn, key);

            try
            {
                using (SqlConnection conn = new SqlConnection(DB_CONN))
                {
                    conn.Open();

                    // Get all embeddings, compare in .NET
                    string selectQuery = "SELECT ChunkText, Embedding FROM ManualEmbeddings ORDER BY Id";
                    SqlCommand cmd = new SqlCommand(selectQuery, conn);
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            string chunkText = reader.GetString(0);
                            string embeddingJson = reader.GetString(1);

                            // Parse JSON embedding to List<float>
                            var storedVector = JsonConvert.DeserializeObject<List<float>>(embeddingJson);

                            // Rows whose stored length differs from the query vector's length are
                            // skipped without being scored.
                            if (storedVector.Count == queryVector.Count)
                            {
                                double similarity = CosineSimilarity(queryVector, storedVector);
                                // The threshold is inclusive: with the default 0.75, a row scoring
                                // exactly 0.75 is kept.
                                if (similarity >= similarityThreshold)
                                {
                                    similarChunks.Add(new KeyValuePair<string, double>(chunkText, similarity));
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }

            // Sort by similarity descending
            similarChunks.Sort((x, y) => y.Value.CompareTo(x.Value));
            // Sorted in descending order of score before taking the top five; fewer are returned
            // if fewer passed the threshold.
            return similarChunks.Take(5).ToList();
        }

        // Step 4: Compute cosine similarity
        private double CosineSimilarity(List<float> a, List<float> b)
        {
            // Computes dot(a, b) / (|a| × |b|), a value between -1 and 1. For a = [1, 0] and b =
            // [1, 1]: the dot product is 1 and the norms are 1 and √2, giving about 0.707, below
            // the default 0.75. An all-zero vector makes the divisor zero and the result NaN,
            // which fails the threshold test, so that row is dropped.
            double dotProduct = 0;
            double normA = 0;
            double normB = 0;

            for (int i = 0; i < a.Count; i++)
            {
                dotProduct += a[i] * b[i];
                normA += a[i] * a[i];
                normB += b[i] * b[i];
            }

            return dotProduct / (Math.Sqrt(normA) * Math.Sqrt(normB));
        }
    }

    #endregion
    #region AI Response Service

    public partial class AIResponseService
    {
        /// <summary>
        /// Each instance creates its own HttpClient with a 300-second timeout.
        /// </summary>
        private readonly HttpClient _httpClient;
        private readonly string _apiKey;
        private const string OpenAiUrl = "https://api.openai.com/v1/chat/completions";

        public AIResponseService()
        {
            _httpClient = new HttpClient();
            _apiKey = System.Configuration.ConfigurationManager.AppSettings["OPENAI_API_KEY"]
                               ?? "YOUR_OPENAI_API_KEY";
            _httpClient.Timeout = TimeSpan.FromSeconds(300);
        }

        /// <summary>
        /// Sends two messages: a system message holding the retrieved manual text and a user-info
        /// line, then the raw question. The reply content is returned as is, and the prompt asks
        /// for HTML. A non-success status or any exception returns the fixed default HTML instead.
        /// </summary>
        public async Task<string> GetEnhancedAnswerFromManual(string question, string context, UserContext userContext)
        {
            try
            {
                // A null context is replaced by guest values, so the prompt always has a user
                // line.
                string userInfo = userContext != null
                    ? $"Employee ID: {userContext.Employee_Code_Id}, Name: {userContext.FirstName} {userContext.LastName}, Department: {userContext.Department}"
                    : "Employee ID: Guest, Name: User, Department: Unknown";

                var messages = new[]
                {
                new {
                    role = "system",
                    content =
                    $@"You are a concise TimeCheck system assistant with document search capabilities.

SEARCH PREFERENCES:
1. FIRST: Search the provided context (user manual data) for exact information
2. IF FOUND in manual: Give a brief answer with visual HTML
3. IF NOT FOUND in manual: Use your general knowledge about timecheck management systems
4. Always clearly indicate the source of information

RESPONSE FORMAT:
If information is in manual: ""Based on the manual: [brief answer]""
If not in manual but you know: ""General guidance: [brief answer based on your knowledge]""
If completely unsure: ""I'm not sure about this specific information. Here's what I can suggest...""

VISUAL ASSETS GUIDELINES:
- ALWAYS consider including visual elements to enhance understanding
- Use: <table> for structured data, <div> for step-by-step processes, <ol> for ordered steps
- For attendance systems: Use tables, status indicators, process flows
- For technical topics: Use code blocks, command examples, configuration tables
- Format visual elements cleanly with borders, spacing, and proper HTML tags
- Make content scannable and easy to read
- Use headers, bullet points, and highlight important information
- For general knowledge responses, still include relevant visual elements
- Keep content organized with clear sections

MANUAL CONTENT:
{context}

USER INFO: {userInfo}

I'll search the manual first, then use my knowledge if needed."
                },
                new { role = "user", content = question }
            };

                // A temperature of 0.2 makes the output less random, and max_tokens limits the
                // reply to 1200 tokens.
                var request = new
                {
                    model = "gpt-4",
                    messages = messages,
                    temperature = 0.2,
                    max_tokens = 1200
                };

                var content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
                var httpRequest = new HttpRequestMessage(HttpMethod.Post, OpenAiUrl);
                httpRequest.Headers.Add("Authorization", $"Bearer {_apiKey}");
                httpRequest.Content = content;

                var response = await _httpClient.SendAsync(httpRequest);

                if (response.IsSuccessStatusCode)
                {
                    var jsonResponse = await response.Content.ReadAsStringAsync();
                    var result = JsonConvert.DeserializeObject<dynamic>(jsonResponse);
                    // An empty choices array or a missing field throws into the catch below, which
                    // also returns the default response.
                    return result.choices[0].message.content.ToString();
                }

                return GenerateDefaultManualResponse();
            }
            catch (Exception ex)
            {
                return GenerateDefaultManualResponse();
            }
        }

        /// <summary>
        /// Fixed fallback HTML that does not depend on the question.
        /// </summary>
        private string GenerateDefaultManualResponse()
        {
            return @"<div class='default-response'>
                <h3>📚 TimeCheck User Manual</h3>
                <p>I can help you navigate the TimeCheck system. For detailed information about specific features, please refer to the user manual.</p>
            </div>";
        }

    }
    #endregion
}
