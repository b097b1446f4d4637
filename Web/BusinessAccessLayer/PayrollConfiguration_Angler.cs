/*
 * Reads and saves the number-of-days deduction rules. GetConfigurationDetails returns all three
 * rule sets in one DataSet with times as HH:MM. Each of the three insert methods saves one set on
 * its own, from start and end minutes and the days each band deducts. The three saves are
 * independent calls, so editing all three sets takes three calls, and each returns its procedure's
 * scalar.
 */
using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// The number-of-days deduction rules: bands of late entry, Armis hours and work hours, each with
/// the days it deducts.
/// </summary>
public partial class PayrollConfiguration_Angler
{
    /// <summary>
    /// One data-access object per instance, used by every method here. Each call builds its own
    /// parameter table, so nothing else is kept between calls.
    /// </summary>
    DataAccess objDataAccess = new DataAccess();

    /// <summary>Three tables (late entry, Armis, work hours), one row each: StartTimeN and EndTimeN as HH:MM, DayN.</summary>
    public DataSet GetConfigurationDetails()
    {
        // Takes no parameters and returns the procedure's result sets unchanged.
        return objDataAccess.ExecuteDataSet("TA_SP_GetNoDaysDeductionConfiguration");
    }

    /// <summary>Saves the 6 LateEntry bands (start and end in minutes, days deducted); 1 when saved.</summary>
    public int InsertPayrollConfiguration_LateEntry(short startTime1, short endTime1, decimal day1, short startTime2, short endTime2, decimal day2, short startTime3, short endTime3, decimal day3, short startTime4, short endTime4, decimal day4, short startTime5, short endTime5, decimal day5, short startTime6, short endTime6, decimal day6)
    {
        // Times go in as minutes, not as the HH:MM that GetConfigurationDetails shows, so a band
        // shown as 01:30 to 02:00 is sent as 90 and 120. A short holds up to 32767 minutes, well
        // above a day's 1440. The day values are decimal, so half days such as 0.5 keep their
        // precision.
        Hashtable param = new Hashtable();
        param.Add("@StartTime1", startTime1);
        param.Add("@EndTime1", endTime1);
        param.Add("@Day1", day1);
        param.Add("@StartTime2", startTime2);
        param.Add("@EndTime2", endTime2);
        param.Add("@Day2", day2);
        param.Add("@StartTime3", startTime3);
        param.Add("@EndTime3", endTime3);
        param.Add("@Day3", day3);
        param.Add("@StartTime4", startTime4);
        param.Add("@EndTime4", endTime4);
        param.Add("@Day4", day4);
        param.Add("@StartTime5", startTime5);
        param.Add("@EndTime5", endTime5);
        param.Add("@Day5", day5);
        param.Add("@StartTime6", startTime6);
        param.Add("@EndTime6", endTime6);
        param.Add("@Day6", day6);
        // The procedure's scalar is returned as is; by the summary, 1 means the bands were saved.
        return objDataAccess.ExecuteScaler("TA_SP_InsertPayrollConfiguration_LateEntry", param);
    }

    /// <summary>Saves the 5 Armis bands (start and end in minutes, days deducted); 1 when saved.</summary>
    public int InsertPayrollConfiguration_Armis(short startTime1, short endTime1, decimal day1, short startTime2, short endTime2, decimal day2, short startTime3, short endTime3, decimal day3, short startTime4, short endTime4, decimal day4, short startTime5, short endTime5, decimal day5)
    {
        // Armis has five bands where the other two sets have six, so a sixth band here would need
        // @StartTime6, @EndTime6 and @Day6 keys added.
        Hashtable param = new Hashtable();
        param.Add("@StartTime1", startTime1);
        param.Add("@EndTime1", endTime1);
        param.Add("@Day1", day1);
        param.Add("@StartTime2", startTime2);
        param.Add("@EndTime2", endTime2);
        param.Add("@Day2", day2);
        param.Add("@StartTime3", startTime3);
        param.Add("@EndTime3", endTime3);
        param.Add("@Day3", day3);
        param.Add("@StartTime4", startTime4);
        param.Add("@EndTime4", endTime4);
        param.Add("@Day4", day4);
        param.Add("@StartTime5", startTime5);
        param.Add("@EndTime5", endTime5);
        param.Add("@Day5", day5);
        return objDataAccess.ExecuteScaler("TA_SP_InsertPayrollConfiguration_Armis", param);
    }

    /// <summary>Saves the 6 WorkHours bands (start and end in minutes, days deducted); 1 when saved.</summary>
    public int InsertPayrollConfiguration_WorkHours(short startTime1, short endTime1, decimal day1, short startTime2, short endTime2, decimal day2, short startTime3, short endTime3, decimal day3, short startTime4, short endTime4, decimal day4, short startTime5, short endTime5, decimal day5, short startTime6, short endTime6, decimal day6)
    {
        // Same layout as the late-entry save: six bands of start minute, end minute and deducted
        // days, sent to the work-hours procedure.
        Hashtable param = new Hashtable();
        param.Add("@StartTime1", startTime1);
        param.Add("@EndTime1", endTime1);
        param.Add("@Day1", day1);
        param.Add("@StartTime2", startTime2);
        param.Add("@EndTime2", endTime2);
        param.Add("@Day2", day2);
        param.Add("@StartTime3", startTime3);
        param.Add("@EndTime3", endTime3);
        param.Add("@Day3", day3);
        param.Add("@StartTime4", startTime4);
        param.Add("@EndTime4", endTime4);
        param.Add("@Day4", day4);
        param.Add("@StartTime5", startTime5);
        param.Add("@EndTime5", endTime5);
        param.Add("@Day5", day5);
        param.Add("@StartTime6", startTime6);
        param.Add("@EndTime6", endTime6);
        param.Add("@Day6", day6);
        return objDataAccess.ExecuteScaler("TA_SP_InsertPayrollConfiguration_WorkHours", param);
    }
}
