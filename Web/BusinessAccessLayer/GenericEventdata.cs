using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// The generic masters: countries, states and cities (one look-up of three levels) and grades.
/// </summary>
public partial class GenericEventdata
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>The countries of the list: ID, country, IsDeleted (deleted ones for SuperAdmin only).</summary>
    public DataSet SelectCountryList(string userGroupName)
    {
        Hashtable param = new Hashtable();
        param.Add("@LookupLevel", 1);
        param.Add("@UserGroupName", userGroupName);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectLookupList", param);
    }

    /// <summary>The states of the list: ID, country, state, IsDeleted (deleted ones for SuperAdmin only).</summary>
    public DataSet SelectStateList(string userGroupName)
    {
        Hashtable param = new Hashtable();
        param.Add("@LookupLevel", 2);
        param.Add("@UserGroupName", userGroupName);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectLookupList", param);
    }

    /// <summary>The cities of the list: ID, country, state, city, IsDeleted (deleted ones for SuperAdmin only).</summary>
    public DataSet SelectCityList(string userGroupName)
    {
        Hashtable param = new Hashtable();
        param.Add("@LookupLevel", 3);
        param.Add("@UserGroupName", userGroupName);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectLookupList", param);
    }

    /// <summary>The live countries for a drop-down: ID, country.</summary>
    public DataSet Getcountries(string displayString)
    {
        Hashtable param = new Hashtable();
        param.Add("@DisplayString", displayString);
        return objDataAccess.GetStoredProcCommand("TA_SP_Getcountries", param);
    }

    /// <summary>One country: country, Isdeleted.</summary>
    public DataSet Getcountry(int countryId, string userGroupName)
    {
        Hashtable param = new Hashtable();
        param.Add("@ID", countryId);
        param.Add("@UserGroupName", userGroupName);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetLookupData", param);
    }

    /// <summary>One state: country, state, countryID, Isdeleted.</summary>
    public DataSet Getstate(int stateId, string userGroupName)
    {
        Hashtable param = new Hashtable();
        param.Add("@ID", stateId);
        param.Add("@UserGroupName", userGroupName);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetLookupData", param);
    }

    /// <summary>One city: country, state, city, countryID, stateID, Isdeleted.</summary>
    public DataSet Getcity(int cityId, string userGroupName)
    {
        Hashtable param = new Hashtable();
        param.Add("@ID", cityId);
        param.Add("@UserGroupName", userGroupName);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetLookupData", param);
    }

    /// <summary>Any entry (country, state or city) with its parents, deleted or not.</summary>
    public DataSet GetCityDetails(int id, string lookupType)
    {
        Hashtable param = new Hashtable();
        param.Add("@ID", id);
        param.Add("@UserGroupName", "");
        return objDataAccess.GetStoredProcCommand("TA_SP_GetLookupData", param);
    }

    /// <summary>How many other live countries have the name (mode "I" add, "M" modify or restore).</summary>
    public int CheckCountryInsertUpdate(string mode, int countryId, string countryName)
    {
        Hashtable param = new Hashtable();
        param.Add("@Mode", mode);
        param.Add("@ID", countryId);
        param.Add("@Name", countryName);
        return objDataAccess.ExecuteScaler("TA_SP_CheckCountryInsertUpdate", param);
    }

    /// <summary>How many other live states (level 2) or cities (level 3) of the same parent have the name.</summary>
    public int CheckStateCityInsertUpdate(string mode, int id, string name, int parentId, int lookupLevel)
    {
        Hashtable param = new Hashtable();
        param.Add("@Mode", mode);
        param.Add("@ID", id);
        param.Add("@Name", name);
        param.Add("@ParentId", parentId);
        param.Add("@LookupLevel", lookupLevel);
        return objDataAccess.ExecuteScaler("TA_SP_CheckStateCityInsertUpdate", param);
    }

    /// <summary>Adds a country.</summary>
    public void Insertcountry(string countryName, int empId)
    {
        Hashtable param = new Hashtable();
        param.Add("@Name", countryName);
        param.Add("@EmpId", empId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_Insertcountry");
    }

    /// <summary>Renames a country.</summary>
    public void Updatecountry(int countryId, string countryName, int empId)
    {
        Hashtable param = new Hashtable();
        param.Add("@ID", countryId);
        param.Add("@Name", countryName);
        param.Add("@EmpId", empId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_Updatecountry");
    }

    /// <summary>Adds a state of a country.</summary>
    public void Insertstate(string stateName, int countryId, int empId)
    {
        Hashtable param = new Hashtable();
        param.Add("@Name", stateName);
        param.Add("@CountryId", countryId);
        param.Add("@EmpId", empId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_Insertstate");
    }

    /// <summary>Modifies a state.</summary>
    public void Updatestate(int stateId, string stateName, int countryId, int empId)
    {
        Hashtable param = new Hashtable();
        param.Add("@ID", stateId);
        param.Add("@Name", stateName);
        param.Add("@CountryId", countryId);
        param.Add("@EmpId", empId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_Updatestate");
    }

    /// <summary>Adds a city of a state.</summary>
    public void Insertcity(string cityName, int stateId, int empId)
    {
        Hashtable param = new Hashtable();
        param.Add("@Name", cityName);
        param.Add("@StateId", stateId);
        param.Add("@EmpId", empId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_Insertcity");
    }

    /// <summary>Modifies a city.</summary>
    public void Updatecity(int cityId, string cityName, int stateId, int empId)
    {
        Hashtable param = new Hashtable();
        param.Add("@ID", cityId);
        param.Add("@Name", cityName);
        param.Add("@StateId", stateId);
        param.Add("@EmpId", empId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_Updatecity");
    }

    /// <summary>What still uses an entry: its live states or cities and the employees of it.</summary>
    public int CountLookup(int id)
    {
        Hashtable param = new Hashtable();
        param.Add("@ID", id);
        return objDataAccess.ExecuteScaler("TA_SP_CountLookup", param);
    }

    /// <summary>Marks entries (comma-separated ids) deleted.</summary>
    public void TemporaryDelete_lookupdata(string ids, int empId)
    {
        Hashtable param = new Hashtable();
        param.Add("@IDs", ids);
        param.Add("@EmpId", empId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_TemporaryDelete_lookupdata");
    }

    /// <summary>Brings deleted entries (comma-separated ids) back.</summary>
    public void Restore_lookupdata(string ids, int empId)
    {
        Hashtable param = new Hashtable();
        param.Add("@IDs", ids);
        param.Add("@EmpId", empId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_Restore_lookupdata");
    }

    /// <summary>Removes entries (comma-separated ids).</summary>
    public void PermanentDelete_lookupdata(string ids, int empId)
    {
        Hashtable param = new Hashtable();
        param.Add("@IDs", ids);
        param.Add("@EmpId", empId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_PermanentDelete_lookupdata");
    }

    /// <summary>The grades of the list: Grade_ID, Grade_Name, Grade_Level, IsDeleted (deleted ones for SuperAdmin only).</summary>
    public DataSet SelectGradeList(string userGroupName)
    {
        Hashtable param = new Hashtable();
        param.Add("@UserGroupName", userGroupName);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectGradeList", param);
    }

    /// <summary>One grade: Grade_Name, Grade_Level, Isdeleted.</summary>
    public DataSet Getgrade(int gradeId, string userGroupName)
    {
        Hashtable param = new Hashtable();
        param.Add("@GradeId", gradeId);
        param.Add("@UserGroupName", userGroupName);
        return objDataAccess.GetStoredProcCommand("TA_SP_Getgrade", param);
    }

    /// <summary>How many employees have the grade.</summary>
    public int CountGrade(int gradeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@GradeId", gradeId);
        return objDataAccess.ExecuteScaler("TA_SP_CountGrade", param);
    }

    /// <summary>Before a restore: how many live grades have the name of the given one.</summary>
    public int CheckGradeName_Update(int gradeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@GradeId", gradeId);
        return objDataAccess.ExecuteScaler("TA_SP_CheckGradeName_Update", param);
    }

    /// <summary>How many other live grades have the name.</summary>
    public int CheckGradeName_Updates(int gradeId, string gradeName)
    {
        Hashtable param = new Hashtable();
        param.Add("@GradeId", gradeId);
        param.Add("@GradeName", gradeName);
        return objDataAccess.ExecuteScaler("TA_SP_CheckGradeName_Updates", param);
    }

    /// <summary>Adds a grade.</summary>
    public void InsertGrade(string gradeName, int gradeLevel, int empId)
    {
        Hashtable param = new Hashtable();
        param.Add("@GradeName", gradeName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@EmpId", empId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertGrade");
    }

    /// <summary>Modifies a grade.</summary>
    public void UpdateGrade(int gradeId, string gradeName, int gradeLevel, int empId)
    {
        Hashtable param = new Hashtable();
        param.Add("@GradeId", gradeId);
        param.Add("@GradeName", gradeName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@EmpId", empId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_UpdateGrade");
    }

    /// <summary>Marks grades (comma-separated ids) deleted.</summary>
    public void TemporaryDeleteGrade(string gradeIds, int empId)
    {
        Hashtable param = new Hashtable();
        param.Add("@GradeIds", gradeIds);
        param.Add("@EmpId", empId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_TemporaryDeleteGrade");
    }

    /// <summary>Brings deleted grades (comma-separated ids) back.</summary>
    public void RestoreGrade(string gradeIds, int empId)
    {
        Hashtable param = new Hashtable();
        param.Add("@GradeIds", gradeIds);
        param.Add("@EmpId", empId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_RestoreGrade");
    }

    /// <summary>Removes grades (comma-separated ids).</summary>
    public void PermanentDeleteGrade(string gradeIds, int empId)
    {
        Hashtable param = new Hashtable();
        param.Add("@GradeIds", gradeIds);
        param.Add("@EmpId", empId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_PermanentDeleteGrade");
    }


}
