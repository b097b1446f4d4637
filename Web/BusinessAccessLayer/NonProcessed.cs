using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Non-processed data (T20): the swipes attendance processing could not use.
/// </summary>
public partial class NonProcessed
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>
    /// Up to the date given: swipes of unknown employees, of unknown terminals, employees without a
    /// shift on a day they swiped, and the swipes still to be processed (four tables).
    /// </summary>
    public DataSet SelectNonProcessedData(string fromDate)
    {
        Hashtable param = new Hashtable();
        param.Add("@FromDate", fromDate);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectNonProcessedData", param);
    }
}
