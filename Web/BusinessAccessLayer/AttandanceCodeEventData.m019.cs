using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Members of AttandanceCodeEventData that the employee pages call (the owner's file folds them in).
/// </summary>
public partial class AttandanceCodeEventData
{
    /// <summary>SelectAllAttandance (called by TA_UI_Master_EmployeeAdd.aspx.cs).</summary>
    public DataSet SelectAllAttandance(int param1, string param2, string userGroupName, string param4, int param5)
    {
        Hashtable param = new Hashtable();
        param.Add("@Param1", param1);
        param.Add("@Param2", param2);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@Param4", param4);
        param.Add("@Param5", param5);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectAllAttandance", param);
    }
}
