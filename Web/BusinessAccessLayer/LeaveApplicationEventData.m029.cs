using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Members of LeaveApplicationEventData that the employee-name lookup (S05) calls.
/// </summary>
public partial class LeaveApplicationEventData
{
    /// <summary>The successive-day limit of leave set for an organisation entry; 0 when none.</summary>
    public int GetSuccessiveDaysCount(int levelId)
    {
        Hashtable param = new Hashtable();
        param.Add("@LevelId", levelId);
        return objDataAccess.ExecuteScaler("TA_SP_GetSuccessiveDaysCount", param);
    }
}
