using System;
using System.Collections;
using System.Data;

public partial class EntranceEventData
{
    /// <summary>The live entrances for a manual entry: Entrance_Id, Entrance_Name.</summary>
    public DataSet SelectEntranceDetailsForManualTimeEntry()
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectEntranceDetailsForManualTimeEntry", new Hashtable());
    }
}
