using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Threading;
using System.Web;
using System.Web.UI;
using DataAccessLayer;

namespace Base
{
    /// <summary>
    /// The base of every page behind the sign-in: it sends a page whose login session is gone back
    /// to the sign-in page, sets the en-US culture that the MM/dd/yyyy dates of the pages need,
    /// and gives the pages their alert helpers.
    /// </summary>
    public class BasePage : System.Web.UI.Page
    {
        /// <summary>
        /// Session gate. Index.aspx turns "?T=" into its "session expired" alert.
        /// </summary>
        protected virtual void Page_Load(object sender, EventArgs e)
        {
            CultureInfo culture = new CultureInfo("en-US");
            culture.DateTimeFormat.ShortDatePattern = "MM/dd/yyyy";
            Thread.CurrentThread.CurrentCulture = culture;
            if (Session["user"] == null || Session["EmployeeId"] == null)
            {
                Response.Redirect("~/Index.aspx?T=1");
            }
        }

        protected void Message(string message)
        {
            RegisterScript("alert('" + Clean(message) + "');");
        }

        protected void MessageWithRedirect(string message, string url)
        {
            RegisterScript("alert('" + Clean(message) + "');location.href='" + url + "';");
        }

        protected void MessagewithClose(string message)
        {
            RegisterScript("alert('" + Clean(message) + "');window.close();");
        }

        protected void MessageWithReplace(string message, string url)
        {
            RegisterScript("alert('" + Clean(message) + "');location.replace('" + url + "');");
        }

        private static string Clean(string message)
        {
            return Convert.ToString((object)message).Replace("'", " ").Replace("\n", "").Replace("\r", "");
        }

        /// <summary>
        /// Through the ScriptManager, which a partial postback (a save inside an UpdatePanel) also
        /// carries; a page without one (Mono's ScriptManager then fails) registers through ClientScript.
        /// </summary>
        private void RegisterScript(string script)
        {
            if (ScriptManager.GetCurrent(this) != null)
                ScriptManager.RegisterStartupScript(this, GetType(), "setScript", script, true);
            else
                ClientScript.RegisterStartupScript(GetType(), "setScript", script, true);
        }

        /// <summary>
        /// Page authentication: a page id must be among the licensed pages, and with 0 the current
        /// page, when it is a menu page, must be open to the user's group.
        /// </summary>
        protected void CheckPages(int pageId)
        {
            Hashtable param = new Hashtable();
            param.Add("@PageId", pageId);
            param.Add("@PagePath", System.IO.Path.GetFileName(Request.Url.LocalPath));
            param.Add("@UserGroupId", Convert.ToInt32(Session["userGroup_Id"]));
            if (new DataAccess().ExecuteScaler("TA_SP_CheckPages", param) == 0)
            {
                Response.Redirect(pageId == 0 ? "~/Landing.aspx" : "~/TA_UI_Valid.aspx");
            }
        }

        /// <summary>
        /// The company (first parent level) of an employee's organisation level; 0 when none.
        /// </summary>
        protected int GetCompanyId(int employeeAutoId)
        {
            DataSet ds = new LeaveApplicationEventData().GetEmployeeLevel(employeeAutoId);
            int levelId = 0;
            if (ds != null && ds.Tables.Count != 0 && ds.Tables[0].Rows.Count != 0 && ds.Tables[0].Rows[0]["levelID"] != DBNull.Value)
            {
                levelId = Convert.ToInt32(ds.Tables[0].Rows[0]["levelID"]);
            }
            org_levelsEventData objOrgLevel = new org_levelsEventData();
            objOrgLevel.GetOrgParentLevels_FromID(levelId);
            DataSet parents = objOrgLevel.GetOrgParentLevels();
            if (parents != null && parents.Tables.Count != 0 && parents.Tables[0].Rows.Count > 0)
            {
                return Convert.ToInt32(parents.Tables[0].Rows[0]["LevelID"]);
            }
            return 0;
        }

        /// <summary>
        /// All users are logged out after their rights change: every login entry
        /// ("ip,loginTime,sessionId" keyed by the upper-case employee id) leaves the cache and its
        /// logout time is recorded. Works outside a request.
        /// </summary>
        public void LogoutUsers()
        {
            List<string> keys = new List<string>();
            foreach (DictionaryEntry entry in HttpRuntime.Cache)
            {
                if (entry.Value is string && ((string)entry.Value).Split(',').Length == 3)
                {
                    keys.Add(Convert.ToString(entry.Key));
                }
            }
            EmployeeEventData employeeEventData = new EmployeeEventData();
            foreach (string key in keys)
            {
                HttpRuntime.Cache.Remove(key);
                employeeEventData.InsertUpdateLastLogout(key);
            }
        }

        protected System.Web.Profile.ProfileBase Profile
        {
            get { return Context.Profile; }
        }

        protected HttpApplication ApplicationInstance
        {
            get { return Context.ApplicationInstance; }
        }
    }
}
