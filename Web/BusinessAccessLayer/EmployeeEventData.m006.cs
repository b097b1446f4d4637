using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

public partial class EmployeeEventData
{
    /// <summary>The active religions: Id, Name.</summary>
    public DataSet SelectReligion()
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectReligion", new Hashtable());
    }
}
