using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>Report data: the organisation tree the level-rights page shows.</summary>
public partial class GetReports
{
    /// <summary>Every live organisation entry: id, Name, parentid (0 at the top).</summary>
    public DataSet SelectLevelDetails()
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectLevelDetails", new Hashtable());
    }
}
