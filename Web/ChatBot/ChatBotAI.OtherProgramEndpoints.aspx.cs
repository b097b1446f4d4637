/*
 * Web page methods that identify the signed-in user, log them out, read model configuration rows
 * and turn uploaded files into embedding chunks stored in AIChunks. GetCurrentUserContext reads
 * the auth cookie first and then the Session. Every public method that reads or writes data calls
 * it first. GetConfig adds an owner filter through ApplyUserIsolation. Both chunk-processing
 * methods split text with DocumentPreprocessor.SmartChunk, using sizes from GetChunkConfig. They
 * then request embeddings from OpenAI and save each chunk through SaveChunkToDb. Old rows for the
 * same file name are deleted once, just before the first chunk is saved.
 */
using AIHelper;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.Script.Services;
using System.Web.Services;
using System.Web.UI;

[ScriptService]
public partial class ChatBot_ChatBotAI : Page, System.Web.SessionState.IRequiresSessionState
{
    #region 用户隔离工具方法

    /// <summary>
    /// 获取当前会话用户上下文
    /// 优先级：Cookie 认证 Ticket > Session UserID > 未登录返回 null
    /// </summary>
    private static UserContext GetCurrentUserContext()
    {
        // 优先从 Cookie 认证 Ticket 获取（PCL 登录设置）
        var cookie = HttpContext.Current?.Request?.Cookies["Business_Auth"];
        // The cookie ticket wins over the Session, so a request carrying both is identified by the
        // ticket name alone.
        if (cookie != null && !string.IsNullOrEmpty(cookie.Value))
        {
            var ticket = System.Web.Security.FormsAuthentication.Decrypt(cookie.Value);
            if (ticket != null && !string.IsNullOrEmpty(ticket.Name))
            {
                // The ticket carries only a name, so it fills UserId, UserLogin and UserName
                // alike. The isolation filter's @userid and @login therefore compare against the
                // same value.
                return new UserContext
                {
                    UserId = ticket.Name,
                    UserLogin = ticket.Name,
                    UserName = ticket.Name
                };
            }
        }

        // 回退：检查 Session["UserID"]（APP/WEB 端登录设置）
        var sessionUserId = HttpContext.Current?.Session?["UserID"]?.ToString();
        // Fallback for requests without a usable ticket: the numeric Session["UserID"] becomes the
        // identity.
        if (!string.IsNullOrEmpty(sessionUserId))
        {
            // Converting to int and back normalises the text, so a stored "007" yields UserId and
            // UserLogin "7".
            int userId = Convert.ToInt32(sessionUserId);
            // When Session has no UserName, the id text is shown as the name.
            string userName = HttpContext.Current?.Session?["UserName"]?.ToString() ?? sessionUserId;
            return new UserContext
            {
                UserId = userId.ToString(),
                UserLogin = userId.ToString(),
                UserName = userName
            };
        }

        // Callers treat null as "not logged in": the public methods either reject the request or
        // skip isolation.
        return null; // 未登录
    }

    /// <summary>
    /// 应用用户隔离过滤器
    /// 管理员（UserLogin 为空或 "admin"）看全部，普通用户只看自己创建的
    /// </summary>
    /// <param name="sys">配置映射字典</param>
    /// <param name="userCtx">当前登录用户上下文</param>
    /// <returns>是否已应用隔离过滤器</returns>
    private static bool ApplyUserIsolation(Dictionary<string, string> sys, UserContext userCtx)
    {
        // 登录信息为空 → 加载全部配置（空行）
        // 若清除 Session 再回来，userCtx 为 null，返回空行配置
        if (userCtx == null)
        {
            // Returning false means no clause was added to sys, so the query runs with only the
            // caller's own conditions.
            return false;
        }

        // 1) 管理员全查：登录信息（账户）为空 或 为 admin
        if (userCtx.IsAdmin)
        {
            // 创建ID为空也得查询（遗留数据兼容）
            SQLWhere.setSQlWhere(sys, " and (isnull(CreateByUserID,'') = '' or CreateByUserID = @userid or CreateByUserID = @login)",
                DataSourceInitialization.UserIDParameter(userCtx.UserId),
                DataSourceInitialization.UserloginParameter2(userCtx.UserLogin));
        }
        else
        {
            // 2) 普通用户查询自己的配置：CreateByUserID = userId（支持 ID 和登录名匹配）
            SQLWhere.setSQlWhere(sys, " and (CreateByUserID = @userid or CreateByUserID = @login)",
                DataSourceInitialization.UserIDParameter(userCtx.UserId),
                DataSourceInitialization.UserloginParameter2(userCtx.UserLogin));
        }

        // Reaching here means setSQlWhere has added the owner clause and its two parameters to
        // sys. This happens in place, so the caller's dictionary now carries them.
        return true;
    }

