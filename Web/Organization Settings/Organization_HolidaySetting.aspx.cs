/*
 * Shows and saves the organisation's limits on global and yearly (restricted) holidays for the
 * active year. On first load it checks page access, localizes the labels, fills in the counts of
 * holidays already defined and the stored limits, then reads the active year setting. If there is
 * no active year, a startup script alerts the user and moves them to the year setting page. The
 * hidden field hdnYearSettingId carries the active year id to btn_Add_Click. That handler refuses
 * limits below the holidays already in use before it calls InsertHolidaySettings. Page_Load
 * rebuilds rm and ci on every request, and every other method relies on them.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using BusinessAccessLayer;

public partial class Organization_Settings_Organization_HolidaySetting : Base.BasePage 
{
    #region Defined Class
    
    /// <summary>
    /// Data object for the holiday counts and limits; HolidaySettings reads through it on first
    /// load and btn_Add_Click reads and writes through it on save.
    /// </summary>
    HolidaySettingsEventData objHolidaysettings = new HolidaySettingsEventData();
    YearSettingsEventData objYearSettingsEventData=new YearSettingsEventData();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    DataSet ds_HolidaySetting = new DataSet();
    cls_Common objcommon = new cls_Common();

    #endregion

    #region Declaration
    
    /// <summary>
    /// count receives the restricted holiday count in btn_Add_Click.
    /// </summary>
    int YearSettingId, count;
    /// <summary>
    /// rm and ci are assigned in Page_Load on every request, postbacks included, so the click
    /// handler can build localized messages.
    /// </summary>
    System.Resources.ResourceManager rm;
    System.Globalization.CultureInfo ci;

    #endregion

    protected override void Page_Load(object sender, System.EventArgs e)
    {
        base.Page_Load(sender, e);
        string culture = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The resource base name comes from the session language, and the resources are loaded
        // from the App_GlobalResources assembly.
        rm = new System.Resources.ResourceManager(culture, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);

        if (Page.IsPostBack == false)
        {
            // The same id 52 is passed to objcommon.menu and to checkRights in UserRights.
            CheckPages(52);
            objcommon.menu("Configuration", "52");
            LoadStrings(ci);

            // The page validators run first. If they pass, a localized confirm dialog decides
            // whether the postback goes ahead; if they fail, "return false" cancels it.
            btn_Add.OnClientClick = "if(Page_ClientValidate()) return confirm('" + rm.GetString("Alert_AreyousureChangeHolidaySettings",ci) + "');" + "return false;";
            // Fills lbl_GlobalHoliday and lbl_Yearly, whose text btn_Add_Click later parses as the
            // counts in use.
            HolidaySettings();

            txt_GolbalHoliday.Focus();
            DataSet ds = objYearSettingsEventData.GetActiveYearSettings();
            // Only the first row of the active year result is used.
            if (ds.Tables[0].Rows.Count > 0)
            {
                if (ds.Tables[0].Rows[0]["YearSetting"] != System.DBNull.Value)
                {
                    lbl_ActiveYear.Text = "Year : " + ds.Tables[0].Rows[0]["YearSetting"].ToString();
                }
                if (ds.Tables[0].Rows[0]["YearSettings_Id"] != System.DBNull.Value)
                {
                    hdnYearSettingId.Value = Convert.ToString(ds.Tables[0].Rows[0]["YearSettings_Id"]);
                }
            }
            else
            {
                // With no active year, hdnYearSettingId stays empty, so the alert and
                // location.replace send the user to define a year first.
                string scriptstr = "";
                scriptstr += "<script language='javascript'>";
                scriptstr = scriptstr + "alert('" + rm.GetString("Alert_DefineYearSettinginOrganizationSettings",ci) + "');location.replace('../Organization Settings/Organization_YearSetting.aspx')";
                scriptstr += "</script>";
                this.Page.RegisterStartupScript("AlertHolidaySetting", scriptstr);

            }

            // The label text is passed back in, so a text such as "Year : April - March" comes out
            // with both month words replaced by their resource strings. An empty label is cleared.
            GetYearSetting(lbl_ActiveYear.Text);

            // Runs last because it may redirect away when the user lacks view rights.
            UserRights();
        }
        
    }

    /// <summary>
    /// Replaces each English month name found in the text with the resource string of the same key,
    /// checking each month in turn. Matching is a plain substring search, so a month word is
    /// replaced wherever it appears. Null or empty input clears the label.
    /// </summary>
    public void GetYearSetting(string ActiveYearSetting)
    {
        String yearSetting = ActiveYearSetting;

        if (yearSetting != null && yearSetting != "")
        {
            lbl_ActiveYear.Text = yearSetting;

            if (lbl_ActiveYear.Text.Contains("January"))
            {
                lbl_ActiveYear.Text = lbl_ActiveYear.Text.Replace("January", rm.GetString("January",ci));
            }
            if (lbl_ActiveYear.Text.Contains("February"))
            {
                lbl_ActiveYear.Text = lbl_ActiveYear.Text.Replace("February", rm.GetString("February",ci));
            }
            if (lbl_ActiveYear.Text.Contains("March"))
            {
                lbl_ActiveYear.Text = lbl_ActiveYear.Text.Replace("March", rm.GetString("March",ci));
            }
            if (lbl_ActiveYear.Text.Contains("April"))
            {
                lbl_ActiveYear.Text = lbl_ActiveYear.Text.Replace("April", rm.GetString("April",ci));
            }
            if (lbl_ActiveYear.Text.Contains("May"))
            {
                lbl_ActiveYear.Text = lbl_ActiveYear.Text.Replace("May", rm.GetString("May",ci));
            }
            if (lbl_ActiveYear.Text.Contains("June"))
            {
                lbl_ActiveYear.Text = lbl_ActiveYear.Text.Replace("June", rm.GetString("June",ci));
            }
            if (lbl_ActiveYear.Text.Contains("July"))
            {
                lbl_ActiveYear.Text = lbl_ActiveYear.Text.Replace("July", rm.GetString("July",ci));
            }
            if (lbl_ActiveYear.Text.Contains("August"))
            {
                lbl_ActiveYear.Text = lbl_ActiveYear.Text.Replace("August", rm.GetString("August",ci));
            }
            if (lbl_ActiveYear.Text.Contains("September"))
            {
                lbl_ActiveYear.Text = lbl_ActiveYear.Text.Replace("September", rm.GetString("September",ci));
            }
            if (lbl_ActiveYear.Text.Contains("October"))
            {
                lbl_ActiveYear.Text = lbl_ActiveYear.Text.Replace("October", rm.GetString("October",ci));
            }
            if (lbl_ActiveYear.Text.Contains("November"))
            {
                lbl_ActiveYear.Text = lbl_ActiveYear.Text.Replace("November", rm.GetString("November",ci));
            }
            if (lbl_ActiveYear.Text.Contains("December"))
            {
                lbl_ActiveYear.Text = lbl_ActiveYear.Text.Replace("December", rm.GetString("December",ci));
            }
        }
        else
        {
            lbl_ActiveYear.Text = string.Empty;
        }

    }

 
    /// <summary>
    /// Shows the number of holidays already defined next to the maxima stored in the first settings
    /// row. If the call fails, the controls keep whatever they held before and the page still
    /// loads.
    /// </summary>
    private void HolidaySettings()
    {
        try
        {
            lbl_GlobalHoliday.Text = Convert.ToString(objHolidaysettings.GetNumberofGlobalHolidays());
            lbl_Yearly.Text = Convert.ToString(objHolidaysettings.GetNumberofYearlyHolidays());

            ds_HolidaySetting = objHolidaysettings.GetHolidaySettings();

            // Without a settings row the text boxes stay blank, and the required field validators
            // then block saving until values are entered.
            if (ds_HolidaySetting.Tables[0].Rows.Count > 0)
            {
                txt_GolbalHoliday.Text = Convert.ToString(ds_HolidaySetting.Tables[0].Rows[0]["Global_Maxdays"]);
                txt_YearlyHoliday.Text = Convert.ToString(ds_HolidaySetting.Tables[0].Rows[0]["Yearly_Maxdays"]);
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Fills headers, labels, validator messages and the save button text (prefixed with two
    /// non-breaking spaces) from the resources for the given culture.
    /// </summary>
    private void LoadStrings(System.Globalization.CultureInfo ci)
    {
        lbl_Header.Text=rm.GetString("Menu_OrganizationSettings_HolidaySetting",ci);        
                
        lbl_maxGolbalHoliday.Text= rm.GetString("HolidaySetting_MaxNoOfGlobalHolidays",ci);        
        lbl_MaxRestrictedHoliday1.Text = rm.GetString("HolidaySetting_MaxNoOfRestrictedHolidays",ci);
        lbl_definedGlobalholiday.Text = rm.GetString("HolidaySetting_NoOfDefinedGlobalHolidays",ci);
        lbl_definedRestrictedHoliday.Text = rm.GetString("HolidaySetting_NoOfDefinedRestrictedHolidays",ci);
        lblPerYear.Text = rm.GetString("Label_PerYear",ci);
        lblPerYear2.Text = rm.GetString("Label_PerYear",ci);
        
        btn_Add.Text= "&nbsp;&nbsp;" + rm.GetString("btn_Save",ci);

        rngValidateGlobalHoliday.ErrorMessage = rm.GetString("Validator_rngValidateGlobalHoliday",ci);
        rngValidateRestrictedHoliday.ErrorMessage = rm.GetString("Validator_rngValidateRestrictedHoliday",ci);
        RequiredFieldValidator1.ErrorMessage = rm.GetString("ReqField_GlobalHoliday_HolidaySettings", ci);
        RequiredFieldValidator2.ErrorMessage = rm.GetString("ReqField_RestrictedHoliday_HolidaySettings", ci);
        rngValidateGlobalHoliday.ErrorMessage = rm.GetString("Validator_rngValidateGlobalHoliday", ci);
        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
        
        
    }
    #region User Rights

    /// <summary>
    /// Reads the rights for page 52 for the session's user group. If there is no row, or viewPrv is
    /// null or 0, the user is sent to the landing page. The save button is shown only when addPrv
    /// is exactly 1.
    /// </summary>
    public void UserRights()
    {
        
        try
        {
            //This method returns all the rights for a user
            ds_Checkuser = objCheckUser.checkRights(52, Convert.ToInt32(Session["userGroup_Id"]), "");


            if (ds_Checkuser.Tables[0].Rows.Count > 0)
            {
                if ((ds_Checkuser.Tables[0].Rows[0]["viewPrv"] == System.DBNull.Value) || (Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 0))
                    Response.Redirect("OrganizationLandingPage.aspx");

                if (ds_Checkuser.Tables[0].Rows[0]["addPrv"] != System.DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["addPrv"]) == 1)
                {
                    btn_Add.Visible = true;
                }
                else
                {
                    btn_Add.Visible = false;

                }
            }
            else
            {
                Response.Redirect("OrganizationLandingPage.aspx");


            }

        }
        catch
        {
        }
 
    }
    #endregion

    /// <summary>
    /// The new global maximum may not be below the number of global holidays already defined. For
    /// example, lbl_GlobalHoliday "10" with txt_GolbalHoliday "8" shows an error and saves nothing,
    /// while "10" and "10" passes. The restricted count read from the data object is then checked
    /// against the yearly maximum the same way. Only after both checks are the limits stored.
    /// </summary>
    protected void btn_Add_Click(object sender, EventArgs e)
    {
        try
        {

            if (Convert.ToInt32(lbl_GlobalHoliday.Text) > Convert.ToInt32(txt_GolbalHoliday.Text))
            {
                lblError.Text = rm.GetString("HolidaySetting_NoOfMaxGlobalHolidays_NoOfDefinedGlobalHolidays",ci);
                return;
            }
            count = objHolidaysettings.GetNumberOfRestrictedHolidaysCount();

            if (count > Convert.ToInt32(txt_YearlyHoliday.Text))
            {
                lblError.Text = rm.GetString("HolidaySetting_Restricted_Holidays_InUse",ci);
                return;
            }
            // Convert.ToInt16 throws for values above 32767, and Convert.ToInt32 throws for an
            // empty hdnYearSettingId. Both exceptions reach the catch below and are shown through
            // Message.
            objHolidaysettings.InsertHolidaySettings(Convert.ToInt16(txt_GolbalHoliday.Text), Convert.ToInt16(txt_YearlyHoliday.Text), Convert.ToInt32(hdnYearSettingId.Value));


            lblError.Text = "";

            // location.replace reloads the page as a fresh request, so the first-load branch of
            // Page_Load shows the saved values again.
            string script = "alert('" + rm.GetString("Alert_Holiday_Setting_Saved_Successfully",ci) + "');location.replace('Organization_HolidaySetting.aspx');";
            this.Page.ClientScript.RegisterStartupScript(GetType(), "alertBox", script, true);
        }
        catch (Exception ex) 
        {
            Message(ex.ToString());
        }
    }
}
