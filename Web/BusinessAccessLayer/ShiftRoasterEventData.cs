using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Shift rosters (M11): up to ten shift patterns run one after the other.
/// </summary>
public partial class ShiftRoasterEventData
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>The live rosters the group sees: ShiftRoaster_Id, Roaster_Name, Level_Id, Pattern1 ... Pattern10.</summary>
    public DataSet SelectShiftRoaster(string userGroupName, string levelRights, int parentLevelId)
    {
        Hashtable param = new Hashtable();
        param.Add("@UserGroupName", userGroupName);
        param.Add("@LevelRights", levelRights);
        param.Add("@ParentLevelId", parentLevelId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectShiftRoaster", param);
    }

    /// <summary>
    /// A roster (shiftRoasterId 0: every roster, deleted ones included): ShiftRoaster_Id,
    /// ShiftRoaster_Name, NumberOfPatterns, Pattern1 ... Pattern10, Level_Id, Name, IsDeleted.
    /// </summary>
    public DataSet GetShiftRoasterDetailsById(int shiftRoasterId)
    {
        Hashtable param = new Hashtable();
        param.Add("@ShiftRoasterId", shiftRoasterId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetShiftRoasterDetailsById", param);
    }

    /// <summary>The live patterns of a company: ShiftPattern_Id, Pattern_Name.</summary>
    public DataSet SelectShiftPatternForShiftRoster(int companyId)
    {
        Hashtable param = new Hashtable();
        param.Add("@CompanyId", companyId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectShiftPatternForShiftRoster", param);
    }

    /// <summary>The live patterns the group sees: ShiftPattern_Id, Pattern_Name.</summary>
    public DataSet SelectShiftPattern(string userGroupName, string levelRights, int parentLevelId)
    {
        Hashtable param = new Hashtable();
        param.Add("@UserGroupName", userGroupName);
        param.Add("@LevelRights", levelRights);
        param.Add("@ParentLevelId", parentLevelId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectShiftPattern", param);
    }

    /// <summary>How many other live rosters of the company carry the name.</summary>
    public int CheckShiftRoasterNameUpdate(int companyId, string shiftRoasterName, int shiftRoasterId)
    {
        Hashtable param = new Hashtable();
        param.Add("@CompanyId", companyId);
        param.Add("@ShiftRoasterName", shiftRoasterName);
        param.Add("@ShiftRoasterId", shiftRoasterId);
        return objDataAccess.ExecuteScaler("TA_SP_CheckShiftRoasterNameUpdate", param);
    }

    /// <summary>Adds (shiftRoasterId 0) or changes a roster with its patterns in order.</summary>
    public void UpdateShiftRoaster(int companyId, int shiftRoasterId, string shiftRoasterName, int numberOfPatterns, int pattern1, int pattern2, int pattern3, int pattern4, int pattern5, int pattern6, int pattern7, int pattern8, int pattern9, int pattern10, string addedBy)
    {
        Hashtable param = new Hashtable();
        param.Add("@CompanyId", companyId);
        param.Add("@ShiftRoasterId", shiftRoasterId);
        param.Add("@ShiftRoasterName", shiftRoasterName);
        param.Add("@NumberOfPatterns", numberOfPatterns);
        param.Add("@Pattern1", pattern1);
        param.Add("@Pattern2", pattern2);
        param.Add("@Pattern3", pattern3);
        param.Add("@Pattern4", pattern4);
        param.Add("@Pattern5", pattern5);
        param.Add("@Pattern6", pattern6);
        param.Add("@Pattern7", pattern7);
        param.Add("@Pattern8", pattern8);
        param.Add("@Pattern9", pattern9);
        param.Add("@Pattern10", pattern10);
        param.Add("@AddedBy", addedBy);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_UpdateShiftRoaster");
    }

    /// <summary>Deletes the rosters of the comma-separated ids, for good when permanent.</summary>
    public void DeleteShiftRoaster(string shiftRoasterIds, bool permanent)
    {
        Hashtable param = new Hashtable();
        param.Add("@ShiftRoasterIds", shiftRoasterIds);
        param.Add("@Permanent", permanent);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_DeleteShiftRoaster");
    }

    /// <summary>Restores the deleted rosters of the ids: one row, "Exists" (a live roster has the name) or "Restored".</summary>
    public DataSet RestoreShiftRoaster(string shiftRoasterIds)
    {
        Hashtable param = new Hashtable();
        param.Add("@ShiftRoasterIds", shiftRoasterIds);
        return objDataAccess.GetStoredProcCommand("TA_SP_RestoreShiftRoaster", param);
    }

    /// <summary>A roster: NumberOfPatterns and Pattern1 ... Pattern10 (pattern ids).</summary>
    public DataSet SelectShiftRoasterById(int shiftRoasterId)
    {
        Hashtable param = new Hashtable();
        param.Add("@ShiftRoasterId", shiftRoasterId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectShiftRoasterById", param);
    }
}
