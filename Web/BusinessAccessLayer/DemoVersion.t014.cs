using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>The shift-allocation licence check (the owner's file folds it in).</summary>
public partial class DemoVersion
{
    /// <summary>
    /// Without a licence file: true while the period (MM/dd/yyyy) lies inside the active year
    /// setting, the only period a demo installation may allocate shifts for.
    /// </summary>
    public bool CheckDVShiftAllocation(string fromDate, string toDate)
    {
        Hashtable param = new Hashtable();
        param.Add("@FromDate", fromDate);
        param.Add("@ToDate", toDate);
        return objDataAccess.ExecuteScaler("TA_SP_CheckDVShiftAllocation", param) == 1;
    }
}
