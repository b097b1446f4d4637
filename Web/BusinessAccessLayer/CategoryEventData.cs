using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Employee categories: list, add, modify, delete, restore and permanent delete.
/// </summary>
public partial class CategoryEventData
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>The categories of the list: CategoryId, CategoryName, IsFlexible, IsDeleted (deleted ones for SuperAdmin only).</summary>
    public DataSet SelectCategoryList(string userGroupName)
    {
        Hashtable param = new Hashtable();
        param.Add("@UserGroupName", userGroupName);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectCategoryList", param);
    }

    /// <summary>One category: CategoryName, MonToSat_WorkHrs, WeekDay_WorkHrs, IsFlexible, Sat_WorkHrs, ARMIS_WorkHrs.</summary>
    public DataSet SelectCategory(int categoryId)
    {
        Hashtable param = new Hashtable();
        param.Add("@CategoryId", categoryId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectCategory", param);
    }

    /// <summary>Another live category of the same name (mode "I" add, "U" modify); a row when there is one.</summary>
    public DataSet CheckDuplicate(string mode, string categoryName, int categoryId)
    {
        Hashtable param = new Hashtable();
        param.Add("@Mode", mode);
        param.Add("@CategoryName", categoryName);
        param.Add("@CategoryId", categoryId);
        return objDataAccess.GetStoredProcCommand("TA_SP_CheckDuplicateCategory", param);
    }

    /// <summary>Before a restore: a row when a live category has the name of the given one.</summary>
    public DataSet CheckDuplicate(string mode, int categoryId)
    {
        Hashtable param = new Hashtable();
        param.Add("@Mode", mode);
        param.Add("@CategoryName", DBNull.Value);
        param.Add("@CategoryId", categoryId);
        return objDataAccess.GetStoredProcCommand("TA_SP_CheckDuplicateCategory", param);
    }

    /// <summary>Adds (mode "I") or modifies (mode "U") a category.</summary>
    public void InsertUpdate(string mode, string categoryName, string createdBy, int categoryId, bool isFlexible, string monToSatWorkHrs, string weekDayWorkHrs)
    {
        Hashtable param = new Hashtable();
        param.Add("@Mode", mode);
        param.Add("@CategoryName", categoryName);
        param.Add("@CreatedBy", createdBy);
        param.Add("@CategoryId", categoryId);
        param.Add("@IsFlexible", isFlexible);
        param.Add("@MonToSat_WorkHrs", monToSatWorkHrs);
        param.Add("@WeekDay_WorkHrs", weekDayWorkHrs);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertUpdateCategory");
    }

    /// <summary>Adds (mode "I") or modifies (mode "U") a category with the Saturday and ARMIS hours.</summary>
    public void InsertUpdate_Angler(string mode, string categoryName, string createdBy, int categoryId, bool isFlexible, decimal monToSatWorkHrs, decimal satWorkHrs, decimal weekDayWorkHrs, decimal armisWorkHrs)
    {
        Hashtable param = new Hashtable();
        param.Add("@Mode", mode);
        param.Add("@CategoryName", categoryName);
        param.Add("@CreatedBy", createdBy);
        param.Add("@CategoryId", categoryId);
        param.Add("@IsFlexible", isFlexible);
        param.Add("@MonToSat_WorkHrs", monToSatWorkHrs);
        param.Add("@Sat_WorkHrs", satWorkHrs);
        param.Add("@WeekDay_WorkHrs", weekDayWorkHrs);
        param.Add("@ARMIS_WorkHrs", armisWorkHrs);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertUpdateCategory_Angler");
    }

    /// <summary>Marks the categories (comma-separated ids) deleted.</summary>
    public void DeleteCategory(string categoryIds, int deletedBy)
    {
        Hashtable param = new Hashtable();
        param.Add("@CategoryIds", categoryIds);
        param.Add("@DeletedBy", deletedBy);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_DeleteCategory");
    }

    /// <summary>Brings deleted categories (comma-separated ids) back.</summary>
    public void RestoreCategory(string categoryIds, int restoredBy)
    {
        Hashtable param = new Hashtable();
        param.Add("@CategoryIds", categoryIds);
        param.Add("@RestoredBy", restoredBy);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_RestoreCategory");
    }

    /// <summary>Removes the categories (comma-separated ids) from the table.</summary>
    public void DeletePermanentCategory(string categoryIds, int deletedBy)
    {
        Hashtable param = new Hashtable();
        param.Add("@CategoryIds", categoryIds);
        param.Add("@DeletedBy", deletedBy);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_DeletePermanentCategory");
    }

    /// <summary>How many employees have the category.</summary>
    public int CountCategory(int categoryId)
    {
        Hashtable param = new Hashtable();
        param.Add("@CategoryId", categoryId);
        return objDataAccess.ExecuteScaler("TA_SP_CountCategory", param);
    }
}
