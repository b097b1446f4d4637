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
}
