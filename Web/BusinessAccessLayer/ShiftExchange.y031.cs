using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Members of ShiftExchange that the date/time format page calls (folded into ShiftExchange.cs at merge).
/// </summary>
public partial class ShiftExchange
{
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
}
