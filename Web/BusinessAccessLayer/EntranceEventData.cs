using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Entrances: named doors of an organisation entry with their in and out terminals.
/// </summary>
public partial class EntranceEventData
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>
    /// One entrance (or all for 0): Entrance_Id, Entrance_Name, Entrance_Description, ID and Name of
    /// its organisation entry, NoOfInTerminals, NoOfOutTerminals, IsDeleted; deleted ones for SuperAdmin only.
    /// </summary>
    public DataSet SelectEntranceDetailsByID(int entranceId, string userGroupName)
    {
        Hashtable param = new Hashtable();
        param.Add("@EntranceId", entranceId);
        param.Add("@UserGroupName", userGroupName);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectEntranceDetailsByID", param);
    }

    /// <summary>One entrance for the view page, with the same columns as SelectEntranceDetailsByID.</summary>
    public DataSet SelectEntranceDetailsByIDview(int entranceId, string userGroupName)
    {
        return SelectEntranceDetailsByID(entranceId, userGroupName);
    }

    /// <summary>The "In" or "Out" terminals of an entrance: Reader_Id (terminal id) and Terminal_ReaderID.</summary>
    public DataSet SelectEntranceINOUTDetailsByIDview(int entranceId, string inOut)
    {
        Hashtable param = new Hashtable();
        param.Add("@EntranceId", entranceId);
        param.Add("@InOutType", inOut);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectEntranceINOUTDetailsByIDview", param);
    }

    /// <summary>Number of active entrances of the organisation entry with this name.</summary>
    public int CheckEntrance_Insert(string entranceName, int levelId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EntranceName", entranceName);
        param.Add("@LevelId", levelId);
        return objDataAccess.ExecuteScaler("TA_SP_CheckEntrance_Insert", param);
    }

    /// <summary>Number of other active entrances of the organisation entry with this name.</summary>
    public int CheckEntrance_Update(int entranceId, string entranceName, int levelId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EntranceId", entranceId);
        param.Add("@EntranceName", entranceName);
        param.Add("@LevelId", levelId);
        return objDataAccess.ExecuteScaler("TA_SP_CheckEntrance_Update", param);
    }

    /// <summary>Number of punches made on the entrance's terminals; an entrance in use is not deleted.</summary>
    public int CheckEntrance_Delete(int entranceId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EntranceId", entranceId);
        return objDataAccess.ExecuteScaler("TA_SP_CheckEntrance_Delete", param);
    }

    /// <summary>Number of active entrances that restoring this one would repeat.</summary>
    public int CheckRestoreEntrance(int entranceId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EntranceId", entranceId);
        return objDataAccess.ExecuteScaler("TA_SP_CheckRestoreEntrance", param);
    }

    /// <summary>Adds (mode 'I') or changes ('U') an entrance with its comma-separated in and out terminal ids.</summary>
    public void InsertEntranceDetails(char mode, int entranceId, string entranceName, string entranceDescription, int levelId,
        int noOfInTerminals, int noOfOutTerminals, string inTerminalIds, string outTerminalIds, int employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@Mode", Convert.ToString(mode));
        param.Add("@EntranceId", entranceId);
        param.Add("@EntranceName", entranceName);
        param.Add("@EntranceDescription", entranceDescription);
        param.Add("@LevelId", levelId);
        param.Add("@NoOfInTerminals", noOfInTerminals);
        param.Add("@NoOfOutTerminals", noOfOutTerminals);
        param.Add("@InTerminalIds", inTerminalIds);
        param.Add("@OutTerminalIds", outTerminalIds);
        param.Add("@EmployeeId", employeeId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertEntranceDetails");
    }

    /// <summary>Marks entrances deleted ("TemporaryDelete"), active again ("Restore") or removes them ("PermanentDelete").</summary>
    public void deleteEntrances(string mode, string entranceIds, int employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@Mode", mode);
        param.Add("@EntranceIds", entranceIds);
        param.Add("@EmployeeId", employeeId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_DeleteEntrances");
    }
}
