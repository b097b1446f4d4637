/// <summary>
/// Report header information. The flexi-eligibility page and the swipes handling list only create
/// one (their reports helper holds the members); declared here so those pages compile.
/// </summary>
public partial class HeaderInformation
{
}
