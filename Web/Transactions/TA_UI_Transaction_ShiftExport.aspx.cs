/*
 * Exports a month-by-day grid of employee shift assignments for a date range as an Excel or CSV
 * file. Page_Load sets up localized captions and client alert texts, and on first load it fills
 * the shift dropdown. btnExport_Click checks that the end date is not before the start date, then
 * calls ExporttoCSV. ExporttoCSV fetches the regular allocation, and the temporary one through
 * TempShiftAllocation, and reshapes both into the same columns: name, id, year, month, one column
 * per day, gender, company and month number. Temporary entries then override matching regular
 * rows, and the result is sorted, bound to the grid and written through the grid exporter. rm and
 * ci are set in Page_Load and are read by every method that shows localized text, so Page_Load
 * must run first.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Resources;
using System.Globalization;
using System.Threading;
using System.Reflection;


public partial class Transactions_TA_UI_Transaction_ShiftExport : Base.BasePage
{
    /// <summary>
    /// Resource manager for the session's active language. It is created in Page_Load on every
    /// request and is null until then.
    /// </summary>
    private System.Resources.ResourceManager rm;
    /// <summary>
    /// Current thread culture, passed with every resource lookup on the page.
    /// </summary>
    private System.Globalization.CultureInfo ci;
    ShiftEvenData getShift = new ShiftEvenData();
    GetReports rptEmp = new GetReports();
    cls_Common objCommon = new cls_Common();
    Rpt_Common rptcommon = new Rpt_Common();
    /// <summary>
    /// Set by ExporttoCSV from the date text boxes after conversion with the session "MDateFormat"
    /// value.
    /// </summary>
    string strFromdate,gstrDateFormat,strTodate;
    protected override void Page_Load(object sender, EventArgs e)
    {
        try
        {
            base.Page_Load(sender,e);
            string ActiveLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
            // The base name of the resources is the session's active-language string, looked up in
            // the App_GlobalResources assembly.
            rm = new System.Resources.ResourceManager(ActiveLanguage, System.Reflection.Assembly.Load("App_GlobalResources"));
            ci = System.Threading.Thread.CurrentThread.CurrentCulture;
            site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
            LoadStrings(ci);
            // Puts the session "IDateFormat" value into a hidden field on the page.
            Hidden1.Value = Convert.ToString(Session["IDateFormat"]);

            // Builds a startup script that hands localized alert texts to the client functions
            // MaxLengthh and SetAlertCheckDate. It is registered on every request, postbacks
            // included, because a startup script is emitted only for the request that registers
            // it.
            string alt = "";
            alt += "<script language='javascript'>";
            alt += "MaxLengthh(" + "'" + rm.GetString("Alert_MaximumLengthis", ci) + "');";

            alt += "SetAlertCheckDate(" + "'" + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "',";
            alt += "'" + rm.GetString("Alert_Validdatemonthfourdigit", ci) + "',";
            alt += "'" + rm.GetString("Alert_Invalidyearentry", ci) + "',";
            alt += "'" + rm.GetString("Alert_Invalidmonthentry", ci) + "',";
            alt += "'" + rm.GetString("Alert_Invaliddateentry", ci) + "',";
            alt += "'" + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "',";
            alt += "'" + rm.GetString("Alert_Entertime", ci) + "',";
            alt += "'" + rm.GetString("Alert_Invalidvalueforhours", ci) + "',";
            alt += "'" + rm.GetString("Alert_Invalidvalueforminites", ci) + "',";
            alt += "'" + rm.GetString("Alert_Invalidtimeformat1", ci) + "',";
            alt += "'" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "',";
            alt += "'" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "',";
            alt += "'" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "',";
            alt += "'" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "',";
            alt += "'" + rm.GetString("Alert_Invalidvalueforhours", ci) + "',";
            alt += "'" + rm.GetString("Alert_Invalidvalueforminites", ci) + "');";
            alt += "</script>";
            Page.RegisterStartupScript("SetAlertMessages", alt);
            if (!IsPostBack)
            {

                // First-load-only steps: the page access check with id 202, the shift dropdown
                // fill and the menu setup.
                CheckPages(202);
                fillShift();
                objCommon.menu("ShiftTransaction", "202");
            }
        }
        catch (Exception ex)
        {
            Message(ex.Message);
        }
    }
    public void LoadImageInExport()
    {
    }

    private void LoadStrings(CultureInfo ci)
    {
        // Both buttons get two non-breaking spaces before their localized caption.
        lbl_Header.Text = rm.GetString("Transaction_Shift_Export", ci);
        btnExport.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Export", ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        lblTimePeriod.Text = rm.GetString("btn_Back", ci);
        lblStartDate.Text = rm.GetString("ShiftExchange_DateRange", ci);
        lblEndDate.Text = rm.GetString("email_ToDate", ci);
        lbl_EmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lbl_EmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lblShift.Text = rm.GetString("ExportFile_Type", ci);
        lblFilter.Text = rm.GetString("lblFilter", ci);
        lblMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);


    }
    //Load shift name in dropdown
    public void fillShift()
    {
        // Shifts come from SelectShift for the session user group and level rights. The row named
        // "No Shift" is renamed in the DataTable before binding, so the list shows the localized
        // caption while keeping that row's Shift_Id as its value.
        DataSet ds = new System.Data.DataSet();
        ds = getShift.SelectShift(Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["LevelRights"]), 0);
        
        foreach (DataRow items in ds.Tables[0].Rows)
        {
            string shi = items["Shift_Name"].ToString();
            switch (shi)
            {
                
                case "No Shift":
                    items["Shift_Name"] = rm.GetString("Caption_NoShift", ci);
                    break;

            }
        }
        // Binding happens only when rows exist. The "All" item below is inserted either way, so
        // the list always has at least one entry, with value "0".
        if (ds.Tables[0].Rows.Count > 0)
        {
            ddlShift.DataSource = ds;
            ddlShift.DataTextField = "Shift_Name";
            ddlShift.DataValueField = "Shift_Id";
            ddlShift.DataBind();
        }

        {
            ListItem li = new ListItem();
            li.Value = "0";
            li.Text = rm.GetString("ExportData_All", ci);
            ddlShift.Items.Insert(0, li);
            // Each item gets a title attribute equal to its text, so the browser shows the full
            // name as a tooltip.
            foreach (ListItem listItem in ddlShift.Items)
            {
            listItem.Attributes.Add("title", listItem.Text);

            }
        }


    }
    /// <summary>
    /// Fetches the temporary shift allocation for the given filters and reshapes it into the same
    /// column layout ExporttoCSV builds for the regular allocation, so rows from both can be merged
    /// by index. Returns null when there is no "Table" or it has no rows. On an exception, the
    /// message is written to the response and the table as built so far is returned.
    /// </summary>
    private System.Data.DataTable TempShiftAllocation(string dtFrom, string dtTo, string employeeName, string levelId, string EmployeeId,int employeeCategory,int employeeType, string userGroupName, string gradeLevel,string strSwipeCard, int ParentId, int DesignationId,string Gender)
    {
        DataTable dt = new System.Data.DataTable();
        try
        {

            DataSet ds = new System.Data.DataSet();
            ds = rptEmp.ExportTempShiftAllocation(Convert.ToInt32(Session["EmpAutoID"]), dtFrom, dtTo, employeeName, levelId, EmployeeId, employeeCategory, employeeType, Convert.ToString(Session["UserGroupName"]), gradeLevel, strSwipeCard, ParentId, DesignationId, Gender);

            if (ds.Tables["Table"] == null || ds.Tables["Table"].Rows.Count == 0)
            {
                dt = null;
            }
            else
            {
                //Getting ur specific date from the Date Timerange
                int FSttDateDay = DateTime.Parse(dtFrom).Day;
                // These bounds leave days before the start date empty in the start month, and days
                // after the end date empty in the end month.
                int FSttDateMonth = DateTime.Parse(dtFrom).Month;
                int FSttDateYear = DateTime.Parse(dtFrom).Year;
                int FEndeDateDay = DateTime.Parse(dtTo).Day;
                int FEndDateMonth = DateTime.Parse(dtTo).Month;
                int FEndDateYear = DateTime.Parse(dtTo).Year;
                int count = 0;

                System.Data.DataTable dt1 = new System.Data.DataTable();
                // Maps Shift_Id to Shift_ShortName. It is read once and scanned for every day
                // cell.
                dt1 = rptEmp.GetShiftShortName();

                // Output columns cover source indexes 0 to Count-3, so the last two source columns
                // are not carried over. Indexes 0–3 become name, id, year and month. Count-5 to
                // Count-3 become Gender, Company_Name and MonthNo, and every index in between is a
                // day column named i-3. Example: with 40 source columns, indexes 4–34 become days
                // "1" to "31", 35 is Gender, 36 Company_Name and 37 MonthNo.
                for (int i = 0; i <= ds.Tables[0].Columns.Count - 3; i++)
                {
                    if (i == 0)
                    {
                        dt.Columns.Add("Employee Name");
                    }
                    else if (i == 1)
                    {
                        dt.Columns.Add("Employee Id", typeof(System.String));
                    }
                    else if (i == 2)
                    {
                        // Columns added by name alone are string columns, so Year sorts as text
                        // later.
                        dt.Columns.Add("Year");
                    }
                    else if (i == 3)
                    {
                        dt.Columns.Add("Month");
                    }
                    else if (i == ds.Tables[0].Columns.Count - 5)//only to remove the swipe card number column
                    {
                        dt.Columns.Add("Gender");
                    }
                    else if (i == ds.Tables[0].Columns.Count - 4)//Company name
                    {
                        dt.Columns.Add("Company_Name");
                    }
                    else if (i == ds.Tables[0].Columns.Count - 3)//MonthNo added here to sort data
                    {
                        // Int32 so that the final sort orders months numerically rather than by
                        // abbreviated name.
                        dt.Columns.Add("MonthNo", typeof(System.Int32));
                    }
                    else
                    {
                        dt.Columns.Add((i - 3).ToString());

                    }
                }
                foreach (DataRow empRow in ds.Tables[0].Rows)
                {
                    // count is the 1-based number of the row just added, so dt.Rows[count - 1] is
                    // that row.
                    count++;
                    dt.Rows.Add();
                    // month defaults to 1 and is set at column 3, before MonthNo is written at
                    // Count-3.
                    int month = 1;
                    for (int j = 0; j <= ds.Tables[0].Columns.Count - 3; j++)
                    {
                        // In the start month of the start year, the loop jumps from column 4 to
                        // the start day's column, leaving earlier days empty. Example: a start on
                        // the 15th sets j to 18, which is column "15".
                        if (j == 4 && (Convert.ToInt32(empRow["Month"]) == FSttDateMonth && Convert.ToInt32(empRow["Year"]) == FSttDateYear))
                        {
                            j = FSttDateDay + 3;//4 is taken to Start datatable allocation from Employee Name
                        }
                        // A day cell whose shift id matches a dt1 row gets that short name, and
                        // "-1" gets the localized Off text. Any other value leaves the cell empty.
                        if (j > 3 && (j < ds.Tables[0].Columns.Count - 5))//day columns hold shift ids, shown as shift short names
                        {
                            foreach (DataRow dr1 in dt1.Rows)
                            {
                                if (empRow[j].ToString() == dr1["Shift_Id"].ToString())
                                {
                                    dt.Rows[count - 1][j] = dr1["Shift_ShortName"];
                                }
                                else
                                {
                                    if (empRow[j].ToString() == "-1")
                                        dt.Rows[count - 1][j] = rm.GetString("lbl_Off",ci);
                                }
                            }
                        }                 

                        else if (j == 3)
                        {
                            // Column 3 holds a month number. It is stored as its en-US abbreviated
                            // name (3 gives "Mar") and kept in month for MonthNo.
                            DateTimeFormatInfo dtf = new CultureInfo("en-US", true).DateTimeFormat;
                            string m = dtf.GetAbbreviatedMonthName(Convert.ToInt32(empRow[j].ToString()));
                            dt.Rows[count - 1][j] = m;
                            month = Convert.ToInt32(empRow[j].ToString());
                        }
                        else if (j == ds.Tables[0].Columns.Count - 5)
                        {
                            dt.Rows[count - 1][j] = empRow["Gender"];
                        }
                        else if (j == ds.Tables[0].Columns.Count - 4)
                        {
                            dt.Rows[count - 1][j] = empRow["Company_Name"];
                        }
                        else if (j == ds.Tables[0].Columns.Count - 3)
                        {
                            dt.Rows[count - 1][j] = month;
                        }
                        else
                        {
                            // Only columns 0–2 (name, id, year) reach this branch, and they are
                            // copied as they are.
                            dt.Rows[count - 1][j] = empRow[j];
                        }
                        // In the end month of the end year, once the end day's column is filled, j
                        // is set to Count-6. The increment then lands on Count-5, so later days
                        // are skipped while Gender, Company_Name and MonthNo are still filled.
                        // Example: an end on the 10th continues at Gender right after column 13.
                        if (FEndeDateDay + 3 == j && Convert.ToInt32(empRow["Month"]) == FEndDateMonth && Convert.ToInt32(empRow["Year"]) == FEndDateYear)
                        {
                            j = ds.Tables[0].Columns.Count - 6;//To stop the loop here because no need to fill the dataTable for remaining date
                        }
                    }

                }
               
            }
        }
        catch (Exception ex)
        {
            Response.Write(ex.Message);
           
        }
        return dt;
    }


    /// <summary>
    /// Only called from btnExport_Click, after both dates have been converted, parsed and checked
    /// for order.
    /// </summary>
    public void ExporttoCSV()
    {
        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
        string FDate = "";
        string TDate = "";
        string EmpName = txt_EmpName.Text.Trim();
        string EmpId = txtEmployeeId.Text.Trim();
        // An empty date box leaves FDate or TDate empty, and it is passed to both data calls as it
        // is.
        if (txtStartDate.Text != "")
        {
            strFromdate = txtStartDate.Text;
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
            FDate = strFromdate;

        }

        if (txtEndDate.Text != "")
        {
            strTodate = txtEndDate.Text;
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
            TDate = strTodate;

        }

        // Level filter built from the session parent level and level rights, and passed to both
        // data calls.
        string StrLevelString = rptcommon.getNodes((int)Convert.ToInt16(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));
        DataSet newDataSet = new System.Data.DataSet();
        System.Data.DataTable tempDataTable = new System.Data.DataTable();
        // Category 0, type 0, grade "0", empty swipe card, designation 0 and gender "Both" are
        // fixed here. The same values go to TempShiftAllocation on the next line.
        newDataSet = rptEmp.ExportShiftAllocation(Convert.ToInt32(Session["EmpAutoID"]), FDate, TDate, EmpName, StrLevelString, EmpId, 0, 0, Convert.ToString(Session["UserGroupName"]), "0", "", (int)Convert.ToInt16(Session["parentLevelId"]), Convert.ToInt32(0), "Both");
        tempDataTable = TempShiftAllocation(FDate, TDate, EmpName, StrLevelString, EmpId, 0, 0, Convert.ToString(Session["UserGroupName"]), "0", "", Convert.ToInt16(Session["parentLevelId"]), Convert.ToInt32(0), "Both");

        System.Data.DataTable csvData = new System.Data.DataTable();
        // With no regular rows but some temporary rows, the temporary table is used as it is. The
        // reshaping and merge are skipped, and control goes straight to the sort.
        if (newDataSet.Tables["Table"] == null || newDataSet.Tables["Table"].Rows.Count == 0)
        {           
            if (tempDataTable != null && tempDataTable.Rows.Count != 0)
            {
                csvData = tempDataTable;
                goto SortAndExport;
            }
        }

        // When neither set has rows, a localized alert is registered and nothing is exported.
        if ((newDataSet.Tables["Table"] == null || newDataSet.Tables["Table"].Rows.Count == 0) && (tempDataTable == null || tempDataTable.Rows.Count == 0) )
        {
            string al;
            al = "<script language='javascript'>";
            al = al + "alert('" + rm.GetString("Alert_Thereisnorecord", ci) + "');";
            al += "</script>";
            Page.RegisterStartupScript("Display Message", al);
            return;
        }

        //Getting ur specific date from the Date Timerange
        int FSttDateDay = DateTime.Parse(FDate).Day;
        // Same range bounds as in TempShiftAllocation, used the same way to leave days outside the
        // range empty.
        int FSttDateMonth = DateTime.Parse(FDate).Month;
        int FSttDateYear = DateTime.Parse(FDate).Year;
        int FEndDateMonth = DateTime.Parse(TDate).Month;
        int FEndDateDay = DateTime.Parse(TDate).Day;
        int FEndDateYear = (DateTime.Parse(TDate).Year);
        int count = 0;

        System.Data.DataTable dt1 = new System.Data.DataTable();
        dt1 = rptEmp.GetShiftShortName();

        // The column layout and cell filling below repeat TempShiftAllocation step for step. They
        // must stay identical, because the merge copies cells by index and matches rows on the
        // Employee Id, Year and Month text.
        for (int i = 0; i <= newDataSet.Tables[0].Columns.Count - 3; i++)
        {
            if (i == 0)
            {
                csvData.Columns.Add("Employee Name");
            }
            else if (i == 1)
            {
                csvData.Columns.Add("Employee Id", typeof(System.String));
            }
            else if (i == 2)
            {
                csvData.Columns.Add("Year");
            }
            else if (i == 3)
            {
                csvData.Columns.Add("Month");
            }
            else if (i == newDataSet.Tables[0].Columns.Count - 5)//only to remove the swipe card number column
            {
                csvData.Columns.Add("Gender");
            }
            else if (i == newDataSet.Tables[0].Columns.Count - 4)//Company name
            {
                csvData.Columns.Add("Company_Name");
            }
            else if (i == newDataSet.Tables[0].Columns.Count - 3)//MonthNo added here to sort data
            {
                csvData.Columns.Add("MonthNo", typeof(System.Int32));
            }
            else
            {
                csvData.Columns.Add((i - 3).ToString());

            }
        }
        foreach (DataRow empRow in newDataSet.Tables[0].Rows)
        {
            count++;
            csvData.Rows.Add();
            int month = 1;
            for (int j = 0; j <= newDataSet.Tables[0].Columns.Count - 3; j++)
            {
                // Start-month rows begin at the start day's column, as in TempShiftAllocation.
                if (j == 4 && (Convert.ToInt32(empRow["Month"]) == FSttDateMonth && Convert.ToInt32(empRow["Year"]) == FSttDateYear))
                {
                    j = FSttDateDay + 3;//4 is taken to Start datatable allocation from Employee Name
                }
                if (j > 3 && (j < newDataSet.Tables[0].Columns.Count - 5))//day columns hold shift ids, shown as shift short names
                {
                    foreach (DataRow dr1 in dt1.Rows)
                    {
                        if (empRow[j].ToString() == dr1["Shift_Id"].ToString())
                        {
                            csvData.Rows[count - 1][j] = dr1["Shift_ShortName"];
                        }
                        else
                        {
                            if (empRow[j].ToString() == "-1")
                                csvData.Rows[count - 1][j] = rm.GetString("lbl_Off", ci);
                        }
                    }
                }
                else if (j == 3)
                {
                    DateTimeFormatInfo dtf = new CultureInfo("en-US", true).DateTimeFormat;
                    string m = dtf.GetAbbreviatedMonthName(Convert.ToInt32(empRow[j].ToString()));
                    csvData.Rows[count - 1][j] = m;
                    month = Convert.ToInt32(empRow[j].ToString());
                }
                else if (j == newDataSet.Tables[0].Columns.Count - 5)
                {
                    csvData.Rows[count - 1][j] = empRow["Gender"];
                }
                else if (j == newDataSet.Tables[0].Columns.Count - 4)
                {
                    csvData.Rows[count - 1][j] = empRow["Company_Name"];
                }
                else if (j == newDataSet.Tables[0].Columns.Count - 3)
                {
                    csvData.Rows[count - 1][j] = month;
                }
                else
                {
                    csvData.Rows[count - 1][j] = empRow[j];
                }
                // End-month rows stop after the end day's column, then continue at Gender.
                if (FEndDateDay + 3 == j && Convert.ToInt32(empRow["Month"]) == FEndDateMonth && Convert.ToInt32(empRow["Year"]) == FEndDateYear)
                {
                    j = newDataSet.Tables[0].Columns.Count - 6;//To stop the loop here because no need to fill the dataTable for remaining date
                }
            }
        }
        // Each temporary row is compared against every regular row on Employee Id, Year and the
        // abbreviated Month text.
        bool checkNew = false;//for checking new row added in the temp Shift Allocation
        if (tempDataTable != null)
        {
             foreach (DataRow empTempRow in tempDataTable.Rows)
                {
                    checkNew = false;//must make it false for each new row
                    foreach (DataRow empRow in csvData.Rows)
                    {
                        // On a match, each temporary cell after column 3 that is neither "0" nor
                        // empty overwrites the regular cell; DBNull reads as empty. A temporary
                        // shift or Off therefore replaces the regular value, while days the
                        // temporary table leaves empty keep it. Every matching regular row is
                        // updated.
                        if (empTempRow["Employee Id"].ToString() == empRow["Employee Id"].ToString() && empTempRow["Year"].ToString() == empRow["Year"].ToString() && empTempRow["Month"].ToString() == empRow["Month"].ToString())
                        {
                            checkNew = true;
                            for (int i = 0; i <= tempDataTable.Columns.Count - 1; i++)
                            {
                                if (i > 3 && empTempRow[i].ToString() != "0" && empTempRow[i].ToString() !="")
                                {
                                    empRow[i] = empTempRow[i];
                                }
                            }
                            
                        }
                    }
                    // A temporary row with no regular counterpart is appended. ImportRow copies
                    // its values into csvData, whose columns have the same names.
                    if (!checkNew)
                    {
                        DataRow newRow;
                        newRow = empTempRow;                                                
                        csvData.ImportRow(newRow);                        
                    }
                }
        }
             //sorting
             SortAndExport:
             DataView dv = csvData.DefaultView;
             // Both paths, the goto included, sort by Employee Name, then Year as text, then the
             // integer MonthNo, all ascending. ToTable returns a new table in view order, which
             // replaces csvData.
             dv.Sort = "[Employee Name],Year,MonthNo ASC";
             csvData = dv.ToTable();


        gvShiftExport.DataSource = csvData;
        gvShiftExport.DataBind();
        // For Setting Cookies 
        Export_SetCookie objCookie = new Export_SetCookie();
        // Called on every export attempt, including when the grid ends up with no rows.
        objCookie.SetCookie(Convert.ToString(Session["EmpAutoID"]), "ShiftExport");

        // The file is written only when the bound grid shows at least one row.
        if (gvShiftExport.VisibleRowCount > 0)
        {

            expShiftExport.Landscape = true;
            expShiftExport.LeftMargin = 30;
            expShiftExport.RightMargin = 30;
            // All rows are exported, not only selected ones.
            expShiftExport.ExportedRowType = DevExpress.Web.GridViewExportedRowType.All;
            expShiftExport.MaxColumnWidth = 200;

            // "xls" writes an Excel file and "csv" a CSV file, both with the base name
            // ShiftExport. Any other value writes nothing.
            switch (ddlExport.SelectedValue.ToString())
            {

                case "xls":
                    expShiftExport.WriteXlsToResponse("ShiftExport");
                    break;

                case "csv":
                    expShiftExport.WriteCsvToResponse("ShiftExport");
                    break;
            }

        }
        else
        {
            // Shown when the grid has no rows. This text is not localized.
            Message("No data to be exported.");
        }
    }
    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        try
        {
            Response.Redirect("TA_UI_Transaction_ShiftAllocation.aspx");
        }
        catch (Exception ex)
        {
            Message(ex.Message);
        }
    }
    protected void btnExport_Click(object sender, EventArgs e)
    {
        try
        {
            // Both dates are converted with the session date format and parsed here. Any exception
            // from conversion, parsing or the export itself is shown through Message.
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            string d1 = objCommon.DateConvertion(gstrDateFormat, txtStartDate.Text.Trim());
            string d2 = objCommon.DateConvertion(gstrDateFormat, txtEndDate.Text.Trim());
            DateTime dt1 = DateTime.Parse(d1);
            DateTime dt2 = DateTime.Parse(d2);
            // Negative only when the end date is earlier, for example a start on the 10th and an
            // end on the 5th. Equal dates give 0 and are allowed.
            int checkDate = dt2.CompareTo(dt1);
            if (checkDate < 0)
            {
                string al;
                al = "<script language='javascript'>";
                al = al + "alert('" + rm.GetString("Msg_FromDateShouldGreaterthanToDate", ci) + "');";
                al += "</script>";
                Page.RegisterStartupScript("Display Message", al);
                return;
            }
           
            ExporttoCSV();                        
        }
        catch (Exception ex)
        {
            Message(ex.Message);
        }
    }
}
