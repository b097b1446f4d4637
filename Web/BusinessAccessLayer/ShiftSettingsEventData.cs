/*
 * Reads and saves the shift settings: the global week and month boundaries and, per company, the
 * attendance, overtime, lunch and comp-off settings with their OT round-off ranges and mail
 * triggers. insertShiftSetting saves a company's settings and returns their ShiftSettingId, which
 * the round-off methods then take as their key, so the settings row comes first and its ranges
 * after. All calls share the one DataAccess field and keep no other state.
 */
using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Shift settings: the week and month boundaries used for cumulative hours, and the company settings.
/// </summary>
public partial class ShiftSettingsEventData
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>CumulativeWeekStartDay, CumulativeWeekEndDay, MonthStartDay, MonthEndDay.</summary>
    public DataSet GetShiftSettings()
    {
        return objDataAccess.ExecuteDataSet("TA_SP_GetShiftSettings");
    }

    /// <summary>
    /// Saves the settings of a company from the OT tab ("OT") or the general tab ("Gen"); both send
    /// every value of the form. Returns the ShiftSettingId of the company's settings.
    /// </summary>
    public int insertShiftSetting(string tab, int companyId, string beforeShiftMax, string afterShiftMax, string shiftBreak, string shiftMaxBreak,
        string workingHoursMonth, string workingHoursWeek, string createdBy, string overtimeOnHolidays, string overtimeOnWeeklyOff,
        string beforeShiftMax24Hrs, string weekOffStartHours24Hrs, string weeklyFlexibilityRoster, string monthClosureDate, int flexibility,
        int otFlag, int overtimeSettings, int fullDayAttendance, int halfDayAttendance, string weekOffStartHours, int ignoreDuplicates,
        string timeInterval, int isAfterShift, int isBeforeShift, int isDefinedWorkHours, int repConfig, int compensateDays,
        string halfDayCompOff, string fullDayCompOff, int validDays, int isLateEntry, int isEarlyEntry, int isEarlyExit, int isLateExit,
        bool lunchDeduction, string lunchDeductionHours, int flexiAfterShift, int flexiBeforeShift, int flexiDefinedWorkHours,
        string weekStartDay, string weekEndDay, string defaultLunch, string maxLunchHours, string exceptionHours, int compOffCarryForward,
        int compOffRequest, bool firstAndLast, short specialOverTime1, short specialOverTime2, int lateMinsPerDay, int lateDaysPerMonth,
        int earlyExitMinsPerDay, int earlyExitDaysPerMonth, int enableAbsent, int lopDisplayed, int remindPassVisa, int reminderDays,
        int sun, int mon, int tue, int wed, int thu, int fri, int sat)
    {
        // Both tabs post every value of the form, so a caller saving the OT tab still has to
        // supply the general-tab values it read earlier. @Tab tells the procedure which tab the
        // save came from.
        Hashtable param = new Hashtable();
        param.Add("@Tab", tab);
        param.Add("@CompanyId", companyId);
        param.Add("@BeforeShiftMax", beforeShiftMax);
        param.Add("@AfterShiftMax", afterShiftMax);
        param.Add("@ShiftBreak", shiftBreak);
        param.Add("@ShiftMaxBreak", shiftMaxBreak);
        param.Add("@WorkingHoursMonth", workingHoursMonth);
        param.Add("@WorkingHoursWeek", workingHoursWeek);
        param.Add("@CreatedBy", createdBy);
        param.Add("@OvertimeOnHolidays", overtimeOnHolidays);
        param.Add("@OvertimeOnWeeklyOff", overtimeOnWeeklyOff);
        param.Add("@BeforeShiftMax24Hrs", beforeShiftMax24Hrs);
        param.Add("@WeekOffStartHours24Hrs", weekOffStartHours24Hrs);
        param.Add("@WeeklyFlexibilityRoster", weeklyFlexibilityRoster);
        param.Add("@MonthClosureDate", monthClosureDate);
        param.Add("@Flexibility", flexibility);
        param.Add("@OTFlag", otFlag);
        param.Add("@OvertimeSettings", overtimeSettings);
        param.Add("@FullDayAttendance", fullDayAttendance);
        param.Add("@HalfDayAttendance", halfDayAttendance);
        param.Add("@WeekOffStartHours", weekOffStartHours);
        param.Add("@IgnoreDuplicates", ignoreDuplicates);
        param.Add("@TimeInterval", timeInterval);
        param.Add("@IsAfterShift", isAfterShift);
        param.Add("@IsBeforeShift", isBeforeShift);
        param.Add("@IsDefinedWorkHours", isDefinedWorkHours);
        param.Add("@RepConfig", repConfig);
        param.Add("@CompensateDays", compensateDays);
        param.Add("@HalfDayCompOff", halfDayCompOff);
        param.Add("@FullDayCompOff", fullDayCompOff);
        param.Add("@ValidDays", validDays);
        param.Add("@IsLateEntry", isLateEntry);
        param.Add("@IsEarlyEntry", isEarlyEntry);
        param.Add("@IsEarlyExit", isEarlyExit);
        param.Add("@IsLateExit", isLateExit);
        // lunchDeduction and firstAndLast arrive as bool and the two special overtime values as
        // short, while most switches here are int flags; each goes to its parameter as that type.
        param.Add("@LunchDeduction", lunchDeduction);
        param.Add("@LunchDeductionHours", lunchDeductionHours);
        param.Add("@FlexiAfterShift", flexiAfterShift);
        param.Add("@FlexiBeforeShift", flexiBeforeShift);
        param.Add("@FlexiDefinedWorkHours", flexiDefinedWorkHours);
        param.Add("@WeekStartDay", weekStartDay);
        param.Add("@WeekEndDay", weekEndDay);
        param.Add("@DefaultLunch", defaultLunch);
        param.Add("@MaxLunchHours", maxLunchHours);
        param.Add("@ExceptionHours", exceptionHours);
        param.Add("@CompOffCarryForward", compOffCarryForward);
        param.Add("@CompOffRequest", compOffRequest);
        param.Add("@FirstAndLast", firstAndLast);
        param.Add("@SpecialOverTime1", specialOverTime1);
        param.Add("@SpecialOverTime2", specialOverTime2);
        param.Add("@LateMinsPerDay", lateMinsPerDay);
        param.Add("@LateDaysPerMonth", lateDaysPerMonth);
        param.Add("@EarlyExitMinsPerDay", earlyExitMinsPerDay);
        param.Add("@EarlyExitDaysPerMonth", earlyExitDaysPerMonth);
        param.Add("@EnableAbsent", enableAbsent);
        param.Add("@LOPDisplayed", lopDisplayed);
        param.Add("@RemindPassVisa", remindPassVisa);
        param.Add("@ReminderDays", reminderDays);
        // One int per weekday from Sunday to Saturday, each sent under its own three-letter key.
        param.Add("@Sun", sun);
        param.Add("@Mon", mon);
        param.Add("@Tue", tue);
        param.Add("@Wed", wed);
        param.Add("@Thu", thu);
        param.Add("@Fri", fri);
        param.Add("@Sat", sat);
        // The scalar is the ShiftSettingId of the company's settings, the key the OT round-off
        // methods below need.
        return objDataAccess.ExecuteScaler("TA_SP_insertShiftSetting", param);
    }

    /// <summary>Removes the OT round-off ranges of a company's settings.</summary>
    public void DeleteOTRoundoffSetting(int shiftSettingId)
    {
        // By the summaries here, replacing a company's round-off ranges takes this delete followed
        // by one InsertOTRoundoffSetting call per range, all with the id that insertShiftSetting
        // returned.
        Hashtable param = new Hashtable();
        param.Add("@ShiftSettingId", shiftSettingId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_DeleteOTRoundoffSetting");
    }

    /// <summary>Adds an OT round-off range: overtime from StartTime to EndTime (hh:mm, and in minutes) counts as RoundedAs.</summary>
    public void InsertOTRoundoffSetting(int shiftSettingId, string startTime, string endTime, float startMinutes, float endMinutes, string roundedAs)
    {
        // Each bound is sent twice, as hh:mm text and as minutes, and nothing here checks that the
        // two agree. A range from 00:30 to 01:15 matches 30 and 75 minutes (0*60+30 and 1*60+15).
        // The minutes are float, so fractions of a minute pass through.
        Hashtable param = new Hashtable();
        param.Add("@ShiftSettingId", shiftSettingId);
        param.Add("@StartTime", startTime);
        param.Add("@EndTime", endTime);
        param.Add("@StartMinutes", startMinutes);
        param.Add("@EndMinutes", endMinutes);
        param.Add("@RoundedAs", roundedAs);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertOTRoundoffSetting");
    }

    /// <summary>The OT round-off ranges of a company's settings: StartTime, EndTime, RoundedAs.</summary>
    public DataSet GetOTRoundoffByShiftSettingId(int shiftSettingId)
    {
        Hashtable param = new Hashtable();
        param.Add("@ShiftSettingId", shiftSettingId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetOTRoundoffByShiftSettingId", param);
    }

    /// <summary>The settings of a company, one row with the columns the settings page shows (RecordCount 0 when it has none).</summary>
    public DataSet GetShiftSettingsByComId(int companyId)
    {
        Hashtable param = new Hashtable();
        param.Add("@CompanyId", companyId);
        // The one-row result has RecordCount 0 when the company has no settings yet, so a caller
        // can tell a new company from a saved one by that count before reading the other columns.
        return objDataAccess.GetStoredProcCommand("TA_SP_GetShiftSettingsByComId", param);
    }

    /// <summary>Saves the week and month boundaries and the map key.</summary>
    public int UpdateShiftReportSetting(string weekStartDay, string weekEndDay, string monthStartDay, string monthEndDay, string mapKey)
    {
        Hashtable param = new Hashtable();
        param.Add("@WeekStartDay", weekStartDay);
        param.Add("@WeekEndDay", weekEndDay);
        param.Add("@MonthStartDay", monthStartDay);
        param.Add("@MonthEndDay", monthEndDay);
        param.Add("@MapKey", mapKey);
        // Writes the global boundaries that GetShiftSettings reads, together with the map key, in
        // one call and returns the procedure's scalar.
        return objDataAccess.ExecuteScaler("TA_SP_UpdateShiftReportSetting", param);
    }

    /// <summary>The mail triggers of a company: AbsentYES, AbsentNo, AbsentTime, LateINYes, LateINNo, LateINTime, EarlyOutYes, EarlyOutNo, EarlyOutTime.</summary>
    public DataSet SelectEmailTriggerSetting(string companyId)
    {
        Hashtable param = new Hashtable();
        param.Add("@CompanyId", companyId);
        // The company id goes as a string here, although the other company methods take an int.
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectEmailTriggerSetting", param);
    }
}
