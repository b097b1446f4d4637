using System.Web.Profile;

/// <summary>
/// The profile type that the remaining-hours page's compiler-generated Profile property casts to.
/// </summary>
public class Profile_C : ProfileBase
{
}
