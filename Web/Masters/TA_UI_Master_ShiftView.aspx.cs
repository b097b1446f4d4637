/*
 * Shows one shift's stored settings read-only and offers modify, back, soft delete, permanent
 * delete and restore actions on it. Page_Load runs on every request. It builds the resource
 * manager from the session language, checks the group's rights for page 19 and reads ShiftId from
 * the query string. It then decides which buttons and package-specific blocks are visible or
 * enabled. Only on the first request does GetShiftDetails fill the labels from the first row
 * returned by SelectShiftById, because label text with view state enabled survives postbacks. The
 * click handlers use the ShiftId, auEmpId, rm and ci fields that Page_Load sets earlier in the
 * same request, and each delete or restore runs its check again before calling ShiftEvenData.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Resources;
using System.Reflection;
using System.Globalization;
using System.Threading;
using System.Data.SqlClient;

/// <summary>
/// This page used for displaying Shift Information
/// </summary>
public partial class Masters_TA_UI_Master_ShiftView : Base.BasePage
{

    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    cls_Common objCommon = new cls_Common();
    DataSet ds_Checkuser = new DataSet();
    /// <summary>
    /// Shared by Page_Load, GetShiftDetails and the three delete/restore handlers for the usage
    /// checks, the read and the writes.
    /// </summary>
    ShiftEvenData obj_Shift = new ShiftEvenData();
    /// <summary>
    /// Both are set in Page_Load before LoadStrings, loadcss or any click handler uses them; click
    /// events fire after Page_Load in the page lifecycle, so the handlers find them assigned.
    /// </summary>
    ResourceManager rm; 
    CultureInfo ci; 
    /// <summary>
    /// Recomputed from the query string on every request, including postbacks, so the click
    /// handlers act on the id the page was opened with.
    /// </summary>
    int ShiftId;
    String gstrUserGroupName = string.Empty;
    /// <summary>
    /// auEmpId is the session's EmpAutoID and is passed with each delete or restore call;
    /// payrollConfig holds the license check result, which is only read inside Page_Load.
    /// </summary>
    int auEmpId, payrollConfig;
    /// <summary>
    /// This is Page_Load Event
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected override void Page_Load(object sender, EventArgs e)
    {
        // The base page's load runs first, before anything here reads the session.
        base.Page_Load(sender, e);

        // The session holds the resource base name, for example "Resources.Resource_AR", which
        // loadcss also tests for; strings are looked up in it using the thread's current culture.
        String strAppPath = System.Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new System.Resources.ResourceManager(strAppPath, Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;

        LoadStrings(ci);

        // EmpAutoID must be present in the session, since ToString is called on the entry
        // directly.
        auEmpId = Convert.ToInt32(Session["EmpAutoID"].ToString());
        // UserRights may call Response.Redirect, which ends the response, so in that case nothing
        // below runs.
        UserRights();
        loadcss();

        // get Shift Id from previous page using Querystring
        ShiftId = Convert.ToInt16(Request.QueryString["ShiftId"]);
        gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);
        // This runs after UserRights, so it overrides that method's choice for these two buttons.
        // SuperAdmin sees Restore and Permanent Delete whatever deletePrv says; every other group
        // does not, and also loses the deleted-status row.
        if (gstrUserGroupName == "SuperAdmin") {
            btn_Restore.Visible = true;
            btn_PermanentDelete.Visible = true;
        }
        else {
            btn_Restore.Visible = false;
            btn_PermanentDelete.Visible = false;
            lblDeleted.Visible = false;
            lblDeletedData.Visible = false;
        }

        // Checked on every request. A positive count from CheckShift_Delete, say 3, disables all
        // three delete/restore buttons while keeping their visibility; a count of 0 leaves them as
        // set above.
        int ShiftCount = obj_Shift.CheckShift_Delete(ShiftId);
        if (ShiftCount > 0)
        {
            btn_Delete.Enabled = false;
            btn_PermanentDelete.Enabled = false;
            btn_Restore.Enabled = false;
        }
        // Label text and OnClientClick are stored in view state, so filling them once on the first
        // request is enough and postbacks keep the values.
        if (!Page.IsPostBack)
        {
            // get the Shift Details for certain Shift Id
            GetShiftDetails();
            // to set the Focus to the Modify Button
            btn_Modify.Focus();
            // to remove the extra border for the Modify Button
            btn_Modify.Style.Add("outline", "none");
            // To Present Delete Confirmation 
            btn_Delete.OnClientClick = "return confirm('" + rm.GetString("Alert_ConfirmDelete", ci) + "')";
            // Same confirm pattern as Delete: if the user cancels the browser dialog, false is
            // returned, the postback is cancelled and the server handler never runs.
            btn_Restore.OnClientClick = "return confirm('" + rm.GetString("Alert_Areyousuretorestore", ci) + "')";
            btn_PermanentDelete.OnClientClick = "return confirm('" + rm.GetString("Alert_AreyouwantDeleteRecordPermanently", ci) + "')";

            // 19 is the same number that UserRights passes to checkRights.
            objCommon.menu("ShiftMaster", "19");
        }
        // A result of exactly 1 hides both shift-type labels through CSS; any other value leaves
        // them as the markup sets them.
        payrollConfig = objCommon.CheckPageExistsInLicense(185);
        if (payrollConfig == 1)
        {
            lblshiftType.Style.Add("display", "none");
            lblshiftType1.Style.Add("display", "none");
        }


        // All three blocks are hidden first, and the switch below reveals only the blocks of the
        // matching case; an empty or unmatched packageID leaves all three hidden.
        divNordanixShifts.Style.Add("display", "none");
        divspOT1.Style.Add("display", "none");
        divspOT2.Style.Add("display", "none");

        if (Convert.ToString(Session["packageID"]) != "")
        {
            switch (Convert.ToString(Session["packageID"])) {
            case "155":
                divNordanixShifts.Style.Add("display", "");
                break;
            case "156":
                divspOT1.Style.Add("display", "");
                divspOT2.Style.Add("display", "");
                break;
            }
        }
        // Taken together with the switch: packageID "156" shows divspOT1 and divspOT2 and, being
        // below 159, hides the max-hours block. "160" shows neither OT block and keeps max-hours,
        // and an empty value skips this check and keeps max-hours.
        if (Convert.ToString(Session["packageID"]) != "" && Convert.ToInt32(Session["packageID"]) < 159)
        {
            DIVMaxShiftworkHours.Style.Add("display", "none");
        }
    }
    // get the Shift Details for certain Shift Id
    /// <summary>
    /// This method used to get ShiftDetails
    /// </summary>
    private void GetShiftDetails()
    {

        // Only table 0, row 0 is read; when it has no rows every label keeps its markup text.
        DataSet dsShift = new DataSet();
        // call the Shift Business Class
        dsShift = obj_Shift.SelectShiftById(ShiftId);

        // read values from dataset to corresponding controls
        if (dsShift.Tables[0].Rows.Count > 0)
        {

            // Category and max-hours are written only when the value is non-empty, so an empty or
            // DBNull column leaves the label's markup text in place.
            if (Convert.ToString(dsShift.Tables[0].Rows[0]["CategoryName"]) != null && Convert.ToString(dsShift.Tables[0].Rows[0]["CategoryName"]) != "")
            {
                lblempCategoryvalue.Text = Convert.ToString(dsShift.Tables[0].Rows[0]["CategoryName"]);
            }
            if (Convert.ToString(dsShift.Tables[0].Rows[0]["MaxShiftWorkHours"]) != null && Convert.ToString(dsShift.Tables[0].Rows[0]["MaxShiftWorkHours"]) != "" && lblMaxShiftWorkHours != null)
            {
                lblMaxShiftWorkHours.Text = Convert.ToString(dsShift.Tables[0].Rows[0]["MaxShiftWorkHours"]);
            }
            lbl_OrgLevel.Text = dsShift.Tables[0].Rows[0]["Name"].ToString();
            lbl_ShiftName.Text = Convert.ToString(dsShift.Tables[0].Rows[0]["Shift_Name"]);
            if (dsShift.Tables[0].Rows[0]["Shift_ShortName"] != null)
            {
                lblShiftShortName.Text = dsShift.Tables[0].Rows[0]["Shift_ShortName"].ToString();
            }
            else
            {
                lblShiftShortName.Text = "";
            }
            lbl_ShiftDescr.Text = Convert.ToString(dsShift.Tables[0].Rows[0]["Shift_Description"]);
            // Only the exact string "False" gives "No"; "True", an empty DBNull value or anything
            // else gives "Yes".
            if (dsShift.Tables[0].Rows[0]["DefaultShift"].ToString() == "False")
            {
                lblYesNo.Text = "No";
            }
            else
            {
                lblYesNo.Text = "Yes";
            }

            // For a straight shift, the break and half-session sections are not rendered, and the
            // straight-shift block is shown with minimum and break hours. Otherwise none of these
            // four controls is touched here.
            if (dsShift.Tables[0].Rows[0]["isStraightShift"].ToString() == "True")
            {
                lblStraightShiftValue.Text = rm.GetString("ShiftSetting_Yes", ci);
                div_Break.Visible = false;
                divFirstSessionAndSecond.Visible = false;
                straightShiftParameters.Style.Add("display", "");
                lblMinimumHrs.Text = Convert.ToString(dsShift.Tables[0].Rows[0]["straightPresentTime"]);
                lblBreak.Text = Convert.ToString(dsShift.Tables[0].Rows[0]["BreakHours"]);
            }

            // These DateTime locals only serve as targets for the parses below, and each is
            // assigned before it is read.
            DateTime dt = new DateTime();
            DateTime dt1 = new DateTime();
            DateTime dt2 = new DateTime();
            DateTime dt3 = new DateTime();
            DateTime dt4 = new DateTime();
            DateTime dt5 = new DateTime();
            DateTime dt6 = new DateTime();
            DateTime dt7 = new DateTime();
            DateTime dt8 = new DateTime();
            DateTime dt9 = new DateTime();
            DateTime dt10 = new DateTime();
            DateTime dt12 = new DateTime();


            // A pair is shown only when both ends are non-empty. Values are parsed with the
            // current culture and reformatted with the session's MTimeFormat pattern, which must
            // be present; for example "14:00" and "22:30" with pattern "HH:mm" give "14:00 TO
            // 22:30".
            if (dsShift.Tables[0].Rows[0]["Shift_StartTime"].ToString() != "" && dsShift.Tables[0].Rows[0]["Shift_EndTime"].ToString() != "") {
                dt1 = Convert.ToDateTime(dsShift.Tables[0].Rows[0]["Shift_EndTime"].ToString());
                dt = Convert.ToDateTime(dsShift.Tables[0].Rows[0]["Shift_StartTime"].ToString());
                lbl_ShiftTiming.Text = dt.ToString(Session["MTimeFormat"].ToString()) + " TO " + dt1.ToString(Session["MTimeFormat"].ToString());
            }
            if (dsShift.Tables[0].Rows[0]["Shift_FirstHalf_StartTime"].ToString() != "" && dsShift.Tables[0].Rows[0]["Shift_FirstHalf_EndTime"].ToString() != "")
            {
                dt4 = Convert.ToDateTime(dsShift.Tables[0].Rows[0]["Shift_FirstHalf_StartTime"].ToString());
                dt5 = Convert.ToDateTime(dsShift.Tables[0].Rows[0]["Shift_FirstHalf_EndTime"].ToString());
                lblFirstHalfTimings.Text = dt4.ToString(Session["MTimeFormat"].ToString()) + " TO " + dt5.ToString(Session["MTimeFormat"].ToString());
            }
            if (dsShift.Tables[0].Rows[0]["Shift_SecondHalf_StartTime"].ToString() != "" && dsShift.Tables[0].Rows[0]["Shift_SecondHalf_EndTime"].ToString() != "")
            {
                dt8 = Convert.ToDateTime(dsShift.Tables[0].Rows[0]["Shift_SecondHalf_StartTime"].ToString());
                dt9 = Convert.ToDateTime(dsShift.Tables[0].Rows[0]["Shift_SecondHalf_EndTime"].ToString());
                lblSecondHalfTimings.Text = dt8.ToString(Session["MTimeFormat"].ToString()) + " TO " + dt9.ToString(Session["MTimeFormat"].ToString());
            }
            // Grace values are copied as stored, without parsing; DBNull becomes an empty string
            // through Convert.ToString.
            lbl_GraceShiftin.Text = Convert.ToString(dsShift.Tables[0].Rows[0]["Shift_GraceInTime"]);
            lbl_GraceShiftout.Text = Convert.ToString(dsShift.Tables[0].Rows[0]["Shift_GraceOutTime"]);

            // Each of the six break boundaries is checked on its own, so a start time can appear
            // with no end time beside it.
            if (dsShift.Tables[0].Rows[0]["Shift_BreakStartTime1"].ToString() != "")
            {
                dt2 = Convert.ToDateTime(dsShift.Tables[0].Rows[0]["Shift_BreakStartTime1"].ToString());

                lbl_brkin1.Text = dt2.ToString(Session["MTimeFormat"].ToString());

            }
            if (dsShift.Tables[0].Rows[0]["Shift_BreakEndTime1"].ToString() != "")
            {
                dt3 = Convert.ToDateTime(dsShift.Tables[0].Rows[0]["Shift_BreakEndTime1"].ToString());

                lbl_brkout1.Text = dt3.ToString(Session["MTimeFormat"].ToString());
            }
            if (dsShift.Tables[0].Rows[0]["Shift_BreakStartTime2"].ToString() != "")
            {
                dt6 = Convert.ToDateTime(dsShift.Tables[0].Rows[0]["Shift_BreakStartTime2"].ToString());

                lbl_brkin2.Text = dt6.ToString(Session["MTimeFormat"].ToString());
            }
            if (dsShift.Tables[0].Rows[0]["Shift_BreakEndTime2"].ToString() != "")
            {
                dt7 = Convert.ToDateTime(dsShift.Tables[0].Rows[0]["Shift_BreakEndTime2"].ToString());

                lbl_brkout2.Text = dt7.ToString(Session["MTimeFormat"].ToString());
            }
            if (dsShift.Tables[0].Rows[0]["Shift_BreakStartTime3"].ToString() != "")
            {
                dt10 = Convert.ToDateTime(dsShift.Tables[0].Rows[0]["Shift_BreakStartTime3"].ToString());

                lbl_brkin3.Text = dt10.ToString(Session["MTimeFormat"].ToString());
            }
            if (dsShift.Tables[0].Rows[0]["Shift_BreakEndTime3"].ToString() != "")
            {
                dt12 = Convert.ToDateTime(dsShift.Tables[0].Rows[0]["Shift_BreakEndTime3"].ToString());

                lbl_brkout3.Text = dt12.ToString(Session["MTimeFormat"].ToString());
            }
            // Half-day working hours are shown as stored, and only when non-empty.
            if (dsShift.Tables[0].Rows[0]["Shift_FirstHalfWorkingHours"].ToString() != "")
            {
                lblFirstHalfWorkHrsData.Text = dsShift.Tables[0].Rows[0]["Shift_FirstHalfWorkingHours"].ToString();
            }
            if (dsShift.Tables[0].Rows[0]["Shift_SecondHalfWorkingHours"].ToString() != "")
            {
                lblSecondHalfWorkHrsData.Text = dsShift.Tables[0].Rows[0]["Shift_SecondHalfWorkingHours"].ToString();
            }

            // The visibility decision comes before localization and accepts either the raw or the
            // localized value: "True" hides Delete and "False" hides Restore. Only a raw "True" or
            // "False" is then replaced by the Grid_True or Grid_False text; any other value is
            // shown as stored.
            if (dsShift.Tables[0].Rows[0]["Isdeleted"].ToString() != "")
            {
                lblDeletedData.Text = dsShift.Tables[0].Rows[0]["Isdeleted"].ToString();
                if (lblDeletedData.Text == "True" || lblDeletedData.Text == rm.GetString("Grid_True", ci))
                {
                    btn_Delete.Visible = false;
                }
                else if (lblDeletedData.Text == "False" || lblDeletedData.Text == rm.GetString("Grid_False", ci))
                {
                    btn_Restore.Visible = false;
                }

                if (lblDeletedData.Text == "True")
                {
                    lblDeletedData.Text = rm.GetString("Grid_True", ci);
                }
                else if (lblDeletedData.Text == "False")
                {
                    lblDeletedData.Text = rm.GetString("Grid_False", ci);
                }
            }

            // A DBNull ShiftType leaves the label as marked up; true shows "Free Scan" and false
            // shows "Function Key".
            if (dsShift.Tables[0].Rows[0]["ShiftType"] != DBNull.Value)
            {
                if (Convert.ToBoolean(dsShift.Tables[0].Rows[0]["ShiftType"]))
                {
                    lblServiceTypeData.Text = "Free Scan";
                }
                else
                {
                    lblServiceTypeData.Text = "Function Key";
                }
            }
            // Same three-way rule for 24HrsShift: DBNull leaves the label, true gives "Yes" and
            // false gives "No".
            if (dsShift.Tables[0].Rows[0]["24HrsShift"] != DBNull.Value)
            {
                if (Convert.ToBoolean(dsShift.Tables[0].Rows[0]["24HrsShift"]))
                {
                    lbl24HrsShift_Data.Text = "Yes";
                }
                else
                {
                    lbl24HrsShift_Data.Text = "No";
                }
            }

            // Overtime and total-hours values are copied as text, with DBNull becoming an empty
            // string.
            lbl_MinOt.Text = Convert.ToString(dsShift.Tables[0].Rows[0]["Shift_MinTimeOT"]);
            lbl_MaxOt.Text = Convert.ToString(dsShift.Tables[0].Rows[0]["Shift_MaxTimeOT"]);
            lbl_OtWorkingday.Text = Convert.ToString(dsShift.Tables[0].Rows[0]["Shift_WorkingDay_OverTime"]);

            lbl_TotalWorkinghrs.Text = Convert.ToString(dsShift.Tables[0].Rows[0]["Shift_TotalWorkingHours"]);

            // A special overtime start of "" or "00:00" counts as unset and leaves the label
            // untouched, while "18:30" is shown as is. The second start follows the same rule.
            if (Convert.ToString(dsShift.Tables[0].Rows[0]["specialOvertime_start1"]) != "" && Convert.ToString(dsShift.Tables[0].Rows[0]["specialOvertime_start1"]) != "00:00")
            {
                lblspecialOvertime1value.Text = Convert.ToString(dsShift.Tables[0].Rows[0]["specialOvertime_start1"]);
            }
            if (Convert.ToString(dsShift.Tables[0].Rows[0]["specialOvertime_start2"]) != "" && Convert.ToString(dsShift.Tables[0].Rows[0]["specialOvertime_start2"]) != "00:00")
            {
                lblspecialOvertimeStart2value.Text = Convert.ToString(dsShift.Tables[0].Rows[0]["specialOvertime_start2"]);
            }
        }
    }
    //  To Modify the Shift Information
    /// <summary>
    /// This is btn_Modify_Click Event
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btn_Modify_Click(object sender, EventArgs e)
    {
        // The target page receives the id under the SID key rather than ShiftId; the value is the
        // one Page_Load read in this request.
        Response.Redirect("TA_UI_Master_ShiftModify.aspx?SID=" + ShiftId);
    }
    /// <summary>
    /// This is btn_Cancel_Click Event
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        // Returns to the shift list without writing anything.
        Response.Redirect("TA_UI_Master_ShiftDetails.aspx");
    }
    protected void ImageButton1_Click(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// BU to update temporary delete field as true
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btn_Delete_Click(object sender, EventArgs e)
    {
     
        // The usage check runs again at click time, so a shift that became used after rendering is
        // refused with a message and the page stays. Otherwise the soft delete is written in
        // "TemporaryDelete" mode with the acting employee, and the user is sent to the list.
        int ShiftCount = obj_Shift.CheckShift_Delete(ShiftId);
        if (ShiftCount > 0)
        {
            Message(rm.GetString("Master_Shift_Cannot_delete", ci));
        }
        else
        {
          obj_Shift.DeleteShiftAll(ShiftId.ToString(), "TemporaryDelete", auEmpId);
          MessageWithRedirect(rm.GetString("Alert_Shiftdeletedsuccessfully", ci), "TA_UI_Master_ShiftDetails.aspx"); 
                   
        }
    }

    /// <summary>
    /// Page_Load calls this on every request, so captions follow the session language on postbacks
    /// too. The ci parameter carries the same thread culture as the field.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lbl_OrganizationLevel.Text = rm.GetString("EntranceMaster_Company", ci);
        lbl_BreakTimings1.Text = rm.GetString("ShiftTiming_BreakTimings", ci);
        lbl_EndTime1.Text = rm.GetString("OnDuty_OutTime", ci);
        lbl_EndTime2.Text = rm.GetString("OnDuty_OutTime", ci);
        lbl_EndTime3.Text = rm.GetString("OnDuty_OutTime", ci);
        lbl_ShiftTiming1.Text = rm.GetString("ShiftTiming_ShiftTimings", ci);
        lbl_FirstHalfTimings.Text=rm.GetString("ShiftTiming_FirstHalfTimings", ci);
        lbl_SecondHalfTimings.Text = rm.GetString("ShiftTiming_SecondHalfTimings", ci);
        lbl_GraceShiftIn1.Text = rm.GetString("ShiftTiming_GraceShiftIn", ci);
        lbl_GraceShiftOut1.Text = rm.GetString("ShiftTiming_GraceShiftOut", ci);
        lbl_MaximumExtraTimeforOT.Text = rm.GetString("ShiftTiming_MaximumExtraTimeForOT", ci);
        lbl_MinimumExtraTimeforOT.Text = rm.GetString("ShiftTiming_MinimumExtraTimeForOT", ci);
        lbl_OvertimeOnWorkingDays.Text = rm.GetString("ShiftTiming_OverTimeOnWorkingDays", ci);
        lbl_ShiftDescription.Text = rm.GetString("ShiftTiming_ShiftDescription", ci);
        lbl_ShiftName1.Text = rm.GetString("ShiftTiming_ShiftName", ci);
        lbl_ShiftShortName1.Text = rm.GetString("ShiftTiming_ShiftShortName", ci);
        lbl_StartTime1.Text = rm.GetString("OnDuty_InTime", ci);
        // lbl_StartTime2 uses the Lunch_StartTime key, while the other two start captions use
        // OnDuty_InTime.
        lbl_StartTime2.Text = rm.GetString("Lunch_StartTime", ci);
        lbl_StartTime3.Text = rm.GetString("OnDuty_InTime", ci);
        lbl_TotalWorkingHours.Text = rm.GetString("ShiftTiming_TotalWorkingHours", ci);
        lbl_HeaderShiftTiming.Text = rm.GetString("Masters_Shift_ShiftTiming", ci);
        btn_Modify.Text = rm.GetString("btn_Modify", ci);
        btn_Delete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        lblDeleted.Text = rm.GetString("DeleteStatus", ci);
        btn_PermanentDelete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_PermanentDelete", ci);
        btn_Restore.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Restore", ci);
        lblFirstHalfWorkHrs.Text = rm.GetString("Masters_Shift_FirstHalfWorkHours", ci);
        lblSecondHalfWorkHrs.Text = rm.GetString("Masters_Shift_SecondHalfWorkHours", ci);
        lblDefaultShift.Text = rm.GetString("Masters_Shift_DefaultShift", ci);
        lblSeriveType.Text = rm.GetString("ShiftType", ci);
        lbl_General.Text = rm.GetString("Shift_General", ci);
        lbl24HrsShift.Text = rm.GetString("Shift_24Hrs", ci);
        lbl_ShiftTimings.Text = rm.GetString("ShiftTiming_ShiftTimings", ci);
        lbl_OverTime.Text = rm.GetString("Menu_Reports_OverTime", ci);

        lblBreakHours.Text = rm.GetString("Field_BreakHours", ci);
        lblAttendancePresentMinHrs.Text = rm.GetString("Field_MinimumHrs", ci);
        lblStraightShift.Text = rm.GetString("Field_StraightShift", ci);
        lblEmpCategory.Text = rm.GetString("lblEmpCategory", ci);
        lbl_MaxShiftWorkHours.Text = rm.GetString("ShiftAdd_MaxShiftWorkHours", ci);
    }
    /// <summary>
    /// This is the user right.
    /// </summary>
    private void UserRights()
    {
        // Rights are read for page 19 and the session's user group. If no row comes back, the user
        // is sent to MasterLandingPage.aspx.
        ds_Checkuser = objCheckUser.checkRights(19, Convert.ToInt32(Session["userGroup_Id"]), "");
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            //User right for View 
            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] == DBNull.Value || Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) != 1)
            {
                // A missing viewPrv, or any value other than 1, sends the user back to the list;
                // the redirect ends the response, so the rest of Page_Load does not run.
                Response.Redirect("TA_UI_Master_ShiftDetails.aspx");
            }

            //User right for Modify
            if (ds_Checkuser.Tables[0].Rows[0]["modifyPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["modifyPrv"]) == 1)
                btn_Modify.Visible = true;
            else
                btn_Modify.Visible = false;

            //User right for Delete
            if (ds_Checkuser.Tables[0].Rows[0]["deletePrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["deletePrv"]) == 1)
            {
                // A deletePrv of 1 shows all three delete/restore buttons. Page_Load then narrows
                // Restore and Permanent Delete by user group, and GetShiftDetails may hide Delete
                // or Restore again by deleted status.
                btn_Delete.Visible = true;
                btn_PermanentDelete.Visible = true;
                btn_Restore.Visible = true;

            }
            else
            {
                btn_Delete.Visible = false;
                btn_PermanentDelete.Visible = false;
                btn_Restore.Visible = false;

            }

        }
        else
            Response.Redirect("MasterLandingPage.aspx");
    }
    /// <summary>
    /// This is the Css
    /// </summary>
    private void loadcss()
    {
        // Reads the session language again and replaces the rm field with a new manager for the
        // same base name; its Direction string becomes the html element's dir attribute.
        String strAppPath = System.Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new System.Resources.ResourceManager(strAppPath, Assembly.Load("App_GlobalResources"));
        CultureInfo ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        htmlShift.Attributes.Add("dir", rm.GetString("Direction", ci));
        // Only the exact base name "Resources.Resource_AR" selects the right-to-left stylesheets.
        // Any other language, including an empty one, gets the left-to-right set, and fonts.css is
        // the same in both branches.
        if (strAppPath == "Resources.Resource_AR")
        {
            stylebootstrap.Href = "../bootstrap/css/bootstrap-rtl.min.css";
            stylefontawesome.Href = "../bootstrap/font-awesome/css/font-awesome-rtl.css";
            styleAdminLTE.Href = "../dist/css/AdminLTE.min-rtl.css";
            stylecustom.Href = "../dist/css/custom-rtl.css";
            stylefonts.Href = "../dist/css/fonts.css";
        }
        else
        {
            stylebootstrap.Href = "../bootstrap/css/bootstrap.min.css";
            stylefontawesome.Href = "../bootstrap/font-awesome/css/font-awesome.css";
            styleAdminLTE.Href = "../dist/css/AdminLTE.min.css";
            stylecustom.Href = "../dist/css/custom.css";
            stylefonts.Href = "../dist/css/fonts.css";
        }
    }
    /// <summary>
    /// Mirrors btn_Delete_Click with the same usage check, but calls PermanentDeleteShiftAll in
    /// "PermanentDelete" mode.
    /// </summary>
    protected void btn_PermanentDelete_Click(object sender, EventArgs e)
    {
       
        
        int ShiftCount = obj_Shift.CheckShift_Delete(ShiftId);
        if (ShiftCount > 0)
        {
            Message(rm.GetString("Master_Shift_Cannot_delete", ci));
        }
        else
        {
            obj_Shift.PermanentDeleteShiftAll(ShiftId.ToString(), "PermanentDelete", auEmpId);
            MessageWithRedirect(rm.GetString("Alert_Shiftdeletedsuccessfully", ci), "TA_UI_Master_ShiftDetails.aspx");  
        }
    }
    protected void btn_Restore_Click(object sender, EventArgs e)
    {
        // Restore has its own check, CheckShift_Restore. A positive count shows
        // Message_Cannot_Restore and leaves the shift unchanged; otherwise RestoreShiftAll runs in
        // "Restore" mode and the user returns to the list.
        int ShiftCount = obj_Shift.CheckShift_Restore(ShiftId);
        if (ShiftCount > 0)
        {
            Message(rm.GetString("Message_Cannot_Restore", ci));
        }
        else
        {
            obj_Shift.RestoreShiftAll(ShiftId.ToString(), "Restore", auEmpId);
            MessageWithRedirect(rm.GetString("Alert_Shiftrestoredsuccessfully", ci), "TA_UI_Master_ShiftDetails.aspx");  
        }
    }
}
