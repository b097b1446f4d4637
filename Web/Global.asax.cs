/*
 * Sends unhandled errors that wrap an inner exception to an error page, storing the exception and
 * the page name in session state, and empties the body of 401 responses at the end of each
 * request. A factory builds the application object through the runtime's object activator when one
 * is set, and through the constructor otherwise.
 */
using System;
using System.Web.Profile;

namespace ASP
{
	[System.Runtime.CompilerServices.CompilerGlobalScope]
	public class global_asax : global::Global
	{
		private static bool __initialized;

		private void Application_Error(object obj, EventArgs e)
		{
            Exception exception = base.Server.GetLastError();
            // Only errors with an inner exception are redirected; the rest get the default
            // handling.
            if (exception != null && exception.InnerException != null)
            {
                base.Session["Exception"] = exception;
                // Takes the last URL segment, so "/shop/Cart.aspx" gives "Cart.aspx".
                base.Session["PageName"] = Convert.ToString(base.Request.Url.Segments[base.Request.Url.Segments.Length - 1]);
                // Clearing the error before redirecting stops the runtime from rendering its own
                // error page.
                base.Server.ClearError();
                base.Response.Redirect("~/Error Page/ErrorPage.aspx");
            }
        }

        protected void Application_EndRequest(object sender, EventArgs e)
        {
            var Error = System.Web.HttpContext.Current;
            // Status reads like "401 Unauthorized", so its first three characters are the code.
            if (Error.Response.Status.Substring(0, 3).Equals("401"))
            {
                // Only the body is cleared; the status and headers remain.
                Error.Response.ClearContent();
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
		public global_asax()
		{
			if ((global_asax.__initialized == false))
			{
				global_asax.__initialized = true;
			}
		}

		protected DefaultProfile Profile
		{
			get
			{
				return ((DefaultProfile)(this.Context.Profile));
			}
		}
	}
}

namespace __ASP {
    internal class FastObjectFactory_app_global_asax
    {
        private FastObjectFactory_app_global_asax()
        {
        }

        private static object Create_ASP_global_asax()
        {
            System.IServiceProvider provider = System.Web.HttpRuntime.WebObjectActivator;
            if ((provider != null))
            {
                return provider.GetService(typeof(ASP.global_asax));
            }
            else
            {
                return new ASP.global_asax();
            }
        }
    }
}
