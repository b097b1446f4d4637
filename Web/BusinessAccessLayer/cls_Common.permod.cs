using System.Collections;
using System.Data;

public partial class cls_Common
{
    /// <summary>The year setting that follows the active one: YearSettings_Id, FromDate, ToDate; no row when none.</summary>
    public DataSet GetNextYearsetting()
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_GetNextYearsetting", new Hashtable());
    }
}
