using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

public partial class PunchTypesEventdata
{
    /// <summary>
    /// The in ("I") or out ("O") punch types set up for a terminal: PunchType (as manual entries
    /// name it, "Shift In") and PunchType_Value (the same name, which manual entries store).
    /// </summary>
    public DataSet Select_PunchTypeDetailsByTerminalId(int terminalId, string inOut)
    {
        Hashtable param = new Hashtable();
        param.Add("@TerminalId", terminalId);
        param.Add("@Direction", inOut);
        return objDataAccess.GetStoredProcCommand("TA_SP_Select_PunchTypeDetailsByTerminalId", param);
    }
}
