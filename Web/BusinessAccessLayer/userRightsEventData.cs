using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// User-group rights: the organisation level a group is limited to.
/// </summary>
public partial class userRightsEventData
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>The organisation level the group is limited to: LevelId.</summary>
    public DataSet SelectLevelRights(int userGroupId)
    {
        Hashtable param = new Hashtable();
        param.Add("@UserGroupId", userGroupId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectLevelRights", param);
    }

    /// <summary>The group of that name that is not deleted (groupId), if any.</summary>
    public DataSet checkDuplication(string groupName)
    {
        Hashtable param = new Hashtable();
        param.Add("@GroupName", groupName);
        return objDataAccess.GetStoredProcCommand("TA_SP_CheckUserGroupDuplication", param);
    }

    /// <summary>Adds (mode "I") or modifies (mode "U") a user group.</summary>
    public void insertUserGroup(string mode, int groupId, string groupName, int isDeleted, int individualUsers, int hasSpecialRights,
        string addedBy, DateTime addedDate, int reportsBasedOn, int allowLeaveApprovalPastEntry)
    {
        Hashtable param = new Hashtable();
        param.Add("@Mode", mode);
        param.Add("@GroupId", groupId);
        param.Add("@GroupName", groupName);
        param.Add("@IsDeleted", isDeleted);
        param.Add("@IndividualUsers", individualUsers);
        param.Add("@HasSpecialRights", hasSpecialRights);
        param.Add("@AddedBy", addedBy);
        param.Add("@AddedDate", addedDate);
        param.Add("@ReportsBasedOn", reportsBasedOn);
        param.Add("@AllowLeaveApprovalPastEntry", allowLeaveApprovalPastEntry);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertUserGroup");
    }

    /// <summary>The name of a user group.</summary>
    public string selectUserGroupName(int groupId)
    {
        DataSet ds = getUserGroupNameById(groupId);
        return ds.Tables[0].Rows.Count > 0 ? Convert.ToString(ds.Tables[0].Rows[0]["groupName"]) : string.Empty;
    }

    /// <summary>A user group by id: groupName.</summary>
    public DataSet getUserGroupNameById(int groupId)
    {
        Hashtable param = new Hashtable();
        param.Add("@GroupId", groupId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectUserGroupById", param);
    }

    /// <summary>The user groups not deleted whose name holds the search text, for the list grid.</summary>
    public DataSet SelectUserGroups(string groupName)
    {
        Hashtable param = new Hashtable();
        param.Add("@GroupName", groupName ?? string.Empty);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectUserGroups", param);
    }

    /// <summary>With mode "C", how many employees the group still has: recCount.</summary>
    public DataSet CheckUserGroupForDel(int groupId, string mode)
    {
        Hashtable param = new Hashtable();
        param.Add("@GroupId", groupId);
        param.Add("@Mode", mode);
        return objDataAccess.GetStoredProcCommand("TA_SP_CheckUserGroupForDel", param);
    }

    /// <summary>With mode "D", deletes a user group.</summary>
    public void DelUserGroup(int groupId, string mode)
    {
        Hashtable param = new Hashtable();
        param.Add("@GroupId", groupId);
        param.Add("@Mode", mode);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_DeleteUserGroup");
    }

    /// <summary>
    /// The dashboard boards and the group's rights on them: the attendance, approval and exception
    /// boards (DataId, BoardChildName, ViewPrev), the display options (Dashboard, Grid, Chart) and
    /// the group (groupName).
    /// </summary>
    public DataSet SelectDashboardRights(int groupId)
    {
        Hashtable param = new Hashtable();
        param.Add("@GroupId", groupId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectDashboardRights", param);
    }

    /// <summary>Saves whether the named group sees a dashboard board, and how the dashboard shows.</summary>
    public void InsertDashboardRightDetails(string groupName, int dataId, int dashboard, int grid, int chart, int addedBy, int viewPrev)
    {
        Hashtable param = new Hashtable();
        param.Add("@GroupName", groupName);
        param.Add("@DataId", dataId);
        param.Add("@Dashboard", dashboard);
        param.Add("@Grid", grid);
        param.Add("@Chart", chart);
        param.Add("@AddedBy", addedBy);
        param.Add("@ViewPrev", viewPrev);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertDashboardRights");
    }

    /// <summary>Removes the organisation levels a group was limited to.</summary>
    public void DeleteLevelWiseRights(int groupId)
    {
        Hashtable param = new Hashtable();
        param.Add("@GroupId", groupId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_DeleteLevelWiseRights");
    }

    /// <summary>Adds the rows of the table (GroupId, LevelId, emp_id) as level rights.</summary>
    public void InsertInto_TATblLevelRights(DataTable levelRights)
    {
        foreach (DataRow row in levelRights.Rows)
        {
            Hashtable param = new Hashtable();
            param.Add("@GroupId", row["GroupId"]);
            param.Add("@LevelId", row["LevelId"]);
            param.Add("@EmpId", row["emp_id"]);
            objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertLevelRights");
        }
    }

    /// <summary>
    /// Saves an additional weekly off (day, week) for the organisation entries of the XML (rows of
    /// Addl_WeeklyOff_Id holding LevelIds). One cell: "1" saved, "0" when one of those entries
    /// already has a live weekly off on that day and week.
    /// </summary>
    public DataSet InsertAddWeeklyOff(string day, string week, int createdBy, string levelsXml, int addWeekOffId)
    {
        Hashtable param = new Hashtable();
        param.Add("@Day", day);
        param.Add("@Week", week);
        param.Add("@CreatedBy", createdBy);
        param.Add("@LevelsXml", levelsXml);
        param.Add("@AddWeekOffId", addWeekOffId);
        return objDataAccess.GetStoredProcCommand("TA_SP_InsertAddWeeklyOff", param);
    }
}
