/*
 * Code-behind for the page that adds a holiday, either company-wide or for chosen organisation
 * levels, within the active year setting. Page_Load localises the page, checks add rights, builds
 * the level tree and caches the year-setting row in ViewState; that row's date bounds are later
 * used by the save handler. Three server validators check the date order and, for ordinary users,
 * that both dates are today or later. Button1_Click then checks the year range, duplicates, the
 * global holiday limit and temporary weekdays before calling InsertHoliday with the selected level
 * ids serialised as XML.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Globalization;
using System.Threading;

public partial class Masters_TA_UI_Master_HolidayAdd : Base.BasePage, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Created on every request in Page_Load, using the resource base name stored in session, so
    /// every handler that calls GetString runs after Page_Load.
    /// </summary>
    System.Resources.ResourceManager rm;

    /// <summary>
    /// The current thread culture, captured in Page_Load and passed to every GetString call.
    /// </summary>
    System.Globalization.CultureInfo ci;

    /// <summary>
    /// Request-scoped working values: the holiday type code ("G" or "Y"), the converted date
    /// strings, duplicate count, current holiday total and the global maximum, plus the
    /// year-setting bounds that Button1_Click checks against.
    /// </summary>
    string strHolidaytype; string gstrDateFormat; string strFromdate; string strTodate; int count, holidaycount, GlobalMax; string strHolidayFromdate, strHolidayTodate;

    /// <summary>
    /// Filled from the year-setting row in Page_Load.
    /// </summary>
    int StartYear, EndYear;

    /// <summary>
    /// The signed-in employee id from session, passed to InsertHoliday as a string.
    /// </summary>
    int Emp_Id;

    /// <summary>
    /// YearSettings_Id of the active year setting, set in Page_Load and passed to InsertHoliday.
    /// </summary>
    int intPolicyYear;

    /// <summary>
    /// Result of checkHolidayTempWeekDay for the chosen range; a positive value blocks a global
    /// holiday that is saved by level.
    /// </summary>
    int gintTempWeekdayCount;
    
    /// <summary>
    /// AddWeekOffId is the argument for SelectAdditionalWeekOffLevelRights in both tree-building
    /// methods.
    /// </summary>
    int HolidayID; int AddWeekOffId;

    AddlWeekOffEventData objAddlWeekOff = new AddlWeekOffEventData();

    /// <summary>
    /// Field-level DataSet used by Button1_Click for the MaxHoliday result; Page_Load and the tree
    /// methods declare their own local ds.
    /// </summary>
    DataSet ds = new DataSet();

    HolidayEventData objHolidayDeatails = new HolidayEventData();
    /// <summary>
    /// Shared helper providing date conversion, the year setting and the menu call.
    /// </summary>
    cls_Common objCommon = new cls_Common();

    Cls_CheckUser objCheckUser = new Cls_CheckUser();

    /// <summary>
    /// Holds the checkRights result read by UserRights.
    /// </summary>
    DataSet ds_Checkuser = new DataSet();



    /// <summary>
    /// Runs before any click or selection handler, so the fields it sets (rm, ci, Emp_Id,
    /// intPolicyYear and the year bounds) are ready when those handlers run.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        // The base page load runs first, ahead of any session reads made here.
        base.Page_Load(sender, e);
        string strlan = Convert.ToString(Session["Session_ActiveLanguage"]);

        // The session value is used as the resource base name, so month names, labels and alerts
        // all come from that language's resource set.
        rm = new System.Resources.ResourceManager(strlan, Assembly.Load("App_GlobalResources"));

        ci = Thread.CurrentThread.CurrentCulture;

        // For the Arabic resource set the tree uses right-to-left connector images.
        if (strlan == "Resources.Resource_AR")
        {
            tvLevel.LineImagesFolder = "../dist/img/TreeLineImage_RTL";
        }

        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);

        // Convert.ToInt32 of a missing session value gives 0.
        Emp_Id = Convert.ToInt32(Session["EmpAutoID"]);



        string strScript = "";

        // Localised text, rights check, tree and client alert script are set up only on the first
        // request; on postbacks the controls keep their state.
        if (!Page.IsPostBack)
        {
            LoadStrings(ci);
            // May end the request with a redirect before anything below runs.
            UserRights();
            ddl_Holidaytype.Focus();

            // Exposes the session's IDateFormat value to the page through the hidden field.
            Hidden1.Value = Convert.ToString(Session["IDateFormat"]);

            GetNodes();

            objCommon.menu("Configuration", "16");

            strScript += "<script language='javascript'>";

            // The localised alert texts are handed to client functions so client-side validation
            // shows messages in the active language.
            strScript += "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
            strScript += "SetAlertMessages('" + rm.GetString("Alert_Holiday_SelectHolidayType", ci) + "'," + "'" + rm.GetString("Alert_Fromdate", ci) + "'," + "'" + rm.GetString("Alert_ToDate", ci) + "'," + "'" + rm.GetString("Alert_Holiday_FillDescription", ci) + "'," + "'" + rm.GetString("Alert_EnterToDate", ci) + "'," + "'" + rm.GetString("Alert_ConfirmSave", ci) + "');";


            strScript += "SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "'," + "'" + rm.GetString("Alert_Validdatemonthfourdigit", ci) + "'," + "'" + rm.GetString("Alert_Invalidyearentry", ci) + "'," + "'" + rm.GetString("Alert_Invalidmonthentry", ci) + "'," + "'" + rm.GetString("Alert_Invaliddateentry", ci) + "'," + "'" + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "'," + "'" + rm.GetString("Alert_Entertime", ci) + "'," + "'" + rm.GetString("Alert_Invalidvalueforhours", ci) + "'," + "'" + rm.GetString("Alert_Invalidvalueforminites", ci) + "','" + rm.GetString("Alert_Invalidtimeformat1", ci) + "'," + "'" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "'," + "'" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "'," + "'" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "'," + "'" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "'," + "'" + rm.GetString("Alert_Invalidvalueforhours", ci) + "'," + "'" + rm.GetString("Alert_Invalidvalueforminites", ci) + "');";

            strScript += "</script>";
            // Registered under the key "SetAlertMessages", so the page emits it only once per
            // request.
            Page.RegisterStartupScript("SetAlertMessages", strScript);
        }

        // Getting the year based on the active year setting for checking client start date

        DataSet ds = new DataSet();

        // On postbacks the year-setting DataSet comes back from ViewState instead of calling
        // GetYearsetting again.
        if (this.ViewState["DsYearSetting"] != null)
        {
            ds = (DataSet)this.ViewState["DsYearSetting"];
        }
        else
        {
            ds = objCommon.GetYearsetting();
        }
        // With no year-setting row the user is alerted and sent to the year-setting page; the year
        // fields stay unset, so saving cannot proceed usefully.
        if (ds.Tables[0].Rows.Count <= 0)
        {
            strScript += "<script language='javascript'>";

            strScript += "alert('" + rm.GetString("Alert_DefineYearSettinginOrganizationSettings", ci) + " ');" + "location.replace('../Organization Settings/Organization_YearSetting.aspx')";

            strScript += "</script>";
            Page.RegisterStartupScript("AlertLeavePolicyYear", strScript);
        }
        else
        {
            // Cached so later postbacks skip the lookup; the DataSet must stay serialisable for
            // ViewState.
            this.ViewState["DsYearSetting"] = ds;

            // Only the first row is used as the active year setting.
            lbl_Year.Text = Convert.ToString(ds.Tables[0].Rows[0]["YearSetting"]);
            // Rewrites the label in place with localised month names.
            GetYearSetting(lbl_Year.Text);

            intPolicyYear = Convert.ToInt32(ds.Tables[0].Rows[0]["YearSettings_Id"]);

            StartYear = Convert.ToInt32(ds.Tables[0].Rows[0]["StartYear"]);
            EndYear = Convert.ToInt32(ds.Tables[0].Rows[0]["EndYear"]);
            // These bounds are parsed in Button1_Click; both holiday dates must fall inside them.
            strHolidayFromdate= Convert.ToString(ds.Tables[0].Rows[0]["FromDate"]);
            strHolidayTodate = Convert.ToString(ds.Tables[0].Rows[0]["ToDate"]);
            ds.Dispose();
        }


        // Registered on every request, including postbacks.
        Page.RegisterStartupScript("displayLevel", "<script>DisplayLevel();</script>");


    }
    // To Format the year in the specified format

    public void GetYearSetting(string ActiveYearSetting)
    {
        // Empty or null input clears the label instead of leaving stale text.
        string strYearSetting = ActiveYearSetting;
        if (strYearSetting != null && strYearSetting != "")
        {
            lbl_Year.Text = strYearSetting;
            // Each English month name is replaced by its resource text; for example "April 2024 -
            // March 2025" becomes the same string with both month names localised.
            lbl_Year.Text = lbl_Year.Text.Replace("January", rm.GetString("January", ci)).Replace("February", rm.GetString("February", ci)).Replace("March", rm.GetString("March", ci)).Replace("April", rm.GetString("April", ci)).Replace("May", rm.GetString("May", ci)).Replace("June", rm.GetString("June", ci)).Replace("July", rm.GetString("July", ci)).Replace("August", rm.GetString("August", ci)).Replace("September", rm.GetString("September", ci)).Replace("October", rm.GetString("October", ci)).Replace("November", rm.GetString("November", ci)).Replace("December", rm.GetString("December", ci));
        }
        else
        {
            lbl_Year.Text = string.Empty;
        }
    }
    /// <summary>
    /// Server validator for date order. Both dates are converted from the session's MDateFormat and
    /// parsed; the result is valid when To minus From is zero or more whole days.
    /// </summary>
    public void CompareDate(object s, ServerValidateEventArgs e)
    {


        try
        {
            strFromdate = txt_HFromDate.Text;
            strTodate = txt_HToDate.Text;


            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);

            // The converted strings are what DateTime.Parse receives, so they must suit the server
            // culture.
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);


            DateTime dtTo = DateTime.Parse(strTodate);

            DateTime dtFrom = DateTime.Parse(strFromdate);


            TimeSpan ts = dtTo.Subtract(dtFrom);

            // TimeSpan.Days is whole days; From 10 March to To 9 March gives -1 and fails, while
            // equal dates give 0 and pass.
            int strDays = ts.Days;

            if (strDays >= 0)
            {
                e.IsValid = true;
            }
            else
            {
                // A client alert is queued as well as marking the validator invalid, so the
                // message shows even without a validation summary.
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Msg_GrearterThanFrmDate", ci) + "');", true);

                e.IsValid = false;
            }


        }
        catch (Exception ec)
        {

        }



    }
    /// <summary>
    /// Server validator that keeps ordinary users from adding a holiday starting before today;
    /// SuperAdmin users and those whose HasSpecialRights session value is "True" always pass.
    /// </summary>
    public void CompareCurrentdate(object s, ServerValidateEventArgs e)
    {


        try
        {
            if ((Convert.ToString(Session["UserGroupName"]) == "SuperAdmin") || (Convert.ToString(Session["HasSpecialRights"]) == "True"))
            {
                e.IsValid = true;
            }
            else
            {
                strFromdate = txt_HFromDate.Text;


                gstrDateFormat = Convert.ToString(Session["MDateFormat"]);

                strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);

                // Today at midnight, so a From date equal to today gives 0 days and passes.
                DateTime dtPresentDate = Convert.ToDateTime(DateTime.Today.Date);

                DateTime dtFrom = DateTime.Parse(strFromdate);



                // From minus today: yesterday gives -1 and fails, tomorrow gives 1 and passes.
                TimeSpan ts = dtFrom.Subtract(dtPresentDate);

                int strDays = ts.Days;

                if (strDays >= 0)
                {
                    e.IsValid = true;
                }
                else
                {
                    ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Validator_Holidays_FromDate", ci) + "');", true);

                    e.IsValid = false;
                }
            }


        }
        catch (Exception ec)
        {

        }



    }
    /// <summary>
    /// Same rule as CompareCurrentdate applied to the To date: ordinary users cannot end a holiday
    /// before today, and the same two session values bypass the check.
    /// </summary>
    public void CompareTodate(object s, ServerValidateEventArgs e)
    {
        try
        {
            if ((Convert.ToString(Session["UserGroupName"]) == "SuperAdmin") || Convert.ToString(Session["HasSpecialRights"]) == "True")
            {
                e.IsValid = true;
            }
            else
            {

                gstrDateFormat = Convert.ToString(Session["MDateFormat"]);

                strTodate = txt_HToDate.Text;
                strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);

                DateTime dtPresentDate = Convert.ToDateTime(DateTime.Today.Date);

                DateTime dtTo = DateTime.Parse(strTodate);

                // To minus today; a To date of today gives 0 and passes.
                TimeSpan ts = dtTo.Subtract(dtPresentDate);

                int strDays = ts.Days;

                if (strDays >= 0)
                {
                    e.IsValid = true;
                }
                else
                {
                    ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Validator_Holidays_ToDate2", ci) + "');", true);

                    e.IsValid = false;
                }
            }


        }
        catch (Exception ec)
        {

        }


    }

    /// <summary>
    /// This function is used to bind Language Specific Text and Strings
    /// </summary>
    /// <param name="ci"></param>
    private void LoadStrings(System.Globalization.CultureInfo ci)
    {
        // Called only on the first request; label texts then persist through ViewState on
        // postbacks.
        lbl_HolidayType.Text = rm.GetString("Holidays_Holiday_Type", ci);
        lbl_HolidayDescription.Text = rm.GetString("Holidays_Desc", ci);
        lbl_From.Text = rm.GetString("OnDuty_InDate", ci);
        lbl_To.Text = rm.GetString("OnDuty_OutDate", ci);
        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
        // These messages must match the alerts the matching server validators raise.
        CustomValidator1.ErrorMessage = rm.GetString("Validator_Holidays_FromDate", ci);
        cus_ComDate.ErrorMessage = rm.GetString("Msg_GrearterThanFrmDate", ci);
        CustomValidator2.ErrorMessage = rm.GetString("Validator_Holidays_ToDate2", ci);

        lbl_HeaderHolidays.Text = rm.GetString("Masters_Holidays_Holidays", ci);
        // Two non-breaking spaces put a gap between the button's icon area and its text.
        btn_save.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btn_cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);

        // The holiday-type list must hold at least three items in this order: the prompt, global,
        // restricted. Only display text is localised; the values read in Button1_Click stay as in
        // the markup.
        ddl_Holidaytype.Items[0].Text = rm.GetString("Select", ci);
        ddl_Holidaytype.Items[1].Text = rm.GetString("Holiday_GlobalHoliday", ci);
        ddl_Holidaytype.Items[2].Text = rm.GetString("Holiday_RestrictedHoliday", ci);

        ddl_Holidaytype.Items[0].Text = rm.GetString("Select", ci);
        lblCompanyWise.Text = rm.GetString("Holiday_CompanyWise", ci);
    }



    /// <summary>
    /// Checks the add privilege for module 16 and the user's group; an empty result redirects to
    /// the master landing page, which stops the rest of the request.
    /// </summary>
    private void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(16, Convert.ToInt32(Session["userGroup_Id"]), "addPrv");
        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("MasterLandingPage.aspx");
        }
    }

    /// <summary>
    /// Builds the organisation level tree. Root rows (parentid 0) from
    /// SelectLevelDetailsBasedOnRights become top nodes, and getChildNodes fills each subtree.
    /// Nodes whose id is missing from the session's OrgLevels table are made unselectable.
    /// </summary>
    public void GetNodes()
    {
        try
        {

            userRightsEventData objAll = new userRightsEventData();

            DataSet ds = new DataSet();
            string LevelId = string.Empty;

            // Reads the first row's LevelId, which stays empty when the result is null, has no
            // tables or rows, or holds DBNull.
            ds = objAddlWeekOff.SelectAdditionalWeekOffLevelRights(AddWeekOffId);


            if (ds != null)
            {
                if (ds.Tables.Count > 0)
                {
                    if ((ds.Tables[0].Rows.Count > 0) && (ds.Tables[0].Rows[0]["LevelId"] != System.DBNull.Value))
                    {
                        LevelId = Convert.ToString(ds.Tables[0].Rows[0]["LevelId"]);
                    }
                }
            }


            string strLeaves = LevelId;
            char[] split = new char[] { ',' };
            string[] strRightValue = strLeaves.Split(split);


            DataSet ds1 = new DataSet();
            // The OrgLevels DataSet must be in session: without it ds1 has no tables, the Select
            // below throws, and the catch passes the text to Message.
            if (Session["OrgLevels"] != null)
            {
                ds1 = (DataSet)Session["OrgLevels"];
            }




            GetReports objGetReports = new GetReports();

            DataSet Ds = new DataSet();
            Ds = objGetReports.SelectLevelDetailsBasedOnRights(Convert.ToString(Session["UserGroupName"]));



            // Only root rows are handled here; deeper rows are reached through getChildNodes.
            for (int i = 0; i <= Ds.Tables[0].Rows.Count - 1; i++)
            {
                TreeNode objnode;
                if (Convert.ToInt32(Ds.Tables[0].Rows[i]["parentid"]) == 0)
                {
                    DropDownList drp_level = new DropDownList();
                    drp_level.DataTextField = Convert.ToString(Ds.Tables[0].Rows[i]["Name"]);

                    drp_level.DataBind();

                    objnode = new TreeNode();
                    objnode.Text = Convert.ToString(Ds.Tables[0].Rows[i]["Name"]);
                    objnode.Value = Convert.ToString(Ds.Tables[0].Rows[i]["id"]);
                    objnode.NavigateUrl = "";
                    // The subtree is filled before the root node is added to the tree.
                    getChildNodes(objnode, Convert.ToInt32(Ds.Tables[0].Rows[i]["id"]), LevelId);
                    tvLevel.Nodes.Add(objnode);



                    DataRow[] dr1;
                    // The id is compared as a quoted string in the filter expression.
                    dr1 = ds1.Tables[0].Select("id='" + Convert.ToString(Ds.Tables[0].Rows[i]["Id"]) + "'");
                    if (dr1.Length > 0)
                    {
                        if (Convert.ToString(dr1[0].ItemArray[0]) != string.Empty)
                        {
                        }

                    }
                    else
                    {
                        // A level absent from OrgLevels stays visible but cannot be selected.
                        objnode.SelectAction = TreeNodeSelectAction.None;
                    }


                }
            }



            Ds.Dispose();
        }
        catch (Exception ex)
        {
            // Any failure while building the tree is reported through Message rather than stopping
            // the page.
            Message(ex.ToString());
        }

    }


    /// <summary>
    /// Recursively adds every row whose parentId equals menuNo as a child of parent, then descends
    /// into each child. Each call queries the level list and the week-off rights again, so the
    /// number of queries grows with the number of nodes. It has no catch of its own; errors go up
    /// to GetNodes.
    /// </summary>
    public void getChildNodes(TreeNode parent, int menuNo, string strstrLevelID)
    {
        DataSet ds = new DataSet();
        string LevelId = string.Empty;
        ds = objAddlWeekOff.SelectAdditionalWeekOffLevelRights(AddWeekOffId);

        if (ds != null)
        {
            if (ds.Tables.Count > 0)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    if (ds.Tables[0].Rows[0]["LevelId"] != System.DBNull.Value)
                    {
                        LevelId = Convert.ToString(ds.Tables[0].Rows[0]["LevelId"]);
                    }
                }
            }
        }


        string strLeaves = LevelId;
        char[] split = new char[] { ',' };
        string[] strRightValue = strLeaves.Split(split);

        DataSet ds1 = new DataSet();
        if (Session["OrgLevels"] != null)
        {
            ds1 = (DataSet)Session["OrgLevels"];
        }



        GetReports objGetReports = new GetReports();

        DataSet Ds = new DataSet();
        Ds = objGetReports.SelectLevelDetailsBasedOnRights(Convert.ToString(Session["UserGroupName"]));


        // Counts the children first; a leaf (n is 0) skips the second loop and returns without
        // adding nodes.
        int n = 0;
        for (int l = 0; l <= Ds.Tables[0].Rows.Count - 1; l++)
        {
            if (Convert.ToInt32(Ds.Tables[0].Rows[l]["parentId"]) == menuNo)
            {
                n = n + 1;
            }
        }
        if (n != 0)
        {
            for (int l = 0; l <= Ds.Tables[0].Rows.Count - 1; l++)
            {
                TreeNode childNode;
                if (Convert.ToInt32(Ds.Tables[0].Rows[l]["parentId"]) == menuNo)
                {
                    childNode = new TreeNode();
                    childNode.Text = Convert.ToString(Ds.Tables[0].Rows[l]["Name"]);
                    childNode.Value = Convert.ToString(Ds.Tables[0].Rows[l]["Id"]);
                    childNode.NavigateUrl = "";
                    parent.ChildNodes.Add(childNode);

                    DataRow[] dr1;
                    // Same OrgLevels rule as for root nodes: ids not found there become
                    // unselectable.
                    dr1 = ds1.Tables[0].Select("id='" + Convert.ToString(Ds.Tables[0].Rows[l]["Id"]) + "'");
                    if (dr1.Length > 0)
                    {
                        if (Convert.ToString(dr1[0].ItemArray[0]) != string.Empty)
                        {
                        }
                    }
                    else
                    {
                        childNode.SelectAction = TreeNodeSelectAction.None;
                    }


                    // Depth-first: a child's whole subtree is built before its next sibling is
                    // added.
                    getChildNodes(childNode, Convert.ToInt32(Ds.Tables[0].Rows[l]["id"]), LevelId);

                }
            }
        }
        Ds.Dispose();
    }



    // To Add Holidays

    protected void Button1_Click(object sender, EventArgs e)
    {
        // Collects the XML of the selected level ids passed to InsertHoliday; it stays empty if
        // nothing is written.
        StringWriter sw = new StringWriter();


        // If Page is valid
        if (Page.IsValid)
        {
            // Assigning the Control values to string variables after trimming

            strFromdate = txt_HFromDate.Text;

            strTodate = txt_HToDate.Text;


            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);

            // Both dates go through the same MDateFormat conversion the validators use, so the
            // validators and the save work on the same strings.
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);

            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);


            DateTime dtTemp = DateTime.Parse(strFromdate);

            int intFromDateSelection = dtTemp.Year;


            DateTime dtTemp1 = DateTime.Parse(strTodate);

            int intTodateSelection = dtTemp1.Year;


            // Both dates must lie within the active year setting's FromDate and ToDate, which
            // Page_Load loaded; otherwise the save stops with an alert.
            if ((DateTime.Parse(strFromdate) >= DateTime.Parse(strHolidayFromdate)) && (DateTime.Parse(strFromdate) <= DateTime.Parse(strHolidayTodate)) && (DateTime.Parse(strTodate) >= DateTime.Parse(strHolidayFromdate)) && (DateTime.Parse(strTodate) <= DateTime.Parse(strHolidayTodate)))
            {

            }
            else
            {
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Master_Holiday_Select_Valid_Year", ci) + "');", true);
                return;
            }

            // Any value other than "Global Holiday" maps to "Y", including the prompt, which the
            // next check rejects before the code is used.
            if (ddl_Holidaytype.SelectedValue == "Global Holiday")
            {
                strHolidaytype = "G";
            }
            else
            {
                strHolidaytype = "Y";
            }

            // Compares with the prompt item's value, which must be "-Select-" in the markup.
            if (ddl_Holidaytype.SelectedValue != "-Select-")
            {
                // check for the maximum no of holiday and same day declared for a particular holiday date


                ds = objHolidayDeatails.MaxHoliday();

                // With no holiday settings row the user is sent to the holiday-settings page
                // instead.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Global_Maxdays is read through Convert.ToInt16, so values outside the Int16
                    // range throw.
                    GlobalMax = Convert.ToInt16(ds.Tables[0].Rows[0]["Global_Maxdays"]);


                    // The existing count for this holiday type, before the new range is added in
                    // the switch below.
                    holidaycount = objHolidayDeatails.HoildayCount(strHolidaytype);



                    DateTime strFDate = DateTime.Parse(strFromdate);
                    DateTime strtoDate = DateTime.Parse(strTodate);
                    TimeSpan ts = strtoDate.Subtract(strFDate);

                    // Whole days between the dates, so a one-day holiday (From equals To) adds 0
                    // to the total.
                    int DaysCount = ts.Days;


                    DataSet Ds_Hollevels = new DataSet();

                    // Value "0" means level-wise: each checked level is checked for an existing
                    // holiday, and the first conflict stops the save with an alert.
                    if (rbReportType.SelectedValue == "0")
                    {
                        TreeNodeCollection checkedItems = tvLevel.CheckedNodes;
                        if (checkedItems.Count > 0)
                        {
                            // Copied to an array before looping over the checked nodes.
                            TreeNode[] levels = new TreeNode[checkedItems.Count];
                            checkedItems.CopyTo(levels, 0);

                            foreach (TreeNode level in levels)
                            {
                                if (level.ChildNodes.Count == 0)
                                {
                                    count = objHolidayDeatails.checkHoliday(strHolidaytype, strFromdate, strTodate, txt_HDescription.Text.Trim().Replace("'", "''"), Convert.ToInt32(level.Value));
                                    if (count > 0)
                                    {
                                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_Holidayhasbeendeclaredalready", ci) + "');", true);
                                        return;
                                    }

                                }
                                else
                                {
                                    count = objHolidayDeatails.checkHoliday(strHolidaytype, strFromdate, strTodate, txt_HDescription.Text.Trim().Replace("'", "''"), Convert.ToInt32(level.Value));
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
                            // Level-wise mode with nothing checked cannot be saved.
                            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_Organizationdetailscannotbeempty", ci) + "');", true);
                            return;


                        }
                    }
                    else
                    {
                        // Company-wide mode checks duplicates against level 0. In level-wise mode,
                        // reaching the switch means every checked level returned 0.
                        count = objHolidayDeatails.checkHoliday(strHolidaytype, strFromdate, strTodate, txt_HDescription.Text.Trim().Replace("'", "''"), 0);
                    }


                    //Checking Weekday for Holiday date Start on 16-06-2018
                    gintTempWeekdayCount = objHolidayDeatails.checkHolidayTempWeekDay(strFromdate, strTodate);
                    // A temporary weekday in the range blocks only a global holiday saved by
                    // level; restricted holidays and company-wide global holidays continue.
                    if (strHolidaytype == "G" && rbReportType.SelectedValue == "0" && gintTempWeekdayCount > 0)
                    {
                        ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_CannotcreateGlobalholidayonTemporaryWeekday", ci) + "');", true);
                        return;
                    }
                    //Checking Weekday for Holiday date End on 16-06-2018

                    switch (strHolidaytype)
                    {
                        case "G":

                            // Example: holidaycount 10 and a range from 1 to 3 January (DaysCount
                            // 2) give 12, which is saved only if GlobalMax is above 12.
                            holidaycount = holidaycount + DaysCount;
                            if (holidaycount < GlobalMax)
                            {
                                if (count == 0)
                                {

                                    if (rbReportType.SelectedValue == "0")
                                    {
                                        TreeNodeCollection checkedItems = tvLevel.CheckedNodes;
                                        // In level-wise mode this is never empty here, because an
                                        // empty selection already returned above.
                                        if (checkedItems.Count > 0)
                                        {

                                            TreeNode[] levels = new TreeNode[checkedItems.Count];
                                            checkedItems.CopyTo(levels, 0);

                                            // The table name and LevelId column name become the
                                            // element names in the XML passed to InsertHoliday.
                                            DataTable dt = new DataTable("TA_Tbl_Holiday_Levels");
                                            DataColumn dc = new DataColumn("LevelId", System.Type.GetType("System.Int32"));
                                            dt.Columns.Add(dc);

                                            foreach (TreeNode level in levels)
                                            {
                                                DataRow dr;

                                                dr = dt.NewRow();
                                                dr.BeginEdit();
                                                // The node value is a string; the Int32 column
                                                // converts it, so a non-numeric value would throw.
                                                dr["LevelId"] = level.Value;
                                                dr.EndEdit();
                                                dt.Rows.Add(dr);
                                            }
                                            if (dt.Rows.Count > 0)
                                            {
                                                // A level checked more than once is sent only once.
                                                dt = RemoveDuplicateRows(dt, "LevelId");
                                                // Written after duplicates are removed, so the XML
                                                // holds one row per level.
                                                dt.WriteXml(sw);

                                            }

                                        }

                                        objHolidayDeatails.InsertHoliday(strHolidaytype, strFromdate, strTodate, txt_HDescription.Text.Replace("'", "''"), intPolicyYear.ToString(), Emp_Id.ToString(), Convert.ToString(sw));
                                    }
                                    else
                                    {
                                        // Company-wide mode sends "0" instead of level XML.
                                        objHolidayDeatails.InsertHoliday(strHolidaytype, strFromdate, strTodate, txt_HDescription.Text.Trim().Replace("'", "''"), intPolicyYear.ToString().Replace("'", "''"), Emp_Id.ToString()
                                                                        , "0");

                                    }

                                    //If Addition Holiday is Current Date or Past Date then need to sent to Ate_Processed Payable day after save
                                    if (DateTime.Parse(strFromdate) <= DateTime.Parse(DateTime.Now.ToShortDateString()))
                                    {
                                        //Update flag for employee because of new Holiday available, only if leave from date is less or equal to current date
                                        objHolidayDeatails.UpdateProcessedDataFlag(strFromdate, strTodate);
                                    }
                                    string strScript = "";
                                    strScript += "<script language='javascript'>";
                                    strScript += "alert('" + rm.GetString("Alert_Holidaysavedsuccessfully", ci) + "');";
                                    strScript += "location.replace('TA_UI_Master_Holiday.aspx');";
                                    strScript += "</script>";
                                    // The script string carries its own script tags, so automatic
                                    // tag wrapping is turned off.
                                    ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strScript, false);

                                }
                                else
                                {
                                    // Raised when the duplicate count is non-zero.
                                    ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Master_Holiday_Already_Declared", ci) + "');", true);
                                }




                            }
                            else
                            {
                                // Raised when the new running total would reach or exceed
                                // Global_Maxdays.
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Master_Holiday_Global_Reaches_Max_Nos", ci) + "');", true);
                            }


                            break;

                        case "Y":

                            // Restricted holidays skip the global maximum and the
                            // temporary-weekday rule, but keep the duplicate and level checks.
                            if (count == 0)
                            {
                                if (rbReportType.SelectedValue == "0")
                                {

                                    TreeNodeCollection checkedItems = tvLevel.CheckedNodes;
                                    if (checkedItems.Count > 0)
                                    {

                                        TreeNode[] levels = new TreeNode[checkedItems.Count];
                                        checkedItems.CopyTo(levels, 0);

                                        DataTable dt = new DataTable("TA_Tbl_Holiday_Levels");
                                        DataColumn dc = new DataColumn("LevelId", System.Type.GetType("System.Int32"));
                                        dt.Columns.Add(dc);

                                        foreach (TreeNode level in levels)
                                        {
                                            DataRow dr;

                                            dr = dt.NewRow();
                                            dr.BeginEdit();
                                            dr["LevelId"] = level.Value;
                                            dr.EndEdit();
                                            dt.Rows.Add(dr);
                                        }
                                        if (dt.Rows.Count > 0)
                                        {
                                            dt = RemoveDuplicateRows(dt, "LevelId");
                                            dt.WriteXml(sw);

                                        }

                                    }
                                    else
                                    {
                                        // Reached only if nothing is checked, which the earlier
                                        // level loop already rejects with a localised alert.
                                        Message("Organization details cannot be empty");
                                        return;
                                    }



                                    objHolidayDeatails.InsertHoliday(strHolidaytype, strFromdate, strTodate, txt_HDescription.Text.Replace("'", "''"), intPolicyYear.ToString(), Emp_Id.ToString(), Convert.ToString(sw));
                                }
                                else
                                {
                                    // Company-wide restricted holiday: "0" in place of level XML,
                                    // as for the global case.
                                    objHolidayDeatails.InsertHoliday(strHolidaytype, strFromdate, strTodate, txt_HDescription.Text.Replace("'", "''"), intPolicyYear.ToString(), Emp_Id.ToString(), "0");
                                }




                                //If Addition Holiday is Current Date or Past Date then need to sent to Ate_Processed Payable day after save
                                if (DateTime.Parse(strFromdate) <= DateTime.Parse(DateTime.Now.ToShortDateString()))
                                {
                                    //Update flag for employee because of new Holiday available, only if leave from date is less or equal to current date
                                    objHolidayDeatails.UpdateProcessedDataFlag(strFromdate, strTodate);
                                }
                                string strScript = "";
                                strScript += "<script language='javascript'>";
                                strScript += "alert('" + rm.GetString("Alert_Holidaysavedsuccessfully", ci) + "');";
                                strScript += "location.replace('TA_UI_Master_Holiday.aspx');";
                                strScript += "</script>";
                                // The success alert is followed by a move to the holiday list, so
                                // the page is left after a successful save.
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strScript, false);

                            }
                            else
                            {
                                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Master_Holiday_Already_Declared", ci) + "');", true);
                            }


                            break;

                        // Not reached, since strHolidaytype is always "G" or "Y".
                        default:
                            break;
                    }
                }
                else
                {
                    // Sends the user to the holiday-settings page when no maximum is defined.
                    ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_DefineHolidaysettingsinOrganisationSettings", ci) + "');location.replace('../Organization%20Settings/Organization_HolidaySetting.aspx');", true);
                    return;
                }

            }

            else
            {
                // Shown when the prompt item is still selected.
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('" + rm.GetString("Alert_Holiday_SelectHolidayType", ci) + "');", true);
            }
        }
    }


    // To redirect to the Holiday List

    protected void btn_cancel_Click(object sender, EventArgs e)
    {
        // Leaves without saving; no validation runs here.
        Response.Redirect("TA_UI_Master_Holiday.aspx");
    }
    /// <summary>
    /// Switches between level-wise ("0") and company-wide mode. Choosing level-wise shows the tree
    /// container and rebuilds the tree; any other value hides and empties it, so a hidden tree
    /// contributes no checked nodes on save.
    /// </summary>
    protected void rbReportType_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (rbReportType.SelectedValue == "0")
        {
            divTreeview.Attributes.Add("style", "width: 450; overflow: auto;height:300");
            tvLevel.Visible = true;
            GetNodes();
        }
        else
        {
            divTreeview.Attributes.Add("style", "width: 450; overflow: auto;display:none");
            tvLevel.Visible = false;
            tvLevel.Nodes.Clear();

        }
    }


    /// <summary>
    /// Keeps the first row for each distinct colName value and removes later ones; for example
    /// LevelIds 5, 7, 5 leave the rows for 5 and 7. The same table instance is changed in place and
    /// returned.
    /// </summary>
    public DataTable RemoveDuplicateRows(DataTable dTable, string colName)
    {
        System.Collections.Hashtable hTable = new System.Collections.Hashtable();

        System.Collections.ArrayList duplicateList = new System.Collections.ArrayList();

        foreach (DataRow drow in dTable.Rows)
        {

            // Hashtable lookup uses the boxed value's equality, so equal Int32 values count as
            // duplicates.
            if (hTable.Contains(drow[colName]))
            {
                duplicateList.Add(drow);
            }
            else
            {
                hTable.Add(drow[colName], string.Empty);
            }
        }
        // Rows are removed after the scan because removing them while enumerating dTable.Rows
        // would throw.
        foreach (DataRow dRow in duplicateList)
        {
            dTable.Rows.Remove(dRow);
        }


        return dTable;
    }
}
