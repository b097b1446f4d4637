using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Punch types: which kinds of punch are set up, for the web clock-in page.
/// </summary>
public partial class PunchTypesEventdata
{
    /// <summary>
    /// How many live punch types there are of each kind: ShiftIn, ShiftOut, LunchOut, LunchIn,
    /// BreakOut, BreakIn (0 when none).
    /// </summary>
    public DataSet CheckingPunchTypes_Available()
    {
        Hashtable param = new Hashtable();
        return objDataAccess.GetStoredProcCommand("TA_SP_CheckingPunchTypes_Available", param);
    }
}
