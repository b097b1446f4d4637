using System.Collections;
using System.Data;

public partial class PunchTypesEventdata
{
    /// <summary>The live punch types of a terminal, in ("I") or out ("O") ones: PunchType_Id, PunchType.</summary>
    public DataSet Select_PunchTypeDetailsByTerminalId(int terminalId, string inOut)
    {
        Hashtable param = new Hashtable();
        param.Add("@TerminalId", terminalId);
        param.Add("@Direction", inOut);
        return objDataAccess.GetStoredProcCommand("TA_SP_Select_PunchTypeDetailsByTerminalId", param);
    }
}
