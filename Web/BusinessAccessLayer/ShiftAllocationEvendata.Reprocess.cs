using System;
using System.Collections;
using System.Data;

/// <summary>Data reprocessing (T20) members of ShiftAllocationEvendata.</summary>
public partial class ShiftAllocationEvendata
{
    /// <summary>Logs the reprocessing of the picked employees' period and builds their days again.</summary>
    public void AuditTrailUpdate(DateTime fromDate, DateTime toDate, int loginEmployeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@FromDate", fromDate);
        param.Add("@ToDate", toDate);
        param.Add("@LoginEmployeeId", loginEmployeeId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_DataReprocessAuditTrail");
    }
}
