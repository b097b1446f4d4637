/*
 * Attendance, monthly and leave-note wrappers over stored procedures. Each method packs its
 * arguments into a Hashtable keyed by parameter name and runs a procedure through objDataAccess.
 * The two monthly reports share one builder, MonthlyParams, so they always send the same seventeen
 * keys, and a change there reaches both. The daily report runs whichever procedure name its caller
 * passes, while every other method names its own. The note writes use the parameter-first overload
 * and return nothing, and the note select returns the DataSet.
 */
using System;
using System.Collections;
using System.Data;

/// <summary>Members of GetReports that the attendance, leave and payroll report filter pages call.</summary>
public partial class GetReports
{

    /// <summary>Daily attendance: the procedure the page names (Proc_TA_RptDailyAttendance).</summary>
    public DataSet SelectDailyAttendanceReport(string procedureName, string level, string dtFrom, string employeeName, string empId, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, int parentLevelid, int designation, string gender, int shft, long empAutoId, int location)
    {
        // A Hashtable keeps no insertion order, so the sequence of Add calls carries no meaning.
        // Only the key text ties a value to a procedure parameter, and adding the same key twice
        // would throw ArgumentException.
        Hashtable param = new Hashtable();
        param.Add("@Level", level);
        param.Add("@FromDate", dtFrom);
        param.Add("@EmployeeName", employeeName);
        param.Add("@EmpId", empId);
        param.Add("@EmployeeCategory", employeeCategory);
        param.Add("@EmployeeType", employeeType);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@ParentLevelId", parentLevelid);
        param.Add("@Designation", designation);
        param.Add("@Gender", gender);
        param.Add("@Shift", shft);
        // empAutoId is a long here and is boxed as Int64.
        param.Add("@empAutoId", empAutoId);
        param.Add("@Location", location);
        // The procedure run is the caller's string, so these same fourteen keys go to whatever
        // procedure is named.
        return objDataAccess.GetStoredProcCommand(procedureName, param);
    }

    /// <summary>Procedure TA_SP_DetailAttendanceforExportTally.</summary>
    public DataSet Select_DetailAttendanceforExportTally(string dtFrom, string dtTo, string empId, string employeeName, string level, string userGroupName, string gradeLevel, string swipeCard, int parentLevelid, int designation, string gender, int employeeCategory, int employeeType, int empAutoId)
    {
        Hashtable param = new Hashtable();
        param.Add("@FromDate", dtFrom);
        param.Add("@ToDate", dtTo);
        param.Add("@EmpId", empId);
        param.Add("@EmployeeName", employeeName);
        param.Add("@Level", level);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        // The key keeps its lower-case spelling "@swipeCard". Default Hashtable keys compare
        // case-sensitively, so "@SwipeCard" would be a different entry.
        param.Add("@swipeCard", swipeCard);
        param.Add("@ParentLevelId", parentLevelid);
        param.Add("@Designation", designation);
        param.Add("@Gender", gender);
        param.Add("@EmployeeCategory", employeeCategory);
        param.Add("@EmployeeType", employeeType);
        param.Add("@empAutoId", empAutoId);
        return objDataAccess.GetStoredProcCommand("TA_SP_DetailAttendanceforExportTally", param);
    }

    /// <summary>
    /// Builds the shared seventeen-key table for the two monthly reports. Its empAutoId parameter
    /// is a long, so an int from a caller is widened (42 becomes 42L) and the key always holds a
    /// boxed long.
    /// </summary>
    Hashtable MonthlyParams(string minWorkHours, string dtFrom, string dtTo, string employeeName, string level, string empId, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string swipeCard, int parentLevelid, int designation, string gender, int shft, int monthlydataLoading, long empAutoId)
    {
        Hashtable param = new Hashtable();
        param.Add("@MinWorkHours", minWorkHours);
        param.Add("@FromDate", dtFrom);
        param.Add("@ToDate", dtTo);
        param.Add("@EmployeeName", employeeName);
        param.Add("@Level", level);
        param.Add("@EmpId", empId);
        param.Add("@EmployeeCategory", employeeCategory);
        param.Add("@EmployeeType", employeeType);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@swipeCard", swipeCard);
        param.Add("@ParentLevelId", parentLevelid);
        param.Add("@Designation", designation);
        param.Add("@Gender", gender);
        param.Add("@Shift", shft);
        param.Add("@MonthlydataLoading", monthlydataLoading);
        param.Add("@empAutoId", empAutoId);
        return param;
    }

