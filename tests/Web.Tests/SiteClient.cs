global using static Web.Tests.Html;
using System.Diagnostics;
using System.Net;
using System.Text.RegularExpressions;

namespace Web.Tests;

/// <summary>Reading a rendered page as the tests need it.</summary>
public static class Html
{
    /// <summary>The page's alert('...') calls, as written, space-separated.</summary>
    public static string Alerts(string html) => string.Join(" ", Regex.Matches(html, @"alert\('[^']*'\)").Select(m => m.Value));

    /// <summary>The texts of the page's alert('...') calls, space-separated.</summary>
    public static string AlertTexts(string html) => string.Join(" ", Regex.Matches(html, @"alert\('([^']*)'\)").Select(m => m.Groups[1].Value));

    /// <summary>The __doPostBack target of the link button whose id ends with <paramref name="button"/> in the first table row showing <paramref name="text"/>.</summary>
    public static string RowButton(string html, string text, string button) => Regex.Match(
        Regex.Match(html, "<tr[^>]*>((?:(?!</tr>).)*" + Regex.Escape(text) + ".*?)</tr>", RegexOptions.Singleline).Groups[1].Value,
        @"__doPostBack\((?:&#39;|')([^&']*" + Regex.Escape(button) + ")(?:&#39;|')").Groups[1].Value;

    /// <summary>Whether the elements with these client ids stand in one table row, the label in a cell: a label beside its box.</summary>
    public static bool Beside(string html, string label, string box)
    {
        int a = html.IndexOf("id=\"" + label + "\""), b = html.IndexOf("id=\"" + box + "\"");
        if (a < 0 || b < 0) return false;
        int cell = html.LastIndexOf("<td", a);
        if (cell < 0 || html.IndexOf("</td>", cell) < a) return false;
        var between = html.Substring(Math.Min(a, b), Math.Abs(b - a));
        return !between.Contains("<tr") && !between.Contains("</tr>");
    }

    /// <summary>The value of the attribute <paramref name="name"/> of a tag, decoded; null where the tag has none.</summary>
    public static string Attr(string tag, string name)
    {
        var m = Regex.Match(tag, @"\b" + name + @"\s*=\s*(""([^""]*)""|'([^']*)')", RegexOptions.IgnoreCase);
        return m.Success ? WebUtility.HtmlDecode(m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Value) : null;
    }

    /// <summary>
    /// The text a user sees on the control with this client id: a link's inner text, a button's value, the label of a
    /// radio or check box; null where the page renders no such control.
    /// </summary>
    public static string ControlText(string html, string id)
    {
        var tag = Regex.Match(html, "<(a|input)\\b[^>]*\\bid=\"" + Regex.Escape(id) + "\"[^>]*>");
        if (!tag.Success) return null;
        if (tag.Groups[1].Value == "a")
        {
            int start = tag.Index + tag.Length;
            return Regex.Replace(html.Substring(start, html.IndexOf("</a>", start) - start), "<[^>]*>", "").Trim();
        }
        if (Regex.IsMatch(tag.Value, "type=\"(radio|checkbox)\""))
            return Regex.Match(html, "<label for=\"" + Regex.Escape(id) + "\">(.*?)</label>", RegexOptions.Singleline).Groups[1].Value.Trim();
        return Regex.Match(tag.Value, "value=\"([^\"]*)\"").Groups[1].Value.Trim();
    }
}

/// <summary>
/// Drives the running site as a browser would: keeps cookies (the session), follows redirects,
/// and posts a page's form back with the fields the last page rendered.
/// </summary>
public sealed class SiteClient : IDisposable
{
    readonly CookieContainer cookies = new();
    readonly HttpClient http;

    /// <summary>Browsers send a User-Agent; the error page reads it.</summary>
    public SiteClient()
    {
        http = new(new HttpClientHandler { CookieContainer = cookies }) { BaseAddress = new Uri("http://127.0.0.1:8080/"), Timeout = TimeSpan.FromMinutes(5) };
        http.DefaultRequestHeaders.UserAgent.ParseAdd("Mozilla/5.0 (X11; Linux x86_64; rv:128.0) Gecko/20100101 Firefox/128.0");
    }

    /// <summary>The session's id: the value of the ASP.NET_SessionId cookie the site gave this client.</summary>
    public string SessionId => cookies.GetCookies(http.BaseAddress)["ASP.NET_SessionId"]?.Value;

    /// <summary>The last response, its status and the address it came from after redirects.</summary>
    public HttpResponseMessage Response { get; private set; }
    public HttpStatusCode Status => Response.StatusCode;
    public string Url => Response.RequestMessage.RequestUri.AbsolutePath;

    /// <summary>The text of the last page.</summary>
    public string Text { get; private set; } = "";

