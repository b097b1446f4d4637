using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// The calendar's data (MyCalendar.aspx, GetMyCalendarData.aspx): the month of leave, on-duty,
/// holidays and shifts of an employee or of the team, and the applications of a day.
/// </summary>
public partial class Dashboard
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>One row, MyCalendarOutput: the employee's calendar events as a JSON array.</summary>
    public DataSet GetMyCalendarData(string userGroupName, string employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@UserGroupName", userGroupName);
        param.Add("@EmployeeId", employeeId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetMyCalendarData", param);
    }

    /// <summary>One row, MyCalendarOutput: the events of the employees the sanctioner approves for (all for SuperAdmin).</summary>
    public DataSet GetMyCalendarDataTeam(string userGroupName, string employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@UserGroupName", userGroupName);
        param.Add("@EmployeeId", employeeId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetMyCalendarDataTeam", param);
    }

    /// <summary>Table 0 the days of the month of shiftDate (shift, status); table 1 the month's totals.</summary>
    public DataSet GetMyCalendarDataforIndividual(string shiftDate, string employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@ShiftDate", shiftDate);
        param.Add("@EmployeeId", employeeId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetMyCalendarDataforIndividual", param);
    }

    /// <summary>Mode LA: the leave applications of the day; OD: its on-duty entries; LP: the employee's leave policy.</summary>
    public DataSet GetIndividualEmployeeLeavePolicy(string date, string employeeId, string mode)
    {
        Hashtable param = new Hashtable();
        param.Add("@Date", date);
        param.Add("@EmployeeId", employeeId);
        param.Add("@Mode", mode);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetIndividualEmployeeLeavePolicy", param);
    }

    /// <summary>A row for each employee this employee reports for or sanctions.</summary>
    public DataSet GetIsSanctionUser(string employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetIsSanctionUser", param);
    }
}
