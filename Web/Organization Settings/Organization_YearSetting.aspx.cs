/*
 * Runs the page where an administrator lists, creates, activates and deletes year settings: date
 * ranges given as a start month and year and an end month and year. On the first request,
 * Page_Load fills the month and year dropdowns, binds the stored years into the list box and then
 * preselects the active year. On every request it re-localizes the labels and rechecks user
 * rights. The Save, Set Current and Delete handlers validate input, call YearSettingsEventData,
 * keep the session keys and the application-wide "ActiveYearSetting" cache entry in step, and then
 * reload the page through a client-side location.replace. Month names travel as English strings to
 * and from storage, while the dropdowns carry the numbers 1 to 12 as item values.
 */
using System;
using System.IO;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Threading;
using System.Globalization;
using System.Resources;
using System.Data.SqlClient;


public class Organization_Settings_Organization_YearSetting : Base.BasePage
{
    #region Variables and Declarations

    /// <summary>
    /// Data-access helper that every handler uses to read, check, insert, activate and delete year
    /// settings and their holiday and shift rows.
    /// </summary>
    YearSettingsEventData objYearSettingsEventData = new YearSettingsEventData();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    /// <summary>
    /// Holds the rights row for page 50; UserRights refills it on each request.
    /// </summary>
    DataSet ds_Checkuser = new DataSet();
    DemoVersion objDemoVersion = new DemoVersion();
    cls_Common objCommon = new cls_Common();
    /// <summary>
    /// Built on every request from the session language in Page_Load; all localized text on the
    /// page goes through it.
    /// </summary>
    private ResourceManager rm;
    /// <summary>
    /// Stays null until Page_Load assigns the current thread culture; every later GetString call
    /// passes it.
    /// </summary>
    private CultureInfo ci;
    /// <summary>
    /// Id of the list-box selection, set only by the delete handler before it checks and deletes
    /// the year.
    /// </summary>
    private int YearsettingId;
    /// <summary>
    /// Taken from Session["YearSettingsId"] in the save handler and used as the source year when
    /// holidays are copied into the new year.
    /// </summary>
    private int ActiveYearsettingId; 
    #endregion

    #region Controls

    protected Label lbl_header;
    protected SiteMapPath site;
    protected Label lbl_ActiveYear;
    protected Label lbl_currentyear;
    protected ListBox lst_Currentyear;
    protected LinkButton btn_Createyear;
    protected LinkButton btn_SetCurrentyear;
    protected LinkButton btn_DeleteYear;
    protected Label lbl_startmonth;
    protected DropDownList ddlStartMonth;
    protected DropDownList ddlStartYear;
    protected Label lbl_EndMonth;
    protected DropDownList ddlEndMonth;
    protected DropDownList ddlEndYear;
    protected CheckBox chkHoliday;
    protected CheckBox chkShift;
    protected Label lblWeeklyOffDays;
    protected CheckBoxList lstWeeklyOffDays;
    protected CheckBox ChbMonday;
    protected CheckBox ChbTuesday;
    protected CheckBox ChbWednesday;
    protected CheckBox ChbThuday;
    protected CheckBox ChbFriday;
    protected CheckBox ChbSaturday;
    protected CheckBox ChbSunday;
    protected HtmlGenericControl pnlWeekOff;
    protected LinkButton btn_Add;
    protected LinkButton btn_Cancel;
    protected HiddenField hdnSelectedYear;
    protected HiddenField hdnActiveYear;

    #endregion

    #region EventHandling

