using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>Shift allocation members of the view/modify pop-up.</summary>
public partial class ShiftAllocationEvendata
{
    /// <summary>An employee by code: Employee_Id (the auto id), Employee_Code_Id, Employee_Name.</summary>
    public DataSet EmployeeInformation(string employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        return objDataAccess.GetStoredProcCommand("TA_SP_EmployeeInformation", param);
    }

    /// <summary>Marks an employee's (code) processed days of the period for processing again.</summary>
    public void ReprocessEmployeeData(DateTime fromDate, DateTime toDate, string employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@FromDate", fromDate);
        param.Add("@ToDate", toDate);
        param.Add("@EmployeeId", employeeId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_ReprocessEmployeeData");
    }
}

/// <summary>Shift re-allocation (T14); employees come as XML of EmployeeAutoID elements.</summary>
public partial class ShiftAllocationEvendata
{
    /// <summary>
    /// The employees whose allocation the new shift would overlap: the employees (first table) and
    /// the first clash named (second table); empty tables when none.
    /// </summary>
    public DataSet SelectOverLappedEmployee(int shiftId, int empAutoId, string employees)
    {
        Hashtable param = new Hashtable();
        param.Add("@ShiftId", shiftId);
        param.Add("@EmpAutoId", empAutoId);
        param.Add("@Employees", employees);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectOverLappedEmployee", param);
    }

    /// <summary>Runs the page's SET list (DayNShift = case ...) on the employees' month.</summary>
    public void ShiftReAllocation(string columns, int year, int month, string loginEmployeeId, string employees)
    {
        Hashtable param = new Hashtable();
        param.Add("@Columns", columns);
        param.Add("@Year", year);
        param.Add("@Month", month);
        param.Add("@LoginEmployeeId", loginEmployeeId);
        param.Add("@Employees", employees);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_ShiftReAllocation");
    }

    /// <summary>Marks the employees' processed days of the period for processing again.</summary>
    public void ShiftReAllocation_Reprocess_ProcessedData(DateTime fromDate, DateTime toDate, string employees, int previousShiftId)
    {
        Hashtable param = new Hashtable();
        param.Add("@FromDate", fromDate);
        param.Add("@ToDate", toDate);
        param.Add("@Employees", employees);
        param.Add("@PreviousShiftId", previousShiftId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_ShiftReAllocation_Reprocess_ProcessedData");
    }

    /// <summary>Marks the employees' clock details of the period for processing again.</summary>
    public void ShiftReAllocation_Reprocess_ClockDetails(DateTime fromDate, DateTime toDate, string employees)
    {
        ReprocessEmployees("TA_SP_ShiftReAllocation_Reprocess_ClockDetails", fromDate, toDate, employees);
    }

    /// <summary>Marks the employees' manual entries of the period for processing again.</summary>
    public void ShiftReAllocation_Reprocess_ManualEntry(DateTime fromDate, DateTime toDate, string employees)
    {
        ReprocessEmployees("TA_SP_ShiftReAllocation_Reprocess_ManualEntry", fromDate, toDate, employees);
    }

    /// <summary>Marks the employees' raw swipes of the period for processing again.</summary>
    public void ShiftReAllocation_Reprocess_RawData(DateTime fromDate, DateTime toDate, string employees)
    {
        ReprocessEmployees("TA_SP_ShiftReAllocation_Reprocess_RawData", fromDate, toDate, employees);
    }

    void ReprocessEmployees(string procedure, DateTime fromDate, DateTime toDate, string employees)
    {
        Hashtable param = new Hashtable();
        param.Add("@FromDate", fromDate);
        param.Add("@ToDate", toDate);
        param.Add("@Employees", employees);
        objDataAccess.GetStoredProcCommand(param, procedure);
    }
}

/// <summary>Shift requisitions (T15).</summary>
public partial class ShiftAllocationEvendata
{
    /// <summary>The company (CompanyID) of the signed-in employee.</summary>
    public DataSet SelectShiftRequisitionParentID(int loginEmployeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@LoginEmployeeId", loginEmployeeId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectShiftRequisitionParentID", param);
    }

