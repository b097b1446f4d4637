using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>The device API and WhatsApp settings of the company settings page (the owner's file folds them in).</summary>
public partial class SMSNotification
{
    /// <summary>Saves the API settings (@Apiurl, @userName, @Password, @syncFlag, @EmpId, @WhatsAppSID, @WhatsApp_authToken, @WhatsApp_SenderNumber).</summary>
    public void InsertUpdatingAPIConfigDetails(Hashtable param)
    {
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertUpdatingAPIConfigDetails");
    }

    /// <summary>@tag "S": APIURL, BiostarUsername, BiostarPassword, syncEmp, WhatsAPP_SID, WhatsApp_authToken, WhatsApp_SenderNumber.</summary>
    public DataSet SelectApIConfiguration(Hashtable param)
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectApIConfiguration", param);
    }
}
