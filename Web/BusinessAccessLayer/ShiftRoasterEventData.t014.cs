using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>The roster the shift allocation reads (m021 owns the class; the lead folds this in).</summary>
public partial class ShiftRoasterEventData
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>A roster: NumberOfPatterns and Pattern1 ... Pattern10 (pattern ids).</summary>
    public DataSet SelectShiftRoasterById(int shiftRoasterId)
    {
        Hashtable param = new Hashtable();
        param.Add("@ShiftRoasterId", shiftRoasterId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectShiftRoasterById", param);
    }
}
