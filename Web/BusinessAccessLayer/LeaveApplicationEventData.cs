using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Leave application data, and the employee look-ups (level, group) that leave and sign-in use.
/// </summary>
public partial class LeaveApplicationEventData
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>The employee's organisation level: column levelID.</summary>
    public DataSet GetEmployeeLevel(int employeeAutoId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeAutoId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetEmployeeLevel", param);
    }

    /// <summary>The user group of an employee: GroupName, hasSpecialRights, ReportsBasedOn, IndividualUsers.</summary>
    public DataSet GetEmployeeGroupName(int employeeAutoId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeAutoId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetEmployeeGroupName", param);
    }

    /// <summary>The mail template of a kind of mail ("License Request", ...): ScriptText.</summary>
    public DataTable GetEmailScripts(string scriptType)
    {
        Hashtable param = new Hashtable();
        param.Add("@ScriptType", scriptType);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetEmailScripts", param).Tables[0];
    }

    /// <summary>The successive-day limit of leave set for an organisation entry; 0 when none.</summary>
    public int GetSuccessiveDaysCount(int levelId)
    {
        Hashtable param = new Hashtable();
        param.Add("@LevelId", levelId);
        return objDataAccess.ExecuteScaler("TA_SP_GetSuccessiveDaysCount", param);
    }

    /// <summary>
    /// Sets the processed flag of the processed days in the period (MM/dd/yyyy): of every employee
    /// when employeeId is 0, else of that employee (auto id).
    /// </summary>
    public void UpdateProcessedDataFlagWithOutEmployeeID(int employeeId, string fromDate, string toDate, int isProcessed)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        param.Add("@FromDate", fromDate);
        param.Add("@ToDate", toDate);
        param.Add("@IsProcessed", isProcessed);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_UpdateProcessedDataFlagWithOutEmployeeID");
    }

    /// <summary>
    /// How many live employees report to the employee (auto id): RecordsCount.
    /// </summary>
    public DataSet GetRecordsCountLeaveReportingTo(int employeeAutoId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeAutoId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetRecordsCountLeaveReportingTo", param);
    }

    /// <summary>
    /// How many live employees have the employee (auto id) as sanction authority: RecordsCount.
    /// </summary>
    public DataSet GetRecordsCountLeaveSanction(int employeeAutoId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeAutoId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetRecordsCountLeaveSanction", param);
    }
}

namespace BusinessAccessLayer
{
    /// <summary>
    /// Some pages name the leave data class under BusinessAccessLayer; it is the same class.
    /// </summary>
    public class LeaveApplicationEventData : global::LeaveApplicationEventData
    {
    }
}
