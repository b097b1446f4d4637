using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Members of TerminalDatatypeEventData that the employee pages call (the owner's file folds them in).
/// </summary>
public partial class TerminalDatatypeEventData
{
    DataAccess objDataAccess = new DataAccess();

}
