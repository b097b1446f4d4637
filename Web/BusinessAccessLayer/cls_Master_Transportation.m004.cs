/// <summary>
/// Transport master data. The shift list creates it; none of its members is called yet.
/// </summary>
public partial class cls_Master_Transportation
{
}
