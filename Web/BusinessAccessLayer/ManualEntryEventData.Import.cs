/*
 * Sends one imported manual punch pair (in and out date, time, punch type and terminal) with its
 * reason, transaction, status and import flags to the database in a single stored procedure call
 * that returns nothing to the caller.
 */
using System;
using System.Collections;
using System.Data;

public partial class ManualEntryEventData
{
    /// <summary>One imported manual in/out entry.</summary>
    public void InsertManualEntryImport(string employeeId, DateTime punchDate, string inDate, string inTime, string inPunchType, string outDate,
        string outTime, string outPunchType, int inTerminal, int outTerminal, string reason, int transactionId, string status, string addedDate,
        int addedBy, string yearSettingsId, int isProcessed, int isImport)
    {
        // A Hashtable keeps no order, so only its key ties each value to its procedure parameter,
        // and Add throws on a repeated key. punchDate goes as a DateTime, while the in, out and
        // added dates go as the caller's strings.
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        param.Add("@PunchDate", punchDate);
        param.Add("@InDate", inDate);
        param.Add("@InTime", inTime);
        param.Add("@InPunchType", inPunchType);
        param.Add("@OutDate", outDate);
        param.Add("@OutTime", outTime);
        param.Add("@OutPunchType", outPunchType);
        param.Add("@InTerminal", inTerminal);
        param.Add("@OutTerminal", outTerminal);
        param.Add("@Reason", reason);
        param.Add("@TransactionId", transactionId);
        param.Add("@Status", status);
        param.Add("@AddedDate", addedDate);
        param.Add("@AddedBy", addedBy);
        param.Add("@YearSettingsId", yearSettingsId);
        param.Add("@IsProcessed", isProcessed);
        param.Add("@IsImport", isImport);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertManualEntryImport");
    }
}
