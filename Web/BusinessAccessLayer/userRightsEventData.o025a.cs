using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>The save of the additional weekly-off page (the owner's file folds it in).</summary>
public partial class userRightsEventData
{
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
