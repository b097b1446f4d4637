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

    /// <summary>The PF/ESI policies ("S" of a level).</summary>
    public DataSet InsertPFESIPolicyDetails(Hashtable htInsertTaxCatagorySetting)
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_InsertPFESIPolicyDetails", htInsertTaxCatagorySetting);
    }

    /// <summary>The tax policies ("SL" all, "P" one).</summary>
    public DataSet InsertTaxPolicy(Hashtable htselectTaxpolicy)
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_InsertTaxPolicy", htselectTaxpolicy);
    }

    /// <summary>The conveyance policies ("S" of a level).</summary>
    public DataSet InsertandupdateConveyancePolicyDetails(Hashtable htselectLevelBase)
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_InsertandupdateConveyancePolicyDetails", htselectLevelBase);
    }
}
