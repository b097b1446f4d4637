using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.Net;
using System.Net.Mail;
using DataAccessLayer;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.SessionState;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// Shared business functions of the pages: sign-in, menus, licensed pages, dates, mail.
/// </summary>
public partial class cls_Common
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>"1" when the database of the connection string opens, "0" when it does not.</summary>
    public string CheckDatabaseExists(string conString)
    {
        return objDataAccess.CheckDatabaseExists(conString);
    }

    /// <summary>
    /// The employee whose login name and password hash (Base64 of MD5) match: Employee_Id,
    /// EmployeeName, Photo, Employee_Code_Id, EmailId, UserGroup_Id, IsMyProfileRqrd.
    /// </summary>
    public DataSet UserAuthenticate(string password, string userName)
    {
        Hashtable param = new Hashtable();
        param.Add("@Password", password);
        param.Add("@UserName", userName);
        return objDataAccess.GetStoredProcCommand("TA_SP_UserAuthenticate", param);
    }

    /// <summary>
    /// The employee of a domain account (its mail address or account name), with the columns
    /// of UserAuthenticate; no password is checked.
    /// </summary>
    public DataSet UserAuthenticateDomain(string userName)
    {
        Hashtable param = new Hashtable();
        param.Add("@UserName", userName);
        return objDataAccess.GetStoredProcCommand("TA_SP_UserAuthenticateDomain", param);
    }

    /// <summary>A user group: groupName, hasSpecialRights, ReportsBasedOn, IndividualUsers.</summary>
    public DataSet SelectGroupName(int userGroupId)
    {
        Hashtable param = new Hashtable();
        param.Add("@UserGroupId", userGroupId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectGroupName", param);
    }

    /// <summary>
    /// A date written in the user's date format, rewritten as MM/dd/yyyy for Convert.ToDateTime
    /// and SQL. Text that is not a date in that format comes back as it is.
    /// </summary>
    public string DateConvertion(string dateFormat, string date)
    {
        DateTime value;
        if (DateTime.TryParseExact(Convert.ToString(date).Trim(), Convert.ToString(dateFormat), CultureInfo.InvariantCulture, DateTimeStyles.None, out value))
        {
            return value.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
        }
        return date;
    }

    /// <summary>
    /// Sends a mail through the configured SMTP server (SMTPClientHost, SMTPPort, SSLEnable and,
    /// with MailAuthentication "1", MailAuthenticateUser/MailAuthenticatePassword). The callers
    /// write their bodies in HTML. Returns "Success"; a failure throws.
    /// </summary>
    public string SendMail(MailMessage message)
    {
        SmtpClient client = new SmtpClient(ConfigurationManager.AppSettings["SMTPClientHost"], Convert.ToInt32(ConfigurationManager.AppSettings["SMTPPort"]));
        client.EnableSsl = Convert.ToString(ConfigurationManager.AppSettings["SSLEnable"]) == "1";
        if (Convert.ToString(ConfigurationManager.AppSettings["MailAuthentication"]) == "1")
        {
            client.Credentials = new NetworkCredential(ConfigurationManager.AppSettings["MailAuthenticateUser"], ConfigurationManager.AppSettings["MailAuthenticatePassword"]);
        }
        message.IsBodyHtml = true;
        client.Send(message);
        return "Success";
    }

    /// <summary>
    /// The menu entries under a parent page (0 = top level) that the group may view, in menu order:
    /// pageid, displayName, path, Css.
    /// </summary>
    public DataSet getUserMenu(int parentPageId, int userGroupId, string edition)
    {
        Hashtable param = new Hashtable();
        param.Add("@ParentPageId", parentPageId);
        param.Add("@UserGroupId", userGroupId);
        param.Add("@Edition", edition);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetUserMenu", param);
    }

    /// <summary>
    /// Report sub-menus: "ReportsMenu" lists the sub-menus, a ParentIdForSubMenu value lists its
    /// report pages (ParentIdForSubMenu, displayName, path); only pages the group may view.
    /// </summary>
    public DataSet getReportMenu(string parent, int userGroupId)
    {
        return getReportMenu(parent, userGroupId, "");
    }

    /// <summary>
    /// As getReportMenu(parent, userGroupId), for an edition.
    /// </summary>
    public DataSet getReportMenu(string parent, int userGroupId, string edition)
    {
        Hashtable param = new Hashtable();
        param.Add("@Parent", parent);
        param.Add("@UserGroupId", userGroupId);
        param.Add("@Edition", edition);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetReportMenu", param);
    }

    /// <summary>
    /// Highlights the current page in the menu: Session["TopMenu"] becomes the menu the master
    /// built (Session["TopMenuPrevious"]) with the entry menuKey and the link pageId marked active.
    /// Before the master has built a menu there is nothing to mark.
    /// </summary>
    public void menu(string menuKey, string pageId)
    {
        HttpSessionState session = HttpContext.Current.Session;
        string html = Convert.ToString(session["TopMenuPrevious"]);
        if (html == string.Empty)
        {
            return;
        }
        html = MarkActive(html, "li", menuKey);
        html = MarkActive(html, "a", pageId);
        session["TopMenu"] = html;
    }

    /// <summary>
    /// Adds the class "active" to each tag of the given name whose id is the given value.
    /// </summary>
    private static string MarkActive(string html, string tagName, string id)
    {
        Regex tag = new Regex("<" + tagName + "\\s[^>]*\\bid='" + Regex.Escape(id) + "'[^>]*>");
        Regex cssClass = new Regex("\\sclass='");
        return tag.Replace(html, delegate(Match m)
        {
            if (cssClass.IsMatch(m.Value))
            {
                return cssClass.Replace(m.Value, " class='active ", 1);
            }
            return m.Value.Insert(tagName.Length + 1, " class='active'");
        });
    }

    /// <summary>
    /// 1 when the page is among the licensed pages, 0 when it is not.
    /// </summary>
    public int CheckPageExistsInLicense(int pageId)
    {
        Hashtable param = new Hashtable();
        param.Add("@PageId", pageId);
        return objDataAccess.ExecuteScaler("TA_SP_CheckPageExistsInLicense", param);
    }

    /// <summary>
    /// The active year setting: YearSettings_Id, FromDate, ToDate, YearSettingFromDate and
    /// YearSettingToDate (MM/dd/yyyy), StartMonth, StartYear, EndMonth, EndYear.
    /// </summary>
    public DataSet GetYearsetting()
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_GetYearsetting", new Hashtable());
    }

    /// <summary>
    /// MandatoryChecking: the number of mandatory set-up steps still open (0 = none).
    /// </summary>
    public DataSet GetCheckMandatory()
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_GetCheckMandatory", new Hashtable());
    }

    /// <summary>
    /// The current news of one banner ("LeftNewsEvent" or "RightNewsEvent"): NewsEventTitle,
    /// NewsEventDescription.
    /// </summary>
    public DataSet getNewsBanner(string newsPosition)
    {
        Hashtable param = new Hashtable();
        param.Add("@NewsPosition", newsPosition);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetNewsBanner", param);
    }

    /// <summary>
    /// Records an error of a page and returns its report: DateTime, Version, ClientName, BugId,
    /// BugHistory, TrackingPlatform, PageName, ErrorMsg, ErrorText.
    /// </summary>
    public DataTable GetErrorVersionDetails(string pageName, string trackingPlatform, string errorMsg, string errorText)
    {
        Hashtable param = new Hashtable();
        param.Add("@PageName", pageName);
        param.Add("@TrackingPlatform", trackingPlatform);
        param.Add("@ErrorMsg", errorMsg);
        param.Add("@ErrorText", errorText);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetErrorVersionDetails", param).Tables[0];
    }

    /// <summary>
    /// The current time of a time zone that is the given hours and minutes ahead of UTC.
    /// </summary>
    public DateTime TimezoneGetDateTime(int hoursToBeAdded, int minToBeAdded)
    {
        return DateTime.UtcNow.AddHours(hoursToBeAdded).AddMinutes(minToBeAdded);
    }

    int parentLevelsLevelId;

    /// <summary>Keeps the level definition whose parent chain GetParentLevels reads.</summary>
    public void GetParentLevels_FromLevelID(int levelId)
    {
        parentLevelsLevelId = levelId;
    }

    /// <summary>
    /// The parent chain of the kept level definition, itself last (top level first): LevelId,
    /// LevelName.
    /// </summary>
    public DataSet GetParentLevels()
    {
        Hashtable param = new Hashtable();
        param.Add("@LevelId", parentLevelsLevelId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetParentLevels", param);
    }

    /// <summary>
    /// The ids of an organisation entry and of the entries above it (top level first), in the
    /// first column.
    /// </summary>
    public DataTable GetParentLevelIdsForEmailScheduler(int levelId)
    {
        Hashtable param = new Hashtable();
        param.Add("@LevelId", levelId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetOrgParentLevels", param).Tables[0];
    }

    /// <summary>The first day of the current month.</summary>
    public DateTime CurrentMonthStartDate()
    {
        DateTime today = DateTime.Today;
        return new DateTime(today.Year, today.Month, 1);
    }

    /// <summary>A start-up script that selects the text of the box, so that typing replaces it.</summary>
    public string SelectAll(TextBox textBox)
    {
        return "<script language='javascript'>var t = document.getElementById('" + textBox.ClientID + "'); if (t) { t.focus(); t.select(); }</script>";
    }

    /// <summary>The organisation entry with this id: levelName, ParentLevelId.</summary>
    public DataSet GetOrgLevel_FromLevelID(int levelId)
    {
        Hashtable param = new Hashtable();
        param.Add("@LevelId", levelId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetOrgLevel_FromLevelID", param);
    }

    /// <summary>
    /// A date typed in the user's format as MM/dd/yyyy text (type "D"); any other type keeps the
    /// time of day too (MM/dd/yyyy hh:mm tt). Text that does not fit the format comes back as it is.
    /// </summary>
    public string DateTimeConvertion(string dateFormat, string date, string type)
    {
        DateTime value;
        if (!DateTime.TryParseExact(Convert.ToString(date).Trim(), Convert.ToString(dateFormat), CultureInfo.InvariantCulture, DateTimeStyles.None, out value))
        {
            return date;
        }
        return value.ToString(type == "D" ? "MM/dd/yyyy" : "MM/dd/yyyy hh:mm tt", CultureInfo.InvariantCulture);
    }

    /// <summary>1 when the password hash is the employee's (by auto id), otherwise 0.</summary>
    public int CheckPassword(string employeeId, string password)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", Convert.ToInt32(employeeId));
        param.Add("@Password", password);
        return objDataAccess.ExecuteScaler("TA_SP_CheckPassword", param);
    }

    /// <summary>Sets the password hash of the employee (by auto id).</summary>
    public void UpdatePassword(string employeeId, string password)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", Convert.ToInt32(employeeId));
        param.Add("@Password", password);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_UpdatePassword");
    }

    /// <summary>
    /// 1 when the database of the connection string has a Super Admin user of that name and
    /// password (hashed as the sign-in hashes it), otherwise 0. It asks the database being
    /// configured, not the one the application is set to.
    /// </summary>
    public int CheckSuperAdminUser(string connectionString, string userName, string password)
    {
        string passwordHash = Convert.ToBase64String(MD5.Create().ComputeHash(Encoding.ASCII.GetBytes(password)));
        using (SqlConnection connection = new SqlConnection(connectionString))
        using (SqlCommand command = new SqlCommand("TA_SP_CheckSuperAdminUser", connection))
        {
            command.CommandType = CommandType.StoredProcedure;
            command.Parameters.AddWithValue("@UserName", userName);
            command.Parameters.AddWithValue("@Password", passwordHash);
            connection.Open();
            return Convert.ToInt32(command.ExecuteScalar());
        }
    }
}
