using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Discrepancies (T18): days of the processed attendance with a missing in or out punch, or absent,
/// and their corrected punches entered as manual entries.
/// </summary>
public partial class DiscrepancyEventData
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>
    /// Days with an in and no out ("O") or an out and no in ("I"): CLK_ID, Employee_Code_Id, EmployeeAutoId,
    /// Employee_Name, ClockDate, Shift_Id, Shift_StartTime, Shift_EndTime, ShiftInDateTime, MaxHoursBeforeShift,
    /// WeeklyOffStartHours, In/Out Date, Time, PunchType, ReaderID, Reason, DiscrepancyType, ManualEntryExists.
    /// </summary>
    public DataSet SelectDiscrepancyList(string fromDate, string toDate, string employeeId, int shiftId, string employeeName,
        string status, int empCategory, int empType, string userGroupName, string gradeLevel, string swipeCard, int companyId,
        int parentLevelId, int empAutoId)
    {
        Hashtable param = Filters(fromDate, toDate, employeeId, shiftId, employeeName, status, empCategory, empType,
            userGroupName, gradeLevel, swipeCard, companyId, parentLevelId);
        param.Add("@EmpAutoId", empAutoId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectDiscrepancyList", param);
    }

    /// <summary>The absent days ("A"), with the columns of the discrepancy list.</summary>
    public DataSet SelectAbsentRecords(string fromDate, string toDate, string employeeId, int shiftId, string employeeName,
        string status, int empCategory, int empType, string userGroupName, string gradeLevel, string swipeCard, int companyId,
        int parentLevelId)
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectAbsentRecords", Filters(fromDate, toDate, employeeId, shiftId,
            employeeName, status, empCategory, empType, userGroupName, gradeLevel, swipeCard, companyId, parentLevelId));
    }

    Hashtable Filters(string fromDate, string toDate, string employeeId, int shiftId, string employeeName, string status,
        int empCategory, int empType, string userGroupName, string gradeLevel, string swipeCard, int companyId, int parentLevelId)
    {
        Hashtable param = new Hashtable();
        param.Add("@FromDate", fromDate ?? "");
        param.Add("@ToDate", toDate ?? "");
        param.Add("@EmployeeId", employeeId ?? "");
        param.Add("@ShiftId", shiftId);
        param.Add("@EmployeeName", employeeName ?? "");
        param.Add("@Status", status ?? "");
        param.Add("@EmpCategory", empCategory);
        param.Add("@EmpType", empType);
        param.Add("@UserGroupName", userGroupName ?? "");
        param.Add("@GradeLevel", gradeLevel ?? "");
        param.Add("@SwipeCard", swipeCard ?? "");
        param.Add("@CompanyId", companyId);
        param.Add("@ParentLevelId", parentLevelId);
        return param;
    }

    /// <summary>The discrepancy of one employee (code) on a day, for the pop-up.</summary>
    public DataSet SelectDiscrepancyData(string employeeId, string date)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId ?? "");
        param.Add("@Date", date ?? "");
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectDiscrepancyData", param);
    }

    /// <summary>The shift of the employee (auto id) on the day; -1 a weekly off.</summary>
    public int GetShiftIdBeforeWeekOff(int employeeId, string shiftDate)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        param.Add("@ShiftDate", shiftDate);
        return objDataAccess.ExecuteScaler("TA_SP_GetShiftIdBeforeWeekOff", param);
    }

    /// <summary>The in or out punch types of a reader: PunchType (value-name), PunchType_Id.</summary>
    public DataSet LoadingPunchTypes(string readerId, string reader)
    {
        Hashtable param = new Hashtable();
        param.Add("@ReaderId", readerId ?? "");
        param.Add("@Reader", reader ?? "");
        return objDataAccess.GetStoredProcCommand("TA_SP_LoadingPunchTypes", param);
    }

    /// <summary>The terminal of a reader id: Reader_Id.</summary>
    public DataSet SelectMatchingDevice(string readerId, string reader)
    {
        Hashtable param = new Hashtable();
        param.Add("@ReaderId", readerId ?? "");
        param.Add("@Reader", reader ?? "");
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectMatchingDevice", param);
    }

    /// <summary>The reader's punch type of that name or kind (In, Out); empty when it has none.</summary>
    public string CheckPunchTypeForDiscrepancy(string readerId, string punchType)
    {
        Hashtable param = new Hashtable();
        param.Add("@ReaderId", readerId ?? "");
        param.Add("@PunchType", punchType ?? "");
        DataSet ds = objDataAccess.GetStoredProcCommand("TA_SP_CheckPunchTypeForDiscrepancy", param);
        return ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 ? Convert.ToString(ds.Tables[0].Rows[0]["PunchType"]) : string.Empty;
    }

    /// <summary>Enters the corrected punches of a discrepancy as a manual entry with the status given.</summary>
    public void InsertDiscrepancy(string employeeCodeId, string inDate, string inTime, string inPunchType, int inReader,
        string outDate, string outTime, string outPunchType, int outReader, int nightPunch, string status, string remarks)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeCodeId", employeeCodeId);
        param.Add("@InDate", inDate ?? "");
        param.Add("@InTime", inTime ?? "");
        param.Add("@InPunchType", inPunchType ?? "");
        param.Add("@InReader", inReader);
        param.Add("@OutDate", outDate ?? "");
        param.Add("@OutTime", outTime ?? "");
        param.Add("@OutPunchType", outPunchType ?? "");
        param.Add("@OutReader", outReader);
        param.Add("@NightPunch", nightPunch);
        param.Add("@Status", status ?? "");
        param.Add("@Remarks", remarks ?? "");
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertDiscrepancy");
    }
}
