using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Members of BrandingEventdata that the branding page calls (folded in at merge).
/// </summary>
public partial class BrandingEventdata
{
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
