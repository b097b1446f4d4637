/// <summary>
/// Shift allocation. The loan pages create one but call no member of it; this declaration makes
/// the class exist until its owner's file lands.
/// </summary>
public partial class ShiftAllocationEvendata
{
}
