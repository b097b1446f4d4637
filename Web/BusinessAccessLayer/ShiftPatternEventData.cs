using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using DataAccessLayer;

/// <summary>
/// Shift patterns (M10): a pattern names the shift of each day of a cycle of 1 to 31 days
/// (Day1_Shift ... Day31_Shift, -1 = off) for a company.
/// </summary>
public partial class ShiftPatternEventData
{
    DataAccess objDataAccess = new DataAccess();
    SqlConnection connection;

    /// <summary>
    /// A pattern (patternId 0: all of them, deleted ones included) with its company (Level_Id,
    /// Name), ShiftPattern_Id, Pattern_Name, Shift_days, IsDeleted and Day1_Shift ... Day31_Shift.
    /// </summary>
    public DataSet SelectPatternDetails(int patternId)
    {
        Hashtable param = new Hashtable();
        param.Add("@PatternId", patternId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectPatternDetails", param);
    }

    /// <summary>The patterns the live shift rosters use: Pattern1 ... Pattern10.</summary>
    public DataSet SelectPatternById()
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectRosterPatterns", new Hashtable());
    }

    /// <summary>The live shifts of a company for the day pickers: Shift_Id, Shift_ShortName.</summary>
    public DataSet SelectShiftForShiftPattern(int companyId)
    {
        Hashtable param = new Hashtable();
        param.Add("@CompanyId", companyId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectShiftForShiftPattern", param);
    }

    /// <summary>The live shifts the group sees (companyId 0 = of every company): Shift_Id, Shift_Name, Shift_ShortName.</summary>
    public DataSet SelectShift(string userGroupName, string levelRights, int companyId)
    {
        Hashtable param = new Hashtable();
        param.Add("@UserGroupName", userGroupName);
        param.Add("@LevelRights", levelRights);
        param.Add("@CompanyId", companyId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectShiftForPatterns", param);
    }

    /// <summary>A shift (shiftId 0: every shift): Shift_Id, Shift_Name, Shift_ShortName.</summary>
    public DataSet ShiftName(int shiftId)
    {
        Hashtable param = new Hashtable();
        param.Add("@ShiftId", shiftId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectShiftName", param);
    }

    /// <summary>Adds a pattern; returns how many live patterns of the company already had the name (0 = added).</summary>
    public int InsertShiftPattern(int companyId, string patternName, int shiftDays, string dayShifts, int addedBy)
    {
        Hashtable param = new Hashtable();
        param.Add("@CompanyId", companyId);
        param.Add("@PatternName", patternName);
        param.Add("@ShiftDays", shiftDays);
        param.Add("@DayShifts", dayShifts);
        param.Add("@AddedBy", addedBy);
        return objDataAccess.ExecuteScaler("TA_SP_InsertShiftPattern", param);
    }

    /// <summary>Marks a pattern deleted.</summary>
    public void DeleteShiftPattern(int patternId)
    {
        Hashtable param = new Hashtable();
        param.Add("@PatternId", patternId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_DeleteShiftPattern");
    }

    /// <summary>Removes a pattern for good.</summary>
    public void PermanentDeleteShiftPattern(int patternId)
    {
        Hashtable param = new Hashtable();
        param.Add("@PatternId", patternId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_PermanentDeleteShiftPattern");
    }

    /// <summary>How many live patterns carry the name of the deleted pattern (more than 0: it cannot be restored).</summary>
    public int CheckShiftPattern_Restore(int patternId)
    {
        Hashtable param = new Hashtable();
        param.Add("@PatternId", patternId);
        return objDataAccess.ExecuteScaler("TA_SP_CheckShiftPattern_Restore", param);
    }

    /// <summary>How many of the pattern's day shifts are deleted shifts.</summary>
    public int CheckShiftPattern_Delete(int shiftId)
    {
        Hashtable param = new Hashtable();
        param.Add("@ShiftId", shiftId);
        return objDataAccess.ExecuteScaler("TA_SP_CheckShiftPattern_Delete", param);
    }

    /// <summary>Restores the deleted patterns of the comma-separated ids.</summary>
    public void RestoreShiftPattern(string patternIds)
    {
        Hashtable param = new Hashtable();
        param.Add("@PatternIds", patternIds);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_RestoreShiftPattern");
    }

    /// <summary>Whether two shifts overlap when the second follows the first: ShiftOverLapping, Shift1, Shift2.</summary>
    public DataSet CheckShiftOverLapping(int shiftId1, int shiftId2)
    {
        Hashtable param = new Hashtable();
        param.Add("@ShiftId1", shiftId1);
        param.Add("@ShiftId2", shiftId2);
        return objDataAccess.GetStoredProcCommand("TA_SP_CheckShiftOverLapping", param);
    }

    /// <summary>An open connection to the database, for the modify page's data adapter.</summary>
    public SqlConnection opebDB()
    {
        connection = DataAccess.GetConnection();
        if (connection.State != ConnectionState.Open)
        {
            connection.Open();
        }
        return connection;
    }

    /// <summary>Closes the connection opebDB opened.</summary>
    public void closeDB()
    {
        if (connection != null)
        {
            connection.Close();
        }
    }
}
