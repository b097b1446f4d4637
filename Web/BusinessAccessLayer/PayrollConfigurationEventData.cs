using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Payroll masters: PF/ESI policies (M26), employee loans (M25) and tax policies (M27). The pages
/// pass their parameters as a Hashtable of "@Param" to value, with a tag that picks the action.
/// </summary>
public partial class PayrollConfigurationEventData
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>
    /// PF/ESI policies by tag: "policyName" the policy of that name, "S" the list, "I" adds,
    /// "U" modifies, "D" deletes (D_count 0 when nothing was deleted).
    /// </summary>
    public DataSet InsertPFESIPolicyDetails(Hashtable param)
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_InsertPFESIPolicyDetails", param);
    }

    /// <summary>One PF/ESI policy (type "P") with its company, category and type names.</summary>
    public DataSet SelectPFESIPolicyDetails(Hashtable param)
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectPFESIPolicyDetails", param);
    }

    /// <summary>Removes the policies of the comma-separated ids for good (type "PermanentDeletePFPolicy").</summary>
    public void PermanentDeletePolicy(Hashtable param)
    {
        objDataAccess.GetStoredProcCommand(param, "TA_SP_PermanentDeletePolicy");
    }

    /// <summary>
    /// Employee loans by tag: "DOJ" the employee's Employee_Code_Id and DateOfJoining, "I" adds,
    /// "U" modifies, "S" one loan (loanId) or the list, "D" deletes, "R" restores.
    /// </summary>
    public DataSet InsertLoanDetails(Hashtable param)
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_InsertLoanDetails", param);
    }

    /// <summary>
    /// Tax policies by tag: "P" one policy (CompanyName, TaxPolicyName, EmployeeCategorys,
    /// EmployeeTypes, Gender), its TDS slabs and its professional-tax slabs; "SL" the list;
    /// "D" deletes (D_count 0 when nothing was deleted); "CP" the live policy of that name;
    /// "I" adds a policy and returns its PolicyID.
    /// </summary>
    public DataSet InsertTaxPolicy(Hashtable param)
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_InsertTaxPolicy", param);
    }

    /// <summary>Adds a slab to a tax policy: tag "TDS" a TDS slab, "PROF" a professional-tax slab.</summary>
    public void InsertTaxSlabValues(Hashtable param)
    {
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertTaxSlabValues");
    }

    /// <summary>One conveyance policy (@Type P, @Policy_Id) with its company, category and type names.</summary>
    public DataSet SelectConveyancePolicyDetails(Hashtable htConveyancePolicy)
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectConveyancePolicyDetails", htConveyancePolicy);
    }

    /// <summary>
    /// @tag "S": the company's settings (@CompanyID); "I" adds and "U" changes them (@DA, @HRANonMetro,
    /// @HRAMetro, @isMedicalFlag with @MedicalAmount or @MedicalPercentage, @isCEAFlag with @CEAAmount
    /// or @CEAPercentage, @EmployeeId).
    /// </summary>
    public DataSet InsertPayrollConfigSetting(Hashtable param)
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_InsertPayrollConfigSetting", param);
    }

    /// <summary>The conveyance policies ("S" of a level).</summary>
    public DataSet InsertandupdateConveyancePolicyDetails(Hashtable htselectLevelBase)
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_InsertandupdateConveyancePolicyDetails", htselectLevelBase);
    }
}
