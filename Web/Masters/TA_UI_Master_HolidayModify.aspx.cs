/*
 * Lets a user edit one stored holiday, picked by the Holiday_Id query string, and save it for the
 * active policy year. On first load, Page_Load sets localized text, checks modify rights, sends
 * alert strings to client script, reads the year settings, fills the form from the stored record
 * and builds the organization-level tree. On save, the server validators CompareDate,
 * CompareCurrentdate and CompareTodate decide Page.IsValid. btn_modify_Click then converts the
 * dates, checks the year bounds, duplicates, temporary weekdays and the global limit, turns the
 * checked tree levels into XML and calls UpdateHolidayDetails. A new page instance serves each
 * request, so Page_Load refills the fields on every postback before any click handler reads them.
 */
using System;
using System.Data;
using System.Resources;
using System.IO;
using System.Globalization;
using System.Threading;
using System.Text;
using System.Collections;
using System.Reflection;
using System.Security.Cryptography;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class Masters_TA_UI_HolidayModify : Base.BasePage
{
    #region Variables declaration
    private AddlWeekOffEventData objAddlWeekOff = new AddlWeekOffEventData();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    /// <summary>
    /// Built in Page_Load from the session's resource base name; every localized string on the page
    /// is read through it together with ci.
    /// </summary>
    ResourceManager rm;
    /// <summary>
    /// The current thread culture, passed with every resource lookup.
    /// </summary>
    CultureInfo ci;
    private DataSet ds_Checkuser = new DataSet();
    HolidayEventData objHoliday = new HolidayEventData();
    cls_Common objCommon = new cls_Common();

    /// <summary>
    /// Refilled from the query string on every request, so postbacks still know which holiday is
    /// being edited.
    /// </summary>
    int HolidayID;
    /// <summary>
    /// Holds the restricted holiday count after Page_Load, then the duplicate count from
    /// checkHolidayUp in the save handler; in the save handler, zero means no duplicate was found.
    /// </summary>
    int count;
    /// <summary>
    /// Read from Global_Maxdays; a global holiday is saved only while the running day total stays
    /// strictly below it.
    /// </summary>
    int GlobalMax;
    int holidaycount;
    int StartYear, EndYear;
    string strHolidaytype;
    /// <summary>
    /// The session's MDateFormat, the same pattern used to display the dates and to convert them
    /// back on save.
    /// </summary>
    string gstrDateFormat;
    /// <summary>
    /// Set in GetHolidayDetails to the dates as first shown, already formatted with MDateFormat.
    /// </summary>
    string gstrPrevFromDate;
    string gstrPrevToDate;
    DataSet ds_HolidayDetails;
    DataSet ds;
    string strFromdate;
    string strTodate;
    /// <summary>
    /// Bounds of the active policy year as strings from the year settings row; the save handler
    /// parses them with DateTime.Parse under the current culture.
    /// </summary>
    string strHolidayFromdate;
    string strHolidayTodate;
    /// <summary>
    /// Result of checkHolidayTempWeekDay for the entered range; a positive value blocks a Global
    /// holiday.
    /// </summary>
    int gintTempWeekdayCount;
    int Emp_Id;
    /// <summary>
    /// The YearSettings_Id as an integer, sent with each update.
    /// </summary>
    int intPolicyYear;
    #endregion

    /// <summary>
    /// Runs before control event handlers such as btn_modify_Click, so the year bounds, HolidayID
    /// and Emp_Id the handler uses are set here on every request, postbacks included.
    /// </summary>
    protected override void Page_Load(object sender, System.EventArgs e)
    {
        base.Page_Load(sender, e);

        // The session value is a resource base name; it is used both to build the ResourceManager
        // and, compared below, to pick the right-to-left tree images.
        string strAppPath = Convert.ToString(Session["Session_ActiveLanguage"]);
        Emp_Id = Convert.ToInt32(Session["EmpAutoID"]);

        // Resources come from the App_GlobalResources assembly under the base name read from the
        // session.
        rm = new ResourceManager(strAppPath, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        // When the active language is Resources.Resource_AR, the tree uses the right-to-left
        // connector images.
        if (strAppPath == "Resources.Resource_AR")
        {
            tvLevel.LineImagesFolder = "../dist/img/TreeLineImage_RTL";
        }
        DataSet dsYearSettings = new DataSet();
        // Convert.ToInt16 gives 0 when the query value is missing and throws for values outside
        // the Int16 range.
        HolidayID = Convert.ToInt16(Request.QueryString["Holiday_Id"]);
        // Runs only on first load: labels, rights check, date format for the client and the alert
        // script.
        if (!Page.IsPostBack)
        {
            LoadStrings(ci);
            // May redirect away before the rest of the page is built.
            UserRights();
            // Passes the session's IDateFormat to client script through the hidden field.
            Hidden1.Value = Convert.ToString(Session["IDateFormat"]);

            ddl_Holidaytype.Focus();

            #region ClientSide JScript
            // Builds one script block that hands localized alert texts to the client functions
            // MaxLengthh, SetAlertMessages and SetAlertCheckDate, each text wrapped in single
            // quotes.
            string strErrorMessages;
            strErrorMessages = "";
            strErrorMessages += "<script language='javascript'>";
            strErrorMessages += "MaxLengthh(" + "'" + rm.GetString("Alert_MaximumLengthis", ci) + "');";

            strErrorMessages += "SetAlertMessages('" + rm.GetString("Alert_Holiday_SelectHolidayType", ci) + "' ,'" + rm.GetString("Alert_Fromdate", ci) + "','" + rm.GetString("Alert_ToDate", ci) + "','" + rm.GetString("Alert_Holiday_FillDescription", ci) + "','" + rm.GetString("Alert_EnterToDate", ci) + "','" + rm.GetString("Alert_ConfirmSave", ci) + "');";
            //Begin
            strErrorMessages += "SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "','" + rm.GetString("Alert_Validdatemonthfourdigit", ci) + "','" + rm.GetString("Alert_Invalidyearentry", ci) + "','" + rm.GetString("Alert_Invalidmonthentry", ci) + "','" + rm.GetString("Alert_Invaliddateentry", ci) + "','" + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "','" + rm.GetString("Alert_Entertime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "','" + rm.GetString("Alert_Invalidtimeformat1", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "');";

            strErrorMessages += "</script>";

            // Registered under the key SetAlertMessages, so it is emitted once per page response.
            Page.RegisterStartupScript("SetAlertMessages", strErrorMessages);
            //End
            #endregion

            objCommon.menu("Configuration", "16"); //Common for all Master Pages
        }

        // Uses the DataSet stored under DsYearSetting when present; otherwise it asks objCommon
        // for the active year on each request.
        if (ViewState["DsYearSetting"] != null)
        {
            dsYearSettings = (DataSet)ViewState["DsYearSetting"];
        }
        else
        {
            dsYearSettings = objCommon.GetYearsetting(); // gives Active yearID
        }

        // With no year row, the policy bounds stay null and the DateTime.Parse calls in the save
        // handler throw; the handler's catch shows that message.
        if (dsYearSettings.Tables.Count > 0 && dsYearSettings.Tables[0].Rows.Count > 0)
        {
            // Stored before GetHolidayDetails runs, because that method reads YearSettings_Id from
            // ViewState to load the record.
            ViewState["YearSettings_Id"] = Convert.ToString(dsYearSettings.Tables[0].Rows[0]["YearSettings_Id"]);
            lbl_Year.Text = Convert.ToString(dsYearSettings.Tables[0].Rows[0]["YearSetting"]);
            // Replaces the English month names in the label with localized ones.
            GetYearSetting(lbl_Year.Text);
            intPolicyYear = Convert.ToInt32(dsYearSettings.Tables[0].Rows[0]["YearSettings_Id"]);
            StartYear = Convert.ToInt32(dsYearSettings.Tables[0].Rows[0]["StartYear"]);
            EndYear = Convert.ToInt32(dsYearSettings.Tables[0].Rows[0]["EndYear"]);
            strHolidayFromdate = Convert.ToString(dsYearSettings.Tables[0].Rows[0]["FromDate"]);
            strHolidayTodate = Convert.ToString(dsYearSettings.Tables[0].Rows[0]["ToDate"]);
        }

        // Fills the form and tree only on first load; on postback, view state keeps the user's
        // edits instead of overwriting them with stored values.
        if (!Page.IsPostBack)
        {
            // Must run before GetNodes, since GetNodes and getChildNodes read ds_HolidayDetails to
            // pre-check the stored level.
            GetHolidayDetails();
            GetNodes();
        }

        int intempcount = 0;
        // This count is replaced by checkHolidayUp in btn_modify_Click before that handler reads
        // it.
        if (ViewState["RestrictedHolidayCount"] != null)
        {
            count = (int)ViewState["RestrictedHolidayCount"];
        }
        else
        {
            count = objHoliday.GetRestrictedHolidayCount(HolidayID); // gives Active Holiday Counts                                                          
        }

        if (Convert.ToString(Session["UserGroupName"]) != null && Convert.ToString(Session["UserGroupName"]) != "")
        {
            if (intempcount > 0 && Convert.ToString(Session["UserGroupName"]) != "SuperAdmin")
            {
                TohandleControls();
            }
        }
        else
        {
            if (intempcount > 0)
            {
                TohandleControls();
            }
        }
    }

    /// <summary>
    /// Disabling the button stops the postback, and clearing OnClientClick removes its client-side
    /// confirm script.
    /// </summary>
    private void TohandleControls()
    {
        btn_modify.Enabled = false;
        btn_modify.OnClientClick = null;
    }

    /// <summary>
    /// Chained Replace calls swap each English month name for its resource text, for example
    /// "April" becomes the value of resource key April; a null or empty input clears the label.
    /// </summary>
    public void GetYearSetting(string ActiveYearSetting)
    {
        string strEmpNo = ActiveYearSetting;
        if (strEmpNo != null && strEmpNo != "")
        {
            lbl_Year.Text = strEmpNo;
            lbl_Year.Text = lbl_Year.Text.Replace("January", rm.GetString("January", ci)).
            Replace("February", rm.GetString("February", ci)).
            Replace("March", rm.GetString("March", ci)).
            Replace("April", rm.GetString("April", ci)).
            Replace("May", rm.GetString("May", ci)).
            Replace("June", rm.GetString("June", ci)).
            Replace("July", rm.GetString("July", ci)).
            Replace("August", rm.GetString("August", ci)).
            Replace("September", rm.GetString("September", ci)).
            Replace("October", rm.GetString("October", ci)).
            Replace("November", rm.GetString("November", ci)).
            Replace("December", rm.GetString("December", ci));
        }
        else
        {
            lbl_Year.Text = string.Empty;
        }
    }


    #region "Event"

    /// <summary>
    /// Saves edits to the holiday. The date range must lie inside the active policy year's
    /// FromDate..ToDate. The duplicate check must pass. A Global holiday must not overlap a
    /// temporary weekday and must stay under the global day limit. Each failure shows an alert and
    /// saves nothing. Any exception is caught and its message is shown in an alert.
    /// </summary>
    protected void btn_modify_Click(object sender, System.EventArgs e)
    {
        // Receives the XML list of checked levels when the holiday is limited to levels; otherwise
        // it is never written and the literal "0" is sent instead.
        StringWriter orglist = new StringWriter();
        // False when any server validator, such as CompareDate or CompareCurrentdate, set IsValid
        // to false; nothing is saved then.
        if (Page.IsValid)
        {
            try
            {
                strFromdate = txt_HFromDate.Text;
                strTodate = txt_HToDate.Text;
                // Dates typed in the session's MDateFormat are converted by DateConvertion into
                // the strings that DateTime.Parse reads below.
                gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
                strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
                strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);

                //Begin
                DateTime dtReportFromdate = DateTime.Parse(strFromdate);
                int intReportYear = dtReportFromdate.Year;
                DateTime dtReportTodate = DateTime.Parse(strTodate);
                int intReportToYear = dtReportTodate.Year;
                //End
                if ((DateTime.Parse(strFromdate) >= DateTime.Parse(strHolidayFromdate) && DateTime.Parse(strFromdate) <= DateTime.Parse(strHolidayTodate)) && ((DateTime.Parse(strTodate) >= DateTime.Parse(strHolidayFromdate)) && DateTime.Parse(strTodate) <= DateTime.Parse(strHolidayTodate)))
                {
                    // "Global Holiday" maps to G and every other value maps to Y; the "-Select-"
                    // placeholder is rejected on the next line before either code is used.
                    strHolidaytype = ddl_Holidaytype.SelectedValue == "Global Holiday" ? "G" : "Y";

                    if (ddl_Holidaytype.SelectedValue != "-Select-")
                    {
                        // An empty result table makes Rows[0] throw, which the catch below shows
                        // as an alert.
                        ds = objHoliday.MaxHoliday(); // gives GlobalMax
                        GlobalMax = Convert.ToInt16(ds.Tables[0].Rows[0]["Global_Maxdays"]);
                        // Starting day total for this holiday id and type; for G it is raised by
                        // dif below before it is compared with GlobalMax.
                        holidaycount = objHoliday.HoildayCountUpdate(HolidayID, strHolidaytype);



                        DateTime dtHolidayfromdate = DateTime.Parse(strFromdate);
                        DateTime dtHolidaytodate = DateTime.Parse(strTodate);
                        // dif is the whole-day gap, not an inclusive count: a one-day holiday
                        // gives 0, and a range from the 10th to the 12th gives 2.
                        TimeSpan timespan = dtHolidaytodate.Subtract(dtHolidayfromdate);
                        int dif = timespan.Days;  // gives Date difference in days

                        // Yes means the holiday applies to the checked organization levels only,
                        // so at least one node must be checked.
                        if (rbYes.Checked)
                        {

                            // CheckedNodes is copied into an array before it is looped over.
                            TreeNodeCollection chk = tvLevel.CheckedNodes;

                            if (chk.Count > 0)
                            {
                                TreeNode[] arrTchk = new TreeNode[chk.Count];
                                chk.CopyTo(arrTchk, 0);

                                foreach (TreeNode node in arrTchk)
                                {
                                    // Both branches make the same checkHolidayUp call with the
                                    // session's ParentLevelId, whatever the node; any positive
                                    // count stops the save with the duplicate alert.
                                    if (node.ChildNodes.Count == 0)
                                    {
                                        // Apostrophes in the description are doubled before the
                                        // text is passed on.
                                        count = objHoliday.checkHolidayUp(HolidayID, strHolidaytype, strFromdate, strTodate, txt_HDescription.Text.Replace("'", "''"), Convert.ToInt32(Session["ParentLevelId"]));
                                        if (count > 0)
                                        {
                                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_Holidayhasbeendeclaredalready", ci) + "');", true);
                                            return;
                                        }

                                    }
                                    else
                                    {
                                        count = objHoliday.checkHolidayUp(HolidayID, strHolidaytype, strFromdate, strTodate, txt_HDescription.Text.Replace("'", "''"), Convert.ToInt32(Session["ParentLevelId"]));
                                        if (count > 0)
                                        {
                                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_Holidayhasbeendeclaredalready", ci) + "');", true);
                                            return;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Yes with no checked node shows an alert and returns without
                                // saving.
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_Organizationdetailscannotbeempty", ci) + "');", true);
                                return;
                            }
                        }
                        else
                        {
                            // With No selected, the duplicate count is fetched once here and acted
                            // on inside the switch.
                            count = objHoliday.checkHolidayUp(HolidayID, strHolidaytype, strFromdate, strTodate, txt_HDescription.Text.Replace("'", "''"), Convert.ToInt32(Session["ParentLevelId"]));
                        }


                        // Computed for both types, but only a G holiday is blocked by a positive
                        // result.
                        gintTempWeekdayCount = objHoliday.checkHolidayTempWeekDay(strFromdate, strTodate);
                        if ((strHolidaytype == "G") && gintTempWeekdayCount > 0)
                        {
                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_CannotcreateGlobalholidayonTemporaryWeekday", ci) + "');", true);
                            return;
                        }

                        else
                        {
                            switch (strHolidaytype)
                            {
                                case "G":
                                    // Worked case: holidaycount 8 and dif 2 give 10; with
                                    // GlobalMax 10 the test 10 < 10 fails and the limit alert is
                                    // shown.
                                    holidaycount = holidaycount + dif;
                                    if (holidaycount < GlobalMax)
                                    {
                                        if (count == 0)
                                        {
                                            if (rbYes.Checked)
                                            {
                                                // This path is reached only when nodes are checked,
                                                // because an empty selection under Yes already
                                                // returned above.
                                                TreeNodeCollection chk = tvLevel.CheckedNodes;

                                                if (chk.Count > 0)
                                                {
                                                    TreeNode[] arrTchk = new TreeNode[chk.Count];
                                                    chk.CopyTo(arrTchk, 0);

                                                    // One Int32 LevelId column in a table named
                                                    // TA_Tbl_Holiday_Levels; that table name becomes the
                                                    // row element in the written XML.
                                                    DataTable dtblLevel = new DataTable("TA_Tbl_Holiday_Levels");

                                                    DataColumn dcLevelID = new DataColumn("LevelId", System.Type.GetType("System.Int32"));
                                                    dtblLevel.Columns.Add(dcLevelID);

                                                    foreach (TreeNode node in arrTchk)
                                                    {
                                                        DataRow drLevel;
                                                        drLevel = dtblLevel.NewRow();
                                                        drLevel.BeginEdit();
                                                        // The string node value is converted to Int32 by the
                                                        // column; a non-numeric value throws and ends in the
                                                        // catch alert.
                                                        drLevel["LevelId"] = node.Value;
                                                        drLevel.EndEdit();
                                                        dtblLevel.Rows.Add(drLevel);
                                                    }

                                                    if (dtblLevel.Rows.Count > 0)
                                                    {
                                                        // Duplicates are removed before the XML is written,
                                                        // so each level id appears once in the list sent to
                                                        // the update.
                                                        dtblLevel = RemoveDuplicateRows(dtblLevel, "LevelId");
                                                        dtblLevel.WriteXml(orglist);
                                                    }
                                                }

                                                // Sends the serialized level list as the last
                                                // argument, with the trimmed description and its
                                                // apostrophes doubled.
                                                objHoliday.UpdateHolidayDetails(HolidayID, strHolidaytype, strFromdate
                                                    , strTodate, txt_HDescription.Text.Trim().Replace("'", "''")
                                                    , Convert.ToString(intPolicyYear)
                                                    , Convert.ToString(Emp_Id)
                                                    , Convert.ToString(orglist));
                                            }
                                            else
                                            {
                                                // The literal "0" as the level list matches the
                                                // LevelId "0" that GetHolidayDetails reads back as
                                                // the No option.
                                                objHoliday.UpdateHolidayDetails(HolidayID, strHolidaytype, strFromdate
                                                    , strTodate, txt_HDescription.Text.Trim().Replace("'", "''")
                                                    , Convert.ToString(intPolicyYear)
                                                    , Convert.ToString(Emp_Id)
                                                    , "0");
                                            }

                                            // Round-tripping today through ToShortDateString drops
                                            // the time, so a holiday starting today or earlier
                                            // also calls UpdateProcessedDataFlag for its range.
                                            if (DateTime.Parse(strFromdate) <= DateTime.Parse(DateTime.Now.ToShortDateString()))
                                            {
                                                objHoliday.UpdateProcessedDataFlag(strFromdate, strTodate);
                                            }

                                            // The success script shows an alert, then uses
                                            // location.replace to return to the holiday list,
                                            // replacing this page in browser history.
                                            string strErrorMessages1;
                                            strErrorMessages1 = "";
                                            strErrorMessages1 += "<script language='javascript'>";

                                            strErrorMessages1 += "alert('" + rm.GetString("Alert_Holidaymodifiedsuccessfully", ci) + "');";
                                            strErrorMessages1 += "location.replace('TA_UI_Master_Holiday.aspx');";

                                            strErrorMessages1 += "</script>";
                                            // The last argument is false because the string
                                            // already carries its own script tags.
                                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strErrorMessages1, false);
                                        }
                                        else
                                        {
                                            // Reached when count is positive, meaning
                                            // checkHolidayUp found a matching holiday.
                                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Master_Holiday_Already_Declared", ci) + "');", true);
                                        }

                                    }
                                    else
                                    {
                                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Master_Holiday_Global_Reaches_Max_Nos", ci) + "');", true);

                                    }
                                    break;

                                // Restricted holidays skip the global day limit and the temporary
                                // weekday block; only the duplicate count decides the save.
                                case "Y":
                                    if (count == 0)
                                    {
                                        if (rbYes.Checked)
                                        {
                                            TreeNodeCollection chk = tvLevel.CheckedNodes;

                                            if (chk.Count > 0)
                                            {
                                                TreeNode[] arrTchk = new TreeNode[chk.Count];
                                                chk.CopyTo(arrTchk, 0);

                                                DataTable dtblLevel = new DataTable("TA_Tbl_Holiday_Levels");

                                                DataColumn dcLevelID = new DataColumn("LevelId", System.Type.GetType("System.Int32"));
                                                dtblLevel.Columns.Add(dcLevelID);

                                                foreach (TreeNode node in arrTchk)
                                                {
                                                    DataRow drLevel;
                                                    drLevel = dtblLevel.NewRow();
                                                    drLevel.BeginEdit();
                                                    drLevel["LevelId"] = node.Value;
                                                    drLevel.EndEdit();
                                                    dtblLevel.Rows.Add(drLevel);
                                                }

                                                if (dtblLevel.Rows.Count > 0)
                                                {
                                                    dtblLevel = RemoveDuplicateRows(dtblLevel, "LevelId");
                                                    dtblLevel.WriteXml(orglist);
                                                }
                                            }

                                            objHoliday.UpdateHolidayDetails(HolidayID, strHolidaytype, strFromdate
                                                , strTodate, txt_HDescription.Text.Trim().Replace("'", "''")
                                                , Convert.ToString(intPolicyYear)
                                                , Convert.ToString(Emp_Id)
                                                , Convert.ToString(orglist));
                                        }
                                        else
                                        {
                                            objHoliday.UpdateHolidayDetails(HolidayID, strHolidaytype, strFromdate
                                                , strTodate, txt_HDescription.Text.Trim().Replace("'", "''")
                                                , Convert.ToString(intPolicyYear)
                                                , Convert.ToString(Emp_Id)
                                                , "0");
                                        }

                                        // Same rule as the Global branch: a range starting on or
                                        // before today also calls UpdateProcessedDataFlag.
                                        if (DateTime.Parse(strFromdate) <= DateTime.Parse(DateTime.Now.ToShortDateString()))
                                        {
                                            objHoliday.UpdateProcessedDataFlag(strFromdate, strTodate);
                                        }

                                        string redirectnext;
                                        redirectnext = "TA_UI_Master_Holiday.aspx";
                                        string strErrorMessages1;
                                        strErrorMessages1 = "";
                                        strErrorMessages1 += "<script language='javascript'>";

                                        strErrorMessages1 += "alert('" + rm.GetString("Alert_Holidaymodifiedsuccessfully", ci) + "');";
                                        strErrorMessages1 += "location.replace('" + redirectnext + "');";

                                        strErrorMessages1 += "</script>";
                                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strErrorMessages1, false);
                                    }
                                    else
                                    {
                                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Master_Holiday_Already_Declared", ci) + "');", true);
                                    }

                                    break;
                            }
                        }
                    }

                    else
                    {
                        // Shown when the placeholder item is still selected.
                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_Holiday_SelectHolidayType", ci) + "');", true);
                    }
                }
                else
                {
                    // Either date lies outside the policy year's FromDate..ToDate, bounds
                    // inclusive.
                    ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Master_Holiday_Select_Valid_Year", ci) + "');", true);
                }
            }
            catch (Exception objException)
            {
                // The message is JavaScript-string-encoded so that quotes in it cannot end the
                // alert literal.
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + System.Web.HttpUtility.JavaScriptStringEncode(objException.Message) + "');", true);
            }
        }
    }

    protected void btn_cancel_Click(object sender, EventArgs e)
    {
        // Passing true ends the current response after the redirect.
        Response.Redirect("TA_UI_Master_Holiday.aspx", true);
    }


    #endregion

    /// <summary>
    /// Loads the record by HolidayID and the YearSettings_Id in ViewState with an empty location
    /// filter; when no row comes back, the form stays blank.
    /// </summary>
    private void GetHolidayDetails()
    {
        string strLocationFilter = string.Empty;

        ds_HolidayDetails = objHoliday.SelectHolidayDetailsById(HolidayID, strLocationFilter, Convert.ToInt32(ViewState["YearSettings_Id"]));
        if (ds_HolidayDetails.Tables.Count > 0 && ds_HolidayDetails.Tables[0].Rows.Count > 0)
        {
            //Begin
            strHolidaytype = Convert.ToString(ds_HolidayDetails.Tables[0].Rows[0]["Holiday_Type"]);
            // Setting Text on a ListControl sets SelectedValue, so the chosen item is the one
            // whose value equals the text of item 1 for type G, or of item 2 otherwise;
            // LoadStrings must already have set those texts.
            this.ddl_Holidaytype.Text = strHolidaytype == "G" ? this.ddl_Holidaytype.Items[1].Text : this.ddl_Holidaytype.Items[2].Text;

            // The stored dates are shown in MDateFormat, the same pattern DateConvertion reads
            // back when saving.
            DateTime dtHolidayfrom = Convert.ToDateTime(ds_HolidayDetails.Tables[0].Rows[0]["Holiday_FromDate"]);
            DateTime dtHolidayTo = Convert.ToDateTime(ds_HolidayDetails.Tables[0].Rows[0]["Holiday_ToDate"]);

            this.txt_HFromDate.Text = dtHolidayfrom.ToString(Convert.ToString(Session["MDateFormat"]));
            this.txt_HToDate.Text = dtHolidayTo.ToString(Convert.ToString(Session["MDateFormat"]));

            gstrPrevFromDate = txt_HFromDate.Text;
            gstrPrevToDate = txt_HToDate.Text;
            //End
            this.txt_HDescription.Text = Convert.ToString(ds_HolidayDetails.Tables[0].Rows[0]["Holiday_Description"]);
            // LevelId "0" means No; any other value selects Yes and is kept in session as
            // parentLevelId_modify.
            if (Convert.ToString(ds_HolidayDetails.Tables[0].Rows[0]["LevelId"]) == "0")
            {
                rbNo.Checked = true;
                Session["parentLevelId_modify"] = null;
            }
            else
            {
                rbYes.Checked = true;
                Session["parentLevelId_modify"] = Convert.ToString(ds_HolidayDetails.Tables[0].Rows[0]["LevelId"]);
            }
        }
    }

    #region "Validation"
    /// <summary>
    /// Server validator: valid when the to-date is on or after the from-date. A parse or conversion
    /// error is swallowed and leaves e.IsValid as it was passed in.
    /// </summary>
    public void CompareDate(object s, ServerValidateEventArgs e)
    {
        try
        {
            //Begin 
            strFromdate = txt_HFromDate.Text;
            strTodate = txt_HToDate.Text;
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
            DateTime dtHolidaytodate = DateTime.Parse(strTodate);
            DateTime dtHolidayfromdate = DateTime.Parse(strFromdate);
            TimeSpan ts = dtHolidaytodate.Subtract(dtHolidayfromdate);
            int difference = ts.Days;
            if (difference >= 0)
            {
                e.IsValid = true;
            }
            else
            {
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Msg_GrearterThanFrmDate", ci) + "');", true);
                e.IsValid = false;
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Server validator: the from-date must be today or later unless the user group is SuperAdmin.
    /// The check after the catch lets SuperAdmin pass even when parsing threw.
    /// </summary>
    public void CompareCurrentdate(object s, ServerValidateEventArgs e)
    {

        try
        {
            strFromdate = txt_HFromDate.Text;
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
            // Midnight today, so the difference below counts whole days.
            DateTime currenttime = Convert.ToDateTime(DateTime.Today.Date);
            DateTime dtHolidayftrmdate = DateTime.Parse(strFromdate);
            TimeSpan ts = dtHolidayftrmdate.Subtract(currenttime);
            // For example, a from-date of yesterday gives -1 and fails, while today gives 0 and
            // passes.
            int difference = ts.Days;
            if (Convert.ToString(Session["UserGroupName"]) == "SuperAdmin")
            {
                e.IsValid = true;
                return;
            }
            if (difference >= 0)
            {
                e.IsValid = true;
            }
            else
            {
                e.IsValid = false;
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Validator_Holidays_FromDate", ci) + "');", true);


            }

        }
        catch
        {
        }
        if (Convert.ToString(Session["UserGroupName"]) == "SuperAdmin")
        {
            e.IsValid = true;
        }
    }

    /// <summary>
    /// Server validator: the to-date must be today or later unless the user group is SuperAdmin.
    /// There is no override after the catch, so a parse error leaves e.IsValid as it was passed in.
    /// </summary>
    public void CompareTodate(object s, ServerValidateEventArgs e)
    {
        try
        {
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strTodate = txt_HToDate.Text;
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
            DateTime currenttime = Convert.ToDateTime(DateTime.Today.Date);
            DateTime dtHolidaytodate = DateTime.Parse(strTodate);
            TimeSpan ts = dtHolidaytodate.Subtract(currenttime);
            int difference = ts.Days;
            if (Convert.ToString(Session["UserGroupName"]) == "SuperAdmin")
            {
                e.IsValid = true;
                return;
            }

            if (difference >= 0)
            {
                e.IsValid = true;
            }
            else
            {
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Validator_Holidays_ToDate2", ci) + "');", true);
                e.IsValid = false;

            }

        }
        catch
        {
        }
    }
    #endregion

    #region "Utilities"
    /// <summary>
    /// Assumes the holiday type list has at least three items in this order: placeholder, global,
    /// restricted.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lbl_HolidayType.Text = rm.GetString("Holidays_Holiday_Type", ci);
        lbl_HolidayDescription.Text = rm.GetString("Holidays_Desc", ci);

        lbl_From.Text = rm.GetString("email_FromDate", ci);
        lbl_To.Text = rm.GetString("email_ToDate", ci);
        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
        lbl_HeaderHolidays.Text = rm.GetString("Masters_Holidays_Holidays", ci);

        // The non-breaking spaces pad the button text.
        btn_modify.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btn_cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);

        ddl_Holidaytype.Items[0].Text = rm.GetString("Select", ci);
        ddl_Holidaytype.Items[1].Text = rm.GetString("Holiday_GlobalHoliday", ci);
        ddl_Holidaytype.Items[2].Text = rm.GetString("Holiday_RestrictedHoliday", ci);

        ddl_Holidaytype.Items[0].Text = rm.GetString("Select", ci);
        lblCompanyWise.Text = rm.GetString("Holiday_CompanyWise", ci);
        rbYes.Text = rm.GetString("ShiftSetting_Yes", ci);
        rbNo.Text = rm.GetString("ShiftSetting_No", ci);
    }

    /// <summary>
    /// Response.Redirect(string) ends the request, so a user with no matching rights row never
    /// reaches the rest of the first-load setup.
    /// </summary>
    private void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(16, Convert.ToInt32(Session["userGroup_Id"]), "modifyPrv");

        // Expects checkRights to return at least one table; no rows means the modify right is
        // missing.
        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("MasterLandingPage.aspx");
        }
    }
    #endregion

    #region "TreeView"

    /// <summary>
    /// Builds the tree's root nodes from the rows with parentid 0 and hands each one to
    /// getChildNodes. A node is checked when its value equals a stored LevelId. Selection is turned
    /// off for ids missing from the session's OrgLevels. Any exception is written to the response
    /// instead of being thrown.
    /// </summary>
    public void GetNodes()
    {
        try
        {
            userRightsEventData objuser = new userRightsEventData();
            DataSet dsOrg;
            string strLvlId = string.Empty;
            // strLvlId stays empty when there is no record row or LevelId is DBNull.
            if (ds_HolidayDetails != null && ds_HolidayDetails.Tables.Count > 0 && ds_HolidayDetails.Tables[0].Rows.Count > 0 && ds_HolidayDetails.Tables[0].Rows[0]["LevelId"] != DBNull.Value)
            {
                strLvlId = Convert.ToString(ds_HolidayDetails.Tables[0].Rows[0]["LevelId"]);
            }
            string[] arrLvlId = strLvlId.Split(new char[] { ',' });

            DataSet DsOrg = new DataSet();
            // Session OrgLevels must hold a DataSet with at least one table; without it, the
            // Tables[0] lookup below throws and the catch writes the exception.
            if (Session["OrgLevels"] != null)
            {
                DsOrg = (DataSet)Session["OrgLevels"];
            }


            GetReports objReports = new GetReports();
            DataSet dsData = new DataSet();
            dsData = objReports.SelectLevelDetailsBasedOnRights(Convert.ToString(Session["UserGroupName"]));

            for (int i = 0; i < dsData.Tables[0].Rows.Count; i++)
            {
                TreeNode objTreenode = new TreeNode();

                if (Convert.ToInt32(dsData.Tables[0].Rows[i]["parentid"]) == 0)
                {
                    DropDownList ddlist = new DropDownList();
                    ddlist.DataTextField = Convert.ToString(dsData.Tables[0].Rows[i]["Name"]);
                    ddlist.DataBind();
                    objTreenode.Text = Convert.ToString(dsData.Tables[0].Rows[i]["Name"]);
                    objTreenode.Value = Convert.ToString(dsData.Tables[0].Rows[i]["id"]);
                    objTreenode.NavigateUrl = "";

                    // Children are attached before the root is checked and added to the tree.
                    getChildNodes(objTreenode, Convert.ToInt32(dsData.Tables[0].Rows[i]["id"]), strLvlId);
                    if (HolidayID != 0)
                    {
                        // Runs only when editing an existing holiday; it compares each record
                        // row's LevelId text with this node's value.
                        foreach (DataRow dr in ds_HolidayDetails.Tables[0].Rows)
                        {
                            if (dr["LevelId"].ToString() == objTreenode.Value)
                            {
                                objTreenode.Checked = true;
                            }
                        }
                    }
                    tvLevel.Nodes.Add(objTreenode);
                    DataRow[] DR;
                    // Nodes whose id is absent from OrgLevels stay visible, but clicking their
                    // text does nothing.
                    DR = DsOrg.Tables[0].Select("id='" + Convert.ToString(dsData.Tables[0].Rows[i]["Id"]) + "'");
                    if (DR.Length == 0)
                    {
                        objTreenode.SelectAction = TreeNodeSelectAction.None;
                    }
                }
            }
            dsData.Dispose();
        }
        catch (Exception objExp)
        {
            Response.Write(objExp);
        }
    }

    /// <summary>
    /// Recursively adds every row whose parentId equals menuNo under parent, then recurses into
    /// each added node. The full level list is fetched again on every call, so building the tree
    /// costs one fetch per node. parentId links must form a tree, because a cycle would recurse
    /// without end.
    /// </summary>
    public void getChildNodes(TreeNode parent, int menuNo, string strstrLevelID)
    {
        DataSet dsData = new DataSet();
        string strLvlId = string.Empty;
        if (HolidayID != 0)
        {
            if (ds_HolidayDetails != null && ds_HolidayDetails.Tables.Count > 0 && ds_HolidayDetails.Tables[0].Rows.Count > 0)
            {
                if (ds_HolidayDetails.Tables[0].Rows[0]["LevelId"] != DBNull.Value)
                {
                    strLvlId = Convert.ToString(ds_HolidayDetails.Tables[0].Rows[0]["LevelId"]);
                }
                string[] arrLvlId = strLvlId.Split(new char[] { ',' });
            }
        }

        DataSet DsOrg = new DataSet();
        if (Session["OrgLevels"] != null)
        {
            DsOrg = (DataSet)Session["OrgLevels"];
        }


        GetReports objReports = new GetReports();
        dsData = objReports.SelectLevelDetailsBasedOnRights(Convert.ToString(Session["UserGroupName"]));

        int rowCounts = 0;
        int j = 0;
        // The first pass only counts the matching children; when there are none, the adding loop
        // is skipped.
        for (int i = 0; i <= dsData.Tables[0].Rows.Count - 1; i++)
        {
            if (Convert.ToInt32(dsData.Tables[0].Rows[i]["parentId"]) == menuNo)
            {
                rowCounts = rowCounts + 1;
            }
        }

        if (rowCounts != 0)
        {
            for (int i = 0; i <= dsData.Tables[0].Rows.Count - 1; i++)
            {
                if (Convert.ToInt32(dsData.Tables[0].Rows[i]["parentId"]) == menuNo)
                {
                    TreeNode objtnNode = new TreeNode();

                    objtnNode.Text = Convert.ToString(dsData.Tables[0].Rows[i]["Name"]);
                    objtnNode.Value = Convert.ToString(dsData.Tables[0].Rows[i]["Id"]);
                    objtnNode.NavigateUrl = "";

                    // Uses the same rule as the roots: a child is checked when a record row's
                    // LevelId equals its value.
                    if (HolidayID != 0)
                    {
                        foreach (DataRow dr in ds_HolidayDetails.Tables[0].Rows)
                        {
                            if (dr["LevelId"].ToString() == objtnNode.Value)
                            {
                                objtnNode.Checked = true;
                            }
                        }
                    }

                    parent.ChildNodes.Add(objtnNode);
                    DataRow[] DR;
                    DR = DsOrg.Tables[0].Select("id='" + Convert.ToString(dsData.Tables[0].Rows[i]["Id"]) + "'");
                    if (DR.Length == 0)
                    {
                        objtnNode.SelectAction = TreeNodeSelectAction.None;
                    }
                    getChildNodes(objtnNode, Convert.ToInt32(dsData.Tables[0].Rows[i]["id"]), strLvlId);
                }
            }
        }
        dsData.Dispose();
    }
    #endregion

    /// <summary>
    /// Keeps the first row for each colName value and removes later repeats, so LevelId rows 5, 7,
    /// 5 become 5, 7. The same table is changed in place and returned.
    /// </summary>
    public DataTable RemoveDuplicateRows(DataTable dTable, string colName)
    {
        Hashtable hTable = new Hashtable();
        ArrayList duplicateList = new ArrayList();

        foreach (DataRow drow in dTable.Rows)
        {
            // Hashtable compares the boxed Int32 keys by value, so equal ids match even though
            // they come from different rows.
            if (hTable.Contains(drow[colName]))
                duplicateList.Add(drow);
            else
                hTable.Add(drow[colName], string.Empty);
        }

        // Rows are removed only after the scan finishes, because removing from Rows during the
        // foreach would break the enumeration.
        foreach (DataRow dRow in duplicateList)
            dTable.Rows.Remove(dRow);

        return dTable;
    }
}
