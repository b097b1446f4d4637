using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Additional weekly offs: the organisation entries of one (read by the holiday level tree).
/// </summary>
public partial class AddlWeekOffEventData
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>The organisation entries of an additional weekly off, comma-separated: LevelId.</summary>
    public DataSet SelectAdditionalWeekOffLevelRights(int addWeekOffId)
    {
        Hashtable param = new Hashtable();
        param.Add("@AddWeekOffId", addWeekOffId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectAdditionalWeekOffLevelRights", param);
    }

    /// <summary>
    /// The list: Addl_WeeklyOff_Id, LevelName, DayWeek ("Sunday - First Week"), IsDeleted ("True"/"False").
    /// A ParentLevelId other than 0 keeps the records of that entry; Day and Week "All" keep every day/week.
    /// </summary>
    public DataSet Select_AddlWeekoffdetails(string userGroupName, int parentLevelId, string day, string week)
    {
        Hashtable param = new Hashtable();
        param.Add("@UserGroupName", userGroupName);
        param.Add("@ParentLevelId", parentLevelId);
        param.Add("@Day", day);
        param.Add("@Week", week);
        return objDataAccess.GetStoredProcCommand("TA_SP_Select_AddlWeekoffdetails", param);
    }

    /// <summary>One record: Name (its entries), LevelId (the first), Addl_WeekOff_Day, Addl_WeekOff_Week, Isdeleted.</summary>
    public DataSet Select_AddlWeekoffdetails_view(int addlWeekOffId, string userGroupName)
    {
        Hashtable param = new Hashtable();
        param.Add("@AddlWeekOffId", addlWeekOffId);
        param.Add("@UserGroupName", userGroupName);
        return objDataAccess.GetStoredProcCommand("TA_SP_Select_AddlWeekoffdetails_view", param);
    }

    /// <summary>One record for the modify page: LevelId_Id, Addl_WeekOff_Day, Addl_WeekOff_Week.</summary>
    public DataSet Select_AddlWeekoffdetails_Modify(int addlWeekOffId)
    {
        Hashtable param = new Hashtable();
        param.Add("@AddlWeekOffId", addlWeekOffId);
        return objDataAccess.GetStoredProcCommand("TA_SP_Select_AddlWeekoffdetails_Modify", param);
    }

    /// <summary>The other live records of the entry on that day and week.</summary>
    public int CheckAddlWeekoff_Update(int addlWeekOffId, int levelId, string day, string week)
    {
        Hashtable param = new Hashtable();
        param.Add("@AddlWeekOffId", addlWeekOffId);
        param.Add("@LevelId", levelId);
        param.Add("@Day", day);
        param.Add("@Week", week);
        return objDataAccess.ExecuteScaler("TA_SP_CheckAddlWeekoff_Update", param);
    }

    /// <summary>The record gets the day, week and the one entry.</summary>
    public void Update_AddlWeekoffDetails(int addlWeekOffId, int levelId, string day, string week, int modifiedBy)
    {
        Hashtable param = new Hashtable();
        param.Add("@AddlWeekOffId", addlWeekOffId);
        param.Add("@LevelId", levelId);
        param.Add("@Day", day);
        param.Add("@Week", week);
        param.Add("@ModifiedBy", modifiedBy);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_Update_AddlWeekoffDetails");
    }

    /// <summary>
    /// The live records that share an entry and the day and week with the deleted record (flag "R":
    /// its own day and week; "V": the day and week given).
    /// </summary>
    public int CheckRestoreAddlWeekoff(int addlWeekOffId, string day, string week, string flag)
    {
        Hashtable param = new Hashtable();
        param.Add("@AddlWeekOffId", addlWeekOffId);
        param.Add("@Day", day);
        param.Add("@Week", week);
        param.Add("@Flag", flag);
        return objDataAccess.ExecuteScaler("TA_SP_CheckRestoreAddlWeekoff", param);
    }

    /// <summary>The most of the records given that share an entry, day and week.</summary>
    public int CheckRestoreAddlWeekoffGroup(string addlWeekOffIds)
    {
        Hashtable param = new Hashtable();
        param.Add("@AddlWeekOffIds", addlWeekOffIds);
        return objDataAccess.ExecuteScaler("TA_SP_CheckRestoreAddlWeekoffGroup", param);
    }

    /// <summary>Marks the records deleted.</summary>
    public void TemporaryDelete_AddlWeekoff(string addlWeekOffIds, int modifiedBy)
    {
        SetDeleted(addlWeekOffIds, modifiedBy, "D");
    }

    /// <summary>Brings the records back.</summary>
    public void Restore_AddlWeekoff(string addlWeekOffIds, int modifiedBy)
    {
        SetDeleted(addlWeekOffIds, modifiedBy, "R");
    }

    /// <summary>Removes the records and their entries.</summary>
    public void PermanentDelete_AddlWeekoff(string addlWeekOffIds, int modifiedBy)
    {
        SetDeleted(addlWeekOffIds, modifiedBy, "P");
    }

    /// <summary>Marks one record deleted (from its view).</summary>
    public void TemporaryDelete_AddlWeekoffInView(int addlWeekOffId, int modifiedBy)
    {
        SetDeleted(Convert.ToString(addlWeekOffId), modifiedBy, "D");
    }

    /// <summary>Brings one record back (from its view).</summary>
    public void Restore_AddlWeekoffInView(int addlWeekOffId, int modifiedBy)
    {
        SetDeleted(Convert.ToString(addlWeekOffId), modifiedBy, "R");
    }

    /// <summary>Removes one record (from its view).</summary>
    public void PermanentDelete_AddlWeekoffInView(int addlWeekOffId, int modifiedBy)
    {
        SetDeleted(Convert.ToString(addlWeekOffId), modifiedBy, "P");
    }

    /// <summary>Flag "D" delete, "R" restore, "P" permanent delete of the records given.</summary>
    void SetDeleted(string addlWeekOffIds, int modifiedBy, string flag)
    {
        Hashtable param = new Hashtable();
        param.Add("@AddlWeekOffIds", addlWeekOffIds);
        param.Add("@ModifiedBy", modifiedBy);
        param.Add("@Flag", flag);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_DeleteRestore_AddlWeekoff");
    }
}
