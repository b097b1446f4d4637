/*
 * Lets a user pick a staging list of employees and assign them shifts over a date range, in one of
 * three ways: a repeating shift pattern, a roster built by chaining patterns, or a single shift
 * with chosen weekly off days. Page_Load localizes the page, restores the selection mode and fills
 * the dropdowns for the company. btn_Save_Click validates the range, builds the day-by-day shift
 * sequence and flags employees whose existing shifts overlap the new ones at either edge. It then
 * writes month rows and per-day shift updates for the rest, and clears the staging list. A CSV
 * import path hands the parsed file to the data layer as XML instead.
 */
#region NameSpaces

using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Resources;
using System.Threading;
using System.Globalization;
using System.IO;
using System.Data.SqlClient;
using System.Drawing;
using System.Web.Configuration;
using System.Text;
using System.Net.Mail;
using System.Reflection;
using DevExpress.Web;
using DevExpress;

#endregion

public partial class Transactions_TA_UI_Transaction_ShiftAllocationAdd : Base.BasePage
{
    /// <summary>
    /// Resource lookups for the active session language; every alert and label text on the page
    /// comes through rm with culture ci.
    /// </summary>
    ResourceManager rm;
    CultureInfo ci;
    /// <summary>
    /// Held as a field so the upload handler's catch and finally blocks can dispose the stream that
    /// ImportShiftData opened, even when parsing throws partway.
    /// </summary>
    System.IO.FileStream aFile;

    #region Variables

    ShiftRoasterEventData objShiftRoaster = new ShiftRoasterEventData();
    ShiftAllocationEvendata objShiftAllocation = new ShiftAllocationEvendata();
    cls_Common objcls_Common = new cls_Common();
    ShiftPatternEventData objShiftPatternOverLap = new ShiftPatternEventData();
    /// <summary>
    /// Reused by each ConstructPermanentShiftAllocation call for its two overlap checks; it holds
    /// only the result of the latest check.
    /// </summary>
    DataSet dsOverLapping = new DataSet();
    DataSet ds_Empdetails = new DataSet();

    DataSet ds_ShiftAllocdetails = new DataSet();
    DataSet ds = new DataSet();
    DataSet ds_ShiftPattern = new DataSet();
    /// <summary>
    /// Filled in btn_Save_Click from the staging list; OverLappedValidation adds an OverLapped
    /// column to it, and ShiftAllocation serializes only the rows where that column is false.
    /// </summary>
    DataTable dtEmpDetails = new DataTable();
    /// <summary>
    /// Month/year pairs covering the save range, one row per calendar month; its columns are added
    /// inside ShiftAllocation, so it is built once per request.
    /// </summary>
    DataTable dtMonthYear = new DataTable();

    /// <summary>
    /// Comma-separated EmployeeId values of employees skipped for overlap; it is shown in the final
    /// alert and also turned into the exclusion list of the update statements.
    /// </summary>
    StringBuilder strOverLappedEmployeeIds = new StringBuilder();

    /// <summary>
    /// "T" while the save is still valid; set to "F" by any failed check or a failed insert, which
    /// suppresses the success alert at the end of btn_Save_Click.
    /// </summary>
    string gstrIsValid = "T";
    int gintUserId;
    string gstrUserGroupName = string.Empty;
    string gstrDateFormat;
    string strToDate = string.Empty;
    string strStartDate = string.Empty;
    string strAlert = string.Empty;
    /// <summary>
    /// Reset at the start of every ConstructPermanentShiftAllocation call; becomes true when any
    /// neighbouring permanent or temporary shift id is found.
    /// </summary>
    bool chkShiftAllocationExists;
    /// <summary>
    /// Only assigned inside the first-load branch of Page_Load, so on postbacks it stays 0 and the
    /// approval-settings lookup is skipped.
    /// </summary>
    int gintCompanyId;
    cls_Common objClassCommon = new cls_Common();
    DataSet dsYear = new DataSet();
    /// <summary>
    /// Year bounds from GetYearsetting, formatted in the session date format in Page_Load and
    /// converted back with DateConvertion in btn_Save_Click.
    /// </summary>
    string strYearStartDate = string.Empty;
    string strYearEndDate = string.Empty;

    /// <summary>
    /// True when at least one staged employee is not flagged as overlapping; it gates the per-day
    /// updates and chooses which alert text is shown.
    /// </summary>
    bool IsUnOverlappedEmployeeExists;
    /// <summary>
    /// Length of one cycle of the shift sequence: 7 for single-shift mode, the pattern's row count
    /// for pattern mode, the sum of all chained pattern days for roster mode.
    /// </summary>
    int PatternDaysCount;
    #endregion
    /// <summary>
    /// Runs on every request: localization, date-year bounds and mode visibility always; menu,
    /// staging cleanup and dropdown filling only on first load. An early return inside the
    /// approval-settings check skips the location visibility block at the end.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        string strScriptKey_Regions = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The session language value names the resource set inside the App_GlobalResources
        // assembly.
        rm = new ResourceManager(strScriptKey_Regions, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;

        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);

        // LoadStrings sets Items[0] of several dropdowns, so those first items must already exist
        // in the markup before any data binding below.
        LoadStrings(ci);
        if (!Page.IsPostBack)
        {
            fillLocation();
        }
        gintUserId = Convert.ToInt32(Session["EmpAutoID"]);
        Hidden1.Value = Convert.ToString(Session["IDateFormat"]);

        // Year bounds come from the first row only; if no row is returned both bounds stay empty
        // strings.
        dsYear = objClassCommon.GetYearsetting();
        if (dsYear.Tables[0].Rows.Count > 0)
        {
            strYearStartDate = DateTime.Parse(dsYear.Tables[0].Rows[0]["FromDate"].ToString()).ToString(Session["MDateFormat"].ToString());
            strYearEndDate = DateTime.Parse(dsYear.Tables[0].Rows[0]["ToDate"].ToString()).ToString(Session["MDateFormat"].ToString());
            dsYear.Dispose();
        }

