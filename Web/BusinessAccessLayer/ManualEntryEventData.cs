using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Manual and web punches.
/// </summary>
public partial class ManualEntryEventData
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>
    /// Records one punch of an employee (code) on a day. An in punch fills the in date, time, type
    /// and terminal, an out punch the out ones; the other side is passed empty.
    /// </summary>
    public void InsertManualEntry(string employeeId, DateTime punchDate, string inDate, string inTime, string inPunchType,
        string outDate, string outTime, string outPunchType, int inTerminal, int outTerminal, string reason,
        int approvedBy, string workFlowStatus, string workFlowDate, int addedBy, string yearSettingsId,
        int specialEntry, int entryType)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        param.Add("@PunchDate", punchDate);
        param.Add("@InDate", inDate);
        param.Add("@InTime", inTime);
        param.Add("@InPunchType", inPunchType);
        param.Add("@OutDate", outDate);
        param.Add("@OutTime", outTime);
        param.Add("@OutPunchType", outPunchType);
        param.Add("@InTerminal", inTerminal);
        param.Add("@OutTerminal", outTerminal);
        param.Add("@Reason", reason);
        param.Add("@ApprovedBy", approvedBy);
        param.Add("@WorkFlowStatus", workFlowStatus);
        param.Add("@WorkFlowDate", workFlowDate);
        param.Add("@AddedBy", addedBy);
        param.Add("@YearSettingsId", yearSettingsId);
        param.Add("@SpecialEntry", specialEntry);
        param.Add("@EntryType", entryType);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertManualEntry");
    }

    /// <summary>
    /// The live employee with this code among those the signed-in user may see (the level ids
    /// given, comma-separated, or all; under parentLevelId when it is not 0): "Employee Name",
    /// Employee_Id, TitleName, ReportingTo_Name, LeaveApproval_Name, DepartmentName.
    /// </summary>
    public DataSet SelectEmpName(int empAutoId, string empCode, string userGroupName, string gradeLevel, string levelIds, int parentLevelId, string isFrom)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmpAutoId", empAutoId);
        param.Add("@EmpCode", empCode);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@LevelIds", levelIds);
        param.Add("@ParentLevelId", parentLevelId);
        param.Add("@IsFrom", isFrom);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectEmpName", param);
    }

    /// <summary>The organisation entry an employee belongs to; 0 when none.</summary>
    public int GettingParentLevelidUsingEmpAutoID(int employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        return objDataAccess.ExecuteScaler("TA_SP_GettingParentLevelidUsingEmpAutoID", param);
    }

    /// <summary>The live employees who ride the route: Employee_Code_Id, EmployeeName.</summary>
    public DataSet SelectEmployeesBasedOnRoutes(int routeId, string inDate, int empAutoId, string mode)
    {
        Hashtable param = new Hashtable();
        param.Add("@RouteId", routeId);
        param.Add("@InDate", inDate);
        param.Add("@EmpAutoId", empAutoId);
        param.Add("@Mode", mode);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectEmployeesBasedOnRoutes", param);
    }

    /// <summary>
    /// The manual entries matching the list's filters (name, code, card, entry type 0 all / 1 manual /
    /// 2 on duty, punch dates MM/dd/yyyy); an individual user's group sees only its own entries.
    /// </summary>
    public DataSet SelectManualTimeEntry(string employeeName, string employeeId, string swipeCardNo, int entryType,
        string startDate, string endDate, string userGroupName, int empAutoId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeName", employeeName);
        param.Add("@EmployeeId", employeeId);
        param.Add("@SwipeCardNo", swipeCardNo);
        param.Add("@EntryType", entryType);
        param.Add("@StartDate", startDate);
        param.Add("@EndDate", endDate);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@EmpAutoId", empAutoId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectManualTimeEntry", param);
    }

    /// <summary>
    /// Records a missed in and/or out punch (dates MM/dd/yyyy) of an employee (code) as a pending
    /// manual entry and returns its id; the database refuses duplicates and impossible times.
    /// </summary>
    public int AddManualTimeEntry(string employeeId, string inDate, string inTime, string inPunchType, string outDate,
        string outTime, string outPunchType, string reason, int addedBy)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        param.Add("@InDate", inDate);
        param.Add("@InTime", inTime);
        param.Add("@InPunchType", inPunchType);
        param.Add("@OutDate", outDate);
        param.Add("@OutTime", outTime);
        param.Add("@OutPunchType", outPunchType);
        param.Add("@Reason", reason);
        param.Add("@AddedBy", addedBy);
        return objDataAccess.ExecuteScaler("TA_SP_AddManualTimeEntry", param);
    }

    /// <summary>
    /// Deletes a manual entry.
    /// </summary>
    public void DeleteManualTimeEntry(long manualTimeEntryId, long deletedBy)
    {
        Hashtable param = new Hashtable();
        param.Add("@ManualTimeEntryId", manualTimeEntryId);
        param.Add("@DeletedBy", deletedBy);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_DeleteManualTimeEntry");
    }

    /// <summary>
    /// The manual entries the approver may decide on (those of the employees reporting to the
    /// approver, and forwarded ones of those whose sanction authority the approver is), filtered by
    /// levels, status, employee and punch dates.
    /// </summary>
    public DataTable GetManualEntrySanctionDetails(int empAutoId, string levelId, string status, string employeeId, string employeeName,
        int employeeCategory, int employeeType, DateTime fromDate, DateTime toDate, string swipeCard, string userGroupName, Int16 parentLevelId)
    {
        return SelectManualEntrySanction(empAutoId, levelId, status, employeeId, employeeName, employeeCategory, employeeType,
            fromDate.ToString("MM/dd/yyyy"), toDate.ToString("MM/dd/yyyy"), swipeCard, userGroupName, parentLevelId, 0);
    }

    /// <summary>
    /// The manual entries of every employee for SuperAdmin and groups with special rights, filtered
    /// by levels, status, employee and punch dates (MM/dd/yyyy).
    /// </summary>
    public DataTable GetManualEntrySanctionDetailsForSuperAdmin(int empAutoId, string levelId, string status, string employeeId, string employeeName,
        int employeeCategory, int employeeType, string fromDate, string toDate, string swipeCard, string userGroupName, Int16 parentLevelId)
    {
        return SelectManualEntrySanction(empAutoId, levelId, status, employeeId, employeeName, employeeCategory, employeeType,
            fromDate, toDate, swipeCard, userGroupName, parentLevelId, 1);
    }

    DataTable SelectManualEntrySanction(int empAutoId, string levelId, string status, string employeeId, string employeeName,
        int employeeCategory, int employeeType, string fromDate, string toDate, string swipeCard, string userGroupName, Int16 parentLevelId, int allEmployees)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmpAutoId", empAutoId);
        param.Add("@LevelId", levelId);
        param.Add("@Status", status);
        param.Add("@EmployeeId", employeeId);
        param.Add("@EmployeeName", employeeName);
        param.Add("@EmployeeCategory", employeeCategory);
        param.Add("@EmployeeType", employeeType);
        param.Add("@FromDate", fromDate);
        param.Add("@ToDate", toDate);
        param.Add("@SwipeCard", swipeCard);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@ParentLevelId", parentLevelId);
        param.Add("@AllEmployees", allEmployees);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetManualEntrySanctionDetails", param).Tables[0];
    }

    /// <summary>
    /// Gives the entries of the XML (ManualTimeEntry_Id elements) the status, remarks and approver:
    /// UpdateCount, and ProcessedDataCount for entries already decided that stay as they are.
    /// </summary>
    public DataSet UpdateManualTimeEntrySanction_Group(string status, string remarks, int approvedBy, string xmlData)
    {
        Hashtable param = new Hashtable();
        param.Add("@Status", status);
        param.Add("@Remarks", remarks);
        param.Add("@ApprovedBy", approvedBy);
        param.Add("@XmlData", xmlData);
        return objDataAccess.GetStoredProcCommand("TA_SP_UpdateManualTimeEntrySanction_Group", param);
    }

    /// <summary>
    /// One manual entry with its employee, dates, times, punch types, entrance (of the in or out
    /// terminal), reason, status, remarks and whether it is an on-duty entry.
    /// </summary>
    public DataSet SelectManualEntryById(long manualTimeEntryId)
    {
        Hashtable param = new Hashtable();
        param.Add("@ManualTimeEntryId", manualTimeEntryId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectManualEntryById", param);
    }

    /// <summary>
    /// Gives one entry a new status, remarks and approver unless attendance processing has already
    /// used it; returns 1 for such an entry (left as it is), 0 otherwise.
    /// </summary>
    public int UpdateManualTimeEntrySanction(int manualTimeEntryId, string status, string remarks, int approvedBy)
    {
        Hashtable param = new Hashtable();
        param.Add("@ManualTimeEntryId", manualTimeEntryId);
        param.Add("@Status", status);
        param.Add("@Remarks", remarks);
        param.Add("@ApprovedBy", approvedBy);
        return objDataAccess.ExecuteScaler("TA_SP_UpdateManualTimeEntrySanction", param);
    }
}
