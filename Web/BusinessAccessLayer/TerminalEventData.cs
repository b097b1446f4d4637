using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Attendance terminals (devices): the terminal master and the staging of the employees read from
/// the iris terminals.
/// </summary>
public partial class TerminalEventData
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>The terminals with their raw data format; deleted ones only for SuperAdmin.</summary>
    public DataSet SelectTerminalDetails(string userGroupName)
    {
        Hashtable param = new Hashtable();
        param.Add("@UserGroupName", userGroupName);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectTerminalDetails", param);
    }

    /// <summary>One terminal for the modify page.</summary>
    public DataSet SelectTerminalDetailsBYId(int terminalId, string userGroupName)
    {
        Hashtable param = new Hashtable();
        param.Add("@Terminal_Id", terminalId);
        param.Add("@UserGroupName", userGroupName);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectTerminalDetailsBYId", param);
    }

    /// <summary>One terminal with its raw data format name and delete status, for the view page.</summary>
    public DataSet SelectTerminalDetailsBYIdView(int terminalId)
    {
        Hashtable param = new Hashtable();
        param.Add("@Terminal_Id", terminalId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectTerminalDetailsBYIdView", param);
    }

    /// <summary>The raw data formats (terminal data types) a terminal can use.</summary>
    public DataSet SelectRawDataFormats()
    {
        return objDataAccess.ExecuteDataSet("TA_SP_SelectRawDataFormats");
    }

    /// <summary>The number of terminals that already use this reader id or name.</summary>
    public int Check_duplicateTerminal(string terminalReaderId, string terminalName)
    {
        Hashtable param = new Hashtable();
        param.Add("@Terminal_ReaderID", terminalReaderId);
        param.Add("@Terminal_Name", terminalName);
        return objDataAccess.ExecuteScaler("TA_SP_Check_duplicateTerminal", param);
    }

    /// <summary>The number of other terminals that already use this reader id or name.</summary>
    public int Check_duplicateTerminalupdate(int terminalId, string terminalReaderId, string terminalName)
    {
        Hashtable param = new Hashtable();
        param.Add("@Terminal_Id", terminalId);
        param.Add("@Terminal_ReaderID", terminalReaderId);
        param.Add("@Terminal_Name", terminalName);
        return objDataAccess.ExecuteScaler("TA_SP_Check_duplicateTerminalupdate", param);
    }

    /// <summary>Adds a terminal.</summary>
    public void InsertTerminalDetails(string terminalReaderId, string terminalName, string terminalDescription, int terminalDatatypeId, int createdBy)
    {
        Hashtable param = new Hashtable();
        param.Add("@Terminal_ReaderID", terminalReaderId);
        param.Add("@Terminal_Name", terminalName);
        param.Add("@Terminal_Description", terminalDescription);
        param.Add("@TerminalDatatype_ID", terminalDatatypeId);
        param.Add("@CreatedBy", createdBy);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertTerminalDetails");
    }

    /// <summary>Changes a terminal.</summary>
    public void UpdateTerminalDetails(int terminalId, string terminalReaderId, string terminalName, string terminalDescription, int terminalDatatypeId, int modifiedBy)
    {
        Hashtable param = new Hashtable();
        param.Add("@Terminal_Id", terminalId);
        param.Add("@Terminal_ReaderID", terminalReaderId);
        param.Add("@Terminal_Name", terminalName);
        param.Add("@Terminal_Description", terminalDescription);
        param.Add("@TerminalDatatype_ID", terminalDatatypeId);
        param.Add("@ModifiedBy", modifiedBy);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_UpdateTerminalDetails");
    }

    /// <summary>The number of reader mappings that use the terminal.</summary>
    public int GetTerminalMappingCount(int terminalId)
    {
        Hashtable param = new Hashtable();
        param.Add("@Terminal_Id", terminalId);
        return objDataAccess.ExecuteScaler("TA_SP_GetTerminalMappingCount", param);
    }

    /// <summary>Marks the terminals of a comma-separated id list deleted.</summary>
    public void DeleteTerminals(string terminalIds, int modifiedBy)
    {
        Hashtable param = new Hashtable();
        param.Add("@Terminal_Ids", terminalIds);
        param.Add("@ModifiedBy", modifiedBy);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_DeleteTerminals");
    }

    /// <summary>
    /// The number of active terminals with the reader id or name of this deleted one; any blocks
    /// the restore.
    /// </summary>
    public int CheckRestoreTerminal(int terminalId)
    {
        Hashtable param = new Hashtable();
        param.Add("@Terminal_Id", terminalId);
        return objDataAccess.ExecuteScaler("TA_SP_CheckRestoreTerminal", param);
    }

    /// <summary>Brings deleted terminals of a comma-separated id list back.</summary>
    public void RestoreTerminals(string terminalIds, int modifiedBy)
    {
        Hashtable param = new Hashtable();
        param.Add("@Terminal_Ids", terminalIds);
        param.Add("@ModifiedBy", modifiedBy);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_RestoreTerminals");
    }

    /// <summary>Removes the terminals of a comma-separated id list for good.</summary>
    public void PermanentDeleteTerminals(string terminalIds, int modifiedBy)
    {
        Hashtable param = new Hashtable();
        param.Add("@Terminal_Ids", terminalIds);
        param.Add("@ModifiedBy", modifiedBy);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_PermanentDeleteTerminals");
    }

    /// <summary>The active terminals; their names are the iris terminals' addresses.</summary>
    public DataSet SelectTerminalDetails_CMITech()
    {
        return objDataAccess.ExecuteDataSet("TA_SP_SelectTerminalDetails_CMITech");
    }

    /// <summary>
    /// Stages the users read from a terminal (the XML of table "MyDt": EmployeeName, EmployeeId);
    /// users already staged keep one row.
    /// </summary>
    public void InsertCMITechEmployeeInfo(string employeeXml)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeXml", employeeXml);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertCMITechEmployeeInfo");
    }

    /// <summary>
    /// The staged users: table 0 those not yet in the employee master, table 1 those already there.
    /// </summary>
    public DataSet ShowCMITechEmployeeInGrid()
    {
        return objDataAccess.ExecuteDataSet("TA_SP_ShowCMITechEmployeeInGrid");
    }

    /// <summary>The designations offered for a synced employee.</summary>
    public DataSet SelectDesignationDetails_CMITech()
    {
        return objDataAccess.ExecuteDataSet("TA_SP_SelectDesignationDetails_CMITech");
    }

    /// <summary>The companies (first organisation level) offered for a synced employee.</summary>
    public DataSet SelectCompanyDetails_CMITech()
    {
        return objDataAccess.ExecuteDataSet("TA_SP_SelectCompanyDetails_CMITech");
    }

    /// <summary>
    /// Adds the chosen staged users (table "TheData": EmployeeCodeId, EmployeeName, DOJ,
    /// Designation, CompanyName) to the employee master, each row as one call.
    /// </summary>
    public void InsertCMITechtoEmployeeMaster(DataSet employees)
    {
        foreach (DataRow dr in employees.Tables[0].Rows)
        {
            Hashtable param = new Hashtable();
            param.Add("@EmployeeCodeId", Convert.ToString(dr["EmployeeCodeId"]));
            param.Add("@EmployeeName", Convert.ToString(dr["EmployeeName"]));
            param.Add("@DOJ", Convert.ToString(dr["DOJ"]));
            param.Add("@Designation", Convert.ToString(dr["Designation"]));
            param.Add("@CompanyName", Convert.ToString(dr["CompanyName"]));
            objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertCMITechtoEmployeeMaster");
        }
    }

    /// <summary>
    /// The terminals an entrance may take: of no active entrance (mode "I"), or of none but this
    /// entrance ("U"): Terminal_Id, Terminal_ReaderID.
    /// </summary>
    public DataSet SelectTerminalDetailsForEntrance(string mode, int entranceId)
    {
        Hashtable param = new Hashtable();
        param.Add("@Mode", mode);
        param.Add("@EntranceId", entranceId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectTerminalDetailsForEntrance", param);
    }
}
