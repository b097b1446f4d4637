using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>The organisation tree of the additional weekly-off page (the owner's file folds it in).</summary>
public partial class GetReports
{
    /// <summary>Every live organisation entry: id, Name, parentid (0 at the top).</summary>
    public DataSet SelectLevelDetails()
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectLevelDetails", new Hashtable());
    }
}
