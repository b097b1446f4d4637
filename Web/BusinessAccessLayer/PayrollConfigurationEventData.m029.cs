using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Members of PayrollConfigurationEventData that the conveyance-allowance pages (M28) call (the owner's file folds them in).
/// </summary>
public partial class PayrollConfigurationEventData
{
    /// <summary>One conveyance policy (@Type P, @Policy_Id) with its company, category and type names.</summary>
    public DataSet SelectConveyancePolicyDetails(Hashtable htConveyancePolicy)
    {
        DataAccess objDataAccess = new DataAccess();
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectConveyancePolicyDetails", htConveyancePolicy);
    }
}
