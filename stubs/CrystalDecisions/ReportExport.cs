// Stand-in for the Crystal Reports members the scheduled-report preview calls (ReportDocument.Load,
// Database.Tables[name].SetDataSource, SetParameterValue, ExportToDisk, and ExportFormatType of
// CrystalDecisions.Shared). No report layout is rendered: the export writes the report's data
// tables and parameters to the file as tab-separated text.
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using CrystalDecisions.Shared;

namespace CrystalDecisions.Shared
{
    /// <summary>The export formats the pages name.</summary>
    public enum ExportFormatType
    {
        NoFormat, CrystalReport, RichText, WordForWindows, Excel, PortableDocFormat, HTML32, HTML40, ExcelRecord, Text, CharacterSeparatedValues, TabSeperatedText, EditableRTF, Xml, RPTR, ExcelWorkbook
    }
}

namespace CrystalDecisions.CrystalReports.Engine
{
    public partial class ReportDocument
    {
        readonly Database database = new Database();
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        /// <summary>The report file loaded (its layout is not read).</summary>
        public string FileName { get; private set; }

        public Database Database => database;

        public void Load(string filename) => FileName = filename;

        public void SetParameterValue(string name, object val) => parameters[name] = val;

        /// <summary>Writes the parameters, then each data table (header row, then rows), tab-separated.</summary>
        public void ExportToDisk(ExportFormatType formatType, string fileName)
        {
            var sb = new StringBuilder();
            foreach (var p in parameters) sb.Append(p.Key).Append('\t').Append(p.Value).AppendLine();
            foreach (var t in database.Tables.All)
            {
                sb.AppendLine(t.Name);
                if (t.Data == null) continue;
                var cols = new List<string>();
                foreach (DataColumn c in t.Data.Columns) cols.Add(c.ColumnName);
                sb.AppendLine(string.Join("\t", cols));
                foreach (DataRow r in t.Data.Rows) sb.AppendLine(string.Join("\t", r.ItemArray));
            }
            File.WriteAllText(fileName, sb.ToString());
        }
    }

    /// <summary>The report's database: its tables by name.</summary>
    public class Database
    {
        public Tables Tables { get; } = new Tables();
    }

    /// <summary>The report's tables; a name not seen before makes a new table.</summary>
    public class Tables
    {
        readonly Dictionary<string, Table> tables = new Dictionary<string, Table>();

        internal IEnumerable<Table> All => tables.Values;

        public Table this[string name]
        {
            get
            {
                if (!tables.TryGetValue(name, out var t)) tables[name] = t = new Table { Name = name };
                return t;
            }
        }
    }

    /// <summary>One report table and the data set on it.</summary>
    public partial class Table
    {
        public string Name { get; internal set; }

        internal DataTable Data { get; private set; }

        public void SetDataSource(DataTable val) => Data = val;
    }
}
