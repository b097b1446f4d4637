using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>The customer logo upload of the company settings page (the owner's file folds it in).</summary>
public partial class BrandingEventdata
{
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
