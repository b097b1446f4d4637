using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Branding: the customer logo shown in the header.
/// </summary>
public partial class BrandingEventdata
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>The customer logo: Cus_Image (image bytes); no row when none is set.</summary>
    public DataSet SelectCusLogo()
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectCusLogo", new Hashtable());
    }

    /// <summary>Saves a new customer logo.</summary>
    public void InsertCustomerLogo(byte[] logo)
    {
        Hashtable param = new Hashtable();
        param.Add("@Cus_Image", logo);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertCustomerLogo");
    }

    /// <summary>Removes the customer logos; returns how many there were.</summary>
    public int DeleteLogo()
    {
        return objDataAccess.ExecuteScaler("TA_SP_DeleteLogo");
    }
}
