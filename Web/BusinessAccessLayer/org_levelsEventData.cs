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

    /// <summary>The level definitions of the tree: levelid, levelName, parentlevelid.</summary>
    public DataSet selectLevels()
    {
        Hashtable param = new Hashtable();
        return objDataAccess.GetStoredProcCommand("TA_SP_selectLevels", param);
    }

    /// <summary>A level definition: levelName, ParentId (the definition above, 0 at the top) and its contact details.</summary>
    public DataSet selectLevelDetails(int orgLevelId, string userGroupName, string levelRights, int parentLevelId)
    {
        Hashtable param = new Hashtable();
        param.Add("@OrgLevelId", orgLevelId);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@LevelRights", levelRights);
        param.Add("@ParentLevelId", parentLevelId);
        return objDataAccess.GetStoredProcCommand("TA_SP_selectLevelDetails", param);
    }

    /// <summary>The organisation entries of a level definition under the chosen parent (0 for all) that the group sees: id, levelid, LevelName, Description, IsDeleted.</summary>
    public DataSet selectOrgUnits(int orgLevelId, int parentLevelId, string userGroupName, string levelRights)
    {
        Hashtable param = new Hashtable();
        param.Add("@OrgLevelId", orgLevelId);
        param.Add("@ParentLevelId", parentLevelId);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@LevelRights", levelRights);
        return objDataAccess.GetStoredProcCommand("TA_SP_selectOrgUnits", param);
    }

    /// <summary>The name of a level definition: levelName.</summary>
    public DataSet selectLevelName(int orgLevelId, string userGroupName, string levelRights)
    {
        Hashtable param = new Hashtable();
        param.Add("@OrgLevelId", orgLevelId);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@LevelRights", levelRights);
        return objDataAccess.GetStoredProcCommand("TA_SP_selectLevelName", param);
    }

    /// <summary>The level definition one step up: levelName.</summary>
    public DataSet selectParentLevel(int orgLevelId)
    {
        Hashtable param = new Hashtable();
        param.Add("@OrgLevelId", orgLevelId);
        return objDataAccess.GetStoredProcCommand("TA_SP_selectParentLevel", param);
    }

    /// <summary>One organisation entry: levelId (its definition), parentId, name, description, address, logo, TimezoneId.</summary>
    public DataSet selectOrgDetails(int levelId)
    {
        Hashtable param = new Hashtable();
        param.Add("@LevelId", levelId);
        return objDataAccess.GetStoredProcCommand("TA_SP_selectOrgDetails", param);
    }

    /// <summary>The time zones: TimeZoneID, CountryName.</summary>
    public DataSet GetUTCTimeZone()
    {
        Hashtable param = new Hashtable();
        return objDataAccess.GetStoredProcCommand("TA_SP_GetUTCTimeZone", param);
    }

    /// <summary>Result 1 when the chosen parent entry belongs to the level definition above (or the definition is the top one and no parent is chosen).</summary>
    public DataSet SelectMinLevel(int orgLevelId, int parentLevelId)
    {
        Hashtable param = new Hashtable();
        param.Add("@OrgLevelId", orgLevelId);
        param.Add("@ParentLevelId", parentLevelId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectMinLevel", param);
    }

    /// <summary>How many live entries of the definition under the parent have the name.</summary>
    public int CheckLevelName(int parentLevelId, int orgLevelId, string levelName)
    {
        Hashtable param = new Hashtable();
        param.Add("@ParentLevelId", parentLevelId);
        param.Add("@OrgLevelId", orgLevelId);
        param.Add("@LevelId", 0);
        param.Add("@LevelName", levelName);
        return objDataAccess.ExecuteScaler("TA_SP_CheckLevelName", param);
    }

    /// <summary>How many other live entries of the definition under the parent have the name.</summary>
    public int CheckLevelNameUpdate(int parentLevelId, int orgLevelId, int levelId, string levelName)
    {
        Hashtable param = new Hashtable();
        param.Add("@ParentLevelId", parentLevelId);
        param.Add("@OrgLevelId", orgLevelId);
        param.Add("@LevelId", levelId);
        param.Add("@LevelName", levelName);
        return objDataAccess.ExecuteScaler("TA_SP_CheckLevelName", param);
    }

    /// <summary>Adds (mode "I") or modifies (mode "U", levelId) an organisation entry.</summary>
    public void InsertChildLevel(string mode, int orgLevelId, string levelName, int parentLevelId, string description, string city, string state, string country, string zip, string phone1, string phone2, string fax1, string fax2, string email, string webAddress, int levelId, byte[] logo, string createdBy, int timezoneId)
    {
        Hashtable param = new Hashtable();
        param.Add("@Mode", mode);
        param.Add("@OrgLevelId", orgLevelId);
        param.Add("@LevelName", levelName);
        param.Add("@ParentLevelId", parentLevelId);
        param.Add("@Description", description);
        param.Add("@City", city);
        param.Add("@State", state);
        param.Add("@Country", country);
        param.Add("@Zip", zip);
        param.Add("@Phone1", phone1);
        param.Add("@Phone2", phone2);
        param.Add("@Fax1", fax1);
        param.Add("@Fax2", fax2);
        param.Add("@Email", email);
        param.Add("@WebAddress", webAddress);
        param.Add("@LevelId", levelId);
        param.Add("@Logo", logo);
        param.Add("@CreatedBy", createdBy);
        param.Add("@TimezoneId", timezoneId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertChildLevel");
    }

    /// <summary>checkFlag: what still uses an entry (live entries under it, employees placed in it).</summary>
    public DataSet CheckForDel(int levelId, string type, string filter)
    {
        Hashtable param = new Hashtable();
        param.Add("@LevelId", levelId);
        param.Add("@Type", type);
        param.Add("@Filter", filter);
        return objDataAccess.GetStoredProcCommand("TA_SP_CheckForDel", param);
    }

    /// <summary>Deletes an organisation entry ("PermanentDelete" removes it).</summary>
    public void DelLevel(int levelId, string mode, string action)
    {
        Hashtable param = new Hashtable();
        param.Add("@LevelId", levelId);
        param.Add("@Mode", mode);
        param.Add("@Action", action);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_DelLevel");
    }

    /// <summary>The level definition of an organisation entry (0 for none).</summary>
    public int GetLevelId(int levelId)
    {
        Hashtable param = new Hashtable();
        param.Add("@LevelId", levelId);
        return objDataAccess.ExecuteScaler("TA_SP_GetLevelId", param);
    }

    /// <summary>The level definition one step above the given definition (0 at the top).</summary>
    public int getPrevLevelCount(int orgLevelId)
    {
        Hashtable param = new Hashtable();
        param.Add("@OrgLevelId", orgLevelId);
        return objDataAccess.ExecuteScaler("TA_SP_getPrevLevelCount", param);
    }

    /// <summary>Renames a level definition and keeps its contact details.</summary>
    public void ModifyLevel(int orgLevelId, string levelName, string description, string city, string state, string country, string zip, string phone1, string phone2, string fax1, string fax2, string email, string webAddress)
    {
        Hashtable param = new Hashtable();
        param.Add("@OrgLevelId", orgLevelId);
        param.Add("@LevelName", levelName);
        param.Add("@Description", description);
        param.Add("@City", city);
        param.Add("@State", state);
        param.Add("@Country", country);
        param.Add("@Zip", zip);
        param.Add("@Phone1", phone1);
        param.Add("@Phone2", phone2);
        param.Add("@Fax1", fax1);
        param.Add("@Fax2", fax2);
        param.Add("@Email", email);
        param.Add("@WebAddress", webAddress);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_ModifyLevel");
    }
}
