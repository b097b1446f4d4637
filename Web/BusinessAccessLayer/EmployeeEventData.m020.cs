using System.Collections;
using System.Data;

/// <summary>
/// Members of EmployeeEventData (owned by the employee master) that the city pages of m020 call.
/// </summary>
public partial class EmployeeEventData
{
    /// <summary>The live states of a country: ID, Title.</summary>
    public DataSet SelectStates(int country)
    {
        Hashtable param = new Hashtable();
        param.Add("@Country", country);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectStates", param);
    }
}
