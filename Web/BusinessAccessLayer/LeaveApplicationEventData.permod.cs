using System.Collections;
using System.Data;

public partial class LeaveApplicationEventData
{
    /// <summary>
    /// The employee (auto id) with the level the requests go to: Employee_Code_id, Employee_FirstName,
    /// Employee_LastName, EmailId, LevelId, levelName, Designation_Id (0 = none).
    /// </summary>
    public DataSet GetEmployeeDetails(int employeeAutoId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeAutoId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetEmployeeDetails", param);
    }

    /// <summary>The employee's (auto id) processed days in the period (MM/dd/yyyy) get the processed flag given.</summary>
    public void UpdateProcessedDataFlag(int employeeId, string fromDate, string toDate, int isProcessed)
    {
        UpdateProcessedDataFlagWithOutEmployeeID(employeeId, fromDate, toDate, isProcessed);
    }
}
