/*
 * Runs the organization settings page, which has tabs for general shift rules, overtime and
 * comp-off, report periods, approvals, mail, personal preferences, payroll and API details.
 * Page_Load builds the localized labels and client alert scripts on every request. It uses license
 * page ids and the package id to hide rows. On the first request it also binds the company lists,
 * loads formats, domain values and mail values, and applies the user's rights. Each save control
 * posts back to its own handler, which reads the controls, calls a data object or rewrites
 * web.config, and usually answers with an alert script that reloads this page.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Configuration;
using System.Net.Mail;
using System.Net;
using System.DirectoryServices;
using System.Xml;
using System.Web.Configuration;
using System.Text.RegularExpressions;
using System.Net.Mime;
using Cryptographys;
using Twilio;
using Twilio.Rest.Api.V2010.Account;
using Twilio.Types;

public partial class Organization_Settings_Organization_ShiftSetting : Base.BasePage
{
    /// <summary>
    /// Loads the companies the user may pick in CompanyBinding, and stores the approval flags in
    /// btnSaveApprovalSet_Click.
    /// </summary>
    ShiftEvenData objShift = new ShiftEvenData();
    cls_Common objClassCommon = new cls_Common();
    Cls_CheckUser objCheckUser = new Cls_CheckUser(); //Creating object for Class Function Level Rights
    /// <summary>
    /// UserRights fills this with the rights rows for page 51. Only the first row of the first
    /// table is read, for its viewPrv, addPrv and modifyPrv columns.
    /// </summary>
    DataSet ds_Checkuser = new DataSet();   // DataSet to get the Roles. 
    /// <summary>
    /// Used only by ddlCompany_SelectedIndexChanged, to fetch the email trigger settings of the
    /// company picked in ddlCompany.
    /// </summary>
    ShiftSettingsEventData EmailSelectdll = new ShiftSettingsEventData();
    EmployeeEventData ObjEmployeeEventData = new EmployeeEventData();
    /// <summary>
    /// Stores the date, time and domain preferences in InsertOrUpdate. lnkMailConfig_Click declares
    /// a local variable with the same name, so the mail save uses its own instance, not this field.
    /// </summary>
    ShiftExchange objshift = new ShiftExchange();
    /// <summary>
    /// Stores the uploaded customer logo in lnkbtnmyReferences_Click and removes it in
    /// btn_Delete_Click.
    /// </summary>
    BrandingEventdata obj_Branding = new BrandingEventdata();
    /// <summary>
    /// Saves the API and messaging account details in btn_ApIConfig_Click and
    /// btn_WhatsAppIntegration_Click.
    /// </summary>
    SMSNotification objSMS = new SMSNotification();
    /// <summary>
    /// Page_Load copies the user group name from session on every request. It must be set before
    /// CompanyBinding, which passes it to SelectCompany on the first request.
    /// </summary>
    string gstrUserGroupName = string.Empty;
    string strClassnameForLoad = string.Empty;
    string strTxtDataForLoad = string.Empty;
    string strPathName = string.Empty;  // Stores the Path Name
    string strPreviewPath = string.Empty; // Stores the Preview Path Name
    string strDestinationPath = string.Empty; // Stores The Destination Path Name
    /// <summary>
    /// Page_Load creates rm and ci before LoadStrings runs and before any click handler runs. Every
    /// GetString call in this class can therefore rely on them.
    /// </summary>
    private System.Resources.ResourceManager rm = null;
    private System.Globalization.CultureInfo ci = null;
    /// <summary>
    /// btn_Add_Click converts the month closure text box into this field with the user's date
    /// format, then passes it to insertShiftSetting.
    /// </summary>
    string strMonthClosureDate = null;
    string gstrDateFormat = null;
    private string[] delim = { "\r\n" };
    int payrollConfig = 0;
    /// <summary>
    /// Holds the date and time format strings. On the first request
    /// DateandTimeFormatWhilePageLoading fills them from session. On a my-references save,
    /// lnkbtnmyReferences_Click fills them from the checked radio buttons. A new page object is
    /// built for each request, so these values never carry over from one postback to the next.
    /// </summary>
    string strDate = null;
    string strTime = null;
    /// <summary>
    /// The license flags start at 0 on every request. Page_Load sets the pattern, roster, OT, leave
    /// and manual entry flags only when license page 228 exists, so without it every approval row
    /// stays hidden. ApprovalExists is never assigned in this class, so the trApproval row is
    /// hidden on each first load.
    /// </summary>
    int ApprovalExists = 0;
    int approvalPage = 0;
    int OnDutyEntryExists = 0;
    int manualEntryExists = 0;
    int permissionSanctionExists = 0;
    int leaveSanctionExists = 0;
    int shiftPatternExists = 0;
    int shiftRosterExists = 0;
    int otApprovalExists = 0;
    /// <summary>
    /// Logo upload state, filled in lnkbtnmyReferences_Click: the file bytes, the position of the
    /// last dot, the upper-case extension after that dot, and the file name.
    /// </summary>
    byte[] img_Cuslogo;
    int findex;
    string str_imgType = null;
    string strFileName = null;
    string gstrHeaderBgColorCode = string.Empty;
    bool blnStyleSheetModified;
    /// <summary>
    /// getCompanyID sets this from a company drop-down. It stays 0 when the placeholder is chosen,
    /// and btn_Add_Click and btnSavePayroll_Click stop when they find 0 here.
    /// </summary>
    int intCompanyId = 0;

    /// <summary>
    /// To Load the page settings
    /// </summary>
    /// <param name="sender">object reference</param>
    /// <param name="e">Events</param>

    protected override void Page_Load(object sender, EventArgs e)
    {
        // This runs on every request, postbacks included, and before the base page load. Any value
        // stored in session under this key is therefore gone as soon as this page is requested.
        Session["ShiftAllocaData"] = null;
        base.Page_Load(sender, e); 
        if (!Page.IsPostBack)
            {
                // Page id 51 is also passed to CheckPages below and to checkRights in UserRights,
                // so all three calls refer to the same page entry.
                objClassCommon.menu("Configuration", "51");
                // Setting Date Format from Session for displaying Date.
                Hidden1.Value = Convert.ToString(Session["IDateFormat"]);
                // Setting Time Format from Session for displaying Time.
               Hidden2.Value = Convert.ToString(Session["ITimeFormat"]);
                CheckPages(51);
                
               hdf_controlID.Value = "";
             }
           // Create a resource manager to load items from language xml file
        string strSessionLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The resource base name is the active language stored in session, and the resources are
        // loaded from the App_GlobalResources assembly. If no resources match that name, the first
        // GetString call throws a MissingManifestResourceException.
        rm = new System.Resources.ResourceManager(strSessionLanguage, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;

        //  SiteMap Path Provider 
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        // LoadStrings needs rm and ci, so it must come after the two lines above. It runs on
        // postbacks as well as on the first request, so label text is set anew on each request.
        LoadStrings(ci);
        string strScript=""; 
        strScript += "<script language='javascript'>";
        // Each message is placed between single quotes as a positional argument. The order here
        // must therefore match the parameter order of the client function SetAlertMessages. The OT
        // round-off resource is passed twice, in two different positions.
        strScript += "SetAlertMessages('" + rm.GetString("Alert_Select_Company", ci) + "'," +
            "'" + rm.GetString("Alert_Enter_Before_Shift_Maximum_Hours", ci) + "','" +
            rm.GetString("Alert_Enter_valid_Before_Shift_Maximum_Hours", ci) + "','"  +
            rm.GetString("Alert_Enter_Weekly_Off_Shift_Start_Hours", ci) + "','" +
            rm.GetString("Alert_Enter_valid_Weekly_Off_Shift_Start_Hours", ci) + "','" +
            rm.GetString("Alert_Enter_After_Shift_Maximum_Hours", ci) + "','" +
            rm.GetString("Alert_Enter_valid_After_Shift_Maximum_Hours", ci) + "','" +
            rm.GetString("Alert_Enter_valid_Time_Interval", ci) + "','" +
            rm.GetString("Alert_Enter_Time_Interval", ci) + "','" +
            rm.GetString("Alert_Enter_Default_Monthclosure_Date", ci) + "','" + 
             rm.GetString("Alert_Enter_all_the_three_OT_Roundoff_values", ci) + "','" + 
             rm.GetString("Alert_Add_the_OT_Roundoff_values_by_clicking_ADD_button", ci) + "','" +
             rm.GetString("Alert_Are_you_sure_to_Save", ci) + "','" +
             rm.GetString("Alert_Enter_Before_Shift_Max_Hours", ci) + "','"+
             rm.GetString("Alert_Enter_After_Shift_Max_Hours", ci) + "','" +
             rm.GetString("Alert_Enter_Shift_Break", ci) + "','"+
             rm.GetString("Alert_Enter_Shift_Max_Break_Hours", ci) + "','"+
             rm.GetString("Alert_Enter_No_of_Working_hours_Weekly", ci) + "','"+
             rm.GetString("Alert_Enter_No_of_Working_hours_Monthly", ci) + "','" +
             rm.GetString("Alert_Enter_all_the_three_OT_Roundoff_values", ci) + "','" +
             rm.GetString("Alert_NoDetailsfoundd", ci) + "','" +
             rm.GetString("Alert_Enter_HalfDayComoff", ci) + "','" +
             rm.GetString("Alert_Enter_FullDayComoff", ci) + "', '" +
             rm.GetString("Alert_Enter_ValidsDays", ci) + "','" +
             rm.GetString("Alert_Enter_Lunch_Deduction_Hours", ci) + "','"+
             rm.GetString("Alert_Enter_Valid_Lunch_Deduction_Hours", ci) + "', '"+
             rm.GetString("Alert_Vaild_HalfDayComoff", ci) + "', '" +
             rm.GetString("Alert_Enter_ValidRange_Lunch_Deduction_Hours", ci) + "','" +
             rm.GetString("Alert_EnterBeforeShiftMaxHrsfor24HrsShift", ci) + "','" +
             rm.GetString("Alert_Select_a_Company_to_Save_Approval_Settings", ci) + "','" +
             rm.GetString("Alert_PleaseEnterNumberofSuccessiveDays", ci) + "','" +
             rm.GetString("Alert_NumberofSuccessiveDaysisnotmorethan365", ci) + "','" +
             rm.GetString("Alert_PleaseselectGifJPEGJPGBMPFiles", ci) + "','" +
             rm.GetString("Alert_EnterValidEmailId", ci) + "','" +
             rm.GetString("Alert_EnterUserName", ci) + "','" +
            rm.GetString("Alert_EnterPassword", ci) + "');";
        // Date and time validation messages for the client function SetAlertCheckDate, also
        // matched by position. The date-and-time, hours and minutes messages each appear twice
        // because the function receives them in two places.
        strScript += "SetAlertCheckDate('" +
         rm.GetString("Alert_Validmonthdatefourdigit", ci) + "','" +
         rm.GetString("Alert_Validdatemonthfourdigit", ci) + "','" +
         rm.GetString("Alert_Invalidyearentry", ci) + "','" +
         rm.GetString("Alert_Invalidmonthentry", ci) + "','" +
         rm.GetString("Alert_Invaliddateentry", ci) + "','" +
         rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "','" +
         rm.GetString("Alert_Entertime", ci) + "','" +
         rm.GetString("Alert_Invalidvalueforhours", ci) + "','" +
         rm.GetString("Alert_Invalidvalueforminites", ci) + "','" +
         rm.GetString("Alert_Invalidtimeformat1", ci) + "','" +
         rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" +
         rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "','" +
         rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "','" +
         rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" +
         rm.GetString("Alert_Invalidvalueforhours", ci) + "','" +
         rm.GetString("Alert_Invalidvalueforminites", ci) + "');";

        // Messages used by the client-side checks on the mail configuration tab: admin mail id,
        // server host, port and the save confirmation.
        strScript += "SetMyreferencesAlertMessages('" + rm.GetString("Alert_EnterAdminEmailId", ci) + "','" +
            rm.GetString("Alert_EnterIPAddressHostName", ci) + "','" +
            rm.GetString("Alert_EnterPortNumber", ci) + "','" +
            rm.GetString("Alert_ConfirmSave", ci) + "');";
        strScript += "</script>";
        // The three function calls go out as one script block under one key. A second registration
        // with the key SetAlertMessages in the same request would be ignored.
        Page.RegisterStartupScript("SetAlertMessages", strScript);   
        gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);
        
        // LoadStrings set this message just above from a resource. Blanking it here leaves the
        // validator without text of its own, and CompareTodate shows the same resource string
        // through Message instead.
        CVMonthClosureDate.ErrorMessage = "";
        // A nonzero result means license page 228 exists. That controls the approval tab, the
        // comp-off block and whether the five sub-licenses are read at all.
        approvalPage = objClassCommon.CheckPageExistsInLicense(228);

        if (approvalPage != 0)
        {
            // When licensed, the approval tab and the comp-off block are shown, and the flags for
            // pattern (20), roster (69), OT approval (97), leave sanction (248) and manual entry
            // (98) are read.
            liApproval.Style.Add("display", "block");
            DivCompoff.Style.Add("display", "block"); 
            shiftPatternExists = objClassCommon.CheckPageExistsInLicense(20);
            shiftRosterExists = objClassCommon.CheckPageExistsInLicense(69);
            otApprovalExists = objClassCommon.CheckPageExistsInLicense(97);
            leaveSanctionExists = objClassCommon.CheckPageExistsInLicense(248);
            manualEntryExists = objClassCommon.CheckPageExistsInLicense(98);
        }
        else
        {
            // Without license 228 the approval tab and comp-off block are hidden. The sub-license
            // flags stay at 0, so the row-hiding checks below hide their rows as well.
            liApproval.Style.Add("display", "none");
            DivCompoff.Style.Add("display", "none");
        }

        if (!Page.IsPostBack)
        {
            // On the first request the General tab and its pane are marked active.
            // btn_Delete_Click later switches to pane 5 by rewriting the same class attributes.
            liGeneral.Attributes.Add("Class", "active");
            tab1.Attributes.Add("Class", "tab-pane active");

            ddlCompany.Focus();
            // Fills the four company drop-downs from one query. gstrUserGroupName was set above
            // from session, which this call needs.
            CompanyBinding();

            //Below Lines for displaying weekstart and end day
            if ((Convert.ToString(Session["WeekStartDay"]) == "")) { ddlWeekStartDay.SelectedValue = "1"; Session["WeekStartDay"] = "1"; }
            else { ddlWeekStartDay.SelectedValue = Convert.ToString(Session["WeekStartDay"]); }

            // An empty session value falls back to 7 for the week end day, 1 for the month start
            // and 31 for the month end. The fallback is written back to session, so later requests
            // show the same defaults until btn_Save_Click stores real values.
            if ((Convert.ToString(Session["WeekEndDay"]) == "")) {ddlWeekEndDay.SelectedValue = "7"; Session["WeekEndDay"] = "7"; }
            else { ddlWeekEndDay.SelectedValue = Convert.ToString(Session["WeekEndDay"]); }

            //Below Lines for displaying MonthStart and End day
            if ((Convert.ToString(Session["MonthStartDay"]) == "")) {ddlMonthStrDate.SelectedValue = "1"; Session["MonthStartDay"] = "1"; }
            else { ddlMonthStrDate.SelectedValue = Convert.ToString(Session["MonthStartDay"]); }

            if ((Convert.ToString(Session["MonthEndDay"]) == "")) { ddlMonthEndDate.SelectedValue = "31";  Session["MonthEndDay"] = "31"; }
            else { ddlMonthEndDate.SelectedValue = Convert.ToString(Session["MonthEndDay"]); }

            //Below Lines for getting and displaying weekday count and month day count
            string strScript2 = "";
            strScript2 += "<script language='javascript'>";
            // The client functions compute the week and month day counts from the drop-down values
            // just selected, so this must be registered after those selections.
            strScript2 += "GetWeekCount(); GetMonthCount();";
            strScript2 += "</script>";
            Page.RegisterStartupScript("SetCounts", strScript2);

            // Each check hides the approval row of a feature whose license page is missing. The
            // flags are only set when license 228 exists, so otherwise all of these rows are
            // hidden.
            if (shiftPatternExists == 0)
            { trPattern.Style.Add("display", "none"); }
            if (shiftRosterExists == 0)
            { trRoster.Style.Add("display", "none"); }
            if (otApprovalExists == 0)
            { trOTApproval.Style.Add("display", "none"); }
            // The leave sanction license controls three rows: leave sanction, permission sanction
            // and on-duty entry all disappear when license 248 is missing.
            if (leaveSanctionExists == 0)
            {   trLeaveSanction.Style.Add("display", "none");
                trPermissionSanction.Style.Add("display", "none");
                trOnDutyEntry.Style.Add("display", "none"); }
            if (manualEntryExists == 0)
            { trManualEntry.Style.Add("display", "none"); }
            if (ApprovalExists == 0)
            { trApproval.Style.Add("display", "none"); }

             // Runs before LoadMailConfiguration, which can overwrite the domain name, admin user
             // name, admin password and domain radio with values from web.config. When both
             // sources hold a value, the web.config one is what the user sees.
             DateandTimeFormatWhilePageLoading();

             LoadMailConfiguration();
             // UserRights can redirect away when the user lacks view rights. It runs after the
             // form has been filled, and it decides which save buttons stay visible.
             UserRights();
              // License page 185 controls the payroll-related lunch and exception inputs. The
              // result is kept in session as 0 or 1.
              payrollConfig = objClassCommon.CheckPageExistsInLicense(185);
              if (payrollConfig == 0)
              {
                  divDefaultlunch.Style.Add("display", "none");
                  lblExceptionHrs.Style.Add("display", "none");
                  txtExceptionHrs.Style.Add("display", "none");
                  // With payroll unlicensed these boxes are hidden, but btn_Add_Click still sends
                  // txtExceptionHours, txtDefaultLunch and txtLunchHrs. These fixed values, 00:40,
                  // 01:00 and 00:10, are therefore what gets saved.
                  txtExceptionHours.Text = "00:40";
                  txtDefaultLunch.Text = "01:00"; txtLunchHrs.Text = "00:10"; lblMandat.Text = "11 No.";
                  Session["payrollConfig"] = 0;
              }
              else
              {
                  lblMandat.Text = "11 No.";
                  Session["payrollConfig"] = 1;
              }
        }
       
        // The Express demo check runs on every request, not only the first. The comp-off boxes are
        // overwritten after posted values are applied, so any save from Express sends 08:00 and
        // 04:00 whatever the user typed.
        if ((Session["Demo"] != null) && (Convert.ToString(Session["Demo"]) == "Express"))
        {
        
            Compoff.Style.Add("display", "none");
            trException.Style.Add("display", "none");
            trOverTime.Style.Add("display", "none");
            trWkOff.Style.Add("display", "none");
            trHoliWkOff.Style.Add("display", "none");
            trOvertimehead.Style.Add("display", "none"); 
            trFullDayComoff.Style.Add("display", "none");
            trHalfDayComoff.Style.Add("display", "none");
            trOTCompOffSettings.Style.Add("display", "none");
            trOTRoundOff.Style.Add("display", "none");
            txtFullDayComoff.Text = "08:00";
            txtHalfDayComoff.Text = "04:00";
            trFlexiOverTime.Style.Add("display", "none");
            NonFlexiSettings.Style.Add("display", "none");
        }
        // Package id decision, checked in this order: 157 hides the second late and early-exit
        // blocks and the absent block; 169 shows the LOP block; any other value below 159 hides
        // all late, early-exit and absent blocks; above 169 the LOP box is checked. For example,
        // 158 takes the third branch and 165 takes none. A non-numeric id makes Convert.ToInt32
        // throw.
        if (Convert.ToString(Session["packageID"]) != "")
        {
            if (Convert.ToInt32(Session["packageID"]) == 157)
            {
                DivLateMinutes2.Style.Add("display", "none");
                DivEarlyExit2.Style.Add("display", "none");
                divAbsent.Style.Add("display", "none");  
            }
            else if (Convert.ToInt32(Session["packageID"]) == 169)
            {
                divLOP.Style.Add("display", "");
            }
            else if (Convert.ToInt32(Session["packageID"]) < 159)
            {
                DivLateMinutes1.Style.Add("display", "none");
                DivLateMinutes2.Style.Add("display", "none");
                DivEarlyExit1.Style.Add("display", "none");
                DivEarlyExit2.Style.Add("display", "none");
                divAbsent.Style.Add("display", "none");   
                
            }
            else if (Convert.ToInt32(Session["packageID"]) > 169)
            {
                
                // This runs on postbacks too, after posted check box values have been applied. The
                // box is checked again before any click handler reads it, so btn_Add_Click
                // computes PayrollSettings as 1 for these packages.
                chkboxLOPRequired.Checked = true;

            }
        }
        else
        {
            // With no package id in session, the LOP box is checked on every request, in the same
            // way as for packages above 169.
            chkboxLOPRequired.Checked = true;
        }
       
    }

    private void CompanyBinding()
    {
        DataSet dsCompany = new DataSet();
        // LevelRights from session narrow the list. One DataSet feeds all four company lists, so
        // they show the same companies in the same order. When the first table has no rows, the
        // lists keep whatever items they already had.
        dsCompany = objShift.SelectCompany(gstrUserGroupName, Convert.ToString(Session["LevelRights"]), 0);
        if (dsCompany != null)
        {
            if (dsCompany.Tables[0].Rows.Count > 0)
            {

                BindDropDown(dsCompany,ddlCompany);
                BindDropDown(dsCompany, ddlApprovalCompany);
                BindDropDown(dsCompany, ddlCompanyOT);
                BindDropDown(dsCompany, ddlComapanyPayroll);
            }
        }
    }

    private void BindDropDown(DataSet dsCompany, DropDownList ddl)
    {
        // With no DataMember set, the first table of the DataSet is bound. CompanyName becomes the
        // text and CompanyId the value, and getCompanyID and btnSaveApprovalSet_Click later
        // convert that value with Convert.ToInt32.
        ddl.DataSource = dsCompany;
        ddl.DataTextField = "CompanyName";
        ddl.DataValueField = "CompanyId";
        ddl.DataBind();
        FillTitle(ddl);
    }
    /// <summary>
    /// To Fill Title with Dropdown Selection
    /// </summary>
    /// <param name="ddl"></param>
    private void FillTitle(DropDownList ddl)
    {
        foreach (ListItem li in ddl.Items)
        {
            // Copies each item's text into a title attribute so long company names show in full on
            // hover. ListItem attributes are not kept in view state, so the titles appear only on
            // requests where the lists are bound.
            li.Attributes.Add("title", li.Text);
        }
    }

    /// <summary>
    /// Resetting all the fields values.
    /// </summary>

    protected void ClearValues()
    {
        txtBeforeShiftMax.Text = string.Empty;
        txtAfterShiftMax.Text = string.Empty;
        txtShiftBreak.Text = string.Empty;
        txtShiftMaxBreak.Text = string.Empty;
        txtWorkingHoursWeek.Text = string.Empty;
        txtWorkingHoursMonth.Text = string.Empty;
        this.txt_OvertmeOnholidays.Text = string.Empty;
        this.txt_OvertimeOnWeeklyOff.Text = string.Empty;
        this.txtMonthClosureDate.Text = string.Empty;
        this.txtWeekOffStartHours.Text = string.Empty;
        // Setting Visible to false leaves divFlexibleParameter out of the rendered page
        // altogether. The rest of the page hides elements through an inline display style instead.
        divFlexibleParameter.Visible = false;
        txtBeforeShiftMax_24HrsShift.Text = string.Empty;
        txtWeekOffStartHours_24HrsShift.Text = string.Empty;
        // All three comp-off boxes are cleared in one chained assignment. btn_Add_Click
        // substitutes 00:00, 00:00 and 0 for blank boxes before converting them.
        this.txtHalfDayComoff.Text = this.txtFullDayComoff.Text = this.txtValidsDays.Text = string.Empty;
    }


    /// <summary>
    /// To Load the strings from the Strings Resource File / Assigns Strings into the Controls from the Resource String file
    /// </summary>
    /// <param name="ci"></param>

    private void LoadStrings(System.Globalization.CultureInfo ci)
    {

        // The && test skips the Int16 conversion when the package id is empty. For packages 159
        // and above the web clock block is hidden, though its label text is still set.
        if (Convert.ToString(Session["packageID"]) != "" && Convert.ToInt16(Session["packageID"]) >= 159)
        {
            divWebclockInOut.Style.Add("display", "none");
            lblwebClockInOut.Text = rm.GetString("WebClockInOutApproval", ci);
        }



        // One resource feeds both company labels. lblCompany is set again further down with the
        // same resource.
        lblApprovalCompany.Text = lblCompany.Text = rm.GetString("EntranceMaster_Company", ci);
        lbl_Pattern.Text = rm.GetString("OrganisationSettings_ApprovalSettings_Pattern", ci);
        lbl_Roster.Text = rm.GetString("OrganisationSettings_ApprovalSettings_Roster", ci);
        lbl_OTApproval.Text = rm.GetString("lblOVerTimeApproval", ci);
        lbl_LeaveSanction.Text = rm.GetString("OrganisationSettings_ApprovalSettings_LeaveSanction", ci);
        lbl_PermissionSanction.Text = rm.GetString("OrganisationSettings_ApprovalSettings_PermissionSanction", ci);
        lbl_ManualEntry.Text = rm.GetString("OrganisationSettings_ApprovalSettings_ManualEntry", ci);
        lbl_OnDutyEntry.Text = rm.GetString("OnDutyApproval_Header", ci);
        lblApproval.Text = rm.GetString("OrganisationSettings_ApprovalSettings_Approval", ci);
        chkboxFreescan.Text = rm.GetString("lbl_FreescanConsiderday", ci);
        lbl_Header.Text = rm.GetString("Menu_Org_Settings", ci);
        lblEmailSettingsConfig.Text = rm.GetString("lbl_EmailSettingConfigurations", ci);
        
        Label11.Text = rm.GetString("lbl_TestEmailFunctionality", ci);
        lbl_EmailIDTest.Text = rm.GetString("Alert_EnterValidEmailId", ci);

        // Six mandatory-field notes on the different tabs share one resource through a chained
        // assignment. lblCompany2 is set on the same line.
        lbl_IndicatesMandatoryFields6.Text = lbl_IndicatesMandatoryFields5.Text = lbl_IndicatesMandatoryFields4.Text = lbl_IndicatesMandatoryFields3.Text = lbl_IndicatesMandatoryFields2.Text = lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci); lblCompany2.Text = rm.GetString("EntranceMaster_Company", ci);
        lblCompany3.Text = rm.GetString("PayrollCompanylabel", ci);
        lblHRANonMetro.Text = rm.GetString("PayrolllabelHRANonMetroCity", ci);
        lblHRAMeto.Text = rm.GetString("PayrolllabelHRAMetroCity", ci);
        lblDearnessAllowance.Text = rm.GetString("PayrollDearnessAllowance", ci);
          lbl_ShiftMax.Text = rm.GetString("ShiftSetting_BeforeShiftMaxHrs", ci);
          lbl_AfterShiftmax.Text = rm.GetString("ShiftSetting_AfterShiftMaxHrs", ci);
          lbl_ShiftBreak.Text = rm.GetString("ShiftSetting_ShiftBreak", ci);
          lbl_ShitMaxbreak.Text = rm.GetString("ShiftSetting_ShiftMaxBreakHrs", ci);
          lbl_WeeklyWorkinghrs.Text = rm.GetString("ShiftSetting_NoOfWorkingHrsWeekly", ci);
          lbl_MonthlyWorkinghrs.Text = rm.GetString("ShiftSetting_NoOfWorkingHrsMonthly", ci);

          lblAfterShiftTime.Text = rm.GetString("AfterShiftTime", ci);
          lblBeforeShiftTime.Text = rm.GetString("BeforeShiftTime", ci);
          lblConsiderDefinedWorkHours.Text = rm.GetString("ConsiderDefinedWorkHours", ci);
          lblNoOfSuccessiveDays.Text = rm.GetString("NoOfSuccessiveDays", ci);
        lblAllowedlateminday.Text = rm.GetString("LateInMinutesPerDay", ci);
        lblAllowedlatedaymonth.Text = rm.GetString("LateInDaysPerMonth", ci);
        lblEarlyoutMintsPerDay.Text = rm.GetString("EarlyoutMintsPerDay", ci);
        lblEarlyoutDaysPermonth.Text = rm.GetString("EarlyoutDaysPermonth", ci);        
        btnExample4.InnerText=btnExample3.InnerText=btnExample2.InnerText= btnExample1.InnerText = rm.GetString("Example", ci);
        lblEarlyoutMonthExample.InnerText = rm.GetString("EarlyoutMonthExample", ci);
        lblEarlyMintsDayExample.InnerText = rm.GetString("EarlyMintsDayExample", ci);
        lblLateInMonthExample.InnerText = rm.GetString("LateInMonthExample", ci);
        lblLateInMintsDayExample.InnerText = rm.GetString("LateInMintsDayExample", ci);
        chkEnableAbsent.Text = rm.GetString("AbsentLeaveEnable", ci);
        btnEnableAbsentExample.InnerText = rm.GetString("Example", ci);
        lblEnableAbsent.InnerText = rm.GetString("EnableAbsentExample", ci);
        lbl_OverTimeOnHolidays.Text = rm.GetString("ShiftTiming_OverTimeOnHolidays", ci);
        lbl_OverTimeOnWeeklyOff.Text = rm.GetString("ShiftTiming_OverTimeOnWeeklyOff", ci);
        lblHoliWeek.Text = rm.GetString("lblHolidayWeekOff", ci);
        lbl_MonthClosureDate.Text = rm.GetString("lbl_MonthClosureDate", ci);
        lblFullDay.Text = rm.GetString("Full_Day_Attendance", ci);
        lblHalfDay.Text = rm.GetString("Half_Day_Attendance", ci);
        lblCompensation.Text = rm.GetString("ShiftSetting_Compensation", ci);      
        lblDataProcess.Text = rm.GetString("ShiftTiming_DataProcessSetting", ci);
        lblFlexibleHours.Text = rm.GetString("ShiftTiming_FlexibleShiftTimingsSetting", ci) + " (Every Valid Check-in & Check-out)";        
        lblOverTimeSettings.Text = rm.GetString("ShiftTiming_OverTimeSetting", ci);        
        lblOption.Text = rm.GetString("Option", ci);
        lblOTRoundOff.Text = rm.GetString("OT_Roundoff", ci);
        lblWeeklyOffStartHours.Text = rm.GetString("Weekly_Off_Config", ci) + " (This option is used to configure the weekly start time and day)";
        lblWeekOffStartHours.Text = rm.GetString("Weekly_Off_Start_Hours", ci);        
        lblFlexible.Text = rm.GetString("FlexibleTimings", ci);
        lblStartTime.Text = rm.GetString("OnDuty_InTime", ci);
        lblEndTime.Text = rm.GetString("OnDuty_OutTime", ci);
        btnAdd.Text = "&nbsp;&nbsp" + rm.GetString("btn_Add", ci);
        rbFullDayNo.Text = rm.GetString("ShiftSetting_No", ci);
        rbFullDayYes.Text = rm.GetString("ShiftSetting_Yes", ci);    
        rbtnDefinedWorkHoursYes.Text = rm.GetString("ShiftSetting_Yes", ci);
        rbtnDefinedWorkHoursNo.Text = rm.GetString("ShiftSetting_No", ci);
        rbHalfDayNo.Text = rm.GetString("ShiftSetting_No", ci);
        rbHalfDayYes.Text = rm.GetString("ShiftSetting_Yes", ci);
        rbtnHoliday.Text = rm.GetString("Masters_Holidays_Holidays", ci);
        rbtnIndividualEmployee.Text = rm.GetString("ShiftSetting_IndividualEmployee", ci);
        rbtnNo.Text = rm.GetString("ShiftSetting_No", ci);
        rbtnOrganization.Text = rm.GetString("ShiftSetting_Organization", ci);
        rbtnOTDisable.Text = rm.GetString("SMSTemplateList_btnDisable", ci);
        rbtnOTEnable.Text = rm.GetString("SMSTemplateList_btnEnable", ci);
        rbtnWeekoff.Text = rm.GetString("ShiftSetting_WeeklyOff", ci);
        rbtnYes.Text = rm.GetString("ShiftSetting_Yes", ci);

        // The three hh:mm hint labels share one resource, next to the time inputs that
        // btn_Add_Click sends as hh:mm strings.
        Label1.Text = rm.GetString("ShiftSetting_hhmm", ci);
        Label2.Text = rm.GetString("ShiftSetting_hhmm", ci);
        Label3.Text = rm.GetString("ShiftSetting_hhmm", ci);
        rbtCompoffRequestYes.Text = rm.GetString("ShiftSetting_Yes", ci);
        rbtCompoffRequestNo.Text = rm.GetString("ShiftSetting_No", ci);
        lblCompoffRequest.Text = rm.GetString("lbl_CompoffRequest", ci);

        lbl_Comoffcarry.Text = rm.GetString("lbl_CarryForwardtheCompOff", ci);
        rbtnCompCarryYes.Text = rm.GetString("ShiftSetting_Yes", ci);
        rbtnCompCarryNo.Text =rm.GetString("ShiftSetting_No", ci);
       

        lblTimeInterval.Text = rm.GetString("TimeInterval_ShiftSettings", ci);
        lblIgnoreDuplicatePunches.Text = rm.GetString("IgnoreDuplicatePunches_ShiftSettings", ci);
        rbtIgnoreDuplicatesYes.Text = rm.GetString("ShiftSetting_Yes", ci);
        rbtIgnoreDuplicatesNo.Text = rm.GetString("ShiftSetting_No", ci);

        lblRoundedAs.Text = rm.GetString("ShiftSetting_RoundedAs", ci);

        // Set here on every request, but Page_Load blanks this message right after LoadStrings
        // returns.
        CVMonthClosureDate.ErrorMessage = rm.GetString("Custome_Month_Closure_date_should_not_be_future_date", ci);
        RngOverTimeOnHolidays.ErrorMessage = rm.GetString("RngOver_TimeOnHolidays", ci);
        RngOverTimeOnWeeklyOff.ErrorMessage = rm.GetString("RngOver_TimeOnWeeklyOff", ci);

        // Item 0 of the company list is relabelled with the localized Select text. getCompanyID
        // treats a selected value of 0 as no company, and btnSaveApprovalSet_Click does the same
        // for index 0 of its own list.
        ddlCompany.Items[0].Text = rm.GetString("Select", ci);
        lblHalfDayComoff.Text = rm.GetString("Min_Hrs_HalfDay_Comoff", ci);
        lblFullDayComoff.Text = rm.GetString("Min_Hrs_FullDay_Comoff", ci);
        lblValidsDays.Text = rm.GetString("CompOff_Validity_Days", ci);
        lblOTCompOffSettings.Text = rm.GetString("OT_CompOff_Settings", ci);
        lblLuchDeductionSettings.Text = rm.GetString("ShiftTiming_LunchDeductionSettings", ci);
        lblisLunchDeduct.Text = rm.GetString("ShiftTiming_LunchDeductionSettingsOnWeeklyOffHoliday", ci);
        rbtnYesLunch.Text = rm.GetString("ShiftSetting_Yes", ci);
        rbtnNoLunch.Text = rm.GetString("ShiftSetting_No", ci);
        lblDeductionHours.Text = rm.GetString("ShiftTiming_LunchDeductionSettings_Hours", ci);

        lblNonFlexiSettings.Text = rm.GetString("Non_Flexible_Over_Time_Settings", ci);
        lblFlexSettings.Text = rm.GetString("Flexible_Over_Time_Settings", ci);
        lblflexAfter.Text = rm.GetString("AfterShiftTime", ci);
        lblflexBefore.Text = rm.GetString("BeforeShiftTime", ci);
        

        // One chained assignment labels five buttons. btn_Add and lnkbtnmyReferences are
        // relabelled again further down with a slightly different spacing prefix, and the last
        // assignment is the one that renders.
        lnkMailConfig.Text =btn_Add.Text = btnSaveShiftSetting.Text = btnSaveApprovalSet.Text = btn_Save.Text = "&nbsp;&nbsp" + rm.GetString("btn_Save", ci);
        lnkTestEmail.Text = "&nbsp;&nbsp" + rm.GetString("btn_lnkTestEmail", ci);

       
        lbl_ReportCon.Text = rm.GetString("lbl_EmailDateFilterCon", ci);
        lbl_ReportCon1.Text = rm.GetString("lbl_EmailDateFilterCon1", ci);
        lbl_DayCount1.Text = rm.GetString("lbl_DayCount", ci);

        lbl_DayCount2.Text = rm.GetString("lbl_DayCount", ci);
        lbl_CusLogo.Text = rm.GetString("BrandingandPersonalization_CustomerLogo", ci);
        lblCompany.Text = rm.GetString("EntranceMaster_Company", ci);

        btn_Add.Text = this.lnkbtnmyReferences.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);

        this.rbtnNoLeaveSanction.Text = rm.GetString("ShiftSetting_No", ci);
        this.rbtnNoManualEntry.Text = rm.GetString("ShiftSetting_No", ci);
        this.rbtnNoOnDutyEntry.Text = rm.GetString("ShiftSetting_No", ci);
        this.rbtnNoOTApproval.Text = rm.GetString("ShiftSetting_No", ci);
        this.rbtnNoApproval.Text = rm.GetString("ShiftSetting_No", ci);
        this.rbtnNoPattern.Text = rm.GetString("ShiftSetting_No", ci);
        this.rbtnNoRoster.Text = rm.GetString("ShiftSetting_No", ci);
        this.rbtnNoPermissionSanction.Text = rm.GetString("ShiftSetting_No", ci);
        this.rbtnYesLeaveSanction.Text = rm.GetString("ShiftSetting_Yes", ci);
        this.rbtnYesManualEntry.Text = rm.GetString("ShiftSetting_Yes", ci);
        this.rbtnYesOnDutyEntry.Text = rm.GetString("ShiftSetting_Yes", ci);
        this.rbtnYesOTApproval.Text = rm.GetString("ShiftSetting_Yes", ci);
        this.rbtnYesApproval.Text = rm.GetString("ShiftSetting_Yes", ci);
        this.rbtnYesPattern.Text = rm.GetString("ShiftSetting_Yes", ci);
        this.rbtnYesRoster.Text = rm.GetString("ShiftSetting_Yes", ci);
        this.rbtnYesPermissionSanction.Text = rm.GetString("ShiftSetting_Yes", ci);

        // The approval company list gets the same Select label. btnSaveApprovalSet_Click rejects a
        // save while index 0 is selected.
        this.ddlApprovalCompany.Items[0].Text = rm.GetString("Select", ci);
       
        lbl_Man.Text= rm.GetString("IndicatesMandatoryFields", ci);
        lbl_CompanyDetails.Text= rm.GetString("Shift_CompanyDetails", ci);
        lbl_CompanyDetails1.Text = rm.GetString("Shift_CompanyDetails", ci);
        lbl_LeaveOnSuc.Text = rm.GetString("Shift_Leave_On_Successive_Year", ci);
        lbl_ShiftMax_24HrsShift.Text = rm.GetString("Shift_Max24hrs", ci);
        lblWeekOffStartHours_24HrsShift.Text = rm.GetString("Shift_WeekOffStart24Hrs", ci);

        chkboxAfterShiftTime.Text = rm.GetString("AfterShiftTime", ci);
        chkboxBeforeShiftTime.Text = rm.GetString("BeforeShiftTime", ci);
        chkflexAfter.Text = rm.GetString("AfterShiftTime", ci);
        chkflexBefore.Text = rm.GetString("BeforeShiftTime", ci);
        lbl_WeekStartDay.Text = rm.GetString("Shift_WeekStartDay", ci);
        lbl_WeekEndDay.Text = rm.GetString("Shift_WeekEndDay", ci);
        lblMonthStartDate.Text = rm.GetString("Shift_MonthStartDate", ci);
        lblMonthEndDate.Text = rm.GetString("Shift_MonthEndDate", ci);
        lbl_Branding.Text = rm.GetString("System_Branding", ci);
        lblExceptionDetails.Text = rm.GetString("Shift_ExceptionDet", ci);
        lbl_Note.Text = rm.GetString("Shift_Note", ci);

        // The four exception items are labelled by index: 0 late entry, 1 early entry, 2 early
        // exit, 3 late exit. btn_Add_Click reads the same indices into intIsLateEntry,
        // intIsEarlyEntry, intIsEarlyExit and intIsLateExit, so reordering the items in markup
        // changes what is saved.
        chkboxExceptionDetails.Items[0].Text = rm.GetString("Dashboard_Late", ci);
        chkboxExceptionDetails.Items[1].Text = rm.GetString("Report_EarlyEntry", ci);
        chkboxExceptionDetails.Items[2].Text = rm.GetString("Report_Early_Exit", ci);
        chkboxExceptionDetails.Items[3].Text = rm.GetString("Report_Late_Exit", ci);
        

        lbl_HeaderDateandTimeFormat.Text = rm.GetString("Menu_SystemSettings_DateandTimeFormat", ci);
        lbl_PayrollHeading.Text = rm.GetString("PayrollConfigurationHeading", ci);
        // Last label assignment for this button, after the one that also set btn_Add.
        this.lnkbtnmyReferences.Text = "&nbsp;&nbsp" + rm.GetString("btn_Save", ci);
        this.btn_Delete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);

        this.lblUserName.Text= rm.GetString("EmployeeMaster_UserName", ci);
        this.lblPassword.Text = rm.GetString("Caption_Password", ci);
        this.lblMailId.Text = rm.GetString("Admin_Mail_Id", ci);
        this.lblServerIP.Text = rm.GetString("ServerIP_HostName", ci);
        this.lblSMTPPort.Text = rm.GetString("SMTP_Port", ci);
        this.lblSSLEnable.Text = rm.GetString("SSL_Enable", ci);
        this.lblAuthentication.Text = rm.GetString("Authentication", ci);
        this.rbtnAuthenticationNo.Text = rm.GetString("ShiftSetting_No", ci);
        this.rbtnAuthenticationYes.Text = rm.GetString("ShiftSetting_Yes", ci);
        this.rbtnSSLNo.Text = rm.GetString("ShiftSetting_No", ci);
        this.rbtnSSLYes.Text = rm.GetString("ShiftSetting_Yes", ci);
        lblGeneralTab.Text = rm.GetString("Shift_General", ci);
        lblOTCompTab.Text= rm.GetString("Shift_OTCompOff", ci);
        lblReportConfigTab.Text = rm.GetString("Shift_ReportConfig", ci);
        lblApprovalTab.Text = rm.GetString("Shift_Approval", ci);
        lblMailTab.Text = rm.GetString("Shift_MailConfig", ci);
        lblMyPrefTab.Text = rm.GetString("Shift_MyPreferences", ci);
        lblPayrollTab.Text=rm.GetString("PayrollconfigurationTap", ci);
        this.lnhbtnTestDomain.Text = "&nbsp;&nbsp;" + rm.GetString("btn_VerifyConnection", ci);
        this.lblDomain.Text =  rm.GetString("lbl_Domain_Name", ci);
        chkboxRemind_PassVisa.Text = rm.GetString("PassVisa_ReminderConfig", ci);
    }


    /// <summary>
    /// Date add while the page loads.
    /// </summary>
    private void DateandTimeFormatWhilePageLoading()
    {
       
        // Convert.ToString turns a missing session value into an empty string, so the format
        // checks below never see null.
        strDate = Convert.ToString(Session["MDateFormat"]);
        strTime = Convert.ToString(Session["MTimeFormat"]);           
        rbtDomain.SelectedValue = Convert.ToString(Session["IsDomain"]);
        this.txt_DomainName.Text = Convert.ToString(Session["DomainName"]);
        this.txt_AdminUserName.Text = Convert.ToString(Session["DomainAdminUserName"]);
        

  
        string TempAdminName = "";
       // The stored domain admin password is decrypted with the Encryption class and the domain
       // key, the same pair InsertOrUpdate uses to encrypt it. When nothing is stored, the box is
       // left blank.
       if (Convert.ToString(Session["DomainAdminPassword"]) != "")
        {
            TempAdminName = Encryption.Decrypt(Convert.ToString(Session["DomainAdminPassword"]), "DOMAIN_KEY_PLACEHOLDER");
            this.txt_AdminPassword.Text = TempAdminName;
        }
        else
        {
            this.txt_AdminPassword.Text ="";
        }

      
        // Only these three date formats select a radio button. Any other value leaves all three
        // unchecked, and lnkbtnmyReferences_Click then keeps whatever strDate already holds unless
        // the user picks one.
        switch (strDate)
        {
            case "dd/MM/yyyy":
                rbtnddmmyyyy.Checked = true;
                break;
            case "MM/dd/yyyy":
                rbtnmmddyyyy.Checked = true;
                break;
            case "dd-MMM-yyyy":
                rbtnddmmmyy.Checked = true;
                break;
        }

        // The radio button's text is the time format string itself, the same text
        // lnkbtnmyReferences_Click saves. Every other value, including an empty one, selects
        // rbtnHHmmss.
        if (strTime.Equals(rbtnhhmmsstt.Text))
        {
            rbtnhhmmsstt.Checked = true;
        }
        else
        {
            rbtnHHmmss.Checked = true;
        }
    }
    /// <summary>
    /// To convert hh:mm to Minutes
    /// </summary>
    /// <param name="inHoursMins">hh:mm to convert</param>
    /// <returns>Minutes after convertion</returns>
    private int ConvertHoursMinsToMinutes(string inHoursMins)
    {
        int outMinute = 0;
        int hourInMin = 0;
        int Min = 0;

        // Example: "02:30" splits into 2 and 30, giving 2*60+30 = 150, and "1:5" gives 65. Parts
        // after the second colon are ignored. A value with no colon throws
        // IndexOutOfRangeException, and non-numeric parts throw FormatException.
        string[] splitTime = inHoursMins.Split(':');
        hourInMin = short.Parse(splitTime[0]);
        Min = short.Parse(splitTime[1]);
        outMinute = hourInMin * 60 + Min;
        return outMinute;
    }

    /// <summary>
    /// To check the Today with the Date Provided
    /// </summary>
    /// <param name="s">Object reference</param>
    /// <param name="e">Custom Argument for validation</param>

   
    public void CompareTodate(Object s, ServerValidateEventArgs e)
    {
         try
         {
             gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
             // The text box is converted from the user's date format (taken from session) into a
             // string DateTime.Parse can read.
             String dateTimeSt = objClassCommon.DateTimeConvertion(gstrDateFormat, txtMonthClosureDate.Text, "D");
             // Today's date is turned into a short date string and parsed back, which drops the
             // time of day so both sides are compared at midnight.
             DateTime dt1 =DateTime.Parse(DateTime.Now.ToShortDateString());
             DateTime dt2 = DateTime.Parse(dateTimeSt);
             
             // Days is the whole-day difference, entry minus today. With today the 10th, an entry
             // of the 11th gives 1 and is rejected, while the 10th gives 0 and an earlier date
             // gives a negative number, both accepted.
             TimeSpan dtim = dt2.Subtract(dt1);
             int daysdiff = dtim.Days;

             if (daysdiff <= 0)
             {
                 e.IsValid = true;
             }
             else
             {
                 Message(rm.GetString("Custome_Month_Closure_date_should_not_be_future_date", ci));
                 e.IsValid = false;
             }
         }
         catch { }
    }
   /// <summary>
   /// To check the User Rights.
   /// </summary>
    public void UserRights()
    {
        try
        {
            // Rights are looked up for page 51 and the user group id from session. The third
            // argument is passed as an empty string.
            ds_Checkuser = objCheckUser.checkRights(51, Convert.ToInt32(Session["userGroup_Id"]), "");
            if (ds_Checkuser.Tables[0].Rows.Count > 0)
            {
                // A null viewPrv does not redirect. Only an explicit 0 sends the user to the
                // landing page.
                if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] != System.DBNull.Value)
                {
                    if (Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 0)
                    {
                        // Response.Redirect ends the response by raising ThreadAbortException.
                        // That exception is raised again at the end of the empty catch below, so
                        // the redirect still takes effect.
                        Response.Redirect("OrganizationLandingPage.aspx");
                    }
                }
                // Add rights control the three save buttons for OT/comp-off, shift settings and
                // approval settings. A null or non-1 value hides all three.
                if (ds_Checkuser.Tables[0].Rows[0]["addPrv"] != System.DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["addPrv"]) == 1)
                {
                    btn_Add.Visible = true;
                    this.btnSaveShiftSetting.Visible = true;
                    this.btnSaveApprovalSet.Visible = true;

                }
                else
                {
                    btn_Add.Visible = false;
                    this.btnSaveShiftSetting.Visible = false;
                    this.btnSaveApprovalSet.Visible = false;
                }

                // Modify rights control only the My Preferences save button.
                if (ds_Checkuser.Tables[0].Rows[0]["modifyPrv"] != System.DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["modifyPrv"]) == 1)
                {
                    this.lnkbtnmyReferences.Visible = true;

                }
                else
                {
                    this.lnkbtnmyReferences.Visible = false;
                }
            }
            else
            {
                // No rights row at all is treated like missing view rights.
                Response.Redirect("OrganizationLandingPage.aspx");
            }
        }
        catch { }
    }

    private void getCompanyID(DropDownList ddl)
    {
        // The placeholder item is recognized by the value 0. For any other value, such as 12, the
        // field becomes 12.
        if ((ddl.SelectedValue != "0"))
        {
            intCompanyId = Convert.ToInt32(ddl.SelectedValue);
        }
        else
        {
            // On the placeholder the field is left untouched, still 0 from page construction, and
            // callers test it for 0 to stop. The return here is the last statement of the method
            // either way.
            Message(rm.GetString("Alert_Select_Company", ci));
            return;
        }
    }
    /// <summary>
    /// To Save the Shifttiming on clicking of Save Button
    /// </summary>
    /// <param name="sender">object reference</param>
    /// <param name="e">Events</param>
    protected void btn_Add_Click(object sender, EventArgs e)
    {
        if (Page.IsValid == true)
        {
            ShiftSettingsEventData ObjShiftSettings = new ShiftSettingsEventData();
            // These start values are what the other tab's half of the settings gets saved with. An
            // OT save leaves every general-tab variable at its default here, and a general save
            // leaves every OT-tab variable at its default.
            int intIgnoreDuplicates = 0;
            int intisAfterShift = 0;
            int intisBeforeShift = 0;
            int intisDefinedWorkHrs = 0;
            int intRepconfig = 0;
            int intCompensateDays = 0;
            int intIsCom_RequestStatus = 0;
            bool intLunchDeductionisActive = false;
            string strLunchDeductionHours = "00:00";
            string strWeeklyFlexiblityRosterSettings = "Holiday";
            int intOvertimeSettings = 0;
            int intOutput = 0;
            int intAllowedlatein_d = 0;
            int intAllowedlateinDay_month = 0;
            int intEarlyOutAllow_d = 0;
            int intEarlyOutAllowDay_month = 0;
            int intformissed = 0;
            int intSpecOvertimeAfter = 0;
            int intSpecOvertimeBefore = 0;
            int intFlexiblity = 0;
            int intOTflag = 0;
            int intFullDayAttendance = 1;
            int intHalfDayAttendance = 0;
            int intIsCom_CarryForward = 0;
            int intIsLateEntry = 0;
            int intIsEarlyEntry = 0;
            int intIsLateExit = 0;
            int intIsEarlyExit = 0;
            // The handler is shared by two LinkButtons. The cast is outside the try, so a sender
            // of any other control type throws before the company is checked.
            LinkButton lnk = (LinkButton)sender ;
         try
         {
             // The button's ID decides the tab: btn_Add is the OT/comp-off save and reads
             // ddlCompanyOT, any other ID is the general save and reads ddlCompany.
             if(lnk.ID.ToString() == "btn_Add")
             { getCompanyID(ddlCompanyOT); }
             else
             {getCompanyID(ddlCompany);}
             // getCompanyID has already shown the Select Company alert. Returning here skips every
             // conversion and the database call.
             if (intCompanyId == 0) { return; }
             
               gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
               // The closure date is converted to a database-side string with the user's date
               // format before either insert call uses it.
               strMonthClosureDate = objClassCommon.DateConvertion(gstrDateFormat, txtMonthClosureDate.Text);
               // Blank comp-off boxes are filled in the controls themselves, not only in local
               // variables, so that Convert.ToDateTime and Convert.ToInt16 in the insert calls get
               // parseable text. For example, "8:00" later renders as 08:00.
               if(txtHalfDayComoff.Text=="")
                 { txtHalfDayComoff.Text ="00:00";}
               if (txtFullDayComoff.Text=="")
               { txtFullDayComoff.Text = "00:00"; }
               if (txtValidsDays.Text=="")
                {
                    txtValidsDays.Text = "0"; 
                
                }

               // LOP is 1 when its box is checked. For packages above 169, or with no package id,
               // Page_Load has already checked it on this request.
               int PayrollSettings = chkboxLOPRequired.Checked== true ? 1 : 0;
               // The reminder day count is used only when its box is checked and the text is not
               // empty. Otherwise it is 0, and a non-numeric entry throws into the catch below.
               int PassVisaReminderSettingsDay = chkboxRemind_PassVisa.Checked ==true ?(txtPassVisaRemindDays.Text !="" ? Convert.ToInt16(txtPassVisaRemindDays.Text):0):0;

               // Weekly off days
               int intSun = 0, intMon = 0, intTue = 0, intWed = 0, intThu = 0, intFri = 0, intSat = 0;
               
               // Weekly off check box items 0 to 6 map in order to the Sun to Sat flags sent at
               // the end of both insert calls. Each flag is 1 only when its item is selected.
               if (chkboxlstWeeklyOff.Items[0].Selected == true)
               {
                   intSun = 1;
               }
               if (chkboxlstWeeklyOff.Items[1].Selected == true)
               {
                   intMon = 1;
               }
               if (chkboxlstWeeklyOff.Items[2].Selected == true)
               {
                   intTue = 1;
               }
               if (chkboxlstWeeklyOff.Items[3].Selected == true)
               {
                   intWed = 1;
               }
               if (chkboxlstWeeklyOff.Items[4].Selected == true)
               {
                   intThu = 1;
               }

               if (chkboxlstWeeklyOff.Items[5].Selected == true)
               {
                   intFri = 1;
               }
               if (chkboxlstWeeklyOff.Items[6].Selected == true)
               {
                   intSat = 1;
               }
               if (lnk.ID.ToString() == "btn_Add")// OT / comp-off tab
               {

                   // A blank compensation days box means 0. Other text goes through
                   // Convert.ToInt32 and throws into the catch when it is not a whole number.
                   intCompensateDays = this.txtCompensationDays.Text ==""?0: Convert.ToInt32(this.txtCompensationDays.Text);

              intIsCom_CarryForward = this.rbtnCompCarryYes.Checked ==true ? 1 : 0;
              intIsCom_RequestStatus = this.rbtCompoffRequestYes.Checked == true ? 1 : 0;

                   intisAfterShift = chkboxAfterShiftTime.Checked == true ? 1 : 0;
                   intisBeforeShift = chkboxBeforeShiftTime.Checked == true ? 1 : 0;
                   intisDefinedWorkHrs = rbtnDefinedWorkHoursYes.Checked == true ? 1 : 0;
                   // Holiday is the default kept when the weekly-off radio is not checked.
                   if (rbtnWeekoff.Checked == true)
                   { strWeeklyFlexiblityRosterSettings = "WeeklyOff"; }
                   // Blank overtime boxes are written back as 0 so the insert receives a
                   // number-like string rather than an empty one.
                   if (txt_OvertimeOnWeeklyOff.Text == string.Empty)
                   {
                       txt_OvertimeOnWeeklyOff.Text = "0";
                   }
                   if (txt_OvertmeOnholidays.Text == string.Empty)
                   {
                       txt_OvertmeOnholidays.Text = "0";
                   }
                   // Special overtime values are parsed as Int16. Values outside -32768 to 32767
                   // throw, and blanks keep the default 0.
                   if (Convert.ToString(txtspecialOvertim1.Text) != "")
                   {
                       intSpecOvertimeAfter = Convert.ToInt16(txtspecialOvertim1.Text);
                   }
                   if (Convert.ToString(txtspecialOvertim2.Text) != "")
                   {
                       intSpecOvertimeBefore = Convert.ToInt16(txtspecialOvertim2.Text);
                   }
                   intOvertimeSettings = rbtnOTEnable.Checked == true ? 1 : 0;
                   // The first call is taken only when a Demo value exists in session and is not
                   // Express. A missing Demo value therefore takes the second call, the same as
                   // Express.
                   if ((Session["Demo"] != null) && (Convert.ToString(Session["Demo"]) != "Express"))
                   {

                       #region "Normal "

                       // The tag OT marks this as the overtime/comp-off save. The validity days
                       // come from the text box, and the flexible after/before flags come from
                       // their check boxes.
                       intOutput = ObjShiftSettings.insertShiftSetting("OT",intCompanyId, Convert.ToString(this.txtBeforeShiftMax.Text), Convert.ToString(this.txtAfterShiftMax.Text),
                           Convert.ToString(this.txtShiftBreak.Text), Convert.ToString(this.txtShiftMaxBreak.Text), Convert.ToString(this.txtWorkingHoursMonth.Text), Convert.ToString(this.txtWorkingHoursWeek.Text), Convert.ToString(Session["EmpAutoID"])
                           , Convert.ToString(this.txt_OvertmeOnholidays.Text), Convert.ToString(this.txt_OvertimeOnWeeklyOff.Text.Trim()),
                           Convert.ToString(this.txtBeforeShiftMax_24HrsShift.Text), Convert.ToString(this.txtWeekOffStartHours_24HrsShift.Text),
                           strWeeklyFlexiblityRosterSettings, strMonthClosureDate, intFlexiblity, intOTflag, intOvertimeSettings
                           , intFullDayAttendance, intHalfDayAttendance, Convert.ToString(this.txtWeekOffStartHours.Text), intIgnoreDuplicates, this.txtTimeInterval.Text, intisAfterShift, intisBeforeShift, intisDefinedWorkHrs,
                           intRepconfig, intCompensateDays, Convert.ToDateTime(txtHalfDayComoff.Text).ToString("HH:mm"), Convert.ToDateTime(txtFullDayComoff.Text).ToString("HH:mm"), Convert.ToInt16(txtValidsDays.Text)
                           , intIsLateEntry
                           , intIsEarlyEntry
                           , intIsEarlyExit, intIsLateExit
                           , intLunchDeductionisActive, strLunchDeductionHours, chkflexAfter.Checked == true ? 1 : 0, chkflexBefore.Checked == true ? 1 : 0, 0, this.ddlWeekStartDay.SelectedValue.ToString(), this.ddlWeekEndDay.SelectedValue.ToString(),
                           Convert.ToString(txtDefaultLunch.Text), Convert.ToString(txtLunchHrs.Text.Trim()), Convert.ToString(txtExceptionHours.Text), intIsCom_CarryForward, intIsCom_RequestStatus, chkboxFreescan.Checked, Convert.ToInt16(intSpecOvertimeAfter), Convert.ToInt16(intSpecOvertimeBefore), intAllowedlatein_d, intAllowedlateinDay_month, intEarlyOutAllow_d
                           , intEarlyOutAllowDay_month, intformissed,
                           PayrollSettings,chkboxRemind_PassVisa.Checked==true?1:0,PassVisaReminderSettingsDay,intSun,intMon,intTue,intWed,intThu,intFri,intSat);
                       #endregion
                   }
                   else
                   {
                       // This call differs from the one above in three arguments: validity days
                       // are fixed at 100, and the flexible after and before flags are sent as 0.
                       intOutput = ObjShiftSettings.insertShiftSetting("OT", intCompanyId, Convert.ToString(this.txtBeforeShiftMax.Text), Convert.ToString(this.txtAfterShiftMax.Text),
                           Convert.ToString(this.txtShiftBreak.Text), Convert.ToString(this.txtShiftMaxBreak.Text), Convert.ToString(this.txtWorkingHoursMonth.Text), Convert.ToString(this.txtWorkingHoursWeek.Text), Convert.ToString(Session["EmpAutoID"])
                           , Convert.ToString(this.txt_OvertmeOnholidays.Text), Convert.ToString(this.txt_OvertimeOnWeeklyOff.Text.Trim()),
                           Convert.ToString(this.txtBeforeShiftMax_24HrsShift.Text), Convert.ToString(this.txtWeekOffStartHours_24HrsShift.Text),
                           strWeeklyFlexiblityRosterSettings, strMonthClosureDate, intFlexiblity, intOTflag, intOvertimeSettings
                           , intFullDayAttendance, intHalfDayAttendance, Convert.ToString(this.txtWeekOffStartHours.Text), intIgnoreDuplicates, this.txtTimeInterval.Text, intisAfterShift, intisBeforeShift, intisDefinedWorkHrs,
                           intRepconfig, intCompensateDays, Convert.ToDateTime(txtHalfDayComoff.Text).ToString("HH:mm"), Convert.ToDateTime(txtFullDayComoff.Text).ToString("HH:mm"), 100
                           , intIsLateEntry
                           , intIsEarlyEntry
                           , intIsEarlyExit, intIsLateExit
                           , intLunchDeductionisActive, strLunchDeductionHours, 0, 0, 0,
                           this.ddlWeekStartDay.SelectedValue.ToString(), this.ddlWeekEndDay.SelectedValue.ToString(), Convert.ToString(txtDefaultLunch.Text),Convert.ToString(txtLunchHrs.Text.Trim()),Convert.ToString(txtExceptionHours.Text), intIsCom_CarryForward, intIsCom_RequestStatus, chkboxFreescan.Checked, Convert.ToInt16(intSpecOvertimeAfter), Convert.ToInt16(intSpecOvertimeBefore), intAllowedlatein_d, intAllowedlateinDay_month, intEarlyOutAllow_d
                           , intEarlyOutAllowDay_month, intformissed,
                           PayrollSettings, chkboxRemind_PassVisa.Checked == true ? 1 : 0, PassVisaReminderSettingsDay, intSun, intMon, intTue, intWed, intThu, intFri, intSat);
                   }

               }
               else// general tab
               {
                   // When flexible timings are off, both attendance flags start at 1. The checks
                   // further down then set their final values.
                   if (rbtnYes.Checked == false)
                   {
                       intFullDayAttendance = 1;
                       intHalfDayAttendance = 1;
                   }
                   // A blank successive-days box counts as 0. Non-numeric text makes
                   // Convert.ToInt32 throw into the catch.
                   intRepconfig = Convert.ToInt32(txtNoOfSuccessiveDays.Text == "" ? "0" : txtNoOfSuccessiveDays.Text);
                   // Lunch deduction is sent as active, with the trimmed hours text, only when Yes
                   // is selected. Otherwise the defaults false and 00:00 go out.
                   if (rbtnYesLunch.Checked == true)
                   {
                       intLunchDeductionisActive = true;
                       strLunchDeductionHours = txtDeductionHours.Text.Trim();
                   }

                   // Item indices 0 to 3 follow the labels set in LoadStrings: late entry, early
                   // entry, early exit, late exit.
                   if (this.chkboxExceptionDetails.Items[0].Selected == true)
                   {
                       intIsLateEntry = 1;
                   }
                   if (this.chkboxExceptionDetails.Items[1].Selected == true)
                   {
                       intIsEarlyEntry = 1;
                   }
                   if (this.chkboxExceptionDetails.Items[2].Selected == true)
                   {
                       intIsEarlyExit = 1;
                   }
                   if (this.chkboxExceptionDetails.Items[3].Selected == true)
                   {
                       intIsLateExit = 1;
                   }

                   // Each late and early-exit limit keeps 0 when its box is blank and throws into
                   // the catch when the text is not a whole number.
                   if (Convert.ToString(txtLatePerDay.Text) != "")
                   {intAllowedlatein_d = Convert.ToInt32(txtLatePerDay.Text); }
                   if (Convert.ToString(txtLateMonth.Text) != "")
                   { intAllowedlateinDay_month = Convert.ToInt32(txtLateMonth.Text); }
                    if (Convert.ToString(txtEarlyExitPerDay.Text) != "")
                   {  intEarlyOutAllow_d = Convert.ToInt32(txtEarlyExitPerDay.Text); }
                   if (Convert.ToString(txtEarlyExitDayperMonth.Text) != "")
                   {  intEarlyOutAllowDay_month = Convert.ToInt32(txtEarlyExitDayperMonth.Text); }

                   intformissed = chkEnableAbsent.Checked == true ? 1 : 0;
                   
                   // These two checks decide the final attendance flags. Full day ends 0 only when
                   // rbFullDayNo is checked, and half day ends 1 only when rbHalfDayYes is
                   // checked, whatever the block above set.
                   if (rbFullDayNo.Checked == true)
                   { intFullDayAttendance = 0;
                        }
                   if (rbHalfDayYes.Checked == true)
                   { intHalfDayAttendance = 1;
                       }
                   else
                   { intHalfDayAttendance = 0; }
                   intIgnoreDuplicates = rbtIgnoreDuplicatesYes.Checked == true ? 1 : 0;
                   // With flexible timings on, the OT flag is 1 for the organization option and 2
                   // otherwise. With them off, both the flexibility and OT flags are 0.
                   if (rbtnYes.Checked == true)
                   {
                            if (rbtnOrganization.Checked == true)
                            { intOTflag = 1; }
                            else
                            { intOTflag = 2; }
                            intFlexiblity = 1;
                        }
                   else
                   {
                            intFlexiblity = 0;
                            intOTflag = 0;
                        }
                   if ((Session["Demo"] != null) && (Convert.ToString(Session["Demo"]) != "Express"))
                   {
                       // The tag Gen marks the general save. It carries the same argument list as
                       // the OT call, with the general-tab variables now filled.
                       intOutput = ObjShiftSettings.insertShiftSetting("Gen", intCompanyId, Convert.ToString(this.txtBeforeShiftMax.Text), Convert.ToString(this.txtAfterShiftMax.Text),
                          Convert.ToString(this.txtShiftBreak.Text), Convert.ToString(this.txtShiftMaxBreak.Text), Convert.ToString(this.txtWorkingHoursMonth.Text), Convert.ToString(this.txtWorkingHoursWeek.Text), Convert.ToString(Session["EmpAutoID"])
                          , Convert.ToString(this.txt_OvertmeOnholidays.Text), Convert.ToString(this.txt_OvertimeOnWeeklyOff.Text.Trim()),
                          Convert.ToString(this.txtBeforeShiftMax_24HrsShift.Text), Convert.ToString(this.txtWeekOffStartHours_24HrsShift.Text),
                          strWeeklyFlexiblityRosterSettings, strMonthClosureDate, intFlexiblity, intOTflag, intOvertimeSettings
                          , intFullDayAttendance, intHalfDayAttendance, Convert.ToString(this.txtWeekOffStartHours.Text), intIgnoreDuplicates, this.txtTimeInterval.Text, intisAfterShift, intisBeforeShift, intisDefinedWorkHrs,
                          intRepconfig, intCompensateDays, Convert.ToDateTime(txtHalfDayComoff.Text).ToString("HH:mm"), Convert.ToDateTime(txtFullDayComoff.Text).ToString("HH:mm"), Convert.ToInt16(txtValidsDays.Text)
                          , intIsLateEntry
                          , intIsEarlyEntry
                          , intIsEarlyExit, intIsLateExit
                          , intLunchDeductionisActive, strLunchDeductionHours, chkflexAfter.Checked == true ? 1 : 0, chkflexBefore.Checked == true ? 1 : 0, 0,     
                          this.ddlWeekStartDay.SelectedValue.ToString(), this.ddlWeekEndDay.SelectedValue.ToString(),
                          Convert.ToString(txtDefaultLunch.Text), Convert.ToString(txtLunchHrs.Text.Trim()), Convert.ToString(txtExceptionHours.Text), intIsCom_CarryForward, intIsCom_RequestStatus, chkboxFreescan.Checked, Convert.ToInt16(intSpecOvertimeAfter), Convert.ToInt16(intSpecOvertimeBefore), intAllowedlatein_d, intAllowedlateinDay_month, intEarlyOutAllow_d
                          , intEarlyOutAllowDay_month, intformissed,
                          PayrollSettings, chkboxRemind_PassVisa.Checked == true ? 1 : 0, PassVisaReminderSettingsDay, intSun, intMon, intTue, intWed, intThu, intFri, intSat);
                   }
                   else
                   {
                       // As in the OT save, the Express or no-Demo path fixes validity days at 100
                       // and sends 0 for the flexible after and before flags.
                       intOutput = ObjShiftSettings.insertShiftSetting("Gen", intCompanyId, Convert.ToString(this.txtBeforeShiftMax.Text), Convert.ToString(this.txtAfterShiftMax.Text),
                           Convert.ToString(this.txtShiftBreak.Text), Convert.ToString(this.txtShiftMaxBreak.Text), Convert.ToString(this.txtWorkingHoursMonth.Text), Convert.ToString(this.txtWorkingHoursWeek.Text), Convert.ToString(Session["EmpAutoID"])
                           , Convert.ToString(this.txt_OvertmeOnholidays.Text), Convert.ToString(this.txt_OvertimeOnWeeklyOff.Text.Trim()),
                           Convert.ToString(this.txtBeforeShiftMax_24HrsShift.Text), Convert.ToString(this.txtWeekOffStartHours_24HrsShift.Text),
                           strWeeklyFlexiblityRosterSettings, strMonthClosureDate, intFlexiblity, intOTflag, intOvertimeSettings
                            , intFullDayAttendance, intHalfDayAttendance, Convert.ToString(this.txtWeekOffStartHours.Text), intIgnoreDuplicates, this.txtTimeInterval.Text, intisAfterShift, intisBeforeShift, intisDefinedWorkHrs,
                           intRepconfig, intCompensateDays, Convert.ToDateTime(txtHalfDayComoff.Text).ToString("HH:mm"), Convert.ToDateTime(txtFullDayComoff.Text).ToString("HH:mm"), 100
                           , intIsLateEntry
                           , intIsEarlyEntry
                           , intIsEarlyExit, intIsLateExit
                           , intLunchDeductionisActive, strLunchDeductionHours, 0, 0, 0, this.ddlWeekStartDay.SelectedValue.ToString(), this.ddlWeekEndDay.SelectedValue.ToString(),
                           Convert.ToString(txtDefaultLunch.Text),Convert.ToString(txtLunchHrs.Text.Trim()),Convert.ToString(txtExceptionHours.Text), intIsCom_CarryForward, intIsCom_RequestStatus, chkboxFreescan.Checked, Convert.ToInt16(intSpecOvertimeAfter), Convert.ToInt16(intSpecOvertimeBefore), intAllowedlatein_d, intAllowedlateinDay_month, intEarlyOutAllow_d
                           , intEarlyOutAllowDay_month, intformissed,
                           PayrollSettings, chkboxRemind_PassVisa.Checked == true ? 1 : 0, PassVisaReminderSettingsDay, intSun, intMon, intTue, intWed, intThu, intFri, intSat);
                   }
               }
                   // A nonzero result is used below as the key for the round-off rows. Zero is
                   // treated as a failed save and answered with the alert in the else branch.
                   if (intOutput != 0)
                   {
                        // The round-off block runs after either button's save, because the OT
                        // enable radio is posted with the whole form.
                        if (rbtnOTEnable.Checked == true)//ot settings start
                      {
                        // The hidden field holds entries separated by * and fields separated by
                        // commas, as start,end,rounded. For example,
                        // "00:30,01:00,01:00*01:00,02:00,02:00" gives two rows with minute bounds
                        // 30-60 and 60-120. When the field is empty, the stored rows are left as
                        // they are.
                        string s = hdf_OTRoundoff.Value;
                        if ((s != string.Empty) && (s != null))
                        {
                            string[] s1 = s.Split('*');
                            for (int k = 0; k < s1.Length; k++)
                            {
                                // Each entry must have at least three comma-separated parts. A
                                // shorter one throws IndexOutOfRangeException, which the outer
                                // catch reports.
                                string[] s2 = s1[k].ToString().Split(',');
                                string strOTStartTime = s2[0].ToString();
                                string strOTEndTime = s2[1].ToString();
                                string strOTRounded = s2[2].ToString();
                                float intOTStartTime = ConvertHoursMinsToMinutes(strOTStartTime);
                                float intOTEndTime = ConvertHoursMinsToMinutes(strOTEndTime);
                                // Existing round-off rows for this key are deleted once, just
                                // before the first new row is inserted, so the stored set is
                                // replaced rather than extended.
                                if (k == 0)
                                {
                                    ObjShiftSettings.DeleteOTRoundoffSetting(intOutput);
                                }
                                // Each row is stored both as the hh:mm text and as minutes, which
                                // ConvertHoursMinsToMinutes computes.
                                ObjShiftSettings.InsertOTRoundoffSetting(intOutput, strOTStartTime, strOTEndTime, intOTStartTime, intOTEndTime, strOTRounded);
                            }
                        }
                      }
                        string strQry = string.Empty;
                        
                        // The success text depends on which button posted. Either way,
                        // location.replace reloads the page with a plain GET, so refreshing
                        // afterwards does not post the form again.
                        if (lnk.ID.ToString() == "btn_Add")
                        {
                            strQry = "alert('" + rm.GetString("Alert_OTCompOff_Settings_saved_successfully", ci) + "');location.replace('Organization_shiftSetting.aspx')";
                        }
                        else
                        {
                            strQry = "alert('" + rm.GetString("Alert_Shift_Settings_saved_successfully", ci) + "');location.replace('Organization_shiftSetting.aspx')";
                        }
                        ClientScript.RegisterStartupScript(this.GetType(), "alertBox", strQry, true);
                        
                   }
                   else
                   {
                       // This fixed English alert appears whenever the insert returns 0, on either
                       // tab.
                       string display = "alert('Please fill general Tab configuration fields values first for the selected company')";
                       ClientScript.RegisterStartupScript(this.GetType(), "alertBox", display, true);
                   }
         }
         catch (Exception expn)
         {
             // Any conversion or data-layer exception is shown through Message as its full
             // ToString text, stack trace included.
             Message(expn.ToString());
             
         }
        }
    }
    protected void btn_Save_Click(object sender, EventArgs e)
    {
        ShiftSettingsEventData ObjShiftSettings = new ShiftSettingsEventData();
        
        int intOutput = 0;
        // Report period settings are saved without a company: week start and end, month start and
        // end, plus the map key text.
        intOutput = ObjShiftSettings.UpdateShiftReportSetting(Convert.ToString(this.ddlWeekStartDay.SelectedValue), Convert.ToString(this.ddlWeekEndDay.SelectedValue), Convert.ToString(this.ddlMonthStrDate.SelectedValue), Convert.ToString(this.ddlMonthEndDate.SelectedValue),Convert.ToString(this.txtmapkey.Text));
          // On a zero result nothing is shown and session keeps the old values.
          if (intOutput != 0)
            {
                // Session is updated so that Page_Load's first-request defaults show the new
                // values after the reload below.
                Session["WeekStartDay"] = Convert.ToString(this.ddlWeekStartDay.SelectedValue);
                Session["WeekEndDay"] = Convert.ToString(this.ddlWeekEndDay.SelectedValue);
                Session["MonthStartDay"] = Convert.ToString(this.ddlMonthStrDate.SelectedValue);
                Session["MonthEndDay"] = Convert.ToString(this.ddlMonthEndDate.SelectedValue);
                string strQry = string.Empty;
                strQry = "alert('" + rm.GetString("Alert_Report_Settings_saved_successfully", ci) + "');location.replace('Organization_shiftSetting.aspx')";

                ClientScript.RegisterStartupScript(this.GetType(), "alertBox", strQry, true);
            }
    }
    protected void btnSaveApprovalSet_Click(object sender, EventArgs e)
    {
        // Index 0 is the Select placeholder, so a save is refused until a company is chosen.
        if (this.ddlApprovalCompany.SelectedIndex == 0)
        {
            Message(rm.GetString("Alert_Select_a_Company_to_Save_Approval_Settings", ci));
            return;
        }

        int Shift = 0;
        int ShiftApproval = 0;
        int OTApproval = 0;
        int OnDutyEntry = 0;
        int ManualEntry = 0;
        int PermissionSanction = 0;
        int LeaveSanction = 0;
        int Roster = 0;
        int Pattern = 0;
        int CompanyId = 0;     

        // The selected value is converted with Convert.ToInt32, the CompanyId that BindDropDown
        // bound.
        CompanyId = Convert.ToInt32(ddlApprovalCompany.SelectedValue);
        // Each approval flag is 1 when its Yes radio is checked and 0 otherwise, including for
        // rows that Page_Load hid because their license page is missing.
        Pattern = rbtnYesPattern.Checked == true ? 1 : 0;
        Roster = rbtnYesRoster.Checked == true ? 1 : 0;         
        OTApproval = rbtnYesOTApproval.Checked == true ? 1 : 0;
        LeaveSanction = rbtnYesLeaveSanction.Checked == true ? 1 : 0;
        PermissionSanction = rbtnYesPermissionSanction.Checked == true ? 1 : 0;
        ManualEntry = rbtnYesManualEntry.Checked == true ? 1 : 0;
        OnDutyEntry = rbtnYesOnDutyEntry.Checked == true ? 1 : 0;
        Shift = rbtnYesApproval.Checked == true ? 1 : 0;
        ShiftApproval = rbtnYesShiftApproval.Checked == true ? 1 : 0;

        // The web clock flag is passed as the check box's bool, while every other flag goes as an
        // int. The employee id comes from session.
        objShift.InsertUpdateApprovalSettings(CompanyId, Pattern, Roster, OTApproval, LeaveSanction, PermissionSanction, ManualEntry,
            OnDutyEntry, Shift, Convert.ToInt32(Session["EmpAutoID"]), rbtnwebclkYes.Checked, ShiftApproval);

        
        // The confirmation is shown and the page is reloaded. No result from the insert is
        // checked.
        MessageWithRedirect(rm.GetString("Alert_Approval_Settings_Saved_Successfully", ci), "Organization_shiftSetting.aspx");
    }
    /// <summary>
    /// To save the mail configuration settings
    /// </summary>
    /// <param name="sender">Object reference</param>
    /// <param name="e">Events</param>
    protected void lnkMailConfig_Click(object sender, EventArgs e)
    {
        try
        {
            // The page validators must pass first. If they fail, nothing is written and no message
            // is added here.
            if (Page.IsValid == true)
            {
                int intchkIsrequired = 0;
                intchkIsrequired = this.chkboxIsRequired.Checked == true ? 1 : 0;
                // With authentication on, an empty user name or password stops the save. The
                // registered script re-enables the credential inputs so the user can fill them in.
                if (this.rbtnAuthenticationYes.Checked == true)
                {
                    if (this.txtUserName.Text.Trim() == string.Empty)
                    {
                        ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "Javascript", "javascript:AuthenticateUserEnableDisable(1); ", true);
                        Message(rm.GetString("Alert_EnterUserName", ci));
                        return;
                    }
                    if (this.txtPassword.Text.Trim() == string.Empty)
                    {
                        ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "Javascript", "javascript:AuthenticateUserEnableDisable(1); ", true);
                        Message(rm.GetString("Alert_EnterPassword", ci));
                        return;
                    }
                }
                // Each call loads web.config, rewrites one key from the page controls (the first
                // argument is ignored for these keys) and saves the file. That makes eight
                // separate read-write cycles, and ASP.NET restarts the application when web.config
                // changes.
                OverwriteApplicationConnectionString("", "isRequiredEmail");
                OverwriteApplicationConnectionString("", "SMTPClientHost");
                OverwriteApplicationConnectionString("", "FromId");
                OverwriteApplicationConnectionString("", "SMTPPort");
                OverwriteApplicationConnectionString("", "SSLEnable");
                OverwriteApplicationConnectionString("", "MailAuthentication");
                OverwriteApplicationConnectionString("", "MailAuthenticateUser");
                OverwriteApplicationConnectionString("", "MailAuthenticatePassword");

                // The SSL flag is 1 when the SSL Yes radio is checked.
                int SSLTYPE = 0;
                SSLTYPE = this.rbtnSSLYes.Checked == true ? 1 : 0;
                int intSMTPAuthent = 0;
                intSMTPAuthent = this.rbtnSSLYes.Checked == true ? 1 : 0;
                intSMTPAuthent = 1;

                string strgv_Password = string.Empty;
                if (this.txtPassword.Text != "")
                {
                    // The password is encrypted with Cryptography and the key used throughout this
                    // page for mail and LDAP passwords. An empty box stores an empty string.
                    strgv_Password = Cryptography.Encrypt(this.txtPassword.Text.Trim(), "ENCRYPTION_KEY_PLACEHOLDER");
                }

                ShiftExchange objshift = new ShiftExchange();
                // The same values that were just written to web.config are also stored through the
                // data layer, together with the email-required flag.
                objshift.InsertMailConfiguration(this.txtMailId.Text, this.txtIPAddress.Text, this.txtSMTPPort.Text, SSLTYPE,
                   intSMTPAuthent, this.txtUserName.Text, strgv_Password, intchkIsrequired);
                // After saving, the user is sent to the index page rather than back to this page.
                MessageWithRedirect(rm.GetString("Alert_MailConfigurationSavedSuccessfully", ci),
                   "../Index.aspx");
               
            }
            
        }
        catch (Exception expn)
        {
            Message(expn.ToString());
        }

    }
    /// <summary>
    /// To save the web.settings file according to the mail configuration
    /// </summary>
    /// <param name="ConnStr">Connection string Value against key</param>
    /// <param name="strValue">Web.config file key value</param>

    public void OverwriteApplicationConnectionString(string ConnStr, string strValue)
        {
            XmlDocument webConfigDoc = new XmlDocument();
            string strConfigPath = "";

            // The physical path of the application's root web.config is resolved from the
            // application path, and that file is edited directly as XML.
            strConfigPath = WebConfigurationManager.OpenWebConfiguration(Request.ApplicationPath).FilePath;

            webConfigDoc.Load(strConfigPath);

            // Only add elements under appSettings inside a location element are searched. A key
            // declared directly under configuration is never matched or changed.
            XmlNodeList connStringNodes = webConfigDoc.SelectNodes("configuration/location/appSettings/add");

            for (int nodeCounter = 0; nodeCounter < connStringNodes.Count; nodeCounter++)
            {
                XmlAttribute attrName = connStringNodes[nodeCounter].Attributes["key"];
                XmlAttribute attrValue = connStringNodes[nodeCounter].Attributes["value"];
                // strValue is the key to match. Every add element must carry a key attribute, or
                // reading attrName.Value throws NullReferenceException.
                if (attrName.Value == strValue)
                {
                   switch (attrName.Value)
                    {
                        case "googleMapKey":
                            if (attrValue.Value.Contains("API_KEY"))
                            {
                                // The literal token API_KEY inside the stored value is replaced
                                // with the text box value. For example, "…key=API_KEY" with abc
                                // typed becomes "…key=abc". Once replaced, the token is gone, so
                                // later calls leave the value unchanged.
                                string api_key = attrValue.Value.Replace("API_KEY", Convert.ToString(txtmapkey.Text));
                                attrValue.Value = api_key;
                            }
                            break;
                        // Mail keys take their values from the page controls, not from ConnStr.
                        // Flags are written as 1 or 0.
                        case "isRequiredEmail":
                            if (this.chkboxIsRequired.Checked)
                            {
                                attrValue.Value = "1";
                            }
                            else { attrValue.Value = "0"; }
                            break;
                        case "SMTPClientHost":
                            attrValue.Value = this.txtIPAddress.Text.ToString().Trim();
                            break;
                        case "FromId":
                            attrValue.Value = this.txtMailId.Text.ToString().Trim();
                            break;
                        case "SMTPPort":
                            attrValue.Value = this.txtSMTPPort.Text.ToString().Trim();
                            break;
                        case "SSLEnable":
                            if (this.rbtnSSLYes.Checked) { attrValue.Value = "1"; } else { attrValue.Value = "0"; }

                            break;
                        case "MailAuthentication":
                            if (this.rbtnAuthenticationYes.Checked) { attrValue.Value = "1"; } else { attrValue.Value = "0"; }
                            break;
                        case "MailAuthenticateUser":
                            // The user name and the encrypted password are stored only when
                            // authentication is on. Otherwise both are emptied.
                            if (this.rbtnAuthenticationYes.Checked) { attrValue.Value = this.txtUserName.Text.ToString(); } else { attrValue.Value = ""; }

                            break;
                        case "MailAuthenticatePassword":
                            if (this.rbtnAuthenticationYes.Checked) { attrValue.Value = Cryptography.Encrypt(this.txtPassword.Text.Trim(), "ENCRYPTION_KEY_PLACEHOLDER"); }
                            else { attrValue.Value = ""; }
                            break;
                            
                        // The LDAP keys take ConnStr as their value. Only the password is
                        // encrypted first, with Cryptography rather than the Encryption class used
                        // for the database copy.
                        case "LDAPDomainName":
                            attrValue.Value = ConnStr;
                            break;
                        case "LDAAuthenticalUser":
                            attrValue.Value = ConnStr;
                            break;
                        case "LDAAuthenticalUserPwd":
                            attrValue.Value = Cryptography.Encrypt(ConnStr, "ENCRYPTION_KEY_PLACEHOLDER");
                            break;
                        case "LDAPrequired":
                            attrValue.Value = ConnStr;
                            break;
                              
                    }
                }
            }
            // The file is saved even when no key matched, which still counts as a change to
            // web.config.
            webConfigDoc.Save(strConfigPath);
        }

    /// <summary>
    /// To Insert the Changed date form String into the Data Base
    /// </summary>
    /// <param name="strDate">Date Format</param>
    /// <param name="strTime">Time Format</param>
    private void InsertOrUpdate(string strDate, string strTime)
    {
        // The app setting named by the chosen format string supplies the client-side format. For
        // example, choosing dd/MM/yyyy reads the app setting whose key is dd/MM/yyyy. The raw
        // format strings go into MDateFormat and MTimeFormat.
        Session["IDateFormat"] = Convert.ToString(System.Configuration.ConfigurationManager.AppSettings[strDate]);
        Session["ITimeFormat"] = Convert.ToString(System.Configuration.ConfigurationManager.AppSettings[strTime]);
        Session["MDateFormat"] = strDate;
        Session["MTimeFormat"] = strTime;
        int intEmpAutoID = Convert.ToInt32(Session["EmpAutoID"]);
        string strAdminPassword = "";
       
       if (txt_AdminPassword.Text != "")
        {
        // The domain password is encrypted with the Encryption class and domain key for the
        // database, matching the Decrypt call in DateandTimeFormatWhilePageLoading. An empty box
        // sends an empty string.
        strAdminPassword = Encryption.Encrypt(this.txt_AdminPassword.Text, "DOMAIN_KEY_PLACEHOLDER");
        }

        // Stores the formats, the employee id, the domain flag from rbtDomain, the domain name,
        // the admin user and the encrypted admin password.
        objshift.InsertorUpdate_DateandTimeFormat(strDate, strTime, intEmpAutoID, Convert.ToInt32(this.rbtDomain.SelectedValue), Convert.ToString(this.txt_DomainName.Text), Convert.ToString(this.txt_AdminUserName.Text), strAdminPassword);
     
        // The same domain values are also written into web.config, one load-and-save per key. The
        // password is passed in plain text so OverwriteApplicationConnectionString can encrypt it.
        OverwriteApplicationConnectionString(this.txt_DomainName.Text, "LDAPDomainName");
        OverwriteApplicationConnectionString(this.txt_AdminUserName.Text, "LDAAuthenticalUser");
        OverwriteApplicationConnectionString(this.txt_AdminPassword.Text, "LDAAuthenticalUserPwd");
        // LDAPrequired is 1 when the first domain radio item is selected, the same rule
        // LoadMailConfiguration uses in reverse.
        OverwriteApplicationConnectionString((this.rbtDomain.Items[0].Selected == true?"1":"0"), "LDAPrequired");


        if (Session["EmployeeId"] != null)
        {
            string strCompId = Convert.ToString(Session["EmployeeId"]);

            // The cache entry is keyed by the upper-case employee id. Only when an entry exists is
            // the logout recorded, the entry removed and the session cleared.
            string strLogoutEmpId = Convert.ToString(Cache[Session["EmployeeId"].ToString().ToUpper()]);
            if ((strLogoutEmpId != null) && (strLogoutEmpId != string.Empty))
            {
                ObjEmployeeEventData.InsertUpdateLastLogout(strCompId);

                System.Web.HttpContext.Current.Cache.Remove(Convert.ToString(Session["EmployeeId"]).ToUpper());
                Session.Clear();
            }
        }
        string strDisplay = string.Empty;
        // Rewrites the default document and authentication settings in web.config to match the
        // domain choice.
        LoadDefaultPage();
       strDisplay += "<script language='javascript'>";
       // This GetString call passes no culture, so the resource comes from the thread's UI culture
       // rather than ci. After the alert the browser goes to the index page.
       strDisplay += "alert('" + rm.GetString("Alert_SaveMyReferences") + "');location.replace('../Index.aspx');";
        strDisplay += "</script>";
        Page.RegisterStartupScript("AlertLogOut", strDisplay);
    }

    private void LoadDefaultPage()
    {
        XmlDocument webConfigDoc = new XmlDocument();
        string strConfigPath = "";

        strConfigPath = WebConfigurationManager.OpenWebConfiguration(Request.ApplicationPath).FilePath;

        webConfigDoc.Load(strConfigPath);

        // Every default document entry under a location element gets the same value, so a list
        // with several files ends up naming one page several times.
        XmlNodeList connStringNodes = webConfigDoc.SelectNodes("configuration/location/system.webServer/defaultDocument/files/add");

        for (int nodeCounter = 0; nodeCounter < connStringNodes.Count; nodeCounter++)
        {
            XmlAttribute attrName = connStringNodes[nodeCounter].Attributes["value"];
            // Domain value 0 selects GetWindows_Login.aspx as the default document. Any other
            // value selects index.aspx.
            if (this.rbtDomain.SelectedValue == "0")
                attrName.Value = "GetWindows_Login.aspx";
            else
                attrName.Value = "index.aspx";
        }

        // Anonymous authentication is disabled for domain value 0 and enabled otherwise. The
        // Windows authentication loop below sets the opposite value.
        connStringNodes = webConfigDoc.SelectNodes("configuration/location/system.webServer/security/authentication/anonymousAuthentication");

        for (int nodeCounter = 0; nodeCounter < connStringNodes.Count; nodeCounter++)
        {
            XmlAttribute attrName = connStringNodes[nodeCounter].Attributes["enabled"];
            if (this.rbtDomain.SelectedValue == "0")
                attrName.Value = "false";
            else
                attrName.Value = "true";
        }

        connStringNodes = webConfigDoc.SelectNodes("configuration/location/system.webServer/security/authentication/windowsAuthentication");

        for (int nodeCounter = 0; nodeCounter < connStringNodes.Count; nodeCounter++)
        {
            XmlAttribute attrName = connStringNodes[nodeCounter].Attributes["enabled"];
            if (this.rbtDomain.SelectedValue == "0")
                attrName.Value = "true";
            else
                attrName.Value = "false";
        }

        // One save covers all three sections, unlike OverwriteApplicationConnectionString, which
        // saves once per key.
        webConfigDoc.Save(strConfigPath);
    }
    /// <summary>
    /// to load the mail configuration settings based on the last updated values
    /// </summary>

    private void LoadMailConfiguration()
    {
        XmlDocument webConfigDoc = new XmlDocument();
        string strConfigPath = "";

        strConfigPath = WebConfigurationManager.OpenWebConfiguration(Request.ApplicationPath).FilePath;

        webConfigDoc.Load(strConfigPath);

        // Reads the same location-scoped appSettings that OverwriteApplicationConnectionString
        // writes. The order of the keys in the file decides which case runs last when two cases
        // touch the same control.
        XmlNodeList connStringNodes = webConfigDoc.SelectNodes("configuration/location/appSettings/add");

        for (int nodeCounter = 0; nodeCounter < connStringNodes.Count; nodeCounter++)
        {
            XmlAttribute attrName = connStringNodes[nodeCounter].Attributes["key"];
            XmlAttribute attrValue = connStringNodes[nodeCounter].Attributes["value"];

            
                string api_key;
                switch (attrName.Value)
                {
                    case "FromId":
                        this.txtMailId.Text = attrValue.Value.ToString();
                
                        break;
                    case "SMTPClientHost":
                        this.txtIPAddress.Text = attrValue.Value.ToString();
                        break;
                    case "SMTPPort":
                        this.txtSMTPPort.Text = attrValue.Value.ToString();
                        break;
                    case "SSLEnable":
                        if (Convert.ToString(attrValue.Value) == "0") { this.rbtnSSLNo.Checked = true; }
                        else { this.rbtnSSLYes.Checked = true; }
                        break;
                    // Authentication off greys out both credential boxes and disables the user
                    // name box. The password box is enabled again whenever the
                    // MailAuthenticatePassword key is read.
                    case "MailAuthentication":
                        if (Convert.ToString(attrValue.Value) == "0")
                        {
                            this.rbtnAuthenticationNo.Checked = true;
                            txtUserName.BackColor = System.Drawing.ColorTranslator.FromHtml("#d3dbe7");
                            txtPassword.BackColor = System.Drawing.ColorTranslator.FromHtml("#d3dbe7");
                            txtUserName.Enabled = false;
                        }
                        else
                        {
                            this.rbtnAuthenticationYes.Checked = true;
                            txtUserName.Enabled = true;
                            txtPassword.Enabled = true;
                        }
                        
                        break;
                    case "MailAuthenticateUser":
                        this.txtUserName.Text = attrValue.Value.ToString();
                        break;
                    case "MailAuthenticatePassword":
                        this.txtPassword.Enabled = true;
                        // The stored value is placed in the box as it is, still encrypted by
                        // Cryptography.
                        this.txtPassword.Text = attrValue.Value.ToString();
                        break;
                    case "LDAPDomainName":
                        this.txt_DomainName.Text = attrValue.Value.ToString();
                        break;
                    case "LDAAuthenticalUser":
                        this.txt_AdminUserName.Text  = attrValue.Value.ToString();
                        break;
                    case "LDAAuthenticalUserPwd":
                        // Unlike the mail password, the LDAP password is decrypted before display,
                        // the inverse of the Encrypt call OverwriteApplicationConnectionString
                        // makes for this key.
                        this.txt_AdminPassword.Text = Cryptography.Decrypt(attrValue.Value.ToString(), "ENCRYPTION_KEY_PLACEHOLDER");
                        break;
                    case "LDAPrequired":
                        // The value 1 selects the first domain radio item and enables the three
                        // domain inputs. Any other value selects the second item and disables
                        // them.
                        if (attrValue.Value.ToString() == "1")
                        {
                            this.rbtDomain.Items[0].Selected = true;
                            this.rbtDomain.Items[1].Selected = false;
                            this.txt_AdminUserName.Enabled =true;
                            this.txt_AdminPassword.Enabled = true;
                            this.txt_DomainName.Enabled = true;
                        }
                        else
                        {
                            this.rbtDomain.Items[0].Selected = false;
                            this.rbtDomain.Items[1].Selected = true;
                            this.txt_AdminUserName.Enabled = false;
                            this.txt_AdminPassword.Enabled = false;
                            this.txt_DomainName.Enabled = false;
                        }
                        break;
                    case "isRequiredEmail":
                        // Only the value 1 checks the email-required box.
                        if (Convert.ToString(attrValue.Value) == "1") { this.chkboxIsRequired.Checked = true; } else { this.chkboxIsRequired.Checked = false; }
                        break;
                    case "googleMapKey":
                        api_key = attrValue.Value;
                        string[] aa = { "key=" };
                        // The stored value is split on "key=" and the part after the first
                        // occurrence goes into the box. For example, "a?key=K1" gives K1. A value
                        // without "key=" leaves the box unchanged, and text after a second "key="
                        // is dropped.
                        string[] bb = api_key.Split(aa, StringSplitOptions.None);
                        if (bb.Length > 1)
                        { 
                            this.txtmapkey.Text = bb[1];
                        } 
                        break;
                }

            
        }
    }
    /// <summary>
    /// To Update the date Format into the database
    /// </summary>
    /// <param name="sender">Object refernce</param>
    /// <param name="e">Events</param>

    protected void lnkbtnmyReferences_Click(object sender, EventArgs e)
    {
           
            try
            {
                    // The password box comes back empty (the page does not show the stored
                    // password); left empty, it keeps the stored domain admin password.
                    if (this.txt_AdminPassword.Text == "")
                    {
                        this.txt_AdminPassword.Text = Cryptography.Decrypt(Convert.ToString(ConfigurationManager.AppSettings["LDAAuthenticalUserPwd"]), "ENCRYPTION_KEY_PLACEHOLDER");
                    }
                    // Validation runs after the empty password box has been filled from
                    // web.config, so the stored password can satisfy a required-field check.
                    if (Page.IsValid == true)
                    {

                        // Domain value 0 requires a successful directory query before anything is
                        // saved. On failure the exception message is shown and the method returns
                        // with nothing stored.
                        if (rbtDomain.SelectedValue == "0")
                        {
                            string strDomain;

                            try
                            {
                                strDomain = "";
                                DirectoryEntry de = new DirectoryEntry();
                                DirectorySearcher ds = new DirectorySearcher();
                                strDomain = this.txt_DomainName.Text;
                                // The entry binds to the typed domain with the typed admin
                                // credentials. DirectoryEntry does not contact the server until a
                                // search runs.
                                de = new DirectoryEntry("LDAP://" + strDomain, Convert.ToString(this.txt_AdminUserName.Text), Convert.ToString(this.txt_AdminPassword.Text));
                                // The admin user name is escaped before it goes into the filter,
                                // so characters such as * or ( in a name are matched literally
                                // rather than as filter syntax.
                                ds = new DirectorySearcher(de, "(&(SAMAccountName=" + EscapeLdapFilterValue(Convert.ToString(this.txt_AdminUserName.Text))
                                                    + ")(objectClass=user)(objectCategory=person))");
                                // FindAll is what contacts the server. The results are not read,
                                // so only whether this throws matters.
                                SearchResultCollection results = ds.FindAll();
                            }
                            catch (Exception ex)
                            {
                                Message(ex.Message.ToString());
                                return;
                            }
                        }
                        // The saved format is the checked radio button's text. When none of the
                        // date radios is checked, strDate keeps its current value, which on a
                        // postback is null.
                        if (this.rbtnddmmyyyy.Checked == true)
                        {
                            strDate = rbtnddmmyyyy.Text;
                        }
                        if (this.rbtnmmddyyyy.Checked == true)
                        {
                            strDate = rbtnmmddyyyy.Text;
                        }
                        if (this.rbtnddmmmyy.Checked == true)
                        {
                            strDate = rbtnddmmmyy.Text;

                        }
                        if (this.rbtnhhmmsstt.Checked == true)
                        {
                            strTime = rbtnhhmmsstt.Text;
                        }
                        if (this.rbtnHHmmss.Checked == true)
                        {
                            strTime = rbtnHHmmss.Text;
                        }

                        // A logo is processed only when a file was posted. Without one, the
                        // existing logo is kept and the formats are still saved.
                        if (fp_Upload.FileName != string.Empty)
                        {

                            // The extension is the text after the last dot, upper-cased.
                            // "logo.Jpg" gives JPG. A name with no dot gives index -1, so the
                            // whole name becomes the "extension" and is rejected.
                            findex = fp_Upload.FileName.LastIndexOf(".");
                            strFileName = fp_Upload.FileName;
                            str_imgType = strFileName.Substring(findex + 1).ToUpper();

                            if (str_imgType == "JPEG" || str_imgType == "JPG" || str_imgType == "BMP" || str_imgType == "GIF")
                            {
                                img_Cuslogo = fp_Upload.FileBytes;

                                // The logo is stored before the format settings. A rejected
                                // extension returns before InsertOrUpdate, so the formats are not
                                // saved on that request.
                                obj_Branding.InsertCustomerLogo(img_Cuslogo);
                            }
                            else
                            {
                                Message(rm.GetString("Alert_PleaseselectGifJPEGJPGBMPFiles", ci));
                                return;
                            }
                        }

                        // Saves formats and domain settings, writes web.config, may clear the
                        // session, and registers the redirect to the index page.
                        InsertOrUpdate(strDate, strTime);
                    }
            }
            catch (Exception expn)
            {
                Message(expn.ToString());
            }
        
    }

    /// <summary>
    /// Escapes the characters that have a special meaning in an LDAP search filter.
    /// </summary>
    private static string EscapeLdapFilterValue(string value)
    {
        // Null and empty strings are returned as they are.
        if (string.IsNullOrEmpty(value))
        {
            return value;
        }
        StringBuilder sbEscaped = new StringBuilder();
        foreach (char c in value)
        {
            // The four filter metacharacters and NUL become a backslash and two hex digits. For
            // example, "a*b(c)" becomes "a\2ab\28c\29". Every other character is copied unchanged.
            switch (c)
            {
                case '\\': sbEscaped.Append("\\5c"); break;
                case '*': sbEscaped.Append("\\2a"); break;
                case '(': sbEscaped.Append("\\28"); break;
                case ')': sbEscaped.Append("\\29"); break;
                case '\0': sbEscaped.Append("\\00"); break;
                default: sbEscaped.Append(c); break;
            }
        }
        return sbEscaped.ToString();
    }

    protected void btn_Delete_Click(object sender, EventArgs e)
    {
        int num;
        // A count above zero means a logo was removed. With zero, nothing changes and no message
        // is shown.
        num = obj_Branding.DeleteLogo();

        if (num > 0)
        {
            // No redirect follows, so the tab classes are rewritten by hand to keep the My
            // Preferences tab (liMyPref and tab5) open and the other tabs closed.
            liMyPref.Attributes.Add("Class", "active");
            liMailConfig.Attributes.Add("Class", "");
            liGeneral.Attributes.Add("Class", "");
            liApproval.Attributes.Add("Class", "");
            liOTCompoff.Attributes.Add("Class", "");
            lirepConfig.Attributes.Add("Class", "");
            tab5.Attributes.Add("Class", "tab-pane active");
            tab1.Attributes.Add("Class", "tab-pane");
            tab2.Attributes.Add("Class", "tab-pane");
            tab3.Attributes.Add("Class", "tab-pane");
            tab4.Attributes.Add("Class", "tab-pane");
            tab6.Attributes.Add("Class", "tab-pane");
            string display = "alert('" + rm.GetString("Alert_Customerlogodeletedsuccessfully", ci) + "');";
            ClientScript.RegisterStartupScript(this.GetType(), "alertBox", display, true);
        }
    }

    protected void lnhbtnTestDomain_Click(object sender, EventArgs e)
    {
        
    }

    /// <summary>
    /// This button is used for checking Email sending Functionality is working or not
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>

    protected void lnkTestEmail_Click(object sender, EventArgs e)
    {
            try
            {
                // Each required mail field is checked in turn. The first empty one shows its fixed
                // English caption through Message, gets focus and stops the test.
                if (txtMailId.Text == "" || txtMailId.Text == string.Empty)
                {
                    Message("Admin Mail Id");
                    txtMailId.Focus();
                    return;
                }
                if (txtIPAddress.Text == "" || txtIPAddress.Text == string.Empty)
                {
                    Message("Server IP/Host Name");
                    txtIPAddress.Focus();
                    return;
                }
                if (txtSMTPPort.Text == "" || txtSMTPPort.Text == string.Empty)
                {
                    Message("SMTP Port");
                    txtSMTPPort.Focus();
                    return;
                }
                if ((rbtnAuthenticationYes.Checked))
                {
                    if ((txtUserName.Text == "" || txtUserName.Text == string.Empty))
                    {
                        Message("Enter the User Name");
                        txtUserName.Focus();
                        return;
                    }
                }
                // The test address must be present and must pass isValidEmail. That pattern allows
                // no semicolon, so only one address reaches the send methods from here.
                if (txtEmailIDTest.Text == "" || txtEmailIDTest.Text == string.Empty)
                {
                    Message("Email ID can not be empty");
                    txtEmailIDTest.Focus();
                    return;
                }
                bool isemail = isValidEmail(this.txtEmailIDTest.Text);
                if (!isemail)
                {
                    Message("Enter Valid Email Id");
                    txtEmailIDTest.Focus();
                    return;
                }
                // The flag is read from the configuration loaded by ASP.NET, not from the page's
                // check box, so the box must have been saved first. A missing key converts to 0.
                if (Convert.ToInt32(ConfigurationManager.AppSettings.Get("isRequiredEmail")) == 1)
                {
                    // The text of mailSendingmethod picks the sender: 1 uses the shared SendMail
                    // helper, 2 and 3 use their own methods, and any other text uses
                    // EmailTriggering1.
                    switch (mailSendingmethod.Text)
                    { 
                        case "1":
                            MailMessage mail = new MailMessage();
                            // Path 1 builds the message from the typed addresses and leaves the
                            // SMTP settings to objClassCommon.SendMail.
                            mail.From = new MailAddress(Convert.ToString(this.txtMailId.Text));
                            mail.To.Add(new MailAddress(Convert.ToString(this.txtEmailIDTest.Text)));
                            mail.Subject = rm.GetString("Testemail_Subject", ci);
                            mail.Body = rm.GetString("Testemail_Body", ci)+ "<br/><br/> Regards, <br/>TimeCheck";
                            objClassCommon.SendMail(mail);
                            Message("Mail Send Successfully");
                            break;
                        case "2":
                            EmailTriggering2();
                            break;
                        case "3":
                            EmailTriggering3();
                            break;
                        default:
                            EmailTriggering1();
                            break;
                       
                        }
                   
                }
                else
                {
                    Message("Enable Email Notification first and then try test email");
                }
                // The test address is cleared after any send attempt that did not throw here,
                // including when email is not enabled.
                this.txtEmailIDTest.Text = "";
            }
            catch (Exception Ex)
            {
                // Line breaks are removed from the exception message so the alert text stays on
                // one line.
                string ex = Convert.ToString(Ex.Message);
                string display = "alert('Email sending failure :\"" + ex.Replace("\r", "").Replace("\n", "") + "\"');";
                Message(display);
            }
    }
    public static bool isValidEmail(string inputEmail)
    {
        string strRegex = @"^([a-zA-Z0-9_\-\.]+)@((\[[0-9]{1,3}" +
                @"\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([a-zA-Z0-9\-]+\" +
                @".)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$";
        Regex re = new Regex(strRegex);
        if (re.IsMatch(inputEmail))
            return (true);
        else
            return (false);
    }

    private void EmailTriggering1()
    {

        MailMessage message = new MailMessage();

        try
        {

            message.From = new MailAddress(Convert.ToString(this.txtMailId.Text));
            message.To.Add(new MailAddress(Convert.ToString(this.txtEmailIDTest.Text)));
            message.Subject = rm.GetString("Testemail_Subject", ci);

            message.Body = rm.GetString("Testemail_Body", ci)+ "<br/><br/> Regards <br/> TimeCheck";


            string strSMTPPort = Convert.ToString(this.txtSMTPPort.Text);
            // The port text is first given as the host argument, and the next line replaces the
            // host with the typed server. A non-numeric port throws FormatException into the
            // catch.
            SmtpClient smtp = new SmtpClient(strSMTPPort, Convert.ToInt32(strSMTPPort));
            smtp.Host = Convert.ToString(this.txtIPAddress.Text);

            string gstrSSLType = rbtnSSLYes.Checked == true ? "1" : "2";
            string gstrAuthentication = rbtnAuthenticationYes.Checked == true ? "1" : "0";
            string gstrUserName = Convert.ToString(this.txtUserName.Text);

            // The password comes from the saved configuration, not the text box, so the test uses
            // the last saved password. It is decrypted only when authentication is on.
            string gstrPassword = ConfigurationManager.AppSettings.Get("MailAuthenticatePassword");

            if (gstrAuthentication == "1")
            {
                gstrPassword = Cryptography.Decrypt(gstrPassword, "ENCRYPTION_KEY_PLACEHOLDER");
            }

            smtp.Port = Convert.ToInt32(strSMTPPort);
            // SSL follows the SSL radio button. Any state other than Yes maps to the value 2,
            // which turns SSL off.
            if (gstrSSLType == "1")
            {
                smtp.EnableSsl = true;
            }
            else
            {
                smtp.EnableSsl = false;
            }

            // Without authentication the client sends the default credentials of the process. With
            // it, default credentials are off and the user name and decrypted password are used
            // below.
            if (gstrAuthentication == "0")
            {
                smtp.UseDefaultCredentials = true;
            }
            else
            {
                smtp.UseDefaultCredentials = false;
            }

            message.IsBodyHtml = true;

            // Both branches send the same HTML message. Only the authenticated branch sets
            // credentials, and only the other branch sets the delivery method to Network
            // explicitly.
            if (gstrAuthentication == "1")
            {
                smtp.Credentials = new NetworkCredential(gstrUserName, gstrPassword);
                smtp.Send(message);

                string display1 = "alert('Mail Send Successfully');";
                ClientScript.RegisterStartupScript(this.GetType(), "alertBox", display1, true);
            }
            else
            {
                smtp.DeliveryMethod = SmtpDeliveryMethod.Network;
                smtp.Send(message);
                string display = "alert('Mail Send Successfully');";
                ClientScript.RegisterStartupScript(this.GetType(), "alertBox", display, true);
            }

        }
        catch (Exception Ex)
        {
            // Any failure, including address parsing and SMTP errors, becomes an alert showing the
            // message text with line breaks removed.
            string ex = Convert.ToString(Ex.Message);
            string display = "alert('Email sending failure :\"" + ex.Replace("\r", "").Replace("\n", "") + "\"');";
            ClientScript.RegisterStartupScript(this.GetType(), "alertBox", display, true);
        }
    }
    /// <summary>
    /// This method is called when email method is selected as auth + switch is off,auth + Switch is on,auth+auto 
    /// </summary>
    public void EmailTriggering2()
    {

        string strFromMail = string.Empty;
        string strSMTP = string.Empty;
        string strSMTPPort = string.Empty;
        string FromMailUserName = string.Empty;
        string FromMailPassword = string.Empty;

        MailMessage MM = new MailMessage();
        NetworkCredential NetCredential = new NetworkCredential();


        try
        {

            strFromMail = Convert.ToString(this.txtMailId.Text);
            strSMTP = Convert.ToString(this.txtIPAddress.Text);
            strSMTPPort = Convert.ToString(this.txtSMTPPort.Text);
            FromMailUserName = Convert.ToString(this.txtUserName.Text);
            // Like EmailTriggering1, the password comes from the saved configuration, still
            // encrypted at this point.
            FromMailPassword = ConfigurationManager.AppSettings.Get("MailAuthenticatePassword");
            NetCredential = new NetworkCredential();

            SmtpClient SMTPServer = new System.Net.Mail.SmtpClient(strSMTP
                                                      , Convert.ToInt32(strSMTPPort));




            // Credentials are applied only when both a user name and a saved password exist. In
            // that case SSL is turned on whatever the SSL radio says. Otherwise no credentials are
            // set and SSL is left off.
            if (FromMailUserName != string.Empty && FromMailPassword != string.Empty)
            {
                SMTPServer.UseDefaultCredentials = false;
                SMTPServer.DeliveryMethod = SmtpDeliveryMethod.Network;
                FromMailPassword = Cryptography.Decrypt(FromMailPassword, "ENCRYPTION_KEY_PLACEHOLDER");
                NetCredential = new NetworkCredential(FromMailUserName, FromMailPassword);

                SMTPServer.Credentials = NetCredential;
                SMTPServer.EnableSsl = true;

            }


            MM.IsBodyHtml = true;
            MM.Subject = rm.GetString("Testemail_Subject", ci);
            MM.Body = rm.GetString("Testemail_Body", ci) + "<br/><br/> Regards <br/> TimeCheck";
            MM.From = new MailAddress(strFromMail);

            char[] delimiter = { ';' };
            string[] sentTo = Convert.ToString(this.txtEmailIDTest.Text).Split(delimiter);
            foreach (string sendto in sentTo)
            {
                if (sendto != string.Empty)
                {
                    MM.To.Add(sendto);//SendTo is semicolon seperated email address
                }
            }
            // Sends on the host and port passed to the constructor.
            SMTPServer.Send(MM);

            string display = "alert('Mail Send Successfully');";
            ClientScript.RegisterStartupScript(this.GetType(), "alertBox", display, true);
        }
        catch (Exception Ex)
        {
            string ex = Convert.ToString(Ex.Message);
            string display = "alert('Email sending failure :\"" + ex.Replace("\r", "").Replace("\n", "") + "\"');";
            ClientScript.RegisterStartupScript(this.GetType(), "alertBox", display, true);
        }

    }
    /// <summary>
    /// This method is called when email method is selected as no auth + switch is on,,no auth+auto 
    /// </summary>
    private void EmailTriggering3()
    {
        MailMessage mail = new MailMessage();

        SmtpClient SmtpServer = new SmtpClient();
        ContentType mimeTypeHtml = new System.Net.Mime.ContentType("text/html");
        AlternateView alternate = null;
        try
        {
           
            mail.From = new MailAddress(Convert.ToString(this.txtMailId.Text));
            mail.To.Add(new MailAddress(Convert.ToString(this.txtEmailIDTest.Text)));
            mail.Subject = rm.GetString("Testemail_Subject", ci);
            mail.Body = rm.GetString("Testemail_Body", ci)+ "<br/><br/> Regards <br/> TimeCheck";


            // The body is attached a second time as a text/html alternate view. IsBodyHtml is not
            // set on the message itself.
            alternate = AlternateView.CreateAlternateViewFromString(mail.Body, mimeTypeHtml);
            mail.AlternateViews.Add(alternate);

            SmtpServer.Host = Convert.ToString(this.txtIPAddress.Text);
            string strSMTPServerIP = Convert.ToString(this.txtIPAddress.Text);
            string strSMTPPort = Convert.ToString(this.txtSMTPPort.Text);

            string gstrSSLType = rbtnSSLYes.Checked == true ? "1" : "2";
            string gstrAuthentication = rbtnAuthenticationYes.Checked == true ? "1" : "0";
            string gstrUserName = Convert.ToString(this.txtUserName.Text);
            // The saved password is decrypted only when authentication is on, and the user name
            // comes from the text box.
            string gstrPassword = ConfigurationManager.AppSettings.Get("MailAuthenticatePassword");
            if (gstrAuthentication == "1")
            {
                gstrPassword = Cryptography.Decrypt(gstrPassword, "ENCRYPTION_KEY_PLACEHOLDER");
            }

            SmtpServer.Port = Convert.ToInt32(strSMTPPort);
            if (gstrSSLType == "1")
            {
                SmtpServer.EnableSsl = true;
            }
            else
            {
                SmtpServer.EnableSsl = false;
            }
            if (gstrAuthentication == "0")
            {
                SmtpServer.UseDefaultCredentials = true;
            }
            else
            {
                SmtpServer.UseDefaultCredentials = false;
            }
            if (gstrAuthentication == "1")
            {

                // One credential carries the server address as its domain and is registered under
                // five schemes. GetCredential with NTLM returns that same credential, which
                // becomes the client's credentials.
                NetworkCredential SMTPUserInfo = new NetworkCredential(gstrUserName, gstrPassword, strSMTPServerIP);
                CredentialCache MyCredentials = new CredentialCache();
                MyCredentials.Add(strSMTPServerIP, Convert.ToInt32(strSMTPPort), "Basic", SMTPUserInfo);
                MyCredentials.Add(strSMTPServerIP, Convert.ToInt32(strSMTPPort), "NTLM", SMTPUserInfo);
                MyCredentials.Add(strSMTPServerIP, Convert.ToInt32(strSMTPPort), "Digest", SMTPUserInfo);
                MyCredentials.Add(strSMTPServerIP, Convert.ToInt32(strSMTPPort), "Kerberos", SMTPUserInfo);
                MyCredentials.Add(strSMTPServerIP, Convert.ToInt32(strSMTPPort), "Negotiate", SMTPUserInfo);
                SmtpServer.Credentials = MyCredentials.GetCredential(strSMTPServerIP, Convert.ToInt32(strSMTPPort), "NTLM");
            }


            // Delivery goes over the network to the typed host and port on every path.
            SmtpServer.DeliveryMethod = SmtpDeliveryMethod.Network;
            SmtpServer.Send(mail);
            string display = "alert('Mail Send Successfully');";
            ClientScript.RegisterStartupScript(this.GetType(), "alertBox", display, true);

        }
        catch (Exception Ex)
        {
            // Unlike the other two senders, a failure is written into the response body as the
            // full exception text instead of an alert.
            Response.Write(Ex.ToString());
        }

    }
    /// <summary>
    /// To Save the Payroll Settings
    /// </summary>
    /// <param name="sender">Object reference</param>
    /// <param name="e">Events</param>

    protected void btnSavePayroll_Click(object sender, EventArgs e)
    {
        // The page validators must pass, and a company must be chosen in the payroll list, before
        // anything is read from the inputs.
        if (Page.IsValid == true)
        {
            PayrollConfigurationEventData objEmployee = new PayrollConfigurationEventData();
            getCompanyID(ddlComapanyPayroll);
            if (intCompanyId == 0) { return; }

            Hashtable htCompany = new Hashtable();
            // The S tag asks for the existing payroll row of the company. The tag is passed as a
            // char here, while the insert and update use string tags.
            htCompany.Add("@tag", 'S');
            htCompany.Add("@CompanyID", ddlComapanyPayroll.SelectedValue);
            DataSet dsLd = new DataSet();
            dsLd = objEmployee.InsertPayrollConfigSetting(htCompany);
            // No row means insert (tag I), otherwise update (tag U). Both build the same
            // parameters from the same controls.
            if (dsLd.Tables[0].Rows.Count == 0)
            {
                Hashtable htsave = new Hashtable();
                htsave.Add("@tag", "I");
                htsave.Add("@CompanyID", ddlComapanyPayroll.SelectedValue);
                htsave.Add("@DA", Convert.ToDouble(txtDAllowance.Text));
                htsave.Add("@HRANonMetro", Convert.ToDouble(txtPayrolHRANonMetro.Text));
                htsave.Add("@HRAMetro", Convert.ToDouble(txtPayrolHRAMetro.Text));
                // Medical is sent either as a whole-number amount with flag 1 or as a percentage
                // with flag 0, never both. Which parameter is missing tells the two cases apart.
                if (rbtn_MedicalAmount.Checked)
                {
                    htsave.Add("@isMedicalFlag", 1);
                    htsave.Add("@MedicalAmount", Convert.ToInt64(txt_MedicalAmount.Text));
                }
                else
                {
                    htsave.Add("@isMedicalFlag", 0);
                    htsave.Add("@MedicalPercentage", Convert.ToDouble(txt_MedicalPercentage.Text));
                }
                // The education allowance follows the same amount-or-percentage rule as medical,
                // with its own flag.
                if (rbtn_Amount.Checked)
                {
                    htsave.Add("@isCEAFlag", 1);
                    htsave.Add("@CEAAmount", Convert.ToInt64(txt_CEdAmount.Text));
                }
                else
                {
                    htsave.Add("@isCEAFlag", 0);
                    htsave.Add("@CEAPercentage", Convert.ToDouble(txt_CEdPercentage.Text));
                }
                htsave.Add("@EmployeeId", Convert.ToInt32(Session["EmpAutoID"]));
                objEmployee.InsertPayrollConfigSetting(htsave);
                string strQry = string.Empty;
                strQry = "alert('" + rm.GetString("Alert_payroll_Settings_saved_successfully", ci) + "');location.replace('Organization_shiftSetting.aspx')";
                ClientScript.RegisterStartupScript(this.GetType(), "alertBox", strQry, true);
            }
            else
            {
                // Same parameters as the insert above, under the update tag.
                Hashtable htupdate = new Hashtable();
                htupdate.Add("@tag", "U");
                htupdate.Add("@CompanyID", ddlComapanyPayroll.SelectedValue);
                htupdate.Add("@DA", Convert.ToDouble(txtDAllowance.Text));
                htupdate.Add("@HRANonMetro", Convert.ToDouble(txtPayrolHRANonMetro.Text));
                htupdate.Add("@HRAMetro", Convert.ToDouble(txtPayrolHRAMetro.Text));
                if (rbtn_MedicalAmount.Checked)
                {
                    htupdate.Add("@isMedicalFlag", 1);
                    htupdate.Add("@MedicalAmount", Convert.ToInt64(txt_MedicalAmount.Text));
                }
                else
                {
                    htupdate.Add("@isMedicalFlag", 0);
                    htupdate.Add("@MedicalPercentage", Convert.ToDouble(txt_MedicalPercentage.Text));
                }
                if (rbtn_Amount.Checked)
                {
                    htupdate.Add("@isCEAFlag", 1);
                    htupdate.Add("@CEAAmount", Convert.ToInt64(txt_CEdAmount.Text));
                }
                else
                {
                    htupdate.Add("@isCEAFlag", 0);
                    htupdate.Add("@CEAPercentage", Convert.ToDouble(txt_CEdPercentage.Text));
                }
                htupdate.Add("@EmployeeId", Convert.ToInt32(Session["EmpAutoID"]));
                objEmployee.InsertPayrollConfigSetting(htupdate);
                string strQry = string.Empty;
                strQry = "alert('" + rm.GetString("Alert_payroll_Settings_saved_successfully", ci) + "');location.replace('Organization_shiftSetting.aspx')";
                ClientScript.RegisterStartupScript(this.GetType(), "alertBox", strQry, true);
            }
            
        }
    }
    protected void btn_ApIConfig_Click(object sender, EventArgs e)
    {

        try
        {
            string strOutPut = string.Empty;
            string strEmpId = Convert.ToString(Session["EmpAutoID"]);

            // The sync flag follows rbtnYes, the same radio button btn_Add_Click reads for
            // flexible timings.
            if (rbtnYes.Checked == true)
            {
                strOutPut = "1";
            }
            else
            {
                strOutPut = "0";
            }
            // Tag IA stores the API URL, the API user and password as typed, the sync flag, the
            // employee id from session, and the three messaging account fields.
            Hashtable ht = new Hashtable();
            ht.Add("@tag", Convert.ToString("IA"));
            ht.Add("@Apiurl", Convert.ToString(txtboxApiUrl.Text));
            ht.Add("@userName", Convert.ToString(txtboxApiUserName.Text));
            ht.Add("@Password", Convert.ToString(txtboxApiPassword.Text));
            ht.Add("@syncFlag", strOutPut);
            ht.Add("@EmpId", strEmpId);
            ht.Add("@WhatsAppSID", Convert.ToString(txt_WhatAPPSID.Text));
            ht.Add("@WhatsApp_authToken", Convert.ToString(txt_WhatsAPPAuthNumber.Text));
            ht.Add("@WhatsApp_SenderNumber", Convert.ToString(txt_WhatsAppNumber.Text));
            objSMS.InsertUpdatingAPIConfigDetails(ht);
            string strQry = string.Empty;
            strQry = "alert('" + rm.GetString("Alert_ApI_saved_successfully", ci) + "');location.replace('Organization_shiftSetting.aspx')";
            ClientScript.RegisterStartupScript(this.GetType(), "alertBox", strQry, true);
        }

        catch (Exception expn)
        {
            Message(expn.ToString());

        }
    }

    protected void ddlCompany_SelectedIndexChanged(object sender, EventArgs e)
    {

        string strOutPut = string.Empty;
        DataSet dsEmailSelect = new DataSet();
        // Only the first row of the first table is read. When no row exists for the selected
        // company, Rows[0] throws.
        dsEmailSelect = EmailSelectdll.SelectEmailTriggerSetting(this.ddlCompany.SelectedValue.ToString());
        string strEmailAbsent_Yes = dsEmailSelect.Tables[0].Rows[0]["AbsentYES"].ToString();
        string strEmailAbsent_No = dsEmailSelect.Tables[0].Rows[0]["AbsentNo"].ToString();
        string strEmailAbsent_Time = dsEmailSelect.Tables[0].Rows[0]["AbsentTime"].ToString();
        string strLateIN_Yes = dsEmailSelect.Tables[0].Rows[0]["LateINYes"].ToString();
        string strLateIN_No = dsEmailSelect.Tables[0].Rows[0]["LateINNo"].ToString();
        string strLate_IntTime = dsEmailSelect.Tables[0].Rows[0]["LateINTime"].ToString();
        string strEarly_Out = dsEmailSelect.Tables[0].Rows[0]["EarlyOutYes"].ToString();
        string strEarly_Out_No = dsEmailSelect.Tables[0].Rows[0]["EarlyOutNo"].ToString();
        string strEarly_Out_Time = dsEmailSelect.Tables[0].Rows[0]["EarlyOutTime"].ToString();
    }
    protected void btn_WhatsAppIntegration_Click(object sender, EventArgs e)
    {
        string accountSid = txt_WhatAPPSID.Text;
        string authToken = txt_WhatsAPPAuthNumber.Text;
        string strPhoneNumber = txt_WhatsAppNumber.Text;
        // The client is initialised with the typed account SID and token before any request is
        // made.
        TwilioClient.Init(accountSid, authToken);
        // TLS 1.2 is selected process-wide before the message is created, so every outgoing
        // connection in this application uses it from here on.
        System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
        // The typed sender number becomes the recipient of this test message, prefixed with the
        // whatsapp: scheme.
        var messageOptions = new CreateMessageOptions(new PhoneNumber("whatsapp:" + strPhoneNumber));
        if(txt_WhatsAppNumber.Text != string.Empty)
        {
            // A sender is set only when a number was typed, and the fixed value here is used as
            // the sender rather than the typed number.
            messageOptions.From = new PhoneNumber("whatsapp:+14155238886"); 
        }
        messageOptions.Body = "Hii WhatsApp";
        // The message is created before the try below. A Twilio error is therefore not passed to
        // Message, and the details are not saved.
        var message = MessageResource.Create(messageOptions);
        try
        {
            string strOutPut = string.Empty;
            string strEmpId = Convert.ToString(Session["EmpAutoID"]);
            // This save always stores sync flag 1 with tag I, unlike btn_ApIConfig_Click, which
            // takes the flag from rbtnYes and uses tag IA.
            strOutPut = "1";
            Hashtable ht = new Hashtable();
            ht.Add("@tag", Convert.ToString("I"));
            ht.Add("@Apiurl", Convert.ToString(txtboxApiUrl.Text));
            ht.Add("@userName", Convert.ToString(txtboxApiUserName.Text));
            ht.Add("@Password", Convert.ToString(txtboxApiPassword.Text));
            ht.Add("@syncFlag", strOutPut);
            ht.Add("@EmpId", strEmpId);
            ht.Add("@WhatsAppSID", Convert.ToString(txt_WhatAPPSID.Text));
            ht.Add("@WhatsApp_authToken", Convert.ToString(txt_WhatsAPPAuthNumber.Text));
            ht.Add("@WhatsApp_SenderNumber", Convert.ToString(txt_WhatsAppNumber.Text));
            objSMS.InsertUpdatingAPIConfigDetails(ht);
            string strQry = string.Empty;
            strQry = "alert('" + rm.GetString("Alert_WhatsApp_saved_successfully", ci) + "');location.replace('Organization_shiftSetting.aspx')";
            ClientScript.RegisterStartupScript(this.GetType(), "alertBox", strQry, true);
        }

        catch (Exception expn)
        {
            Message(expn.ToString());

        }
    }
}
