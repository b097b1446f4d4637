using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Overtime types: names for overtime on a working day, weekly off or holiday, per company.
/// </summary>
public partial class OverTimeCodeEventData
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>
    /// Overtime types: one (or all for 0), "No" leaving deleted ones out, filtered by part of the
    /// name and of the category and by company (0 = any): OtTypeID, OtType, OtValue, CompanyID,
    /// CompanyName, IsDeleted.
    /// </summary>
    public DataSet SelectOtTypeByID(int otTypeId, string isDeleted, string otType, string otValue, int companyId)
    {
        Hashtable param = new Hashtable();
        param.Add("@OtTypeID", otTypeId);
        param.Add("@IsDeleted", isDeleted);
        param.Add("@OtType", otType);
        param.Add("@OtValue", otValue);
        param.Add("@CompanyId", companyId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectOtTypeByID", param);
    }

    /// <summary>RecCount: the active overtime types of the company with this name (other than otTypeId in mode "U").</summary>
    public DataSet CheckOtType(string otType, string otValue, int companyId, int otTypeId, string mode)
    {
        Hashtable param = new Hashtable();
        param.Add("@OtType", otType);
        param.Add("@OtValue", otValue);
        param.Add("@CompanyId", companyId);
        param.Add("@OtTypeID", otTypeId);
        param.Add("@Mode", mode);
        return objDataAccess.GetStoredProcCommand("TA_SP_CheckOtType", param);
    }

    /// <summary>Adds an overtime type.</summary>
    public void InsertOtType(string otType, string otValue, int companyId, int employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@OtType", otType);
        param.Add("@OtValue", otValue);
        param.Add("@CompanyId", companyId);
        param.Add("@EmployeeId", employeeId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertOtType");
    }

    /// <summary>Changes an overtime type.</summary>
    public void UpdateOtType(int otTypeId, string otType, string otValue, int companyId, int employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@OtTypeID", otTypeId);
        param.Add("@OtType", otType);
        param.Add("@OtValue", otValue);
        param.Add("@CompanyId", companyId);
        param.Add("@EmployeeId", employeeId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_UpdateOtType");
    }

    /// <summary>Marks an overtime type deleted; returns the rows changed.</summary>
    public int DeleteOtType(int otTypeId, int employeeId)
    {
        return ChangeOtType("Delete", otTypeId, employeeId);
    }

    /// <summary>Makes a deleted overtime type active again; returns the rows changed.</summary>
    public int RestoreOtType(int otTypeId, int employeeId)
    {
        return ChangeOtType("Restore", otTypeId, employeeId);
    }

    /// <summary>Removes an overtime type; returns the rows removed.</summary>
    public int PremanentDeleteOtType(int otTypeId, int employeeId)
    {
        return ChangeOtType("PermanentDelete", otTypeId, employeeId);
    }

    int ChangeOtType(string mode, int otTypeId, int employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@Mode", mode);
        param.Add("@OtTypeID", otTypeId);
        param.Add("@EmployeeId", employeeId);
        return objDataAccess.ExecuteScaler("TA_SP_DeleteOtType", param);
    }
}
