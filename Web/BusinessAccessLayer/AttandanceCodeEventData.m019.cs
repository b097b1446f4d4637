using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Members of AttandanceCodeEventData that the employee pages call (the owner's file folds them in).
/// </summary>
public partial class AttandanceCodeEventData
{
    /// <summary>The attendance codes (the employee form takes its document field names from them).</summary>
    public DataSet SelectAllAttandance(int codeId, string show, string userGroupName, string search, int deleted)
    {
        Hashtable param = new Hashtable();
        param.Add("@CodeId", codeId);
        param.Add("@Show", show);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@Search", search);
        param.Add("@Deleted", deleted);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectAllAttandance", param);
    }
}
