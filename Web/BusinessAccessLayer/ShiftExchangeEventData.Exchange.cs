using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>Shift exchange (T17): two employees swap their shifts of a day.</summary>
public partial class ShiftExchangeEventData
{
    /// <summary>A shift's short name.</summary>
    public string SelectShiftName(int shiftId)
    {
        Hashtable param = new Hashtable();
        param.Add("@ShiftId", shiftId);
        DataSet ds = objDataAccess.GetStoredProcCommand("TA_SP_SelectShiftNameForExchange", param);
        return ds.Tables[0].Rows.Count > 0 ? Convert.ToString(ds.Tables[0].Rows[0]["Shift_ShortName"]) : string.Empty;
    }

    /// <summary>Gives the employee (auto id) the shift on the day: a temporary allocation of that day.</summary>
    public void UpdateTempShift_ShiftExch(int employeeId, int shiftId, int day, int month, int year, int userId, string createdDate, string monthStart)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        param.Add("@ShiftId", shiftId);
        param.Add("@Day", day);
        param.Add("@Month", month);
        param.Add("@Year", year);
        param.Add("@UserId", userId);
        param.Add("@CreatedDate", createdDate);
        param.Add("@MonthStart", monthStart);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_UpdateTempShift_ShiftExch");
    }

    /// <summary>Records the exchange of the day (MM/dd/yyyy) with the shifts each employee had before it.</summary>
    public void InsertEmployeeShiftExchange(int companyId, string exchangeDate, int employee1, int shiftId1, int employee2, int shiftId2,
        int userId, string createdDate, int yearSettingsId)
    {
        Hashtable param = new Hashtable();
        param.Add("@CompanyId", companyId);
        param.Add("@ExchangeDate", exchangeDate);
        param.Add("@Employee1", employee1);
        param.Add("@ShiftId1", shiftId1);
        param.Add("@Employee2", employee2);
        param.Add("@ShiftId2", shiftId2);
        param.Add("@UserId", userId);
        param.Add("@CreatedDate", createdDate);
        param.Add("@YearSettingsId", yearSettingsId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertEmployeeShiftExchange");
    }

    /// <summary>
    /// The exchanges of the period (mode "A" the year, "S" a search) of the employees the group
    /// sees: CompanyName, ExchangeDate, Employee1, Shift1, Employee2, Shift2.
    /// </summary>
    public DataSet SelectShiftExchangeDetails(int empAutoId, string mode, string fromDate, string toDate, string userGroupName,
        string gradeLevel, string levelRights, int parentLevelId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmpAutoId", empAutoId);
        param.Add("@Mode", mode);
        param.Add("@FromDate", fromDate);
        param.Add("@ToDate", toDate);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@LevelRights", levelRights);
        param.Add("@ParentLevelId", parentLevelId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectShiftExchangeDetails", param);
    }
}
