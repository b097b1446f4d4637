using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Members of cls_Master_Transportation that the employee pages call (the owner's file folds them in).
/// </summary>
public partial class cls_Master_Transportation
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>SelectTransportationRouteDetails (called by TA_UI_Master_EmployeeAdd.aspx.cs).</summary>
    public DataSet SelectTransportationRouteDetails(string route_Code)
    {
        Hashtable param = new Hashtable();
        param.Add("@Route_Code", route_Code);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectTransportationRouteDetails", param);
    }
}
