/*
 * Shows the details of an exception that an earlier page left in session under "Exception", along
 * with the page name stored under "PageName". On the first load it works out the browser from the
 * request. It then passes the page name, browser, inner exception message and full exception text
 * to cls_Common.GetErrorVersionDetails and fills the labels from the first returned row. When no
 * row comes back, it fills them from fixed literals and the values it computed itself. The home
 * button ends the session the same way the master page's logout does, then returns to Index.aspx.
 */
using System;
using System.Data;
using System.Resources;
using System.Reflection;
using System.Threading;
using System.Web;
using System.Web.SessionState;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public class Error_Page_ErrorPage : System.Web.UI.Page, IRequiresSessionState
{
    protected HtmlHead Head1;
    protected Label lblDate;
    protected Label lblDateText;
    protected Label lblReportFrom;
    protected Label lblReportFromText;
    protected Label lblVersion;
    protected Label lblVersionText;
    protected Label lblTrackingPlatform;
    protected Label lblTrackingPlatformText;
    protected Label lblBugCount;
    protected LinkButton lnkBugHistoryText;
    protected Label lblPageName;
    protected Label lblPageNameText;
    protected Label lblException;
    protected LinkButton lnkErrorText;
    protected Button btnSendMail;
    protected LinkButton btnHome;
    protected HtmlForm form1;

    #region -- Page Declaration ---
    cls_Common _ObjCommon = new cls_Common();
    /// <summary>
    /// Filled by GetErrorVersionDetails in Page_Load; only row 0 is ever read.
    /// </summary>
    DataTable dtErr = new DataTable();
    /// <summary>
    /// Gathered in Page_Load before the lookup; strErrorMsg also feeds the fallback tooltip.
    /// </summary>
    string strPageName = string.Empty;
    string strTrackingPlatform = string.Empty;
    string strErrorMsg = string.Empty;
    string strErrorText = string.Empty;
    string strSourceLanguage = string.Empty;
    //Variables
    private ResourceManager rm;
    private System.Globalization.CultureInfo ci;
    EmployeeEventData ObjEmployeeEventData = new EmployeeEventData();
    #endregion

    protected global::System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }

    protected global::ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // Only the first GET fills the labels; postbacks leave them as they are.
            if (IsPostBack != true)
            {
                // Without an exception in session nothing is filled, and the labels keep their
                // markup values.
                if (Session["Exception"] != null)
                {
                    Exception ex = (Exception)Session["Exception"];
                    strPageName = Convert.ToString(Session["PageName"]);
                    //Browser Identification
                    string BrowsType = "";
                    BrowsType = Request.UserAgent;
                    // Edge user agents are named explicitly. Other browsers use the name and
                    // version from Request.Browser, so a browser reported as Chrome with version
                    // 120.0 gives "Chrome 120.0".
                    if (BrowsType.IndexOf("Edge") > -1)
                        strTrackingPlatform = "Microsoft Edge " + Convert.ToString(Request.Browser.Version);
                    else
                        strTrackingPlatform = Convert.ToString(Request.Browser.Browser) + " " + Convert.ToString(Request.Browser.Version);

                    // The shown message comes from the inner exception, while strErrorText keeps
                    // the whole exception text, including the stack trace. If either access
                    // throws, the outer catch redirects to Index.aspx.
                    strErrorMsg = ex.InnerException.Message;
                    strErrorText = ex.ToString();
                    dtErr = _ObjCommon.GetErrorVersionDetails(strPageName, strTrackingPlatform, strErrorMsg, strErrorText);
                    if (dtErr.Rows.Count > 0)
                    {
                        strSourceLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
                        // The active language string names a resource set inside
                        // App_GlobalResources, and the thread's current culture picks the variant.
                        rm = new ResourceManager(strSourceLanguage, Assembly.Load("App_GlobalResources"));
                        ci = Thread.CurrentThread.CurrentCulture;

                        lblDateText.Text = Convert.ToString(dtErr.Rows[0]["DateTime"]);
                        lblVersionText.Text = Convert.ToString(dtErr.Rows[0]["Version"]);
                        lblReportFromText.Text = Convert.ToString(dtErr.Rows[0]["ClientName"]);
                        lnkBugHistoryText.Text = Convert.ToString(dtErr.Rows[0]["BugId"]);
                        lnkBugHistoryText.ToolTip = Convert.ToString(dtErr.Rows[0]["BugHistory"]);
                        lblTrackingPlatformText.Text = Convert.ToString(dtErr.Rows[0]["TrackingPlatform"]);
                        try
                        {
                            // The stored page name is used as a resource key. A non-empty
                            // translation replaces it; otherwise the raw name is shown. A failing
                            // lookup is swallowed, so the error fields below still get filled.
                            if (rm.GetString(Convert.ToString(dtErr.Rows[0]["PageName"]), ci) != null && rm.GetString(Convert.ToString(dtErr.Rows[0]["PageName"]), ci) != "")
                            {
                                lblPageNameText.Text = rm.GetString(Convert.ToString(dtErr.Rows[0]["PageName"]), ci);
                            }
                            else
                            {
                                lblPageNameText.Text = Convert.ToString(dtErr.Rows[0]["PageName"]);
                            }

                        }
                        catch (Exception)
                        {
                        }
                        // The link text is HTML-encoded because it carries exception text; the
                        // tooltip gets the raw message.
                        lnkErrorText.Text = HttpUtility.HtmlEncode(Convert.ToString(dtErr.Rows[0]["ErrorMsg"]));
                        lnkErrorText.ToolTip = Convert.ToString(dtErr.Rows[0]["ErrorMsg"]);
                    }
                    else
                    {
                        // With no stored row, the page shows the current time, fixed version,
                        // client and bug literals, and the browser, page and message computed
                        // above.
                        lblDateText.Text = DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt");
                        lblVersionText.Text = "V1.3";
                        lblReportFromText.Text = "General";
                        lnkBugHistoryText.Text = "Bug No: 0001";
                        lnkBugHistoryText.ToolTip = "Bug No: 0001 " + strErrorMsg;
                        lblTrackingPlatformText.Text = strTrackingPlatform;
                        lblPageNameText.Text = strPageName;
                        lnkErrorText.Text = HttpUtility.HtmlEncode(strErrorMsg);
                        lnkErrorText.ToolTip = strErrorMsg;

                    }
                }
            }
        }
        catch (Exception)
        {
            // Any failure while reading the session, calling the lookup or filling controls sends
            // the user to Index.aspx instead of showing a partial report.
            Response.Redirect("~/Index.aspx");
        }
    }

    protected void btnSendMail_Click(object sender, EventArgs e)
    {
    }

    #region -- Page Buttons --
    /// <summary>
    /// Same logout path as the master page: the session is cleared; the last logout is recorded only
    /// when the user's upper-cased id is in the cache.
    /// </summary>
    protected void btnHome_Click(object sender, EventArgs e)
    {
        // Without an employee id in session, nothing is recorded or cleared and only the redirect
        // happens.
        if (Session["EmployeeId"] != null)
        {
            //Remove Employee Id and set Last_Login=GETDATE for Timer controls
            string empid = Session["EmployeeId"].ToString();
            // Convert.ToString turns a missing cache entry into an empty string, so the
            // empty-string test is what detects that the id is not cached. The key is the
            // upper-cased id, so the lookup matches however the id is cased in session.
            string cacheKey = Convert.ToString(Cache[Session["EmployeeId"].ToString().ToUpper()]);
            if (cacheKey != null && cacheKey != string.Empty)
            {
                ObjEmployeeEventData.InsertUpdateLastLogout(empid);
                HttpContext.Current.Cache.Remove(Session["EmployeeId"].ToString().ToUpper());
            }
            Session.Clear();
        }
        // The relative path goes up from the Error Page folder to Index.aspx at the site root.
        HttpContext.Current.Response.Redirect("../Index.aspx");
    }
    #endregion
}
