using System;
using DataAccessLayer;

/// <summary>
/// Leave-year closure (T22): the closing leave balances of a company's employees, carried into the
/// next year setting. Its members stand in the partial files of the jobs that call them.
/// </summary>
public partial class YearClosureEventdata
{
    DataAccess objDataAccess = new DataAccess();
}
