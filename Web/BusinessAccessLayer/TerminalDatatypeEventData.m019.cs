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

    /// <summary>Select_TerminalDatatype (called by TA_UI_Master_EmployeeAdd.aspx.cs).</summary>
    public DataSet Select_TerminalDatatype(string param1)
    {
        Hashtable param = new Hashtable();
        param.Add("@Param1", param1);
        return objDataAccess.GetStoredProcCommand("TA_SP_Select_TerminalDatatype", param);
    }
}
