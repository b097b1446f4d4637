using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

public partial class EmployeeEventData
{
    /// <summary>
    /// Records the logout time of a user logged out from the list of logged-in users.
    /// </summary>
    public void UpdateLastLogout(string employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertUpdateLastLogout");
    }

    /// <summary>
    /// Saves the folders of the employee, on-duty and leave files and the attendance data.
    /// </summary>
    public void InsertFolderPath(string employeeFolderPath, string ondutyFolderPath, string leaveFolderPath, string attendanceData, int addedBy)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeFolderPath", employeeFolderPath);
        param.Add("@OndutyFolderPath", ondutyFolderPath);
        param.Add("@LeaveFolderPath", leaveFolderPath);
        param.Add("@AttendanceData", attendanceData);
        param.Add("@AddedBy", addedBy);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertFolderPath");
    }

    /// <summary>
    /// The configured folders: EmployeeFolderPath, OndutyFolderPath, LeaveFolderPath, AttendanceData.
    /// </summary>
    public DataSet GetFolderPathDetails()
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_GetFolderPathDetails", new Hashtable());
    }
}
