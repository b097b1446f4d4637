/*
 * A report page collects a date range and an employee filter. On every request, Page_Load builds a
 * resource manager from the session language, localizes the labels, registers client-side alert
 * text, checks view rights and converts the two textbox dates from the session format into
 * strFromdate and strTodate. On first load it fills the range with the current month's start
 * through today. Three server validators re-read the textboxes, reject future dates, and reject a
 * To date earlier than From. When the page is valid, the View click copies the converted dates
 * into dtFrom and dtTo and takes the employee filter from the session for individual users, or
 * from the textboxes and a level node list otherwise.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web;
using DevExpress.Data.Filtering;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Resources;
using System.Threading;
using System.Globalization;
using System.Web.Configuration;
using System.Reflection;
using DevExpress.Data;
using DevExpress.Utils;

public partial class Reports_TA_UI_Report_RawDataDetails : Base.BasePage
{
    /// <summary>
    /// Serves both the view-rights lookup in UserRights and the individual-user check made on every
    /// load.
    /// </summary>
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    private DataSet ds_Checkuser = new DataSet();
    GetReports rptEmp = new GetReports();
    Rpt_Common rptcommon = new Rpt_Common();
    EmployeeEventData objEmployee = new EmployeeEventData();

    /// <summary>
    /// These are set only by btn_View_Click, from the already converted strFromdate and strTodate,
    /// and stay empty when a textbox is blank.
    /// </summary>
    String dtFrom = "";
    String dtTo = "";
    string empName = "";
    string EmployeeId = "";
    cls_Common objCommon = new cls_Common();
    private string gStrLevel = string.Empty;
    private string ParenetLevelid = string.Empty;

    /// <summary>
    /// This is rebuilt in every Page_Load, and the validators and LoadStrings read their messages
    /// from it, so it must be assigned before any of them runs.
    /// </summary>
    ResourceManager rm;
    CultureInfo ci;
    bool ok = false;
    String strFromdate;
    String gstrDateFormat;
    String strTodate;
    /// <summary>
    /// Set on each load from the user group; a value of 1 or more switches the page and the View
    /// click to the session employee.
    /// </summary>
    int intIndividualUser;

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        if (!Page.IsPostBack)
        {
            // Runs only on the first request, while the rights check in UserRights runs on every
            // request.
            CheckPages(0);//For checking pages privilage
        }
        // For Language Translation
        string strUsername = Convert.ToString(Session["Session_ActiveLanguage"]);
        String strpath = strUsername;

        // The resource set name is the session's active language, and it is looked up in the
        // App_GlobalResources assembly.
        rm = new ResourceManager(strpath, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        LoadStrings(ci);

        String resMaxlen;
        resMaxlen = "";
        // The script block calls three client functions, passing localized messages as quoted
        // arguments in the order those functions take them.
        resMaxlen = resMaxlen + "<script language='javascript'>";

        resMaxlen = resMaxlen + "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";

        resMaxlen = resMaxlen + "SetAlertMessages('" + rm.GetString("Alert_EnterDate", ci) + "'," +
                                          "'" + rm.GetString("Alert_EnterToDate", ci) + "');";


        resMaxlen = resMaxlen + "SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "'," +
                                                "'" + rm.GetString("Alert_Validdatemonthfourdigit", ci) + "'," +
                                                "'" + rm.GetString("Alert_Invalidyearentry", ci) + "'," +
                                                "'" + rm.GetString("Alert_Invalidmonthentry", ci) + "'," +
                                                "'" + rm.GetString("Alert_Invaliddateentry", ci) + "'," +
                                                "'" + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "'," +
                                                "'" + rm.GetString("Alert_Entertime", ci) + "'," +
                                                "'" + rm.GetString("Alert_Invalidvalueforhours", ci) + "'," +
                                                "'" + rm.GetString("Alert_Invalidvalueforminites", ci) + "'," +
                                                "'" + rm.GetString("Alert_Invalidtimeformat1", ci) + "'," +
                                                "'" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "'," +
                                                "'" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "'," +
                                                "'" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "'," +
                                                "'" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "'," +
                                                "'" + rm.GetString("Alert_Invalidvalueforhours", ci) + "'," +
                                                "'" + rm.GetString("Alert_Invalidvalueforminites", ci) + "');";


        resMaxlen = resMaxlen + "</script>";
        // Startup scripts are not kept across postbacks, so this is registered again on every
        // request.
        Page.RegisterStartupScript("SetAlertMessages", resMaxlen);

        UserRights();
        if (!IsPostBack)
        {

            // Holds the session's IDateFormat value in a hidden field for the page.
            Hidden1.Value = Convert.ToString(Session["IDateFormat"]);
            BindingEmployeeCategoryandType();

            // Default range: on the 17th of a month, From becomes the 1st and To becomes the 17th.
            // Both are written in the MDateFormat pattern, and the short date string drops the
            // current time.
            txtFromDate.Text = Convert.ToDateTime(objCommon.CurrentMonthStartDate()).ToString(Session["MDateFormat"].ToString());
            txtToDate.Text = Convert.ToDateTime(System.DateTime.Now.ToShortDateString()).ToString(Session["MDateFormat"].ToString());
            fillShift();
            FillDesignation();
        }

        // For an individual user the late entry placeholder is emptied and the employee search
        // section is hidden.
        intIndividualUser = objCheckUser.CheckIndividualUser(Convert.ToString(Session["UserGroupName"]));
        if (intIndividualUser >= 1)
        {
            PlaceHolderLateEntry.Controls.Clear();
            divEmployeeDetails.Visible = false;
        }

        // The conversion runs on every request, so the View click can use strFromdate and
        // strTodate without parsing them again.
        gstrDateFormat = System.Convert.ToString(Session["MDateFormat"]);
        strFromdate = txtFromDate.Text;
        strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);

        strTodate = txtToDate.Text;
        strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
    }
    #region Methods
    private void FillDesignation()
    {

    }

    private void BindingEmployeeCategoryandType()
    {

    }
    public void fillShift()
    {

    }

    public void ValidateFromDate(Object s, ServerValidateEventArgs e)
    {
        try
        {
            strFromdate = txtFromDate.Text;
            gstrDateFormat = System.Convert.ToString(Session["MDateFormat"]);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);

            // The difference is taken in whole days from today: a From date of today gives 0 and
            // is valid, while tomorrow gives 1 and fails.
            DateTime selDate = System.Convert.ToDateTime(System.DateTime.Today.Date);
            DateTime selDate1 = System.DateTime.Parse(strFromdate);
            TimeSpan tDays = selDate1.Subtract(selDate);
            int intdays = tDays.Days;
            if (intdays <= 0)
            {
                e.IsValid = true;
            }
            else
            {
                Message(rm.GetString("Alert_EnterValidFromDate", ci));
                e.IsValid = false;
            }


        }
        catch (Exception ex)
        {
            // Parse or conversion errors are passed on to the caller rather than marking the field
            // invalid.
            throw ex;
        }
    }

    public void ValidateToDate(Object s, ServerValidateEventArgs e)
    {
        try
        {
            gstrDateFormat = System.Convert.ToString(Session["MDateFormat"]);

            strTodate = txtToDate.Text;
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);

            DateTime selDate = System.Convert.ToDateTime(System.DateTime.Today.Date);
            // Same rule as for the From date: today or any earlier day passes, and any later day
            // shows the message and fails.
            DateTime selDate1 = System.DateTime.Parse(strTodate);

            TimeSpan tDays = selDate1.Subtract(selDate);
            int intdays = tDays.Days;
            if (intdays <= 0)
            {
                e.IsValid = true;
            }
            else
            {
                Message(rm.GetString("Alert_EnterValidToDate", ci));
                e.IsValid = false;
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }


    public void CompareDate(Object s, ServerValidateEventArgs e)
    {
        try
        {
            strFromdate = txtFromDate.Text;
            strTodate = txtToDate.Text;
            // For Date Format Changes
            gstrDateFormat = System.Convert.ToString(Session["MDateFormat"]);
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);

            DateTime selDate1 = System.DateTime.Parse(strTodate);
            DateTime selDate = System.DateTime.Parse(strFromdate);

            // To minus From must be 0 or more, so equal dates pass, while a From of the 10th with
            // a To of the 9th gives -1 and fails.
            TimeSpan tDays = selDate1.Subtract(selDate);
            int intdays = tDays.Days;
            if (intdays >= 0)
            {
                e.IsValid = true;
            }
            else
            {
                Message(rm.GetString("Msg_SelectvaliddatecomparewithFromdate", ci));
                e.IsValid = false;
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    #endregion
    #region LoadStrings
    private void LoadStrings(CultureInfo ci)
    {
        // The two non-breaking spaces pad the button caption in front of the localized text.
        btn_View.Text = "&nbsp;&nbsp;" + rm.GetString("btn_View", ci);
        lblLateEntryReport.Text = rm.GetString("Reports_LateEntry_Report", ci) ;
        lblEmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lblEmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lblTimePeriod.Text = rm.GetString("Reports_TimePeriod", ci);
        lblFrom.Text = rm.GetString("email_FromDate", ci);
        lblTo.Text = rm.GetString("email_ToDate", ci);

        reqFromDate.ErrorMessage = rm.GetString("Alert_PleaseselectFromDate", ci);
        reqToDate.ErrorMessage = rm.GetString("Alert_PleaseselectToDate", ci);

    }
    #endregion

    private void UserRights()
    {
        // Asks for the view privilege of the user's group. The resulting table must have at least
        // one row, or the user is sent back to the landing page.
        ds_Checkuser = objCheckUser.checkRights(37, Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {

            // A missing (DBNull) privilege counts as allowed, as does 1; any other value hides the
            // View button.
            if ((ds_Checkuser.Tables[0].Rows[0]["viewPrv"] == System.DBNull.Value) || (Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1))

                btn_View.Visible = true;

            else
                btn_View.Visible = false;

        }
        else
            Response.Redirect("ReportsLandingPage.aspx");
    }
    protected void btn_View_Click(object sender, System.EventArgs e)
    {
        string strfromSql = string.Empty;
        string strtoSql = string.Empty;
        string strFrmTime = string.Empty;
        string strToTime = string.Empty;

        try
        {
            // Page.IsValid holds the combined result of the required and custom date validators.
            if (Page.IsValid == true)
            {

                if (txtFromDate.Text != "")
                {
                    dtFrom = strFromdate;
                }
                if (txtToDate.Text != "")
                {
                    dtTo = strTodate;
                }


                DataSet dttest = new DataSet();
                if (intIndividualUser >= 1)
                {
                    // Individual users get no name filter, and only their own employee code from
                    // the session.
                    empName = string.Empty;
                    EmployeeId = string.Empty;
                    Convert.ToString(Session["EmployeeCodeId"]);
                    EmployeeId = Convert.ToString(Session["EmployeeCodeId"]);

                }
                else
                {
                    String str = txtEmployeeName.Text.ToString();
                    String str1 = txtEmployeeId.Text.Trim().ToString();

                    EmployeeId = txtEmployeeId.Text.Trim().ToString();

                    // Single quotes are doubled so the name can sit inside a quoted SQL string
                    // literal.
                    empName = txtEmployeeName.Text.Replace("'", "''");

                    // The node list is built from the session's parent level and level rights, and
                    // kept in both level fields.
                    ParenetLevelid = rptcommon.getNodes(Convert.ToInt16(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));
                    gStrLevel = ParenetLevelid;
                }
            }
        }
        catch (Exception ex)
        {
            // Any failure while building the filter is traced instead of being raised.
            System.Diagnostics.Trace.TraceError(ex.ToString());
            // The user sees a generic message; details go only to the trace.
            Message("Unable to open the report.");
        }
    }
}
