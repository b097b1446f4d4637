using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// CC mail groups: per company and designation, the user groups copied on planned, unplanned, other
/// and on-duty approval mails.
/// </summary>
public partial class CCGroupEventData_Angler
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>
    /// Two tables: the companies the group sees (CompanyId, CompanyName) and the user groups (UserGroupId, UserGroupName).
    /// </summary>
    public DataSet GetCCGroupDetails(string userGroupName, string levelRights)
    {
        Hashtable param = new Hashtable();
        param.Add("@UserGroupName", userGroupName);
        param.Add("@LevelRights", levelRights);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetCCGroupDetails", param);
    }

    /// <summary>
    /// The designations to choose for a company: DesignationId, DesignationName.
    /// </summary>
    public DataSet GetCCGroupDesignation(int levelId)
    {
        Hashtable param = new Hashtable();
        param.Add("@LevelId", levelId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetCCGroupDesignation", param);
    }

    /// <summary>
    /// The number of CC groups of the company and designation.
    /// </summary>
    public int CheckCcGroupExists(int levelId, int designationId)
    {
        Hashtable param = new Hashtable();
        param.Add("@LevelId", levelId);
        param.Add("@DesignationId", designationId);
        return objDataAccess.ExecuteScaler("TA_SP_CheckCcGroupExists", param);
    }

    /// <summary>
    /// Adds (mode "I") or modifies (mode "U") the CC group of the company and designation; returns its id.
    /// </summary>
    public int InsertUpdateDelete_CCGroup(int levelId, int designationId, int mailToSecondLevelPlanned, int mailToSecondLevelUnPlanned, string mode)
    {
        Hashtable param = new Hashtable();
        param.Add("@LevelId", levelId);
        param.Add("@DesignationId", designationId);
        param.Add("@MailToSecondLevelPlanned", mailToSecondLevelPlanned);
        param.Add("@MailToSecondLevelUnPlanned", mailToSecondLevelUnPlanned);
        param.Add("@Mode", mode);
        return objDataAccess.ExecuteScaler("TA_SP_InsertUpdateDelete_CCGroup", param);
    }

    /// <summary>
    /// Adds the user groups copied on planned leave mails (CCGroupID, CC_Planned).
    /// </summary>
    public void InsertInto_TA_Tbl_CCGroup_Planned(DataTable dtPlanned)
    {
        InsertCCGroupChildren(dtPlanned, "CC_Planned", "P");
    }

    /// <summary>
    /// Adds the user groups copied on unplanned leave mails (CCGroupID, CC_UnPlanned).
    /// </summary>
    public void InsertInto_TA_Tbl_CCGroup_UnPlanned(DataTable dtUnPlanned)
    {
        InsertCCGroupChildren(dtUnPlanned, "CC_UnPlanned", "U");
    }

    /// <summary>
    /// Adds the user groups copied on other mails (CCGroupId, CC_Others).
    /// </summary>
    public void InsertInto_TA_Tbl_CCGroup_Others(DataTable dtOthers)
    {
        InsertCCGroupChildren(dtOthers, "CC_Others", "O");
    }

    /// <summary>
    /// Adds the user groups copied on on-duty approval mails (CCGroupId, CC_ODApproval).
    /// </summary>
    public void InsertInto_TA_Tbl_CCGroup_ODApproval(DataTable dtODApproval)
    {
        InsertCCGroupChildren(dtODApproval, "CC_ODApproval", "OD");
    }

    void InsertCCGroupChildren(DataTable dt, string column, string kind)
    {
        foreach (DataRow row in dt.Rows)
        {
            Hashtable param = new Hashtable();
            param.Add("@CCGroupId", row["CCGroupID"]);
            param.Add("@UserGroupId", row[column]);
            param.Add("@Kind", kind);
            objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertCCGroupChild");
        }
    }

    /// <summary>
    /// Mode "A" deletes the CC groups (comma-separated ids) with all their user groups; "P", "U", "O" and
    /// "OD" clear only their planned, unplanned, other or on-duty approval user groups.
    /// </summary>
    public void delete_CCGroupsInChildTables(string ccGroupIds, string mode)
    {
        Hashtable param = new Hashtable();
        param.Add("@CCGroupIds", ccGroupIds);
        param.Add("@Mode", mode);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_Delete_CCGroupsInChildTables");
    }

    /// <summary>
    /// Five tables: the group (LevelID, DesignationID, MailTo_SecondLevel_Planned, MailTo_SecondLevel_UnPlanned)
    /// and its user groups: CC_Planned, CC_UnPlanned, CC_Others, CC_ODApproval.
    /// </summary>
    public DataSet GetCCGroupById(int ccGroupId)
    {
        Hashtable param = new Hashtable();
        param.Add("@CCGroupId", ccGroupId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetCCGroupById", param);
    }

    /// <summary>
    /// The CC groups of the list, searched by company (option 1) or designation (option 2): CCGroupId,
    /// CompanyName, DesignationName, Planned, UnPlanned, Others, ODApproval (user group names).
    /// </summary>
    public DataSet GetCCGroupList(string searchOption, string searchText, string userGroupName, string levelRights)
    {
        Hashtable param = new Hashtable();
        param.Add("@SearchOption", searchOption);
        param.Add("@SearchText", searchText);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@LevelRights", levelRights);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetCCGroupList", param);
    }
}
