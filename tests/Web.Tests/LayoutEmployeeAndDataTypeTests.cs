/*
 * Signs in as the super admin, fetches the employee and terminal data type pages, and asserts on
 * the HTML they return. The layout checks take Html.Beside's answer for a label id and a box or
 * value id as the pass condition, and the view checks also require the stored value to appear.
 * Employee and data type ids are looked up in the database by code or format, so the tests depend
 * on those seeded rows being present.
 */
using Xunit;

namespace Web.Tests;

/// <summary>
/// The employee pages (M01) and the terminal data type pages (M18): labels beside their boxes and
/// values, and the stored days of an employee's policy row. M01PRO, whose
/// "M01 Policy A" row is stored pro rata (Casual 4 of 12), comes from Data/92_prorata_leave_policy.sql; admin is SuperAdmin.
/// </summary>
public class LayoutEmployeeAndDataTypeTests
{
    /// <summary>
    /// Each test gets its own signed-in client from SystemSettingsTests.SignIn and disposes it
    /// through its using declaration.
    /// </summary>
    static SiteClient SignIn() => SystemSettingsTests.SignIn("admin", "admin@123");

    [PageFact("Masters/LeavePolicy_RemoteView.aspx")]
    public void M01_View_shows_the_days_stored_for_the_employee_not_the_policy_year()
    {
        using var site = SignIn();
        // The employee id is read by employee code, so the test does not depend on which id the
        // seed script assigned.
        int pro = Convert.ToInt32(Db.Scalar("SELECT Employee_Id FROM TA_Tbl_Employee WHERE Employee_Code_Id = 'M01PRO'"));
        // Only EmpID is passed, and the reply is the fragment the view page's script would insert.
        string days = site.Ajax("Masters/LeavePolicy_RemoteView.aspx?EmpID=" + pro);   // as the view page's script asks
        // The markup runs up to the closing cell tag, so a value such as 40 would not pass for 4.
        // The policy year gives Casual 12, but the row stores 4, and the page must show the 4.
        Assert.Contains("<b>M01 Casual</b><br><br>4</td>", days);
        Assert.Contains("<b>M01 Sick</b><br><br>6</td>", days);
    }

    [PageFact("Masters/TA_UI_Master_EmployeeView.aspx")]
    public void M01_Employee_list_filters_and_view_values_stand_beside_their_labels()
    {
        // This is the client-id prefix of controls inside the content placeholder. The view pages'
        // label ids are checked without it.
        const string B = "ctl00_BodyContentPH_";
        using var site = SignIn();
        string list = site.Get("Masters/TA_UI_Master_Employee.aspx");
        Assert.True(Html.Beside(list, B + "lbl_EmployeeId", B + "txtEmployeeId"));
        Assert.True(Html.Beside(list, B + "lblEmpSwipeCard", B + "txtSwipeCard"));
        Assert.True(Html.Beside(list, B + "lbl_LeaveSanctioninguthority", B + "ddl_LeaveSancAuthority"));
        // Db.Scalar's result is concatenated straight into the query string as the Emp_Id.
        string view = site.Get("Masters/TA_UI_Master_EmployeeView.aspx?Emp_Id=" + Db.Scalar("SELECT Employee_Id FROM TA_Tbl_Employee WHERE Employee_Code_Id = 'M01PRO'"));
        // The Contains check requires the employee code itself to be rendered, not only a label
        // pair to exist.
        Assert.True(Html.Beside(view, "lbl_EmployeeID", "lbl_EmpCodeID") && view.Contains(">M01PRO<"));
        Assert.True(Html.Beside(view, "lbl_EmailID1", "lbl_EmailID"));
        Assert.True(Html.Beside(view, "lbl_CardNo", "lbl_SwipecardNo"));
        Assert.False(Html.Beside(view, "lbl_EmployeeID", "lbl_EmailID"));                    // a row each
    }

    [PageFact("Masters/TA_UI_Master_TerminalDatatypeAdd.aspx")]
    public void M18_Data_type_boxes_and_values_stand_beside_their_labels()
    {
        const string B = "ctl00_BodyContentPH_";
        using var site = SignIn();
        string add = site.Get("Masters/TA_UI_Master_TerminalDatatypeAdd.aspx");
        Assert.True(Html.Beside(add, B + "lbl_Rawformat", B + "txtRawDataFormat"));
        Assert.True(Html.Beside(add, B + "lbl_FileSourcePath1", B + "txtDelimiterSourePath"));
        Assert.True(Html.Beside(add, B + "lbl_ReaderNo2", B + "txtFL_ReaderNoTo"));
        Assert.True(Html.Beside(add, B + "lbl_TableName", B + "txtTableName"));
        Assert.False(Html.Beside(add, B + "lbl_Rawformat", B + "ddlFileType"));          // a row each
        string view = site.Get("Masters/TA_UI_Master_TerminalDatatypeView.aspx?TerminalDatatype_ID="
            + Db.Scalar("SELECT TerminalDatatype_ID FROM TA_Tbl_TerminalDatatype WHERE Raw_Data_Format = 'Access 1'"));
        Assert.True(Html.Beside(view, "lbl_Rawformat", "lbl_RawDataFormat") && view.Contains(">Access 1<"));
        Assert.True(Html.Beside(view, "lbl_FileType1", "lbl_FileType"));
        // A label and another field's value must not share a row, so Beside answering true for
        // every pair would fail here.
        Assert.False(Html.Beside(view, "lbl_Rawformat", "lbl_FileType"));
    }
}
