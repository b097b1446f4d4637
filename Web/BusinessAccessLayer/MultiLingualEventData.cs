using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// The languages of the application and the language each employee has chosen.
/// </summary>
public partial class MultiLingualEventData
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>The language an employee has chosen: Language_Id, Resource_File_Name; no row when none.</summary>
    public DataSet GetEmployeeLingual(int employeeAutoId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeAutoId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetEmployeeLingual", param);
    }
}
