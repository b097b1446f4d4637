/// <summary>
/// The application class that Global.asax's compiled type (ASP.global_asax) derives from. Its
/// error and end-request handlers live in the derived class.
/// </summary>
public class Global : System.Web.HttpApplication
{
}
