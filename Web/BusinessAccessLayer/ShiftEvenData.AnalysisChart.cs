using System.Collections;
using System.Data;

// Analysis report (D04): the shifts its check-in chart offers.
public partial class ShiftEvenData
{
    public DataSet SelectShiftChartAnalysis()
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectShiftChartAnalysis", new Hashtable());
    }
}
