/*
 * Runs an overtime-sanction page. On first load it checks access rights, fills labels from a
 * resource set chosen in the session, binds the category and type lists, and presets the date
 * range. Every request re-registers the client alert texts and shows or hides the import controls
 * based on session values. The export link runs a filtered overtime query and hands the result to
 * an Excel export page through Session. The upload button saves a posted CSV, turns it into XML
 * through ImportOvertimeData, submits it, reports the result and deletes the saved file. The
 * server validators share date scratch fields and convert entered dates with the session date
 * format before comparing them.
 */
#region #USING DIRECTIVES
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
using System.Reflection;
#endregion
using System.IO;

public partial class Transactions_TA_UI_Transactions_OverTimeSanction : Base.BasePage 
{

    #region "Declarations"
    /// <summary>
    /// Shared helper used for the menu call, the month-start date and every conversion of an
    /// entered date into a parseable string.
    /// </summary>
    cls_Common objCommon = new cls_Common();
    OTEventData objOT = new OTEventData();
    YearSettingsEventData objYearSettingsEventData = new YearSettingsEventData();
    EmployeeEventData objEmployee = new EmployeeEventData();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    Rpt_Common rptcommon = new Rpt_Common();
    /// <summary>
    /// Created on every Page_Load before any other handler runs, so all handlers that call
    /// GetString can rely on it being set.
    /// </summary>
    ResourceManager objrm;
    /// <summary>
    /// Taken from the current thread culture on each load and passed to every resource lookup.
    /// </summary>
    System.Globalization.CultureInfo objci;
    /// <summary>
    /// Scratch values written by the three date validators; each validator reloads them from the
    /// text boxes before use, so nothing carries over between calls.
    /// </summary>
    string strFromdate;
    string gstrDateFormat;
    string strTodate;

    /// <summary>
    /// Holds the stream of the uploaded CSV only while ImportOvertimeData is reading it; that
    /// method disposes it on both of its return paths.
    /// </summary>
    FileStream aFile;
    int intIndividualUser;
    #endregion
    #region "Function"
    /// <summary>
    /// Runs on every request. The one-time setup is limited to the first GET, but the alert script,
    /// the hidden date format and the import-control visibility are rebuilt on each postback as
    /// well.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        //to take current culture and the related resource file
        string strResourceFilePath = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The session language value is used as the resource base name inside the
        // App_GlobalResources assembly, so a different session language selects a different
        // resource set.
        objrm = new System.Resources.ResourceManager(strResourceFilePath, System.Reflection.Assembly.Load("App_GlobalResources"));
        objci = Thread.CurrentThread.CurrentCulture;    // CurrentCulture;
        //sitemap path
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        // Built below as one script block that passes localized messages to the client functions
        // MaxLengthh, SetAlertMessages and SetAlertCheckDate; the order of the arguments must
        // match the parameter order of those functions.
        string strKeyAlert;
        // Rights, labels, list binding and default dates are set only on the first load, so values
        // the user has changed survive postbacks.
        if (!Page.IsPostBack)
        {
            //fnalert - function to check user authentication
            CheckPages(0);
            //fn to check user rights
            UserRights();
            // Sets the "Select" text on item 0 of the category and type lists before
            // BindingEmployeeCategoryandType binds them.
            GettingControlsTextFrmResourceFile(objci);
            //function call get employee category and type id
            BindingEmployeeCategoryandType();
            //Visible false maintainance
            objCommon.menu("OverTime", "97");
            
          

            // The from date defaults to one month before the current month start. If the month
            // start is 1 March, the box shows 1 February in the session MDateFormat.
            txtFromDate.Text = Convert.ToDateTime(objCommon.CurrentMonthStartDate()).AddMonths(-1).ToString(Convert.ToString(Session["MDateFormat"]));
            // The to date defaults to today with the time part dropped by the short-date round
            // trip, formatted with MDateFormat.
            txtToDate.Text = Convert.ToDateTime(Convert.ToDateTime(DateTime.Now).ToShortDateString()).ToString(Convert.ToString(Session["MDateFormat"]));

        }


