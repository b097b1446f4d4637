/*
 * Prepares data for the attendance and entry/exit reports shown by the report viewer page. Most
 * Load methods follow the same path: read filters from the query string, Session and page fields;
 * get a DataSet from rptEmp, or reuse a scheduled or cached one; build a header table; resolve the
 * Crystal Reports file path; then store header, data and path in Session under report-specific
 * keys. They share the page fields dtHdr, dtSource, rptFileName, dsEmp and blnCheckDataExits. When
 * a result is empty, several loaders set blnCheckDataExits to false and show a close message
 * instead. Getreportpath maps report file paths, and ExportMethod streams the loaded rptDoc as
 * Word, PDF or Excel.
 */
using System;
using System.Data;
using System.IO;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Resources;
using BusinessAccessLayer;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
public partial class Reports_ReportViewer : Base.BasePage
{
    #region LoadShiftWiseReport

    /// <summary>
    /// Loads shift-wise attendance for one shift and date, then stores header, data and report path
    /// in Session under the "_Shiftwise" keys. The first result table is stored whatever its row
    /// count.
    /// </summary>
    private void LoadShiftwiseReport(int shiftId, string shiftDate, int level)
    {
        DataSet ds = new DataSet();
        ds = rptEmp.SelectEmployeeShiftwiseReport(shiftId, shiftDate, Level);
        DataSet dsReportHeader = new DataSet();
        DataTable dtTblDBDetail = new DataTable();
        // ParentLevelid is converted to a 16-bit integer. A nonzero value fetches that level's
        // header table; zero stores an empty DataTable, so the session key is set either way. A
        // value outside the Int16 range makes Convert.ToInt16 throw OverflowException.
        if (Convert.ToInt16(ParentLevelid) != 0)
        {
            dtTblDBDetail = rptEmp.getHeader(Convert.ToInt16(ParentLevelid));
            Session["Ses_rptHeader_Shiftwise"] = dtTblDBDetail;
        }
        else
        {
            Session["Ses_rptHeader_Shiftwise"] = dtTblDBDetail;
        }
        DataTable hdrTbl = GetReportHeader();
        // The page fields hold the result for the rest of this request, and the Session entries
        // keep it beyond this request.
        dtHdr = hdrTbl;
        dtSource = ds.Tables[0];        
        // Getreportpath applies the package folder rule before mapping the resource's file name to
        // a physical path.
        rptFileName = Getreportpath(rm.GetString("rptShiftWiseAttendance", ci));
        Session["Ses_dtHdr_Shiftwise"] = dtHdr;
        Session["Ses_dtSource_Shiftwise"] = dtSource;
        Session["ses_rptFileName_Shiftwise"] = rptFileName;
    }
    #endregion

    #region Load Contractor Attendance Report

    /// <summary>
    /// A ScheduleId in the query string switches to the stored-filter query (Filters, ReportName,
    /// ReportType). Otherwise the full filter list is passed, with Designation and strEmpAutoId
    /// converted to Int32, so non-numeric values throw.
    /// </summary>
    private void LoadGenerateContractor()
    {
        if (Request.QueryString["ScheduleId"] != null) { dsEmp = rptEmp.SelectReportData(Filters, ReportName, ReportType); }
        else { dsEmp = rptEmp.GetContractorAttendanceReport(dtFrom, dtTo, employeeName, Level, empId, EmployeeCategory, EmployeeType, Convert.ToString(Session["UserGroupName"]), GradeLevel, strSwipeCard, Convert.ToInt16(ParentLevelid),Convert.ToInt32(Designation),Gender,shft,Convert.ToInt32(strEmpAutoId)); }  
        // The first result is looked up by the name "Table". A result with no such table counts as
        // empty, just like one with no rows, and the method returns before any session key is
        // written.
        if (dsEmp.Tables["Table"] == null || dsEmp.Tables["Table"].Rows.Count == 0)
        {
            blnCheckDataExits = false;
            this.MessagewithClose(rm.GetString("Alert_Thereisnorecord", ci));
            return;
        }
        DataSet dsReportHeader = new DataSet();
        DataTable dtTblDBDetail = new DataTable();
        if (Convert.ToInt16(ParentLevelid) != 0)
        {
            dtTblDBDetail = rptEmp.getHeader(Convert.ToInt16(ParentLevelid));
            Session["Ses_rptHeader_GeneralContractorAttendance"] = dtTblDBDetail;
        }
        else
        {
            Session["Ses_rptHeader_GeneralContractorAttendance"] = dtTblDBDetail;
        }
        DataTable hdrTbl = GetReportHeaderContactor();
        dtHdr = hdrTbl;
        dtSource = dsEmp.Tables[0];        
        // This path is mapped directly with Server.MapPath, so the package folder that
        // Getreportpath may add is not applied here.
        rptFileName = Server.MapPath(rm.GetString("rptGeneralContractorAttendance", ci));
        Session["Ses_dtHdr_GeneralContractorAttendance"] = dtHdr;
        Session["Ses_dtSource_GeneralContractorAttendance"] = dtSource;
        Session["Ses_rptFileName_GeneralContractorAttendance"] = rptFileName;
        // The second result table is stored only when the query returned more than one table. Its
        // key uses "ContractorAttendance" rather than the "GeneralContractorAttendance" wording of
        // the other keys.
        if (dsEmp.Tables.Count > 1) { Session["Ses_dtSource1_ContractorAttendance"] = dsEmp.Tables[1]; }
    }
    #endregion
    #region Export

