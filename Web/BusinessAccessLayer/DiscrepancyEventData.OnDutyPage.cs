/// <summary>
/// Attendance discrepancies. The on-duty page creates one but calls no member of it; the
/// members are in DiscrepancyEventData.cs.
/// </summary>
public partial class DiscrepancyEventData
{
}
