using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// The user-group rights of a page, and whether a group is one of individual (self-service) users.
/// </summary>
public partial class Cls_CheckUser
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>
    /// The group's rights on a page: viewPrv, addPrv, modifyPrv, deletePrv. No row means no access;
    /// a privilege name ("addPrv", ...) returns the row only when the group holds it, "" returns it
    /// as it is.
    /// </summary>
    public DataSet checkRights(int pageId, int userGroupId, string privilege)
    {
        Hashtable param = new Hashtable();
        param.Add("@PageId", pageId);
        param.Add("@UserGroupId", userGroupId);
        param.Add("@Privilege", privilege);
        return objDataAccess.GetStoredProcCommand("TA_SP_CheckRights", param);
    }

    /// <summary>
    /// The named group's IndividualUsers flag; callers treat 1 or more as individual (self-service)
    /// users, who see only their own data.
    /// </summary>
    public int CheckIndividualUser(string userGroupName)
    {
        Hashtable param = new Hashtable();
        param.Add("@UserGroupName", userGroupName);
        return objDataAccess.ExecuteScaler("TA_SP_CheckIndividualUser", param);
    }
}
