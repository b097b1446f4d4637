/*
 * Prepares the data for several attendance, deviation, leave and payroll reports and stores it in
 * session under report-specific keys: a header table, a data source table and a report file path.
 * Each loader gets its rows from one of three places: a scheduled report selected by the
 * ScheduleId query string, a DataSet already cached in session, or a business-layer query built
 * from the page's filter fields. Most loaders stop when the first table has no rows: they clear
 * blnCheckDataExits, pass the no-record text to MessagewithClose and return before writing their
 * own session keys. Header rows come either from GetReportHeader or from a one-row "Header" table
 * filled in by hand with the report name and a formatted date range. TempShiftAllocation reshapes
 * a shift allocation result into a grid with one column per day, showing shift short names.
 */
using BusinessAccessLayer;
using DevExpress.Web;
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class Reports_ReportViewer : Base.BasePage
{
	/// <summary>
	/// Returns null when the query yields no rows. If an exception is thrown, its message is
	/// written to the response and the partly filled table is returned. The output keeps the
	/// source's leading columns, turns month numbers into names, and shows shift ids as short names
	/// in per-day columns. Only days between dtFrom and dtTo are filled; the rest stay empty.
	/// </summary>
	private DataTable TempShiftAllocation(string dtFrom, string dtTo, string employeeName, string levelId, string EmployeeId, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string strSwipeCard, int ParentId, int DesignationId, string Gender)
	{
		DataTable dataTable = new DataTable();
		try
		{
			DataSet dataSet = new DataSet();
			dataSet = rptEmp.SelectTempShiftAllocationReport(dtFrom, dtTo, employeeName, levelId, EmployeeId, employeeCategory, employeeType, Convert.ToString(Session["UserGroupName"]), gradeLevel, strSwipeCard, ParentId, DesignationId, Gender, 1, Convert.ToInt64(strEmpAutoId));
			if (dataSet.Tables["Table"] == null || dataSet.Tables["Table"].Rows.Count == 0)
			{
				return null;
			}
			int day = DateTime.Parse(dtFrom).Day;
			int month = DateTime.Parse(dtFrom).Month;
			int year = DateTime.Parse(dtFrom).Year;
			int day2 = DateTime.Parse(dtTo).Day;
			int month2 = DateTime.Parse(dtTo).Month;
			int year2 = DateTime.Parse(dtTo).Year;
			int num = 0;
			DataTable dataTable2 = new DataTable();
			dataTable2 = rptEmp.GetShiftShortNameWithOutTime();
			// The output gets Count-4 columns, indexed 0 to Count-5: four fixed names, the day
			// numbers i-3, and Gender last. With a 40-column source, indices 4 to 34 are labelled
			// "1" to "31" and index 35 is Gender.
			for (int i = 0; i <= dataSet.Tables[0].Columns.Count - 5; i++)
			{
				if (i == 0)
				{
					dataTable.Columns.Add("Employee Name");
				}
				else if (i == 1)
				{
					dataTable.Columns.Add("Employee Id");
				}
				else if (i == 2)
				{
					dataTable.Columns.Add("Year");
				}
				else if (i == 3)
				{
					dataTable.Columns.Add("Month");
				}
				else if (i == dataSet.Tables[0].Columns.Count - 5)
				{
					dataTable.Columns.Add("Gender");
				}
				else
				{
					dataTable.Columns.Add(Convert.ToString(i - 3));
				}
			}
			// num is the 1-based position of the output row just added, so num - 1 addresses it.
			foreach (DataRow row in dataSet.Tables[0].Rows)
			{
				num++;
				dataTable.Rows.Add();
				for (int j = 0; j <= dataSet.Tables[0].Columns.Count - 5; j++)
				{
					// For a row in the start date's month and year, j jumps straight to that day's
					// column. day+3 turns a day number into a column index, so a start day of 15
					// moves j to 18, labelled "15", and days 1 to 14 stay empty.
					if (j == 4 && Convert.ToInt32(row["Month"]) == month && Convert.ToInt32(row["Year"]) == year)
					{
						j = day + 3;
					}
					// Day cells share their index between source and output. Each holds a shift id
					// that is looked up in the shift table to get its short name. A value of -1
					// becomes the localized Off label, but only while the shift table has rows to
					// loop over.
					if (j > 3 && j < dataSet.Tables[0].Columns.Count - 5)
					{
						foreach (DataRow row2 in dataTable2.Rows)
						{
							if (Convert.ToString(row[j]) == Convert.ToString(row2["Shift_Id"]))
							{
								dataTable.Rows[num - 1][j] = row2["Shift_ShortName"];
							}
							else if (Convert.ToString(row[j]) == "-1")
							{
								dataTable.Rows[num - 1][j] = rm.GetString("lbl_Off", ci);
							}
						}
					}
					else if (j == 3)
					{
						// The month number is converted with the en-US calendar, so the month name
						// is English whatever the page culture is.
						DateTimeFormatInfo dateTimeFormat = new CultureInfo("en-US", true).DateTimeFormat;
						string text = dateTimeFormat.GetMonthName(Convert.ToInt32(row[j]));
						dataTable.Rows[num - 1][j] = text;
					}
					else if (j == dataSet.Tables[0].Columns.Count - 5)
					{
						dataTable.Rows[num - 1][j] = row["Gender"];
					}
					else
					{
						dataTable.Rows[num - 1][j] = row[j];
					}
					// At the end day's column in the end date's month and year, j is set to
					// Count-6, so the loop's increment lands on the Gender column and later days
					// are skipped. With an end day of 10, j reaches 13 and then jumps.
					if (day2 + 3 == j && Convert.ToInt32(row["Month"]) == month2 && Convert.ToInt32(row["Year"]) == year2)
					{
						j = dataSet.Tables[0].Columns.Count - 6;
					}
				}
			}
		}
		catch (Exception ex)
		{
			Response.Write(ex.Message);
		}
		return dataTable;
	}

	/// <summary>
	/// Stores the first result table, GetReportHeader's table and the report path under the
	/// GeneralMonthlyAttendance session keys.
	/// </summary>
	public void LoadGeneralMonthlyAttendanceReport()
	{
		if (Request.QueryString["ScheduleId"] != null)
		{
			dsEmp = rptEmp.SelectReportData(Filters, ReportName, ReportType);
		}
		else
		{
			dsEmp = rptEmp.SelectGeneralMonthlyAttendanceReport(dtFrom, dtTo, employeeName, Level, empId, EmployeeCategory, EmployeeType, Convert.ToString(Session["UserGroupName"]), GradeLevel, strSwipeCard, Convert.ToInt16(ParentLevelid), Convert.ToInt32(Designation), Gender, shft, Convert.ToInt32(strEmpAutoId));
		}
		if (dsEmp.Tables["Table"] == null || dsEmp.Tables["Table"].Rows.Count == 0)
		{
			blnCheckDataExits = false;
			MessagewithClose(rm.GetString("Alert_Thereisnorecord", ci));
			return;
		}
		new DataSet();
		DataTable dataTable = new DataTable();
		// When ParentLevelid is 0, an empty DataTable is stored so that the header session key is
		// always set.
		if (Convert.ToInt16(ParentLevelid) != 0)
		{
			dataTable = rptEmp.getHeader(Convert.ToInt16(ParentLevelid));
			Session["Ses_rptHeader_GeneralMonthlyAttendance"] = dataTable;
		}
		else
		{
			Session["Ses_rptHeader_GeneralMonthlyAttendance"] = dataTable;
		}
		DataTable reportHeader = GetReportHeader();
		dtHdr = reportHeader;
		dtSource = dsEmp.Tables[0];
		rptFileName = Server.MapPath(rm.GetString("rptGeneralMonthlyAttendance", ci));
		Session["Ses_dtHdr_GeneralMonthlyAttendance"] = dtHdr;
		Session["Ses_dtSource_GeneralMonthlyAttendance"] = dtSource;
		Session["Ses_rptFileName_GeneralMonthlyAttendance"] = rptFileName;
	}

	/// <summary>
	/// When ScheduleId is present, the method returns right after loading the scheduled data, so no
	/// Payslip session keys are written on that path.
	/// </summary>
	public void LoadPayslip()
	{
		if (Request.QueryString["ScheduleId"] != null)
		{
			dsEmp = rptEmp.SelectReportData(Filters, ReportName, ReportType);
			return;
		}
		else
		{
			dsEmp = rptEmp.SelectPayslipReport(dtFrom, dtTo, employeeName, Level, empId, EmployeeCategory, EmployeeType, Convert.ToString(Session["UserGroupName"]), GradeLevel, strSwipeCard, Convert.ToInt16(ParentLevelid), Convert.ToInt32(Designation), Gender, shft, Convert.ToInt32(strEmpAutoId));
		}
		if (dsEmp.Tables["Table"] == null || dsEmp.Tables["Table"].Rows.Count == 0)
		{
			blnCheckDataExits = false;
			MessagewithClose(rm.GetString("Alert_Thereisnorecord", ci));
			return;
		}
		new DataSet();
		DataTable dataTable = new DataTable();
		if (Convert.ToInt16(ParentLevelid) != 0)
		{
			dataTable = rptEmp.getHeader(Convert.ToInt16(ParentLevelid));
			Session["Ses_rptHeader_Payslip"] = dataTable;
		}
		else
		{
			Session["Ses_rptHeader_Payslip"] = dataTable;
		}
		DataTable reportHeader = GetReportHeader();
		dtHdr = reportHeader;
		// The data source is the second table of the result, while the empty check above only
		// looks at the first table, named "Table".
		dtSource = dsEmp.Tables[1];
		rptFileName = Server.MapPath(rm.GetString("rptPayslip", ci));
		Session["Ses_dtHdr_Payslip"] = dtHdr;
		Session["Ses_dtSource_Payslip"] = dtSource;
		Session["Ses_rptFileName_Payslip"] = rptFileName;
	}

	/// <summary>
	/// Takes its rows only from a DataSet cached under the "NearestShiftDetails" session key and
	/// never runs a query. It builds its own blank header row titled with the report name.
	/// </summary>
	public void NearestShiftDetails()
	{
		DataTable dataTable = new DataTable();
		dataTable = hdrTable.CreateHeader();
		dataTable.TableName = "Header";
		DataRow dataRow = dataTable.NewRow();
		dataRow["Link"] = 1;
		dataRow["Hdr1"] = "";
		dataRow["Hdr2"] = "";
		dataRow["Address1"] = "";
		dataRow["Address2"] = "";
		dataRow["ReportName"] = "Nearest Shift Report";
		// The displayed from and to dates are columns 0 and 1 of the first row returned by
		// GetDateMonth; both are left blank when no row comes back.
		dtDate = rptEmp.GetDateMonth(dtFrom, dtTo);
		if (dtDate.Rows.Count > 0)
		{
			dataRow["FromDate"] = dtDate.Rows[0][0];
			dataRow["ToDate"] = dtDate.Rows[0][1];
		}
		else
		{
			dataRow["ToDate"] = "";
			dataRow["FromDate"] = "";
		}
		dataTable.Rows.Add(dataRow);
		// A missing session entry converts to an empty string, which leads to the no-record path.
		// A stored DataSet converts to a non-empty type name.
		if (Convert.ToString(Session["NearestShiftDetails"]) != string.Empty)
		{
			dsEmp = (DataSet)Session["NearestShiftDetails"];
		}
		else
		{
			blnCheckDataExits = false;
			MessagewithClose(rm.GetString("Alert_Thereisnorecord", ci));
			return;
		}
		DataTable dataTable2 = new DataTable();
		if (Convert.ToInt16(ParentLevelid) != 0)
		{
			dataTable2 = rptEmp.getHeader(Convert.ToInt16(ParentLevelid));
			Session["Ses_rptHeader_NearestShift"] = dataTable2;
		}
		else
		{
			Session["Ses_rptHeader_NearestShift"] = dataTable2;
		}
		rptFileName = Server.MapPath(rm.GetString("NearestShiftReport", ci));
		dtHdr = dataTable;
		Session["Ses_rptFileName_NearestShift"] = rptFileName;
		Session["Ses_dtHdr_NearestShift"] = dtHdr;
		Session["Ses_dtSource_NearestShift"] = dsEmp.Tables[0];
	}

	/// <summary>
	/// The isDetailed query value is sent to GetDailyWagesDetails and also chooses the report file.
	/// A value of 1 uses the resource key ending in _Summary; 0 or any other number uses the one
	/// ending in _Detailed. A value that is not numeric makes Convert.ToInt16 throw.
	/// </summary>
	public void LoadDailyWagesPenalty()
	{
		int num = 0;
		if (Request.QueryString["isDetailed"] != null)
		{
			num = Convert.ToInt16(Request.QueryString["isDetailed"]);
		}
		// A DataSet cached under "DailyWagesPenalty" takes priority over a new query.
		if (Convert.ToString(Session["DailyWagesPenalty"]) != "")
		{
			dsEmp = (DataSet)Session["DailyWagesPenalty"];
		}
		else
		{
			dsEmp = rptEmp.GetDailyWagesDetails(dtFrom, dtTo, employeeName, Level, empId, EmployeeCategory, EmployeeType, Convert.ToString(Session["UserGroupName"]), GradeLevel, Convert.ToInt16(ParentLevelid), Convert.ToInt32(Designation), Gender, shft, Convert.ToInt64(strEmpAutoId), num);
		}
		if (dsEmp.Tables["Table"] == null || dsEmp.Tables["Table"].Rows.Count == 0)
		{
			blnCheckDataExits = false;
			MessagewithClose(rm.GetString("Alert_Thereisnorecord", ci));
			return;
		}
		new DataSet();
		DataTable dataTable = new DataTable();
		if (Convert.ToInt16(ParentLevelid) != 0)
		{
			dataTable = rptEmp.getHeader(Convert.ToInt16(ParentLevelid));
			Session["Ses_rptHeader_DailyWages_Welronix"] = dataTable;
		}
		else
		{
			Session["Ses_rptHeader_DailyWages_Welronix"] = dataTable;
		}
		DataTable reportHeader = GetReportHeader();
		dtHdr = reportHeader;
		DataTable dataTable2 = new DataTable();
		dataTable2 = dsEmp.Tables[0];
		rptFileName = ((num == 1) ? Getreportpath(rm.GetString("RptDailyWagesWelronix_Summary", ci)) : Getreportpath(rm.GetString("RptDailyWagesWelronix_Detailed", ci)));
		// The resolved report file must exist on disk; otherwise the session keys are not written
		// and a message is shown.
		if (!File.Exists(rptFileName))
		{
			blnCheckDataExits = false;
			MessagewithClose("Report file is missing");
			return;
		}
		Session["Ses_dtSource_DailyWages_Welronix"] = dataTable2;
		Session["Ses_dtHdr_DailyWages_Welronix"] = dtHdr;
		Session["Ses_rptFileName_DailyWages_Welronix"] = rptFileName;
	}

	/// <summary>
	/// Prefers the DataSet cached under "PayrollDetails_Welronix" over a query. Like the daily
	/// wages loader, it checks that the report file exists before writing its three session keys.
	/// </summary>
	public void LoadPayrollDetails()
	{
		if (Convert.ToString(Session["PayrollDetails_Welronix"]) != "")
		{
			dsEmp = (DataSet)Session["PayrollDetails_Welronix"];
		}
		else
		{
			dsEmp = rptEmp.GetPayrollDetails(dtFrom, dtTo, employeeName, empId, EmployeeCategory, EmployeeType, Convert.ToString(Session["UserGroupName"]), GradeLevel, Convert.ToInt16(ParentLevelid), Convert.ToInt32(Designation), Gender, Convert.ToInt64(strEmpAutoId));
		}
		if (dsEmp.Tables["Table"] == null || dsEmp.Tables["Table"].Rows.Count == 0)
		{
			blnCheckDataExits = false;
			MessagewithClose(rm.GetString("Alert_Thereisnorecord", ci));
			return;
		}
		new DataSet();
		DataTable dataTable = new DataTable();
		if (Convert.ToInt16(ParentLevelid) != 0)
		{
			dataTable = rptEmp.getHeader(Convert.ToInt16(ParentLevelid));
			Session["Ses_rptHeader_Payroll_Welronix"] = dataTable;
		}
		else
		{
			Session["Ses_rptHeader_Payroll_Welronix"] = dataTable;
		}
		DataTable reportHeader = GetReportHeader();
		dtHdr = reportHeader;
		rptFileName = Getreportpath(rm.GetString("RptPayroll_Welronix", ci));
		if (!File.Exists(rptFileName))
		{
			blnCheckDataExits = false;
			MessagewithClose("Report file is missing");
			return;
		}
		Session["Ses_dtHdr_Payroll_Welronix"] = dtHdr;
		Session["Ses_rptFileName_Payroll_Welronix"] = rptFileName;
		Session["Ses_dtSource_Payroll_Welronix"] = dsEmp.Tables[0];
	}

	public void LoadDeviationWorkHours()
	{
		// ReportType defaults to 1 when the query string leaves it out.
		int reportType = ((Request.QueryString["ReportType"] == null) ? 1 : Convert.ToInt32(Request.QueryString["ReportType"]));
		DataTable dataTable = new DataTable();
		dataTable = hdrTable.CreateHeader();
		dataTable.TableName = "Header";
		DataRow dataRow = dataTable.NewRow();
		dataRow["Link"] = 1;
		dataRow["Hdr1"] = "";
		dataRow["Hdr2"] = "";
		dataRow["Address1"] = "";
		dataRow["Address2"] = "";
		dataRow["ReportName"] = "ARMIS And Cumulative Work Hours Deviation Report";
		// An empty dtFrom or dtTo leaves its header cell blank. Otherwise the date is parsed and
		// shown as dd-MMM-yyyy.
		if (dtFrom != "")
		{
			DateTime dateTime = DateTime.Parse(dtFrom);
			dataRow["FromDate"] = dateTime.ToString("dd-MMM-yyyy");
		}
		else
		{
			dataRow["FromDate"] = "";
		}
		if (dtTo != "")
		{
			DateTime dateTime2 = DateTime.Parse(dtTo);
			dataRow["ToDate"] = dateTime2.ToString("dd-MMM-yyyy");
		}
		else
		{
			dataRow["ToDate"] = "";
		}
		dataTable.Rows.Add(dataRow);
		dsEmp = rptEmp.SelectMonthlyDeviationHrs(empId, Level, dtFrom, dtTo, empName, EmployeeCategory, EmployeeType, Session["UserGroupName"].ToString(), Convert.ToString(Session["GradeLevel"]), strSwipeCard, Convert.ToInt32(strEmpAutoId), reportType, Convert.ToInt16(ParentLevelid));
		if (dsEmp.Tables[0].Rows.Count <= 0)
		{
			blnCheckDataExits = false;
			MessagewithClose(rm.GetString("Alert_Thereisnorecord", ci));
			return;
		}
		// Unlike loaders that leave the header empty at level 0, this one falls back to
		// getMinLevel's minID. It then resolves that level's parent through org_levelsEventData
		// and builds the header from the first parent row's levelID. levelId stays 0 when no
		// parent row is found.
		int result = Convert.ToInt32(ParentLevelid);
		if (result == 0)
		{
			DataSet dataSet = new DataSet();
			dataSet = rptEmp.getMinLevel();
			if (dataSet.Tables[0].Rows.Count > 0 && dataSet.Tables[0].Rows[0]["minID"] != DBNull.Value)
			{
				result = Convert.ToInt16(dataSet.Tables[0].Rows[0]["minID"]);
			}
		}
		int levelId = 0;
		org_levelsEventData org_levelsEventData2 = new org_levelsEventData();
		org_levelsEventData2.GetOrgParentLevels_FromID(result);
		DataSet orgParentLevels = org_levelsEventData2.GetOrgParentLevels();
		if (orgParentLevels.Tables[0].Rows.Count > 0)
		{
			levelId = Convert.ToInt16(orgParentLevels.Tables[0].Rows[0]["levelID"]);
		}
		DataTable dataTable2 = new DataTable();
		dataTable2 = rptEmp.getHeader(levelId);
		rptHeader = dataTable2;
		dtHdr = dataTable;
		// A copy of the result table is stored, so later changes to dsEmp do not reach the session
		// value.
		dtSource = dsEmp.Tables["Table"].Copy();
		rptFileName = Server.MapPath(rm.GetString("DeviationWorkHours", ci));
		dtHdr = dataTable;
		Session["Ses_rptFileName_Deviation"] = rptFileName;
		Session["Ses_dtHdr_Deviation"] = dtHdr;
		Session["Ses_dtSource_Deviation"] = dtSource;
		Session["Ses_rptHeader_Deviation"] = rptHeader;
	}

	/// <summary>
	/// Uses fixed company lines in the header and formats dates with the session's MDateFormat
	/// pattern. It reuses a DataSet cached under "dsDailyDeviation" when one exists; otherwise it
	/// queries with a final argument of 0. The header table is stored under the shared
	/// "reportHeader" key as well as the DailyDeviation key.
	/// </summary>
	public void LoadDailyDeviationReport()
	{
		DataTable dataTable = new DataTable();
		dataTable = hdrTable.CreateHeader();
		dataTable.TableName = "Header";
		DataRow dataRow = dataTable.NewRow();
		dataRow["Link"] = 1;
		dataRow["Hdr1"] = "Example Industries Limited";
		dataRow["Hdr2"] = "EXAMPLE";
		dataRow["Address1"] = "HeadOffice";
		dataRow["Address2"] = "Metro City";
		dataRow["ReportName"] = "Daily Minimum Work Hours Deviation Report";
		if (dtFrom != "")
		{
			DateTime dateTime = DateTime.Parse(dtFrom);
			dataRow["FromDate"] = dateTime.ToString(Convert.ToString(Session["MDateFormat"]));
		}
		else
		{
			dataRow["FromDate"] = "";
		}
		if (dtTo != "")
		{
			DateTime dateTime2 = DateTime.Parse(dtTo);
			dataRow["ToDate"] = dateTime2.ToString(Convert.ToString(Session["MDateFormat"]));
		}
		else
		{
			dataRow["ToDate"] = "";
		}
		dataTable.Rows.Add(dataRow);
		if (Session["dsDailyDeviation"] == null)
		{
			dsEmp = rptEmp.SelectDailyDeviationReport(dtFrom, dtTo, employeeName, Level, empId, EmployeeCategory, EmployeeType, UserGroupName, GradeLevel, strSwipeCard, Convert.ToInt64(strEmpAutoId), Convert.ToInt16(ParentLevelid), Designation, Gender, 0);
		}
		else
		{
			dsEmp = (DataSet)Session["dsDailyDeviation"];
		}
		int result = Convert.ToInt16(ParentLevelid);
		if (result == 0)
		{
			DataSet dataSet = new DataSet();
			dataSet = rptEmp.getMinLevel();
			if (dataSet.Tables[0].Rows.Count > 0 && dataSet.Tables[0].Rows[0]["minID"] != DBNull.Value)
			{
				result = Convert.ToInt16(dataSet.Tables[0].Rows[0]["minID"]);
			}
		}
		org_levelsEventData org_levelsEventData2 = new org_levelsEventData();
		org_levelsEventData2.GetOrgParentLevels_FromID(result);
		DataSet orgParentLevels = org_levelsEventData2.GetOrgParentLevels();
		if (orgParentLevels.Tables[0].Rows.Count > 0)
		{
			Convert.ToInt16(orgParentLevels.Tables[0].Rows[0]["levelID"]);
		}
		new DataSet();
		DataTable dataTable2 = new DataTable();
		if (Convert.ToInt16(ParentLevelid) != 0)
		{
			dataTable2 = rptEmp.getHeader(Convert.ToInt16(ParentLevelid));
			Session["reportHeader"] = dataTable2;
		}
		else
		{
			Session["reportHeader"] = dataTable2;
		}
		DataTable dataTable3 = new DataTable();
		dataTable3 = dataTable2;
		rptHeader = dataTable3;
		DataTable dataTable4 = new DataTable();
		dataTable4 = dsEmp.Tables["Table"].Copy();
		// An Int32 Link column set to 1 gives every data row the same Link value as the header
		// row.
		DataColumn dataColumn = new DataColumn("Link", Type.GetType("System.Int32"));
		dataTable4.Columns.Add(dataColumn);
		for (int i = 0; i < dataTable4.Rows.Count; i++)
		{
			dataTable4.Rows[i]["Link"] = 1;
		}
		// The empty check runs only after the copy and the new column, because the rows come
		// either from session or from the query.
		if (dataTable4.Rows.Count == 0)
		{
			blnCheckDataExits = false;
			MessagewithClose(rm.GetString("Alert_Thereisnorecord", ci));
			return;
		}
		dtHdr = dataTable;
		dtSource = dataTable4;
		rptFileName = Server.MapPath(rm.GetString("rptDailyDeviation", ci));
		Session["Ses_rptFileName_DailyDeviation"] = rptFileName;
		Session["Ses_dtHdr_DailyDeviation"] = dtHdr;
		Session["Ses_dtSource_DailyDeviation"] = dtSource;
		Session["Ses_rptHeader_DailyDeviation"] = rptHeader;
	}

	/// <summary>
	/// Does not stop on an empty result; the session keys are written even when there are no rows.
	/// The Remarks session value goes into the header's Address2. The comma-separated date lists in
	/// each row are shortened in place before the table is copied.
	/// </summary>
	public void LoadLeaveAnalysisReport()
	{
		DataTable dataTable = new DataTable();
		if (Convert.ToInt16(ParentLevelid) != 0)
		{
			dataTable = rptEmp.getHeader(Convert.ToInt16(ParentLevelid));
			Session["Ses_rptHeader_LeaveAnalysis"] = dataTable;
		}
		else
		{
			Session["Ses_rptHeader_LeaveAnalysis"] = dataTable;
		}
		DataTable dataTable2 = new DataTable();
		dataTable2 = hdrTable.CreateHeader();
		dataTable2.TableName = "Header";
		DataRow dataRow = dataTable2.NewRow();
		dataRow["Link"] = 1;
		dataRow["Hdr1"] = "";
		dataRow["Hdr2"] = "";
		dataRow["Address1"] = "";
		dataRow["Address2"] = Convert.ToString(Session["Remarks"]);
		dataRow["ReportName"] = "Leave Analysis Report";
		if (dtFrom != "")
		{
			DateTime dateTime = DateTime.Parse(dtFrom);
			dataRow["FromDate"] = dateTime.ToString("dd-MMM-yyyy");
		}
		else
		{
			dataRow["FromDate"] = "";
		}
		if (dtTo != "")
		{
			DateTime dateTime2 = DateTime.Parse(dtTo);
			dataRow["ToDate"] = dateTime2.ToString("dd-MMM-yyyy");
		}
		else
		{
			dataRow["ToDate"] = "";
		}
		dataTable2.Rows.Add(dataRow);
		DataSet dataSet = new DataSet();
		dataSet = rptEmp.SelectLeaveAnalysis(dtFrom, dtTo, empId, employeeName, Level, UserGroupName, GradeLevel, strLeavePlanned, strLeaveWI, strLeaveWOI, Convert.ToInt64(strEmpAutoId));
		foreach (DataRow row in dataSet.Tables[0].Rows)
		{
			string permiDates = string.Empty;
			string leaveDates = string.Empty;
			string[] array;
			if (row["PermiDate"] != DBNull.Value)
			{
				// Each trimmed PermiDate entry keeps characters 0 and 1 plus everything from index
				// 11 onward. An entry shorter than 11 characters makes Substring throw. The cell
				// is rewritten with the growing joined string after every entry.
				array = row["PermiDate"].ToString().Split(',');
				for (int i = 0; i < array.Length; i++)
				{
					string text = array[i].Trim().Substring(0, 2) + array[i].Trim().Substring(11);
					if (permiDates == string.Empty)
					{
						permiDates = text;
						row["PermiDate"] = permiDates;
					}
					else
					{
						permiDates = permiDates + ", " + text;
						row["PermiDate"] = permiDates;
					}
				}
			}
			if (row["LeaveDate"] != DBNull.Value)
			{
				array = row["LeaveDate"].ToString().Split(',');
				for (int i = 0; i < array.Length; i++)
				{
					string obj = string.Empty;
					string text4;
					string text5;
					if (array[i] != string.Empty)
					{
						// The length test uses the untrimmed entry. Longer entries become
						// characters 0 and 1, a dash, characters 14 and 15, and everything from
						// index 25 onward. Shorter ones are cut like PermiDate. An empty entry
						// adds an empty item that is still preceded by ", ".
						if (array[i].Length > 20)
						{
							text4 = array[i].Trim().Substring(0, 2);
							text5 = array[i].Trim().Substring(14, 2) + array[i].Trim().Substring(25);
							obj = text4 + "-" + text5;
						}
						else
						{
							obj = array[i].Trim().Substring(0, 2) + array[i].Trim().Substring(11);
						}
					}
					if (leaveDates == string.Empty)
					{
						leaveDates = obj;
						row["LeaveDate"] = leaveDates;
					}
					else
					{
						leaveDates = leaveDates + ", " + obj;
						row["LeaveDate"] = leaveDates;
					}
				}
			}
			if (row["AbsentDate"] == DBNull.Value)
			{
				continue;
			}
			array = row["AbsentDate"].ToString().Split(',');
			// More than 12 absent dates are replaced by a count; 15 entries become "Absent
			// Occurences : 15". A list of 12 or fewer is left unchanged.
			if (array.Length > 12)
			{
				row["AbsentDate"] = "Absent Occurences : " + array.Length;
			}
		}
		int result = Convert.ToInt16(ParentLevelid);
		if (result == 0)
		{
			DataSet dataSet2 = new DataSet();
			dataSet2 = rptEmp.getMinLevel();
			if (dataSet2.Tables[0].Rows.Count > 0 && dataSet2.Tables[0].Rows[0]["minID"] != DBNull.Value)
			{
				result = Convert.ToInt16(dataSet2.Tables[0].Rows[0]["minID"]);
			}
		}
		org_levelsEventData org_levelsEventData2 = new org_levelsEventData();
		org_levelsEventData2.GetOrgParentLevels_FromID(result);
		DataSet orgParentLevels = org_levelsEventData2.GetOrgParentLevels();
		if (orgParentLevels.Tables[0].Rows.Count > 0)
		{
			Convert.ToInt16(orgParentLevels.Tables[0].Rows[0]["levelID"]);
		}
		DataTable dataTable3 = new DataTable();
		dataTable3 = dataSet.Tables["Table"].Copy();
		DataColumn dataColumn = new DataColumn("Link", Type.GetType("System.Int32"));
		dataTable3.Columns.Add(dataColumn);
		for (int j = 0; j < dataTable3.Rows.Count; j++)
		{
			dataTable3.Rows[j]["Link"] = 1;
		}
		Session["Ses_dtHdr_LeaveAnalysis"] = dataTable2;
		Session["Ses_dtSource_LeaveAnalysis"] = dataTable3;
		// LeaveAnalysis.rpt is used only when all three leave filters are empty; any non-empty
		// filter selects LeaveAnalysis_WI.rpt.
		if (strLeavePlanned == string.Empty && strLeaveWI == string.Empty && strLeaveWOI == string.Empty)
		{
			Session["Ses_rptFileName_LeaveAnalysis"] = Server.MapPath("LeaveAnalysis.rpt");
		}
		else
		{
			Session["Ses_rptFileName_LeaveAnalysis"] = Server.MapPath("LeaveAnalysis_WI.rpt");
		}
	}

	/// <summary>
	/// The header session key is written before the query, so it is set even when the no-record
	/// path returns early.
	/// </summary>
	public void LoadInPunchDeviationHrs()
	{
		DataTable dataTable = new DataTable();
		dataTable = hdrTable.CreateHeader();
		dataTable.TableName = "Header";
		DataRow dataRow = dataTable.NewRow();
		dataRow["Link"] = 1;
		dataRow["Hdr1"] = "";
		dataRow["Hdr2"] = "";
		dataRow["Address1"] = "";
		dataRow["Address2"] = "";
		dataRow["ReportName"] = "In Punch Deviation Hours Report";
		if (dtFrom != "")
		{
			DateTime dateTime = DateTime.Parse(dtFrom);
			dataRow["FromDate"] = dateTime.ToString(Convert.ToString(Session["MDateFormat"]));
		}
		else
		{
			dataRow["FromDate"] = "";
		}
		if (dtTo != "")
		{
			DateTime dateTime2 = DateTime.Parse(dtTo);
			dataRow["ToDate"] = dateTime2.ToString(Convert.ToString(Session["MDateFormat"]));
		}
		else
		{
			dataRow["ToDate"] = "";
		}
		dataTable.Rows.Add(dataRow);
		new DataSet();
		DataTable dataTable2 = new DataTable();
		if (Convert.ToInt16(ParentLevelid) != 0)
		{
			dataTable2 = rptEmp.getHeader(Convert.ToInt16(ParentLevelid));
			Session["Ses_rptHeader_InPunchDeviationHrs"] = dataTable2;
		}
		else
		{
			Session["Ses_rptHeader_InPunchDeviationHrs"] = dataTable2;
		}
		// Colons in strPunchType are replaced with apostrophes before it is passed to
		// GetFirstInPunchDifference.
		DataSet dataSet = rptEmp.GetFirstInPunchDifference(empId, Level, dtFrom, dtTo, employeeName, EmployeeCategory, EmployeeType, Convert.ToString(Session["UserGroupName"]), GradeLevel, Convert.ToInt32(strEmpAutoId), strMaxDeviationHrs, strPunchType.Replace(":", "'"), Convert.ToInt16(ParentLevelid));
		if (dataSet.Tables[0].Rows.Count <= 0)
		{
			blnCheckDataExits = false;
			MessagewithClose(rm.GetString("Alert_Thereisnorecord", ci));
			return;
		}
		dtHdr = dataTable;
		dtSource = dataSet.Tables[0];
		rptFileName = Server.MapPath(rm.GetString("InPunchDeviationHrsReport", ci));
		Session["Ses_dtHdr_InPunchDeviationHrs"] = dtHdr;
		Session["Ses_dtSource_InPunchDeviationHrs"] = dtSource;
		Session["Ses_rptFileName_InPunchDeviationHrs"] = rptFileName;
	}
}
