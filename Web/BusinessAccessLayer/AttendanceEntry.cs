using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Monthly attendance entry (T27): the employees of a month with their present, leave and other
/// days, and the update of one employee's present and other days.
/// </summary>
public partial class AttendanceEntry
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>
    /// Mode "Select": the employees matching the filters (blank/0/"All" = any) with Employee_Id,
    /// Employee_Code_Id, Employee_Name, TotalDays, PresentDays, OD, EL, CL, SL, LOP, DifferentDays of
    /// the month. Mode "Update": stores empId's present and other days; one row, "0" when stored.
    /// </summary>
    public DataSet GetAttendanceReport(string swipeCard, string employeeName, string employeeId, int categoryId, int typeId, int designationId,
        string gender, int month, int year, string userGroupName, string gradeLevel, short parentLevelId, string empId,
        decimal presentDays, decimal differentDays, string mode)
    {
        Hashtable param = new Hashtable();
        param.Add("@SwipeCard", swipeCard);
        param.Add("@EmployeeName", employeeName);
        param.Add("@EmployeeId", employeeId);
        param.Add("@CategoryId", categoryId);
        param.Add("@TypeId", typeId);
        param.Add("@DesignationId", designationId);
        param.Add("@Gender", gender);
        param.Add("@Month", month);
        param.Add("@Year", year);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@ParentLevelId", parentLevelId);
        param.Add("@EmpId", empId);
        param.Add("@PresentDays", presentDays);
        param.Add("@DifferentDays", differentDays);
        param.Add("@Mode", mode);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetAttendanceReport", param);
    }
}
