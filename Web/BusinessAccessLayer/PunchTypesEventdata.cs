using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Punch types: the code a terminal sends for each kind of punch (In, Out, ShiftIn, ...).
/// </summary>
public partial class PunchTypesEventdata
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>
    /// One punch type (or all for 0): PunchType_Id, Terminal_Id, Terminal_ReaderID, PunchType, Value,
    /// IsDeleted; deleted ones for SuperAdmin only.
    /// </summary>
    public DataSet Select_PunchTypeDetailsById(int punchTypeId, string userGroupName)
    {
        Hashtable param = new Hashtable();
        param.Add("@PunchTypeId", punchTypeId);
        param.Add("@UserGroupName", userGroupName);
        return objDataAccess.GetStoredProcCommand("TA_SP_Select_PunchTypeDetailsById", param);
    }

    /// <summary>Adds (mode 'I') or changes ('U') a punch type: 0 when saved, 1 when the terminal already has that punch type or value.</summary>
    public int Update_PunchTypeDetails(char mode, int punchTypeId, int terminalId, string punchType, string value, int employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@Mode", Convert.ToString(mode));
        param.Add("@PunchTypeId", punchTypeId);
        param.Add("@TerminalId", terminalId);
        param.Add("@PunchType", punchType);
        param.Add("@Value", value);
        param.Add("@EmployeeId", employeeId);
        return objDataAccess.ExecuteScaler("TA_SP_Update_PunchTypeDetails", param);
    }

    /// <summary>Number of punches made with this punch type; a punch type in use is not changed or deleted.</summary>
    public int CheckPunchTypes_Delete(int punchTypeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@PunchTypeId", punchTypeId);
        return objDataAccess.ExecuteScaler("TA_SP_CheckPunchTypes_Delete", param);
    }

    /// <summary>Number of active punch types that restoring this one would repeat.</summary>
    public int CheckRestorePunchTypes(int punchTypeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@PunchTypeId", punchTypeId);
        return objDataAccess.ExecuteScaler("TA_SP_CheckRestorePunchTypes", param);
    }

    /// <summary>Marks punch types deleted ("TemporaryDelete"), active again ("Restore") or removes them ("PermanentDelete").</summary>
    public void DeletePunchTypes(string mode, string punchTypeIds, int employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@Mode", mode);
        param.Add("@PunchTypeIds", punchTypeIds);
        param.Add("@EmployeeId", employeeId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_DeletePunchTypes");
    }

    /// <summary>Takes the punch types over from a device database (its connection string, decrypted).</summary>
    public void PunchTypeSync(string connectionString)
    {
        Hashtable param = new Hashtable();
        param.Add("@ConnectionString", connectionString);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_PunchTypeSync");
    }

    /// <summary>
    /// How many live punch types there are of each kind: ShiftIn, ShiftOut, LunchOut, LunchIn,
    /// BreakOut, BreakIn (0 when none).
    /// </summary>
    public DataSet CheckingPunchTypes_Available()
    {
        Hashtable param = new Hashtable();
        return objDataAccess.GetStoredProcCommand("TA_SP_CheckingPunchTypes_Available", param);
    }
}