    /// <summary>Procedure TA_SP_SelectMonthlyAttendance_Ardlysis.</summary>
    public DataSet SelectMonthlyAttendance_Ardlysis(string minWorkHours, string dtFrom, string dtTo, string employeeName, string level, string empId, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string swipeCard, int parentLevelid, int designation, string gender, int shft, int monthlydataLoading, long empAutoId, int p17)
    {
        // The arguments are handed on by position. With so many strings in a row, a swap such as
        // dtFrom for dtTo still compiles and shows up only in the report.
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectMonthlyAttendance_Ardlysis", MonthlyParams(minWorkHours, dtFrom, dtTo, employeeName, level, empId, employeeCategory, employeeType, userGroupName, gradeLevel, swipeCard, parentLevelid, designation, gender, shft, monthlydataLoading, empAutoId));
    }

    /// <summary>Procedure TA_SP_SelectMonthlyAttendanceDetailReport.</summary>
    public DataSet SelectMonthlyAttendanceDetailReport(string minWorkHours, string dtFrom, string dtTo, string employeeName, string level, string empId, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string swipeCard, int parentLevelid, int designation, string gender, int shft, int monthlydataLoading, int empAutoId)
    {
        // This variant takes empAutoId as an int, which the MonthlyParams call widens to long, so
        // both monthly reports send the same type.
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectMonthlyAttendanceDetailReport", MonthlyParams(minWorkHours, dtFrom, dtTo, employeeName, level, empId, employeeCategory, employeeType, userGroupName, gradeLevel, swipeCard, parentLevelid, designation, gender, shft, monthlydataLoading, empAutoId));
    }

    /// <summary>Procedure TA_SP_InsertLeaveAnalysisNotes_Angler.</summary>
    public void InsertLeaveAnalysisNotes_Angler(string notes, string entryDate, string createdBy)
    {
        Hashtable param = new Hashtable();
        // entryDate and createdBy travel as strings and are not parsed here.
        param.Add("@Notes", notes);
        param.Add("@EntryDate", entryDate);
        param.Add("@CreatedBy", createdBy);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertLeaveAnalysisNotes_Angler");
    }

    /// <summary>Procedure TA_SP_UpdateLeaveAnalysisNotes_Angler (mode D deletes the note).</summary>
    public void UpdateLeaveAnalysisNotes_Angler(string mode, int rowId, string notes, string modifiedBy, string entryDate)
    {
        Hashtable param = new Hashtable();
        // mode is sent as given. No value, D or any other, is checked here.
        param.Add("@Mode", mode);
        param.Add("@RowId", rowId);
        param.Add("@Notes", notes);
        param.Add("@ModifiedBy", modifiedBy);
        param.Add("@EntryDate", entryDate);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_UpdateLeaveAnalysisNotes_Angler");
    }

    /// <summary>Procedure TA_SP_SelectLeaveAnalysisNotes_Angler: the notes of the day's month (the leave analysis page's notes grid).</summary>
    public DataSet SelectLeaveAnalysisNotes_Angler(string date)
    {
        Hashtable param = new Hashtable();
        // The date goes through as the caller's string. Which month it selects is left to the
        // procedure, since nothing here derives a month from it.
        param.Add("@Date", date);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectLeaveAnalysisNotes_Angler", param);
    }
}
