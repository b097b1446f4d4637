using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Permission requests (hours away from work within a shift): the monthly allowance of the
/// employee's leave policy, the requests themselves and their approval.
/// </summary>
public partial class PermissionEventData
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>
    /// The permission rules of the employee's (auto id) leave policy: Permission_MaxHrs_Month,
    /// Permission_MaxInstances_Month, Permission_MaxHrs_Instance, Permission_MinHrs_Instance (HH:MM),
    /// PermissionBeforeLeave, PermissionAfterLeave. No row when no policy applies.
    /// </summary>
    public DataSet GetMaxNoOfHours_ByLeavePolicy(int employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetMaxNoOfHours_ByLeavePolicy", param);
    }

    /// <summary>
    /// The employee's permissions in the month of the date that are not rejected: InstancesTaken and
    /// HoursTakenInMinutes (their hours as HH:MM).
    /// </summary>
    public DataSet GetHoursAlreadyTaken(int employeeId, DateTime permissionDate)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        param.Add("@PermissionDate", permissionDate);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetHoursAlreadyTaken", param);
    }

    /// <summary>The shift of the employee (code) on the day: one row, its id in the first column (0 = none).</summary>
    public DataSet GetShiftID(string employeeCodeId, int year, int month, int day)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeCodeId", employeeCodeId);
        param.Add("@Year", year);
        param.Add("@Month", month);
        param.Add("@Day", day);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetShiftID", param);
    }

    /// <summary>The shift's start, end and half-day times (hh:mm AM).</summary>
    public DataSet GetShiftTime(int shiftId)
    {
        Hashtable param = new Hashtable();
        param.Add("@ShiftId", shiftId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetShiftTime", param);
    }

    /// <summary>
    /// Leave of the employee (auto id) that meets the permission: on its day (mode PermissionOnLeave),
    /// the day after (PermissionBeforeLeave) or the day before (PermissionAfterLeave); columns
    /// Leave_SessionFrom, Leave_SessionTo.
    /// </summary>
    public DataSet CheckPermissionBeforeAfterWithLeave(string fromDate, string toDate, string mode, int employeeId, string applicationDate)
    {
        Hashtable param = new Hashtable();
        param.Add("@FromDate", fromDate);
        param.Add("@ToDate", toDate);
        param.Add("@Mode", mode);
        param.Add("@EmployeeId", employeeId);
        param.Add("@ApplicationDate", applicationDate);
        return objDataAccess.GetStoredProcCommand("TA_SP_CheckPermissionBeforeAfterWithLeave", param);
    }

    /// <summary>The number of the employee's live permissions whose time overlaps the one given.</summary>
    public int CheckPermissionHours(int employeeId, string applicationDate, string fromDateTime, string toDateTime)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        param.Add("@ApplicationDate", applicationDate);
        param.Add("@FromTime", fromDateTime);
        param.Add("@ToTime", toDateTime);
        return Convert.ToInt32(objDataAccess.GetStoredProcCommand("TA_SP_CheckPermissionHours", param).Tables[0].Rows[0][0]);
    }

    /// <summary>
    /// Saves a permission request. With no status given the company's approval settings and the
    /// applicant decide it. Returns Permission_Id, LevelId, Status and UnPlanned (1 = not ahead of the day).
    /// </summary>
    public DataSet InsertPermissionHours(int employeeId, string applicationDate, int permissionTypeId, string fromDateTime, string toDateTime,
        string reason, string addedBy, string yearSettingsId, string status, string ccTo, string noOfHours)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        param.Add("@PermissionDate", applicationDate);
        param.Add("@PermissionTypeId", permissionTypeId);
        param.Add("@FromTime", fromDateTime);
        param.Add("@ToTime", toDateTime);
        param.Add("@Reason", reason);
        param.Add("@AddedBy", addedBy);
        param.Add("@YearSettingsId", yearSettingsId);
        param.Add("@Status", status);
        param.Add("@CCTo", ccTo);
        param.Add("@NoOfHours", noOfHours);
        return objDataAccess.GetStoredProcCommand("TA_SP_InsertPermissionHours", param);
    }

    /// <summary>A permission with its employee (EmailId, Mobile_Number, names, level name) and Permission_Status.</summary>
    public DataTable GetPermissionByPermissionId(int permissionId)
    {
        Hashtable param = new Hashtable();
        param.Add("@PermissionId", permissionId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetPermissionByPermissionId", param).Tables[0];
    }

    /// <summary>The employee's (auto id) reporting person: EmailId, Employee_Id.</summary>
    public DataSet SelectMailIdOfReportingTo(int employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectMailIdOfReportingTo", param);
    }

    /// <summary>The employee's (auto id) sanction authority: EmailId, Employee_Id.</summary>
    public DataSet SelectMailIdOfSanctionAuthority(int employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectMailIdOfSanctionAuthority", param);
    }

    /// <summary>
    /// The permission list (the list page's grid): the signed-in employee's own (allEmployees false)
    /// or those of every employee, narrowed by name, code, card and a date range (user's format).
    /// </summary>
    public DataSet SelectPermissionDetails(string employeeName, string employeeId, string swipeCardNo, string fromDate, string toDate,
        string dateFormat, int empAutoId, bool allEmployees)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeName", employeeName);
        param.Add("@EmployeeCode", employeeId);
        param.Add("@SwipeCardNo", swipeCardNo);
        param.Add("@FromDate", new cls_Common().DateConvertion(dateFormat, fromDate));
        param.Add("@ToDate", new cls_Common().DateConvertion(dateFormat, toDate));
        param.Add("@EmpAutoId", empAutoId);
        param.Add("@AllEmployees", allEmployees);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectPermissionDetails", param);
    }
    /// <summary>
    /// The permissions the signed-in employee (auto id) may sanction: those of the employees he is
    /// the reporting person of (Pending) or the sanction authority of (Forwarded, and Pending when
    /// the employee has no other reporting person), in the company (level id; empty = all), with the
    /// status given (null = all) between two dates (MM/dd/yyyy), narrowed by card, name and code.
    /// </summary>
    public DataTable GetPermissionSanctionDetails(int empAutoId, string levelId, string status, string fromDate, string toDate,
        string swipeCardNo, string employeeName, string employeeCodeId, string userGroupName, int parentLevelId, int pageIndex, int pageSize)
    {
        return SanctionDetails("TA_SP_GetPermissionSanctionDetails", empAutoId, levelId, status, fromDate, toDate, swipeCardNo, employeeName, employeeCodeId);
    }

    /// <summary>As <see cref="GetPermissionSanctionDetails"/>, every employee's permissions (groups with all rights).</summary>
    public DataTable GetPermissionSanctionDetailsForSuperAdmin(int empAutoId, string levelId, string status, string fromDate, string toDate,
        string swipeCardNo, string employeeName, string employeeCodeId, string userGroupName, int parentLevelId, int pageIndex, int pageSize)
    {
        return SanctionDetails("TA_SP_GetPermissionSanctionDetailsForSuperAdmin", empAutoId, levelId, status, fromDate, toDate, swipeCardNo, employeeName, employeeCodeId);
    }

    DataTable SanctionDetails(string procedure, int empAutoId, string levelId, string status, string fromDate, string toDate,
        string swipeCardNo, string employeeName, string employeeCodeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmpAutoId", empAutoId);
        param.Add("@LevelId", levelId);
        param.Add("@Status", status);
        param.Add("@FromDate", fromDate);
        param.Add("@ToDate", toDate);
        param.Add("@SwipeCardNo", swipeCardNo);
        param.Add("@EmployeeName", employeeName);
        param.Add("@EmployeeCode", employeeCodeId);
        return objDataAccess.GetStoredProcCommand(procedure, param).Tables[0];
    }

    /// <summary>Sets a permission's status and remarks as decided by the employee (auto id) given.</summary>
    public void UpdatePermissionSanction(int permissionId, string status, string remarks, int sanctionedBy)
    {
        Hashtable param = new Hashtable();
        param.Add("@PermissionId", permissionId);
        param.Add("@Status", status);
        param.Add("@Remarks", remarks);
        param.Add("@SanctionedBy", sanctionedBy);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_UpdatePermissionSanction");
    }
}
