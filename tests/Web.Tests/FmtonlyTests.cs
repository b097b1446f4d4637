using Xunit;

namespace Web.Tests;

/// <summary>
/// The shift-pattern modify page saves through SqlDataAdapter + SqlCommandBuilder: the SQL Server stand-in answers
/// the schema query (SET FMTONLY / NO_BROWSETABLE) with the base table and key, so the built UPDATE reaches the row.
/// Shifts M21M/M21N of company 101 come from Data/46_groups_policies_rosters.sql.
/// </summary>
public class FmtonlyTests
{
    const string Body = "ctl00$BodyContentPH$";

    [PageFact("Masters/TA_UI_Master_ShiftPatternModify.aspx")]
    public void M10_A_modified_shift_pattern_is_saved_through_the_command_builder()
    {
        string Shift(string code) => Db.Scalar("SELECT Shift_Id FROM TA_Tbl_Shift WHERE Shift_ShortName = $1", code).ToString();
        string morning = Shift("M21M"), night = Shift("M21N");
        foreach (var name in new[] { "FMT Alpha", "FMT Beta" })
            Db.Execute("INSERT INTO TA_Tbl_ShiftPattern (Pattern_Name, Shift_days, Day1_Shift, Day2_Shift, Level_Id) VALUES ($1, 2, $2::int, -1, 101)", name, morning);
        int Id(string name) => Convert.ToInt32(Db.Scalar("SELECT ShiftPattern_Id FROM TA_Tbl_ShiftPattern WHERE Pattern_Name = $1", name));
        int alpha = Id("FMT Alpha"), beta = Id("FMT Beta");

        using var site = new SiteClient();
        site.Get("Index.aspx");
        site.PostBack("Index.aspx", "btn_Enter", new Dictionary<string, string> { ["txt_UserName"] = "admin", ["txt_Password"] = "admin@123" });
        foreach (var (id, day2) in new[] { (alpha, night), (beta, "0") })
        {
            var page = $"Masters/TA_UI_Master_ShiftPatternModify.aspx?PatternId={id}&companyId=101";
            site.Get(page);
            site.Ajax($"Masters/ShiftPatternServer.aspx?ddlno=2&newvalue={day2}");
            site.PostBack(page, null, new Dictionary<string, string> { ["__EVENTTARGET"] = Body + "btn_Modify", ["__EVENTARGUMENT"] = "", [Body + "ddl_NoDays"] = "2" });
            Assert.Contains(id == alpha ? "alert('Shift Pattern saved successfully')" : "alert('Select all the values for all the dates')", site.Text);
        }
        // Alpha is saved with its new second day; Beta, with a day left without a shift, is refused and keeps its row.
        Assert.Equal(Convert.ToInt32(night), Db.Scalar("SELECT Day2_Shift FROM TA_Tbl_ShiftPattern WHERE ShiftPattern_Id = $1", alpha));
        Assert.Equal(Convert.ToInt32(morning), Db.Scalar("SELECT Day1_Shift FROM TA_Tbl_ShiftPattern WHERE ShiftPattern_Id = $1", alpha));
        Assert.Equal(-1, Db.Scalar("SELECT Day2_Shift FROM TA_Tbl_ShiftPattern WHERE ShiftPattern_Id = $1", beta));
    }
}
