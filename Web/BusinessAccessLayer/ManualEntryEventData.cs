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
}
