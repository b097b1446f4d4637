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