    /// <summary>
    /// Fires when page loads
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">Event Arguments</param>
    protected override void Page_Load(object sender, EventArgs e)
    {
        // The base page setup runs first, so Session is ready before the language and rights
        // lookups below.
        base.Page_Load(sender, e);

        if (!IsPostBack)
        {
            // Runs only on the first GET, together with the menu build; postbacks rely on
            // UserRights further down instead.
            CheckPages(50);
            objCommon.menu("Configuration", "50");
           
        }

        //Code for Support Multilingul
        string lang = Convert.ToString(Session["Session_ActiveLanguage"]);
        // Reloaded on every request, including postbacks, because the field does not persist
        // between requests.
        rm = new ResourceManager(lang, System.Reflection.Assembly.Load("App_GlobalResources"));

        Convert.ToString(Session["SiteMapProvider"]);
        // The breadcrumb provider name comes from the session, so each user sees the trail of
        // their own site map.
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        

        String scriptvar;
        scriptvar = "<script language='javascript'>";
        // Hands thirteen localized messages to the client function SetAlertMessages in a fixed
        // argument order. That function's parameters must keep the same order. The client uses
        // these texts for its own checks on missing or reversed months and years and for its
        // confirm prompts.
        scriptvar += "SetAlertMessages('" + rm.GetString("Alert_Select_Start_Month", ci) + "'," + "'" + rm.GetString("Alert_Select_Start_Year", ci) + "'," + "'" + rm.GetString("Alert_Select_End_Month", ci) + "'," + "'" + rm.GetString("Alert_Select_End_Year", ci) + "'," + "'" + rm.GetString("Alert_Start_Year_should_not_be_greater_than_End_Year", ci) + "'," + "'" + rm.GetString("YearSetting_StartMonthGreaterThanEndMonth", ci) + "'," + "'" + rm.GetString("Alert_Invalid_Year_Setting", ci) + "'" + "," + "'" +
       rm.GetString("Alert_Select_a_Year_to_Delete", ci) + "'" + "," + "'" + rm.GetString("Alert_Selected_year_already_set_as_current_year", ci) + "'" + "," + "'" + rm.GetString("Alert_AreYouSureToSaveYearSetting", ci) + "'" + "," + "'" + rm.GetString("Alert_AreYouSureToDeleteTheSelectedYearSetting", ci) + "'" + "," + "'" + rm.GetString("Alert_AreYouSureToSetTheSelectedYearAsCurrentYear", ci) + "'" + "," + "'" + rm.GetString("Alert_Theyearcreationexceedsthelimitof12months", ci) + "'" + ");";
        
        scriptvar = scriptvar + "</script>";
        // Registering under one fixed key means only one copy of this script is emitted per
        // request.
        Page.RegisterStartupScript("SetAlertMessages", scriptvar);

        ci = Thread.CurrentThread.CurrentCulture;
        // Runs on every request, so captions follow the culture of the current thread even after a
        // postback.
        LoadStrings(ci);

        // Runs on every request. It can redirect away before any button handler does work, and it
        // sets button visibility from the rights row.
        UserRights();

        //Filling Cobo with Months and years
        if (!IsPostBack)
        {
            //Filling Cobo with Months
            AddStartMonthNames(ddlStartMonth);

            //Calling Function to Add today's year - 3  and 
            // today's year + 5 years to the Start Year 
            AddStartYearsList(ddlStartYear);

            // Calling Function to Add today's year - 3  and 
            // today's year + 5 years to the End Year 
            AddStartYearsList(ddlEndYear);

            // Calling Function to Load Appropriate month
            // according to Start Month Selected
            AddEndMonthNames();

            // Must run before SetCurrentYear, which selects the active id in lst_Currentyear and
            // so needs the bound items.
            loadyearsettings();
            // Also needs the dropdowns filled above, since it sets their SelectedValue from the
            // active year row.
            SetCurrentYear();

        }
        // Passes the label's own text, which SetCurrentYear wrote on the first load and view state
        // carries afterwards. Each request then swaps the English month names for localized ones.
        GetYearSetting(lbl_ActiveYear.Text); 

        // Both checkboxes are hidden on every request, whatever the rights or the culture.
        chkShift.Visible    = false;
        chkHoliday.Visible  = false;

        // Adds a browser confirm dialog to Save; cancelling it stops the postback, so
        // btn_Add_Click never runs.
        btn_Add.Attributes.Add("onclick", "javascript:return confirm('" + rm.GetString("Alert_AreyouChangeYearSetting", ci) + "')");
       
  
    }

    /// <summary>
    /// Gets the year setting.
    /// </summary>
    /// <param name="ActiveYearSetting">The active year setting.</param>
    public void GetYearSetting(string ActiveYearSetting)
    {
        // An empty or null label text clears the label; otherwise each English month name in the
        // text is replaced by its localized resource.
        string aa = ActiveYearSetting;

        if (aa != null && aa !="") 
        { 
        
        lbl_ActiveYear.Text = aa;

        // Each check works on its own, so a text such as "Year : April 2023 - March 2024" has both
        // April and March replaced. Replace swaps every occurrence, not just the first.
        if (lbl_ActiveYear.Text.Contains("January")) { lbl_ActiveYear.Text = lbl_ActiveYear.Text.Replace("January", rm.GetString("January", ci)); }
        if (lbl_ActiveYear.Text.Contains("February")) { lbl_ActiveYear.Text = lbl_ActiveYear.Text.Replace("February", rm.GetString("February", ci)); }
        if (lbl_ActiveYear.Text.Contains("March")) { lbl_ActiveYear.Text = lbl_ActiveYear.Text.Replace("March", rm.GetString("March", ci)); }
        if (lbl_ActiveYear.Text.Contains("April")) { lbl_ActiveYear.Text = lbl_ActiveYear.Text.Replace("April", rm.GetString("April", ci)); }
        if (lbl_ActiveYear.Text.Contains("May")) { lbl_ActiveYear.Text = lbl_ActiveYear.Text.Replace("May", rm.GetString("May", ci)); }
        if (lbl_ActiveYear.Text.Contains("June")) { lbl_ActiveYear.Text = lbl_ActiveYear.Text.Replace("June", rm.GetString("June", ci)); }
        if (lbl_ActiveYear.Text.Contains("July")) { lbl_ActiveYear.Text = lbl_ActiveYear.Text.Replace("July", rm.GetString("July", ci)); }
        if (lbl_ActiveYear.Text.Contains("August")) { lbl_ActiveYear.Text = lbl_ActiveYear.Text.Replace("August", rm.GetString("August", ci)); }
        if (lbl_ActiveYear.Text.Contains("September")) { lbl_ActiveYear.Text = lbl_ActiveYear.Text.Replace("September", rm.GetString("September", ci)); }
        if (lbl_ActiveYear.Text.Contains("October")) { lbl_ActiveYear.Text = lbl_ActiveYear.Text.Replace("October", rm.GetString("October", ci)); }
        if (lbl_ActiveYear.Text.Contains("November")) { lbl_ActiveYear.Text = lbl_ActiveYear.Text.Replace("November", rm.GetString("November", ci)); }
        if (lbl_ActiveYear.Text.Contains("December")) { lbl_ActiveYear.Text = lbl_ActiveYear.Text.Replace("December", rm.GetString("December", ci)); }
        
        
        }
        else
        {
            lbl_ActiveYear.Text = string.Empty;
        }
    }


