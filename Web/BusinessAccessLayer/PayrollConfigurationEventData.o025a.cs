using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>The payroll allowances of a company (the owner's file folds this in).</summary>
public partial class PayrollConfigurationEventData
{
    /// <summary>
    /// @tag "S": the company's settings (@CompanyID); "I" adds and "U" changes them (@DA, @HRANonMetro,
    /// @HRAMetro, @isMedicalFlag with @MedicalAmount or @MedicalPercentage, @isCEAFlag with @CEAAmount
    /// or @CEAPercentage, @EmployeeId).
    /// </summary>
    public DataSet InsertPayrollConfigSetting(Hashtable param)
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_InsertPayrollConfigSetting", param);
    }
}
