using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// The month rows of the shift allocation: a row per employee and month with the
/// shift id of each day, for the view/modify pop-up and the shift export.
/// </summary>
public partial class GetReports
{
    /// <summary>The permanent allocation's month rows of the period (MM/dd/yyyy) and filters.</summary>
    public DataSet SelectShiftAllocationReport(string fromDate, string toDate, string employeeName, string level, string employeeId,
        int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string swipeCard, int parentId,
        int designationId, string gender, int religionId, long empAutoId)
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectShiftAllocationReport", ReportParameters(fromDate, toDate, employeeName,
            level, employeeId, employeeCategory, employeeType, userGroupName, gradeLevel, swipeCard, parentId, designationId, gender, religionId, empAutoId));
    }

    /// <summary>The temporary allocation's month rows, as SelectShiftAllocationReport.</summary>
    public DataSet SelectTempShiftAllocationReport(string fromDate, string toDate, string employeeName, string level, string employeeId,
        int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string swipeCard, int parentId,
        int designationId, string gender, int religionId, long empAutoId)
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectTempShiftAllocationReport", ReportParameters(fromDate, toDate, employeeName,
            level, employeeId, employeeCategory, employeeType, userGroupName, gradeLevel, swipeCard, parentId, designationId, gender, religionId, empAutoId));
    }

    Hashtable ReportParameters(string fromDate, string toDate, string employeeName, string level, string employeeId,
        int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string swipeCard, int parentId,
        int designationId, string gender, int religionId, long empAutoId)
    {
        Hashtable param = new Hashtable();
        param.Add("@FromDate", fromDate);
        param.Add("@ToDate", toDate);
        param.Add("@EmployeeName", employeeName);
        param.Add("@Level", level);
        param.Add("@EmployeeId", employeeId);
        param.Add("@EmployeeCategory", employeeCategory);
        param.Add("@EmployeeType", employeeType);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@SwipeCard", swipeCard);
        param.Add("@ParentId", parentId);
        param.Add("@DesignationId", designationId);
        param.Add("@Gender", gender);
        param.Add("@ReligionId", religionId);
        param.Add("@EmpAutoId", empAutoId);
        return param;
    }

    /// <summary>The export's month rows of the permanent allocation (name, code, Year, Month, days 1..31, Gender, Company_Name, ...).</summary>
    public DataSet ExportShiftAllocation(int empAutoId, string fromDate, string toDate, string employeeName, string level, string employeeId,
        int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string swipeCard, int parentId, int designationId, string gender)
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_ExportShiftAllocation", ExportParameters(empAutoId, fromDate, toDate, employeeName,
            level, employeeId, employeeCategory, employeeType, userGroupName, gradeLevel, swipeCard, parentId, designationId, gender));
    }

    /// <summary>The export's month rows of the temporary allocation.</summary>
    public DataSet ExportTempShiftAllocation(int empAutoId, string fromDate, string toDate, string employeeName, string level, string employeeId,
        int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string swipeCard, int parentId, int designationId, string gender)
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_ExportTempShiftAllocation", ExportParameters(empAutoId, fromDate, toDate, employeeName,
            level, employeeId, employeeCategory, employeeType, userGroupName, gradeLevel, swipeCard, parentId, designationId, gender));
    }

    Hashtable ExportParameters(int empAutoId, string fromDate, string toDate, string employeeName, string level, string employeeId,
        int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string swipeCard, int parentId, int designationId, string gender)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmpAutoId", empAutoId);
        param.Add("@FromDate", fromDate);
        param.Add("@ToDate", toDate);
        param.Add("@EmployeeName", employeeName);
        param.Add("@Level", level);
        param.Add("@EmployeeId", employeeId);
        param.Add("@EmployeeCategory", employeeCategory);
        param.Add("@EmployeeType", employeeType);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@SwipeCard", swipeCard);
        param.Add("@ParentId", parentId);
        param.Add("@DesignationId", designationId);
        param.Add("@Gender", gender);
        return param;
    }

    /// <summary>Every shift: Shift_Id, Shift_ShortName.</summary>
    public DataTable GetShiftShortName()
    {
        return objDataAccess.ExecuteDataSet("TA_SP_GetShiftShortName").Tables[0];
    }
}

/// <summary>Nearest-shift allocation (T14).</summary>
public partial class GetReports
{
    /// <summary>
    /// Per employee and day of the period (MM/dd/yyyy) with a first in-punch, the company shift
    /// whose start lies nearest to it: AutoID, Employee_Code_Id, EmployeeName, ShiftDate, ASIT (the
    /// punch), SST (the start of the shift allocated), NMS (the nearest shift), EmployeeAutoID,
    /// Format (the day), CompanyId, ShiftID (the nearest shift's id).
    /// </summary>
    public DataSet GetNearestShiftDetails_ShiftAllocation(string fromDate, string employeeId, int shift, string employeeName,
        int employeeCategory, int employeeType, string userGroupName, string gradeLevel, int parentId, int designationId,
        string gender, long empAutoId, string toDate)
    {
        Hashtable param = new Hashtable();
        param.Add("@FromDate", fromDate);
        param.Add("@EmployeeId", employeeId);
        param.Add("@Shift", shift);
        param.Add("@EmployeeName", employeeName);
        param.Add("@EmployeeCategory", employeeCategory);
        param.Add("@EmployeeType", employeeType);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@ParentId", parentId);
        param.Add("@DesignationId", designationId);
        param.Add("@Gender", gender);
        param.Add("@EmpAutoId", empAutoId);
        param.Add("@ToDate", toDate);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetNearestShiftDetails_ShiftAllocation", param);
    }
}
