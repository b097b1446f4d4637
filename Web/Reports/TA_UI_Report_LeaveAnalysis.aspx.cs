/*
 * Collects filters for a leave analysis report, keeps notes for a chosen month, and opens the
 * report in a popup viewer. Page_Load runs on every request. It loads culture resources and
 * labels, checks view rights, and recomputes the From/To date strings from the text boxes, so the
 * click handlers always see the posted values. On first load it fills the dropdowns and default
 * dates, sets Session["Date"] to the selected month, rebinds the notes grid and joins its notes
 * into Session["Remarks"]. The month/year handlers and the view click repeat that same
 * Session["Date"], rebind and collect sequence. Saving or deleting a note reloads the page, so the
 * whole first-load path runs again.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Microsoft.Reporting.WebForms;

using System.IO;
using System.Reflection;

using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Text;



using System.Resources;
using System.Threading;
using System.Globalization;

using System.Xml.Linq;
using System.Web.Configuration;


public partial class Reports_TA_UI_Report_LeaveAnalysis : Base.BasePage
{
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    HeaderInformation hdrTable = new HeaderInformation();
    GetReports rptEmp = new GetReports();
    Rpt_Common rptcommon = new Rpt_Common();

    LeaveSettingsEventData_Angler objLeaveEventData = new LeaveSettingsEventData_Angler();
    cls_Common objCommon = new cls_Common();
    EmployeeEventData objEmployee = new EmployeeEventData();
    /// <summary>
    /// Holds the rights rows fetched by UserRights on each request.
    /// </summary>
    DataSet ds_Checkuser = new DataSet();
    DataSet ds_LeaveType = new DataSet();

    /// <summary>
    /// Created in Page_Load before LoadStrings reads from it, with the session language name as the
    /// resource base name.
    /// </summary>
    ResourceManager rm;
    CultureInfo ci;

    /// <summary>
    /// The From/To date strings after conversion from the session display format, set in Page_Load
    /// and again by the validators, and read by btn_View_Click when it builds the header and query
    /// string.
    /// </summary>
    string strFromdate;
    string gstrDateFormat;
    string strTodate;
    /// <summary>
    /// Result of CheckIndividualUser for the current user group; a value of 1 or more switches the
    /// page to the user's own records.
    /// </summary>
    int intIndividualUser;

    protected override void Page_Load(object sender, EventArgs e)
    {
        // The base page load runs first, before any of the session values below are read.
        base.Page_Load(sender, e);

        string strCultureName = Session["Session_ActiveLanguage"].ToString();
        rm = new ResourceManager(strCultureName, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);

        // LoadStrings must follow the creation of rm; UserRights can redirect, which ends the
        // request before the postback branch runs.
        LoadStrings(ci);
        UserRights();
        if (!Page.IsPostBack)
        {
            // Uses the same page id 82 that UserRights passes to checkRights.
            objCommon.menu("LeaveReports", "82");

            Session["Remarks"] = "";

            BindingEmployeeCategoryandType();
            Hidden1.Value = Session["IDateFormat"].ToString();
            // Round-tripping through ToShortDateString drops the time part, so the box shows
            // today's date alone, in the session's display format.
            txtFromDate.Text = Convert.ToDateTime((DateTime.Now).ToShortDateString()).ToString(Session["MDateFormat"].ToString());
            txtToDate.Text = Convert.ToDateTime((DateTime.Now).ToShortDateString()).ToString(Session["MDateFormat"].ToString());

            // Both lists must be filled before the next line reads their SelectedItem, which they
            // preselect to the current month and year.
            AddMonthNames();

            AddEndYearsList();

            // Builds a month/day/year string for the first of the selected month; for example
            // month value 3 gives "3/1/" followed by the year.
            string    strDayValue = ddlMonth.SelectedItem.Value + "/1/" + ddlYear.SelectedItem.Value;
            Session["Date"] = strDayValue;
            grdRemarks.DataBind();

            Session["Remarks"] = "";
            // Joins the text of every non-empty notes label with no separator, in grid row order.
            foreach (GridViewRow gvr in grdRemarks.Rows)
            {
                Label lblnotes = (Label)gvr.FindControl("lblNotes");

                if (lblnotes.Text != "")
                    Session["Remarks"] = Session["Remarks"] + lblnotes.Text;

            }

            // All three intimation types start out selected.
            chkPlannedLeave.Checked = true;
            chkUnPlannedLeaveWI.Checked = true;
            chkUnPlannedLeaveWOI.Checked = true;
        }

        // Evaluated on every request, not only the first, because btn_View_Click reads it on
        // postback.
        intIndividualUser = objCheckUser.CheckIndividualUser(Session["UserGroupName"].ToString());
        if (intIndividualUser >= 1)
        {
            // Individual users get no employee filters, since the report is limited to their own
            // code.
            PlaceHolderLeaveApplication.Controls.Clear();
            divEmployeeDetails.Visible = false;
        }

        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);

        // Recomputed on every load from the posted text boxes, so the click handler works from
        // what the user typed in this request.
        strFromdate = txtFromDate.Text;
        strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);

        strTodate = txtToDate.Text;
        strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);

    }







    #region ----------------------Binding Employeee Category and Type ------------------





    /// <summary>
    /// Binds a list only when the first table of the result has rows; a null or empty result leaves
    /// that list as it was.
    /// </summary>
    private void BindingEmployeeCategoryandType()
    {
        DataSet we = new DataSet();
        we = objEmployee.SelectCategoryDetailsEmployee(String.Empty);
        if (we != null)
        {
            if (we.Tables[0].Rows.Count > 0)
            {
                ddlEmpCatagory.DataSource = we;
                ddlEmpCatagory.DataTextField = "CategoryName";
                ddlEmpCatagory.DataValueField = "CategoryId";
                ddlEmpCatagory.DataBind();
            }
            we.Dispose();
        }

        DataSet ds = new DataSet();
        ds = objEmployee.SelectTypeDetailsEmployee(String.Empty);
        if (ds != null)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                ddlEmpType.DataSource = ds;
                ddlEmpType.DataTextField = "TypeName";
                ddlEmpType.DataValueField = "TypeId";
                ddlEmpType.DataBind();
            }
            ds.Dispose();
        }
    }

    #endregion

    #region validations

    /// <summary>
    /// Valid when the From date is today or earlier: Days of the difference must be zero or less,
    /// so tomorrow gives 1 and fails. An exception leaves IsValid as the validator set it before
    /// calling.
    /// </summary>
    public void ValidateFromDate(object s, ServerValidateEventArgs e)
    {
        try
        {
            strFromdate = txtFromDate.Text;
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);

            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);

            DateTime CurrentDate = Convert.ToDateTime(DateTime.Today.Date);
            DateTime FrmSelectDate = DateTime.Parse(strFromdate);
            TimeSpan t1 = FrmSelectDate.Subtract(CurrentDate);
            int days = t1.Days;
            if (days <= 0)
            {


                e.IsValid = true;
            }
            else
            {
                e.IsValid = false;
            }
        }
        catch
        {

        }
    }

    /// <summary>
    /// Same rule as ValidateFromDate, applied to the To date box.
    /// </summary>
    public void ValidateToDate(object s, ServerValidateEventArgs e)
    {
        try
        {
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);

            strTodate = txtToDate.Text;

            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);

            DateTime CurrentDate = Convert.ToDateTime(DateTime.Today.Date);
            DateTime ToselectDate = DateTime.Parse(strTodate);
            TimeSpan t1 = ToselectDate.Subtract(CurrentDate);
            int days = t1.Days;
            if (days <= 0)
            {


                e.IsValid = true;
            }
            else
            {
                e.IsValid = false;
            }
        }
        catch
        {

        }
    }

    /// <summary>
    /// Valid when To is on or after From; the same day gives 0 and passes, while From on the 10th
    /// and To on the 9th gives -1 and fails.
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


            DateTime ToDate = DateTime.Parse(strTodate);
            DateTime FromDate = DateTime.Parse(strFromdate);

            TimeSpan t1 = ToDate.Subtract(FromDate);
            int days = t1.Days;
            if (days >= 0)
            {
                e.IsValid = true;
            }
            else
            {
                e.IsValid = false;
            }
        }
        catch
        {
        }
    }

    #endregion

    #region View_Click

    protected void btn_View_Click(object sender, EventArgs e)
    {

        // Cleared so that a later save does not reuse a stale entry date.
        txtEntryDate.Text = string.Empty;

        try
        {
            // Checked here because the custom validators above have already run by the time this
            // click handler executes.
            if (Page.IsValid == true)
            {
                string strPopUpStatus = string.Empty;
                string queryString = string.Empty;
                string Message = string.Empty;
                strPopUpStatus = "";

                strPopUpStatus += "<script language='javascript'>";
                bool isParent = true;
                // A missing or zero parentLevelId means no company is selected, so the handler
                // shows an alert and stops before building anything.
                if (Session["parentLevelId"] == null)
                {
                    isParent = false;
                }
                else if (Convert.ToInt32(Session["parentLevelId"]) == 0)
                {
                    isParent = false;
                }

                if (!isParent)
                {
                    Message = "Select a company";
                    strPopUpStatus += "alert('" + Message + "');";
                    strPopUpStatus += "</script>";
                    Page.RegisterStartupScript("AlertManualApproval", strPopUpStatus);
                    return;
                }

                // CreateHeader supplies the columns; the single row carries the remarks text and
                // the date range formatted as dd-MMM-yyyy.
                DataTable dt = new DataTable();
                dt = hdrTable.CreateHeader();
                dt.TableName = "Header";
                DataRow drow = dt.NewRow();
                drow["Link"] = 1;
                drow["Hdr1"] = string.Empty;
                drow["Hdr2"] = string.Empty;
                drow["Address1"] = txtRemarks.Text.Trim();
                drow["Address2"] = string.Empty;
                drow["ReportName"] = "Leave Analysis Report";
                Session["Remarks"] = txtRemarks.Text.Trim();

                if (txtFromDate.Text != string.Empty)
                {
                    // strFromdate was converted in Page_Load, so this parses the machine-readable
                    // form rather than the display text.
                    DateTime sdate = DateTime.Parse(strFromdate);
                    drow["FromDate"] = sdate.ToString("dd-MMM-yyyy");
                }
                else
                {
                    drow["FromDate"] = string.Empty;
                }

                if (txtToDate.Text != string.Empty)
                {
                    DateTime edate = DateTime.Parse(strTodate);
                    drow["ToDate"] = edate.ToString("dd-MMM-yyyy");
                }
                else
                {
                    drow["ToDate"] = string.Empty;
                }

                dt.Rows.Add(drow);

                string FDate = string.Empty;
                string TDate = string.Empty;

                if (txtFromDate.Text != string.Empty)
                {
                    FDate = strFromdate;
                }

                if (txtToDate.Text != string.Empty)
                {
                    TDate = strTodate;
                }

                string Report_Empid = string.Empty;

                string EmpId = string.Empty;
                string EmpName = string.Empty;
                string Level = string.Empty;

                // Individual users are reported on their own session employee code, with no name
                // and no level filter.
                if (intIndividualUser >= 1)
                {
                    Report_Empid = string.Empty;
                    Level = string.Empty;
                    EmpId = Convert.ToString(Session["EmployeeCodeId"]);
                }
                else
                {
                    txtEmployeeName.Text.ToString();
                    EmpId = txtEmployeeId.Text.ToString().Trim();
                    // Single quotes are doubled before the name goes into the URL.
                    EmpName = txtEmployeeName.Text.Replace("'", "''");
                    Level = rptcommon.getNodes(Convert.ToInt16(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));
                }
                string strleaveplanned = string.Empty;
                string strleaveWI = string.Empty;
                string strleaveWOI = string.Empty;
                // Each checked intimation box adds its token to the query string; an unchecked box
                // sends an empty value for that parameter.
                if (chkPlannedLeave.Checked == true)
                {
                    strleaveplanned = "Planned";
                }

                if (chkUnPlannedLeaveWI.Checked == true)
                {
                    strleaveWI = "WI";
                }

                if (chkUnPlannedLeaveWOI.Checked == true)
                {
                    strleaveWOI = "WOI";
                }

                string ParamPass = string.Empty;

                if ((Session["ReportsBasedOn"] != null) && (Session["ReportsBasedOn"].ToString() != "False"))
                {
                    string EmpAutoID = Session["EmpAutoID"].ToString();
                }

                Session["Path"] = Server.MapPath("LeaveAnalysis.rpt");
                // Session["Date"] is the report From date for this rebind and is restored to the
                // selected month's first day after the script is written.
                Session["Date"] = FDate;
                grdRemarks.DataBind();

                Session["Remarks"] = "";
                foreach (GridViewRow gvr in grdRemarks.Rows)
                {
                    Label lblnotes = (Label)gvr.FindControl("lblNotes");

                    if (lblnotes.Text != "")
                        Session["Remarks"] = Session["Remarks"] + lblnotes.Text;
                }



                strPopUpStatus = "";
                string Report = "LeaveAnalysis";

                strPopUpStatus += @"<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>";
                strPopUpStatus += @"<meta http-equiv='X-UA-Compatible' content='IE=document.documentMode;' />";
                strPopUpStatus += "<script language='javascript'>";

                // Every free-text value passes through QueryValue before it is placed inside the
                // single-quoted window.open string. ParentLevelId is sent as a number, and the
                // leave flags as fixed tokens.
                strPopUpStatus += "window.open('TA_UI_Report_ReportViewer.aspx?ReportName=" + Report + "&dtFrom=" + QueryValue(FDate) + "&dtTo=" + QueryValue(TDate) + "&empid=" + QueryValue(EmpId) + "&EmpName=" + QueryValue(EmpName) + "&Level=" + QueryValue(Level) +
                    "&ParentLevelId=" + Convert.ToInt16(Session["parentLevelId"]) + "&UserGroupName=" + QueryValue(Session["UserGroupName"].ToString()) + "&GradeLevel=" + QueryValue(Convert.ToString(Session["GradeLevel"])) +
                    "&strLeavePlanned=" + strleaveplanned + "&strLeaveWI=" + strleaveWI + "&strLeaveWOI=" + strleaveWOI + "','','left=10px, top=60px, width=1000px, height=600px," +


                    "scrollbars=yes, status=no, resizable=yes');";
                strPopUpStatus += "</script>";

                // The popup script is written straight into the response ahead of the page markup.
                Response.Write(strPopUpStatus);
                Session["Date"] = null;
                // Restores the month-based date so later grid binds show the month picked in the
                // dropdowns.
                string    strDayValue = ddlMonth.SelectedItem.Value + "/1/" + ddlYear.SelectedItem.Value;
                Session["Date"] = strDayValue;



            }
        }
        catch (Exception ex)
        {
            // The full exception goes to the trace log, and the user sees only a generic message.
            System.Diagnostics.Trace.TraceError(ex.ToString());
            Message("Unable to open the report.");
        }
    }

    #endregion

    /// <summary>
    /// A null value becomes empty. URL encoding comes first so the value is valid in a query
    /// string; JavaScript encoding then makes it fit inside a single-quoted script literal. For
    /// example, a space becomes "+" and an apostrophe, which UrlEncode leaves as it is, becomes \'.
    /// </summary>
    private static string QueryValue(string value)
    {
        return HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(value ?? string.Empty));
    }


    #region LoadStrings -------------------

    private void LoadStrings(CultureInfo ci)
    {
        // The non-breaking spaces pad the button caption in front of the localized text.
        btn_View.Text = "&nbsp;&nbsp;" + rm.GetString("btn_View", ci);
        lblEmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lblEmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lblEmpCategory.Text = rm.GetString("Master_Category", ci);
        lblEmpType.Text = rm.GetString("Master_Type", ci);
        lblTimePeriod.Text = rm.GetString("Reports_TimePeriod", ci);
        lblFrom.Text = rm.GetString("email_FromDate", ci);
        lblTo.Text = rm.GetString("email_ToDate", ci);
        lblLeaveAnalysisReport.Text = rm.GetString("Report_LeaveAnalysis", ci);
        lblIntimationType.Text = rm.GetString("Leave_IntimationType", ci);

        // Where a control is assigned twice, the second resource key gives the text that is shown.
        lblIntimationType.Text = rm.GetString("Report_Intimation_Type", ci);
        chkPlannedLeave.Text = rm.GetString("Report_PlannedLeave", ci);
        chkUnPlannedLeaveWI.Text = rm.GetString("Leave_Planned", ci);
        chkUnPlannedLeaveWI.Text = rm.GetString("Report_UnplannedWI", ci);
        chkUnPlannedLeaveWOI.Text = rm.GetString("Leave_Unplanned", ci);
        chkUnPlannedLeaveWOI.Text = rm.GetString("Report_UnplannedWOI", ci);
    }
    #endregion

    #region UserRights

    private void UserRights()
    {
        // Asks for view rights on page 82 for the session's user group.
        ds_Checkuser = objCheckUser.checkRights(82, Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            // A null viewPrv or a value of 1 shows the View button; any other value hides it.
            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] == System.DBNull.Value || Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1)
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
            // No rights row at all sends the user back to the reports landing page.
            Response.Redirect("ReportsLandingPage.aspx");
        }

    }

    #endregion

    protected void ObjectDataSource1_Updated(object sender, ObjectDataSourceStatusEventArgs e)
    {
        Page.RegisterStartupScript("Alert", "<script>alert('Notes Saved Successfully');</script>");
    }

    /// <summary>
    /// Converts the entry date from the display format, doubles single quotes in the note, and
    /// stores it against the session's EmpAutoID. The script then reloads the page, so the grid and
    /// Session["Remarks"] are rebuilt by the first-load path.
    /// </summary>
    protected void btnSave_Click(object sender, EventArgs e)
    {
        string DateFormat = string.Empty;
        DateFormat = Convert.ToString(Session["MDateFormat"]);

        string dateData = txtEntryDate.Text;
        dateData = objCommon.DateConvertion(DateFormat, dateData);

        string notes = txtRemarks.Text.Trim().Replace("'", "''");

        rptEmp.InsertLeaveAnalysisNotes_Angler(notes, dateData, Convert.ToString(Session["EmpAutoID"]));

        Page.RegisterStartupScript("Alert", "<script>alert('Notes Saved Successfully');location.href='TA_UI_Report_LeaveAnalysis.aspx';</script>");

    }

    protected void grdRemarks_RowCommand(object sender, GridViewCommandEventArgs e)
    {

        if (e.CommandName == "Del")
        {

            // The command argument carries the note's row id.
            int Rowid = Convert.ToInt32(e.CommandArgument);

            // Mode "D" deletes the row; the text fields are passed empty.
            rptEmp.UpdateLeaveAnalysisNotes_Angler("D", Rowid, "", Convert.ToString(Session["EmpAutoID"]), "");

            // Reloading the page rebinds the grid without the deleted note.
            Page.RegisterStartupScript("Alert", "<script>alert('Notes Deleted Successfully');location.href='TA_UI_Report_LeaveAnalysis.aspx';</script>");
        }
    }

    protected void grdRemarks_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Parses the bound date text in the current culture and reformats it in the session
            // display format.
            Label lblnotes = (Label)e.Row.Cells[0].FindControl("lblDate");

            lblnotes.Text = Convert.ToDateTime(lblnotes.Text).ToString(Session["MDateFormat"].ToString());
        }

    }


    private void AddMonthNames()
    {
        for (int i = 0; i <= 11; i++)
        {
            // Adds i months to the first of January, so day and month are both 1 and the parse
            // does not depend on day/month order. The month names come from the current culture.
            DateTime thisDate = Convert.ToDateTime("1/1/" + "2000").AddMonths(i);
            ListItem li = new ListItem();
            li.Text = thisDate.ToString("MMMM");
            // Values run from 1 to 12 without zero padding, so the FindByValue call below matches
            // DateTime.Now.Month.ToString().
            li.Value = Convert.ToString(i + 1);
            ddlMonth.Items.Add(li);
        }

        ddlMonth.Items.FindByValue(DateTime.Now.Month.ToString()).Selected = true;
    }

    private void AddEndYearsList()
    {
        int StartYear, EndYear, i;
        // The list covers 21 years, from ten before to ten after the current year, so the current
        // year is always there to select.
        StartYear = DateTime.Now.Year - 10;

        EndYear = DateTime.Now.Year + 10;


        for (i = StartYear; i <= EndYear; i++)
        {
            ddlYear.Items.Add(i.ToString());
        }


        ddlYear.Items.FindByText(DateTime.Now.Year.ToString()).Selected = true;
    }

    /// <summary>
    /// Rebuilds the first-of-month date from both dropdowns, rebinds the notes grid and collects
    /// its notes again into Session["Remarks"].
    /// </summary>
    protected void ddlMonth_SelectedIndexChanged(object sender, EventArgs e)
    {

        Session["Date"] = null;
        string strDayValue = ddlMonth.SelectedValue + "/1/" + ddlYear.SelectedValue;
        Session["Date"] = strDayValue;

        grdRemarks.DataBind();

        Session["Remarks"] = "";
        foreach (GridViewRow gvr in grdRemarks.Rows)
        {
            Label lblnotes = (Label)gvr.FindControl("lblNotes");

            if (lblnotes.Text != "")
                Session["Remarks"] = Session["Remarks"] + lblnotes.Text;

        }
    }
    /// <summary>
    /// Same sequence as the month handler, run when the year changes.
    /// </summary>
    protected void ddlYear_SelectedIndexChanged(object sender, EventArgs e)
    {

        Session["Date"] = null;
        string strDayValue = ddlMonth.SelectedValue + "/1/" + ddlYear.SelectedValue;
        Session["Date"] = strDayValue;

        grdRemarks.DataBind();

        Session["Remarks"] = "";
        foreach (GridViewRow gvr in grdRemarks.Rows)
        {
            Label lblnotes = (Label)gvr.FindControl("lblNotes");

            if (lblnotes.Text != "")
                Session["Remarks"] = Session["Remarks"] + lblnotes.Text;

        }
    }
}
