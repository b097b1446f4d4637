using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Designations (titles): list, add, modify, view, delete, restore and permanent delete, and the
/// grades they are linked to.
/// </summary>
public partial class cls_Master_Title
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>The designations of the list whose name contains Designation: TitleId, TitleName, TitleDescription, CompanyName, Grade_Name, Grade_Level, IsDeleted (deleted ones for SuperAdmin only).</summary>
    public DataSet SelectTitleList(string Designation, string userGroupName)
    {
        Hashtable param = new Hashtable();
        param.Add("@Designation", Designation);
        param.Add("@UserGroupName", userGroupName);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectTitleList", param);
    }

    /// <summary>One designation: TitleName, TitleDescription, LevelID, Name (its company), GradeID, Grade_Name, LeavePolicyId, PolicyName, IsDeleted.</summary>
    public DataSet SelectTitleFirstDetailsById(int titleId, string userGroupName)
    {
        Hashtable param = new Hashtable();
        param.Add("@TitleId", titleId);
        param.Add("@UserGroupName", userGroupName);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectTitleFirstDetailsById", param);
    }

    /// <summary>Gives the standard edition (no grade master) its default grade when it has no grade.</summary>
    public void CheckGradeNamesStandard()
    {
        Hashtable param = new Hashtable();
        objDataAccess.GetStoredProcCommand(param, "TA_SP_CheckGradeNamesStandard");
    }

    /// <summary>The grades of the standard edition: Grade_Id, Grade_Name.</summary>
    public DataSet SelectGradesStandard(string filter)
    {
        Hashtable param = new Hashtable();
        param.Add("@Filter", filter);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectGradesStandard", param);
    }

    /// <summary>The live grades: Grade_Id, Grade_Name.</summary>
    public DataSet SelectGrades(string filter)
    {
        Hashtable param = new Hashtable();
        param.Add("@Filter", filter);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectGrades", param);
    }

    /// <summary>How many live designations of the company have the name.</summary>
    public int CheckTilteName_Insert(string titleName, int companyId)
    {
        Hashtable param = new Hashtable();
        param.Add("@TitleName", titleName);
        param.Add("@TitleId", 0);
        param.Add("@CompanyId", companyId);
        return objDataAccess.ExecuteScaler("TA_SP_CheckTitleName", param);
    }

    /// <summary>How many other live designations of the company have the name.</summary>
    public int CheckTilteName_Updates(string titleName, int titleId, int companyId)
    {
        Hashtable param = new Hashtable();
        param.Add("@TitleName", titleName);
        param.Add("@TitleId", titleId);
        param.Add("@CompanyId", companyId);
        return objDataAccess.ExecuteScaler("TA_SP_CheckTitleName", param);
    }

    /// <summary>Before a restore: how many live designations of its company have the name of the given one.</summary>
    public int CheckTitleName_Update(int titleId)
    {
        Hashtable param = new Hashtable();
        param.Add("@TitleId", titleId);
        return objDataAccess.ExecuteScaler("TA_SP_CheckTitleName_Update", param);
    }

    /// <summary>Adds a designation.</summary>
    public void InsertTitleFirstDetails(string titleName, string titleDescription, int companyId, int leavePolicyId, int gradeId, int empId)
    {
        Hashtable param = new Hashtable();
        param.Add("@TitleName", titleName);
        param.Add("@TitleDescription", titleDescription);
        param.Add("@CompanyId", companyId);
        param.Add("@LeavePolicyId", leavePolicyId);
        param.Add("@GradeId", gradeId);
        param.Add("@EmpId", empId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertTitleFirstDetails");
    }

    /// <summary>Modifies a designation.</summary>
    public void UpdateTitleFirstDetails(string titleName, string titleDescription, int companyId, int leavePolicyId, int gradeId, int empId, int titleId)
    {
        Hashtable param = new Hashtable();
        param.Add("@TitleName", titleName);
        param.Add("@TitleDescription", titleDescription);
        param.Add("@CompanyId", companyId);
        param.Add("@LeavePolicyId", leavePolicyId);
        param.Add("@GradeId", gradeId);
        param.Add("@EmpId", empId);
        param.Add("@TitleId", titleId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_UpdateTitleFirstDetails");
    }

    /// <summary>How many employees have the designation.</summary>
    public int CountTitle(int titleId)
    {
        Hashtable param = new Hashtable();
        param.Add("@TitleId", titleId);
        return objDataAccess.ExecuteScaler("TA_SP_CountTitle", param);
    }

    /// <summary>Marks designations (comma-separated ids) deleted.</summary>
    public void DeleteTitles(string titleIds, int empId)
    {
        Hashtable param = new Hashtable();
        param.Add("@TitleIds", titleIds);
        param.Add("@EmpId", empId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_DeleteTitles");
    }

    /// <summary>Brings deleted designations (comma-separated ids) back.</summary>
    public void RestoreTitles(string titleIds, int empId)
    {
        Hashtable param = new Hashtable();
        param.Add("@TitleIds", titleIds);
        param.Add("@EmpId", empId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_RestoreTitles");
    }

    /// <summary>Removes designations (comma-separated ids).</summary>
    public void PermanentDeleteTitles(string titleIds, int empId)
    {
        Hashtable param = new Hashtable();
        param.Add("@TitleIds", titleIds);
        param.Add("@EmpId", empId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_PermanentDeleteTitles");
    }
}
