using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Manual and web punches.
/// </summary>
public partial class ManualEntryEventData
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>
    /// Records one punch of an employee (code) on a day. An in punch fills the in date, time, type
    /// and terminal, an out punch the out ones; the other side is passed empty.
    /// </summary>
    public void InsertManualEntry(string employeeId, DateTime punchDate, string inDate, string inTime, string inPunchType,
        string outDate, string outTime, string outPunchType, int inTerminal, int outTerminal, string reason,
        int approvedBy, string workFlowStatus, string workFlowDate, int addedBy, string yearSettingsId,
        int specialEntry, int entryType)
    {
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
        param.Add("@ApprovedBy", approvedBy);
        param.Add("@WorkFlowStatus", workFlowStatus);
        param.Add("@WorkFlowDate", workFlowDate);
        param.Add("@AddedBy", addedBy);
        param.Add("@YearSettingsId", yearSettingsId);
        param.Add("@SpecialEntry", specialEntry);
        param.Add("@EntryType", entryType);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertManualEntry");
    }
}
