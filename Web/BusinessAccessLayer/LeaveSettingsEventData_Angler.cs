using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Leave settings: the approval and intimation settings of each company and the mail ids of each department.
/// </summary>
public partial class LeaveSettingsEventData_Angler
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>
    /// The leave settings of a company: Approval, FirstLevelIntimation, SecondLevelIntimation, ApprovalCC,
    /// ToMail_DailyReport, CCMail_DailyReport; no row when none are set.
    /// </summary>
    public DataSet GetLeaveSettingsByComId(int companyId)
    {
        Hashtable param = new Hashtable();
        param.Add("@CompanyId", companyId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetLeaveSettingsByComId", param);
    }

    /// <summary>
    /// Saves the leave settings of a company (approval 1: either approver is enough; intimation 1: none).
    /// </summary>
    public void InsertUpdateLeaveSettings(int companyId, int approval, int firstLevelIntimation, int secondLevelIntimation,
        string approvalCC, string toMailDailyReport, string ccMailDailyReport)
    {
        Hashtable param = new Hashtable();
        param.Add("@CompanyId", companyId);
        param.Add("@Approval", approval);
        param.Add("@FirstLevelIntimation", firstLevelIntimation);
        param.Add("@SecondLevelIntimation", secondLevelIntimation);
        param.Add("@ApprovalCC", approvalCC);
        param.Add("@ToMailDailyReport", toMailDailyReport);
        param.Add("@CCMailDailyReport", ccMailDailyReport);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertUpdateLeaveSettings");
    }

    /// <summary>
    /// The departments (levelId 0: all of them) with their mail ids: LevelId, CompanyName, DepartmentName,
    /// ToMailIds, CCMailIds.
    /// </summary>
    public DataSet GetDepartmentMailIds(int levelId)
    {
        Hashtable param = new Hashtable();
        param.Add("@LevelId", levelId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetDepartmentMailIds", param);
    }

    /// <summary>
    /// Sets the To and CC mail ids of a department.
    /// </summary>
    public void UpdateDepartmentToCCMailIds(int levelId, string toMailIds, string ccMailIds)
    {
        Hashtable param = new Hashtable();
        param.Add("@LevelId", levelId);
        param.Add("@ToMailIds", toMailIds);
        param.Add("@CCMailIds", ccMailIds);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_UpdateDepartmentToCCMailIds");
    }
}
