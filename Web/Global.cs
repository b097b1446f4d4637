using System.Threading;

/// <summary>
/// The application class that Global.asax's compiled type (ASP.global_asax) derives from. Its
/// error and end-request handlers live in the derived class.
/// </summary>
public class Global : System.Web.HttpApplication
{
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
}
