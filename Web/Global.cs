using System;
using System.Collections.Specialized;
using System.Reflection;
using System.Threading;
using System.Web;

/// <summary>
/// The application class that Global.asax's compiled type (ASP.global_asax) derives from. Its
/// error and end-request handlers live in the derived class.
/// </summary>
public class Global : System.Web.HttpApplication
{
    static int running;

    /// <summary>
    /// Host workaround for Mono 6.8. When Response.End's thread abort is caught by a page's
    /// catch (Exception) block that calls a method with a try/catch of its own, and the page then
    /// resets the abort, Mono leaves a stale abort on the pool thread: the next exception caught
    /// on it, in a later request, comes back as a ThreadAbortException, and that page ends in a
    /// 500 "Unable to reset abort because no abort was requested". A fresh abort, caught and reset
    /// after each handler, clears it.
    /// </summary>
    public override void Init()
    {
        base.Init();
        BeginRequest += delegate { Interlocked.Increment(ref running); };
        EndRequest += delegate { Interlocked.Decrement(ref running); };
        // Mono writes a page's own path into __PREVIOUSPAGE URL-encoded (Uri.AbsolutePath) but
        // compares the posted value with the decoded Request.FilePath, so a postback from a folder
        // with a space ("System Settings") is taken for a cross-page post and loses its events.
        // The posted value is decoded (in the read-only form) before any page reads it.
        PreRequestHandlerExecute += delegate
        {
            HttpRequest request = Context.Request;
            string previousPage = request.HttpMethod == "POST" ? request.Form["__PREVIOUSPAGE"] : null;
            if (previousPage != null && previousPage != request.FilePath && HttpUtility.UrlDecode(previousPage) == request.FilePath)
            {
                PropertyInfo readOnly = typeof(NameObjectCollectionBase).GetProperty("IsReadOnly", BindingFlags.Instance | BindingFlags.NonPublic);
                readOnly.SetValue(request.Form, false, null);
                request.Form["__PREVIOUSPAGE"] = request.FilePath;
                readOnly.SetValue(request.Form, true, null);
            }
        };
        PostRequestHandlerExecute += delegate
        {
            try
            {
                Thread.CurrentThread.Abort();
            }
            catch (ThreadAbortException)
            {
                Thread.ResetAbort();
            }
        };
    }

    /// <summary>
    /// Host workaround for Mono 6.8. When a page writes web.config (mail settings), IIS lets the
    /// running requests end before the application restarts; Mono unloads the domain at once and
    /// aborts them, so the page's database write after it was lost. The end waits for them, up to
    /// 30 seconds.
    /// </summary>
    protected void Application_End(object sender, EventArgs e)
    {
        for (int waited = 0; running > 0 && waited < 300; waited++)
            Thread.Sleep(100);
    }
}
