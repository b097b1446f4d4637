/*
 * Builds a monthly detailed-attendance report for a chosen month and year and copies its rows into
 * an Oracle table. On first load the page checks view rights, fills the filter and year lists, and
 * passes localized alert texts to client script. View queries the report through GetReports, drops
 * some columns, then pads and renames the rest in BindCaption, binds the grid, and caches the
 * DataSet and year in ViewState. Export reads that cached DataSet and, in one Oracle transaction,
 * calls a delete procedure for the month and year and then array-inserts every row. Changing the
 * month discards the cache, so View must run again before Export.
 */
#region Namespaces

using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Globalization;
using System.Resources;
using DevExpress.Web;
using DevExpress.Export;
using DevExpress.XtraPrinting;
using DevExpress.Web.Data;
using DevExpress.Data;
using System.Threading;
using System.Drawing.Imaging;
using Oracle.ManagedDataAccess.Client;
using Oracle.ManagedDataAccess.Types;

#endregion

public partial class Reports_TA_UI_DetailedAttendanceSync : Base.BasePage
{
    #region Variable declarations

    /// <summary>
    /// Rights rows for report 311. UserRights fills this and, when it has rows, keeps it in
    /// ViewState under vsUserRights so later calls skip the query.
    /// </summary>
    DataSet ds_Checkuser = new DataSet();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    GetReports rptEmp = new GetReports();
    Rpt_Common rptcommon = new Rpt_Common();
    cls_Common objCommon = new cls_Common();
    EmployeeEventData objEmployee = new EmployeeEventData();
    /// <summary>
    /// rm is rebuilt on every request from the session's active-language resource name. ci is the
    /// current thread culture and is passed to every string lookup.
    /// </summary>
    private ResourceManager rm; CultureInfo ci;
    SMSNotification objSMS = new SMSNotification();

    string strSwipeCard = "";
    string strFromdate;
    string gstrDateFormat;
    string strTodate;
    int payrollConfig;
    /// <summary>
    /// Resolved on every load, either from ViewState or from CheckIndividualUser. A value of 1 or
    /// more makes GetDataFromDatabase report only the session's own employee and ignore the name,
    /// id and level filters.
    /// </summary>
    int intIndividualUser;
    string dtFrom = "", dtTo = "";
    string Level = string.Empty;
    string employeeName = string.Empty;
    string empName = string.Empty;
    string empId = string.Empty;
    string strEmpAutoId = "0";
    string MinWorkHours = "";
    int shift;
    #endregion

    #region Events
    /// <summary>
    /// Language resources, site map and grid style are set on every request, and one-time setup
    /// runs only on the first load. The grid data source and intIndividualUser are restored on
    /// every request because page fields do not survive between requests.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        string l = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The session value is used as a resource base name and looked up in the
        // App_GlobalResources assembly. Every later rm.GetString call depends on it.
        rm = new System.Resources.ResourceManager(l, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;

        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        gvData.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);

        if (!Page.IsPostBack)
        {
            CheckPages(0);
            objCommon.menu("Attendance Reports", "311");
            LoadStrings(ci);
            // Builds one startup script that calls three client functions with localized texts as
            // quoted string arguments. Each text's position in its call decides which message it
            // becomes.
            System.Text.StringBuilder sbAlert = new System.Text.StringBuilder();
            sbAlert.Append("<script language='javascript'>");
            sbAlert.Append("SetAlertMessages('" + rm.GetString("Alert_EnterDate", ci) + "','" + rm.GetString("Alert_EnterToDate", ci) + "','" + 
                rm.GetString("Alert_EntervalidMinimumWorkHours", ci) + "');");
            sbAlert.Append("MaxLengthh('" + rm.GetString("Alert_MaximumLengthis",ci) + "');");
            sbAlert.Append("SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "','" + rm.GetString("Alert_Validdatemonthfourdigit", ci) + "','" + rm.GetString("Alert_Invalidyearentry", ci) +
                "','" + rm.GetString("Alert_Invalidmonthentry", ci) + "','" + rm.GetString("Alert_Invaliddateentry", ci) + "','" + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) +
                "','" + rm.GetString("Alert_Entertime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) +
                "','" + rm.GetString("Alert_Invalidtimeformat1", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) +
                "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) +
                "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "');");
            sbAlert.Append("</script>");
            Page.RegisterStartupScript("SetAlertMessages", sbAlert.ToString());

            // When the group has no rights row, UserRights redirects to the landing page.
            // Response.Redirect ends the response there, so the list binding below runs only for
            // permitted groups.
            UserRights();
            BindingEmployeeCategoryandType();
            BindDesignation();

            if (Request.QueryString["Source"] != null)
            {
                // Convert.ToInt16 turns null into 0, so this test is true exactly when a value is
                // present. A popup opened with a Source query string therefore always starts
                // without a stored parent level.
                if (Session["parentLevelId"] != null || Convert.ToInt16(Session["parentLevelId"]) != 0)
                {
                    Session["parentLevelId"] = null;
                }
            }
            // The handler is attached only on the first load, so the designation tooltips are
            // added on that render.
            ddlDesignation.PreRender += new EventHandler(LB_PreRender);
            System.Web.UI.WebControls.ListItem item;
            // The year list runs from the current year down to twenty years before it, newest
            // first. For a current year Y that gives 21 entries, Y to Y-20, with "Select" inserted
            // ahead of them at index 0.
            int intYear = Convert.ToInt32(System.DateTime.Now.Year);
            int StartyearValue = Convert.ToInt32(System.DateTime.Now.Year) - 20;
            for (int intCtr = intYear; intCtr >= StartyearValue; intCtr--)
            {
                item = new System.Web.UI.WebControls.ListItem();
                item.Value = Convert.ToString(intCtr);
                item.Text = Convert.ToString(intCtr);
                ddlYear.Items.Add(item);
            }
            ListItem itemSelect = new ListItem();
            itemSelect.Value = "Select"; itemSelect.Text = rm.GetString("Select", ci);
            ddlYear.Items.Insert(0, itemSelect);
            // The current month and year are preselected. This requires ddlMonth to have an item
            // whose value is the month number as text.
            ddlMonth.SelectedValue = Convert.ToString(System.DateTime.Today.Month);
            ddlYear.SelectedValue = Convert.ToString(System.DateTime.Today.Year);
        }

        // The cached DataSet from the last View is reattached on every postback. The grid then has
        // its data for its own callbacks without another database query.
        if (ViewState["DetailedAttendanceData"] != null)
        {
            gvData.DataSource = (DataSet)ViewState["DetailedAttendanceData"];
        }

        // The individual-user flag is computed once per page and then read back from ViewState.
        // This spares a call to CheckIndividualUser on each postback.
        if (ViewState["vsintIndividualUser"] != null)
        {
            intIndividualUser = Convert.ToInt16(ViewState["vsintIndividualUser"]);
        }
        else
        {
            intIndividualUser = objCheckUser.CheckIndividualUser(Convert.ToString(Session["UserGroupName"]));
            ViewState["vsintIndividualUser"] = intIndividualUser;
        }

        // This matches the exact name that Page_PreInit assigns, so the header is hidden only when
        // the page is opened with a Source query string.
        if (Page.MasterPageFile.ToString() == "TA_Popup_Report_MasterPage.master")
        {
            conHeader.Visible = false;
        }
    }

