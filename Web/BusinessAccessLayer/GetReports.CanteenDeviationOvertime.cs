/*
 * Wrappers that turn report filter arguments into a Hashtable of procedure parameters and return
 * the DataSet that objDataAccess yields. The schedule look-up takes only an id, and its two tables
 * are what the report pages read back as saved filters and report type. The canteen, deviation and
 * overtime reports take the usual employee filters. The deviation and overtime calls share
 * fourteen keys, and the deviation call adds "@ReportType".
 */
using System;
using System.Collections;
using System.Data;

/// <summary>Members of GetReports that the canteen, deviation and overtime muster reports call, and the saved filters of a mail schedule that the report pages read.</summary>
public partial class GetReports
{
    /// <summary>Procedure TA_SP_GetEmailSchedulerFilterDetails: the saved filters (table 0) and report type (table 1) of a mail schedule.</summary>
    public DataSet GetEmailSchedulerFilterDetails(int scheduleId)
    {
        Hashtable param = new Hashtable();
        // Nothing here checks that the schedule id exists. The DataSet goes back exactly as
        // returned.
        param.Add("@ScheduleId", scheduleId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetEmailSchedulerFilterDetails", param);
    }

    /// <summary>Procedure TA_SP_SelectCanteenReport: canteen swipes of the period (Table) with the header (Table1).</summary>
    public DataSet SelectCanteenReport(string empId, string level, string dtFrom, string dtTo, string employeeName, int shft, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, int parentLevelid, int designation, string gender, string occasionType, long empAutoId, int export)
    {
        Hashtable param = new Hashtable();
        // empId comes first here, before level and the dates, unlike several other reports.
        // Arguments are positional, so a caller copying another report's call has to reorder them.
        param.Add("@EmpId", empId);
        param.Add("@Level", level);
        param.Add("@FromDate", dtFrom);
        param.Add("@ToDate", dtTo);
        param.Add("@EmployeeName", employeeName);
        param.Add("@Shift", shft);
        param.Add("@EmployeeCategory", employeeCategory);
        param.Add("@EmployeeType", employeeType);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@ParentLevelId", parentLevelid);
        param.Add("@Designation", designation);
        param.Add("@Gender", gender);
        param.Add("@OccasionType", occasionType);
        // empAutoId is a long and export an int, and each is boxed as its declared type.
        param.Add("@empAutoId", empAutoId);
        param.Add("@Export", export);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectCanteenReport", param);
    }

    /// <summary>Procedure TA_SP_GetDeviationEmployeesDetails: per employee and day, worked hours against shift hours.</summary>
    public DataSet GetDeviationEmployeesDetails(string empId, string employeeName, string level, string employeeCategory, string employeeType, string userGroupName, string gradeLevel, string swipeCard, int parentLevelid, string fromDate, string toDate, int designation, string gender, int empAutoId, string reportType)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmpId", empId);
        param.Add("@EmployeeName", employeeName);
        param.Add("@Level", level);
        // Category and type are strings in this method, while the canteen report takes ints, so
        // the procedure receives text such as "3" and not the number 3.
        param.Add("@EmployeeCategory", employeeCategory);
        param.Add("@EmployeeType", employeeType);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@swipeCard", swipeCard);
        param.Add("@ParentLevelId", parentLevelid);
        param.Add("@FromDate", fromDate);
        param.Add("@ToDate", toDate);
        param.Add("@Designation", designation);
        param.Add("@Gender", gender);
        param.Add("@empAutoId", empAutoId);
        // reportType is a string, and it is the only key this method sends beyond the overtime
        // method's set.
        param.Add("@ReportType", reportType);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetDeviationEmployeesDetails", param);
    }

    /// <summary>Procedure TA_SP_GetEmployeesWorkHours_OvertimeDetails: the overtime muster (table 0) and the day captions (table 1).</summary>
    public DataSet GetEmployeesWorkHours_OvertimeDetails(string empId, string employeeName, string level, string employeeCategory, string employeeType, string userGroupName, string gradeLevel, string swipeCard, int parentLevelid, string fromDate, string toDate, int designation, string gender, int empAutoId)
    {
        Hashtable param = new Hashtable();
        // The keys and types are the deviation call's without "@ReportType". A filter added to one
        // of the two methods has to be added to the other by hand to keep them alike.
        param.Add("@EmpId", empId);
        param.Add("@EmployeeName", employeeName);
        param.Add("@Level", level);
        param.Add("@EmployeeCategory", employeeCategory);
        param.Add("@EmployeeType", employeeType);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@swipeCard", swipeCard);
        param.Add("@ParentLevelId", parentLevelid);
        param.Add("@FromDate", fromDate);
        param.Add("@ToDate", toDate);
        param.Add("@Designation", designation);
        param.Add("@Gender", gender);
        param.Add("@empAutoId", empAutoId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetEmployeesWorkHours_OvertimeDetails", param);
    }
}
