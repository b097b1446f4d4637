/*
 * Lists rows from GetNearestShiftDetails_ShiftAllocation for a date range and set of filters, and
 * saves a shift chosen per row through InsertNearestShiftDetails. Page_Load localizes the page and
 * checks view rights on every request; on the first request only it also fills the filter lists
 * and the default dates. It then converts both date boxes through the session date format into
 * strFromdate and strTodate, which btn_View_Click reads later in the same request.
 * grdNearestShift_HtmlRowCreated fills each row's shift list from that row's company, and
 * btnSave_Click walks the ticked rows. ConstructPermanentShiftAllocation compares a shift against
 * allocations on the neighbouring days.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Resources;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Globalization;
using DevExpress.Web;
using System.Threading;

public partial class Transactions_TA_UI_Transaction_NearestShiftAllocation : Base.BasePage
{

    /// <summary>
    /// Built in Page_Load on every request from the session language name, so any method that reads
    /// text from it must run after that point in the request.
    /// </summary>
    ResourceManager rm;
    CultureInfo ci;
    /// <summary>
    /// Hold the from and to dates after objCommon.DateConvertion has rewritten the box text from
    /// the session format. Page_Load sets them on every request, and the validators set them again.
    /// </summary>
    string strFromdate = "";
    /// <summary>
    /// Holds the session MDateFormat; the validators reload it only when that session entry exists.
    /// </summary>
    string gstrDateFormat = "";
    string strTodate = "";
    /// <summary>
    /// Chooses the branch in btn_View_Click: at 1 or more, the session employee code is the filter;
    /// below 1, the typed name and id are used.
    /// </summary>
    int intIndividualUser;

    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    GetReports rptEmp = new GetReports();
    DataSet ds_Checkuser = new DataSet();
    HeaderInformation hdrTable = new HeaderInformation();
    ShiftPatternEventData objShiftPatternOverLap = new ShiftPatternEventData();
  
    
    ShiftAllocationEvendata objShiftAllocation = new ShiftAllocationEvendata();
    cls_Common objCommon = new cls_Common();
    EmployeeEventData objEmployee = new EmployeeEventData();
    Rpt_Common rptcommon = new Rpt_Common();
    /// <summary>
    /// Stays "0" unless btn_View_Click finds ReportsBasedOn in session; it is parsed to a long when
    /// passed to GetNearestShiftDetails.
    /// </summary>
    String strEmpAutoId = "0";
    DiscrepancyEventData objDis = new DiscrepancyEventData();
    ShiftEvenData objShift = new ShiftEvenData();
    int PatternDaysCount;
    DataSet dsOverLapping = new DataSet();
    /// <summary>
    /// Set by ConstructPermanentShiftAllocation when any permanent or temporary shift id is found
    /// around the date, and reset at the start of each call.
    /// </summary>
    bool chkShiftAllocationExists;

    DataSet ds_Empdetails = new DataSet();
    DataSet ds_ShiftAllocdetails = new DataSet();
    DataSet ds = new DataSet();
    DataSet ds_ShiftPattern = new DataSet();
    DataTable dtEmpDetails = new DataTable();


  
  
    /// <summary>
    /// Exposes the request's profile cast to DefaultProfile; the cast throws if Context.Profile is
    /// another type.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }
    /// <summary>
    /// Casts the running application instance to the global_asax type.
    /// </summary>
    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }

    /// <summary>
    /// Order matters here: base handling, localization and rights run first, then first-request
    /// binding, and the date conversion runs last. Because Page_Load runs before control event
    /// handlers, the click handlers see the converted dates.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        grdNearestShift.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);
        if (!Page.IsPostBack)
        {
            // Runs only on the first request; postbacks skip this check.
            CheckPages(0);
        }



        string strLangNm = Convert.ToString(Session["Session_ActiveLanguage"]);
        // Uses the session language string as the resource base name, looked up in the
        // App_GlobalResources assembly; the culture comes from the current thread.
        rm = new ResourceManager(strLangNm, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;

        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);

        // Runs before the lists are bound on the first request, so every item indexed in
        // LoadStrings must already exist at that point.
        LoadStrings(ci);
        String strVal = "";
        // Builds one inline script that passes localized alert texts to client functions; every
        // text is placed inside single quotes.
        strVal += "<script language='javascript'>"; strVal += "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');"; strVal += "SetAlertMessages('" + rm.GetString("Alert_EnterValidFromDate", ci) + "');"; strVal += "SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "','" + rm.GetString("Alert_Validdatemonthfourdigit", ci) + "','" + rm.GetString("Alert_Invalidyearentry", ci) + "','" + rm.GetString("Alert_Invalidmonthentry", ci) + "','" + rm.GetString("Alert_Invaliddateentry", ci) + "','" + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "','"; strVal += "" + rm.GetString("Alert_Entertime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "','" + rm.GetString("Alert_Invalidtimeformat1", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "');"; strVal += "</script>";

        // The key "SetAlertMessages" means the block is emitted once per response even if it is
        // registered again.
        Page.RegisterStartupScript("SetAlertMessages", strVal);
    
        // Runs on every request, so a change in the group's rights takes effect on the next
        // postback, and a group with no rights row is redirected.
        UserRights();
        
        if (!Page.IsPostBack)
        {
            Hidden1.Value = Convert.ToString(Session["IDateFormat"]);
            Hidden2.Value = Convert.ToString(Session["IDateFormat"]);
        
            BindingEmployeeCategoryandType();
            FillDesignation();
            fillShift();

            // This handler is attached only on the first request, so it does not run on postbacks.
            this.ddlDesignation.PreRender += new EventHandler(LB_PreRender);

            // Defaults to the current month's start and today's UTC date, both formatted with the
            // session MDateFormat.
            txtFromDate.Text = Convert.ToDateTime(objCommon.CurrentMonthStartDate()).ToString(Session["MDateFormat"].ToString());
            txtToDate.Text = Convert.ToDateTime(DateTime.UtcNow.ToShortDateString()).ToString(Convert.ToString(Session["MDateFormat"]));

            if (Session["parentLevelId"] != null || Convert.ToInt16(Session["parentLevelId"]) != 0)
            {
                Session["parentLevelId"] = null;
            }
            
            // Uses the same right id, 255, that UserRights checks.
            objCommon.menu("ShiftTransaction", "255");
        }
        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
        strFromdate = txtFromDate.Text;
        strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);

        strTodate = txtToDate.Text;
        strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);

     
    }

    /// <summary>
    /// Binds designations as text TitleName and value TitleId. If no rows come back, the list keeps
    /// whatever items it already has. Each option gets a title attribute equal to its text.
    /// </summary>
    private void FillDesignation()
    {
        DataSet dsDesignation = new DataSet();
        dsDesignation = objEmployee.select_CommonDesignation();
        if (dsDesignation != null)
        {
            if (dsDesignation.Tables[0].Rows.Count > 0)
            {
                ddlDesignation.DataSource = dsDesignation;
                ddlDesignation.DataTextField = "TitleName";
                ddlDesignation.DataValueField = "TitleId";
                ddlDesignation.DataBind();
            }
            // The items are already copied into the list by DataBind, so disposing the set does
            // not empty the list.
            dsDesignation.Dispose();
            // Item attributes are not kept in view state, so these titles exist only in the
            // response being built now.
            foreach (ListItem lstitem in ddlDesignation.Items)
            {
                lstitem.Attributes.Add("title", lstitem.Text);
            }
        }
    }
    
    /// <summary>
    /// Fills the category and type lists the same way; each list is bound only when its query
    /// returns rows.
    /// </summary>
    private void BindingEmployeeCategoryandType()
    {
     
        DataSet dsCategory = new DataSet();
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
            dsCategory.Dispose();
            foreach (ListItem lstitem in ddlEmpCatagory.Items)
            {
                lstitem.Attributes.Add("title", lstitem.Text);
            }
        }

        DataSet dsEmptype = new DataSet();
        dsEmptype = objEmployee.SelectTypeDetailsEmployee("");

        if (dsEmptype != null)
        {
            if (dsEmptype.Tables[0].Rows.Count > 0)
            {
                ddlEmpType.DataSource = dsEmptype;
                ddlEmpType.DataTextField = "TypeName";
                ddlEmpType.DataValueField = "TypeId";
                ddlEmpType.DataBind();
            }
            dsEmptype.Dispose();
            foreach (ListItem lstitem in ddlEmpType.Items)
            {
                lstitem.Attributes.Add("title", lstitem.Text);
            }
        }
    }

    /// <summary>
    /// Sets localized texts on every request. It indexes fixed item positions: gender items 0, 1
    /// and 2 become Both, Male and Female, and item 0 of the other lists becomes a Select or All
    /// caption. Grid columns 1 to 7 get captions, and column 0 is left as it is.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        btn_View.Text = "&nbsp;&nbsp;" + rm.GetString("btn_View", ci);
        
        lblShiftReport.Text = rm.GetString("NearestShiftAllocatinHeader", ci);
        lblTimePeriod.Text = rm.GetString("Reports_TimePeriod", ci);
        lblFrom.Text = rm.GetString("email_FromDate", ci);
        lblTo.Text = rm.GetString("email_ToDate", ci);

        lblEmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lblEmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lblEmpCategory.Text = rm.GetString("Master_Category", ci);
        lblEmpType.Text = rm.GetString("Master_Type", ci);
        lblShift.Text = rm.GetString("Menu_Reports_Shift", ci);
        reqFromDate.ErrorMessage = rm.GetString("Alert_PleaseselectFromDate", ci);
        ddlEmpCatagory.Items[0].Text = rm.GetString("Select", ci);
        ddlEmpType.Items[0].Text = rm.GetString("Select", ci);
        lblDesignation.Text = rm.GetString("EmployeeMaster_Designation", ci);
        lblGender.Text = rm.GetString("EmployeeMaster_Gender", ci);
        ddlGender.Items[0].Text = rm.GetString("Caption_Both", ci);
        ddlGender.Items[1].Text = rm.GetString("rbtn_EmployeeMaster_Male", ci);
        ddlGender.Items[2].Text = rm.GetString("rbtn_EmployeeMaster_Female", ci);
        ddlDesignation.Items[0].Text = rm.GetString("ExportData_All", ci);
        lblFilter.Text = rm.GetString("lblFilter", ci);
        btnSave.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);

        grdNearestShift.Columns[1].Caption = rm.GetString("email_EmployeeId", ci); ;
        grdNearestShift.Columns[2].Caption = rm.GetString("email_EmployeeName", ci);
        grdNearestShift.Columns[3].Caption = rm.GetString("ShiftDate", ci);
        grdNearestShift.Columns[4].Caption = rm.GetString("NearestShiftAllocation_ASIT", ci);
        grdNearestShift.Columns[5].Caption = rm.GetString("NearestShiftAllocation_SST", ci);
        grdNearestShift.Columns[6].Caption = rm.GetString("NearestShiftAllocation_NMS", ci);
        grdNearestShift.Columns[7].Caption = rm.GetString("NearestShiftAllocation_Shifts", ci);

         lblASIT.Text = rm.GetString("NearestShiftAllocation_Label_ASIT", ci);
         lblSST.Text = rm.GetString("NearestShiftAllocation_Label_SST", ci);
         lblNMS.Text = rm.GetString("NearestShiftAllocation_Label_NMS", ci);
    }
    
    
    
        /// <summary>
        /// Looks up right 255 for the session user group. A null viewPrv counts as allowed, as does
        /// the value 1. Any other value hides btn_View, and no row at all redirects to the landing
        /// page, which ends this request.
        /// </summary>
        private void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(255, Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");

        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] == System.DBNull.Value || Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1)
            {
                btn_View.Visible = true;
            }
            else
            {
                btn_View.Visible = false;
            }
        }
        else
        {
            Response.Redirect("TransactionLandingPage.aspx");
        }

    }
    #region Dropdown Preferences

    /// <summary>
    /// Restores the option tooltips just before rendering, after any rebinding during the request.
    /// </summary>
    private void LB_PreRender(object sender, EventArgs e)
    {
       
            foreach (ListItem lstitem in ddlDesignation.Items)
            {
                lstitem.Attributes.Add("title", lstitem.Text);
                

            }
    }
    #endregion
    /// <summary>
    /// Loads the shifts visible to the session group and level rights, and renames rows named
    /// exactly "No Shift" to the localized caption before binding. Both branches insert an item
    /// with value 0 at index 0, so the list is never empty. btn_View_Click reads 0 as no shift
    /// filter.
    /// </summary>
    public void fillShift()
    {
        ShiftEvenData objEvenShift = new ShiftEvenData();
        DataSet dsShift = new DataSet();
        string name = string.Empty;
  
        dsShift = objEvenShift.SelectShift(Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["LevelRights"]), 0);
        foreach (DataRow row in dsShift.Tables[0].Rows)
        {
            name = row["Shift_Name"].ToString();
            switch (name)
            {
                case "No Shift":
                    row["Shift_Name"] = rm.GetString("Caption_NoShift", ci);
                    break;

            }
        }

        if (dsShift.Tables[0].Rows.Count > 0)
        {
            ddlShift.DataSource = dsShift;
            ddlShift.DataTextField = "Shift_Name";
            ddlShift.DataValueField = "Shift_Id";
            ddlShift.DataBind();
            ListItem lst = new ListItem();
            lst.Value = "0";
            lst.Text = rm.GetString("ExportData_All", ci);
            ddlShift.Items.Insert(0, lst);

            foreach (ListItem lstitem in ddlShift.Items)
            {
                lstitem.Attributes.Add("title", lstitem.Text);
            }
        }
        else
        {
            ListItem lst = new ListItem();
            lst.Value = "0";
            lst.Text = rm.GetString("ExportData_All", ci);
            ddlShift.Items.Insert(0, lst);

            foreach (ListItem lstitem in ddlShift.Items)
            {
                lstitem.Attributes.Add("title", lstitem.Text);
            }
        }
    }



    /// <summary>
    /// Valid when the from date is today's UTC date or earlier. For example, with today as the
    /// 10th, a from date of the 12th gives ts.Days = 2 and fails, while the 10th gives 0 and
    /// passes. If parsing throws, IsValid keeps the value it arrived with.
    /// </summary>
    public void ValidateFromDate(Object s, ServerValidateEventArgs e)
    {
        try
        {
            strFromdate = txtFromDate.Text;

            if (Session["MDateFormat"] != null)
            {
                gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            }

            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);

            // Uses UTC midnight as today, so near midnight local time the limit can differ by a
            // day from the user's calendar.
            DateTime dtdate = Convert.ToDateTime(System.DateTime.UtcNow.Date);
            DateTime fromdatevalue = DateTime.Parse(strFromdate);

            TimeSpan ts = fromdatevalue.Subtract(dtdate);
            int days = ts.Days;
            if (days <= 0)
            {
                e.IsValid = true;
            }
            else
            {
                Message(rm.GetString("Alert_EnterValidFromDate", ci));
                e.IsValid = false;
            }
        }
        catch
        {
        }


    }


    /// <summary>
    /// Applies the same today-or-earlier rule to the to date and shows its own alert text when the
    /// date is later.
    /// </summary>
    public void ValidateToDate(Object s, ServerValidateEventArgs e)
    {
        try
        {
            if (Session["MDateFormat"] != null)
            {
                gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            }

            strTodate = txtToDate.Text;
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);

            DateTime dtdate = Convert.ToDateTime(System.DateTime.UtcNow.Date);
            DateTime fromdatevalue = DateTime.Parse(strTodate);

            TimeSpan ts = fromdatevalue.Subtract(dtdate);
            int days = ts.Days;
            if (days <= 0)
            {
                e.IsValid = true;
            }
            else
            {
                Message(rm.GetString("Alert_EnterValidToDate", ci));
                e.IsValid = false;
            }
        }
        catch
        {

        }
    }


    /// <summary>
    /// Subtracts the from date from the to date and accepts a difference of zero or more. A range
    /// from the 5th to the 5th passes, and from the 5th to the 4th gives -1 and fails.
    /// </summary>
    public void CompareDate(Object s, ServerValidateEventArgs e)
    {
        try
        {
            strFromdate = txtFromDate.Text;
            strTodate = txtToDate.Text;
            if (Session["MDateFormat"] != null)
            {
                gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            }
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);

            DateTime fromdate = DateTime.Parse(strTodate);
            DateTime todate = DateTime.Parse(strFromdate);
            TimeSpan ts = fromdate.Subtract(todate);
            int toDate = ts.Days;
            if (toDate >= 0)
            {
                e.IsValid = true;
            }
            else
            {
                Message(rm.GetString("Msg_SelectvaliddatecomparewithFromdate", ci));
                e.IsValid = false;
            }
        }
        catch
        {
        }
    }



    /// <summary>
    /// Runs after the validators, so Page.IsValid reflects the three date checks. It reads the
    /// dates already converted in Page_Load rather than the raw box text.
    /// </summary>
    protected void btn_View_Click(object sender, EventArgs e)
    {
        int employeeCategory = 0, employmentType = 0;
        try
        {
            if (Page.IsValid)
            {
                string dtFromDate = "";
                string dtTodate = "";

                if (txtFromDate.Text != "")
                {
                    dtFromDate = strFromdate;
                }
                if (txtToDate.Text != "")
                {
                    dtTodate = strTodate;
                }
                // A selected value of 0 means no category filter; the type list below uses the
                // same rule.
                if (Convert.ToInt32(ddlEmpCatagory.SelectedValue) != 0)
                {
                    employeeCategory = Convert.ToInt32(ddlEmpCatagory.SelectedValue);
                }
                else
                {
                    employeeCategory = 0;
                }

                if (Convert.ToInt32(ddlEmpType.SelectedValue) != 0)
                {
                    employmentType = Convert.ToInt32(ddlEmpType.SelectedValue);
                }
                else
                {
                    employmentType = 0;
                }

                if (Session["ReportsBasedOn"] != null)
                {
                    // When the session value is the string "False", the id becomes "0"; any other
                    // value takes the session EmpAutoID.
                    strEmpAutoId = (Convert.ToString(Session["ReportsBasedOn"]) == "False") ? "0" : Convert.ToString(Session["EmpAutoID"]);
                }

                Int32 Shift = 0;

                // The shift id is converted to a 16-bit value, so ids above 32767 throw and reach
                // the catch below.
                Shift = Convert.ToInt16(ddlShift.SelectedValue);

                string sourceEmpId = string.Empty;
                string sourceEmpName = string.Empty;

                string strSourceEmpId = string.Empty;

                string ini = string.Empty;
                string strEmpCodeId = string.Empty;
                string strEmpCodeAutoId = string.Empty;

                if (intIndividualUser >= 1)
                {
                    sourceEmpName = string.Empty;
                    strEmpCodeId = string.Empty;
                    strSourceEmpId = Convert.ToString(Session["EmployeeCodeId"]);

                    ini = Convert.ToString(Session["EmployeeCodeId"]);

                }
                else
                {
                    txtEmployeeId.Text.Trim();
                    sourceEmpName = (txtEmployeeName.Text.ToString());
                    strSourceEmpId = (txtEmployeeId.Text.Trim()).ToString();
                     String strEmpName = txtEmployeeName.Text.Replace("'", "''");
                    
                    // Called with the session parent level and level rights before the query; it
                    // runs only for the non-individual branch.
                    rptcommon.getNodes(Convert.ToInt16(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));

                   

                }

                // The parent level is read as a 16-bit number and the designation as a 32-bit
                // number. A non-numeric value in either throws into the catch.
                GetNearestShiftDetails(dtFromDate, strSourceEmpId, Shift,sourceEmpName,
               employeeCategory, employmentType, Convert.ToString(Session["UserGroupName"]),
               Convert.ToString(Session["GradeLevel"]), Convert.ToInt16(Session["parentLevelId"]), Convert.ToInt32(ddlDesignation.SelectedValue),
               Convert.ToString(ddlGender.SelectedValue), Convert.ToInt64(strEmpAutoId), dtTodate);
            }
        }
        catch (Exception Ex)
        {
            // Shows the full exception text, including its stack, through Message.
            Message(Ex.ToString());
        }
      
    }
    /// <summary>
    /// Needs a non-empty hdnSelectRow; otherwise it only shows the select-an-item alert.
    /// </summary>
    protected void btnSave_Click(object sender, EventArgs e)
    {
        if (hdnSelectRow.Value != string.Empty && hdnSelectRow.Value != null)
        {
            int iShiftType = 0;
            bool boolAddFlag = false;
            int iEmpId = 0;
            DateTime dtShiftDate = new DateTime();
            // Walks only the rows visible on the grid's current page; rows on other pages are not
            // saved.
            for (int i = 0; i < grdNearestShift.VisibleRowCount; i++)
            {
                // Finds the row's checkbox in the AutoID column. The shift list below is searched
                // with a null column, meaning any cell of the row.
                HtmlInputCheckBox chkSelect = (HtmlInputCheckBox)grdNearestShift.FindRowCellTemplateControl(i, (GridViewDataColumn)grdNearestShift.Columns["AutoID"], "chkSelect");

                if (chkSelect != null)
                {
                    if (chkSelect.Checked)
                    {

                        DropDownList ddlshift = (DropDownList)grdNearestShift.FindRowCellTemplateControl(i, null, "ddlshift");
                        if (ddlshift != null)
                        {
                            // These locals are declared outside the loop. A row whose control is
                            // missing would keep the previous row's value, so the insert only runs
                            // when all three controls are found.
                            iShiftType = Convert.ToInt16(ddlshift.SelectedItem.Value);
                        }

                        Label lblEmployeeAutoID = (Label)grdNearestShift.FindRowCellTemplateControl(i, (GridViewDataColumn)grdNearestShift.Columns["EmployeeAutoID"],"lblEmployeeAutoID");
                        if (lblEmployeeAutoID != null)
                        {
                            iEmpId = Convert.ToInt32(lblEmployeeAutoID.Text);
                        }

                        Label lblFormat = (Label)grdNearestShift.FindRowCellTemplateControl(i, (GridViewDataColumn)grdNearestShift.Columns["Format"], "lblFormat");
                        if (lblFormat != null)
                        {
                            // Parses the row's date text with the thread's current culture.
                            dtShiftDate = Convert.ToDateTime(lblFormat.Text);
                        }

                        if ((ddlshift != null && lblEmployeeAutoID != null && lblFormat != null))
                        {
                            // One insert runs per ticked row; an exception here stops the loop
                            // after the earlier rows have already been saved.
                            objShiftAllocation.InsertNearestShiftDetails(iEmpId, dtShiftDate, iShiftType);
                            boolAddFlag = true;
                        }
                    }
                 
                }
            }
            // When nothing was inserted, no message is shown and the grid stays as it is.
            if (boolAddFlag)
            {
                string strVal = "<script language='javascript' type='text/javascript'>";
                strVal = strVal + "alert('" + rm.GetString("NearestShiftAllocation_SavedSuccessfully", ci) + "');";
                strVal = strVal + " </script>";

                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", strVal, false);
                divNearestShift.Style.Add("display", "none");
                // Hides the grid and clears the selection so the saved rows cannot be submitted
                // twice without a new search.
                grdNearestShift.DataSource = "";
                grdNearestShift.Visible = false;
                hdnSelectRow.Value = "";
                btnSave.Visible = false;
            }

        }
        else
        {
            String strVal = string.Empty;
            strVal += "<script language='javascript'>";
            strVal = strVal + "alert('" + rm.GetString("NearestShiftAllocation_SelectItem", ci) + "');";
            strVal += "</script>";
            Page.RegisterStartupScript("AlertPAdd996266", strVal);
        }
    }
    /// <summary>
    /// Passes all filters straight to the report query. With no tables returned, nothing on the
    /// page changes. With an empty first table, the grid is hidden and the script alerts and then
    /// calls window.close(). With rows, the grid is shown and the set is kept in ViewState, which
    /// serializes it into the page.
    /// </summary>
    protected void GetNearestShiftDetails(string dtFromDate, string EmployeeId, int shift, string empName,
                int employeeCategory, int employeeType, string UserGroupName, string GradeLevel,
                int ParentId, int DesignationId, string Gender, long EmpAutoID, string dtTodate)
    {
        DataSet dsNearingShift = new DataSet();
        dsNearingShift = rptEmp.GetNearestShiftDetails_ShiftAllocation(dtFromDate, EmployeeId, shift, empName,
                 employeeCategory, employeeType, UserGroupName, GradeLevel, ParentId, DesignationId,
                 Gender, EmpAutoID, dtTodate);

        if (dsNearingShift.Tables.Count > 0)
        {

            if (dsNearingShift.Tables[0].Rows.Count == 0)
            {
                grdNearestShift.DataSource = "";
                grdNearestShift.DataBind();
                btnSave.Visible = false;
                grdNearestShift.Visible = false;
                divNearestShift.Style.Add("display", "none");
                String strVal = "<script language='javascript'>";
                strVal = strVal + "alert('" + rm.GetString("Alert_Thereisnorecord", ci) + "');" + "window.close();";
                strVal += "</script>";
                Page.RegisterStartupScript("Display", strVal);
            }
            else
            {
                divNearestShift.Style.Add("display", "block");
                btnSave.Visible = true;
                grdNearestShift.Visible = true;
                grdNearestShift.DataSource = dsNearingShift;
                grdNearestShift.DataBind();
                
                ViewState["Dataset_NearingShift"] = dsNearingShift;
            }
        }
    }
    /// <summary>
    /// Checks a single day by passing the same date as both start and end, so the lookup covers the
    /// day before through the day after.
    /// </summary>
    public int OverLappedValidation(DateTime dtmStartDate, int EmpID, int StartDateShiftId, int EndDateShiftId)
    {
        int iOvarLappedShiftId = 0;
        iOvarLappedShiftId = ConstructPermanentShiftAllocation(EmpID, dtmStartDate,
                            dtmStartDate, StartDateShiftId, EndDateShiftId);

        return iOvarLappedShiftId;
    }
    /// <summary>
    /// Widens the range by one day on each side; for example, the 5th to the 5th becomes the 4th to
    /// the 6th. It reads the first row's from and to shift ids, where a temporary id overrides a
    /// permanent one because it is read later. It returns the first positive overlap value, or 0.
    /// </summary>
    public int ConstructPermanentShiftAllocation(int EmployeeId, DateTime dtmStartDate, DateTime dtmToDate
        , int StartDateShiftId, int EndDateShiftId)
    {
        chkShiftAllocationExists = false;
        int ShiftId1 = 0;
        int ShiftId2 = 0;

        dtmStartDate = dtmStartDate.AddDays(-1);
        dtmToDate = dtmToDate.AddDays(1);

        DataSet ds = new DataSet();
        ds = objShiftAllocation.SelectPermanentTemporaryShiftDates(dtmStartDate, dtmToDate, EmployeeId.ToString());

        if (ds.Tables[0].Rows.Count > 0)
        {
            if (ds.Tables[0].Rows[0]["P_FromShiftId"] != null && ds.Tables[0].Rows[0]["P_FromShiftId"].ToString() != string.Empty)
            {
                chkShiftAllocationExists = true;
                ShiftId1 = Convert.ToInt32(ds.Tables[0].Rows[0]["P_FromShiftId"]);
            }
            if (ds.Tables[0].Rows[0]["P_ToShiftId"] != null && ds.Tables[0].Rows[0]["P_ToShiftId"].ToString() != string.Empty)
            {
                chkShiftAllocationExists = true;
                ShiftId2 = Convert.ToInt32(ds.Tables[0].Rows[0]["P_ToShiftId"]);
            }

            if (ds.Tables[0].Rows[0]["T_FromShiftId"] != null && ds.Tables[0].Rows[0]["T_FromShiftId"].ToString() != string.Empty)
            {
                chkShiftAllocationExists = true;
                ShiftId1 = Convert.ToInt32(ds.Tables[0].Rows[0]["T_FromShiftId"]);
            }
            if (ds.Tables[0].Rows[0]["T_ToShiftId"] != null && ds.Tables[0].Rows[0]["T_ToShiftId"].ToString() != string.Empty)
            {
                chkShiftAllocationExists = true;
                ShiftId2 = Convert.ToInt32(ds.Tables[0].Rows[0]["T_ToShiftId"]);
            }

        }
        // Without any allocation the ids stay 0 and no overlap check runs.
        if (chkShiftAllocationExists == true)
        {
            int overlapper = 0;

            //for start  shift 

            int Shiftid1 = ShiftId1;
            // Compares the allocation starting the window with the shift chosen for the start
            // date.
            int Shiftid2 = StartDateShiftId;
            dsOverLapping = objShiftPatternOverLap.CheckShiftOverLapping(Shiftid1, Shiftid2);

            if (dsOverLapping.Tables.Count > 0)
            {
                if (dsOverLapping.Tables[0].Rows.Count > 0)
                {
                    overlapper = Convert.ToInt32(dsOverLapping.Tables[0].Rows[0]["ShiftOverLapping"]);
                }
            }
            // Returns as soon as the start pair overlaps, so the end pair is checked only when the
            // first check gives 0 or less.
            if (overlapper > 0)
            {
                return overlapper;
               
            }

            //for end shift 

            dsOverLapping.Tables.Clear();
            // Compares the chosen end shift with the allocation ending the window. A missing
            // result keeps the earlier non-positive value.
            Shiftid1 = EndDateShiftId;
            Shiftid2 = ShiftId2;
            dsOverLapping = objShiftPatternOverLap.CheckShiftOverLapping(Shiftid1, Shiftid2);

            if (dsOverLapping.Tables.Count > 0)
            {
                if (dsOverLapping.Tables[0].Rows.Count > 0)
                {
                    overlapper = Convert.ToInt32(dsOverLapping.Tables[0].Rows[0]["ShiftOverLapping"]);
                }
            }

             if (overlapper > 0)
             {
                 return overlapper;
             }
        }
        return 0;
    }

    /// <summary>
    /// For each data row, this method fills the row's shift list with that company's shifts and
    /// preselects the row's ShiftID when it appears among them. It runs one query per rendered row.
    /// </summary>
    protected void grdNearestShift_HtmlRowCreated(object sender, ASPxGridViewTableRowEventArgs e)
    {
        if (e.RowType == GridViewRowType.Data)
        {

            DataSet dsMobility = new DataSet();
            DropDownList ddlshift = ((DropDownList)(grdNearestShift.FindRowCellTemplateControl(e.VisibleIndex, null, "ddlshift")));
            string iCompanyId = Convert.ToString(e.GetValue("CompanyId"));

            string ShiftID = Convert.ToString(e.GetValue("ShiftID"));

            if (ddlshift != null)
            {
                dsMobility = objShift.SelectShiftByCompany(Convert.ToInt32(iCompanyId));

                if (dsMobility != null)
                {
                    if (dsMobility.Tables.Count > 0)
                    {
                        if (dsMobility.Tables[0].Rows.Count > 0)
                        {
                            // Removes rows named exactly "No Shift". AcceptChanges commits the
                            // deletions so the bound list leaves them out.
                            DataRow[] rows = dsMobility.Tables[0].Select("Shift_Name='No Shift'");

                            if (rows.Length > 0)
                            {
                                foreach (DataRow r in rows)
                                {
                                    r.Delete();
                                }
                                dsMobility.Tables[0].AcceptChanges();
                            }

                            ddlshift.DataSource = dsMobility;
                            // Shows the short shift name, while the value stays the shift id that
                            // btnSave_Click later reads.
                            ddlshift.DataTextField = "Shift_ShortName";
                            ddlshift.DataValueField = "Shift_Id";
                            ddlshift.DataBind();
                        }
                        dsMobility.Dispose();
                        foreach (ListItem lstitem in ddlshift.Items)
                        {
                            lstitem.Attributes.Add("title", lstitem.Text);
                        }

                        // When the row's ShiftID is not in the list, the first item stays
                        // selected.
                        if (ShiftID != null && ddlshift.Items.FindByValue(ShiftID) != null)
                        {
                            ddlshift.SelectedValue = Convert.ToString(ShiftID);
                        }
                    }
                }
            }


        }
    }
}
