/*
 * Builds a month-wise attendance grid of employee in/out marks for a Crystal report and handles
 * the viewer's paging and cleanup. LoadEmployeeInOutReport reads the month, year, employee and
 * filter values from the query string and lists the matching employees. For each one it fetches
 * daily attendance plus a summary row, then flattens them into one row holding the summary counts
 * and Day1 to Day31. The finished grid, the report path and the header table are stored in
 * dtSource, rptFileName and dtHdr. The paging buttons only forward to rptViewer, and Page_UnLoad
 * releases rptDoc after each request.
 */
using System;
using System.Data;
using System.Resources;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Web;
using CrystalDecisions.Shared;

public partial class Reports_ReportViewer : Base.BasePage
{

    // Declaration    
    cls_Common objCommon = new cls_Common();
    /// <summary>
    /// Released in Page_UnLoad and then set to null, so a second unload skips the cleanup block.
    /// </summary>
    ReportDocument rptDoc = new ReportDocument();
    GetReports rptEmp = new GetReports();
    PayrollConfigurationEventData objPayrollData = new PayrollConfigurationEventData();
    HeaderInformation hdrTable = new HeaderInformation();
    Rpt_Common rptcommon = new Rpt_Common();


    /// <summary>
    /// Passed as the level filter to both SelectInOutEmployee and SelectInOut, and starts out
    /// empty.
    /// </summary>
    string Level = string.Empty;
    string employeeName = string.Empty;
    string empName = string.Empty;
    string empId = string.Empty;
    string CanteenReportType = string.Empty;
    string strSwipOpt = "";
    /// <summary>
    /// Sent as the last argument to SelectInOutEmployee, and starts out empty.
    /// </summary>
    string strSwipeCard = "";
    string strMaxDeviationHrs = string.Empty;
    string strPunchType = string.Empty;
    string Gender = string.Empty;
    string ReportType = string.Empty;
    string TotalDays = string.Empty;
    string OverTimeReportType = string.Empty;
    string LeaveReportType = string.Empty;
    string SanctionType = string.Empty;
    string SummaryOrDetail = string.Empty;
    string strReportType = string.Empty;
    /// <summary>
    /// Set to false when the grid ends up with no rows, alongside the no-record message.
    /// </summary>
    bool blnCheckDataExits = true;
    EmailConfiguration objEmailConfiguration = new EmailConfiguration();
    DataSet dsEmp = new DataSet();
    DataSet dsOverTimewithAmount = new DataSet();
    string punchTypeValue = "All";

    DataTable dtDate = new DataTable();
    string Dashboard = "";
    string isPresent = "";
    CrystalReportViewer rptview = new CrystalReportViewer();


    string Filters = string.Empty;
    string strEmpAutoId = "0";
    string strLeavePlanned = string.Empty;
    string strLeaveWI = string.Empty;
    string strLeaveWOI = string.Empty;
    string MinExceptkHours = "";
    string CommonUTCTime = "";
    DateTime ConvertUTCTime = new DateTime();
    string hours = "";
    string Minutes = "";


