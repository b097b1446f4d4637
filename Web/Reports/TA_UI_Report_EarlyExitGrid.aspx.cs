/*
 * Serves an early-exit attendance report page. On every load it reads the report filters from the
 * query string and sets up a resource manager for the session's active language. On the first
 * request only, it localizes the page and grid captions and stores a report file path in session.
 * The view button writes a script that opens a separate report viewer window with the same
 * filters, and the export buttons stream the grid as XLSX or PDF. The button handlers rely on the
 * fields Page_Load fills, so that method must run first in each request.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Resources;
using System.Reflection;
using System.Data.SqlClient;
using System.Threading;
using System.Globalization;

using BusinessAccessLayer;
using DevExpress.Web;
using System.Drawing.Printing;

public partial class Reports_TA_UI_Report_EarlyExitGrid : Base.BasePage
    {

        GetReports rptEmp = new GetReports();
        Rpt_Common rptcommon = new Rpt_Common();
        String EmpID = String.Empty;
        String levelID = String.Empty;
        string from = String.Empty; string to = String.Empty;
        string Empname = String.Empty;
        int shiftID; int employeeCategory; int employeeType;
        string userGroupName = String.Empty;
        string gradeLevel = String.Empty;
        string strReportType = string.Empty;

        string ParentLevelId = string.Empty;

        string strSwipeCard = string.Empty;
        string Designation = string.Empty;
        string Gender = string.Empty;
        string MinExceptkHours = "";

        string source_Language;
        ResourceManager rm;
        CultureInfo ci;

        protected override void Page_Load(Object sender, EventArgs e)
        {
            // The base page load runs before anything here reads session values or sets controls.
            base.Page_Load(sender, e);

            grv_Earlyout.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);

            source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
            // The session's active language is the resource base name, and its resources are
            // loaded from the App_GlobalResources assembly; every caption lookup below goes
            // through this instance.
            rm = new ResourceManager(source_Language, System.Reflection.Assembly.Load("App_GlobalResources"));
            ci = System.Threading.Thread.CurrentThread.CurrentCulture;

            EmpID = Convert.ToString(Request.QueryString["EmpID"]);
            // Convert.ToInt32 turns a missing parameter (null) into 0 but throws on a non-numeric
            // value; the same holds for employeeCategory and employeeType.
            shiftID = Convert.ToInt32(Request.QueryString["Shift"]);
            from = Convert.ToString(Request.QueryString["From"]);
            to = Convert.ToString(Request.QueryString["To"]);
            Empname = Convert.ToString(Request.QueryString["EmpName"]);
            employeeCategory = Convert.ToInt32(Request.QueryString["employeeCategory"]);
            employeeType = Convert.ToInt32(Request.QueryString["employeeType"]);
            userGroupName = Convert.ToString(Request.QueryString["userGroupName"]);
            gradeLevel = Convert.ToString(Request.QueryString["gradeLevel"]);
            strReportType = Convert.ToString(Request.QueryString["ReportType"]);

            ParentLevelId = Convert.ToString(Request.QueryString["ParentLevelId"]);

            strSwipeCard = Convert.ToString(Request.QueryString["SwipeCard"]);

            Designation = Convert.ToString(Request.QueryString["Designation"]);
            Gender = Convert.ToString(Request.QueryString["Gender"]);

            site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);

            // When the parameter is absent, MinExceptkHours keeps its empty-string default, so the
            // viewer URL still carries an empty MinExceptHours.
            if (Request.QueryString["MinExceptHours"] != null)
            {
                MinExceptkHours = Convert.ToString(Request.QueryString["MinExceptHours"]);

            }

            // Captions and the session report path are set only on the first request, not on
            // postbacks.
            if (!IsPostBack)
            {
                LoadStrings(ci);
                // Only the exact value "Graph" selects the graph report resource; any other value,
                // including a missing ReportType, selects the tabular one. MapPath turns the
                // resource's virtual path into a physical path.
                if (strReportType == "Graph")
                {
                    Session["Path"] = Server.MapPath(rm.GetString("rptEarlyExitGraph", ci));
                }
                else
                {
                    Session["Path"] =Server.MapPath(rm.GetString("rptEarlyExit", ci));
                }
            }
        }

        protected void btn_View_Click(object sender, EventArgs e)
        {
            string strPopUp = "";
            strPopUp = strPopUp + "<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>";
            strPopUp = strPopUp + "<meta http-equiv='X-UA-Compatible' content='IE=edge' />";
            strPopUp = strPopUp + "<script language='javascript'>";
            // String filters go through UrlParam, while the three int fields are appended as plain
            // numbers. ParentLevelId is sent as both Level and ParentLevelId, and the report type
            // travels under the name Normal.
            strPopUp = strPopUp + "window.open('TA_UI_Report_ReportViewer.aspx?ReportName=EarlyExit&dtFrom=" + UrlParam(from) + "&dtTo=" + UrlParam(to) + "&empid=" + UrlParam(EmpID) + "&MinExceptHours=" + UrlParam(MinExceptkHours) + "&shft=" + shiftID + "&EmpName=" + UrlParam(Empname) + "&Level=" + UrlParam(ParentLevelId) + "&EmpCategory=" + employeeCategory + "&EmpType=" + employeeType + "&ParentLevelId=" + UrlParam(ParentLevelId) + "&UserGroupName=" + UrlParam(userGroupName) + "&GradeLevel=" + UrlParam(gradeLevel) + "&Normal=" + UrlParam(strReportType) + "&SwipeCard=" + UrlParam(strSwipeCard) + "&Designation=" + UrlParam(Designation) + "&Gender=" + UrlParam(Gender) + "','','left=10px, top=60px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
            strPopUp = strPopUp + "</script>";
            // The script is written straight into the response of this postback, so the browser
            // opens the viewer window when it loads the result.
            Response.Write(strPopUp);
        }

        private static string UrlParam(string value)
        {
            // URL-encoding makes the value fit a query parameter, for example "a b" becomes "a+b".
            // JavaScript-string encoding then keeps quotes and backslashes from ending the
            // single-quoted window.open literal.
            return HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(value));
        }

        private void LoadStrings(CultureInfo ci)
        {
            btn_View.Text = "&nbsp;&nbsp;" + rm.GetString("btn_View", ci);
            btnBack.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
            lblEarlyOut.Text = rm.GetString("Dash_EarlyExit", ci);

            // Indexes 0 to 8 assume the grid's nine columns are defined in exactly this order;
            // reordering the markup columns would mislabel them.
            grv_Earlyout.Columns[0].Caption = rm.GetString("email_EmployeeId", ci);
            grv_Earlyout.Columns[1].Caption = rm.GetString("email_EmployeeName", ci);
            grv_Earlyout.Columns[2].Caption = rm.GetString("LevelDetails_LevelName", ci);
            grv_Earlyout.Columns[3].Caption = rm.GetString("Master_Designation", ci);
            grv_Earlyout.Columns[4].Caption = rm.GetString("EmployeeMaster_Gender", ci);
            grv_Earlyout.Columns[5].Caption = rm.GetString("Reports_Date", ci);
            grv_Earlyout.Columns[6].Caption = rm.GetString("ManualTimeEntry_Out_Time", ci);
            grv_Earlyout.Columns[7].Caption = rm.GetString("Early_Exit_EarlyBy", ci);
            grv_Earlyout.Columns[8].Caption = rm.GetString("email_Reason", ci);
        }

        protected void btnExport_Click(object sender, EventArgs e)
        {
            // The cast assumes the sender is a LinkButton; its CommandName picks the format below.
            LinkButton btn = (LinkButton)sender;

            ASPxGridViewExporter1.Landscape = true;
            ASPxGridViewExporter1.LeftMargin = 10;
            ASPxGridViewExporter1.RightMargin = 10;
            ASPxGridViewExporter1.ExportedRowType = GridViewExportedRowType.All;
            ASPxGridViewExporter1.MaxColumnWidth = 400;
            ASPxGridViewExporter1.GridViewID = "grv_Earlyout";

            // Spaces are removed from the whole string, including the fixed text, so the name
            // starts with "EarlyExitReport-". Slashes in the culture's short date become dashes so
            // the file name stays valid.
            string output = String.Format("Early Exit Report -{0:d}", DateTime.Now).Replace("/", "-").Replace(" ", "");
            ASPxGridViewExporter1.FileName = output;
            ASPxGridViewExporter1.PaperKind = System.Drawing.Printing.PaperKind.A3;


            ASPxGridViewExporter1.PageHeader.Center = "Early Exit report From - " + Convert.ToString(from) + " To - " + Convert.ToString(to);

            // A CommandName other than "excel" or "pdf" writes no file.
            switch (btn.CommandName)
            {
                case "excel":
                    ASPxGridViewExporter1.WriteXlsxToResponse();
                    break;
                case "pdf":
                    ASPxGridViewExporter1.WritePdfToResponse();
                    break;
            }
        }

        /// <summary>
        /// For each grid row created, the resource manager and culture are rebuilt from the current
        /// session language.
        /// </summary>
        protected void grv_Earlyout_HtmlRowCreated(object sender, DevExpress.Web.ASPxGridViewTableRowEventArgs e)
        {
            source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
            rm = new ResourceManager(source_Language, System.Reflection.Assembly.Load("App_GlobalResources"));
            ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        }
    }
