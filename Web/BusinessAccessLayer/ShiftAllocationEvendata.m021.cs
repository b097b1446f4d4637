using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Shift allocation: the shifts of a shift pattern, which the roster overlap check (and the loan
/// pages, which create one) use.
/// </summary>
public partial class ShiftAllocationEvendata
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>The shifts of the pattern's working days, day by day: id.</summary>
    public DataSet SelectShiftPattern_ShiftAllocDetails(int shiftPatternId)
    {
        Hashtable param = new Hashtable();
        param.Add("@ShiftPatternId", shiftPatternId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectShiftPattern_ShiftAllocDetails", param);
    }
}
