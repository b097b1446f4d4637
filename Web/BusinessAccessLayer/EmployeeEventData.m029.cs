using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Members of EmployeeEventData that the shared lookups (S05) call; the employee helper (m019)
/// writes the same members with the same procedures.
/// </summary>
public partial class EmployeeEventData
{
    /// <summary>The designations offered at an organisation level.</summary>
    public DataSet select_Designationdetails(int levelID)
    {
        Hashtable param = new Hashtable();
        param.Add("@LevelID", levelID);
        return objDataAccess.GetStoredProcCommand("TA_SP_select_Designationdetails", param);
    }

    /// <summary>Who an employee of the designation may report to.</summary>
    public DataSet SelectReportingPerson(int titleID)
    {
        Hashtable param = new Hashtable();
        param.Add("@TitleID", titleID);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectReportingPerson", param);
    }

    /// <summary>The states of a country.</summary>
    public DataSet SelectStates(int country)
    {
        Hashtable param = new Hashtable();
        param.Add("@Country", country);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectStates", param);
    }

    /// <summary>The cities of a state.</summary>
    public DataSet SelectCities(int state)
    {
        Hashtable param = new Hashtable();
        param.Add("@State", state);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectCities", param);
    }
}
