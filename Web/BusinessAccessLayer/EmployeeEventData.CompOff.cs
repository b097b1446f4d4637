using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

public partial class EmployeeEventData
{
    /// <summary>The employee (auto id): Employee_FirstName, Employee_LastName, Employee_Code_Id.</summary>
    public DataSet Select_EmployeeDetailsNewbyId(int employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        return objDataAccess.GetStoredProcCommand("TA_SP_Select_EmployeeDetailsNewbyId", param);
    }
}

public partial class EmployeeEventData
{
    /// <summary>The date of joining of the employee (code): DateOfJoining.</summary>
    public DataSet GetEmployeeDateOfJoining(string employeeCode, string fromDate, string toDate, string mode)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeCode", employeeCode);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetEmployeeDateOfJoining", param);
    }
}

public partial class EmployeeEventData
{
    /// <summary>The employee (auto id) with the id of the profile change it has pending: myprofileID.</summary>
    public DataSet GetEmployeeDetailsbyId(int employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetEmployeeDetailsbyId", param);
    }
}
