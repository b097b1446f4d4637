/*
 * Builds a one-day leave and permission report page. On every load it reads filters from the query
 * string and session, fetches planned ("P") and unplanned ("U") leave and permission rows, binds
 * them to four grids, and pre-fills the recipient boxes from the organisation level's mail
 * settings. Each grid's RowDataBound handler reformats date or time labels with session formats
 * and inserts a caption row above the column headers. Sending mail renders the four grid sections
 * to HTML, adds border styles and a signature, and sends them over SMTP to semicolon-separated To
 * and CC lists. Page_Load runs LoadDailyReport before any postback event, so the send handler
 * finds the grids and strOrgName already filled.
 */
#region "NameSpaces"

using System;
using System.Web;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Text;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using DevExpress.Web;
using System.Net.Mail;
using System.Web.SessionState;

#endregion

public partial class Reports_TA_UI_LeavePermissionDailyReportGrid : System.Web.UI.Page, IRequiresSessionState
{
    #region "Initialization..."

    /// <summary>
    /// Supplies the empty header table schema that LoadDailyReport fills with a single row.
    /// </summary>
    HeaderInformation hdrTable = new HeaderInformation();
    /// <summary>
    /// Data access object behind every report query on this page: the leave and permission queries,
    /// the minimum level lookup and the organisation header.
    /// </summary>
    GetReports rptEmp = new GetReports();
    /// <summary>
    /// Published at the end of LoadDailyReport; holds the single report header row.
    /// </summary>
    public DataTable dtHdr;
    public DataTable dtSource;
    /// <summary>
    /// Published at the end of LoadDailyReport; holds a copy of the organisation header rows for
    /// the resolved parent level, or an empty table if there were none.
    /// </summary>
    public DataTable rptHeader;
    public DataTable rptHeaderLabels;
    LeaveSettingsEventData_Angler objLeaveSettingsEventData = new LeaveSettingsEventData_Angler();
    cls_Common objCommon = new cls_Common();
    string Level = string.Empty;
    int EmployeeCategory, EmployeeType, NoOfDays;
    string employeeName = string.Empty;
    string empName = string.Empty;
    string empId = string.Empty, ParentLevelid = string.Empty;
    /// <summary>
    /// Set by LoadDailyReport from the chosen organisation level row; SendMail puts it in the
    /// subject line.
    /// </summary>
    private string strOrgName = string.Empty;
    string dtFrom = string.Empty;
    string dtTo = string.Empty;
    string UserGroupName = string.Empty;
    string GradeLevel = string.Empty;
    string ReportName = string.Empty;
    /// <summary>
    /// Number of parent level rows found for the resolved level; a count of exactly 4 switches the
    /// mail-id source to department settings.
    /// </summary>
    int intOrgCount = 0;
    /// <summary>
    /// These four public tables are filled only through the this.-assignments at the end of
    /// LoadDailyReport, because the method declares locals with the same names.
    /// </summary>
    public DataTable dtDailyReportLeave;
    public DataTable dtDailyReportPermission;
    public DataTable dtDailyReportPermissionUnplanned;
    public DataTable dtDailyReportUnplanned;
    #endregion

    #region Page Actions
    protected void Page_Load(object sender, EventArgs e)
    {
        #region Check for security
        // Called first on every request, before any query-string or session value is read.
        objCommon.menu("LeaveReports", "112");

        #endregion

        #region get EmployeeAutoID and Attendance data
        // All filters come from the query string on every request, postbacks included, so the
        // page's URL must keep them for the send button to work.
        Level = Request.QueryString["Level"];
        employeeName = Request.QueryString["EmpName"];
        empId = Request.QueryString["empid"];
        dtFrom = Request.QueryString["dtFrom"];
        dtTo = Request.QueryString["dtTo"];
        // Convert.ToInt32 on a missing key (null string) yields 0 rather than throwing.
        EmployeeCategory = Convert.ToInt32(Request.QueryString["EmpCategory"]);
        EmployeeType = Convert.ToInt32(Request.QueryString["EmpType"]);
        ParentLevelid = Request.QueryString["ParentLevelId"];
        UserGroupName = Request.QueryString["UserGroupName"];
        GradeLevel = Request.QueryString["GradeLevel"];
        ReportName = Request.QueryString["ReportName"];
        // Convert.ToString turns a missing session entry into an empty string, not null.
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        #endregion

        // LoadDailyReport clears Session["parentLevelId"], so the value is copied once on first
        // load; postbacks such as sending mail then query with the saved copy.
        if (!IsPostBack)
        {
            Session["TempparentLevelId"] = Session["parentLevelId"];
        }

        // Runs on every request, not only the first, so the grids are rebound before any button
        // handler executes.
        LoadDailyReport();
    }

