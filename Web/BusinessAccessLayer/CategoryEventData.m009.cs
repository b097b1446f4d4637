using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Members of CategoryEventData that the penalty pages call (the owner's file folds them in).
/// </summary>
public partial class CategoryEventData
{
    /// <summary>
    /// Saves one penalty kind of a company (1 disruptive late, 2 non-disruptive late, 3 early
    /// exit): three time bands (HH:mm) and, per band, the fine percentage of the first to fourth time.
    /// </summary>
    public void InsertUpdatePenalty(int companyId, int penaltyType, string startTime1, string endTime1, string startTime2,
        string endTime2, string startTime3, string endTime3, decimal value11, decimal value12, decimal value13, decimal value14,
        decimal value21, decimal value22, decimal value23, decimal value24, decimal value31, decimal value32, decimal value33,
        decimal value34)
    {
        DataAccess objDataAccess = new DataAccess();
        Hashtable param = new Hashtable();
        param.Add("@CompanyId", companyId);
        param.Add("@PenaltyType", penaltyType);
        param.Add("@StartTime1", startTime1);
        param.Add("@EndTime1", endTime1);
        param.Add("@StartTime2", startTime2);
        param.Add("@EndTime2", endTime2);
        param.Add("@StartTime3", startTime3);
        param.Add("@EndTime3", endTime3);
        param.Add("@Value11", value11);
        param.Add("@Value12", value12);
        param.Add("@Value13", value13);
        param.Add("@Value14", value14);
        param.Add("@Value21", value21);
        param.Add("@Value22", value22);
        param.Add("@Value23", value23);
        param.Add("@Value24", value24);
        param.Add("@Value31", value31);
        param.Add("@Value32", value32);
        param.Add("@Value33", value33);
        param.Add("@Value34", value34);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertUpdatePenalty");
    }

    /// <summary>
    /// The penalty rows of a company in penalty-type order (disruptive late, non-disruptive late,
    /// early exit): StartTime1..3, EndTime1..3 (HH:mm) and Day1..Day12, the fine percentages of the
    /// first to fourth time of band 1, 2 and 3.
    /// </summary>
    public DataSet GetPenaltyPercentageDetails(int companyId)
    {
        DataAccess objDataAccess = new DataAccess();
        Hashtable param = new Hashtable();
        param.Add("@CompanyId", companyId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetPenaltyPercentageDetails", param);
    }
}
