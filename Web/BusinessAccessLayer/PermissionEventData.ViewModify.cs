/*
 * Wraps the stored procedures behind viewing and changing one permission: reading it by id,
 * deleting it, saving an edit, reading it for printing and adding a reply to its conversation.
 * Each method builds a fresh parameter table and makes one call through objDataAccess.
 */
using System;
using System.Collections;
using System.Data;

/// <summary>Permission view and modify (T04): a permission with its conversation; edit, reply, cancel.</summary>
public partial class PermissionEventData
{
    public DataSet SelectLeavePermissionByPermissionId(int permissionId)
    {
        Hashtable param = new Hashtable();
        param.Add("@PermissionId", permissionId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectLeavePermissionByPermissionId", param);
    }

    public void Delete_PermissionApplication(int permissionId, int deletedBy)
    {
        Hashtable param = new Hashtable();
        param.Add("@PermissionId", permissionId);
        param.Add("@DeletedBy", deletedBy);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_Delete_PermissionApplication");
    }

    /// <summary>Saves the changed permission (the hour rules of TA_SP_InsertPermissionHours apply); Permission_Id and status back.</summary>
    public DataSet EditPermissionApplication(int permissionId, int permissionTypeId, string applicationDate, string fromDateTime, string toDateTime,
        string reason, string modifiedBy, string levelFlag, string approvalCC, string noOfHours, string yearSettingsId)
    {
        // Every date, time and hour count goes as a string exactly as the page formatted it.
        // Nothing here parses or compares them, so a from time later than the to time reaches the
        // procedure unchanged.
        Hashtable param = new Hashtable();
        param.Add("@PermissionId", permissionId);
        param.Add("@PermissionTypeId", permissionTypeId);
        param.Add("@ApplicationDate", applicationDate);
        param.Add("@FromDateTime", fromDateTime);
        param.Add("@ToDateTime", toDateTime);
        param.Add("@Reason", reason);
        param.Add("@ModifiedBy", modifiedBy);
        param.Add("@LevelFlag", levelFlag);
        param.Add("@ApprovalCC", approvalCC);
        param.Add("@NoOfHours", noOfHours);
        param.Add("@YearSettingsId", yearSettingsId);
        return objDataAccess.GetStoredProcCommand("TA_SP_EditPermissionApplication", param);
    }

    /// <summary>
    /// The id is a double here, unlike the int taken elsewhere in this class, and it is passed on
    /// as that type.
    /// </summary>
    public DataSet SelectPermissionDetailsUsingIDForPrint_Nordanix(double permissionId)
    {
        Hashtable param = new Hashtable();
        param.Add("@PermissionId", permissionId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectPermissionDetailsUsingIDForPrint_Nordanix", param);
    }

    /// <summary>
    /// Returns the procedure's scalar and sends remarks as given, null included. The Angler variant
    /// of this call returns nothing and swaps a null remark for an empty string.
    /// </summary>
    public int UpdatePermissionApplicationConversation(int permissionId, string status, int commentsBy, string remarks, int addedBy)
    {
        Hashtable param = new Hashtable();
        param.Add("@PermissionId", permissionId);
        param.Add("@Status", status);
        param.Add("@CommentsBy", commentsBy);
        param.Add("@Remarks", remarks);
        param.Add("@AddedBy", addedBy);
        return objDataAccess.ExecuteScaler("TA_SP_UpdatePermissionApplicationConversation", param);
    }
}
