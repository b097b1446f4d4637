using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Attendance codes: the codes that stand for Absent, Present or Leave, per company.
/// </summary>
public partial class AttandanceCodeEventData
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>
    /// Attendance codes: one (or all for 0), "No" leaving deleted ones out, filtered by part of the
    /// code and of the value and by company (0 = any): AttandanceID, AttandanceCode, AttandanceValue,
    /// CompanyID, CompanyName, IsDeleted.
    /// </summary>
    public DataSet SelectAttandanceByID(int attandanceId, string isDeleted, string attandanceCode, string attandance, int companyId)
    {
        Hashtable param = new Hashtable();
        param.Add("@AttandanceID", attandanceId);
        param.Add("@IsDeleted", isDeleted);
        param.Add("@AttandanceCode", attandanceCode);
        param.Add("@Attandance", attandance);
        param.Add("@CompanyId", companyId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectAttandanceByID", param);
    }

    /// <summary>RecCount: the active codes that would repeat this one (mode "I" add, "U" change or restore).</summary>
    public DataSet CheckAttandance(int attandanceId, string attandanceCode, string attandance, int companyId, string mode)
    {
        Hashtable param = new Hashtable();
        param.Add("@AttandanceID", attandanceId);
        param.Add("@AttandanceCode", attandanceCode);
        param.Add("@Attandance", attandance);
        param.Add("@CompanyId", companyId);
        param.Add("@Mode", mode);
        return objDataAccess.GetStoredProcCommand("TA_SP_CheckAttandance", param);
    }

    /// <summary>Adds an attendance code.</summary>
    public void InsertAttandance(string attandanceCode, string attandance, int companyId, int employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@AttandanceCode", attandanceCode);
        param.Add("@Attandance", attandance);
        param.Add("@CompanyId", companyId);
        param.Add("@EmployeeId", employeeId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertAttandance");
    }

    /// <summary>Changes an attendance code.</summary>
    public void UpdateAttandance(int attandanceId, string attandanceCode, string attandance, int companyId, int employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@AttandanceID", attandanceId);
        param.Add("@AttandanceCode", attandanceCode);
        param.Add("@Attandance", attandance);
        param.Add("@CompanyId", companyId);
        param.Add("@EmployeeId", employeeId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_UpdateAttandance");
    }

    /// <summary>Marks the codes (comma-separated ids) deleted.</summary>
    public void DeleteAttandance(string attandanceIds, int employeeId)
    {
        ChangeAttandance("Delete", attandanceIds, employeeId);
    }

    /// <summary>Makes a deleted code active again.</summary>
    public void RestoreAttandance(int attandanceId, int employeeId)
    {
        ChangeAttandance("Restore", Convert.ToString(attandanceId), employeeId);
    }

    /// <summary>Removes the codes (comma-separated ids).</summary>
    public void PremanentDeleteAttandance(string attandanceIds, int employeeId)
    {
        ChangeAttandance("PermanentDelete", attandanceIds, employeeId);
    }

    void ChangeAttandance(string mode, string attandanceIds, int employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@Mode", mode);
        param.Add("@AttandanceIds", attandanceIds);
        param.Add("@EmployeeId", employeeId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_DeleteAttandance");
    }

    /// <summary>The attendance codes (the employee form takes its document field names from them).</summary>
    public DataSet SelectAllAttandance(int codeId, string show, string userGroupName, string search, int deleted)
    {
        Hashtable param = new Hashtable();
        param.Add("@CodeId", codeId);
        param.Add("@Show", show);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@Search", search);
        param.Add("@Deleted", deleted);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectAllAttandance", param);
    }
}
