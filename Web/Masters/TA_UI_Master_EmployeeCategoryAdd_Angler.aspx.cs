/*
 * Adds a new employee category, with its weekly, Saturday, daily and Armis work-hour limits and a
 * flexible-timings flag. Page_Load sets the localized resources, applies the page's add-right
 * check, and then uses a license lookup to choose between a 3-field and a 5-field form. In the
 * 3-field form the Saturday and Armis inputs are hidden and given fixed values. btn_save_Click
 * runs a duplicate check, parses and range-checks the hour fields, and then inserts the category
 * through InsertUpdate_Angler. On success the user is sent to the category list page.
 */
#region NameSpaces
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Profile;
using System.Windows;
using System.Data;
using System.Net.Mail;
using System.Threading;
using System.Resources;
using System.Reflection;
using System.Globalization;
using Base;
#endregion

public partial class Masters_TA_UI_Master_EmployeeCategoryAdd_Angler : BasePage
{
    #region Declarations
    /// <summary>
    /// Reused by UserRights, which stores the returned rights set in ds_Checkuser.
    /// </summary>
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    /// <summary>
    /// Collects the startup script that passes the localized maximum-length message to the client
    /// MaxLengthh function.
    /// </summary>
    string strSetAlert;
    cls_Common objcommon = new cls_Common();
    private ResourceManager rm;
    private CultureInfo ci;
    
    /// <summary>
    /// This flag bit is used for Payroll Configuration, if enabled Saturday Hours will appear, else hidden
    /// Armis Hours will appear also.
    /// </summary>
    private int payrollConfig;
    #region Method
    #region PROFILE PROPERTY
    /// <summary>
    /// To get user profile from base
    /// </summary>
    protected DefaultProfile Profile
    {
        get { return Context.Profile as DefaultProfile; }
    }
    /// <summary>
    /// To Get global.asax from base
    /// </summary>
    protected ASP.global_asax ApplicationInstance
    {
        get { return Context.ApplicationInstance as ASP.global_asax; }
    }
    #endregion
    /// <summary>
    /// This event is to place all other Initialisations
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        #region Initialisation of Local Language To Resource Files
        // The active language from the session names the resource set that App_GlobalResources
        // loads, so every later rm.GetString lookup depends on this line.
        string source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        #endregion
        #region SiteMapProvider
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        #endregion
        // LoadStrings must run before the license branch below, because it resets
        // lbl_IndicatesMandatoryFields and lbl_MonToSatWorkHrs. The branch then appends to or
        // replaces them. Because the label is reset on every request, the appended count does not
        // build up across postbacks.
        LoadStrings(ci);
        // A group without the add right for page 94 is redirected here, before the form is
        // prepared.
        UserRights();

        txtCategory.Focus();

        if (Page.IsPostBack == false)
        {
            strSetAlert += "<script language='javascript'>";
            strSetAlert = strSetAlert + "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
            strSetAlert += "</script>";
            Page.RegisterStartupScript("MaxLengthh", strSetAlert);

            objcommon.menu("EmployeeMaster", "94");
        }

