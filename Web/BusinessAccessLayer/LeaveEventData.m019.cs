using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Members of LeaveEventData that the employee pages call (the owner's file folds them in).
/// </summary>
public partial class LeaveEventData
{
    /// <summary>The leave policies.</summary>
    public DataSet SelectAllLeavePolicy(string search)
    {
        Hashtable param = new Hashtable();
        param.Add("@Search", search);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectAllLeavePolicy", param);
    }

    /// <summary>The leave policies for a category, type, gender and religion.</summary>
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
