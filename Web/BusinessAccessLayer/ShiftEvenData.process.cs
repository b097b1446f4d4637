using System;
using System.Collections;
using System.Data;

/// <summary>Members of ShiftEvenData that the discrepancy list (T18) calls.</summary>
public partial class ShiftEvenData
{
    /// <summary>The live shifts the group sees (companyId 0 = of every company): Shift_Id, Shift_Name, Shift_ShortName.</summary>
    public DataSet SelectShift(string userGroupName, string levelRights, int companyId)
    {
        Hashtable param = new Hashtable();
        param.Add("@UserGroupName", userGroupName);
        param.Add("@LevelRights", levelRights);
        param.Add("@CompanyId", companyId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectShiftForPatterns", param);
    }
}
