using System.Net;
using Xunit;

// The tests share one site and one database, and Mono's ASP.NET fails now and then under
// concurrent requests ("The LinkedList node does not belong to current LinkedList"): one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Web.Tests;

/// <summary>A test that runs once the page it drives is in the site (Web/&lt;page&gt;), and is skipped until then.</summary>
public sealed class PageFactAttribute : FactAttribute
{
    public PageFactAttribute(string page)
    {
        var dir = new DirectoryInfo(AppContext.BaseDirectory);
        while (dir != null && !File.Exists(Path.Combine(dir.FullName, "Web", "Web.csproj")))
            dir = dir.Parent;
        if (dir == null || !File.Exists(Path.Combine(dir.FullName, "Web", page)))
            Skip = page + " is not in the site yet";
    }
}

public class HostTests
{
    [Fact]
    public void Requests_reach_the_application_through_nginx()
    {
        using var site = new SiteClient();
        site.Get("No%20Such%20Folder/NoSuchPage.aspx");
        // A web.config save by an earlier test restarts the application; nginx answers 502 meanwhile.
        for (int i = 0; i < 30 && site.Status == HttpStatusCode.BadGateway; i++)
        {
            Thread.Sleep(1000);
            site.Get("No%20Such%20Folder/NoSuchPage.aspx");
        }
        Assert.Equal(HttpStatusCode.NotFound, site.Status);
        Assert.True(site.Response.Headers.Contains("X-AspNet-Version"));
    }

    [PageFact("Index.aspx")]
    public void Sign_in_page_is_served_with_its_form()
    {
        using var site = new SiteClient();
        site.Get("Index.aspx");
        Assert.Equal(HttpStatusCode.OK, site.Status);
        Assert.Contains("<form", site.Text);
        Assert.NotNull(site.Value("__VIEWSTATE"));
    }
}
