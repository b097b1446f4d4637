/*
 * Manages the terminal data types that describe where raw punch data is read from. Most methods
 * wrap one stored procedure each and build a fresh DataAccess and parameter table per call. Two
 * instead open a SqlConnection straight to a device database: one lists a BioStar database's
 * readers, the other runs a brand's setup script there. CheckTerminalDatatype reports whether a
 * name is taken for the mode and id that Update_TerminalDatatype receives.
 * CheckRestoreTerminalDataType tells whether a deleted row's name is free before
 * PermanentDeleteTerminalDataTypes restores it.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using DataAccessLayer;

/// <summary>
/// Terminal data types (raw-data sources): a file layout (delimited or fixed length) or a database
/// (SQL Server, MariaDB, PostgreSQL, Access) and where each punch field is found in it.
/// </summary>
public partial class TerminalDatatypeEventData
{
    /// <summary>The terminal data types (raw-data sources); deleted ones only for SuperAdmin.</summary>
    public DataSet Select_TerminalDatatype(string param1)
    {
        // Each method makes its own DataAccess, since the class has no field for one, so nothing
        // is shared between calls.
        DataAccess objDataAccess = new DataAccess();
        Hashtable param = new Hashtable();
        param.Add("@Param1", param1);
        // param1 goes unchanged as @Param1. The procedure decides which rows come back, deleted
        // ones included.
        return objDataAccess.GetStoredProcCommand("TA_SP_Select_TerminalDatatype", param);
    }

    /// <summary>The number of terminals in use, which the licensed terminal count bounds.</summary>
    public int intTerminalCreationCount()
    {
        DataAccess objDataAccess = new DataAccess();
        // Uses the name-only overload of ExecuteScaler, since the procedure takes no parameters.
        return objDataAccess.ExecuteScaler("TA_SP_TerminalCreationCount");
    }

    /// <summary>
    /// The readers of a BioStar device database (its reader table), read through its own
    /// connection string: reader id, name and the reader's data type.
    /// </summary>
    public DataSet Select_DeviceFromBiostar(string connectionString)
    {
        DataSet ds = new DataSet();
        // The connection string is the device database's own, not the application's, so this query
        // runs wherever the data type points.
        using (SqlConnection con = new SqlConnection(connectionString))
        {
            // Fill opens the closed connection and closes it again itself, and the using block
            // disposes it afterwards; the rows already copied into ds stay usable after that.
            // nType is renamed DataType in the result.
            SqlDataAdapter da = new SqlDataAdapter("SELECT nReaderIdn, sName, nType AS DataType FROM TB_READER", con);
            da.Fill(ds);
        }
        return ds;
    }

    /// <summary>One data type with its brand name (DisplayName); a deleted one only for SuperAdmin.</summary>
    public DataSet Select_TerminalDatatypebyId(int terminalDatatypeId, string userGroupName)
    {
        DataAccess objDataAccess = new DataAccess();
        Hashtable param = new Hashtable();
        param.Add("@TerminalDatatype_ID", terminalDatatypeId);
        // The group name goes with the id because the procedure hides a deleted data type from
        // every group but SuperAdmin.
        param.Add("@UserGroupName", userGroupName);
        return objDataAccess.GetStoredProcCommand("TA_SP_Select_TerminalDatatypebyId", param);
    }

    /// <summary>The device brands a data type is for: KeyValue, DisplayName.</summary>
    public DataSet SelectBrandDetails()
    {
        DataAccess objDataAccess = new DataAccess();
        return objDataAccess.ExecuteDataSet("TA_SP_SelectBrandDetails");
    }

    /// <summary>
    /// 1 when another data type (mode 'U': other than terminalDatatypeId) already has the raw data
    /// format name, else 0.
    /// </summary>
    public int CheckTerminalDatatype(char mode, int terminalDatatypeId, string rawDataFormat, string fileType, string sourcePath, string backupPath, int noOfFields, string delimiter, string stringEnclosedBy, string readerNo, string cardNo, int delDateTimeBit, string date, string time, string dateTime, string type, int readerNoFrom, int readerNoTo, int cardNoFrom, int cardNoTo, int fLDateTimeBit, int dateFrom, int dateTo, int timeFrom, int timeTo, int dateTimeFrom, int dateTimeTo, int typeFrom, int typeTo, string connectionString, string tableName, string mDBReaderNo, string mDBCardNo, int mDBDateTimeBit, string mDBDate, string mDBTime, string mDBDateTime, string mDBType, string rDBMSReaderNo, string rDBMSCardNo, int rDBMSDateTimeBit, string rDBMSDate, string rDBMSTime, string rDBMSDateTime, string rDBMSType, string flag)
    {
        DataAccess objDataAccess = new DataAccess();
        Hashtable param = new Hashtable();
        // The char mode becomes a one-letter string, so 'U' gives "U". Under U, the row
        // terminalDatatypeId is left out of the name comparison, so saving a row under its own
        // name does not report a clash.
        param.Add("@Mode", mode.ToString());
        param.Add("@TerminalDatatype_ID", terminalDatatypeId);
        param.Add("@RawDataFormat", rawDataFormat);
        param.Add("@FileType", fileType);
        param.Add("@SourcePath", sourcePath);
        param.Add("@BackupPath", backupPath);
        param.Add("@NoOfFields", noOfFields);
        param.Add("@Delimiter", delimiter);
        param.Add("@StringEnclosedBy", stringEnclosedBy);
        param.Add("@ReaderNo", readerNo);
        param.Add("@CardNo", cardNo);
        param.Add("@DelDateTimeBit", delDateTimeBit);
        // The unprefixed date, time, dateTime and type arguments are sent under the Del keys. They
        // sit beside the FL, MDB and RDBMS groups, each of which carries its own DateTimeBit and
        // field settings.
        param.Add("@DelDate", date);
        param.Add("@DelTime", time);
        param.Add("@DelDateTime", dateTime);
        param.Add("@DelType", type);
        param.Add("@ReaderNoFrom", readerNoFrom);
        param.Add("@ReaderNoTo", readerNoTo);
        param.Add("@CardNoFrom", cardNoFrom);
        param.Add("@CardNoTo", cardNoTo);
        param.Add("@FLDateTimeBit", fLDateTimeBit);
        param.Add("@DateFrom", dateFrom);
        param.Add("@DateTo", dateTo);
        param.Add("@TimeFrom", timeFrom);
        param.Add("@TimeTo", timeTo);
        param.Add("@DateTimeFrom", dateTimeFrom);
        param.Add("@DateTimeTo", dateTimeTo);
        param.Add("@TypeFrom", typeFrom);
        param.Add("@TypeTo", typeTo);
        param.Add("@ConnectionString", connectionString);
        param.Add("@TableName", tableName);
        param.Add("@MDBReaderNo", mDBReaderNo);
        param.Add("@MDBCardNo", mDBCardNo);
        param.Add("@MDBDateTimeBit", mDBDateTimeBit);
        param.Add("@MDBDate", mDBDate);
        param.Add("@MDBTime", mDBTime);
        param.Add("@MDBDateTime", mDBDateTime);
        param.Add("@MDBType", mDBType);
        param.Add("@RDBMSReaderNo", rDBMSReaderNo);
        param.Add("@RDBMSCardNo", rDBMSCardNo);
        param.Add("@RDBMSDateTimeBit", rDBMSDateTimeBit);
        param.Add("@RDBMSDate", rDBMSDate);
        param.Add("@RDBMSTime", rDBMSTime);
        param.Add("@RDBMSDateTime", rDBMSDateTime);
        param.Add("@RDBMSType", rDBMSType);
        param.Add("@Flag", flag);
        // Returns 1 when another data type already has the name and 0 otherwise. Every layout
        // field is sent, even though by the summary the answer turns on the name.
        return objDataAccess.ExecuteScaler("TA_SP_CheckTerminalDatatype", param);
    }

    /// <summary>Adds (mode "I") or changes (mode "U", terminalDatatypeId) a data type.</summary>
    public void Update_TerminalDatatype(string mode, int terminalDatatypeId, string rawDataFormat, string fileType, string sourcePath, string backupPath, string backupType, int noOfFields, string delimiter, string stringEnclosedBy, string readerNo, string cardNo, int delDateTimeBit, string date, string time, string dateTime, string type, string transactionIdentifier, int readerNoFrom, int readerNoTo, int cardNoFrom, int cardNoTo, int fLDateTimeBit, int dateFrom, int dateTo, int timeFrom, int timeTo, int dateTimeFrom, int dateTimeTo, int typeFrom, int typeTo, int tIFrom, int tITo, string connectionString, string tableName, string mDBReaderNo, string mDBCardNo, int mDBDateTimeBit, string mDBDate, string mDBTime, string mDBDateTime, string mDBType, string mDBTransactionIdentifier, string rDBMSReaderNo, string rDBMSCardNo, int rDBMSDateTimeBit, string rDBMSDate, string rDBMSTime, string rDBMSDateTime, string rDBMSType, string rDBMSTransactionIdentifier, string flag, int isEmployeeId, string dateTimeFormat, string dateFormat, string timeFormat, int isEncrypted, int tIBit, string tIValue, int userId, string brandId, int isFreeScan, int isUTCTime)
    {
        DataAccess objDataAccess = new DataAccess();
        Hashtable param = new Hashtable();
        // Mode is a string here but a char in CheckTerminalDatatype, so the same mode letter must
        // be converted between the two.
        param.Add("@Mode", mode);
        param.Add("@TerminalDatatype_ID", terminalDatatypeId);
        param.Add("@RawDataFormat", rawDataFormat);
        param.Add("@FileType", fileType);
        param.Add("@SourcePath", sourcePath);
        param.Add("@BackupPath", backupPath);
        param.Add("@BackupType", backupType);
        param.Add("@NoOfFields", noOfFields);
        param.Add("@Delimiter", delimiter);
        param.Add("@StringEnclosedBy", stringEnclosedBy);
        param.Add("@ReaderNo", readerNo);
        param.Add("@CardNo", cardNo);
        param.Add("@DelDateTimeBit", delDateTimeBit);
        param.Add("@DelDate", date);
        param.Add("@DelTime", time);
        param.Add("@DelDateTime", dateTime);
        param.Add("@DelType", type);
        // Beyond the check's fields, this save also carries the backup type, the transaction
        // identifier of each source kind with TIFrom and TITo, the date and time formats, the
        // encryption, free-scan and UTC flags, the user and the brand.
        param.Add("@TransactionIdentifier", transactionIdentifier);
        param.Add("@ReaderNoFrom", readerNoFrom);
        param.Add("@ReaderNoTo", readerNoTo);
        param.Add("@CardNoFrom", cardNoFrom);
        param.Add("@CardNoTo", cardNoTo);
        param.Add("@FLDateTimeBit", fLDateTimeBit);
        param.Add("@DateFrom", dateFrom);
        param.Add("@DateTo", dateTo);
        param.Add("@TimeFrom", timeFrom);
        param.Add("@TimeTo", timeTo);
        param.Add("@DateTimeFrom", dateTimeFrom);
        param.Add("@DateTimeTo", dateTimeTo);
        param.Add("@TypeFrom", typeFrom);
        param.Add("@TypeTo", typeTo);
        param.Add("@TIFrom", tIFrom);
        param.Add("@TITo", tITo);
        param.Add("@ConnectionString", connectionString);
        param.Add("@TableName", tableName);
        param.Add("@MDBReaderNo", mDBReaderNo);
        param.Add("@MDBCardNo", mDBCardNo);
        param.Add("@MDBDateTimeBit", mDBDateTimeBit);
        param.Add("@MDBDate", mDBDate);
        param.Add("@MDBTime", mDBTime);
        param.Add("@MDBDateTime", mDBDateTime);
        param.Add("@MDBType", mDBType);
        param.Add("@MDBTransactionIdentifier", mDBTransactionIdentifier);
        param.Add("@RDBMSReaderNo", rDBMSReaderNo);
        param.Add("@RDBMSCardNo", rDBMSCardNo);
        param.Add("@RDBMSDateTimeBit", rDBMSDateTimeBit);
        param.Add("@RDBMSDate", rDBMSDate);
        param.Add("@RDBMSTime", rDBMSTime);
        param.Add("@RDBMSDateTime", rDBMSDateTime);
        param.Add("@RDBMSType", rDBMSType);
        param.Add("@RDBMSTransactionIdentifier", rDBMSTransactionIdentifier);
        param.Add("@Flag", flag);
        param.Add("@IsEmployeeId", isEmployeeId);
        param.Add("@DateTimeFormat", dateTimeFormat);
        param.Add("@DateFormat", dateFormat);
        param.Add("@TimeFormat", timeFormat);
        param.Add("@IsEncrypted", isEncrypted);
        param.Add("@TIBit", tIBit);
        param.Add("@TIValue", tIValue);
        param.Add("@UserId", userId);
        param.Add("@BrandId", brandId);
        param.Add("@IsFreeScan", isFreeScan);
        param.Add("@IsUTCTime", isUTCTime);
        // Nothing is returned, so the new row's id is not available from this call.
        objDataAccess.GetStoredProcCommand(param, "TA_SP_Update_TerminalDatatype");
    }

    /// <summary>
    /// Marks deleted (mode "TemporaryDelete"), restores ("Restore") or removes ("PermanentDelete")
    /// the data types of the comma-separated ids.
    /// </summary>
    public void PermanentDeleteTerminalDataTypes(string ids, int userId, string mode)
    {
        DataAccess objDataAccess = new DataAccess();
        Hashtable param = new Hashtable();
        // All ids go as one comma-separated string such as "3,7,12", so a whole selection is
        // handled in one call; nothing here splits it.
        param.Add("@Ids", ids);
        param.Add("@UserId", userId);
        param.Add("@Mode", mode);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_PermanentDeleteTerminalDataTypes");
    }

    /// <summary>The number of data types in use with the name of this deleted one (which then cannot be restored).</summary>
    public int CheckRestoreTerminalDataType(int terminalDatatypeId)
    {
        DataAccess objDataAccess = new DataAccess();
        Hashtable param = new Hashtable();
        param.Add("@TerminalDatatype_ID", terminalDatatypeId);
        // A count above 0 means a data type in use already has this one's name, and by the summary
        // the deleted one then cannot be restored.
        return objDataAccess.ExecuteScaler("TA_SP_CheckRestoreTerminalDataType", param);
    }

    /// <summary>Runs one batch of a device brand's setup script on the device database.</summary>
    public void ExecuteTriggerAndTableScript(string script, string connectionString)
    {
        // A blank or whitespace-only script returns before any connection is opened, and a null
        // script makes Trim throw NullReferenceException.
        if (script.Trim() == string.Empty)
            return;
        using (SqlConnection con = new SqlConnection(connectionString))
        {
            // Unlike Fill, ExecuteNonQuery needs a connection that is already open. The text runs
            // as a single batch, and GO is a client-side separator that SQL Server rejects, so a
            // script with GO lines has to be split and sent one batch per call.
            con.Open();
            new SqlCommand(script, con).ExecuteNonQuery();
        }
    }
}
