using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Export of attendance data (members the Oracle export's FTP configuration calls; folded into
/// ExportData.cs at merge).
/// </summary>
public partial class ExportData
{
    /// <summary>The FTP server the export files go to: Address, UserName, Password (encrypted), Port; no row when none.</summary>
    public DataSet SelectFTPConfiguration()
    {
        return new DataAccess().GetStoredProcCommand("TA_SP_SelectFTPConfiguration", new Hashtable());
    }

    /// <summary>Saves the FTP server settings in place of the stored ones.</summary>
    public void InsertUpdateFTPConfiguration(string address, string userName, string password, string port)
    {
        Hashtable param = new Hashtable();
        param.Add("@Address", address);
        param.Add("@UserName", userName);
        param.Add("@Password", password);
        param.Add("@Port", port);
        new DataAccess().GetStoredProcCommand(param, "TA_SP_InsertUpdateFTPConfiguration");
    }
}
