using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Members of PayrollConfigurationEventData that the employee pages call (the owner's file folds them in).
/// </summary>
public partial class PayrollConfigurationEventData
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>InsertPFESIPolicyDetails (called by TA_UI_Master_EmployeeAdd.aspx.cs).</summary>
    public DataSet InsertPFESIPolicyDetails(Hashtable htInsertTaxCatagorySetting)
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_InsertPFESIPolicyDetails", htInsertTaxCatagorySetting);
    }

    /// <summary>InsertTaxPolicy (called by TA_UI_Master_EmployeeAdd.aspx.cs).</summary>
    public DataSet InsertTaxPolicy(Hashtable htselectTaxpolicy)
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_InsertTaxPolicy", htselectTaxpolicy);
    }

    /// <summary>InsertandupdateConveyancePolicyDetails (called by TA_UI_Master_EmployeeAdd.aspx.cs).</summary>
    public DataSet InsertandupdateConveyancePolicyDetails(Hashtable htselectLevelBase)
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_InsertandupdateConveyancePolicyDetails", htselectLevelBase);
    }
}