    /// <summary>The company's shifts a day may be asked for: Shift_Id, Shift_ShortName.</summary>
    public DataSet SelectShiftRequisitionGridViewDll(int companyId)
    {
        Hashtable param = new Hashtable();
        param.Add("@CompanyId", companyId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectShiftRequisitionGridViewDll", param);
    }

    /// <summary>The months a requisition may be raised for: MonYear ("Aug-2026"), ROWID.</summary>
    public DataSet SelectShiftRequisitionMonth()
    {
        return objDataAccess.ExecuteDataSet("TA_SP_SelectShiftRequisitionMonth");
    }

    /// <summary>
    /// The picked employees of the company (0: any) with a code per day of the month (MonYear):
    /// EmpID, LoginEmployeeId, EmployeeId, EmployeeName, Shift1..Shift31 ("-1" a weekly off, "0"
    /// no such day, "1" a day to ask for).
    /// </summary>
    public DataSet SelectShiftRequisitionGridView(string month, int companyId)
    {
        Hashtable param = new Hashtable();
        param.Add("@Month", month);
        param.Add("@CompanyId", companyId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectShiftRequisitionGridView", param);
    }

    /// <summary>The requisitions the employee (auto id) raised for the company (0: any).</summary>
    public DataSet SelectShiftRequisitionGridLoad(int companyId, string employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@CompanyId", companyId);
        param.Add("@EmployeeId", employeeId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectShiftRequisitionGridLoad", param);
    }

    /// <summary>Picks the signed-in employee (an individual user) for the requisition.</summary>
    public void InsertShiftAllocationindi(int employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertShiftAllocationindi");
    }
}

/// <summary>Shift exchange (T17).</summary>
public partial class ShiftAllocationEvendata
{
    /// <summary>The employee's (auto id) permanent shift of each allocated day of the period: EmployeeId, ShiftDate, ShiftId.</summary>
    public DataSet SelectPermanentShiftAllocationForDates(DateTime fromDate, DateTime toDate, string employeeId)
    {
        return ShiftsForDates("TA_SP_SelectPermanentShiftAllocationForDates", fromDate, toDate, employeeId);
    }

    /// <summary>The employee's (auto id) temporary shift of each day of the period that has one: EmployeeId, ShiftDate, ShiftId.</summary>
    public DataSet SelectTemporarayShiftAllocationForDates(DateTime fromDate, DateTime toDate, string employeeId)
    {
        return ShiftsForDates("TA_SP_SelectTemporarayShiftAllocationForDates", fromDate, toDate, employeeId);
    }

    DataSet ShiftsForDates(string procedure, DateTime fromDate, DateTime toDate, string employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@FromDate", fromDate);
        param.Add("@ToDate", toDate);
        param.Add("@EmployeeId", employeeId);
        return objDataAccess.GetStoredProcCommand(procedure, param);
    }

    /// <summary>The number of temporary allocations of the employee (auto id) in the month.</summary>
    public int CheckTempShiftAllocation(int employeeId, int year, int month)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        param.Add("@Year", year);
        param.Add("@Month", month);
        return objDataAccess.ExecuteScaler("TA_SP_CheckTempShiftAllocation", param);
    }

    /// <summary>Opens the employee's temporary allocation of the month (monthStart M/1/yyyy) before a day is set.</summary>
    public void InsertTempShiftAllocation(int employeeId, int year, int month, int userId, string createdDate, string monthStart)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        param.Add("@Year", year);
        param.Add("@Month", month);
        param.Add("@UserId", userId);
        param.Add("@CreatedDate", createdDate);
        param.Add("@MonthStart", monthStart);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertTempShiftAllocation");
    }
}

/// <summary>Nearest-shift allocation (T14).</summary>
public partial class ShiftAllocationEvendata
{
    /// <summary>Allocates the shift to the employee (auto id) on the day.</summary>
    public void InsertNearestShiftDetails(int employeeId, DateTime shiftDate, int shiftId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        param.Add("@ShiftDate", shiftDate);
        param.Add("@ShiftId", shiftId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertNearestShiftDetails");
    }
}

/// <summary>Auto-shift import (T13).</summary>
public partial class ShiftAllocationEvendata
{
    /// <summary>
    /// Imports the employees' auto shifts (XML of Tbl_ShiftAlloc rows: EmployeeId, Employee_Name,
    /// ShiftId1..ShiftId5 as shift ids or short names): the rows not imported (Employee_Id,
    /// Employee_Name, Reason), or one row with Message when all went in.
    /// </summary>
    public DataSet ImportAutoShiftDetails(string particulars, int loginEmployeeId, string userGroupName)
    {
        Hashtable param = new Hashtable();
        param.Add("@Particulars", particulars);
        param.Add("@LoginEmployeeId", loginEmployeeId);
        param.Add("@UserGroupName", userGroupName);
        return objDataAccess.GetStoredProcCommand("TA_SP_ImportAutoShiftDetails", param);
    }
}

/// <summary>The one-employee pickers (T13, T17).</summary>
public partial class ShiftAllocationEvendata
{
    /// <summary>
    /// The live employees of the levels given (comma-separated ids; the chosen level's when empty),
    /// narrowed by code, name, category and type: Employee_Id, Employee_Code_Id, Employee Name.
    /// </summary>
    public DataSet SelectEmployeeforpopup(int empAutoId, string levelIds, string userGroupName, string gradeLevel, int levelId,
        string employeeCode, string employeeName, int categoryId, int typeId, string isFrom)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmpAutoId", empAutoId);
        param.Add("@LevelIds", levelIds);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@LevelId", levelId);
        param.Add("@EmployeeCode", employeeCode);
        param.Add("@EmployeeName", employeeName);
        param.Add("@CategoryId", categoryId);
        param.Add("@TypeId", typeId);
        param.Add("@IsFrom", isFrom);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectEmployeeforpopup", param);
    }
}