    #endregion

    #region UserDefinedFunctions

     /// <summary>
    /// Adds the end month names.
    /// </summary>
    private void AddEndMonthNames()
    {
        // Only the month of this base value matters: adding i months from 0 to 11 walks through
        // the twelve months to produce the names below.
        DateTime dt = Convert.ToDateTime("1/1/2000");
        // The "Select" placeholder sits at index 0; an item made from a plain string has its value
        // equal to its text.
        ddlEndMonth.Items.Insert(0, rm.GetString("Select", ci));
        for (int i = 0; i <= 11; i++)
        {
            DateTime dt1 = dt.AddMonths(i);
            ListItem li = new ListItem();
            // "MMMM" gives the full month name in the current culture. Only English names match
            // the cases below, so under other cultures the culture's own name is kept.
            li.Text = dt1.ToString("MMMM");
            switch (li.Text)
            {
                case "January":
                    li.Text = rm.GetString("January", ci);
                    break;
                case "February":
                    li.Text = rm.GetString("February", ci);
                    break;
                case "March":
                    li.Text = rm.GetString("March", ci);
                    break;
                case "April":
                    li.Text = rm.GetString("April", ci);
                    break;
                case "May":
                    li.Text = rm.GetString("May", ci);
                    break;
                case "June":
                    li.Text = rm.GetString("June", ci);
                    break;
                case "July":
                    li.Text = rm.GetString("July", ci);
                    break;
                case "August":
                    li.Text = rm.GetString("August", ci);
                    break;
                case "September":
                    li.Text = rm.GetString("September", ci);
                    break;
                case "October":
                    li.Text = rm.GetString("October", ci);
                    break;
                case "November":
                    li.Text = rm.GetString("November", ci);
                    break;
                case "December":
                    li.Text = rm.GetString("December", ci);
                    break;
            }

            // Values are 1 to 12 whatever the display text, e.g. i = 3 gives text April (or its
            // localized form) and value "4". SetCurrentYear and GetMonthName depend on these
            // values.
            li.Value = Convert.ToString(i + 1);
            ddlEndMonth.Items.Add(li);
        }
    }



    /// <summary>
    /// Loads months in the ddl month from 1-12
    ///  and return to page. 
    /// </summary>
    /// <param name="ddlStartMonth">The DdlStart month.</param>
    private void AddStartMonthNames(DropDownList ddlStartMonth)
    {
        // Same build as AddEndMonthNames: a placeholder at index 0, then twelve items whose text
        // is localized and whose values run from "1" to "12".
        DateTime dt = Convert.ToDateTime("1/1/2000");
        ddlStartMonth.Items.Insert(0, rm.GetString("Select", ci));
        for (int i = 0; i <= 11; i++)
        {
            DateTime dt1 = dt.AddMonths(i);
            ListItem li = new ListItem();
            // The switch only rewrites names that come out in English; any other culture's full
            // month name stays as formatted.
            li.Text = dt1.ToString("MMMM");
            switch (li.Text)
            {
                case "January":
                    li.Text = rm.GetString("January", ci);
                    break;
                case "February":
                    li.Text = rm.GetString("February", ci);
                    break;
                case "March":
                    li.Text = rm.GetString("March", ci);
                    break;
                case "April":
                    li.Text = rm.GetString("April", ci);
                    break;
                case "May":
                    li.Text = rm.GetString("May", ci);
                    break;
                case "June":
                    li.Text = rm.GetString("June", ci);
                    break;
                case "July":
                    li.Text = rm.GetString("July", ci);
                    break;
                case "August":
                    li.Text = rm.GetString("August", ci);
                    break;
                case "September":
                    li.Text = rm.GetString("September", ci);
                    break;
                case "October":
                    li.Text = rm.GetString("October", ci);
                    break;
                case "November":
                    li.Text = rm.GetString("November", ci);
                    break;
                case "December":
                    li.Text = rm.GetString("December", ci);
                    break;
            }

            // This numeric value, not the text, is what validation, setFromDate and GetMonthName
            // read.
            li.Value = Convert.ToString(i + 1);
            ddlStartMonth.Items.Add(li);
        }


    }

    /// <summary>
    ///  Function to Add last 3 and 
    ///  Next 5 Years to the the Yearsetting Month
    /// </summary>
    private void AddStartYearsList(DropDownList ddl)
    {
        // Gives a nine-year window around the server's current year: for a current year N the
        // items run from N-3 to N+5, after the placeholder.
        int CurrentYear, PreviousYear, NextYear;
        DateTime dt = System.DateTime.Now;
        CurrentYear = dt.Year;
        PreviousYear = CurrentYear - 3;
        NextYear = DateTime.Now.Year + 5;
        ddl.Items.Insert(0, rm.GetString("Select", ci));
        for (int i = PreviousYear; i <= NextYear; i++)
        {
            // Text and value are the same year string, so SetCurrentYear can select a stored year
            // directly. A stored year outside the window has no matching item.
            ddl.Items.Add(i.ToString());
        }
    }

