using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Transport master data (M29): the vehicles and the routes they drive, each route belonging to
/// an organisation entry; employees ride a route (their Bus_Id).
/// </summary>
public partial class cls_Master_Transportation
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>The live routes whose code holds the text given (all for ""): Id, Route_Name.</summary>
    public DataSet SelectTransportationRouteDetails(string route_Code)
    {
        Hashtable param = new Hashtable();
        param.Add("@Route_Code", route_Code);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectTransportationRouteDetails", param);
    }

    /// <summary>Vehicles (deleted ones too) with this number.</summary>
    public int CheckVehicleNO_Insert(string vehicleNo)
    {
        Hashtable param = new Hashtable();
        param.Add("@VehicleNo", vehicleNo);
        return objDataAccess.ExecuteScaler("TA_SP_CheckVehicleNO_Insert", param);
    }

    /// <summary>Other vehicles with this number.</summary>
    public int CheckVehicleNO_Update(string vehicleNo, int vehicleId)
    {
        Hashtable param = new Hashtable();
        param.Add("@VehicleNo", vehicleNo);
        param.Add("@VehicleId", vehicleId);
        return objDataAccess.ExecuteScaler("TA_SP_CheckVehicleNO_Update", param);
    }

    /// <summary>Live vehicles that took the number of this deleted one (it can't be restored then).</summary>
    public int CheckVehicleNO_Update(int vehicleId)
    {
        Hashtable param = new Hashtable();
        param.Add("@VehicleId", vehicleId);
        return objDataAccess.ExecuteScaler("TA_SP_CheckVehicleNO_Restore", param);
    }

    /// <summary>Routes that use the vehicles of the comma-separated ids.</summary>
    public int CheckVehicleNoBYVehicleID(string vehicleIds)
    {
        Hashtable param = new Hashtable();
        param.Add("@VehicleIds", vehicleIds);
        return objDataAccess.ExecuteScaler("TA_SP_CheckVehicleNoBYVehicleID", param);
    }

    public void InsertTransportationVehicleDetails(string vehicleNo, string vehicleDescription, int employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@VehicleNo", vehicleNo);
        param.Add("@VehicleDescription", vehicleDescription);
        param.Add("@EmployeeId", employeeId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertTransportationVehicleDetails");
    }

    public void UpdateTransportationVehicleDetails(string vehicleNo, string vehicleDescription, int vehicleId, int employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@VehicleNo", vehicleNo);
        param.Add("@VehicleDescription", vehicleDescription);
        param.Add("@VehicleId", vehicleId);
        param.Add("@EmployeeId", employeeId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_UpdateTransportationVehicleDetails");
    }

    /// <summary>One vehicle: VehicleNo, VehicleDescription, Isdeleted.</summary>
    public DataSet SelectTransportationVehicleDetailsById(int vehicleId)
    {
        Hashtable param = new Hashtable();
        param.Add("@VehicleId", vehicleId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectTransportationVehicleDetailsById", param);
    }

    /// <summary>The live vehicles whose number starts with the text given (all for ""): VehicleId, VehicleNo.</summary>
    public DataSet SelectTransportationVehicleDetails(string vehicleNo)
    {
        Hashtable param = new Hashtable();
        param.Add("@VehicleNo", vehicleNo);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectTransportationVehicleDetails", param);
    }

    /// <summary>The vehicle list: VehicleId, VehicleNo, VehicleDescription, IsDeleted; deleted ones for SuperAdmin only.</summary>
    public DataSet SelectTransportationVehicleList(string userGroupName)
    {
        Hashtable param = new Hashtable();
        param.Add("@UserGroupName", userGroupName);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectTransportationVehicleList", param);
    }

    /// <summary>Marks vehicles deleted (TemporaryDelete), live again (Restore) or removes them (PermanentDelete).</summary>
    public void Delete_Vehicles(string mode, string vehicleIds, int employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@Mode", mode);
        param.Add("@VehicleIds", vehicleIds);
        param.Add("@EmployeeId", employeeId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_Delete_Vehicles");
    }

    /// <summary>Live routes of the vehicle with this name.</summary>
    public int CheckRouteName_Insert(int vehicleId, string routeName)
    {
        Hashtable param = new Hashtable();
        param.Add("@VehicleId", vehicleId);
        param.Add("@RouteName", routeName);
        return objDataAccess.ExecuteScaler("TA_SP_CheckRouteName_Insert", param);
    }

    /// <summary>Other live routes with this name.</summary>
    public int CheckRouteName_Update(string routeName, int routeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@RouteName", routeName);
        param.Add("@RouteId", routeId);
        return objDataAccess.ExecuteScaler("TA_SP_CheckRouteName_Update", param);
    }

    /// <summary>Live routes that took the name of this deleted one (it can't be restored then).</summary>
    public int CheckRouteName_Update(int routeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@RouteId", routeId);
        return objDataAccess.ExecuteScaler("TA_SP_CheckRouteName_Restore", param);
    }

    /// <summary>Employees who ride the route.</summary>
    public int GetRouteCountFromEmployee(int routeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@RouteId", routeId);
        return objDataAccess.ExecuteScaler("TA_SP_GetRouteCountFromEmployee", param);
    }

    public void InsertTransportationRouteDetails(int levelId, int vehicleId, string routeName, string routeDescription, int employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@LevelId", levelId);
        param.Add("@VehicleId", vehicleId);
        param.Add("@RouteName", routeName);
        param.Add("@RouteDescription", routeDescription);
        param.Add("@EmployeeId", employeeId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertTransportationRouteDetails");
    }

    public void UpdateTransportationRouteDetails(int levelId, int vehicleId, string routeName, string routeDescription, int employeeId, int routeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@LevelId", levelId);
        param.Add("@VehicleId", vehicleId);
        param.Add("@RouteName", routeName);
        param.Add("@RouteDescription", routeDescription);
        param.Add("@EmployeeId", employeeId);
        param.Add("@RouteId", routeId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_UpdateTransportationRouteDetails");
    }

    /// <summary>One route for editing: Level_ID, VehicleID, Route_Name, Route_Description.</summary>
    public DataSet SelectTransportationRouteDetailsById(int routeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@RouteId", routeId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectTransportationRouteDetailsById", param);
    }

    /// <summary>One route for viewing: Name (its organisation entry), VehicleNo, Route_Name, Route_Description, Isdeleted.</summary>
    public DataSet SelectTransportationRouteMasterDetailsById(int routeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@RouteId", routeId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectTransportationRouteMasterDetailsById", param);
    }

    /// <summary>The route list: Id, Route_Name, Route_Description, VehicleNo, IsDeleted; deleted ones for SuperAdmin only.</summary>
    public DataSet SelectTransportationRouteList(string userGroupName)
    {
        Hashtable param = new Hashtable();
        param.Add("@UserGroupName", userGroupName);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectTransportationRouteList", param);
    }

    /// <summary>Marks routes deleted (TemporaryDelete), live again (Restore) or removes them (PermanentDelete).</summary>
    public void DeleteRouteDetails(string mode, string routeIds, int employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@Mode", mode);
        param.Add("@RouteIds", routeIds);
        param.Add("@EmployeeId", employeeId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_DeleteRouteDetails");
    }
}
