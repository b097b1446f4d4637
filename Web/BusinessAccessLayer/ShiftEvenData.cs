using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Shift data: the approval settings of a company.
/// </summary>
public partial class ShiftEvenData
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>The approval settings of a company: webClockInOut; no row when none are set.</summary>
    public DataSet SelectApprovalSettings(int companyId)
    {
        Hashtable param = new Hashtable();
        param.Add("@CompanyId", companyId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectApprovalSettings", param);
    }

    /// <summary>The companies the group sees: CompanyId, CompanyName (companyId 0 = all of them).</summary>
    public DataSet SelectCompany(string userGroupName, string levelRights, int companyId)
    {
        Hashtable param = new Hashtable();
        param.Add("@UserGroupName", userGroupName);
        param.Add("@LevelRights", levelRights);
        param.Add("@CompanyId", companyId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectCompany", param);
    }

    /// <summary>Live shifts of the company with this name.</summary>
    public int CheckShiftName(int companyId, string shiftName)
    {
        Hashtable param = new Hashtable();
        param.Add("@CompanyId", companyId);
        param.Add("@ShiftName", shiftName);
        return objDataAccess.ExecuteScaler("TA_SP_CheckShiftName", param);
    }

    /// <summary>Live shifts of the company with this short name.</summary>
    public int CheckShiftShortName(int companyId, string shiftShortName)
    {
        Hashtable param = new Hashtable();
        param.Add("@CompanyId", companyId);
        param.Add("@ShiftShortName", shiftShortName);
        return objDataAccess.ExecuteScaler("TA_SP_CheckShiftShortName", param);
    }

    /// <summary>Other live shifts of the company with this name.</summary>
    public int CheckShiftNameUpdate(int companyId, int shiftId, string shiftName)
    {
        Hashtable param = new Hashtable();
        param.Add("@CompanyId", companyId);
        param.Add("@ShiftId", shiftId);
        param.Add("@ShiftName", shiftName);
        return objDataAccess.ExecuteScaler("TA_SP_CheckShiftNameUpdate", param);
    }

    /// <summary>Other live shifts of the company with this short name.</summary>
    public int CheckShiftShortNameUpdate(int companyId, int shiftId, string shiftShortName)
    {
        Hashtable param = new Hashtable();
        param.Add("@CompanyId", companyId);
        param.Add("@ShiftId", shiftId);
        param.Add("@ShiftShortName", shiftShortName);
        return objDataAccess.ExecuteScaler("TA_SP_CheckShiftShortNameUpdate", param);
    }

    /// <summary>Live default shifts of the company.</summary>
    public int SelectDefaultShiftcount(int companyId)
    {
        Hashtable param = new Hashtable();
        param.Add("@CompanyId", companyId);
        return objDataAccess.ExecuteScaler("TA_SP_SelectDefaultShiftcount", param);
    }

    /// <summary>Live default shifts of the company other than this one.</summary>
    public int SelectDefaultShiftcountForUpdate(int companyId, int shiftId)
    {
        Hashtable param = new Hashtable();
        param.Add("@CompanyId", companyId);
        param.Add("@ShiftId", shiftId);
        return objDataAccess.ExecuteScaler("TA_SP_SelectDefaultShiftcountForUpdate", param);
    }

    /// <summary>
    /// Adds a shift (shiftId 0) or saves an existing one; a default shift replaces the company's
    /// earlier default.
    /// </summary>
    public void InsertShift(int companyId, int shiftId, string shiftName, string shiftShortName, string shiftDescription,
        string shiftStartTime, string shiftEndTime, string firstHalfStartTime, string firstHalfEndTime,
        string secondHalfStartTime, string secondHalfEndTime, string graceInTime, string graceOutTime,
        string breakStartTime1, string breakEndTime1, string breakStartTime2, string breakEndTime2,
        string breakStartTime3, string breakEndTime3, string minTimeOT, string maxTimeOT, float workingDayOverTime,
        string totalWorkingHours, string firstHalfWorkingHours, string secondHalfWorkingHours, string addedBy,
        int defaultShift, int shiftType, int is24HrsShift, int isStraightShift, string straightPresentTime,
        string breakHours, int empCategory, string specialOvertimeStart1, string specialOvertimeStart2,
        string maxShiftWorkHours)
    {
        Hashtable param = new Hashtable();
        param.Add("@CompanyId", companyId);
        param.Add("@ShiftId", shiftId);
        param.Add("@ShiftName", shiftName);
        param.Add("@ShiftShortName", shiftShortName);
        param.Add("@ShiftDescription", shiftDescription);
        param.Add("@ShiftStartTime", shiftStartTime);
        param.Add("@ShiftEndTime", shiftEndTime);
        param.Add("@FirstHalfStartTime", firstHalfStartTime);
        param.Add("@FirstHalfEndTime", firstHalfEndTime);
        param.Add("@SecondHalfStartTime", secondHalfStartTime);
        param.Add("@SecondHalfEndTime", secondHalfEndTime);
        param.Add("@GraceInTime", graceInTime);
        param.Add("@GraceOutTime", graceOutTime);
        param.Add("@BreakStartTime1", breakStartTime1);
        param.Add("@BreakEndTime1", breakEndTime1);
        param.Add("@BreakStartTime2", breakStartTime2);
        param.Add("@BreakEndTime2", breakEndTime2);
        param.Add("@BreakStartTime3", breakStartTime3);
        param.Add("@BreakEndTime3", breakEndTime3);
        param.Add("@MinTimeOT", minTimeOT);
        param.Add("@MaxTimeOT", maxTimeOT);
        param.Add("@WorkingDayOverTime", workingDayOverTime);
        param.Add("@TotalWorkingHours", totalWorkingHours);
        param.Add("@FirstHalfWorkingHours", firstHalfWorkingHours);
        param.Add("@SecondHalfWorkingHours", secondHalfWorkingHours);
        param.Add("@AddedBy", addedBy);
        param.Add("@DefaultShift", defaultShift);
        param.Add("@ShiftType", shiftType);
        param.Add("@Is24HrsShift", is24HrsShift);
        param.Add("@IsStraightShift", isStraightShift);
        param.Add("@StraightPresentTime", straightPresentTime);
        param.Add("@BreakHours", breakHours);
        param.Add("@EmpCategory", empCategory);
        param.Add("@SpecialOvertimeStart1", specialOvertimeStart1);
        param.Add("@SpecialOvertimeStart2", specialOvertimeStart2);
        param.Add("@MaxShiftWorkHours", maxShiftWorkHours);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertShift");
    }

    /// <summary>One shift with its company (Name, Level_Id), category and flags.</summary>
    public DataSet SelectShiftById(int shiftId)
    {
        Hashtable param = new Hashtable();
        param.Add("@ShiftId", shiftId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectShiftById", param);
    }

    /// <summary>How often the shift is in use; above 0 it cannot be deleted.</summary>
    public int CheckShift_Delete(int shiftId)
    {
        Hashtable param = new Hashtable();
        param.Add("@ShiftId", shiftId);
        return objDataAccess.ExecuteScaler("TA_SP_CheckShift_Delete", param);
    }

    /// <summary>Live shifts that clash with the deleted one's names; above 0 it cannot be restored.</summary>
    public int CheckShift_Restore(int shiftId)
    {
        Hashtable param = new Hashtable();
        param.Add("@ShiftId", shiftId);
        return objDataAccess.ExecuteScaler("TA_SP_CheckShift_Restore", param);
    }

    /// <summary>Marks the shifts (comma-separated ids) deleted; mode "TemporaryDelete".</summary>
    public void DeleteShiftAll(string shiftIds, string mode, int empId)
    {
        DeleteShifts(shiftIds, mode, empId);
    }

    /// <summary>Removes the shifts (comma-separated ids); mode "PermanentDelete".</summary>
    public void PermanentDeleteShiftAll(string shiftIds, string mode, int empId)
    {
        DeleteShifts(shiftIds, mode, empId);
    }

    /// <summary>Makes deleted shifts (comma-separated ids) live again; mode "Restore".</summary>
    public void RestoreShiftAll(string shiftIds, string mode, int empId)
    {
        DeleteShifts(shiftIds, mode, empId);
    }

    void DeleteShifts(string shiftIds, string mode, int empId)
    {
        Hashtable param = new Hashtable();
        param.Add("@ShiftIds", shiftIds);
        param.Add("@Mode", mode);
        param.Add("@EmpId", empId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_DeleteShiftAll");
    }

    /// <summary>The shift list: one shift (shiftId) or all, of one company (compId) or all.</summary>
    public DataSet SearchShift(int ShiftId, int CompId)
    {
        Hashtable param = new Hashtable();
        param.Add("@ShiftId", ShiftId);
        param.Add("@CompId", CompId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SearchShift", param);
    }

    /// <summary>The shift list rows whose short name contains the text, of one company (compId) or all.</summary>
    public DataSet SearchShiftByShortName(string ShiftShortname, int CompId)
    {
        Hashtable param = new Hashtable();
        param.Add("@ShiftShortname", ShiftShortname);
        param.Add("@CompId", CompId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SearchShiftByShortName", param);
    }

    /// <summary>The live shifts of a company: Shift_Id, Shift_Name, Shift_ShortName.</summary>
    public DataSet SelectShiftByCompany(int companyId)
    {
        Hashtable param = new Hashtable();
        param.Add("@CompanyId", companyId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectShiftByCompany", param);
    }

    /// <summary>The companies the group sees (companyId 0 = all), for a screen type ("P" = patterns): CompanyId, CompanyName.</summary>
    public DataSet SelectCompanyWithApprovalSettings(string userGroupName, string levelRights, int companyId, string type)
    {
        Hashtable param = new Hashtable();
        param.Add("@UserGroupName", userGroupName);
        param.Add("@LevelRights", levelRights);
        param.Add("@CompanyId", companyId);
        param.Add("@Type", type);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectCompanyWithApprovalSettings", param);
    }

    /// <summary>Saves which requests of a company go through approval, and whether web punches do.</summary>
    public void InsertUpdateApprovalSettings(int companyId, int pattern, int roster, int otApproval, int leaveSanction, int permissionSanction,
        int manualEntry, int onDutyEntry, int shift, int modifiedBy, bool webClockInOut, int shiftApproval)
    {
        Hashtable param = new Hashtable();
        param.Add("@CompanyId", companyId);
        param.Add("@Pattern", pattern);
        param.Add("@Roster", roster);
        param.Add("@OTApproval", otApproval);
        param.Add("@LeaveSanction", leaveSanction);
        param.Add("@PermissionSanction", permissionSanction);
        param.Add("@ManualEntry", manualEntry);
        param.Add("@OnDutyEntry", onDutyEntry);
        param.Add("@Shift", shift);
        param.Add("@ModifiedBy", modifiedBy);
        param.Add("@WebClockInOut", webClockInOut);
        param.Add("@ShiftApproval", shiftApproval);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertUpdateApprovalSettings");
    }

    /// <summary>The work locations (landmarks) a shift allocation may name: LocationId, LocationName.</summary>
    public DataSet SelectLocation()
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectLocation", new Hashtable());
    }
}
