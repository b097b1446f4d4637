using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>The shift-allocation delete page's member (the owner's file folds it in).</summary>
public partial class LeaveApplicationEventData
{
    /// <summary>
    /// Sets the processed flag of the processed days in the period (MM/dd/yyyy): of every employee
    /// when employeeId is 0, else of that employee (auto id).
    /// </summary>
    public void UpdateProcessedDataFlagWithOutEmployeeID(int employeeId, string fromDate, string toDate, int isProcessed)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        param.Add("@FromDate", fromDate);
        param.Add("@ToDate", toDate);
        param.Add("@IsProcessed", isProcessed);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_UpdateProcessedDataFlagWithOutEmployeeID");
    }
}
