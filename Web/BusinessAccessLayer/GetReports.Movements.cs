/*
 * Wraps the schedule filter look-up and two swipe (movement) reports. Each method fills a
 * Hashtable of parameters and returns the DataSet that objDataAccess brings back. The two reports
 * send the same keys except that the unmatched one adds "@PunchType", so a filter added to one
 * usually belongs in the other. Both take empAutoId as a long and a trailing num that is forwarded
 * as "@num" unchanged.
 */
using System;
using System.Collections;
using System.Data;

/// <summary>Members of GetReports that the attendance and exception report filter pages call.</summary>
public partial class GetReports
{

    /// <summary>Procedure TA_SP_GetWhatsAppSchedulerFilterDetails: the saved filters of a WhatsApp report schedule.</summary>
    public DataSet GetWhatsAppSchedulerFilterDetails(int whatsAppScheduleId)
    {
        Hashtable param = new Hashtable();
        // The key is spelled "@WhatsAppScheduleID", with a capital ID. Hashtable keys are
        // case-sensitive, so this exact spelling is what gets sent.
        param.Add("@WhatsAppScheduleID", whatsAppScheduleId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetWhatsAppSchedulerFilterDetails", param);
    }

    /// <summary>Procedure TA_SP_SelectMovementsEntryReport: the swipes of the period (all, first and last, without matched punches).</summary>
    public DataSet SelectMovementsEntryReport(string empId, string level, string dtFrom, string dtTo, string employeeName, int shft, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string swipeCard, int parentLevelid, int designation, string gender, string fromTime, string toTime, int reportType, string punchType, long empAutoId, int num)
    {
        Hashtable param = new Hashtable();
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
        param.Add("@swipeCard", swipeCard);
        param.Add("@ParentLevelId", parentLevelid);
        param.Add("@Designation", designation);
        param.Add("@Gender", gender);
        // fromTime and toTime are strings passed through untouched, so the caller sets their
        // format. reportType is an int.
        param.Add("@FromTime", fromTime);
        param.Add("@ToTime", toTime);
        param.Add("@ReportType", reportType);
        // punchType is the only key this method sends that the matched report does not.
        param.Add("@PunchType", punchType);
        param.Add("@empAutoId", empAutoId);
        param.Add("@num", num);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectMovementsEntryReport", param);
    }

    /// <summary>Procedure TA_SP_SelectMatchedMovementsEntryReport: the swipes of the period paired in/out (matched) or the other punches.</summary>
    public DataSet SelectMatchedMovementsEntryReport(string empId, string level, string dtFrom, string dtTo, string employeeName, int shft, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string swipeCard, int parentLevelid, int designation, string gender, string fromTime, string toTime, int reportType, long empAutoId, int num)
    {
        Hashtable param = new Hashtable();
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
        param.Add("@swipeCard", swipeCard);
        param.Add("@ParentLevelId", parentLevelid);
        param.Add("@Designation", designation);
        param.Add("@Gender", gender);
        // These are the unmatched report's keys minus "@PunchType". The signature drops punchType
        // too, so every argument after reportType sits one place earlier than in the unmatched
        // call.
        param.Add("@FromTime", fromTime);
        param.Add("@ToTime", toTime);
        param.Add("@ReportType", reportType);
        param.Add("@empAutoId", empAutoId);
        param.Add("@num", num);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectMatchedMovementsEntryReport", param);
    }
}
