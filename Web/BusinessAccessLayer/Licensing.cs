using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// The licence kept in the database: the protection row (the licence values, each encrypted),
/// the licensed pages, the licence requests sent to the licensing service and what a licence
/// sets up on installation.
/// </summary>
public partial class Licensing
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>
    /// The protection row of a machine (by its encrypted MAC address): CustomerId, PackageId,
    /// PackageVersion, NoOfConcurrentUser, NoOfEmployee, NoOfTerminal, MACAddress,
    /// LicenseGenerationDate, ExpiryDate, all encrypted.
    /// </summary>
    public DataSet SelectFromProtectionTable(string macAddress)
    {
        Hashtable param = new Hashtable();
        param.Add("@MACAddress", macAddress);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectFromProtectionTable", param);
    }

    /// <summary>The encrypted expiry date of the installed licence: expirydate.</summary>
    public DataSet SelectLicenseExpiryDate()
    {
        return objDataAccess.ExecuteDataSet("TA_SP_SelectLicenseExpiryDate");
    }

    /// <summary>The request of the licence now in use, for reactivation: RequestID.</summary>
    public DataSet SelectLicenseRequestIDReactivation()
    {
        return objDataAccess.ExecuteDataSet("TA_SP_SelectLicenseRequestIDReactivation");
    }

    /// <summary>Marks whether the service's response to a request is still to be taken up.</summary>
    public void UpdateResponseDetails(long requestId, bool responseStatus)
    {
        Hashtable param = new Hashtable();
        param.Add("@RequestID", requestId);
        param.Add("@ResponseStatus", responseStatus);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_UpdateResponseDetails");
    }

    /// <summary>
    /// A message (Result) when a single-system licence is already installed on this database, so
    /// a forwarded one must not replace it; no row otherwise.
    /// </summary>
    public DataSet SelectLICPendingForwardedRecords()
    {
        return objDataAccess.ExecuteDataSet("TA_SP_SelectLICPendingForwardedRecords");
    }

    /// <summary>
    /// Replaces the protection row with the values of a new licence (each already encrypted), the
    /// six spare values and the ids of the pages the licence does not grant.
    /// </summary>
    public void InsertIntoProtectionTable(string customerId, string packageId, string packageVersion, string noOfConcurrentUser,
        string noOfEmployee, string noOfTerminal, string macAddress, string licenseGenerationDate, string expiryDate,
        string others1, string others2, string others3, string others4, string others5, string others6, string notGrantedPageIds)
    {
        Hashtable param = new Hashtable();
        param.Add("@CustomerId", customerId);
        param.Add("@PackageId", packageId);
        param.Add("@PackageVersion", packageVersion);
        param.Add("@NoOfConcurrentUser", noOfConcurrentUser);
        param.Add("@NoOfEmployee", noOfEmployee);
        param.Add("@NoOfTerminal", noOfTerminal);
        param.Add("@MACAddress", macAddress);
        param.Add("@LicenseGenerationDate", licenseGenerationDate);
        param.Add("@ExpiryDate", expiryDate);
        param.Add("@Others1", others1);
        param.Add("@Others2", others2);
        param.Add("@Others3", others3);
        param.Add("@Others4", others4);
        param.Add("@Others5", others5);
        param.Add("@Others6", others6);
        param.Add("@NotGrantedPageIds", notGrantedPageIds);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertIntoProtectionTable");
    }

    /// <summary>
    /// Replaces the licensed pages with the rows of the licence's page table (pageId, displayName,
    /// path, parentId, orderBy, ParentIdForSubMenu).
    /// </summary>
    public void InsertIntoTATblPage(DataTable pages)
    {
        objDataAccess.ExecuteNonQuery("TA_SP_DeleteTATblPage");
        foreach (DataRow row in pages.Rows)
        {
            Hashtable param = new Hashtable();
            param.Add("@pageId", row["pageId"]);
            param.Add("@displayName", row["displayName"]);
            param.Add("@path", row["path"]);
            param.Add("@parentId", row["parentId"]);
            param.Add("@orderBy", row["orderBy"]);
            param.Add("@ParentIdForSubMenu", row["ParentIdForSubMenu"]);
            objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertIntoTATblPage");
        }
    }

    /// <summary>
    /// Marks the first employees, as many as the licence allows, as licensed; the others as not.
    /// </summary>
    public void ActivateEmployeeBasedOnLicence(string noOfEmployee)
    {
        Hashtable param = new Hashtable();
        param.Add("@NoOfEmployee", Convert.ToInt32(noOfEmployee));
        objDataAccess.GetStoredProcCommand(param, "TA_SP_ActivateEmployeeBasedOnLicence");
    }

    /// <summary>
    /// A single-system licence: gives the employee the named grade at the given level, adding the
    /// grade when it is missing.
    /// </summary>
    public void UpdateDefaultGradeForSE(string gradeName, int gradeLevel, int employeeAutoId)
    {
        Hashtable param = new Hashtable();
        param.Add("@GradeName", gradeName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@EmployeeAutoId", employeeAutoId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_UpdateDefaultGradeForSE");
    }

    /// <summary>
    /// Gives the employee's user group full rights on the licensed pages listed (comma-separated)
    /// and on their parent pages.
    /// </summary>
    public void UpdateDefaultRights(string pageIds, string parentIds, int employeeAutoId)
    {
        Hashtable param = new Hashtable();
        param.Add("@PageIds", pageIds);
        param.Add("@ParentIds", parentIds);
        param.Add("@EmployeeAutoId", employeeAutoId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_UpdateDefaultRights");
    }
    /// <summary>The product version sent with a licence request: versionNumber.</summary>
    public DataSet GettingVersionNumber()
    {
        return objDataAccess.ExecuteDataSet("TA_SP_GettingVersionNumber");
    }

    /// <summary>The licence request still open (not activated), newest first: RequestID.</summary>
    public DataSet SelectLicenseRequestID()
    {
        return objDataAccess.ExecuteDataSet("TA_SP_SelectLicenseRequestID");
    }

    /// <summary>
    /// Records a request the licensing service accepted (forwarded) for this machine, and whether
    /// its response is still to be taken up.
    /// </summary>
    public void InsertLicenseResponseData(long requestId, string macAddress, bool responseStatus)
    {
        Hashtable param = new Hashtable();
        param.Add("@RequestID", requestId);
        param.Add("@MACAddress", macAddress);
        param.Add("@ResponseStatus", responseStatus);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertLicenseResponseData");
    }

    /// <summary>The requests whose response (the licence) is still to be taken up: RequestID.</summary>
    public DataSet GettingResponseStatus()
    {
        return objDataAccess.ExecuteDataSet("TA_SP_GettingResponseStatus");
    }

    /// <summary>Drops the user rights on pages the installed licence no longer grants.</summary>
    public void UpdateUserRightsDetails()
    {
        objDataAccess.ExecuteNonQuery("TA_SP_UpdateUserRightsDetails");
    }
}
