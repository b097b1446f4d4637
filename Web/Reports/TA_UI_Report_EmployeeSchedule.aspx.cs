/*
 * Builds a schedule report for a date range and an optional employee name, then opens it in a
 * separate viewer window. Page_Load fills default dates on the first request and, on every
 * request, converts both text boxes from the session date format into strFromdate and strTodate.
 * The three server validators repeat that conversion and check that neither date is after today
 * and that the range is not reversed. btn_View_Click queries the rows and builds a one-row header
 * table. It then stores header, data and report file path in session keys and writes a script that
 * opens the viewer page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;
using System.Resources;
using System.Threading;
using System.Globalization;

public partial class Reports_TA_UI_Report_EmployeeSchedule : Base.BasePage
{
	HeaderInformation hdrTable = new HeaderInformation();
	GetReports rptEmp = new GetReports();
	cls_Common objCommon = new cls_Common();
	/// <summary>
	/// Created in Page_Load on every request and read by the validators and the view handler for
	/// localized messages.
	/// </summary>
	private ResourceManager rm;
	private CultureInfo ci;
	/// <summary>
	/// Converted dates, set in Page_Load and set again by the validators, so btn_View_Click parses
	/// the values of the current postback.
	/// </summary>
	private String strFromdate;
	private String gstrDateFormat;
	private String strTodate;

	protected override void Page_Load(object sender, EventArgs e)
	{
		base.Page_Load(sender, e);
		String strCulture;
		strCulture = Session["Session_ActiveLanguage"].ToString();
		// The resource set is chosen by the active language held in session. A missing
		// Session_ActiveLanguage key throws on ToString here, before any control is touched.
		rm = new ResourceManager(strCulture, System.Reflection.Assembly.Load("App_GlobalResources"));
		ci = Thread.CurrentThread.CurrentCulture;
		LoadStrings(ci);
		if (!Page.IsPostBack)
		{
			// Defaults are written only on the first request, so dates the user edits survive
			// postbacks.
			txtFromDate.Text = Convert.ToDateTime(Session["SearchFromDate"].ToString()).ToString(Session["MDateFormat"].ToString());
			txtToDate.Text = Convert.ToDateTime(DateTime.Now.ToShortDateString()).ToString(Session["MDateFormat"].ToString());
		}
		gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
		strFromdate = txtFromDate.Text;
		strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
		strTodate = txtToDate.Text;
		strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
	}

	public void ValidateFromDate(object s, ServerValidateEventArgs e)
	{
		try
		{
			strFromdate = txtFromDate.Text;
			gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
			strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
			DateTime DtActualDate;
			DateTime DtTemp;
			TimeSpan TsDays;
			int TotalDays;
			// TotalDays is the whole-day difference from today's date. A from-date one day after
			// today gives 1 and is rejected. Today or any earlier day gives 0 or less and passes.
			// If conversion or parsing throws, the handler returns without changing e.IsValid.
			DtActualDate = Convert.ToDateTime(DateTime.Today.Date.ToString("MM/dd/yyyy"));
			DtTemp = DateTime.Parse(strFromdate);
			TsDays = DtTemp.Subtract(DtActualDate);
			TotalDays = TsDays.Days;
			if (TotalDays <= 0)
			{
				e.IsValid = true;
			}
			else
			{
				Message(rm.GetString("Alert_SelectvalidFromDate", ci));
				e.IsValid = false;
			}
		}
		catch (Exception Ex)
		{
		}
	}

	public void ValidateToDate(object s, ServerValidateEventArgs e)
	{
		try
		{
			gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
			strTodate = txtToDate.Text;
			strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
			DateTime DtActualDate;
			DateTime DtTemp;
			TimeSpan TsDays;
			int TotalDays;
			DtActualDate = Convert.ToDateTime(DateTime.Today.Date.ToString("MM/dd/yyyy"));
			DtTemp = DateTime.Parse(strTodate);
			TsDays = DtTemp.Subtract(DtActualDate);
			TotalDays = TsDays.Days;
			if (TotalDays <= 0)
			{
				e.IsValid = true;
			}
			else
			{
				Message(rm.GetString("Alert_SelectvalidToDate", ci));
				e.IsValid = false;
			}
		}
		catch (Exception Ex)
		{
		}
	}

	public void CompareDate(object s, ServerValidateEventArgs e)
	{
		try
		{
			strFromdate = txtFromDate.Text;
			strTodate = txtToDate.Text;
			gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
			strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
			strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
			DateTime DtTo = DateTime.Parse(strTodate);
			DateTime DtFrom = DateTime.Parse(strFromdate);
			TimeSpan TsDays = DtTo.Subtract(DtFrom);
			int TotalDays = TsDays.Days;
			// Equal dates give 0 and pass. A to-date two days before the from-date gives -2 and
			// fails.
			if (TotalDays >= 0)
			{
				e.IsValid = true;
			}
			else
			{
				Message(rm.GetString("Msg_SelectvaliddatecomparewithFromdate", ci));
				e.IsValid = false;
			}
		}
		catch (Exception Ex)
		{
		}
	}

	protected void btn_View_Click(object sender, EventArgs e)
	{
		try
		{
			if (Page.IsValid)
			{
				DataTable dtHdr = new DataTable();
				dtHdr = hdrTable.CreateHeader();
				dtHdr.TableName = "Header";
				DataRow drHN = dtHdr.NewRow();
				drHN["Link"] = 1;
				drHN["Hdr1"] = "Contoso Pharma Corp";
				drHN["Hdr2"] = "CONTOSO";
				drHN["Address1"] = "HeadOffice";
				drHN["Address2"] = "Springfield";
				drHN["ReportName"] = "Early Exit Report";
				// Header dates are shown as dd-MMM-yyyy. An empty box leaves an empty string
				// instead of parsing.
				if (txtFromDate.Text != "")
				{
					DateTime sFromDate;
					sFromDate = DateTime.Parse(strFromdate);
					drHN["FromDate"] = sFromDate.ToString("dd-MMM-yyyy");
				}
				else
				{
					drHN["FromDate"] = "";
				}
				if (txtToDate.Text != "")
				{
					DateTime DtTodate;
					DtTodate = DateTime.Parse(strTodate);
					drHN["ToDate"] = DtTodate.ToString("dd-MMM-yyyy");
				}
				else
				{
					drHN["ToDate"] = "";
				}
				dtHdr.Rows.Add(drHN);
				String FDate = "";
				String TDate = "";
				if (txtFromDate.Text != "")
				{
					FDate = strFromdate;
				}
				if (txtToDate.Text != "")
				{
					TDate = strTodate;
				}
				txtEmployeeName.Text.ToString();
				DataSet dsEarlyEx = new DataSet();
				int Status = 1;
				String strEmpNameCode;
				// Apostrophes are doubled before the name is passed to SelectEmpSchedule.
				strEmpNameCode = txtEmployeeName.Text.Replace("'", "''");
				// The organisation level chosen earlier is read from session here. It is cleared
				// right after, so each selection applies to one report only.
				dsEarlyEx = rptEmp.SelectEmpSchedule(FDate, TDate, "", Status, strEmpNameCode, (int)Convert.ToInt16(Session["parentLevelId"]));
				int intLevelId = Convert.ToInt16(Session["parentLevelId"]);
				int intParentLevelId = intLevelId;
				Session["parentLevelId"] = null;
				// Level 0 becomes 1 for the parent-level lookup. intParentLevelId keeps the
				// original value to decide below whether a header is fetched.
				if (intLevelId == 0)
					intLevelId = 1;

				int headerID;
				headerID = 0;

				org_levelsEventData objOrgLevelsHeader = new org_levelsEventData();
				objOrgLevelsHeader.GetOrgParentLevels_FromID(intLevelId);
				DataSet dsOrgLevelsHeader = new DataSet();
				dsOrgLevelsHeader = objOrgLevelsHeader.GetOrgParentLevels();
				if (dsOrgLevelsHeader.Tables[0].Rows.Count > 0)
				{
					headerID = Convert.ToInt16(dsOrgLevelsHeader.Tables[0].Rows[0]["levelID"]);
				}

				DataSet dsReportHeader = new DataSet();
				DataTable dsOrgHeader = new DataTable();

				// A header is fetched only for a real parent level. Otherwise an empty table is
				// stored, so the reportHeader key is always replaced.
				if (intParentLevelId != 0)
				{
					dsOrgHeader = rptEmp.getHeader(headerID);
					Session["reportHeader"] = dsOrgHeader;
				}
				else
				{
					Session["reportHeader"] = dsOrgHeader;
				}
				Session["parentLevelId"] = null;

				DataTable dsNew = new DataTable();
				String finalMessage;
				// With no table or no rows, an alert is registered and the method returns before
				// the Hdr, Source and Path session keys are written.
				if ((dsEarlyEx.Tables["Table"] == null) || (dsEarlyEx.Tables["Table"].Rows.Count == 0))
				{
					finalMessage = "<script language='javascript'>";
					finalMessage = finalMessage + "alert('" + rm.GetString("Alert_Thereisnorecord", ci) + "');";
					finalMessage = finalMessage + "</script>";
					Page.RegisterStartupScript("Display Message", finalMessage);
					return;
				}
				dsNew = dsEarlyEx.Tables["Table"].Copy();
				// Every data row gets Link = 1, the same value as the single header row.
				DataColumn dc = new DataColumn("Link", Type.GetType("System.Int32"));
				dsNew.Columns.Add(dc);
				for (int cnt = 0; cnt < dsNew.Rows.Count; cnt++)
				{
					dsNew.Rows[cnt]["Link"] = 1;
				}
				// The viewer page reads header, data and the .rpt path from these session keys.
				// They must be set before the script below opens it.
				Session["Hdr"] = dtHdr;
				Session["Source"] = dsNew;
				Session["Path"] = Server.MapPath("employeeSchedule.rpt");
				String sScript;
				String rptName = "TA_UI_Report_ReportViewer.aspx";
				sScript = "<script language='javascript'>";
				sScript = sScript + "window.open('" + rptName + "');";
				sScript = sScript + "</script>";
				Response.Write(sScript);
			}
		}
		catch (Exception ex)
		{
			System.Diagnostics.Trace.TraceError(ex.ToString());
			Message("Unable to open the report.");
		}
	}
	private void LoadStrings(CultureInfo ci)
	{
		btn_View.Text = rm.GetString("btn_View", ci);
		reqToDate.ErrorMessage = rm.GetString("Alert_PleaseselectToDate", ci);
		reqFromDate.ErrorMessage = rm.GetString("Alert_PleaseselectFromDate", ci);
	}
}
