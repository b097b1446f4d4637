using System.Collections;
using System.Data;

/// <summary>The look-ups of permissions that leave applications (T01, T03) make.</summary>
public partial class PermissionEventData
{
    /// <summary>The mail id of the employee's reporting manager (auto id): EmailId.</summary>
    public DataSet SelectMailIdOfReportingTo(int employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        return new DataAccessLayer.DataAccess().GetStoredProcCommand("TA_SP_SelectMailIdOfReportingTo", param);
    }

    /// <summary>The mail id of the employee's leave sanction authority (auto id): EmailId.</summary>
    public DataSet SelectMailIdOfSanctionAuthority(int employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        return new DataAccessLayer.DataAccess().GetStoredProcCommand("TA_SP_SelectMailIdOfSanctionAuthority", param);
    }

    /// <summary>The permission terms of the employee's leave policy: PermissionBeforeLeave, PermissionAfterLeave.</summary>
    public DataSet GetMaxNoOfHours_ByLeavePolicy(int employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        return new DataAccessLayer.DataAccess().GetStoredProcCommand("TA_SP_GetMaxNoOfHours_ByLeavePolicy", param);
    }

    public DataSet GetShiftID(string employeeCodeId, int year, int month, int day)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeCodeId", employeeCodeId);
        param.Add("@Year", year);
        param.Add("@Month", month);
        param.Add("@Day", day);
        return new DataAccessLayer.DataAccess().GetStoredProcCommand("TA_SP_GetShiftID", param);
    }

    public DataSet GetShiftTime(int shiftId)
    {
        Hashtable param = new Hashtable();
        param.Add("@ShiftId", shiftId);
        return new DataAccessLayer.DataAccess().GetStoredProcCommand("TA_SP_GetShiftTime", param);
    }
}
