using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// The overlap check the shift allocation calls (m021 owns the class and writes the same member;
/// the lead keeps one).
/// </summary>
public partial class ShiftPatternEventData
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>ShiftOverLapping 1 when the second shift starts before the first one ends.</summary>
    public DataSet CheckShiftOverLapping(int shiftId1, int shiftId2)
    {
        Hashtable param = new Hashtable();
        param.Add("@ShiftId1", shiftId1);
        param.Add("@ShiftId2", shiftId2);
        return objDataAccess.GetStoredProcCommand("TA_SP_CheckShiftOverLapping", param);
    }
}
