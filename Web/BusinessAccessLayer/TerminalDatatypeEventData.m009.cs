using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using DataAccessLayer;

/// <summary>
/// Members of TerminalDatatypeEventData that the terminal pages call (the owner's file folds them in).
/// </summary>
public partial class TerminalDatatypeEventData
{
    /// <summary>The terminal data types (raw-data sources); deleted ones only for SuperAdmin.</summary>
    public DataSet Select_TerminalDatatype(string param1)
    {
        DataAccess objDataAccess = new DataAccess();
        Hashtable param = new Hashtable();
        param.Add("@Param1", param1);
        return objDataAccess.GetStoredProcCommand("TA_SP_Select_TerminalDatatype", param);
    }

    /// <summary>The number of terminals in use, which the licensed terminal count bounds.</summary>
    public int intTerminalCreationCount()
    {
        DataAccess objDataAccess = new DataAccess();
        return objDataAccess.ExecuteScaler("TA_SP_TerminalCreationCount");
    }

    /// <summary>
    /// The readers of a BioStar device database (its reader table), read through its own
    /// connection string: reader id, name and the reader's data type.
    /// </summary>
    public DataSet Select_DeviceFromBiostar(string connectionString)
    {
        DataSet ds = new DataSet();
        using (SqlConnection con = new SqlConnection(connectionString))
        {
            SqlDataAdapter da = new SqlDataAdapter("SELECT nReaderIdn, sName, nType AS DataType FROM TB_READER", con);
            da.Fill(ds);
        }
        return ds;
    }
}
