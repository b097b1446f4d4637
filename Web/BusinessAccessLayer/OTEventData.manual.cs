using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>Overtime and comp-off credits earned from processed attendance.</summary>
public partial class OTEventData
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>1 when the company's shift settings let employees request comp-off, otherwise 0.</summary>
    public int GetShiftSettingsByComIdForCompOff(int companyId)
    {
        Hashtable param = new Hashtable();
        param.Add("@CompanyId", companyId);
        return objDataAccess.ExecuteScaler("TA_SP_GetShiftSettingsByComIdForCompOff", param);
    }

    /// <summary>
    /// Records (mode "I") or changes (any other mode, compOffId given) the comp-off credit of the
    /// processed day: "1" saved, "0" a credit of that day already stands.
    /// </summary>
    public DataSet InsertCompoff(int processRecId, int employeeId, string applicationDate, string compensationDate, string workedHours,
        int extraMins, string overTimeStatus, int companyId, string dayWorked, string inTime, string outTime, string reason, int compOffId, string mode)
    {
        Hashtable param = new Hashtable();
        param.Add("@ProcessRecId", processRecId);
        param.Add("@EmployeeId", employeeId);
        param.Add("@ApplicationDate", applicationDate);
        param.Add("@CompensationDate", compensationDate);
        param.Add("@WorkedHours", workedHours);
        param.Add("@ExtraMins", extraMins);
        param.Add("@OverTimeStatus", overTimeStatus);
        param.Add("@CompanyId", companyId);
        param.Add("@DayWorked", dayWorked);
        param.Add("@InTime", inTime);
        param.Add("@OutTime", outTime);
        param.Add("@Reason", reason);
        param.Add("@CompOffId", compOffId);
        param.Add("@Mode", mode);
        return objDataAccess.GetStoredProcCommand("TA_SP_InsertCompoff", param);
    }
}