    /// <summary>
    /// The master page can only be changed in PreInit. Requests that carry a Source query string
    /// get the popup layout, and Page_Load later checks for that master to hide the header.
    /// </summary>
    protected void Page_PreInit(object sender, EventArgs e)
    {
        if (Request.QueryString["Source"] != null)
        {
            Page.MasterPageFile = "TA_Popup_Report_MasterPage.master";
        }
    }
    #endregion

    #region Functions

    /// <summary>
    /// Copies each item's text into its title attribute so the browser shows the full text as a
    /// tooltip.
    /// </summary>
    private void BindTitle(DropDownList ddl)
    {
        foreach (System.Web.UI.WebControls.ListItem item in ddl.Items)
        {
            item.Attributes.Add("title", item.Text);
        }
    }

    /// <summary>
    /// Fills the designation list from select_CommonDesignation. It binds only when the first table
    /// has rows; a null DataSet is skipped, and an empty one leaves the list's existing items in
    /// place.
    /// </summary>
    private void BindDesignation()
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
            dsDesignation.Dispose();
        }
    }

    /// <summary>
    /// Fills the category and type lists in the same way, each from its own query with an empty
    /// filter argument. Each list is bound only when its query returns at least one row.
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
        }

        DataSet dsType = new DataSet();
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
        }

    }

    /// <summary>
    /// Sets label and button texts from the resource file; the report title is a fixed English
    /// string. It relabels items at fixed positions, so ddlGender must have at least three items
    /// and the other lists at least one, or an ArgumentOutOfRangeException is thrown.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lblFilter.Text = rm.GetString("lblFilter", ci);
        lblReport.Text = "Oracle Synchronization - Detailed Attendance";
        btn_View.Text = "&nbsp;&nbsp;" + rm.GetString("btn_View", ci);
        lblEmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lblEmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lblEmpCategory.Text = rm.GetString("Master_Category", ci);
        lblEmpType.Text = rm.GetString("Master_Type", ci);
        ddlEmpCatagory.Items[0].Text = rm.GetString("Select", ci);
        ddlEmpType.Items[0].Text = rm.GetString("Select", ci);
        lblDesignation.Text = rm.GetString("EmployeeMaster_Designation", ci);
        lblGender.Text = rm.GetString("EmployeeMaster_Gender", ci);
        ddlGender.Items[0].Text = rm.GetString("Caption_Both", ci);
        ddlGender.Items[1].Text = rm.GetString("rbtn_EmployeeMaster_Male", ci);
        ddlGender.Items[2].Text = rm.GetString("rbtn_EmployeeMaster_Female", ci);
        ddlDesignation.Items[0].Text = rm.GetString("ExportData_All", ci);

    }

    /// <summary>
    /// Decides whether the View button is shown. The rights DataSet comes from ViewState when
    /// cached, otherwise from checkRights for report 311 and the session's user group.
    /// </summary>
    private void UserRights()
    {
        if (ViewState["vsUserRights"] != null)
        {
            ds_Checkuser = (DataSet)ViewState["vsUserRights"];
        }
        else
        {
            ds_Checkuser = objCheckUser.checkRights(311, Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");
        }
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            ViewState["vsUserRights"] = ds_Checkuser;

            // A null viewPrv is treated the same as 1, so a rights row without an explicit value
            // still shows View. Any other value hides it.
            if ((ds_Checkuser.Tables[0].Rows[0]["viewPrv"] == System.DBNull.Value) || (Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1))
                btn_View.Visible = true;
            else
                btn_View.Visible = false;
        }
        else
        {
            // With no rights row at all the user is sent to the reports landing page instead of
            // seeing the filters.
            Response.Redirect("ReportsLandingPage.aspx");
        }
    }

    /// <summary>
    /// Runs at PreRender, after the designation list has been bound, and adds each designation's
    /// text as its tooltip.
    /// </summary>
    private void LB_PreRender(object sender, EventArgs e)
    {

        foreach (ListItem item in ddlDesignation.Items)
        {
            item.Attributes.Add("title", item.Text);
        }
    }

    /// <summary>
    /// Collects the filter values and calls GetDetailedAttendance_OracleSync. The local empName and
    /// Level hide the page fields of the same names, so only these locals reach the query.
    /// </summary>
    private DataSet GetDataFromDatabase()
    {
        string employeeName1 = ""; string empName = string.Empty;
        DataSet dsDetailedAttendanceData = new DataSet();
        if (Session["ReportsBasedOn"] != null && Convert.ToString(Session["ReportsBasedOn"]) != "False")
        {
            string EmpAutoID = Convert.ToString(Session["EmpAutoID"]);
        }
        string empId1 = ""; string Level = string.Empty;
        string culture = "";
        // An individual user is limited to the employee code stored in session. The name filter
        // and level string stay empty whatever was typed.
        if (intIndividualUser >= 1)
        {
            // report based on individual user
            culture = string.Empty;
            Level = string.Empty;
            empId1 = Convert.ToString(Session["EmployeeCodeId"]);
        }
        else
        {
            employeeName1 = Convert.ToString(txtEmployeeName.Text);
            empId1 = Convert.ToString(txtEmployeeId.Text).Trim();
            // Single quotes in the name are doubled before the name is passed on. For example,
            // O'Neil becomes O''Neil.
            empName = txtEmployeeName.Text.Replace("'", "''");
            // For other users the level string comes from getNodes, using the session's parent
            // level id and level rights.
            Level = rptcommon.getNodes(Convert.ToInt16(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));
        }

        // List values are converted to numbers here. If the year list is left on "Select",
        // Convert.ToInt32 throws FormatException, and btn_View_Click catches it and shows it as a
        // message.
        dsDetailedAttendanceData = rptEmp.GetDetailedAttendance_OracleSync(empId1, empName, Level, Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), Convert.ToInt16(Session["parentLevelId"]), Convert.ToInt32(ddlDesignation.SelectedValue), ddlGender.SelectedValue, Convert.ToInt16(ddlEmpCatagory.SelectedValue), Convert.ToInt32(ddlEmpType.SelectedValue), Convert.ToInt32(Session["EmpAutoID"]), Convert.ToInt32(ddlMonth.SelectedValue), Convert.ToInt32(ddlYear.SelectedValue));
        return dsDetailedAttendanceData;
    }

    /// <summary>
    /// Loads the report only when page validation passes. An empty result clears the cache, hides
    /// the grid and Export, and shows "no record". Otherwise it trims columns, records the year and
    /// binds through BindCaption.
    /// </summary>
    protected void btn_View_Click(object sender, EventArgs e)
    {
        try
        {
            DataSet dsDetailedAttendanceData = new DataSet();

            if (Page.IsValid)
            {
                dsDetailedAttendanceData = GetDataFromDatabase();
                // "Table" is the default name the first filled table gets, so a missing table and
                // an empty one are both treated as no data.
                if (dsDetailedAttendanceData.Tables["Table"] == null || dsDetailedAttendanceData.Tables["Table"].Rows.Count == 0)
                {
                    Message(rm.GetString("Alert_Thereisnorecord", ci)); ViewState["DetailedAttendanceData"] = null; btn_Export.Visible = false;
                    gvData.DataSource = null; gvData.DataBind(); gvData.Visible = false; return;
                }
                // The columns must be removed before BindCaption, because its fixed positions 23
                // and 33 count the columns that remain afterwards.
                ToRemoveUnknownColumns(dsDetailedAttendanceData);
                btn_Export.Visible = true;
                // The year is recorded only on a successful View, so Export later uses the year
                // the cached rows were loaded for.
                ViewState["DetailedAttendanceYear"] = ddlYear.SelectedValue;
                BindCaption(dsDetailedAttendanceData);
                gvData.Visible = true;
            }
        }
        catch (Exception ex)
        {
            // Any failure, including conversion errors in GetDataFromDatabase, is shown to the
            // user as the full exception text.
            Message(ex.ToString());
        }
    }

    /// <summary>
    /// Pads the report table to 33 columns, captures the original column names, renames columns 23
    /// and above to Field1, Field2 and so on, binds the grid, and sets grid captions from the saved
    /// names. Example: 30 columns gets iField0..iField2 at 30..32, columns 23..32 become
    /// Field1..Field10, and grid columns 30..32 are hidden.
    /// </summary>
    private void BindCaption(DataSet dsEmp)
    {
        int count = 1;
        int count1 = 0;
        System.Data.DataTable dtHeaders = new System.Data.DataTable();
        dtHeaders.TableName = "HeaderLabels";

        int intIblock = 0;
        // When there are fewer than 33 columns, the gap is filled with empty string columns named
        // iField0 upward. With 33 or more columns nothing is added and intIblock stays 0.
        if (dsEmp.Tables[0].Columns.Count < 33)
        {
            intIblock = 33 - dsEmp.Tables[0].Columns.Count;
           
            for (int k = 0; k < intIblock; k++)
            {
                dsEmp.Tables[0].Columns.Add(new DataColumn("iField" + count1, System.Type.GetType("System.String")));
                count1 = count1 + 1;
            }
        }


        // One header column is added per data column, named Header1 upward. The matching cell
        // holds the column's current name, or the localized Employee_Others text for the column
        // named Others.
        System.Data.DataRow headerRow = dtHeaders.NewRow();
        int intCount = 1;
        for (int i = 0; i < dsEmp.Tables[0].Columns.Count; i++)
        {

            dtHeaders.Columns.Add(new DataColumn("Header" + intCount, System.Type.GetType("System.String")));
            if (dsEmp.Tables[0].Columns[i].ColumnName != "Others")
            {
                headerRow[i] = dsEmp.Tables[0].Columns[i].ColumnName;
            }
            else if (dsEmp.Tables[0].Columns[i].ColumnName == "Others")
            {
                headerRow[i] = rm.GetString("Employee_Others", ci);
            }
            intCount += 1;
        }
        dtHeaders.Rows.InsertAt(headerRow, 0);

        // Renaming happens after the header row has captured the names, so captions keep the
        // report's own wording. SaveUsingOracleBulkCopy reads the leave values through the names
        // Field1..Field10 created here.
        for (int i = 23; i < dsEmp.Tables[0].Columns.Count; i++)
        {
            dsEmp.Tables[0].Columns[i].ColumnName = "Field" + count;
            count = count + 1;
        }
        gvData.DataSource = dsEmp;
        gvData.DataBind();
        // The DataSet is cached after renaming, so the table Export reads already uses the Field
        // names.
        ViewState["DetailedAttendanceData"] = dsEmp;

        // Only grid columns from position 23 get captions from the saved header row. This requires
        // the grid to define at least as many columns as the padded table.
        for (int i = 23; i < dtHeaders.Columns.Count; i++)
        {
                gvData.Columns[i].Caption = dtHeaders.Rows[0][i].ToString();
        }

        //Set Visiblity false to columns which are not having data        
        for (int i = 33-intIblock; i < 33; i++)
        {
            gvData.Columns[i].Visible = false;
        }
    }

    /// <summary>
    /// Drops up to eight columns by exact name, skipping any that are absent. Removal shifts later
    /// columns left, and the positions BindCaption uses depend on this.
    /// </summary>
    private static void ToRemoveUnknownColumns(DataSet dsDetailedAttendanceData)
    {
        if (dsDetailedAttendanceData.Tables[0].Columns.Contains("SwipeCardNo"))
            dsDetailedAttendanceData.Tables[0].Columns.Remove("SwipeCardNo");

        if (dsDetailedAttendanceData.Tables[0].Columns.Contains("Gender"))
            dsDetailedAttendanceData.Tables[0].Columns.Remove("Gender");

        if (dsDetailedAttendanceData.Tables[0].Columns.Contains("WD Spec.OT1"))
            dsDetailedAttendanceData.Tables[0].Columns.Remove("WD Spec.OT1");

        if (dsDetailedAttendanceData.Tables[0].Columns.Contains("WD Spec.OT2"))
            dsDetailedAttendanceData.Tables[0].Columns.Remove("WD Spec.OT2");

        if (dsDetailedAttendanceData.Tables[0].Columns.Contains("WO Spec.OT1"))
            dsDetailedAttendanceData.Tables[0].Columns.Remove("WO Spec.OT1");

        if (dsDetailedAttendanceData.Tables[0].Columns.Contains("WO Spec.OT2"))
            dsDetailedAttendanceData.Tables[0].Columns.Remove("WO Spec.OT2");

        if (dsDetailedAttendanceData.Tables[0].Columns.Contains("H Spec.OT1"))
            dsDetailedAttendanceData.Tables[0].Columns.Remove("H Spec.OT1");

        if (dsDetailedAttendanceData.Tables[0].Columns.Contains("H Spec.OT2"))
            dsDetailedAttendanceData.Tables[0].Columns.Remove("H Spec.OT2");
    }
    /// <summary>
    /// Builds an ODP.NET connection string with a full connect descriptor from the first row of
    /// GetOracleDbDetails. That row supplies HostName, Port and ServiceName for the descriptor and
    /// UserName and Pwd for the login. When no row comes back it returns an empty string.
    /// </summary>
    private string BindOracleDatabaseDetails()
    {
        System.Data.DataSet dsChk = new System.Data.DataSet();
        string strConnection = "";
        dsChk = objSMS.GetOracleDbDetails();

        if (dsChk.Tables.Count > 0 && dsChk.Tables[0].Rows.Count > 0)
        {
            strConnection = @"Data Source=(DESCRIPTION =(ADDRESS = (PROTOCOL = TCP)(HOST = " + Convert.ToString(dsChk.Tables[0].Rows[0]["HostName"]) + ")(PORT = " + Convert.ToString(dsChk.Tables[0].Rows[0]["Port"]) + "))(CONNECT_DATA =(SERVER = DEDICATED)(SERVICE_NAME = " + Convert.ToString(dsChk.Tables[0].Rows[0]["ServiceName"]) + ")));User Id=" + Convert.ToString(dsChk.Tables[0].Rows[0]["UserName"]) + ";Password=" + Convert.ToString(dsChk.Tables[0].Rows[0]["Pwd"]) + ";";
        }
        return strConnection;
    }
    /// <summary>
    /// Export works only from the DataSet cached by the last View and never queries the report
    /// again. Because View caches only non-empty results, the table passed on always has rows.
    /// </summary>
    protected void btn_Export_Click(object sender, EventArgs e)
    {
        try
        {
            DataSet dsDetailed = new DataSet();
            // With no cached data, for example after the month changed, the user gets "no record"
            // and Export is hidden until View runs again.
            if (ViewState["DetailedAttendanceData"] == null)
            {
                Message(rm.GetString("Alert_Thereisnorecord", ci));
                btn_Export.Visible = false;
                ViewState["DetailedAttendanceData"] = null;
                return;
            }
            else
            {
                dsDetailed = (DataSet)ViewState["DetailedAttendanceData"];
                if (dsDetailed.Tables.Count > 0)
                {
                    // The delete and the insert run on one connection within one transaction.
                    SaveUsingOracleBulkCopy(dsDetailed.Tables[0]);
                    // The success text is a fixed English message, not a resource string.
                    Message("Sync. to Oracle has been completed successfully");
                }
            }
        }
        catch (Exception ex)
        {
            // Unlike View, Export does not show errors through Message. Exceptions go back to
            // ASP.NET's error handling.
            throw ex;
        }

    }
    /// <summary>
    /// Opens one Oracle connection and transaction, and first runs DeleteDuplicateAttendances with
    /// the month name and year. It then copies each row into one string array per column and
    /// inserts all rows with a single array-bound INSERT. Commit is the last step, so nothing is
    /// committed if any step throws.
    /// </summary>
    public void SaveUsingOracleBulkCopy(DataTable dt)
    {
        try
        {
            string strConnection = BindOracleDatabaseDetails();
            // Prefers the year saved when View ran and falls back to the current selection only
            // when none was saved.
            string strYear = ViewState["DetailedAttendanceYear"] != null ? Convert.ToString(ViewState["DetailedAttendanceYear"]) : ddlYear.SelectedValue;
            using (var conn = new OracleConnection(strConnection))
            {
                conn.Open();
                // If an exception occurs before Commit, the transaction stays uncommitted and is
                // rolled back when the using block disposes the connection. In that case neither
                // the delete nor the insert takes effect.
                OracleTransaction tx = conn.BeginTransaction();
                OracleCommand cm = conn.CreateCommand();
                cm.Transaction = tx;
                cm.CommandType = CommandType.StoredProcedure;
                // The procedure's two arguments are unnamed and bound in the order they are added:
                // first the month, then the year.
                cm.CommandText = "DeleteDuplicateAttendances";
                OracleParameter p_out = new OracleParameter();
              
                p_out.OracleDbType = OracleDbType.Varchar2;
                // The month is passed as the list item's display text, not its numeric value, so
                // the delete key depends on how ddlMonth's items are labelled.
                p_out.Value = Convert.ToString(ddlMonth.SelectedItem.Text);

                OracleParameter p_out1 = new OracleParameter();

                p_out1.OracleDbType = OracleDbType.Varchar2;
                p_out1.Value = Convert.ToString(strYear);

                cm.Parameters.Add(p_out);
                cm.Parameters.Add(p_out1);
                cm.ExecuteNonQuery();

              
            
                // One array per output column, all sized to the row count. Array binding sends
                // element i of every array as row i.
                string[] Oid = new string[dt.Rows.Count];
                string[] EmployeeName = new string[dt.Rows.Count];
                string[] SwipeCardNo = new string[dt.Rows.Count];
                string[] Gender = new string[dt.Rows.Count];
                string[] Present = new string[dt.Rows.Count];
                string[] Absent = new string[dt.Rows.Count];
                string[] Weeklyoff = new string[dt.Rows.Count];
                string[] Holiday = new string[dt.Rows.Count];
                string[] TotalLateDays = new string[dt.Rows.Count];
                string[] TotalEarlyExitDays = new string[dt.Rows.Count];
                string[] TotalOTDays = new string[dt.Rows.Count];
                string[] NormOTHrs = new string[dt.Rows.Count];
                string[] WeekOffOTHrs = new string[dt.Rows.Count];
                string[] HolidayOTHrs = new string[dt.Rows.Count];
                string[] Others = new string[dt.Rows.Count];
                string[] Total_HoursWorkInMins = new string[dt.Rows.Count];
                string[] PermissionHours = new string[dt.Rows.Count];
                string[] PermissionDays = new string[dt.Rows.Count];
                string[] LOPCount = new string[dt.Rows.Count];

                string[] TotalLateHours = new string[dt.Rows.Count];
                string[] TotalEarlyExitHours = new string[dt.Rows.Count];
                string[] TotalOTHours = new string[dt.Rows.Count];
                string[] PayDays = new string[dt.Rows.Count];
                string[] TotalDays = new string[dt.Rows.Count];
                string[] Month = new string[dt.Rows.Count];
                
                string[] Leave1 = new string[dt.Rows.Count];
                string[] Leave2 = new string[dt.Rows.Count];
                string[] Leave3 = new string[dt.Rows.Count];
                string[] Leave4 = new string[dt.Rows.Count];
                string[] Leave5 = new string[dt.Rows.Count];
                string[] Leave6 = new string[dt.Rows.Count];
                string[] Leave7 = new string[dt.Rows.Count];
                string[] Leave8 = new string[dt.Rows.Count];
                string[] Leave9 = new string[dt.Rows.Count];
                string[] Leave10 = new string[dt.Rows.Count];

                string[] YEAR = new string[dt.Rows.Count];

                // Convert.ToString turns DBNull into an empty string, so missing values are
                // inserted as empty strings. A column name absent from the table throws
                // ArgumentException before anything is committed.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    Oid[i] = Convert.ToString(dt.Rows[i]["Employee Id"]);
                    EmployeeName[i] = Convert.ToString(dt.Rows[i]["Employee Name"]);
                    SwipeCardNo[i] = Convert.ToString(dt.Rows[i]["Employee Id"]);
                    Gender[i] = "";
                    Present[i] = Convert.ToString(dt.Rows[i]["Present"]);
                    Absent[i] = Convert.ToString(dt.Rows[i]["Absent"]);
                    Weeklyoff[i] = Convert.ToString(dt.Rows[i]["WeeklyOff"]);
                    Holiday[i] = Convert.ToString(dt.Rows[i]["Holiday"]);
                    TotalLateDays[i] = Convert.ToString(dt.Rows[i]["Total Late Days"]);
                    TotalEarlyExitDays[i] = Convert.ToString(dt.Rows[i]["Total Early Exit Days"]);
                    TotalOTDays[i] = Convert.ToString(dt.Rows[i]["Total OT Days"]);
                    NormOTHrs[i] = Convert.ToString(dt.Rows[i]["Norm OT Hrs"]);
                    WeekOffOTHrs[i] = Convert.ToString(dt.Rows[i]["WeekOff OT Hrs"]);
                    HolidayOTHrs[i] = Convert.ToString(dt.Rows[i]["Holiday OT Hrs"]);
                    Others[i] = Convert.ToString(dt.Rows[i]["Others"]);
                    Total_HoursWorkInMins[i] = Convert.ToString(dt.Rows[i]["Total_HoursWorkInMins"]);
                    PermissionHours[i] = Convert.ToString(dt.Rows[i]["PermissionHours"]);
                    PermissionDays[i] = Convert.ToString(dt.Rows[i]["PermissionDays"]);
                    LOPCount[i] = Convert.ToString(dt.Rows[i]["LOPCount"]);
                    TotalLateHours[i] = Convert.ToString(dt.Rows[i]["Total Late Hours"]);
                    TotalEarlyExitHours[i] = Convert.ToString(dt.Rows[i]["Total Early Exit Hours"]);
                    TotalOTHours[i] = Convert.ToString(dt.Rows[i]["Total OT Hours"]);
                    PayDays[i] = Convert.ToString(dt.Rows[i]["PayDays"]);
                    TotalDays[i] = Convert.ToString(dt.Rows[i]["TotalDays"]);
                    Month[i] = Convert.ToString(dt.Rows[i]["Month"]);
                    // Field1..Field10 are table positions 23..32 after BindCaption. Padding
                    // columns renamed to Field names have no values, so their leave entries come
                    // through as empty strings.
                    Leave1[i] = Convert.ToString(dt.Rows[i]["Field1"]);
                    Leave2[i] = Convert.ToString(dt.Rows[i]["Field2"]);
                    Leave3[i] = Convert.ToString(dt.Rows[i]["Field3"]);
                    Leave4[i] = Convert.ToString(dt.Rows[i]["Field4"]);
                    Leave5[i] = Convert.ToString(dt.Rows[i]["Field5"]);
                    Leave6[i] = Convert.ToString(dt.Rows[i]["Field6"]);
                    Leave7[i] = Convert.ToString(dt.Rows[i]["Field7"]);
                    Leave8[i] = Convert.ToString(dt.Rows[i]["Field8"]);
                    Leave9[i] = Convert.ToString(dt.Rows[i]["Field9"]);
                    Leave10[i] = Convert.ToString(dt.Rows[i]["Field10"]);
                    // The year is the one selected when View produced the cached data.
                    // Changing the month clears the cached data, but changing the year does not.
                    YEAR[i] = strYear;
                }

                // The parameters are unnamed and bound by position, so the order of the Add calls
                // below, not these variable names, decides which column each array fills.
                OracleParameter ociEmp_ID = new OracleParameter();
                ociEmp_ID.OracleDbType = OracleDbType.Varchar2;
                ociEmp_ID.Value = Oid;
                OracleParameter ociEmp_Name = new OracleParameter();
                ociEmp_Name.OracleDbType = OracleDbType.Varchar2;
                ociEmp_Name.Value = EmployeeName;                
                OracleParameter ociSwip_Id = new OracleParameter();
                ociSwip_Id.OracleDbType = OracleDbType.Varchar2;
                // The swipe-card parameter is given the employee-id array, so SWIPECARDNO receives
                // the same value as EMPLOYEEID.
                ociSwip_Id.Value = Oid;
                OracleParameter ociUser_Id = new OracleParameter();
                ociUser_Id.OracleDbType = OracleDbType.Varchar2;
                ociUser_Id.Value = Gender;
                OracleParameter ociMonth_Id = new OracleParameter();
                ociMonth_Id.OracleDbType = OracleDbType.Varchar2;
                ociMonth_Id.Value = Present;
                OracleParameter ociAtt_date = new OracleParameter();
                ociAtt_date.OracleDbType = OracleDbType.Varchar2;
                ociAtt_date.Value = Absent;               
                OracleParameter ocidate = new OracleParameter();
                ocidate.OracleDbType = OracleDbType.Varchar2;
                ocidate.Value = Weeklyoff;
                OracleParameter ociYear = new OracleParameter();
                ociYear.OracleDbType = OracleDbType.Varchar2;
                ociYear.Value = Holiday;
                OracleParameter ociLate = new OracleParameter();
                ociLate.OracleDbType = OracleDbType.Varchar2;
                ociLate.Value = TotalLateDays;
                OracleParameter ociEarlyLeave = new OracleParameter();
                ociEarlyLeave.OracleDbType = OracleDbType.Varchar2;
                ociEarlyLeave.Value = TotalEarlyExitDays;
                OracleParameter ociHalfDay = new OracleParameter();
                ociHalfDay.OracleDbType = OracleDbType.Varchar2;
                ociHalfDay.Value = TotalOTDays;
                OracleParameter ociIs_DNA = new OracleParameter();
                ociIs_DNA.OracleDbType = OracleDbType.Varchar2;
                ociIs_DNA.Value = NormOTHrs;
                OracleParameter ociIs_JustInTime = new OracleParameter();
                ociIs_JustInTime.OracleDbType = OracleDbType.Varchar2;
                ociIs_JustInTime.Value = WeekOffOTHrs;
                OracleParameter ociIs_Apology = new OracleParameter();
                ociIs_Apology.OracleDbType = OracleDbType.Varchar2;
                ociIs_Apology.Value = HolidayOTHrs;
                OracleParameter ociIs_AutoGenarate = new OracleParameter();
                ociIs_AutoGenarate.OracleDbType = OracleDbType.Varchar2;
                ociIs_AutoGenarate.Value = Others;
                OracleParameter ociIs_OfficeShift = new OracleParameter();
                ociIs_OfficeShift.OracleDbType = OracleDbType.Varchar2;
                ociIs_OfficeShift.Value = Total_HoursWorkInMins;                
                OracleParameter ociSignIn = new OracleParameter();
                ociSignIn.OracleDbType = OracleDbType.Varchar2;
                ociSignIn.Value = PermissionHours;  
                OracleParameter ociSignOut = new OracleParameter();
                ociSignOut.OracleDbType = OracleDbType.Varchar2;
                ociSignOut.Value = PermissionDays;                
                OracleParameter ociEmp_RemarkWrkHours = new OracleParameter();
                ociEmp_RemarkWrkHours.OracleDbType = OracleDbType.Varchar2;
                ociEmp_RemarkWrkHours.Value = LOPCount;
                OracleParameter ociRTC_RemarkWrkHours = new OracleParameter();
                ociRTC_RemarkWrkHours.OracleDbType = OracleDbType.Varchar2;
                ociRTC_RemarkWrkHours.Value = TotalLateHours;
                OracleParameter ociAdmn_RemarkWrkHours = new OracleParameter();
                ociAdmn_RemarkWrkHours.OracleDbType = OracleDbType.Varchar2;
                ociAdmn_RemarkWrkHours.Value = TotalEarlyExitHours;
                OracleParameter ociStatus = new OracleParameter();
                ociStatus.OracleDbType = OracleDbType.Varchar2;
                ociStatus.Value = TotalOTHours;
                OracleParameter ociSTD = new OracleParameter();
                ociSTD.OracleDbType = OracleDbType.Varchar2;
                ociSTD.Value = PayDays;
                OracleParameter ociTimeZoneId = new OracleParameter();
                ociTimeZoneId.OracleDbType = OracleDbType.Varchar2;
                ociTimeZoneId.Value = TotalDays;
                OracleParameter ociIs_Deleted = new OracleParameter();
                ociIs_Deleted.OracleDbType = OracleDbType.Varchar2;
                ociIs_Deleted.Value = Month;
                OracleParameter ociipaddress = new OracleParameter();
                ociipaddress.OracleDbType = OracleDbType.Varchar2;
                ociipaddress.Value = Leave1;
                OracleParameter ociIs_AutoEvery = new OracleParameter();
                ociIs_AutoEvery.OracleDbType = OracleDbType.Varchar2;
                ociIs_AutoEvery.Value = Leave2;                
                OracleParameter ocilastlogindate = new OracleParameter();
                ocilastlogindate.OracleDbType = OracleDbType.Varchar2;
                ocilastlogindate.Value = Leave3;
                OracleParameter ociIs_AutoDate = new OracleParameter();
                ociIs_AutoDate.OracleDbType = OracleDbType.Varchar2;
                ociIs_AutoDate.Value = Leave4;               
                OracleParameter ociEntry_By = new OracleParameter();
                ociEntry_By.OracleDbType = OracleDbType.Varchar2;
                ociEntry_By.Value = Leave5;
                OracleParameter ociEntry_DateTime = new OracleParameter();
                ociEntry_DateTime.OracleDbType = OracleDbType.Varchar2;
                ociEntry_DateTime.Value = Leave6;
                OracleParameter ociModify_DateTime = new OracleParameter();
                ociModify_DateTime.OracleDbType = OracleDbType.Varchar2;
                ociModify_DateTime.Value = Leave7;
                OracleParameter ociModify_By = new OracleParameter();
                ociModify_By.OracleDbType = OracleDbType.Varchar2;
                ociModify_By.Value = Leave8;
                OracleParameter ocisource = new OracleParameter();
                ocisource.OracleDbType = OracleDbType.Varchar2;
                ocisource.Value = Leave9;
                OracleParameter ocisupplier_id = new OracleParameter();
                ocisupplier_id.OracleDbType = OracleDbType.Varchar2;
                ocisupplier_id.Value = Leave10;
                OracleParameter ocidepartment_id = new OracleParameter();
                ocidepartment_id.OracleDbType = OracleDbType.Varchar2;
                ocidepartment_id.Value = YEAR;
                //Command and connection properties
                OracleCommand cmd = conn.CreateCommand();
                cmd.Transaction = tx;
                // The statement has 35 positional placeholders, :1 to :35, matching the 35 listed
                // columns in order. Each needs a parameter added in the same order.
                cmd.CommandText = "INSERT INTO ATTENDANCEDETAILS (EMPLOYEEID,EMPLOYEENAME,SWIPECARDNO,PRESENT,ABSENT,WEEKLYOFF,HOLIDAY,TOTALLATEDAYS,TOTALEARLYEXITDAYS,TOTALOTDAYS ,NORMOTHRS ,WEEKOFFOTHRS,HOLIDAYOTHRS,OTHERS ,TOTAL_HOURSWORKINMINS,PERMISSIONHOURS ,PERMISSIONDAYS ,LOPCOUNT ,TOTALLATEHOURS ,TOTALEARLYEXITHOURS ,TOTALOTHOURS ,PAYDAYS ,TOTALDAYS,MONTH ,LEAVE1 ,LEAVE2 ,LEAVE3 ,LEAVE4 ,LEAVE5 ,LEAVE6 ,LEAVE7,LEAVE8 ,LEAVE9 ,LEAVE10,YEAR) VALUES (:1,:2,:3,:4,:5,:6,:7,:8,:9,:10,:11,:12,:13,:14,:15,:16,:17,:18,:19,:20,:21,:22,:23,:24,:25,:26,:27,:28,:29,:30,:31,:32,:33,:34,:35)";
                // ArrayBindCount tells ODP.NET to run the statement once per array element in a
                // single round trip. Every bound array must therefore hold at least this many
                // entries.
                cmd.ArrayBindCount = Oid.Length;
                // These Add calls run in INSERT column order, from EMPLOYEEID through LEAVE10 to
                // YEAR. Moving any line changes which value lands in which column.
                cmd.Parameters.Add(ociEmp_ID); 
                cmd.Parameters.Add(ociEmp_Name); 
                cmd.Parameters.Add(ociSwip_Id); 
                cmd.Parameters.Add(ociMonth_Id); 
                cmd.Parameters.Add(ociAtt_date); 
                cmd.Parameters.Add(ocidate); 
                cmd.Parameters.Add(ociYear); 
                cmd.Parameters.Add(ociLate); 
                cmd.Parameters.Add(ociEarlyLeave); 
                cmd.Parameters.Add(ociHalfDay);
                cmd.Parameters.Add(ociIs_DNA);
                cmd.Parameters.Add(ociIs_JustInTime); 
                cmd.Parameters.Add(ociIs_Apology); 
                cmd.Parameters.Add(ociIs_AutoGenarate); 
                cmd.Parameters.Add(ociIs_OfficeShift); 
                cmd.Parameters.Add(ociSignIn); 
                cmd.Parameters.Add(ociSignOut); 
                cmd.Parameters.Add(ociEmp_RemarkWrkHours); 
                cmd.Parameters.Add(ociRTC_RemarkWrkHours); 
                cmd.Parameters.Add(ociAdmn_RemarkWrkHours); 
                cmd.Parameters.Add(ociStatus); 
                cmd.Parameters.Add(ociSTD);
                cmd.Parameters.Add(ociTimeZoneId);
                cmd.Parameters.Add(ociIs_Deleted);
                cmd.Parameters.Add(ociipaddress);
                cmd.Parameters.Add(ociIs_AutoEvery);
                cmd.Parameters.Add(ocilastlogindate);
                cmd.Parameters.Add(ociIs_AutoDate);
                cmd.Parameters.Add(ociEntry_By);
                cmd.Parameters.Add(ociEntry_DateTime);
                cmd.Parameters.Add(ociModify_DateTime);
                cmd.Parameters.Add(ociModify_By);                
                cmd.Parameters.Add(ocisource);
                cmd.Parameters.Add(ocisupplier_id);
                cmd.Parameters.Add(ocidepartment_id);
                 cmd.ExecuteNonQuery();
                // Commit makes the delete and the inserted rows visible together. Leaving the
                // using block then closes the connection.
                tx.Commit();


            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    /// <summary>
    /// Discards the cached report, hides Export and empties the grid. Export then needs a new View,
    /// and the month name sent to the delete procedure matches the data being inserted.
    /// </summary>
    protected void ddlMonth_SelectedIndexChanged(object sender, EventArgs e)
    {
        ViewState["DetailedAttendanceData"] = null;
        btn_Export.Visible = false;
        gvData.DataSource = null; gvData.DataBind(); gvData.Visible = false; 
    }
    #endregion

}
