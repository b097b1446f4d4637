using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

public partial class GetReports
{
    /// <summary>
    /// The manual entries of the export (table "Table"), 15 columns: the employee, the in and out
    /// punches, reason, status and approver, of the employees the user may see in the levels given
    /// (nodes), between the punch dates (MM/dd/yyyy, empty for any), with the status given.
    /// </summary>
    public DataSet SelectManualTimeEntryExport(int empAutoId, string employeeName, string employeeId, string fromDate, string toDate, string nodes,
        int categoryId, int typeId, string userGroupName, string gradeLevel, string status, string swipeCard, int parentLevelId, int shiftId, string entryType)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmpAutoId", empAutoId);
        param.Add("@EmployeeName", employeeName ?? "");
        param.Add("@EmployeeId", employeeId ?? "");
        param.Add("@FromDate", fromDate ?? "");
        param.Add("@ToDate", toDate ?? "");
        param.Add("@Nodes", nodes ?? "");
        param.Add("@UserGroupName", userGroupName);
        param.Add("@Status", status);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectManualTimeEntryExport", param);
    }
}
