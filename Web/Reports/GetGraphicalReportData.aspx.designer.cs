public partial class Reports_GetGraphicalReportData
{
}
