using System;
using System.Collections;
using System.Data;

/// <summary>Geofence allocation (M33) and geo attendance (T29).</summary>
public partial class Geofencing
{
    /// <summary>
    /// The corners (landmarks) of the geofence allocated to the employee (auto id) on the date, in the
    /// geofence's order: FencingId, Fencing_Name, LandmarkId, latitude, longitude.
    /// </summary>
    public DataSet GetEmployeeAllocatedFencingDetails(int employeeId, string date, string mode)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        param.Add("@ShiftDate", date);
        param.Add("@Mode", mode);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetEmployeeAllocatedFencingDetails", param);
    }

    /// <summary>The active year settings id.</summary>
    public string GetCurrentYear()
    {
        return Convert.ToString(objDataAccess.ExecuteScaler("TA_SP_GetCurrentYear", new Hashtable()));
    }

    /// <summary>
    /// Today's geo punches of the employee (code; empty for every employee): ManualTimeEntry_Id,
    /// ManualTimeEntry_Date, Emp_Id, Employee_Code_Id, PunchType, PunchTime, Latitude_value,
    /// Longitude_value, ManualTimeEntry_Status.
    /// </summary>
    public DataSet GetEmployeeLiveAttendance(string fromDate, string employeeCodeId, string shiftDate, string toDate, string absentStatus,
        string userGroupName, string levelRights, string grade, int levelId, string alpha, int searchType, int empAutoId)
    {
        Hashtable param = new Hashtable();
        param.Add("@FromDate", fromDate);
        param.Add("@EmployeeCodeId", employeeCodeId);
        param.Add("@ShiftDate", shiftDate);
        param.Add("@ToDate", toDate);
        param.Add("@AbsentStatus", absentStatus);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@LevelRights", levelRights);
        param.Add("@Grade", grade);
        param.Add("@LevelId", levelId);
        param.Add("@Alpha", alpha);
        param.Add("@SearchType", searchType);
        param.Add("@EmpAutoId", empAutoId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetEmployeeLiveAttendance", param);
    }
}
