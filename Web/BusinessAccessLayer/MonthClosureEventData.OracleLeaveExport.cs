using System.Collections;
using System.Data;

/// <summary>The leave export of the Oracle export page (Y09).</summary>
public partial class MonthClosureEventData
{
    /// <summary>
    /// The leave of the month closure's company and duration: table 0 the rows to export with the
    /// chosen fields (summary "S": per employee, "D": per application; with FTP upload "1" only the
    /// applications not uploaded yet), table 1 the LeaveApplication_Id of every application of the
    /// duration.
    /// </summary>
    public DataSet PayrollByLeave(string fieldNames, int monthClosureId, string userGroupName, int companyId, string summaryType, string ftpUpload)
    {
        Hashtable param = new Hashtable();
        param.Add("@FieldNames", fieldNames);
        param.Add("@MonthClosureId", monthClosureId);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@CompanyId", companyId);
        param.Add("@SummaryType", summaryType);
        param.Add("@FTPUpload", ftpUpload);
        return objDataAccess.GetStoredProcCommand("TA_SP_PayrollByLeave", param);
    }

    /// <summary>Marks the applications of the XML (LeaveApplication_Id elements) as uploaded.</summary>
    public void UpdateFlagFTPUpload(string applicationsXml)
    {
        Hashtable param = new Hashtable();
        param.Add("@ApplicationsXml", applicationsXml);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_UpdateFlagFTPUpload");
    }
}