    protected void btn_Back_Click(object sender, EventArgs e)
    {
        Response.Redirect(@"TA_UI_LeavePermissionDailyReport.aspx");
    }

    /// <summary>
    /// Fetches all report data, binds the four grids and resolves which organisation level supplies
    /// the mail recipients. Every call issues four report queries and the level and header lookups,
    /// which ties its cost to each page request.
    /// </summary>
    public void LoadDailyReport()
    {
        #region "Build header for the report"
        //build the header 
        DataTable Header = new DataTable();
        Header = hdrTable.CreateHeader();
        Header.TableName = "Header";
        DataRow hdrRow = Header.NewRow();
        // Link = 1 is the same key later written into every detail row, so header and detail
        // tables share a common value.
        hdrRow["Link"] = 1;
        hdrRow["Hdr1"] = "";
        hdrRow["Hdr2"] = "";
        hdrRow["Address1"] = "";
        hdrRow["Address2"] = "";
        hdrRow["ReportName"] = "Leave and Permission Details Report";
        // This dtYear value is provisional; the block below always overwrites FromDate from
        // dtFrom.
        hdrRow["FromDate"] = Convert.ToString(Request.QueryString["dtYear"]);
        hdrRow["ToDate"] = "";
        Header.Rows.Add(hdrRow);

        if (!string.IsNullOrEmpty(dtFrom))
        {
            // DateTime.Parse uses the server culture; a value that does not parse throws here and
            // stops the whole page.
            DateTime d = DateTime.Parse(dtFrom);
            // The "dd-MMM-yyyy" pattern prints a two-digit day, three-letter month and four-digit
            // year.
            hdrRow["FromDate"] = d.ToString("dd-MMM-yyyy");
           
        }
        else
        {
            hdrRow["FromDate"] = "";
        }
        
        hdrRow["ToDate"] = "";

        #endregion

        #region

        DataSet _dsDayRepLeave = new DataSet();
        DataSet _dsDayRepPerm = new DataSet();
        DataSet _dsDayRepLeaveUnplanned = new DataSet();
        DataSet _dsDayRepPermUnplanned = new DataSet();
        string _ReportsBasedOn = string.Empty;
        // When ReportsBasedOn is the string "False" the queries get 0; any other value filters by
        // the logged-in EmpAutoID. The session key must be set for the Int64 conversions below to
        // receive a number.
        if (Session["ReportsBasedOn"] != null)
        {
            if (Session["ReportsBasedOn"].ToString() == "False")
            { _ReportsBasedOn = "0"; }
            else { _ReportsBasedOn = Session["EmpAutoID"].ToString(); }
        }
        
        // The four calls differ only in the query method and the "P"/"U" flag; all other
        // arguments, including the saved TempparentLevelId, are identical.
        _dsDayRepLeave = rptEmp.SelectLeavePermissionDailyReport_Leaves_Angler(dtFrom, Level, "P", Convert.ToInt64(_ReportsBasedOn), Convert.ToInt64(Session["ddlReportingTo"]), Convert.ToInt64(Session["ddlSanctioningAuthority"]), Convert.ToInt16(Session["TempparentLevelId"]), Session["UserGroupName"].ToString());
        _dsDayRepLeaveUnplanned = rptEmp.SelectLeavePermissionDailyReport_Leaves_Angler(dtFrom, Level, "U", Convert.ToInt64(_ReportsBasedOn), Convert.ToInt64(Session["ddlReportingTo"]), Convert.ToInt64(Session["ddlSanctioningAuthority"]), Convert.ToInt16(Session["TempparentLevelId"]), Session["UserGroupName"].ToString());

        _dsDayRepPerm = rptEmp.SelectLeavePermissionDailyReport_Permission_Angler(dtFrom, Level, "P", Convert.ToInt64(_ReportsBasedOn), Convert.ToInt64(Session["ddlReportingTo"]), Convert.ToInt64(Session["ddlSanctioningAuthority"]), Convert.ToInt16(Session["TempparentLevelId"]), Session["UserGroupName"].ToString());
        _dsDayRepPermUnplanned = rptEmp.SelectLeavePermissionDailyReport_Permission_Angler(dtFrom, Level, "U", Convert.ToInt64(_ReportsBasedOn), Convert.ToInt64(Session["ddlReportingTo"]), Convert.ToInt64(Session["ddlSanctioningAuthority"]), Convert.ToInt16(Session["TempparentLevelId"]), Session["UserGroupName"].ToString());

        // A missing ParentLevelId converts to 0, which triggers the fallback to the smallest level
        // id returned by getMinLevel.
        int _Level = Convert.ToInt16(Request.QueryString["ParentLevelId"]);
        Session["parentLevelId"] = null;
        if (_Level == 0)
        {
            DataSet _dsMin = new DataSet();
            _dsMin = rptEmp.getMinLevel();
            // The minimum level is used only when a row exists and minID is not DBNull; otherwise
            // _Level stays 0.
            if (_dsMin.Tables[0].Rows.Count > 0 && _dsMin.Tables[0].Rows[0]["minID"] != DBNull.Value)
            {
                _Level = Convert.ToInt16(_dsMin.Tables[0].Rows[0]["minID"]);
            }
        }
        int parentLevel;
        org_levelsEventData _orglevel = new org_levelsEventData();
        // Loads the parent chain for _Level into the object; GetOrgParentLevels then returns it as
        // a DataSet.
        _orglevel.GetOrgParentLevels_FromID(_Level);
        DataSet _ds = new DataSet();
        _ds = _orglevel.GetOrgParentLevels();
        if (_ds.Tables[0] != null && _ds.Tables[0].Rows.Count > 0)
        {
            intOrgCount = _ds.Tables[0].Rows.Count;
        }

        // With exactly four parent rows, the fourth row (index 3) names the organisation and its
        // LevelID selects department mail ids. Any other count uses the first row and the company
        // leave settings columns ToMail_DailyReport and CCMail_DailyReport.
        if (intOrgCount == 4)
        {
            strOrgName = _ds.Tables[0].Rows[3]["LevelName"].ToString();
            DataSet ds = new DataSet();
            ds = objLeaveSettingsEventData.GetDepartmentMailIds(Convert.ToInt32(_ds.Tables[0].Rows[3]["LevelID"]));
            // Reads only the first row of the settings result, so the lookup must return at least
            // one row.
            string ToMailIds = ds.Tables[0].Rows[0]["ToMailIds"].ToString();
            string CCMailIds = ds.Tables[0].Rows[0]["CCMailIds"].ToString();

            // The text boxes are filled only on first load, so addresses typed by the user survive
            // the postback that sends the mail. Empty settings leave the boxes unchanged.
            if (!IsPostBack)
            {
                if (ToMailIds != "")
                {
                    txtApprovalTO.Text = ToMailIds;
                }
                if (CCMailIds != "")
                {
                    txtApprovalCC.Text = CCMailIds;
                }
            }
        }
        else
        {
            strOrgName = _ds.Tables[0].Rows[0]["LevelName"].ToString();
            DataSet ds = new DataSet();
            ds = objLeaveSettingsEventData.GetLeaveSettingsByComId(Convert.ToInt32(_ds.Tables[0].Rows[0]["LevelID"]));
            string ToMailIds = ds.Tables[0].Rows[0]["ToMail_DailyReport"].ToString();
            string CCMailIds = ds.Tables[0].Rows[0]["CCMail_DailyReport"].ToString();

            if (!IsPostBack)
            {
                if (ToMailIds != "")
                {
                    txtApprovalTO.Text = ToMailIds;
                }
                if (CCMailIds != "")
                {
                    txtApprovalCC.Text = CCMailIds;
                }
            }

        }

        

        // The first parent row's levelID picks the organisation header; with no rows the header is
        // looked up for level 0.
        if (_ds.Tables[0].Rows.Count > 0)
        {
            parentLevel = Convert.ToInt16(_ds.Tables[0].Rows[0]["levelID"]);
        }
        else
        {
            parentLevel = 0;
        }

        DataSet dsOrg = new DataSet();
        dsOrg =rptEmp.getHeader1_Angler(parentLevel);

        DataTable Identification = new DataTable();
        if (dsOrg.Tables[0].Rows.Count > 0)
        {
            // Copy detaches the header rows from dsOrg; with no rows Identification stays an empty
            // table with no columns.
            Identification = dsOrg.Tables[0].Copy();
        }

        #endregion
        Session["parentLevelId"] = null;
        DataTable dtDailyReportLeave = new DataTable();
        DataTable dtDailyReportUnplanned = new DataTable();
        DataTable dtDailyReportPermission = new DataTable();
        DataTable dtDailyReportPermissionUnplanned = new DataTable();

        // Each query result is read by the default table name "Table" and copied before binding,
        // so the grids and the Link column added below work on separate tables from the DataSets.
        dtDailyReportLeave = _dsDayRepLeave.Tables["Table"].Copy();
        grv_DailyLeave.DataSource = dtDailyReportLeave;
        grv_DailyLeave.DataBind();
        dtDailyReportUnplanned = _dsDayRepLeaveUnplanned.Tables["Table"].Copy();
        grdUnPlannedLeave.DataSource = dtDailyReportUnplanned;
        grdUnPlannedLeave.DataBind();
        dtDailyReportPermission = _dsDayRepPerm.Tables["Table"].Copy();
        grv_Permission.DataSource = dtDailyReportPermission;
        grv_Permission.DataBind();
        dtDailyReportPermissionUnplanned = _dsDayRepPermUnplanned.Tables["Table"].Copy();
        grdUnplannedPermission.DataSource = dtDailyReportPermissionUnplanned;
        grdUnplannedPermission.DataBind();

        // Each table needs its own DataColumn instance, because a DataColumn can belong to only
        // one DataTable.
        DataColumn dc = new DataColumn("Link");
        DataColumn dc1 = new DataColumn("Link");
        DataColumn dc2 = new DataColumn("Link");
        DataColumn dc3 = new DataColumn("Link");

        dc.DataType = System.Type.GetType("System.Int32");
        dc1.DataType = System.Type.GetType("System.Int32");
        dc2.DataType = System.Type.GetType("System.Int32");
        dc3.DataType = System.Type.GetType("System.Int32");

        // The column is added after DataBind, so the grids never show Link; only the published
        // tables carry it.
        dtDailyReportLeave.Columns.Add(dc);
        // Every row gets Link = 1; for example, three leave rows each receive 1, matching the
        // header row's key.
        for (int j = 0; j < dtDailyReportLeave.Rows.Count; j++)
        {
            dtDailyReportLeave.Rows[j]["Link"] = 1;
        }
        dtDailyReportUnplanned.Columns.Add(dc1);
        for (int j = 0; j < dtDailyReportUnplanned.Rows.Count; j++)
        {
            dtDailyReportUnplanned.Rows[j]["Link"] = 1;
        }
        dtDailyReportPermission.Columns.Add(dc2);
        for (int j = 0; j < dtDailyReportPermission.Rows.Count; j++)
        {
            dtDailyReportPermission.Rows[j]["Link"] = 1;
        }
        dtDailyReportPermissionUnplanned.Columns.Add(dc3);
        for (int j = 0; j < dtDailyReportPermissionUnplanned.Rows.Count; j++)
        {
            dtDailyReportPermissionUnplanned.Rows[j]["Link"] = 1;
        }

        // These assignments are the only place the public fields are set.
        this.dtDailyReportLeave = dtDailyReportLeave;
        this.dtDailyReportPermission = dtDailyReportPermission;
        this.dtDailyReportPermissionUnplanned = dtDailyReportPermissionUnplanned;
        this.dtDailyReportUnplanned = dtDailyReportUnplanned;

        this.dtHdr = Header;
        this.rptHeader = Identification;
    }
    #endregion

