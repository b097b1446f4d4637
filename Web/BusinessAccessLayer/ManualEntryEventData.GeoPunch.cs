/*
 * Sends one geo punch to TA_SP_InsertGeoAttendanceManualEntry. It carries a manual entry's in and
 * out dates, times, punch types and terminals, the workflow fields, and the latitude, longitude
 * and address as the caller's strings. Nothing is returned and no state is kept.
 */
using System;
using System.Collections;
using System.Data;

/// <summary>Geo punches and the self manual entry (T29).</summary>
public partial class ManualEntryEventData
{
    /// <summary>
    /// Records a geo punch like InsertManualEntry, with the position it was made at.
    /// </summary>
    public void InsertGeoAttendanceManualEntry(string employeeId, DateTime punchDate, string inDate, string inTime, string inPunchType,
        string outDate, string outTime, string outPunchType, int inTerminal, int outTerminal, string reason,
        int approvedBy, string workFlowStatus, string workFlowDate, int addedBy, string yearSettingsId,
        int specialEntry, int entryType, string latitude, string longitude, string address)
    {
        // Hashtable.Add takes null values, so absent position fields are passed as null. Each key
        // can appear only once.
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
        param.Add("@Latitude", latitude);
        param.Add("@Longitude", longitude);
        param.Add("@Address", address);
        // The parameters go first and the procedure name second, the order ImportData also uses;
        // the result is discarded.
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertGeoAttendanceManualEntry");
    }

}
