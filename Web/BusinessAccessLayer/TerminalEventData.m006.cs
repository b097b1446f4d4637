using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// The terminals an entrance may take (a member of the terminal master's class).
/// </summary>
public partial class TerminalEventData
{
    /// <summary>
    /// The terminals an entrance may take: of no active entrance (mode "I"), or of none but this
    /// entrance ("U"): Terminal_Id, Terminal_ReaderID.
    /// </summary>
    public DataSet SelectTerminalDetailsForEntrance(string mode, int entranceId)
    {
        Hashtable param = new Hashtable();
        param.Add("@Mode", mode);
        param.Add("@EntranceId", entranceId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectTerminalDetailsForEntrance", param);
    }
}
