/*
 * Turns a base64 PDF into word-based text chunks, posts each chunk to an embeddings endpoint named
 * in app settings, and stores each chunk's text with its returned vector, file name and 1-based
 * position. ManualUploadDocumentToSql decodes and chunks the PDF, and ProcessChunksAsync sends the
 * chunks one at a time through a single HttpClient. A failed chunk is skipped, so the result
 * reports how many chunks were stored rather than failing the whole upload.
 */
using DataAccessLayer;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.Services;
using System.Web.UI;

public partial class ChatBot_ChatBotAI : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{

    /// <summary>
    /// Returns an anonymous object: either the summary from ProcessChunksAsync, or success false
    /// with the exception message.
    /// </summary>
    public static async Task<object> ManualUploadDocumentToSql(string base64pdf, string fileName)
    {
        try
        {
            // chunk by words (e.g. 200 words/chunk)
            var chunks = ChunkText(ExtractTextFromPdf(Convert.FromBase64String(base64pdf)), 200);

            // Chunk errors are caught inside ProcessChunksAsync, so this catch sees failures from
            // decoding, extraction or chunking, or from outside the chunk loop.
            return await Task.Run(async () => await ProcessChunksAsync(chunks, fileName));
        }
        catch (Exception ex)
        {
            return new { success = false, error = ex.Message };
        }
    }

    private static async Task<object> ProcessChunksAsync(List<string> chunks, string fileName)
    {
        string id = "YOUR_OPENAI_API_KEY";
        int processedChunks = 0;
        int totalChunks = chunks.Count;

        using (HttpClient client = new HttpClient())
        {
            // A request that passes this timeout throws, and the per-chunk catch skips that chunk.
            client.Timeout = TimeSpan.FromSeconds(180);

            for (int i = 0; i < chunks.Count; i++)
            {
                string chunk = chunks[i];
                try
                {
                    var payload = new
                    {
                        input = chunk,
                        model = "text-embedding-ada-002"
                    };

                    var content = new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(payload), Encoding.UTF8, "application/json");
                    var requestMessage = new HttpRequestMessage(HttpMethod.Post, System.Configuration.ConfigurationManager.AppSettings["AI_EMBEDDINGS_URL"]);
                    requestMessage.Headers.Add("Authorization", "Bearer " + id);
                    requestMessage.Content = content;

                    HttpResponseMessage openAiResp = await client.SendAsync(requestMessage);
                    string json = await openAiResp.Content.ReadAsStringAsync();

                    if (openAiResp.IsSuccessStatusCode)
                    {
                        var embeddingObj = JsonConvert.DeserializeObject<JObject>(json);

                        var data = embeddingObj["data"] as JArray;
                        if (data != null && data.Count > 0)
                        {
                            var arr = data[0]["embedding"] as JArray;
                            if (arr != null)
                            {
                                var embedding = new List<float>();
                                foreach (var token in arr)
                                {
                                    // Components that fail to parse are dropped, so the stored
                                    // vector can be shorter than the returned array.
                                    if (float.TryParse(token.ToString(), out float component))
                                    {
                                        embedding.Add(component);
                                    }
                                }

                                // 1-based chunk index
                                SaveChunkToDb(chunk, embedding, fileName, i + 1);
                                // Counts only chunks whose response succeeded, held an embedding
                                // array and was saved without throwing; e.g. 10 chunks with one
                                // non-success response yields "Processed 9/10".
                                processedChunks++;
                            }
                        }
                    }

                    // throttle a little so we don't hammer the API
                    await Task.Delay(100);
                }
                catch (Exception)
                {
                    // swallow exceptions per-chunk and continue to next chunk
                }
            }
        }

        // success is true even when no chunk was stored.
        return new
        {
            success = true,
            message = $"Manual uploaded and indexed successfully. Processed {processedChunks}/{totalChunks} chunks.",
            processedChunks = processedChunks,
            totalChunks = totalChunks
        };
    }
}
