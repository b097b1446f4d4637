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

    /// <summary>
    /// Saves one penalty kind of a company (1 disruptive late, 2 non-disruptive late, 3 early
    /// exit): three time bands (HH:mm) and, per band, the fine percentage of the first to fourth time.
    /// </summary>
    public void InsertUpdatePenalty(int companyId, int penaltyType, string startTime1, string endTime1, string startTime2,
        string endTime2, string startTime3, string endTime3, decimal value11, decimal value12, decimal value13, decimal value14,
        decimal value21, decimal value22, decimal value23, decimal value24, decimal value31, decimal value32, decimal value33,
        decimal value34)
    {
        Hashtable param = new Hashtable();
        param.Add("@CompanyId", companyId);
        param.Add("@PenaltyType", penaltyType);
        param.Add("@StartTime1", startTime1);
        param.Add("@EndTime1", endTime1);
        param.Add("@StartTime2", startTime2);
        param.Add("@EndTime2", endTime2);
        param.Add("@StartTime3", startTime3);
        param.Add("@EndTime3", endTime3);
        param.Add("@Value11", value11);
        param.Add("@Value12", value12);
        param.Add("@Value13", value13);
        param.Add("@Value14", value14);
        param.Add("@Value21", value21);
        param.Add("@Value22", value22);
        param.Add("@Value23", value23);
        param.Add("@Value24", value24);
        param.Add("@Value31", value31);
        param.Add("@Value32", value32);
        param.Add("@Value33", value33);
        param.Add("@Value34", value34);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertUpdatePenalty");
    }

    /// <summary>
    /// The penalty rows of a company in penalty-type order (disruptive late, non-disruptive late,
    /// early exit): StartTime1..3, EndTime1..3 (HH:mm) and Day1..Day12, the fine percentages of the
    /// first to fourth time of band 1, 2 and 3.
    /// </summary>
    public DataSet GetPenaltyPercentageDetails(int companyId)
    {
        Hashtable param = new Hashtable();
        param.Add("@CompanyId", companyId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetPenaltyPercentageDetails", param);
    }
}
