using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

public partial class EntranceEventData
{
    /// <summary>The live entrances with both in and out terminals, for manual entries: Entrance_Id, Entrance_Name.</summary>
    public DataSet SelectEntranceDetailsForManualTimeEntry()
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectEntranceDetailsForManualTimeEntry", new Hashtable());
    }
}
