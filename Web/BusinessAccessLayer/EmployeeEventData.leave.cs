using System.Collections;
using System.Data;

/// <summary>The employee look-ups of leave applications (T01).</summary>
public partial class EmployeeEventData
{
    public DataSet Select_EmployeeDetailsNewbyId(int employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        return objDataAccess.GetStoredProcCommand("TA_SP_Select_EmployeeDetailsNewbyId", param);
    }

    /// <summary>The leave year holding both dates (MM/dd/yyyy); "Apply Induvial records" when they fall in two years.</summary>
    public DataSet GetYearSettingsId(string fromDate, string toDate)
    {
        Hashtable param = new Hashtable();
        param.Add("@FromDate", fromDate);
        param.Add("@ToDate", toDate);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetYearSettingsId", param);
    }
}
