using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// SMS alerts and the attendance policy configuration they watch.
/// </summary>
public partial class SMSNotification
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>
    /// The attendance policy: the Daily/Day/Weekly/Quarterly/continuous-absence checks with their
    /// values (Daily_Hrs as HH:MM), the approved-attendance folder, the device API addresses and
    /// their account, and the data process date.
    /// </summary>
    public DataSet GetPolicyConfigurationDetails()
    {
        return objDataAccess.ExecuteDataSet("TA_SP_GetPolicyConfigurationDetails");
    }

    /// <summary>Saves the attendance policy (one row, kept up to date).</summary>
    public void InsertUpdatingPolicyConfigDetails(int dailyRqrd, int dailyMinutes, int dayRqrd, int dayValue, int weeklyRqrd, int weeklyHrs,
        int quarterlyRqrd, int quarterlyHrs, int contAbsent, int contValue, int modifiedBy, string approFolderPath, string empApi1,
        string empApi2, string empApi3, string blockApi, string logDownloadApi, string userName, string password, string dataProcessDate)
    {
        Hashtable param = new Hashtable();
        param.Add("@Daily_Rrd", dailyRqrd);
        param.Add("@Daily_Min", dailyMinutes);
        param.Add("@Day_Rqrd", dayRqrd);
        param.Add("@Day_Value", dayValue);
        param.Add("@Weekly_Rqrd", weeklyRqrd);
        param.Add("@Weekly_Hrs", weeklyHrs);
        param.Add("@Quarterly_Rqrd", quarterlyRqrd);
        param.Add("@Quarterly_Hrs", quarterlyHrs);
        param.Add("@Cont_Absent", contAbsent);
        param.Add("@Cont_Value", contValue);
        param.Add("@ModifiedBy", modifiedBy);
        param.Add("@ApproFolderPath", approFolderPath);
        param.Add("@EmpAPI1", empApi1);
        param.Add("@EmpAPI2", empApi2);
        param.Add("@EmpAPI3", empApi3);
        param.Add("@BlockAPI", blockApi);
        param.Add("@LogDownloadAPI", logDownloadApi);
        param.Add("@UserName", userName);
        param.Add("@Password", password);
        param.Add("@DataProcessDate", dataProcessDate);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertUpdatingPolicyConfigDetails");
    }
}
