using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>The shift-allocation page's member (the owner's file folds it in).</summary>
public partial class ShiftEvenData
{
    /// <summary>The work locations (landmarks) a shift allocation may name: LocationId, LocationName.</summary>
    public DataSet SelectLocation()
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectLocation", new Hashtable());
    }
}