        #region grvImportDetails
        grvImportDetails.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);
        #endregion

        #region AllocationMode
        // One-shot handoff from btn_Save_Click: the saved Single/Multiple choice is restored after
        // the page reloads and then cleared so later requests use the radio buttons as posted.
        if (Convert.ToString(Session["ISSingleorMultiple"]) == "IsMultiple")
        {
            rbtnMultiple.Checked = true;
            rbtnSingle.Checked = false;
            Session["ISSingleorMultiple"] = "";
        }
        else if (Convert.ToString(Session["ISSingleorMultiple"]) == "IsSingle")
        {
            rbtnSingle.Checked = true;
            rbtnMultiple.Checked = false;
            Session["ISSingleorMultiple"] = "";
        }

        // The label text only reflects which selection panel is shown; multiple mode shows "(3
        // No.)", single mode "(4 No.)".
        if (rbtnMultiple.Checked)
        {
            divMultiple.Style.Add("display", "block");
            divSingle.Style.Add("display", "none");
            lblcount.Text = "(3 No.)";
        }
        else
        {
            divMultiple.Style.Add("display", "none");
            divSingle.Style.Add("display", "block");
            lblcount.Text = "(4 No.)";
        }
        #endregion

        if (!Page.IsPostBack)
        {
            //User rights for Menus
            objcls_Common.menu("ShiftTransaction", "28"); // Assign the menu

            #region Session Management

            // When the flag is set the page is being reopened after employees were added through a
            // popup, so the staging list is kept; otherwise the user's staging rows from any
            // earlier visit are deleted.
            if (Session["CheckRecordsAddInPopUP"] != null)
            {
                Session["CheckRecordsAddInPopUP"] = null;
            }
            else
            {
                objShiftAllocation.DeleteEmpShiftDetails(gintUserId);
                Session["EmpDetails"] = null;
                Session["currentSession"] = null;
            }

            #endregion

            fillEmployee();

            // The company is resolved from the session organisation id through its parent level;
            // the first row's LevelID becomes the company whose patterns, rosters and shifts fill
            // the dropdowns.
            if (Session["currentSession"] != null && Convert.ToString(Session["currentSession"]) != string.Empty)
            {
                org_levelsEventData objLevelDat = new org_levelsEventData();
                objLevelDat.GetOrgParentLevels_FromID(Convert.ToInt32(Session["currentSession"]));
                DataSet ds = new DataSet();
                ds = objLevelDat.GetOrgParentLevels();

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        int iCompanyID = Convert.ToInt32(ds.Tables[0].Rows[0]["LevelID"]);
                        gintCompanyId = iCompanyID;
                        fillPatternddl(iCompanyID);
                        fillShiftRoasterddl(iCompanyID);
                        fillShiftddl(iCompanyID);
                    }
                }

            }

        }

        //Script For Message Alert Starts Here
        string Alertmsg = "";
        Alertmsg += "<script language='javascript'>";
        // The argument order must match the parameter order of the client SetAlertMessages
        // function, since the strings are passed positionally.
        Alertmsg += "SetAlertMessages('"
                 + rm.GetString("Alert_SelectShiftPattern", ci) + "','"
                 + rm.GetString("Alert_SelectStartday", ci) + "','"
                 + rm.GetString("Alert_SelectShiftRoaster", ci) + "','"
                 + rm.GetString("Alert_SelectShift", ci) + "','"
                 + rm.GetString("Alert_SelectSheduleFrom", ci) + "','"
                 + rm.GetString("Alert_SelectSheduleTo", ci) + "','"
                 + rm.GetString("Alert_Are_you_sure_to_Save", ci) + "','"
                 + rm.GetString("Alert_ClickAddButton", ci) + "','"
                 + rm.GetString("Alert_EntertheEmployeeID", ci) + "');";


        // Date and time validation messages, also positional; two messages appear twice because
        // the client function takes them in two separate slots.
        Alertmsg += "SetAlertCheckDate('"
                   + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "','"
                   + rm.GetString("Alert_Validdatemonthfourdigit", ci) + "','"
                   + rm.GetString("Alert_Invalidyearentry", ci) + "','"
                   + rm.GetString("Alert_Invalidmonthentry", ci) + "','"
                   + rm.GetString("Alert_Invaliddateentry", ci) + "','"
                   + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "','"
                   + rm.GetString("Alert_Entertime", ci) + "','"
                   + rm.GetString("Alert_Invalidvalueforhours", ci) + "','"
                   + rm.GetString("Alert_Invalidvalueforminites", ci) + "','"
                   + rm.GetString("Alert_Invalidtimeformat1", ci) + "','"
                   + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','"
                   + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "','"
                   + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "','"
                   + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','"
                   + rm.GetString("Alert_Invalidvalueforhours", ci) + "','"
                   + rm.GetString("Alert_Invalidvalueforminites", ci) + "');";


        Alertmsg += "</script>";


        // Registered before any early return below, so the client alert texts are always
        // available.
        Page.RegisterStartupScript("SetAlertMessages", Alertmsg);
        lbl_Info.Text = string.Empty;
        if (Session["UserGroupName"] != null)
        {
            gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);
        }

        int iShiftPattern = 0;
        int iShiftRoaster = 0;
        int iShift = 0;
        // Each check returns 0 when the numbered page is not present; a 0 hides that allocation
        // option and forces the single-shift radio button on.
        iShiftPattern = objcls_Common.CheckPageExistsInLicense(20);//Shift Pattern
        iShiftRoaster = objcls_Common.CheckPageExistsInLicense(69);//Shift Roaster
        iShift = objcls_Common.CheckPageExistsInLicense(228);//Shift

        if (iShiftPattern == 0)//Shift Pattern 
        {
            rbtnShifts.Checked = true;
            rbtnShiftPattern.Style.Add("display", "none");
        }
        if (iShiftRoaster == 0)//Shift Roaster
        {
            rbtnShifts.Checked = true;
            rbtnShiftRoaster.Style.Add("display", "none");
        }
        // The company-level approval settings can hide the pattern or roster options further; with
        // no settings row a message is shown and the method returns, registering showPattern under
        // the same key used below so only one copy runs.
        if (iShift == 1)
        {
            ShiftEvenData ApprovalSettings = new ShiftEvenData();
            DataSet ds = new DataSet();
            if (gintCompanyId > 0)
            {
                ds = ApprovalSettings.SelectApprovalSettings(gintCompanyId);
                if (ds != null)
                {
                    if (ds.Tables.Count > 0)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            if (!Convert.ToBoolean(ds.Tables[0].Rows[0]["Pattern"]))
                            {
                                rbtnShifts.Checked = true;
                                rbtnShiftPattern.Style.Add("display", "none");
                            }
                            if (!Convert.ToBoolean(ds.Tables[0].Rows[0]["Roster"]))
                            {
                                rbtnShifts.Checked = true;
                                rbtnShiftRoaster.Style.Add("display", "none");
                            }
                        }
                        else
                        {
                            Message(rm.GetString("Msg_ApprovalSettings", ci));
                            string strScript = "<script language='javascript' type='text/javascript'>";
                            strScript += "showPattern();";
                            strScript += " </script>";
                            this.RegisterStartupScript("StatusTypeLoad", strScript);
                            return;
                        }
                    }
                }
            }
        }


        string strScript2 = "<script language='javascript' type='text/javascript'>";
        strScript2 += "showPattern();";
        strScript2 += " </script>";

        // The key "StatusTypeLoad" is shared with the early-return branch above, so the client
        // showPattern call is registered once per request.
        this.RegisterStartupScript("StatusTypeLoad", strScript2);

        String packageID = Convert.ToString(Session["packageID"]);
        if (Convert.ToString(Session["packageID"]) != "")
        {
            // Package ids of 158 or more show the shift location panel; lower ids hide it. An
            // empty packageID leaves the panel as the markup sets it.
            if (Convert.ToInt32(Session["packageID"]) >= 158)
            {
                divShiftLocation.Style.Add("display", "");

                divShiftLocation.Style.Add("display", "block");
            }
            else
            {
                divShiftLocation.Style.Add("display", "");
                divShiftLocation.Style.Add("display", "none");
            }
        }
    }

    /// <summary>
    /// Reads the last file listed under the LicenseFile folder with the .lic extension and tries to
    /// decrypt it; if decryption throws, the page alerts and navigates the browser to Index.aspx.
    /// With no license file it runs the demo-version check on the save range instead.
    /// </summary>
    private void CheckLicense()
    {
        DemoVersion objDemo = new DemoVersion();
        string[] strpath = Directory.GetFiles(Server.MapPath("../LicenseFile"), "*.lic");
        int iarrsize = strpath.Length;
        if (iarrsize > 0)
        {
            string strFilepath = Convert.ToString(strpath[iarrsize - 1]);

            // The stream and reader are closed before the decrypt call, so the file handle is
            // released whether or not decryption succeeds.
            FileStream objSream = new FileStream(strFilepath, FileMode.Open);
            StreamReader objRead = new StreamReader(objSream);

            string Licence = objRead.ReadToEnd();
            objRead.Close();
            objSream.Close();
            try
            {
                String Test = Encryption.Decrypt(Licence, "");
            }
            catch
            {
                string strScript2 = "<script language='javascript' type='text/javascript'>";
                strScript2 = strScript2 + "alert('" + rm.GetString("Alert_Licenseinformationarenotcorrect", ci) + "');";
                strScript2 += "location.href='../Index.aspx';";
                strScript2 += " </script>";
                this.RegisterStartupScript(rm.GetString("Alert_AlertLicInfoNotCorrect", ci), strScript2);
            }
        }
        else
        {
            Boolean result = false;
            result = objDemo.CheckDVShiftAllocation(strStartDate, strToDate);
        }
    }
    /// <summary>
    /// Rebinds the employee grid from the staging rows for the logged-in user and records the
    /// current organisation id as the previous one in session.
    /// </summary>
    private void fillEmployee()
    {
        Session["previousCompanyId"] = Session["currentSession"];
        ds = objShiftAllocation.SelectEmployeeDetails(gintUserId);

        if (ds != null && ds.Tables[0].Rows.Count > 0)
        {
            grv_Employees.DataSource = ds;
            grv_Employees.DataBind();
        }
        else
        {
            grv_Employees.DataSource = ds;
            grv_Employees.DataBind();
        }
    }

    /// <summary>
    /// Binds pattern names and ids for the company only when rows exist; each item then gets a
    /// title equal to its text so long names show as a tooltip.
    /// </summary>
    private void fillPatternddl(int companyId)
    {
        DataSet ds = new DataSet();

        string strCondition = string.Empty;
        ds = objShiftAllocation.SelectShiftPatternForShiftAllocation(companyId);

        if (ds.Tables[0].Rows.Count > 0)
        {
            ddl_Pattern.DataSource = ds;
            ddl_Pattern.DataTextField = "Pattern_Name";
            ddl_Pattern.DataValueField = "ShiftPattern_Id";
            ddl_Pattern.DataBind();

        }
        ds.Dispose();
        foreach (ListItem li in ddl_Pattern.Items)
        {
            li.Attributes.Add("title", li.Text);
        }
    }

    /// <summary>
    /// Binds shift short names for the company; the same tooltip step runs over every item,
    /// including the markup's first item.
    /// </summary>
    private void fillShiftddl(int companyId)
    {
        ShiftEvenData ApprovalSettings = new ShiftEvenData();
        DataSet ds = new DataSet();
        ds = ApprovalSettings.SelectShiftByCompany(companyId);
        if (ds.Tables[0].Rows.Count > 0)
        {
            ddlShifts.DataSource = ds;
            ddlShifts.DataTextField = "Shift_ShortName";
            ddlShifts.DataValueField = "Shift_Id";
            ddlShifts.DataBind();

        }
        ddlShifts.Dispose();
        foreach (ListItem li in ddlShifts.Items)
        {
            li.Attributes.Add("title", li.Text);
        }
    }

    /// <summary>
    /// Fills the location list from all locations; it is only called on first load, and view state
    /// keeps the items on postbacks.
    /// </summary>
    private void fillLocation()
    {
        ShiftEvenData LocationList = new ShiftEvenData();
        DataSet ds = new DataSet();
        ds = LocationList.SelectLocation();
        if (ds.Tables[0].Rows.Count > 0)
        {
            ddlLocation.DataSource = ds;
            ddlLocation.DataTextField = "LocationName";
            ddlLocation.DataValueField = "LocationId";
            ddlLocation.DataBind();

        }
        ddlLocation.Dispose();
        foreach (ListItem li in ddlLocation.Items)
        {
            li.Attributes.Add("title", li.Text);
        }
    }

    /// <summary>
    /// Loads the day rows of the chosen pattern, localizes "Off" names, offers start days 1..N and
    /// shows the whole cycle as text. Example: a pattern whose rows are named A, B, Off gives items
    /// Select, 1, 2, 3 and the label " A B " followed by the localized Off text.
    /// </summary>
    private void fillStartDayddl(int PatternID)
    {
        ds_ShiftAllocdetails = objShiftAllocation.SelectShiftPattern_ShiftAllocDetails(PatternID);

        foreach (DataRow drr in ds_ShiftAllocdetails.Tables[0].Rows)
        {

            switch (Convert.ToString(drr["name"]))
            {
                case "Off":
                    drr["name"] = rm.GetString("lbl_Off", ci);
                    break;
                default:
                    break;
            }

        }

        // One start-day option per pattern row, so the number chosen is a 1-based position in the
        // pattern cycle.
        int iNoofDays = ds_ShiftAllocdetails.Tables[0].Rows.Count;

        ddl_StartDay.Items.Clear();
        ListItem liItem = new ListItem();
        liItem.Value = "-Select-";
        liItem.Text = rm.GetString("Select", ci);
        ddl_StartDay.Items.Insert(0, liItem);

        for (int i = 1; i <= iNoofDays; i++)
        {
            ddl_StartDay.Items.Add(Convert.ToString(i));
        }

        // Names are joined with a leading space before each, so the label always starts with a
        // space.
        String strtemp = string.Empty;

        DataTable dt = new DataTable();
        dt = ds_ShiftAllocdetails.Tables[0];
        foreach (DataRow dr in dt.Rows)
        {
            strtemp = strtemp + " " + Convert.ToString(dr["name"]);
        }
        lbl_Pattern.Text = strtemp;
    }

    private void ShiftpatternAllocation()
    {
        if (IsValid)
        {
        }
    }
    private void SimpleShiftAllocation()
    {
        if (IsValid)
        {
        }
    }

    /// <summary>
    /// Builds the 7-day cycle for single-shift mode: index 0 is Monday through index 6 Sunday,
    /// following the lstWeeklyOffDays item order. Selected off days get -1 and every other day gets
    /// the selected shift id; slots 7..30 stay 0 and are never read, since the cycle length is 7.
    /// </summary>
    private int[] ShiftPatternSequence()
    {
        int[] arPattenr = new int[31];
        for (int i = 0; i < 7; i++)
        {
            if (lstWeeklyOffDays.Items[i].Selected)
            {
                arPattenr[i] = (-1);
            }
            else
            {
                arPattenr[i] = Convert.ToInt32(ddlShifts.SelectedValue);
            }
        }

        return arPattenr;
    }
    private void ShiftroasterAllocation()
    {
        ds_Empdetails = objShiftAllocation.SelectEmployeeDetails(gintUserId);
        AllocateRoster(ds_Empdetails);
    }

    /// <summary>
    /// Converts the start date's weekday to a Monday-based number, 1 for Monday through 7 for
    /// Sunday, so that subtracting 1 indexes the ShiftPatternSequence array. Example: a Wednesday
    /// start gives 3, index 2, which is the Wednesday off-day item.
    /// </summary>
    private int getStartDay()
    {
        string day;
        // gstrDateFormat must already be set from the session, which btn_Save_Click does before
        // calling this.
        string days = objcls_Common.DateConvertion(gstrDateFormat, txt_StartDate.Text.Trim());
        DateTime SDate = DateTime.Parse(days);
        day = Convert.ToString(SDate.DayOfWeek);
        int ID = 0;
        // DayOfWeek.ToString gives the enum name, which does not depend on the current culture, so
        // these English names always match.
        switch (day)
        {
            case "Monday":

                ID = 1;
                break;
            case "Tuesday":
                ID = 2;
                break;
            case "Wednesday":
                ID = 3;
                break;
            case "Thursday":
                ID = 4;
                break;
            case "Friday":
                ID = 5;
                break;
            case "Saturday":
                ID = 6;
                break;
            case "Sunday":
                ID = 7;
                break;

        }
        return ID;
    }

    /// <summary>
    /// Validates the range and inputs for the selected mode, builds the shift sequence and overlap
    /// flags, writes the allocation, then registers an alert that reloads the page. The allocation
    /// mode is saved to session at the end so Page_Load can restore it after the reload.
    /// </summary>
    protected void btn_Save_Click(object sender, EventArgs e)
    {
        lblError.Text = string.Empty;
        TimeSpan ts;
        ts = default(TimeSpan);
        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
        // Dates are converted from the session format into a form DateTime.Parse accepts; the same
        // conversion is applied to the year bounds set in Page_Load.
        strStartDate = objcls_Common.DateConvertion(gstrDateFormat, txt_StartDate.Text);
        strToDate = objcls_Common.DateConvertion(gstrDateFormat, txt_ToDate.Text);
        strYearStartDate = objcls_Common.DateConvertion(gstrDateFormat, strYearStartDate);
        strYearEndDate = objcls_Common.DateConvertion(gstrDateFormat, strYearEndDate);
        CheckLicense();
        int iStartDay = 0;
        DateTime YearStartDate;
        YearStartDate = default(DateTime);
        // Rejects ranges starting before the configured year. Example: if the year starts on day
        // D, YearStartDate becomes D-1; a start on D-1 gives a difference of 0 and is rejected, a
        // start on D gives -1 and passes.
        YearStartDate = Convert.ToDateTime(strYearStartDate).AddDays(-1);
        TimeSpan diffDateTime1 = YearStartDate.Subtract(Convert.ToDateTime(strStartDate));
        int result1 = diffDateTime1.Days;
        if (result1 >= 0)
        {
            strAlert = string.Empty;
            strAlert = "alert('" + rm.GetString("Alert_ShiftallocationisnotallowedforPreviousyearsetting", ci) + "')";
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strAlert, true);
            return;
        }

        // The three branches run the same checks in the same order (span, staged employees, empty
        // dates, short dates) and differ only in their span message and how the start day is
        // obtained.
        if (rbtnShiftPattern.Checked)
        {
            DateTime myCDate = System.DateTime.Parse(strToDate);
            ts = myCDate.Subtract(System.DateTime.Parse(strStartDate));
            int diffDateTime = ts.Days;
            // A span of more than 2500 whole days between start and end is refused.
            if (diffDateTime > 2500)
            {
                strAlert = string.Empty;
                strAlert = "alert('" + rm.GetString("Msg_Shiftpatterncannotbeappliedformorethanyears", ci) + "')";
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strAlert, true);
                return;
            }

            if (grv_Employees.Rows.Count == 0)
            {
                lblError.Text = rm.GetString("Alert_ClickAddButtontoselectEmployeesforShiftAllocation", ci);
                btn_Add.Focus();
                gstrIsValid = "F";
                return;
            }

            if (txt_StartDate.Text == "")
            {
                lblError.Text = rm.GetString("Alert_ScheduleFromcannotbeEmpty", ci);
                gstrIsValid = "F";
                return;
            }
            if (txt_ToDate.Text == "")
            {
                lblError.Text = rm.GetString("Alert_ScheduleFromcannotbeEmpty", ci);
                gstrIsValid = "F";
                return;
            }

            // Date text shorter than 10 characters is treated as incomplete.
            if (txt_StartDate.Text.Length < 10)
            {
                lblError.Text = rm.GetString("Alert_InvalidScheduleFromDate", ci);
                gstrIsValid = "F";
                return;
            }
            if (txt_ToDate.Text.Length < 10)
            {
                lblError.Text = rm.GetString("Alert_InvalidScheduleToDate", ci);
                gstrIsValid = "F";
                return;
            }
            // Pattern mode takes the 1-based position in the pattern cycle from the start-day
            // dropdown.
            iStartDay = int.Parse(ddl_StartDay.SelectedValue);
        }
        else if (rbtnShiftRoaster.Checked)
        {
            DateTime myCDate = System.DateTime.Parse(strToDate);
            ts = myCDate.Subtract(System.DateTime.Parse(strStartDate));
            int diffDateTime = ts.Days;
            if (diffDateTime > 2500)
            {
                strAlert = string.Empty;
                strAlert = "alert('" + rm.GetString("Msg_Shiftrostercannotbeappliedformorethanyears", ci) + "')";
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strAlert, true);
                return;
            }

            if (grv_Employees.Rows.Count == 0)
            {
                lblError.Text = rm.GetString("Alert_ClickAddButtontoselectEmployeesforShiftAllocation", ci);
                btn_Add.Focus();
                gstrIsValid = "F";
                return;
            }

            if (txt_StartDate.Text == "")
            {
                lblError.Text = rm.GetString("Alert_ScheduleFromcannotbeEmpty", ci);
                gstrIsValid = "F";
                return;
            }
            if (txt_ToDate.Text == "")
            {
                lblError.Text = rm.GetString("Alert_ScheduleFromcannotbeEmpty", ci);
                gstrIsValid = "F";
                return;
            }
            if (txt_StartDate.Text.Length < 10)
            {
                lblError.Text = rm.GetString("Alert_InvalidScheduleFromDate", ci);
                gstrIsValid = "F";
                return;
            }
            if (txt_ToDate.Text.Length < 10)
            {
                lblError.Text = rm.GetString("Alert_InvalidScheduleToDate", ci);
                gstrIsValid = "F";
                return;
            }
        }
        else if (rbtnShifts.Checked)
        {
            ts = DateTime.Parse(strToDate).Subtract(DateTime.Parse(strStartDate));
            int diffDateTime = ts.Days;
            if (diffDateTime > 2500)
            {
                strAlert = string.Empty;
                strAlert = "alert('" + rm.GetString("Alert_Shiftcannotbeallocatedformorethanyears", ci) + "')";
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strAlert, true);
                return;
            }

            if (grv_Employees.Rows.Count == 0)
            {
                lblError.Text = rm.GetString("Alert_ClickAddButtontoselectEmployeesforShiftAllocation", ci);
                btn_Add.Focus();
                gstrIsValid = "F";
                return;
            }

            if (txt_StartDate.Text == "")
            {
                lblError.Text = rm.GetString("Alert_ScheduleFromcannotbeEmpty", ci);
                gstrIsValid = "F";
                return;
            }
            if (txt_ToDate.Text == "")
            {
                lblError.Text = rm.GetString("Alert_ScheduleFromcannotbeEmpty", ci);
                gstrIsValid = "F";
                return;
            }
            if (txt_StartDate.Text.Length < 10)
            {
                lblError.Text = rm.GetString("Alert_InvalidScheduleFromDate", ci);
                gstrIsValid = "F";
                return;
            }
            if (txt_ToDate.Text.Length < 10)
            {
                lblError.Text = rm.GetString("Alert_InvalidScheduleToDate", ci);
                gstrIsValid = "F";
                return;
            }

            // Single-shift mode derives the position from the weekday of the start date, so off
            // days line up with calendar weekdays.
            iStartDay = getStartDay();
        }

        // The dates are converted again from the text boxes because the branches above do not keep
        // the parsed values.
        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
        strStartDate = objcls_Common.DateConvertion(gstrDateFormat, txt_StartDate.Text);
        strToDate = objcls_Common.DateConvertion(gstrDateFormat, txt_ToDate.Text);

        DateTime mydate = System.DateTime.Parse(strStartDate);
        DateTime myCDate1 = System.DateTime.Parse(strToDate);

        // CompareTo is negative only when the end date is earlier than the start; equal dates form
        // a valid one-day range.
        int result = myCDate1.CompareTo(mydate);

        if (result < 0)
        {
            strAlert = string.Empty;
            strAlert = "alert('" + rm.GetString("Msg_ScheduleFromDateshouldbelesserthantheScheduleToDate", ci) + "')";
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strAlert, true);
            gstrIsValid = "F";
            return;
        }

        // The staging list is reloaded here so dtEmpDetails holds every staged employee, not just
        // the grid's current page.
        ds = objShiftAllocation.SelectEmployeeDetails(gintUserId);
        dtEmpDetails = ds.Tables[0];

        // Must run before the filter below, since it adds the OverLapped column and fills it for
        // every row; it also sets PatternDaysCount used by ShiftAllocation.
        int[] Pattern = OverLappedValidation(mydate, myCDate1, iStartDay);
        dtEmpDetails.DefaultView.RowFilter = "OverLapped=false";
        if (dtEmpDetails.DefaultView.ToTable().Rows.Count > 0)
        {
            IsUnOverlappedEmployeeExists = true;
        }
        // ShiftAllocation applies the same OverLapped=false filter itself; the returned sequence
        // and start day drive the per-day updates there.
        ShiftAllocation(Pattern, mydate, myCDate1, iStartDay, PatternDaysCount);
        if (rbtnShifts.Checked)
        {
            // Three outcomes are told apart: only overlapped employees, a mix, or only clean ones.
            // With no staged rows at all none of the branches adds an alert.
            if (gstrIsValid == "T")
            {
                string strScript = "<script language='javascript' type='text/javascript'>";
                if (Convert.ToString(strOverLappedEmployeeIds) != string.Empty && !IsUnOverlappedEmployeeExists)
                {
                    strScript += "alert('" + rm.GetString("Alert_ShiftnotallocatedforemployeewithShiftOverLapping", ci) + " " + strOverLappedEmployeeIds + "');location.replace('TA_UI_Transaction_ShiftAllocationadd.aspx');";
                }
                else if (Convert.ToString(strOverLappedEmployeeIds) != string.Empty && IsUnOverlappedEmployeeExists)
                {
                    strScript += "alert('" + rm.GetString("Alert_ShiftAllocatedSuccessfullyExceptEmployeewithShiftOverLapping", ci) + " " + strOverLappedEmployeeIds + "');location.replace('TA_UI_Transaction_ShiftAllocationadd.aspx');";
                }
                else if (Convert.ToString(strOverLappedEmployeeIds) == string.Empty && IsUnOverlappedEmployeeExists)
                {
                    strScript += "alert('" + rm.GetString("Alert_ShiftAllocatedSuccessfully", ci) + "');location.replace('TA_UI_Transaction_ShiftAllocationadd.aspx');";
                }
                strScript += " </script>";

                // The script reloads the page with location.replace, so the next request is a
                // first load and Page_Load restores the saved mode.
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strScript, false);
                txt_StartDate.Text = string.Empty;
                txt_ToDate.Text = string.Empty;
            }
        }
        else if (rbtnShiftRoaster.Checked)
        {
            if (gstrIsValid == "T")
            {
                string strScript = "<script language='javascript' type='text/javascript'>";
                if (Convert.ToString(strOverLappedEmployeeIds) != string.Empty && !IsUnOverlappedEmployeeExists)
                {
                    strScript += "alert('" + rm.GetString("Alert_ShiftRosterNotAllocatedEmployeewithShiftOverLapping", ci) + " " + strOverLappedEmployeeIds + "');location.replace('TA_UI_Transaction_ShiftAllocationadd.aspx');";
                }
                else if (Convert.ToString(strOverLappedEmployeeIds) != string.Empty && IsUnOverlappedEmployeeExists)
                {
                    strScript += "alert('" + rm.GetString("Alert_ShiftRosterAllocatedSuccessfullyExceptEmployeewithShiftOverLapping", ci) + " " + strOverLappedEmployeeIds + "');location.replace('TA_UI_Transaction_ShiftAllocationadd.aspx');";
                }
                else if (Convert.ToString(strOverLappedEmployeeIds) == string.Empty && IsUnOverlappedEmployeeExists)
                {
                    strScript += "alert('" + rm.GetString("Alert_ShiftRosterAllocatedSuccessfully", ci) + "');location.replace('TA_UI_Transaction_ShiftAllocationadd.aspx');";
                }
                strScript += " </script>";

                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strScript, false);
                txt_StartDate.Text = string.Empty;
                txt_ToDate.Text = string.Empty;
            }
        }
        else if (rbtnShiftPattern.Checked)
        {
            if (gstrIsValid == "T")
            {
                string strScript = "<script language='javascript' type='text/javascript'>";
                if (Convert.ToString(strOverLappedEmployeeIds) != string.Empty && !IsUnOverlappedEmployeeExists)
                {
                    strScript += "alert('" + rm.GetString("Alert_ShiftnotallocatedforemployeewithShiftOverLapping", ci) + " " + strOverLappedEmployeeIds + "');location.replace('TA_UI_Transaction_ShiftAllocationadd.aspx');";
                }
                else if (Convert.ToString(strOverLappedEmployeeIds) != string.Empty && IsUnOverlappedEmployeeExists)
                {
                    strScript += "alert('" + rm.GetString("Alert_ShiftAllocatedSuccessfullyExceptEmployeewithShiftOverLapping", ci) + " " + strOverLappedEmployeeIds + "');location.replace('TA_UI_Transaction_ShiftAllocationadd.aspx');";
                }
                else if (Convert.ToString(strOverLappedEmployeeIds) == string.Empty && IsUnOverlappedEmployeeExists)
                {
                    strScript += "alert('" + rm.GetString("Alert_ShiftAllocatedSuccessfully", ci) + "');location.replace('TA_UI_Transaction_ShiftAllocationadd.aspx');";
                }
                strScript += " </script>";

                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strScript, false);
                txt_StartDate.Text = string.Empty;
                txt_ToDate.Text = string.Empty;
            }
        }

        // Remembers Single or Multiple so the reload after save shows the same selection panel.
        if (rbtnMultiple.Checked)
        {
            Session["ISSingleorMultiple"] = "IsMultiple";
        }
        else
        {
            Session["ISSingleorMultiple"] = "IsSingle";
        }
    }

    /// <summary>
    /// Returns a positive value when the new allocation would overlap the shifts already assigned
    /// on the day before the start or the day after the end, else 0. The range is widened by one
    /// day on each side so the lookup returns those neighbouring shift ids; temporary ids are read
    /// after permanent ones and so take their place when both are present.
    /// </summary>
    public int ConstructPermanentShiftAllocation(int EmployeeId, DateTime dtmStartDate, DateTime dtmToDate, int StartDateShiftId, int EndDateShiftId)
    {
        chkShiftAllocationExists = false;
        int iFromShiftId = 0;
        int iToShiftId = 0;
        dtmStartDate = dtmStartDate.AddDays(-1);
        dtmToDate = dtmToDate.AddDays(1);
        DataSet ds = new DataSet();
        ds = objShiftAllocation.SelectPermanentTemporaryShiftDates(dtmStartDate, dtmToDate, Convert.ToString(EmployeeId));
        if (ds.Tables[0].Rows.Count > 0)
        {
            if (ds.Tables[0].Rows[0]["P_FromShiftId"] != null && Convert.ToString(ds.Tables[0].Rows[0]["P_FromShiftId"]) != string.Empty)
            {
                chkShiftAllocationExists = true;
                iFromShiftId = Convert.ToInt32(ds.Tables[0].Rows[0]["P_FromShiftId"]);
            }
            if (ds.Tables[0].Rows[0]["P_ToShiftId"] != null && Convert.ToString(ds.Tables[0].Rows[0]["P_ToShiftId"]) != string.Empty)
            {
                chkShiftAllocationExists = true;
                iToShiftId = Convert.ToInt32(ds.Tables[0].Rows[0]["P_ToShiftId"]);
            }
            if (ds.Tables[0].Rows[0]["T_FromShiftId"] != null && Convert.ToString(ds.Tables[0].Rows[0]["T_FromShiftId"]) != string.Empty)
            {
                chkShiftAllocationExists = true;
                iFromShiftId = Convert.ToInt32(ds.Tables[0].Rows[0]["T_FromShiftId"]);
            }
            if (ds.Tables[0].Rows[0]["T_ToShiftId"] != null && Convert.ToString(ds.Tables[0].Rows[0]["T_ToShiftId"]) != string.Empty)
            {
                chkShiftAllocationExists = true;
                iToShiftId = Convert.ToInt32(ds.Tables[0].Rows[0]["T_ToShiftId"]);
            }
        }
        // First check: the existing shift on the day before the range against the new first-day
        // shift. Second check: the new last-day shift against the existing shift on the day after.
        // The first positive result is returned at once.
        if (chkShiftAllocationExists)
        {
            int iShiftOverLapping = 0;

            int iShiftFromId = iFromShiftId;
            int iShiftToId = StartDateShiftId;

            dsOverLapping = objShiftPatternOverLap.CheckShiftOverLapping(iShiftFromId, iShiftToId);
            if (dsOverLapping.Tables.Count > 0)
            {
                if (dsOverLapping.Tables[0].Rows.Count > 0)
                {
                    iShiftOverLapping = Convert.ToInt32(dsOverLapping.Tables[0].Rows[0]["ShiftOverLapping"]);
                }
            }
            if (iShiftOverLapping > 0)
            {
                return iShiftOverLapping;

            }

            // Tables are cleared before the second query so no stale row from the first check can
            // be read.
            dsOverLapping.Tables.Clear();
            iShiftFromId = EndDateShiftId;
            iShiftToId = iToShiftId;

            dsOverLapping = objShiftPatternOverLap.CheckShiftOverLapping(iShiftFromId, iShiftToId);
            if (dsOverLapping.Tables.Count > 0)
            {
                if (dsOverLapping.Tables[0].Rows.Count > 0)
                {
                    iShiftOverLapping = Convert.ToInt32(dsOverLapping.Tables[0].Rows[0]["ShiftOverLapping"]);
                }
            }
            if (iShiftOverLapping > 0)
            {
                return iShiftOverLapping;

            }
        }
        return 0;
    }

    /// <summary>
    /// Builds the shift id sequence for the selected mode, finds the shift ids of the first and
    /// last day of the range, and flags each staged employee whose neighbouring shifts overlap
    /// them. Because it adds the OverLapped column, calling it twice on the same dtEmpDetails would
    /// throw a duplicate column error.
    /// </summary>
    public int[] OverLappedValidation(DateTime dtmStartDate, DateTime dtmToDate, int intStartDay)
    {
        int iFromId = 0;
        int iToId = 0;
        int iPatternDay = 0;
        // Room for 310 sequence entries, enough for long rosters; single-shift mode replaces this
        // with the 31-slot array from ShiftPatternSequence.
        int[] arPattern = new int[31 * 10];
        int iShiftOverLapping = 0;

        DataColumn dc = new DataColumn("OverLapped", System.Type.GetType("System.Boolean"));
        dtEmpDetails.Columns.Add(dc);

        if (rbtnShiftPattern.Checked || rbtnShifts.Checked)
        {
            DataTable dtShiftPattern = new DataTable();
            PatternDaysCount = 7;
            if (rbtnShiftPattern.Checked)
            {
                // Each pattern row's id becomes one day in the cycle, in row order, and the row
                // count becomes the cycle length.
                ds_ShiftAllocdetails = objShiftAllocation.SelectShiftPattern_ShiftAllocDetails(int.Parse(ddl_Pattern.SelectedValue));
                dtShiftPattern = ds_ShiftAllocdetails.Tables[0];
                PatternDaysCount = dtShiftPattern.Rows.Count;
                for (int i = 0; i < PatternDaysCount; i++)
                {
                    arPattern[i] = int.Parse(Convert.ToString(dtShiftPattern.Rows[i]["id"]));
                }
            }
            else if (rbtnShifts.Checked)
            {
                arPattern = ShiftPatternSequence();
            }
            // Converts the 1-based start day into a 0-based index into the cycle.
            iPatternDay = intStartDay - 1;
        }
        else if (rbtnShiftRoaster.Checked)
        {
            // Chains every pattern of the roster into one sequence: for each PatternN column the
            // pattern's Day1_Shift..DayK_Shift values are appended, and PatternDaysCount grows by
            // each pattern's Shift_days.
            int iPatternIndex = 0;
            DataSet dsRoaster = objShiftRoaster.SelectShiftRoasterById(Convert.ToInt32(ddlShiftRoaster.SelectedValue));
            foreach (DataRow drRoaster in dsRoaster.Tables[0].Rows)
            {
                int iNoOfPatterns = int.Parse(Convert.ToString(drRoaster["NumberOfPatterns"]));
                string strPatternColumn = string.Empty;
                for (int iPattern = 1; iPattern <= iNoOfPatterns; iPattern++)
                {
                    strPatternColumn = "Pattern" + iPattern;
                    ds_ShiftPattern = objShiftAllocation.Shiftpattern(Convert.ToInt32(drRoaster[strPatternColumn]));
                    foreach (DataRow drPattern in ds_ShiftPattern.Tables[0].Rows)
                    {
                        int iShiftDays = int.Parse(Convert.ToString(drPattern["Shift_days"]));
                        string strDayColumn = string.Empty;
                        PatternDaysCount = PatternDaysCount + iShiftDays;
                        for (int iDay = 1; iDay <= iShiftDays; iDay++)
                        {
                            strDayColumn = "Day" + iDay + "_Shift";
                            arPattern[iPatternIndex] = Convert.ToInt32(drPattern[strDayColumn]);
                            // The index stops advancing on the pattern's last day and the step
                            // after the inner loops moves it on. Example: patterns of 3 then 2
                            // days fill slots 0,1,2 then 3,4, giving a total of 5.
                            if (iPatternIndex + 1 != PatternDaysCount)
                            {
                                iPatternIndex = iPatternIndex + 1;
                            }
                        }
                    }
                    iPatternIndex = iPatternIndex + 1;
                }
            }
        }

        DateTime dtCurrent;
        // Walks the range day by day with the cycle index wrapping at PatternDaysCount. Example: a
        // 3-day cycle, start day 2, five-day range visits indexes 1,2,0,1,2, so the first day uses
        // slot 1 and the last day slot 2.
        for (dtCurrent = dtmStartDate; dtCurrent <= dtmToDate; dtCurrent = dtCurrent.AddDays(1))
        {
            if (dtCurrent == dtmStartDate)
            {
                iFromId = arPattern[iPatternDay];
            }
            if (dtCurrent == dtmToDate)
            {
                iToId = arPattern[iPatternDay];
            }

            if (iPatternDay < PatternDaysCount - 1)
            {
                iPatternDay = iPatternDay + 1;
            }
            else if (iPatternDay >= PatternDaysCount - 1)
            {
                iPatternDay = 0;
            }
        }

        // The same first and last shift ids are checked for every employee, since all of them
        // start at the same point in the cycle.
        foreach (DataRow dr in dtEmpDetails.Rows)
        {
            iShiftOverLapping = ConstructPermanentShiftAllocation(Convert.ToInt32(dr["EmpID"]), dtmStartDate, dtmToDate, iFromId, iToId);

            if (iShiftOverLapping > 0)
            {
                dr["OverLapped"] = true;
                // Overlapped employees are listed by their EmployeeId, while the overlap lookup
                // uses EmpID.
                if (Convert.ToString(strOverLappedEmployeeIds) == string.Empty)
                    strOverLappedEmployeeIds.Append(Convert.ToString(dr["EmployeeId"]));
                else
                    strOverLappedEmployeeIds.Append("," + Convert.ToString(dr["EmployeeId"]));
            }
            else
            {
                dr["OverLapped"] = false;
            }
        }
        return arPattern;
    }

    /// <summary>
    /// Handles the CSV import: the file is saved under Uploads, checked, parsed and sent to the
    /// data layer, and the page switches to the import panel with an alert in every outcome. The
    /// saved file is deleted in the finally block whatever happens.
    /// </summary>
    protected void btn_btn_Upload(Object sender, EventArgs e)
    {
        string Msg = string.Empty;
        try
        {
            if (fup_ShiftImport.HasFile)
            {
                // Only the text after the last backslash is kept, so a full client path in
                // FileName reduces to the bare file name.
                string strFileName = Path.GetFileName(fup_ShiftImport.FileName.Substring(fup_ShiftImport.FileName.LastIndexOf("\\") + 1));
                string strExtension = Path.GetExtension(strFileName);
                // The comparison is case-sensitive, so an extension like ".CSV" takes the
                // not-a-CSV branch.
                if (strExtension == ".csv")
                {
                    string savelocation = Server.MapPath("Uploads");
                    System.IO.FileInfo fileInfo = new System.IO.FileInfo(Path.Combine(savelocation, strFileName));
                    fup_ShiftImport.SaveAs(fileInfo.FullName);

                    // The saved file's size must equal the posted content length; a mismatch is
                    // reported as an import error.
                    if (fup_ShiftImport.PostedFile.ContentLength == fileInfo.Length)
                    {
                        DataSet ds = ImportShiftData(fileInfo);
                        if (ds.Tables.Count > 0)
                        {
                            // A result with an Employee_Id column is a list of unprocessed rows;
                            // it is kept in session and shown in the import grid.
                            if (ds.Tables[0].Columns.Contains("Employee_Id"))
                            {
                                divImport.Style.Add("display", "block");
                                divManual.Style.Add("display", "none");
                                Session["ShiftAllocaData"] = ds;
                                grvImportDetails.DataSource = ds;
                                grvImportDetails.DataBind();
                                Msg = "<script language='javascript'>";
                                Msg += "ModeOfAllocation();";
                                Msg += "alert('" + (rm.GetString("Alert_ImportNotSuccessed", ci)) + "');";
                                Msg += "</script>";
                                this.Page.RegisterStartupScript("Alert", Msg);
                            }
                            else
                            {
                                divImport.Style.Add("display", "block");
                                divManual.Style.Add("display", "none");
                                grvImportDetails.DataSource = null;
                                grvImportDetails.DataBind();
                                // Otherwise the first row carries a status text, and a text
                                // containing "Msg:" selects the success alert.
                                String returnResult = Convert.ToString(ds.Tables[0].Rows[0]["Message"]);
                                Msg = "<script language='javascript'>";
                                Msg += "ModeOfAllocation();";
                                Msg += "alert('" + (rm.GetString((returnResult.Contains("Msg:")) ? "Alert_ImportSuccessed" : "Alert_ImportNotSuccessed", ci)) + "');";
                                Msg += "</script>";
                                this.Page.RegisterStartupScript("Alert", Msg);
                            }
                        }
                    }
                    else
                    {
                        divImport.Style.Add("display", "block");
                        divManual.Style.Add("display", "none");
                        Msg = "<script language='javascript'>";
                        Msg += "ModeOfAllocation();";
                        Msg += "alert('" + (rm.GetString("Alert_ErrorinShiftImporting", ci)) + "');";
                        Msg += "</script>";
                        this.Page.RegisterStartupScript("Alert", Msg);
                    }
                }
                else
                {
                    divImport.Style.Add("display", "block");
                    divManual.Style.Add("display", "none");
                    Msg = "<script language='javascript'>";
                    Msg += "ModeOfAllocation();";
                    Msg += "alert('" + (rm.GetString("Alert_TheUploadedfileisnotCsvfile", ci)) + "');";
                    Msg += "</script>";
                    this.Page.RegisterStartupScript("Alert", Msg);
                }
            }
            else
            {
                divImport.Style.Add("display", "block");
                divManual.Style.Add("display", "none");
                Msg = "<script language='javascript'>";
                Msg += "ModeOfAllocation();";
                Msg += "alert('" + (rm.GetString("Alert_Youhavenotspecifiedafile", ci)) + "');";
                Msg += "</script>";
                this.Page.RegisterStartupScript("Alert", Msg);
            }
        }
        catch (Exception ex)
        {
            divImport.Style.Add("display", "block");
            divManual.Style.Add("display", "none");
            string error = Convert.ToString(ex.Message);
            Msg = "<script language='javascript' type='text/javascript'>";
            Msg += "ModeOfAllocation();";
            Msg += "alert('" + (error.Replace("\r", "").Replace("\n", "")) + "');";
            Msg += "</script>";
            this.Page.RegisterStartupScript("Alert", Msg);
            if (aFile != null)
            {
                aFile.Dispose();
            }
        }
        finally
        {
            // Deletion errors are swallowed so they cannot hide the import outcome; the stream is
            // disposed again in case parsing stopped early.
            try
            {
                if (fup_ShiftImport.HasFile)
                {
                    String path = Path.Combine(Convert.ToString(Server.MapPath("Uploads")), Path.GetFileName(fup_ShiftImport.FileName.Substring(fup_ShiftImport.FileName.LastIndexOf("\\") + 1)));
                    File.Delete(path);
                }
            }
            catch { }
            if (aFile != null)
            {
                aFile.Dispose();
            }
        }
    }
    /// <summary>
    /// Parses the CSV into a 36-column table, adds the selected weekly off day codes and the skip
    /// flag, and passes the table as XML to EmployeeShiftAllcationImport. Returns null after
    /// alerting when the header does not have exactly 36 fields.
    /// </summary>
    private DataSet ImportShiftData(FileInfo fileInfo)
    {
        String strLine;
        string ErrorMsg = string.Empty;
        string[] strArray;
        char[] charArray = new char[] { ',' };
        // Expected column order: employee code, name, company, year, month, then one column per
        // day of the month, Day1 to Day31.
        string[] strColumns = { "Employee_Code_Id", "Employee_Name","Company_Name", "Year", "Mon", "Day1", "Day2", "Day3", "Day4", "Day5", "Day6", "Day7", "Day8", "Day9", "Day10", "Day11", "Day12", "Day13", "Day14", "Day15", "Day16", "Day17", "Day18", "Day19", "Day20", "Day21", "Day22", "Day23", "Day24", "Day25", "Day26", "Day27", "Day28", "Day29", "Day30", "Day31" };


        {
            DataSet ShiftAlloc = new DataSet("Dst_ShiftAlloc");
            DataTable st_ShiftAlloc = ShiftAlloc.Tables.Add("Tbl_ShiftAlloc");

            foreach (string strColumn in strColumns)
            {
                st_ShiftAlloc.Columns.Add(strColumn);
            }

            // The stream is stored in the aFile field so btn_btn_Upload can dispose it if parsing
            // throws.
            aFile = new System.IO.FileStream(fileInfo.FullName.ToString(), System.IO.FileMode.Open);
            {
                System.IO.StreamReader srdFile = new System.IO.StreamReader(aFile);
                strLine = srdFile.ReadLine();

                // An empty file gives a null first line, and Split then throws, which the caller's
                // catch shows as an alert.
                strArray = strLine.Split(charArray);
                if (strArray.Length != st_ShiftAlloc.Columns.Count)
                {
                    ErrorMsg = string.Empty;
                    ErrorMsg = "<script language='javascript'>";
                    ErrorMsg += "ModeOfAllocation();";
                    ErrorMsg += "alert('" + (rm.GetString("Alert_ErrorinShiftImporting", ci)) + "');";
                    ErrorMsg += "</script>";
                    this.Page.RegisterStartupScript("Alert", ErrorMsg);
                    return null;
                }
                strLine = srdFile.ReadLine();
                strArray = null;

                // Every data line is split on commas with no quote handling; a line with fewer
                // fields leaves the remaining columns null, and a line with more than 36 fields
                // makes Rows.Add throw.
                while (strLine != null)
                {
                    strArray = strLine.Split(charArray);
                    {
                        st_ShiftAlloc.Rows.Add(strArray);
                    }
                    strLine = srdFile.ReadLine();
                }

                // Days are coded Sunday=1 through Saturday=7 and joined with commas. Example:
                // Monday and Sunday checked give "2,1"; Monday alone gives "2," with a trailing
                // comma.
                String strDays = string.Empty;
                if (ChbMonday.Checked) strDays = strDays + "2,"; // Monday
                if (ChbTuesday.Checked) strDays = strDays + "3,"; // Tuesday
                if (ChbWednesday.Checked) strDays = strDays + "4,"; // Wednesday
                if (ChbThuday.Checked) strDays = strDays + "5,"; // Thursday
                if (ChbFriday.Checked) strDays = strDays + "6,"; // Friday
                if (ChbSaturday.Checked) strDays = strDays + "7,"; // Saturday
                if (ChbSunday.Checked) strDays = strDays + "1"; // Sunday

                System.IO.StringWriter xmlSW = new System.IO.StringWriter();

                // The whole dataset, including its name and table name, is serialized to XML for
                // the data layer.
                ShiftAlloc.WriteXml(xmlSW);
                String particulars = Convert.ToString(xmlSW);

                // The stream is disposed before the data-layer call, so the file is no longer held
                // while the import runs.
                aFile.Dispose();
                return objShiftAllocation.EmployeeShiftAllcationImport(particulars, strDays, chkSkip.Checked);
            }
        }
    }

    /// <summary>
    /// Two stages: insert one allocation row per month for the clean employees, then set each day's
    /// shift column from the cycle and reprocess attendance data for the range. If the insert stage
    /// fails, gstrIsValid becomes "F" and the update and cleanup stages are skipped.
    /// </summary>
    private void ShiftAllocation(int[] pattern, DateTime dtmStartDate, DateTime dtmToDate, int intStartDay, int PatternDaysCount)
    {
        try
        {
            System.IO.StringWriter xmlSW = new System.IO.StringWriter();
            // Only employees not flagged as overlapping are serialized and passed to
            // InsertShiftAllocation.
            dtEmpDetails.DefaultView.RowFilter = "OverLapped=false";
            dtEmpDetails.DefaultView.ToTable().WriteXml(xmlSW);

            dtMonthYear.TableName = "Table";
            dtMonthYear.Columns.Add("Month", typeof(Int32));
            dtMonthYear.Columns.Add("Year", typeof(Int32));

            // Lists every month touched by the range. Example: from month 11 of year Y to month 2
            // of Y+1 gives (11,Y), (12,Y), (1,Y+1), (2,Y+1); middle years get all twelve months.
            if (dtmStartDate.Year == dtmToDate.Year)
            {
                FillMonthYearForShiftAllocation(dtmStartDate.Month, dtmToDate.Month, dtmStartDate.Year);
            }
            else
            {
                int StartYear = dtmStartDate.Year;
                int EndYear = dtmToDate.Year;

                for (int i = StartYear; i <= EndYear; i++)
                {
                    if (i == StartYear)
                    {
                        FillMonthYearForShiftAllocation(dtmStartDate.Month, 12, i);
                    }
                    else if (i == EndYear)
                    {
                        FillMonthYearForShiftAllocation(01, dtmToDate.Month, i);
                    }
                    else
                    {
                        FillMonthYearForShiftAllocation(01, 12, i);
                    }
                }
            }

            String strPermanentPattern;

            foreach (DataRow dr in dtMonthYear.Rows)
            {
                // Each month is passed with a month/1/year text built from its number, for example
                // "3/1/2" followed by the year digits.
                strPermanentPattern = Convert.ToInt32(dr["Month"]) + "/1/" + Convert.ToInt32(dr["Year"]);

                objShiftAllocation.InsertShiftAllocation(Convert.ToInt32(dr["Year"]), Convert.ToInt32(dr["Month"]), gintUserId, System.DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss tt"), strPermanentPattern, xmlSW.ToString());
            }
        }
        catch (Exception ex)
        {

            Message(ex.ToString());
            gstrIsValid = "F";
            return;
        }

        {
            {
                {
                    {
                        {
                            try
                            {
                                // Nothing is updated when every staged employee overlaps.
                                if (IsUnOverlappedEmployeeExists)
                                {
                                    DataTable dtTest = new DataTable();

                                    int iMonth = 0;
                                    int iYear = 0;
                                    int iCnt = 0;

                                    // Roster mode always starts at cycle index 0; the other modes
                                    // start at the chosen start day minus 1, as in
                                    // OverLappedValidation.
                                    if (rbtnShiftRoaster.Checked)
                                        iCnt = 0;
                                    else
                                        iCnt = intStartDay - 1;

                                    // Overlapped codes become a quoted list with any single quote
                                    // doubled. Example: "E1,E2" becomes 'E1','E2'.
                                    string strExcludedEmployeeIds = "'" + Convert.ToString(strOverLappedEmployeeIds).Replace("'", "''").Replace(",", "','") + "'";

                                    string strSql = "UPDATE TA_Tbl_PermanentShiftAllocation SET ";

                                    DateTime myCurrentDate;
                                    // One UPDATE per calendar month is built, with a DayNShift
                                    // assignment for each day in the range. When the month
                                    // changes, the previous month's statement gets its WHERE
                                    // clause and runs, and a new statement starts.
                                    for (myCurrentDate = dtmStartDate; myCurrentDate <= dtmToDate; myCurrentDate = myCurrentDate.AddDays(1))
                                    {
                                        if (iMonth != myCurrentDate.Month || iYear != myCurrentDate.Year)
                                        {
                                            if (iMonth != 0 || iYear != 0)
                                            {
                                                // The WHERE clause picks staged employees of the
                                                // logged-in user that are not excluded, and limits
                                                // the update to that year and month.
                                                strSql = strSql + " WHERE EmployeeId in (select EmpID from TA_Tbl_TempShiftAllocation where EmployeeId not in " +
                                                         "(" + strExcludedEmployeeIds + ") and LoginEmployeeId=" + Convert.ToString(Session["EmpAutoID"]) + ") AND Year = " + iYear + " AND Month = " + iMonth + "";
                                                objShiftAllocation.UpdateShiftAllocation(strSql);

                                                strSql = "UPDATE TA_Tbl_PermanentShiftAllocation SET ";
                                            }
                                        }

                                        iMonth = myCurrentDate.Month;
                                        iYear = myCurrentDate.Year;

                                        // The first assignment in a statement has no leading
                                        // comma; later ones are comma-separated.
                                        if (strSql == "UPDATE TA_Tbl_PermanentShiftAllocation SET ")
                                        {
                                            strSql = strSql + "Day" + myCurrentDate.Day + "Shift = " + pattern[iCnt] + "";
                                        }
                                        else
                                        {
                                            strSql = strSql + ",Day" + myCurrentDate.Day + "Shift = " + pattern[iCnt] + "";
                                        }


                                        // The last day closes the final month's statement, which
                                        // runs after the loop.
                                        if (myCurrentDate == dtmToDate)
                                        {
                                            strSql = strSql + " WHERE EmployeeId in (select EmpID from TA_Tbl_TempShiftAllocation where EmployeeId not in " +
                                                   "(" + strExcludedEmployeeIds + ") and LoginEmployeeId=" + Convert.ToString(Session["EmpAutoID"]) + ") AND Year = " + iYear + " AND Month = " + iMonth + "";
                                        }

                                        // The cycle index wraps at PatternDaysCount just as in
                                        // OverLappedValidation, so the days written match the
                                        // first and last shifts that were checked for overlap.
                                        if (iCnt < PatternDaysCount - 1)
                                        {
                                            iCnt = iCnt + 1;
                                        }
                                        else if (iCnt >= PatternDaysCount - 1)
                                        {
                                            iCnt = 0;
                                        }
                                    }

                                    objShiftAllocation.UpdateShiftAllocation(strSql);

                                    // Attendance data for the range is reprocessed for the
                                    // logged-in user in four passes: processed data, clock
                                    // details, manual entry and raw data.
                                    objShiftAllocation.ShiftAllocationReprocess_ProcessedData(dtmStartDate, dtmToDate, Convert.ToString(Session["EmpAutoID"]));
                                    objShiftAllocation.ShiftAllocationReprocess_ClockDetails(dtmStartDate, dtmToDate, Convert.ToString(Session["EmpAutoID"]));
                                    objShiftAllocation.ShiftAllocationReprocess_ManualEntry(dtmStartDate, dtmToDate, Convert.ToString(Session["EmpAutoID"]));
                                    objShiftAllocation.ShiftAllocationReprocess_RawData(dtmStartDate, dtmToDate, Convert.ToString(Session["EmpAutoID"]));
                                }
                            }
                            catch (Exception ex)
                            {
                                Message(ex.ToString());
                            }

                            {
                                {
                                    {
                                        // Location is written day by day only for package ids of
                                        // 158 or more and when a location is selected; an error
                                        // here is shown but does not stop the cleanup below.
                                        if (Convert.ToString(Session["packageID"]) != "" && Convert.ToInt32(Session["packageID"]) >= 158)
                                        {
                                            try
                                            {
                                                if (ddlLocation.SelectedValue != "-Select-")
                                                {
                                                    DateTime myCurrentDate;
                                                    int LocationId = 0;
                                                    LocationId = Convert.ToInt32(ddlLocation.SelectedValue);
                                                    for (myCurrentDate = dtmStartDate; myCurrentDate <= dtmToDate; myCurrentDate = myCurrentDate.AddDays(1))
                                                    {
                                                        objShiftAllocation.UpdateShiftAddLocation(LocationId, myCurrentDate, gintUserId);
                                                    }
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                                Message(ex.ToString());
                                            }
                                        }
                                        // The staging rows are deleted only after the updates,
                                        // because the update WHERE clause reads them from the
                                        // staging table.
                                        objShiftAllocation.DeleteEmpShiftDetails(gintUserId);
                                        Session["EmpDetails"] = null;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Adds one month/year row for each month from StartMonth to EndMonth in a single year; the
    /// check comes after the add, so at least one row is always written even if StartMonth exceeds
    /// EndMonth.
    /// </summary>
    private void FillMonthYearForShiftAllocation(Int32 StartMonth, Int32 EndMonth, Int32 Year)
    {
        int iFlag = 1;

        while (iFlag == 1)
        {
            DataRow drMonthYear;
            drMonthYear = dtMonthYear.NewRow();

            drMonthYear["Month"] = StartMonth;
            drMonthYear["Year"] = Year;

            dtMonthYear.Rows.Add(drMonthYear);

            StartMonth = StartMonth + 1;
            if (StartMonth > EndMonth)
            {
                iFlag = 0;
            }
        }
    }

    /// <summary>
    /// Binds rosters for the company even when none are returned, then sets tooltips; exceptions
    /// are rethrown to the caller.
    /// </summary>
    private void fillShiftRoasterddl(int companyId)
    {
        DataSet ds = new DataSet();
        try
        {
            ds = objShiftAllocation.SelectShiftRoasterForShiftAllocation(companyId);
            ddlShiftRoaster.DataTextField = "ShiftRoaster_Name";
            ddlShiftRoaster.DataValueField = "ShiftRoaster_Id";
            ddlShiftRoaster.DataSource = ds;
            ddlShiftRoaster.DataBind();
            ds.Dispose();
            foreach (ListItem li in ddlShiftRoaster.Items)
            {
                li.Attributes.Add("title", li.Text);
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Sets every visible text from the resource set. The seven lstWeeklyOffDays items must stay in
    /// Monday-to-Sunday order, because ShiftPatternSequence and getStartDay index them by weekday.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lblImportNote.Text =rm.GetString("Field_ImportantNote", ci);
        lbl_Header.Text = rm.GetString("Menu_Transactions_ShiftAllocation", ci);
        lblEmployeeCode.Text = rm.GetString("email_EmployeeId", ci);
        lbl_ActualPattern.Text = rm.GetString("ShiftAllocation_ActualPattern", ci);
        lbl_ScheduleFrom.Text = rm.GetString("ShiftAllocation_ScheduleFrom", ci);
        lbl_ScheduleTo.Text = rm.GetString("ShiftAllocation_ScheduleTo", ci);
        lbl_ShiftPattern.Text = rm.GetString("Masters_ShiftPattern", ci);
        lbl_StartDay.Text = rm.GetString("ShiftAllocation_StartDay", ci);
        lbl_SelectedEmployees.Text = rm.GetString("ShiftAllocation_SelectedEmployees", ci);
        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
        CustomValidator1.ErrorMessage = rm.GetString("Validator_ShiftAllocation_ScheduleFrom", ci);
        CustomValidator3.ErrorMessage = rm.GetString("Validator_ShiftAllocation_ScheduleTo", ci);

        lblShiftRoaster.Text = rm.GetString("UserGroups_ShiftRoaster", ci);

        btn_Add.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Add", ci);
        btn_Save.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        btn_ShiftAllocationView.Text = "&nbsp;&nbsp;" + rm.GetString("btn_ShiftAllocationView", ci);

        rbtnShiftPattern.Text = rm.GetString("Masters_ShiftPattern", ci);
        rbtnShiftRoaster.Text = rm.GetString("Masters_ShiftRoster", ci);
        rbtnShifts.Text = rm.GetString("Menu_Reports_Shift", ci);

        // Grid columns 2 and 3 are the employee id and name; column 0 holds the delete link
        // handled in RowDataBound.
        grv_Employees.Columns[2].HeaderText = rm.GetString("email_EmployeeId", ci);
        grv_Employees.Columns[3].HeaderText = rm.GetString("email_EmployeeName", ci);

        lblShifts.Text = rm.GetString("Menu_Reports_Shift", ci);
        Label1.Text = lblWeeklyOffDays.Text = rm.GetString("ShiftAllocationWeeklyOffDays", ci);
        lstWeeklyOffDays.Items[0].Text = rm.GetString("Monday", ci);
        lstWeeklyOffDays.Items[1].Text = rm.GetString("Tuesday", ci);
        lstWeeklyOffDays.Items[2].Text = rm.GetString("Wednesday", ci);
        lstWeeklyOffDays.Items[3].Text = rm.GetString("Thursday", ci);
        lstWeeklyOffDays.Items[4].Text = rm.GetString("Friday", ci);
        lstWeeklyOffDays.Items[5].Text = rm.GetString("Saturday", ci);
        lstWeeklyOffDays.Items[6].Text = rm.GetString("Sunday", ci);

        ddlShifts.Items[0].Text = rm.GetString("Select", ci);

        ddl_Pattern.Items[0].Text = rm.GetString("Select", ci);
        ddl_StartDay.Items[0].Text = rm.GetString("Select", ci);
        ddlShiftRoaster.Items[0].Text = rm.GetString("Select", ci);

        lblLoading.Text = rm.GetString("ProgressBarText", ci);

        lblDataView.Text = rm.GetString("lblDataView", ci);

        lbl_Mandatory.Text = rm.GetString("IndicatesMandatoryFields", ci);
        lbl_Mandatory1.Text = rm.GetString("IndicatesMandatoryFields", ci);
        lblSelectEmployee.Text = rm.GetString("Shift_SelectEmployee", ci);

        btn_Upload.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Upload", ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        btn_Template.Text = "&nbsp;&nbsp;" + rm.GetString("strDownloadTemplate", ci);

        lblWeeklyOffDays.Text = rm.GetString("ShiftAllocationWeeklyOffDays", ci);
        lblImportFilePath.Text = rm.GetString("SelectFileImport", ci);
        lblMode.Text = rm.GetString("lbl_ModeofAllocation", ci);
        rbtnManual.Text = rm.GetString("rbtnManual", ci);
        rbtnImport.Text = rm.GetString("rbtnImport", ci);

        ChbMonday.Text = rm.GetString("Monday", ci);
        ChbTuesday.Text = rm.GetString("Tuesday", ci);
        ChbWednesday.Text = rm.GetString("Wednesday", ci);
        ChbThuday.Text = rm.GetString("Thursday", ci);
        ChbFriday.Text = rm.GetString("Friday", ci);
        ChbSaturday.Text = rm.GetString("Saturday", ci);
        ChbSunday.Text = rm.GetString("Sunday", ci);
        lblUnProcess.Text = rm.GetString("lbl_UnProcessedRecord", ci);
        // Import grid captions follow its column order: employee id, year, month, then the raw
        // data column.
        grvImportDetails.Columns[0].Caption = rm.GetString("email_EmployeeId", ci);
        grvImportDetails.Columns[1].Caption = rm.GetString("PayrollProcess_Year", ci);
        grvImportDetails.Columns[2].Caption = rm.GetString("PayrollProcess_Month", ci);
        grvImportDetails.Columns[3].Caption = rm.GetString("TerminalDataType_RawDataFormat", ci);

        lblAllocationType.Text = rm.GetString("lbl_EmpSelectMode", ci);
        rbtnSingle.Text = rm.GetString("rbtn_EmployeeMaster_Single", ci);
        rbtnMultiple.Text = rm.GetString("rpt_Multiple", ci);
        lblEmployeeCode.Text = rm.GetString("email_EmployeeId", ci);
    }

    /// <summary>
    /// Streams the CSV template from the Templates folder as a download named
    /// Shift_Allocation_Import.csv; if the file is absent a message is shown instead.
    /// </summary>
    protected void btnTemplate_Click(Object sender, EventArgs e)
    {
        try
        {
            string strTemplatePath;
            strTemplatePath = Server.MapPath("Templates/Shift_Allocation_Import_Template.csv");
            if (File.Exists(strTemplatePath))
            {
                byte[] TemplateContent = File.ReadAllBytes(strTemplatePath);
                Response.Clear();
                Response.AddHeader("Content-Type", "application/Excel");
                Response.AddHeader("Content-Disposition", "attachment;filename=Shift_Allocation_Import.csv");
                Response.BinaryWrite(TemplateContent);
                Response.End();
            }
            else
            {
                Message("Template file is not available in the source file");
            }
        }
        catch (Exception ex)
        {

            Message(ex.ToString());
        }
    }

    /// <summary>
    /// Discards the user's staging list before going back to the allocation list page, so a later
    /// visit starts empty.
    /// </summary>
    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        objShiftAllocation.DeleteEmpShiftDetails(gintUserId);
        Session["EmpDetails"] = null;
        Response.Redirect("TA_UI_Transaction_ShiftAllocation.aspx");

    }
    /// <summary>
    /// The first cell's delete link is relabelled only when its text is "Delete", and the first
    /// column's borders are drawn white in both data and header rows.
    /// </summary>
    protected void grv_Employees_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            LinkButton Btn = new LinkButton();
            Btn = (LinkButton)e.Row.Cells[0].Controls[0];
            e.Row.Cells[0].BorderColor = Color.White;
            if (Btn.Text == "Delete")
            {
                Btn.Text = rm.GetString("btn_Delete", ci);
            }
        }
        if (e.Row.RowType == DataControlRowType.Header)
        {
            e.Row.Cells[0].BorderColor = Color.White;
        }
    }

    /// <summary>
    /// Removes one employee from the staging list using the ids held in the row's hidden labels,
    /// then rebinds the grid.
    /// </summary>
    protected void grv_Employees_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        Label lblEmp = (Label)grv_Employees.Rows[e.RowIndex].FindControl("lbl_EmpAutoId");
        Label lblLoginEmpid = (Label)grv_Employees.Rows[e.RowIndex].FindControl("lbl_LoginEmployeeId");
        objShiftAllocation.DeleteEmpDetails(Convert.ToInt32(lblEmp.Text), Convert.ToInt32(lblLoginEmpid.Text));
        fillEmployee();

    }
    /// <summary>
    /// Paging rebinds from the staging table, so the grid always reflects the stored list.
    /// </summary>
    protected void grv_Employees_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        grv_Employees.PageIndex = e.NewPageIndex;
        fillEmployee();
    }

    private void AllocateRoster(DataSet dsEmployee)
    {

    }

    /// <summary>
    /// A real pattern fills the start-day list and pattern text; "-Select-" resets both.
    /// </summary>
    protected void ddl_Pattern_SelectedIndexChanged(object sender, EventArgs e)
    {
        int Id;

        if (ddl_Pattern.SelectedValue != "-Select-")
        {
            Id = Convert.ToInt32(ddl_Pattern.SelectedValue);
            fillStartDayddl(Id);
        }
        else
        {
            ddl_StartDay.Items.Clear();
            ListItem liItem = new ListItem();
            liItem.Value = "-Select-";
            liItem.Text = rm.GetString("Select", ci);
            ddl_StartDay.Items.Insert(0, liItem);
            // The placeholder's value is overwritten, so after a reset the start day posts "0"
            // rather than "-Select-".
            ddl_StartDay.Items[0].Value = "0";
            lbl_Pattern.Text = string.Empty;

        }
    }
    protected void btn_Add_Click(object sender, EventArgs e)
    {
    }
    /// <summary>
    /// Same first/last-day walk as OverLappedValidation for pattern and single-shift modes, but it
    /// keeps its own cycle length and returns nothing. It flags rows of ds.Tables[0] while adding
    /// the column to dtEmpDetails, so both must be the same table, as btn_Save_Click makes them.
    /// </summary>
    public void OverLappedValidationShiftPattern(DateTime dtmStartDate, DateTime dtmToDate, int intStartDay)
    {
        int iFromId = 0;
        int iToId = 0;
        int iPatternDay = 0;
        int[] arPattern = new int[31];
        int iShiftOverLapping = 0;
        int iPatternDaysCount = 7;

        DataColumn dc = new DataColumn("OverLapped", System.Type.GetType("System.Boolean"));
        dtEmpDetails.Columns.Add(dc);

        DataTable dtShiftPattern = new DataTable();

        if (rbtnShiftPattern.Checked)
        {
            ds_ShiftAllocdetails = objShiftAllocation.SelectShiftPattern_ShiftAllocDetails(int.Parse(ddl_Pattern.SelectedValue));
            dtShiftPattern = ds_ShiftAllocdetails.Tables[0];
            iPatternDaysCount = dtShiftPattern.Rows.Count;
            for (int i = 0; i < iPatternDaysCount; i++)
            {
                arPattern[i] = int.Parse(Convert.ToString(dtShiftPattern.Rows[i]["id"]));
            }
        }
        else if (rbtnShifts.Checked)
        {
            arPattern = ShiftPatternSequence();
        }
        iPatternDay = intStartDay - 1;

        DateTime dtCurrent;
        for (dtCurrent = dtmStartDate; dtCurrent <= dtmToDate; dtCurrent = dtCurrent.AddDays(1))
        {
            if (dtCurrent == dtmStartDate)
            {
                iFromId = arPattern[iPatternDay];
            }
            if (dtCurrent == dtmToDate)
            {
                iToId = arPattern[iPatternDay];
            }

            if (iPatternDay < iPatternDaysCount - 1)
            {
                iPatternDay = iPatternDay + 1;
            }
            else if (iPatternDay >= iPatternDaysCount - 1)
            {
                iPatternDay = 0;
            }
        }

        // Each employee's overlap result sets OverLapped and appends its EmployeeId to the shared
        // overlap list.
        foreach (DataRow dr in ds.Tables[0].Rows)
        {
            iShiftOverLapping = ConstructPermanentShiftAllocation(Convert.ToInt32(dr["EmpID"]), dtmStartDate, dtmToDate, iFromId, iToId);

            if (iShiftOverLapping > 0)
            {
                dr["OverLapped"] = true;
                if (Convert.ToString(strOverLappedEmployeeIds) == string.Empty)
                    strOverLappedEmployeeIds.Append(Convert.ToString(dr["EmployeeId"]));
                else
                    strOverLappedEmployeeIds.Append("," + Convert.ToString(dr["EmployeeId"]));
            }
            else
            {
                dr["OverLapped"] = false;
            }
        }
    }

    /// <summary>
    /// Roster-only version of the overlap walk: the chained sequence always starts at index 0. It
    /// flags rows of ds_Empdetails, which therefore must be the table the OverLapped column was
    /// added to.
    /// </summary>
    public void OverLappedValidationRoster(DateTime dtmStartDate, DateTime dtmToDate)
    {
        int iShiftOverLapping = 0;
        int[] arPattern = new int[31 * 10];
        int iRosterDaysCount = 0;
        int iPatternIndex = 0;

        DataColumn dc = new DataColumn("OverLapped", System.Type.GetType("System.Boolean"));
        dtEmpDetails.Columns.Add(dc);

        DataSet dsRoaster = objShiftRoaster.SelectShiftRoasterById(Convert.ToInt32(ddlShiftRoaster.SelectedValue));
        foreach (DataRow drRoaster in dsRoaster.Tables[0].Rows)
        {
            int iNoOfPatterns = int.Parse(Convert.ToString(drRoaster["NumberOfPatterns"]));
            string strPatternColumn = string.Empty;
            for (int iPattern = 1; iPattern <= iNoOfPatterns; iPattern++)
            {
                strPatternColumn = "Pattern" + iPattern;
                ds_ShiftPattern = objShiftAllocation.Shiftpattern(Convert.ToInt32(drRoaster[strPatternColumn]));
                foreach (DataRow drPattern in ds_ShiftPattern.Tables[0].Rows)
                {
                    int iShiftDays = int.Parse(Convert.ToString(drPattern["Shift_days"]));
                    string strDayColumn = string.Empty;
                    iRosterDaysCount = iRosterDaysCount + iShiftDays;
                    for (int iDay = 1; iDay <= iShiftDays; iDay++)
                    {
                        strDayColumn = "Day" + iDay + "_Shift";
                        arPattern[iPatternIndex] = Convert.ToInt32(drPattern[strDayColumn]);
                        if (iPatternIndex + 1 != iRosterDaysCount)
                        {
                            iPatternIndex = iPatternIndex + 1;
                        }
                    }
                }
                iPatternIndex = iPatternIndex + 1;
            }
        }

        // Cycle index, first-day shift and last-day shift, found with the same wrapping walk as
        // OverLappedValidation.
        int iPatternDay = 0;
        int iFromId = 0;
        int iToId = 0;

        DateTime dtCurrent;
        for (dtCurrent = dtmStartDate; dtCurrent <= dtmToDate; dtCurrent = dtCurrent.AddDays(1))
        {
            if (dtCurrent == dtmStartDate)
            {
                iFromId = arPattern[iPatternDay];
            }
            if (dtCurrent == dtmToDate)
            {
                iToId = arPattern[iPatternDay];
            }

            if (iPatternDay < iRosterDaysCount - 1)
            {
                iPatternDay = iPatternDay + 1;
            }
            else if (iPatternDay >= iRosterDaysCount - 1)
            {
                iPatternDay = 0;
            }
        }

        foreach (DataRow dr in ds_Empdetails.Tables[0].Rows)
        {
            iShiftOverLapping = ConstructPermanentShiftAllocation(Convert.ToInt32(dr["EmpID"]), dtmStartDate, dtmToDate, iFromId, iToId);

            if (iShiftOverLapping > 0)
            {
                dr["OverLapped"] = true;
                if (Convert.ToString(strOverLappedEmployeeIds) == string.Empty)
                    strOverLappedEmployeeIds.Append(Convert.ToString(dr["EmployeeId"]));
                else
                    strOverLappedEmployeeIds.Append("," + Convert.ToString(dr["EmployeeId"]));
            }
            else
            {
                dr["OverLapped"] = false;
            }
        }
    }

    /// <summary>
    /// Server validator for the start date: SuperAdmin users and users with special rights always
    /// pass; others may not start in the past. Empty or shorter-than-10 text passes here and is
    /// caught by the checks in btn_Save_Click.
    /// </summary>
    public void CheckStartDate(Object s, ServerValidateEventArgs e)
    {
        if (gstrUserGroupName == "SuperAdmin" || Convert.ToString(Session["HasSpecialRights"]) == "True")
        {
            e.IsValid = true;
        }
        else
        {
            if (txt_StartDate.Text != string.Empty)
            {
                if (txt_StartDate.Text.Length >= 10)
                {
                    string strStartDate = string.Empty;
                    gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
                    strStartDate = objcls_Common.DateConvertion(gstrDateFormat, txt_StartDate.Text);
                    DateTime myDate = DateTime.Now;
                    DateTime myDatenew = DateTime.Parse(strStartDate);
                    // Whole days from the start date to now. Example: a start of today at midnight
                    // checked in the afternoon gives 0 and passes; yesterday gives 1 and fails.
                    TimeSpan diffDateTime = myDate.Subtract(myDatenew);
                    int result = diffDateTime.Days;
                    if (result <= 0)
                    {
                        e.IsValid = true;
                    }
                    else
                    {
                        strAlert = string.Empty;
                        strAlert = "alert('" + rm.GetString("Validator_ShiftAllocation_ScheduleFrom", ci) + "')";
                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strAlert, true);
                        e.IsValid = false;
                    }
                }
                else
                {
                    e.IsValid = true;
                }
            }
            else
            {
                e.IsValid = true;
            }
        }
    }

    /// <summary>
    /// Same rule as CheckStartDate applied to the end date: for ordinary users it may not lie
    /// before today.
    /// </summary>
    public void CheckToDate(Object s, ServerValidateEventArgs e)
    {
        if (gstrUserGroupName == "SuperAdmin" || Convert.ToString(Session["HasSpecialRights"]) == "True")
        {
            e.IsValid = true;
        }
        else
        {
            if (txt_ToDate.Text != string.Empty)
            {
                if (txt_ToDate.Text.Length >= 10)
                {
                    string strToDate = string.Empty;
                    gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
                    strToDate = objcls_Common.DateConvertion(gstrDateFormat, txt_ToDate.Text);
                    DateTime myDate = DateTime.Now;
                    DateTime myDatenew = DateTime.Parse(strToDate);
                    // Only whole days count, so an end date of today passes for the whole day.
                    TimeSpan diffDateTime = myDate.Subtract(myDatenew);
                    int result = diffDateTime.Days;
                    if (result <= 0)
                    {
                        e.IsValid = true;
                    }
                    else
                    {
                        strAlert = string.Empty;
                        strAlert = "alert('" + rm.GetString("Validator_ShiftAllocation_ScheduleTo", ci) + "')";
                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strAlert, true);
                        e.IsValid = false;
                    }
                }
                else
                {
                    e.IsValid = true;
                }
            }
            else
            {
                e.IsValid = true;
            }
        }

    }

}
