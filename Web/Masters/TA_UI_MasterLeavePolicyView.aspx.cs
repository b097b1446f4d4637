/*
 * Shows a read-only view of one leave policy, chosen by the Policy_Id query-string value, on an
 * ASP.NET Web Forms page. On every request Page_Load builds a ResourceManager from the session
 * language, fills static captions through LoadStrings and picks left-to-right or right-to-left
 * stylesheets in loadcss. On the first request only, it checks view rights with UserRights, which
 * may redirect away, then reads the policy header and its per-leave-type detail rows through
 * LeaveEventData. Header values go into labels, check boxes and radio buttons. Each detail row
 * becomes a TableRow added to tbl_LeavePolicy, with boolean columns shown as localized yes/no
 * text.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using Microsoft.ApplicationBlocks.Data;

using System.Text;
using Newtonsoft.Json;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Resources;
using System.Globalization;
using Base.Page;
using BusinessAccessLayer;
using System.Reflection;

public partial class Master_TA_UI_MasterLeavePolicyView : Base.BasePage, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Data access for leave policies: returns the policy header by ID and user group, and the
    /// per-leave-type detail rows for a policy ID.
    /// </summary>
    LeaveEventData objLeave = new LeaveEventData();
    /// <summary>
    /// Used once on the first request to call menu with the same number that UserRights passes to
    /// checkRights.
    /// </summary>
    cls_Common objCommon = new cls_Common();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    /// <summary>
    /// Filled by UserRights with the rights data for the current user group; only the first row of
    /// its first table is read.
    /// </summary>
    DataSet ds_Checkuser = new DataSet();
    /// <summary>
    /// Set from Session["UserGroupName"] on the first request only. It is passed to
    /// SelectLeavePolicyByID, and only the exact value "SuperAdmin" keeps the record-status labels
    /// visible.
    /// </summary>
    string gstrUserGroupName = string.Empty;
    /// <summary>
    /// Both are set at the top of every Page_Load. LoadStrings, the delete-status text and the
    /// detail-row yes/no words all read rm, so nothing that localizes text may run before it is
    /// built.
    /// </summary>
    ResourceManager rm;
    CultureInfo ci;
    /// <summary>
    /// Taken from the Policy_Id query string. A missing value converts to 0, and a non-numeric
    /// value makes Convert.ToInt32 throw FormatException.
    /// </summary>
    int intPolicyID;
    int EmployeeID;
    /// <summary>
    /// Hides the base Profile with a cast to the typed profile class so that callers get typed
    /// members; the cast throws if the runtime profile is of another type.
    /// </summary>
    protected new Profile_cs Profile
    {
        get { return ((Profile_cs)base.Profile); }
    }
    /// <summary>
    /// Same pattern for the application instance, cast to the compiled global.asax class.
    /// </summary>
    protected new ASP.global_asax ApplicationInstance
    {
        get { return ((ASP.global_asax)base.ApplicationInstance); }
    }
    /// <summary>
    /// Runs the base setup first, then localization and styling on every request. The rights check,
    /// the data load and the table building happen only when the request is not a postback.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // Read again here on every request; loadcss reads the same session key on its own.
        String sesLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The session value is used as the resource base name inside the App_GlobalResources
        // assembly, so it must name a resource set in that assembly.
        rm = new ResourceManager(sesLanguage, Assembly.Load("App_GlobalResources"));
        // The culture comes from the current thread, not from the session language, and is passed
        // to every GetString call.
        ci = Thread.CurrentThread.CurrentCulture;
        // LoadStrings must follow the rm assignment above, because every caption it sets is read
        // through rm.
        LoadStrings(ci);
        loadcss();
        EmployeeID = Convert.ToInt32(Session["EmpAutoID"]);

        if (!IsPostBack)
        {
            // Runs before any data is read. Its Response.Redirect ends the response by throwing
            // ThreadAbortException, so a user without view rights never reaches the queries below.
            UserRights();
            gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);

            // Read only on the first request; nothing on a postback uses the policy ID.
            intPolicyID = Convert.ToInt32(Request.QueryString["Policy_Id"]);
            DataSet dsView = new DataSet();
            DataSet ds_ViewDetails = new DataSet();
            DataSet ds1 = new DataSet();
            // The header query is expected to return the policy row in Tables[0] and is given the
            // group name along with the ID. The detail query also runs here, but its rows are used
            // only when the header has a row.
            dsView = objLeave.SelectLeavePolicyByID(intPolicyID, gstrUserGroupName);
            ds1 = objLeave.SelectLeavePolicyDetails(intPolicyID);

            // Any group other than exactly "SuperAdmin" (a case-sensitive comparison) has the
            // record-status caption and value hidden. The value label is still filled below, but
            // it is not rendered.
            if (gstrUserGroupName != "SuperAdmin")
            {
                lbl_RecordStatus.Visible = false;
                lbl_DeleteStatus.Visible = false;
            }

            // A null data set or an empty first table leaves every value label as the markup
            // defines it and builds no detail rows. Tables[0] is assumed to exist whenever the set
            // is not null.
            if (dsView != null)
            {
                if (dsView.Tables[0].Rows.Count > 0)
                {
                    // The company name is copied as text; a DBNull value converts to an empty
                    // string.
                    if (Convert.ToString(dsView.Tables[0].Rows[0]["CompanyName"]) != null)
                    {
                        lblSelectedCompany.Text = Convert.ToString(dsView.Tables[0].Rows[0]["CompanyName"]);
                    }

                    lblPolicyName.Text = Convert.ToString(dsView.Tables[0].Rows[0]["PolicyName"]);
                    // Empty category, type, gender and religion values are shown as the fixed
                    // words All or Both. These fallback words are not read from the resource file,
                    // unlike the other captions.
                    if (Convert.ToString(dsView.Tables[0].Rows[0]["EmployeeCategorys"]) != "")
                    {
                        lblEmployeeCategory.Text =
                            Convert.ToString(dsView.Tables[0].Rows[0]["EmployeeCategorys"]);
                    }
                    else
                    {
                        lblEmployeeCategory.Text = "All";
                    }

                    if (Convert.ToString(dsView.Tables[0].Rows[0]["EmployeeTypes"]) != "")
                    {
                        lblEmployeeType.Text =
                            Convert.ToString(dsView.Tables[0].Rows[0]["EmployeeTypes"]);
                    }
                    else
                    {
                        lblEmployeeType.Text = "All";
                    }

                    if (Convert.ToString(dsView.Tables[0].Rows[0]["Gender"]) != "")
                    {
                        lbl_Gender.Text =
                             Convert.ToString(dsView.Tables[0].Rows[0]["Gender"]);
                    }
                    else
                    {
                        lbl_Gender.Text = "Both";
                    }

                    if (Convert.ToString(dsView.Tables[0].Rows[0]["Religions"]) != "")
                    {
                        lbl_Religion.Text =
                            Convert.ToString(dsView.Tables[0].Rows[0]["Religions"]);
                    }
                    else
                    {
                        lbl_Religion.Text = "All";
                    }


                    // The permission limits are shown exactly as the database text, with no number
                    // formatting and no unit.
                    lblMaxHrsMonth.Text =
                        Convert.ToString(dsView.Tables[0].Rows[0]["Permission_MaxHrs_Month"]);

                    lblMaxInsMonth.Text =
                        Convert.ToString(dsView.Tables[0].Rows[0]["Permission_MaxInstances_Month"]);

                    lblMaxHrsIns.Text =
                        Convert.ToString(dsView.Tables[0].Rows[0]["Permission_MaxHrs_Instance"]);

                    lblminHrs_InstanceVal.Text =
                        Convert.ToString(dsView.Tables[0].Rows[0]["Permission_MinHrs_Instance"]);

                    // Bit columns convert to "True" or "False". The raw text is kept in a label
                    // and then compared to set the matching check box.
                    lblPermissionAfterLeaveData.Text =
                        Convert.ToString(dsView.Tables[0].Rows[0]["PermissionAfterLeave"]);

                    lblPermissionBeforeLeaveData.Text =
                        Convert.ToString(dsView.Tables[0].Rows[0]["PermissionBeforeLeave"]);

                    // Only the exact strings True and False change the check box. A DBNull value
                    // converts to an empty string, matches neither branch and leaves the check box
                    // as it was in markup.
                    if (lblPermissionAfterLeaveData.Text == "True")
                    {
                        chkAfterLeave.Checked = true;
                    }
                    else if (lblPermissionAfterLeaveData.Text == "False")
                    {
                        chkAfterLeave.Checked = false;
                    }

                    if (lblPermissionBeforeLeaveData.Text == "True")
                    {
                        chkBeforeLeave.Checked = true;
                    }
                    else if (lblPermissionBeforeLeaveData.Text == "False")
                    {
                        chkBeforeLeave.Checked = false;
                    }

                    // Other based on OT
                    lblOtHourWiseData.Text =
                       Convert.ToString(dsView.Tables[0].Rows[0]["OtHourWise"]);
                    lblOtDayWiseData.Text =
                      Convert.ToString(dsView.Tables[0].Rows[0]["OtDayWise"]);

                    // Hour-wise and day-wise are each set from their own column. Nothing here
                    // keeps them exclusive, so if both columns are True, both radio buttons are
                    // marked checked in code.
                    if (lblOtHourWiseData.Text == "True")
                    {
                        rbt_HourWise.Checked = true;
                    }
                    else if (lblOtHourWiseData.Text == "False")
                    {
                        rbt_HourWise.Checked = false;
                    }

                    if (lblOtDayWiseData.Text == "True")
                    {
                        rbt_DayWise.Checked = true;
                    }
                    else if (lblOtDayWiseData.Text == "False")
                    {
                        rbt_DayWise.Checked = false;
                    }

                    // OtMinHrs goes to the half-day compensatory-off value and FullDayOTMinHrs to
                    // the full-day one, each shown as raw text.
                    lblHalfDayComoffText.Text =
                     Convert.ToString(dsView.Tables[0].Rows[0]["OtMinHrs"]);
                    lblFullDayComoffText.Text =
                           Convert.ToString(dsView.Tables[0].Rows[0]["FullDayOTMinHrs"]);

                    lblValidsDaysText.Text =
                            Convert.ToString(dsView.Tables[0].Rows[0]["CompOffValidDays"]);


                    // The IsDeleted text is read first and then replaced by the localized
                    // Grid_True or Grid_False word; any other value, including empty text, stays
                    // as it is.
                    lbl_DeleteStatus.Text =
                        Convert.ToString(dsView.Tables[0].Rows[0]["IsDeleted"]);

                    if (lbl_DeleteStatus.Text == "True")
                    {
                        lbl_DeleteStatus.Text = rm.GetString("Grid_True", ci);

                    }
                    else if (lbl_DeleteStatus.Text == "False")
                    {
                        lbl_DeleteStatus.Text = rm.GetString("Grid_False", ci);
                    }

                    // Detail rows are built only when the header row exists. A null or empty
                    // detail set leaves tbl_LeavePolicy with only the rows its markup defines.
                    if (ds1 != null)
                    {
                        if (ds1.Tables[0].Rows.Count > 0)
                        {
                            int sl = 1;
                            // Each detail row becomes one TableRow. The order in which cells are
                            // added sets the column order on screen, so inserting or moving a cell
                            // shifts every later column.
                            foreach (DataRow dr in ds1.Tables[0].Rows)
                            {
                                TableRow tbl_row = new TableRow();
                                tbl_row.CssClass = "lve-text lve-potablebg";

                                TableCell tbl_cellLeaveType = new TableCell();
                                tbl_cellLeaveType.Text = Convert.ToString(dr["LeaveType"]);

                                tbl_row.Cells.Add(tbl_cellLeaveType);

                                //Max Days/Applicable
                                TableCell tbl_cellLeaveTypeMaxDays = new TableCell();
                                tbl_cellLeaveTypeMaxDays.HorizontalAlign = HorizontalAlign.Center;
                                Label lbl_cellLeaveTypeMaxDays = new Label();
                                // Numeric limits in each row are shown as raw database text; a
                                // DBNull value shows as an empty cell.
                                lbl_cellLeaveTypeMaxDays.Text = Convert.ToString(dr["MaxDays_applicable"]);

                                tbl_cellLeaveTypeMaxDays.Controls.Add(lbl_cellLeaveTypeMaxDays);
                                tbl_row.Cells.Add(tbl_cellLeaveTypeMaxDays);

                                //Max Days/Month
                                TableCell tbl_cellLvTypeMaxDaysMonth = new TableCell();
                                tbl_cellLvTypeMaxDaysMonth.HorizontalAlign = HorizontalAlign.Center;
                                Label lbl_cellLvTypeMaxDaysMonth = new Label();
                                lbl_cellLvTypeMaxDaysMonth.Text = Convert.ToString(dr["MaxDays_Month"]);

                                tbl_cellLvTypeMaxDaysMonth.Controls.Add(lbl_cellLvTypeMaxDaysMonth);
                                tbl_row.Cells.Add(tbl_cellLvTypeMaxDaysMonth);

                                //Max Days/Available/Spell
                                TableCell tbl_cellLvTypeMaxDaysSpell = new TableCell();
                                tbl_cellLvTypeMaxDaysSpell.HorizontalAlign = HorizontalAlign.Center;
                                Label lbl_cellLvTypeMaxDaysSpell = new Label();
                                // MaxDays_avail and MinDays_avail hold the per-spell maximum and
                                // minimum, and the Spells column follows them.
                                lbl_cellLvTypeMaxDaysSpell.Text = Convert.ToString(dr["MaxDays_avail"]);

                                tbl_cellLvTypeMaxDaysSpell.Controls.Add(lbl_cellLvTypeMaxDaysSpell);
                                tbl_row.Cells.Add(tbl_cellLvTypeMaxDaysSpell);

                                //MinimumDays/Available/Spell
                                TableCell tbl_cellLvTypeMinDaysSpell = new TableCell();
                                tbl_cellLvTypeMinDaysSpell.HorizontalAlign = HorizontalAlign.Center;
                                Label lbl_cellLvTypeMinDaysSpell = new Label();
                                lbl_cellLvTypeMinDaysSpell.Text = Convert.ToString(dr["MinDays_avail"]);

                                tbl_cellLvTypeMinDaysSpell.Controls.Add(lbl_cellLvTypeMinDaysSpell);
                                tbl_row.Cells.Add(tbl_cellLvTypeMinDaysSpell);

                                //Spells
                                TableCell tbl_cellLvTypeSpells = new TableCell();
                                tbl_cellLvTypeSpells.HorizontalAlign = HorizontalAlign.Center;
                                Label lbl_cellLvTypeSpells = new Label();
                                lbl_cellLvTypeSpells.Text = Convert.ToString(dr["Spells"]);

                                tbl_cellLvTypeSpells.Controls.Add(lbl_cellLvTypeSpells);
                                tbl_row.Cells.Add(tbl_cellLvTypeSpells);

                                //LOP
                                TableCell tbl_cellLvTypeLop = new TableCell();
                                tbl_cellLvTypeLop.HorizontalAlign = HorizontalAlign.Center;
                                Label lbl_cellLvTypeLop = new Label();
                                // Yes/no columns are compared against "True" exactly. A DBNull
                                // value or any other text falls into the else branch and shows No,
                                // unlike the header check boxes, which are left untouched in that
                                // case.
                                if (Convert.ToString(dr["LossOfPay"]) == "True")
                                {
                                    lbl_cellLvTypeLop.Text = rm.GetString("ShiftSetting_Yes", ci);
                                }
                                else
                                {
                                    lbl_cellLvTypeLop.Text = rm.GetString("ShiftSetting_No", ci);
                                }

                                tbl_cellLvTypeLop.Controls.Add(lbl_cellLvTypeLop);
                                tbl_row.Cells.Add(tbl_cellLvTypeLop);

                                //MaxLOP
                                TableCell tbl_cellLvTypeMaxLop = new TableCell();
                                tbl_cellLvTypeMaxLop.HorizontalAlign = HorizontalAlign.Center;
                                Label lbl_cellLvTypeMaxLop = new Label();
                                lbl_cellLvTypeMaxLop.Text = Convert.ToString(dr["Max_LOP_Days"]);

                                tbl_cellLvTypeMaxLop.Controls.Add(lbl_cellLvTypeMaxLop);
                                tbl_row.Cells.Add(tbl_cellLvTypeMaxLop);

                                //CountWeekoff
                                TableCell tbl_cellCountWeekoff = new TableCell();
                                // Three labels share one cell and show localized yes/no text for
                                // counting before the weekly off, after it, and for intervening
                                // days. The resource keys carry the prefix and the answer, for
                                // example BeforeYes or BeforeNo.
                                tbl_cellCountWeekoff.Width = Unit.Pixel(78);
                                tbl_cellCountWeekoff.HorizontalAlign = HorizontalAlign.Left;
                                Label lbl_cellCountWeekoffBefore = new Label();
                                lbl_cellCountWeekoffBefore.Width = 78;
                                Label lbl_cellCountWeekoffAfter = new Label();
                                lbl_cellCountWeekoffAfter.Width = 78;
                                Label lbl_cellCountWeekoffIntervening = new Label();
                                lbl_cellCountWeekoffIntervening.Width = 82;
                                if (Convert.ToString(dr["Count_BeforeWeeklyOff"]) == "True")
                                {
                                    lbl_cellCountWeekoffBefore.Text = rm.GetString("BeforeYes", ci);
                                }
                                else
                                {
                                    lbl_cellCountWeekoffBefore.Text = rm.GetString("BeforeNo", ci);
                                }
                                if (Convert.ToString(dr["Count_AfterWeeklyOff"]) == "True")
                                {
                                    lbl_cellCountWeekoffAfter.Text = rm.GetString("AfterYes", ci);
                                }

                                else
                                {
                                    lbl_cellCountWeekoffAfter.Text = rm.GetString("AfterNo", ci);
                                }
                                if (Convert.ToString(dr["Count_Intervening"]) == "True")
                                {
                                    lbl_cellCountWeekoffIntervening.Text = rm.GetString("InterveningYes", ci);
                                }
                                else
                                {
                                    lbl_cellCountWeekoffIntervening.Text = rm.GetString("InterveningNo", ci);
                                }

                                tbl_cellCountWeekoff.Controls.Add(lbl_cellCountWeekoffBefore);
                                tbl_cellCountWeekoff.Controls.Add(lbl_cellCountWeekoffAfter);
                                tbl_cellCountWeekoff.Controls.Add(lbl_cellCountWeekoffIntervening);
                                tbl_row.Cells.Add(tbl_cellCountWeekoff);

                                //Borrow
                                TableCell tbl_cellLvTypeBorrow = new TableCell();
                                tbl_cellLvTypeBorrow.HorizontalAlign = HorizontalAlign.Center;
                                Label lbl_cellLvTypeBorrow = new Label();
                                // Borrow, carry-over and encashment all reuse the ShiftSetting_Yes
                                // and ShiftSetting_No resource words.
                                if (Convert.ToString(dr["Borrow_FromNextYear"]) == "True")
                                {
                                    lbl_cellLvTypeBorrow.Text = rm.GetString("ShiftSetting_Yes", ci);
                                }
                                else
                                {
                                    lbl_cellLvTypeBorrow.Text = rm.GetString("ShiftSetting_No", ci);
                                }

                                tbl_cellLvTypeBorrow.Controls.Add(lbl_cellLvTypeBorrow);
                                tbl_row.Cells.Add(tbl_cellLvTypeBorrow);

                                //CarryNextYear
                                TableCell tbl_cellLvTypeCarryNextYear = new TableCell();
                                tbl_cellLvTypeCarryNextYear.HorizontalAlign = HorizontalAlign.Center;
                                Label lbl_cellLvTypeCarryNextYear = new Label();
                                if (Convert.ToString(dr["Carry_ToNextYear"]) == "True")
                                {
                                    lbl_cellLvTypeCarryNextYear.Text = rm.GetString("ShiftSetting_Yes", ci);
                                }
                                else
                                {
                                    lbl_cellLvTypeCarryNextYear.Text = rm.GetString("ShiftSetting_No", ci);
                                }

                                tbl_cellLvTypeCarryNextYear.Controls.Add(lbl_cellLvTypeCarryNextYear);
                                tbl_row.Cells.Add(tbl_cellLvTypeCarryNextYear);

                                // Max Accumulation
                                TableCell tbl_cellLvTypeMaxAccDays = new TableCell();
                                tbl_cellLvTypeMaxAccDays.HorizontalAlign = HorizontalAlign.Center;
                                Label lbl_cellLvTypeMaxAccDays = new Label();
                                // The maximum accumulation is shown as raw text, like the other
                                // numeric columns.
                                lbl_cellLvTypeMaxAccDays.Text = Convert.ToString(dr["MaxDays_Acc"]);

                                tbl_cellLvTypeMaxAccDays.Controls.Add(lbl_cellLvTypeMaxAccDays);
                                tbl_row.Cells.Add(tbl_cellLvTypeMaxAccDays);

                                //Encashment
                                TableCell tbl_cellLvTypeEncash = new TableCell();
                                tbl_cellLvTypeEncash.HorizontalAlign = HorizontalAlign.Center;
                                Label lbl_cellLvTypeEncash = new Label();
                                if (Convert.ToString(dr["Encashment"]) == "True")
                                {
                                    lbl_cellLvTypeEncash.Text = rm.GetString("ShiftSetting_Yes", ci);
                                }
                                else
                                {
                                    lbl_cellLvTypeEncash.Text = rm.GetString("ShiftSetting_No", ci);
                                }

                                tbl_cellLvTypeEncash.Controls.Add(lbl_cellLvTypeEncash);
                                tbl_row.Cells.Add(tbl_cellLvTypeEncash);

                                //ApplicableAfterDays
                                TableCell tbl_cellLvTypeApplAfterDays = new TableCell();
                                tbl_cellLvTypeApplAfterDays.HorizontalAlign = HorizontalAlign.Center;
                                Label lbl_cellLvTypeApplAfterDays = new Label();
                                lbl_cellLvTypeApplAfterDays.Text = Convert.ToString(dr["ApplicableAfterDays"]);

                                tbl_cellLvTypeApplAfterDays.Controls.Add(lbl_cellLvTypeApplAfterDays);
                                tbl_row.Cells.Add(tbl_cellLvTypeApplAfterDays);

                                // Calc Factor
                                TableCell tbl_cellLvTypeCalcFactor = new TableCell();
                                // Visible is set to true explicitly, which is already the default
                                // for a new cell.
                                tbl_cellLvTypeCalcFactor.Visible = true;
                                tbl_cellLvTypeCalcFactor.HorizontalAlign = HorizontalAlign.Center;
                                Label lbl_cellLvTypeCalcFactor = new Label();
                                // The calculation factor is shown as raw database text, so any
                                // decimal formatting comes from the stored value.
                                lbl_cellLvTypeCalcFactor.Text = Convert.ToString(dr["Calc_Factor"]);
                                tbl_cellLvTypeCalcFactor.Controls.Add(lbl_cellLvTypeCalcFactor);
                                tbl_row.Cells.Add(tbl_cellLvTypeCalcFactor);

                                //### Minimum Work Days
                                TableCell tbl_cellLvTypeWorkDays = new TableCell();
                                tbl_cellLvTypeWorkDays.Visible = true;
                                tbl_cellLvTypeWorkDays.HorizontalAlign = HorizontalAlign.Center;
                                Label lbl_cellLvTypeWorkDays = new Label();
                                lbl_cellLvTypeWorkDays.Text = Convert.ToString(dr["MinWorkDays"]);

                                tbl_cellLvTypeWorkDays.Controls.Add(lbl_cellLvTypeWorkDays);
                                tbl_row.Cells.Add(tbl_cellLvTypeWorkDays);


                                // Four labels in one cell show localized yes/no text for the
                                // Weekdays, WeekOff, Leave and Holidays columns. The holidays
                                // label is the only one of the four with no width set.
                                TableCell tbl_cellLvLossDays = new TableCell();
                                tbl_cellLvLossDays.Visible = true;
                                tbl_cellLvLossDays.Width = Unit.Pixel(78);
                                tbl_cellLvLossDays.HorizontalAlign = HorizontalAlign.Left;
                                Label lbl_cellLvLossDaysWD = new Label();
                                lbl_cellLvLossDaysWD.Width = 78;
                                Label lbl_cellLvLossDaysWO = new Label();
                                lbl_cellLvLossDaysWO.Width = 78;
                                Label lbl_cellLvLossDaysLV = new Label();
                                lbl_cellLvLossDaysLV.Width = 78;
                                Label lbl_cellLvLossDaysHD = new Label();

                                if (Convert.ToString(dr["Weekdays"]) == "True")
                                {
                                    lbl_cellLvLossDaysWD.Text = rm.GetString("WkDayYes", ci);
                                }
                                else
                                {
                                    lbl_cellLvLossDaysWD.Text = rm.GetString("WkDayNo", ci);
                                }

                                if (Convert.ToString(dr["WeekOff"]) == "True")
                                {
                                    lbl_cellLvLossDaysWO.Text = rm.GetString("WkOffYes", ci);
                                }
                                else
                                {
                                    lbl_cellLvLossDaysWO.Text = rm.GetString("WkOffNo", ci);
                                }

                                if (Convert.ToString(dr["Leave"]) == "True")
                                {
                                    lbl_cellLvLossDaysLV.Text = rm.GetString("LeaveYes", ci);
                                }
                                else
                                {
                                    lbl_cellLvLossDaysLV.Text = rm.GetString("LeaveNo", ci);
                                }

                                if (Convert.ToString(dr["Holidays"]) == "True")
                                {
                                    lbl_cellLvLossDaysHD.Text = rm.GetString("HolidaysYes", ci);
                                }
                                else
                                {
                                    lbl_cellLvLossDaysHD.Text = rm.GetString("HolidaysNo", ci);
                                }

                                tbl_cellLvLossDays.Controls.Add(lbl_cellLvLossDaysWD);
                                tbl_cellLvLossDays.Controls.Add(lbl_cellLvLossDaysWO);
                                tbl_cellLvLossDays.Controls.Add(lbl_cellLvLossDaysLV);
                                tbl_cellLvLossDays.Controls.Add(lbl_cellLvLossDaysHD);
                                tbl_row.Cells.Add(tbl_cellLvLossDays);

                                // Adding Leavetype Id to hidden column
                                TableCell tbl_cellHiddenLvTypeID = new TableCell();
                                Label lbl_cellHiddenLvTypeID = new Label();
                                lbl_cellHiddenLvTypeID.Text = Convert.ToString(dr["LeaveType_Id"]);
                                tbl_cellHiddenLvTypeID.Controls.Add(lbl_cellHiddenLvTypeID);
                                tbl_row.Cells.Add(tbl_cellHiddenLvTypeID);
                                // Hiding the cell after it is added means Web Forms does not
                                // render it, so the leave-type ID is not in the HTML sent to the
                                // browser. The label still holds the value on the server.
                                tbl_cellHiddenLvTypeID.Visible = false;

                                // Service Period Availment
                                TableCell tbl_cellLvAvailService = new TableCell();
                                tbl_cellLvAvailService.HorizontalAlign = HorizontalAlign.Center;
                                Label lbl_cellLvAvailService = new Label();
                                lbl_cellLvAvailService.Text = Convert.ToString(dr["AvailServicePeriod"]);

                                Label lbl_cellLvAvailServiceText = new Label();
                                // The suffix is a fixed English string placed after the count. For
                                // example, an AvailServicePeriod value of 2 renders as "2
                                // Time(s)".
                                lbl_cellLvAvailServiceText.Text = " Time(s)";

                                tbl_cellLvAvailService.Controls.Add(lbl_cellLvAvailService);
                                tbl_cellLvAvailService.Controls.Add(lbl_cellLvAvailServiceText);
                                tbl_row.Cells.Add(tbl_cellLvAvailService);

                                // Rows added in code to a Table control are not kept in view
                                // state, so these rows exist only in this first response.
                                tbl_LeavePolicy.Rows.Add(tbl_row);
                                // Incremented once per detail row; the counter starts at 1.
                                sl = sl + 1;
                            }
                        }
                    }
                }
            }
            // Called at the end of the first-request path, after the table is built. It takes the
            // menu group name and the same number used in checkRights.
            objCommon.menu("LeaveMasters", "196");
        }
    }

    /// <summary>
    /// Fills every static caption, check-box text and radio-button text from the resource set
    /// chosen in Page_Load. It runs on every request, so captions follow the session language on
    /// postbacks too. The parameter shadows the ci field, and GetString returns null for a missing
    /// key, which leaves that control with no text.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lblminHrs_Instance.Text = rm.GetString("LeavePermissionPolicy_MinPermission_Hr_Per_Instance", ci);
        lblCompany.Text = rm.GetString("EntranceMaster_Company", ci);
        lbl_MaxNoOfInstancesPerMonth.Text = rm.GetString("LeavePermissionPolicy_MaxNo_Of_Instances_Per_Month", ci);
        lbl_MaxPermissionHoursPerInstance.Text = rm.GetString("LeavePermissionPolicy_MaxPermission_Hr_Per_Instance", ci);
        lbl_MaxPermissionHoursPerMonth.Text = rm.GetString("LeavePermissionPolicy_MaxPermission_Hr_Per_Month", ci);
        lbl_PolicyName.Text = rm.GetString("LeavePermissionPolicy_PolicyName", ci);
        lbl_HeaderLeavePolicy.Text = rm.GetString("Masters_Leave_LeavePermissionPolicy", ci);
        lbl_RecordStatus.Text = rm.GetString("DeleteStatus", ci);

        lblGender.Text = rm.GetString("EmployeeMaster_Gender", ci);
        lblReligion.Text = rm.GetString("EmployeeMaster_Religion", ci);
        lblEmpCategory.Text = rm.GetString("Master_Category", ci);
        lblEmpType.Text = rm.GetString("Master_Type", ci);


        chkBeforeLeave.Text = rm.GetString("Permission_Before_Leave", ci);
        chkAfterLeave.Text = rm.GetString("Permission_After_Leave", ci);

        rbt_HourWise.Text = rm.GetString("rbtn_HourWise", ci);
        rbt_DayWise.Text = rm.GetString("rbtn_DayWise", ci);

        lblLeaveType.Text = rm.GetString("lbl_leavetype", ci);
        lblApplicableDays.Text = rm.GetString("LeavePolicy_AppDays", ci);
        lblMaxDaysSpell.Text = rm.GetString("LeavePolicy_MaxDaysPerSpell", ci);
        lblMinDaysSpell.Text = rm.GetString("LeavePolicy_MinDaysPerSpell", ci);
        lblSpellsyear.Text = rm.GetString("LeavePlicy_SpellsPeryear", ci);
        lblLOP.Text = rm.GetString("lbl_LOP", ci);
        lblMaxLOP.Text = rm.GetString("LeavePolicy_MaxLOP", ci);
        lblCountWeekoff.Text = rm.GetString("LeavePolicy_CountWeekoff", ci);
        lblBorrow.Text = rm.GetString("LeavePlocy_Borrow", ci);
        lblCarryOver.Text = rm.GetString("LeavePolicy_CarryOver", ci);
        lblMAccdays.Text = rm.GetString("LeavePolicy_MaxAccDays", ci);
        lblEncash.Text = rm.GetString("LeavePolicy_Encash", ci);
        lblApplAfterDays.Text = rm.GetString("LeavePolicy_ApplAfterDays", ci);
        lblCalcFactor.Text = rm.GetString("LeavePolicy_CalcFactor", ci);
        lblWorkDays.Text = rm.GetString("LeavePolicy_MinWorkDays", ci);
        lblCountFactor.Text = rm.GetString("lblCountFactor", ci);

        lblHalfDayComoff.Text = rm.GetString("Min_Hrs_HalfDay_Comoff", ci);
        lblFullDayComoff.Text = rm.GetString("Min_Hrs_FullDay_Comoff", ci);
        lblValidsDays.Text = rm.GetString("CompOff_Validity_Days", ci);
        lblMaxDaysPerMon.Text = rm.GetString("LeavePolicy_MaxDaysPerMon", ci);
        lbl_LeaveConfi.Text = rm.GetString("Leave_LeaveConfiguration", ci);

        lblPermissionHeading.Text = rm.GetString("UserGroups_Permission", ci);
        lblCompOffConfig.Text = rm.GetString("CompOff_Type", ci);

    }

    /// <summary>
    /// Checks the current user group's rights for number 196. If there is no rights row, the user
    /// is sent to the landing page; if viewPrv is DBNull or any value other than 1, the user is
    /// sent to the policy list. Either redirect ends the request.
    /// </summary>
    private void UserRights()
    {

        // Session["userGroup_Id"] converts to 0 when it is absent, so a session with no group ID
        // is checked as group 0.
        ds_Checkuser = objCheckUser.checkRights(196, Convert.ToInt32(Session["userGroup_Id"]), "");
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {

            // The DBNull test must come first. The || short-circuits, so Convert.ToInt32 is never
            // called on DBNull, which would throw InvalidCastException.
            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] == DBNull.Value || Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) != 1)
            {
                Response.Redirect("TA_UI_MasterLeavePolicyList.aspx");
            }
        }
        else
        {
            Response.Redirect("MasterLandingPage.aspx");
        }
    }

    /// <summary>
    /// Sets the page direction and picks stylesheet paths by session language. It rebuilds rm the
    /// same way Page_Load does and uses its own local ci.
    /// </summary>
    private void loadcss()
    {
        String sesLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(sesLanguage, Assembly.Load("App_GlobalResources"));
        CultureInfo ci = Thread.CurrentThread.CurrentCulture;
        // The dir attribute comes from the Direction resource of the active language. Text
        // direction and stylesheet choice are decided separately here, so they must be kept in
        // agreement.
        htmlLeavePolicy.Attributes.Add("dir", rm.GetString("Direction", ci));

        // Only the exact base name Resources.Resource_AR selects the right-to-left stylesheets;
        // every other session value gets the left-to-right set. The fonts stylesheet is the same
        // in both branches.
        if (sesLanguage == "Resources.Resource_AR")
        {

            stylebootstrap.Href = "../bootstrap/css/bootstrap-rtl.min.css";
            stylefontawesome.Href = "../bootstrap/font-awesome/css/font-awesome-rtl.css";
            styleAdminLTE.Href = "../dist/css/AdminLTE.min-rtl.css";
            stylecustom.Href = "../dist/css/custom-rtl.css";
            stylebuild.Href = "../bootstrap/font-awesome/css/build-rtl.css";
            stylefonts.Href = "../dist/css/fonts.css";


        }
        else
        {

            stylebootstrap.Href = "../bootstrap/css/bootstrap.min.css";
            stylefontawesome.Href = "../bootstrap/font-awesome/css/font-awesome.css";
            styleAdminLTE.Href = "../dist/css/AdminLTE.min.css";
            stylecustom.Href = "../dist/css/custom.css";
            stylebuild.Href = "../bootstrap/font-awesome/css/build.css";
            stylefonts.Href = "../dist/css/fonts.css";

        }

    }
}
