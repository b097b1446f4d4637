/*
 * Signs in as the super admin and checks, page by page, that each label id stands beside the id of
 * its box or value according to Beside. Extra regex checks cover layouts that Beside alone cannot
 * express: a grid's header row directly above its first input row, a policy view's table starting
 * with its header cell, and the calendar's on-duty reason box sitting inside its placeholder.
 * AllBeside lets a test list many label-box pairs at once and names the failing pair in the
 * message.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Web.Tests;

/// <summary>
/// The masters' forms, my profile and my calendar: each label stands beside the box or
/// value it names (one table row), a grid's column labels over its rows, a form's boxes in the
/// section the code shows.
/// </summary>
public class LayoutMastersTests
{
    /// <summary>
    /// This is the client-id prefix. AllBeside adds it, while the view pages' unprefixed ids go to
    /// Beside directly.
    /// </summary>
    const string P = "ctl00_BodyContentPH_";

    static SiteClient SignIn() => SystemSettingsTests.SignIn("admin", "admin@123");

    /// <summary>Each label stands beside its box: label, box, label, box, ...</summary>
    static void AllBeside(string html, params string[] pairs)
    {
        // Pairs are read two at a time. An odd count makes pairs[i + 1] run past the end and throw
        // IndexOutOfRangeException.
        for (int i = 0; i < pairs.Length; i += 2)
            Assert.True(Beside(html, P + pairs[i], P + pairs[i + 1]), pairs[i] + " beside " + pairs[i + 1]);
    }

    [PageFact("Masters/TA_UI_Master_PenaltyConfiguration.aspx")]
    public void M34_Penalty_labels_stand_over_their_columns()
    {
        using var site = SignIn();
        var html = site.Get("Masters/TA_UI_Master_PenaltyConfiguration.aspx");
        // In the penalty grid, label-to-label pairs such as lblStartTime and lblFourthlate show
        // the column headings share one row.
        AllBeside(html, "lblCompany", "ddlCompany", "lblStartTime", "lblFourthlate", "lblStartEarlyExit", "lblFourthEarly");
        // The span of lblFourthlate may hold only text before it closes, then its cell and row
        // close, and the very next row must open with the txtfirstLateStart input. This places the
        // first late box directly under the header row.
        Assert.Matches("lblFourthlate\"[^<]*</span></td></tr>\\s*<tr><td><input[^>]*id=\"" + P + "txtfirstLateStart\"", html);
        Assert.Matches("lblFourthEarly\"[^<]*</span></td></tr>\\s*<tr><td><input[^>]*id=\"" + P + "TxtearlyStart\"", html);
    }

    [PageFact("Masters/TA_UI_MasterLeavePolicyView.aspx")]
    public void M14_Policy_view_shows_each_value_beside_its_label()
    {
        using var site = SignIn();
        var id = Db.Scalar("SELECT LeavePolicy_Id FROM TA_Tbl_LeavePolicy WHERE PolicyName = 'LV Group Policy'");
        var html = site.Get("Masters/TA_UI_MasterLeavePolicyView.aspx?Policy_Id=" + id);
        // The view page's ids carry no prefix, so Beside is called without P.
        foreach (var (label, value) in new[] { ("lbl_PolicyName", "lblPolicyName"), ("lblCompany", "lblSelectedCompany"), ("lbl_MaxNoOfInstancesPerMonth", "lblMaxInsMonth"), ("lblValidsDays", "lblValidsDaysText") })
            Assert.True(Beside(html, label, value), label);
        Assert.Matches("id=\"tbl_LeavePolicy\">\\s*<tr>\\s*<th><span id=\"lblLeaveType\">", html);   // the column labels head the leave types' rows
        Assert.Contains("<td>LV Casual</td>", html);
    }

    [PageFact("Masters/TA_UI_Master_MyProfileView.aspx")]
    public void L05_My_profile_boxes_stand_beside_their_labels()
    {
        using var site = SignIn();
        // The profile is opened for Emp_Id 1, so that employee must exist.
        AllBeside(site.Get("Masters/TA_UI_Master_MyProfileView.aspx?Emp_Id=1"), "lbl_SwipecardNo", "txt_SwipeCardNo", "lbl_MobileNumber", "txt_MobileNo",
            "lbl_Maritalstatus", "rbtn_Married", "lbl_Country", "ddl_Country", "lbl_District", "txt_District");
    }

    [PageFact("Masters/TA_UI_MasterLeaveTypeAdd.aspx")]
    public void M13_Leave_type_boxes_stand_beside_their_labels()
    {
        using var site = SignIn();
        AllBeside(site.Get("Masters/TA_UI_MasterLeaveTypeAdd.aspx"), "lbl_LeaveType", "txt_LeaveType", "lbl_Des", "txt_LeaveDesc",
            "lblCountFactor", "rbtnCountFactor", "lblEmpType", "ddlEmpType", "lblReligion", "ddlReligion");
    }

    [PageFact("Masters/TA_UI_Master_AttandanceCodeAdd.aspx")]
    public void M15_Attendance_code_boxes_stand_beside_their_labels()
    {
        using var site = SignIn();
        // The modify page opened with Id=0 must lay out the same three pairs as the add page.
        foreach (var page in new[] { "Masters/TA_UI_Master_AttandanceCodeAdd.aspx", "Masters/TA_UI_Master_AttandanceCodeModify.aspx?Id=0" })
            AllBeside(site.Get(page), "lblCompany", "ddlCompany", "lbl_AttandanceCode", "txt_AttandanceCode", "lbl_Attandance", "ddlAttandance");
    }

    [PageFact("Masters/TA_UI_Master_EntranceModify.aspx")]
    public void M20_Entrance_boxes_stand_beside_their_labels()
    {
        using var site = SignIn();
        // min picks any existing entrance, so at least one entrance row must exist.
        var id = Db.Scalar("SELECT min(Entrance_Id) FROM TA_Tbl_Entrance");
        AllBeside(site.Get("Masters/TA_UI_Master_EntranceModify.aspx?Entrance_Id=" + id), "lbl_EntranceName", "txt_EntranceName",
            "lbl_EntranceDescription", "txt_EntranceDescription", "lbl_NoOfINTerminals", "ddl_NoOfINTerminals", "lbl_NoOfOUTTerminals", "ddl_NoOfOUTTerminals");
    }

    [PageFact("MyCalendar.aspx")]
    public void D03_Calendar_forms_stand_beside_their_labels_in_their_sections()
    {
        using var site = SignIn();
        var html = site.Get("MyCalendar.aspx");
        // The pairs come from several forms on the one calendar page.
        AllBeside(html, "lblLeaveRestrictedHoliday", "ddl_Type", "lblReason", "txtReason", "lbl_FromTime", "txt_StartTime",
            "lbl_InTime", "txt_ShiftIn", "lbl_OutTimes", "txt_ShiftOut", "lbl_Reasons", "txt_Reason");
        // The on-duty form's reason stands inside PH_OnDuty, which the day click shows.
        int from = html.IndexOf("id=\"" + P + "PH_OnDuty\""), to = html.IndexOf("id=\"" + P + "txt_Reason\"");
        // This requires that the placeholder is found and comes before the reason box. A missing
        // reason box makes to -1, and the range then fails.
        Assert.InRange(from, 0, to);
        var inside = html[from..to];
        // The placeholder's own opening tag lies before from, so more closing than opening divs in
        // between would mean the placeholder had closed before txt_Reason. For example, one nested
        // div opened and closed gives 1 >= 1 and passes.
        Assert.True(Regex.Matches(inside, "<div").Count >= Regex.Matches(inside, "</div>").Count);
    }
}
