/// <summary>
/// The generic masters' class (countries, states, cities). The attendance-code and overtime-type
/// lists hold an instance of it but call none of its members.
/// </summary>
public partial class GenericEventdata
{
}
