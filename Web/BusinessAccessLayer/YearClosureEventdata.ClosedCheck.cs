using System;
using System.Collections;
using System.Data;

/// <summary>
/// Members of YearClosureEventdata that the employee pages call.
/// </summary>
public partial class YearClosureEventdata
{
    /// <summary>Year closures done for the employee.</summary>
    public int CheckYearClosed(int empID)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmpID", empID);
        return objDataAccess.ExecuteScaler("TA_SP_CheckYearClosed", param);
    }
}
