using System.Data;

public partial class cls_Common
{
    /// <summary>The leave year after the active one (FromDate, ToDate, YearSettings_Id); no row when none is set.</summary>
    public DataSet GetNextYearsetting_Angler()
    {
        return GetNextYearsetting();
    }
}