    /// <summary>How long one request of <see cref="Get"/> and the posts may take before it is given up.</summary>
    public TimeSpan RequestTimeout { get; set; } = TimeSpan.FromMinutes(5);

    public string Get(string path) => Send(new HttpRequestMessage(HttpMethod.Get, path));

    /// <summary>
    /// A call of the page's own script (XMLHttpRequest): GETs the path in the session and returns
    /// the answer; the last page stays the one to post back.
    /// </summary>
    public string Ajax(string path) => http.Send(new HttpRequestMessage(HttpMethod.Get, path)).Content.ReadAsStringAsync().Result;

    /// <summary>
    /// A call of a page method ([WebMethod] on a page) as the page's script makes it: POSTs the
    /// arguments as JSON in the session and returns the answer ({"d": result}).
    /// </summary>
    public string PageMethod(string path, string json) => http.Send(new HttpRequestMessage(HttpMethod.Post, path)
        { Content = new StringContent(json, System.Text.Encoding.UTF8, "application/json") }).Content.ReadAsStringAsync().Result;

    /// <summary>
    /// Posts the form of the last page to <paramref name="page"/>: its hidden fields (__VIEWSTATE,
    /// __VIEWSTATEGENERATOR, __EVENTVALIDATION, ...), its filled text boxes and ticked boxes, the
    /// button pressed (its name, or null for a __doPostBack given in the fields) and the fields given.
    /// </summary>
    public string PostBack(string page, string buttonName, IDictionary<string, string> fields = null)
    {
        var form = FormFields(Text);
        if (buttonName != null)
            form[buttonName] = InputValue(Text, buttonName) ?? buttonName;
        foreach (var f in fields ?? new Dictionary<string, string>())
            form[f.Key] = f.Value;
        return Send(new HttpRequestMessage(HttpMethod.Post, page) { Content = new FormUrlEncodedContent(form) });
    }

    /// <summary>
    /// Posts the form of the last page as an UpdatePanel's partial postback, as the page's ScriptManager
    /// (<paramref name="manager"/>) sends it for <paramref name="panelAndTarget"/> ("panel|control"), and
    /// returns the answer (the panel's delta with the scripts the page registers); the last page stays.
    /// </summary>
    public string AsyncPostBack(string page, string manager, string panelAndTarget, IDictionary<string, string> fields)
    {
        var form = FormFields(Text);
        form[manager] = panelAndTarget;
        form["__ASYNCPOST"] = "true";
        foreach (var f in fields)
            form[f.Key] = f.Value;
        var request = new HttpRequestMessage(HttpMethod.Post, page) { Content = new FormUrlEncodedContent(form) };
        request.Headers.Add("X-MicrosoftAjax", "Delta=true");
        return http.Send(request).Content.ReadAsStringAsync().Result;
    }

    /// <summary>
    /// Posts the form of the last page as multipart/form-data, as a form with a file input is sent:
    /// the same fields as <see cref="PostBack"/>, plus one file under <paramref name="fileField"/>.
    /// </summary>
    public string PostFile(string page, string buttonName, string fileField, string fileName, byte[] content, IDictionary<string, string> fields = null)
    {
        var form = FormFields(Text);
        if (buttonName != null)
            form[buttonName] = InputValue(Text, buttonName) ?? buttonName;
        foreach (var f in fields ?? new Dictionary<string, string>())
            form[f.Key] = f.Value;
        var body = new MultipartFormDataContent();
        foreach (var f in form)
            body.Add(new StringContent(f.Value), f.Key);
        body.Add(new ByteArrayContent(content), fileField, fileName);
        return Send(new HttpRequestMessage(HttpMethod.Post, page) { Content = body });
    }

    /// <summary>
    /// Posts the form of the last page as multipart/form-data, as a browser does for a form with file
    /// inputs: the fields PostBack sends (disabled inputs left out, as a browser leaves them), every
    /// file input (empty unless given in <paramref name="files"/>: name -> (file name, content)), the
    /// button pressed and the fields given.
    /// </summary>
    public string PostMultipart(string page, string buttonName, IDictionary<string, string> fields = null,
        IDictionary<string, (string FileName, byte[] Content)> files = null)
    {
        var form = FormFields(Regex.Replace(Text, @"<input\b[^>]*\bdisabled\b[^>]*>", "", RegexOptions.IgnoreCase));
        if (buttonName != null)
            form[buttonName] = InputValue(Text, buttonName) ?? buttonName;
        foreach (var f in fields ?? new Dictionary<string, string>())
            form[f.Key] = f.Value;
        var content = new MultipartFormDataContent();
        foreach (var f in form)
            content.Add(new StringContent(f.Value), f.Key);
        foreach (Match m in Input.Matches(Text))
        {
            string name = Attr(m.Value, "name");
            if ((Attr(m.Value, "type") ?? "").ToLowerInvariant() != "file" || name == null) continue;
            (string FileName, byte[] Content) file = files != null && files.TryGetValue(name, out var given) ? given : ("", Array.Empty<byte>());
            var part = new ByteArrayContent(file.Content);
            part.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/octet-stream");
            // Set by hand: an empty file name (no file chosen) is what a browser sends, and Add refuses it.
            part.Headers.ContentDisposition = new System.Net.Http.Headers.ContentDispositionHeaderValue("form-data")
                { Name = "\"" + name + "\"", FileName = "\"" + file.FileName + "\"" };
            content.Add(part);
        }
        return Send(new HttpRequestMessage(HttpMethod.Post, page) { Content = content });
    }

