/// <summary>
/// Attendance discrepancies. The on-duty page creates one but calls no member of it; this
/// declaration makes the class exist until its owner's file lands.
/// </summary>
public partial class DiscrepancyEventData
{
}
