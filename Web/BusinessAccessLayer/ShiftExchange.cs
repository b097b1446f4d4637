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

    /// <summary>Saves the mail server: admin address, host, port, SSL, authentication with user and (encrypted) password, whether mail is required.</summary>
    public void InsertMailConfiguration(string mailId, string host, string port, int ssl, int authentication, string userName, string password, int isRequired)
    {
        Hashtable param = new Hashtable();
        param.Add("@MailId", mailId);
        param.Add("@Host", host);
        param.Add("@Port", port);
        param.Add("@SSL", ssl);
        param.Add("@Authentication", authentication);
        param.Add("@UserName", userName);
        param.Add("@Password", password);
        param.Add("@IsRequired", isRequired);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertMailConfiguration");
    }

    /// <summary>Saves the date and time formats and the domain sign-in settings (the admin password encrypted).</summary>
    public void InsertorUpdate_DateandTimeFormat(string dateFormat, string timeFormat, int modifiedBy, int isDomain, string domainName, string adminUserName, string adminPassword)
    {
        Hashtable param = new Hashtable();
        param.Add("@DateFormat", dateFormat);
        param.Add("@TimeFormat", timeFormat);
        param.Add("@ModifiedBy", modifiedBy);
        param.Add("@IsDomain", isDomain);
        param.Add("@DomainName", domainName);
        param.Add("@AdminUserName", adminUserName);
        param.Add("@AdminPassword", adminPassword);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertorUpdate_DateandTimeFormat");
    }
}
