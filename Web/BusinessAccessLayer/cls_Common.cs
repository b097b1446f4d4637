using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.Net;
using System.Net.Mail;
using DataAccessLayer;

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
    /// and SQL. An empty date stays empty.
    /// </summary>
    public string DateConvertion(string dateFormat, string date)
    {
        if (string.IsNullOrEmpty(date))
        {
            return date;
        }
        DateTime value = string.IsNullOrEmpty(dateFormat)
            ? DateTime.Parse(date, CultureInfo.InvariantCulture)
            : DateTime.ParseExact(date.Trim(), dateFormat, CultureInfo.InvariantCulture);
        return value.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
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
}
