using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Shared report look-ups.
/// </summary>
public partial class Rpt_Common
{
    DataAccess objDataAccess = new DataAccess();
}
