using System.Collections;
using System.Data;

public partial class EmployeeEventData
{
    /// <summary>The employee (auto id): Employee_FirstName, Employee_LastName, Employee_Code_Id, EmailId.</summary>
    public DataSet Select_EmployeeDetailsNewbyId(int employeeAutoId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeAutoId);
        return objDataAccess.GetStoredProcCommand("TA_SP_Select_EmployeeDetailsNewbyId", param);
    }
}

public partial class EmployeeEventData
{
    /// <summary>The live employee (code) with his DateOfJoining (MM/dd/yyyy, empty when not known).</summary>
    public DataSet GetEmployeeDateOfJoining(string employeeCodeId, string fromDate, string toDate, string mode)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeCode", employeeCodeId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetEmployeeDateOfJoining", param);
    }
}
