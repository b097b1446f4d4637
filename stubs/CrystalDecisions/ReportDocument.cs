// Stand-in for Crystal Reports' ReportDocument (CrystalDecisions.CrystalReports.Engine), which no
// registry serves. So far only imported by name (a using alias); members come with their callers.
namespace CrystalDecisions.CrystalReports.Engine
{
    /// <summary>A report to be filled and shown.</summary>
    public partial class ReportDocument
    {
    }
}
