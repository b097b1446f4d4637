/*
 * Reads the punch types offered on the movements entry page through one parameterless stored
 * procedure.
 */
using System;
using System.Collections;
using System.Data;

public partial class PunchTypesEventdata
{
    /// <summary>Procedure TA_SP_SelectPunchTypeDetailsForMovementsEntry: the punch types (PunchType, DataValueField).</summary>
    public DataSet SelectPunchTypeDetailsForMovementsEntry()
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectPunchTypeDetailsForMovementsEntry", new Hashtable());
    }
}
