using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// The employee look-ups of the report filter: designations, categories and types.
/// </summary>
public partial class EmployeeEventData
{
    /// <summary>All designations: TitleId, TitleName.</summary>
    public DataSet select_CommonDesignation()
    {
        Hashtable param = new Hashtable();
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectCommonDesignation", param);
    }

    /// <summary>Employee types whose name contains typeName (all for ""): TypeId, TypeName.</summary>
    public DataSet SelectTypeDetailsEmployee(string typeName)
    {
        Hashtable param = new Hashtable();
        param.Add("@TypeName", typeName);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectTypeDetailsEmployee", param);
    }

    /// <summary>Employee categories whose name contains categoryName (all for ""): CategoryId, CategoryName.</summary>
    public DataSet SelectCategoryDetailsEmployee(string categoryName)
    {
        Hashtable param = new Hashtable();
        param.Add("@CategoryName", categoryName);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectCategoryDetailsEmployee", param);
    }
}
