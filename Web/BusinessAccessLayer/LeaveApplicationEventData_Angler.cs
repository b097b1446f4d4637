using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>Leave availed pop-up (T01): the approved leave of an employee in the active year.</summary>
public partial class LeaveApplicationEventData_Angler
{
    DataAccess objDataAccess = new DataAccess();

    public DataSet LoadEmployeeLeaveAvailed(string employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        return objDataAccess.GetStoredProcCommand("TA_SP_LoadEmployeeLeaveAvailed", param);
    }
}
