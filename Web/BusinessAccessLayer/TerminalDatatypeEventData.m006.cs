using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Terminal data sources, as the punch-type list reads them (the terminal data-type master's class).
/// </summary>
public partial class TerminalDatatypeEventData
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>The terminal data sources: FileType, BrandId, ConnectionString, IsDeleted; deleted ones for SuperAdmin only.</summary>
    public DataSet Select_TerminalDatatype(string userGroupName)
    {
        Hashtable param = new Hashtable();
        param.Add("@UserGroupName", userGroupName);
        return objDataAccess.GetStoredProcCommand("TA_SP_Select_TerminalDatatype", param);
    }
}
