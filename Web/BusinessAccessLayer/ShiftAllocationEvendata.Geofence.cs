using System;
using System.Collections;
using System.Data;

/// <summary>Geofence allocation (M33): employees allocated to a geofence over a date range.</summary>
public partial class ShiftAllocationEvendata
{
    /// <summary>
    /// The allocations overlapping the dates, by employee name and code (empty for all): AllocationId,
    /// EmpId, Employee_Code_Id, Employee_Name, Fencing_Name, FromDate, ToDate.
    /// </summary>
    public DataSet SelectGeoFencingGrid(string employeeName, DateTime fromDate, DateTime toDate, string employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeName", employeeName);
        param.Add("@FromDate", fromDate);
        param.Add("@ToDate", toDate);
        param.Add("@EmployeeId", employeeId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectGeoFencingGrid", param);
    }

    /// <summary>The geofences: FencingId, Fencing_Name.</summary>
    public DataSet SelectGeoFencing()
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectGeoFencing", new Hashtable());
    }

    /// <summary>
    /// Allocates a geofence to an employee (@EmployeeId auto id, @FencingId, @FromDate, @Todate,
    /// @CreatedBy, ...) and returns the allocation's id; the database refuses an overlap.
    /// </summary>
    public int SelectGeoFencingInsert(Hashtable param)
    {
        return objDataAccess.ExecuteScaler("TA_SP_GeoFencingInsert", param);
    }
}