    /// <summary>
    /// Maps Filetype to a Crystal export format: "Word" to WordForWindows, "PDF" to
    /// PortableDocFormat and "Excel" to Excel. Any other value keeps NoFormat. rptDoc must already
    /// hold a loaded report when this is called.
    /// </summary>
    public void ExportMethod(string Reportname, string Filetype)
    {
        try
        {
           

                ExportFormatType strFileType = ExportFormatType.NoFormat;
                switch (Filetype)
                {
                    case "Word":
                        strFileType = ExportFormatType.WordForWindows;
                        break;
                    case "PDF":
                        strFileType = ExportFormatType.PortableDocFormat;
                        break;
                    case "Excel":
                        strFileType = ExportFormatType.Excel;
                        break;
                }
                // The third argument true sends the output as an attachment named Reportname, so
                // the browser downloads it rather than showing it inline.
                rptDoc.ExportToHttpResponse(strFileType, Response, true, Reportname);
                Response.End();

        }
        catch (Exception ex)
        {
            // The exception text is written into the response body in place of the exported file.
            Response.Write(ex.Message);
        }
    }
    #endregion
    #region Weekly Work Hours

    /// <summary>
    /// Builds its own header row rather than calling GetReportHeader, with blank title and address
    /// fields and a report name chosen from the ReportType query value.
    /// </summary>
    public void LoadWeeklyWorkHours_Angler()
    {
        // Query string decoding turns '+' into a space, so replacing spaces restores plus signs in
        // ReportType. With no ReportType, the value "WeeklyWorkHours_Angler" gives the "Detailed"
        // name and the detailed file. "SummaryReport" gives the "Summary" name and the summary
        // file. Any other value gives the "Summary" name, yet the file choice below still picks
        // the detailed layout.
        string strReportType = Request.QueryString["ReportType"] == null ? "WeeklyWorkHours_Angler" : Request.QueryString["ReportType"].Replace(" ","+");
        DataTable hdrTbl = new DataTable();
        hdrTbl = hdrTable.CreateHeader();
        hdrTbl.TableName = "Header";
        DataRow drowHdr = hdrTbl.NewRow();
        drowHdr["Link"] = 1;
        drowHdr["Hdr1"] = "";
        drowHdr["Hdr2"] = "";
        drowHdr["Address1"] = "";
        drowHdr["Address2"] = "";
        drowHdr["ReportName"] = strReportType == "WeeklyWorkHours_Angler" ? "Cumulative Weekly Work Hours Detailed" : "Cumulative Weekly Work Hours Summary";
        // An empty dtFrom leaves FromDate blank. Otherwise the text is parsed with the current
        // culture and reformatted with the pattern in Session["MDateFormat"], which must be
        // present for ToString to run.
        if (dtFrom != "")
        {
            DateTime fdate = DateTime.Parse(dtFrom);
            drowHdr["FromDate"] = fdate.ToString(Session["MDateFormat"].ToString());
        }
        else
            drowHdr["FromDate"] = "";
        if (dtTo != "")
        {
            DateTime tdate = DateTime.Parse(dtTo);
            drowHdr["ToDate"] = tdate.ToString(Session["MDateFormat"].ToString());
        }
        else
            drowHdr["ToDate"] = "";
        hdrTbl.Rows.Add(drowHdr);     
        // The EmpName query value replaces the empName field just before the query, so an earlier
        // field value is not used here.
        empName = Convert.ToString(Request.QueryString["EmpName"]);
        dsEmp = rptEmp.SelectWeeklyWorkHours_Angler(empId, Level, dtFrom, dtTo, empName, EmployeeCategory, EmployeeType, Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), strSwipeCard, Convert.ToInt32(strEmpAutoId), Convert.ToInt16(ParentLevelid), shft);
        // A missing "Table" or an empty one stops here, before the header key and the other
        // session keys are written.
        if (dsEmp.Tables["Table"] == null || dsEmp.Tables["Table"].Rows.Count == 0)
        {
            blnCheckDataExits = false;
            this.MessagewithClose(rm.GetString("Alert_Thereisnorecord", ci));
            return;
        }
        DataSet dsReportHeader = new DataSet();
        DataTable dtTblDBDetail = new DataTable();
        // Ses_rptHeader_Cumulative receives an empty DataTable whatever ParentLevelid is. No
        // database header is fetched on this path.
        if (Convert.ToInt16(ParentLevelid) != 0)
        {
            Session["Ses_rptHeader_Cumulative"] = dtTblDBDetail;
        }
        else
        {
            Session["Ses_rptHeader_Cumulative"] = dtTblDBDetail;
        }
        // The second result set ("Table1") becomes the main report source and the first ("Table")
        // becomes the detail source. Copy gives tables independent of dsEmp, each holding its own
        // structure and rows.
        DataTable dt2 = dsEmp.Tables["Table1"].Copy();      
        dtHdr = hdrTbl;
        dtSource = dt2;
        dtSourceDetails = dsEmp.Tables["Table"].Copy();
        // The file key is the summary layout only for the exact value "SummaryReport"; every other
        // value maps to the detailed layout.
        rptFileName = Server.MapPath(rm.GetString(strReportType == "SummaryReport"? "WeeklyWorkHoursSummary_Angler" : "WeeklyWorkHours_Angler", ci));
        Session["Ses_dtHdr_Cumulative"] = dtHdr;
        Session["Ses_dtSource_Cumulative"] = dtSource;
        Session["Ses_rptFileName_Cumulative"] = rptFileName;
        // This entry holds the detail DataTable, not a file path, despite the wording of its key.
        Session["Ses_rptFileName_CumulativeDetails"] = dtSourceDetails;
    }
    #endregion

    #region Load In-Out Report

    /// <summary>
    /// Loads the Form 25 in/out report. Filters come from the query string, with field fallbacks
    /// for the dates. Header dates come from GetDateMonth. Data comes from a schedule, a cached
    /// muster-roll DataSet or a fresh query, and both result tables are stored in Session.
    /// </summary>
    public void LoadEmployeeInOutReportNew()
    {
        string empCat = string.Empty;
        string EmpType = string.Empty;
        string strfdate = string.Empty;
        string strtdate = string.Empty;
        string strEmpId = "";
        DataTable dtTb = new DataTable();
        DataTable hdrTbl = new DataTable();

        hdrTbl = hdrTable.CreateHeader();
        hdrTbl.TableName = "Header";
        DataRow drowHdr = hdrTbl.NewRow();
        drowHdr["Link"] = 1;
        drowHdr["Hdr1"] = "";
        drowHdr["Hdr2"] = "";
        drowHdr["Address1"] = "";
        // Address2 carries a number here instead of address text: 0 on this path, while
        // LoadEmployeeInOutReportNew_0 puts the total working days in it.
        drowHdr["Address2"] = 0;
        drowHdr["ReportName"] = "Form 25 Report";        
        if (Request.QueryString["empid"] != null)
            strEmpId = Convert.ToString(Request.QueryString["empid"]);
        // "-Select-" and an empty string both mean no filter and become string.Empty. An absent
        // EmpCategory leaves the initial empty value.
        if (Request.QueryString["EmpCategory"] != null)
        {
            if (Convert.ToString(Request.QueryString["EmpCategory"]) != "-Select-" && Convert.ToString(Request.QueryString["EmpCategory"]) != "")
                empCat = Convert.ToString(Request.QueryString["EmpCategory"]);
            else
                empCat = string.Empty;
        }
        if (Request.QueryString["EmpType"] != null)
        {
            if (Convert.ToString(Request.QueryString["EmpType"]) != "-Select-" && Convert.ToString(Request.QueryString["EmpType"]) != "")
                EmpType = Convert.ToString(Request.QueryString["EmpType"]);
            else
                EmpType = string.Empty;
        }
        else
            EmpType = string.Empty;
        // Query string dates take precedence over the dtFrom and dtTo fields. The fields are used
        // only when the parameter is absent.
        if (Request.QueryString["dtFrom"] != null)
            strfdate = Convert.ToString(Request.QueryString["dtFrom"]);
        else
            strfdate = Convert.ToString(dtFrom);
        if (Request.QueryString["dtTo"] != null)
            strtdate = Convert.ToString(Request.QueryString["dtTo"]);
        else
            strtdate = Convert.ToString(dtTo);
        
        // The first row of GetDateMonth supplies the header dates: column 0 becomes FromDate and
        // column 1 becomes ToDate. With no rows, both are left blank.
        dtDate = rptEmp.GetDateMonth(strfdate, strtdate);
        if (dtDate.Rows.Count > 0)
        {
            drowHdr["FromDate"] = dtDate.Rows[0][0];
            drowHdr["ToDate"] = dtDate.Rows[0][1];
        }
        else
        {
            drowHdr["ToDate"] = "";
            drowHdr["FromDate"] = "";
        }
        hdrTbl.Rows.Add(drowHdr);     
        DataSet dsReportHeader = new DataSet();
        DataTable dtTblDBDetail = new DataTable();
        if (Convert.ToInt16(ParentLevelid) != 0)
        {
            dtTblDBDetail = rptEmp.getHeader(Convert.ToInt16(ParentLevelid));           
            Session["reportHeader"] = dtTblDBDetail;
        }
        else
        {
            Session["reportHeader"] = dtTblDBDetail;          
        }
        dtTb = dtTblDBDetail;
        DataSet dsEmployee = new DataSet();
        DataTable dt = new DataTable();
        DataTable dtOldInOutReport = new DataTable();
        // A scheduled run uses the stored filters and maps the file with plain Server.MapPath. If
        // strReportType is neither "Summary" nor "Details", rptFileName keeps its earlier value.
        if (Request.QueryString["ScheduleId"] != null)
        {
            dsEmployee = rptEmp.SelectReportData(Filters, ReportName, ReportType);
            if (strReportType == "Summary")
            {
                rptFileName = Server.MapPath(rm.GetString("rptEmployeeInOutSummary", ci));
            }
            else if (strReportType == "Details")
            {
                rptFileName = Server.MapPath(rm.GetString("rptEmployeeInOut", ci));
            }
        }
       else  if (strReportType == "Summary")
            {
                // A DataSet cached under Ses_MusterRollData is used in place of a fresh query for
                // both Summary and Details. Nothing here removes that entry, so it keeps taking
                // precedence while it stays in Session.
                if (Session["Ses_MusterRollData"] != null)
                {
                    dsEmployee = (DataSet)Session["Ses_MusterRollData"];
                }
                else
                {
                    dsEmployee = rptEmp.SelectInOutEmployeeSummary(strEmpId, employeeName, Level, empCat, EmpType, Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), strSwipeCard, Convert.ToInt16(ParentLevelid), strfdate, strtdate,Convert.ToInt32(Designation), Gender,Convert.ToInt32(strEmpAutoId));
                }
                rptFileName = Getreportpath(rm.GetString("rptEmployeeInOutSummary", ci));
            }
            else if (strReportType == "Details")
            {
                if (Session["Ses_MusterRollData"] != null)
                {
                    dsEmployee = (DataSet)Session["Ses_MusterRollData"];
                }
                else
                {
                    dsEmployee = rptEmp.SelectInOutEmployeeNew(strEmpId, employeeName, Level, empCat, EmpType, Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), strSwipeCard, Convert.ToInt16(ParentLevelid), strfdate, strtdate,Convert.ToInt32(Designation), Gender,Convert.ToInt32(strEmpAutoId));
                }
                rptFileName = Getreportpath(rm.GetString("rptEmployeeInOut", ci));
            }
            // Only the first table is checked for rows. The result must also carry a second table,
            // because Tables[1] is read below.
            if (dsEmployee.Tables[0].Rows.Count == 0)
            {
                blnCheckDataExits = false;
                this.MessagewithClose(rm.GetString("Alert_Thereisnorecord", ci));
                return;
            }
        
        // The chained assignment makes dt and dtSource refer to the same first table. The second
        // table is kept separately as dtOldInOutReport.
        dtSource = dt = dsEmployee.Tables[0];
        dtOldInOutReport = dsEmployee.Tables[1];
        Session["SessTable2"] = dt;
        Session["sessTable3"] = dtOldInOutReport;
        Session["Ses_rptFileName_EmployeeInOut"] = rptFileName;
        Session["Ses_dtHdr_EmployeeInOut"] = hdrTbl;
        Session["Ses_dtSource_EmployeeInOut"] = dtSource;
        Session["Ses_rptHeader_EmployeeInOut"] = dtTb;
    }

    /// <summary>
    /// A monthly variant of the in/out report that also reads total working days for dtMonth and
    /// dtYear. It needs dtFrom and dtTo in the query string, with no fallback to the page fields.
    /// </summary>
    public void LoadEmployeeInOutReportNew_0()
    {
        string empCat = string.Empty;
        string EmpType = string.Empty;
        int totalDays=0;
        DataSet dsTotalWorkingDays = new DataSet();
        dsTotalWorkingDays = rptEmp.SelectTotalWorkingDays(Convert.ToString(Request.QueryString["dtMonth"]), Convert.ToString(Request.QueryString["dtYear"]));
        // A null DataSet, no tables, no rows or a DBNull value all leave totalDays at 0, so the
        // header shows zero rather than failing.
        if(dsTotalWorkingDays!=null && dsTotalWorkingDays.Tables.Count>0 && dsTotalWorkingDays.Tables[0].Rows.Count>0 && dsTotalWorkingDays.Tables[0].Rows[0]["TotalWokingDays"]!=DBNull.Value){
            totalDays=Convert.ToInt32(dsTotalWorkingDays.Tables[0].Rows[0]["TotalWokingDays"]);
        }
        DataTable dtTb = new DataTable();
        DataTable hdrTbl = new DataTable();

        hdrTbl = hdrTable.CreateHeader();
        hdrTbl.TableName = "Header";
        DataRow drowHdr = hdrTbl.NewRow();
        drowHdr["Link"] = 1;
        drowHdr["Hdr1"] = "";
        drowHdr["Hdr2"] = "";
        drowHdr["Address1"] = "";
        // The Address2 header column carries the total working days as a number for this report.
        drowHdr["Address2"] = totalDays;
        drowHdr["ReportName"] = "Form 25 Report";   
        string strfdate = String.Empty;
        string strtdate = string.Empty;
        strfdate = Convert.ToString(Request.QueryString["dtFrom"]);
        strtdate = Convert.ToString(Request.QueryString["dtTo"]);
        DateTime fdate = DateTime.Parse(strfdate);
        DateTime tdate = DateTime.Parse(strtdate);
        dtDate = rptEmp.GetDateMonth(strfdate, strtdate);
        if (dtDate.Rows.Count > 0)
        {
            drowHdr["FromDate"] = dtDate.Rows[0][0];
            drowHdr["ToDate"] = dtDate.Rows[0][1];
        }
        else
        {
            drowHdr["ToDate"] = "";
            drowHdr["FromDate"] = "";
        }
        hdrTbl.Rows.Add(drowHdr);
        string strEmpId = "";
        strEmpId = Convert.ToString(Request.QueryString["empid"]);
        // Unlike the other in/out loader, these filters are read without checking that the
        // parameter exists. A missing parameter is still treated as no filter, because the
        // comparison with "-Select-" and "" fails only for real values.
        if (Convert.ToString(Request.QueryString["EmpCategory"]) != "-Select-" && Convert.ToString(Request.QueryString["EmpCategory"]) != "")
            empCat = Convert.ToString(Request.QueryString["EmpCategory"]);
        else
            empCat = string.Empty;
        if (Convert.ToString(Request.QueryString["EmpType"]) != "-Select-" && Convert.ToString(Request.QueryString["EmpType"]) != "")
            EmpType = Convert.ToString(Request.QueryString["EmpType"]);
        else
            EmpType = string.Empty;
        DataSet dsEmployee = new DataSet();
         // Doubles each single quote, so ab'c becomes ab''c. Only the employee name is treated
         // this way before it is passed on.
         String emp_name = Convert.ToString(Request.QueryString["EmpName"]).Replace("'", "''");
        String month = Convert.ToString(Request.QueryString["dtMonth"]);
        String year = Convert.ToString(Request.QueryString["dtYear"]);

        DataSet dsReportHeader = new DataSet();
        DataTable dtTblDBDetail = new DataTable();
        if (Convert.ToInt16(ParentLevelid) != 0)
        {
            dtTblDBDetail = rptEmp.getHeader(Convert.ToInt16(ParentLevelid));
            Session["reportHeader"] = dtTblDBDetail;
        }
        else
        {
            Session["reportHeader"] = dtTblDBDetail;
        }
        dtTb = dtTblDBDetail;
        // Clears the Session entry parentLevelId on every run of this loader.
        Session["parentLevelId"] = null;
        // Builds a fallback layout with 9 fixed columns plus Day1 to Day31, 40 columns in all. It
        // stays in use only when the query returns no rows.
        DataTable dtAllReportFormat = new DataTable();
        DataColumn dCol1 = new DataColumn();
        dCol1.ColumnName = "Name";
        dtAllReportFormat.Columns.Add(dCol1);
        DataColumn dCol2 = new DataColumn();
        dCol2.ColumnName = "FatherName";
        dtAllReportFormat.Columns.Add(dCol2);
        DataColumn dCol3 = new DataColumn();
        dCol3.ColumnName = "Designation";
        dtAllReportFormat.Columns.Add(dCol3);
        DataColumn dCol4 = new DataColumn();
        dCol4.ColumnName = "Employee_Code_Id";
        dtAllReportFormat.Columns.Add(dCol4);    
        DataColumn dCol5 = new DataColumn();
        dCol5.ColumnName = "Present";
        dtAllReportFormat.Columns.Add(dCol5);
        DataColumn dCol6 = new DataColumn();
        dCol6.ColumnName = "Absent";
        dtAllReportFormat.Columns.Add(dCol6);
        DataColumn dCol7 = new DataColumn();
        dCol7.ColumnName = "Leave";
        dtAllReportFormat.Columns.Add(dCol7);
        DataColumn dCol8 = new DataColumn();
        dCol8.ColumnName = "Holiday";
        dtAllReportFormat.Columns.Add(dCol8);
        DataColumn dCol9 = new DataColumn();
        dCol9.ColumnName = "TotalOT";
        dtAllReportFormat.Columns.Add(dCol9);
        // The loop runs for i from 1 through 31 inclusive, giving one column per possible day of
        // the longest month.
        for (int i = 1; i <= 31; i++)
        {
            DataColumn dCol28 = new DataColumn();
            dCol28.ColumnName = "Day" + i; ;
            dtAllReportFormat.Columns.Add(dCol28);
        }      
        DataSet dsInOutEmployee= new DataSet();
        // This loader passes Session["EmpAutoID"] rather than the strEmpAutoId field used by
        // LoadEmployeeInOutReportNew. The summary and details layouts here are mapped without the
        // package folder.
        if (strReportType == "Summary")
        {
            dsInOutEmployee = rptEmp.SelectInOutEmployeeSummary(strEmpId, emp_name, Level, empCat, EmpType, Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), strSwipeCard, Convert.ToInt16(ParentLevelid), strfdate, strtdate, Convert.ToInt32(Designation), Gender, Convert.ToInt32(Session["EmpAutoID"]));
            rptFileName = Server.MapPath(rm.GetString("rptEmployeeInOutSummary", ci));
        }
        else if (strReportType == "Details")
        {
            dsInOutEmployee = rptEmp.SelectInOutEmployeeNew(strEmpId, emp_name, Level, empCat, EmpType, Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), strSwipeCard, Convert.ToInt16(ParentLevelid), strfdate, strtdate, Convert.ToInt32(Designation), Gender, Convert.ToInt32(Session["EmpAutoID"]));
            rptFileName = Server.MapPath(rm.GetString("rptEmployeeInOut", ci));
        }
        // When the query returns rows, its first table replaces the prebuilt layout entirely; the
        // assignment inside the loop gives the same table on every pass. With no rows, the
        // prebuilt empty table remains and the check below reports no records.
        if (dsInOutEmployee.Tables[0].Rows.Count > 0)
        {
            foreach (DataRow dr in dsInOutEmployee.Tables[0].Rows)
            {
                dtAllReportFormat = dsInOutEmployee.Tables[0];   
            }
        }
        if (dtAllReportFormat.Rows.Count == 0)
        {
            blnCheckDataExits = false;
            this.MessagewithClose(rm.GetString("Alert_Thereisnorecord", ci));
            return;
        }
        // Setting TableName renames the query's own table, because dtAllReportFormat now refers to
        // the table inside dsInOutEmployee.
        dtAllReportFormat.TableName = "Table";
        dtHdr = hdrTbl;
        dtSource = dtAllReportFormat;
        rptHeader = dtTb;
        Session["Ses_rptFileName_EmployeeInOut"] = rptFileName;
        Session["Ses_dtHdr_EmployeeInOut"] = dtHdr;
        Session["Ses_dtSource_EmployeeInOut"] = dtSource;
        Session["Ses_rptHeader_EmployeeInOut"] = rptHeader;       
    }
    #endregion

    #region LoadEarlyEntryReport
    /// <summary>
    /// Loads the early entry report. The header is fetched and stored before the data query, so
    /// Ses_rptHeader_EarlyEntry is set even when no rows are found.
    /// </summary>
    public void LoadEarlyEntryReport()
    {
        DataTable dtTb = new DataTable();
        DataSet dsReportHeader = new DataSet();
        if (Convert.ToInt16(ParentLevelid) != 0)
        {
            dtTb = rptEmp.getHeader(Convert.ToInt16(ParentLevelid));
            Session["Ses_rptHeader_EarlyEntry"] = dtTb;
        }
        else
        {
            Session["Ses_rptHeader_EarlyEntry"] = dtTb;
        }       
        DataSet dsEmployee = new DataSet();
        if (Request.QueryString["ScheduleId"] != null) { dsEmployee = rptEmp.SelectReportData(Filters, ReportName, ReportType); }
        else
        {  
           
            // MinExceptHours overrides the MinExceptkHours field only when present; otherwise the
            // field keeps its current value.
            if (Request.QueryString["MinExceptHours"] != null)
                MinExceptkHours = Convert.ToString(Request.QueryString["MinExceptHours"]);
       
            dsEmployee = rptEmp.SelectEarlyEntryReport(empId, Level, dtFrom, dtTo, employeeName, shft, EmployeeCategory, EmployeeType, Convert.ToString(Session["UserGroupName"]), GradeLevel, strSwipeCard, Convert.ToInt16(ParentLevelid), Designation, Gender, 1, MinExceptkHours, Convert.ToInt32(Session["EmpAutoID"]));
        }
        DataTable dt = new DataTable();
        // The data is copied so that adding the Link column below does not change the table inside
        // dsEmployee.
        dt = dsEmployee.Tables["Table"].Copy();     

        // Every data row gets an Int32 Link value of 1, the same value the header rows elsewhere
        // in this code carry in their Link column.
        DataColumn LinkColumn = new DataColumn("Link", System.Type.GetType("System.Int32"));             
        // Integrate the new Column in the new DataTable
        dt.Columns.Add(LinkColumn);
        for (int cnt = 0; cnt < dt.Rows.Count; cnt++)
        {
            dt.Rows[cnt]["Link"] = 1;     
        }
        rptFileName = Server.MapPath(rm.GetString("ReportFile_Earlyentry", ci));
        DataTable hdrTbl = GetReportHeader();
        dtHdr = hdrTbl;
        dtSource = dt;
        Session["Ses_dtHdr_EarlyEntry"] = dtHdr;
        Session["Ses_dtSource_EarlyEntry"] = dtSource;
        Session["Ses_rptFileName_EarlyEntry"] = rptFileName;
        // Here the empty check runs after the session keys are written, so they are set even when
        // the no-record message is shown. Nothing follows it, so no return is needed.
        if (dsEmployee.Tables["Table"] == null || dsEmployee.Tables["Table"].Rows.Count == 0)
        {
            blnCheckDataExits = false;
            this.MessagewithClose(rm.GetString("Alert_Thereisnorecord", ci));
        }
    }
    #endregion

    #region LoadLateEntryReport
    /// <summary>
    /// Loads the late entry report. The first result table is stored regardless of row count, and
    /// the Normal value "Graph" selects the graph layout.
    /// </summary>
    public void LoadLateEntryReport()
    {
        DataTable dtTb = new DataTable();
        DataSet dsReportHeader = new DataSet();
        if (Convert.ToInt16(ParentLevelid) != 0)
        {
            dtTb = rptEmp.getHeader(Convert.ToInt16(ParentLevelid));
            Session["Ses_rptHeader_LateEntry"] = dtTb;
        }
        else
        {
            Session["Ses_rptHeader_LateEntry"] = dtTb;
        }        
        DataSet dsEmployee = new DataSet();
        if (Request.QueryString["ScheduleId"] != null) { dsEmployee = rptEmp.SelectReportData(Filters, ReportName, ReportType); }
        else
        {
            if (Request.QueryString["MinExceptHours"] != null)
                MinExceptkHours = Convert.ToString(Request.QueryString["MinExceptHours"]);

            // strEmpAutoId is converted to Int64 for this query, whereas the other loaders convert
            // it to Int32.
            dsEmployee = rptEmp.SelectLateInstanceReport(empId, Level, dtFrom, dtTo, employeeName, shft, EmployeeCategory, EmployeeType, Convert.ToString(Session["UserGroupName"]), GradeLevel, strSwipeCard, Convert.ToInt16(ParentLevelid), Convert.ToInt32(Designation), Gender,Convert.ToInt64(strEmpAutoId),1,MinExceptkHours);
        }

        // The graph layout is mapped with plain Server.MapPath. The tabular layout goes through
        // Getreportpath and can receive the package folder.
        if (Normal == "Graph")
        {
            rptFileName = Server.MapPath(rm.GetString("rptLateEntryGraph", ci));
        }
        else
        {
            rptFileName = Getreportpath(rm.GetString("rptLateEntry", ci));
        }
        DataTable hdrTbl = GetReportHeader();
        dtHdr = hdrTbl;
        dtSource = dsEmployee.Tables[0];
        Session["Ses_dtHdr_LateEntry"] = dtHdr;
        Session["Ses_dtSource_LateEntry"] = dtSource;
        Session["Ses_rptFileName_LateEntry"] = rptFileName;
    }
    #endregion

    #region Get Report Path

    /// <summary>
    /// When Session["packageID"] is exactly "156", the path gets the "pelrotor/" folder prefix
    /// before mapping. For example, "Reports/x.rpt" becomes MapPath("pelrotor/Reports/x.rpt"). A
    /// missing entry converts to an empty string, so the path is mapped as given.
    /// </summary>
    private string Getreportpath(string path)
    {
        if (Convert.ToString(Session["packageID"]) != "" && Convert.ToString(Session["packageID"])== "156")
            path = "pelrotor/" + path;
        return Server.MapPath(path);
    }
    #endregion

    #region Load Exception Report
    /// <summary>
    /// Loads the exception report. The header and session keys are written only after the data
    /// check passes, so an empty result leaves every "_Exception" key untouched.
    /// </summary>
    public void LoadAllExceptionReport()
    {  
        DataSet dsEmployee = new DataSet();
        if (Request.QueryString["ScheduleId"] != null) { }
        else
        {  
            if (Request.QueryString["MinExceptHours"] != null)
                MinExceptkHours = Convert.ToString(Request.QueryString["MinExceptHours"]);
            dsEmployee = rptEmp.SelectExceptionReport(empId, Level, dtFrom, dtTo, employeeName, shft, EmployeeCategory, EmployeeType, Convert.ToString(Session["UserGroupName"]), GradeLevel, strSwipeCard, Convert.ToInt16(ParentLevelid),Convert.ToInt32(Designation), Gender,MinExceptkHours,Convert.ToInt32(strEmpAutoId));
        }

        if (dsEmployee.Tables["Table"] == null || dsEmployee.Tables["Table"].Rows.Count == 0)
        {
            blnCheckDataExits = false;
            this.MessagewithClose(rm.GetString("Alert_Thereisnorecord", ci));
            return;
        }
        DataSet dsReportHeader = new DataSet();
        DataTable dtTblDBDetail = new DataTable();
        if (Convert.ToInt16(ParentLevelid) != 0)
        {
            dtTblDBDetail = rptEmp.getHeader(Convert.ToInt16(ParentLevelid));
            Session["Ses_rptHeader_Exception"] = dtTblDBDetail;
        }
        else
        {
            Session["Ses_rptHeader_Exception"] = dtTblDBDetail;
        }
        // The exception layout is mapped with plain Server.MapPath, without the package folder.
        rptFileName = Server.MapPath(rm.GetString("rptExceptionReport", ci));
        DataTable hdrTbl = GetReportHeader();
        dtHdr = hdrTbl;
        dtSource = dsEmployee.Tables[0];
        Session["Ses_dtHdr_Exception"] = dtHdr;
        Session["Ses_dtSource_Exception"] = dtSource;
        Session["Ses_rptFileName_Exception"] = rptFileName;
    }
    #endregion

    #region LoadEarlyExitReport
    /// <summary>
    /// Loads the early exit report. The header is stored first and the first result table is stored
    /// regardless of row count. "Graph" in Normal selects the graph layout.
    /// </summary>
    public void LoadEarlyExitReport()
    {
        DataTable dtTb = new DataTable();
        DataSet dsReportHeader = new DataSet();
        if (Convert.ToInt16(ParentLevelid) != 0)
        {
            dtTb = rptEmp.getHeader(Convert.ToInt16(ParentLevelid));
            Session["Ses_rptHeader_EarlyExit"] = dtTb;
        }
        else
        {
            Session["Ses_rptHeader_EarlyExit"] = dtTb;
        }        
        DataSet dsEmployee = new DataSet();
        if (Request.QueryString["ScheduleId"] != null) { dsEmployee = rptEmp.SelectReportData(Filters, ReportName, ReportType); }
        else
        {           
            if (Request.QueryString["MinExceptHours"] != null)
                MinExceptkHours = Convert.ToString(Request.QueryString["MinExceptHours"]);
            dsEmployee = rptEmp.SelectEarlyOutReportNew(dtFrom, dtTo, empId, shft, employeeName, Level, EmployeeCategory, EmployeeType, Convert.ToString(Session["UserGroupName"]), GradeLevel, strSwipeCard, Convert.ToInt16(ParentLevelid), Convert.ToInt32(Designation), Gender,1, MinExceptkHours,Convert.ToInt32(strEmpAutoId));

        }

        if (Normal == "Graph")
        {
            rptFileName = Server.MapPath(rm.GetString("rptEarlyExitGraph", ci));
        }
        else
        {
            rptFileName = Server.MapPath(rm.GetString("rptEarlyExit", ci));
        }
        DataTable hdrTbl = GetReportHeader();
        dtHdr = hdrTbl;
        dtSource = dsEmployee.Tables[0];
        Session["Ses_rptFileName_EarlyExit"] = rptFileName;
        Session["Ses_dtHdr_EarlyExit"] = dtHdr;
        Session["Ses_dtSource_EarlyExit"] = dtSource;
    }
    #endregion

    #region LoadLateReport
    /// <summary>
    /// Loads the late exit report into the shared dsEmp field. The header is fetched only after the
    /// result is known to have rows.
    /// </summary>
    public void LoadLateExitReport()
    {
        if (Request.QueryString["ScheduleId"] != null) { dsEmp = rptEmp.SelectReportData(Filters, ReportName, ReportType); }
        else
        {
            if (Request.QueryString["MinExceptHours"] != null)
                MinExceptkHours = Convert.ToString(Request.QueryString["MinExceptHours"]);
            dsEmp = rptEmp.SelectLateExit(dtFrom, dtTo, empId, shft, employeeName, Level, EmployeeCategory, EmployeeType, Convert.ToString(Session["UserGroupName"]), GradeLevel, strSwipeCard, Convert.ToInt16(ParentLevelid), Convert.ToInt32(Designation), Gender,MinExceptkHours,Convert.ToInt32(strEmpAutoId));

        }
        if (dsEmp.Tables["Table"] == null || dsEmp.Tables["Table"].Rows.Count == 0)
        {
            blnCheckDataExits = false;
            this.MessagewithClose(rm.GetString("Alert_Thereisnorecord", ci));
            return;
        }
        DataSet dsReportHeader = new DataSet();
        DataTable dtTblDBDetail = new DataTable();
        if (Convert.ToInt16(ParentLevelid) != 0)
        {
            dtTblDBDetail = rptEmp.getHeader(Convert.ToInt16(ParentLevelid));
            Session["Ses_rptHeader_LateExit"] = dtTblDBDetail;
        }
        else
        {
            Session["Ses_rptHeader_LateExit"] = dtTblDBDetail;
        }
        DataTable hdrTbl = GetReportHeader();
        dtHdr = hdrTbl;
        dtSource = dsEmp.Tables[0];
        // The late exit layout goes through Getreportpath, so the package folder rule applies.
        rptFileName = Getreportpath(rm.GetString("rptLateExit", ci));
        Session["Ses_dtHdr_LateExit"] = dtHdr;
        Session["Ses_dtSource_LateExit"] = dtSource;
        Session["Ses_rptFileName_LateExit"] = rptFileName;
    }
    #endregion

    #region LoadOvertimeReport
    /// <summary>
    /// Loads overtime or compensation data. SanctionType selects both the query and the report
    /// file, and the session keys use the "OverTimewithAmount" and "OverTimeAmount" wording.
    /// </summary>
    public void LoadOverTimeReport()
    {
        if (Request.QueryString["ScheduleId"] != null) { dsEmp = rptEmp.SelectReportData(Filters, ReportName, ReportType); }
        else
        {           
            // "OTCompOff" uses the dedicated comp-off query. Any other SanctionType, such as
            // "CompOff" or "OverTime", goes to SelectOverTime with the value passed through.
            if (SanctionType == "OTCompOff")
            {
                dsEmp = rptEmp.SelectOverTimeCompOff(dtFrom, dtTo, empId, shft, employeeName, Level, EmployeeCategory, EmployeeType, Convert.ToString(Session["UserGroupName"]), GradeLevel, Status, strSwipeCard, Convert.ToInt16(ParentLevelid), Convert.ToInt32(Designation), Gender,Convert.ToInt32(strEmpAutoId));
            }            
            else{                
                dsEmp = rptEmp.SelectOverTime(dtFrom, dtTo, empId, shft, employeeName, Level, EmployeeCategory, EmployeeType, Convert.ToString(Session["UserGroupName"]), GradeLevel, Status, strSwipeCard, Convert.ToInt16(ParentLevelid), Convert.ToInt32(Designation), Gender, SanctionType,Convert.ToInt32(strEmpAutoId));
            }
        }

        if (dsEmp.Tables["Table"] == null || dsEmp.Tables["Table"].Rows.Count == 0)
        {
            blnCheckDataExits = false;
            this.MessagewithClose(rm.GetString("Alert_Thereisnorecord", ci));
            return;
        }
        DataSet dsReportHeader = new DataSet();
        DataTable dtTblDBDetail = new DataTable();
        if (Convert.ToInt16(ParentLevelid) != 0)
        {
            dtTblDBDetail = rptEmp.getHeader(Convert.ToInt16(ParentLevelid));
            Session["Ses_rptHeader_OverTime"] = dtTblDBDetail;
        }
        else
        {
            Session["Ses_rptHeader_OverTime"] = dtTblDBDetail;
        }
        DataTable hdrTbl = GetReportHeader();
        dtHdr = hdrTbl;
        dtSource = dsEmp.Tables[0];
        // "CompOff" and "OTCompOff" map their files directly, while "OverTime" goes through
        // Getreportpath. Any other SanctionType leaves rptFileName at its earlier value.
        if (SanctionType == "CompOff")
            rptFileName = Server.MapPath(rm.GetString("CompensationReport", ci));
        else if (SanctionType == "OverTime")
            rptFileName = Getreportpath(rm.GetString("overTimeReport", ci));
        else if (SanctionType == "OTCompOff")
            rptFileName = Server.MapPath(rm.GetString("OTCompensationReport", ci));
            
        // The data key reads "OverTimewithAmount" while the file key reads "OverTimeAmount"; a
        // reader must use these exact names.
        Session["Ses_dtHdr_OverTimewithAmount"] = dtHdr;
        Session["Ses_dtSource_OverTimewithAmount"] = dtSource;
        Session["Ses_rptFileName_OverTimeAmount"] = rptFileName;
    }
    #endregion
}
