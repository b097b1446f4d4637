using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Employee types: list, add, modify, delete, restore and permanent delete.
/// </summary>
public partial class TypeEventData
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>The types of the list: TypeId, TypeName, IsFlexible, IsDeleted (deleted ones for SuperAdmin only).</summary>
    public DataSet SelectTypeList(string userGroupName)
    {
        Hashtable param = new Hashtable();
        param.Add("@UserGroupName", userGroupName);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectTypeList", param);
    }

    /// <summary>One type: TypeName, IsFlexible, Isdisply_MyProf.</summary>
    public DataSet SelectType(int typeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@TypeId", typeId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectType", param);
    }

    /// <summary>Another live type of the same name (mode "I" add, "U" modify); a row when there is one.</summary>
    public DataSet CheckDuplicate(string mode, string typeName, int typeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@Mode", mode);
        param.Add("@TypeName", typeName);
        param.Add("@TypeId", typeId);
        return objDataAccess.GetStoredProcCommand("TA_SP_CheckDuplicateType", param);
    }

    /// <summary>Before a restore: a row when a live type has the name of the given one.</summary>
    public DataSet CheckDuplicate(string mode, int typeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@Mode", mode);
        param.Add("@TypeName", DBNull.Value);
        param.Add("@TypeId", typeId);
        return objDataAccess.GetStoredProcCommand("TA_SP_CheckDuplicateType", param);
    }

    /// <summary>Adds (mode "I") or modifies (mode "U") a type; Isdisply_MyProf 1 shows it in My profile.</summary>
    public void InsertUpdate(string mode, string typeName, string createdBy, int typeId, bool isFlexible, int isDisplayMyProfile)
    {
        Hashtable param = new Hashtable();
        param.Add("@Mode", mode);
        param.Add("@TypeName", typeName);
        param.Add("@CreatedBy", createdBy);
        param.Add("@TypeId", typeId);
        param.Add("@IsFlexible", isFlexible);
        param.Add("@Isdisply_MyProf", isDisplayMyProfile);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertUpdateType");
    }

    /// <summary>Marks the types (comma-separated ids) deleted.</summary>
    public void DeleteType(string typeIds, int deletedBy)
    {
        Hashtable param = new Hashtable();
        param.Add("@TypeIds", typeIds);
        param.Add("@DeletedBy", deletedBy);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_DeleteType");
    }

    /// <summary>Brings deleted types (comma-separated ids) back.</summary>
    public void RestoreType(string typeIds, int restoredBy)
    {
        Hashtable param = new Hashtable();
        param.Add("@TypeIds", typeIds);
        param.Add("@RestoredBy", restoredBy);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_RestoreType");
    }

    /// <summary>Removes the types (comma-separated ids) from the table.</summary>
    public void DeletePermanentType(string typeIds, int deletedBy)
    {
        Hashtable param = new Hashtable();
        param.Add("@TypeIds", typeIds);
        param.Add("@DeletedBy", deletedBy);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_DeletePermanentType");
    }
}
