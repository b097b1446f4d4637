using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Projects and their tasks (M24): list, add, modify, view and delete.
/// </summary>
public partial class ProjectEventData
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>How many projects not deleted carry the name.</summary>
    public int Check_duplicateProject(string projectName)
    {
        Hashtable param = new Hashtable();
        param.Add("@Project_Name", projectName);
        return objDataAccess.ExecuteScaler("TA_SP_CheckDuplicateProject", param);
    }

    /// <summary>
    /// Adds (project id "0") or modifies a project; its tasks come as the XML of a DataSet whose
    /// TaskDetails rows hold TaskID, TaskName and Hours, and replace the tasks it had.
    /// </summary>
    public void InsertUpdateProjectDetails(string projectId, string projectName, string projectCode, string clientName, string projectDescription,
        string projectStatus, string startDate, string endDate, int addedBy, string levelId, string mandays, string manHours, string taskXml)
    {
        Hashtable param = new Hashtable();
        param.Add("@Project_Id", projectId);
        param.Add("@Project_Name", projectName);
        param.Add("@Project_Code", projectCode);
        param.Add("@Client_Name", clientName);
        param.Add("@Project_Description", projectDescription);
        param.Add("@Project_Status", projectStatus);
        param.Add("@Project_StartTime", startDate);
        param.Add("@Project_EndTime", endDate);
        param.Add("@AddedBy", addedBy);
        param.Add("@LevelID", levelId);
        param.Add("@Mandays", mandays);
        param.Add("@ManHours", manHours);
        param.Add("@Task_XML", taskXml);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertUpdateProjectDetails");
    }

    /// <summary>
    /// A project (Project_Code, Project_Name, Client_Name, Project_Description, Project_Status,
    /// Project_StartTime, Project_EndTime, Mandays, ManHours, LevelID, LevelName) and its tasks
    /// (TaskID, TaskName, Hours).
    /// </summary>
    public DataSet ViewProjectbyProjectId(int projectId, int employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@Project_Id", projectId);
        param.Add("@EmployeeId", employeeId);
        return objDataAccess.GetStoredProcCommand("TA_SP_ViewProjectByProjectId", param);
    }

    /// <summary>The projects, deleted ones included (IsDeleted "True"), Project_Id first.</summary>
    public DataSet SelectProjectDetails(int employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectProjectDetails", param);
    }

    /// <summary>Deletes a project.</summary>
    public void DeleteProject(int projectId, int employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@Project_Id", projectId);
        param.Add("@EmployeeId", employeeId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_DeleteProject");
    }

    /// <summary>1 when the project may still be deleted (it is not deleted yet), else 0.</summary>
    public int CountProject(int projectId, string userGroupName)
    {
        Hashtable param = new Hashtable();
        param.Add("@Project_Id", projectId);
        param.Add("@UserGroupName", userGroupName);
        return objDataAccess.ExecuteScaler("TA_SP_CountProject", param);
    }
}
