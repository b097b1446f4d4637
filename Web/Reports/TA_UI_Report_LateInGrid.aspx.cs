/*
 * Shows a grid of late arrivals for a set of employee filters or, when four session values are all
 * set, switches to a reason-entry form for a late entry, an absence or an early exit. Page_Load
 * runs first on every request, postbacks included: it checks view rights, reads filters from the
 * query string and the mode values from session, then binds either the report grid or one of three
 * email grids. A save handler copies its grid's labels into session, and EmailSend reads those
 * keys, fills an email template, mails one of two addresses and records the reason as Forwarded or
 * Pending. The View and export buttons work only on the report grid and its filters.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Data;
using System.Text;
using System.Globalization;
using System.Threading;
using System.Resources;
using System.Reflection;
using DevExpress.Web;
using System.Net.Mail;



using System.Drawing.Printing;

public partial class Reports_TA_UI_Report_LateInGrid : Base.BasePage
{
    /// <summary>
    /// One GetReports type backs several fields: rptEmp loads both the report grid and the email
    /// grids, LateUpdate writes the reason status at the end of EmailSend, and getMail reads the
    /// address rows that EmailSend uses.
    /// </summary>
    GetReports rptEmp = new GetReports();
    GetReports LateUpdate = new GetReports();
    GetReports getMail = new GetReports();
    GetReports EarlyUpdate = new GetReports();
    GetReports AbsentUpdate = new GetReports();
    /// <summary>
    /// Used once, in Page_Load, to turn the parent level and the session's LevelRights into the
    /// levelID passed to the report query.
    /// </summary>
    Rpt_Common rptcommon =new Rpt_Common();

    /// <summary>
    /// Holds the result of UserRights; only table 0, row 0 and its viewPrv column are read.
    /// </summary>
    DataSet ds_Checkuser = new DataSet();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();

    /// <summary>
    /// A new page object serves every request, so these filter fields start empty each time and
    /// Page_Load refills them from the query string before any click handler runs.
    /// </summary>
    string EmpID = string.Empty;
    LeaveApplicationEventData objLeaveApplicationEventData = new LeaveApplicationEventData();
    bool blnCheckEmail = true, blnCheckSMS = true;
    cls_Common objClassCommon = new cls_Common();

    string levelID = string.Empty;
    string from = string.Empty;
    string to = string.Empty;
    string Empname = string.Empty;
    string userGroupName = string.Empty;
    string gradeLevel = string.Empty;
    string strReportType = string.Empty;
    string ParentLevelid = string.Empty;
    string strSwipeCard = string.Empty;
    string Designation = string.Empty;
    string Gender = string.Empty;
    int shiftID, employeeCategory, employeeType;
    string source_Language;
    cls_Common objCommon = new cls_Common();
    /// <summary>
    /// rm is created in Page_Load from the language name kept in session and is read by LoadStrings
    /// and by EmailSend; ci is the thread culture and picks which localized value rm returns.
    /// </summary>
    System.Resources.ResourceManager rm;
    System.Globalization.CultureInfo ci;
    System.Globalization.CultureInfo objCultureInfo;

    long EmpAutoID = 0;
    /// <summary>
    /// Unlike the filters, these four come from session; when all are non-empty Page_Load takes
    /// reason-entry mode, and EmailSend builds its routing, subject and link from them.
    /// </summary>
    string hdnEmpID = "";
    string HdnReportName = "";
    string HdnFrom = "";
    string HdnTo = "";

    /// <summary>
    /// There is no IsPostBack check, so this runs in full before every button handler: on a save
    /// click the email grid has just been rebound from the database when the handler reads its
    /// rows, and on an export grv_LateIn has just been bound with the current filters.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.CheckPages(0);
        objCommon.menu("Others", "37");
        // The rights check comes first, so a user with no rights row is redirected before any
        // filter is read or any grid is bound.
        UserRights();

        // Session values go through Convert.ToString(object), so a missing key gives an empty
        // string; the language name is used as the resource base name inside the
        // App_GlobalResources assembly.
        string resSessionValue = System.Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new System.Resources.ResourceManager(resSessionValue, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;

        site.SiteMapProvider =  System.Convert.ToString(Session["SiteMapProvider"]);

        base.Page_Load(sender, e);
        hdnLink.Value = System.Convert.ToString(Request.QueryString["link"]);

        // The grid stylesheet path comes from session; a missing key gives an empty path.
        grv_LateIn.Styles.CssFilePath = System.Convert.ToString(Session["GridCSS"]);

        // LoadStrings sets lblLateEntry to the report title here; the reason-entry branches below
        // run later and overwrite that text, so in reason-entry mode their fixed text is what
        // shows.
        LoadStrings(ci);
        // Query values are strings, so Convert.ToString(string) keeps a missing value as null; the
        // numeric conversions below turn null into 0 but throw FormatException on empty or
        // non-numeric text.
        this.EmpID = System.Convert.ToString(Request.QueryString["EmpID"]);
        shiftID = System.Convert.ToInt32(Request.QueryString["Shift"]);
        from = System.Convert.ToString(Request.QueryString["From"]);
        to = System.Convert.ToString(Request.QueryString["To"]);
        Empname = System.Convert.ToString(Request.QueryString["EmpName"]);
        ParentLevelid = System.Convert.ToString(Request.QueryString["ParentLevelId"]);
        // Convert.ToInt16 limits the parent level to -32768 through 32767 and throws
        // OverflowException outside that range; a missing value becomes 0 before getNodes sees it.
        levelID = rptcommon.getNodes(Convert.ToInt16(ParentLevelid), System.Convert.ToString(Session["LevelRights"]));

        employeeCategory = System.Convert.ToInt32(Request.QueryString["employeeCategory"]);
        employeeType = System.Convert.ToInt32(Request.QueryString["employeeType"]);
        userGroupName = System.Convert.ToString(Request.QueryString["userGroupName"]);
        gradeLevel = System.Convert.ToString(Request.QueryString["gradeLevel"]);
        strReportType = System.Convert.ToString(Request.QueryString["ReportType"]);
        strSwipeCard = System.Convert.ToString(Request.QueryString["SwipeCard"]);
        Designation = System.Convert.ToString(Request.QueryString["Designation"]);
        Gender = System.Convert.ToString(Request.QueryString["Gender"]);
        EmpAutoID = System.Convert.ToInt64(Request.QueryString["EmpAutoID"]);

        // These keys are read fresh on every request, so the mode holds for as long as the session
        // keeps all four values.
        hdnEmpID = System.Convert.ToString(Session["hdnEmpID"]);
        HdnReportName = System.Convert.ToString(Session["HdnReportName"]);
        HdnFrom = System.Convert.ToString(Session["HdnFrom"]);
        HdnTo = System.Convert.ToString(Session["HdnTo"]);

        // The date pattern is used only by the late-entry email grid. The session's upper-case
        // form is mapped to a .NET custom pattern, so MM/DD/YYYY becomes MM/dd/yyyy; any other
        // value, empty included, falls back to dd/MMM/yyyy with the month abbreviation.
        string iDateFormat = System.Convert.ToString(Session["IDateFormat"]);
        string iTimeFormat = System.Convert.ToString(Session["ITimeFormat"]);

        if (iDateFormat == "MM/DD/YYYY")
        {
            iDateFormat = "MM/dd/yyyy";
        }
        else if (iDateFormat == "DD/MM/YYYY")
        {
            iDateFormat = "dd/MM/yyyy";
        }
        else
        {
            iDateFormat = "dd/MMM/yyyy";
        }

        // The non-short-circuit & evaluates all four comparisons, and the outcome matches &&
        // because string comparisons have no side effects. A report name other than the three
        // handled below hides the report controls but binds no email grid, leaving those controls
        // as the markup sets them.
        if (hdnEmpID != "" & HdnReportName != "" & HdnFrom != "" & HdnTo != "")
        {
            // Asks the UpdatePanel to send its content on a partial postback as well.
            UpdatePanel1.Update();
           
            // The report-mode buttons and grid are hidden, so only the reason form and its grid
            // show.
            btn_View.Visible = false;
            lnktbnexcel.Visible = false;
            lnkbtnpdf.Visible = false;
            btnCustWindow.Visible = false;
            btnBack.Visible = false;
            grv_LateIn.Visible = false;

            if (HdnReportName == "Absent" )
            {
                DataSet dsLate = new DataSet();
                // All three modes call the same query and pass the mode name; each branch then
                // reads the columns it expects from the first table, so a column missing from that
                // table makes the row indexer throw ArgumentException.
                dsLate = rptEmp.SelectAbsentForEmailNotification(hdnEmpID, HdnFrom, HdnReportName, "");
                // The rows are copied into a new table so that ShiftDate can be held as formatted
                // text rather than as the stored date value.
                DataTable dsLate1 = new DataTable();

                // EmailtriggetID and EmployeeID are typed as Int32, and the rest as strings,
                // because the grid only displays them as label text.
                dsLate1.Columns.Add("EmailtriggetID", typeof(Int32));
                dsLate1.Columns.Add("EmployeeID", typeof(System.Int32));
                dsLate1.Columns.Add("Employee_Code_Id", typeof(string));
                dsLate1.Columns.Add("Employee_Name", typeof(string));
                dsLate1.Columns.Add("ShiftDate", typeof(string));
                dsLate1.Columns.Add("AbsentAN", typeof(string));
                dsLate1.Columns.Add("AbsentFN", typeof(string));
                dsLate1.Columns.Add("Reason", typeof(string));

                // Source rows map one to one. A DBNull in EmailtriggetID, EmployeeID or ShiftDate
                // makes the Convert call throw InvalidCastException, while DBNull in a text column
                // becomes an empty string.
                for (int i = 0; i < dsLate.Tables[0].Rows.Count; i++)
                {
                    DataRow dr1 = dsLate1.NewRow();
                    dr1["EmailtriggetID"] = System.Convert.ToInt32(dsLate.Tables[0].Rows[i]["EmailtriggetID"]);
                    dr1["EmployeeID"] = System.Convert.ToInt32(dsLate.Tables[0].Rows[i]["EmployeeID"]);
                    dr1["Employee_Code_Id"] = System.Convert.ToString(dsLate.Tables[0].Rows[i]["Employee_Code_Id"]);
                    dr1["Employee_Name"] = System.Convert.ToString(dsLate.Tables[0].Rows[i]["Employee_Name"]);
                    // Absent dates always use day/month/year here, whatever IDateFormat holds; for
                    // example, a shift on day 3 of month 7 shows as 03/07 followed by the
                    // four-digit year.
                    dr1["ShiftDate"] = System.Convert.ToDateTime(dsLate.Tables[0].Rows[i]["ShiftDate"]).ToString("dd/MM/yyyy");
                    dr1["AbsentAN"] = System.Convert.ToString(dsLate.Tables[0].Rows[i]["AbsentAN"]);
                    dr1["AbsentFN"] = System.Convert.ToString(dsLate.Tables[0].Rows[i]["AbsentFN"]);
                    dr1["Reason"] = System.Convert.ToString(dsLate.Tables[0].Rows[i]["Reason"]);
                    dsLate1.Rows.Add(dr1);
                }

                // The grid is rebound on every request in this mode, so the FindControl calls in
                // Btn_Absent_save_Click read these rows.
                GrvAbsents.DataSource = dsLate1;
                GrvAbsents.DataBind();
              

                // Only the Absent grid, its save button, TxtAbsent and lblReason2 stay visible;
                // the other two modes follow the same pattern with their own grid, button, text
                // box and label.
                Grv_LateIn_Email.Visible = false;
                GrvEarlyExitEmail.Visible = false;
                GrvAbsents.Visible = true;

                Btn_Absent_save.Visible = true;
                Btn_Late_save.Visible = false;
                Btn_Early_Save.Visible = false;
                TxtAbsent.Visible = true;
                TxtEarlyExit.Visible = false;
                TxtReason.Visible = false;
                lblReason3.Visible = false;
                lblReason2.Visible = true;
                lblReason1.Visible = false;
                lblLateEntry.Text = "";
                // Fixed English text, not a resource string, unlike the title that LoadStrings set
                // earlier.
                lblLateEntry.Text = "Absent Reason Entry";
            }
            else if (HdnReportName == "EarlyExit")
            {
                DataSet dsLate = new DataSet();
                dsLate = rptEmp.SelectAbsentForEmailNotification(hdnEmpID, HdnFrom, HdnReportName, "");
                DataTable dsLate1 = new DataTable();

                dsLate1.Columns.Add("EmailtriggetID", typeof(Int32));
                dsLate1.Columns.Add("EmployeeID", typeof(System.Int32));
                dsLate1.Columns.Add("Employee_Code_Id", typeof(string));
                dsLate1.Columns.Add("Employee_Name", typeof(string));
                dsLate1.Columns.Add("ShiftDate", typeof(string));
                dsLate1.Columns.Add("EarlyExit", typeof(string));
                dsLate1.Columns.Add("EarlyExitHrs", typeof(string));
                dsLate1.Columns.Add("Reason", typeof(string));

                for (int i = 0; i < dsLate.Tables[0].Rows.Count; i++)
                {
                    DataRow dr1 = dsLate1.NewRow();
                    dr1["EmailtriggetID"] = System.Convert.ToInt32(dsLate.Tables[0].Rows[i]["EmailtriggetID"]);
                    dr1["EmployeeID"] = System.Convert.ToInt32(dsLate.Tables[0].Rows[i]["EmployeeID"]);
                    dr1["Employee_Code_Id"] = System.Convert.ToString(dsLate.Tables[0].Rows[i]["Employee_Code_Id"]);
                    dr1["Employee_Name"] = System.Convert.ToString(dsLate.Tables[0].Rows[i]["Employee_Name"]);
                    // The same fixed day/month/year pattern as the Absent branch, not the
                    // session's date format.
                    dr1["ShiftDate"] = System.Convert.ToDateTime(dsLate.Tables[0].Rows[i]["ShiftDate"]).ToString("dd/MM/yyyy");
                    dr1["EarlyExit"] = System.Convert.ToString(dsLate.Tables[0].Rows[i]["EarlyExit"]);
                    dr1["EarlyExitHrs"] = System.Convert.ToString(dsLate.Tables[0].Rows[i]["EarlyExitHrs"]);
                    dr1["Reason"] = System.Convert.ToString(dsLate.Tables[0].Rows[i]["Reason"]);
                    dsLate1.Rows.Add(dr1);
                }

                GrvEarlyExitEmail.DataSource = dsLate1;
                GrvEarlyExitEmail.DataBind();
              

                Grv_LateIn_Email.Visible = false;
                GrvEarlyExitEmail.Visible = true;
                GrvAbsents.Visible = false;

                Btn_Absent_save.Visible = false;
                Btn_Late_save.Visible = false;
                // Btn_Early_Save and TxtEarlyExit go with this grid; EmailSend picks the
                // early-exit wording from HdnReportName, not from which text box is visible.
                Btn_Early_Save.Visible = true;
                TxtAbsent.Visible = false;
                TxtEarlyExit.Visible = true;
                TxtReason.Visible = false;
                lblReason3.Visible = true;
                lblReason2.Visible = false;
                lblReason1.Visible = false;
                lblLateEntry.Text = "";
                lblLateEntry.Text = "Early Exit Reason Entry";
            }
            else if (HdnReportName == "LateEntry" )
            {
                DataSet dsLate = new DataSet();
                dsLate= rptEmp.SelectAbsentForEmailNotification(hdnEmpID, HdnFrom, HdnReportName,"");

                DataTable dsLate1 = new DataTable();

                dsLate1.Columns.Add("EmailtriggetID",typeof(Int32));
                dsLate1.Columns.Add("EmployeeID", typeof(System.Int32));
                dsLate1.Columns.Add("Employee_Code_Id", typeof(string));
                dsLate1.Columns.Add("Employee_Name", typeof(string));
                dsLate1.Columns.Add("ShiftDate", typeof(string));
                dsLate1.Columns.Add("LateEntry", typeof(string));  //Shift In Time
                dsLate1.Columns.Add("LateHrs", typeof(string));   //Late In Hours
                dsLate1.Columns.Add("Reason", typeof(string));

                for (int i = 0; i < dsLate.Tables[0].Rows.Count; i++)
                {
                    DataRow dr1 = dsLate1.NewRow();
                    dr1["EmailtriggetID"] = System.Convert.ToInt32(dsLate.Tables[0].Rows[i]["EmailtriggetID"]);
                    dr1["EmployeeID"] = System.Convert.ToInt32(dsLate.Tables[0].Rows[i]["EmployeeID"]);
                    dr1["Employee_Code_Id"] = System.Convert.ToString(dsLate.Tables[0].Rows[i]["Employee_Code_Id"]);
                    dr1["Employee_Name"] = System.Convert.ToString(dsLate.Tables[0].Rows[i]["Employee_Name"]);
                    // Only the late grid follows the session date pattern: with DD/MM/YYYY a shift
                    // on day 3 of month 7 shows as 03/07 plus the year, while an unset format
                    // gives the month abbreviation, such as 03/Jul plus the year in an English
                    // culture.
                    dr1["ShiftDate"] = System.Convert.ToDateTime(dsLate.Tables[0].Rows[i]["ShiftDate"]).ToString(iDateFormat);
                    dr1["LateEntry"] = System.Convert.ToString(dsLate.Tables[0].Rows[i]["LateEntry"]);
                    dr1["LateHrs"] = System.Convert.ToString(dsLate.Tables[0].Rows[i]["LateHrs"]);
                    dr1["Reason"] = System.Convert.ToString(dsLate.Tables[0].Rows[i]["Reason"]);
                    dsLate1.Rows.Add(dr1);
                }

                Grv_LateIn_Email.DataSource = dsLate1;
                Grv_LateIn_Email.DataBind();

                // The late grid goes with Btn_Late_save, TxtReason and lblReason1.
                Grv_LateIn_Email.Visible = true;
                GrvEarlyExitEmail.Visible = false;
                GrvAbsents.Visible = false;

                Btn_Absent_save.Visible = false;
                Btn_Late_save.Visible = true;
                Btn_Early_Save.Visible = false;
                TxtAbsent.Visible = false;
                TxtEarlyExit.Visible = false;
                TxtReason.Visible = true;
                lblReason3.Visible = false;
                lblReason2.Visible = false;
                lblReason1.Visible = true;
                lblLateEntry.Text = "";
                lblLateEntry.Text = "Late Reason Entry";
            }
            
        }
        else
        {
            // In report mode the query gets every filter, a fixed 1 and the raw MinExceptHours
            // text. Convert.ToInt32 on ParentLevelid and Designation gives 0 when the query value
            // is missing and throws FormatException on non-numeric text.
            grv_LateIn.DataSource = rptEmp.SelectLateInstanceReport(EmpID, levelID, from, to, Empname, shiftID, employeeCategory, employeeType, userGroupName, gradeLevel, strSwipeCard, Convert.ToInt32(ParentLevelid), Convert.ToInt32(Designation), Gender, EmpAutoID, 1, System.Convert.ToString(Request.QueryString["MinExceptHours"]));
            grv_LateIn.DataBind();
            // Every reason-entry control is hidden, so only the report grid and its buttons show.
            Grv_LateIn_Email.Visible = false;
            GrvEarlyExitEmail.Visible = false;
            GrvAbsents.Visible = false;

            Btn_Absent_save.Visible = false;
            Btn_Late_save.Visible = false;
            Btn_Early_Save.Visible = false;
            TxtAbsent.Visible = false;
            TxtEarlyExit.Visible = false;
            TxtReason.Visible = false;
            lblReason3.Visible = false;
            lblReason2.Visible = false;
            lblReason1.Visible = false;
        }

    }

    /// <summary>
    /// Looks up the rights for menu item 37 and the session's user group; a missing userGroup_Id
    /// converts to group 0, because Convert.ToInt32 of a null object is 0.
    /// </summary>
    private void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(37, System.Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");

        // With no rights row the user goes to the landing page in this folder; Response.Redirect
        // ends the request there, so the rest of Page_Load does not run.
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            // A DBNull viewPrv counts as allowed, the same as 1; any other number only hides the
            // View button, and the page still loads and binds its grid.
            if ((ds_Checkuser.Tables[0].Rows[0]["viewPrv"] == DBNull.Value || Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1))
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
    /// Page_Load has already refilled the filter fields for this postback, so the popup repeats
    /// this page's own filters.
    /// </summary>
    protected void btn_View_Click(object sender, EventArgs e)
    {
        try
        {
            if (Page.IsValid)
            {
                string popup = "";
                popup += "<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>";
                popup += "<meta http-equiv='X-UA-Compatible' content='IE=edge' />";
                popup += "<script language='javascript'>";
                // Each text value is URL-encoded for the query string, and the numeric ones are
                // appended as they are. ParentLevelid goes out twice, as Level and as
                // ParentLevelId, strReportType travels as Normal, and Designation is converted to
                // an int first, so a missing value sends 0.
                string viewerUrl = "TA_UI_Report_ReportViewer.aspx?" + "ReportName=" + "LateEntry" + "&dtFrom=" + HttpUtility.UrlEncode(from)
                       + "&dtTo=" + HttpUtility.UrlEncode(to) + "&empid=" + HttpUtility.UrlEncode(EmpID) + "&shft=" + shiftID + "&EmpName=" + HttpUtility.UrlEncode(Empname) + "&Level=" + HttpUtility.UrlEncode(ParentLevelid)
                       + "&EmpCategory=" + employeeCategory + "&EmpType=" + employeeType + "&ParentLevelId=" + HttpUtility.UrlEncode(ParentLevelid)
                       + "&UserGroupName=" + HttpUtility.UrlEncode(userGroupName) + "&GradeLevel=" + HttpUtility.UrlEncode(gradeLevel) + "&Normal=" + HttpUtility.UrlEncode(strReportType) + "&SwipeCard=" + HttpUtility.UrlEncode(strSwipeCard)
                       + "&Designation=" + Convert.ToInt32(Designation) + "&Gender=" + HttpUtility.UrlEncode(Gender);
                // The finished URL is then encoded for a single-quoted JavaScript string, so a
                // quote or backslash in any value cannot end the literal early.
                popup += "window.open('" + HttpUtility.JavaScriptStringEncode(viewerUrl)
                       + "','','left=10px, top=60px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                popup += "</script>";
                // Response.Write puts the script into the output buffer before the page renders,
                // so the doctype and meta tag written here come first in the response.
                Response.Write(popup);
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Captions are set by column position, so columns 0 to 8 of grv_LateIn must stay in this
    /// order; moving a column in the markup would give it another column's caption.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        btn_View.Text = "&nbsp;&nbsp;" + rm.GetString("btn_View", ci);
        btnBack.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);

        lblLateEntry.Text = rm.GetString("Reports_LateEntry_Report", ci);

        // The resource keys come from the shared global resources, so a key missing for the active
        // language returns null and leaves that caption without text.
        grv_LateIn.Columns[0].Caption = rm.GetString("email_EmployeeId", ci);
        grv_LateIn.Columns[1].Caption = rm.GetString("email_EmployeeName", ci);
        grv_LateIn.Columns[2].Caption = rm.GetString("LevelDetails_LevelName", ci);
        grv_LateIn.Columns[3].Caption = rm.GetString("Master_Designation", ci);
        grv_LateIn.Columns[4].Caption = rm.GetString("EmployeeMaster_Gender", ci);
        grv_LateIn.Columns[5].Caption = rm.GetString("Reports_Date", ci);
        grv_LateIn.Columns[6].Caption = rm.GetString("ManualTimeEntry_In_Time", ci);
        grv_LateIn.Columns[7].Caption = rm.GetString("Late_Entry_LateBy", ci);
        grv_LateIn.Columns[8].Caption = rm.GetString("email_Reason", ci);
    }

    protected void grv_LateIn_HtmlRowCreated(object sender, ASPxGridViewTableRowEventArgs e)
    {
    }

    /// <summary>
    /// Both export links use this handler; their CommandName picks the format, and any other name
    /// writes nothing.
    /// </summary>
    protected void btnExport_Click(object sender, EventArgs e)
    {

        LinkButton lbtn = (LinkButton)sender;

        // All rows are exported, not just the visible page, on landscape A3 with 10-unit side
        // margins and columns capped at 400 width units.
        ASPxGridViewExporter1.Landscape = true;
        ASPxGridViewExporter1.LeftMargin = 10;
        ASPxGridViewExporter1.RightMargin = 10;
        ASPxGridViewExporter1.ExportedRowType = GridViewExportedRowType.All;
        ASPxGridViewExporter1.MaxColumnWidth = 400;
        ASPxGridViewExporter1.GridViewID = "grv_LateIn";
        // The {0:d} short date follows the current culture. Slashes become dashes, and removing
        // spaces also strips them from the prefix, so with a d/M/yyyy culture the name becomes
        // LateEntryReport- followed by day, month and year joined by dashes.
        String attachment = String.Format("Late Entry Report -{0:d}", DateTime.Now).Replace("/", "-").Replace(" ", "");
        ASPxGridViewExporter1.FileName = attachment;
        ASPxGridViewExporter1.PaperKind = PaperKind.A3;
        // The header shows the from and to values exactly as they came in the query string.
        ASPxGridViewExporter1.PageHeader.Center = "Late Entry report From - " + Convert.ToString(from) + " To - " + Convert.ToString(to);

        switch (lbtn.CommandName)
        {
            case "excel":
                // The exporter writes the file straight into the response for the grid named in
                // GridViewID above.
                ASPxGridViewExporter1.WriteXlsxToResponse();
                break;

            case "pdf":
                ASPxGridViewExporter1.WritePdfToResponse();
                break;

            default:
                break;
        }
    }

    protected void TextBox1_TextChanged(object sender, EventArgs e)
    {
    }

    protected void grv_LateIn_RowUpdated(object sender, DevExpress.Web.Data.ASPxDataUpdatedEventArgs e)
    {
        e.ToString();
       
    }

    protected void GrvAbsent_HtmlRowCreated(object sender, ASPxGridViewTableRowEventArgs e)
    {

    }

    protected void GrvAbsent_RowUpdated(object sender, DevExpress.Web.Data.ASPxDataUpdatedEventArgs e)
    {

    }

    protected void grv_LateIn_RowUpdated1(object sender, DevExpress.Web.Data.ASPxDataUpdatedEventArgs e)
    {

    }
    protected void Grv_LateIn_Email_RowEditing(object sender, GridViewEditEventArgs e)
    {

    }
    protected void Grv_LateIn_Email_RowUpdating(object sender, GridViewUpdateEventArgs e)
    {

    }
    protected void Grv_LateIn_Email_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        Grv_LateIn_Email.PageIndex = e.NewPageIndex;
    }
    protected void Grv_LateIn_Email_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {

    }
    protected void Grv_LateIn_Email_RowDataBound(object sender, GridViewRowEventArgs e)
    {
    }
    protected void Btn_Late_save_Click(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// Copies the Absent grid's labels into session for EmailSend, then mails and saves only if
    /// TxtAbsent has text.
    /// </summary>
    protected void Btn_Absent_save_Click(object sender, EventArgs e)
    {
        string emailid = "";
        string Employee_Code_Id = "";
        string AbsentAN = "";
        string AbsentFN = "";

        // Every row writes the same four session keys, so after the loop they hold the last row's
        // values, and an empty grid leaves whatever earlier values session already had. A label
        // missing from a row makes the as-cast null, and reading Text then throws
        // NullReferenceException.
        for (int i = 0; i < GrvAbsents.Rows.Count; i++)
        {

            AbsentAN= (GrvAbsents.Rows[i].FindControl("lblAbsentANa") as Label).Text;
            AbsentFN = (GrvAbsents.Rows[i].FindControl("lblAbsentFNa") as Label).Text;
            Employee_Code_Id = (GrvAbsents.Rows[i].FindControl("lbl_Employee_Code_Ida") as Label).Text;
            emailid = (GrvAbsents.Rows[i].FindControl("lblEmailtriggetIDA") as Label).Text;
            Session["EmailtriggetID"] = emailid;
            Session["lbl_Employee_Code_Ida"] = Employee_Code_Id;
            Session["lblAbsentANa"] = AbsentAN;
            Session["lblAbsentFNa"] = AbsentFN;

        }

        // An empty reason only registers an alert script; nothing is mailed and no status is
        // written.
        if (TxtAbsent.Text == "")
        {
            string popup = "<script language='javascript'>";
            popup += "alert(' Enter the Reason');";
            popup += "</script>";
            Page.RegisterStartupScript("Alert", popup);
        }
        else
        {
            // EmailSend must come after the loop above, because it reads the session keys that
            // loop has just set.
            EmailSend();
            Session["LateEmailSave"] = "Reason Save successfully";

            string popup = "<script language='javascript'>";
            popup += "alert('Reason Save successfully');";
            popup += "</script>";
            Page.RegisterStartupScript("Alert", popup);

            String popup1 = "";
            popup1 += "<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>";
            popup1 += "<meta http-equiv='X-UA-Compatible' content='IE=edge' />";
            popup1 += "<script language='javascript'>";
            // Response.Redirect ends the request here and sends the browser to the dashboard in
            // the parent folder.
            Response.Redirect("../DashBoard.aspx");
            Response.Write(popup1);
        }

    }

    /// <summary>
    /// The late-entry version of the Absent save: it does the same session handoff with the late
    /// grid's labels and checks TxtReason.
    /// </summary>
    protected void Btn_Late_save_Click1(object sender, EventArgs e)
            {
        string emailid = "";
        string Employee_Namel = "";
        string LateHrs = "";
        string LateEntry = "";

        // As in the Absent save, only the last row's label values remain in session after the
        // loop.
        for (int i = 0; i < Grv_LateIn_Email.Rows.Count; i++)
        {
            Employee_Namel= (Grv_LateIn_Email.Rows[i].FindControl("lblEmployee_Namel") as Label).Text;
            emailid = (Grv_LateIn_Email.Rows[i].FindControl("lblEmailtriggetID") as Label).Text;
            LateHrs = (Grv_LateIn_Email.Rows[i].FindControl("lblLateHrsl") as Label).Text;
            LateEntry = (Grv_LateIn_Email.Rows[i].FindControl("lblLateEntryl") as Label).Text;
            Session["EmailtriggetID"] = emailid;
            Session["lblEmployee_Namel"] = Employee_Namel;
            Session["lblLateEntryl"] = LateEntry;
            Session["lblLateHrsl"] = LateHrs;
        }

        if (TxtReason.Text == "")
        {
            string popup = "<script language='javascript'>";
            popup += "alert(' Enter the Reason');";
            popup += "</script>";
            Page.RegisterStartupScript("Alert", popup);
        }
        else
        {
            // EmailSend's late-entry branch reads lblEmployee_Namel, lblLateEntryl and
            // lblLateHrsl, so these keys must already be set.
            EmailSend();
                Session["LateEmailSave"] = "Reason Save successfully";

                string popup = "<script language='javascript'>";
                popup += "alert('Reason Save successfully');";
                popup += "</script>";
                Page.RegisterStartupScript("Alert", popup);

                String popup1 = "";
                popup1 += "<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>";
                popup1 += "<meta http-equiv='X-UA-Compatible' content='IE=edge' />";
                popup1 += "<script language='javascript'>";
                Response.Redirect("../DashBoard.aspx");
                Response.Write(popup1);
            }
        }

        

    /// <summary>
    /// The early-exit version of the same save, using the early grid's labels and TxtEarlyExit.
    /// </summary>
    protected void Btn_Early_Save_Click(object sender, EventArgs e)
    {
        string emailid = "";
        string Employee_NameE = "";
        string EarlyExitHrs = "";
        string EarlyExit = "";

        // These label IDs end in E or carry no suffix; if a label is renamed in the markup,
        // FindControl returns null and the Text read throws.
        for (int i = 0; i < GrvEarlyExitEmail.Rows.Count; i++)
        {
            EarlyExitHrs = (GrvEarlyExitEmail.Rows[i].FindControl("lblEarlyExitHrs") as Label).Text;
            EarlyExit= (GrvEarlyExitEmail.Rows[i].FindControl("lblEarlyExit") as Label).Text;
            Employee_NameE= (GrvEarlyExitEmail.Rows[i].FindControl("lblEmployee_NameE") as Label).Text;
            emailid = (GrvEarlyExitEmail.Rows[i].FindControl("lblEmailtriggetIDE") as Label).Text;
            // EmailSend reads lblEmployee_NameE, lblEarlyExit and lblEarlyExitHrs for the
            // early-exit mail and EmailtriggetID for the status update.
            Session["EmailtriggetID"] = emailid;
            Session["lblEmployee_NameE"] = Employee_NameE;
            Session["lblEarlyExit"] = EarlyExit;
            Session["lblEarlyExitHrs"] = EarlyExitHrs;
        }

        if (TxtEarlyExit.Text == "")
        {
            string popup = "<script language='javascript'>";
            popup += "alert(' Enter the Reason');";
            popup += "</script>";
            Page.RegisterStartupScript("Alert", popup);
        }
        else
        {
            EmailSend();
            Session["LateEmailSave"] = "Reason Save successfully";

            string popup = "<script language='javascript'>";
            popup += "alert('Reason Save successfully');";
            popup += "</script>";
            Page.RegisterStartupScript("Alert", popup);

            String popup1 = "";
            popup1 += "<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>";
            popup1 += "<meta http-equiv='X-UA-Compatible' content='IE=edge' />";
            popup1 += "<script language='javascript'>";
            Response.Write(popup1);
            Response.Redirect("../DashBoard.aspx");
        }

    }

   

    /// <summary>
    /// The sender's naming container is the grid row that holds it, so the lookup finds TextBox1l
    /// in that same row; the control object itself is stored under the Reason session key.
    /// </summary>
    protected void TextBox1l_TextChanged(object sender, EventArgs e)
    {
        TextBox txtreason = (TextBox)sender;
        GridViewRow gr = (GridViewRow)txtreason.NamingContainer;
        TextBox TextBox1l = (TextBox)gr.FindControl("TextBox1l");
        Session["Reason"] = TextBox1l;
    }

    /// <summary>
    /// Sends one notification for the current mode and records the reason. It expects a save
    /// handler to have just filled that mode's session keys, and Page_Load to have set the Hdn
    /// fields in this request.
    /// </summary>
    private void EmailSend()
    {
        DataTable dsScript = new DataTable();
        string strScriptText = "";
        // Mono starts a MailMessage with a null Body where .NET starts it empty; the body lines below read it first.
        MailMessage email = new MailMessage { Body = "" };
        // The template is fetched by one fixed name and used for all three modes; only the first
        // row's ScriptText is read, so an empty result makes Rows[0] throw.
        dsScript = objLeaveApplicationEventData.GetEmailScripts("Late IN Reason Approval");
        strScriptText = System.Convert.ToString(dsScript.Rows[0]["ScriptText"]);

        // HdnFrom is parsed with the current culture; formatting it as dd/MMM/yyyy and parsing it
        // back keeps only the date, so any time part becomes midnight.
        System.DateTime date = Convert.ToDateTime(HdnFrom);
        DateTime sdate1 = Convert.ToDateTime(date.ToString("dd/MMM/yyyy"));

        string str_Subject = "";
        string strApproveValue = "";
        string setname = "";
        System.Data.DataSet oDS = new System.Data.DataSet();
        // The trigger query must return at least four rows: row 0 gives the sender address, rows 1
        // and 2 the two addresses compared below along with their codes, and row 3 the department
        // text. Fewer rows make the indexer throw IndexOutOfRangeException.
        oDS = getMail.SelectTriggerEmail(hdnEmpID);

        string MailEmployeeEmail = oDS.Tables[0].Rows[0]["EmployeeEmail"].ToString();
        string A1MailEmployeeEmail = oDS.Tables[0].Rows[1]["EmployeeEmail"].ToString();
        string A2MailEmployeeEmail = oDS.Tables[0].Rows[2]["EmployeeEmail"].ToString();
        string MailDepartment = oDS.Tables[0].Rows[3]["EmployeeEmail"].ToString();
        string A1MailEmployeeCode = oDS.Tables[0].Rows[1]["EmployeeCodes"].ToString();
        string A2MailEmployeeCode = oDS.Tables[0].Rows[2]["EmployeeCodes"].ToString();

        // The string == here is ordinal and case-sensitive, so addresses that differ only in
        // letter case take the Pending path. When they are equal the mail goes to row 2 as
        // Forwarded; otherwise it goes to row 1 as Pending.
        if (A1MailEmployeeEmail == A2MailEmployeeEmail)
        {
            strApproveValue = "Forwarded";

            // MailAddress throws ArgumentException on an empty address and FormatException on a
            // malformed one, so a bad row 2 stops the method before any mail is sent or any status
            // is written.
            email.To.Add(new MailAddress(A2MailEmployeeEmail));
            if ((hdnEmpID != "" & HdnReportName == "LateEntry" & HdnFrom != "" & HdnTo != ""))
            {
                str_Subject = "Timecheck Notification-Late Entry Reason -Forwarded ";
                // The subject names the employee by the name label for late entries and early
                // exits, but by the code label for absences; calling ToString on a missing session
                // key throws NullReferenceException.
                setname = Session["lblEmployee_Namel"].ToString();
            }
            else if (hdnEmpID != "" & HdnReportName == "Absent" & HdnFrom != "" & HdnTo != "")
            {
                str_Subject = "Timecheck Notification-Absent Entry Reason -Forwarded ";
                setname = Session["lbl_Employee_Code_Ida"].ToString();

            }
            else if (hdnEmpID != "" & HdnReportName == "EarlyExit" & HdnFrom != "" & HdnTo != "")
            {
                str_Subject = "Timecheck Notification-Early Exit Entry Reason -Forwarded ";
                setname = Session["lblEmployee_NameE"].ToString();
            }
            
            // The subject reads kind and status, then " | ", the date as dd/MMM/yyyy, " | ", the
            // session employee ID, " - " and the name; for example, a late entry gives the Late
            // Entry Forwarded text, followed by the date, the ID and the employee name.
            email.Subject = str_Subject + " | " + sdate1.ToString("dd/MMM/yyyy") +" | "+ Session["hdnEmpID"].ToString() + " - " + setname;

        }
        else
        {
            strApproveValue = "Pending";

            // In the Pending path row 1 receives the mail, and the link built later carries row
            // 1's code.
            email.To.Add(new MailAddress(A1MailEmployeeEmail));
            if ((hdnEmpID != "" & HdnReportName == "LateEntry" & HdnFrom != "" & HdnTo != ""))
            {
                str_Subject = "Timecheck Notification-Late Entry Reason -Pending ";
                setname = Session["lblEmployee_Namel"].ToString();
            }
            else if (hdnEmpID != "" & HdnReportName == "Absent" & HdnFrom != "" & HdnTo != "")
            {
                str_Subject = "Timecheck Notification-Absent Entry Reason -Pending ";
                setname = Session["lbl_Employee_Code_Ida"].ToString();
            }
            else if (hdnEmpID != "" & HdnReportName == "EarlyExit" & HdnFrom != "" & HdnTo != "")
            {
                str_Subject = "Timecheck Notification-Early Entry Reason -Pending ";
                setname = Session["lblEmployee_NameE"].ToString();
            }
            email.Subject = str_Subject + " | " + sdate1.ToString("dd/MMM/yyyy") + " | " + Session["hdnEmpID"].ToString() + " - " + setname;
        }

        // The three body branches differ only in the heading, the two label and value pairs and
        // the reason box: late uses Shift In Time and Late In Hours with TxtReason, absent uses
        // the two session halves with TxtAbsent, and early exit uses Early Out and Early Hrs with
        // TxtEarlyExit.
        if ((hdnEmpID != "" & HdnReportName == "LateEntry" & HdnFrom != "" & HdnTo != ""))
        {
            #region test1


            if (A1MailEmployeeEmail == A2MailEmployeeEmail)
            {
                email.From = new MailAddress(MailEmployeeEmail);
                email.Body = email.Body.Replace("<<ltr_rtl>>", rm.GetString("Direction", objCultureInfo));
                // From here the template text is the body with its heading filled, and each
                // following Replace fills one more placeholder; a placeholder absent from the
                // template simply finds no match.
                email.Body = strScriptText.Replace("<<lblEmailNotificationapplicationform>>", "Notification for the Late IN occurence Form");
                email.Body = email.Body.Replace("<<lblemployeeid>>", "Employee ID");
                email.Body = email.Body.Replace("<<employeeid>>", hdnEmpID);
                email.Body = email.Body.Replace("<<employeename>>", setname);
                email.Body = email.Body.Replace("<<lblemployeename>>", "Employee Name");
                email.Body = email.Body.Replace("<<lblDepartmentname>>", "Department");
                email.Body = email.Body.Replace("<<departmentname>>", MailDepartment);
                email.Body = email.Body.Replace("<<lblShiftdate>>", "Shift Date");
                email.Body = email.Body.Replace("<<Shiftdate>>", sdate1.ToString("dd/MMM/yyyy"));
                email.Body = email.Body.Replace("<<lblPunchtime>>", "Shift In Time");
                // Session values set by Btn_Late_save_Click1 supply the punch time and the hours
                // shown in the mail.
                email.Body = email.Body.Replace("<<punchtime>>", Session["lblLateEntryl"].ToString());
                email.Body = email.Body.Replace("<<lblhours>>", "Late In Hours");
                email.Body = email.Body.Replace("<<hours>>", Session["lblLateHrsl"].ToString());
                email.Body = email.Body.Replace("<<lblReason>>", "Reason");
                // The reason comes straight from the visible text box, which the save handler has
                // already checked for text.
                email.Body = email.Body.Replace("<<Reason>>", TxtReason.Text);

                // The link starts from the session HostServerURL and adds EmpID, ReportName and
                // From from the Hdn values, plus Authority set to row 2's code.
                email.Body = email.Body.Replace("<<LinkData>>", Convert.ToString(Session["HostServerURL"]) + "?" + "EmpID" + "=" + hdnEmpID + "&" + "ReportName" + "=" + HdnReportName + "&" + "From" + "=" + HdnFrom + "&" + "Authority" + "=" + A2MailEmployeeCode + "");
                // From is row 0's address, so that row must also hold a valid address for
                // MailAddress above to succeed.
                objClassCommon.SendMail(email);
            }
            else
            {
                email.From = new MailAddress(MailEmployeeEmail);
                email.Body = email.Body.Replace("<<ltr_rtl>>", rm.GetString("Direction", objCultureInfo));
                email.Body = strScriptText.Replace("<<lblEmailNotificationapplicationform>>", "Notification for the Late IN occurence Form");
                email.Body = email.Body.Replace("<<lblemployeeid>>", "Employee ID");
                email.Body = email.Body.Replace("<<employeeid>>", hdnEmpID);
                email.Body = email.Body.Replace("<<employeename>>", setname);
                email.Body = email.Body.Replace("<<lblemployeename>>", "Employee Name");
                email.Body = email.Body.Replace("<<lblDepartmentname>>", "Department");
                email.Body = email.Body.Replace("<<departmentname>>", MailDepartment);
                email.Body = email.Body.Replace("<<lblShiftdate>>", "Shift Date");
                email.Body = email.Body.Replace("<<Shiftdate>>", sdate1.ToString("dd/MMM/yyyy"));
                email.Body = email.Body.Replace("<<lblPunchtime>>", "Shift In Time");
                email.Body = email.Body.Replace("<<punchtime>>", Session["lblLateEntryl"].ToString());
                email.Body = email.Body.Replace("<<lblhours>>", "Late In Hours");
                email.Body = email.Body.Replace("<<hours>>", Session["lblLateHrsl"].ToString());
                email.Body = email.Body.Replace("<<lblReason>>", "Reason");
                email.Body = email.Body.Replace("<<Reason>>", TxtReason.Text);

                // The Pending link sends Rep with row 1's code instead of Authority with row 2's.
                email.Body = email.Body.Replace("<<LinkData>>", Convert.ToString(Session["HostServerURL"]) + "?" + "EmpID" + "=" + hdnEmpID + "&" + "ReportName" + "=" + HdnReportName + "&" + "From" + "=" + HdnFrom + "&" + "Rep" + "=" + A1MailEmployeeCode + "");
                objClassCommon.SendMail(email);
            }
            #endregion
        }
        else if (hdnEmpID != "" & HdnReportName == "Absent" & HdnFrom != "" & HdnTo != "")
        {
            #region test

            // strEmailSubject only fills the body heading; the mail subject was already set above.
            string strEmailSubject = "";
            if (A1MailEmployeeEmail == A2MailEmployeeEmail)
            {
                strEmailSubject = "Notification for the Absent occurence Form";
                email.From = new MailAddress(MailEmployeeEmail);
                email.Body = email.Body.Replace("<<ltr_rtl>>", rm.GetString("Direction", objCultureInfo));
                email.Body = strScriptText.Replace("<<lblEmailNotificationapplicationform>>", strEmailSubject);
                email.Body = email.Body.Replace("<<lblemployeeid>>", "Employee ID");
                email.Body = email.Body.Replace("<<employeeid>>", hdnEmpID);
                email.Body = email.Body.Replace("<<employeename>>", setname);
                email.Body = email.Body.Replace("<<lblemployeename>>", "Employee Name");
                email.Body = email.Body.Replace("<<lblDepartmentname>>", "Department");
                email.Body = email.Body.Replace("<<departmentname>>", MailDepartment);
                email.Body = email.Body.Replace("<<lblShiftdate>>", "Shift Date");
                email.Body = email.Body.Replace("<<Shiftdate>>", sdate1.ToString("dd/MMM/yyyy"));
                email.Body = email.Body.Replace("<<lblPunchtime>>", "First Session");
                // The absent mail puts AbsentFN in the punch-time slot under First Session and
                // AbsentAN in the hours slot.
                email.Body = email.Body.Replace("<<punchtime>>", Session["lblAbsentFNa"].ToString());
                email.Body = email.Body.Replace("<<lblhours>>", "Secound Session");
                email.Body = email.Body.Replace("<<hours>>", Session["lblAbsentANa"].ToString());
                email.Body = email.Body.Replace("<<lblReason>>", "Reason");
                email.Body = email.Body.Replace("<<Reason>>", TxtAbsent.Text);

                // Same link layout as the late-entry mail, with HdnReportName carrying Absent.
                email.Body = email.Body.Replace("<<LinkData>>", Convert.ToString(Session["HostServerURL"]) + "?" + "EmpID" + "=" + hdnEmpID + "&" + "ReportName" + "=" + HdnReportName + "&" + "From" + "=" + HdnFrom + "&" + "Authority" + "=" + A2MailEmployeeCode + "");
                objClassCommon.SendMail(email);

            }
            else
            {
                strEmailSubject = "Notification for the Absent occurence Form";
                email.From = new MailAddress(MailEmployeeEmail);
                email.Body = email.Body.Replace("<<ltr_rtl>>", rm.GetString("Direction", objCultureInfo));
                email.Body = strScriptText.Replace("<<lblEmailNotificationapplicationform>>", strEmailSubject);
                email.Body = email.Body.Replace("<<lblemployeeid>>", "Employee ID");
                email.Body = email.Body.Replace("<<employeeid>>", hdnEmpID);
                email.Body = email.Body.Replace("<<employeename>>", setname);
                email.Body = email.Body.Replace("<<lblemployeename>>", "Employee Name");
                email.Body = email.Body.Replace("<<lblDepartmentname>>", "Department");
                email.Body = email.Body.Replace("<<departmentname>>", MailDepartment);
                email.Body = email.Body.Replace("<<lblShiftdate>>", "Shift Date");
                email.Body = email.Body.Replace("<<Shiftdate>>", sdate1.ToString("dd/MMM/yyyy"));
                email.Body = email.Body.Replace("<<lblPunchtime>>", "First Session");
                email.Body = email.Body.Replace("<<punchtime>>", Session["lblAbsentFNa"].ToString());
                email.Body = email.Body.Replace("<<lblhours>>", "Secound Session");
                email.Body = email.Body.Replace("<<hours>>", Session["lblAbsentANa"].ToString());
                email.Body = email.Body.Replace("<<lblReason>>", "Reason");
                email.Body = email.Body.Replace("<<Reason>>", TxtAbsent.Text);

                email.Body = email.Body.Replace("<<LinkData>>", Convert.ToString(Session["HostServerURL"]) + "?" + "EmpID" + "=" + hdnEmpID + "&" + "ReportName" + "=" + HdnReportName + "&" + "From" + "=" + HdnFrom + "&" + "Rep" + "=" + A1MailEmployeeCode + "");
                objClassCommon.SendMail(email);
            }
            #endregion

        }
        else if (hdnEmpID != "" & HdnReportName == "EarlyExit" & HdnFrom != "" & HdnTo != "")
            {
            #region test2



            string strEmailSubject = "";
            if (A1MailEmployeeEmail == A2MailEmployeeEmail)
            {
                strEmailSubject = "Notification for the Early Exit occurence Form";
                email.From = new MailAddress(MailEmployeeEmail);
                email.Body = email.Body.Replace("<<ltr_rtl>>", rm.GetString("Direction", objCultureInfo));
                email.Body = strScriptText.Replace("<<lblEmailNotificationapplicationform>>", strEmailSubject);
                email.Body = email.Body.Replace("<<lblemployeeid>>", "Employee ID");
                email.Body = email.Body.Replace("<<employeeid>>", hdnEmpID);
                email.Body = email.Body.Replace("<<employeename>>", setname);
                email.Body = email.Body.Replace("<<lblemployeename>>", "Employee Name");
                email.Body = email.Body.Replace("<<lblDepartmentname>>", "Department");
                email.Body = email.Body.Replace("<<departmentname>>", MailDepartment);
                email.Body = email.Body.Replace("<<lblShiftdate>>", "Shift Date");
                email.Body = email.Body.Replace("<<Shiftdate>>", sdate1.ToString("dd/MMM/yyyy"));
                email.Body = email.Body.Replace("<<lblPunchtime>>", "Early Out");
                // The early-exit mail fills the punch-time and hours slots from the early grid's
                // labels.
                email.Body = email.Body.Replace("<<punchtime>>", Session["lblEarlyExit"].ToString());
                email.Body = email.Body.Replace("<<lblhours>>", "Early Hrs");
                email.Body = email.Body.Replace("<<hours>>", Session["lblEarlyExitHrs"].ToString());
                email.Body = email.Body.Replace("<<lblReason>>", "Reason");
                email.Body = email.Body.Replace("<<Reason>>", TxtEarlyExit.Text);

                // Same link layout again, with ReportName carrying EarlyExit.
                email.Body = email.Body.Replace("<<LinkData>>", Convert.ToString(Session["HostServerURL"]) + "?" + "EmpID" + "=" + hdnEmpID + "&" + "ReportName" + "=" + HdnReportName + "&" + "From" + "=" + HdnFrom + "&" + "Authority" + "=" + A2MailEmployeeCode + "");
                objClassCommon.SendMail(email);
            }
            else
            {
                strEmailSubject = "Notification for the Early Exit occurence Form";
                email.From = new MailAddress(MailEmployeeEmail);
                email.Body = email.Body.Replace("<<ltr_rtl>>", rm.GetString("Direction", objCultureInfo));
                email.Body = strScriptText.Replace("<<lblEmailNotificationapplicationform>>", strEmailSubject);
                email.Body = email.Body.Replace("<<lblemployeeid>>", "Employee ID");
                email.Body = email.Body.Replace("<<employeeid>>", hdnEmpID);
                email.Body = email.Body.Replace("<<employeename>>", setname);
                email.Body = email.Body.Replace("<<lblemployeename>>", "Employee Name");
                email.Body = email.Body.Replace("<<lblDepartmentname>>", "Department");
                email.Body = email.Body.Replace("<<departmentname>>", MailDepartment);
                email.Body = email.Body.Replace("<<lblShiftdate>>", "Shift Date");
                email.Body = email.Body.Replace("<<Shiftdate>>", sdate1.ToString("dd/MMM/yyyy"));
                email.Body = email.Body.Replace("<<lblPunchtime>>", "Early Out");
                email.Body = email.Body.Replace("<<punchtime>>", Session["lblEarlyExit"].ToString());
                email.Body = email.Body.Replace("<<lblhours>>", "Early Hrs");
                email.Body = email.Body.Replace("<<hours>>", Session["lblEarlyExitHrs"].ToString());
                email.Body = email.Body.Replace("<<lblReason>>", "Reason");
                email.Body = email.Body.Replace("<<Reason>>", TxtEarlyExit.Text);

                email.Body = email.Body.Replace("<<LinkData>>", Convert.ToString(Session["HostServerURL"]) + "?" + "EmpID" + "=" + hdnEmpID + "&" + "ReportName" + "=" + HdnReportName + "&" + "From" + "=" + HdnFrom + "&" + "Rep" + "=" + A1MailEmployeeCode + "");
                objClassCommon.SendMail(email);
            }
            #endregion
        }

        // The status update uses the trigger ID of the last row saved to session, and a missing
        // key converts to 0. It runs only after the mail was sent without throwing.
        var id = Convert.ToInt32(Session["EmailtriggetID"]);
        // The status follows the routing chosen above: Forwarded when rows 1 and 2 matched,
        // Pending otherwise.
        if (strApproveValue == "Forwarded")
        {

            // Only the current mode's text box is visible, so normally just one holds text; if
            // several do, this order decides which reason is stored: TxtReason, then TxtAbsent,
            // then TxtEarlyExit.
            if (TxtReason.Text != "")
            {
                LateUpdate.ReasonEntry_LateInEmailUpdate(id, TxtReason.Text,"Forwarded");
            }
            else if (TxtAbsent.Text != "")
            {
                LateUpdate.ReasonEntry_LateInEmailUpdate(id, TxtAbsent.Text, "Forwarded");
            }
            else if (TxtEarlyExit.Text != "")
            {
                LateUpdate.ReasonEntry_LateInEmailUpdate(id, TxtEarlyExit.Text, "Forwarded");
            }

           
        }
        else
        {
            if (TxtReason.Text != "")
            {
                LateUpdate.ReasonEntry_LateInEmailUpdate(id, TxtReason.Text, "Pending");
            }
            else if (TxtAbsent.Text != "")
            {
                LateUpdate.ReasonEntry_LateInEmailUpdate(id, TxtAbsent.Text, "Pending");
            }
            else if (TxtEarlyExit.Text != "")
            {
                LateUpdate.ReasonEntry_LateInEmailUpdate(id, TxtEarlyExit.Text, "Pending");
            }

        }
    }

}
