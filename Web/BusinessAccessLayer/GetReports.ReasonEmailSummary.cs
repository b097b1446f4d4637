using System;
using System.Collections;
using System.Data;

/// <summary>Members of GetReports that the late-in reason mails, the payroll, summary and worked days reports call.</summary>
public partial class GetReports
{

    /// <summary>Procedure TA_SP_SelectAbsentForEmailNotification: the employee's absent/early exit/late entry rows of a day for its reason e-mail.</summary>
    public DataSet SelectAbsentForEmailNotification(string empId, string fromDate, string reportName, string status)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmpId", empId);
        param.Add("@FromDate", fromDate);
        param.Add("@ReportName", reportName);
        param.Add("@Status", status);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectAbsentForEmailNotification", param);
    }

    /// <summary>Procedure TA_SP_SelectTriggerEmail: the e-mail addresses of the employee, its approvers and its department.</summary>
    public DataSet SelectTriggerEmail(string empId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmpId", empId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectTriggerEmail", param);
    }

    /// <summary>Procedure TA_SP_ReasonEntry_LateInEmailUpdate: stores the reason and status of an e-mail trigger row.</summary>
    public void ReasonEntry_LateInEmailUpdate(int emailTriggerId, string reason, string status)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmailTriggerId", emailTriggerId);
        param.Add("@Reason", reason);
        param.Add("@Status", status);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_ReasonEntry_LateInEmailUpdate");
    }

    /// <summary>Procedure TA_SP_SelectPayrollDurtaion: the closed months (MonthClosure_Id, Duration).</summary>
    public DataSet SelectPayrollDurtaion()
    {
        Hashtable param = new Hashtable();
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectPayrollDurtaion", param);
    }

    /// <summary>Procedure TA_SP_SelectSummaryReportCount: how many employees the day's summary report covers (ReportCount).</summary>
    public DataSet SelectSummaryReportCount(string dtFrom, string userGroupName, int parentLevelid)
    {
        Hashtable param = new Hashtable();
        param.Add("@FromDate", dtFrom);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@ParentLevelId", parentLevelid);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectSummaryReportCount", param);
    }

    /// <summary>Procedure TA_SP_SelectWorkedDaysDetailsWithDeviationsExport_Angler (worked days export).</summary>
    public DataSet SelectWorkedDaysDetailsWithDeviationsExport_Angler(string empId, string level, string dtFrom, string dtTo, string employeeName, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string swipeCard, int empAutoId, int designation, int parentLevelid, string gender)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmpId", empId);
        param.Add("@Level", level);
        param.Add("@FromDate", dtFrom);
        param.Add("@ToDate", dtTo);
        param.Add("@EmployeeName", employeeName);
        param.Add("@EmployeeCategory", employeeCategory);
        param.Add("@EmployeeType", employeeType);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@SwipeCard", swipeCard);
        param.Add("@EmpAutoId", empAutoId);
        param.Add("@Designation", designation);
        param.Add("@ParentLevelId", parentLevelid);
        param.Add("@Gender", gender);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectWorkedDaysDetailsWithDeviationsExport_Angler", param);
    }
}
