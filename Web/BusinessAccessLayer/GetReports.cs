using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Report data. Landing.aspx creates it; none of its members is called yet.
/// </summary>
public partial class GetReports
{
}
