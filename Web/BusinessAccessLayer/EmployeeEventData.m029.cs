using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Members of EmployeeEventData that the WhatsApp schedule page (M32) calls.
/// </summary>
public partial class EmployeeEventData
{
    /// <summary>
    /// The people a WhatsApp schedule can go to (@tag ToEmployee: employees, ReportingTo: those
    /// others report to), with WhatsAppScheduler_flag 1 for the recipients of @ScheduleId.
    /// </summary>
    public DataSet GetReportingToWhatsAppIds(Hashtable htIn)
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_GetReportingToWhatsAppIds", htIn);
    }
}
