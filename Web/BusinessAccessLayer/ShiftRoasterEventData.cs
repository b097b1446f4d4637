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
}
