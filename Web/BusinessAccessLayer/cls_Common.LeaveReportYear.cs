using System.Collections;
using System.Data;

public partial class cls_Common
{
    /// <summary>Procedure TA_SP_GetYearsettingForLeaveReport: the active year's dates (YearSettingFromDate, YearSettingToDate).</summary>
    public DataSet GetYearsettingForLeaveReport()
    {
        Hashtable param = new Hashtable();
        return objDataAccess.GetStoredProcCommand("TA_SP_GetYearsettingForLeaveReport", param);
    }
}
