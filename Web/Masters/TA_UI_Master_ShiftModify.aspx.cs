/*
 * Edits one stored shift, picked by the SID query value, and writes it back through InsertShift.
 * Page_Load sets the resource language and checks the modify right. On first load it binds the
 * company and category lists and fills the form from SelectShiftById, and DisableControls, run on
 * every request, locks key fields for users other than SuperAdmin when CheckShift_Delete returns a
 * positive count. On Save, btn_Save_Click checks the total, then, unless the shift is a 24-hour
 * one, runs ValidateShiftHalfTimes for split shifts and FindTotalBreakTime, each returning 1 to go
 * on or 0 after queuing an alert.
 */
using System;
using System.Web;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;
using System.Data;
using System.Globalization;
using System.Resources;
using System.Threading;
using DataAccessLayer;
    
    /// <summary>
    /// A new instance of this class serves each request, so the plain fields near the end hold
    /// values for one request only. Anything that must survive a postback is kept in controls, view
    /// state, hidden fields or the session. The protected control fields below are filled by the
    /// page framework from the markup controls that have the same ids, so renaming one here without
    /// the markup leaves it null.
    /// </summary>
    public class Masters_TA_UI_Master_ShiftModify : Base.BasePage, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// Control fields: each must keep the id of its markup control. Several of them are written
        /// by script built in this class, through ClientID or by the client functions named in
        /// Page_Load.
        /// </summary>
        protected Label lbl_ShiftTiming;
        protected SiteMapPath site;
        protected Label lbl_IndicatesMandatoryFields;
        protected HiddenField Hidden1;
        /// <summary>
        /// Carries the answer to the default-shift confirm between two Save postbacks. It is empty
        /// until the prompt has been shown, and then holds 'true' or 'cancel' as written by the
        /// script built in UpdateDefaultShift. btn_Save_Click reads it only when the Yes default
        /// radio button is checked.
        /// </summary>
        protected HiddenField DefaultShiftCount;
        protected Label lbl_General;
        protected Label lblCompany;
        protected DropDownList ddlCompany;
        protected Label lblDefaultShift;
        protected RadioButton rbtnYes;
        protected RadioButton rbtnNo;
        protected Label lblStraightShift;
        /// <summary>
        /// Drives two paths. GetShiftDetails fills only the minimum hours and break hours for a
        /// straight shift. btn_Save_Click skips ValidateShiftHalfTimes for it and sends shift in
        /// and shift out in place of the four half times. DisableControls does not lock it, so it
        /// can change on a shift whose other fields are locked.
        /// </summary>
        protected CheckBox ckbStaightShift;
        protected Label lbl24HrsShift;
        /// <summary>
        /// Yes makes btn_Save_Click skip both ValidateShiftHalfTimes and FindTotalBreakTime, so a
        /// 24-hour shift is saved without half-time or break checks. Unless the straight-shift box
        /// is also checked, the four half boxes must still parse as times, because the split-shift
        /// InsertShift call converts each of them.
        /// </summary>
        protected RadioButton rb24HrsShiftYes;
        protected RadioButton rb24HrsShiftNo;
        protected Label lbl_ShiftName;
        protected TextBox txt_ShiftName;
        protected Label lbl_ShiftShortName;
        protected TextBox txtShiftShortName;
        protected Label lbl_ShiftDescription;
        protected TextBox txt_ShiftDescription;
        protected Label lblService;
        protected HtmlGenericControl lblshiftType;
        /// <summary>
        /// The pair maps to one flag. InsertShift receives 1 when free scan is checked and 0
        /// otherwise, and GetShiftDetails sets one of the two from the ShiftType column, where true
        /// means free scan.
        /// </summary>
        protected RadioButton rbFreeScan;
        protected RadioButton rbFunctionKey;
        protected HtmlGenericControl lblshiftType1;
        protected Label lbl_AttendancePresentMinHrs;
        /// <summary>
        /// Sent to InsertShift as typed, without any check. For a split shift GetShiftDetails
        /// clears this box and txtboxBreak, so an unchanged split shift saves both as empty text.
        /// </summary>
        protected TextBox txt_MinimumHrs;
        protected Label lblBreakHours;
        protected TextBox txtboxBreak;
        protected HtmlGenericControl straightShiftParameters;
        protected Label lblEmpCategory;
        protected DropDownList ddlEmpCatagory;
        protected HtmlGenericControl divNordanixShifts;
        protected Label lbl_ShiftTimings;
        protected Label lbl_ShiftIn;
        protected TextBox txt_ShiftInTime;
        protected Label lbl_ShiftOut;
        protected TextBox txt_ShiftOuttime;
        protected Label lbl_GraceShiftIn;
        protected TextBox txt_GraceShiftIn;
        protected Label lbl_GraceShiftOut;
        protected TextBox txt_GraceShiftOut;
        protected Label lbl_FirstHalfStartTime;
        protected TextBox txt_FirstHalfStartTime;
        protected Label lbl_FirstHalfEndTime;
        protected TextBox txt_FirstHalfEndTime;
        protected Label lbl_SecondHalfStartTime;
        protected TextBox txt_SecondHalfStartTime;
        protected Label lbl_SecondHalfEndTime;
        protected TextBox txt_SecondHalfEndTime;
        protected Label lblFirstHalfWorkHrs;
        protected TextBox txtFirstHalfWorkHrs;
        protected Label Label1;
        protected Label lblSecondHalfWorkHrs;
        protected TextBox txtSecondHalfWorkHrs;
        protected Label Label2;
        protected Label lbl_MaxShiftWorkHours;
        protected TextBox txtMaxShiftWorkHours;
        protected HtmlGenericControl divFirstAndSecondSession;
        protected Label lbl_BreakTimings;
        protected Label lbl_StartTime1;
        protected TextBox txt_BreakStratTime1;
        protected Label lbl_EndTime1;
        protected TextBox txt_BreakEndTime1;
        protected Label lbl_StartTime2;
        protected TextBox txt_BreakStartTime2;
        protected Label lbl_EndTime2;
        protected TextBox txt_BreakEndTime2;
        protected Label lbl_StartTime3;
        protected TextBox txt_BreakStartTime3;
        protected Label lbl_EndTime3;
        protected TextBox txt_BreakEndTime3;
        protected HtmlGenericControl Div_Break;
        protected Label lbl_OverTime;
        protected Label lblSpecialOvertime;
        /// <summary>
        /// The two special overtime boxes are shown only for package 156, but they are always
        /// posted and saved as typed. GetShiftDetails fills them only when the stored value is
        /// neither empty nor '00:00'.
        /// </summary>
        protected TextBox txtspecialOTstart1;
        protected Label Label4;
        protected HtmlGenericControl divspOT1;
        protected Label Label3;
        protected TextBox txtspecialOTstart2;
        protected Label Label5;
        protected HtmlGenericControl divspOT2;
        protected Label lbl_MinimumExtraTimeforOT;
        protected TextBox txt_MinOTtmie;
        protected Label lbl_MaximumExtraTimeforOT;
        protected TextBox txt_MaxOTtime;
        protected Label lbl_OvertimeOnWorkingDays;
        protected TextBox txt_OverTimeWorkingDays;
        protected RangeValidator RngOverTimeWorkingDays;
        protected Label lbl_TotalWorkingHours;
        /// <summary>
        /// btn_Save_Click splits this text on ':' into hours and minutes. It rejects empty text,
        /// negative parts and 24 hours or more, so '7:45' passes and '24:00' does not. The text is
        /// then also passed to InsertShift as it stands.
        /// </summary>
        protected TextBox txt_TotalWorkingHourrs;
        protected Label lbl_hrs3;
        protected LinkButton btnCalculateHrs;
        protected LinkButton btn_Save;
        protected LinkButton btn_Cancel;
        protected Label lblImportNote;
        protected Label lblnotes1;
        protected Label lblnotes2;

        /// <summary>
        /// Only BindingEmployeeCategory uses this object, to list the employee categories for
        /// package 155.
        /// </summary>
        EmployeeEventData objEmployee = new EmployeeEventData();
        /// <summary>
        /// objCheckUser and ds_Checkuser serve UserRights alone. The data set keeps the rows of the
        /// rights check, and an empty first table sends the user away before anything is loaded.
        /// </summary>
        Cls_CheckUser objCheckUser = new Cls_CheckUser();
        DataSet ds_Checkuser = new DataSet();
        /// <summary>
        /// Two separate ShiftEvenData objects are kept. obj_Shift reads the record in
        /// GetShiftDetails and runs the CheckShift_Delete count in DisableControls, while objShift
        /// lists the companies, runs the name and default-shift checks and calls InsertShift.
        /// </summary>
        ShiftEvenData obj_Shift = new ShiftEvenData();
        ShiftEvenData objShift = new ShiftEvenData();
        /// <summary>
        /// objCommon supplies the menu call made on first load and the licence check for page 185
        /// made on every request.
        /// </summary>
        cls_Common objCommon = new cls_Common();
        /// <summary>
        /// Read from the session on every load. The exact text 'SuperAdmin' exempts the user from
        /// DisableControls, and the value is also passed to SelectCompany when the company list is
        /// built.
        /// </summary>
        string gstrUserGroupName = string.Empty;
        /// <summary>
        /// Typed accessors that hide the base Profile and ApplicationInstance members with new,
        /// casting the request's objects to the generated profile and application types.
        /// </summary>
        protected new DefaultProfile Profile { get => (DefaultProfile)this.Context.Profile; }
        protected new ASP.global_asax ApplicationInstance { get => (ASP.global_asax)this.Context.ApplicationInstance; }
        /// <summary>
        /// Runs on every request, postback included, so the language, rights check and shift id are
        /// fixed again before any click handler uses them.
        /// </summary>
        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);
            // The session language string is used as the resource base name, so each language maps
            // to its own resource set in App_GlobalResources.
            String strCurrentLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
            rm = new ResourceManager(strCurrentLanguage, System.Reflection.Assembly.Load("App_GlobalResources"));
            // ci is the thread culture at load time and is passed to most rm.GetString calls. The
            // calls that build SetAlertMessages below pass no culture, so ResourceManager uses the
            // thread's UI culture for them, which can differ from ci.
            ci = Thread.CurrentThread.CurrentCulture;
            // The breadcrumb uses the site map provider named in the session, so the trail follows
            // whichever provider was stored for the user. An absent value gives an empty provider
            // name.
            site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
            // LoadStrings needs rm and ci from the lines above. It also writes Items[0] of
            // ddlCompany and ddlEmpCatagory, so both lists must hold at least one item at this
            // point, or the indexer throws ArgumentOutOfRangeException.
            LoadStrings(ci);
            // Emp_ID is later sent to InsertShift as text. An absent EmpAutoID session value
            // converts to 0.
            Emp_ID = Convert.ToInt32(Session["EmpAutoID"]);
            gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);
            // The rights check comes before anything is loaded, so a user without modify rights is
            // redirected before any shift data is read.
            UserRights();
            // The shift id comes from the "SID" query value; when it is absent Convert.ToInt16
            // gives 0, and a non-numeric value throws here.
            ShiftId =Convert.ToInt16(Request.QueryString["SID"]);
            // Binding and loading run only on the first request. On postbacks the controls keep
            // what was posted, so GetShiftDetails never overwrites the user's edits while a save
            // is being handled.
            if (!Page.IsPostBack)
            {
                // The client scripts read the time format from this hidden field, so it is set
                // only on first load and survives postbacks through view state.
                Hidden1.Value = Convert.ToString(Session["ITimeFormat"]);
                ddlCompany.Focus();
                // Companies and categories are bound before GetShiftDetails, because that method
                // sets SelectedValue on these lists and needs their items to be present.
                CompanyBinding();
                // For any package other than '155' this call binds nothing, and the category list
                // keeps the items declared in the markup.
                BindingEmployeeCategory();
                GetShiftDetails();
                // The alert texts are passed to client functions as single-quoted JavaScript
                // strings, so a translated text containing a quote would end the string early.
                string strStartup = "";
                strStartup += "<script language='javascript'>";
                // Each of these three client functions receives one translated text as its only
                // argument, and they are called before SetAlertMessages receives the full list
                // below.
                strStartup = strStartup + "ChMaxLengthh('" + rm.GetString("Alert_Maximumlengthis250", ci) + "');";
                strStartup = strStartup + "InvalidFun('" + rm.GetString("Alert_InvalidBreaTime", ci) + "');";
                strStartup = strStartup + "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
                // The order of the arguments must match the parameter order of the client function
                // SetAlertMessages; adding or moving a text here means changing that function too.
                strStartup = strStartup + "SetAlertMessages('" + rm.GetString("Alert_Select_Company") + "','" + rm.GetString("Alert_EnterShiftName") + "','" + rm.GetString("Alert_EnterShiftShortName")
                    + "','" + rm.GetString("Alert_EnterShiftIntime") + "','" + rm.GetString("Alert_EnterShiftOuttime")
                    + "','" + rm.GetString("Alert_Selectfirsthalfstarttime") + "'," + "'" + rm.GetString("Alert_Selectfirsthalfendtime")
                    + "','" + rm.GetString("Alert_Selectsecondhalfstarttime") + "','" + rm.GetString("Alert_Selectsecondhalfendtime")
                    + "','" + rm.GetString("Alert_SelectBreakEndTime1") + "','" + rm.GetString("Alert_SelectBreakStartTime1") + "','" + rm.GetString("Alert_SelectBreakEndTime2") + "'," + "'" + rm.GetString("Alert_SelectBreakStartTime2")
                    + "','" + rm.GetString("Alert_SelectBreakEndTime3") + "','" + rm.GetString("Alert_SelectBreakStartTime3")
                    + "','" + rm.GetString("Alert_ClickCalculateHours") + "','" + rm.GetString("Alert_ConfirmSave")
                    + "','" + rm.GetString("Alert_InValidTimeFormats")
                    + "','" + rm.GetString("GraceShiftIn") + "','" + rm.GetString("GraceShiftOut") + "','" + rm.GetString("EnterminOT") + "','" + rm.GetString("EntermaxOT")
                    + "','" + rm.GetString("Alert_EntervalidGraceShiftIn") + "','" + rm.GetString("Alert_EntervalidGraceShiftOut") + "','" + rm.GetString("Alert_EntervalidMinimumExtraTimeForOT") + "','" + rm.GetString("Alert_EnterMaximumExtraTimeForOT") + "'"
                    +",'" + rm.GetString("Alert_MaximumExtraTimeForOTMinimum") + "','" + rm.GetString("Alert_EnterOverTimeOnWorkingDays") + "','" + rm.GetString("Alert_EntervaliddatainOverTimeOnWorkingDays") + "','" + rm.GetString("Alert_EnterMinimumExtraTimeForOT") + "','" + rm.GetString("Alert_MaximumExtraTimeForOT") + "');";
                strStartup += "</script>";
                // Page.RegisterStartupScript renders this block near the end of the form, after
                // the controls it refers to. The key SetAlertMessages keeps the same block from
                // being added twice in one request.
                Page.RegisterStartupScript("SetAlertMessages", strStartup);
                // objCommon.menu gets the menu name and the text '19'. The same number 19 is the
                // page id passed to checkRights in UserRights.
                objCommon.menu("ShiftMaster", "19");
            }
            // DisableControls runs after GetShiftDetails on first load, so its "No Shift" and
            // "NOS" checks see the loaded values; on postbacks they see the posted text.
            DisableControls();


            //For Hiding the shift type as page right is blocked - Department also may required that 
            //To check whether page rights are blocked which are blocked then hide the ratio buttons

             payrollConfig = objCommon.CheckPageExistsInLicense(185);
            // When licence page 185 is present, both shift type blocks are hidden; the radio
            // buttons stay on the page and their values are still saved.
            if (payrollConfig == 1)
            {
                lblshiftType.Style.Add("display", "none");
                lblshiftType1.Style.Add("display", "none");

            }

            // All package-specific sections are hidden first and then shown again only for the
            // matching package, so any package id not listed keeps them hidden.
            divNordanixShifts.Style.Add("display", "none");
            divspOT1.Style.Add("display", "none");
            divspOT2.Style.Add("display", "none");

            // Package "155" shows the category section and "156" shows the two special overtime
            // fields; other ids leave both hidden.
            if (Convert.ToString(Session["packageID"]) != "")
            {
                switch (Convert.ToString(Session["packageID"]))
                {
                    case "155":
                        // Adding display with an empty value replaces the 'none' set above for the
                        // same key, so the element falls back to the display it has from its
                        // markup or stylesheet.
                        divNordanixShifts.Style.Add("display", "");
                        break;
                    case "156":
                        divspOT1.Style.Add("display", "");
                        divspOT2.Style.Add("display", "");
                        break;
                }
            }
            // Convert.ToInt32 throws FormatException if packageID is non-empty but not a number,
            // for example '15a'. The empty test only keeps an absent value away from it.
            if (Convert.ToString(Session["packageID"]) != "")
            {
                // Packages below 159 hide the maximum shift work hours field; the value is still
                // read on save and sent as "00:00" when empty.
                if (Convert.ToInt32(Session["packageID"]) < 159)
                {
                    // For example package 155 or 156 hides the field here, while 159 or any higher
                    // id shows it.
                    lbl_MaxShiftWorkHours.Style.Add("display", "none");
                    txtMaxShiftWorkHours.Style.Add("display", "none");
                }
            }
        }

        /// <summary>
        /// Bind the companies
        /// </summary>
        private void CompanyBinding()
        {
            DataSet dscompany = new DataSet();
            // SelectCompany gets the user group name, the LevelRights session value and 0. The
            // result must carry CompanyName and CompanyId columns for the binding below, and an
            // empty first table leaves the list as declared in the markup.
            dscompany = objShift.SelectCompany(gstrUserGroupName, Convert.ToString(Session["LevelRights"]), 0);
            // Tables[0] is read after the null check, so a data set without tables would throw
            // here.
            if (dscompany != null && dscompany.Tables[0].Rows.Count > 0)
            {
                ddlCompany.DataSource = dscompany;
                ddlCompany.DataTextField = "CompanyName";
                ddlCompany.DataValueField = "CompanyId";
                ddlCompany.DataBind();
            }
            //To Set for Tooltip 
            foreach (ListItem item in ddlCompany.Items)
            {
                // Each item gets a title equal to its text, so the browser shows the full company
                // name on hover even when the list is too narrow for it. The loop also covers any
                // items that came from the markup.
                item.Attributes.Add("title", item.Text);
            }
        }

        /// <summary>
        /// Function for disable the controls
        /// </summary>
        private void DisableControls()
        {
            // The comparison is exact and case-sensitive, so only 'SuperAdmin' skips the lock.
            // Every other group, an empty one included, goes through the count below on every
            // request.
            if (gstrUserGroupName != "SuperAdmin")
            {
                // CheckShift_Delete returns a count for this shift id. Any value above 0 locks the
                // fields below, while 0 or less leaves the whole form editable.
                int _count = obj_Shift.CheckShift_Delete(ShiftId);
                if (_count > 0)
                {
                    // A disabled control is not posted back, so the browser cannot send a changed
                    // value for these fields. Grace times, break times, the 24-hour and
                    // straight-shift choices, the category, the special overtime fields and the
                    // maximum shift work hours stay editable.
                    ddlCompany.Enabled = false;
                    txt_FirstHalfEndTime.Enabled = false;
                    txt_MaxOTtime.Enabled = false;
                    txt_SecondHalfEndTime.Enabled = false;
                    txt_SecondHalfStartTime.Enabled = false;
                    txt_ShiftDescription.Enabled = false;
                    txt_ShiftInTime.Enabled = false;
                    // The name and short name are locked only for the built-in "No Shift" / "NOS"
                    // record; other shifts in use keep their names editable.
                    if (txt_ShiftName.Text == "No Shift")
                    {
                        txt_ShiftName.Enabled = false;
                    }
                    txt_ShiftOuttime.Enabled = false; ;
                    if (txtShiftShortName.Text == "NOS")
                    {
                        txtShiftShortName.Enabled = false;
                    }
                    txt_MinOTtmie.Enabled = false;
                    txt_OverTimeWorkingDays.Enabled = false;
                    txt_FirstHalfStartTime.Enabled = false;
                    // Both radio pairs are locked as well, so the shift type and the default flag
                    // keep their loaded values while the count is positive. The 24-hour pair is
                    // not part of this list.
                    rbFreeScan.Enabled = false;
                    rbFunctionKey.Enabled = false;
                    rbtnYes.Enabled = false;
                    rbtnNo.Enabled = false;
                }
            }
        }



        /// <summary>
        /// Function for binding employee category
        /// </summary>
        void BindingEmployeeCategory()
        {
            // Categories are loaded only for package '155', the same package for which Page_Load
            // shows the category section.
            if (Convert.ToString(Session["packageID"]) != "" && Convert.ToString(Session["packageID"]) == "155")
            {
                DataSet dsdept = new DataSet();
                // SelectCategoryDetailsEmployee is called with an empty string, and its rows must
                // carry CategoryName and CategoryId for the binding below.
                dsdept = objEmployee.SelectCategoryDetailsEmployee("");
                if (dsdept != null)
                {
                    if (dsdept.Tables[0].Rows.Count > 0)
                    {
                        ddlEmpCatagory.DataSource = dsdept;
                        ddlEmpCatagory.DataTextField = "CategoryName";
                        ddlEmpCatagory.DataValueField = "CategoryId";
                        ddlEmpCatagory.DataBind();
                    }
                    // The data set is disposed after DataBind; the list has already copied its
                    // items, so the tooltip loop below still works.
                    dsdept.Dispose();
                    //To Set for Tooltip 
                    foreach (ListItem item in ddlEmpCatagory.Items)
                    {
                        item.Attributes.Add("title", item.Text);
                    }
                }
            }
        }

        /// <summary>
        /// Function Get Selected shift details
        /// </summary>
        
        private void GetShiftDetails()
        {
            // Any exception inside this block stops the load at the failing line. Controls filled
            // before it keep their new values, later ones stay empty, and the full exception text,
            // stack trace included, is passed to Message.
            try
            {
                DataSet ds = obj_Shift.SelectShiftById(ShiftId);
                // With no matching row the form stays empty and the page still renders.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Convert.ToString never returns null for a cell (DBNull becomes ""), so only
                    // the empty check excludes the value here.
                    if (Convert.ToString(ds.Tables[0].Rows[0]["empCategory"]) != null && Convert.ToString(ds.Tables[0].Rows[0]["empCategory"]) != "")
                    {
                        // If the stored id is not among the list's items, this assignment throws,
                        // and the catch skips every field after it, the company and the names
                        // included.
                        ddlEmpCatagory.SelectedValue = Convert.ToString(ds.Tables[0].Rows[0]["empCategory"]);
                    }
                    // Setting SelectedValue to an id that is not in the bound list throws, and the
                    // catch below then reports it.
                    ddlCompany.SelectedValue = Convert.ToString(ds.Tables[0].Rows[0]["Level_Id"]);
                    // Names are stored HTML-encoded, so they are decoded before being shown in the
                    // text boxes.
                    txt_ShiftName.Text = Server.HtmlDecode(Convert.ToString(ds.Tables[0].Rows[0]["Shift_Name"]));
                    txtShiftShortName.Text = Server.HtmlDecode(Convert.ToString(ds.Tables[0].Rows[0]["Shift_ShortName"]));
                    txt_ShiftDescription.Text = Server.HtmlDecode(Convert.ToString(ds.Tables[0].Rows[0]["Shift_Description"]));
                    // Only the exact text "False" selects No; any other value, including an empty
                    // cell, selects Yes.
                    if (Convert.ToString(ds.Tables[0].Rows[0]["DefaultShift"]) == "False")
                    {
                        rbtnNo.Checked = true;
                    }
                    else
                    {
                        rbtnYes.Checked = true;
                    }
                    // Each DateTime is assigned only inside its non-empty branch, and it is used
                    // only to reformat the stored time for display.
                    DateTime dt_Shin, dt_Shinout, dt_FhInTime, dt_FhOutTime, dt_ShInTime, dt_ShOutTime, dt_BrkInTime1, dt_BrkOutTime1,
                    dt_BrkInTime2, dt_BrkOutTime2, dt_BrkInTime3, dt_BrkOutTime3;
                    if (Convert.ToString(ds.Tables[0].Rows[0]["Shift_StartTime"]) != "")
                    {
                        // Convert.ToDateTime returns a stored DateTime as it is, or parses stored
                        // text in the current culture. The MTimeFormat session pattern then sets
                        // the text shown. An empty pattern falls back to the general format, which
                        // shows the date as well, and the save's Convert.ToDateTime must be able
                        // to read back whatever pattern is used.
                        dt_Shin = Convert.ToDateTime(ds.Tables[0].Rows[0]["Shift_StartTime"]);
                        txt_ShiftInTime.Text = dt_Shin.ToString(Convert.ToString(Session["MTimeFormat"]));
                    }
                    if (Convert.ToString(ds.Tables[0].Rows[0]["Shift_EndTime"]) != "")
                    {
                        dt_Shinout = Convert.ToDateTime(ds.Tables[0].Rows[0]["Shift_EndTime"]);
                        txt_ShiftOuttime.Text = dt_Shinout.ToString(Convert.ToString(Session["MTimeFormat"]));
                    }
                    // Grace times are copied as stored text without the MTimeFormat reformatting,
                    // and btn_Save_Click sends the grace boxes back exactly as they stand.
                    txt_GraceShiftIn.Text = Convert.ToString(ds.Tables[0].Rows[0]["Shift_GraceInTime"]);
                    txt_GraceShiftOut.Text = Convert.ToString(ds.Tables[0].Rows[0]["Shift_GraceOutTime"]);

                    // A straight shift stores only a minimum present time and break hours, so the
                    // half-day and break fields are not loaded for it.
                    if (ds.Tables[0].Rows[0]["isStraightShift"].ToString() == "True")
                    {
                        ckbStaightShift.Checked = true;
                        txt_MinimumHrs.Text = Convert.ToString(ds.Tables[0].Rows[0]["straightPresentTime"]);
                        txtboxBreak.Text = Convert.ToString(ds.Tables[0].Rows[0]["BreakHours"]);
                        // Lets the client show or hide the straight shift fields to match the
                        // checkbox that was just set.
                        Alert_ShowMinimumWorked();
                    }
                    else
                    {

                        // Half times and break times use the same MTimeFormat display. An empty
                        // column leaves its box empty; FindTotalBreakTime reads an empty break box
                        // as no break, while ValidateShiftHalfTimes cannot parse an empty half
                        // box.
                        if (Convert.ToString(ds.Tables[0].Rows[0]["Shift_FirstHalf_StartTime"]) != "")
                        {
                            dt_FhInTime = Convert.ToDateTime(ds.Tables[0].Rows[0]["Shift_FirstHalf_StartTime"]);
                            txt_FirstHalfStartTime.Text = dt_FhInTime.ToString(Convert.ToString(Session["MTimeFormat"]));
                        }
                        if (Convert.ToString(ds.Tables[0].Rows[0]["Shift_FirstHalf_EndTime"]) != "")
                        {
                            dt_FhOutTime = Convert.ToDateTime(ds.Tables[0].Rows[0]["Shift_FirstHalf_EndTime"]);
                            txt_FirstHalfEndTime.Text = dt_FhOutTime.ToString(Convert.ToString(Session["MTimeFormat"]));
                        }
                        if (Convert.ToString(ds.Tables[0].Rows[0]["Shift_SecondHalf_StartTime"]) != "")
                        {
                            dt_ShInTime = Convert.ToDateTime(ds.Tables[0].Rows[0]["Shift_SecondHalf_StartTime"]);
                            txt_SecondHalfStartTime.Text = dt_ShInTime.ToString(Convert.ToString(Session["MTimeFormat"]));
                        }
                        if (Convert.ToString(ds.Tables[0].Rows[0]["Shift_SecondHalf_EndTime"]) != "")
                        {
                            dt_ShOutTime = Convert.ToDateTime(ds.Tables[0].Rows[0]["Shift_SecondHalf_EndTime"]);
                            txt_SecondHalfEndTime.Text = dt_ShOutTime.ToString(Convert.ToString(Session["MTimeFormat"]));
                        }
                        if (Convert.ToString(ds.Tables[0].Rows[0]["Shift_BreakStartTime1"]) != "")
                        {
                            dt_BrkInTime1 = Convert.ToDateTime(ds.Tables[0].Rows[0]["Shift_BreakStartTime1"]);
                            txt_BreakStratTime1.Text = dt_BrkInTime1.ToString(Convert.ToString(Session["MTimeFormat"]));
                        }
                        if (Convert.ToString(ds.Tables[0].Rows[0]["Shift_BreakEndTime1"]) != "")
                        {
                            dt_BrkOutTime1 = Convert.ToDateTime(ds.Tables[0].Rows[0]["Shift_BreakEndTime1"]);
                            txt_BreakEndTime1.Text = dt_BrkOutTime1.ToString(Convert.ToString(Session["MTimeFormat"]));
                        }
                        if (Convert.ToString(ds.Tables[0].Rows[0]["Shift_BreakStartTime2"]) != "")
                        {
                            dt_BrkInTime2 = Convert.ToDateTime(ds.Tables[0].Rows[0]["Shift_BreakStartTime2"]);
                            txt_BreakStartTime2.Text = dt_BrkInTime2.ToString(Convert.ToString(Session["MTimeFormat"]));
                        }
                        if (Convert.ToString(ds.Tables[0].Rows[0]["Shift_BreakEndTime2"]) != "")
                        {
                            dt_BrkOutTime2 = Convert.ToDateTime(ds.Tables[0].Rows[0]["Shift_BreakEndTime2"]);
                            txt_BreakEndTime2.Text = dt_BrkOutTime2.ToString(Convert.ToString(Session["MTimeFormat"]));
                        }
                        if (Convert.ToString(ds.Tables[0].Rows[0]["Shift_BreakStartTime3"]) != "")
                        {
                            dt_BrkInTime3 = Convert.ToDateTime(ds.Tables[0].Rows[0]["Shift_BreakStartTime3"]);
                            txt_BreakStartTime3.Text = dt_BrkInTime3.ToString(Convert.ToString(Session["MTimeFormat"]));
                        }
                        if (Convert.ToString(ds.Tables[0].Rows[0]["Shift_BreakEndTime3"]) != "")
                        {
                            dt_BrkOutTime3 = Convert.ToDateTime(ds.Tables[0].Rows[0]["Shift_BreakEndTime3"]);
                            txt_BreakEndTime3.Text = dt_BrkOutTime3.ToString(Convert.ToString(Session["MTimeFormat"]));
                        }
                        // The half work-hour columns are copied as stored text. The save sends
                        // these boxes back as typed, without checking them against the half times.
                        if (Convert.ToString(ds.Tables[0].Rows[0]["Shift_FirstHalfWorkingHours"]) != "")
                        {
                            txtFirstHalfWorkHrs.Text = Convert.ToString(ds.Tables[0].Rows[0]["Shift_FirstHalfWorkingHours"]);
                        }
                        if (Convert.ToString(ds.Tables[0].Rows[0]["Shift_SecondHalfWorkingHours"]) != "")
                        {
                            txtSecondHalfWorkHrs.Text = Convert.ToString(ds.Tables[0].Rows[0]["Shift_SecondHalfWorkingHours"]);
                        }
                        // For a split shift the straight-shift fields are cleared, so saving sends
                        // empty values for them.
                        ckbStaightShift.Checked = false;
                        txt_MinimumHrs.Text = "";
                        txtboxBreak.Text = "";
                        Alert_ShowMinimumWorked();
                    }
                    //radio button :Shift Type
                    if (Convert.ToString(ds.Tables[0].Rows[0]["ShiftType"]) != null)
                    {
                        // Convert.ToBoolean throws on an empty or DBNull cell, so a missing
                        // ShiftType ends the load in the catch block.
                        if (Convert.ToBoolean(ds.Tables[0].Rows[0]["ShiftType"]) == true)
                        {
                            // Convert.ToBoolean accepts a boolean cell, the text 'True' or 'False'
                            // in any letter case, or a number, where any non-zero value means
                            // true. True selects free scan.
                            rbFreeScan.Checked = true;
                            rbFunctionKey.Checked = false;
                        }
                        else
                        {
                            rbFunctionKey.Checked = true;
                            rbFreeScan.Checked = false;
                        }
                    }
                    // The 24-hour flag is read the same way; Yes here later skips both the
                    // half-time and break checks on save.
                    if (Convert.ToString(ds.Tables[0].Rows[0]["24HrsShift"]) != null)
                    {
                        if (Convert.ToBoolean(ds.Tables[0].Rows[0]["24HrsShift"]) == true)
                        {
                            rb24HrsShiftYes.Checked = true;
                            rb24HrsShiftNo.Checked = false;
                        }
                        else
                        {
                            rb24HrsShiftYes.Checked = false;
                            rb24HrsShiftNo.Checked = true;
                        }
                    }
                    
                    // "00:00" is what save stores for an empty overtime field, so it is shown as
                    // blank again to keep the round trip stable.
                    if (Convert.ToString(ds.Tables[0].Rows[0]["Shift_MinTimeOT"]) != "" && Convert.ToString(ds.Tables[0].Rows[0]["Shift_MinTimeOT"]) != "00:00")
                    {
                        txt_MinOTtmie.Text = Convert.ToString(ds.Tables[0].Rows[0]["Shift_MinTimeOT"]);
                    }
                    if (Convert.ToString(ds.Tables[0].Rows[0]["Shift_MaxTimeOT"]) != "" && Convert.ToString(ds.Tables[0].Rows[0]["Shift_MaxTimeOT"]) != "00:00")
                    {
                        txt_MaxOTtime.Text = Convert.ToString(ds.Tables[0].Rows[0]["Shift_MaxTimeOT"]);
                    }
                    // Overtime days and total hours are copied without the '00:00' filter. An
                    // empty stored total leaves the box empty, and Save then asks the user to
                    // calculate the hours first.
                    txt_OverTimeWorkingDays.Text = Convert.ToString(ds.Tables[0].Rows[0]["Shift_WorkingDay_OverTime"]);
                    txt_TotalWorkingHourrs.Text = Convert.ToString(ds.Tables[0].Rows[0]["Shift_TotalWorkingHours"]);
                    // The special overtime starts use the same '00:00' filter, but the save sends
                    // these boxes as typed, so a blank box goes back as an empty string rather
                    // than '00:00'.
                    if (Convert.ToString(ds.Tables[0].Rows[0]["specialOvertime_start1"]) != "" && Convert.ToString(ds.Tables[0].Rows[0]["specialOvertime_start1"]) != "00:00")
                    {
                        txtspecialOTstart1.Text = Convert.ToString(ds.Tables[0].Rows[0]["specialOvertime_start1"]);
                    }
                    if (Convert.ToString(ds.Tables[0].Rows[0]["specialOvertime_start2"]) != "" && Convert.ToString(ds.Tables[0].Rows[0]["specialOvertime_start2"]) != "00:00")
                    {
                        txtspecialOTstart2.Text = Convert.ToString(ds.Tables[0].Rows[0]["specialOvertime_start2"]);
                    }
                    // MaxShiftWorkHours is loaded even when the field is hidden for the package,
                    // so saving keeps the stored value.
                    if (Convert.ToString(ds.Tables[0].Rows[0]["MaxShiftWorkHours"]) != "" && txtMaxShiftWorkHours != null)
                    {
                        txtMaxShiftWorkHours.Text = Convert.ToString(ds.Tables[0].Rows[0]["MaxShiftWorkHours"]);
                    }
                }
            }
            catch (Exception ex)
            {
                Message(ex.ToString());
            }

        }
        /// <summary>
        /// Queues the client call ShowMinimumWorked so that the straight-shift section matches the
        /// checkbox after a server round trip.
        /// </summary>
        private void Alert_ShowMinimumWorked()
        {
            string strStartup = "";
            strStartup += "<script language='javascript'>";
            strStartup += "ShowMinimumWorked();";
            strStartup += "</script>";
            // This uses its own key, separate from the alert-message script in Page_Load, because
            // the page keeps only one script for each key.
            Page.RegisterStartupScript("ShowMinimumWorked", strStartup);
        }
        /// <summary>
        /// Find the total break time
        /// </summary>
        /// <returns>int</returns>
        private int FindTotalBreakTime()
        {
            // Each failing check queues one alert under the type and key 'Alert' and returns 0 at
            // once, so this method never queues a second alert in the same request. ScriptManager
            // would also drop a second script registered with the same type and key.
            try
            {
                // The branches test which breaks are filled, from all three down to single ones:
                // 1+2+3, then 1+2, 1+3, 2+3, then 1, 2 or 3 alone. The first match wins, so a
                // break with only its start or only its end filled is ignored.
                if (txt_BreakStratTime1.Text != "" && txt_BreakEndTime1.Text != "" && txt_BreakStartTime2.Text != "" && txt_BreakEndTime2.Text != ""
                    && txt_BreakStartTime3.Text != "" && txt_BreakEndTime3.Text != "")
                {

                    // These are raw text comparisons done before parsing, so "1:00 PM" and "01:00
                    // PM" are not caught here and are left to the order checks below.
                    if (txt_BreakStratTime1.Text == txt_BreakEndTime1.Text)
                    {
                        // The translated text is wrapped in single quotes inside alert(), and
                        // passing true lets ScriptManager add the script tags. A result of 0 makes
                        // btn_Save_Click stop before the name checks and the save.
                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartandEndTimeshouldnotbeequal", ci) + "');", true);
                        return 0;
                    }
                    if (txt_BreakStartTime2.Text == txt_BreakEndTime2.Text)
                    {
                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartandEndTimeshouldnotbeequal", ci) + "');", true);
                        return 0;
                    }
                    if (txt_BreakStartTime3.Text == txt_BreakEndTime3.Text)
                    {
                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartandEndTimeshouldnotbeequal", ci) + "');", true);
                        return 0;
                    }
                    // The end of one break may not equal the start of the next as typed, so two
                    // breaks cannot be joined into one.
                    if (txt_BreakEndTime1.Text == txt_BreakStartTime2.Text)
                    {
                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_FirstBreakTimeNotEqualToSecondBreakTime", ci) + "');", true);
                        return 0;
                    }
                    if (txt_BreakEndTime2.Text == txt_BreakStartTime3.Text)
                    {
                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_SecondBreakTimeNotEqualToThirdBreakTime", ci) + "');", true);
                        return 0;
                    }
                    // Convert.ToDateTime with only a time gives today's date, so every value
                    // starts on the same day and overnight cases are handled by adding days.
                    ShiftIn = Convert.ToDateTime(txt_ShiftInTime.Text);
                    // In this branch ShiftOut starts on ShiftIn's date, and the PM-to-AM test
                    // below is the only step that moves it.
                    ShiftOut = Convert.ToDateTime(txt_ShiftOuttime.Text);
                    dt_ShitBin1 = Convert.ToDateTime(txt_BreakStratTime1.Text);
                    dt_ShiftBout1 = Convert.ToDateTime(txt_BreakEndTime1.Text);
                    dt_ShiftBin2 = Convert.ToDateTime(txt_BreakStartTime2.Text);
                    dt_ShiftBout2 = Convert.ToDateTime(txt_BreakEndTime2.Text);
                    dt_ShiftBin3 = Convert.ToDateTime(txt_BreakStartTime3.Text);
                    dt_ShiftBout3 = Convert.ToDateTime(txt_BreakEndTime3.Text);
                    // "hh:mm tt" always puts the AM/PM marker at index 6, so Substring(6) gives
                    // "AM" or "PM"; for example "09:30 PM".Substring(6) is "PM". This depends on
                    // the culture's two-letter markers.
                    strshiftIn = Convert.ToDateTime(txt_ShiftInTime.Text).ToString("hh:mm tt");
                    strShiftout = Convert.ToDateTime(txt_ShiftOuttime.Text).ToString("hh:mm tt");
                    strbrkIn1 = Convert.ToDateTime(txt_BreakStratTime1.Text).ToString("hh:mm tt");
                    strbrkOut1 = Convert.ToDateTime(txt_BreakEndTime1.Text).ToString("hh:mm tt");
                    strbrkIn2 = Convert.ToDateTime(txt_BreakStartTime2.Text).ToString("hh:mm tt");
                    strbrkOut2 = Convert.ToDateTime(txt_BreakEndTime2.Text).ToString("hh:mm tt");
                    strbrkIn3 = Convert.ToDateTime(txt_BreakStartTime3.Text).ToString("hh:mm tt");
                    strbrkOut3 = Convert.ToDateTime(txt_BreakEndTime3.Text).ToString("hh:mm tt");
                    // A shift that starts PM and ends AM crosses midnight, so its end is moved to
                    // the next day. For example 10:00 PM to 06:00 AM becomes 22:00 today to 06:00
                    // tomorrow, an 8-hour span.
                    if (strshiftIn.Substring(6) == "PM" && strShiftout.Substring(6) == "AM")
                    {
                        ShiftOut = ShiftOut.AddDays(1);
                    }
                    else if (ShiftIn > ShiftOut)
                    {
                        // Outside the overnight pattern a reversed pair is an error. For example
                        // 11:00 PM to 10:00 PM has two PM markers, so it is not read as overnight
                        // and is rejected here, while equal in and out times pass this test.
                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_ShiftInTimeShouldbelessthanShiftOutTime", ci) + "');", true);
                        return 0;
                    }
                    // In an overnight shift, breaks marked AM belong to the next day and are moved
                    // forward one day before the range test. Each pattern below covers where
                    // midnight falls among the break times.
                    if (strshiftIn.Substring(6) == "PM" && strShiftout.Substring(6) == "AM")
                    {
                        // All breaks after midnight: for example a shift from 10:00 PM to 06:00 AM
                        // with breaks at 01:00–01:30, 02:00–02:30 and 03:00–03:30 AM. All six
                        // times move to tomorrow and must lie inside 22:00–06:00(+1).
                        if (strbrkIn1.Substring(6) == "AM" && strbrkOut1.Substring(6) == "AM" && strbrkIn2.Substring(6) == "AM" && strbrkOut2.Substring(6) == "AM"
                        && strbrkIn3.Substring(6) == "AM" && strbrkOut3.Substring(6) == "AM")
                        {
                            dt_ShitBin1 = dt_ShitBin1.AddDays(1);
                            dt_ShiftBout1 = dt_ShiftBout1.AddDays(1);
                            dt_ShiftBin2 = dt_ShiftBin2.AddDays(1);
                            dt_ShiftBout2 = dt_ShiftBout2.AddDays(1);
                            dt_ShiftBin3 = dt_ShiftBin3.AddDays(1);
                            dt_ShiftBout3 = dt_ShiftBout3.AddDays(1);
                            // Bounds are strict, so a break that starts exactly at shift in or
                            // ends exactly at shift out is rejected.
                            if (dt_ShitBin1 > ShiftIn && dt_ShitBin1 < ShiftOut && dt_ShiftBout1 > ShiftIn && dt_ShiftBout1 < ShiftOut && dt_ShiftBin2 > ShiftIn
                                && dt_ShiftBin2 < ShiftOut && dt_ShiftBout2 > ShiftIn && dt_ShiftBout2 < ShiftOut && dt_ShiftBin3 > ShiftIn && dt_ShiftBin3 < ShiftOut
                                && dt_ShiftBout3 > ShiftIn && dt_ShiftBout3 < ShiftOut)
                            {
                            }
                            else
                            {
                                // Alert_InvalidBreakTimings is the shared message for any break
                                // that lies outside the shift, whichever break or pattern failed.
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                                return 0;
                            }
                        }
                        else if (strbrkIn1.Substring(6) == "PM" && strbrkOut1.Substring(6) == "AM" && strbrkIn2.Substring(6) == "AM" && strbrkOut2.Substring(6) == "AM"
                        && strbrkIn3.Substring(6) == "AM" && strbrkOut3.Substring(6) == "AM")
                        {
                            // This pattern is a break 1 that crosses midnight, for example 11:30
                            // PM to 12:30 AM in a 10:00 PM–06:00 AM shift. Its start stays today,
                            // while its end and both later breaks move to tomorrow before the
                            // range test.
                            dt_ShiftBout1 = dt_ShiftBout1.AddDays(1);
                            dt_ShiftBin2 = dt_ShiftBin2.AddDays(1);
                            dt_ShiftBout2 = dt_ShiftBout2.AddDays(1);
                            dt_ShiftBin3 = dt_ShiftBin3.AddDays(1);
                            dt_ShiftBout3 = dt_ShiftBout3.AddDays(1);
                            if (dt_ShitBin1 > ShiftIn && dt_ShitBin1 < ShiftOut && dt_ShiftBout1 > ShiftIn && dt_ShiftBout1 < ShiftOut && dt_ShiftBin2 > ShiftIn
                                && dt_ShiftBin2 < ShiftOut && dt_ShiftBout2 > ShiftIn && dt_ShiftBout2 < ShiftOut && dt_ShiftBin3 > ShiftIn && dt_ShiftBin3 < ShiftOut
                                && dt_ShiftBout3 > ShiftIn && dt_ShiftBout3 < ShiftOut)
                            {
                            }
                            else
                            {
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                                return 0;
                            }
                        }
                        else
                        {
                            // Any other pattern checks only the first break here; the second and
                            // third are checked by the blocks that follow.
                            if (dt_ShitBin1 > ShiftIn && dt_ShitBin1 < ShiftOut && dt_ShiftBout1 > ShiftIn && dt_ShiftBout1 < ShiftOut)
                            {
                            }
                            else
                            {
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                                return 0;
                            }
                        }
                        // The first break is wholly before midnight and the other two are after
                        // it, so only breaks 2 and 3 move forward one day.
                        if (strbrkIn1.Substring(6) == "PM" && strbrkOut1.Substring(6) == "PM" && strbrkIn2.Substring(6) == "AM" && strbrkOut2.Substring(6) == "AM"
                        && strbrkIn3.Substring(6) == "AM" && strbrkOut3.Substring(6) == "AM")
                        {
                            dt_ShiftBin2 = dt_ShiftBin2.AddDays(1);
                            dt_ShiftBout2 = dt_ShiftBout2.AddDays(1);
                            dt_ShiftBin3 = dt_ShiftBin3.AddDays(1);
                            dt_ShiftBout3 = dt_ShiftBout3.AddDays(1);

                            if (dt_ShitBin1 > ShiftIn && dt_ShitBin1 < ShiftOut && dt_ShiftBout1 > ShiftIn && dt_ShiftBout1 < ShiftOut && dt_ShiftBin2 > ShiftIn
                                && dt_ShiftBin2 < ShiftOut && dt_ShiftBout2 > ShiftIn && dt_ShiftBout2 < ShiftOut && dt_ShiftBin3 > ShiftIn && dt_ShiftBin3 < ShiftOut
                                && dt_ShiftBout3 > ShiftIn && dt_ShiftBout3 < ShiftOut)
                            {
                            }
                            else
                            {
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                                return 0;
                            }
                        }
                        else if (strbrkIn1.Substring(6) == "PM" && strbrkOut1.Substring(6) == "PM" && strbrkIn2.Substring(6) == "PM" && strbrkOut2.Substring(6) == "AM"
                        && strbrkIn3.Substring(6) == "AM" && strbrkOut3.Substring(6) == "AM")
                        {
                            // Break 2 crosses midnight here, for example 11:45 PM to 12:15 AM
                            // after a break 1 that is wholly PM. Break 2's end and all of break 3
                            // move forward, and break 1 stays today.
                            dt_ShiftBout2 = dt_ShiftBout2.AddDays(1);
                            dt_ShiftBin3 = dt_ShiftBin3.AddDays(1);
                            dt_ShiftBout3 = dt_ShiftBout3.AddDays(1);
                            if (dt_ShitBin1 > ShiftIn && dt_ShitBin1 < ShiftOut && dt_ShiftBout1 > ShiftIn && dt_ShiftBout1 < ShiftOut && dt_ShiftBin2 > ShiftIn
                                && dt_ShiftBin2 < ShiftOut && dt_ShiftBout2 > ShiftIn && dt_ShiftBout2 < ShiftOut && dt_ShiftBin3 > ShiftIn && dt_ShiftBin3 < ShiftOut
                                && dt_ShiftBout3 > ShiftIn && dt_ShiftBout3 < ShiftOut)
                            {
                            }
                            else
                            {
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                                return 0;
                            }
                        }
                        else
                        {
                            // When neither pattern above matches, only breaks 1 and 2 are
                            // range-checked here, using the times as moved so far. Break 3 gets
                            // its range test in the blocks that follow.
                            if (dt_ShitBin1 > ShiftIn && dt_ShitBin1 < ShiftOut && dt_ShiftBout1 > ShiftIn && dt_ShiftBout1 < ShiftOut && dt_ShiftBin2 > ShiftIn
                                && dt_ShiftBin2 < ShiftOut && dt_ShiftBout2 > ShiftIn && dt_ShiftBout2 < ShiftOut)
                            {
                            }
                            else
                            {
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                                return 0;
                            }
                        }
                        // Only the third break falls after midnight, so only its start and end
                        // move forward.
                        if (strbrkIn1.Substring(6) == "PM" && strbrkOut1.Substring(6) == "PM" && strbrkIn2.Substring(6) == "PM" && strbrkOut2.Substring(6) == "PM"
                        && strbrkIn3.Substring(6) == "AM" && strbrkOut3.Substring(6) == "AM")
                        {
                            dt_ShiftBin3 = dt_ShiftBin3.AddDays(1);
                            dt_ShiftBout3 = dt_ShiftBout3.AddDays(1);
                            if (dt_ShitBin1 > ShiftIn && dt_ShitBin1 < ShiftOut && dt_ShiftBout1 > ShiftIn && dt_ShiftBout1 < ShiftOut && dt_ShiftBin2 > ShiftIn
                                && dt_ShiftBin2 < ShiftOut && dt_ShiftBout2 > ShiftIn && dt_ShiftBout2 < ShiftOut && dt_ShiftBin3 > ShiftIn && dt_ShiftBin3 < ShiftOut
                                && dt_ShiftBout3 > ShiftIn && dt_ShiftBout3 < ShiftOut)
                            {
                            }
                            else
                            {
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                                return 0;
                            }
                        }
                        // The third break crosses midnight, so only its end moves forward.
                        if (strbrkIn1.Substring(6) == "PM" && strbrkOut1.Substring(6) == "PM" && strbrkIn2.Substring(6) == "PM" && strbrkOut2.Substring(6) == "PM"
                        && strbrkIn3.Substring(6) == "PM" && strbrkOut3.Substring(6) == "AM")
                        {
                            dt_ShiftBout3 = dt_ShiftBout3.AddDays(1);
                            if (dt_ShitBin1 > ShiftIn && dt_ShitBin1 < ShiftOut && dt_ShiftBout1 > ShiftIn && dt_ShiftBout1 < ShiftOut && dt_ShiftBin2 > ShiftIn
                                && dt_ShiftBin2 < ShiftOut && dt_ShiftBout2 > ShiftIn && dt_ShiftBout2 < ShiftOut && dt_ShiftBin3 > ShiftIn && dt_ShiftBin3 < ShiftOut
                                && dt_ShiftBout3 > ShiftIn && dt_ShiftBout3 < ShiftOut)
                            {
                            }
                            else
                            {
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                                return 0;
                            }
                        }
                        else
                        {
                            // The remaining patterns range-check all six times as they now stand.
                            // For example, with all six breaks PM in a 10:00 PM–06:00 AM shift
                            // nothing has moved, so every break must lie between 22:00 and
                            // midnight.
                            if (dt_ShitBin1 > ShiftIn && dt_ShitBin1 < ShiftOut && dt_ShiftBout1 > ShiftIn && dt_ShiftBout1 < ShiftOut && dt_ShiftBin2 > ShiftIn
                                && dt_ShiftBin2 < ShiftOut && dt_ShiftBout2 > ShiftIn && dt_ShiftBout2 < ShiftOut && dt_ShiftBin3 > ShiftIn && dt_ShiftBin3 < ShiftOut
                                && dt_ShiftBout3 > ShiftIn && dt_ShiftBout3 < ShiftOut)
                            {
                            }
                            else
                            {
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                                return 0;
                            }
                        }
                    }
                    else
                    {
                        // A day shift moves nothing, and the three tests grow from break 1 alone
                        // to all three breaks, each strictly inside the shift. For example 09:00
                        // AM–06:00 PM with breaks 11:00–11:15 AM, 01:00–02:00 PM and 04:00–04:15
                        // PM passes all three.
                        if (dt_ShitBin1 > ShiftIn && dt_ShitBin1 < ShiftOut && dt_ShiftBout1 > ShiftIn && dt_ShiftBout1 < ShiftOut)
                        {
                        }
                        else
                        {
                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                            return 0;
                        }
                        if (dt_ShitBin1 > ShiftIn && dt_ShitBin1 < ShiftOut && dt_ShiftBout1 > ShiftIn && dt_ShiftBout1 < ShiftOut && dt_ShiftBin2 > ShiftIn
                                && dt_ShiftBin2 < ShiftOut && dt_ShiftBout2 > ShiftIn && dt_ShiftBout2 < ShiftOut)
                        {
                        }
                        else
                        {
                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                            return 0;
                        }
                        if (dt_ShitBin1 > ShiftIn && dt_ShitBin1 < ShiftOut && dt_ShiftBout1 > ShiftIn && dt_ShiftBout1 < ShiftOut && dt_ShiftBin2 > ShiftIn
                                && dt_ShiftBin2 < ShiftOut && dt_ShiftBout2 > ShiftIn && dt_ShiftBout2 < ShiftOut && dt_ShiftBin3 > ShiftIn
                                && dt_ShiftBin3 < ShiftOut && dt_ShiftBout3 > ShiftIn && dt_ShiftBout3 < ShiftOut)
                        {
                        }
                        else
                        {
                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                            return 0;
                        }
                    }
                    // A break from PM to AM crosses midnight, so its end moves to the next day
                    // before being compared with its start; for example 11:30 PM to 00:30 AM
                    // becomes a 1-hour break instead of a negative one.
                    if (strbrkIn1.Substring(6) == "PM" && strbrkOut1.Substring(6) == "AM")
                    {
                        dt_ShiftBout1 = dt_ShiftBout1.AddDays(1);
                        // Only "end before start" is rejected; equal text was already rejected
                        // above.
                        if (dt_ShiftBout1 < dt_ShitBin1)
                        {
                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakstartTime1shouldbelessthanBreakendTime1", ci) + "');", true);
                            return 0;
                        }
                    }
                    else
                    {
                        // On the same date an end before its start fails. For example 01:00 PM to
                        // 12:30 PM ends half an hour before it begins and is rejected here.
                        if (dt_ShiftBout1 < dt_ShitBin1)
                        {
                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakstartTime1shouldbelessthanBreakendTime1", ci) + "');", true);
                            return 0;
                        }
                    }
                    if (strbrkIn2.Substring(6) == "PM" && strbrkOut2.Substring(6) == "AM")
                    {
                        // Break 2 follows the same rule as break 1: a PM start with an AM end is
                        // read as crossing midnight, and any other pair is compared on the same
                        // date.
                        dt_ShiftBout2 = dt_ShiftBout2.AddDays(1);
                        if (dt_ShiftBout2 < dt_ShiftBin2)
                        {
                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakstartTime2shouldbelessthanBreakendTime2", ci) + "');", true);
                            return 0;
                        }
                    }
                    else
                    {
                        if (dt_ShiftBout2 < dt_ShiftBin2)
                        {
                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakstartTime2shouldbelessthanBreakendTime2", ci) + "');", true);
                            return 0;
                        }
                    }
                    if (strbrkIn3.Substring(6) == "PM" && strbrkOut3.Substring(6) == "AM")
                    {
                        // Break 3 gets the same end-after-start rule with its own alert key.
                        dt_ShiftBout3 = dt_ShiftBout3.AddDays(1);
                        if (dt_ShiftBout3 < dt_ShiftBin3)
                        {
                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakstartTime3shouldbelessthanBreakendTime3", ci) + "');", true);
                            return 0;
                        }
                    }
                    else
                    {
                        if (dt_ShiftBout3 < dt_ShiftBin3)
                        {
                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakstartTime3shouldbelessthanBreakendTime3", ci) + "');", true);
                            return 0;
                        }
                    }
                    // The breaks must follow each other: break 2 may not start before break 1
                    // ends, and break 3 may not start before break 2 ends. For overnight shifts
                    // the same day moves as above are applied first.
                    if (strshiftIn.Substring(6) == "PM" && strShiftout.Substring(6) == "AM")
                    {
                        if (strbrkIn1.Substring(6) == "AM" && strbrkOut1.Substring(6) == "AM" && strbrkIn2.Substring(6) == "AM" && strbrkOut2.Substring(6) == "AM"
                            && strbrkIn3.Substring(6) == "AM" && strbrkOut3.Substring(6) == "AM")
                        {
                            // All six AM breaks were already moved a day in the range step, so
                            // they compare as they stand. For example a break 1 ending at 01:30 AM
                            // and a break 2 starting at 01:15 AM fails.
                            if (dt_ShiftBin2 < dt_ShiftBout1)
                            {
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartTime2shouldbegreaterthanBreakEndTime1", ci) + "');", true);
                                return 0;
                            }
                            if (dt_ShiftBin3 < dt_ShiftBout2)
                            {
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartTime3shouldbegreaterthanBreakEndTime2", ci) + "');", true);
                                return 0;
                            }
                        }
                        else if (strbrkIn1.Substring(6) == "PM" && strbrkOut1.Substring(6) == "AM" && strbrkIn2.Substring(6) == "AM" && strbrkOut2.Substring(6) == "AM"
                            && strbrkIn3.Substring(6) == "AM" && strbrkOut3.Substring(6) == "AM")
                        {
                            // In this pattern break 1's end and both later breaks each get one day
                            // added before the order test.
                            dt_ShiftBout1 = dt_ShiftBout1.AddDays(1);
                            dt_ShiftBin2 = dt_ShiftBin2.AddDays(1);
                            dt_ShiftBout2 = dt_ShiftBout2.AddDays(1);
                            dt_ShiftBin3 = dt_ShiftBin3.AddDays(1);
                            dt_ShiftBout3 = dt_ShiftBout3.AddDays(1);
                            if (dt_ShiftBin2 < dt_ShiftBout1)
                            {
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartTime2shouldbegreaterthanBreakEndTime1", ci) + "');", true);
                                return 0;
                            }
                            if (dt_ShiftBin3 < dt_ShiftBout2)
                            {
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartTime3shouldbegreaterthanBreakEndTime2", ci) + "');", true);
                                return 0;
                            }
                        }
                        else if (strbrkIn1.Substring(6) == "PM" && strbrkOut1.Substring(6) == "PM" && strbrkIn2.Substring(6) == "PM" && strbrkOut2.Substring(6) == "AM"
                            && strbrkIn3.Substring(6) == "AM" && strbrkOut3.Substring(6) == "AM")
                        {
                            // With break 2 crossing midnight, its end and break 3 get one day
                            // added before the order test, while break 1 stays where the earlier
                            // steps left it.
                            dt_ShiftBout2 = dt_ShiftBout2.AddDays(1);
                            dt_ShiftBin3 = dt_ShiftBin3.AddDays(1);
                            dt_ShiftBout3 = dt_ShiftBout3.AddDays(1);
                            if (dt_ShiftBin2 < dt_ShiftBout1)
                            {
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartTime2shouldbegreaterthanBreakEndTime1", ci) + "');", true);
                                return 0;
                            }
                            if (dt_ShiftBin3 < dt_ShiftBout2)
                            {
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartTime3shouldbegreaterthanBreakEndTime2", ci) + "');", true);
                                return 0;
                            }
                        }

                        else if (strbrkIn1.Substring(6) == "AM" && strbrkOut1.Substring(6) == "AM" && strbrkIn2.Substring(6) == "AM" && strbrkOut2.Substring(6) == "AM"
                            && strbrkIn3.Substring(6) == "PM" && strbrkOut3.Substring(6) == "AM")
                        {

                            // In this pattern only break 3's end moves before the two order tests.
                            dt_ShiftBout3 = dt_ShiftBout3.AddDays(1);
                            if (dt_ShiftBin2 < dt_ShiftBout1)
                            {
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartTime2shouldbegreaterthanBreakEndTime1", ci) + "');", true);
                                return 0;
                            }
                            if (dt_ShiftBin3 < dt_ShiftBout2)
                            {
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartTime3shouldbegreaterthanBreakEndTime2", ci) + "');", true);
                                return 0;
                            }
                        }
                    }
                    else
                    {
                        // A day shift compares the times directly, and equal times pass, so only
                        // the text test at the top stops breaks that are typed back to back in the
                        // same way. '01:00 PM' and '1:00 PM' pass both tests.
                        if (dt_ShiftBin2 < dt_ShiftBout1)
                        {
                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartTime2shouldbegreaterthanBreakEndTime1", ci) + "');", true);
                            return 0;
                        }
                        if (dt_ShiftBin3 < dt_ShiftBout2)
                        {
                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartTime3shouldbegreaterthanBreakEndTime2", ci) + "');", true);
                            return 0;
                        }
                    }

                }


                /////////////////////////////////////////////first and second combination/////////////////////////////////////////

                else if (txt_BreakStratTime1.Text != "" && txt_BreakEndTime1.Text != "" && txt_BreakStartTime2.Text != "" && txt_BreakEndTime2.Text != "")
                {
                    // With breaks 1 and 2 filled and break 3 empty or only half filled, the text
                    // tests cover the two breaks and the boundary between them.
                    if (txt_BreakStratTime1.Text == txt_BreakEndTime1.Text)
                    {
                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartandEndTimeshouldnotbeequal", ci) + "');", true);
                        return 0;
                    }
                    if (txt_BreakStartTime2.Text == txt_BreakEndTime2.Text)
                    {
                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartandEndTimeshouldnotbeequal", ci) + "');", true);
                        return 0;
                    }
                    if (txt_BreakEndTime1.Text == txt_BreakStartTime2.Text)
                    {
                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_FirstBreakTimeNotEqualToSecondBreakTime", ci) + "');", true);
                        return 0;
                    }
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
                    // The shift uses the same midnight rule as in the three-break case. For
                    // example 09:00 PM–05:00 AM becomes a span of eight hours that ends tomorrow.
                    if (strshiftIn.Substring(6) == "PM" && strShiftout.Substring(6) == "AM")
                    {
                        ShiftOut = ShiftOut.AddDays(1);
                    }
                    else if (ShiftIn > ShiftOut)
                    {
                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_ShiftInTimeShouldbelessthanShiftOutTime", ci) + "');", true);
                        return 0;
                    }
                    // Here the end-after-start tests run before the range tests, the reverse of
                    // the three-break case, so break 1's end may already be a day ahead when the
                    // range branch below runs.
                    if (strbrkIn1.Substring(6) == "PM" && strbrkOut1.Substring(6) == "AM")
                    {
                        dt_ShiftBout1 = dt_ShiftBout1.AddDays(1);
                        if (dt_ShiftBout1 < dt_ShitBin1)
                        {
                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakstartTime1shouldbelessthanBreakendTime1", ci) + "');", true);
                            return 0;
                        }
                    }
                    else
                    {
                        if (dt_ShiftBout1 < dt_ShitBin1)
                        {
                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakstartTime1shouldbelessthanBreakendTime1", ci) + "');", true);
                            return 0;
                        }
                    }
                    // Break 2's own midnight rule and end-after-start test come next, in the same
                    // form as for break 1.
                    if (strbrkIn2.Substring(6) == "PM" && strbrkOut2.Substring(6) == "AM")
                    {
                        dt_ShiftBout2 = dt_ShiftBout2.AddDays(1);
                        if (dt_ShiftBout2 < dt_ShiftBin2)
                        {
                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakstartTime2shouldbelessthanBreakendTime2", ci) + "');", true);
                            return 0;
                        }
                    }
                    else
                    {
                        if (dt_ShiftBout2 < dt_ShiftBin2)
                        {
                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakstartTime2shouldbelessthanBreakendTime2", ci) + "');", true);
                            return 0;
                        }
                    }
                    if (strshiftIn.Substring(6) == "PM" && strShiftout.Substring(6) == "AM")
                    {
                        if (strbrkIn1.Substring(6) == "AM" && strbrkOut1.Substring(6) == "AM" && strbrkIn2.Substring(6) == "AM" && strbrkOut2.Substring(6) == "AM")
                        {
                            // Both breaks lie after midnight here, for example 01:00–01:30 AM and
                            // 03:00–03:30 AM in a 10:00 PM–06:00 AM shift. All four times move to
                            // tomorrow and must lie between 22:00 today and 06:00 tomorrow.
                            dt_ShitBin1 = dt_ShitBin1.AddDays(1);
                            dt_ShiftBout1 = dt_ShiftBout1.AddDays(1);
                            dt_ShiftBin2 = dt_ShiftBin2.AddDays(1);
                            dt_ShiftBout2 = dt_ShiftBout2.AddDays(1);
                            if (dt_ShitBin1 > ShiftIn && dt_ShitBin1 < ShiftOut && dt_ShiftBout1 > ShiftIn && dt_ShiftBout1 < ShiftOut && dt_ShiftBin2 > ShiftIn
                                && dt_ShiftBin2 < ShiftOut && dt_ShiftBout2 > ShiftIn && dt_ShiftBout2 < ShiftOut)
                            {
                            }
                            else
                            {
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                                return 0;
                            }
                        }
                        else if (strbrkIn1.Substring(6) == "PM" && strbrkOut1.Substring(6) == "AM" && strbrkIn2.Substring(6) == "AM" && strbrkOut2.Substring(6) == "AM")
                        {
                            // The end is moved only if it is still on the start's date, because
                            // the PM-to-AM block above may already have added a day.
                            if (dt_ShiftBout1.Date == dt_ShitBin1.Date)
                            {
                                dt_ShiftBout1 = dt_ShiftBout1.AddDays(1);
                            }
                            dt_ShiftBin2 = dt_ShiftBin2.AddDays(1);
                            dt_ShiftBout2 = dt_ShiftBout2.AddDays(1);
                            if (dt_ShitBin1 > ShiftIn && dt_ShitBin1 < ShiftOut && dt_ShiftBout1 > ShiftIn && dt_ShiftBout1 < ShiftOut && dt_ShiftBin2 > ShiftIn
                                && dt_ShiftBin2 < ShiftOut && dt_ShiftBout2 > ShiftIn && dt_ShiftBout2 < ShiftOut)
                            {
                            }
                            else
                            {
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                                return 0;
                            }
                        }
                        else
                        {
                            // Other patterns range-check only break 1 here; break 2 is covered by
                            // the pair of blocks below.
                            if (dt_ShitBin1 > ShiftIn && dt_ShitBin1 < ShiftOut && dt_ShiftBout1 > ShiftIn && dt_ShiftBout1 < ShiftOut)
                            {
                            }
                            else
                            {
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                                return 0;
                            }
                        }
                        if (strbrkIn1.Substring(6) == "PM" && strbrkOut1.Substring(6) == "PM" && strbrkIn2.Substring(6) == "AM" && strbrkOut2.Substring(6) == "AM")
                        {
                            // Break 1 lies wholly before midnight and break 2 after it, so only
                            // break 2 moves forward.
                            dt_ShiftBin2 = dt_ShiftBin2.AddDays(1);
                            dt_ShiftBout2 = dt_ShiftBout2.AddDays(1);
                            if (dt_ShitBin1 > ShiftIn && dt_ShitBin1 < ShiftOut && dt_ShiftBout1 > ShiftIn && dt_ShiftBout1 < ShiftOut && dt_ShiftBin2 > ShiftIn
                                && dt_ShiftBin2 < ShiftOut && dt_ShiftBout2 > ShiftIn && dt_ShiftBout2 < ShiftOut)
                            {
                            }
                            else
                            {
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                                return 0;
                            }
                        }
                        else
                        {
                            // The remaining patterns check both breaks as they now stand. For
                            // example two PM breaks in a shift starting 10:00 PM must both fall
                            // between 22:00 and midnight.
                            if (dt_ShitBin1 > ShiftIn && dt_ShitBin1 < ShiftOut && dt_ShiftBout1 > ShiftIn && dt_ShiftBout1 < ShiftOut && dt_ShiftBin2 > ShiftIn
                                && dt_ShiftBin2 < ShiftOut && dt_ShiftBout2 > ShiftIn && dt_ShiftBout2 < ShiftOut)
                            {
                            }
                            else
                            {
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                                return 0;
                            }
                        }
                    }
                    else
                    {
                        // For a day shift nothing moves, and both breaks must lie strictly inside
                        // the shift. A break starting exactly at shift in, such as 09:00 AM in a
                        // 09:00 AM–06:00 PM shift, is rejected.
                        if (dt_ShitBin1 > ShiftIn && dt_ShitBin1 < ShiftOut && dt_ShiftBout1 > ShiftIn && dt_ShiftBout1 < ShiftOut)
                        {
                        }
                        else
                        {
                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                            return 0;
                        }
                        if (dt_ShitBin1 > ShiftIn && dt_ShitBin1 < ShiftOut && dt_ShiftBout1 > ShiftIn && dt_ShiftBout1 < ShiftOut && dt_ShiftBin2 > ShiftIn
                                && dt_ShiftBin2 < ShiftOut && dt_ShiftBout2 > ShiftIn && dt_ShiftBout2 < ShiftOut)
                        {
                        }
                        else
                        {
                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                            return 0;
                        }
                    }
                    // The second break must start at or after the end of the first break.
                    if (strshiftIn.Substring(6) == "PM" && strShiftout.Substring(6) == "AM")
                    {
                        if (strbrkIn1.Substring(6) == "AM" && strbrkOut1.Substring(7) == "AM" && strbrkIn2.Substring(6) == "AM" && strbrkOut2.Substring(6) == "AM")
                        {
                            if (dt_ShiftBin2 < dt_ShiftBout1)
                            {
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartTime2shouldbegreaterthanBreakEndTime1", ci) + "');", true);
                                return 0;
                            }
                        }
                        else if (strbrkIn1.Substring(6) == "PM" && strbrkOut1.Substring(7) == "AM" && strbrkIn2.Substring(6) == "AM" && strbrkOut2.Substring(6) == "AM")
                        {
                            dt_ShiftBout1 = dt_ShiftBout1.AddDays(1);
                            dt_ShiftBin2 = dt_ShiftBin2.AddDays(1);
                            if (dt_ShiftBin2 < dt_ShiftBout1)
                            {
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartTime2shouldbegreaterthanBreakEndTime1", ci) + "');", true);
                                return 0;
                            }
                        }
                        else
                        {
                            if (dt_ShiftBin2 < dt_ShiftBout1)
                            {
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartTime2shouldbegreaterthanBreakEndTime1", ci) + "');", true);
                                return 0;
                            }
                        }
                    }
                    else
                    {
                        // This is the order test for a day shift. For example a break 1 from 12:00
                        // to 01:00 PM followed by a break 2 starting at 12:30 PM fails here.
                        if (dt_ShiftBin2 < dt_ShiftBout1)
                        {
                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartTime2shouldbegreaterthanBreakEndTime1", ci) + "');", true);
                            return 0;
                        }
                    }
                }


                /////////////////// third and first combination//////////////

                else if (txt_BreakStratTime1.Text != "" && txt_BreakEndTime1.Text != "" && txt_BreakStartTime3.Text != "" && txt_BreakEndTime3.Text != "")
                {
                    // Breaks 1 and 3 are filled here and break 2 is not complete. The steps mirror
                    // the 1+2 case, with break 3 in the second slot and its own alert keys.
                    if (txt_BreakStratTime1.Text == txt_BreakEndTime1.Text)
                    {
                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartandEndTimeshouldnotbeequal", ci) + "');", true);
                        return 0;
                    }
                    if (txt_BreakStartTime3.Text == txt_BreakEndTime3.Text)
                    {
                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartandEndTimeshouldnotbeequal", ci) + "');", true);
                        return 0;
                    }
                    if (txt_BreakEndTime1.Text == txt_BreakStartTime3.Text)
                    {
                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_FirstBreakTimeNotEqualToThirdBreakTime", ci) + "');", true);
                        return 0;
                    }
                    // Only the shift and the two filled breaks are parsed. Break 2's fields keep
                    // whatever they held, and this branch does not read them.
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
                    if (strshiftIn.Substring(6) == "PM" && strShiftout.Substring(6) == "AM")
                    {
                        ShiftOut = ShiftOut.AddDays(1);
                    }
                    else if (ShiftIn > ShiftOut)
                    {
                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_ShiftInTimeShouldbelessthanShiftOutTime", ci) + "');", true);
                        return 0;
                    }
                    if (strbrkIn1.Substring(6) == "PM" && strbrkOut1.Substring(6) == "AM")
                    {
                        dt_ShiftBout1 = dt_ShiftBout1.AddDays(1);
                        if (dt_ShiftBout1 < dt_ShitBin1)
                        {
                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakstartTime1shouldbelessthanBreakendTime1", ci) + "');", true);
                            return 0;
                        }
                    }
                    else
                    {
                        if (dt_ShiftBout1 < dt_ShitBin1)
                        {
                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakstartTime1shouldbelessthanBreakendTime1", ci) + "');", true);
                            return 0;
                        }
                    }
                    if (strbrkIn3.Substring(6) == "PM" && strbrkOut3.Substring(6) == "AM")
                    {
                        dt_ShiftBout3 = dt_ShiftBout3.AddDays(1);
                        if (dt_ShiftBout3 < dt_ShiftBin3)
                        {
                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakstartTime3shouldbelessthanBreakendTime3", ci) + "');", true);
                            return 0;
                        }
                    }
                    else
                    {
                        if (dt_ShiftBout3 < dt_ShiftBin3)
                        {
                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakstartTime3shouldbelessthanBreakendTime3", ci) + "');", true);
                            return 0;
                        }
                    }
                    if (strshiftIn.Substring(6) == "PM" && strShiftout.Substring(6) == "AM")
                    {
                        if (strbrkIn1.Substring(6) == "AM" && strbrkOut1.Substring(6) == "AM" && strbrkIn3.Substring(6) == "AM" && strbrkOut3.Substring(6) == "AM")
                        {
                            // Both breaks lie after midnight in an overnight shift, so all four
                            // times move to tomorrow before the range test.
                            dt_ShitBin1 = dt_ShitBin1.AddDays(1);
                            dt_ShiftBout1 = dt_ShiftBout1.AddDays(1);
                            dt_ShiftBin3 = dt_ShiftBin3.AddDays(1);
                            dt_ShiftBout3 = dt_ShiftBout3.AddDays(1);
                            if (dt_ShitBin1 > ShiftIn && dt_ShitBin1 < ShiftOut && dt_ShiftBout1 > ShiftIn && dt_ShiftBout1 < ShiftOut && dt_ShiftBin3 > ShiftIn && dt_ShiftBin3 < ShiftOut
                                && dt_ShiftBout3 > ShiftIn && dt_ShiftBout3 < ShiftOut)
                            {
                            }
                            else
                            {
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                                return 0;
                            }
                        }
                        else if (strbrkIn1.Substring(6) == "PM" && strbrkOut1.Substring(6) == "AM" && strbrkIn3.Substring(6) == "AM" && strbrkOut3.Substring(6) == "AM")
                        {
                            // The same guard as in the 1+2 case stops the first break's end from
                            // being moved forward twice.
                            if (dt_ShiftBout1.Date == dt_ShitBin1.Date)
                            {
                                dt_ShiftBout1 = dt_ShiftBout1.AddDays(1);
                            }
                            dt_ShiftBin3 = dt_ShiftBin3.AddDays(1);
                            dt_ShiftBout3 = dt_ShiftBout3.AddDays(1);
                            if (dt_ShitBin1 > ShiftIn && dt_ShitBin1 < ShiftOut && dt_ShiftBout1 > ShiftIn && dt_ShiftBout1 < ShiftOut && dt_ShiftBin3 > ShiftIn && dt_ShiftBin3 < ShiftOut
                                && dt_ShiftBout3 > ShiftIn && dt_ShiftBout3 < ShiftOut)
                            {
                            }
                            else
                            {
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                                return 0;
                            }
                        }
                        else
                        {
                            if (dt_ShitBin1 > ShiftIn && dt_ShitBin1 < ShiftOut && dt_ShiftBout1 > ShiftIn && dt_ShiftBout1 < ShiftOut)
                            {
                            }
                            else
                            {
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                                return 0;
                            }
                        }
                        if (strbrkIn1.Substring(6) == "PM" && strbrkOut1.Substring(6) == "PM" && strbrkIn3.Substring(6) == "AM" && strbrkOut3.Substring(6) == "AM")
                        {
                            // Break 1 lies before midnight and break 3 after it, so only break 3
                            // moves.
                            dt_ShiftBin3 = dt_ShiftBin3.AddDays(1);
                            dt_ShiftBout3 = dt_ShiftBout3.AddDays(1);
                            if (dt_ShitBin1 > ShiftIn && dt_ShitBin1 < ShiftOut && dt_ShiftBout1 > ShiftIn && dt_ShiftBout1 < ShiftOut && dt_ShiftBin3 > ShiftIn && dt_ShiftBin3 < ShiftOut
                                && dt_ShiftBout3 > ShiftIn && dt_ShiftBout3 < ShiftOut)
                            {
                            }
                            else
                            {
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                                return 0;
                            }
                        }
                        else
                        {
                            // The remaining patterns check both breaks with the times as moved so
                            // far.
                            if (dt_ShitBin1 > ShiftIn && dt_ShitBin1 < ShiftOut && dt_ShiftBout1 > ShiftIn && dt_ShiftBout1 < ShiftOut && dt_ShiftBin3 > ShiftIn && dt_ShiftBin3 < ShiftOut
                                && dt_ShiftBout3 > ShiftIn && dt_ShiftBout3 < ShiftOut)
                            {
                            }
                            else
                            {
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                                return 0;
                            }
                        }
                    }

                    else
                    {
                        // For a day shift nothing moves; break 1 and then both breaks must lie
                        // strictly inside the shift.
                        if (dt_ShitBin1 > ShiftIn && dt_ShitBin1 < ShiftOut && dt_ShiftBout1 > ShiftIn && dt_ShiftBout1 < ShiftOut)
                        {
                        }
                        else
                        {
                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                            return 0;
                        }
                        if (dt_ShitBin1 > ShiftIn && dt_ShitBin1 < ShiftOut && dt_ShiftBout1 > ShiftIn && dt_ShiftBout1 < ShiftOut && dt_ShiftBin3 > ShiftIn && dt_ShiftBin3 < ShiftOut
                                && dt_ShiftBout3 > ShiftIn && dt_ShiftBout3 < ShiftOut)
                        {
                        }
                        else
                        {
                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                            return 0;
                        }
                    }
                    if (strshiftIn.Substring(6) == "PM" && strShiftout.Substring(6) == "AM")
                    {
                        if (strbrkIn1.Substring(6) == "AM" && strbrkOut1.Substring(7) == "AM" && strbrkIn3.Substring(6) == "AM" && strbrkOut3.Substring(6) == "AM")
                        {
                            if (dt_ShiftBin3 < dt_ShiftBout1)
                            {
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartTime3shouldbegreaterthanBreakEndTime1", ci) + "');", true);
                                return 0;
                            }
                        }
                        else if (strbrkIn1.Substring(6) == "PM" && strbrkOut1.Substring(7) == "AM" && strbrkIn3.Substring(6) == "AM" && strbrkOut3.Substring(6) == "AM")
                        {
                            dt_ShiftBout1 = dt_ShiftBout1.AddDays(1);
                            dt_ShiftBin3 = dt_ShiftBin3.AddDays(1);
                            if (dt_ShiftBin3 < dt_ShiftBout1)
                            {
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartTime3shouldbegreaterthanBreakEndTime1", ci) + "');", true);
                                return 0;
                            }
                        }
                        else
                        {
                            if (dt_ShiftBin3 < dt_ShiftBout1)
                            {
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartTime3shouldbegreaterthanBreakEndTime1", ci) + "');", true);
                                return 0;
                            }
                        }
                    }
                    else
                    {
                        // For a day shift, break 3 may not start before break 1 ends; break 2
                        // plays no part in this branch.
                        if (dt_ShiftBin3 < dt_ShiftBout1)
                        {
                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartTime3shouldbegreaterthanBreakEndTime1", ci) + "');", true);
                            return 0;
                        }
                    }
                }
                ////////////////////second and third combination/////////////
                else if (txt_BreakStartTime2.Text != "" && txt_BreakEndTime2.Text != "" && txt_BreakStartTime3.Text != "" && txt_BreakEndTime3.Text != "")
                {
                    // Breaks 2 and 3 are filled here while break 1 is not complete. Break 2 takes
                    // the first slot, and the steps mirror the 1+2 case.
                    if (txt_BreakStartTime2.Text == txt_BreakEndTime2.Text)
                    {
                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartandEndTimeshouldnotbeequal", ci) + "');", true);
                        return 0;
                    }
                    if (txt_BreakStartTime3.Text == txt_BreakEndTime3.Text)
                    {
                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartandEndTimeshouldnotbeequal", ci) + "');", true);
                        return 0;
                    }
                    if (txt_BreakEndTime2.Text == txt_BreakStartTime3.Text)
                    {
                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_SecondBreakTimeNotEqualToThirdBreakTime", ci) + "');", true);
                        return 0;
                    }
                    // Only the shift and breaks 2 and 3 are parsed; break 1's fields are not read
                    // in this branch.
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
                    if (strshiftIn.Substring(6) == "PM" && strShiftout.Substring(6) == "AM")
                    {
                        ShiftOut = ShiftOut.AddDays(1);
                    }
                    else if (ShiftIn > ShiftOut)
                    {
                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_ShiftInTimeShouldbelessthanShiftOutTime", ci) + "');", true);
                        return 0;
                    }
                    if (strbrkIn2.Substring(6) == "PM" && strbrkOut2.Substring(6) == "AM")
                    {
                        dt_ShiftBout2 = dt_ShiftBout2.AddDays(1);
                        if (dt_ShiftBout2 < dt_ShiftBin2)
                        {
                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakstartTime2shouldbelessthanBreakendTime2", ci) + "');", true);
                            return 0;
                        }
                    }
                    else
                    {
                        if (dt_ShiftBout2 < dt_ShiftBin2)
                        {
                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakstartTime2shouldbelessthanBreakendTime2", ci) + "');", true);
                            return 0;
                        }
                    }
                    if (strbrkIn3.Substring(6) == "PM" && strbrkOut3.Substring(6) == "AM")
                    {
                        dt_ShiftBout3 = dt_ShiftBout3.AddDays(1);
                        if (dt_ShiftBout3 < dt_ShiftBin3)
                        {
                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakstartTime3shouldbelessthanBreakendTime3", ci) + "');", true);
                            return 0;
                        }
                    }
                    else
                    {
                        if (dt_ShiftBout3 < dt_ShiftBin3)
                        {
                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakstartTime3shouldbelessthanBreakendTime3", ci) + "');", true);
                            return 0;
                        }
                    }
                    if (strshiftIn.Substring(6) == "PM" && strShiftout.Substring(6) == "AM")
                    {
                        if (strbrkIn2.Substring(6) == "AM" && strbrkOut2.Substring(6) == "AM" && strbrkIn3.Substring(6) == "AM" && strbrkOut3.Substring(6) == "AM")
                        {
                            // For example breaks 01:00–01:30 AM and 03:00–03:30 AM in a 10:00
                            // PM–06:00 AM shift all move to tomorrow before the range test.
                            dt_ShiftBin2 = dt_ShiftBin2.AddDays(1);
                            dt_ShiftBout2 = dt_ShiftBout2.AddDays(1);
                            dt_ShiftBin3 = dt_ShiftBin3.AddDays(1);
                            dt_ShiftBout3 = dt_ShiftBout3.AddDays(1);
                            if (dt_ShiftBin2 > ShiftIn && dt_ShiftBin2 < ShiftOut && dt_ShiftBout2 > ShiftIn && dt_ShiftBout2 < ShiftOut && dt_ShiftBin3 > ShiftIn
                                && dt_ShiftBin3 < ShiftOut && dt_ShiftBout3 > ShiftIn && dt_ShiftBout3 < ShiftOut)
                            {
                            }
                            else
                            {
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                                return 0;
                            }
                        }
                        else if (strbrkIn2.Substring(6) == "PM" && strbrkOut2.Substring(6) == "AM" && strbrkIn3.Substring(6) == "AM" && strbrkOut3.Substring(6) == "AM")
                        {
                            // The same guard as above stops break 2's end from being moved twice.
                            if (dt_ShiftBout2.Date == dt_ShiftBin2.Date)
                            {
                                dt_ShiftBout2 = dt_ShiftBout2.AddDays(1);
                            }
                            dt_ShiftBin3 = dt_ShiftBin3.AddDays(1);
                            dt_ShiftBout3 = dt_ShiftBout3.AddDays(1);
                            if (dt_ShiftBin2 > ShiftIn && dt_ShiftBin2 < ShiftOut && dt_ShiftBout2 > ShiftIn && dt_ShiftBout2 < ShiftOut && dt_ShiftBin3 > ShiftIn
                                && dt_ShiftBin3 < ShiftOut && dt_ShiftBout3 > ShiftIn && dt_ShiftBout3 < ShiftOut)
                            {
                            }
                            else
                            {
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                                return 0;
                            }
                        }
                        else
                        {
                            if (dt_ShiftBin2 > ShiftIn && dt_ShiftBin2 < ShiftOut && dt_ShiftBout2 > ShiftIn && dt_ShiftBout2 < ShiftOut)
                            {
                            }
                            else
                            {
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                                return 0;
                            }
                        }
                        if (strbrkIn2.Substring(6) == "PM" && strbrkOut2.Substring(6) == "PM" && strbrkIn3.Substring(6) == "AM" && strbrkOut3.Substring(6) == "AM")
                        {
                            // Break 2 lies before midnight and break 3 after it, so only break 3
                            // moves.
                            dt_ShiftBin3 = dt_ShiftBin3.AddDays(1);
                            dt_ShiftBout3 = dt_ShiftBout3.AddDays(1);
                            if (dt_ShiftBin2 > ShiftIn && dt_ShiftBin2 < ShiftOut && dt_ShiftBout2 > ShiftIn && dt_ShiftBout2 < ShiftOut && dt_ShiftBin3 > ShiftIn
                                && dt_ShiftBin3 < ShiftOut && dt_ShiftBout3 > ShiftIn && dt_ShiftBout3 < ShiftOut)
                            {
                            }
                            else
                            {
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                                return 0;
                            }
                        }
                        else
                        {
                            if (dt_ShiftBin2 > ShiftIn && dt_ShiftBin2 < ShiftOut && dt_ShiftBout2 > ShiftIn && dt_ShiftBout2 < ShiftOut && dt_ShiftBin3 > ShiftIn
                                && dt_ShiftBin3 < ShiftOut && dt_ShiftBout3 > ShiftIn && dt_ShiftBout3 < ShiftOut)
                            {
                            }
                            else
                            {
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                                return 0;
                            }
                        }

                    }
                    else
                    {
                        // For a day shift nothing moves; break 2 and then both breaks must lie
                        // strictly inside the shift.
                        if (dt_ShiftBin2 > ShiftIn && dt_ShiftBin2 < ShiftOut && dt_ShiftBout2 > ShiftIn && dt_ShiftBout2 < ShiftOut)
                        {
                        }
                        else
                        {
                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                            return 0;
                        }
                        if (dt_ShiftBin2 > ShiftIn && dt_ShiftBin2 < ShiftOut && dt_ShiftBout2 > ShiftIn && dt_ShiftBout2 < ShiftOut && dt_ShiftBin3 > ShiftIn
                                && dt_ShiftBin3 < ShiftOut && dt_ShiftBout3 > ShiftIn && dt_ShiftBout3 < ShiftOut)
                        {
                        }
                        else
                        {
                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                            return 0;
                        }
                    }
                    if (strshiftIn.Substring(6) == "PM" && strShiftout.Substring(6) == "AM")
                    {
                        if (strbrkIn2.Substring(6) == "AM" && strbrkOut2.Substring(7) == "AM" && strbrkIn3.Substring(6) == "AM" && strbrkOut3.Substring(6) == "AM")
                        {
                            if (dt_ShiftBin3 < dt_ShiftBout2)
                            {
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartTime3shouldbegreaterthanBreakEndTime2", ci) + "');", true);
                                return 0;
                            }
                        }
                        else if (strbrkIn2.Substring(6) == "PM" && strbrkOut2.Substring(7) == "AM" && strbrkIn3.Substring(6) == "AM" && strbrkOut3.Substring(6) == "AM")
                        {
                            dt_ShiftBout2 = dt_ShiftBout2.AddDays(1);
                            dt_ShiftBin3 = dt_ShiftBin3.AddDays(1);
                            if (dt_ShiftBin3 < dt_ShiftBout2)
                            {
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartTime3shouldbegreaterthanBreakEndTime2", ci) + "');", true);
                                return 0;
                            }
                        }
                        else
                        {
                            if (dt_ShiftBin3 < dt_ShiftBout2)
                            {
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartTime3shouldbegreaterthanBreakEndTime2", ci) + "');", true);
                                return 0;
                            }
                        }
                    }
                    else
                    {
                        // This is the day-shift order test between break 2's end and break 3's
                        // start.
                        if (dt_ShiftBin3 < dt_ShiftBout2)
                        {
                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartTime3shouldbegreaterthanBreakEndTime2", ci) + "');", true);
                            return 0;
                        }
                    }
                }
                //independent start and end break times//
                else if (txt_BreakStratTime1.Text != "" && txt_BreakEndTime1.Text != "")
                {

                    // Break 1 is filled alone here, with breaks 2 and 3 each at most half filled.
                    // One text test is followed by the shift range test and then the
                    // end-after-start test.
                    if (txt_BreakStratTime1.Text == txt_BreakEndTime1.Text)
                    {
                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartandEndTimeshouldnotbeequal", ci) + "');", true);
                        return 0;
                    }

                    // Only the shift and break 1 are parsed here.
                    ShiftIn = Convert.ToDateTime(txt_ShiftInTime.Text);
                    ShiftOut = Convert.ToDateTime(txt_ShiftOuttime.Text);
                    dt_ShitBin1 = Convert.ToDateTime(txt_BreakStratTime1.Text);
                    dt_ShiftBout1 = Convert.ToDateTime(txt_BreakEndTime1.Text);
                    strshiftIn = Convert.ToDateTime(txt_ShiftInTime.Text).ToString("hh:mm tt");
                    strShiftout = Convert.ToDateTime(txt_ShiftOuttime.Text).ToString("hh:mm tt");
                    strbrkIn1 = Convert.ToDateTime(txt_BreakStratTime1.Text).ToString("hh:mm tt");
                    strbrkOut1 = Convert.ToDateTime(txt_BreakEndTime1.Text).ToString("hh:mm tt");

                    if (strshiftIn.Substring(6) == "PM" && strShiftout.Substring(6) == "AM")
                    {
                        // For example 10:00 PM–06:00 AM moves ShiftOut to 06:00 tomorrow, which
                        // gives an eight-hour range for the break tests.
                        ShiftOut = ShiftOut.AddDays(1);
                    }
                    else if (ShiftIn > ShiftOut)
                    {
                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_ShiftInTimeShouldbelessthanShiftOutTime", ci) + "');", true);
                        return 0;
                    }
                    if (strshiftIn.Substring(6) == "PM" && strShiftout.Substring(6) == "AM")
                    {
                        if (strbrkIn1.Substring(6) == "AM" && strbrkOut1.Substring(6) == "AM")
                        {
                            // A break wholly after midnight, for example 02:00–02:30 AM in a 10:00
                            // PM–06:00 AM shift, has both times moved to tomorrow, and then lies
                            // between 22:00 today and 06:00 tomorrow.
                            dt_ShitBin1 = dt_ShitBin1.AddDays(1);
                            dt_ShiftBout1 = dt_ShiftBout1.AddDays(1);
                            if (dt_ShitBin1 > ShiftIn && dt_ShitBin1 < ShiftOut && dt_ShiftBout1 > ShiftIn && dt_ShiftBout1 < ShiftOut)
                            {
                            }
                            else
                            {
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                                return 0;
                            }
                        }
                        else if (strbrkIn1.Substring(6) == "PM" && strbrkOut1.Substring(6) == "AM")
                        {
                            // A break from PM to AM keeps its start today and moves its end. For
                            // example 11:30 PM to 12:30 AM becomes 23:30 today to 00:30 tomorrow.
                            dt_ShiftBout1 = dt_ShiftBout1.AddDays(1);
                            if (dt_ShitBin1 > ShiftIn && dt_ShitBin1 < ShiftOut && dt_ShiftBout1 > ShiftIn && dt_ShiftBout1 < ShiftOut)
                            {
                            }
                            else
                            {
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                                return 0;
                            }
                        }
                        else
                        {
                            // Here the break starts AM before midnight or runs PM to PM, so only
                            // its start is checked against the shift range.
                            if (dt_ShitBin1 > ShiftIn && dt_ShitBin1 < ShiftOut)
                            {
                            }
                            else
                            {
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                                return 0;
                            }
                        }
                    }
                    else
                    {
                        // For a day shift the break must lie strictly inside the shift. For
                        // example 12:00–12:30 PM inside 09:00 AM–06:00 PM passes.
                        if (dt_ShitBin1 > ShiftIn && dt_ShitBin1 < ShiftOut && dt_ShiftBout1 > ShiftIn && dt_ShiftBout1 < ShiftOut)
                        {
                        }
                        else
                        {
                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                            return 0;
                        }
                        if (dt_ShitBin1 > ShiftIn && dt_ShitBin1 < ShiftOut && dt_ShiftBout1 > ShiftIn && dt_ShiftBout1 < ShiftOut)
                        {
                        }
                        else
                        {
                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                            return 0;
                        }
                    }
                    if (strbrkIn1.Substring(6) == "PM" && strbrkOut1.Substring(6) == "AM")
                    {
                        dt_ShiftBout1 = dt_ShiftBout1.AddDays(1);
                        if (dt_ShiftBout1 < dt_ShitBin1)
                        {
                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakstartTime1shouldbelessthanBreakendTime1", ci) + "');", true);
                            return 0;
                        }
                    }
                    else
                    {
                        // For example a break typed 02:00 PM to 01:00 PM inside a 09:00 AM–06:00
                        // PM shift passes the range test and is rejected here.
                        if (dt_ShiftBout1 < dt_ShitBin1)
                        {
                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakstartTime1shouldbelessthanBreakendTime1", ci) + "');", true);
                            return 0;
                        }
                    }
                }
                else if (txt_BreakStartTime2.Text != "" && txt_BreakEndTime2.Text != "")
                {
                    // Break 2 is filled alone here, with break 1 not complete and break 3 at most
                    // half filled. It goes through the same three steps as break 1 alone, with
                    // break 2's alert keys.
                    if (txt_BreakStartTime2.Text == txt_BreakEndTime2.Text)
                    {
                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartandEndTimeshouldnotbeequal", ci) + "');", true);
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
                    if (strshiftIn.Substring(6) == "PM" && strShiftout.Substring(6) == "AM")
                    {
                        ShiftOut = ShiftOut.AddDays(1);
                    }
                    else if (ShiftIn > ShiftOut)
                    {
                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_ShiftInTimeShouldbelessthanShiftOutTime", ci) + "');", true);
                        return 0;
                    }
                    if (strshiftIn.Substring(6) == "PM" && strShiftout.Substring(6) == "AM")
                    {
                        if (strbrkIn2.Substring(6) == "AM" && strbrkOut2.Substring(6) == "AM")
                        {
                            // For example a break 2 at 01:00–01:30 AM in a 10:00 PM–06:00 AM shift
                            // moves to tomorrow and then lies inside the range.
                            dt_ShiftBin2 = dt_ShiftBin2.AddDays(1);
                            dt_ShiftBout2 = dt_ShiftBout2.AddDays(1);
                            if (dt_ShiftBin2 > ShiftIn && dt_ShiftBin2 < ShiftOut && dt_ShiftBout2 > ShiftIn && dt_ShiftBout2 < ShiftOut)
                            {
                            }
                            else
                            {
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                                return 0;
                            }
                        }
                        else if (strbrkIn2.Substring(6) == "PM" && strbrkOut2.Substring(6) == "AM")
                        {
                            dt_ShiftBout2 = dt_ShiftBout2.AddDays(1);
                            if (dt_ShiftBin2 > ShiftIn && dt_ShiftBin2 < ShiftOut && dt_ShiftBout2 > ShiftIn && dt_ShiftBout2 < ShiftOut)
                            {
                            }
                            else
                            {
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                                return 0;
                            }
                        }
                        else
                        {
                            // Unlike break 1 alone, the remaining patterns here test both the
                            // start and the end of break 2 against the shift range.
                            if (dt_ShiftBin2 > ShiftIn && dt_ShiftBin2 < ShiftOut && dt_ShiftBout2 > ShiftIn && dt_ShiftBout2 < ShiftOut)
                            {
                            }
                            else
                            {
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                                return 0;
                            }
                        }
                    }
                    else
                    {
                        if (dt_ShiftBin2 > ShiftIn && dt_ShiftBin2 < ShiftOut && dt_ShiftBout2 > ShiftIn && dt_ShiftBout2 < ShiftOut)
                        {
                        }
                        else
                        {
                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                            return 0;
                        }
                        if (dt_ShiftBin2 > ShiftIn && dt_ShiftBin2 < ShiftOut && dt_ShiftBout2 > ShiftIn && dt_ShiftBout2 < ShiftOut)
                        {
                        }
                        else
                        {
                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                            return 0;
                        }
                    }
                    if (strbrkIn2.Substring(6) == "PM" && strbrkOut2.Substring(6) == "AM")
                    {
                        dt_ShiftBout2 = dt_ShiftBout2.AddDays(1);
                        if (dt_ShiftBout2 < dt_ShiftBin2)
                        {
                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakstartTime2shouldbelessthanBreakendTime2", ci) + "');", true);
                            return 0;
                        }
                    }
                    else
                    {
                        if (dt_ShiftBout2 < dt_ShiftBin2)
                        {
                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakstartTime2shouldbelessthanBreakendTime2", ci) + "');", true);
                            return 0;
                        }
                    }
                }
                else if (txt_BreakStartTime3.Text != "" && txt_BreakEndTime3.Text != "")
                {
                    // Break 3 is filled alone here, with breaks 1 and 2 not complete, and it goes
                    // through the same three steps again.
                    if (txt_BreakStartTime3.Text == txt_BreakEndTime3.Text)
                    {
                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartandEndTimeshouldnotbeequal", ci) + "');", true);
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

                    if (strshiftIn.Substring(6) == "PM" && strShiftout.Substring(6) == "AM")
                    {
                        ShiftOut = ShiftOut.AddDays(1);
                    }
                    else if (ShiftIn > ShiftOut)
                    {
                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_ShiftInTimeShouldbelessthanShiftOutTime", ci) + "');", true);
                        return 0;
                    }
                    if (strshiftIn.Substring(6) == "PM" && strShiftout.Substring(6) == "AM")
                    {
                        if (strbrkIn3.Substring(6) == "AM" && strbrkOut3.Substring(6) == "AM")
                        {
                            // For example a break 3 at 04:00–04:15 AM in a 10:00 PM–06:00 AM shift
                            // moves to tomorrow before the range test.
                            dt_ShiftBin3 = dt_ShiftBin3.AddDays(1);
                            dt_ShiftBout3 = dt_ShiftBout3.AddDays(1);
                            if (dt_ShiftBin3 > ShiftIn && dt_ShiftBin3 < ShiftOut && dt_ShiftBout3 > ShiftIn && dt_ShiftBout3 < ShiftOut)
                            {
                            }
                            else
                            {
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                                return 0;
                            }
                        }
                        else if (strbrkIn3.Substring(6) == "PM" && strbrkOut3.Substring(6) == "AM")
                        {
                            // For example a break 3 from 11:50 PM to 12:10 AM keeps its start
                            // today and has its end moved to 00:10 tomorrow.
                            dt_ShiftBout3 = dt_ShiftBout3.AddDays(1);
                            if (dt_ShiftBin3 > ShiftIn && dt_ShiftBin3 < ShiftOut && dt_ShiftBout3 > ShiftIn && dt_ShiftBout3 < ShiftOut)
                            {
                            }
                            else
                            {
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                                return 0;
                            }
                        }
                        else
                        {
                            // As for break 1 alone, the remaining patterns test only the start of
                            // break 3 against the shift range.
                            if (dt_ShiftBin3 > ShiftIn && dt_ShiftBin3 < ShiftOut)
                            {
                            }
                            else
                            {
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                                return 0;
                            }
                        }
                    }
                    else
                    {
                        // For a day shift, break 3 must lie strictly inside the shift.
                        if (dt_ShiftBin3 > ShiftIn && dt_ShiftBin3 < ShiftOut && dt_ShiftBout3 > ShiftIn && dt_ShiftBout3 < ShiftOut)
                        {
                        }
                        else
                        {
                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                            return 0;
                        }
                        if (dt_ShiftBin3 > ShiftIn && dt_ShiftBin3 < ShiftOut && dt_ShiftBout3 > ShiftIn && dt_ShiftBout3 < ShiftOut)
                        {
                        }
                        else
                        {
                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidBreakTimings", ci) + "');", true);
                            return 0;
                        }
                    }
                    if (strbrkIn3.Substring(6) == "PM" && strbrkOut3.Substring(6) == "AM")
                    {
                        dt_ShiftBout3 = dt_ShiftBout3.AddDays(1);
                        if (dt_ShiftBout3 < dt_ShiftBin3)
                        {
                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakstartTime3shouldbelessthanBreakendTime3", ci) + "');", true);
                            return 0;
                        }
                    }
                    else
                    {
                        if (dt_ShiftBout3 < dt_ShiftBin3)
                        {
                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakstartTime3shouldbelessthanBreakendTime3", ci) + "');", true);
                            return 0;
                        }
                    }
                }
            }
            catch
            {
            }
            // Reaching this point means no check failed, and the caller goes on to the name checks
            // and the save.
            return 1;
        }

        /// <summary>
        /// Validate the shift half times
        /// </summary>
        /// <returns>int</returns>
        private int ValidateShiftHalfTimes()
        {
            // Every box read here must hold a time. An empty or unreadable box makes
            // Convert.ToDateTime throw FormatException, and neither this method nor btn_Save_Click
            // catches it.
            string shiftIn, shiftOut, shiftHalfInTime, shiftHalfOutTime, shiftHalfInTime2, shiftHalfOutTime2;
            DateTime dt_Shin1 = Convert.ToDateTime(txt_ShiftInTime.Text);
            // Each time is also kept as 'hh:mm tt' text, which evens out the typing, so '1:00 PM'
            // in one box and '01:00 PM' in another compare equal in the tests below.
            shiftIn = dt_Shin1.ToString("hh:mm tt");
            DateTime dt_Shout1 = Convert.ToDateTime(txt_ShiftOuttime.Text);
            shiftOut = dt_Shout1.ToString("hh:mm tt");
            DateTime dt_FhIn1 = Convert.ToDateTime(txt_FirstHalfStartTime.Text);
            shiftHalfInTime = dt_FhIn1.ToString("hh:mm tt");
            DateTime dt_FhOut1 = Convert.ToDateTime(txt_FirstHalfEndTime.Text);
            shiftHalfOutTime = dt_FhOut1.ToString("hh:mm tt");
            DateTime dt_ShIn1 = Convert.ToDateTime(txt_SecondHalfStartTime.Text);
            shiftHalfInTime2 = dt_ShIn1.ToString("hh:mm tt");
            DateTime dt_ShOut1 = Convert.ToDateTime(txt_SecondHalfEndTime.Text);
            shiftHalfOutTime2 = dt_ShOut1.ToString("hh:mm tt");
            // Parsing the "hh:mm tt" text drops the date and seconds, so the first half end and
            // second half start can be compared as times of day only.
            DateTime fhSet = DateTime.Parse(Convert.ToDateTime(txt_FirstHalfEndTime.Text).ToString("hh:mm tt"));
            DateTime shSet = DateTime.Parse(Convert.ToDateTime(txt_SecondHalfStartTime.Text).ToString("hh:mm tt"));
            // Set only when the halves meet with no gap, or when one filled break fills the gap
            // exactly.
            bool breakTimeAvailable = false;
            // A half whose start equals its end has no length, so it is rejected before any date
            // handling.
            if (shiftHalfInTime == shiftHalfOutTime)
            {
                // For example a first half typed as 09:00 AM to 9:00 AM is rejected here, because
                // both become '09:00 AM'.
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_FirstHalfEndTimeandShiftInTimeshouldnotbeequal", ci) + "');", true);
                return 0;
            }
            if (shiftHalfInTime2 == shiftHalfOutTime2)
            {
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_SecondHalfStartTimeandShiftOutTimeshouldnotbeequal", ci) + "');", true);
                return 0;
            }
            DateTime fhIn1 = new DateTime(), fhOut1 = new DateTime(), shIn1 = new DateTime(), shOut1 = new DateTime();

            // Check for the shift/half day Start/End Time if the Shift is over night
            if (shiftIn.Substring(6) == "PM" && shiftOut.Substring(6) == "AM")
            {

                // An AM first-half start leaves fhIn1 at DateTime.MinValue, and a PM second-half
                // end leaves shOut1 at DateTime.MinValue. The order checks below then compare
                // against that value.
                if (shiftHalfInTime.Substring(6) == "PM")
                {
                    // The coverage test below needs the first-half start to equal the PM shift in,
                    // so this branch is the one taken whenever that test passes; for example 10:00
                    // PM becomes 22:00 today. The value is built from today's short date and the
                    // box text, which the current culture must be able to read back.
                    fhIn1 = Convert.ToDateTime(DateTime.Now.ToShortDateString() + " " + txt_FirstHalfStartTime.Text);

                }
                if (shiftHalfOutTime.Substring(6) == "PM")
                {
                    fhOut1 = Convert.ToDateTime(DateTime.Now.ToShortDateString() + " " + txt_FirstHalfEndTime.Text);
                }
                else
                {
                    // An AM first-half end lands tomorrow, for example 02:00 AM after a 10:00 PM
                    // start today.
                    fhOut1 = Convert.ToDateTime(DateTime.Now.AddDays(1).ToShortDateString() + " " + txt_FirstHalfEndTime.Text);
                }
                if (shiftHalfInTime2.Substring(6) == "PM")
                {
                    shIn1 = Convert.ToDateTime(DateTime.Now.ToShortDateString() + " " + txt_SecondHalfStartTime.Text);
                }
                else
                {
                    // For example halves of 10:00 PM–02:00 AM and 03:00 AM–06:00 AM give a
                    // second-half start of 03:00 tomorrow, which lies after the first-half end of
                    // 02:00 tomorrow.
                    shIn1 = Convert.ToDateTime(DateTime.Now.AddDays(1).ToShortDateString() + " " + txt_SecondHalfStartTime.Text);
                }
                if (shiftHalfOutTime2.Substring(6) == "AM")
                {
                    // The overnight shift out is AM, and the coverage test needs the second-half
                    // end to equal it, so shOut1 has been set here whenever that test passes.
                    shOut1 = Convert.ToDateTime(DateTime.Now.AddDays(1).ToShortDateString() + " " + txt_SecondHalfEndTime.Text);
                }
            }
            else
            {
                // For a day shift all four half times are placed on today's date.
                fhIn1 = Convert.ToDateTime(DateTime.Now.ToShortDateString() + " " + txt_FirstHalfStartTime.Text);
                // In a day shift a half that runs past midnight, for example a first half from
                // 10:00 AM to 01:00 AM, ends before its start on the same date and is rejected by
                // the order tests.
                fhOut1 = Convert.ToDateTime(DateTime.Now.ToShortDateString() + " " + txt_FirstHalfEndTime.Text);
                shIn1 = Convert.ToDateTime(DateTime.Now.ToShortDateString() + " " + txt_SecondHalfStartTime.Text);
                shOut1 = Convert.ToDateTime(DateTime.Now.ToShortDateString() + " " + txt_SecondHalfEndTime.Text);
            }
            // The halves must cover the shift exactly; otherwise everything else is skipped and
            // the invalid-times alert is shown.
            if (shiftIn == shiftHalfInTime && shiftOut == shiftHalfOutTime2)
            {

                // Each order check is skipped for 24-hour shifts, where the halves can wrap past
                // their own start.
                if (fhIn1 > fhOut1 && !rb24HrsShiftYes.Checked)
                {
                    // For example a first half from 02:00 PM to 01:00 PM in a day shift fails
                    // here.
                    ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_FirstHalfStartTimeShouldbelessthanFirstHalfEndTime", ci) + "');", true);
                    return 0;
                }
                // The second half may start exactly when the first half ends; only an earlier
                // start is rejected.
                if (shIn1 < fhOut1 && !rb24HrsShiftYes.Checked)
                {
                    ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_SecondHalfStartTimeGreaterthanOrEqualToFirstHalfEndTime", ci) + "');", true);
                    return 0;
                }
                // For example a 09:00 AM–02:00 PM shift with a second half from 05:00 PM to 02:00
                // PM fails here.
                if (shIn1 > shOut1 && !rb24HrsShiftYes.Checked)
                {
                    ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_SecondHalfStartTimeShouldbelessthanSecondHalfEndTime", ci) + "');", true);
                    return 0;
                }

                // To check atleast one break time is given between first half end time and second half start time else shows an alert

                if (fhSet == shSet)
                {
                    breakTimeAvailable = true;
                }
                else
                {
                    // Only a break with both of its boxes filled can fill the gap between the
                    // halves.
                    if (txt_BreakStratTime1.Text != "" && txt_BreakEndTime1.Text != "")
                    {
                        DateTime dt_BrkIn1 = Convert.ToDateTime(txt_BreakStratTime1.Text);
                        // Each break is reduced to a time of day on today's date in the same way,
                        // so it compares with fhSet and shSet whatever date its text carried.
                        DateTime breakIn1 = DateTime.Parse(dt_BrkIn1.ToString("hh:mm tt"));
                        DateTime dt_BrkOut1 = Convert.ToDateTime(txt_BreakEndTime1.Text);
                        DateTime breakOut1 = DateTime.Parse(dt_BrkOut1.ToString("hh:mm tt"));
                        // A break counts only if it starts exactly at the first half end and ends
                        // exactly at the second half start. For example halves 09:00–13:00 and
                        // 14:00–18:00 need a break of 01:00 PM–02:00 PM.
                        if ((fhSet == breakIn1) && (shSet == breakOut1))
                        {
                            breakTimeAvailable = true;
                        }
                    }
                    // Any one of the three breaks can fill the gap. A filled break that does not
                    // match leaves the flag as it was instead of failing.
                    if (txt_BreakStartTime2.Text != "" && txt_BreakEndTime2.Text != "")
                    {
                        DateTime dt_BrkIn2 = Convert.ToDateTime(txt_BreakStartTime2.Text);
                        DateTime breakIn2 = DateTime.Parse(dt_BrkIn2.ToString("hh:mm tt"));
                        DateTime dt_BrkOut2 = Convert.ToDateTime(txt_BreakEndTime2.Text);
                        DateTime breakOut2 = DateTime.Parse(dt_BrkOut2.ToString("hh:mm tt"));
                        if ((fhSet == breakIn2) && (shSet == breakOut2))
                        {
                            breakTimeAvailable = true;
                        }
                    }
                    if (txt_BreakStartTime3.Text != "" && txt_BreakEndTime3.Text != "")
                    {
                        DateTime dt_BrkIn3 = Convert.ToDateTime(txt_BreakStartTime3.Text);
                        DateTime breakIn3 = DateTime.Parse(dt_BrkIn3.ToString("hh:mm tt"));
                        DateTime dt_BrkOut3 = Convert.ToDateTime(txt_BreakEndTime3.Text);
                        DateTime breakOut3 = DateTime.Parse(dt_BrkOut3.ToString("hh:mm tt"));
                        if ((fhSet == breakIn3) && (shSet == breakOut3))
                        {
                            breakTimeAvailable = true;
                        }
                    }
                }
                // For example halves of 09:00 AM–01:00 PM and 02:00 PM–06:00 PM with only a
                // 12:00–12:30 PM break fail here.
                if (breakTimeAvailable == false)
                {
                    ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_GiveABreakTime", ci) + "');", true);
                    return 0;
                }
                // To check atleast one break time is given between first half end time and second half start time ends here

                //To check whether break time one, two or three should be equal to Half Start time else shows alert
                //strbrkIn1
                if (txt_BreakStratTime1.Text != "")
                {
                    // Break starts are compared as text with the two half starts, and a match on
                    // either is rejected, for example a break at 09:00 AM when the first half
                    // starts at 09:00 AM. This also overwrites the shared strbrkIn1 field.
                    strbrkIn1 = Convert.ToDateTime(txt_BreakStratTime1.Text).ToString("hh:mm tt");
                    if (shiftHalfInTime == strbrkIn1)
                    {
                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartTime1shouldnotbeequaltoFirstHalfStartTime", ci) + "');", true);
                        return 0;
                    }
                    if (shiftHalfInTime2 == strbrkIn1)
                    {
                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartTime1shouldnotbeequaltoSecondHalfStartTime", ci) + "');", true);
                        return 0;
                    }
                }
                //strbrkOut1
                if (txt_BreakEndTime1.Text != "")
                {
                    // Break ends are compared with the two half ends. With halves of 09:00
                    // AM–01:00 PM and 01:00 PM–06:00 PM, a break from 12:30 to 01:00 PM is
                    // rejected for ending with the first half.
                    strbrkOut1 = Convert.ToDateTime(txt_BreakEndTime1.Text).ToString("hh:mm tt");
                    if (shiftHalfOutTime == strbrkOut1)
                    {
                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakEndTime1shouldnotbeequaltoFirstHalfStartTime", ci) + "');", true);
                        return 0;
                    }
                    if (shiftHalfOutTime2 == strbrkOut1)
                    {
                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakEndTime1shouldnotbeequaltoSecondHalfStartTime", ci) + "');", true);
                        return 0;
                    }
                }
                //strbrkIn2
                if (txt_BreakStartTime2.Text != "")
                {
                    // Breaks 2 and 3 repeat the same start and end tests with their own alert
                    // keys.
                    strbrkIn2 = Convert.ToDateTime(txt_BreakStartTime2.Text).ToString("hh:mm tt");
                    if (shiftHalfInTime == strbrkIn2)
                    {
                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartTime2shouldnotbeequaltoFirstHalfStartTime", ci) + "');", true);
                        return 0;
                    }
                    if (shiftHalfInTime2 == strbrkIn2)
                    {
                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartTime2shouldnotbeequaltoSecondHalfStartTime", ci) + "');", true);
                        return 0;
                    }
                }
                //strbrkOut2
                if (txt_BreakEndTime2.Text != "")
                {
                    strbrkOut2 = Convert.ToDateTime(txt_BreakEndTime2.Text).ToString("hh:mm tt");
                    if (shiftHalfOutTime == strbrkOut2)
                    {
                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakEndTime2shouldnotbeequaltoFirstHalfStartTime", ci) + "');", true);
                        return 0;
                    }
                    if (shiftHalfOutTime2 == strbrkOut2)
                    {
                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakEndTime2shouldnotbeequaltoSecondHalfStartTime", ci) + "');", true);
                        return 0;
                    }
                }
                //strbrkIn3
                if (txt_BreakStartTime3.Text != "")
                {
                    strbrkIn3 = Convert.ToDateTime(txt_BreakStartTime3.Text).ToString("hh:mm tt");
                    if (shiftHalfInTime == strbrkIn3)
                    {
                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartTime3shouldnotbeequaltoFirstHalfStartTime", ci) + "');", true);
                        return 0;
                    }
                    if (shiftHalfInTime2 == strbrkIn3)
                    {
                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakStartTime3shouldnotbeequaltoSecondHalfStartTime", ci) + "');", true);
                        return 0;
                    }
                }
                //strbrkOut3
                if (txt_BreakEndTime3.Text != "")
                {
                    strbrkOut3 = Convert.ToDateTime(txt_BreakEndTime3.Text).ToString("hh:mm tt");
                    if (shiftHalfOutTime == strbrkOut3)
                    {
                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakEndTime3shouldnotbeequaltoFirstHalfStartTime", ci) + "');", true);
                        return 0;
                    }
                    if (shiftHalfOutTime2 == strbrkOut3)
                    {
                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_BreakEndTime3shouldnotbeequaltoSecondHalfStartTime", ci) + "');", true);
                        return 0;
                    }

                }
            }
            else
            {
                // Reached when the halves do not span the shift, for example a 09:00 AM–06:00 PM
                // shift with a first half starting at 09:30 AM.
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_InvalidShiftandShiftHalfTimes", ci) + "');", true);
                return 0;
            }
            // A result of 1 lets btn_Save_Click go on to the break checks; every failure above has
            // already returned 0 with its alert queued.
            return 1;
        }

        /// <summary>
        /// Function which load strings
        /// </summary>
        private void LoadStrings(CultureInfo ci)
        {
            // Runs on every request, so the labels follow the session language after postbacks
            // too. A key absent from the resource set makes GetString return null, which a Label
            // shows as empty text.
            lbl_BreakTimings.Text = rm.GetString("ShiftTiming_BreakTimings", ci);
            lblCompany.Text = rm.GetString("EntranceMaster_Company", ci);
            // The three end labels share OnDuty_OutTime. The start labels share OnDuty_InTime,
            // except the second, which uses Lunch_StartTime.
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


            // Label1, Label2 and lbl_hrs3 all take the ShiftHrs text.
            Label1.Text = rm.GetString("ShiftHrs", ci);
            Label2.Text = rm.GetString("ShiftHrs", ci);
            lblFirstHalfWorkHrs.Text = rm.GetString("Masters_Shift_FirstHalfWorkHours", ci);
            lblSecondHalfWorkHrs.Text = rm.GetString("Masters_Shift_SecondHalfWorkHours", ci);
            lbl_hrs3.Text = rm.GetString("ShiftHrs", ci);
            // The two non-breaking spaces put a gap between the button icon and its text.
            btn_Save.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
            btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
            btnCalculateHrs.Text = "&nbsp;&nbsp;" + rm.GetString("Calculate_Hours", ci);
            //for ddl
            ddlCompany.Items[0].Text = rm.GetString("Select", ci);
            lblBreakHours.Text = rm.GetString("Field_BreakHours", ci);
            lblStraightShift.Text = rm.GetString("Field_StraightShift", ci);
            // The straight-shift checkbox reuses the Yes text as its caption, like the Yes buttons
            // for the default and 24-hour choices.
            ckbStaightShift.Text = rm.GetString("ShiftSetting_Yes", ci);
            lbl_AttendancePresentMinHrs.Text = rm.GetString("Field_MinimumHrs", ci);
            lbl_General.Text = rm.GetString("Shift_General", ci);
            lbl24HrsShift.Text = rm.GetString("Shift_24Hrs", ci);
            lbl_ShiftTimings.Text = rm.GetString("ShiftTiming_ShiftTimings", ci);
            lbl_OverTime.Text = rm.GetString("Menu_Reports_OverTime", ci);
            rb24HrsShiftYes.Text = rm.GetString("ShiftSetting_Yes", ci);
            rb24HrsShiftNo.Text = rm.GetString("ShiftSetting_No", ci);
            lblEmpCategory.Text = rm.GetString("lblEmpCategory", ci);
            ddlEmpCatagory.Items[0].Text = rm.GetString("Select", ci);
            lbl_MaxShiftWorkHours.Text = rm.GetString("ShiftAdd_MaxShiftWorkHours", ci);
            lblImportNote.Text = rm.GetString("Field_ImportantNote", ci);
        }
       
        
        /// <summary>
        /// User defined function which Check the user rights and if not redirect to Not_authorised Page
        /// </summary>
        private void UserRights()
        {
            // checkRights gets page 19, the user's group id and 'modifyPrv'. An absent group id
            // converts to 0.
            ds_Checkuser = objCheckUser.checkRights(19, Convert.ToInt32(Session["userGroup_Id"]), "modifyPrv");
            // Any row means the right is present. With none, Response.Redirect ends the request by
            // default, so the rest of Page_Load does not run.
            if (ds_Checkuser.Tables[0].Rows.Count == 0)
            {
                Response.Redirect("MasterLandingPage.aspx");
            }
        }
        
       
        
        /// <summary>
        /// Button for save button
        /// </summary>
        protected void btn_Save_Click(object sender, EventArgs e)
        {
                // spFlag is never changed, so each comparison with it below is true only when the
                // control is checked.
                bool spFlag = true;
                        
            //Convert total working hrs.
            string Hrs = txt_TotalWorkingHourrs.Text;
            // The total is expected as "H:MM" from Calculate Hours. For example "8:30" splits into
            // 8 and 30, while an empty box gives one part and asks the user to calculate first.
            string[] str = Hrs.Split(new char[] { ':' } );
            if (str.Length < 2)
            {
                // ShowMinimumWorked is added to each alert so the straight-shift section is shown
                // again after the partial postback.
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_ClickCalculateHours", ci) + "');ShowMinimumWorked();", true);
                return;
            }
            // Convert.ToInt32 throws on parts that are not numbers, such as "8:3x".
            int hrs = Convert.ToInt32(str[0]), min = Convert.ToInt32(str[1]);
            // CompID stays 0 only until the company test below; an unchosen company returns before
            // any later check.
            int CompID=0;
            // "0" is the value of the select item, so it means no company was chosen.
            if (ddlCompany.SelectedValue != "0")
            {
                CompID = Convert.ToInt32(ddlCompany.SelectedValue);
            }
            else
            {
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_Select_Company", ci) + "');ShowMinimumWorked();", true);
                return;
            }
            // Negative parts come only from text such as '-1:30', which gives hrs -1 and is
            // rejected.
            if (hrs < 0 || min < 0)
            {
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_Totalhoursshouldnotbeinnegative", ci) + "');ShowMinimumWorked();", true);
                return;
            }
            // A total of 24 hours or more is rejected, so the largest accepted total is 23:59.
            if (hrs >= 24)
            {
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_Totalworkhoursshouldlessthan23Hrs", ci) + "');ShowMinimumWorked();", true);
                return;
            }       
            // valStart stays 0 when ValidateShiftHalfTimes fails. The handler then does nothing
            // more, because that method's alert is already queued.
            int valStart = 0;

            // Half-time checks apply only to split shifts that are not 24-hour shifts; straight
            // and 24-hour shifts go straight on.
            if (!rb24HrsShiftYes.Checked)
            {
               if(ckbStaightShift.Checked == false)
                {
                     valStart = ValidateShiftHalfTimes();
                }
                else
                {
                    valStart = 1;
                }
                
            }
            else if (rb24HrsShiftYes.Checked == spFlag)
            {
                valStart = 1;
            }
            if (valStart == 1)
            {
                int departmentId = 0;
                // A category of "0" (nothing chosen) is saved as 0.
                if (ddlEmpCatagory.SelectedValue != "0")
                {
                    departmentId = Convert.ToInt32(ddlEmpCatagory.SelectedValue);
                }
                string maxShiftWorkingHours = "00:00";
                if (txtMaxShiftWorkHours.Text != "")
                {
                    maxShiftWorkingHours = Convert.ToString(txtMaxShiftWorkHours.Text);
                }
               
                   
                    // Break checks are skipped for 24-hour shifts. Straight shifts still go
                    // through FindTotalBreakTime.
                    if (rb24HrsShiftYes.Checked)
                    {
                        CheckBrk = 1;
                    }
                    else if (rb24HrsShiftYes.Checked == spFlag)
                    {
                        CheckBrk = 1;
                    }
                    else
                    {
                        // FindTotalBreakTime returns 0 after queuing its own alert; every other
                        // path through it reaches its final return 1.
                        CheckBrk = FindTotalBreakTime();
                    }
                    // When CheckBrk is not 1 the handler ends without saving.
                    if (CheckBrk == 1)
                    {
                        // Uniqueness is checked for the company while excluding this shift's own
                        // id, so keeping the current name passes. Single quotes are doubled to
                        // match the stored form.
                        count = objShift.CheckShiftNameUpdate(CompID, ShiftId, txt_ShiftName.Text.Trim().Replace("'", "''"));
                        // Shift_Days is set in one of the two branches below before
                        // Convert.ToSingle reads it.
                        string Shift_Days ;
                        if (count == 0)
                        {
                            // The short name is checked only once the name passes, so one request
                            // shows at most one of the two 'already exists' alerts.
                            count = objShift.CheckShiftShortNameUpdate(CompID, ShiftId, txtShiftShortName.Text.Trim().Replace("'", "''"));
                            
                            if (count == 0)
                            {
                                // Empty overtime limits are stored as "00:00", which
                                // GetShiftDetails shows as blank again.
                                if (txt_MaxOTtime.Text == "")
                                {
                                    maxot = "00:00";
                                }
                                else
                                {
                                    maxot = txt_MaxOTtime.Text;
                                }
                                if (txt_MinOTtmie.Text == "")
                                {
                                    minot = "00:00";
                                }
                                else
                                {
                                    minot = txt_MinOTtmie.Text;
                                }

                                // An empty overtime-days box is stored as 0; other text must parse
                                // as a float in the current culture or Convert.ToSingle throws.
                                if (txt_OverTimeWorkingDays.Text == "")
                                {
                                    Shift_Days = "0";
                                }
                                else
                                {
                                    Shift_Days = txt_OverTimeWorkingDays.Text.Trim();
                                }
                                // Breaks are stored in "hh:mm tt" form, and an empty box is stored
                                // as an empty string.
                                if (txt_BreakStratTime1.Text == "")
                                {
                                    strbrkIn1 = "";
                                }
                                else
                                {
                                    // The break values for the save are parsed again from the box
                                    // text, not taken from the day-moved values FindTotalBreakTime
                                    // left in these fields, and 'hh:mm tt' keeps only the time, so
                                    // no day move reaches InsertShift.
                                    dt_ShitBin1 = Convert.ToDateTime(txt_BreakStratTime1.Text);
                                    strbrkIn1 = dt_ShitBin1.ToString("hh:mm tt");
                                }
                                if (txt_BreakStartTime2.Text == "")
                                {
                                    strbrkIn2 = "";
                                }
                                else
                                {
                                    dt_ShiftBin2 = Convert.ToDateTime(txt_BreakStartTime2.Text);
                                    strbrkIn2 = dt_ShiftBin2.ToString("hh:mm tt");
                                }
                                if (txt_BreakStartTime3.Text == "")
                                {
                                    strbrkIn3 = "";
                                }
                                else
                                {
                                    dt_ShiftBin3 = Convert.ToDateTime(txt_BreakStartTime3.Text);
                                    strbrkIn3 = dt_ShiftBin3.ToString("hh:mm tt");
                                }
                                if (txt_BreakEndTime1.Text == "")
                                {
                                    strbrkOut1 = "";
                                }
                                else
                                {
                                    dt_ShiftBout1 = Convert.ToDateTime(txt_BreakEndTime1.Text);
                                    strbrkOut1 = dt_ShiftBout1.ToString("hh:mm tt");
                                }
                                if (txt_BreakEndTime2.Text == "")
                                {
                                    strbrkOut2 = "";
                                }
                                else
                                {
                                    dt_ShiftBout2 = Convert.ToDateTime(txt_BreakEndTime2.Text);
                                    strbrkOut2 = dt_ShiftBout2.ToString("hh:mm tt");
                                }
                                if (txt_BreakEndTime3.Text == "")
                                {
                                    strbrkOut3 = "";
                                }
                                else
                                {
                                    dt_ShiftBout3 = Convert.ToDateTime(txt_BreakEndTime3.Text);
                                    strbrkOut3 = dt_ShiftBout3.ToString("hh:mm tt");
                                }
                                int DefValue = 0;
                                // The default flag needs a confirmation round trip through the
                                // DefaultShiftCount hidden field. On the first click the field is
                                // empty, so the confirm prompt is queued and nothing is saved. The
                                // client script then sets "true" or "cancel" and clicks Save
                                // again.
                                if (rbtnYes.Checked == false)
                                {
                                    DefValue = 0;
                                }
                                else if (rbtnYes.Checked == spFlag)
                                {
                                    DefValue = 1;
                                    int currentCount = 0;
                                    // SelectDefaultShiftcountForUpdate gets the company and this
                                    // shift's id. With a count of 0 and an empty hidden field no
                                    // prompt is needed, DefValue stays 1, and the shift is saved
                                    // as default at once.
                                    currentCount = objShift.SelectDefaultShiftcountForUpdate(CompID, ShiftId);
                                    // "true" (any non-empty value other than "cancel") saves this
                                    // shift as the default. "cancel" saves it as not default.
                                    if ((currentCount > 0) && (DefaultShiftCount.Value == string.Empty))
                                    {
                                        // UpdateDefaultShift only queues the prompt. Returning
                                        // here saves nothing until the prompt's script clicks Save
                                        // again.
                                        UpdateDefaultShift();
                                        return;
                                    }
                                    else if (DefaultShiftCount.Value == "cancel")
                                    {
                                        // With 'cancel' the shift is saved as not default, and
                                        // every other field is saved as usual.
                                        DefValue = 0;
                                    }
                                }
                                if (ckbStaightShift.Checked == true)
                                {
                                    // A straight shift has no halves, so shift in and shift out
                                    // are sent as both the first-half times and the second-half
                                    // times.
                                    objShift.InsertShift(CompID, ShiftId, txt_ShiftName.Text.Trim().Replace("'", "''"), txtShiftShortName.Text.Trim().ToString().Replace("'", "''"), txt_ShiftDescription.Text.Replace("'", "''"), Convert.ToDateTime(txt_ShiftInTime.Text).ToString("hh:mm tt"), Convert.ToDateTime(txt_ShiftOuttime.Text).ToString("hh:mm tt"), Convert.ToDateTime(txt_ShiftInTime.Text).ToString("hh:mm tt"), Convert.ToDateTime(txt_ShiftOuttime.Text).ToString("hh:mm tt"), Convert.ToDateTime(txt_ShiftInTime.Text).ToString("hh:mm tt"), Convert.ToDateTime(txt_ShiftOuttime.Text).ToString("hh:mm tt"), txt_GraceShiftIn.Text, txt_GraceShiftOut.Text, strbrkIn1, strbrkOut1, strbrkIn2, strbrkOut2, strbrkIn3, strbrkOut3, minot,maxot,Convert.ToSingle(Shift_Days), txt_TotalWorkingHourrs.Text, txtFirstHalfWorkHrs.Text, txtSecondHalfWorkHrs.Text, Emp_ID.ToString(), DefValue, rbFreeScan.Checked == true ? 1 : 0, rb24HrsShiftYes.Checked == true ? 1 : 0, ckbStaightShift.Checked == true ? 1 : 0, Convert.ToString(txt_MinimumHrs.Text), Convert.ToString(txtboxBreak.Text), departmentId, Convert.ToString(txtspecialOTstart1.Text), Convert.ToString(txtspecialOTstart2.Text), maxShiftWorkingHours);
                                }
                                else
                                {
                                    // Apart from the four half times, this call matches the
                                    // straight-shift one. Only the name and short name are
                                    // trimmed, the description keeps any surrounding spaces, and
                                    // all three have their single quotes doubled.
                                    objShift.InsertShift(CompID, ShiftId, txt_ShiftName.Text.Trim().Replace("'", "''"), txtShiftShortName.Text.Trim().ToString().Replace("'", "''"), txt_ShiftDescription.Text.Replace("'", "''"), Convert.ToDateTime(txt_ShiftInTime.Text).ToString("hh:mm tt"), Convert.ToDateTime(txt_ShiftOuttime.Text).ToString("hh:mm tt"), Convert.ToDateTime(txt_FirstHalfStartTime.Text).ToString("hh:mm tt"), Convert.ToDateTime(txt_FirstHalfEndTime.Text).ToString("hh:mm tt"), Convert.ToDateTime(txt_SecondHalfStartTime.Text).ToString("hh:mm tt"), Convert.ToDateTime(txt_SecondHalfEndTime.Text).ToString("hh:mm tt"), txt_GraceShiftIn.Text, txt_GraceShiftOut.Text, strbrkIn1, strbrkOut1, strbrkIn2, strbrkOut2, strbrkIn3, strbrkOut3, minot, maxot, Convert.ToSingle(Shift_Days), txt_TotalWorkingHourrs.Text, txtFirstHalfWorkHrs.Text, txtSecondHalfWorkHrs.Text, Emp_ID.ToString(), DefValue, rbFreeScan.Checked == true ? 1 : 0, rb24HrsShiftYes.Checked == true ? 1 : 0, ckbStaightShift.Checked == true ? 1 : 0, Convert.ToString(txt_MinimumHrs.Text), Convert.ToString(txtboxBreak.Text), departmentId, Convert.ToString(txtspecialOTstart1.Text), Convert.ToString(txtspecialOTstart2.Text), maxShiftWorkingHours);
                                }
                                // location.replace goes back to the shift list without leaving
                                // this edit page in the browser history.
                                string strStartup = "alert('" + rm.GetString("Alert_Shiftsavedsuccessfully", ci) + "');location.replace('TA_UI_Master_ShiftDetails.aspx');";
                                // The key 'Alert' is shared with the error alerts, but none of
                                // them has been queued in a request that reaches this line.
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strStartup, true);
                                return;
                                
                            }
                            else
                            {
                                // Nothing is saved when CheckShiftShortNameUpdate returns a
                                // non-zero count, and the form keeps the entered values.
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_Shiftshortnamealreadyexists", ci) + "');ShowMinimumWorked();", true);
                                return;
                            }
                        }
                        else
                        {
                            // When the name is taken, nothing is saved and the form keeps the
                            // user's input.
                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_Shiftnamealreadyexists", ci) + "');ShowMinimumWorked();", true);
                        }
                    }
            }
        }
       
        /// <summary>
        /// Delete button click event
        /// </summary>
        protected void btn_Delete_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Back button click event
        /// </summary>
        protected void btn_Cancel_Click(object sender, EventArgs e)
        {
            // Leaves without saving, so edits made on the page are not kept.
            Response.Redirect("TA_UI_Master_ShiftDetails.aspx");
        }

        /// <summary>
        /// Show alert message if default shift is already defined for the company
        /// </summary>
        private void UpdateDefaultShift()
        {
            string script;
            // The client ids are written into the script so it finds the controls under their
            // rendered names.
            script = "<script language='javascript' type='text/javascript'>\r\n        "
            + "window.onload=function()\r\n        {\r\n            "
            + "objHiddenField = document.getElementById('" + DefaultShiftCount.ClientID + "');\r\n            "
            + "objSubmit = document.getElementById('" + btn_Save.ClientID + "');            \r\n            "
            + "if(confirm('Default Shift Already Defined For This Company,Do You want to replace?') == true)            \r\n            "
            + "{\r\n                objHiddenField.value = 'true';\r\n                objSubmit.click();                \r\n            "
            + "}\r\n            else\r\n            "
            + "{                \r\n                objHiddenField.value = 'cancel';\r\n                objSubmit.click();                \r\n            "
            + "}\r\n        }\r\n        </script>";
            // The prompt uses Page.ClientScript under the key 'Confirm' rather than ScriptManager.
            // It assigns window.onload, so it runs once the page has loaded and replaces any
            // earlier onload assignment, and it shows a fixed English text rather than a resource
            // string.
            Page.ClientScript.RegisterStartupScript(GetType(), "Confirm", script);
        }
        /// <summary>
        /// rm and ci are set at the start of every Page_Load, before any event handler runs, and
        /// every alert and label text goes through them.
        /// </summary>
        ResourceManager rm;
        CultureInfo ci;
        /// <summary>
        /// ShiftId comes from SID through Convert.ToInt16, so an id above 32767 makes Page_Load
        /// throw OverflowException.
        /// </summary>
        int ShiftId, Emp_ID;
        /// <summary>
        /// These fields are shared by FindTotalBreakTime and btn_Save_Click and are set again on
        /// each request; the save handler overwrites the break strings before using them.
        /// </summary>
        DateTime dt_ShitBin1, dt_ShiftBout1, dt_ShiftBin2, dt_ShiftBout2, dt_ShiftBin3, dt_ShiftBout3, ShiftIn, ShiftOut;
        /// <summary>
        /// count holds the latest name-check result. CheckBrk holds FindTotalBreakTime's result, or
        /// 1 for a 24-hour shift.
        /// </summary>
        int count, CheckBrk;
        /// <summary>
        /// maxot and minot hold the overtime limits for InsertShift, '00:00' when their boxes are
        /// empty. The other strings hold 'hh:mm tt' texts written by the break checks,
        /// ValidateShiftHalfTimes and the save.
        /// </summary>
        string strshiftIn, strShiftout, strbrkIn1, strbrkOut1, strbrkIn2, strbrkOut2, strbrkIn3, strbrkOut3,maxot,minot;
        int payrollConfig;
    }
