using System;
using System.Collections;
using System.Data;

public partial class PunchTypesEventdata
{
    /// <summary>The live in ("I") or out ("O") punch types of a terminal: PunchType_Id, PunchType, PunchType_Value.</summary>
    public DataSet Select_PunchTypeDetailsByTerminalId(int terminalId, string type)
    {
        Hashtable param = new Hashtable();
        param.Add("@TerminalId", terminalId);
        param.Add("@Type", type);
        return objDataAccess.GetStoredProcCommand("TA_SP_Select_PunchTypeDetailsByTerminalId", param);
    }
}
