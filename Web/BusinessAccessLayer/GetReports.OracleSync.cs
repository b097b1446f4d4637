using System.Collections;
using System.Data;

/// <summary>The month's attendance that the Oracle synchronisation sends (Y09).</summary>
public partial class GetReports
{
    /// <summary>
    /// Per employee of the filters (code, name, organisation nodes, designation, gender, category,
    /// type; 0/"Both"/empty for any) the attendance of the month closed for the month and year:
    /// "Employee Id", "Employee Name", SwipeCardNo, Gender, Present, Absent, WeeklyOff, Holiday, the
    /// late/early/OT/permission columns, PayDays, TotalDays, Month, then one column per leave type
    /// taken in the month (at most ten).
    /// </summary>
    public DataSet GetDetailedAttendance_OracleSync(string employeeCode, string employeeName, string nodes, string userGroupName,
        string gradeLevel, short parentLevelId, int designationId, string gender, short categoryId, int typeId, int empAutoId,
        int month, int year)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeCode", employeeCode);
        param.Add("@EmployeeName", employeeName);
        param.Add("@Nodes", nodes);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@ParentLevelId", parentLevelId);
        param.Add("@DesignationId", designationId);
        param.Add("@Gender", gender);
        param.Add("@CategoryId", categoryId);
        param.Add("@TypeId", typeId);
        param.Add("@EmpAutoId", empAutoId);
        param.Add("@MonthNo", month);
        param.Add("@YearNo", year);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetDetailedAttendance_OracleSync", param);
    }
}
