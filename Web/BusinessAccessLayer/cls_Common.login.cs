using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Temporary copies, for the sign-in pages' build and tests, of two members that belong to the
/// menu helper's part of cls_Common; to be replaced by that helper's members at merge.
/// </summary>
public partial class cls_Common
{
    /// <summary>The menu pages under a parent page (0 = top level) the group may view: pageid, displayName, path, Css.</summary>
    public DataSet getUserMenu(int parentPageId, int userGroupId, string edition)
    {
        Hashtable param = new Hashtable();
        param.Add("@ParentPageId", parentPageId);
        param.Add("@UserGroupId", userGroupId);
        param.Add("@Edition", edition);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetUserMenu", param);
    }

    /// <summary>1 when the page is among the licensed pages, else 0.</summary>
    public int CheckPageExistsInLicense(int pageId)
    {
        Hashtable param = new Hashtable();
        param.Add("@PageId", pageId);
        return objDataAccess.ExecuteScaler("TA_SP_CheckPageExistsInLicense", param);
    }
}