    /// <summary>
    /// Runs two stages: one query lists the employees, then one SelectInOut call per employee
    /// supplies that employee's daily and summary data. On success it fills dtSource, rptFileName
    /// and dtHdr. On no data it shows a message and returns early, leaving them unassigned.
    /// </summary>
    public void LoadEmployeeInOutReport()
    {

        string strEmpCategory = string.Empty;
        string strEmpType = string.Empty;

        DataSet TotalWorkDay = new DataSet();
        TotalWorkDay = rptEmp.SelectTotalWorkingDays(Convert.ToString(Request.QueryString["dtMonth"]), Convert.ToString(Request.QueryString["dtYear"]));
        if (TotalWorkDay != null && TotalWorkDay.Tables.Count > 0 && TotalWorkDay.Tables[0].Rows.Count > 0)
        {
            // The DBNull check is needed because Convert.ToInt32 throws on DBNull rather than
            // returning zero.
            if (TotalWorkDay.Tables[0].Rows[0]["TotalWokingDays"] != DBNull.Value)
            {
                int TotalWorkingDays = Convert.ToInt32(TotalWorkDay.Tables[0].Rows[0]["TotalWokingDays"]);
            }
        }
        DataTable rptHeader = new DataTable();
      
        string empid = "";
        string empname = Convert.ToString(Request.QueryString["EmpName"]);
        empid = Convert.ToString(Request.QueryString["empid"]);
        // The "-Select-" placeholder and an empty value both mean no filter, so both become an
        // empty string.
        if ((Convert.ToString(Request.QueryString["EmpCategory"]) != "-Select-" && Convert.ToString(Request.QueryString["EmpCategory"]) != ""))
        {
            strEmpCategory = Convert.ToString(Request.QueryString["EmpCategory"]);
        }
        else
        {
            strEmpCategory = string.Empty;
        }
        if ((Convert.ToString(Request.QueryString["EmpType"]) != "-Select-" && Convert.ToString(Request.QueryString["EmpType"]) != ""))
        {
            strEmpType = Convert.ToString(Request.QueryString["EmpType"]);
        }
        else
        {
            strEmpType = string.Empty;
        }


        DataSet reportSource = new DataSet();
        // Doubling single quotes keeps a name such as O'Neil intact as O''Neil inside a quoted SQL
        // literal.
        string EmpName = Convert.ToString(Request.QueryString["EmpName"]).Replace("'", "''");
        // Despite the names, fromDate carries the dtMonth value and toDate the dtYear value, and
        // both are forwarded unchanged.
        string fromDate = Convert.ToString(Request.QueryString["dtMonth"]);
        string toDate = Convert.ToString(Request.QueryString["dtYear"]);

        // Convert.ToInt16 turns a missing ParentLevelId into 0, and 0 triggers the lookup of the
        // minimum level below.
        int PlevelID = Convert.ToInt16(Request.QueryString["ParentLevelId"]);
        Session["parentLevelId"] = null;
        if (PlevelID == 0)
        {
            DataSet dsMinlevel = new DataSet();
            dsMinlevel = rptEmp.getMinLevel();
            // A null minID keeps PlevelID at 0.
            if (dsMinlevel.Tables[0].Rows.Count > 0)
            {
                if (dsMinlevel.Tables[0].Rows[0]["minID"] != DBNull.Value)
                {
                    PlevelID = Convert.ToInt16(dsMinlevel.Tables[0].Rows[0]["minID"]);
                }
            }
        }

        int tLevel = 0;

        org_levelsEventData levelData = new org_levelsEventData();
        // The level data is primed from PlevelID before GetOrgParentLevels is read, so this call
        // must come first.
        levelData.GetOrgParentLevels_FromID(PlevelID);
        DataSet parentLevelID = new DataSet();
        parentLevelID = levelData.GetOrgParentLevels();

        // tLevel takes the first row's levelID and stays 0 when no parent levels come back.
        if (parentLevelID.Tables[0].Rows.Count > 0)
            tLevel = Convert.ToInt16(parentLevelID.Tables[0].Rows[0]["levelID"]);


        DataSet ds = new DataSet();
        DataTable dtReportHeader = new DataTable();


        // A header is fetched only for a nonzero ParentLevelid; otherwise an empty table is
        // stored, so Session["reportHeader"] always holds a DataTable.
        if (Convert.ToInt16(ParentLevelid) != 0)
        {


            dtReportHeader = rptEmp.getHeader(tLevel);

            Session["reportHeader"] = dtReportHeader;
        }
        else
        {
            Session["reportHeader"] = dtReportHeader;
        }
        Session["parentLevelId"] = null;


        // Every column is untyped, so it stores strings, and the 0 written for missing summary
        // values is kept as "0".
        DataTable dtTable = new DataTable();
        DataColumn dtCol = new DataColumn();
        dtCol.ColumnName = "Name";
        dtTable.Columns.Add(dtCol);

        DataColumn dtCol1 = new DataColumn();
        dtCol1.ColumnName = "FatherName";
        dtTable.Columns.Add(dtCol1);

        DataColumn Col4 = new DataColumn();
        Col4.ColumnName = "Designation";
        dtTable.Columns.Add(Col4);


        DataColumn dtCol2 = new DataColumn();
        dtCol2.ColumnName = "Employee_Code_Id";
        dtTable.Columns.Add(dtCol2);

        DataColumn Col6 = new DataColumn();
        Col6.ColumnName = "Present";
        dtTable.Columns.Add(Col6);

        DataColumn Col7 = new DataColumn();
        Col7.ColumnName = "Absent";
        dtTable.Columns.Add(Col7);

        DataColumn Col8 = new DataColumn();
        Col8.ColumnName = "Leave";
        dtTable.Columns.Add(Col8);

        DataColumn Col9 = new DataColumn();
        Col9.ColumnName = "Holiday";
        dtTable.Columns.Add(Col9);

        DataColumn Col10 = new DataColumn();
        Col10.ColumnName = "TotalOT";
        dtTable.Columns.Add(Col10);

        // Fixed Day1 to Day31 columns let every month fit one layout, and unused days are filled
        // with blanks.
        for (int i = 1; i <= 31; i++)
        {
            DataColumn Col = new DataColumn();
            Col.ColumnName = "Day" + i;
            dtTable.Columns.Add(Col);
        }
        DataSet objInOut = new DataSet();
        objInOut = rptEmp.SelectInOutEmployee(fromDate, toDate, empid, EmpName, Level, strEmpCategory, strEmpType, Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), strSwipeCard);

