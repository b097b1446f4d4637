using System;
using System.Collections;
using System.Data;

public partial class LeaveApplicationEventData
{
    /// <summary>How many approved leave applications of the type cover the dates (MM/dd/yyyy) for the employee.</summary>
    public int CheckLeaveApplication(int employeeId, string fromDate, string toDate, int leaveTypeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        param.Add("@FromDate", fromDate);
        param.Add("@ToDate", toDate);
        param.Add("@LeaveTypeId", leaveTypeId);
        return objDataAccess.ExecuteScaler("TA_SP_CheckLeaveApplication", param);
    }

    /// <summary>
    /// How many live half-day leave applications of the employee fall on the dates: a leave starting
    /// in the session given as from (second half) or ending in the session given as to (first half).
    /// </summary>
    public int CheckHalfDayLeave(int employeeId, string fromDate, string toDate, string sessionFrom, string sessionTo)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        param.Add("@FromDate", fromDate);
        param.Add("@ToDate", toDate);
        param.Add("@SessionFrom", sessionFrom);
        param.Add("@SessionTo", sessionTo);
        return objDataAccess.ExecuteScaler("TA_SP_CheckHalfDayLeave", param);
    }

    /// <summary>An employee by auto id: Employee_Code_Id, Employee_FirstName, Employee_LastName, EmailId.</summary>
    public DataSet GetEmployeeDetails(int employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetEmployeeDetails", param);
    }
}
