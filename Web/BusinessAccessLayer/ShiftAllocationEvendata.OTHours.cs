using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

public partial class ShiftAllocationEvendata
{
    /// <summary>Sets the sanctioned hours (HH:mm) of the OT column named (HrsOT, OffOT, HolOT) of a processed day.</summary>
    public void UpdateOTHours(string otColumn, int otMinutes, string updatedHours, string hours, int updatedMinutes, int processRecId)
    {
        Hashtable param = new Hashtable();
        param.Add("@OTColumn", otColumn);
        param.Add("@UpdatedHours", updatedHours);
        param.Add("@UpdatedMinutes", updatedMinutes);
        param.Add("@ProcessRecId", processRecId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_UpdateOTHours");
    }

    /// <summary>
    /// Sets the sanctioned OT hours (HH:mm) of a processed day: normal, weekly-off and holiday OT and
    /// the six special OT columns, and the expiry date (MM/dd/yyyy) of approved OT.
    /// </summary>
    public void UpdateOvertimeHours(int otMinutes, int weeklyOffOTMinutes, int holidayOTMinutes, string hoursOT, string weeklyOffOT, string holidayOT,
        int updatedOTMinutes, int updatedWeeklyOffOTMinutes, int updatedHolidayOTMinutes, string updatedHoursOT, string updatedWeeklyOffOT,
        string updatedHolidayOT, int processRecId, string employeeCodeId, string date, int specNormOT1, int specNormOT2, int specOffOT1,
        int specOffOT2, int specHolOT1, int specHolOT2, string modifiedSpecNormOT1, string modifiedSpecNormOT2, string modifiedSpecOffOT1,
        string modifiedSpecOffOT2, string modifiedSpecHolOT1, string modifiedSpecHolOT2, long modifiedBy, string expiryDate)
    {
        Hashtable param = new Hashtable();
        param.Add("@ProcessRecId", processRecId);
        param.Add("@ActHrsOT", updatedHoursOT);
        param.Add("@ActOffOT", updatedWeeklyOffOT);
        param.Add("@ActHolOT", updatedHolidayOT);
        param.Add("@ModifiedSpecNormOT1", modifiedSpecNormOT1);
        param.Add("@ModifiedSpecNormOT2", modifiedSpecNormOT2);
        param.Add("@ModifiedSpecOffOT1", modifiedSpecOffOT1);
        param.Add("@ModifiedSpecOffOT2", modifiedSpecOffOT2);
        param.Add("@ModifiedSpecHolOT1", modifiedSpecHolOT1);
        param.Add("@ModifiedSpecHolOT2", modifiedSpecHolOT2);
        param.Add("@ModifiedBy", modifiedBy);
        param.Add("@ExpiryDate", expiryDate ?? "");
        objDataAccess.GetStoredProcCommand(param, "TA_SP_UpdateOvertimeHours");
    }
}