        //this hidden cotrol is used for client side validation for checking date validation
        Hidden1.Value = Convert.ToString(Session["IDateFormat"]);
        // The grid stylesheet path also comes from the session, like the date formats.
        grvImportDetails.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);

        //this variable for storing Alert message
        strKeyAlert = "";
        strKeyAlert += "<script language='javascript'>";
        strKeyAlert += "MaxLengthh('" + objrm.GetString("Alert_MaximumLengthis", objci) + "');";
        strKeyAlert += "SetAlertMessages('";
        strKeyAlert += objrm.GetString("Alert_PleaseselectFromDate", objci) + "','";
        strKeyAlert += objrm.GetString("Alert_PleaseselectToDate", objci) + "','";
        strKeyAlert += objrm.GetString("Alert_SelectStatus", objci) + "','";
        strKeyAlert += objrm.GetString("Msg_GrearterThanFrmDate", objci) + "');";
        strKeyAlert += "SetAlertCheckDate('";
        strKeyAlert += objrm.GetString("Alert_Validdatemonthfourdigit", objci) + "','";
        strKeyAlert += objrm.GetString("Alert_Invalidyearentry", objci) + "','";
        strKeyAlert += objrm.GetString("Alert_Invalidmonthentry", objci) + "','";
        strKeyAlert += objrm.GetString("Alert_Invaliddateentry", objci) + "','";
        strKeyAlert += objrm.GetString("Alert_IncorrectdateformatDDMONYYYY", objci) + "','";
        strKeyAlert += objrm.GetString("Alert_Entertime", objci) + "','";
        strKeyAlert += objrm.GetString("Alert_Invalidvalueforhours", objci) + "','";
        strKeyAlert += objrm.GetString("Alert_Invalidvalueforminites", objci) + "','";
        strKeyAlert += objrm.GetString("Alert_Invalidtimeformat1", objci) + "','";
        strKeyAlert += objrm.GetString("Alert_PleaseentervalidDateandTime", objci) + "','";
        strKeyAlert += objrm.GetString("Alert_ValiddatemonthMMDDYYHHMM", objci) + "','";
        strKeyAlert += objrm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", objci) + "','";
        strKeyAlert += objrm.GetString("Alert_PleaseentervalidDateandTime", objci) + "','";
        strKeyAlert += objrm.GetString("Alert_Invalidvalueforhours", objci) + "','";
        strKeyAlert += objrm.GetString("Alert_Invalidvalueforminites", objci) + "');";
        strKeyAlert += "</script>";
        // Registered under a fixed key, so only one copy is emitted per response.
        Page.RegisterStartupScript("SetAlertMessages", strKeyAlert);

        #region "Individual users"
        // The import controls (import1 to import4) are hidden for individual users unless the user
        // group is SuperAdmin. For everyone else, visibility depends on packageID.
        if (Convert.ToString(Session["UserGroupName"]) == "SuperAdmin" || (Convert.ToString(Session["IndividualUsers"]) != "True"))
        {
            // An empty packageID shows the controls. A non-empty one shows them only when it
            // equals 156 and hides them for any other value.
            if (Convert.ToString(Session["packageID"]) != "")
            {
                if (Convert.ToInt32(Session["packageID"]) == 156)
                {
                    import1.Style.Add("display", "");
                    import2.Style.Add("display", "");
                    import3.Style.Add("display", "");
                    import4.Style.Add("display", "");
                }
                else
                {
                    import1.Style.Add("display", "none");
                    import2.Style.Add("display", "none");
                    import3.Style.Add("display", "none");
                    import4.Style.Add("display", "none");
                }

                           
            }
            else
            {
                import1.Style.Add("display", "");
                import2.Style.Add("display", "");
                import3.Style.Add("display", "");
                import4.Style.Add("display", "");
            }
        }
        else
        {
            import1.Style.Add("display", "none");
            import2.Style.Add("display", "none");
            import3.Style.Add("display", "none");
            import4.Style.Add("display", "none");
        }
        #endregion
    }

    /// <summary>
    /// load resource (Controls text)
    /// </summary>
    /// <param name="ci"></param>
    private void GettingControlsTextFrmResourceFile(CultureInfo ci)
    {
        // The non-breaking spaces pad the button caption in front of the localized text.
        btnView.Text = "&nbsp;&nbsp;" + objrm.GetString("btn_View", ci);
        lblEmployeeName.Text = objrm.GetString("email_EmployeeName", ci);
        lblEmployeeId.Text = objrm.GetString("email_EmployeeId", ci);
        lblEmpCategory.Text = objrm.GetString("Master_Category", ci);
        lblEmpType.Text = objrm.GetString("Master_Type", ci);
        lblFrom.Text = objrm.GetString("email_FromDate", ci);
        lblTo.Text = objrm.GetString("email_ToDate", ci);
        lblStatus.Text = objrm.GetString("email_Status", ci);
        lblOverTimeSanction.Text = objrm.GetString("Transaction_OverTime_Sanction", ci);
        lblEmpSwipe.Text = objrm.GetString("TerminalDataType_Card_No", ci);
        // Items are relabelled by position, so this relies on the dropdown markup holding at least
        // five status items in this order.
        ddlOTStatus.Items[0].Text = objrm.GetString("ExportData_All", ci);
        ddlOTStatus.Items[1].Text = objrm.GetString("btn_Approved", ci);
        ddlOTStatus.Items[2].Text = objrm.GetString("btn_Forwarded", ci);
        ddlOTStatus.Items[3].Text = objrm.GetString("btn_Pending", ci);
        ddlOTStatus.Items[4].Text = objrm.GetString("btn_Reject", ci);
        cvrFromDate.ErrorMessage = objrm.GetString("Alert_SelectvalidFromDate", ci);
        cvrToDate.ErrorMessage = objrm.GetString("Alert_SelectvalidToDate", ci);
        cvrComToDate.ErrorMessage = objrm.GetString("Msg_SelectvaliddatecomparewithFromdate", ci);
        rfvFromDate.ErrorMessage = objrm.GetString("Alert_PleaseselectFromDate", ci);
        rfvToDate.ErrorMessage = objrm.GetString("Alert_PleaseselectToDate", ci);
        ddlEmpCatagory.Items[0].Text = objrm.GetString("Select", ci);
        ddlEmpType.Items[0].Text = objrm.GetString("Select", ci);
        lbl_IndicatesMandatoryFields.Text = objrm.GetString("IndicatesMandatoryFields", ci);
        lblSanctionType.Text = objrm.GetString("Caption_SanctionType", ci);
        rbtnOverTime.Text = objrm.GetString("Menu_Reports_OverTime", ci);
        rbtnCompoff.Text = objrm.GetString("Caption_CompOff", ci);
        rbtnOTCompOff.Text = objrm.GetString("rbtn_OTCompOff", ci);
        lblFilter.Text = objrm.GetString("lblFilter", ci);
        lbl_OT_Comp.Text = objrm.GetString("Transaction_OverTime_Sanction", ci);
    }

    /// <summary>
    /// To load the overtime status list
    /// </summary>
    public void LoadLeaveStatus()
    {
        // Rebuilds the status list with fixed English captions, in an order that differs from the
        // positions that GettingControlsTextFrmResourceFile relabels.
        ddlOTStatus.Items.Clear();
        ddlOTStatus.Items.Insert(0, "All");
        ddlOTStatus.Items.Insert(1, "Pending");
        ddlOTStatus.Items.Insert(2, "Approved");
        ddlOTStatus.Items.Insert(3, "Forwarded");
        ddlOTStatus.Items.Insert(4, "Rejected");
    }
    /// <summary>
    /// validate the FromDate
    /// </summary>
    /// <param name="s"></param>
    /// <param name="e"></param>
    public void ValidateFromDate(object s, ServerValidateEventArgs e)
    {
        // Passes only when the from date is not after today. Days truncates the difference, so
        // today gives 0 and passes, while tomorrow gives 1 and fails. If conversion or parsing
        // throws, the exception text is shown and IsValid is left as it arrived.
        try
        {
            strFromdate = txtFromDate.Text;
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            // DateConvertion turns the text from the session MDateFormat into a string that
            // DateTime.Parse can read with the current culture.
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
            DateTime dtCurrentdate = Convert.ToDateTime(DateTime.Today.Date);
            DateTime dtFrmdate = DateTime.Parse(strFromdate);
            TimeSpan daysdiffFrmDate = dtFrmdate.Subtract(dtCurrentdate);
            int intDaysFrm = daysdiffFrmDate.Days;
            if (intDaysFrm <= 0)
            {
                e.IsValid = true;
            }
            else
            {
                e.IsValid = false;
            }
        }
        catch (Exception ex)
        {
            Message(ex.ToString());
        }
    }
    /// <summary>
    /// validate the ToDate   
    /// </summary>
    /// <param name="s"></param>
    /// <param name="e"></param>
    public void ValidateToDate(object s, ServerValidateEventArgs e)
    {
        // Same rule as ValidateFromDate, applied to the to date: today or earlier passes, any
        // later date fails.
        try
        {
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strTodate = txtToDate.Text;
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);

            DateTime dtCurrentDate = Convert.ToDateTime(DateTime.Today.Date);
            DateTime dtTodate = DateTime.Parse(strTodate);
            TimeSpan daysdiffToDate = dtTodate.Subtract(dtCurrentDate);
            int intDaysTo = daysdiffToDate.Days;
            if (intDaysTo <= 0)
            {
                e.IsValid = true;
            }
            else
            {
                e.IsValid = false;
            }
        }
        catch (Exception ex)
        {
            Message(ex.ToString());
        }
    }
    /// <summary>
    /// To Compare date(Frmdate & To date)
    /// </summary>
    /// <param name="s"></param>
    /// <param name="e"></param>
    public void CompareDate(object s, ServerValidateEventArgs e)
    {
        // Passes when the to date is on or after the from date. For a from date of 10 May, a to
        // date of 10 May gives 0 and passes, while 9 May gives -1 and fails.
        try
        {
            strFromdate = txtFromDate.Text;
            strTodate = txtToDate.Text;

            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);

            DateTime dtTodate = DateTime.Parse(strTodate);
            DateTime dtFrmdate = DateTime.Parse(strFromdate);
            TimeSpan daysdiffFrmTodate = dtTodate.Subtract(dtFrmdate);
            int intDaysCompare = daysdiffFrmTodate.Days;
            if (intDaysCompare >= 0)
            {
                e.IsValid = true;
            }
            else
            {
                e.IsValid = false;
            }
        }
        catch (Exception ex)
        {
            Message(ex.ToString());
        }
    }
    /// <summary>
    /// To Bind Employee Category And Type
    /// </summary>
    private void BindingEmployeeCategoryandType()
    {
        //category details
        DataSet dsCategory = new DataSet();
        // Both lists are bound in separate try blocks, so a failure loading categories still lets
        // the type list load.
        try
        {
            // The empty filter string is passed straight through. If the first table has no rows,
            // the list keeps whatever items the markup already has.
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

                // Each option gets a title attribute equal to its text, so long names can be read
                // in a tooltip.
                foreach (ListItem item in ddlEmpCatagory.Items)
                {
                    item.Attributes.Add("title", item.Text);
                }
            }
        }


        catch (Exception ex)
        {
            Message(ex.ToString());
        }
        //employee type

        DataSet dsType = new DataSet();

        try
        {
            // Mirrors the category binding, using TypeName and TypeId from the first table.
            dsType = objEmployee.SelectTypeDetailsEmployee("");
            if (dsType != null)
            {
                if (dsType.Tables[0].Rows.Count > 0)
                {
                    ddlEmpType.DataSource = dsType;
                    ddlEmpType.DataTextField = "TypeName";
                    ddlEmpType.DataValueField = "TypeId";
                    ddlEmpType.DataBind();
                }
                dsType.Dispose();

                foreach (ListItem item in ddlEmpType.Items)
                {
                    item.Attributes.Add("title", item.Text);
                }
            }
        }


        catch (Exception ex)
        {
            Message(ex.ToString());
        }
    }


    /// <summary>
    /// function to check user rights
    /// </summary>
    private void UserRights()
    {

        // Fetches the view-privilege rows for screen 97 and the session user group once, then
        // caches them in ViewState so later calls reuse them without querying again.
        DataSet ds = new DataSet();
        if (ViewState["vs_ds_Checkuser"] != null)
        {
            ds = (DataSet)ViewState["vs_ds_Checkuser"];
        }
        else
        {
            ds = objCheckUser.checkRights(97, Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");
            ViewState["vs_ds_Checkuser"] = ds;
        }

        // No rights rows means the user cannot view this page and is redirected to the transaction
        // landing page.
        if (ds.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("TransactionLandingPage.aspx");
        }
    }
    /// <summary>
    /// The export link only delegates to OTEmployeeDetails, which either redirects to the export
    /// page or shows a no-record message.
    /// </summary>
    protected void lnkbtnExport_Click(object sender, EventArgs e)
    {
        OTEmployeeDetails();
    }
    /// <summary>
    /// to Bind Employee OT datails
    /// </summary>
    protected void OTEmployeeDetails()
    {
        // The active year settings supply the fallback date range. If they return no row, the
        // method does nothing and gives no message.
        DataSet dsYearSettings = new DataSet();
        DataSet ds = new DataSet();
        dsYearSettings = objYearSettingsEventData.GetActiveYearSettings();
        if (dsYearSettings.Tables[0].Rows.Count > 0)
        {
            string startdate = Convert.ToString(dsYearSettings.Tables[0].Rows[0]["FromDate"]);
            string enddate = Convert.ToString(dsYearSettings.Tables[0].Rows[0]["ToDate"]);
            string strEmpId = Convert.ToString(txtEmployeeId.Text);
            string strEmpName = Convert.ToString(txtEmployeeName.Text);
            // Category and type ids are read as integers from the selected list values.
            int empcategoryId = Convert.ToInt32(ddlEmpCatagory.SelectedItem.Value);
            int emptypeId = Convert.ToInt32(ddlEmpType.SelectedItem.Value);
            string strDateFormat = Convert.ToString(Session["MDateFormat"]);
            string strFromDate = Convert.ToString(txtFromDate.Text);
            string strToDate = Convert.ToString(txtToDate.Text);
            // Passes the Checked state of the overtime radio button as the text "True" or "False"
            // instead of a sanction type code.
            string Statustype = Convert.ToString(rbtnOverTime.Checked);
            string strCardNo = Convert.ToString(txtSwipeCard.Text);
            string strStatus = Convert.ToString(ddlOTStatus.SelectedItem.Value);


            // An empty date box falls back to the year-setting bound, which is used without
            // conversion. A filled box is converted from MDateFormat.
            if (strFromDate == string.Empty)
            {
                strFromDate = startdate;
            }
            else
            {
                strFromDate = objCommon.DateConvertion(strDateFormat, strFromDate);
            }
            if (strToDate == string.Empty)
            {
                strToDate = enddate;
            }
            else
            {
                strToDate = objCommon.DateConvertion(strDateFormat, strToDate);
            }


            // The node string is derived from the user's parent level and level rights, and it
            // restricts the query to employees under those nodes.
            string nodes = rptcommon.getNodes(Convert.ToInt32(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));
            ds = objOT.SelectOverTimeEmployee(Convert.ToInt32(Session["EmpAutoID"]), strFromDate, strToDate, strEmpId, strEmpName, nodes, empcategoryId, emptypeId, Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), strStatus, strCardNo, Convert.ToInt32(Session["parentLevelId"]), Statustype);

            if (ds.Tables.Count > 0)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // The result set is handed to the export page through the session. The date
                    // range goes in the query string, most likely for the report heading.
                    Session["Export_ExcelData"] = ds;
                    Response.Redirect("~/Reports/Excel_Export.aspx?ReportName=OverTimeSanction" + "&FrmDate=" + Convert.ToString(strFromDate) + "&toDate=" + Convert.ToString(strToDate));
                }
                else
                {
                    // Both an empty first table and a result with no tables produce the same
                    // no-record message.
                    Message(objrm.GetString("Alert_Thereisnorecord", objci));
                }
            }
            else
            {
                Message(objrm.GetString("Alert_Thereisnorecord", objci));
            }
        }
    }
    #endregion

    #region ImportOverTimeData
    /// <summary>
    /// Function to Import Overtime File
    /// </summary>
    /// <param name="fileInfo"></param>
    /// <returns></returns>
    private DataSet ImportOvertimeData(FileInfo fileInfo)
    {
        // Reads the CSV, checks its header width, loads the data rows into a 24-column table,
        // serializes that table to XML and passes it to UpdateOvertimeHours_Import with the
        // session user id and group. Returns null when the header width does not match.
        string strFileInfo;
        string[] arrLine = null;
        char[] charSeparators = new char[] { ',' };

        // The column order fixes how each CSV field is mapped. The header row is checked only for
        // its field count, never for its names.
        string[] strArrColumn = new string[] { "Sl.no", "Employee_Code_Id", "Employee_FirstName", "LevelName", "date", "HrsOT", "ActHrsOT", "OffOT", "ActOffOT", "HolOT", "ActHolOT", "SPEC_NormOT1", "Modified_Spec_NormOTHrs1", "SPEC_NormOT2", "Modified_Spec_NormOTHrs2", "SPEC_OffOT1", "Modified_Spec_OffOTHrs1", "SPEC_OffOT2", "Modified_Spec_OffOTHrs2", "SPEC_HOLOT1", "Modified_Spec_HolOTHrs1", "SPEC_HOLOT2", "Modified_Spec_HolOTHrs2", "OverTimeStatus" };

        // The DataSet and table names become the root and row element names in the XML produced
        // below.
        DataSet dsShiftInfo = new DataSet("dsOverTime"); ;
        DataTable dtOverTime = dsShiftInfo.Tables.Add("dtOvertime");
        string strAlertmsg = "";
        for (int i = 0; i < strArrColumn.Length; i++)
        {
            dtOverTime.Columns.Add(strArrColumn[i]);
        }


        //To Read File
        aFile = new FileStream(fileInfo.FullName.ToString(), FileMode.Open);
        StreamReader objFile = new StreamReader(aFile);
        strFileInfo = objFile.ReadLine();

        // Fields are split on every comma.
        arrLine = strFileInfo.Split(charSeparators);

        // A header with a different number of fields, for example 23 instead of 24, triggers the
        // shift-import error alert and returns null, and no rows are read.
        if (arrLine.Length != dtOverTime.Columns.Count)
        {
            strAlertmsg = "";
            strAlertmsg = "<script language='javascript'>";
            strAlertmsg += "alert('" + objrm.GetString("Alert_ErrorinShiftImporting", objci) + "');";
            strAlertmsg += "</script>";
            Page.RegisterStartupScript("Alert", strAlertmsg);
            aFile.Dispose();
            return null;

        }
        // The header line is skipped. Each later line becomes one row in file order, and reading
        // stops at end of file. Rows.Add fills missing trailing fields with nulls but throws if a
        // line has more than 24 fields.
        strFileInfo = objFile.ReadLine();
        arrLine = null;
        while (strFileInfo != null)
        {

            arrLine = strFileInfo.Split(charSeparators);
            dtOverTime.Rows.Add(arrLine);

            strFileInfo = objFile.ReadLine();
        }

        StringWriter XMLSW = new StringWriter();

        dsShiftInfo.WriteXml(XMLSW);

        // Convert.ToString on the StringWriter returns the full XML text written by WriteXml.
        String XmlString = Convert.ToString(XMLSW);
        aFile.Dispose();
        // The stream is disposed before the update call, so the saved file is no longer open when
        // the caller's finally block deletes it.
        return objOT.UpdateOvertimeHours_Import(XmlString, Convert.ToInt64(Session["EmpAutoID"]), Convert.ToString(Session["UserGroupName"]));
    }
    /// <summary>
    /// To Check For Uploaded File
    /// </summary>
    protected void btn_Upload_Click(object sender, EventArgs e)
    {
        // Accepts only a posted .csv file, saves it under Uploads, confirms the saved size matches
        // the posted length, imports it and then reports either the rejected rows in the grid or a
        // success or failure alert. The saved copy is deleted in the finally block whatever
        // happens.
        FileInfo fyi;
        try
        {
            if (fup_ShiftImport.HasFile == true)
            {
                // Keeps only the part after the last backslash, so a full client path such as
                // C:\data\ot.csv becomes ot.csv before the extension is taken.
                string strempFileName = fup_ShiftImport.FileName.Substring(fup_ShiftImport.FileName.LastIndexOf(@"\") + 1);
                string strExtn = Path.GetExtension(strempFileName);
                // The comparison is exact, so a file ending in .CSV takes the not-Excel-file alert
                // branch.
                if (strExtn == ".csv")
                {

                    //save file


                    string ServerPath = Server.MapPath("Uploads");

                    string strSaveFileName = Path.GetFileName(fup_ShiftImport.FileName);

                    // The FileInfo is created before the save. Its Length is first read after
                    // SaveAs, so it reflects the written file.
                    fyi = new FileInfo(ServerPath + @"\" + strSaveFileName);

                    fup_ShiftImport.SaveAs(ServerPath + @"\" + strSaveFileName);


                    // to check whether all file has been saved in the server 
                    int uploadedContentLength = fup_ShiftImport.PostedFile.ContentLength;
                    long fileSize = fyi.Length;


                    // If the saved size differs from the posted content length, the file is
                    // treated as incompletely saved and the import is skipped with an error alert.
                    if (uploadedContentLength == fileSize)
                    {
                        if (strExtn == ".csv")
                        {
                            DataSet dsContent = ImportOvertimeData(fyi);
                            string strAlert = "";
                            // A null result from a header mismatch skips both alerts here, because
                            // ImportOvertimeData has already registered its own alert.
                            if (dsContent != null && dsContent.Tables.Count > 0)
                            {
                                // An Employee_Id column in the returned table marks a result made
                                // of problem rows. Those rows are shown in the grid and the import
                                // is reported as unsuccessful.
                                if (dsContent.Tables[0].Columns.Contains("Employee_Id"))
                                {
                                    grvImportDetails.DataSource = dsContent;
                                    grvImportDetails.DataBind();
                                    strAlert = "<script language='javascript'>";
                                    strAlert += "alert('Overtime data is not imported Successfully. Invalid data found in excel sheet, please correct it first and then import the file.');";
                                    strAlert += "</script>";
                                    Page.RegisterStartupScript("Alert", strAlert);
                                }
                                else
                                {
                                    grvImportDetails.DataSource = null;
                                    grvImportDetails.DataBind();
                                    // Otherwise the grid is cleared and the first row's Message
                                    // decides the alert: text containing "Msg:" counts as success,
                                    // and anything else counts as failure.
                                    string sMessage = Convert.ToString(dsContent.Tables[0].Rows[0]["Message"]);
                                    strAlert = "<script language='javascript'>";
                                    strAlert += "alert('" + ((sMessage.Contains("Msg:")) ? "Overtime data imported successfully" : "Overtime data not imported successfully") + "');";
                                    strAlert += "</script>";
                                    Page.RegisterStartupScript("Alert", strAlert);
                                }
                            }
                        }
                    }
                    else
                    {
                        commonAlertMessage(objrm.GetString("Alert_ErrorinImportingEmployee", objci));
                    }
                }
                else
                {
                    commonAlertMessage(objrm.GetString("Alert_TheUploadedfileisnotExcelfile", objci));
                }
            }
            else
            {
                commonAlertMessage(objrm.GetString("Alert_Youhavenotspecifiedafile", objci));
            }
        }
        catch (Exception ex)
        {
            // Carriage returns and line feeds are removed from the exception message before it is
            // passed to Message.
            string sMessage = Convert.ToString(ex.Message);
            commonAlertMessage(sMessage.Replace("\r", "").Replace("\n", ""));
        }
        finally
        {
            //This portion of code has been added to delete the uploaded excel file.
            try
            {
                // Deletion runs on every path once a file was posted, including the mismatch and
                // exception paths, so no uploaded copy stays on the server.
                if (fup_ShiftImport.HasFile)
                {
                    string ServerPath = Convert.ToString(Server.MapPath("Uploads")) + @"\" + Path.GetFileName(fup_ShiftImport.FileName);
                    System.IO.File.Delete(ServerPath);
                }
            }
            catch (Exception exFile)
            {
                //Exception is not handled here because Deleting uplaoded excel is not 
                //the concern of normal execution of the application in case of failure.
            }
        }
    }

    /// <summary>
    /// Thin wrapper that forwards the alert text to Message unchanged.
    /// </summary>
    private void commonAlertMessage(string alertmsg)
    {
        Message(alertmsg);

    }
    #endregion

    #region ClearGridview
    /// <summary>
    /// To Clear Gridview
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnClear_Click(object sender, EventArgs e)
    {
        // Unbinding with a null source empties the grid of any rows left from the last import.
        grvImportDetails.DataSource = null;
        grvImportDetails.DataBind();
    }
    #endregion
    public Transactions_TA_UI_Transactions_OverTimeSanction()
    {
    }
}