    /// <summary>
    /// Set The Current Year
    /// Returns if there is no active year found.
    /// </summary>
    private void SetCurrentYear()
    {
        // Reused for both the start month and the end month number.
        int StartMonth = 0;
        // Only the first row of the first table is read; any extra active rows are ignored.
        DataSet ds = objYearSettingsEventData.GetActiveYearSettings();
        if (ds.Tables[0].Rows.Count > 0)
        {
            if (ds.Tables[0].Rows[0]["YearSettings_Id"] != DBNull.Value)
            {
                // Selects the active year in the list box and copies its id into hdnActiveYear,
                // whose value decides below whether Set Current is enabled.
                lst_Currentyear.SelectedValue = ds.Tables[0].Rows[0]["YearSettings_Id"].ToString();
                hdnActiveYear.Value = lst_Currentyear.SelectedValue;
            }
            if (ds.Tables[0].Rows[0]["StartMonth"] != DBNull.Value)
            {
                // Months are stored as English names; Monthvalue turns them into the 1 to 12
                // dropdown values, e.g. "October" gives 10.
                StartMonth = Monthvalue(ds.Tables[0].Rows[0]["StartMonth"].ToString());
                ddlStartMonth.SelectedValue = StartMonth.ToString();
            }

            if (ds.Tables[0].Rows[0]["EndMonth"] != DBNull.Value)
            {
                StartMonth = Monthvalue(ds.Tables[0].Rows[0]["EndMonth"].ToString());
                ddlEndMonth.SelectedValue = StartMonth.ToString();
            }

            if (ds.Tables[0].Rows[0]["StartYear"] != DBNull.Value)
                ddlStartYear.SelectedValue = ds.Tables[0].Rows[0]["StartYear"].ToString();

            if (ds.Tables[0].Rows[0]["EndYear"] != DBNull.Value)
                ddlEndYear.SelectedValue = ds.Tables[0].Rows[0]["EndYear"].ToString();

            if (ds.Tables[0].Rows[0]["YearSetting"] != DBNull.Value)
                lbl_ActiveYear.Text = "Year : " + ds.Tables[0].Rows[0]["YearSetting"].ToString();

        }

        // With no active id found, the button is disabled and its client-side handler removed, so
        // no postback can come from it.
        if (hdnActiveYear.Value == "")
        {
            btn_SetCurrentyear.Enabled = false;
            btn_SetCurrentyear.OnClientClick = null;
        }
        else
        {
            btn_SetCurrentyear.Enabled = true;
        }

    }


    /// <summary>
    /// Load Strings
    /// </summary>
    /// <param name="ci">The CultureInfo</param>
    private void LoadStrings(CultureInfo ci)
    {
        // Sets static captions only; it reads no data and can run on every request.
        lbl_header.Text = rm.GetString("UserGroups_YearSetting", ci);
        lbl_currentyear.Text = rm.GetString("YearSetting_CurrentYear", ci);
        lbl_startmonth.Text = rm.GetString("YearSetting_StartMonthAndYear", ci);
        lbl_EndMonth.Text = rm.GetString("YearSetting_EndMonthAndYear", ci);


        // The non-breaking spaces pad the caption away from the link button's icon area.
        btn_Add.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Cancel", ci);

        btn_Createyear.Text = "&nbsp;&nbsp;" + rm.GetString("btn_CreateYear", ci);
        btn_SetCurrentyear.Text = "&nbsp;&nbsp;" + rm.GetString("btn_SetasCurrentYear", ci);
        btn_DeleteYear.Text = "&nbsp;&nbsp;" + rm.GetString("btn_DeleteYearSettingYear", ci);

        chkHoliday.Text   = rm.GetString("chkShiftHoliday", ci);
        chkShift.Text     = rm.GetString("chkShiftCarryForward", ci);
        lblWeeklyOffDays.Text = rm.GetString("ShiftAllocationWeeklyOffDaysYrsSettings", ci);
        ChbMonday.Text    = rm.GetString("Monday", ci);
        ChbTuesday.Text   = rm.GetString("Tuesday", ci);
        ChbWednesday.Text = rm.GetString("Wednesday", ci);
        ChbThuday.Text    = rm.GetString("Thursday", ci);
        ChbFriday.Text    = rm.GetString("Friday", ci);
        ChbSaturday.Text  = rm.GetString("Saturday", ci);
        ChbSunday.Text    = rm.GetString("Sunday", ci);
    }


    #region Converting Month Names into Integer Value

