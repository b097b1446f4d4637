using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Shift look-ups and the application settings kept with them: date and time format, domain sign-in.
/// </summary>
public partial class ShiftExchange
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>
    /// The application's date and time format and domain settings: DateFormat, TimeFormat,
    /// isDomain, DomainName, DomainAdminUserName, DomainAdminPassword (encrypted).
    /// </summary>
    public DataSet Select_DateandTimeFormat()
    {
        return objDataAccess.ExecuteDataSet("TA_SP_Select_DateandTimeFormat");
    }

    /// <summary>
    /// Saves the application's date and time format (the one settings row) and the domain sign-in
    /// settings given; an empty domain name leaves the stored domain settings as they are.
    /// </summary>
    public void InsertorUpdate_DateandTimeFormat(string dateFormat, string timeFormat, int employeeId, int isDomain,
        string domainName, string domainAdminUserName, string domainAdminPassword)
    {
        Hashtable param = new Hashtable();
        param.Add("@DateFormat", dateFormat);
        param.Add("@TimeFormat", timeFormat);
        param.Add("@EmpAutoID", employeeId);
        param.Add("@isDomain", isDomain);
        param.Add("@DomainName", domainName);
        param.Add("@DomainAdminUserName", domainAdminUserName);
        param.Add("@DomainAdminPassword", domainAdminPassword);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertorUpdate_DateandTimeFormat");
    }

    /// <summary>
    /// Saves the mail server settings (the one settings row; the password encrypted) and whether
    /// mails are required.
    /// </summary>
    public void InsertMailConfiguration(string fromId, string smtpClientHost, string smtpPort, int sslEnable,
        int mailAuthentication, string mailAuthenticateUser, string mailAuthenticatePassword, int isRequiredEmail)
    {
        Hashtable param = new Hashtable();
        param.Add("@FromId", fromId);
        param.Add("@SMTPClientHost", smtpClientHost);
        param.Add("@SMTPPort", smtpPort);
        param.Add("@SSLEnable", sslEnable);
        param.Add("@MailAuthentication", mailAuthentication);
        param.Add("@MailAuthenticateUser", mailAuthenticateUser);
        param.Add("@MailAuthenticatePassword", mailAuthenticatePassword);
        param.Add("@IsRequiredEmail", isRequiredEmail);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertMailConfiguration");
    }
}
