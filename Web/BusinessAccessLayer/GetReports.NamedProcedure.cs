using System.Collections;
using System.Data;

public partial class GetReports
{
    /// <summary>Runs the named procedure with the caller's parameters (the dashboard's recent punches).</summary>
    public DataSet GetDatSet(string procedureName, Hashtable param)
    {
        return objDataAccess.GetStoredProcCommand(procedureName, param);
    }
}
