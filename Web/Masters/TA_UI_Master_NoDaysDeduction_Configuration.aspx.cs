/*
 * Edits deduction-day bands in three groups: late entry (six bands), Armis (five bands) and work
 * hours (six bands). Each band is a start time, an end time and a decimal day value, each held in
 * its own text box. On first load the page sets up the menu, stores the session time format in a
 * hidden field and fills the boxes from the first row of each of three result tables. Every
 * request, postbacks included, first checks the user group's add right and redirects when it is
 * missing. Save turns each time box into whole minutes and each value box into a decimal, calls
 * one insert per group, and shows a success alert only when all three inserts return non-zero.
 */
#region  Headers
using System;
using System.Data;
using System.Resources;
using System.Globalization;
using System.Web;

#endregion
public partial class Masters_TA_UI_Master_NoDaysDeduction_Configuration  : Base.BasePage
{
    #region User defined classes

    /// <summary>
    /// Reads all three band groups through GetConfigurationDetails and writes them through one
    /// insert method per group; the insert return values decide which alert is shown.
    /// </summary>
    PayrollConfiguration_Angler objpayroll = new PayrollConfiguration_Angler();
    /// <summary>
    /// Used here only to set up the Configuration menu on first load.
    /// </summary>
    cls_Common objClassCommon = new cls_Common();
    /// <summary>
    /// Performs the rights lookup that UserRights runs on every request.
    /// </summary>
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    
    #endregion

    #region Local Variable
    ResourceManager rm;
    CultureInfo ci;
    /// <summary>
    /// Holds the latest rights lookup result; UserRights replaces it on each request.
    /// </summary>
    DataSet ds_Checkuser = new DataSet();
    #endregion

    protected override void  Page_Load(object sender, EventArgs e)
    {
        // The base page load runs before the rights check and before any control is filled.
        base.Page_Load(sender, e);
        // A missing session value converts to an empty provider name.
        this.site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        // This runs before the IsPostBack test, so a postback from a user without the right is
        // redirected before the Save handler can run.
        UserRights();
        // Boxes are filled only on first load, so values typed before a postback are not
        // overwritten by the stored ones when Save runs.
        if (!Page.IsPostBack)
            {
                // The same screen number is also passed to the rights check in UserRights.
                objClassCommon.menu("Configuration", "185");
            // Copies the session time format into the hidden field on first load only; the field's
            // value comes back with each form post after that.
            hdfLateEntry.Value = Convert.ToString(Session["ITimeFormat"]);
                // Fills the boxes from stored values, so an unchanged save writes back what was
                // loaded.
                LoadConfigurationDetails();
            }

        }
    
    #region Load Strings
    void LoadStrings(System.Globalization.CultureInfo ci)
    {
      
    }

