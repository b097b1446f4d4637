using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>Members of GetReports that the scheduled-report preview calls.</summary>
public partial class GetReports
{
    /// <summary>The company header of a report (name, address, logo) for a company.</summary>
    public DataTable getHeader(int companyId)
    {
        Hashtable param = new Hashtable();
        param.Add("@CompanyId", companyId);
        return objDataAccess.GetStoredProcCommand("TA_SP_getHeader", param).Tables[0];
    }

    /// <summary>The working days of a month of a year.</summary>
    public DataSet SelectTotalWorkingDays(string month, string year)
    {
        Hashtable param = new Hashtable();
        param.Add("@Month", month);
        param.Add("@Year", year);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectTotalWorkingDays", param);
    }
}
