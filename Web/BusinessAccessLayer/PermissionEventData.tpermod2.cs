using System.Collections;
using System.Data;

/// <summary>The remarks given on a permission as it goes through the approval.</summary>
public partial class PermissionEventData
{
    /// <summary>The remarks given on the permission, oldest first: TimeStamp, Emp_Id, Comments, Status.</summary>
    public DataSet GetPermissionConversation(int permissionId)
    {
        Hashtable param = new Hashtable();
        param.Add("@PermissionId", permissionId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetPermissionConversation", param);
    }

    /// <summary>Adds a remark to the permission's conversation.</summary>
    public void UpdatePermissionApplicationConversation(int permissionId, string status, int commentsBy, string remarks, int addedBy)
    {
        Hashtable param = new Hashtable();
        param.Add("@PermissionId", permissionId);
        param.Add("@Status", status);
        param.Add("@CommentsBy", commentsBy);
        param.Add("@Remarks", remarks ?? "");
        param.Add("@AddedBy", addedBy);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_UpdatePermissionApplicationConversation");
    }
}
