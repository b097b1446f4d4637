using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using DataAccessLayer;

/// <summary>
/// Shift allocation (T13): the employees a user picks for an allocation (held per signed-in user
/// until saved), the permanent allocation (one row per employee and month, the shift of each day)
/// and the temporary allocation (a shift over a date range).
/// </summary>
public partial class ShiftAllocationEvendata
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>Clears the employees the user has picked.</summary>
    public void DeleteEmpShiftDetails(int loginEmployeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@LoginEmployeeId", loginEmployeeId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_DeleteEmpShiftDetails");
    }

    /// <summary>The employees the user has picked: EmpID, EmployeeId (code), EmployeeName, LoginEmployeeId.</summary>
    public DataSet SelectEmployeeDetails(int loginEmployeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@LoginEmployeeId", loginEmployeeId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectEmployeeDetails", param);
    }

    /// <summary>Adds an employee to the user's picked employees (once).</summary>
    public void InsertEmpDetails(int empId, string empCode, string empName, int loginEmployeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmpId", empId);
        param.Add("@EmpCode", empCode);
        param.Add("@EmpName", empName);
        param.Add("@LoginEmployeeId", loginEmployeeId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertEmpDetails");
    }

    /// <summary>Removes one employee from the user's picked employees.</summary>
    public void DeleteEmpDetails(int empId, int loginEmployeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmpId", empId);
        param.Add("@LoginEmployeeId", loginEmployeeId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_DeleteEmpDetails");
    }

    /// <summary>An employee by auto id: Employee_Code_Id, "Employee Name".</summary>
    public DataSet GetEmployee(int empId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmpId", empId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetEmployeeForShiftAllocation", param);
    }

    /// <summary>
    /// A live employee by code, if the group may allocate to him: Employee_ID, Employee_Code_Id,
    /// EmployeeName, parentLevelID (his company).
    /// </summary>
    public DataSet GetEmployeeUsingCode(string employeeCode, string userGroupName, int loginEmployeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeCode", employeeCode);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@LoginEmployeeId", loginEmployeeId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetEmployeeUsingCode", param);
    }

    /// <summary>The live shift patterns of a company: ShiftPattern_Id, Pattern_Name.</summary>
    public DataSet SelectShiftPatternForShiftAllocation(int companyId)
    {
        Hashtable param = new Hashtable();
        param.Add("@CompanyId", companyId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectShiftPatternForShiftAllocation", param);
    }

    /// <summary>The live shift rosters of a company: ShiftRoaster_Id, ShiftRoaster_Name.</summary>
    public DataSet SelectShiftRoasterForShiftAllocation(int companyId)
    {
        Hashtable param = new Hashtable();
        param.Add("@CompanyId", companyId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectShiftRoasterForShiftAllocation", param);
    }

    /// <summary>The days of a pattern in order: id (shift, -1 off), name (short name or "Off").</summary>
    public DataSet SelectShiftPattern_ShiftAllocDetails(int patternId)
    {
        Hashtable param = new Hashtable();
        param.Add("@PatternId", patternId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectShiftPattern_ShiftAllocDetails", param);
    }

    /// <summary>A pattern: Shift_days and Day1_Shift ... Day31_Shift.</summary>
    public DataSet Shiftpattern(int patternId)
    {
        Hashtable param = new Hashtable();
        param.Add("@PatternId", patternId);
        return objDataAccess.GetStoredProcCommand("TA_SP_Shiftpattern", param);
    }

    /// <summary>
    /// The shifts already allocated to an employee on the two days given (the day before and the day
    /// after a new allocation): P_FromShiftId, P_ToShiftId (permanent), T_FromShiftId, T_ToShiftId
    /// (temporary); NULL where none.
    /// </summary>
    public DataSet SelectPermanentTemporaryShiftDates(DateTime fromDate, DateTime toDate, string employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@FromDate", fromDate);
        param.Add("@ToDate", toDate);
        param.Add("@EmployeeId", employeeId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectPermanentTemporaryShiftDates", param);
    }

    /// <summary>
    /// Makes the month's permanent allocation row of each employee of the XML list (EmpID elements)
    /// that has none; the page then sets the days.
    /// </summary>
    public void InsertShiftAllocation(int year, int month, int userId, string createdDate, string permanentPattern, string employees)
    {
        Hashtable param = new Hashtable();
        param.Add("@Year", year);
        param.Add("@Month", month);
        param.Add("@UserId", userId);
        param.Add("@CreatedDate", createdDate);
        param.Add("@PermanentPattern", permanentPattern);
        param.Add("@Employees", employees);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertShiftAllocation");
    }

    /// <summary>Runs the UPDATE of the permanent allocation that the page builds.</summary>
    public void UpdateShiftAllocation(string strSql)
    {
        SqlCommand objSqlCommand = new SqlCommand(strSql, DataAccess.GetConnection());
        objSqlCommand.ExecuteNonQuery();
        objSqlCommand.Connection.Close();
        objSqlCommand.Dispose();
    }

    /// <summary>Marks the processed days of the picked employees in the period for processing again.</summary>
    public void ShiftAllocationReprocess_ProcessedData(DateTime fromDate, DateTime toDate, string loginEmployeeId)
    {
        Reprocess("TA_SP_ShiftAllocationReprocess_ProcessedData", fromDate, toDate, loginEmployeeId);
    }

    /// <summary>Marks the clock details of the picked employees in the period for processing again.</summary>
    public void ShiftAllocationReprocess_ClockDetails(DateTime fromDate, DateTime toDate, string loginEmployeeId)
    {
        Reprocess("TA_SP_ShiftAllocationReprocess_ClockDetails", fromDate, toDate, loginEmployeeId);
    }

    /// <summary>Marks the manual entries of the picked employees in the period for processing again.</summary>
    public void ShiftAllocationReprocess_ManualEntry(DateTime fromDate, DateTime toDate, string loginEmployeeId)
    {
        Reprocess("TA_SP_ShiftAllocationReprocess_ManualEntry", fromDate, toDate, loginEmployeeId);
    }

    /// <summary>Marks the raw swipes of the picked employees in the period for processing again.</summary>
    public void ShiftAllocationReprocess_RawData(DateTime fromDate, DateTime toDate, string loginEmployeeId)
    {
        Reprocess("TA_SP_ShiftAllocationReprocess_RawData", fromDate, toDate, loginEmployeeId);
    }

    void Reprocess(string procedure, DateTime fromDate, DateTime toDate, string loginEmployeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@FromDate", fromDate);
        param.Add("@ToDate", toDate);
        param.Add("@LoginEmployeeId", loginEmployeeId);
        objDataAccess.GetStoredProcCommand(param, procedure);
    }

    /// <summary>Sets the work location of the picked employees' allocation on a day.</summary>
    public void UpdateShiftAddLocation(int locationId, DateTime date, int loginEmployeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@LocationId", locationId);
        param.Add("@Date", date);
        param.Add("@LoginEmployeeId", loginEmployeeId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_UpdateShiftAddLocation");
    }

    /// <summary>
    /// Imports the monthly shift sheet (XML of Tbl_ShiftAlloc rows: Employee_Code_Id, Year, Mon,
    /// Day1..Day31 as shift short names). The days listed (1 Sunday .. 7 Saturday) are weekly offs;
    /// skip keeps the days already allocated. Returns the rows not imported (Employee_Id, Year,
    /// Month, Reason), or one row with Message when all went in.
    /// </summary>
    public DataSet EmployeeShiftAllcationImport(string particulars, string weeklyOffDays, bool skip)
    {
        Hashtable param = new Hashtable();
        param.Add("@Particulars", particulars);
        param.Add("@WeeklyOffDays", weeklyOffDays);
        param.Add("@Skip", skip);
        return objDataAccess.GetStoredProcCommand("TA_SP_EmployeeShiftAllcationImport", param);
    }

    /// <summary>
    /// Leave or permission of the picked employees in the period (MM/dd/yyyy) that forbids changing
    /// their shifts: one row whose first cell is the message's resource key; no row when none.
    /// The mode names the caller ("SD" the shift delete).
    /// </summary>
    public DataSet CheckLeaveAndPermissionWhileDeleteEmpShift(string loginEmployeeId, string fromDate, string toDate, string mode)
    {
        Hashtable param = new Hashtable();
        param.Add("@LoginEmployeeId", loginEmployeeId);
        param.Add("@FromDate", fromDate);
        param.Add("@ToDate", toDate);
        param.Add("@Mode", mode);
        return objDataAccess.GetStoredProcCommand("TA_SP_CheckLeaveAndPermissionWhileDeleteEmpShift", param);
    }

    /// <summary>
    /// Clears days of the picked employees' permanent allocation in a month: columns is the SET list
    /// the page builds ("Day3Shift=0,Day4Shift=0").
    /// </summary>
    public void Update_ShiftAllocation(string columns, int year, int month, string loginEmployeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@Columns", columns);
        param.Add("@Year", year);
        param.Add("@Month", month);
        param.Add("@LoginEmployeeId", loginEmployeeId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_Update_ShiftAllocation");
    }

    /// <summary>
    /// The live employees the picker lists: of the levels given (comma-separated ids), narrowed by
    /// code, name, category, type and religion where given (0 = any): Employee_Id, Employee_Code_Id,
    /// "Employee Name". A group of individual users sees only the signed-in employee.
    /// </summary>
    public DataSet SelectEmployeeForShiftAlloc(int loginEmployeeId, string levelIds, string userGroupName, string gradeLevel, string employeeCode, int levelId, string employeeName, int categoryId, int typeId, int religionId)
    {
        Hashtable param = new Hashtable();
        param.Add("@LoginEmployeeId", loginEmployeeId);
        param.Add("@LevelIds", levelIds);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@EmployeeCode", employeeCode);
        param.Add("@LevelId", levelId);
        param.Add("@EmployeeName", employeeName);
        param.Add("@CategoryId", categoryId);
        param.Add("@TypeId", typeId);
        param.Add("@ReligionId", religionId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectEmployeeForShiftAlloc", param);
    }

    /// <summary>
    /// The active employees (Employee_Code_Id, EmployeeName) of the comma-separated level ids.
    /// </summary>
    public DataSet SelectEmployee(int employeeAutoId, string nodes, string userGroupName, string gradeLevel, int levelId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeAutoId", employeeAutoId);
        param.Add("@Nodes", nodes);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@LevelId", levelId);
        return new DataAccess().GetStoredProcCommand("TA_SP_SelectEmployeeByNodes", param);
    }
}
