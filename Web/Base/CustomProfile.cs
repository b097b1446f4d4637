using System.Web.Profile;

namespace TimeStampWeb_DotNet_CSharp.ASPXWebsite_TA_App_Code
{
    /// <summary>
    /// The site's profile type, which pages' compiler-generated Profile properties cast Context.Profile to.
    /// </summary>
    public class CustomProfile : ProfileBase
    {
    }
}
