// Stand-in for SQL Server: one client connection. Reads TDS requests (PRELOGIN, LOGIN7, SQL batch, RPC,
// transaction manager) and answers them from PostgreSQL over one Npgsql connection of its own.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Npgsql;
using NpgsqlTypes;

namespace TdsServer
{
    /// <summary>
    /// Serves one client connection. Run reads each TDS message, passes it by type to the
    /// pre-login, login, batch, RPC, attention or transaction handler, and sends back the TdsWriter
    /// that handler filled. Login opens the session's own PostgreSQL connection. Batches and
    /// procedure calls then run on that connection through RunText and Execute, inside the client's
    /// transaction when one is open. Unlike SQL Server, the login checks neither the user name nor
    /// the password the client sends: the PostgreSQL login is always the one fixed in the data
    /// source.
    /// </summary>
    public sealed class TdsSession
    {
        const ushort CmdSelect = 0xC1, CmdUpdate = 0xC5;

        readonly TcpClient client;
        readonly NpgsqlDataSource dataSource;
        readonly int id;
        NetworkStream net;
        NpgsqlConnection pg;
        NpgsqlTransaction tx;          // a transaction the client began (SqlConnection.BeginTransaction)
        byte[] txDescriptor = new byte[8];
        int packetSize = 4096;

        public TdsSession(TcpClient client, NpgsqlDataSource dataSource, int id)
        {
            this.client = client;
            this.dataSource = dataSource;
            this.id = id;
        }

        int Spid => 50 + id % 30000;

        public void Run()
        {
            try
            {
                net = client.GetStream();
                while (ReadMessage(out byte type, out byte status, out byte[] data))
                {
                    var w = new TdsWriter();
                    int sendSize = packetSize;
                    if ((status & 0x08) != 0 && (status & 0x10) == 0 && tx != null)
                    {
                        // sp_reset_connection: a pooled connection is handed out again
                        try { tx.Rollback(); } catch (Exception) { }
                        tx = null;
                    }
                    switch (type)
                    {
                        case 0x12: PreLogin(w); break;
                        case 0x10:
                            if (!Login(data, w)) { w.Send(net, sendSize, Spid); return; }
                            break;
                        case 0x01: Batch(data, w); break;
                        case 0x03: Rpc(data, w); break;
                        case 0x0E: TransactionRequest(data, w); break;
                        case 0x06: w.DoneToken(TdsWriter.Done, TdsWriter.DoneAttn, 0, 0); break;
                        default:
                            Program.Log($"#{id} error: unsupported message type 0x{type:X2}, closing");
                            return;
                    }
                    w.Send(net, sendSize, Spid);
                }
            }
            catch (IOException ex) { Program.Log($"#{id} connection lost: {ex.Message}"); }
            catch (Exception ex) { Program.Log($"#{id} error: {ex.GetType().Name}: {ex.Message}"); }
            finally
            {
                tx?.Dispose();
                pg?.Dispose();
                client.Dispose();
            }
        }

        bool ReadMessage(out byte type, out byte status, out byte[] data)
        {
            type = status = 0;
            data = null;
            var body = new MemoryStream();
            var header = new byte[8];
            for (bool first = true; ; first = false)
            {
                if (!ReadExact(header, first)) return false;
                if (first) { type = header[0]; status = header[1]; }
                var part = new byte[(header[2] << 8 | header[3]) - 8];
                ReadExact(part, false);
                body.Write(part);
                if ((header[1] & 0x01) != 0) break;
            }
            data = body.ToArray();
            return true;
        }

        bool ReadExact(byte[] buf, bool eofAllowed)
        {
            for (int off = 0; off < buf.Length;)
            {
                int n = net.Read(buf, off, buf.Length - off);
                if (n == 0)
                {
                    if (eofAllowed && off == 0) return false;
                    throw new IOException("connection closed mid-packet");
                }
                off += n;
            }
            return true;
        }

