using System;
using System.Collections;
using System.Data;

public partial class PayrollConfigurationEventData
{
    /// <summary>Procedure TA_SP_InsertPayslipReportData: keeps the allowances/deductions of an employee's payslip month.</summary>
    public DataSet InsertPayslipReportData(Hashtable param)
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_InsertPayslipReportData", param);
    }

    /// <summary>Procedure TA_SP_SelectEmployeePayrollReport: the payroll rows of the employees of the filters.</summary>
    public DataSet SelectEmployeePayrollReport(Hashtable param)
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectEmployeePayrollReport", param);
    }
}
