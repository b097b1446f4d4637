using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Religions: list, add, modify, view, delete, restore and permanent delete.
/// </summary>
public partial class ReligionMaster
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>The religions of the list: ID, Name, Description, IsDeleted (deleted ones for SuperAdmin only).</summary>
    public DataSet SelectReligionList(string userGroupName)
    {
        Hashtable param = new Hashtable();
        param.Add("@UserGroupName", userGroupName);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectReligionList", param);
    }

    /// <summary>One religion: Name, Description, IsDeleted; a deleted one for SuperAdmin only.</summary>
    public DataSet SelectReligionDetailsById(int religionId, string userGroupName)
    {
        Hashtable param = new Hashtable();
        param.Add("@ReligionId", religionId);
        param.Add("@UserGroupName", userGroupName);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectReligionDetailsById", param);
    }

    /// <summary>Adds a religion; "-1" when the name is taken, else the new id.</summary>
    public string InsertReligionDetails(string name, string description)
    {
        Hashtable param = new Hashtable();
        param.Add("@Name", name);
        param.Add("@Description", description);
        return Convert.ToString(objDataAccess.ExecuteScaler("TA_SP_InsertReligionDetails", param));
    }

    /// <summary>Modifies a religion; "-1" when another religion has the name, else the id.</summary>
    public string UpdateReligionDetails(string name, string description, int religionId)
    {
        Hashtable param = new Hashtable();
        param.Add("@Name", name);
        param.Add("@Description", description);
        param.Add("@ReligionId", religionId);
        return Convert.ToString(objDataAccess.ExecuteScaler("TA_SP_UpdateReligionDetails", param));
    }

    /// <summary>How many employees have the religion.</summary>
    public int CheckReligionReferance(int religionId)
    {
        Hashtable param = new Hashtable();
        param.Add("@ReligionId", religionId);
        return objDataAccess.ExecuteScaler("TA_SP_CheckReligionReferance", param);
    }

    /// <summary>Before a restore: how many live religions have the name of the given one.</summary>
    public int CheckRestoreReligionType(int religionId)
    {
        Hashtable param = new Hashtable();
        param.Add("@ReligionId", religionId);
        return objDataAccess.ExecuteScaler("TA_SP_CheckRestoreReligionType", param);
    }

    /// <summary>Marks the religions (comma-separated ids) deleted.</summary>
    public void Delete_ReligionTypes(string religionIds, int deletedBy)
    {
        Hashtable param = new Hashtable();
        param.Add("@ReligionIds", religionIds);
        param.Add("@DeletedBy", deletedBy);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_Delete_ReligionTypes");
    }

    /// <summary>Brings deleted religions (comma-separated ids) back.</summary>
    public void RestoreReligionTypes(string religionIds, int restoredBy)
    {
        Hashtable param = new Hashtable();
        param.Add("@ReligionIds", religionIds);
        param.Add("@RestoredBy", restoredBy);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_RestoreReligionTypes");
    }

    /// <summary>Removes the religions (comma-separated ids) from the table.</summary>
    public void PermanentDeletereligionTypes(string religionIds, int deletedBy)
    {
        Hashtable param = new Hashtable();
        param.Add("@ReligionIds", religionIds);
        param.Add("@DeletedBy", deletedBy);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_PermanentDeletereligionTypes");
    }
}
