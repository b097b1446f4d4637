/*
 * Validates a new shift definition entered on the page and saves it. On every request Page_Load
 * sets localized labels and client alert texts, redirects users without add rights, and shows or
 * hides panels by licence and package. btn_Add_Click runs its checks in a fixed order, calling
 * ValidateShiftHalfTimes and FindTotalBreakTime, and inserts through objShift only when all of
 * them pass; each failure queues one localized alert and stops. The break checks share parsed
 * times through private fields that each call overwrites. Overnight shifts are recognised from the
 * AM/PM suffix of "hh:mm tt" text, and times after midnight move a day forward before comparing.
 */
#pragma warning disable 219,1591
using System;

public class Masters_TA_UI_Master_ShiftAdd : Base.BasePage, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Page_Load builds this from the session language on every request. LoadStrings and every
    /// alert read it, so no other method here can run before Page_Load has set it.
    /// </summary>
    private System.Resources.ResourceManager rm;
    /// <summary>
    /// The culture passed to most GetString calls. It is the request thread's CurrentCulture; calls
    /// that omit it fall back to CurrentUICulture instead.
    /// </summary>
    private System.Globalization.CultureInfo ci;
    EmployeeEventData objEmployee = new EmployeeEventData();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    cls_Common objCommon = new cls_Common();
    System.Data.DataSet ds_Checkuser = new System.Data.DataSet();
    ShiftEvenData objShift = new ShiftEvenData();
    private string gstrUserGroupName = string.Empty;
    /// <summary>
    /// Holds the result of the last name or short-name lookup. 0 means no shift in the chosen
    /// company already uses the value; any other number blocks the save.
    /// </summary>
    private int count;
    /// <summary>
    /// Read from the session in Page_Load. A missing session value converts to 0. It is passed to
    /// InsertShift as text.
    /// </summary>
    private int Emp_ID;
    /// <summary>
    /// Overtime on working days as a float. An empty box gives 0, and "1.5" gives 1.5 under a
    /// culture whose decimal separator is a point.
    /// </summary>
    private float WorkindayOver;
    /// <summary>
    /// Scratch times shared by the branches of FindTotalBreakTime. Each branch parses the ones it
    /// needs from the text boxes, so they start on today's date, and then moves some of them a day
    /// forward. Fields a branch does not assign keep whatever value they already hold and are not
    /// read in that branch.
    /// </summary>
    private System.DateTime dt_ShitBin1;
    private System.DateTime dt_ShiftBout1;
    private System.DateTime dt_ShiftBin2;
    private System.DateTime dt_ShiftBout2;
    private System.DateTime dt_ShiftBin3;
    private System.DateTime dt_ShiftBout3;
    private System.DateTime ShiftIn;
    private System.DateTime ShiftOut;
    /// <summary>
    /// Result of FindTotalBreakTime for the current save. 1 lets the name checks and the insert
    /// run. Any other value stops the handler, because the method has already queued its alert.
    /// </summary>
    private int CheckBrk;
    /// <summary>
    /// "hh:mm tt" texts of the shift and break times. The first six characters are "hh:mm ", so
    /// Substring(6) gives the designator; for example, "10:30 PM" gives "PM". The designator comes
    /// from the current culture, so the "AM"/"PM" tests assume a culture whose designators are
    /// those strings. btn_Add_Click later reuses the break fields for the values it stores.
    /// </summary>
    private string strshiftIn;
    private string strShiftout;
    private string strbrkIn1;
    private string strbrkOut1;
    private string strbrkIn2;
    private string strbrkOut2;
    private string strbrkIn3;
    private string strbrkOut3;
    /// <summary>
    /// Overtime limits as they are stored. An empty box becomes "00:00".
    /// </summary>
    private string maxot;
    private string minot;
    /// <summary>
    /// Result of the licence check for page 185. A value of 1 hides the shift type choice.
    /// </summary>
    private int payrollConfig;

    protected System.Web.UI.WebControls.Label lbl_ShiftTiming;
    protected System.Web.UI.WebControls.SiteMapPath site;

    // Displaying Labels

    protected System.Web.UI.WebControls.Label lbl_IndicatesMandatoryFields;
    protected System.Web.UI.WebControls.HiddenField Hidden1;
    /// <summary>
    /// Carries the user's answer to the default-shift confirm dialog across postbacks. It is empty
    /// before any prompt, then "true" to replace the existing default or "cancel" to save this
    /// shift as non-default. Because the field posts back, the answer also holds for later saves
    /// from the same page.
    /// </summary>
    protected System.Web.UI.WebControls.HiddenField DefaultShiftCount;

    // General Panel -Starts

    protected System.Web.UI.WebControls.Label lbl_General;

    // Company
    protected System.Web.UI.WebControls.Label lblCompany;
    protected System.Web.UI.WebControls.DropDownList ddlCompany;

    // Default Shift
    protected System.Web.UI.WebControls.Label lblDefaultShift;
    /// <summary>
    /// When checked, the shift is saved as the company default. If the company already has a
    /// default shift, btn_Add_Click first asks the user to confirm.
    /// </summary>
    protected System.Web.UI.WebControls.RadioButton rbtnYes;

    protected System.Web.UI.WebControls.RadioButton rbtnNo;

    protected System.Web.UI.WebControls.Label lbl_StraightShiftReq;
    /// <summary>
    /// When checked, ValidateShiftHalfTimes is skipped, and the shift in and out times are stored
    /// as both session ranges in place of the session boxes.
    /// </summary>
    protected System.Web.UI.WebControls.CheckBox ckbStaightShift;

    protected System.Web.UI.WebControls.Label lbl24HrsShift;
    /// <summary>
    /// When checked, both the half-session checks and all break checks are skipped, and 1 is stored
    /// in the 24-hour flag.
    /// </summary>
    protected System.Web.UI.WebControls.RadioButton rb24HrsShiftYes;
    protected System.Web.UI.WebControls.RadioButton rb24HrsShiftNo;

    // Shift Name
    protected System.Web.UI.WebControls.Label lbl_ShiftName;
    protected System.Web.UI.WebControls.TextBox txt_ShiftName;

    // Shift Short Name
    protected System.Web.UI.WebControls.Label lbl_ShiftShortName;
    protected System.Web.UI.WebControls.TextBox txtShiftShortName;

    // Shift Description
    protected System.Web.UI.WebControls.Label lbl_ShiftDescription;
    protected System.Web.UI.WebControls.TextBox txt_ShiftDescription;

    // Shift Type
    protected System.Web.UI.WebControls.Label lblService;
    protected System.Web.UI.HtmlControls.HtmlGenericControl lblshiftType;
    /// <summary>
    /// Saved as a 1/0 flag: 1 when free scan is checked, 0 when it is not.
    /// </summary>
    protected System.Web.UI.WebControls.RadioButton rbFreeScan;
    protected System.Web.UI.WebControls.RadioButton rbFunctionKey;
    protected System.Web.UI.HtmlControls.HtmlGenericControl lblshiftType1;

    // Minimum Hrs
    protected System.Web.UI.WebControls.Label lbl_AttendancePresentMinHrs;
    /// <summary>
    /// Minimum hours and break hours are passed to InsertShift as typed, without parsing or range
    /// checks.
    /// </summary>
    protected System.Web.UI.WebControls.TextBox txt_MinimumHrs;

    // Break Hours
    protected System.Web.UI.WebControls.Label lblBreakHours;
    protected System.Web.UI.WebControls.TextBox txtboxBreak;

    // General Panel -Ends

    // Straight Shift Panel - Starts

    protected System.Web.UI.HtmlControls.HtmlGenericControl straightShiftParameters;

    // Employee Category
    protected System.Web.UI.WebControls.Label lblEmpCategory;
    /// <summary>
    /// Bound with categories only for package "155". Its placeholder value "0" is saved as category
    /// 0.
    /// </summary>
    protected System.Web.UI.WebControls.DropDownList ddlEmpCatagory;

    // Straight Shift Panel -Ends

    protected System.Web.UI.HtmlControls.HtmlGenericControl divNordanixShifts;


    // Shift Timings
    protected System.Web.UI.WebControls.Label lbl_ShiftTimings;

    // Shift In Time
    protected System.Web.UI.WebControls.Label lbl_ShiftIn;
    /// <summary>
    /// Shift in and out must parse with Convert.ToDateTime. They are stored as "hh:mm tt", and
    /// their AM/PM pair decides whether the shift counts as overnight everywhere on this page.
    /// </summary>
    protected System.Web.UI.WebControls.TextBox txt_ShiftInTime;

    // Shift Out Time
    protected System.Web.UI.WebControls.Label lbl_ShiftOut;
    protected System.Web.UI.WebControls.TextBox txt_ShiftOuttime;


    // Grace ShiftIn Time
    protected System.Web.UI.WebControls.Label lbl_GraceShiftIn;
    /// <summary>
    /// Grace times are stored exactly as typed.
    /// </summary>
    protected System.Web.UI.WebControls.TextBox txt_GraceShiftIn;

    // Grace ShiftOut Time
    protected System.Web.UI.WebControls.Label lbl_GraceShiftOut;
    protected System.Web.UI.WebControls.TextBox txt_GraceShiftOut;

    // First Half Start Time
    protected System.Web.UI.WebControls.Label lbl_FirstHalfStartTime;
    /// <summary>
    /// ValidateShiftHalfTimes checks the four session times against the shift boundaries and the
    /// breaks. For a straight shift they are ignored and replaced by shift in and shift out.
    /// </summary>
    protected System.Web.UI.WebControls.TextBox txt_FirstHalfStartTime;

    // First Half End Time
    protected System.Web.UI.WebControls.Label lbl_FirstHalfEndTime;
    protected System.Web.UI.WebControls.TextBox txt_FirstHalfEndTime;

    // Second Half Start Time
    protected System.Web.UI.WebControls.Label lbl_SecondHalfStartTime;
    protected System.Web.UI.WebControls.TextBox txt_SecondHalfStartTime;

    // Second Half End Time
    protected System.Web.UI.WebControls.Label lbl_SecondHalfEndTime;
    protected System.Web.UI.WebControls.TextBox txt_SecondHalfEndTime;

    // First Half Work Hours

    protected System.Web.UI.WebControls.Label lblFirstHalfWorkHrs;
    /// <summary>
    /// Session work hours are stored as typed.
    /// </summary>
    protected System.Web.UI.WebControls.TextBox txtFirstHalfWorkHrs;
    protected System.Web.UI.WebControls.Label Label1;

    // Second Half Work Hours
    protected System.Web.UI.WebControls.Label lblSecondHalfWorkHrs;
    protected System.Web.UI.WebControls.TextBox txtSecondHalfWorkHrs;
    protected System.Web.UI.WebControls.Label Label2;

    // Maximum Work Shift Hours
    protected System.Web.UI.WebControls.Label lbl_MaxShiftWorkHours;
    /// <summary>
    /// Saved as "00:00" when left empty. Page_Load hides it for packages below 159.
    /// </summary>
    protected System.Web.UI.WebControls.TextBox txtMaxShiftWorkHours;

    // Highlighting First and Second Sessions
    protected System.Web.UI.HtmlControls.HtmlGenericControl divFirstAndSecondSession;

    // Break Timings
    protected System.Web.UI.WebControls.Label lbl_BreakTimings;

    // Break Start Time1
    protected System.Web.UI.WebControls.Label lbl_StartTime1;
    /// <summary>
    /// Three optional break pairs. A pair is validated only when both of its boxes are filled. A
    /// half-filled pair is ignored by FindTotalBreakTime, but its filled side is still stored and
    /// still checked by ValidateShiftHalfTimes.
    /// </summary>
    protected System.Web.UI.WebControls.TextBox txt_BreakStratTime1;

    // Break End Time1
    protected System.Web.UI.WebControls.Label lbl_EndTime1;
    protected System.Web.UI.WebControls.TextBox txt_BreakEndTime1;

    // Break Start Time2
    protected System.Web.UI.WebControls.Label lbl_StartTime2;
    protected System.Web.UI.WebControls.TextBox txt_BreakStartTime2;

    // Break End Time2
    protected System.Web.UI.WebControls.Label lbl_EndTime2;
    protected System.Web.UI.WebControls.TextBox txt_BreakEndTime2;

    // Break Start Time3
    protected System.Web.UI.WebControls.Label lbl_StartTime3;
    protected System.Web.UI.WebControls.TextBox txt_BreakStartTime3;

    // Break End Time3
    protected System.Web.UI.WebControls.Label lbl_EndTime3;
    protected System.Web.UI.WebControls.TextBox txt_BreakEndTime3;

    protected System.Web.UI.HtmlControls.HtmlGenericControl Div_Break;

    protected System.Web.UI.WebControls.Label lbl_OverTime;

    protected System.Web.UI.WebControls.Label lblSpecialOvertime;
    /// <summary>
    /// Special overtime starts are stored as typed. Their rows are shown only for package "156".
    /// </summary>
    protected System.Web.UI.WebControls.TextBox txtspecialOTstart1;
    protected System.Web.UI.WebControls.Label Label4;
    protected System.Web.UI.HtmlControls.HtmlGenericControl divspOT1;

    protected System.Web.UI.WebControls.Label Label3;
    protected System.Web.UI.WebControls.TextBox txtspecialOTstart2;
    protected System.Web.UI.WebControls.Label Label5;
    protected System.Web.UI.HtmlControls.HtmlGenericControl divspOT2;

    // Minimum OT
    protected System.Web.UI.WebControls.Label lbl_MinimumExtraTimeforOT;
    /// <summary>
    /// Minimum and maximum overtime. An empty box is stored as "00:00".
    /// </summary>
    protected System.Web.UI.WebControls.TextBox txt_MinOTtmie;

    // Maximum OT
    protected System.Web.UI.WebControls.Label lbl_MaximumExtraTimeforOT;
    protected System.Web.UI.WebControls.TextBox txt_MaxOTtime;

    // OT Working Day
    protected System.Web.UI.WebControls.Label lbl_OvertimeOnWorkingDays;
    /// <summary>
    /// Parsed with Convert.ToSingle at save time, so it must hold a number or stay empty.
    /// </summary>
    protected System.Web.UI.WebControls.TextBox txt_OverTimeWorkingDays;
    protected System.Web.UI.WebControls.RangeValidator RngOverTimeWorkingDays;

    // Total Working Hours
    protected System.Web.UI.WebControls.Label lbl_TotalWorkingHours;
    /// <summary>
    /// Must hold "hh:mm" with an hour from 0 to 23 when Save is clicked; otherwise btn_Add_Click
    /// stops with an alert.
    /// </summary>
    protected System.Web.UI.WebControls.TextBox txt_TotalWorkingHourrs;
    protected System.Web.UI.WebControls.Label lbl_hrs3;
    protected System.Web.UI.WebControls.LinkButton btnCalculateHrs;

    protected System.Web.UI.WebControls.LinkButton btn_Add;
    protected System.Web.UI.WebControls.LinkButton btn_Cancel;

    protected System.Web.UI.WebControls.Label lblImportNote;

    protected System.Web.UI.WebControls.Label lblnotes1;

    /// <summary>
    /// Sets up the resources from the session language, checks rights, and binds lists on the first
    /// load. Every request re-registers the localized client alert texts and hides sections
    /// according to the licence and package.
    /// </summary>
    protected override void Page_Load(object sender, System.EventArgs e)
    {
        base.Page_Load(sender, e);
        string strKey = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The session language value is used as the resource base name in App_GlobalResources.
        rm = new System.Resources.ResourceManager(strKey, System.Reflection.Assembly.Load("App_GlobalResources"));
        // The GetString calls below that omit ci use CurrentUICulture, so the two kinds of call
        // can pick different resource cultures when the thread's two cultures differ.
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;

        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);

        // Runs on every request, before CompanyBinding. On the first load the "Select" text is
        // therefore already on the first item of each dropdown when binding happens.
        LoadStrings(ci);

        // The session value is converted as an object, so a missing entry gives 0 rather than an
        // exception.
        Emp_ID = Convert.ToInt32(Session["EmpAutoID"]);
        // CompanyBinding passes this group name when it fetches the companies the user may choose
        // from.
        gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);

        // rights for link
        UserRights();

        // By this point UserRights has already run on every request, including postbacks. Users
        // without add rights are redirected before any click handler; only the list binding and
        // the focus are limited to the first load.
        if (!Page.IsPostBack)
        {
            // The time format preference is passed to client script through this hidden field.
            Hidden1.Value = Convert.ToString(Session["ITimeFormat"]);
            ddlCompany.Focus();

            CompanyBinding();    //CompanyName bind in ddlCompany
            // The menu id "19" matches the rights id that UserRights checks.
            objCommon.menu("ShiftMaster", "19"); //Menu Checking

            BindingEmployeeCategory();

        }

        // Java Script Function

        string strScript = "";
        // The script is rebuilt and re-registered on every request, so the client alert texts are
        // present after each postback too. Each text is inserted into a single-quoted JavaScript
        // literal.
        strScript += "<script language='javascript'>";
        strScript = strScript + "chkPermission('" + rm.GetString("Alert_Enterinhhmmformat", ci) + "');";

        strScript = strScript + "InvalidFun('" + rm.GetString("Alert_InvalidBreaTime", ci) + "');";
        strScript = strScript + "ChMaxLengthh('" + rm.GetString("Alert_Maximumlengthis250", ci) + "');";
        strScript = strScript + "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";


        // The order of these strings must match the parameter order of SetAlertMessages in the
        // page script.
        strScript = strScript + "SetAlertMessages('" + rm.GetString(("Alert_Select_Company")) + "','" + rm.GetString("Alert_EnterShiftName") + "','" + rm.GetString("Alert_EnterShiftShortName") + "','" + rm.GetString("Alert_EnterShiftIntime") + "','" + rm.GetString("Alert_EnterShiftOuttime") + "','" + rm.GetString("Alert_Selectfirsthalfstarttime") + "',";
        strScript = strScript + "'" + rm.GetString("Alert_Selectfirsthalfendtime") + "','" + rm.GetString("Alert_Selectsecondhalfstarttime") + "','" + rm.GetString("Alert_Selectsecondhalfendtime") + "','" + rm.GetString("Alert_SelectBreakEndTime1") + "','" + rm.GetString("Alert_SelectBreakStartTime1") + "','" + rm.GetString("Alert_SelectBreakEndTime2") + "',";
        strScript = strScript + "'" + rm.GetString("Alert_SelectBreakStartTime2") + "','" + rm.GetString("Alert_SelectBreakEndTime3") + "','" + rm.GetString("Alert_SelectBreakStartTime3") + "','" + rm.GetString("Alert_ClickCalculateHours") + "','" + rm.GetString("Alert_ConfirmSave") + "','" + rm.GetString("Alert_Invalidtimeformat1", ci) + "','" + rm.GetString("GraceShiftIn") + "','" + rm.GetString("GraceShiftOut") + "','" + rm.GetString("EnterminOT") + "','" + rm.GetString("EntermaxOT") + "','" + rm.GetString("Alert_EntervalidGraceShiftIn") + "','" + rm.GetString("Alert_EntervalidGraceShiftOut") + "','" + rm.GetString("Alert_EntervalidMinimumExtraTimeForOT") + "','" + rm.GetString("Alert_EnterMaximumExtraTimeForOT") + "','" + rm.GetString("Alert_MaximumExtraTimeForOTMinimum") + "','" + rm.GetString("Alert_EnterOverTimeOnWorkingDays") + "','" + rm.GetString("Alert_EntervaliddatainOverTimeOnWorkingDays") + "','" + rm.GetString("Alert_EnterMinimumExtraTimeForOT") + "','" + rm.GetString("Alert_MaximumExtraTimeForOT") + "','" + rm.GetString("Alert_MinimumHrstomarkPresentforStraightShift") + "');";
        strScript += "</script>";
        // The page-level RegisterStartupScript emits a block once per key per request. The key
        // "SetAlertMessages" is separate from the "Alert" key used by the ScriptManager alerts, so
        // both can appear in the same response.
        Page.RegisterStartupScript("SetAlertMessages", strScript);

        // When the licence check returns 1, the shift type choice is hidden.
        payrollConfig = objCommon.CheckPageExistsInLicense(185);

        if (payrollConfig == 1)
        {

            // Only the display style changes. The radio buttons still post back, so rbFreeScan is
            // still read and saved.
            this.lblshiftType.Style.Add("display", "none");
            this.lblshiftType1.Style.Add("display", "none");
        }

        // Both optional sections start hidden on every request, and only the matching package
        // below shows them again. A change of package in the session therefore takes effect on the
        // next request.
        this.divNordanixShifts.Style.Add("display", "none");

        divspOT1.Style.Add("display", "none");
        divspOT2.Style.Add("display", "none");
        // Package "155" shows the extra shift panel, and package "156" shows the special overtime
        // fields.
        if (Convert.ToString(Session["packageID"]) != "")
        {
            // Any package id other than "155" and "156" leaves both sections hidden.
            switch ((Convert.ToString(Session["packageID"])))
            {
                case "155":
                    {
                        // Setting display to an empty value removes the hiding, so the section
                        // falls back to its stylesheet layout.
                        this.divNordanixShifts.Style.Add("display", "");


                        break;
                    }

                case "156":
                    {
                        divspOT1.Style.Add("display", "");
                        divspOT2.Style.Add("display", "");
                        break;
                    }
            }
        }

        // Hiding maximum shift work hours for older packages
        if (Convert.ToString(Session["packageID"]) != "" && (System.Convert.ToInt32(Session["packageID"]) < 159))
        {
            // For example, package "158" hides the field, while "159" or higher shows it. An empty
            // package id skips the test, so the field stays visible.
            this.lbl_MaxShiftWorkHours.Style.Add("display", "none");
            this.txtMaxShiftWorkHours.Style.Add("display", "none");

        }
    }

    /// <summary>
    /// Fills ddlCompany with the companies returned for the user's group name and the session's
    /// level rights. CompanyName is displayed, and CompanyId is the value that btn_Add_Click
    /// converts to an int.
    /// </summary>
    private void CompanyBinding()
    {
        System.Data.DataSet dtCompany = new System.Data.DataSet();
        // The rights level comes straight from the session as text; the last argument is 0.
        dtCompany = objShift.SelectCompany(gstrUserGroupName, Convert.ToString(Session["LevelRights"]), 0);
        // The list is bound only when rows exist, so the item already in the markup stays first.
        if (dtCompany != null && dtCompany.Tables[0].Rows.Count > 0)
        {
            // Tables[0] is read whenever the result is not null, so the query must return at least
            // one table.
            ddlCompany.DataSource = dtCompany;
            ddlCompany.DataTextField = "CompanyName";
            ddlCompany.DataValueField = "CompanyId";
            ddlCompany.DataBind();
        }
        // A title attribute is added so that long company names can be read on hover.
        foreach (System.Web.UI.WebControls.ListItem item in ddlCompany.Items)
            item.Attributes.Add("title", item.Text);
    }

    /// <summary>
    /// Returns 1 when the break timings are acceptable. Returns 0 after queuing a client alert that
    /// explains the first rule broken.
    /// </summary>
    private int FindTotalBreakTime()       // Break Timings Validation
    {
        // All checks sit in one try with an empty catch. An exception, such as a time that
        // Convert.ToDateTime cannot parse, ends the checks, and the method then returns 1.
        try
        {
            // Break validation picks the most complete pattern of filled break pairs: all three,
            // then 1+2, 1+3, 2+3, then single breaks. A break counts only when both its start and
            // its end are filled. If no pair is filled, the method returns 1 without checks.
            if (!string.IsNullOrEmpty(txt_BreakStratTime1.Text) && !string.IsNullOrEmpty(txt_BreakEndTime1.Text) && !string.IsNullOrEmpty(txt_BreakStartTime2.Text) && !string.IsNullOrEmpty(txt_BreakEndTime2.Text) && !string.IsNullOrEmpty(txt_BreakStartTime3.Text) && !string.IsNullOrEmpty(txt_BreakEndTime3.Text))
            {

                // Start and End Time not Equal Validation

                if (txt_BreakStratTime1.Text == txt_BreakEndTime1.Text)
                {
                    // These first tests compare raw box text before any parsing, so "1:00 PM"
                    // against "01:00 PM" counts as different and passes. Every alert uses the key
                    // "Alert", and ScriptManager keeps one script per type and key in a request.
                    // The method returns right after registering, so only one alert shows per
                    // postback.
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartandEndTimeshouldnotbeequal", ci) + "');", true);
                    return 0;
                }
                else if (txt_BreakStartTime2.Text == txt_BreakEndTime2.Text)
                {
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartandEndTimeshouldnotbeequal", ci) + "');", true);
                    return 0;
                }
                else if (txt_BreakStartTime3.Text == txt_BreakEndTime3.Text)
                {
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartandEndTimeshouldnotbeequal", ci) + "');", true);
                    return 0;
                }

                // 1st & 2nd Break Start & End Time not Equal Validation
                else if (txt_BreakEndTime1.Text == txt_BreakStartTime2.Text)
                {
                    // Reached when break 1 ends exactly where break 2 starts. Adjacent breaks must
                    // leave a gap between them, and the next test applies the same rule to breaks
                    // 2 and 3.
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_FirstBreakTimeNotEqualToSecondBreakTime", ci) + "');", true);
                    return 0;
                }
                else if (txt_BreakEndTime2.Text == txt_BreakStartTime3.Text)
                {
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_SecondBreakTimeNotEqualToThirdBreakTime", ci) + "');", true);
                    return 0;
                }

                // These fields hold parsed times on today's date. AddDays below only shifts them
                // relative to each other, so a comparison makes sense across midnight.
                ShiftIn = Convert.ToDateTime(txt_ShiftInTime.Text);
                ShiftOut = Convert.ToDateTime(txt_ShiftOuttime.Text);
                dt_ShitBin1 = Convert.ToDateTime(txt_BreakStratTime1.Text);
                dt_ShiftBout1 = Convert.ToDateTime(txt_BreakEndTime1.Text);
                dt_ShiftBin2 = Convert.ToDateTime(txt_BreakStartTime2.Text);
                dt_ShiftBout2 = Convert.ToDateTime(txt_BreakEndTime2.Text);
                dt_ShiftBin3 = Convert.ToDateTime(txt_BreakStartTime3.Text);
                dt_ShiftBout3 = Convert.ToDateTime(txt_BreakEndTime3.Text);
                // Each time is parsed a second time only to format it, so its designator can be
                // read. The DateTime fields above keep the parsed values used in the comparisons.
                strshiftIn = Convert.ToDateTime(txt_ShiftInTime.Text).ToString("hh:mm tt");
                strShiftout = Convert.ToDateTime(txt_ShiftOuttime.Text).ToString("hh:mm tt");
                strbrkIn1 = Convert.ToDateTime(txt_BreakStratTime1.Text).ToString("hh:mm tt");
                strbrkOut1 = Convert.ToDateTime(txt_BreakEndTime1.Text).ToString("hh:mm tt");
                strbrkIn2 = Convert.ToDateTime(txt_BreakStartTime2.Text).ToString("hh:mm tt");
                strbrkOut2 = Convert.ToDateTime(txt_BreakEndTime2.Text).ToString("hh:mm tt");
                strbrkIn3 = Convert.ToDateTime(txt_BreakStartTime3.Text).ToString("hh:mm tt");
                strbrkOut3 = Convert.ToDateTime(txt_BreakEndTime3.Text).ToString("hh:mm tt");
                // Shift In, Shift Out, Break In,Break Out time Validation

                if (strshiftIn.Substring(6) == "PM" & strShiftout.Substring(6) == "AM")      // For 12PM, 12AM timings-Night Shift
                {
                    // Moves Shift Out to the next day so the overnight range is increasing. For
                    // example, 10:00 PM to 06:00 AM becomes 22:00 today to 06:00 tomorrow, and
                    // break times can then be range-checked against it.
                    ShiftOut = ShiftOut.AddDays(1);
                }

                // For General Shift Timing
                else if (ShiftIn > ShiftOut)
                {
                    // A shift counts as overnight, and skips this test, when its start is PM and
                    // its end is AM; 12:00 PM to 12:00 AM counts too. For any other shift both
                    // ends stay on today, so an end before the start is rejected. Example: 09:00
                    // AM to 06:00 AM fails because 09:00 is after 06:00, and 11:00 PM to 01:00 PM
                    // fails the same way. Equal start and end are not rejected here.
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_ShiftInTimeShouldbelessthanShiftOutTime", ci) + "')", true);
                    return 0;
                }

                // On an overnight shift, each break time that falls in the AM half is shifted a
                // day forward before the range check, so it lands after Shift In. The branches
                // below cover the AM/PM layouts of all breaks in order.
                if (strshiftIn.Substring(6) == "PM" & strShiftout.Substring(6) == "AM")       // For 4PM, 10PM 4AM Shift
                {
                    // Every break is after midnight, so all six break times move to the next day.
                    if (strbrkIn1.Substring(6) == "AM" & strbrkOut1.Substring(6) == "AM" & strbrkIn2.Substring(6) == "AM" & strbrkOut2.Substring(6) == "AM" & strbrkIn3.Substring(6) == "AM" & strbrkOut3.Substring(6) == "AM")
                    {
                        // Example: shift 10:00 PM to 06:00 AM with breaks at 01:00, 02:00 and
                        // 03:00 AM. Every break time moves to tomorrow, while Shift In stays at
                        // 22:00 today and Shift Out is already 06:00 tomorrow.
                        dt_ShitBin1 = dt_ShitBin1.AddDays(1);
                        dt_ShiftBout1 = dt_ShiftBout1.AddDays(1);
                        dt_ShiftBin2 = dt_ShiftBin2.AddDays(1);
                        dt_ShiftBout2 = dt_ShiftBout2.AddDays(1);
                        dt_ShiftBin3 = dt_ShiftBin3.AddDays(1);
                        dt_ShiftBout3 = dt_ShiftBout3.AddDays(1);

                        // Every break time must lie strictly inside the shift. A break starting
                        // exactly at Shift In, or ending exactly at Shift Out, fails. In the
                        // example above, 01:00 tomorrow is after 22:00 today and before 06:00
                        // tomorrow, so it passes.
                        if (!(dt_ShitBin1 > ShiftIn & dt_ShitBin1 < ShiftOut) || !(dt_ShiftBout1 > ShiftIn & dt_ShiftBout1 < ShiftOut) || !(dt_ShiftBin2 > ShiftIn & dt_ShiftBin2 < ShiftOut) || !(dt_ShiftBout2 > ShiftIn & dt_ShiftBout2 < ShiftOut) || !(dt_ShiftBin3 > ShiftIn & dt_ShiftBin3 < ShiftOut) || !(dt_ShiftBout3 > ShiftIn & dt_ShiftBout3 < ShiftOut))
                        {
                            System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                            return 0;
                        }
                    }
                    else if (strbrkIn1.Substring(6) == "PM" & strbrkOut1.Substring(6) == "AM" & strbrkIn2.Substring(6) == "AM" & strbrkOut2.Substring(6) == "AM" & strbrkIn3.Substring(6) == "AM" & strbrkOut3.Substring(6) == "AM")
                    {
                        // Break 1 starts before midnight and ends after it, for example 11:30 PM
                        // to 12:30 AM. Every time from break 1's end onward moves a day, and break
                        // 1's start stays on today.
                        dt_ShiftBout1 = dt_ShiftBout1.AddDays(1);
                        dt_ShiftBin2 = dt_ShiftBin2.AddDays(1);
                        dt_ShiftBout2 = dt_ShiftBout2.AddDays(1);
                        dt_ShiftBin3 = dt_ShiftBin3.AddDays(1);
                        dt_ShiftBout3 = dt_ShiftBout3.AddDays(1);

                        if (!(dt_ShitBin1 > ShiftIn & dt_ShitBin1 < ShiftOut) || !(dt_ShiftBout1 > ShiftIn & dt_ShiftBout1 < ShiftOut) || !(dt_ShiftBin2 > ShiftIn & dt_ShiftBin2 < ShiftOut) || !(dt_ShiftBout2 > ShiftIn & dt_ShiftBout2 < ShiftOut) || !(dt_ShiftBin3 > ShiftIn & dt_ShiftBin3 < ShiftOut) || !(dt_ShiftBout3 > ShiftIn & dt_ShiftBout3 < ShiftOut))
                        {
                            System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                            return 0;
                        }
                    }
                    else if (!(dt_ShitBin1 > ShiftIn & dt_ShitBin1 < ShiftOut) || !(dt_ShiftBout1 > ShiftIn & dt_ShiftBout1 < ShiftOut))
                    {
                        // Any other layout range-checks only break 1 here, using the values as
                        // they stand. The if chains in this branch are independent: each reads the
                        // AM/PM pattern again, so a layout matched by one chain still passes
                        // through the fallback checks of the later chains, with the days already
                        // moved.
                        System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                        return 0;
                    }

                    // Break 1 is wholly before midnight and breaks 2 and 3 are wholly after it.
                    if (strbrkIn1.Substring(6) == "PM" & strbrkOut1.Substring(6) == "PM" & strbrkIn2.Substring(6) == "AM" & strbrkOut2.Substring(6) == "AM" & strbrkIn3.Substring(6) == "AM" & strbrkOut3.Substring(6) == "AM")
                    {
                        // Break 1 lies wholly before midnight, and breaks 2 and 3 lie wholly after
                        // it. Example: 11:00 to 11:15 PM, then 01:00 and 03:00 AM; only the later
                        // two breaks move.
                        dt_ShiftBin2 = dt_ShiftBin2.AddDays(1);
                        dt_ShiftBout2 = dt_ShiftBout2.AddDays(1);
                        dt_ShiftBin3 = dt_ShiftBin3.AddDays(1);
                        dt_ShiftBout3 = dt_ShiftBout3.AddDays(1);


                        if (!(dt_ShitBin1 > ShiftIn & dt_ShitBin1 < ShiftOut) || !(dt_ShiftBout1 > ShiftIn & dt_ShiftBout1 < ShiftOut) || !(dt_ShiftBin2 > ShiftIn & dt_ShiftBin2 < ShiftOut) || !(dt_ShiftBout2 > ShiftIn & dt_ShiftBout2 < ShiftOut) || !(dt_ShiftBin3 > ShiftIn & dt_ShiftBin3 < ShiftOut) || !(dt_ShiftBout3 > ShiftIn & dt_ShiftBout3 < ShiftOut))
                        {
                            System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                            return 0;
                        }
                    }
                    else if (strbrkIn1.Substring(6) == "PM" & strbrkOut1.Substring(6) == "PM" & strbrkIn2.Substring(6) == "PM" & strbrkOut2.Substring(6) == "AM" & strbrkIn3.Substring(6) == "AM" & strbrkOut3.Substring(6) == "AM")
                    {
                        // Break 2 crosses midnight, for example 11:50 PM to 12:20 AM. Its end and
                        // all of break 3 move forward, while break 1 stays on today.
                        dt_ShiftBout2 = dt_ShiftBout2.AddDays(1);
                        dt_ShiftBin3 = dt_ShiftBin3.AddDays(1);
                        dt_ShiftBout3 = dt_ShiftBout3.AddDays(1);

                        if (!(dt_ShitBin1 > ShiftIn & dt_ShitBin1 < ShiftOut) || !(dt_ShiftBout1 > ShiftIn & dt_ShiftBout1 < ShiftOut) || !(dt_ShiftBin2 > ShiftIn & dt_ShiftBin2 < ShiftOut) || !(dt_ShiftBout2 > ShiftIn & dt_ShiftBout2 < ShiftOut) || !(dt_ShiftBin3 > ShiftIn & dt_ShiftBin3 < ShiftOut) || !(dt_ShiftBout3 > ShiftIn & dt_ShiftBout3 < ShiftOut))
                        {
                            System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                            return 0;
                        }
                    }
                    else if (!(dt_ShitBin1 > ShiftIn & dt_ShitBin1 < ShiftOut) || !(dt_ShiftBout1 > ShiftIn & dt_ShiftBout1 < ShiftOut) || !(dt_ShiftBin2 > ShiftIn & dt_ShiftBin2 < ShiftOut) || !(dt_ShiftBout2 > ShiftIn & dt_ShiftBout2 < ShiftOut))
                    {
                        // Fallback for layouts not matched above. It checks breaks 1 and 2 with
                        // whatever days the earlier steps left.
                        System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                        return 0;
                    }

                    // Only break 3 falls after midnight.
                    if (strbrkIn1.Substring(6) == "PM" & strbrkOut1.Substring(6) == "PM" & strbrkIn2.Substring(6) == "PM" & strbrkOut2.Substring(6) == "PM" & strbrkIn3.Substring(6) == "AM" & strbrkOut3.Substring(6) == "AM")
                    {
                        dt_ShiftBin3 = dt_ShiftBin3.AddDays(1);
                        dt_ShiftBout3 = dt_ShiftBout3.AddDays(1);

                        if (!(dt_ShitBin1 > ShiftIn & dt_ShitBin1 < ShiftOut) || !(dt_ShiftBout1 > ShiftIn & dt_ShiftBout1 < ShiftOut) || !(dt_ShiftBin2 > ShiftIn & dt_ShiftBin2 < ShiftOut) || !(dt_ShiftBout2 > ShiftIn & dt_ShiftBout2 < ShiftOut) || !(dt_ShiftBin3 > ShiftIn & dt_ShiftBin3 < ShiftOut) || !(dt_ShiftBout3 > ShiftIn & dt_ShiftBout3 < ShiftOut))
                        {
                            System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                            return 0;
                        }
                    }

                    // Break 3 straddles midnight, so only its end moves forward.
                    if (strbrkIn1.Substring(6) == "PM" & strbrkOut1.Substring(6) == "PM" & strbrkIn2.Substring(6) == "PM" & strbrkOut2.Substring(6) == "PM" & strbrkIn3.Substring(6) == "PM" & strbrkOut3.Substring(6) == "AM")
                    {
                        dt_ShiftBout3 = dt_ShiftBout3.AddDays(1);


                        if (!(dt_ShitBin1 > ShiftIn & dt_ShitBin1 < ShiftOut) || !(dt_ShiftBout1 > ShiftIn & dt_ShiftBout1 < ShiftOut) || !(dt_ShiftBin2 > ShiftIn & dt_ShiftBin2 < ShiftOut) || !(dt_ShiftBout2 > ShiftIn & dt_ShiftBout2 < ShiftOut) || !(dt_ShiftBin3 > ShiftIn & dt_ShiftBin3 < ShiftOut) || !(dt_ShiftBout3 > ShiftIn & dt_ShiftBout3 < ShiftOut))
                        {
                            System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                            return 0;
                        }
                    }
                    else if (!(dt_ShitBin1 > ShiftIn & dt_ShitBin1 < ShiftOut) || !(dt_ShiftBout1 > ShiftIn & dt_ShiftBout1 < ShiftOut) || !(dt_ShiftBin2 > ShiftIn & dt_ShiftBin2 < ShiftOut) || !(dt_ShiftBout2 > ShiftIn & dt_ShiftBout2 < ShiftOut) || !(dt_ShiftBin3 > ShiftIn & dt_ShiftBin3 < ShiftOut) || !(dt_ShiftBout3 > ShiftIn & dt_ShiftBout3 < ShiftOut))
                    {
                        // The last fallback checks all six break times against the shift as the
                        // earlier steps left them.
                        System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                        return 0;
                    }
                }
                else        // For General Shift Timing
                {
                    // For a same-day shift the three conditions nest, each adding one break, so
                    // together they require every break time to lie strictly between Shift In and
                    // Shift Out. Example: shift 09:00 AM to 06:00 PM with break 1 at 01:00 to
                    // 01:30 PM passes; a break starting at 08:30 AM fails.
                    if (!(dt_ShitBin1 > ShiftIn & dt_ShitBin1 < ShiftOut) || !(dt_ShiftBout1 > ShiftIn & dt_ShiftBout1 < ShiftOut))
                    {
                        System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                        return 0;
                    }
                    else if (!(dt_ShitBin1 > ShiftIn & dt_ShitBin1 < ShiftOut) || !(dt_ShiftBout1 > ShiftIn & dt_ShiftBout1 < ShiftOut) || !(dt_ShiftBin2 > ShiftIn & dt_ShiftBin2 < ShiftOut) || !(dt_ShiftBout2 > ShiftIn & dt_ShiftBout2 < ShiftOut))
                    {
                        System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                        return 0;
                    }
                    else if (!(dt_ShitBin1 > ShiftIn & dt_ShitBin1 < ShiftOut) || !(dt_ShiftBout1 > ShiftIn & dt_ShiftBout1 < ShiftOut) || !(dt_ShiftBin2 > ShiftIn & dt_ShiftBin2 < ShiftOut) || !(dt_ShiftBout2 > ShiftIn & dt_ShiftBout2 < ShiftOut) || !(dt_ShiftBin3 > ShiftIn & dt_ShiftBin3 < ShiftOut) || !(dt_ShiftBout3 > ShiftIn & dt_ShiftBout3 < ShiftOut))
                    {
                        System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                        return 0;
                    }
                }
                // 12AM, 12PM & After 10PM Validation
                if (strbrkIn1.Substring(6) == "PM" & strbrkOut1.Substring(6) == "AM")
                {
                    // A break that starts PM and ends AM crosses midnight, so its end moves a day
                    // forward before the order check. For example, 11:45 PM to 12:15 AM becomes
                    // 23:45 today to 00:15 tomorrow and passes.
                    dt_ShiftBout1 = dt_ShiftBout1.AddDays(1);
                    if (dt_ShiftBout1 < dt_ShitBin1)
                    {
                        System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakstartTime1shouldbelessthanBreakendTime1", ci) + "');", true);
                        return 0;
                    }
                }
                else if (dt_ShiftBout1 < dt_ShitBin1)
                {
                    // Otherwise both ends are on the same day, and a reversed break fails; for
                    // example, 01:30 PM to 01:00 PM.
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakstartTime1shouldbelessthanBreakendTime1", ci) + "');", true);
                    return 0;
                }

                if (strbrkIn2.Substring(6) == "PM" & strbrkOut2.Substring(6) == "AM")
                {

                    // Same crossing rule for break 2: a PM start with an AM end has its end moved
                    // forward before it is compared with the start.
                    dt_ShiftBout2 = dt_ShiftBout2.AddDays(1);
                    if (dt_ShiftBout2 < dt_ShiftBin2)
                    {
                        System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakstartTime2shouldbelessthanBreakendTime2", ci) + "');", true);
                        return 0;
                    }
                }
                else if (dt_ShiftBout2 < dt_ShiftBin2)
                {
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakstartTime2shouldbelessthanBreakendTime2", ci) + "');", true);
                    return 0;
                }

                if (strbrkIn3.Substring(6) == "PM" & strbrkOut3.Substring(6) == "AM")
                {
                    // Same crossing rule for break 3.
                    dt_ShiftBout3 = dt_ShiftBout3.AddDays(1);
                    if (dt_ShiftBout3 < dt_ShiftBin3)
                    {
                        System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakstartTime3shouldbelessthanBreakendTime3", ci) + "');", true);
                        return 0;
                    }
                }
                else if (dt_ShiftBout3 < dt_ShiftBin3)
                {
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakstartTime3shouldbelessthanBreakendTime3", ci) + "');", true);
                    return 0;
                }

                // For 12PM - 12AM Timings

                if (strshiftIn.Substring(6) == "PM" & strShiftout.Substring(6) == "AM")
                {
                    // The breaks must follow one another: break 2 may not start before break 1
                    // ends, and break 3 may not start before break 2 ends. With every break after
                    // midnight, all break times are already on the same day and compare directly.
                    if (strbrkIn1.Substring(6) == "AM" & strbrkOut1.Substring(6) == "AM" & strbrkIn2.Substring(6) == "AM" & strbrkOut2.Substring(6) == "AM" & strbrkIn3.Substring(6) == "AM" & strbrkOut3.Substring(6) == "AM")
                    {
                        if (dt_ShiftBin2 < dt_ShiftBout1)
                        {
                            System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartTime2shouldbegreaterthanBreakEndTime1", ci) + "');", true);
                            return 0;
                        }
                        else if (dt_ShiftBin3 < dt_ShiftBout2)
                        {
                            System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartTime3shouldbegreaterthanBreakEndTime2", ci) + "');", true);
                            return 0;
                        }
                    }
                    else if (strbrkIn1.Substring(6) == "PM" & strbrkOut1.Substring(6) == "AM" & strbrkIn2.Substring(6) == "AM" & strbrkOut2.Substring(6) == "AM" & strbrkIn3.Substring(6) == "AM" & strbrkOut3.Substring(6) == "AM")
                    {
                        // Break 1 crosses midnight here, so breaks 2 and 3 move forward before
                        // they are compared with break 1's end, which already sits on the next
                        // day.
                        dt_ShiftBin2 = dt_ShiftBin2.AddDays(1);
                        dt_ShiftBout2 = dt_ShiftBout2.AddDays(1);
                        dt_ShiftBin3 = dt_ShiftBin3.AddDays(1);
                        dt_ShiftBout3 = dt_ShiftBout3.AddDays(1);
                        if (dt_ShiftBin2 < dt_ShiftBout1)
                        {
                            System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartTime2shouldbegreaterthanBreakEndTime1", ci) + "');", true);
                            return 0;
                        }
                        else if (dt_ShiftBin3 < dt_ShiftBout2)
                        {
                            System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartTime3shouldbegreaterthanBreakEndTime2", ci) + "');", true);
                            return 0;
                        }
                    }
                    else if (strbrkIn1.Substring(6) == "PM" & strbrkOut1.Substring(6) == "PM" & strbrkIn2.Substring(6) == "PM" & strbrkOut2.Substring(6) == "AM" & strbrkIn3.Substring(6) == "AM" & strbrkOut3.Substring(6) == "AM")
                    {
                        // Break 2 crosses midnight, so break 3 moves forward to follow break 2's
                        // end.
                        dt_ShiftBin3 = dt_ShiftBin3.AddDays(1);
                        dt_ShiftBout3 = dt_ShiftBout3.AddDays(1);
                        if (dt_ShiftBin2 < dt_ShiftBout1)
                        {
                            System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartTime2shouldbegreaterthanBreakEndTime1", ci) + "');", true);
                            return 0;
                        }
                        else if (dt_ShiftBin3 < dt_ShiftBout2)
                        {
                            System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartTime3shouldbegreaterthanBreakEndTime2", ci) + "');", true);
                            return 0;
                        }
                    }
                    else if (strbrkIn1.Substring(6) == "AM" & strbrkOut1.Substring(6) == "AM" & strbrkIn2.Substring(6) == "AM" & strbrkOut2.Substring(6) == "AM" & strbrkIn3.Substring(6) == "PM" & strbrkOut3.Substring(6) == "AM")
                    {
                        // Only break 3 crosses midnight: its end moves forward, and breaks 1 and 2
                        // are compared on their current days.
                        dt_ShiftBout3 = dt_ShiftBout3.AddDays(1);


                        if (dt_ShiftBin2 < dt_ShiftBout1)
                        {
                            System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartTime2shouldbegreaterthanBreakEndTime1", ci) + "');", true);
                            return 0;
                        }
                        else if (dt_ShiftBin3 < dt_ShiftBout2)
                        {
                            System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartTime3shouldbegreaterthanBreakEndTime2", ci) + "');", true);
                            return 0;
                        }
                    }
                }
                else     // For General Shift Timings
                {
                    // Example for a same-day shift: break 1 from 12:00 to 12:30 PM and break 2
                    // starting at 12:15 PM fails, because 12:15 is before 12:30.
                    if (dt_ShiftBin2 < dt_ShiftBout1)
                    {
                        System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartTime2shouldbegreaterthanBreakEndTime1", ci) + "');", true);
                        return 0;
                    }
                    else if (dt_ShiftBin3 < dt_ShiftBout2)
                    {
                        System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartTime3shouldbegreaterthanBreakEndTime2", ci) + "');", true);
                        return 0;
                    }
                }
            }

            else if (!string.IsNullOrEmpty(txt_BreakStratTime1.Text) && !string.IsNullOrEmpty(txt_BreakEndTime1.Text) && !string.IsNullOrEmpty(txt_BreakStartTime2.Text) && !string.IsNullOrEmpty(txt_BreakEndTime2.Text))
            {

                // Layout with breaks 1 and 2 filled, where break 3 is blank or half-filled and is
                // ignored. The steps match the three-break case: text equality, parsing, shift
                // order, each break's own order, range checks, then break 2 after break 1.
                if (txt_BreakStratTime1.Text == txt_BreakEndTime1.Text)
                {
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartandEndTimeshouldnotbeequal", ci) + "');", true);
                    return 0;
                }
                else if (txt_BreakStartTime2.Text == txt_BreakEndTime2.Text)
                {
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartandEndTimeshouldnotbeequal", ci) + "');", true);
                    return 0;
                }
                else if (txt_BreakEndTime1.Text == txt_BreakStartTime2.Text)
                {
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_FirstBreakTimeNotEqualToSecondBreakTime", ci) + "');", true);
                    return 0;
                }

                // Only the fields this layout needs are assigned. The break 3 fields keep whatever
                // values they already hold and are not read in this block.
                ShiftIn = Convert.ToDateTime(txt_ShiftInTime.Text);
                ShiftOut = Convert.ToDateTime(txt_ShiftOuttime.Text);
                dt_ShitBin1 = Convert.ToDateTime(txt_BreakStratTime1.Text);
                dt_ShiftBout1 = Convert.ToDateTime(txt_BreakEndTime1.Text);
                dt_ShiftBin2 = Convert.ToDateTime(txt_BreakStartTime2.Text);
                dt_ShiftBout2 = Convert.ToDateTime(txt_BreakEndTime2.Text);
                strshiftIn = Convert.ToDateTime(txt_ShiftInTime.Text).ToString("hh:mm tt");
                strShiftout = Convert.ToDateTime(txt_ShiftOuttime.Text).ToString("hh:mm tt");
                strbrkIn1 = Convert.ToDateTime(txt_BreakStratTime1.Text).ToString("hh:mm tt");
                strbrkOut1 = Convert.ToDateTime(txt_BreakEndTime1.Text).ToString("hh:mm tt");
                strbrkIn2 = Convert.ToDateTime(txt_BreakStartTime2.Text).ToString("hh:mm tt");
                strbrkOut2 = Convert.ToDateTime(txt_BreakEndTime2.Text).ToString("hh:mm tt");

                if (strshiftIn.Substring(6) == "PM" & strShiftout.Substring(6) == "AM")      // For 4PM, 10PM 4AM Shift
                {
                    ShiftOut = ShiftOut.AddDays(1);
                }

                // For General Shift Timing
                else if (ShiftIn > ShiftOut)
                {
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_ShiftInTimeShouldbelessthanShiftOutTime", ci) + "');", true);
                    return 0;

                }

                // Here each break's own order is checked before the range check, the reverse of
                // the three-break block, so a reversed break gets the order alert first.
                if (strbrkIn1.Substring(6) == "PM" & strbrkOut1.Substring(6) == "AM")
                {
                    dt_ShiftBout1 = dt_ShiftBout1.AddDays(1);
                    if (dt_ShiftBout1 < dt_ShitBin1)
                    {
                        System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakstartTime1shouldbelessthanBreakendTime1", ci) + "');", true);
                        return 0;
                    }
                }
                else if (dt_ShiftBout1 < dt_ShitBin1)
                {
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakstartTime1shouldbelessthanBreakendTime1", ci) + "');", true);
                    return 0;
                }

                if (strbrkIn2.Substring(6) == "PM" & strbrkOut2.Substring(6) == "AM")
                {
                    dt_ShiftBout2 = dt_ShiftBout2.AddDays(1);
                    if (dt_ShiftBout2 < dt_ShiftBin2)
                    {
                        System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakstartTime2shouldbelessthanBreakendTime2", ci) + "');", true);
                        return 0;
                    }
                }
                else if (dt_ShiftBout2 < dt_ShiftBin2)
                {
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakstartTime2shouldbelessthanBreakendTime2", ci) + "');", true);
                    return 0;
                }

                if (strshiftIn.Substring(6) == "PM" & strShiftout.Substring(6) == "AM")       // For 4PM, 10PM 4AM Shift
                {
                    if (strbrkIn1.Substring(6) == "AM" & strbrkOut1.Substring(6) == "AM" & strbrkIn2.Substring(6) == "AM" & strbrkOut2.Substring(6) == "AM")
                    {
                        // Both breaks lie after midnight, so all four times move to tomorrow and
                        // must then lie strictly inside the shift. Example: shift 10:00 PM to
                        // 06:00 AM with breaks at 01:00 to 01:30 AM and 03:00 to 03:30 AM passes.
                        dt_ShitBin1 = dt_ShitBin1.AddDays(1);
                        dt_ShiftBout1 = dt_ShiftBout1.AddDays(1);
                        dt_ShiftBin2 = dt_ShiftBin2.AddDays(1);
                        dt_ShiftBout2 = dt_ShiftBout2.AddDays(1);

                        if (!(dt_ShitBin1 > ShiftIn & dt_ShitBin1 < ShiftOut) || !(dt_ShiftBout1 > ShiftIn & dt_ShiftBout1 < ShiftOut) || !(dt_ShiftBin2 > ShiftIn & dt_ShiftBin2 < ShiftOut) || !(dt_ShiftBout2 > ShiftIn & dt_ShiftBout2 < ShiftOut))
                        {
                            System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "')", true);
                            return 0;
                        }
                    }
                    else if (strbrkIn1.Substring(6) == "PM" & strbrkOut1.Substring(6) == "AM" & strbrkIn2.Substring(6) == "AM" & strbrkOut2.Substring(6) == "AM")
                    {
                        // This adds a day to the end of break 1 only if no earlier step has
                        // already moved it, so it is never pushed two days ahead.
                        if (dt_ShiftBout1.Date == dt_ShitBin1.Date)
                        {
                            dt_ShiftBout1 = dt_ShiftBout1.AddDays(1);
                        }
                        dt_ShiftBin2 = dt_ShiftBin2.AddDays(1);
                        dt_ShiftBout2 = dt_ShiftBout2.AddDays(1);

                        if (!(dt_ShitBin1 > ShiftIn & dt_ShitBin1 < ShiftOut) || !(dt_ShiftBout1 > ShiftIn & dt_ShiftBout1 < ShiftOut) || !(dt_ShiftBin2 > ShiftIn & dt_ShiftBin2 < ShiftOut) || !(dt_ShiftBout2 > ShiftIn & dt_ShiftBout2 < ShiftOut))
                        {
                            System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                            return 0;
                        }
                    }
                    else if (!(dt_ShitBin1 > ShiftIn & dt_ShitBin1 < ShiftOut) || !(dt_ShiftBout1 > ShiftIn & dt_ShiftBout1 < ShiftOut))
                    {
                        System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                        return 0;
                    }

                    if (strbrkIn1.Substring(6) == "PM" & strbrkOut1.Substring(6) == "PM" & strbrkIn2.Substring(6) == "AM" & strbrkOut2.Substring(6) == "AM")
                    {
                        // Break 1 lies before midnight and break 2 after it, so only break 2 moves
                        // forward.
                        dt_ShiftBin2 = dt_ShiftBin2.AddDays(1);
                        dt_ShiftBout2 = dt_ShiftBout2.AddDays(1);

                        if (!(dt_ShitBin1 > ShiftIn & dt_ShitBin1 < ShiftOut) || !(dt_ShiftBout1 > ShiftIn & dt_ShiftBout1 < ShiftOut) || !(dt_ShiftBin2 > ShiftIn & dt_ShiftBin2 < ShiftOut) || !(dt_ShiftBout2 > ShiftIn & dt_ShiftBout2 < ShiftOut))
                        {
                            System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                            return 0;
                        }
                    }
                    else if (!(dt_ShitBin1 > ShiftIn & dt_ShitBin1 < ShiftOut) || !(dt_ShiftBout1 > ShiftIn & dt_ShiftBout1 < ShiftOut) || !(dt_ShiftBin2 > ShiftIn & dt_ShiftBin2 < ShiftOut) || !(dt_ShiftBout2 > ShiftIn & dt_ShiftBout2 < ShiftOut))
                    {
                        // Fallback range check of both breaks, with the days as they stand.
                        System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                        return 0;
                    }
                }
                else       // For General Shift
                {
                    // For a same-day shift the second condition contains the first, so both breaks
                    // must lie strictly inside the shift.
                    if (!(dt_ShitBin1 > ShiftIn & dt_ShitBin1 < ShiftOut) || !(dt_ShiftBout1 > ShiftIn & dt_ShiftBout1 < ShiftOut))
                    {
                        System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                        return 0;
                    }
                    else if (!(dt_ShitBin1 > ShiftIn & dt_ShitBin1 < ShiftOut) || !(dt_ShiftBout1 > ShiftIn & dt_ShiftBout1 < ShiftOut) || !(dt_ShiftBin2 > ShiftIn & dt_ShiftBin2 < ShiftOut) || !(dt_ShiftBout2 > ShiftIn & dt_ShiftBout2 < ShiftOut))
                    {
                        System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                        return 0;
                    }
                }

                // Final step: break 2 may not start before break 1 ends. Example on a same-day
                // shift: break 1 ending at 01:30 PM and break 2 starting at 01:15 PM fails.
                if (strshiftIn.Substring(6) == "PM" & strShiftout.Substring(6) == "AM")
                {
                    if (strbrkIn1.Substring(6) == "AM" & strbrkOut1.Substring(7) == "AM" & strbrkIn2.Substring(6) == "AM" & strbrkOut2.Substring(6) == "AM")
                    {
                        if (dt_ShiftBin2 < dt_ShiftBout1)
                        {
                            System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartTime2shouldbegreaterthanBreakEndTime1", ci) + "');", true);
                            return 0;
                        }
                    }
                    else if (strbrkIn1.Substring(6) == "PM" & strbrkOut1.Substring(7) == "AM" & strbrkIn2.Substring(6) == "AM" & strbrkOut2.Substring(6) == "AM")
                    {
                        dt_ShiftBout1 = dt_ShiftBout1.AddDays(1);
                        dt_ShiftBin2 = dt_ShiftBin2.AddDays(1);

                        if (dt_ShiftBin2 < dt_ShiftBout1)
                        {
                            System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartTime2shouldbegreaterthanBreakEndTime1", ci) + "');", true);
                            return 0;
                        }
                    }
                    else if (dt_ShiftBin2 < dt_ShiftBout1)
                    {
                        System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartTime2shouldbegreaterthanBreakEndTime1", ci) + "');", true);
                        return 0;
                    }
                }
                else if (dt_ShiftBin2 < dt_ShiftBout1)
                {
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartTime2shouldbegreaterthanBreakEndTime1", ci) + "');", true);
                    return 0;
                }
            }

            else if (!string.IsNullOrEmpty(txt_BreakStratTime1.Text) && !string.IsNullOrEmpty(txt_BreakEndTime1.Text) && !string.IsNullOrEmpty(txt_BreakStartTime3.Text) && !string.IsNullOrEmpty(txt_BreakEndTime3.Text))
            {
                // Layout with breaks 1 and 3 filled and break 2 not, so break 3 is compared
                // directly with break 1 for gaps and order.
                if (txt_BreakStratTime1.Text == txt_BreakEndTime1.Text)
                {
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartandEndTimeshouldnotbeequal", ci) + "');", true);
                    return 0;
                }
                else if (txt_BreakStartTime3.Text == txt_BreakEndTime3.Text)
                {
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartandEndTimeshouldnotbeequal", ci) + "');", true);
                    return 0;
                }
                else if (txt_BreakEndTime1.Text == txt_BreakStartTime3.Text)
                {
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_FirstBreakTimeNotEqualToThirdBreakTime", ci) + "');", true);
                    return 0;
                }

                // The break 2 fields are not assigned here and are not read.
                ShiftIn = Convert.ToDateTime(txt_ShiftInTime.Text);
                ShiftOut = Convert.ToDateTime(txt_ShiftOuttime.Text);
                dt_ShitBin1 = Convert.ToDateTime(txt_BreakStratTime1.Text);
                dt_ShiftBout1 = Convert.ToDateTime(txt_BreakEndTime1.Text);
                dt_ShiftBin3 = Convert.ToDateTime(txt_BreakStartTime3.Text);
                dt_ShiftBout3 = Convert.ToDateTime(txt_BreakEndTime3.Text);
                strshiftIn = Convert.ToDateTime(txt_ShiftInTime.Text).ToString("hh:mm tt");
                strShiftout = Convert.ToDateTime(txt_ShiftOuttime.Text).ToString("hh:mm tt");
                strbrkIn1 = Convert.ToDateTime(txt_BreakStratTime1.Text).ToString("hh:mm tt");
                strbrkOut1 = Convert.ToDateTime(txt_BreakEndTime1.Text).ToString("hh:mm tt");
                strbrkIn3 = Convert.ToDateTime(txt_BreakStartTime3.Text).ToString("hh:mm tt");
                strbrkOut3 = Convert.ToDateTime(txt_BreakEndTime3.Text).ToString("hh:mm tt");

                // Shift In, Shift Out, Break In,Break Out time Validation

                if (strshiftIn.Substring(6) == "PM" & strShiftout.Substring(6) == "AM")      // For 12PM, 12AM timings-Night Shift
                {
                    ShiftOut = ShiftOut.AddDays(1);
                }

                // For General Shift Timing
                else if (ShiftIn > ShiftOut)
                {
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_ShiftInTimeShouldbelessthanShiftOutTime", ci) + "');", true);
                    return 0;
                }

                if (strbrkIn1.Substring(6) == "PM" & strbrkOut1.Substring(6) == "AM")
                {
                    dt_ShiftBout1 = dt_ShiftBout1.AddDays(1);
                    if (dt_ShiftBout1 < dt_ShitBin1)
                    {
                        System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakstartTime1shouldbelessthanBreakendTime1", ci) + "');", true);
                        return 0;
                    }
                }
                else if (dt_ShiftBout1 < dt_ShitBin1)
                {
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakstartTime1shouldbelessthanBreakendTime1", ci) + "');", true);
                    return 0;
                }

                if (strbrkIn3.Substring(6) == "PM" & strbrkOut3.Substring(6) == "AM")
                {
                    dt_ShiftBout3 = dt_ShiftBout3.AddDays(1);
                    if (dt_ShiftBout3 < dt_ShiftBin3)
                    {
                        System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakstartTime3shouldbelessthanBreakendTime3", ci) + "');", true);
                        return 0;
                    }
                }
                else if (dt_ShiftBout3 < dt_ShiftBin3)
                {
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakstartTime3shouldbelessthanBreakendTime3", ci) + "');", true);
                    return 0;
                }

                // The overnight rules match the two-break case above, with break 3 taking the
                // place of break 2: breaks after midnight move a day forward, then every time must
                // lie strictly inside the shift.
                if (strshiftIn.Substring(6) == "PM" & strShiftout.Substring(6) == "AM")       // For 4PM, 10PM 4AM Shift
                {
                    if (strbrkIn1.Substring(6) == "AM" & strbrkOut1.Substring(6) == "AM" & strbrkIn3.Substring(6) == "AM" & strbrkOut3.Substring(6) == "AM")
                    {
                        dt_ShitBin1 = dt_ShitBin1.AddDays(1);
                        dt_ShiftBout1 = dt_ShiftBout1.AddDays(1);
                        dt_ShiftBin3 = dt_ShiftBin3.AddDays(1);
                        dt_ShiftBout3 = dt_ShiftBout3.AddDays(1);

                        if (!(dt_ShitBin1 > ShiftIn & dt_ShitBin1 < ShiftOut) || !(dt_ShiftBout1 > ShiftIn & dt_ShiftBout1 < ShiftOut) || !(dt_ShiftBin3 > ShiftIn & dt_ShiftBin3 < ShiftOut) || !(dt_ShiftBout3 > ShiftIn & dt_ShiftBout3 < ShiftOut))
                        {
                            System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                            return 0;
                        }
                    }
                    else if (strbrkIn1.Substring(6) == "PM" & strbrkOut1.Substring(6) == "AM" & strbrkIn3.Substring(6) == "AM" & strbrkOut3.Substring(6) == "AM")
                    {
                        if (dt_ShiftBout1.Date == dt_ShitBin1.Date)
                        {
                            dt_ShiftBout1 = dt_ShiftBout1.AddDays(1);
                        }
                        dt_ShiftBin3 = dt_ShiftBin3.AddDays(1);
                        dt_ShiftBout3 = dt_ShiftBout3.AddDays(1);

                        if (!(dt_ShitBin1 > ShiftIn & dt_ShitBin1 < ShiftOut) || !(dt_ShiftBout1 > ShiftIn & dt_ShiftBout1 < ShiftOut) || !(dt_ShiftBin3 > ShiftIn & dt_ShiftBin3 < ShiftOut) || !(dt_ShiftBout3 > ShiftIn & dt_ShiftBout3 < ShiftOut))
                        {
                            System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                            return 0;
                        }
                    }
                    else if (!(dt_ShitBin1 > ShiftIn & dt_ShitBin1 < ShiftOut) || !(dt_ShiftBout1 > ShiftIn & dt_ShiftBout1 < ShiftOut))
                    {
                        System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                        return 0;
                    }

                    if (strbrkIn1.Substring(6) == "PM" & strbrkOut1.Substring(6) == "PM" & strbrkIn3.Substring(6) == "AM" & strbrkOut3.Substring(6) == "AM")
                    {
                        dt_ShiftBin3 = dt_ShiftBin3.AddDays(1);
                        dt_ShiftBout3 = dt_ShiftBout3.AddDays(1);

                        if (!(dt_ShitBin1 > ShiftIn & dt_ShitBin1 < ShiftOut) || !(dt_ShiftBout1 > ShiftIn & dt_ShiftBout1 < ShiftOut) || !(dt_ShiftBin3 > ShiftIn & dt_ShiftBin3 < ShiftOut) || !(dt_ShiftBout3 > ShiftIn & dt_ShiftBout3 < ShiftOut))
                        {
                            System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                            return 0;
                        }
                    }
                    else if (!(dt_ShitBin1 > ShiftIn & dt_ShitBin1 < ShiftOut) || !(dt_ShiftBout1 > ShiftIn & dt_ShiftBout1 < ShiftOut) || !(dt_ShiftBin3 > ShiftIn & dt_ShiftBin3 < ShiftOut) || !(dt_ShiftBout3 > ShiftIn & dt_ShiftBout3 < ShiftOut))
                    {
                        System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                        return 0;
                    }
                }
                else      // For General Shift Timing
                {
                    // For a same-day shift both breaks must lie strictly between Shift In and
                    // Shift Out.
                    if (!(dt_ShitBin1 > ShiftIn & dt_ShitBin1 < ShiftOut) || !(dt_ShiftBout1 > ShiftIn & dt_ShiftBout1 < ShiftOut))
                    {
                        System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                        return 0;
                    }
                    else if (!(dt_ShitBin1 > ShiftIn & dt_ShitBin1 < ShiftOut) || !(dt_ShiftBout1 > ShiftIn & dt_ShiftBout1 < ShiftOut) || !(dt_ShiftBin3 > ShiftIn & dt_ShiftBin3 < ShiftOut) || !(dt_ShiftBout3 > ShiftIn & dt_ShiftBout3 < ShiftOut))
                    {
                        System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                        return 0;
                    }
                }
                if (strshiftIn.Substring(6) == "PM" & strShiftout.Substring(6) == "AM")       // For 4PM, 10PM 4AM Shift
                {
                    if (strbrkIn1.Substring(6) == "AM" & strbrkOut1.Substring(7) == "AM" & strbrkIn3.Substring(6) == "AM" & strbrkOut3.Substring(6) == "AM")
                    {
                        if (dt_ShiftBin3 < dt_ShiftBout1)
                        {
                            System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartTime3shouldbegreaterthanBreakEndTime1", ci) + "');", true);
                            return 0;
                        }
                    }
                    else if (strbrkIn1.Substring(6) == "PM" & strbrkOut1.Substring(7) == "AM" & strbrkIn3.Substring(6) == "AM" & strbrkOut3.Substring(6) == "AM")
                    {
                        dt_ShiftBout1 = dt_ShiftBout1.AddDays(1);
                        dt_ShiftBin3 = dt_ShiftBin3.AddDays(1);


                        if (dt_ShiftBin3 < dt_ShiftBout1)
                        {
                            System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartTime3shouldbegreaterthanBreakEndTime1", ci) + "');", true);
                            return 0;
                        }
                    }
                    else if (dt_ShiftBin3 < dt_ShiftBout1)
                    {
                        System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartTime3shouldbegreaterthanBreakEndTime1", ci) + "');", true);
                        return 0;
                    }
                }
                else if (dt_ShiftBin3 < dt_ShiftBout1)
                {
                    // Break 3 may not start before break 1 ends. Example: break 1 ending at 02:00
                    // PM and break 3 starting at 01:45 PM fails.
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartTime3shouldbegreaterthanBreakEndTime1", ci) + "');", true);
                    return 0;
                }

            }
            else if (!string.IsNullOrEmpty(txt_BreakStartTime2.Text) && !string.IsNullOrEmpty(txt_BreakEndTime2.Text) && !string.IsNullOrEmpty(txt_BreakStartTime3.Text) && !string.IsNullOrEmpty(txt_BreakEndTime3.Text))
            {
                // Layout with breaks 2 and 3 only; break 1 is blank or half-filled and is ignored.
                if (txt_BreakStartTime2.Text == txt_BreakEndTime2.Text)
                {
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartandEndTimeshouldnotbeequal", ci) + "');", true);
                    return 0;
                }
                else if (txt_BreakStartTime3.Text == txt_BreakEndTime3.Text)
                {
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartandEndTimeshouldnotbeequal", ci) + "');", true);
                    return 0;
                }
                else if (txt_BreakEndTime2.Text == txt_BreakStartTime3.Text)
                {
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_SecondBreakTimeNotEqualToThirdBreakTime", ci) + "');", true);
                    return 0;
                }

                ShiftIn = Convert.ToDateTime(txt_ShiftInTime.Text);
                ShiftOut = Convert.ToDateTime(txt_ShiftOuttime.Text);
                dt_ShiftBin2 = Convert.ToDateTime(txt_BreakStartTime2.Text);
                dt_ShiftBout2 = Convert.ToDateTime(txt_BreakEndTime2.Text);
                dt_ShiftBin3 = Convert.ToDateTime(txt_BreakStartTime3.Text);
                dt_ShiftBout3 = Convert.ToDateTime(txt_BreakEndTime3.Text);
                strshiftIn = Convert.ToDateTime(txt_ShiftInTime.Text).ToString("hh:mm tt");
                strShiftout = Convert.ToDateTime(txt_ShiftOuttime.Text).ToString("hh:mm tt");
                strbrkIn2 = Convert.ToDateTime(txt_BreakStartTime2.Text).ToString("hh:mm tt");
                strbrkOut2 = Convert.ToDateTime(txt_BreakEndTime2.Text).ToString("hh:mm tt");
                strbrkIn3 = Convert.ToDateTime(txt_BreakStartTime3.Text).ToString("hh:mm tt");
                strbrkOut3 = Convert.ToDateTime(txt_BreakEndTime3.Text).ToString("hh:mm tt");
                // Shift In, Shift Out, Break In,Break Out time Validation

                if (strshiftIn.Substring(6) == "PM" & strShiftout.Substring(6) == "AM")      // For 12PM, 12AM timings-Night Shift
                {
                    ShiftOut = ShiftOut.AddDays(1);
                }

                // For General Shift Timing
                else if (ShiftIn > ShiftOut)
                {
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_ShiftInTimeShouldbelessthanShiftOutTime", ci) + "');", true);
                    return 0;
                }

                if (strbrkIn2.Substring(6) == "PM" & strbrkOut2.Substring(6) == "AM")
                {
                    dt_ShiftBout2 = dt_ShiftBout2.AddDays(1);
                    if (dt_ShiftBout2 < dt_ShiftBin2)
                    {
                        System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakstartTime2shouldbelessthanBreakendTime2", ci) + "');", true);
                        return 0;
                    }
                }
                else if (dt_ShiftBout2 < dt_ShiftBin2)
                {
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakstartTime2shouldbelessthanBreakendTime2", ci) + "');", true);
                    return 0;
                }

                if (strbrkIn3.Substring(6) == "PM" & strbrkOut3.Substring(6) == "AM")
                {

                    dt_ShiftBout3 = dt_ShiftBout3.AddDays(1);
                    if (dt_ShiftBout3 < dt_ShiftBin3)
                    {
                        System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakstartTime3shouldbelessthanBreakendTime3", ci) + "');", true);
                        return 0;
                    }
                }
                else if (dt_ShiftBout3 < dt_ShiftBin3)
                {
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakstartTime3shouldbelessthanBreakendTime3", ci) + "');", true);
                    return 0;
                }

                // Same overnight rules with breaks 2 and 3: breaks after midnight move a day, a
                // break crossing midnight moves only its end, then the range check runs.
                if (strshiftIn.Substring(6) == "PM" & strShiftout.Substring(6) == "AM")       // For 4PM, 10PM 4AM Shift
                {
                    if (strbrkIn2.Substring(6) == "AM" & strbrkOut2.Substring(6) == "AM" & strbrkIn3.Substring(6) == "AM" & strbrkOut3.Substring(6) == "AM")
                    {
                        dt_ShiftBin2 = dt_ShiftBin2.AddDays(1);
                        dt_ShiftBout2 = dt_ShiftBout2.AddDays(1);
                        dt_ShiftBin3 = dt_ShiftBin3.AddDays(1);
                        dt_ShiftBout3 = dt_ShiftBout3.AddDays(1);

                        if (!(dt_ShiftBin2 > ShiftIn & dt_ShiftBin2 < ShiftOut) || !(dt_ShiftBout2 > ShiftIn & dt_ShiftBout2 < ShiftOut) || !(dt_ShiftBin3 > ShiftIn & dt_ShiftBin3 < ShiftOut) || !(dt_ShiftBout3 > ShiftIn & dt_ShiftBout3 < ShiftOut))
                        {
                            System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                            return 0;
                        }
                    }
                    else if (strbrkIn2.Substring(6) == "PM" & strbrkOut2.Substring(6) == "AM" & strbrkIn3.Substring(6) == "AM" & strbrkOut3.Substring(6) == "AM")
                    {
                        // This guards against advancing the end of break 2 twice, in the same way
                        // as for break 1 above.
                        if (dt_ShiftBout2.Date == dt_ShiftBin2.Date)
                        {
                            dt_ShiftBout2 = dt_ShiftBout2.AddDays(1);
                        }
                        dt_ShiftBin3 = dt_ShiftBin3.AddDays(1);
                        dt_ShiftBout3 = dt_ShiftBout3.AddDays(1);

                        if (!(dt_ShiftBin2 > ShiftIn & dt_ShiftBin2 < ShiftOut) || !(dt_ShiftBout2 > ShiftIn & dt_ShiftBout2 < ShiftOut) || !(dt_ShiftBin3 > ShiftIn & dt_ShiftBin3 < ShiftOut) || !(dt_ShiftBout3 > ShiftIn & dt_ShiftBout3 < ShiftOut))
                        {
                            System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                            return 0;
                        }
                    }
                    else if (!(dt_ShiftBin2 > ShiftIn & dt_ShiftBin2 < ShiftOut) || !(dt_ShiftBout2 > ShiftIn & dt_ShiftBout2 < ShiftOut))
                    {
                        System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                        return 0;
                    }

                    if (strbrkIn2.Substring(6) == "PM" & strbrkOut2.Substring(6) == "PM" & strbrkIn3.Substring(6) == "AM" & strbrkOut3.Substring(6) == "AM")
                    {
                        dt_ShiftBin3 = dt_ShiftBin3.AddDays(1);
                        dt_ShiftBout3 = dt_ShiftBout3.AddDays(1);


                        if (!(dt_ShiftBin2 > ShiftIn & dt_ShiftBin2 < ShiftOut) || !(dt_ShiftBout2 > ShiftIn & dt_ShiftBout2 < ShiftOut) || !(dt_ShiftBin3 > ShiftIn & dt_ShiftBin3 < ShiftOut) || !(dt_ShiftBout3 > ShiftIn & dt_ShiftBout3 < ShiftOut))
                        {
                            System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                            return 0;
                        }
                    }
                    else if (!(dt_ShiftBin2 > ShiftIn & dt_ShiftBin2 < ShiftOut) || !(dt_ShiftBout2 > ShiftIn & dt_ShiftBout2 < ShiftOut) || !(dt_ShiftBin3 > ShiftIn & dt_ShiftBin3 < ShiftOut) || !(dt_ShiftBout3 > ShiftIn & dt_ShiftBout3 < ShiftOut))
                    {
                        System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                        return 0;
                    }
                }
                else      // For General Shift Timing
                {
                    if (!(dt_ShiftBin2 > ShiftIn & dt_ShiftBin2 < ShiftOut) || !(dt_ShiftBout2 > ShiftIn & dt_ShiftBout2 < ShiftOut))
                    {
                        System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                        return 0;
                    }
                    else if (!(dt_ShiftBin2 > ShiftIn & dt_ShiftBin2 < ShiftOut) || !(dt_ShiftBout2 > ShiftIn & dt_ShiftBout2 < ShiftOut) || !(dt_ShiftBin3 > ShiftIn & dt_ShiftBin3 < ShiftOut) || !(dt_ShiftBout3 > ShiftIn & dt_ShiftBout3 < ShiftOut))
                    {
                        System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                        return 0;
                    }
                }
                if (strshiftIn.Substring(6) == "PM" & strShiftout.Substring(6) == "AM")       // For 4PM, 10PM 4AM Shift
                {
                    if (strbrkIn2.Substring(6) == "AM" & strbrkOut2.Substring(7) == "AM" & strbrkIn3.Substring(6) == "AM" & strbrkOut3.Substring(6) == "AM")
                    {
                        if (dt_ShiftBin3 < dt_ShiftBout2)
                        {
                            System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartTime3shouldbegreaterthanBreakEndTime2", ci) + "');", true);
                            return 0;
                        }
                    }
                    else if (strbrkIn2.Substring(6) == "PM" & strbrkOut2.Substring(7) == "AM" & strbrkIn3.Substring(6) == "AM" & strbrkOut3.Substring(6) == "AM")
                    {
                        dt_ShiftBout2 = dt_ShiftBout2.AddDays(1);
                        dt_ShiftBin3 = dt_ShiftBin3.AddDays(1);


                        if (dt_ShiftBin3 < dt_ShiftBout2)
                        {
                            System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartTime3shouldbegreaterthanBreakEndTime2", ci) + "');", true);
                            return 0;
                        }
                    }
                    else if (dt_ShiftBin3 < dt_ShiftBout2)
                    {
                        System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartTime3shouldbegreaterthanBreakEndTime2", ci) + "');", true);
                        return 0;
                    }
                }
                else if (dt_ShiftBin3 < dt_ShiftBout2)
                {
                    // Break 3 may not start before break 2 ends. Example: break 2 ending at 02:00
                    // PM and break 3 starting at 01:45 PM fails.
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartTime3shouldbegreaterthanBreakEndTime2", ci) + "');", true);
                    return 0;
                }
            }
            else if (!string.IsNullOrEmpty(txt_BreakStratTime1.Text) && !string.IsNullOrEmpty(txt_BreakEndTime1.Text))
            {
                // Single break 1. With only one pair there is no order between breaks, so the
                // checks are text equality, shift order, the range and the break's own order.
                if (txt_BreakStratTime1.Text == txt_BreakEndTime1.Text)
                {
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartandEndTimeshouldnotbeequal", ci) + "');", true);
                    return 0;
                }
                ShiftIn = Convert.ToDateTime(txt_ShiftInTime.Text);
                ShiftOut = Convert.ToDateTime(txt_ShiftOuttime.Text);
                dt_ShitBin1 = Convert.ToDateTime(txt_BreakStratTime1.Text);
                dt_ShiftBout1 = Convert.ToDateTime(txt_BreakEndTime1.Text);
                strshiftIn = Convert.ToDateTime(txt_ShiftInTime.Text).ToString("hh:mm tt");
                strShiftout = Convert.ToDateTime(txt_ShiftOuttime.Text).ToString("hh:mm tt");
                strbrkIn1 = Convert.ToDateTime(txt_BreakStratTime1.Text).ToString("hh:mm tt");
                strbrkOut1 = Convert.ToDateTime(txt_BreakEndTime1.Text).ToString("hh:mm tt");

                // Shift In, Shift Out, Break In,Break Out time Validation

                if (strshiftIn.Substring(6) == "PM" & strShiftout.Substring(6) == "AM")      // For 12PM, 12AM timings
                {
                    ShiftOut = ShiftOut.AddDays(1);
                }

                // For General Shift Timing
                else if (ShiftIn > ShiftOut)
                {
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_ShiftInTimeShouldbelessthanShiftOutTime", ci) + "');", true);
                    return 0;
                }

                if (strshiftIn.Substring(6) == "PM" & strShiftout.Substring(6) == "AM")       // For 4PM, 10PM 4AM Shift
                {
                    // A break wholly after midnight moves both ends to tomorrow. Example: shift
                    // 10:00 PM to 06:00 AM with a break at 02:00 to 02:30 AM ends up inside 22:00
                    // today to 06:00 tomorrow.
                    if (strbrkIn1.Substring(6) == "AM" & strbrkOut1.Substring(6) == "AM")
                    {
                        dt_ShitBin1 = dt_ShitBin1.AddDays(1);
                        dt_ShiftBout1 = dt_ShiftBout1.AddDays(1);

                        if (!(dt_ShitBin1 > ShiftIn & dt_ShitBin1 < ShiftOut) || !(dt_ShiftBout1 > ShiftIn & dt_ShiftBout1 < ShiftOut))
                        {
                            System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                            return 0;
                        }
                    }
                    else if (strbrkIn1.Substring(6) == "PM" & strbrkOut1.Substring(6) == "AM")
                    {
                        // A break crossing midnight, for example 11:30 PM to 12:30 AM, moves only
                        // its end.
                        dt_ShiftBout1 = dt_ShiftBout1.AddDays(1);

                        if (!(dt_ShitBin1 > ShiftIn & dt_ShitBin1 < ShiftOut) || !(dt_ShiftBout1 > ShiftIn & dt_ShiftBout1 < ShiftOut))
                        {
                            System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                            return 0;
                        }
                    }
                    else if (!(dt_ShitBin1 > ShiftIn & dt_ShitBin1 < ShiftOut))
                    {
                        // A break wholly before midnight has only its start range-checked here.
                        // Its end stays on today, and its order is checked below.
                        System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                        return 0;
                    }
                }
                else       // For General Shift Timing
                {
                    // Same-day shift: both ends must lie strictly inside. Example: shift 09:00 AM
                    // to 06:00 PM with a break at 06:00 to 06:30 PM fails, because 06:00 PM is not
                    // before Shift Out.
                    if (!(dt_ShitBin1 > ShiftIn & dt_ShitBin1 < ShiftOut) || !(dt_ShiftBout1 > ShiftIn & dt_ShiftBout1 < ShiftOut))
                    {
                        System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                        return 0;
                    }
                    else if (!(dt_ShitBin1 > ShiftIn & dt_ShitBin1 < ShiftOut) || !(dt_ShiftBout1 > ShiftIn & dt_ShiftBout1 < ShiftOut))
                    {
                        System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                        return 0;
                    }
                }

                // A PM-to-AM break has its end moved forward before the order check, so it is not
                // reported as reversed.
                if (strbrkIn1.Substring(6) == "PM" & strbrkOut1.Substring(6) == "AM")
                {
                    dt_ShiftBout1 = dt_ShiftBout1.AddDays(1);
                    if (dt_ShiftBout1 < dt_ShitBin1)
                    {
                        System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakstartTime1shouldbelessthanBreakendTime1", ci) + "');", true);
                        return 0;
                    }
                }
                else if (dt_ShiftBout1 < dt_ShitBin1)
                {
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakstartTime1shouldbelessthanBreakendTime1", ci) + "');", true);
                    return 0;
                }
            }
            else if (!string.IsNullOrEmpty(txt_BreakStartTime2.Text) && !string.IsNullOrEmpty(txt_BreakEndTime2.Text))
            {
                // Single break 2, handled with the same steps as a single break 1.
                if (txt_BreakStartTime2.Text == txt_BreakEndTime2.Text)
                {
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartandEndTimeshouldnotbeequal", ci) + "');", true);
                    return 0;
                }
                ShiftIn = Convert.ToDateTime(txt_ShiftInTime.Text);
                ShiftOut = Convert.ToDateTime(txt_ShiftOuttime.Text);
                dt_ShiftBin2 = Convert.ToDateTime(txt_BreakStartTime2.Text);
                dt_ShiftBout2 = Convert.ToDateTime(txt_BreakEndTime2.Text);
                strshiftIn = Convert.ToDateTime(txt_ShiftInTime.Text).ToString("hh:mm tt");
                strShiftout = Convert.ToDateTime(txt_ShiftOuttime.Text).ToString("hh:mm tt");
                strbrkIn2 = Convert.ToDateTime(txt_BreakStartTime2.Text).ToString("hh:mm tt");
                strbrkOut2 = Convert.ToDateTime(txt_BreakEndTime2.Text).ToString("hh:mm tt");

                if (strshiftIn.Substring(6) == "PM" & strShiftout.Substring(6) == "AM")      // For 12PM, 12AM timings
                {
                    ShiftOut = ShiftOut.AddDays(1);
                }

                // For General Shift Timing
                else if (ShiftIn > ShiftOut)
                {
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_ShiftInTimeShouldbelessthanShiftOutTime", ci) + "');", true);
                    return 0;
                }

                if (strshiftIn.Substring(6) == "PM" & strShiftout.Substring(6) == "AM")       // For 4PM, 10PM 4AM Shift
                {
                    // A break wholly after midnight moves both ends to tomorrow. A crossing break
                    // moves only its end, and a break before midnight keeps both ends on today.
                    if (strbrkIn2.Substring(6) == "AM" & strbrkOut2.Substring(6) == "AM")
                    {
                        dt_ShiftBin2 = dt_ShiftBin2.AddDays(1);
                        dt_ShiftBout2 = dt_ShiftBout2.AddDays(1);

                        if (!(dt_ShiftBin2 > ShiftIn & dt_ShiftBin2 < ShiftOut) || !(dt_ShiftBout2 > ShiftIn & dt_ShiftBout2 < ShiftOut))
                        {
                            System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                            return 0;
                        }
                    }
                    else if (strbrkIn2.Substring(6) == "PM" & strbrkOut2.Substring(6) == "AM")
                    {
                        dt_ShiftBout2 = dt_ShiftBout2.AddDays(1);

                        if (!(dt_ShiftBin2 > ShiftIn & dt_ShiftBin2 < ShiftOut) || !(dt_ShiftBout2 > ShiftIn & dt_ShiftBout2 < ShiftOut))
                        {
                            System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                            return 0;
                        }
                    }
                    else if (!(dt_ShiftBin2 > ShiftIn & dt_ShiftBin2 < ShiftOut))
                    {
                        System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                        return 0;
                    }
                }
                else       // For General Shift Timing
                {
                    if (!(dt_ShiftBin2 > ShiftIn & dt_ShiftBin2 < ShiftOut) || !(dt_ShiftBout2 > ShiftIn & dt_ShiftBout2 < ShiftOut))
                    {
                        System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                        return 0;
                    }
                    else if (!(dt_ShiftBin2 > ShiftIn & dt_ShiftBin2 < ShiftOut) || !(dt_ShiftBout2 > ShiftIn & dt_ShiftBout2 < ShiftOut))
                    {
                        System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                        return 0;
                    }
                }

                if (strbrkIn2.Substring(6) == "PM" & strbrkOut2.Substring(6) == "AM")
                {
                    dt_ShiftBout2 = dt_ShiftBout2.AddDays(1);
                    if (dt_ShiftBout2 < dt_ShiftBin2)
                    {
                        System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakstartTime2shouldbelessthanBreakendTime2", ci) + "');", true);
                        return 0;
                    }
                }
                else if (dt_ShiftBout2 < dt_ShiftBin2)
                {
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakstartTime2shouldbelessthanBreakendTime2", ci) + "');", true);
                    return 0;
                }
            }
            else if (!string.IsNullOrEmpty(txt_BreakStartTime3.Text) && !string.IsNullOrEmpty(txt_BreakEndTime3.Text))
            {
                // Single break 3, handled with the same steps as a single break 1.
                if (txt_BreakStartTime3.Text == txt_BreakEndTime3.Text)
                {
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartandEndTimeshouldnotbeequal", ci) + "');", true);
                    return 0;
                }
                ShiftIn = Convert.ToDateTime(txt_ShiftInTime.Text);
                ShiftOut = Convert.ToDateTime(txt_ShiftOuttime.Text);
                dt_ShiftBin3 = Convert.ToDateTime(txt_BreakStartTime3.Text);
                dt_ShiftBout3 = Convert.ToDateTime(txt_BreakEndTime3.Text);
                strshiftIn = Convert.ToDateTime(txt_ShiftInTime.Text).ToString("hh:mm tt");
                strShiftout = Convert.ToDateTime(txt_ShiftOuttime.Text).ToString("hh:mm tt");
                strbrkIn3 = Convert.ToDateTime(txt_BreakStartTime3.Text).ToString("hh:mm tt");
                strbrkOut3 = Convert.ToDateTime(txt_BreakEndTime3.Text).ToString("hh:mm tt");

                if (strshiftIn.Substring(6) == "PM" & strShiftout.Substring(6) == "AM")      // For 12PM, 12AM timings
                {
                    ShiftOut = ShiftOut.AddDays(1);
                }

                // For General Shift Timing
                else if (ShiftIn > ShiftOut)
                {
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_ShiftInTimeShouldbelessthanShiftOutTime", ci) + "');", true);
                    return 0;
                }

                if (strshiftIn.Substring(6) == "PM" & strShiftout.Substring(6) == "AM")       // For 4PM, 10PM 4AM Shift
                {
                    if (strbrkIn3.Substring(6) == "AM" & strbrkOut3.Substring(6) == "AM")
                    {
                        dt_ShiftBin3 = dt_ShiftBin3.AddDays(1);
                        dt_ShiftBout3 = dt_ShiftBout3.AddDays(1);

                        if (!(dt_ShiftBin3 > ShiftIn & dt_ShiftBin3 < ShiftOut) || !(dt_ShiftBout3 > ShiftIn & dt_ShiftBout3 < ShiftOut))
                        {
                            System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                            return 0;
                        }
                    }
                    else if (strbrkIn3.Substring(6) == "PM" & strbrkOut3.Substring(6) == "AM")
                    {
                        dt_ShiftBout3 = dt_ShiftBout3.AddDays(1);

                        if (!(dt_ShiftBin3 > ShiftIn & dt_ShiftBin3 < ShiftOut) || !(dt_ShiftBout3 > ShiftIn & dt_ShiftBout3 < ShiftOut))
                        {
                            System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                            return 0;
                        }
                    }
                    else if (!(dt_ShiftBin3 > ShiftIn & dt_ShiftBin3 < ShiftOut))
                    {
                        System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                        return 0;
                    }
                }
                else       // For General Shift Timing
                {
                    if (!(dt_ShiftBin3 > ShiftIn & dt_ShiftBin3 < ShiftOut) || !(dt_ShiftBout3 > ShiftIn & dt_ShiftBout3 < ShiftOut))
                    {
                        System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                        return 0;
                    }
                    else if (!(dt_ShiftBin3 > ShiftIn & dt_ShiftBin3 < ShiftOut) || !(dt_ShiftBout3 > ShiftIn & dt_ShiftBout3 < ShiftOut))
                    {
                        System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                        return 0;
                    }
                }

                if (strbrkIn3.Substring(6) == "PM" & strbrkOut3.Substring(6) == "AM")
                {
                    dt_ShiftBout3 = dt_ShiftBout3.AddDays(1);
                    if (dt_ShiftBout3 < dt_ShiftBin3)
                    {
                        System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakstartTime3shouldbelessthanBreakendTime3", ci) + "');", true);
                        return 0;
                    }
                }
                else if (dt_ShiftBout3 < dt_ShiftBin3)
                {
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakstartTime3shouldbelessthanBreakendTime3", ci) + "');", true);
                    return 0;
                }
            }
        }

        catch
        {
        }

        // Reached when every check for the chosen layout passes, when no break pair is fully
        // filled, and after an exception caught above.
        return 1;
    }

    /// <summary>
    /// Saves the shift after checking, in order: total hours were calculated, a company was chosen,
    /// the hours are in range, the half-day sessions, the breaks, and that the name and short name
    /// are unique. Each failure queues an alert and stops.
    /// </summary>
    protected void btn_Add_Click(object sender, System.EventArgs e)
    {
        // Assigned only after a successful insert.
        string strRedirect;

        // Validating Total working hours
        bool blnResult = true;
        // The total is expected as "hh:mm", which the Calculate Hours action fills in. Fewer than
        // two parts means it has not been run yet.
        string[] strtotworkhrs = txt_TotalWorkingHourrs.Text.Split(':');

        // blnResult is never changed, so a comparison with it below is the same as testing that
        // the box is checked. An empty total splits into one empty part and stops here.
        if (strtotworkhrs.Length < 2)
        {
            // Each failure alert in this handler is followed by a call to ShowMinimumWorked in the
            // page script.
            System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_ClickCalculateHours", ci) + "');ShowMinimumWorked();", true);
            return;
        }

        // Example: "08:45" gives 8 hours and 45 minutes. The minutes part is checked only for a
        // negative value.
        int totworkhrs = Convert.ToInt32(strtotworkhrs[0]);
        int totworkmin = Convert.ToInt32(strtotworkhrs[1]);
        int companyid = 0;

        // "0" is the value of the placeholder item, so the save stops unless a real company is
        // chosen.
        if (ddlCompany.SelectedValue != "0")
        {
            companyid = Convert.ToInt32(ddlCompany.SelectedValue);
        }
        else
        {
            System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_Select_Company", ci) + "');ShowMinimumWorked();", true);
            return;
        }

        // Negative parts are rejected and the hour part must stay below 24. Example: "23:59"
        // passes and "24:00" does not.
        if (totworkhrs < 0 | totworkmin < 0)
        {
            System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_Totalhoursshouldnotbeinnegative", ci) + "');ShowMinimumWorked();", true);
            return;
        }
        else if (totworkhrs >= 24)
        {
            System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_Totalworkhoursshouldlessthan23Hrs", ci) + "');ShowMinimumWorked();", true);
            return;
        }

        // Exceptions from here on, such as a session time box that fails to parse, are caught and
        // passed as text to Message.
        try
        {
            // A category value of "0" means none was selected, and it is saved as 0.
            int EmpCategory = 0;
            if (ddlEmpCatagory.SelectedValue != "0")
            {
                EmpCategory = Convert.ToInt32(ddlEmpCatagory.SelectedValue);
            }

            // An empty maximum work hours field is saved as "00:00".
            string maxhrs = "00:00";
            if (!string.IsNullOrEmpty(txtMaxShiftWorkHours.Text))
            {
                maxhrs = Convert.ToString(txtMaxShiftWorkHours.Text);
            }

            // 1 lets the break checks run. 0 means ValidateShiftHalfTimes has already queued its
            // alert.
            int strValidReturn = 0;

            // Half-session checks run only for a normal shift. Straight shifts and 24-hour shifts
            // skip them.
            if (rb24HrsShiftYes.Checked != true)
            {
                if (ckbStaightShift.Checked != true)
                {
                    // Only a normal shift, neither 24-hour nor straight, has its half sessions
                    // checked against the shift and the breaks.
                    strValidReturn = ValidateShiftHalfTimes();
                }
                else
                {
                    strValidReturn = 1;
                }
            }
            else if (rb24HrsShiftYes.Checked == blnResult)
            {
                // This is the 24-hour case, since blnResult is always true.
                strValidReturn = 1;
            }

            // When the value is 0 nothing more happens; the alert from ValidateShiftHalfTimes is
            // the whole response.
            if (strValidReturn == 1)
            {
                // Validating Break Times

                if (rb24HrsShiftYes.Checked != true)
                {
                    // A straight shift still has its breaks validated; only 24-hour shifts skip
                    // this.
                    CheckBrk = FindTotalBreakTime();
                }
                else if (rb24HrsShiftYes.Checked == blnResult)
                {
                    // A 24-hour shift is treated as having valid breaks without any check.
                    CheckBrk = 1;
                }

                // A CheckBrk of 0 ends the handler without saving, because its alert is already
                // queued.
                if (CheckBrk == 1)
                {
                    // Single quotes are doubled before the uniqueness lookup and the insert,
                    // matching how the values are stored.
                    count = objShift.CheckShiftName(companyid, txt_ShiftName.Text.Trim().Replace("'", "''"));

                    if (count == 0)
                    {
                        // The short name is looked up only once the full name is unique, so one
                        // attempt reports at most one duplicate.
                        count = objShift.CheckShiftShortName(companyid, txtShiftShortName.Text.Trim().Replace("'", "''"));
                        if (count == 0)
                        {
                            // Empty overtime limits are stored as "00:00", and empty overtime on
                            // working days is stored as 0.
                            maxot = txt_MaxOTtime.Text == "" ? "00:00" : txt_MaxOTtime.Text;
                            minot = txt_MinOTtmie.Text == "" ? "00:00" : txt_MinOTtmie.Text;
                            WorkindayOver = txt_OverTimeWorkingDays.Text == "" ? 0 : Convert.ToSingle(txt_OverTimeWorkingDays.Text);
                            // Break times are normalised to "hh:mm tt". An empty break is stored
                            // as an empty string.
                            strbrkIn1 = txt_BreakStratTime1.Text != "" ? Convert.ToDateTime(txt_BreakStratTime1.Text).ToString("hh:mm tt") : "";
                            strbrkIn2 = txt_BreakStartTime2.Text != "" ? Convert.ToDateTime(txt_BreakStartTime2.Text).ToString("hh:mm tt") : "";
                            strbrkIn3 = txt_BreakStartTime3.Text != "" ? Convert.ToDateTime(txt_BreakStartTime3.Text).ToString("hh:mm tt") : "";
                            strbrkOut1 = txt_BreakEndTime1.Text != "" ? Convert.ToDateTime(txt_BreakEndTime1.Text).ToString("hh:mm tt") : "";
                            strbrkOut2 = txt_BreakEndTime2.Text != "" ? Convert.ToDateTime(txt_BreakEndTime2.Text).ToString("hh:mm tt") : "";
                            strbrkOut3 = txt_BreakEndTime3.Text != "" ? Convert.ToDateTime(txt_BreakEndTime3.Text).ToString("hh:mm tt") : "";
                            // 0 saves the shift as non-default. It becomes 1 only when rbtnYes is
                            // checked and no cancel answer has been posted.
                            int intDefaultShift = 0;
                            // Making this the default when the company already has one needs the
                            // user to confirm. The first pass, with the hidden field empty, shows
                            // a confirm dialog and returns. The dialog re-submits with "true" or
                            // "cancel", and "cancel" saves the shift as non-default.
                            if (rbtnYes.Checked == true)
                            {
                                intDefaultShift = 1;
                                int intCount = 0;
                                intCount = objShift.SelectDefaultShiftcount(companyid);
                                // Example: the company already has one default shift, so intCount
                                // is 1, and the hidden field is empty. The prompt is shown and
                                // nothing is saved. After the user answers, the field holds "true"
                                // or "cancel" and this test is false; with "true" the shift is
                                // saved as the new default.
                                if (intCount > 0 && DefaultShiftCount.Value == string.Empty)
                                {
                                    // Returning here means no insert and no alert on this
                                    // postback. The click made by the dialog runs the whole
                                    // handler again, including every check.
                                    UpdateDefaultShift();
                                    return;
                                }
                                else if (DefaultShiftCount.Value == "cancel")
                                {
                                    // With "cancel" the shift is still saved, only without the
                                    // default flag.
                                    intDefaultShift = 0;
                                }
                            }

                            // For a normal shift the session times come from the four session
                            // boxes. ValidateShiftHalfTimes has already checked them unless the
                            // shift is a 24-hour one.
                            if (ckbStaightShift.Checked != true)
                            {
                                // A normal shift stores its own first-half and second-half session
                                // times.
                                objShift.InsertShift(companyid, 0, txt_ShiftName.Text.Trim().Replace("'", "''"), txtShiftShortName.Text.Trim().ToString().Replace("'", "''"), txt_ShiftDescription.Text.Replace("'", "''"), Convert.ToDateTime(txt_ShiftInTime.Text).ToString("hh:mm tt"), Convert.ToDateTime(txt_ShiftOuttime.Text).ToString("hh:mm tt"), Convert.ToDateTime(txt_FirstHalfStartTime.Text).ToString("hh:mm tt"), Convert.ToDateTime(txt_FirstHalfEndTime.Text).ToString("hh:mm tt"), Convert.ToDateTime(txt_SecondHalfStartTime.Text).ToString("hh:mm tt"), Convert.ToDateTime(txt_SecondHalfEndTime.Text).ToString("hh:mm tt"), txt_GraceShiftIn.Text, txt_GraceShiftOut.Text, strbrkIn1, strbrkOut1, strbrkIn2, strbrkOut2, strbrkIn3, strbrkOut3, minot, maxot, WorkindayOver, txt_TotalWorkingHourrs.Text, txtFirstHalfWorkHrs.Text, txtSecondHalfWorkHrs.Text, Emp_ID.ToString(), intDefaultShift, rbFreeScan.Checked == true ? 1 : 0, rb24HrsShiftYes.Checked == true ? 1 : 0, ckbStaightShift.Checked == true ? 1 : 0, Convert.ToString(txt_MinimumHrs.Text), Convert.ToString(txtboxBreak.Text), EmpCategory, Convert.ToString(txtspecialOTstart1.Text), Convert.ToString(txtspecialOTstart2.Text), maxhrs);
                            }
                            else if (ckbStaightShift.Checked == blnResult)
                            {

                                // A straight shift has no separate sessions, so shift in/out is
                                // stored as both session ranges.
                                objShift.InsertShift(companyid, 0, txt_ShiftName.Text.Trim().Replace("'", "''"), txtShiftShortName.Text.Trim().ToString().Replace("'", "''"), txt_ShiftDescription.Text.Replace("'", "''"), Convert.ToDateTime(txt_ShiftInTime.Text).ToString("hh:mm tt"), Convert.ToDateTime(txt_ShiftOuttime.Text).ToString("hh:mm tt"), Convert.ToDateTime(txt_ShiftInTime.Text).ToString("hh:mm tt"), Convert.ToDateTime(txt_ShiftOuttime.Text).ToString("hh:mm tt"), Convert.ToDateTime(txt_ShiftInTime.Text).ToString("hh:mm tt"), Convert.ToDateTime(txt_ShiftOuttime.Text).ToString("hh:mm tt"), txt_GraceShiftIn.Text, txt_GraceShiftOut.Text, strbrkIn1, strbrkOut1, strbrkIn2, strbrkOut2, strbrkIn3, strbrkOut3, minot, maxot, WorkindayOver, txt_TotalWorkingHourrs.Text, txtFirstHalfWorkHrs.Text, txtSecondHalfWorkHrs.Text, Emp_ID.ToString(), intDefaultShift, rbFreeScan.Checked == true ? 1 : 0, rb24HrsShiftYes.Checked == true ? 1 : 0, ckbStaightShift.Checked == true ? 1 : 0, Convert.ToString(txt_MinimumHrs.Text), Convert.ToString(txtboxBreak.Text), EmpCategory, Convert.ToString(txtspecialOTstart1.Text), Convert.ToString(txtspecialOTstart2.Text), maxhrs);
                            }
                            // After saving, the alert is followed by navigation to the shift list;
                            // location.replace keeps this page out of browser history.
                            strRedirect = "alert('" + rm.GetString("Alert_Shiftsavedsuccessfully", ci) + "');location.replace('TA_UI_Master_ShiftDetails.aspx');";
                            // alert blocks until the user dismisses it, so the navigation to the
                            // list page happens only after that.
                            System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strRedirect, true);
                        }

                        else
                        {
                            // The short name already exists in the chosen company, so nothing is
                            // saved.
                            System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_Shiftshortnamealreadyexists", ci) + "');ShowMinimumWorked();", true);
                        }
                    }
                    else
                    {
                        // The full name already exists in the chosen company, so nothing is saved.
                        System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_Shiftnamealreadyexists", ci) + "');ShowMinimumWorked();", true);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // Message comes from the base page and receives the full exception text.
            Message(ex.ToString());
        }
    }

    /// <summary>
    /// Returns 1 when the first and second half sessions fit the shift, and 0 after an alert
    /// otherwise. The first half must start at Shift In and the second half must end at Shift Out.
    /// </summary>
    private int ValidateShiftHalfTimes()
    {

        // All six boxes must parse. An exception here is not caught in this method and reaches the
        // catch in btn_Add_Click.
        string strshiftIn = Convert.ToDateTime(txt_ShiftInTime.Text).ToString("hh:mm tt");
        string strShiftout = Convert.ToDateTime(txt_ShiftOuttime.Text).ToString("hh:mm tt");
        string strfHalfStTime = Convert.ToDateTime(txt_FirstHalfStartTime.Text).ToString("hh:mm tt");
        string strfHalfEndTime = Convert.ToDateTime(txt_FirstHalfEndTime.Text).ToString("hh:mm tt");
        string strsHalfStTime = Convert.ToDateTime(txt_SecondHalfStartTime.Text).ToString("hh:mm tt");
        string strsHalfEndTime = Convert.ToDateTime(txt_SecondHalfEndTime.Text).ToString("hh:mm tt");
        // These are parsed back from the "hh:mm tt" text so they compare by time of day only, with
        // no date part.
        DateTime Fhalfendtime = DateTime.Parse(Convert.ToDateTime(txt_FirstHalfEndTime.Text).ToString("hh:mm tt"));
        DateTime Shalfstarttime = DateTime.Parse(Convert.ToDateTime(txt_SecondHalfStartTime.Text).ToString("hh:mm tt"));
        bool flag = false;

        // These tests compare formatted text, so "9:00 AM" and "09:00 AM" count as equal here,
        // unlike the raw-text tests in FindTotalBreakTime.
        if (strfHalfStTime == strfHalfEndTime)
        {
            System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_FirstHalfEndTimeandShiftInTimeshouldnotbeequal", ci) + "');", true);
            return 0;
        }
        else if (strsHalfStTime == strsHalfEndTime)
        {
            System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_SecondHalfStartTimeandShiftOutTimeshouldnotbeequal", ci) + "');", true);
            return 0;
        }

        // new DateTime() is DateTime.MinValue, which remains for any session time not assigned
        // below.
        DateTime dt_fHalfStTime = new DateTime();
        DateTime dt_fHalfEndTime = new DateTime();
        DateTime dt_sHalfStTime = new DateTime();
        DateTime dt_sHalfEndTime = new DateTime();

        // For an overnight shift, PM times stay on today and AM times move to tomorrow, so the
        // session order can be compared across midnight.
        if (strshiftIn.Substring(6) == "PM" & strShiftout.Substring(6) == "AM")
        {   // for night shift

            // An AM first-half start is left at DateTime's default value here.
            if (strfHalfStTime.Substring(6) == "PM")
            {
                // Each date is built by joining today's short date with the box text and parsing
                // it under the current culture. On an overnight shift a passing boundary check
                // forces the first-half start to equal Shift In, which is PM, so this assignment
                // always applies when the order checks run. Example: shift 10:00 PM to 06:00 AM
                // with a first half from 10:00 PM to 02:00 AM gives 22:00 today to 02:00 tomorrow.
                dt_fHalfStTime = Convert.ToDateTime(DateTime.Now.ToShortDateString() + " " + txt_FirstHalfStartTime.Text);
            }
            if (strfHalfEndTime.Substring(6) == "PM")
            {
                dt_fHalfEndTime = Convert.ToDateTime(DateTime.Now.ToShortDateString() + " " + txt_FirstHalfEndTime.Text);
            }
            else
            {
                // An AM first-half end lands on tomorrow, after the PM start.
                dt_fHalfEndTime = Convert.ToDateTime(DateTime.Now.AddDays(1).ToShortDateString() + " " + txt_FirstHalfEndTime.Text);
            }
            if (strsHalfStTime.Substring(6) == "PM")
            {
                dt_sHalfStTime = Convert.ToDateTime(DateTime.Now.ToShortDateString() + " " + txt_SecondHalfStartTime.Text);
            }
            else
            {
                // An AM second-half start lands on tomorrow; in the example, 02:30 AM comes after
                // the 02:00 AM first-half end.
                dt_sHalfStTime = Convert.ToDateTime(DateTime.Now.AddDays(1).ToShortDateString() + " " + txt_SecondHalfStartTime.Text);
            }
            if (strsHalfEndTime.Substring(6) == "AM")
            {
                // A passing boundary check forces the second-half end to equal Shift Out, which is
                // AM on an overnight shift, so this is always set when the order checks run.
                dt_sHalfEndTime = Convert.ToDateTime(DateTime.Now.AddDays(1).ToShortDateString() + " " + txt_SecondHalfEndTime.Text);
            }
        }
        else
        {
            // Same-day shift: all four session times sit on today.
            dt_fHalfStTime = Convert.ToDateTime(DateTime.Now.ToShortDateString() + " " + txt_FirstHalfStartTime.Text);
            dt_fHalfEndTime = Convert.ToDateTime(DateTime.Now.ToShortDateString() + " " + txt_FirstHalfEndTime.Text);
            dt_sHalfStTime = Convert.ToDateTime(DateTime.Now.ToShortDateString() + " " + txt_SecondHalfStartTime.Text);
            dt_sHalfEndTime = Convert.ToDateTime(DateTime.Now.ToShortDateString() + " " + txt_SecondHalfEndTime.Text);
        }

        // The sessions must line up exactly with the shift boundaries, compared as "hh:mm tt"
        // strings.
        if (strshiftIn == strfHalfStTime & strShiftout == strsHalfEndTime)
        {
            // These order checks are skipped when the shift is marked as 24 hours.
            if (dt_fHalfStTime > dt_fHalfEndTime & rb24HrsShiftYes.Checked != true)
            {
                System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_FirstHalfStartTimeShouldbelessthanFirstHalfEndTime", ci) + "');", true);
                return 0;
            }
            else if (dt_sHalfStTime < dt_fHalfEndTime & rb24HrsShiftYes.Checked != true)
            {
                // The second half may begin exactly at the first half's end, but not before it.
                // Example: a first half ending at 01:00 PM and a second half starting at 12:30 PM
                // fails.
                System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_SecondHalfStartTimeGreaterthanOrEqualToFirstHalfEndTime", ci) + "');", true);
                return 0;
            }
            else if (dt_sHalfStTime > dt_sHalfEndTime & rb24HrsShiftYes.Checked != true)
            {
                System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_SecondHalfStartTimeShouldbelessthanSecondHalfEndTime", ci) + "');", true);
                return 0;
            }

            else if (Fhalfendtime == Shalfstarttime)
            {
                // Halves that touch need no break. For example, a first half ending and a second
                // half starting at 01:00 PM set flag without looking at the breaks.
                flag = true;
            }
            else
            {

                // With a gap between the halves, one fully filled break pair must match the gap
                // exactly. Example: the first half ends at 01:00 PM and the second starts at 02:00
                // PM; a break 1 of 01:00 to 02:00 PM sets flag, while 01:00 to 01:30 PM does not.
                if (!string.IsNullOrEmpty(txt_BreakStratTime1.Text) & !string.IsNullOrEmpty(txt_BreakEndTime1.Text))
                {
                    DateTime bbrkin1 = DateTime.Parse(Convert.ToDateTime(txt_BreakStratTime1.Text).ToString("hh:mm tt"));
                    DateTime bbrkout1 = DateTime.Parse(Convert.ToDateTime(txt_BreakEndTime1.Text).ToString("hh:mm tt"));


                    // The session and break values are all parsed from "hh:mm tt" text onto
                    // today's date, so only the time of day decides the match, even on an
                    // overnight shift.
                    if (Fhalfendtime == bbrkin1 & Shalfstarttime == bbrkout1)
                    {
                        flag = true;
                    }
                }
                if (!string.IsNullOrEmpty(txt_BreakStartTime2.Text) & !string.IsNullOrEmpty(txt_BreakEndTime2.Text))
                {
                    DateTime bbrkin2 = DateTime.Parse(Convert.ToDateTime(txt_BreakStartTime2.Text).ToString("hh:mm tt"));
                    DateTime bbrkout2 = DateTime.Parse(Convert.ToDateTime(txt_BreakEndTime2.Text).ToString("hh:mm tt"));


                    if (Fhalfendtime == bbrkin2 & Shalfstarttime == bbrkout2)
                    {
                        flag = true;
                    }
                }
                if (!string.IsNullOrEmpty(txt_BreakStartTime3.Text) & !string.IsNullOrEmpty(txt_BreakEndTime3.Text))
                {
                    DateTime bbrkin3 = DateTime.Parse(Convert.ToDateTime(txt_BreakStartTime3.Text).ToString("hh:mm tt"));
                    DateTime bbrkout3 = DateTime.Parse(Convert.ToDateTime(txt_BreakEndTime3.Text).ToString("hh:mm tt"));


                    if (Fhalfendtime == bbrkin3 & Shalfstarttime == bbrkout3)
                    {
                        flag = true;
                    }
                }
            }

            // flag stays false when the halves leave a gap that no break pair fills exactly.
            if (!flag)
            {
                System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_GiveABreakTime", ci) + "');", true);
                return 0;
            }
            else
            {

                // A break may not start at a session start or end at a session end.
                if (!string.IsNullOrEmpty(txt_BreakStratTime1.Text))
                {
                    // These writes to the shared break fields serve only the comparisons here;
                    // btn_Add_Click assigns them again before the insert.
                    strbrkIn1 = Convert.ToDateTime(txt_BreakStratTime1.Text).ToString("hh:mm tt");
                    if (strfHalfStTime == strbrkIn1)
                    {
                        System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartTime1shouldnotbeequaltoFirstHalfStartTime", ci) + "');", true);
                        return 0;
                    }
                    else if (strsHalfStTime == strbrkIn1)
                    {
                        System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartTime1shouldnotbeequaltoSecondHalfStartTime", ci) + "');", true);
                        return 0;
                    }
                }
                if (!string.IsNullOrEmpty(txt_BreakEndTime1.Text))
                {
                    strbrkOut1 = Convert.ToDateTime(txt_BreakEndTime1.Text).ToString("hh:mm tt");
                    if (strfHalfEndTime == strbrkOut1)
                    {
                        System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakEndTime1shouldnotbeequaltoFirstHalfStartTime", ci) + "');", true);
                        return 0;
                    }
                    else if (strsHalfEndTime == strbrkOut1)
                    {
                        System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakEndTime1shouldnotbeequaltoSecondHalfStartTime", ci) + "');", true);
                        return 0;
                    }
                }
                if (!string.IsNullOrEmpty(txt_BreakStartTime2.Text))
                {
                    strbrkIn2 = Convert.ToDateTime(txt_BreakStartTime2.Text).ToString("hh:mm tt");
                    if (strfHalfStTime == strbrkIn2)
                    {
                        System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartTime2shouldnotbeequaltoFirstHalfStartTime", ci) + "');", true);
                        return 0;
                    }
                    else if (strsHalfStTime == strbrkIn2)
                    {
                        System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartTime2shouldnotbeequaltoSecondHalfStartTime", ci) + "');", true);
                        return 0;
                    }
                }
                if (!string.IsNullOrEmpty(txt_BreakEndTime2.Text))
                {
                    strbrkOut2 = Convert.ToDateTime(txt_BreakEndTime2.Text).ToString("hh:mm tt");
                    if (strfHalfEndTime == strbrkOut2)
                    {
                        System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakEndTime2shouldnotbeequaltoFirstHalfStartTime", ci) + "');", true);
                        return 0;
                    }
                    else if (strsHalfEndTime == strbrkOut2)
                    {
                        System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakEndTime2shouldnotbeequaltoSecondHalfStartTime", ci) + "');", true);
                        return 0;
                    }
                }
                if (!string.IsNullOrEmpty(txt_BreakStartTime3.Text))
                {
                    strbrkIn3 = Convert.ToDateTime(txt_BreakStartTime3.Text).ToString("hh:mm tt");
                    if (strfHalfStTime == strbrkIn3)
                    {
                        System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartTime3shouldnotbeequaltoFirstHalfStartTime", ci) + "');", true);
                        return 0;
                    }
                    else if (strsHalfStTime == strbrkIn3)
                    {
                        System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartTime3shouldnotbeequaltoSecondHalfStartTime", ci) + "');", true);
                        return 0;
                    }
                }
                if (!string.IsNullOrEmpty(txt_BreakEndTime3.Text))
                {
                    strbrkOut3 = Convert.ToDateTime(txt_BreakEndTime3.Text).ToString("hh:mm tt");
                    if (strfHalfEndTime == strbrkOut3)
                    {
                        System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakEndTime3shouldnotbeequaltoFirstHalfStartTime", ci) + "');", true);
                        return 0;
                    }
                    else if (strsHalfEndTime == strbrkOut3)
                    {
                        System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakEndTime3shouldnotbeequaltoSecondHalfStartTime", ci) + "');", true);
                        return 0;
                    }
                }
                // Check for break start and end times ends
                return 1;
            }
        }
        else
        {
            // Reached when the first half does not start at Shift In, or the second half does not
            // end at Shift Out. Example: shift 09:00 AM to 06:00 PM with a first half starting at
            // 09:30 AM.
            System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidShiftandShiftHalfTimes", ci) + "');", true);
            return 0;
        }
    }

    protected void btn_Cancel_Click(object sender, System.EventArgs e)
    {
        // Redirect ends the request, and nothing entered on the page is saved.
        Response.Redirect("TA_UI_Master_ShiftDetails.aspx");
    }

    /// <summary>
    /// Sets every caption from rm on each request, so Page_Load must create rm first. Label1,
    /// Label2 and lbl_hrs3 all share the "ShiftHrs" text.
    /// </summary>
    private void LoadStrings(System.Globalization.CultureInfo ci)
    {
        lbl_BreakTimings.Text = rm.GetString("ShiftTiming_BreakTimings", ci);
        lblCompany.Text = rm.GetString("EntranceMaster_Company", ci);
        lbl_EndTime1.Text = rm.GetString("OnDuty_OutTime", ci);
        lbl_EndTime2.Text = rm.GetString("OnDuty_OutTime", ci);
        lbl_EndTime3.Text = rm.GetString("OnDuty_OutTime", ci);
        lbl_GraceShiftIn.Text = rm.GetString("ShiftTiming_GraceShiftIn", ci);
        lbl_GraceShiftOut.Text = rm.GetString("ShiftTiming_GraceShiftOut", ci);
        lbl_MaximumExtraTimeforOT.Text = rm.GetString("ShiftTiming_MaximumExtraTimeForOT", ci);
        lbl_MinimumExtraTimeforOT.Text = rm.GetString("ShiftTiming_MinimumExtraTimeForOT", ci);
        lbl_OvertimeOnWorkingDays.Text = rm.GetString("ShiftTiming_OverTimeOnWorkingDays", ci);
        lbl_ShiftDescription.Text = rm.GetString("ShiftTiming_ShiftDescription", ci);
        lbl_ShiftIn.Text = rm.GetString("ShiftTiming_ShiftIn", ci);
        lbl_ShiftName.Text = rm.GetString("ShiftTiming_ShiftName", ci);
        lbl_ShiftOut.Text = rm.GetString("ShiftTiming_ShiftOut", ci);
        lbl_ShiftShortName.Text = rm.GetString("ShiftTiming_ShiftShortName", ci);

        lbl_FirstHalfStartTime.Text = rm.GetString("ShiftTiming_FirstHalfStartTime", ci);
        lbl_FirstHalfEndTime.Text = rm.GetString("ShiftTiming_FirstHalfEndTime", ci);
        lbl_SecondHalfStartTime.Text = rm.GetString("ShiftTiming_SecondHalfStartTime", ci);
        lbl_SecondHalfEndTime.Text = rm.GetString("ShiftTiming_SecondHalfEndTime", ci);

        lbl_StartTime1.Text = rm.GetString("OnDuty_InTime", ci);
        lbl_StartTime2.Text = rm.GetString("Lunch_StartTime", ci);
        lbl_StartTime3.Text = rm.GetString("OnDuty_InTime", ci);
        lbl_TotalWorkingHours.Text = rm.GetString("ShiftTiming_TotalWorkingHours", ci);
        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
        lbl_ShiftTiming.Text = rm.GetString("Masters_Shift_ShiftTiming", ci);
        lblDefaultShift.Text = rm.GetString("Masters_Shift_DefaultShift", ci);
        rbtnYes.Text = rm.GetString("ShiftSetting_Yes", ci);
        rbtnNo.Text = rm.GetString("ShiftSetting_No", ci);
        lblService.Text = rm.GetString("ShiftType", ci);
        rbFreeScan.Text = rm.GetString("FreeScan", ci);
        rbFunctionKey.Text = rm.GetString("FunctionKey", ci);
        Label1.Text = rm.GetString("ShiftHrs", ci);
        Label2.Text = rm.GetString("ShiftHrs", ci);
        lblFirstHalfWorkHrs.Text = rm.GetString("Masters_Shift_FirstHalfWorkHours", ci);
        lblSecondHalfWorkHrs.Text = rm.GetString("Masters_Shift_SecondHalfWorkHours", ci);
        lbl_hrs3.Text = rm.GetString("ShiftHrs", ci);
        // The two non-breaking spaces put space before the button text, which the link button
        // renders as markup.
        btn_Add.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        btnCalculateHrs.Text = "&nbsp;&nbsp;" + rm.GetString("Calculate_Hours", ci);
        // This assumes the dropdown already has a first item in the markup to hold the "Select"
        // text.
        ddlCompany.Items[0].Text = rm.GetString("Select", ci);
        lblBreakHours.Text = rm.GetString("Field_BreakHours", ci);
        lbl_StraightShiftReq.Text = rm.GetString("Field_StraightShift", ci);
        ckbStaightShift.Text = rm.GetString("ShiftSetting_Yes", ci);
        lbl_AttendancePresentMinHrs.Text = rm.GetString("Field_MinimumHrs", ci);

        lbl_General.Text = rm.GetString("Shift_General", ci);
        lbl24HrsShift.Text = rm.GetString("Shift_24Hrs", ci);
        lbl_ShiftTimings.Text = rm.GetString("ShiftTiming_ShiftTimings", ci);
        lbl_OverTime.Text = rm.GetString("Menu_Reports_OverTime", ci);
        rb24HrsShiftYes.Text = rm.GetString("ShiftSetting_Yes", ci);
        rb24HrsShiftNo.Text = rm.GetString("ShiftSetting_No", ci);
        lbl_MaxShiftWorkHours.Text = rm.GetString("ShiftAdd_MaxShiftWorkHours", ci);
        lblEmpCategory.Text = rm.GetString("lblEmpCategory", ci);
        // The category dropdown is given its "Select" text in the same way, even for packages
        // where no categories are bound.
        ddlEmpCatagory.Items[0].Text = rm.GetString("Select", ci);

        lblImportNote.Text = rm.GetString("Field_ImportantNote", ci);
    }

    private void BindingEmployeeCategory()
    {
        // Employee categories are loaded only for package "155", the same package that shows the
        // extra shift options.
        if (Convert.ToString(Session["packageID"]) != "" & Convert.ToString(Session["packageID"]) == "155")
        {
            System.Data.DataSet dsCategory = new System.Data.DataSet();
            // The category lookup is called with an empty string.
            dsCategory = objEmployee.SelectCategoryDetailsEmployee("");
            if (dsCategory != null)
            {
                if (dsCategory.Tables[0].Rows.Count > 0)
                {
                    ddlEmpCatagory.DataSource = dsCategory;
                    ddlEmpCatagory.DataTextField = "CategoryName";
                    ddlEmpCatagory.DataValueField = "CategoryId";
                    ddlEmpCatagory.DataBind();
                }
                // DataBind has already created the list items from the data, so the title loop
                // below reads only those items.
                dsCategory.Dispose();
                foreach (System.Web.UI.WebControls.ListItem item in ddlEmpCatagory.Items)
                    item.Attributes.Add("title", item.Text);
            }

        }


    }

    /// <summary>
    /// Checks the "addPrv" right on rights id 19 for the session's user group. An empty first table
    /// means no add right.
    /// </summary>
    private void UserRights()
    {
        // Users without add rights on this menu are redirected away before any page work.
        ds_Checkuser = objCheckUser.checkRights(19, Convert.ToInt32(Session["userGroup_Id"]), "addPrv");
        // Response.Redirect with one argument ends the response, so nothing else on the page runs
        // for such a user.
        if (ds_Checkuser.Tables[0].Rows.Count == 0)
            Response.Redirect("MasterLandingPage.aspx");
    }


    /// <summary>
    /// The question text is a fixed English string, not taken from rm. Assigning window.onload
    /// replaces any onload handler set earlier on the page.
    /// </summary>
    private void UpdateDefaultShift()
    {
        // The confirm dialog writes its answer into the hidden field and clicks Save again, which
        // re-runs btn_Add_Click with DefaultShiftCount set.
        string confirmValue = @"<script language='javascript' type='text/javascript'>
        window.onload=function()
        {
            objHiddenField = document.getElementById('" + DefaultShiftCount.ClientID + @"');
            objSubmit = document.getElementById('" + btn_Add.ClientID + @"');            
            if(confirm('Default Shift Already Defined For This Company,Do You want to replace?') == true)            
            {
                objHiddenField.value = 'true';
                objSubmit.click();                
            }
            else
            {                
                objHiddenField.value = 'cancel';
                objSubmit.click();                
            }
        }
        </script>";

        // This is registered through Page.ClientScript under the key "Confirm", separate from the
        // "Alert" scripts. It carries its own script tags, so the overload that adds tags is not
        // used.
        Page.ClientScript.RegisterStartupScript(GetType(), "Confirm", confirmValue);
    }
    protected System.Web.Profile.DefaultProfile Profile
    {
        // Gives typed access to the current user's profile by casting Context.Profile.
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }
    protected ASP.global_asax ApplicationInstance
    {
        // Gives typed access to the application object by casting Context.ApplicationInstance to
        // the global_asax class.
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }
}
