using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>The shift-transaction menu's member (the owner's file folds it in).</summary>
public partial class GetReports
{
    /// <summary>The user group of an employee (auto id): groupName; no row for an unknown employee.</summary>
    public DataSet Proc_TA_ShiftRequsitionApprovalShow(int employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        return objDataAccess.GetStoredProcCommand("Proc_TA_ShiftRequsitionApprovalShow", param);
    }
}
