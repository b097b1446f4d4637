/// <summary>
/// Discrepancy (punch exception) data. The nearest-shift allocation page creates it; none of its
/// members is called yet.
/// </summary>
public partial class DiscrepancyEventData
{
}
