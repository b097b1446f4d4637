using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Members of SMSNotification that the Oracle export pages call (folded into SMSNotification.cs at merge).
/// </summary>
public partial class SMSNotification
{
    /// <summary>The Oracle (ERP) database settings: HostName, Port, ServiceName, UserName, Pwd; no row when none.</summary>
    public DataSet GetOracleDbDetails()
    {
        return new DataAccess().GetStoredProcCommand("TA_SP_GetOracleDbDetails", new Hashtable());
    }

    /// <summary>Saves the Oracle (ERP) database settings in place of the stored ones.</summary>
    public void InsertOracleDatabaseDetails(string hostName, string port, string serviceName, string userName, string password)
    {
        Hashtable param = new Hashtable();
        param.Add("@HostName", hostName);
        param.Add("@Port", port);
        param.Add("@ServiceName", serviceName);
        param.Add("@UserName", userName);
        param.Add("@Pwd", password);
        new DataAccess().GetStoredProcCommand(param, "TA_SP_InsertOracleDatabaseDetails");
    }
}
