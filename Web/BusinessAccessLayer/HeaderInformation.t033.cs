/// <summary>
/// Report header information. The swipes handling list only creates one (its reports helper holds
/// the members); declared here so that page compiles.
/// </summary>
public partial class HeaderInformation
{
}
