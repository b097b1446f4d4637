using System.Data;

/// <summary>The year look-up of leave applications (T01).</summary>
public partial class cls_Common
{
    /// <summary>The leave year after the active one: YearSettings_Id (no row when none).</summary>
    public DataSet GetSuccessiveYearsetting()
    {
        return objDataAccess.ExecuteDataSet("TA_SP_GetSuccessiveYearsetting");
    }
}