    #endregion
    #region 开放接口

    /// <summary>
    /// 获取当前登录用户信息
    /// </summary>
    [WebMethod]
    [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
    public static object GetCurrentUser()
    {
        // Builds the response the page uses to decide which user is shown and whether admin
        // features appear.
        var userCtx = GetCurrentUserContext();
        if (userCtx == null)
        {
            // The anonymous shape has no identity fields, so clients must check IsLoggedIn before
            // reading UserId or UserName.
            return new { Success = false, IsLoggedIn = false, IsAdmin = false };
        }

        // IsAdmin is computed by UserContext from the same login value that ApplyUserIsolation
        // uses.
        return new
        {
            Success = true,
            IsLoggedIn = true,
            UserId = userCtx.UserId,
            UserLogin = userCtx.UserLogin,
            UserName = userCtx.UserName,
            IsAdmin = userCtx.IsAdmin
        };
    }

    /// <summary>
    /// 退出登录 - 清除服务器端 Session 和认证 Cookie
    /// </summary>
    [WebMethod]
    [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
    public static object Logout()
    {
        // Any exception from Session or cookie handling becomes a Success=false reply instead of a
        // server error.
        try
        {
            // 清除 Session
            HttpContext.Current?.Session?.Clear();
            // Clear empties the values for the rest of this request. Abandon ends the session once
            // the request completes, so the next request gets a new one.
            HttpContext.Current?.Session?.Abandon();

            // 清除认证 Cookie（覆盖所有可能的 Cookie 名）
            ClearAuthCookie("Business_Auth");
            // Each known auth cookie name is cleared the same way, whether or not the browser sent
            // it.
            ClearAuthCookie("__AUTH__COOKIE__");
            ClearAuthCookie("Form_IP");

            // The message means "logged out successfully".
            return new { Success = true, Message = "退出成功" };
        }
        catch (Exception ex)
        {
            // The message means "logout failed" followed by the exception text.
            return new { Success = false, Message = "退出失败：" + ex.Message };
        }
    }

    /// <summary>
    /// 清除指定名称的认证 Cookie
    /// </summary>
    private static void ClearAuthCookie(string cookieName)
    {
        // Changing the request copy only affects code that reads the cookie later in this same
        // request.
        if (HttpContext.Current?.Request?.Cookies[cookieName] != null)
        {
            // Blanking the value plus a past expiry makes later reads in this request see an empty
            // cookie.
            HttpContext.Current.Request.Cookies[cookieName].Value = null;
            HttpContext.Current.Request.Cookies[cookieName].Expires = DateTime.Now.AddDays(-1);
        }
        // Reading Response.Cookies by name adds the cookie when it is absent, so this branch runs
        // for every name. An empty cookie with a past expiry is always sent, which makes the
        // browser drop it.
        if (HttpContext.Current?.Response?.Cookies[cookieName] != null)
        {
            // A past Expires date is what tells the browser to delete the cookie rather than keep
            // an empty one.
            HttpContext.Current.Response.Cookies[cookieName].Value = null;
            HttpContext.Current.Response.Cookies[cookieName].Expires = DateTime.Now.AddDays(-1);
        }
    }

    /// <summary>
    /// Reads model configuration rows matching param.config and limits them to the current user's
    /// rows when someone is logged in. It returns the rows together with the final SQL and
    /// condition map.
    /// </summary>
    [WebMethod]
    [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
    public static object GetConfig(GetConfigRequest param)
    {
        try
        {
            // The base SELECT text is fetched from the data-source registry by its code.
            string sqlQuery = DataSourceInitialization.GetDataSource("10110000");
            // The callback assigns dd to the object built from the request map. sqlType and
            // sqlWhere are then read from it dynamically, so a missing member fails at run time
            // and lands in the catch.
            dynamic dd = SQLWhereFromItems.WhereFromDictionary2(param.config, sql => dd = sql);
            // sqlType is appended straight after the base query. The emptiness check below only
            // fails when both parts are blank.
            string sqlRead = sqlQuery + dd.sqlType;
            if (string.IsNullOrWhiteSpace(sqlRead))
            {
                // The message says the sys field is empty.
                return new { Success = false, Message = " sys字段为空" };
            }

            // This is the same dictionary object held by dd, so the isolation clause added below
            // becomes part of the WHERE built from it.
            var whereFromDictionary = dd.sqlWhere;

            // 用户隔离：自动从 Cookie/Session 获取当前用户ID进行过滤
            var userCtx = GetCurrentUserContext();
            // An anonymous caller gets no owner clause, so the rows are selected by the request's
            // own conditions alone.
            if (userCtx != null)
            {
                ApplyUserIsolation(whereFromDictionary, userCtx);
            }

            var sqlHelper = new DataQuery();
            // BuildSqlWhere merges the condition map into the query text, then OpenSql_return
            // executes it and returns a DataView.
            string sqlConfig = sqlHelper.BuildSqlWhere(sqlRead, whereFromDictionary);
            DataView data = sqlHelper.OpenSql_return(sqlConfig);

            // Both a null view and zero rows give the "no model configuration found" reply.
            if (data == null || data.Table.Rows.Count == 0)
            {
                return new { Success = false, Message = "未查询到模型配置" };
            }

            // Copy gives a standalone table with the same rows, which is returned as Data.
            DataTable dataTable = data.Table.Copy();

            // 输出 MODEL_CFG_JSON 原始值（方便调试）
            var debugList = new System.Collections.Generic.List<object>();
            foreach (DataRow row in dataTable.Rows)
            {
                // Field<string> yields null for DBNull, which is why the log uses ?.Length ?? 0.
                string jsonStr = row.Field<string>("MODEL_CFG_JSON");
                System.Diagnostics.Debug.WriteLine($"[ChatAI-Debug] Row {row["MODEL_CFG_LABEL"]}: MODEL_CFG_JSON长度={jsonStr?.Length ?? 0}");
                Console.WriteLine($"[ChatAI-Debug] Row {row["MODEL_CFG_LABEL"]}: MODEL_CFG_JSON长度={jsonStr?.Length ?? 0}");
                // RawConfigs pairs each label with its unparsed JSON so the client can inspect
                // what is stored.
                debugList.Add(new { Label = row["MODEL_CFG_LABEL"], RawJson = jsonStr });
            }

            // The reply also carries the condition map and the executed SQL text.
            return new
            {
                Success = true,
                Data = dataTable,
                RawConfigs = debugList,  // 调试用：原始 JSON
                WhereFromDictionary = whereFromDictionary,
                OpenSql = sqlConfig
            };
        }
        catch (Exception ex)
        {
            // Any failure while building or running the query is reported as Success=false with
            // the exception message.
            return new { Success = false, Message = ex.Message };
        }
    }




    /// <summary>
    /// WebMethod：文件分块接口（全部在 C# 侧完成）
    /// 前端只需调用本接口 + 上传 embedding，剩余步骤完全封闭
    /// </summary>
    [WebMethod]
    [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
    public static object ProcessFileChunks(string filePath, string fileName)
    {
        // 1. 用配置提供商解析 OpenAI Key 和模型名
        var keyResolution = ConfigKeyProvider.Instance.ResolveKey();
        // ResolveKey supplies both the key and the embedding model name, so both come from the
        // same source.
        string apiKey = keyResolution.Key;
        string modelName = keyResolution.ModelName;

        // Only the key length is logged, never the key itself.
        System.Diagnostics.Debug.WriteLine($"[ProcessFileChunks] Key来源: {keyResolution.KeySource}, Key长度: {apiKey?.Length ?? 0}, 模型: {modelName}");

        try
        {
            // 检查 API Key 是否有效
            if (string.IsNullOrEmpty(apiKey))
                return new { Success = false, Message = "API Key 未配置" };

            // The login check follows the key check, so a missing key is reported even to
            // anonymous callers.
            if (GetCurrentUserContext() == null)
                return new { Success = false, Message = "未登录" };

            // 1.5 同名的旧数据在首块成功保存前删除（重复上传时覆盖）
            string deleteResult = null;

            // 2. 读文件文本
            string fullPath = HttpContext.Current.Server.MapPath(filePath);
            // MapPath turns the virtual upload path into a physical path on the server.
            System.Diagnostics.Debug.WriteLine($"[ProcessFileChunks] 文件路径: {fullPath}");
            if (!System.IO.File.Exists(fullPath))
                return new { Success = false, Message = $"文件不存在: {filePath}" };

            // ExtractTextByKind picks the extraction method by file type. Null or empty text stops
            // processing before any API call.
            string content = AIHelper.FileService.ExtractTextByKind(fullPath);
            if (string.IsNullOrEmpty(content))
                return new { Success = false, Message = "文件内容为空" };

            // 3. 分块（与 OpenAI_Extract.aspx.cs 保持一致）
            var chunks = SplitTextIntoChunks(content, 500);

            // 4. 逐块: OpenAI Embedding API → SQL 存入
            var processedChunks = new System.Collections.Generic.List<object>();
            // Chunks are sent one at a time. A failed chunk is skipped and never retried, so
            // ProcessedChunks can be lower than TotalChunks.
            foreach (var chunk in chunks)
            {
                try
                {
                    var request = new HttpRequestMessage(HttpMethod.Post, "https://api.openai.com/v1/embeddings");
                    // The key is sent as a Bearer token on each request.
                    request.Headers.Add("Authorization", "Bearer " + apiKey);
                    System.Diagnostics.Debug.WriteLine($"[ProcessFileChunks] 调用OpenAI API, chunk长度: {chunk.Length}");
                    request.Content = new StringContent(
                        JsonConvert.SerializeObject(new { input = chunk, model = modelName }),
                        System.Text.Encoding.UTF8, "application/json");

                    // The shared httpClient is called synchronously, so the request thread waits
                    // for every embedding in turn.
                    var response = httpClient.SendAsync(request).GetAwaiter().GetResult();
                    // A non-success status silently skips the chunk with no error recorded.
                    if (!response.IsSuccessStatusCode) continue;

                    var responseBody = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                    var jsonResponse = JsonConvert.DeserializeObject<JObject>(responseBody);
                    // The embedding is read from data[0].embedding. A reply without that array is
                    // skipped.
                    var data = jsonResponse?["data"] as JArray;
                    if (data == null || data.Count == 0) continue;

                    var embeddingArray = data[0]["embedding"] as JArray;
                    if (embeddingArray == null) continue;

                    var embedding = new System.Collections.Generic.List<float>();
                    foreach (var token in embeddingArray)
                    {
                        // Values that fail float.TryParse are dropped, so Dim reports how many
                        // numbers were actually kept.
                        if (float.TryParse(token.ToString(), out float val))
                            embedding.Add(val);
                    }

                    // The delete runs once, just before the first successful save. If every chunk
                    // fails, the file's old rows stay untouched and DeleteResult stays null.
                    if (deleteResult == null)
                        deleteResult = DeleteDataByFileName(fileName);

                    // 保存 chunk + embedding 到数据库（直接循环执行，避免 switch 表达式兼容问题）
                    SaveChunkToDb(chunk, embedding, fileName, 0);
                    processedChunks.Add(new { Content = chunk, Length = chunk.Length, Dim = embedding.Count });

                    // 减少请求间延时（从120ms降到20ms），速度提升6倍
                    Task.Delay(20).Wait();
                }
                catch (Exception)
                {
                    // Any exception from the HTTP call, the parsing or the save skips only the
                    // current chunk.
                    continue;
                }
            }

            // The counts let the client compare chunks produced with chunks saved.
            return new
            {
                Success = true,
                Message = $"成功处理 {processedChunks.Count} 块文本",
                TotalChunks = chunks.Count,
                ProcessedChunks = processedChunks.Count,
                DeleteResult = deleteResult
            };
        }
        catch (Exception ex)
        {
            // Failures outside the loop, such as path mapping or text extraction, end up here.
            return new { Success = false, Message = "处理分块异常: " + ex.Message };
        }
    }

    /// <summary>
    /// WebMethod：批量处理文件分块接口（Promise.all 并发 Embedding）
    /// 使用 Promise.all 并发调用 OpenAI API，速度提升 10-20 倍
    /// </summary>
    [WebMethod]
    [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
    public static object ProcessFileChunksBatch(string filePath, string fileName, int batchSize, int maxConcurrency)
    {
        // 1. 用配置提供商解析 OpenAI Key 和模型名
        var keyResolution = ConfigKeyProvider.Instance.ResolveKey();
        // Same key and model resolution as the single-threaded path.
        string apiKey = keyResolution.Key;
        string modelName = keyResolution.ModelName;

        System.Diagnostics.Debug.WriteLine($"[ProcessFileChunksBatch] Key来源: {keyResolution.KeySource}, Key长度: {apiKey?.Length ?? 0}, 模型: {modelName}");

        if (string.IsNullOrEmpty(apiKey))
            return new { Success = false, Message = "API Key 未配置" };

        if (GetCurrentUserContext() == null)
            return new { Success = false, Message = "未登录" };

        // 设置默认值
        if (batchSize <= 0) batchSize = 20;
        // Non-positive values fall back to a batch size of 20 and a concurrency of 5.
        if (maxConcurrency <= 0) maxConcurrency = 5;

        try
        {
            // 2. 旧数据在首块成功保存前删除
            string deleteResult = null;

            // 3. 读文件
            string fullPath = HttpContext.Current.Server.MapPath(filePath);
            // A missing file ends the call before any text extraction or API use.
            if (!System.IO.File.Exists(fullPath))
                return new { Success = false, Message = $"文件不存在: {filePath}" };

            string content = AIHelper.FileService.ExtractTextByKind(fullPath);
            if (string.IsNullOrEmpty(content))
                return new { Success = false, Message = "文件内容为空" };

            // 4. 分块（DB 配置优先）
            var chunkConfig = GetChunkConfig();
            // Chunk sizes come from GetChunkConfig, so a stored CHUNK_CFG_JSON changes how many
            // requests are made.
            var chunks = DocumentPreprocessor.SmartChunk(
                content,
                chunkConfig.TargetTokens,
                chunkConfig.OverlapTokens,
                chunkConfig.MinTokens,
                chunkConfig.MaxTokens
            );

            // Ceiling division estimates the batch count: 45 chunks with batchSize 20 gives
            // (45+19)/20 = 3.
            System.Diagnostics.Debug.WriteLine($"[ProcessFileChunksBatch] 分块完成: {chunks.Count} 块, 预计批次: {(chunks.Count + batchSize - 1) / batchSize}");

            // 5. 存储分块元数据
            var chunkMetadatas = chunks.Select((chunk, index) => new ChunkMetadata
            {
                Content = chunk,
                ChunkIndex = index,
                EstimatedTokenCount = DocumentPreprocessor.EstimateTokenCount(chunk)
            }).ToList();

            // 6. 并发批量处理 + 自动拆分超限子批次
            var result = ConcurrentChunkProcessor.ProcessWithAutoSplit(
                apiKey,
                chunkMetadatas,
                batchSize,
                (metadata, embedding) => {
                    // 保存每个chunk的结果到数据库（使用 DB 中解析的模型名）
                    lock (chunkMetadatas) { if (deleteResult == null) deleteResult = DeleteDataByFileName(fileName); }
                    // The callback may run on several threads. The lock on chunkMetadatas ensures
                    // DeleteDataByFileName runs once and before any save, and the zero-based
                    // ChunkIndex is stored as AIChunksCVolume.
                    SaveChunkToDb(metadata.Content, embedding, fileName, metadata.ChunkIndex);
                },
                modelName
            );

            // 7. 检查结果
            if (result.SuccessCount == 0)
            {
                // The call only fails as a whole when no chunk at all was saved. Partial success
                // is reported below together with FailedChunks and Errors.
                return new
                {
                    Success = false,
                    Message = "所有批次均失败",
                    Details = result.Errors
                };
            }

            // DeleteResult stays null when no chunk reached the save callback.
            return new
            {
                Success = true,
                Message = $"成功处理 {result.SuccessCount} 块文本（共 {result.TotalCount} 块）",
                TotalChunks = result.TotalCount,
                ProcessedChunks = result.SuccessCount,
                FailedChunks = result.FailedCount,
                DeleteResult = deleteResult,
                Errors = result.Errors
            };
        }
        catch (Exception ex)
        {
            // Errors before or around the processor call, such as reading the file, are reported
            // here.
            return new { Success = false, Message = "处理分块异常: " + ex.Message };
        }
    }

    /// <summary>
    /// Deletes rows from the named table that match the condition map. State 0 means the statement
    /// ran and 1 means it was refused or failed.
    /// </summary>
    [WebMethod]
    [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
    public static object DeleteDataByTable(string tableName, Dictionary<string, string> sys)
    {
        var response = new CurdLibrary.JsonResponses.StateInfo();

        // Anonymous callers are refused before any input is checked.
        if (GetCurrentUserContext() == null)
        {
            response.State = 1;
            response.Message = "未登录";
            return response;
        }

        // 防止 SQL 注入：表名必须全字母或数字
        if (string.IsNullOrWhiteSpace(tableName) || !System.Text.RegularExpressions.Regex.IsMatch(tableName, @"^[a-zA-Z0-9_]+$"))
        {
            response.State = 1;
            response.Message = "传入表名无效";
            return response;
        }

        // A null or empty condition map is refused before any SQL is built.
        if (sys == null || sys.Count == 0)
        {
            response.State = 1;
            response.Message = "缺少条件";
            return response;
        }

        try
        {
            string sqlQuery = DataSourceInitialization.GetDataSource("10110000");
            // As in GetConfig, dd.sqlWhere supplies the WHERE conditions built from the request
            // map.
            dynamic dd = SQLWhereFromItems.WhereFromDictionary2(sys, sql => dd = sql);
        
            var sqlHelper = new DataQuery();
            // The table name is interpolated into the SQL text, which is only acceptable because
            // of the regex check above.
            string sqlDel = $"delete from {tableName}";

            sqlDel = sqlHelper.BuildSqlWhere(sqlDel, dd.sqlWhere);
            // ExecSql returns the affected row count. Zero still gives State 0, with a "nothing
            // matched" message.
            int affected = sqlHelper.ExecSql(sqlDel);

            response.State = 0;
            response.Message = affected > 0 ? $"删除成功，影响 {affected} 行" : "未找到匹配数据，未执行删除";

            return response;
        }
        catch (Exception ex)
        {
            response.State = 1;
            // Exceptions keep State 1 and fall through to the final return.
            response.Message = "删除异常: " + ex.Message;
        }

        return response;
    }




    #endregion
    #region 通用方法

    #region 分块配置辅助方法

    /// <summary>
    /// 分块配置结构
    /// </summary>
    public class ChunkConfigResult
    {
        /// <summary>
        /// Target chunk size, in estimated tokens, that SmartChunk aims for.
        /// </summary>
        public int TargetTokens { get; set; }
        /// <summary>
        /// Number of tokens repeated between neighbouring chunks.
        /// </summary>
        public int OverlapTokens { get; set; }
        /// <summary>
        /// Lower token bound for a chunk.
        /// </summary>
        public int MinTokens { get; set; }
        /// <summary>
        /// Upper token bound for a chunk.
        /// </summary>
        public int MaxTokens { get; set; }
    }

    /// <summary>
    /// 从 ModelRegistry.CHUNK_CFG_JSON 查询当前模型的分块配置
    /// 优先使用模型自定义配置，未设置时使用系统默认值
    /// </summary>
    private static ChunkConfigResult GetChunkConfig()
    {
        // Any database or JSON error is logged and swallowed, and the built-in defaults are
        // returned.
        try
        {
            // 查询当前使用模型的 CHUNK_CFG_JSON（IsDefault=1 的模型）
            string chunkConfigJson = null;
            using (var da = new DataQuery())
            {
                // Uses the default model's chunk settings. When several rows are marked default,
                // the highest Id wins.
                string sql = @"SELECT TOP 1 CHUNK_CFG_JSON FROM ModelRegistry WHERE IsDelete = 0 AND IsDefault = 1 ORDER BY Id DESC";
                var result = da.ExecScalarSql(sql);
                chunkConfigJson = result?.ToString();
            }

            // 未找到默认模型时，尝试查询任意有 CHUNK_CFG_JSON 的模型
            if (string.IsNullOrEmpty(chunkConfigJson))
            {
                using (var da2 = new DataQuery())
                {
                    // Fallback: the newest non-deleted model that has any CHUNK_CFG_JSON at all.
                    string sql2 = @"SELECT TOP 1 CHUNK_CFG_JSON FROM ModelRegistry WHERE IsDelete = 0 AND CHUNK_CFG_JSON IS NOT NULL AND CHUNK_CFG_JSON != '' ORDER BY Id DESC";
                    var result2 = da2.ExecScalarSql(sql2);
                    chunkConfigJson = result2?.ToString();
                }
            }

            if (!string.IsNullOrEmpty(chunkConfigJson))
            {
                var config = JsonConvert.DeserializeObject<JObject>(chunkConfigJson);
                if (config != null)
                {
                    // Each key falls back on its own. For example, {"targetTokens":600} gives
                    // Target 600, Overlap 75, Min 100, Max 800.
                    var targetTokens = (int?)config["targetTokens"] ?? 500;
                    var overlapTokens = (int?)config["overlapTokens"] ?? 75;
                    var minTokens = (int?)config["minTokens"] ?? 100;
                    var maxTokens = (int?)config["maxTokens"] ?? 800;

                    System.Diagnostics.Debug.WriteLine($"[GetChunkConfig] 从DB加载分块配置: Target={targetTokens}, Overlap={overlapTokens}, Min={minTokens}, Max={maxTokens}");
                    return new ChunkConfigResult { TargetTokens = targetTokens, OverlapTokens = overlapTokens, MinTokens = minTokens, MaxTokens = maxTokens };
                }
            }
        }
        catch (Exception ex)
        {
            // The exception is only written to the debug log.
            System.Diagnostics.Debug.WriteLine($"[GetChunkConfig] 读取配置异常: {ex.Message}");
        }

        // 回退到系统默认值
        System.Diagnostics.Debug.WriteLine("[GetChunkConfig] 使用默认分块配置: Target=500, Overlap=75, Min=100, Max=800");
        // The same defaults as the per-key fallbacks above.
        return new ChunkConfigResult { TargetTokens = 500, OverlapTokens = 75, MinTokens = 100, MaxTokens = 800 };
    }

    #endregion
    /// <summary>
    /// 向量化第一步分块
    /// </summary>
    /// <param name="text"></param>
    /// <param name="maxChars"></param>
    /// <returns></returns>
    private static List<string> SplitTextIntoChunks(string text, int maxChars)
    {
        // 使用智能分块（DB 配置优先）
        var chunkConfig = GetChunkConfig();
        // Chunk sizes come from GetChunkConfig, not from maxChars.
        var chunks = DocumentPreprocessor.SmartChunk(
            text,
            chunkConfig.TargetTokens,
            chunkConfig.OverlapTokens,
            chunkConfig.MinTokens,
            chunkConfig.MaxTokens
        );
        // Trimming and dropping blank chunks means every chunk sent for embedding has text.
        return chunks.Select(c => c.Trim()).Where(para => !string.IsNullOrEmpty(para)).ToList();
    }

    /// <summary>
    /// 逐块调用 Embedding 接口，并将结果存到数据库
    /// </summary>
    /// <param name="chunks">分块之后的文本</param>
    /// <param name="fileName">文件名</param>
    /// <returns>处理结果</returns>
    private static async Task<object> EmbedChunksAsync(List<string> chunks, string fileName)
    {
        // The key is read from AppSettings and becomes empty when the setting is missing. The
        // model name is fixed in the request below.
        string apiKey = ConfigurationManager.AppSettings["OPENAI_API_KEY"] ?? "";
        int successCount = 0;

        // This method uses its own client with a 120-second timeout, disposed when the loop ends.
        using (var client = new HttpClient { Timeout = TimeSpan.FromSeconds(120) })
        {
            for (int i = 0; i < chunks.Count; i++)
            {
                try
                {
                    var request = new HttpRequestMessage(HttpMethod.Post, "https://api.openai.com/v1/embeddings");
                    request.Headers.Add("Authorization", "Bearer " + apiKey);
                    request.Content = new StringContent(
                        JsonConvert.SerializeObject(new { input = chunks[i], model = "text-embedding-ada-002" }),
                        System.Text.Encoding.UTF8, "application/json");

                    // Awaited sequentially, so only one embedding request is in flight at a time.
                    var response = await client.SendAsync(request);
                    if (response.IsSuccessStatusCode)
                    {
                        var responseBody = await response.Content.ReadAsStringAsync();
                        var jsonResponse = JsonConvert.DeserializeObject<JObject>(responseBody);
                        var data = jsonResponse?["data"] as JArray;
                        if (data != null && data.Count > 0)
                        {
                            var embeddingArray = data[0]["embedding"] as JArray;
                            if (embeddingArray != null)
                            {
                                var embedding = new List<float>();
                                foreach (var token in embeddingArray)
                                {
                                    if (float.TryParse(token.ToString(), out float val))
                                        embedding.Add(val);
                                }

                                // Chunks are stored with a one-based index here: the first chunk
                                // gets 1.
                                SaveChunkToDb(chunks[i], embedding, fileName, i + 1);
                                successCount++;
                            }
                        }
                    }

                    // A 120 ms pause follows every attempt, including failed ones.
                    await Task.Delay(120);
                }
                catch (Exception)
                {
                }
            }
        }

        // Success is always true. Only ProcessedChunks against TotalChunks shows how many chunks
        // failed.
        return new { Success = true, ProcessedChunks = successCount, TotalChunks = chunks.Count };
    }

    /// <summary>
    /// 将向量化文本分块结果，存到数据库一一对应
    /// </summary>
    /// <param name="chunk">分块之后的文本</param>
    /// <param name="embedding">分块之后的向量化数据</param>
    /// <param name="fileName">文件名</param>
    /// <param name="chunkIndex">区块顺序</param>
    private static void SaveChunkToDb(string chunk, List<float> embedding, string fileName, int chunkIndex)
    {
        // The embedding is stored as text joined with ';', so [0.5, -0.25] becomes "0.5;-0.25".
        var param = new Dictionary<string, string>
        {
            {"AIChunksData", chunk},
            {"AIChunksEmbedding", string.Join(";", embedding)},
            {"AIChunksFileName", fileName},
            {"AIChunksCVolume", chunkIndex.ToString()}
        };

        // SaveToSql receives the column map together with the "DataSource_type" argument.
        SaveToSql(param, "DataSource_type");
    }

    /// <summary>
    /// DocumentPreprocessor 版本的 SaveChunkToDb，包含 ChunkMetadatas 中的 TokenCount 和 ChunkIndex
    /// </summary>
    private static void SaveChunkToDb(ChunkMetadata metadata, List<float> embedding, string fileName)
    {
        // Stores both numbering styles: index 0 becomes AIChunksCVolume "1" and ChunkIndex "0",
        // plus the estimated token count.
        var param = new Dictionary<string, string>
        {
            {"AIChunksData", metadata.Content},
            {"AIChunksEmbedding", string.Join(";", embedding)},
            {"AIChunksFileName", fileName},
            {"AIChunksCVolume", (metadata.ChunkIndex + 1).ToString()},  // 从 1 开始
            {"TokenCount", metadata.EstimatedTokenCount.ToString()},
            {"ChunkIndex", metadata.ChunkIndex.ToString()}
        };

        SaveToSql(param, "DataSource_type");
    }

    /// <summary>
    /// 通过文件名删除数据
    /// </summary>
    /// <param name="fileName">文件名（不含扩展名）</param>
    /// <returns>删除结果信息</returns>
    private static string DeleteDataByFileName(string fileName)
    {
        try
        {
            // An empty name skips the delete, so nothing is removed by an unnamed upload.
            if (string.IsNullOrEmpty(fileName))
                return "文件名为空，跳过删除";

            // The file name is bound as a parameter, never concatenated into the SQL.
            string sql = "DELETE FROM AIChunks WHERE AIChunksFileName = @fileName";
            using (var da = new DataQuery())
            {
                da.AddParam("@fileName", fileName);
                int affected = da.ExecSql(sql);

                // The returned text reports how many old rows were removed.
                if (affected > 0)
                    return $"已删除 {affected} 条旧数据";
                else
                    return "未找到匹配数据";
            }
        }
        catch (Exception ex)
        {
            // Errors are returned as text rather than thrown, so the upload continues and the
            // reply carries the message.
            return "删除数据异常: " + ex.Message;
        }
    }

    /// <summary>
    /// Walks the exception chain. An exception whose stack trace has no backslash returns its own
    /// message; otherwise it descends to InnerException, and the innermost exception's message is
    /// returned. For example, an outer exception whose trace holds a file path and whose inner
    /// trace has none returns the inner message.
    /// </summary>
    private static string GetErrorMessage(Exception e)
    {
        if (e == null)
            return string.Empty;

        if (!e.StackTrace.Contains("\\"))
            return e.Message;
        else if (e.InnerException != null)
            return GetErrorMessage(e.InnerException);
        else
            return e.Message;
    }
    #endregion
}
