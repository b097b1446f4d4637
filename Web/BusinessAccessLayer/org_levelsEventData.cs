using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Organisation levels. GetOrgParentLevels_FromID keeps the level id in the instance and
/// GetOrgParentLevels reads the parent chain for it, so their order matters.
/// </summary>
public partial class org_levelsEventData
{
    DataAccess objDataAccess = new DataAccess();
    int levelId;

    public void GetOrgParentLevels_FromID(int levelId)
    {
        this.levelId = levelId;
    }

    /// <summary>The parent chain of the kept level, top level first: LevelID, LevelName.</summary>
    public DataSet GetOrgParentLevels()
    {
        Hashtable param = new Hashtable();
        param.Add("@LevelId", levelId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetOrgParentLevels", param);
    }

    /// <summary>
    /// The organisation entry a level filter starts from (column MaxLevel): the chosen
    /// parentLevelId when the group sees it, else the deepest entry its level rights leave no
    /// choice about; NULL when none.
    /// </summary>
    public DataSet SelectMaxUserLevel(string levelRights, string userGroupName, int parentLevelId)
    {
        Hashtable param = new Hashtable();
        param.Add("@LevelRights", levelRights);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@ParentLevelId", parentLevelId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectMaxUserLevel", param);
    }

    /// <summary>
    /// Today's punches of an employee (code) for one punch type: InTime and OutTime ("Shift In"
    /// with its "Shift Out"), BreakIN, BreakOut; "NO" where the punch is not yet made.
    /// </summary>
    public DataSet GetManualTimeLoadToday(string employeeId, string punchType)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        param.Add("@PunchType", punchType);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetManualTimeLoadToday", param);
    }

    /// <summary>The server's time zone: TimezoneId, TimeZoneName, TimeZoneValue, HoursToBeAdded, MinToBeAdded.</summary>
    public DataSet GetUTCTimeZoneServerUTC(string employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetUTCTimeZoneServerUTC", param);
    }

    /// <summary>The time zone of the employee's (code) organisation level, same columns; no row when it has none.</summary>
    public DataSet GetUTCTimeZoneEmployeeCheck(string employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetUTCTimeZoneEmployeeCheck", param);
    }
}