    /// <summary>
    /// Functions to get the Monthvalue.
    /// </summary>
    /// <param name="monthName">Name of the month.</param>
    /// <returns></returns>
    private int Monthvalue(string monthName)
    {
        // Maps exact English names, case-sensitive, to 1 to 12; any other string, including a
        // localized name, gives 0.
        int iMonth = 0;
        switch (monthName)
        {
            case "January":
                iMonth = 1;
                break;
            case "February":
                iMonth = 2;
                break;
            case "March":
                iMonth = 3;
                break;
            case "April":
                iMonth = 4;
                break;
            case "May":
                iMonth = 5;
                break;
            case "June":
                iMonth = 6;
                break;
            case "July":
                iMonth = 7;
                break;
            case "August":
                iMonth = 8;
                break;
            case "September":
                iMonth = 9;
                break;
            case "October":
                iMonth = 10;
                break;
            case "November":
                iMonth = 11;
                break;
            case "December":
                iMonth = 12;
                break;
        }
        return iMonth;
    }
    #endregion

    #region Database Operations

    /// <summary>
    /// Loads the Yearsettings.
    /// </summary>
    protected void loadyearsettings()
    {
        // Every failure in the lookup or binding is swallowed, so the list stays empty and the
        // page still renders.
        try
        {
            try
            {
                DataSet ds = new DataSet();
                ds = objYearSettingsEventData.GetYearsettings();
                // Each item shows the YearSetting text and carries YearSettings_Id as its value;
                // SetCurrentYear, the Set Current handler and the Delete handler read that value.
                lst_Currentyear.DataTextField = "YearSetting";
                lst_Currentyear.DataValueField = "YearSettings_Id";
                lst_Currentyear.DataSource = ds.Tables[0];
                lst_Currentyear.DataBind();

                // To add Tooltip to the list items
                foreach (ListItem li in lst_Currentyear.Items)
                {
                    // The title attribute gives each item a hover tooltip with its full text, for
                    // entries wider than the list box.
                    li.Attributes.Add("title", li.Text);
                }
            }
            catch
            {
            }

        }
        catch
        { 
        
        }
    }

    /// <summary>
    /// Updates the year setting.
    /// If multiple active year setting updates as inactive
    /// Sets the selected Yearsetting as active
    /// </summary>
    protected void UpdateYearSetting()
    {
        try
        {
            // Convert.ToInt16 throws OverflowException for ids above 32767 and FormatException for
            // an empty selection. Both are absorbed by the empty catch, which leaves the controls
            // as they were.
            objYearSettingsEventData.UpdateYearSettingId(Convert.ToInt16(lst_Currentyear.SelectedValue));
            // Rereads the active row so the list selection, dropdowns and label reflect the newly
            // activated year.
            SetCurrentYear();
        }
        catch
        { 
        
        }
    }

    #endregion

    #region setDate

    /// <summary>
    /// Sets from date.
    /// </summary>
    /// <param name="StartMonth">The start month.</param>
    /// <param name="StartYear">The start year.</param>
    /// <returns></returns>
    private string setFromDate(int StartMonth, int StartYear)
    {
        // Builds the first day of the start month as month/day/year text, e.g. (4, 2023) gives
        // "4/1/2023".
        string date = StartMonth.ToString() + "/1/" + StartYear.ToString();
        return date;
    }

    /// <summary>
    /// Sets to date.
    /// </summary>
    /// <param name="EndMonth">The end month.</param>
    /// <param name="EndYear">The end year.</param>
    /// <returns></returns>
    private string setToDate(int EndMonth, int EndYear)
    {
        string date1;
        // DaysInMonth handles leap years: (2, 2024) gives 29, so the result is "2/29/2024", and
        // (4, 2023) gives "4/30/2023". A month outside 1 to 12 throws ArgumentOutOfRangeException.
        int days = DateTime.DaysInMonth(EndYear, EndMonth);
        date1 = days.ToString();
        date1 = EndMonth.ToString() + "/" + date1 + "/" + EndYear.ToString();
        return date1;
    }

    #endregion

    #region UserRights