    /// <summary>
    /// Formats unplanned leave dates and adds a caption row above the column headers.
    /// </summary>
    protected void grdUnPlannedLeave_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // FindControl on a cell searches the row's naming container, so the labels are found
            // by ID whatever the cell index. Their text must parse as a date, and
            // Session["MDateFormat"] must be set.
            Label lblFrom = ((Label)e.Row.Cells[3].FindControl("lblFrom"));
            lblFrom.Text = Convert.ToDateTime(lblFrom.Text.ToString()).ToString(Session["MDateFormat"].ToString());
            Label lblTo = ((Label)e.Row.Cells[4].FindControl("lblTo"));
            lblTo.Text = Convert.ToDateTime(lblTo.Text.ToString()).ToString(Session["MDateFormat"].ToString());
        }
        if (e.Row.RowType == DataControlRowType.Header)
        {
            GridView HeaderGrid = (GridView)sender;
            // The extra row is created as a header row and inserted at index 0 of the grid's inner
            // table, placing the caption above the normal column headers.
            GridViewRow HeaderGridRow = new GridViewRow(0, 0, DataControlRowType.Header, DataControlRowState.Insert);
            TableCell HeaderCell = new TableCell();
            HeaderCell.Text = "UnPlanned Leave";
            HeaderCell.Font.Bold = true;
            // A span of 9 stretches the single caption cell across nine columns.
            HeaderCell.ColumnSpan = 9;
            HeaderCell.HorizontalAlign = HorizontalAlign.Center;
            HeaderGridRow.Cells.Add(HeaderCell);
            HeaderGrid.Controls[0].Controls.AddAt(0, HeaderGridRow);
        }
    }
    /// <summary>
    /// Same formatting and caption logic as the unplanned leave grid, with the caption "Leave".
    /// </summary>
    protected void grv_DailyLeave_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            Label lblFrom = ((Label)e.Row.Cells[3].FindControl("lblFrom"));
            lblFrom.Text = Convert.ToDateTime(lblFrom.Text.ToString()).ToString(Session["MDateFormat"].ToString());
            Label lblTo = ((Label)e.Row.Cells[4].FindControl("lblTo"));
            lblTo.Text = Convert.ToDateTime(lblTo.Text.ToString()).ToString(Session["MDateFormat"].ToString());
        }
        if (e.Row.RowType == DataControlRowType.Header)
        {
            GridView HeaderGrid = (GridView)sender;
            GridViewRow HeaderGridRow = new GridViewRow(0, 0, DataControlRowType.Header, DataControlRowState.Insert);
            TableCell HeaderCell = new TableCell();
            HeaderCell.Text = "Leave";
            HeaderCell.Font.Bold = true;
            HeaderCell.ColumnSpan = 9;
            HeaderCell.HorizontalAlign = HorizontalAlign.Center;
            HeaderGridRow.Cells.Add(HeaderCell);
            HeaderGrid.Controls[0].Controls.AddAt(0, HeaderGridRow);
        }
    }

    /// <summary>
    /// Permission rows carry a date plus from/to times: the date uses Session["MDateFormat"] and
    /// the times use Session["MTimeFormat"].
    /// </summary>
    protected void grdUnplannedPermission_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            Label lblDate = ((Label)e.Row.Cells[3].FindControl("lblPermissionDate"));
            lblDate.Text = Convert.ToDateTime(lblDate.Text.ToString()).ToString(Session["MDateFormat"].ToString());

            Label lblFrom = ((Label)e.Row.Cells[3].FindControl("lblFrom"));
            // DateTime.Parse accepts a bare time string, taking today's date, so only the time
            // portion matters after formatting.
            lblFrom.Text = DateTime.Parse(lblFrom.Text).ToString(Session["MTimeFormat"].ToString());

            Label lblTo = ((Label)e.Row.Cells[4].FindControl("lblTo"));
            lblTo.Text = DateTime.Parse(lblTo.Text).ToString(Session["MTimeFormat"].ToString());
        }
        if (e.Row.RowType == DataControlRowType.Header)
        {
            GridView HeaderGrid = (GridView)sender;
            GridViewRow HeaderGridRow = new GridViewRow(0, 0, DataControlRowType.Header, DataControlRowState.Insert);
            TableCell HeaderCell = new TableCell();
            HeaderCell.Text = "UnPlanned Permission";
            HeaderCell.Font.Bold = true;
            // Permission grids use a span of 8 instead of 9.
            HeaderCell.ColumnSpan = 8;
            HeaderCell.HorizontalAlign = HorizontalAlign.Center;
            HeaderGridRow.Cells.Add(HeaderCell);
            HeaderGrid.Controls[0].Controls.AddAt(0, HeaderGridRow);
        }
    }

    /// <summary>
    /// Same logic as the unplanned permission grid, with the caption "Permission".
    /// </summary>
    protected void grv_Permission_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            Label lblDate = ((Label)e.Row.Cells[3].FindControl("lblPermissionDate"));
            lblDate.Text = Convert.ToDateTime(lblDate.Text.ToString()).ToString(Session["MDateFormat"].ToString());

            Label lblFrom = ((Label)e.Row.Cells[3].FindControl("lblFrom"));
            lblFrom.Text = DateTime.Parse(lblFrom.Text).ToString(Session["MTimeFormat"].ToString());

            Label lblTo = ((Label)e.Row.Cells[4].FindControl("lblTo"));
            lblTo.Text = DateTime.Parse(lblTo.Text).ToString(Session["MTimeFormat"].ToString());
        }
        if (e.Row.RowType == DataControlRowType.Header)
        {
            GridView HeaderGrid = (GridView)sender;
            GridViewRow HeaderGridRow = new GridViewRow(0, 0, DataControlRowType.Header, DataControlRowState.Insert);
            TableCell HeaderCell = new TableCell();
            HeaderCell.Text = "Permission";
            HeaderCell.Font.Bold = true;
            HeaderCell.ColumnSpan = 8;
            HeaderCell.HorizontalAlign = HorizontalAlign.Center;
            HeaderGridRow.Cells.Add(HeaderCell);
            HeaderGrid.Controls[0].Controls.AddAt(0, HeaderGridRow);
        }
    }
    /// <summary>
    /// Page_Load has already rebound the grids and set strOrgName by the time this handler runs.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        SendMail();
    }

    /// <summary>
    /// Builds and sends the report mail from the rendered grid sections. Nothing is sent when both
    /// recipient boxes are empty; a malformed address makes the MailAddress constructor throw
    /// before sending.
    /// </summary>
    public void SendMail()
    {
        MailMessage message = new MailMessage();
        // The configured FromId is the default sender; a non-empty loginEmailId in the session
        // replaces it.
        MailAddress Fromemail = new MailAddress(ConfigurationManager.AppSettings.Get("FromId"));

        if (Session["loginEmailId"] == null || Convert.ToString(Session["loginEmailId"])=="")
        {
            Fromemail = new MailAddress(ConfigurationManager.AppSettings.Get("FromId"));
        }
        else
        {   
            Fromemail = new MailAddress(Convert.ToString(Session["loginEmailId"]));
        }

        string SendMailTO = "";
        string SendMailCC = "";

        SendMailTO = txtApprovalTO.Text;
        SendMailCC = txtApprovalCC.Text;

        // Either list alone is enough to send; for example an empty To box with a filled CC box
        // still sends to the CC addresses only.
        if (SendMailTO != "" || SendMailCC != "")
        {
            message.From = Fromemail;

            if (SendMailTO != "")
            {
                // The To box feeds message.To; each entry becomes one MailAddress.
                string[] CCId = SplitCCTo(SendMailTO);
                MailAddressCollection mailAdd = message.To;

                for (int i = 0; i < CCId.Length; i++)
                {

                    MailAddress CCemailedd = new MailAddress(CCId[i]);
                    mailAdd.Add(CCemailedd);
                }
            }

            if (SendMailCC != "")
            {
                string[] TOId = SplitCCTo(SendMailCC);
                MailAddressCollection mailAddd = message.CC;

                for (int i = 0; i < TOId.Length; i++)
                {
                    MailAddress TOemailedd = new MailAddress(TOId[i]);
                    mailAddd.Add(TOemailedd);
                }

            }

            // dtFrom is parsed again from the query string for the subject, so it must be present
            // when sending.
            message.Subject = "TimeCheck | Leave & Permission | Daily Report - " + strOrgName + " | " + DateTime.Parse(Request.QueryString["dtFrom"]).ToString("dd-MMM-yyyy");
            message.Body = "TimeCheck | Leave & Permission | Daily Report| " + DateTime.Parse(Request.QueryString["dtFrom"]).ToString("dd-MMM-yyyy");

            // MailBody is built but never assigned to the message; it only feeds the IsBodyHtml
            // check below.
            string MailBody = "<font face='arial' size='2'><b>Dear All,</b><br><br>Kindly find the attached Leave / Permission report for " + DateTime.Parse(Request.QueryString["dtFrom"]).ToString("dd-MMM-yyyy");

            MailBody = MailBody + "<br><br><b>Best Regards,<br>" + Convert.ToString(Session["user"]) + "</b></font>";

            this.EnableViewState = false;
            System.IO.StringWriter tw = new System.IO.StringWriter();
            HtmlTextWriter hw = new HtmlTextWriter(tw);

            // Each section div renders to its own StringWriter; VerifyRenderingInServerForm is
            // overridden so these out-of-band renders do not throw.
            divLeave.RenderControl(hw);
            System.IO.StringWriter tw1 = new System.IO.StringWriter();
            HtmlTextWriter hw1 = new HtmlTextWriter(tw1);
            divPermission.RenderControl(hw1);
            System.IO.StringWriter tw2 = new System.IO.StringWriter();
            HtmlTextWriter hw2 = new HtmlTextWriter(tw2);
            divLeaveUnPlanned.RenderControl(hw2);
            System.IO.StringWriter tw3 = new System.IO.StringWriter();
            HtmlTextWriter hw3 = new HtmlTextWriter(tw3);
            divPermissionUnPlanned.RenderControl(hw3);


            string pageContent = "";
            // Sections are joined in the order leave, permission, unplanned leave, unplanned
            // permission. Every td and th gets an inline border style, and the exact table style
            // string gains a black border colour, so borders survive in mail clients that ignore
            // page styles.
            pageContent += pageContent +
                tw.ToString().Replace("<td", "<td style='boder-color:black; border-style:solid; border-collapse:collapse' ").Replace("width:800px;border-collapse:collapse;font-family: Arial; font-size: 11px", "width:800px;border-collapse:collapse;font-family: Arial; font-size: 11px; border-color:black").Replace("<th", "<th style='boder-color:black; border-style:solid; border-collapse:collapse' ")
                + tw1.ToString().Replace("<td", "<td style='boder-color:black; border-style:solid; border-collapse:collapse' ").Replace("width:800px;border-collapse:collapse;font-family: Arial; font-size: 11px", "width:800px;border-collapse:collapse;font-family: Arial; font-size: 11px; border-color:black").Replace("<th", "<th style='boder-color:black; border-style:solid; border-collapse:collapse' ")
                + tw2.ToString().Replace("<td", "<td style='boder-color:black; border-style:solid; border-collapse:collapse' ").Replace("width:800px;border-collapse:collapse;font-family: Arial; font-size: 11px", "width:800px;border-collapse:collapse;font-family: Arial; font-size: 11px; border-color:black").Replace("<th", "<th style='boder-color:black; border-style:solid; border-collapse:collapse' ")
                + tw3.ToString().Replace("<td", "<td style='boder-color:black; border-style:solid; border-collapse:collapse' ").Replace("width:800px;border-collapse:collapse;font-family: Arial; font-size: 11px", "width:800px;border-collapse:collapse;font-family: Arial; font-size: 11px; border-color:black").Replace("<th", "<th style='boder-color:black; border-style:solid; border-collapse:collapse' ");


            // Adds a signature table with the session user name below the four sections.
            pageContent = pageContent + "<br><table style='width:800px;border-collapse:collapse;font-family: Arial; font-size: 11px; border-color:black'><tr><td style='width:800px;border-collapse:collapse;font-family: Arial; border-color:black'><b>Best Regards,</b></td><tr><td style='width:800px;border-collapse:collapse;font-family: Arial; border-color:black'><b>" + Convert.ToString(Session["user"]) + "</b></td></tr></table>";

            // This overwrites the plain-text body set above, so the rendered HTML sections are
            // what recipients receive.
            message.Body = pageContent;

            // MailBody is always built from literal text, so this branch always marks the body as
            // HTML, which the rendered grid markup needs.
            if (string.IsNullOrEmpty(MailBody))
            {
                message.IsBodyHtml = false;
            }
            else
            {
                message.IsBodyHtml = true;
            }

            // The host comes from the SMTPClientHost app setting, and the server is reached with
            // the process's default credentials.
            SmtpClient smtpClient = new SmtpClient();
            smtpClient.Host = ConfigurationManager.AppSettings.Get("SMTPClientHost");
            smtpClient.UseDefaultCredentials = true;
            smtpClient.DeliveryMethod = SmtpDeliveryMethod.Network;

            // Send throws on failure, so the success alert is registered only after the message
            // has actually been handed to the server.
            smtpClient.Send(message);
            string strMsg = "<script language='javascript'>";
            strMsg += "alert('Email Sent Successfully');";
            strMsg += "</script>";
            this.Page.RegisterStartupScript("msg", strMsg);
        }
        else
        {
            string strMsg = "<script language='javascript'>";
            strMsg += "alert('There is no Email id configured for the selected level');";
            strMsg += "</script>";
            this.Page.RegisterStartupScript("Display Message", strMsg);
        }
    }

    /// <summary>
    /// Left empty so that RenderControl can be called on server controls outside the normal page
    /// render without ASP.NET rejecting them.
    /// </summary>
    public override void VerifyRenderingInServerForm(Control control)
    {

    }

    private string[] SplitCCTo(string CCTo)
    {
        // Splits on semicolons and drops empty entries; for example "p;;q;" yields the two entries
        // p and q. Spaces around entries are kept.
        string[] CCId = CCTo.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
        return CCId;
    }

    /// <summary>
    /// Returns a standalone HTML document containing one table: a header row of column names, then
    /// one row per DataRow with each value written through ToString.
    /// </summary>
    public string buildPage(string strPageTitle, DataTable myDT)
    {
        StringBuilder myHTML = new StringBuilder();

        myHTML.Append("<html>");

        myHTML.Append("<head>");

        myHTML.Append("<title>");
        myHTML.Append(strPageTitle);
        myHTML.Append("</title>");

        myHTML.Append("<style type='text/css'>");
        myHTML.Append(".Header {color: #FFFFFF; font-family: Arial;font-size: x-small;font-weight: bold;}");
        myHTML.Append(".rows {font-family: Arial; font-size: x-small;background-color:#FFE3B9}");
        myHTML.Append(".rowsNew {font-family: Arial; font-size: x-small;background-color:#FFEED5}");
        myHTML.Append("</style>");

        myHTML.Append("</head>");

        myHTML.Append("<body>");

        myHTML.Append("<table border='1' cellpadding='2' style='border-collapse: collapse' bordercolor='#666666' width='700'>");


        //write out the column headers
        myHTML.Append("  <tr bgcolor='#003466'>");

        // Column names go into spans with the Header class from the style block, on a dark row
        // background.
        foreach (DataColumn col in myDT.Columns)
        {
            myHTML.Append("<td>");
            myHTML.Append("<span class='Header'>" + col.ColumnName.ToString() + "</span>");
            myHTML.Append("</td>");
        }

        myHTML.Append("  </tr>");

        int countItems = 0;

        // Rows follow the DataTable's order; countItems only tracks row parity.
        foreach (DataRow myRow in myDT.Rows)
        {

            //alternate the row formatting for easier viewing

            if (countItems % 2 == 0)
            {
                myHTML.Append("  <tr>");
            }
            else
            {
                myHTML.Append("  <tr>");
            }

            //add a cell for each column
            foreach (DataColumn col in myDT.Columns)
            {
                myHTML.Append("<td>");
                // Values are looked up by column name, so a DBNull value prints as an empty
                // string.
                myHTML.Append("<font face='Arial' size='2'>" + myRow[col.ColumnName].ToString() + "</font>");
                myHTML.Append("</td>");
            }
            //end the row
            myHTML.Append("  </tr>");

            countItems++;

        }

        //end the table
        myHTML.Append("</table>");

        //end html and body tags
        myHTML.Append("</body>");
        myHTML.Append("</html>");

        //return the string
        return myHTML.ToString();
    }

}
