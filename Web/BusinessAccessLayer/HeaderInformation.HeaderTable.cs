using System.Data;

/// <summary>Members of HeaderInformation that the scheduled-report preview calls.</summary>
public partial class HeaderInformation
{
    /// <summary>An empty report header table: Link, Hdr1, Hdr2, Address1, Address2, ReportName, FromDate, ToDate.</summary>
    public DataTable CreateHeader()
    {
        DataTable dt = new DataTable("Header");
        dt.Columns.Add("Link", typeof(int));
        foreach (string c in new[] { "Hdr1", "Hdr2", "Address1", "Address2", "ReportName", "FromDate", "ToDate" })
            dt.Columns.Add(c, typeof(string));
        return dt;
    }
}
