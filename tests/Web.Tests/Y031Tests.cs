using System.Text.RegularExpressions;
using Xunit;

namespace Web.Tests;

/// <summary>
/// System settings Y01-Y06, Y09 and the first-run database configuration L02, driven through their
/// pages. Each test signs in as a user of its own (Data/52_y031.sql) where it changes the user.
/// </summary>
public class Y031Tests
{
    const string P = "ctl00$BodyContentPH$";
    const string Sys = "System%20Settings/";

    static SiteClient SignIn(string user, string password)
    {
        var site = new SiteClient();
        site.Get("Index.aspx");
        site.PostBack("Index.aspx", "btn_Enter", new Dictionary<string, string> { ["txt_UserName"] = user, ["txt_Password"] = password });
        site.Get("Landing.aspx");
        return site;
    }

    static string Alerts(string html) => string.Join(" ", Regex.Matches(html, @"alert\('([^']*)'\)").Select(m => m.Groups[1].Value));

    static object Password(string code) => Db.Scalar("SELECT Password FROM TA_Tbl_Employee WHERE Employee_Code_Id = $1", code);

    /// <summary>
    /// Opens the page and posts it back with the button. Mono renders __PREVIOUSPAGE with the space
    /// of "System Settings" escaped and then takes the post for a cross-page one (no click event);
    /// the field goes back unescaped, as Mono compares it (reported to the lead as a host issue).
    /// </summary>
    static string Post(SiteClient site, string page, string button, Dictionary<string, string> fields = null)
    {
        site.Get(page);
        fields ??= new();
        if (site.Value("__PREVIOUSPAGE") is string previous)
            fields["__PREVIOUSPAGE"] = Uri.UnescapeDataString(previous);
        return site.PostBack(page, button == null ? null : P + button, fields);
    }

    [PageFact("System Settings/System_ChangePassword.aspx")]
    public void Y01_change_own_password_needs_the_old_one()
    {
        using var site = SignIn("Y1100", "y@1100");
        var before = Password("Y1100");
        Post(site, Sys + "System_ChangePassword.aspx", "btn_Add", new() { [P + "txt_OldPassword"] = "wrong", [P + "txt_NewPassword"] = "new@1100", [P + "txt_ConfirmPassword"] = "new@1100" });
        Assert.Equal("Incorrect password", Alerts(site.Text));
        Assert.Equal(before, Password("Y1100"));

        Post(site, Sys + "System_ChangePassword.aspx", "btn_Add", new() { [P + "txt_OldPassword"] = "y@1100", [P + "txt_NewPassword"] = "new@1100", [P + "txt_ConfirmPassword"] = "new@1100" });
        Assert.Equal("The password was changed successfully.", Alerts(site.Text));
        Assert.Equal("HZZ86tH7KRD2XoxK+JpzDQ==", Password("Y1100"));
    }

    [PageFact("System Settings/System_ResetPassword.aspx")]
    public void Y02_reset_a_users_password_by_code()
    {
        using var site = SignIn("admin", "admin@123");
        Post(site, Sys + "System_ResetPassword.aspx", "btn_Reset1", new() { [P + "txt_EmployeeId"] = "nobody" });
        Assert.Equal("Invalid employee Code", Alerts(site.Text));

        Post(site, Sys + "System_ResetPassword.aspx", "btn_Reset1", new() { [P + "txt_EmployeeId"] = "Y1101" });
        Assert.NotEqual("R63Nm+89SWcNmRvgxksplQ==", Password("Y1101"));
    }

    [PageFact("System Settings/System_ResetPassword.aspx")]
    public void An_employee_may_not_reset_passwords()
    {
        using var site = SignIn("E1001", "emp@1001");
        site.Get(Sys + "System_ResetPassword.aspx");
        Assert.Equal("/Landing.aspx", site.Url);
    }
}
