using System;
using System.Collections;
using System.Data;

/// <summary>Shift members of the shift export.</summary>
public partial class ShiftEvenData
{
    /// <summary>The live shifts the group sees (companyId 0: of every company): Shift_Id, Shift_Name, Shift_ShortName.</summary>
    public DataSet SelectShift(string userGroupName, string levelRights, int companyId)
    {
        Hashtable param = new Hashtable();
        param.Add("@UserGroupName", userGroupName);
        param.Add("@LevelRights", levelRights);
        param.Add("@CompanyId", companyId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectShiftForPatterns", param);
    }
}

/// <summary>Shift re-allocation (T14).</summary>
public partial class ShiftEvenData
{
    /// <summary>
    /// The employees of the company (and code/name) allocated the current shift (-1 a weekly off)
    /// on some day of the period (MM/dd/yyyy): Employee_Code_Id, EmpName, SelectedRecords ("0"),
    /// EmployeeAutoID.
    /// </summary>
    public DataSet SelectEmployeeForShiftReAllocation(string fromDate, string toDate, string employeeId, int currentShiftId,
        string employeeName, string userGroupName, int parentLevelId, int empAutoId)
    {
        Hashtable param = new Hashtable();
        param.Add("@FromDate", fromDate);
        param.Add("@ToDate", toDate);
        param.Add("@EmployeeId", employeeId);
        param.Add("@CurrentShiftId", currentShiftId);
        param.Add("@EmployeeName", employeeName);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@ParentLevelId", parentLevelId);
        param.Add("@EmpAutoId", empAutoId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectEmployeeForShiftReAllocation", param);
    }
}

/// <summary>Shift requisitions (T15).</summary>
public partial class ShiftEvenData
{
    /// <summary>
    /// Records a month's requisition of an employee (the page's fields: @EmployeeID,
    /// @RequisitionDate "1-Mon-YYYY", @Status, @EMP_ID, @Timestamp, @DAY1..@DAY31 shift ids or
    /// blank). The page writes some keys with a trailing space; they are passed trimmed.
    /// </summary>
    public void InsertUpdateShiftRequisition(Hashtable data)
    {
        Hashtable param = new Hashtable();
        foreach (DictionaryEntry entry in data)
            param.Add(Convert.ToString(entry.Key).Trim(), entry.Value);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertUpdateShiftRequisition");
    }
}
