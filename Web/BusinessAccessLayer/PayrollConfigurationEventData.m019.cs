using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Members of PayrollConfigurationEventData that the employee pages call (the owner's file folds them in;
/// InsertPFESIPolicyDetails and InsertTaxPolicy are folded into PayrollConfigurationEventData.cs).
/// </summary>
public partial class PayrollConfigurationEventData
{
    /// <summary>The conveyance policies ("S" of a level).</summary>
    public DataSet InsertandupdateConveyancePolicyDetails(Hashtable htselectLevelBase)
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_InsertandupdateConveyancePolicyDetails", htselectLevelBase);
    }
}
