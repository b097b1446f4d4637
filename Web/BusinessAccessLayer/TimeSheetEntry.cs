using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Timesheets (T28): an employee's hours on project tasks for a day, entered task by task and then
/// submitted for the day.
/// </summary>
public partial class TimeSheetEntry
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>
    /// The employee's task entries of the day: ProjectTaskID, ProjectID, Project_Name, TaskID, TaskName,
    /// TaskHours, TaskDescription, SpentHours, SpentMinuts, Status.
    /// </summary>
    public DataTable GetCurrentDateProgressDetails(string entryDate, long employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EntryDate", entryDate);
        param.Add("@EmployeeId", employeeId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetCurrentDateProgressDetails", param).Tables[0];
    }

    /// <summary>The employee's submitted entries of the day (none while the day is open).</summary>
    public DataSet validateTimeSheetAlreadyAvailable(string entryDate, long employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EntryDate", entryDate);
        param.Add("@EmployeeId", employeeId);
        return objDataAccess.GetStoredProcCommand("TA_SP_ValidateTimeSheetAlreadyAvailable", param);
    }

    /// <summary>Adds (mode "I") or changes (mode "U") the employee's entry of a task on a day.</summary>
    public void InsertTimesheetEntry(long taskId, long projectId, string taskHours, string taskDescription, string spentHours,
        long employeeId, string status, string entryDate, string mode)
    {
        Hashtable param = new Hashtable();
        param.Add("@TaskId", taskId);
        param.Add("@ProjectId", projectId);
        param.Add("@TaskHours", taskHours);
        param.Add("@TaskDescription", taskDescription);
        param.Add("@SpentHours", spentHours);
        param.Add("@EmployeeId", employeeId);
        param.Add("@Status", status);
        param.Add("@EntryDate", entryDate);
        param.Add("@Mode", mode);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertTimesheetEntry");
    }

    /// <summary>Removes a task entry that is not submitted yet.</summary>
    public void DeleteProgressTaskDetails(int projectTaskId)
    {
        Hashtable param = new Hashtable();
        param.Add("@ProjectTaskId", projectTaskId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_DeleteProgressTaskDetails");
    }

    /// <summary>The tasks of a project, or one (taskId not 0): TaskID, TaskName, TaskHours.</summary>
    public DataSet GetTaskDetailsUsingProject_Task(long projectId, long taskId)
    {
        Hashtable param = new Hashtable();
        param.Add("@ProjectId", projectId);
        param.Add("@TaskId", taskId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetTaskDetailsUsingProject_Task", param);
    }

    /// <summary>Submits the employee's entries of the day.</summary>
    public void FinalProgressUpdation(string entryDate, long employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EntryDate", entryDate);
        param.Add("@EmployeeId", employeeId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_FinalProgressUpdation");
    }
}
