using System.Collections;
using DataAccessLayer;

/// <summary>Members of TerminalEventData that the terminal data type pages call.</summary>
public partial class TerminalEventData
{
    /// <summary>The number of terminals in use (not deleted) that read with this data type.</summary>
    public int GetCountTerminal(int terminalDatatypeId, string deletable)
    {
        Hashtable param = new Hashtable();
        param.Add("@TerminalDatatype_ID", terminalDatatypeId);
        return objDataAccess.ExecuteScaler("TA_SP_GetCountTerminal", param);
    }

    /// <summary>The number of terminals, deleted ones included, that read with this data type.</summary>
    public int GetCountTerminalForPermanentDelete(int terminalDatatypeId, string deletable)
    {
        Hashtable param = new Hashtable();
        param.Add("@TerminalDatatype_ID", terminalDatatypeId);
        return objDataAccess.ExecuteScaler("TA_SP_GetCountTerminalForPermanentDelete", param);
    }
}
