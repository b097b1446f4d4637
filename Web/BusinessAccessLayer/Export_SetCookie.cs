using System;
using System.Web;

/// <summary>
/// Marks an export as sent: a cookie named by the export (ManualEntryExport) and the employee's
/// auto id, which the page's script watches to end its waiting state.
/// </summary>
public partial class Export_SetCookie
{
    public void SetCookie(string employeeAutoId, string cookieValue)
    {
        HttpCookie cookie = new HttpCookie(cookieValue + employeeAutoId, "1");
        cookie.Path = "/";
        HttpContext.Current.Response.Cookies.Add(cookie);
    }
}