        // A result of 0 selects the reduced form, and any other value keeps all five mandatory
        // hour fields visible.
        payrollConfig = objcommon.CheckPageExistsInLicense(185);
        if (payrollConfig == 0)
        {
            divSatWorkHrs.Style.Add("display", "none");
            divArmisHrs.Style.Add("display", "none");
            lbl_IndicatesMandatoryFields.Text = lbl_IndicatesMandatoryFields.Text + " (3 No.)";
            lbl_MonToSatWorkHrs.Text = rm.GetString("Master_Category_MondayToSaturday", ci);
            // The hidden fields still get parseable values, so btn_save_Click can convert them and
            // stores Saturday as 0 and Armis as 48.
            txt_SatWorkHrs.Text = "0";
            txt_ArmisHrs.Text = "48";
        }
        else
        {
            lbl_IndicatesMandatoryFields.Text = lbl_IndicatesMandatoryFields.Text + " (5 No.)";
            lbl_MonToSatWorkHrs.Text = rm.GetString("Master_Category_MondayToSaturday_Angler", ci);
        }
    }

    /// <summary>
    /// This event is to check for user rights, to block other pages to access
    /// this page, the current page is redirected to Master Landing Page
    /// </summary>
    private void UserRights()
    {
        // The "addPrv" argument asks for rows only where the group holds the add right, so an
        // empty first table means no access.
        ds_Checkuser = objCheckUser.checkRights(94, Convert.ToInt32(Session["userGroup_Id"]), "addPrv");
        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("MasterLandingPage.aspx");
        }

    }
    /// <summary>
    /// This event is to perform insert operation for the datafields on the saved button click
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btn_save_Click(object sender, EventArgs e)
    {
        int intType = 0;
        // With no CatID in the query string, Convert.ToInt32 on null gives 0.
        intType = Convert.ToInt32(Request.QueryString["CatID"]);
        // Single quotes are doubled before the name goes to CheckDuplicate, and the insert call
        // repeats the same transformation.
        string strCategory = Convert.ToString(txtCategory.Text.Trim().Replace("'","''"));
        DataSet _ds1 = new DataSet();
        CategoryEventData _objlicen = new CategoryEventData();
        // The duplicate lookup runs before any hour validation, but its result is only acted on
        // after all the range checks pass.
        _ds1 = _objlicen.CheckDuplicate("I", strCategory, intType);

        //Hours calculation starts

        //for flexible timings
        bool bolFlexibleTimings = false;

        string strMondayToSaturdayWorkHrs = Convert.ToString(txt_MonToSatWorkHrs.Text.Trim());
        
        string strWeekdayWorkHrs = Convert.ToString(txt_WeekdayWorkHrs.Text.Trim());

        // A colon is turned into a decimal point, so "8:30" becomes 8.30 rather than 8.5. The
        // Armis field below is converted without this replacement.
        decimal MonToSatWorkHrs = Convert.ToDecimal(strMondayToSaturdayWorkHrs.Replace(':', '.'));

        decimal WeekdayWorkHrs = Convert.ToDecimal(strWeekdayWorkHrs.Replace(':', '.'));

        decimal ArmisWorkHrs = Convert.ToDecimal(txt_ArmisHrs.Text.Trim());

        decimal SatWorkHrs = Convert.ToDecimal(txt_SatWorkHrs.Text.Trim().Replace(':', '.'));
        //Hours Calculation ends

        //Checking for the hours specified - 168 Hrs for a week, 24 Hrs for daily

        if (MonToSatWorkHrs <= 0)
        {
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('Minimum Mandatory Cumulative Work Hrs Per Week should not be Lesser than 0');", true);
            return;
        }

        if (MonToSatWorkHrs > 168)
        {
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('Minimum Mandatory Cumulative Work Hrs Per Week should be Lesser than 168 Hrs');", true);
            return;
        }

        if (WeekdayWorkHrs > 24)
        {
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('Daily Minimum Working Hrs should be lesser than 24 Hrs');", true);
            return;
        }

        if (rbtnFlexibleYes.Checked)
        {
            bolFlexibleTimings = true;
        }

        // When the lookup returns no tables, neither the duplicate alert nor the insert happens,
        // and the page posts back silently.
        if (_ds1.Tables.Count > 0)
        {
            if (_ds1.Tables[0].Rows.Count > 0)
            {

                ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + rm.GetString("Alert_EmployeeCategoryalreadyexists", ci) + "');", true); //"Employee Category already exists"
                return;
            }
            else
            {
                _objlicen.InsertUpdate_Angler("I", txtCategory.Text.Trim().Replace("'","''"), Convert.ToString(Session["EmpAutoID"]), intType, bolFlexibleTimings, MonToSatWorkHrs, SatWorkHrs, WeekdayWorkHrs, ArmisWorkHrs);
                string strtest;
                strtest = "";
                strtest += "<script language='javascript'>";
                strtest = strtest + "alert('" + rm.GetString("Alert_EmployeeCategorysavedsuccessfully", ci) + "');";// Employee Category saved successfully
                strtest += "location.replace('TA_UI_Master_EmployeeCategorylist.aspx');";
                strtest += "</script>";
                // The script already carries its own script tags, so addScriptTags is false. The
                // success alert is followed by location.replace to the list page.
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", strtest, false);
                return;
            }
        }
    }

    /// <summary>
    /// This event is to perform all language translation for the controls in this page
    /// </summary>
    /// <param name="ci"></param>
    private void LoadStrings(CultureInfo ci)
    {
        lbl_Category.Text = rm.GetString("Master_Category", ci);
        lbl_Header.Text = rm.GetString("Master_Category", ci);
        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
        // The non-breaking spaces pad the button captions and are part of the text set on the
        // control.
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        lbl_WeekdayWorkHrs.Text = rm.GetString("Master_Category_WeekDay", ci);
        btn_save.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        RequiredFieldValidator3.ErrorMessage = rm.GetString("Validator_EnterCategory", ci);

        lblFlexibleTimings.Text = rm.GetString("FlexibleTimings", ci);
        rbtnFlexibleYes.Text = rm.GetString("Yes", ci);
        // The "No" radio button reuses the grid's localized false label.
        rbtnFlexibleNo.Text = rm.GetString("Grid_False", ci);

        lbl_SatWorkHrs.Text = rm.GetString("Master_Category_Saturday", ci);

        lblArmisHrs.Text = rm.GetString("Master_Category_ArmisMinWorkHrs", ci);
    }

    /// <summary>
    /// This event is to redirect the page to Employee Category List Page
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        // Only the redirect runs here, so nothing entered on the form is saved.
        Response.Redirect("TA_UI_Master_EmployeeCategorylist.aspx");
    }

    #endregion

    #endregion
}