        void PreLogin(TdsWriter w)
        {
            // Options VERSION, ENCRYPTION (ENCRYPT_NOT_SUP), INSTOPT (instance matches), MARS (off).
            byte[][] values = { new byte[] { 16, 0, 0x10, 0x00, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[] { 0 } };
            // Unlike SQL Server, which can switch the connection to TLS after this exchange, the
            // session never encrypts, so a client that demands encryption gets no encrypted
            // channel here.
            byte[] tokens = { 0, 1, 2, 4 };
            int offset = tokens.Length * 5 + 1;
            for (int i = 0; i < tokens.Length; i++)
            {
                w.Byte(tokens[i]); w.Byte(offset >> 8); w.Byte(offset); w.Byte(0); w.Byte(values[i].Length);
                offset += values[i].Length;
            }
            w.Byte(0xFF);
            foreach (var v in values) w.Bytes(v);
        }

        bool Login(byte[] data, TdsWriter w)
        {
            string Field(int at) => Encoding.Unicode.GetString(data, BitConverter.ToUInt16(data, at), BitConverter.ToUInt16(data, at + 2) * 2);
            int requested = BitConverter.ToInt32(data, 8);
            string user = Field(40), app = Field(48), database = Field(68);
            try
            {
                pg = dataSource.OpenConnection();
            }
            catch (Exception ex)
            {
                Program.Log($"#{id} error: login of {user}: PostgreSQL refused: {ex.Message}");
                w.Error(18456, 14, "Login failed: " + ex.Message);
                w.DoneToken(TdsWriter.Done, TdsWriter.DoneError, 0, 0);
                return false;
            }
            Program.Log($"#{id} connection from {client.Client.RemoteEndPoint}: user={user} app={app} database={database}");
            if (requested >= 512 && requested <= 32767) packetSize = requested;
            w.EnvChange(1, database.Length > 0 ? database : pg.Database, "master");
            w.EnvChangeBytes(7, TdsWriter.Collation, Array.Empty<byte>());
            w.LoginAck();
            w.EnvChange(4, packetSize.ToString(), "4096");
            w.DoneToken(TdsWriter.Done, 0, 0, 0);
            return true;
        }

        void Batch(byte[] data, TdsWriter w)
        {
            var r = new TdsReader(data);
            r.SkipAllHeaders();
            // SqlClient asks for a schema (SqlCommandBuilder, FillSchema) by wrapping the text in SET FMTONLY ON (columns
            // only, no rows) and SET NO_BROWSETABLE ON (base tables, base columns and key flags): PostgreSQL knows
            // neither, so they are taken out here and answered by the command behaviour.
            var behavior = System.Data.CommandBehavior.Default;
            string sql = SetOption.Replace(r.Rest(), m =>
            {
                if (m.Groups[2].Value.Equals("ON", StringComparison.OrdinalIgnoreCase))
                    behavior |= m.Groups[1].Value.Length == 7 ? System.Data.CommandBehavior.SchemaOnly : System.Data.CommandBehavior.KeyInfo;
                return "";
            });
            bool failed = RunText(w, sql, new List<(string, byte, object)>(), TdsWriter.Done, behavior);
            w.DoneToken(TdsWriter.Done, failed ? TdsWriter.DoneError : (ushort)0, 0, 0);
        }

        void Rpc(byte[] data, TdsWriter w)
        {
            bool failed;
            try
            {
                var r = new TdsReader(data);
                r.SkipAllHeaders();
                int nameLen = r.UShort();
                // Of the system procedures SQL Server lets a client call by number, only number 10
                // (sp_executesql) is taken; any other number throws.
                string name = nameLen != 0xFFFF ? r.Ucs2(nameLen) : r.UShort() == 10 ? "sp_executesql"
                    : throw new NotSupportedException("only sp_executesql is supported among the system procedures");
                r.UShort();    // option flags
                var ps = new List<(string name, byte status, object value)>();
                while (r.Remaining > 0 && r.Peek() != 0x80 && r.Peek() != 0xFF) ps.Add(r.Param());

                if (name.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
                {
                    // statement, declarations, then the values, which Npgsql binds to the @names of the text
                    string text = (string)ps[0].value;
                    failed = RunText(w, text, ps.Skip(2).ToList(), TdsWriter.DoneInProc);
                }
                else
                {
                    // proc @A = x, @B = y  ->  select * from proc("a" => $1, "b" => $2)
                    var args = ps.Where(p => (p.status & 0x02) == 0).ToList();   // 0x02: use the default
                    string call = string.Join(", ", args.Select((p, i) =>
                        (p.name.Length > 0 ? QuoteIdent(p.name.TrimStart('@').ToLowerInvariant()) + " => " : "") + "$" + (i + 1)));
                    string sql = "select * from " + FunctionName(name) + "(" + call + ")";
                    failed = Execute(w, sql, args.Select(p => ("", p.status, p.value)).ToList(), TdsWriter.DoneInProc, true);
                }
            }
            catch (Exception ex)
            {
                failed = Fail(w, ex);
            }
            // The return status is always 0, unlike SQL Server, which sends the procedure's own
            // RETURN value.
            w.ReturnStatus(0);
            w.DoneToken(TdsWriter.DoneProc, failed ? TdsWriter.DoneError : (ushort)0, 0, 0);
        }

        /// <summary>
        /// Runs a page's SQL text: in PostgreSQL's words (TSql), and an IF [NOT] EXISTS (…) statement as its
        /// condition, then the statement only when the condition holds.
        /// </summary>
        bool RunText(TdsWriter w, string sql, List<(string name, byte status, object value)> args, byte doneToken,
            System.Data.CommandBehavior behavior = System.Data.CommandBehavior.Default)
        {
            sql = TSql.ToPostgres(sql);
            if (!TSql.SplitIf(sql, out string condition, out bool negated, out string statement))
                return Execute(w, sql, args, doneToken, false, behavior);
            try
            {
                EnsureOpen();
                using (var cmd = new NpgsqlCommand(condition, pg, tx))
                {
                    Bind(cmd, args);
                    if ((bool)cmd.ExecuteScalar() == negated) return false;
                }
            }
            catch (Exception ex) { return Fail(w, ex); }
            return Execute(w, statement, args, doneToken, false, behavior);
        }

        /// <summary>
        /// Runs the text on PostgreSQL and writes each result set. A procedure call (one function) runs in a
        /// transaction so that refcursors it returns can be fetched, one result set per cursor; a void
        /// function writes no result set. Returns whether an error was written.
        /// </summary>
        bool Execute(TdsWriter w, string sql, List<(string name, byte status, object value)> args, byte doneToken, bool procCall,
            System.Data.CommandBehavior behavior = System.Data.CommandBehavior.Default)
        {
            bool ownTx = false;
            NpgsqlTransaction t = null;
            try
            {
                EnsureOpen();
                ownTx = procCall && tx == null;
                t = ownTx ? pg.BeginTransaction() : tx;
                var cursors = new List<string>();
                var spellings = procCall ? null : TSql.Spellings(sql);
                using (var cmd = new NpgsqlCommand(sql, pg, t))
                {
                    Bind(cmd, args);
                    using (var reader = cmd.ExecuteReader(behavior))
                    {
                        do
                        {
                            if (reader.FieldCount == 0) continue;
                            string firstType = reader.GetDataTypeName(0);
                            if (procCall && reader.FieldCount == 1 && firstType == "void") { while (reader.Read()) { } continue; }
                            if (procCall && reader.FieldCount == 1 && firstType == "refcursor")
                            {
                                while (reader.Read()) if (!reader.IsDBNull(0)) cursors.Add(reader.GetString(0));
                                continue;
                            }
                            WriteResult(w, reader, doneToken, (behavior & System.Data.CommandBehavior.KeyInfo) != 0, spellings);
                        } while (reader.NextResult());
                        // rows inserted, updated or deleted by the statements (SELECTs count none)
                        if (reader.RecordsAffected >= 0)
                            w.DoneToken(doneToken, TdsWriter.DoneMore | TdsWriter.DoneCount, CmdUpdate, reader.RecordsAffected);
                    }
                }
                foreach (string cursor in cursors)
                    using (var fetch = new NpgsqlCommand("FETCH ALL FROM " + QuoteIdent(cursor), pg, t))
                    using (var reader = fetch.ExecuteReader())
                        WriteResult(w, reader, doneToken);
                if (ownTx) t.Commit();
                return false;
            }
            catch (Exception ex)
            {
                if (ownTx)
                    try { t?.Rollback(); } catch (Exception) { }
                return Fail(w, ex);
            }
        }

        /// <summary>Opens PostgreSQL again when the connection was lost (its transaction with it).</summary>
        void EnsureOpen()
        {
            if (pg.State == System.Data.ConnectionState.Open) return;
            pg.Dispose();
            pg = dataSource.OpenConnection();
            tx = null;
        }

        /// <summary>
        /// The values go as untyped text so that PostgreSQL picks the types; binary as bytea. Named ones
        /// bind to @names in the text, unnamed ones to $1, $2, ...
        /// </summary>
        static void Bind(NpgsqlCommand cmd, List<(string name, byte status, object value)> args)
        {
            foreach (var (name, _, value) in args)
                cmd.Parameters.Add(value == null ? new NpgsqlParameter(name, DBNull.Value)
                    : value is byte[] ? new NpgsqlParameter(name, NpgsqlDbType.Bytea) { Value = value }
                    : new NpgsqlParameter(name, NpgsqlDbType.Unknown) { Value = value });
        }

        bool Fail(TdsWriter w, Exception ex)
        {
            string message = ex is PostgresException pe ? pe.MessageText : ex.Message;
            Program.Log($"#{id} error: {(ex is PostgresException p ? p.SqlState + " " : "")}{message}");
            // Every error goes out as number 50000 at severity 16 with PostgreSQL's message, not
            // as the error number SQL Server would raise for the same fault.
            w.Error(50000, 16, message);
            return true;
        }

        /// <summary>
        /// Writes a result set. With the spellings of a SQL text, a column whose name PostgreSQL folded to lower case
        /// is named as the text spells it, as SQL Server names it.
        /// </summary>
        static void WriteResult(TdsWriter w, NpgsqlDataReader reader, byte doneToken, bool keyInfo = false, Dictionary<string, string> spellings = null)
        {
            string Name(string name) => spellings != null && name == name.ToLowerInvariant() && spellings.TryGetValue(name, out string s) ? s : name;
            var cols = Enumerable.Range(0, reader.FieldCount)
                .Select(i => new TdsColumn(Name(reader.GetName(i)), reader.GetFieldType(i), reader.GetDataTypeName(i))).ToList();
            List<string> tables = null;
            if (keyInfo)
            {
                // browse information: each column's base table and column, whether it is (part of) the primary key,
                // and whether it can be written (an identity/serial column is not)
                var schema = reader.GetColumnSchema();
                tables = schema.Where(c => !string.IsNullOrEmpty(c.BaseTableName)).Select(c => c.BaseTableName).Distinct().ToList();
                for (int i = 0; i < cols.Count; i++)
                {
                    var c = schema[i];
                    cols[i].Browse = (tables.IndexOf(c.BaseTableName ?? "") + 1, c.IsKey == true, c.BaseColumnName);
                    cols[i].Flags = (ushort)(0x0001 | (c.BaseColumnName == null ? 0 : c.IsAutoIncrement == true ? 0x0010 : 0x0008));
                }
            }
            var rows = new List<object[]>();
            while (reader.Read())
            {
                var row = new object[cols.Count];
                for (int i = 0; i < row.Length; i++) row[i] = cols[i].Normalize(reader.GetValue(i));
                rows.Add(row);
            }
            w.ResultSet(cols, rows, tables);
            w.DoneToken(doneToken, TdsWriter.DoneMore | TdsWriter.DoneCount, CmdSelect, rows.Count);
        }

        void TransactionRequest(byte[] data, TdsWriter w)
        {
            var r = new TdsReader(data);
            r.SkipAllHeaders();
            int request = r.UShort();
            byte[] none = Array.Empty<byte>();
            try
            {
                switch (request)
                {
                    case 5:   // TM_BEGIN_XACT
                        tx ??= pg.BeginTransaction();
                        txDescriptor = BitConverter.GetBytes(BitConverter.ToInt64(txDescriptor) + 1);
                        w.EnvChangeBytes(8, txDescriptor, none);
                        break;
                    case 7:   // TM_COMMIT_XACT
                    case 8:   // TM_ROLLBACK_XACT
                        if (request == 7) tx?.Commit(); else tx?.Rollback();
                        tx = null;
                        w.EnvChangeBytes((byte)(request == 7 ? 9 : 10), none, txDescriptor);
                        break;
                    default:
                        // Only begin, commit and rollback of a local transaction are answered; the
                        // other transaction manager requests that SQL Server takes, such as save
                        // points and distributed transactions, fail here.
                        throw new NotSupportedException($"transaction request {request} is not supported");
                }
                w.DoneToken(TdsWriter.Done, 0, 0, 0);
            }
            catch (Exception ex)
            {
                Fail(w, ex);
                w.DoneToken(TdsWriter.Done, TdsWriter.DoneError, 0, 0);
            }
        }

        /// <summary>[dbo].[Name] -> Name, unquoted so that PostgreSQL folds the case.</summary>
        static string FunctionName(string name)
        {
            string last = name.Split('.').Last().Trim('[', ']', '"');
            return Regex.IsMatch(last, "^[A-Za-z_][A-Za-z0-9_]*$") ? last : QuoteIdent(last.ToLowerInvariant());
        }

        static readonly Regex SetOption = new Regex(@"\bSET\s+(FMTONLY|NO_BROWSETABLE)\s+(ON|OFF)\s*;?", RegexOptions.IgnoreCase);

        static string QuoteIdent(string s) => "\"" + s.Replace("\"", "\"\"") + "\"";
    }
}
