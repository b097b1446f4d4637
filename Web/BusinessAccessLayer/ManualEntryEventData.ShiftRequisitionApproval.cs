using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>Shift requisition approval (T16).</summary>
public partial class ManualEntryEventData
{
    /// <summary>
    /// The shift requisitions of the levels (comma-separated ids; null or empty: the company's)
    /// in the period (MM/dd/yyyy) with the status given ("All" any), narrowed by code, name,
    /// category and type: ShiftRequisitionID, RequisitionDate, SelectedRecords ("0"),
    /// Employee_Code_Id, EmployeeName, ShiftMonth, Shifts (the days asked), Status.
    /// </summary>
    public DataTable ShiftRequisitionApprovalGet(int empAutoId, string levelId, string status, string employeeId, string employeeName,
        int employeeCategory, int employeeType, string fromDate, string toDate, string userGroupName, int parentLevelId)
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
        param.Add("@UserGroupName", userGroupName);
        param.Add("@ParentLevelId", parentLevelId);
        return objDataAccess.GetStoredProcCommand("TA_SP_ShiftRequisitionApprovalGet", param).Tables[0];
    }

    /// <summary>
    /// Sets a requisition's status; an approval (tag 1) writes the days asked into the month's
    /// shift allocation.
    /// </summary>
    public void UpdateShiftRequisitionApprovalgrid(int shiftRequisitionId, string status, string requisitionDate, int tag)
    {
        Hashtable param = new Hashtable();
        param.Add("@ShiftRequisitionID", shiftRequisitionId);
        param.Add("@Status", status);
        param.Add("@RequisitionDate", requisitionDate);
        param.Add("@Tag", tag);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_UpdateShiftRequisitionApprovalgrid");
    }
}
