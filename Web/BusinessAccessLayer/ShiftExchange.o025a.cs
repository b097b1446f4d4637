using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>The mail server and the date, time and domain settings of the company settings page (the owner's file folds them in).</summary>
public partial class ShiftExchange
{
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
