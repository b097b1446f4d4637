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

    /// <summary>The languages of the application: Language_Id, Language_Name.</summary>
    public DataSet GetLanguageDetails()
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_GetLanguageDetails", new Hashtable());
    }

    /// <summary>The application's active language: Language_Id, Resource_File_Name.</summary>
    public DataSet GetActiveLanguageDetails()
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_GetActiveLanguageDetails", new Hashtable());
    }

    /// <summary>Sets the language an employee (auto id) has chosen.</summary>
    public void InsertorUpdateEmployeeLingual(int languageId, int employeeAutoId)
    {
        Hashtable param = new Hashtable();
        param.Add("@LanguageId", languageId);
        param.Add("@EmployeeId", employeeAutoId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertorUpdateEmployeeLingual");
    }
}