    /// <summary>The value the last page gave the named input, or null.</summary>
    public string Value(string name) => InputValue(Text, name);

    string Send(HttpRequestMessage request)
    {
        // Browsers name the page a request comes from (Referer); pages that build mail links read it.
        if (Response != null && request.Headers.Referrer == null)
            request.Headers.Referrer = Response.RequestMessage.RequestUri;
        using var timeout = new CancellationTokenSource(RequestTimeout);
        Response = http.Send(request, timeout.Token);
        Text = Response.Content.ReadAsStringAsync().Result;
        return Text;
    }

    static readonly Regex Input = new(@"<input\b[^>]*>", RegexOptions.IgnoreCase);

    static Dictionary<string, string> FormFields(string html)
    {
        var form = new Dictionary<string, string>();
        foreach (Match m in Input.Matches(html))
        {
            string type = (Attr(m.Value, "type") ?? "text").ToLowerInvariant(), name = Attr(m.Value, "name");
            if (name == null) continue;
            if (type is "hidden" or "text" or "password" or "email" or "number")
                form[name] = Attr(m.Value, "value") ?? "";
            else if (type is "checkbox" or "radio" && Regex.IsMatch(m.Value, @"\bchecked\b", RegexOptions.IgnoreCase))
                form[name] = Attr(m.Value, "value") ?? "on";
        }
        return form;
    }

    static string InputValue(string html, string name) =>
        Input.Matches(html).Select(m => m.Value).Where(t => Attr(t, "name") == name).Select(t => Attr(t, "value")).FirstOrDefault();

    public void Dispose() => http.Dispose();

    /// <summary>
    /// Runs <paramref name="change"/>, which rewrites web.config (the test itself, or a page it posts to),
    /// and waits until the restarted site answers. Mono logs "Change: ...web.config" (a few lines a write)
    /// when it sees the change, then unloads the application; a request that reaches it while it unloads
    /// may never be answered. So nothing is sent until the log has been quiet for 5 s; then each probe has
    /// a short timeout and is retried, until the site has answered three times in a row with no further
    /// change. A response of <paramref name="change"/> cut short or timed out by the unload is ignored.
    /// </summary>
    public static void AwaitRestart(Action change)
    {
        var dir = new DirectoryInfo(AppContext.BaseDirectory);
        while (!File.Exists(Path.Combine(dir.FullName, "Web", "Web.csproj")))
            dir = dir.Parent;
        string log = Path.Combine(dir.FullName, ".run", "fastcgi.log");
        string Log() => File.Exists(log) ? File.ReadAllText(log) : "";
        int Changes() => Regex.Matches(Log(), @"Change: \S*web\.config").Count;

        int before = Changes(), seen = before;
        try { change(); }
        catch (Exception e) when (e is HttpRequestException or OperationCanceledException) { }
        var waited = Stopwatch.StartNew();
        for (var quiet = Stopwatch.StartNew(); quiet.Elapsed < TimeSpan.FromSeconds(5) || seen == before && waited.Elapsed < TimeSpan.FromSeconds(30); )
        {
            Thread.Sleep(500);
            int now = Changes();
            if (now != seen)
                quiet.Restart();
            seen = now;
        }

        using var probe = new HttpClient { BaseAddress = new Uri("http://127.0.0.1:8080/"), Timeout = TimeSpan.FromSeconds(20) };
        for (int answered = 0; answered < 3; Thread.Sleep(1000))
        {
            if (Log().Contains("Native Crash Reporting"))
                throw new InvalidOperationException("fastcgi-mono-server4 crashed (see .run/fastcgi.log) after web.config changed");
            if (waited.Elapsed > TimeSpan.FromMinutes(4))
                throw new TimeoutException("The site did not answer after web.config changed");
            bool ok;
            try { ok = probe.GetStringAsync("Index.aspx").Result.Contains("btn_Enter"); }
            catch (AggregateException) { ok = false; }
            int now = Changes();
            answered = ok && now == seen ? answered + 1 : 0;
            seen = now;
        }
    }
}
