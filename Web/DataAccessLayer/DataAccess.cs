/*
 * Runs SQL Server stored procedures through ADO.NET. Every execution helper gets its command from
 * GetDataCommand, which sets up a stored-procedure command with no timeout, binds the Hashtable
 * entries as parameters and attaches a connection already opened by GetConnection. GetConnection
 * decrypts the configured connection string on each call. The helpers then fill a DataSet, run a
 * non-query or read a scalar, and close and dispose the connection and command afterwards.
 * CheckDatabaseExists and ExecuteTriggerAndTableScript instead take a connection string from the
 * caller, the second one going through OLE DB.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using Cryptographys;
using System.Collections;

namespace DataAccessLayer
{
    public class DataAccess
    {
        /// <summary>
        /// Starts as the raw configured value. GetConnection overwrites this shared static with the
        /// decrypted string on every call, before it is used.
        /// </summary>
        private static string ConnectionString = ConfigurationManager.ConnectionStrings["DBConnection"].ConnectionString;
        SqlDataAdapter da = new SqlDataAdapter();

        public static SqlConnection GetConnection()
        {
            try
            {
                // Decrypt the connection string
                ConnectionString = Cryptography.GetDecryptedConnectionString();
                SqlConnection conn = new SqlConnection(ConnectionString); // Initialize the SQL Connection
                // A newly constructed connection is Closed, so Open always runs here. If
                // decryption returned an empty string, Open throws and the exception reaches the
                // caller.
                if (conn.State == ConnectionState.Closed)
                {
                    conn.Open(); // Open the connection if it's closed
                } 
                return conn;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public string CheckDatabaseExists(string conString)
        {
            // A malformed connection string makes this constructor throw outside the try, so it
            // propagates instead of producing "0".
            SqlConnection myConnection = new SqlConnection(conString);          
            try
            {
                myConnection.Open();
            }
            catch (Exception ex)
            { 
                // Any failure to open maps to "0"; a successful open maps to "1" after the probe
                // connection is closed.
                return "0";
            }
            myConnection.Close();
            return "1";
        }

        public void ExecuteTriggerAndTableScript(string Script, string DeviceDB_ConnectionString)
        {
            // CommandTimeout is in seconds, so 10 * 60 gives the script 600 seconds, ten minutes.
            int CommandTimeOut = 10 * 60;
            try
            {
                OleDbConnection con = new OleDbConnection(DeviceDB_ConnectionString);
                con.Open();
                OleDbCommand com = new OleDbCommand(Script, con);
                com.CommandText = Script;
                com.CommandTimeout = CommandTimeOut;
                // The affected-row count is discarded; only an exception signals failure.
                com.ExecuteNonQuery();
                con.Close();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public static SqlCommand GetDataCommand(string sql, Hashtable param)
        {
            try
            {
                SqlCommand objSqlCommand = new SqlCommand();
                // A timeout of 0 makes the command wait indefinitely.
                objSqlCommand.CommandTimeout = 0;
                objSqlCommand.CommandText = sql;
                objSqlCommand.CommandType = CommandType.StoredProcedure;              
                // The connection is opened while the command is built, so whoever receives the
                // command owns an open connection and must close it.
                objSqlCommand.Connection = GetConnection();

                // A null or empty Hashtable simply adds no parameters.
                if (param != null && param.Count > 0)
                {
                    // Every key must be a string; each key becomes the parameter name as given,
                    // for example "@Id" bound to 5. Use DBNull.Value for SQL NULL, because a null
                    // Value leaves the parameter unsent.
                    foreach (string str in param.Keys)
                    {
                        objSqlCommand.Parameters.Add(new SqlParameter(str, param[str]));
                    }
                }
                return objSqlCommand;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public static SqlCommand GetDataCommand(string sql)
        {
            try
            {
                SqlCommand objSqlCommand = new SqlCommand();
                objSqlCommand.CommandTimeout = 0;
                objSqlCommand.CommandText = sql;
                objSqlCommand.CommandType = CommandType.StoredProcedure;
                objSqlCommand.Connection = GetConnection();
                return objSqlCommand;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Method used to get the dataset based on query fired.
        /// </summary>
        public DataSet GetStoredProcCommand(string sprocedureName, Hashtable sprocedureParameter)
        {
            try
            {
                DataSet dataset = new DataSet();
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = GetDataCommand(sprocedureName, sprocedureParameter);
                // Fill leaves an already-open connection open, which is why it is closed
                // explicitly next. Each result set returned by the procedure becomes its own table
                // in the DataSet.
                da.Fill(dataset);
                da.SelectCommand.Connection.Close();
                da.SelectCommand.Dispose();
                da.Dispose();
                return dataset;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The reversed argument order selects this overload. It runs the procedure only for its
        /// side effects and discards the affected-row count; ReturnExecuteNonQuery returns that
        /// count instead.
        /// </summary>
        public void GetStoredProcCommand(Hashtable sprocedureParameter, string sprocedureName)
        {
            try
            {
                SqlCommand scmd = GetDataCommand(sprocedureName, sprocedureParameter);
                scmd.CommandTimeout = 0;
                scmd.ExecuteNonQuery();
                scmd.Connection.Close();
                scmd.Connection.Dispose();
                scmd.Dispose();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Method used to execute scaler function.
        /// </summary>
        public int ExecuteScaler(string sql, Hashtable param)
        {
            try
            {
                int retVal = 0;
                SqlCommand objSqlCommand = GetDataCommand(sql, param);
                objSqlCommand.CommandTimeout = 0;
                // Takes the first column of the first row. No rows yields null, which converts to
                // 0, while a DBNull value throws InvalidCastException. A decimal 2.5 converts to 2
                // because Convert rounds halves to even.
                retVal = Convert.ToInt32(objSqlCommand.ExecuteScalar());
                objSqlCommand.Connection.Close();
                objSqlCommand.Connection.Dispose();
                objSqlCommand.Dispose();
                return retVal;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Method used to get the dataset based on query fired.
        /// </summary>
        public DataSet ExecuteDataSet(string sprocedureName)
        {
            try
            {
                DataSet dataset = new DataSet();
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = GetDataCommand(sprocedureName);
                // As with the parameterised overload, Fill leaves the connection open until the
                // explicit Close.
                da.Fill(dataset);
                da.SelectCommand.Connection.Close();
                da.SelectCommand.Dispose();
                da.Dispose();
                return dataset;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Method used to execute non query.
        /// </summary>
        public void ExecuteNonQuery(string sprocedureName)
        {
            try
            {
                SqlCommand scmd = GetDataCommand(sprocedureName);
                scmd.CommandTimeout = 0;
                scmd.ExecuteNonQuery();
                scmd.Connection.Close();
                scmd.Connection.Dispose();
                scmd.Dispose();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Method used to get the dataset based on query fired.
        /// </summary>
        public DataSet ExecuteDataSet(string sql, Hashtable param)
        {
            try
            {
                DataSet dataset = new DataSet();
                SqlDataAdapter da = new SqlDataAdapter();

                da.SelectCommand = GetDataCommand(sql, param);
                // Parameters come from the Hashtable exactly as GetDataCommand binds them.
                da.Fill(dataset);
                da.SelectCommand.Connection.Close();
                da.SelectCommand.Dispose();
                da.Dispose();
                return dataset;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Method used to execute scaler function.
        /// </summary>
        public int ExecuteScaler(string sql)
        {
            try
            {
                int retVal = 0;
                SqlCommand objSqlCommand = GetDataCommand(sql);
                objSqlCommand.CommandTimeout = 0;
                // The same conversion rules apply as in the parameterised ExecuteScaler.
                retVal = Convert.ToInt32(objSqlCommand.ExecuteScalar());
                objSqlCommand.Connection.Close();
                objSqlCommand.Connection.Dispose();
                objSqlCommand.Dispose();
                return retVal;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Method used to execute non query.
        /// </summary>
        public int ReturnExecuteNonQuery(string sprocedureName)
        {
            try
            {
                int retValue = 0;
                SqlCommand scmd = GetDataCommand(sprocedureName);
                scmd.CommandTimeout = 0;
                // Returns the rows affected, or -1 when the procedure sets NOCOUNT ON or affects
                // no rows through counted statements.
                retValue = scmd.ExecuteNonQuery();
                scmd.Connection.Close();
                scmd.Connection.Dispose();
                scmd.Dispose();
                return retValue;
            }
            catch
            {
                throw;
            }
        }
    }
}
