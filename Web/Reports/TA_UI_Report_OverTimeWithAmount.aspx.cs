/*
 * Runs the overtime-with-amount report filter page. It localizes the captions and client alert
 * texts, and on first load it fills the shift, category, type and designation lists. When View is
 * clicked it opens the report viewer in a new window and passes the chosen filters in the query
 * string. Page_Load runs on every request before any click handler, and it recomputes the
 * converted from and to dates and the individual-user flag into fields. The validators and
 * btn_View_Click then read those fields. Individual users see no employee filters, and their own
 * employee code comes from the session instead.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Threading;
using System.Resources;
using System.Globalization;

public partial class Reports_TA_UI_Report_OverTimeWithAmount : Base.BasePage
{
	Cls_CheckUser objCheckUser = new Cls_CheckUser();
	DataSet ds_Checkuser = new DataSet();
	GetReports rptEmp = new GetReports();
	Rpt_Common rptcommon = new Rpt_Common();
	cls_Common objCommon = new cls_Common();
	/// <summary>
	/// Resource set named after the session's active language. Page_Load creates it before
	/// LoadStrings and fillShift, which both read it.
	/// </summary>
	private ResourceManager rm;
	/// <summary>
	/// Holds the from date after DateConvertion from MDateFormat. Page_Load sets it on every
	/// request, and the validators set it again, so it always follows the current text box.
	/// </summary>
	private String strFromdate;
	private String gstrDateFormat;
	private String strTodate;
	private CultureInfo ci;
	/// <summary>
	/// Result of CheckIndividualUser for the session's user group. A value of 1 or more limits the
	/// report to the user's own employee code.
	/// </summary>
	int intIndividualUser;
	EmployeeEventData objEmployee = new EmployeeEventData();

	protected override void Page_Load(object sender, EventArgs e)
	{
		base.Page_Load(sender, e);
		if (!Page.IsPostBack)
		{
			base.CheckPages(0);
			ddlShift.Focus();
		}
		String strCulture;
		// Requires Session_ActiveLanguage to be set, because ToString is called on it directly.
		strCulture = Session["Session_ActiveLanguage"].ToString();

		rm = new ResourceManager(strCulture, System.Reflection.Assembly.Load("App_GlobalResources"));
		ci = Thread.CurrentThread.CurrentCulture;
		LoadStrings(ci);
		String script;
		script = "";
		script += "<script language='javascript'>";
		// The localized texts are passed as positional arguments to the client functions, so
		// reordering them changes which message the client shows for each check.
		script = script + "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
		script = script + "SetAlertMessages('" + rm.GetString("Alert_EnterValidFromDate", ci) + "','" + rm.GetString("Alert_EnterValidToDate", ci) + "');";

		script = script + "SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "','" + rm.GetString("Alert_Validdatemonthfourdigit", ci) + "','" + rm.GetString("Alert_Invalidyearentry", ci) + "','" + rm.GetString("Alert_Invalidmonthentry", ci) + "','" + rm.GetString("Alert_Invaliddateentry", ci) + "','" + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "','" + rm.GetString("Alert_Entertime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "','" + rm.GetString("Alert_Invalidtimeformat1", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "');";
		script += "</script>";

		Page.RegisterStartupScript("SetAlertMessages", script);
		// UserRights runs on every request and can redirect away before the rest of Page_Load
		// runs.
		UserRights();
		if (!IsPostBack)
		{
			Hidden1.Value = Session["IDateFormat"].ToString();
			BindingEmployeeCategoryandType();
			FillDesignation();
			ddlDesignation.PreRender += new EventHandler(LB_PreRender);
			// The from date defaults to the session's SearchFromDate and the to date to today,
			// both shown in MDateFormat. This happens only on first load so that user edits
			// survive postbacks.
			txtFromDate.Text = Convert.ToDateTime(Session["SearchFromDate"].ToString()).ToString(Session["MDateFormat"].ToString());
			txtToDate.Text = Convert.ToDateTime(DateTime.Now.ToShortDateString()).ToString(Session["MDateFormat"].ToString());
			fillShift();
		}
		// Evaluated on every request because the page object and its fields are rebuilt for each
		// request, and btn_View_Click reads this flag.
		intIndividualUser = objCheckUser.CheckIndividualUser(Session["UserGroupName"].ToString());
		if (intIndividualUser >= 1)
		{
			PlaceHolderOverTime.Controls.Clear();
			divEmployeeDetails.Visible = false;
			lblEmpSwipe.Visible = false;
			txtSwipeCard.Visible = false;
		}
		gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
		// These conversions run before any click handler, so btn_View_Click can use strFromdate
		// and strTodate without converting again.
		strFromdate = txtFromDate.Text;
		strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
		strTodate = txtToDate.Text;
		strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
		//Check for License

		int intCheckLicense;
		intCheckLicense = 0;
		intCheckLicense = objCommon.CheckPageExistsInLicense(97);
		// A result of 0 from the license check hides the status filter row.
		if (intCheckLicense == 0)
		{
			trStatus.Visible = false;
		}
	}

	/// <summary>
	/// Binds designation titles only when the query returns rows. It then gives every item a title
	/// tooltip equal to its text. A null data set leaves the list untouched.
	/// </summary>
	private void FillDesignation()
	{
		DataSet ds;
		ds = new DataSet();
		ds = objEmployee.select_CommonDesignation();
		if (ds != null)
		{
			if (ds.Tables[0].Rows.Count > 0)
			{
				ddlDesignation.DataSource = ds;
				ddlDesignation.DataTextField = "TitleName";
				ddlDesignation.DataValueField = "TitleId";
				ddlDesignation.DataBind();
			}
			ds.Dispose();

			foreach (ListItem li in ddlDesignation.Items)
			{
				li.Attributes.Add("title", li.Text);
			}
		}
	}

	/// <summary>
	/// Binds the category list and then the type list in the same way, each on its own. A null or
	/// empty result for one does not affect the other.
	/// </summary>
	private void BindingEmployeeCategoryandType()
	{
		DataSet ds;
		ds = new DataSet();
		ds = objEmployee.SelectCategoryDetailsEmployee("");
		if (ds != null)
		{
			if (ds.Tables[0].Rows.Count > 0)
			{
				ddlEmpCatagory.DataSource = ds;
				ddlEmpCatagory.DataTextField = "CategoryName";
				ddlEmpCatagory.DataValueField = "CategoryId";
				ddlEmpCatagory.DataBind();
			}
			ds.Dispose();
			foreach (ListItem li in ddlEmpCatagory.Items)
			{
				li.Attributes.Add("title", li.Text);
			}
		}

		DataSet ds1;
		ds1 = new DataSet();
		ds1 = objEmployee.SelectTypeDetailsEmployee("");
		if (ds1 != null)
		{
			if (ds1.Tables[0].Rows.Count > 0)
			{
				ddlEmpType.DataSource = ds1;
				ddlEmpType.DataTextField = "TypeName";
				ddlEmpType.DataValueField = "TypeId";
				ddlEmpType.DataBind();
			}
			ds1.Dispose();
			foreach (ListItem lin in ddlEmpType.Items)
			{
				lin.Attributes.Add("title", lin.Text);
			}
		}
	}
	/// <summary>
	/// Before binding, replaces the literal shift name No Shift with its localized caption. It then
	/// always inserts an All item with value 0 at the top, even if no shifts came back, and View
	/// sends that 0 as shft.
	/// </summary>
	public void fillShift()
	{
		ShiftEvenData ObjShiftEventData = new ShiftEvenData();
		DataSet ds = new DataSet();
		String strUserGroupType = string.Empty;

		ds = ObjShiftEventData.SelectShift(Session["UserGroupName"].ToString(), Convert.ToString(Session["LevelRights"]), 0);
		foreach (DataRow dr in ds.Tables[0].Rows)
		{
			switch (dr["Shift_Name"].ToString())
			{
				case "No Shift":
					dr["Shift_Name"] = rm.GetString("Caption_NoShift", ci);
					break;
				default:
					break;
			}
		}
		if (ds.Tables[0].Rows.Count > 0)
		{
			ddlShift.DataSource = ds;
			ddlShift.DataTextField = "Shift_Name";
			ddlShift.DataValueField = "Shift_Id";
			ddlShift.DataBind();
		}

		ListItem li = new ListItem();
		li.Value = "0";
		li.Text = rm.GetString("ExportData_All", ci);
		ddlShift.Items.Insert(0, li);
		foreach (ListItem li1 in ddlShift.Items)
		{
			li1.Attributes.Add("title", li1.Text);
		}
	}

	/// <summary>
	/// Checks on the server that the from date is not after today: the converted date minus today,
	/// in whole days, must be 0 or less. Example: with today as the 10th, a from date of the 12th
	/// gives 2 and fails with a message, while the 10th gives 0 and passes. If conversion or
	/// parsing throws, the exception is caught and IsValid keeps the value it came in with.
	/// </summary>
	public void ValidateFromDate(object s, ServerValidateEventArgs e)
	{
		try
		{
			//To Validate From Date with actual Date
			strFromdate = txtFromDate.Text;
			gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
			strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
			DateTime DtActualDate;
			TimeSpan TsDays;
			//Checking for From Date greater than the Actual Date
			DtActualDate = Convert.ToDateTime(DateTime.Today.Date);
			DateTime DtTemp = DateTime.Parse(strFromdate);
			TsDays = DtTemp.Subtract(DtActualDate);
			int TotalDays = TsDays.Days;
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

	/// <summary>
	/// Applies the same not-after-today rule as ValidateFromDate to the to date.
	/// </summary>
	public void ValidateToDate(object s, ServerValidateEventArgs e)
	{
		try
		{
			//To Validate To Date with actual Date
			gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
			strTodate = txtToDate.Text;
			strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
			DateTime DtActualDate;
			TimeSpan TsDays;
			//Checking for To Date greater than the Actual Date
			DtActualDate = Convert.ToDateTime(DateTime.Today.Date);
			DateTime DtTemp = DateTime.Parse(strTodate);
			TsDays = DtTemp.Subtract(DtActualDate);
			int TotalDays = TsDays.Days;
			if (TotalDays <= 0)
			{
				e.IsValid = true;
			}
			else
			{
				Message(rm.GetString("Alert_EnterValidToDate", ci));
				e.IsValid = false;
			}
		}
		catch (Exception Ex)
		{
		}
	}

	/// <summary>
	/// Passes when the to date is on or after the from date. A from date of the 15th and a to date
	/// of the 14th give -1 days and fail, while equal dates give 0 and pass. It also refreshes
	/// strFromdate and strTodate.
	/// </summary>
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

	/// <summary>
	/// Expects ddlOTStatus to hold at least five items, ddlGender three, and the other lists at
	/// least one. Otherwise the Items indexer throws.
	/// </summary>
	private void LoadStrings(CultureInfo ci)
	{
		btn_View.Text = rm.GetString("btn_View", ci);
		lblOverTimeReport.Text = rm.GetString("Over_TimeWithAmount", ci);
		lblShift.Text = rm.GetString("Menu_Reports_Shift", ci);
		lblEmployeeName.Text = rm.GetString("email_EmployeeName", ci);
		lblEmployeeId.Text = rm.GetString("email_EmployeeId", ci);
		lblEmpCategory.Text = rm.GetString("Master_Category", ci);
		lblEmpType.Text = rm.GetString("Master_Type", ci);
		lblTimePeriod.Text = rm.GetString("Reports_TimePeriod", ci);
		lblFrom.Text = rm.GetString("email_FromDate", ci);
		lblTo.Text = rm.GetString("email_ToDate", ci);
		lblStatus.Text = rm.GetString("email_Status", ci);
		lblEmpSwipe.Text = rm.GetString("TerminalDataType_Card_No", ci);
		ddlOTStatus.Items[0].Text = rm.GetString("ExportData_All", ci);
		ddlOTStatus.Items[1].Text = rm.GetString("btn_Approved", ci);
		ddlOTStatus.Items[2].Text = rm.GetString("btn_Forwarded", ci);
		ddlOTStatus.Items[3].Text = rm.GetString("btn_Pending", ci);
		ddlOTStatus.Items[4].Text = rm.GetString("btn_Reject", ci);
		RequiredFieldValidator1.ErrorMessage = rm.GetString("Alert_SelectShift", ci);
		reqFromDate.ErrorMessage = rm.GetString("Alert_PleaseselectFromDate", ci);
		reqToDate.ErrorMessage = rm.GetString("Alert_PleaseselectToDate", ci);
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
	/// Shows View when viewPrv is null or 1 and hides it for any other value. If checkRights
	/// returns no row, the user is sent to the reports landing page.
	/// </summary>
	private void UserRights()
	{
		ds_Checkuser = objCheckUser.checkRights(36, Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");
		if (ds_Checkuser.Tables[0].Rows.Count > 0)
		{
			if ((ds_Checkuser.Tables[0].Rows[0]["viewPrv"] == System.DBNull.Value) || Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1)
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
			Response.Redirect("ReportsLandingPage.aspx");
		}
	}
	/// <summary>
	/// Adds the title tooltips to the designation items again just before rendering. It is attached
	/// only on first load.
	/// </summary>
	private void LB_PreRender(object sender, EventArgs e)
	{
		foreach (ListItem li in ddlDesignation.Items)
		{
			li.Attributes.Add("title", li.Text);
		}
	}

	/// <summary>
	/// Runs only when every validator passed. It writes a window.open script straight into the
	/// response. Any exception is traced and replaced by a generic message, for example when a
	/// dropdown value that is not a number fails Convert.
	/// </summary>
	protected void btn_View_Click(object sender, EventArgs e)
	{
		String selectedstatus = "All";
		try
		{
			if (Page.IsValid)
			{
				String FDate;
				String TDate;
				String nodes;
				FDate = "";
				TDate = "";
				// An empty text box sends an empty date. Otherwise the date already converted in
				// Page_Load is used.
				if (txtFromDate.Text != "")
				{
					FDate = strFromdate;
				}
				if (txtToDate.Text != "")
				{
					TDate = strTodate;
				}
				// Maps the status dropdown value onto one of four fixed words. Any other value,
				// including the All item, becomes All.
				if (ddlOTStatus.SelectedValue == "Approved")
				{
					selectedstatus = "Approved";
				}
				else if (ddlOTStatus.SelectedValue == "Forwarded")
				{
					selectedstatus = "Forwarded";
				}
				else if (ddlOTStatus.SelectedValue == "Pending")
				{
					selectedstatus = "Pending";
				}
				else if (ddlOTStatus.SelectedValue == "Rejected")
				{
					selectedstatus = "Rejected";
				}
				else
				{
					selectedstatus = "All";
				}
				String strEmpNameCode = string.Empty;
				String strEmpName = string.Empty;
				String strshift = string.Empty;
				String empCode = string.Empty;
				// Individual users are limited to their own employee code from the session, with
				// no name or level filter.
				if (intIndividualUser >= 1)
				{
					strEmpName = string.Empty;
					nodes = string.Empty;
					empCode = Convert.ToString(Session["EmployeeCodeId"]);
				}
				else
				{
					txtEmployeeName.Text.ToString();
					empCode = txtEmployeeId.Text.Trim().ToString();
					// Single quotes are doubled and spaces become %, so O'Neil Smith is sent as
					// O''Neil%Smith. nodes holds the level list that getNodes builds from the
					// session's parent level and level rights.
					strEmpName = txtEmployeeName.Text.Replace("'", "''");
					strEmpName = strEmpName.Replace(' ', '%');
					nodes = rptcommon.getNodes((int)Convert.ToInt16(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));
				}
				String reportType;
				reportType = string.Empty;
				// reportType stays empty when neither Details nor Summary is checked.
				if (rbtnDetails.Checked == true)
				{
					reportType = "Details";
				}
				else if (rbtnSummary.Checked == true)
				{
					reportType = "Summary";
				}
				StringBuilder sb = new StringBuilder();
				sb.Append("<script language='javascript'>");
				// Free-text values are URL-encoded. Shift, category, type and designation go
				// through Convert, so they are sent as plain numbers and the popup opens at a
				// fixed size.
				sb.Append("window.open('TA_UI_Report_ReportViewer.aspx?ReportName=OverTimewithAmount&dtFrom=" + HttpUtility.UrlEncode(FDate) + "&dtTo=" + HttpUtility.UrlEncode(TDate) + "&empid=" + HttpUtility.UrlEncode(empCode) + "&shft=" + Convert.ToInt16(ddlShift.SelectedValue) + "&EmpName=" + HttpUtility.UrlEncode(strEmpName) + "&Level=" + HttpUtility.UrlEncode(nodes) + "&EmpCategory=" + Convert.ToInt32(ddlEmpCatagory.SelectedValue) + "&EmpType=" + Convert.ToInt32(ddlEmpType.SelectedValue) + "&ParentLevelId=" + Convert.ToInt16(Session["parentLevelId"]).ToString() + "&UserGroupName=" + HttpUtility.UrlEncode(Session["UserGroupName"].ToString()) + "&GradeLevel=" + HttpUtility.UrlEncode(Convert.ToString(Session["GradeLevel"])) + "&Status=" + selectedstatus + "&SwipeCard=" + HttpUtility.UrlEncode(txtSwipeCard.Text.ToString().Trim().Replace("'", "''")) + "&Designation=" + Convert.ToInt32(ddlDesignation.SelectedValue) + "&Gender=" + HttpUtility.UrlEncode(ddlGender.SelectedValue) + "&OverTimeReportType=" + reportType + "','','left=10px, top=60px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');");
				sb.Append("</script>");
				Response.Write(sb);
			}
		}
		catch (Exception Ex)
		{
			System.Diagnostics.Trace.TraceError(Ex.ToString());
			Message("Unable to open the report.");
		}
	}
}
