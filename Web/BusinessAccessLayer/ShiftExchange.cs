using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Shift look-ups and the application settings kept with them: date and time format, domain sign-in.
/// </summary>
public partial class ShiftExchange
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>
    /// The application's date and time format and domain settings: DateFormat, TimeFormat,
    /// isDomain, DomainName, DomainAdminUserName, DomainAdminPassword (encrypted).
    /// </summary>
    public DataSet Select_DateandTimeFormat()
    {
        return objDataAccess.ExecuteDataSet("TA_SP_Select_DateandTimeFormat");
    }
}
