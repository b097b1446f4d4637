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

    /// <summary>Stores the customer logo (image bytes) in place of the one stored.</summary>
    public void InsertCustomerLogo(byte[] customerLogo)
    {
        Hashtable param = new Hashtable();
        param.Add("@Cus_Image", customerLogo);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertCustomerLogo");
    }

    /// <summary>Deletes the customer logo; returns the rows deleted (0 when there was none).</summary>
    public int DeleteLogo()
    {
        return objDataAccess.ExecuteScaler("TA_SP_DeleteLogo", new Hashtable());
    }
}
