using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Landmarks (named places: a street address or map coordinates with a radius) and geofences
/// (a company's polygon of landmarks).
/// </summary>
public partial class Geofencing
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>
    /// One landmark or all (0): id, Options, LocationName, Radius, Description, Address, City,
    /// State, Country, latitude, longitude.
    /// </summary>
    public DataSet GetLandmarkDetails(int landmarkId)
    {
        Hashtable param = new Hashtable();
        param.Add("@LandmarkId", landmarkId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetLandmarkDetails", param);
    }

    /// <summary>True when a landmark already has the name (an empty name matches none).</summary>
    public bool CheckDuplicateLandmarkName(string locationName)
    {
        Hashtable param = new Hashtable();
        param.Add("@LocationName", locationName);
        return objDataAccess.ExecuteScaler("TA_SP_CheckDuplicateLandmarkName", param) > 0;
    }

    /// <summary>Adds (mode "I") or changes (mode "U", landmarkId) a landmark.</summary>
    public void InsertGeoLocationDetails(string options, string locationName, int radius, string description, string address,
        string city, string state, string country, string latitude, string longitude, string createdBy, string mode, long landmarkId)
    {
        Hashtable param = new Hashtable();
        param.Add("@Options", options);
        param.Add("@LocationName", locationName);
        param.Add("@Radius", radius);
        param.Add("@Description", description);
        param.Add("@Address", address);
        param.Add("@City", city);
        param.Add("@State", state);
        param.Add("@Country", country);
        param.Add("@Latitude", latitude);
        param.Add("@Longitude", longitude);
        param.Add("@CreatedBy", createdBy);
        param.Add("@Mode", mode);
        param.Add("@LandmarkId", landmarkId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertGeoLocationDetails");
    }

    /// <summary>The number of geofences that use the landmark.</summary>
    public int CheckGEOLocationUtilization(long landmarkId)
    {
        Hashtable param = new Hashtable();
        param.Add("@LandmarkId", landmarkId);
        return objDataAccess.ExecuteScaler("TA_SP_CheckGEOLocationUtilization", param);
    }

    /// <summary>Removes the landmarks of a comma-separated id list.</summary>
    public void DeleteGEOLocationDetails(string landmarkIds)
    {
        Hashtable param = new Hashtable();
        param.Add("@LandmarkIds", landmarkIds);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_DeleteGEOLocationDetails");
    }

    /// <summary>One geofence or all (0): FencingId, Fencing_Name, CompanyId, CompanyName, LandmarkId (comma-separated), Landmarks.</summary>
    public DataSet GetFencingDetails(int fencingId)
    {
        Hashtable param = new Hashtable();
        param.Add("@FencingId", fencingId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetFencingDetails", param);
    }

    /// <summary>Adds (mode "I") or changes (mode "U", fencingId) a geofence over the landmarks of a comma-separated id list.</summary>
    public void InsertUpdateGeoFencing(string mode, string fencingName, int companyId, int createdBy, string landmarkIds, int fencingId)
    {
        Hashtable param = new Hashtable();
        param.Add("@Mode", mode);
        param.Add("@Fencing_Name", fencingName);
        param.Add("@CompanyId", companyId);
        param.Add("@CreatedBy", createdBy);
        param.Add("@LandmarkIds", landmarkIds);
        param.Add("@FencingId", fencingId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertUpdateGeoFencing");
    }

    /// <summary>The number of employees allocated to the geofence.</summary>
    public int CheckGEOFencingUtilization(long fencingId)
    {
        Hashtable param = new Hashtable();
        param.Add("@FencingId", fencingId);
        return objDataAccess.ExecuteScaler("TA_SP_CheckGEOFencingUtilization", param);
    }

    /// <summary>Removes the geofences of a comma-separated id list.</summary>
    public void DeleteGEOFencingDetails(string fencingIds)
    {
        Hashtable param = new Hashtable();
        param.Add("@FencingIds", fencingIds);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_DeleteGEOFencingDetails");
    }
}
