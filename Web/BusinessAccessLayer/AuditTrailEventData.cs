using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Audit-trail configuration (Y05): the tables and fields that may be audited, the saved choice of
/// audited fields per insert/update/delete, and the triggers that write the audit log.
/// </summary>
public partial class AuditTrailEventData
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>True once a configuration has been saved.</summary>
    public bool IsAuditTrailBeforeSaved()
    {
        return objDataAccess.ExecuteScaler("TA_SP_IsAuditTrailBeforeSaved", new Hashtable()) > 0;
    }

    /// <summary>The saved fields: FieldID, TableID, TableName, FieldName, LabelName, InsertBit, UpdateBit, DeleteBit, Status.</summary>
    public DataTable SelectAllAuditLoadgrid()
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectAllAuditLoadgrid", new Hashtable()).Tables[0];
    }

    /// <summary>The saved tables: TableID, TableName, Status.</summary>
    public DataSet SelectAllAuditTableNames()
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectAllAuditTableNames", new Hashtable());
    }

    /// <summary>The saved fields of a table: FieldID, TableID, FieldName, InsertBit, UpdateBit, DeleteBit, Status.</summary>
    public DataSet SelectAllAuditColumnNames(decimal tableId)
    {
        Hashtable param = new Hashtable();
        param.Add("@TableID", tableId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectAllAuditColumnNames", param);
    }

    /// <summary>The tables that may be audited: id, TableName, Description (the page).</summary>
    public DataSet SelectAllTableNames()
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectAllTableNames", new Hashtable());
    }

    /// <summary>The fields of such a table: id (the table's), ColumnName, Description (the label).</summary>
    public DataSet SelectAllColumnNames(decimal id)
    {
        Hashtable param = new Hashtable();
        param.Add("@id", id);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectAllColumnNames", param);
    }

    /// <summary>Saves a table of the first configuration; the first cell is its TableID.</summary>
    public DataSet InsertAuditTable(string tableName, string pageName, bool status)
    {
        Hashtable param = new Hashtable();
        param.Add("@TableName", tableName);
        param.Add("@PageName", pageName);
        param.Add("@Status", status);
        return objDataAccess.GetStoredProcCommand("TA_SP_InsertAuditTable", param);
    }

    /// <summary>Saves a field of a table of the first configuration with its insert/update/delete bits.</summary>
    public void InsertAuditField(decimal tableId, string fieldName, string labelName, bool insertBit, bool updateBit, bool deleteBit, bool status)
    {
        Hashtable param = new Hashtable();
        param.Add("@TableID", tableId);
        param.Add("@FieldName", fieldName);
        param.Add("@LabelName", labelName);
        param.Add("@InsertBit", insertBit);
        param.Add("@UpdateBit", updateBit);
        param.Add("@DeleteBit", deleteBit);
        param.Add("@Status", status);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertAuditField");
    }

    /// <summary>(Re)creates the audit trigger of a table for the comma-separated fields of each event.</summary>
    public void TriggerCreation(string tableName, string insertFields, string updateFields, string deleteFields)
    {
        Hashtable param = new Hashtable();
        param.Add("@TableName", tableName);
        param.Add("@InsertFields", insertFields);
        param.Add("@UpdateFields", updateFields);
        param.Add("@DeleteFields", deleteFields);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_TriggerCreation");
    }

    /// <summary>Changes the bits of a saved field and the status of its table.</summary>
    public void AuditTrailUpdate(int fieldId, int tableId, bool insertBit, bool updateBit, bool deleteBit, bool tableStatus, bool trigger)
    {
        Hashtable param = new Hashtable();
        param.Add("@FieldID", fieldId);
        param.Add("@TableID", tableId);
        param.Add("@InsertBit", insertBit);
        param.Add("@UpdateBit", updateBit);
        param.Add("@DeleteBit", deleteBit);
        param.Add("@TableStatus", tableStatus);
        param.Add("@Trigger", trigger);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_AuditTrailUpdate");
    }

    /// <summary>Rebuilds the audit trigger of a saved table from its saved fields.</summary>
    public void AuditTrail(bool insertBit, bool updateBit, bool deleteBit, int tableId)
    {
        Hashtable param = new Hashtable();
        param.Add("@InsertBit", insertBit);
        param.Add("@UpdateBit", updateBit);
        param.Add("@DeleteBit", deleteBit);
        param.Add("@TableID", tableId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_AuditTrail");
    }
}
