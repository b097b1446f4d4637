/// <summary>
/// Shift allocation (the owner's file folds this in). The e-mail schedule page only holds an
/// instance of it.
/// </summary>
public partial class ShiftAllocationEvendata
{
}
