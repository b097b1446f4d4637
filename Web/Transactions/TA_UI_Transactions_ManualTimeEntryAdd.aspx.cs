/*
 * Validates a missed punch typed on the add page and hands it to
 * ManualEntryEventData.AddManualTimeEntry, then returns to the manual time entry list. Save checks
 * the employee ID first. It then checks that at least one of the in or out sides was started, that
 * every started side has a time and a date and time that parse, and that a reason is given. The
 * first failure shows a message and stops. Dates go through DateConvertion with the session's
 * MDateFormat both when they are parsed and when they are saved.
 */
using System;
using System.Data.SqlClient;

/// <summary>
/// Entry of a missed punch (the manual time entry list's Add): an employee's in and/or out date,
/// time and punch type with a reason, saved as a pending manual entry for sanction.
/// </summary>
public partial class Transactions_TA_UI_Transactions_ManualTimeEntryAdd : Base.BasePage
{
    ManualEntryEventData objManualTimeEntry = new ManualEntryEventData();
    cls_Common objClassCommon = new cls_Common();

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        if (!IsPostBack)
        {
            // Rights are checked on the first request only, with the page id 26 that the modify
            // page also uses for its rights query.
            CheckPages(26);
        }
    }

    protected void btn_Save_Click(object sender, EventArgs e)
    {
        if (txt_EmployeeId.Text.Trim() == string.Empty)
        {
            Message("Enter the employee ID");
            return;
        }
        // A side counts as entered when either its date or its time has text, so a half-filled
        // side still goes through the parse check below.
        bool hasIn = txt_InDate.Text.Trim() != string.Empty || txt_InTime.Text.Trim() != string.Empty;
        bool hasOut = txt_OutDate.Text.Trim() != string.Empty || txt_OutTime.Text.Trim() != string.Empty;
        if (!hasIn && !hasOut)
        {
            Message("Enter either the in date and time or the out date and time");
            return;
        }
        DateTime value;
        // Each entered side needs a non-empty time and a converted date plus time that parses; the
        // parsed value is discarded. Example: an in date with an empty in time fails here.
        if ((hasIn && (!DateTime.TryParse(objClassCommon.DateConvertion(Convert.ToString(Session["MDateFormat"]), txt_InDate.Text.Trim()) + " " + txt_InTime.Text.Trim(), out value) || txt_InTime.Text.Trim() == string.Empty))
            || (hasOut && (!DateTime.TryParse(objClassCommon.DateConvertion(Convert.ToString(Session["MDateFormat"]), txt_OutDate.Text.Trim()) + " " + txt_OutTime.Text.Trim(), out value) || txt_OutTime.Text.Trim() == string.Empty)))
        {
            Message("Please enter valid date and time");
            return;
        }
        if (txt_Reason.Text.Trim() == string.Empty)
        {
            Message("Enter the reason");
            return;
        }
        string strDateFormat = Convert.ToString(Session["MDateFormat"]);
        try
        {
            // A side that was not entered is sent as an empty date and time, but both punch type
            // selections are always sent; EmpAutoID is passed as the acting user.
            objManualTimeEntry.AddManualTimeEntry(txt_EmployeeId.Text.Trim(),
                hasIn ? objClassCommon.DateConvertion(strDateFormat, txt_InDate.Text.Trim()) : "", hasIn ? txt_InTime.Text.Trim() : "", ddlInPunchType.SelectedValue,
                hasOut ? objClassCommon.DateConvertion(strDateFormat, txt_OutDate.Text.Trim()) : "", hasOut ? txt_OutTime.Text.Trim() : "", ddlOutPunchType.SelectedValue,
                txt_Reason.Text.Trim(), Convert.ToInt32(Session["EmpAutoID"]));
        }
        catch (SqlException ex)
        {
            // Only database errors are caught and shown; any other exception propagates.
            Message(ex.Message);
            return;
        }
        MessageWithReplace("Manual time entry saved", "TA_UI_Transactions_ManualTimeEntry.aspx");
    }

    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Transactions_ManualTimeEntry.aspx");
    }
}
