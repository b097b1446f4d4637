using System;
using System.Collections;
using System.Data;

public partial class EmployeeEventData
{
    /// <summary>Procedure TA_SP_select_DevicesIds: the terminals' reader ids (DeviceId) for the raw data filter.</summary>
    public DataSet select_DevicesIds()
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_select_DevicesIds", new Hashtable());
    }
}
