/// <summary>
/// Attendance discrepancies (punch exceptions). The self manual entry and nearest-shift allocation pages
/// create one; none of its members is called yet.
/// </summary>
public partial class DiscrepancyEventData
{
}
