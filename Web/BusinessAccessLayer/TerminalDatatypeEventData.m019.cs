using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Members of TerminalDatatypeEventData that the employee pages call (the owner's file folds them in).
/// </summary>
public partial class TerminalDatatypeEventData
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>The raw-data sources ("AllActive").</summary>
    public DataSet Select_TerminalDatatype(string show)
    {
        Hashtable param = new Hashtable();
        param.Add("@Show", show);
        return objDataAccess.GetStoredProcCommand("TA_SP_Select_TerminalDatatype", param);
    }
}
