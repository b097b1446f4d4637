/// <summary>
/// The typed profile class that ASP.NET generates from a profile section of web.config. The site
/// defines no profile properties, so it adds nothing to the base profile.
/// </summary>
public class Profile_cs : System.Web.Profile.ProfileBase
{
}
