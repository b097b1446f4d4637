using System;
using System.Collections;
using System.Data;

/// <summary>Members of EmployeeEventData that the report filter pages call.</summary>
public partial class EmployeeEventData
{
    /// <summary>Procedure TA_SP_SelectReportingPerson_Angler: employees who are someone's reporting person.</summary>
    public DataSet SelectReportingPerson_Angler()
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectReportingPerson_Angler", new Hashtable());
    }

    /// <summary>Procedure TA_SP_SelectSanctioningPerson_Angler: employees who sanction someone's leave.</summary>
    public DataSet SelectSanctioningPerson_Angler()
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectSanctioningPerson_Angler", new Hashtable());
    }

    /// <summary>Procedure TA_SP_SelectLocation: the locations for the filter.</summary>
    public DataSet select_Location()
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectLocation", new Hashtable());
    }
}
