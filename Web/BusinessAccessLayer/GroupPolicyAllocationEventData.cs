using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Group leave-policy allocation (T26): the employees a user stages in the selection pop-up
/// before assigning them a leave policy, and whether an employee already holds one.
/// </summary>
public partial class GroupPolicyAllocationEventData
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>Clears the employees the user (auto id) staged.</summary>
    public void DeleteEmpNameGroupPolicy(int loginEmployeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@LoginEmployeeId", loginEmployeeId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_DeleteEmpNameGroupPolicy");
    }

    /// <summary>The employees the user staged: EmpID, EmployeeId, EmployeeName, DateOfJoining, LevelId, LoginEmployeeId.</summary>
    public DataSet SelectEmployeeDetails(int loginEmployeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@LoginEmployeeId", loginEmployeeId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectEmpNameGroupPolicy", param);
    }

    /// <summary>Stages an employee for the user (join date yyyy/MM/dd); an employee staged already stays once.</summary>
    public void InsertEmpDetails(int employeeId, string employeeCodeId, string employeeName, int loginEmployeeId, string dateOfJoining, int levelId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        param.Add("@EmployeeCodeId", employeeCodeId);
        param.Add("@EmployeeName", employeeName);
        param.Add("@LoginEmployeeId", loginEmployeeId);
        param.Add("@DateOfJoining", dateOfJoining);
        param.Add("@LevelId", levelId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertEmpNameGroupPolicy");
    }

    /// <summary>Takes one staged employee off the user's list.</summary>
    public void DeleteEmpDetails(int employeeId, int loginEmployeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        param.Add("@LoginEmployeeId", loginEmployeeId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_DeleteEmpDetailsGroupPolicy");
    }

    /// <summary>"Exists" when the employee (auto id) already holds a leave policy, else empty.</summary>
    public string dsSelectPolicyAllocatedEmployeeDetails(int employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        DataSet ds = objDataAccess.GetStoredProcCommand("TA_SP_SelectPolicyAllocatedEmployeeDetails", param);
        return ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 ? System.Convert.ToString(ds.Tables[0].Rows[0][0]) : string.Empty;
    }
}