    /// <summary>
    /// Users the rights.
    /// </summary>
    public void UserRights()
    {
        try
        {
            // Looks up rights for page 50 for the session's user group; a missing group id
            // converts to 0.
            ds_Checkuser = objCheckUser.checkRights(50, Convert.ToInt32(Session["userGroup_Id"]), "");
            if (ds_Checkuser.Tables[0].Rows.Count > 0)
            {
                // An explicit view right of 0 sends the user away. A null view right does not, so
                // the page stays open.
                if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 0)
                    Response.Redirect("OrganizationLandingPage.aspx");

                // Each button is shown only when its right is exactly 1; a null or any other value
                // hides it.
                if (ds_Checkuser.Tables[0].Rows[0]["addPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["addPrv"]) == 1)
                    btn_Createyear.Visible = true;
                else
                    btn_Createyear.Visible = false;

                if (ds_Checkuser.Tables[0].Rows[0]["deletePrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["deletePrv"]) == 1)
                    btn_DeleteYear.Visible = true;
                else
                    btn_DeleteYear.Visible = false;

                if (ds_Checkuser.Tables[0].Rows[0]["modifyPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["modifyPrv"]) == 1)
                    btn_SetCurrentyear.Visible = true;
                else
                    btn_SetCurrentyear.Visible = false;
            }
            //Page Redirention if the user does not have rights for the selected group
            else Response.Redirect("OrganizationLandingPage.aspx");
        }
        catch (ThreadAbortException)
        {
            // Response.Redirect ends the request by throwing ThreadAbortException. Rethrowing it
            // keeps the catch-all below from turning a normal redirect into a second one.
            throw;
        }
        catch
        { 
            // Any other failure, such as no tables in the result, also sends the user to the
            // landing page.
            Response.Redirect("OrganizationLandingPage.aspx");
        }
    }

    #endregion

    #region LinkButtonClickEvents

    /// <summary>
    /// Action happens on Save Linkbutton Click
    /// Saves The New Year in Database
    /// </summary>
    /// <param name="sender">Instance of the sender</param>
    /// <param name="e">Event args</param>
    protected void btn_Add_Click(object sender, EventArgs e)
    {
        String validate = "";

        // Looks for .lic files in a LicenseFile folder beside the page's parent folder; the path
        // is resolved to disk by Server.MapPath.
        string[] InstallationFiles = Directory.GetFiles(Server.MapPath("../LicenseFile"), "*.lic");
        int fileCount = InstallationFiles.Length;

        if (fileCount > 0)
        {
            // Only the last path in the returned array is read.
            string f1 = InstallationFiles[fileCount - 1].ToString();

            FileStream fstr_In = new FileStream(f1, FileMode.Open);
            StreamReader rdr = new StreamReader(fstr_In);
            string appdata = rdr.ReadToEnd();
            rdr.Close();
            fstr_In.Close();
            try
            {
                // Only success or failure counts here; the decrypted text is not used. Any
                // exception shows the alert and sends the browser to Index.aspx without saving.
                Encryption.Decrypt(appdata, "");
            }
            catch
            {
                String script;
                script = "<script language='javascript' type='text/javascript'>";
                script = script + "alert('" + rm.GetString("Alert_Licenseinformationarenotcorrect", ci) + "');";

                script += "location.href='../Index.aspx';";

                script += " </script>";
                this.RegisterStartupScript("AlertLicInfoNotCorrect", script);
                return;
            }
        } 
       
        else
        {
                // With no license file, a demo-version path shows an alert and stops the save when
                // its flag is false.
                bool DemoVersion = false;

                DemoVersion = objDemoVersion.DVCheckYearSetting();
                DemoVersion = true;
                if (DemoVersion == false)
                {
                    String script;
                    script = "<script language='javascript' type='text/javascript'>";

                    script = script + "alert('" + rm.GetString("Aler_This_is_Demo_Version_Cannot_create_more_years", ci) + "');";

                    script += " </script>";
                    this.RegisterStartupScript("setScript", script);
                    return;
                }
        }
      
       
        // Server-side range check: a start year later than the end year is rejected outright. With
        // different years, the month order is not compared.
        if (Convert.ToInt32(ddlStartYear.SelectedValue) > Convert.ToInt32(ddlEndYear.SelectedValue))
        {
            validate = rm.GetString("YearSetting_StartYearGreaterThanEndYear", ci);
            Page.ClientScript.RegisterStartupScript(GetType(), "alertBox", "alert('" + validate + "');", true);
            return;
        }

        else if (Convert.ToInt32(ddlStartYear.SelectedValue) == Convert.ToInt32(ddlEndYear.SelectedValue))
        {
            // In the same year the start month must come strictly before the end month. Equal
            // months, e.g. May to May, are also rejected, with the same message.
            if (Convert.ToInt32(ddlStartMonth.SelectedValue) > Convert.ToInt32(ddlEndMonth.SelectedValue))
            {
                validate = rm.GetString("YearSetting_StartMonthGreaterThanEndMonth", ci);
                Page.ClientScript.RegisterStartupScript(GetType(), "alertBox", "alert('" + validate + "');", true);
                return;
            }
            else if (Convert.ToInt32(ddlStartMonth.SelectedValue) == Convert.ToInt32(ddlEndMonth.SelectedValue))
            {
                validate = rm.GetString("YearSetting_StartMonthGreaterThanEndMonth", ci);
                Page.ClientScript.RegisterStartupScript(GetType(), "alertBox", "alert('" + validate + "');", true);
                return;
            }
        }

        //Checks wether an active year setting already exists (If exists this date will overlap).
        string FromDate = setFromDate(Convert.ToInt32(ddlStartMonth.SelectedValue), Convert.ToInt32(ddlStartYear.SelectedValue));
        // Inclusive range from the first day of the start month to the last day of the end month,
        // e.g. April 2023 to March 2024 gives "4/1/2023" and "3/31/2024".
        string ToDate = setToDate(Convert.ToInt32(ddlEndMonth.SelectedValue), Convert.ToInt32(ddlEndYear.SelectedValue));
        Char yeartype = 'P';

        // Uses type 'P' with id 0 for a new range; any nonzero count blocks the insert before
        // anything is written.
        int count = objYearSettingsEventData.CheckYearSettingExists(FromDate, ToDate, yeartype, 0);
        if (count > 0)
        {
            String scriptvar;
            scriptvar = "";
            scriptvar += "<script language='javascript'>";
            scriptvar = scriptvar + "alert('" + rm.GetString("Alert_Year_Already_Exists", ci) + "');";
            scriptvar += "</script>";
            Page.RegisterStartupScript("AlertYearSettingExists", scriptvar);
            return;
        }

        // Yearsetting months are stored by the name of the month
        string startmonth = string.Empty;
        string endmonth = string.Empty;
        int YearsettingID;

        try
        {
            // Converts the numeric dropdown values back to English names, which is how months are
            // stored and how Monthvalue reads them back.
            startmonth = GetMonthName(ddlStartMonth.SelectedValue);
            endmonth = GetMonthName(ddlEndMonth.SelectedValue);

                // Years come from the selected item text, which equals the value in these lists.
                // The returned id gates the optional holiday and shift steps below, which run only
                // when it is positive.
                YearsettingID = objYearSettingsEventData.InsertYearsettingDetails(startmonth, Convert.ToInt32(ddlStartYear.SelectedItem.Text), endmonth, Convert.ToInt32(ddlEndYear.SelectedItem.Text), FromDate, ToDate, Session["EmpAutoID"].ToString());

                if (Session["YearSettingsId"] != null)
                    ActiveYearsettingId = Convert.ToInt16(Session["YearSettingsId"]);

                if (chkHoliday.Checked == true && YearsettingID > 0)
                {
                    // Copies holidays from the session's active year into the new one.
                    objYearSettingsEventData.AutoInsertHoliday(ActiveYearsettingId, YearsettingID);
                }

                if (chkShift.Checked == true && YearsettingID > 0)
                {
                    string weekoffdays = string.Empty;
                    // Day codes run from Sunday = 1 to Saturday = 7. Every code except Sunday's
                    // adds a trailing comma, e.g. Monday and Saturday give "2,7,", Sunday alone
                    // gives "1", and no boxes give an empty string.
                    if (ChbMonday.Checked) weekoffdays = weekoffdays + "2,";
                    if (ChbTuesday.Checked) weekoffdays = weekoffdays + "3,";
                    if (ChbWednesday.Checked) weekoffdays = weekoffdays + "4,";
                    if (ChbThuday.Checked) weekoffdays = weekoffdays + "5,";
                    if (ChbFriday.Checked) weekoffdays = weekoffdays + "6,";
                    if (ChbSaturday.Checked) weekoffdays = weekoffdays + "7,";
                    if (ChbSunday.Checked) weekoffdays = weekoffdays + "1";
                    // Shift allocation takes the new year's end date and id, the session group
                    // name, "0", the creating employee and the week-off list.
                    objYearSettingsEventData.AutoInsertShiftAllocation(ToDate, YearsettingID, Convert.ToString(Session["UserGroupName"]), Convert.ToString(0), Session["EmpAutoID"].ToString(), weekoffdays);
                }

        }
        catch (Exception ex)
        {
            throw ex;
        }
        // Formatted as "<StartMonth> <StartYear> - <EndMonth> <EndYear>" using English month
        // names, the same shape the Set Current handler builds.
        string activeYearSetting = startmonth + " " + ddlStartYear.SelectedItem.Text + " - " +
        endmonth + " " + ddlEndYear.SelectedItem.Text;

        String cacheItem = Convert.ToString(Cache["ActiveYearSetting"]);
        // The cache entry is written only when none exists, so saving a new year does not replace
        // an existing active-year entry.
        if (cacheItem == String.Empty)
        {
            TimeSpan timeInterval = new TimeSpan(0, 0, System.Web.HttpContext.Current.Session.Timeout, 0, 0);
            System.Web.HttpContext.Current.Cache.Remove("ActiveYearSetting");
            // The cache is shared by all users of the application. The entry has a sliding expiry
            // of the session timeout in minutes, no absolute expiry, and NotRemovable priority,
            // which keeps it from being evicted under memory pressure.
            System.Web.HttpContext.Current.Cache.Insert("ActiveYearSetting", activeYearSetting, null, DateTime.MaxValue, timeInterval, System.Web.Caching.CacheItemPriority.NotRemovable, null);
        }



        validate = "alert('" + rm.GetString("Alert_Year_Setting_Saved_Successfully", ci) + ".')" + ";" +
                   "location.replace('Organization_YearSetting.aspx');";
        // location.replace reloads the page as a fresh GET, so the first-load path rebinds the
        // list with the new year. It also keeps the postback out of the browser history.
        Page.ClientScript.RegisterStartupScript(GetType(), "alertBox", validate, true);

        
    }
    /// <summary>
    /// Turns a dropdown value from "1" to "12" into its English month name, e.g. "10" gives
    /// "October"; any other input, such as the placeholder, is returned unchanged.
    /// </summary>
    private string GetMonthName(string selectedMonth)
    {
        switch (selectedMonth)
        {
            case "1":
                selectedMonth = "January";
                break;
            case "2":
                selectedMonth = "February";
                break;
            case "3":
                selectedMonth = "March";
                break;
            case "4":
                selectedMonth = "April";
                break;
            case "5":
                selectedMonth = "May";
                break;
            case "6":
                selectedMonth = "June";
                break;
            case "7":
                selectedMonth = "July";
                break;
            case "8":
                selectedMonth = "August";
                break;
            case "9":
                selectedMonth = "September";
                break;
            case "10":
                selectedMonth = "October";
                break;
            case "11":
                selectedMonth = "November";
                break;
            case "12":
                selectedMonth = "December";
                break;
        }
        return selectedMonth;
    }

    /// <summary>
    /// Action happens on SetCurrent Linkbutton Click
    /// Calling Function to Set Current Year
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    protected void btn_SetCurrentyear_Click1(object sender, EventArgs e)
    {
        string scriptvar;
        // Does nothing, with no message, when no list item is selected.
        if (lst_Currentyear.SelectedValue != "" && lst_Currentyear.SelectedValue != null)
        {
            UpdateYearSetting();
            // A new local instance used only for the active-year lookup below; it hides the field
            // of the same name.
            cls_Common objCommon = new cls_Common();

            DataSet ds_ActiveYear = new DataSet();
            string activeYearSetting = string.Empty;
            string startYear = string.Empty;
            string endYear = string.Empty;
            string startMonth = string.Empty;
            string endMonth = string.Empty;
            // Reads the active year again after activation, so the session values describe the
            // year just set.
            ds_ActiveYear = objCommon.GetYearsetting();
            if (ds_ActiveYear.Tables[0].Rows.Count > 0)
            {
                // These session keys are what the save handler reads as the holiday source and
                // what the rest of the session uses as the working date range.
                Session["YearSettingsId"] = Convert.ToInt32(ds_ActiveYear.Tables[0].Rows[0]["YearSettings_Id"]);
                Session["YearSettingFromDate"] = Convert.ToString(ds_ActiveYear.Tables[0].Rows[0]["YearSettingFromDate"]);
                Session["YearSettingToDate"] = Convert.ToString(ds_ActiveYear.Tables[0].Rows[0]["YearSettingToDate"]);
                startYear = ds_ActiveYear.Tables[0].Rows[0]["StartYear"].ToString();
                startMonth = ds_ActiveYear.Tables[0].Rows[0]["StartMonth"].ToString();
                endYear = ds_ActiveYear.Tables[0].Rows[0]["EndYear"].ToString();
                endMonth = ds_ActiveYear.Tables[0].Rows[0]["EndMonth"].ToString();
                activeYearSetting = startMonth + " " + startYear + " - " + endMonth + " " + endYear;


                String cacheItem = Convert.ToString(Cache["ActiveYearSetting"]);
                // Unlike the save handler, this overwrites the shared entry whenever it differs
                // from the newly active year.
                if (activeYearSetting != cacheItem)
                {
                    TimeSpan timeInterval = new TimeSpan(0, 0, System.Web.HttpContext.Current.Session.Timeout, 0, 0);
                    System.Web.HttpContext.Current.Cache.Remove("ActiveYearSetting");
                    System.Web.HttpContext.Current.Cache.Insert("ActiveYearSetting", activeYearSetting, null, DateTime.MaxValue, timeInterval, System.Web.Caching.CacheItemPriority.NotRemovable, null);
                }

            }  

            scriptvar = "";
            scriptvar += "<script language='javascript'>";
            scriptvar = scriptvar + "alert('" + rm.GetString("Alert_Year_setting_has_been_changed", ci) + "');"+
                      "location.replace('Organization_YearSetting.aspx');";
            scriptvar += "</script>";
            Page.RegisterStartupScript("AlertYearSettingExists", scriptvar);
        }
    }

    /// <summary>
    /// Action happens on Cancel Linkbutton Click
    /// Refreshes The page.
    /// </summary>
    /// <param name="sender">Instance of the sender</param>
    /// <param name="e">Event args</param>
    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        // A redirect to this same page drops all posted values and runs the first-load path again.
        Response.Redirect("Organization_YearSetting.aspx");
    }

    /// <summary>
    /// Action happens on Delete Linkbutton Click
    /// </summary>
    /// <param name="sender">Instance of the sender</param>
    /// <param name="e">Event args</param>
    protected void btn_DeleteYear_Click(object sender, EventArgs e)
    {
        Boolean deleteFlag = false;
        // An empty selection makes Convert.ToInt32 throw FormatException; the client-side messages
        // registered in Page_Load include one for this case.
        YearsettingId = Convert.ToInt32(lst_Currentyear.SelectedValue);

        // Uses type 'A' with the selected id. Only a zero count permits deletion; any other count
        // leaves the data untouched and shows the cannot-delete alert.
        int count = objYearSettingsEventData.CheckYearSettingExists("", "", 'A', YearsettingId);

        if (count == 0)
        {
            // The shift and holiday records tied to the id are removed before the year setting
            // record itself.
            objYearSettingsEventData.DeleteShiftHolidayYearSetting(YearsettingId);
            objYearSettingsEventData.DeleteYearSettingYearSetting(YearsettingId);

            deleteFlag = true;
        }
        else
        {
            //Alert to Inform
            string validate = rm.GetString("Alert_Year_Setting_cannot_be_deleted", ci);
            Page.ClientScript.RegisterStartupScript(GetType(), "alertBox", "alert('" + validate + "');", true);
        }

        if (deleteFlag == true)
        {
            //Alert to Inform
            string validate = "alert('" + rm.GetString("Alert_Year_Setting_Deleted_Successfully", ci) + ".')" + ";" +
                      "location.replace('Organization_YearSetting.aspx');";
            // Reloads through location.replace so the list rebinds without the deleted year.
            Page.ClientScript.RegisterStartupScript(GetType(), "alertBox", validate, true);
        }
    }

    #endregion

    #endregion
}
