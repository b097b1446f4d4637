using System;
using System.Collections;
using System.Data;

/// <summary>The notification feed (MasterFile/GetNotification.aspx) and the passport/visa expiry list.</summary>
public partial class cls_Common
{
    /// <summary>One row: PendingLeave, ForwardLeave, PendingPermission, ForwardPermission, PendingOnduty, ForwardOnduty, TotalNotification, LevelID.</summary>
    public DataSet GetNotification(int empAutoId, string userGroupName)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmpAutoId", empAutoId);
        param.Add("@UserGroupName", userGroupName);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetNotification", param);
    }

    /// <summary>The news item: NewsEventTitle, NewsEventDescription.</summary>
    public DataSet getNewsByID(int newsId)
    {
        Hashtable param = new Hashtable();
        param.Add("@NewsId", newsId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetNewsByID", param);
    }

    /// <summary>Passports and visas expiring within their reminder days: the employee's own, or all for SuperAdmin.</summary>
    public DataSet GetPassportVisaExpiryDetails(int empAutoId, string userGroupName)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmpAutoId", empAutoId);
        param.Add("@UserGroupName", userGroupName);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetPassportVisaExpiryDetails", param);
    }
}