        if (objInOut.Tables[0].Rows.Count > 0)
        {
            for (int k = 0; k < objInOut.Tables[0].Rows.Count; k++)
            {
                DataSet ds2 = new DataSet();
                DataRow dr1 = dtTable.NewRow();
                // The result is read as Table 0 for daily rows (names, date, Attendance) and Table
                // 1 for the summary counts.
                ds2 = rptEmp.SelectInOut(fromDate, toDate, Convert.ToString(objInOut.Tables[0].Rows[k]["Employee_code_id"]), EmpName, Level, strEmpCategory, strEmpType);
                if (ds2.Tables.Count > 0)
                {
                    if (ds2.Tables[1] != null && ds2.Tables[1].Rows.Count > 0)
                    {
                        // Each null summary value falls back to 0 so the report never shows an
                        // empty count.
                        if (ds2.Tables[1].Rows[0]["Present"] != DBNull.Value)
                        {
                            dr1["Present"] = Convert.ToString(ds2.Tables[1].Rows[0]["Present"]);
                        }
                        else
                        {
                            dr1["Present"] = 0;
                        }
                        if (ds2.Tables[1].Rows[0]["Absent"] != DBNull.Value)
                        {
                            dr1["Absent"] = Convert.ToString(ds2.Tables[1].Rows[0]["Absent"]);
                        }
                        else
                        {
                            dr1["Absent"] = 0;
                        }
                        if (ds2.Tables[1].Rows[0]["Leave"] != DBNull.Value)
                        {
                            dr1["Leave"] = Convert.ToString(ds2.Tables[1].Rows[0]["Leave"]);
                        }
                        else
                        {
                            dr1["Leave"] = 0;
                        }
                        if (ds2.Tables[1].Rows[0]["Holiday"] != DBNull.Value)
                        {
                            dr1["Holiday"] = Convert.ToString(ds2.Tables[1].Rows[0]["Holiday"]);
                        }
                        else
                        {
                            dr1["Holiday"] = 0;
                        }
                        if (ds2.Tables[1].Rows[0]["TotalOT"] != DBNull.Value)
                        {
                            dr1["TotalOT"] = Convert.ToString(ds2.Tables[1].Rows[0]["TotalOT"]);
                        }
                        else
                        {
                            dr1["TotalOT"] = 0;
                        }
                    }
                    // A row is added only when daily data exists, so an employee with just a
                    // summary row is left out of the grid.
                    if (ds2.Tables[0].Rows.Count > 0)
                    {
                        int a = 0;
                        dr1["Name"] = Convert.ToString(ds2.Tables[0].Rows[0]["EmpName"]);
                        dr1["FatherName"] = Convert.ToString(ds2.Tables[0].Rows[0]["Father_Name"]);
                        dr1["Designation"] = Convert.ToString(ds2.Tables[0].Rows[0]["Designation"]);
                        dr1["Employee_Code_Id"] = Convert.ToString(ds2.Tables[0].Rows[0]["Employee_Code_Id"]);

                        // The month comes from the first daily row. For day 14 of a 30-day month,
                        // AddDays(-13) gives day 1, and AddMonths(1).AddDays(-1) gives day 30.
                        DateTime dt = Convert.ToDateTime(ds2.Tables[0].Rows[0]["date"]);

                        DateTime firstDayOfMonth = dt.AddDays(-1 * (dt.Day - 1));
                        DateTime lastDayOfMonth = firstDayOfMonth.AddMonths(1).AddDays(-1);

                        for (DateTime date = firstDayOfMonth; date <= lastDayOfMonth; date = date.AddDays(1))
                        {

                            // Each calendar day with no record gets a blank Attendance row, so
                            // position j in the sorted table lines up with day j.
                            ds2.Tables[0].DefaultView.RowFilter = "date='" + date + "'";
                            if (ds2.Tables[0].DefaultView.Count == 0)
                            {
                                DataRow dr = ds2.Tables[0].NewRow();
                                dr["Date"] = date;
                                dr["Attendance"] = "";
                                ds2.Tables[0].Rows.Add(dr);
                            }

                        }
                        // The "1=1" filter clears the per-day filter so the view holds every row
                        // again before sorting by date.
                        ds2.Tables[0].DefaultView.RowFilter = "1=1";
                        DataView dv = new DataView();
                        dv = ds2.Tables[0].DefaultView;
                        dv.Sort = "date";

                        // The sorted copy keeps the name "Table", so removing the original first
                        // lets ds2.Tables["Table"] find the sorted one.
                        ds2.Tables.Remove("Table");
                        ds2.Tables.Add(dv.ToTable());
                        for (int j = 1; j <= 31; j++)
                        {
                            a++;
                            // In a 30-day month only 30 rows exist, so Day31 becomes an empty
                            // string instead of an index error.
                            if (j <= ds2.Tables["Table"].Rows.Count)
                            {
                                dr1["Day" + j] = Convert.ToString(ds2.Tables["Table"].Rows[j - 1]["Attendance"]).Trim();
                            }
                            else
                            {
                                dr1["Day" + j] = "";
                            }
                        }
                        dtTable.Rows.Add(dr1);
                    }
                }
            }
        }

