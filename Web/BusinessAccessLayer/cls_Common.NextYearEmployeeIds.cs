using System.Collections;
using System.Data;

public partial class cls_Common
{
    /// <summary>The year setting that follows the active one: YearSettings_Id, FromDate, ToDate; no row when none.</summary>
    public DataSet GetNextYearsetting()
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_GetNextYearsetting", new Hashtable());
    }
}

public partial class cls_Common
{
    /// <summary>The live employees of the codes given (comma-separated): Employee_Id, Employee_code_Id.</summary>
    public DataSet getEmployeeAutoId(string employeeCodes)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeCode", employeeCodes);
        return objDataAccess.GetStoredProcCommand("TA_SP_getEmployeeAutoId", param);
    }
}
