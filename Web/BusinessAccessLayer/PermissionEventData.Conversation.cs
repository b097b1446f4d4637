using System.Collections;
using System.Data;

/// <summary>The remarks given on a permission as it goes through the approval.</summary>
public partial class PermissionEventData
{
    /// <summary>The remarks given on the permission, oldest first: TimeStamp, Emp_Id, Comments, Status.</summary>
    public DataSet GetPermissionConversation(int permissionId)
    {
        Hashtable param = new Hashtable();
        param.Add("@PermissionId", permissionId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetPermissionConversation", param);
    }

    /// <summary>
    /// The employee's (auto id) permissions of the month of the day given (MM/dd/yyyy), for the
    /// printed application: Permission_Id, Permission_Date, Permission_FromTime, Permission_ToTime,
    /// Permission_Reason, No_Of_Hours, Permission_AppliedDate; then the month's allowance
    /// (Permission_MaxHrs_Month, HoursTaken).
    /// </summary>
    public DataSet selectPermissionDetails(string employeeId, string permissionDate)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        param.Add("@PermissionDate", permissionDate);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectPrevPermissionDetails", param);
    }

    /// <summary>Keeps an earlier permission of the month with the new permission it was printed with.</summary>
    public void InsertPrevPermissionHours(int permissionId, double prevPermissionId, string permissionDate, string fromTime, string noOfHours,
        string toTime, string reason, string appliedDate)
    {
        Hashtable param = new Hashtable();
        param.Add("@PermissionId", permissionId);
        param.Add("@PrevPermissionId", (int)prevPermissionId);
        param.Add("@PermissionDate", permissionDate);
        param.Add("@FromTime", fromTime);
        param.Add("@NoOfHours", noOfHours);
        param.Add("@ToTime", toTime);
        param.Add("@Reason", reason);
        param.Add("@AppliedDate", appliedDate);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertPrevPermissionHours");
    }
}
