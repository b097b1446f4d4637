/*
 * Reads one row of dashboard figures for the date in txtFrom and the selected shift, and copies
 * each column into a tile label or an approval button caption. It then refreshes the sections that
 * load their own data.
 */
using System;
using System.Data;

// LoadDashBoardDetails is called by Page_Load, the search and the timer but is not among the
// first commit's files: it fills the tiles and the approval counts of the filter's day and shift
// (TA_SP_GetDashboardDetails), the recent punches, the news and the sanction buttons' rights.
public partial class DashBoard
{
    private void LoadDashBoardDetails()
    {
        // The session employee code is passed only when CheckIndividualUser returns 1 or more for
        // the user's group; otherwise an empty string is sent.
        string empid = objCheckUser.CheckIndividualUser(Convert.ToString(Session["UserGroupName"])) >= 1 ? Convert.ToString(Session["EmployeeCodeId"]) : "";
        // The label keeps the text as typed, while the query gets the date converted with the
        // session's MDateFormat.
        string date = objCommon.DateConvertion(Convert.ToString(Session["MDateFormat"]), txtFrom.Text);
        lbldisplayShiftDate.Text = txtFrom.Text;
        // Only the first row of the first table is read, so an empty result throws here; a
        // non-numeric shift value throws in Convert.ToInt32.
        DataRow r = objDash.GetDashboardDetails(date, Convert.ToInt32(ddlShift.SelectedValue), empid).Tables[0].Rows[0];
        // Convert.ToString turns a DBNull column into an empty string, so a null count shows as a
        // blank tile.
        lblCountPresent.Text = Convert.ToString(r["Present"]);
        lblCountAbsent.Text = Convert.ToString(r["Absent"]);
        lblCountLeaveTaken.Text = Convert.ToString(r["Leave"]);
        lblCountOnduty.Text = Convert.ToString(r["OnDuty"]);
        lblAttendanceSummary.Text = Convert.ToString(r["AttendanceSummary"]);
        lblCountPunctuality.Text = Convert.ToString(r["Punctuality"]);
        lblCountLateEntry.Text = Convert.ToString(r["LateEntry"]);
        lblCountEarlyExit.Text = Convert.ToString(r["EarlyExit"]);
        lblShiftNotAllocated.Text = Convert.ToString(r["ShiftNotAllocated"]);
        lblCountOverTime.Text = Convert.ToString(r["OverTime"]);
        lblCountDiscrepancy.Text = Convert.ToString(r["Discrepancy"]);
        lblCountNoProcessRecord.Text = Convert.ToString(r["NonProcessed"]);
        // These buttons' captions are the counts themselves.
        btnLeavePending.Text = Convert.ToString(r["LeavePending"]);
        btnLeaveForwarded.Text = Convert.ToString(r["LeaveForwarded"]);
        btnLeaveApproved.Text = Convert.ToString(r["LeaveApproved"]);
        btnOndutyPending.Text = Convert.ToString(r["OnDutyPending"]);
        btnOndutyForwarded.Text = Convert.ToString(r["OnDutyForwarded"]);
        btnOndutyApproved.Text = Convert.ToString(r["OnDutyApproved"]);
        btnPermissionPending.Text = Convert.ToString(r["PermissionPending"]);
        btnPermissionForwarded.Text = Convert.ToString(r["PermissionForwarded"]);
        btnPermissionApproved.Text = Convert.ToString(r["PermissionApproved"]);
        LoadRecentEntryPunches();
        LoadNews();
        GetSanctionPageRight("1", "1", "1");
    }
}