    protected void btn_Save_Click(object sender, EventArgs e)
    {
  
           // Nothing is saved unless every validator on the page passed; text that TimeSpan.Parse
           // or Convert.ToDecimal cannot read still throws here.
           if (Page.IsValid) {

               // Receives the insert result for the late-entry group; zero counts as failure in
               // the check below.
               int TempLateEntryNoDays;          
            
               // Arguments go in band order: start minutes, end minutes and day value, taken from
               // boxes 1, 2, Value1, then 3, 4, Value2, and so on. Each time box becomes minutes
               // through TimeSpan.Parse(...).TotalMinutes and then Convert.ToInt16, so "01:30"
               // gives 90. Seconds create fractions that round to even: "00:10:30" (10.5) gives
               // 10, while "00:11:30" (11.5) gives 12.
               TempLateEntryNoDays = objpayroll.InsertPayrollConfiguration_LateEntry(Convert.ToInt16(TimeSpan.Parse(TxtLateIN1.Text).TotalMinutes), 
                                                                                                                                                                                Convert.ToInt16(TimeSpan.Parse(TxtLateIN2.Text).TotalMinutes),
                                                                                                                                                                                Convert.ToDecimal(TxtLateInValue1.Text),
                                                                                                                                                                                Convert.ToInt16(TimeSpan.Parse(TxtLateIN3.Text).TotalMinutes), 
                                                                                                                                                                                Convert.ToInt16(TimeSpan.Parse(TxtLateIN4.Text).TotalMinutes),
                                                                                                                                                                                Convert.ToDecimal(TxtLateInValue2.Text),
                                                                                                                                                                                Convert.ToInt16(TimeSpan.Parse(TxtLateIN5.Text).TotalMinutes), 
                                                                                                                                                                                Convert.ToInt16(TimeSpan.Parse(TxtLateIN6.Text).TotalMinutes),
                                                                                                                                                                                Convert.ToDecimal(TxtLateInValue3.Text),
                                                                                                                                                                                Convert.ToInt16(TimeSpan.Parse(TxtLateIN7.Text).TotalMinutes),
                                                                                                                                                                                Convert.ToInt16(TimeSpan.Parse(TxtLateIN8.Text).TotalMinutes),
                                                                                                                                                                                Convert.ToDecimal(TxtLateInValue4.Text),
                                                                                                                                                                                Convert.ToInt16(TimeSpan.Parse(TxtLateIN9.Text).TotalMinutes),
                                                                                                                                                                                Convert.ToInt16(TimeSpan.Parse(TxtLateIN10.Text).TotalMinutes),
                                                                                                                                                                                Convert.ToDecimal(TxtLateInValue5.Text),
                                                                                                                                                                                Convert.ToInt16(TimeSpan.Parse(TxtLateIN11.Text).TotalMinutes),
                                                                                                                                                                                Convert.ToInt16(TimeSpan.Parse(TxtLateIN12.Text).TotalMinutes),
                                                                                                                                                                                Convert.ToDecimal(TxtLateInValue6.Text));

               // Receives the Armis insert result; it is checked together with the other two
               // results.
               int TempArmisNoDays;
               // Armis has only five bands, so this call takes fifteen arguments, compared with
               // eighteen for the other two groups. Any time over 32767 minutes, such as
               // "23.00:00" (33120 minutes), makes Convert.ToInt16 throw OverflowException. Value
               // boxes are read with the current culture's number format.
               TempArmisNoDays = objpayroll.InsertPayrollConfiguration_Armis(Convert.ToInt16(TimeSpan.Parse(TxtArmis1.Text).TotalMinutes),
                                                                                                                                                                                Convert.ToInt16(TimeSpan.Parse(TxtArmis2.Text).TotalMinutes),
                                                                                                                                                                                Convert.ToDecimal(TxtArmisValue1.Text),
                                                                                                                                                                                Convert.ToInt16(TimeSpan.Parse(TxtArmis3.Text).TotalMinutes), 
                                                                                                                                                                                Convert.ToInt16(TimeSpan.Parse(TxtArmis4.Text).TotalMinutes),
                                                                                                                                                                                Convert.ToDecimal(TxtArmisValue2.Text),
                                                                                                                                                                                Convert.ToInt16(TimeSpan.Parse(TxtArmis5.Text).TotalMinutes), 
                                                                                                                                                                                Convert.ToInt16(TimeSpan.Parse(TxtArmis6.Text).TotalMinutes),
                                                                                                                                                                                Convert.ToDecimal(TxtArmisValue3.Text),
                                                                                                                                                                                Convert.ToInt16(TimeSpan.Parse(TxtArmis7.Text).TotalMinutes),
                                                                                                                                                                                Convert.ToInt16(TimeSpan.Parse(TxtArmis8.Text).TotalMinutes),
                                                                                                                                                                                Convert.ToDecimal(TxtArmisValue4.Text),
                                                                                                                                                                                Convert.ToInt16(TimeSpan.Parse(TxtArmis9.Text).TotalMinutes),
                                                                                                                                                                                Convert.ToInt16(TimeSpan.Parse(TxtArmis10.Text).TotalMinutes),
                                                                                                                                                                                Convert.ToDecimal(TxtArmisValue5.Text));

               // Receives the work-hours insert result; zero counts as failure.
               int TempWorkHoursNoDays;
               // Work-hours bands use the same six-band layout and conversion as late entry, from
               // boxes TxtWorkHrs1 to TxtWorkHrs12 and TxtWorkHrsValue1 to TxtWorkHrsValue6.
               TempWorkHoursNoDays = objpayroll.InsertPayrollConfiguration_WorkHours(Convert.ToInt16(TimeSpan.Parse(TxtWorkHrs1.Text).TotalMinutes),
                                                                                                                                                                                Convert.ToInt16(TimeSpan.Parse(TxtWorkHrs2.Text).TotalMinutes),
                                                                                                                                                                                Convert.ToDecimal(TxtWorkHrsValue1.Text),
                                                                                                                                                                                Convert.ToInt16(TimeSpan.Parse(TxtWorkHrs3.Text).TotalMinutes), 
                                                                                                                                                                                Convert.ToInt16(TimeSpan.Parse(TxtWorkHrs4.Text).TotalMinutes),
                                                                                                                                                                                Convert.ToDecimal(TxtWorkHrsValue2.Text),
                                                                                                                                                                                Convert.ToInt16(TimeSpan.Parse(TxtWorkHrs5.Text).TotalMinutes), 
                                                                                                                                                                                Convert.ToInt16(TimeSpan.Parse(TxtWorkHrs6.Text).TotalMinutes),
                                                                                                                                                                                Convert.ToDecimal(TxtWorkHrsValue3.Text),
                                                                                                                                                                                Convert.ToInt16(TimeSpan.Parse(TxtWorkHrs7.Text).TotalMinutes),
                                                                                                                                                                                Convert.ToInt16(TimeSpan.Parse(TxtWorkHrs8.Text).TotalMinutes),
                                                                                                                                                                                Convert.ToDecimal(TxtWorkHrsValue4.Text),
                                                                                                                                                                                Convert.ToInt16(TimeSpan.Parse(TxtWorkHrs9.Text).TotalMinutes),
                                                                                                                                                                                Convert.ToInt16(TimeSpan.Parse(TxtWorkHrs10.Text).TotalMinutes),
                                                                                                                                                                                Convert.ToDecimal(TxtWorkHrsValue5.Text),
                                                                                                                                                                                Convert.ToInt16(TimeSpan.Parse(TxtWorkHrs11.Text).TotalMinutes),
                                                                                                                                                                                Convert.ToInt16(TimeSpan.Parse(TxtWorkHrs12.Text).TotalMinutes),
                                                                                                                                                                                Convert.ToDecimal(TxtWorkHrsValue6.Text));


               // All three inserts have already run before any result is checked, so a zero from
               // one does not stop the others; any single zero produces the error alert.
               if ((TempLateEntryNoDays != 0) && (TempArmisNoDays != 0) && (TempWorkHoursNoDays != 0))
                {
                    // Both branches register under the same key, and only one branch runs per
                    // click, so exactly one alert is shown after the postback.
                    string script1 = "alert('Armis, LateEntry, WorkHours deduction days configuration saved successfully.');";
                    Page.ClientScript.RegisterStartupScript(GetType(), "alertBox", script1, true);
                }

                else
                {
                    // The message does not say which of the three groups returned zero.
                    string script1 = "alert('Error on saving the configuration settings.');";
                    Page.ClientScript.RegisterStartupScript(GetType(), "alertBox", script1, true);
                }

    }
     }