        // An empty grid ends processing here, after showing the localized no-record message.
        if (dtTable.Rows.Count == 0)
        {
            blnCheckDataExits = false;
            base.MessagewithClose(rm.GetString("Alert_Thereisnorecord", ci));
            return;
        }

        // Every row gets the same Link value of 1.
        DataColumn colLink = new DataColumn("Link", Type.GetType("System.Int32"));
        dtTable.Columns.Add(colLink);

        for (int i = 0; i < dtTable.Rows.Count; i++)
        {
            dtTable.Rows[i]["Link"] = 1;
        }
        // The table is named "Table" before it is handed on as the report source.
        dtTable.TableName = "Table";

        rptFileName = Server.MapPath("EmployeeInOut.rpt");


        // The header comes from GetReportHeader, not from the table stored in Session above.
        DataTable dt1 = GetReportHeader();
        dtHdr = dt1;

        // Report Condition
        dtSource = dtTable;
        // rptHeader is the empty table created at the start of this method.
        this.rptHeader = rptHeader;
    }

    /// <summary>
    /// Each paging handler delegates entirely to rptViewer, which tracks the current page itself.
    /// </summary>
    protected void btnFirst_Click(object sender, EventArgs e)
    {
        rptViewer.ShowFirstPage();
    }
    protected void btnPrevious_Click(object sender, EventArgs e)
    {
        rptViewer.ShowPreviousPage();
    }
    protected void btnNext_Click(object sender, EventArgs e)
    {
        rptViewer.ShowNextPage();
    }
    protected void btnLast_Click(object sender, EventArgs e)
    {
        rptViewer.ShowLastPage();
    }

    /// <summary>
    /// These handlers are intentionally empty and only satisfy the viewer's event wiring.
    /// </summary>
    protected void rptViewer_Init(object sender, EventArgs e)
    {

    }
    protected void rptViewer_Navigate(object source, NavigateEventArgs e)
    {

    }

    /// <summary>
    /// Closing and disposing after each request releases the report engine's resources, and nulling
    /// rptDoc keeps a repeat call from touching a disposed document.
    /// </summary>
    protected void Page_UnLoad(object sender, EventArgs e)
    {
        if (rptDoc != null)
        {
            rptDoc.Close();
            rptDoc.Clone();
            rptDoc.Dispose();
            rptDoc = null;
        }
    }

}
