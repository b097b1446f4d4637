/*
 * Two shift-allocation calls: a lookup of one employee's company and shift settings, and a bulk
 * shift import sent as one XML string.
 */
using System.Collections;
using System.Data;

public partial class ShiftAllocationEvendata
{
    /// <summary>The company of an employee (auto id) with its shift settings.</summary>
    public DataSet GetCompanyDetailsUsingEmpCodeForShiftSettings(string employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetCompanyDetailsUsingEmpCodeForShiftSettings", param);
    }

    public DataSet EmployeeShiftAllcationImport_Quavilor(string importedXml)
    {
        Hashtable param = new Hashtable();
        // The whole import travels as one XML string in a single call, so all of its rows go in
        // one round trip.
        param.Add("@ImportedXml", importedXml);
        return objDataAccess.GetStoredProcCommand("TA_SP_EmployeeShiftAllcationImport_Quavilor", param);
    }
}
