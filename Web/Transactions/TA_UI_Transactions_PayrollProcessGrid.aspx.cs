/*
 * Shows payroll discrepancies for one month-closure period and lets the user continue payroll
 * processing for it. Page_Load reads the period, level and closure id from the query string, puts
 * the closure id in session, localizes captions and asks for the discrepancies. The continue
 * button runs PayrollProcess, which reads the closure's process flag, passes it and an empty
 * employee list as XML to the employee selection routine, and then sends the browser back to the
 * closure view. ConvertHoursMinsToMinutes and TimeFormat convert between "hh:mm" text and minute
 * counts.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Globalization;
using System.Resources;
using System.Threading;
using System.Reflection;
using DevExpress.Web;
using Base;

using Common;
public partial class Transactions_Transaction_PayrollProcessGrid : BasePage
{
    /// <summary>
    /// Used for the discrepancy query; objMonthClosure below handles the process flag.
    /// </summary>
    MonthClosureEventData objMonthClosureEventData = new MonthClosureEventData();
    EmployeeEventData objEmployeeEventData = new EmployeeEventData();
    MonthClosureEventData objMonthClosure = new MonthClosureEventData();
    Rpt_Common rptcommon = new Rpt_Common();
    string gstrDateFormat = string.Empty;
    string StartDate = string.Empty;
    string EndDate = string.Empty;
    string strLevels = string.Empty;
    string gstrEmployeeId = string.Empty;
    string gstrDate = string.Empty;

    ResourceManager rm;
    CultureInfo ci;
    /// <summary>
    /// Set fresh on every request from the query string, so it is only valid for the request that
    /// read it; MonthCloseID holds the same value.
    /// </summary>
    int gintMonClosureId;
    int gintUserId;
    int MonthCloseID;
    string source_Language;

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        grv_Discrepancies.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);

        source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;

        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        LoadStrings(ci);

        StartDate = Convert.ToString(Request.QueryString["StartDate"]);
        EndDate = Convert.ToString(Request.QueryString["EndDate"]);
        strLevels = Convert.ToString(Request.QueryString["LevelID"]);
        // Convert.ToInt32 turns a missing MonClosureId into 0 rather than throwing, so a bare
        // request carries closure id 0 everywhere.
        gintMonClosureId = Convert.ToInt32(Request.QueryString["MonClosureId"]);
        Session.Add("SessiongintMonClosureId", gintMonClosureId);
        // Needs a session that holds EmpAutoID; without it ToString throws before the page can
        // render.
        gintUserId = int.Parse(Session["EmpAutoID"].ToString());
        MonthCloseID = gintMonClosureId;
        DataTable thisDt = new DataTable();
        // LevelID goes in both as text and as Int16, so a non-numeric level throws a
        // FormatException here.
        thisDt = objMonthClosureEventData.GetDiscrepanciesForPayroll(StartDate, EndDate, strLevels, Convert.ToString(Session["UserGroupName"]), Convert.ToInt16(strLevels));
    }
    protected void btnBack_Click(object sender, EventArgs e)
    {
        // The closure view takes the id under the name MonthClose_Id.
        Response.Redirect("../Transactions/TA_UI_Transactions_MonthClosureView.aspx?MonthClose_Id=" + gintMonClosureId);
    }

    #region LoadStrings
    private void LoadStrings(CultureInfo ci)
    {
        // Captions are set by column position 1 to 8 and column 0 gets none, so reordering grid
        // columns mislabels them.
        btnBack.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        grv_Discrepancies.Columns[1].Caption = rm.GetString("email_EmployeeId", ci);
        grv_Discrepancies.Columns[2].Caption = rm.GetString("Caption_InDeviceId", ci);
        grv_Discrepancies.Columns[3].Caption = rm.GetString("ManualTimeEntry_InDate", ci);
        grv_Discrepancies.Columns[4].Caption = rm.GetString("ManualTimeEntry_In_Time", ci);
        grv_Discrepancies.Columns[5].Caption = rm.GetString("Caption_OutDeviceId", ci);
        grv_Discrepancies.Columns[6].Caption = rm.GetString("ManualTimeEntry_OutDate", ci);
        grv_Discrepancies.Columns[7].Caption = rm.GetString("ManualTimeEntry_Out_Time", ci);
        grv_Discrepancies.Columns[8].Caption = rm.GetString("Caption_ClockDate", ci);

        btn_IndividualReprocess.Text = rm.GetString("Caption_CONTINUEPROCESS", ci);
    }
    #endregion
    #region Protected Event
    protected void btn_IndividualReprocess_Click(object sender, EventArgs e)
    {
        PayrollProcess("Process");
    }
    #endregion

    #region PayrollProcess
    public void PayrollProcess(string inType)
    {
        bool isProcessError = false;
        try
        {
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            string dtstartdate = StartDate;
            string dtenddate = EndDate;
            // Dates are parsed in the thread culture; a value that fails throws into the catch,
            // which shows the message and skips the success redirect.
            DateTime sdate = DateTime.Parse(dtstartdate);
            DateTime edate = DateTime.Parse(dtenddate);
            DataSet dsDeleted = new DataSet();
            DataTable dtDeleted = new DataTable();
            DataSet dsEmployees = new DataSet();
            DataTable devtable = new DataTable("ReprocessEmployees");
            DataColumn devcol = new DataColumn();
            devcol.DataType = System.Type.GetType("System.String");
            devcol.ColumnName = "EmployeeId";
            devtable.Columns.Add(devcol);
            dsEmployees.Tables.Add(devtable);
            System.IO.StringWriter strEmployeesWriter = new System.IO.StringWriter();
            dsEmployees.Tables[0].WriteXml(strEmployeesWriter);

            int processFlag = 0;
            // The flag is read before the selection call and passed into it, so the call sees the
            // state prior to this run.
            processFlag = objMonthClosure.CheckMonthClosureProcessFlag(MonthCloseID);
            objEmployeeEventData.Select_EmployeeDetailsForMonthClosure(dtenddate, strLevels, Convert.ToString(Session["UserGroupName"]), Convert.ToInt16(strLevels), MonthCloseID, gintUserId, processFlag, inType, strEmployeesWriter.ToString(), "", "");
            // Only the "Process" type marks the closure as processed, and only after the selection
            // call returned without throwing.
            if (inType == "Process")
                objMonthClosure.UpdateMonthClosureProcessFlag(MonthCloseID);
        }
        catch (Exception Ex)
        {
            isProcessError = true;
            string Script = "<script language='javascript' type='text/javascript'>";
            // JavaScriptStringEncode escapes quotes and line breaks so the exception text stays
            // inside the alert's string literal.
            Script += "alert('" + HttpUtility.JavaScriptStringEncode(Ex.Message) + "');";
            Script += "</script>";
            RegisterStartupScript("setScript", Script);
        }

        if (!isProcessError)
        {
            string strScript = string.Empty;
            strScript += "<script language='javascript'>";
            strScript += "alert('" + rm.GetString("PayrollProcess_Status", ci) + "');";
            // location.replace swaps this page out of the browser history, so Back does not reopen
            // the grid and resubmit.
            strScript += "location.replace('TA_UI_Transactions_MonthClosureView.aspx?MonthClose_Id=" + MonthCloseID + "');";

            strScript += "</script>";
            Page.RegisterStartupScript("AlertPAdd9962878766", strScript);
        }
    }
    #endregion


    #region ConvertHoursMinsToMinutes
    /// <summary>
    /// Example: "02:30" splits into 2 and 30, giving 2*60+30 = 150. Text without a colon throws
    /// IndexOutOfRangeException, and parts beyond the Int16 range throw OverflowException.
    /// </summary>
    public double ConvertHoursMinsToMinutes(string inHoursMins)
    {
        int intTotMinutes = 0;
        int hours = 0;
        int mins = 0;

        char[] splitter = { ':' };
        string[] arrTimeDetails = inHoursMins.Split(splitter);
        hours = Int16.Parse(arrTimeDetails[0]);
        mins = Int16.Parse(arrTimeDetails[1]);
        intTotMinutes = (hours * 60) + mins;
        return double.Parse(intTotMinutes.ToString());
    }
    #endregion
    #region TimeFormat
    /// <summary>
    /// Example: 150 gives Math.Floor(2.5) = 2 hours and 150 % 60 = 30 minutes, so "02:30".
    /// </summary>
    public string TimeFormat(double TotMins)
    {
        string finalhrtime = string.Empty;

        double totalmins = Math.Floor(TotMins / 60);
        double usemins = TotMins % 60;

        int hrs = Convert.ToInt32(totalmins);
        int mins = Convert.ToInt32(usemins);


        // Remainders are below 60, but fractional input can round up to 60. For 119.6: hours 1,
        // remainder 59.6, which rounds to 60, so this branch makes it 0 minutes and 2 hours,
        // "02:00".
        if (Convert.ToInt32(usemins) >= 60)
        {
            mins = (Convert.ToInt32(usemins) % 60);
            hrs = hrs + (Convert.ToInt32(usemins) / 60);
        }

        finalhrtime = hrs.ToString("00") + ":" + mins.ToString("00");

        return finalhrtime;
    }
    #endregion
    
    protected void grv_Discrepancies_HtmlRowCreated(object sender, ASPxGridViewTableRowEventArgs e)
    {
        if (e.RowType == DevExpress.Web.GridViewRowType.Data)
        {
            // Resources and culture are reloaded for each data row from the session language.
            source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
            rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
            ci = Thread.CurrentThread.CurrentCulture;

            string Shift_Name = Convert.ToString(e.GetValue("clk_outDate1"));
        }
    }

}
