using System;
using System.Collections;
using System.Data;

/// <summary>The calendar's on-duty delete (MyCalendar.aspx).</summary>
public partial class ManualEntryEventData
{
    /// <summary>The on-duty entry: Onduty_FromDate, Onduty_FromTime, Onduty_ToDate, Onduty_ToTime, Onduty_EntryDate, Onduty_Reason.</summary>
    public DataSet SelectODEntryById(int onDutyId)
    {
        Hashtable param = new Hashtable();
        param.Add("@OnDutyId", onDutyId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectODEntryById", param);
    }

    /// <summary>Deletes the on-duty entry and the manual entries it made.</summary>
    public void DeleteOndutyEntry(int onDutyId, int deletedBy)
    {
        Hashtable param = new Hashtable();
        param.Add("@OnDutyId", onDutyId);
        param.Add("@DeletedBy", deletedBy);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_DeleteOndutyEntry");
    }
}
