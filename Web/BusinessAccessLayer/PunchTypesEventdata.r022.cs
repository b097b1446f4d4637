using System;
using System.Collections;
using System.Data;

public partial class PunchTypesEventdata
{
    /// <summary>The punch types the movements report filters by: PunchType and DataValueField.</summary>
    public DataSet SelectPunchTypeDetailsForMovementsEntry()
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectPunchTypeDetailsForMovementsEntry", new Hashtable());
    }
}
