using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Members of LeaveEventData that the employee pages call (the owner's file folds them in).
/// </summary>
public partial class LeaveEventData
{
    /// <summary>SelectAllLeavePolicy (called by TA_UI_Master_Employee.aspx.cs).</summary>
    public DataSet SelectAllLeavePolicy(string param1)
    {
        Hashtable param = new Hashtable();
        param.Add("@Param1", param1);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectAllLeavePolicy", param);
    }

    /// <summary>SelectLeavePolicyDetailsBasedOnFilter (called by AjaxLeavePolicy.aspx.cs).</summary>
    public DataSet SelectLeavePolicyDetailsBasedOnFilter(int employeeCategory, int employeeType, string gender, int religion)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeCategory", employeeCategory);
        param.Add("@EmployeeType", employeeType);
        param.Add("@Gender", gender);
        param.Add("@Religion", religion);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectLeavePolicyDetailsBasedOnFilter", param);
    }
}
