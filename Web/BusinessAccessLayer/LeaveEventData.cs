using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Leave masters: leave types and their in-use checks.
/// </summary>
public partial class LeaveEventData
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>The ids of a comma-separated list, as strings ("3,7" gives "3" and "7").</summary>
    public string[] commaStringToArray(string commaString)
    {
        return commaString.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
    }

    /// <summary>One leave type (or all for 0) with its category, type and religion names; deleted ones for SuperAdmin only.</summary>
    public DataSet SelectLeaveTypeDetailsById(int leaveTypeId, string userGroupName)
    {
        Hashtable param = new Hashtable();
        param.Add("@LeaveTypeId", leaveTypeId);
        param.Add("@UserGroupName", userGroupName);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectLeaveTypeDetailsById", param);
    }

    /// <summary>Number of leave types with this name.</summary>
    public int CheckLeaveType_Insert(string leaveType)
    {
        Hashtable param = new Hashtable();
        param.Add("@LeaveType", leaveType);
        return objDataAccess.ExecuteScaler("TA_SP_CheckLeaveType_Insert", param);
    }

    /// <summary>Number of other leave types with this name.</summary>
    public int CheckLeaveType_Update(string leaveType, int leaveTypeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@LeaveType", leaveType);
        param.Add("@LeaveTypeId", leaveTypeId);
        return objDataAccess.ExecuteScaler("TA_SP_CheckLeaveType_Update", param);
    }

    /// <summary>"count,names" of the active count-factor leave types other than this one.</summary>
    public string CheckCountFacorLeaveTypes(int leaveTypeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@LeaveTypeId", leaveTypeId);
        DataSet ds = objDataAccess.GetStoredProcCommand("TA_SP_CheckCountFacorLeaveTypes", param);
        return ds.Tables[0].Rows.Count > 0 ? Convert.ToString(ds.Tables[0].Rows[0]["Result"]) : string.Empty;
    }

    /// <summary>Adds a leave type (leaveTypeId 0) or changes one.</summary>
    public void InsertLeaveTypeDetails(string leaveType, string leaveDescription, long employeeId, int employeeCategory,
        int employeeType, string gender, int religion, int countFactor, int isProrataRequired, int isDocProofRequired, int leaveTypeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@LeaveType", leaveType);
        param.Add("@LeaveDescription", leaveDescription);
        param.Add("@EmployeeId", employeeId);
        param.Add("@EmployeeCategory", employeeCategory);
        param.Add("@EmployeeType", employeeType);
        param.Add("@Gender", gender);
        param.Add("@Religion", religion);
        param.Add("@CountFactor", countFactor);
        param.Add("@IsProrataRequired", isProrataRequired);
        param.Add("@IsDocProofRequired", isDocProofRequired);
        param.Add("@LeaveTypeId", leaveTypeId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertLeaveTypeDetails");
    }

    /// <summary>Marks the leave types (comma-separated ids) deleted.</summary>
    public void Delete_LeaveTypes(string leaveTypeIds, int employeeId)
    {
        DeleteLeaveTypes("Delete", leaveTypeIds, employeeId);
    }

    /// <summary>Makes deleted leave types active again.</summary>
    public void RestoreLeaveTypes(string leaveTypeIds, int employeeId)
    {
        DeleteLeaveTypes("Restore", leaveTypeIds, employeeId);
    }

    /// <summary>Removes the leave types.</summary>
    public void PermanentDeleteLeaveTypes(string leaveTypeIds, int employeeId)
    {
        DeleteLeaveTypes("PermanentDelete", leaveTypeIds, employeeId);
    }

    void DeleteLeaveTypes(string mode, string leaveTypeIds, int employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@Mode", mode);
        param.Add("@LeaveTypeIds", leaveTypeIds);
        param.Add("@EmployeeId", employeeId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_DeleteLeaveTypes");
    }

    /// <summary>Number of active leave types that restoring this one would repeat.</summary>
    public int CheckRestoreLeaveType(int leaveTypeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@LeaveTypeId", leaveTypeId);
        return objDataAccess.ExecuteScaler("TA_SP_CheckRestoreLeaveType", param);
    }

    /// <summary>Number of leave policies and applications that use any of the leave types.</summary>
    public int CheckPermanentDeleteLeaveTypes(string leaveTypeIds)
    {
        Hashtable param = new Hashtable();
        param.Add("@LeaveTypeIds", leaveTypeIds);
        return objDataAccess.ExecuteScaler("TA_SP_CheckPermanentDeleteLeaveTypes", param);
    }

    /// <summary>Number of leave policies that give this leave type.</summary>
    public int CheckLeaveType(int leaveTypeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@LeaveTypeId", leaveTypeId);
        return objDataAccess.ExecuteScaler("TA_SP_CheckLeaveType", param);
    }

    /// <summary>Number of leave applications of this leave type.</summary>
    public int CheckLeaveType_LeaveApp(int leaveTypeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@LeaveTypeId", leaveTypeId);
        return objDataAccess.ExecuteScaler("TA_SP_CheckLeaveType_LeaveApp", param);
    }
}
