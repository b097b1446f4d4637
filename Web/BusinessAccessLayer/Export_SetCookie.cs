using System.Web;

/// <summary>
/// Marks a finished export for the browser: a cookie named after the export with the signed-in
/// employee's id, written with the export's response.
/// </summary>
public class Export_SetCookie
{
    public void SetCookie(string employeeId, string exportName)
    {
        HttpContext.Current.Response.Cookies.Add(new HttpCookie(exportName, employeeId));
    }
}