    /// <summary>
    /// Expects at least three tables in the order late entry, Armis, work hours, and reads only row
    /// 0 of each. A missing table index throws, while an empty table leaves that group's boxes
    /// unchanged.
    /// </summary>
    protected void LoadConfigurationDetails()
    {
        DataSet ds = new DataSet();

        // The three groups share one fetch, so one call fills every box on the page.
        ds = objpayroll.GetConfigurationDetails();


        //LateEntry
        if (ds.Tables[0].Rows.Count > 0)
        {
            // Columns repeat per band number (StartTimeN, EndTimeN, DayN), and each band uses two
            // consecutive time boxes and one value box. Save parses this same text with
            // TimeSpan.Parse, so saving without edits needs each time column to render as text
            // that TimeSpan.Parse accepts.
            TxtLateIN1.Text = ds.Tables[0].Rows[0]["StartTime1"].ToString();
            TxtLateIN2.Text = ds.Tables[0].Rows[0]["EndTime1"].ToString();
            // Day values render with the column's own ToString, and Save reads them back with
            // Convert.ToDecimal.
            TxtLateInValue1.Text = ds.Tables[0].Rows[0]["Day1"].ToString();
            TxtLateIN3.Text = ds.Tables[0].Rows[0]["StartTime2"].ToString();
            TxtLateIN4.Text = ds.Tables[0].Rows[0]["EndTime2"].ToString();
            TxtLateInValue2.Text = ds.Tables[0].Rows[0]["Day2"].ToString();
            TxtLateIN5.Text = ds.Tables[0].Rows[0]["StartTime3"].ToString();
            TxtLateIN6.Text = ds.Tables[0].Rows[0]["EndTime3"].ToString();
            TxtLateInValue3.Text = ds.Tables[0].Rows[0]["Day3"].ToString();
            TxtLateIN7.Text = ds.Tables[0].Rows[0]["StartTime4"].ToString();
            TxtLateIN8.Text = ds.Tables[0].Rows[0]["EndTime4"].ToString();
            TxtLateInValue4.Text = ds.Tables[0].Rows[0]["Day4"].ToString();
            TxtLateIN9.Text = ds.Tables[0].Rows[0]["StartTime5"].ToString();
            TxtLateIN10.Text = ds.Tables[0].Rows[0]["EndTime5"].ToString();
            TxtLateInValue5.Text = ds.Tables[0].Rows[0]["Day5"].ToString();
            TxtLateIN11.Text = ds.Tables[0].Rows[0]["StartTime6"].ToString();
            TxtLateIN12.Text = ds.Tables[0].Rows[0]["EndTime6"].ToString();
            TxtLateInValue6.Text = ds.Tables[0].Rows[0]["Day6"].ToString();
        }

        //Amis

        if (ds.Tables[1].Rows.Count > 0)
        {
            // The Armis table is read only up to band 5, which matches its fifteen-argument
            // insert.
            TxtArmis1.Text = ds.Tables[1].Rows[0]["StartTime1"].ToString();
            TxtArmis2.Text = ds.Tables[1].Rows[0]["EndTime1"].ToString();
            TxtArmisValue1.Text = ds.Tables[1].Rows[0]["Day1"].ToString();
            TxtArmis3.Text = ds.Tables[1].Rows[0]["StartTime2"].ToString();
            TxtArmis4.Text = ds.Tables[1].Rows[0]["EndTime2"].ToString();
            TxtArmisValue2.Text = ds.Tables[1].Rows[0]["Day2"].ToString();
            TxtArmis5.Text = ds.Tables[1].Rows[0]["StartTime3"].ToString();
            TxtArmis6.Text = ds.Tables[1].Rows[0]["EndTime3"].ToString();
            TxtArmisValue3.Text = ds.Tables[1].Rows[0]["Day3"].ToString();
            TxtArmis7.Text = ds.Tables[1].Rows[0]["StartTime4"].ToString();
            TxtArmis8.Text = ds.Tables[1].Rows[0]["EndTime4"].ToString();
            TxtArmisValue4.Text = ds.Tables[1].Rows[0]["Day4"].ToString();
            TxtArmis9.Text = ds.Tables[1].Rows[0]["StartTime5"].ToString();
            TxtArmis10.Text = ds.Tables[1].Rows[0]["EndTime5"].ToString();
            TxtArmisValue5.Text = ds.Tables[1].Rows[0]["Day5"].ToString();
        }

        //WorkHours

        if (ds.Tables[2].Rows.Count > 0)
        {
            // Work hours read six bands, the same as late entry, from the third table.
            TxtWorkHrs1.Text = ds.Tables[2].Rows[0]["StartTime1"].ToString();
            TxtWorkHrs2.Text = ds.Tables[2].Rows[0]["EndTime1"].ToString();
            TxtWorkHrsValue1.Text = ds.Tables[2].Rows[0]["Day1"].ToString();
            TxtWorkHrs3.Text = ds.Tables[2].Rows[0]["StartTime2"].ToString();
            TxtWorkHrs4.Text = ds.Tables[2].Rows[0]["EndTime2"].ToString();
            TxtWorkHrsValue2.Text = ds.Tables[2].Rows[0]["Day2"].ToString();
            TxtWorkHrs5.Text = ds.Tables[2].Rows[0]["StartTime3"].ToString();
            TxtWorkHrs6.Text = ds.Tables[2].Rows[0]["EndTime3"].ToString();
            TxtWorkHrsValue3.Text = ds.Tables[2].Rows[0]["Day3"].ToString();
            TxtWorkHrs7.Text = ds.Tables[2].Rows[0]["StartTime4"].ToString();
            TxtWorkHrs8.Text = ds.Tables[2].Rows[0]["EndTime4"].ToString();
            TxtWorkHrsValue4.Text = ds.Tables[2].Rows[0]["Day4"].ToString();
            TxtWorkHrs9.Text = ds.Tables[2].Rows[0]["StartTime5"].ToString();
            TxtWorkHrs10.Text = ds.Tables[2].Rows[0]["EndTime5"].ToString();
            TxtWorkHrsValue5.Text = ds.Tables[2].Rows[0]["Day5"].ToString();
            TxtWorkHrs11.Text = ds.Tables[2].Rows[0]["StartTime6"].ToString();
            TxtWorkHrs12.Text = ds.Tables[2].Rows[0]["EndTime6"].ToString();
            TxtWorkHrsValue6.Text = ds.Tables[2].Rows[0]["Day6"].ToString();

        }
    }
    #endregion

    #region User Rights

    /// <summary>
    /// Checks the add privilege of the session user group for the screen number also used for the
    /// menu. A missing group id converts to 0 and is checked as group 0.
    /// </summary>
    private void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(185, Convert.ToInt32(Session["userGroup_Id"]), "addPrv");
        // An empty first table means no right was found; the redirect then ends the request before
        // any control is filled or saved.
        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("MasterLandingPage.aspx");
        }
    }


    #endregion

}
