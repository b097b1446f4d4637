using System;
using System.Collections;
using System.Data;

/// <summary>The passport/visa expiry reminder (MasterFile/PassportVisaExpiry.aspx).</summary>
public partial class EmployeeEventData
{
    /// <summary>Puts off the reminder of the employee's passport (expiryNumber 1) or visa (2) by reminderDays days.</summary>
    public void UpdateReminderDays(int empAutoId, short reminderDays, short expiryNumber)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmpAutoId", empAutoId);
        param.Add("@ReminderDays", reminderDays);
        param.Add("@ExpiryNumber", expiryNumber);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_UpdateReminderDays");
    }

    /// <summary>The employee and the employees who report to him (EmployeeName, Employee_Id), himself first.</summary>
    public DataSet SelectUserandReporting(int empAutoId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmpAutoId", empAutoId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectUserandReporting", param);
    }

}
