using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Terminal look-ups of the entrance and punch-type masters (the terminal master's class).
/// </summary>
public partial class TerminalEventData
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>Active terminals whose reader id contains the text: Terminal_Id, Terminal_ReaderID.</summary>
    public DataSet SelectTerminalDetails(string terminalReaderId)
    {
        Hashtable param = new Hashtable();
        param.Add("@TerminalReaderId", terminalReaderId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectTerminalDetails", param);
    }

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
